using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using DSUtils = Elrevia.Together.DesignModel.DSModel.DSUtils;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	
	/// <summary>
	/// abstract base class for all DS hierarchcy
	/// contains common ds elements (delete-method, accept)
	/// handling of properties, attributes and comments
	/// </summary>
	/// <since> 1.0</since>
	internal abstract class DSBaseElement : Elrevia.Together.DesignModel.DSModel.IDSElement
	{
		virtual public System.String Uid
		{
			get
			{
				return m_Uid;
			}
			
			set
			{
				m_Uid = value;
			}  
		}
		
		internal System.String uid()
		{
			
			// References get a key combining their own uid and their origin uid; plain elements
			// use the uid as it is.
			System.String res = IsReference ? UniqueNameUtil.encodeReferenceUin(m_Uid, OriginUid) : m_Uid;
			return res;
		}

		public int Id
		{
			get
			{
				return m_Id;
			}
			
			set
			{
				m_Id = value;
				// Setting Id notifies the owner, which re-keys caches; the handler is called on
				// every set, even with an unchanged value.
				if (OnSetId != null)
					OnSetId(this);
			}
		}
		
		virtual public Elrevia.Together.DesignModel.DSModel.IDSElement Parent
		{
			// used in DSDiagram and FileStorage
			get
			{
				return m_Parent;
			}
		}
		
		virtual protected DSBaseElement ParentImpl
		{
			get
			{
				return m_Parent;
			}
		}
		
		virtual internal void  setParent(DSBaseElement parent)
		{
			m_Parent = parent;
		}
		
		public OnDeletedHandler OnDelete;
		public OnSetIdHandler OnSetId;
		private DSElementList myChildren = new DSElementList();
		
		// Management of property- & attribute-list
		
		virtual public System.String getProperty(System.String sName)
		{
			System.String strProperty = null;
			// "$ReadOnly" is never stored; it is computed from the owning diagram's file each
			// time, returning TrueString or null.
			if ("$ReadOnly".Equals(sName))
			{
				IDSDiagram diagram = DSModel.DSUtils.getDiagram(this);
				if (diagram != null && diagram.IsReadonly)
				{
					return System.Boolean.TrueString;
				}
				else
				{
					return null;
				}
			}

			DSMultiProperty dsMultiProp = m_htProperties[sName] as DSMultiProperty;
			if (dsMultiProp != null)
			{
				strProperty = dsMultiProp.Value;
			}
			return strProperty;
		}
		
		virtual public void  setProperty(System.String sName, System.String sValue)
		{
			// normally it is used by the file repository to set the standard export.formet value
			
			bool hasChanged = false;
			if (sValue == null)
			{
				// Removing an absent property counts as no change, so no change registration
				// happens.
				if (m_htProperties[sName] != null)
				{
					hasChanged = true;
				}
				m_htProperties.Remove(sName);
			}
			else
			{
				DSMultiProperty dsMultiProp = m_htProperties[sName] as DSMultiProperty;
				if (dsMultiProp == null)
				{
					dsMultiProp = new DSMultiProperty(sName, sValue, this);
					m_htProperties[sName] = dsMultiProp;
					hasChanged = true;
				}
				else
				{
					// Replacing the value of an existing property does not set hasChanged, so such
					// updates are not registered as changes.
					dsMultiProp.Value = sValue;
				}
			}
			if (hasChanged)
			{
				((DSModelImpl) DesignModelAccess.Model).registerChanged(this, IsReference);
				IDSDiagram diagram = DSUtils.getDiagram(this);
				if (diagram != null)
					((DSModelImpl) DesignModelAccess.Model).registerChanged(diagram, false);
			}
		}
		
		public System.Collections.IDictionaryEnumerator getProperties()
		{
			return new DictionaryEnumeratorAdapter(m_htProperties);
		}

		// ---------------------------------
		// other methods
		// ---------------------------------
		
		public bool Delete()
		{
			// Subclasses do the actual removal; the delete handler and model registration run only
			// if it succeeded.
			bool removed = DoDelete();
			if (removed)
			{
				if (OnDelete != null)
				{
					OnDelete(this, true);
				}
				((DSModelImpl) DesignModelAccess.Model).registerDeleted(this, false);
			}
			return removed;
		}

		virtual public void  Unlink()
		{
			// Iterates a copy because child Unlink calls may remove entries from this list.
			foreach (DSBaseElement child in myChildren.immutable())
			{
				if (child != null)
				{
					child.Unlink();
					// Each child leaves the uid cache after its own subtree is unlinked, so the
					// whole subtree is dropped depth first.
					CacheManager.getDoubleCache().remove(child.Uid);
				}
			}
			myChildren.Clear();
			
			DSModelImpl.getInstance().registerDeleted(this, true);
			if (IsReference)
			{
				CacheManager.getReferenceCache().remove(OriginUid, Uid);
			}
		}
		
		public bool IsReference
		{
			get
			{
				return m_IsReference;
			}
		}
		
		public bool IsLink
		{
			get
			{
				return m_IsLink;
			}
		}

		public System.String OriginUid
		{
			set
			{
				// Reference comparison; an equal but distinct string is treated as a change and
				// re-registered.
				if (value != m_sOriginUid)
				{
					//remove from cache
					if (m_sOriginUid != null)
					{
						CacheManager.getReferenceCache().remove(m_sOriginUid, Uid);
					}

					// Both origins are looked up before the field changes; the comparison below
					// needs the old one.
					IDSElement oldOrigin = DSModelImpl.getInstance().FindByUid(m_sOriginUid);
					IDSElement newOrigin = DSModelImpl.getInstance().FindByUid(value);

					m_sOriginUid = value;
					// Setting any origin turns the element into a reference, even for elements
					// constructed as non-references.
					m_IsReference = true;
					
					//put into cache
					CacheManager.getReferenceCache().add(value, Uid);
					
					// Marks the element changed when the old origin's parent is not the new
					// origin, or when neither origin is known.
					if (oldOrigin != null && !System.Object.ReferenceEquals(oldOrigin.Parent, newOrigin))
					{	//we have changed the parent of this model element
						//definitely having been modified
						((DSModelImpl)DesignModelAccess.Model).registerChanged(this, true);
					}
					else if (oldOrigin == null && newOrigin == null)
					{
						//definitely having been modified
						((DSModelImpl)DesignModelAccess.Model).registerChanged(this, true);
					}
					//we don't mind, if there are other cases where we have changed the orign.
				}
			}
			
			get
			{
				return m_sOriginUid;
			}
			
		}
		
		public bool IsShortcut
		{
			get
			{
				return m_isShortcut;
			}
			
			set
			{
				m_isShortcut = value;
			}
			
		}
		
		virtual public void  ClearProperties()
		{
			m_htProperties.Clear();
		}
		
		//==============================================================================
		// IDSElement implementation
		
	
		public bool canAddProperty(System.String sName, System.String sValue)
		{
			bool canAdd = false;
			if (sValue != null)
			{
				DSMultiProperty dsMultiProp = m_htProperties[sName] as DSMultiProperty;
				if (dsMultiProp != null)
				{
					canAdd = !dsMultiProp.HasValue(sValue);
				}
				else
				{
					canAdd = true;
				}
			}
			return canAdd;
		}

		public IDSProperty addProperty(System.String sName, System.String sValue)
		{
			// add additional value for this property
			IDSProperty property = null;
			if (sValue != null)
			{
				DSMultiProperty dsMultiProp = m_htProperties[sName] as DSMultiProperty;
				if (dsMultiProp == null)
				{
					setProperty(sName, sValue);
					dsMultiProp = m_htProperties[sName] as DSMultiProperty;

					if (dsMultiProp != null)
					{
						// setProperty created the property with this value, so index 0 holds the
						// property just added.
						property = dsMultiProp[0];
					}
				}
				else
				{
					property = dsMultiProp.Add(sValue);
				}
			}
			return property;
		}

		public System.Collections.IEnumerable GetProperties()
		{
			System.Collections.IEnumerable list = new System.Collections.ArrayList();
			System.Collections.IEnumerable curIterator = null;
			System.Collections.IDictionaryEnumerator htIterator = m_htProperties.GetEnumerator();
			while (htIterator.MoveNext())
			{
				DSMultiProperty dsMultiProp = htIterator.Value as DSMultiProperty;
				// Every table value is assumed to be a DSMultiProperty; another type gives null
				// and throws here.
				if (dsMultiProp.IsMultiple)
				{
					curIterator = dsMultiProp.AsList();
					((ArrayList)list).AddRange((System.Collections.ICollection)curIterator);
				}
				else
				{
					((ArrayList)list).Add(dsMultiProp[0]);
				}
			}

			// The computed "$ReadOnly" entry is always appended, its value being null when the
			// file is writable.
			DSMultiProperty dsMultiPropReadOnly = new DSMultiProperty("$ReadOnly", getProperty("$ReadOnly"), this);
			((ArrayList)list).Add(dsMultiPropReadOnly[0]);

			return list;
		}

		public System.Collections.IEnumerable GetProperties(String sPropertyName)
		{
			ArrayList list = new ArrayList();
			
			if ("$ReadOnly".Equals(sPropertyName))
			{
				DSMultiProperty dsMultiPropReadOnly = new DSMultiProperty("$ReadOnly", getProperty("$ReadOnly"), this);
				list.Add(dsMultiPropReadOnly[0]);
			}
			else
			{
				DSMultiProperty dsMultiProp = m_htProperties[sPropertyName] as DSMultiProperty;
				if (dsMultiProp != null)
				{
					list.AddRange((System.Collections.ICollection)dsMultiProp.AsList());
				}
			}
			
			return list;
		}

		public abstract object accept(IDSVisitor visitor);

		public virtual System.Collections.ICollection GetChildElements()
		{
			return myChildren;
		}

		//------ local methods ------//

		/// <summary>
		/// Intended for internal use only.
		/// Returns a copy of the child elements, so they can be iterated
		/// while the child list changes.
		/// </summary>
		/// <returns></returns>
		internal System.Collections.IEnumerable GetChildElementsAsEnumerable()
		{
			return myChildren.immutable();
		}

		public virtual void AddChild(DSBaseElement element, IDSElement anchor, bool before)
		{
			myChildren.Add(element);
		}

		public virtual void RemoveChild(DSBaseElement element)
		{
			myChildren.Remove(element);
		}

		protected DSElementList Children
		{
			get
			{
				return myChildren;
			}
		}

		// --------------
		// constructors
		// --------------

		protected DSBaseElement(IDSElement parent, System.String uid, int nID,
						System.String originUid, bool isLink, bool isReference)
		{
			// Parent is set before the uid is created, so createUid can rely on the parent.
			setParent(parent as DSBaseElement);
			m_IsLink = isLink;
			m_IsReference = isReference;
			m_isShortcut = false;
			m_Uid = uid;

			if (m_Uid == null)
			{
				m_Uid = DSUtils.UinHelper.createUid(this);
			}

			if (originUid != null)
			{
				// Goes through the OriginUid setter so the reference cache is updated and the
				// element marked as a reference.
				OriginUid = originUid;
			}
			
			m_Id = nID;
			// A SortedList keeps properties ordered by name for enumeration.
			m_htProperties = new System.Collections.SortedList();
			
		}
		
		// protected abstract> -----------------

		protected abstract bool DoDelete();
		
		// ---------------
		// member variables
		// ---------------
		private int m_Id = 0;
		private System.Collections.SortedList m_htProperties;

		private bool m_IsReference;
		private bool m_IsLink;
		private bool m_isShortcut;
		private System.String m_Uid;
		private System.String m_sOriginUid;
		private DSBaseElement m_Parent;

		private static int s_instanceCounter;
		private int m_instanceNumber = ++s_instanceCounter;
		
		/// <summary>
		/// ds-element list with optimized handling of ds elements 
		/// incl. fast search by UIN
		/// </summary>
		/// <since>         1.0
		/// </since>
		protected class DSElementList : System.Collections.ArrayList
		{
			/// <summary>
			/// Below this many additions the list is searched linearly; the uid hashtable is built
			/// only once the count exceeds 13.
			/// </summary>
			private const int MAX_NO_UIN_HASH_ENTRIES = 13;
			
			// used to hold elements by their UIDs
			private int uinIndexSize;
			private System.Collections.Hashtable uin2ds;

			public override int Add(object value)
			{
				DSBaseElement dsElement = (DSBaseElement)value;
				System.String uid = dsElement.Uid;
				
				// maintain size in case we miss the create hash point (cf this.size())
				//    Thus, remove logic working with addAll, etc
				uinIndexSize++;

				// The hash is built from the elements already present; the incoming one is added
				// below.
				if (uin2ds == null && uinIndexSize > MAX_NO_UIN_HASH_ENTRIES)
				{
					uin2ds = new System.Collections.Hashtable();
					foreach (DSBaseElement dse in this )
					{
						uin2ds.Add(dse.Uid, dse);
					}
				}
				
				if (uin2ds != null)
				{
					// An element with the same uid replaces the old one, which is removed from the
					// list and the hash.
					if (uin2ds.Contains(uid))
					{
						base.Remove(uin2ds[uid]);
						uin2ds.Remove(uid);
					}
					uin2ds[uid] = value;
                }
				else
				{
					// we can't afford premature creation of hashtable
					// do usual search

					// -- Is there a IDSElement with the given uin already stored --
					DSBaseElement ds = null;
					foreach (DSBaseElement dse in this )
					{
						if (dse.Uid == uid)
						{
							ds = dse;
							break;
						}
					}

					// --- found --- delete oldVal
					if (ds != null)
					{
						// The replaced element leaves, so the counter drops back to count only the
						// element being added.
						uinIndexSize--; // Tell size to not take own manipulation into account
						base.Remove(ds);
					}
                }
				
				return base.Add(value);
			}
			
			/// <summary>
			/// returns a copy of all child elements, so it is possible to iterate over it
			/// while the list itself changes
			/// </summary>
			/// <returns></returns>
			public System.Collections.IEnumerable immutable()
			{
				//unfortunately it's a shallow copy
				System.Collections.ArrayList result = new System.Collections.ArrayList(this );
				
				return result;
			}

			public override void Remove(object obj)
			{
				DSBaseElement dsElement
					= (DSBaseElement) obj;
					
				System.String uid = dsElement.Uid;
				// The counter is decreased even when obj was not in the list, so it can drift
				// below the true count.
				uinIndexSize--;
					
				if (uin2ds != null && uin2ds.Contains(uid))
				{
					base.Remove(uin2ds[uid]);
					uin2ds.Remove(uid);
				}
				
				base.Remove(obj);
			}

			/// <summary> contains one element by its uin
			/// 
			/// </summary>
			/// <param name="uin">the uin to find
			/// </param>
			/// <returns> boolean true if element exists already
			/// 
			/// </returns>
			public bool ContainsUid(System.String uid)
			{
				bool contain = false;
				if (uin2ds == null)
				{	//small translation or hash not yet created, do manual
					foreach (DSBaseElement dsObj in this )
					{
						if (dsObj.Uid == uid)
						{
							contain = true;
							break;
						}
					}
				}
				else
				{
					contain = (uin2ds[uid] != null);
				}
				return contain;
			}

            public override void AddRange(System.Collections.ICollection c)
			{
				// Ranges would skip the uid replacement and counting done in Add, so they are
				// refused.
				throw new Exception("Don't add ranges plz k thx");
			}

			public override void Clear()
			{
				uinIndexSize = 0;
				base.Clear();
				if (uin2ds != null)
				{
					uin2ds.Clear();
				}
			}
		}
	}
}

namespace Elrevia.Together.DesignModel.DSModel.Impl {
	/// <summary> Called when an element is deleted; registerFile tells whether its file is registered as changed. </summary>
	internal delegate void OnDeletedHandler(DSBaseElement objSender, bool registerFile);

	/// <summary> Called when a new Id of an element is set. </summary>
	internal delegate void OnSetIdHandler(DSBaseElement objSender);
}
