/*
 * Shows a standard popup menu as an XP-style action bar. TPopupActionBar.Popup builds a temporary
 * TCustomActionPopupMenuEx, registers it with its own action manager, and copies the top level of
 * its menu items into action client items through LoadMenu. Submenus are loaded lazily: LoadMenu
 * gives each visible parent item one empty placeholder child, and DoPopup replaces that
 * placeholder with the real items when the submenu opens. Plain menu items are wrapped in
 * TMenuAction, whose Execute forwards to the item's OnClick. The temporary bar is freed when Popup
 * finishes.
 */
namespace Elrevia.Vcl.ActnPopup
{
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.ActnMan;
    using Elrevia.Vcl.ActnMenus;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.XPActnCtrls;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class TCustomActionPopupMenuEx : TXPStylePopupMenu
    {
        /// <summary>
        /// Set by TPopupActionBar.Popup before LoadMenu runs, because LoadMenu registers the
        /// actions it creates with this owner's FActionManager.
        /// </summary>
        internal TPopupActionBar PopupActionBar;

        public TCustomActionPopupMenuEx(Component AOwner) : base(AOwner)
        {
        }

        protected internal override void DoPopup(TCustomActionControl Item)
        {
            base.DoPopup(Item);
            // Only a placeholder child has a Tag that is not a TMenuItem, so a submenu that is
            // already loaded is left alone.
            if (!(Item.ActionClient.Items[0].Tag is TMenuItem))
            {
                // The menu item's OnClick runs before its children are read, so any items that
                // handler adds are included in the load.
                if ((Item.ActionClient.Tag as TMenuItem).get_OnClick() != null)
                {
                    (Item.ActionClient.Tag as TMenuItem).get_OnClick()(Item.ActionClient.Tag as TMenuItem);
                }
                // Removes the placeholder added by LoadMenu before the real children are added.
                Item.ActionClient.Items.Clear();
                this.LoadMenu(Item.ActionClient.Items, Item.ActionClient.Tag as TMenuItem);
            }
        }

        protected internal override void ExecAction(TContainedAction Action)
        {
            // The Action argument is not used. The selected item's Tag holds the source TMenuItem,
            // and its Command id is posted to the popup list's window.
            Windows.Unit.PostMessage(Menus.Unit.PopupList.Window, 0x111, (int) (this.FSelectedItem.Tag as TMenuItem).Command, 0);
        }

        /// <summary>
        /// Returns the same class that TXPStyleActionBars.GetPopupClass gives for bars that are not
        /// toolbars.
        /// </summary>
        [return: Elrevia.Delphi.TAliasType(typeof(TCustomPopupClass))]
        protected internal override TCustomActionPopupMenu.TPopupMenuClass GetPopupClass()
        {
            return TXPStylePopupMenu.cf.hh;
        }

        /// <summary>
        /// Adds one client item per entry of AMenu and stores the TMenuItem in Tag so that DoPopup
        /// and ExecAction can find it again. Only one level is loaded at a time.
        /// </summary>
        public void LoadMenu(TActionClients Clients, TMenuItem AMenu)
        {
            TActionClientItem item;
            // Captions are taken as they stand from the menu items, whose hotkeys Popup has
            // already reworked with RethinkHotkeys.
            Clients.AutoHotKeys = false;
            for (int i = 0; i <= (AMenu.Count - 1); i++)
            {
                item = Clients.Add();
                item.Caption = AMenu[i].Caption;
                item.Tag = AMenu[i];
                item.Action = AMenu[i].Action as TContainedAction;
                // A visible item with children gets a single empty child so that it shows as a
                // submenu. DoPopup fills it in later.
                if ((AMenu[i].Count > 0) && AMenu[i].Visible)
                {
                    item.Items.Add();
                }
                else if ((AMenu[i].Caption != "") && (AMenu[i].Action == null) && (AMenu[i].Caption != "-"))
                {
                    item.Action = new TMenuAction(this, AMenu[i]);
                    item.Action.ActionList = this.PopupActionBar.FActionManager;
                    item.Action.Tag = AMenu[i].Tag;
                    (item.Action as TCustomAction).ImageIndex = AMenu[i].ImageIndex;
                    (item.Action as TCustomAction).Visible = AMenu[i].Visible;
                    (item.Action as TCustomAction).Checked = AMenu[i].Checked;
                    (item.Action as TCustomAction).Caption = AMenu[i].Caption;
                    (item.Action as TCustomAction).ShortCut = AMenu[i].ShortCut;
                    (item.Action as TCustomAction).Enabled = AMenu[i].Enabled;
                    item.ImageIndex = AMenu[i].ImageIndex;
                    item.ShortCut = AMenu[i].ShortCut;
                }
                // These properties are copied for every item, including separators and submenu
                // parents.
                item.Caption = AMenu[i].Caption;
                item.ShortCut = AMenu[i].ShortCut;
                item.HelpContext = AMenu[i].HelpContext;
                item.ImageIndex = AMenu[i].ImageIndex;
                item.Visible = AMenu[i].Visible;
            }
        }

        protected internal new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }
    }

    /// <summary>
    /// A TPopupMenu whose Popup shows its items through an XP-style action bar instead of the
    /// native menu.
    /// </summary>
    public class TPopupActionBar : TPopupMenu
    {
        internal TCustomActionPopupMenuEx FPopupActionBar;
        internal TCustomActionManager FActionManager;
        internal TGetControlClassEvent FOnGetControlClass;

        /// <summary>
        /// FPopupActionBar is set only between creation and the finally block in Popup, so this is
        /// true only while a popup is being shown.
        /// </summary>
        internal bool GetMenuActive()
        {
            return (this.FPopupActionBar != null);
        }

        public TPopupActionBar(Component AOwner) : base(AOwner)
        {
            // The action manager is owned by this component and outlives each temporary popup bar.
            // Only its ActionBars list is reset on each popup.
            this.FActionManager = new TActionManager(this);
            this.FActionManager.Style = XPStyleActnCtrls.Unit.XPStyle;
        }

        public override void Popup(int X, int Y)
        {
            // While a popup is already showing, further calls do nothing.
            if (this.FPopupActionBar == null)
            {
                base.SetPopupPoint(Types.Unit.Point(X, Y));
                // OnPopup handlers and the hotkey and line clean-up run on the menu items before
                // they are copied, so any changes they make are shown.
                this.DoPopup(this);
                base.Items.RethinkHotkeys();
                base.Items.RethinkLines();
                // Created without an owner and always freed in the finally block, even when
                // loading or showing throws.
                this.FPopupActionBar = new TCustomActionPopupMenuEx(null);
                try
                {
                    this.FActionManager.ActionBars.Clear();
                    this.FPopupActionBar.Designable = false;
                    this.FPopupActionBar.AnimationStyle = TAnimationStyle.asNone;
                    // Must be set before LoadMenu, which reads FActionManager through this
                    // reference.
                    this.FPopupActionBar.PopupActionBar = this;
                    this.FPopupActionBar.set_OnGetControlClass(this.FOnGetControlClass);
                    this.FActionManager.Images = base.Images;
                    TActionBarItem item = this.FActionManager.ActionBars.Add();
                    item.ActionBar = this.FPopupActionBar;
                    item.ActionBar.Orientation = TBarOrientation.boTopToBottom;
                    item.AutoSize = false;
                    this.FPopupActionBar.AutoSize = true;
                    // Thrown when adding the bar to the action manager left it without a root
                    // ActionClient to load into.
                    if (this.FPopupActionBar.ActionClient == null)
                    {
                        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Unit.sActionManagerNotAssigned, new object[] { TComponentHelper.get_Name(this) });
                    }
                    this.FPopupActionBar.ActionClient.Items.Clear();
                    this.FPopupActionBar.LoadMenu(this.FPopupActionBar.ActionClient.Items, base.Items);
                    this.FPopupActionBar.RecreateControls();
                    this.FPopupActionBar.Popup(X, Y);
                }
                finally
                {
                    // FreeAndNil takes an object reference, so the field goes through a local
                    // variable. The field is left null afterwards, which clears MenuActive.
                    object obj2 = this.FPopupActionBar;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref obj2);
                    this.FPopupActionBar = obj2 as TCustomActionPopupMenuEx;
                }
            }
        }

        [Browsable(false)]
        public bool MenuActive
        {
            get
            {
                return this.GetMenuActive();
            }
        }

        [Browsable(true)]
        public TCustomActionPopupMenuEx PopupMenu
        {
            get
            {
                return this.FPopupActionBar;
            }
            set
            {
                this.FPopupActionBar = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetControlClassEvent get_OnGetControlClass()
        {
            return this.FOnGetControlClass;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetControlClass(TGetControlClassEvent Value)
        {
            this.FOnGetControlClass = Value;
        }

        /// <summary>
        /// The event holds only one handler: add replaces it, and remove clears it only when the
        /// given delegate is the current one.
        /// </summary>
        public event TGetControlClassEvent OnGetControlClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetControlClass(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) this.get_OnGetControlClass() == (object) value)
                {
                    this.set_OnGetControlClass(null);
                }
            }
        }
    }

    /// <summary>
    /// Action created by LoadMenu for a menu item that has no action of its own.
    /// </summary>
    internal class TMenuAction : TCustomAction
    {
        internal TMenuItem FMenuItem;

        public TMenuAction(Component AOwner, TMenuItem AMenuItem) : base(AOwner)
        {
            this.FMenuItem = AMenuItem;
        }

        /// <summary>
        /// Always reports success. It calls the wrapped item's OnClick when both the item and its
        /// handler are set, and does nothing otherwise.
        /// </summary>
        public override bool Execute()
        {
            bool flag = true;
            if ((this.FMenuItem != null) && (this.FMenuItem.get_OnClick() != null))
            {
                this.FMenuItem.get_OnClick()(this.FMenuItem);
            }
            return flag;
        }
    }
}
