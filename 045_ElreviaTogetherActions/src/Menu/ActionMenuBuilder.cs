using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Elrevia.Together.Actions.Cache;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Actions.Menu
{
    /// <summary>
    /// This class provides a default implementation of IActionMenuBuilder.
    /// 
    /// </summary>
    internal class ActionMenuBuilder : IActionMenuBuilder
    {
        public ActionMenuBuilder()
        {
        }

        private void AddActionsToMenu(  ICollection actions , ActionMenu menu , IActionContext context ) 
        {
            // Tracks the last non-submenu group emitted at this level, so a separator appears only
            // between two different groups and never before the first one.
            HiearchicActionSorter.GroupNode lastGroup = null;

            foreach(  HiearchicActionSorter.Node node in actions ) 
            {
                try 
                {
                    // An exception on one node is traced and skips only that node, so one faulty
                    // action cannot break the whole menu.
                    if( node is HiearchicActionSorter.ActionNode ) 
                    {
                        ActionMenuItem action = ActionMenuItem.CreateMenuItem( ((HiearchicActionSorter.ActionNode)node ).Action , context );
                        menu.AddMenuItem( action );
                    }
                    else if( node is HiearchicActionSorter.GroupNode ) 
                    {
                        HiearchicActionSorter.GroupNode currGroup = (HiearchicActionSorter.GroupNode)node;

                        // A submenu never updates lastGroup, so no separator is placed around a
                        // submenu entry unless an ordinary group came before it.
                        if( lastGroup != null && lastGroup.ID != currGroup.ID ) 
                        {
                            menu.AddMenuItem( ActionMenuItem.CreateSeparator() );
                        }

                        if( currGroup.Group.IsSubmenu )
                        {
                            ActionMenuItem submenuItem = ActionMenuItem.CreateSubmenu( currGroup.Group );
                            menu.AddMenuItem( submenuItem );

                            // Children of a submenu group fill the nested menu and do not touch
                            // the separator state of this level.
                            AddActionsToMenu( currGroup.Children , (ActionMenu)submenuItem.Submenu , context );
                        }
                        else 
                        {
                            // Ordinary groups are flattened into the current menu.
                            AddActionsToMenu( currGroup.Children , menu , context );
                            lastGroup = currGroup;
                        }
                    }
                }
                catch( System.Exception ex ) 
                {
                    DebugMonitor.TraceException( this , ex );
                }
            }
        }

        /// <summary>
        /// Matches actions against the provided context, sorts them hiearchically with respect to
        /// their groups & priorities, and builds a menu composed possibly of IActionMenuItem objects, submenus
        /// and separator objects.
        /// </summary>
        /// <param name="actions">the actions existing in the registry.</param>
        /// <param name="context">the context for which we build the menu.</param>
        /// <returns>the menu made of IActionMenuItem objects, submenus and separators.</returns>
        public IActionMenu BuildMenu( IActionSet actions , IActionContext context ) 
        {
            List<IAction> applicableActions = new List<IAction>();

            // This assumes the context has a non-null Subject; a context without one throws here.
            string strLanguage = context.Subject.getPropertyValue("$language");
            // Only an exact match on "cpp" counts; a null or empty language means the C++ filter
            // is off.
            bool bIsCppLanguage = (strLanguage != null && strLanguage.Length>0) ? "cpp".Equals(strLanguage) : false;

            for ( int i = 0 ; i < actions.Count ; i++ )
            {
                IAction action = actions[ i ];
                // QA actions are not offered for C++ elements, so they are filtered out.
                if ( bIsCppLanguage && action.Id.StartsWith("$qa_") )
                {
                    continue;
                }

                // Applicability is checked before sorting, so groups that end up with no
                // applicable actions never get a node and add no separators.
                if ( IsApplicable( action , context ) ) 
                {
                    applicableActions.Add( action );
                }
            }

            IActionMenu root = new ActionMenu();

            AddActionsToMenu( HiearchicActionSorter.Sort( applicableActions , context ) , (ActionMenu)root , context );

            return root;
        }


        private bool IsApplicable( IAction action , IActionContext context ) 
        {
            bool result = false;

            try 
            {
                // All three checks must pass; the registry cast assumes the registered
                // implementation is ActionRegistry.
                if( action != null && action.IsApplicable( context ) && ((ActionRegistry)ActionsAccess.ActionRegistry).CheckVisibilityConstraints( action , context ) ) 
                {
                    IActionUIDescriptor uiDescriptor = action.GetUIDescriptor( context );

                    if( uiDescriptor != null && uiDescriptor.Visible ) 
                    {
                        // A "$groupName" parameter restricts the menu to actions whose immediate
                        // group has exactly that name; parent groups do not match.
                        string strGroupAllowed = (string)context.GetParameter( "$groupName" );

                        result = strGroupAllowed == null || strGroupAllowed == uiDescriptor.ActionGroup.Name;
                    }
                }
            }
            catch( System.Exception ex ) 
            {
                DebugMonitor.TraceException( this , ex );
            }

            return result;
        }

        /// <summary>
        /// This method is a shortcut of BuildMenu( IActionSet actions , IActionContext context ) 
        /// which constructs an internal list of actions by searching the registry before 
        /// forwarding the call.
        /// </summary>
        /// <param name="context">the context in which the actions will be executed</param>
        /// <returns>the areate menu composed by the actions applicable.</returns>
        public IActionMenu BuildMenu( IActionContext context ) 
        {
            // The registry's set of the context's actions; BuildMenu filters them again.
            return BuildMenu( ActionsAccess.ActionRegistry.GetActions( context ) , context );
        }

        /// <summary>
        /// Returns the top level group that belongs to the root group hierarchy parent.
        /// </summary>
        /// <param name="action">the action to search for.</param>
        /// <param name="context">the context, which holds the subject, the use area, etc.</param>
        /// <returns>the top level group</returns>
        private IActionGroup GetTopLevelGroup ( IAction action , IActionContext context )
        {
            IActionGroup group =  action.GetUIDescriptor( context ).ActionGroup;
            if( group != null ) 
            {
                // Walks up to the root of the chain; a cycle in ParentGroup would never end.
                for( IActionGroup parentGroup = group.ParentGroup ; parentGroup != null ; parentGroup = parentGroup.ParentGroup )
                {
                    group = parentGroup;
                }
            }
            return group;
        }

        /// <summary>
        /// Scans the action's hierarchy and retrieves the first parent group named submenu.
        /// </summary>
        /// <param name="action">the action to search for.</param>
        /// <param name="context">the context, which holds the subject, the use area, etc.</param>
        /// <returns>the first parent group named submenu</returns>
        private IActionGroup GetSubmenuGroup( IAction action , IActionContext context ) 
        {
            IActionGroup group =  action.GetUIDescriptor( context ).ActionGroup;
            IActionGroup submenuGroup = null;

            while( group != null ) 
            {
                if( group.IsSubmenu ) 
                {
                    submenuGroup = group;
                    break;
                }
                group = group.ParentGroup;
            }
            return submenuGroup;
        }

        private IActionGroup GetTopLevelGroupWithMaxPriority( IAction action , IActionContext context )
        {
            IActionGroup  childGroup =  action.GetUIDescriptor( context ).ActionGroup;
            IActionGroup result = childGroup;
            IActionGroup topGroupWithMaxPriority = null;

            while( childGroup != null ) 
            {
                // Returns the group just below the first submenu ancestor, or the action's own
                // group when that group is itself a submenu; the result is null when no submenu
                // exists in the chain.
                if( childGroup.IsSubmenu ) 
                {
                    topGroupWithMaxPriority = result;
                    break;
                }
                result = childGroup;
                childGroup = childGroup.ParentGroup;
            }
            return topGroupWithMaxPriority;
         }
    }
}
