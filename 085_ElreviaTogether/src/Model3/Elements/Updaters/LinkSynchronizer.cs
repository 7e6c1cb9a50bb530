/*
 * Supplies the link-specific parts of a synchronization run driven by AbstractSynchronizer for one
 * entity. GetPersistentDescriptors collects the descriptors of the links the launcher reports as
 * children of the client. GetChildElements returns the cached child entities that have a source or
 * a destination. Create builds a new EntityImpl for one descriptor. The launcher hands back the
 * performer while the descriptors are fetched, and Create relies on it, so descriptors must be
 * fetched before any element is created.
 */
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
	/// Performer für Link-Synchronizing
	/// </summary>
	internal class LinkSynchronizer : AbstractSynchronizer  {
			
		/// <summary>
		/// Set through the launcher's out parameter in GetPersistentDescriptors and used by Create;
		/// it stays null until descriptors have been fetched.
		/// </summary>
		private IPerformer performer = null;
			
		/// <summary>
		/// Kosntruktor
		/// </summary>
		/// <param name="objClient"></param>
		/// <param name="blnTotalUpdate"></param>
		public LinkSynchronizer(EntityImpl objClient, bool blnTotalUpdate, bool forceComparsion)
			: base(objClient, blnTotalUpdate, forceComparsion)   {
		}		

		/// <summary>
		/// Liste der Entity-Chilren
		/// </summary>		
		protected override DescriptorSet GetPersistentDescriptors() {

			DescriptorSet descrSet = new DescriptorSet();
				
			// Neue Links
			UniqueNameDescriptorEnumeration enumNew = 
				m_objClient.ModelRef.Launcher.GetChildLinks(m_objClient, out performer);
			// A null enumeration from the launcher gives an empty set instead of an error.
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
			EntityEnumeration enumObsolete = m_objClient.cachedChildEntities();
			while (enumObsolete.hasMoreElements()) {
				Entity link = enumObsolete.next();
				
				// Keeps a child when either end is set; NodeSynchronizer keeps the opposite case
				// from the same cache, so the two split the cached children between them.
				if ((((Link)link).Source != null || ((Link)link).Destination != null)) {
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
				// Registers an item with exactly one descriptor under the client's registry item;
				// if registration yields null, Create returns null.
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
