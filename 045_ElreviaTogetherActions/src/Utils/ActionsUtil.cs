using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.Core.UI;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Actions.Utils
{
    /// <summary>
    /// Utility class to allow selecting a given toolbox and building a menu in a standard way
    /// by passing the IActionContext. If an action is not applicable,
    /// a menu will not be built.
    /// </summary>
    public class ActionsUtil
    {
        /// <summary>
        /// Sets the selected toolbox basing on a given node (used internally when invoking the action without user's
        /// interaction - a menu is not used).
        /// </summary>
        /// <param name="nRefColId">the ID of the element, for which the toolbox pane should be opened.</param>
        public static void SelectToolboxPanel(int nRefColId)
        {
            // If the element is not found, the selected pane is set to null.
            IToolboxPane toBeSelected = null;
            Element toBeUsed = ModelAccess.getInstance().findElement(nRefColId);
            if (toBeUsed != null)
            {
                String metaClass = toBeUsed.getUniqueName().getMetaclass();
                // The pane is looked up by the element's metaclass, so elements of the same type
                // share a palette.
                toBeSelected = ActionsAccess.ToolboxManager.FindPane(metaClass);
            }
            ActionsAccess.ToolboxManager.SelectedPane = toBeSelected;
        }

        /// <summary>
        /// <p>Builds the menu from <code>IActionContext</code>. The built menu will only have valid items
        /// for the given <code>IActionContext</code>.</p>
        /// <p>Note that this is a support method, and it should not be used in user's code.</p>
        /// </summary>
        /// <param name="objMenu">the menu that will be built</param>
        /// <param name="objContext">the <code>IActionContext</code> that will be used to build the menu</param>
        /// 
        public static void BuildMenu(Menu objMenu, IActionContext objContext)
        {
            // The filtering below happens in two passes. The first pass keeps only usable items
            // and collapses separators. The second pass creates the Windows Forms items.
            IActionMenu BuildMenu = ActionsAccess.MenuBuilder.BuildMenu(objContext);

            // Ensure no separator before first menu item nor after last menu item
            bool bSeparator = true;
            ArrayList alTempItemMenu = new ArrayList();
            for (int i = 0; i < BuildMenu.Count; i++)
            {
                IActionMenuItem item = BuildMenu[i];

                // bSeparator starts true, so a leading separator is dropped and runs of separators
                // collapse to one.
                if (item.IsSeparator && !bSeparator)
                {
                    alTempItemMenu.Add(item);
                    bSeparator = true;
                }
                else if (item.IsSubmenu)
                {
                    IActionMenu itemSm = item.Submenu;
                    // A submenu is kept only if at least one of its actions is applicable. A null
                    // or fully inapplicable submenu is dropped.
                    bool bSmNotInstanciated = true;
                    if (itemSm != null)
                    {
                        for (int j = 0; j < itemSm.Count; j++)
                        {
                            if (itemSm[j].Action != null && itemSm[j].Action.IsApplicable(objContext))
                            {
                                bSmNotInstanciated = false;
                                break;
                            }
                        }
                    }
                    if (!bSmNotInstanciated)
                    {
                        alTempItemMenu.Add(item);
                        bSeparator = false;
                    }
                }
                else if (item.Action != null && item.Action.IsApplicable(objContext))
                {
                    alTempItemMenu.Add(item);
                    bSeparator = false;
                }
            }

            // The kept list can still end in a separator. That separator is skipped here, so the
            // menu never ends with a divider.
            for (int i = 0; i < alTempItemMenu.Count; i++)
            {
                IActionMenuItem item = alTempItemMenu[i] as IActionMenuItem;
                if (item.IsSeparator)
                {
                    if (i != alTempItemMenu.Count - 1) // no separator after last item
                    {
                        VsStyleMenuItem menuItem = new VsStyleMenuItem("-");
                        objMenu.MenuItems.Add(menuItem);
                    }
                }
                else if (item.IsSubmenu)
                {
                    VsStyleMenuItem menuItem = new VsStyleMenuItem(item.Caption);
                    IActionMenu itemSmFiltered = item.Submenu;
                    // A submenu is added only if it is not null, although it already passed the
                    // first filter.
                    if (itemSmFiltered != null)
                    {
                        bool bSeparatorSm = true;
                        for (int j = 0; j < itemSmFiltered.Count; j++)
                        {
                            // Separator handling inside submenus matches the top level, except
                            // that a trailing separator is not removed here.
                            if (itemSmFiltered[j].IsSeparator && !bSeparatorSm)
                            {
                                menuItem.MenuItems.Add(new VsStyleMenuItem("-"));
                                bSeparatorSm = true;
                            }
                            else if (itemSmFiltered[j].Action != null && itemSmFiltered[j].Action.IsApplicable(objContext))
                            {
                                menuItem.MenuItems.Add(CreateMenuItem(itemSmFiltered[j]));
                                bSeparatorSm = false;
                            }

                        }
                        objMenu.MenuItems.Add(menuItem);
                    }
                }
                else
                {
                    objMenu.MenuItems.Add(CreateMenuItem(item));
                }
            }
        }

        /// <summary>
        /// Copies caption, handler, enabled state and shortcut. Only bitmap icons are used.
        /// </summary>
        private static VsStyleMenuItem CreateMenuItem(IActionMenuItem item)
        {
            VsStyleMenuItem menuItem = new VsStyleMenuItem(item.Caption, item.EventHandler);
            menuItem.Enabled = item.Enabled;
            menuItem.ShortcutCode = item.ShortcutCode;
            Bitmap icon = item.Icon as Bitmap;
            if (icon != null)
            {
                // Pure green (0, 255, 0) is treated as the icon's transparent colour. This changes
                // the shared bitmap in place.
                icon.MakeTransparent(Color.FromArgb(0, 255, 0));
                menuItem.Icon = icon;
            }
            return menuItem;
        }
    }
}
