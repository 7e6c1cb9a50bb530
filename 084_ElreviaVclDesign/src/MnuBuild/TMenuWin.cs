/*
 * Hosts one level of the menu designer: a row (the menu bar) or a column (a drop-down) of
 * TMenuItemWin child controls, each standing for one entry of the level's work menu. Assigning
 * WorkMenu runs SetWorkMenu and then UpdateMenuAssignments, which reuses or creates item windows,
 * binds each to a menu item and places it; LayoutItems then either wraps the items into bar rows
 * or sizes the drop-down. Levels are chained through childWindow and parentWindow, and positioning
 * and closing walk that chain. HookItemEvents routes every item's keyboard, mouse and drag events
 * back to this window, and those handlers act through the shared Unit.MenuEditor state
 * (RootWindow, FirstWindow, DragAny, ActiveControl). The private static helpers take the window
 * plus a ref state struct and carry the steps of those handlers.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.MenuTmpl;

namespace Elrevia.Vcl.Design.MnuBuild
{
	public partial class TMenuWin : TCustomControl
	{
		/// <summary>
		/// When false and the last work-menu item passes IsLastItemEmpty, that item is shown in the
		/// trailing slot instead of getting its own window plus a blank placeholder (see
		/// InitItemLayout and UpdateMenuAssignments).
		/// </summary>
		internal bool allowEmptyLastItem;
		/// <summary>
		/// Anchor control index for Shift-click range selection; -1 means no anchor, so the next
		/// extend starts from the clicked item.
		/// </summary>
		internal int lastBlockIndex;
		/// <summary>
		/// Extra width added when a drop-down is sized; SetWorkMenu sets it to 0 for the menu bar
		/// and to twice the bitmap width otherwise.
		/// </summary>
		internal int itemMargin;
		/// <summary>
		/// Set when a plain click lands on an already selected item, so HandleEndDrag can narrow a
		/// multi-selection to that item once the press ends without a drag.
		/// </summary>
		internal bool mouseDownOnSelected;
		/// <summary>
		/// Next level down in the open chain; CloseChildMenus and PositionAfterParentSize recurse
		/// through it.
		/// </summary>
		internal TMenuWin childWindow;
		internal TMenuWin parentWindow;
		internal TShiftState mouseDownShiftState;
		/// <summary>
		/// The menu item whose children this window shows; kept current through FreeNotification
		/// and cleared in Notification when it is removed.
		/// </summary>
		internal TMenuItem workMenu;
		internal TMenuBuilder menuBuilder;

		/// <summary>
		/// The owner must be a TMenuBuilder, because the item margin is read from it with a hard
		/// cast; any other owner makes that cast throw InvalidCastException.
		/// </summary>
		public TMenuWin(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
			if (AOwner is TWinControl)
				Parent = AOwner as TWinControl;
			ParentFont = true;
			Brush.Color = global::Elrevia.Vcl.Graphics.Unit.clMenu;
			itemMargin = 2 * ((TMenuBuilder)AOwner).BitMapWidth;
			workMenu = null;
			childWindow = null;
			parentWindow = null;
			allowEmptyLastItem = false;
			// The window's own OnEndDrag is hooked as well as each item's, so a drag that ends on
			// the empty area of the window is still cleaned up.
			set_OnEndDrag(HandleEndDrag);
			mouseDownShiftState = default(TShiftState);
			// No Shift-click anchor yet.
			lastBlockIndex = -1;
			Unit.InitNonClientMetrics(Canvas.Font);
		}

		/// <summary>
		/// Appends one more item window and positions it after the current last one. The code reads
		/// the control at ControlCount - 2 as the item before the new one, so the new window is
		/// expected to be last once constructed. Returns null and creates nothing when the window
		/// has no controls yet. On the bar the new item sits one pixel right of its neighbour; in a
		/// drop-down it goes below it with the same width, and the window grows by its height.
		/// </summary>
		internal TMenuItemWin AddItemWindow()
		{
			TMenuItemWin NewItem = null;
			if (ControlCount > 0)
			{
				NewItem = new TMenuItemWin(this);
				try
				{
					HookItemEvents(NewItem);
					if (TreatAsMenuBar())
					{
						NewItem.Top = 0;
						NewItem.Width = NewItem.CaptionExtent;
						NewItem.Left = get_Controls(ControlCount - 2).Left + get_Controls(ControlCount - 2).Width + 1;
					}
					else
					{
						NewItem.Top = get_Controls(ControlCount - 2).Top + get_Controls(ControlCount - 2).Height;
						NewItem.Width = get_Controls(ControlCount - 2).Width;
						Height += NewItem.Height;
					}
				}
				catch
				{
					// Frees the half-set-up window before rethrowing, so a failed hook or
					// placement leaves no stray control behind.
					NewItem.Free();
					throw;
				}
			}
			return NewItem;
		}

		/// <summary>
		/// Scans from the end; returns the control index of Sender, or -1 when it is not a child of
		/// this window.
		/// </summary>
		internal int IndexOfItemWindow(TMenuItemWin Sender)
		{
			int Result = -1;
			for (int I = ControlCount - 1; I >= 0; I--)
			{
				if (Equals(Sender, get_Controls(I)))
				{
					Result = I;
					break;
				}
			}
			return Result;
		}

		internal int CountSelectedItems()
		{
			int Sum = 0;
			for (int I = ControlCount - 1; I >= 0; I--)
			{
				if ((get_Controls(I) as TMenuItemWin).Selected)
					Sum++;
			}
			return Sum;
		}

		/// <summary>
		/// Widest caption among items that have a menu item with a non-empty caption; 0 when none
		/// qualify. SizeDropDown adds the widest shortcut and the margin to this.
		/// </summary>
		internal int MeasureLongestCaption()
		{
			int Result = 0;
			for (int I = ControlCount - 1; I >= 0; I--)
			{
				TMenuItemWin Control = get_Controls(I) as TMenuItemWin;
				if (!Equals(Control.MenuItem, null) && !string.IsNullOrEmpty(Control.MenuItem.Caption))
				{
					int W = Control.CaptionExtent;
					if (W > Result)
						Result = W;
				}
			}
			return Result;
		}

		internal int MeasureLongestShortCut()
		{
			int Result = 0;
			for (int I = ControlCount - 1; I >= 0; I--)
			{
				int W = (get_Controls(I) as TMenuItemWin).ShortCutExtent;
				if (W > Result)
					Result = W;
			}
			return Result;
		}

		/// <summary>
		/// Depth-first: the deepest level is hidden and unlinked first, then its parent, so no
		/// hidden window keeps a link to an open child.
		/// </summary>
		internal void CloseChildMenus()
		{
			if (!Equals(childWindow, null))
			{
				TMenuWin Child = childWindow;
				Child.CloseChildMenus();
				Child.Visible = false;
				Child.parentWindow = null;
			}
			childWindow = null;
		}

		/// <summary>
		/// Double-click handler: opens the component editor only when exactly one item is selected,
		/// the item has a menu item, and Unit.MarkTransientIfUnnamed returns false for it.
		/// </summary>
		internal void EditSingleSelectedComponent(object Sender)
		{
			TMenuItemWin ItemWin = Sender as TMenuItemWin;
			if (ItemsSelected == 1 && !Equals(ItemWin.MenuItem, null) && !Unit.MarkTransientIfUnnamed(ItemWin.MenuItem))
			{
				IComponentEditor Editor = global::Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(ItemWin.MenuItem, Unit.MenuEditor.Designer);
				if (!Equals(Editor, null))
					Editor.Edit();
			}
		}

		internal void HandleItemFocus(TWinControl Control)
		{
			Unit.ReportFailure("ItemGotFocus: ...");
			UpdatePropertyInspector();
			Unit.MenuEditor.ItemGotFocus(this, Control as TMenuItemWin);
		}

		/// <summary>
		/// Navigation, insert and delete keys each dispatch and return. VK_PROCESSKEY breaks out of
		/// the switch and starts a modal caption edit, selecting the Caption property first if the
		/// editor asked for it. Every other key is ignored here and left to HandleKeyPress.
		/// </summary>
		internal void HandleKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			ItemIndex Edge = default;
			if (Sender is TMenuItemWin)
			{
				TMenuItemWin ItemWin = Sender as TMenuItemWin;
				switch (Key)
				{
					case /* VK_UP */ 0x26:
					case /* VK_DOWN */ 0x28:
						NavItemUD(ItemWin, Key, Shift);
						return;
					case /* VK_LEFT */ 0x25:
					case /* VK_RIGHT */ 0x27:
						NavItemLR(ItemWin, Key, Shift);
						return;
					case /* VK_INSERT */ 0x2D:
						InsertNewItem(ItemWin, Shift);
						return;
					case /* VK_DELETE */ 0x2E:
						DeleteSelectedItems(ItemWin, true, true);
						return;
					case /* VK_END */ 0x23:
					case /* VK_HOME */ 0x24:
						NavigateToEdge(ref Edge, ref Key, this);
						return;
					case /* VK_F10 */ 0x79:
						Unit.MenuEditor.HandleAltF10(Shift, ref Key);
						return;
					case /* VK_PROCESSKEY */ 0xE5:
						break;
					default:
						return;
				}
				if (Unit.MenuEditor.SelectCaption)
				{
					Unit.MenuEditor.Designer.SelectItemName("Caption");
					Unit.MenuEditor.SelectCaption = false;
				}
				Unit.MenuEditor.Designer.ModalEdit('\0', Unit.MenuEditor as IActivatable);
			}
		}

		/// <summary>
		/// Typing with exactly one item selected opens the modal edit and passes the typed key in;
		/// Enter passes '\0' so the edit opens without inserting a character. Esc moves up to the
		/// item that opened this submenu, and any other key, such as one typed while several items
		/// are selected, beeps.
		/// </summary>
		internal void HandleKeyPress(object Sender, ref char Key)
		{
			if (CanEditOnKey(ref Key, this))
			{
				if (Unit.MenuEditor.SelectCaption)
				{
					Unit.MenuEditor.Designer.SelectItemName("Caption");
					Unit.MenuEditor.SelectCaption = false;
				}
				char EditKey;
				if (Key == '\r')
					EditKey = '\0';
				else
					EditKey = Key;
				Unit.MenuEditor.Designer.ModalEdit(EditKey, Unit.MenuEditor as IActivatable);
			}
			else if (Key == /* Esc */ '\x1b')
				ActivateSubmenuItem(this);
			else
				global::Elrevia.Vcl.Windows.Unit.MessageBeep(0);
		}

		/// <summary>
		/// Only an unmodified left press selects and prepares a drag, so double-clicks reach
		/// OnDblClick instead. BeginDrag(false, -1) does not start the drag at once; it waits until
		/// the mouse moves past the default threshold.
		/// </summary>
		internal void HandleMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			DragState State = default;
			State.Shift = Shift;
			State.Sender = Sender;
			if (Button == TMouseButton.mbLeft && (State.Shift & TShiftState.ssDouble) == 0)
			{
				PrepareMouseState(this, ref State);
				ApplyMouseSelection(ref State, this);
				Unit.MenuEditor.SetDragState(this, State.Sender as TMenuItemWin);
				BeginDrag(false, -1);
			}
		}

		/// <summary>
		/// Inserts a new transient item before the Sender's item. A window is appended, then the
		/// menu items shown from the Sender's slot onward move down one window, and the Sender's
		/// window gets the new item. Example: windows A, B, C (placeholder) with Sender B; D is
		/// appended, C takes B's item, B gets the new item, and the new item is inserted into
		/// workMenu at index 1. Nothing happens when the source is read-only or AddItemWindow
		/// returns null.
		/// </summary>
		internal void InsertNewItem(TMenuItemWin Sender, TShiftState Shift)
		{
			MenuItemSenderHolder Holder = default;
			Holder.Sender = Sender;
			if (!Unit.MenuEditor.Designer.IsSourceReadOnly())
			{
				TMenuItemWin NewItem = AddItemWindow();
				if (!Equals(NewItem, null))
				{
					int SenderIndex = IndexOfItemWindow(Holder.Sender);
					// Walks from the former last window down to the one just after the Sender,
					// copying each predecessor's item so that no item is overwritten before it is
					// moved.
					for (int I = ControlCount - 2; I >= SenderIndex + 1; I--)
					{
						(get_Controls(I) as TMenuItemWin).OwnedMenuItem = (get_Controls(I - 1) as TMenuItemWin).OwnedMenuItem;
						(get_Controls(I) as TMenuItemWin).SetExtentValues();
						get_Controls(I).Refresh();
					}
					Holder.Sender.MenuItem = Unit.CreateTransientItem(Unit.MenuEditor.MenuOwner);
					// FindSenderIndex gives the Sender's control index, which lines up with its
					// workMenu index because the windows show the items in order; -1 makes the new
					// item go at the end.
					int InsertPos = FindSenderIndex(ref Holder, this);
					if (InsertPos == -1)
						workMenu.Add(Holder.Sender.MenuItem);
					else
						workMenu.Insert(InsertPos, Holder.Sender.MenuItem);
					Holder.Sender.Refresh();
					// Bar items are sized to their captions, so the row must be laid out again
					// after the new caption-less item appears.
					if (TreatAsMenuBar())
						LayoutItems();
					HandleItemFocus(Holder.Sender);
					Unit.MenuEditor.NewPopup(this, Holder.Sender);
				}
			}
		}

		/// <summary>
		/// Creates a first child item under ItemWin's menu item, opens the new submenu, and moves
		/// selection to the submenu's first item if the popup produced a child window.
		/// </summary>
		internal void AddSubmenu(TMenuItemWin ItemWin)
		{
			if (!Equals(ItemWin.MenuItem, null))
			{
				TMenuItem NewMenu = Unit.MenuEditor.GetANewMenu(true);
				if (!Equals(NewMenu, null))
				{
					ItemWin.MenuItem.Add(NewMenu);
					Unit.MenuEditor.NewPopup(this, ItemWin);
					if (!Equals(childWindow, null))
						Unit.SelectAndMakeActive(childWindow.get_Controls(0) as TMenuItemWin, TSelectionClearMode.scm_None, true);
				}
			}
		}

		/// <summary>
		/// Makes this window the event target for the item, so every item's input lands in the
		/// handlers below no matter which level it belongs to.
		/// </summary>
		internal void HookItemEvents(TMenuItemWin ItemWin)
		{
			ItemWin.MenuWindow = this;
			ItemWin.set_OnDblClick(EditSingleSelectedComponent);
			ItemWin.set_OnKeyDown(HandleKeyDown);
			ItemWin.set_OnKeyPress(HandleKeyPress);
			ItemWin.set_OnMouseDown(HandleMouseDown);
			ItemWin.set_OnDragDrop(HandleDragDrop);
			ItemWin.set_OnDragOver(HandleDragOver);
			ItemWin.set_OnEndDrag(HandleEndDrag);
		}

		internal void LayoutItems()
		{
			if (TreatAsMenuBar())
				LayoutMenuBarItems(this);
			else
				ResizeDropDown(this);
		}

		/// <summary>
		/// True only when the window count is the item count plus one and every window except the
		/// trailing placeholder shows the matching item in the same order. Example: with 3 items, 4
		/// windows are needed and windows 0 to 2 must hold Item[0] to Item[2]. SetWorkMenu uses
		/// this to skip a rebuild.
		/// </summary>
		internal bool MatchesWorkMenuItems(TMenuItem Item)
		{
			int Count = ControlCount;
			if (!Equals(Item, null) && Count == Item.Count + 1)
			{
				for (int I = 0; I <= Count - 2; I++)
				{
					if (!Equals((get_Controls(I) as TMenuItemWin).MenuItem, Item[I]))
						return false;
				}
				return true;
			}
			return false;
		}

		internal void SetItemsWidth(int Value)
		{
			for (int I = ControlCount - 1; I >= 0; I--)
			{
				TControl Control = get_Controls(I);
				Control.Width = Value;
				Control.Update();
			}
		}

		/// <summary>
		/// Drop handler: moves the selected items of the source window into this level at the drop
		/// target's position, refreshes both levels, then reselects the moved items. Nothing
		/// happens unless the source is a TMenuWin and the sender an item window.
		/// </summary>
		internal void HandleDragDrop(object Sender, object Source, int X, int Y)
		{
			MenuMergeState State = default;
			State.Source = Source;
			State.Sender = Sender;
			if (MoveItemsFromSource(this, ref State))
			{
				AppendMenuList(this, ref State);
				// A different source window lost items, so its selection and windows are rebuilt
				// as well.
				if (!Equals(State.ASourceWin, this))
				{
					State.ASourceWin.ResetAllSelections();
					State.ASourceWin.UpdateMenuAssignments();
				}
				UpdateMenuAssignments();
				for (int I = 0; I <= TComponentHelper.get_ComponentCount(this) - 1; I++)
					(TComponentHelper.get_Components(this, I) as TMenuItemWin).Invalidate();
				if (!Visible)
					Visible = true;
				SelectMatchingItems(ref State, this);
				Unit.MenuEditor.PerformUpdate();
			}
		}

		/// <summary>
		/// Accept starts false and stays false unless the sender is an item inside a TMenuWin; the
		/// final decision comes from MenuEditor.CheckDragAcceptance. Entering an item opens its
		/// submenu and highlights it, and leaving removes the highlight.
		/// </summary>
		internal void HandleDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			Accept = false;
			TMenuItemWin ItemWin = null;
			TMenuWin MenuWin = null;
			if (Sender is TMenuItemWin)
			{
				ItemWin = Sender as TMenuItemWin;
				if (ItemWin.Parent is TMenuWin)
					MenuWin = ItemWin.Parent as TMenuWin;
			}
			if (!Equals(MenuWin, null))
			{
				// The first drag-over event switches the source into drag mode, which clears its
				// selection highlighting once.
				if (Source is TMenuWin)
					(Source as TMenuWin).EnableDragMode();
				if (State == TDragState.dsDragEnter)
				{
					Unit.MenuEditor.NewPopup(MenuWin, ItemWin);
					ItemWin.ApplySelectionColor(true);
				}
				if (State == TDragState.dsDragLeave)
					ItemWin.ApplySelectionColor(false);
				Accept = Unit.MenuEditor.CheckDragAcceptance(this, ItemWin);
			}
		}

		/// <summary>
		/// With no target, a real drag (DragAny) rebuilds the editor's list, reopens the dragged
		/// item's popup, restores highlight colours and reactivates the dragged control. Without a
		/// drag, a plain press on a selected item deselects every other item and reopens the active
		/// item's popup. With a target, only the root's child level is repositioned. Drag state is
		/// cleared in every case.
		/// </summary>
		internal void HandleEndDrag(object Sender, object Target, int X, int Y)
		{
			if (Target == null)
			{
				TMenuItemWin DragControl = Unit.MenuEditor.DragControl;
				bool DragAny = Unit.MenuEditor.DragAny;
				if (DragAny)
					Unit.MenuEditor.ReConstructDDList();
				Unit.MenuEditor.ClearDragState();
				if (DragAny)
				{
					Unit.MenuEditor.NewPopup((TMenuWin)DragControl.Parent, DragControl);
					for (int I = ControlCount - 1; I >= 0; I--)
					{
						TMenuItemWin ItemWin = (TMenuItemWin)get_Controls(I);
						ItemWin.ApplySelectionColor(ItemWin.Selected);
					}
					Unit.MenuEditor.ActiveControl = DragControl;
				}
				else if (MouseDownOnSelected && (MouseDownShiftState & TShiftState.ssCtrl) == 0)
				{
					// The Ctrl check above leaves Ctrl-clicks alone, so toggling membership in a
					// multi-selection is not undone here.
					TMenuItemWin ActiveItem = null;
					if (Unit.MenuEditor.ActiveControl is TMenuItemWin)
						ActiveItem = Unit.MenuEditor.ActiveControl as TMenuItemWin;
					for (int I = ControlCount - 1; I >= 0; I--)
					{
						if (!Equals(get_Controls(I), ActiveItem) && get_Controls(I) is TMenuItemWin)
							(get_Controls(I) as TMenuItemWin).Selected = false;
					}
					if (!Equals(ActiveItem, null) && ActiveItem.Parent is TMenuWin)
						Unit.MenuEditor.NewPopup(ActiveItem.Parent as TMenuWin, ActiveItem);
				}
			}
			else if (!Equals(Unit.MenuEditor, null) && !Equals(Unit.MenuEditor.RootWindow, null) && !Equals(Unit.MenuEditor.RootWindow.childWindow, null))
				Unit.MenuEditor.RootWindow.childWindow.PositionAfterParentSize(Unit.MenuEditor.RootWindow);
			Unit.MenuEditor.ClearDragState();
		}

		/// <summary>
		/// Runs once per drag: the first call sets DragAny and removes selection colouring from all
		/// items; later calls see DragAny already set and do nothing.
		/// </summary>
		internal void EnableDragMode()
		{
			if (!Unit.MenuEditor.DragAny)
			{
				Unit.MenuEditor.DragAny = true;
				for (int I = ControlCount - 1; I >= 0; I--)
					(get_Controls(I) as TMenuItemWin).ApplySelectionColor(false);
			}
		}

		/// <summary>
		/// Selects exactly the windows whose menu items are in List. Returns the selected window
		/// when only one matched and null when several did; PendingControl is left on the last
		/// selected. If none matched, it falls back to the first item in List whose ancestor is
		/// shown in this window, found by FindOwnerItemWindow.
		/// </summary>
		internal TMenuItemWin SelectItemsByMenuItems(TList List)
		{
			TMenuItemWin Result = null;
			int SelCount = 0;
			for (int I = 0; I <= ControlCount - 1; I++)
			{
				if (get_Controls(I) is TMenuItemWin)
				{
					TMenuItemWin ItemWin = get_Controls(I) as TMenuItemWin;
					ItemWin.Selected = List.IndexOf(ItemWin.MenuItem) != -1;
					if (ItemWin.Selected)
					{
						Unit.MenuEditor.PendingControl = ItemWin;
						SelCount++;
						if (SelCount == 1)
							Result = ItemWin;
						else
							Result = null;
					}
				}
			}
			if (SelCount == 0)
			{
				for (int I = 0; I <= List.Count - 1; I++)
				{
					Result = FindOwnerItemWindow(this, List[I] as TMenuItem);
					if (!Equals(Result, null))
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Only focus moving to one of this window's own items updates the inspector and the
		/// editor.
		/// </summary>
		protected override void FocusChanged(TWinControl NewFocusControl)
		{
			if (NewFocusControl is TMenuItemWin && Equals(NewFocusControl.Parent, this))
				HandleItemFocus(NewFocusControl);
			base.FocusChanged(NewFocusControl);
		}

		/// <summary>
		/// Only drop-downs under the sfChicago flag draw a frame, and they draw it by hand: light
		/// and white lines on the top and left, shadow and dark-shadow lines on the bottom and
		/// right. CreateParams drops WS_BORDER in exactly that case.
		/// </summary>
		protected override void Paint()
		{
			if (!TreatAsMenuBar())
			{
				if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
				{
					Canvas.Pen.Color = global::Elrevia.Vcl.Graphics.Unit.cl3DLight;
					Canvas.MoveTo(Width - 2, 0);
					Canvas.LineTo(0, 0);
					Canvas.LineTo(0, Height - 1);
					Canvas.Pen.Color = global::Elrevia.Vcl.Graphics.Unit.clWhite;
					Canvas.MoveTo(Width - 3, 1);
					Canvas.LineTo(1, 1);
					Canvas.LineTo(1, Height - 2);
					Canvas.Pen.Color = global::Elrevia.Vcl.Graphics.Unit.clBtnShadow;
					Canvas.MoveTo(1, Height - 2);
					Canvas.LineTo(Width - 2, Height - 2);
					Canvas.LineTo(Width - 2, 0);
					Canvas.Pen.Color = global::Elrevia.Vcl.Graphics.Unit.cl3DDkShadow;
					Canvas.MoveTo(Width - 1, 0);
					Canvas.LineTo(Width - 1, Height - 1);
					Canvas.LineTo(-1, Height - 1);
				}
			}
		}

		/// <summary>
		/// Only the editor's root window, and only when the editor edits a main menu, is laid out
		/// as a horizontal bar; every other level is a drop-down.
		/// </summary>
		protected internal bool TreatAsMenuBar()
		{
			return Equals(Unit.MenuEditor.RootWindow, this) && Unit.MenuEditor.MainMenu;
		}

		protected override void Notification(global::System.ComponentModel.Component AComponent, TOperation Operation)
		{
			// Pairs with FreeNotification in SetWorkMenu; assigning null goes through SetWorkMenu,
			// so the window stops tracking the removed item.
			if (Operation == TOperation.opRemove && Equals(AComponent, WorkMenu))
				WorkMenu = null;
			base.Notification(AComponent, Operation);
		}

		protected override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Replaces the inherited style entirely with a clipped child window. A border is added
			// only when the frame is not painted in Paint.
			Params.Style = /* WS_CHILD */ 0x40000000U | /* WS_CLIPCHILDREN */ 0x02000000U | /* WS_CLIPSIBLINGS */ 0x04000000U;
			if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) == 0)	Params.Style = Params.Style | /* WS_BORDER */ 0x00800000U;
		}

		/// <summary>
		/// Bar only: wraps the items into rows and sets the client height to one menu height per
		/// row, plus 4 under sfChicago. Example: MenuHeight 20 with 2 rows gives 40, or 44. The
		/// open child is then repositioned below the new bar.
		/// </summary>
		public void AdjustAfterParentSize()
		{
			RowLayout RowInfo = default;
			if (TreatAsMenuBar())
			{
				SetPosition(false);
				FlowItemRows(ref RowInfo, this);
				int height = Unit.MenuEditor.MenuHeight * RowInfo.RowCount;
				if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
					height += 4;
				ClientHeight = height;
				if (!Equals(childWindow, null))
					childWindow.PositionAfterParentSize(this);
			}
		}

		/// <summary>
		/// Finds the item in this window that opened MenuWin, that is, the item whose menu item is
		/// MenuWin's work menu; null if there is none.
		/// </summary>
		public TMenuItemWin GetActiveItem(TMenuWin MenuWin)
		{
			TMenuItemWin Result = null;
			for (int I = 0; I <= ControlCount - 1; I++)
			{
				if (Equals(MenuWin.WorkMenu, ((TMenuItemWin)(get_Controls(I))).MenuItem))
				{
					Result = ((TMenuItemWin)(get_Controls(I)));
					break;
				}
			}
			return Result;
		}

		public TMenuItemWin GetWindowForItem(TMenuItem Item)
		{
			TMenuItemWin Result = null;
			for (int I = 0; I <= ControlCount - 1; I++)
			{
				if (get_Controls(I) is TMenuItemWin)
				{
					TMenuItemWin current = get_Controls(I) as TMenuItemWin;
					if (Equals(current.OwnedMenuItem, Item))
					{
						Result = current;
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Clones each template item into the menu owner and inserts the clones in order before the
		/// Sender's item. Example: Sender at index 3 with three template items gives clones at 3, 4
		/// and 5 and moves the Sender's item to 6. When the Sender has no item in the menu (index
		/// -1), clones are appended. Unless the template is empty, the level is rebuilt, the
		/// designer is marked modified, and the Sender is reselected with its popup.
		/// </summary>
		public void InsertMenuTemplate(TMenuItemWin Sender, ref global::Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate Template, [DefaultParameterValue(false)] bool AutoFree)
		{
			FreeOptions Options = default;
			Options.AutoFree = AutoFree;
			if (!Equals(Template, null))
			{
				try
				{
					if (Template.Item.Count > 0)
					{
						int Idx = WorkMenu.IndexOf(Sender.MenuItem);
						for (int I = 0; I <= Template.Item.Count - 1; I++)
						{
							TMenuItem NewMenu = global::Elrevia.Vcl.Design.MtMisc.Unit.MenuClone(Template.Item[I], Unit.MenuEditor.MenuOwner);
							if (!Equals(NewMenu, null))
							{
								if (Idx != -1)
								{
									WorkMenu.Insert(Idx, NewMenu);
									Idx = Idx + 1;
								}
								else
									WorkMenu.Add(NewMenu);
								Unit.AssignNamesRecursive(TComponentHelper.get_Owner(NewMenu), NewMenu);
							}
						}
						UpdateMenuAssignments();
						// ReleaseTemplate nulls Template after freeing it, so the repeat call in
						// finally does nothing; on an exception the finally call alone releases
						// it.
						ReleaseTemplate(ref Template, ref Options);
						Unit.MenuEditor.Designer.Modified();
						Unit.SelectAndMakeActive(Sender, TSelectionClearMode.scm_None, true);
						Unit.MenuEditor.NewPopup(this, Sender);
					}
				}
				finally
				{
					ReleaseTemplate(ref Template, ref Options);
				}
			}
		}

		/// <summary>
		/// Follows the childWindow chain below this window and returns true if MenuWin is anywhere
		/// in it; this window itself is not compared.
		/// </summary>
		public bool IsAncestorLevel(TMenuWin MenuWin)
		{
			bool Result;
			TMenuWin AParent = childWindow;
			Result = false;
			if (!Equals(AParent, null))
			{
				do
				{
					if (Equals(AParent, MenuWin))
					{
						Result = true;
						break;
					}
					AParent = AParent.childWindow;
				} while (!Equals(AParent, null));
			}
			return Result;
		}

		/// <summary>
		/// False when there is no work menu or it has no items; otherwise the answer for the last
		/// item comes from Unit.MarkTransientIfUnnamed.
		/// </summary>
		public bool IsLastItemEmpty()
		{
			int Count;
			bool Result = false;
			if (!Equals(WorkMenu, null))
				Count = WorkMenu.Count;
			else
				Count = 0;
			if (Count > 0)
				Result = Unit.MarkTransientIfUnnamed(WorkMenu[Count - 1]);
			return Result;
		}

		/// <summary>
		/// True only when MenuWin is this window's open child and was opened by ItemCtl's menu
		/// item.
		/// </summary>
		public bool IsParentLevel(TMenuWin MenuWin, TMenuItemWin ItemCtl)
		{
			bool Result = false;
			if ((!Equals(childWindow, null)) && Equals(childWindow, MenuWin) && Equals(childWindow.WorkMenu, ItemCtl.MenuItem))
				Result = true;
			return Result;
		}

		/// <summary>
		/// Detaches every item window from its menu item without freeing anything, and casts every
		/// control to TMenuItemWin.
		/// </summary>
		public void MenuInvalidNotification()
		{
			TMenuItemWin Control;
			for (int I = ControlCount - 1; I >= 0; I--)
			{
				Control = ((TMenuItemWin)(get_Controls(I)));
				Control.OwnedMenuItem = null;
			}
		}

		/// <summary>
		/// On the bar only Down does anything, via HandleNavDown; in a drop-down Up and Down step
		/// backward and forward with wrap-around. Nothing happens without a work menu.
		/// </summary>
		public void NavItemUD(TMenuItemWin Sender, ushort Key, TShiftState Shift)
		{
			KeyCode KeyState = new KeyCode();
			KeyState.Key = Key;
			if (!Equals(WorkMenu, null))
			{
				if (TreatAsMenuBar())
					HandleNavDown(this, ref KeyState);
				else
					this.NavItemIncrement(Sender, KeyState.Key == /* VK_DOWN */ 0x28, Shift);
			}
		}

		/// <summary>
		/// On the bar, Left and Right step along the items. In a drop-down, Right goes to
		/// HandleNavLeftRight. Left from the first drop-down under a main-menu bar moves the bar
		/// selection one step back; from a deeper level it returns to the item that opened this
		/// level.
		/// </summary>
		public void NavItemLR(TMenuItemWin Sender, ushort Key, TShiftState Shift)
		{
			MenuKeyContext Context = new MenuKeyContext();
			Context.Shift = Shift;
			Context.Key = Key;
			Context.Sender = Sender;
			if (TreatAsMenuBar())
				this.NavItemIncrement(Context.Sender, Context.Key == /* VK_RIGHT */ 0x27, Context.Shift);
			else
			{
				Context.Item = Context.Sender.MenuItem;
				if (Context.Key == /* VK_RIGHT */ 0x27)
					HandleNavLeftRight(this, ref Context);
				else
				{
					Context.MenuWin = null;
					if (!Equals(Unit.MenuEditor, null) && !Equals(Unit.MenuEditor.RootWindow, null))
						Context.MenuWin = Unit.MenuEditor.RootWindow.childWindow;
					if (Equals(this, Context.MenuWin) && Unit.MenuEditor.MainMenu)
					{
						Context.ItemCtl = Unit.MenuEditor.GetActiveItem(this);
						Unit.MenuEditor.FirstWindow.NavItemIncrement(Context.ItemCtl, Context.Key == /* VK_RIGHT */ 0x27, Context.Shift);
					}
					else if (!Equals(parentWindow, null))
						Unit.SelectAndMakeActive(parentWindow.GetActiveItem(this), TSelectionClearMode.scm_None, true);
				}
			}
		}

		/// <summary>
		/// Wraps at both ends. Example: with 5 controls, Forward from index 4 goes to 0 and
		/// backward from 0 goes to 4. A Sender not found here starts at index 0. Without Shift all
		/// other selections are cleared; with Shift they are kept.
		/// </summary>
		public void NavItemIncrement(TMenuItemWin Sender, bool Forward, TShiftState Shift)
		{
			int NextControlIndex = this.IndexOfItemWindow(Sender);
			if (NextControlIndex < 0)
				NextControlIndex = 0;
			else
			{
				if (Forward)
					NextControlIndex += 1;
				else
					NextControlIndex -= 1;
				if (NextControlIndex < 0)
					NextControlIndex = ControlCount - 1;
				if (NextControlIndex >= ControlCount)
					NextControlIndex = 0;
			}
			TSelectionClearMode SelectClear;
			if ((Shift & TShiftState.ssShift) == 0)
				SelectClear = TSelectionClearMode.scm_All;
			else
				SelectClear = TSelectionClearMode.scm_None;
			Unit.SelectAndMakeActive(get_Controls(NextControlIndex) as TMenuItemWin, SelectClear, true);
		}

		/// <summary>
		/// Places this window next to the item in AMenuWin whose menu item is this window's work
		/// menu: below it on a bar, to its right in a drop-down. The rest of the chain follows
		/// recursively. If no item matches, the window stays where it is but its child is still
		/// repositioned.
		/// </summary>
		public void PositionAfterParentSize(TMenuWin AMenuWin)
		{
			PopupBounds Popup = new PopupBounds();
			Popup.AMenuWin = AMenuWin;
			for (int I = Popup.AMenuWin.ControlCount - 1; I >= 0; I--)
			{
				if (Popup.AMenuWin.get_Controls(I) is TMenuItemWin)
				{
					TMenuItemWin MenuItemWin = Popup.AMenuWin.get_Controls(I) as TMenuItemWin;
					if (Equals(MenuItemWin.MenuItem, workMenu))
					{
						ComputeItemScreenRect(ref Popup, Popup.AMenuWin.get_Controls(I) as TMenuItemWin);
						this.SetBounds(Popup.TopLeft.X, Popup.TopLeft.Y, Width, Height);
						break;
					}
				}
			}
			if (!Equals(childWindow, null))
				childWindow.PositionAfterParentSize(this);
		}

		/// <summary>
		/// Clears the anchor too, so a following Shift-click starts a new range.
		/// </summary>
		public void ResetAllSelections()
		{
			TMenuItemWin Control;
			for (int I = ControlCount - 1; I >= 0; I--)
			{
				Control = ((TMenuItemWin)(get_Controls(I)));
				Control.Selected = false;
			}
			lastBlockIndex = -1;
		}

		/// <summary>
		/// Only the editor's first window is placed here. For a main menu it spans the editor's
		/// client width. Without sfChicago it is shifted up and left by half the border inset and
		/// widened by the full inset, which pushes its border out of view. Example: a 1-pixel
		/// border gives X = 2, NewLeft = -1 and a width of client width + 2.
		/// </summary>
		public void SetPosition(bool DoPosition)
		{
			if (Equals(Unit.MenuEditor.FirstWindow, this))
			{
				int NewLeft;
				int NewTop;
				int NewWidth;
				int NewHeight;
				int X;
				int Y;
				if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
				{
					X = 4;
					Y = 4;
				}
				else
				{
					Y = 2 * global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(/* SM_CYBORDER */ 6);
					X = 2 * global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(/* SM_CXBORDER */ 5);
				}
				if (Unit.MenuEditor.MainMenu)
				{
					if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
					{
						NewLeft = 0;
						NewTop = 0;
					}
					else
					{
						NewLeft = -X / 2;
						NewTop = -Y / 2;
					}
					NewWidth = Unit.MenuEditor.ClientWidth - 2 * NewLeft;
					NewHeight = Unit.MenuEditor.MenuHeight + Y;
				}
				else
				{
					// Not a main menu: the window is offset by the bitmap width in both directions
					// and keeps its current size.
					NewLeft = Unit.GetBitmapWidth();
					NewTop = NewLeft;
					NewWidth = Width;
					NewHeight = Height;
				}
				if (NewWidth != Width || NewHeight != Height || NewLeft != Left || NewTop != Top)
				{
					// Moves only when the position changed and DoPosition is set; otherwise only
					// the size is applied, even if the position differs.
					if ((!(NewLeft == Left && NewTop == Top)))	if (DoPosition)
					{
						this.SetBounds(NewLeft, NewTop, NewWidth, NewHeight);
						return;
					}
					Width = NewWidth;
					Height = NewHeight;
				}
			}
		}

		/// <summary>
		/// The margin is set and the window positioned on every call. The rebuild is skipped when
		/// the same menu is assigned and the windows already match it. When switching to another
		/// menu, transient items still held by the windows are freed first. A value that is being
		/// destroyed is treated as null.
		/// </summary>
		public void SetWorkMenu(TMenuItem Value)
		{
			if (TreatAsMenuBar())
				itemMargin = 0;
			else
				itemMargin = 2 * Unit.MenuEditor.BitMapWidth;
			SetPosition(true);
			if (!(Equals(Value, workMenu) && MatchesWorkMenuItems(workMenu)))
			{
				if (!Equals(workMenu, null))
				{
					workMenu.RemoveFreeNotification(this);
					if (!Equals(workMenu, Value))
					{
						for (int I = ControlCount - 1; I >= 0; I--)
						{
							if (get_Controls(I) is TMenuItemWin)
							{
								TMenuItemWin ItemWin = (TMenuItemWin)get_Controls(I);
								if ((!Equals(ItemWin.MenuItem, null)) && (TComponentHelper.get_ComponentStyle(ItemWin.MenuItem) & TComponentStyle.csTransient) != 0)
								{
									ItemWin.MenuItem.Free();
									ItemWin.MenuItem = null;
								}
							}
						}
					}
				}
				if ((!Equals(Value, null)) && (TComponentHelper.get_ComponentState(Value) & TComponentState.csDestroying) == 0)
					workMenu = Value;
				else
					workMenu = null;
				if (!Equals(workMenu, null))
				{
					// Registers for removal notice so Notification can drop the reference.
					// Children opened for the old contents are closed before the windows are
					// rebuilt.
					workMenu.FreeNotification(this);
					CloseChildMenus();
					UpdateMenuAssignments();
				}
			}
		}

		/// <summary>
		/// Writes each selected item's menu item into S as a component, each preceded by a
		/// signature, then ends the list. Root sets the owner context the writer uses for the
		/// components.
		/// </summary>
		public void StreamSelections(TMemoryStream S, global::System.ComponentModel.Component Root)
		{
			TWriter Writer = new TWriter(S, 1024);
			try
			{
				Writer.Root = Root;
				for (int I = 0; I <= ControlCount - 1; I++)
				{
					if (((TMenuItemWin)(get_Controls(I))).Selected)
					{
						Writer.WriteSignature();
						Writer.WriteComponent(((TMenuItemWin)(get_Controls(I))).MenuItem);
					}
				}
				Writer.WriteListEnd();
			}
			finally
			{
				Writer.Free();
			}
		}

		/// <summary>
		/// Rebuilds the windows for the current work menu. Indexes 0 through Total inclusive are
		/// filled, so there is always one window more than Total. The last window holds either the
		/// trailing empty item or no item at all. Surplus windows from an earlier, longer menu are
		/// then freed.
		/// </summary>
		public void UpdateMenuAssignments()
		{
			LayoutMetrics Layout = default;
			InitItemLayout(this, ref Layout);
			for (Layout.Index = 0; Layout.Index <= Layout.Total; Layout.Index++)
			{
				TMenuItemWin Control = GetOrCreateItemWindow(ref Layout, this, Layout.Index);
				if (!Equals(Control, null))
				{
					// At the trailing slot: if the last item was not counted as empty, or an empty
					// last item has its own slot, the window is a blank placeholder; otherwise
					// Total was reduced by one and the slot shows that empty last item.
					if (Layout.Index >= Layout.Total && ((!this.IsLastItemEmpty()) || allowEmptyLastItem))
						Control.MenuItem = null;
					else
						Control.MenuItem = workMenu[Layout.Index];
					Control.SetBounds(Layout.X, Layout.Y, ClientWidth - Layout.XDelta, Layout.Height);
					Control.Visible = true;
					AdvanceItemLayout(ref Layout, this);
					Control.Refresh();
				}
			}
			SizeDropDown(ref Layout, this);
			RemoveExtraItemWindows(ref Layout, this);
			LayoutItems();
			Refresh();
		}

		public void UpdateNotification()
		{
			UpdateState State = default;
			ResetUpdateFlags(ref State);
			for (State.I = 0; State.I <= ControlCount - 1; State.I++)
			{
				if (get_Controls(State.I) is TMenuItemWin)
				{
					TMenuItemWin Control = ((TMenuItemWin)(get_Controls(State.I)));
					if (Control.Selected)
					{
						State.DoResize = Control.SetExtentValues();
						State.AMenuItem = Control.MenuItem;
						AddMenuItemFromWindow(this, ref State);
						Control.Refresh();
					}
				}
			}
			// The last window got a real item, so a new trailing window is added and made the
			// editor's special active control.
			if (State.DoSpecialUpdate)
				Unit.MenuEditor.SpecialActive = this.AddItemWindow();
			if (State.DoUpdateInsp)
				UpdatePropertyInspector();
			if (State.DoResize)
				LayoutItems();
		}

		/// <summary>
		/// Sends every selected item's menu item to the property inspector as one selection list.
		/// </summary>
		public void UpdatePropertyInspector()
		{
			Unit.ReportFailure("TMenuWin.UpdatePropertyInspector: ...");
			TMenuItemWin Control;
			IDesignerSelections Selection = global::Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
			for (int i = ControlCount - 1; i >= 0; i--)
			{
				Control = ((TMenuItemWin)(get_Controls(i)));
				if (Control.Selected)	Selection.Add(Control.MenuItem);
			}
			Unit.MenuEditor.UpdatePropertyInspector(Selection);
		}

		[BrowsableAttribute(false)]
		public int ItemMargin
		{
			get => itemMargin;
		}

		/// <summary>
		/// Counted by a fresh scan on each read.
		/// </summary>
		[BrowsableAttribute(false)]
		public int ItemsSelected
		{
			get => this.CountSelectedItems();
		}

		[BrowsableAttribute(false)]
		public int LastBlockIndex
		{
			get => lastBlockIndex;
			set => lastBlockIndex = value;
		}

		[BrowsableAttribute(false)]
		public int LongestCaption
		{
			get => this.MeasureLongestCaption();
		}

		[BrowsableAttribute(false)]
		public TShiftState MouseDownShiftState
		{
			get => mouseDownShiftState;
			set => mouseDownShiftState = value;
		}

		[BrowsableAttribute(false)]
		public bool MouseDownOnSelected
		{
			get => mouseDownOnSelected;
			set => mouseDownOnSelected = value;
		}

		[BrowsableAttribute(false)]
		public TMenuItem WorkMenu
		{
			get => workMenu;
			set => SetWorkMenu(value);
		}

		/// <summary>
		/// Starts from Item's parent, not Item itself, and climbs one level per pass until a window
		/// in MenuWin shows that ancestor or the chain ends.
		/// </summary>
		private static TMenuItemWin FindOwnerItemWindow(TMenuWin MenuWin, TMenuItem Item)
		{
			TMenuItemWin Result = null;
			do
			{
				Item = Item.Parent;
				for (int I = 0; I <= MenuWin.ControlCount - 1; I++)
				{
					if (Equals((MenuWin.get_Controls(I) as TMenuItemWin).MenuItem, Item))
					{
						Result = MenuWin.get_Controls(I) as TMenuItemWin;
						break;
					}
				}
			} while (Equals(Result, null) && !Equals(Item, null));
			return Result;
		}

		/// <summary>
		/// Frees only when AutoFree was requested, and nulls the caller's reference so a second
		/// call is harmless.
		/// </summary>
		private static void ReleaseTemplate(ref TMenuTemplate Template, ref FreeOptions Options)
		{
			if (Options.AutoFree && !Equals(Template, null))
			{
				Template.Free();
				Template = null;
			}
		}

		/// <summary>
		/// Home selects the first control and End the last, which may be the trailing placeholder;
		/// an empty window is left alone.
		/// </summary>
		private static void NavigateToEdge(ref ItemIndex Edge, ref ushort Key, TMenuWin MenuWin)
		{
			if (MenuWin.ControlCount > 0)
			{
				if (Key == /* VK_HOME */ 0x24)
					Edge.Index = 0;
				else
					Edge.Index = MenuWin.ControlCount - 1;
				Unit.SelectAndMakeActive(MenuWin.get_Controls(Edge.Index) as TMenuItemWin, TSelectionClearMode.scm_Parent, true);
			}
		}

		private static void ActivateSubmenuItem(TMenuWin MenuWin)
		{
			if ((!MenuWin.TreatAsMenuBar()) && !Equals(MenuWin.parentWindow, null))
				Unit.SelectAndMakeActive(MenuWin.parentWindow.GetActiveItem(MenuWin), TSelectionClearMode.scm_None, true);
		}

		private static bool CanEditOnKey(ref char Key, TMenuWin MenuWin)
		{
			return MenuWin.ItemsSelected == 1 && Key != /* Esc */ '\x1b';
		}

		/// <summary>
		/// Shift extends a range from the anchor (LastBlockIndex, set to the clicked index if
		/// unset) to the clicked item. Example: anchor 1 and Shift-click at 4 selects 1 to 4;
		/// without Ctrl every item outside that range is deselected. Ctrl+Shift keeps earlier
		/// selections. A plain or Ctrl click on an unselected item selects it and moves the anchor
		/// there.
		/// </summary>
		private static void ApplyMouseSelection(ref DragState State, TMenuWin MenuWin)
		{
			Unit.MenuEditor.ResetAllSelections(MenuWin);
			if (State.Sender is TWinControl)
				Unit.MenuEditor.ActiveControl = State.Sender as TWinControl;
			MenuWin.MouseDownOnSelected = false;
			if (State.IsExtending)
			{
				if (MenuWin.LastBlockIndex == -1)
					MenuWin.LastBlockIndex = State.SenderIndex;
				int LowIndex;
				int HighIndex;
				if (MenuWin.LastBlockIndex <= State.SenderIndex)
				{
					LowIndex = MenuWin.LastBlockIndex;
					HighIndex = State.SenderIndex;
				}
				else
				{
					LowIndex = State.SenderIndex;
					HighIndex = MenuWin.LastBlockIndex;
				}
				for (int I = MenuWin.ControlCount - 1; I >= 0; I--)
				{
					if (I < LowIndex || I > HighIndex)
						if (!State.IsMultiBlock)
							(MenuWin.get_Controls(I) as TMenuItemWin).Selected = false;
					if (I >= LowIndex && I <= HighIndex && State.IsExtending)
						(MenuWin.get_Controls(I) as TMenuItemWin).Selected = true;
				}
				Unit.SelectAndMakeActive(State.Sender as TMenuItemWin, TSelectionClearMode.scm_NotFirstChild, true);
			}
			else
			{
				// Already selected: the existing selection is kept so it can be dragged, and
				// HandleEndDrag narrows it if no drag follows.
				if ((State.Sender as TMenuItemWin).Selected)
				{
					MenuWin.MouseDownOnSelected = true;
					Unit.SelectAndMakeActive(State.Sender as TMenuItemWin, TSelectionClearMode.scm_None, true);
				}
				else
				{
					TSelectionClearMode ClearMode;
					if (State.IsMultiBlock)
						ClearMode = TSelectionClearMode.scm_Others;
					else
						ClearMode = TSelectionClearMode.scm_All;
					Unit.SelectAndMakeActive(State.Sender as TMenuItemWin, ClearMode, true);
				}
				MenuWin.LastBlockIndex = MenuWin.IndexOfItemWindow(State.Sender as TMenuItemWin);
			}
		}

		/// <summary>
		/// Ctrl means add to the selection and Shift means extend a range. The shift state is
		/// stored on the window for HandleEndDrag.
		/// </summary>
		private static void PrepareMouseState(TMenuWin MenuWin, ref DragState State)
		{
			State.SenderIndex = MenuWin.IndexOfItemWindow(State.Sender as TMenuItemWin);
			State.IsMultiBlock = (State.Shift & TShiftState.ssCtrl) != 0;
			State.IsExtending = (State.Shift & TShiftState.ssShift) != 0;
			Unit.MenuEditor.SpecialActive = null;
			MenuWin.MouseDownShiftState = State.Shift;
		}

		/// <summary>
		/// Ctrl+Right on a leaf that belongs to a menu creates a submenu. A plain Right on a leaf
		/// while the first window is a bar moves to the next bar item. Right on an item with
		/// children enters its submenu at the first item.
		/// </summary>
		private static void HandleNavLeftRight(TMenuWin MenuWin, ref MenuKeyContext Context)
		{
			if ((Context.Shift & TShiftState.ssCtrl) != 0)
			{
				if ((!Equals(Context.Item.Parent, null)) && Context.Item.Count == 0)
					MenuWin.AddSubmenu(Context.Sender);
			}
			else if (Context.Item.Count == 0 && Unit.MenuEditor.FirstWindow.TreatAsMenuBar())
			{
				Context.ItemCtl = Unit.MenuEditor.GetActiveItem(MenuWin);
				Unit.MenuEditor.FirstWindow.NavItemIncrement(Context.ItemCtl, Context.Key == /* VK_RIGHT */ 0x27, Context.Shift);
			}
			else if (Context.Item.Count != 0)
			{
				Context.MenuWin = Unit.MenuEditor.GetSubWinForItem(Context.Sender);
				if ((!Equals(Context.MenuWin, null)) && Context.MenuWin.ControlCount > 0)
					Unit.SelectAndMakeActive(Context.MenuWin.get_Controls(0) as TMenuItemWin, TSelectionClearMode.scm_None, true);
			}
		}

		/// <summary>
		/// Selects the first item of the open child drop-down; Up, a hidden child or an empty child
		/// does nothing.
		/// </summary>
		private static void HandleNavDown(TMenuWin MenuWin, ref KeyCode KeyState)
		{
			if (KeyState.Key == /* VK_DOWN */ 0x28 && !Equals(MenuWin.childWindow, null) && MenuWin.childWindow.Visible && MenuWin.childWindow.ControlCount > 0)
				Unit.SelectAndMakeActive(MenuWin.childWindow.get_Controls(0) as TMenuItemWin, TSelectionClearMode.scm_None, true);
		}

		private static int FindSenderIndex(ref MenuItemSenderHolder Holder, TMenuWin MenuWin)
		{
			int Result = -1;
			for (int I = 0; I <= MenuWin.ControlCount - 1; I++)
			{
				if (Equals(MenuWin.get_Controls(I), Holder.Sender))
				{
					Result = I;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Rebuilds the windows after items were removed and selects the item now at the lowest
		/// removed index. That index is clamped to the last window, for example 4 becomes 2 when
		/// only 3 windows remain. Focus moves only if the editor is showing and focused.
		/// </summary>
		private static void RestoreSelections(ref SelectionState State, TMenuWin MenuWin)
		{
			MenuWin.ResetAllSelections();
			MenuWin.UpdateMenuAssignments();
			if (MenuWin.ControlCount > 0)
			{
				if (State.LowIdx >= MenuWin.ControlCount)
					State.LowIdx = MenuWin.ControlCount - 1;
				TMenuItemWin FirstItem = MenuWin.get_Controls(State.LowIdx) as TMenuItemWin;
				bool MakeActive = Unit.MenuEditor.Showing && Unit.MenuEditor.Focused();
				Unit.SelectAndMakeActive(FirstItem, TSelectionClearMode.scm_NotFirstChild, MakeActive);
				Unit.MenuEditor.NewPopup(MenuWin, MenuWin.get_Controls(State.LowIdx) as TMenuItemWin);
				MenuWin.UpdatePropertyInspector();
			}
		}

		/// <summary>
		/// Collects selected windows whose item has a parent. The scan runs from high index to low,
		/// so Selections ends up in descending index order and LowIdx ends at the lowest selected
		/// index, or ControlCount when none qualify.
		/// </summary>
		private static void CollectSelections(TMenuWin MenuWin, ref SelectionState State)
		{
			State.LowIdx = MenuWin.ControlCount;
			for (int I = MenuWin.ControlCount - 1; I >= 0; I--)
			{
				TMenuItemWin Control = MenuWin.get_Controls(I) as TMenuItemWin;
				if (!Equals(Control.MenuItem, null) && Control.Selected && (!Equals(Control.MenuItem.Parent, null)))
				{
					int NewLength = (State.Selections != null ? State.Selections.Length : 0) + 1;
					Array.Resize(ref State.Selections, NewLength);
					State.Selections[NewLength - 1] = MenuWin.get_Controls(I) as TMenuItemWin;
					State.LowIdx = I;
				}
			}
		}

		/// <summary>
		/// Throws with the item's name if any selected item is inherited (csAncestor) and not
		/// already being destroyed. Because the scan starts at the array's end, the lowest-index
		/// offender is the one reported.
		/// </summary>
		private static void CheckSelectionsDeletable(ref SelectionState State)
		{
			for (int I = (State.Selections != null ? State.Selections.Length : 0) - 1; I >= 0; I--)
			{
				TMenuItem RObject = State.Selections[I].MenuItem;
				if ((!Equals(RObject, null)) && (TComponentHelper.get_ComponentState(RObject) & TComponentState.csDestroying) == 0 && (TComponentHelper.get_ComponentState(RObject) & TComponentState.csAncestor) != 0)
					throw ExceptionHelper.CreateFmt(
						global::Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle),
						global::Elrevia.Delphi.Units.System.LoadResourceString(typeof(global::Elrevia.Vcl.Design.MnuConst.Unit), "Elrevia.Vcl.Design.MnuConst:SCantDeleteAncestor"),
						new object[] { RObject.Name });
			}
		}

		/// <summary>
		/// Each item is taken out of the editor's work-menu references and unlinked from its window
		/// before being freed. Items already being destroyed are unlinked but not freed again.
		/// </summary>
		private static void FreeSelectedMenuItems(ref SelectionState State)
		{
			for (int I = (State.Selections != null ? State.Selections.Length : 0) - 1; I >= 0; I--)
			{
				TMenuItem RObject = State.Selections[I].MenuItem;
				if (!Equals(RObject, null))
				{
					Unit.MenuEditor.ClearWorkMenu(RObject);
					State.Selections[I].MenuItem = null;
					if ((TComponentHelper.get_ComponentState(RObject) & TComponentState.csDestroying) == 0)
						RObject.Free();
				}
			}
		}

		/// <summary>
		/// Every selected window except the Sender is freed. If the Sender was selected, the last
		/// other window is freed in its place, so the window count still falls by the number of
		/// selections.
		/// </summary>
		private static void RemoveSelectedWindows(TMenuWin MenuWin, ref SelectionState State)
		{
			bool SenderSelected = false;
			for (int I = (State.Selections != null ? State.Selections.Length : 0) - 1; I >= 0; I--)
			{
				if (Equals(State.Selections[I], State.Sender))
					SenderSelected = true;
				else
					State.Selections[I].Free();
			}
			if (SenderSelected)
			{
				for (int I = MenuWin.ControlCount - 1; I >= 0; I--)
				{
					if (!Equals(MenuWin.get_Controls(I), State.Sender))
					{
						MenuWin.get_Controls(I).Free();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns selection to the item that opened this level, hides the window, deletes all of
		/// its menu's children one at a time from the front, and unlinks it from its parent.
		/// </summary>
		private static void CloseSubmenu(TMenuWin MenuWin)
		{
			if (!Equals(MenuWin.parentWindow, null))
			{
				TMenuItemWin SelectCktl = MenuWin.parentWindow.GetActiveItem(MenuWin);
				bool MakeActive = Unit.MenuEditor.Showing && Unit.MenuEditor.Focused();
				Unit.SelectAndMakeActive(SelectCktl, TSelectionClearMode.scm_None, MakeActive);
			}
			MenuWin.Visible = false;
			while (MenuWin.WorkMenu.Count != 0)
				MenuWin.WorkMenu.Delete(0);
			MenuWin.WorkMenu = null;
			MenuWin.parentWindow.childWindow = null;
			MenuWin.parentWindow = null;
		}

		/// <summary>
		/// Bar layout: each item is as wide as its caption, packed left to right from x 1 under
		/// sfChicago or 0 otherwise, and set to the menu height. Left and Width are written only
		/// when they differ. AdjustAfterParentSize then wraps the items into rows.
		/// </summary>
		private static void LayoutMenuBarItems(TMenuWin MenuWin)
		{
			TMenuItemWin Control;
			int ItemWidth;
			int XPos;
			if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
				XPos = 1;
			else
				XPos = 0;
			for (int I = 0; I <= MenuWin.ControlCount - 1; I++)
			{
				if (MenuWin.get_Controls(I) is TMenuItemWin)
				{
					Control = MenuWin.get_Controls(I) as TMenuItemWin;
					ItemWidth = Control.CaptionExtent;
					if (XPos != Control.Left)
						Control.Left = XPos;
					if (ItemWidth != Control.Width)
						Control.Width = ItemWidth;
					XPos += ItemWidth;
					Control.Height = Unit.MenuEditor.MenuHeight;
					Control.Refresh();
				}
			}
			MenuWin.AdjustAfterParentSize();
		}

		/// <summary>
		/// Width is the widest caption plus the widest shortcut plus 2 plus the item margin.
		/// Example: 80 + 30 + 2 + 32 = 144. Under sfChicago the outer width gets 4 more (148) and
		/// the items stay 4 narrower (144); otherwise the client width is 144 and the items fill
		/// it.
		/// </summary>
		private static void ResizeDropDown(TMenuWin MenuWin)
		{
			TMenuItemWin Win;
			int Caption = 0;
			int Short = 0;
			for (int I = MenuWin.ControlCount - 1; I >= 0; I--)
			{
				if (MenuWin.get_Controls(I) is TMenuItemWin)
				{
					Win = MenuWin.get_Controls(I) as TMenuItemWin;
					if (Win.CaptionExtent > Caption)
						Caption = Win.CaptionExtent;
					if (Win.ShortCutExtent > Short)
						Short = Win.ShortCutExtent;
				}
			}
			if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
			{
				MenuWin.Width = Caption + Short + 2 + MenuWin.itemMargin + 4;
				MenuWin.SetItemsWidth(MenuWin.Width - 4);
			}
			else
			{
				MenuWin.ClientWidth = Caption + Short + 2 + MenuWin.itemMargin;
				MenuWin.SetItemsWidth(MenuWin.ClientWidth);
			}
			if ((!Equals(MenuWin.childWindow, null)) && MenuWin.childWindow.Visible)
				MenuWin.childWindow.PositionAfterParentSize(MenuWin);
		}

		/// <summary>
		/// Keeps Total + 1 windows, the items plus the trailing slot, and frees any beyond that
		/// from the end.
		/// </summary>
		private static void RemoveExtraItemWindows(ref LayoutMetrics Layout, TMenuWin MenuWin)
		{
			while (MenuWin.ControlCount > Layout.Total + 1)
				MenuWin.get_Controls(MenuWin.ControlCount - 1).Free();
		}

		/// <summary>
		/// Reuses the window at Layout.Index when one exists; otherwise creates one and hooks its
		/// events.
		/// </summary>
		private static TMenuItemWin GetOrCreateItemWindow(ref LayoutMetrics Layout, TMenuWin MenuWin, int Index)
		{
			TMenuItemWin Result;
			if (MenuWin.ControlCount > Layout.Index)
				Result = MenuWin.get_Controls(Layout.Index) as TMenuItemWin;
			else
			{
				Result = new TMenuItemWin(MenuWin);
				MenuWin.HookItemEvents(Result);
			}
			return Result;
		}

		/// <summary>
		/// Under sfChicago items start 2 pixels in and 4 pixels of frame are reserved; otherwise
		/// the insets come from the system border metrics. Total counts work-menu items, less one
		/// when an empty last item goes into the trailing slot instead.
		/// </summary>
		private static void InitItemLayout(TMenuWin MenuWin, ref LayoutMetrics Layout)
		{
			if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
			{
				Layout.X = 2;
				Layout.Y = 2;
				Layout.XDelta = 4;
				Layout.YDelta = 4;
			}
			else
			{
				Layout.X = 0;
				Layout.Y = 0;
				Layout.XDelta = 2 * global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(/* SM_CXBORDER */ 5);
				Layout.YDelta = 2 * global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(/* SM_CYBORDER */ 6);
			}
			Layout.Height = Unit.MenuEditor.MenuHeight;
			Layout.TotalH = 0;
			Layout.Total = 0;
			if (!Equals(MenuWin.workMenu, null))
			{
				Layout.Total = MenuWin.workMenu.Count;
				if (Layout.Total != 0 && MenuWin.IsLastItemEmpty() && !MenuWin.allowEmptyLastItem)
					Layout.Total = Layout.Total - 1;
			}
		}

		/// <summary>
		/// Bar sizing is done in LayoutMenuBarItems, so only drop-downs are sized here: the height
		/// is the summed item heights plus the vertical frame.
		/// </summary>
		private static void SizeDropDown(ref LayoutMetrics Layout, TMenuWin MenuWin)
		{
			if (!MenuWin.TreatAsMenuBar())
			{
				MenuWin.Width = MenuWin.MeasureLongestCaption() + MenuWin.MeasureLongestShortCut() + 2 + MenuWin.itemMargin + Layout.XDelta;
				MenuWin.Height = Layout.TotalH + Layout.YDelta;
			}
		}

		private static void AdvanceItemLayout(ref LayoutMetrics Layout, TMenuWin MenuWin)
		{
			if (MenuWin.TreatAsMenuBar())
				Layout.X = Layout.X + Layout.Width;
			else
			{
				Layout.TotalH = Layout.TotalH + Layout.Height;
				Layout.Y = Layout.Y + Layout.Height;
			}
		}

		/// <summary>
		/// XPos starts at Width, so the first control always opens a row, and Height starts one
		/// menu height above the top, so row one lands at top 0 (1 under sfChicago). Example: Width
		/// 100 with controls 60 and 50 wide gives the first at x 0 and the second wrapped to the
		/// next row, for 2 rows.
		/// </summary>
		private static void FlowItemRows(ref RowLayout Rows, TMenuWin MenuWin)
		{
			int XPos;
			int Height;
			int Width;
			int StartX;
			if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
			{
				Width = MenuWin.Width - 4;
				StartX = 1;
				Height = -Unit.MenuEditor.MenuHeight + 1;
			}
			else
			{
				Width = MenuWin.ClientWidth;
				StartX = 0;
				Height = -Unit.MenuEditor.MenuHeight;
			}
			// When the editor shows no vertical scroll bar, the usable width is reduced by the
			// scroll-bar width less one border.
			if ((Unit.MenuEditor.ScrollVisibility & TScrollVisibility.svVertical) == 0)
				Width = Width - global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(/* SM_CXVSCROLL */ 2) + global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(/* SM_CXBORDER */ 5);
			XPos = Width;
			Rows.RowCount = 0;
			for (int I = 0; I <= MenuWin.ControlCount - 1; I++)
			{
				TControl Control = MenuWin.get_Controls(I);
				if (XPos + Control.Width > Width)
				{
					XPos = StartX;
					Height = Height + Unit.MenuEditor.MenuHeight;
					Rows.RowCount = Rows.RowCount + 1;
				}
				if (XPos != Control.Left || Height != Control.Top)
					Control.SetBounds(XPos, Height, Control.Width, Control.Height);
				XPos = XPos + Control.Width;
			}
		}

		/// <summary>
		/// On the bar the popup opens at the item's bottom-left corner. In a drop-down it opens at
		/// the item's right edge, overlapping by one border width, and 2 pixels up and left under
		/// sfChicago. The point is converted from screen to editor client coordinates.
		/// </summary>
		private static void ComputeItemScreenRect(ref PopupBounds Popup, TMenuItemWin ItemWin)
		{
			global::Elrevia.Vcl.Windows.Unit.GetWindowRect(ItemWin.Handle, out Popup.Bounds);
			if (Popup.AMenuWin.TreatAsMenuBar())
			{
				Popup.TopLeft.X = Popup.Bounds.Left;
				Popup.TopLeft.Y = Popup.Bounds.Bottom;
			}
			else
			{
				Popup.TopLeft.X = Popup.Bounds.Right - global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(/* SM_CXBORDER */ 5);
				Popup.TopLeft.Y = Popup.Bounds.Top;
				if ((Unit.MenuEditor.StateFlags & TStateFlags.sfChicago) != 0)
				{
					Popup.TopLeft.X = Popup.TopLeft.X - 2;
					Popup.TopLeft.Y = Popup.TopLeft.Y - 2;
				}
			}
			global::Elrevia.Vcl.Windows.Unit.ScreenToClient(Unit.MenuEditor.Handle, ref Popup.TopLeft);
		}

		/// <summary>
		/// Acts only on items with a caption or a name. An item not yet in the menu is inserted
		/// just after the nearest earlier window whose item is in workMenu, or appended if none is
		/// found. Example: earlier windows holding items at 0 and 1 put the new item at 2. A
		/// parented item with a caption but no name only gets names. If the item is in the last
		/// window, a new trailing window is requested.
		/// </summary>
		private static void AddMenuItemFromWindow(TMenuWin MenuWin, ref UpdateState State)
		{
			if (!string.IsNullOrEmpty(State.AMenuItem.Caption) || !string.IsNullOrEmpty(State.AMenuItem.Name))
			{
				if (Equals(State.AMenuItem.Parent, null))
				{
					int PrevIndex = -1;
					for (int I = State.I - 1; I >= 0; I--)
					{
						if (MenuWin.get_Controls(I) is TMenuItemWin)
							PrevIndex = MenuWin.workMenu.IndexOf((MenuWin.get_Controls(I) as TMenuItemWin).MenuItem);
						if (PrevIndex != -1)
							break;
					}
					if (PrevIndex >= MenuWin.workMenu.Count || PrevIndex == -1)
						MenuWin.workMenu.Add(State.AMenuItem);
					else
						MenuWin.workMenu.Insert(PrevIndex + 1, State.AMenuItem);
					Unit.AssignNamesRecursive(TComponentHelper.get_Owner(State.AMenuItem), State.AMenuItem);
					State.DoUpdateInsp = true;
				}
				else if (!string.IsNullOrEmpty(State.AMenuItem.Caption) && string.IsNullOrEmpty(State.AMenuItem.Name))
				{
					Unit.AssignNamesRecursive(TComponentHelper.get_Owner(State.AMenuItem), State.AMenuItem);
					State.DoUpdateInsp = true;
				}
				if (State.I == MenuWin.ControlCount - 1)
					State.DoSpecialUpdate = true;
			}
		}

		private static void ResetUpdateFlags(ref UpdateState State)
		{
			State.DoUpdateInsp = false;
			State.DoResize = false;
			State.DoSpecialUpdate = false;
		}

		/// <summary>
		/// With an insert point, items go in consecutively so their order is kept (point 2 gives 2,
		/// 3, and so on); with -1 they are appended.
		/// </summary>
		private static void AppendMenuList(TMenuWin MenuWin, ref MenuMergeState State)
		{
			for (int i = 0; i <= (State.MenuList != null ? State.MenuList.Length : 0) - 1; i++)
			{
				TMenuItem AnItem = State.MenuList[i];
				if (State.InsertPt == -1)
					MenuWin.workMenu.Add(AnItem);
				else
				{
					MenuWin.workMenu.Insert(State.InsertPt, AnItem);
					State.InsertPt = State.InsertPt + 1;
				}
			}
		}

		private static int IndexInMenuList(ref MenuMergeState State, TMenuItem Item)
		{
			int Result = -1;
			for (int I = 0; I <= (State.MenuList != null ? State.MenuList.Length : 0) - 1; I++)
			{
				if (Equals(State.MenuList[I], Item))
				{
					Result = I;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Selects every window whose item was just moved. The downward scan leaves LastMatch on
		/// the lowest such window, which gets focus if its enabled chain allows it. Otherwise the
		/// drop target is activated, or failing that the first control.
		/// </summary>
		private static void SelectMatchingItems(ref MenuMergeState State, TMenuWin MenuWin)
		{
			MenuWin.ResetAllSelections();
			TMenuItemWin LastMatch = null;
			for (int i = MenuWin.ControlCount - 1; i >= 0; i--)
			{
				if (IndexInMenuList(ref State, (MenuWin.get_Controls(i) as TMenuItemWin).MenuItem) != -1)
				{
					LastMatch = MenuWin.get_Controls(i) as TMenuItemWin;
					LastMatch.Selected = true;
				}
			}
			if ((!Equals(LastMatch, null)) && Unit.IsEnabledChain(LastMatch))
				LastMatch.SetFocus();
			else if (State.Sender != null && State.Sender is TMenuItemWin)
				Unit.SelectAndMakeActive(State.Sender as TMenuItemWin, TSelectionClearMode.scm_NotFirstChild, true);
			else
				Unit.SelectAndMakeActive(MenuWin.get_Controls(0) as TMenuItemWin, TSelectionClearMode.scm_NotFirstChild, true);
		}

		/// <summary>
		/// Removes every selected, parented item from the source's work menu and gathers them in
		/// MenuList. The insert point is then looked up in the already shrunk menu, so a
		/// same-window move lands correctly; a target that was itself dragged gives -1 and the
		/// items are appended. A target level holding a single window and a single item has that
		/// item deleted, so the moved items replace it. Returns false only when the source or
		/// sender is of the wrong type.
		/// </summary>
		private static bool MoveItemsFromSource(TMenuWin MenuWin, ref MenuMergeState State)
		{
			bool Result = false;
			State.InsertPt = -1;
			if (State.Source is TMenuWin)
			{
				State.ASourceWin = State.Source as TMenuWin;
				if (State.Sender is TMenuItemWin)
				{
					State.AMenuItemWin = State.Sender as TMenuItemWin;
					State.AnItem = State.AMenuItemWin.MenuItem;
					for (int I = 0; I <= State.ASourceWin.ControlCount - 1; I++)
					{
						if (State.ASourceWin.get_Controls(I) is TMenuItemWin)
						{
							TMenuItemWin SourceItem = State.ASourceWin.get_Controls(I) as TMenuItemWin;
							if (SourceItem.Selected && (!Equals(SourceItem.MenuItem, null)) && (!Equals(SourceItem.MenuItem.Parent, null)))
							{
								TMenuItem DragMenu = SourceItem.MenuItem;
								State.ASourceWin.WorkMenu.Remove(DragMenu);
								int NewLength = (State.MenuList != null ? State.MenuList.Length : 0) + 1;
								Array.Resize(ref State.MenuList, NewLength);
								State.MenuList[NewLength - 1] = DragMenu;
							}
						}
					}
					if (!Equals(State.AnItem, null))
					{
						if (MenuWin.ControlCount == 1 && MenuWin.workMenu.Count == 1)
							MenuWin.workMenu.Delete(0);
						else
							State.InsertPt = MenuWin.workMenu.IndexOf(State.AnItem);
					}
					Result = true;
				}
			}
			return Result;
		}
	}
}
