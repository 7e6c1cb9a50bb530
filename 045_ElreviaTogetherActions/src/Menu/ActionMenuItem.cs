/*
 * Represents one entry of an ActionMenu as one of three kinds (item, separator or submenu),
 * created only through the static factories so each kind gets just the fields it uses. An item
 * keeps its action, its context and a UI descriptor fetched once at construction. A submenu keeps
 * its group and an empty ActionMenu that ActionMenuBuilder fills. The properties answer per kind,
 * and a click on an item checks CanApply again before running the action as an undoable action.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Together.InternalAPI.Util;
using ActionsAccess=Elrevia.Together.OpenAPI3.Actions.ActionsAccess;
using ActionUIResource=Elrevia.Together.OpenAPI3.Actions.ActionUIResource;
using IAction=Elrevia.Together.OpenAPI3.Actions.IAction;
using IActionContext=Elrevia.Together.OpenAPI3.Actions.IActionContext;
using IActionGroup=Elrevia.Together.OpenAPI3.Actions.IActionGroup;
using IActionUIDescriptor=Elrevia.Together.OpenAPI3.Actions.IActionUIDescriptor;
using IActionMenuItem=Elrevia.Together.OpenAPI3.Actions.Menu.IActionMenuItem;

namespace Elrevia.Together.Actions.Menu
{
    internal class ActionMenuItem : IActionMenuItem
    {
        public enum MenuItemKind : int { Item = 0 , Separator , Submenu }
        
        private IAction m_action;
        private IActionContext m_context;
        private MenuItemKind m_kind;
        private ActionMenu m_submenu;
        private IActionGroup m_group;
        private IActionUIDescriptor m_uiDescriptor;
        
        /// <summary>
        /// The context is stored and used again for Enabled, ShortcutCode and the click.
        /// </summary>
        public static ActionMenuItem CreateMenuItem ( IAction action , IActionContext context ) 
        {
            return new ActionMenuItem ( MenuItemKind.Item , action , null , context );
        }

        /// <summary>
        /// Separators carry no action, group or context, so the members that would need one return
        /// their defaults.
        /// </summary>
        public static ActionMenuItem CreateSeparator() 
        {
            return new ActionMenuItem ( MenuItemKind.Separator , null , null , null );
        }

        public static ActionMenuItem CreateSubmenu( IActionGroup group ) 
        {
            return new ActionMenuItem ( MenuItemKind.Submenu , null , group , null );
        }

        private ActionMenuItem( MenuItemKind kind , IAction action, IActionGroup group , IActionContext context) 
        {
            m_kind = kind;
            m_action = action;
            m_context = context;
            m_group = group;

            if( kind == MenuItemKind.Item ) 
            {
                // Fetched only once here, so Caption, Icon and Checked reflect the descriptor for
                // this context as it was when the item was built.
                m_uiDescriptor = action.GetUIDescriptor( context );
            }

            if(kind == MenuItemKind.Submenu) {
                // Only submenu items get a child menu; for the other kinds Submenu stays null.
                m_submenu = new ActionMenu();
            }

        }

        public bool IsSeparator 
        {
            get
            {
                return m_kind == MenuItemKind.Separator;
            }
        }

        public string Caption 
        {
            get
            {
                string result = null;
                switch(m_kind) 
                {
                    case MenuItemKind.Item :
                            result = m_uiDescriptor.GetUIResourceText(ActionUIResource.MenuCaption );
                        break;
                    case MenuItemKind.Separator :
                            // A caption of "-" is what Windows Forms menus treat as a separator
                            // line.
                            result = "-";
                        break;
                    case MenuItemKind.Submenu :
                            result = m_group.Caption;
                        break;
                }
                return result;
            }
        }

        public System.Drawing.Image Icon 
        {
            get
            {
                System.Drawing.Image result = null;
                if( m_kind == MenuItemKind.Item ) 
                {
                    result = m_uiDescriptor.GetUIResourceImage( ActionUIResource.MenuImage );
                }
                return result;
            }
        }

        public int ShortcutCode 
        {
            get
            {
                int result = 0;
                if( m_kind == MenuItemKind.Item ) 
                {
                    // Unlike Caption and Icon, the shortcut is read from a fresh descriptor on
                    // every call.
                    result = m_action.GetUIDescriptor( m_context ).ShortcutCode;
                }
                return result;
            }
        }

        public EventHandler EventHandler
        {
            get
            {
                EventHandler result = null;
                if( m_kind == MenuItemKind.Item ) 
                {
                    // Each read creates a new delegate; only items respond to clicks, so
                    // separators and submenus get null.
                    result = new EventHandler( handleClick );
                }
                return result;
            }
        }

        public IAction Action 
        {
            get
            {
                return m_action;
            }
        }

        public bool Enabled 
        {
            get
            {
                // Separators and submenus always report enabled; items ask the action against the
                // stored context on every read.
                bool result = true;
                if( m_kind == MenuItemKind.Item ) 
                {
                    result = m_action.CanApply( m_context );
                }
                return result;
            }
        }

        public bool Checked 
        {
            get
            {
                return m_uiDescriptor.Checked;
            }
        }

        public bool IsSubmenu 
        {
            get
            {
                return m_kind == MenuItemKind.Submenu;
            }
        }

        public Elrevia.Together.OpenAPI3.Actions.Menu.IActionMenu Submenu 
        {
            get
            {
                return m_submenu;
            }
        }

        private void handleClick( object sender , EventArgs evt ) 
        {
            // The check is repeated at click time, since the action's state may have changed after
            // the menu was built.
            if ( ( m_kind == MenuItemKind.Item ) && m_action.CanApply( m_context ) )
            {
                // The action runs with the context the creator derives from m_context, not with
                // the stored context itself.
                ActionsUtil.ExecuteUndoableAction( m_action , ActionsAccess.ContextCreator.CreateContext(m_context ) );
            }
        }

        public void AddSubmenuItem( IActionMenuItem item ) 
        {
            // Valid only for submenu items; for the other kinds m_submenu is never created.
            m_submenu.AddMenuItem( item );
        }
    }
}
