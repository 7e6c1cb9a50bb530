/*
 * Paints and edits one level of a menu for the IMenuDesigner held in Designer. Each paint lays out
 * the designer's items in a row or a column, draws them with colors chosen by item state, and
 * draws a border. Mouse handlers track the pointer in designer-offset coordinates, arm a drag when
 * a selected item is pressed, promote it to a real drag past a threshold, and on release either
 * drop, cancel or treat it as a click. Keys are routed to the designer, forwarded to the manager's
 * control, or turned into framework cut, copy and paste calls. An inline TEdit is shown over the
 * selected item while Editing is true.
 */
namespace Elrevia.Vcl.Design.VCLMenuDesigner
{
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.Controls;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.SysUtils;

	public  class TMenuEditor : Elrevia.Vcl.Forms.TForm
	{
		public Elrevia.Vcl.StdCtrls.TEdit Edit;
		public Elrevia.Vcl.Menus.TPopupMenu PopupMenu;
		public Elrevia.Vcl.Menus.TMenuItem Cut1;
		public Elrevia.Vcl.Menus.TMenuItem Copy1;
		public Elrevia.Vcl.Menus.TMenuItem Paste1;
		public Elrevia.Vcl.Menus.TMenuItem ViewCode1;
		public Elrevia.Vcl.Menus.TMenuItem Separator1;
		public Elrevia.Vcl.Menus.TMenuItem Insert1;
		public Elrevia.Vcl.Menus.TMenuItem Delete1;
		public Elrevia.Vcl.Menus.TMenuItem Separator2;
		public Elrevia.Vcl.Menus.TMenuItem InsertSeparator1;
		/// <summary>
		/// Backs Layout; DoResize and DoDrawItem read it to place items in a row (mlHorizontal) or
		/// a column (mlVertical).
		/// </summary>
		internal TMenuLayout menuLayout;
		internal IMenuDesigner menuDesigner;
		/// <summary>
		/// Changed only through SetMouseTracking: set by a left press on a selected item and
		/// cleared by ClearDrag.
		/// </summary>
		internal bool mouseDown;
		/// <summary>
		/// dragging item. Only applies when mouse down over a selected item
		/// </summary>
		internal IDesignerItem pendingItem;
		/// <summary>
		/// current mouse position on screen
		/// </summary>
		internal TPoint cursorPosition;
		/// <summary>
		/// where we were when we started dragging
		/// </summary>
		internal TPoint dragStartPoint;
		/// <summary>
		/// Backs Active; DoDrawItem fills the selection highlight only while this is true.
		/// </summary>
		internal bool isActive;
		/// <summary>
		/// Last shift state seen by FormKeyDown or EditKeyDown; FormKeyPress reads it because its
		/// event carries no shift state.
		/// </summary>
		internal Elrevia.Vcl.Classes.TShiftState shiftState;
		internal TKillFocusEvent killFocusHandler;
		internal Elrevia.Vcl.Classes.TComponentState componentStateValue;
		/// <summary>
		/// Backs Editing; true while the inline edit box is shown.
		/// </summary>
		internal bool isEditing;
		/// <summary>
		/// Layout runs before drawing so each item's bounds match its current caption and the
		/// current canvas font.
		/// </summary>
		public  void FormPaint(object Sender)
		{
			DoResize();
			DoDrawContents();
			DoDrawBorders();
		}
		
		public  void FormDblClick(object Sender)
		{
			IDesignerItem item;
			
			// cursorPosition is kept up to date by FormMouseMove, so this hit test uses the last
			// move position.
			item = Unit.FindItemAtPoint(Designer.Items, cursorPosition);
			if (item!= null)
				Designer.OnDoubleClick(item);
			
		}
		
		public  void FormClick(object Sender)
		{
			Elrevia.Vcl.Windows.Unit.SetFocus(Handle);
			
		}
		
		public  void FormMouseDown(object Sender, Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			if (Button == Elrevia.Vcl.Controls.TMouseButton.mbLeft)
			{
				// Only a left press on an item that is already selected arms a drag; any other
				// press leaves mouseDown false, so the release takes the click branch of
				// FormMouseUp.
				IDesignerItem item = Unit.FindItemAtPoint(Designer.Items, cursorPosition);
				if (item!= null)
				{
					if ((item.State & TDesignerState.isSelected)!= 0)
					{
						// FormMouseMove measures the drag threshold from this point.
						dragStartPoint = cursorPosition;
						pendingItem = item;
						SetMouseTracking( true);
					}
				}
			}
		}
		
		public  void FormMouseUp(object Sender, Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			const bool TRUE = true;
			IDesignerItem item;
			IMenuDesigner srcDesigner = null;
			IMenuDesigner dstDesigner = null;
			
			// Three outcomes: a drag that ended showing the drag cursor drops onto the item under
			// the pointer; a drag that ended with any other cursor only reselects the dragged
			// item; anything else, including a press that never passed the threshold and so never
			// set DragItem, is an ordinary click.
			if (IsMouseDown() == TRUE && Designer.DragItem!= null)
			{
				if (Elrevia.Vcl.Forms.Unit.Screen.Cursor == Elrevia.Vcl.Controls.TCursor.crDrag)
				{
					// The search starts from the designer FindSiteDesigner returns, not from this
					// editor's own item list.
					item = Unit.FindItemInMenu((IMenuDesigner) Unit.FindSiteDesigner(Designer), cursorPosition);
					if (item != null)
					{
						// The source designer is captured before OnDragDrop runs so both designers
						// involved can be redrawn after ClearDrag.
						srcDesigner = Designer.DragItem.Designer;
						item.Designer.OnDragDrop(Designer.DragItem, item);
						dstDesigner = item.Designer;
					}
				}
				else
				{
					Designer.SelectedItem = Designer.DragItem;
					Designer.Redraw();
				}
			}
			else
			{
				item = Unit.FindItemAtPoint(Designer.Items, cursorPosition);
				if (item!= null)
					Designer.OnClick(item);
			}
			// ClearDrag resets the cursor and DragItem and redraws this designer; the source and
			// destination designers are redrawn after it.
			ClearDrag();
			if (srcDesigner != null)
				srcDesigner.Redraw();
			if (dstDesigner != null)
				dstDesigner.Redraw();
		}
		
		public  void FormMouseMove(object Sender, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			const bool TRUE = true;
			bool accept;
			IDesignerItem item;
			
			// Adds the designer's offset to the client point; a designer at (100, 40) with the
			// mouse at (5, 8) gives (105, 48), the coordinates the hit-test helpers compare
			// against.
			cursorPosition.X = Designer.Left + X;
			cursorPosition.Y = Designer.Top + Y;
			
			if (IsMouseDown() == TRUE)
			{
				if (((pendingItem != null || Designer.DragItem!= null)))
				{
					// Promotion from pending to dragging happens once: afterwards pendingItem is
					// null and later moves only update the cursor.
					if ((pendingItem != null && (pendingItem.State & TDesignerState.isDragging)== 0))
					{
						if (Unit.IsPointBeyondThreshold( dragStartPoint, cursorPosition, Unit.DragDropThreshold) == TRUE)
						{
							accept = true;
							// OnBeginDrag can set accept to false; that cancels the whole gesture
							// through ClearDrag and skips the cursor update below.
							Designer.OnBeginDrag(pendingItem, ref accept);
							if (accept == TRUE)
							{
								Designer.Manager.Write("begin dragging");
								Designer.DragItem = pendingItem;
								pendingItem = null;
								// The dragged item's own designer loses its selection and is
								// redrawn.
								Designer.DragItem.Designer.SelectedItem = null;
								Designer.DragItem.Designer.Redraw();
							}
							else
							{
								ClearDrag();
								return;
							}
						}
					}
					
					// On each move while the button is held, the designer under the pointer
					// decides whether it accepts the dragged item; the cursor set here is what
					// FormMouseUp later reads to choose between drop and cancel.
					item = Unit.FindItemInMenu((IMenuDesigner) Unit.FindSiteDesigner(Designer), cursorPosition);
					accept = false;
					if (item!= null)
						item.Designer.OnDragOver(Designer.DragItem, item, ref accept);
					if (accept == TRUE)
						Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crDrag;
					else
						Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crNoDrop;
				}
			}
			
			// Writes the form name to the manager on every mouse move.
			Designer.Manager.Write(Name);
			
		}
		
		public  void PopupMenuPopup(object Sender)
		{
			const bool TRUE = true;
			
			// With no selection every command is disabled except Delete, whose state this handler
			// does not touch in that case.
			if (Designer.SelectedItem == null)
			{
				Insert1.Enabled = false;
				InsertSeparator1.Enabled = false;
				Cut1.Enabled = false;
				Copy1.Enabled = false;
				Paste1.Enabled = false;
				ViewCode1.Enabled = false;
			}
			else
			{
				Insert1.Enabled = true;
				// An empty placeholder item has no caption to cut, copy, view code for or delete.
				if ((Designer.SelectedItem.State & TDesignerState.isEmpty)!= 0)
				{
					Cut1.Enabled = false;
					Copy1.Enabled = false;
					ViewCode1.Enabled = false;
				}
				else
				{
					Cut1.Enabled = true;
					Copy1.Enabled = true;
					ViewCode1.Enabled = true;
				}
				if (Designer.Manager.Framework.CanPaste() == TRUE)
					Paste1.Enabled = true;
				// A designer that implements ISiteDesigner is offered no separator command.
				if (Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner).TypeHandle))
					InsertSeparator1.Enabled = false;
				else
					InsertSeparator1.Enabled = true;
				
				if ((Designer.SelectedItem.State & TDesignerState.isEmpty)!= 0)
				{
					Delete1.Enabled = false;
				}
				else
				{
					Delete1.Enabled = true;
				}
			}
		}
		
		public  void FormKeyPress(object Sender, ref char Key)
		{
			IDesignerItem item;
			
			// While the bit tested here is set in the last shift state, typed characters are
			// ignored; FormKeyUp tests the same bit for its cut, copy and paste keys.
			if (((int) shiftState & 4)== 0)
			{
				if (Unit.IsPrintable(Key) && Designer.SelectedItem!= null)
				{
					// Typing on the empty placeholder appends a newly created item first;
					// SetEditing(false) deletes the last item again if the selection is still
					// empty when editing ends.
					if ((Designer.SelectedItem.State & TDesignerState.isEmpty)!= 0)
					{
						item = Designer.Manager.CreateDesignerItem(Designer);
						Designer.Items.Add(item);
						Designer.Redraw();
					}
					// The edit box is seeded with the typed character and the caret placed after
					// it, so further typing continues the caption.
					Designer.EditedItem = Designer.SelectedItem;
					Edit.Text = Key.ToString();
					Edit.SelStart = 1;
				}
			}
		}
		
		public  void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
			shiftState = Shift;
			
			// Navigation keys go to the designer on key down, and function keys are forwarded as
			// ksDown; F5 is left out because FormKeyUp uses it to redraw.
			switch ((TKey) Key)
			{
				case TKey.kTab:
				case TKey.kEnter:
				case TKey.kLeft:
				case TKey.kUp:
				case TKey.kRight:
				case TKey.kDown:
					Designer.Manager.Write(Name + " key pressed");
					Designer.OnKeyPress((TKey) Key, Shift);
					break;
				case TKey.kF1:
				case TKey.kF2:
				case TKey.kF3:
				case TKey.kF4:
				case TKey.kF6:
				case TKey.kF7:
				case TKey.kF8:
				case TKey.kF9:
				case TKey.kF10:
				case TKey.kF11:
				case TKey.kF12:
				case TKey.kF13:
				case TKey.kF14:
				case TKey.kF15:
				case TKey.kF16:
				case TKey.kF17:
				case TKey.kF18:
				case TKey.kF19:
				case TKey.kF20:
				case TKey.kF21:
				case TKey.kF22:
				case TKey.kF23:
				case TKey.kF24:
					Designer.Manager.Control.Foreward(TKeyState.ksDown, Shift, (TKey) Key);
					break;
			}
		}
		
		public  void FormKeyUp(object Sender, ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
			// Escape, Home, End, Insert and Delete reach the designer only on release, while Tab
			// is passed on both key down and key up.
			switch ((TKey) Key)
			{
				case TKey.kTab:
				case TKey.kEscape:
				case TKey.kEnd:
				case TKey.kHome:
				case TKey.kInsert:
				case TKey.kDelete:
					Designer.Manager.Write(Name + " key pressed");
					Designer.OnKeyPress((TKey) Key, Shift);
					break;
				case TKey.kF5:
					Designer.Redraw();
					break;
				case TKey.kF1:
				case TKey.kF2:
				case TKey.kF3:
				case TKey.kF4:
				case TKey.kF6:
				case TKey.kF7:
				case TKey.kF8:
				case TKey.kF9:
				case TKey.kF10:
				case TKey.kF11:
				case TKey.kF12:
				case TKey.kF13:
				case TKey.kF14:
				case TKey.kF15:
				case TKey.kF16:
				case TKey.kF17:
				case TKey.kF18:
				case TKey.kF19:
				case TKey.kF20:
				case TKey.kF21:
				case TKey.kF22:
				case TKey.kF23:
				case TKey.kF24:
					Designer.Manager.Control.Foreward(TKeyState.ksUp, Shift, (TKey) Key);
					break;
			}
			
			// Cut and Copy skip the empty placeholder; Paste only needs a selection and pastes
			// into the designer's item list at the selected item.
			if (((int) Shift & 4)!= 0)
			{
				if ((Key == 88)&& (Designer.SelectedItem!= null)&& (((Designer.SelectedItem.State & TDesignerState.isEmpty)== 0)))
					Designer.Manager.Framework.Cut(Designer.SelectedItem);
				if ((Key == 67)&& (Designer.SelectedItem!= null)&& (((Designer.SelectedItem.State & TDesignerState.isEmpty)== 0)))
					Designer.Manager.Framework.Copy(Designer.SelectedItem);
				if ((Key == 86)&& (Designer.SelectedItem!= null))
					Designer.Manager.Framework.Paste(Designer.Items, Designer.SelectedItem);
			}
		}
		
		public  void EditKeyPress(object Sender, ref char Key)
		{
			//*** this prevents beep on enter ***
			if (Key == '\r')
				Key = '\0';
			
		}
		
		public  void EditKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
			shiftState = Shift;
			
			// Only keys that end or move an edit are passed on; every other key stays in the edit
			// box.
			switch ((TKey) Key)
			{
				case TKey.kTab:
				case TKey.kEnter:
				case TKey.kEscape:
				case TKey.kUp:
				case TKey.kDown:
					Designer.Manager.Write(Name + " key pressed");
					Designer.OnKeyPress((TKey) Key, Shift);
					break;
			}
		}
		
		public  void EditKeyUp(object Sender, ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
		}
		
		/// <summary>
		/// Sends Insert down and up to this form so the command takes the same FormKeyUp path as
		/// the key itself.
		/// </summary>
		public  void Insert1Click(object Sender)
		{
			Perform(Elrevia.Vcl.Messages.Unit.WM_KEYDOWN, (int) TKey.kInsert, 0);
			Perform(Elrevia.Vcl.Messages.Unit.WM_KEYUP, (int) TKey.kInsert, 0);
		}
		
		/// <summary>
		/// Same key path as Insert1Click, using Delete.
		/// </summary>
		public  void Delete1Click(object Sender)
		{
			Perform(Elrevia.Vcl.Messages.Unit.WM_KEYDOWN, (int) TKey.kDelete, 0);
			Perform(Elrevia.Vcl.Messages.Unit.WM_KEYUP, (int) TKey.kDelete, 0);
		}
		
		/// <summary>
		/// These four call the framework directly with SelectedItem; PopupMenuPopup disables them
		/// when there is no selection or it is empty.
		/// </summary>
		public  void Cut1Click(object Sender)
		{
			Designer.Manager.Framework.Cut(Designer.SelectedItem);
		}
		
		public  void Copy1Click(object Sender)
		{
			Designer.Manager.Framework.Copy(Designer.SelectedItem);
		}
		
		public  void Paste1Click(object Sender)
		{
			Designer.Manager.Framework.Paste(Designer.Items, Designer.SelectedItem);
		}
		
		public  void ViewCode1Click(object Sender)
		{
			Designer.Manager.Framework.ViewCode(Designer.SelectedItem);
		}
		
		/// <summary>
		/// Inserts through the Insert key path, then sets "-" as the caption of whatever item the
		/// designer selects after the insertion.
		/// </summary>
		public  void InsertSeparator1Click(object Sender)
		{
			Perform(Elrevia.Vcl.Messages.Unit.WM_KEYDOWN, (int) TKey.kInsert, 0);
			Perform(Elrevia.Vcl.Messages.Unit.WM_KEYUP, (int) TKey.kInsert, 0);
			Designer.SelectedItem.Caption = "-";
		}
		
		[Elrevia.Delphi.MessageMethodAttribute((int)Elrevia.Vcl.Messages.Unit.WM_ACTIVATE)]
		public virtual  void WMActivate(ref Elrevia.Vcl.Messages.TWMActivate Message)
		{
			// Ignored while the bit tested here is set; the parameterless constructor sets
			// ComponentState to 1, so nothing changes until it is cleared from outside.
			if (((int) ComponentState & 1)== 0)
			{
				// 0 marks the form inactive, 1 and 2 mark it active, and any other value leaves
				// isActive unchanged.
				switch (Message.Active)
				{
					case 0:
						isActive = false;
						Designer.Manager.Write(Name + " Inactive");
						break;
					case 1:
					case 2:
						isActive = true;
						Designer.Manager.Write(Name + " Active");
						break;
				}
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute((int)Elrevia.Vcl.Messages.Unit.WM_KILLFOCUS)]
		public virtual  void WMKillFocus(ref Elrevia.Vcl.Messages.TWMKillFocus Message)
		{
		}
		
		internal  void SetMouseDown(bool d)
		{
			mouseDown = d;
		}
		
		[SpecialName]
		internal  bool IsMouseDown()
		{
			return mouseDown;
		}
		
		[SpecialName]
		internal  void SetMouseTracking(bool d)
		{
			SetMouseDown(d);
		}
		
		/// <summary>
		/// Places items end to end using longx as a running offset. Horizontal: width is caption
		/// text width plus 12 and height is the window caption height, so captions measuring 20 and
		/// 22 give items at 0 (width 32) and 32 (width 34). Vertical: width is text plus 17, height
		/// 21, tops at 0, 21, 42. Other layouts leave items unchanged.
		/// </summary>
		protected internal  virtual void DoResize()
		{
			int j;
			int longx;
			
			longx = 0;
			for (j = 0; j <= Designer.Items.Count() - 1; j++)
			{
				IDesignerItem item = Designer.Items[j];
				if (Layout == TMenuLayout.mlHorizontal)
				{
					item.Left = longx;
					item.Top = 0;
					item.Width = 12 + Canvas.TextWidth(Unit.RemoveMnemonic(item.Caption, '&'));
					item.Height = Unit.GetWindowsCaptionHeight();
					longx = item.Left + item.Width;
				}
				else
				{
					if (Layout == TMenuLayout.mlVertical)
					{
						item.Left = 0;
						item.Top = longx;
						item.Width = 17 + Canvas.TextWidth(Unit.RemoveMnemonic(item.Caption, '&'));
						item.Height = 21;
						longx = item.Top + item.Height;
					}
				}
			}
		}
		
		protected internal  virtual void DoDrawBorders()
		{
			// Only the horizontal layout gets a border: one line across the form's width at Top +
			// 2, using the form's own Left and Top.
			if (Layout == TMenuLayout.mlHorizontal)
			{
				Canvas.MoveTo(Left, Top + 2);
				Canvas.LineTo(Left + Width, Top + 2);
			}
		}
		
		protected internal  virtual void DoDrawContents()
		{
			int j;
			
			for (j = 0; j <= Designer.Items.Count() - 1; j++)
			{
				IDesignerItem item = Designer.Items[j];
				DoDrawItem(item);
			}
		}
		
		/// <summary>
		/// Text starts 6 pixels in for horizontal items and 17 for vertical ones, matching the
		/// extra width DoResize adds; rectangles are shrunk so neighbouring items never share
		/// pixels, and vertical rectangles reach the designer's full width.
		/// </summary>
		protected internal  virtual void DoDrawItem(IDesignerItem Item)
		{
			const bool TRUE = true;
			int px;
			int py;
			string cap;
			
			cap = Unit.RemoveMnemonic( Item.Caption, '&');
			px = 0;
			py = 0;
			
			int cw = default, ch = default, uh = default;
			// Fills the underline offset, its vertical position and its length for the mnemonic
			// character; the underline is drawn after TextOut.
			Unit.MeasureMnemonic(Canvas, Item.Caption, ref cw, ref ch, ref uh);
			
			TRect rect = default(TRect);
			ISize size = Item;
			
			if (Layout == TMenuLayout.mlHorizontal)
			{
				px = (size.Left + 6);
				py = (size.Top + 3);
				
				rect.Left = size.Left;
				rect.Top = size.Top;
				rect.Right = size.Left + size.Width;
				rect.Bottom = size.Top + size.Height;
				
				// Setting Color also changes the form background, matching SetLayout.
				Color = Unit.SiteBackgroundColor;
				Canvas.Brush.Color = Unit.SiteBackgroundColor;
				//... we don't want any overlapping pixels
				rect.Right = rect.Right - 2;
				rect.Bottom = rect.Bottom - 3;
			}
			else
			{
				if (Layout == TMenuLayout.mlVertical)
				{
					px = (size.Left + 17);
					py = (size.Top + 3);
					
					rect.Left = size.Left;
					rect.Top = size.Top;
					rect.Right = Item.Designer.Width;
					rect.Bottom = size.Top + size.Height;
					
					Color = Unit.BackgroundColor;
					Canvas.Brush.Color = Unit.BackgroundColor;
					
					//... we don't want any overlapping pixels
					rect.Top = rect.Top + 1;
					rect.Right = rect.Right - 2;
					rect.Bottom = rect.Bottom - 3;
					
					
				}
			}
			
			// highlight rect
			if ((Item.State & TDesignerState.isDragging)!= 0)
			{
				// Dragging takes precedence over selection; the selection fill appears only while
				// the form is Active and the item is not being edited, otherwise only text and pen
				// colors are set.
				Canvas.Brush.Color = Unit.DraggingBackgroundColor;
				Canvas.Font.Color = Unit.DraggingTextColor;
				Canvas.Pen.Color = Unit.DraggingTextColor;
				Canvas.FillRect(rect);
			}
			else if ((Item.State & TDesignerState.isSelected)!= 0 && Active == TRUE && (Item.State & TDesignerState.isEditing)== 0)
			{
				Canvas.Brush.Color = Unit.SelectedBackgroundColor;
				Canvas.Font.Color = Unit.SelectedTextColor;
				Canvas.Pen.Color = Unit.SelectedTextColor;
				Canvas.FillRect(rect);
			}
			else
			{
				Canvas.Font.Color = Unit.TextColor;
				Canvas.Pen.Color = Unit.TextColor;
			}
			
			// frame the empty
			if ((Item.State & TDesignerState.isEmpty)!= 0 && (Item.State & TDesignerState.isSelected)== 0)
			{
				// An empty placeholder that is not selected is outlined instead of filled.
				Canvas.Font.Color = Unit.EmptyTextColor;
				Canvas.Pen.Color = Unit.EmptyTextColor;
				Canvas.Rectangle(rect);
			}
			
			// no displaying text for entry we're editing
			if ((Item.State & TDesignerState.isEditing)== 0)
			{
				// Separators become a horizontal line only in the vertical layout; in a row they
				// show their caption text.
				if ((Item.State & TDesignerState.isSeparator)!= 0 && Layout == TMenuLayout.mlVertical)
				{
					Canvas.MoveTo(5, py + 7);
					Canvas.LineTo(Item.Designer.Width - 5, py + 7);
				}
				else
				{
					Canvas.TextOut(px, py, cap);
					Canvas.MoveTo(px + cw, py + ch);
					Canvas.LineTo((px + cw) + uh, py + ch);
				}
			}
			
			// Draws a small right-pointing triangle from four vertical lines of shrinking length
			// when the item has a submenu with more than one item whose first item is not empty.
			if (((Layout == TMenuLayout.mlVertical) && (Item.SubMenuDesigner!= null)
				&& (Item.SubMenuDesigner.Items.Count() > 1)
				&& ((Item.SubMenuDesigner.Items[0].State & TDesignerState.isEmpty)== 0))
				)
			{
				Canvas.Font.Color = Elrevia.Vcl.Graphics.TColor.clBlack;
				Canvas.Pen.Color = Elrevia.Vcl.Graphics.TColor.clBlack;
				Canvas.MoveTo(Item.Designer.Width - 10, py + 3);
				Canvas.LineTo(Item.Designer.Width - 10, py + 10);
				
				Canvas.MoveTo(Item.Designer.Width - 9, py + 4);
				Canvas.LineTo(Item.Designer.Width - 9, py + 9);
				
				Canvas.MoveTo(Item.Designer.Width - 8, py + 5);
				Canvas.LineTo(Item.Designer.Width - 8, py + 8);
				
				Canvas.MoveTo(Item.Designer.Width - 7, py + 6);
				Canvas.LineTo(Item.Designer.Width - 7, py + 7);
			}
		}
		
		/// <summary>
		/// Resets the cursor, the mouse flag and the start point; if a drag was in progress, the
		/// dragged item's submenu designer is shown again, DragItem is cleared and this designer
		/// redrawn.
		/// </summary>
		protected internal  void ClearDrag()
		{
			Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.TCursor.crDefault;
			SetMouseTracking(false);
			dragStartPoint.X = 0;
			dragStartPoint.Y = 0;
			
			if (Designer.DragItem!= null)
			{
				if (Designer.DragItem == null) System.Diagnostics.Debug.Assert(false, "Assertion failure", "Elrevia.Vcl.Design.VCLMenuDesigner.pas, line 3847");
				Designer.DragItem.ShowSubMenuDesigner();
				Designer.DragItem = null;
				Designer.Redraw();
			}
		}
		/// <summary>
		/// Starts vertical and double buffered, and sets ComponentState to 1, which makes
		/// WMActivate ignore activation messages.
		/// </summary>
		public TMenuEditor() : base(null)
		{
			this.menuLayout = TMenuLayout.mlVertical;
			Font.Name = "Tahoma";
			SetMouseTracking(false);
			pendingItem = null;
			DoubleBuffered = true;
			isActive = false;
			shiftState = 0;
			componentStateValue = (Elrevia.Vcl.Classes.TComponentState) 1;
			isEditing = false;
		}
		/// <summary>
		/// Forces Unit's static constructor to run before this type is used, so its shared colors
		/// and helpers are initialized.
		/// </summary>
		static TMenuEditor()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLMenuDesigner.Unit).TypeHandle);
		}
		/// <summary>
		/// Passes straight to the base form and sets none of the defaults the parameterless
		/// constructor sets.
		/// </summary>
		public TMenuEditor(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.Forms.va) 0)] Elrevia.Vcl.Forms.va d) : base(AOwner, Dummy, d){
		}
		
		public override void Destroy()
		{
			// The Disposed_ guard lets Destroy be called repeatedly while base.Destroy runs once.
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
        }
		
		/// <summary>
		/// Shifts the position by the form's Left and Top and keeps the size; a form at (100, 40)
		/// maps (5, 8) to (105, 48). ScreenToClient below does the reverse subtraction.
		/// </summary>
		public ISize ClientToScreen(ISize Size)
		{
			ISize result;
			result = (ISize) (new TSize()) ;
			result.Left = Left + Size.Left;
			result.Top = Top + Size.Top;
			result.Width = Size.Width;
			result.Height = Size.Height;
			return result;
		}
		
		
		public ISize ScreenToClient(ISize Size)
		{
			ISize result;
			result = (ISize) (new TSize()) ;
			result.Left = Size.Left - Left;
			result.Top = Size.Top - Top;
			result.Width = Size.Width;
			result.Height = Size.Height;
			return result;
		}
		
		
		public  void Show()
		{
			if (Designer == null) System.Diagnostics.Debug.Assert(false, "Assertion failure", "Elrevia.Vcl.Design.VCLMenuDesigner.pas, line 3520");
			if (Designer.Manager == null) System.Diagnostics.Debug.Assert(false, "Assertion failure", "Elrevia.Vcl.Design.VCLMenuDesigner.pas, line 3521");
			
			// SW_SHOWNA shows the window without activating it; the bounds are then copied from
			// the designer.
			Elrevia.Vcl.Windows.Unit.ShowWindow(Handle, Elrevia.Vcl.Windows.Unit.SW_SHOWNA);
			SetBounds(Designer.Left, Designer.Top, Designer.Width, Designer.Height);
			Designer.Manager.Write(Name + " Show");
			
		}
		
		public  void Hide()
		{
			Elrevia.Vcl.Windows.Unit.ShowWindow(Handle, Elrevia.Vcl.Windows.Unit.SW_HIDE);
			Designer.Manager.Write(Name + " Hide");
		}
		
		public  void Refresh()
		{
			// Bounds are synced to the designer before the base repaint.
			SetBounds(Designer.Left, Designer.Top, Designer.Width, Designer.Height);
			
			base.Refresh();
		}
		
		/// <summary>
		/// The background color follows the layout, using the same colors DoDrawItem applies.
		/// </summary>
		public  void SetLayout(TMenuLayout Value)
		{
			menuLayout = Value;
			if (Layout == TMenuLayout.mlHorizontal)
				Color = Unit.SiteBackgroundColor;
			else
				Color = Unit.BackgroundColor;
		}
		
		public  void SetActive(bool Value)
		{
			const bool TRUE = true;
			
			// Focus is taken only when the form goes from inactive to active; setting false just
			// clears the flag.
			if (Value == TRUE)
			{
				if (isActive!= Value)
				{
					Designer.Manager.Write(Name + " SetActive");
					Elrevia.Vcl.Windows.Unit.SetFocus(Handle);
				}
			}
			isActive = Value;
		}
		
		public bool GetEditing()
		{
			return isEditing;
		}
		
		public  void SetEditing(bool Value)
		{
			const bool TRUE = true;
			
			// Nothing happens when the value is unchanged or the framework is read-only.
			if (((isEditing != Value) && (Designer.Manager.Framework.IsReadOnly()== false)))
			{
				isEditing = Value;
				if (Value == TRUE)
				{
					// starting to edit
					Edit.Enabled = true;
					Elrevia.Vcl.Windows.Unit.ShowWindow(Edit.Handle, Elrevia.Vcl.Windows.Unit.SW_SHOW);
					Edit.Left = Designer.SelectedItem.Left;
					Edit.Top = Designer.SelectedItem.Top + 2;
					Edit.Height = 15;
					// Site designers size the box to the selected item; other designers shift it
					// 17 pixels right, past the text indent, and make it the designer's width
					// minus 17.
					if ((Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner).TypeHandle)))
					{
						Edit.Width = Designer.SelectedItem.Width;
					}
					else
					{
						Edit.Left = Edit.Left + 17;
						Edit.Width = Designer.Width - 17;
					}
					if (Designer.EditedItem != null)
						if ((Designer.EditedItem.State & TDesignerState.isEmpty)== 0)
							Edit.Text = Designer.EditedItem.Caption;
					// Activating first may focus the form; focus is then moved to the edit box so
					// typing lands there.
					Active = true;
					Elrevia.Vcl.Windows.Unit.SetFocus(Edit.Handle);
				}
				else
				{
					Edit.Enabled = false;
					Elrevia.Vcl.Windows.Unit.ShowWindow(Edit.Handle, Elrevia.Vcl.Windows.Unit.SW_HIDE);
					Elrevia.Vcl.Windows.Unit.SetFocus(Handle);
					
					// An item flagged isUpdate takes the edit text as its caption and loses the
					// flag; otherwise an empty selected item causes the last item in the list to
					// be deleted.
					if ((Designer.SelectedItem != null) && ((Designer.SelectedItem.State & TDesignerState.isUpdate)!= 0))
					{
						Designer.SelectedItem.State = Designer.SelectedItem.State & ~TDesignerState.isUpdate;
						Designer.SelectedItem.Caption = Edit.Text;
					}
					else if ((Designer.SelectedItem != null) && (Designer.SelectedItem.State & TDesignerState.isEmpty)!= 0)
						Designer.Items.Delete(Designer.Items.Count() - 1);
					
					Edit.Text = "";
				}
				Designer.Redraw();
			}
		}
		/// <summary>
		/// The setter goes through SetLayout so the background color changes with the layout.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public TMenuLayout Layout
		{
			get
			{
				return menuLayout;
			}
			set
			{
				SetLayout(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public IMenuDesigner Designer
		{
			get
			{
				return menuDesigner;
			}
			set
			{
				menuDesigner = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Active
		{
			get
			{
				return isActive;
			}
			set
			{
				SetActive(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Editing
		{
			get
			{
				return GetEditing();
			}
			set
			{
				SetEditing(value);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public TKillFocusEvent get_OnKillFocus()
		{
			return killFocusHandler;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKillFocus(TKillFocusEvent Value)
		{
			killFocusHandler = Value;
		}
		
		/// <summary>
		/// Holds one handler: add replaces any previous handler, and remove clears it only when
		/// given the same delegate.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TKillFocusEvent OnKillFocus
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnKillFocus(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnKillFocus() == value)
					set_OnKillFocus(null);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.Classes.TComponentState ComponentState
		{
			get
			{
				return componentStateValue;
			}
			set
			{
				componentStateValue = value;
			}
		}
	}
	
}
