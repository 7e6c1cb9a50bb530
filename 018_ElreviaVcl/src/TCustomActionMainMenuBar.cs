/*
 * Runs a main menu bar that follows the MDI state of its parent form. When a child window is
 * maximized, the bar adds minimize, restore and close buttons at its trailing edge and keeps item
 * alignment clear of them. During TrackMenu it fills the item named by WindowMenu with one entry
 * per MDI child and frees those entries when tracking ends. The constructor hooks the
 * application's main window so that app key and system-command messages close the menu and set
 * Inactive; Destroy removes the hook. Shadows is copied onto every popup made by NewPopup.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ActnMenus")]
	public partial class TCustomActionMainMenuBar : TCustomActionMenuBar
	{
		/// <summary>
		/// Message ids that pick the handler through MessageMethod or the switch in MainWndHook.
		/// </summary>
		private const int CM_APPKEYDOWN = 45056;
		private const int CM_APPSYSCOMMAND = 45057;
		private const int CM_ENABLECHANGED = 45068;
		private const int CM_WININICHANGE = 45093;
		/// <summary>
		/// Tested as a bit mask against ComponentState to skip forms that are being destroyed.
		/// </summary>
		private const int ComponentStateDestroying = 8;
		/// <summary>
		/// Tested as a bit mask against KeyboardStateToShiftState in WMKeyDown to detect Ctrl.
		/// </summary>
		private const int ShiftStateCtrl = 4;
		/// <summary>
		/// ORed into ControlStyle by the constructor.
		/// </summary>
		private const int ControlStyleMenuEvents = 65536;
		/// <summary>
		/// Cast to TAnchors for MDI buttons on left-to-right bars, so they stay at the right edge
		/// when the bar resizes.
		/// </summary>
		private const int AnchorsTopRight = 6;
		#region Published properties
		[Browsable(false)]
		public bool Shadows
		{
			get
			{
				#region Variable declarations
				bool result = default(bool);
				#endregion
				result = FShadows;
				return result;
			}
			[param: In]
			set
			{
				SetShadows(value);
				return;
			}
		}
		[Browsable(false)]
		public string WindowMenu
		{
			get
			{
				#region Variable declarations
				string result = default(string);
				#endregion
				result = FWindowMenu;
				return result;
			}
			[param: In]
			set
			{
				SetWindowMenu(value);
				return;
			}
		}
		[Browsable(false)]
		public bool Inactive
		{
			get
			{
				#region Variable declarations
				bool result = default(bool);
				#endregion
				result = FInActive;
				return result;
			}
			[param: In]
			set
			{
				SetInActive(value);
				return;
			}
		}
		[Browsable(false)]
		public bool PersistentHotKeys
		{
			get
			{
				#region Variable declarations
				bool result = default(bool);
				#endregion
				result = base.PersistentHotKeys;
				return result;
			}
			[param: In]
			set
			{
				base.PersistentHotKeys = value;
				return;
			}
		}
		#endregion
		/// <summary>
		/// Exists only while TrackMenu runs: RefreshMDIMenu creates it and TrackMenu's finally
		/// frees it.
		/// </summary>
		internal TActionList FMDIActions = default(TActionList);
		/// <summary>
		/// Guard that stops GetActiveMDIChild from running again while it is already running.
		/// </summary>
		internal bool FMDIActivate = default(bool);
		internal bool FInActive = default(bool);
		internal bool FShadows = default(bool);
		internal string FWindowMenu = default(string);
		/// <summary>
		/// The three MDI buttons are created together and freed together, so all are null or all
		/// are set; CustomAlignPosition checks FMinimizeBtn alone.
		/// </summary>
		internal TCustomMDIMenuButton FMinimizeBtn = default(TCustomMDIMenuButton);
		internal TCustomMDIMenuButton FRestoreBtn = default(TCustomMDIMenuButton);
		internal TCustomMDIMenuButton FCloseBtn = default(TCustomMDIMenuButton);
		internal TActionClientItem FMDISeparator = default(TActionClientItem);
		/// <summary>
		/// Client item resolved from the WindowMenu caption; RefreshMDIMenu does nothing while it
		/// is null.
		/// </summary>
		protected internal TActionClientItem FWindowMenuItem = default(TActionClientItem);
		static TCustomActionMainMenuBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
		}
		/// <summary>
		/// Repaints only on a real change, so setting the same value twice costs nothing.
		/// </summary>
		internal void SetInActive([In] bool Value)
		{
			if (FInActive != Value)
			{
				FInActive = Value;
				Invalidate();
			}
			return;
		}
		[MessageMethod(CM_ENABLECHANGED)]
		public virtual void CMEnabledchanged(ref TMessage Message)
		{
			base.CMEnabledchanged(ref Message);
			// Keeps Inactive equal to the inverse of Enabled after every enabled change.
			Inactive = !Enabled;
			return;
		}
		internal void SetWindowMenu([In] string Value)
		{
			// Null and empty compare equal here, so changing null to "" does not repeat the
			// lookup; if no item matches, FWindowMenuItem keeps its earlier value.
			if (String.CompareOrdinal(FWindowMenu ?? String.Empty, Value ?? String.Empty) != 0)
			{
				FWindowMenu = Value;
				SetupWindowMenu();
			}
			return;
		}
		internal void SetShadows([In] bool Value)
		{
			#region Variable declarations
			object AObject = default(object);
			#endregion
			if (FShadows != Value)
			{
				FShadows = Value;
				// FreeAndNil takes an object by ref, so the field passes through a local and is
				// set back, which leaves FCachedMenu null; popups built later through NewPopup
				// pick up the new shadow setting.
				AObject = FCachedMenu;
				SysUtils.FreeAndNil(ref AObject);
				FCachedMenu = AObject as TCustomActionPopupMenu;
			}
			return;
		}
		protected internal override void CreateControls()
		{
			base.CreateControls();
			// The window menu is looked up only after base.CreateControls, so FindItemCaption
			// searches the rebuilt controls.
			if (ActionClient != null)
			{
				string TempStr = default(string);
				TempStr = FWindowMenu;
				if ((TempStr != null ? TempStr.Length : 0) > 0)
				{
					SetupWindowMenu();
				}
			}
			return;
		}
		protected internal override void CustomAlignPosition(TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo)
		{
			#region Variable declarations
			TRect LRect = default(TRect);
			#endregion
			// Shrinks the area used to place items so they do not run under the MDI buttons; e.g.
			// FMinimizeBtn.Left 300 and AlignRect.Right 400 gives Right 298, and in right-to-left
			// a button rect ending at 60 gives Left 62. Vertical bars are left unchanged.
			if (FMinimizeBtn != null && AlignRect.Right > FMinimizeBtn.Left)
			{
				switch (Orientation)
				{
					case TBarOrientation.boLeftToRight:
						AlignRect.Right = FMinimizeBtn.Left - 2;
						break;
					case TBarOrientation.boRightToLeft:
						LRect = FMinimizeBtn.BoundsRect;
						AlignRect.Left = LRect.Right + 2;
						break;
				}
			}
			base.CustomAlignPosition(Control, ref NewLeft, ref NewTop, ref NewWidth, ref NewHeight, ref AlignRect, AlignInfo);
			return;
		}
		protected internal override void DoneMenuLoop()
		{
			#region Variable declarations
			LongBool LVal = default(LongBool);
			#endregion
			base.DoneMenuLoop();
			LVal = new LongBool();
			// After a menu loop, reads the system keyboard-cue setting; when cues are off, hot-key
			// underlines are hidden again.
			Windows.SystemParametersInfo(Windows.SPI_GETKEYBOARDCUES, 0, ref LVal, 0);
			if ((int)LVal == 0)
			{
				PersistentHotKeys = false;
			}
			return;
		}
		protected internal void GetActiveMDIChild()
		{
			#region Variable declarations
			int I = default(int);
			bool MaxFound = default(bool);
			#endregion
			// Finds the first maximized child, counting from index 0, and gives it the buttons; if
			// no child is maximized, the buttons are removed. The finally block clears the guard
			// even if a call throws.
			if (!FMDIActivate && FParentForm != null)
			{
				FMDIActivate = true;
				try
				{
					IMDIForm FFormForm = FParentForm;
					MaxFound = false;
					{
						int LastIndex = FFormForm.MDIChildCount - 1;
						I = 0;
						if (I <= LastIndex)
						{
							do
							{
								if (FFormForm.get_MDIChildren(I).WindowState == TWindowState.wsMaximized)
								{
									MaxFound = true;
									MDIChildMaximized(FFormForm.get_MDIChildren(I));
									break;
								}
								++I;
							}
							while (!(I == LastIndex + 1));
						}
					}
					if (!MaxFound)
					{
						MDIChildRestored();
					}
				}
				finally
				{
					FMDIActivate = false;
				}
			}
			return;
		}
		protected internal void MDIChildMaximized(TCustomForm ChildForm)
		{
			// A child that is being destroyed is ignored, so the buttons are never pointed at it.
			if (((int)TComponentHelper.get_ComponentState(ChildForm) & ComponentStateDestroying) == 0)
			{
				// The trio is built once, tested by FRestoreBtn; later calls only point the three
				// actions at the new child.
				if (FRestoreBtn == null)
				{
					FMinimizeBtn = CreateButton(this, TMDIButtonStyle.mbMinimize);
					FRestoreBtn = CreateButton(this, TMDIButtonStyle.mbRestore);
					FCloseBtn = CreateButton(this, TMDIButtonStyle.mbClose);
				}
				(FMinimizeBtn.Action as TActionMDIWindowItem).Form = ChildForm;
				(FRestoreBtn.Action as TActionMDIWindowItem).Form = ChildForm;
				(FCloseBtn.Action as TActionMDIWindowItem).Form = ChildForm;
				Invalidate();
			}
			return;
		}
		protected internal void MDIChildRestored()
		{
			#region Variable declarations
			object AObject = default(object);
			object AObject1 = default(object);
			object AObject2 = default(object);
			#endregion
			// Frees each button and leaves every field null, which is the state
			// CustomAlignPosition and MDIChildMaximized test.
			AObject = FMinimizeBtn;
			SysUtils.FreeAndNil(ref AObject);
			FMinimizeBtn = AObject as TCustomMDIMenuButton;
			AObject1 = FRestoreBtn;
			SysUtils.FreeAndNil(ref AObject1);
			FRestoreBtn = AObject1 as TCustomMDIMenuButton;
			AObject2 = FCloseBtn;
			SysUtils.FreeAndNil(ref AObject2);
			FCloseBtn = AObject2 as TCustomMDIMenuButton;
			return;
		}
		protected internal override TCustomActionPopupMenu NewPopup()
		{
			#region Variable declarations
			TCustomActionPopupMenu result = default(TCustomActionPopupMenu);
			#endregion
			result = base.NewPopup();
			// Every popup inherits the bar's current shadow setting.
			result.Shadow = FShadows;
			return result;
		}
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				// When the removed component is the button whose caption matches WindowMenu, both
				// the name and the item are cleared, so no reference to the freed item remains.
				if (AComponent is TCustomButtonControl && (AComponent as TCustomButtonControl).ActionClient != null && String.CompareOrdinal((AComponent as TCustomButtonControl).ActionClient.Caption ?? String.Empty, FWindowMenu ?? String.Empty) == 0)
				{
					FWindowMenu = "";
					FWindowMenuItem = null;
				}
			}
			return;
		}
		protected internal override void ProcessMouseMsg(ref tagMSG Msg)
		{
			#region Variable declarations
			TCustomActionControl LItem = default(TCustomActionControl);
			#endregion
			base.ProcessMouseMsg(ref Msg);
			// On a left or right button press, a selected item owned by this bar is clicked; a
			// press over no item closes the menu, except at design time.
			if (Msg.message == Elrevia.Vcl.Units.Messages.WM_LBUTTONDOWN || Msg.message == Elrevia.Vcl.Units.Messages.WM_RBUTTONDOWN)
			{
				LItem = GetMouseHoverItem(Msg);
				if (LItem != null)
				{
					if (object.Equals(TComponentHelper.get_Owner(LItem), this) && LItem.Selected)
					{
						LItem.Click();
					}
				}
				else if (!DesignMode)
				{
					CloseMenu();
				}
			}
			return;
		}
		protected internal void RefreshMDIMenu()
		{
			#region Variable declarations
			int I = default(int);
			TActionMDIWindowItem LItem = default(TActionMDIWindowItem);
			#endregion
			// Returns early when the parent form is being destroyed, is not an MDI parent, is in
			// design mode, or has no window menu item.
			if (((int)TComponentHelper.get_ComponentState(FParentForm) & ComponentStateDestroying) != 0 || ((IMDIForm)FParentForm).GetFormStyle() != TFormStyle.fsMDIForm || DesignMode || FWindowMenuItem == null)
			{
				return;
			}
			// Button state is brought up to date before the window list is rebuilt.
			GetActiveMDIChild();
			// Created on the first call of each TrackMenu, because TrackMenu frees the list and
			// the separator again when it ends.
			if (FMDIActions == null)
			{
				FMDIActions = new TActionList(this);
				FMDISeparator = FWindowMenuItem.Items.Add();
				FMDISeparator.Caption = "-";
			}
			IMDIForm FormForm = FParentForm;
			// With no MDI children the separator is freed at once, so no lone "-" shows under the
			// window menu.
			if (FormForm.MDIChildCount == 0)
			{
				object AObject = FMDISeparator;
				SysUtils.FreeAndNil(ref AObject);
				FMDISeparator = AObject as TActionClientItem;
			}
			{
				int LastIndex = FormForm.MDIChildCount - 1;
				I = 0;
				if (I <= LastIndex)
				{
					do
					{
						// An existing entry for the child only gets its caption refreshed;
						// otherwise a new activate action is created and attached to a new client
						// item under the window menu. All entries share one GroupIndex taken from
						// the parent form's hash code.
						LItem = FindMDIWindow(this, FormForm.get_MDIChildren(I));
						if (LItem != null)
						{
							LItem.Caption = FormForm.get_MDIChildren(I).Caption;
						}
						else
						{
							LItem = new TActionMDIWindowItem(FMDIActions);
							LItem.MDIAction = TMDIAction.maActivate;
							LItem.ActionList = FMDIActions;
							LItem.GroupIndex = FParentForm.GetHashCode();
							LItem.Form = FormForm.get_MDIChildren(I);
							LItem.Caption = FormForm.get_MDIChildren(I).Caption;
							LItem.ClientItem = FWindowMenuItem.Items.Add();
							LItem.FMenu = this;
							LItem.ClientItem.Action = LItem;
							LItem.ClientItem.UsageCount = -1;
						}
						// Only the entry for MDIChildren(0) is checked; with three children, the
						// entries for the other two are left as they are.
						if (I == 0)
						{
							LItem.Checked = true;
						}
						++I;
					}
					while (!(I == LastIndex + 1));
				}
			}
			return;
		}
		protected internal override void SetDesignMode([In] bool Value)
		{
			// Submenus are cleared only on a real change, and before base.SetDesignMode switches
			// the mode.
			if (DesignMode != Value)
			{
				ClearSubMenus();
			}
			base.SetDesignMode(Value);
			return;
		}
		protected internal void SetupWindowMenu()
		{
			#region Variable declarations
			TCustomActionControl LItem = default(TCustomActionControl);
			#endregion
			if (ActionClient != null)
			{
				LItem = FindItemCaption(FWindowMenu);
				if (LItem != null)
				{
					FWindowMenuItem = LItem.ActionClient;
				}
			}
			return;
		}
		[MessageMethod(CM_WININICHANGE)]
		public virtual void CMWininichange(ref TWMWinIniChange Message)
		{
			base.CMWinINIChange(ref Message);
			// After a system settings change, the bar realigns and reloads the screen menu font.
			RequestAlign();
			Font.Assign(Elrevia.Vcl.Units.Forms.Screen.MenuFont);
			return;
		}
		[MessageMethod(Elrevia.Vcl.Units.Messages.WM_KEYDOWN)]
		public virtual void WMKeyDown(ref TWMKey Message)
		{
			switch (Orientation)
			{
				case TBarOrientation.boLeftToRight:
				case TBarOrientation.boRightToLeft:
					// On horizontal bars, Left and Right pick their direction from the
					// orientation: Left gives Select(false) in left-to-right and Select(true) in
					// right-to-left.
					switch (Message.CharCode)
					{
						case Windows.VK_LEFT:
							Select(Orientation == TBarOrientation.boRightToLeft);
							break;
						case Windows.VK_RIGHT:
							Select(Orientation == TBarOrientation.boLeftToRight);
							break;
						case Windows.VK_UP:
						case Windows.VK_DOWN:
							if (Selected != null)
							{
								// At design time, Ctrl+Up or Ctrl+Down on an item without children
								// adds an empty child item and tells the designer; without Ctrl
								// the method returns before base handling.
								if (DesignMode && !Selected.HasItems)
								{
									if (((int)Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState() & ShiftStateCtrl) != 0)
									{
										Selected.Items.Add();
										ActnMan.NotifyDesigner(this);
									}
									else
									{
										return;
									}
								}
								if (Selected.HasItems)
								{
									// Opens the selected item's submenu, selects its first
									// control, and returns without calling base, with CharCode
									// zeroed.
									CreatePopup(this, Selected.Control).FindFirst().Control.Selected = true;
									Message.CharCode = 0;
									return;
								}
							}
							break;
					}
					break;
				case TBarOrientation.boTopToBottom:
				case TBarOrientation.boBottomToTop:
					switch (Message.CharCode)
					{
						case Windows.VK_LEFT:
							Select(true);
							break;
						case Windows.VK_RIGHT:
							// On vertical bars, Right opens a submenu only when the selected item
							// has children.
							if (Selected != null && Selected.HasItems)
							{
								Selected.Control.Keyed();
							}
							break;
					}
					break;
			}
			base.WMKeyDown(ref Message);
			return;
		}
		[MessageMethod(Elrevia.Vcl.Units.Messages.WM_NCHITTEST)]
		public virtual void WMNCHitTest(ref TWMPosition Message)
		{
			base.WMNCHitTest(ref Message);
			// At design time the whole bar reports the client area for hit tests.
			if (DesignMode)
			{
				Message.Result = THandleHelper.op_Implicit((byte)Windows.HTCLIENT);
			}
			return;
		}
		[MessageMethod(Elrevia.Vcl.Units.Messages.WM_SYSKEYDOWN)]
		public virtual void WMSysKeyDown(ref TWMKey Message)
		{
			// FCancelMenu is set only when the key is Alt itself, on both key down and key up.
			FCancelMenu = Message.CharCode == Windows.VK_MENU;
			base.WMSysKeyDown(ref Message);
			return;
		}
		[MessageMethod(Elrevia.Vcl.Units.Messages.WM_SYSKEYUP)]
		public virtual void WMSysKeyUp(ref TWMKey Message)
		{
			FCancelMenu = Message.CharCode == Windows.VK_MENU;
			base.WMSysKeyUp(ref Message);
			return;
		}
		protected internal bool MainWndHook(ref TMessage Message)
		{
			#region Variable declarations
			bool result = default(bool);
			#endregion
			#region Message switch
			// On app key-down or system-command messages, an open menu is closed. Inactive becomes
			// true for a system command and false for a key press, unless the bar is designable
			// and a designer is attached.
			switch (Message.Msg)
			{
				case CM_APPSYSCOMMAND:
				case CM_APPKEYDOWN:
					FCancelMenu = false;
					if (InMenuLoop)
					{
						CloseMenu();
					}
					if (!Designable || ActnMan.ActionBarDesigner == null)
					{
						Inactive = Message.Msg == CM_APPSYSCOMMAND;
					}
					break;
			}
			#endregion
			// Always returns false, so the hooked message still gets normal processing.
			result = false;
			return result;
		}
		public TCustomActionMainMenuBar(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle | (TControlStyle)ControlStyleMenuEvents;
			EdgeBorders = 0;
			EdgeInner = TEdgeStyle.esRaised;
			EdgeOuter = TEdgeStyle.esLowered;
			LongBool LVal = new LongBool();
			// The initial PersistentHotKeys follows the system keyboard-cue setting.
			Windows.SystemParametersInfo(Windows.SPI_GETKEYBOARDCUES, 0, ref LVal, 0);
			Align = TAlign.alTop;
			PersistentHotKeys = (int)LVal == 0 ? false : true;
			AllowHiding = false;
			HorzMargin = 1;
			Height = 29;
			TabStop = false;
			FShadows = true;
			// The hook holds this bar until Destroy calls UnhookMainWindow, so every constructed
			// bar must be destroyed.
			Elrevia.Vcl.Units.Forms.Application.HookMainWindow(MainWndHook);
		}
		public override void Destroy()
		{
			// Disposed_ makes repeated Destroy calls do nothing; the hook is removed before base
			// teardown.
			if (!Disposed_)
			{
				Elrevia.Vcl.Units.Forms.Application.UnhookMainWindow(MainWndHook);
				base.Destroy();
				Disposed_ = true;
			}
		}
		public override TCustomActionControl CreateControl(TActionClientItem AnItem)
		{
			#region Variable declarations
			TCustomActionControl result = default(TCustomActionControl);
			TCustomActionControl ToolControl = default(TCustomActionControl);
			Type ControlType = default(Type);
			#endregion
			// The control from base must be an instance of the class GetControlClass gives for the
			// item, or InvalidCastException is thrown; otherwise Spacing is set to 2.
			result = base.CreateControl(AnItem);
			ControlType = GetControlClass(AnItem).InstanceType();
			if (!ControlType.IsInstanceOfType(result))
			{
				throw new InvalidCastException();
			}
			ToolControl = (TCustomActionControl)result;
			ToolControl.Spacing = 2;
			return result;
		}
		public override bool CanFocus()
		{
			#region Variable declarations
			bool result = default(bool);
			#endregion
			// Always false, so the bar never takes keyboard focus.
			result = false;
			return result;
		}
		public override void CloseMenu()
		{
			// Open submenus are cleared before the base closes the menu.
			ClearSubMenus();
			base.CloseMenu();
		}
		public override void TrackMenu()
		{
			// MDI window entries exist only while the menu is tracked; the finally block frees
			// them even if tracking throws, so the next TrackMenu builds them fresh.
			RefreshMDIMenu();
			try
			{
				base.TrackMenu();
			}
			finally
			{
				object AObject = FMDIActions;
				SysUtils.FreeAndNil(ref AObject);
				FMDIActions = AObject as TActionList;
				object AObject1 = FMDISeparator;
				SysUtils.FreeAndNil(ref AObject1);
				FMDISeparator = AObject1 as TActionClientItem;
			}
		}
		private static TActionMDIWindowItem FindMDIWindow([In] TCustomActionMainMenuBar Self, TCustomForm AChild)
		{
			#region Variable declarations
			int I = default(int);
			TActionMDIWindowItem result = null;
			#endregion
			{
				// Linear search on Form; returns null when no action matches the child.
				int LastIndex = Self.FMDIActions.ActionCount - 1;
				I = 0;
				if (I <= LastIndex)
				{
					do
					{
						if (object.Equals((Self.FMDIActions.get_Actions(I) as TActionMDIWindowItem).Form, AChild))
						{
							result = (TActionMDIWindowItem)Self.FMDIActions.get_Actions(I);
							break;
						}
						++I;
					}
					while (!(I == LastIndex + 1));
				}
			}
			return result;
		}
		private static TCustomMDIMenuButton CreateButton([In] TCustomActionMainMenuBar Self, TMDIButtonStyle Style)
		{
			#region Variable declarations
			TCustomMDIMenuButton result = default(TCustomMDIMenuButton);
			TActionMDIWindowItem Button = default(TActionMDIWindowItem);
			#endregion
			// The button stays hidden while it is positioned and sized from the system menu-button
			// metrics.
			result = new TCustomMDIMenuButton(Self);
			result.Visible = false;
			result.Parent = Self;
			result.Top = Self.VertMargin + 1;
			result.Width = Windows.GetSystemMetrics(Windows.SM_CXMENUSIZE);
			result.Height = Windows.GetSystemMetrics(Windows.SM_CYMENUSIZE);
			result.ButtonStyle = Style;
			result.Action = new TActionMDIWindowItem(Self);
			switch (Self.Orientation)
			{
				case TBarOrientation.boLeftToRight:
					// Left-to-right places buttons from the right edge: with Width 500, button
					// width 18 and VertMargin 2, minimize is at 443, restore at 461 and close at
					// 479.
					result.Anchors = (TAnchors)AnchorsTopRight;
					switch (result.ButtonStyle)
					{
						case TMDIButtonStyle.mbMinimize:
							result.Left = Self.Width - result.Width * 3 - Self.VertMargin - 1;
							break;
						case TMDIButtonStyle.mbRestore:
							result.Left = Self.Width - result.Width * 2 - Self.VertMargin - 1;
							break;
						case TMDIButtonStyle.mbClose:
							result.Left = Self.Width - result.Width - Self.VertMargin - 1;
							break;
					}
					break;
				case TBarOrientation.boRightToLeft:
					// Right-to-left places buttons from the left edge with the same margin: close
					// 3, restore 21, minimize 39 with the same numbers. Vertical bars keep the
					// default Left.
					switch (result.ButtonStyle)
					{
						case TMDIButtonStyle.mbMinimize:
							result.Left = result.Width * 2 + Self.VertMargin + 1;
							break;
						case TMDIButtonStyle.mbRestore:
							result.Left = result.Width + Self.VertMargin + 1;
							break;
						case TMDIButtonStyle.mbClose:
							result.Left = 0 + Self.VertMargin + 1;
							break;
					}
					break;
			}
			Button = (TActionMDIWindowItem)result.Action;
			// Sets each button's action to the window command that matches its style.
			switch (result.ButtonStyle)
			{
				case TMDIButtonStyle.mbMinimize:
					Button.MDIAction = TMDIAction.maMinimize;
					break;
				case TMDIButtonStyle.mbRestore:
					Button.MDIAction = TMDIAction.maRestore;
					break;
				case TMDIButtonStyle.mbClose:
					Button.MDIAction = TMDIAction.maClose;
					break;
			}
			result.Visible = true;
			return result;
		}
	}
}
