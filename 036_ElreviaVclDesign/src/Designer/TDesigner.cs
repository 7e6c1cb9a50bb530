/*
 * Turns mouse and keyboard events from a design surface into selecting, creating, moving and
 * resizing items. The constructor registers the designer as a surface listener. MouseDown chooses
 * a drag parent and a TDragAction, and DragBegin records the anchor and shows drag boxes. Each
 * MouseMove recomputes the rectangle through CalcDragRect, and MouseUp passes the result to
 * DragEnd, which applies the action. fDragAction is the shared state that gates the drag steps,
 * with daNone meaning no drag is under way. Positions snap to a grid that defaults to 8 by 8, and
 * changes to Selections are bracketed by BeginSelect and EndSelect.
 */
namespace Elrevia.Vcl.Design.Designer {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Types;

    public partial class TDesigner : IDesignSurfaceListener, ISurfaceDesigner, IDisposable {
        /// <summary>
        /// Bit masks tested against the TShiftState value cast to int. The shift bit also decides
        /// whether a click toggles the item in the selection, and whether Tab moves forward.
        /// </summary>
        private const int ssShiftMask = 1;
        private const int ssCtrlMask = 4;
        private const int ssRightMask = 16;

        internal IDesignSurface fDesignSurface;
        internal ISelections fSelections;
        internal IGrabHandles fGrabHandles;
        internal ITools fTools;
        internal TPoint fGridSize;
        /// <summary>
        /// Designer coordinates where the current drag started. DragCancel ends the drag at this
        /// same point.
        /// </summary>
        internal TPoint fAnchor;
        /// <summary>
        /// For create and select, this is in DragParent-local coordinates. For size, it is in the
        /// terms of the selected item's BoundsRect. For move, only Left and Top are used, holding
        /// the snapped offset, and Right and Bottom stay zero.
        /// </summary>
        internal TRect fDragRect;
        /// <summary>
        /// Edges that a size drag moves. MouseDown resets this to all four edges before reading the
        /// grab handle's value.
        /// </summary>
        internal TMoveAffects fDragAffects;
        internal TDragAction fDragAction;
        internal bool fLocked;
        internal bool fGridAlign;
        /// <summary>
        /// Container whose children a drag creates into, selects among, or moves.
        /// </summary>
        internal IItem fDragParent;
        /// <summary>
        /// Non-null only between DragBegin and DoneDragBoxes.
        /// </summary>
        internal IDragBoxes fDragBoxes;
        protected internal bool Disposed_;

        internal void CreateDraggedItem() {
            // Creates the item in DragRect, which is local to DragParent, then makes it the only
            // selection.
            IItem NewItem = DesignSurface.CreateItem(DragParent, DragRect);
            Select(NewItem, false);
        }

        internal void MoveSelection() {
            // DragRect.TopLeft holds the move offset from CalcDragRect. When Unit.IsNullPoint
            // reports that point, nothing is moved and Modified is not raised.
            if (!Unit.IsNullPoint(DragRect.TopLeft)) {
                int Last = Selections.Count - 1;
                for (int Index = 0; Index <= Last; Index++) {
                    IItem Item = Selections[Index];
                    Item.BoundsRect = Unit.MoveRect(Item.BoundsRect, DragRect.Left, DragRect.Top);
                }
                // Called once after all items have moved, so the grab handles and the surface are
                // refreshed a single time.
                Modified();
            }
        }

        internal void SelectInDragRect() {
            // The drag rectangle is widened by one on the right and bottom before intersecting, so
            // an item whose edge lies exactly on the rectangle's far edge still counts as hit.
            fDragRect.Right = fDragRect.Right + 1;
            fDragRect.Bottom = fDragRect.Bottom + 1;
            bool Extend = false;
            int Last = DesignSurface.ItemsCount - 1;
            for (int Index = 0; Index <= Last; Index++) {
                IItem Item = DesignSurface[Index];
                TRect Overlap;
                // Only direct children of DragParent are considered. The first hit replaces the
                // selection and each later hit extends it. If nothing is hit, the selection is
                // left as it was.
                if (Unit.SameItem(Item.Parent, DragParent) && Elrevia.Vcl.Types.Unit.IntersectRect(out Overlap, Item.BoundsRect, DragRect)) {
                    Select(Item, Extend);
                    Extend = true;
                }
            }
        }

        internal void SizeSelectedItem() {
            // Only reached for daSize, which MouseDown starts when a single item is selected, so
            // Item is expected to be non-null here.
            IItem Item = SelectedItem();
            // Skips the assignment and the Modified notification when the drag ended where it
            // began.
            if (!Elrevia.Vcl.Types.Unit.EqualRect(Item.BoundsRect, DragRect)) {
                Item.BoundsRect = DragRect;
                Modified();
            }
        }

        internal void UpdateDragBoxes([In()] TRect NewRect) {
            // Must run before fDragRect is replaced, because the move case shifts the boxes by the
            // difference between the new offset and the old one in DragRect. For example, going
            // from offset (8,0) to (16,8) moves them by (8,8).
            switch (DragAction) {
                case TDragAction.daCreate:
                case TDragAction.daSelect:
                case TDragAction.daSize: {
                    // Create, select and size each show a single box, added by AddDragBoxes as
                    // index 0, which is reshaped to the new rectangle.
                    fDragBoxes.Change(0, NewRect);
                    break;
                }
                case TDragAction.daMove: {
                    fDragBoxes.MoveBy(NewRect.Left - DragRect.Left, NewRect.Top - DragRect.Top);
                    break;
                }
            }
        }

        internal void DoneDragBoxes() {
            // Safe to call more than once; the second call finds fDragBoxes already null.
            if (fDragBoxes != null) {
                fDragBoxes.Done();
                fDragBoxes = null;
            }
        }

        internal void AddDragBoxes() {
            switch (DragAction) {
                case TDragAction.daCreate:
                case TDragAction.daSize: {
                    fDragBoxes.Add(DragRect, TDesignBoxStyle.dbsItem);
                    break;
                }
                case TDragAction.daSelect: {
                    fDragBoxes.Add(DragRect, TDesignBoxStyle.dbsSelection);
                    break;
                }
                case TDragAction.daMove: {
                    // Moving shows one box per selected item. Only items that are children of
                    // DragParent get a box, matching what RestrictSelection keeps when the drag
                    // starts.
                    int Last = Selections.Count - 1;
                    for (int Index = 0; Index <= Last; Index++) {
                        IItem Item = Selections[Index];
                        if (Unit.SameItem(Item.Parent, DragParent)) fDragBoxes.Add(Item.BoundsRect, TDesignBoxStyle.dbsItem);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the sibling closest to Item in the arrow's direction, comparing candidates only
        /// against others with the same Parent. It returns null when no sibling qualifies, and on
        /// equal distances the earliest in surface order wins because the comparison is strict.
        /// </summary>
        internal IItem FindNearestItem([In()] IItem Item, TDesignKeyCode KeyCode) {
            TRect ItemRect = Item.BoundsRect;
            TPoint Center;
            Center.X = (ItemRect.Left + ItemRect.Right) / 2;
            Center.Y = (ItemRect.Top + ItemRect.Bottom) / 2;
            IItem Parent = Item.Parent;
            IItem Result = null;
            int BestDistance = int.MaxValue;
            int Last = DesignSurface.ItemsCount - 1;
            for (int Index = 0; Index <= Last; Index++) {
                IItem Candidate = DesignSurface[Index];
                if (!Unit.SameItem(Candidate, Item) && Unit.SameItem(Parent, Candidate.Parent)) {
                    TRect CandidateRect = Candidate.BoundsRect;
                    TPoint Direction;
                    Direction.X = (CandidateRect.Left + CandidateRect.Right) / 2 - Center.X;
                    Direction.Y = (CandidateRect.Top + CandidateRect.Bottom) / 2 - Center.Y;
                    TPoint Gap;
                    Gap.X = Unit.RangeDistance(ItemRect.Left, ItemRect.Right, CandidateRect.Left, CandidateRect.Right);
                    Gap.Y = Unit.RangeDistance(ItemRect.Top, ItemRect.Bottom, CandidateRect.Top, CandidateRect.Bottom);
                    // A candidate qualifies when its center lies on the arrow's side of Item's
                    // center, and its gap along the arrow's axis is at least its gap across it
                    // (for Left and Right), or at most that gap (for Up and Down).
                    bool InDirection = false;
                    switch (KeyCode) {
                        case TDesignKeyCode.dkLeft: if (Direction.X < 0 && Gap.X >= Gap.Y) InDirection = true; break;
                        case TDesignKeyCode.dkRight: if (Direction.X > 0 && Gap.X >= Gap.Y) InDirection = true; break;
                        case TDesignKeyCode.dkUp: if (Direction.Y < 0 && Gap.X <= Gap.Y) InDirection = true; break;
                        case TDesignKeyCode.dkDown: if (Direction.Y > 0 && Gap.X <= Gap.Y) InDirection = true; break;
                    }
                    if (InDirection) {
                        // For ranking, the cross-axis gap is replaced by the distance from the
                        // candidate's span to Item's center line. A candidate lined up with Item's
                        // middle therefore scores on its main-axis gap alone.
                        switch (KeyCode) {
                            case TDesignKeyCode.dkLeft:
                            case TDesignKeyCode.dkRight: {
                                Gap.Y = Unit.RangeDistance(CandidateRect.Top, CandidateRect.Bottom, Center.Y, Center.Y);
                                break;
                            }
                            case TDesignKeyCode.dkUp:
                            case TDesignKeyCode.dkDown: {
                                Gap.X = Unit.RangeDistance(CandidateRect.Left, CandidateRect.Right, Center.X, Center.X);
                                break;
                            }
                        }
                        // Squared Euclidean distance, which avoids a square root and keeps the
                        // same order.
                        int Distance = Gap.X * Gap.X + Gap.Y * Gap.Y;
                        if (Distance < BestDistance) {
                            Result = Candidate;
                            BestDistance = Distance;
                        }
                    }
                }
            }
            return Result;
        }

        internal void RestrictSelection([In()] IItem Parent) {
            // Walks backwards so that removing by index never shifts an entry that is still to be
            // checked.
            int Index = Selections.Count - 1;
            if (Index >= 0) do {
                if (!Unit.SameItem(Selections[Index].Parent, Parent)) Selections.Remove(Index);
                Index--;
            } while (!(Index == -1));
        }

        /// <summary>
        /// Builds the rectangle for the current pointer position according to DragAction. Pos and
        /// Anchor arrive in designer coordinates.
        /// </summary>
        internal TRect CalcDragRect([In()] TPoint Pos) {
            TRect Result = default(TRect);
            switch (DragAction) {
                case TDragAction.daCreate:
                case TDragAction.daSelect: {
                    // Both corners go from designer to global coordinates and then into
                    // DragParent's local space, so the rectangle matches the BoundsRect of
                    // DragParent's children.
                    Result.TopLeft = DragParent.GlobalToLocal(DesignSurface.DesignerToGlobal(Anchor));
                    Result.BottomRight = DragParent.GlobalToLocal(DesignSurface.DesignerToGlobal(Pos));
                    if (DragAction == TDragAction.daCreate) {
                        Result.TopLeft = PointToGrid(Result.TopLeft, false);
                        Result.BottomRight = PointToGrid(Result.BottomRight, false);
                    }
                    // Normalizes a drag made up or to the left. Example for a create with grid 8
                    // and anchor and position at local (3,5) and (20,2): snapping gives (0,8) and
                    // (24,0), swapping gives 0..24 by 0..8, and the +1 below makes Right 25 and
                    // Bottom 9.
                    if (Result.Left > Result.Right) Swap(ref Result.Left, ref Result.Right);
                    if (Result.Top > Result.Bottom) Swap(ref Result.Top, ref Result.Bottom);
                    if (DragAction != TDragAction.daCreate) break;

                    Result.Right = Result.Right + 1;
                    Result.Bottom = Result.Bottom + 1;
                    break;
                }
                case TDragAction.daMove: {
                    // Move keeps only the pointer's offset from the anchor, snapped with zero
                    // offset so the selection moves by whole grid steps. With grid 8, a drag of 13
                    // pixels gives 16 and a drag of 3 gives 0.
                    Result.Left = SnapToGrid(Pos.X - Anchor.X, 0, GridSize.X, false);
                    Result.Top = SnapToGrid(Pos.Y - Anchor.Y, 0, GridSize.Y, false);
                    Result.Right = 0;
                    Result.Bottom = 0;
                    break;
                }
                case TDragAction.daSize: {
                    // Delta is in designer coordinates and is added directly to the edges of the
                    // selected item's BoundsRect.
                    TPoint Delta;
                    Delta.X = Pos.X - Anchor.X;
                    Delta.Y = Pos.Y - Anchor.Y;
                    Result = SelectedItem().BoundsRect;

                    // Edges snap relative to the surface offset, so grid lines stay aligned with
                    // what PointToGrid uses.
                    TPoint Offset = DesignSurface.GetOffset();
                    if ((DragAffects & TMoveAffects.gaLeft) != 0)
                        Result.Left = SnapEdge(this, Result.Left, Delta.X, Offset.X, GridSize.X, 0);
                    if ((DragAffects & TMoveAffects.gaTop) != 0)
                        Result.Top = SnapEdge(this, Result.Top, Delta.Y, Offset.Y, GridSize.Y, 0);
                    if ((DragAffects & TMoveAffects.gaRight) != 0)
                        Result.Right = SnapEdge(this, Result.Right, Delta.X, Offset.X, GridSize.X, 1);
                    if ((DragAffects & TMoveAffects.gaBottom) != 0)
                        Result.Bottom = SnapEdge(this, Result.Bottom, Delta.Y, Offset.Y, GridSize.Y, 1);
                    // Dragging an edge past the opposite one flips the rectangle instead of
                    // producing a negative size.
                    if (Result.Left > Result.Right) Swap(ref Result.Left, ref Result.Right);
                    if (Result.Top > Result.Bottom) Swap(ref Result.Top, ref Result.Bottom);
                    break;
                }
            }
            return Result;
        }

        internal void NudgeSelection(TPoint Delta, bool Resize) {
            // Nudging does nothing when the selection is empty or the designer is locked.
            if (Selections.Count != 0 && !Locked) {
                DesignSurface.ValidateModification();
                // Drops any selected item that is not a sibling of the first one, so the nudge
                // applies to a single parent's children.
                RestrictSelection(Selections[0].Parent);
                int Last = Selections.Count - 1;
                for (int Index = 0; Index <= Last; Index++) {
                    IItem Item = Selections[Index];
                    // Resize grows the rectangle by Delta through Unit.GrowRect; otherwise
                    // Unit.MoveRect shifts it.
                    if (Resize) Item.BoundsRect = Unit.GrowRect(Item.BoundsRect, Delta.X, Delta.Y);
                    else Item.BoundsRect = Unit.MoveRect(Item.BoundsRect, Delta.X, Delta.Y);
                }
                Modified();
            }
        }

        /// <summary>
        /// Rounds Value to the nearest grid line at Offset + k*Size, but only when Force is set or
        /// grid alignment is on and the surface has not disabled snapping. Size must not be zero in
        /// that case, since it is used as a divisor.
        /// </summary>
        internal int SnapToGrid(int Value, int Offset, int Size, bool Force) {
            int Result = Value;
            if (Force || GridAlign && !DesignSurface.GridSnapDisabled()) {
                // Adds half a cell so the truncation below rounds to nearest. With Offset 0 and
                // Size 8, the value 13 becomes 17 and then 16.
                Value += Size / 2 - Offset;
                // The % operator truncates toward zero, so negative values are shifted down by
                // Size-1 first. With Size 8, the value -5 becomes -1, then -8, and stays at -8;
                // the value -3 becomes 1 and then 0.
                if (Value < 0) Value -= Size - 1;
                Result = Value - Value % Size + Offset;
            }
            return Result;
        }

        /// <summary>
        /// Decides the drag parent, the selection change and the drag action for a press, then
        /// starts the drag when an action remains. MoveAffects is non-default when the press is on
        /// a grab handle.
        /// </summary>
        protected internal void MouseDown(IItem Sender, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y, bool DoubleClick, TMoveAffects MoveAffects = default(TMoveAffects), bool NonClient = false) {
            // Ends any drag still running without applying it. This also leaves fDragAction at
            // daNone, so a locked designer with no grab handle starts from no action.
            DragCancel();
            fDragParent = null;
            DesignSurface.Focus();
            try {
                if (Sender != null) {
                    // With shift held and a single selection, the drag stays in that item's parent
                    // as long as the parent contains Sender. Otherwise Sender itself becomes the
                    // starting point.
                    if (((int)Shift & ssShiftMask) != 0 && SelectedItem() != null) {
                        fDragParent = SelectedItem().Parent;
                        if (DragParent == null || !DragParent.Contains(Sender)) fDragParent = Sender;
                    } else fDragParent = Sender;
                    while (!DragParent.IsContainer()) fDragParent = DragParent.Parent;
                    while (!Sender.Selectable()) Sender = Sender.Parent;
                }
                fDragAffects = TMoveAffects.gaLeft | TMoveAffects.gaTop | TMoveAffects.gaRight | TMoveAffects.gaBottom;
                // A grab handle press on a locked designer returns at once. Grabbing all four
                // edges means a move, while any subset means a resize of those edges.
                if (MoveAffects != default(TMoveAffects)) {
                    if (Locked) return;
                    fDragAffects = MoveAffects;
                    if (MoveAffects != (TMoveAffects.gaLeft | TMoveAffects.gaTop | TMoveAffects.gaRight | TMoveAffects.gaBottom)) fDragAction = TDragAction.daSize;
                    else fDragAction = TDragAction.daMove;
                } else if (!Locked) fDragAction = TDragAction.daMove;

                // A selected tool turns any client-area press into creating an item, and clears
                // the current selection.
                if (Tools.ToolSelected() && !NonClient) {
                    fDragAction = TDragAction.daCreate;
                    ClearSelection();
                } else if (DoubleClick && (5 & (byte)Elrevia.Delphi.Units.System.ConvertSet((ulong)(uint)(int)Shift, 1, 0, 1, 0)) == 0) {
                    fDragAction = TDragAction.daNone;
                    // A double click on the root, or on an item outside a multi-item selection,
                    // selects the item before editing it. Inside such a selection, the item is
                    // edited without changing the selection.
                    if (Unit.SameItem(Sender, DesignSurface.Root) || Selections.Count != 1 && !Selections.Selected(Sender)) {
                        Select(Sender, false);
                        Edit(Sender);
                    } else Edit(Sender);
                } else if (Unit.SameItem(Sender, DesignSurface.Root) || ((int)Shift & ssCtrlMask) != 0) {
                    fDragAction = TDragAction.daSelect;
                    if (!Unit.SameItem(Sender, DragParent) && Sender.HasSelectableChildren()) fDragParent = Sender;
                    if (((int)Shift & ssShiftMask) == 0) Select(DesignSurface.Root, false);
                } else if (((int)Shift & ssShiftMask) == 0) {
                    fDragParent = Sender.Parent;
                    if (!Selections.Selected(Sender)) Select(Sender, false);
                    if (!Locked) RestrictSelection(DragParent);
                } else {
                    // Shift-click toggles Sender in the selection and starts no drag.
                    fDragAction = TDragAction.daNone;
                    Select(Sender, true);
                }

                // The right-button bit cancels any drag and refreshes grab handles for a single
                // selection.
                if (((int)Shift & ssRightMask) != 0) {
                    fDragAction = TDragAction.daNone;
                    if (Selections.Count == 1) GrabHandles.Selection = SelectedItem();
                    DesignSurface.UpdateSelection();
                }
                if (NonClient) fDragAction = TDragAction.daNone;

                if (DragAction != TDragAction.daNone) DragBegin(X, Y);
            } catch {
                fDragAction = TDragAction.daNone;
                throw;
            }
        }
        /// <summary>
        /// Explicit interface members only forward to the protected internal methods of the same
        /// name.
        /// </summary>
        void IDesignSurfaceListener.MouseDown(IItem Sender, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y, bool DoubleClick, TMoveAffects MoveAffects, bool NonClient) {
            this.MouseDown(Sender, Shift, X, Y, DoubleClick, MoveAffects, NonClient);
        }

        protected internal void MouseMove(int X, int Y) {
            if (DragAction != TDragAction.daNone) DragTo(X, Y);
        }
        void IDesignSurfaceListener.MouseMove(int X, int Y) {
            this.MouseMove(X, Y);
        }

        protected internal void MouseUp(int X, int Y) {
            if (DragAction != TDragAction.daNone) DragEnd(X, Y, true);
        }
        void IDesignSurfaceListener.MouseUp(int X, int Y) {
            this.MouseUp(X, Y);
        }

        protected internal void Key(TDesignKeyCode KeyCode, Elrevia.Vcl.Classes.TShiftState Shift, char Ch) {
            switch (KeyCode) {
                // Delete cancels any drag before the surface removes the selection.
                case TDesignKeyCode.dkDelete: {
                    DeleteSelection();
                    break;
                }
                case TDesignKeyCode.dkLeft:
                case TDesignKeyCode.dkRight:
                case TDesignKeyCode.dkUp:
                case TDesignKeyCode.dkDown: {
                    HandleArrowKey(this, KeyCode, Shift);
                    break;
                }
                case TDesignKeyCode.dkTab: {
                    // Tab selects the surface's next item after the current single selection,
                    // going backwards when the shift bit is set.
                    Select(DesignSurface.FindNextItem(SelectedItem(), ((int)Shift & ssShiftMask) == 0), false);
                    break;
                }
                case TDesignKeyCode.dkEscape: {
                    HandleEscape(this);
                    break;
                }
            }
        }
        void IDesignSurfaceListener.Key(TDesignKeyCode KeyCode, Elrevia.Vcl.Classes.TShiftState Shift, char Ch) {
            this.Key(KeyCode, Shift, Ch);
        }

        protected internal void Close() {
            // Undoes the AddListener done in the constructor. The null check makes a second call
            // harmless.
            if (DesignSurface != null) {
                fDesignSurface.RemoveListener(this);
                fDesignSurface = null;
            }
        }
        void ISurfaceDesigner.Close() {
            this.Close();
        }

        protected internal void CancelDragging() {
            DragCancel();
        }
        void IDesignSurfaceListener.CancelDragging() {
            this.CancelDragging();
        }
        void ISurfaceDesigner.CancelDragging() {
            this.CancelDragging();
        }

        protected internal bool GetLocked() {
            return Locked;
        }
        bool ISurfaceDesigner.Locked {
            get { return this.GetLocked(); }
        }

        /// <summary>
        /// Snaps both coordinates against the surface offset, using the grid size of each axis.
        /// </summary>
        protected internal TPoint PointToGrid(TPoint Pos, bool Force = false) {
            TPoint Result;
            TPoint Offset = DesignSurface.GetOffset();
            Result.X = SnapToGrid(Pos.X, Offset.X, GridSize.X, Force);
            Result.Y = SnapToGrid(Pos.Y, Offset.Y, GridSize.Y, Force);
            return Result;
        }
        TPoint ISurfaceDesigner.PointToGrid(TPoint Pos, bool Force) {
            return this.PointToGrid(Pos, Force);
        }

        protected internal TPoint GetGridSize() {
            return fGridSize;
        }
        TPoint ISurfaceDesigner.GridSize {
            get { return this.GetGridSize(); }
            set { this.SetGridSize(value); }
        }

        protected internal void SetGridSize([In()] TPoint Value) {
            fGridSize = Value;
        }

        protected internal bool GetGridAligned() {
            return fGridAlign;
        }
        bool ISurfaceDesigner.GridAligned {
            get { return this.GetGridAligned(); }
            set { this.SetGridAligned(value); }
        }

        protected internal void SetGridAligned(bool Value) {
            fGridAlign = Value;
        }

        protected internal void BeginSelect() {
            Selections.BeginSelections();
        }

        protected internal void ClearSelection() {
            Selections.Clear();
        }

        /// <summary>
        /// Hides grab handles while dragging and asks the surface for drag boxes scoped to
        /// DragParent. The initial rectangle is computed at the anchor itself, so for a move it
        /// starts at a zero offset.
        /// </summary>
        protected internal void DragBegin(int X, int Y) {
            GrabHandles.Selection = null;
            fDragBoxes = DesignSurface.BeginDragging(DragParent);
            fAnchor.X = X;
            fAnchor.Y = Y;
            fDragRect = CalcDragRect(fAnchor);
            AddDragBoxes();
        }

        protected internal void DragCancel() {
            // Ending at the anchor without accepting only tears down the drag boxes and refreshes
            // grab handles; nothing is applied.
            DragEnd(fAnchor.X, fAnchor.Y, false);
        }

        protected internal void DragEnd(int X, int Y, bool Accept) {
            // Does nothing when no drag is under way, which lets DragCancel be called freely.
            if (DragAction != TDragAction.daNone) {
                DoneDragBoxes();
                TDragAction Action = DragAction;
                // The action is cleared before the result is applied. Select calls made while
                // applying it then see daNone, and they update the grab handles.
                fDragAction = TDragAction.daNone;
                BeginSelect();
                try {
                    if (Accept) {
                        switch (Action) {
                            case TDragAction.daCreate: CreateDraggedItem(); break;
                            case TDragAction.daSelect: SelectInDragRect(); break;
                            case TDragAction.daMove: MoveSelection(); break;
                            case TDragAction.daSize: SizeSelectedItem(); break;
                        }
                    }
                } finally {
                    // Runs even if applying fails, so a single selection gets its grab handles
                    // back.
                    if (Selections.Count == 1) GrabHandles.Selection = SelectedItem();
                    EndSelect();
                }
            }
        }

        protected internal void DragTo(int X, int Y) {
            TRect NewRect = CalcDragRect(Elrevia.Vcl.Types.Unit.Point(X, Y));
            // Unchanged rectangles are ignored, so pointer jitter within one grid cell does not
            // redraw the boxes.
            if (!Elrevia.Vcl.Types.Unit.EqualRect(NewRect, DragRect)) {
                UpdateDragBoxes(NewRect);
                fDragRect = NewRect;
            }
        }

        protected internal void Edit([In()] IItem Item) {
            Item.Edit();
        }

        protected internal void EndSelect() {
            Selections.EndSelections();
        }

        /// <summary>
        /// Reports whether the surface root is part of the selection; arrow keys do nothing while
        /// it is.
        /// </summary>
        protected internal bool IsDesignerSelected() {
            var Root = DesignSurface.Root;
            var Last = Selections.Count - 1;
            for (var Index = 0; Index <= Last; Index++) {
                if (Unit.SameItem(Root, Selections[Index])) return true;
            }
            return false;
        }

        protected internal void Select([In()] IItem Item, bool Extend) {
            // A null item leaves the selection untouched. With Extend set, the item is toggled in
            // or out; otherwise it replaces the whole selection.
            if (Item != null) {
                BeginSelect();
                try {
                    if (Extend) {
                        if (Selections.Selected(Item)) Selections.Remove(Item);
                        else Selections.Add(Item);
                    } else {
                        ClearSelection();
                        Selections.Add(Item);
                    }
                    // During a drag, grab handles stay hidden; DragEnd restores them afterwards.
                    if (DragAction == TDragAction.daNone) {
                        if (Selections.Count == 1) GrabHandles.Selection = Item;
                        else GrabHandles.Selection = null;
                    }
                } finally {
                    EndSelect();
                }
            }
        }

        protected internal IItem SelectedItem() {
            // Returns null for both an empty selection and a multi-item one.
            if (Selections.Count == 1) return Selections[0];
            else return null;
        }

        protected internal TPoint Anchor {
            get => fAnchor;
        }

        protected internal TDragAction DragAction {
            get => fDragAction;
        }

        protected internal TMoveAffects DragAffects {
            get => fDragAffects;
        }

        protected internal IItem DragParent {
            get => fDragParent;
        }

        protected internal TRect DragRect {
            get => fDragRect;
        }

        protected internal IDesignSurface DesignSurface {
            get => fDesignSurface;
        }

        protected internal IGrabHandles GrabHandles {
            get => fGrabHandles;
        }

        protected internal bool GridAlign {
            get => fGridAlign;
        }

        protected internal TPoint GridSize {
            get => fGridSize;
        }

        protected internal ISelections Selections {
            get => fSelections;
        }

        protected internal ITools Tools {
            get => fTools;
        }

        public TDesigner([In()] IDesignSurface DesignSurface, [In()] ISelections Selections, [In()] ITools Tools) {
            fDesignSurface = DesignSurface;
            // A null surface is accepted, but then no grab handles are obtained and the designer
            // is not registered as a listener.
            if (DesignSurface != null) {
                fDesignSurface.AddListener(this);
                fGrabHandles = fDesignSurface.GrabHandles;
            }
            fSelections = Selections;
            fTools = Tools;
            fGridAlign = true;
            fGridSize.X = 8;
            fGridSize.Y = 8;
        }

        public virtual void Dispose() {
            // Only marks the instance; detaching from the surface is done by Close.
            if (!Disposed_) Disposed_ = true;
        }

        public void DeleteSelection() {
            DragCancel();
            DesignSurface.DeleteSelection();
        }

        /// <summary>
        /// Detaches from the surface through Close before TObjectHelper.Free releases the object.
        /// </summary>
        public void Free() {
            if (this != null) {
                Close();
                Elrevia.Delphi.TObjectHelper.Free(this);
            }
        }

        public virtual void Modified() {
            // Grab handles are refreshed before the surface is told about the change.
            GrabHandles.Update();
            DesignSurface.Modified();
        }

        public void Lock() {
            // Locking blocks nudges, grab-handle drags and plain-click moves, while clicks still
            // change the selection. Grab handles are refreshed so their look can follow the lock.
            fLocked = true;
            GrabHandles.Update();
        }

        public void Unlock() {
            fLocked = false;
            GrabHandles.Update();
        }

        [Browsable(false)]
        public bool Locked {
            get => fLocked;
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TDesigner.bn Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }

        public static bool ClassNameIs(TDesigner.bn Self, [In()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDesigner.bn Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }

        public static Type ClassInfo(TDesigner.bn Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }

        public static bool InheritsFrom(TDesigner.bn Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TDesigner.bn Self, [In()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }

        public static string MethodName(TDesigner.bn Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }

        public object FieldAddress([In()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the type initializer of Unit to run before TDesigner is first used.
        /// </summary>
        static TDesigner() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        private static void Swap(ref int First, ref int Second) {
            int Temp = First;
            First = Second;
            Second = Temp;
        }

        /// <summary>
        /// Moves an edge by Delta and snaps it, except that the edge stays put when it is already
        /// within one cell of the snapped spot and no farther from the pointer. With Value 10,
        /// Delta 3 and Size 8, the snapped spot is 16 and the edge stays at 10. With Delta 5, it
        /// snaps to 16.
        /// </summary>
        private static int SnapEdge([In()] TDesigner Designer, int Value, int Delta, int Offset, int Size, int Adjust) {
            int Moved = Value + Delta;
            // Adjust 1 snaps the coordinate just before a right or bottom edge and then adds the
            // one back, matching the +1 that CalcDragRect gives those edges when creating.
            int Snapped = Designer.SnapToGrid(Moved - Adjust, Offset, Size, false) + Adjust;
            if (System.Math.Abs(Value - Snapped) < Size && System.Math.Abs(Value - Moved) <= System.Math.Abs(Snapped - Moved)) Snapped = Value;
            return Snapped;
        }

        private static void HandleArrowKey([In()] TDesigner Designer, TDesignKeyCode KeyCode, Elrevia.Vcl.Classes.TShiftState Shift) {
            // Arrow keys do nothing while the root is selected.
            if (!Designer.IsDesignerSelected()) {
                // When the ConvertSet test gives zero, the arrow moves the single selection to the
                // nearest sibling in that direction. With no single selection, nothing happens.
                if ((5 & (byte)Elrevia.Delphi.Units.System.ConvertSet((ulong)(uint)(int)Shift, 1, 0, 1, 0)) == 0) {
                    IItem Item = Designer.SelectedItem();
                    if (Item != null) {
                        Item = Designer.FindNearestItem(Item, KeyCode);
                        if (Item != null) Designer.Select(Item, false);
                    }
                } else if (((int)Shift & ssCtrlMask) != 0) {
                    // With the control bit, the selection moves by the q.a entry for this key,
                    // scaled by the grid size when the shift bit is also set. Without control, the
                    // same entry resizes the selection.
                    TPoint Delta = q.a[(int)KeyCode - 1];
                    if (((int)Shift & ssShiftMask) != 0) {
                        Delta.X = Delta.X * Designer.GridSize.X;
                        Delta.Y = Delta.Y * Designer.GridSize.Y;
                    }
                    Designer.NudgeSelection(Delta, false);
                } else Designer.NudgeSelection(q.a[(int)KeyCode - 1], true);
            }
        }

        private static void HandleEscape([In()] TDesigner Designer) {
            // The action is read before DragCancel resets it, so the choice below reflects the
            // drag that Escape interrupted.
            var Action = Designer.DragAction;

            if (Designer.DragAction != TDragAction.daNone) Designer.DragCancel();
            if (Action == TDragAction.daNone || Action == TDragAction.daMove) {
                IItem Item;
                if (Designer.Selections.Count >= 1) Item = Designer.Selections[0];
                else Item = null;

                var Root = Designer.DesignSurface.Root;
                // Walks up from the first selected item to its nearest selectable ancestor below
                // the root, and selects that ancestor.
                if (Item != null && Item.Parent != null && !Unit.SameItem(Item, Root)) {
                    do Item = Item.Parent;
                    while (!Unit.SameItem(Item, Root) && !Item.Selectable());
                    if (!Unit.SameItem(Item, Root)) {
                        Designer.Select(Item, false);
                        if (Action != TDragAction.daMove) return;
                        // If Escape interrupted a move, a new press is replayed on the ancestor at
                        // the cursor, so the drag continues with the parent instead of the child.
                        var Cursor = Designer.DesignSurface.CursorPosition();
                        Designer.MouseDown(Item, default(Elrevia.Vcl.Classes.TShiftState), Cursor.X, Cursor.Y, false);
                        return;
                    }
                }

                // With no drag under way and no selectable ancestor below the root, Escape clears
                // the selection and hides the grab handles.
                if (Action == TDragAction.daNone) {
                    Designer.ClearSelection();
                    Designer.GrabHandles.Selection = null;
                }
            }
        }
    }
}
