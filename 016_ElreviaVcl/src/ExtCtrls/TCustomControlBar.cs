/*
 * Arranges child controls as draggable bands laid out in rows, with an optional tiled background
 * picture. The list ayj holds one TDockPos per row that a control occupies: a control spanning
 * several rows gets a head entry plus entries chained through Parent and SubItem. UpdateItems
 * brings that list in line with the current children, and InsertDockPos with FinishInsert decide
 * where each entry goes from its rectangle. Mouse handlers drive a band move: MouseDown records
 * the band and its offset, MouseMove shifts its position and realigns, and MouseUp fixes the
 * layout with StickControls. Event handlers can veto drags, supply band sizes and take over frame
 * painting.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ExtCtrls {
    public partial class TCustomControlBar : TCustomControl {
    }

    public partial class TCustomControlBar {
        public TCustomControlBar(Component AOwner) : base (AOwner) {
            // The bar accepts child controls, paints itself opaquely and can use the parent
            // background; a 100 by 50 size is only the starting default.
            ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
            Width = 100;
            Height = 50;
            // ayd and aye back AutoDrag and AutoDock, so both start enabled.
            ayd = true;
            aye = true;
            ayj = new TList();
            // PictureChanged is attached here, so any change to the picture's content repaints the
            // bar without the caller doing anything.
            ayk = new TPicture();
            ayk.set_OnChange(PictureChanged);
            // ayl backs RowSize, so each row starts 26 pixels tall and center tests in
            // InsertDockPos use half of that, 13.
            ayl = (TRowSize)26;
            this.f = true;
            BevelKind = TBevelKind.bkTile;
            DoubleBuffered = true;
            DockSite = true;
        }

        public override void Dispose() {
            // Disposed_ makes a second Dispose a no-op, so the entries, the list and the picture
            // are freed only once.
            if (!Disposed_) {
                int index;
                int last = ayj.Count - 1;
                index = 0;
                if (last >= index) {
                    last++;
                    do {
                        // Empty slots are skipped, and only non-null entries are freed before the
                        // list itself goes.
                        if (ayj[index] != null) ((TDockPos)ayj[index]).Free();
                        index++;
                    } while (last != index);
                }
                ayj.Free();
                ayk.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Does nothing and does not call the base, so children keep their places when the bar
        /// would otherwise mirror them.
        /// </summary>
        public override void FlipChildren(bool AllLevels) {
        }

        /// <summary>
        /// Makes the committed layout match what the controls now show. Each entry's Pos, Width and
        /// Break are rebuilt from the control and from TempBreak.
        /// </summary>
        public virtual void StickControls() {
            int index;
            TDockPos pos;
            int last = ayj.Count - 1;
            index = 0;
            if (last >= index) {
                last++;
                do {
                    if (ayj[index] != null) {
                        pos = (TDockPos)ayj[index];
                        // An entry that continues a control into a lower row sits directly under
                        // its parent entry: for a parent at (10, 0) with Height 26 it goes to (10,
                        // 26).
                        if (pos.Parent != null) pos.Pos = Types.Unit.Point(pos.Parent.Pos.X, pos.Parent.Pos.Y + pos.Parent.Height);
                        else {
                            // A head entry takes the control's top-left corner and moves it out by
                            // the insets. A control at (15, 4) with insets Left 11 and Top 2 gives
                            // Pos (4, 2).
                            pos.Pos = pos.Control.BoundsRect.TopLeft;
                            pos.Pos.X = pos.Pos.X - pos.Insets.Left;
                            pos.Pos.Y = pos.Pos.Y - pos.Insets.Top;
                        }
                        // Width covers the control plus both side insets, for example 80 + 11 + 2
                        // = 93.
                        pos.Width = pos.Control.Width + pos.Insets.Left + pos.Insets.Right;
                        pos.Break = pos.TempBreak;
                    }
                    index++;
                } while (index != last);
            }
        }

        internal void RealignControls(TControl control) {
            // Skipped before the window exists and during destruction, when the children may
            // already be going away.
            if (HandleAllocated() && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) {
                // DisableAlign and EnableAlign bracket the single AlignControls pass, so nested
                // align requests from moving children do not start extra passes.
                DisableAlign();
                try {
                    TRect rect = GetClientRect();
                    AlignControls(control, ref rect);
                } finally {
                    // The pending-alignment flag is cleared before EnableAlign, so EnableAlign
                    // does not find an alignment request still pending.
                    ControlState = ControlState & ~TControlState.csAlignmentNeeded;
                    EnableAlign();
                }
            }
        }

        /// <summary>
        /// Returns the first head entry (Parent null) whose Control equals the given control, or
        /// null. Entries for extra rows are never returned.
        /// </summary>
        internal TDockPos FindDockPos(TControl control) {
            int index;
            TDockPos pos;
            int last = ayj.Count - 1;
            index = 0;
            if (last >= index) {
                last++;
                do {
                    pos = (TDockPos)ayj[index];
                    if (pos.Parent == null && object.Equals(pos.Control, control)) return (TDockPos)ayj[index];
                    index++;
                } while (index != last);
            }
            return null;
        }

        /// <summary>
        /// Places one entry for a control into ayj from its rectangle. The position is chosen by
        /// scanning rows in list order, and FinishInsert then creates the entry. breaks,
        /// prevIndexes and insetHeights are consumed front first by this call and by the recursive
        /// calls for lower rows. A negative rowCount means the caller passes a plain control
        /// rectangle that must first be measured.
        /// </summary>
        internal void InsertDockPos(TControl control, [In] TRect rect, ref bool[] breaks, ref int[] prevIndexes, ref int[] insetHeights, TDockPos parent, bool changedPriorBreak, TRect insets, int preferredSize, int rowCount, bool roundUp) {
            cn info = new cn();
            info.RowCount = rowCount;
            info.PreferredSize = preferredSize;
            info.Insets = insets;
            info.ChangedPriorBreak = changedPriorBreak;
            info.Parent = parent;
            info.AControl = control;
            // ayf records the control being inserted. MouseDown and MouseUp compare it with the
            // dragged control to decide whether StickControls is needed.
            this.ayf = info.AControl;
            TDockPos pos;
            int index, last, maxHeight, rowBottom;
            TPoint center = new TPoint();
            TRect posRect;
            bool wasBreak;
            int totalHeight, insetHeight;
            // The first entry of each array belongs to this insertion. The array is then replaced
            // by the helper's result for start 1 and count Length - 1, so the next insertion reads
            // the following entry.
            if ((breaks != null ? breaks.Length : 0) > 0) {
                wasBreak = breaks[0];
                breaks = (bool[])Delphi.Units.System.__n3a8482493ccbe8810db9bb43(breaks, typeof(bool).TypeHandle, 1, breaks.Length - 1);
            } else wasBreak = false;
            if ((prevIndexes != null ? prevIndexes.Length : 0) > 0) {
                info.PrevIndex = prevIndexes[0];
                prevIndexes = (int[])Delphi.Units.System.__n3a8482493ccbe8810db9bb43(prevIndexes, typeof(int).TypeHandle, 1, prevIndexes.Length - 1);
            } else info.PrevIndex = -1;
            if ((insetHeights != null ? insetHeights.Length : 0) > 0) {
                insetHeight = insetHeights[0];
                insetHeights = (int[])Delphi.Units.System.__n3a8482493ccbe8810db9bb43(insetHeights, typeof(int).TypeHandle, 1, insetHeights.Length - 1);
            } else insetHeight = -1;
            info.InsPos = 0;
            // Both trackers start at the smallest int, so the first entry examined always raises
            // them.
            maxHeight = -2147483647;
            rowBottom = -2147483647;
            info.NewControlRect = rect;
            if (info.RowCount < 0) {
                info.PreferredSize = rect.Right - rect.Left;
                info.Insets = Unit.DefaultInsets;
                // Without a recorded inset height, the vertical insets are used. totalHeight is
                // the control height plus those insets.
                if (insetHeight < 0) insetHeight = info.Insets.Top + info.Insets.Bottom;
                totalHeight = insetHeight + info.NewControlRect.Bottom - info.NewControlRect.Top;
                if (RowSnap) {
                    // Rows come from integer division by RowSize. With RowSize 26 and totalHeight
                    // 60, 60 / 26 = 2, and roundUp turns it into 3 because 60 > 52. A 20-pixel
                    // total gives 0, which is raised to 1.
                    info.RowCount = totalHeight / (int)RowSize;
                    if (info.RowCount == 0) info.RowCount = info.RowCount + 1;
                    if (roundUp && totalHeight > (int)RowSize * info.RowCount) info.RowCount = info.RowCount + 1;
                } else info.RowCount = 1;
                // The OnBandInfo handler may change insets, preferred width and row count. A row
                // count of 0 from it is raised to 1 afterwards.
                GetControlInfo(info.AControl, ref info.Insets, ref info.PreferredSize, ref info.RowCount);
                if (info.RowCount == 0) info.RowCount = 1;
                // A handler's row count is overridden when rounding up needs more rows. For 60
                // pixels this gives 60 / 26 + 1 = 3.
                if (RowSnap && roundUp && totalHeight > (int)RowSize * info.RowCount) info.RowCount = totalHeight / (int)RowSize + 1;
                // The rectangle takes the preferred width, is grown by the insets and, with
                // RowSnap, is made exactly RowCount rows tall. For 3 rows of 26 that is 78.
                info.NewControlRect.Right = info.NewControlRect.Left + info.PreferredSize;
                Unit.InflateByInsets(ref info.NewControlRect, info.Insets);
                if (RowSnap) info.NewControlRect.Bottom = info.NewControlRect.Top + (int)RowSize * info.RowCount;
            }
            // Outside design time a hidden control still gets an entry, but the entry is marked
            // not visible.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && !info.AControl.Visible) info.IsVisible = false; else info.IsVisible = true;
            // The row test uses the vertical center of the first row: Top + RowSize / 2, done as
            // an unsigned shift.
            center.Y = info.NewControlRect.Top + (int)((uint)RowSize >> 1);
            info.DockBreak = false;
            info.NewLine = false;
            last = ayj.Count - 1;
            index = 0;
            if (last >= index) {
                last++;
                do {
                    pos = (TDockPos)ayj[index];
                    posRect = Types.Unit.Rect(pos.Pos.X, pos.Pos.Y, pos.Pos.X + pos.Width, pos.Pos.Y + pos.Height);
                    if (posRect.Bottom - posRect.Top > maxHeight) maxHeight = posRect.Bottom - posRect.Top;
                    if (posRect.Bottom > rowBottom) rowBottom = posRect.Bottom;
                    // Every entry that starts left of the new rectangle and whose top is above the
                    // center moves the insertion point past it, so the last such entry wins.
                    if (info.NewControlRect.Left > posRect.Left && center.Y > posRect.Top) {
                        info.DockBreak = false;
                        info.InsPos = index + 1;
                    }
                    // This entry ends a row if it is the last one, if the next entry starts a row,
                    // or if the next slot is where the control was taken from and that slot had
                    // started a row. The Count check comes first, so the index + 1 access is never
                    // made past the end.
                    if (index == ayj.Count - 1 || index + 1 == info.PrevIndex && wasBreak != false || ((TDockPos)ayj[index + 1]).Break) {
                        // When the center lies above the bottom of the rows seen so far, the
                        // control belongs to this row. It opens a new line only when nothing
                        // precedes it and it lies above this entry.
                        if (center.Y < rowBottom) {
                            info.NewLine = info.InsPos == 0 && center.Y < posRect.Top;
                            TCustomControlBar.FinishInsert(ref insetHeights, ref prevIndexes, ref breaks, this, ref info);
                            return;
                        }
                        // Otherwise the control lies below this row. It would start the next row
                        // if it begins left of this entry, or if this entry has no SubItem.
                        info.DockBreak = posRect.Left > info.NewControlRect.Left || pos.SubItem == null;
                        info.InsPos = index + 1;
                        // maxHeight restarts for the next row: RowSize with RowSnap, otherwise 0.
                        if (RowSnap) maxHeight = (int)RowSize;
                        else maxHeight = 0;
                    }
                    index++;
                } while (index != last);
            }
            // Reached when the center lies below every row, so the control goes at the last chosen
            // slot.
            TCustomControlBar.FinishInsert(ref insetHeights, ref prevIndexes, ref breaks, this, ref info);
        }

        internal void PictureChanged(object sender) {
            // ayi is set only while WMEraseBkgnd tiles the picture. During that, a palette change
            // is followed by an immediate Update; otherwise the bar is just invalidated.
            if (ayk.Graphic != null && this.DoPaletteChange() && ayi) Update();
            if (!ayi) Invalidate();
        }

        internal void SetPicture([In] TPicture value) {
            // Assign copies the new picture into the owned TPicture, so ownership and the OnChange
            // link stay with the bar.
            ayk.Assign(value);
        }

        internal void SetRowSize(TRowSize value) {
            // Only the stored value changes; no realignment is started here.
            if (value != RowSize) this.ayl = value;
        }

        internal void SetRowSnap(bool value) {
            if (value != this.RowSnap) this.f = value;
        }

        /// <summary>
        /// Removes the first entry whose control matches, checking row entries as well as head
        /// entries.
        /// </summary>
        internal void RemoveDockPos(TControl control) {
            ayf = control;
            int index;
            TDockPos pos;
            int last = ayj.Count - 1;
            index = 0;
            if (last >= index) {
                last++;
                do {
                    pos = (TDockPos)ayj[index];
                    if (object.Equals(pos.Control, control)) {
                        // A removed entry that started a row hands that role to its successor.
                        // Removing the first band of row 2 keeps the next band at the start of row
                        // 2 instead of joining row 1.
                        if (pos.Break && index < ayj.Count - 1) ((TDockPos)ayj[index + 1]).Break = true;
                        Unit.FreeDockPos(ayj, pos);
                        break;
                    }
                    index++;
                } while (index != last);
            }
        }

        /// <summary>
        /// Reconciles ayj with the children. Returns true only when the given control had no entry
        /// yet, so it was newly inserted. New controls are inserted in top-to-bottom, left-to-right
        /// order. The given control, if it already had an entry, is taken out and placed again from
        /// its current rectangle.
        /// </summary>
        internal bool UpdateItems(TControl control) {
            int posIndex;
            TDockPos nextPos;
            int lastPos;
            TControl child;
            bool result = false;
            int i, subIndex, movedIndex;
            bool hadBreak, found;
            TList newControls;
            TRect movedRect = new TRect(), bounds;
            bool visibilityChanged, visible;
            TDockPos movedPos, followPos;
            bool[] breaks = null;
            int[] prevIndexes = null, insetHeights = null;
            bool changedPriorBreak = false;
            newControls = new TList();
            try {
                newControls.Capacity = ControlCount;
                movedIndex = -1;
                visibilityChanged = false;
                i = 0;
                if (ControlCount - 1 >= i) {
                    do {
                        child = get_Controls(i);
                        // A child counts as visible at design time even when hidden, matching the
                        // visibility rule in InsertDockPos.
                        visible = !((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && !child.Visible);
                        found = false;
                        posIndex = 0;
                        if ((lastPos = ayj.Count - 1) >= posIndex) {
                            lastPos++;
                            do {
                                if (((TDockPos)ayj[posIndex]).Parent == null && object.Equals(((TDockPos)ayj[posIndex]).Control, child)) {
                                    // Any change of an entry's visibility is remembered, so the
                                    // bar is repainted once at the end.
                                    visibilityChanged = visibilityChanged || ((TDockPos)ayj[posIndex]).Visible != visible;
                                    ((TDockPos)ayj[posIndex]).Visible = visible;
                                    found = true;
                                    break;
                                }
                                posIndex++;
                            } while (posIndex != lastPos);
                        }
                        // At design time, a call without a specific control drops the child's
                        // entry, so every control is placed again from its bounds.
                        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && found && control == null) {
                            found = false;
                            Unit.FreeDockPos(ayj, (TDockPos)ayj[posIndex]);
                        }
                        if (found && object.Equals(child, control)) {
                            movedIndex = posIndex;
                            movedPos = (TDockPos)ayj[posIndex];
                            // The moved control's vertical insets are recorded so InsertDockPos
                            // can rebuild its height with them.
                            AppendInt(ref insetHeights, movedPos.Insets.Top + movedPos.Insets.Bottom);
                            // While a band is being dragged, the rectangle comes from the entry's
                            // position inside its insets. Otherwise it comes from the control's
                            // bounds.
                            if (ayg != null) movedRect = Types.Unit.Rect(movedPos.Pos.X + movedPos.Insets.Left, movedPos.Pos.Y + movedPos.Insets.Top, movedPos.Pos.X + movedPos.Width - movedPos.Insets.Right, movedPos.Pos.Y + movedPos.Insets.Top + movedPos.Control.Height);
                            else movedRect = movedPos.Control.BoundsRect;
                            hadBreak = movedPos.Break;
                            // If the moved entry started a row, the next entry takes over that
                            // role. The flags tell InsertDockPos that a break moved.
                            if (hadBreak && posIndex + 1 < ayj.Count) {
                                nextPos = (TDockPos)ayj[posIndex + 1];
                                if (!nextPos.Break) {
                                    nextPos.Break = true;
                                    nextPos.TempBreak = true;
                                    changedPriorBreak = true;
                                }
                            }
                            AppendBool(ref breaks, hadBreak);
                            AppendInt(ref prevIndexes, posIndex);
                            nextPos = movedPos.SubItem;
                            // Each row entry of a multi-row control adds its break, its list index
                            // and its inset height, in chain order, and passes any row start on to
                            // its follower.
                            if (nextPos != null) do {
                                AppendBool(ref breaks, nextPos.Break);
                                subIndex = ayj.IndexOf(nextPos);
                                AppendInt(ref prevIndexes, subIndex);
                                AppendInt(ref insetHeights, nextPos.Insets.Top + nextPos.Insets.Bottom);
                                if (nextPos.Break && subIndex + 1 < ayj.Count) {
                                    followPos = (TDockPos)ayj[subIndex + 1];
                                    if (!followPos.Break) followPos.Break = true;
                                }
                                nextPos = nextPos.SubItem;
                            } while (nextPos != null); 
                            Unit.FreeDockPos(ayj, movedPos);
                        } else if (!found) {
                            if (object.Equals(child, control)) result = true;
                            // Unplaced children are kept ordered by position, so InsertDockPos
                            // meets them top to bottom.
                            InsertSorted(ref newControls, child);
                        }
                        i++;
                    } while (i != ControlCount);
                }
                i = 0;
                if (newControls.Count - 1 >= i) {
                    do {
                        bounds = ((TControl)newControls[i]).BoundsRect;
                        // New controls use their own bounds. A rowCount of -1 makes InsertDockPos
                        // measure rows and insets itself.
                        this.InsertDockPos((TControl)newControls[i], bounds, ref breaks, ref prevIndexes, ref insetHeights, null, changedPriorBreak, Unit.DefaultInsets, -1, -1, false);
                        i++;
                    } while (i != newControls.Count);
                }
                // The moved control is placed last, with roundUp true, so a partly covered extra
                // row counts as a full row.
                if (movedIndex >= 0) this.InsertDockPos(control, movedRect, ref breaks, ref prevIndexes, ref insetHeights, null, changedPriorBreak, Unit.DefaultInsets, -1, -1, true);
                if (visibilityChanged) Invalidate();
            } finally {
                // The temporary list is freed even if an insertion throws.
                newControls.Free();
            }
            return result;
        }

        [Delphi.MessageMethod(45084)]
        public virtual void CMDesignHitTest(ref TWMMouse Message) {
            int hit;
            if (ayg == null && HitTest(Message.XPos, Message.YPos) == null) hit = 0;
            else hit = 1;
            Message.Result = (int)(sbyte)hit;
        }

        [Delphi.MessageMethod(48384)]
        public virtual void CNKeyDown(ref TWMKey Message) {
            TDockPos pos;
            TPoint cursor;
            uint fromWindow;
            TPoint[] points;
            uint toWindow;
            base.CNKeyDown(ref Message);
            // Only outside design time, with AutoDrag on and a band being dragged, does this key
            // turn the band move into a drag of the control itself.
            if (Message.CharCode == 17 && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && AutoDrag && ayg != null) {
                pos = FindDockPos(ayg);
                if (pos != null && pos.Control != null) {
                    Windows.Unit.GetCursorPos(out cursor);
                    fromWindow = 0;
                    toWindow = Handle;
                    points = new TPoint[1];
                    points[0] = cursor;
                    Windows.Unit.MapWindowPoints(fromWindow, toWindow, points, 1);
                    DragControl(pos.Control, cursor.X, cursor.Y, true);
                }
            }
        }

        [Delphi.MessageMethod(20)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) {
            // A DC supplied with the message becomes the canvas handle for this paint and is
            // released again in the finally or else branch.
            if (Message.DC != 0) Canvas.Handle = Message.DC;
            if (ayk.Graphic != null)
                try {
                    int rowCount, row, col, colCount;
                    TRect clientRect = ClientRect;
                    bool oldPainting = ayi;
                    ayi = true;
                    try {
                        // Tiles the picture from the origin. The inclusive loops draw one extra
                        // column and row to cover remainders: a width of 250 with 100-pixel tiles
                        // gives 250 / 100 = 2, so columns 0, 1 and 2 cover 0 to 300.
                        colCount = (clientRect.Right - clientRect.Left) / ayk.Width;
                        col = 0;
                        if (colCount >= col) {
                            colCount++;
                            do {
                                rowCount = (clientRect.Bottom - clientRect.Top) / ayk.Height;
                                row = 0;
                                if (rowCount >= row) {
                                    rowCount++;
                                    do {
                                        Canvas.Draw(col * ayk.Width, row * ayk.Height, ayk.Graphic);
                                        row++;
                                    } while (row != rowCount);
                                }
                                col++;
                            } while (col != colCount);
                        }
                    } finally {
                        ayi = oldPainting;
                    }
                } finally {
                    if (Message.DC != 0) Canvas.Handle = 0;
                    // Result 1 is set even if drawing throws, so the background counts as erased.
                    Message.Result = 1;
                }
            else {
                // Without a picture, the client area is filled with the bar's Color before the
                // base handler runs.
                Canvas.Brush.Color = Color;
                Canvas.Brush.Style = TBrushStyle.bsSolid;
                Canvas.FillRect(ClientRect);
                if (Message.DC != 0) Canvas.Handle = 0;
                base.WMEraseBkgnd(ref Message);
            }
        }

        [Delphi.MessageMethod(45108)]
        public virtual void CMInvalidate(ref TMessage Message) {
            int index;
            // A zero WParam invalidates each child as well as the bar itself.
            if (Message.WParam == 0) {
                index = 0;
                if (ControlCount - 1 >= index) {
                    do {
                        get_Controls(index).Invalidate();
                        index++;
                    } while (index != ControlCount);
                }
            }
            base.CMInvalidate(ref Message);
        }

        protected internal override void ControlListChange(bool Inserting, TControl Child) {
            base.ControlListChange(Inserting, Child);
            if (!Inserting) {
                // On removal, a dragged band that leaves stops being tracked, and its entry goes,
                // before resizing and repainting.
                if (object.Equals(Child, ayg)) ayg = null;
                RemoveDockPos(Child);
                if (AutoSize) AdjustSize();
                Invalidate();
            }
        }

        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight) {
            TDockPos pos;
            int index;
            bool result = true;
            int last;
            // Sizes change only with a window handle and, at design time, only when there are
            // children. Otherwise the result is true and the sizes are left as passed.
            if (HandleAllocated()) if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 || ControlCount > 0) switch (Align) {
                    case TAlign.alLeft:
                    case TAlign.alRight:
                        NewWidth = 0;
                        last = ayj.Count - 1;
                        index = 0;
                        if (last >= index) {
                            last++;
                            do {
                                pos = (TDockPos)ayj[index];
                                // Width is the farthest right edge of any visible head entry. For
                                // TempPos.X 40, a 100-pixel control and insets 11 + 2, that is
                                // 153; the frame width is then added.
                                if (pos.Parent == null) if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || pos.Control.Visible) if (pos.TempPos.X + pos.Control.Width + pos.Insets.Left + pos.Insets.Right > NewWidth) NewWidth = pos.TempPos.X + pos.Control.Width + pos.Insets.Left + pos.Insets.Right;
                                index++;
                            } while (index != last);
                        }
                        NewWidth = NewWidth + (Width - ClientWidth);
                        break;
                    default:
                        NewHeight = 0;
                        last = ayj.Count - 1;
                        index = 0;
                        if (last >= index) {
                            last++;
                            do {
                                pos = (TDockPos)ayj[index];
                                // Height is the lowest bottom edge the same way. For TempPos.Y 26,
                                // a 22-pixel control and insets 2 + 2, that is 52, plus the frame
                                // height.
                                if (pos.Parent == null) if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || pos.Control.Visible) if (pos.TempPos.Y + pos.Control.Height + pos.Insets.Top + pos.Insets.Bottom > NewHeight) NewHeight = pos.TempPos.Y + pos.Control.Height + pos.Insets.Top + pos.Insets.Bottom;
                                index++;
                            } while (index != last);
                        }
                        NewHeight = NewHeight + (Height - ClientHeight);
                        break;
                }
            return result;
        }

        protected internal override unsafe void CreateParams(ref TCreateParams Params) {
            base.CreateParams(ref Params);
            fixed (Windows.TWndClassInfo* windowClass = &Params.WindowClass) {
                // Masks off the two lowest bits of the window class style inherited from the base.
                windowClass->style = windowClass->style & 4294967292;
            }
        }

        protected internal virtual void DoBandMove(TControl Control, ref TRect ARect) {
            if (ayo != null) ayo(this, Control, ref ARect);
        }

        protected internal virtual void DoBandPaint(TControl Control, TCanvas Canvas, ref TRect ARect, ref TBandPaintOptions Options) {
            if (ayp != null) ayp(this, Control, Canvas, ref ARect, ref Options);
        }

        /// <summary>
        /// Without a handler the move is allowed. A handler can veto it by setting allow to false.
        /// </summary>
        protected internal virtual bool DoBeginBandMove(TControl Control) {
            bool allow = true;
            if (ayq != null) ayq(this, Control, ref allow);
            return allow;
        }

        protected internal virtual void DoEndBandMove(TControl Control) {
            if (ayr != null) ayr(this, Control);
        }

        protected internal override void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept) {
            base.DockOver(Source, X, Y, State, ref Accept);
            // A floating control that enters while docking is accepted, and AutoDrag and AutoDock
            // are on, becomes the dragged band. Its drag ends and a message posted to the bar
            // carries its Left and Top, each cut to 16 bits.
            if (AutoDrag) if (Accept && State == TDragState.dsDragEnter && AutoDock && Source.Control.Floating) {
                    ayg = Source.Control;
                    ayg.EndDrag(true);
                    Windows.Unit.PostMessage(Handle, 513, 1, Windows.Unit.MakeLong((ushort)ayg.Left, (ushort)ayg.Top));
                }
        }

        /// <summary>
        /// Returns true only if the bar is visible and not loading, the picture has a modified,
        /// non-zero palette, and the parent form is active with a handle. A zero palette just
        /// clears the modified flag.
        /// </summary>
        protected internal bool DoPaletteChange() {
            TGraphic graphic;
            TCustomForm form;
            bool result = false;
            graphic = ayk.Graphic;
            if (Visible && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && graphic != null && graphic.PaletteModified)
                if (graphic.Palette == 0) graphic.PaletteModified = false;
                else {
                    form = Forms.Unit.GetParentForm(this, true);
                    if (form != null && form.Active && form.HandleAllocated()) {
                        // While ayi is set the form handles the message at once; otherwise the
                        // message is posted for later.
                        if (ayi) form.Perform(783, 0, 0);
                        else Windows.Unit.PostMessage(form.Handle, 783, 0, 0);
                        result = true;
                        graphic.PaletteModified = false;
                    }
                }
            return result;
        }

        protected internal virtual bool DragControl(TControl AControl, int X, int Y, [DefaultParameterValue(false)] bool KeepCapture) {
            bool allow = true;
            // OnBandDrag can veto. When allowed, BeginDrag starts at once with -1 as its
            // threshold.
            if (AControl != null && aym != null) aym(this, AControl, ref allow);
            if (allow) AControl.BeginDrag(true, -1);
            return allow;
        }

        protected internal virtual void GetControlInfo(TControl AControl, ref TRect Insets, ref int PreferredSize, ref int RowCount) {
            // A row count of 0 becomes 1 before the handler sees it, so handlers start from at
            // least one row.
            if (RowCount == 0) RowCount = 1;
            if (ayn != null) ayn(this, AControl, ref Insets, ref PreferredSize, ref RowCount);
        }

        [return: Windows.HPALETTE]
        protected internal override uint GetPalette() {
            // Zero means the bar has no picture palette.
            uint palette = 0;
            if (ayk.Graphic != null) palette = ayk.Graphic.Palette;
            return palette;
        }

        public override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock) {
            base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
            // The base decision can only be narrowed here, never widened.
            CanDock = CanDock && !this.e ? true : false;
        }

        protected internal TControl HitTest(int X, int Y) {
            // The lookup result counts only if it is a TDockPos. Otherwise, or when nothing is
            // found, the result is null.
            TDockPos pos = a(X, Y) as TDockPos;
            if (pos != null) return pos.Control;
            else return null;
        }

        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) {
            TDockPos pos;
            base.MouseDown(Button, Shift, X, Y);
            if (MouseCapture) {
                // Every band move starts from a fresh layout: all entries are freed and rebuilt by
                // realigning.
                ResetItems(this);
                if (ayg != null) pos = FindDockPos(ayg);
                else pos = a(X, Y) as TDockPos;
                // Outside design time, a double-click with AutoDrag first tries to drag the
                // control itself. Only if that is not attempted or is refused, and OnBeginBandMove
                // allows it, does a band move begin.
                if (pos != null) if ((Shift & TShiftState.ssDouble) == 0 || !AutoDrag || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || !DragControl(pos.Control, X, Y, false))) if (DoBeginBandMove(pos.Control)) {
                            ayg = pos.Control;
                            if (object.Equals(ayf, ayg)) ayf = null;
                            else StickControls();
                            // ayh keeps the offset from the mouse to the band's origin, so the
                            // band does not jump to the cursor while moving.
                            ayh = Types.Unit.Point(pos.TempPos.X - X, pos.TempPos.Y - Y);
                        }
            }
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y) {
            TDockPos pos;
            int margin;
            base.MouseMove(Shift, X, Y);
            if (MouseCapture && ayg != null) {
                pos = FindDockPos(ayg);
                if (pos != null) {
                    // The band follows the mouse by the stored offset. TempPos and TempWidth are
                    // the values CanAutoSize reads.
                    pos.Pos.X = X + ayh.X;
                    pos.Pos.Y = Y + ayh.Y;
                    pos.TempPos = pos.Pos;
                    pos.TempWidth = pos.Control.Width + pos.Insets.Left + pos.Insets.Right;
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && AutoDrag) {
                        // A band pulled more than its control's height outside the client area
                        // becomes a real drag. With a control 22 high and ClientWidth 300, that
                        // starts past X = 322 or before X = -22.
                        margin = pos.Control.Height;
                        if ((pos.Pos.X < -margin || pos.Pos.Y < -margin || pos.Pos.X > ClientWidth + margin || pos.Pos.Y > ClientHeight + margin) && DragControl(pos.Control, X, Y, true)) {
                            return;
                        }
                    }
                    // The layout is rebuilt around the moved control on every mouse move that did
                    // not start a drag.
                    this.RealignControls(pos.Control);
                }
            }
        }

        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) {
            TControl control;
            if (ayg != null) {
                control = ayg;
                // The dragged band is cleared before StickControls and the end event, so handlers
                // see the move as finished.
                ayg = null;
                if (object.Equals(ayf, control)) ayf = null;
                else StickControls();
                DoEndBandMove(control);
            }
            base.MouseUp(Button, Shift, X, Y);
        }

        protected internal virtual void PaintControlFrame(TCanvas Canvas, TControl AControl, ref TRect ARect) {
            cp grabber = new cp();
            grabber.Canvas = Canvas;
            // Frame and grabber are both drawn unless OnBandPaint clears their flags or changes
            // the rectangle.
            TBandPaintOptions options = TBandPaintOptions.bpoGrabber | TBandPaintOptions.bpoFrame;
            DoBandPaint(AControl, grabber.Canvas, ref ARect, ref options);
            if ((options & TBandPaintOptions.bpoFrame) != 0) Windows.Unit.DrawEdge(grabber.Canvas.Handle, ref ARect, 4, 15);
            if ((options & TBandPaintOptions.bpoGrabber) != 0) {
                // The grabber is a strip 2 pixels wide, 3 pixels in from the left, from Top + 2 to
                // Bottom - 3. For ARect (10, 0, 100, 26) it is (13, 2, 15, 23).
                grabber.R = Types.Unit.Rect(ARect.Left + 3, ARect.Top + 2, ARect.Left + 3 + 2, ARect.Bottom - 3);
                DrawGrabber(ref grabber);
            }
        }

        [Browsable(false)]
        public TPicture Picture {
            get => ayk;
            [param: In]
            set => SetPicture(value);
        }

        protected internal bool AutoDock {
            get => aye;
            set => aye = value;
        }

        protected internal bool AutoDrag {
            get => ayd;
            set => ayd = value;
        }

        /// <summary>
        /// The re-declared properties pass through to the base, so the base behavior is unchanged.
        /// </summary>
        protected internal bool AutoSize {
            get => base.AutoSize;
            set => base.AutoSize = value;
        }

        protected internal TBevelKind BevelKind {
            get => base.BevelKind;
            [param: In]
            set => base.BevelKind = value;
        }

        protected internal bool DockSite {
            get => base.DockSite;
            set => base.DockSite = value;
        }

        protected internal TRowSize RowSize {
            // Changing RowSize affects only later placements made by InsertDockPos and
            // FinishInsert.
            get => ayl;
            set => SetRowSize(value);
        }

        protected internal bool RowSnap {
            get => this.f;
            set => this.SetRowSnap(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandDragEvent get_OnBandDrag() { return this.aym; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandDrag(TBandDragEvent Value) {
            this.aym = Value;
        }

        /// <summary>
        /// Each event holds one handler: add replaces the current one, and remove clears it only
        /// when the same handler is given. The accessors are synchronized on the instance.
        /// </summary>
        [Browsable(false)]
        protected internal event TBandDragEvent OnBandDrag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnBandDrag(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that is not the current one leaves the event unchanged.
                if (this.get_OnBandDrag() == value) set_OnBandDrag(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandInfoEvent get_OnBandInfo() { return this.ayn; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandInfo(TBandInfoEvent Value) {
            this.ayn = Value;
        }

        [Browsable(false)]
        protected internal event TBandInfoEvent OnBandInfo {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnBandInfo(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // As with OnBandDrag, only the current handler can be removed.
                if (this.get_OnBandInfo() == value) set_OnBandInfo(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandMoveEvent get_OnBandMove() { return this.ayo; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandMove(TBandMoveEvent Value) {
            this.ayo = Value;
        }

        [Browsable(false)]
        protected internal event TBandMoveEvent OnBandMove {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnBandMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnBandMove() == value) set_OnBandMove(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandPaintEvent get_OnBandPaint() { return this.ayp; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandPaint(TBandPaintEvent Value) {
            this.ayp = Value;
        }

        [Browsable(false)]
        protected internal event TBandPaintEvent OnBandPaint {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnBandPaint(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnBandPaint() == value) set_OnBandPaint(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBeginBandMoveEvent get_OnBeginBandMove() { return this.ayq; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBeginBandMove(TBeginBandMoveEvent Value) {
            this.ayq = Value;
        }

        [Browsable(false)]
        protected internal event TBeginBandMoveEvent OnBeginBandMove {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnBeginBandMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnBeginBandMove() == value) set_OnBeginBandMove(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TEndBandMoveEvent get_OnEndBandMove() { return this.ayr; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnEndBandMove(TEndBandMoveEvent Value) {
            this.ayr = Value;
        }

        [Browsable(false)]
        protected internal event TEndBandMoveEvent OnEndBandMove {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnEndBandMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnEndBandMove() == value) set_OnEndBandMove(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnPaint() { return this.ays; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnPaint(TNotifyEvent Value) {
            this.ays = Value;
        }

        [Browsable(false)]
        protected internal event TNotifyEvent OnPaint {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnPaint(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (get_OnPaint() == value) set_OnPaint(null);
            }
        }
        static TCustomControlBar() {
            // Runs the static constructor of Unit first, so DefaultInsets and the entry helpers
            // are ready before any bar exists.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        private static bool PropagateParentPos([In] ref co state, TDockPos pos, [In] TPoint origin, int width) {
            if (pos.Parent != null) if (origin.X != pos.Parent.TempPos.X || width != pos.Parent.TempWidth) {
                    pos = pos.Parent;
                    do {
                        pos.TempPos.X = origin.X;
                        pos.TempWidth = width;
                        state.Redo = pos;
                        pos = pos.Parent;
                    } while (pos != null);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Inserts before the first item that is lower, or at the same Top and further left, and
        /// appends otherwise. A control at (50, 0) goes before one at (80, 0), and one at (10, 30)
        /// goes after both.
        /// </summary>
        private static void InsertSorted(ref TList list, TControl control) {
            TControl item;
            int index;
            int last = list.Count - 1;
            index = 0;
            if (last >= index) {
                last++;
                do {
                    item = (TControl)list[index];
                    if (control.Top < item.Top || control.Top == item.Top && control.Left < item.Left) {
                        list.Insert(index, control);
                        return;
                    }
                    index++;
                } while (index != last);
            }
            list.Add(control);
        }

        /// <summary>
        /// Grows the array by one and copies the old items. A null array gives a one-element
        /// result.
        /// </summary>
        private static void AppendInt(ref int[] items, int value) {
            int count = items != null ? items.Length : 0;
            int[] grown = new int[count + 1];
            if (count > 0) Array.Copy(items, grown, count);
            grown[count] = value;
            items = grown;
        }

        private static void AppendBool(ref bool[] items, bool value) {
            int count = items != null ? items.Length : 0;
            bool[] grown = new bool[count + 1];
            if (count > 0) Array.Copy(items, grown, count);
            grown[count] = value;
            items = grown;
        }

        /// <summary>
        /// Creates the entry at info.InsPos. Any control placed at index 0 starts a row. When the
        /// entry really moved, or a row start was handed on, the entry now at that slot stops
        /// starting a row unless the new one sits on a new line.
        /// </summary>
        private static void FinishInsert([In] ref int[] insetHeights, [In] ref int[] prevIndexes, [In] ref bool[] breaks, [In] TCustomControlBar bar, [In] ref cn info) {
            if (info.InsPos == 0) info.DockBreak = true;
            TDockPos pos;
            if (info.PrevIndex != info.InsPos || info.ChangedPriorBreak)
                if (info.DockBreak && info.InsPos < bar.ayj.Count) {
                    pos = (TDockPos)bar.ayj[info.InsPos];
                    if (!info.NewLine && pos.Break) {
                        pos.Break = false;
                        pos.TempBreak = false;
                    }
                }
            int height;
            // With RowSnap each entry is exactly one row high. Otherwise it takes the rectangle's
            // height.
            if (bar.RowSnap) height = (int)bar.RowSize;
            else height = info.NewControlRect.Bottom - info.NewControlRect.Top;
            pos = Unit.CreateDockPos(info.AControl, info.DockBreak, info.IsVisible, info.NewControlRect.TopLeft, info.NewControlRect.Right - info.NewControlRect.Left, height, info.Parent, info.Insets, info.RowCount);
            // Linking the parent's SubItem builds the chain that UpdateItems follows for multi-row
            // controls.
            if (info.Parent != null) info.Parent.SubItem = pos;
            bar.ayj.Insert(info.InsPos, pos);
            // A control spanning rows places one more entry a row lower, with this entry as
            // parent. With 3 rows of 26 starting at Top 0, row entries follow at Top 26 and 52.
            if (info.RowCount > 1) {
                info.RowCount = info.RowCount - 1;
                info.NewControlRect.Top = info.NewControlRect.Top + (int)bar.RowSize;
                bar.InsertDockPos(info.AControl, info.NewControlRect, ref breaks, ref prevIndexes, ref insetHeights, pos, false, info.Insets, info.PreferredSize, info.RowCount, false);
            }
        }

        private static void DrawGrabber([In] ref cp grabber) {
            // The left and top edges use one pen color, and the right and bottom edges use
            // another, giving a two-tone grabber.
            grabber.Canvas.Pen.Color = (TColor)(-16777196);
            grabber.Canvas.MoveTo(grabber.R.Left + 2, grabber.R.Top);
            grabber.Canvas.LineTo(grabber.R.Left, grabber.R.Top);
            grabber.Canvas.LineTo(grabber.R.Left, grabber.R.Bottom + 1);
            grabber.Canvas.Pen.Color = (TColor)(-16777200);
            grabber.Canvas.MoveTo(grabber.R.Right, grabber.R.Top);
            grabber.Canvas.LineTo(grabber.R.Right, grabber.R.Bottom);
            grabber.Canvas.LineTo(grabber.R.Left, grabber.R.Bottom);
        }

        private static void ResetItems([In] TCustomControlBar bar) {
            // Frees every entry from last to first, then empties the list and forgets the dragged
            // and inserted controls before a full realign.
            int index = bar.ayj.Count - 1;
            if (index >= 0) do {
                    ((TDockPos)bar.ayj[index]).Free();
                    index--;
                } while (index != -1);
            bar.ayj.Clear();
            bar.ayg = null;
            bar.ayf = null;
            bar.RealignControls(null);
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class ll : hd {
            public ll() {
                FInstanceTypeHandle = typeof(TCustomControlBar).TypeHandle;
                FClassParent = cme;
            }

            static ll() {
                cqi = new ll();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomControlBar).TypeHandle);
            }

            /// <summary>
            /// Creates a new TCustomControlBar for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                return new TCustomControlBar(AOwner);
            }
        }
    }
}
