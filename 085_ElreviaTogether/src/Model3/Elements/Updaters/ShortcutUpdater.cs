/*
 * Updates the shortcut-related dependencies of one reference collection through
 * AbstractAutoRefUpdater, inside a model transaction. Update opens the transaction, runs Process,
 * and commits; any exception after the transaction started leads to a rollback. It uses the same
 * origins, shortcut switch and shortcut lookup as RefCollectionUpdater. The difference is that it
 * does not update the collection's individual references afterwards.
 */
using System;

using System.Collections;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Model3.Uniquename;

namespace Elrevia.Together.Model3.Elements.Updaters {

    /// <summary>
    /// Abhängigkeiten eines ReferenceCollection Clients aktualisieren
    /// </summary>
    internal class ShortcutUpdater : AbstractAutoRefUpdater {

        /// <summary>
        /// Der ReferenceCollection "Client"
        /// </summary>
        private ReferenceCollectionImpl m_RefCol;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="client"></param>
        public ShortcutUpdater(ReferenceCollectionImpl client) : base(client.getColMetaClient(), client.ModelRef) {
            // The collection is kept for the overrides; the base class is built from its meta
            // client and model.
            m_RefCol = client;
        }

        /// <summary>
        /// Aktualisiere einen ReferenceCollectionClient
        /// </summary>
        /// <param name="objClient"></param>
        public static void Update(ReferenceCollectionImpl objClient) {
            // Errors are swallowed; commit happens only after a successful Process inside an
            // opened transaction, else the transaction is rolled back.
            bool started = false;
            try {
                // Wirklich nur bei Erfolg
                if (objClient.ModelRef.BeginTransaction()) {
                    started = true;
                    ShortcutUpdater updater = new ShortcutUpdater(objClient);
                    // Only Process runs here; the references in the collection are not updated one
                    // by one.
                    updater.Process();

                    started = false;
                    objClient.ModelRef.CommitTransaction();
                }
            } catch (Exception) {
                if (started) {
                    objClient.ModelRef.RollbackTransaction();
                }
            }
        }

		protected override bool IsUseShortcuts() {
			bool useRet = false;
			string sMetaclass = m_RefCol.getUniqueName().getMetaclass();
			MetaInfo info = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getMetaInfo(sMetaclass);
			// Shortcuts are on only when the metaclass of the collection's unique name has the
			// category "Category_Diagram".
			if (info.TheMetaCategory == "Category_Diagram") {
				useRet = true;
			}
			return useRet;
		}

		protected override EntityEnumeration GetShortcuts() {
			ArrayList shortcuts = new ArrayList();
			// A null first argument requests the collection's child references from the launcher.
			// Ids whose lookup does not yield an Entity are skipped, and a null enumerator gives
			// an empty list.
			IEnumerator refIds = m_RefCol.ModelRef.Launcher.GetChildReferences(null, m_RefCol).getUinEnumerator();
			if (refIds != null) {
				while (refIds.MoveNext()) {
					string refId = (string)refIds.Current;
               
					Entity shortcut = m_RefCol.ModelRef.findElement(refId) as Entity;
					if (shortcut != null) {
						shortcuts.Add(shortcut);
					}
				}
			}
			return EnumerationConverter.CreateEntityEnumeration(shortcuts); 
		}
			
		protected override EntityEnumeration GetAutoOrigins() {
			ArrayList origins = new ArrayList();
			// The collection always comes first, and its entity is added only when hasEntity
			// reports one.
			origins.Add(m_RefCol);

			if (m_RefCol.hasEntity()) {
				origins.Add(m_RefCol.getEntity());
			}

			return EnumerationConverter.CreateEntityEnumeration(origins); 			
		}


	}
}
