/*
 * Shows a grid of color cells that come from the stock default palette; 4 by 4 cells at
 * construction. The user picks a foreground cell with the left mouse button or the F key, and a
 * background cell with the right button or the B key, while arrow, Home, End and Space keys move a
 * selection cell. Mouse and key handlers turn a position or keystroke into a cell index through
 * SquareFromPos or wrap arithmetic. They hand it to SetForegroundIndex, SetBackgroundIndex or
 * SetSelection, which call DrawSquare on the affected cells, redraw the captions with DrawFgBg and
 * raise Change. The column and row counts come from SetGridOrdering and the cell sizes from
 * UpdateCellSizes, and both are shared by painting and hit testing. Most of the remaining members
 * pass inherited properties and events straight through to the base control.
 */
namespace Elrevia.Vcl
{
    /// <remarks>Elrevia.Vcl.ColorGrd</remarks>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ColorGrd")]
    public partial class TColorGrid : Elrevia.Vcl.TCustomControl
    {
        /// <summary>
        /// The 20 entries read from the default palette in the constructor. Grid index i maps to
        /// entry i for i below 8 and to entry i + 4 otherwise, so entries 8 to 11 are never used.
        /// </summary>
        internal tagPALETTEENTRY[] FPaletteEntries;
        /// <summary>
        /// When true, a click or F/B keystroke on a disabled foreground or background turns it back
        /// on before picking the cell.
        /// </summary>
        internal bool FClickEnablesColor;
        /// <summary>
        /// Grid index of the foreground cell, in the same row-major numbering that SquareFromPos
        /// returns. KeyDown and MouseDown briefly set it to -1 to force SetForegroundIndex to act.
        /// </summary>
        internal int FForegroundIndex;
        /// <summary>
        /// Grid index of the background cell; it follows the same rules and the same -1 trick as
        /// FForegroundIndex.
        /// </summary>
        internal int FBackgroundIndex;
        /// <summary>
        /// When false, SetForegroundIndex ignores new values and DrawFgBg writes no foreground
        /// caption.
        /// </summary>
        internal bool FForegroundEnabled;
        internal bool FBackgroundEnabled;
        /// <summary>
        /// Grid index of the cell that has the keyboard selection; it is drawn with the focus flag
        /// while FHasFocus is true.
        /// </summary>
        internal int FSelection;
        /// <summary>
        /// Pixel width of one cell, computed by UpdateCellSizes as Width / FNumXSquares. It is used
        /// as a divisor in SquareFromPos, so it must be nonzero before any mouse hit test.
        /// </summary>
        internal int FCellXSize;
        internal int FCellYSize;
        /// <summary>
        /// Column count, set to 16 &gt;&gt; ordinal of FGridOrdering.
        /// </summary>
        internal int FNumXSquares;
        /// <summary>
        /// Row count, set to 1 &lt;&lt; ordinal of FGridOrdering.
        /// </summary>
        internal int FNumYSquares;
        internal Elrevia.Vcl.TGridOrdering /*TGridOrdering*/ FGridOrdering;
        /// <summary>
        /// Tracked by WMSetFocus and WMKillFocus and used to decide whether the selected cell is
        /// drawn focused.
        /// </summary>
        internal bool FHasFocus;
        /// <summary>
        /// Single handler slot behind the OnChange event; it holds one delegate, not a list.
        /// </summary>
        internal Elrevia.Vcl.TNotifyEvent FOnChange;
        /// <summary>
        /// Button recorded at MouseDown, so that MouseMove and MouseUp know which color a drag is
        /// editing.
        /// </summary>
        internal Elrevia.Vcl.TMouseButton /*TMouseButton*/ FButton;
        /// <summary>
        /// True between MouseDown and MouseUp; MouseMove only updates cells while it is set.
        /// </summary>
        internal bool FButtonDown;
        /// <summary>
        /// Writes the foreground and background captions centred in their cells. When both indexes
        /// match and both colors are enabled, each branch writes the combined SFB caption into the
        /// same cell.
        /// </summary>
        internal void DrawFgBg()
        {
            //var
            int Index, OldBkMode = 0;
            tagPALETTEENTRY Palette;
            string Caption = "";
            TRect TheRect = new TRect();
            
            // Transparent background mode lets the caption text sit on the cell color without
            // painting a box behind it; the previous mode is saved so it can be put back at the
            // end.
            OldBkMode = Elrevia.Vcl.Units.Windows.SetBkMode(Canvas.Handle, Elrevia.Vcl.Units.Windows.TRANSPARENT);
            if (FForegroundEnabled)
            {
                // Both colors must be enabled for the combined caption, because a disabled
                // background at the same index shows no caption of its own.
                if ((FForegroundIndex == FBackgroundIndex) && FBackgroundEnabled)
                    Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SFB");
                else
                    Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SFG");

                // Example: foreground index 9 is at or above 8, so entry 13 of FPaletteEntries
                // gives the cell color.
                if (FForegroundIndex < 8)
                    Index = FForegroundIndex;
                else
                    Index = FForegroundIndex + 4;
                
                Palette = FPaletteEntries[Index];
                // Each channel is flipped to an extreme for contrast: 128 or more gives 0, below
                // 128 gives 255. For example (128, 0, 0) becomes (0, 255, 255) and (192, 192, 192)
                // becomes black.
                Palette.peRed = System.Convert.ToByte(SelectByTest(Palette.peRed >= 128, 0, 255));
                Palette.peGreen = System.Convert.ToByte(SelectByTest(Palette.peGreen >= 128, 0, 255));
                Palette.peBlue = System.Convert.ToByte(SelectByTest(Palette.peBlue >= 128, 0, 255));
                Canvas.Font.Color = (Elrevia.Vcl.TColor)(int)Elrevia.Vcl.Units.Windows.RGB(Palette.peRed, Palette.peGreen, Palette.peBlue);
                // Column is index % FNumXSquares and row is index / FNumXSquares. With 4 columns
                // and 25-pixel cells, index 6 gives column 2 and row 1, so the rect is (50, 25) to
                // (75, 50).
                TheRect.Left = FForegroundIndex % FNumXSquares * FCellXSize;
                TheRect.Right = TheRect.Left + FCellXSize;
                TheRect.Top = FForegroundIndex / FNumXSquares * FCellYSize;
                TheRect.Bottom = TheRect.Top + FCellYSize;
                // A length of -1 makes DrawText measure the string itself. The flags keep the
                // caption on one centred line, and DT_NOCLIP lets it spill past the cell rect when
                // it is wider than the cell.
                Elrevia.Vcl.Units.Windows.DrawText(Canvas.Handle, Caption, -1, ref TheRect,
                    (uint)(Elrevia.Vcl.Units.Windows.DT_VCENTER | Elrevia.Vcl.Units.Windows.DT_CENTER | Elrevia.Vcl.Units.Windows.DT_SINGLELINE | Elrevia.Vcl.Units.Windows.DT_NOCLIP));
            }
            // The same steps repeat for the background, so it is drawn after the foreground and
            // wins where the two overlap.
            if (FBackgroundEnabled)
            {
                if ((FForegroundIndex == FBackgroundIndex) && FForegroundEnabled)
                    Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SFB");
                else
                    Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SBG");

                if (FBackgroundIndex < 8)
                    Index = FBackgroundIndex;
                else
                    Index = FBackgroundIndex + 4;

                Palette = FPaletteEntries[Index];
                Palette.peRed = System.Convert.ToByte(SelectByTest(Palette.peRed >= 128, 0, 255));
                Palette.peGreen = System.Convert.ToByte(SelectByTest(Palette.peGreen >= 128, 0, 255));
                Palette.peBlue = System.Convert.ToByte(SelectByTest(Palette.peBlue >= 128, 0, 255));
                Canvas.Font.Color = (Elrevia.Vcl.TColor)(int)Elrevia.Vcl.Units.Windows.RGB(Palette.peRed, Palette.peGreen, Palette.peBlue);
                TheRect.Left = FBackgroundIndex % FNumXSquares * FCellXSize;
                TheRect.Right = TheRect.Left + FCellXSize;
                TheRect.Top = FBackgroundIndex / FNumXSquares * FCellYSize;
                TheRect.Bottom = TheRect.Top + FCellYSize;
                Elrevia.Vcl.Units.Windows.DrawText(Canvas.Handle, Caption, -1, ref TheRect,
                    (uint)(Elrevia.Vcl.Units.Windows.DT_VCENTER | Elrevia.Vcl.Units.Windows.DT_CENTER | Elrevia.Vcl.Units.Windows.DT_SINGLELINE | Elrevia.Vcl.Units.Windows.DT_NOCLIP));
            }
            // Restores the mode saved at the start, so other code drawing on the canvas keeps its
            // own background mode.
            Elrevia.Vcl.Units.Windows.SetBkMode(Canvas.Handle, OldBkMode);
        }

        /// <summary>
        /// Shrinks the control so its width and height are exact multiples of the column and row
        /// counts, then divides them into cell sizes. Example: 103 by 100 pixels with 4 by 4 cells
        /// becomes 100 by 100 with 25-pixel cells.
        /// </summary>
        internal void UpdateCellSizes(bool DoRepaint)
        {
            //var
            int NewWidth, NewHeight;

            // Integer division rounds down: with 16 columns a width of 100 becomes 96, giving
            // 6-pixel cells.
            NewWidth = Width / FNumXSquares * FNumXSquares;
            NewHeight = Height / FNumYSquares * FNumYSquares;
            BoundsRect = Elrevia.Vcl.Units.Types.Bounds(Left, Top, NewWidth, NewHeight);
            // These divisions read Width and Height after BoundsRect is assigned. A control
            // narrower than its column count gets a cell size of 0.
            FCellXSize = Width / FNumXSquares;
            FCellYSize = Height / FNumYSquares;
            if (DoRepaint)
                Invalidate();
        }

        /// <summary>
        /// The grid is only rebuilt when the ordering actually changes. FSelection and the color
        /// indexes keep their numbers, so they may land in other rows and columns.
        /// </summary>
        internal void SetGridOrdering(Elrevia.Vcl.TGridOrdering Value/*TGridOrdering*/)
        {
            if (FGridOrdering != Value)
            {
                FGridOrdering = Value;
                // Ordinal n gives 16 >> n columns and 1 << n rows. Ordinal 2 gives the 4 by 4 grid
                // set in the constructor, and ordinals 0 to 4 all keep a total of 16 cells.
                FNumXSquares = 16 >> (byte)FGridOrdering;
                FNumYSquares = 1 << (byte)FGridOrdering;
                UpdateCellSizes(true);
            }

        }

        /// <summary>
        /// Returns the palette color behind the foreground index whether or not the foreground is
        /// enabled, using the same index mapping as DrawFgBg.
        /// </summary>
        internal Elrevia.Vcl.TColor GetForegroundColor()
        {
            //var
            int Index;
            Elrevia.Vcl.TColor Result = new Elrevia.Vcl.TColor();

            if (FForegroundIndex < 8)
                Index = FForegroundIndex;
            else
                Index = FForegroundIndex + 4;
            // FForegroundIndex must be between 0 and 15 here, because the +4 shift above maps 15
            // to 19, the last of the 20 entries.
            Result = (Elrevia.Vcl.TColor)(int)Elrevia.Vcl.Units.Windows.RGB(FPaletteEntries[Index].peRed,
                FPaletteEntries[Index].peGreen, FPaletteEntries[Index].peBlue);
            return Result;
        }

        /// <summary>
        /// Background counterpart of GetForegroundColor, with the same index mapping and the same 0
        /// to 15 range.
        /// </summary>
        internal Elrevia.Vcl.TColor GetBackgroundColor()
        {
            //var
            int Index;
            Elrevia.Vcl.TColor Result = new Elrevia.Vcl.TColor();

            if (FBackgroundIndex < 8)
                Index = FBackgroundIndex;
            else
                Index = FBackgroundIndex + 4;
            Result = (Elrevia.Vcl.TColor)(int)Elrevia.Vcl.Units.Windows.RGB(FPaletteEntries[Index].peRed,
                FPaletteEntries[Index].peGreen, FPaletteEntries[Index].peBlue);
            return Result;
        }

        /// <summary>
        /// Moves the foreground mark, but only when the index changes and the foreground is
        /// enabled. A disabled foreground silently ignores the new value.
        /// </summary>
        internal void SetForegroundIndex(int Value)
        {
            if ((FForegroundIndex != Value) && FForegroundEnabled)
            {
                // The old cell is redrawn first so its caption goes away before the index moves.
                DrawSquare(FForegroundIndex, FForegroundIndex == FSelection && FHasFocus);
                FForegroundIndex = Value;
                // When the new cell already carries the background caption, that cell is redrawn
                // too, so DrawFgBg can write the combined caption onto a clean cell.
                if (FForegroundIndex == FBackgroundIndex)
                    DrawSquare(FForegroundIndex, FForegroundIndex == FSelection && FHasFocus);
                // Captions are redrawn after every DrawSquare call so they end up on top of the
                // cells.
                DrawFgBg();
                Change();
            }
        }

        /// <summary>
        /// Mirrors SetForegroundIndex for the background, including the silent no-op while the
        /// background is disabled.
        /// </summary>
        internal void SetBackgroundIndex(int Value)
        {
            if ((FBackgroundIndex != Value) && FBackgroundEnabled)
            {
                // The old background cell is redrawn without the caption before the index changes.
                DrawSquare(FBackgroundIndex, FBackgroundIndex == FSelection && FHasFocus);
                FBackgroundIndex = Value;
                if (FBackgroundIndex == FForegroundIndex)
                    DrawSquare(FBackgroundIndex, FBackgroundIndex == FSelection && FHasFocus);
                DrawFgBg();
                Change();
            }
        }

        /// <summary>
        /// Moves the selection; unlike the color setters it raises no Change.
        /// </summary>
        internal void SetSelection(int Value)
        {
            if (FSelection != Value)
            {
                // The old selection is drawn with the focus flag off, and the new one with
                // FHasFocus.
                DrawSquare(FSelection, false);
                FSelection = Value;
                DrawSquare(FSelection, FHasFocus);
                // Captions are rewritten because the two DrawSquare calls above may have painted
                // over them.
                DrawFgBg();
            }
        }

        /// <summary>
        /// Switching the foreground on or off redraws its cell and then the captions, so the
        /// foreground caption shows or disappears.
        /// </summary>
        internal void EnableForeground(bool Value)
        {
            if (FForegroundEnabled != Value)
            {
                FForegroundEnabled = Value;
                // The cell is drawn before DrawFgBg, which then writes the remaining captions over
                // it.
                DrawSquare(FForegroundIndex, FForegroundIndex == FSelection && FHasFocus);
                DrawFgBg();
            }
        }

        /// <summary>
        /// Background counterpart of EnableForeground.
        /// </summary>
        internal void EnableBackground(bool Value)
        {
            if (FBackgroundEnabled != Value)
            {
                FBackgroundEnabled = Value;
                DrawSquare(FBackgroundIndex, FBackgroundIndex == FSelection && FHasFocus);
                DrawFgBg();
            }
        }

        /// <summary>
        /// On WM_SETFOCUS the selected cell is redrawn with focus before the message goes on to the
        /// base handler.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Units.Messages.WM_SETFOCUS)]
        public virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            //TWMSetFocus
            FHasFocus = true;
            // FHasFocus is already true at this point, so the selection cell is drawn in the
            // focused state.
            DrawSquare(FSelection, true);
            DrawFgBg();
            // The base handler runs last, after the control's own drawing is done.
            base.WMSetFocus(ref Message);
        }

        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Units.Messages.WM_KILLFOCUS)]
        public virtual void WMKillFocus(ref TWMKillFocus Message)
        {
            //TWMKillFocus
            FHasFocus = false;
            DrawSquare(FSelection, false);
            DrawFgBg();
            base.WMKillFocus(ref Message);
        }

        /// <summary>
        /// Answers WM_GETDLGCODE with DLGC_WANTARROWS and DLGC_WANTCHARS, so that arrow keys and
        /// character keys reach KeyDown instead of being used by dialog navigation. The base
        /// handler is not called.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Units.Messages.WM_GETDLGCODE)]
        public virtual void WMGetDlgCode(ref TWMNoParams Message)
        {
            //TWMNoParams
            Message.Result = (System.IntPtr)(Elrevia.Vcl.Units.Messages.DLGC_WANTARROWS | Elrevia.Vcl.Units.Messages.DLGC_WANTCHARS);
        }

        /// <summary>
        /// Handles WM_SIZE by letting the base handler resize the control, then recomputing cell
        /// sizes without an extra invalidate.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Units.Messages.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
        {
            //TWMSize
            DisableAlign();
            // The finally block keeps DisableAlign and EnableAlign balanced even when the base
            // handler or UpdateCellSizes throws.
            try
            {
                base.WMSize(ref Message);
                // DoRepaint is false, so this path never calls Invalidate.
                UpdateCellSizes(false);
            }
            finally
            {
                EnableAlign();
            }
        }

        /// <summary>
        /// After the base handler processes the 3D style change, the whole control is invalidated
        /// so Paint draws it again.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Units.Controls.CM_CTL3DCHANGED)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            //TMessage
            base.CMCtl3DChanged(ref Message);
            Invalidate();
        }

        /// <summary>
        /// Maps keys onto the grid. F (70) and B (66) pick the selected cell as foreground or
        /// background, and Home, End, the arrows and Space move the selection with wrap-around.
        /// Keys it does not handle go to the base handler and are left unchanged.
        /// </summary>
        protected internal override void KeyDown(ref ushort Key, Elrevia.Vcl.TShiftState Shift)
        {
            //var
            int Square, TotalSquares;

            // The base handler is called before the switch, so OnKeyDown handlers see the key
            // first.
            base.KeyDown(ref Key, Shift);
            Square = FSelection;
            TotalSquares = FNumXSquares * FNumYSquares;
            // Square starts as the current selection, and each movement case replaces it.
            switch (Key) {
                // Key codes 70 and 102 set the foreground to the selected cell.
                case 70:
                case 102:
                    // The -1 index below ensures that SetForegroundIndex sees a change even when
                    // Square equals the old foreground index, so it redraws, writes captions and
                    // raises Change.
                    if (!FForegroundEnabled && FClickEnablesColor)
                    {
                        FForegroundEnabled = true;
                        DrawSquare(FForegroundIndex,
                            FForegroundIndex == FSelection && FHasFocus);
                        FForegroundIndex = -1;
                    }
                    // Square still equals FSelection here, so the following SetSelection call does
                    // nothing.
                    SetForegroundIndex(Square);
                    SetSelection(Square);
                    Click();
                    break;
                // Key codes 66 and 98 do the same for the background.
                case 66:
                case 98:
                    if (!FBackgroundEnabled && FClickEnablesColor)
                    {
                        FBackgroundEnabled = true;
                        DrawSquare(FBackgroundIndex,
                            FBackgroundIndex == FSelection && FHasFocus);
                        FBackgroundIndex = -1;
                    }
                    SetBackgroundIndex(Square);
                    SetSelection(Square);
                    Click();
                    break;
                // Home (36) jumps to cell 0.
                case 36:
                    Square = 0;
                    break;
                case 38:
                    // Up moves one row up. From the top row it wraps to the bottom row one column
                    // to the left. In a 4 by 4 grid, cell 2 goes to 16 - 4 + 2 - 1 = 13, and cell
                    // 0 goes to the last cell, 15.
                    if (FSelection >= FNumXSquares)
                        Square = FSelection - FNumXSquares;
                    else if (FSelection != 0)
                        Square = TotalSquares - FNumXSquares + FSelection - 1;
                    else
                        Square = TotalSquares - 1;
                    break;
                // Left (37) steps back one cell in row-major order; cell 0 wraps to the last cell.
                case 37:
                    if (FSelection != 0)
                        Square = FSelection - 1;
                    else
                        Square = TotalSquares - 1;
                    break;
                // Down (40) is the reverse of Up: it moves one row down, or from the bottom row to
                // the top row one column to the right.
                case 40:
                    // In a 4 by 4 grid, cell 13 has no row below and gives 13 % 4 + 1 = 2. The
                    // last cell, 15, wraps to 0.
                    if (FSelection + FNumXSquares < TotalSquares)
                        Square = FSelection + FNumXSquares;
                    else if (FSelection != TotalSquares - 1)
                        Square = FSelection % FNumXSquares + 1;
                    else
                        Square = 0;
                    break;
                // Space (32) and Right (39) step forward one cell; the last cell wraps to 0.
                case 32:
                case 39:
                    if (FSelection != TotalSquares - 1)
                        Square = FSelection + 1;
                    else
                        Square = 0;
                    break;
                // End (35) jumps to the last cell, columns times rows minus one.
                case 35:
                    Square = TotalSquares - 1;
                    break;
                // Any other key returns early, so Key keeps its value and the selection does not
                // change.
                default:
                    base.KeyDown(ref Key, Shift);
                    return;
            }
            // Clearing Key marks the keystroke as handled for the code that runs after this
            // method.
            Key = 0;
            if (FSelection != Square)
                SetSelection(Square);
        }

        /// <summary>
        /// Starts a mouse pick: the left button edits the foreground, the right button edits the
        /// background, and any button moves the selection. MouseMove continues the pick until
        /// MouseUp.
        /// </summary>
        protected internal override void MouseDown(Elrevia.Vcl.TMouseButton /*TMouseButton*/ Button,
            Elrevia.Vcl.TShiftState Shift, int X, int Y)
        {
            //var
            int Square;
            
            base.MouseDown(Button, Shift, X, Y);
            // The button and down state are stored so that MouseMove keeps editing the same color
            // while dragging.
            FButton = Button;
            FButtonDown = true;
            Square = SquareFromPos(X, Y);
            // Other buttons still set FButtonDown and move the selection, but change neither
            // color.
            if (Button == Elrevia.Vcl.TMouseButton.mbLeft)
            {
                if (!FForegroundEnabled && FClickEnablesColor)
                {
                    FForegroundEnabled = true;
                    DrawSquare(FForegroundIndex,
                        FForegroundIndex == FSelection && FHasFocus);
                    FForegroundIndex = -1;
                }
                SetForegroundIndex(Square);
            } else if (Button == Elrevia.Vcl.TMouseButton.mbRight)
            {
                // A right press captures the mouse so the drag and its release stay with this
                // control; MouseUp releases it.
                MouseCapture = true;
                if (!FBackgroundEnabled && FClickEnablesColor)
                {
                    FBackgroundEnabled = true;
                    DrawSquare(FBackgroundIndex,
                        FBackgroundIndex == FSelection && FHasFocus);
                    FBackgroundIndex = -1;
                }
                SetBackgroundIndex(Square);
            }
            // SetSelection runs after the color setter, so its DrawFgBg call finishes the drawing.
            SetSelection(Square);
            // The control only takes keyboard focus when TabStop is set.
            if (TabStop)
                SetFocus();
        }

        /// <summary>
        /// While a button is held, each move sets the color under the pointer. Positions outside
        /// the control are clamped by SquareFromPos to the nearest edge cell.
        /// </summary>
        protected internal override void MouseMove(Elrevia.Vcl.TShiftState Shift, int X, int Y)
        {
            //var
            int Square;

            base.MouseMove(Shift, X, Y);
            if (FButtonDown)
            {
                Square = SquareFromPos(X, Y);
                // Branches on FButton from MouseDown, not on the current Shift state.
                if (FButton == Elrevia.Vcl.TMouseButton.mbLeft)
                    SetForegroundIndex(Square);
                else if (FButton == Elrevia.Vcl.TMouseButton.mbRight)
                    SetBackgroundIndex(Square);
                SetSelection(Square);
            }
        }

        /// <summary>
        /// Ends a drag. Only a right-button drag releases capture and raises Click here.
        /// </summary>
        protected internal override void MouseUp(Elrevia.Vcl.TMouseButton /*TMouseButton*/ Button,
            Elrevia.Vcl.TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            // Clearing the flag first stops any later MouseMove from editing cells.
            FButtonDown = false;
            if (FButton == Elrevia.Vcl.TMouseButton.mbRight)
            {
                MouseCapture = false;
                Click();
            }
        }

        /// <summary>
        /// Paints in a fixed order: every cell unfocused, the selection cell again with its focus
        /// flag, then the captions last so they sit on top.
        /// </summary>
        protected internal override void Paint()
        {
            //var
            int X, Y;

            // The canvas takes the control's font before any caption is drawn.
            Canvas.Font = Font;
            var loopTo = FNumYSquares - 1;
            // Cells are drawn row by row; the index Y * FNumXSquares + X matches the numbering
            // SquareFromPos uses.
            for (Y = 0; Y <= loopTo; Y++)
            {
                var loopTo1 = FNumXSquares - 1;
                for (X = 0; X <= loopTo1; X++)
                    DrawSquare(Y * FNumXSquares + X, false);
            }
            // The selection is drawn a second time because the loop drew it unfocused.
            DrawSquare(FSelection, FHasFocus);
            DrawFgBg();
        }


        /// <summary>
        /// Called by both color setters after a real change: first the base Changed, then the
        /// single OnChange handler, if one is set.
        /// </summary>
        protected internal virtual void Change()
        {
            base.Changed();
            if (FOnChange != null) FOnChange(this);
        }

        /// <summary>
        /// Converts a client pixel position into a row-major cell index. X is clamped to 0 to Width
        /// - 1 and Y to 0 to Height - 1 first, so any position gives a cell on the grid.
        /// </summary>
        protected internal int SquareFromPos(int X, int Y)
        {
            //var
            int Result = 0;

            // Clamping lets drags and captured mouse input outside the control pick the nearest
            // edge cell.
            if (X > (Width - 1))
                X = (Width - 1);
            else if (X < 0)
                X = 0;
            if (Y > (Height - 1))
                Y = (Height - 1);
            else if (Y < 0)
                Y = 0;
            // With 25-pixel cells in a 4 by 4 grid, (60, 30) gives row 1 and column 2, so cell 6.
            // The result only stays below the cell count while Width and Height are exact
            // multiples of the cell sizes, as UpdateCellSizes leaves them.
            Result = Y / FCellYSize * FNumXSquares + X / FCellXSize;
            return Result;
        }


        /// <summary>
        /// Builds the control with a 4 by 4 grid, both colors enabled, a 100 by 100 size and 20
        /// colors copied from the stock default palette.
        /// </summary>
        public TColorGrid(System.ComponentModel.Component AOwner) :
            base(AOwner)
        {
            // Twenty entries hold every palette index that the grid-to-palette mapping can
            // produce, 0 to 19.
            FPaletteEntries = new tagPALETTEENTRY[20];
            int I;
            uint[] CurrentPalette = new uint[20];

            // csOpaque is set because Paint draws every cell and covers the whole client area.
            ControlStyle |= Elrevia.Vcl.TControlStyle.csOpaque;
            FGridOrdering = TGridOrdering.go4x4;
            // These counts match go4x4, as SetGridOrdering would compute them for ordinal 2. They
            // are set directly because SetGridOrdering only acts on a change.
            FNumXSquares = 4;
            FNumYSquares = 4;
            FForegroundEnabled = true;
            FBackgroundEnabled = true;
            Color = unchecked((Elrevia.Vcl.TColor)(-16777201));
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Pen.Color = 0;
            // 100 divides evenly by 4, so each cell is 25 by 25 pixels once UpdateCellSizes runs.
            SetBounds(0, 0, 100, 100);
            // Reads the first 20 entries of the stock default palette into CurrentPalette as raw
            // 32-bit values.
            Elrevia.Vcl.Units.Windows.GetPaletteEntries(
                Elrevia.Vcl.Units.Windows.GetStockObject(Elrevia.Vcl.Units.Windows.DEFAULT_PALETTE), 0, 20, CurrentPalette);
            // Each raw value is split into channels with GetKValue, GetYValue and GetMValue and
            // stored as red, green and blue.
            for (I = 0; I <= 19; I++)
            {
                FPaletteEntries[I].peRed = Elrevia.Vcl.Units.Windows.GetKValue(CurrentPalette[I]);
                FPaletteEntries[I].peGreen = Elrevia.Vcl.Units.Windows.GetYValue(CurrentPalette[I]);
                FPaletteEntries[I].peBlue = Elrevia.Vcl.Units.Windows.GetMValue(CurrentPalette[I]);
            }
        }

        /// <summary>
        /// Read-only color of the foreground cell from GetForegroundColor, hidden from the
        /// designer. It is returned even while the foreground is disabled.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.TColor /*TColor*/ ForegroundColor
        {
            get
            {
                Elrevia.Vcl.TColor Result = new Elrevia.Vcl.TColor();

                Result = GetForegroundColor();
                return Result;
            }
        }

        /// <summary>
        /// Read-only background counterpart of ForegroundColor.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.TColor /*TColor*/ BackgroundColor
        {
            get
            {
                Elrevia.Vcl.TColor Result = new Elrevia.Vcl.TColor();

                Result = GetBackgroundColor();
                return Result;
            }
        }

        /// <summary>
        /// Passes Anchors through to the base control unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public Elrevia.Vcl.TAnchors /*TAnchors*/ get_Anchors()
        {
            var Result = base.Anchors;
            return Result;
        }
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Anchors(Elrevia.Vcl.TAnchors /*TAnchors*/ Value)
        {
            base.Anchors = Value;
        }
        public bool stored_Anchors()
        {
            var Result = base.stored_Anchors();
            return Result;
        }

        /// <summary>
        /// Plain flag read by KeyDown and MouseDown; setting it redraws nothing.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public bool ClickEnablesColor
        {
            get
            {
                return FClickEnablesColor;
            }
            set
            {
                FClickEnablesColor = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TSizeConstraints /*TSizeConstraints*/ Constraints
        {
            get
            {
                var Result = base.Constraints;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.Constraints = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        new public bool get_Ctl3D()
        {
            var Result = base.Ctl3D;
            return Result;
        }
        [System.Runtime.CompilerServices.SpecialName()]
        new public void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }
        new public bool stored_Ctl3D()
        {
            var Result = base.stored_Ctl3D();
            return Result;
        }

        [System.ComponentModel.DefaultValue((short)-12)]
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TCursor /*TCursor*/ DragCursor
        {
            get
            {
                var Result = base.DragCursor;
                return Result;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TDragMode /*TDragMode*/ DragMode
        {
            get
            {
                var Result = base.DragMode;
                return Result;
            }
            set
            {
                base.DragMode = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        new public bool get_Enabled()
        {
            var Result = base.Enabled;
            return Result;
        }
        [System.Runtime.CompilerServices.SpecialName()]
        new public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }
        new public bool stored_Enabled()
        {
            var Result = base.stored_Enabled();
            return Result;
        }
        /// <summary>
        /// Setting this goes through SetGridOrdering, which recomputes columns, rows and cell sizes
        /// and invalidates the control.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)2)]
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TGridOrdering /*TGridOrdering*/ GridOrdering
        {
            get
            {
                return FGridOrdering;
            }
            set
            {
                SetGridOrdering(value);
            }
        }
        /// <summary>
        /// Assignments go through SetForegroundIndex, so they are ignored while ForegroundEnabled
        /// is false. The value should stay within the grid's cell count.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public int ForegroundIndex
        {
            get
            {
                return FForegroundIndex;
            }
            set
            {
                SetForegroundIndex(value);
            }
        }
        /// <summary>
        /// Background counterpart of ForegroundIndex, ignored while BackgroundEnabled is false.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public int BackgroundIndex
        {
            get
            {
                return FBackgroundIndex;
            }
            set
            {
                SetBackgroundIndex(value);
            }
        }
        /// <summary>
        /// Setting this goes through EnableForeground, which redraws the cell and the captions when
        /// the value changes.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool ForegroundEnabled
        {
            get
            {
                return FForegroundEnabled;
            }
            set
            {
                EnableForeground(value);
            }
        }
        /// <summary>
        /// Setting this goes through EnableBackground, with the same redraw on change.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool BackgroundEnabled
        {
            get
            {
                return FBackgroundEnabled;
            }
            set
            {
                EnableBackground(value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        new public Elrevia.Vcl.TFont /*TFont*/ get_Font()
        {
            var Result = base.Font;
            return Result;
        }
        [System.Runtime.CompilerServices.SpecialName()]
        new public void set_Font(Elrevia.Vcl.TFont /*TFont*/ Value)
        {
            base.Font = Value;
        }
        new public bool stored_Font()
        {
            var Result = base.stored_Font();
            return Result;
        }

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        new public bool ParentCtl3D
        {
            get
            {
                var Result = base.ParentCtl3D;
                return Result;
            }
            set
            {
                base.ParentCtl3D = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)-1)]
        [System.ComponentModel.Browsable(true)]
        public bool ParentFont
        {
            get
            {
                var Result = base.ParentFont;
                return Result;
            }
            set
            {
                base.ParentFont = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)-1)]
        new public bool ParentShowHint
        {
            get
            {
                var Result = base.ParentShowHint;
                return Result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        new public Elrevia.Vcl.TPopupMenu /*TPopupMenu*/ PopupMenu
        {
            get
            {
                var Result = base.PopupMenu;
                return Result;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        /// <summary>
        /// Setting this goes through SetSelection, which does not range-check the value.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public int Selection
        {
            get
            {
                return FSelection;
            }
            set
            {
                SetSelection(value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        public bool get_ShowHint()
        {
            var Result = base.ShowHint;
            return Result;
        }
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        public bool stored_ShowHint()
        {
            var Result = base.stored_ShowHint();
            return Result;
        }
        [System.ComponentModel.DefaultValue((short)-1)]
        [System.ComponentModel.Browsable(true)]
        new public Elrevia.Vcl.TTabOrder /*TTabOrder*/ TabOrder
        {
            get
            {
                var Result = base.TabOrder;
                return Result;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        new public bool TabStop
        {
            get
            {
                var Result = base.TabStop;
                return Result;
            }
            set
            {
                base.TabStop = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        new public bool get_Visible()
        {
            var Result = base.Visible;
            return Result;
        }
        [System.Runtime.CompilerServices.SpecialName()]
        new public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        new public bool stored_Visible()
        {
            var Result = base.stored_Visible();
            return Result;
        }

        /// <summary>
        /// Accessor methods marked Synchronized lock on the instance while they run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        public Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ get_OnChange()
        {
            var Result = FOnChange;
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        public void set_OnChange(Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// The event holds one handler at a time, like a property, not a multicast list.
        /// </summary>
        public event Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ OnChange {

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
                )]
            add
            {
                // Adding a handler replaces whatever handler was stored before.
                set_OnChange(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
                )]
            remove
            {
                // Removal only clears the slot when the given delegate is the stored one; removing
                // any other delegate does nothing.
                if (FOnChange == value)
                    set_OnChange(null);
            }
        }
        /// <summary>
        /// The accessors from here on forward inherited events to the base control under the same
        /// instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ get_OnClick()
        {
            var Result = base.OnClick;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnClick(Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ Value)
        {
            base.OnClick = Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public bool stored_OnClick()
        {
            var Result = base.stored_OnClick();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TDragDropEvent /*TDragDropEvent*/ get_OnDragDrop()
        {
            var Result = base.OnDragDrop;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnDragDrop(Elrevia.Vcl.TDragDropEvent /*TDragDropEvent*/ Value)
        {
            base.OnDragDrop = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TDragOverEvent /*TDragOverEvent*/ get_OnDragOver()
        {
            var Result = base.OnDragOver;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnDragOver(Elrevia.Vcl.TDragOverEvent /*TDragOverEvent*/ Value)
        {
            base.OnDragOver = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TEndDragEvent /*TEndDragEvent*/ get_OnEndDrag()
        {
            var Result = base.OnEndDrag;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnEndDrag(Elrevia.Vcl.TEndDragEvent /*TEndDragEvent*/ Value)
        {
            base.OnEndDrag = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ get_OnEnter()
        {
            var Result = base.OnEnter;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnEnter(Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ Value)
        {
            base.OnEnter = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ get_OnExit()
        {
            var Result = base.OnExit;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnExit(Elrevia.Vcl.TNotifyEvent /*TNotifyEvent*/ Value)
        {
            base.OnExit = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TKeyEvent /*TKeyEvent*/ get_OnKeyDown()
        {
            var Result = base.OnKeyDown;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnKeyDown(Elrevia.Vcl.TKeyEvent /*TKeyEvent*/ Value)
        {
            base.OnKeyDown = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TKeyPressEvent /*TKeyPressEvent*/ get_OnKeyPress()
        {
            var Result = base.OnKeyPress;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnKeyPress(Elrevia.Vcl.TKeyPressEvent /*TKeyPressEvent*/ Value)
        {
            base.OnKeyPress = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TKeyEvent /*TKeyEvent*/ get_OnKeyUp()
        {
            var Result = base.OnKeyUp;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnKeyUp(Elrevia.Vcl.TKeyEvent /*TKeyEvent*/ Value)
        {
            base.OnKeyUp = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TMouseActivateEvent /*TMouseActivateEvent*/ get_OnMouseActivate()
        {
            var Result = base.OnMouseActivate;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnMouseActivate(Elrevia.Vcl.TMouseActivateEvent /*TMouseActivateEvent*/ Value)
        {
            base.OnMouseActivate = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TMouseEvent /*TMouseEvent*/ get_OnMouseDown()
        {
            var Result = base.OnMouseDown;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnMouseDown(Elrevia.Vcl.TMouseEvent /*TMouseEvent*/ Value)
        {
            base.OnMouseDown = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TMouseMoveEvent /*TMouseMoveEvent*/ get_OnMouseMove()
        {
            var Result = base.OnMouseMove;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnMouseMove(Elrevia.Vcl.TMouseMoveEvent /*TMouseMoveEvent*/ Value)
        {
            base.OnMouseMove = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TMouseEvent /*TMouseEvent*/ get_OnMouseUp()
        {
            var Result = base.OnMouseUp;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnMouseUp(Elrevia.Vcl.TMouseEvent /*TMouseEvent*/ Value)
        {
            base.OnMouseUp = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public Elrevia.Vcl.TStartDragEvent /*TStartDragEvent*/ get_OnStartDrag()
        {
            var Result = base.OnStartDrag;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
        new public void set_OnStartDrag(Elrevia.Vcl.TStartDragEvent /*TStartDragEvent*/ Value)
        {
            base.OnStartDrag = Value;
        }

        static TColorGrid()
        {
            // Forces the type initializer of Elrevia.Vcl.Units.ColorGrd to run before any
            // TColorGrid member is used, so that unit's static state is set up first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ColorGrd).TypeHandle);
        }
        /// <summary>
        /// Returns ResultTrue when Test holds and ResultFalse otherwise; DrawFgBg uses it to choose
        /// 0 or 255 for each caption channel.
        /// </summary>
        private static int SelectByTest(bool Test, int ResultTrue, int ResultFalse)
        {
            return Test ? ResultTrue : ResultFalse;
        }
    }
}
