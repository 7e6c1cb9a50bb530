/*
 * Turns mouse and key events from a design surface into selection changes, drag operations and
 * guideline painting. MouseDown picks a drag action and a drag parent, then calls DragBegin. Each
 * DragTo call recomputes the drag rectangle through GetDragRect, with grid, margin and align
 * snapping, moves the drag boxes and repaints guidelines. DragEnd clears the drag state and
 * applies the result through DoDragCreate, DoDragSelect, DoDragMove or DoDragSize, inside a
 * BeginSelect/EndSelect bracket. The FDrag* fields and the FHorzGuides/FVertGuides lists are
 * shared across these calls; GetGuides fills the lists, and DragEnd or ShowSelectionGuidelines
 * empties them.
 */
namespace Elrevia.Vcl.Design;

using Elrevia.Delphi;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// The view/controller class.
/// </summary>
[TUnitName("Elrevia.Vcl.Design.Designer")]
public partial class TDesigner : IDesignSurfaceListener, ISurfaceDesigner, System.IDisposable
{
    /// <summary>
    /// Surface this designer listens to; the constructor registers with it and Close unregisters
    /// and sets it to null.
    /// </summary>
    internal IDesignSurface FDesignSurface;

    internal ISelections FSelections;

    internal IGrabHandles FGrabHandles;

    internal ITools FTools;

    /// <summary>
    /// Grid step per axis, 8 by 8 from the constructor; also used as the largest distance at which
    /// a guide can capture an edge.
    /// </summary>
    internal TPoint FGridSize;

    /// <summary>
    /// Mouse point the drag is measured from: DragTo takes deltas against it, and DragCancel ends
    /// the drag at this point.
    /// </summary>
    internal TPoint FAnchor;

    /// <summary>
    /// Last rectangle computed by GetDragRect; in move mode only TopLeft is used and it holds the
    /// offset, not bounds.
    /// </summary>
    internal TRect FDragRect;

    /// <summary>
    /// Edges the drag changes; all four together mean a move, any other non-zero set means a
    /// resize.
    /// </summary>
    internal TMoveAffects FDragAffects;

    internal TDragAction FDragAction;

    /// <summary>
    /// Bounds the size drag starts from; GetDragRect adds deltas to it and DoDragSize compares
    /// against it.
    /// </summary>
    internal TRect FOriginalBounds;

    /// <summary>
    /// When set, MouseDown and MoveBy refuse moves and resizes.
    /// </summary>
    internal bool FLocked;

    internal bool FGridAlign;

    internal bool FGuidelines;

    /// <summary>
    /// Container whose children a drag creates, selects or moves; MouseDown sets it and DragBoxesOn
    /// and DoDragSelect filter by it.
    /// </summary>
    internal IItem FDragParent;

    /// <summary>
    /// Boxes drawn while dragging; DragBoxesOff frees this object and also drops FBoxesEx and
    /// FGuidelinePainter.
    /// </summary>
    internal IDragBoxes FBoxes;

    /// <summary>
    /// Optional extended box interface; when present, moved items that support IItemEx are drawn
    /// with their drag image.
    /// </summary>
    internal IDragBoxesEx FBoxesEx;

    /// <summary>
    /// Painter whose lines are currently shown; Key checks it for null so guidelines are not
    /// rebuilt on every repeated key down.
    /// </summary>
    internal IGuidelinePainter FGuidelinePainter;

    /// <summary>
    /// GuideEntry objects from other items whose guides go in this list by AddItemGuides' mask;
    /// GetGuides sorts them and DragEnd empties them.
    /// </summary>
    internal TObjectList FHorzGuides;

    internal TObjectList FVertGuides;

    /// <summary>
    /// Guidelines of the item being dragged, matched against the entries in the two guide lists.
    /// </summary>
    internal IItemGuidelines FDragGuide;

    /// <summary>
    /// Wrapper of the dragged item; its Offset and BoundsRect are rewritten during a drag so the
    /// snap methods see the tentative position.
    /// </summary>
    internal IItemWrapper FDragItem;

    /// <summary>
    /// Guide types PaintDragItemGuides draws from the horizontal list; ShowSelectionGuidelines sets
    /// both masks.
    /// </summary>
    internal TGuideTypes FAllowedHorzGuides;

    internal TGuideTypes FAllowedVertGuides;

    /// <summary>
    /// Set once Dispose has freed the guide lists, so a second call does nothing.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Runs at the end of an accepted create drag: the surface builds an item in DragParent with
    /// DragRect, and it becomes the only selection (Select ignores a null item).
    /// </summary>
    internal void DoDragCreate()
    {
        IItem item = DesignSurface.CreateItem(DragParent, DragRect);
        Select(item, false);
    }

    /// <summary>
    /// In move mode DragRect.TopLeft is the offset, so a zero point means the mouse came back to
    /// the start and nothing is changed or reported.
    /// </summary>
    internal void DoDragMove()
    {
        TRect dragRect = DragRect;
        // Example: an offset of (16, 8) shifts every selected item 16 right and 8 down, followed
        // by one Modified call for the whole group.
        if (!Designer.PointZero(dragRect.TopLeft)) {
            for (int i = 0; i <= Selections.Count - 1; i++) {
                IItem iItem = Selections[i];
                iItem.BoundsRect = Designer.OffsetRect(iItem.BoundsRect, DragRect.Left, DragRect.Top);
            }
            Modified();
        }
    }

    /// <summary>
    /// Widens the stored FDragRect in place by one on the right and bottom before the intersection
    /// test.
    /// </summary>
    internal void DoDragSelect()
    {
        ref TRect rect = ref FDragRect;
        rect.Right++;
        ref TRect rect2 = ref FDragRect;
        rect2.Bottom++;
        // False for the first hit so Select replaces the old selection; later hits extend it.
        bool flag = false;
        for (int i = 0; i <= DesignSurface.ItemsCount - 1; i++) {
            IItem iItem = DesignSurface[i];
            // Only children of DragParent whose bounds intersect the band are taken.
            if (Designer.SameItem(iItem.Parent, DragParent) && Types.IntersectRect(out _, iItem.BoundsRect, DragRect)) {
                Select(iItem, flag);
                flag = true;
            }
        }
    }

    /// <summary>
    /// Applies to the one selected item only, and writes bounds and reports a change only when the
    /// rectangle differs from the start.
    /// </summary>
    internal void DoDragSize()
    {
        IItem iItem = SelectedItem();
        if (!Types.EqualRect(FOriginalBounds, DragRect)) {
            iItem.BoundsRect = DragRect;
            Modified();
        }
    }

    /// <summary>
    /// Create, select and size drags show a single box, replaced at index 0; move boxes are shifted
    /// by the change in offset instead.
    /// </summary>
    internal void DragBoxesMoveTo([In] TRect NewRect)
    {
        switch (DragAction) {
            case TDragAction.daCreate:
            case TDragAction.daSelect:
            case TDragAction.daSize:
                FBoxes.Change(0, NewRect);
                break;
            case TDragAction.daMove: {
                IDragBoxes iDragBoxes20 = FBoxes;
                // Example: stored offset (8, 0) and new offset (16, 8) give MoveBy(8, 8), so the
                // boxes follow each step and not the total.
                int dx = NewRect.Left - DragRect.Left;
                int dy = NewRect.Top - DragRect.Top;
                iDragBoxes20.MoveBy(dx, dy);
                break;
            }
        }
    }

    /// <summary>
    /// Does nothing when no boxes exist, so it can be called at every drag end.
    /// </summary>
    internal void DragBoxesOff()
    {
        if (FBoxes != null) {
            FBoxes.Done();
            TObjectHelper.Free(FBoxes);
            FBoxes = null;
            FBoxesEx = null;
            FGuidelinePainter = null;
        }
    }

    /// <summary>
    /// Adds the boxes a drag starts with; FBoxes must already exist.
    /// </summary>
    internal void DragBoxesOn()
    {
        switch (DragAction) {
            case TDragAction.daCreate:
            case TDragAction.daSize:
                FBoxes.Add(DragRect, TDesignBoxStyle.dbsItem);
                break;
            case TDragAction.daSelect:
                FBoxes.Add(DragRect, TDesignBoxStyle.dbsSelection);
                break;
            case TDragAction.daMove: {
                // Only selected items inside DragParent get a box; others are left out of the
                // move.
                for (int i = 0; i <= Selections.Count - 1; i++) {
                    IItem iItem = Selections[i];
                    if (Designer.SameItem(iItem.Parent, DragParent)) {
                        if (FBoxesEx != null) {
                            object extended;
                            bool value = SysUtils.Supports(iItem, typeof(IItemEx).TypeHandle, out extended);
                            IItemEx ExtendedItem = extended as IItemEx;
                            if (value) {
                                FBoxesEx.Add(iItem.BoundsRect, ExtendedItem.GetDragImage(), TDesignBoxStyle.dbsItem);
                                // Skips the plain box, since this item already got one with its
                                // drag image.
                                continue;
                            }
                        }
                        FBoxes.Add(iItem.BoundsRect, TDesignBoxStyle.dbsItem);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Picks the sibling (same parent, not the item itself) that arrow key Key leads to, or null
    /// when none lies that way.
    /// </summary>
    internal IItem FindNearestItem([In] IItem Item, TDesignKeyCode Key)
    {
        IItem result = null;

        TRect boundsRect = Item.BoundsRect;
        TPoint position;
        {
            // Centre of the item, by integer division: bounds (0, 0, 20, 10) give (10, 5).
            position.X = (boundsRect.Left + boundsRect.Right) / 2;
            position.Y = (boundsRect.Top + boundsRect.Bottom) / 2;
        }
        IItem parent = Item.Parent;
        // Best score so far; a candidate must score strictly lower to replace the current result,
        // so on ties the earlier one is kept.
        int num = int.MaxValue;
        for (int i = 0; i <= DesignSurface.ItemsCount - 1; i++) {
            IItem iItem = DesignSurface[i];
            if (!Designer.SameItem(iItem, Item) && Designer.SameItem(parent, iItem.Parent)) {
                TRect boundsRect2 = iItem.BoundsRect;
                TPoint position2;
                {
                    // Signed distance between centres, giving which side of the item the candidate
                    // lies on.
                    position2.X = (boundsRect2.Left + boundsRect2.Right) / 2 - position.X;
                    position2.Y = (boundsRect2.Top + boundsRect2.Bottom) / 2 - position.Y;
                }
                TPoint position3;
                {
                    position3.X = Designer.Spacing(boundsRect.Left, boundsRect.Right, boundsRect2.Left, boundsRect2.Right);
                    position3.Y = Designer.Spacing(boundsRect.Top, boundsRect.Bottom, boundsRect2.Top, boundsRect2.Bottom);
                }
                bool flag = false;
                // A candidate counts for left or right only if its X spacing is at least its Y
                // spacing, and for up or down only if its Y spacing is at least its X spacing.
                switch (Key) {
                    case TDesignKeyCode.dkLeft:
                        if (position2.X < 0 && position3.X >= position3.Y) {
                            flag = true;
                        }
                        break;
                    case TDesignKeyCode.dkRight:
                        if (position2.X > 0 && position3.X >= position3.Y) {
                            flag = true;
                        }
                        break;
                    case TDesignKeyCode.dkUp:
                        if (position2.Y < 0 && position3.X <= position3.Y) {
                            flag = true;
                        }
                        break;
                    case TDesignKeyCode.dkDown:
                        if (position2.Y > 0 && position3.X <= position3.Y) {
                            flag = true;
                        }
                        break;
                }
                if (flag) {
                    // The spacing across the key's axis is measured again against the item's
                    // centre line, so a candidate level with the centre scores on distance along
                    // the axis alone.
                    switch (Key) {
                        case TDesignKeyCode.dkLeft:
                        case TDesignKeyCode.dkRight:
                            position3.Y = Designer.Spacing(boundsRect2.Top, boundsRect2.Bottom, position.Y, position.Y);
                            break;
                        case TDesignKeyCode.dkUp:
                        case TDesignKeyCode.dkDown:
                            position3.X = Designer.Spacing(boundsRect2.Left, boundsRect2.Right, position.X, position.X);
                            break;
                    }
                    // Score is the squared sum of both spacings; the smallest wins.
                    int num2 = position3.X * position3.X + (position3.Y * position3.Y);
                    if (num2 < num) {
                        result = iItem;
                        num = num2;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Drops every selection not under Parent; runs from the end so removals do not shift indices
    /// still to be visited.
    /// </summary>
    internal void ForceCommonSelectParent([In] IItem Parent)
    {
        for (int num = Selections.Count - 1; num >= 0; num--) {
            if (!Designer.SameItem(Selections[num].Parent, Parent)) {
                Selections.Remove(num);
            }
        }
    }

    /// <summary>
    /// Uses the surface's painter, not FGuidelinePainter; the BeginUpdate/EndUpdate pair is kept
    /// even when painting throws.
    /// </summary>
    internal void GenerateGuidelines()
    {
        IGuidelinePainter painter = DesignSurface.GuidelinePainter;
        if (painter != null) {
            painter.BeginUpdate();
            try {
                painter.ClearLines();
                PaintDragItemGuides(this, painter);
            }
            finally {
                painter.EndUpdate();
            }
        }
    }

    /// <summary>
    /// Maps a mouse point in designer coordinates to the rectangle for the current drag action;
    /// IgnoreGuides skips guide snapping and uses the grid only.
    /// </summary>
    internal TRect GetDragRect([In] TPoint Pos, [DefaultParameterValue(false)] bool IgnoreGuides)
    {
        TRect result;
        {
            result = default;
        }
        switch (DragAction) {
            case TDragAction.daCreate:
            case TDragAction.daSelect: {
                // Create and select rectangles are in the drag parent's local coordinates, reached
                // through global coordinates.
                result.TopLeft = DragParent.GlobalToLocal(DesignSurface.DesignerToGlobal(Anchor));
                result.BottomRight = DragParent.GlobalToLocal(DesignSurface.DesignerToGlobal(Pos));
                // Only create snaps both corners to the grid; a selection band follows the mouse
                // exactly.
                if (DragAction == TDragAction.daCreate) {
                    result.TopLeft = PointToGrid(result.TopLeft, false);
                    result.BottomRight = PointToGrid(result.BottomRight, false);
                }
                // Swaps so Left <= Right and Top <= Bottom whichever way the mouse was dragged.
                if (result.Left > result.Right) {
                    int num = result.Left;
                    result.Left = result.Right;
                    result.Right = num;
                }
                if (result.Top > result.Bottom) {
                    int num2 = result.Top;
                    result.Top = result.Bottom;
                    result.Bottom = num2;
                }
                // Create adds one to Right and Bottom after normalising.
                if (DragAction == TDragAction.daCreate) {
                    result.Right++;
                    result.Bottom++;
                }
                break;
            }
            case TDragAction.daMove:
                // Move rectangles carry the offset from the anchor in TopLeft.
                result.Left = Pos.X - Anchor.X;
                result.Top = Pos.Y - Anchor.Y;
                // Each axis tries a margin guide, then an align guide only if that failed; if
                // neither snaps, the raw offset is snapped to the grid with a zero grid offset.
                if (IgnoreGuides || (!SnapToMarginGuide(FDragItem, ref result.Left, FDragGuide, FVertGuides, TGuideTypes.gtMarginLeft | TGuideTypes.gtMarginRight) && !SnapToAlignGuide(ref result.Left, FDragGuide, FVertGuides, TGuideTypes.gtAlignLeft | TGuideTypes.gtAlignRight))) {
                    result.Left = SnapToGrid(Pos.X - Anchor.X, 0, GridSize.X, false);
                }
                if (IgnoreGuides || (!SnapToMarginGuide(FDragItem, ref result.Top, FDragGuide, FHorzGuides, TGuideTypes.gtMarginTop | TGuideTypes.gtMarginBottom) && !SnapToAlignGuide(ref result.Top, FDragGuide, FHorzGuides, TGuideTypes.gtAlignTop | TGuideTypes.gtAlignBottom | TGuideTypes.gtBaseline))) {
                    result.Top = SnapToGrid(Pos.Y - Anchor.Y, 0, GridSize.Y, false);
                }
                // Zeroed so DoDragMove and DragBoxesMoveTo can rely on TopLeft alone.
                result.Right = 0;
                result.Bottom = 0;
                break;
            case TDragAction.daSize: {
                // Raw mouse delta; it is overwritten below with the movement each edge really gets
                // after snapping.
                TPoint value = Types.Point(Pos.X - Anchor.X, Pos.Y - Anchor.Y);
                result = FOriginalBounds;
                TRect bounds = result;
                // With guidelines on, the tentative bounds are pushed into FDragItem first,
                // because the snap methods read FDragItem's bounds, padding and offset.
                if (!IgnoreGuides && Guidelines && FDragItem != null) {
                    if ((DragAffects & TMoveAffects.gaLeft) != 0) {
                        bounds.Left += value.X;
                    }
                    if ((DragAffects & TMoveAffects.gaTop) != 0) {
                        bounds.Top += value.Y;
                    }
                    if ((DragAffects & TMoveAffects.gaRight) != 0) {
                        bounds.Right += value.X;
                    }
                    if ((DragAffects & TMoveAffects.gaBottom) != 0) {
                        bounds.Bottom += value.Y;
                    }
                    if (bounds.Left > bounds.Right) {
                        int num = bounds.Left;
                        bounds.Left = bounds.Right;
                        bounds.Right = num;
                    }
                    if (bounds.Top > bounds.Bottom) {
                        int num2 = bounds.Top;
                        bounds.Top = bounds.Bottom;
                        bounds.Bottom = num2;
                    }
                    FDragItem.Offset = value;
                    FDragItem.BoundsRect = bounds;
                }
                // The surface offset shifts the grid lines the size edges snap to.
                TPoint offset2 = DesignSurface.GetOffset();
                if ((DragAffects & TMoveAffects.gaLeft) != 0) {
                    if (IgnoreGuides || (!SnapToMarginGuide(FDragItem, ref bounds.Left, FDragGuide, FVertGuides, TGuideTypes.gtMarginLeft) && !SnapToAlignGuide(ref bounds.Left, FDragGuide, FVertGuides, TGuideTypes.gtAlignLeft))) {
                        // No guide hit on the left edge, so it snaps to the grid with
                        // SnapSizeEdge; Extra 0 here, 1 for right and bottom edges.
                        result.Left = SnapSizeEdge(this, result.Left, value.X, offset2.X, GridSize.X, 0);
                    }
                    else {
                        result.Left = bounds.Left;
                    }
                    // Records how far the left edge really moved; if the right edge is also
                    // affected, it snaps from this value, not the raw delta.
                    value.X = result.Left - FOriginalBounds.Left;
                }
                if ((DragAffects & TMoveAffects.gaTop) != 0) {
                    if (IgnoreGuides || (!SnapToMarginGuide(FDragItem, ref bounds.Top, FDragGuide, FHorzGuides, TGuideTypes.gtMarginTop) && !SnapToAlignGuide(ref bounds.Top, FDragGuide, FHorzGuides, TGuideTypes.gtAlignTop))) {
                        result.Top = SnapSizeEdge(this, result.Top, value.Y, offset2.Y, GridSize.Y, 0);
                    }
                    else {
                        result.Top = bounds.Top;
                    }
                    value.Y = result.Top - FOriginalBounds.Top;
                }
                if ((DragAffects & TMoveAffects.gaRight) != 0) {
                    if (IgnoreGuides || (!SnapToMarginGuide(FDragItem, ref bounds.Right, FDragGuide, FVertGuides, TGuideTypes.gtMarginRight) && !SnapToAlignGuide(ref bounds.Right, FDragGuide, FVertGuides, TGuideTypes.gtAlignRight))) {
                        result.Right = SnapSizeEdge(this, result.Right, value.X, offset2.X, GridSize.X, 1);
                    }
                    else {
                        result.Right = bounds.Right;
                    }
                    value.X = result.Right - FOriginalBounds.Right;
                }
                if ((DragAffects & TMoveAffects.gaBottom) != 0) {
                    if (IgnoreGuides || (!SnapToMarginGuide(FDragItem, ref bounds.Bottom, FDragGuide, FHorzGuides, TGuideTypes.gtMarginBottom) && !SnapToAlignGuide(ref bounds.Bottom, FDragGuide, FHorzGuides, TGuideTypes.gtAlignBottom))) {
                        result.Bottom = SnapSizeEdge(this, result.Bottom, value.Y, offset2.Y, GridSize.Y, 1);
                    }
                    else {
                        result.Bottom = bounds.Bottom;
                    }
                    value.Y = result.Bottom - FOriginalBounds.Bottom;
                }
                // Normalised again because snapping can push an edge past the opposite one.
                if (result.Left > result.Right) {
                    int num5 = result.Left;
                    result.Left = result.Right;
                    result.Right = num5;
                }
                if (result.Top > result.Bottom) {
                    int num6 = result.Top;
                    result.Top = result.Bottom;
                    result.Bottom = num6;
                }
                // The snapped bounds and movement are stored back so the guideline painting that
                // follows matches the final rectangle.
                if (!IgnoreGuides && Guidelines && FDragItem != null) {
                    FDragItem.Offset = value;
                    FDragItem.BoundsRect = result;
                }
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Collects guides from every showing IItemEx item outside the selection, plus the container
    /// item. The lists are appended to, so callers empty them afterwards.
    /// </summary>
    internal void GetGuides()
    {
        for (int i = 0; i <= DesignSurface.ItemsCount - 1; i++) {
            IItem iItem = DesignSurface[i];
            if (!DesignSurface.ItemInSelections(Selections, iItem)) {
                object extended;
                bool supported = SysUtils.Supports(iItem, typeof(IItemEx).TypeHandle, out extended);
                IItemEx ExtendedItem = extended as IItemEx;
                if (supported && ExtendedItem.Showing) {
                    AddItemGuides(this, ExtendedItem);
                }
            }
        }
        IItem containerItem = DesignSurface.ContainerItem;
        object extended2;
        bool supported2 = SysUtils.Supports(containerItem, typeof(IItemEx).TypeHandle, out extended2);
        IItemEx ExtendedItem2 = extended2 as IItemEx;
        if (supported2 && ExtendedItem2.Showing) {
            AddItemGuides(this, ExtendedItem2);
        }
        // Sorted with Designer.GuideSort after all items are added.
        FHorzGuides.Sort(Designer.GuideSort);
        FVertGuides.Sort(Designer.GuideSort);
    }

    /// <summary>
    /// Moves (Size false) or grows (Size true) each selected item by Delta; does nothing with an
    /// empty selection or when locked.
    /// </summary>
    internal void MoveBy(TPoint Delta, bool Size)
    {
        if (Selections.Count == 0 || Locked) {
            return;
        }
        DesignSurface.ValidateModification();
        // Items not sharing the first selection's parent are dropped before anything moves.
        ForceCommonSelectParent(Selections[0].Parent);
        for (int i = 0; i <= Selections.Count - 1; i++) {
            IItem iItem = Selections[i];
            if (Size) {
                iItem.BoundsRect = Designer.ExpandRect(iItem.BoundsRect, Delta.X, Delta.Y);
            }
            else {
                iItem.BoundsRect = Designer.OffsetRect(iItem.BoundsRect, Delta.X, Delta.Y);
            }
        }
        // One Modified call for the whole group rather than one per item.
        Modified();
    }

    /// <summary>
    /// Rounds Coord to the nearest grid line, the lines lying at GridOffset plus multiples of
    /// GridSize; without Force it only rounds when grid alignment is on and the surface has not
    /// disabled snapping, otherwise Coord is returned as is.
    /// </summary>
    internal int SnapToGrid(int Coord, int GridOffset, int GridSize, bool Force)
    {
        int result = Coord;
        if (Force || (GridAlign && !DesignSurface.GridSnapDisabled())) {
            // Adding half a step makes the truncating remainder below round to nearest. Example:
            // Coord 13, offset 0, size 8: 17 minus 1 gives 16. With offset 3: 14 minus 6 plus 3
            // gives 11.
            Coord += GridSize / 2 - GridOffset;
            if (Coord < 0) {
                // C# % truncates toward zero, so negatives are lowered first. Example: Coord -5,
                // size 8: -1 becomes -8, remainder 0, result -8, the nearer line.
                Coord -= GridSize - 1;
            }
            result = Coord - (Coord % GridSize) + GridOffset;
        }
        return result;
    }

    /// <summary>
    /// Moves NewPos so one of the dragged item's margin guides meets a matching guide in Guides;
    /// returns true if it snapped. Only acts when guidelines are on.
    /// </summary>
    internal bool SnapToMarginGuide([In] IItemWrapper Item, ref int NewPos, [In] IItemGuidelines ADragGuides, TObjectList Guides, TGuideTypes AllowedGuides)
    {
        bool result = false;
        if (Guidelines) {
            // Every match is measured from the starting value, so a later, closer match replaces
            // an earlier one instead of stacking on it.
            int startPos = NewPos;
            // A fixed mask over AllowedGuides picks the branch: the horizontal one reads the
            // padded Left/Right span, the Y grid size and the Y offset.
            bool horizontal = ((ushort)AllowedGuides & 0xA0) != 0;
            TRect padded = Item.PaddedBoundsRect;
            int num2;
            int num3;
            int num4;
            int num5;
            if (horizontal) {
                num2 = padded.Left;
                num3 = padded.Right;
                // Capture distance starts at one grid step and shrinks to each accepted distance;
                // later matches must be at least as close, and equal ones replace it.
                num4 = GridSize.Y;
                num5 = Item.Offset.Y;
            }
            else {
                num2 = padded.Top;
                num3 = padded.Bottom;
                num4 = GridSize.X;
                num5 = Item.Offset.X;
            }
            TRect bounds = FDragItem.BoundsRect;
            TRect bounds2 = DesignSurface.ContainerItem.ClientRect;
            for (int i = 0; i <= ADragGuides.Count - 1; i++) {
                // Guide position of the dragged item plus its current drag offset.
                int num6 = ADragGuides.GetGuideOffset(i) + num5;
                TGuideType guideType = ADragGuides[i];
                // Skips dragged guide types not enabled in AllowedGuides.
                if (((ushort)AllowedGuides & (1 << (byte)guideType)) == 0) {
                    continue;
                }
                for (int j = 0; j <= Guides.Count - 1; j++) {
                    GuideEntry entry = Guides[j] as GuideEntry;
                    TRect bounds3 = entry.Item.BoundsRect;
                    // True when the entry's item is the dragged item's parent; then padding guides
                    // count and intersection of bounds is allowed.
                    bool flag = Designer.SameItem(FDragItem.Item.Parent, entry.Item.Item);
                    TGuideType entryType = entry.GuideType;
                    // Opposite margins pair up (left with right, top with bottom) between items
                    // that do not intersect; for the parent, a padding guide pairs with the
                    // same-side margin.
                    bool matches = (!Types.IntersectRect(out _, bounds, bounds3) || flag) && ((entryType == TGuideType.gtMarginLeft && guideType == TGuideType.gtMarginRight) || (entryType == TGuideType.gtMarginRight && guideType == TGuideType.gtMarginLeft) || (entryType == TGuideType.gtMarginTop && guideType == TGuideType.gtMarginBottom) || (entryType == TGuideType.gtMarginBottom && guideType == TGuideType.gtMarginTop) || (flag && ((entryType == TGuideType.gtPaddingLeft && guideType == TGuideType.gtMarginLeft) || (entryType == TGuideType.gtPaddingTop && guideType == TGuideType.gtMarginTop) || (entryType == TGuideType.gtPaddingRight && guideType == TGuideType.gtMarginRight) || (entryType == TGuideType.gtPaddingBottom && guideType == TGuideType.gtMarginBottom))));
                    bool overlaps = false;
                    if (matches) {
                        TRect guideRect = entry.GuideRect;
                        int low;
                        int high;
                        if (horizontal) {
                            low = guideRect.Left;
                            high = guideRect.Right;
                        }
                        else {
                            low = guideRect.Top;
                            high = guideRect.Bottom;
                        }
                        // The dragged item's padded span across the guide must overlap the entry's
                        // guide rectangle, so distant items in the same row or column are ignored.
                        overlaps = (num2 >= low && num2 <= high) || (num3 >= low && num3 <= high) || (low >= num2 && low <= num3) || (high >= num2 && high <= num3);
                    }
                    // Example: entry guide 100, dragged guide 97, grid 8: distance 3 passes, and
                    // NewPos becomes the start value plus 3.
                    if (overlaps && System.Math.Abs(entry.Guide - num6) <= num4) {
                        // For the parent, a guide position outside the container's client rect or
                        // the parent's bounds on that axis is ignored.
                        if (flag && ((horizontal && (num6 < bounds2.Top || num6 > bounds2.Bottom || num6 < bounds3.Top || num6 > bounds3.Bottom)) || (!horizontal && (num6 < bounds2.Left || num6 > bounds2.Right || num6 < bounds3.Left || num6 > bounds3.Right)))) {
                            continue;
                        }
                        result = true;
                        num4 = System.Math.Abs(entry.Guide - num6);
                        NewPos = startPos + (entry.Guide - num6);
                        // An exact hit cannot be improved, so searching stops.
                        if (num4 == 0) {
                            return result;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Moves NewPos so one of the dragged item's align guides meets a guide of the same type in
    /// Guides; returns true if it snapped. Works like SnapToMarginGuide with no overlap test.
    /// </summary>
    internal bool SnapToAlignGuide(ref int NewPos, [In] IItemGuidelines ADragGuides, TObjectList Guides, TGuideTypes AllowedGuides)
    {
        bool result = false;
        if (Guidelines) {
            int startPos = NewPos;
            // A fixed mask over AllowedGuides picks the axis, and with it the grid size and drag
            // offset used.
            bool horizontal = ((ushort)AllowedGuides & 0x100A) != 0;
            int num2;
            int num3;
            if (horizontal) {
                num2 = GridSize.Y;
                num3 = FDragItem.Offset.Y;
            }
            else {
                num2 = GridSize.X;
                num3 = FDragItem.Offset.X;
            }
            for (int i = 0; i <= ADragGuides.Count - 1; i++) {
                int num4 = ADragGuides.GetGuideOffset(i) + num3;
                TGuideType guideType = ADragGuides[i];
                if (((ushort)AllowedGuides & (1 << (byte)guideType)) == 0) {
                    continue;
                }
                for (int j = 0; j <= Guides.Count - 1; j++) {
                    GuideEntry entry = Guides[j] as GuideEntry;
                    TRect rect = FDragItem.Item.Parent.ClientRect;
                    // Guides outside the dragged item's parent client rect on this axis are
                    // ignored.
                    if ((horizontal && (entry.Guide < rect.Top || entry.Guide > rect.Bottom)) || (!horizontal && (entry.Guide < rect.Left || entry.Guide > rect.Right))) {
                        continue;
                    }
                    if (entry.GuideType == guideType && System.Math.Abs(entry.Guide - num4) <= num2) {
                        result = true;
                        num2 = System.Math.Abs(entry.Guide - num4);
                        NewPos = startPos + (entry.Guide - num4);
                        // A baseline hit ends the search even when it is not exact.
                        if (num2 == 0 || guideType == TGuideType.gtBaseline) {
                            return result;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Starts handling a click: cancels any drag, chooses the drag parent, updates the selection,
    /// sets FDragAction, and calls DragBegin unless the action ends up daNone. MoveAffects, when
    /// non-zero, names the edges the press drags.
    /// </summary>
    protected internal void MouseDown(IItem Sender, TShiftState Shift, int X, int Y, bool DoubleClick, TMoveAffects MoveAffects = 0, bool NonClient = false)
    {
        DragCancel();
        FDragParent = null;
        DesignSurface.Focus();
        try {
            if (Sender != null) {
                // Shift with a single selection keeps the selection's parent as drag parent when
                // it contains Sender, so a Shift drag can extend within that container.
                if (((Shift & TShiftState.ssShift) != 0) && SelectedItem() != null) {
                    FDragParent = SelectedItem().Parent;
                    if (DragParent == null || !DragParent.Contains(Sender)) {
                        FDragParent = Sender;
                    }
                }
                else {
                    FDragParent = Sender;
                }
                // Climbs to the nearest container for the drag parent, and to the nearest
                // selectable ancestor for the clicked item.
                while (!DragParent.IsContainer()) {
                    FDragParent = DragParent.Parent;
                }
                while (!Sender.Selectable()) {
                    Sender = Sender.Parent;
                }
            }
            FDragAffects = TMoveAffects.gaLeft | TMoveAffects.gaTop | TMoveAffects.gaRight | TMoveAffects.gaBottom;
            if (MoveAffects != 0) {
                // A locked designer ignores a press that would move or resize.
                if (Locked) {
                    return;
                }
                FDragAffects = MoveAffects;
                if (MoveAffects != (TMoveAffects.gaLeft | TMoveAffects.gaTop | TMoveAffects.gaRight | TMoveAffects.gaBottom)) {
                    FDragAction = TDragAction.daSize;
                }
                else {
                    FDragAction = TDragAction.daMove;
                }
            }
            else if (!Locked) {
                FDragAction = TDragAction.daMove;
            }
            // An active tool turns the press into a create drag, except on the non-client area.
            if (Tools.ToolSelected() && !NonClient) {
                FDragAction = TDragAction.daCreate;
                ClearSelection();
            }
            else if (DoubleClick && (Shift & (TShiftState.ssShift | TShiftState.ssCtrl)) == 0) {
                FDragAction = TDragAction.daNone;
                // A double click on the root, or outside a single selection, selects the item
                // first and then edits it.
                if (Designer.SameItem(Sender, DesignSurface.Root) || (Selections.Count != 1 && !Selections.Selected(Sender))) {
                    Select(Sender, false);
                    Edit(Sender);
                }
                else {
                    Edit(Sender);
                }
            }
            else if (Designer.SameItem(Sender, DesignSurface.Root) || (Shift & TShiftState.ssCtrl) != 0) {
                FDragAction = TDragAction.daSelect;
                if (!Designer.SameItem(Sender, DragParent) && Sender.HasSelectableChildren()) {
                    FDragParent = Sender;
                }
                // Without Shift the band starts from a root-only selection.
                if ((Shift & TShiftState.ssShift) == 0) {
                    Select(DesignSurface.Root, false);
                }
            }
            else if ((Shift & TShiftState.ssShift) == 0) {
                FDragParent = Sender.Parent;
                // A plain click on an already selected item keeps the rest of the selection so the
                // whole group can be moved.
                if (!Selections.Selected(Sender)) {
                    Select(Sender, false);
                }
                if (!Locked) {
                    ForceCommonSelectParent(DragParent);
                }
            }
            else {
                // Shift click only toggles the item's selection and starts no drag.
                FDragAction = TDragAction.daNone;
                Select(Sender, true);
            }
            // A right click starts no drag and only refreshes the grab handles and the surface
            // selection.
            if ((Shift & TShiftState.ssRight) != 0) {
                FDragAction = TDragAction.daNone;
                if (Selections.Count == 1) {
                    GrabHandles.Selection = SelectedItem();
                }
                DesignSurface.UpdateSelection();
            }
            if (NonClient) {
                FDragAction = TDragAction.daNone;
            }
            if (DragAction != TDragAction.daNone) {
                DragBegin(X, Y);
            }
        }
        catch (System.Exception) {
            // A failed press leaves no half-started drag behind.
            FDragAction = TDragAction.daNone;
            throw;
        }
    }

    void IDesignSurfaceListener.MouseDown(IItem Sender, TShiftState Shift, int X, int Y, bool DoubleClick, TMoveAffects MoveAffects, bool NonClient)
    {
        MouseDown(Sender, Shift, X, Y, DoubleClick, MoveAffects, NonClient);
    }

    protected internal void MouseMove(int X, int Y)
    {
        if (DragAction != TDragAction.daNone) {
            DragTo(X, Y);
        }
    }

    void IDesignSurfaceListener.MouseMove(int X, int Y)
    {
        MouseMove(X, Y);
    }

    protected internal void MouseUp(int X, int Y)
    {
        if (DragAction != TDragAction.daNone) {
            DragEnd(X, Y, true);
        }
    }

    void IDesignSurfaceListener.MouseUp(int X, int Y)
    {
        MouseUp(X, Y);
    }

    /// <summary>
    /// Handles key events; every key except dkNone acts on key down only.
    /// </summary>
    protected internal void Key(TDesignKeyCode KeyCode, TShiftState Shift, char Ch, [DefaultParameterValue(false)] bool KeyUp)
    {
        switch (KeyCode) {
            case TDesignKeyCode.dkDelete:
                if (!KeyUp) {
                    DeleteSelection();
                }
                break;
            case TDesignKeyCode.dkLeft:
            case TDesignKeyCode.dkUp:
            case TDesignKeyCode.dkRight:
            case TDesignKeyCode.dkDown:
                if (!KeyUp) {
                    HandleArrowKey(this, KeyCode, Shift);
                }
                break;
            case TDesignKeyCode.dkTab:
                if (!KeyUp) {
                    // Tab moves forward and Shift+Tab backward through the surface's item order.
                    Select(DesignSurface.FindNextItem(SelectedItem(), (Shift & TShiftState.ssShift) == 0), false);
                }
                break;
            case TDesignKeyCode.dkEscape:
                if (!KeyUp) {
                    HandleEscape(this);
                }
                break;
            // dkNone is a modifier-only event: key up removes the shown guidelines, and Ctrl or
            // Shift down shows them for the selection once.
            case TDesignKeyCode.dkNone:
                if (Guidelines) {
                    if (KeyUp) {
                        IGuidelinePainter painter = DesignSurface.GuidelinePainter;
                        if (painter != null) {
                            painter.ClearLines();
                        }
                        // During a drag the painter is kept, since DragEnd still clears its lines.
                        if (DragAction == TDragAction.daNone) {
                            FGuidelinePainter = null;
                        }
                    }
                    else if (!IsDesignerSelected() && ((Shift & TShiftState.ssCtrl) != 0 || (Shift & TShiftState.ssShift) != 0) && FGuidelinePainter == null) {
                        ShowSelectionGuidelines(this);
                    }
                }
                break;
        }
    }

    void IDesignSurfaceListener.Key(TDesignKeyCode KeyCode, TShiftState Shift, char Ch, bool KeyUp)
    {
        Key(KeyCode, Shift, Ch, KeyUp);
    }

    /// <summary>
    /// Unregisters from the surface; a second call finds it null and does nothing.
    /// </summary>
    protected internal void Close()
    {
        if (DesignSurface != null) {
            FDesignSurface.RemoveListener(this);
            FDesignSurface = null;
        }
    }

    void ISurfaceDesigner.Close()
    {
        Close();
    }

    protected internal void CancelDragging()
    {
        DragCancel();
    }

    void ISurfaceDesigner.CancelDragging()
    {
        CancelDragging();
    }

    void IDesignSurfaceListener.CancelDragging()
    {
        CancelDragging();
    }

    protected internal bool GetLocked()
    {
        return Locked;
    }

    bool ISurfaceDesigner.GetLocked()
    {
        return GetLocked();
    }

    /// <summary>
    /// Snaps both coordinates to the grid, shifted by the surface offset; Force snaps even when
    /// alignment is off.
    /// </summary>
    protected internal TPoint PointToGrid(TPoint Pos, [DefaultParameterValue(false)] bool Force)
    {
        TPoint result;
        {
            TPoint offset = DesignSurface.GetOffset();
            result.X = SnapToGrid(Pos.X, offset.X, GridSize.X, Force);
            result.Y = SnapToGrid(Pos.Y, offset.Y, GridSize.Y, Force);
        }
        return result;
    }

    TPoint ISurfaceDesigner.PointToGrid(TPoint Pos, bool Force)
    {
        return PointToGrid(Pos, Force);
    }

    protected internal TPoint GetGridSize()
    {
        return FGridSize;
    }

    TPoint ISurfaceDesigner.GetGridSize()
    {
        return GetGridSize();
    }

    protected internal void SetGridSize([In] TPoint Value)
    {
        FGridSize = Value;
    }

    void ISurfaceDesigner.SetGridSize(TPoint Value)
    {
        SetGridSize(Value);
    }

    protected internal bool GetGridAligned()
    {
        return FGridAlign;
    }

    bool ISurfaceDesigner.GetGridAligned()
    {
        return GetGridAligned();
    }

    protected internal void SetGridAligned(bool Value)
    {
        FGridAlign = Value;
    }

    void ISurfaceDesigner.SetGridAligned(bool Value)
    {
        SetGridAligned(Value);
    }

    protected internal bool GetGuidelines()
    {
        return FGuidelines;
    }

    bool ISurfaceDesigner.GetGuidelines()
    {
        return GetGuidelines();
    }

    protected internal void SetGuidelines(bool Value)
    {
        FGuidelines = Value;
    }

    void ISurfaceDesigner.SetGuidelines(bool Value)
    {
        SetGuidelines(Value);
    }

    protected internal ISelections GetSelections()
    {
        return FSelections;
    }

    ISelections ISurfaceDesigner.GetSelections()
    {
        return GetSelections();
    }

    protected internal TDragAction GetDragAction()
    {
        return FDragAction;
    }

    TDragAction ISurfaceDesigner.GetDragAction()
    {
        return GetDragAction();
    }

    protected internal void BeginSelect()
    {
        Selections.BeginSelections();
    }

    protected internal void ClearSelection()
    {
        Selections.Clear();
    }

    /// <summary>
    /// Ends the drag at the anchor without accepting it, so no DoDrag* step runs; does nothing when
    /// no drag is active.
    /// </summary>
    protected internal void DragCancel()
    {
        DragEnd(FAnchor.X, FAnchor.Y, false);
    }

    /// <summary>
    /// Ends the current drag; with Accept the result is applied to the items, otherwise only the
    /// drag state is cleared.
    /// </summary>
    protected internal void DragEnd(int X, int Y, bool Accept)
    {
        if (DragAction != TDragAction.daNone) {
            FVertGuides.Clear();
            FHorzGuides.Clear();
            if (FGuidelinePainter != null) {
                FGuidelinePainter.ClearLines();
            }
            FGuidelinePainter = null;
            FDragGuide = null;
            FDragItem = null;
            // A rejected drag is reported to the extended boxes before they are freed.
            if (!Accept && FBoxesEx != null) {
                FBoxesEx.CancelDrag();
            }
            DragBoxesOff();
            // The action is saved and FDragAction reset before applying, so Select calls made by
            // the DoDrag* steps see daNone and refresh the grab handles.
            TDragAction dragAction = DragAction;
            FDragAction = TDragAction.daNone;
            BeginSelect();
            try {
                if (Accept) {
                    switch (dragAction) {
                        case TDragAction.daCreate:
                            DoDragCreate();
                            break;
                        case TDragAction.daSelect:
                            DoDragSelect();
                            break;
                        case TDragAction.daMove:
                            DoDragMove();
                            break;
                        case TDragAction.daSize:
                            DoDragSize();
                            break;
                    }
                }
            }
            finally {
                if (Selections.Count == 1) {
                    GrabHandles.Selection = SelectedItem();
                }
                EndSelect();
            }
        }
    }

    /// <summary>
    /// Called for each mouse move during a drag.
    /// </summary>
    protected internal void DragTo(int X, int Y)
    {
        TPoint delta = Types.Point(X - FAnchor.X, Y - FAnchor.Y);
        if (DragAction == TDragAction.daMove && FDragItem != null) {
            // The raw delta is set first so the guide snapping in GetDragRect starts from the
            // unsnapped position.
            FDragItem.Offset = delta;
        }
        // A zero delta skips guide snapping.
        TRect dragRect = GetDragRect(Types.Point(X, Y), delta.X == 0 && delta.Y == 0);
        // Work is done only when the rectangle changes; FDragRect is assigned last because
        // DragBoxesMoveTo needs the old value.
        if (!Types.EqualRect(dragRect, DragRect)) {
            DragBoxesMoveTo(dragRect);
            if (Guidelines && FDragItem != null) {
                if (DragAction == TDragAction.daMove) {
                    // After snapping, the item's offset is the snapped offset, which the
                    // guidelines are then drawn from.
                    FDragItem.Offset = dragRect.TopLeft;
                }
                GenerateGuidelines();
            }
            FDragRect = dragRect;
        }
    }

    protected internal void Edit([In] IItem Item)
    {
        Item.Edit();
    }

    protected internal void EndSelect()
    {
        Selections.EndSelections();
    }

    /// <summary>
    /// True when the root is among the selected items; arrow keys and selection guidelines do
    /// nothing then.
    /// </summary>
    protected internal bool IsDesignerSelected()
    {
        bool result = true;
        IItem root = DesignSurface.Root;
        for (int i = 0; i <= Selections.Count - 1; i++) {
            if (Designer.SameItem(root, Selections[i])) {
                return result;
            }
        }
        result = false;
        return result;
    }

    /// <summary>
    /// Extend toggles Item in the selection; without it Item becomes the only selection. Null is
    /// ignored.
    /// </summary>
    protected internal void Select([In] IItem Item, bool Extend)
    {
        if (Item == null) {
            return;
        }
        BeginSelect();
        try {
            if (Extend) {
                if (Selections.Selected(Item)) {
                    Selections.Remove(Item);
                }
                else {
                    Selections.Add(Item);
                }
            }
            else {
                ClearSelection();
                Selections.Add(Item);
            }
            // During a drag the grab handles are left alone; DragEnd sets them when the drag
            // finishes.
            if (DragAction == TDragAction.daNone) {
                if (Selections.Count == 1) {
                    GrabHandles.Selection = Item;
                }
                else {
                    GrabHandles.Selection = null;
                }
            }
        }
        finally {
            EndSelect();
        }
    }

    /// <summary>
    /// Null unless exactly one item is selected.
    /// </summary>
    protected internal IItem SelectedItem()
    {
        return Selections.Count == 1 ? ((IItem)Selections[0]) : ((IItem)null);
    }

    protected internal TPoint Anchor => FAnchor;

    protected internal TDragAction DragAction => FDragAction;

    protected internal TMoveAffects DragAffects => FDragAffects;

    protected internal IItem DragParent => FDragParent;

    protected internal TRect DragRect => FDragRect;

    protected internal IDesignSurface DesignSurface => FDesignSurface;

    protected internal IGrabHandles GrabHandles => FGrabHandles;

    protected internal bool GridAlign => FGridAlign;

    protected internal TPoint GridSize => FGridSize;

    protected internal bool Guidelines => FGuidelines;

    protected internal ISelections Selections => FSelections;

    protected internal ITools Tools => FTools;

    /// <summary>
    /// A null surface is accepted, but then no listener is registered and GrabHandles stays null.
    /// Grid alignment and guidelines start on.
    /// </summary>
    public TDesigner([In] IDesignSurface DesignSurface, [In] ISelections Selections, [In] ITools Tools)
    {
        FDesignSurface = DesignSurface;
        if (DesignSurface != null) {
            FDesignSurface.AddListener(this);
            FGrabHandles = FDesignSurface.GrabHandles;
        }
        FSelections = Selections;
        FTools = Tools;
        FGridAlign = true;
        FGridSize.X = 8;
        FGridSize.Y = 8;
        FGuidelines = true;
        FHorzGuides = new TObjectList();
        FVertGuides = new TObjectList();
    }

    public virtual void Dispose()
    {
        if (!Disposed_) {
            FHorzGuides.Free();
            FVertGuides.Free();
            Disposed_ = true;
        }
    }

    public void DeleteSelection()
    {
        DragCancel();
        DesignSurface.DeleteSelection();
    }

    /// <summary>
    /// Unregisters from the surface before the object is freed.
    /// </summary>
    public void Free()
    {
        if (this != null) {
            Close();
            TObjectHelper.Free(this);
        }
    }

    /// <summary>
    /// Grab handles are refreshed before the surface is told of the change.
    /// </summary>
    public virtual void Modified()
    {
        GrabHandles.Update();
        DesignSurface.Modified();
    }

    /// <summary>
    /// Grab handles are refreshed so they reflect the new lock state.
    /// </summary>
    public void Lock()
    {
        FLocked = true;
        GrabHandles.Update();
    }

    public void Unlock()
    {
        FLocked = false;
        GrabHandles.Update();
    }

    [Browsable(false)]
    public bool Locked
    {
        get
        {
            return FLocked;
        }
    }

    /// <summary>
    /// Draws lines for guides of the dragged item that exactly meet a collected guide. Each dragged
    /// guide is tried against the horizontal mask first, then the vertical one, and skipped if in
    /// neither.
    /// </summary>
    private static void PaintDragItemGuides([In] TDesigner Self, [In] IGuidelinePainter Painter)
    {
        TRect boundsRect = Self.FDragItem.BoundsRect;
        TRect stepBounds = Self.DesignSurface.ContainerItem.ClientRect;
        for (int i = 0; i <= Self.FDragGuide.Count - 1; i++) {
            TGuideType guideType = Self.FDragGuide[i];
            if (((ushort)Self.FAllowedHorzGuides & (1 << (byte)guideType)) != 0) {
                int guideOffset = Self.FDragGuide.GetGuideOffset(i) + Self.FDragItem.Offset.Y;
                for (int j = 0; j <= Self.FHorzGuides.Count - 1; j++) {
                    GuideEntry entry = Self.FHorzGuides[j] as GuideEntry;
                    bool flag = Designer.SameItem(Self.FDragItem.Item.Parent, entry.Item.Item);
                    TGuideType guideType2 = entry.GuideType;
                    // Align and baseline entries draw a line along the guide, from the left item's
                    // Left to the other item's Right, if the guide lies within the container's
                    // client rect.
                    if (guideType2 == TGuideType.gtAlignTop || guideType2 == TGuideType.gtAlignBottom || guideType2 == TGuideType.gtBaseline) {
                        if (entry.Guide >= stepBounds.Top && entry.Guide <= stepBounds.Bottom) {
                            if (entry.GuideType == guideType && entry.Guide == guideOffset) {
                                if (entry.Item.Left < Self.FDragItem.Left) {
                                    Painter.Add(Types.Rect(entry.Item.Left, entry.Guide, Self.FDragItem.Right, entry.Guide), entry.GuideType);
                                }
                                else {
                                    Painter.Add(Types.Rect(Self.FDragItem.Left, entry.Guide, entry.Item.Right, entry.Guide), entry.GuideType);
                                }
                            }
                        }
                        continue;
                    }
                    TRect rect2 = entry.Item.BoundsRect;
                    TRect rect5;
                    // Same margin and padding pairing as SnapToMarginGuide.
                    bool flag2 = (!Types.IntersectRect(out rect5, boundsRect, rect2) || flag) && ((guideType2 == TGuideType.gtMarginLeft && guideType == TGuideType.gtMarginRight) || (guideType2 == TGuideType.gtMarginRight && guideType == TGuideType.gtMarginLeft) || (guideType2 == TGuideType.gtMarginTop && guideType == TGuideType.gtMarginBottom) || (guideType2 == TGuideType.gtMarginBottom && guideType == TGuideType.gtMarginTop) || (flag && ((guideType2 == TGuideType.gtPaddingLeft && guideType == TGuideType.gtMarginLeft) || (guideType2 == TGuideType.gtPaddingTop && guideType == TGuideType.gtMarginTop) || (guideType2 == TGuideType.gtPaddingRight && guideType == TGuideType.gtMarginRight) || (guideType2 == TGuideType.gtPaddingBottom && guideType == TGuideType.gtMarginBottom))));
                    bool flag3 = flag2;
                    if (flag3) {
                        // The dragged item's padded horizontal span must overlap the entry's guide
                        // rectangle.
                        flag3 = (Self.FDragItem.PaddedLeft >= entry.GuideRect.Left && Self.FDragItem.PaddedLeft <= entry.GuideRect.Right) || (Self.FDragItem.PaddedRight >= entry.GuideRect.Left && Self.FDragItem.PaddedRight <= entry.GuideRect.Right) || (entry.GuideRect.Left >= Self.FDragItem.PaddedLeft && entry.GuideRect.Left <= Self.FDragItem.PaddedRight) || (entry.GuideRect.Right >= Self.FDragItem.PaddedLeft && entry.GuideRect.Right <= Self.FDragItem.PaddedRight);
                    }
                    // Only exact equality draws, so lines appear once snapping has placed the edge
                    // on the guide.
                    if (flag3 && entry.Guide == guideOffset) {
                        if (flag) {
                            rect5.Left = Self.FDragItem.Left + (Self.FDragItem.Right - Self.FDragItem.Left) / 2;
                        }
                        else {
                            // The line sits at the middle of the horizontal overlap: entry 40 to
                            // 100 and dragged item 60 to 140 give 60 + 40 / 2 = 80.
                            rect5.Left = Math.Max(entry.Item.Left, Self.FDragItem.Left) + (Math.Min(entry.Item.Right, Self.FDragItem.Right) - Math.Max(entry.Item.Left, Self.FDragItem.Left)) / 2;
                        }
                        rect5.Right = rect5.Left;
                        if (!flag) {
                            // The line spans the gap between the two items; for the parent it runs
                            // from the parent's top or to its bottom.
                            switch (entry.GuideType) {
                                case TGuideType.gtMarginTop:
                                case TGuideType.gtPaddingBottom:
                                    rect5.Top = Self.FDragItem.Bottom;
                                    rect5.Bottom = entry.Item.Top;
                                    break;
                                default:
                                    rect5.Top = entry.Item.Bottom;
                                    rect5.Bottom = Self.FDragItem.Top;
                                    break;
                            }
                        }
                        else {
                            switch (entry.GuideType) {
                                case TGuideType.gtMarginTop:
                                case TGuideType.gtPaddingBottom:
                                    rect5.Top = Self.FDragItem.Bottom;
                                    rect5.Bottom = entry.Item.Bottom;
                                    break;
                                default:
                                    rect5.Top = entry.Item.Top;
                                    rect5.Bottom = Self.FDragItem.Top;
                                    break;
                            }
                        }
                        Painter.Add(rect5, entry.GuideType);
                    }
                }
            }
            else {
                // Guides in neither allowed mask are not drawn.
                if (((ushort)Self.FAllowedVertGuides & (1 << (byte)guideType)) == 0) {
                    continue;
                }
                int guideOffset2 = Self.FDragGuide.GetGuideOffset(i) + Self.FDragItem.Offset.X;
                for (int k = 0; k <= Self.FVertGuides.Count - 1; k++) {
                    GuideEntry entry2 = Self.FVertGuides[k] as GuideEntry;
                    bool flag5 = Designer.SameItem(Self.FDragItem.Item.Parent, entry2.Item.Item);
                    TGuideType guideType4 = entry2.GuideType;
                    switch (guideType4) {
                        case TGuideType.gtAlignLeft:
                        case TGuideType.gtAlignRight:
                            // Vertical align lines run from the upper item's Top to the other
                            // item's Bottom, inside the container's client rect.
                            if (entry2.Guide >= stepBounds.Left && entry2.Guide <= stepBounds.Right) {
                                if (entry2.GuideType == guideType && entry2.Guide == guideOffset2) {
                                    if (entry2.Item.Top < Self.FDragItem.Top) {
                                        Painter.Add(Types.Rect(entry2.Guide, entry2.Item.Top, entry2.Guide, Self.FDragItem.Bottom), entry2.GuideType);
                                    }
                                    else {
                                        Painter.Add(Types.Rect(entry2.Guide, Self.FDragItem.Top, entry2.Guide, entry2.Item.Bottom), entry2.GuideType);
                                    }
                                }
                            }
                            break;
                        default: {
                            TRect rect4 = entry2.Item.BoundsRect;
                            TRect rect6;
                            bool flag2 = (!Types.IntersectRect(out rect6, boundsRect, rect4) || flag5) && ((guideType4 == TGuideType.gtMarginLeft && guideType == TGuideType.gtMarginRight) || (guideType4 == TGuideType.gtMarginRight && guideType == TGuideType.gtMarginLeft) || (guideType4 == TGuideType.gtMarginTop && guideType == TGuideType.gtMarginBottom) || (guideType4 == TGuideType.gtMarginBottom && guideType == TGuideType.gtMarginTop) || (flag5 && ((guideType4 == TGuideType.gtPaddingLeft && guideType == TGuideType.gtMarginLeft) || (guideType4 == TGuideType.gtPaddingTop && guideType == TGuideType.gtMarginTop) || (guideType4 == TGuideType.gtPaddingRight && guideType == TGuideType.gtMarginRight) || (guideType4 == TGuideType.gtPaddingBottom && guideType == TGuideType.gtMarginBottom))));
                            bool flag6 = flag2;
                            if (flag6) {
                                flag6 = (Self.FDragItem.PaddedTop >= entry2.GuideRect.Top && Self.FDragItem.PaddedTop <= entry2.GuideRect.Bottom) || (Self.FDragItem.PaddedBottom >= entry2.GuideRect.Top && Self.FDragItem.PaddedBottom <= entry2.GuideRect.Bottom) || (entry2.GuideRect.Top >= Self.FDragItem.PaddedTop && entry2.GuideRect.Top <= Self.FDragItem.PaddedBottom) || (entry2.GuideRect.Bottom >= Self.FDragItem.PaddedTop && entry2.GuideRect.Bottom <= Self.FDragItem.PaddedBottom);
                            }
                            if (flag6 && entry2.Guide == guideOffset2) {
                                if (flag5) {
                                    rect6.Top = Self.FDragItem.Top + (Self.FDragItem.Bottom - Self.FDragItem.Top) / 2;
                                }
                                else {
                                    // The line sits at the middle of the vertical overlap of both
                                    // items, or the dragged item's middle for the parent.
                                    rect6.Top = Math.Max(entry2.Item.Top, Self.FDragItem.Top) + (Math.Min(entry2.Item.Bottom, Self.FDragItem.Bottom) - Math.Max(entry2.Item.Top, Self.FDragItem.Top)) / 2;
                                }
                                rect6.Bottom = rect6.Top;
                                if (!flag5) {
                                    switch (entry2.GuideType) {
                                        case TGuideType.gtMarginLeft:
                                        case TGuideType.gtPaddingRight:
                                            rect6.Left = Self.FDragItem.Right;
                                            rect6.Right = entry2.Item.Left;
                                            break;
                                        default:
                                            rect6.Left = entry2.Item.Right;
                                            rect6.Right = Self.FDragItem.Left;
                                            break;
                                    }
                                }
                                else {
                                    switch (entry2.GuideType) {
                                        case TGuideType.gtMarginLeft:
                                        case TGuideType.gtPaddingRight:
                                            rect6.Left = Self.FDragItem.Right;
                                            rect6.Right = entry2.Item.Right;
                                            break;
                                        default:
                                            rect6.Left = entry2.Item.Left;
                                            rect6.Right = Self.FDragItem.Left;
                                            break;
                                    }
                                }
                                Painter.Add(rect6, entry2.GuideType);
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Snaps a size edge moved by Delta to the grid; Extra 1 snaps right and bottom edges as
    /// coordinate minus one, so they land one past a grid line.
    /// </summary>
    private static int SnapSizeEdge([In] TDesigner Self, int Coord, int Delta, int GridOffset, int GridSize, int Extra)
    {
        int target = Coord + Delta;
        int result = Self.SnapToGrid(target - Extra, GridOffset, GridSize, false) + Extra;
        // Keeps the old edge when it lies within one step of the snapped value and is no farther
        // from the target. Example: Coord 20, Delta 1, grid 8: snapped 24, 20 is nearer 21, so 20
        // stays; with Delta 3, target 23, snapped 24 is nearer, so 24.
        if (System.Math.Abs(Coord - result) < GridSize && System.Math.Abs(Coord - target) <= System.Math.Abs(result - target)) {
            result = Coord;
        }
        return result;
    }

    /// <summary>
    /// Wraps each guide of the item in a GuideEntry; a fixed mask over the guide type sends it to
    /// the horizontal list, otherwise to the vertical one.
    /// </summary>
    private static void AddItemGuides([In] TDesigner Self, [In] IItemEx AItem)
    {
        IItemGuidelines guidelines = AItem.GetGuidelines();
        for (int i = 0; i <= guidelines.Count - 1; i++) {
            TGuideType guideType = guidelines[i];
            if ((0x1AAA & (1 << (byte)guideType)) != 0) {
                Self.FHorzGuides.Add(new GuideEntry(AItem, guidelines, Self, guidelines.GetGuideOffset(i), guidelines[i], AItem.PaddedBoundsRect));
            }
            else {
                Self.FVertGuides.Add(new GuideEntry(AItem, guidelines, Self, guidelines.GetGuideOffset(i), guidelines[i], AItem.PaddedBoundsRect));
            }
        }
    }

    /// <summary>
    /// Draws the guidelines of the first selected item while no drag is running, by setting up a
    /// temporary drag item and guide list, collecting guides and painting.
    /// </summary>
    private static void ShowSelectionGuidelines([In] TDesigner Self)
    {
        if (Self.Guidelines) {
            // The painter is kept afterwards so Key knows lines are shown and can clear them on
            // key up.
            Self.FGuidelinePainter = Self.DesignSurface.GuidelinePainter;
            if (Self.FGuidelinePainter != null && Self.Selections.Count >= 1) {
                IItem iItem = Self.Selections[0];
                object extended;
                bool supported = SysUtils.Supports(iItem, typeof(IItemEx).TypeHandle, out extended);
                IItemEx ExtendedItem = extended as IItemEx;
                if (supported) {
                    Self.FGuidelinePainter.BeginUpdate();
                    try {
                        Self.FGuidelinePainter.ClearLines();
                        Self.FAllowedHorzGuides = TGuideTypes.gtAlignTop | TGuideTypes.gtAlignBottom | TGuideTypes.gtMarginTop | TGuideTypes.gtMarginBottom | TGuideTypes.gtPaddingTop | TGuideTypes.gtPaddingBottom | TGuideTypes.gtBaseline;
                        Self.FAllowedVertGuides = TGuideTypes.gtAlignLeft | TGuideTypes.gtAlignRight | TGuideTypes.gtMarginLeft | TGuideTypes.gtMarginRight | TGuideTypes.gtPaddingLeft | TGuideTypes.gtPaddingRight;
                        Self.FDragGuide = new GuidelineList(ExtendedItem.GetGuidelines());
                        try {
                            Self.FDragItem = new DragItemWrapper(ExtendedItem, Self);
                            try {
                                Self.GetGuides();
                                try {
                                    Self.GenerateGuidelines();
                                }
                                finally {
                                    Self.FHorzGuides.Clear();
                                    Self.FVertGuides.Clear();
                                }
                            }
                            finally {
                                Self.FDragItem = null;
                            }
                        }
                        finally {
                            Self.FDragGuide = null;
                        }
                    }
                    finally {
                        Self.FGuidelinePainter.EndUpdate();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Without modifiers the arrow selects the nearest item that way; Ctrl moves by the key's
    /// delta, times the grid size with Shift; Shift alone grows the selection by the delta.
    /// </summary>
    private static void HandleArrowKey([In] TDesigner Self, TDesignKeyCode KeyCode, TShiftState Shift)
    {
        // Nothing happens while the root is selected.
        if (!Self.IsDesignerSelected()) {
            if ((Shift & (TShiftState.ssShift | TShiftState.ssCtrl)) == 0) {
                IItem iItem = Self.SelectedItem();
                if (iItem != null) {
                    iItem = Self.FindNearestItem(iItem, KeyCode);
                    if (iItem != null) {
                        Self.Select(iItem, false);
                    }
                }
            }
            else if ((Shift & TShiftState.ssCtrl) != 0) {
                TPoint value = KeyMoveDeltas.Deltas[(byte)KeyCode - 2];
                if ((Shift & TShiftState.ssShift) != 0) {
                    value.X *= Self.GridSize.X;
                    value.Y *= Self.GridSize.Y;
                }
                Self.MoveBy(value, false);
                ShowSelectionGuidelines(Self);
            }
            else {
                Self.MoveBy(KeyMoveDeltas.Deltas[(byte)KeyCode - 2], true);
                ShowSelectionGuidelines(Self);
            }
        }
    }

    private static void HandleEscape([In] TDesigner Self)
    {
        // The action is saved before DragCancel resets it to daNone.
        TDragAction dragAction = Self.DragAction;
        if (Self.DragAction != TDragAction.daNone) {
            Self.DragCancel();
        }
        // When idle or moving, Escape selects the nearest selectable ancestor of the first
        // selected item, stopping below the root.
        if (dragAction == TDragAction.daNone || dragAction == TDragAction.daMove) {
            IItem iItem = Self.Selections.Count >= 1 ? ((IItem)Self.Selections[0]) : ((IItem)null);
            IItem root = Self.DesignSurface.Root;
            if (iItem != null && iItem.Parent != null && !Designer.SameItem(iItem, root)) {
                // Climbs at least one level, so the current item is never chosen again.
                do {
                    iItem = iItem.Parent;
                } while (!(Designer.SameItem(iItem, root) || iItem.Selectable()));
                if (!Designer.SameItem(iItem, root)) {
                    Self.Select(iItem, false);
                    // A move continues with the ancestor: a fresh press at the cursor position
                    // starts a new drag of it.
                    if (dragAction == TDragAction.daMove) {
                        TPoint p = Self.DesignSurface.CursorPosition();
                        Self.MouseDown(iItem, 0, p.X, p.Y, false, 0, false);
                    }
                    return;
                }
            }
            // When the climb reaches the root and no drag was running, the selection and grab
            // handles are cleared.
            if (dragAction == TDragAction.daNone) {
                Self.ClearSelection();
                Self.GrabHandles.Selection = null;
            }
        }
    }
}
