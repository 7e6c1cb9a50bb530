/*
 * Brings a reference container into line with a set of required entities. Subclasses name the auto
 * origins and, optionally, shortcuts. Process gathers the live children of those origins into one
 * table keyed by id, deletes references whose key is not in that table, and then asks the
 * container to add a reference for each required entity. Deletion is skipped when the model was
 * empty at construction, so a fresh model only receives additions.
 */
using Elrevia.Together.Model3.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Updaters
{
    abstract class AbstractAutoRefUpdater
    {
        private IModelEx m_model;
        private ReferenceContainerImpl m_objRefContainer;
        private bool m_blnInitialized;

        protected abstract EntityEnumeration GetAutoOrigins();

        protected AbstractAutoRefUpdater(ReferenceContainerImpl objRefContainer, IModelEx objModel)
        {
            this.m_model = objModel;
            this.m_objRefContainer = objRefContainer;
            // Captured once at construction: when the model is empty at this point, Process never
            // looks for stale references, even if the model fills up before Process runs.
            this.m_blnInitialized = m_model.IsEmpty();
        }

        public void Process()
        {
            EntityEnumeration autoOrigins = GetAutoOrigins();
            // Keyed by entity Id, so an entity reached through two origins, or as both a child and
            // a shortcut, is stored under one key.
            IndexedHashtable ihtRequired = new IndexedHashtable();
            while (autoOrigins.hasMoreElements())
            {
                EntityImpl autoOrigin = autoOrigins.next() as EntityImpl;
                CollectChildOrigins(autoOrigin, ihtRequired);
            }
            if (IsUseShortcuts())
                CollectShortcuts(ihtRequired);
            //phases above; phases below.
            System.Collections.ArrayList draftObjects = new System.Collections.ArrayList();
            System.Collections.ArrayList draftRefs = new System.Collections.ArrayList();
            FillDraftObjects(ihtRequired, draftObjects);
            // Stale references are gathered in full before any is deleted, so DeleteReference
            // never runs while the container's reference list is being enumerated.
            if (!m_blnInitialized)
                FindReferencesToDelete(ihtRequired, draftRefs);
            if (!m_blnInitialized)
            {
                for (int i = 0; i < draftRefs.Count; i++)
                {
                    ReferenceImpl refDelete = draftRefs[i] as ReferenceImpl;
                    m_objRefContainer.DeleteReference(refDelete);
                }
            }
            // Additions come after deletions and cover every required entity, not only those that
            // lacked a reference.
            for (int j = 0; j < draftObjects.Count; j++)
            {
                EntityImpl objOrigin = draftObjects[j] as EntityImpl;
                m_objRefContainer.AddReference(objOrigin, null);
            }
        }

        /// <summary>
        /// Adds only the direct, non-deleted children of the origin; grandchildren are not visited,
        /// and a null origin contributes nothing.
        /// </summary>
        protected virtual void CollectChildOrigins(EntityImpl objParent, IndexedHashtable ihtOut)
        {
            if (objParent == null)
                return;

            EntityEnumeration children = objParent.cachedChildEntities();
            while (children.hasMoreElements())
            {
                EntityImpl e = children.next() as EntityImpl;
                if (e != null && !e.isDeleted())
                    ihtOut.Set(e.Id, e);
            }
        }

        private void FillDraftObjects(IndexedHashtable objToPass, System.Collections.ArrayList enumOut)
        {
            System.Collections.IEnumerator obj = objToPass.Values;
            while(obj.MoveNext())
                enumOut.Add(obj.Current);
        }

        /// <summary>
        /// The container's reference list maps an int key to an int reference id, and a key absent
        /// from the required table marks its reference as stale. Example: with keys 7 and 9 and
        /// only 7 required, the id stored under 9 is resolved through the model and that reference
        /// is queued. An id that resolves to nothing, or to something other than a ReferenceImpl,
        /// is dropped.
        /// </summary>
        private void FindReferencesToDelete(IndexedHashtable objToPass, System.Collections.ArrayList enumOut)
        {
            System.Collections.IEnumerator kes = m_objRefContainer.GetReferenceList().Keys;
            while (kes.MoveNext()) {
                int nKey = (int) kes.Current;
                if (objToPass.Get(nKey) == null) {
                    object val = m_objRefContainer.GetReferenceList().Get(nKey);
                    if (val != null) {
                        int nRefId = (int) val;
                        ReferenceImpl refDelete = m_model.findElement(nRefId) as ReferenceImpl;
                        if (refDelete != null)
                            enumOut.Add(refDelete);
                    }
                }
            }
        }

        protected virtual bool IsUseShortcuts()
        {
            return false;
        }

        protected virtual EntityEnumeration GetShortcuts()
        {
            return null;
        }

        private void CollectShortcuts(IndexedHashtable ihtRequired)
        {
            EntityEnumeration shortcuts = GetShortcuts();
            if (shortcuts != null)
            {
                while (shortcuts.hasMoreElements())
                {
                    EntityImpl shortcut = shortcuts.next() as EntityImpl;
                    if (shortcut != null && !shortcut.isDeleted())
                        ihtRequired.Set(shortcut.Id, shortcut);
                }
            }
        }
    }
}
