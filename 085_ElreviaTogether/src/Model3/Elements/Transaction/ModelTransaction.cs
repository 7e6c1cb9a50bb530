/*
 * Records which model elements were added, changed, deleted and moved while a transaction runs,
 * and keeps a per-reference-collection breakdown of the same changes in ReferenceCollectionDelta
 * objects keyed by the collection's id. Callers nest startTransaction and endTransaction; the
 * register and check methods fill the four containers in between. When the outermost end arrives,
 * completeTransaction runs repeated passes. Each pass collects ExternalDelta objects from the
 * registered delta providers, replays them into the model through ApplyChanges, fires
 * OnEndTransaction and empties the containers. A DeltaAccumulator gathers the contents of
 * non-aborted passes so that an aborting end can merge them back in before the handlers run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.Model3.Elements.Transaction
{
    /// <summary>
    /// Transaction delta of the model, showing primarily what is the difference between the
    /// version before the transaction process and now.
    /// It does not reflect the change history of the model - only the changes themselves.
    /// <p>
    /// It also has a conventional toString method to return a printed (multiline) representation
    /// of the changes. Avoid calling it in high frequency, as it may be ugly on huge models.
    /// </p>
    /// </summary>
    internal class ModelTransaction : ModelDelta, ElementDelta
    {
        #region Properties

        /// <summary>
        /// Gathers the four containers of successive passes as DAEntry objects. bake folds them
        /// into one DAEntry, whose containers the Added, Deleted, Changed and Moved properties
        /// expose.
        /// </summary>
        private class DeltaAccumulator : IDisposable
        {
            /// <summary>
            /// Holds one entry per accumulate call. Set to null by bake and by Dispose, which is
            /// also what makes isEmpty report true afterwards.
            /// </summary>
            private List<DAEntry> entries = new List<DAEntry>();
            /// <summary>
            /// Result of bake. It is null until bake runs and again after Dispose, so the four
            /// container properties may only be read between those two calls.
            /// </summary>
            private DAEntry bakedEntry = null;

            /// <summary>
            /// Builds the entry from the transaction's current containers. This matters because
            /// completeTransaction calls clearTransactionState on those containers right after each
            /// pass.
            /// </summary>
            public void accumulate(ModelTransaction delta)
            {
                entries.Add(new DAEntry(delta.AddedElements, delta.DeletedElements, delta.ChangedElements, delta.MovedElements));
            }

            /// <summary>
            /// Starts from four new containers and merges every accumulated entry into them in list
            /// order. Afterwards the entry list is dropped.
            /// </summary>
            public void bake()
            {
                bakedEntry = new DAEntry(new ElementContainer(),
                                         new ElementContainer(),
                                         new ElementContainer(),
                                         new ElementContainer());

                foreach (DAEntry i in entries)
                {
                    bakedEntry.added.Merge(i.added);
                    bakedEntry.deleted.Merge(i.deleted);
                    bakedEntry.changed.Merge(i.changed);
                    bakedEntry.moved.Merge(i.moved);
                }            

                // Dropping the list means isEmpty now returns true and isDisposed depends only on
                // bakedEntry.
                entries = null;
            }

            public ElementContainer Added
            {
                get {return bakedEntry.added;}
            }

            public ElementContainer Deleted
            {
                get {return bakedEntry.deleted;}
            }

            public ElementContainer Changed
            {
                get {return bakedEntry.changed;}
            }

            public ElementContainer Moved
            {
                get {return bakedEntry.moved;}
            }

            /// <summary>
            /// Returns true both when nothing has been accumulated and after bake or Dispose,
            /// because both paths set the list to null.
            /// </summary>
            public bool isEmpty()
            {
                return entries == null || entries.Count == 0;
            }

            /// <summary>
            /// Clears both references. isDisposed then returns true, and completeTransaction
            /// replaces the accumulator with a fresh one before its next accumulate.
            /// </summary>
            public void Dispose()
            {
                entries = null;
                bakedEntry = null;
            }

            /// <summary>
            /// True only when both the entry list and the baked entry are null, which is the state
            /// Dispose leaves behind.
            /// </summary>
            public bool isDisposed()
            {
                return entries == null && bakedEntry == null;
            }

            /// <summary>
            /// One snapshot of the four change categories, held in containers created when the
            /// entry is constructed.
            /// </summary>
            private class DAEntry
            {
                public ElementContainer added;
                public ElementContainer deleted;
                public ElementContainer changed;
                public ElementContainer moved;

                /// <summary>
                /// Each field is a new ElementContainer built from the passed container rather than
                /// the passed instance itself.
                /// </summary>
                public DAEntry(ElementContainer added, ElementContainer deleted, ElementContainer changed, ElementContainer moved)
                {
                    this.added = new ElementContainer(added);
                    this.deleted = new ElementContainer(deleted);
                    this.changed = new ElementContainer(changed);
                    this.moved = new ElementContainer(moved);
                }
            }
        }

        /// <summary>
        /// Selects which ReferenceCollectionDelta method registerReferenceCollectionDelegateChange
        /// calls. IndirectlyChanged is used by checkModifiedElement, while Changed is used by
        /// registerElementChange.
        /// </summary>
        private enum DeltaCategory : int
        {
            Added = 0,
            Deleted = 1,
            Moved = 2,
            Changed = 3,
            IndirectlyChanged = 4,
        }
            
        #endregion

        #region Variables

        /// <summary>
        /// Maps each DeltaProvider to the ExternalDelta its startSavingChanges returned.
        /// FinishSaveChanges reads it back, and it is emptied only by clear().
        /// </summary>
        private System.Collections.Hashtable lastModificationTimes = new System.Collections.Hashtable();
        private ModelEndTransactionHandler _eventEnd;

        /// <summary>
        /// Top-level change sets. The register methods keep an element id out of conflicting sets,
        /// for example a move removes the id from the added and deleted sets.
        /// </summary>
        private ElementContainer addedElements = new ElementContainer();
        private ElementContainer changedElements = new ElementContainer();
        private ElementContainer deletedElements = new ElementContainer();
        private ElementContainer movedElements = new ElementContainer();

        /// <summary>
        /// Cache used by getDeletedReferenceCollections only when lazyDeletedReferenceCollections
        /// is set. It is reset in clearTransactionState.
        /// </summary>
        private ElementContainer cachedDeletedElements;
        /// <summary>
        /// Maps a reference collection's unique-name id to its ReferenceCollectionDelta. Entries
        /// are created on first use in registerReferenceCollectionDelegateChange.
        /// </summary>
        private Hashtable referenceCollectionDelta = new Hashtable();
        private bool _isTotalUpdate;
        private ModelTransactionState currentState;
        /// <summary>
        /// Nesting depth of startTransaction calls. For example, two starts and one end leave it at
        /// 1, and only the second end reaches zero and completes the transaction.
        /// </summary>
        private int calls;
        /// <summary>
        /// Chooses between recomputing deleted reference collections on every call and computing
        /// them once per transaction state.
        /// </summary>
        private bool lazyDeletedReferenceCollections;

        /// <summary>
        /// Incremented by every clear(), so it counts completed resets; ToString prints it as the
        /// transaction number.
        /// </summary>
        private int cachedTransactionCount;
        private ModelImpl model;
        /**
     * Cache storage for the changesFromLastUpdate method.
     * Stores detail change information.
     */
        private ArrayList detailedChanges = new ArrayList();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new transaction for the given model.
        /// </summary>
        public ModelTransaction(ModelImpl model)
            : base()
        {
            // A new transaction starts Ready with depth zero, so the first startTransaction will
            // open it and begin provider saving.
            this.model = model;
            currentState = ModelTransactionState.Ready;
            calls = 0;
        }
        #endregion

        #region Event handling

        /// <summary>
        /// Transaction end event. The parameter reflects the abort flag (false on normal end).
        /// </summary>
        public event ModelEndTransactionHandler OnEndTransaction
        {
            // Synchronized accessors lock on this instance while the handler list is combined or
            // removed, so concurrent subscriptions do not lose each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _eventEnd += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _eventEnd -= value; }
        }
        #endregion

        #region Private properties

        /// <summary>
        /// Elements added during the transaction.
        /// </summary>
        protected internal ElementContainer AddedElements
        {
            get { return addedElements; }
        }


        /// <summary>
        /// Elements changed during the transaction.
        /// </summary>
        protected internal ElementContainer ChangedElements
        {
            get { return changedElements; }
        }

        /// <summary>
        /// Elements deleted during the transaction.
        /// </summary>
        protected internal ElementContainer DeletedElements
        {
            get { return deletedElements; }
        }
        /// <summary>
        /// Elements moved during the transaction.
        /// </summary>
        protected ElementContainer MovedElements
        {
            get { return movedElements; }
        }

        protected ModelImpl ModelRef
        {
            get
            {
                return model;
            }
        }
        #endregion

        #region Interface methods from ModelDelta

        public IIdEnumerator getNewElements()
        {
            return addedElements.GetIdEnumerator();
        }

        public IIdEnumerator getChangedElements()
        {
            return changedElements.GetIdEnumerator();
        }

        public IIdEnumerator getDeletedElements()
        {
            return deletedElements.GetIdEnumerator();
        }

        public IIdEnumerator getMovedElements()
        {
            return movedElements.GetIdEnumerator();
        }

        /// <summary>
        /// The Hashtable indexer yields null for an unknown id, and the as-cast keeps that null, so
        /// callers get null for a collection with no recorded changes.
        /// </summary>
        public ElementDelta getReferenceCollectionDelta(int id)
        {
            return referenceCollectionDelta[id] as ReferenceCollectionDelta;
        }

        /// <summary>
        /// Returns the keys copied into a new ArrayList, so the enumerator does not walk the live
        /// table.
        /// </summary>
        public IIdEnumerator getModifiedReferenceCollections()
        {
            return new IdEnumerator(new ArrayList(referenceCollectionDelta.Keys));
        }

        public bool isTotalUpdateRequired()
        {
            return this.TotalUpdate;
        }

        /// <summary>
        /// Without the lazy flag, DeltaHelper recomputes the result on every call. With it, the
        /// first result is kept until clearTransactionState resets the cache.
        /// </summary>
        public IIdEnumerator getDeletedReferenceCollections()
        {
            ElementContainer ec = null;
            if (!lazyDeletedReferenceCollections)
            {
                ec = DeltaHelper.FindDeletedRefCollections(this);
            }
            else
            {
                if (cachedDeletedElements == null)
                {
                    cachedDeletedElements = DeltaHelper.FindDeletedRefCollections(this);
                }
                ec = cachedDeletedElements;
            }
            return ec.GetIdEnumerator();
        }

        /// <summary>
        /// Converts the detailedChanges list that Info also exposes.
        /// </summary>
        public ElementDeltaDetailEnumeration getChangedElementsDetail()
        {
            return EnumerationConverter.CreateElementDeltaDetailEnumeration(detailedChanges);
        }
        #endregion
        
        /// <summary>
        /// Returns true if the delta is really empty.
        /// </summary>
        ///<returns> false if there are any changes in this delta, true otherwise</returns> 
        internal bool IsEmpty()
        {
            // Only the four top-level containers count; detailedChanges and
            // referenceCollectionDelta are not consulted.
            return  AddedElements.Count == 0 
                   && DeletedElements.Count == 0 
                   && ChangedElements.Count == 0 
                   && MovedElements.Count == 0;
        }

        /// <summary>
        /// Records a newly added element unless it is already recorded as moved. A reference is
        /// recorded only when it points to an entity, and the add is also reported to the
        /// reference's collection delta.
        /// </summary>
        internal void registerElementAdd(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            int elementId = element.getUniqueName().getID();

            if (MovedElements.Contains(elementId))
            {
                // a move is not a delete and a create, it's solely a move
                return;
            }

            // An element first seen as changed and then added is kept only as added.
            ChangedElements.Remove(elementId);

            Elrevia.Together.OpenAPI3.Model.Elements.Reference reference = element as Elrevia.Together.OpenAPI3.Model.Elements.Reference;
            // A reference whose getEntity() is null is not recorded at all. It is still removed
            // from the changed set above, though, so it drops out of the delta entirely.
            if (reference != null && reference.getEntity() == null)
            {
                return;
            }

            AddedElements.Add(element);
            registerReferenceCollectionDelegateChange(element, null, DeltaCategory.Added);
        }

        /// <summary>
        /// A change is ignored for elements already recorded as added or deleted in this
        /// transaction, because those states already cover it.
        /// </summary>
        internal void registerElementChange(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            int id = element.getUniqueName().getID();
            if (!AddedElements.Contains(id) && !DeletedElements.Contains(id))
            {
                ChangedElements.Add(element);
                registerReferenceCollectionDelegateChange(element, null, DeltaCategory.Changed);
            }
        }

        /// <summary>
        /// Same filtering as registerElementChange, but the collection delta receives the element
        /// as indirectly changed rather than changed.
        /// </summary>
        internal void checkModifiedElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            int id = element.getUniqueName().getID();
            if (!AddedElements.Contains(id) && !DeletedElements.Contains(id))
            {
                ChangedElements.Add(element);
                registerReferenceCollectionDelegateChange(element, null, DeltaCategory.IndirectlyChanged);
            }
        }

        internal void registerElementDelete(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            registerElementDelete(element, null);
        }

        /// <summary>
        /// referenceCollection overrides the collection taken from the element when the change is
        /// forwarded, so a reference can be recorded against a collection other than its current
        /// one.
        /// </summary>
        internal void registerElementDelete(Elrevia.Together.OpenAPI3.Model.Elements.Element element, Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection referenceCollection)
        {
            int id = element.getUniqueName().getID();

            // A deleted element is removed from the moved and changed sets before it is recorded
            // as deleted.
            MovedElements.Remove(id);
            ChangedElements.Remove(id);
            DeletedElements.Add(element);
            registerReferenceCollectionDelegateChange(element, referenceCollection, DeltaCategory.Deleted);
        }

        /// <summary>
        /// The moved element is the source. Its own collection's delta records the move, and when
        /// the destination is a Reference its collection also records the source as moved.
        /// </summary>
        internal void registerElementMove(Elrevia.Together.OpenAPI3.Model.Elements.Element source, Elrevia.Together.OpenAPI3.Model.Elements.Element destination)
        {
            int id = source.getUniqueName().getID();

            // Moving cancels earlier add and delete entries for the id. registerElementAdd then
            // ignores later adds of this id because of the moved entry.
            AddedElements.Remove(id);
            DeletedElements.Remove(id);
            MovedElements.Add(source);
            registerReferenceCollectionDelegateChange(source, null, DeltaCategory.Moved);

            Elrevia.Together.OpenAPI3.Model.Elements.Reference destinationReference = destination as Elrevia.Together.OpenAPI3.Model.Elements.Reference;
            if (destinationReference != null)
            {
                registerReferenceCollectionDelegateChange(source, ((Elrevia.Together.OpenAPI3.Model.Elements.Reference)(object)destination).getReferenceCollection(), DeltaCategory.Moved);
            }
        }

        /// <summary>
        /// Forwards an operation to the ReferenceCollectionDelta of the collection that owns the
        /// reference. Elements that are not references leave the table untouched.
        /// </summary>
        private void registerReferenceCollectionDelegateChange(Elrevia.Together.OpenAPI3.Model.Elements.Element element, Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection rc, DeltaCategory operation)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Reference joint = element as Elrevia.Together.OpenAPI3.Model.Elements.Reference;

            if (joint == null)
            {
                return;
            }

            // The explicit rc argument wins; otherwise the reference's own collection is used.
            Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection refColl = rc != null ? rc : ((joint) as Elrevia.Together.OpenAPI3.Model.Elements.Reference).getReferenceCollection();

            int id = ((Elrevia.Together.OpenAPI3.Model.Elements.Element)refColl).getUniqueName().getID();
            ReferenceCollectionDelta delta = referenceCollectionDelta[id] as ReferenceCollectionDelta;

            // A new delta is registered in the table only if the collection's id is not in the
            // deleted set and the call is not a deletion of a ReferenceCollection element.
            if (delta == null)
            {
                delta = new ReferenceCollectionDelta(refColl);
                if (element is Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection && operation == DeltaCategory.Deleted)
                {
                    referenceCollectionDelta.Remove(id);
                }
                else if (!deletedElements.Contains(id))
                {
                    referenceCollectionDelta.Add(id, delta);
                }
            }

            // we're to add this element to the delta of the reference collection, therefore
            // its creation is already described in the added elements delta, but we need to know
            // that this particular joint is added to the collection
            switch (operation)
            {
                case DeltaCategory.Added:
                    delta.AddElement(element);
                    break;
                case DeltaCategory.Deleted:
                    delta.DeleteElement(element);
                    break;
                case DeltaCategory.Moved:
                    delta.MoveElement(element);
                    break;
                case DeltaCategory.Changed:
                    delta.ChangeElement(element);
                    break;
                case DeltaCategory.IndirectlyChanged:
                    delta.CheckModifiedElement(element);
                    break;
            }
        }

        public IElementEnumerator GetAddedElements()
        {
            return addedElements.GetElementEnumerator();
        }

        public IElementEnumerator GetChangedElements()
        {
            return changedElements.GetElementEnumerator();
        }

        public IElementEnumerator GetDeletedElements()
        {
            return deletedElements.GetElementEnumerator();
        }

        public IElementEnumerator GetMovedElements()
        {
            return movedElements.GetElementEnumerator();
        }

        /// <summary>
        /// Exposes the same list object that getChangedElementsDetail converts, not a new list.
        /// </summary>
        internal ArrayList Info
        {
            get
            {
                return detailedChanges;
            }
        }

        /// <summary>
        /// Only the outermost start changes state and begins provider saving. Nested starts just
        /// raise the depth, and in PostProcess no case matches, so starts issued while passes run
        /// are ignored.
        /// </summary>
        internal void startTransaction()
        {
            switch (currentState)
            {
                case ModelTransactionState.Ready:
                    {
                        currentState = ModelTransactionState.InTransaction;
                        calls++;
                        StartSaveChanges();
                    }
                    break;
                // A nested start only deepens the count; StartSaveChanges is not called again, so
                // the providers keep the deltas begun by the outermost start.
                case ModelTransactionState.InTransaction:
                    {
                        calls++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reported through isTotalUpdateRequired and reset to false by clear().
        /// </summary>
        public bool TotalUpdate
        {
            get
            {
                return _isTotalUpdate;
            }
            set
            {
                _isTotalUpdate = value;
            }
        }

        internal void endTransaction(bool abort)
        {
            // Ends arriving while Ready or PostProcess are ignored. This covers ends issued by
            // helpers while completeTransaction is replaying external deltas.
            if (currentState != ModelTransactionState.InTransaction)
            {
                return;
            }

            // Only the abort flag of the call that brings the depth to zero reaches
            // completeTransaction. For example, an inner endTransaction(true) at depth 2 just
            // lowers the depth to 1.
            calls--;

            if (calls <= 0)
            {
                completeTransaction(abort);
            }
        }

        /// <summary>
        /// Full reset after a transaction completes: change sets, provider deltas, state, depth and
        /// flags. It also advances the transaction number shown by ToString.
        /// </summary>
        internal void clear()
        {
            clearTransactionState();
            lastModificationTimes.Clear();
            currentState = ModelTransactionState.Ready;
            calls = 0;
            _isTotalUpdate = false;
            lazyDeletedReferenceCollections = false;
            cachedTransactionCount++;
        }

        /// <summary>
        /// Clears the transaction state only.
        /// </summary>
        void clearTransactionState()
        {
            AddedElements.Clear();
            ChangedElements.Clear();
            DeletedElements.Clear();
            detailedChanges.Clear();
            MovedElements.Clear();
            referenceCollectionDelta.Clear();
            // Drops the lazily computed deleted reference collections so the next query reflects
            // the new state.
            cachedDeletedElements = null;
        }

        internal ModelTransactionState CurrentState
        {
            get
            {
                return currentState;
            }
        }

        /// <summary>
        /// Decides whether getDeletedReferenceCollections caches its result.
        /// </summary>
        internal bool LazyDeletedReferenceCollections
        {
            get
            {
                return lazyDeletedReferenceCollections;
            }
            set
            {
                lazyDeletedReferenceCollections = value;
            }
        }

        /// <summary>
        /// Survives clear(), so contents of non-aborted passes keep accumulating across
        /// transactions until an aborting completion bakes and disposes them.
        /// </summary>
        private DeltaAccumulator da = new DeltaAccumulator();

        /// <summary>
        /// Runs end-of-transaction passes until FinishSaveChanges reports no untraced elements.
        /// Each pass replays provider deltas, gathers or merges the accumulated changes, notifies
        /// listeners and empties the change sets.
        /// </summary>
        private void completeTransaction(bool abort)
        {
            calls = 0;
            // PostProcess makes startTransaction and endTransaction no-ops, so model updates made
            // while replaying deltas land in the change sets without reopening the transaction.
            currentState = ModelTransactionState.PostProcess;

            int cycle = 0;

            int endPasses;

            // Loop condition example: a pass whose ApplyChanges counted three untraced elements
            // returns 3, so another pass runs; a pass returning 0 ends the loop.
            do
            {
                endPasses = FinishSaveChanges();

                // Only non-empty, non-aborted passes are added to the accumulator. An aborting
                // pass never accumulates itself.
                if (!abort && !IsEmpty())
                {
                    if (da.isDisposed())
                        da = new DeltaAccumulator();
                    
                    da.accumulate(this);
                }

                // On abort, everything accumulated so far is merged into the current sets before
                // the handlers run, so they see those earlier changes together with the aborting
                // pass.
                if (abort && !da.isEmpty())
                {
                    da.bake();

                    AddedElements.Merge(da.Added);
                    DeletedElements.Merge(da.Deleted);
                    ChangedElements.Merge(da.Changed);
                    MovedElements.Merge(da.Moved);

                    da.Dispose();
                }

                // Handlers run after the sets are final for this pass and before they are cleared,
                // so they can still read the delta through the ModelDelta methods.
                if (_eventEnd != null)
                {
                    _eventEnd(abort);
                }

                // Empties the sets so the next pass records only what its own replay produces.
                clearTransactionState();

                cycle++;
            }
            while (endPasses > 0);

            // The loop has ended, so the state returns to Ready and the next startTransaction
            // begins a new provider save.
            clear();
        }

        #region External delta
        /**
        * Initializes a transaction bulk save operation.
        */
        void StartSaveChanges()
        {
            // Asks every registered provider to begin recording and keeps the returned
            // ExternalDelta keyed by the provider for FinishSaveChanges.
            foreach (DeltaProvider dp in ((IModelEx)ModelAccess.getInstance()).ModelRegistry.getDeltaProviders())
            {
                ExternalDelta er = dp.startSavingChanges();
                lastModificationTimes[dp] = er;
            }
        }
        
        /// <summary>
        /// Completes a transaction bulk save operation.
        /// </summary>
        /// <returns> number of elements that were left out of the diff as nonrelevant for the model
        /// (changed deleted in the same transaction)</returns>
        int FinishSaveChanges()
        {
            // Sum of the counts returned by ApplyChanges; zero when the model instance reports
            // IsEmpty.
            int untracedElements = 0;

            // With an empty model, no provider delta is finished or applied, but the providers are
            // still cleared below.
            if (!((ModelImpl)ModelAccess.getInstance()).IsEmpty())
            {
                List<ExternalDelta> externalDeltaList = new List<ExternalDelta>();
                DeltaProvider[] providers = ((IModelEx)ModelAccess.getInstance()).ModelRegistry.getDeltaProviders();
                for (int i = 0; i < providers.Length; i++)
                {
                    // A provider that throws is logged and skipped. The other providers still
                    // finish, and the deltas collected so far are still applied.
                    try
                    {
                        DeltaProvider provider = (DeltaProvider)providers[i];
                        ExternalDelta delta = (ExternalDelta)lastModificationTimes[provider];

                        if (delta != null)
                        {
                            provider.finishSavingChanges(delta);
                            externalDeltaList.Add(delta);
                        }
                    }
                    catch (Exception e)
                    {
                        GlobalLog.Instance.TraceException("Model", this, e);
                    }
                }
                // externalDeltaList keeps provider order, and ApplyChanges walks it from the end.
                untracedElements += ApplyChanges(externalDeltaList);
            }

            // At least after finishing of the changes, we must clean all the delta data,
            // ready for the next transaction
            foreach (DeltaProvider dp in ((IModelEx)ModelAccess.getInstance()).ModelRegistry.getDeltaProviders())
            {
                // Runs on every pass, whether or not deltas were applied, so each provider starts
                // the next pass empty.
                dp.clear();
            }

            return untracedElements;
        }

        /// <summary>
        /// Starts applying a list of basic deltas to the current graph.
        /// </summary>
        /// <param name="deltaList">list of ExternalDeltas ordered by decreasing priority</param>
        /// <returns> number of elements that are NOT included in the model after having applied the delta</returns>
        int ApplyChanges(System.Collections.IList deltaList)
        {
            // Replays provider deltas into the model graph. For each delta it pairs deletes with
            // adds of the same uin, updates changed elements and owners, and deletes elements that
            // are gone. The returned count feeds the pass loop in completeTransaction.
            int untracedElements = 0;

            // Collects, across all deltas, the keys of changed elements and of additions without a
            // matching delete. Each key is passed to markAsDeletedWithUpdates after every delta
            // has been processed.
            SortedList<String, String> sourceWideEntities = new SortedList<String, String>();

            // Walks from the last list entry to the first. With the list ordered by decreasing
            // priority, the highest-priority delta is applied last.
            for (int dl = deltaList.Count - 1; dl >= 0; dl--)
            {
                ExternalDelta delta = (ExternalDelta)deltaList[dl];
                // These sets are per delta: removedElements holds deleted uins, and
                // automaticChanged holds uins that the same delta both deleted and added.
                Hashset removedElements = new Hashset();
                Hashset automaticChanged = new Hashset();
                System.Collections.Hashtable uin2parentuin = new System.Collections.Hashtable();
                System.Collections.Hashtable changedElement = new System.Collections.Hashtable();

                {   // PASS AROUND CHANGED ELEMENTS
                    // Each changed uin is decoded twice, and either the reference key or the
                    // decoded uin is remembered in sourceWideEntities.
                    StringEnumeration changedElements = delta.changedElements();
                    while (changedElements.hasMoreElements())
                    {
                        string nextElement = changedElements.next();
                        string parentKey;
                        // The decoded value, not the raw string from the delta, is what the
                        // registry is searched with and what becomes the key in changedElement.
                        string nextElementParent = UniqueNameUtil.decodeParentUin(nextElement, out parentKey);

                        string referenceKey;
                        nextElementParent = UniqueNameUtil.decodeReferenceUin(nextElementParent, out referenceKey);
                        if (referenceKey != null)
                        {
                            sourceWideEntities[referenceKey] = referenceKey;
                        }
                        else
                        {
                            sourceWideEntities[nextElementParent] = nextElementParent;
                        }

                        
                        IUINRegistryItem iri = ModelRef.Registry.Find(nextElementParent);
                        if (iri != null)
                        {
                            ElementImpl e = iri.getModelElement() as ElementImpl;
                            // The first occurrence of a uin wins. If the element's current uin
                            // differs from the decoded one, the element is given the decoded uin
                            // without updating the registry.
                            if (!changedElement.ContainsKey(nextElementParent))
                            {
                                changedElement.Add(nextElementParent, e);
                                
                                string newId = e.getUniqueName().getUin();
                                if (nextElementParent != newId)
                                    e.setUin_NoRegistry(nextElementParent);
                            }
                        }
                        
                    }
                }
                {   // HANDLE DELETED ELEMENTS
                    // Deleted uins are decoded the same way as the others, so they can match the
                    // added uins decoded below.
                    StringEnumeration deletedElements = delta.deletedElements();
                    while (deletedElements.hasMoreElements())
                    {
                        string s = deletedElements.next();
                        string ignored;
                        s = UniqueNameUtil.decodeParentUin(s, out ignored);
                        s = UniqueNameUtil.decodeReferenceUin(s, out ignored);
                        removedElements.Add(s);
                    }
                }
                {   // PASS AROUND ADDED ELEMENTS
                    // Each added uin either cancels a delete of the same uin or counts as untraced
                    // and is remembered in sourceWideEntities.
                    StringEnumeration addedElements = delta.addedElements();
                    while (addedElements.hasMoreElements())
                    {
                        string element = addedElements.next();
                        string elementParent;
                        string elementUin = UniqueNameUtil.decodeParentUin(element, out elementParent);

                        string elementKey;
                        elementUin = UniqueNameUtil.decodeReferenceUin(elementUin, out elementKey);

                        // The out value of decodeParentUin serves as the element's expected parent
                        // uin; the owner check below compares against it.
                        if (elementParent != null)
                        {
                            uin2parentuin.Add(elementUin, elementParent);
                        }

                        // Example: a delta that deletes and adds "X" removes "X" from the
                        // deletions and treats it as an automatic change instead.
                        if (removedElements.Contains(elementUin))
                        {
                            removedElements.Remove(elementUin);
                            automaticChanged.Add(elementUin);
                        }
                        else
                        {
                            if (elementKey != null)
                            {
                                sourceWideEntities[elementKey] = elementKey;
                            }
                            else
                            {
                                sourceWideEntities[elementUin] = elementUin;
                            }

                            untracedElements++;
                        }
                    }
                }
                // Entities among the automatically changed uins, each counting as untraced. It is
                // then reduced to those with no ancestor in the same set.
                Hashset changedEntities = new Hashset();
                {   // COLLECT AUTOMATICALLY CHANGED ENTITIES
                    foreach (string s in automaticChanged)
                    {
                        Element o = ModelAccess.getInstance().findElement(s);
                        if (o is Entity)
                        {
                            untracedElements++;
                            changedEntities.Add(o);
                        }
                    }

                    // Iterates a clone because entities are removed from the set inside the loop.
                    // The whole parent chain is checked, so an entity whose grandparent is in the
                    // set is removed even if its parent is not.
                    foreach (Element element in changedEntities.Clone())
                    {
                        Entity entity = element as Entity;
                        if (entity != null)
                        {
                            for (Entity parent = entity.getParent(); parent != null; parent = parent.getParent())
                            {
                                if (changedEntities.Contains(parent))
                                {
                                    changedEntities.Remove(entity);
                                    break;
                                }
                            }
                        }
                    }
                }
                {   // HANDLE DELETED ELEMENTS
                    // Deletions that were not cancelled by an add. Each counts as untraced even
                    // when no live element is found.
                    foreach (string uin in removedElements)
                    {
                        untracedElements++;
                        Element e = null;
                        IUINRegistryItem iri = ((ModelImpl)ModelAccess.getInstance()).Registry.Find(uin);
                        if (iri != null)
                        {
                            e = iri.getModelElement();
                        }
                        // Elements already deleted are skipped. The rest are marked deleted first
                        // and then removed through the helper that matches their kind; anything
                        // that is neither a collection nor a reference is treated as an entity.
                        if (e != null && !e.isDeleted())
                        {
                            (e as ElementImpl).MarkAsDeleted();

                            if (e is ReferenceCollection)
                            {
                                ModelRef.TransactionHelper.deleteReferenceCollection(e as ReferenceCollection);
                            }
                            else if (e is Reference)
                            {
                                ModelRef.TransactionHelper.deleteReference(e as Reference, null);
                            }
                            else
                            {
                                ModelRef.TransactionHelper.deleteEntity(e as Entity, true);
                            }
                        }
                    }
                }
                {   // HANDLE ADDED ELEMENTS
                    // always run this after we have handled removed ownerships
                    foreach (Element ownee in changedEntities)
                    {
                        // The current parent's uin is compared with the parent recorded for this
                        // uin from the added list. A uin with no recorded parent gets null from
                        // the Hashtable, which never equals a real uin, so the entity is rebound.
                        if (!ownee.isDeleted())
                        {
                            string uin = ownee.getParent().getUniqueName().getUin();
                            string ownuin = (string)uin2parentuin[ownee.getUniqueName().getUin()];
                            if (uin != ownuin)
                            {
                                ModelRef.TransactionHelper.rebindEntity(ownee as Entity);
                            }
                            else
                            {
                                ModelRef.TransactionHelper.modifyEntity(ownee as Entity, true, false);
                            }
                        }
                    }

                }
                {   // SET REMAINING CHANGED ELEMENTS
                    // Every element found in the registry for a changed uin counts as untraced.
                    // Non-entities get a property update, and entities get an entity update.
                    foreach (string key in changedElement.Keys)
                    {
                        // check they are still with us
                        ElementImpl e = (ElementImpl)changedElement[key];
                        if (e != null)
                        {
                            untracedElements++;

                            if (!(e is Entity))
                            {
                                ModelRef.TransactionHelper.modifyProperty(e, null);
                            }
                            else
                            {
                                // since we can't notify the parent of a property change, we need to
                                // notify all users of this element this change.
                                ModelRef.TransactionHelper.modifyEntity((Entity)e, true, true);
                                // Unless the "$isSourceCode" property is the text bool.TrueString,
                                // the source entity of every incoming link is also updated.
                                if (bool.TrueString != e.getPropertyValue("$isSourceCode"))
                                {
                                    foreach (EntityImpl entity in e.ModelRef.LinkBooster.GetIncomingLinks((ElementImpl)e))
                                        if (entity.Source != null)
                                            ModelRef.TransactionHelper.modifyEntity((Entity)entity.Source, true, true);
                                }
                            }

                        }
                    }
                }
            }
            // Runs once after all deltas, for every key gathered from changed elements and from
            // additions that had no matching delete. Only keys that resolve to an Entity are
            // deleted.
            foreach (string s in sourceWideEntities.Keys)
            {
                markAsDeletedWithUpdates(s);
            }

            return untracedElements;
        }

        /// <summary>
        /// Marks a uin as deleted in this model 
        /// </summary>
        void markAsDeletedWithUpdates(string oldKey)
        {
            // A null key or a key that does not resolve to an Entity does nothing.
            if (oldKey != null)
            {
                Entity deleted = ModelRef.findElement(oldKey) as Entity;
                if (deleted != null)
                {
                    // marked first, as the delta's deleted elements are: the entity leaves the
                    // model only, not the code that the delta reported
                    (deleted as ElementImpl).MarkAsDeleted();
                    ModelRef.TransactionHelper.deleteEntity(deleted, true);
                }
            }
        }

        #endregion External Delta
        
        #region ToString

        /// <summary>
        /// Lists the transaction number and state, then one line per element for the changed,
        /// added, deleted and moved sets, in that order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder(String.Format("ModelTransaction #{0} ({1})",
                                                                   cachedTransactionCount,
                                                                   currentState));
            result.Append("\n changed: ");
            foreach (Element e in ChangedElements)
            {
                result.AppendFormat("\n    {0}", e);
            }
            result.Append("\n added: ");
            foreach (Element e in AddedElements)
            {
                result.AppendFormat("\n    {0}", e);
            }
            result.Append("\n deleted: ");
            foreach (Element e in DeletedElements)
            {
                result.AppendFormat("\n    {0}", e);
            }
            result.Append("\n moved: ");
            foreach (Element e in MovedElements)
            {
                result.AppendFormat("\n    {0}", e);
            }
            return result.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Per-collection delta built by registerReferenceCollectionDelegateChange. Its methods keep an
    /// element id out of conflicting sets, and its counters count operations only while the owning
    /// collection reports IsInitialized.
    /// </summary>
    internal class ReferenceCollectionDelta : Elrevia.Together.OpenAPI3.Model.Elements.ElementDelta
    {
        readonly ElementContainer addedElements = new ElementContainer();
        readonly ElementContainer deletedElements = new ElementContainer();
        readonly ElementContainer changedElements = new ElementContainer();
        readonly ElementContainer movedElements = new ElementContainer();
        /// <summary>
        /// Filled by CheckModifiedElement and kept apart from changedElements. getChangedElements
        /// reports both together.
        /// </summary>
        readonly ElementContainer indirectlyChangedElements = new ElementContainer();

        /// <summary>
        /// Operation counters rather than set sizes: they grow only when the collection, cast to
        /// Reference, reports IsInitialized, and getAddedDelta sums them. cachedChanged counts
        /// indirect changes only.
        /// </summary>
        int cachedAdded = 0, cachedDeleted = 0, cachedChanged = 0, cachedMoved = 0;
        private ReferenceCollection referenceCollection;

        /// <summary>
        /// The collection is stored as given and is cast to Reference each time the counters are
        /// updated.
        /// </summary>
        internal ReferenceCollectionDelta(ReferenceCollection refColl)
        {
            this.referenceCollection = refColl;
        }

        public Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator getNewElements()
        {
            return addedElements.GetIdEnumerator();
        }

        /// <summary>
        /// Merges the ids of direct and indirect changes into a new Hashset for a single
        /// enumerator.
        /// </summary>
        public Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator getChangedElements()
        {
            Hashset l = new Hashset();
            l.AddRange(changedElements.getElementIdsCollection());
            l.AddRange(indirectlyChangedElements.getElementIdsCollection());
            return new Elrevia.Together.OpenAPI3.Model.Enums.IdEnumerator(l);
        }

        public Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator getDeletedElements()
        {
            return deletedElements.GetIdEnumerator();
        }

        public Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator getMovedElements()
        {
            return movedElements.GetIdEnumerator();
        }

        /// <summary>
        /// An add clears earlier change entries for the id. The added counter grows only for an
        /// initialized collection.
        /// </summary>
        internal void AddElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            changedElements.Remove(element.getUniqueName().getID());
            indirectlyChangedElements.Remove(element.getUniqueName().getID());
            addedElements.Add(element);
            // Example: three adds to an initialized collection give AddedCount 3 and cachedAdded
            // 3; with IsInitialized false, cachedAdded stays 0 while AddedCount still becomes 3.
            if (((Elrevia.Together.OpenAPI3.Model.Elements.Reference)referenceCollection).IsInitialized)
                cachedAdded++;
        }

        /// <summary>
        /// A direct change is recorded only for ids not already moved, added or deleted, and it
        /// increments no counter.
        /// </summary>
        internal void ChangeElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            int id = element.getUniqueName().getID();
            if (!movedElements.Contains(id) && !addedElements.Contains(id) && !deletedElements.Contains(id))
            {
                changedElements.Add(element);
            }
        }

        /// <summary>
        /// Same filter as ChangeElement, but the id goes to the indirect set, and for an
        /// initialized collection cachedChanged is incremented.
        /// </summary>
        internal void CheckModifiedElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            int id = element.getUniqueName().getID();
            if (!movedElements.Contains(id) && !addedElements.Contains(id) && !deletedElements.Contains(id))
            {
                indirectlyChangedElements.Add(element);
                if (((Elrevia.Together.OpenAPI3.Model.Elements.Reference)referenceCollection).IsInitialized)
                    cachedChanged++;
            }
        }

        /// <summary>
        /// A delete removes earlier change entries for the id but leaves added and moved entries as
        /// they are.
        /// </summary>
        internal void DeleteElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            changedElements.Remove(element.getUniqueName().getID());
            indirectlyChangedElements.Remove(element.getUniqueName().getID());
            deletedElements.Add(element);
            if (((Elrevia.Together.OpenAPI3.Model.Elements.Reference)referenceCollection).IsInitialized)
                cachedDeleted++;
        }

        /// <summary>
        /// A move removes earlier added and change entries for the id before recording it as moved.
        /// </summary>
        internal void MoveElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element)
        {
            int id = element.getUniqueName().getID();
            addedElements.Remove(id);
            changedElements.Remove(id);
            indirectlyChangedElements.Remove(id);
            movedElements.Add(element);
            if (((Elrevia.Together.OpenAPI3.Model.Elements.Reference)referenceCollection).IsInitialized)
                cachedMoved++;
        }

        public int AddedCount
        {
            get
            {
                return addedElements.Count;
            }
        }

        public int DeletedCount
        {
            get
            {
                return deletedElements.Count;
            }
        }

        public int MovedCount
        {
            get
            {
                return movedElements.Count;
            }
        }

        public int ChangedCount
        {
            get
            {
                return changedElements.Count;
            }
        }
        public int IndirectlyChangedCount
        {
            get
            {
                return indirectlyChangedElements.Count;
            }
        }

        /// <summary>
        /// Sums the sizes of the added, deleted, moved and indirectly changed sets; ChangedCount is
        /// not part of the sum.
        /// </summary>
        internal int getCachedChangeCount()
        {
            return AddedCount + DeletedCount + MovedCount + IndirectlyChangedCount;
        }

        /// <summary>
        /// Sums the four operation counters. Example: two initialized adds and one initialized
        /// delete give 3.
        /// </summary>
        internal int getAddedDelta()
        {
            return cachedAdded + cachedDeleted + cachedMoved + cachedChanged;
        }


        /// <summary>
        /// Returns the collection passed to the constructor.
        /// </summary>
        public Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection getReferenceCollection()
        {
            return referenceCollection;
        }

    }
}
