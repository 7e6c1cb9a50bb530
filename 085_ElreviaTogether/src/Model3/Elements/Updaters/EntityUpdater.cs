/*
 * Drives a full post-synchronization of an entity inside one model transaction, as a fixed
 * sequence of steps, each of which builds a fresh EntityUpdater for the same client. Nodes, Links
 * and LinksResolve each run one synchronizer over the client. RefCollections synchronizes the
 * client's reference collections and then runs node and link passes on each of them. Shortcuts
 * walks the entity tree and refreshes shortcuts in every reference collection it meets. Only the
 * StartRoot step opens and commits the transaction, so updaters built with any other step rely on
 * an enclosing one.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Updaters
{
    /// <summary> This class performs the post-synchronization of persistent model contents
    /// with the complete original model.
    /// Its job is usage of synchronizers and other updaters mostly.
    /// </summary>
    internal class EntityUpdater
    {
        /// <summary>
        /// Entry point without property change detection; the work happens only if BeginTransaction
        /// succeeds.
        /// </summary>
        public static void Update(EntityImpl objClient, bool blnTotalUpdate)
        {
            EntityUpdater updater = new EntityUpdater(objClient, blnTotalUpdate, UpdateStep.StartRoot, false);
            updater.Process();
        }

        /// <summary>
        /// Same as Update, but turns on changed-property detection, which reaches only the node
        /// synchronizers.
        /// </summary>
        public static void UpdateExternal(EntityImpl objClient, bool blnTotalUpdate)
        {
            EntityUpdater updater = new EntityUpdater(objClient, blnTotalUpdate, UpdateStep.StartRoot, true);
            updater.Process();
        }

        /// <summary>
        /// Runs without total update or change detection and sets the updater's lazy flag before
        /// processing.
        /// </summary>
        public static void UpdateLazy(EntityImpl client)
        {
            EntityUpdater updater = new EntityUpdater(client, false, UpdateStep.StartRoot, false);
            updater.setLazyMode(true);
            updater.Process();
        }

        public enum UpdateStep {StartRoot,Nodes,Links,RefCollections,LinksResolve,Shortcuts};

        public EntityUpdater(EntityImpl objClient, bool blnTotalUpdate, UpdateStep enStep, bool blnDetectChangedProperties)
        {
            this.m_objClient = objClient;
            this.m_blnTotalUpdate = blnTotalUpdate;
            this.m_enStep = enStep;
            m_blnDetectChangedProperties = blnDetectChangedProperties;
        }

        public void Process()
        {
            AbstractSynchronizer objSynchronizer = null;
            switch (m_enStep)
            {
                case UpdateStep.StartRoot:
                    // If the transaction cannot be started, no step runs and nothing is committed.
                    if (m_objClient.ModelRef.BeginTransaction())
                    {
                        EntityUpdater updater;
                        // Nodes, Links and RefCollections run in this order on the same client,
                        // each with its own updater and synchronizer.
                        updater = new EntityUpdater(m_objClient, m_blnTotalUpdate, UpdateStep.Nodes, m_blnDetectChangedProperties);
                        updater.Process();
                        updater = new EntityUpdater(m_objClient, m_blnTotalUpdate, UpdateStep.Links, m_blnDetectChangedProperties);
                        updater.Process();
                        updater = new EntityUpdater(m_objClient, m_blnTotalUpdate, UpdateStep.RefCollections, m_blnDetectChangedProperties);
                        updater.Process();
                        // LinksResolve runs before Shortcuts so that the shortcut updates see the
                        // resolved links.
                        updater = new EntityUpdater(m_objClient, m_blnTotalUpdate, UpdateStep.LinksResolve, m_blnDetectChangedProperties);
                        updater.Process();
                        updater = new EntityUpdater(m_objClient, m_blnTotalUpdate, UpdateStep.Shortcuts, m_blnDetectChangedProperties);
                        updater.Process();
                        m_objClient.ModelRef.CommitTransaction();
                    }
                    break;
                case UpdateStep.Nodes:
                case UpdateStep.Links:
                case UpdateStep.LinksResolve:
                    // These three steps differ only in the synchronizer that CreateSynchronizer
                    // picks.
                    objSynchronizer = CreateSynchronizer();
                    objSynchronizer.Process();
                    break;
                case UpdateStep.RefCollections:
                    objSynchronizer = CreateSynchronizer();
                    // Lazy mode is switched off for the collection synchronizer, while the node
                    // and link synchronizers are created lazy.
                    objSynchronizer.setLazyMode(false);
                    objSynchronizer.Process();

                    // Process referenceCollections.
                    ReferenceCollectionEnumeration referenceCollectionEnumeration = m_objClient.childReferenceCollections();
                    // The first pass runs only the node step on each collection; links wait for
                    // the second pass.
                    while (referenceCollectionEnumeration.hasMoreElements())
                    {
                        ReferenceCollectionImpl refCollection = referenceCollectionEnumeration.next() as ReferenceCollectionImpl;

                        if (refCollection != null)
                        {
                            EntityUpdater updaterRC = new EntityUpdater(refCollection, m_blnTotalUpdate, UpdateStep.Nodes, m_blnDetectChangedProperties);
                            updaterRC.Process();
                        }
                    }

                    referenceCollectionEnumeration = m_objClient.childReferenceCollections(); //for links to be resolved ALL nodes must be present
                    while (referenceCollectionEnumeration.hasMoreElements())
                    {
                        ReferenceCollectionImpl refCollection = referenceCollectionEnumeration.next() as ReferenceCollectionImpl;

                        if (refCollection != null)
                        {
                            EntityUpdater updaterRC = new EntityUpdater(refCollection, m_blnTotalUpdate, UpdateStep.Links, m_blnDetectChangedProperties);
                            updaterRC.Process();
                            // Each collection's own Update runs right after its link pass.
                            refCollection.Update();
                        }
                    }
                    break;

                case UpdateStep.Shortcuts:
                    // Process referenceCollections.
                    ReferenceCollectionEnumeration refCollectionEnumeration = m_objClient.cachedChildReferenceCollections();
                    // Uses the cached collections; each one gets its own recursive Shortcuts pass
                    // before ShortcutUpdater refreshes it, so nested collections are handled
                    // first.
                    while (refCollectionEnumeration.hasMoreElements())
                    {
                        ReferenceCollectionImpl refCollection = (ReferenceCollectionImpl)refCollectionEnumeration.next();
                        if (refCollection != null)
                        {
                            EntityUpdater updaterRC = new EntityUpdater(refCollection, m_blnTotalUpdate, UpdateStep.Shortcuts, m_blnDetectChangedProperties);
                            updaterRC.Process();
                            ShortcutUpdater.Update(refCollection);
                        }
                    }

                    // Recurses into every cached child entity with the same step, so the Shortcuts
                    // step covers the whole subtree below the client.
                    EntityEnumeration entityEnumeration = m_objClient.cachedChildEntities();
                    while (entityEnumeration.hasMoreElements())
                    {
                        EntityImpl refCollection = (EntityImpl)entityEnumeration.next();
                        if (refCollection != null)
                        {
                            EntityUpdater updaterRC = new EntityUpdater(refCollection, m_blnTotalUpdate, m_enStep, m_blnDetectChangedProperties);
                            updaterRC.Process();
                        }
                    }
                    break;
            }
        }

        public void setLazyMode(bool lazy)
        {
            m_lazyMode=lazy;
        }

        /// <summary>
        /// Maps a step to its synchronizer; StartRoot and Shortcuts get null, and Process never
        /// passes them here.
        /// </summary>
        private AbstractSynchronizer CreateSynchronizer()
        {
            AbstractSynchronizer retval = null;

            switch (m_enStep)
            {
                case UpdateStep.Nodes:
                    retval = new NodeSynchronizer(m_objClient, m_blnTotalUpdate);
                    // Only the node synchronizer receives the change-detection flag.
                    retval.DetectChangedProperties = m_blnDetectChangedProperties;
                    retval.setLazyMode(true);
                    break;
                case UpdateStep.Links:
                    // Links and LinksResolve use the same synchronizer type and differ only by the
                    // final true/false argument.
                    retval = new LinkSynchronizer(m_objClient, m_blnTotalUpdate, false);
                    retval.setLazyMode(true);
                    break;
                case UpdateStep.LinksResolve:
                    retval = new LinkSynchronizer(m_objClient, m_blnTotalUpdate, true);
                    retval.setLazyMode(true);
                    break;
                case UpdateStep.RefCollections:
                    retval = new RefCollectionSynchronizer(m_objClient, m_blnTotalUpdate);
                    break;
            }

            return retval;
        }


        private bool m_blnDetectChangedProperties=false;
        private EntityImpl m_objClient;
        private bool m_blnTotalUpdate;
        private UpdateStep m_enStep;
        private bool m_lazyMode=false;
    }
}
