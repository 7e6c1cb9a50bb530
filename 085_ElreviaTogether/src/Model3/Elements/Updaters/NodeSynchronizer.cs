/*
 * Supplies the node-specific parts of a synchronization run driven by AbstractSynchronizer for one
 * entity. GetPersistentDescriptors builds the set of child-node descriptors reported by the
 * launcher and drops repeated descriptors. GetChildElements returns the cached child entities that
 * have neither a source nor a destination. Create registers and builds an EntityImpl for one
 * descriptor and passes it to the performer. That performer is obtained while the descriptors are
 * fetched, so that step has to run first.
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
	/// Performer für Node-Synchronizing
	/// </summary>
	internal class NodeSynchronizer : AbstractSynchronizer {
			
		/// <summary>
		/// Set through the launcher's out parameter in GetPersistentDescriptors and used by Create;
		/// it remains null if Create runs before descriptors were fetched.
		/// </summary>
		private IPerformer performer = null;
			
		/// <summary>
		/// Kosntruktor
		/// </summary>
		/// <param name="objClient"></param>
		/// <param name="blnTotalUpdate"></param>
		public NodeSynchronizer(EntityImpl objClient, bool blnTotalUpdate)
			: base(objClient, blnTotalUpdate)   {
		}		

		/// <summary>
		/// Liste der Entity-Chilren
		/// </summary>		
		protected override DescriptorSet GetPersistentDescriptors() {

			DescriptorSet descrSet = new DescriptorSet();
				
			// Neue Nodes
			UniqueNameDescriptorEnumeration enumNew = 
				m_objClient.ModelRef.Launcher.GetChildNodes(m_objClient, out performer);
			// A null enumeration gives an empty descriptor set.
			if (enumNew != null) {
				while (enumNew.hasMoreElements()) {
					UniqueNameDescriptor descr = enumNew.next();                    
					// es kann im Modell eine Node mehrfach auftreten (Contract/Object bei MDA), dann nur den ersten Wert übernehmen
					if (descrSet.HasDescriptor(descr))
                    {
                        // A repeated descriptor is skipped, so an enumeration of A, B, A produces
                        // the set A, B, with A taken from its first appearance.
                        continue;
                    }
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
			EntityEnumeration enumObsolete = m_objClient.cachedChildEntities();
			while (enumObsolete.hasMoreElements()) {
				Entity link = enumObsolete.next();
				
				// Only children with both ends null count as nodes here; every cached child is
				// cast to Link to perform this test.
				if ((((Link)link).Source == null && ((Link)link).Destination == null)) {
					ElementImpl obsoleteLink = link as ElementImpl;
					if (obsoleteLink != null)   {						
						arrRet.Add(obsoleteLink);
					}
				}
			}
			return arrRet;
		}

		protected override ElementImpl Create(UniqueNameDescriptor objDescriptor) {
			ElementImpl useRet = null;
			if (objDescriptor != null) {
				// Registers one descriptor under the client's registry item; a null registry item
				// leaves the result null.
				IUINRegistryItem registryItem = m_objClient.ModelRef.Registry.Create(m_objClient.RegistryItem, new UniqueNameDescriptor[] { objDescriptor }, null, null, false);				
				if (registryItem != null) {
					// Eigenschaften setzen
					EntityImpl entity = new EntityImpl(registryItem, m_objClient.ModelRef);

					// Aktualisieren
					performer.Perform(PerformerAction.BeforeCommit, entity);
													
					useRet = entity;
				}			
			}

			return useRet;
		}
	}
}
