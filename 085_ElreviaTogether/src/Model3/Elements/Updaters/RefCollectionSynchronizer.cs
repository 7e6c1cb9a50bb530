/*
 * Synchronizes the reference collections held by an entity within the AbstractSynchronizer
 * framework. Expected collections come from the launcher as descriptors, and the current ones come
 * from the client's cache of reference collections. Create registers each missing collection,
 * wraps it in a ReferenceCollectionImpl, and optionally gives it a first reference to a source
 * entity. The performer obtained during descriptor fetching then processes the new collection. The
 * finalization step is replaced with nothing.
 */
using System;
using System.IO;

using System.Collections;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Model3.Uniquename;

namespace Elrevia.Together.Model3.Elements.Updaters
{
	/// <summary>
	/// Performer für ReferenceCollection-Synchronizing
	/// </summary>
	internal class RefCollectionSynchronizer : AbstractSynchronizer {
			
		/// <summary>
		/// Set by GetPersistentDescriptors from the launcher's out parameter and needed by Create,
		/// so descriptors must be fetched first.
		/// </summary>
		private IPerformer performer = null;
			
		/// <summary>
		/// Kosntruktor
		/// </summary>
		/// <param name="objClient"></param>
		/// <param name="blnTotalUpdate"></param>
		public RefCollectionSynchronizer(EntityImpl objClient, bool blnTotalUpdate)
			: base(objClient, blnTotalUpdate)   {
		}		

		/// <summary>
		/// Liste der Entity-Chilren
		/// </summary>		
		protected override DescriptorSet GetPersistentDescriptors() {
			DescriptorSet descrSet = new DescriptorSet();
				
			// Neue ReferenceCollections
			UniqueNameDescriptorEnumeration enumNew = 
				m_objClient.ModelRef.Launcher.GetChildReferenceCollections(m_objClient, out performer);
			// When the launcher returns no enumeration, the resulting set is empty.
			if (enumNew != null) {
				while (enumNew.hasMoreElements()) {
					UniqueNameDescriptor descr = enumNew.next();
					descrSet.Add(descr);
				}
			}
            return descrSet;
		}
			
		/// <summary>
		/// Liste der Chlidren im cache
		/// </summary>
		/// <returns></returns>
		public override ArrayList GetChildElements() {
			ArrayList arrRet = new ArrayList();
			// Reads the cached reference collections rather than the child entities, and returns
			// each one that is also an ElementImpl.
			ReferenceCollectionEnumeration enumObsolete = m_objClient.cachedChildReferenceCollections();
			while (enumObsolete.hasMoreElements()) {
				ReferenceCollection refCol = enumObsolete.next();

				ElementImpl obsoleteRefCol = refCol as ElementImpl;
				if (obsoleteRefCol != null)   {						
					arrRet.Add(obsoleteRefCol);
				}
			}
			return arrRet;
		}

		protected override ElementImpl Create(UniqueNameDescriptor objDescriptor) {
            ElementImpl useRet = null;
			if (objDescriptor != null) {
				// A null registry item makes Create return null without running the performer.
				IUINRegistryItem registryItem = m_objClient.ModelRef.Registry.Create(m_objClient.RegistryItem, new UniqueNameDescriptor[] { objDescriptor }, null, null, false);				
				if (registryItem != null) {
					// Eigenschaften setzen
					ReferenceCollectionImpl refColl = new ReferenceCollectionImpl(registryItem, m_objClient.ModelRef);
                    // Referenz auf die Quelle setzen
					int sourceRefId = objDescriptor.getAutoSourceId();

                    // An id of -1 means the descriptor names no source. Any other id is looked up
                    // in the model, and the reference is added only if the lookup yields an
                    // EntityImpl; otherwise the collection is created empty.
                    if (sourceRefId != -1)
                    {
                        EntityImpl refSource = m_objClient.ModelRef.findElement(sourceRefId) as EntityImpl;
                        if (refSource != null)
                        {
						   refColl.addReference(refSource, null);
                        }
                    }

					// Aktualisieren
					performer.Perform(PerformerAction.BeforeCommit, refColl);
													
					useRet = refColl;
				}			
			}
            return useRet;
		}

		/// <summary>
		/// Overridden with an empty body, so this synchronizer performs no step here.
		/// </summary>
		protected override void Finalization() {
            //NOP
        }
        
	}
}
