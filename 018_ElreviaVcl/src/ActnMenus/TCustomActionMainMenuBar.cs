/*
 * Main menu bar for an MDI form built on action clients. While a menu is being tracked it lists
 * the parent form's MDI children under a chosen window-menu item, and it shows minimize, restore
 * and close buttons for a maximized child. TrackMenu calls RefreshMDIMenu, which calls
 * GetActiveMDIChild to create or free those buttons, then fills a temporary action list and
 * separator. Both are freed when tracking ends. The constructor hooks the application main window
 * so that two main-window messages close any open menu and set Inactive; Dispose removes that
 * hook. The message handlers drive keyboard selection, accelerators and system-command handling.
 */
using Elrevia.Vcl.ActnCtrls;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ShadowWnd;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ActnMenus
{
	#region Implementation
	public partial class TCustomActionMainMenuBar : TCustomActionMenuBar
	{
		/// <summary>
		/// Bit values used as masks: csDestroyingState is tested against ComponentState,
		/// ssCtrlState against KeyboardStateToShiftState, and csMenuEventsStyle is OR-ed into
		/// ControlStyle by the constructor.
		/// </summary>
		private const int csDestroyingState = 8;
		private const int ssCtrlState = 4;
		private const int csMenuEventsStyle = 65536;
		
		/// <summary>
		/// Created by RefreshMDIMenu and freed, together with FSeparatorItem, in the finally block
		/// of every TrackMenu, so both exist only while a menu is tracked.
		/// </summary>
		internal  TActionList FMDIActionList;
		/// <summary>
		/// Reentrancy guard: while set, further calls to GetActiveMDIChild return at once.
		/// </summary>
		internal  bool FInGetActiveMDIChild;
		internal  bool FInactive;
		internal  bool FShadows;
		/// <summary>
		/// Caption of the top-level item that receives the MDI child list; SetupWindowMenu turns it
		/// into FWindowMenuItem.
		/// </summary>
		internal  string FWindowMenu;
		/// <summary>
		/// The three MDI buttons are created together in MDIChildMaximized and freed together in
		/// MDIChildRestored. CustomAlignPosition treats a non-null FMinimizeButton as "buttons
		/// present".
		/// </summary>
		internal  TCustomMDIMenuButton FMinimizeButton;
		internal  TCustomMDIMenuButton FRestoreButton;
		internal  TCustomMDIMenuButton FCloseButton;
		internal  TActionClientItem FSeparatorItem;
		protected internal  TActionClientItem FWindowMenuItem;

		/// <summary>
		/// Repaints only on a real change, so repeated assignments from MainWndHook or
		/// CMEnabledchanged cost nothing.
		/// </summary>
		internal void  SetInactive( [In()] bool Value )
		{
			if (FInactive != Value)
			{
				FInactive = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Scans MDIChildren in index order and hands the first maximized child to
		/// MDIChildMaximized. If none is maximized, MDIChildRestored frees the buttons. The flag is
		/// cleared in finally, so an exception cannot leave the method permanently disabled.
		/// </summary>
		protected internal void  GetActiveMDIChild()
		{
			int i, LCount;
			bool LRestored;
			Elrevia.Vcl.Forms.IMDIForm LForm;
			
			if ( !FInGetActiveMDIChild && (FParentForm != null) )
			{
				FInGetActiveMDIChild = true;
				try
				{
					LForm = (object)FParentForm as Elrevia.Vcl.Forms.IMDIForm;
					LRestored = false;
					for (i = 0, LCount = LForm.MDIChildCount - 1; i <= LCount; i ++)
					{
						if  ( (LForm.get_MDIChildren(i).WindowState == Elrevia.Vcl.Forms.TWindowState.wsMaximized) )
						{
							LRestored = true;
							MDIChildMaximized(LForm.get_MDIChildren(i));
							break;
						}
					}
					if  ( !LRestored )
						MDIChildRestored();
				}
				finally
				{
					FInGetActiveMDIChild = false;
				}
			}
		}
		
		/// <summary>
		/// The default handler runs first; after that the bar re-aligns and copies Screen.MenuFont
		/// into its own Font.
		/// </summary>
		[MessageMethodAttribute(45093)]
		public virtual void  CMWininichange( ref Elrevia.Vcl.Messages.TWMWinIniChange Message )
		{
			{ object m = Message.OriginalMessage; DefaultHandler(ref m); }
			RequestAlign();
			Font.Assign(Elrevia.Vcl.Forms.Unit.Screen.MenuFont);
		}
		
		/// <summary>
		/// A disabled bar is drawn as inactive; the Inactive setter repaints only if the value
		/// actually changes.
		/// </summary>
		[MessageMethodAttribute(45068)]
		public virtual void  CMEnabledchanged( ref Elrevia.Vcl.Messages.TMessage Message )
		{
			Invalidate();
			Inactive = !Enabled;
		}
		
		/// <summary>
		/// FindItemCaption searches item controls, so the window menu can be resolved only after
		/// the base class has rebuilt them.
		/// </summary>
		protected internal override void  CreateControls()
		{
			base.CreateControls();
			if  ( (ActionClient != null) )
			{
				if  ( (FWindowMenu != null && FWindowMenu.Length > 0) )
					SetupWindowMenu();
			}
		}
		
		internal void  SetWindowMenu( [In()] string Value )
		{
			// Uses String.Compare, so assigning an equal caption does nothing; null and "" count
			// as different.
			if  ( (String.Compare(FWindowMenu, Value) != 0) )
			{
				FWindowMenu = Value;
				SetupWindowMenu();
			}
		}
		
		internal void  SetShadows( [In()] bool Value )
		{
			if  ( (FShadows != Value) )
			{
				FShadows = Value;
				// Frees the cached popup so it is not reused with the old shadow setting. NewPopup
				// applies FShadows to each popup it creates.
				object LCachedMenu = FCachedMenu;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LCachedMenu);
				FCachedMenu = LCachedMenu as TCustomActionPopupMenu;
			}
		}
		
		/// <summary>
		/// If no item control carries the caption, FWindowMenuItem keeps its previous value.
		/// </summary>
		protected internal void  SetupWindowMenu()
		{
			TCustomActionControl LCtrl;
			
			if  ( (ActionClient != null) )
			{
				LCtrl = FindItemCaption(FWindowMenu);
				if ( (LCtrl != null) )
					FWindowMenuItem = LCtrl.ActionClient;
			}
		}
		
		/// <summary>
		/// Always returns false, so the main window still processes every message. Both listed
		/// messages close an open menu. Inactive becomes true for 45057 and false for 45056, but it
		/// is left alone at design time while a designer exists.
		/// </summary>
		protected internal bool  MainWndHook( ref TMessage Message )
		{
			switch (Message.Msg)
			{
				case 45056:
				case 45057:
					if  ( InMenuLoop )
						CloseMenu();
					if  ( (!Designable || Elrevia.Vcl.ActnMan.Unit.ActionBarDesigner == null) )
						Inactive = Message.Msg == 45057;
					break;
			}
			return false;
		}
		
		/// <summary>
		/// The value read through SystemParametersInfo sets the initial PersistentHotKeys: any
		/// nonzero result means true. Dispose removes the main-window hook added here.
		/// </summary>
		public TCustomActionMainMenuBar( System.ComponentModel.Component AOwner ) : base(AOwner)
		{
			Elrevia.Delphi.LongBool  LPersistentHotKeys = default(Elrevia.Delphi.LongBool);
			
			ControlStyle = ControlStyle | (Elrevia.Vcl.Controls.TControlStyle)csMenuEventsStyle;
			EdgeBorders = ((Elrevia.Vcl.ToolWin.TEdgeBorders)(0));
			EdgeInner = Elrevia.Vcl.ToolWin.TEdgeStyle.esRaised;
			EdgeOuter = Elrevia.Vcl.ToolWin.TEdgeStyle.esLowered;
			Elrevia.Vcl.Windows.Unit.SystemParametersInfo(4106, 0, ref LPersistentHotKeys, 0);
			Align = Elrevia.Vcl.Controls.TAlign.alTop;
			PersistentHotKeys = (uint)(int)LPersistentHotKeys != 0;
			AllowHiding = false;
			HorzMargin = 1;
			Height = 29;
			TabStop = false;
			FShadows = true;
			Elrevia.Vcl.Forms.Unit.Application.HookMainWindow(MainWndHook);
		}
		
		/// <summary>
		/// Unhooks before base disposal so MainWndHook is no longer called on a bar being torn
		/// down; Disposed_ makes repeated calls harmless.
		/// </summary>
		public override void Dispose()
		{
			if  ( !Disposed_ )
			{
				Elrevia.Vcl.Forms.Unit.Application.UnhookMainWindow(MainWndHook);
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		protected internal override TCustomActionPopupMenu  NewPopup()
		{
			TCustomActionPopupMenu Result;
			
			Result = base.NewPopup();
			Result.Shadow = FShadows;
			return Result;
		}
		
		/// <summary>
		/// If a button whose action client caption equals FWindowMenu is removed, the window menu
		/// is cleared. RefreshMDIMenu then skips its work because FWindowMenuItem is null.
		/// </summary>
		protected override void  Notification( System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation )
		{
			base.Notification(AComponent, Operation);
			if  ( (Operation == TOperation.opRemove && AComponent is TCustomButtonControl && ((TCustomButtonControl)AComponent).ActionClient != null && String.Compare(((TCustomButtonControl)AComponent).ActionClient.Caption, FWindowMenu) == 0) )
			{
				FWindowMenu = "";
				FWindowMenuItem = null;
			}
		}
		
		/// <summary>
		/// Checks that the control built by the base class is an instance of the class
		/// GetControlClass reports for the item. Otherwise it throws the exception built by the
		/// helper. On success every control gets spacing 2.
		/// </summary>
		public override TCustomActionControl CreateControl( TActionClientItem AnItem )
		{
			TCustomActionControl Result;
			System.Type LControlType;
			
			Result = base.CreateControl(AnItem);
			LControlType = ((Elrevia.Delphi.ClassReference)GetControlClass(AnItem)).InstanceType();
			if  ( !LControlType.IsInstanceOfType(Result) )
				throw (System.Exception)(object)Elrevia.Delphi.Units.System.__n385418a7c98d26b0c656b3d4(Result, LControlType);
			Result.Spacing = 2;
			return Result;
		}
		
		/// <summary>
		/// After base processing, messages 513 and 516 are handled. If the pointer is over a
		/// selected item owned by this bar, that item is clicked. If it is over no item, the menu
		/// closes, except in design mode.
		/// </summary>
		protected internal override void  ProcessMouseMsg( ref Elrevia.Vcl.Windows.tagMSG Msg )
		{
			base.ProcessMouseMsg(ref Msg);
			TCustomActionControl LHoverItem;
			
			switch (Msg.message)
			{
				case 513:
				case 516:
					LHoverItem = GetMouseHoverItem(Msg);
					if ( (LHoverItem != null) )
					{
						if  ( ((object)Elrevia.Vcl.Classes.TComponentHelper.get_Owner(LHoverItem) == this) && LHoverItem.Selected )
							LHoverItem.Click();
					}
					else if  ( !DesignMode )
					{
						CloseMenu();
					}
					break;
			}
		}
		
		public override bool CanFocus()
		{
			return false;
		}
		
		public override void  CloseMenu()
		{
			ClearSubMenus();
			base.CloseMenu();
		}
		
		/// <summary>
		/// Refreshes the MDI window list before tracking starts. The finally block frees the list
		/// and separator even if tracking throws, so each tracking session rebuilds them from the
		/// current children.
		/// </summary>
		public override void  TrackMenu()
		{
			RefreshMDIMenu();
			try
			{
				base.TrackMenu();
			}
			finally
			{
				object LActionList = FMDIActionList;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LActionList);
				FMDIActionList = LActionList as TActionList;
				object LSeparator = FSeparatorItem;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LSeparator);
				FSeparatorItem = LSeparator as TActionClientItem;
			}
		}
		
		/// <summary>
		/// When MDI buttons exist and the alignment area reaches past the minimize button, the area
		/// is cut back. For left-to-right bars it ends 2 pixels before the button; for
		/// right-to-left bars it starts 2 pixels after its right edge. Vertical orientations are
		/// unchanged.
		/// </summary>
		protected override void  CustomAlignPosition( Elrevia.Vcl.Controls.TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref Elrevia.Vcl.Types.TRect AlignRect, Elrevia.Vcl.Controls.TAlignInfo AlignInfo )
		{
			if  ( (FMinimizeButton != null && AlignRect.Right > FMinimizeButton.Left) )
			{
				switch (Orientation)
				{
					case TBarOrientation.boLeftToRight:
						AlignRect.Right = FMinimizeButton.Left - 2;
						break;
					case TBarOrientation.boRightToLeft:
						AlignRect.Left = FMinimizeButton.BoundsRect.Right + 2;
						break;
				}
			}
			base.CustomAlignPosition(Control, ref NewLeft, ref NewTop, ref NewWidth, ref NewHeight, ref AlignRect, AlignInfo);
		}
		
		/// <summary>
		/// Re-reads the same system parameter used by the constructor. A zero result turns
		/// PersistentHotKeys off; nonzero leaves it as the menu loop set it.
		/// </summary>
		protected internal override void  DoneMenuLoop()
		{
			Elrevia.Delphi.LongBool  LPersistentHotKeys = default(Elrevia.Delphi.LongBool);
			
			base.DoneMenuLoop();
			Elrevia.Vcl.Windows.Unit.SystemParametersInfo(4106, 0, ref LPersistentHotKeys, 0);
			if  ( LPersistentHotKeys == (Elrevia.Delphi.LongBool)0 )
				PersistentHotKeys = false;
		}
		
		/// <summary>
		/// Linear search for the activate action bound to ChildForm; returns null if there is none.
		/// Expects FMDIActionList to exist, which RefreshMDIMenu ensures before calling.
		/// </summary>
		private static TInternalMDIAction FindMDIAction( TCustomActionMainMenuBar AMenuBar, Elrevia.Vcl.Forms.TCustomForm ChildForm )
		{
			int i, LCount;
			TInternalMDIAction Result;
			
			Result = null;
			for (i = 0, LCount = AMenuBar.FMDIActionList.ActionCount - 1; i <= LCount; i ++)
			{
				if  ( ((AMenuBar.FMDIActionList[i] as TInternalMDIAction).Form == ChildForm) )
				{
					Result = (TInternalMDIAction)AMenuBar.FMDIActionList[i];
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Builds one MDI button at the top margin, sized from system metrics and given its own
		/// TInternalMDIAction. Example for left-to-right: bar width 300, button width 16,
		/// VertMargin 2 gives minimize at 300-48-3=249, restore at 265 and close at 281.
		/// Right-to-left mirrors this, placing close at VertMargin+1.
		/// </summary>
		private static TCustomMDIMenuButton CreateMDIButton( TCustomActionMainMenuBar AMenuBar, TMDIButtonStyle ButtonStyle )
		{
			TCustomMDIMenuButton Result;
			
			Result = new TCustomMDIMenuButton(AMenuBar);
			Result.Visible = false;
			Result.Parent = AMenuBar;
			Result.Top = AMenuBar.VertMargin + 1;
			Result.Width = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(30);
			Result.Height = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(31);
			Result.ButtonStyle = ButtonStyle;
			Result.Action = new TInternalMDIAction(AMenuBar);
			switch (AMenuBar.Orientation)
			{
				case TBarOrientation.boLeftToRight:
					Result.Anchors = ((Elrevia.Vcl.Controls.TAnchors)(6));
					switch (Result.ButtonStyle)
					{
						case TMDIButtonStyle.mbMinimize:
							Result.Left = AMenuBar.Width - Result.Width * 3 - AMenuBar.VertMargin - 1;
							break;
						case TMDIButtonStyle.mbRestore:
							Result.Left = AMenuBar.Width - (Result.Width << 1) - AMenuBar.VertMargin - 1;
							break;
						case TMDIButtonStyle.mbClose:
							Result.Left = AMenuBar.Width - Result.Width - AMenuBar.VertMargin - 1;
							break;
					}
					break;
				case TBarOrientation.boRightToLeft:
					switch (Result.ButtonStyle)
					{
						case TMDIButtonStyle.mbClose:
							Result.Left = 0 + AMenuBar.VertMargin + 1;
							break;
						case TMDIButtonStyle.mbRestore:
							Result.Left = Result.Width + AMenuBar.VertMargin + 1;
							break;
						case TMDIButtonStyle.mbMinimize:
							Result.Left = (Result.Width << 1) + AMenuBar.VertMargin + 1;
							break;
					}
					break;
			}
			TInternalMDIAction LAction;
			
			LAction = (TInternalMDIAction)Result.Action;
			// The action's MDIAction matches the button style, so a click minimizes, restores or
			// closes the child set on Form.
			switch (Result.ButtonStyle)
			{
				case TMDIButtonStyle.mbMinimize:
					LAction.MDIAction = TMDIAction.maMinimize;
					break;
				case TMDIButtonStyle.mbRestore:
					LAction.MDIAction = TMDIAction.maRestore;
					break;
				case TMDIButtonStyle.mbClose:
					LAction.MDIAction = TMDIAction.maClose;
					break;
			}
			// The button is shown once it is fully set up.
			Result.Visible = true;
			return Result;
		}
		
		/// <summary>
		/// Skips children that are being destroyed. The buttons are created once, keyed on
		/// FRestoreButton being null; later calls only repoint their actions to the new child.
		/// </summary>
		protected internal void  MDIChildMaximized( TCustomForm ChildForm )
		{
			if  ( (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(ChildForm) & csDestroyingState) == 0) )
			{
				if  ( (FRestoreButton == null) )
				{
					FMinimizeButton = CreateMDIButton(this, TMDIButtonStyle.mbMinimize);
					FRestoreButton = CreateMDIButton(this, TMDIButtonStyle.mbRestore);
					FCloseButton = CreateMDIButton(this, TMDIButtonStyle.mbClose);
				}
				((object)FMinimizeButton.Action as TInternalMDIAction).Form = ChildForm;
				((object)FRestoreButton.Action as TInternalMDIAction).Form = ChildForm;
				((object)FCloseButton.Action as TInternalMDIAction).Form = ChildForm;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Frees all three buttons and nulls the fields, so the next maximized child recreates
		/// them.
		/// </summary>
		protected internal void  MDIChildRestored()
		{
			object LButton;
			
			LButton = FMinimizeButton;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LButton);
			FMinimizeButton = LButton as TCustomMDIMenuButton;
			LButton = FRestoreButton;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LButton);
			FRestoreButton = LButton as TCustomMDIMenuButton;
			LButton = FCloseButton;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LButton);
			FCloseButton = LButton as TCustomMDIMenuButton;
		}
		
		/// <summary>
		/// Runs only for a live MDI parent outside design mode with a resolved window-menu item.
		/// The first call creates the action list and a "-" separator item, and the separator is
		/// freed again if there are no children. Each child reuses its action (refreshing the
		/// caption) or gets a new activate action with its own client item. All these actions share
		/// a GroupIndex taken from the parent form's hash code.
		/// </summary>
		protected internal void  RefreshMDIMenu()
		{
			int i, LLast;
			TInternalMDIAction LAction;
			Elrevia.Vcl.Forms.IMDIForm LForm;
			
			if  ( (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(FParentForm) & csDestroyingState) == 0) && (((object)FParentForm as Elrevia.Vcl.Forms.IMDIForm).GetFormStyle() == Elrevia.Vcl.Forms.TFormStyle.fsMDIForm) && (!DesignMode && (FWindowMenuItem != null)) )
			{
				GetActiveMDIChild();
				if  ( (FMDIActionList == null) )
				{
					FMDIActionList = new TActionList(this);
					FSeparatorItem = FWindowMenuItem.Items.Add();
					FSeparatorItem.Caption = "-";
				}
				LForm = (object)FParentForm as Elrevia.Vcl.Forms.IMDIForm;
				if  ( (LForm.MDIChildCount == 0) )
				{
					object LSeparator = FSeparatorItem;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LSeparator);
					FSeparatorItem = LSeparator as TActionClientItem;
				}
				for (i = 0, LLast = LForm.MDIChildCount - 1; i <= LLast; i ++)
				{
					LAction = FindMDIAction(this, LForm.get_MDIChildren(i));
					if (LAction != null)
						LAction.Caption = LForm.get_MDIChildren(i).Caption;
					else
					{
						LAction = new TInternalMDIAction(FMDIActionList);
						LAction.MDIAction = TMDIAction.maActivate;
						((TContainedAction)LAction).ActionList = FMDIActionList;
						LAction.GroupIndex = FParentForm.GetHashCode();
						LAction.Form = LForm.get_MDIChildren(i);
						LAction.Caption = LForm.get_MDIChildren(i).Caption;
						LAction.ClientItem = FWindowMenuItem.Items.Add();
						LAction.jc = this;
						LAction.ClientItem.Action = LAction;
					}
					// The child at index 0 is the one marked checked.
					if  ( (i == 0) )
						LAction.Checked = true;
				}
			}
		}
		
		/// <summary>
		/// Open submenus are cleared before the mode switch, but only when the mode actually
		/// changes.
		/// </summary>
		protected internal override void  SetDesignMode( [In()] bool Value )
		{
			if ( (DesignMode != Value) )
				ClearSubMenus();
			base.SetDesignMode(Value);
		}
		
		/// <summary>
		/// Acts only on messages the base class did not handle. At design time, key-down codes 27
		/// and 37 to 40 are consumed. Code 27 during a menu loop also closes the menu and, if
		/// Designable, selects this bar in the designer.
		/// </summary>
		public override bool DesignWndProc( ref Elrevia.Vcl.Messages.TMessage Message )
		{
			bool Result;
			int LCharCode;
			
			Result = base.DesignWndProc(ref Message);
			if  ( !Result )
			{
				switch (Message.Msg)
				{
					case 256:
						LCharCode = Message.WParam;
						if  ( (LCharCode == 27 || LCharCode == 37 || LCharCode == 38 || LCharCode == 39 || LCharCode == 40) )
						{
							if  ( (Message.WParam == 27 && InMenuLoop) )
							{
								CloseMenu();
								if  ( Designable )
									Elrevia.Vcl.ActnMan.Unit.ActionBarDesigner.SetSelection(this);
							}
							Result = true;
						}
						break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// In horizontal bars, 39 and 37 move the selection in opposite directions, mirrored for
		/// right-to-left. Codes 38 and 40 open the selected item's popup, select its first entry
		/// and zero CharCode. At design time, a childless item needs Ctrl, which adds an empty
		/// child first; without Ctrl the method returns early. Vertical bars handle 37 and 39 only.
		/// </summary>
		[MessageMethodAttribute(256)]
		public virtual void  WMKeyDown( ref Elrevia.Vcl.Messages.TWMKey Message )
		{
			TCustomActionBar LPopup;
			
			switch (Orientation)
			{
				case TBarOrientation.boLeftToRight:
				case TBarOrientation.boRightToLeft:
					switch (Message.CharCode)
					{
						case 39:
							Select(Orientation == TBarOrientation.boLeftToRight);
							break;
						case 37:
							Select(Orientation != TBarOrientation.boLeftToRight);
							break;
						case 38:
						case 40:
							if  ( (Selected != null) )
							{
								if  ( DesignMode && !Selected.HasItems )
								{
									if  ( (((int)Elrevia.Vcl.Forms.Unit.KeyboardStateToShiftState() & ssCtrlState) == 0) )
										return;
									else
									{
										Selected.Items.Add();
										Elrevia.Vcl.ActnMan.Unit.NotifyDesigner(this);
									}
								}
								if  ( Selected.HasItems )
								{
									LPopup = CreatePopup(this, Selected.Control);
									LPopup.FindFirst().Control.Selected = true;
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
						case 37:
							Select(true);
							break;
						case 39:
							if  ( (Selected != null) && Selected.HasItems )
								Selected.Control.Keyed();
							break;
					}
					break;
			}
			base.WMKeyDown(ref Message);
		}
		
		[MessageMethodAttribute(274)]
		public virtual void  WMSysCommand( ref Elrevia.Vcl.Messages.TWMSysCommand Message )
		{
			TActionClientItem LHotKeyItem;
			
			// Acts only outside a menu loop, when enabled and visible, for command type 0xF100
			// (low four bits masked), with no mouse capture and a key other than 32 or 45.
			// Otherwise the message is left untouched.
			if  ( (!InMenuLoop && Enabled && Showing && (Message.CmdType & 0xFFF0) == 0xF100 && (Message.Key != 32 && Message.Key != 45 && Elrevia.Vcl.Windows.Unit.GetCapture() == 0)) )
			{
				// A nonzero key fires the matching accelerator item and stops there. Key 0 with ea
				// false selects the first visible item and turns PersistentHotKeys on.
				if  ( (Message.Key != 0) )
				{
					LHotKeyItem = FindAccelItem(Message.Key);
					if ( (LHotKeyItem != null) )
					{
						LHotKeyItem.Control.Keyed();
						Message.Result = 1;
						return;
					}
				}
				else if  ( !ea )
				{
					LHotKeyItem = FindFirstVisibleItem();
					PersistentHotKeys = true;
					if ( (LHotKeyItem != null) )
						LHotKeyItem.Control.Selected = true;
				}
				// The message is posted only when ea was false; ea is then reset, and Result 1
				// marks the command as handled.
				if  ( !ea )
					Elrevia.Vcl.Windows.Unit.PostMessage(Handle, 46096, 0, 0);
				ea = false;
				Message.Result = 1;
			}
		}
		
		[MessageMethodAttribute(132)]
		public virtual void  WMNCHitTest( ref Elrevia.Vcl.Messages.TWMPosition Message )
		{
			base.WMNCHitTest(ref Message);
			if  ( DesignMode )
				Message.Result = 1;
		}
		
		/// <summary>
		/// Setting this repaints the bar only if the value changes.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool Inactive
		{
			get
			{
				return FInactive;
			}
			set
			{
				this.SetInactive(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public new bool PersistentHotKeys
		{
			get
			{
				return base.PersistentHotKeys;
			}
			set
			{
				base.PersistentHotKeys = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool Shadows
		{
			get
			{
				return FShadows;
			}
			set
			{
				this.SetShadows(value);
			}
		}
		
		/// <summary>
		/// Sets ea to whether the char code is 18, then passes the message to the default handler;
		/// WMSysCommand reads and resets ea.
		/// </summary>
		[MessageMethodAttribute(260)]
		public virtual void  WMSysKeyDown( ref Elrevia.Vcl.Messages.TWMKey Message )
		{
			ea = Message.CharCode == 18;
			{ object m = Message.OriginalMessage; DefaultHandler(ref m); }
		}
		
		[MessageMethodAttribute(261)]
		public virtual void  WMSysKeyUp( ref Elrevia.Vcl.Messages.TWMKey Message )
		{
			ea = Message.CharCode == 18;
			{ object m = Message.OriginalMessage; DefaultHandler(ref m); }
		}
		
		/// <summary>
		/// Forces the static constructor of Unit to run before this class is first used.
		/// </summary>
		static TCustomActionMainMenuBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Setting a different caption re-resolves FWindowMenuItem at once.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string WindowMenu
		{
			get
			{
				return FWindowMenu;
			}
			set
			{
				this.SetWindowMenu(value);
			}
		}
	}
	#endregion
}
