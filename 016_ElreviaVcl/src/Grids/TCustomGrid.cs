/*
 * Implements a scrollable grid control that lays out fixed and scrolling cells, paints them,
 * follows keyboard and mouse input, and hosts an in-place editor. Most work starts from a geometry
 * snapshot that CalcDrawInfo builds into a TGridDrawInfo, with one axis record per direction
 * holding the fixed boundary, first scrolling cell, last fully visible cell and pixel boundaries.
 * Hit testing, scrolling, invalidation and sizing all read that snapshot. The shared state is
 * FTopLeft (first scrolling column and row shown), FCurrent and FAnchor (the two corners of the
 * selection), FGridState (the current mouse mode) and the sizing and move fields. Mouse gestures
 * run MouseDown, then MouseMove and WMTimer ticks, then MouseUp, and CancelMode or the finally
 * blocks return the grid to gsNormal. Per-column and per-row extent arrays are allocated only on
 * first write, and index i is stored at slot i + 1.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Grids {
	
	public abstract partial class TCustomGrid : TCustomControl
	{
		#region Constants
		
		/// <summary>
		/// Bit masks tested against the integer component state: the designing bit turns on
		/// design-time behaviour (no focus grabbing, sizing always allowed, designer notification),
		/// and the updating bit suppresses designer notification.
		/// </summary>
		private const int ComponentDesigning = 16;
		private const int ComponentUpdating = 64;
		
		/// <summary>
		/// Scroll bar identifiers and scroll codes as received from scroll messages and passed
		/// through ModifyScrollBar to CalcScrollBar and ModifyPixelScrollBar.
		/// </summary>
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		private const uint SB_LINEUP = 0;
		private const uint SB_LINEDOWN = 1;
		private const uint SB_PAGEUP = 2;
		private const uint SB_PAGEDOWN = 3;
		private const uint SB_THUMBPOSITION = 4;
		private const uint SB_THUMBTRACK = 5;
		private const uint SB_TOP = 6;
		private const uint SB_BOTTOM = 7;
		/// <summary>
		/// Upper end of the thumb range for multi-cell axes; top-left positions map onto
		/// 0..MaxScrollPos with MulDiv. For example, with FixedCols 1, a maximum top-left column of
		/// 255 and LeftCol 101, the thumb goes to MulDiv(100, 127, 254) = 50.
		/// </summary>
		private const int MaxScrollPos = 127;
		
		/// <summary>
		/// Flags for ScrollWindowEx in ScrollDataInfo, and the system metric indices used to add
		/// scroll bar thickness back in UpdateScrollRange.
		/// </summary>
		private const int SW_INVALIDATE = 2;
		private const int SW_ERASE = 4;
		private const int SM_CXVSCROLL = 2;
		private const int SM_CYHSCROLL = 3;
		
		/// <summary>
		/// Window and class style bits that CreateParams applies. Any property that changes them
		/// has to recreate the window to take effect.
		/// </summary>
		private const uint WS_TABSTOP = 0x10000;
		private const uint WS_VSCROLL = 0x200000;
		private const uint WS_HSCROLL = 0x100000;
		private const uint WS_BORDER = 0x800000;
		private const uint WS_EX_CLIENTEDGE = 0x200;
		private const uint CS_DBLCLKS = 8;
		
		/// <summary>
		/// Message, notification and dialog-code values used by the character, command and
		/// WM_GETDLGCODE handlers.
		/// </summary>
		private const uint WM_CHAR = 258;
		private const int EN_CHANGE = 0x300;
		private const int DLGC_WANTARROWS = 1;
		private const int DLGC_WANTTAB = 2;
		private const int DLGC_WANTCHARS = 128;
		private const int HTCLIENT = 1;
		
		/// <summary>
		/// Virtual key codes examined by KeyDown.
		/// </summary>
		private const ushort VK_TAB = 9;
		private const ushort VK_RETURN = 13;
		private const ushort VK_PRIOR = 33;
		private const ushort VK_NEXT = 34;
		private const ushort VK_END = 35;
		private const ushort VK_HOME = 36;
		private const ushort VK_LEFT = 37;
		private const ushort VK_UP = 38;
		private const ushort VK_RIGHT = 39;
		private const ushort VK_DOWN = 40;
		private const ushort VK_F2 = 113;
		
		/// <summary>
		/// Edge flags and border style for the raised frame on fixed cells, plus the pen and
		/// mapping-mode values used by the line drawing and the right-to-left mapping.
		/// </summary>
		private const uint BF_LEFT = 1;
		private const uint BF_TOP = 2;
		private const uint BF_RIGHT = 4;
		private const uint BF_BOTTOM = 8;
		private const uint BDR_RAISEDINNER = 4;
		private const uint ExtPenStyle = 0x12200;
		private const uint BS_SOLID = 0;
		private const int MM_ANISOTROPIC = 8;
		
		/// <summary>
		/// Cursor identifiers looked up in Screen.Cursors while the pointer is over a row or column
		/// divider.
		/// </summary>
		private const int crHSplitCursor = -14;
		private const int crVSplitCursor = -15;
		
		/// <summary>
		/// Colour values handed to the canvas as they stand. ColorSilver's value is also what Paint
		/// compares the background against to switch grid lines to ColorGray.
		/// </summary>
		private static readonly TColor ColorBtnFace = (TColor)(-16777201);
		private static readonly TColor ColorWindow = (TColor)(-16777211);
		private static readonly TColor ColorHighlight = (TColor)(-16777203);
		private static readonly TColor ColorHighlightText = (TColor)(-16777202);
		private static readonly TColor ColorSilver = (TColor)0xC0C0C0;
		private static readonly TColor ColorGray = (TColor)0x808080;
		private static readonly TColor ColorBlack = (TColor)0;
		
		#endregion
		
		/// <summary>
		/// Forces the class constructor of the type named Unit to run before any grid is used, so
		/// the helpers called through it (GridRect, XorRects, UpdateExtents, InvalidOp and others)
		/// find their static state ready.
		/// </summary>
		static TCustomGrid()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// The Disposed_ guard makes repeat calls do nothing. The in-place editor is freed before
		/// the base control is torn down, because it is a child window of the grid.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_) {
				Elrevia.Delphi.TObjectHelper.Free(FInplaceEdit);
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		#region Constructors
		
		/// <summary>
		/// Builds a 5 x 5 grid with one fixed row and one fixed column, 64 x 24 pixel default
		/// cells, both scroll bars, a single border and editing off. The control is then sized to
		/// exactly cover the default cells, and the selection is placed on the first scrolling
		/// cell.
		/// </summary>
		public TCustomGrid(System.ComponentModel.Component AOwner)
		: base(AOwner)
		{
			// The two style sets differ only by csFramed, which is included when new-style
			// controls are off.
			if (Elrevia.Vcl.Controls.Unit.NewStyleControls) ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csNeedsBorderPaint; else ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csNeedsBorderPaint;
			FCanEditModify = true;
			FColCount = 5;
			FRowCount = 5;
			FFixedCols = 1;
			FFixedRows = 1;
			FGridLineWidth = 1;
			FOptions = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine | TGridOptions.goHorzLine | TGridOptions.goRangeSelect;
			// These options are OR-ed into the effective options by CalcSizingState while
			// designing, so rows and columns can be dragged to size in the designer even when
			// Options lacks the sizing flags.
			DesignOptionsBoost = TGridOptions.goRowSizing | TGridOptions.goColSizing;
			FFixedColor = ColorBtnFace;
			FScrollBars = TScrollStyle.ssBoth;
			FBorderStyle = Elrevia.Vcl.Forms.TBorderStyle.bsSingle;
			FDefaultColWidth = 64;
			FDefaultRowHeight = 24;
			FDefaultDrawing = true;
			FSaveCellExtents = true;
			FEditorMode = false;
			Color = ColorWindow;
			ParentColor = false;
			TabStop = true;
			// Width and height follow from the counts and defaults: 5 * 64 = 320 pixels by 5 * 24
			// = 120 pixels.
			SetBounds(Left, Top, FColCount * FDefaultColWidth, FRowCount * FDefaultRowHeight);
			// Runs after the fixed counts are set, so top-left, current and anchor all land on
			// cell (1, 1).
			ResetSelection();
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Returns the cell under a client point. If either axis misses every cell, both
		/// coordinates become -1, so callers can test one of them. For example, a point over column
		/// 2 but below the last row gives Y = -1, and then X is forced to -1 as well.
		/// </summary>
		public TGridCoord MouseCoord(int X, int Y)
		{
			TGridCoord Result = default(TGridCoord);
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			Result = CalcCoordFromPoint(X, Y, DrawInfo);
			if (Result.X < 0)  Result.Y = -1; else if (Result.Y < 0)  Result.X = -1;
			return Result;
		}
		
		/// <summary>
		/// Hit-tests each axis independently against a ready-made draw info. The horizontal axis
		/// uses the mirrored search when the control is right-to-left; the vertical axis never
		/// does. Either coordinate is -1 when the point lies past the last cell.
		/// </summary>
		internal TGridCoord CalcCoordFromPoint(int X, int Y, TGridDrawInfo DrawInfo)
		{
			TGridCoord Result = default(TGridCoord);
			if (!UseRightToLeftAlignment()) Result.X = CalcAxisCoord(DrawInfo.Horz, X); else Result.X = CalcAxisCoordRightToLeft(this, DrawInfo.Horz, X);
			Result.Y = CalcAxisCoord(DrawInfo.Vert, Y);
			return Result;
		}
		
		/// <summary>
		/// The fixed-axis pass must come first: CalcAxisBoundaries starts its walk from the
		/// FixedBoundary and FirstGridCell that CalcFixedInfo fills in. UseWidth and UseHeight let
		/// UpdateScrollRange measure with trial sizes instead of the client size.
		/// </summary>
		internal void CalcDrawInfoXY(ref TGridDrawInfo DrawInfo, int UseWidth, int UseHeight)
		{
			CalcFixedInfo(ref DrawInfo);
			CalcAxisBoundaries(ref DrawInfo.Horz, UseWidth);
			CalcAxisBoundaries(ref DrawInfo.Vert, UseHeight);
		}
		
		/// <summary>
		/// For each axis, returns the smallest first-scrolling-cell index from which the cells up
		/// to Coord still fit in the view. This is the top-left that puts Coord at the far edge,
		/// and also the largest top-left worth scrolling to.
		/// </summary>
		internal TGridCoord CalcMaxTopLeft(TGridCoord Coord, TGridDrawInfo DrawInfo)
		{
			TGridCoord Result = default(TGridCoord);
			Result.X = CalcMaxCell(DrawInfo.Horz, Coord.X);
			Result.Y = CalcMaxCell(DrawInfo.Vert, Coord.Y);
			return Result;
		}
		
		/// <summary>
		/// Leaves whichever mouse mode is active. Selecting stops the 60 ms timer (id 1); sizing
		/// redraws the XOR line, which erases it; moving erases the move marker and stops the
		/// timer. The finally block puts the grid back to gsNormal even if the drawing throws.
		/// </summary>
		internal void CancelMode()
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			try
			{
				switch (FGridState)
				{
					case TGridState.gsSelecting:
						Elrevia.Vcl.Windows.Unit.KillTimer(Handle, 1);
						break;
					case TGridState.gsRowSizing:
					case TGridState.gsColSizing:
						CalcDrawInfo(ref DrawInfo);
						DrawSizingLine(DrawInfo);
						break;
					case TGridState.gsRowMoving:
					case TGridState.gsColMoving:
						DrawMove();
						Elrevia.Vcl.Windows.Unit.KillTimer(Handle, 1);
						break;
				}
			}
			finally
			{
				FGridState = TGridState.gsNormal;
			}
		}
		
		/// <summary>
		/// Applies new column and row counts. If a fixed count now exceeds the cell count, it is
		/// cut to leave one scrolling cell. DoChange then resizes the extent arrays, clamps the
		/// selection and repaints. If DoChange throws, the old counts are put back, DoChange runs
		/// again to bring the arrays and selection in line with them, the whole grid is repainted,
		/// and the exception is rethrown.
		/// </summary>
		internal void ChangeSize(int NewColCount, int NewRowCount)
		{
			TChangeSizeFrame Frame = default(TChangeSizeFrame);
			// The old geometry is only measured when a window exists. Otherwise it stays zeroed,
			// so DoChange's first-cell comparison usually takes the full InvalidateGrid path.
			if (HandleAllocated()) CalcDrawInfo(ref Frame.OldDrawInfo);
			Frame.OldColCount = FColCount;
			Frame.OldRowCount = FRowCount;
			FColCount = NewColCount;
			FRowCount = NewRowCount;
			if (FixedCols > NewColCount) FFixedCols = NewColCount - 1;
			if (FixedRows > NewRowCount) FFixedRows = NewRowCount - 1;
			try
			{
				DoChange(ref Frame, this);
			}
			catch
			{
				FColCount = Frame.OldColCount;
				FRowCount = Frame.OldRowCount;
				DoChange(ref Frame, this);
				InvalidateGrid();
				throw;
			}
		}
		
		/// <summary>
		/// Scrolls by the least amount that makes Coord fully visible. A cell before the top-left
		/// becomes the new top-left; a cell past the last fully visible one becomes the last
		/// visible one, via CalcMaxTopLeft. For example, rows 1..10 visible with ten rows fitting
		/// and Coord.Y = 15 gives TopRow 6. Nothing happens without a window handle.
		/// </summary>
		internal void ClampInView(TGridCoord Coord)
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			if (HandleAllocated())
			{
				CalcDrawInfo(ref DrawInfo);
				if (Coord.X > DrawInfo.Horz.LastFullVisibleCell || Coord.Y > DrawInfo.Vert.LastFullVisibleCell || Coord.X < LeftCol || Coord.Y < TopRow)
				{
					TGridCoord MaxTopLeft;
					TGridCoord OldTopLeft = FTopLeft;
					MaxTopLeft = CalcMaxTopLeft(Coord, DrawInfo);
					// Flushes pending painting before FTopLeft changes, so the pixel scroll in
					// TopLeftMoved moves up-to-date content.
					Update();
					if (Coord.X < LeftCol) FTopLeft.X = Coord.X; else if (Coord.X > DrawInfo.Horz.LastFullVisibleCell) FTopLeft.X = MaxTopLeft.X;
					if (Coord.Y < TopRow) FTopLeft.Y = Coord.Y; else if (Coord.Y > DrawInfo.Vert.LastFullVisibleCell) FTopLeft.Y = MaxTopLeft.Y;
					TopLeftMoved(OldTopLeft);
				}
			}
		}
		
		/// <summary>
		/// Draws the dotted 1-pixel XOR guide line at FSizingPos, across the rows for row sizing or
		/// down the columns for column sizing. Because the pen mode is XOR, calling this twice at
		/// the same position erases the line, which is how MouseMove moves it. The caller's pen is
		/// copied first and put back afterwards.
		/// </summary>
		internal void DrawSizingLine(TGridDrawInfo DrawInfo)
		{
			TCanvas DrawCanvas;
			TPen OldPen = new TPen();
			try
			{
				DrawCanvas = Canvas;
				OldPen.Assign(DrawCanvas.Pen);
				DrawCanvas.Pen.Style = TPenStyle.psDot;
				DrawCanvas.Pen.Mode = TPenMode.pmXor;
				DrawCanvas.Pen.Width = 1;
				try
				{
					if (FGridState == TGridState.gsRowSizing)
					{
						if (UseRightToLeftAlignment())
						{
							// In right-to-left mode the row line covers the same span measured
							// from the right edge: from GridExtent leftwards by GridBoundary.
							DrawCanvas.MoveTo(DrawInfo.Horz.GridExtent, FSizingPos);
							DrawCanvas.LineTo(DrawInfo.Horz.GridExtent - DrawInfo.Horz.GridBoundary, FSizingPos);
						}
						else
						{
							DrawCanvas.MoveTo(0, FSizingPos);
							DrawCanvas.LineTo(DrawInfo.Horz.GridBoundary, FSizingPos);
						}
					}
					else
					{
						// FSizingPos is already in client coordinates here; MouseDown mirrors it
						// for right-to-left columns before the first draw.
						DrawCanvas.MoveTo(FSizingPos, 0);
						DrawCanvas.LineTo(FSizingPos, DrawInfo.Vert.GridBoundary);
					}
				}
				finally
				{
					DrawCanvas.Pen = OldPen;
				}
			}
			finally
			{
				OldPen.Free();
			}
		}
		
		/// <summary>
		/// Draws the 5-pixel XOR drop marker for a row or column drag on the edge of the target
		/// cell FMovePos. When dragging forward (FMovePos &gt; FMoveIndex) the far edge is used,
		/// otherwise the near edge, so the marker shows where the item will land. Right-to-left
		/// swaps the left and right edges. Callers always pair calls, drawing it once to show and
		/// once to erase.
		/// </summary>
		internal void DrawMove()
		{
			TCanvas DrawCanvas;
			TPen OldPen = new TPen();
			try
			{
				DrawCanvas = Canvas;
				OldPen.Assign(DrawCanvas.Pen);
				try
				{
					DrawCanvas.Pen.Style = TPenStyle.psDot;
					DrawCanvas.Pen.Mode = TPenMode.pmXor;
					DrawCanvas.Pen.Width = 5;
					int Pos;
					TRect R;
					if (FGridState == TGridState.gsRowMoving)
					{
						R = CellRect(0, FMovePos);
						if (FMovePos > FMoveIndex) Pos = R.Bottom; else Pos = R.Top;
						DrawCanvas.MoveTo(0, Pos);
						DrawCanvas.LineTo(ClientWidth, Pos);
					}
					else
					{
						R = CellRect(FMovePos, 0);
						if (FMovePos > FMoveIndex)
						{
							if (!UseRightToLeftAlignment()) Pos = R.Right; else Pos = R.Left;
						}
						else
						{
							if (!UseRightToLeftAlignment()) Pos = R.Left; else Pos = R.Right;
						}
						DrawCanvas.MoveTo(Pos, 0);
						DrawCanvas.LineTo(Pos, ClientHeight);
					}
				}
				finally
				{
					Canvas.Pen = OldPen;
				}
			}
			finally
			{
				OldPen.Free();
			}
		}
		
		/// <summary>
		/// Converts an inclusive cell range into client pixels. The result stays EmptyRect when the
		/// range is inverted or starts more than one cell past the last fully visible cell. The
		/// vertical span is only computed if the horizontal one succeeds. IncludeLine extends the
		/// right and bottom edges by the grid line width.
		/// </summary>
		internal void GridRectToScreenRect(TRect GridRect, ref TRect ScreenRect, bool IncludeLine)
		{
			TLineFrame Frame;
			Frame.IncludeLine = IncludeLine;
			ScreenRect = Elrevia.Vcl.Types.Unit.EmptyRect;
			int Hold;
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			if (GridRect.Left <= GridRect.Right && GridRect.Top <= GridRect.Bottom)
			{
				CalcDrawInfo(ref DrawInfo);
				// The + 1 admits the partly visible cell just past the last full one, so ranges
				// that start in it still map to pixels.
				if (GridRect.Left <= DrawInfo.Horz.LastFullVisibleCell + 1 && GridRect.Top <= DrawInfo.Vert.LastFullVisibleCell + 1)
				{
					if (CalcAxisRect(ref Frame, ref ScreenRect, DrawInfo.Horz, GridRect.Left, GridRect.Right, ref ScreenRect.Left, ref ScreenRect.Right))
						CalcAxisRect(ref Frame, ref ScreenRect, DrawInfo.Vert, GridRect.Top, GridRect.Bottom, ref ScreenRect.Top, ref ScreenRect.Bottom);
					// Right-to-left with a left-to-right canvas mirrors the span. For example,
					// ClientWidth 300 with Left 10 and Right 74 becomes Left 226 and Right 290.
					if (UseRightToLeftAlignment() && Canvas.CanvasOrientation == TCanvasOrientation.coLeftToRight)
					{
						Hold = ScreenRect.Left;
						ScreenRect.Left = ClientWidth - ScreenRect.Right;
						ScreenRect.Right = ClientWidth - Hold;
					}
				}
			}
		}
		
		/// <summary>
		/// Puts the top-left, the current cell and the anchor on the first scrolling cell. With row
		/// select, the anchor is stretched to the last column so the selection spans the whole row.
		/// </summary>
		internal void ResetSelection()
		{
			FTopLeft.X = FixedCols;
			FTopLeft.Y = FixedRows;
			FCurrent = FTopLeft;
			FAnchor = FCurrent;
			if ((Options & TGridOptions.goRowSelect) != 0) FAnchor.X = ColCount - 1;
		}
		
		/// <summary>
		/// Repaints a cell range including its trailing grid lines. Without a window handle there
		/// is nothing to invalidate.
		/// </summary>
		internal void InvalidateGridRect(TRect ARect)
		{
			TRect InvalidRect = default(TRect);
			if (HandleAllocated())
			{
				GridRectToScreenRect(ARect, ref InvalidRect, true);
				Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref InvalidRect, (Elrevia.Delphi.LongBool)0);
			}
		}
		
		/// <summary>
		/// Handles a scroll request for one bar. It first takes focus (except while designing). A
		/// single-column grid scrolls horizontally by pixels through ModifyPixelScrollBar.
		/// Otherwise the new top-left cell comes from CalcScrollBar, repeated to step over
		/// zero-width columns or zero-height rows, then clamped between the fixed count and the
		/// largest useful top-left. MoveTopLeft runs only if the position changed.
		/// </summary>
		internal void ModifyScrollBar(uint ScrollBar, uint ScrollCode, uint Pos, bool UseRightToLeft)
		{
			TScrollBarFrame Frame = default(TScrollBarFrame);
			Frame.Pos = Pos;
			Frame.ScrollCode = ScrollCode;
			Frame.ScrollBar = ScrollBar;
			// RTLFactor is -1 only when the grid is right-to-left and the caller asked for
			// mirroring. It reverses line and page steps on the horizontal bar.
			if (!UseRightToLeftAlignment() || !UseRightToLeft) Frame.RTLFactor = 1; else Frame.RTLFactor = -1;
			if (Visible && CanFocus() && TabStop && ((int)TComponentHelper.get_ComponentState(this) & ComponentDesigning) == 0) SetFocus();
			CalcDrawInfo(ref Frame.DrawInfo);
			if (Frame.ScrollBar == SB_HORZ && ColCount == 1) ModifyPixelScrollBar(ref Frame, this, Frame.ScrollCode, Frame.Pos);
			else
			{
				Frame.MaxTopLeft.X = ColCount - 1;
				Frame.MaxTopLeft.Y = RowCount - 1;
				Frame.MaxTopLeft = CalcMaxTopLeft(Frame.MaxTopLeft, Frame.DrawInfo);
				int OldPos;
				TGridCoord NewTopLeft = FTopLeft;
				if (Frame.ScrollBar == SB_HORZ)
					do
					{
						OldPos = NewTopLeft.X;
						NewTopLeft.X = CalcScrollBar(this, ref Frame, NewTopLeft.X, Frame.RTLFactor);
						// Stops at a bound or on a column with positive width. While a hidden
						// column is hit, the loop takes another step. Thumb codes yield the same
						// value on the second pass, so the loop ends there.
						if (NewTopLeft.X <= FixedCols || NewTopLeft.X >= Frame.MaxTopLeft.X || this[NewTopLeft.X] > 0) break;
					} while (OldPos != NewTopLeft.X);
				else
					do
					{
						OldPos = NewTopLeft.Y;
						// The vertical step always passes direction 1, because rows are never
						// mirrored.
						NewTopLeft.Y = CalcScrollBar(this, ref Frame, NewTopLeft.Y, 1);
					} while (NewTopLeft.Y > FixedRows && NewTopLeft.Y < Frame.MaxTopLeft.Y && get_RowHeights(NewTopLeft.Y) <= 0 && OldPos != NewTopLeft.Y);
				// Final clamp: CalcScrollBar can overshoot, for example a page step past the end.
				NewTopLeft.X = Elrevia.Vcl.Math.Unit.Max(FixedCols, Elrevia.Vcl.Math.Unit.Min(Frame.MaxTopLeft.X, NewTopLeft.X));
				NewTopLeft.Y = Elrevia.Vcl.Math.Unit.Max(FixedRows, Elrevia.Vcl.Math.Unit.Min(Frame.MaxTopLeft.Y, NewTopLeft.Y));
				if (NewTopLeft.X != FTopLeft.X || NewTopLeft.Y != FTopLeft.Y) MoveTopLeft(NewTopLeft.X, NewTopLeft.Y);
			}
		}
		
		/// <summary>
		/// Remaps an index after an item moves from FromIndex to ToIndex. The moved item lands on
		/// ToIndex, and items in between shift one step towards FromIndex. For From 2 and To 5: 2
		/// becomes 5, 3 becomes 2, 5 becomes 4, and 6 is unchanged. For From 5 and To 2: 5 becomes
		/// 2, 2 becomes 3, and 4 becomes 5.
		/// </summary>
		internal void MoveAdjust(ref int CellPos, int FromIndex, int ToIndex)
		{
			if (CellPos == FromIndex) CellPos = ToIndex;
			else
			{
				int Min = FromIndex;
				int Max = ToIndex;
				if (FromIndex > ToIndex)
				{
					Min = ToIndex;
					Max = FromIndex;
				}
				if (CellPos >= Min && CellPos <= Max)
				{
					if (FromIndex > ToIndex) CellPos = CellPos + 1; else CellPos = CellPos - 1;
				}
			}
		}
		
		/// <summary>
		/// Extends a range selection only when goRangeSelect is on and goEditing is off. Otherwise
		/// the anchor cannot differ from the current cell, so the request becomes a plain
		/// MoveCurrent that moves both. The old selection is captured first so SelectionMoved can
		/// repaint only the difference.
		/// </summary>
		internal void MoveAnchor(TGridCoord NewAnchor)
		{
			if ((Options & (TGridOptions.goRangeSelect | TGridOptions.goEditing)) == TGridOptions.goRangeSelect)
			{
				TRect OldSel = Selection;
				FAnchor = NewAnchor;
				if ((Options & TGridOptions.goRowSelect) != 0) FAnchor.X = ColCount - 1;
				ClampInView(NewAnchor);
				SelectionMoved(OldSel);
			}
			else MoveCurrent(NewAnchor.X, NewAnchor.Y, true, true);
		}
		
		/// <summary>
		/// Tracks a row or column drag along one axis, from both MouseMove and the timer. Nothing
		/// happens when the target is unchanged, or when the drag is already at the first scrolling
		/// cell with the pointer over the fixed area, or at the last cell with the pointer past the
		/// grid. Otherwise it erases the marker, scrolls one line when the pointer is over the
		/// fixed area or past the fully visible boundary, chooses the new target, lets
		/// CheckColumnDrag or CheckRowDrag accept it, and redraws the marker.
		/// </summary>
		internal void MoveAndScroll(int Mouse, int CellHit, ref TGridDrawInfo DrawInfo, ref TGridAxisDrawInfo Axis, int ScrollBar, TPoint MousePt)
		{
			// Mirrors the pointer so the comparisons against left-to-right boundaries below hold
			// in right-to-left mode.
			if (UseRightToLeftAlignment() && ScrollBar == SB_HORZ) Mouse = ClientWidth - Mouse;
			if (CellHit != FMovePos && !(FMovePos == Axis.FixedCellCount && Mouse < Axis.FixedBoundary) && !(FMovePos == Axis.GridCellCount - 1 && Mouse > Axis.GridBoundary))
			{
				DrawMove();
				if (Mouse < Axis.FixedBoundary)
				{
					if (FMovePos > Axis.FixedCellCount)
					{
						ModifyScrollBar((uint)ScrollBar, SB_LINEUP, 0, false);
						Update();
						// DrawInfo is passed by reference, and Axis is a reference into it, so
						// after the scroll both the caller and the checks below see the new
						// geometry.
						CalcDrawInfo(ref DrawInfo);
					}
					// A pointer over the fixed area targets the first scrolling cell shown.
					CellHit = Axis.FirstGridCell;
				}
				else if (Mouse >= Axis.FullVisBoundary)
				{
					if (FMovePos == Axis.LastFullVisibleCell && FMovePos < Axis.GridCellCount - 1)
					{
						ModifyScrollBar((uint)ScrollBar, SB_LINEDOWN, 0, false);
						Update();
						CalcDrawInfo(ref DrawInfo);
					}
					CellHit = Axis.LastFullVisibleCell;
				}
				else if (CellHit < 0) CellHit = FMovePos;
				if (FGridState == TGridState.gsColMoving && CheckColumnDrag(ref FMoveIndex, ref CellHit, MousePt) || FGridState == TGridState.gsRowMoving && CheckRowDrag(ref FMoveIndex, ref CellHit, MousePt)) FMovePos = CellHit;
				DrawMove();
			}
		}
		
		/// <summary>
		/// Makes (ACol, ARow) the current cell, throwing for any coordinate outside the grid.
		/// SelectCell may refuse the move. The anchor follows when MoveAnchor is set or range
		/// selection is off. Row select forces the current column to FixedCols and the anchor to
		/// the last column. Show scrolls the cell into view. Then it repaints the selection change
		/// and both the old and new current cells, so the focus mark moves.
		/// </summary>
		internal void MoveCurrent(int ACol, int ARow, bool MoveAnchor, bool Show)
		{
			if (ACol < 0 || ARow < 0 || ACol >= ColCount || ARow >= RowCount) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
			if (SelectCell(ACol, ARow))
			{
				TRect OldSel = Selection;
				TGridCoord OldCurrent = FCurrent;
				FCurrent.X = ACol;
				FCurrent.Y = ARow;
				// The editor is hidden (which commits its text) when leaving a cell, unless it is
				// meant to stay open.
				if ((Options & TGridOptions.goAlwaysShowEditor) == 0) HideEditor();
				if (MoveAnchor || (Options & TGridOptions.goRangeSelect) == 0)
				{
					FAnchor = FCurrent;
					if ((Options & TGridOptions.goRowSelect) != 0) FAnchor.X = ColCount - 1;
				}
				if ((Options & TGridOptions.goRowSelect) != 0) FCurrent.X = FixedCols;
				if (Show) ClampInView(FCurrent);
				SelectionMoved(OldSel);
				InvalidateCell(OldCurrent.X, OldCurrent.Y);
				InvalidateCell(ACol, ARow);
			}
		}
		
		/// <summary>
		/// Moves the first scrolling cell shown. Update flushes pending paint before the change, so
		/// TopLeftMoved scrolls current pixels. Equal coordinates do nothing.
		/// </summary>
		internal void MoveTopLeft(int ALeft, int ATop)
		{
			if (ALeft != FTopLeft.X || ATop != FTopLeft.Y)
			{
				Update();
				TGridCoord OldTopLeft = FTopLeft;
				FTopLeft.X = ALeft;
				FTopLeft.Y = ATop;
				TopLeftMoved(OldTopLeft);
			}
		}
		
		/// <summary>
		/// Repaints the whole grid for any column width change; the index and sizes do not narrow
		/// the repaint.
		/// </summary>
		internal void ResizeCol(int Index, int OldSize, int NewSize)
		{
			InvalidateGrid();
		}
		
		/// <summary>
		/// Same as ResizeCol, for rows.
		/// </summary>
		internal void ResizeRow(int Index, int OldSize, int NewSize)
		{
			InvalidateGrid();
		}
		
		/// <summary>
		/// Repaints the change between the old selection and the current one. Both are converted to
		/// screen rectangles, and each of the four rectangles that Unit.XorRects fills from them is
		/// invalidated, instead of the whole grid. Without a window handle nothing happens.
		/// </summary>
		internal void SelectionMoved(TRect OldSel)
		{
			int I;
			TRect OldRect = default(TRect), NewRect = default(TRect);
			TRect[] AXorRects = new TRect[4];
			if (HandleAllocated())
			{
				GridRectToScreenRect(OldSel, ref OldRect, true);
				GridRectToScreenRect(Selection, ref NewRect, true);
				Unit.XorRects(OldRect, NewRect, ref AXorRects);
				for (I = 0; I < 4; I++) Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref AXorRects[I], (Elrevia.Delphi.LongBool)0);
			}
		}
		
		/// <summary>
		/// Scrolls the window pixels of the scrolling area by DX and DY, keeping the fixed corner
		/// still. A purely horizontal scroll moves everything right of the fixed columns (fixed
		/// rows included). A purely vertical scroll moves everything below the fixed rows. When
		/// both change, three separate scrolls move the fixed-row strip horizontally, the
		/// fixed-column strip vertically and the body both ways.
		/// </summary>
		internal void ScrollDataInfo(int DX, int DY, ref TGridDrawInfo DrawInfo)
		{
			int ScrollFlags = SW_INVALIDATE;
			// SW_ERASE is added when the owner paints cells itself, so exposed areas get their
			// background erased first.
			if (!DefaultDrawing) ScrollFlags |= SW_ERASE;
			TRect ScrollArea;
			if (DY == 0)
			{
				if (!UseRightToLeftAlignment()) ScrollArea = Elrevia.Vcl.Types.Unit.Rect(DrawInfo.Horz.FixedBoundary, 0, DrawInfo.Horz.GridExtent, DrawInfo.Vert.GridExtent);
				else
				{
					ScrollArea = Elrevia.Vcl.Types.Unit.Rect(ClientWidth - DrawInfo.Horz.GridExtent, 0, ClientWidth - DrawInfo.Horz.FixedBoundary, DrawInfo.Vert.GridExtent);
					// In right-to-left mode the horizontal area is mirrored and the direction
					// flips, because on screen the content moves the opposite way.
					DX = -DX;
				}
				Elrevia.Vcl.Windows.Unit.ScrollWindowEx(Handle, DX, 0, ref ScrollArea, ref ScrollArea, 0, IntPtr.Zero, (uint)ScrollFlags);
			}
			else if (DX == 0)
			{
				ScrollArea = Elrevia.Vcl.Types.Unit.Rect(0, DrawInfo.Vert.FixedBoundary, DrawInfo.Horz.GridExtent, DrawInfo.Vert.GridExtent);
				Elrevia.Vcl.Windows.Unit.ScrollWindowEx(Handle, 0, DY, ref ScrollArea, ref ScrollArea, 0, IntPtr.Zero, (uint)ScrollFlags);
			}
			else
			{
				ScrollArea = Elrevia.Vcl.Types.Unit.Rect(DrawInfo.Horz.FixedBoundary, 0, DrawInfo.Horz.GridExtent, DrawInfo.Vert.FixedBoundary);
				Elrevia.Vcl.Windows.Unit.ScrollWindowEx(Handle, DX, 0, ref ScrollArea, ref ScrollArea, 0, IntPtr.Zero, (uint)ScrollFlags);
				ScrollArea = Elrevia.Vcl.Types.Unit.Rect(0, DrawInfo.Vert.FixedBoundary, DrawInfo.Horz.FixedBoundary, DrawInfo.Vert.GridExtent);
				Elrevia.Vcl.Windows.Unit.ScrollWindowEx(Handle, 0, DY, ref ScrollArea, ref ScrollArea, 0, IntPtr.Zero, (uint)ScrollFlags);
				ScrollArea = Elrevia.Vcl.Types.Unit.Rect(DrawInfo.Horz.FixedBoundary, DrawInfo.Vert.FixedBoundary, DrawInfo.Horz.GridExtent, DrawInfo.Vert.GridExtent);
				Elrevia.Vcl.Windows.Unit.ScrollWindowEx(Handle, DX, DY, ref ScrollArea, ref ScrollArea, 0, IntPtr.Zero, (uint)ScrollFlags);
			}
			// With row select, the selection is repainted so the focus rectangle that Paint draws
			// around it is drawn again at its new place.
			if ((Options & TGridOptions.goRowSelect) != 0) InvalidateGridRect(Selection);
		}
		
		/// <summary>
		/// Completes a top-left change. It updates the thumbs, converts the move into pixel deltas
		/// with CalcScroll, and scrolls pixels only if both axes fit inside the view. When an axis
		/// does not fit, CalcScroll has already asked for a full repaint, and the &amp;&amp; skips
		/// the vertical measure. TopLeftChanged runs last so the editor follows.
		/// </summary>
		internal void TopLeftMoved(TGridCoord OldTopLeft)
		{
			UpdateScrollPos();
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			TGridCoord Delta = default(TGridCoord);
			if (CalcScroll(this, DrawInfo.Horz, OldTopLeft.X, FTopLeft.X, ref Delta.X) && CalcScroll(this, DrawInfo.Vert, OldTopLeft.Y, FTopLeft.Y, ref Delta.Y)) ScrollDataInfo(Delta.X, Delta.Y, ref DrawInfo);
			TopLeftChanged();
		}
		
		/// <summary>
		/// Moves the scroll thumbs to match the top-left. For a single-column grid, the horizontal
		/// thumb shows the pixel offset FColOffset. Otherwise each thumb is the top-left's distance
		/// past the fixed cells, scaled into 0..MaxScrollPos. Nothing happens without a window or
		/// scroll bars.
		/// </summary>
		internal void UpdateScrollPos()
		{
			TScrollPosFrame Frame = default(TScrollPosFrame);
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			if (HandleAllocated() && ScrollBars != TScrollStyle.ssNone)
			{
				CalcDrawInfo(ref DrawInfo);
				TGridCoord MaxTopLeft = default(TGridCoord);
				MaxTopLeft.X = ColCount - 1;
				MaxTopLeft.Y = RowCount - 1;
				MaxTopLeft = CalcMaxTopLeft(MaxTopLeft, DrawInfo);
				if (ScrollBars == TScrollStyle.ssHorizontal || ScrollBars == TScrollStyle.ssBoth)
				{
					if (ColCount == 1)
					{
						Frame.ColWidth = this[DrawInfo.Horz.FirstGridCell];
						Frame.GridSpace = ClientWidth - DrawInfo.Horz.FixedBoundary;
						// If the column has shrunk so that the offset leaves blank space, the
						// offset is pulled back through a thumb-position request. For example,
						// ColWidth 500, GridSpace 300 and FColOffset 250 give 300 > 250, so the
						// offset goes to 200.
						if (FColOffset > 0 && Frame.GridSpace > Frame.ColWidth - FColOffset) ModifyScrollBar(SB_HORZ, SB_THUMBPOSITION, (uint)(Frame.ColWidth - Frame.GridSpace), true); else SetScroll(ref Frame, this, SB_HORZ, FColOffset);
					}
					else SetScroll(ref Frame, this, SB_HORZ, Elrevia.Vcl.Windows.Unit.MulDiv(FTopLeft.X - FixedCols, MaxScrollPos, MaxTopLeft.X - FixedCols));
				}
				if (ScrollBars == TScrollStyle.ssVertical || ScrollBars == TScrollStyle.ssBoth) SetScroll(ref Frame, this, SB_VERT, Elrevia.Vcl.Windows.Unit.MulDiv(FTopLeft.Y - FixedRows, MaxScrollPos, MaxTopLeft.Y - FixedRows));
			}
		}
		
		/// <summary>
		/// Recomputes both scroll bar ranges, handling the fact that showing one bar takes space
		/// from the other. It first measures as if no bars were shown, sets the horizontal range,
		/// then sets the vertical range with the real client height. If a vertical bar was visible
		/// (so the trial width differs from the client width), it redoes the horizontal range with
		/// the real width. Afterwards the thumbs are resynced, and if a range change clamped
		/// FTopLeft, the move is completed.
		/// </summary>
		internal void UpdateScrollRange()
		{
			TScrollRangeFrame Frame = default(TScrollRangeFrame);
			if (ScrollBars != TScrollStyle.ssNone && HandleAllocated() && Showing)
			{
				Frame.DrawInfo.Horz.GridExtent = ClientWidth;
				Frame.DrawInfo.Vert.GridExtent = ClientHeight;
				// Adds each visible bar's thickness back so the first pass sees the full window
				// area.
				if (ScrollBarVisible(this, SB_HORZ)) Frame.DrawInfo.Vert.GridExtent = Frame.DrawInfo.Vert.GridExtent + Elrevia.Vcl.Windows.Unit.GetSystemMetrics(SM_CYHSCROLL);
				if (ScrollBarVisible(this, SB_VERT)) Frame.DrawInfo.Horz.GridExtent = Frame.DrawInfo.Horz.GridExtent + Elrevia.Vcl.Windows.Unit.GetSystemMetrics(SM_CXVSCROLL);
				Frame.OldTopLeft = FTopLeft;
				Frame.OldScrollBars = FScrollBars;
				// While ranges change, FScrollBars is ssNone, so any nested UpdateScrollRange or
				// UpdateScrollPos caused by the window resizing returns at once. The helpers read
				// the real setting from Frame.OldScrollBars, and the finally block restores it.
				FScrollBars = TScrollStyle.ssNone;
				Frame.Updated = false;
				try
				{
					SetHorzRange(this, ref Frame);
					Frame.DrawInfo.Vert.GridExtent = ClientHeight;
					SetVertRange(this, ref Frame);
					if (Frame.DrawInfo.Horz.GridExtent != ClientWidth)
					{
						Frame.DrawInfo.Horz.GridExtent = ClientWidth;
						SetHorzRange(this, ref Frame);
					}
				}
				finally
				{
					FScrollBars = Frame.OldScrollBars;
				}
				UpdateScrollPos();
				if (FTopLeft.X != Frame.OldTopLeft.X || FTopLeft.Y != Frame.OldTopLeft.Y) TopLeftMoved(Frame.OldTopLeft);
			}
		}
		
		/// <summary>
		/// Until a per-column array exists, and for indexes at or past ColCount, every column reads
		/// as DefaultColWidth. Otherwise the width of column Index is in slot Index + 1.
		/// </summary>
		internal int GetColWidths(int Index)
		{
			if ((FColWidths != null ? FColWidths.Length : 0) == 0 || Index >= ColCount) return DefaultColWidth; else return FColWidths[Index + 1];
		}
		
		/// <summary>
		/// Same rule as GetColWidths, for row heights.
		/// </summary>
		internal int GetRowHeights(int Index)
		{
			if ((FRowHeights != null ? FRowHeights.Length : 0) == 0 || Index >= RowCount) return DefaultRowHeight; else return FRowHeights[Index + 1];
		}
		
		/// <summary>
		/// Selection is the normalized rectangle spanned by the current cell and the anchor,
		/// whichever corner each is.
		/// </summary>
		internal TRect GetSelection()
		{
			return Unit.GridRect(FCurrent, FAnchor);
		}
		
		/// <summary>
		/// Every column is a tab stop until the array is allocated. After that, a non-zero slot at
		/// Index + 1 marks a stop.
		/// </summary>
		internal bool GetTabStops(int Index)
		{
			if ((FTabStops != null ? FTabStops.Length : 0) == 0) return true; else return FTabStops[Index + 1] != 0;
		}
		
		/// <summary>
		/// Counts the fully visible scrolling columns. For example, LeftCol 3 with last full column
		/// 7 gives 5. The result is at least 1, because CalcAxisBoundaries starts
		/// LastFullVisibleCell at the first scrolling column.
		/// </summary>
		internal int GetVisibleColCount()
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			return DrawInfo.Horz.LastFullVisibleCell - LeftCol + 1;
		}
		
		internal int GetVisibleRowCount()
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			return DrawInfo.Vert.LastFullVisibleCell - TopRow + 1;
		}
		
		/// <summary>
		/// True when the grid holds focus. With a parent form this means the form's ActiveControl
		/// is the grid. Without one, it walks up the parent chain from the focused window until it
		/// reaches the grid's handle or runs out of windows.
		/// </summary>
		internal bool IsActiveControl()
		{
			uint FocusHandle;
			bool Result = false;
			TCustomForm ParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
			if (ParentForm != null)
			{
				if (object.Equals(ParentForm.ActiveControl, this)) Result = true;
			}
			else
			{
				FocusHandle = Elrevia.Vcl.Windows.Unit.GetFocus();
				while (Elrevia.Vcl.Windows.Unit.IsWindow(FocusHandle) != 0 && !Result)
				{
					if (FocusHandle == WindowHandle) Result = true; else FocusHandle = Elrevia.Vcl.Windows.Unit.GetParent(FocusHandle);
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Reads exactly ColCount widths, so ColCount must already be loaded. Each write goes
		/// through the indexer, which allocates the array on the first value.
		/// </summary>
		internal void ReadColWidths(TReader Reader)
		{
			Reader.ReadListBegin();
			for (int I = 0; I <= ColCount - 1; I++) this[I] = Reader.ReadInteger();
			Reader.ReadListEnd();
		}
		
		/// <summary>
		/// Reads exactly RowCount heights through set_RowHeights; same ordering rule as
		/// ReadColWidths.
		/// </summary>
		internal void ReadRowHeights(TReader Reader)
		{
			Reader.ReadListBegin();
			for (int I = 0; I <= RowCount - 1; I++) set_RowHeights(I, Reader.ReadInteger());
			Reader.ReadListEnd();
		}
		
		/// <summary>
		/// Border style is applied only in CreateParams, so a change needs the window recreated.
		/// </summary>
		internal void SetBorderStyle(Elrevia.Vcl.Forms.TBorderStyle Value)
		{
			if (FBorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Goes through FocusCell, so setting Col also moves the anchor, updates the editor and
		/// fires Click.
		/// </summary>
		internal void SetCol(int Value)
		{
			if (Col != Value) FocusCell(Value, Row, true);
		}
		
		/// <summary>
		/// Values below 1 become 1. If the fixed columns would leave no scrolling column, FixedCols
		/// is lowered to Value - 1 through its setter, which also resets the selection. With row
		/// select, the anchor is re-pinned to the new last column.
		/// </summary>
		internal void SetColCount(int Value)
		{
			if (FColCount != Value)
			{
				if (Value < 1) Value = 1;
				if (Value <= FixedCols) FixedCols = Value - 1;
				ChangeSize(Value, RowCount);
				if ((Options & TGridOptions.goRowSelect) != 0)
				{
					FAnchor.X = ColCount - 1;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// The first write allocates the array with ColCount default widths. Index ColCount or
		/// beyond throws. Only a real change repaints, stores the value and lets ColWidthsChanged
		/// refresh scroll ranges and the editor. For example, on a 5-column grid, setting column 2
		/// to 100 fills five slots with 64 and then writes 100 into slot 3.
		/// </summary>
		internal void SetColWidths(int Index, int Value)
		{
			if ((FColWidths != null ? FColWidths.Length : 0) == 0) Unit.UpdateExtents(ref FColWidths, ColCount, DefaultColWidth);
			if (Index >= ColCount) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
			if (Value != FColWidths[Index + 1])
			{
				ResizeCol(Index, FColWidths[Index + 1], Value);
				FColWidths[Index + 1] = Value;
				ColWidthsChanged();
			}
		}
		
		internal void SetDefaultColWidth(int Value)
		{
			// Shrinking the array to zero discards every per-column width, so all columns take the
			// new default.
			if ((FColWidths != null ? FColWidths.Length : 0) != 0) Unit.UpdateExtents(ref FColWidths, 0, 0);
			FDefaultColWidth = Value;
			ColWidthsChanged();
			InvalidateGrid();
		}
		
		internal void SetDefaultRowHeight(int Value)
		{
			// Same as SetDefaultColWidth: per-row heights are discarded and every row takes the
			// new default.
			if ((FRowHeights != null ? FRowHeights.Length : 0) != 0) Unit.UpdateExtents(ref FRowHeights, 0, 0);
			FDefaultRowHeight = Value;
			RowHeightsChanged();
			InvalidateGrid();
		}
		
		/// <summary>
		/// Turning editor mode on shows the editor for the current cell and calls Deselect on it;
		/// turning it off hides it, which commits its text.
		/// </summary>
		internal void SetEditorMode(bool Value)
		{
			if (!Value) HideEditor();
			else
			{
				ShowEditor();
				if (FInplaceEdit != null) FInplaceEdit.Deselect();
			}
		}
		
		internal void SetFixedColor(TColor Value)
		{
			if (FFixedColor != Value)
			{
				FFixedColor = Value;
				InvalidateGrid();
			}
		}
		
		/// <summary>
		/// Rejects negative values, and values not below ColCount, so at least one scrolling column
		/// remains. A valid change resets the selection to the first scrolling cell.
		/// </summary>
		internal void SetFixedCols(int Value)
		{
			if (FFixedCols != Value)
			{
				if (Value < 0) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
				if (Value >= ColCount) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SFixedColTooBig"));
				FFixedCols = Value;
				ResetSelection();
				InvalidateGrid();
			}
		}
		
		/// <summary>
		/// Same rules as SetFixedCols, checked against RowCount.
		/// </summary>
		internal void SetFixedRows(int Value)
		{
			if (FFixedRows != Value)
			{
				if (Value < 0) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
				if (Value >= RowCount) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SFixedRowTooBig"));
				FFixedRows = Value;
				ResetSelection();
				InvalidateGrid();
			}
		}
		
		internal void SetGridLineWidth(int Value)
		{
			if (FGridLineWidth != Value)
			{
				FGridLineWidth = Value;
				InvalidateGrid();
			}
		}
		
		/// <summary>
		/// Scrolls horizontally; the top row is kept.
		/// </summary>
		internal void SetLeftCol(int Value)
		{
			if (FTopLeft.X != Value) MoveTopLeft(Value, TopRow);
		}
		
		/// <summary>
		/// Row select and always-show-editor exclude each other, so the latter is dropped. If the
		/// editor is not open, the always-show flag decides whether to show or hide it now. Turning
		/// row select on re-runs MoveCurrent without scrolling, to snap the current column to
		/// FixedCols and stretch the anchor across the row.
		/// </summary>
		internal void SetOptions(TGridOptions Value)
		{
			if (FOptions != Value)
			{
				if ((Value & TGridOptions.goRowSelect) != 0) Value = Value & ~TGridOptions.goAlwaysShowEditor;
				FOptions = Value;
				if (!FEditorMode)
				{
					if ((Value & TGridOptions.goAlwaysShowEditor) != 0) ShowEditor(); else HideEditor();
				}
				if ((Value & TGridOptions.goRowSelect) != 0) MoveCurrent(Col, Row, true, false);
				InvalidateGrid();
			}
		}
		
		internal void SetRow(int Value)
		{
			if (Row != Value) FocusCell(Col, Value, true);
		}
		
		/// <summary>
		/// Values below 1 become 1, and fixed rows are lowered to leave one scrolling row, as in
		/// SetColCount.
		/// </summary>
		internal void SetRowCount(int Value)
		{
			if (FRowCount != Value)
			{
				if (Value < 1) Value = 1;
				if (Value <= FixedRows) FixedRows = Value - 1;
				ChangeSize(ColCount, Value);
			}
		}
		
		/// <summary>
		/// Same allocate-on-first-write, bounds check and change-only update as SetColWidths, for
		/// rows.
		/// </summary>
		internal void SetRowHeights(int Index, int Value)
		{
			if ((FRowHeights != null ? FRowHeights.Length : 0) == 0) Unit.UpdateExtents(ref FRowHeights, RowCount, DefaultRowHeight);
			if (Index >= RowCount) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
			if (Value != FRowHeights[Index + 1])
			{
				ResizeRow(Index, FRowHeights[Index + 1], Value);
				FRowHeights[Index + 1] = Value;
				RowHeightsChanged();
			}
		}
		
		/// <summary>
		/// Scroll bar styles are window styles set in CreateParams, so the window is recreated.
		/// </summary>
		internal void SetScrollBars(TScrollStyle Value)
		{
			if (FScrollBars != Value)
			{
				FScrollBars = Value;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// The rectangle's top-left becomes the anchor and its bottom-right the current cell.
		/// SelectCell is not consulted, the view does not scroll and the editor is left as it is;
		/// only the changed area is repainted.
		/// </summary>
		internal void SetSelection(TRect Value)
		{
			TRect OldSel = Selection;
			FAnchor.X = Value.Left;
			FAnchor.Y = Value.Top;
			FCurrent.X = Value.Right;
			FCurrent.Y = Value.Bottom;
			SelectionMoved(OldSel);
		}
		
		/// <summary>
		/// The first write allocates one slot per column, each set to 1 (a stop). Index ColCount or
		/// beyond throws.
		/// </summary>
		internal void SetTabStops(int Index, bool Value)
		{
			if ((FTabStops != null ? FTabStops.Length : 0) == 0) Unit.UpdateExtents(ref FTabStops, ColCount, 1);
			if (Index >= ColCount) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
			FTabStops[Index + 1] = Value ? 1 : 0;
		}
		
		internal void SetTopRow(int Value)
		{
			if (FTopLeft.Y != Value) MoveTopLeft(LeftCol, Value);
		}
		
		/// <summary>
		/// Shows or updates the in-place editor when CanEditShow allows it. The editor is created
		/// on first use and loaded with the current cell. If it is bound to another cell, HideEdit
		/// first writes its text back to that cell, and then the new cell is loaded. Finally it is
		/// moved over the current cell.
		/// </summary>
		internal void UpdateEdit()
		{
			if (CanEditShow())
			{
				if (FInplaceEdit == null)
				{
					FInplaceEdit = CreateEditor();
					FInplaceEdit.SetGrid(this);
					FInplaceEdit.Parent = this;
					UpdateEditorContents(this);
				}
				else if (Col != FInplaceCol || Row != FInplaceRow)
				{
					HideEdit();
					UpdateEditorContents(this);
				}
				// Checked again because the steps above run overridable code (SetEditText, the
				// editor's content update) that may change whether the editor can be shown.
				if (CanEditShow()) FInplaceEdit.Move(CellRect(Col, Row));
			}
		}
		
		/// <summary>
		/// Writes the editor's text to the cell it is bound to. -1 in either coordinate means it is
		/// not bound. Called on every EN_CHANGE, so edits reach SetEditText as they are typed.
		/// </summary>
		internal void UpdateText()
		{
			if (FInplaceCol != -1 && FInplaceRow != -1) SetEditText(FInplaceCol, FInplaceRow, FInplaceEdit.Text);
		}
		
		/// <summary>
		/// Writes ColCount widths through the indexer, so columns without a stored width are
		/// written with the default.
		/// </summary>
		internal void WriteColWidths(TWriter Writer)
		{
			Writer.WriteListBegin();
			for (int I = 0; I <= ColCount - 1; I++) Writer.WriteInteger(this[I]);
			Writer.WriteListEnd();
		}
		
		/// <summary>
		/// Writes RowCount heights, defaults included, mirroring WriteColWidths.
		/// </summary>
		internal void WriteRowHeights(TWriter Writer)
		{
			Writer.WriteListBegin();
			for (int I = 0; I <= RowCount - 1; I++) Writer.WriteInteger(get_RowHeights(I));
			Writer.WriteListEnd();
		}
		
		#endregion
		
		#region Message Handlers
		
		/// <summary>
		/// Forwards the original message to the editor first so it can leave its own mode, then
		/// runs default handling and CancelMode. The message is boxed so DefaultHandler can work on
		/// it, and unboxed back afterwards.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(45316)]
		public virtual void CMCancelMode(ref TCMCancelMode Msg)
		{
			TMessage OriginalMsg;
			if (FInplaceEdit != null)
			{
				OriginalMsg = Msg.OriginalMessage;
				FInplaceEdit.WndProc(ref OriginalMsg);
			}
			object Message = Msg;
			DefaultHandler(ref Message);
			Msg = Message as TCMCancelMode;
			CancelMode();
		}
		
		/// <summary>
		/// Keeps the editor's font in line with the grid's.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			if (FInplaceEdit != null) FInplaceEdit.Font = Font;
			base.CMFontChanged(ref Message);
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(45072)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			base.CMCtl3DChanged(ref Message);
			// Ctl3D affects the border style chosen in CreateParams, so the window is rebuilt.
			RecreateWnd();
		}
		
		/// <summary>
		/// Result is non-zero when the point lies on a row or column divider (including design-time
		/// sizing), and zero elsewhere.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(45084)]
		public virtual void CMDesignHitTest(ref TWMMouse Msg)
		{
			Msg.Result = Sizing(Msg.Pos.X, Msg.Pos.Y) ? -1 : 0;
		}
		
		/// <summary>
		/// After default handling, Enter is claimed when editing is on, so it reaches KeyPress,
		/// which toggles the editor.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(45086)]
		public virtual void CMWantSpecialKey(ref TWMKey Msg)
		{
			object Message = Msg;
			DefaultHandler(ref Message);
			Msg = Message as TWMKey;
			if ((Options & TGridOptions.goEditing) != 0 && Msg.CharCode == VK_RETURN) Msg.Result = 1;
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(45081)]
		public virtual void CMShowingChanged(ref TMessage Message)
		{
			base.CMShowingChanged(ref Message);
			if (Showing) UpdateScrollRange();
		}
		
		/// <summary>
		/// With editing on, backspace and characters from space up to U+00FF open the editor, and
		/// the character is re-posted to it so typing starts the edit. Anything else, or any
		/// character when editing is off, goes to the base handler.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(258)]
		public virtual void WMChar(ref TWMKey Msg)
		{
			if ((Options & TGridOptions.goEditing) != 0)
			{
				char Ch = (char)Msg.CharCode;
				if (Ch == '\b' || Ch >= ' ' && Ch <= '\u00FF')
				{
					ShowEditorChar(Ch);
					return;
				}
			}
			base.WMChar(ref Msg);
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(31)]
		public virtual void WMCancelMode(ref TWMNoParams Msg)
		{
			base.WMCancelMode(ref Msg);
			// Runs after the base handler so the grid's own mouse mode is left too.
			CancelMode();
		}
		
		/// <summary>
		/// Only EN_CHANGE from the in-place editor is acted on; it copies the text into the cell.
		/// Other commands are not passed on.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(273)]
		public virtual void WMCommand(ref TWMCommand Message)
		{
			if (FInplaceEdit != null && Message.Ctl == FInplaceEdit.Handle)
			{
				if (Message.NotifyCode == EN_CHANGE) UpdateText();
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(135)]
		public virtual void WMGetDlgCode(ref TWMNoParams Msg)
		{
			// Arrow keys are always wanted. Tab and characters are claimed only when row select is
			// off and goTabs or goEditing is set, so otherwise Tab moves focus out of the grid.
			Msg.Result = DLGC_WANTARROWS;
			if ((Options & TGridOptions.goRowSelect) == 0)
			{
				if ((Options & TGridOptions.goTabs) != 0) Msg.Result = Msg.Result | DLGC_WANTTAB;
				if ((Options & TGridOptions.goEditing) != 0) Msg.Result = Msg.Result | DLGC_WANTCHARS;
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(276)]
		public virtual void WMHScroll(ref TWMScroll Msg)
		{
			// true lets ModifyScrollBar reverse line and page steps in right-to-left mode.
			ModifyScrollBar(SB_HORZ, (uint)Msg.ScrollCode, (uint)Msg.Pos, true);
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(8)]
		public virtual void WMKillFocus(ref TWMKillFocus Msg)
		{
			// The selection is repainted because cell drawing depends on focus (IsActiveControl).
			// The editor is hidden, committing its text, unless focus went into the editor itself.
			base.WMKillFocus(ref Msg);
			InvalidateGridRect(Selection);
			if (FInplaceEdit != null && Msg.FocusedWnd != FInplaceEdit.Handle) HideEdit();
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(513)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			base.WMLButtonDown(ref Message);
			// Stores the message time of this click in the editor's FClickTime field.
			if (FInplaceEdit != null) FInplaceEdit.FClickTime = Elrevia.Vcl.Windows.Unit.GetMessageTime();
		}
		
		/// <summary>
		/// Saves the hit-test point in client coordinates, because WM_SETCURSOR carries no
		/// position. WMSetCursor uses FHitTest to pick the cursor.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(132)]
		public virtual void WMNCHitTest(ref TWMPosition Msg)
		{
			object Message = Msg;
			DefaultHandler(ref Message);
			Msg = Message as TWMPosition;
			FHitTest = ScreenToClient(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Msg.Pos));
		}
		
		/// <summary>
		/// Shows the split cursors over a row or column divider, and during an active sizing drag.
		/// Elsewhere, and outside the client area, the base handler chooses.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(32)]
		public virtual void WMSetCursor(ref TWMSetCursor Msg)
		{
			uint Cur = 0;
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			TGridState State = default(TGridState);
			int Index = 0, Pos = 0, Ofs = 0;
			if (Msg.HitTest == HTCLIENT)
			{
				if (FGridState == TGridState.gsNormal)
				{
					CalcDrawInfo(ref DrawInfo);
					CalcSizingState(FHitTest.X, FHitTest.Y, ref State, ref Index, ref Pos, ref Ofs, ref DrawInfo);
				}
				else State = FGridState;
				if (State == TGridState.gsRowSizing) Cur = Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(crVSplitCursor); else if (State == TGridState.gsColSizing) Cur = Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(crHSplitCursor);
			}
			if (Cur != 0) Elrevia.Vcl.Windows.Unit.SetCursor(Cur); else base.WMSetCursor(ref Msg);
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(7)]
		public virtual void WMSetFocus(ref TWMSetFocus Msg)
		{
			base.WMSetFocus(ref Msg);
			// When focus returns from the editor nothing needs repainting. Otherwise the selection
			// is repainted in focused colours and the editor is shown if it should be.
			if (FInplaceEdit == null || Msg.FocusedWnd != FInplaceEdit.Handle)
			{
				InvalidateGridRect(Selection);
				UpdateEdit();
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(5)]
		public virtual void WMSize(ref TWMSize Msg)
		{
			base.WMSize(ref Msg);
			// Scroll ranges depend on the client size. In right-to-left mode the whole layout
			// shifts with the width, so everything is repainted.
			UpdateScrollRange();
			if (UseRightToLeftAlignment()) Invalidate();
		}
		
		/// <summary>
		/// Runs on the 60 ms timer started by MouseDown, so scrolling continues while the pointer
		/// is held still outside the cells. It reads the pointer position, then either lets
		/// MoveAndScroll advance a row or column drag, or, when selecting, decides which edges the
		/// pointer is beyond and lets TimedScroll extend the selection one cell per direction.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(275)]
		public virtual void WMTimer(ref TWMTimer Msg)
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			TGridScrollDirection ScrollDirection;
			int LeftSide, RightSide;
			TPoint Point;
			TGridCoord Coord;
			if (FGridState == TGridState.gsSelecting || FGridState == TGridState.gsRowMoving || FGridState == TGridState.gsColMoving)
			{
				Elrevia.Vcl.Windows.Unit.GetCursorPos(out Point);
				Point = ScreenToClient(Point);
				CalcDrawInfo(ref DrawInfo);
				ScrollDirection = default(TGridScrollDirection);
				Coord = CalcCoordFromPoint(Point.X, Point.Y, DrawInfo);
				switch (FGridState)
				{
					case TGridState.gsColMoving:
						MoveAndScroll(Point.X, Coord.X, ref DrawInfo, ref DrawInfo.Horz, SB_HORZ, Point);
						break;
					case TGridState.gsRowMoving:
						MoveAndScroll(Point.Y, Coord.Y, ref DrawInfo, ref DrawInfo.Vert, SB_VERT, Point);
						break;
					case TGridState.gsSelecting:
						if (!UseRightToLeftAlignment())
						{
							// Beyond the fixed boundary means left; past the fully visible
							// boundary means right. In right-to-left mode both limits are mirrored
							// and the directions swap.
							if (Point.X < DrawInfo.Horz.FixedBoundary) ScrollDirection |= TGridScrollDirection.sdLeft; else if (Point.X > DrawInfo.Horz.FullVisBoundary) ScrollDirection |= TGridScrollDirection.sdRight;
						}
						else
						{
							LeftSide = ClientWidth - DrawInfo.Horz.FullVisBoundary;
							RightSide = ClientWidth - DrawInfo.Horz.FixedBoundary;
							if (Point.X < LeftSide) ScrollDirection |= TGridScrollDirection.sdRight; else if (Point.X > RightSide) ScrollDirection |= TGridScrollDirection.sdLeft;
						}
						if (Point.Y < DrawInfo.Vert.FixedBoundary) ScrollDirection |= TGridScrollDirection.sdUp; else if (Point.Y > DrawInfo.Vert.FullVisBoundary) ScrollDirection |= TGridScrollDirection.sdDown;
						// No direction means the pointer is inside the view, so nothing scrolls.
						if (ScrollDirection != default(TGridScrollDirection)) TimedScroll(ScrollDirection);
						break;
				}
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(277)]
		public virtual void WMVScroll(ref TWMScroll Msg)
		{
			ModifyScrollBar(SB_VERT, (uint)Msg.ScrollCode, (uint)Msg.Pos, true);
		}
		
		#endregion
		
		#region Protected Members
		
		/// <summary>
		/// Measures with the current client size; most callers use this.
		/// </summary>
		protected internal void CalcDrawInfo(ref TGridDrawInfo DrawInfo)
		{
			CalcDrawInfoXY(ref DrawInfo, ClientWidth, ClientHeight);
		}
		
		/// <summary>
		/// Builds the fixed part of both axes. An axis's line width is GridLineWidth when either
		/// its fixed-line or normal-line option is set, and 0 otherwise. FixedBoundary is the sum
		/// of the fixed cells plus lines; for example, one fixed column of 64 with 1-pixel lines
		/// gives 65.
		/// </summary>
		protected internal void CalcFixedInfo(ref TGridDrawInfo DrawInfo)
		{
			CalcFixedAxis(this, ref DrawInfo.Horz, TGridOptions.goFixedVertLine | TGridOptions.goVertLine, FixedCols, LeftCol, ColCount, new TGetExtentsFunc(GetColWidths));
			CalcFixedAxis(this, ref DrawInfo.Vert, TGridOptions.goFixedHorzLine | TGridOptions.goHorzLine, FixedRows, TopRow, RowCount, new TGetExtentsFunc(GetRowHeights));
		}
		
		/// <summary>
		/// Decides whether the point lies on a divider that can be dragged. Column dividers count
		/// only inside the fixed-row band to the right of the fixed columns; row dividers count
		/// only inside the fixed-column band below the fixed rows. At design time the sizing
		/// options are forced on. Outputs default to gsNormal and -1 when no divider is hit.
		/// </summary>
		protected internal virtual void CalcSizingState(int X, int Y, ref TGridState State, ref int Index, ref int SizingPos, ref int SizingOfs, ref TGridDrawInfo FixedInfo)
		{
			TSizingFrame Frame;
			Frame.X = X;
			State = TGridState.gsNormal;
			Index = -1;
			TGridOptions EffectiveOptions = Options;
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentDesigning) != 0) EffectiveOptions |= DesignOptionsBoost;
			if ((EffectiveOptions & (TGridOptions.goRowSizing | TGridOptions.goColSizing)) != 0)
			{
				FixedInfo.Vert.GridExtent = ClientHeight;
				FixedInfo.Horz.GridExtent = ClientWidth;
				// If X is past the fixed columns but Y is not in the fixed rows, the else-branch
				// is skipped, so a press in the body of the grid never starts sizing.
				if (XOutsideHorzFixedBoundary(ref FixedInfo, ref Frame, this) && (EffectiveOptions & TGridOptions.goColSizing) != 0)
				{
					if (Y < FixedInfo.Vert.FixedBoundary) CalcAxisSizingState(ref Index, ref SizingOfs, ref SizingPos, ref State, this, FixedInfo.Horz, Frame.X, TGridState.gsColSizing);
				}
				else if (Y > FixedInfo.Vert.FixedBoundary && (EffectiveOptions & TGridOptions.goRowSizing) != 0 && !XOutsideOrEqualHorzFixedBoundary(ref FixedInfo, ref Frame, this))
					CalcAxisSizingState(ref Index, ref SizingOfs, ref SizingPos, ref State, this, FixedInfo.Vert, Y, TGridState.gsRowSizing);
			}
		}
		
		/// <summary>
		/// Sets an anisotropic mapping whose window origin is at ClientWidth and whose horizontal
		/// extent is negative, so painting code can use left-to-right coordinates while output
		/// appears mirrored. For example, with ClientWidth 300, logical x = 10 lands at 300 - 10 =
		/// 290. Paint sets it at the start and resets it with false at the end.
		/// </summary>
		protected internal void ChangeGridOrientation(bool RightToLeftOrientation)
		{
			TPoint Org, Ext;
			if (RightToLeftOrientation)
			{
				Org = Elrevia.Vcl.Types.Unit.Point(ClientWidth, 0);
				Ext = Elrevia.Vcl.Types.Unit.Point(-1, 1);
			}
			else
			{
				Org = Elrevia.Vcl.Types.Unit.Point(0, 0);
				Ext = Elrevia.Vcl.Types.Unit.Point(1, 1);
			}
			Elrevia.Vcl.Windows.Unit.SetMapMode(Canvas.Handle, MM_ANISOTROPIC);
			Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(Canvas.Handle, Org.X, Org.Y, IntPtr.Zero);
			Elrevia.Vcl.Windows.Unit.SetViewportExtEx(Canvas.Handle, ClientWidth, ClientHeight, IntPtr.Zero);
			Elrevia.Vcl.Windows.Unit.SetWindowExtEx(Canvas.Handle, Ext.X * ClientWidth, Ext.Y * ClientHeight, IntPtr.Zero);
		}
		
		/// <summary>
		/// Descendants can override this to supply a different editor class; UpdateEdit calls it
		/// once, on first use.
		/// </summary>
		protected internal virtual TInplaceEdit CreateEditor()
		{
			return new TInplaceEdit(this);
		}
		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			Params.Style = Params.Style | WS_TABSTOP;
			if (FScrollBars == TScrollStyle.ssVertical || FScrollBars == TScrollStyle.ssBoth) Params.Style = Params.Style | WS_VSCROLL;
			if (FScrollBars == TScrollStyle.ssHorizontal || FScrollBars == TScrollStyle.ssBoth) Params.Style = Params.Style | WS_HSCROLL;
			// Assigning the class style replaces it with double-click support only.
			Params.WindowClass.style = CS_DBLCLKS;
			// A single border becomes a sunken client edge with new-style 3D controls, and a plain
			// WS_BORDER otherwise.
			if (FBorderStyle == Elrevia.Vcl.Forms.TBorderStyle.bsSingle)
			{
				if (Elrevia.Vcl.Controls.Unit.NewStyleControls && Ctl3D)
				{
					Params.Style = Params.Style & ~WS_BORDER;
					Params.ExStyle = Params.ExStyle | WS_EX_CLIENTEDGE;
				}
				else Params.Style = Params.Style | WS_BORDER;
			}
		}
		
		/// <summary>
		/// Keyboard navigation. After the base handler, CanGridAcceptKey may veto the key. New
		/// current and top-left cells are worked out with Ctrl keys scrolling or jumping and plain
		/// keys stepping; then the top-left is clamped to valid positions and applied, and the
		/// current cell is clamped to the scrolling cells and applied through FocusCell. Left and
		/// right are flipped in right-to-left mode.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			TPageFrame Frame = default(TPageFrame);
			base.KeyDown(ref Key, Shift);
			bool NeedsInvalidating = false;
			// A vetoed key becomes 0, which matches no case, so nothing moves.
			if (!CanGridAcceptKey(Key, Shift)) Key = 0;
			int RTLFactor;
			if (!UseRightToLeftAlignment()) RTLFactor = 1; else RTLFactor = -1;
			TGridCoord NewTopLeft;
			TGridCoord NewCurrent = FCurrent;
			NewTopLeft = FTopLeft;
			CalcPageExtents(ref Frame, this);
			if ((Shift & TShiftState.ssCtrl) != 0)
			{
				switch (Key)
				{
					case VK_UP:
						NewTopLeft.Y = NewTopLeft.Y - 1;
						break;
					case VK_DOWN:
						NewTopLeft.Y = NewTopLeft.Y + 1;
						break;
					case VK_LEFT:
						if ((Options & TGridOptions.goRowSelect) == 0)
						{
							// Ctrl+Left and Ctrl+Right move both the current cell and the view by
							// a page. For example, LeftCol 2 with last full column 8 gives a page
							// width of 6. Row select ignores them.
							NewCurrent.X = NewCurrent.X - Frame.PageWidth * RTLFactor;
							NewTopLeft.X = NewTopLeft.X - Frame.PageWidth * RTLFactor;
						}
						break;
					case VK_RIGHT:
						if ((Options & TGridOptions.goRowSelect) == 0)
						{
							NewCurrent.X = NewCurrent.X + Frame.PageWidth * RTLFactor;
							NewTopLeft.X = NewTopLeft.X + Frame.PageWidth * RTLFactor;
						}
						break;
					case VK_PRIOR:
						// Ctrl+PgUp jumps to the top visible row and Ctrl+PgDn to the last fully
						// visible one; neither scrolls.
						NewCurrent.Y = TopRow;
						break;
					case VK_NEXT:
						NewCurrent.Y = Frame.DrawInfo.Vert.LastFullVisibleCell;
						break;
					case VK_HOME:
						NewCurrent.X = FixedCols;
						NewCurrent.Y = FixedRows;
						// In right-to-left mode the whole grid is repainted after Ctrl+Home and
						// Ctrl+End.
						NeedsInvalidating = UseRightToLeftAlignment();
						break;
					case VK_END:
						NewCurrent.X = ColCount - 1;
						NewCurrent.Y = RowCount - 1;
						NeedsInvalidating = UseRightToLeftAlignment();
						break;
				}
			}
			else
			{
				switch (Key)
				{
					case VK_UP:
						NewCurrent.Y = NewCurrent.Y - 1;
						break;
					case VK_DOWN:
						NewCurrent.Y = NewCurrent.Y + 1;
						break;
					case VK_LEFT:
						// With row select, Left and Right step through rows instead of columns.
						if ((Options & TGridOptions.goRowSelect) != 0) NewCurrent.Y = NewCurrent.Y - RTLFactor; else NewCurrent.X = NewCurrent.X - RTLFactor;
						break;
					case VK_RIGHT:
						if ((Options & TGridOptions.goRowSelect) != 0) NewCurrent.Y = NewCurrent.Y + RTLFactor; else NewCurrent.X = NewCurrent.X + RTLFactor;
						break;
					case VK_NEXT:
						// PgDn and PgUp move the current row and the view by one page height
						// together.
						NewCurrent.Y = NewCurrent.Y + Frame.PageHeight;
						NewTopLeft.Y = NewTopLeft.Y + Frame.PageHeight;
						break;
					case VK_PRIOR:
						NewCurrent.Y = NewCurrent.Y - Frame.PageHeight;
						NewTopLeft.Y = NewTopLeft.Y - Frame.PageHeight;
						break;
					case VK_HOME:
						if ((Options & TGridOptions.goRowSelect) != 0) NewCurrent.Y = FixedRows; else NewCurrent.X = FixedCols;
						break;
					case VK_END:
						if ((Options & TGridOptions.goRowSelect) != 0) NewCurrent.Y = RowCount - 1; else NewCurrent.X = ColCount - 1;
						break;
					// Alt+Tab is left alone. Shift+Tab steps left, wrapping to the last column of
					// the previous row and from the first row to the last; plain Tab steps right,
					// wrapping to the first scrolling column of the next row and from the last row
					// back to the first. Columns that are not tab stops are skipped until a stop
					// is found or the column comes back to where it started.
					case VK_TAB:
						if ((Shift & TShiftState.ssAlt) == 0)
						{
							do
							{
								if ((Shift & TShiftState.ssShift) != 0)
								{
									NewCurrent.X = NewCurrent.X - 1;
									if (NewCurrent.X < FixedCols)
									{
										NewCurrent.X = ColCount - 1;
										NewCurrent.Y = NewCurrent.Y - 1;
										if (NewCurrent.Y < FixedRows) NewCurrent.Y = RowCount - 1;
									}
									// Shift is cleared after the step, which also makes the final
									// FocusCell move the anchor with the current cell.
									Shift = default(TShiftState);
								}
								else
								{
									NewCurrent.X = NewCurrent.X + 1;
									if (NewCurrent.X >= ColCount)
									{
										NewCurrent.X = FixedCols;
										NewCurrent.Y = NewCurrent.Y + 1;
										if (NewCurrent.Y >= RowCount) NewCurrent.Y = FixedRows;
									}
								}
							} while (!get_TabStops(NewCurrent.X) && NewCurrent.X != FCurrent.X);
						}
						break;
					case VK_F2:
						// F2 turns editor mode on, which shows the editor.
						EditorMode = true;
						break;
				}
			}
			TGridCoord MaxTopLeft = default(TGridCoord);
			MaxTopLeft.X = ColCount - 1;
			MaxTopLeft.Y = RowCount - 1;
			MaxTopLeft = CalcMaxTopLeft(MaxTopLeft, Frame.DrawInfo);
			// The top-left is kept between the fixed counts and the largest useful top-left before
			// any scroll.
			Restrict(ref NewTopLeft, FixedCols, FixedRows, MaxTopLeft.X, MaxTopLeft.Y);
			if (NewTopLeft.X != LeftCol || NewTopLeft.Y != TopRow) MoveTopLeft(NewTopLeft.X, NewTopLeft.Y);
			Restrict(ref NewCurrent, FixedCols, FixedRows, ColCount - 1, RowCount - 1);
			// The anchor follows unless Shift is held, so Shift with movement keys extends a range
			// selection.
			if (NewCurrent.X != Col || NewCurrent.Y != Row) FocusCell(NewCurrent.X, NewCurrent.Y, (Shift & TShiftState.ssShift) == 0);
			if (NeedsInvalidating) Invalidate();
		}
		
		/// <summary>
		/// Enter toggles the editor unless it is always shown. The key is zeroed so it goes no
		/// further.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			if ((Options & TGridOptions.goAlwaysShowEditor) == 0 && Key == '\r')
			{
				if (FEditorMode) HideEditor(); else ShowEditor();
				Key = '\0';
			}
		}
		
		/// <summary>
		/// Hides the editor first, committing its text. At run time it takes focus, and stops with
		/// capture released if focus did not end up on the grid. A left double-click only fires
		/// DblClick. A single left click starts sizing on a divider, otherwise acts on the cell
		/// under the pointer: with editing it opens or moves the editor, without it it starts a
		/// timed selection. A click in a fixed column or fixed row may start a row or column drag.
		/// The base MouseDown runs last.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			HideEdit();
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentDesigning) == 0)
			{
				if (CanFocus() || Elrevia.Vcl.Forms.Unit.GetParentForm(this, true) == null)
				{
					SetFocus();
					if (!IsActiveControl())
					{
						MouseCapture = false;
						return;
					}
				}
			}
			TGridCoord CellHit;
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			if (Button == TMouseButton.mbLeft && (Shift & TShiftState.ssDouble) != 0) DblClick();
			else if (Button == TMouseButton.mbLeft)
			{
				CalcDrawInfo(ref DrawInfo);
				// The sizing state is written straight into the grid's fields, so a press on a
				// divider switches FGridState at once.
				CalcSizingState(X, Y, ref FGridState, ref FSizingIndex, ref FSizingPos, ref FSizingOfs, ref DrawInfo);
				if (FGridState != TGridState.gsNormal)
				{
					// CalcAxisSizingState works in mirrored coordinates. The position is turned
					// back into client coordinates here for DrawSizingLine, and MouseUp mirrors it
					// again before measuring.
					if (FGridState == TGridState.gsColSizing && UseRightToLeftAlignment()) FSizingPos = ClientWidth - FSizingPos;
					DrawSizingLine(DrawInfo);
					return;
				}
				CellHit = CalcCoordFromPoint(X, Y, DrawInfo);
				if (CellHit.X >= FixedCols && CellHit.Y >= FixedRows)
				{
					if ((Options & TGridOptions.goEditing) != 0)
					{
						// Clicking the current cell again opens the editor; clicking another cell
						// moves there and repositions the editor.
						if (CellHit.X == FCurrent.X && CellHit.Y == FCurrent.Y) ShowEditor();
						else
						{
							MoveCurrent(CellHit.X, CellHit.Y, true, true);
							UpdateEdit();
						}
						Click();
					}
					else
					{
						FGridState = TGridState.gsSelecting;
						// Timer id 1 drives WMTimer's auto-scroll while the button is held;
						// MouseUp or CancelMode kills it.
						Elrevia.Vcl.Windows.Unit.SetTimer(Handle, 1, 60, (Elrevia.Vcl.Windows.TFNTimerProc)null);
						// Shift+click extends the selection to the clicked cell; a plain click
						// starts a new one there.
						if ((Shift & TShiftState.ssShift) != 0) MoveAnchor(CellHit); else MoveCurrent(CellHit.X, CellHit.Y, true, true);
					}
				}
				else if ((Options & TGridOptions.goRowMoving) != 0 && CellHit.X >= 0 && CellHit.X < FixedCols && CellHit.Y >= FixedRows)
				{
					// A press on a fixed column cell next to a scrolling row starts a row drag,
					// once BeginRowDrag agrees. Origin and target both start at the pressed row,
					// and the marker is drawn for the first time.
					FMoveIndex = CellHit.Y;
					FMovePos = FMoveIndex;
					if (BeginRowDrag(ref FMoveIndex, ref FMovePos, Elrevia.Vcl.Types.Unit.Point(X, Y)))
					{
						FGridState = TGridState.gsRowMoving;
						Update();
						DrawMove();
						Elrevia.Vcl.Windows.Unit.SetTimer(Handle, 1, 60, (Elrevia.Vcl.Windows.TFNTimerProc)null);
					}
				}
				else if ((Options & TGridOptions.goColMoving) != 0 && CellHit.Y >= 0 && CellHit.Y < FixedRows && CellHit.X >= FixedCols)
				{
					// A press on a fixed row cell above a scrolling column starts a column drag in
					// the same way.
					FMoveIndex = CellHit.X;
					FMovePos = FMoveIndex;
					if (BeginColumnDrag(ref FMoveIndex, ref FMovePos, Elrevia.Vcl.Types.Unit.Point(X, Y)))
					{
						FGridState = TGridState.gsColMoving;
						Update();
						DrawMove();
						Elrevia.Vcl.Windows.Unit.SetTimer(Handle, 1, 60, (Elrevia.Vcl.Windows.TFNTimerProc)null);
					}
				}
			}
			try
			{
				base.MouseDown(Button, Shift, X, Y);
			}
			catch
			{
				// If the base handler throws, the mouse mode entered above is left: the move marker
				// is erased, the drag timer stopped and the state returned to normal. The exception
				// is rethrown.
				CancelMode();
				throw;
			}
		}
		
		/// <summary>
		/// While selecting or dragging, only points over scrolling cells up to one past the last
		/// fully visible one count. Selecting moves the anchor to the new cell, and dragging goes
		/// through MoveAndScroll. While sizing, the XOR line is erased, moved and redrawn so the
		/// grabbed point keeps its offset: a divider at 130 grabbed at 128 has an offset of 2, so a
		/// move to 150 puts the line at 152.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			TGridCoord CellHit;
			switch (FGridState)
			{
				case TGridState.gsSelecting:
				case TGridState.gsColMoving:
				case TGridState.gsRowMoving:
					CellHit = CalcCoordFromPoint(X, Y, DrawInfo);
					if (CellHit.X >= FixedCols && CellHit.Y >= FixedRows && CellHit.X <= DrawInfo.Horz.LastFullVisibleCell + 1 && CellHit.Y <= DrawInfo.Vert.LastFullVisibleCell + 1)
					{
						switch (FGridState)
						{
							case TGridState.gsSelecting:
								if (CellHit.X != FAnchor.X || CellHit.Y != FAnchor.Y) MoveAnchor(CellHit);
								break;
							case TGridState.gsColMoving:
								MoveAndScroll(X, CellHit.X, ref DrawInfo, ref DrawInfo.Horz, SB_HORZ, Elrevia.Vcl.Types.Unit.Point(X, Y));
								break;
							case TGridState.gsRowMoving:
								MoveAndScroll(Y, CellHit.Y, ref DrawInfo, ref DrawInfo.Vert, SB_VERT, Elrevia.Vcl.Types.Unit.Point(X, Y));
								break;
						}
					}
					break;
				case TGridState.gsRowSizing:
				case TGridState.gsColSizing:
					DrawSizingLine(DrawInfo);
					if (FGridState == TGridState.gsRowSizing) FSizingPos = Y + FSizingOfs; else FSizingPos = X + FSizingOfs;
					DrawSizingLine(DrawInfo);
					break;
			}
			base.MouseMove(Shift, X, Y);
		}
		
		/// <summary>
		/// Finishes the current mouse mode, and the finally block returns to gsNormal even if a
		/// step throws. A selection takes the release point, stops the timer, updates the editor
		/// and fires Click. Sizing erases the line and applies the new extent. A drag erases the
		/// marker, stops the timer and applies the move if EndColumnDrag or EndRowDrag agree and
		/// the position changed. A release in any other state only refreshes the editor.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			try
			{
				int NewSize;
				switch (FGridState)
				{
					case TGridState.gsSelecting:
						MouseMove(Shift, X, Y);
						Elrevia.Vcl.Windows.Unit.KillTimer(Handle, 1);
						UpdateEdit();
						Click();
						break;
					case TGridState.gsRowSizing:
					case TGridState.gsColSizing:
						CalcDrawInfo(ref DrawInfo);
						DrawSizingLine(DrawInfo);
						if (FGridState == TGridState.gsColSizing && UseRightToLeftAlignment()) FSizingPos = ClientWidth - FSizingPos;
						if (FGridState == TGridState.gsColSizing)
						{
							// ResizeLine measures from the start of the sized cell to the release
							// position. For example, FixedBoundary 65, first scrolling column 1,
							// sizing column 3, widths of 64 with 1-pixel lines give a start of 65
							// + 2 * 65 = 195, so a release at 250 gives a width of 55. Sizes of 1
							// or less are ignored.
							NewSize = ResizeLine(this, DrawInfo.Horz);
							if (NewSize > 1)
							{
								this[FSizingIndex] = NewSize;
								UpdateDesigner();
							}
						}
						else
						{
							NewSize = ResizeLine(this, DrawInfo.Vert);
							if (NewSize > 1)
							{
								set_RowHeights(FSizingIndex, NewSize);
								UpdateDesigner();
							}
						}
						break;
					case TGridState.gsColMoving:
						DrawMove();
						Elrevia.Vcl.Windows.Unit.KillTimer(Handle, 1);
						if (EndColumnDrag(ref FMoveIndex, ref FMovePos, Elrevia.Vcl.Types.Unit.Point(X, Y)) && FMoveIndex != FMovePos)
						{
							MoveColumn(FMoveIndex, FMovePos);
							UpdateDesigner();
						}
						UpdateEdit();
						break;
					case TGridState.gsRowMoving:
						DrawMove();
						Elrevia.Vcl.Windows.Unit.KillTimer(Handle, 1);
						if (EndRowDrag(ref FMoveIndex, ref FMovePos, Elrevia.Vcl.Types.Unit.Point(X, Y)) && FMoveIndex != FMovePos)
						{
							MoveRow(FMoveIndex, FMovePos);
							UpdateDesigner();
						}
						UpdateEdit();
						break;
					default:
						UpdateEdit();
						break;
				}
				base.MouseUp(Button, Shift, X, Y);
			}
			finally
			{
				FGridState = TGridState.gsNormal;
			}
		}
		
		/// <summary>
		/// Inserts (Amount &gt; 0) or deletes (Amount &lt; 0) rows or columns at Index.
		/// DoSizeAdjust updates the count, the extent array and the current cell and returns the
		/// pixel shift. The on-screen pixels from Index onward are then scrolled by that shift, so
		/// existing cells slide instead of being redrawn. SizeChanged is notified, and the current
		/// cell moves if it shifted.
		/// </summary>
		protected internal virtual void AdjustSize(int Index, int Amount, bool Rows)
		{
			TAdjustFrame Frame;
			Frame.Amount = Amount;
			Frame.Index = Index;
			int AbsAmount, ScrollX, ScrollY;
			TGridCoord NewCurrent;
			int OldRows, OldCols;
			TRect MovementRect = default(TRect), ScrollArea = default(TRect);
			if (Frame.Amount != 0)
			{
				NewCurrent = FCurrent;
				OldCols = ColCount;
				OldRows = RowCount;
				MovementRect.Left = FixedCols;
				MovementRect.Right = ColCount - 1;
				MovementRect.Top = FixedRows;
				MovementRect.Bottom = RowCount - 1;
				ScrollX = 0;
				ScrollY = 0;
				AbsAmount = Frame.Amount;
				if (AbsAmount < 0) AbsAmount = -AbsAmount;
				if (Rows)
				{
					ScrollY = DoSizeAdjust(ref Frame, ref FRowCount, ref FRowHeights, DefaultRowHeight, ref NewCurrent.Y);
					MovementRect.Top = Frame.Index;
					// When every affected row lies above TopRow, the scrolled region is limited to
					// rows before TopRow.
					if (Frame.Index + AbsAmount <= TopRow) MovementRect.Bottom = TopRow - 1;
				}
				else
				{
					ScrollX = DoSizeAdjust(ref Frame, ref FColCount, ref FColWidths, DefaultColWidth, ref NewCurrent.X);
					MovementRect.Left = Frame.Index;
					if (Frame.Index + AbsAmount <= LeftCol) MovementRect.Right = LeftCol - 1;
				}
				GridRectToScreenRect(MovementRect, ref ScrollArea, true);
				if (!Elrevia.Vcl.Types.Unit.IsRectEmpty(ScrollArea))
				{
					Elrevia.Vcl.Windows.Unit.ScrollWindow(Handle, ScrollX, ScrollY, ref ScrollArea, ref ScrollArea);
					Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
				}
				SizeChanged(OldCols, OldRows);
				if (NewCurrent.X != FCurrent.X || NewCurrent.Y != FCurrent.Y) MoveCurrent(NewCurrent.X, NewCurrent.Y, true, true);
			}
		}
		
		/// <summary>
		/// Screen rectangle of an inclusive cell range without the trailing grid line; EmptyRect
		/// when it is not on screen.
		/// </summary>
		protected internal TRect BoxRect(int ALeft, int ATop, int ARight, int ABottom)
		{
			TRect Result = default(TRect), GridRect = default(TRect);
			GridRect.Left = ALeft;
			GridRect.Right = ARight;
			GridRect.Top = ATop;
			GridRect.Bottom = ABottom;
			GridRectToScreenRect(GridRect, ref Result, false);
			return Result;
		}
		
		protected internal override void DoExit()
		{
			base.DoExit();
			// Leaving the grid closes the editor (committing its text) unless it is always shown.
			if ((Options & TGridOptions.goAlwaysShowEditor) == 0) HideEditor();
		}
		
		protected internal TRect CellRect(int ACol, int ARow)
		{
			return BoxRect(ACol, ARow, ACol, ARow);
		}
		
		protected internal virtual bool CanEditAcceptKey(char Key)
		{
			return true;
		}
		
		protected internal virtual bool CanGridAcceptKey(ushort Key, TShiftState Shift)
		{
			return true;
		}
		
		protected internal virtual bool CanEditModify()
		{
			return FCanEditModify;
		}
		
		/// <summary>
		/// The editor may appear only when editing is on and row select is off, editor mode is
		/// active, the grid is not being designed and has a window, and either the editor is always
		/// shown or the grid holds focus.
		/// </summary>
		protected internal virtual bool CanEditShow()
		{
			return (Options & (TGridOptions.goRowSelect | TGridOptions.goEditing)) == TGridOptions.goEditing
				&& FEditorMode
				&& ((int)TComponentHelper.get_ComponentState(this) & ComponentDesigning) == 0
				&& HandleAllocated()
				&& ((Options & TGridOptions.goAlwaysShowEditor) != 0 || IsActiveControl());
		}
		
		/// <summary>
		/// When no wheel handler took the event, the current row moves down one through the Row
		/// setter, which also scrolls it into view. The event is then always reported as handled.
		/// </summary>
		protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
		{
			bool Result = base.DoMouseWheelDown(Shift, MousePos);
			if (!Result)
			{
				if (Row < RowCount - 1) Row += 1;
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Same as DoMouseWheelDown upwards, stopping at the first scrolling row.
		/// </summary>
		protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
		{
			bool Result = base.DoMouseWheelUp(Shift, MousePos);
			if (!Result)
			{
				if (Row > FixedRows) Row -= 1;
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Moves the current cell with scrolling into view, then refreshes the editor and fires
		/// Click. Col, Row and KeyDown go through here.
		/// </summary>
		protected internal void FocusCell(int ACol, int ARow, bool MoveAnchor)
		{
			MoveCurrent(ACol, ARow, MoveAnchor, true);
			UpdateEdit();
			Click();
		}
		
		protected internal virtual string GetEditText(int ACol, int ARow)
		{
			return "";
		}
		
		protected internal virtual void SetEditText(int ACol, int ARow, [In] string Value)
		{
		}
		
		protected internal virtual int GetEditLimit()
		{
			return 0;
		}
		
		protected internal virtual string GetEditMask(int ACol, int ARow)
		{
			return "";
		}
		
		protected internal virtual TEditStyle GetEditStyle(int ACol, int ARow)
		{
			return TEditStyle.esSimple;
		}
		
		/// <summary>
		/// Right pixel edge of the drawn cells, capped at the client width by CalcAxisBoundaries.
		/// </summary>
		protected internal int GetGridWidth()
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			return DrawInfo.Horz.GridBoundary;
		}
		
		protected internal int GetGridHeight()
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			return DrawInfo.Vert.GridBoundary;
		}
		
		/// <summary>
		/// Commits the editor text, then unbinds and hides the editor. The finally block unbinds
		/// and hides even when SetEditText throws. Editor mode is not cleared, so a later
		/// UpdateEdit can bring the editor back.
		/// </summary>
		protected internal void HideEdit()
		{
			if (FInplaceEdit != null)
			{
				try
				{
					UpdateText();
				}
				finally
				{
					FInplaceCol = -1;
					FInplaceRow = -1;
					FInplaceEdit.Hide();
				}
			}
		}
		
		protected internal void HideEditor()
		{
			// Unlike HideEdit, this also clears editor mode, so the editor stays closed until
			// shown again.
			FEditorMode = false;
			HideEdit();
		}
		
		protected internal void ShowEditor()
		{
			FEditorMode = true;
			UpdateEdit();
		}
		
		protected internal void ShowEditorChar(char Ch)
		{
			ShowEditor();
			// The character is queued with PostMessage, so the editor processes it after the
			// current message handling returns.
			if (FInplaceEdit != null) Elrevia.Vcl.Windows.Unit.PostMessage(FInplaceEdit.Handle, WM_CHAR, Ch, 0);
		}
		
		protected internal void InvalidateEditor()
		{
			// Unbinding the editor makes UpdateEdit reload the current cell without writing the
			// editor's text back first.
			FInplaceCol = -1;
			FInplaceRow = -1;
			UpdateEdit();
		}
		
		protected internal void InvalidateGrid()
		{
			Invalidate();
		}
		
		/// <summary>
		/// Moves column FromIndex to ToIndex. When widths are stored, their width and tab-stop
		/// slots move too. The current cell, anchor and editor column are remapped with MoveAdjust.
		/// The columns between the two positions are repainted, and ColumnMoved lets descendants
		/// move their data. Equal indexes do nothing.
		/// </summary>
		protected internal void MoveColumn(int FromIndex, int ToIndex)
		{
			if (FromIndex != ToIndex)
			{
				TRect Rect = default(TRect);
				if ((FColWidths != null ? FColWidths.Length : 0) > 0)
				{
					Unit.MoveExtent(ref FColWidths, FromIndex + 1, ToIndex + 1);
					Unit.MoveExtent(ref FTabStops, FromIndex + 1, ToIndex + 1);
				}
				MoveAdjust(ref FCurrent.X, FromIndex, ToIndex);
				MoveAdjust(ref FAnchor.X, FromIndex, ToIndex);
				MoveAdjust(ref FInplaceCol, FromIndex, ToIndex);
				Rect.Top = 0;
				Rect.Bottom = VisibleRowCount;
				if (FromIndex < ToIndex)
				{
					Rect.Left = FromIndex;
					Rect.Right = ToIndex;
				}
				else
				{
					Rect.Left = ToIndex;
					Rect.Right = FromIndex;
				}
				InvalidateGridRect(Rect);
				ColumnMoved(FromIndex, ToIndex);
				if ((FColWidths != null ? FColWidths.Length : 0) != 0) ColWidthsChanged();
				UpdateEdit();
			}
		}
		
		protected internal virtual void ColumnMoved(int FromIndex, int ToIndex)
		{
		}
		
		/// <summary>
		/// Row counterpart of MoveColumn: heights move if stored, positions are remapped, RowMoved
		/// is called, and scroll ranges and the editor are refreshed.
		/// </summary>
		protected internal void MoveRow(int FromIndex, int ToIndex)
		{
			if ((FRowHeights != null ? FRowHeights.Length : 0) != 0) Unit.MoveExtent(ref FRowHeights, FromIndex + 1, ToIndex + 1);
			MoveAdjust(ref FCurrent.Y, FromIndex, ToIndex);
			MoveAdjust(ref FAnchor.Y, FromIndex, ToIndex);
			MoveAdjust(ref FInplaceRow, FromIndex, ToIndex);
			RowMoved(FromIndex, ToIndex);
			if ((FRowHeights != null ? FRowHeights.Length : 0) != 0) RowHeightsChanged();
			UpdateEdit();
		}
		
		protected internal virtual void RowMoved(int FromIndex, int ToIndex)
		{
		}
		
		/// <summary>
		/// Stores ColWidths and RowHeights only when FSaveCellExtents is set. Each is written only
		/// when it differs from an ancestor's, or, with no ancestor, when per-cell values exist.
		/// </summary>
		protected internal override void DefineProperties(TFiler Filer)
		{
			TFilerFrame Frame;
			Frame.Filer = Filer;
			base.DefineProperties(Frame.Filer);
			if (FSaveCellExtents)
			{
				Frame.Filer.DefineProperty("ColWidths", new TReaderProc(ReadColWidths), new TWriterProc(WriteColWidths), HasColWidths(this, ref Frame));
				Frame.Filer.DefineProperty("RowHeights", new TReaderProc(ReadRowHeights), new TWriterProc(WriteRowHeights), HasRowHeights(this, ref Frame));
			}
		}
		
		protected internal void MoveColRow(int ACol, int ARow, bool MoveAnchor, bool Show)
		{
			MoveCurrent(ACol, ARow, MoveAnchor, Show);
		}
		
		protected internal virtual bool SelectCell(int ACol, int ARow)
		{
			return true;
		}
		
		protected internal virtual void SizeChanged(int OldColCount, int OldRowCount)
		{
		}
		
		/// <summary>
		/// True while a sizing drag is active, or when the point lies on a divider that could start
		/// one.
		/// </summary>
		protected internal bool Sizing(int X, int Y)
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			TGridState State = FGridState;
			int Index = 0, Pos = 0, Ofs = 0;
			if (State == TGridState.gsNormal)
			{
				CalcDrawInfo(ref DrawInfo);
				CalcSizingState(X, Y, ref State, ref Index, ref Pos, ref Ofs, ref DrawInfo);
			}
			return State != TGridState.gsNormal;
		}
		
		/// <summary>
		/// Scrolls the window pixels by a pixel delta using fresh geometry.
		/// </summary>
		protected internal void ScrollData(int DX, int DY)
		{
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			CalcDrawInfo(ref DrawInfo);
			ScrollDataInfo(DX, DY, ref DrawInfo);
		}
		
		protected internal void InvalidateCell(int ACol, int ARow)
		{
			TRect Rect = default(TRect);
			Rect.Top = ARow;
			Rect.Left = ACol;
			Rect.Bottom = ARow;
			Rect.Right = ACol;
			InvalidateGridRect(Rect);
		}
		
		/// <summary>
		/// Repaints column ACol from row 0 through VisibleRowCount + 1; the screen conversion clips
		/// what is not shown.
		/// </summary>
		protected internal void InvalidateCol(int ACol)
		{
			if (HandleAllocated())
			{
				TRect Rect = default(TRect);
				Rect.Top = 0;
				Rect.Left = ACol;
				Rect.Bottom = VisibleRowCount + 1;
				Rect.Right = ACol;
				InvalidateGridRect(Rect);
			}
		}
		
		/// <summary>
		/// Repaints row ARow from column 0 through VisibleColCount + 1, clipped the same way.
		/// </summary>
		protected internal void InvalidateRow(int ARow)
		{
			if (HandleAllocated())
			{
				TRect Rect = default(TRect);
				Rect.Top = ARow;
				Rect.Left = 0;
				Rect.Bottom = ARow;
				Rect.Right = VisibleColCount + 1;
				InvalidateGridRect(Rect);
			}
		}
		
		protected internal virtual void TopLeftChanged()
		{
			// After a scroll, the open editor is moved to follow the current cell.
			if (FEditorMode && FInplaceEdit != null) FInplaceEdit.UpdateLoc(CellRect(Col, Row));
		}
		
		/// <summary>
		/// Moves the anchor one cell in each requested direction, staying inside the scrolling
		/// cells. MoveAnchor scrolls the new anchor into view, so each 60 ms tick scrolls by at
		/// most one cell per axis.
		/// </summary>
		protected internal virtual void TimedScroll(TGridScrollDirection Direction)
		{
			TGridCoord MaxAnchor = default(TGridCoord);
			TGridCoord NewAnchor = FAnchor;
			MaxAnchor.X = ColCount - 1;
			MaxAnchor.Y = RowCount - 1;
			if ((Direction & TGridScrollDirection.sdLeft) != 0 && FAnchor.X > FixedCols) NewAnchor.X = NewAnchor.X - 1;
			if ((Direction & TGridScrollDirection.sdRight) != 0 && FAnchor.X < MaxAnchor.X) NewAnchor.X = NewAnchor.X + 1;
			if ((Direction & TGridScrollDirection.sdUp) != 0 && FAnchor.Y > FixedRows) NewAnchor.Y = NewAnchor.Y - 1;
			if ((Direction & TGridScrollDirection.sdDown) != 0 && FAnchor.Y < MaxAnchor.Y) NewAnchor.Y = NewAnchor.Y + 1;
			if (FAnchor.X != NewAnchor.X || FAnchor.Y != NewAnchor.Y) MoveAnchor(NewAnchor);
		}
		
		/// <summary>
		/// Paints the grid. It sets right-to-left mapping if needed, draws grid lines in four
		/// regions (corner, fixed row band, fixed column band and body), draws cells in the same
		/// four regions, adds the row-select focus rectangle, and fills the space right of and
		/// below the last cell with the background colour.
		/// </summary>
		protected internal override void Paint()
		{
			if (UseRightToLeftAlignment()) ChangeGridOrientation(true);
			TPaintFrame Frame = default(TPaintFrame);
			int I;
			TColor LineColor;
			CalcDrawInfo(ref Frame.DrawInfo);
			TRect FocRect = default(TRect), AFocRect;
			if (Frame.DrawInfo.Horz.EffectiveLineWidth > 0 || Frame.DrawInfo.Vert.EffectiveLineWidth > 0)
			{
				LineColor = ColorSilver;
				// The stroke arrays are sized for the larger of the two visible line counts plus
				// 3, each stroke being two points. For example, 10 visible columns and 20 visible
				// rows with one fixed of each give a maximum of 20, plus 3, so 23.
				Frame.MaxStroke = Elrevia.Vcl.Math.Unit.Max(Frame.DrawInfo.Horz.LastFullVisibleCell - LeftCol + FixedCols, Frame.DrawInfo.Vert.LastFullVisibleCell - TopRow + FixedRows) + 3;
				Frame.PointsList = new TPoint[Frame.MaxStroke * 2];
				Frame.StrokeList = new uint[Frame.MaxStroke];
				for (I = 0; I <= Frame.MaxStroke - 1; I++) Frame.StrokeList[I] = 2;
				// On a background with ColorSilver's value, lines would vanish, so they are drawn
				// in gray instead.
				if (Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color) == 0xC0C0C0) LineColor = ColorGray;
				// Fixed regions draw enabled lines in black and disabled ones in the fixed colour.
				// The body uses LineColor and the background colour in the same way.
				DrawLines(ref Frame, this, (Options & TGridOptions.goFixedHorzLine) != 0, (Options & TGridOptions.goFixedVertLine) != 0, 0, 0,
					new int[] { 0, 0, Frame.DrawInfo.Horz.FixedBoundary, Frame.DrawInfo.Vert.FixedBoundary }, ColorBlack, FixedColor);
				DrawLines(ref Frame, this, (Options & TGridOptions.goFixedHorzLine) != 0, (Options & TGridOptions.goFixedVertLine) != 0, LeftCol, 0,
					new int[] { Frame.DrawInfo.Horz.FixedBoundary, 0, Frame.DrawInfo.Horz.GridBoundary, Frame.DrawInfo.Vert.FixedBoundary }, ColorBlack, FixedColor);
				DrawLines(ref Frame, this, (Options & TGridOptions.goFixedHorzLine) != 0, (Options & TGridOptions.goFixedVertLine) != 0, 0, TopRow,
					new int[] { 0, Frame.DrawInfo.Vert.FixedBoundary, Frame.DrawInfo.Horz.FixedBoundary, Frame.DrawInfo.Vert.GridBoundary }, ColorBlack, FixedColor);
				DrawLines(ref Frame, this, (Options & TGridOptions.goHorzLine) != 0, (Options & TGridOptions.goVertLine) != 0, LeftCol, TopRow,
					new int[] { Frame.DrawInfo.Horz.FixedBoundary, Frame.DrawInfo.Vert.FixedBoundary, Frame.DrawInfo.Horz.GridBoundary, Frame.DrawInfo.Vert.GridBoundary }, LineColor, Color);
				Frame.StrokeList = new uint[0];
				Frame.PointsList = new TPoint[0];
			}
			Frame.Sel = Selection;
			Frame.FrameFlags1 = 0;
			Frame.FrameFlags2 = 0;
			// FrameFlags1 holds the right and bottom edges and FrameFlags2 the left and top edges,
			// each present only when the matching fixed-line option is set; DrawCells applies both
			// to fixed cells.
			if ((Options & TGridOptions.goFixedVertLine) != 0)
			{
				Frame.FrameFlags1 = BF_RIGHT;
				Frame.FrameFlags2 = BF_LEFT;
			}
			if ((Options & TGridOptions.goFixedHorzLine) != 0)
			{
				Frame.FrameFlags1 = Frame.FrameFlags1 | BF_BOTTOM;
				Frame.FrameFlags2 = Frame.FrameFlags2 | BF_TOP;
			}
			DrawCells(ref Frame, this, 0, 0, 0, 0, Frame.DrawInfo.Horz.FixedBoundary, Frame.DrawInfo.Vert.FixedBoundary, FixedColor, TGridDrawState.gdFixed);
			// The scrolling columns start FColOffset pixels further left, which is how a
			// single-column grid scrolls by pixels.
			DrawCells(ref Frame, this, LeftCol, 0, Frame.DrawInfo.Horz.FixedBoundary - FColOffset, 0, Frame.DrawInfo.Horz.GridBoundary, Frame.DrawInfo.Vert.FixedBoundary, FixedColor, TGridDrawState.gdFixed);
			DrawCells(ref Frame, this, 0, TopRow, 0, Frame.DrawInfo.Vert.FixedBoundary, Frame.DrawInfo.Horz.FixedBoundary, Frame.DrawInfo.Vert.GridBoundary, FixedColor, TGridDrawState.gdFixed);
			DrawCells(ref Frame, this, LeftCol, TopRow, Frame.DrawInfo.Horz.FixedBoundary - FColOffset, Frame.DrawInfo.Vert.FixedBoundary, Frame.DrawInfo.Horz.GridBoundary, Frame.DrawInfo.Vert.GridBoundary, Color, default(TGridDrawState));
			// With row select, one focus rectangle is drawn around the whole selection at run time
			// when the grid is focused and default drawing is on.
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentDesigning) == 0 && (Options & TGridOptions.goRowSelect) != 0 && DefaultDrawing && Focused())
			{
				GridRectToScreenRect(GetSelection(), ref FocRect, false);
				if (!UseRightToLeftAlignment()) Canvas.DrawFocusRect(FocRect);
				else
				{
					AFocRect = FocRect;
					// Left and right are swapped because the canvas is mirrored at this point.
					AFocRect.Left = FocRect.Right;
					AFocRect.Right = FocRect.Left;
					Elrevia.Vcl.Windows.Unit.DrawFocusRect(Canvas.Handle, ref AFocRect);
				}
			}
			if (Frame.DrawInfo.Horz.GridBoundary < Frame.DrawInfo.Horz.GridExtent)
			{
				Canvas.Brush.Color = Color;
				Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(Frame.DrawInfo.Horz.GridBoundary, 0, Frame.DrawInfo.Horz.GridExtent, Frame.DrawInfo.Vert.GridBoundary));
			}
			if (Frame.DrawInfo.Vert.GridBoundary < Frame.DrawInfo.Vert.GridExtent)
			{
				Canvas.Brush.Color = Color;
				Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, Frame.DrawInfo.Vert.GridBoundary, Frame.DrawInfo.Horz.GridExtent, Frame.DrawInfo.Vert.GridExtent));
			}
			if (UseRightToLeftAlignment()) ChangeGridOrientation(false);
		}
		
		/// <summary>
		/// Column widths feed the scroll ranges and the editor's position, so both are refreshed.
		/// </summary>
		protected internal virtual void ColWidthsChanged()
		{
			UpdateScrollRange();
			UpdateEdit();
		}
		
		protected internal virtual void RowHeightsChanged()
		{
			UpdateScrollRange();
			UpdateEdit();
		}
		
		/// <summary>
		/// Moves the column to the end and then drops the last column, so the extent arrays lose
		/// the deleted column's slot when ChangeSize resizes them.
		/// </summary>
		protected internal virtual void DeleteColumn(int ACol)
		{
			MoveColumn(ACol, ColCount - 1);
			ColCount -= 1;
		}
		
		protected internal virtual void DeleteRow(int ARow)
		{
			MoveRow(ARow, RowCount - 1);
			RowCount -= 1;
		}
		
		/// <summary>
		/// Marks the form as modified in the designer after a sizing or drag gesture, but only
		/// while designing, with a window, and not during a component update.
		/// </summary>
		protected internal void UpdateDesigner()
		{
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentDesigning) != 0 && HandleAllocated() && ((int)TComponentHelper.get_ComponentState(this) & ComponentUpdating) == 0)
			{
				TCustomForm ParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
				if (ParentForm != null && ParentForm.Designer != null) ParentForm.Designer.Modified();
			}
		}
		
		/// <summary>
		/// Drag hooks: each returns true to allow the step, and may change the origin or
		/// destination through its ref parameters.
		/// </summary>
		protected internal virtual bool BeginColumnDrag(ref int Origin, ref int Destination, [In] TPoint MousePt)
		{
			return true;
		}
		
		protected internal virtual bool BeginRowDrag(ref int Origin, ref int Destination, [In] TPoint MousePt)
		{
			return true;
		}
		
		protected internal virtual bool CheckColumnDrag(ref int Origin, ref int Destination, [In] TPoint MousePt)
		{
			return true;
		}
		
		protected internal virtual bool CheckRowDrag(ref int Origin, ref int Destination, [In] TPoint MousePt)
		{
			return true;
		}
		
		protected internal virtual bool EndColumnDrag(ref int Origin, ref int Destination, [In] TPoint MousePt)
		{
			return true;
		}
		
		protected internal virtual bool EndRowDrag(ref int Origin, ref int Destination, [In] TPoint MousePt)
		{
			return true;
		}
		
		#endregion
		
		#region Properties
		
		protected internal Elrevia.Vcl.Forms.TBorderStyle BorderStyle
		{
			get { return FBorderStyle; }
			set { SetBorderStyle(value); }
		}
		
		protected internal int Col
		{
			get { return FCurrent.X; }
			set { SetCol(value); }
		}
		
		[SpecialName]
		protected internal TColor get_Color()
		{
			return base.Color;
		}
		
		[SpecialName]
		protected internal void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		
		protected internal bool stored_Color()
		{
			return base.stored_Color();
		}
		
		protected internal int ColCount
		{
			get { return FColCount; }
			set { SetColCount(value); }
		}
		
		/// <summary>
		/// Exposed as ColWidths: reads fall back to DefaultColWidth, and writes allocate per-column
		/// storage.
		/// </summary>
		[IndexerName("ColWidths")]
		protected internal int this[int Index]
		{
			get { return GetColWidths(Index); }
			set { SetColWidths(Index, value); }
		}
		
		protected internal int DefaultColWidth
		{
			get { return FDefaultColWidth; }
			set { SetDefaultColWidth(value); }
		}
		
		protected internal bool DefaultDrawing
		{
			get { return FDefaultDrawing; }
			set { FDefaultDrawing = value; }
		}
		
		protected internal int DefaultRowHeight
		{
			get { return FDefaultRowHeight; }
			set { SetDefaultRowHeight(value); }
		}
		
		protected internal bool EditorMode
		{
			get { return FEditorMode; }
			set { SetEditorMode(value); }
		}
		
		protected internal TColor FixedColor
		{
			get { return FFixedColor; }
			set { SetFixedColor(value); }
		}
		
		protected internal int FixedCols
		{
			get { return FFixedCols; }
			set { SetFixedCols(value); }
		}
		
		protected internal int FixedRows
		{
			get { return FFixedRows; }
			set { SetFixedRows(value); }
		}
		
		protected internal int GridHeight
		{
			get { return GetGridHeight(); }
		}
		
		protected internal int GridLineWidth
		{
			get { return FGridLineWidth; }
			set { SetGridLineWidth(value); }
		}
		
		protected internal int GridWidth
		{
			get { return GetGridWidth(); }
		}
		
		protected internal TPoint HitTest
		{
			get { return FHitTest; }
		}
		
		protected internal TInplaceEdit InplaceEditor
		{
			get { return FInplaceEdit; }
		}
		
		protected internal int LeftCol
		{
			get { return FTopLeft.X; }
			set { SetLeftCol(value); }
		}
		
		protected internal TGridOptions Options
		{
			get { return FOptions; }
			set { SetOptions(value); }
		}
		
		protected internal bool ParentColor
		{
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}
		
		protected internal int Row
		{
			get { return FCurrent.Y; }
			set { SetRow(value); }
		}
		
		protected internal int RowCount
		{
			get { return FRowCount; }
			set { SetRowCount(value); }
		}
		
		[SpecialName]
		protected internal int get_RowHeights(int Index)
		{
			return GetRowHeights(Index);
		}
		
		[SpecialName]
		protected internal void set_RowHeights(int Index, int Value)
		{
			SetRowHeights(Index, Value);
		}
		
		protected internal TScrollStyle ScrollBars
		{
			get { return FScrollBars; }
			set { SetScrollBars(value); }
		}
		
		protected internal TRect Selection
		{
			get { return GetSelection(); }
			set { SetSelection(value); }
		}
		
		[SpecialName]
		protected internal bool get_TabStops(int Index)
		{
			return GetTabStops(Index);
		}
		
		[SpecialName]
		protected internal void set_TabStops(int Index, bool Value)
		{
			SetTabStops(Index, Value);
		}
		
		protected internal int TopRow
		{
			get { return FTopLeft.Y; }
			set { SetTopRow(value); }
		}
		
		protected internal int VisibleColCount
		{
			get { return GetVisibleColCount(); }
		}
		
		protected internal int VisibleRowCount
		{
			get { return GetVisibleRowCount(); }
		}
		
		/// <summary>
		/// Redeclares TabStop so these attributes apply to it; reads and writes go straight to the
		/// base property.
		/// </summary>
		[DefaultValue((short)(-1))][Browsable(true)]
		public Boolean TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		
		#endregion
		
		#region Inner Types
		
		/// <summary>
		/// Frame structs bundle locals that the static helpers below read and update through ref
		/// parameters.
		/// </summary>
		private struct TChangeSizeFrame
		{
			public TGridDrawInfo OldDrawInfo;
			public int OldColCount;
			public int OldRowCount;
		}
		
		private struct TScrollPosFrame
		{
			public int ColWidth;
			public int GridSpace;
		}
		
		private struct TScrollBarFrame
		{
			public uint Pos;
			public uint ScrollCode;
			public uint ScrollBar;
			public int RTLFactor;
			public TGridDrawInfo DrawInfo;
			public TGridCoord MaxTopLeft;
		}
		
		private struct TLineFrame
		{
			public bool IncludeLine;
		}
		
		/// <summary>
		/// Updated makes DoUpdate flush painting at most once per range update; OldTopLeft lets
		/// UpdateScrollRange detect a clamp afterwards.
		/// </summary>
		private struct TScrollRangeFrame
		{
			public TGridDrawInfo DrawInfo;
			public TGridCoord OldTopLeft;
			public TScrollStyle OldScrollBars;
			public bool Updated;
			public TGridCoord MaxTopLeft;
		}
		
		private struct TSizingFrame
		{
			public int X;
		}
		
		private struct TPageFrame
		{
			public TGridDrawInfo DrawInfo;
			public int PageWidth;
			public int PageHeight;
		}
		
		private struct TAdjustFrame
		{
			public int Amount;
			public int Index;
		}
		
		private struct TFilerFrame
		{
			public TFiler Filer;
		}
		
		private struct TPaintFrame
		{
			public TGridDrawInfo DrawInfo;
			public int MaxStroke;
			public TPoint[] PointsList;
			public uint[] StrokeList;
			public TRect Sel;
			public uint FrameFlags1;
			public uint FrameFlags2;
		}
		
		private struct TLinesFrame
		{
			public TColor OffColor;
			public TColor OnColor;
			public int[] CellBounds;
		}
		
		#endregion
		
		#region Other PRIVATE Members
		
		/// <summary>
		/// Shared by row and column insertion and deletion. It rejects deleting past the end: for
		/// example, count 10, deleting 2 at index 9 gives 8 &lt; 9 and throws. The pixel shift is
		/// the sum of the removed extents, or Amount * DefaultExtent for insertion. The current
		/// index moves with the cells: inserting 3 at 4 turns 6 into 9, while deleting 2 at 4 turns
		/// 5 into 4 and 7 into 5.
		/// </summary>
		private static int DoSizeAdjust(ref TAdjustFrame Frame, ref int Count, ref int[] Extents, int DefaultExtent, ref int Current)
		{
			int I, Amount;
			int NewCount = Count + Frame.Amount;
			if (NewCount < Frame.Index) Unit.InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:STooManyDeleted"));
			if (Frame.Amount < 0 && Extents != null)
			{
				Amount = 0;
				for (I = Frame.Index; I <= Frame.Index - Frame.Amount - 1; I++) Amount += Extents[I];
			}
			else Amount = Frame.Amount * DefaultExtent;
			if (Extents != null) Unit.ModifyExtents(ref Extents, Frame.Index, Frame.Amount, DefaultExtent);
			Count = NewCount;
			if (Current >= Frame.Index)
			{
				if (Frame.Amount < 0 && Current < Frame.Index - Frame.Amount) Current = Frame.Index; else Current = Current + Frame.Amount;
			}
			return Amount;
		}
		
		/// <summary>
		/// Decides whether ColWidths is written: against an ancestor only when the arrays differ,
		/// and without one only when per-column widths exist.
		/// </summary>
		private static bool HasColWidths(TCustomGrid Grid, ref TFilerFrame Frame)
		{
			if (Frame.Filer.Ancestor != null) return !Unit.CompareExtents((Frame.Filer.Ancestor as TCustomGrid).FColWidths, Grid.FColWidths);
			else return (Grid.FColWidths != null ? Grid.FColWidths.Length : 0) != 0;
		}
		
		private static bool HasRowHeights(TCustomGrid Grid, ref TFilerFrame Frame)
		{
			if (Frame.Filer.Ancestor != null) return !Unit.CompareExtents((Frame.Filer.Ancestor as TCustomGrid).FRowHeights, Grid.FRowHeights);
			else return (Grid.FRowHeights != null ? Grid.FRowHeights.Length : 0) != 0;
		}
		
		/// <summary>
		/// Draws the lines of one region, skipping regions with zero width or height. When
		/// horizontal lines are turned off they are drawn first, in the off colour, so the vertical
		/// lines are drawn over them at crossings.
		/// </summary>
		private static void DrawLines(ref TPaintFrame Frame, TCustomGrid Grid, bool DoHorz, bool DoVert, int Col, int Row, int[] CellBounds, TColor OnColor, TColor OffColor)
		{
			TLinesFrame Lines;
			Lines.OffColor = OffColor;
			Lines.OnColor = OnColor;
			Lines.CellBounds = CellBounds;
			if (Lines.CellBounds[0] != Lines.CellBounds[2] && Lines.CellBounds[1] != Lines.CellBounds[3])
			{
				if (!DoHorz)
				{
					DrawAxisLines(ref Frame, ref Lines, Grid, Frame.DrawInfo.Vert, Row, 1, DoHorz);
					DrawAxisLines(ref Frame, ref Lines, Grid, Frame.DrawInfo.Horz, Col, 0, DoVert);
				}
				else
				{
					DrawAxisLines(ref Frame, ref Lines, Grid, Frame.DrawInfo.Horz, Col, 0, DoVert);
					DrawAxisLines(ref Frame, ref Lines, Grid, Frame.DrawInfo.Vert, Row, 1, DoHorz);
				}
			}
		}
		
		/// <summary>
		/// Collects one set of lines into point pairs and draws them in a single PolyPolyline call.
		/// MajorIndex 0 means vertical lines placed along x, and 1 means horizontal lines along y.
		/// Zero-width cells are stepped over so their lines coincide. Collection stops past the
		/// region end, at the last fully visible cell, or when the point array is full. Wider pens
		/// are created with ExtCreatePen.
		/// </summary>
		private static void DrawAxisLines(ref TPaintFrame Frame, ref TLinesFrame Lines, TCustomGrid Grid, TGridAxisDrawInfo AxisInfo, int Cell, int MajorIndex, bool UseOnColor)
		{
			int LineIncr, Index, Line;
			TCanvas DrawCanvas = Grid.Canvas;
			if (AxisInfo.EffectiveLineWidth != 0)
			{
				DrawCanvas.Pen.Width = Grid.GridLineWidth;
				if (UseOnColor) DrawCanvas.Pen.Color = Lines.OnColor; else DrawCanvas.Pen.Color = Lines.OffColor;
				Elrevia.Vcl.Windows.tagLOGBRUSH LogBrush;
				if (DrawCanvas.Pen.Width > 1)
				{
					LogBrush.lbStyle = BS_SOLID;
					LogBrush.lbColor = (uint)DrawCanvas.Pen.Color;
					LogBrush.lbHatch = 0;
					DrawCanvas.Pen.Handle = Elrevia.Vcl.Windows.Unit.ExtCreatePen(ExtPenStyle, (uint)DrawCanvas.Pen.Width, ref LogBrush, 0, IntPtr.Zero);
				}
				TPoint[] Points = Frame.PointsList;
				// The first line sits after the first cell, centred on the line width. For
				// example, bound 65, a cell of 64 and a 1-pixel line (1 >> 1 = 0) put it at 129.
				Line = Lines.CellBounds[MajorIndex] + (AxisInfo.EffectiveLineWidth >> 1) + AxisInfo.GetExtent(Cell);
				if (Grid.UseRightToLeftAlignment() && MajorIndex == 0) Line++;
				int StartMinor = Lines.CellBounds[MajorIndex ^ 1];
				int StopMinor = Lines.CellBounds[2 + (MajorIndex ^ 1)];
				int StopMajor = Lines.CellBounds[2 + MajorIndex] + AxisInfo.EffectiveLineWidth;
				int MaxIndex = Frame.MaxStroke * 2;
				Index = 0;
				do
				{
					if (MajorIndex != 0)
					{
						Points[Index].Y = Line;
						Points[Index].X = StartMinor;
					}
					else
					{
						Points[Index].X = Line;
						Points[Index].Y = StartMinor;
					}
					Index++;
					if (MajorIndex != 0)
					{
						Points[Index].Y = Line;
						Points[Index].X = StopMinor;
					}
					else
					{
						Points[Index].X = Line;
						Points[Index].Y = StopMinor;
					}
					Index++;
					do
					{
						Cell++;
						LineIncr = AxisInfo.GetExtent(Cell) + AxisInfo.EffectiveLineWidth;
					} while (LineIncr <= 0 && Cell <= AxisInfo.LastFullVisibleCell);
					Line += LineIncr;
				} while (Line <= StopMajor && Cell <= AxisInfo.LastFullVisibleCell && Index <= MaxIndex);
				Elrevia.Vcl.Windows.Unit.PolyPolyline(Grid.Canvas.Handle, Points, Frame.StrokeList, (uint)(Index >> 1));
			}
		}
		
		/// <summary>
		/// Walks rows and then columns from the given start until the stop pixel or the cell count
		/// is reached. Zero-width cells and cells outside the clip region are skipped. Each drawn
		/// cell gets a state made of the fixed flag plus focused and selected. The focused cell is
		/// left to the open editor. With default drawing, the background is filled before DrawCell,
		/// and fixed cells get a raised edge and the current cell a focus rectangle afterwards.
		/// </summary>
		private static void DrawCells(ref TPaintFrame Frame, TCustomGrid Grid, int ACol, int ARow, int StartX, int StartY, int StopX, int StopY, TColor AColor, TGridDrawState IncludeDrawState)
		{
			TRect Where = default(TRect);
			int CurCol;
			TGridDrawState DrawState;
			int CurRow = ARow;
			Where.Top = StartY;
			for (; Where.Top < StopY && CurRow < Grid.RowCount; CurRow++)
			{
				CurCol = ACol;
				Where.Left = StartX;
				Where.Bottom = Where.Top + Grid.get_RowHeights(CurRow);
				for (; Where.Left < StopX && CurCol < Grid.ColCount; CurCol++)
				{
					Where.Right = Where.Left + Grid[CurCol];
					if (Where.Right > Where.Left && Elrevia.Vcl.Windows.Unit.RectVisible(Grid.Canvas.Handle, ref Where))
					{
						DrawState = IncludeDrawState;
						TRect FocRect, FrameRect;
						bool IsFocused = Grid.IsActiveControl();
						if (IsFocused && CurRow == Grid.Row && CurCol == Grid.Col) DrawState |= TGridDrawState.gdFocused;
						if (Unit.PointInGridRect(CurCol, CurRow, Frame.Sel)) DrawState |= TGridDrawState.gdSelected;
						if ((DrawState & TGridDrawState.gdFocused) == 0 || (Grid.Options & TGridOptions.goEditing) == 0 || !Grid.FEditorMode || ((int)TComponentHelper.get_ComponentState(Grid) & ComponentDesigning) != 0)
						{
							if (Grid.DefaultDrawing || ((int)TComponentHelper.get_ComponentState(Grid) & ComponentDesigning) != 0)
							{
								TCanvas DrawCanvas = Grid.Canvas;
								DrawCanvas.Font = Grid.Font;
								// Selected cells get highlight colours, except the focused one
								// unless goDrawFocusSelected or row select is set.
								if ((DrawState & TGridDrawState.gdSelected) != 0 && ((DrawState & TGridDrawState.gdFocused) == 0 || (Grid.Options & (TGridOptions.goDrawFocusSelected | TGridOptions.goRowSelect)) != 0))
								{
									DrawCanvas.Brush.Color = ColorHighlight;
									DrawCanvas.Font.Color = ColorHighlightText;
								}
								else DrawCanvas.Brush.Color = AColor;
								DrawCanvas.FillRect(Where);
							}
							Grid.DrawCell(CurCol, CurRow, Where, DrawState);
							if (Grid.DefaultDrawing && (DrawState & TGridDrawState.gdFixed) != 0 && Grid.Ctl3D && (Frame.FrameFlags1 | Frame.FrameFlags2) != 0)
							{
								FrameRect = Where;
								// The edge rectangle grows over the grid line on the side that has
								// no edge flag.
								if ((Frame.FrameFlags1 & BF_RIGHT) == 0) FrameRect.Right = FrameRect.Right + Frame.DrawInfo.Horz.EffectiveLineWidth;
								else if ((Frame.FrameFlags1 & BF_BOTTOM) == 0) FrameRect.Bottom = FrameRect.Bottom + Frame.DrawInfo.Vert.EffectiveLineWidth;
								Elrevia.Vcl.Windows.Unit.DrawEdge(Grid.Canvas.Handle, ref FrameRect, BDR_RAISEDINNER, Frame.FrameFlags1);
								Elrevia.Vcl.Windows.Unit.DrawEdge(Grid.Canvas.Handle, ref FrameRect, BDR_RAISEDINNER, Frame.FrameFlags2);
							}
							// No cell focus rectangle with row select (Paint draws one around the
							// row), or when the editor is always shown.
							if (Grid.DefaultDrawing && ((int)TComponentHelper.get_ComponentState(Grid) & ComponentDesigning) == 0 && (DrawState & TGridDrawState.gdFocused) != 0
								&& (Grid.Options & (TGridOptions.goEditing | TGridOptions.goAlwaysShowEditor)) != (TGridOptions.goEditing | TGridOptions.goAlwaysShowEditor)
								&& (Grid.Options & TGridOptions.goRowSelect) == 0)
							{
								if (!Grid.UseRightToLeftAlignment()) Elrevia.Vcl.Windows.Unit.DrawFocusRect(Grid.Canvas.Handle, ref Where);
								else
								{
									FocRect = Where;
									FocRect.Left = Where.Right;
									FocRect.Right = Where.Left;
									Elrevia.Vcl.Windows.Unit.DrawFocusRect(Grid.Canvas.Handle, ref FocRect);
								}
							}
						}
					}
					Where.Left = Where.Right + Frame.DrawInfo.Horz.EffectiveLineWidth;
				}
				Where.Top = Where.Bottom + Frame.DrawInfo.Vert.EffectiveLineWidth;
			}
		}
		
		/// <summary>
		/// Finds which cell of one axis covers pixel N. It searches the fixed cells from 0 or the
		/// scrolling cells from FixedBoundary, adding extent plus line width until passing N; -1
		/// past the last cell. For example, FixedBoundary 65, FirstGridCell 3, widths of 64 and
		/// 1-pixel lines: N = 100 is under 130, so the result is 3. A pixel on a grid line belongs
		/// to the cell before it.
		/// </summary>
		private static int CalcAxisCoord(TGridAxisDrawInfo AxisInfo, int N)
		{
			int I, Start, Stop, Line;
			int Result;
			if (N < AxisInfo.FixedBoundary)
			{
				Start = 0;
				Stop = AxisInfo.FixedCellCount - 1;
				Line = 0;
			}
			else
			{
				Start = AxisInfo.FirstGridCell;
				Stop = AxisInfo.GridCellCount - 1;
				Line = AxisInfo.FixedBoundary;
			}
			Result = -1;
			for (I = Start; I <= Stop; I++)
			{
				Line += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
				if (N < Line)
				{
					Result = I;
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Mirrors N into a left-to-right offset, then searches with the same accumulate-until-past
		/// loop, with the fixed section's running edge starting at ClientWidth.
		/// </summary>
		private static int CalcAxisCoordRightToLeft(TCustomGrid Grid, TGridAxisDrawInfo AxisInfo, int N)
		{
			N = Grid.ClientWidth - N;
			int I, Start, Stop, Line;
			int Result;
			if (N < AxisInfo.FixedBoundary)
			{
				Start = 0;
				Stop = AxisInfo.FixedCellCount - 1;
				Line = Grid.ClientWidth;
			}
			else
			{
				Start = AxisInfo.FirstGridCell;
				Stop = AxisInfo.GridCellCount - 1;
				Line = AxisInfo.FixedBoundary;
			}
			Result = -1;
			for (I = Start; I <= Stop; I++)
			{
				Line += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
				if (N < Line)
				{
					Result = I;
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Lays out the scrolling cells within UseExtent. Cells are added until the boundary passes
		/// the extent plus one line width, at which point GridBoundary is capped at the extent. For
		/// example, extent 300, fixed 65 and cells of 64 with 1-pixel lines give 130, 195, 260,
		/// then 325 &gt; 301: GridBoundary 300, FullVisBoundary 260, three fully visible cells.
		/// </summary>
		private static void CalcAxisBoundaries(ref TGridAxisDrawInfo AxisInfo, int UseExtent)
		{
			AxisInfo.GridExtent = UseExtent;
			AxisInfo.GridBoundary = AxisInfo.FixedBoundary;
			AxisInfo.FullVisBoundary = AxisInfo.FixedBoundary;
			AxisInfo.LastFullVisibleCell = AxisInfo.FirstGridCell;
			for (int I = AxisInfo.FirstGridCell; I <= AxisInfo.GridCellCount - 1; I++)
			{
				AxisInfo.GridBoundary = AxisInfo.GridBoundary + (AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth);
				if (AxisInfo.GridBoundary > AxisInfo.GridExtent + AxisInfo.EffectiveLineWidth)
				{
					AxisInfo.GridBoundary = AxisInfo.GridExtent;
					break;
				}
				AxisInfo.LastFullVisibleCell = I;
				AxisInfo.FullVisBoundary = AxisInfo.GridBoundary;
			}
		}
		
		private static void CalcFixedAxis(TCustomGrid Grid, ref TGridAxisDrawInfo Axis, TGridOptions LineOptions, int FixedCount, int FirstCell, int CellCount, TGetExtentsFunc GetExtentFunc)
		{
			if ((LineOptions & Grid.Options) == 0) Axis.EffectiveLineWidth = 0; else Axis.EffectiveLineWidth = Grid.GridLineWidth;
			Axis.FixedBoundary = 0;
			for (int I = 0; I <= FixedCount - 1; I++) Axis.FixedBoundary = Axis.FixedBoundary + (GetExtentFunc(I) + Axis.EffectiveLineWidth);
			Axis.FixedCellCount = FixedCount;
			Axis.FirstGridCell = FirstCell;
			Axis.GridCellCount = CellCount;
			Axis.GetExtent = GetExtentFunc;
		}
		
		/// <summary>
		/// Walks back from Start, subtracting each positive extent and line from the available
		/// space, and stops once the fixed area is crossed. The result is the lowest cell that
		/// still fits. For example, extent 300, fixed 65 and 65-pixel steps fit three cells, so
		/// Start 10 gives 8. If Start itself has no extent and nothing fits, the stopping index is
		/// returned.
		/// </summary>
		private static int CalcMaxCell(TGridAxisDrawInfo Axis, int Start)
		{
			int I, Extent, Line;
			int Result = Start;
			Line = Axis.GridExtent + Axis.EffectiveLineWidth;
			for (I = Start; I >= Axis.FixedCellCount; I--)
			{
				Extent = Axis.GetExtent(I);
				if (Extent > 0)
				{
					Line -= Extent;
					Line -= Axis.EffectiveLineWidth;
					if (Line < Axis.FixedBoundary)
					{
						if (Result == Start && Axis.GetExtent(Start) <= 0) Result = I;
						break;
					}
					Result = I;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Finds a divider near N. Each divider has a hit zone at least 7 pixels wide, centred on
		/// the line: with 1-pixel lines, Range 7 and Back 3, a cell ending at 129 catches 126..133.
		/// Dividers past GridBoundary are ignored. When the grid fills its extent, the far edge
		/// also counts, with the partly visible cell as the index.
		/// </summary>
		private static void CalcAxisSizingState(ref int Index, ref int SizingOfs, ref int SizingPos, ref TGridState State, TCustomGrid Grid, TGridAxisDrawInfo AxisInfo, int N, TGridState NewState)
		{
			if (NewState == TGridState.gsColSizing && Grid.UseRightToLeftAlignment()) N = Grid.ClientWidth - N;
			int Line = AxisInfo.FixedBoundary;
			int I, Back;
			int Range = AxisInfo.EffectiveLineWidth;
			Back = 0;
			if (Range < 7)
			{
				Range = 7;
				Back = (Range - AxisInfo.EffectiveLineWidth) >> 1;
			}
			for (I = AxisInfo.FirstGridCell; I <= AxisInfo.GridCellCount - 1; I++)
			{
				Line += AxisInfo.GetExtent(I);
				if (Line > AxisInfo.GridBoundary) break;
				if (N >= Line - Back && N <= Line - Back + Range)
				{
					State = NewState;
					SizingPos = Line;
					SizingOfs = Line - N;
					Index = I;
					return;
				}
				Line += AxisInfo.EffectiveLineWidth;
			}
			if (AxisInfo.GridBoundary == AxisInfo.GridExtent && N >= AxisInfo.GridExtent - Back && N <= AxisInfo.GridExtent)
			{
				State = NewState;
				SizingPos = AxisInfo.GridExtent;
				SizingOfs = AxisInfo.GridExtent - N;
				Index = AxisInfo.LastFullVisibleCell + 1;
			}
		}
		
		/// <summary>
		/// Whether X lies past the fixed columns, measured from the right edge in right-to-left
		/// mode.
		/// </summary>
		private static bool XOutsideHorzFixedBoundary(ref TGridDrawInfo FixedInfo, ref TSizingFrame Frame, TCustomGrid Grid)
		{
			if (!Grid.UseRightToLeftAlignment()) return Frame.X > FixedInfo.Horz.FixedBoundary; else return Frame.X < Grid.ClientWidth - FixedInfo.Horz.FixedBoundary;
		}
		
		/// <summary>
		/// Whether X is at or past the fixed-column boundary (mirrored in right-to-left mode);
		/// CalcSizingState uses its negation to keep row sizing inside the fixed columns.
		/// </summary>
		private static bool XOutsideOrEqualHorzFixedBoundary(ref TGridDrawInfo FixedInfo, ref TSizingFrame Frame, TCustomGrid Grid)
		{
			if (!Grid.UseRightToLeftAlignment()) return Frame.X >= FixedInfo.Horz.FixedBoundary; else return Frame.X <= Grid.ClientWidth - FixedInfo.Horz.FixedBoundary;
		}
		
		/// <summary>
		/// Repaints from the smaller of the old and new last visible cells to the bottom-right of
		/// the control. Trick 0 picks column MinCell in row 0, and Trick -1 picks row MinCell in
		/// column 0, so cells that appeared or vanished at the edge are redrawn.
		/// </summary>
		private static void InvalidateAxisEdge(TCustomGrid Grid, TGridAxisDrawInfo OldAxisInfo, TGridAxisDrawInfo NewAxisInfo, int Trick)
		{
			int MinCell = Elrevia.Vcl.Math.Unit.Min(OldAxisInfo.LastFullVisibleCell, NewAxisInfo.LastFullVisibleCell);
			TRect Rect = Grid.CellRect(MinCell & ~Trick, MinCell & Trick);
			Rect.Bottom = Grid.Height;
			Rect.Right = Grid.Width;
			Elrevia.Vcl.Windows.Unit.InvalidateRect(Grid.Handle, ref Rect, (Elrevia.Delphi.LongBool)0);
		}
		
		/// <summary>
		/// Finishes a count change. Existing extent arrays are resized (new slots take defaults),
		/// the current cell is clamped into range, and the anchor is set to it, which collapses any
		/// range selection. The whole grid is repainted for a virtual view or when the scroll
		/// position changed; otherwise only the edges. Scroll ranges are refreshed and SizeChanged
		/// is notified.
		/// </summary>
		private static void DoChange(ref TChangeSizeFrame Frame, TCustomGrid Grid)
		{
			TGridCoord Coord;
			TGridDrawInfo NewDrawInfo = default(TGridDrawInfo);
			if ((Grid.FColWidths != null ? Grid.FColWidths.Length : 0) != 0) Unit.UpdateExtents(ref Grid.FColWidths, Grid.ColCount, Grid.DefaultColWidth);
			if ((Grid.FTabStops != null ? Grid.FTabStops.Length : 0) != 0) Unit.UpdateExtents(ref Grid.FTabStops, Grid.ColCount, 1);
			if ((Grid.FRowHeights != null ? Grid.FRowHeights.Length : 0) != 0) Unit.UpdateExtents(ref Grid.FRowHeights, Grid.RowCount, Grid.DefaultRowHeight);
			Coord = Grid.FCurrent;
			if (Grid.Row >= Grid.RowCount) Coord.Y = Grid.RowCount - 1;
			if (Grid.Col >= Grid.ColCount) Coord.X = Grid.ColCount - 1;
			if (Grid.FCurrent.X != Coord.X || Grid.FCurrent.Y != Coord.Y) Grid.MoveCurrent(Coord.X, Coord.Y, true, true);
			if (Grid.FAnchor.X != Coord.X || Grid.FAnchor.Y != Coord.Y) Grid.MoveAnchor(Coord);
			if (Grid.VirtualView || Grid.LeftCol != Frame.OldDrawInfo.Horz.FirstGridCell || Grid.TopRow != Frame.OldDrawInfo.Vert.FirstGridCell) Grid.InvalidateGrid();
			else if (Grid.HandleAllocated())
			{
				Grid.CalcDrawInfo(ref NewDrawInfo);
				InvalidateAxisEdge(Grid, Frame.OldDrawInfo.Horz, NewDrawInfo.Horz, 0);
				InvalidateAxisEdge(Grid, Frame.OldDrawInfo.Vert, NewDrawInfo.Vert, -1);
			}
			Grid.UpdateScrollRange();
			Grid.SizeChanged(Frame.OldColCount, Frame.OldRowCount);
		}
		
		/// <summary>
		/// Pixel start of cell Line: fixed cells from 0, scrolling cells from FixedBoundary onward
		/// from FirstGridCell. It returns 0 when the start lies past the extent. For example,
		/// FixedBoundary 65, FirstGridCell 3 and 65-pixel steps put cell 5 at 195.
		/// </summary>
		private static int LinePos(TGridAxisDrawInfo AxisInfo, int Line)
		{
			int Result = 0;
			int I, Start;
			if (Line < AxisInfo.FixedCellCount) Start = 0;
			else
			{
				if (Line >= AxisInfo.FirstGridCell) Result = AxisInfo.FixedBoundary;
				Start = AxisInfo.FirstGridCell;
			}
			for (I = Start; I <= Line - 1; I++)
			{
				Result += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
				if (Result > AxisInfo.GridExtent)
				{
					Result = 0;
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Converts one axis of a cell range to pixels. A start scrolled out of view is moved to
		/// the first scrolling cell shown, and a range that is entirely scrolled out gives
		/// EmptyRect and false. An end past the last fully visible cell is clamped to the partly
		/// visible cell after it, if that cell starts on screen. The far edge is capped at the
		/// extent, plus the line width when IncludeLine is set.
		/// </summary>
		private static bool CalcAxisRect(ref TLineFrame Frame, ref TRect ScreenRect, TGridAxisDrawInfo AxisInfo, int Rect1, int Rect2, ref int ScreenRect1, ref int ScreenRect2)
		{
			if (Rect1 >= AxisInfo.FixedCellCount && Rect1 < AxisInfo.FirstGridCell)
			{
				if (Rect2 < AxisInfo.FirstGridCell)
				{
					ScreenRect = Elrevia.Vcl.Types.Unit.EmptyRect;
					return false;
				}
				Rect1 = AxisInfo.FirstGridCell;
			}
			if (Rect2 > AxisInfo.LastFullVisibleCell)
			{
				Rect2 = AxisInfo.LastFullVisibleCell;
				if (Rect2 < AxisInfo.GridCellCount - 1) Rect2++;
				if (LinePos(AxisInfo, Rect2) == 0) Rect2--;
			}
			ScreenRect1 = LinePos(AxisInfo, Rect1);
			ScreenRect2 = LinePos(AxisInfo, Rect2);
			// LinePos returns 0 for an end it cannot place, so the start cell's own extent is used
			// instead.
			if (ScreenRect2 == 0) ScreenRect2 = ScreenRect1 + AxisInfo.GetExtent(Rect1); else ScreenRect2 = ScreenRect2 + AxisInfo.GetExtent(Rect2);
			if (ScreenRect2 > AxisInfo.GridExtent) ScreenRect2 = AxisInfo.GridExtent;
			if (Frame.IncludeLine) ScreenRect2 = ScreenRect2 + AxisInfo.EffectiveLineWidth;
			return true;
		}
		
		private static int MinPos(TCustomGrid Grid, ref TScrollBarFrame Frame)
		{
			if (Frame.ScrollBar == SB_HORZ) return Grid.FixedCols; else return Grid.FixedRows;
		}
		
		private static int MaxPos(ref TScrollBarFrame Frame)
		{
			if (Frame.ScrollBar == SB_HORZ) return Frame.MaxTopLeft.X; else return Frame.MaxTopLeft.Y;
		}
		
		/// <summary>
		/// Page-up step: from the current top-left back to the top-left that would show it at the
		/// bottom, at least 1.
		/// </summary>
		private static int PageUp(ref TScrollBarFrame Frame, TCustomGrid Grid)
		{
			int Result;
			TGridCoord MaxTopLeft = Grid.CalcMaxTopLeft(Grid.FTopLeft, Frame.DrawInfo);
			if (Frame.ScrollBar == SB_HORZ) Result = Grid.FTopLeft.X - MaxTopLeft.X; else Result = Grid.FTopLeft.Y - MaxTopLeft.Y;
			if (Result < 1) Result = 1;
			return Result;
		}
		
		/// <summary>
		/// Page-down step: from the top-left to the last fully visible cell, at least 1.
		/// </summary>
		private static int PageDown(ref TScrollBarFrame Frame, TCustomGrid Grid)
		{
			int Result;
			TGridDrawInfo DrawInfo = default(TGridDrawInfo);
			Grid.CalcDrawInfo(ref DrawInfo);
			if (Frame.ScrollBar == SB_HORZ) Result = DrawInfo.Horz.LastFullVisibleCell - Grid.FTopLeft.X; else Result = DrawInfo.Vert.LastFullVisibleCell - Grid.FTopLeft.Y;
			if (Result < 1) Result = 1;
			return Result;
		}
		
		/// <summary>
		/// Turns a scroll code into a new top-left index. Line steps move 1, page steps use PageUp
		/// and PageDown, and top and bottom jump to the limits. Thumb positions map 0..MaxScrollPos
		/// onto the range from the fixed count to the largest top-left, reversed in right-to-left
		/// mode. Thumb tracking follows the drag only with goThumbTracking. For example, limits
		/// 1..255 map thumb 127 to 255 and thumb 0 to 1.
		/// </summary>
		private static int CalcScrollBar(TCustomGrid Grid, ref TScrollBarFrame Frame, int Value, int ScrollDirection)
		{
			int Result = Value;
			switch (Frame.ScrollCode)
			{
				case SB_LINEUP:
					Result -= ScrollDirection;
					break;
				case SB_LINEDOWN:
					Result += ScrollDirection;
					break;
				case SB_PAGEUP:
					Result -= PageUp(ref Frame, Grid) * ScrollDirection;
					break;
				case SB_PAGEDOWN:
					Result += PageDown(ref Frame, Grid) * ScrollDirection;
					break;
				case SB_THUMBPOSITION:
				case SB_THUMBTRACK:
					if ((Grid.Options & TGridOptions.goThumbTracking) != 0 || Frame.ScrollCode == SB_THUMBPOSITION)
					{
						if (!Grid.UseRightToLeftAlignment() || ScrollDirection == 1) Result = MinPos(Grid, ref Frame) + Elrevia.Vcl.Windows.Unit.MulDiv((int)Frame.Pos, MaxPos(ref Frame) - MinPos(Grid, ref Frame), MaxScrollPos);
						else Result = MaxPos(ref Frame) - Elrevia.Vcl.Windows.Unit.MulDiv((int)Frame.Pos, MaxPos(ref Frame) - MinPos(Grid, ref Frame), MaxScrollPos);
					}
					break;
				case SB_BOTTOM:
					Result = MaxPos(ref Frame);
					break;
				case SB_TOP:
					Result = MinPos(Grid, ref Frame);
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Scrolls a single-column grid by pixels. Line steps are the width of "0" in the canvas
		/// font, and page steps are the space right of the fixed columns. The offset is kept
		/// between 0 and ColWidth - ClientSpace. A change scrolls the pixels, repaints a grid
		/// rectangle built from EmptyRect with Bottom set to FixedRows, flushes painting and
		/// resyncs the thumb.
		/// </summary>
		private static void ModifyPixelScrollBar(ref TScrollBarFrame Frame, TCustomGrid Grid, uint Code, uint Pos)
		{
			int NewOffset = Grid.FColOffset;
			int OldOffset;
			int ColWidth = Grid[Frame.DrawInfo.Horz.FirstGridCell];
			int ClientSpace = Grid.ClientWidth - Frame.DrawInfo.Horz.FixedBoundary;
			switch (Code)
			{
				case SB_LINEUP:
					NewOffset -= Grid.Canvas.TextWidth("0") * Frame.RTLFactor;
					break;
				case SB_LINEDOWN:
					NewOffset += Grid.Canvas.TextWidth("0") * Frame.RTLFactor;
					break;
				case SB_PAGEUP:
					NewOffset -= ClientSpace * Frame.RTLFactor;
					break;
				case SB_PAGEDOWN:
					NewOffset += ClientSpace * Frame.RTLFactor;
					break;
				case SB_THUMBPOSITION:
				case SB_THUMBTRACK:
					if ((Grid.Options & TGridOptions.goThumbTracking) != 0 || Code == SB_THUMBPOSITION)
					{
						if (!Grid.UseRightToLeftAlignment()) NewOffset = (int)Pos; else NewOffset = MaxPos(ref Frame) - (int)Pos;
					}
					break;
				case SB_BOTTOM:
					NewOffset = 0;
					break;
				case SB_TOP:
					NewOffset = ColWidth - ClientSpace;
					break;
			}
			if (NewOffset < 0) NewOffset = 0; else if (NewOffset >= ColWidth - ClientSpace) NewOffset = ColWidth - ClientSpace;
			if (NewOffset != Grid.FColOffset)
			{
				OldOffset = Grid.FColOffset;
				Grid.FColOffset = NewOffset;
				Grid.ScrollData(OldOffset - NewOffset, 0);
				TRect Rect = Elrevia.Vcl.Types.Unit.EmptyRect;
				Rect.Bottom = Grid.FixedRows;
				Grid.InvalidateGridRect(Rect);
				Grid.Update();
				Grid.UpdateScrollPos();
			}
		}
		
		/// <summary>
		/// Pixel distance between the old and new top-left along one axis. If it exceeds the
		/// scrolling view, the whole grid is repainted and false returned, since no pixels can be
		/// reused. The sign is negative when moving forward: old 1 and new 3 with 65-pixel steps
		/// gives -130.
		/// </summary>
		private static bool CalcScroll(TCustomGrid Grid, TGridAxisDrawInfo AxisInfo, int OldPos, int CurrentPos, ref int Amount)
		{
			int Start, Stop, I;
			if (OldPos < CurrentPos)
			{
				Start = OldPos;
				Stop = CurrentPos;
			}
			else
			{
				Start = CurrentPos;
				Stop = OldPos;
			}
			Amount = 0;
			for (I = Start; I <= Stop - 1; I++)
			{
				Amount = Amount + (AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth);
				if (Amount > AxisInfo.GridBoundary - AxisInfo.FixedBoundary)
				{
					Grid.InvalidateGrid();
					return false;
				}
			}
			if (OldPos < CurrentPos) Amount = -Amount;
			return true;
		}
		
		/// <summary>
		/// Mirrors the horizontal thumb in right-to-left mode, by pixels for a single column. The
		/// thumb is set only when its position differs.
		/// </summary>
		private static void SetScroll(ref TScrollPosFrame Frame, TCustomGrid Grid, ushort Code, int Value)
		{
			if (Grid.UseRightToLeftAlignment() && Code == SB_HORZ)
			{
				if (Grid.ColCount != 1) Value = MaxScrollPos - Value; else Value = Frame.ColWidth - Frame.GridSpace - Value;
			}
			if (Elrevia.Vcl.Windows.Unit.GetScrollPos(Grid.Handle, Code) != Value) Elrevia.Vcl.Windows.Unit.SetScrollPos(Grid.Handle, Code, Value, true);
		}
		
		private static void DoUpdate(TCustomGrid Grid, ref TScrollRangeFrame Frame)
		{
			if (!Frame.Updated)
			{
				Grid.Update();
				Frame.Updated = true;
			}
		}
		
		/// <summary>
		/// A bar counts as visible when the style enables it and its range is not empty.
		/// </summary>
		private static bool ScrollBarVisible(TCustomGrid Grid, ushort Code)
		{
			bool Result = false;
			int Min = 0, Max = 0;
			if (Grid.ScrollBars == TScrollStyle.ssBoth || (Code == SB_HORZ && Grid.ScrollBars == TScrollStyle.ssHorizontal || Code == SB_VERT && Grid.ScrollBars == TScrollStyle.ssVertical))
			{
				Elrevia.Vcl.Windows.Unit.GetScrollRange(Grid.Handle, Code, ref Min, ref Max);
				Result = Min != Max;
			}
			return Result;
		}
		
		private static void CalcSizeInfo(ref TScrollRangeFrame Frame, TCustomGrid Grid)
		{
			Grid.CalcDrawInfoXY(ref Frame.DrawInfo, Frame.DrawInfo.Horz.GridExtent, Frame.DrawInfo.Vert.GridExtent);
			Frame.MaxTopLeft.X = Grid.ColCount - 1;
			Frame.MaxTopLeft.Y = Grid.RowCount - 1;
			Frame.MaxTopLeft = Grid.CalcMaxTopLeft(Frame.MaxTopLeft, Frame.DrawInfo);
		}
		
		/// <summary>
		/// Sets a bar's range to 0..MaxScrollPos when there is room to scroll past the fixed cells,
		/// and to 0..0 otherwise. If the old top-left is now beyond the maximum, painting is
		/// flushed once and the grid's top-left field is clamped through Current.
		/// </summary>
		private static void SetAxisRange(TCustomGrid Grid, ref TScrollRangeFrame Frame, ref int Max, ref int Old, ref int Current, ushort Code, int Fixeds)
		{
			CalcSizeInfo(ref Frame, Grid);
			if (Fixeds < Max) Elrevia.Vcl.Windows.Unit.SetScrollRange(Grid.Handle, Code, 0, MaxScrollPos, true); else Elrevia.Vcl.Windows.Unit.SetScrollRange(Grid.Handle, Code, 0, 0, true);
			if (Old > Max)
			{
				DoUpdate(Grid, ref Frame);
				Current = Max;
			}
		}
		
		/// <summary>
		/// A single-column grid's horizontal range is the pixel overflow of that column, never
		/// negative.
		/// </summary>
		private static void SetHorzRange(TCustomGrid Grid, ref TScrollRangeFrame Frame)
		{
			int Range;
			if (Frame.OldScrollBars == TScrollStyle.ssHorizontal || Frame.OldScrollBars == TScrollStyle.ssBoth)
			{
				if (Grid.ColCount == 1)
				{
					Range = Grid[0] - Grid.ClientWidth;
					if (Range < 0) Range = 0;
					Elrevia.Vcl.Windows.Unit.SetScrollRange(Grid.Handle, SB_HORZ, 0, Range, true);
				}
				else SetAxisRange(Grid, ref Frame, ref Frame.MaxTopLeft.X, ref Frame.OldTopLeft.X, ref Grid.FTopLeft.X, SB_HORZ, Grid.FixedCols);
			}
		}
		
		private static void SetVertRange(TCustomGrid Grid, ref TScrollRangeFrame Frame)
		{
			if (Frame.OldScrollBars == TScrollStyle.ssVertical || Frame.OldScrollBars == TScrollStyle.ssBoth)
				SetAxisRange(Grid, ref Frame, ref Frame.MaxTopLeft.Y, ref Frame.OldTopLeft.Y, ref Grid.FTopLeft.Y, SB_VERT, Grid.FixedRows);
		}
		
		/// <summary>
		/// Page sizes are one less than the visible count so paging keeps one cell in view; for
		/// example, LeftCol 2 with last full column 8 gives 6. Both are at least 1.
		/// </summary>
		private static void CalcPageExtents(ref TPageFrame Frame, TCustomGrid Grid)
		{
			Grid.CalcDrawInfo(ref Frame.DrawInfo);
			Frame.PageWidth = Frame.DrawInfo.Horz.LastFullVisibleCell - Grid.LeftCol;
			if (Frame.PageWidth < 1) Frame.PageWidth = 1;
			Frame.PageHeight = Frame.DrawInfo.Vert.LastFullVisibleCell - Grid.TopRow;
			if (Frame.PageHeight < 1) Frame.PageHeight = 1;
		}
		
		/// <summary>
		/// Clamps each coordinate into its range.
		/// </summary>
		private static void Restrict(ref TGridCoord Coord, int MinX, int MinY, int MaxX, int MaxY)
		{
			if (Coord.X > MaxX) Coord.X = MaxX; else if (Coord.X < MinX) Coord.X = MinX;
			if (Coord.Y > MaxY) Coord.Y = MaxY; else if (Coord.Y < MinY) Coord.Y = MinY;
		}
		
		private static int ResizeLine(TCustomGrid Grid, TGridAxisDrawInfo AxisInfo)
		{
			int Line = AxisInfo.FixedBoundary;
			for (int I = AxisInfo.FirstGridCell; I <= Grid.FSizingIndex - 1; I++) Line += AxisInfo.GetExtent(I) + AxisInfo.EffectiveLineWidth;
			Line = Grid.FSizingPos - Line;
			return Line;
		}
		
		/// <summary>
		/// Binds the editor to the current cell and loads its contents. FCanEditModify becomes
		/// false when MaxLength is -1 and true otherwise. All text is then selected.
		/// </summary>
		private static void UpdateEditorContents(TCustomGrid Grid)
		{
			Grid.FInplaceCol = Grid.Col;
			Grid.FInplaceRow = Grid.Row;
			Grid.FInplaceEdit.UpdateContents();
			if (Grid.FInplaceEdit.MaxLength == -1) Grid.FCanEditModify = false; else Grid.FCanEditModify = true;
			Grid.FInplaceEdit.SelectAll();
		}
		
		#endregion
	}
}
