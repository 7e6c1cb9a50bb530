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

    /// <summary>
    /// Maps each kind of action bar and item to the XP-style class that draws it; the action
    /// manager asks this style for its classes.
    /// </summary>
    public class TXPStyleActionBars : TActionBarStyleEx
    {
        [return: Elrevia.Delphi.TAliasType(typeof(TCustomColorMapClass))]
        public override TCustomActionBarColorMap.MetaTCustomActionBarColorMap GetColorMapClass(TCustomActionBar ActionBar)
        {
            return TXPColorMap.MetaTXPColorMap.Instance;
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomActionControlClass))]
        public override TCustomActionControl.MetaTCustomActionControl GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem)
        {
            // Toolbar checks come first; an item with children becomes a drop-down button, a list
            // action becomes a combo control, and any other item becomes a plain button.
            if (ActionBar is TCustomActionToolBar)
            {
                if (AnItem.HasItems)
                {
                    return TXPStyleDropDownBtn.MetaTXPStyleDropDownBtn.Instance;
                }
                if ((AnItem.Action is TStaticListAction) || (AnItem.Action is TVirtualListAction))
                {
                    return TCustomComboControl.MetaTCustomComboControl.Instance;
                }
                return TXPStyleButton.MetaTXPStyleButton.Instance;
            }
            if (ActionBar is TCustomActionMainMenuBar)
            {
                return TXPStyleMenuButton.MetaTXPStyleMenuButton.Instance;
            }
            // On a customize toolbar, only items whose parent is the root menu's AdditionalItem
            // become add/remove items. With no root menu, every item is an ordinary menu item.
            if (ActionBar is TCustomizeActionToolBar)
            {
                TCustomizeActionToolBar bar = (TCustomizeActionToolBar) ActionBar;
                // The cast through "as" yields null when RootMenu is not a
                // TCustomizeActionToolBar, so the AdditionalItem read would then throw.
                if ((bar.RootMenu == null) || !object.Equals(AnItem.ParentItem, (bar.RootMenu as TCustomizeActionToolBar).AdditionalItem))
                {
                    return TXPStyleMenuItem.MetaTXPStyleMenuItem.Instance;
                }
                return TXPStyleAddRemoveItem.MetaTXPStyleAddRemoveItem.Instance;
            }
            if (ActionBar is TCustomActionPopupMenu)
            {
                return TXPStyleMenuItem.MetaTXPStyleMenuItem.Instance;
            }
            // Bar types not matched above fall back to a plain XP button.
            return TXPStyleButton.MetaTXPStyleButton.Instance;
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomAddRemoveItemClass))]
        public override TCustomAddRemoveItem.MetaTCustomAddRemoveItem GetAddRemoveItemClass(TCustomActionBar ActionBar)
        {
            return TXPStyleAddRemoveItem.MetaTXPStyleAddRemoveItem.Instance;
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomPopupClass))]
        public override TCustomActionPopupMenu.MetaTCustomActionPopupMenu GetPopupClass(TCustomActionBar ActionBar)
        {
            // Toolbars get the customize popup so their drop-downs can offer customization; every
            // other bar gets the plain XP popup.
            if (ActionBar is TCustomActionToolBar)
            {
                return TXPStyleCustomizePopup.MetaTXPStyleCustomizePopup.Instance;
            }
            return TXPStylePopupMenu.MetaTXPStylePopupMenu.Instance;
        }

        public override string GetStyleName()
        {
            return "XP Style";
        }

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomToolScrollBtnClass))]
        public override TCustomToolScrollBtn.MetaTCustomToolScrollBtn GetScrollBtnClass()
        {
            return TXPStyleToolScrollBtn.MetaTXPStyleToolScrollBtn.Instance;
        }
    }
}
