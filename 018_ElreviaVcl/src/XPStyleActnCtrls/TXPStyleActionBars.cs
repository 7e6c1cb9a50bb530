/*
 * Supplies the XP look for action bars by mapping each kind of bar, and each item on it, to the
 * control, popup, color map, add/remove item and scroll button classes to use. GetControlClass
 * checks the bar type in a fixed order and returns the first match, so a bar matching several
 * tests is handled by the earliest. Toolbars pick a control from the item itself: a drop-down
 * button for items with children, a combo control for list actions, and a plain button otherwise.
 * Any bar type not listed falls back to the plain button class.
 */
namespace Elrevia.Vcl.XPStyleActnCtrls
{
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnColorMaps;
    using Elrevia.Vcl.ActnCtrls;
    using Elrevia.Vcl.ActnMan;
    using Elrevia.Vcl.ActnMenus;
    using Elrevia.Vcl.ListActns;
    using Elrevia.Vcl.XPActnCtrls;
    using System;

    public class TXPStyleActionBars : TActionBarStyleEx
    {
        [return: Elrevia.Delphi.TAliasType(typeof(TCustomColorMapClass))]
        public override TCustomActionBarColorMap.bd GetColorMapClass(TCustomActionBar ActionBar)
        {
            return TXPColorMap.cg.hj;
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomActionControlClass))]
        public override TCustomActionControl.aw GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem)
        {
            // Order matters: HasItems is tested before the action type, so a list action item that
            // also has children gets the drop-down button.
            if (ActionBar is TCustomActionToolBar)
            {
                if (AnItem.HasItems)
                {
                    return TXPStyleDropDownBtn.ci.hk;
                }
                if ((AnItem.Action is TStaticListAction) || (AnItem.Action is TVirtualListAction))
                {
                    return TCustomComboControl.cc.ln;
                }
                return TXPStyleButton.ch.hj;
            }
            if (ActionBar is TCustomActionMainMenuBar)
            {
                return TXPStyleMenuButton.ce.hg;
            }
            // On a customize toolbar, only items whose parent is the root menu's AdditionalItem
            // become add/remove items. Every other item, including all items when RootMenu is
            // null, is a plain menu item.
            if (ActionBar is TCustomizeActionToolBar)
            {
                TCustomizeActionToolBar bar = (TCustomizeActionToolBar) ActionBar;
                if ((bar.RootMenu == null) || !object.Equals(AnItem.ParentItem, (bar.RootMenu as TCustomizeActionToolBar).AdditionalItem))
                {
                    return TXPStyleMenuItem.cd.hf;
                }
                return TXPStyleAddRemoveItem.ck.hm;
            }
            if (ActionBar is TCustomActionPopupMenu)
            {
                return TXPStyleMenuItem.cd.hf;
            }
            return TXPStyleButton.ch.hj;
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomAddRemoveItemClass))]
        public override TCustomAddRemoveItem.bp GetAddRemoveItemClass(TCustomActionBar ActionBar)
        {
            return TXPStyleAddRemoveItem.ck.hm;
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomPopupClass))]
        public override TCustomActionPopupMenu.TPopupMenuClass GetPopupClass(TCustomActionBar ActionBar)
        {
            // Toolbars open the customize popup class. Every other bar type, including popup
            // menus, uses the plain XP popup class.
            if (ActionBar is TCustomActionToolBar)
            {
                return TXPStyleCustomizePopup.cj.hl;
            }
            return TXPStylePopupMenu.cf.hh;
        }

        public override string GetStyleName()
        {
            // The name under which this style is identified.
            return "XP Style";
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomToolScrollBtnClass))]
        public override TCustomToolScrollBtn.bq GetScrollBtnClass()
        {
            return TXPStyleToolScrollBtn.cl.hn;
        }
    }
}
