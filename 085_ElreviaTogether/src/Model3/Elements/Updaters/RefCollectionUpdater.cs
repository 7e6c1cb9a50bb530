/*
 * Updates the dependencies of one reference collection through AbstractAutoRefUpdater, inside a
 * model transaction. The static Update method runs Process and then calls Update on every
 * reference in the collection before committing. The overrides give the base class its inputs: the
 * collection and its owning entity as origins, and shortcut handling only when the collection's
 * metaclass belongs to the diagram category. Shortcuts are the launcher's child references of the
 * collection, resolved to model elements by id.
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
    internal class RefCollectionUpdater : AbstractAutoRefUpdater {

        /// <summary>
        /// Der ReferenceCollection "Client"
        /// </summary>
        private ReferenceCollectionImpl m_RefCol;

        /// <summary>
        /// Aktualisiere einen ReferenceCollectionClient
        /// </summary>
        /// <param name="objClient"></param>
        public static void Update(ReferenceCollectionImpl objClient) {
            // Errors are swallowed; commit happens only after a successful update, else the open
            // transaction is rolled back.
            bool started = false;
            try {
                // Wirklich nur bei Erfolg
                if (objClient.ModelRef.BeginTransaction()) {
                    started = true;
                    RefCollectionUpdater updater = new RefCollectionUpdater(objClient);
                    updater.Process();

                    // Aktualisieren
                    ReferenceEnumeration enumRef = objClient.references();
                    // Each reference is updated in the same transaction after Process, so an
                    // exception from any of them leads to a rollback of the whole run.
                    while (enumRef.hasMoreElements()) {
                        ElementImpl reference = enumRef.next() as ElementImpl;
                        if (reference != null) {
                            reference.Update();
                        }
                    }

                    // Reset before committing, so an exception thrown by CommitTransaction itself
                    // does not trigger a rollback call.
                    started = false;
                    objClient.ModelRef.CommitTransaction();
                }
            } catch (Exception) {
                if (started) {
                    objClient.ModelRef.RollbackTransaction();
                }
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="objClient"></param>
        public RefCollectionUpdater(ReferenceCollectionImpl objClient) : base(objClient.getColMetaClient(), objClient.ModelRef) {
            m_RefCol = objClient;
        }

        protected override EntityEnumeration GetAutoOrigins() {
            ArrayList origins = new ArrayList();
            // The collection itself always comes first, followed by its entity when it has one,
            // giving one or two origins.
            origins.Add(m_RefCol);

            if (m_RefCol.hasEntity()) {
                origins.Add(m_RefCol.getEntity());
            }

            return EnumerationConverter.CreateEntityEnumeration(origins);
        }

        protected override bool IsUseShortcuts() {
            bool useRet = false;
            string sMetaclass = m_RefCol.getUniqueName().getMetaclass();
            MetaInfo info = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getMetaInfo(sMetaclass);
            // Shortcuts are used only when the metaclass of the collection's unique name has the
            // meta category "Category_Diagram"; any other category returns false.
            if (info.TheMetaCategory == "Category_Diagram") {
                useRet = true;
            }
            return useRet;
        }
        
        protected override EntityEnumeration GetShortcuts() {
            ArrayList shortcuts = new ArrayList();
            // Passing null as the first argument asks the launcher for the collection's child
            // references. Each id is resolved through findElement, ids that do not resolve to an
            // Entity are dropped, and a null id enumerator gives an empty result.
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
    }
}
