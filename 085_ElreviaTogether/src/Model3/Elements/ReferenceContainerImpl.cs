/*
 * Manages the references held under a reference or reference-collection element. It resolves the
 * nearest enclosing reference collection and lists the reference children of the owner's registry
 * item. It also adds and deletes references inside a model transaction. _refList maps each
 * referenced entity's ID to the ID of the reference pointing at it, which lets CanAddReference
 * refuse a second reference to the same origin. An add creates a registry item from the origin's
 * first descriptor and builds a ReferenceImpl. The launcher and an optional performer then act on
 * it, and it is registered here and with the collection before the event is sent and the
 * transaction commits.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Elements.Transaction;
using Elrevia.Together.Model3.Utils;

namespace Elrevia.Together.Model3.Elements
{
	internal class ReferenceContainerImpl
	{
		private ElementImpl _objOwner = null;
		private ReferenceCollectionImpl _objRefColl = null;
		private IndexedHashtable _refList = new IndexedHashtable();
		
		public ReferenceContainerImpl(ElementImpl objOwner)
		{
			this._objOwner = objOwner;
			// Resolved once, at construction. This cached collection is the one that
			// CanAddReference, AddReference and DeleteReference pass to the launcher and register
			// with.
			_objRefColl = RefCollection;
		}
		
		public ReferenceCollectionImpl RefCollection
		{
			get
			{
				ReferenceCollectionImpl objRefColl = null;
				if ( _objOwner.getElementType() == ModelElementType.REFCOLLECTION )
				{
					objRefColl = this._objOwner as ReferenceCollectionImpl;
				}
				else
				{
                    // Walks up the parent chain to the first ancestor of type REFCOLLECTION, and
                    // yields null when there is none.
                    for(ElementImpl objParent=_objOwner.ParentElement; objParent!=null; objParent = objParent.ParentElement)
                    {

                        if(objParent.getElementType() == ModelElementType.REFCOLLECTION)
                        {
                            objRefColl = objParent as ReferenceCollectionImpl;
                            break;
                        }
                    }
                }
				return objRefColl;
			}
		}
		
		public ReferenceContainerImpl ParentContainer
		{
			get
			{
				ReferenceContainerImpl objParent = null;
				// Only REFERENCE owners have a parent container; for other types the result is
				// null. The parent element's getColMetaClient supplies it, whether that parent is
				// a collection or another reference.
				if ( this._objOwner.getElementType() == ModelElementType.REFERENCE )
				{
                    ElementImpl objRefColl = this._objOwner.ParentElement;
                    if (objRefColl!=null)
                    {
                        if(objRefColl is ReferenceCollectionImpl)
                        {
                            objParent = (objRefColl as ReferenceCollectionImpl).getColMetaClient();
                        }
                        else
                        {
                            objParent = (objRefColl as ReferenceImpl).getColMetaClient();
                        }
                    }
                }
				return objParent;
			}
		}
		
		public ReferenceEnumeration references()
		{
			ArrayList lstRefs = GetOwnerReferences();
			return EnumerationConverter.CreateReferenceEnumeration(lstRefs);
		}
		
		public bool CanAddReference(EntityImpl objOrigin, Reference template)
		{
			bool blnCanAdd = false;
			// Refused when _refList already holds the origin's ID, meaning this owner already
			// refers to that entity; otherwise the launcher decides.
			if (objOrigin != null && _refList.Get(objOrigin.Id)==null)
			{
				blnCanAdd = _objOwner.ModelRef.Launcher.CanCreateReference(objOrigin, (Reference)_objOwner, _objRefColl, template);
			}
			return blnCanAdd;
		}
		
		public Reference AddReference(EntityImpl objOrigin, Reference template)
		{
			Reference addedReference = null;
			// The check runs before BeginTransaction, and a false result from either returns null
			// with nothing created.
			if (CanAddReference(objOrigin, template) && _objOwner.ModelRef.BeginTransaction())
			{
				UniqueNameDescriptor objUniDesc = new UniqueNameDescriptorAdapter(objOrigin.RegistryItem.getDescriptors()[0]);
				IUINRegistryItem objNewRegItem = _objOwner.ModelRef.Registry.Create(_objOwner.RegistryItem, new UniqueNameDescriptor[] { objUniDesc }, null, null, false);
				// A failed registry create rolls the transaction back and the method returns null.
				if (objNewRegItem == null)
				{
					_objOwner.ModelRef.RollbackTransaction();
				}
				else
				{
					ReferenceImpl objAddedReference = new ReferenceImpl(objNewRegItem, _objOwner.ModelRef, objOrigin.Id, _objRefColl);
					IPerformer objActionPerformer = null;
					// The launcher may return a performer through the out parameter; when it does,
					// that performer runs CREATE_REFERENCE on the new reference.
					_objOwner.ModelRef.Launcher.CreateAutoReference(objAddedReference, _objRefColl, template, out objActionPerformer);
					if (objActionPerformer != null)
					{
						objActionPerformer.Perform(PerformerAction.CREATE_REFERENCE, objAddedReference, template);
					}
					
					// Registration and the ReferenceAdded event happen while the transaction is
					// open, before CommitTransaction.
					RegisterReference(objAddedReference);
					_objOwner.ModelRef.Notify(ModelEventType.ReferenceAdded, objAddedReference);
					_objOwner.ModelRef.CommitTransaction();
					addedReference = objAddedReference;
				}
			}
			return addedReference;
		}
		
		public bool DeleteReference(ReferenceImpl objDeletedReference)
		{
			bool blnDeleted = false;
			// Returns false only when BeginTransaction fails; the launcher call, unregistration
			// and ReferenceDeleted event all happen before the commit.
			if (_objOwner.ModelRef.BeginTransaction())
			{
				_objOwner.ModelRef.Launcher.DeleteReference(objDeletedReference, _objRefColl);
				UnregisterReference(objDeletedReference);
				_objOwner.ModelRef.Notify(ModelEventType.ReferenceDeleted, objDeletedReference);
				_objOwner.ModelRef.CommitTransaction();
				blnDeleted = true;
			}
			return blnDeleted;
		}
		
		private ArrayList GetOwnerReferences()
		{
			ArrayList lstRefs = new ArrayList();
			int iCount = _objOwner.RegistryItem.ChildItemCount;
			for (int i = 0; i < iCount; i++)
			{
				// Children come from the registry item rather than _refList, so this lists
				// references that were never registered here; children of other types are filtered
				// out.
				ElementImpl childElement = _objOwner.RegistryItem.getChildItem(i).getModelElement() as ElementImpl;
				if (childElement != null && childElement.getElementType() == ModelElementType.REFERENCE)
				{
					lstRefs.Add(childElement);
				}
			}
			return lstRefs;
		}
		
		private void  RegisterReference(ReferenceImpl objReference)
		{
			Entity objEntity = objReference.getEntity();
			// A reference whose getEntity returns null is neither recorded in _refList nor
			// registered with the collection.
			if (objEntity!=null)
			{
				int destinationKey = objEntity.getUniqueName().getID();
				int referenceKey = objReference.Id;
				// Key is the destination entity ID and value is the reference ID; for example,
				// reference 42 to entity 7 stores 7 -> 42.
				_refList.Set(destinationKey, referenceKey);
				_objRefColl.RegisterChildReference(objReference);
			}
		}
		
		private void  UnregisterReference(ReferenceImpl objReference)
		{
			Entity objEntity = objReference.getEntity();
			if (objEntity!=null)
			{
				int destinationId = objEntity.getUniqueName().getID();
				// Removes by destination ID, the same key RegisterReference used.
				_refList.Remove(destinationId);
				_objRefColl.UnRegisterChildReference(objReference);
			}
		}

        /// <summary>
        /// Returns the table itself rather than a copy, so changes through it affect
        /// CanAddReference.
        /// </summary>
        internal IndexedHashtable GetReferenceList()
        {
            return _refList;
        }
    }
}
