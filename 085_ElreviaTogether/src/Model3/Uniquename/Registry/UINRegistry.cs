#region Using directives

using System.Collections;

using Elrevia.Together.Model3.Elements;

using Elrevia.Together.Model3.Elements.Transaction;
using OAPI = Elrevia.Together.OpenAPI3;


using TModel = Elrevia.Together.OpenAPI3.Model.Elements.Model;
using TOpenAPI3 = Elrevia.Together.OpenAPI3;

#endregion

namespace Elrevia.Together.Model3.Uniquename.Registry
{
	/// <summary>
	/// Hands out ids counting from 1 and keeps the item tree with its id and uin lookups in a
	/// TriHash.
	/// </summary>
	internal class UINRegistry : IUINRegistry, OAPI.Model.Extension.NameProcessorAccess
	{
		private TriHash _triHash;

		private IUINRegistryItem _anchor;
		private int _idGenerator;
		private Elrevia.Together.Model3.Elements.IModelEx _model;

		private Hashtable _nameProcessors = new Hashtable();

		/// <summary>
		/// The name processor registered for a metaclass (NameProcessorAccess); the personal data
		/// of a descriptor of that metaclass comes from it.
		/// </summary>
		public bool Register(string sShapeType, OAPI.Model.Extension.Nameprocess.NameProcessor processor)
		{
			_nameProcessors[sShapeType] = processor;
			return true;
		}

		internal OAPI.Model.Extension.Nameprocess.NameProcessor getNameProcessor(OAPI.Model.Elements.UniqueNameDescriptor descriptor)
		{
			return _nameProcessors[descriptor.getMetaclass()] as OAPI.Model.Extension.Nameprocess.NameProcessor;
		}

		public UINRegistry(IModelEx model)
		{
			_model = model;
			_triHash = new TriHash();
		}

		public IUINRegistryItem Find(int Id)
		{
			return FindById(Id);
		}

		public IUINRegistryItem Find(string uin)
		{
			UINRegistryItem registryItem = null;

			registryItem = (UINRegistryItem)FindByUin(uin);

			return (registryItem);
		}


		public IUINRegistryItem FindByUin(string uin)
		{
			IUINRegistryItem ret = _triHash.getRegistryItem(uin);
			return (ret);
		}

		// Create UINRegistryItem, mark it as USED and insert it to the registry.
		public IUINRegistryItem Create(
			IUINRegistryItem parent,
			TOpenAPI3.Model.Elements.UniqueNameDescriptor[] descriptors,
			TOpenAPI3.Model.Elements.Element modelElement,
			IUINRegistryItem anchor,
			bool before
		)
		{
			UINRegistryItem registryItem = null;
			// Ids start at 1, so a staleId of -1 is never taken for a real id.
			int IDGenerator = ++_idGenerator;

			registryItem = new UINRegistryItem(this, IDGenerator, descriptors, parent, modelElement);

			// Insert the item into hierarchy. This places context object where created item will be inserted.
			if (parent == null)
			{
				// A parentless item becomes the root anchor and replaces any earlier one.
				_anchor = registryItem;
			}
			else
			{
				parent.AddChildItem(registryItem, anchor, before);
			}

			// Insert an item to registry and bind it to uniquename

			// find UINs in element's UniqueNameDescriptors
			string uin = descriptors[0].getUin();
			bool sameUins = false;

			for (int i = 1; i < descriptors.Length; ++i)
			{
				if (descriptors[i].getUin() != uin)
				{
					sameUins = true;
					break;
				}
			}

			// When the descriptors disagree on the uin, the one with the lowest priority value
			// wins, and the item keeps only that descriptor.
			if (sameUins)
			{
				TOpenAPI3.Model.Elements.UniqueNameDescriptor descr = descriptors[0];

				for (int i = descriptors.Length; --i >= 0; ) // for each df
				{
					if (descriptors[i].getPriority() < descr.getPriority())
					{
						descr = descriptors[i];
					}
				}

				uin = descr.getUin();

				registryItem.SetDescriptors(new TOpenAPI3.Model.Elements.UniqueNameDescriptor[] { descr });
			}

			this.bind(IDGenerator, uin, registryItem);

			return registryItem;
		}


		public void Rehash(IUINRegistryItem regitem)
		{
			Rehash(regitem, true);
		}

		/// <summary>
		/// Deleted or element-less items are skipped, and so are their subtrees when rehashing
		/// recursively.
		/// </summary>
		public void Rehash(IUINRegistryItem regitem, bool recursive)
		{
			if (regitem.getModelElement() == null)
				return;
			if (regitem.getModelElement().isDeleted())
				return;

			// Force uins of the descriptors to be recalculated
			foreach (TOpenAPI3.Model.Elements.UniqueNameDescriptor descr in regitem.getDescriptors())
				descr.ClearUinCache();

			// bind new uin and regitem
			this.bind(regitem.getID(), regitem.getUin(), regitem);

			// if this element has a parent notify it of the change

			if (regitem.getParent() != null)
				((UINRegistryItem)regitem.getParent()).RebuildDescriptorIndex(regitem);

			// recusive call for children
			if (recursive)
			{
				IEnumerator children = regitem.ChildrenEnumerator;
				while (children.MoveNext())
				{
					IUINRegistryItem child = (IUINRegistryItem)children.Current;
					Rehash(child, recursive);
				}
			}
		}

		public void bind(int id, string uin, IUINRegistryItem registryItem)
		{
			int staleId;
			_triHash.bind(id, uin, registryItem, out staleId);
			// Diagram references to the stale id are marked deleted, so they are reloaded under
			// the new uin.
			if (staleId > 0)
			{
				// Find all references in all diagrams to this element and make them marked deleted (to reload them with new UIN)
				ICollection allRefs = DeltaHelper.FindReferencesOnAllDiagrams(_model, staleId);
				IEnumerator enumerator = allRefs.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ReferenceImpl r = enumerator.Current as ReferenceImpl;
					if (r != null)
						r.MarkAsDeleted();
				}
			}
		}

		#region Properties

		// Model property
		public Elrevia.Together.Model3.Elements.IModelEx Model
		{
			get
			{
				return _model;
			}
		}
		#endregion

		internal UINRegistryItem FindById(int id)
		{
			return (UINRegistryItem)_triHash.getRegistryItem(id);
		}

		internal void RemoveById(int id)
		{
			_triHash.remove(id);
		}


	}
}
