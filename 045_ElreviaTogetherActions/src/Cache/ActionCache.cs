/*
 * Indexes registered actions in several lookup tables so that the actions matching a given context
 * can be found by intersecting tables. ActionCache keeps a master table from action id to action,
 * three AbstractActionCacheItem subclasses that file each action under use-area flags, diagram
 * metaclass names and subject metaclass names, and a table from shortcut code to actions.
 * CollectActions picks the tables that apply to an IActionContext and hands them to
 * ActionCollector, which keeps only actions present in every table and expands dynamic actions
 * into the actions they return. An action info only reaches the diagram and subject tables when
 * its action is already registered, so actions must be added before their infos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Together.Actions.Cache
{
    /// <summary>
    /// Maps each cache key to an inner table from action id to action; subclasses decide which keys
    /// an action or action info belongs under. Because inner tables are keyed by id, adding the
    /// same action twice overwrites its entry rather than duplicating it.
    /// </summary>
    internal abstract class AbstractActionCacheItem
    {
        #region Member Variables

        /// <summary>
        /// Key to inner Hashtable (action id to IAction); inner tables are created on first use and
        /// stay even after they become empty.
        /// </summary>
        private Hashtable m_cache = new Hashtable();

        #endregion

        /// <summary>
        /// Implementations append keys to the list; an action that yields no keys is simply not
        /// stored by Add.
        /// </summary>
        protected abstract void GetCacheKeys(IAction action, ArrayList cachedKeys);

        /// <summary>
        /// Files the action under every key it yields, e.g. keys InMainMenu and InDiagramToolBar
        /// make two inner tables each gain an entry from action.Id to the action.
        /// </summary>
        public void Add(IAction action)
        {
            ArrayList cachedKeys = new ArrayList();
            GetCacheKeys(action, cachedKeys);
            for (int i = 0; i < cachedKeys.Count; i++)
            {
                Object cachedKey = cachedKeys[i];
                Hashtable actionTable = EnsureActionTable(cachedKey);
                actionTable[action.Id] = action;
            }
        }

        public void AddActionInfo(IActionInfo actionInfo)
        {
            // The action is looked up through the global registry, not this item, and an info
            // whose action is not found there is ignored.
            IAction action = ActionsAccess.ActionRegistry.GetAction(actionInfo.ActionId);
            if (action != null)
            {
                ArrayList cachedKeys = new ArrayList();
                GetCacheKeys(actionInfo, cachedKeys);
                for (int i = 0; i < cachedKeys.Count; i++)
                {
                    Object cachedKey = cachedKeys[i];
                    Hashtable actionTable = EnsureActionTable(cachedKey);
                    // The stored value is the action itself, keyed by the info's ActionId, so
                    // infos only widen where an existing action can be found.
                    actionTable[actionInfo.ActionId] = action;
                }
            }

        }

        /// <summary>
        /// Drops the id from every inner table; emptied tables are kept, and ids that are absent
        /// are passed over by Hashtable.Remove.
        /// </summary>
        public void Remove(string actionId)
        {
            IDictionaryEnumerator enumerator = m_cache.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Hashtable cachedItem = enumerator.Value as Hashtable;
                cachedItem.Remove(actionId);
            }
        }

        public Hashtable GetActionTable(Object key)
        {
            // Returns null for a key that was never used; ActionCollector.AddSource turns that
            // null into an empty table.
            return this.m_cache[key] as Hashtable;
        }

        protected Hashtable EnsureActionTable(Object key)
        {
            Hashtable actionTable = null;
            actionTable = GetActionTable(key);
            if (actionTable == null)
            {
                actionTable = new Hashtable();
                m_cache[key] = actionTable;
            }
            return actionTable;
        }

        /// <summary>
        /// By default an info yields no keys, so only subclasses that override this receive action
        /// infos.
        /// </summary>
        protected virtual void GetCacheKeys(IActionInfo actionInfo, ArrayList cachedKeys)
        {

        }
    }

    /// <summary>
    /// Holds the master id table, the three keyed indexes and the shortcut table, and keeps them in
    /// step on add and remove.
    /// </summary>
    internal class ActionCache
    {
        #region Member variables

        /// <summary>
        /// Master table that decides whether an id is registered; IsExists and GetAction both read
        /// only this table.
        /// </summary>
        private Hashtable m_actionsHash = new Hashtable();
        private UseAreaActionCacheItem m_useAreaCacheItem = new UseAreaActionCacheItem();
        private DiagramActionCacheItem m_diagramCacheItem = new DiagramActionCacheItem();
        private SubjectActionCacheItem m_subjectCacheItem = new SubjectActionCacheItem();
        /// <summary>
        /// Shortcut code to a Hashtable whose keys and values are both the action.
        /// </summary>
        private Hashtable m_shortcuts = new Hashtable();

        #endregion

        #region Constructors

        public ActionCache()
        {
            
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false and keeps the first registration when the id is already present; otherwise
        /// fills the master table, all three indexes and the shortcut table. The action's Id is
        /// read directly, so a null action fails here.
        /// </summary>
        public bool AddAction(IAction action)
        {
            bool result = false;

            if (!IsExists(action.Id))
            {
                result = true;
                m_actionsHash[action.Id] = action;
                m_useAreaCacheItem.Add(action);
                m_diagramCacheItem.Add(action);
                m_subjectCacheItem.Add(action);
                RegisterShortcuts(action);
            }

            return result;
        }

        /// <summary>
        /// The result comes from action.AddActionInfo, so it is true only if the action accepted
        /// the info, while the diagram and subject tables are updated regardless of that answer.
        /// </summary>
        public bool AddActionInfo(IActionInfo actionInfo)
        {
            bool result = false;

            if (IsExists(actionInfo.ActionId))
            {
                IAction action = GetAction(actionInfo.ActionId);
                m_diagramCacheItem.AddActionInfo(actionInfo);
                m_subjectCacheItem.AddActionInfo(actionInfo);
                result = RegisterShortcuts(actionInfo);
            }
            
            return result;
        }

        /// <summary>
        /// The action is fetched before it leaves the master table so UnregisterShortcuts can still
        /// read its UI descriptors.
        /// </summary>
        public bool RemoveAction(string actionId)
        {
            bool result = false;
            if (IsExists(actionId))
            {
                result = true;
                IAction action = GetAction(actionId);
                m_actionsHash.Remove(actionId);
                m_useAreaCacheItem.Remove(actionId);
                m_diagramCacheItem.Remove(actionId);
                m_subjectCacheItem.Remove(actionId);
                UnregisterShortcuts(action);
            }

            return result;
        }

        public IAction GetAction(String actionId)
        {
            return m_actionsHash[actionId] as IAction;
        }

        /// <summary>
        /// Always returns a new list, empty for an unknown code; its order follows the Hashtable
        /// and is not defined.
        /// </summary>
        public IList GetActions (int shortcutCode)
        {
            ArrayList shortcutList = new ArrayList();
            Hashtable shortcutLookup = m_shortcuts[shortcutCode] as Hashtable;
            if (shortcutLookup != null)
            {
                shortcutList.AddRange(shortcutLookup.Keys);
            }
            return shortcutList;
        }

        public bool IsExists(string actionId)
        {
            return (GetAction(actionId) != null);
        }

        /// <summary>
        /// Builds the list of tables to intersect: the use-area table is always the first source,
        /// and the diagram and subject tables are added only when their conditions hold.
        /// </summary>
        public List<IAction> CollectActions(IActionContext context, bool sorted)
        {
            List<IAction> result = null;
            ActionCollector collector = new ActionCollector(context);
            ActionUseArea useArea = context.UseArea;
            // The table is looked up with context.UseArea exactly as given, matching the single
            // flags under which UseAreaActionCacheItem filed actions.
            collector.AddSource(this.m_useAreaCacheItem.GetActionTable(useArea));

            string diagramRegistrationClass = context.DiagramRegistrationClass;
            // The diagram table narrows the result only in the diagram context menu or toolbar;
            // e.g. a main-menu context with a diagram class set skips it.
            if ((diagramRegistrationClass != null) &&
                ((context.UseArea & (ActionUseArea.InDiagramContextMenu | ActionUseArea.InDiagramToolBar)) != 0))
            {
                collector.AddSource(m_diagramCacheItem.GetActionTable(diagramRegistrationClass));
            }

            string subjectRegistrationClass = context.SubjectRegistrationClass;
            // The subject table narrows the result in every area except the new-diagram dialog.
            if ((subjectRegistrationClass != null) &&
                ((context.UseArea & ActionUseArea.InNewDiagramDialog) == 0))
            {
                collector.AddSource(m_subjectCacheItem.GetActionTable(subjectRegistrationClass));
            }

            result = collector.Process();
            if (sorted)
            {
                // Sorting works on a copy produced by HiearchicActionSorter.PlainSort; unsorted
                // results keep the collector's order.
                result =new List<IAction>(HiearchicActionSorter.PlainSort(result, context));
            }

            return result;
        }

        #endregion

        #region Action and Info Shortcuts

        /// <summary>
        /// Passes the action info to the action it belongs to, if that action is registered.
        /// </summary>
        /// <param name="info">The action info to be added to its action.</param>
        bool RegisterShortcuts(IActionInfo info)
        {
            bool wasRegistered = false;
            IAction action = GetAction(info.ActionId);
            if (action != null)
            {
                wasRegistered = action.AddActionInfo(info);
            }
            return wasRegistered;
        }

        /// <summary>
        /// This method checks the Action UIDescriptors for any shortcut definitions. If they are present 
        /// it will add them to the hastable which serves as a cache for quick shortcut connection to the actions it serves.
        /// </summary>
        /// <param name="action">The action whose UIDescriptors will be searched for shortcut codes.</param>
        void RegisterShortcuts(IAction action)
        {
            IActionUIDescriptor[] descriptors = action.GetUIDescriptors();
            if (descriptors != null)
            {
                for (int i = 0; i < descriptors.Length; i++)
                {
                    // A shortcut code of 0 means the descriptor defines no shortcut and is
                    // skipped.
                    if (descriptors[i].ShortcutCode != 0)
                    {
                        Hashtable shortcutItem 
                            = m_shortcuts[descriptors[i].ShortcutCode] as Hashtable;
                        if (shortcutItem == null)
                        {
                            shortcutItem = new Hashtable();
                            m_shortcuts[descriptors[i].ShortcutCode] = shortcutItem;
                        }
                        // An action can list the same code in two descriptors; without this check
                        // Hashtable.Add would throw on the duplicate key.
                        if (!shortcutItem.ContainsKey(action))
                        {
                            shortcutItem.Add(action, action);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This methods checks the Action UIDescriptors for any shortcut definitions to deregister.
        /// </summary>
        /// <param name="action">The action whose UIDescriptors will be searched for shortcut codes.</param>
        void UnregisterShortcuts(IAction action)
        {
            IActionUIDescriptor[] uiDescriptors = action.GetUIDescriptors();
            if (uiDescriptors != null)
            {
                for (int i = 0; i < uiDescriptors.Length; i++)
                {
                    int shortcutCode = uiDescriptors[i].ShortcutCode;
                    if (shortcutCode != 0)
                    {
                        Hashtable shortcutTable = m_shortcuts[shortcutCode] as Hashtable;
                        if (shortcutTable != null)
                        {
                            shortcutTable.Remove(action);
                            // Empty code tables are dropped so a later lookup of that code finds
                            // no entry at all.
                            if (shortcutTable.Count == 0)
                            {
                                m_shortcuts.Remove(uiDescriptors[i].ShortcutCode);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }

    internal class UseAreaActionCacheItem : AbstractActionCacheItem
    {
        /// <summary>
        /// Only these eight flags become keys, in this order; any other bits in an action's
        /// UseAreas are not indexed.
        /// </summary>
        private static ArrayList m_orderedFlags;

        static UseAreaActionCacheItem()
        {
            m_orderedFlags = new ArrayList();
            m_orderedFlags.Add(ActionUseArea.InMainMenu);
            m_orderedFlags.Add(ActionUseArea.InDiagramContextMenu);
            m_orderedFlags.Add(ActionUseArea.InModelViewContextMenu);
            m_orderedFlags.Add(ActionUseArea.InDiagramToolBar);
            m_orderedFlags.Add(ActionUseArea.InModelViewToolBar);
            m_orderedFlags.Add(ActionUseArea.InNewDiagramDialog);
            m_orderedFlags.Add(ActionUseArea.InTextEditor);
            m_orderedFlags.Add(ActionUseArea.InPetals);
        }

        protected override void GetCacheKeys(IAction action, ArrayList cachedKeys)
        {
            int actionFlags = action.UseAreas;
            for (int i = 0; i < m_orderedFlags.Count; i++)
            {
                ActionUseArea flag = (ActionUseArea)m_orderedFlags[i];
                // For example, UseAreas set to InMainMenu | InTextEditor yields the two keys
                // InMainMenu and InTextEditor.
                if (((int)flag & actionFlags) > 0)
                {
                    cachedKeys.Add(flag);
                }
            }
        }
    }

    internal class DiagramActionCacheItem : AbstractActionCacheItem
    {
        protected override void GetCacheKeys(IAction action, ArrayList cachedKeys)
        {
            // Keys are metaclass name strings, the same kind of value CollectActions looks up
            // through DiagramRegistrationClass.
            StringEnumerator enumerator = action.GetDiagramMetaclasses();
            while (enumerator.MoveNext())
            {
                cachedKeys.Add(enumerator.Current);
            }
        }

        protected override void GetCacheKeys(IActionInfo actionInfo, ArrayList cachedKeys)
        {
            // Diagrams is read without a null check, so an info must supply an array, possibly
            // empty.
            string[] diagramTypes = actionInfo.Diagrams;
            for (int i = 0; i < diagramTypes.Length; i++)
            {
                cachedKeys.Add(diagramTypes[i]);
            }
        }
    }

    internal class SubjectActionCacheItem : AbstractActionCacheItem
    {
        protected override void GetCacheKeys(IAction action, ArrayList cachedKeys)
        {
            StringEnumerator enumerator = action.GetSubjectMetaclasses();
            while (enumerator.MoveNext())
            {
                cachedKeys.Add(enumerator.Current);
            }
        }

        protected override void GetCacheKeys(IActionInfo actionInfo, ArrayList cachedKeys)
        {
            // Same rule as for diagrams: Subjects must be a non-null array.
            string[] subjectTypes = actionInfo.Subjects;
            for (int i = 0; i < subjectTypes.Length; i++)
            {
                cachedKeys.Add(subjectTypes[i]);
            }
        }
    }

    /// <summary>
    /// Computes the intersection of several id-to-action tables for one context, then expands
    /// dynamic actions against that context.
    /// </summary>
    internal class ActionCollector
    {
        #region Member Variables

        IActionContext m_context;
        ArrayList m_sourceSets = new ArrayList();
        /// <summary>
        /// Running intersection keyed by action id; seeded by the first source and only shrunk
        /// afterwards.
        /// </summary>
        Hashtable m_actionSet = new Hashtable();

        #endregion

        #region Constructors

        public ActionCollector(IActionContext context)
        {
            this.m_context = context;
        }

        #endregion

        public void AddSource(Hashtable source)
        {
            if (source == null)
            {
                // A missing table counts as empty rather than being skipped, so e.g. a diagram
                // class with no registered actions yields no actions at all.
                source = new Hashtable();
            }
            m_sourceSets.Add(source);
        }

        /// <summary>
        /// Example: use-area table {a, b, c} and diagram table {b, c, d} leave {b, c}. With no
        /// sources the result is empty.
        /// </summary>
        public List<IAction> Process()
        {
            for (int i = 0; i < m_sourceSets.Count; i++)
            {
                Hashtable currentSource = m_sourceSets[i] as Hashtable;
                if (i == 0)
                {
                    ProcessFirstSource(currentSource);
                }
                else
                {
                    ProcessSource(currentSource);
                }
            }
            return ExcludeDynamicActionResults(IntersectCollectedNodes());
        }

        void ProcessFirstSource(Hashtable source)
        {
            IDictionaryEnumerator enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                m_actionSet[enumerator.Key] = enumerator.Value;
            }
        }

        void ProcessSource(Hashtable source)
        {
            // Keys are gathered first because a Hashtable cannot be changed while it is being
            // enumerated.
            ArrayList itemsToBeRemoved = new ArrayList();
            IDictionaryEnumerator enumerator = m_actionSet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Object key = enumerator.Key;
                if (!source.ContainsKey(key))
                {
                    itemsToBeRemoved.Add(key);
                }
            }
            for (int i = 0; i < itemsToBeRemoved.Count; i++)
            {
                m_actionSet.Remove(itemsToBeRemoved[i]);
            }
        }

        ArrayList IntersectCollectedNodes()
        {
            ArrayList result = new ArrayList();
            IDictionaryEnumerator enumerator = m_actionSet.GetEnumerator();
            while (enumerator.MoveNext())
            {
                result.Add(enumerator.Value);
            }
            return result;
        }

        /// <summary>
        /// Plain actions are copied through, while each dynamic action is replaced by the actions
        /// it returns for the stored context. An exception from a dynamic action drops only that
        /// action's contribution.
        /// </summary>
        List<IAction> ExcludeDynamicActionResults(ArrayList inputArrayList)
        {
            List<IAction> result = new List<IAction>();
            IEnumerator enumerator = inputArrayList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                IAction action = enumerator.Current as IAction;
                IDynamicAction dynamicAction = enumerator.Current as IDynamicAction;
                if (dynamicAction != null)
                {
                    try
                    {
                        IAction[] actionResult = dynamicAction.Actions(m_context);
                        if (actionResult != null)
                        {
                            // The returned actions are passed through this method again, so
                            // dynamic actions returned by a dynamic action are expanded as well.
                            result.AddRange(ExcludeDynamicActionResults(new ArrayList(actionResult)));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    result.Add(action);
                }
            }
            return result;
        }
    }
}
