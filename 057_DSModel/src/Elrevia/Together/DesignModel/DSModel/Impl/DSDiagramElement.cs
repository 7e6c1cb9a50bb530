/*
 * Models a node or link inside a diagram; a reference element also carries an originUid. Each
 * element finds the FileStorage that owns it. That is its parent when the parent is a storage,
 * otherwise the enclosing diagram for references or the enclosing package for others, resolved in
 * the constructor and again lazily in Storage. Changing a non-reference element's source or
 * destination registers it as changed, and its storage as well when it has no parent. Deletion
 * detaches the element, deletes its children recursively and updates the cache.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	internal class DSDiagramElement : DSBaseElement, IDSDiagramElement
	{
		/// <summary>
		/// Uids of the link ends; both stay null until set.
		/// </summary>
		private String _source;
		private String _destination;
		private String _referencedEntityType;
		/// <summary>
		/// Value of "referenced_property", held here instead of in the base property store.
		/// </summary>
		private String _propRef;
		private FileStorage _storage;

		internal DSDiagramElement(IDSElement parent, String uid, String originUid, bool isLink, bool isReference) : base(parent, uid, -1, originUid, isLink, isReference)
		{
			if (parent is IDSStorage)
			{
				_storage = (FileStorage) parent;
			}
			else
			{
				_storage = isReference ? (FileStorage)DSUtils.getDiagram(parent) : (FileStorage)DSUtils.getPackage(parent);
            }
            base.setParent((DSBaseElement) parent);
            this._source = null;
            this._destination = null;
        }

		public IDSStorage Storage
		{
			get
			{
				if (_storage == null)
				{
					if (Parent is IDSStorage)
					{
						_storage = (FileStorage) Parent;
					}
					else
					{
						_storage = IsReference ? (FileStorage) DSUtils.getDiagram(Parent) : (FileStorage) DSUtils.getPackage(Parent);
					}
				}
				return _storage;
			}
			set { this._storage =  (FileStorage) value; }
		}

		public String getSource()
		{
			return _source;
		}

		public void setSource(String uid)
		{
			// References never register changes; others register only when the uid actually
			// differs. The new value is stored in every case.
			if (!IsReference && _source != uid)
			{
				DSModelImpl.Instance.registerChanged(this, false);
				if (Parent == null)
				{
					DSModelImpl.Instance.registerChanged(Storage, false);
				}
			}
			_source = uid;
		}

		private String _destinationDiagram;

		/// <summary> the diagram that holds the link's destination end </summary>
		internal void setDestinationDiagram(String diagramId)
		{
			_destinationDiagram = diagramId;
		}

		public String getDestination()
		{
			return this._destination;
		}

		public void setDestination(String uid)
		{
			if (!IsReference && _destination != uid)
			{
				DSModelImpl.Instance.registerChanged(this, false);
				if (Parent == null)
				{
					DSModelImpl.Instance.registerChanged(Storage, false);
				}
			}

			_destination = uid;
		}

		internal void ReferencedEntityType(String et)
		{
			this._referencedEntityType = et;
		}

		public String getReferencedEntityType()
		{
			return this._referencedEntityType;
		}

		public override void setProperty(String sName, String sValue)
		{
            switch (sName)
			{
                case "referenced_property":
				{
					this._propRef = sValue;
					break;
				}
				default:
				{
					base.setProperty(sName, sValue);
					break;
				}
			}
		}
		
		public override String getProperty(String sName)
		{
            switch (sName)
			{
                case "referenced_property":
				{
					return this._propRef;
				}
				default:
				{
				    return base.getProperty(sName);
				}
			}
		}

		public override Object accept(IDSVisitor visitor)
		{
			return visitor.visitDiagramElement(this);
		}
		
		protected override bool DoDelete()
		{
			bool result = false;
			// References can be deleted while the model is loading; other elements cannot.
			if (IsReference || !DSModelImpl.Instance.LoadingFlag)
			{
				if (Parent != null)
				{
					ParentImpl.RemoveChild(this);
				}
				// Iterates over a copy because each child's Delete calls RemoveChild on this
				// element.
				foreach (IDSDiagramElement object1 in new ArrayList(Children))
				{
					object1.Delete();
				}
				Children.Clear();
				setParent(null);
				if (IsReference)
				{
					// References leave the cache by their origin and uid pair; other elements
					// unregister their uin instead.
					CacheManager.Instance.remove(OriginUid, Uid);
				}
				if (!IsReference)
				{
					CacheManager.Instance.unregisterUin(Uid);
				}
				result = true;
			}
			return result;
		}

		public override void AddChild(DSBaseElement childNode, IDSElement anchor, bool before)
		{
			// For example, with children [A,B,C] and anchor B after: IndexOf gives 1, which
			// becomes 2, so the child goes after B. Anchor C after: 3 reaches Count and becomes
			// -1, so it is appended. Null anchor with before inserts at 0; otherwise, or if the
			// anchor is missing, it is appended.
			int index = anchor == null ? - 1 : Children.IndexOf(anchor);

			if (anchor == null)
			{
				if (before)
				{
					index = 0;
				}
			}
			if (index > - 1 && !before)
			{
				index++;
				if (index >= Children.Count)
				{
					index = - 1;
				}
			}

			if (index == - 1)
			{
				Children.Add(childNode);
			}
			else
			{
				Children.Insert(index, childNode);
			}
			// The child's parent is set after insertion so it always points at the list that now
			// holds it.
			childNode.setParent(this);
		}

		public override void RemoveChild(DSBaseElement childNode)
		{
			Children.Remove(childNode);
			childNode.setParent(null);
		}
	}
}
