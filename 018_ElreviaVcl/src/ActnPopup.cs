/*
 * Shows a TMenuItem tree as an XP-style action-bar popup. TPopupActionBar.Popup creates a
 * temporary TCustomActionPopupMenuEx, attaches it to its own action manager, copies the menu items
 * into it with LoadMenu, shows it, and frees it in a finally block. LoadMenu stores each source
 * TMenuItem in the client item's Tag. DoPopup and ExecAction read that Tag to fill submenus lazily
 * and to route a chosen item back as WM_COMMAND. Items that have a caption but no action get a
 * TMenuItemAction whose Execute calls the item's OnClick. FPopupMenu is non-null only while a
 * popup is alive, which blocks re-entry.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	using System.Runtime.CompilerServices;
	#region Delphi Classes as C# Classes
	[TUnitNameAttribute("Elrevia.Vcl.ActnPopup")]
	public partial class TCustomActionPopupMenuEx : TXPStylePopupMenu
	{
		/// <summary>
		/// Back-reference assigned in TPopupActionBar.Popup before LoadMenu runs; LoadMenu reads
		/// its FActionManager, so it must be set first.
		/// </summary>
		internal TPopupActionBar FPopupActionBar;

		protected internal override void DoPopup(TCustomActionControl Item)
		{
			base.DoPopup(Item);
			// LoadMenu gives a submenu one untagged placeholder child, so a non-TMenuItem first
			// child means this submenu has not been filled yet; after filling, the first child
			// carries a TMenuItem and later opens skip this block.
			if (!(Item.ActionClient.Items[0].Tag is TMenuItem))
			{
				// The parent item's OnClick runs before its children are copied, so a handler that
				// rebuilds the submenu is reflected in what is loaded.
				if ((Item.ActionClient.Tag as TMenuItem).OnClick != null)
					(Item.ActionClient.Tag as TMenuItem).OnClick(Item.ActionClient.Tag as TMenuItem);
				Item.ActionClient.Items.Clear();
				LoadMenu(Item.ActionClient.Items, Item.ActionClient.Tag as TMenuItem);
			}
		}

		protected internal override TCustomActionPopupMenu.bk GetPopupClass()
		{
			TCustomActionPopupMenu.bk result;
			// Returns the same class reference that TXPStyleActionBars.GetPopupClass gives for
			// non-toolbar bars.
			result = TXPStylePopupMenu.cf.hh;
			return result;
		}

		protected internal override void ExecAction(TContainedAction Action)
		{
			// Every client item carries its source TMenuItem in Tag (see LoadMenu), and the cast
			// relies on that; the command is posted, not sent, so it is handled after this call
			// returns.
			Elrevia.Vcl.Units.Windows.PostMessage(Elrevia.Vcl.Units.Menus.PopupList.Window, Elrevia.Vcl.Units.Messages.WM_COMMAND, (System.IntPtr)((TMenuItem)FSelectedItem.Tag).Command, System.IntPtr.Zero);
		}

		protected internal bool AutoSize
		{
			get
			{
				bool result = base.AutoSize;
				return result;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		public void LoadMenu(TActionClients Clients, TMenuItem AMenu)
		{
			// Hotkeys were already recomputed on the source menu by Popup, so automatic hotkey
			// assignment is turned off here.
			Clients.AutoHotKeys = false;
			int Count;
			int Counter;
			TActionClientItem AItem;
			// An empty menu gives LastIndex -1, so the loop body never runs.
			int LastIndex = AMenu.Count - 1;
			Counter = 0;
			if (LastIndex >= Counter)
			{
				Count = LastIndex + 1;
				do
				{
					AItem = Clients.Add();
					AItem.Caption = AMenu.get_Items(Counter).Caption;
					// The source item is kept in Tag; DoPopup and ExecAction depend on it.
					AItem.Tag = AMenu.get_Items(Counter);
					AItem.Action = AMenu.get_Items(Counter).Action as TContainedAction;
					// A visible submenu gets one empty child as a placeholder that DoPopup later
					// replaces; an invisible item with children falls to the else branch.
					if ((AMenu.get_Items(Counter).Count > 0) && AMenu.get_Items(Counter).Visible)
					{
						AItem.Items.Add();
					}
					else
					{
						// Only captioned items without an action that are not the "-" separator
						// get a wrapper action, e.g. caption "&Open" with an OnClick and no
						// Action.
						if ((!string.IsNullOrEmpty(AMenu.get_Items(Counter).Caption)) && (AMenu.get_Items(Counter).Action == null) && (AMenu.get_Items(Counter).Caption != "-"))
						{
							AItem.Action = new TMenuItemAction(this, AMenu.get_Items(Counter));
							// The wrapper joins the popup bar's action manager, which is why
							// FPopupActionBar must already be assigned.
							AItem.Action.ActionList = FPopupActionBar.FActionManager;
							AItem.Action.Tag = AMenu.get_Items(Counter).Tag;
							((TCustomAction)AItem.Action).HelpContext = AMenu.get_Items(Counter).HelpContext;
							((TCustomAction)AItem.Action).AutoCheck = AMenu.get_Items(Counter).AutoCheck;
							((TCustomAction)AItem.Action).GroupIndex = AMenu.get_Items(Counter).GroupIndex;
							((TCustomAction)AItem.Action).OnExecute = AMenu.get_Items(Counter).OnClick;
							((TCustomAction)AItem.Action).ImageIndex = AMenu.get_Items(Counter).ImageIndex;
							((TCustomAction)AItem.Action).Visible = AMenu.get_Items(Counter).Visible;
							((TCustomAction)AItem.Action).Checked = AMenu.get_Items(Counter).Checked;
							((TCustomAction)AItem.Action).Caption = AMenu.get_Items(Counter).Caption;
							((TCustomAction)AItem.Action).ShortCut = AMenu.get_Items(Counter).ShortCut;
							((TCustomAction)AItem.Action).Enabled = AMenu.get_Items(Counter).Enabled;
							AItem.ImageIndex = AMenu.get_Items(Counter).ImageIndex;
							AItem.ShortCut = AMenu.get_Items(Counter).ShortCut;
						}
					}
					// Runs for every item whichever branch ran, so these client properties always
					// mirror the menu item.
					AItem.Caption = AMenu.get_Items(Counter).Caption;
					AItem.ShortCut = AMenu.get_Items(Counter).ShortCut;
					AItem.HelpContext = AMenu.get_Items(Counter).HelpContext;
					AItem.ImageIndex = AMenu.get_Items(Counter).ImageIndex;
					AItem.Visible = AMenu.get_Items(Counter).Visible;
					++Counter;
				} while (Counter != Count);
			}
		}

		public TCustomActionPopupMenuEx(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
	}
	[TUnitNameAttribute("Elrevia.Vcl.ActnPopup")]
	public partial class TPopupActionBar : TPopupMenu
	{
		/// <summary>
		/// Non-null only from creation in Popup until the finally block frees it and resets it to
		/// null.
		/// </summary>
		internal TCustomActionPopupMenuEx FPopupMenu;
		internal TCustomActionManager FActionManager;

		internal bool GetMenuActive()
		{
			bool result = (FPopupMenu != null);
			return result;
		}

		public TPopupActionBar(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			FActionManager = new TActionManager(this);
			FActionManager.Style = Elrevia.Vcl.Units.XPStyleActnCtrls.XPStyle;
		}

		public override void Popup(int X, int Y)
		{
			// While a popup is already showing, a further call does nothing.
			if (FPopupMenu == null)
			{
				SetPopupPoint(Elrevia.Vcl.Units.Types.Point(X, Y));
				DoPopup(this);
				// Each top-level item runs InitiateAction before copying, so action-driven state
				// is current, unless the tested bit of Items' component state is set.
				if (((int)TComponentHelper.get_ComponentState(Items) & 16) == 0)
				{
					int Count;
					int Counter;
					int LastIndex = Items.Count - 1;
					Counter = 0;
					if (LastIndex >= Counter)
					{
						Count = LastIndex + 1;
						do
						{
							Items.get_Items(Counter).InitiateAction();
							++Counter;
						} while (Counter != Count);
					}
				}
				// Hotkeys and separator lines are recomputed before LoadMenu copies captions and
				// visibility.
				Items.RethinkHotkeys();
				Items.RethinkLines();
				// Created with no owner, so only the finally block below releases it.
				FPopupMenu = new TCustomActionPopupMenuEx(null);
				TActionBarItem ABarItem;
				try
				{
					// Clears bars left from an earlier popup, so this new menu is the manager's
					// only bar.
					FActionManager.ActionBars.Clear();
					FPopupMenu.Designable = false;
					FPopupMenu.AnimationStyle = TAnimationStyle.asNone;
					FPopupMenu.FPopupActionBar = this;
					FPopupMenu.set_OnGetControlClass(FOnGetControlClass);
					FActionManager.Images = Images;
					ABarItem = FActionManager.ActionBars.Add();
					ABarItem.ActionBar = FPopupMenu;
					ABarItem.ActionBar.Orientation = TBarOrientation.boTopToBottom;
					ABarItem.AutoSize = false;
					FPopupMenu.AutoSize = true;
					// The exception message is formatted with this component's Name; the finally
					// block still frees the menu.
					if (FPopupMenu.ActionClient == null)
						throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(
						                        Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ActnPopup),
						                                                                  "Elrevia.Vcl.ActnPopup:sActionManagerNotAssigned"),
						                        new object[] { Name }));
					FPopupMenu.ActionClient.Items.Clear();
					FPopupMenu.LoadMenu(FPopupMenu.ActionClient.Items, Items);
					((TCustomActionMenuBar)FPopupMenu).RecreateControls();
					FPopupMenu.Popup(X, Y);
				}
				finally
				{
					// FreeAndNil needs a ref object, so a local is used, and copying it back
					// leaves FPopupMenu null, re-enabling Popup and clearing MenuActive.
					object MenuObject = FPopupMenu;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref MenuObject);
					FPopupMenu = MenuObject as TCustomActionPopupMenuEx;
				}
			}
		}

		[Browsable(false)]
		public bool MenuActive
		{
			get
			{
				bool result = GetMenuActive();
				return result;
			}
		}

		[Browsable(true)]
		public TCustomActionPopupMenuEx PopupMenu
		{
			get
			{
				TCustomActionPopupMenuEx result = FPopupMenu;
				return result;
			}
			set
			{
				FPopupMenu = value;
			}
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetControlClassEvent get_OnGetControlClass()
		{
			TGetControlClassEvent value = FOnGetControlClass;
			return value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetControlClass(TGetControlClassEvent Value)
		{
			FOnGetControlClass = Value;
		}

		/// <summary>
		/// Holds a single handler: add replaces any current one, and remove clears it only when the
		/// same delegate is passed; Popup forwards it to the temporary menu.
		/// </summary>
		public event TGetControlClassEvent OnGetControlClass
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetControlClass(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnGetControlClass == value)
					set_OnGetControlClass(null);
			}
		}
	}

	internal partial class TMenuItemAction : TCustomAction
	{
		internal TMenuItem FMenuItem;

		/// <summary>
		/// Reports true even when there is no menu item or no OnClick to call.
		/// </summary>
		public override bool Execute()
		{
			bool result = true;
			if (FMenuItem != null)
			{
				if (FMenuItem.OnClick != null)
					FMenuItem.OnClick(FMenuItem);
			}
			return result;
		}

		public TMenuItemAction(System.ComponentModel.Component AOwner, TMenuItem AMenuItem)
			: base(AOwner)
		{
			FMenuItem = AMenuItem;
		}
	}
	#endregion
}
