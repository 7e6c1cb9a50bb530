/*
 * Draws and drives a grid of colour cells whose colours come from a 20-entry palette copied out of
 * the stock default palette at construction. A cell index i reads palette slot i when i < 8 and
 * slot i + 4 otherwise. Keyboard and mouse handlers move the selection and pick foreground and
 * background cells through the setters. The setters repaint only the affected cells with
 * DrawSquare, then redraw both labels with DrawFgBg so the labels sit on top of the fills. Focus,
 * selection, both indices and both enabled flags are shared state that every drawing path reads.
 */
using System.ComponentModel;

namespace Elrevia.Vcl.ColorGrd
{
	public partial class TColorGrid : Elrevia.Vcl.Controls.TCustomControl
	{
		/// <summary>
		/// Twenty palette entries filled by the constructor. Because of the cell-to-slot map, 16
		/// cells never show slots 8 to 11, and cell 9 reads slot 13.
		/// </summary>
		internal Elrevia.Vcl.Windows.tagPALETTEENTRY[] paletteEntries;
		/// <summary>
		/// When set, a click or key on a disabled colour first enables it (see KeyDown and
		/// MouseDown).
		/// </summary>
		internal bool clickEnablesColor;
		/// <summary>
		/// Cell index of the foreground choice. Callers must keep it within the cell count, because
		/// it indexes paletteEntries through the cell map.
		/// </summary>
		internal int foregroundIndex;
		internal int backgroundIndex;
		internal bool foregroundEnabled;
		internal bool backgroundEnabled;
		/// <summary>
		/// Cell holding the keyboard cursor. It gets the focus rectangle only while hasFocus is
		/// set.
		/// </summary>
		internal int selection;
		/// <summary>
		/// Pixel size of one cell, set by UpdateCellSizes. SquareFromPos divides by it, so it must
		/// be non-zero before mouse input arrives.
		/// </summary>
		internal int cellXSize;
		internal int cellYSize;
		/// <summary>
		/// Column and row counts. SetGridOrdering sets them so that their product stays 16 for
		/// ordinals 0 to 4.
		/// </summary>
		internal int numXSquares;
		internal int numYSquares;
		internal TGridOrdering gridOrdering;
		/// <summary>
		/// Set and cleared by the focus message handlers before they repaint, so every highlight
		/// test sees the current state.
		/// </summary>
		internal bool hasFocus;
		internal Elrevia.Vcl.Classes.TNotifyEvent onChange;
		/// <summary>
		/// Together with selecting, carries a mouse drag from MouseDown through MouseMove until
		/// MouseUp clears selecting.
		/// </summary>
		internal Elrevia.Vcl.Controls.TMouseButton buttonPressed;
		internal bool selecting;
		/// <summary>
		/// Writes the label text on the foreground and background cells. When both colours are
		/// enabled and share a cell, both passes write the shared label there. The text colour
		/// flips each channel of the cell colour to the far extreme so it contrasts with the fill:
		/// (200, 50, 130) becomes (0, 255, 0). Callers refill cells first, since labels are drawn
		/// over whatever is already on the canvas.
		/// </summary>
		internal void DrawFgBg()
		{
			int paletteIndex;
			// The previous background mode is kept here and restored at the end, so the canvas
			// mode is left as it was found.
			int oldBkMode = Elrevia.Vcl.Windows.Unit.SetBkMode(base.Canvas.Handle, 1);
			Elrevia.Vcl.Windows.tagPALETTEENTRY entry;
			string text;
			Elrevia.Vcl.Types.TRect rect = default;
			if (foregroundEnabled)
			{
				// The shared label replaces the single one only when the other colour is enabled
				// too.
				if (foregroundIndex == backgroundIndex && backgroundEnabled)
					text = Elrevia.Vcl.Consts.Unit.SFB;
				else
					text = Elrevia.Vcl.Consts.Unit.SFG;
				// Same cell-to-slot map as DrawSquare: cell 9 reads slot 13.
				if (foregroundIndex < 8)
					paletteIndex = foregroundIndex;
				else
					paletteIndex = foregroundIndex + 4;
				entry = paletteEntries[paletteIndex];
				// Channels of 128 or more become 0 and lower ones become 255.
				entry.peRed = (byte)IfThen((entry.peRed >= 128u), 0, 255);
				entry.peGreen = (byte)IfThen((entry.peGreen >= 128u), 0, 255);
				entry.peBlue = (byte)IfThen((entry.peBlue >= 128u), 0, 255);
				base.Canvas.Font.Color = (Elrevia.Vcl.Graphics.TColor)(int)Elrevia.Vcl.Windows.Unit.RGB(entry.peRed, entry.peGreen, entry.peBlue);
				// Cell rectangle from the row-major index. With 4 columns and 25-pixel cells, cell
				// 6 spans x 50..75 and y 25..50.
				rect.Left = foregroundIndex % numXSquares * cellXSize;
				rect.Right = rect.Left + cellXSize;
				rect.Top = foregroundIndex / numXSquares * cellYSize;
				rect.Bottom = rect.Top + cellYSize;
				// A length of -1 makes DrawText measure the string itself.
				Elrevia.Vcl.Windows.Unit.DrawText(base.Canvas.Handle, text, -1, ref rect, 293u);
			}
			// The background pass mirrors the foreground one, so with equal indices the shared
			// label is written twice on the same cell.
			if (backgroundEnabled)
			{
				if (foregroundIndex == backgroundIndex && foregroundEnabled)
					text = Elrevia.Vcl.Consts.Unit.SFB;
				else
					text = Elrevia.Vcl.Consts.Unit.SBG;
				if (backgroundIndex < 8)
					paletteIndex = backgroundIndex;
				else
					paletteIndex = backgroundIndex + 4;
				entry = paletteEntries[paletteIndex];
				entry.peRed = (byte)IfThen((entry.peRed >= 128u), 0, 255);
				entry.peGreen = (byte)IfThen((entry.peGreen >= 128u), 0, 255);
				entry.peBlue = (byte)IfThen((entry.peBlue >= 128u), 0, 255);
				base.Canvas.Font.Color = (Elrevia.Vcl.Graphics.TColor)(int)Elrevia.Vcl.Windows.Unit.RGB(entry.peRed, entry.peGreen, entry.peBlue);
				rect.Left = backgroundIndex % numXSquares * cellXSize;
				rect.Right = rect.Left + cellXSize;
				rect.Top = backgroundIndex / numXSquares * cellYSize;
				rect.Bottom = rect.Top + cellYSize;
				Elrevia.Vcl.Windows.Unit.DrawText(base.Canvas.Handle, text, -1, ref rect, 293u);
			}
			Elrevia.Vcl.Windows.Unit.SetBkMode(base.Canvas.Handle, oldBkMode);
		}
		/// <summary>
		/// Fills square Which with its palette colour (the same index-to-slot map as DrawFgBg) in a
		/// pen-coloured frame; the selected, focused square gets a focus rectangle inside it.
		/// </summary>
		internal void DrawSquare(int Which, bool ShowSelector)
		{
			Elrevia.Vcl.Windows.tagPALETTEENTRY entry = paletteEntries[Which < 8 ? Which : Which + 4];
			Elrevia.Vcl.Types.TRect rect = default;
			rect.Left = Which % numXSquares * cellXSize;
			rect.Right = rect.Left + cellXSize;
			rect.Top = Which / numXSquares * cellYSize;
			rect.Bottom = rect.Top + cellYSize;
			base.Canvas.Brush.Color = (Elrevia.Vcl.Graphics.TColor)(int)Elrevia.Vcl.Windows.Unit.RGB(entry.peRed, entry.peGreen, entry.peBlue);
			base.Canvas.Rectangle(rect);
			if (ShowSelector)
			{
				// Shrinks the rectangle by 2 pixels on each side so the focus rectangle sits
				// inside the frame. DrawFocusRect inverts pixels, so SetSelection removes a
				// selector by refilling the square rather than drawing the rectangle again.
				Elrevia.Vcl.Windows.Unit.InflateRect(ref rect, -2, -2);
				base.Canvas.DrawFocusRect(rect);
			}
		}
		/// <summary>
		/// Shrinks the control so width and height are exact multiples of the column and row
		/// counts, then derives the cell size. Example: a 100 x 100 control with 16 columns and 1
		/// row becomes 96 x 100, giving 6 x 100 cells. The flag lets WMSize skip the Invalidate
		/// call.
		/// </summary>
		internal void UpdateCellSizes(bool doRepaint)
		{
			int newWidth = (int)base.Width / (int)numXSquares * numXSquares;
			int newHeight = (int)base.Height / (int)numYSquares * numYSquares;
			base.BoundsRect = Elrevia.Vcl.Types.Unit.Bounds(base.Left, base.Top, newWidth, newHeight);
			cellXSize = (int)base.Width / numXSquares;
			cellYSize = (int)base.Height / numYSquares;
			if (doRepaint)
				Invalidate();
		}
		/// <summary>
		/// Turns the ordering's ordinal n into 16 &gt;&gt; n columns and 1 &lt;&lt; n rows: 0 gives
		/// 16 x 1, 2 gives 4 x 4 and 4 gives 1 x 16. A changed value resizes the cells and repaints
		/// the whole control; an unchanged value does nothing.
		/// </summary>
		internal void SetGridOrdering(TGridOrdering value)
		{
			if (gridOrdering != value)
			{
				gridOrdering = value;
				numXSquares = 16 >> (int)gridOrdering;
				numYSquares = 1 << (int)gridOrdering;
				UpdateCellSizes(true);
			}
		}
		/// <summary>
		/// Maps the foreground cell to its palette slot and packs that entry into a colour with
		/// RGB. The fixed statement pins the array element, so the pointer stays valid while its
		/// fields are read.
		/// </summary>
		internal Elrevia.Vcl.Graphics.TColor GetForegroundColor()
		{
			int paletteIndex;
			if (foregroundIndex < 8)
				paletteIndex = foregroundIndex;
			else
				paletteIndex = foregroundIndex + 4;
			unsafe
			{
				fixed (Elrevia.Vcl.Windows.tagPALETTEENTRY* entry = &paletteEntries[paletteIndex])
				{
					return (Elrevia.Vcl.Graphics.TColor)(int)Elrevia.Vcl.Windows.Unit.RGB((*entry).peRed, (*entry).peGreen, (*entry).peBlue);
				}
			}
		}
		/// <summary>
		/// Same as GetForegroundColor, for the background cell.
		/// </summary>
		internal Elrevia.Vcl.Graphics.TColor GetBackgroundColor()
		{
			int paletteIndex;
			if (backgroundIndex < 8)
				paletteIndex = backgroundIndex;
			else
				paletteIndex = backgroundIndex + 4;
			unsafe
			{
				fixed (Elrevia.Vcl.Windows.tagPALETTEENTRY* entry = &paletteEntries[paletteIndex])
				{
					return (Elrevia.Vcl.Graphics.TColor)(int)Elrevia.Vcl.Windows.Unit.RGB((*entry).peRed, (*entry).peGreen, (*entry).peBlue);
				}
			}
		}
		/// <summary>
		/// Ignored when the value is unchanged or the foreground is disabled. Repainting the old
		/// cell wipes any label on it, keeping its focus rectangle if it is the focused selection.
		/// If the new cell is also the background cell, it is refilled so the shared label replaces
		/// the background one. The new cell is not refilled otherwise; its label is drawn straight
		/// over the existing fill. DrawFgBg then restores every label and Change notifies
		/// listeners.
		/// </summary>
		internal void SetForegroundIndex(int value)
		{
			if (foregroundIndex != value && foregroundEnabled)
			{
				int oldIndex = foregroundIndex;
				int highlight;
				if (foregroundIndex != selection || !hasFocus)
					highlight = 0;
				else
					highlight = 1;
				DrawSquare(oldIndex, highlight != 0);
				foregroundIndex = value;
				if (foregroundIndex == backgroundIndex)
				{
					int sameIndex = foregroundIndex;
					int sameHighlight;
					if (foregroundIndex != selection || !hasFocus)
						sameHighlight = 0;
					else
						sameHighlight = 1;
					DrawSquare(sameIndex, sameHighlight != 0);
				}
				DrawFgBg();
				Change();
			}
		}
		/// <summary>
		/// Mirror of SetForegroundIndex for the background colour.
		/// </summary>
		internal void SetBackgroundIndex(int value)
		{
			if (backgroundIndex != value && backgroundEnabled)
			{
				int oldIndex = backgroundIndex;
				int highlight;
				if (backgroundIndex != selection || !hasFocus)
					highlight = 0;
				else
					highlight = 1;
				DrawSquare(oldIndex, highlight != 0);
				backgroundIndex = value;
				if (backgroundIndex == foregroundIndex)
				{
					int sameIndex = backgroundIndex;
					int sameHighlight;
					if (backgroundIndex != selection || !hasFocus)
						sameHighlight = 0;
					else
						sameHighlight = 1;
					DrawSquare(sameIndex, sameHighlight != 0);
				}
				DrawFgBg();
				Change();
			}
		}
		/// <summary>
		/// Repaints the old cell without its focus rectangle and the new one with it only while
		/// focused. Labels are redrawn afterwards because refilling a cell erases any label on it.
		/// </summary>
		internal void SetSelection(int value)
		{
			if (selection != value)
			{
				DrawSquare(selection, false);
				selection = value;
				DrawSquare(selection, hasFocus);
				DrawFgBg();
			}
		}
		/// <summary>
		/// Repaints the foreground cell so a disabled colour loses its label, then DrawFgBg draws
		/// labels for whichever colours are enabled. No Change event is raised here.
		/// </summary>
		internal void SetForegroundEnabled(bool value)
		{
			if (foregroundEnabled != value)
			{
				foregroundEnabled = value;
				int oldIndex = foregroundIndex;
				int highlight;
				if (foregroundIndex != selection || !hasFocus)
					highlight = 0;
				else
					highlight = 1;
				DrawSquare(oldIndex, highlight != 0);
				DrawFgBg();
			}
		}
		/// <summary>
		/// Mirror of SetForegroundEnabled for the background colour.
		/// </summary>
		internal void SetBackgroundEnabled(bool value)
		{
			if (backgroundEnabled != value)
			{
				backgroundEnabled = value;
				int oldIndex = backgroundIndex;
				int highlight;
				if (backgroundIndex != selection || !hasFocus)
					highlight = 0;
				else
					highlight = 1;
				DrawSquare(oldIndex, highlight != 0);
				DrawFgBg();
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute(7)]
		public virtual void WMSetFocus(ref Elrevia.Vcl.Messages.TWMSetFocus Message)
		{
			// hasFocus is set before repainting, so the selection gets its focus rectangle and
			// later highlight tests agree.
			hasFocus = true;
			DrawSquare(selection, true);
			DrawFgBg();
			base.WMSetFocus(ref Message);
		}
		[Elrevia.Delphi.MessageMethodAttribute(8)]
		public virtual void WMKillFocus(ref Elrevia.Vcl.Messages.TWMKillFocus Message)
		{
			// Cleared before repainting, so the selection loses its focus rectangle.
			hasFocus = false;
			DrawSquare(selection, false);
			DrawFgBg();
			base.WMKillFocus(ref Message);
		}
		[Elrevia.Delphi.MessageMethodAttribute(135)]
		public virtual void WMGetDlgCode(ref Elrevia.Vcl.Messages.TWMNoParams Message) => Message.Result = 129;
		[Elrevia.Delphi.MessageMethodAttribute(5)]
		public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Message)
		{
			// Alignment is suspended while the base handler runs and the cells are recomputed. The
			// finally block re-enables it even if either call throws.
			base.DisableAlign();
			try
			{
				base.WMSize(ref Message);
				// Passing false means no Invalidate is issued from here.
				UpdateCellSizes(false);
			}
			finally
			{
				base.EnableAlign();
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute(45072)]
		public virtual void CMCtl3DChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			base.CMCtl3DChanged(ref Message);
			// Repaints the whole control after the 3D setting changes.
			Invalidate();
		}
		/// <summary>
		/// Handles colour keys and cursor movement over the row-major grid. Handled keys are
		/// consumed by zeroing Key; any other key goes back to the base handler and returns early.
		/// </summary>
		protected override void KeyDown(ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			int newSelection = selection;
			int cellCount = numXSquares * numYSquares;
			switch (Key)
			{
				// These codes apply the foreground colour to the current selection and raise
				// Click. newSelection still equals selection, so no move follows.
				case 70:
				case 102:
					// With ClickEnablesColor set, a disabled foreground is switched on and its old
					// cell repainted before the new index is applied.
					if (!foregroundEnabled && clickEnablesColor)
					{
						foregroundEnabled = true;
						int oldForeground = foregroundIndex;
						int foregroundHighlight;
						if (foregroundIndex != selection || !hasFocus)
							foregroundHighlight = 0;
						else
							foregroundHighlight = 1;
						DrawSquare(oldForeground, foregroundHighlight != 0);
						foregroundIndex = -1;
					}

					SetForegroundIndex(newSelection);
					SetSelection(newSelection);
					Click();
					break;
				
				// Same as the foreground codes, for the background colour.
				case 66:
				case 98:
					if (!backgroundEnabled && clickEnablesColor)
					{
						backgroundEnabled = true;
						int oldBackground = backgroundIndex;
						int backgroundHighlight;
						if (backgroundIndex != selection || !hasFocus)
							backgroundHighlight = 0;
						else
							backgroundHighlight = 1;
						DrawSquare(oldBackground, backgroundHighlight != 0);
						backgroundIndex = -1;
					}

					SetBackgroundIndex(newSelection);
					SetSelection(newSelection);
					Click();
					break;
				
				// Jumps to the first cell.
				case 36:
					newSelection = 0;
					break;
				
				// Moves up one row. From the top row it wraps to the bottom row of the previous
				// column, and from cell 0 to the last cell. In a 4 x 4 grid, cell 2 goes to 16 - 4
				// + 2 - 1 = 13.
				case 38:
					if (selection >= numXSquares)
						newSelection = selection - numXSquares;
					else if (selection != 0)
						newSelection = cellCount - numXSquares + selection - 1;
					else
						newSelection = cellCount - 1;
					break;
				
				// Moves back one cell, wrapping from 0 to the last cell.
				case 37:
					if (selection != 0)
						newSelection = selection - 1;
					else
						newSelection = cellCount - 1;
					break;
				
				// Moves down one row. From the bottom row it wraps to the top of the next column,
				// so cell 13 in a 4 x 4 grid goes to 13 % 4 + 1 = 2. The last cell wraps to 0.
				case 40:
					if (selection + numXSquares < cellCount)
						newSelection = selection + numXSquares;
					else if (selection != cellCount - 1)
						newSelection = selection % numXSquares + 1;
					else
						newSelection = 0;
					break;
				
				// Moves forward one cell, wrapping from the last cell to 0.
				case 32:
				case 39:
					if (selection != cellCount - 1)
						newSelection = selection + 1;
					else
						newSelection = 0;
					break;
				
				// Jumps to the last cell.
				case 35:
					newSelection = cellCount - 1;
					break;
				
				default:
					base.KeyDown(ref Key, Shift);
					return;
				
			}

			// Zeroing Key marks the key as handled for callers of KeyDown.
			Key = 0;
			if (selection != newSelection)
				SetSelection(newSelection);
		}
		/// <summary>
		/// Starts a pick. The left button sets the foreground, the right button captures the mouse
		/// and sets the background, and any button moves the selection to the clicked cell.
		/// selecting and buttonPressed let MouseMove keep updating until MouseUp. Focus is taken
		/// only when TabStop is set.
		/// </summary>
		protected override void MouseDown(Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			buttonPressed = Button;
			selecting = true;
			int square = SquareFromPos(X, Y);
			if (Button == Elrevia.Vcl.Controls.TMouseButton.mbLeft)
			{
				if (!foregroundEnabled && clickEnablesColor)
				{
					foregroundEnabled = true;
					int oldForeground = foregroundIndex;
					int foregroundHighlight;
					if (foregroundIndex != selection || !hasFocus)
						foregroundHighlight = 0;
					else
						foregroundHighlight = 1;
					DrawSquare(oldForeground, foregroundHighlight != 0);
					foregroundIndex = -1;
				}

				SetForegroundIndex(square);
			}
			else if (Button == Elrevia.Vcl.Controls.TMouseButton.mbRight)
			{
				// Capture keeps mouse messages coming to this control while the pointer is outside
				// it. MouseUp releases it.
				base.MouseCapture = true;
				if (!backgroundEnabled && clickEnablesColor)
				{
					backgroundEnabled = true;
					int oldBackground = backgroundIndex;
					int backgroundHighlight;
					if (backgroundIndex != selection || !hasFocus)
						backgroundHighlight = 0;
					else
						backgroundHighlight = 1;
					DrawSquare(oldBackground, backgroundHighlight != 0);
					backgroundIndex = -1;
				}

				SetBackgroundIndex(square);
			}

			SetSelection(square);
			if (TabStop)
				SetFocus();
		}
		/// <summary>
		/// While a drag is in progress, the cell under the pointer becomes the colour for the held
		/// button and the new selection. The pointer position is clamped to the control.
		/// </summary>
		protected override void MouseMove(Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			if (selecting)
			{
				int square = SquareFromPos(X, Y);
				if (buttonPressed == Elrevia.Vcl.Controls.TMouseButton.mbLeft)
					SetForegroundIndex(square);
				else if (buttonPressed == Elrevia.Vcl.Controls.TMouseButton.mbRight)
					SetBackgroundIndex(square);
				SetSelection(square);
			}
		}
		/// <summary>
		/// Ends the drag. Only a right-button pick releases capture and raises Click here.
		/// </summary>
		protected override void MouseUp(Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			selecting = false;
			if (buttonPressed == Elrevia.Vcl.Controls.TMouseButton.mbRight)
			{
				base.MouseCapture = false;
				Click();
			}
		}
		/// <summary>
		/// Rewrites the window value at index -16 with one extra bit ORed in. This must follow
		/// base.CreateWnd, because Handle is valid only after that call.
		/// </summary>
		protected override void CreateWnd()
		{
			base.CreateWnd();
			Elrevia.Vcl.Windows.Unit.SetWindowLong(base.Handle, -16, Elrevia.Vcl.Windows.Unit.GetWindowLong(base.Handle, -16) | 67108864);
		}
		/// <summary>
		/// Fills every cell without a selector, then repaints the selection with one if focused.
		/// Labels are drawn last so no fill covers them.
		/// </summary>
		protected override void Paint()
		{
			base.Canvas.Font = Font;
			for (int row = 0; row < numYSquares; row++)
			{
				for (int col = 0; col < numXSquares; col++)
					DrawSquare(row * numXSquares + col, false);
			}

			DrawSquare(selection, hasFocus);
			DrawFgBg();
		}
		/// <summary>
		/// Runs Changed first, then the single OnChange handler if one is set.
		/// </summary>
		protected internal virtual void Change()
		{
			Changed();
			if (onChange != null)
				onChange(this);
		}
		/// <summary>
		/// Clamps the point into the client area, then converts it to a row-major cell index. In a
		/// 4 x 4 grid with 25-pixel cells, (60, 30) gives 1 * 4 + 2 = 6. The point (-5, 30) clamps
		/// to x 0 and gives 4.
		/// </summary>
		protected internal int SquareFromPos(int X, int Y)
		{
			if (X > (int)base.Width - 1)
				X = (int)base.Width - 1;
			else if (X < 0)
				X = 0;
			if (Y > (int)base.Height - 1)
				Y = (int)base.Height - 1;
			else if (Y < 0)
				Y = 0 ;
			return Y / cellYSize * numXSquares + X / cellXSize;
		}
		/// <summary>
		/// Sets the defaults: a 4 x 4 grid, both colours enabled and 100 x 100 bounds. It then
		/// copies the first 20 entries of the stock default palette into paletteEntries. The counts
		/// are assigned directly rather than through SetGridOrdering, so no resize or repaint
		/// happens here.
		/// </summary>
		public TColorGrid(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			paletteEntries = new Elrevia.Vcl.Windows.tagPALETTEENTRY[20];
			int index;
			uint[] paletteColors = new uint[20];
			ControlStyle = ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csOpaque;
			gridOrdering = TGridOrdering.go4x4;
			numXSquares = 4;
			numYSquares = 4;
			foregroundEnabled = true;
			backgroundEnabled = true;
			Color = unchecked(((Elrevia.Vcl.Graphics.TColor)(-16777201)));
			base.Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsSolid;
			base.Canvas.Pen.Color = (Elrevia.Vcl.Graphics.TColor)0;
			this.SetBounds(0, 0, 100, 100);
			// Fills paletteColors with 20 packed values starting at palette index 0.
			Elrevia.Vcl.Windows.Unit.GetPaletteEntries(Elrevia.Vcl.Windows.Unit.GetStockObject(Elrevia.Vcl.Windows.Unit.DEFAULT_PALETTE), 0u, 20u, paletteColors);
			index = 0;
			// Splits each packed value with the three extractors into red, green and blue, for
			// indices 0 through 19.
			do
			{
				paletteEntries[index].peRed = Elrevia.Vcl.Windows.Unit.GetKValue(paletteColors[index]);
				paletteEntries[index].peGreen = Elrevia.Vcl.Windows.Unit.GetYValue(paletteColors[index]);
				paletteEntries[index].peBlue = Elrevia.Vcl.Windows.Unit.GetMValue(paletteColors[index]);
				index++;
			}
			while (index != 20);
		}
		/// <summary>
		/// Read-only colours of the chosen cells, resolved through the palette map.
		/// Browsable(false) hides them from the designer.
		/// </summary>
		[Browsable(false)]
		public Elrevia.Vcl.Graphics.TColor ForegroundColor
		{
			get => GetForegroundColor();
		}
		[Browsable(false)]
		public Elrevia.Vcl.Graphics.TColor BackgroundColor
		{
			get => GetBackgroundColor();
		}
		public Elrevia.Vcl.Controls.TAnchors Anchors
		{
			get => base.Anchors;
			set => base.Anchors = value;
		}
		public bool stored_Anchors() => base.stored_Anchors();

		[Browsable(true), DefaultValue(0)]
		public bool ClickEnablesColor
		{
			get => clickEnablesColor;
			set => clickEnablesColor = value;
		}

		[Browsable(true)]
		public Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get => base.Constraints;
			[param: System.Runtime.InteropServices.In]
			set => base.Constraints = value;
		}
		public bool Ctl3D
		{
			get => base.Ctl3D;
			set => base.Ctl3D = value;
		}
		public bool stored_Ctl3D() => base.stored_Ctl3D();

		[Browsable(true), DefaultValue(-12)]
		public Elrevia.Vcl.Controls.TCursor DragCursor
		{
			get => base.DragCursor;
			set => base.DragCursor = value;
		}

		[Browsable(true), DefaultValue(Elrevia.Vcl.Controls.TDragMode.dmManual)]
		public Elrevia.Vcl.Controls.TDragMode DragMode
		{
			get => base.DragMode;
			set => base.DragMode = value;
		}
		public bool Enabled
		{
			get => base.Enabled;
			set => base.Enabled = value;
		}
		public bool stored_Enabled() => base.stored_Enabled();

		/// <summary>
		/// Setting the value goes through SetGridOrdering, so it resizes the cells and repaints.
		/// </summary>
		[Browsable(true), DefaultValue(TGridOrdering.go4x4)]
		public TGridOrdering GridOrdering
		{
			get => gridOrdering;
			set => SetGridOrdering(value);
		}

		/// <summary>
		/// This setter and the BackgroundIndex setter repaint immediately. They are ignored while
		/// their colour is disabled.
		/// </summary>
		[Browsable(true), DefaultValue(0)]
		public int ForegroundIndex
		{
			get => foregroundIndex;
			set => SetForegroundIndex(value);
		}

		[Browsable(true), DefaultValue(0)]
		public int BackgroundIndex
		{
			get => backgroundIndex;
			set => SetBackgroundIndex(value);
		}

		[Browsable(true), DefaultValue(-1)]
		public bool ForegroundEnabled
		{
			get => foregroundEnabled;
			set => SetForegroundEnabled(value);
		}

		[Browsable(true), DefaultValue(-1)]
		public bool BackgroundEnabled
		{
			get => backgroundEnabled;
			set => SetBackgroundEnabled(value);
		}
		public Elrevia.Vcl.Graphics.TFont Font
		{
			get => base.Font;
			set => base.Font = value;
		}
		public bool stored_Font() => base.stored_Font();

		[Browsable(true), DefaultValue(-1)]
		public bool ParentCtl3D
		{
			get => base.ParentCtl3D;
			set => base.ParentCtl3D = value;
		}

		[Browsable(true), DefaultValue(-1)]
		public bool ParentFont
		{
			get => base.ParentFont;
			set => base.ParentFont = value;
		}

		[Browsable(true), DefaultValue(-1)]
		public bool ParentShowHint
		{
			get => base.ParentShowHint;
			set => base.ParentShowHint = value;
		}

		[Browsable(true)]
		public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
		{
			get => base.PopupMenu;
			set => base.PopupMenu = value;
		}

		/// <summary>
		/// Setting the value repaints the old and new cells immediately.
		/// </summary>
		[Browsable(true), DefaultValue(0)]
		public int Selection
		{
			get => selection;
			set => SetSelection(value);
		}
		public bool ShowHint
		{
			get => base.ShowHint;
			set => base.ShowHint = value;
		}
		public bool stored_ShowHint() => base.stored_ShowHint();

		[Browsable(true), DefaultValue(-1)]
		public Elrevia.Vcl.Controls.TTabOrder TabOrder
		{
			get => base.TabOrder;
			set => base.TabOrder = value;
		}

		[Browsable(true), DefaultValue(0)]
		public bool TabStop
		{
			get => base.TabStop;
			set => base.TabStop = value;
		}
		public bool Visible
		{
			get => base.Visible;
			set => base.Visible = value;
		}
		public bool stored_Visible() => base.stored_Visible();
		/// <summary>
		/// Holds one handler only. Add replaces any existing handler, and remove clears it only
		/// when the given handler equals the stored one.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnChange(), value)) set_OnChange(null);
			}
		}
		/// <summary>
		/// Synchronized accessors lock on this instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange() => onChange;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value) => onChange = Value;

		/// <summary>
		/// These pairs forward the inherited event handlers to the base accessors.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick() => base.get_OnClick();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnClick(Value);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick() => base.stored_OnClick();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() => base.get_OnDragDrop();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) => base.set_OnDragDrop(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() => base.get_OnDragOver();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) => base.set_OnDragOver(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() => base.get_OnEndDrag();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) => base.set_OnEndDrag(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() => base.get_OnEnter();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnEnter(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() => base.get_OnExit();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnExit(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown() => base.get_OnKeyDown();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value) => base.set_OnKeyDown(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress() => base.get_OnKeyPress();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value) => base.set_OnKeyPress(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp() => base.get_OnKeyUp();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value) => base.set_OnKeyUp(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() => base.get_OnMouseDown();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) => base.set_OnMouseDown(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() => base.get_OnMouseMove();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) => base.set_OnMouseMove(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() => base.get_OnMouseUp();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) => base.set_OnMouseUp(Value);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() => base.get_OnStartDrag();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) => base.set_OnStartDrag(Value);

		/// <summary>
		/// Returns trueValue when condition holds, otherwise falseValue. DrawFgBg uses it to flip
		/// each colour channel.
		/// </summary>
		static private int IfThen(bool condition, int trueValue, int falseValue)
		{
			if (condition)
				return trueValue;
			else
				return falseValue;
		}
		/// <summary>
		/// Runs Unit's class constructor before this type is first used.
		/// </summary>
		static TColorGrid() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
