/*
 * Stands in a diagram's reference collection for one origin entity, which it finds by id on every
 * call, and passes metadata, link participants and cut state through to that entity. The parent
 * collection is cached after a lazy walk up the parent chain. Most child queries, registration and
 * deletion go through that collection. The first call to references() or propertyReferences()
 * registers the reference with it inside a model transaction. Deletion asks the launcher first,
 * then clears children, marks the subtree deleted and records the change, all in one transaction.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.Model3.Elements
{
	internal class ReferenceImpl : ElementImpl, Reference, PropertyMap, Link
	{
		/// <summary>
		/// Mixes two identities: domain, name, id, UIN and identity objects come from this
		/// reference's own registry item, while the metaclass comes from the origin entity's unique
		/// name.
		/// </summary>
		private class ReferenceUniqueNameWrapper : UniqueName
		{
			private ReferenceImpl _reff;

			public ReferenceUniqueNameWrapper(ReferenceImpl reff)
			{
				_reff = reff;
			}

			public string getDomain()
			{
				return _reff.RegistryItem.getDomain();
			}

			public string getMetaclass()
			{
				return ((Entity)_reff.getEntity()).getUniqueName().getMetaclass();
			}

			public string getName()
			{
				return _reff.RegistryItem.getName();
			}

			public int getID()
			{
				return _reff.RegistryItem.getID();
			}

			public string getUin()
			{
				return _reff.RegistryItem.getUin();
			}

			public object getIdentityObject(string key)
			{
				return _reff.RegistryItem.getIdentityObject(key);
			}
		}

		/// <summary>
		/// Starts true for property references; for any other kind it is set by EnsureInitialized.
		/// </summary>
		private bool _blnInitialized;

		/// <summary>
		/// Id of the origin entity; getEntity resolves it through ModelRef.findElement on every
		/// call, so the origin object itself is never held here.
		/// </summary>
		private int _nOriginId;

		private ReferenceUniqueNameWrapper _objUniqueName;
		/// <summary>
		/// Null until a collection is passed in or found by getParentReferenceCollection.
		/// </summary>
		private ReferenceCollectionImpl _objReferenceCollection;

		public ReferenceImpl(Elrevia.Together.Model3.Uniquename.IUINRegistryItem registryItem, IModelEx objModel, int nOriginId, ReferenceCollectionImpl refColl) : base(registryItem, objModel)
		{
			_nOriginId = nOriginId;
			_objReferenceCollection = refColl;

			// Only the first descriptor's element kind is checked. A property reference counts as
			// initialized at once, so EnsureInitialized never registers it.
			if ( registryItem.getDescriptors()[0].getElementKind() == "property-reference" ) {
				_blnInitialized = true;
			}
		}

		~ReferenceImpl()
		{
		}

		/// <summary>
		/// Passes a null registry item to the base, so the registry-backed members of this class
		/// have nothing to read.
		/// </summary>
		protected ReferenceImpl(IModelEx objModel) : base(null,objModel)
		{
		}

		protected override System.Int32 InitialPropertyCacheSize
		{
			get
			{
				return 4;
			}
		}

		public override string ToString()
		{
			string sRes = base.ToString();

			// With origin 42 this appends "origin=42; " to the base text.
			sRes += "origin=" + _nOriginId.ToString() + "; ";
			return sRes;
		}

		#region PropertyMap implementation

		public override MetaInfo getMetaInfo()
		{
			// Metadata always comes from the origin entity, not from the reference.
			return ((Element) getEntity()).getMetaInfo();
		}

		#endregion

		#region IUNKnown implementation
		
		public override UniqueName getUniqueName()
		{
			// Builds the wrapper on the first call and returns that same instance afterwards.
			if (_objUniqueName == null) {
				_objUniqueName = new ReferenceUniqueNameWrapper(this);
			}
			return _objUniqueName;
		}

		public Element Source
		{
			get
			{
				Element objElem = null;
				string sUIN;

				// The launcher gives the UIN of the link source. A null UIN yields a null element;
				// otherwise the element is looked up by UIN.
				sUIN = ModelRef.Launcher.getLinkSourceUin(this);

				if (sUIN != null) {
					objElem = ModelRef.findElement(sUIN);
				}

				return objElem;			
			}
		}


		public Element Destination
		{
			get
			{
				Element objElem = null;
				string sUIN;

				sUIN = ModelRef.Launcher.getLinkDestinationUin(this);

				if (sUIN != null) {
					objElem = ModelRef.findElement(sUIN);
				}

				return objElem;			
			}
		}


		/// <summary>
		/// Forwards the request to element's implementation of the corresponding method.
		/// </summary>
		/// <param name="source">The new Link source element.</param>
		/// <param name="dest">The new Link destination element.</param>
		/// <returns>true if this element's source and destination can be set to the provided entities, false otherwise.</returns>
		public bool canSetParticipants(Entity source, Entity dest)
		{
			// Casts the origin entity to Link, so the participants being checked or changed are
			// the origin's, not this reference's.
			return ((Link) getEntity()).canSetParticipants(source, dest);
		}

		public bool setParticipants(Entity source, Entity dest)
		{
			return ((Link) getEntity()).setParticipants(source, dest);
		}
		#endregion

		#region IMEElement impl.



		internal void RemoveFromParentCollection()
		{
			// Removes this reference from the collection found by getParentReferenceCollection.
			getParentReferenceCollection().UnRegisterChildReference(this);
		}
		#endregion

		internal bool CanAcceptReference(Reference objRef, Reference template)
		{
			// The candidate is judged by its origin entity, with this reference as the would-be
			// parent.
			return ModelRef.Launcher.CanCreateReference(objRef.getEntity(), this, getParentReferenceCollection(), template);
		}

		public override string getPropertyValue(string propertyName)
		{
			string result=null;
			// Core properties are answered locally; any other name goes to the launcher.
			if(CorePropertySupport.IsCoreProperty(propertyName))
			{
				result=CorePropertySupport.GetPropertyValue(propertyName, this);
			}
			else
			{
				result=ModelRef.Launcher.GetPropertyValue(this, propertyName);
			}
			return result;
		}

		public bool IsInitialized
		{
			get {
				return _blnInitialized;
			}
		}

		internal ReferenceCollectionImpl getParentReferenceCollection()
		{
			// Walks up the parent chain to the first ancestor implementing ReferenceCollection. If
			// that ancestor is not a ReferenceCollectionImpl, the field stays null and the walk
			// runs again on the next call.
			if (_objReferenceCollection == null) 
			{
				for (ElementImpl objParent = this.ParentElement; objParent != null; objParent = objParent.ParentElement) {
					if (objParent is ReferenceCollection) {
						_objReferenceCollection = objParent as ReferenceCollectionImpl;
						break;
					}
				}
			}
			return _objReferenceCollection;
		}

		internal void setParentReferenceCollection(ReferenceCollectionImpl refCollImpl)
		{
			_objReferenceCollection = refCollImpl;
		}

		public Entity getEntity()
		{
			// Gives null when the id is not found or the element found is not an Entity.
			Entity objEnt =  ModelRef.findElement(_nOriginId) as Entity;
			return objEnt;
		}

		public Reference getParentReference()
		{
			Reference parentReference=null;
			// The parent reference comes from the registry item's parent, not from ParentElement.
			IUINRegistryItem parent=RegistryItem.getParent();
			if(parent != null)
			{
				parentReference = parent.getModelElement() as Reference;
			}
			return parentReference;
		}

		public ReferenceCollection getReferenceCollection()
		{
			return getParentReferenceCollection();
		}

		public bool canAddReference(Entity entity, Reference template)
		{
			return ModelRef.Launcher.CanCreateReference(entity, this, getParentReferenceCollection(), template);
		}

		public Reference addReference(Entity element, Reference template)
		{
			// This reference becomes the parent of the new reference in the shared collection.
			return getParentReferenceCollection().InternalAddReference(element, this, template);
		}

		public ReferenceEnumeration references()
		{
			// Registers this reference before the first query, then keeps only visible children
			// that pass the collection's entity filter.
			this.EnsureInitialized();
			return getParentReferenceCollection().GetChildEntityReferences(this, true, getParentReferenceCollection().AcceptEntityReferences);
		}

		private void EnsureInitialized()
		{
			// Runs only while uninitialized and only when the origin exists; with no origin the
			// flag stays false and the next call tries again. The flag is set in the finally
			// block, so DoUpdate is not retried once it has run, even if it threw.
			if (!IsInitialized) {
				Entity objOrigin = (Entity)ModelRef.findElement(OriginId);
				if (objOrigin != null) 
				{
					((Container)objOrigin).childEntities();
					try
					{
						ModelRef.BeginTransaction();
						DoUpdate();						
					}
					finally
					{
						ModelRef.CommitTransaction();
						_blnInitialized = true;
					}
				}
			}
		}

		/// <summary>
		/// The entity this reference shows was removed: the reference stays, read-only.
		/// </summary>
		internal void setReadOnlyReferencedTarget()
		{
			// Stores the text of bool.TrueString under the object property "$ReadOnly".
			setObjectPropertyValue("$ReadOnly", bool.TrueString);
		}

		#region UNVisible extensions for grouping

		internal void UpdateVisibility()
		{
			getParentReferenceCollection().UpdateVisibility(this);
		}

		#endregion

		public ReferenceEnumeration propertyReferences()
		{
			this.EnsureInitialized();
			return getParentReferenceCollection().GetChildEntityReferences(this, true, getParentReferenceCollection().AcceptPropertyReferences);
		}

		internal ReferenceEnumeration ChildReferences()
		{
			// No filter is applied and only visible children are returned; the overload below lets
			// the caller choose visibility.
			return getParentReferenceCollection().GetChildEntityReferences(this, true, null);
		}

		internal ReferenceEnumeration ChildReferences(Boolean blnVisible)
		{
			return getParentReferenceCollection().GetChildEntityReferences(this, blnVisible, null);
		}

		public int OriginId
		{
			get
			{
				return _nOriginId;
			}
			set
			{
				_nOriginId = value;
			}
		}


		#region ElementImpl implementation

		protected override bool DoCanDelete()
		{
			// Always reports that a delete may go ahead; the launcher's DeleteReference call in
			// DoDelete makes the real decision.
			return true;
		}

		internal override void MarkAsDeleted()
		{
			// Marks the base first, then each child subtree depth first, and unregisters this
			// reference only after its children have been enumerated through the collection.
			base.MarkAsDeleted();
			ReferenceEnumeration refEnum = ChildReferences();
			Reference currRef;
			while ( refEnum.hasMoreElements() ) {
				currRef = (Reference) refEnum.next();
				((ReferenceImpl)currRef).MarkAsDeleted();
			}
			getParentReferenceCollection().UnRegisterChildReference(this);
		}

		protected override bool DoDelete()
		{
			bool blnRes;
			bool blnUpdate;

			// The result starts as the current deleted state. A failed BeginTransaction returns
			// false at once. Children are cleared and the change is recorded only if the launcher
			// accepts the delete. Exceptions are rolled back and logged, not rethrown.
			blnRes = isDeleted();

			blnUpdate = false;

			try { 
				
				if (!ModelRef.BeginTransaction())
				{
					return false;
				}

				blnUpdate = ModelRef.Launcher.DeleteReference(this, getParentReferenceCollection());
				if (blnUpdate) {
					DeleteChildren();
					MarkAsDeleted();
					ModelRef.TransactionHelper.deleteReference(this, getParentReferenceCollection());
				}
				ModelRef.CommitTransaction();
			}
			catch (Exception x) 
			{
				ModelRef.RollbackTransaction();
				GlobalLog.Instance.TraceException("Model", this, x);
			}

			if (blnUpdate) blnRes = true;

			return blnRes;
		}

		void DeleteChildren()
		{
			ReferenceEnumeration children = ChildReferences();
			Reference child;
			while(children.hasMoreElements())
			{
				child = (Reference)children.next();
				// Link children and children carrying "referenced_property" are deleted through
				// their own delete(). Other children stay, but their subtrees are searched the
				// same way.
				if (Elrevia.Together.OpenAPI3.Model.Utils.LinkHelper.IsLink(child) || child.hasProperty("referenced_property")) {
					child.delete();
				} else {
					((ReferenceImpl)child).DeleteChildren();
				}
			}
		}

		protected override void DoUpdate()
		{
			// Registration must come before saving the link mapping, because both steps use the
			// same parent collection.
			getParentReferenceCollection().RegisterChildReference(this);

			getParentReferenceCollection().SaveLinkReferenceMapping(this);
		}

		internal override bool DoIsCut()
		{
			bool retVal = false;

			// False when the origin is missing or is not an ElementImpl.
			ElementImpl elemImpl = getEntity() as ElementImpl;

			if (elemImpl != null) {
				retVal = elemImpl.IsCut();
			}

			return retVal;
		}

		internal override void SetIsCut(bool blnOnOff)
		{
			EntityImpl entityImpl = getEntity() as EntityImpl;

			// A deleted origin keeps its cut state unchanged.
			if (entityImpl != null && !entityImpl.isDeleted()) {
				entityImpl.SetIsCut(blnOnOff);
			}
		}
		#endregion

		internal void PropagateReferenceCollection(ReferenceCollectionImpl objSourceRefCol)
		{
			// Sets the given collection on every descendant, depth first; this reference's own
			// collection is left as it is.
			ReferenceEnumeration objRefEnum = ChildReferences();
			while ( objRefEnum.hasMoreElements() ) {
				ReferenceImpl oRef = (ReferenceImpl)objRefEnum.next();
				oRef.setParentReferenceCollection(objSourceRefCol);
				oRef.PropagateReferenceCollection(objSourceRefCol);
			}
		}

	}
}
