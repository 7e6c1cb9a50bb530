/*
 * Implements a scrollable, owner-drawn control that shows collections of button categories, each
 * holding buttons, stacked either down the control or across it. It handles painting, hit-testing,
 * keyboard and wheel navigation, selection, and drag-and-drop reordering or copying of buttons and
 * categories. Resize walks the categories and stores each one's FStart and FEnd extent along the
 * flow axis. Paint, GetCategoryAt, GetButtonAt, paging and the rectangle helpers all read those
 * extents and subtract the scroll offset, FScrollBarPos times FScrollSize, so Resize must run
 * again after any change to sizes, options or content. CalcBufferSizes measures the font into the
 * gutter and buffer sizes and must run before Resize, which does nothing while FGutterSize is
 * still zero. Mouse and keyboard handlers update the shared hot, down, selected, focused, drag and
 * insertion fields, then invalidate only the affected rectangles through UpdateButton.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Vcl;
using Elrevia.Delphi;
using static Elrevia.Vcl.Units.CategoryButtons;
using static Elrevia.Vcl.Units.Controls;
using static Elrevia.Vcl.Units.Forms;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.Units.GraphUtil;
using static Elrevia.Vcl.Units.Messages;
using static Elrevia.Vcl.Units.Themes;
using static Elrevia.Vcl.Units.Types;
using WinApi = Elrevia.Vcl.Units.Windows;


namespace Elrevia.Vcl
{
    [TUnitName(@"Elrevia.Vcl.CategoryButtons")]
    public partial class TCategoryButtons : TCustomControl
    {
        /// <summary>
        /// Cursor index under which the static constructor registers the copy cursor; DragOver
        /// assigns it to DragCursor while Ctrl is held and button copying is enabled.
        /// </summary>
        private const int crCatDragCopy = -23;

        /// <summary>
        /// Runs once for the type, before any instance is used, so the copy cursor is registered
        /// with Screen before any drag can ask for it by index.
        /// </summary>
        static TCategoryButtons()
        {
            // Loads the cursor resource named CAT_DRAG_COPY from the module instance; the handle
            // is kept in FCursorHandle and also registered with Screen under crCatDragCopy.
            IntPtr CursorHandle = WinApi.LoadCursor(Elrevia.Vcl.Units.WinUtils.HInstance(), "CAT_DRAG_COPY");
            FCursorHandle = new TSafeCursorHandle(CursorHandle);
            Screen.set_Cursors(crCatDragCopy, CursorHandle);
        }

        /// <summary>
        /// Narrows a full category rectangle to its caption strip; used for the selection frame,
        /// for caption-only borders and as the collapse-toggle area in MouseUp. Only an expanded,
        /// non-empty category in vertical flow changes. With vertical captions the rect becomes a
        /// left column FCollapsedHeight + 5 wide and loses 3 pixels at the bottom; otherwise it
        /// becomes a top band. Example: Top 10 and FCollapsedHeight 16 give Bottom 10 + 16 + 5 - 2
        /// = 29. Horizontal-flow, collapsed and empty categories keep the rect as passed.
        /// </summary>
        internal void AdjustCategoryBounds([In] TButtonCategory Category, ref TRect CategoryBounds)
        {
            if (FButtonFlow == TCatButtonFlow.cbfVertical && (!Category.Collapsed && Category.Items.Count > 0))
            {
                if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
                {
                    CategoryBounds.Right = CategoryBounds.Left + FCollapsedHeight + 5;
                    CategoryBounds.Bottom = CategoryBounds.Bottom - 3;
                }
                else
                {
                    CategoryBounds.Bottom = ((CategoryBounds.Top + FCollapsedHeight) + 5) - 2;
                }
            }
        }
        
        /// <summary>
        /// Scrolls one line at a time for as long as the cursor stays in the edge zone reported by
        /// ShouldScrollDown or ShouldScrollUp, blocking the calling thread inside DragOver until it
        /// leaves or the end is reached. Each step hides the drag image, scrolls, repaints at once
        /// with UpdateWindow and shows the image again, so the moving image is not painted into the
        /// control.
        /// </summary>
        internal void AutoScroll(TScrollCode ScrollCode)
        {
            uint LastTime, Now, TimeDiff;
            uint ScrollDelay;
            // Insertion marks are removed before scrolling because their buttons are about to
            // move; the drag image is hidden around that repaint for the same reason as in each
            // step.
            FDragImageList.HideDragImage();
            RemoveInsertionPoints();
            FDragImageList.ShowDragImage();
            // With LastTime at zero the first TimeDiff is the whole tick count, which normally
            // exceeds the delay, so the first step scrolls without sleeping.
            LastTime = 0;
            while (ShouldAutoScroll(this, ScrollCode, out ScrollDelay))
            {
                Now = WinApi.GetTickCount();
                // Unsigned subtraction keeps the difference correct when the tick count wraps
                // around.
                TimeDiff = Now - LastTime;
                // The thread sleeps only for the part of the delay not already used since the
                // previous step. Example: delay 120 ms and 30 ms elapsed gives a 90 ms sleep.
                if (TimeDiff < ScrollDelay)
                {
                    System.Threading.Thread.Sleep((int)(ScrollDelay - TimeDiff));
                }
                LastTime = Now;
                FDragImageList.HideDragImage();
                ScrollPosChanged(ScrollCode, 0);
                WinApi.UpdateWindow(Handle);
                FDragImageList.ShowDragImage();
            }
        }
        /// <summary>
        /// Handler wired to FImageChangeLink in the constructor; any change in the registered image
        /// list repaints the whole control.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            UpdateAllButtons();
        }
        
        /// <summary>
        /// Buttons per row in vertical flow. With boFullSize each button spans the width, so the
        /// answer is 1. Otherwise the client width less FSideBufferSize is divided by FButtonWidth,
        /// and a result of zero is raised to 1 so callers can divide by it. Example: ClientWidth
        /// 100, FSideBufferSize 8 and FButtonWidth 24 give 92 / 24 = 3.
        /// </summary>
        internal int CalcButtonsPerRow()
        {
            int Width;
            if ((ButtonOptions & TCatButtonOptions.boFullSize) != 0)
            {
                Width = 1;
            }
            else
            {
                Width = (ClientWidth - FSideBufferSize) / FButtonWidth;
                if (Width == 0)
                {
                    Width = 1;
                }
            }
            return Width;
        }
        
        /// <summary>
        /// Horizontal-flow counterpart: how many buttons fit in one column of the client height
        /// less FSideBufferSize, with a zero result raised to 1. Example: ClientHeight 100, buffer
        /// 8 and FButtonHeight 24 give 3.
        /// </summary>
        internal int CalcButtonsPerCol()
        {
            int Height = (ClientHeight - FSideBufferSize) / FButtonHeight;
            if (Height == 0)
            {
                Height = 1;
            }
            return Height;
        }
        
        /// <summary>
        /// Derives the font-dependent layout sizes. Text is measured on the control's Canvas, so
        /// nothing happens before the window handle exists; CreateHandle and CMFontchanged call it
        /// again. Resize returns early while FGutterSize is zero, so this must run before it.
        /// </summary>
        internal void CalcBufferSizes()
        {
            if (HandleAllocated())
            {
                Canvas.Font = Font;
                // Height of the sample text is both the height of a collapsed category and the
                // basis of the caption gutter; for example, 16 pixels gives a gutter of 17.
                FCollapsedHeight = Canvas.TextHeight("Wg");
                FGutterSize = FCollapsedHeight + 1;
                // One scroll unit equals one button height, so scroll positions count button rows
                // or columns; SetButtonHeight keeps the two equal.
                FScrollSize = FButtonHeight;
                bool VerticalCaptions = ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0);
                // The side buffer includes the gutter when the captions take room from the axis
                // that buttons are packed across: vertical captions in vertical flow, horizontal
                // captions in horizontal flow. Example: a gutter of 17 gives 25, otherwise the
                // buffer is 8.
                if ((FButtonFlow == TCatButtonFlow.cbfVertical && VerticalCaptions) || (FButtonFlow == TCatButtonFlow.cbfHorizontal && !VerticalCaptions))
                {
                    FSideBufferSize = FGutterSize + 8;
                }
                else
                {
                    FSideBufferSize = 8;
                }
            }
        }
        
        /// <summary>
        /// Height of one category in vertical flow; CalcButtonSizeV adds these up into the FStart
        /// and FEnd extents. A collapsed or empty category is the caption height plus 5. Otherwise
        /// rows are rounded up, multiplied by FButtonHeight and padded by 5, and the gutter is
        /// added when captions sit above the buttons rather than in a side column. Example: 7
        /// items, 3 per row, height 24, gutter 17, horizontal captions: 3 rows, 72 + 5 + 17 = 94.
        /// ButtonsPerRow must not be zero.
        /// </summary>
        internal int CalcCategoryHeight([In] TButtonCategory Category, [In] int ButtonsPerRow)
        {
            int Result;
            if (Category.Collapsed || Category.Items == null || Category.Items.Count == 0)
            {
                Result = FCollapsedHeight + 5;
            }
            else
            {
                // Integer division rounds down, so a partly filled last row is counted separately
                // below.
                int Rows = Category.Items.Count / ButtonsPerRow;
                if ((Category.Items.Count % ButtonsPerRow) != 0)
                {
                    Rows = Rows + 1;
                }
                Result = (Rows * FButtonHeight) + 5;
                if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
                {
                    Result = Result + FGutterSize;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Width of one category in horizontal flow, summed by CalcButtonSizeH. Columns are rounded
        /// up, multiplied by FButtonWidth and padded by 5, and the gutter is added when captions
        /// are vertical and so take a column at the left; this is the opposite condition from
        /// CalcCategoryHeight. Example: 5 items, 2 per column, width 24, gutter 17, vertical
        /// captions: 3 columns, 72 + 5 + 17 = 94.
        /// </summary>
        internal int CalcCategoryWidth([In] TButtonCategory Category, [In] int ButtonsPerCol)
        {
            int Result;
            if (Category.Collapsed || Category.Items == null || Category.Items.Count == 0)
            {
                Result = FCollapsedHeight + 5;
            }
            else
            {
                int Cols = Category.Items.Count / ButtonsPerCol;
                if ((Category.Items.Count % ButtonsPerCol) != 0)
                {
                    Cols = Cols + 1;
                }
                Result = (Cols * FButtonWidth) + 5;
                if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
                {
                    Result = Result + FGutterSize;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Paints one category whose start lies at StartingPos along the flow axis in the
        /// coordinates of Canvas: fill or gradient, rounded corners, outline, selection frame,
        /// collapse glyph, caption, then every visible button through DrawButton. Paint passes a
        /// scroll-adjusted position; GenerateDragImage passes 0 to draw into a bitmap. R2 is the
        /// whole category and ButtonBounds the area buttons are laid out in, both from
        /// GetCategoryBounds.
        /// </summary>
        internal void DrawCategory([In] TButtonCategory Category, [In] TCanvas Canvas, int StartingPos)
        {
            TRect R, R2 = default(TRect), CaptionRect = default(TRect);
            TRect ButtonBounds = default(TRect);
            int ItemWidth, EachRect;
            TRect ActualBounds;
            TColor F;
            TButtonDrawState thestate;
            int i;
            int h, MaxSize;
            TColor FillColor;
            GetCategoryBounds(Category, StartingPos, ref R2, ref ButtonBounds);
            // A selected category is filled with SelectedButtonColor; otherwise its own Color,
            // falling back to the control's Color when it is clNone.
            if (ReferenceEquals(FSelectedItem, Category))
            {
                FillColor = FSelectedButtonColor;
            }
            else
            {
                if (Category.Color != clNone)
                {
                    FillColor = Category.Color;
                }
                else
                {
                    FillColor = Color;
                }
            }
            // R is the caption strip. With boCaptionOnlyBorder only that strip is filled and
            // outlined; otherwise the whole category is.
            R = R2;
            AdjustCategoryBounds(Category, ref R);
            if ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0)
            {
                ActualBounds = R;
            }
            else
            {
                ActualBounds = R2;
            }
            // Only categories that are not selected get the gradient, so a selected category
            // always shows a flat fill.
            if (!(ReferenceEquals(FSelectedItem, Category)) && (FButtonOptions & TCatButtonOptions.boGradientFill) != 0)
            {
                TColor GradientColor;
                if (Category.GradientColor != clNone)
                {
                    GradientColor = Category.GradientColor;
                }
                else
                {
                    GradientColor = Color;
                }
                GradientFillCanvas(Canvas, FillColor, GradientColor, ActualBounds, FGradientDirection);
            }
            else
            {
                Canvas.Brush.Color = FillColor;
                Canvas.FillRect(ActualBounds);
            }
            // The right edge is pulled in by one pixel so the corner pixels and outline fall
            // inside the filled area.
            ActualBounds.Right = ActualBounds.Right - 1;
            // Corner pixels are repainted in the background colour to round off the fill before
            // the outline is drawn.
            F = Color;
            // Top Left corner
            Canvas[ActualBounds.Left, ActualBounds.Top] = F;
            Canvas[ActualBounds.Left + 1, ActualBounds.Top] = F;
            Canvas[ActualBounds.Left, ActualBounds.Top + 1] = F;
            // Bottom Left corner
            Canvas[ActualBounds.Left, ActualBounds.Bottom] = F;
            Canvas[ActualBounds.Left + 1, ActualBounds.Bottom] = F;
            Canvas[ActualBounds.Left, ActualBounds.Bottom - 1] = F;
            // The right-hand corners use BackgroundGradientColor when one is set, instead of
            // Color.
            if (BackgroundGradientColor != clNone)
            {
                F = BackgroundGradientColor;
            }
            // Top Right corner
            Canvas[ActualBounds.Right, ActualBounds.Top] = F;
            Canvas[ActualBounds.Right - 1, ActualBounds.Top] = F;
            Canvas[ActualBounds.Right, ActualBounds.Top + 1] = F;
            // Bottom Right corner
            Canvas[ActualBounds.Right, ActualBounds.Bottom] = F;
            Canvas[ActualBounds.Right - 1, ActualBounds.Bottom] = F;
            Canvas[ActualBounds.Right, ActualBounds.Bottom - 1] = F;
            // Octagonal outline 10 steps darker than the fill, cutting 2 pixels off each corner to
            // meet the pixels blanked above.
            Canvas.Pen.Color = GetShadowColor(FillColor, -10);
            Canvas.Polyline(new TPoint[] { Point(ActualBounds.Left + 2, ActualBounds.Top), Point(ActualBounds.Right - 2, ActualBounds.Top), Point(ActualBounds.Right, ActualBounds.Top + 2), Point(ActualBounds.Right, ActualBounds.Bottom - 2), Point(ActualBounds.Right - 2, ActualBounds.Bottom), Point(ActualBounds.Left + 2, ActualBounds.Bottom), Point(ActualBounds.Left, ActualBounds.Bottom - 2), Point(ActualBounds.Left, ActualBounds.Top + 2), Point(ActualBounds.Left + 2, ActualBounds.Top) });
            // A darker frame marks the category when it is itself selected, or when it is
            // collapsed and contains the selected button, so a selection hidden inside a collapsed
            // category is still visible.
            if ((Category.Collapsed && FSelectedItem != null && ReferenceEquals(CurrentCategory, Category)) || ReferenceEquals(FSelectedItem, Category))
            {
                Canvas.Brush.Color = GetShadowColor(FillColor, -75);
                Canvas.FrameRect(Rect(R.Left + 1, R.Top + 1, R.Right, R.Bottom));
            }
            // The collapse glyph occupies a 13-pixel square near the top-left corner and is drawn
            // only for categories that have items.
            TRect Chevron = GetChevronBounds(ActualBounds);
            if (Category.Items.Count > 0)
            {
                DrawCollapseButton(this, Canvas, Chevron.Left, Chevron.Top, Category.Collapsed);
            }
            // Decides whether the caption is rotated. In vertical flow it is rotated only with
            // boVerticalCategoryCaptions on an expanded, non-empty category. In horizontal flow it
            // is rotated unless the option is off and the category is expanded with items, so
            // collapsed or empty categories there always get rotated captions.
            bool VerticalCaptions = true;
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                if (((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0) || Category.Collapsed || Category.Items == null || Category.Items.Count == 0)
                {
                    VerticalCaptions = false;
                }
            }
            else
            {
                if (((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0) && !Category.Collapsed && Category.Items != null && Category.Items.Count > 0)
                {
                    VerticalCaptions = false;
                }
            }
            string CatName = Category.Caption;
            // Bold is applied before measuring so the width matches the drawn text, and removed
            // after drawing so later text on the same canvas is not bold.
            if ((ButtonOptions & TCatButtonOptions.boBoldCaptions) != 0)
            {
                Canvas.Font.Style = Canvas.Font.Style | TFontStyles.fsBold;
            }
            int TextWidth = Canvas.TextWidth(CatName);
            // ItemWidth is the room for the caption along its own direction, less a small margin
            // and 13 pixels for the glyph.
            if (VerticalCaptions)
            {
                ItemWidth = R2.Bottom - R2.Top - 3 - 13;
            }
            else
            {
                ItemWidth = R2.Right - R2.Left - 2 - 13;
            }
            // EachRect here is the centring offset, half of the unused room, never below 2.
            // Example: a rotated caption in a category 100 high with text 40 wide gives ItemWidth
            // 84 and an offset of 22.
            EachRect = (ItemWidth - TextWidth) / 2;
            if (EachRect < 2)
            {
                EachRect = 2;
            }
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Font.Color = Category.TextColor;
            // Horizontal captions start right of the glyph. Rotated captions use Orientation 900,
            // in tenths of a degree, and start near the bottom raised by the centring offset,
            // because text turned 90 degrees runs upward from its origin.
            if (!VerticalCaptions)
            {
                CaptionRect.Left = R2.Left + 4 + 13;
                CaptionRect.Top = R2.Top + 1;
            }
            else
            {
                CaptionRect.Left = R2.Left + 1;
                CaptionRect.Top = R2.Bottom - EachRect;
                Canvas.Font.Orientation = 900;
            }
            CaptionRect.Right = CaptionRect.Left + ItemWidth;
            CaptionRect.Bottom = CaptionRect.Top + Canvas.TextHeight(CatName);
            // End ellipsis shortens captions longer than ItemWidth; no clipping is applied to the
            // rect.
            Canvas.TextRect(ref CaptionRect, ref CatName, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
            if ((ButtonOptions & TCatButtonOptions.boBoldCaptions) != 0)
            {
                Canvas.Font.Style = Canvas.Font.Style & ~TFontStyles.fsBold;
            }
            // Brush style and orientation are restored so buttons and later categories draw
            // normally.
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Font.Orientation = 0;
            // Buttons are drawn only for expanded categories; a collapsed category shows just its
            // caption.
            if (!Category.Collapsed)
            {
                // MaxSize is the width of each button: the whole inner width with boFullSize in
                // vertical flow, otherwise FButtonWidth.
                if (FButtonFlow == TCatButtonFlow.cbfVertical && ((ButtonOptions & TCatButtonOptions.boFullSize) != 0))
                {
                    MaxSize = ClientWidth - FSideBufferSize;
                }
                else
                {
                    MaxSize = FButtonWidth;
                }
                // EachRect is reused as the running x position and h as the running y position of
                // the next button.
                EachRect = ButtonBounds.Left;
                h = ButtonBounds.Top;
                for (i = 0; i <= Category.Items.Count - 1; i++)
                {
                    // In vertical flow drawing stops once a row would start below the client area;
                    // horizontal flow makes no such early exit.
                    if (FButtonFlow == TCatButtonFlow.cbfVertical && h > ClientHeight)
                    {
                        break;
                    }
                    R.Left = EachRect;
                    R.Top = h;
                    R.Bottom = h + FButtonHeight;
                    R.Right = R.Left + MaxSize;
                    // With a rotated caption and a border around the whole category, buttons lose
                    // 3 pixels on the right.
                    if (VerticalCaptions && ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) == 0))
                    {
                        R.Right = R.Right - 3;
                    }
                    // Buttons wholly above or left of the client area are not drawn, but the
                    // layout position still advances past them.
                    if (R.Bottom >= 0 && R.Right >= 0)
                    {
                        ActualBounds = Rect(R.Left, R.Top, R.Right, R.Bottom);
                        TButtonItem temp = Category.Items[i];
                        // State flags: hot, plus down only when the hot button is also the pressed
                        // one; selected, or else focused when the control has focus and no button
                        // is held down; and at most one insertion mark, checked top, bottom,
                        // right, then left.
                        thestate = 0;
                        if (ReferenceEquals(temp, FHotButton))
                        {
                            thestate |= TButtonDrawState.quavabexHot;
                            if (ReferenceEquals(temp, FDownButton))
                            {
                                thestate |= TButtonDrawState.quavabexDown;
                            }
                        }
                        if (ReferenceEquals(temp, FSelectedItem))
                        {
                            thestate |= TButtonDrawState.quavabexSelected;
                        }
                        else
                        {
                            if (ReferenceEquals(temp, FFocusedItem) && Focused() && FDownButton == null)
                            {
                                thestate |= TButtonDrawState.quavabexFocused;
                            }
                        }
                        if (ReferenceEquals(temp, FInsertTop))
                        {
                            thestate |= TButtonDrawState.quavabexInsertTop;
                        }
                        else
                        {
                            if (ReferenceEquals(temp, FInsertBottom))
                            {
                                thestate |= TButtonDrawState.quavabexInsertBottom;
                            }
                            else
                            {
                                if (ReferenceEquals(temp, FInsertRight))
                                {
                                    thestate |= TButtonDrawState.quavabexInsertRight;
                                }
                                else
                                {
                                    if (ReferenceEquals(temp, FInsertLeft))
                                    {
                                        thestate |= TButtonDrawState.quavabexInsertLeft;
                                    }
                                }
                            }
                        }
                        DrawButton(temp, Canvas, ActualBounds, thestate);
                    }
                    // Moves one button along and wraps to the next row when another button would
                    // pass ButtonBounds.Right. Example: area 4..98, width 24: buttons at x 4, 28
                    // and 52, then 76 + 24 = 100 exceeds 98, so the row wraps.
                    EachRect = EachRect + MaxSize;
                    if (EachRect + MaxSize > ButtonBounds.Right)
                    {
                        EachRect = ButtonBounds.Left;
                        h = h + FButtonHeight;
                    }
                }
            }
        }
        
        /// <summary>
        /// Computes, for a category starting at StartingPos along the flow axis, the outer
        /// rectangle and the area its buttons are laid out in. Callers pass FStart minus the scroll
        /// offset for client coordinates, or FStart alone for content coordinates, as GetButtonAt
        /// and FindItemOnPage do. ButtonBounds is written only for expanded categories, so callers
        /// that test it for emptiness must initialise it first, as GetButtonRect does.
        /// </summary>
        internal void GetCategoryBounds([In] TButtonCategory Category, [In] int StartingPos, ref TRect CategoryBounds, ref TRect ButtonBounds)
        {
            int ButtonsPerRow, ButtonsPerCol;
            int Left, Top;
            int TotalRows;
            int Bottom, Right, BarWidth;
            // Vertical flow: the category spans the client width less 2 pixels on each side, and
            // its height comes from CalcCategoryHeight with a 1-pixel gap at both ends. Example:
            // StartingPos 0 and height 94 give Top 1 and Bottom 93.
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Left = 2;
                Right = ClientWidth - 2;
                ButtonsPerRow = CalcButtonsPerRow();
                TotalRows = CalcCategoryHeight(Category, ButtonsPerRow);
                CategoryBounds.Left = Left;
                CategoryBounds.Top = StartingPos + 1;
                CategoryBounds.Right = Right;
                CategoryBounds.Bottom = StartingPos + TotalRows - 1;
                if (!Category.Collapsed)
                {
                    if ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0)
                    {
                        // With only the caption bordered, the category rect reaches 3 pixels
                        // further down.
                        CategoryBounds.Bottom = CategoryBounds.Bottom + 3;
                    }
                    // Buttons go right of a vertical caption column, or below a horizontal caption
                    // band.
                    if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
                    {
                        ButtonBounds.Left = Left + FGutterSize + 5;
                        ButtonBounds.Top = StartingPos;
                    }
                    else
                    {
                        ButtonBounds.Left = Left + 2;
                        ButtonBounds.Top = StartingPos + FGutterSize + 2;
                    }
                    ButtonBounds.Right = Right - 1;
                    // The bottom covers the number of rows rounded up, measured from the top
                    // before the 3-pixel shift below.
                    ButtonBounds.Bottom = ButtonBounds.Top + (Category.Items.Count / ButtonsPerRow) * FButtonHeight;
                    if ((Category.Items.Count % ButtonsPerRow) != 0)
                    {
                        ButtonBounds.Bottom = ButtonBounds.Bottom + FButtonHeight;
                    }
                    // The top is moved down 3 pixels after the bottom is fixed, so the button area
                    // is 3 pixels shorter than its rows.
                    ButtonBounds.Top = ButtonBounds.Top + 3;
                }
            }
            else
            {
                // Horizontal flow: the category spans the client height with fixed margins and its
                // width comes from CalcCategoryWidth.
                Top = 2;
                Bottom = ClientHeight - 3;
                ButtonsPerCol = CalcButtonsPerCol();
                BarWidth = CalcCategoryWidth(Category, ButtonsPerCol);
                CategoryBounds.Left = StartingPos + 1;
                CategoryBounds.Top = Top;
                CategoryBounds.Right = StartingPos + BarWidth - 1;
                CategoryBounds.Bottom = Bottom;
                if (!Category.Collapsed)
                {
                    // Buttons start 3 pixels in, and are moved down past a caption band or right
                    // past a vertical caption column.
                    ButtonBounds.Left = StartingPos + 3;
                    if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
                    {
                        ButtonBounds.Top = Top + FGutterSize + 1;
                    }
                    else
                    {
                        ButtonBounds.Top = Top + 2;
                        ButtonBounds.Left = ButtonBounds.Left + FGutterSize;
                    }
                    ButtonBounds.Bottom = Bottom - 1;
                    // The right edge covers the number of columns rounded up.
                    ButtonBounds.Right = ButtonBounds.Left + (Category.Items.Count / ButtonsPerCol) * FButtonWidth;
                    if ((Category.Items.Count % ButtonsPerCol) != 0)
                    {
                        ButtonBounds.Right = ButtonBounds.Right + FButtonWidth;
                    }
                }
            }
        }
        
        /// <summary>
        /// 13-pixel square 2 pixels in from the rect's top-left corner; DrawCategory draws the
        /// collapse glyph there.
        /// </summary>
        internal TRect GetChevronBounds([In] TRect CategoryBounds)
        {
            TRect Result = new TRect();
            Result.Left = CategoryBounds.Left + 2;
            Result.Top = CategoryBounds.Top + 2;
            Result.Right = Result.Left + 13;
            Result.Bottom = Result.Top + 13;
            return Result;
        }
        
        /// <summary>
        /// Index of the first category whose end reaches the scroll offset, which is the first one
        /// at least partly visible; -1 when there are none. It reads the FEnd values stored by the
        /// last Resize.
        /// </summary>
        internal int GetIndexOfFirstCategory()
        {
            int i, ScrollPos;
            int Result = -1;
            ScrollPos = GetScrollOffset();
            for (i = 0; i <= FButtonCategories.Count - 1; i++)
            {
                if (FButtonCategories[i].FEnd >= ScrollPos)
                {
                    Result = i;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Neighbouring button within the same category by index, or null at either end or for null
        /// input. StartingItem must be a TButtonItem because it is cast to one.
        /// </summary>
        internal TBaseItem GetNextButtonInGroup([In] TBaseItem StartingItem, bool GoForward)
        {
            int NextIndex;
            TButtonCategory Category;
            TBaseItem Result = null;
            if (StartingItem != null)
            {
                Category = ((TButtonItem)StartingItem).Category;
                if (GoForward)
                {
                    NextIndex = StartingItem.Index + 1;
                }
                else
                {
                    NextIndex = StartingItem.Index - 1;
                }
                // The range check turns moving past the first or last button into a null result.
                if (NextIndex > -1 && NextIndex < Category.Items.Count)
                {
                    Result = Category.Items[NextIndex];
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Next or previous button across categories, used for Shift+wheel. It first tries the same
        /// category, then the first button (forward) or last button (backward) of the nearest
        /// category in that direction that is expanded and has items; collapsed and empty
        /// categories are skipped. Null when nothing remains or StartingItem is null.
        /// </summary>
        internal TBaseItem GetNextButton([In] TBaseItem StartingItem, bool GoForward)
        {
            int i, LastIndex;
            TBaseItem Result;
            if (StartingItem != null)
            {
                Result = GetNextButtonInGroup(StartingItem, GoForward);
                if (Result == null)
                {
                    if (GoForward)
                    {
                        // The search starts at the category after the button's own one and runs to
                        // the last category.
                        LastIndex = ((TButtonItem)StartingItem).Category.Index + 1;
                        for (i = LastIndex; i <= FButtonCategories.Count - 1; i++)
                        {
                            Result = FirstItemInCategory(FButtonCategories[i], GoForward);
                            if (Result != null)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Going backward the search runs from the previous category down to the
                        // first.
                        LastIndex = ((TButtonItem)StartingItem).Category.Index - 1;
                        if (LastIndex >= 0)
                        {
                            for (i = LastIndex; i >= 0; i--)
                            {
                                Result = FirstItemInCategory(FButtonCategories[i], GoForward);
                                if (Result != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Scroll offset in pixels. Example: position 3 with FScrollSize 24 gives 72.
        /// </summary>
        internal int GetScrollOffset()
        {
            int Result = FScrollBarPos * FScrollSize;
            return Result;
        }
        
        /// <summary>
        /// Depth of the edge zone that triggers auto-scroll while dragging: two scroll units, at
        /// least 6 pixels. Example: FScrollSize 24 gives 48.
        /// </summary>
        internal int GetScrollBuffer()
        {
            int Result;
            Result = FScrollSize * 2;
            if (Result < 6)
            {
                Result = 6;
            }
            return Result;
        }
        
        /// <summary>
        /// Applies a scroll-bar code to FScrollBarPos. Line and page moves are clamped to
        /// 0..FScrollBarMax, page moves using FPageAmount from Resize. Codes from scPosition up to
        /// but not including scTop take ScrollPos as given without clamping, so callers such as
        /// ScrollRectIntoView clamp first. Any other code leaves the position unchanged.
        /// </summary>
        internal void ScrollPosChanged(TScrollCode ScrollCode, int ScrollPos)
        {
            int OldPos = FScrollBarPos;
            if (ScrollCode == TScrollCode.scLineUp && FScrollBarPos > 0)
            {
                FScrollBarPos--;
            }
            else
            {
                if (ScrollCode == TScrollCode.scLineDown && FScrollBarPos < FScrollBarMax)
                {
                    FScrollBarPos++;
                }
                else
                {
                    if (ScrollCode == TScrollCode.scPageUp)
                    {
                        FScrollBarPos = FScrollBarPos - FPageAmount;
                        if (FScrollBarPos < 0)
                        {
                            FScrollBarPos = 0;
                        }
                    }
                    else
                    {
                        if (ScrollCode == TScrollCode.scPageDown)
                        {
                            FScrollBarPos = FScrollBarPos + FPageAmount;
                            if (FScrollBarPos > FScrollBarMax)
                            {
                                FScrollBarPos = FScrollBarMax;
                            }
                        }
                        else
                        {
                            if (ScrollCode >= TScrollCode.scPosition && ScrollCode < TScrollCode.scTop)
                            {
                                FScrollBarPos = ScrollPos;
                            }
                            else
                            {
                                if (ScrollCode == TScrollCode.scTop)
                                {
                                    FScrollBarPos = 0;
                                }
                                else
                                {
                                    if (ScrollCode == TScrollCode.scBottom)
                                    {
                                        FScrollBarPos = FScrollBarMax;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The native bar and the view are updated only when the position really changed, so
            // repeated scroll messages at a limit cost nothing.
            if (OldPos != FScrollBarPos)
            {
                // The bar kind is chosen by flow direction from cScrollBarKind; the last argument,
                // -1, asks the bar to redraw.
                WinApi.SetScrollPos(Handle, cScrollBarKind[(int)FButtonFlow], FScrollBarPos, ((Elrevia.Delphi.LongBool)(-1)));
                Invalidate();
            }
        }
        
        /// <summary>
        /// A new draw handler replaces or restores the default button drawing, so the whole control
        /// repaints.
        /// </summary>
        internal void SetOnDrawButton([In] TCatButtonDrawEvent Value)
        {
            FOnDrawButton = Value;
            Invalidate();
        }
        
        /// <summary>
        /// A new icon handler changes how every button's icon is drawn, so the whole control
        /// repaints.
        /// </summary>
        internal void SetOnDrawIcon([In] TCatButtonDrawIconEvent Value)
        {
            FOnDrawIcon = Value;
            Invalidate();
        }
        
        /// <summary>
        /// The border is a window style set in CreateParams, so the window is recreated for a
        /// change to take effect.
        /// </summary>
        internal void SetBorderStyle([In] TBorderStyle Value)
        {
            if (FBorderStyle != Value)
            {
                FBorderStyle = Value;
                RecreateWnd();
            }
        }
        
        /// <summary>
        /// The contents of Value are copied into the owned collection with Assign; the control
        /// keeps its own instance.
        /// </summary>
        internal void SetButtonCategories([In] TButtonCategories Value)
        {
            FButtonCategories.Assign(Value);
        }
        
        /// <summary>
        /// Values of zero or less are ignored, since several layout methods divide by
        /// FButtonHeight.
        /// </summary>
        internal void SetButtonHeight([In] int Value)
        {
            if (FButtonHeight != Value && Value > 0)
            {
                FButtonHeight = Value;
                // FScrollSize follows the button height so scroll units stay equal to one row,
                // then layout and scroll range are recomputed.
                FScrollSize = FButtonHeight;
                Resize();
                UpdateAllButtons();
            }
        }
        
        /// <summary>
        /// Options change gutter, full-size and caption layout, so buffer sizes are re-measured
        /// before Resize recomputes the extents and scroll range.
        /// </summary>
        internal void SetCatButtonOptions([In] TCatButtonOptions Value)
        {
            if (FButtonOptions != Value)
            {
                FButtonOptions = Value;
                CalcBufferSizes();
                Resize();
                UpdateAllButtons();
            }
        }
        
        /// <summary>
        /// Values of zero or less are ignored, since layout and hit-testing divide by FButtonWidth;
        /// a new width changes buttons per row and so every category's extent.
        /// </summary>
        internal void SetButtonWidth([In] int Value)
        {
            if (FButtonWidth != Value && Value > 0)
            {
                FButtonWidth = Value;
                Resize();
                UpdateAllButtons();
            }
        }
        
        /// <summary>
        /// Only the focused marker moves; SelectedItem is not changed here.
        /// </summary>
        internal void SetFocusedItem([In] TBaseItem Value)
        {
            if (!ReferenceEquals(FFocusedItem, Value))
            {
                FFocusedItem = Value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Moves the change-link registration from the old list to the new one, so ImageListChange
        /// hears only from the current list.
        /// </summary>
        internal void SetImages([In] TCustomImageList Value)
        {
            if (!ReferenceEquals(Images, Value))
            {
                if (Images != null)
                {
                    Images.UnRegisterChanges(FImageChangeLink);
                }
                FImages = Value;
                if (Images != null)
                {
                    Images.RegisterChanges(FImageChangeLink);
                    // Free notification makes Notification run when the list is removed, so Images
                    // can be set to null.
                    Images.FreeNotification(this);
                }
                UpdateAllButtons();
            }
        }
        
        /// <summary>
        /// Central selection change. The old focused and selected items are invalidated, and the
        /// category of a selected button is repainted when collapsed, since its frame marks the
        /// hidden selection. The new item is scrolled into view before FSelectedItem changes; a
        /// non-null value also becomes the focused item. Setting null clears the selection but
        /// keeps the focused item.
        /// </summary>
        internal void SetSelectedItem([In] TBaseItem Value)
        {
            if (!ReferenceEquals(FSelectedItem, Value))
            {
                // The old focused item loses its focus border when another item is selected.
                if (!ReferenceEquals(FFocusedItem, Value))
                {
                    UpdateButton(FFocusedItem);
                }
                if (FSelectedItem is TButtonItem)
                {
                    UpdateButton(FSelectedItem);
                    TButtonItem Button = (TButtonItem)FSelectedItem;
                    if (Button.Category.Collapsed)
                    {
                        UpdateCategory(this, Button.Category);
                    }
                }
                if (Value != null)
                {
                    TRect R;
                    // Categories are narrowed to their caption strip before scrolling, so a tall
                    // expanded category scrolls only far enough to show its caption.
                    R = Value.Bounds;
                    if (Value is TButtonCategory)
                    {
                        AdjustCategoryBounds(Value as TButtonCategory, ref R);
                    }
                    ScrollRectIntoView(R, false);
                }
                // The field changes only after scrolling, while the old selection has already been
                // invalidated.
                FSelectedItem = Value;
                if (Value != null)
                {
                    FFocusedItem = Value;
                }
                if (FSelectedItem != null)
                {
                    UpdateButton(FSelectedItem);
                    if (FSelectedItem is TButtonItem)
                    {
                        TButtonItem Button = (TButtonItem)FSelectedItem;
                        if (Button.Category.Collapsed)
                        {
                            UpdateCategory(this, Button.Category);
                        }
                    }
                }
                // Selection events are not raised while the component is being destroyed.
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
                {
                    DoSelectedItemChanged(FSelectedItem);
                }
            }
        }
        
        /// <summary>
        /// Calls the native ShowScrollBar only when visibility changes, tracked in FScrollBarShown,
        /// for the bar matching the current flow.
        /// </summary>
        internal void ShowScrollBar([In] bool Visible)
        {
            if (Visible != FScrollBarShown)
            {
                FScrollBarShown = Visible;
                // The negated flag maps true to -1 and false to 0.
                WinApi.ShowScrollBar(Handle, cScrollBarKind[(int)ButtonFlow], ((Elrevia.Delphi.LongBool)(-(Visible ? 1 : 0))));
            }
        }
        
        internal void SetHotButtonColor([In] TColor Value)
        {
            if (FHotButtonColor != Value)
            {
                FHotButtonColor = Value;
                Invalidate();
            }
        }
        
        internal void SetRegularButtonColor([In] TColor Value)
        {
            if (FRegularButtonColor != Value)
            {
                FRegularButtonColor = Value;
                Invalidate();
            }
        }
        
        internal void SetSelectedButtonColor([In] TColor Value)
        {
            if (FSelectedButtonColor != Value)
            {
                FSelectedButtonColor = Value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Switching flow swaps which axis scrolls, so buffer sizes are re-measured and the
        /// position reset to 0.
        /// </summary>
        internal void SetButtonFlow([In] TCatButtonFlow Value)
        {
            if (FButtonFlow != Value)
            {
                TCatButtonFlow OldValue;
                OldValue = FButtonFlow;
                FButtonFlow = Value;
                CalcBufferSizes();
                FScrollBarPos = 0;
                // A visible bar of the old direction is hidden through the native call using
                // OldValue, since the new flow would pick the other bar; FScrollBarShown is
                // cleared to match.
                if (FScrollBarShown)
                {
                    FScrollBarShown = false;
                    WinApi.ShowScrollBar(Handle, cScrollBarKind[(int)OldValue], ((Elrevia.Delphi.LongBool)(0)));
                }
                else
                {
                    // Without a visible bar the layout is recomputed and repainted directly.
                    Resize();
                    Invalidate();
                }
            }
        }
        
        /// <summary>
        /// True while the view can scroll further and the cursor is within GetScrollBuffer pixels
        /// of the far edge along the flow axis, and inside the control across it. The bounds use
        /// Width and Height. Delay shrinks toward the edge: 400 ms scaled by the distance to the
        /// edge over the buffer depth, plus 20. Example: Height 200, buffer 48, cursor y 188 gives
        /// 400 * 12 / 48 + 20 = 120 ms.
        /// </summary>
        internal bool ShouldScrollDown(out uint Delay)
        {
            bool ShouldScroll;
            Delay = 0;
            ShouldScroll = FScrollBarPos < FScrollBarMax;
            const int FIXED_SCROLL_TIME = 400;
            if (ShouldScroll)
            {
                int Pos, Offset, Size, Max, ScrollBuffer;
                TPoint P;
                ScrollBuffer = GetScrollBuffer();
                P = ScreenToClient(Mouse.CursorPos);
                // Pos runs along the flow axis and Offset across it; in horizontal flow the axes
                // swap.
                if (FButtonFlow == TCatButtonFlow.cbfHorizontal)
                {
                    Pos = P.X;
                    Offset = P.Y;
                    Size = Height;
                    Max = Width;
                }
                else
                {
                    Size = Width;
                    Max = Height;
                    Offset = P.X;
                    Pos = P.Y;
                }
                // Outside the control across the flow, beyond the far edge, or short of the edge
                // zone means no scrolling.
                if (Offset < 0 || Offset > Size || Pos > Max || Pos < (Max - ScrollBuffer))
                {
                    ShouldScroll = false;
                }
                else
                {
                    Delay = ((uint)(System.Math.Truncate(FIXED_SCROLL_TIME * ((double)((Max - Pos)) / (double)ScrollBuffer))) + 20);
                }
            }
            return ShouldScroll;
        }
        
        /// <summary>
        /// Mirror of ShouldScrollDown for the near edge: the view must already be scrolled forward
        /// and the cursor within the first ScrollBuffer pixels. Example: buffer 48 and cursor at 12
        /// give 400 * 12 / 48 + 20 = 120 ms; at 0 the delay is the 20 ms minimum.
        /// </summary>
        internal bool ShouldScrollUp(out uint Delay)
        {
            bool ShouldScroll;
            Delay = 0;
            ShouldScroll = FScrollBarPos > 0;
            const int FIXED_SCROLL_TIME = 400;
            if (ShouldScroll)
            {
                int Pos, Offset, Size, ScrollBuffer;
                TPoint P;
                ScrollBuffer = GetScrollBuffer();
                P = ScreenToClient(Mouse.CursorPos);
                if (FButtonFlow == TCatButtonFlow.cbfHorizontal)
                {
                    Pos = P.X;
                    Offset = P.Y;
                    Size = Height;
                }
                else
                {
                    Size = Width;
                    Offset = P.X;
                    Pos = P.Y;
                }
                // Outside the control across the flow, before the start, or past the edge zone
                // means no scrolling.
                if (Offset < 0 || Offset > Size || Pos < 0 || Pos > ScrollBuffer)
                {
                    ShouldScroll = false;
                }
                else
                {
                    Delay = ((uint)(System.Math.Truncate(FIXED_SCROLL_TIME * ((double)Pos / (double)ScrollBuffer))) + 20);
                }
            }
            return ShouldScroll;
        }
        
        internal void SetGradientDirection([In] TGradientDirection Value)
        {
            if (FGradientDirection != Value)
            {
                FGradientDirection = Value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Keyboard navigation. The starting item is the selection, or the focused item when
        /// nothing is selected. Numpad minus and plus collapse and expand a category and numpad
        /// star expands every category. Arrows, Page keys, Home and End compute NewItem; Enter
        /// expands a button's category if needed, selects the button and runs its click handling.
        /// Other keys go to the inherited handler.
        /// </summary>
        [MessageMethod(CN_KEYDOWN)]
        public virtual void CNKeydown(ref TWMKey Message)
        {
            TBaseItem NewItem = default(TBaseItem);
            TBaseItem CurrentItem = SelectedItem;
            if (CurrentItem == null && FFocusedItem != null)
            {
                CurrentItem = FFocusedItem;
            }
            TButtonItem TheItem;
            int i;
            TButtonCategories TheList;
            switch (Message.CharCode)
            {
                case WinApi.VK_SUBTRACT:
                    if (CurrentItem is TButtonCategory)
                    {
                        (CurrentItem as TButtonCategory).Collapsed = true;
                    }
                    break;
                case WinApi.VK_ADD:
                    if (CurrentItem is TButtonCategory)
                    {
                        (CurrentItem as TButtonCategory).Collapsed = false;
                    }
                    break;
                case WinApi.VK_MULTIPLY:
                    // Expands every category in order.
                    TheList = Categories;
                    int loopend = TheList.Count - 1;
                    for (i = 0; i <= loopend; i++)
                    {
                        TheList[i].Collapsed = false;
                    }
                    break;
                case WinApi.VK_DOWN:
                    // Up and Down move a whole row: a Distance of 0 makes FindNextItem use the
                    // column count.
                    NewItem = FindNextItem(this, CurrentItem, true, 0);
                    break;
                case WinApi.VK_UP:
                    NewItem = FindNextItem(this, CurrentItem, false, 0);
                    break;
                case WinApi.VK_LEFT:
                    if (CurrentItem is TButtonItem)
                    {
                        TheItem = (TButtonItem)CurrentItem;
                        // Ctrl+Left collapses the button's category and leaves the selection
                        // unchanged.
                        if (IsControlKeyPressed() && !TheItem.Category.Collapsed)
                        {
                            TheItem.Category.Collapsed = true;
                        }
                        else
                        {
                            // In a single column Left goes up to the category; otherwise it moves
                            // to the previous button.
                            if (GetCategoryColumns(this, TheItem.Category) == 1)
                            {
                                NewItem = TheItem.Category;
                            }
                            else
                            {
                                NewItem = FindNextItem(this, CurrentItem, false, 1);
                            }
                        }
                    }
                    else
                    {
                        if (CurrentItem is TButtonCategory)
                        {
                            // On an expanded category Left collapses it and re-selects the same
                            // item, so the hot-button reset below still runs; on a collapsed one
                            // it moves back one item.
                            TButtonCategory TheItem2 = (TButtonCategory)CurrentItem;
                            if (!TheItem2.Collapsed)
                            {
                                TheItem2.Collapsed = true;
                                NewItem = CurrentItem;
                            }
                            else
                            {
                                NewItem = FindNextItem(this, CurrentItem, false, 1);
                            }
                        }
                    }
                    break;
                case WinApi.VK_RIGHT:
                    if (CurrentItem is TButtonItem)
                    {
                        TheItem = (TButtonItem)CurrentItem;
                        // Ctrl+Right expands a collapsed category from one of its buttons;
                        // otherwise Right moves one button forward.
                        if (IsControlKeyPressed() && TheItem.Category.Collapsed)
                        {
                            TheItem.Category.Collapsed = false;
                        }
                        else
                        {
                            NewItem = FindNextItem(this, CurrentItem, true, 1);
                        }
                    }
                    else
                    {
                        if (CurrentItem is TButtonCategory)
                        {
                            TButtonCategory TheItem3 = (TButtonCategory)CurrentItem;
                            // On a collapsed category Right only expands it; on an expanded one it
                            // moves forward into the next item.
                            if (TheItem3.Collapsed)
                            {
                                TheItem3.Collapsed = false;
                            }
                            else
                            {
                                NewItem = FindNextItem(this, CurrentItem, true, 1);
                            }
                        }
                    }
                    break;
                case WinApi.VK_NEXT:
                    // Page keys jump by about one client height; FindItemOnPage does the work.
                    NewItem = FindItemOnPage(this, CurrentItem, true);
                    break;
                case WinApi.VK_PRIOR:
                    NewItem = FindItemOnPage(this, CurrentItem, false);
                    break;
                case WinApi.VK_RETURN:
                    // Only buttons respond to Enter; selecting goes through the SelectedItem
                    // setter before the click runs.
                    if (CurrentItem is TButtonItem)
                    {
                        TheItem = (TButtonItem)CurrentItem;
                        if (TheItem.Category.Collapsed)
                        {
                            TheItem.Category.Collapsed = false;
                        }
                        SelectedItem = CurrentItem;
                        DoItemClicked(CurrentItem);
                    }
                    break;
                case WinApi.VK_HOME:
                    if (Categories.Count > 0)
                    {
                        NewItem = Categories[0];
                    }
                    break;
                case WinApi.VK_END:
                    // End goes to the last category, or to its last button when it is expanded and
                    // has any.
                    if (Categories.Count > 0)
                    {
                        NewItem = Categories[Categories.Count - 1];
                        TButtonCategory NewCat = (TButtonCategory)NewItem;
                        if (!NewCat.Collapsed && NewCat.Items.Count > 0)
                        {
                            NewItem = NewCat.Items[NewCat.Items.Count - 1];
                        }
                    }
                    break;
                default:
                    base.CNKeyDown(ref Message);
                    break;
            }
            // The hot button is cleared before selecting, so the new selection is not drawn hot
            // and the hot state restarts from the next mouse move.
            if (NewItem != null)
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                SelectedItem = NewItem;
            }
        }
        
        /// <summary>
        /// Sent once after MouseMove registers leave tracking. Clears the hot button and raises
        /// OnHotButton; FMouseInControl is reset so the next MouseMove registers tracking again.
        /// </summary>
        [MessageMethod(WM_MOUSELEAVE)]
        public virtual void WMMouseLeave(ref TMessage Message)
        {
            FMouseInControl = false;
            if (FHotButton != null)
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                DoHotButton();
            }
            // During a drag leaving the control removes insertion marks, repainting at once with
            // the drag image hidden so it is not painted over.
            if (FDragImageList.Dragging)
            {
                FDragImageList.HideDragImage();
                RemoveInsertionPoints();
                WinApi.UpdateWindow(Handle);
                FDragImageList.ShowDragImage();
            }
        }
        
        [MessageMethod(WM_VSCROLL)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            // Both scroll bars route to the same logic; only the bar for the current flow is
            // shown.
            ScrollPosChanged((TScrollCode)Message.ScrollCode, Message.Pos);
        }
        
        [MessageMethod(WM_HSCROLL)]
        public virtual void WMHScroll(ref TWMScroll Message)
        {
            ScrollPosChanged((TScrollCode)Message.ScrollCode, Message.Pos);
        }
        
        [MessageMethod(WM_SETFOCUS)]
        public virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            // The focused item is repainted so its focus border appears; DrawButton shows focus
            // only while the control is focused.
            base.WMSetFocus(ref Message);
            UpdateButton(FFocusedItem);
        }
        
        [MessageMethod(WM_KILLFOCUS)]
        public virtual void WMKillFocus(ref TWMKillFocus Message)
        {
            base.WMKillFocus(ref Message);
            // The focused item is repainted to remove its focus border, except while the component
            // is being destroyed.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
            {
                UpdateButton(FFocusedItem);
            }
        }
        
        internal void SetDragButton([In] TButtonItem Value)
        {
            // Setting DragButton from outside marks a drag as started and records the cursor
            // position in client coordinates, which GenerateDragImage uses for the hotspot.
            FDragButton = Value;
            FDragStarted = true;
            FDragStartPos = ScreenToClient(Mouse.CursorPos);
        }
        
        internal void SetBackgroundGradientColor([In] TColor Value)
        {
            if (FBackgroundGradientColor != Value)
            {
                FBackgroundGradientColor = Value;
                Invalidate();
            }
        }
        
        internal void SetBackGradientDirection([In] TGradientDirection Value)
        {
            if (FBackGradientDirection != Value)
            {
                FBackGradientDirection = Value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Automatic drag mode: a drag starts only when the cursor is over a button, using the
        /// mouse's immediate flag and threshold.
        /// </summary>
        protected internal override void BeginAutoDrag()
        {
            FDragStartPos = ScreenToClient(Mouse.CursorPos);
            TPoint P = FDragStartPos;
            FDragButton = GetButtonAt(P.X, P.Y, null);
            if (FDragButton != null)
            {
                FDragStarted = true;
                DoBeginDrag(Mouse.DragImmediate, Mouse.DragThreshold);
            }
        }
        
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected internal override void CreateHandle()
        {
            // Layout depends on measuring the font, which needs a handle, so sizes and the scroll
            // range are computed as soon as the window exists.
            base.CreateHandle();
            CalcBufferSizes();
            Resize();
        }
        
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // With bsSingle the plain border style is removed and the sunken client edge used
            // instead.
            if (FBorderStyle == TBorderStyle.bsSingle)
            {
                Params.Style = Params.Style & ~((uint)WinApi.WS_BORDER);
                Params.ExStyle = Params.ExStyle | (uint)WinApi.WS_EX_CLIENTEDGE;
            }
        }
        
        protected internal virtual void DoBeginDrag(bool Immediate, int Threshold)
        {
            BeginDrag(Immediate, Threshold);
        }
        
        /// <summary>
        /// Adds a new button to the target category, gives it the target button's index so it lands
        /// before that button, or leaves it last when there is no target, copies the source with
        /// Assign, then raises OnCopyButton with both buttons.
        /// </summary>
        protected internal virtual void DoCopyButton([In] TButtonItem Button, [In] TButtonCategory TargetCategory, [In] TButtonItem TargetButton)
        {
            TButtonItem NewButton = TargetCategory.Items.Add();
            if (TargetButton != null)
            {
                NewButton.Index = TargetButton.Index;
            }
            NewButton.Assign(Button);
            if (FOnCopyButton != null)
            {
                FOnCopyButton(this, Button, NewButton);
            }
        }
        
        /// <summary>
        /// Drag state and insertion marks are cleared however the drag ends, whether or not a drop
        /// happened.
        /// </summary>
        protected internal override void DoEndDrag(object Target, int X, int Y)
        {
            base.DoEndDrag(Target, X, Y);
            FDragImageList.EndDrag();
            FDragButton = null;
            FDragCategory = null;
            RemoveInsertionPoints();
        }
        
        protected internal virtual void DoHotButton()
        {
            if (FOnHotButton != null)
            {
                FOnHotButton(this, FHotButton);
            }
        }
        
        /// <summary>
        /// Moves Button before TargetButton, or to the end of TargetCategory. OldCategory is
        /// captured first for the event. FIgnoreUpdate stays true during the moves and is reset in
        /// finally, so it is cleared even if a move throws.
        /// </summary>
        protected internal virtual void DoReorderButton([In] TButtonItem Button, [In] TButtonCategory TargetCategory, [In] TButtonItem TargetButton)
        {
            int NewIndex;
            TButtonCategory OldCategory;
            FIgnoreUpdate = true;
            try
            {
                OldCategory = Button.Category;
                if (TargetButton != null && TargetButton.Category == Button.Category)
                {
                    // Within one category the index is reduced by one when moving forward, because
                    // taking the button out shifts later items down. Example: moving index 1
                    // before index 4 sets index 3, which is just ahead of the former item 4.
                    NewIndex = TargetButton.Index;
                    if (NewIndex > Button.Index)
                    {
                        NewIndex--;
                    }
                    Button.Index = NewIndex;
                }
                else
                {
                    if (TargetCategory != null)
                    {
                        // Dropped on its own category without a target button, the button moves to
                        // the end.
                        if (ReferenceEquals(TargetCategory, Button.Category))
                        {
                            Button.Index = TargetCategory.Items.Count - 1;
                        }
                        else
                        {
                            // Changing Collection moves the button into the other category; with a
                            // target button it then takes that index, and Resize runs because both
                            // categories change size.
                            Button.Collection = TargetCategory.Items;
                            if (TargetButton != null)
                            {
                                Button.Index = TargetButton.Index;
                            }
                            Resize();
                        }
                    }
                }
            }
            finally
            {
                FIgnoreUpdate = false;
            }
            // Repaint and the event follow the finally block, after FIgnoreUpdate is cleared.
            Invalidate();
            if (FOnReorderButton != null)
            {
                FOnReorderButton(this, Button, OldCategory, TargetCategory);
            }
        }
        
        /// <summary>
        /// Moves the category to the target's index, or to the end when dropped past the last
        /// category, then raises OnReorderCategory.
        /// </summary>
        protected internal virtual void DoReorderCategory([In] TButtonCategory SourceCategory, [In] TButtonCategory TargetCategory)
        {
            if (TargetCategory == null)
            {
                SourceCategory.Index = FButtonCategories.Count - 1;
            }
            else
            {
                SourceCategory.Index = TargetCategory.Index;
            }
            if (FOnReorderCategory != null)
            {
                FOnReorderCategory(this, SourceCategory, TargetCategory);
            }
        }
        
        protected internal override void DoStartDrag(ref TDragObject DragObject)
        {
            // The drag image is built before the inherited start so the image list is ready when
            // dragging begins.
            GenerateDragImage();
            base.DoStartDrag(ref DragObject);
        }
        
        /// <summary>
        /// Handles drags coming from this control while reordering is allowed; other sources, and
        /// all drags when the option is off, go to the inherited handler. It auto-scrolls first,
        /// then finds the target, decides Accept, and shows or clears insertion marks for button
        /// drags.
        /// </summary>
        protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            TButtonItem TargetButton = default(TButtonItem);
            TButtonCategory TargetCategory = default(TButtonCategory);
            if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0)
            {
                // The source is this control itself, or a drag object whose control is this one.
                if (ReferenceEquals(Source, this) || (Source is TBaseDragControlObject && ReferenceEquals((Source as TBaseDragControlObject).Control, this)))
                {
                    uint Delay;
                    // Auto-scrolling runs to completion here and returns only when the cursor
                    // leaves the edge zone or the end is reached.
                    if (ShouldScrollDown(out Delay))
                    {
                        AutoScroll(TScrollCode.scLineDown);
                    }
                    else
                    {
                        if (ShouldScrollUp(out Delay))
                        {
                            AutoScroll(TScrollCode.scLineUp);
                        }
                    }
                    GetTargetAt(X, Y, ref TargetButton, ref TargetCategory);
                    // Ctrl with copying enabled accepts any button drag and switches to the copy
                    // cursor; GetKeyState returns a negative value while the key is down.
                    if ((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0 && WinApi.GetKeyState(WinApi.VK_CONTROL) < 0)
                    {
                        Accept = FDragButton != null;
                        DragCursor = (TCursor)crCatDragCopy;
                    }
                    else
                    {
                        // A move onto a button is accepted unless it is the dragged button or the
                        // one just after it, which would leave the order unchanged; this step
                        // compares indexes without checking the category.
                        Accept = (FDragButton != null && !ReferenceEquals(TargetButton, FDragButton) && TargetButton != null && TargetButton.Index != (FDragButton.Index + 1));
                        DragCursor = crDrag;
                    }
                    if (!Accept)
                    {
                        // Second chance: accepted over a category when there is no target button,
                        // the target is in another category, or it is neither the dragged button
                        // nor its successor.
                        Accept = (FDragButton != null && TargetCategory != null && (TargetButton == null || !ReferenceEquals(TargetCategory, FDragButton.Category) || (!ReferenceEquals(FDragButton, TargetButton) && TargetButton.Index != (FDragButton.Index + 1))));
                        // Category drag: accepted over any other category, or over empty space
                        // unless the dragged category is already last.
                        if (!Accept && FDragCategory != null)
                        {
                            TargetButton = null;
                            Accept = !ReferenceEquals(TargetCategory, FDragCategory);
                            if (Accept && TargetCategory == null)
                            {
                                Accept = !(FDragCategory.Index == Categories.Count - 1);
                            }
                        }
                    }
                    // Insertion marks exist only for button drags; when the drag is rejected or
                    // leaves, they are removed with the drag image hidden.
                    if (FDragButton != null)
                    {
                        if (Accept && State != TDragState.dsDragLeave)
                        {
                            SetInsertionButton(TargetButton, TargetCategory);
                        }
                        else
                        {
                            if (FDragImageList.Dragging)
                            {
                                FDragImageList.HideDragImage();
                            }
                            RemoveInsertionPoints();
                            if (FDragImageList.Dragging)
                            {
                                WinApi.UpdateWindow(Handle);
                                FDragImageList.ShowDragImage();
                            }
                        }
                    }
                }
                else
                {
                    base.DragOver(Source, X, Y, State, ref Accept);
                }
            }
            else
            {
                base.DragOver(Source, X, Y, State, ref Accept);
            }
        }
        
        /// <summary>
        /// Draws one button in Rect. With an OnDrawButton handler outside design mode, the handler
        /// does all drawing. Otherwise the default drawing runs, with OnBeforeDrawButton before it
        /// and OnAfterDrawButton after, both given the original rect, and OnDrawIcon and OnDrawText
        /// may replace the icon and caption parts. Both paths end by resetting the brush to Color.
        /// </summary>
        protected internal virtual void DrawButton([In] TButtonItem Button, TCanvas Canvas, TRect Rect, TButtonDrawState State)
        {
            if (FOnDrawButton != null && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                FOnDrawButton(this, Button, Canvas, Rect, State);
            }
            else
            {
                TRect CaptionRect = default(TRect);
                int x, y, CaptionOffset;
                TColor FillColor, BorderColor;
                TRect OriginalRect = Rect;
                if (FOnBeforeDrawButton != null)
                {
                    FOnBeforeDrawButton(this, Button, Canvas, Rect, State);
                }
                // Drawing happens 1 pixel inside the slot, leaving a gap between neighbouring
                // buttons.
                WinApi.InflateRect(ref Rect, -1, -1);
                Canvas.Font.Color = clBtnText;
                // Hot buttons use HotButtonColor, 10 steps darker when also selected; selected
                // ones use SelectedButtonColor; others use RegularButtonColor. Borders are 50
                // steps darker than the fill, except a focused regular button, whose border comes
                // from SelectedButtonColor.
                if ((State & TButtonDrawState.quavabexHot) != 0)
                {
                    FillColor = FHotButtonColor;
                    if ((State & TButtonDrawState.quavabexSelected) != 0)
                    {
                        FillColor = GetShadowColor(FillColor, -10);
                    }
                    BorderColor = GetShadowColor(FillColor, -50);
                }
                else
                {
                    if ((State & TButtonDrawState.quavabexSelected) != 0)
                    {
                        FillColor = FSelectedButtonColor;
                        BorderColor = GetShadowColor(FillColor, -50);
                    }
                    else
                    {
                        FillColor = FRegularButtonColor;
                        if ((State & TButtonDrawState.quavabexFocused) != 0)
                        {
                            BorderColor = GetShadowColor(FSelectedButtonColor, -50);
                        }
                        else
                        {
                            BorderColor = GetShadowColor(FillColor, -50);
                        }
                    }
                }
                Canvas.Brush.Color = FillColor;
                // A clNone fill draws neither fill nor border.
                if (FillColor != clNone)
                {
                    Canvas.FillRect(Rect);
                    Canvas.Brush.Color = BorderColor;
                    Canvas.FrameRect(Rect);
                }
                // Focus adds a second frame 1 pixel further in, drawn with the current brush.
                if ((State & TButtonDrawState.quavabexFocused) != 0)
                {
                    WinApi.InflateRect(ref Rect, -1, -1);
                    Canvas.FrameRect(Rect);
                }
                Canvas.Brush.Color = FillColor;
                // The caption starts 4 pixels in, 8 with boFullSize, and is centred vertically on
                // the sample text height. Example: inner height 22 and text 16 give y = Top + 3.
                CaptionOffset = Rect.Left + 4;
                int Center;
                Center = Rect.Bottom - Rect.Top;
                y = (Rect.Top + (Center - Canvas.TextHeight("Wg")) / 2);
                if ((ButtonOptions & TCatButtonOptions.boFullSize) != 0)
                {
                    CaptionOffset = CaptionOffset + 4;
                }
                if (y < Rect.Top)
                {
                    y = Rect.Top;
                }
                // A pressed button shifts text and icon by 1 pixel right and down.
                if ((State & TButtonDrawState.quavabexDown) != 0)
                {
                    y++;
                    CaptionOffset++;
                }
                // ImageWidth tells how far the caption moves right: an OnDrawIcon handler sets it
                // by reference, the default path uses the image width plus 1, and it stays 0 with
                // no image.
                int ImageWidth;
                ImageWidth = 0;
                if (FOnDrawIcon != null)
                {
                    FOnDrawIcon(this, Button, Canvas, OriginalRect, State, ref ImageWidth);
                }
                else
                {
                    // The default icon is drawn only for an index inside the list, centred
                    // vertically like the text.
                    if (FImages != null && Button.ImageIndex > -1 && Button.ImageIndex < FImages.Count)
                    {
                        x = (Rect.Top + (Center - FImages.Height) / 2);
                        if (x < Rect.Top)
                        {
                            x = Rect.Top;
                        }
                        if ((State & TButtonDrawState.quavabexDown) != 0)
                        {
                            x++;
                        }
                        FImages.Draw(Canvas, CaptionOffset - 1, x, Button.ImageIndex, true);
                        ImageWidth = FImages.Width + 1;
                    }
                }
                // Insertion mark: a 2-pixel bar, 50 steps darker than the border, on the edge
                // where the dropped button will land. Only one mark is drawn, checked left, top,
                // right, then bottom.
                if ((State & (TButtonDrawState.quavabexInsertTop | TButtonDrawState.quavabexInsertBottom | TButtonDrawState.quavabexInsertLeft | TButtonDrawState.quavabexInsertRight)) != 0)
                {
                    Canvas.Brush.Color = GetShadowColor(BorderColor, -50);
                    CaptionRect = Rect;
                    if ((State & TButtonDrawState.quavabexInsertLeft) != 0)
                    {
                        CaptionRect.Left = CaptionRect.Left - 2;
                        CaptionRect.Right = CaptionRect.Left + 2;
                    }
                    else
                    {
                        if ((State & TButtonDrawState.quavabexInsertTop) != 0)
                        {
                            CaptionRect.Top = CaptionRect.Top - 1;
                            CaptionRect.Bottom = CaptionRect.Top + 2;
                        }
                        else
                        {
                            if ((State & TButtonDrawState.quavabexInsertRight) != 0)
                            {
                                CaptionRect.Right = CaptionRect.Right + 2;
                                CaptionRect.Left = CaptionRect.Right - 2;
                            }
                            else
                            {
                                if ((State & TButtonDrawState.quavabexInsertBottom) != 0)
                                {
                                    CaptionRect.Bottom = CaptionRect.Bottom + 1;
                                    CaptionRect.Top = CaptionRect.Bottom - 2;
                                }
                            }
                        }
                    }
                    Canvas.FillRect(CaptionRect);
                    // The brush returns to the fill colour so the caption background matches the
                    // button.
                    Canvas.Brush.Color = FillColor;
                }
                // Captions need boShowCaptions; with a clNone fill the brush is cleared so the
                // text gets no background box.
                if ((FButtonOptions & TCatButtonOptions.boShowCaptions) != 0)
                {
                    if (FillColor == clNone)
                    {
                        Canvas.Brush.Style = TBrushStyle.bsClear;
                    }
                    // The caption rect begins after the icon and stops 2 pixels short of the right
                    // and bottom edges.
                    CaptionOffset = CaptionOffset + ImageWidth;
                    CaptionRect.Left = CaptionOffset;
                    CaptionRect.Right = Rect.Right - 2;
                    CaptionRect.Top = y;
                    CaptionRect.Bottom = Rect.Bottom - 2;
                    if (FOnDrawText != null)
                    {
                        FOnDrawText(this, Button, Canvas, CaptionRect, State);
                    }
                    else
                    {
                        string Text = Button.Caption;
                        Canvas.TextRect(ref CaptionRect, ref Text, TTextFormat.tfEndEllipsis | TTextFormat.tfVerticalCenter);
                    }
                }
                if (FOnAfterDrawButton != null)
                {
                    FOnAfterDrawButton(this, Button, Canvas, OriginalRect, State);
                }
            }
            // Runs for both the custom and default paths so later drawing on this canvas starts
            // from the control colour.
            Canvas.Brush.Color = Color;
        }
        
        /// <summary>
        /// Runs a button's click behaviour or raises the category click event.
        /// </summary>
        protected internal virtual void DoItemClicked([In] TBaseItem Item)
        {
            if (Item is TButtonItem)
            {
                TButtonItem The_Item = (TButtonItem)Item;
                TNotifyEvent CurrentMethod = The_Item.get_OnClick();
                // An OnClick that differs from the action's OnExecute is called directly; when it
                // equals it, the action link is used instead of the handler.
                if (CurrentMethod != null && The_Item.Action != null && !Elrevia.Vcl.Units.Classes.DelegatesEqual(CurrentMethod, The_Item.Action.OnExecute))
                {
                    CurrentMethod(this);
                }
                else
                {
                    // At run time the action link executes; in design mode, or without a link, the
                    // button's OnClick runs, or else the control's OnButtonClicked.
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && The_Item.ActionLink != null)
                    {
                        The_Item.ActionLink.Execute(this);
                    }
                    else
                    {
                        if (CurrentMethod != null)
                        {
                            CurrentMethod(this);
                        }
                        else
                        {
                            if (FOnButtonClicked != null)
                            {
                                FOnButtonClicked(this, The_Item);
                            }
                        }
                    }
                }
            }
            else
            {
                if (Item is TButtonCategory && FOnCategoryClicked != null)
                {
                    FOnCategoryClicked(this, Item as TButtonCategory);
                }
            }
        }
        
        /// <summary>
        /// OnSelectedItemChange fires for a button or for a null selection,
        /// OnSelectedCategoryChange for a category.
        /// </summary>
        protected internal virtual void DoSelectedItemChanged([In] TBaseItem Item)
        {
            if (Item == null || Item is TButtonItem)
            {
                if (FOnSelectedButtonChange != null)
                {
                    FOnSelectedButtonChange(this, Item as TButtonItem);
                }
            }
            else
            {
                if (Item is TButtonCategory && FOnSelectedCategoryChange != null)
                {
                    FOnSelectedCategoryChange(this, Item as TButtonCategory);
                }
            }
        }
        
        /// <summary>
        /// When no inherited wheel handler took the event, the hot button is cleared and the event
        /// is reported handled even if nothing moves. With a scroll range, no modifier scrolls a
        /// line and Ctrl scrolls a page; otherwise Shift moves the selection to the previous button
        /// through GetNextButton.
        /// </summary>
        protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
        {
            bool Result;
            Result = base.DoMouseWheelUp(Shift, MousePos);
            if (!Result)
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                Result = true;
                if (FScrollBarMax > 0 && Shift == 0)
                {
                    ScrollPosChanged(TScrollCode.scLineUp, 0);
                }
                else
                {
                    if (FScrollBarMax > 0 && (Shift & TShiftState.ssCtrl) != 0)
                    {
                        ScrollPosChanged(TScrollCode.scPageUp, 0);
                    }
                    else
                    {
                        if ((Shift & TShiftState.ssShift) != 0)
                        {
                            TBaseItem NewItem = GetNextButton(SelectedItem, false);
                            if (NewItem != null)
                            {
                                SelectedItem = NewItem;
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Same as DoMouseWheelUp in the other direction: a line or page down, or the next button
        /// with Shift.
        /// </summary>
        protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
        {
            bool Result;
            Result = base.DoMouseWheelDown(Shift, MousePos);
            if (!Result)
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                Result = true;
                if (FScrollBarMax > 0 && Shift == 0)
                {
                    ScrollPosChanged(TScrollCode.scLineDown, 0);
                }
                else
                {
                    if (FScrollBarMax > 0 && (Shift & TShiftState.ssCtrl) != 0)
                    {
                        ScrollPosChanged(TScrollCode.scPageDown, 0);
                    }
                    else
                    {
                        if ((Shift & TShiftState.ssShift) != 0)
                        {
                            TBaseItem NewItem = GetNextButton(SelectedItem, true);
                            if (NewItem != null)
                            {
                                SelectedItem = NewItem;
                            }
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// MouseDown and MouseMove consult this before starting a drag.
        /// </summary>
        protected internal virtual bool GetAllowReorder()
        {
            bool Result = (ButtonOptions & TCatButtonOptions.boAllowReorder) != 0;
            return Result;
        }
        
        /// <summary>
        /// The selected category itself, the category of a selected button, or null.
        /// </summary>
        protected internal virtual TButtonCategory GetCurrentCategory()
        {
            TButtonCategory Result = null;
            if (FSelectedItem != null)
            {
                if (FSelectedItem is TButtonCategory)
                {
                    Result = (TButtonCategory)FSelectedItem;
                }
                else
                {
                    if (FSelectedItem is TButtonItem)
                    {
                        Result = ((TButtonItem)FSelectedItem).Category;
                    }
                }
            }
            return Result;
        }
        
        protected internal virtual TButtonCategories.MetaClass GetButtonCategoriesClass()
        {
            // The constructor creates the categories collection through this method, so an
            // override changes the collection type.
            TButtonCategories.MetaClass Result = TButtonCategories.MetaClass.Instance;
            return Result;
        }
        
        protected internal virtual TButtonCategory.MetaClass GetButtonCategoryClass()
        {
            TButtonCategory.MetaClass Result = TButtonCategory.MetaClass.Instance;
            return Result;
        }
        
        protected internal virtual TButtonItem.MetaClass GetButtonItemClass()
        {
            TButtonItem.MetaClass Result = TButtonItem.MetaClass.Instance;
            return Result;
        }
        
        protected internal int GetScrollPos()
        {
            int Result = FScrollBarPos;
            return Result;
        }
        
        /// <summary>
        /// Unlike ScrollPosChanged, the value is neither clamped nor sent to the native bar here;
        /// Resize does both, and it runs only while the categories are not in an update block.
        /// </summary>
        protected internal void SetScrollPos([In] int Value)
        {
            if (FScrollBarPos != Value)
            {
                FScrollBarPos = Value;
                if (Categories.UpdateCount == 0)
                {
                    Resize();
                }
            }
        }
        
        /// <summary>
        /// A left press resets FDragStarted, selects the button under the cursor or clears the
        /// selection, and takes focus. A pressed button becomes both the down button and the drag
        /// candidate. On a category area with no button, the category is selected and, if
        /// reordering is allowed, becomes the drag candidate. MouseMove starts the drag and MouseUp
        /// completes the click.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            TButtonCategory Category = default(TButtonCategory);
            base.MouseDown(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft)
            {
                FDragStarted = false;
                Category = GetCategoryAt(X, Y);
                // The category found here is passed on so GetButtonAt does not search again.
                FDownButton = GetButtonAt(X, Y, Category);
                SetSelectedItem(FDownButton);
                if (!Focused() && CanFocus())
                {
                    WinApi.SetFocus(Handle);
                }
                if (FDownButton != null)
                {
                    FDragButton = FDownButton;
                    FDragStartPos = Point(X, Y);
                    // Repaints the pressed button so it is drawn in the down state.
                    UpdateButton(FDownButton);
                }
                else
                {
                    if (Category != null)
                    {
                        SetSelectedItem(Category);
                        if (GetAllowReorder())
                        {
                            FDragCategory = Category;
                            FDragStartPos = Point(X, Y);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Starts drags and tracks the hot button. While a drag candidate exists and reordering is
        /// allowed, moving DragThreshold pixels or more on either axis cancels the pressed state,
        /// clears the hot button and starts the drag at once; the method then returns without hot
        /// tracking.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            TButtonItem Button;
            int Threshold;
            TButtonItem OldHotButton;
            base.MouseMove(Shift, X, Y);
            if (GetAllowReorder() && (FDragButton != null || FDragCategory != null))
            {
                Threshold = Mouse.DragThreshold;
                if (System.Math.Abs(FDragStartPos.X - X) >= Threshold || System.Math.Abs(FDragStartPos.Y - Y) >= Threshold)
                {
                    // The start position moves to the current point; GenerateDragImage computes
                    // the hotspot from it.
                    FDragStartPos.X = X;
                    FDragStartPos.Y = Y;
                    FDownButton = null;
                    if (FHotButton != null)
                    {
                        OldHotButton = FHotButton;
                        FHotButton = null;
                        UpdateButton(OldHotButton);
                        // The old hot button is repainted at once so the drag image is not built
                        // over a hot highlight.
                        WinApi.UpdateWindow(Handle);
                        DoHotButton();
                    }
                    FDragStarted = true;
                    DoBeginDrag(true, -1);
                    return;
                }
            }
            // When the button under the cursor changes, the old and new ones are repainted and
            // OnHotButton is raised.
            Button = GetButtonAt(X, Y, null);
            if (!ReferenceEquals(Button, FHotButton))
            {
                OldHotButton = FHotButton;
                FHotButton = Button;
                UpdateButton(OldHotButton);
                UpdateButton(FHotButton);
                DoHotButton();
            }
            // The first move after entering registers for one WM_MOUSELEAVE; the request ends once
            // the message is sent, so WMMouseLeave resets the flag to register again next time.
            if (!FMouseInControl)
            {
                FMouseInControl = true;
                tagTRACKMOUSEEVENT TBuffer = new tagTRACKMOUSEEVENT();
                TBuffer.cbSize = (uint)Marshal.SizeOf(typeof(tagTRACKMOUSEEVENT));
                TBuffer.dwFlags = (uint)WinApi.TME_LEAVE;
                TBuffer.hwndTrack = Handle;
                TBuffer.dwHoverTime = 0;
                WinApi.TrackMouseEvent(ref TBuffer);
            }
        }
        
        /// <summary>
        /// Completes a left click that did not become a drag. Releasing over the same button that
        /// was pressed selects it and runs its click handling; otherwise a release inside a
        /// non-empty category's caption area toggles Collapsed. Click fires in both cases.
        /// </summary>
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft && !FDragStarted)
            {
                // Drag candidates are cleared here, so a press that never moved far enough cannot
                // start a drag later.
                TButtonItem OldDownButton = FDownButton;
                FDownButton = null;
                FDragButton = null;
                FDragCategory = null;
                if (OldDownButton != null)
                {
                    UpdateButton(OldDownButton);
                }
                if (OldDownButton != null && ReferenceEquals(GetButtonAt(X, Y, null), OldDownButton))
                {
                    SelectedItem = OldDownButton;
                    DoItemClicked(FSelectedItem);
                }
                else
                {
                    TButtonCategory Category = GetCategoryAt(X, Y);
                    // The null-conditional comparison is false for a null category, so no rect is
                    // computed outside all categories.
                    if (Category?.Items.Count > 0)
                    {
                        TRect Rect = GetCategoryRect(Category, true);
                        if (PtInRect(Rect, Point(X, Y)))
                        {
                            Category.Collapsed = !Category.Collapsed;
                        }
                    }
                }
                Click();
            }
            // Cleared for every mouse button so the next press starts fresh.
            FDragStarted = false;
        }
        
        /// <summary>
        /// Drops references to components being removed: the image list, or the action of any
        /// button that uses it.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (ReferenceEquals(AComponent, Images))
                {
                    Images = null;
                }
                else
                {
                    if (AComponent is TBasicAction)
                    {
                        int cat, i;
                        int loopend = FButtonCategories.Count - 1;
                        for (cat = 0; cat <= loopend; cat++)
                        {
                            int loopend1 = FButtonCategories[cat].Items.Count - 1;
                            for (i = 0; i <= loopend1; i++)
                            {
                                if (ReferenceEquals(AComponent, FButtonCategories[cat].Items[i].Action))
                                {
                                    FButtonCategories[cat].Items[i].Action = null;
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Fills the background, flat or as a gradient, then draws categories from the first one
        /// reaching the scroll offset, stepping by each stored extent, and stops after one passes
        /// the client edge. Example: offset 72 and first category 60..154 give PaintStart -12, so
        /// its top 12 pixels fall above the client area.
        /// </summary>
        protected internal override void Paint()
        {
            int PaintStart;
            TButtonCategory TheItem;
            int loopend;
            int i;
            int FirstCategory = GetIndexOfFirstCategory();
            if (BackgroundGradientColor == clNone)
            {
                Canvas.Brush.Color = Color;
                Canvas.FillRect(ClientRect);
            }
            else
            {
                GradientFillCanvas(Canvas, Color, BackgroundGradientColor, ClientRect, BackgroundGradientDirection);
            }
            if (FirstCategory > -1 && FirstCategory < FButtonCategories.Count)
            {
                PaintStart = FButtonCategories[FirstCategory].FStart - GetScrollOffset();
                int PaintTo;
                if (FButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    PaintTo = ClientHeight;
                }
                else
                {
                    PaintTo = ClientWidth;
                }
                loopend = FButtonCategories.Count - 1;
                for (i = FirstCategory; i <= loopend; i++)
                {
                    TheItem = FButtonCategories[i];
                    DrawCategory(TheItem, Canvas, PaintStart);
                    PaintStart = PaintStart + (TheItem.FEnd - TheItem.FStart);
                    if (PaintStart > PaintTo)
                    {
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Recomputes every category's extent and the scroll range. Nothing happens without a
        /// handle or before CalcBufferSizes has set the gutter. When the content is longer than the
        /// client area, the range, page and maximum position are set, the position clamped and the
        /// bar shown; otherwise scrolling resets and the bar is hidden.
        /// </summary>
        protected internal override void Resize()
        {
            base.Resize();
            int Size, ClientSize;
            tagSCROLLINFO SI = default(tagSCROLLINFO);
            if (!HandleAllocated() || FGutterSize == 0)
            {
                return;
            }
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                // These calls store FStart and FEnd on each category as a side effect, besides
                // returning the total length.
                Size = CalcButtonSizeV(this);
                ClientSize = ClientHeight;
            }
            else
            {
                Size = CalcButtonSizeH(this);
                ClientSize = ClientWidth;
            }
            if (Size > ClientSize)
            {
                // Example: content 500, client 200, FScrollSize 24: range 20, page 8, maximum
                // position 13.
                FScrollBarMax = Size / FScrollSize;
                SI.nMax = FScrollBarMax;
                ClientSize = ClientSize / FScrollSize;
                if (FScrollBarMax > ClientSize)
                {
                    FPageAmount = ClientSize;
                }
                else
                {
                    FPageAmount = FScrollBarMax;
                }
                // The maximum position leaves a full page visible at the end.
                FScrollBarMax = FScrollBarMax - FPageAmount + 1;
                if (FScrollBarPos > FScrollBarMax)
                {
                    FScrollBarPos = FScrollBarMax;
                }
                SI.cbSize = (uint)Marshal.SizeOf(typeof(tagSCROLLINFO));
                SI.fMask = (uint)(WinApi.SIF_RANGE | WinApi.SIF_PAGE | WinApi.SIF_POS);
                SI.nMin = 0;
                SI.nPos = FScrollBarPos;
                SI.nPage = (uint)FPageAmount;
                // Range, page and position are sent together; the last argument asks for a redraw.
                WinApi.SetScrollInfo(Handle, cScrollBarKind[(int)FButtonFlow], ref SI, ((Elrevia.Delphi.LongBool)(-1)));
                ShowScrollBar(true);
            }
            else
            {
                FScrollBarPos = 0;
                FScrollBarMax = 0;
                ShowScrollBar(false);
            }
        }
        
        /// <summary>
        /// Scrolls so a rect in client coordinates becomes visible. A rect starting before the
        /// client area scrolls back by its start, rounded up when more than 3 pixels of a unit
        /// remain, never below 0. A rect past the end scrolls forward to align its end with the
        /// client edge, or its start with the client start when it is larger than the client area
        /// or PlaceOnTop is set, never beyond FScrollBarMax.
        /// </summary>
        protected internal void ScrollRectIntoView([In] TRect Rect, bool PlaceOnTop = false)
        {
            int Amount;
            int StartPos, EndPos, ClientSize;
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                StartPos = Rect.Top;
                EndPos = Rect.Bottom;
                ClientSize = ClientHeight;
            }
            else
            {
                StartPos = Rect.Left;
                EndPos = Rect.Right;
                ClientSize = ClientWidth;
            }
            if (StartPos < 0)
            {
                // Example: Top -30 with FScrollSize 24 is 1 unit with 6 pixels left over, more
                // than 3, so 2 units.
                Amount = ScrollAmount(this, -1 * StartPos, true);
                if (FScrollBarPos - Amount < 0)
                {
                    Amount = FScrollBarPos;
                }
                ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos - Amount);
            }
            else
            {
                if (StartPos > ClientSize || EndPos > ClientSize)
                {
                    if (EndPos - StartPos > ClientSize | PlaceOnTop)
                    {
                        // Aligning the start rounds down. Example: StartPos 250 at 24 per unit is
                        // 10 units, leaving the start 10 pixels below the edge.
                        Amount = ScrollAmount(this, StartPos, false);
                    }
                    else
                    {
                        Amount = ScrollAmount(this, EndPos - ClientSize, true);
                    }
                    if (FScrollBarPos + Amount > FScrollBarMax)
                    {
                        ScrollPosChanged(TScrollCode.scPosition, FScrollBarMax);
                    }
                    else
                    {
                        ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos + Amount);
                    }
                }
            }
        }
        
        [MessageMethod(CM_FONTCHANGED)]
        public virtual void CMFontchanged(ref TMessage Message)
        {
            // Font metrics set the caption and gutter sizes, so they are re-measured and the
            // layout recomputed.
            base.CMFontChanged(ref Message);
            CalcBufferSizes();
            Resize();
            Invalidate();
        }

        /// <summary>
        /// Sets default size, style flags, button sizes, options and colours, and creates the owned
        /// categories collection, the image change link and the drag image list. No layout is
        /// computed here; that waits until CreateHandle.
        /// </summary>
        public TCategoryButtons(Component AOwner) : base(AOwner)
        {
            Width = 100;
            Height = 100;
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks | TControlStyle.csDisplayDragImage | TControlStyle.csPannable;
            // Created through the virtual factory so a descendant can supply its own collection
            // class.
            FButtonCategories = GetButtonCategoriesClass().CreateInstance(this) as TButtonCategories;
            FBorderStyle = TBorderStyle.bsSingle;
            FButtonWidth = 24;
            FButtonHeight = 24;
            FGradientDirection = TGradientDirection.gdHorizontal;
            FImageChangeLink = new TChangeLink();
            // Any change in the assigned image list reaches ImageListChange through this link.
            FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
            FDoubleBuffered = true;
            FDragImageList = new TDragImageList((Component)null);
            FButtonOptions = TCatButtonOptions.boGradientFill | TCatButtonOptions.boShowCaptions | TCatButtonOptions.boVerticalCategoryCaptions;
            FHotButtonColor = (TColor)15717318;
            FSelectedButtonColor = GetShadowColor(clBtnFace, -10);
            FRegularButtonColor = GetHighLightColor(clBtnFace, 15);
            FBackgroundGradientColor = clNone;
            TabStop = true;
            Color = clWindow;
        }
        
        /// <summary>
        /// Frees the owned drag image list, categories and change link once, guarded by Disposed_,
        /// and clears selection references before the inherited dispose.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FDragImageList.Free();
                FButtonCategories.Free();
                FImageChangeLink.Free();
                FSelectedItem = null;
                FFocusedItem = null;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Copies categories and layout properties from another instance through their setters, so
        /// layout and repainting follow.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TCategoryButtons)
            {
                Categories = (Source as TCategoryButtons).Categories;
                ButtonHeight = (Source as TCategoryButtons).ButtonHeight;
                ButtonWidth = (Source as TCategoryButtons).ButtonWidth;
                ButtonOptions = (Source as TCategoryButtons).ButtonOptions;
            }
            else
            {
                base.Assign(Source);
            }
        }
        
        /// <summary>
        /// The category of the selected item: the selected category itself, or the category that contains the selected button; nil if nothing is selected.</summary>
        [Browsable(false)]
        public TButtonCategory CurrentCategory { get { TButtonCategory Result = GetCurrentCategory(); return Result; } }
        /// <summary>
        /// Use DragButton when you are re-ordering buttons at runtime in a TCategoryButtons control.</summary>
        [Browsable(false)]
        public TButtonItem DragButton { get { TButtonItem Result = FDragButton; return Result; } [param: In] set { SetDragButton(value); } }
        /// <summary>
        /// Use DragCategory when you are re-ordering categories at runtime in a TCategoryButtons control.</summary>
        [Browsable(false)]
        public TButtonCategory DragCategory { get { TButtonCategory Result = FDragCategory; return Result; } set { FDragCategory = value; } }
        /// <summary>
        /// The image list that holds the drag image used while dragging items within the control.</summary>
        [Browsable(false)]
        public TDragImageList DragImageList { get { TDragImageList Result = FDragImageList; return Result; } }
        
        /// <summary>
        /// Handles drops coming from this control while reordering is allowed. Insertion marks are
        /// removed and the target recomputed from the drop point. A button drag over a category is
        /// copied with Ctrl held and copying enabled, otherwise moved; else a dragged category is
        /// reordered. Drag candidates are cleared afterwards.
        /// </summary>
        public override void DragDrop(object Source, int X, int Y)
        {
            TButtonItem TargetButton = default(TButtonItem);
            TButtonCategory TargetCategory = default(TButtonCategory);
            if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0)
            {
                if (ReferenceEquals(Source, this) || (Source is TBaseDragControlObject && ReferenceEquals((Source as TBaseDragControlObject).Control, this)))
                {
                    RemoveInsertionPoints();
                    GetTargetAt(X, Y, ref TargetButton, ref TargetCategory);
                    if (TargetCategory != null && FDragButton != null)
                    {
                        if ((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0 && WinApi.GetKeyState(WinApi.VK_CONTROL) < 0)
                        {
                            DoCopyButton(FDragButton, TargetCategory, TargetButton);
                        }
                        else
                        {
                            DoReorderButton(FDragButton, TargetCategory, TargetButton);
                        }
                    }
                    else
                    {
                        if (FDragCategory != null)
                        {
                            DoReorderCategory(FDragCategory, TargetCategory);
                        }
                    }
                    FDragButton = null;
                    FDragCategory = null;
                }
                else
                {
                    base.DragDrop(Source, X, Y);
                }
            }
            else
            {
                base.DragDrop(Source, X, Y);
            }
        }
        
        /// <summary>
        /// Renders the dragged button or category into a temporary bitmap and loads it as the only
        /// image of the drag image list. The bitmap is freed in finally either way.
        /// </summary>
        public void GenerateDragImage()
        {
            TBitmap Bitmap = new TBitmap();
            TButtonDrawState ButtonState;
            TRect DragButtonRect = default(TRect);
            try
            {
                if (FDragButton != null)
                {
                    DragButtonRect = GetButtonRect(FDragButton);
                    Bitmap.Width = DragButtonRect.Right - DragButtonRect.Left;
                    Bitmap.Height = DragButtonRect.Bottom - DragButtonRect.Top;
                    // The dragged flag is passed to DrawButton so a custom draw handler can tell
                    // the drag image apart.
                    ButtonState = TButtonDrawState.quavabexDragged;
                    if (ReferenceEquals(FSelectedItem, FDragButton))
                    {
                        ButtonState |= TButtonDrawState.quavabexSelected;
                    }
                    Bitmap.Canvas.Brush.Color = clBtnFace;
                    Bitmap.Canvas.FillRect(Rect(0, 0, Bitmap.Width, Bitmap.Height));
                    DrawButton(FDragButton, Bitmap.Canvas, Rect(0, 0, Bitmap.Width, Bitmap.Height), ButtonState);
                }
                else
                {
                    if (FDragCategory != null)
                    {
                        // The category is drawn at position 0 so it starts near the bitmap's
                        // origin; the extra 3 and 2 pixels allow for the 1- and 2-pixel insets
                        // that GetCategoryBounds applies.
                        DragButtonRect = GetCategoryRect(FDragCategory, false);
                        Bitmap.Width = DragButtonRect.Right - DragButtonRect.Left + 3;
                        Bitmap.Height = DragButtonRect.Bottom - DragButtonRect.Top + 2;
                        Bitmap.Canvas.Brush.Color = clBtnFace;
                        Bitmap.Canvas.FillRect(Rect(0, 0, Bitmap.Width, Bitmap.Height));
                        DrawCategory(FDragCategory, Bitmap.Canvas, 0);
                    }
                }
                if (FDragButton != null || FDragCategory != null)
                {
                    FDragImageList.Clear();
                    FDragImageList.Width = Bitmap.Width;
                    FDragImageList.Height = Bitmap.Height;
                    FDragImageList.Add(Bitmap, null);
                    // The hotspot is the drag start relative to the item's top-left, less the drag
                    // threshold on both axes. Example: start (40, 70), item at (28, 60), threshold
                    // 5 give (7, 5).
                    FDragImageList.DragHotspot = Point(FDragStartPos.X - DragButtonRect.Left - Mouse.DragThreshold, FDragStartPos.Y - DragButtonRect.Top - Mouse.DragThreshold);
                }
            }
            finally
            {
                Bitmap.Free();
            }
        }
        
        /// <summary>
        /// GetButtonRect retrieves the bounding rectangle for the specified Item.</summary>
        /// <returns>
        /// <para>A TRect.</para></returns>
        public TRect GetButtonRect([In] TBaseItem Item)
        {
            TButtonItem The_Item;
            int CategoryStart;
            TRect Result = default(TRect);
            int ItemRow, ItemCol, ButtonsPerRow;
            TRect CategoryRect;
            TRect F = default(TRect);
            if (Item is TButtonItem)
            {
                The_Item = (TButtonItem)Item;
                // The category's content position minus the scroll offset gives client
                // coordinates; its button area stays empty when collapsed, so the result stays
                // empty too.
                CategoryStart = The_Item.Category.FStart - GetScrollOffset();
                CategoryRect = Rect(0, 0, 0, 0);
                GetCategoryBounds(The_Item.Category, CategoryStart, ref F, ref CategoryRect);
                if (!IsRectEmpty(CategoryRect))
                {
                    if (FButtonFlow == TCatButtonFlow.cbfVertical)
                    {
                        ButtonsPerRow = CalcButtonsPerRow();
                    }
                    else
                    {
                        // In horizontal flow the per-row count is the button area's width over the
                        // button width, matching how DrawCategory wraps. Example: area 72 wide and
                        // width 24 give 3 per row, so index 4 is row 1, column 1.
                        ButtonsPerRow = (CategoryRect.Right - CategoryRect.Left) / FButtonWidth;
                    }
                    ItemRow = The_Item.Index / ButtonsPerRow;
                    Result.Top = CategoryRect.Top + ItemRow * FButtonHeight;
                    if (FButtonFlow == TCatButtonFlow.cbfVertical && ((FButtonOptions & TCatButtonOptions.boFullSize) != 0))
                    {
                        Result.Left = CategoryRect.Left;
                        Result.Right = CategoryRect.Right;
                    }
                    else
                    {
                        ItemCol = The_Item.Index % ButtonsPerRow;
                        Result.Left = CategoryRect.Left + ItemCol * FButtonWidth;
                        Result.Right = Result.Left + FButtonWidth;
                    }
                    Result.Bottom = Result.Top + FButtonHeight;
                }
            }
            else
            {
                // Categories, and other non-button items, use their own Bounds.
                Result = Item.Bounds;
            }
            return Result;
        }
        
        /// <summary>
        /// GetCategoryRect retrieves the bounding rectangle of the specified Category.</summary>
        /// <returns>
        /// <para>A TRect.</para></returns>
        public TRect GetCategoryRect([In] TButtonCategory Category, bool ButtonOnly = false)
        {
            TRect Result = Rect(0, 0, 0, 0);
            int CategoryStart;
            // ButtonOnly narrows the result to the caption strip; MouseUp uses that narrowed rect
            // as the collapse-toggle area.
            CategoryStart = Category.FStart - GetScrollOffset();
            TRect F = default(TRect);
            GetCategoryBounds(Category, CategoryStart, ref Result, ref F);
            if (ButtonOnly)
            {
                AdjustCategoryBounds(Category, ref Result);
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the drag image list stored by the control.</summary>
        public override TDragImageList GetDragImages()
        {
            TDragImageList Result = FDragImageList;
            return Result;
        }
        
        /// <summary>
        /// GetButtonAt retrieves a TButtonItem from the specified coordinates.</summary><remarks><para>It returns nil if the coordinates in the control are not over a button.</para></remarks>
        /// <param name="X">
        /// <para>The X coordinate within the control.</para></param>
        /// <param name="Y">
        /// <para>The Y coordinate within the control.</para></param>
        /// <param name="Category">
        /// <para>The category where the item is to be found.</para></param>
        /// <returns>
        /// <para>A TButtonItem.</para></returns>
        public TButtonItem GetButtonAt(int X, int Y, TButtonCategory Category = null)
        {
            TRect CategoryRect = default(TRect), CategoryBounds = default(TRect);
            TButtonItem Result = null;
            // Hit-tests in content coordinates: the scroll offset is added to the flow-axis
            // coordinate and the category is laid out at its FStart.
            if (Category == null)
            {
                Category = GetCategoryAt(X, Y);
            }
            if (Category != null)
            {
                if (FButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    Y += GetScrollOffset();
                }
                else
                {
                    X += GetScrollOffset();
                }
                GetCategoryBounds(Category, Category.FStart, ref CategoryRect, ref CategoryBounds);
                // Bounds are inclusive on all four sides.
                if (X >= CategoryBounds.Left && X <= CategoryBounds.Right && Y >= CategoryBounds.Top && Y <= CategoryBounds.Bottom)
                {
                    int Col, Row, Index;
                    // Example: button area from (9, 20), size 24, 3 per row: point (60, 70) gives
                    // row 2, column 2, index 8.
                    Row = (Y - CategoryBounds.Top) / FButtonHeight;
                    if (FButtonFlow == TCatButtonFlow.cbfVertical && ((FButtonOptions & TCatButtonOptions.boFullSize) != 0))
                    {
                        Col = 0;
                    }
                    else
                    {
                        Col = (X - CategoryBounds.Left) / FButtonWidth;
                        // A column whose right edge would pass the area means the point lies in
                        // leftover space at the row's end.
                        if (CategoryBounds.Left + (Col + 1) * FButtonWidth > CategoryBounds.Right)
                        {
                            return Result;
                        }
                    }
                    // Calculate the proper button
                    int ButtonsPerRow;
                    if (FButtonFlow == TCatButtonFlow.cbfVertical)
                    {
                        ButtonsPerRow = CalcButtonsPerRow();
                    }
                    else
                    {
                        ButtonsPerRow = (CategoryBounds.Right - CategoryBounds.Left) / FButtonWidth;
                    }
                    Index = (Row * ButtonsPerRow) + Col;
                    // An index past the last item, in a partly filled last row, gives null.
                    if (Index < Category.Items.Count)
                    {
                        Result = Category.Items[Index];
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// GetCategoryAt works out which TButtonCategory lies under the X and Y coordinates</summary>
        /// <param name="X">
        /// <para>The X coordinate within the control.</para></param>
        /// <param name="Y">
        /// <para>The Y coordinate within the control.</para></param>
        /// <returns>
        /// <para>A TButtonCategory.</para></returns>
        public TButtonCategory GetCategoryAt(int X, int Y)
        {
            int i, Check;
            TButtonCategory Result = null;
            // Points outside the control's Width and Height give null.
            if (X >= 0 && X < Width && Y >= 0 && Y < Height)
            {
                if (FButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    Check = Y + GetScrollOffset();
                }
                else
                {
                    Check = X + GetScrollOffset();
                }
                int loopend = FButtonCategories.Count - 1;
                for (i = 0; i <= loopend; i++)
                {
                    // Extents run end to end from 0, so the first category whose end reaches the
                    // point contains it; past the last end the result is null.
                    if (Check <= FButtonCategories[i].FEnd)
                    {
                        Result = FButtonCategories[i];
                        break;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// When you need DragDrop functionality you would often need to remove this insertion points lines when the dragging ended.</summary><remarks><para>This is what the RemoveInsertionPoints method allows.</para></remarks>
        public void RemoveInsertionPoints()
        {
            // Each mark is cleared and its former button invalidated, so the bar disappears on the
            // next paint.
            RemoveInsertionPoint(this, ref FInsertTop);
            RemoveInsertionPoint(this, ref FInsertLeft);
            RemoveInsertionPoint(this, ref FInsertRight);
            RemoveInsertionPoint(this, ref FInsertBottom);
        }
        
        public void ScrollIntoView([In] TBaseItem Item)
        {
            if (Item is TButtonItem)
            {
                TButtonItem Btn = (TButtonItem)Item;
                // A button in a collapsed category is not drawn, so its category is scrolled to
                // instead.
                if (Btn.Category.Collapsed)
                {
                    ScrollIntoView(Btn.Category);
                }
                else
                {
                    // Buttons and categories are both placed at the start of the view when
                    // scrolling forward.
                    ScrollRectIntoView(Item.Bounds, true);
                }
            }
            else
            {
                if (Item is TButtonCategory)
                {
                    ScrollRectIntoView(GetCategoryRect(Item as TButtonCategory, false), true);
                }
            }
        }
        
        /// <summary>
        /// Sets insertion marks for a pending button drop; nothing happens during category drags.
        /// The column count decides orientation: one column marks top and bottom edges, more
        /// columns left and right.
        /// </summary>
        public void SetInsertionButton(TButtonItem InsertionButton, TButtonCategory InsertionCategory)
        {
            if (FDragCategory == null)
            {
                int CategoryPosition = GetInsertionColumns(this, InsertionCategory);
                // Over a non-empty category without a target button the drop goes to the end, so
                // the last button gets a bottom or right mark.
                if (InsertionButton == null && InsertionCategory != null && InsertionCategory.Items.Count > 0)
                {
                    if (FDragImageList.Dragging)
                    {
                        FDragImageList.HideDragImage();
                    }
                    RemoveInsertionPoints();
                    InsertionButton = InsertionCategory.Items[InsertionCategory.Items.Count - 1];
                    if (CategoryPosition == 1)
                    {
                        FInsertBottom = InsertionButton;
                    }
                    else
                    {
                        FInsertRight = InsertionButton;
                    }
                    ProcessInsertion(this);
                    if (FDragImageList.Dragging)
                    {
                        FDragImageList.ShowDragImage();
                    }
                }
                else
                {
                    // The marks are rebuilt only when the target changes, with the drag image
                    // hidden meanwhile.
                    if (CategoryPosition == 1 && !ReferenceEquals(FInsertTop, InsertionButton) || CategoryPosition > 1 && !ReferenceEquals(FInsertLeft, InsertionButton))
                    {
                        if (FDragImageList.Dragging)
                        {
                            FDragImageList.HideDragImage();
                        }
                        RemoveInsertionPoints();
                        if (CategoryPosition == 1)
                        {
                            FInsertTop = InsertionButton;
                            // The target gets a top or left mark and the button before it a bottom
                            // or right mark, so both sides of the gap are drawn.
                            FInsertBottom = GetNextButtonInGroup(InsertionButton, false);
                        }
                        else
                        {
                            FInsertLeft = InsertionButton;
                            FInsertRight = GetNextButtonInGroup(InsertionButton, false);
                        }
                        ProcessInsertion(this);
                        if (FDragImageList.Dragging)
                        {
                            FDragImageList.ShowDragImage();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds where a drop at X, Y would land: the category under the point and the button the
        /// dragged item would go before.
        /// </summary>
        public void GetTargetAt(int X, int Y, ref TButtonItem TargetButton, ref TButtonCategory TargetCategory)
        {
            TargetCategory = GetCategoryAt(X, Y);
            TargetButton = GetButtonAt(X, Y, TargetCategory);
            if (TargetButton != null)
            {
                TRect Rect = GetButtonRect(TargetButton);
                // Past a button's midpoint the target becomes the next button, null after the last
                // one, meaning the end of the category. The midpoint is vertical in a
                // single-column vertical layout and horizontal otherwise.
                if (FButtonFlow == TCatButtonFlow.cbfVertical && CalcButtonsPerRow() == 1)
                {
                    if (Y > (Rect.Top + (Rect.Bottom - Rect.Top) / 2))
                    {
                        TargetButton = (TButtonItem)GetNextButtonInGroup(TargetButton, true);
                    }
                }
                else
                {
                    if (X > (Rect.Left + (Rect.Right - Rect.Left) / 2))
                    {
                        TargetButton = (TButtonItem)GetNextButtonInGroup(TargetButton, true);
                    }
                }
            }
            else
            {
                if (TargetCategory != null && TargetCategory.Items.Count > 0)
                {
                    if (FButtonFlow == TCatButtonFlow.cbfVertical)
                    {
                        // FStart and FEnd are content positions, so the point is shifted by the
                        // scroll offset for this comparison only.
                        Y += GetScrollOffset();
                    }
                    else
                    {
                        X += GetScrollOffset();
                    }
                    if (FButtonFlow == TCatButtonFlow.cbfVertical && CalcButtonsPerRow() == 1)
                    {
                        // In the first half of an expanded category, the drop goes before its
                        // first button.
                        if (Y < (TargetCategory.FStart + (TargetCategory.FEnd - TargetCategory.FStart) / 2) && !TargetCategory.Collapsed)
                        {
                            TargetButton = TargetCategory.Items[0];
                        }
                    }
                    else
                    {
                        // Other layouts compare with half the client width instead.
                        if (X < ClientWidth / 2 && !TargetCategory.Collapsed)
                        {
                            TargetButton = TargetCategory.Items[0];
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// You may need to update the control when you have made a change to a button.</summary><remarks><para>You should the UpdateButton method to force the control to use the new display information for the Item.</para></remarks>
        public void UpdateButton([In] TBaseItem Item)
        {
            TRect Rect;
            if (Item != null && HandleAllocated())
            {
                // With boCaptionOnlyBorder only the caption strip of a category needs repainting.
                if (Item is TButtonCategory && (ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0)
                {
                    Rect = GetCategoryRect(Item as TButtonCategory, true);
                }
                else
                {
                    Rect = GetButtonRect(Item);
                }
                // Null items, a missing handle, or an empty rect, such as a button in a collapsed
                // category, invalidate nothing.
                if (!IsRectEmpty(Rect))
                {
                    // The last argument, 0, keeps the background from being erased, since Paint
                    // fills it.
                    WinApi.InvalidateRect(Handle, ref Rect, ((Elrevia.Delphi.LongBool)(0)));
                }
            }
        }
        
        /// <summary>
        /// To update the entire control with new settings use the UpdateAllButtons method</summary><remarks><para>rather than forcing each button to update itself.</para></remarks>
        public void UpdateAllButtons()
        {
            Invalidate();
        }
        
        /// <summary>
        /// The selected item; either a TButtonCategory or a TButtonItem.</summary>
        [Browsable(false)]
        public TBaseItem SelectedItem { get { TBaseItem Result = FSelectedItem; return Result; } [param: In] set { SetSelectedItem(value); } }
        /// <summary>
        /// The focused item; either a TButtonCategory or a TButtonItem.</summary>
        [Browsable(false)]
        public TBaseItem FocusedItem { get { TBaseItem Result = FFocusedItem; return Result; } [param: In] set { SetFocusedItem(value); } }
        /// <summary>
        /// Determines where the control is placed within its parent</summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TAlign Align { get { TAlign Result = base.Align; return Result; } set { base.Align = value; } }
        public new TAnchors get_Anchors() { TAnchors Result = base.Anchors; return Result; }
        public new void set_Anchors(TAnchors Value) { base.Anchors = Value; }
        public new bool stored_Anchors() { bool Result = base.stored_Anchors(); return Result; }
        [DefaultValue((short)15)]
        [Browsable(true)]
        public new TBevelEdges BevelEdges { get { TBevelEdges Result = base.BevelEdges; return Result; } [param: In] set { base.BevelEdges = value; } }
        [DefaultValue((short)2)]
        [Browsable(true)]
        public new TBevelCut BevelInner { get { TBevelCut Result = base.BevelInner; return Result; } [param: In] set { base.BevelInner = value; } }
        [DefaultValue((short)1)]
        [Browsable(true)]
        public new TBevelCut BevelOuter { get { TBevelCut Result = base.BevelOuter; return Result; } [param: In] set { base.BevelOuter = value; } }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TBevelKind BevelKind { get { TBevelKind Result = base.BevelKind; return Result; } [param: In] set { base.BevelKind = value; } }
        [Browsable(true)]
        [DefaultValue(1)]
        public new TBevelWidth BevelWidth { get { TBevelWidth Result = base.BevelWidth; return Result; } [param: In] set { base.BevelWidth = value; } }
        [DefaultValue(0)]
        [Browsable(true)]
        public new TBorderWidth BorderWidth { get { TBorderWidth Result = base.BorderWidth; return Result; } set { base.BorderWidth = value; } }
        /// <summary>
        /// Use BorderStyle to specify whether the control has no border or a single-pixel border.</summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public TBorderStyle BorderStyle { get { TBorderStyle Result = FBorderStyle; return Result; } [param: In] set { SetBorderStyle(value); } }
        /// <summary>
        /// Use ButtonFlow to specify how the category buttons are arranged in the TCategoryButtons control.</summary><value>
        /// <para>Set ButtonFlow to one of the following values:</para></value><list type="table">
        /// <listheader>
        /// <term>Constant</term><term>
        /// Meaning</term></listheader>
        /// <item>
        /// <term> cbfVertical</term><term> Buttons are arranged in categories and are displayed down the control.</term></item>
        /// <item>
        /// <term> cbfHorizontal</term><term> Buttons are arranged in categories and are displayed across the control.</term></item></list>
        [Browsable(true)]
        public TCatButtonFlow ButtonFlow { get { TCatButtonFlow Result = FButtonFlow; return Result; } [param: In] set { SetButtonFlow(value); } }
        /// <summary>
        /// Use ButtonHeight to specify the height of the category button.</summary><value>
        /// <para>Set ButtonHeight to an integer value specifying the height of the button in pixels.</para></value>
        [DefaultValue(24)]
        [Browsable(true)]
        public int ButtonHeight { get { int Result = FButtonHeight; return Result; } [param: In] set { SetButtonHeight(value); } }
        /// <summary>
        /// Use ButtonWidth to specify the width of the category button.</summary><value>
        /// <para>Set ButtonWidth to an integer value which specifies the width of the category buttons.</para></value>
        [Browsable(true)]
        [DefaultValue(24)]
        public int ButtonWidth { get { int Result = FButtonWidth; return Result; } [param: In] set { SetButtonWidth(value); } }
        /// <summary>
        /// Use ButtonOptions to specify how the category buttons function and display themselves in the control.</summary>
        [DefaultValue((short)56)]
        [Browsable(true)]
        public TCatButtonOptions ButtonOptions { get { TCatButtonOptions Result = FButtonOptions; return Result; } [param: In] set { SetCatButtonOptions(value); } }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new bool DockSite { get { bool Result = base.DockSite; return Result; } set { base.DockSite = value; } }
        public new bool get_DoubleBuffered() { bool Result = base.DoubleBuffered; return Result; }
        public new void set_DoubleBuffered(bool Value) { base.DoubleBuffered = Value; }
        public new bool stored_DoubleBuffered() { bool Result = base.stored_DoubleBuffered(); return Result; }
        [DefaultValue((short)(-12))]
        [Browsable(true)]
        public new TCursor DragCursor { get { TCursor Result = base.DragCursor; return Result; } set { base.DragCursor = value; } }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TDragKind DragKind { get { TDragKind Result = base.DragKind; return Result; } set { base.DragKind = value; } }
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragMode DragMode { get { TDragMode Result = base.DragMode; return Result; } set { base.DragMode = value; } }
        public new bool get_Enabled() { bool Result = base.Enabled; return Result; }
        public new void set_Enabled(bool Value) { base.Enabled = Value; }
        public new bool stored_Enabled() { bool Result = base.stored_Enabled(); return Result; }
        public new TFont get_Font() { TFont Result = base.Font; return Result; }
        public new void set_Font(TFont Value) { base.Font = Value; }
        public new bool stored_Font() { bool Result = base.stored_Font(); return Result; }
        [DefaultValue(100)]
        [Browsable(true)]
        public new int Height { get { int Result = base.Height; return Result; } set { base.Height = value; } }
        /// <summary>
        /// Use Images to specify an image list that supplies an icon set for the category buttons.</summary><remarks><para>Set the ImageIndex property of the button to load an image for the button</para></remarks>
        /// <value>
        /// <para>Set Images to a TImageList object if you want the category buttons to have item images.</para></value>
        [Browsable(true)]
        public TCustomImageList Images { get { TCustomImageList Result = FImages; return Result; } [param: In] set { SetImages(value); } }
        /// <summary>
        /// If BackgroundGradientColor is not clNone, the background of the control is gradient filled from Color to BackgroundGradientColor.</summary>
        [DefaultValue(536870911)]
        [Browsable(true)]
        public TColor BackgroundGradientColor { get { TColor Result = FBackgroundGradientColor; return Result; } [param: In] set { SetBackgroundGradientColor(value); } }
        /// <summary>
        /// Specifies whether the background gradient is vertical or horizontal.</summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TGradientDirection BackgroundGradientDirection { get { TGradientDirection Result = FBackGradientDirection; return Result; } [param: In] set { SetBackGradientDirection(value); } }
        /// <summary>
        /// Use Categories to specify the button categories available in a TCategoryButtons control.</summary>
        [Browsable(true)]
        public TButtonCategories Categories { get { TButtonCategories Result = FButtonCategories; return Result; } [param: In] set { SetButtonCategories(value); } }
        public new TColor get_Color() { TColor Result = base.Color; return Result; }
        public new void set_Color(TColor Value) { base.Color = Value; }
        public new bool stored_Color() { bool Result = base.stored_Color(); return Result; }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TCursor Cursor { get { TCursor Result = base.Cursor; return Result; } set { base.Cursor = value; } }
        /// <summary>
        /// Specifies whether the gradient used to fill categories is vertical or horizontal.</summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TGradientDirection GradientDirection { get { TGradientDirection Result = FGradientDirection; return Result; } [param: In] set { SetGradientDirection(value); } }
        [DefaultValue(15717318)]
        [Browsable(true)]
        public TColor HotButtonColor { get { TColor Result = FHotButtonColor; return Result; } [param: In] set { SetHotButtonColor(value); } }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentDoubleBuffered { get { bool Result = base.ParentDoubleBuffered; return Result; } set { base.ParentDoubleBuffered = value; } }
        [Browsable(true)]
        public new TPopupMenu PopupMenu { get { TPopupMenu Result = base.PopupMenu; return Result; } set { base.PopupMenu = value; } }
        [Browsable(true)]
        public TColor RegularButtonColor { get { TColor Result = FRegularButtonColor; return Result; } [param: In] set { SetRegularButtonColor(value); } }
        [Browsable(true)]
        public TColor SelectedButtonColor { get { TColor Result = FSelectedButtonColor; return Result; } [param: In] set { SetSelectedButtonColor(value); } }
        public new bool get_ShowHint() { bool Result = base.ShowHint; return Result; }
        public new void set_ShowHint(bool Value) { base.ShowHint = Value; }
        public new bool stored_ShowHint() { bool Result = base.stored_ShowHint(); return Result; }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new TTabOrder TabOrder { get { TTabOrder Result = base.TabOrder; return Result; } set { base.TabOrder = value; } }
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool TabStop { get { bool Result = base.TabStop; return Result; } set { base.TabStop = value; } }
        [DefaultValue(100)]
        [Browsable(true)]
        public new int Width { get { int Result = base.Width; return Result; } set { base.Width = value; } }
        public new bool get_Visible() { bool Result = base.Visible; return Result; }
        public new void set_Visible(bool Value) { base.Visible = Value; }
        public new bool stored_Visible() { bool Result = base.stored_Visible(); return Result; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TAlignInsertBeforeEvent get_OnAlignInsertBefore() { TAlignInsertBeforeEvent Result = base.get_OnAlignInsertBefore(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value) { base.set_OnAlignInsertBefore(Value); }
        public new event TAlignInsertBeforeEvent OnAlignInsertBefore { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnAlignInsertBefore += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnAlignInsertBefore -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TAlignPositionEvent get_OnAlignPosition() { TAlignPositionEvent Result = base.get_OnAlignPosition(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAlignPosition(TAlignPositionEvent Value) { base.set_OnAlignPosition(Value); }
        public new event TAlignPositionEvent OnAlignPosition { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnAlignPosition += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnAlignPosition -= value; } }
        /// <summary>
        /// OnAfterDrawButton allows you to draw a category button after it has been drawn.</summary><value>
        /// <para>Assign OnAfterDrawButton to a method representing your OnAfterDrawButton event handler.</para></value>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnAfterDrawButton() { TCatButtonDrawEvent Result = FOnAfterDrawButton; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAfterDrawButton(TCatButtonDrawEvent Value) { FOnAfterDrawButton = Value; }
        /// <summary>
        /// The event holds one handler: adding replaces any previous one, and removing clears it
        /// only when the same delegate is passed.
        /// </summary>
        public event TCatButtonDrawEvent OnAfterDrawButton { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnAfterDrawButton(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnAfterDrawButton() == value) set_OnAfterDrawButton(null); } }
        /// <summary>
        /// OnBeforeDrawButton allows you to draw a category button before it is drawn.</summary><value>
        /// <para>Assign OnBeforeDrawButton to a method representing your OnBeforeDrawButton event handler.</para></value>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnBeforeDrawButton() { TCatButtonDrawEvent Result = FOnBeforeDrawButton; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeforeDrawButton(TCatButtonDrawEvent Value) { FOnBeforeDrawButton = Value; }
        public event TCatButtonDrawEvent OnBeforeDrawButton { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnBeforeDrawButton(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnBeforeDrawButton() == value) set_OnBeforeDrawButton(null); } }
        /// <summary>
        /// The OnButtonClicked event will be triggered whenever the user clicks</summary><remarks><para>a button within the TCategoryButtons control.</para></remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonEvent get_OnButtonClicked() { TCatButtonEvent Result = FOnButtonClicked; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnButtonClicked(TCatButtonEvent Value) { FOnButtonClicked = Value; }
        public event TCatButtonEvent OnButtonClicked { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnButtonClicked(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnButtonClicked() == value) set_OnButtonClicked(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCategoryCollapseEvent get_OnCategoryCollapase() { TCategoryCollapseEvent Result = FOnCategoryCollapase; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCategoryCollapase(TCategoryCollapseEvent Value) { FOnCategoryCollapase = Value; }
        public event TCategoryCollapseEvent OnCategoryCollapase { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnCategoryCollapase(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnCategoryCollapase() == value) set_OnCategoryCollapase(null); } }
        /// <summary>
        /// When the users clicks on the caption of a category this event gets triggered.</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonCategoryEvent get_OnCategoryClicked() { TCatButtonCategoryEvent Result = FOnCategoryClicked; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCategoryClicked(TCatButtonCategoryEvent Value) { FOnCategoryClicked = Value; }
        public event TCatButtonCategoryEvent OnCategoryClicked { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnCategoryClicked(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnCategoryClicked() == value) set_OnCategoryClicked(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick() { TNotifyEvent Result = base.get_OnClick(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value) { base.set_OnClick(Value); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick() { bool Result = base.stored_OnClick(); return Result; }
        public new event TNotifyEvent OnClick { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnClick += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnClick -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup() { TContextPopupEvent Result = base.get_OnContextPopup(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
        public new event TContextPopupEvent OnContextPopup { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnContextPopup += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnContextPopup -= value; } }
        /// <summary>
        /// You can use the OnCopyButton event to trigger code to copy buttons during a reordering action.</summary><remarks><para>Copies can only be made if the copying option along with the re-ordering option is active</para></remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonCopyEvent get_OnCopyButton() { TCatButtonCopyEvent Result = FOnCopyButton; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCopyButton(TCatButtonCopyEvent Value) { FOnCopyButton = Value; }
        public event TCatButtonCopyEvent OnCopyButton { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnCopyButton(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnCopyButton() == value) set_OnCopyButton(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockDropEvent get_OnDockDrop() { TDockDropEvent Result = base.get_OnDockDrop(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockDrop(TDockDropEvent Value) { base.set_OnDockDrop(Value); }
        public new event TDockDropEvent OnDockDrop { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDockDrop += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDockDrop -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockOverEvent get_OnDockOver() { TDockOverEvent Result = base.get_OnDockOver(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockOver(TDockOverEvent Value) { base.set_OnDockOver(Value); }
        public new event TDockOverEvent OnDockOver { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDockOver += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDockOver -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop() { TDragDropEvent Result = base.get_OnDragDrop(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value) { base.set_OnDragDrop(Value); }
        public new event TDragDropEvent OnDragDrop { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragDrop += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragDrop -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver() { TDragOverEvent Result = base.get_OnDragOver(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value) { base.set_OnDragOver(Value); }
        public new event TDragOverEvent OnDragOver { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragOver += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragOver -= value; } }
        /// <summary>
        /// It allows you to draw all aspects of a category button</summary><remarks><para>If set the control uses this event for painting the category buttons.</para></remarks><value>
        /// <para>Set OnDrawButton to the method that represents your TCatButtonDrawEvent event handler.</para></value>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnDrawButton() { TCatButtonDrawEvent Result = FOnDrawButton; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawButton([In] TCatButtonDrawEvent Value) { SetOnDrawButton(Value); }
        /// <summary>
        /// Adding or removing goes through SetOnDrawButton, so the control repaints.
        /// </summary>
        public event TCatButtonDrawEvent OnDrawButton { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnDrawButton(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnDrawButton() == value) set_OnDrawButton(null); } }
        /// <summary>
        /// You can use the OnDrawIcon event to specify exactly how each icon in any button will be drawn.</summary><remarks><para>It overrides the default icon drawing. It is not necessary to use the OnDrawIcon event</para>
        /// <para>as icons are automatically drawn by default.</para></remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawIconEvent get_OnDrawIcon() { TCatButtonDrawIconEvent Result = FOnDrawIcon; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawIcon([In] TCatButtonDrawIconEvent Value) { SetOnDrawIcon(Value); }
        /// <summary>
        /// Adding or removing goes through SetOnDrawIcon, so the control repaints.
        /// </summary>
        public event TCatButtonDrawIconEvent OnDrawIcon { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnDrawIcon(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnDrawIcon() == value) set_OnDrawIcon(null); } }
        /// <summary>
        /// OnDrawText allows you to draw text for each category button explicitly.</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnDrawText() { TCatButtonDrawEvent Result = FOnDrawText; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawText(TCatButtonDrawEvent Value) { FOnDrawText = Value; }
        public event TCatButtonDrawEvent OnDrawText { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnDrawText(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnDrawText() == value) set_OnDrawText(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock() { TEndDragEvent Result = base.get_OnEndDock(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value) { base.set_OnEndDock(Value); }
        public new event TEndDragEvent OnEndDock { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEndDock += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEndDock -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag() { TEndDragEvent Result = base.get_OnEndDrag(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value) { base.set_OnEndDrag(Value); }
        public new event TEndDragEvent OnEndDrag { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEndDrag += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEndDrag -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter() { TNotifyEvent Result = base.get_OnEnter(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value) { base.set_OnEnter(Value); }
        public new event TNotifyEvent OnEnter { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEnter += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEnter -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit() { TNotifyEvent Result = base.get_OnExit(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value) { base.set_OnExit(Value); }
        public new event TNotifyEvent OnExit { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnExit += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnExit -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonGetHint get_OnGetHint() { TCatButtonGetHint Result = FOnGetHint; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetHint(TCatButtonGetHint Value) { FOnGetHint = Value; }
        public event TCatButtonGetHint OnGetHint { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnGetHint(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnGetHint() == value) set_OnGetHint(null); } }
        /// <summary>
        /// Occurs when the button under the mouse (the hot button) changes.</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonEvent get_OnHotButton() { TCatButtonEvent Result = FOnHotButton; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHotButton(TCatButtonEvent Value) { FOnHotButton = Value; }
        public event TCatButtonEvent OnHotButton { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnHotButton(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnHotButton() == value) set_OnHotButton(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown() { TKeyEvent Result = base.get_OnKeyDown(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value) { base.set_OnKeyDown(Value); }
        public new event TKeyEvent OnKeyDown { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnKeyDown += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnKeyDown -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyPressEvent get_OnKeyPress() { TKeyPressEvent Result = base.get_OnKeyPress(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value) { base.set_OnKeyPress(Value); }
        public new event TKeyPressEvent OnKeyPress { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnKeyPress += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnKeyPress -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyUp() { TKeyEvent Result = base.get_OnKeyUp(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value) { base.set_OnKeyUp(Value); }
        public new event TKeyEvent OnKeyUp { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnKeyUp += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnKeyUp -= value; } }
        /// <summary>
        /// If you are allowing the user to reorder buttons in the control using the drag/drop</summary><remarks><para>capabilities of the control then you can use the OnReorderButton</para>
        /// <para>event to trigger any code you may need to perform duing the reordering.</para></remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonReorderEvent get_OnReorderButton() { TCatButtonReorderEvent Result = FOnReorderButton; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnReorderButton(TCatButtonReorderEvent Value) { FOnReorderButton = Value; }
        public event TCatButtonReorderEvent OnReorderButton { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnReorderButton(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnReorderButton() == value) set_OnReorderButton(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCategoryReorderEvent get_OnReorderCategory() { TCategoryReorderEvent Result = FOnReorderCategory; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnReorderCategory(TCategoryReorderEvent Value) { FOnReorderCategory = Value; }
        public event TCategoryReorderEvent OnReorderCategory { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnReorderCategory(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnReorderCategory() == value) set_OnReorderCategory(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate() { TMouseActivateEvent Result = base.get_OnMouseActivate(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value) { base.set_OnMouseActivate(Value); }
        public new event TMouseActivateEvent OnMouseActivate { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseActivate += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseActivate -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown() { TMouseEvent Result = base.get_OnMouseDown(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value) { base.set_OnMouseDown(Value); }
        public new event TMouseEvent OnMouseDown { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseDown += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseDown -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseEnter() { TNotifyEvent Result = base.get_OnMouseEnter(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value) { base.set_OnMouseEnter(Value); }
        public new event TNotifyEvent OnMouseEnter { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseEnter += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseEnter -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseLeave() { TNotifyEvent Result = base.get_OnMouseLeave(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value) { base.set_OnMouseLeave(Value); }
        public new event TNotifyEvent OnMouseLeave { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseLeave += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseLeave -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove() { TMouseMoveEvent Result = base.get_OnMouseMove(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
        public new event TMouseMoveEvent OnMouseMove { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseMove += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseMove -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp() { TMouseEvent Result = base.get_OnMouseUp(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value) { base.set_OnMouseUp(Value); }
        public new event TMouseEvent OnMouseUp { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseUp += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseUp -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelEvent get_OnMouseWheel() { TMouseWheelEvent Result = base.get_OnMouseWheel(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheel(TMouseWheelEvent Value) { base.set_OnMouseWheel(Value); }
        public new event TMouseWheelEvent OnMouseWheel { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheel += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheel -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelDown() { TMouseWheelUpDownEvent Result = base.get_OnMouseWheelDown(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value) { base.set_OnMouseWheelDown(Value); }
        public new event TMouseWheelUpDownEvent OnMouseWheelDown { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheelDown += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheelDown -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelUp() { TMouseWheelUpDownEvent Result = base.get_OnMouseWheelUp(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value) { base.set_OnMouseWheelUp(Value); }
        public new event TMouseWheelUpDownEvent OnMouseWheelUp { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheelUp += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheelUp -= value; } }
        /// <summary>
        /// Occurs when the selected item changes to a button or to no item.</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonEvent get_OnSelectedItemChange() { TCatButtonEvent Result = FOnSelectedButtonChange; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSelectedItemChange(TCatButtonEvent Value) { FOnSelectedButtonChange = Value; }
        /// <summary>
        /// Backed by FOnSelectedButtonChange, which DoSelectedItemChanged raises for a button or a
        /// null selection.
        /// </summary>
        public event TCatButtonEvent OnSelectedItemChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnSelectedItemChange(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnSelectedItemChange() == value) set_OnSelectedItemChange(null); } }
        /// <summary>
        /// Occurs when the selected item changes to a category.</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonCategoryEvent get_OnSelectedCategoryChange() { TCatButtonCategoryEvent Result = FOnSelectedCategoryChange; return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSelectedCategoryChange(TCatButtonCategoryEvent Value) { FOnSelectedCategoryChange = Value; }
        public event TCatButtonCategoryEvent OnSelectedCategoryChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnSelectedCategoryChange(value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnSelectedCategoryChange() == value) set_OnSelectedCategoryChange(null); } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock() { TStartDockEvent Result = base.get_OnStartDock(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value) { base.set_OnStartDock(Value); }
        public new event TStartDockEvent OnStartDock { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnStartDock += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnStartDock -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag() { TStartDragEvent Result = base.get_OnStartDrag(); return Result; } [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value) { base.set_OnStartDrag(Value); }
        public new event TStartDragEvent OnStartDrag { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnStartDrag += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnStartDrag -= value; } }

        /// <summary>
        /// Draws the collapse glyph at X, Y: a plus/minus box with boUsePlusMinus, otherwise a
        /// chevron whose direction and offsets come from CollapseButtonConsts, index 1 when
        /// collapsed and 0 when expanded.
        /// </summary>
        private static void DrawCollapseButton(TCategoryButtons Self, TCanvas Canvas, int X, int Y, bool Collapsed)
        {
            if ((Self.ButtonOptions & TCatButtonOptions.boUsePlusMinus) != 0)
            {
                DrawPlusMinus(Canvas, X, Y, Collapsed);
            }
            else
            {
                const int ChevronOffset = 6;
                int Index = Collapsed ? 1 : 0;
                Canvas.Pen.Color = clBtnShadow;
                DrawChevron(Canvas, CollapseButtonConsts.ChevronDirection[Index], Point(X + ChevronOffset - CollapseButtonConsts.ChevronXPosAdjust[Index], Y + ChevronOffset - CollapseButtonConsts.ChevronYPosAdjust[Index]), 3);
            }
        }

        /// <summary>
        /// Draws a 9-pixel box inset 2 pixels into the 13-pixel glyph area.
        /// </summary>
        private static void DrawPlusMinus(TCanvas Canvas, int X, int Y, bool Collapsed)
        {
            const int PlusMinusSize = 9;
            X = X + 2;
            Y = Y + 2;
            // With themes on, the tree view's closed or open glyph is drawn in the box.
            if (ThemeServices().ThemesEnabled)
            {
                TThemedElementDetails Details;
                if (Collapsed)
                {
                    Details = ThemeServices().GetElementDetails(TThemedTreeview.ttGlyphClosed);
                }
                else
                {
                    Details = ThemeServices().GetElementDetails(TThemedTreeview.ttGlyphOpened);
                }
                ThemeServices().DrawElement(Canvas.Handle, Details, Rect(X, Y, X + PlusMinusSize, Y + PlusMinusSize));
            }
            else
            {
                // Without themes, a box with a horizontal bar, plus a vertical bar when collapsed
                // to form a plus.
                Canvas.Pen.Color = clBtnShadow;
                Canvas.Brush.Color = clWindow;
                Canvas.Rectangle(X, Y, X + PlusMinusSize, Y + PlusMinusSize);
                Canvas.Pen.Color = clWindowText;
                Canvas.MoveTo(X + 2, Y + PlusMinusSize / 2);
                Canvas.LineTo(X + PlusMinusSize - 2, Y + PlusMinusSize / 2);
                if (Collapsed)
                {
                    Canvas.MoveTo(X + PlusMinusSize / 2, Y + 2);
                    Canvas.LineTo(X + PlusMinusSize / 2, Y + PlusMinusSize - 2);
                }
            }
        }

        /// <summary>
        /// Lays the categories end to end from 0, storing each one's FStart and FEnd in content
        /// pixels, and returns the total length. Paint, hit-testing and paging read these stored
        /// extents. Example: heights 94 and 21 give 0..94 and 94..115, total 115.
        /// </summary>
        private static int CalcButtonSizeV(TCategoryButtons Self)
        {
            int ButtonsPerRow = Self.CalcButtonsPerRow();
            int Size = 0;
            for (int i = 0; i <= Self.FButtonCategories.Count - 1; i++)
            {
                TButtonCategory Category = Self.FButtonCategories[i];
                Category.FStart = Size;
                Category.FEnd = Size + Self.CalcCategoryHeight(Category, ButtonsPerRow);
                Size = Category.FEnd;
            }
            return Size;
        }

        /// <summary>
        /// Same as CalcButtonSizeV using category widths for horizontal flow.
        /// </summary>
        private static int CalcButtonSizeH(TCategoryButtons Self)
        {
            int ButtonsPerCol = Self.CalcButtonsPerCol();
            int Size = 0;
            for (int i = 0; i <= Self.FButtonCategories.Count - 1; i++)
            {
                TButtonCategory Category = Self.FButtonCategories[i];
                Category.FStart = Size;
                Category.FEnd = Size + Self.CalcCategoryWidth(Category, ButtonsPerCol);
                Size = Category.FEnd;
            }
            return Size;
        }

        /// <summary>
        /// Clears the mark and invalidates its former button, so the next paint draws it without
        /// the bar.
        /// </summary>
        private static void RemoveInsertionPoint(TCategoryButtons Self, ref TBaseItem Item)
        {
            if (Item != null)
            {
                TBaseItem OldItem = Item;
                Item = null;
                Self.UpdateButton(OldItem);
            }
        }

        /// <summary>
        /// Any code other than scLineDown checks the near edge.
        /// </summary>
        private static bool ShouldAutoScroll(TCategoryButtons Self, TScrollCode ScrollCode, out uint Delay)
        {
            bool Result;
            if (ScrollCode == TScrollCode.scLineDown)
            {
                Result = Self.ShouldScrollDown(out Delay);
            }
            else
            {
                Result = Self.ShouldScrollUp(out Delay);
            }
            return Result;
        }

        /// <summary>
        /// Columns used for keyboard row moves: buttons per row in vertical flow, or in horizontal
        /// flow the category's Bounds width over the button width, at least 1.
        /// </summary>
        private static int GetCategoryColumns(TCategoryButtons Self, TButtonCategory Category)
        {
            int Result;
            if (Self.FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Result = Self.CalcButtonsPerRow();
            }
            else
            {
                TRect Bounds = Category.Bounds;
                Result = (Bounds.Right - Bounds.Left) / Self.FButtonWidth;
                if (Result == 0)
                {
                    Result = 1;
                }
            }
            return Result;
        }

        /// <summary>
        /// One arrow-key step. With nothing current the first category is returned. From a button
        /// in an expanded category it moves Distance buttons; Distance 0 means a whole row.
        /// Example: with 3 columns, Down from button 1 gives button 4.
        /// </summary>
        private static TBaseItem FindNextItem(TCategoryButtons Self, TBaseItem CurrentItem, bool GoForward, int Distance)
        {
            TButtonCategory Category;
            TBaseItem Result = null;
            if (CurrentItem == null)
            {
                if (Self.Categories.Count > 0)
                {
                    Result = Self.Categories[0];
                }
            }
            else
            {
                if (CurrentItem is TButtonItem)
                {
                    Category = (CurrentItem as TButtonItem).Category;
                }
                else
                {
                    Category = (TButtonCategory)CurrentItem;
                }
                int Columns = GetCategoryColumns(Self, Category);
                if (Distance <= 0)
                {
                    Distance = Columns;
                }
                if (CurrentItem is TButtonItem)
                {
                    if (!Category.Collapsed)
                    {
                        if (GoForward)
                        {
                            Result = CurrentItem.GetNextSibling(Distance);
                        }
                        else
                        {
                            Result = CurrentItem.GetPrevSibling(Distance);
                        }
                    }
                    // When the move runs off the category, or it is collapsed, forward goes to the
                    // next category and backward to the button's own category.
                    if (Result == null || Category.Collapsed)
                    {
                        if (GoForward)
                        {
                            Result = Category.GetNextSibling(1);
                        }
                        else
                        {
                            Result = Category;
                        }
                    }
                }
                else
                {
                    if (CurrentItem is TButtonCategory)
                    {
                        if (GoForward)
                        {
                            // From an expanded, non-empty category, forward enters its first
                            // button; otherwise it moves to the next category.
                            if (!Category.Collapsed && Category.Items.Count > 0)
                            {
                                Result = Category.Items[0];
                            }
                            else
                            {
                                Result = CurrentItem.GetNextSibling(1);
                            }
                        }
                        else
                        {
                            // Backward goes to the previous category, or into its last button when
                            // that category is expanded and has items.
                            Result = CurrentItem.GetPrevSibling(1);
                            Category = (TButtonCategory)Result;
                            if (Result != null && !Category.Collapsed && Category.Items.Count > 0)
                            {
                                Result = Category.Items[Category.Items.Count - 1];
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Reads the live keyboard state, so Ctrl checks work inside CNKeydown without the
        /// message's shift state.
        /// </summary>
        private static bool IsControlKeyPressed()
        {
            bool Result = (KeyboardStateToShiftState() & TShiftState.ssCtrl) != 0;
            return Result;
        }

        /// <summary>
        /// Page Up and Page Down. Starts from the current item's top in content pixels, moves one
        /// client height forward or back, clamps to the content, then picks the first non-empty
        /// category ending after that point.
        /// </summary>
        private static TBaseItem FindItemOnPage(TCategoryButtons Self, TBaseItem CurrentItem, bool GoForward)
        {
            int i;
            int Pos = Self.ClientHeight;
            if (!GoForward)
            {
                Pos = Pos * -1;
            }
            if (CurrentItem != null)
            {
                // Client top plus scroll offset converts the item's position to content
                // coordinates.
                Pos = Pos + Self.GetButtonRect(CurrentItem).Top + Self.FScrollSize * Self.FScrollBarPos;
            }
            if (Pos < 0)
            {
                Pos = 0;
            }
            else
            {
                // Past the last category's end the position is pulled back just inside it.
                if (Self.FButtonCategories.Count > 0 && Pos > Self.FButtonCategories[Self.FButtonCategories.Count - 1].FEnd)
                {
                    Pos = Self.FButtonCategories[Self.FButtonCategories.Count - 1].FEnd - 1;
                }
            }
            TButtonCategory Category = null;
            for (i = 0; i <= Self.FButtonCategories.Count - 1; i++)
            {
                if (Self.FButtonCategories[i].Items.Count > 0 && Pos < Self.FButtonCategories[i].FEnd)
                {
                    Category = Self.FButtonCategories[i];
                    break;
                }
            }
            TBaseItem Result;
            if (Category != null)
            {
                TRect CategoryBounds = default(TRect), ButtonBounds = default(TRect);
                Self.GetCategoryBounds(Category, Category.FStart, ref CategoryBounds, ref ButtonBounds);
                // A collapsed category, or a position above its button area, gives the category
                // itself.
                if (Category.Collapsed || Pos < ButtonBounds.Top)
                {
                    Result = Category;
                }
                else
                {
                    int Offset = Pos - ButtonBounds.Top + 1;
                    if (Offset < 0)
                    {
                        Offset = 0;
                    }
                    // Example: Offset 50, height 24, 3 per row: 50 / 24 = 2 rows, so 6; the
                    // 2-pixel remainder adds one, giving 7.
                    i = Offset / Self.FButtonHeight * Self.CalcButtonsPerRow();
                    if (Offset % Self.FButtonHeight != 0)
                    {
                        i++;
                    }
                    if (i < 0)
                    {
                        i = 0;
                    }
                    else
                    {
                        // The result is clamped to the category's items.
                        if (i >= Category.Items.Count)
                        {
                            i = Category.Items.Count - 1;
                        }
                    }
                    Result = Category.Items[i];
                }
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Invalidates all four insertion buttons and repaints at once, so the marks are drawn
        /// before the drag image is shown again.
        /// </summary>
        private static void ProcessInsertion(TCategoryButtons Self)
        {
            Self.UpdateButton(Self.FInsertTop);
            Self.UpdateButton(Self.FInsertLeft);
            Self.UpdateButton(Self.FInsertBottom);
            Self.UpdateButton(Self.FInsertRight);
            WinApi.UpdateWindow(Self.Handle);
        }

        /// <summary>
        /// Column count that decides top/bottom or left/right insertion marks; in horizontal flow
        /// the category is laid out at 0 only to measure its width.
        /// </summary>
        private static int GetInsertionColumns(TCategoryButtons Self, TButtonCategory InsertionCategory)
        {
            int Result;
            TRect CategoryBounds = default(TRect), ButtonBounds = default(TRect);
            if (Self.FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Result = Self.CalcButtonsPerRow();
            }
            else
            {
                Self.GetCategoryBounds(InsertionCategory, 0, ref CategoryBounds, ref ButtonBounds);
                Result = (CategoryBounds.Right - CategoryBounds.Left) / Self.FButtonWidth;
            }
            return Result;
        }

        /// <summary>
        /// Invalidates a category's full rect without erasing; nothing happens without a handle.
        /// </summary>
        private static void UpdateCategory(TCategoryButtons Self, TButtonCategory Category)
        {
            if (Self.HandleAllocated())
            {
                TRect R = Self.GetCategoryRect(Category, false);
                WinApi.InvalidateRect(Self.Handle, ref R, ((Elrevia.Delphi.LongBool)(0)));
            }
        }

        /// <summary>
        /// Converts pixels to scroll units, rounding down, or up when AdjustForPartial is set and
        /// more than 3 pixels of a unit remain. Example at 24 per unit: 50 pixels gives 2 either
        /// way, 56 gives 3 with adjusting.
        /// </summary>
        private static int ScrollAmount(TCategoryButtons Self, int ScrollPixels, bool AdjustForPartial)
        {
            int Result = ScrollPixels / Self.FScrollSize;
            if (AdjustForPartial && System.Math.Abs(ScrollPixels % Self.FScrollSize) > 3)
            {
                Result = Result + 1;
            }
            return Result;
        }

        /// <summary>
        /// Entry button when moving into a category: the first going forward, the last going
        /// backward; null for collapsed or empty categories, so GetNextButton skips them.
        /// </summary>
        private static TButtonItem FirstItemInCategory(TButtonCategory Category, bool GoForward)
        {
            TButtonItem Result;
            if (!Category.Collapsed && Category.Items.Count > 0)
            {
                if (GoForward)
                {
                    Result = Category.Items[0];
                }
                else
                {
                    Result = Category.Items[Category.Items.Count - 1];
                }
            }
            else
            {
                Result = null;
            }
            return Result;
        }
    }
}
