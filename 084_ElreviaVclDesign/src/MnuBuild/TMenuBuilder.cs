/*
 * Runs the design-time menu editor window. It shows a chain of TMenuWin windows, one per open menu
 * level, linked through parentWindow and childWindow and starting at RootWindow. Each window holds
 * TMenuItemWin controls for its items. SetMenu and ChangeWorkMenu bind the editor to a menu and a
 * designer. NewPopup then opens, reuses or hides child windows as the active item changes, and
 * PositionPopup places each child beside or below its item. Popup-menu and IDE edit commands are
 * routed into key handling on the parent TMenuWin or into template insertion, and
 * FormDesignerRedraw repaints the designed form afterwards. A drag records its window chain in
 * WindowList, which CheckDragAcceptance and ReConstructDDList consult.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignWindows;
using Elrevia.Vcl.Design.MenuTmpl;
using Elrevia.Vcl.Design.MnuSelct;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Design.MnuBuild
{
	public partial class TMenuBuilder : TDesignWindow
	{
		#region Fields
		public Elrevia.Vcl.Menus.TPopupMenu MnuBuildPopup = null;
		public Elrevia.Vcl.Menus.TMenuItem PopupMenu1SelectMenu = null;
		public Elrevia.Vcl.Menus.TMenuItem PopupMenu1SaveAsTemplate = null;
		public Elrevia.Vcl.Menus.TMenuItem PopupMenu1InsertFromTemplate = null;
		public Elrevia.Vcl.Menus.TMenuItem PopupMenu1DeleteTemplates = null;
		public Elrevia.Vcl.Menus.TMenuItem InsertItem = null;
		public Elrevia.Vcl.Menus.TMenuItem DeleteItem = null;
		public Elrevia.Vcl.Menus.TMenuItem CreateSubmenu1 = null;
		public Elrevia.Vcl.Menus.TMenuItem SeparatorOne = null;
		public Elrevia.Vcl.Menus.TMenuItem InsertResourceItem = null;
		public Elrevia.Vcl.Dialogs.TOpenDialog LoadMenuDlg = null;
		public Elrevia.Vcl.Menus.TMenuItem SeparatorTwo = null;
		public Elrevia.Vcl.Menus.TMenuItem StayonTopItem = null;
		/// <summary>
		/// Names of the work menu's owner and of that owner's owner, as last used for the caption;
		/// ItemsModified compares them to decide whether the caption must be rebuilt.
		/// </summary>
		internal string OwnerName;
		internal string OwnerOwnerName;
		/// <summary>
		/// Text that BuildCaptionFromPieces appends after the owner names.
		/// </summary>
		internal string CaptionSuffix;
		internal int MenuHeightValue;
		internal int BitmapWidthValue;
		/// <summary>
		/// Set while NewPopup rearranges windows, so that a re-entrant call to NewPopup returns
		/// without acting.
		/// </summary>
		internal bool PopupBusy;
		/// <summary>
		/// When true, NewPopup opens a child window even if several items in the window are
		/// selected; SetDragState and ClearDragState reset it to false.
		/// </summary>
		internal bool DragAnyValue;
		internal TMenuItemWin DragSourceControl;
		/// <summary>
		/// Window chain captured by SetDragState: index 0 is the window where the drag started,
		/// followed by each of its parents up to the topmost; empty outside a drag.
		/// </summary>
		internal TMenuWin[] WindowList;
		/// <summary>
		/// First window of the chain, showing the work menu's top-level items; Notification clears
		/// it when the window is removed.
		/// </summary>
		internal TMenuWin RootWindow;
		/// <summary>
		/// True unless the top item's owner is a TPopupMenu (see IsNotPopupItem); FormResize only
		/// readjusts the root window for main menus.
		/// </summary>
		internal bool IsMainMenu;
		internal bool CaptionSelected;
		internal System.ComponentModel.Component MenuOwnerComponent;
		internal TMenuItemWin SpecialActiveWindow;
		/// <summary>
		/// Top menu item being edited. ChangeWorkMenu registers free notification on it, so
		/// Notification can drop it when it is freed.
		/// </summary>
		internal Elrevia.Vcl.Menus.TMenuItem CurrentWorkMenu;
		/// <summary>
		/// The TMenu that CurrentWorkMenu belongs to; FormClose makes it the designer's selection,
		/// and ItemDeleted detaches the editor when it is deleted.
		/// </summary>
		internal Elrevia.Vcl.Menus.TMenu ParentMenu;
		internal TStateFlags CurrentStateFlags;
		/// <summary>
		/// Set and cleared only by SetMenu, and read through the Designer property.
		/// </summary>
		internal Elrevia.Vcl.Design.DesignIntf.IDesigner DesignerHost;
		internal TMenuItemWin PendingControl;
		#endregion

		public void FormResize(object Sender)
		{
			// The root window is only adjusted for a main menu whose handle already exists; scroll
			// bars are recomputed in every case.
			if (RootWindow != null && RootWindow.HandleAllocated() && IsMainMenu)
				RootWindow.AdjustAfterParentSize();
			AdjustScrollBars();
		}

		public void FormDeactivate(object Sender)
		{
			// Cleared here and set again at the end of every SetMenu call.
			SelectCaption = false;
		}

		public void FormMouseDown(object Sender, Elrevia.Vcl.Controls.TMouseButton Button, 
			Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			SpecialActive = null;
		}

		public void FormDestroy(object Sender)
		{
			// Drops the unit-wide editor reference, which PositionPopup reads, and clears the drag
			// chain. The template store is written out only when it has changed.
			Unit.MenuEditor = null;
			WindowList = new TMenuWin[0];
			if (cn.Modified)
				cn.StreamTemplatesOut();
		}

		public void PopupMenu1SelectMenuClick(object Sender)
		{
			TMenuSelectDialog MenuSelectDialog1;
			System.ComponentModel.Component NewMenu = null;

			// NewMenu stays null unless the user confirms with OK. The dialog is freed before the
			// choice is applied, and only a TMenu selection reopens the editor on its Items with
			// the current designer.
			MenuSelectDialog1 = new TMenuSelectDialog(this);
			try
			{
				MenuSelectDialog1.SetData(MenuOwner);
				MenuSelectDialog1.ShowModal();
				if (MenuSelectDialog1.ModalResult == Elrevia.Vcl.Controls.TModalResult.mrOk)
					MenuSelectDialog1.GetData(ref NewMenu);
			}
			finally
			{
				MenuSelectDialog1.Free();
			}
			if (NewMenu is TMenu)
				SetMenu(((TMenu)NewMenu).Items, Designer, null);
		}

		public void PopupMenu1SaveAsTemplateClick(object Sender)
		{
			try
			{
				// The cursor is set back to default whether or not the save throws.
				Elrevia.Vcl.Design.MtMisc.Unit.MenuTemplateSave(this, cn, CurrentWorkMenu);
			}
			finally
			{
				Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crDefault;
			}
		}

		public void PopupMenu1InsertFromTemplateClick(object Sender)
		{
			TMenuTemplate Template = null;
			TMenuWin TargetWin;

			// Insertion is only attempted when stored templates exist and the user picks one. It
			// assumes the active control is a TMenuItemWin inside a TMenuWin, and the busy cursor
			// is reset in finally.
			if (cn.TemplatesSize > 0)
			{
				Template = Elrevia.Vcl.Design.MtMisc.Unit.MenuTemplateInsert(this, cn);
				if (Template != null)
				{
					try
					{
						Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crHourGlass;
						TargetWin = (ActiveControl as TMenuItemWin).Parent as TMenuWin;
						TargetWin.InsertMenuTemplate(ActiveControl as TMenuItemWin, ref Template, false);
					}
					finally
					{
						Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crDefault;
					}
				}
			}
		}


		public void PopupMenu1DeleteTemplatesClick(object Sender)
		{
			try
			{
				Elrevia.Vcl.Design.MtMisc.Unit.MenuTemplateDelete(this, cn);
			}
			finally
			{
				Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crDefault;
			}
		}

		/// <summary>
		/// Every editing command starts disabled, and each is enabled only when its condition
		/// holds. Template insert and delete need stored templates. Saving needs a non-empty work
		/// menu and free space in the store. Item commands need an active TMenuItemWin and a source
		/// that is not read-only.
		/// </summary>
		public void MnuBuildPopupPopup(object Sender)
		{
			PopupMenu1SaveAsTemplate.Enabled = false;
			PopupMenu1InsertFromTemplate.Enabled = false;
			PopupMenu1DeleteTemplates.Enabled = false;
			CreateSubmenu1.Enabled = false;
			InsertItem.Enabled = false;
			DeleteItem.Enabled = false;
			if (cn.TemplatesSize > 0)
			{
				PopupMenu1InsertFromTemplate.Enabled = true;
				PopupMenu1DeleteTemplates.Enabled = true;
			}
			if ((CurrentWorkMenu != null) && (CurrentWorkMenu.Count > 0) && cn.IsSpaceAvailable())
				PopupMenu1SaveAsTemplate.Enabled = true;
			if ((ActiveControl != null) && !((Elrevia.Vcl.Design.DesignIntf.IDesigner60)Designer).IsSourceReadOnly() && (ActiveControl is TMenuItemWin))
			{
				TMenuItemWin ActiveItem = ActiveControl as TMenuItemWin;
				// Submenu creation is refused for items in a window drawn as a menu bar, and
				// whenever the helper's result is true.
				bool isMenuBar = Unit.MarkTransientIfUnnamed(ActiveItem.MenuItem);
				CreateSubmenu1.Enabled = (ActiveItem.Parent is TMenuWin) && !((TMenuWin)ActiveItem.Parent).TreatAsMenuBar() && !isMenuBar;
				InsertItem.Enabled = true;
				DeleteItem.Enabled = true;
			}
			// The check mark mirrors the current FormStyle, which StayonTopItemClick toggles.
			StayonTopItem.Checked = FormStyle == Elrevia.Vcl.Forms.TFormStyle.fsStayOnTop;
		}

		public void InsertItemClick(object Sender)
		{
			if ((ActiveControl != null) && (ActiveControl.Parent is TMenuWin))
			{
				// Routes the command through the parent window's key handling with a fixed key
				// code, so it takes the same path as keyboard input; the designed form is
				// repainted afterwards.
				ushort Key = 45;
				((TMenuWin)ActiveControl.Parent).HandleKeyDown(ActiveControl, ref Key, 0);
				FormDesignerRedraw();
			}
		}

		public void DeleteItemClick(object Sender)
		{
			// Delete checks for an active control and a writable source itself.
			Delete();
			FormDesignerRedraw();
		}

		public void CreateSubmenu1Click(object Sender)
		{
			ushort Key;

			if ((ActiveControl != null) && (ActiveControl.Parent is TMenuWin))
			{
				// Same routing as InsertItemClick, but with a different key code and Ctrl held; no
				// repaint follows.
				Key = 39;
				((TMenuWin)ActiveControl.Parent).HandleKeyDown(ActiveControl, ref Key, Elrevia.Vcl.Classes.TShiftState.ssCtrl);
			}
		}

		public void InsertResourceItemClick(object Sender)
		{
			// The template is created before the dialog and freed in finally, so it is released on
			// cancel or failure. It is inserted only when the dialog returns true and the template
			// then holds an Item.
			TMenuTemplate Template = new TMenuTemplate(this);
			TMenuWin TargetWin;

			try
			{
				if (LoadMenuDlg.Execute())
				{
					Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crHourGlass;
					if (Template.Item != null)
					{
						TargetWin = (ActiveControl as TMenuItemWin).Parent as TMenuWin;
						TargetWin.InsertMenuTemplate(ActiveControl as TMenuItemWin, ref Template, true);
					}
				}
			}
			finally
			{
				Template.Free();
				Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crDefault;
			}
		}

		public void FormClose(object Sender, ref Elrevia.Vcl.Forms.TCloseAction Action)
		{
			Elrevia.Vcl.Design.DesignIntf.IDesignerSelections DesignerSelections;

			// Selects the owning TMenu in the designer before detaching, because SetMenu(null,
			// ...) clears DesignerHost, which the Designer property returns. After that call the
			// work menu is null and the window is hidden.
			if (ParentMenu != null)
			{
				DesignerSelections = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
				DesignerSelections.Add(ParentMenu);
				((Elrevia.Vcl.Design.DesignIntf.IDesigner60)Designer).SetSelections(DesignerSelections);
			}
			SetMenu(null, null, null);
		}


		public void StayonTopItemClick(object Sender)
		{
			if (FormStyle == Elrevia.Vcl.Forms.TFormStyle.fsStayOnTop)
				FormStyle = Elrevia.Vcl.Forms.TFormStyle.fsNormal;
			else
				FormStyle = Elrevia.Vcl.Forms.TFormStyle.fsStayOnTop;
		}
		public void FormMouseUp(object Sender, Elrevia.Vcl.Controls.TMouseButton Button, 
			Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			// Repaints the designed form after any mouse release on the editor.
			FormDesignerRedraw();
		}
		
		/// <summary>
		/// Flags each axis whose scroll range exceeds the client extent. For example, a vertical
		/// range of 600 with ClientHeight 400 sets svVertical only.
		/// </summary>
		internal TScrollVisibility ComputeScrollVisibility()
		{
			TScrollVisibility Result = 0;

			if (VertScrollBar.Range > ClientHeight)
				Result |= TScrollVisibility.svVertical;
			if (HorzScrollBar.Range > ClientWidth)
				Result |= TScrollVisibility.svHorizontal;
			return Result;
		}

		/// <summary>
		/// The root window counts as "home" on an axis when its position equals minus the system
		/// border width. For example, with a border of 1, Left == -1 sets fwHomeHorz. With no root
		/// window, no flags are set.
		/// </summary>
		internal THomeValue ComputeHomeFlags()
		{
			THomeValue Result = 0;

			if (RootWindow != null)
			{
				if (RootWindow.Left == -Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CXBORDER))
					Result |= THomeValue.fwHomeHorz;
				if (RootWindow.Top == -Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CYBORDER))
					Result |= THomeValue.fwHomeVert;
			}
			return Result;
		}

		/// <summary>
		/// Linear search of the drag chain by object.Equals; returns false when the chain is empty
		/// or null.
		/// </summary>
		internal bool IsWindowInChain(TMenuWin Item)
		{
			int i;
			bool Result = false;

			for (i = 0; i < Length(WindowList); i++)
			{
				Result = object.Equals(WindowList[i], Item);
				if (Result)
					break;
			}
			return Result;
		}

		[Elrevia.Delphi.MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_WININICHANGE)]
		public virtual void WMWinIniChange(ref Elrevia.Vcl.Messages.TMessage Message)
		{
		}

		/// <summary>
		/// Walks from the first window down the childWindow links and asks each window for a
		/// control showing MenuItem. It stops at the first hit. When nothing is found, both Win and
		/// R end up null and the result is false.
		/// </summary>
		internal bool FindWindowForItem(Elrevia.Vcl.Menus.TMenuItem MenuItem, ref TMenuWin Win, ref TMenuItemWin R)
		{
			R = null;
			Win = FirstWindow;
			while (Win != null)
			{
				R = Win.GetWindowForItem(MenuItem);
				if (R != null)
					break;
				else
					Win = Win.childWindow;
			}
			return R != null;
		}

		internal void SetWorkMenuSilently(Elrevia.Vcl.Menus.TMenuItem AItem)
		{
			// Changes the work menu without selecting its first item; a minimized editor is still
			// restored.
			ChangeWorkMenu(AItem, false, true);
		}

		/// <summary>
		/// Walks down from the root. Each window selects the controls for items in AList and
		/// returns one of them, NewPopup opens that control's child, and the walk continues in the
		/// new child. It stops at the first window with no matching item, or when no child window
		/// exists.
		/// </summary>
		internal void RebuildPopupsForList(Elrevia.Vcl.Classes.TList AList)
		{
			PendingControl = null;
			if (RootWindow != null && AList != null)
			{
				TMenuWin Win = RootWindow;
				do
				{
					TMenuItemWin ItemWin = Win.SelectItemsByMenuItems(AList);
					if (ItemWin != null)
					{
						NewPopup(Win, ItemWin);
						Win = Win.childWindow;
					}
					else
						Win = null;
				}
				while (Win != null);
			}
		}

		protected override void ActiveChanged()
		{
			// Whenever focus moves to an item control, the popup chain is rebuilt for it.
			Unit.ReportFailure("ActiveChanged");
			if (ActiveControl is TMenuItemWin)
				NewPopup(ActiveControl.Parent as TMenuWin, ActiveControl as TMenuItemWin);
		}

		protected override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			// Removing the work menu goes through the WorkMenu setter, which calls
			// ChangeWorkMenu(null, ...) and hides the editor. Removing the root window only clears
			// the reference. A repaint follows every notification.
			if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove)
				if (object.Equals(AComponent, WorkMenu))
					WorkMenu = null;
				else if (object.Equals(AComponent, RootWindow))
					RootWindow = null;

			base.Notification(AComponent, Operation);
			FormDesignerRedraw();
		}

		public void DoActivate()
		{
			if (WindowState == Elrevia.Vcl.Forms.TWindowState.wsMinimized)
				WindowState = Elrevia.Vcl.Forms.TWindowState.wsNormal;

			Visible = true;
			SetFocus();
			// UseNameTable is true only if a file exists at the designer's executable base path
			// with ".DIN" appended.
			Unit.UseNameTable = Elrevia.Vcl.Units.SysUtils.FileExists(((Elrevia.Vcl.Design.DesignIntf.IDesigner60)Designer).GetPathAndBaseExeName() + ".DIN");
		}

		/// <summary>
		/// Builds the caption as owner's owner name, separator, owner name, then suffix. For
		/// example, "Menu1" owned by "Form1" gives "Form1" + DotSep + "Menu1" + CaptionSuffix. The
		/// names are kept for ItemsModified.
		/// </summary>
		public void BuildCaptionFromPieces()
		{
			if (CurrentWorkMenu != null)
			{
				OwnerName = TComponentHelper.get_Name(TComponentHelper.get_Owner(CurrentWorkMenu));
				OwnerOwnerName = TComponentHelper.get_Name(TComponentHelper.get_Owner(TComponentHelper.get_Owner(CurrentWorkMenu)));
				Caption = OwnerOwnerName + Elrevia.Vcl.TypInfo.Unit.DotSep + OwnerName + CaptionSuffix;
			}
			else
				Caption = Elrevia.Vcl.Design.MnuConst.Unit.SWindowCaption;
		}
		/// <summary>
		/// Clears WorkMenu on every window currently showing AMenu; every control is assumed to be
		/// a TMenuWin.
		/// </summary>
		public void ClearWorkMenu(Elrevia.Vcl.Menus.TMenuItem AMenu)
		{
			int i;

			for (i = ControlCount - 1; i >= 0; i--)
				if (object.Equals((get_Controls(i) as TMenuWin).workMenu, AMenu))
					(get_Controls(i) as TMenuWin).WorkMenu = null;
		}

		/// <summary>
		/// GetRootMenuItem maps the window's menu to its ancestor directly below the top item. The
		/// control for that ancestor is then looked up in the first window.
		/// </summary>
		public TMenuItemWin GetActiveItem(TMenuWin MenuWin)
		{
			return FindItemControlAcross(this, GetRootMenuItem(MenuWin.WorkMenu));
		}
		/// <summary>
		/// Creates a blank transient item. When ItemOnly is false, the item is wrapped in a second
		/// blank transient parent, so the caller receives a one-item submenu. The designed form is
		/// repainted before returning.
		/// </summary>
		public Elrevia.Vcl.Menus.TMenuItem GetANewMenu(bool ItemOnly)
		{
			Elrevia.Vcl.Menus.TMenuItem Result;
			Elrevia.Vcl.Menus.TMenuItem MenuItem;

			MenuItem = Unit.CreateTransientItem(MenuOwner);
			MenuItem.Caption = "";
			if (ItemOnly)
				Result = MenuItem;
			else
			{
				Result = Unit.CreateTransientItem(MenuOwner);
				Result.Caption = "";
				Result.Add(MenuItem);
			}
			FormDesignerRedraw();
			return Result;
		}

		/// <summary>
		/// Only an item with children can own a submenu window; returns the first window whose
		/// WorkMenu is that item, otherwise null.
		/// </summary>
		public TMenuWin GetSubWinForItem(TMenuItemWin ItemCtl)
		{
			TMenuWin Result = null;
			int i;
			Elrevia.Vcl.Menus.TMenuItem MenuItem;

			MenuItem = ItemCtl.MenuItem;
			if ((MenuItem != null) && (MenuItem.Count > 0))
				for (i = 0; i < ControlCount; i++)
					if (object.Equals((get_Controls(i) as TMenuWin).WorkMenu, MenuItem))
					{
						Result = get_Controls(i) as TMenuWin;
						break;
					}
			return Result;
		}

		public void ItemGotFocus(TMenuWin MenuWin, TMenuItemWin MenuCtl)
		{
			Unit.ReportFailure("ItemGotFocus: ...");
			ScrollInView(MenuCtl);
		}
		/// <summary>
		/// A control without an item, or a top item with no parent, only hides other windows.
		/// Otherwise, unless already busy, and only when at most one item is selected in MenuWin or
		/// DragAny is set, a window is chosen for the item's children (existing, hidden or new).
		/// Windows off the path are hidden and unlinked, and the chosen window is attached as
		/// MenuWin's child and positioned. With no window, MenuWin's child link is cleared.
		/// </summary>
		public void NewPopup(TMenuWin MenuWin, TMenuItemWin MenuCtl)
		{
			PopupPlacement v = new PopupPlacement();

			v.MenuCtl = MenuCtl;
			v.MenuWin = MenuWin;
			if ((v.MenuCtl == null) || (v.MenuCtl.MenuItem == null) || (v.MenuCtl.MenuItem.Parent == null))
				HideOtherWindows(ref v, this);
			else
			{
				Unit.ReportFailure("NewPopup: ...");
				if (!PopupBusy)
					if (DragAnyValue || (v.MenuWin.ItemsSelected <= 1))
					{
						// Guards against re-entry while windows are shown, hidden and relinked in
						// the steps below.
						PopupBusy = true;
						v.Popup = ChooseWindow(this, ref v);
						HideOtherWindows(ref v, this);
						UnlinkHiddenWindows(this);
						if (v.Popup != null)
						{
							v.Popup.WorkMenu = v.MenuCtl.MenuItem;
							// A window reused from a drag chain keeps its existing parent link;
							// the link is only filled when empty.
							if (v.Popup.parentWindow == null)
								v.Popup.parentWindow = v.MenuWin;
							v.MenuWin.childWindow = v.Popup;
							PositionPopup(this, ref v);
						}
						else
							v.MenuWin.childWindow = null;
						PopupBusy = false;
						AdjustScrollBars();
						ScrollInView(v.MenuCtl);
					}
			}
		}

		/// <summary>
		/// Clears selections in every window except Sender; a null Sender resets all windows.
		/// </summary>
		public void ResetAllSelections([DefaultParameterValue(null)] TMenuWin Sender)
		{
			int i;

			for (i = ControlCount - 1; i >= 0; i--)
				if (!object.Equals(get_Controls(i), Sender))
					(get_Controls(i) as TMenuWin).ResetAllSelections();
		}

		public void FormDesignerRedraw()
		{
			FormDesignerRedraw(Designer);
		}

		/// <summary>
		/// Only acts when the designer's root is a TCustomForm. It forces a frame recalculation and
		/// nonclient and client repaints. It then keeps the unit-wide FNCHeight in step with
		/// whether the form shows a non-empty main menu: the form grows by the menu-bar height when
		/// such a menu first appears, and shrinks back when it disappears or empties.
		/// </summary>
		public void FormDesignerRedraw(Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner)
		{
			Elrevia.Vcl.Forms.TCustomForm Root;
			Elrevia.Vcl.Menus.TMenu Menu;
			int NCSize;

			if ((ADesigner != null) &&
				(((Elrevia.Vcl.Design.DesignIntf.IDesigner60)ADesigner).Root != null) &&
				(((Elrevia.Vcl.Design.DesignIntf.IDesigner60)ADesigner).Root is Elrevia.Vcl.Forms.TCustomForm))
			{
				Root = (Elrevia.Vcl.Forms.TCustomForm)((Elrevia.Vcl.Design.DesignIntf.IDesigner60)ADesigner).Root;
				// With NOSIZE, NOMOVE, NOZORDER and NOACTIVATE, SWP_FRAMECHANGED only makes
				// Windows recompute the nonclient frame.
				Elrevia.Vcl.Windows.Unit.SetWindowPos(Root.Handle, 0, 0, 0, 0, 0, Elrevia.Vcl.Windows.Unit.SWP_NOSIZE | Elrevia.Vcl.Windows.Unit.SWP_NOMOVE |
					Elrevia.Vcl.Windows.Unit.SWP_NOACTIVATE | Elrevia.Vcl.Windows.Unit.SWP_NOZORDER | Elrevia.Vcl.Windows.Unit.SWP_FRAMECHANGED);
				Root.Perform(Elrevia.Vcl.Messages.Unit.WM_NCPAINT, 0, 0);
				Root.Perform(Elrevia.Vcl.Messages.Unit.WM_PAINT, 0, 0);
				Menu = Root.Menu;
				if (Menu != null && Menu is TMainMenu && Menu.Items.Count > 0 && Unit.FNCHeight == 0)
				{
					// Example: a menu height of 20 on a 300-pixel form sets FNCHeight to 20 and
					// Height to 320; the branch below later restores 300 and sets FNCHeight back
					// to 0.
					Unit.FNCHeight = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CYMENU);
					NCSize = Root.Height + Unit.FNCHeight;
					Root.Height = NCSize;
				}
				else if ((Menu == null && Unit.FNCHeight != 0) || (Menu != null && Menu.Items.Count == 0 && Unit.FNCHeight != 0))
				{
					NCSize = Root.Height - Unit.FNCHeight;
					Unit.FNCHeight = 0;
					Root.Height = NCSize;
				}
			}
		}

		/// <summary>
		/// Ignores other designers. Deleting the edited TMenu detaches and hides the editor.
		/// Deleting an item that has a control in the window chain lets that window remove the
		/// control.
		/// </summary>
		public override void ItemDeleted([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, System.MarshalByRefObject AItem)
		{
			TMenuWin Win = null;
			TMenuItemWin Win2 = null;

			if (ADesigner == Designer)
				if (AItem is Elrevia.Vcl.Menus.TMenu && object.Equals(AItem, ParentMenu))
				{
					SetMenu(null, null, null);
					Visible = false;
				}
				else if (AItem is Elrevia.Vcl.Menus.TMenuItem && ParentMenu != null && FindWindowForItem(((Elrevia.Vcl.Menus.TMenuItem)AItem), ref Win, ref Win2))
					Win.ItemDeleted(Win2, false, false);
		}
		public override void ItemInserted([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, System.MarshalByRefObject AItem)
		{
		}
		/// <summary>
		/// Skipped for other designers and while sfInUpdate is set. The caption is rebuilt only if
		/// either owner name changed, and visible windows refresh their items. The designed form is
		/// repainted in every case.
		/// </summary>
		public override void ItemsModified([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner)
		{
			int i;

			if ((ADesigner == Designer) && ((StateFlags & TStateFlags.sfInUpdate) == 0))
			{
				if (CurrentWorkMenu != null)
					if ((string.CompareOrdinal(TComponentHelper.get_Name(TComponentHelper.get_Owner(CurrentWorkMenu)), OwnerName) != 0) ||
						(string.CompareOrdinal(TComponentHelper.get_Name(TComponentHelper.get_Owner(TComponentHelper.get_Owner(CurrentWorkMenu))), OwnerOwnerName) != 0))
						BuildCaptionFromPieces();
				for (i = ControlCount - 1; i >= 0; i--)
					if (get_Controls(i).Visible)
					{
						(get_Controls(i) as TMenuWin).UpdateNotification();
						(get_Controls(i) as TMenuWin).UpdateMenuAssignments();
					}
			}
			FormDesignerRedraw();
		}
		public override void DesignerOpened([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, bool AResurrecting)
		{
		}

		/// <summary>
		/// Hides and detaches the editor only when its own designer closes.
		/// </summary>
		public override void DesignerClosed([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, bool AGoingDormant)
		{
			if (ADesigner == Designer)
			{
				Hide();
				SetMenu(null, null, null);
			}
		}
		/// <summary>
		/// With no drag chain, the result is false. Inside the start window, only unselected items
		/// accept a drop. Elsewhere, the code climbs from StartWin and tracks the item each level
		/// opens. On reaching the start window, it refuses when that item is selected, since the
		/// target then lies beneath a dragged item; if the start window is never reached, the drop
		/// is accepted.
		/// </summary>
		public bool CheckDragAcceptance(TMenuWin StartWin, TMenuItemWin StartCtl)
		{
			TMenuWin Dragging;
			TMenuWin Source;
			Elrevia.Vcl.Menus.TMenuItem DragState;
			TMenuItemWin FindCtl;
			bool Result = false;

			if (Length(WindowList) > 0)
			{
				Dragging = WindowList[0];
				if (object.Equals(StartWin, Dragging))
				{
					if (!StartCtl.Selected)
						Result = true;
				}
				else
				{
					Result = true;
					Source = StartWin.parentWindow;
					DragState = StartWin.WorkMenu;
					if (Source != null)
						do
						{
							FindCtl = FindItemControl(Source, DragState);
							if (object.Equals(Source, Dragging))
							{
								// Example: drag starts in A, B is opened from A's item X, and the
								// target is in C under B. The climb reaches A with DragState == X,
								// and accepts only if X is not selected.
								Result = !((FindCtl != null) && FindCtl.Selected);
								break;
							}
							else
							{
								DragState = Source.WorkMenu;
								Source = Source.parentWindow;
							}
						}
						while (Source != null);
				}
			}
			return Result;
		}
		public void ClearDragState()
		{
			WindowList = new TMenuWin[0];
			DragSourceControl = null;
			DragAnyValue = false;
		}
		/// <summary>
		/// On Alt+F10, shows the editor's popup a quarter of the way into the client area (400x200
		/// gives client point 100,50, converted to screen). Key is zeroed so no later handler acts
		/// on it.
		/// </summary>
		public void HandleAltF10(Elrevia.Vcl.Classes.TShiftState Shift, ref ushort Key)
		{
			Elrevia.Vcl.Types.TPoint P = new Elrevia.Vcl.Types.TPoint();

			if (Key == Elrevia.Vcl.Windows.Unit.VK_F10 && ((Shift & Elrevia.Vcl.Classes.TShiftState.ssAlt) != 0) && (PopupMenu != null))
			{
				P.X = ClientWidth / 4;
				P.Y = ClientHeight / 4;
				P = ClientToScreen(P);
				PopupMenu.Popup(P.X, P.Y);
				Key = 0;
			}
		}

		/// <summary>
		/// Restores the chain recorded at drag start. Visible windows reached from the root that
		/// are not in the list are hidden, and hidden list windows are shown. The list is then
		/// relinked in reverse, because index 0 is the deepest window and the last entry is the
		/// topmost.
		/// </summary>
		public void ReConstructDDList()
		{
			int i;
			TMenuWin Win;

			if (Length(WindowList) > 0)
			{
				Win = RootWindow;
				if (Win != null)
					do
					{
						if (Win.Visible && !IsWindowInChain(Win))
							Win.Visible = false;
						Win = Win.childWindow;
					}
					while (Win != null);
				for (i = Length(WindowList) - 1; i >= 0; i--)
					if (!WindowList[i].Visible)
						WindowList[i].Visible = true;
				// Example with three entries: W[2] has no parent and child W[1]; W[1] has parent
				// W[2] and child W[0]; W[0] has parent W[1] and no child.
				WindowList[Length(WindowList) - 1].parentWindow = null;
				WindowList[0].childWindow = null;
				if (Length(WindowList) > 1)
				{
					WindowList[Length(WindowList) - 1].childWindow = WindowList[Length(WindowList) - 2];
					WindowList[0].parentWindow = WindowList[1];
				}
				for (i = Length(WindowList) - 2; i >= 1; i--)
				{
					WindowList[i].parentWindow = WindowList[i + 1];
					WindowList[i].childWindow = WindowList[i - 1];
				}
			}
		}

		/// <summary>
		/// Records the start window and then each parent. For example, starting in C under B under
		/// root A gives [C, B, A]. The array grows by one per step, and DragAny is reset.
		/// </summary>
		public void SetDragState(TMenuWin StartWin, TMenuItemWin StartControl)
		{
			TMenuWin Source;

			WindowList = new TMenuWin[0];
			Source = StartWin;
			if (Source != null)
				do
				{
					Array.Resize(ref WindowList, Length(WindowList) + 1);
					WindowList[Length(WindowList) - 1] = Source;
					Source = Source.parentWindow;
				}
				while (Source != null);

			DragSourceControl = StartControl;
			DragAnyValue = false;
		}

		/// <summary>
		/// Binds the editor to AMenuItem and ADesigner; a null item or designer clears both the
		/// designer and MenuOwner. The item's top ancestor becomes the work menu. When AMenuItem is
		/// not the top item, popups are opened along its path and a control is selected in the
		/// deepest window. In all cases SelectCaption ends up true.
		/// </summary>
		public void SetMenu(Elrevia.Vcl.Menus.TMenuItem AMenuItem, [In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner,
			[DefaultParameterValue(null)] Elrevia.Vcl.Classes.TList AList)
		{
			ItemSearch v = new ItemSearch();

			v.AMenuItem = AMenuItem;
			if ((v.AMenuItem == null) || (ADesigner == null))
			{
				DesignerHost = null;
				MenuOwnerComponent = null;
			}
			else
			{
				DesignerHost = ADesigner;
				MenuOwnerComponent = ((Elrevia.Vcl.Design.DesignIntf.IDesigner60)DesignerHost).Root;
			}
			try
			{
				// Fills v.List from the item upward, excluding the top, and returns the top. For
				// example, Top > File > Open gives List [Open, File] and FirstItem Top.
				v.FirstItem = BuildItemPath(ref v);
				IsMainMenu = IsNotPopupItem(ref v);
				// The first control is selected only when AMenuItem is itself the top item; a
				// minimized window is restored only when no AList is given.
				ChangeWorkMenu(v.FirstItem, object.Equals(v.FirstItem, v.AMenuItem), (AList == null));
				if (!object.Equals(v.FirstItem, v.AMenuItem) && (RootWindow != null))
				{
					TMenuWin Win = RootWindow;
					int i;
					TMenuItemWin R2;

					// Opens popups from the top-level item downward, for example File and then
					// Open. It stops when a level has no control for the item or no child window
					// opened.
					for (i = Length(v.List) - 1; i >= 0; i--)
					{
						v.FirstItem = v.List[i];
						R2 = Win.GetWindowForItem(v.FirstItem);
						if (R2 == null)
							break;
						NewPopup(Win, R2);
						Win = Win.childWindow;
						if (Win == null)
							break;
					}

					Win = RootWindow;
					// Descends to the deepest open window, then looks for AMenuItem's control
					// there, then in that window's parent, and finally falls back to the first
					// control.
					while (Win.childWindow != null)
						Win = Win.childWindow;
					if (Win != null)
					{
						R2 = Win.GetWindowForItem(v.AMenuItem);
						if ((R2 == null) && (Win.parentWindow != null))
							R2 = Win.parentWindow.GetWindowForItem(v.AMenuItem);
						if (R2 == null)
							R2 = Win.get_Controls(0) as TMenuItemWin;
						if (AList != null)
							RebuildPopupsForList(AList);
						else
							Unit.SelectAndMakeActive(R2, TSelectionClearMode.scm_All, false);
					}
				}
				else
					RebuildPopupsForList(AList);
			}
			finally
			{
				SelectCaption = true;
			}
		}

		/// <summary>
		/// Moves free notification from the old work menu to the new one. With no menu, the editor
		/// clears ParentMenu, hides itself, notifies every window and detaches all windows except
		/// the root. With a menu, it records the parent TMenu and may restore from minimized. The
		/// root then closes its children, clears selections and shows the new menu, followed by a
		/// resize and a caption rebuild.
		/// </summary>
		public void ChangeWorkMenu(Elrevia.Vcl.Menus.TMenuItem Value, bool SetActiveControl, [DefaultParameterValue(true)] bool ReactivateWindow)
		{
			SpecialActive = null;
			if (CurrentWorkMenu != null)
				CurrentWorkMenu.RemoveFreeNotification(this);
			// A value already in csDestroying is treated as null, so a component being freed is
			// neither registered nor shown.
			if ((Value != null) && ((TComponentHelper.get_ComponentState(Value) & TComponentState.csDestroying) == 0))
				CurrentWorkMenu = Value;
			else
				CurrentWorkMenu = null;
			if (CurrentWorkMenu == null)
			{
				ParentMenu = null;
				Visible = false;
				int i;

				for (i = ControlCount - 1; i >= 0; i--)
					(get_Controls(i) as TMenuWin).MenuInvalidNotification();
				for (i = ControlCount - 1; i >= 0; i--)
					if (!object.Equals(get_Controls(i), RootWindow))
						(get_Controls(i) as TMenuWin).WorkMenu = null;
			}
			else
			{
				CurrentWorkMenu.FreeNotification(this);
				ParentMenu = CurrentWorkMenu.GetParentMenu();
				if (ReactivateWindow && WindowState == Elrevia.Vcl.Forms.TWindowState.wsMinimized)
					WindowState = Elrevia.Vcl.Forms.TWindowState.wsNormal;
			}
			if (RootWindow != null)
			{
				RootWindow.CloseChildMenus();
				RootWindow.ResetAllSelections();
				RootWindow.WorkMenu = CurrentWorkMenu;
				RootWindow.Visible = true;
				// Focus is cleared first; the first item is selected and made active only when
				// SetActiveControl is true and the root has controls.
				ActiveControl = null;
				if (SetActiveControl && (RootWindow.ControlCount > 0))
				{
					(RootWindow.get_Controls(0) as TMenuItemWin).Selected = true;
					ActiveControl = RootWindow.get_Controls(0) as TMenuItemWin;
				}
				FormResize(this);
			}
			BuildCaptionFromPieces();
		}
		
		/// <summary>
		/// Delete applies its own read-only check; Copy runs regardless.
		/// </summary>
		public void Cut()
		{
			Copy();
			Delete();
		}
		/// <summary>
		/// Streams the selected items of the active control's window, together with MenuOwner, to
		/// the clipboard; the stream is freed afterwards.
		/// </summary>
		public void Copy()
		{
			TMemoryStream SelectionsStrm = new TMemoryStream();

			try
			{
				((TMenuWin)ActiveControl.Parent).StreamSelections(SelectionsStrm, MenuOwner);
				Elrevia.Vcl.Design.VCLEditors.Unit.CopyStreamToClipboard(SelectionsStrm);
			}
			finally
			{
				SelectionsStrm.Free();
			}
		}

		/// <summary>
		/// Loads the clipboard contents using the owner of the work menu's owner, which is the
		/// component named first in the caption, and inserts them at the active item. The cursor is
		/// reset and the template freed in finally.
		/// </summary>
		public void Paste()
		{
			TMenuTemplate Template = new TMenuTemplate(this);
			TMenuWin TargetWin;

			try
			{
				Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crHourGlass;
				Template.LoadFromClipboard(TComponentHelper.get_Owner(TComponentHelper.get_Owner(CurrentWorkMenu)));
				TargetWin = (ActiveControl as TMenuItemWin).Parent as TMenuWin;
				TargetWin.InsertMenuTemplate(ActiveControl as TMenuItemWin, ref Template, true);
			}
			finally
			{
				Template.Free();
				Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crDefault;
			}
		}

		/// <summary>
		/// Does nothing without an active control or when the source is read-only; otherwise it
		/// routes a fixed key code through the parent window's key handling.
		/// </summary>
		public void Delete()
		{
			if ((ActiveControl != null) && !((Elrevia.Vcl.Design.DesignIntf.IDesigner60)Designer).IsSourceReadOnly())
			{
				ushort Key = 46;
				((TMenuWin)ActiveControl.Parent).HandleKeyDown(ActiveControl, ref Key, 0);
			}
		}

		/// <summary>
		/// esCanEditOle is always reported. Cut, copy and delete need a selected item in some
		/// window. Paste needs either component-format data on the clipboard, or text that
		/// PossibleStream accepts.
		/// </summary>
		public override TEditState GetEditState()
		{
			Elrevia.Vcl.Clipbrd.TClipboard ClipboardObject;
			TEditState Result = TEditState.esCanEditOle;

			if (HasSelectedWindow(this))
				Result = (TEditState.esCanCut | TEditState.esCanCopy | TEditState.esCanDelete);
			ClipboardObject = Elrevia.Vcl.Clipbrd.Unit.Clipboard();
			if (ClipboardObject.HasFormat(Elrevia.Vcl.Design.VCLEditors.Unit.CF_COMPONENTS) || (ClipboardObject.HasFormat((ushort)Elrevia.Vcl.Windows.Unit.CF_TEXT) && Elrevia.Vcl.Design.DesignEditors.Unit.PossibleStream(ClipboardObject.AsText)))
				Result |= TEditState.esCanPaste;
			return Result;
		}

		/// <summary>
		/// Returns false for any action other than cut, copy, paste or delete, so the caller knows
		/// it was not handled.
		/// </summary>
		public override bool EditAction(TEditAction Action)
		{
			bool Result = true;

			switch (Action)
			{
				case TEditAction.eaCut:
					Cut();
					break;							
				case TEditAction.eaCopy:
					Copy();
					break;							
				case TEditAction.eaPaste:
					Paste();
					break;							
				case TEditAction.eaDelete:
					Delete();
					break;							
				default:
					Result = false;
					break;
			}
			return Result;
		}

		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.Design.DesignIntf.IDesigner Designer
		{
			get { return DesignerHost; }
		}

		[System.ComponentModel.Browsable(false)]
		public int BitMapWidth
		{
			get { return BitmapWidthValue; }
		}

		[System.ComponentModel.Browsable(false)]
		public bool DragAny
		{
			get { return DragAnyValue; }
			set { DragAnyValue = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public TMenuItemWin DragControl
		{
			get { return DragSourceControl; }
			set { DragSourceControl = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public TMenuWin FirstWindow
		{
			get { return RootWindow; }
		}

		[System.ComponentModel.Browsable(false)]
		public TStateFlags StateFlags
		{
			get { return CurrentStateFlags; }
			set { CurrentStateFlags = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public int MenuHeight
		{
			get { return MenuHeightValue; }
		}

		[System.ComponentModel.Browsable(false)]
		public bool MainMenu
		{
			get { return IsMainMenu; }
		}

		[System.ComponentModel.Browsable(false)]
		public System.ComponentModel.Component MenuOwner
		{
			get { return MenuOwnerComponent; }
			set { MenuOwnerComponent = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public TScrollVisibility ScrollVisibility
		{
			// Computed on every read from the current scroll ranges and client size.
			get { return ComputeScrollVisibility(); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool SelectCaption
		{
			get { return CaptionSelected; }
			set { CaptionSelected = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public TMenuItemWin SpecialActive
		{
			get { return SpecialActiveWindow; }
			set { SpecialActiveWindow = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.Menus.TMenuItem WorkMenu
		{
			get { return CurrentWorkMenu; }
			// The setter goes through ChangeWorkMenu without selecting an item, so assigning null
			// hides the editor.
			set { SetWorkMenuSilently(value); }
		}

		static TMenuBuilder()
		{
			// Forces the static initialization of MnuBuild.Unit before any builder runs, since
			// members read its shared fields such as MenuEditor, FNCHeight and UseNameTable.
			RuntimeHelpers.RunClassConstructor(typeof(MnuBuild.Unit).TypeHandle);
		}

		public TMenuBuilder(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// Both constructors create the template manager after base construction.
			CreateTemplateManager();
		}

		public TMenuBuilder(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, 
			[In] [DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va AFormState)
			: base(AOwner, Dummy, AFormState)
		{
			CreateTemplateManager();
		}

		static int Length(Array Values)
		{
			// Treats a null array as empty; WindowList and ItemSearch.List can be null before
			// their first resize.
			return Values != null ? Values.Length : 0;
		}

		/// <summary>
		/// Sets the range to zero when the client area is larger than the content. For example,
		/// client 500 with content 300 gives 0, while equal sizes keep the range.
		/// </summary>
		static void SetScrollRange(Elrevia.Vcl.Forms.TControlScrollBar Sender, int NewRange, int AClientRange)
		{
			if (AClientRange > NewRange)
				Sender.Range = 0;
			else
				Sender.Range = NewRange;
		}
		
		/// <summary>
		/// Scans the window's controls from last to first and returns the control whose MenuItem is
		/// Item, or null.
		/// </summary>
		static TMenuItemWin FindItemControl(TMenuWin Sender, Elrevia.Vcl.Menus.TMenuItem Item)
		{
			int i;
			TMenuItemWin Result = null;

			for (i = Sender.ControlCount - 1; i >= 0; i--)
				if (object.Equals((Sender.get_Controls(i) as TMenuItemWin).MenuItem, Item))
				{
					Result = Sender.get_Controls(i) as TMenuItemWin;
					break;
				}
			return Result;
		}

		/// <summary>
		/// Returns the ancestor just below the top item. For Top &gt; File &gt; Open, passing Open
		/// returns File. Passing the top item itself, or null, returns null.
		/// </summary>
		static Elrevia.Vcl.Menus.TMenuItem GetRootMenuItem(Elrevia.Vcl.Menus.TMenuItem Item)
		{
			Elrevia.Vcl.Menus.TMenuItem Result = null;
			Elrevia.Vcl.Menus.TMenuItem W1;

			W1 = Item;
			while ((W1 != null) && (W1.Parent != null))
			{
				Result = W1;
				W1 = W1.Parent;
			}
			return Result;
		}

		/// <summary>
		/// Searches only the controls of FirstWindow; returns null when there is no first window or
		/// no item.
		/// </summary>
		static TMenuItemWin FindItemControlAcross([In] TMenuBuilder This, Elrevia.Vcl.Menus.TMenuItem Item)
		{
			int i;
			TMenuItemWin R2;
			TMenuItemWin Result = null;

			if ((This.FirstWindow != null) && (Item != null))
				for (i = This.FirstWindow.ControlCount - 1; i >= 0; i--)
				{
					R2 = This.FirstWindow.get_Controls(i) as TMenuItemWin;
					if (object.Equals(R2.MenuItem, Item))
					{
						Result = This.FirstWindow.get_Controls(i) as TMenuItemWin;
						break;
					}
				}
			return Result;
		}

		/// <summary>
		/// Hidden windows outside the drag chain lose both links, so later walks along childWindow
		/// never reach them. Windows in WindowList keep their links during a drag.
		/// </summary>
		static void UnlinkHiddenWindows([In] TMenuBuilder This)
		{
			int i;
			bool Show = true;

			for (i = 0; i < This.ControlCount; i++)
				if (This.get_Controls(i) is TMenuWin)
				{
					TMenuWin W = This.get_Controls(i) as TMenuWin;
					if (W.Visible != Show && !This.IsWindowInChain(This.get_Controls(i) as TMenuWin))
					{
						W.childWindow = null;
						W.parentWindow = null;
					}
				}
		}

		/// <summary>
		/// Each new window is owned by the builder, starts hidden, points back to it, and clears
		/// SpecialActive on mouse down through FormMouseDown.
		/// </summary>
		static TMenuWin CreateMenuWindow([In] TMenuBuilder This)
		{
			TMenuWin Result = new TMenuWin(This);

			Result.menuBuilder = This;
			Result.Visible = false;
			Result.set_OnMouseDown(This.FormMouseDown);
			return Result;
		}

		/// <summary>
		/// When MenuWin is a menu bar, every other visible window is hidden. Otherwise, a window
		/// stays visible if it is an ancestor level, the parent level for MenuCtl, or a menu bar.
		/// The root window is shown again at the end.
		/// </summary>
		static void HideOtherWindows([In] ref PopupPlacement v, [In] TMenuBuilder This)
		{
			int i;
			TMenuWin W;

			Unit.ReportFailure("HideOthers: ...");
			for (i = 0; i < This.ControlCount; i++)
			{
				W = This.get_Controls(i) as TMenuWin;
				if (W.Visible && !object.Equals(W, v.MenuWin))
					if (v.MenuWin.TreatAsMenuBar() ||
						(!W.IsAncestorLevel(v.MenuWin) && !v.MenuWin.IsParentLevel(W, v.MenuCtl) && !W.TreatAsMenuBar()))
						W.Visible = false;
			}
			if (This.RootWindow != null)
				if (!This.RootWindow.Visible)
					This.RootWindow.Visible = true;
		}

		static TMenuWin FindExistingWindow([In] ref PopupPlacement v, [In] TMenuBuilder This, Elrevia.Vcl.Menus.TMenuItem Item)
		{
			int i;
			TMenuWin W;

			for (i = 0; i < This.ControlCount; i++)
			{
				W = This.get_Controls(i) as TMenuWin;
				// Reuses a window already showing the item: a drag-chain window with that menu, or
				// any window whose menu is MenuCtl's item.
				if ((This.IsWindowInChain(W) && object.Equals(W.WorkMenu, Item)) || object.Equals(W.WorkMenu, v.MenuCtl.MenuItem))
					return W;
			}

			return null;
		}

		static TMenuWin FindHiddenWindow([In] TMenuBuilder This)
		{
			int i;
			TMenuWin W;

			for (i = 0; i < This.ControlCount; i++)
			{
				W = This.get_Controls(i) as TMenuWin;
				// A hidden window outside the drag chain is free to reuse before a new one is
				// created.
				if (!W.Visible && !This.IsWindowInChain(W))
					return W;
			}
			return null;
		}

		static TMenuWin ChooseWindow([In] TMenuBuilder This, [In] ref PopupPlacement v)
		{
			TMenuWin Result;

			// Items without children get no window, except when the parent window is a menu bar.
			// Otherwise an existing window is tried first, then a hidden one, then a new one.
			if ((v.MenuCtl.MenuItem == null) || ((v.MenuCtl.MenuItem.Count == 0) && !v.MenuWin.TreatAsMenuBar()))
				Result = null;
			else
			{
				Result = FindExistingWindow(ref v, This, v.MenuCtl.MenuItem);
				if (Result == null)
					Result = FindHiddenWindow(This);
				if (Result == null)
					Result = CreateMenuWindow(This);
			}
			return Result;
		}

		/// <summary>
		/// Places the popup below the item's left edge under a menu bar; otherwise it goes to the
		/// item's right, overlapping by one border width. For example, right 300 and top 100 with a
		/// border of 1 give (299,100), or (297,98) when the shared editor has sfChicago. The
		/// position is converted to client coordinates, the size is kept, and the popup is brought
		/// to the front when first shown.
		/// </summary>
		static void PositionPopup([In] TMenuBuilder This, [In] ref PopupPlacement v)
		{
			Elrevia.Vcl.Windows.Unit.GetWindowRect(v.MenuCtl.Handle, out v.Bounds);
			if (v.MenuWin.TreatAsMenuBar())
			{
				v.TopLeft.X = v.Bounds.Left;
				v.TopLeft.Y = v.Bounds.Bottom;
			}
			else
			{
				v.TopLeft.X = v.Bounds.Right - Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CXBORDER);
				v.TopLeft.Y = v.Bounds.Top;
				if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
				{
					v.TopLeft.X -= 2;
					v.TopLeft.Y -= 2;
				}
			}
			Elrevia.Vcl.Windows.Unit.ScreenToClient(This.Handle, ref v.TopLeft);
			v.Popup.SetBounds(v.TopLeft.X, v.TopLeft.Y, v.Popup.Width, v.Popup.Height);
			if (!v.Popup.Visible)
			{
				v.Popup.BringToFront();
				v.Popup.Visible = true;
			}
		}

		/// <summary>
		/// True when the top item has no owner or its owner is not a TPopupMenu.
		/// </summary>
		static bool IsNotPopupItem([In] ref ItemSearch v)
		{
			bool Result = true;
			if ((v.FirstItem != null) && (TComponentHelper.get_Owner(v.FirstItem) != null))
			{
				if (TComponentHelper.get_Owner(v.FirstItem) is TPopupMenu)
					Result = false;
			}
			return Result;
		}

		static Elrevia.Vcl.Menus.TMenuItem BuildItemPath([In] ref ItemSearch v)
		{
			Elrevia.Vcl.Menus.TMenuItem Result = v.AMenuItem;

			if (Result != null)
				while (Result.Parent != null)
				{
					Array.Resize(ref v.List, Length(v.List) + 1);
					v.List[Length(v.List) - 1] = Result;
					Result = Result.Parent;
				}
			return Result;
		}

		/// <summary>
		/// True as soon as any TMenuWin child has at least one selected item; false when none does.
		/// </summary>
		static bool HasSelectedWindow([In] TMenuBuilder This)
		{
			int i;
			bool Result = true;

			for (i = 0; i < This.ControlCount; i++)
				if ((This.get_Controls(i) is TMenuWin) && (This.get_Controls(i) as TMenuWin).ItemsSelected > 0)
					return Result;
			Result = false;
			return Result;
		}
	}
}
