using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.Actions.Cache;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Actions
{
    /// <summary>
    /// Central store of action groups and actions, with the lookups by use area, diagram type,
    /// subject type and shortcut held in the action cache.
    /// </summary>
    public class ActionRegistry : IActionRegistry
    {
        private Hashtable groups = new Hashtable();
        private ActionCache m_cache = new ActionCache();
        private Hashtable shortcutDLookup = new Hashtable();
        private List<VisibilityConstraint> m_visiblityConstraints = new List<VisibilityConstraint>();

        #region Constructors

        public ActionRegistry()
        {
        }

        #endregion

        #region IActionRegistry Members

        public IActionGroup GetGroup(string sName)
        {
            if (sName == null)
            {
                return null;
            }
            // Group names are unique keys, so this returns the first group registered under that
            // name.
            return this.groups[sName] as IActionGroup;
        }

        public bool AddAction(IAction action)
        {            
            bool result = false;
            // Rejects null actions, actions with no UI descriptors, and actions whose descriptor
            // groups form a parent loop; the trace only fires for the non-null cases.
            if (IsValidAction(action))
            {
                // Returns false when an action with the same id is already cached; the first
                // registration wins.
                result = this.m_cache.AddAction(action);
            }
            else
            {
                if (action != null)
                {
                    DebugMonitor.Trace(this, "Action Registry", "Action with id:" + action.Id
                        + " was not added. Group hiearchy circle was found!");
                }
            }
            return result;
        }

        public bool AddActionInfo(IActionInfo actionInfo)
        {
            return this.m_cache.AddActionInfo(actionInfo);
        }

        public bool AddActionGroup(IActionGroup actionGroup)
        {
            bool result = false;
            
            if (actionGroup != null)
            {
                DebugMonitor.Trace(this, "Action Group Registry",
                                    "Action group with name:" + actionGroup.Name
                                    + " was requested for registration! "
                                    + actionGroup.Priority);

                // A second group with an existing name is ignored and false is returned, even when
                // it differs from the stored one.
                if (!this.groups.ContainsKey(actionGroup.Name))
                {
                    // Added before validation and removed again on failure, so a group that loops
                    // is never left in the table.
                    this.groups.Add(actionGroup.Name, actionGroup);
                    if (IsValidActionGroup(actionGroup))
                    {
                        result = true;
                    }
                    else
                    {
                        this.groups.Remove(actionGroup.Name);
                        DebugMonitor.Trace(this, "Action Registry", "Action group with name:" + actionGroup.Name
                            + " was not added. Group hiearchy circle was found!");                        
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes an action from the registry
        /// </summary>
        /// <param name="actionId">id of the action to be removed</param>
        /// <returns>true if the action existed and was removed, false otherwise</returns>
        public bool RemoveAction(String actionId)
        {
            return this.m_cache.RemoveAction(actionId);
        }

        public IAction GetAction(String actionId)
        {
            return this.m_cache.GetAction(actionId);
        }

        public bool IsExists(String actionId)
        {
            return this.m_cache.IsExists(actionId);
        }

        public IActionSet GetActions(IActionContext context)
        {
            return new ActionSet(m_cache, context);
        }

        public IAction[] GetActions(int shortcutCode, ActionUseArea useArea)
        {
            ArrayList list = new ArrayList();
            IList actionList = m_cache.GetActions(shortcutCode);
            foreach(Object o in actionList)
            {
                IAction action = o as IAction;
                // Keeps an action only if it shares at least one use-area bit with the requested
                // area; for example UseAreas 0b0110 and area 0b0100 match.
                if ((action != null) && ((action.UseAreas & (int)useArea) > 0))
                {
                    list.Add(action);
                }
            }
            IAction[] result = new IAction[list.Count];
            list.CopyTo(result);
            return result;
        }

        /// <summary>
        /// The visibility checkers that are added using this method
        /// will be used and taken into consideration while computing the visibility
        /// state of the action. The order of execution of the delegate will be
        /// the same in which the visiblity checkers were added. This method
        /// will add the visibility checkers to the backend of the queue.
        /// </summary>
        /// <param name="checker">The VisibilityChecker delegate to be added to the queue
        /// of delegates.</param>
        public void AddVisibilityConstraint(VisibilityConstraint checker)
        {
            this.m_visiblityConstraints.Add(checker);
        }

        /// <summary>
        /// Removes a visibility checker from the queue of checkers.
        /// </summary>
        /// <param name="checker">The VisibilityChecker delegate, that should
        /// be removed from the queue of visibility checkers.</param>
        public void RemoveVisibilityConstraint(VisibilityConstraint checker)
        {
            this.m_visiblityConstraints.Remove(checker);
        }

        /// <summary>
        /// Checks all visibility constraints for a particular action and action context.
        /// If one of the visiblity checkers returns false, the other checkers will not come into play
        /// and the action will be marked as not visible.
        /// </summary>
        /// <param name="action">The action that is being checked.</param>
        /// <param name="context">The context of the action check.</param>
        /// <returns>True if the action was marked as visible, after computing all the visibility
        /// checkers and false otherwise.</returns>
        public bool CheckVisibilityConstraints(IAction action, IActionContext context)
        {
            bool isVisible;
            // Returns at the first constraint that rejects the action, in the order constraints
            // were added; with no constraints every action is visible.
            int index = this.m_visiblityConstraints.FindIndex(delegate(VisibilityConstraint vc)
                                                                  {
                                                                      return !vc(action, context);
                                                                  });
            isVisible = (index == -1);
            return isVisible;
        }
        
        public List<IAction> GetActions(IActionContext context, bool sorted)
        {
            return this.m_cache.CollectActions(context, sorted);
        }

        #endregion

        #region Action and group loop check methods

        bool IsValidAction(IAction action)
        {
            bool result = false;
            if (action != null)
            {
                IActionUIDescriptor[] descriptors = action.GetUIDescriptors();
                if (descriptors != null)
                {
                    for (int i = 0; i < descriptors.Length; i++)
                    {
                        // Each descriptor is checked in turn and the first group loop stops the
                        // scan, so the result reflects every descriptor only when all are valid.
                        result = IsValidActionGroup(descriptors[i].ActionGroup);
                        if (!result)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Follows ParentGroup upward and fails when a name repeats, for example A, B, A; a null
        /// group or a chain that ends is valid.
        /// </summary>
        bool IsValidActionGroup(IActionGroup group)
        {
            bool result = true;
            
            Hashtable alreadyRegisteredGroupsHash = new Hashtable();
            
            while (group != null)
            {
                string key = group.Name;
                if (alreadyRegisteredGroupsHash.ContainsKey(key))
                {
                    result = false;
                    break;
                }
                alreadyRegisteredGroupsHash[key] = key;
                group = group.ParentGroup;
            }
            
            return result;
        }

        #endregion
    }
}
