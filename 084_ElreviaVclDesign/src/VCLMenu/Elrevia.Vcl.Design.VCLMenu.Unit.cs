/*
 * Helpers for the menu designer. ContainsItem walks a menu item tree depth-first, and the two
 * Contains overloads use it to test one menu or to find which of an owner's menus holds an item.
 * ContainsItemInDesigner runs the same walk over the designer's item lists instead; on a match it
 * selects the item and makes visible each designer on the way down to it. CurrentContainer is
 * shared static state, set to null at type initialisation and by ClearContainer.
 */
namespace Elrevia.Vcl.Design.VCLMenu
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.DesignInterfaces;
    using Elrevia.Vcl.Design.VCLMenuDesigner;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    
    public class Unit
    {
        [TResourceKeyStringAttribute]
        public const string SDefaultCaption = "Elrevia.Vcl.Design.VCLMenu:SDefaultCaption";
        /// <summary>
        /// A single static slot shared by all callers; null means there is no current container.
        /// </summary>
        internal static Elrevia.Vcl.Design.VCLMenuDesigner.IContainerControl CurrentContainer = null;
        
        /// <summary>
        /// Starts with no current container.
        /// </summary>
        static Unit()
        {
            ClearContainer();
        }
        
        /// <summary>
        /// Depth-first search of the whole subtree below the parent. The parent itself is not
        /// compared.
        /// </summary>
        internal static bool ContainsItem(Elrevia.Vcl.Menus.TMenuItem parent, Elrevia.Vcl.Menus.TMenuItem target)
        {
            // Example: for Items containing File containing Open, a search for Open compares File,
            // recurses into File and finds Open there. A search for Items itself returns false,
            // because the root is never compared.
            bool result = false;
            int last = parent.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                Elrevia.Vcl.Menus.TMenuItem child = parent[i];
                if (object.Equals(child, target))
                {
                    result = true;
                    break;
                }
                // Stops at the first subtree that holds the target; later siblings are not
                // visited.
                result = ContainsItem(child, target);
                if (result)
                {
                    break;
                }
            }
            return result;
        }
        
        public static bool Contains(Elrevia.Vcl.Menus.TMenu Menu, Elrevia.Vcl.Menus.TMenuItem MenuItem)
        {
            return ContainsItem(Menu.Items, MenuItem);
        }
        
        /// <summary>
        /// Returns the first TMenu among the owner's components whose tree holds the item, or null
        /// if none does.
        /// </summary>
        public static Elrevia.Vcl.Menus.TMenu Contains(System.ComponentModel.Component Owner, Elrevia.Vcl.Menus.TMenuItem MenuItem)
        {
            Elrevia.Vcl.Menus.TMenu result = null;
            // Components are visited in the owner's order; those that are not TMenu are skipped.
            int last = Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(Owner) - 1;
            for (int i = 0; i <= last; i++)
            {
                System.ComponentModel.Component component = Elrevia.Vcl.Classes.TComponentHelper.get_Components(Owner, i);
                if ((component as Elrevia.Vcl.Menus.TMenu) != null && Contains((component as Elrevia.Vcl.Menus.TMenu), MenuItem))
                {
                    result = (Elrevia.Vcl.Menus.TMenu)component;
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// This is a search with side effects. On a match it shows the item's designer and selects
        /// the item. Each designer on the path to the match is also made visible.
        /// </summary>
        internal static bool ContainsItemInDesigner(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItemList items, Elrevia.Vcl.Menus.TMenuItem menuItem)
        {
            bool result = false;
            int last = items.Count() - 1;
            for (int i = 0; i <= last; i++)
            {
                Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem item = items[i];
                if (item.Designer == null)
                {
                    // Every designer item is expected to have a designer; this assertion reports
                    // one that has none before it is used below.
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenu.pas", 482);
                }
                object supported;
                bool isMenuItem = Elrevia.Vcl.Units.SysUtils.Supports(item, typeof(IVCLWin32MenuItem).TypeHandle, out supported);
                IVCLWin32MenuItem win32Item = supported as IVCLWin32MenuItem;
                // Items that are not IVCLWin32MenuItem are skipped, and so are their submenus.
                if (isMenuItem)
                {
                    if (object.Equals(menuItem, win32Item.MenuItem))
                    {
                        // Only the designer of the matching item is given the selection; its
                        // ancestors are just made visible.
                        item.Designer.Visible = true;
                        item.Designer.SelectedItem = item;
                        result = true;
                        break;
                    }
                    if (item.SubMenuDesigner != null)
                    {
                        // The submenu's designer list is searched recursively. As the recursion
                        // unwinds after a match, each enclosing designer is made visible, from the
                        // innermost outward: for File then Open, Open's designer is shown and
                        // selected first, then File's designer is shown.
                        result = ContainsItemInDesigner(item.SubMenuDesigner.Items, menuItem);
                        if (result)
                        {
                            item.Designer.Visible = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        
        public static void ClearContainer()
        {
            // Called by the static constructor, so the slot starts out null.
            CurrentContainer = null;
        }
    }
}
