using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ActnMenus
{
    // What the menu bars call and no file held, written from their callers: the selection, the
    // popup class, a click in the menu loop, the item under the mouse, the expand timer; the
    // unit's hook message and the menus' AnimateWindow flags.

    public partial class TCustomActionMenuBar
    {
        /// <summary>The item whose control is selected on this bar, else null.</summary>
        protected internal TActionClientItem GetSelected()
        {
            for (TActionClientItem Item = FindFirstVisibleItem(); Item != null; Item = FindNextVisibleItem(Item))
                if (Item.Control.Selected) return Item;
            return null;
        }

        /// <summary>The popup class the manager's style names for this bar, else the plain popup.</summary>
        protected internal virtual TCustomActionPopupMenu.TPopupMenuClass GetPopupClass()
        {
            return StyleEx != null ? StyleEx.GetPopupClass(this) : TCustomActionPopupMenu.TPopupMenuClass.Instance;
        }

        /// <summary>
        /// An item clicked in the menu loop: one with sub-items opens them as a popup (none is chosen);
        /// one with an action that may run is chosen: the popups close and the loop ends, and the root
        /// menu runs its action (TrackMenu).
        /// </summary>
        protected internal virtual TActionClientItem DoItemClicked(TCustomActionControl AnItem)
        {
            if (AnItem == null || AnItem.ActionClient == null) return null;
            TActionClientItem Item = AnItem.ActionClient;
            if (Item.HasItems && (AnItem.Enabled || DesignMode)) {
                if (Item.ChildActionBar == null && AnItem.ActionBar is TCustomActionMenuBar Owner) CreatePopup(Owner, AnItem);
                return null;
            }
            if (Item.Action == null || !AnItem.Enabled) return null;
            RootMenu.ClearSubMenus();
            RootMenu.FInMenuLoop = false;
            return Item;
        }

        /// <summary>The action control under a mouse message's point, on the top popup first, down to the root menu; else null.</summary>
        protected internal TCustomActionControl GetMouseHoverItem(tagMSG Msg)
        {
            if (RootMenu == null || RootMenu.PopupStack == null) return null;
            for (int I = RootMenu.PopupStack.Count() - 1; I >= 0; I--) {
                TCustomActionMenuBar Menu = RootMenu.PopupStack.List[I] as TCustomActionMenuBar;
                if (Menu == null || !Menu.Visible) continue;
                TControl Control = Menu.ControlAtPos(Menu.ScreenToClient(Msg.pt), false, true);
                if (Control is TCustomActionControl) return (TCustomActionControl)Control;
            }
            return null;
        }

        /// <summary>The expand timer ran out over an expandable popup: it shows its unused items.</summary>
        protected internal void ExpandTimer(object Sender)
        {
            FExpandTimer.Enabled = false;
            TCustomActionMenuBar Top = FPopupStack == null ? null : FPopupStack.Peek();
            if (Top != null && Top.Expandable && !Top.Expanded) Top.Expand(false);
        }
    }

    public partial class TCustomActionMainMenuBar
    {
        /// <summary>Alt went down or up on its own (WMSysKeyDown/Up): the next SC_KEYMENU selects no first item.</summary>
        internal bool ea;
    }

    /// <summary>The AnimateWindow flags of a popup's show or hide (AW_HIDE), unfold (down, up), slide and fade.</summary>
    internal static class AnimateFlags
    {
        public static readonly int[] ShowFlags = { 0x10000, 0 };
        public static readonly int[] UnfoldFlags = { 0x4 | 0x1, 0x8 | 0x1 };
        public static readonly int[] SlideFlags = { 0x40000 | 0x4, 0x40000 | 0x8 };
        public static readonly int[] FadeFlags = { 0x80000, 0x80000 };
    }

    public partial class Unit
    {
        /// <summary>The message a call-window hook is handed (CWPSTRUCT).</summary>
        internal struct v
        {
            public tagCWPSTRUCT Msg;
        }

        /// <summary>The menu bar in its menu loop, else null (the hook closes a popup when its application is deactivated).</summary>
        public static TCustomActionMenuBar ActiveMenuBar
        {
            get => FActiveMenu;
            set => FActiveMenu = value;
        }

        /// <summary>
        /// A window's size (WM_SIZE) or the active MDI child (WM_MDIACTIVATE) changed: each main menu
        /// bar on that child's MDI frame shows the child's buttons while it is maximized, drops them
        /// when it is not, and refreshes its window list.
        /// </summary>
        internal static void a(ref v HookMessage)
        {
            if (FMenuList == null) return;
            TCustomForm Child = Elrevia.Vcl.Controls.Unit.FindControl(HookMessage.Msg.hwnd) as TCustomForm;
            for (int I = 0; I < FMenuList.Count; I++) {
                TCustomActionMainMenuBar Bar = FMenuList[I] as TCustomActionMainMenuBar;
                if (Bar == null || Bar.FParentForm == null || Bar.FParentForm.FormStyle != TFormStyle.fsMDIForm) continue;
                if (Child != null && Child.FormStyle == TFormStyle.fsMDIChild) {
                    if (Child.WindowState == TWindowState.wsMaximized) Bar.MDIChildMaximized(Child); else Bar.MDIChildRestored();
                }
                Bar.RefreshMDIMenu();
            }
        }
    }
}

namespace Elrevia.Vcl.ActnMan
{
    public partial class TCustomActionBar
    {
        /// <summary>The first of the items, shown or not; null without items.</summary>
        public TActionClientItem FindFirst() => ItemCount() > 0 ? Items[0] : null;

        /// <summary>The last of the items, shown or not; null without items.</summary>
        public TActionClientItem FindLast() => ItemCount() > 0 ? Items[Items.Count - 1] : null;

        /// <summary>The last item that is shown, or null.</summary>
        public TActionClientItem FindLastVisibleItem() => FindPreviousVisibleItem(null);

        /// <summary>The number of items.</summary>
        public int ItemCount() => HasItems ? Items.Count : 0;

        /// <summary>The shown item after AClient; past the last, the first when Wrap.</summary>
        public TActionClientItem FindNext(TActionClientItem AClient, bool Wrap)
        {
            TActionClientItem Result = FindNextVisibleItem(AClient);
            return Result == null && Wrap ? FindFirstVisibleItem() : Result;
        }

        /// <summary>The shown item before AClient; before the first, the last when Wrap.</summary>
        public TActionClientItem FindPrevious(TActionClientItem AClient, bool Wrap)
        {
            TActionClientItem Result = FindPreviousVisibleItem(AClient);
            return Result == null && Wrap ? FindLastVisibleItem() : Result;
        }

        /// <summary>The shown item whose caption's accelerator (the letter after '&amp;') is the key, else null.</summary>
        public TActionClientItem FindAccelItem(ushort Accel)
        {
            for (TActionClientItem Item = FindFirstVisibleItem(); Item != null; Item = FindNextVisibleItem(Item))
                if (Elrevia.Vcl.Forms.Unit.IsAccel(Accel, Item.Caption)) return Item;
            return null;
        }

        /// <summary>The control of the item whose caption, without its '&amp;', is ACaption; else null.</summary>
        public TCustomActionControl FindItemCaption(string ACaption)
        {
            for (int I = 0; I < ItemCount(); I++)
                if (Items[I].Control != null && string.Equals(Elrevia.Vcl.Menus.Unit.StripHotkey(Items[I].Caption), Elrevia.Vcl.Menus.Unit.StripHotkey(ACaption), System.StringComparison.OrdinalIgnoreCase))
                    return Items[I].Control;
            return null;
        }

        /// <summary>The width of the client's background banner on that edge (blLeftBanner, blRightBanner), else 0.</summary>
        public int GetBannerWidth(TBarEdge BannerEdge)
        {
            if (FActionClient == null || !FActionClient.HasBackground()) return 0;
            TBackgroundLayout Layout = FActionClient.BackgroundLayout;
            bool OnEdge = (Layout == TBackgroundLayout.blLeftBanner && BannerEdge != TBarEdge.beRight)
                || (Layout == TBackgroundLayout.blRightBanner && BannerEdge != TBarEdge.beLeft);
            return OnEdge ? FActionClient.fBackground.Width : 0;
        }
    }
}
