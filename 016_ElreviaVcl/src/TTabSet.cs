/*
 * Draws a row of text tabs along one edge of the control, lets the user select one, and scrolls or
 * shrinks the tabs when they do not all fit. Paint calls SetupTabPositions, which sizes FMemBitmap
 * and runs CalcTabPositions to fill FTabPositions with a start and a size for each laid-out tab,
 * starting at FirstIndex. It also shows the scroller when tabs overflow. One of three painters
 * then draws into FMemBitmap, which is copied onto the canvas in one step. Every layout computes
 * positions along the strip, and DrawLine, PaintEdge, DrawPolyPoints and ItemAtPos swap X and Y
 * for left and right positions. Colour, font, style, height and image changes rebuild the edge
 * images and brush pattern before invalidating, and selection changes go through SetTabIndex,
 * OnChange and FixTabPos.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Tabs")]
    public partial class TTabSet : TCustomControl
    {
        /// <summary>
        /// The standard, owner-draw and soft styles bake SelectedColor into the selected edge
        /// images, so those images are rebuilt before repainting. Assigning the current colour
        /// returns at once and causes no repaint.
        /// </summary>
        internal void SetSelectedColor(TColor Value)
        {
            if (Value != FSelectedColor)
            {
                FSelectedColor = Value;
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Same as SetSelectedColor, but for UnselectedColor, which the unselected edge drawers use
        /// for both fill and pen.
        /// </summary>
        internal void SetUnselectedColor(TColor Value)
        {
            if (Value != FUnselectedColor)
            {
                FUnselectedColor = Value;
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// The brush pattern, and the edge images that a soft top draws in this colour, are rebuilt
        /// from the new colour. The memory canvas brush is reset to solid because painting later
        /// assigns the pattern bitmap to it again.
        /// </summary>
        internal void SetBackgroundColor(TColor Value)
        {
            if (Value != FBackgroundColor)
            {
                FBackgroundColor = Value;
                CreateBrushPattern(FBrushBitmap);
                CreateEdgeParts();
                FMemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
                Invalidate();
            }
        }

        /// <summary>
        /// Only the 8x8 brush pattern depends on dithering, so the edge images are left as they
        /// are. The memory canvas brush is reset for the same reason as in SetBackgroundColor.
        /// </summary>
        internal void SetDitherBackground(bool Value)
        {
            if (Value != FDitherBackground)
            {
                FDitherBackground = Value;
                CreateBrushPattern(FBrushBitmap);
                FMemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
                Invalidate();
            }
        }

        /// <summary>
        /// The scroller is hidden whichever way the flag changes. On the next Paint,
        /// SetupTabPositions shows it again if ScrollerShown reports that AutoScroll is on and
        /// fewer tabs are visible than exist.
        /// </summary>
        internal void SetAutoScroll(bool Value)
        {
            if (Value != FAutoScroll)
            {
                FAutoScroll = Value;
                Scroller.Visible = false;
                Windows.ShowWindow(Scroller.Handle, 0);
                Invalidate();
            }
        }

        /// <summary>
        /// The margin takes effect on the next Paint, where SetupTabPositions starts the first tab
        /// at StartMargin + FEdgeWidth. With the defaults, that is 5 + 9 = 14.
        /// </summary>
        internal void SetStartMargin(int Value)
        {
            if (Value != FStartMargin)
            {
                FStartMargin = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// SetupTabPositions and CalcTabStop subtract EndMargin from the strip length. A default
        /// 185-pixel-wide bottom strip therefore ends its tabs at 180.
        /// </summary>
        internal void SetEndMargin(int Value)
        {
            if (Value != FEndMargin)
            {
                FEndMargin = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Out-of-range values are dropped without an error. With 5 tabs, 0 to 4 are stored, while
        /// -1 or 5 leave FFirstIndex unchanged. With an empty list, no value is accepted at all.
        /// </summary>
        internal void SetFirstIndex(int Value)
        {
            if (Value >= 0 & Value < FTabs.Count)
            {
                FFirstIndex = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Replaces the captions with a copy of Value and selects the first one if there is any.
        /// Callers that need a different selection must set TabIndex afterwards.
        /// </summary>
        internal void SetTabList(TStrings Value)
        {
            FTabs.Assign(Value);
            // The index is forced to -1 first, so that the following TabIndex = 0 counts as a
            // change. That assignment therefore runs through SetTabIndex, including OnChange,
            // Click and FixTabPos, even if 0 was selected before.
            FTabIndex = -1;
            if (FTabs.Count > 0)
            {
                TabIndex = 0;
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// A new style rebuilds the edge images, because CreateEdgeParts adds images only for the
        /// standard, owner-draw and soft styles. It also recomputes FTabHeight, which depends on
        /// whether the style is owner-draw.
        /// </summary>
        internal void SetTabStyle(TTabSetTabStyle Value)
        {
            if (Value != FStyle)
            {
                FStyle = Value;
                // Switching to soft tabs turns SoftTop on. Switching away later leaves SoftTop on
                // until it is cleared explicitly.
                if (FStyle == TTabSetTabStyle.tsSoftTabs)
                    FSoftTop = true;
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Stores the owner-draw height. CreateEdgeParts copies it into FTabHeight only in the
        /// tsOwnerDraw style; other styles keep the height derived from the font and images.
        /// </summary>
        internal void SetTabHeight(int Value)
        {
            if (Value != FOwnerDrawHeight)
            {
                int SaveHeight = FOwnerDrawHeight;
                try
                {
                    FOwnerDrawHeight = Value;
                    CreateEdgeParts();
                    Invalidate();
                }
                catch (System.Exception ex)
                {
                    // The exception is recorded in CurrentException, unwrapped from a
                    // RuntimeWrappedException if needed. The old height is then restored before
                    // rethrowing, so a failed CreateEdgeParts leaves TabHeight at its previous
                    // value.
                    Elrevia.Delphi.Units.System.CurrentException = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                    FOwnerDrawHeight = SaveHeight;
                    throw;
                }
            }
        }

        /// <summary>
        /// On resize without ShrinkToFit, this may move FirstIndex so that the tabs fill the new
        /// width, and it sets FDoFix so that the next layout runs FixTabPos.
        /// </summary>
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            // With zero or one tab, nothing can scroll, so only the repaint is done.
            if ((!FShrinkToFit) & (Tabs.Count > 1))
            {
                int Limit;
                TTabPosition verifyetypesinglevalue2 = FTabPosition;
                if (verifyetypesinglevalue2 == TTabPosition.tpBottom | verifyetypesinglevalue2 == TTabPosition.tpTop)
                {
                    Limit = Width - EndMargin;
                }
                else
                {
                    Limit = Height - EndMargin;
                }
                // Counts the tabs that fit when layout starts from tab 0. For example, a 180-pixel
                // limit, a start at 14, widths 40, 50 and 60, and an edge of 9 gives 2: the third
                // tab would end at 191.
                int num1 = CalcLastVisibleIndex(this, StartMargin + FEdgeWidth, Limit, Canvas, 0);
                if (FTabIndex == Tabs.Count || num1 > FVisibleTabs || num1 == Tabs.Count)
                {
                    // Uses the FirstIndex property, so SetFirstIndex range-checks the result. With
                    // 5 tabs of which 3 fit, FirstIndex becomes 2. When all 5 fit, it becomes 0.
                    // When none fit, 5 - 0 = 5 is out of range and is ignored.
                    FirstIndex = Tabs.Count - num1;
                }
                // The flag is consumed in SetupTabPositions during the next Paint, which then
                // calls FixTabPos and lays the tabs out again.
                FDoFix = true;
            }
            Invalidate();
        }

        /// <summary>
        /// Without a themed parent background, erasing is skipped. Paint copies a bitmap the size
        /// of the client area over everything, so nothing is lost.
        /// </summary>
        [MessageMethod(20)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            if (Themes.ThemeServices().ThemesEnabled & ParentBackground)
            {
                base.WMEraseBkgnd(ref Message);
            }
            else
            {
                Message.Result = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Every dialog-code query gets the same fixed value, whatever key or message is involved.
        /// </summary>
        [MessageMethod(135)]
        public virtual void WMGetDlgCode(ref TWMNoParams Message)
        {
            Message.Result = new IntPtr(4);
        }

        /// <summary>
        /// Finds the first tab whose caption has an accelerator matching the typed character. If no
        /// caption matches, the message goes to the base handler.
        /// </summary>
        [MessageMethod(45062)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            var loopTo = FTabs.Count - 1;
            int i = 0;
            while (i <= loopTo)
            {
                if (Forms.IsAccel(Message.CharCode, FTabs[i]))
                {
                    // A nonzero Result is set for any matching tab, even one that is already
                    // selected. In that case no selection change and no OnChange call happen.
                    Message.Result = new IntPtr(1);
                    if (FTabIndex != i)
                        SetTabIndex(i);
                    return;
                }
                i++;
            }

            base.CMDialogChar(ref Message);
        }

        /// <summary>
        /// The edge images and the brush pattern hold colours fixed when they were built, so both
        /// are rebuilt here. No Invalidate follows in this handler.
        /// </summary>
        [MessageMethod(45092)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            base.CMSysColorChange(ref Message);
            CreateEdgeParts();
            CreateBrushPattern(FBrushBitmap);
            FMemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
        }

        /// <summary>
        /// The canvas font is updated first because CreateEdgeParts and ItemWidth measure text.
        /// CreateEdgeParts then derives FTabHeight from the new text height.
        /// </summary>
        [MessageMethod(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            Canvas.Font = Font;
            CreateEdgeParts();
            Invalidate();
        }

        /// <summary>
        /// Draws one or two of the four prebuilt edge images at a strip position. X runs along the
        /// strip and Y across it; the two are swapped for left and right positions so that callers
        /// never handle orientation.
        /// </summary>
        internal void PaintEdge(int X, int Y, int H, TEdgeType Edge)
        {
            {
                var withBlock = FTabPosition;
                if (withBlock == TTabPosition.tpLeft | withBlock == TTabPosition.tpRight)
                {
                    int XTemp;
                    XTemp = X;
                    X = Y;
                    Y = XTemp;
                }
            }
            // The indices refer to the order in which CreateEdgeParts added the images. Index 0 is
            // the image made in the loop's first step, epSelectedLeft, and the rest follow the
            // enum order that the loop steps through.
            switch (Edge)
            {
                case TEdgeType.etFirstIsSel:
                    {
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 0, true);
                        break;
                    }

                case TEdgeType.etLastIsSel:
                    {
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 2, true);
                        break;
                    }

                case TEdgeType.etFirstNotSel:
                    {
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 1, true);
                        break;
                    }

                case TEdgeType.etLastNotSel:
                    {
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 3, true);
                        break;
                    }

                // A transition between two tabs overlays a right-hand part of the earlier tab and
                // a left-hand part of the later tab at the same spot. That is why these cases draw
                // two images.
                case TEdgeType.etNotSelToSel:
                    {
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 3, true);
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 0, true);
                        break;
                    }

                case TEdgeType.etSelToNotSel:
                    {
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 1, true);
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 2, true);
                        break;
                    }

                case TEdgeType.etNotSelToNotSel:
                    {
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 1, true);
                        FEdgeImageList.Draw(FMemBitmap.Canvas, X, Y, 3, true);
                        break;
                    }

                case TEdgeType.etNone:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds the 8x8 bitmap that DoDefaultPainting uses as the background brush: a plain
        /// fill in FBackgroundColor, optionally dithered.
        /// </summary>
        internal void CreateBrushPattern(TBitmap Bitmap)
        {
            Bitmap.Width = 8;
            Bitmap.Height = 8;
            {
                var withBlock = Bitmap.Canvas;
                withBlock.Brush.Style = TBrushStyle.bsSolid;
                withBlock.Brush.Color = FBackgroundColor;
                withBlock.FillRect(Types.Rect(0, 0, Width, Height));
                if (FDitherBackground)
                {
                    int dwY;
                    int dwX;
                    dwY = 0;
                    do
                    {
                        dwX = 0;
                        do
                        {
                            // Sets each pixel whose X and Y have the same parity to a fixed
                            // colour, which makes a checkerboard on 32 of the 64 pixels: (0,0),
                            // (1,1), (2,0) and so on.
                            if (dwY % 2 == dwX % 2)
                                withBlock[dwX, dwY] = (TColor)0xFFFFFF;
                            dwX++;
                        }
                        while (dwX != 8);
                        dwY++;
                    }
                    while (dwY != 8);
                }
            }
        }

        /// <summary>
        /// Lays tabs out from index First between AStart and AStop into FTabPositions and returns
        /// how many were placed. For example, AStart 14, AStop 180, widths 40, 50 and 60, and edge
        /// 9 give starts 14 and 63. With FullTabs true, the return value is 2, because the third
        /// tab would end at 191. With FullTabs false, it is 3, and the last tab is allowed to stick
        /// out.
        /// </summary>
        internal int CalcTabPositions(int AStart, int AStop, TCanvas Canvas, int First, bool FullTabs)
        {
            int CalcTabPositionsRet = default;
            int Index, StopSize, StartPos, P2, Res, J;
            int last;
            Index = First;

            // Both lists are rebuilt from scratch on every call, so ItemAtPos and ItemRect always
            // reflect the most recent layout.
            FTabPositions.Count = 0;
            FSortedTabPositions.Clear();
            StartPos = AStart;
            // StartPos and Size are stored as 16-bit values, so positions beyond 65535 would wrap.
            // Each step advances by the tab width plus one edge width.
            while ((StartPos < AStop) & (Index < FTabs.Count))
            {
                kt tmpPosition = new kt();
                tmpPosition.StartPos = (ushort)StartPos;
                last = ItemWidth(Index);
                tmpPosition.Size = (ushort)last;
                StartPos = StartPos + tmpPosition.Size + FEdgeWidth;
                // With FullTabs true, a tab that overshoots AStop is not placed and Index is not
                // advanced. StartPos is already past AStop, so the loop ends.
                if (((StartPos <= AStop)) | (!FullTabs))
                {
                    FTabPositions.Add(tmpPosition);
                    Index = Index + 1;
                }

                // Every measured tab goes into the sorted list, including the one that overflowed,
                // because the shrinking pass below needs the widths of all tabs.
                FSortedTabPositions.Add(tmpPosition);
            }

            // ShrinkToFit narrows the widest tabs until every remaining tab fits, instead of
            // leaving the overflow for the scroller.
            if (FShrinkToFit)
            {
                if (Index < FTabs.Count)
                {
                    // Index still points at the tab that overflowed, which the first loop already
                    // added to the sorted list, so the count continues one past it.
                    Index = Index + 1;
                    while (Index < FTabs.Count)
                    {
                        kt tmpPosition2 = new kt();
                        tmpPosition2.StartPos = (ushort)StartPos;
                        last = ItemWidth(Index);
                        tmpPosition2.Size = (ushort)last;
                        StartPos = StartPos + tmpPosition2.Size + FEdgeWidth;
                        FSortedTabPositions.Add(tmpPosition2);
                        last = Index + 1;
                        Index = last;
                    }

                    // StopSize is the total overshoot, meaning how many pixels must be removed
                    // from the tab widths in total.
                    StopSize = StartPos - AStop;
                    // Orders the entries with TabPosCompare from Units.Tabs. The loop below
                    // shrinks the leading run of equal sizes toward the size of the next entry in
                    // that order.
                    FSortedTabPositions.Sort(new TListSortCompare(Units.Tabs.TabPosCompare));
                    // Each pass finds the run of entries at index 0 that share a size and removes
                    // up to the gap to the next size, shared across the run. It stops once
                    // StopSize reaches 0.
                    while ((StopSize > 0) & (FSortedTabPositions.Count > 0))
                    {
                        kt tmpPosition3 = (kt)FSortedTabPositions[0];
                        Res = StopSize;
                        P2 = 1;
                        J = 1;
                        // P2 counts the leading entries of equal size. If every entry has the same
                        // size, Res stays at the full remaining StopSize.
                        while (J < FSortedTabPositions.Count)
                        {
                            kt TestP2 = (kt)FSortedTabPositions[J];
                            if (tmpPosition3.Size != TestP2.Size)
                            {
                                Res = System.Math.Min(tmpPosition3.Size - TestP2.Size, StopSize);
                                break;
                            }

                            P2 = P2 + 1;
                            J = J + 1;
                        }

                        // At least 1 pixel is removed per entry, so the loop always makes
                        // progress. Example: sizes 60, 60 and 40 with StopSize 10 give Res =
                        // min(20, 10) = 10, P2 = 2 and 5 pixels each, so the sizes become 55, 55
                        // and 40 and StopSize becomes 0.
                        last = System.Math.Max(1, Res / P2);
                        J = 0;
                        while (J < P2)
                        {
                            tmpPosition3 = (kt)FSortedTabPositions[J];
                            tmpPosition3.Size = (ushort)((uint)tmpPosition3.Size - (uint)(ushort)last);
                            FSortedTabPositions[J] = tmpPosition3;
                            StopSize = StopSize - last;
                            if (StopSize <= 0)
                                break;
                            J = J + 1;
                        }
                    }

                    // The size now at the front becomes a cap (P2 is reused for it). Every tab is
                    // laid out again with its width limited to that cap; in the example, each tab
                    // gets min(ItemWidth, 55).
                    if (FSortedTabPositions.Count > 0)
                    {
                        kt tmpPosition4 = (kt)FSortedTabPositions[0];
                        P2 = tmpPosition4.Size;
                        FTabPositions.Clear();
                        Index = First;
                        StartPos = AStart;
                        // In this second pass, a tab that would pass AStop is never placed,
                        // whatever FullTabs was.
                        while ((StartPos < AStop) & (Index < FTabs.Count))
                        {
                            kt tmpPosition5 = new kt();
                            tmpPosition5.StartPos = (ushort)StartPos;
                            Res = ItemWidth(Index);
                            last = System.Math.Min(Res, P2);

                            tmpPosition5.Size = (ushort)last;
                            StartPos = StartPos + tmpPosition5.Size + FEdgeWidth;
                            if (StartPos <= AStop)
                            {
                                FTabPositions.Add(tmpPosition5);
                                Index = Index + 1;
                            }
                        }
                    }
                }
            }

            // The count of placed tabs. SetupTabPositions stores it in FVisibleTabs, and the
            // painters and ItemAtPos iterate over that many entries.
            last = Index - First;
            CalcTabPositionsRet = last;
            return CalcTabPositionsRet;
        }

        /// <summary>
        /// Creates the scroller as a child that starts hidden, with an empty range.
        /// SetupTabPositions later positions it, sets Min, Max and Position, and shows it when tabs
        /// overflow.
        /// </summary>
        internal void CreateScroller()
        {
            FScroller = new TScroller(this);
            {
                var withBlock = Scroller;
                withBlock.Parent = this;
                // Matches the Top that SetupTabPositions gives the scroller for top and bottom
                // positions.
                withBlock.Top = 3;
                withBlock.Min = 0;
                withBlock.Max = 0;
                withBlock.Position = 0;
                withBlock.Visible = false;
                // A click on the scroller moves FirstIndex to the scroller's position through
                // ScrollClick.
                withBlock.set_OnClick(new TNotifyEvent(ScrollClick));
            }
        }

        /// <summary>
        /// Both bitmaps must exist before CreateBrushPattern and CreateEdgeParts run, so the
        /// constructor calls this first.
        /// </summary>
        internal void InitBitmaps()
        {
            FMemBitmap = new TBitmap();
            FBrushBitmap = new TBitmap();
        }

        /// <summary>
        /// Frees everything that InitBitmaps and CreateEdgeParts allocated. It is called from
        /// Dispose.
        /// </summary>
        internal void DoneBitmaps()
        {
            FMemBitmap.Free();
            FBrushBitmap.Free();
            FEdgeImageList.Free();
        }

        [SpecialName]
        public bool get_Visible()
        {
            bool result = default;
            result = base.Visible;
            return result;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            bool result = default;
            result = base.stored_Visible();
            return result;
        }

        /// <summary>
        /// Recomputes FTabHeight and rebuilds FEdgeImageList with four masked edge images sized to
        /// the current height, edge width and tab position. Every setter that changes how edges
        /// look calls this before invalidating.
        /// </summary>
        internal void CreateEdgeParts()
        {
            int SaveHeight;
            ks SelectEdgeState = default(ks);
            TCanvas BitmapCanvas;
            TBitmap EdgeBitmap;
            TEdgePart EdgePart;
            int Limit;
            TColor Color;
            TImageList l;
            int ImageWidth, ImageHeight;
            TTabPosition verifyetypesinglevalue;
            // Tab height is measured from text on the memory canvas, so it has to use the
            // control's current font.
            FMemBitmap.Canvas.Font = Font;
            SaveHeight = FTabHeight;
            try
            {
                if (FStyle == TTabSetTabStyle.tsOwnerDraw)
                {
                    FTabHeight = FOwnerDrawHeight;
                }
                else
                {
                    // For example, a text height of 13 gives FTabHeight 17. With a 16-pixel-high
                    // image list, it is raised to 20.
                    FTabHeight = FMemBitmap.Canvas.TextHeight("T") + 4;
                    if (FImages != null)
                    {
                        if (FTabHeight < FImages.Height + 4)
                        {
                            FTabHeight = FImages.Height + 4;
                        }
                    }
                }

                // Limit is the last row inside the tab height. With a height of 17 it is 16, and
                // it is used as the far end of the slanted edges.
                Limit = FTabHeight - 1;
                verifyetypesinglevalue = FTabPosition;
                // Along the strip, an edge image is FEdgeWidth wide and FTabHeight deep. For left
                // and right positions, the two sizes are swapped.
                if (verifyetypesinglevalue == TTabPosition.tpBottom | verifyetypesinglevalue == TTabPosition.tpTop)
                {
                    ImageWidth = FEdgeWidth;
                    ImageHeight = FTabHeight;
                }
                else
                {
                    ImageWidth = FTabHeight;
                    ImageHeight = FEdgeWidth;
                }
                // The new list is created before the old one is freed. If creation fails, the
                // catch block restores FTabHeight and the old list stays in place.
                l = new TImageList(ImageWidth, ImageHeight, default(TCustomImageList.aef));
            }
            catch (System.Exception ex)
            {
                Elrevia.Delphi.Units.System.CurrentException = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                FTabHeight = SaveHeight;
                throw;
            }

            {
                // The previous image list is freed only after its replacement exists.
                // FEdgeImageList then refers to the new, still empty list.
                var withBlock = FEdgeImageList;
                withBlock.Free();
            }

            {
                FEdgeImageList = l;
                // The modern and popout styles never call PaintEdge, so for them the list stays
                // empty.
                if (FStyle == TTabSetTabStyle.tsStandard | FStyle == TTabSetTabStyle.tsOwnerDraw | FStyle == TTabSetTabStyle.tsSoftTabs)
                {
                    EdgeBitmap = new TBitmap();
                    try
                    {
                        EdgeBitmap.Width = ImageWidth;
                        EdgeBitmap.Height = ImageHeight;
                        // Every part is first filled with this colour, and AddMasked below treats
                        // that same colour as transparent. Only the pixels the edge drawers paint
                        // show up later.
                        Color = (TColor)0x008080;
                        verifyetypesinglevalue = FTabPosition;
                        // For bottom and right positions, Y starts at row 0, next to the anchor
                        // line, and steps toward Limit. For top and left positions, it starts at
                        // Limit and steps toward 0. The edge drawers work only with Y, YMod and
                        // YEnd, so one drawing routine serves both directions.
                        if (verifyetypesinglevalue == TTabPosition.tpBottom | verifyetypesinglevalue == TTabPosition.tpRight)
                        {
                            SelectEdgeState.Y = 0;
                            SelectEdgeState.YMod = 1;
                            SelectEdgeState.YEnd = Limit;
                        }
                        else
                        {
                            SelectEdgeState.Y = Limit;
                            SelectEdgeState.YMod = -1;
                            SelectEdgeState.YEnd = 0;
                        }

                        EdgePart = TEdgePart.epSelectedLeft;
                        // Produces four images in enum order, starting at epSelectedLeft. Their
                        // positions in the list are the indices PaintEdge uses.
                        do
                        {
                            BitmapCanvas = EdgeBitmap.Canvas;
                            BitmapCanvas.Brush.Color = Color;
                            BitmapCanvas.Brush.Style = TBrushStyle.bsSolid;
                            BitmapCanvas.FillRect(Types.Rect(0, 0, ImageWidth, ImageHeight));

                            switch (EdgePart)
                            {
                                case TEdgePart.epSelectedLeft:
                                    {
                                        DrawSelectedLeftEdge(ref SelectEdgeState, this, EdgeBitmap.Canvas);
                                        break;
                                    }

                                case TEdgePart.epUnselectedLeft:
                                    {
                                        DrawUnselectedLeftEdge(ref SelectEdgeState, this, EdgeBitmap.Canvas);
                                        break;
                                    }

                                case TEdgePart.epSelectedRight:
                                    {
                                        DrawSelectedRightEdge(ref SelectEdgeState, this, EdgeBitmap.Canvas);
                                        break;
                                    }

                                case TEdgePart.epUnselectedRight:
                                    {
                                        DrawUnselectedRightEdge(ref SelectEdgeState, this, EdgeBitmap.Canvas);
                                        break;
                                    }
                            }

                            // Adds the drawn part with the fill colour as its mask, so unpainted
                            // corners let the tab background show through.
                            FEdgeImageList.AddMasked(EdgeBitmap, Color);
                            EdgePart = (TEdgePart)((int)EdgePart + 1);
                        }
                        while (EdgePart != TEdgePart.epSelectedLeft + 4);
                    }
                    finally
                    {
                        EdgeBitmap.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Without ShrinkToFit, this moves FFirstIndex so that the selected tab lies inside the
        /// visible range. SetTabIndex and SetupTabPositions (when FDoFix is set) call it.
        /// </summary>
        internal void FixTabPos()
        {
            int TestPos;
            if ((!FShrinkToFit) & Tabs.Count > 0)
            {
                // If not every tab fits, the layout is refreshed so that FVisibleTabs matches the
                // current FirstIndex before the last visible index is computed.
                if (FVisibleTabs < Tabs.Count)
                    SetupTabPositions();
                // The index of the last visible tab. Example: FFirstIndex 2 and 3 visible tabs
                // give 4.
                TestPos = FFirstIndex + FVisibleTabs - 1;
                if (TestPos > 0 && FTabIndex >= TestPos)
                {
                    // If the selection is at or past the last visible tab, the first index is
                    // recomputed so that the selected tab is the last one that fits between
                    // CalcTabStop and StartMargin.
                    FFirstIndex = CalcFirstVisibleIndex(this, CalcTabStop(this), StartMargin, Canvas, FTabIndex);
                    TestPos = FFirstIndex + FVisibleTabs - 1;
                    // If the recomputed range still ends before the selected tab, the range moves
                    // one more step.
                    if (FTabIndex > TestPos)
                        FFirstIndex = FFirstIndex + 1;
                }
                else if (FTabIndex >= 0 && FTabIndex < FFirstIndex)
                {
                    // A selection before the visible range becomes the first visible tab.
                    FFirstIndex = FTabIndex;
                }
            }
        }

        /// <summary>
        /// The scroller's position is an index into Tabs. The property setter range-checks it
        /// against the tab count.
        /// </summary>
        internal void ScrollClick(object Sender)
        {
            FirstIndex = (Sender as TScroller).Position;
        }

        /// <summary>
        /// SoftTop changes how the unselected and selected edge parts are drawn, so the edge images
        /// are rebuilt.
        /// </summary>
        internal void SetSoftTop(bool Value)
        {
            if (Value != SoftTop)
            {
                FSoftTop = Value;
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Moves the change subscription from the old image list to the new one, so that changes to
        /// the new list trigger a repaint through ImageListChange.
        /// </summary>
        internal void SetImages(TCustomImageList Value)
        {
            if (!Equals(Images, Value))
            {
                if (Images != null)
                    Images.UnRegisterChanges(FImageChangeLink);
                FImages = Value;
                if (Images != null)
                {
                    Images.RegisterChanges(FImageChangeLink);
                    // FreeNotification makes Notification run when the image list is destroyed.
                    // Notification then clears Images, which unregisters the change link.
                    Images.FreeNotification(this);
                }

                // FTabHeight grows to image height + 4 when images are taller than text, so the
                // edge images must be rebuilt.
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// The room the scroller takes along the strip: its extent in that direction plus 4.
        /// SetupTabPositions and CalcTabStop subtract it from the usable length.
        /// </summary>
        internal int ScrollerSize()
        {
            int ScrollerSizeRet = default;
            TTabPosition verifyetypesinglevalue;
            verifyetypesinglevalue = FTabPosition;
            if (verifyetypesinglevalue == TTabPosition.tpBottom | verifyetypesinglevalue == TTabPosition.tpTop)
            {
                ScrollerSizeRet = Scroller.Width + 4;
            }
            else
            {
                ScrollerSizeRet = Scroller.Height + 4;
            }

            return ScrollerSizeRet;
        }

        internal void SetShrinkToFit(bool Value)
        {
            if (FShrinkToFit != Value)
            {
                FShrinkToFit = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// A new position rotates the font on both canvases and sets the scroller's orientation. It
        /// also rebuilds the edge images, whose width and height swap between horizontal and
        /// vertical positions.
        /// </summary>
        internal void SetTabPosition(TTabPosition Value)
        {
            if (FTabPosition != Value)
            {
                FTabPosition = Value;
                SetFontOrientation(Canvas);
                SetFontOrientation(FMemBitmap.Canvas);
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        Scroller.ScrollOrientation = TScrollOrientation.soLeftRight;
                        break;
                    default:
                        Scroller.ScrollOrientation = TScrollOrientation.soUpDown;
                        break;
                }

                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Right and left positions rotate the font in opposite directions, and top and bottom use
        /// no rotation. ItemWidth and SetupTabPositions call this before measuring or drawing text.
        /// </summary>
        internal void SetFontOrientation(TCanvas ACanvas)
        {
            switch (FTabPosition)
            {
                case TTabPosition.tpRight:
                    {
                        ACanvas.Font.Orientation = 2700;
                        break;
                    }

                case TTabPosition.tpLeft:
                    {
                        ACanvas.Font.Orientation = 900;
                        break;
                    }

                default:
                    {
                        ACanvas.Font.Orientation = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Callers pass coordinates along and across the strip. For left and right positions, both
        /// points are transposed, so DrawLine(0, 5, 100, 5) draws from (5, 0) to (5, 100).
        /// </summary>
        internal void DrawLine(TCanvas Canvas, int FromX, int FromY, int ToX, int ToY)
        {
            int N;
            {
                var withBlock = FTabPosition;
                if (withBlock == TTabPosition.tpLeft | withBlock == TTabPosition.tpRight)
                {
                    N = FromX;
                    FromX = FromY;
                    FromY = N;
                    N = ToX;
                    ToX = ToY;
                    ToY = N;
                }
            }
            Canvas.MoveTo(FromX, FromY);
            Canvas.LineTo(ToX, ToY);
        }

        /// <summary>
        /// Repaints only. Tab height and edge images are rebuilt only when Images itself is
        /// replaced.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            Invalidate();
        }

        /// <summary>
        /// Paints the standard, owner-draw and soft-tab styles into FMemBitmap. It fills the
        /// background, draws the anchor lines, then for each laid-out tab draws the leading edge
        /// image, the body, the optional trailing edge and the border lines.
        /// </summary>
        internal void DoDefaultPainting()
        {
            bool IsSelected;
            int TestPos, TabMarker, YPos1, YPos2;
            int I;
            bool IsFirstSelected, IsLastSelected, IsLastSelectedPrev;
            kt TabPosition;
            TEdgeType EdgeType, ESEdge;
            TRect TheRect;
            int KH;
            string TheStr;
            int ImageIndex, LimitW;
            {
                var withBlock = FTabPosition;
                if (withBlock == TTabPosition.tpBottom | withBlock == TTabPosition.tpRight)
                {
                    I = 0;
                    YPos1 = 0;
                    YPos2 = FTabHeight - 0;
                    TabMarker = 1;
                }
                else if (FTabPosition == TTabPosition.tpTop)
                {
                    I = ClientHeight - FTabHeight;
                    YPos1 = ClientHeight - 1;
                    TabMarker = -1;
                    YPos2 = I - 1;
                }
                else
                {
                    I = ClientWidth - FTabHeight;
                    YPos1 = ClientWidth - 1;
                    TabMarker = -1;
                    YPos2 = I - 1;
                }
            }
            {
                // LimitW is the length of the strip in memory-bitmap pixels, so the anchor lines
                // span its whole length.
                var withBlock1 = FTabPosition;
                if (withBlock1 == TTabPosition.tpTop | withBlock1 == TTabPosition.tpBottom)
                {
                    LimitW = FMemBitmap.Width;
                }
                else
                {
                    LimitW = FMemBitmap.Height;
                }
            }
            {
                var withBlock2 = FMemBitmap.Canvas;
                // Fills use the pattern bitmap from CreateBrushPattern. Setters reset the brush
                // style to solid, and this assignment brings the pattern back.
                withBlock2.Brush.Bitmap = FBrushBitmap;
                if (Themes.ThemeServices().ThemesEnabled & ParentBackground)
                {
                    // With themes and a parent background, the erase message number that
                    // WMEraseBkgnd handles is sent with the memory canvas handle, so the parent's
                    // background is painted into the bitmap.
                    Perform(20, FMemBitmap.Canvas.Handle, IntPtr.Zero);
                }
                else
                {
                    withBlock2.FillRect(Types.Rect(0, 0, FMemBitmap.Width, FMemBitmap.Height));
                }

                withBlock2.Pen.Width = 1;
                withBlock2.Pen.Color = (TColor)(-16777200);
                DrawLine(FMemBitmap.Canvas, 0, YPos1, LimitW + 1, YPos1);
                // Without SoftTop, a second line is drawn one pixel toward the tabs.
                if (!FSoftTop)
                {
                    withBlock2.Pen.Color = (TColor)(-16777210);
                    DrawLine(FMemBitmap.Canvas, 0, YPos1 + TabMarker, LimitW + 1, YPos1 + TabMarker);
                }

                // The width of "X..." is the smallest text area in which an ellipsis is still
                // readable. Narrower tabs show text only when the whole caption fits.
                KH = withBlock2.TextWidth("X...");
                var loopTo = FTabPositions.Count - 1;
                TestPos = 0;
                while (TestPos <= loopTo)
                {
                    TabPosition = (kt)FTabPositions[TestPos];
                    // Each tab widens by 1 and shifts by its position minus 1. The ushort wrap
                    // turns -1 into a subtraction, so starts 14, 63 and 122 at positions 0, 1 and
                    // 2 become 13, 63 and 123.
                    TabPosition.Size = (ushort)(TabPosition.Size + 1U);
                    TabPosition.StartPos = (ushort)((uint)TabPosition.StartPos + (uint)((ushort)(TestPos - 1)));
                    // IsFirstSelected means the first laid-out position, IsLastSelected means this
                    // tab is the selected one, IsSelected means the last visible position, and
                    // IsLastSelectedPrev means the previous tab is the selected one.
                    IsFirstSelected = TestPos == 0;
                    IsLastSelected = TestPos + FirstIndex == TabIndex;
                    IsSelected = TestPos == VisibleTabs - 1;
                    IsLastSelectedPrev = TestPos + FirstIndex - 1 == TabIndex;
                    EdgeType = TEdgeType.etNone;
                    // Only the last visible position gets a trailing edge image, chosen by whether
                    // that tab is the selected one.
                    if (IsSelected)
                    {
                        if (IsLastSelected)
                        {
                            EdgeType = TEdgeType.etLastIsSel;
                        }
                        else
                        {
                            EdgeType = TEdgeType.etLastNotSel;
                        }
                    }

                    // Chooses the leading edge from the state of this tab and the previous one.
                    // The first position uses the First variants; later positions use a transition
                    // from the previous tab's state to this one's.
                    if (IsFirstSelected)
                    {
                        if (IsLastSelected)
                        {
                            ESEdge = TEdgeType.etFirstIsSel;
                        }
                        else
                        {
                            ESEdge = TEdgeType.etFirstNotSel;
                        }
                    }
                    else if (IsLastSelectedPrev)
                    {
                        ESEdge = TEdgeType.etSelToNotSel;
                    }
                    else if (IsLastSelected)
                    {
                        ESEdge = TEdgeType.etNotSelToSel;
                    }
                    else
                    {
                        ESEdge = TEdgeType.etNotSelToNotSel;
                    }

                    if (!(ESEdge == TEdgeType.etNone))
                    {
                        // The leading edge occupies the FEdgeWidth pixels just before the tab's
                        // start, which is the gap CalcTabPositions leaves between tabs.
                        PaintEdge(TabPosition.StartPos - FEdgeWidth, I, FTabHeight - 1, ESEdge);
                    }

                    // The body spans the tab's extent along the strip and FTabHeight across it
                    // starting at I, transposed for side positions.
                    if (FTabPosition == TTabPosition.tpTop | FTabPosition == TTabPosition.tpBottom)
                    {
                        TheRect = Types.Rect(TabPosition.StartPos, I, TabPosition.StartPos + TabPosition.Size, I + FTabHeight);
                    }
                    else
                    {
                        TheRect = Types.Rect(I, TabPosition.StartPos, I + FTabHeight, TabPosition.StartPos + TabPosition.Size);
                    }

                    if (IsLastSelected)
                    {
                        FMemBitmap.Canvas.Brush.Color = SelectedColor;
                    }
                    else
                    {
                        FMemBitmap.Canvas.Brush.Color = UnselectedColor;
                    }

                    // The fill also covers the anchor lines drawn earlier within the body. For
                    // unselected tabs they are redrawn below, but not for the selected tab.
                    FMemBitmap.Canvas.FillRect(TheRect);
                    // Owner-draw tabs get the absolute tab index (position plus FirstIndex) and
                    // the filled rectangle. No text or image is drawn for them here.
                    if (FStyle == TTabSetTabStyle.tsOwnerDraw)
                    {
                        DrawTab(FMemBitmap.Canvas, TheRect, TestPos + FirstIndex, IsLastSelected);
                    }
                    else
                    {
                        {
                            var withBlock3 = FMemBitmap.Canvas;
                            {
                                var withBlock4 = FTabPosition;
                                // For side positions, the rectangle is rebuilt to hold rotated
                                // text. On the right, it starts one text height plus one pixel in.
                                // On the left, its origin moves to the tab's far end (Top + Size).
                                if (withBlock4 == TTabPosition.tpTop | withBlock4 == TTabPosition.tpBottom)
                                {
                                    TheRect.Top = TheRect.Top + 2;
                                    TheRect.Left = TheRect.Left + 1;
                                    TheRect.Right = TheRect.Right + 1;
                                }
                                else
                                {
                                    if (FTabPosition == TTabPosition.tpRight)
                                    {
                                        TheRect.Left = TheRect.Left + (1 + withBlock3.TextHeight("X"));
                                    }
                                    else
                                    {
                                        TheRect.Left = TheRect.Left + 2;
                                        TheRect.Top = TheRect.Top + TabPosition.Size;
                                    }

                                    TheRect.Right = TheRect.Left + TabPosition.Size;
                                    TheRect.Bottom = TheRect.Top + FTabHeight;
                                }
                            }

                            if (FImages != null)
                            {
                                // GetImageIndex defaults to the tab's own index. An index outside
                                // 0 to Count - 1 draws no image and leaves the text rectangle as
                                // it is.
                                ImageIndex = GetImageIndex(TestPos + FirstIndex);
                                if (ImageIndex > -1 && ImageIndex < FImages.Count)
                                {
                                    {
                                        var withBlock5 = FTabPosition;
                                        if (withBlock5 == TTabPosition.tpTop | withBlock5 == TTabPosition.tpBottom)
                                        {
                                            FImages.Draw(FMemBitmap.Canvas, TheRect.Left, TheRect.Top, ImageIndex, true);
                                            TheRect.Left = TheRect.Left + 2 + FImages.Width;
                                            TheRect.Top = TheRect.Top + 2;
                                        }
                                        else if (FTabPosition == TTabPosition.tpRight)
                                        {
                                            FImages.Draw(FMemBitmap.Canvas, TheRect.Left - withBlock3.TextHeight("X"), TheRect.Top, ImageIndex, true);
                                            TheRect.Top = TheRect.Top + 2 + FImages.Height;
                                            TheRect.Right = TheRect.Right - FImages.Height;
                                            TheRect.Left = TheRect.Left + 2;
                                        }
                                        else
                                        {
                                            FImages.Draw(FMemBitmap.Canvas, TheRect.Left, TheRect.Top - FImages.Height, ImageIndex, true);
                                            TheRect.Top = TheRect.Top - 2 - FImages.Height;
                                            TheRect.Right = TheRect.Right - FImages.Height;
                                            TheRect.Left = TheRect.Left + 2;
                                        }
                                    }
                                }
                            }

                            TheStr = Tabs[TestPos + FirstIndex];
                            // Text is drawn if the area is at least as wide as "X..." or the
                            // caption fits whole. Example: with KH 20 in a 15-pixel area, "Ab" (12
                            // pixels) is drawn, while a 40-pixel caption is skipped instead of
                            // being cut to a lone ellipsis.
                            if (TheRect.Right - TheRect.Left >= KH | withBlock3.TextWidth(TheStr) <= TheRect.Right - TheRect.Left)
                            {
                                withBlock3.TextRect(ref TheRect, ref TheStr, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
                            }
                        }
                    }

                    if (!(EdgeType == TEdgeType.etNone))
                    {
                        // The trailing edge sits right after the widened body, at StartPos + Size.
                        PaintEdge(TabPosition.StartPos + TabPosition.Size, I, FTabHeight - 1, EdgeType);
                    }

                    {
                        var withBlock6 = FMemBitmap.Canvas;
                        if (FStyle == TTabSetTabStyle.tsSoftTabs)
                        {
                            withBlock6.Pen.Color = (TColor)(-16777200);
                        }
                        else
                        {
                            withBlock6.Pen.Color = (TColor)(-16777210);
                        }

                        // Draws the line along the tab's outer side, at row YPos2 - TabMarker.
                        // With the top example, that is row 4.
                        DrawLine(FMemBitmap.Canvas, TabPosition.StartPos, YPos2 - TabMarker, TabPosition.StartPos + TabPosition.Size, YPos2 - TabMarker);
                        // For unselected tabs, the anchor lines that the body fill covered are
                        // redrawn one pixel longer. The selected tab keeps them covered, so it
                        // joins the anchor edge without a line.
                        if (!IsLastSelected)
                        {
                            if (SoftTop)
                            {
                                withBlock6.Pen.Color = BackgroundColor;
                            }
                            else
                            {
                                withBlock6.Pen.Color = (TColor)(-16777210);
                            }

                            DrawLine(FMemBitmap.Canvas, TabPosition.StartPos, YPos1 + TabMarker, TabPosition.StartPos + TabPosition.Size, YPos1 + TabMarker);
                            withBlock6.Pen.Color = (TColor)(-16777200);
                            DrawLine(FMemBitmap.Canvas, TabPosition.StartPos, YPos1, TabPosition.StartPos + TabPosition.Size + 1, YPos1);
                        }
                    }

                    TestPos++;
                }
            }
        }

        /// <summary>
        /// Paints the modern style. It fills a lighter background with a border, draws two anchor
        /// lines, frames and fills only the selected tab, and draws short separators between
        /// unselected tabs. It then draws images and text for every laid-out tab.
        /// </summary>
        internal void DoModernPainting()
        {
            int YPos, TestPos, EdgeOffset;
            TCanvas FmemCanvas;
            kt TabPosition;
            bool IsSelected, IsLastSelected;
            TRect TheRect;
            int KH;
            string TheStr;
            int LineY;
            int LimitW;
            int ImageIndex;
            bool ShowImages;
            TColor BackColor;

            {
                // YPos is where tabs start across the strip, with a 2-pixel inset. LineY is the
                // anchor line just outside them: 1 for bottom and right, or the client extent
                // minus 2 for top and left.
                var withBlock = FTabPosition;
                if (withBlock == TTabPosition.tpBottom | withBlock == TTabPosition.tpRight)
                {
                    YPos = 2;
                    LineY = 1;
                }
                else if (FTabPosition == TTabPosition.tpTop)
                {
                    YPos = ClientHeight - FTabHeight - 2;
                    LineY = ClientHeight - 2;
                }
                else
                {
                    YPos = ClientWidth - FTabHeight - 2;
                    LineY = ClientWidth - 2;
                }
            }
            {
                var withBlock1 = FTabPosition;
                if (withBlock1 == TTabPosition.tpBottom | withBlock1 == TTabPosition.tpTop)
                {
                    LimitW = FMemBitmap.Width;
                }
                else
                {
                    LimitW = FMemBitmap.Height;
                }
            }
            {
                var withBlock2 = FMemBitmap.Canvas;
                // The background is a highlighted form of BackgroundColor. Rectangle fills the
                // whole bitmap with it and outlines the border in BackgroundColor.
                BackColor = GraphUtil.GetHighLightColor(FBackgroundColor, 19);
                withBlock2.Brush.Color = BackColor;
                withBlock2.Pen.Width = 1;
                withBlock2.Pen.Color = BackgroundColor;
                TheRect = Types.Rect(0, 0, FMemBitmap.Width, FMemBitmap.Height);
                withBlock2.Rectangle(TheRect);
                DrawLine(FMemBitmap.Canvas, 0, LineY, LimitW, LineY);
                {
                    var withBlock3 = FTabPosition;
                    if (withBlock3 == TTabPosition.tpBottom | withBlock3 == TTabPosition.tpRight)
                    {
                        // LineY moves one pixel toward the tabs in both directions, so the second
                        // line in a fixed pen lies between the first line and the tabs.
                        LineY = LineY + 1;
                    }
                    else
                    {
                        LineY = LineY - 1;
                    }
                }

                withBlock2.Pen.Color = (TColor)(-16777210);
                DrawLine(FMemBitmap.Canvas, 0, LineY, LimitW, LineY);
                KH = withBlock2.TextWidth("X...");
                // Half the edge width (9 / 2 = 4) is added on each side of a selected tab, so its
                // frame reaches into the gaps next to it.
                EdgeOffset = FEdgeWidth / 2;
                var loopTo = FTabPositions.Count - 1;
                TestPos = 0;
                while (TestPos <= loopTo)
                {
                    TabPosition = (kt)FTabPositions[TestPos];
                    // IsSelected marks the selected tab. IsLastSelected marks the tab directly
                    // before it, which gets no separator, so no line touches the selected frame.
                    IsSelected = TestPos + FirstIndex == TabIndex;
                    IsLastSelected = TestPos + FirstIndex + 1 == TabIndex;

                    if (IsSelected)
                    {
                        {
                            FMemBitmap.Canvas.Pen.Color = (TColor)(-16777210);
                            // Two vertical lines form the left side of the frame: a fixed-colour
                            // line and a highlighted SelectedColor line inside it, EdgeOffset
                            // before the tab's start.
                            DrawLine(FMemBitmap.Canvas, TabPosition.StartPos - EdgeOffset + 1, YPos, TabPosition.StartPos - EdgeOffset + 1, YPos + FTabHeight);
                            FMemBitmap.Canvas.Pen.Color = GraphUtil.GetHighLightColor(SelectedColor, 19);
                            DrawLine(FMemBitmap.Canvas, TabPosition.StartPos - EdgeOffset + 2, YPos, TabPosition.StartPos - EdgeOffset + 2, YPos + FTabHeight);
                            FMemBitmap.Canvas.Pen.Color = (TColor)(-16777210);
                            {
                                var withBlock4 = FTabPosition;
                                // The frame's closing line lies on the side away from the anchor
                                // line: row YPos + FTabHeight - 1 for bottom and right, row YPos
                                // for top and left.
                                if (withBlock4 == TTabPosition.tpBottom | withBlock4 == TTabPosition.tpRight)
                                {
                                    DrawLine(FMemBitmap.Canvas, TabPosition.StartPos + 1 - EdgeOffset, YPos + FTabHeight - 1, TabPosition.StartPos + TabPosition.Size + 1 + EdgeOffset, YPos + FTabHeight - 1);
                                }
                                else
                                {
                                    DrawLine(FMemBitmap.Canvas, TabPosition.StartPos + 1 - EdgeOffset + 1, YPos, TabPosition.StartPos + TabPosition.Size + 1 + EdgeOffset, YPos);
                                }
                            }

                            DrawLine(FMemBitmap.Canvas, TabPosition.StartPos + TabPosition.Size + EdgeOffset, YPos, TabPosition.StartPos + TabPosition.Size + EdgeOffset, YPos + FTabHeight - 1);
                            FMemBitmap.Canvas.Brush.Color = SelectedColor;
                            {
                                var withBlock5 = FTabPosition;
                                if (withBlock5 == TTabPosition.tpTop | withBlock5 == TTabPosition.tpBottom)
                                {
                                    TheRect = Types.Rect(TabPosition.StartPos + 2 - EdgeOffset, YPos, TabPosition.StartPos + TabPosition.Size + EdgeOffset, YPos + FTabHeight - 1);
                                }
                                else
                                {
                                    TheRect = Types.Rect(YPos, TabPosition.StartPos + 2 - EdgeOffset, YPos + FTabHeight - 1, TabPosition.StartPos + TabPosition.Size + EdgeOffset);
                                }
                            }

                            {
                                var withBlock6 = FTabPosition;
                                // The fill rectangle moves by one pixel differently per position,
                                // so it stays inside the lines just drawn without covering them.
                                if (withBlock6 == TTabPosition.tpTop)
                                {
                                    TheRect.Left = TheRect.Left + 1;
                                    TheRect.Top = TheRect.Top + 1;
                                    TheRect.Bottom = TheRect.Bottom + 1;
                                }
                                else if (withBlock6 == TTabPosition.tpLeft)
                                {
                                    TheRect.Left = TheRect.Left + 1;
                                    TheRect.Top = TheRect.Top + 1;
                                    TheRect.Right = TheRect.Right + 1;
                                }
                                else if (withBlock6 == TTabPosition.tpRight)
                                {
                                    TheRect.Top = TheRect.Top + 1;
                                }
                                else
                                {
                                    TheRect.Left = TheRect.Left + 1;
                                }
                            }

                            FMemBitmap.Canvas.FillRect(TheRect);
                        }
                    }
                    else if (!IsLastSelected)
                    {
                        // The separator sits in the gap after the tab. It is inset 3 pixels from
                        // one end of the tab and 3 from the other, so it is shorter than the tab
                        // height.
                        FMemBitmap.Canvas.Pen.Color = (TColor)(-16777200);
                        DrawLine(FMemBitmap.Canvas, TabPosition.StartPos + TabPosition.Size + EdgeOffset, YPos + 3, TabPosition.StartPos + TabPosition.Size + EdgeOffset, YPos + FTabHeight - 1 - 2);
                    }

                    if (FTabPosition == TTabPosition.tpTop | FTabPosition == TTabPosition.tpBottom)
                    {
                        TheRect = Types.Rect(TabPosition.StartPos, YPos, TabPosition.StartPos + TabPosition.Size, YPos + FTabHeight);
                    }
                    else
                    {
                        TheRect = Types.Rect(YPos, TabPosition.StartPos, YPos + FTabHeight, TabPosition.StartPos + TabPosition.Size);
                    }

                    {
                        FmemCanvas = FMemBitmap.Canvas;
                        // With a clear brush, text and images go over the selected fill or the
                        // background without repainting their boxes.
                        FmemCanvas.Brush.Style = TBrushStyle.bsClear;
                        {
                            var withBlock7 = FTabPosition;
                            if (withBlock7 == TTabPosition.tpTop | withBlock7 == TTabPosition.tpBottom)
                            {
                                TheRect.Top = TheRect.Top + 2;
                                TheRect.Left = TheRect.Left + 1;
                                TheRect.Right = TheRect.Right + 1;
                            }
                            else
                            {
                                if (FTabPosition == TTabPosition.tpRight)
                                {
                                    TheRect.Left = TheRect.Left + (1 + FmemCanvas.TextHeight("X"));
                                }
                                else
                                {
                                    TheRect.Left = TheRect.Left + 2;
                                    TheRect.Top = TheRect.Top + TabPosition.Size;
                                }

                                TheRect.Right = TheRect.Left + TabPosition.Size + 2;
                                TheRect.Bottom = TheRect.Top + FTabHeight;
                            }
                        }

                        if (FImages != null)
                        {
                            ImageIndex = GetImageIndex(TestPos + FirstIndex);
                            if (ImageIndex > -1 && ImageIndex < FImages.Count)
                            {
                                ShowImages = true;
                            }
                            else
                            {
                                ShowImages = false;
                            }

                            {
                                var withBlock8 = FTabPosition;
                                if (withBlock8 == TTabPosition.tpTop | withBlock8 == TTabPosition.tpBottom)
                                {
                                    // An image is drawn only if it leaves room to the right of it.
                                    // Otherwise the text gets the whole width.
                                    if (ShowImages && TheRect.Left + 2 + FImages.Width < TheRect.Right)
                                    {
                                        FImages.Draw(FMemBitmap.Canvas, TheRect.Left, TheRect.Top, ImageIndex, true);
                                        TheRect.Left = TheRect.Left + 2 + FImages.Width;
                                    }

                                    TheRect.Top = TheRect.Top + 2;
                                }
                                else if (FTabPosition == TTabPosition.tpRight)
                                {
                                    if (ShowImages)
                                    {
                                        FImages.Draw(FMemBitmap.Canvas, TheRect.Left - FmemCanvas.TextHeight("X") + 2, TheRect.Top, ImageIndex, true);
                                        TheRect.Top = TheRect.Top + 2 + FImages.Height;
                                        TheRect.Right = TheRect.Right - FImages.Height;
                                    }

                                    TheRect.Left = TheRect.Left + 2;
                                }
                                else
                                {
                                    if (ShowImages)
                                    {
                                        FImages.Draw(FMemBitmap.Canvas, TheRect.Left, TheRect.Top - FImages.Height, ImageIndex, true);
                                        TheRect.Top = TheRect.Top - 2 - FImages.Height;
                                        TheRect.Right = TheRect.Right - FImages.Height;
                                    }

                                    TheRect.Left = TheRect.Left + 2;
                                }
                            }
                        }

                        TheStr = Tabs[TestPos + FirstIndex];
                        // Follows the same rule as DoDefaultPainting: draw only if the area is at
                        // least as wide as "X..." or the caption fits whole.
                        if (TheRect.Right - TheRect.Left >= KH | FmemCanvas.TextWidth(TheStr) <= TheRect.Right - TheRect.Left)
                        {
                            FmemCanvas.TextRect(ref TheRect, ref TheStr, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
                        }
                    }

                    TestPos++;
                }
            }
        }

        /// <summary>
        /// Paints the popout style, where each tab is a separate outlined rectangle filled with
        /// SelectedColor or UnselectedColor, and the selected one sticks out by one extra pixel.
        /// </summary>
        internal void DoPopoutModernPainting()
        {
            int TestPos, EdgeOffset;
            kt TabPosition;
            bool IsSelected;
            int YPos, KH;
            string TheStr;
            int ImageIndex;
            TRect TheRect;
            bool ShowImages;
            int YMod;
            {
                var withBlock = FTabPosition;
                if (withBlock == TTabPosition.tpBottom | withBlock == TTabPosition.tpRight)
                {
                    YPos = 0;
                }
                else if (FTabPosition == TTabPosition.tpTop)
                {
                    YPos = ClientHeight - FTabHeight;
                }
                else
                {
                    YPos = ClientWidth - FTabHeight;
                }
            }
            // The background is the same highlighted BackgroundColor that the modern style uses,
            // but without anchor lines.
            FMemBitmap.Canvas.Brush.Color = GraphUtil.GetHighLightColor(FBackgroundColor, 19);
            TheRect = Types.Rect(0, 0, FMemBitmap.Width, FMemBitmap.Height);
            FMemBitmap.Canvas.FillRect(TheRect);
            KH = FMemBitmap.Canvas.TextWidth("X...");
            EdgeOffset = FEdgeWidth / 2;
            FMemBitmap.Canvas.Pen.Width = 1;
            var loopTo = FTabPositions.Count - 1;
            TestPos = 0;
            while (TestPos <= loopTo)
            {
                TabPosition = (kt)FTabPositions[TestPos];
                IsSelected = TestPos + FirstIndex == TabIndex;
                {
                    var withBlock1 = FTabPosition;
                    if (withBlock1 == TTabPosition.tpTop | withBlock1 == TTabPosition.tpBottom)
                    {
                        // The rectangle extends EdgeOffset beyond each end, plus 2 more at the far
                        // end. Example: start 14, size 40 and edge 9 give 10 to 60, and the next
                        // tab at 63 starts at 59.
                        TheRect = Types.Rect(TabPosition.StartPos - EdgeOffset, YPos, TabPosition.StartPos + TabPosition.Size + 2 + EdgeOffset, YPos + FTabHeight);
                    }
                    else
                    {
                        TheRect = Types.Rect(YPos, TabPosition.StartPos - EdgeOffset, YPos + FTabHeight, TabPosition.StartPos + TabPosition.Size + 2 + EdgeOffset);
                    }
                }

                // For Top, the selected rectangle's top moves up one pixel; for Left, its left
                // edge moves left; for Bottom and Right, the bottom and right edges move out by
                // one.
                if (IsSelected)
                {
                    switch (FTabPosition)
                    {
                        case TTabPosition.tpTop:
                            TheRect.Top = TheRect.Top - 1;
                            break;
                        case TTabPosition.tpLeft:
                            TheRect.Left = TheRect.Left - 1;
                            break;
                        case TTabPosition.tpBottom:
                            TheRect.Bottom = TheRect.Bottom + 1;
                            break;
                        case TTabPosition.tpRight:
                            TheRect.Right = TheRect.Right + 1;
                            break;
                    }
                }

                {
                    var withBlock2 = FMemBitmap.Canvas;
                    withBlock2.Pen.Color = (TColor)(-16777200);
                    withBlock2.Pen.Width = 1;
                    if (IsSelected)
                    {
                        withBlock2.Brush.Color = FSelectedColor;
                    }
                    else
                    {
                        withBlock2.Brush.Color = FUnselectedColor;
                    }

                    withBlock2.Rectangle(TheRect);
                    withBlock2.Brush.Style = TBrushStyle.bsClear;
                    // Where the selected rectangle grew on the bottom or right, the text area
                    // moves in by one so the caption stays at the same place as in unselected
                    // tabs.
                    if (IsSelected)
                    {
                        if (FTabPosition == TTabPosition.tpRight)
                        {
                            TheRect.Left = TheRect.Left + 1;
                        }
                        else if (FTabPosition == TTabPosition.tpBottom)
                        {
                            TheRect.Top = TheRect.Top + 1;
                        }
                    }
                    {
                        var withBlock3 = FTabPosition;
                        if (withBlock3 == TTabPosition.tpTop | withBlock3 == TTabPosition.tpBottom)
                        {
                            TheRect.Top = TheRect.Top + 1;
                            TheRect.Left = TheRect.Left + 3;
                        }
                        else
                        {
                            TheRect.Top = TheRect.Top + 2;
                            if (FTabPosition == TTabPosition.tpRight)
                            {
                                TheRect.Left = TheRect.Left + (1 + withBlock2.TextHeight("X"));
                            }
                            else
                            {
                                TheRect.Left = TheRect.Left + 2;
                                TheRect.Top = TheRect.Top + TabPosition.Size + EdgeOffset;
                            }

                            TheRect.Right = TheRect.Left + TabPosition.Size + EdgeOffset;
                            TheRect.Bottom = TheRect.Top + FTabHeight;
                        }
                    }

                    if (FImages != null)
                    {
                        ImageIndex = GetImageIndex(TestPos + FirstIndex);
                        if (ImageIndex > -1 && ImageIndex < FImages.Count)
                        {
                            ShowImages = true;
                        }
                        else
                        {
                            ShowImages = false;
                        }

                        {
                            var withBlock4 = FTabPosition;
                            if (withBlock4 == TTabPosition.tpTop | withBlock4 == TTabPosition.tpBottom)
                            {
                                if (ShowImages)
                                {
                                    FImages.Draw(FMemBitmap.Canvas, TheRect.Left, TheRect.Top + 1, ImageIndex, true);
                                    TheRect.Left = TheRect.Left + 2 + FImages.Width;
                                }

                                TheRect.Top = TheRect.Top + 2;
                            }
                            else if (FTabPosition == TTabPosition.tpRight)
                            {
                                if (ShowImages)
                                {
                                    FImages.Draw(FMemBitmap.Canvas, TheRect.Left - withBlock2.TextHeight("X") + 2, TheRect.Top, ImageIndex, true);
                                    TheRect.Top = TheRect.Top + 2 + FImages.Height;
                                    TheRect.Right = TheRect.Right - FImages.Height;
                                }

                                TheRect.Left = TheRect.Left + 2;
                            }
                            else
                            {
                                // On the left, the image sits above the text origin. It is drawn
                                // only if it still starts within the tab's extent, meaning it
                                // would not pass the tab's start minus EdgeOffset.
                                YMod = TheRect.Top - FImages.Height;
                                if (ShowImages && YMod >= TheRect.Top - TabPosition.Size - EdgeOffset)
                                {
                                    FImages.Draw(FMemBitmap.Canvas, TheRect.Left, YMod, ImageIndex, true);
                                    TheRect.Top = TheRect.Top - 2 - FImages.Height;
                                    TheRect.Right = TheRect.Right - FImages.Height;
                                }
                                TheRect.Left = TheRect.Left + 2;
                            }
                        }
                    }

                    TheStr = Tabs[TestPos + FirstIndex];
                    if (TheRect.Right - TheRect.Left >= KH | withBlock2.TextWidth(TheStr) <= TheRect.Right - TheRect.Left)
                    {
                        withBlock2.TextRect(ref TheRect, ref TheStr, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
                    }
                }

                TestPos++;
            }
        }

        /// <summary>
        /// Lays the tabs out for the current size and FirstIndex and stores the count in
        /// FVisibleTabs. It also places the scroller and sets its range. This needs a window
        /// handle; without one, nothing changes.
        /// </summary>
        internal void SetupTabPositions()
        {
            int FromServ, Limit, Position;
            TTabPosition verifyetypesinglevalue;
            if (HandleAllocated())
            {
                verifyetypesinglevalue = FTabPosition;
                if (verifyetypesinglevalue == TTabPosition.tpBottom | verifyetypesinglevalue == TTabPosition.tpTop)
                {
                    FMemBitmap.Width = ClientWidth;
                    // The memory bitmap is at least FTabHeight + 5 across the strip, even when the
                    // client area is thinner, because the painters draw a full tab height.
                    if (ClientHeight < FTabHeight + 5)
                    {
                        FMemBitmap.Height = FTabHeight + 5;
                    }
                    else
                    {
                        FMemBitmap.Height = ClientHeight;
                    }

                    Limit = Width;
                    // On top and bottom, the scroller sits 2 pixels from the far end and 3 from
                    // the top edge. On the right, it moves to the near side, at Left 3.
                    Scroller.Left = Limit - Scroller.Width - 2;
                    Scroller.Top = 3;
                }
                else
                {
                    FMemBitmap.Height = ClientHeight;
                    if (ClientWidth < FTabHeight + 5)
                    {
                        FMemBitmap.Width = FTabHeight + 5;
                    }
                    else
                    {
                        FMemBitmap.Width = ClientWidth;
                    }

                    Limit = Height;
                    Scroller.Top = Limit - Scroller.Height - 2;
                    if (FTabPosition == TTabPosition.tpRight)
                    {
                        Scroller.Left = 3;
                    }
                    else
                    {
                        Scroller.Left = Width - Scroller.Width - 2;
                    }
                }

                SetFontOrientation(Canvas);
                // The memory canvas uses the same rotated font as the control canvas, so text
                // drawn there matches the widths that ItemWidth measured.
                FMemBitmap.Canvas.Font = Canvas.Font;
                FromServ = StartMargin + FEdgeWidth;
                Position = Limit - EndMargin;
                // The first layout allows only whole tabs and is used to decide whether the
                // scroller is needed.
                FVisibleTabs = CalcTabPositions(FromServ, Position, FMemBitmap.Canvas, FirstIndex, true);
                if (ScrollerShown())
                {
                    // When the scroller shows, the usable length shrinks by its size and the tabs
                    // are laid out again, letting the last tab stick out. The scroller's Max is
                    // the count of tabs beyond those that fit whole: with 10 tabs and 4 fitting,
                    // Max is 6.
                    Position = Position - ScrollerSize();
                    Limit = FVisibleTabs;
                    FVisibleTabs = CalcTabPositions(FromServ, Position, FMemBitmap.Canvas, FirstIndex, false);
                    Scroller.Visible = true;
                    Scroller.Min = 0;
                    Scroller.Max = Tabs.Count - Limit;
                    Scroller.Position = FirstIndex;
                }
                else if (VisibleTabs >= Tabs.Count)
                {
                    Scroller.Visible = false;
                }

                // Set by WMSize. FixTabPos can change FirstIndex, so the tabs are laid out once
                // more, with partial tabs allowed only while the scroller is visible.
                if (FDoFix)
                {
                    FDoFix = false;
                    FixTabPos();
                    FVisibleTabs = CalcTabPositions(FromServ, Position, FMemBitmap.Canvas, FirstIndex, !Scroller.Visible);
                }
            }
        }

        /// <summary>
        /// True when AutoScroll is on and the last layout placed fewer tabs than exist. The result
        /// depends on FVisibleTabs being up to date.
        /// </summary>
        internal bool ScrollerShown()
        {
            bool ScrollerShownRet = default;
            int InnerLoopTemp;
            if (AutoScroll & FVisibleTabs < Tabs.Count)
            {
                InnerLoopTemp = 1;
            }
            else
            {
                InnerLoopTemp = 0;
            }

            ScrollerShownRet = InnerLoopTemp != 0;
            return ScrollerShownRet;
        }

        /// <summary>
        /// Defaults to allowing the change. An OnChange handler can veto it by setting its
        /// reference argument to false.
        /// </summary>
        protected internal bool CanChange(int NewIndex)
        {
            bool CanChangeRet = default;
            CanChangeRet = true;
            if (FOnChange != null)
                FOnChange(this, NewIndex, ref CanChangeRet);
            return CanChangeRet;
        }

        /// <summary>
        /// Without ShrinkToFit, or when the cursor is not on a tab, Result stays nonzero and the
        /// hint info is not changed. The caption becomes the hint only when shrinking cut it short.
        /// </summary>
        [MessageMethod(45360)]
        public virtual void CMHintShow(ref TCMHintInfo Message)
        {
            int Temp;
            TRect TheRect;
            Message.Result = new IntPtr(1);
            if (FShrinkToFit)
            {
                THintInfo SH = Message.HintInfo;
                if (Equals(SH.HintControl, this))
                {
                    SH = Message.HintInfo;
                    Temp = ItemAtPos(SH.CursorPos, false);
                    if (Temp != -1)
                    {
                        TheRect = ItemRect(Temp);
                        // The area the caption actually gets starts after the image and its
                        // 2-pixel gap, as in ItemWidth.
                        if (FImages != null && GetImageIndex(Temp) != -1)
                            TheRect.Left = TheRect.Left + (FImages.Width + 2);
                        TRect TextRect = TheRect;
                        string TheHint = FTabs[Temp];
                        // tfCalcRect only measures: it widens TextRect to the caption's natural
                        // size without drawing.
                        Canvas.TextRect(ref TextRect, ref TheHint, TTextFormat.tfCalcRect);
                        // If the measured text runs past the tab, the full caption becomes the
                        // hint, and the hint stays valid while the cursor is inside the tab.
                        if (TheRect.Right < TextRect.Right)
                        {
                            Message.Result = default;
                            SH.CursorRect = TheRect;
                            SH.HintStr = FTabs[Temp];
                            Message.HintInfo = SH;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the two lowest bits of the window class style.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            Params.WindowClass.style = Params.WindowClass.style & 0xFFFFFFFCU;
        }

        /// <summary>
        /// Called only for the tsOwnerDraw style, after the tab's rectangle has been filled.
        /// Without a handler, the tab stays blank.
        /// </summary>
        protected internal virtual void DrawTab(TCanvas TabCanvas, TRect R, int Index, bool Selected)
        {
            if (FOnDrawTab != null)
                FOnDrawTab(this, TabCanvas, R, Index, Selected);
        }

        /// <summary>
        /// By default, tab N uses image N. The handler may return -1 or any index outside the image
        /// list to show no image.
        /// </summary>
        protected internal virtual int GetImageIndex(int TabIndex)
        {
            int GetImageIndexRet = default;
            int Result;
            Result = TabIndex;
            if (FOnGetImageIndex != null)
                FOnGetImageIndex(this, TabIndex, ref Result);
            GetImageIndexRet = Result;
            return GetImageIndexRet;
        }

        /// <summary>
        /// ItemWidth calls this only in the tsOwnerDraw style, after text and image widths have
        /// been added, so a handler may replace or adjust the computed width.
        /// </summary>
        protected internal virtual void MeasureTab(int Index, ref int TabWidth)
        {
            if (FOnMeasureTab != null)
                FOnMeasureTab(this, Index, ref TabWidth);
        }

        /// <summary>
        /// A left click on a tab selects it through SetTabIndex, so OnChange can still veto. Clicks
        /// between tabs or outside the tab height do nothing.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            int Index;
            base.MouseDown(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft)
            {
                Index = ItemAtPos(Types.Point(X, Y), false);
                if (Index != -1)
                    SetTabIndex(Index);
            }
        }

        /// <summary>
        /// Clearing Images goes through SetImages, which unregisters the change link and rebuilds
        /// the edges for the text-only height.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove && Equals(AComponent, Images))
                Images = null;
        }

        /// <summary>
        /// Every paint rebuilds the layout, draws the whole strip off-screen, then copies it in one
        /// Draw call.
        /// </summary>
        protected internal override void Paint()
        {
            SetupTabPositions();
            // Clears FDoFix even when SetupTabPositions had no handle and so could not consume it.
            FDoFix = false;
            if (FStyle == TTabSetTabStyle.tsStandard | FStyle == TTabSetTabStyle.tsOwnerDraw | FStyle == TTabSetTabStyle.tsSoftTabs)
            {
                DoDefaultPainting();
            }
            else if (FStyle == TTabSetTabStyle.tsModernTabs)
            {
                DoModernPainting();
            }
            else
            {
                DoPopoutModernPainting();
            }

            Canvas.Draw(0, 0, FMemBitmap);
        }

        protected internal TScroller Scroller
        {
            get
            {
                TScroller result = default;
                result = FScroller;
                return result;
            }
        }

        /// <summary>
        /// Selects a tab, or no tab with -1. Changes pass through OnChange, cancel any mouse
        /// capture, scroll the selection into view, and fire Click.
        /// </summary>
        protected internal virtual void SetTabIndex(int Value)
        {
            if (Value != FTabIndex)
            {
                // Values below -1 or at or beyond the tab count throw a resource-string exception
                // before OnChange is asked.
                if (Value < -1 || Value >= Tabs.Count)
                    throw ExceptionHelper.CreateRes(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Units.Consts), "Elrevia.Vcl.Consts:SInvalidTabIndex"));
                if (CanChange(Value))
                {
                    // Capture and mode are cancelled through the parent form if there is one, so a
                    // drag in progress ends before the selection moves.
                    if (Visible)
                    {
                        TCustomForm ParentForm = Forms.GetParentForm(this, true);
                        if (ParentForm != null)
                            ParentForm.SendCancelMode(this);
                        else
                            SendCancelMode(this);
                    }

                    // FTabIndex is stored before FixTabPos, which reads it to move FirstIndex.
                    // FixTabPos runs only with a window handle, because its layout helpers need
                    // one.
                    FTabIndex = Value;
                    if (HandleAllocated())
                        FixTabPos();
                    Click();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Order matters: the lists, bitmaps and scroller must exist, and FEdgeWidth and the font
        /// must be set, before CreateBrushPattern and CreateEdgeParts run at the end.
        /// </summary>
        public TTabSet(Component AOwner) : base(AOwner)
        {
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csPannable
                           ;
            // With these defaults, a bottom strip runs from 5 + 9 = 14 to 185 - 5 = 180.
            Width = 185;
            Height = 21;
            FTabPositions = new TList();
            FSortedTabPositions = new TList();
            // A starting value only: the CreateEdgeParts call at the end replaces it with one
            // measured from the font.
            FTabHeight = 20;
            FTabs = new TTabList(this);
            InitBitmaps();
            CreateScroller();
            FTabIndex = -1;
            FFirstIndex = 0;
            FVisibleTabs = 0;
            FStartMargin = 5;
            FEndMargin = 5;
            FTabPosition = TTabPosition.tpBottom;
            FImageChangeLink = new TChangeLink();
            FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
            // FEdgeWidth is the gap between tabs that holds the edge images. It also sets the edge
            // image width and the hit-test margins in ItemAtPos.
            FEdgeWidth = 9;
            FSelectedColor = (TColor)(-16777201);
            FUnselectedColor = (TColor)(-16777211);
            FBackgroundColor = (TColor)(-16777201);
            FDitherBackground = true;
            // The pattern is built once here, using the initial background colour and dithering.
            CreateBrushPattern(FBrushBitmap);
            FAutoScroll = true;
            FStyle = TTabSetTabStyle.tsStandard;
            FOwnerDrawHeight = 20;
            ParentFont = false;
            Font.Name = Graphics.DefFontData.Name;
            Font.Height = Graphics.DefFontData.Height;
            Font.Style = new TFontStyles();
            // This first call creates FEdgeImageList and sets FTabHeight from the default font.
            CreateEdgeParts();
        }

        /// <summary>
        /// The Disposed_ flag makes repeated calls harmless: everything is freed once, then the
        /// base is disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FTabs.Free();
                FTabPositions.Free();
                FSortedTabPositions.Free();
                DoneBitmaps();
                FImageChangeLink.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Proc is never called, so no child components, the scroller included, are reported to the
        /// caller.
        /// </summary>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        public override void GetChildren(TGetChildProc Proc, Component Root)
        {
        }

        public int ItemAtPos(TPoint Pos, [DefaultParameterValue(false)] bool IgnoreTabHeight)
        {
            int ItemAtPosRet = default;
            int RowStart, YOffset, I;
            kt TabPosition;
            // Determines which tab is at specific position. Useful for
            // drag and drop, setting the TabIndex, etc.
            //
            // If IgnoreTabHeight = True then it ignores the Tabheight.
            //
            // Check if cursor is not within control bounds
            ItemAtPosRet = -1;
            // Points outside the client area return -1. The bounds include ClientWidth and
            // ClientHeight themselves.
            if ((Pos.X >= 0) & (Pos.X <= ClientWidth) & (Pos.Y >= 0) & Pos.Y <= ClientHeight)
            {
                // For side positions, the point is transposed so that X runs along the strip,
                // matching the layout in FTabPositions. YOffset is where the tabs start across the
                // strip.
                switch (FTabPosition)
                {
                    case TTabPosition.tpBottom:
                        {
                            YOffset = 0;
                            break;
                        }

                    case TTabPosition.tpTop:
                        {
                            YOffset = ClientHeight - FTabHeight;
                            break;
                        }

                    case TTabPosition.tpLeft:
                        {
                            I = Pos.X;
                            Pos.X = Pos.Y;
                            Pos.Y = I;
                            YOffset = ClientWidth - FTabHeight;
                            break;
                        }

                    case TTabPosition.tpRight:
                        {
                            I = Pos.X;
                            Pos.X = Pos.Y;
                            Pos.Y = I;
                            YOffset = 0;
                            break;
                        }

                    default:
                        {
                            YOffset = 0;
                            break;
                        }
                }

                if (IgnoreTabHeight || (Pos.Y >= YOffset && Pos.Y <= YOffset + FTabHeight))
                {
                    // The hit zone reaches into the edge gaps: by FEdgeWidth / 3 in the half
                    // nearer YOffset, and by FEdgeWidth / 2 in the other half. With edge 9 that is
                    // 3 or 4, so a tab at 14 of width 40 is hit from 11 to 57 or from 10 to 58.
                    if (Pos.Y < (YOffset + FTabHeight / 2))
                        RowStart = FEdgeWidth / 3;
                    else
                        RowStart = FEdgeWidth / 2;
                    var loopTo = FTabPositions.Count - 1;
                    I = 0;
                    while (I <= loopTo)
                    {
                        TabPosition = (kt)FTabPositions[I];
                        YOffset = TabPosition.StartPos - RowStart;
                        int EndOffset = TabPosition.StartPos + TabPosition.Size + RowStart;
                        // Hit zones of neighbouring tabs can touch. The first match in layout
                        // order wins, and the result is converted back to an absolute tab index by
                        // adding FirstIndex.
                        if (Pos.X >= YOffset && Pos.X <= EndOffset)
                        {
                            ItemAtPosRet = FirstIndex + I;
                            break;
                        }

                        I++;
                    }
                }
            }

            return ItemAtPosRet;
        }

        /// <summary>
        /// Returns a tab's rectangle from the last layout, or an empty rectangle when the tab is
        /// not laid out: before FirstIndex, past the visible ones, or with no layout yet.
        /// </summary>
        public TRect ItemRect(int Index)
        {
            TRect ItemRectRet = default;
            int TempOffset;
            kt TabPosition;
            // Converts the absolute index to a layout position. With FirstIndex 2, ItemRect(3)
            // reads layout entry 1.
            if (FFirstIndex > 0)
                Index = Index - FFirstIndex;
            if (FTabPositions.Count > 0 && Index >= 0 && Index < FTabPositions.Count)
            {
                TabPosition = (kt)FTabPositions[Index];
                {
                    var withBlock = FTabPosition;
                    if (withBlock == TTabPosition.tpBottom | withBlock == TTabPosition.tpRight)
                    {
                        TempOffset = 0;
                    }
                    else if (FTabPosition == TTabPosition.tpTop)
                    {
                        TempOffset = ClientHeight - FTabHeight;
                    }
                    else
                    {
                        TempOffset = ClientWidth - FTabHeight;
                    }
                }

                {
                    var withBlock1 = FTabPosition;
                    if (withBlock1 == TTabPosition.tpTop | withBlock1 == TTabPosition.tpBottom)
                    {
                        ItemRectRet = Types.Rect(TabPosition.StartPos, TempOffset, TabPosition.StartPos + TabPosition.Size, TempOffset + FTabHeight);
                        // Top and bottom tabs widen by 1 on each side and lose 2 at each end
                        // across the strip. Start 14, size 40 and height 17 at the bottom give
                        // (13, 2, 55, 15).
                        Windows.InflateRect(ref ItemRectRet, 1, -2);
                    }
                    else
                    {
                        ItemRectRet = Types.Rect(TempOffset, TabPosition.StartPos, TempOffset + FTabHeight, TabPosition.StartPos + TabPosition.Size);
                        Windows.InflateRect(ref ItemRectRet, -1, 1);
                    }
                }
            }
            else
            {
                ItemRectRet = Types.Rect(0, 0, 0, 0);
            }

            return ItemRectRet;
        }

        /// <summary>
        /// Measures a tab's width on the control canvas with the current orientation: the caption
        /// width, plus the image width and a 2-pixel gap when the image index is valid, and then
        /// OnMeasureTab for owner-draw tabs.
        /// </summary>
        public int ItemWidth(int Index)
        {
            int ItemWidthRet = default;
            TCanvas TempCanvas;
            int ImageIndex;
            TempCanvas = Canvas;
            // The orientation is applied first, so the measurement uses the same rotated font that
            // SetupTabPositions copies to the memory canvas.
            SetFontOrientation(Canvas);
            ItemWidthRet = TempCanvas.TextWidth(Tabs[Index]);
            if (FImages != null)
            {
                ImageIndex = GetImageIndex(Index);
                if (ImageIndex > -1 && ImageIndex < FImages.Count)
                {
                    ItemWidthRet = ItemWidthRet + FImages.Width + 2;
                }
            }

            if (FStyle == TTabSetTabStyle.tsOwnerDraw)
                MeasureTab(Index, ref ItemWidthRet);
            return ItemWidthRet;
        }

        /// <summary>
        /// Smallest area that fits every tab: StartMargin, plus each width with its edge, plus
        /// EndMargin, and optionally the scroller. For side positions Right and Bottom are swapped.
        /// </summary>
        public TRect MinClientRect()
        {
            TRect Result = MinClientRect(Tabs.Count, false);
            return Result;
        }

        public TRect MinClientRect(bool IncludeScroller)
        {
            TRect Result = MinClientRect(Tabs.Count, IncludeScroller);
            return Result;
        }

        /// <summary>
        /// Example: StartMargin 5, widths 40 and 50, edge 9 and EndMargin 5 give Right = 5 + 49 +
        /// 59 + 5 = 118 and Bottom = FTabHeight + 5. IncludeScroller adds ScrollerSize to Right.
        /// </summary>
        public TRect MinClientRect(int TabCount, [DefaultParameterValue(false)] bool IncludeScroller)
        {
            TRect MinClientRectRet = default;
            int I, SaveRight;
            MinClientRectRet = Types.Rect(0, 0, StartMargin, FTabHeight + 5);
            var loopTo = TabCount - 1;
            I = 0;
            while (I <= loopTo)
            {
                MinClientRectRet.Right = MinClientRectRet.Right + (ItemWidth(I) + FEdgeWidth);
                I++;
            }

            MinClientRectRet.Right = MinClientRectRet.Right + EndMargin;
            if (IncludeScroller)
                MinClientRectRet.Right = MinClientRectRet.Right + ScrollerSize();
            // Left and right positions swap Right and Bottom, so the tab length becomes the
            // height.
            switch (FTabPosition)
            {
                case TTabPosition.tpLeft:
                case TTabPosition.tpRight:
                    SaveRight = MinClientRectRet.Right;
                    MinClientRectRet.Right = MinClientRectRet.Bottom;
                    MinClientRectRet.Bottom = SaveRight;
                    break;
            }

            return MinClientRectRet;
        }

        /// <summary>
        /// Moves the selection one tab forward or back and wraps at both ends: with 3 tabs, forward
        /// from 2 goes to 0 and back from 0 goes to 2. From -1, forward gives 0 and back gives the
        /// last tab. Fewer than two tabs do nothing.
        /// </summary>
        public void SelectNext(bool Direction)
        {
            int NewTabIndex;
            if (Tabs.Count > 1)
            {
                NewTabIndex = TabIndex;
                if (Direction)
                {
                    NewTabIndex = NewTabIndex + 1;
                }
                else
                {
                    NewTabIndex = NewTabIndex - 1;
                }

                // Only the exact overflow of one step is handled, which is all a single step can
                // produce.
                if (NewTabIndex == Tabs.Count)
                    NewTabIndex = 0;
                else if (NewTabIndex < 0)
                    NewTabIndex = Tabs.Count - 1;
                SetTabIndex(NewTabIndex);
            }
        }

        [Browsable(false)]
        public new TCanvas Canvas
        {
            get
            {
                TCanvas result = default;
                result = base.Canvas;
                return result;
            }
        }

        /// <summary>
        /// Reads are direct. Writes go through SetFirstIndex, which ignores values outside 0 to
        /// Count - 1.
        /// </summary>
        [Browsable(false)]
        public int FirstIndex
        {
            get
            {
                int result = default;
                result = FFirstIndex;
                return result;
            }

            set
            {
                SetFirstIndex(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TAlign Align
        {
            get
            {
                TAlign result = default;
                result = base.Align;
                return result;
            }

            set
            {
                base.Align = value;
            }
        }

        [SpecialName]
        public new TAnchors get_Anchors()
        {
            TAnchors result = default;
            result = base.Anchors;
            return result;
        }

        [SpecialName]
        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public new bool stored_Anchors()
        {
            bool result = default;
            result = base.stored_Anchors();
            return result;
        }

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public bool AutoScroll
        {
            get
            {
                bool result = default;
                result = FAutoScroll;
                return result;
            }

            set
            {
                SetAutoScroll(value);
            }
        }

        [DefaultValue(-16777201)]
        [Browsable(true)]
        public TColor BackgroundColor
        {
            get
            {
                TColor result = default;
                result = FBackgroundColor;
                return result;
            }

            set
            {
                SetBackgroundColor(value);
            }
        }

        [Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = default;
                result = base.Constraints;
                return result;
            }

            [param: In()]
            set
            {
                base.Constraints = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)-1)]
        public bool DitherBackground
        {
            get
            {
                bool result = default;
                result = FDitherBackground;
                return result;
            }

            set
            {
                SetDitherBackground(value);
            }
        }

        [SpecialName]
        public new bool get_DoubleBuffered()
        {
            bool result = default;
            result = base.DoubleBuffered;
            return result;
        }

        [SpecialName]
        public new void set_DoubleBuffered(bool Value)
        {
            base.DoubleBuffered = Value;
        }

        public new bool stored_DoubleBuffered()
        {
            bool result = default;
            result = base.stored_DoubleBuffered();
            return result;
        }

        [DefaultValue((short)-12)]
        [Browsable(true)]
        public new TCursor DragCursor
        {
            get
            {
                TCursor result = default;
                result = base.DragCursor;
                return result;
            }

            set
            {
                base.DragCursor = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragKind DragKind
        {
            get
            {
                TDragKind result = default;
                result = base.DragKind;
                return result;
            }

            set
            {
                base.DragKind = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragMode DragMode
        {
            get
            {
                TDragMode result = default;
                result = base.DragMode;
                return result;
            }

            set
            {
                base.DragMode = value;
            }
        }

        [SpecialName]
        public new bool get_Enabled()
        {
            bool result = default;
            result = base.Enabled;
            return result;
        }

        [SpecialName]
        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public new bool stored_Enabled()
        {
            bool result = default;
            result = base.stored_Enabled();
            return result;
        }

        [Browsable(true)]
        [DefaultValue(5)]
        public int EndMargin
        {
            get
            {
                int result = default;
                result = FEndMargin;
                return result;
            }

            set
            {
                SetEndMargin(value);
            }
        }

        [SpecialName]
        public new TFont get_Font()
        {
            TFont result = default;
            result = base.Font;
            return result;
        }

        [SpecialName]
        public new void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public new bool stored_Font()
        {
            bool result = default;
            result = base.stored_Font();
            return result;
        }

        [Browsable(true)]
        public TCustomImageList Images
        {
            get
            {
                TCustomImageList result = default;
                result = FImages;
                return result;
            }

            [param: In()]
            set
            {
                SetImages(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool ParentBackground
        {
            get
            {
                bool result = default;
                result = base.ParentBackground;
                return result;
            }

            set
            {
                base.ParentBackground = value;
            }
        }

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool ParentDoubleBuffered
        {
            get
            {
                bool result = default;
                result = base.ParentDoubleBuffered;
                return result;
            }

            set
            {
                base.ParentDoubleBuffered = value;
            }
        }

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool ParentShowHint
        {
            get
            {
                bool result = default;
                result = base.ParentShowHint;
                return result;
            }

            set
            {
                base.ParentShowHint = value;
            }
        }

        [Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu result = default;
                result = base.PopupMenu;
                return result;
            }

            set
            {
                base.PopupMenu = value;
            }
        }

        [SpecialName]
        public new bool get_ShowHint()
        {
            bool result = default;
            result = base.ShowHint;
            return result;
        }

        [SpecialName]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public new bool stored_ShowHint()
        {
            bool result = default;
            result = base.stored_ShowHint();
            return result;
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool ShrinkToFit
        {
            get
            {
                bool result = default;
                result = FShrinkToFit;
                return result;
            }

            [param: In()]
            set
            {
                SetShrinkToFit(value);
            }
        }

        [Browsable(true)]
        [DefaultValue(5)]
        public int StartMargin
        {
            get
            {
                int result = default;
                result = FStartMargin;
                return result;
            }

            set
            {
                SetStartMargin(value);
            }
        }

        [Browsable(true)]
        [DefaultValue(-16777201)]
        public TColor SelectedColor
        {
            get
            {
                TColor result = default;
                result = FSelectedColor;
                return result;
            }

            set
            {
                SetSelectedColor(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool SoftTop
        {
            get
            {
                bool result = default;
                result = FSoftTop;
                return result;
            }

            [param: In()]
            set
            {
                SetSoftTop(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public TTabSetTabStyle Style
        {
            get
            {
                TTabSetTabStyle result = default;
                result = FStyle;
                return result;
            }

            set
            {
                SetTabStyle(value);
            }
        }

        /// <summary>
        /// Reads and writes the owner-draw height, not the height currently used for drawing.
        /// Outside tsOwnerDraw, the drawn height comes from the font and images.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(20)]
        public int TabHeight
        {
            get
            {
                int result = default;
                result = FOwnerDrawHeight;
                return result;
            }

            set
            {
                SetTabHeight(value);
            }
        }

        /// <summary>
        /// Assigning copies the strings into the control's own list and resets the selection, as
        /// SetTabList does. Edits made through the getter change the list in place.
        /// </summary>
        [Browsable(true)]
        public TStrings Tabs
        {
            get
            {
                TStrings result = default;
                result = FTabs;
                return result;
            }

            set
            {
                SetTabList(value);
            }
        }

        /// <summary>
        /// Writes go through SetTabIndex, so they can throw for out-of-range values and can be
        /// vetoed by OnChange.
        /// </summary>
        [DefaultValue(-1)]
        [Browsable(true)]
        public int TabIndex
        {
            get
            {
                int result = default;
                result = FTabIndex;
                return result;
            }

            set
            {
                SetTabIndex(value);
            }
        }

        [DefaultValue((short)1)]
        [Browsable(true)]
        public TTabPosition TabPosition
        {
            get
            {
                TTabPosition result = default;
                result = FTabPosition;
                return result;
            }

            [param: In()]
            set
            {
                SetTabPosition(value);
            }
        }

        [DefaultValue(-16777211)]
        [Browsable(true)]
        public TColor UnselectedColor
        {
            get
            {
                TColor result = default;
                result = FUnselectedColor;
                return result;
            }

            set
            {
                SetUnselectedColor(value);
            }
        }


        /// <summary>
        /// Read-only. It is updated by SetupTabPositions during Paint, so it reflects the last
        /// layout rather than the current size.
        /// </summary>
        [Browsable(true)]
        public int VisibleTabs
        {
            get
            {
                int result = default;
                result = FVisibleTabs;
                return result;
            }
        }

        /// <summary>
        /// This accessor pair and the event below only forward to the base control. The same
        /// pattern repeats for the other inherited events in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            TAlignInsertBeforeEvent result = default;
            result = base.get_OnAlignInsertBefore();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.set_OnAlignInsertBefore(Value);
        }

        public new event TAlignInsertBeforeEvent OnAlignInsertBefore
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
        public new TAlignPositionEvent get_OnAlignPosition()
        {
            TAlignPositionEvent result = default;
            result = base.get_OnAlignPosition();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.set_OnAlignPosition(Value);
        }

        public new event TAlignPositionEvent OnAlignPosition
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
        public new TNotifyEvent get_OnClick()
        {
            TNotifyEvent result = default;
            result = base.get_OnClick();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            bool result = default;
            result = base.stored_OnClick();
            return result;
        }

        public new event TNotifyEvent OnClick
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
        public TTabChangeEvent get_OnChange()
        {
            TTabChangeEvent result = default;
            result = FOnChange;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TTabChangeEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// This event holds a single handler: adding replaces any previous handler, and removing
        /// clears it only if the same delegate is passed. CanChange calls it.
        /// </summary>
        public event TTabChangeEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnChange() == value)
                    set_OnChange(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = default;
            result = base.get_OnDragDrop();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop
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
        public new TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = default;
            result = base.get_OnDragOver();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTabSetDrawTabEvent get_OnDrawTab()
        {
            TTabSetDrawTabEvent result = default;
            result = FOnDrawTab;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawTab(TTabSetDrawTabEvent Value)
        {
            FOnDrawTab = Value;
        }

        /// <summary>
        /// Holds a single handler in the same way as OnChange. DrawTab calls it for owner-draw
        /// tabs.
        /// </summary>
        public event TTabSetDrawTabEvent OnDrawTab
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawTab(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnDrawTab() == value)
                    set_OnDrawTab(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent result = default;
            result = base.get_OnEndDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public new event TEndDragEvent OnEndDock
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
        public new TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = default;
            result = base.get_OnEndDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag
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
        public new TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = default;
            result = base.get_OnEnter();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public new event TNotifyEvent OnEnter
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
        public new TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = default;
            result = base.get_OnExit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public new event TNotifyEvent OnExit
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTabGetImageEvent get_OnGetImageIndex()
        {
            TTabGetImageEvent result = default;
            result = FOnGetImageIndex;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetImageIndex(TTabGetImageEvent Value)
        {
            FOnGetImageIndex = Value;
        }

        /// <summary>
        /// Holds a single handler in the same way as OnChange. GetImageIndex calls it for each tab
        /// drawn or measured while an image list is set.
        /// </summary>
        public event TTabGetImageEvent OnGetImageIndex
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetImageIndex(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnGetImageIndex() == value)
                    set_OnGetImageIndex(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent result = default;
            result = base.get_OnMouseActivate();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }

        public new event TMouseActivateEvent OnMouseActivate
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
        public new TMouseEvent get_OnMouseDown()
        {
            TMouseEvent result = default;
            result = base.get_OnMouseDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public new event TMouseEvent OnMouseDown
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
        public new TNotifyEvent get_OnMouseEnter()
        {
            TNotifyEvent result = default;
            result = base.get_OnMouseEnter();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }

        public new event TNotifyEvent OnMouseEnter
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
        public new TNotifyEvent get_OnMouseLeave()
        {
            TNotifyEvent result = default;
            result = base.get_OnMouseLeave();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }

        public new event TNotifyEvent OnMouseLeave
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
        public new TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent result = default;
            result = base.get_OnMouseMove();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public new event TMouseMoveEvent OnMouseMove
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
        public new TMouseEvent get_OnMouseUp()
        {
            TMouseEvent result = default;
            result = base.get_OnMouseUp();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public new event TMouseEvent OnMouseUp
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
        public TMeasureTabEvent get_OnMeasureTab()
        {
            TMeasureTabEvent result = default;
            result = FOnMeasureTab;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMeasureTab(TMeasureTabEvent Value)
        {
            FOnMeasureTab = Value;
        }

        /// <summary>
        /// Holds a single handler in the same way as OnChange. It is consulted only in the
        /// tsOwnerDraw style, through MeasureTab from ItemWidth.
        /// </summary>
        public event TMeasureTabEvent OnMeasureTab
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMeasureTab(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnMeasureTab() == value)
                    set_OnMeasureTab(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent result = default;
            result = base.get_OnStartDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock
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
        public new TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent result = default;
            result = base.get_OnStartDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag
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
        /// Runs the static constructor of Units.Tabs before TTabSet's static state is used. That
        /// type provides TabPosCompare for the shrink layout.
        /// </summary>
        static TTabSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Tabs).TypeHandle);
        }

        /// <summary>
        /// Draws a polygon or polyline given in strip coordinates, transposing each point for left
        /// and right positions.
        /// </summary>
        private static void DrawPolyPoints([In()] TTabSet Self, TCanvas Canvas, bool Polygon, params TPoint[] Points)
        {
            int LoopTemp;
            int LoopTargetTemp;
            int SavePoint;
            // The points are transposed in a copy, so a caller's array is not changed.
            if (Points != null)
                Points = (TPoint[])Points.Clone();
            {
                var withBlock = Self.FTabPosition;
                if (withBlock == TTabPosition.tpLeft | withBlock == TTabPosition.tpRight)
                {
                    LoopTargetTemp = (Points is null ? 0 : Points.Length) - 1;
                    LoopTemp = 0;
                    if (LoopTargetTemp >= LoopTemp)
                    {
                        LoopTargetTemp = LoopTargetTemp + 1;
                        do
                        {
                            SavePoint = Points[LoopTemp].X;
                            Points[LoopTemp].X = Points[LoopTemp].Y;
                            Points[LoopTemp].Y = SavePoint;
                            LoopTemp++;
                        }
                        while (LoopTemp != LoopTargetTemp);
                    }
                }
            }

            if (Polygon)
            {
                Canvas.Polygon(Points);
            }
            else
            {
                Canvas.Polyline(Points);
            }
        }

        /// <summary>
        /// Draws an unselected left edge part: a line on the anchor row, a slanted shape filled
        /// with UnselectedColor from one row in (Y + YMod) out to YEnd, and its outline. With
        /// SoftTop, the row next to the anchor is painted in BackgroundColor first and only the
        /// slant is outlined.
        /// </summary>
        private static void DrawUnselectedLeftEdge([In()] ref ks State, [In()] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = (TColor)(-16777200);
            DrawPolyPoints(Self, Canvas, false, Types.Point(0, State.Y), Types.Point(Self.FEdgeWidth + 1, State.Y));
            Canvas.Pen.Color = Self.UnselectedColor;
            Canvas.Brush.Color = Self.UnselectedColor;
            DrawPolyPoints(Self, Canvas, true, Types.Point(3, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 1, State.YEnd), Types.Point(Self.FEdgeWidth, State.YEnd), Types.Point(Self.FEdgeWidth, State.Y + State.YMod), Types.Point(3, State.Y + State.YMod));
            if (Self.SoftTop)
            {
                Canvas.Pen.Color = Self.BackgroundColor;
                DrawPolyPoints(Self, Canvas, false, Types.Point(4, State.Y + State.YMod), Types.Point(Self.FEdgeWidth + 1, State.Y + State.YMod));
                if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
                {
                    Canvas.Pen.Color = (TColor)(-16777200);
                }
                else
                {
                    Canvas.Pen.Color = (TColor)(-16777210);
                }

                DrawPolyPoints(Self, Canvas, false, Types.Point(3, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 1, State.YEnd), Types.Point(Self.FEdgeWidth, State.YEnd));
            }
            else
            {
                if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
                {
                    Canvas.Pen.Color = (TColor)(-16777200);
                }
                else
                {
                    Canvas.Pen.Color = (TColor)(-16777210);
                }

                DrawPolyPoints(Self, Canvas, false, Types.Point(0, State.Y + State.YMod), Types.Point(Self.FEdgeWidth + 1, State.Y + State.YMod), Types.Point(3, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 1, State.YEnd), Types.Point(Self.FEdgeWidth, State.YEnd));
            }
        }

        /// <summary>
        /// The selected shape starts on the anchor row Y itself, unlike the unselected one, so the
        /// selected tab's fill reaches the anchor line. Non-soft styles add a short anchor stub and
        /// an inner line along the slant.
        /// </summary>
        private static void DrawSelectedLeftEdge([In()] ref ks State, [In()] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = Self.SelectedColor;
            Canvas.Brush.Color = Self.SelectedColor;
            DrawPolyPoints(Self, Canvas, true, Types.Point(3, State.Y), Types.Point(Self.FEdgeWidth - 1, State.YEnd), Types.Point(Self.FEdgeWidth, State.YEnd), Types.Point(Self.FEdgeWidth, State.Y), Types.Point(3, State.Y));
            Canvas.Pen.Color = (TColor)(-16777200);
            if (!(Self.FStyle == TTabSetTabStyle.tsSoftTabs))
            {
                DrawPolyPoints(Self, Canvas, false, Types.Point(0, State.Y), Types.Point(4, State.Y));
                Canvas.Pen.Color = (TColor)(-16777196);
                DrawPolyPoints(Self, Canvas, false, Types.Point(4, State.Y + State.YMod), Types.Point(Self.FEdgeWidth, State.YEnd + 1));
                Canvas.Pen.Color = (TColor)(-16777210);
            }

            if (Self.SoftTop)
            {
                DrawPolyPoints(Self, Canvas, false, Types.Point(3, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 1, State.YEnd), Types.Point(Self.FEdgeWidth, State.YEnd));
            }
            else
            {
                DrawPolyPoints(Self, Canvas, false, Types.Point(0, State.Y + State.YMod), Types.Point(3, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 1, State.YEnd), Types.Point(Self.FEdgeWidth, State.YEnd));
            }
        }

        /// <summary>
        /// Mirrors the unselected left edge: the slant runs from FEdgeWidth - 3 back to column 0.
        /// The anchor line spans from -1, so it also reaches the column where the previous image
        /// ends.
        /// </summary>
        private static void DrawUnselectedRightEdge([In()] ref ks State, [In()] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = (TColor)(-16777200);
            DrawPolyPoints(Self, Canvas, false, Types.Point(-1, State.Y), Types.Point(Self.FEdgeWidth + 1, State.Y));
            Canvas.Pen.Color = Self.UnselectedColor;
            Canvas.Brush.Color = Self.UnselectedColor;
            DrawPolyPoints(Self, Canvas, true, Types.Point(Self.FEdgeWidth - 3, State.Y + State.YMod), Types.Point(1, State.YEnd), Types.Point(0, State.YEnd), Types.Point(0, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 3, State.Y + State.YMod));
            Canvas.Pen.Color = (TColor)(-16777200);
            DrawPolyPoints(Self, Canvas, false, Types.Point(-1, State.Y), Types.Point(Self.FEdgeWidth + 1, State.Y));
            if (Self.SoftTop)
            {
                Canvas.Pen.Color = Self.BackgroundColor;
                DrawPolyPoints(Self, Canvas, false, Types.Point(0, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 1, State.Y + State.YMod));
                if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
                {
                    Canvas.Pen.Color = (TColor)(-16777200);
                }
                else
                {
                    Canvas.Pen.Color = (TColor)(-16777210);
                }

                DrawPolyPoints(Self, Canvas, false, Types.Point(Self.FEdgeWidth - 2, State.Y + State.YMod), Types.Point(2, State.YEnd), Types.Point(-1, State.YEnd));
            }
            else
            {
                if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
                {
                    Canvas.Pen.Color = (TColor)(-16777200);
                }
                else
                {
                    Canvas.Pen.Color = (TColor)(-16777210);
                }

                DrawPolyPoints(Self, Canvas, false, Types.Point(0, State.Y + State.YMod), Types.Point(Self.FEdgeWidth + 1, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 2, State.Y + State.YMod), Types.Point(2, State.YEnd), Types.Point(-1, State.YEnd));
            }
        }

        /// <summary>
        /// The selected right shape includes the anchor row, as the selected left shape does. Soft
        /// tabs draw only a short anchor segment, while other styles outline the slant and add an
        /// inner line.
        /// </summary>
        private static void DrawSelectedRightEdge([In()] ref ks State, [In()] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = Self.SelectedColor;
            Canvas.Brush.Color = Self.SelectedColor;
            DrawPolyPoints(Self, Canvas, true, Types.Point(Self.FEdgeWidth - 3, State.Y + State.YMod), Types.Point(2, State.YEnd), Types.Point(0, State.YEnd), Types.Point(0, State.Y), Types.Point(Self.FEdgeWidth + 1, State.Y));
            Canvas.Pen.Color = (TColor)(-16777200);
            if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
            {
                Self.DrawLine(Canvas, Self.FEdgeWidth + 1, State.Y, Self.FEdgeWidth - 2, State.Y);
            }
            else
            {
                DrawPolyPoints(Self, Canvas, false, Types.Point(Self.FEdgeWidth + 1, State.Y), Types.Point(Self.FEdgeWidth - 3, State.Y), Types.Point(Self.FEdgeWidth - 3, State.Y + State.YMod), Types.Point(1, State.YEnd), Types.Point(-1, State.YEnd));
                Canvas.Pen.Color = (TColor)(-16777210);
            }

            if (Self.SoftTop)
            {
                DrawPolyPoints(Self, Canvas, false, Types.Point(Self.FEdgeWidth - 2, State.Y + State.YMod), Types.Point(2, State.YEnd), Types.Point(-1, State.YEnd));
            }
            else
            {
                DrawPolyPoints(Self, Canvas, false, Types.Point(Self.FEdgeWidth, State.Y + State.YMod), Types.Point(Self.FEdgeWidth - 2, State.Y + State.YMod), Types.Point(2, State.YEnd), Types.Point(-1, State.YEnd));
            }
        }

        /// <summary>
        /// Returns the far end of the space for tabs: client length minus EndMargin, minus
        /// ScrollerSize when AutoScroll is on and FVisibleTabs is below Tabs.Count - 1. Example:
        /// width 185 gives 180, and with 6 tabs and 4 visible the scroller's size is subtracted as
        /// well.
        /// </summary>
        private static int CalcTabStop([In()] TTabSet Self)
        {
            int CalcTabStopRet = default;
            {
                var withBlock = Self.FTabPosition;
                if (withBlock == TTabPosition.tpBottom | withBlock == TTabPosition.tpTop)
                {
                    CalcTabStopRet = Self.Width - Self.EndMargin;
                }
                else
                {
                    CalcTabStopRet = Self.Height - Self.EndMargin;
                }
            }

            if (Self.AutoScroll & (Self.FVisibleTabs < Self.Tabs.Count - 1))
            {
                CalcTabStopRet = CalcTabStopRet - Self.ScrollerSize();
            }

            return CalcTabStopRet;
        }

        /// <summary>
        /// Walks back from tab Last, spending each width plus edge from Start, and returns the
        /// first index whose tabs still fit down to Stop. Example: Start 180, Stop 5, Last 4,
        /// widths 50 and edge 9 give 121, 62 and then 3 &lt; 5, so the result is 3.
        /// </summary>
        private static int CalcFirstVisibleIndex([In()] TTabSet Self, int Start, int Stop, TCanvas Canvas, int Last)
        {
            int CalcFirstVisibleIndexRet = default;
            int Size;
            if (Self.HandleAllocated())
            {
                CalcFirstVisibleIndexRet = Last;
                while (Start >= Stop & CalcFirstVisibleIndexRet >= 0)
                {
                    Size = Self.ItemWidth(CalcFirstVisibleIndexRet) + Self.FEdgeWidth;
                    Start = Start - Size;
                    if (Start >= Stop)
                        CalcFirstVisibleIndexRet = CalcFirstVisibleIndexRet - 1;
                }

                // The loop stops one step past the answer, either on an overrun or at -1 when
                // every tab fits, so one is added back. When all tabs fit, the result is 0.
                if (Start < Stop | CalcFirstVisibleIndexRet < 0)
                    CalcFirstVisibleIndexRet = CalcFirstVisibleIndexRet + 1;
            }
            else
            {
                CalcFirstVisibleIndexRet = Self.FFirstIndex;
            }

            return CalcFirstVisibleIndexRet;
        }

        /// <summary>
        /// Walks forward from First, adding each width plus edge, and returns the index after the
        /// last tab that ends at or before Stop. Starting from 0, that equals the number of tabs
        /// that fit.
        /// </summary>
        private static int CalcLastVisibleIndex([In()] TTabSet Self, int Start, int Stop, TCanvas Canvas, int First)
        {
            int CalcLastVisibleIndexRet = default;
            int Size;
            CalcLastVisibleIndexRet = First;
            while (Start < Stop & CalcLastVisibleIndexRet < Self.Tabs.Count)
            {
                Size = Self.ItemWidth(CalcLastVisibleIndexRet) + Self.FEdgeWidth;
                Start = Start + Size;
                if (Start <= Stop)
                    CalcLastVisibleIndexRet = CalcLastVisibleIndexRet + 1;
            }

            return CalcLastVisibleIndexRet;
        }
        /// <summary>
        /// This nested type records TTabSet's type handle and its parent, and it can build a
        /// TTabSet for a given owner.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTTabSet : TCustomControl.ml
        {
            public MetaTTabSet()
            {
                FInstanceTypeHandle = typeof(TTabSet).TypeHandle;
                FClassParent = TCustomControl.ml.atp;
            }

            /// <summary>
            /// Creates the single instance in bkl and then runs TTabSet's static constructor, which
            /// in turn runs the one in Units.Tabs.
            /// </summary>
            static MetaTTabSet()
            {
                bkl = new TTabSet.MetaTTabSet();
                RuntimeHelpers.RunClassConstructor(typeof(TTabSet).TypeHandle);
            }

            /// <summary>
            /// Returns a new TTabSet owned by AOwner, running the full constructor with its
            /// defaults.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object result;
                result = new TTabSet(AOwner);
                return result;
            }
        }
    }
}
