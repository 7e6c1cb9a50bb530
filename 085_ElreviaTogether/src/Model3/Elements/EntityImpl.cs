/*
 * Mirrors an entity's children from the launcher's repository view into the unique-name registry
 * and keeps that copy up to date. It also creates, deletes and reloads child entities and
 * reference collections inside model transactions, and caches the two participants of a link.
 * Children are rebuilt by fetch_3 only while m_childrenLoaded is false. It runs DoFetchChildren
 * inside BeginTransaction(false). DoFetchChildren gathers the current child descriptors into
 * tables, merges the launcher's descriptor tables into them through DecorateChildren and
 * DecorateReferenceCollections, marks unconfirmed children deleted and reorders the registry
 * children. The public create, move and delete methods open a transaction, ask the launcher, then
 * commit or roll back; veto exceptions are rethrown after rollback and other exceptions are
 * logged. Link participants are cached as ids, reset by ClearParticipantsCache and resolved again
 * through the launcher on the next lookup.
 */
using System;
using System.Collections;
using System.Text;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Uniquename.Registry;

namespace Elrevia.Together.Model3.Elements
{
    /// <summary>
    /// Entity that also acts as a link with cached participants and as a container of child
    /// entities and reference collections. Child-loading flags and participant ids belong to each
    /// instance, while the two lookup sets are static and shared by all instances.
    /// </summary>
    internal class EntityImpl : ElementImpl, Entity, Elrevia.Together.OpenAPI3.Model.Elements.Element, PropertyMap,
        Link, Container, LinkParticipantsCache
    {
        /// <summary>
        /// Cached id of the link's source element. The value -1 means not yet resolved, so
        /// Source_pr asks the launcher; ClearParticipantsCache sets it back to -1.
        /// </summary>
        private int m_sourceId = -1;
        /// <summary>
        /// Cached id of the destination, with the same -1 rule as m_sourceId.
        /// </summary>
        private int m_destinationId = -1;
        /// <summary>
        /// Set once DoFetchChildren finishes; while it is true, fetch_3 does no repository work.
        /// DoUpdate, UpdateRecursively, ReloadOnly and UnloadDependences clear it to force a
        /// rebuild.
        /// </summary>
        private bool m_childrenLoaded;
        /// <summary>
        /// True while DoFetchChildren is rebuilding, so a nested call that reaches DoFetchChildren
        /// skips the rebuild.
        /// </summary>
        private bool m_bFetchingChildren;
        /// <summary>
        /// True while fetch_3 runs; a nested fetch_3 on the same entity returns at once instead of
        /// opening another transaction.
        /// </summary>
        private bool m_bLockupUpdating;
        /// <summary>
        /// Resolved lazily by getMetaInfo; null means not looked up yet.
        /// </summary>
        protected MetaInfo myMetaInfo;

        /// <summary>
        /// Entities whose Source lookup is in progress. Source uses this set to detect a nested
        /// lookup for the same entity.
        /// </summary>
        private static Hashset s_sourceLookups = new Hashset();
        /// <summary>
        /// Entities whose Destination lookup is in progress; kept separate from s_sourceLookups so
        /// the two lookups do not block each other.
        /// </summary>
        private static Hashset s_destinationLookups = new Hashset();

        #region Construction

        /// <summary>
        /// Binds the entity to its registry item and model through the base class.
        /// </summary>
        internal EntityImpl(IUINRegistryItem objRegistryItem, IModelEx objModel)
            : base(objRegistryItem, objModel)
        {
        }

        protected EntityImpl()
            : base()
        {
        }

        #endregion

        #region MetaInfo support methods

        public override MetaInfo getMetaInfo()
        {
            // Resolved from the $registrationClass property and cached until resetMetaInfo clears
            // it; if the registry returns null, the lookup is repeated on the next call.
            if (myMetaInfo == null)
            {
                myMetaInfo = ModelRef.ModelRegistry.getMetaInfo(
                    getPropertyValue("$registrationClass"));
            }
            return myMetaInfo;
        }

        /// <summary>
        /// Drops the cached MetaInfo so the next getMetaInfo call resolves it again from the
        /// current $registrationClass.
        /// </summary>
        protected override void resetMetaInfo()
        {
            myMetaInfo = null;
        }

        #endregion

        #region Entity Members

        /// <summary>
        /// Loads children from the repository first, then returns the non-deleted child entities,
        /// leaving out reference collections.
        /// </summary>
        public EntityEnumeration childEntities()
        {
            ArrayList receiver = new ArrayList();
            fetch_3(true);
            DoGetChildEntities(receiver);
            return EnumerationConverter.CreateEntityEnumeration(receiver);
        }

        /// <summary>
        /// Same filtering as childEntities, but only over what the registry already holds, with no
        /// fetch. MarkAsDeleted uses it, so deleting does not trigger a load.
        /// </summary>
        public EntityEnumeration cachedChildEntities()
        {
            ArrayList receiver = new ArrayList();
            DoGetChildEntities(receiver);
            return EnumerationConverter.CreateEntityEnumeration(receiver);
        }

        /// <summary>
        /// Fetches first, then lists the child reference collections.
        /// </summary>
        public ReferenceCollectionEnumeration childReferenceCollections()
        {
            ArrayList receiver = new ArrayList();
            fetch_3(true);
            DoGetChildReferenceCollection(receiver);
            return EnumerationConverter.CreateReferenceCollectionEnumeration(receiver);
        }

        /// <summary>
        /// Registry-only variant of childReferenceCollections; nothing is fetched.
        /// </summary>
        public ReferenceCollectionEnumeration cachedChildReferenceCollections()
        {
            ArrayList receiver = new ArrayList();
            DoGetChildReferenceCollection(receiver);
            return EnumerationConverter.CreateReferenceCollectionEnumeration(receiver);
        }

        /// <summary>
        /// Fetches first, then returns every non-deleted child that is an Entity. Unlike
        /// childEntities, this includes reference collections that are entities.
        /// </summary>
        public EntityEnumeration children()
        {
            ArrayList receiver = new ArrayList();
            fetch_3(true);
            DoGetCachedChildren(receiver);
            return EnumerationConverter.CreateEntityEnumeration(receiver);
        }

        /// <summary>
        /// Returns the cached children for internal callers such as UpdateRecursively, without
        /// fetching.
        /// </summary>
        internal ICollection GetChildren()
        {
            ArrayList receiver = new ArrayList();
            this.DoGetCachedChildren(receiver);

            return receiver;
        }

        /// <summary>
        /// Wraps creation in its own transaction. The launcher supplies descriptor/performer pairs
        /// for the shape type; if it returns none, there is nothing to create, so the transaction
        /// is rolled back and null returned. The internal create is called with bUpdateProperties
        /// true.
        /// </summary>
        public Entity createChildEntity(string shapeType, Entity template)
        {
            Entity result = null;
            try
            {
                // A false return means no transaction could be opened, so nothing is touched.
                if (!ModelRef.BeginTransaction())
                {
                    return null;
                }

                DescriptorPerformerPair[] descriptorPerformer = ModelRef.Launcher.CreateEntity(this, shapeType, template);
                if (descriptorPerformer == null || descriptorPerformer.Length == 0)
                {
                    ModelRef.RollbackTransaction();
                    return null;
                }

                result = createChildEntity(descriptorPerformer, template, true);
                ModelRef.CommitTransaction();
            }
            catch (VetoException vetoException)
            {
                // Veto exceptions are rethrown after rollback so the caller sees the refusal. Any
                // other exception is logged, and the method returns whatever result holds, which
                // is null if the failure came before the internal call returned.
                ModelRef.RollbackTransaction();
                throw vetoException;
            }
            catch (Exception e)
            {
                ModelRef.RollbackTransaction();
                GlobalLog.Instance.TraceException("Model", this, e);
            }
            return result;
        }

        /// <summary>
        /// Only asks the launcher; no transaction or registry change happens.
        /// </summary>
        public bool canCreateChildEntity(string shapeType, Entity template)
        {
            return ModelRef.Launcher.CanCreateEntity(this, shapeType, template);
        }

        /// <summary>
        /// Returns an existing entity when one of the descriptors is already registered, and
        /// otherwise creates a registry item and an EntityImpl for it. It neither opens nor commits
        /// a transaction, so the caller must hold one; a failed registry create rolls that
        /// transaction back here.
        /// </summary>
        internal Elrevia.Together.OpenAPI3.Model.Elements.Entity createChildEntity(
            DescriptorPerformerPair[] descriptorPerformer,
            Entity template, bool bUpdateProperties)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Entity newChild = null;

            // check if there is such a descriptor already in the registered entities
            for (int i = 0; i < descriptorPerformer.Length; i++)
            {
                // check in first the registry item hash (faster, no additional uin generation)
                IUINRegistryItem existingRegistryItem = RegistryItem.getChildItem(descriptorPerformer[i].Descriptor);
                // Fast path: this entity's own child item matches the descriptor and already has a
                // model element, which is reused and included in the update. Later pairs in the
                // loop can replace this match.
                if (existingRegistryItem != null && existingRegistryItem.getModelElement() != null)
                {
                    newChild = existingRegistryItem.getModelElement() as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
                    ModelRef.TransactionHelper.SetIncludeUpdate(newChild);
                }
                else
                {
                    // if there was no destination found from the registry hash check the uin key with tough algorithm as well
                    String uinkey = descriptorPerformer[i].Descriptor.getUin();
                    // Slow path: a global lookup by uin. The element is reused only if one of the
                    // found item's descriptors equals this descriptor.
                    existingRegistryItem = ModelRef.Registry.Find(uinkey);
                    if (existingRegistryItem != null)
                    {
                        // be sure that there are no keys with the same uin but different key elements (keys) in the item
                        foreach (UniqueNameDescriptor curDesciptor in existingRegistryItem.getDescriptors())
                        {
                            if (curDesciptor.Equals(descriptorPerformer[i].Descriptor))
                            {
                                Elrevia.Together.OpenAPI3.Model.Elements.Element existingElement =
                                    ((Elrevia.Together.OpenAPI3.Model.Elements.Model)ModelRef).findElement(uinkey);

                                newChild = existingElement as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
                            }
                        }
                    }
                }
            }

            if (newChild == null)
            {
                // create the child first
                bool cut = false;
                IUINRegistryItem firstAnchor = null;
                // The template's anchorBefore wins, and when it is set the flag passed to
                // Registry.Create becomes true. anchorAfter is used only when anchorBefore is
                // absent, and it leaves the flag false. The chosen anchor's registry item is
                // handed to Create with the new child.
                if (template != null)
                {
                    EntityImpl firstAnchorAfter = ((Elrevia.Together.OpenAPI3.Model.Elements.Element)template).getObjectPropertyValue("anchorBefore") as EntityImpl;
                    if (firstAnchorAfter == null)
                    {
                        firstAnchorAfter = ((Elrevia.Together.OpenAPI3.Model.Elements.Element)template).getObjectPropertyValue("anchorAfter") as EntityImpl;
                    }
                    else
                    {
                        cut = true;
                    }

                    if (firstAnchorAfter != null)
                    {
                        firstAnchor = firstAnchorAfter.RegistryItem;
                    }
                }

                // Creates the item under this entity's registry item, carrying every descriptor
                // from the pairs.
                IUINRegistryItem childRegistryItem = ModelRef.Registry.Create(
                  RegistryItem,
                  DescriptorPerformerPair.toDescriptorArray(descriptorPerformer), null, firstAnchor,
                  cut);

                // A failed registry create rolls back the caller's transaction and returns null.
                if (childRegistryItem == null)
                {
                    ModelRef.RollbackTransaction();
                    return null;
                }
                newChild = new EntityImpl(childRegistryItem, ModelRef);

                // Each performer receives the new child and the template so it can set properties,
                // in pair order.
                foreach (DescriptorPerformerPair dp in descriptorPerformer)
                {
                    dp.Performer.Perform(PerformerAction.OnAfterPropertiesSet, newChild, template);
                }

                // Clear the property cache because dp.Performer.Perform() might
                // have set one or more properties requiring the cache to be filled
                // with new values.
                ((PropertyCache)newChild).ClearPropertyCache(null, false);

                // The creation is announced before the child joins the transaction update;
                // bUpdateProperties becomes the last argument of SetIncludeUpdate.
                ModelRef.Launcher.NotifyEntityCreated(this, newChild, template);
                ModelRef.TransactionHelper.SetIncludeUpdate(newChild, true, bUpdateProperties);

                // A child created under a cut entity is cut as well.
                if (this.IsCut())
                {
                    ((EntityImpl)newChild).SetIsCut(true);
                }
            }
            // Runs for reused and newly created children alike, so a child that is a link gets
            // registered with the LinkBooster either way.
            if (newChild != null && LinkHelper.IsLink(newChild))
            {
                ModelRef.LinkBooster.AddLink(newChild);
            }
            return newChild;
        }

        /// <summary>
        /// Creates a reference collection in its own transaction. The launcher returns one
        /// descriptor and fills pf with its performer through the ref argument; a null descriptor
        /// rolls back and returns null.
        /// </summary>
        public ReferenceCollection createChildReferenceCollection(string shapeType, ReferenceCollection template)
        {
            ReferenceCollectionImpl result = null;
            try
            {
                if (!ModelRef.BeginTransaction())
                {
                    return null;
                }

                IPerformer pf = null;

                // create descriptor for the refcol child created
                UniqueNameDescriptor dr = ModelRef.Launcher.CreateReferenceCollection(
                    this, shapeType, template, ref pf);

                if (dr == null)
                {
                    ModelRef.RollbackTransaction();
                    return null;
                }

                // An existing item with the same uin is only traced; the internal create below
                // still runs, with bFireEvents false.
                IUINRegistryItem retVal = ModelRef.Registry.Find(dr.getUin());
                if (retVal != null)
                {
                    ModelTracer.TraceModel(this, "createChildReferenceCollection",
                      string.Concat("ReferenceCollection with uin=",
                      dr.getUin(), " already exists with id=", ModelRef.Registry.Find(dr.getUin()).getID()));
                    result = retVal.getModelElement() as ReferenceCollectionImpl;
                }

                // The launcher's descriptor and performer are wrapped into a one-element pair
                // array for the internal create.
                DescriptorPerformerPair[] dpp = new DescriptorPerformerPair[] { new DescriptorPerformerPair(dr, pf) };
                result = createChildReferenceCollection(dpp, template, false);

                // A null result means the registry create or a performer failed, so the
                // transaction is rolled back.
                if (result == null)
                {
                    ModelRef.RollbackTransaction();
                    return null;
                }

                ModelRef.CommitTransaction();
            }
            catch (VetoException vetoException)
            {
                // Same exception policy as createChildEntity: rethrow vetoes, log everything else.
                ModelRef.RollbackTransaction();
                throw vetoException;
            }
            catch (Exception e)
            {
                ModelRef.RollbackTransaction();
                GlobalLog.Instance.TraceException("Model", this, e);
            }
            return result;
        }

        /// <summary>
        /// Always creates a new registry item and ReferenceCollectionImpl, without looking for an
        /// existing one, and the caller owns the transaction. bFireEvents is passed as the last
        /// argument of SetIncludeUpdate.
        /// </summary>
        internal ReferenceCollectionImpl createChildReferenceCollection(DescriptorPerformerPair[] dp_pairs, ReferenceCollection template, bool bFireEvents)
        {
            ReferenceCollectionImpl result = null;

            // create the child first
            IUINRegistryItem retVal = ModelRef.Registry.Create(RegistryItem, DescriptorPerformerPair.toDescriptorArray(dp_pairs), null, null, false);

            if (retVal == null)
            {
                return null;
            }

            result = new ReferenceCollectionImpl(retVal, ModelRef);

            // find the internal association's source
            int autoSource = -1;
            // The first descriptor with an auto source id other than -1 decides. For example,
            // pairs with ids -1, 7, 9 stop at 7, and element 7 becomes the collection's first
            // reference if it is an EntityImpl.
            foreach (DescriptorPerformerPair pair in dp_pairs)
            {
                autoSource = pair.Descriptor.getAutoSourceId();
                if (autoSource != -1)
                {
                    break;
                }
            }

            if (autoSource != -1)
            {
                EntityImpl be = ((Elrevia.Together.OpenAPI3.Model.Elements.Model)ModelRef).findElement(autoSource) as EntityImpl;
                if (be != null)
                {
                    result.addReference(be, null);
                }
            }

            // Performers and the creation notice run inside a try. On failure the new registry
            // item is deleted, the transaction rolled back and null returned after tracing.
            try
            {
                foreach (DescriptorPerformerPair dp in dp_pairs)
                {
                    dp.Performer.Perform(PerformerAction.OnAfterPropertiesSet, result, template);
                }

                ModelRef.Launcher.NotifyReferenceCollectionCreated(this, result, template);
            }
            catch (Exception e)
            {
                retVal.Delete();
                ModelRef.RollbackTransaction();
                result = null;

                ModelTracer.TraceModel(this, "Create", "could not create diagram", e.Message);
            }

            ModelRef.TransactionHelper.SetIncludeUpdate(result, true, bFireEvents);
            // A collection created under a cut entity starts out cut.
            if (result != null && this.IsCut())
            {
                result.SetIsCut(true);
            }

            return result;
        }

        /// <summary>
        /// Only asks the launcher.
        /// </summary>
        public bool canCreateChildReferenceCollection(string shapeType, ReferenceCollection template)
        {
            return ModelRef.Launcher.CanCreateReferenceCollection(this, shapeType, template);
        }

        #endregion

        #region LinkParticipantsCache Members

        /// <summary>
        /// Looks up the source by cached id alone, without the launcher. Source uses it when a
        /// lookup for this entity is already running.
        /// </summary>
        internal Elrevia.Together.OpenAPI3.Model.Elements.Element Source_vb
        {
            get
            {
                return ((Elrevia.Together.OpenAPI3.Model.Elements.Model)ModelRef).findElement(m_sourceId);
            }
        }

        /// <summary>
        /// Destination counterpart of Source_vb.
        /// </summary>
        internal Elrevia.Together.OpenAPI3.Model.Elements.Element Destination_vb
        {
            get
            {
                return ((Elrevia.Together.OpenAPI3.Model.Elements.Model)ModelRef).findElement(m_destinationId);
            }
        }

        /// <summary>
        /// Tries the cached id first. On a miss it asks the launcher for the source uin, finds the
        /// element by that uin and caches its id for later calls. If the launcher returns null or
        /// the uin is unknown, null is returned and nothing is cached.
        /// </summary>
        internal Elrevia.Together.OpenAPI3.Model.Elements.Element Source_pr
        {
            get
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element soelement = ((Elrevia.Together.OpenAPI3.Model.Elements.Model)this.ModelRef).findElement(this.m_sourceId);
                if (soelement == null)
                {
                    string text1 = this.ModelRef.Launcher.getLinkSourceUin(this);
                    if (text1 != null)
                    {
                        soelement = ((Elrevia.Together.OpenAPI3.Model.Elements.Model)this.ModelRef).findElement(text1);
                        if (soelement != null)
                        {
                            this.m_sourceId = soelement.getUniqueName().getID();
                        }
                    }
                }
                return soelement;
            }
        }

        /// <summary>
        /// Destination counterpart of Source_pr, caching into m_destinationId.
        /// </summary>
        internal Elrevia.Together.OpenAPI3.Model.Elements.Element Destination_pr
        {
            get
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element deelement = ((Elrevia.Together.OpenAPI3.Model.Elements.Model)this.ModelRef).findElement(this.m_destinationId);
                if (deelement == null)
                {
                    string text1 = this.ModelRef.Launcher.getLinkDestinationUin(this);
                    if (text1 != null)
                    {
                        deelement = ((Elrevia.Together.OpenAPI3.Model.Elements.Model)this.ModelRef).findElement(text1);
                        if (deelement != null)
                        {
                            this.m_destinationId = deelement.getUniqueName().getID();
                        }
                    }
                }
                return deelement;
            }
        }

        /// <summary>
        /// Guards against re-entry: if resolving this entity's source leads back to Source for the
        /// same entity, the nested call falls back to Source_vb instead of recursing. The finally
        /// removes the entry even when Source_pr throws.
        /// </summary>
        public Elrevia.Together.OpenAPI3.Model.Elements.Element Source
        {
            get
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element result = null;
                if (s_sourceLookups.Contains(this))
                {
                    result = Source_vb;
                }
                else
                {
                    try
                    {
                        s_sourceLookups.Add(this);
                        result = Source_pr;
                    }
                    finally
                    {
                        s_sourceLookups.Remove(this);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Same re-entry guard as Source, using its own set.
        /// </summary>
        public Elrevia.Together.OpenAPI3.Model.Elements.Element Destination
        {
            get
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element result = null;
                if (s_destinationLookups.Contains(this))
                {
                    result = Destination_vb;
                }
                else
                {
                    try
                    {
                        s_destinationLookups.Add(this);
                        result = Destination_pr;
                    }
                    finally
                    {
                        s_destinationLookups.Remove(this);
                    }
                }
                return result;
            }
        }

        public bool canSetParticipants(Entity source, Entity dest)
        {
            return ModelRef.Launcher.CanMoveLink(this, source, dest);
        }

        /// <summary>
        /// Moves a link to new participants inside its own transaction. The link is taken out of
        /// the LinkBooster before the move and added back afterwards, whether or not the move
        /// succeeded.
        /// </summary>
        public bool setParticipants(Entity source, Entity dest)
        {
            bool bOperationCompleted = false;
            try
            {
                if (!ModelRef.BeginTransaction())
                {
                    return false;
                }

                if (LinkHelper.IsLink(this))
                {
                    ModelRef.LinkBooster.RemoveLink(this);
                }

                bOperationCompleted = ModelRef.Launcher.MoveLink(
                    this, source, dest);
                // On success the cached participant ids and the property caches of both
                // participants and of the link are cleared, so later reads go back to the
                // launcher. The link is then excluded from update and the change announced before
                // commit.
                if (bOperationCompleted)
                {
                    ClearParticipantsCache();
                    ((PropertyCache)source).ClearPropertyCache(null, true);
                    ((PropertyCache)dest).ClearPropertyCache(null, true);
                    ClearPropertyCache(null, true);
                    ModelRef.TransactionHelper.SetExcludeUpdate(this);
                    ModelRef.Launcher.NotifyParticipantsSet(this, source, dest);
                    ModelRef.CommitTransaction();

                }
                else
                {
                    ModelRef.RollbackTransaction();
                }

                if (LinkHelper.IsLink(this))
                {
                    ModelRef.LinkBooster.AddLink(this);
                }

            }
            catch (VetoException vetoException)
            {
                ModelRef.RollbackTransaction();
                throw vetoException;
            }
            catch (Exception e)
            {
                // Non-veto failures are rolled back and logged; the method returns whatever
                // bOperationCompleted held at that point.
                ModelRef.RollbackTransaction();
                GlobalLog.Instance.TraceException("Model", this, e);
            }

            return bOperationCompleted;
        }

        public void ClearParticipantsCache()
        {
            ClearParticipantsCache(false);
        }

        /// <summary>
        /// Re-registers the link with the LinkBooster and resets both cached ids to -1, so the next
        /// Source or Destination read resolves them again through the launcher. With notify set, a
        /// short transaction excludes the link from update; a failure there is rolled back and
        /// logged, not thrown.
        /// </summary>
        public void ClearParticipantsCache(bool notify)
        {
            // make sure that we remove this link from the LinkBooster
            ModelRef.LinkBooster.RemoveLink(this);
            ModelRef.LinkBooster.AddLink(this);

            this.m_destinationId = -1;
            this.m_sourceId = -1;

            if (notify)
            {
                try
                {
                    ModelRef.BeginTransaction();
                    ModelRef.TransactionHelper.SetExcludeUpdate(this);
                    ModelRef.CommitTransaction();
                }
                catch (Exception e)
                {
                    ModelRef.RollbackTransaction();
                    GlobalLog.Instance.TraceException("Model", this, e);
                }
            }
        }

        #endregion

        /// <summary>
        /// Marks this entity deleted first. It then marks each non-deleted cached child entity
        /// deleted, recursively, and deletes each cached child reference collection through its
        /// public delete. Only cached children are visited, so nothing is fetched.
        /// </summary>
        internal override void MarkAsDeleted()
        {
            base.MarkAsDeleted();

            EntityEnumeration cachedChildren = this.cachedChildEntities();
            while (cachedChildren.hasMoreElements())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Entity entity = cachedChildren.next();
                ((EntityImpl)entity).MarkAsDeleted();
            }

            ReferenceCollectionEnumeration cachedChildRefCols = this.cachedChildReferenceCollections();
            while (cachedChildRefCols.hasMoreElements())
            {
                ReferenceCollection refcol = cachedChildRefCols.next();
                refcol.delete();
            }
        }

        #region fetch_3 Methods
        /// <summary>
        /// Adds the non-deleted child model elements that are entities but not reference
        /// collections. Child items with no model element yet are skipped.
        /// </summary>
        protected virtual void DoGetChildEntities(ArrayList arrReceiver)
        {
            IEnumerator children = this.RegistryItem.ChildrenEnumerator;
            while (children.MoveNext())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element objChildModel = ((IUINRegistryItem)children.Current).getModelElement();
                if (objChildModel != null && !objChildModel.isDeleted()
                  && objChildModel is Elrevia.Together.OpenAPI3.Model.Elements.Entity && !(objChildModel is ReferenceCollection))
                {
                    arrReceiver.Add(objChildModel);
                }
            }
        }

        /// <summary>
        /// Same as DoGetChildEntities but keeps deleted children too.
        /// </summary>
        protected internal ICollection GetAllCachedChildEntities()
        {
            ArrayList lresult = new ArrayList();
            IEnumerator children = this.RegistryItem.ChildrenEnumerator;
            while (children.MoveNext())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element objChildModel = ((IUINRegistryItem)children.Current).getModelElement();
                if (objChildModel != null && (objChildModel is Elrevia.Together.OpenAPI3.Model.Elements.Entity) && !(objChildModel is ReferenceCollection))
                {
                    lresult.Add(objChildModel);
                }
            }
            return lresult;
        }

        /// <summary>
        /// Adds every non-deleted child that is an Entity, reference collections included.
        /// </summary>
        protected void DoGetCachedChildren(ArrayList arrReceiver)
        {
            IEnumerator children = this.RegistryItem.ChildrenEnumerator;
            while (children.MoveNext())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element objChildModel = ((IUINRegistryItem)children.Current).getModelElement();
                if (objChildModel != null && !objChildModel.isDeleted()
                  && objChildModel is Elrevia.Together.OpenAPI3.Model.Elements.Entity)
                {
                    arrReceiver.Add(objChildModel);
                }
            }
        }

        /// <summary>
        /// Same as DoGetCachedChildren but keeps deleted children.
        /// </summary>
        protected internal ICollection GetAllCachedChildren()
        {
            ArrayList lresult = new ArrayList();
            IEnumerator children = this.RegistryItem.ChildrenEnumerator;
            while (children.MoveNext())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element objChildModel = ((IUINRegistryItem)children.Current).getModelElement();
                if (objChildModel != null && (objChildModel is Elrevia.Together.OpenAPI3.Model.Elements.Entity))
                {
                    lresult.Add(objChildModel);
                }
            }
            return lresult;
        }

        /// <summary>
        /// Returns at once when there is no registry item. Unlike the entity lists, deleted
        /// collections are not filtered out.
        /// </summary>
        protected virtual void DoGetChildReferenceCollection(ArrayList arrReceiver)
        {
            if (this.RegistryItem == null)
            {
                return;
            }
            IEnumerator children = this.RegistryItem.ChildrenEnumerator;
            while (children.MoveNext())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element objChildModel = ((IUINRegistryItem)children.Current).getModelElement();
                if (objChildModel != null && (objChildModel is ReferenceCollection))
                {
                    arrReceiver.Add(objChildModel);
                }
            }
        }
        #endregion
        /// <summary>
        /// Delegates the deletability check to the launcher.
        /// </summary>
        protected override bool DoCanDelete()
        {
            return ModelRef.Launcher.CanDeleteEntity(this);
        }

        /// <summary>
        /// An entity that is already deleted reports true without doing anything. Otherwise the
        /// launcher deletes it inside a transaction: a refusal rolls back and returns false, and so
        /// does a failure to open the transaction.
        /// </summary>
        protected override bool DoDelete()
        {
            // instead of returning false the delete action should fail, 
            // from RegistryItem point of view it is deleted
            // need the same state here to avoid access violations
            bool retVal = isDeleted();
            bool bOperationCompleted = true;
            if (!retVal)
            {
                try
                {
                    if (!ModelRef.BeginTransaction())
                    {
                        return false;
                    }
                    bOperationCompleted = ModelRef.Launcher.DeleteEntity(this);
                    if (!bOperationCompleted)
                    {
                        ModelRef.RollbackTransaction();
                        return false;
                    }

                    // Marks this entity and its cached subtree deleted before the commit.
                    MarkAsDeleted();

                    // delete from transaction too
                    if (this is ReferenceCollection)
                    {
                        // A reference collection is excluded from update, while any other entity
                        // is included with the flag set to true.
                        ModelRef.TransactionHelper.SetExcludeUpdate((ReferenceCollection)this);
                    }
                    else
                    {
                        ModelRef.TransactionHelper.SetIncludeUpdate(this, true);
                    }

                    ModelRef.CommitTransaction();
                }
                catch (VetoException vetoException)
                {
                    ModelRef.RollbackTransaction();
                    throw vetoException;
                }
                catch (Exception e)
                {
                    // The logged exception leaves bOperationCompleted at true, so the method then
                    // reports true.
                    ModelRef.RollbackTransaction();
                    GlobalLog.Instance.TraceException("Model", this, e);
                }
            }

            if (!bOperationCompleted)
            {
                return retVal;
            }
            return true;
        }

        /// <summary>
        /// Forces a rebuild: it clears the loaded flag, rehashes the registry item, refetches
        /// children without property updates and resets dependent data. The
        /// childReferenceCollections call also goes through fetch_3, but once the first fetch has
        /// set m_childrenLoaded it does no further repository work. Each child collection that is a
        /// ReferenceCollectionImpl is then updated.
        /// </summary>
        protected override void DoUpdate()
        {
            this.m_childrenLoaded = false;
            this.ModelRef.Registry.Rehash(this.RegistryItem);
            this.fetch_3(false);
            this.ResetDependentElement();
            ReferenceCollectionEnumeration refCols = this.childReferenceCollections();
            while (refCols.hasMoreElements())
            {
                ReferenceCollectionImpl impl1 = refCols.next() as ReferenceCollectionImpl;
                if (impl1 != null)
                {
                    impl1.Update();
                }
            }
        }

        /// <summary>
        /// Reloads this element and, recursively, those children whose own children
        /// have already been loaded.
        /// </summary>
        internal virtual void UpdateRecursively()
        {
            if (this.isDeleted())
            { // element was deleted during update operation
                return;
            }

            try
            {
                // Only an element whose first descriptor has metaclass Project reloads its
                // descriptors from the launcher. Delta providers are released for the reload and
                // attached again after it.
                if (RegistryItem.getDescriptors()[0].getMetaclass() == "Project")
                {
                    ModelRef.releaseDeltaProviders();
                    DescriptorPerformerPair[] descriptors = ModelRef.Launcher.ReloadElement(this);
                    // Descriptors are applied only when the array is non-empty and its first entry
                    // is non-null.
                    if (descriptors != null && descriptors.Length != 0 && descriptors[0] != null)
                    {
                        // The trace is wrapped so a logging failure cannot stop the reload.
                        try
                        {
                            GlobalLog.Instance.Trace(100, "Logic error", "Model", this,
                              "Erroneous descriptor array from ReloadElement",
                              "descriptors[0] == null, this be {0}", new object[] { ToString() });
                        }
                        catch (Exception)
                        {
                        }
                        ((UINRegistryItem)RegistryItem).SetDescriptors(DescriptorPerformerPair.toDescriptorArray(descriptors));
                        // Identity properties are set from the last descriptor to the first, so
                        // where two descriptors share a key, descriptors[0] wins. For example,
                        // keys a, b, a set a from [2], b from [1], then a again from [0].
                        for (int m = descriptors.Length - 1; m >= 0; m--)
                        {
                            UniqueNameDescriptor descriptor = descriptors[m].Descriptor;
                            setObjectPropertyValue((string)descriptor.getIdentityObjectKey(), descriptor.getIdentityObject());
                        }
                    }
                    ModelRef.attachDeltaProviders();
                }

                // Every element, Project or not, is then refetched without property updates and
                // has its participant cache cleared.
                this.m_childrenLoaded = false;
                this.ModelRef.Registry.Rehash(this.RegistryItem);
                this.fetch_3(false);
                this.ResetDependentElement();
                this.ClearParticipantsCache();
                // Recursion only goes into children that had already loaded their own children, so
                // subtrees not yet fetched stay unloaded.
                foreach (EntityImpl implChild in this.GetChildren())
                {
                    if (implChild.m_childrenLoaded)
                    {
                        implChild.UpdateRecursively();
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged, not rethrown, so a failing child does not stop its
                // parent's loop over the remaining children.
                GlobalLog.Instance.TraceException("Model", this, e);
            }
        }

        /// <summary>
        /// Drops what was loaded for this entity, its children and cached values, so both are
        /// fetched again.
        /// </summary>
        internal void UnloadDependences()
        {
            this.m_childrenLoaded = false;
            this.ResetDependentElement();
        }

        /// <summary>
        /// Reloads this element alone: the same steps as UpdateRecursively without recursing into
        /// children. Here any non-null descriptor array is applied, and delta providers are
        /// attached again in a finally, even when the reload throws.
        /// </summary>
        internal virtual void ReloadOnly()
        {
            if (this.isDeleted())
            { // element was deleted during update operation
                return;
            }

            try
            {
                if (RegistryItem.getDescriptors()[0].getMetaclass() == "Project")
                {
                    try
                    {
                        ModelRef.releaseDeltaProviders();
                        DescriptorPerformerPair[] descriptors = ModelRef.Launcher.ReloadElement(this);
                        if (descriptors != null)
                        {
                            ((UINRegistryItem)RegistryItem).SetDescriptors(DescriptorPerformerPair.toDescriptorArray(descriptors));
                            for (int m = descriptors.Length - 1; m >= 0; m--)
                            {
                                UniqueNameDescriptor descriptor = descriptors[m].Descriptor;
                                setObjectPropertyValue((string)descriptor.getIdentityObjectKey(), descriptor.getIdentityObject());
                            }
                        }
                    }
                    finally
                    {
                        ModelRef.attachDeltaProviders();
                    }
                }

                this.m_childrenLoaded = false;
                this.ModelRef.Registry.Rehash(this.RegistryItem);
                this.fetch_3(false);
                this.ResetDependentElement();
                this.ClearParticipantsCache();
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("Model", this, e);
            }
        }

        /// <summary>
        /// Applies the flag to this element, then to every non-deleted child through children(),
        /// which fetches children first. Children that are EntityImpl run this override too, so the
        /// flag reaches the whole loaded subtree.
        /// </summary>
        internal override void SetIsCut(bool blnOnOff)
        {
            base.SetIsCut(blnOnOff);
            EntityEnumeration childEnum = this.children();
            while (childEnum.hasMoreElements())
            {
                ElementImpl implChild = childEnum.next() as ElementImpl;
                if (implChild != null && !implChild.isDeleted())
                {
                    implChild.SetIsCut(blnOnOff);
                }
            }
        }

        #region fetch_3

        /// <summary>
        /// Do all tasks required of the first creation and also all update tasks.
        /// The method basically rebuilds the child-parent model child hierarchy from scratch
        /// by merging the children defined in itself (with createChildEntity() call) with those
        /// already defined in the repository.
        /// </summary>
        private void fetch_3(bool bUpdateProperties)
        {
            // Skipped for deleted entities and while a fetch is already running on this entity.
            // CommitTransaction(false) sits in a finally, so it runs even when
            // BeginTransaction(false) returned false or DoFetchChildren threw. The lock flag is
            // then always cleared.
            if (!this.isDeleted() && !this.m_bLockupUpdating)
            {
                try
                {
                    this.m_bLockupUpdating = true;
                    try
                    {
                        if (ModelRef.BeginTransaction(false))
                        {
                            this.DoFetchChildren(bUpdateProperties);
                        }
                    }
                    finally
                    {
                        ModelRef.CommitTransaction(false);
                    }
                }
                finally
                {
                    this.m_bLockupUpdating = false;
                }
            }
        }

        /// <summary>
        /// Builds the detail text for the trace in DoFetchChildren: this entity's uin, then each
        /// child uin on its own line.
        /// </summary>
        private string Desribe(UinDescriptorTable uintable)
        {
            StringBuilder result = new StringBuilder();
            result.Append("fetch_3(): Child nodes for " + getUniqueName().getUin());
            foreach (string uin in uintable.getUinCollection())
            {
                result.Append("\n");
                result.Append(uin);
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns at once when children are already loaded. The rebuild merges two launcher tables
        /// of child entities and one of reference collections into the registry, marks children the
        /// launcher no longer reports as deleted, and orders the registry children by the uins as
        /// listed. A nested call made during the rebuild skips it but still sets m_childrenLoaded.
        /// </summary>
        private void DoFetchChildren(bool bUpdateProperties)
        {
            if (this.m_childrenLoaded)
            {
                return;
            }

            if (!this.m_bFetchingChildren)
            {
                this.m_bFetchingChildren = true;

                // childrenHt and refColHt start with every current child descriptor mapped to
                // null. A descriptor the launcher confirms is mapped to itself, and those still
                // null at the end are removal candidates. entityDescriptorTable maps each child's
                // first uin to its element.
                Hashtable childrenHt = new Hashtable();
                Hashtable refColHt = new Hashtable();
                Hashtable entityDescriptorTable = new Hashtable();
                ArrayList listOfSortedUins = new ArrayList();

                // create and reconstruct descriptor tables
                this.GenerateDescriptorTables(childrenHt, refColHt, entityDescriptorTable);

                // First launcher table: its uins also start the ordering list.
                UinDescriptorTable uintable1 = ModelRef.Launcher.GetChildEntities(this, false);
                listOfSortedUins.AddRange(uintable1.getUinCollection());
                this.DecorateChildren(uintable1, childrenHt, entityDescriptorTable, bUpdateProperties);

                GlobalLog.Instance.Trace(5, "Info", "Model", this,
                  "fetch_3() child nodes list (see detail)",
                  Desribe(uintable1));

                // Second launcher table, merged into the same tables; its uins follow the first
                // table's in the ordering.
                UinDescriptorTable uintable2 = ModelRef.Launcher.GetChildEntityDescriptors(this, false);
                listOfSortedUins.AddRange(uintable2.getUinCollection());
                this.DecorateChildren(uintable2, childrenHt, entityDescriptorTable, bUpdateProperties);

                // The combined table lets RemoveUnusedChildren keep a child found in either
                // launcher table.
                UinDescriptorTable[] umbrella = new UinDescriptorTable[2] { uintable1, uintable2 };
                // Create umbrella
                UinDescriptorTable uintable3 = new UinDescriptorTable(umbrella);
                // create and reconstruct global references collection descriptor table
                UinDescriptorTable uintable4 = ModelRef.Launcher.GetChildReferenceCollectionDescriptors(this, false);
                // Collects the reference collections matched to the launcher's table, so
                // RemoveUnusedReferenceCollections leaves them alone.
                Hashset visited = new Hashset();
                this.DecorateReferenceCollections(uintable4, refColHt, visited);

                // remove now unused entities not colliding with particular updates
                this.RemoveUnusedChildren(childrenHt, uintable3, bUpdateProperties);

                this.RemoveUnusedReferenceCollections(refColHt, uintable4, visited, bUpdateProperties);

                // Reorders the registry children to follow the uins as listed, first table then
                // second.
                this.RegistryItem.orderChildren(listOfSortedUins.GetEnumerator());
                this.m_bFetchingChildren = false;
            }

            this.m_childrenLoaded = true;
        }

        /// <summary>
        /// Walks each uin and all its descriptor versions. A version already owned by a child item
        /// is confirmed. An unowned version is looked up among this entity's children by uin, then
        /// in the global registry, accepting only a non-deleted element whose parent is this
        /// entity; the last such version decides. A found child takes the new descriptors, and if
        /// none was found and no version is owned, a new child is created silently.
        /// </summary>
        private void DecorateChildren(UinDescriptorTable childrenToDecorate,
          Hashtable descriptorTable, Hashtable entityDescriptorTable, bool UpdateArgs)
        {
            IEnumerator uins = childrenToDecorate.getUinEnumerator();
            while (uins.MoveNext())
            {
                string uinkey = (string)uins.Current;
                bool weFoundIt = false;
                DescriptorPerformerPair[] versions = childrenToDecorate.getDescriptors(uinkey);
                EntityImpl child = null;
                for (int i = 0; i < versions.Length; i++)
                {
                    UniqueNameDescriptor descriptor = versions[i].Descriptor;
                    if (RegistryItem.getChildItem(descriptor) == null)
                    {
                        child = entityDescriptorTable[descriptor.getUin()] as EntityImpl;
                        if (child == null)
                        {
                            IUINRegistryItem au = ModelRef.Registry.Find(descriptor.getUin());
                            if (au != null)
                            {
                                EntityImpl bd = au.getModelElement() as EntityImpl;
                                if (bd != null && !bd.isDeleted())
                                {
                                    // We MUST never delete an existing element whose parent has
                                    // changed, so we must check that the found
                                    // child's parent is really this entity!
                                    if (bd.getParent() == this)
                                    {
                                        child = bd;
                                    }
                                    else
                                    {
                                        GlobalLog.Instance.Trace(5, "Info", "Model", this,
                                          "fetch_3() child uin registered under another parent",
                                          descriptor.getUin());
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        weFoundIt = true;
                        // Confirms the descriptor, so RemoveUnusedChildren keeps its child item.
                        descriptorTable[descriptor] = descriptor;
                    }
                }

                if (child != null)
                {
                    // The old descriptors are kept so they can be taken out of the table once the
                    // child carries the new ones.
                    UniqueNameDescriptor[] dd = child.RegistryItem.getDescriptors();

                    ((UINRegistryItem)child.RegistryItem).SetDescriptors(DescriptorPerformerPair.toDescriptorArray(versions));

                    // Reverse order, so versions[0] wins for a shared identity key.
                    for (int m = versions.Length - 1; m >= 0; m--)
                    {
                        UniqueNameDescriptor descriptor = versions[m].Descriptor;
                        child.setObjectPropertyValue((string)descriptor.getIdentityObjectKey(), descriptor.getIdentityObject());
                    }
                    child.ResetDependentElement();

                    // Create performers for the child's registration class run again on the
                    // updated child.
                    ICollection performers = ModelRef.Launcher.FindCreatePerformers(
                        this,
                        child.getPropertyValue("$registrationClass"),
                        null);
                    foreach (IPerformer performer in performers)
                    {
                        performer.Perform(PerformerAction.OnAfterPropertiesSet, child, null);
                    }


                    // Removing the old descriptors from the table keeps RemoveUnusedChildren from
                    // marking this reused child deleted.
                    for (int k = 0; k < dd.Length; k++)
                    {
                        descriptorTable.Remove(dd[k]);
                    }

                    // When property updates are off, the reused child is excluded from the
                    // transaction update.
                    if (!UpdateArgs)
                    {
                        ModelRef.TransactionHelper.SetExcludeUpdate((Entity)child);
                    }


                }
                // No version was owned and no reusable element was found, so a new child is
                // created. It is included in the update with both flags set to !UpdateArgs.
                if (!weFoundIt && child == null)
                {
                    Elrevia.Together.OpenAPI3.Model.Elements.Entity newChild = this.silentCreateChildEntity(versions);
                    ModelRef.TransactionHelper.SetIncludeUpdate(newChild, !UpdateArgs, !UpdateArgs);
                }
            }
        }

        /// <summary>
        /// This method bypasses events and does not alter transaction
        /// </summary>
        /// <param name="descriptorPerformer"></param>
        public Elrevia.Together.OpenAPI3.Model.Elements.Entity silentCreateChildEntity(DescriptorPerformerPair[] descriptorPerformer)
        {
            // Creates a registry item with all descriptors, no anchor and the flag false, then
            // wraps it in an EntityImpl. It runs each performer in pair order, announces the
            // creation and registers links. It opens and commits no transaction, and returns null
            // with no other effect when the registry create fails.
            Elrevia.Together.OpenAPI3.Model.Elements.Entity newChild = null;
            UniqueNameDescriptor[] descriptors = DescriptorPerformerPair.toDescriptorArray(descriptorPerformer);
            IUINRegistryItem childRegistryItem = ModelRef.Registry.Create(RegistryItem, descriptors, null, null, false);
            if (childRegistryItem != null)
            {
                newChild = new EntityImpl(childRegistryItem, ModelRef);

                for (int y = 0; y < descriptorPerformer.Length; y++)
                {
                    descriptorPerformer[y].Performer.Perform(PerformerAction.OnAfterPropertiesSet, newChild);
                }
                ModelRef.Launcher.NotifyEntityCreated(this, newChild, null);
                if (LinkHelper.IsLink(newChild))
                {
                    ModelRef.LinkBooster.AddLink(newChild);
                }
            }
            return newChild;
        }

        /// <summary>
        /// Reuses this entity's child item when any version already matches one. Otherwise it
        /// creates the item and a ReferenceCollectionImpl, adds the first auto source element as a
        /// reference, runs the performers and announces the creation. Returns null for a null or
        /// empty array, or when the registry create fails.
        /// </summary>
        private ReferenceCollection createChildReferenceCollection(DescriptorPerformerPair[] versions)
        {
            ReferenceCollectionImpl result = null;
            if (versions == null || versions.Length == 0)
            {
                return null;
            }
            IUINRegistryItem childRegistryItem = null;
            // Stops at the first version that has a child item.
            for (int x = 0; x < versions.Length && childRegistryItem == null; x++)
            {
                childRegistryItem = RegistryItem.getChildItem(versions[x].Descriptor);
            }

            if (childRegistryItem == null)
            {
                childRegistryItem = ModelRef.Registry.Create(RegistryItem, DescriptorPerformerPair.toDescriptorArray(versions), null, null, false);
                if (childRegistryItem == null)
                {
                    return null;
                }
                // create the child first

                result = new ReferenceCollectionImpl(childRegistryItem, ModelRef);
                int index = -1;
                // Stops at the first version whose auto source id is not -1, even when that
                // element is not found.
                for (int y = 0; y < versions.Length && index == -1; y++)
                {
                    index = versions[y].Descriptor.getAutoSourceId();
                    if (index != -1)
                    {
                        EntityImpl be = ((Elrevia.Together.OpenAPI3.Model.Elements.Model)ModelRef).findElement(index) as EntityImpl;
                        if (be != null)
                        {
                            result.addReference(be, null);
                        }
                    }
                }

                for (int y = 0; y < versions.Length; y++)
                {
                    versions[y].Performer.Perform(PerformerAction.OnAfterPropertiesSet, result);
                }
                ModelRef.Launcher.NotifyReferenceCollectionCreated(this, result, null);
            }
            else
            {
                // A direct cast, so the existing item's element must be a ReferenceCollectionImpl
                // or null.
                result = (ReferenceCollectionImpl)childRegistryItem.getModelElement();
            }
            return result;
        }

        /// <summary>
        /// For each uin, a version counts as existing when it is known as this entity's child or in
        /// the global registry and its element is missing or not deleted. Such a descriptor is
        /// confirmed in the table and its element added to visited. Only uins with no existing
        /// version get a new collection.
        /// </summary>
        private void DecorateReferenceCollections(UinDescriptorTable childrenToDecorate, Hashtable descriptorTable, Hashset visited)
        {
            IEnumerator uins = childrenToDecorate.getUinEnumerator();
            while (uins.MoveNext())
            {
                string uinkey = (string)uins.Current;
                DescriptorPerformerPair[] versions = childrenToDecorate.getDescriptors(uinkey);
                bool newChildMustBeCreated = true;
                for (int i = 0; i < versions.Length; i++)
                {
                    UniqueNameDescriptor descriptor = versions[i].Descriptor;

                    if (RegistryItem.getChildItem(descriptor) != null || ModelRef.Registry.Find(descriptor.getUin()) != null)
                    {
                        IUINRegistryItem au = ModelRef.Registry.Find(descriptor.getUin());
                        Elrevia.Together.OpenAPI3.Model.Elements.Element childRef = au.getModelElement();
                        if (childRef == null || !childRef.isDeleted())
                        {
                            if (descriptorTable != null)
                            {
                                descriptorTable[descriptor] = descriptor;
                                newChildMustBeCreated = false;
                                visited.Add(childRef);
                            }
                        }
                    }
                }
                if (newChildMustBeCreated)
                {
                    createChildReferenceCollection(versions);
                }
            }
        }

        /// <summary>
        /// Maps every descriptor of every current child item to null: collections go into
        /// descriptorTable2, everything else into descriptorTable. Hashtable.Add throws if two
        /// child items carry equal descriptors. Each item is also stored in entityDescriptorTable
        /// under its first descriptor's uin, so every child item needs at least one descriptor.
        /// </summary>
        private void GenerateDescriptorTables(Hashtable descriptorTable, Hashtable descriptorTable2, Hashtable entityDescriptorTable)
        {
            IEnumerator children = this.RegistryItem.ChildrenEnumerator;
            while (children.MoveNext())
            {
                UINRegistryItem objChildItem = (UINRegistryItem)children.Current;
                UniqueNameDescriptor[] descs = objChildItem.getDescriptors();

                if (objChildItem.getModelElement() is ReferenceCollection)
                {
                    for (int i = 0; i < descs.Length; i++)
                    {
                        descriptorTable2.Add(descs[i], null);
                    }
                }
                else
                {
                    for (int i = 0; i < descs.Length; i++)
                    {
                        descriptorTable.Add(descs[i], null);
                    }
                }
                entityDescriptorTable[descs[0].getUin()] = objChildItem.getModelElement();
            }
        }

        /// <summary>
        /// Marks deleted each child whose descriptor stayed null and is absent from childrenAfter.
        /// For example, descriptor D still mapped to null, still owned by this registry item and in
        /// neither launcher table marks its element deleted. With property updates off, the deleted
        /// child is also passed to SetUpdateChildrenList.
        /// </summary>
        private void RemoveUnusedChildren(Hashtable e, UinDescriptorTable childrenAfter, bool UpdateArgs)
        {
            IDictionaryEnumerator key = e.GetEnumerator();
            while (key.MoveNext())
            {
                UniqueNameDescriptor descriptorkey = key.Key as UniqueNameDescriptor;
                if (key.Value == null)
                {
                    IUINRegistryItem child = RegistryItem.getChildItem(descriptorkey);
                    if (child != null && (childrenAfter == null || !childrenAfter.containsDescriptor(descriptorkey)))
                    {
                        EntityImpl deletedChild = child.getModelElement() as EntityImpl;
                        if (deletedChild != null)
                        {
                            deletedChild.MarkAsDeleted();
                            if (!UpdateArgs)
                            {
                                ModelRef.TransactionHelper.SetUpdateChildrenList(deletedChild);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as RemoveUnusedChildren for reference collections, but skips any collection in
        /// filter. Removed collections are excluded from update when property updates are off.
        /// </summary>
        private void RemoveUnusedReferenceCollections(Hashtable e, UinDescriptorTable childrenAfter, Hashset filter, bool UpdateArgs)
        {
            IDictionaryEnumerator key = e.GetEnumerator();
            while (key.MoveNext())
            {
                UniqueNameDescriptor descriptorkey = key.Key as UniqueNameDescriptor;
                if (key.Value == null)
                {
                    IUINRegistryItem child = RegistryItem.getChildItem(descriptorkey);
                    if (child != null && (childrenAfter == null || !childrenAfter.containsDescriptor(descriptorkey)))
                    {
                        ReferenceCollectionImpl deletedChild = child.getModelElement() as ReferenceCollectionImpl;
                        if (deletedChild != null && !filter.Contains(deletedChild))
                        {
                            deletedChild.MarkAsDeleted();
                            if (!UpdateArgs)
                            {
                                ModelRef.TransactionHelper.SetExcludeUpdate((ReferenceCollection)deletedChild);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Changes the Id of this item, and also resets all the Ids stored in the
        /// RegistryItem. This method is used during shared package resolving.
        /// </summary>
        /// <param name="aNewId"></param>
        internal void resetIdAndUpdateReferences(int aNewId)
        {
            // The old id is kept so each cached reference collection can swap it for the new one.
            int oldId = Id;
            ((UINRegistryItem)this.RegistryItem).SetId(aNewId);

            // update the origin ID's on all refCols, since the ID of the refCol descriptor has changed as well.
            foreach (ReferenceCollectionImpl refCol in ((Elrevia.Together.OpenAPI3.Model.Elements.Model)this.ModelRef).GetCachedReferenceCollections())
            {
                refCol.FixUpOriginIdReset(oldId, aNewId);
            }

            // Now that the registry item Id's are changed, it's time to rehash the
            // new ones so that they are reachable.
            ((UINRegistry)this.ModelRef.Registry).Rehash(this.RegistryItem, false);

            // also: Call the AfterPropertiesSet events, to give shape-childs a chance to update to the new values.
            if (this is ReferenceCollection)
            {
                // A reference collection reruns its single performer, while other entities rerun
                // every create performer for their registration class. Each performer receives
                // this element and true.
                IPerformer performer = ModelRef.Launcher.GetReferenceCollectionPerformer(getParent(), getPropertyValue("$registrationClass"), null);
                performer.Perform(PerformerAction.OnAfterPropertiesSet, this, true);
            }
            else
            {
                ICollection performers = ModelRef.Launcher.FindCreatePerformers(getParent(), getPropertyValue("$registrationClass"), null);
                foreach (IPerformer performer in performers)
                {
                    performer.Perform(PerformerAction.OnAfterPropertiesSet, this, true);
                }

            }


        }
    }
}
