/*
 * Provides the in-place menu editing surfaces of a menu designer: an abstract panel with shared
 * painting, mouse, drag-and-drop and keyboard logic, plus editors for main menus, a single-item
 * context menu header and vertical popup menus. Each paint runs the subclass steps in a fixed
 * order: resize, borders, then contents. The contents step computes each item's rectangle, stores
 * it on the item, and draws it. Clicks, key presses and drops act on the item whose stored
 * rectangle lies under the cursor. Dropping or clicking commits pending caption edits back to the
 * item, and a static class supplies the drag format name and the localized captions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Elrevia.Globalization;
using Elrevia.Native;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.MenuDesigner {
	/// <summary>
	/// Base editor for one menu level. It owns a hidden text box that is moved over the item being
	/// edited and shown only when a paint finds an item in editing mode.
	/// </summary>
	[ComVisible(false)]
	internal abstract class MenuEditor : Panel, IDisposable {
		protected IMenuDesigner  menuDesigner;
		/// <summary>
		/// In-place caption editor. Its Modified flag keeps typed text from being overwritten by
		/// the item's caption when the panel repaints.
		/// </summary>
		protected InputEdit     textBox;
		/// <summary>
		/// Width that the main and context editors give themselves in DoResize; popup editors size
		/// themselves from their captions instead.
		/// </summary>
		protected int           containerWidth;
		protected DesignerItem  selectedItem;
		protected bool           drawing;
		protected Layout        menuLayout;
		/// <summary>
		/// Client coordinates of the last left-button press; OnMouseMove compares against it, and
		/// it is used to look up the item to drag.
		/// </summary>
		Elrevia.Native.POINT          downPoint;
		/// <summary>
		/// Static, so the pressed and dragging states are shared by every editor instance; a drag
		/// started in one editor is seen by OnDragOver in another.
		/// </summary>
		static bool              mouseDown;
		static bool               dragging;
		int                     menuHeight;
		protected abstract void DoResize(PaintEventArgs PaintEvent);
		protected abstract void DoDrawBorders(PaintEventArgs PaintEvent);
		protected abstract void DoDrawContents(PaintEventArgs PaintEvent);
		public abstract void ShowSubMenuDesigner(DesignerItem Item);

		static MenuEditor() {
			mouseDown = false;
			dragging = false;
		}
		/// <summary>
		/// Only a 1x1 size is set here; the real bounds are applied by DoResize on each paint.
		/// </summary>
		public MenuEditor(IMenuDesigner AMenuDesigner) {
			this.menuDesigner = AMenuDesigner;
			this.textBox = new InputEdit();
			this.textBox.Parent = this;
			this.textBox.Visible = false;
			this.textBox.Font = Constants.TextFont;
			this.textBox.BorderStyle = BorderStyle.None;
			this.containerWidth = 0;
			this.selectedItem = null;
			this.DragDrop += new DragEventHandler(this.DoDragDrop);
			this.DragEnter += new DragEventHandler(this.DoDragEnter);
			this.drawing = false;
			this.AllowDrop = true;
			this.menuLayout = Elrevia.Studio.MenuDesigner.Layout.mlVertical;
			this.menuHeight = SystemInformation.MenuHeight;
			this.SetBounds(0, 0, 1, 1);
			this.Refresh();
		}
		// IDisposable
		void IDisposable.Dispose() {
			this.menuDesigner = null;
			this.textBox = null;
			this.SelectedItem = null;
			this.DragDrop -= new DragEventHandler(this.DoDragDrop);
			this.DragEnter -= new DragEventHandler(this.DoDragEnter);
		}
		public void ShowIt() {
			this.Show();
		}
		public DesignerItem SelectedItem {
			get {
				return this.selectedItem;
			}
			set {
				this.selectedItem = value;
			}
		}
		public IMenuDesigner MenuDesigner {
			get {
				return this.menuDesigner;
			}
		}
		/// <summary>
		/// Leaves edit mode and clears selection and editing on the items of this designer level
		/// only; submenu items are not visited.
		/// </summary>
		public void Clear() {
			this.textBox.Visible = false;
			this.textBox.CurrentItem = null;
			this.textBox.Modified = false;
			for (int I = 0; I < this.menuDesigner.Items.Count; I++) {
				DesignerItem Item = this.menuDesigner.Items.Items(I);
				Item.Selected = false;
				Item.Editing = false;
			}
		}
		protected DesignerItem GetItemUnderCursor() {
			Elrevia.Native.POINT XY;
			return this.GetItemUnderCursor(out XY);
		}
		/// <summary>
		/// Uses the live cursor position rather than event coordinates, converted from screen to
		/// client space, then looks up the item whose stored rectangle contains it.
		/// </summary>
		protected DesignerItem GetItemUnderCursor(out Elrevia.Native.POINT Point) {
			// Get cursor position from mouse
			Win32.GetCursorPos(out Point);
			// Translate cursor position to client coordinates
			Win32.ScreenToClient(this.Handle, out Point);
			// Return the item
			return this.MenuDesigner.Items.GetItemAt(Point);
		}
		/// <summary>
		/// Copies the text box text into the item's caption and clears Modified so later paints
		/// show the caption again.
		/// </summary>
		public void Commit(DesignerItem Item) {
			Item.Caption = this.textBox.Text;
			this.textBox.Modified = false;
		}
		/// <summary>
		/// Depth-first search: each item is checked, then its submenu tree, and the first item
		/// flagged WasEdited is returned. A null designer (no submenu) yields null.
		/// </summary>
		DesignerItem FindWasEdited(IMenuDesigner Designer) {
			DesignerItem ReturnItem = null;
			if (Designer != null) {
				for (int I = 0; I < Designer.Items.Count; I++) {
					DesignerItem Item = Designer.Items.Items(I);
					if (Item.WasEdited) {
						ReturnItem = Item;
						break;
					}
					Item = this.FindWasEdited(Item.SubMenuDesigner);
					if ((Item != null) && Item.WasEdited) {
						ReturnItem = Item;
						break;
					}
				}
			}
			return ReturnItem;
		}
		/// <summary>
		/// Climbs parent items until it reaches a designer with no parent item, which is the top of
		/// the menu tree.
		/// </summary>
		IMenuDesigner FindRootDesigner(IMenuDesigner Designer) {
			if (Designer.ParentItem == null) {
				return Designer;
			} else {
				return this.FindRootDesigner(Designer.ParentItem.Designer);
			}
		}
		/// <summary>
		/// Before acting on the click, any pending edit anywhere in the menu tree is committed
		/// through its own designer. A first click on an item selects it; a click on an already
		/// selected item enters edit mode with all of its text selected.
		/// </summary>
		protected override void OnClick(EventArgs Event) {
			this.ContextMenu = null;
			base.OnClick(Event);
			// Retrieve the item under the cursor
			DesignerItem Item = this.GetItemUnderCursor();
			if (Item != null) {
				DesignerItem WasEdited = this.FindWasEdited(this.FindRootDesigner(this.menuDesigner));
				if (WasEdited != null) {
					WasEdited.WasEdited = false;
					WasEdited.Designer.Commit(WasEdited);
				}
				if (!Item.Selected) {
					Item.Select();
				} else {
                    Item.Editing = true;
                    Item.Designer.Refresh();
                    this.textBox.Focus();
					this.textBox.SelectAll();
					this.textBox.Modified = false;
				}
			}
		}
		/// <summary>
		/// Double-clicking adds a Click event handler for the selected menu item through the
		/// designer host of the site that owns its designer.
		/// </summary>
		protected override void OnDoubleClick(EventArgs Event) {
			if ((this.SelectedItem != null) && (this.SelectedItem.Designer != null) && (this.SelectedItem.MenuItem != null)) {
				IDesignerHost Host = Globals.FindSiteDesigner(this.SelectedItem.Designer).DesignerHost;
				Globals.CreateEventHandler(Host, this.SelectedItem.MenuItem, ResourceStrings.ClickEventHandlerProperty);
			}
		}
        protected override void OnMouseUp(MouseEventArgs Event) {
            base.OnMouseUp(Event);
            mouseDown = false;
            dragging = false;
        }
		/// <summary>
		/// A drag is armed only for a left press on a non-empty item that is already selected and
		/// whose stored rectangle contains the point; other presses just record the point.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs Event) {
			base.OnMouseDown(Event);
			dragging = false;
			if (Event.Button == MouseButtons.Left) {
				Elrevia.Native.POINT XY;
				DesignerItem Item = this.GetItemUnderCursor(out XY);
				downPoint.x = XY.x;
				downPoint.y = XY.y;
				if (((Item != null) && !Item.Empty) && (Item.Selected && Item.Size.Contains(XY))) {
					mouseDown = true;
				}
			}
		}
		/// <summary>
		/// A drag starts only when both coordinates differ from the press point, so a move along a
		/// single axis does not start one. DoDragDrop blocks until the drop ends, after which the
		/// cursor and the item's Dragging flag are reset. The item's submenu is hidden while it is
		/// dragged.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs Event) {
			// if mouse button was previously down, then starting dragDrop
			if (mouseDown) {
				// Get current mouse position
				Elrevia.Native.POINT XY;
				Win32.GetCursorPos(out XY);
				// Translate to client coords
				Win32.ScreenToClient(this.Handle, out XY);
				if ((downPoint.x != XY.x) && (downPoint.y != XY.y)) {
					DesignerItem DragItem = this.menuDesigner.Items.GetItemAt(downPoint);
					DragItem.Dragging = true;
					DragItem.Designer.Refresh();
					if (DragItem.SubMenuDesigner != null) {
						DragItem.SubMenuDesigner.Visible = false;
					}
					mouseDown = false;
					dragging = true;
					this.DoDragDrop(DragItem, DragDropEffects.Move);
					this.Cursor = Cursors.Default;
					DragItem.Dragging = false;
				}	
			}	
		}
		/// <summary>
		/// Handles a drop of a dragged item onto another item. The item is removed from its own
		/// list, then inserted at the drop target's index in this designer's list. The index is
		/// read after the removal. For example, with A, B, C, dropping A onto C removes A to leave
		/// B, C; C's index is 1, so A is inserted there, giving B, A, C.
		/// </summary>
		protected void DoDragDrop(Object Sender, DragEventArgs Event) {
			if (Event.Data.GetDataPresent(ResourceStrings.DragDropDataPresent, false)) {
				DesignerItem Item = (DesignerItem)Event.Data.GetData(ResourceStrings.DragDropDataPresent);
                dragging = false;
				if ((Sender is MenuEditor) && (Item != null)) {
					DesignerItem DropItem = this.GetItemUnderCursor();
					if ((DropItem != null) && !Globals.Compare(DropItem, Item)) {
						Item.Designer.Items.Delete(Item,false);
						int ItemIndex = Globals.FindItemIndex(this.MenuDesigner.Items, DropItem);
						this.MenuDesigner.Items.Insert(ItemIndex, Item);
						// Refreshes the source designer before any reassignment; if the item moved
						// between designers, it is re-parented and the target designer is
						// refreshed too.
						Item.Designer.Refresh();
						if (!Globals.Compare(Item.Designer, DropItem.Designer)) {
							Item.Designer = DropItem.Designer;
							Item.Designer.Refresh();
						}
						Item.Select();
					}
				}
			}
		}
		/// <summary>
		/// Only drags raised on a menu editor are allowed, and only as a move.
		/// </summary>
		protected void DoDragEnter(Object Sender, DragEventArgs Event) {
			if (Sender is MenuEditor) {
	            Event.Effect = DragDropEffects.Move;
			} else {
	            Event.Effect = DragDropEffects.None;
			}
		}
		/// <summary>
		/// Acts only while a drag started by OnMouseMove is in progress. Hovering over the dragged
		/// item refuses the drop. Hovering over an unselected item selects it and paints it once
		/// with DropPoint set, which draws the red insert marker. The flag is cleared right after
		/// that paint. An already selected item leaves the effect unchanged.
		/// </summary>
		protected override void OnDragOver(DragEventArgs Event) {
			if (dragging) {
				DesignerItem Item = this.GetItemUnderCursor();
				if (Item != null) {
					if (Item.Dragging) {
						Event.Effect = DragDropEffects.None;
					} else if (!Item.Selected) {
						Item.Select();
						Item.DropPoint = true;
						Item.Designer.Refresh();
						Item.DropPoint = false;
		                Event.Effect = DragDropEffects.Move;
					}
				}
			}
		}
		/// <summary>
		/// Returns true when the key was handled so ProcessCmdKey skips the base handling.
		/// Navigation keys delegate to Globals.SelectNextItem with a direction.
		/// </summary>
		protected virtual bool ProcessAnyKey(Keys Key, bool KeyDown, bool Repeat) {
			bool ProcessKey = false;
			short ShiftState;
			switch (Key) {
				case Keys.Enter :
					if (this.SelectedItem != null) {
						this.SelectedItem.Editing = true;
						this.Refresh();
						this.textBox.Focus();
						this.textBox.SelectAll();
						this.textBox.Modified = false;
						ProcessKey = true;
					}
					break;
				case Keys.Tab :
					// GetKeyState returns a negative value while the key is held. With Shift down,
					// Tab moves the selection right; otherwise it moves left.
					ShiftState = Win32.GetKeyState(Constants.VK_SHIFT); 
					if (ShiftState < 0) {
						Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idRight);
						ProcessKey = true;
					} else {
						Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idLeft);
						ProcessKey = true;
					}
					break;
				case Keys.Home :
					Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idFirst);
					ProcessKey = true;
					break;
				case Keys.End :
					Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idLast);
					ProcessKey = true;
					break;
				case Keys.Up :
					Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idUp);
					ProcessKey = true;
					break;
				case Keys.Down :
					Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idDown);
					ProcessKey = true;
					break;
				case Keys.Left :
					Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idLeft);
					ProcessKey = true;
					break;
				case Keys.Right :
					Globals.SelectNextItem(this.SelectedItem, Globals.ItemDirection.idRight);
					ProcessKey = true;
					break;
				// Insert creates a new empty-caption item in the selected item's designer and
				// selects it, but only when the selection is not the empty placeholder.
				case Keys.Insert :
					if (!this.SelectedItem.Empty && (this.SelectedItem.Designer != null)) {
						DesignerItem NewItem = new DesignerItem(this.SelectedItem.Designer, "");
						NewItem.Select();
						ProcessKey = true;
					}
					break;
				// Delete selects a neighbor before removing the item, and removal uses the index
				// captured first. For example, with CurrIndex 3 of 5 items, item 2 is selected;
				// with CurrIndex 0, the last item is selected.
				case Keys.Delete :
					if (!this.SelectedItem.Empty) {
						int CurrIndex = this.SelectedItem.Index;
						// Close the Submenu designer if it happens to be open
						if (this.SelectedItem.SubMenuDesigner != null) {
							this.SelectedItem.SubMenuDesigner.Visible = false;
							this.SelectedItem.SubMenuDesigner = null;
						}
						if (this.menuDesigner.Items.Count > 0) {
							if ((CurrIndex > 0) && (CurrIndex < this.menuDesigner.Items.Count)) {
								this.menuDesigner.Items.Items(CurrIndex - 1).Select();
							} else {
								this.menuDesigner.Items.Items(this.menuDesigner.Items.Count - 1).Select();
							}
						}
						this.SelectedItem.Designer.Items.Delete(CurrIndex);
						this.menuDesigner.Refresh();
						ProcessKey = true;
					}
					break;
				case Keys.Select :
					break;
				case Keys.Print :
					break;
				case Keys.Execute :
					break;
				case Keys.Snapshot :
					break;
			}
			return ProcessKey;
		}
		/// <summary>
		/// Only messages addressed to this panel itself are intercepted, not those for the text
		/// box. Bit 30 of lParam is the Win32 previous-key-state bit, so it marks auto-repeat.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message Msg, Keys KeyData) {
			bool Processed = false;
			if (Control.FromHandle(Msg.HWnd) == this) {
				switch (Msg.Msg) {
					case Win32.WM_KEYDOWN :
					case Win32.WM_CHAR :
					case Win32.WM_SYSKEYDOWN :
						int lParam = (int)Msg.LParam;
						bool Repeat = ((lParam & 0x40000000) != 0);
						Processed = this.ProcessAnyKey(((Keys)(int)Msg.WParam), true, Repeat);
						break;
				}
			}
			if (!Processed) {
				Processed = base.ProcessCmdKey(ref Msg, KeyData);
			}
			return Processed;
		}
		/// <summary>
		/// Turns typing on a selected item into an edit. A Return character is swallowed. Any
		/// character code at or above VK_ESCAPE enters edit mode and is forwarded to the text box,
		/// so the first typed character starts the new caption.
		/// </summary>
		protected override bool ProcessKeyEventArgs(ref Message Msg) {
			bool Processed = false;
			if (Control.FromHandle(Msg.HWnd) == this) {
				switch (Msg.Msg) {
					case Win32.WM_CHAR :
						if ((int)Msg.WParam == Constants.VK_RETURN) {
							Processed = true;
						} else if ((int)Msg.WParam >= Constants.VK_ESCAPE) {
							this.SelectedItem.Editing = true;
							this.Refresh();
							this.textBox.Focus();
							Win32.SendMessageW(this.textBox.Handle, Msg.Msg, (int)Msg.WParam, (int)Msg.LParam);
							Processed = true;
						}
						break;
					case Win32.WM_KEYDOWN :
						// VK_PROCESSKEY marks a key taken by an input method editor, so focus
						// moves to the text box before the composed text arrives.
						if ((int)Msg.WParam == Constants.VK_PROCESSKEY) {
							this.SelectedItem.Editing = true;
							this.Refresh();
							this.textBox.Focus();
							Processed = true;
						}
						break;
				}
			}
			if (!Processed) {
				Processed = base.ProcessKeyEventArgs(ref Msg);
			}
			return Processed;
		}
		public int ContainerWidth {
			get {
				return this.containerWidth;
			}
			set {
				this.containerWidth = value;
			}
		}
		protected int GetTextWidth(PaintEventArgs PaintEvent, DesignerItem Item) {
			if (Item != null) {
				// Measures with the paint's Graphics and subtracts 4 pixels from the measured
				// width; a null item measures as 0.
				int Width = (int)(PaintEvent.Graphics.MeasureString(Item.Caption, Constants.TextFont).Width) - 4;
				return Width;
			} else {
				return 0;
			}
		}
		protected int GetTextWidth(DesignerItem Item) {
			if (Item != null) {
				// Outside a paint, a temporary Graphics is created for measuring and disposed
				// right after.
				Graphics gr = this.CreateGraphics();
				int Width = (int)(gr.MeasureString(Item.Caption, Constants.TextFont).Width) - 4;
				gr.Dispose();
				gr = null;
				return Width;
			} else {
				return 0;
			}
		}
		protected int GetTextHeight(PaintEventArgs PaintEvent, DesignerItem Item) {
			if (Item != null) {
				int Height = (int)(PaintEvent.Graphics.MeasureString(Item.Caption, Constants.TextFont).Height);
				return Height;
			} else {
				return 0;
			}
		}
		/// <summary>
		/// Any failure while creating the Graphics or measuring is swallowed, and 0 is returned as
		/// for a null item.
		/// </summary>
		protected int GetTextHeight(DesignerItem Item) {
			try {
				if (Item != null) {
                    Graphics gr = this.CreateGraphics();
					int Height = (int)(gr.MeasureString(Item.Caption, Constants.TextFont).Height);
					gr.Dispose();
					gr = null;
					return Height;
				}
			} catch {
			}
			return 0;
		}
		/// <summary>
		/// Walks the list from the first item, advancing Y by each item's height (vertical) or X by
		/// each width plus a spacer (horizontal), until it reaches Index. That rectangle is stored
		/// in the item's Size, which hit tests and the submenu placement read later. For example,
		/// with vertical heights 20 and 20, index 1 gets Top = TopBorder + 19 and Height 16. An
		/// index past the end returns the last computed rectangle without storing it.
		/// </summary>
		protected _Rect GetItemRect(PaintEventArgs PaintEvent, DesignerItemList ItemsList, DesignerItem Item, int Index, Layout MenuLayout) {
			_Rect ItemRect = new _Rect();
			int Y = Constants.TopBorder;
			int X = Constants.LeftSelection;
			for (int I = 0; I < ItemsList.Count; I++) {
				DesignerItem Itm = ItemsList.Items(I);
				ItemRect.Top = Y - 1;
				ItemRect.Left = X;
				if (MenuLayout == Elrevia.Studio.MenuDesigner.Layout.mlVertical) {
					ItemRect.Width = this.Width - Constants.RightSelection - ItemRect.Left;
				} else if (MenuLayout == Elrevia.Studio.MenuDesigner.Layout.mlHorizontal) {
					int W = this.GetTextWidth(PaintEvent, Itm) + Constants.DefaultEditWidth;
					// Horizontal width is the caption width plus the default edit width, both text
					// margins and the separator width.
					ItemRect.Width = Constants.LeftTextHorizonalLayout + W + Constants.RightTextHorizonalLayout + Constants.ItemSeparatorWidth;
				}
				ItemRect.Height = Itm.Height - 4;
				if (I == Index) {
					Itm.Size.Assign(ItemRect);
					break;
				}
				if (MenuLayout == Elrevia.Studio.MenuDesigner.Layout.mlVertical) {
					Y = Y + Itm.Height;
				} else if (MenuLayout == Elrevia.Studio.MenuDesigner.Layout.mlHorizontal) {
					X = X + ItemRect.Width + Constants.HorizontalLayoutSpacer;
				}
			}
			return ItemRect;
		}
		/// <summary>
		/// Returns a copy of the item rectangle indented to where the caption text starts for the
		/// layout.
		/// </summary>
		protected _Rect GetTextRect(_Rect Selection, Layout MenuLayout) {
			_Rect TextRect = new _Rect();
			TextRect.Assign(Selection);
			if (MenuLayout == Elrevia.Studio.MenuDesigner.Layout.mlVertical) {
				TextRect.Left += Constants.LeftText;
			} else if (MenuLayout == Elrevia.Studio.MenuDesigner.Layout.mlHorizontal) {
				TextRect.Left += Constants.LeftTextHorizonalLayout;
				TextRect.Width -= Constants.RightTextHorizonalLayout;
			}
			return TextRect;
		}
		/// <summary>
		/// Paints one item. Empty placeholders get dark text and a shaded outline. Selected items
		/// get a highlight fill and a dashed frame 2 pixels outside. A selected item in edit mode
		/// positions the text box over itself and sets the caller's Editing flag, so the caller can
		/// show the text box after the loop.
		/// </summary>
		protected void DrawItem(PaintEventArgs PaintEvent, DesignerItem Item, _Rect Size, ref bool Editing, Layout MenuLayout) {
			Brush TextBrush = Constants.TextBrush;
			if (Item.Empty) {
				TextBrush = Constants.DarkBrush;
				PaintEvent.Graphics.DrawRectangle(Constants.ShadedBorderPen, Size.Left, Size.Top, Size.Width, Size.Height);
			}
			if (Item.Selected) {
				TextBrush = Constants.HighlightTextBrush;
				PaintEvent.Graphics.FillRectangle(Constants.HighlightBrush, Size.Left, Size.Top, Size.Width + 1, Size.Height + 1);
				PaintEvent.Graphics.DrawRectangle(Constants.DashedPen, Size.Left - 2, Size.Top - 2, Size.Width + 4, Size.Height + 4);
				if (Item.Editing) {
					Editing = true;
					this.textBox.SetBounds(Size.Left + Constants.LeftText, Size.Top + 1, Size.Width - 18, Size.Height);
					// drawing is true only while this code assigns the text box text.
					this.drawing = true;
					if (Item.Empty) {
						Item.Caption = "";
						this.textBox.Text = "";
						this.textBox.Modified = false;
					} else {
						// Text the user has already changed is kept; only an unmodified box is
						// reloaded from the caption.
						if (!this.textBox.Modified) {
							this.textBox.Text = Item.Caption;
						}
					}
					this.drawing = false;
				}
				// The insert marker is a red line left of the item in horizontal layout and above
				// it in vertical layout.
				if (Item.DropPoint) {
					if (MenuLayout == Elrevia.Studio.MenuDesigner.Layout.mlHorizontal) {
						PaintEvent.Graphics.DrawLine(new Pen(new SolidBrush(Color.Red), 1), Size.Left - 3, Size.Top, Size.Left - 3, Size.Top + Size.Height);
					} else {
						PaintEvent.Graphics.DrawLine(new Pen(new SolidBrush(Color.Red), 1), Size.Left, Size.Top - 4, Size.Left + Size.Width, Size.Top - 4);
					}
				}
			}
			// if we are aligning this vertically, usually plop down a little arrow to signify clicking does something
			if ((MenuLayout != Elrevia.Studio.MenuDesigner.Layout.mlHorizontal) && (Item.SubMenuDesigner != null) && (Item.SubMenuDesigner.Items.Count > 1)) {
				// Four vertical lines with lengths 7, 5, 3 and 1 form a right-pointing triangle 12
				// pixels from the right edge, drawn only when the submenu has more than one item.
				int CenterY = Size.Top + Item.Height / 2 - 5;
				int CenterX = this.Width - 12;
				int MaxY = CenterY + 7;
				PaintEvent.Graphics.DrawLine(Constants.BlackBorderPen, CenterX, CenterY, CenterX, MaxY);
				PaintEvent.Graphics.DrawLine(Constants.BlackBorderPen, CenterX + 1, CenterY + 1, CenterX + 1, MaxY - 1);
				PaintEvent.Graphics.DrawLine(Constants.BlackBorderPen, CenterX + 2, CenterY + 2, CenterX + 2, MaxY - 2);
				PaintEvent.Graphics.DrawLine(Constants.BlackBorderPen, CenterX + 3, CenterY + 3, CenterX + 3, MaxY - 3);
			}
			if (!Item.Editing) {
				if (Item.Separator) {
					// A separator is a shaded line at the item's mid height with a
					// background-colored line one pixel below it.
					PaintEvent.Graphics.DrawLine(Constants.ShadedBorderPen, Constants.LeftSelection, Size.Top - 2 + Item.Height / 2, this.Width - Constants.RightSelection, Size.Top - 2 + Item.Height / 2);
					PaintEvent.Graphics.DrawLine(Constants.BackgroundPen, Constants.LeftSelection, Size.Top - 1 + Item.Height / 2, this.Width - Constants.RightSelection, Size.Top - 1 + Item.Height / 2);
				} else {
					// do rigmarole for drawing underscore (little MS hack)
					// scan for an '&'
					int UnderPos = -1;
					string WorkString = Item.Caption;
					int I;
					// Only the first '&' that is not the last character is removed, and its
					// position is kept. For example, "Sa&ve" becomes "Save" with UnderPos 2, and
					// "&&" loses only one '&'.
					for (I = 0; I < WorkString.Length; I++) {
						if ((WorkString[I] == '&') && (I != WorkString.Length - 1)) {
							UnderPos = I;
							WorkString = WorkString.Remove(UnderPos, 1);
							break;
						}
					}
					int OffsetToText = this.GetTextRect(Size, MenuLayout).Left;
					PaintEvent.Graphics.DrawString(WorkString, Constants.TextFont, TextBrush, (float)OffsetToText, (float)(Size.Top + 1));
					// if UnderPos has a value, draw the underscore
					if (UnderPos != -1) {
						// The underline starts after the measured width of the text before the
						// marked character, minus 3 unless the mark is at the start. Its length is
						// that character's measured width minus 4, drawn at the caption's text
						// height.
						string TestString = WorkString.Remove(UnderPos, WorkString.Length - UnderPos);
						SizeF OffsetMeasurement = PaintEvent.Graphics.MeasureString(TestString, Constants.TextFont);
						int OffsetX = (int)OffsetMeasurement.Width;
						if (UnderPos != 0) {
							OffsetX -= 3;
						}
						int DrawY = this.GetTextHeight(PaintEvent, Item);
						TestString = WorkString.Remove(0, UnderPos);
						TestString = TestString.Remove(1, TestString.Length - 1);
						int CharHeight = (int)(PaintEvent.Graphics.MeasureString(TestString, Constants.TextFont).Width) - 4;
						Pen UnderPen;
						if (Item.Selected) {
							UnderPen = Constants.HighlightTextPen;
						} else {
							UnderPen = Constants.ControlTextPen;
						}
						PaintEvent.Graphics.DrawLine(UnderPen, OffsetToText + 2 + OffsetX, Size.Top - 1 + DrawY, OffsetToText + 2 + OffsetX + CharHeight, Size.Top - 1 + DrawY);
					}
				}
			}
		}
		/// <summary>
		/// Always 1; the main and context editors multiply heights by it.
		/// </summary>
		protected int LineCount {
			get {
				return 1;
			}
		}
		/// <summary>
		/// Resizing runs first so the bounds are set before borders and items are drawn against the
		/// current Width.
		/// </summary>
		override protected void OnPaint(PaintEventArgs PaintEvent) {
			this.DoResize(PaintEvent);
			this.DoDrawBorders(PaintEvent);
			this.DoDrawContents(PaintEvent);
		}
		public virtual int MenuHeight {
			get {
				return this.menuHeight;
			}
		}
		// end of MenuEditor
	}
	
	[ComVisible(false)]
	internal class MainMenuEditor : MenuEditor {
		public MainMenuEditor(IMenuDesigner AMenuDesigner) : base(AMenuDesigner) {
			this.menuLayout = Elrevia.Studio.MenuDesigner.Layout.mlVertical;
		}
		protected override void DoResize(PaintEventArgs PaintEvent) {
			this.SetBounds(this.Left, this.Top, ContainerWidth, Constants.MenuHeight * this.LineCount);
		}
		protected override void DoDrawBorders(PaintEventArgs PaintEvent) {
		}
		protected override void DoDrawContents(PaintEventArgs PaintEvent) {
			bool Editing = false;
			// Separators are skipped in the bar, and a selected item's rectangle is narrowed by 5
			// pixels. The text box is shown only if some item reported editing during this pass.
			for (int i = 0; i < this.menuDesigner.Items.Count; i++) {
				DesignerItem Item = this.menuDesigner.Items.Items(i);
				_Rect ItemRect = this.GetItemRect(PaintEvent, this.menuDesigner.Items, Item, i, Elrevia.Studio.MenuDesigner.Layout.mlHorizontal);
				ItemRect.Top = ItemRect.Top - 2;
				if (Item.Selected) {
					ItemRect.Width = ItemRect.Width - 5;
				}
				if (Item.Separator == false) {
					this.DrawItem(PaintEvent, Item, ItemRect, ref Editing, Elrevia.Studio.MenuDesigner.Layout.mlHorizontal);
				}
			}
			this.textBox.Visible = Editing;
			if (!Editing) {
				this.textBox.Modified = false;
			}
		}
		/// <summary>
		/// Invalidate plus Update forces a synchronous paint so Item.Size is current before the
		/// submenu is placed directly below the item.
		/// </summary>
		public override void ShowSubMenuDesigner(DesignerItem Item) {
			this.Invalidate();
			this.Update();
			_Rect Rect = Item.Size;
			Item.ShowSubMenuDesigner(this.Left + Rect.Left, this.Top + Rect.Top + Rect.Height);
		}
		public override int MenuHeight {
			get {
				return base.MenuHeight * this.LineCount;
			}
		}
	}
	
	[ComVisible(false)]
	internal class ContextMenuEditor : MenuEditor {
		public ContextMenuEditor(IMenuDesigner AMenuDesigner) : base(AMenuDesigner) {
		}
		protected override void DoResize(PaintEventArgs PaintEvent) {
			this.SetBounds(this.Left, this.Top, ContainerWidth, Constants.MenuHeight);
		}
		protected override void DoDrawBorders(PaintEventArgs PaintEvent) {
		}
		protected override void DoDrawContents(PaintEventArgs PaintEvent) {
			bool Editing = false;
			DesignerItem Item = this.menuDesigner.Items.Items(0);
			_Rect ItemRect = this.GetItemRect(PaintEvent, this.menuDesigner.Items, Item, 0, Elrevia.Studio.MenuDesigner.Layout.mlHorizontal);
			ItemRect.Top = ItemRect.Top - 2;
			this.DrawItem(PaintEvent, Item, ItemRect, ref Editing, Elrevia.Studio.MenuDesigner.Layout.mlHorizontal);
		}
		public override void ShowSubMenuDesigner(DesignerItem Item) {
			this.Invalidate();
			this.Update();
			_Rect Rect = Item.Size;
			Item.ShowSubMenuDesigner(this.Left + Rect.Left, this.Top + Rect.Top + Rect.Height);
		}
		public override int MenuHeight {
			get {
				return base.MenuHeight * this.LineCount;
			}
		}
	}
	
	[ComVisible(false)]
	internal class PopupMenuEditor : MenuEditor {
		protected DesignerItem parentItem;
		public PopupMenuEditor(IMenuDesigner AMenuDesigner, DesignerItem ParentItem) : base(AMenuDesigner) {
			this.parentItem = ParentItem;
		}
		public PopupMenuEditor(IMenuDesigner AMenuDesigner) : base(AMenuDesigner) {
			this.parentItem = null;
		}

		/// <summary>
		/// The width comes from the widest caption plus the separator width, and the height is the
		/// sum of item heights plus the top and bottom borders. If the widest caption is below 99
		/// minus both side borders, DefaultWidth is used instead.
		/// </summary>
		protected override void DoResize(PaintEventArgs PaintEvent) {
			// set to maximum width of caption
			int Width = 0;
			int Height = 0;
			for (int I = 0; I < this.menuDesigner.Items.Count; I++) {
				DesignerItem Item = this.menuDesigner.Items.Items(I);
				int MaxWidth = this.GetTextWidth(PaintEvent, Item) + Constants.ItemSeparatorWidth;
				if (Width < MaxWidth) {
					Width = MaxWidth;
				}
				Height += Item.Height;
			}
			if (Width < (99 - Constants.LeftBorder - Constants.RightBorder)) {
				this.SetBounds(this.Left, this.Top, Constants.DefaultWidth, Constants.TopBorder + Height + Constants.BottomBorder);
			} else {
				this.SetBounds(this.Left, this.Top, Constants.LeftBorder + Width + Constants.RightBorder, Constants.TopBorder + Height + Constants.BottomBorder);
			}
		}
		protected override void DoDrawBorders(PaintEventArgs PaintEvent) {
			// Fills the inset background, then draws shaded and black lines on the right and
			// bottom edges and light lines on the top and left for a raised look.
			PaintEvent.Graphics.FillRectangle(Constants.BackgroundBrush, 1, 1, this.Width - 1, this.Height - 1);
			PaintEvent.Graphics.DrawLine(Constants.ShadedBorderPen, this.Width - 2, 1, this.Width - 2, this.Height - 1);
			PaintEvent.Graphics.DrawLine(Constants.BlackBorderPen, this.Width - 1, 0, this.Width - 1, this.Height);
			PaintEvent.Graphics.DrawLine(Constants.ShadedBorderPen, 1, this.Height - 2, this.Width - 2, this.Height - 2);
			PaintEvent.Graphics.DrawLine(Constants.BlackBorderPen, 0, this.Height - 1, this.Width, this.Height - 1);
			PaintEvent.Graphics.DrawLine(Constants.LightBorderPen, 1, 1, 1, this.Height - 2);
			PaintEvent.Graphics.DrawLine(Constants.LightBorderPen, 1, 1, this.Width - 2, 1);
		}
		protected override void DoDrawContents(PaintEventArgs PaintEvent) {
			bool Editing = false;
			for (int I = 0; I < this.menuDesigner.Items.Count; I++) {
				DesignerItem Item = this.menuDesigner.Items.Items(I);
				_Rect ItemRect = this.GetItemRect(PaintEvent, this.menuDesigner.Items, Item, I, Elrevia.Studio.MenuDesigner.Layout.mlVertical);
				this.DrawItem(PaintEvent, Item, ItemRect, ref Editing, Elrevia.Studio.MenuDesigner.Layout.mlVertical);
			}
			// allow in place editor the opportunity to become visible
			this.textBox.Visible = Editing;
			if (!Editing) {
				this.textBox.Modified = false;
			}
		}
		/// <summary>
		/// Unlike the bar editors, the submenu opens at the item's right edge, level with its top.
		/// </summary>
		public override void ShowSubMenuDesigner(DesignerItem Item) {
			this.Invalidate();
			this.Update();
			_Rect Rect = Item.Size;
			Item.ShowSubMenuDesigner(this.Left + Rect.Left + Rect.Width, this.Top + Rect.Top);
		}
	}	// end of PopupMenuEditor

    [ComVisible(false)]
	internal class ResourceStrings {
		public static string FontName;
		public static string ClickEventHandlerProperty;
		public static string TextProperty;
		public static string DragDropDataPresent;
		public static string PopupEventCaption;
		public static string TypeHereCaption;
		public static string Separator;
		public static string SeparatorNotAllowed;
		public static string ContextMenu;
		public static string InsertSeparatorCaption;
		public static string InsertNewCaption;
		public static string RemoveMenuItem;
        public static string ProductName;

		static ResourceStrings() {
            // these should never change between versions.
			FontName = "Tahoma";
			ClickEventHandlerProperty = "Click";
			TextProperty = "Text";
			DragDropDataPresent = "Elrevia.Studio.MenuDesigner.DesignerItem";
			PopupEventCaption = "Popup";
			Separator = "-";
            // these are localizable.
            ProductName = GlobalResources.GetString("strProductName");
            RemoveMenuItem = GlobalResources.GetString("strRemovingMenuItem");
			TypeHereCaption = GlobalResources.GetString("strTypeHereCaption");
			SeparatorNotAllowed = GlobalResources.GetString("strSeparatorNotAllowed");
			ContextMenu = GlobalResources.GetString("strContextMenu");
			InsertSeparatorCaption = GlobalResources.GetString("strInsertSeparatorCaption");
			InsertNewCaption = GlobalResources.GetString("strInsertNewCaption");
		}
	}
}
