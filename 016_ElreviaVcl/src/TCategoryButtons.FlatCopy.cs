/*
 * Implements a scrolling panel of collapsible button categories laid end to end along one axis
 * (ButtonFlow), which it paints, hit-tests and drives by keyboard, mouse wheel and drag-and-drop.
 * Resize calls CalcCategories or CalcCategoriesH to store each category's FStart and FEnd along
 * that axis. Painting, GetCategoryAt, GetButtonAt and GetButtonRect then convert between those
 * layout positions and client coordinates with GetScrollOffset, which is FScrollBarPos times
 * FGutterSize. CalcBufferSizes has to run once a handle exists, because FGutterSize stays zero
 * until then and Resize returns early while it is zero. Selection, focus, hot, pressed, drag and
 * insertion-marker fields are shared state that DrawCategory reads to build each button's draw
 * flags, and changes are repainted through Invalidate or UpdateButton.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.CategoryButtons")]
    public partial class TCategoryButtons : TCustomControl
    {
        /// <summary>
        /// Runs the unit's class constructor first, so anything it sets up exists before this type
        /// uses it. Then loads the drag-copy cursor from the module's resources, keeps its handle
        /// in FCursorHandle and registers the same handle in the screen cursor table under
        /// crCatDragCopy. DragOver assigns that cursor as DragCursor while a button is being
        /// copied.
        /// </summary>
        static TCategoryButtons()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CategoryButtons).TypeHandle);
            // The handle is shared: FCursorHandle wraps it and Screen.Cursors receives the same
            // value, so both refer to one loaded cursor.
            IntPtr CursorHandle = Windows.LoadCursor(WinUtils.HInstance(), "CAT_DRAG_COPY");
            FCursorHandle = new TSafeCursorHandle(CursorHandle);
            Forms.Screen.set_Cursors((int)TCursor.crCatDragCopy, CursorHandle);
        }
        
        /// <summary>
        /// Scrolls one line at a time in ScrollCode's direction for as long as ShouldScroll reports
        /// the pointer still inside the edge band, sleeping between steps for the delay it returns,
        /// so steps come faster the nearer the pointer is to the edge. It runs synchronously from
        /// DragOver and does not return to the message loop until scrolling stops.
        /// </summary>
        internal void AutoScroll(TScrollCode ScrollCode)
        {
            ScrollState State;
            State.ScrollCode = ScrollCode;
            // Insertion markers are cleared once before the loop, with the floating drag image
            // hidden while their buttons are repainted.
            FDragImageList.HideDragImage();
            RemoveInsertionPoints();
            FDragImageList.ShowDragImage();
            // ElapsedTime carries the tick count of the previous step between iterations; starting
            // at 0 it makes the first difference large, so the first step does not sleep.
            int FirstTime, ElapsedTime = 0;
            int Delay = default(int);
            while (ShouldScroll(this, ref State, out Delay))
            {
                FirstTime = (int)Windows.GetCurrentTime();
                ElapsedTime = FirstTime - ElapsedTime;
                // Sleeps only for the part of Delay not already used since the previous step.
                // Example: Delay 163 and 40 ms since the last step gives a 123 ms sleep.
                if (ElapsedTime < Delay)
                {
                    SysUtils.Sleep((uint)(Delay - ElapsedTime));
                }
                ElapsedTime = FirstTime;
                FDragImageList.HideDragImage();
                // The position argument is 0 because ScrollPosChanged ignores it for line codes.
                // UpdateWindow paints at once, since no paint message is processed while this loop
                // runs.
                ScrollPosChanged(State.ScrollCode, 0);
                Windows.UpdateWindow(Handle);
                FDragImageList.ShowDragImage();
            }
        }
        
        /// <summary>
        /// Hooked to FImageChangeLink.OnChange in the constructor, so any change to the registered
        /// image list repaints every button.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            UpdateAllButtons();
        }
        
        /// <summary>
        /// Gives the number of button columns in vertical flow. With boFullSize each button spans
        /// the width, so the result is one. Otherwise it is the usable width (client width minus
        /// FSideBufferSize) divided by FButtonWidth. Example: ClientWidth 100, FSideBufferSize 8,
        /// FButtonWidth 24 gives 92 / 24 = 3.
        /// </summary>
        internal int CalcButtonsPerRow()
        {
            int Result;
            if ((ButtonOptions & TCatButtonOptions.boFullSize) != 0)
            {
                Result = 1;
            }
            else
            {
                Result = (ClientWidth - FSideBufferSize) / FButtonWidth;
                // A control narrower than one button would give 0, and CalcCategoryHeight,
                // GetButtonRect and GetButtonAt divide or take a remainder by this value.
                if (Result == 0)
                {
                    Result = 1;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Counterpart for horizontal flow: how many button rows fit in the client height after
        /// FSideBufferSize, never below 1. Example: ClientHeight 100, FSideBufferSize 22,
        /// FButtonHeight 24 gives 78 / 24 = 3.
        /// </summary>
        internal int CalcButtonsPerCol()
        {
            int Result;
            Result = (ClientHeight - FSideBufferSize) / FButtonHeight;
            if (Result == 0)
            {
                Result = 1;
            }
            return Result;
        }
        
        /// <summary>
        /// Derives caption metrics from the current font. FCollapsedHeight is the text height of a
        /// sample string and FGutterSize is one pixel more. FSideBufferSize is the margin
        /// subtracted from the cross-axis extent in CalcButtonsPerRow and CalcButtonsPerCol. The
        /// method needs a canvas bound to a window, so it does nothing before a handle exists;
        /// CreateHandle calls it again once one does.
        /// </summary>
        internal void CalcBufferSizes()
        {
            if (HandleAllocated())
            {
                // The canvas font is synced first so TextHeight measures with the control's font,
                // which CMFontchanged relies on after a font change.
                Canvas.Font = Font;
                FCollapsedHeight = Canvas.TextHeight("Wg");
                FGutterSize = FCollapsedHeight + 1;
                bool CaptionVert = (ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0;
                // A caption takes space across the flow when vertical flow has vertical captions
                // (a strip on the left) or horizontal flow has horizontal captions (a strip on
                // top). Only then is the gutter added to the 8-pixel margin. Example: text height
                // 13 gives FGutterSize 14 and FSideBufferSize 22.
                if (((FButtonFlow == TCatButtonFlow.cbfVertical) & CaptionVert) || ((FButtonFlow == TCatButtonFlow.cbfHorizontal) && !CaptionVert))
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
        /// Computes the extent of a category along a vertical flow. A collapsed or empty category
        /// shows only its caption, so it takes FCollapsedHeight plus 5. Otherwise the item count is
        /// divided by ButtonsPerRow and rounded up, the rows are multiplied by FButtonHeight, and 5
        /// is added. FGutterSize is added when captions are horizontal and therefore sit above the
        /// buttons. Example: 7 items, 3 per row, height 24, gutter 14, horizontal captions: 3 rows,
        /// 72 + 5 + 14 = 91.
        /// </summary>
        internal int CalcCategoryHeight(
            [In]
        TButtonCategory Category, 
            [In]
        int ButtonsPerRow)
        {
            int Result;
            if (Category.Collapsed || (Category.Items == null) || (Category.Items.Count == 0))
            {
                Result = FCollapsedHeight + 5;
            }
            else
            {
                int Rows = Category.Items.Count / ButtonsPerRow;
                if ((Category.Items.Count % ButtonsPerRow) != 0)
                {
                    Rows++;
                }
                Result = (Rows * FButtonHeight) + 5;
                if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
                {
                    Result += FGutterSize;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Same as CalcCategoryHeight for horizontal flow, counting columns of FButtonWidth; here
        /// the gutter is added when captions are vertical, because they then stand beside the
        /// buttons. A collapsed or empty category still takes FCollapsedHeight plus 5 as its width.
        /// Example: 5 items, 2 per column, width 24, vertical captions, gutter 14: 3 columns, 72 +
        /// 5 + 14 = 91.
        /// </summary>
        internal int CalcCategoryWidth(
            [In]
        TButtonCategory Category, 
            [In]
        int ButtonsPerCol)
        {
            int Result;
            if (Category.Collapsed || (Category.Items == null) || (Category.Items.Count == 0))
            {
                Result = FCollapsedHeight + 5;
            }
            else
            {
                int Cols = Category.Items.Count / ButtonsPerCol;
                if ((Category.Items.Count % ButtonsPerCol) != 0)
                {
                    Cols++;
                }
                Result = (Cols * FButtonWidth) + 5;
                if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
                {
                    Result += FGutterSize;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Paints one category whose layout start along the flow axis is StartingPos, already
        /// shifted by the scroll offset in Paint. It draws the background with rounded corners and
        /// an outline, the selection frame, the chevron or plus/minus sign and the caption. Then
        /// each button goes through DrawButton with draw-state flags built from the hot, down,
        /// selected, focused and insertion fields. GenerateDragImage also calls it with StartingPos
        /// 0 to draw onto a bitmap's canvas.
        /// </summary>
        internal void DrawCategory(
            [In]
        TButtonCategory Category, 
            [In]
        TCanvas Canvas, 
            int StartingPos)
        {
            // Holder carries the canvas by reference into the static DrawChevron helper.
            CanvasHolder Holder;
            Holder.Canvas = Canvas;
            TRect FillRect;
            int X, Y, Space, MaxLen;
            TRect ButtonBounds;
            TRect TextBounds = default(TRect);
            int RowHeight, CurrentHeight, Cntr, Height;
            bool Vertical;
            TButtonDrawState QUAVABEX;
            TButtonItem TempItem;
            TRect CategoryBounds = default(TRect), ButtonItemBounds = default(TRect);
            // The category and button areas come from the same routine GetButtonAt uses, so what
            // is drawn lines up with what a click hits.
            GetCategoryBounds(Category, StartingPos, ref CategoryBounds, ref ButtonItemBounds);
            TRect ChevRect;
            TColor GradColor, DrawGradient;
            // A category without its own color (clNone) is drawn in the control's Color.
            if (Category.Color != TColor.clNone)
            {
                DrawGradient = Category.Color;
            }
            else
            {
                DrawGradient = Color;
            }
            FillRect = CategoryBounds;
            // With boCaptionOnlyBorder in vertical flow, an expanded non-empty category fills and
            // outlines only its caption strip: a FCollapsedHeight + 5 strip on the left for
            // vertical captions, on top otherwise. Its buttons then sit on the plain control
            // background.
            if (((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0) && (FButtonFlow == TCatButtonFlow.cbfVertical) && !Category.Collapsed && (Category.Items.Count > 0))
            {
                if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
                {
                    FillRect.Right = FillRect.Left + FCollapsedHeight + 5;
                }
                else
                {
                    FillRect.Bottom = FillRect.Top + FCollapsedHeight + 5;
                }
            }
            // Gradient fill runs from the category color to the category's GradientColor (or the
            // control color when that is clNone) in FGradientDirection; without boGradientFill the
            // area is filled solid.
            if ((FButtonOptions & TCatButtonOptions.boGradientFill) != 0)
            {
                if(Category.GradientColor != TColor.clNone)
                    GradColor = Category.GradientColor;
                else
                    GradColor = Color;

                GraphUtil.GradientFillCanvas(Canvas, DrawGradient, GradColor, FillRect, FGradientDirection);
            }
            else
            {
                Canvas.Brush.Color = DrawGradient;
                Canvas.FillRect(FillRect);
            }
            // The three pixels at each corner are painted in the background color: the left
            // corners in Color and the right corners in BackgroundGradientColor when one is set.
            // The outline drawn next skips two pixels at every corner, so the corners look rounded
            // against the background.
            GradColor = Color;
            Canvas[FillRect.Left, FillRect.Top] = GradColor;
            Canvas[FillRect.Left + 1, FillRect.Top] = GradColor;
            Canvas[FillRect.Left, FillRect.Top + 1] = GradColor;
            Canvas[FillRect.Left, FillRect.Bottom] = GradColor;
            Canvas[FillRect.Left + 1, FillRect.Bottom] = GradColor;
            Canvas[FillRect.Left, FillRect.Bottom - 1] = GradColor;
            if(BackgroundGradientColor != TColor.clNone)
            {
                GradColor = BackgroundGradientColor;
            }
            Canvas[FillRect.Right, FillRect.Top] = GradColor;
            Canvas[FillRect.Right - 1, FillRect.Top] = GradColor;
            Canvas[FillRect.Right, FillRect.Top + 1] = GradColor;
            Canvas[FillRect.Right, FillRect.Bottom] = GradColor;
            Canvas[FillRect.Right - 1, FillRect.Bottom] = GradColor;
            Canvas[FillRect.Right, FillRect.Bottom - 1] = GradColor;
            // The outline is a slightly darker shade of the fill, drawn as a closed polyline that
            // cuts each corner by two pixels.
            Canvas.Pen.Color = GraphUtil.GetShadowColor(DrawGradient, -10);
            TCanvas CanvasCopy = Canvas;
            string CaptionText;
            CanvasCopy.Polyline(new TPoint[]{Types.Point(FillRect.Left + 2, FillRect.Top), Types.Point(FillRect.Right - 2, FillRect.Top), Types.Point(FillRect.Right, FillRect.Top + 2), Types.Point(FillRect.Right, FillRect.Bottom - 2), Types.Point(FillRect.Right - 2, FillRect.Bottom), Types.Point(FillRect.Left + 2, FillRect.Bottom), Types.Point(FillRect.Left, FillRect.Bottom - 2), Types.Point(FillRect.Left, FillRect.Top + 2), Types.Point(FillRect.Left + 2, FillRect.Top)});
            // The category gets a dark frame when it is selected itself, or when it is collapsed
            // and holds the selected button. That way a selection hidden inside a collapsed
            // category stays visible.
            if ((Category.Collapsed && (FSelectedItem != null) && Category.Equals(CurrentCategory)) || Category.Equals(FSelectedItem))
            {
                Canvas.Brush.Color = GraphUtil.GetShadowColor(DrawGradient, -75);
                Canvas.FrameRect(Types.Rect(FillRect.Left + 1, FillRect.Top + 1, FillRect.Right, FillRect.Bottom));
            }
            // The chevron occupies a 13-pixel square two pixels in from the top-left of the filled
            // area and is drawn only when the category has buttons to expand.
            ChevRect = GetChevronBounds(FillRect);
            if (Category.Items.Count > 0)
            {
                DrawChevron(this, ref Holder, ChevRect.Left, ChevRect.Top, Category.Collapsed);
            }
            // Vertical decides whether the caption is drawn rotated. In vertical flow it is
            // rotated only with boVerticalCategoryCaptions and when buttons are shown. In
            // horizontal flow it is rotated unless captions are horizontal and buttons are shown,
            // so a collapsed or empty category in horizontal flow always gets a rotated caption.
            Vertical = true;
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                if (((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0) || (Category.Collapsed || (Category.Items == null) || (Category.Items.Count == 0)))
                {
                    Vertical = false;
                }
            }
            else
            {
                if (((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0) && !Category.Collapsed && (Category.Items != null) && (Category.Items.Count != 0))
                {
                    Vertical = false;
                }
            }
            CaptionText = Category.Caption;
            if ((ButtonOptions & TCatButtonOptions.boBoldCaptions) != 0)
            {
                Canvas.Font.Style = Canvas.Font.Style | TFontStyles.fsBold;
            }
            // Height is reused here to hold the caption's measured width, in pixels, in the
            // current (possibly bold) font.
            Height = Canvas.TextWidth(CaptionText);
            if (Vertical)
            {
                // MaxLen is the room left for the caption along its own direction after a small
                // margin and the 13-pixel chevron square.
                MaxLen = CategoryBounds.Bottom - CategoryBounds.Top - 3 - 13;
            }
            else
            {
                MaxLen = CategoryBounds.Right - CategoryBounds.Left - 2 - 13;
            }
            // Space centres the caption within MaxLen but never drops below 2. It is used only as
            // the distance from the bottom edge where rotated text starts. Example: MaxLen 80 and
            // text width 40 give Space 20.
            Space = (MaxLen - Height) / 2;
            if (Space < 2)
            {
                Space = 2;
            }
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Font.Color = Category.TextColor;
            // Horizontal captions start just right of the chevron square; rotated captions start
            // near the bottom-left and the font orientation is changed so the text runs upward
            // from there.
            if (!Vertical)
            {
                TextBounds.Left = CategoryBounds.Left + 4 + 13;
                TextBounds.Top = CategoryBounds.Top + 2;
            }
            else
            {
                TextBounds.Left = CategoryBounds.Left + 1;
                TextBounds.Top = CategoryBounds.Bottom - Space;
                Canvas.Font.Orientation = 900;
            }
            TextBounds.Right = TextBounds.Left + MaxLen;
            TextBounds.Bottom = TextBounds.Top + Canvas.TextHeight(CaptionText);
            // The rectangle is laid out in horizontal terms even for rotated text, so tfNoClip
            // keeps the rotated caption from being clipped to it, while tfEndEllipsis shortens
            // captions longer than MaxLen.
            Canvas.TextRect(ref TextBounds, ref CaptionText, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
            // Bold, brush style and orientation are restored because the same canvas goes on to
            // draw the buttons with its current state.
            if ((ButtonOptions & TCatButtonOptions.boBoldCaptions) != 0)
            {
                Canvas.Font.Style = Canvas.Font.Style & ~TFontStyles.fsBold;
            }
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Font.Orientation = 0;
            if (!Category.Collapsed)
            {
                // CurrentHeight holds the width of one button cell here. Full-size buttons in
                // vertical flow span the client width less the side buffer; otherwise each cell is
                // FButtonWidth wide.
                if ((FButtonFlow == TCatButtonFlow.cbfVertical) && ((ButtonOptions & TCatButtonOptions.boFullSize) != 0))
                {
                    CurrentHeight = ClientWidth - FSideBufferSize;
                }
                else
                {
                    CurrentHeight = FButtonWidth;
                }
                // X remembers the left edge of every row, Space is the left edge of the current
                // cell and Y the top of the current row.
                X = ButtonItemBounds.Left;
                Y = ButtonItemBounds.Top;
                Space = X;
                for (Cntr = 0; Cntr <= Category.Items.Count - 1; Cntr++)
                {
                    // In vertical flow, drawing stops once a row begins below the client area,
                    // since none of the remaining buttons can be visible.
                    if ((FButtonFlow == TCatButtonFlow.cbfVertical) && (Y > ClientHeight))
                    {
                        break;
                    }
                    RowHeight = Y + FButtonHeight;
                    MaxLen = Space + CurrentHeight;
                    // Cells whose bottom or right edge is still negative lie entirely above or
                    // left of the view; they are not drawn but still advance the position.
                    if (((RowHeight >= 0) && (MaxLen >= 0)))
                    {
                        ButtonBounds = Types.Rect(Space, Y, MaxLen, RowHeight);
                        TempItem = Category.Items[Cntr];
                        // The flags are built up from an empty set. Down is set only on a button
                        // that is also hot. Selected wins over focused, and focused also needs
                        // keyboard focus and no pressed button. At most one insertion flag is set,
                        // checked in the order top, bottom, right, left.
                        QUAVABEX = default(TButtonDrawState);
                        if (TempItem.Equals(FHotButton))
                        {
                            QUAVABEX |= TButtonDrawState.quavabexHot;
                            if(TempItem.Equals(FDownButton))
                                QUAVABEX |= TButtonDrawState.quavabexDown;
                        }
                        if (TempItem.Equals(FSelectedItem))
                        {
                            QUAVABEX |= TButtonDrawState.quavabexSelected;
                        }
                        else if(TempItem.Equals(FFocusedItem) && Focused() && (FDownButton == null))
                            QUAVABEX |= TButtonDrawState.quavabexFocused;
                        if (TempItem.Equals(FInsertTop))
                        {
                            QUAVABEX |= TButtonDrawState.quavabexInsertTop;
                        }
                        else if(TempItem.Equals(FInsertBottom))
                        {
                            QUAVABEX |= TButtonDrawState.quavabexInsertBottom;
                        }
                        else if(TempItem.Equals(FInsertRight))
                        {
                            QUAVABEX |= TButtonDrawState.quavabexInsertRight;
                        }
                        else if(TempItem.Equals(FInsertLeft))
                        {
                            QUAVABEX |= TButtonDrawState.quavabexInsertLeft;
                        }
                        // DrawButton handles fill, icon, caption and insertion bar for the single
                        // cell, using ButtonBounds as its outer rectangle.
                        DrawButton(TempItem, Canvas, ButtonBounds, QUAVABEX);
                    }
                    // Advances to the next cell and wraps to a new row when another full cell
                    // would pass ButtonItemBounds.Right. Example: left 4, width 24, right 96:
                    // cells start at 4, 28 and 52; the next would end at 100, so the row wraps.
                    Space += CurrentHeight;
                    if ((Space + CurrentHeight) > ButtonItemBounds.Right)
                    {
                        Space = X;
                        Y += FButtonHeight;
                    }
                }
            }
        }
        
        /// <summary>
        /// Computes two rectangles in control coordinates for a category whose layout starts at
        /// StartingPos along the flow. CategoryBounds covers the whole category, inset by a pixel
        /// or two. ButtonBounds covers the area holding the buttons and is only written when the
        /// category is expanded, so it stays as the caller passed it for a collapsed category.
        /// Paint, hit-testing and keyboard paging all share this geometry.
        /// </summary>
        internal void GetCategoryBounds(
            [In]
        TButtonCategory Category, 
            [In]
        int StartingPos, 
            ref TRect CategoryBounds, 
            ref TRect ButtonBounds)
        {
            int ButtonsPerRow, ButtonsPerColumn, Buffer, Offset, Height, Width;
            // Vertical example: ClientWidth 100, StartingPos 0, 7 items, 3 per row, height 24,
            // gutter 14, horizontal captions. The category height is 91, so CategoryBounds is
            // (2,1,97,90). ButtonBounds is left 4, top 3 + 14 = 17, right 96, and bottom 17 + 2 *
            // 24 + 24 = 89.
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Buffer = 2;
                int R = ClientWidth - 3;
                ButtonsPerRow = CalcButtonsPerRow();
                Height = CalcCategoryHeight(Category, ButtonsPerRow);
                CategoryBounds.Left = Buffer;
                CategoryBounds.Top = StartingPos + 1;
                CategoryBounds.Right = R;
                CategoryBounds.Bottom = StartingPos + Height - 1;
                if (!Category.Collapsed)
                {
                    // With boCaptionOnlyBorder the category extends three more pixels and the
                    // buttons start three pixels lower (further down), leaving a gap below the
                    // outlined caption strip.
                    if ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0)
                    {
                        CategoryBounds.Bottom = CategoryBounds.Bottom + 3;
                    }
                    // Vertical captions occupy a gutter on the left, so buttons start after it;
                    // horizontal captions occupy the top, so the button area moves down by the
                    // gutter instead.
                    ButtonBounds.Top = StartingPos + 3;
                    if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) != 0)
                    {
                        ButtonBounds.Left = Buffer + FGutterSize + 1;
                    }
                    else
                    {
                        ButtonBounds.Left = Buffer + 2;
                        ButtonBounds.Top += FGutterSize;
                    }
                    ButtonBounds.Right = R - 1;
                    // The number of rows is the item count divided by ButtonsPerRow, plus one for
                    // a partly filled last row, matching CalcCategoryHeight.
                    ButtonBounds.Bottom = (ButtonBounds.Top + ((Category.Items.Count / ButtonsPerRow) * FButtonHeight));
                    if ((Category.Items.Count % ButtonsPerRow) != 0)
                    {
                        ButtonBounds.Bottom += FButtonHeight;
                    }
                    if ((ButtonOptions & TCatButtonOptions.boCaptionOnlyBorder) != 0)
                    {
                        ButtonBounds.Top += 3;
                    }
                }
            }
            else
            {
                // Horizontal flow mirrors the vertical case: the category spans the client height
                // less 3, and its width comes from CalcCategoryWidth with columns of buttons.
                // Horizontal captions push the buttons below the gutter, while vertical captions
                // push them right of it.
                Offset = 2;
                int B = ClientHeight - 3;
                ButtonsPerColumn = CalcButtonsPerCol();
                Width = CalcCategoryWidth(Category, ButtonsPerColumn);
                CategoryBounds.Left = StartingPos + 1;
                CategoryBounds.Top = Offset;
                CategoryBounds.Right = StartingPos + Width - 1;
                CategoryBounds.Bottom = B;
                if (!Category.Collapsed)
                {
                    ButtonBounds.Left = StartingPos + 3;
                    if ((ButtonOptions & TCatButtonOptions.boVerticalCategoryCaptions) == 0)
                    {
                        ButtonBounds.Top = Offset + FGutterSize + 1;
                    }
                    else
                    {
                        ButtonBounds.Top = Offset + 2;
                        ButtonBounds.Left += FGutterSize;
                    }
                    ButtonBounds.Bottom = B - 1;
                    // The right edge counts full columns plus one more for a partly filled last
                    // column. Example: 5 items, 2 per column, left 17, width 24: 17 + 2 * 24 + 24
                    // = 89.
                    ButtonBounds.Right = (ButtonBounds.Left + ((Category.Items.Count / ButtonsPerColumn) * FButtonWidth));
                    if ((Category.Items.Count % ButtonsPerColumn) != 0)
                    {
                        ButtonBounds.Right += FButtonWidth;
                    }
                }
            }
        }
        
        /// <summary>
        /// The chevron occupies a 13 by 13 square two pixels in from the top-left of the given
        /// rectangle; the caption offsets in DrawCategory leave room for that same 13 pixels.
        /// </summary>
        internal TRect GetChevronBounds(
            [In]
        TRect CategoryBounds)
        {
            TRect Result = default(TRect);
            Result.Left = CategoryBounds.Left + 2;
            Result.Top = CategoryBounds.Top + 2;
            Result.Right = Result.Left + 13;
            Result.Bottom = Result.Top + 13;
            return Result;
        }
        
        /// <summary>
        /// Returns the index of the first category whose end lies at or beyond the current scroll
        /// offset, which is the first one at least partly visible. Returns -1 when there are no
        /// categories or all lie before the offset. It reads FEnd values from the last Resize.
        /// Example: ends 91 and 150 with offset 100 give index 1.
        /// </summary>
        internal int GetIndexOfFirstCategory()
        {
            int Result;
            int I;
            int ScrollOffset;
            Result = -1;
            ScrollOffset = GetScrollOffset();
            {
                int I_end = FButtonCategories.Count - 1;
                for (I = 0; I <= I_end; I++)
                {
                    if (FButtonCategories[I].FEnd >= ScrollOffset)
                    {
                        Result = I;
                        break;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the neighbouring button in the same category, one index forward or back, or null
        /// at either end or for a null start. The start must be a TButtonItem, because the cast to
        /// read its Category throws for any other item type.
        /// </summary>
        internal TBaseItem GetNextButtonInGroup(
            [In]
        TBaseItem StartingButton, 
            bool GoForward)
        {
            int idx;
            TButtonCategory Category;
            TBaseItem Result = null;
            if (StartingButton != null)
            {
                Category = ((TButtonItem)StartingButton).Category;
                if (GoForward)
                {
                    idx = StartingButton.Index + 1;
                }
                else
                {
                    idx = StartingButton.Index - 1;
                }
                if ((idx > -1) && (idx < Category.Items.Count))
                {
                    Result = Category.Items[idx];
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Finds the next button for Shift+wheel navigation. It steps inside the current category
        /// first. At the category's end it walks the following categories (or preceding ones when
        /// going back) and returns the first button of the first expanded, non-empty one, or the
        /// last button when going back. Collapsed categories are skipped. The result is null for a
        /// null start or when nothing remains in that direction.
        /// </summary>
        internal TBaseItem GetNextButton(
            [In]
        TBaseItem StartingButton, 
            bool GoForward)
        {
            NavigationState State;
            State.GoForward = GoForward;
            TBaseItem Result;
            int Cntr;
            if (StartingButton != null)
            {
                Result = GetNextButtonInGroup(StartingButton, State.GoForward);
                if (Result == null)
                {
                    if (State.GoForward)
                    {
                        for (Cntr = ((TButtonItem)StartingButton).Category.Index + 1; Cntr <= FButtonCategories.Count - 1; Cntr++)
                        {
                            Result = GetNextCategory(ref State, FButtonCategories[Cntr]);
                            if (Result != null)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (Cntr = ((TButtonItem)StartingButton).Category.Index - 1; Cntr >= 0; Cntr--)
                        {
                            Result = GetNextCategory(ref State, FButtonCategories[Cntr]);
                            if (Result != null)
                            {
                                break;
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
        /// Converts FScrollBarPos into pixels. The scroll unit is one gutter height, so position 5
        /// with gutter 14 is a 70-pixel offset.
        /// </summary>
        internal int GetScrollOffset()
        {
            int Result = FScrollBarPos * FGutterSize;
            return Result;
        }
        
        /// <summary>
        /// Returns the depth of the edge band in which a drag auto-scrolls. It is twice the gutter
        /// but never less than 6 pixels, so gutter 14 gives 28.
        /// </summary>
        internal int GetScrollBuffer()
        {
            int Result = FGutterSize << 1;
            if (Result < 6)
            {
                Result = 6;
            }
            return Result;
        }
        
        /// <summary>
        /// Applies a scroll-bar command to FScrollBarPos. Line and page steps are clamped to
        /// 0..FScrollBarMax. scPosition, scTrack and the codes between them take ScrollPos as
        /// given. Only when the position actually changes does the native scroll bar on the flow's
        /// axis move (cScrollBarKind is indexed by ButtonFlow) and the control repaint.
        /// </summary>
        internal void ScrollPosChanged(TScrollCode ScrollCode, int ScrollPos)
        {
            int OldPos = FScrollBarPos;
            // Line steps move one gutter unit and are ignored at either end rather than clamped
            // afterwards.
            if ((ScrollCode == TScrollCode.scLineUp) && (FScrollBarPos > 0))
            {
                FScrollBarPos = FScrollBarPos - 1;
            }
            else if (ScrollCode == TScrollCode.scLineDown && FScrollBarPos < FScrollBarMax)
            {
                FScrollBarPos = FScrollBarPos + 1;
            }
            else if (ScrollCode == TScrollCode.scPageUp)
            {
                // Page steps use FPageAmount, the count of whole gutter units visible, computed in
                // Resize. Example: position 10 with page 6 becomes 4; position 3 becomes 0.
                FScrollBarPos = FScrollBarPos - FPageAmount;
                if (FScrollBarPos < 0)
                {
                    FScrollBarPos = 0;
                }
            }
            else if (ScrollCode == TScrollCode.scPageDown)
            {
                FScrollBarPos = FScrollBarPos + FPageAmount;
                if (FScrollBarPos > FScrollBarMax)
                {
                    FScrollBarPos = FScrollBarMax;
                }
            }
            else if (((ScrollCode >= TScrollCode.scPosition) && (ScrollCode <= TScrollCode.scTrack)))
            {
                FScrollBarPos = ScrollPos;
            }
            else if ((ScrollCode == TScrollCode.scTop))
            {
                FScrollBarPos = 0;
            }
            else if ((ScrollCode == TScrollCode.scBottom))
            {
                FScrollBarPos = FScrollBarMax;
            }
            // Comparing with the saved position avoids needless scroll-bar updates and repaints
            // when a step hits a limit.
            if (OldPos != FScrollBarPos)
            {
                Windows.SetScrollPos(Handle, Units.CategoryButtons.cScrollBarKind[(int)FButtonFlow], FScrollBarPos, true);
                Invalidate();
            }
        }
        
        /// <summary>
        /// Setting a custom draw handler changes how every button looks, so the whole control
        /// repaints.
        /// </summary>
        internal void SetOnDrawButton(
            [In]
        TCatButtonDrawEvent Value)
        {
            FOnDrawButton =  Value;
            Invalidate();
        }
        
        internal void SetOnDrawIcon(
            [In]
        TCatButtonDrawIconEvent Value)
        {
            FOnDrawIcon =  Value;
            Invalidate();
        }
        
        /// <summary>
        /// The border is applied through window styles in CreateParams, so the window has to be
        /// recreated for a change to show.
        /// </summary>
        internal void SetBorderStyle(
            [In]
        TBorderStyle Value)
        {
            if (FBorderStyle != Value)
            {
                FBorderStyle = Value;
                RecreateWnd();
            }
        }
        
        /// <summary>
        /// Copies the given categories into the existing collection with Assign instead of
        /// replacing it, so FButtonCategories stays the object this control created and frees.
        /// </summary>
        internal void SetButtonCategories(
            [In]
        TButtonCategories Value)
        {
            FButtonCategories.Assign(Value);
        }
        
        /// <summary>
        /// Zero, negative or unchanged heights are ignored. Resize recomputes the category extents
        /// and scroll range that depend on button height.
        /// </summary>
        internal void SetButtonHeight(
            [In]
        int Value)
        {
            if ((FButtonHeight != Value) && (Value > 0))
            {
                FButtonHeight = Value;
                Resize();
                UpdateAllButtons();
            }
        }
        
        /// <summary>
        /// Options decide where caption gutters go, so buffer sizes are recomputed before Resize
        /// lays out categories and scroll range again.
        /// </summary>
        internal void SetCatButtonOptions(
            [In]
        TCatButtonOptions Value)
        {
            if (FButtonOptions !=  Value)
            {
                FButtonOptions =  Value;
                CalcBufferSizes();
                Resize();
                UpdateAllButtons();
            }
        }
        
        internal void SetButtonWidth(
            [In]
        int Value)
        {
            if ((FButtonWidth != Value) && (Value > 0))
            {
                FButtonWidth = Value;
                Resize();
                UpdateAllButtons();
            }
        }
        
        /// <summary>
        /// Focus only affects how the focused button is framed, so a change repaints the whole
        /// control.
        /// </summary>
        internal void SetFocusedItem(
            [In]
        TBaseItem Value)
        {
            if (!object.Equals(FFocusedItem, Value))
            {
                FFocusedItem = Value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Swaps the image list's change link from the old list to the new one. FreeNotification on
        /// the new list makes Notification set Images to null when that list is removed.
        /// </summary>
        internal void SetImages(
            [In]
        TCustomImageList Value)
        {
            if (!object.Equals(Images, Value))
            {
                if (Images != null)
                {
                    Images.UnRegisterChanges(FImageChangeLink);
                }
                FImages = Value;
                if (Images != null)
                {
                    Images.RegisterChanges(FImageChangeLink);
                    Images.FreeNotification(this);
                }
                UpdateAllButtons();
            }
        }
        
        /// <summary>
        /// Changes the selection and keeps the affected paint regions current. It repaints the old
        /// focused item, the old selection and the old selection's collapsed category (whose frame
        /// shows the selection). It scrolls the new item into view, stores it, moves focus with a
        /// non-null selection and repaints the new selection the same way. Assigning null clears
        /// the selection but keeps FFocusedItem.
        /// </summary>
        internal void SetSelectedItem(
            [In]
        TBaseItem Value)
        {
            if (!object.Equals(FSelectedItem, Value))
            {
                // The old focused item loses its focus frame when focus moves with the new
                // selection, so it is repainted first.
                if (!object.Equals(FFocusedItem, Value))
                {
                    UpdateButton(FFocusedItem);
                }
                if (FSelectedItem is TButtonItem)
                {
                    UpdateButton(FSelectedItem);
                    if (((TButtonItem)FSelectedItem).Category.Collapsed)
                    {
                        UpdateCategory(this, ((TButtonItem)FSelectedItem).Category);
                    }
                }
                // ScrollIntoView runs while FSelectedItem still holds the old value; it may call
                // ScrollPosChanged, which invalidates the control.
                if (Value != null)
                {
                    ScrollIntoView(Value);
                }
                FSelectedItem = Value;
                if (Value != null)
                {
                    FFocusedItem = Value;
                }
                if (FSelectedItem != null)
                {
                    UpdateButton(FSelectedItem);
                    if ((FSelectedItem is TButtonItem) && ((TButtonItem)FSelectedItem).Category.Collapsed)
                    {
                        UpdateCategory(this, ((TButtonItem)FSelectedItem).Category);
                    }
                }
                // No selection-changed event is raised while the component is being destroyed.
                if ((TComponentHelper.get_ComponentState(this) & TComponentStateSet.csDestroying) == 0)
                {
                    DoSelectedItemChanged(FSelectedItem);
                }
            }
        }
        
        /// <summary>
        /// Shows or hides the native scroll bar on the current flow's axis only when the requested
        /// state differs from FScrollBarShown, which tracks what was last set.
        /// </summary>
        internal void ShowScrollBar(
            [In]
        bool Visible)
        {
            if (Visible !=  FScrollBarShown)
            {
                FScrollBarShown =  Visible;
                Windows.ShowScrollBar(Handle, Units.CategoryButtons.cScrollBarKind[(int)ButtonFlow], Visible);
            }
        }
        
        /// <summary>
        /// This and the other color setters below repaint only when the value really changes.
        /// </summary>
        internal void SetHotButtonColor(
            [In]
        TColor Value)
        {
            if (FHotButtonColor !=  Value)
            {
                FHotButtonColor =  Value;
                Invalidate();
            }
        }
        
        internal void SetRegularButtonColor(
            [In]
        TColor Value)
        {
            if (FRegularButtonColor !=  Value)
            {
                FRegularButtonColor =  Value;
                Invalidate();
            }
        }
        
        internal void SetSelectedButtonColor(
            [In]
        TColor Value)
        {
            if (FSelectedButtonColor !=  Value)
            {
                FSelectedButtonColor =  Value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Switching flow resets scrolling to the start and recomputes buffer sizes for the new
        /// caption placement.
        /// </summary>
        internal void SetButtonFlow(
            [In]
        TCatButtonFlow Value)
        {
            if (FButtonFlow !=  Value)
            {
                TCatButtonFlow OldFlow = FButtonFlow;
                FButtonFlow =  Value;
                CalcBufferSizes();
                FScrollBarPos = 0;
                // A visible scroll bar is hidden on the old flow's axis, because cScrollBarKind is
                // indexed by flow and the bar belongs to the previous one. Clearing
                // FScrollBarShown lets ShowScrollBar show a bar on the new axis later. When no bar
                // was visible, layout and painting are redone here.
                if (FScrollBarShown)
                {
                    FScrollBarShown = false;
                    Windows.ShowScrollBar(Handle, Units.CategoryButtons.cScrollBarKind[(int)OldFlow], false);
                }
                else
                {
                    Resize();
                    Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Reports whether a drag should scroll toward later content. That needs a position below
        /// FScrollBarMax, with the pointer inside the scroll band at the far edge along the flow
        /// axis and within the control across it. The coordinates are first mapped so X is the
        /// pointer along the flow, Y across it, H the control's extent along the flow and W across
        /// it. Delay is 20 ms at the very edge and grows toward 420 at the band's inner side.
        /// </summary>
        internal bool ShouldScrollDown(out int Delay)
        {
            Delay = 0;
            bool Result = FScrollBarPos < FScrollBarMax;
            if (Result)
            {
                int W, H, X, Y;
                int ScrollBuffer = GetScrollBuffer();
                TPoint Mouse = ScreenToClient(Units.Controls.Mouse.CursorPos);
                if (FButtonFlow == TCatButtonFlow.cbfHorizontal)
                {
                    W = Mouse.X;
                    Y = Mouse.Y;
                    X = W;
                    W = Height;
                    H = Width;
                }
                else
                {
                    W = Width;
                    H = Height;
                    Y = Mouse.X;
                    X = Mouse.Y;
                }
                // Example: H 200, band 28, pointer X 190: it lies in 172..200, so scrolling goes
                // ahead with delay round(400 * 10 / 28) + 20 = 163.
                if (((Y < 0) || (Y > W)) || ((X > H) || (X < (H - ScrollBuffer))))
                {
                    Result = false;
                }
                else
                {
                    Delay = (int)((long)System.Math.Round(400d * ((double)(H - X) / (double)ScrollBuffer)) + 20L);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Mirror of ShouldScrollDown for the near edge. After mapping, W is the pointer along the
        /// flow, Y across it and X the control's extent across it. Scrolling needs a position above
        /// 0 and W within 0..band. Example: band 28, pointer W 7 gives 400 * 7 / 28 + 20 = 120 ms.
        /// </summary>
        internal bool ShouldScrollUp(out int Delay)
        {
            Delay = 0;
            bool Result = FScrollBarPos > 0;
            if (Result)
            {
                int W, X, Y;
                int ScrollBuffer = GetScrollBuffer();
                TPoint Mouse = ScreenToClient(Units.Controls.Mouse.CursorPos);
                if (FButtonFlow == TCatButtonFlow.cbfHorizontal)
                {
                    X = Mouse.X;
                    Y = Mouse.Y;
                    W = X;
                    X = Height;
                }
                else
                {
                    X = Width;
                    Y = Mouse.X;
                    W = Mouse.Y;
                }
                if (((Y < 0) || (Y > X)) || ((W < 0) || (W > ScrollBuffer)))
                {
                    Result = false;
                }
                else
                {
                    Delay = (int)((long)System.Math.Round(400d * ((double)W / (double)ScrollBuffer)) + 20L);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Changes the direction of the category gradient fill and repaints when it differs.
        /// </summary>
        internal void SetGradientDirection(
            [In]
        TGradientDirection Value)
        {
            if ( FGradientDirection  != Value)
            {
                 FGradientDirection = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the control's defaults: 100 by 100 pixels, 24-pixel buttons, a single border, a
        /// horizontal gradient, the window color, tab stop, and options for gradient fill, captions
        /// and vertical category captions. The categories collection comes from the overridable
        /// factory. The image change link is hooked to ImageListChange, and the drag image list is
        /// created without an owner and freed in Dispose.
        /// </summary>
        public TCategoryButtons(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            Width = 100;
            Height = 100;
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks | TControlStyle.csDisplayDragImage | TControlStyle.csPannable;
            // The collection is created through GetButtonCategoriesClass so a descendant can
            // supply its own collection type; the as-cast gives null if the factory returns
            // something else.
            FButtonCategories = GetButtonCategoriesClass().CreateButtonCategories(this) as TButtonCategories;
            FBorderStyle = TBorderStyle.bsSingle;
            FButtonWidth = 24;
            FButtonHeight = 24;
            FGradientDirection = TGradientDirection.gdHorizontal;
            FImageChangeLink = new TChangeLink();
            FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
            FDoubleBuffered = true;
            FDragImageList = new TDragImageList((System.ComponentModel.Component)null);
            // Selected and regular colors are derived from clBtnFace at creation time, which is
            // why their properties carry no DefaultValue attribute.
            FButtonOptions = TCatButtonOptions.boGradientFill | TCatButtonOptions.boShowCaptions | TCatButtonOptions.boVerticalCategoryCaptions;
            FHotButtonColor = (TColor)0x00EFD3C6;
            FSelectedButtonColor = GraphUtil.GetShadowColor(TColor.clBtnFace, -10);
            FRegularButtonColor = GraphUtil.GetHighLightColor(TColor.clBtnFace, 15);
            FBackgroundGradientColor = TColor.clNone;
            TabStop = true;
            Color = TColor.clWindow;
        }

        /// <summary>
        /// Frees the objects this control created, once, guarded by Disposed_. Selection and focus
        /// references are dropped after the collections they point into are freed, and only then is
        /// the base disposed.
        /// </summary>
        public override void Dispose()
        {
            if(!Disposed_)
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
        /// Copies categories, button size and options from another TCategoryButtons through the
        /// property setters, so layout and painting are recomputed. Any other source goes to the
        /// inherited Assign.
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source)
        {
            if (Source is TCategoryButtons)
            {
                Categories = ((TCategoryButtons)Source).Categories;
                ButtonHeight = ((TCategoryButtons)Source).ButtonHeight;
                ButtonWidth = ((TCategoryButtons)Source).ButtonWidth;
                ButtonOptions = ((TCategoryButtons)Source).ButtonOptions;
            }
            else
            {
                base.Assign(Source);
            }
        }

        /// <summary>
        /// Derived from the selection on each read: the selected category itself, the category of a
        /// selected button, or null when nothing is selected.
        /// </summary>
        [Browsable(false)]
        public TButtonCategory CurrentCategory
        {
            get
            {
                TButtonCategory Result = GetCurrentCategory();
                return Result;
            }
        }
        
        [Browsable(false)]
        public TButtonItem DragButton
        {
            get
            {
                TButtonItem Result = FDragButton;
                return Result;
            }
            
            // SetDragButton also marks the drag as started and records the current pointer
            // position as its start.
            [param: In]
            set
            {
                SetDragButton(value);
            }
        }
        
        /// <summary>
        /// Stores the category being dragged directly, with no repaint or drag-image update.
        /// </summary>
        [Browsable(false)]
        public TButtonCategory DragCategory
        {
            get
            {
                TButtonCategory Result = FDragCategory;
                return Result;
            }
            set
            {
                FDragCategory =  value;
            }
        }
        
        [Browsable(false)]
        public TDragImageList DragImageList
        {
            get
            {
                TDragImageList Result = FDragImageList;
                return Result;
            }
        }

        /// <summary>
        /// Handles a drop only when reordering is allowed and the drag came from this control,
        /// either the control itself or a drag object whose Control is this one. Anything else goes
        /// to the inherited DragDrop. The target is resolved with GetTargetAt, the same routine
        /// DragOver uses, so the drop matches the insertion markers shown.
        /// </summary>
        public override void DragDrop(object Source, int X, int Y)
        {
            TButtonItem ItemUnder = null;
            TButtonCategory CategoryUnder = null;
            if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0)
            {
                // Markers are removed before the items move, while their old positions are still
                // valid for repainting.
                if (object.Equals(Source, this) || ((Source is TBaseDragControlObject) && object.Equals(((TBaseDragControlObject)Source).Control, this)))
                {
                    RemoveInsertionPoints();
                    GetTargetAt(X, Y, ref ItemUnder, ref CategoryUnder);
                    if ((CategoryUnder != null) && (FDragButton != null))
                    {
                        // A button drop copies when copying is allowed and key code 17 is down,
                        // because GetKeyState returns a negative value while a key is held.
                        // Otherwise the button is moved before the target (or appended when the
                        // target is null).
                        if (((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0) && (Windows.GetKeyState(17) < 0))
                        {
                            DoCopyButton(FDragButton, CategoryUnder, ItemUnder);
                        }
                        else
                        {
                            DoReorderButton(FDragButton, CategoryUnder, ItemUnder);
                        }
                    }
                    else if (FDragCategory != null)
                    {
                        // A category drop moves the dragged category to the index of the category
                        // under the pointer, or to the end when there is none.
                        DoReorderCategory(FDragCategory, CategoryUnder);
                    }
                    // Drag state is cleared after every internal drop, whether or not anything
                    // moved.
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
        /// image of FDragImageList. The hotspot is set from the press point, so the image keeps its
        /// offset from the pointer. DoStartDrag calls this before the inherited drag starts. The
        /// bitmap is freed in finally whatever happens.
        /// </summary>
        public void GenerateDragImage()
        {
            TBitmap B = new TBitmap();
            TButtonDrawState DrawState;
            TRect Rect = default(TRect);
            try
            {
                if (FDragButton != null)
                {
                    Rect = GetButtonRect(FDragButton);
                    B.Width = Rect.Right - Rect.Left;
                    B.Height = Rect.Bottom - Rect.Top;
                    // The dragged button is drawn with the dragged flag, plus selected when it is
                    // also the current selection.
                    DrawState = TButtonDrawState.quavabexDragged;
                    if (object.Equals(FSelectedItem, FDragButton))
                    {
                        DrawState |= TButtonDrawState.quavabexSelected;
                    }
                    B.Canvas.Brush.Color = TColor.clBtnFace;
                    B.Canvas.FillRect(Types.Rect(0, 0, B.Width, B.Height));
                    DrawButton(FDragButton, B.Canvas, Types.Rect(0, 0, B.Width, B.Height), DrawState);
                }
                else if (FDragCategory != null)
                {
                    Rect = GetCategoryRect(FDragCategory);
                    // DrawCategory at position 0 still leaves the one- and two-pixel margins from
                    // GetCategoryBounds and sets outline pixels on the right and bottom
                    // coordinates themselves, so the bitmap is made a few pixels larger than the
                    // rectangle.
                    B.Width = Rect.Right - Rect.Left + 3;
                    B.Height = Rect.Bottom - Rect.Top + 2;
                    B.Canvas.Brush.Color = TColor.clBtnFace;
                    B.Canvas.FillRect(Types.Rect(0, 0, B.Width, B.Height));
                    DrawCategory(FDragCategory, B.Canvas, 0);
                }
                // The image list is rebuilt only when something is being dragged; otherwise it
                // keeps its previous contents.
                if ((FDragButton != null) || (FDragCategory != null))
                {
                    FDragImageList.Clear();
                    FDragImageList.Width = B.Width;
                    FDragImageList.Height = B.Height;
                    FDragImageList.Add(B, null);
                    // The hotspot is the press point's offset inside the item's rectangle, reduced
                    // by the system drag threshold on both axes.
                    FDragImageList.DragHotspot = Types.Point(FDragStartPos.X - Rect.Left - Units.Controls.Mouse.DragThreshold, FDragStartPos.Y - Rect.Top - Units.Controls.Mouse.DragThreshold);
                }
            }
            finally
            {
                B.Free();
            }
        }
        
        /// <summary>
        /// Returns a button's rectangle in current client coordinates. The category's FStart minus
        /// the scroll offset places the category. Then the row is the index divided by the buttons
        /// per row, and the column is the remainder. Items that are not TButtonItem, such as
        /// categories, return their own Bounds. Example: vertical flow, 3 per row, index 4, button
        /// area at (4,17), 24 by 24 cells: row 1, column 1, rectangle (28,41,52,65).
        /// </summary>
        public TRect GetButtonRect(
            [In]
        TBaseItem Button)
        {
            int ButtonsPerRow, Row, Offset;
            TRect Result = default(TRect), CategoryBounds = default(TRect);
            if (Button is TButtonItem)
            {
                Offset = ((TButtonItem)Button).Category.FStart - GetScrollOffset();
                TRect ButtonBounds = Types.Rect(0, 0, 0, 0);
                GetCategoryBounds(((TButtonItem)Button).Category, Offset, ref CategoryBounds, ref ButtonBounds);
                if (FButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    ButtonsPerRow = CalcButtonsPerRow();
                }
                else
                {
                    // In horizontal flow the per-row count comes from the width of the button
                    // area, which covers whole columns and so already holds the number of buttons
                    // across.
                    ButtonsPerRow = (ButtonBounds.Right - ButtonBounds.Left) / FButtonWidth;
                }
                Row = Button.Index / ButtonsPerRow;
                Result.Top = ButtonBounds.Top + (Row * FButtonHeight);
                // Full-size buttons in vertical flow fill the whole width of the button area
                // instead of one cell.
                if ((FButtonFlow == TCatButtonFlow.cbfVertical) && ((FButtonOptions & TCatButtonOptions.boFullSize) != 0))
                {
                    Result.Left = ButtonBounds.Left;
                    Result.Right = ButtonBounds.Right;
                }
                else
                {
                    Offset = Button.Index % ButtonsPerRow;
                    Result.Left = ButtonBounds.Left + (Offset * FButtonWidth);
                    Result.Right = Result.Left + FButtonWidth;
                }
                Result.Bottom = Result.Top + FButtonHeight;
            }
            else
            {
                Result = Button.Bounds;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the whole category rectangle in current client coordinates, placed at FStart
        /// minus the scroll offset; the button area from GetCategoryBounds is discarded.
        /// </summary>
        public TRect GetCategoryRect(
            [In]
        TButtonCategory Category)
        {
            int CategoryStart;
            TRect Result = Types.Rect(0, 0, 0, 0);
            CategoryStart = Category.FStart - GetScrollOffset();
            TRect TempRect1 = default(TRect);
            GetCategoryBounds(Category, CategoryStart, ref Result, ref TempRect1);
            return Result;
        }
        
        public override TDragImageList GetDragImages()
        {
            TDragImageList Result = FDragImageList;
            return Result;
        }
        
        /// <summary>
        /// Hit-tests client coordinates against the buttons. Instead of shifting the categories, it
        /// moves the point into unscrolled layout coordinates by adding the scroll offset along the
        /// flow, then compares it with bounds built at FStart. The row comes from the offset below
        /// the button area's top, the column from the offset past its left edge. Returns null
        /// outside the area, in the leftover strip at the right where no full cell fits, and past
        /// the last item of a partly filled row.
        /// </summary>
        public TButtonItem GetButtonAt(
            int X, 
            int Y, 
            TButtonCategory Category = null)
        {
            TRect CategoryBounds = default(TRect), ButtonBounds = default(TRect);
            int Row, Col, ButtonsPerRow, Count;
            bool Fits;
            TButtonItem Result = null;
            // Callers that already know the category (MouseDown, GetTargetAt) pass it in so the
            // category search is not repeated.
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
                GetCategoryBounds(Category, Category.FStart, ref CategoryBounds, ref ButtonBounds);
                if (((X >= ButtonBounds.Left) && (X <= ButtonBounds.Right) && (Y >= ButtonBounds.Top) && (Y <= ButtonBounds.Bottom)))
                {
                    Row = (Y - ButtonBounds.Top) / FButtonHeight;
                    Fits = true;
                    // Full-size vertical buttons fill the whole width, so every point in the area
                    // falls in column 0 and always fits.
                    if ((FButtonFlow == TCatButtonFlow.cbfVertical) && ((FButtonOptions & TCatButtonOptions.boFullSize) != 0))
                    {
                        Col = 0;
                    }
                    else
                    {
                        Col = (X - ButtonBounds.Left) / FButtonWidth;
                        // Fits rejects the strip at the right that is narrower than a cell.
                        // Example: area 4..96, width 24, X 90: column 3, and 4 + 4 * 24 = 100 >
                        // 96, so there is no hit.
                        Fits = (ButtonBounds.Left + ((Col + 1) * FButtonWidth)) <= ButtonBounds.Right;
                    }
                    if (Fits)
                    {
                        if (FButtonFlow == TCatButtonFlow.cbfVertical)
                        {
                            ButtonsPerRow = CalcButtonsPerRow();
                        }
                        else
                        {
                            ButtonsPerRow = (ButtonBounds.Right - ButtonBounds.Left) / FButtonWidth;
                        }
                        // The item index is counted row by row: row 1, column 2 with 3 per row
                        // gives item 5, which must be below the item count.
                        Count = (Row * ButtonsPerRow) + Col;
                        if ((Count < Category.Items.Count))
                        {
                            Result = Category.Items[Count];
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Finds the category under a point. Only points inside the control's Width and Height are
        /// considered. The position along the flow plus the scroll offset is compared with each
        /// category's FEnd, and the first category ending at or beyond that position is returned.
        /// Example: ends 91 and 150, Y 40 with offset 70 gives 110, so the second category. Points
        /// past the last category give null.
        /// </summary>
        public TButtonCategory GetCategoryAt(int X, int Y)
        {
            int I;
            int YVal;
            TButtonCategory Result = null;
            if (((X >= 0) && (X < Width) && (Y >= 0) && (Y < Height)))
            {
                if (FButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    YVal = Y + GetScrollOffset();
                }
                else
                {
                    YVal = X + GetScrollOffset();
                }
                {
                    int I_end = FButtonCategories.Count - 1;
                    for (I = 0; I <= I_end; I++)
                    {
                        if (YVal <= FButtonCategories[I].FEnd)
                        {
                            Result = FButtonCategories[I];
                            break;
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Clears all four insertion markers, repainting each button that had one so its bar
        /// disappears.
        /// </summary>
        public void RemoveInsertionPoints()
        {
            ClearInsertionPoint(this, ref FInsertTop);
            ClearInsertionPoint(this, ref FInsertLeft);
            ClearInsertionPoint(this, ref FInsertRight);
            ClearInsertionPoint(this, ref FInsertBottom);
        }
        
        /// <summary>
        /// Scrolls an item into view. A button in a collapsed category scrolls its category into
        /// view; otherwise the button's Bounds are scrolled into view. For a category, a strip one
        /// button deep from its start along the flow is used. This overload is the one
        /// SetSelectedItem reaches, since it passes a TBaseItem.
        /// </summary>
        public void ScrollIntoView(
            [In]
        TBaseItem Button)
        {
            TRect R;
            if (Button is TButtonItem)
            {
                if (((TButtonItem)Button).Category.Collapsed)
                {
                    ScrollIntoView(((TButtonItem)Button).Category);
                }
                else
                {
                    ScrollRectIntoView(Button.Bounds);
                }
            }
            else
            {
                R = Button.Bounds;
                if (ButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    R.Bottom = R.Top + ButtonHeight;
                }
                else
                {
                    R.Right = R.Left + ButtonWidth;
                }
                ScrollRectIntoView(R);
            }
        }
        
        /// <summary>
        /// Overload for a statically typed TButtonItem: when expanded it first scrolls the whole
        /// category into view, then the button, so the button wins when both cannot fit.
        /// </summary>
        public void ScrollIntoView(
            [In]
        TButtonItem Button)
        {
            if (Button.Category.Collapsed)
            {
                ScrollIntoView(Button.Category);
            }
            else
            {
                ScrollRectIntoView(Button.Category.Bounds);
                ScrollRectIntoView(Button.Bounds);
            }
        }
        
        /// <summary>
        /// Only the top ButtonHeight pixels of the category's Bounds are used, which is enough to
        /// bring its caption into view.
        /// </summary>
        public void ScrollIntoView(
            [In]
        TButtonCategory Category)
        {
            TRect R;
            R = Category.Bounds;
            R.Bottom = R.Top + ButtonHeight;
            ScrollRectIntoView(R);
        }
        
        /// <summary>
        /// Positions the insertion markers while a button is dragged; nothing happens while a
        /// category is dragged. Amt is the number of buttons per row. With one per row the markers
        /// go on top and bottom edges, otherwise on left and right edges. The drag image is hidden
        /// while the marked buttons repaint and shown again afterwards.
        /// </summary>
        public void SetInsertionButton(TButtonItem InsertionButton, TButtonCategory InsertionCategory)
        {
            InsertionState State;
            State.InsertionCategory = InsertionCategory;
            if (FDragCategory == null)
            {
                // GetCategoryCount gives buttons per row: CalcButtonsPerRow in vertical flow, or
                // in horizontal flow the insertion category's width divided by the button width.
                int Amt = GetCategoryCount(ref State, this);
                // A null target in a non-empty category means the drop appends, so the last button
                // gets a bottom or right marker.
                if (((InsertionButton == null) && (State.InsertionCategory != null) && State.InsertionCategory.Items.Count > 0))
                {
                    if (FDragImageList.Dragging)
                    {
                        FDragImageList.HideDragImage();
                    }
                    RemoveInsertionPoints();
                    InsertionButton = State.InsertionCategory.Items[State.InsertionCategory.Items.Count - 1];
                    if (Amt == 1)
                    {
                        FInsertBottom = InsertionButton;
                    }
                    else
                    {
                        FInsertRight = InsertionButton;
                    }
                    UpdateInsertion(this);
                    if (FDragImageList.Dragging)
                    {
                        FDragImageList.ShowDragImage();
                    }
                }
                else if (((Amt == 1) && !object.Equals(FInsertTop, InsertionButton)) || (Amt > 1 && !object.Equals(FInsertLeft, InsertionButton)))
                {
                    if (FDragImageList.Dragging)
                    {
                        FDragImageList.HideDragImage();
                    }
                    RemoveInsertionPoints();
                    if (Amt == 1)
                    {
                        FInsertTop = InsertionButton;
                        // The target gets the top or left marker and its previous sibling the
                        // bottom or right marker, so the line appears on both sides of the gap
                        // where the button will go.
                        FInsertBottom = GetNextButtonInGroup(InsertionButton, false);
                    }
                    else
                    {
                        FInsertLeft = InsertionButton;
                        FInsertRight = GetNextButtonInGroup(InsertionButton, false);
                    }
                    UpdateInsertion(this);
                    if (FDragImageList.Dragging)
                    {
                        FDragImageList.ShowDragImage();
                    }
                }
            }
        }

        /// <summary>
        /// Turns a pointer position into a drop target: TargetButton is the button the dragged one
        /// will be placed before, and null means append to TargetCategory. Over a button, a point
        /// past its middle moves the target on to the next button, which is null after the last
        /// one. The middle is measured vertically when vertical flow has one button per row, and
        /// horizontally otherwise.
        /// </summary>
        public void GetTargetAt(int X, int Y, ref TButtonItem TargetButton, ref TButtonCategory TargetCategory)
        {
            TargetCategory = GetCategoryAt(X, Y);
            TargetButton = GetButtonAt(X, Y, TargetCategory);
            if (TargetButton != null)
            {
                TRect R = GetButtonRect(TargetButton);
                if ((FButtonFlow == TCatButtonFlow.cbfVertical) && (CalcButtonsPerRow() == 1))
                {
                    // Example: button from 41 to 65 and Y 55: 55 > 41 + 12, so the drop lands
                    // after it and the target becomes the next button.
                    if (Y > R.Top + (R.Bottom - R.Top) / 2)
                    {
                        TargetButton = (TButtonItem)GetNextButtonInGroup(TargetButton, true);
                    }
                }
                else if (X > R.Left + (R.Right - R.Left) / 2)
                {
                    TargetButton = (TButtonItem)GetNextButtonInGroup(TargetButton, true);
                }
            }
            else if ((TargetCategory != null) && (TargetCategory.Items.Count > 0))
            {
                // Away from any button, the point is moved into layout coordinates, because FStart
                // and FEnd are unscrolled.
                if (FButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    Y += GetScrollOffset();
                }
                else
                {
                    X += GetScrollOffset();
                }
                // A point in the first half of an expanded category (along the flow when there is
                // one button per row, in the left half of the client area otherwise) targets its
                // first button so the drop goes to the front; otherwise the target stays null and
                // the drop appends.
                if ((FButtonFlow == TCatButtonFlow.cbfVertical) && (CalcButtonsPerRow() == 1))
                {
                    if ((Y < TargetCategory.FStart + (TargetCategory.FEnd - TargetCategory.FStart) / 2) && !TargetCategory.Collapsed)
                    {
                        TargetButton = TargetCategory.Items[0];
                    }
                }
                else if ((X < ClientWidth / 2) && !TargetCategory.Collapsed)
                {
                    TargetButton = TargetCategory.Items[0];
                }
            }
        }

        /// <summary>
        /// Invalidates only the button's own rectangle, without erasing, so the next paint redraws
        /// it. A null button or a control without a handle is skipped.
        /// </summary>
        public void UpdateButton(
            [In]
        TBaseItem Button)
        {
            if ((Button != null) && HandleAllocated())
            {
                TRect R = GetButtonRect(Button);
                Windows.InvalidateRect(Handle, ref R, false);
            }
        }

        /// <summary>
        /// Repaints the whole control; called when images, sizes or options change.
        /// </summary>
        public void UpdateAllButtons()
        {
            Invalidate();
        }

        [Browsable(false)]
        public TBaseItem SelectedItem
        {
            get
            {
                TBaseItem Result = FSelectedItem;
                return Result;
            }

            // Goes through SetSelectedItem, which scrolls the item into view, repaints and raises
            // the change event.
            [param: In]
            set
            {
                SetSelectedItem(value);
            }
        }

        [Browsable(false)]
        public TBaseItem FocusedItem
        {
            get
            {
                TBaseItem Result = FFocusedItem;
                return Result;
            }

            [param: In]
            set
            {
                SetFocusedItem(value);
            }
        }
        
        /// <summary>
        /// This and the similar properties below republish an inherited property with a designer
        /// default; get and set go straight to the base.
        /// </summary>
        [DefaultValue((short)TAlign.alNone)]
        [Browsable(true)]
        public TAlign Align
        {
            get
            {
                TAlign Result = base.Align;
                return Result;
            }

            set
            {
                base.Align = value;
            }
        }
        
        /// <summary>
        /// Explicit accessor pair plus a stored_ function for the inherited Anchors; stored_Anchors
        /// returns the base class's answer unchanged.
        /// </summary>
        [SpecialName]
        public TAnchors get_Anchors()
        {
            TAnchors Result = base.Anchors;
            return Result;
        }

        [SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }
        
        public bool stored_Anchors()
        {
            bool Result = base.stored_Anchors();
            return Result;
        }
        
        [DefaultValue((short)15)]
        [Browsable(true)]
        public TBevelEdges BevelEdges
        {
            get
            {
                TBevelEdges Result = base.BevelEdges;
                return Result;
            }
            
            [param: In]
            set
            {
                base.BevelEdges = value;
            }
        }
        
        [DefaultValue((short)TBevelCut.bvRaised)]
        [Browsable(true)]
        public TBevelCut BevelInner
        {
            get
            {
                TBevelCut Result = base.BevelInner;
                return Result;
            }
            
            [param: In]
            set
            {
                base.BevelInner = value;
            }
        }
        
        [DefaultValue((short)TBevelCut.bvLowered)]
        [Browsable(true)]
        public TBevelCut BevelOuter
        {
            get
            {
                TBevelCut Result = base.BevelOuter;
                return Result;
            }
            
            [param: In]
            set
            {
                base.BevelOuter = value;
            }
        }
        
        [DefaultValue((short)TBevelKind.bkNone)]
        [Browsable(true)]
        public TBevelKind BevelKind
        {
            get
            {
                TBevelKind Result = base.BevelKind;
                return Result;
            }
            
            [param: In]
            set
            {
                base.BevelKind = value;
            }
        }
        
        [DefaultValue(1)]
        [Browsable(true)]
        public TBevelWidth BevelWidth
        {
            get
            {
                TBevelWidth Result = base.BevelWidth;
                return Result;
            }
            
            [param: In]
            set
            {
                base.BevelWidth = value;
            }
        }
        
        [DefaultValue(0)]
        [Browsable(true)]
        public TBorderWidth BorderWidth
        {
            get
            {
                TBorderWidth Result = base.BorderWidth;
                return Result;
            }

            set
            {
                base.BorderWidth = value;
            }
        }
        
        /// <summary>
        /// Setting the border style recreates the window when it changes, through SetBorderStyle.
        /// </summary>
        [DefaultValue((short)TBorderStyle.bsSingle)]
        [Browsable(true)]
        public TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle Result = FBorderStyle;
                return Result;
            }

            [param: In]
            set
            {
                SetBorderStyle(value);
            }
        }
        
        /// <summary>
        /// Changing flow resets scrolling and rebuilds the layout through SetButtonFlow.
        /// </summary>
        [Browsable(true)]
        public TCatButtonFlow ButtonFlow
        {
            get
            {
                TCatButtonFlow Result = FButtonFlow;
                return Result;
            }
            
            [param: In]
            set
            {
                SetButtonFlow(value);
            }
        }
        
        /// <summary>
        /// Sizes at or below zero are ignored by SetButtonHeight; valid changes resize and repaint.
        /// </summary>
        [DefaultValue(24)]
        [Browsable(true)]
        public int ButtonHeight
        {
            get
            {
                int Result = FButtonHeight;
                return Result;
            }
            
            [param: In]
            set
            {
                SetButtonHeight(value);
            }
        }
        
        [DefaultValue(24)]
        [Browsable(true)]
        public int ButtonWidth
        {
            get
            {
                int Result = FButtonWidth;
                return Result;
            }
            
            [param: In]
            set
            {
                SetButtonWidth(value);
            }
        }
        
        /// <summary>
        /// Options go through SetCatButtonOptions, which recomputes gutter sizes before layout.
        /// </summary>
        [DefaultValue((short)56)]
        [Browsable(true)]
        public TCatButtonOptions ButtonOptions
        {
            get
            {
                TCatButtonOptions Result = FButtonOptions;
                return Result;
            }
            
            [param: In]
            set
            {
                SetCatButtonOptions(value);
            }
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool DockSite
        {
            get
            {
                bool Result = base.DockSite;
                return Result;
            }
            
            set
            {
                base.DockSite = value;
            }
        }
        
        [DefaultValue((short)TCursor.crDrag)]
        [Browsable(true)]
        public TCursor DragCursor
        {
            get
            {
                TCursor Result = base.DragCursor;
                return Result;
            }
            
            set
            {
                base.DragCursor = value;
            }
        }
        
        [DefaultValue((short)TDragKind.dkDrag)]
        [Browsable(true)]
        public TDragKind DragKind
        {
            get
            {
                TDragKind Result = base.DragKind;
                return Result;
            }
            
            set
            {
                base.DragKind = value;
            }
        }
        
        [DefaultValue((short)TDragMode.dmManual)]
        [Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
                TDragMode Result = base.DragMode;
                return Result;
            }
            
            set
            {
                base.DragMode = value;
            }
        }
        
        [SpecialName]
        public bool get_Enabled()
        {
            bool Result = base.Enabled;
            return Result;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }
        
        public bool stored_Enabled()
        {
            bool Result = base.stored_Enabled();
            return Result;
        }
        
        [SpecialName]
        public TFont get_Font()
        {
            TFont Result = base.Font;
            return Result;
        }

        [SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {   
            bool Result = base.stored_Font();
            return Result;
        }

        /// <summary>
        /// Declares its own Height that forwards to base.Height, and the layout code in this class
        /// reads it for the outer size.
        /// </summary>
        [DefaultValue(100)]
        [Browsable(true)]
        public int Height
        {
            get
            {
                int Result = base.Height;
                return Result;
            }
            set
            {
                base.Height = value;
            }
        }
        
        /// <summary>
        /// Setting Images moves the change-link registration to the new list through SetImages.
        /// </summary>
        [Browsable(true)]
        public TCustomImageList Images
        {
            get
            {
                TCustomImageList Result = FImages;
                return Result;
            }
            
            [param: In]
            set
            {
                SetImages(value);
            }
        }
        
        /// <summary>
        /// clNone means Paint fills the background with Color alone instead of a gradient.
        /// </summary>
        [DefaultValue((int)TColor.clNone)]
        [Browsable(true)]
        public TColor BackgroundGradientColor
        {
            get
            {
                TColor Result = FBackgroundGradientColor;
                return Result;
            }
            
            [param: In]
            set
            {
                SetBackgroundGradientColor(value);
            }
        }
        
        [DefaultValue((short)TGradientDirection.gdHorizontal)]
        [Browsable(true)]
        public TGradientDirection BackgroundGradientDirection
        {
            get
            {
                TGradientDirection Result = FBackGradientDirection;
                return Result;
            }
            
            [param: In]
            set
            {
                SetBackGradientDirection(value);
            }
        }
        
        /// <summary>
        /// Assigning a collection copies its contents through Assign rather than replacing the
        /// owned collection.
        /// </summary>
        [Browsable(true)]
        public TButtonCategories Categories
        {
            get
            {
                TButtonCategories Result = FButtonCategories;
                return Result;
            }
            
            [param: In]
            set
            {
                SetButtonCategories(value);
            }
        }
        
        [SpecialName]
        public TColor get_Color()
        {
            TColor Result = base.Color;
            return Result;
        }

        [SpecialName]
        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }
        
        public bool stored_Color()
        {
            bool Result = base.stored_Color();
            return Result;
        }
        
        [DefaultValue((short)TCursor.crDefault)]
        [Browsable(true)]
        public TCursor Cursor
        {
            get
            {
                TCursor Result = base.Cursor;
                return Result;
            }
            
            set
            {
                base.Cursor = value;
            }
        }
        
        [DefaultValue((short)TGradientDirection.gdHorizontal)]
        [Browsable(true)]
        public TGradientDirection GradientDirection
        {
            get
            {
                TGradientDirection Result = FGradientDirection;
                return Result;
            }
            
            [param: In]
            set
            {
                SetGradientDirection(value);
            }
        }
        
        /// <summary>
        /// The default attribute carries the same number the constructor assigns to
        /// FHotButtonColor.
        /// </summary>
        [DefaultValue(0x00EFD3C6)]
        [Browsable(true)]
        public TColor HotButtonColor
        {
            get
            {
                TColor Result = FHotButtonColor;
                return Result;
            }
            
            [param: In]
            set
            {
                SetHotButtonColor(value);
            }
        }
        
        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu Result = base.PopupMenu;
                return Result;
            }

            set
            {
                base.PopupMenu = value;
            }
        }
        
        /// <summary>
        /// No DefaultValue here because the constructor derives the value from clBtnFace at run
        /// time.
        /// </summary>
        [Browsable(true)]
        public TColor RegularButtonColor
        {
            get
            {
                TColor Result = FRegularButtonColor;
                return Result;
            }
            
            [param: In]
            set
            {
                SetRegularButtonColor(value);
            }
        }
        
        [Browsable(true)]
        public TColor SelectedButtonColor
        {
            get
            {
                TColor Result = FSelectedButtonColor;
                return Result;
            }
            
            [param: In]
            set
            {
                SetSelectedButtonColor(value);
            }
        }
        
        [SpecialName]
        public bool get_ShowHint()
        {
            bool Result = base.ShowHint;
            return Result;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        
        public bool stored_ShowHint()
        {
            bool Result = base.stored_ShowHint();
            return Result;
        }
        
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public TTabOrder TabOrder
        {
            get
            {
                TTabOrder Result = base.TabOrder;
                return Result;
            }
            
            set
            {
                base.TabOrder = value;
            }
        }
        
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool TabStop
        {
            get
            {
                bool Result = base.TabStop;
                return Result;
            }

            set
            {
                base.TabStop = value;
            }
        }

        [DefaultValue(100)]
        [Browsable(true)]
        public int Width
        {
            get
            {
                int Result = base.Width;
                return Result;
            }
            set
            {
                base.Width = value;
            }
        }
        
        [SpecialName]
        public bool get_Visible()
        {
            bool Result = base.Visible;
            return Result;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        
        public bool stored_Visible()
        {
            bool Result = base.stored_Visible();
            return Result;
        }
        
        /// <summary>
        /// Factory used to create this control through its class reference. It records the instance
        /// type and chains to the custom-control factory as parent, and CreateInstance constructs a
        /// control for the given owner. The static constructor creates the shared Instance and then
        /// forces TCategoryButtons' static constructor, so the drag-copy cursor is registered
        /// before any control is created.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class CategoryButtonsFactory : TCustomControl.CustomControlFactory
        {
            
            public CategoryButtonsFactory()
                : base()
            {
                FInstanceTypeHandle = typeof(TCategoryButtons).TypeHandle;
                FClassParent = TCustomControl.CustomControlFactory.Instance;
            }
            
            static CategoryButtonsFactory()
            {
                Instance = new TCategoryButtons.CategoryButtonsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCategoryButtons).TypeHandle);
            }
            
            public override object CreateInstance(
                System.ComponentModel.Component AOwner
            )
            {
                object Result = new TCategoryButtons(AOwner);
                return Result;
            }
        }
        
        /// <summary>
        /// Accessors for inherited events forward to the base. Synchronized makes each of these
        /// instance methods lock on the control while it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            TAlignInsertBeforeEvent Result = base.get_OnAlignInsertBefore();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.set_OnAlignInsertBefore(Value);
        }

        public event TAlignInsertBeforeEvent OnAlignInsertBefore
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignInsertBefore += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignInsertBefore -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignPositionEvent get_OnAlignPosition()
        {
            TAlignPositionEvent Result = base.get_OnAlignPosition();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.set_OnAlignPosition(Value);
        }

        public event TAlignPositionEvent OnAlignPosition
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignPosition += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignPosition -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnAfterDrawButton()
        {
            TCatButtonDrawEvent Result = FOnAfterDrawButton;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAfterDrawButton(TCatButtonDrawEvent Value)
        {
            FOnAfterDrawButton = Value;
        }

        /// <summary>
        /// The handler is a single slot rather than a multicast list. Add replaces any previous
        /// handler, and remove clears the slot only when the very delegate stored there is passed.
        /// The other events backed by F-fields below follow the same pattern.
        /// </summary>
        public event TCatButtonDrawEvent OnAfterDrawButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnAfterDrawButton(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a different delegate leaves the current handler in place.
                if (FOnAfterDrawButton == value)
                {
                    set_OnAfterDrawButton(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnBeforeDrawButton()
        {
            TCatButtonDrawEvent Result = FOnBeforeDrawButton;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeforeDrawButton(TCatButtonDrawEvent Value)
        {
            FOnBeforeDrawButton = Value;
        }

        public event TCatButtonDrawEvent OnBeforeDrawButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBeforeDrawButton(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnBeforeDrawButton == value)
                {
                    set_OnBeforeDrawButton(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonEvent get_OnButtonClicked()
        {
            TCatButtonEvent Result = FOnButtonClicked;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnButtonClicked(TCatButtonEvent Value)
        {
            FOnButtonClicked = Value;
        }

        public event TCatButtonEvent OnButtonClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnButtonClicked(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnButtonClicked == value)
                {
                    set_OnButtonClicked(null);
                }
            }
        }

        /// <summary>
        /// The event and its accessors are spelled OnCategoryCollapase throughout, and the backing
        /// field matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCategoryCollapseEvent get_OnCategoryCollapase()
        {
            TCategoryCollapseEvent Result = FOnCategoryCollapase;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCategoryCollapase(TCategoryCollapseEvent Value)
        {
            FOnCategoryCollapase = Value;
        }

        public event TCategoryCollapseEvent OnCategoryCollapase
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCategoryCollapase(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnCategoryCollapase == value)
                {
                    set_OnCategoryCollapase(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            TNotifyEvent Result = base.get_OnClick();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }
        
        /// <summary>
        /// Reports the base class's decision for storing OnClick, unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            bool Result = base.stored_OnClick();
            return Result;
        }
        
        public event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnClick += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnClick -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent Result = base.get_OnContextPopup();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        
        public event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnContextPopup += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnContextPopup -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonCopyEvent get_OnCopyButton()
        {
            TCatButtonCopyEvent Result = FOnCopyButton;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCopyButton(TCatButtonCopyEvent Value)
        {
            FOnCopyButton = Value;
        }

        public event TCatButtonCopyEvent OnCopyButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCopyButton(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnCopyButton == value)
                {
                    set_OnCopyButton(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDockDropEvent get_OnDockDrop()
        {
            TDockDropEvent Result = base.get_OnDockDrop();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDockDrop(TDockDropEvent Value)
        {
            base.set_OnDockDrop(Value);
        }
        
        public event TDockDropEvent OnDockDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDockDrop += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDockDrop -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDockOverEvent get_OnDockOver()
        {
            TDockOverEvent Result = base.get_OnDockOver();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDockOver(TDockOverEvent Value)
        {
            base.set_OnDockOver(Value);
        }
        
        public event TDockOverEvent OnDockOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDockOver += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDockOver -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent Result = base.get_OnDragDrop();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragDrop += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragDrop -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent Result = base.get_OnDragOver();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragOver += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragOver -= value;
            }
        }

        /// <summary>
        /// OnDrawButton replaces all default button drawing at run time, so its accessors sit
        /// behind SetOnDrawButton to repaint on change.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnDrawButton()
        {
            TCatButtonDrawEvent Result = FOnDrawButton;
            return Result;
        }

        /// <summary>
        /// Routes through SetOnDrawButton so assigning or clearing the handler invalidates the
        /// control.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawButton([In] TCatButtonDrawEvent Value)
        {
            SetOnDrawButton(Value);
        }

        public event TCatButtonDrawEvent OnDrawButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawButton(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnDrawButton == value)
                {
                    set_OnDrawButton(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawIconEvent get_OnDrawIcon()
        {
            TCatButtonDrawIconEvent Result = FOnDrawIcon;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawIcon([In] TCatButtonDrawIconEvent Value)
        {
            SetOnDrawIcon(Value);
        }

        public event TCatButtonDrawIconEvent OnDrawIcon
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawIcon(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnDrawIcon == value)
                {
                    set_OnDrawIcon(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonDrawEvent get_OnDrawText()
        {
            TCatButtonDrawEvent Result = FOnDrawText;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawText(TCatButtonDrawEvent Value)
        {
            FOnDrawText = Value;
        }

        public event TCatButtonDrawEvent OnDrawText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawText(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnDrawText == value)
                {
                    set_OnDrawText(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent Result = base.get_OnEndDock();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }
        
        public event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDock += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDock -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent Result = base.get_OnEndDrag();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDrag += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDrag -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            TNotifyEvent Result = base.get_OnEnter();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }
        
        public event TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEnter += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEnter -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            TNotifyEvent Result = base.get_OnExit();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }
        
        public event TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnExit += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExit -= value;
            }
        }

        /// <summary>
        /// The hint handler is stored here; nothing in this class calls it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonGetHint get_OnGetHint()
        {
            TCatButtonGetHint Result = FOnGetHint;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetHint(TCatButtonGetHint Value)
        {
            FOnGetHint = Value;
        }

        public event TCatButtonGetHint OnGetHint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetHint(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnGetHint == value)
                {
                    set_OnGetHint(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonEvent get_OnHotButton()
        {
            TCatButtonEvent Result = FOnHotButton;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHotButton(TCatButtonEvent Value)
        {
            FOnHotButton = Value;
        }

        public event TCatButtonEvent OnHotButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnHotButton(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnHotButton == value)
                {
                    set_OnHotButton(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown()
        {
            TKeyEvent Result = base.get_OnKeyDown();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }
        
        public event TKeyEvent OnKeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyDown += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyDown -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent Result = base.get_OnKeyPress();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }
        
        public event TKeyPressEvent OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyPress += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyPress -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyUp()
        {
            TKeyEvent Result = base.get_OnKeyUp();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }
        
        public event TKeyEvent OnKeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyUp += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyUp -= value;
            }
        }

        /// <summary>
        /// DoReorderButton raises this after the move with the button, its old category and the
        /// target category.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonReorderEvent get_OnReorderButton()
        {
            TCatButtonReorderEvent Result = FOnReorderButton;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnReorderButton(TCatButtonReorderEvent Value)
        {
            FOnReorderButton = Value;
        }

        public event TCatButtonReorderEvent OnReorderButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnReorderButton(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnReorderButton == value)
                {
                    set_OnReorderButton(null);
                }
            }
        }

        /// <summary>
        /// DoReorderCategory raises this after the index change with the source and target
        /// categories.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCategoryReorderEvent get_OnReorderCategory()
        {
            TCategoryReorderEvent Result = FOnReorderCategory;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnReorderCategory(TCategoryReorderEvent Value)
        {
            FOnReorderCategory = Value;
        }

        public event TCategoryReorderEvent OnReorderCategory
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnReorderCategory(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnReorderCategory == value)
                {
                    set_OnReorderCategory(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent Result = base.get_OnMouseActivate();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }
        
        public event TMouseActivateEvent OnMouseActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseActivate += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseActivate -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            TMouseEvent Result = base.get_OnMouseDown();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }
        
        public event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseDown += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseDown -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseEnter()
        {
            TNotifyEvent Result = base.get_OnMouseEnter();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }
        
        public event TNotifyEvent OnMouseEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseEnter += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseEnter -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseLeave()
        {
            TNotifyEvent Result = base.get_OnMouseLeave();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }
        
        public event TNotifyEvent OnMouseLeave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseLeave += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseLeave -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent Result = base.get_OnMouseMove();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }
        
        public event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseMove += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseMove -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            TMouseEvent Result = base.get_OnMouseUp();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }
        
        public event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseUp += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseUp -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseWheelEvent get_OnMouseWheel()
        {
            TMouseWheelEvent Result = base.get_OnMouseWheel();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseWheel(TMouseWheelEvent Value)
        {
            base.set_OnMouseWheel(Value);
        }
        
        public event TMouseWheelEvent OnMouseWheel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseWheel += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseWheel -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            TMouseWheelUpDownEvent Result = base.get_OnMouseWheelDown();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
        {
            base.set_OnMouseWheelDown(Value);
        }
        
        public event TMouseWheelUpDownEvent OnMouseWheelDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseWheelDown += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseWheelDown -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            TMouseWheelUpDownEvent Result = base.get_OnMouseWheelUp();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
        {
            base.set_OnMouseWheelUp(Value);
        }
        
        public event TMouseWheelUpDownEvent OnMouseWheelUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseWheelUp += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseWheelUp -= value;
            }
        }

        /// <summary>
        /// DoSelectedItemChanged raises this with the new selection cast to TButtonItem, which is
        /// null when a category is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCatButtonEvent get_OnSelectedItemChange()
        {
            TCatButtonEvent Result = FOnSelectedItemChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSelectedItemChange(TCatButtonEvent Value)
        {
            FOnSelectedItemChange = Value;
        }

        public event TCatButtonEvent OnSelectedItemChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnSelectedItemChange(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnSelectedItemChange == value)
                {
                    set_OnSelectedItemChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent Result = base.get_OnStartDock();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDock += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDock -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent Result = base.get_OnStartDrag();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }
        
        public event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDrag += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDrag -= value;
            }
        }
        
        /// <summary>
        /// Draws the expand/collapse mark at (X,Y). With boUsePlusMinus it draws a plus or minus
        /// box. Otherwise it draws two chevron shapes in clBtnShadow, stacked 5 pixels apart, whose
        /// direction shows the collapsed state.
        /// </summary>
        private static void DrawChevron(
        [In]
        TCategoryButtons Self, 
        [In]
        ref CanvasHolder d, 
        int X, 
        int Y, 
        bool Collapsed)
        {
            ChevronState Chevron = default(ChevronState);
            Chevron.Collapsed = Collapsed;
            Chevron.Y = Y;
            Chevron.X = X;
            if ((Self.ButtonOptions & TCatButtonOptions.boUsePlusMinus) != 0)
            {
                DrawPlusMinusSign(ref d, ref Chevron);
            }
            else
            {
                Chevron.EdgeColor = TColor.clBtnShadow;
                int Width = 6;
                // Both chevrons start at X + 4; the first at Y + 2 and the second at Y + 7, giving
                // a double chevron inside the 13-pixel square.
                DrawChevronElement(ref d, ref Chevron, Chevron.X + Width - 2, Chevron.Y + Width - 4);
                DrawChevronElement(ref d, ref Chevron, Chevron.X + Width - 2, Chevron.Y + Width + 1);
            }
        }
        
        /// <summary>
        /// Sets single pixels to draw one chevron 7 pixels wide and 4 rows tall with its point at X
        /// + 2. When collapsed the wide row is first, so it points down. When expanded the wide row
        /// is last, so it points up.
        /// </summary>
        private static void DrawChevronElement([In] ref CanvasHolder a, [In] ref ChevronState b, [In] int X, [In] int Y)
        {
            if (b.Collapsed)
            {
                a.Canvas[X - 1, Y] = b.EdgeColor;
                a.Canvas[X + 0, Y] = b.EdgeColor;
                a.Canvas[X + 4, Y] = b.EdgeColor;
                a.Canvas[X + 5, Y] = b.EdgeColor;
                a.Canvas[X + 0, Y + 1] = b.EdgeColor;
                a.Canvas[X + 1, Y + 1] = b.EdgeColor;
                a.Canvas[X + 3, Y + 1] = b.EdgeColor;
                a.Canvas[X + 4, Y + 1] = b.EdgeColor;
                a.Canvas[X + 1, Y + 2] = b.EdgeColor;
                a.Canvas[X + 2, Y + 2] = b.EdgeColor;
                a.Canvas[X + 3, Y + 2] = b.EdgeColor;
                a.Canvas[X + 2, Y + 3] = b.EdgeColor;
            }
            else
            {
                a.Canvas[X + 2, Y] = b.EdgeColor;
                a.Canvas[X + 1, Y + 1] = b.EdgeColor;
                a.Canvas[X + 2, Y + 1] = b.EdgeColor;
                a.Canvas[X + 3, Y + 1] = b.EdgeColor;
                a.Canvas[X, Y + 2] = b.EdgeColor;
                a.Canvas[X + 1, Y + 2] = b.EdgeColor;
                a.Canvas[X + 3, Y + 2] = b.EdgeColor;
                a.Canvas[X + 4, Y + 2] = b.EdgeColor;
                a.Canvas[X - 1, Y + 3] = b.EdgeColor;
                a.Canvas[X + 0, Y + 3] = b.EdgeColor;
                a.Canvas[X + 4, Y + 3] = b.EdgeColor;
                a.Canvas[X + 5, Y + 3] = b.EdgeColor;
            }
        }
        
        /// <summary>
        /// Moves the origin two pixels further into the chevron square, which changes b because it
        /// is passed by reference, then draws a 9-pixel glyph. With themes enabled it uses the
        /// closed or opened tree-view glyph; otherwise it draws a box, a horizontal bar, and for a
        /// collapsed category a vertical bar as well.
        /// </summary>
        private static void DrawPlusMinusSign([In] ref CanvasHolder a, [In] ref ChevronState b)
        {
            int Width = 9;
            int Height = Width;
            b.X = b.X + 2;
            b.Y = b.Y + 2;
            if (Themes.ThemeServices().ThemesEnabled)
            {
                TThemedElementDetails Details;
                if (b.Collapsed)
                {
                    Details = Themes.ThemeServices().GetElementDetails(TThemedTreeview.ttGlyphClosed);
                }
                else
                {
                    Details = Themes.ThemeServices().GetElementDetails(TThemedTreeview.ttGlyphOpened);
                }
                Themes.ThemeServices().DrawElement(a.Canvas.Handle, Details, Types.Rect(b.X, b.Y, b.X + Width, b.Y + Width));
            }
            else
            {
                a.Canvas.Pen.Color = TColor.clBtnShadow;
                a.Canvas.Brush.Color = TColor.clWindow;
                a.Canvas.Rectangle(b.X, b.Y, b.X + Width, b.Y + Height);
                a.Canvas.Pen.Color = TColor.clWindowText;
                a.Canvas.MoveTo(b.X + 2, b.Y + Width / 2);
                a.Canvas.LineTo(b.X + Width - 2, b.Y + Width / 2);
                // The bars run from 2 pixels in to 2 pixels short of the box at its midline,
                // offset Width / 2 = 4.
                if (b.Collapsed)
                {
                    a.Canvas.MoveTo(b.X + Width / 2, b.Y + 2);
                    a.Canvas.LineTo(b.X + Width / 2, b.Y + Width - 2);
                }
            }
        }
        
        /// <summary>
        /// Lays out the categories end to end for vertical flow. It writes each category's FStart
        /// and FEnd from CalcCategoryHeight and returns the total extent, which Resize compares
        /// with the client height. Example: heights 91 and 18 give 0..91 and 91..109, total 109.
        /// </summary>
        private static int CalcCategories([In] TCategoryButtons Self)
        {
            TButtonCategory Category;
            int Cntr, StartPos, Result = default(int);
            int ButtonsPerRow = Self.CalcButtonsPerRow();
            StartPos = 0;
            {
                int Cntr_end = Self.FButtonCategories.Count - 1;
                for (Cntr = 0; Cntr <= Cntr_end; Cntr++)
                {
                    Category = Self.FButtonCategories[Cntr];
                    // Each category starts where the previous one ended, so FEnd of one equals
                    // FStart of the next and hit tests can stop at the first FEnd not below a
                    // point.
                    Category.FStart = StartPos;
                    Category.FEnd = StartPos + Self.CalcCategoryHeight(Category, ButtonsPerRow);
                    StartPos = Category.FEnd;
                }
            }

            Result = StartPos;
            return Result;
        }
        
        /// <summary>
        /// Horizontal counterpart using CalcCategoryWidth; the local named ButtonsPerRow holds the
        /// per-column count from CalcButtonsPerCol.
        /// </summary>
        private static int CalcCategoriesH([In] TCategoryButtons Self)
        {
            TButtonCategory Category;
            int Cntr, StartPos, Result = default(int);
            int ButtonsPerRow = Self.CalcButtonsPerCol();
            StartPos = 0;
            {
                int Cntr_end = Self.FButtonCategories.Count - 1;
                for (Cntr = 0; Cntr <= Cntr_end; Cntr++)
                {
                    Category = Self.FButtonCategories[Cntr];
                    Category.FStart = StartPos;
                    Category.FEnd = StartPos + Self.CalcCategoryWidth(Category, ButtonsPerRow);
                    StartPos = Category.FEnd;
                }
            }

            Result = StartPos;
            return Result;
        }
        
        /// <summary>
        /// Clears one insertion field and repaints the button it pointed at. The field is nulled
        /// before invalidating, so the next paint of that button no longer shows the marker. A null
        /// field is left alone.
        /// </summary>
        private static void ClearInsertionPoint([In] TCategoryButtons Self, ref TBaseItem Item)
        {
            if (Item != null)
            {
                TBaseItem Temp = Item;
                Item = null;
                Self.UpdateButton(Temp);
            }
        }
        
        /// <summary>
        /// Picks the check by direction: scLineDown uses ShouldScrollDown, and any other code uses
        /// ShouldScrollUp.
        /// </summary>
        private static bool ShouldScroll([In] TCategoryButtons Self, [In] ref ScrollState a, out int Delay)
        {
            bool Result;
            if (a.ScrollCode == TScrollCode.scLineDown)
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
        /// Gives the step used for Up and Down moves. In vertical flow it is CalcButtonsPerRow. In
        /// horizontal flow it is the current category's Bounds width divided by the button width,
        /// never below 1. The horizontal branch reads CurrentCategory, and GetNextItem checks it
        /// for null before calling here.
        /// </summary>
        private static int GetButtonDistance([In] TCategoryButtons Self)
        {
            int Result;
            if (Self.FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Result = Self.CalcButtonsPerRow();
            }
            else
            {
                TRect CategoryRect = Self.CurrentCategory.Bounds;
                Result = (CategoryRect.Right - CategoryRect.Left) / Self.FButtonWidth;
                if (Result == 0)
                {
                    Result = 1;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Computes the next item for a keyboard move from a.CurrentItem. With no current item it
        /// starts at the first category. From a button in an expanded category it moves Distance
        /// siblings. If that runs off the category, or the category is collapsed, going forward
        /// lands on the next category, and going back on Self.CurrentCategory, the selection's
        /// category. From a category, forward enters an expanded non-empty category or skips to the
        /// next one; backward goes to the previous category, or to its last button when it is
        /// expanded.
        /// </summary>
        private static TBaseItem GetNextItem(
            [In]
        ref NavigationContext a, 
        [In]
        TCategoryButtons Self, 
        bool GoForward, 
        int Distance = 1)
        {
            TBaseItem Result = null;
            // The row width is 1 in horizontal flow without a current category, which avoids
            // GetButtonDistance reading a missing category.
            int CurrentRow = ((Self.FButtonFlow == TCatButtonFlow.cbfHorizontal) && (Self.CurrentCategory == null)) ? 1 : GetButtonDistance(Self);
            int Col;
            // Col is the current button's column, but it is 0 whenever the current item is a
            // category, so entering an expanded category always starts at its first button.
            if (a.CurrentItem is TButtonItem)
            {
                Col = ((a.CurrentItem.Index) % CurrentRow);
            }
            else
            {
                Col = 0;
            }
            if (a.CurrentItem == null && Self.Categories.Count > 0)
            {
                Result = Self.Categories[0];
            }
            // Example: 3 per row, button index 4, Down in vertical flow asks GetNextSibling(3),
            // which aims at index 7; if there is none, the move falls through to the next
            // category.
            if (a.CurrentItem is TButtonItem)
            {
                if (!((TButtonItem)a.CurrentItem).Category.Collapsed)
                {
                    if (GoForward)
                    {
                        Result = a.CurrentItem.GetNextSibling(Distance);
                    }
                    else
                    {
                        Result = a.CurrentItem.GetPrevSibling(Distance);
                    }
                }
                if (Result == null || ((TButtonItem)a.CurrentItem).Category.Collapsed)
                {
                    if (GoForward)
                    {
                        Result = Self.CurrentCategory.GetNextSibling(1);
                    }
                    else
                    {
                        Result = Self.CurrentCategory;
                    }
                }
            }
            else if (a.CurrentItem != null)
            {
                if (GoForward)
                {
                    if (((TButtonCategory)a.CurrentItem).Collapsed)
                    {
                        Result = a.CurrentItem.GetNextSibling(1);
                    }
                    else if (((TButtonCategory)a.CurrentItem).Items.Count > 0)
                    {
                        if (Col < ((TButtonCategory)a.CurrentItem).Items.Count)
                        {
                            Result = ((TButtonCategory)a.CurrentItem).Items[Col];
                        }
                        else
                        {
                            Result = ((TButtonCategory)a.CurrentItem).Items[0];
                        }
                    }
                    else
                    {
                        Result = a.CurrentItem.GetNextSibling(1);
                    }
                }
                else
                {
                    // Going back from a category lands on the previous category, or on its last
                    // button when that category is expanded and has buttons.
                    Result = a.CurrentItem.GetPrevSibling(1);
                    if (Result != null && !((TButtonCategory)Result).Collapsed && ((TButtonCategory)Result).Items.Count > 0)
                    {
                        Result = ((TButtonCategory)Result).Items[((TButtonCategory)Result).Items.Count - 1];
                    }
                }
            }

            return Result;
        }
        
        /// <summary>
        /// True while the current keyboard state includes ssCtrl; WMKeydown uses it to collapse or
        /// expand with Left and Right.
        /// </summary>
        private static bool ControlOn()
        {
            bool Result = ( (Forms.KeyboardStateToShiftState() & TShiftState.ssCtrl) != 0 );
            return Result;
        }
        
        /// <summary>
        /// Handles Page Up and Page Down by moving one client height along the layout. It starts
        /// from the current button's top, which GetButtonRect gives in client coordinates and
        /// FGutterSize * FScrollBarPos turns back into layout coordinates. It clamps the result to
        /// 0..last FEnd - 1 and finds the first non-empty category whose end lies beyond it. It
        /// returns null when there are no categories or no such category exists. ClientHeight and
        /// rectangle tops are used regardless of flow.
        /// </summary>
        private static TButtonItem MoveTopBottom([In] ref NavigationContext a, [In] TCategoryButtons Self, bool GoForward)
        {
            int YVal, Cnt;
            if (Self.FButtonCategories.Count == 0)
            {
                return null;
            }
            // The step is a full client height, negated for Page Up. Example: client 200 and a
            // current button top of 41 at position 0 give 241.
            int Top = Self.ClientHeight;
            if (!GoForward)
            {
                Top *= -1;
            }
            if (a.CurrentItem != null)
            {
                Top = Top + Self.GetButtonRect(a.CurrentItem).Top + Self.FGutterSize * Self.FScrollBarPos;
            }
            if ((Top < 0))
            {
                Top = 0;
            }
            else if ((Top > Self.FButtonCategories[Self.FButtonCategories.Count - 1].FEnd))
            {
                Top = Self.FButtonCategories[Self.FButtonCategories.Count - 1].FEnd - 1;
            }
            TButtonCategory CurrentCategory = null;
            {
                int Cnt_end = Self.FButtonCategories.Count - 1;
                for (Cnt = 0; Cnt <= Cnt_end; Cnt++)
                {
                    // Empty categories are skipped because an item has to be returned from the
                    // chosen category.
                    if (Self.FButtonCategories[Cnt].Items.Count > 0 && Top < Self.FButtonCategories[Cnt].FEnd)
                    {
                        CurrentCategory = Self.FButtonCategories[Cnt];
                        break;
                    }
                }
            }

            TButtonItem Result;
            TRect CategoryBounds = default(TRect), ButtonBounds = default(TRect);
            
            if (CurrentCategory != null)
            {
                // A collapsed category yields its first item.
                if (CurrentCategory.Collapsed)
                {
                    Result = CurrentCategory.Items[0];
                }
                else
                {
                    Self.GetCategoryBounds(CurrentCategory, CurrentCategory.FStart, ref CategoryBounds, ref ButtonBounds);
                    YVal = Top - ButtonBounds.Top;
                    if (YVal < 0)
                    {
                        YVal = 0;
                    }
                    // Otherwise the distance into the button area in button heights, rounded up,
                    // is used directly as the item index, clamped to the item range. Example:
                    // button area top 108, target 241: 133 / 24 is 5 remainder 13, so index 6.
                    Cnt = YVal / Self.FButtonHeight;
                    if (YVal % Self.FButtonHeight != 0)
                    {
                        Cnt = Cnt + 1;
                    }
                    if ((Cnt < 0))
                    {
                        Cnt = 0;
                    }
                    else if ((Cnt >= CurrentCategory.Items.Count))
                    {
                        Cnt = CurrentCategory.Items.Count - 1;
                    }
                    Result = CurrentCategory.Items[Cnt];
                }
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Invalidates all four marked buttons and paints at once with UpdateWindow, so markers
        /// appear immediately while drag messages keep arriving.
        /// </summary>
        private static void UpdateInsertion([In] TCategoryButtons Self)
        {
            Self.UpdateButton(Self.FInsertTop);
            Self.UpdateButton(Self.FInsertLeft);
            Self.UpdateButton(Self.FInsertBottom);
            Self.UpdateButton(Self.FInsertRight);
            Windows.UpdateWindow(Self.Handle);
        }
        
        /// <summary>
        /// Returns buttons per row for placing insertion markers. In horizontal flow the category
        /// bounds are computed at position 0, because only their width matters.
        /// </summary>
        private static int GetCategoryCount(
        [In]
        ref InsertionState a, 
        [In]
        TCategoryButtons Self)
        {
            int Result;
            TRect CategoryBounds = default(TRect), ButtonBounds = default(TRect);
            if (Self.FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Result = Self.CalcButtonsPerRow();
            }
            else
            {
                Self.GetCategoryBounds(a.InsertionCategory, 0, ref CategoryBounds, ref ButtonBounds);
                Result = (CategoryBounds.Right - CategoryBounds.Left) / Self.FButtonWidth;
            }
            return Result;
        }
        
        /// <summary>
        /// Invalidates a category's current rectangle without erasing; does nothing before a handle
        /// exists.
        /// </summary>
        private static void UpdateCategory(
        [In]
        TCategoryButtons Self, 
        [In]
        TButtonCategory Category)
        {
            TRect CategoryRect;
            
            if (Self.HandleAllocated())
            {
                CategoryRect = Self.GetCategoryRect(Category);
                Windows.InvalidateRect(Self.Handle, ref CategoryRect, false);
            }
        }
        
        /// <summary>
        /// Converts pixels into scroll units (gutter heights), rounding up so the whole distance is
        /// covered. Example: 30 pixels with gutter 14 gives 2 remainder 2, so 3 units.
        /// </summary>
        private static void CalcScrollAmount([In] TCategoryButtons Self, [In] ref ScrollAmountState a, [In] int ScrollPixels)
        {
            a.Amount = ScrollPixels / Self.FGutterSize;
            if (ScrollPixels % Self.FGutterSize != 0)
            {
                a.Amount = a.Amount + 1;
            }
        }
        
        /// <summary>
        /// Returns the first button of an expanded, non-empty category when going forward and its
        /// last button when going back; collapsed or empty categories give null, so GetNextButton
        /// moves on.
        /// </summary>
        private static TButtonItem GetNextCategory([In] ref NavigationState a, [In] TButtonCategory Category)
        {
            TButtonItem Result;
            
            if (!Category.Collapsed && Category.Items.Count > 0)
            {
                if (a.GoForward)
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
        
        
        /// <summary>
        /// Marks the drag as started and records the current pointer position in client coordinates
        /// as its start, so MouseUp will not treat the release as a click.
        /// </summary>
        internal void SetDragButton(
        [In]
        TButtonItem Value)
        {
            FDragButton = Value;
            FDragStarted = true;
            FDragStartPos = ScreenToClient(Units.Controls.Mouse.CursorPos);
        }
        
        
        /// <summary>
        /// Background gradient end color; clNone switches Paint to a solid fill.
        /// </summary>
        internal void SetBackgroundGradientColor(
        [In]
        TColor Value)
        {
            if (FBackgroundGradientColor !=  Value)
            {
                FBackgroundGradientColor =  Value;
                Invalidate();
            }
        }
        
        
        internal void SetBackGradientDirection(
        [In]
        TGradientDirection Value)
        {
            if (FBackGradientDirection !=  Value)
            {
                FBackGradientDirection =  Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Reads the selection: a selected category is returned as is, a selected button gives its
        /// category, and anything else, including no selection, gives null.
        /// </summary>
        internal TButtonCategory GetCurrentCategory()
        {
            TButtonCategory Result = null;
            if (FSelectedItem is TButtonCategory)
            {
                Result = (TButtonCategory)FSelectedItem;
            }
            else if (FSelectedItem is TButtonItem)
            {
                Result = ((TButtonItem)FSelectedItem).Category;
            }
            return Result;
        }
        
        
        /// <summary>
        /// Keyboard handler. The current item is the selection, or the focused item when nothing is
        /// selected. Keys that produce an Item end by clearing the hot button and selecting that
        /// item, which scrolls it into view. Keys that only collapse or expand leave the selection
        /// as it is, and unhandled keys go to the inherited handler.
        /// </summary>
        [MessageMethod(256)]
        public virtual void WMKeydown(ref TWMKey Message)
        {
            NavigationContext Context = default(NavigationContext);
            Context.CurrentItem = FSelectedItem;
            if (Context.CurrentItem == null && FFocusedItem != null)
            {
                Context.CurrentItem = FFocusedItem;
            }
            TBaseItem Item = null;
            int I;
            ushort C = (ushort)Message.CharCode;
            // The four arrow key codes form one contiguous range, checked before any remapping.
            if ((int)Message.CharCode >= Windows.VK_LEFT && (int)Message.CharCode <= Windows.VK_DOWN)
            {
                // In horizontal flow Up and Left swap, as do Right and Down, so moving along the
                // flow uses the same Up/Down navigation as vertical flow.
                if (ButtonFlow == TCatButtonFlow.cbfHorizontal)
                {
                    switch(C)
                    {
                        case Windows.VK_UP: 
                            C = (ushort)Windows.VK_LEFT;
                            break;
                        case Windows.VK_LEFT: 
                            C = (ushort)Windows.VK_UP;
                            break;
                        case Windows.VK_RIGHT: 
                            C = (ushort)Windows.VK_DOWN;
                            break;
                        case Windows.VK_DOWN: 
                            C = (ushort)Windows.VK_RIGHT;
                            break;
                    }
                }
            }
            switch(C)
            {
                // Keypad minus and plus collapse or expand the current item only when it is a
                // category; keypad multiply expands every category.
                case Windows.VK_SUBTRACT: 
                    if (Context.CurrentItem is TButtonCategory)
                    {
                        ((TButtonCategory)Context.CurrentItem).Collapsed = true;
                    }
                    break;
                case Windows.VK_ADD: 
                    if (Context.CurrentItem is TButtonCategory)
                    {
                        ((TButtonCategory)Context.CurrentItem).Collapsed = false;
                    }
                    break;
                case Windows.VK_MULTIPLY: 
                    for (I = 0; I <= Categories.Count - 1; I++)
                    {
                        Categories[I].Collapsed = false;
                    }
                    break;
                // In vertical flow Down and Up move a whole row of buttons; in horizontal flow
                // they move one item.
                case Windows.VK_DOWN: 
                    if (ButtonFlow == TCatButtonFlow.cbfVertical)
                    {
                        Item = GetNextItem(ref Context, this, true, GetButtonDistance(this));
                    }
                    else
                    {
                        Item = GetNextItem(ref Context, this, true, 1);
                    }
                    break;
                case Windows.VK_UP: 
                    if (ButtonFlow == TCatButtonFlow.cbfVertical)
                    {
                        Item = GetNextItem(ref Context, this, false, GetButtonDistance(this));
                    }
                    else
                    {
                        Item = GetNextItem(ref Context, this, false, 1);
                    }
                    break;
                // Left on a button with Ctrl held collapses its expanded category without changing
                // the selection; otherwise it moves back one item.
                case Windows.VK_LEFT: 
                    if (Context.CurrentItem is TButtonItem)
                    {
                        if (ControlOn() && !((TButtonItem)Context.CurrentItem).Category.Collapsed)
                        {
                            ((TButtonItem)Context.CurrentItem).Category.Collapsed = true;
                        }
                        else
                        {
                            Item = GetNextItem(ref Context, this, false, 1);
                        }
                    }
                    else if (Context.CurrentItem is TButtonCategory)
                    {
                        // Left on an expanded category collapses it and reselects it; assigning
                        // the item that is already selected does nothing in SetSelectedItem, but
                        // an item taken from the focus becomes selected.
                        if (!((TButtonCategory)Context.CurrentItem).Collapsed)
                        {
                            ((TButtonCategory)Context.CurrentItem).Collapsed = true;
                            Item = Context.CurrentItem;
                        }
                        else
                        {
                            Item = GetNextItem(ref Context, this, false, 1);
                        }
                    }
                    break;
                // Right mirrors Left: with Ctrl it expands a collapsed category of a button, on a
                // collapsed category it expands it, and otherwise it moves forward one item.
                case Windows.VK_RIGHT: 
                    if (Context.CurrentItem is TButtonItem)
                    {
                        if (ControlOn() && ((TButtonItem)Context.CurrentItem).Category.Collapsed)
                        {
                            ((TButtonItem)Context.CurrentItem).Category.Collapsed = false;
                        }
                        else
                        {
                            Item = GetNextItem(ref Context, this, true, 1);
                        }
                    }
                    else if (Context.CurrentItem is TButtonCategory)
                    {
                        if (((TButtonCategory)Context.CurrentItem).Collapsed)
                        {
                            ((TButtonCategory)Context.CurrentItem).Collapsed = false;
                        }
                        else
                        {
                            Item = GetNextItem(ref Context, this, true, 1);
                        }
                    }
                    break;
                // Page Down and Page Up jump about one client height through MoveTopBottom.
                case Windows.VK_NEXT: 
                    Item = MoveTopBottom(ref Context, this, true);
                    break;
                case Windows.VK_PRIOR: 
                    Item = MoveTopBottom(ref Context, this, false);
                    break;
                // Return on a button expands its category if needed, selects the button and raises
                // its click handling through DoItemClicked.
                case Windows.VK_RETURN: 
                    if ((Context.CurrentItem is TButtonItem))
                    {
                        if ((((TButtonItem)Context.CurrentItem).Category.Collapsed))
                        {
                            ((TButtonItem)Context.CurrentItem).Category.Collapsed = false;
                        }
                        SelectedItem = Context.CurrentItem;
                        DoItemClicked(Context.CurrentItem);
                    }
                    break;
                // Home and End go to the first button of the first non-empty category and the last
                // button of the last non-empty one, collapsed or not.
                case Windows.VK_HOME: 
                    for (I = 0; I <= Categories.Count - 1; I++)
                    {
                        if (Categories[I].Items.Count > 0)
                        {
                            Item = Categories[I].Items[0];
                            break;
                        }
                    }
                    break;
                case Windows.VK_END: 
                    for (I = Categories.Count - 1; I >= 0; I--)
                    {
                        if (Categories[I].Items.Count > 0)
                        {
                            Item = Categories[I].Items[Categories[I].Items.Count - 1];
                            break;
                        }
                    }
                    break;
                default: 
                    base.WMKeyDown(ref Message);
                    break;
            }
            // Clearing the hot button before selecting keeps the mouse highlight from staying on a
            // button the keyboard moved away from.
            if ((Item != null))
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                SelectedItem = Item;
            }
        }
        
        
        /// <summary>
        /// Sent after MouseMove asked for leave tracking. It clears the hot button and raises
        /// OnHotButton, and resets FMouseInControl so the next MouseMove asks for tracking again.
        /// During a drag it also removes the insertion markers, with the drag image hidden while
        /// the window repaints.
        /// </summary>
        [MessageMethod(675)]
        public virtual void WMMouseLeave(ref TMessage Message)
        {
            FMouseInControl = false;
            if (FHotButton != null)
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                DoHotButton();
            }
            if (FDragImageList.Dragging)
            {
                FDragImageList.HideDragImage();
                RemoveInsertionPoints();
                Windows.UpdateWindow(Handle);
                FDragImageList.ShowDragImage();
            }
        }
        
        
        /// <summary>
        /// Both scroll messages feed ScrollPosChanged; only the bar for the current flow is shown,
        /// so only one of them is expected at a time.
        /// </summary>
        [MessageMethod(277)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            ScrollPosChanged((TScrollCode)Message.ScrollCode, Message.Pos);
        }
        
        
        [MessageMethod(276)]
        public virtual void WMHScroll(ref TWMScroll Message)
        {
            ScrollPosChanged((TScrollCode)Message.ScrollCode, Message.Pos);
        }
        
        
        /// <summary>
        /// The focus frame depends on Focused(), so the focused button is repainted when focus
        /// arrives.
        /// </summary>
        [MessageMethod(7)]
        public virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            base.WMSetFocus(ref Message);
            UpdateButton(FFocusedItem);
        }
        
        
        /// <summary>
        /// Repaints the focused button when focus leaves, except while the component is being
        /// destroyed.
        /// </summary>
        [MessageMethod(8)]
        public virtual void WMKillFocus(ref TWMKillFocus Message)
        {
            base.WMKillFocus(ref Message);
            if ((TComponentHelper.get_ComponentState(this) & TComponentStateSet.csDestroying) == 0)
            {
                UpdateButton(FFocusedItem);
            }
        }
        
        /// <summary>
        /// A font change alters caption height and gutter size, so buffers, layout and the whole
        /// image are recomputed.
        /// </summary>
        [MessageMethod(45070)]
        public virtual void CMFontchanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            CalcBufferSizes();
            Resize();
            Invalidate();
        }
        
        /// <summary>
        /// Starts an automatic drag only when the pointer is over a button, using the system's
        /// immediate-drag setting and threshold.
        /// </summary>
        protected internal override void BeginAutoDrag()
        {
            FDragStartPos = ScreenToClient(Units.Controls.Mouse.CursorPos);
            FDragButton = GetButtonAt(FDragStartPos.X, FDragStartPos.Y, null);
            if (FDragButton != null)
            {
                FDragStarted = true;
                DoBeginDrag(Units.Controls.Mouse.DragImmediate, Units.Controls.Mouse.DragThreshold);
            }
        }
        
        /// <summary>
        /// Buffer sizes need a canvas bound to the new window, so they are computed here, followed
        /// by the first layout and scroll range.
        /// </summary>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected internal override void CreateHandle()
        {
            base.CreateHandle();
            CalcBufferSizes();
            Resize();
        }
        
        /// <summary>
        /// With bsSingle the plain border style is removed and the sunken client edge used instead.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            if (FBorderStyle == TBorderStyle.bsSingle)
            {
                Params.Style = Params.Style & ~(uint)Windows.WS_BORDER;
                Params.ExStyle = Params.ExStyle | (uint)Windows.WS_EX_CLIENTEDGE;
            }
        }
        
        /// <summary>
        /// Overridable hook for starting a drag; the default starts the inherited drag.
        /// </summary>
        protected internal virtual void DoBeginDrag(bool Immediate, int Threshold)
        {
            BeginDrag(Immediate, Threshold);
        }
        
        /// <summary>
        /// Copies a button into TargetCategory. A new item is added at the end and moved to the
        /// target button's index, so it lands before that button; without a target it stays at the
        /// end. The source's properties are then copied with Assign, and OnCopyButton receives both
        /// source and copy.
        /// </summary>
        protected internal virtual void DoCopyButton(
        [In]
        TButtonItem Button, 
        [In]
        TButtonCategory TargetCategory, 
        [In]
        TButtonItem TargetButton)
        {
            TButtonItem B = TargetCategory.Items.Add();
            if (TargetButton != null)
            {
                B.Index = TargetButton.Index;
            }
            // Properties are copied after the index is set, so the new item's Index is not
            // overwritten by whatever Assign carries over.
            B.Assign(Button);
            if (FOnCopyButton != null)
            {
                FOnCopyButton(this, Button, B);
            }
        }
        /// <summary>
        /// Ends the drag image and clears the drag state and insertion markers whether or not a
        /// drop happened.
        /// </summary>
        protected internal override void DoEndDrag(object Target, int X, int Y)
        {
            base.DoEndDrag(Target, X, Y);
            FDragImageList.EndDrag();
            FDragButton = null;
            FDragCategory = null;
            RemoveInsertionPoints();
        }
        
        /// <summary>
        /// Raises OnHotButton with the current hot button, which may be null after the pointer
        /// leaves.
        /// </summary>
        protected internal virtual void DoHotButton()
        {
            if (FOnHotButton != null)
            {
                FOnHotButton(this, FHotButton);
            }
        }
        
        /// <summary>
        /// Moves Button before TargetButton, or to the end when there is no target. FIgnoreUpdate
        /// is set for the duration and cleared in finally even if the move throws. The control then
        /// repaints and OnReorderButton receives the old category.
        /// </summary>
        protected internal virtual void DoReorderButton(
        [In]
        TButtonItem Button, 
        [In]
        TButtonCategory TargetCategory, 
        [In]
        TButtonItem TargetButton)
        {
            FIgnoreUpdate = true;
            TButtonCategory OldCategory;
            try
            {
                OldCategory = Button.Category;
                if (TargetButton != null && object.Equals(Button.Category, TargetButton.Category))
                {
                    int NewIndex = TargetButton.Index;
                    // Within one category, moving forward lowers the index by one, because the
                    // button's own slot is removed first. Example: moving index 1 before index 4
                    // sets index 3, which places it just before the former item 4.
                    if (NewIndex > Button.Index)
                    {
                        NewIndex--;
                    }
                    Button.Index = NewIndex;
                }
                else if (TargetCategory != null)
                {
                    // Without a target in the same category, the button goes to the end of its own
                    // category, or is moved into TargetCategory's collection (before TargetButton
                    // when given).
                    if (TargetCategory.Equals(Button.Category))
                    {
                        Button.Index = TargetCategory.Items.Count - 1;
                    }
                    else
                    {
                        Button.Collection = TargetCategory.Items;
                        if (TargetButton != null)
                        {
                            Button.Index = TargetButton.Index;
                        }
                        // Moving between categories changes two category sizes, so the layout and
                        // scroll range are rebuilt.
                        Resize();
                    }
                }
            }
            finally
            {
                FIgnoreUpdate = false;
            }
            Invalidate();
            if (FOnReorderButton != null)
            {
                FOnReorderButton(this, Button, OldCategory, TargetCategory);
            }
        }
        
        /// <summary>
        /// Moves SourceCategory to TargetCategory's index, or to the last position when there is no
        /// target, then raises OnReorderCategory.
        /// </summary>
        protected internal virtual void DoReorderCategory(
        [In]
        TButtonCategory SourceCategory, 
        [In]
        TButtonCategory TargetCategory)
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
        /// <summary>
        /// The drag image has to exist before the inherited drag starts and shows it.
        /// </summary>
        protected internal override void DoStartDrag(ref TDragObject DragObject)
        {
            GenerateDragImage();
            base.DoStartDrag(ref DragObject);
        }
        /// <summary>
        /// Rates a drag over the control. Only drags started in this control are handled, and only
        /// when reordering is allowed; everything else goes to the inherited DragOver. Each call
        /// first auto-scrolls when the pointer is in an edge band, which blocks until it leaves the
        /// band or scrolling ends. Then it finds the target and sets Accept, the drag cursor and
        /// the insertion markers.
        /// </summary>
        protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            TButtonItem ItemUnder = null;
            TButtonCategory CategoryUnder = null;
            if ((ButtonOptions & TCatButtonOptions.boAllowReorder) != 0)
            {
                if (object.Equals(Source, this) || ((Source is TBaseDragControlObject) && object.Equals(((TBaseDragControlObject)Source).Control, this)))
                {
                    int Delay;
                    if (ShouldScrollDown(out Delay))
                    {
                        AutoScroll(TScrollCode.scLineDown);
                    }
                    else if (ShouldScrollUp(out Delay))
                    {
                        AutoScroll(TScrollCode.scLineUp);
                    }
                    GetTargetAt(X, Y, ref ItemUnder, ref CategoryUnder);
                    // In copy mode (copying allowed and key code 17 held) any button drag is
                    // accepted and the copy cursor shown.
                    if ((ButtonOptions & TCatButtonOptions.boAllowCopyingButtons) != 0 && Windows.GetKeyState(17) < 0)
                    {
                        Accept = FDragButton != null;
                        DragCursor = TCursor.crCatDragCopy;
                    }
                    else
                    {
                        // In move mode the first check rejects dropping on itself, on no button,
                        // or before its right-hand neighbour (index + 1), since that would leave
                        // the order unchanged. Example: dragging index 2 with the target at index
                        // 3 is rejected.
                        Accept = FDragButton != null && !(FDragButton.Equals(ItemUnder) || ItemUnder == null || ItemUnder.Index == FDragButton.Index + 1);
                        DragCursor = TCursor.crDrag;
                    }
                    // A second check accepts a button move into a different category even without
                    // a target button, or within its own category before a different, non-adjacent
                    // button.
                    if (! (Accept))
                    {
                        Accept = FDragButton != null && CategoryUnder != null && (!CategoryUnder.Equals(FDragButton.Category) ||
                        (!FDragButton.Equals(ItemUnder) && ItemUnder != null && ItemUnder.Index != FDragButton.Index + 1));
                        // For a category drag, any other category is accepted; the empty area past
                        // the last category is accepted only when the dragged category is not
                        // already last.
                        if ((!Accept && FDragCategory != null))
                        {
                            ItemUnder = null;
                            Accept = !object.Equals(CategoryUnder, FDragCategory);
                            if ((Accept && CategoryUnder == null))
                            {
                                Accept = FDragCategory.Index != Categories.Count - 1;
                            }
                        }
                    }
                    // Insertion markers are drawn only for button drags; a rejected position or a
                    // drag leaving the control removes them.
                    if (FDragButton != null)
                    {
                        if (Accept && State != TDragState.dsDragLeave)
                        {
                            SetInsertionButton(ItemUnder, CategoryUnder);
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
                                Windows.UpdateWindow(Handle);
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
        /// Draws one button. At run time an OnDrawButton handler replaces all of it; at design time
        /// the handler is ignored. Otherwise the steps run in order: OnBeforeDrawButton, then the
        /// fill and frame chosen by state, the icon, the insertion bar, the caption and
        /// OnAfterDrawButton. The canvas brush is set back to the control color at the end because
        /// the canvas goes on to the next button.
        /// </summary>
        protected internal virtual void DrawButton(
        [In]
        TButtonItem Button, 
        TCanvas Canvas, 
        TRect Rect, 
        TButtonDrawState State)
        {
            if (FOnDrawButton != null && (TComponentHelper.get_ComponentState(this) & TComponentStateSet.csDesigning) == 0)
            {
                FOnDrawButton(this, Button, Canvas, Rect, State);
            }
            else
            {
                TColor DrawColor;
                int X, Y, DrawHeight, ImageY, Width;
                TColor FrameColor;
                TRect Inset, Temp = default(TRect);
                // CopyRect keeps the full cell for the before, after and icon handlers, while Rect
                // is shrunk for the default drawing.
                TRect CopyRect = Rect;
                // Inset the rectangle
                if (FOnBeforeDrawButton != null)
                {
                    FOnBeforeDrawButton(this, Button, Canvas, Rect, State);
                }
                Windows.InflateRect(ref Rect, -1, -1);
                Canvas.Font.Color = TColor.clBtnText;
                // Hot wins over selected, which wins over regular. A hot and selected button uses
                // a darker hot color, and a focused regular button takes its frame color from the
                // selected color.
                if ((State & TButtonDrawState.quavabexHot) != 0)
                {
                    DrawColor = FHotButtonColor;
                    if ((State & TButtonDrawState.quavabexSelected) != 0)
                    {
                        DrawColor = GraphUtil.GetShadowColor(DrawColor, -10);
                    }
                    FrameColor = GraphUtil.GetShadowColor(DrawColor, -50);
                }
                else if ((State & TButtonDrawState.quavabexSelected) != 0)
                {
                    DrawColor = FSelectedButtonColor;
                    FrameColor = GraphUtil.GetShadowColor(DrawColor, -50);
                }
                else
                {
                    DrawColor = FRegularButtonColor;
                    if ((State & TButtonDrawState.quavabexFocused) != 0)
                    {
                        FrameColor = GraphUtil.GetShadowColor(FSelectedButtonColor, -50);
                    }
                    else
                    {
                        FrameColor = GraphUtil.GetShadowColor(DrawColor, -50);
                    }
                }
                Canvas.Brush.Color = DrawColor;
                // With a clNone draw color the fill and frame are skipped, so the button shows
                // whatever is behind it.
                if (DrawColor != TColor.clNone)
                {
                    // Fill
                    Canvas.FillRect(Rect);
                    Canvas.Brush.Color = FrameColor;
                    Canvas.FrameRect(Rect);
                }
                // Focus adds a second frame one pixel further in, drawn with the brush left from
                // the outer frame.
                if ((State & TButtonDrawState.quavabexFocused) != 0)
                {
                    Windows.InflateRect(ref Rect, -1, -1);
                    Canvas.FrameRect(Rect);
                }
                Canvas.Brush.Color = DrawColor;
                X = Rect.Left + 4;
                DrawHeight = Rect.Bottom - Rect.Top;
                // The text top centres one line of text in the button. Example: inner height 22
                // and text height 13 give Rect.Top + 4; it is clamped to the top for short
                // buttons.
                Y = Rect.Top + (DrawHeight - Canvas.TextHeight("Wg")) / 2;
                if ((ButtonOptions & TCatButtonOptions.boFullSize) != 0)
                {
                    X += 4;
                }
                if (Y < Rect.Top)
                {
                    Y = Rect.Top;
                }
                // The pressed state shifts text and icon one pixel right and down.
                if ((State & TButtonDrawState.quavabexDown) != 0)
                {
                    Y = Y + 1;
                    X = X + 1;
                }
                // Width receives how far the icon extends, so the caption starts after it;
                // OnDrawIcon reports it through its ref parameter.
                Width = 0;
                // Draw Icon
                if (FOnDrawIcon != null)
                {
                    // OnDrawIcon replaces the image-list drawing entirely, and its handler gets
                    // the full cell rather than the inset rectangle.
                    FOnDrawIcon(this, Button, Canvas, CopyRect, State, ref Width);
                }
                else if (FImages != null && Button.ImageIndex > -1 && Button.ImageIndex < FImages.Count)
                {
                    // The image is centred vertically and drawn only for an index inside the list;
                    // -1 or an index beyond Count draws nothing.
                    ImageY = Rect.Top + (DrawHeight - FImages.Height) / 2;
                    if (ImageY < Rect.Top)
                    {
                        ImageY = Rect.Top;
                    }
                    if ((State & TButtonDrawState.quavabexDown) != 0)
                    {
                        ImageY = ImageY + 1;
                    }
                    FImages.Draw(Canvas, X - 1, ImageY, Button.ImageIndex, true);
                    Width = FImages.Width + 1;
                }
                // The insertion bar is 2 pixels thick on the marked edge, in a shade darker than
                // the frame color. Left and right bars sit just outside the inset rectangle, while
                // top and bottom bars straddle its edge.
                if ((State & (TButtonDrawState.quavabexInsertLeft | TButtonDrawState.quavabexInsertTop | TButtonDrawState.quavabexInsertRight | TButtonDrawState.quavabexInsertBottom)) != 0)
                {
                    // Show the insert point items
                    Canvas.Brush.Color = GraphUtil.GetShadowColor(FrameColor, -50);
                    Inset = Rect;
                    if ((State & TButtonDrawState.quavabexInsertLeft) != 0)
                    {
                        Inset.Left = Inset.Left - 2;
                        Inset.Right = Inset.Left + 2;
                    }
                    else if ((State & TButtonDrawState.quavabexInsertTop) != 0)
                    {
                        Inset.Top = Inset.Top - 1;
                        Inset.Bottom = Inset.Top + 2;
                    }
                    else if ((State & TButtonDrawState.quavabexInsertRight) != 0)
                    {
                        Inset.Right = Inset.Right + 2;
                        Inset.Left = Inset.Right - 2;
                    }
                    else if ((State & TButtonDrawState.quavabexInsertBottom) != 0)
                    {
                        Inset.Bottom = Inset.Bottom + 1;
                        Inset.Top = Inset.Bottom - 2;
                    }
                    // The brush goes back to the button color so caption drawing uses the button's
                    // background.
                    Canvas.FillRect(Inset);
                    Canvas.Brush.Color = DrawColor;
                }
                // Draw Text
                if ((FButtonOptions & TCatButtonOptions.boShowCaptions) != 0)
                {
                    // Over a clNone button the caption is drawn with a clear brush so the
                    // background shows through.
                    if (DrawColor == TColor.clNone)
                    {
                        Canvas.Brush.Style = TBrushStyle.bsClear;
                    }
                    X += Width;
                    Temp.Left = X;
                    Temp.Right = Rect.Right - 2;
                    Temp.Top = Y;
                    Temp.Bottom = Rect.Bottom - 1;
                    // An OnDrawText handler gets the text rectangle after the icon and draws the
                    // caption instead of TextRect.
                    if (FOnDrawText != null)
                    {
                        FOnDrawText(this, Button, Canvas, Temp, State);
                    }
                    else
                    {
                        string CaptionText = Button.Caption;
                        Canvas.TextRect(ref Temp, ref CaptionText, TTextFormat.tfEndEllipsis);
                    }
                }
                if (FOnAfterDrawButton != null)
                {
                    FOnAfterDrawButton(this, Button, Canvas, CopyRect, State);
                }
            }
            // Runs on both paths, including after an OnDrawButton handler.
            Canvas.Brush.Color = Color;
        }
        /// <summary>
        /// A button's own OnClick takes precedence; otherwise OnButtonClicked receives the item
        /// cast to TButtonItem, which is null for a category.
        /// </summary>
        protected internal virtual void DoItemClicked(
        [In]
        TBaseItem Button)
        {
            if ((Button is TButtonItem) && (((TButtonItem)Button).get_OnClick() != null))
            {
                ((TButtonItem)Button).get_OnClick()(this);
            }
            else if (FOnButtonClicked != null)
            {
                FOnButtonClicked(this, Button as TButtonItem);
            }
        }
        
        /// <summary>
        /// The as-cast passes null when the new selection is a category or when selection was
        /// cleared.
        /// </summary>
        protected internal virtual void DoSelectedItemChanged(
        [In]
        TBaseItem Button)
        {
            if (FOnSelectedItemChange != null)
            {
                FOnSelectedItemChange(this, Button as TButtonItem);
            }
        }
        
        /// <summary>
        /// Acts only when no inherited handler consumed the wheel event, and then always reports it
        /// handled. The hot button is cleared first. Without modifiers the control scrolls one
        /// line, with Ctrl one page, in both cases only when scrolling is possible. With Shift it
        /// selects the previous button through GetNextButton.
        /// </summary>
        protected internal override bool DoMouseWheelUp(
        TShiftState Shift, 
        TPoint MousePos)
        {
            TBaseItem Item;
            bool Result = base.DoMouseWheelUp(Shift, MousePos);
            if ((!Result))
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                Result = true;
                // With no modifiers and nothing to scroll, none of the branches applies, so the
                // wheel has no effect.
                if (FScrollBarMax > 0 && Shift == default(TShiftState))
                {
                    ScrollPosChanged(TScrollCode.scLineUp, 0);
                }
                else if (FScrollBarMax > 0 && (Shift & TShiftState.ssCtrl) != 0)
                {
                    ScrollPosChanged(TScrollCode.scPageUp, 0);
                }
                else if ((Shift & TShiftState.ssShift) != 0)
                {
                    Item = GetNextButton(SelectedItem, false);
                    if (Item != null)
                    {
                        SelectedItem = Item;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Mirror of DoMouseWheelUp: scrolls forward a line or page, or with Shift selects the next
        /// button.
        /// </summary>
        protected internal override bool DoMouseWheelDown(
        TShiftState Shift, 
        TPoint MousePos)
        {
            TBaseItem Item;
            bool Result = base.DoMouseWheelDown(Shift, MousePos);
            if ((!Result))
            {
                UpdateButton(FHotButton);
                FHotButton = null;
                Result = true;
                if (FScrollBarMax > 0 && Shift == default(TShiftState))
                {
                    ScrollPosChanged(TScrollCode.scLineDown, 0);
                }
                else if (FScrollBarMax > 0 && (Shift & TShiftState.ssCtrl) != 0)
                {
                    ScrollPosChanged(TScrollCode.scPageDown, 0);
                }
                else if ((Shift & TShiftState.ssShift) != 0)
                {
                    Item = GetNextButton(SelectedItem, true);
                    if (Item != null)
                    {
                        SelectedItem = Item;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Reordering, and therefore button and category dragging, is enabled only by
        /// boAllowReorder; descendants can override this.
        /// </summary>
        protected internal virtual bool GetAllowReorder()
        {
            bool Result = (ButtonOptions & TCatButtonOptions.boAllowReorder) != 0;
            return Result;
        }
        
        /// <summary>
        /// Overridable factories let a descendant supply its own categories collection, category
        /// class and item class.
        /// </summary>
        protected internal virtual TButtonCategories.ButtonCategoriesFactory GetButtonCategoriesClass()
        {
            TButtonCategories.ButtonCategoriesFactory Result = TButtonCategories.ButtonCategoriesFactory.Instance;
            return Result;
        }
        
        protected internal virtual TButtonCategory.CategoryClassRef GetButtonCategoryClass()
        {
            TButtonCategory.CategoryClassRef Result = TButtonCategory.CategoryClassRef.Instance;
            return Result;
        }
        protected internal virtual TButtonItem.ButtonItemClassRef GetButtonItemClass()
        {
            TButtonItem.ButtonItemClassRef Result = TButtonItem.ButtonItemClassRef.Instance;
            return Result;
        }

        /// <summary>
        /// Returns the scroll position in gutter units, not pixels.
        /// </summary>
        protected internal int GetScrollPos()
        {
            int Result;
            Result = FScrollBarPos;
            return Result;
        }
        
        /// <summary>
        /// Sets the position without clamping or moving the native scroll bar. Resize is skipped
        /// while Categories.UpdateCount is non-zero.
        /// </summary>
        protected internal void SetScrollPos(
        [In]
        int Value)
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
        /// On a left press it clears the drag flag and finds the category and button under the
        /// pointer, then takes focus if possible. A pressed button becomes both the down button and
        /// a drag candidate, with the press point recorded. A press on a category's non-button area
        /// selects the category and makes it a drag candidate when reordering is allowed.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft)
            {
                FDragStarted = false;
                TButtonCategory Cat = GetCategoryAt(X, Y);
                FDownButton = GetButtonAt(X, Y, Cat);
                if (!Focused() && CanFocus())
                {
                    Windows.SetFocus(Handle);
                }
                if (FDownButton != null)
                {
                    FDragButton = FDownButton;
                    FDragStartPos = Types.Point(X, Y);
                    UpdateButton(FDownButton);
                }
                else if (Cat != null)
                {
                    SetSelectedItem(Cat);
                    if (GetAllowReorder())
                    {
                        FDragCategory = Cat;
                        FDragStartPos = Types.Point(X, Y);
                    }
                }
            }
        }
        /// <summary>
        /// With reordering allowed and a drag candidate, moving DragThreshold pixels on either axis
        /// from the press point starts the drag. The press is abandoned: the down button is cleared
        /// and the hot button removed with an immediate repaint. The drag then starts at once, and
        /// the method returns without hot tracking. Otherwise the hot button follows the pointer,
        /// repainting the old and new ones and firing OnHotButton. The first move after entering
        /// asks Windows for a leave notification.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            int Threshold;
            TButtonItem oldHotButton;
            if (GetAllowReorder() && ((FDragButton != null) || (FDragCategory != null)))
            {
                Threshold = Units.Controls.Mouse.DragThreshold;
                // Example: threshold 5 and a press at (10,10); a move to (10,16) is 6 pixels away,
                // so the drag begins.
                if ((System.Math.Abs(FDragStartPos.X - X) >= Threshold || System.Math.Abs(FDragStartPos.Y - Y) >= Threshold))
                {
                    FDragStartPos.X = X;
                    FDragStartPos.Y = Y;
                    FDownButton = null;
                    if (FHotButton != null)
                    {
                        oldHotButton = FHotButton;
                        FHotButton = null;
                        UpdateButton(oldHotButton);
                        Windows.UpdateWindow(Handle);
                        DoHotButton();
                    }
                    FDragStarted = true;
                    DoBeginDrag(true, -1);
                    return;
                }
            }
            TButtonItem Button = GetButtonAt(X, Y, null);
            if (!object.Equals(Button, FHotButton))
            {
                oldHotButton = FHotButton;
                FHotButton = Button;
                UpdateButton(oldHotButton);
                UpdateButton(FHotButton);
                DoHotButton();
            }
            // TrackMouseEvent with TME_LEAVE delivers one leave message, so tracking is asked for
            // again after each WMMouseLeave resets FMouseInControl.
            if (!FMouseInControl)
            {
                FMouseInControl = true;
                tagTRACKMOUSEEVENT TrackEvent;
                TrackEvent.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagTRACKMOUSEEVENT));
                TrackEvent.dwFlags = Windows.TME_LEAVE;
                TrackEvent.hwndTrack = Handle;
                TrackEvent.dwHoverTime = 0;
                Windows.TrackMouseEvent(ref TrackEvent);
            }
        }
        /// <summary>
        /// Only a left release that did not start a drag counts as a press. It clears the press and
        /// drag state and repaints the pressed button. A release over the same button that was
        /// pressed selects it and raises its click, and Click fires for every such release.
        /// FDragStarted is reset for the next press in all cases.
        /// </summary>
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft && !FDragStarted)
            {
                TButtonItem OldDown = FDownButton;
                FDownButton = null;
                FDragButton = null;
                FDragCategory = null;
                if (OldDown != null)
                {
                    UpdateButton(OldDown);
                }
                if (OldDown != null && object.Equals(GetButtonAt(X, Y, null), OldDown))
                {
                    SelectedItem = OldDown;
                    DoItemClicked(FSelectedItem);
                }
                Click();
            }
            FDragStarted = false;
        }
        /// <summary>
        /// Drops references to components being removed. A removed image list is cleared through
        /// Images, which also unregisters the change link. A removed action is cleared from every
        /// button that uses it.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            int Cnt, I;
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, Images))
                {
                    Images = null;
                }
                else if (AComponent is TBasicAction)
                {
                    {
                        int Cnt_end = FButtonCategories.Count - 1;
                        for (Cnt = 0; Cnt <= Cnt_end; Cnt++)
                        {
                            {
                                int Cnt_end1 = FButtonCategories[Cnt].Items.Count - 1;
                                for (I = 0; I <= Cnt_end1; I++)
                                {
                                    if (object.Equals(AComponent, FButtonCategories[Cnt].Items[I].Action))
                                    {
                                        FButtonCategories[Cnt].Items[I].Action = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the background with solid Color or a gradient toward BackgroundGradientColor. It
        /// then draws categories from the first visible one, starting at its FStart minus the
        /// scroll offset. Each category's extent advances the position, and drawing stops once the
        /// next start passes the client extent along the flow.
        /// </summary>
        protected internal override void Paint()
        {
            int IX;
            TButtonCategory ButtonCategory;
            int Cntr;
            int StartIndex = GetIndexOfFirstCategory();
            if (BackgroundGradientColor == TColor.clNone)
            {
                Canvas.Brush.Color = Color;
                Canvas.FillRect(ClientRect);
            }
            else
            {
                GraphUtil.GradientFillCanvas(Canvas, Color, BackgroundGradientColor, ClientRect, BackgroundGradientDirection);
            }
            if ((StartIndex > -1 && StartIndex < FButtonCategories.Count))
            {
                IX = FButtonCategories[StartIndex].FStart - GetScrollOffset();
                int Height;
                if (FButtonFlow == TCatButtonFlow.cbfVertical)
                {
                    Height = ClientHeight;
                }
                else
                {
                    Height = ClientWidth;
                }
                for (Cntr = StartIndex; Cntr <= FButtonCategories.Count - 1; Cntr++)
                {
                    ButtonCategory = FButtonCategories[Cntr];
                    DrawCategory(ButtonCategory, Canvas, IX);
                    IX = IX + ButtonCategory.FEnd - ButtonCategory.FStart;
                    if ((IX > Height))
                    {
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the layout and scroll bar. Without a handle, or before CalcBufferSizes has set
        /// FGutterSize, it returns early, which also avoids dividing by zero below. When the total
        /// extent exceeds the visible extent, the scroll range is measured in gutter units;
        /// otherwise scrolling resets to 0 and the bar is hidden.
        /// </summary>
        protected internal override void Resize()
        {
            base.Resize();
            int Temp = default(int);
            int YPos;
            tagSCROLLINFO ScrollInfo = default(tagSCROLLINFO);
            if ((!HandleAllocated() || FGutterSize == 0))
            {
                return;
            }
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Temp = CalcCategories(this);
                YPos = ClientHeight;
            }
            else
            {
                Temp = CalcCategoriesH(this);
                YPos = ClientWidth;
            }
            if ((Temp > YPos))
            {
                // The native bar gets range 0..total / gutter and a page of the visible units,
                // while FScrollBarMax becomes that maximum minus the page plus one, the last
                // reachable position. Example: total 500, client 200, gutter 14: maximum 35, page
                // 14, FScrollBarMax 22.
                FScrollBarMax = Temp / FGutterSize;
                ScrollInfo.nMax = FScrollBarMax;
                YPos = YPos / FGutterSize;
                if (FScrollBarMax > YPos)
                {
                    FPageAmount = YPos;
                }
                else
                {
                    FPageAmount = FScrollBarMax;
                }
                FScrollBarMax = FScrollBarMax - FPageAmount + 1;
                // A shrinking range pulls an out-of-range position back to the new maximum.
                if (FScrollBarPos > FScrollBarMax)
                {
                    FScrollBarPos = FScrollBarMax;
                }
                ScrollInfo.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagSCROLLINFO));
                ScrollInfo.fMask = Windows.SIF_RANGE | Windows.SIF_PAGE | Windows.SIF_POS;
                ScrollInfo.nMin = 0;
                ScrollInfo.nPos = FScrollBarPos;
                ScrollInfo.nPage = (uint)FPageAmount;
                Windows.SetScrollInfo(Handle, Units.CategoryButtons.cScrollBarKind[(int)FButtonFlow], ref ScrollInfo, true);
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
        /// Scrolls so a rectangle given in current client coordinates becomes visible along the
        /// flow axis, in whole gutter units rounded up. A rectangle starting before the view
        /// scrolls back by that overhang, never below 0. One starting beyond the view scrolls by
        /// its start when it is larger than the view, otherwise just far enough for its far edge to
        /// reach the view end. One only overhanging at the far edge scrolls by the overhang.
        /// Forward moves are clamped to FScrollBarMax.
        /// </summary>
        protected internal void ScrollRectIntoView(
        [In]
        TRect Rect)
        {
            ScrollAmountState ScrollAmount = default(ScrollAmountState);
            int Top, Bottom, Size;
            if (FButtonFlow == TCatButtonFlow.cbfVertical)
            {
                Top = Rect.Top;
                Bottom = Rect.Bottom;
                Size = ClientHeight;
            }
            else
            {
                Top = Rect.Left;
                Bottom = Rect.Right;
                Size = ClientWidth;
            }
            if (Top < 0)
            {
                CalcScrollAmount(this, ref ScrollAmount, -1 * Top);
                if (FScrollBarPos - ScrollAmount.Amount < 0)
                {
                    ScrollAmount.Amount = FScrollBarPos;
                }
                ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos - ScrollAmount.Amount);
            }
            else if (Top > Size)
            {
                if (Bottom - Top > Size)
                {
                    CalcScrollAmount(this, ref ScrollAmount, Top);
                }
                else
                {
                    CalcScrollAmount(this, ref ScrollAmount, Bottom - Size);
                }
                if (FScrollBarPos + ScrollAmount.Amount > FScrollBarMax)
                {
                    ScrollPosChanged(TScrollCode.scPosition, FScrollBarMax);
                }
                else
                {
                    ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos + ScrollAmount.Amount);
                }
            }
            else if (Bottom > Size)
            {
                // Example: bottom 230 in a 200-pixel view with gutter 14: 30 pixels round up to 3
                // units.
                CalcScrollAmount(this, ref ScrollAmount, Bottom - Size);
                if (FScrollBarPos + ScrollAmount.Amount > FScrollBarMax)
                {
                    ScrollPosChanged(TScrollCode.scPosition, FScrollBarMax);
                }
                else
                {
                    ScrollPosChanged(TScrollCode.scPosition, FScrollBarPos + ScrollAmount.Amount);
                }
            }
        }
        /// <summary>
        /// A double click toggles the collapsed state of a selected category; MouseDown selects a
        /// category when it is pressed outside its buttons.
        /// </summary>
        protected internal override void DblClick()
        {
            base.DblClick();
            if ((FSelectedItem is TButtonCategory))
            {
                ((TButtonCategory)FSelectedItem).Collapsed = !((TButtonCategory)FSelectedItem).Collapsed;
            }
        }
    }
}
