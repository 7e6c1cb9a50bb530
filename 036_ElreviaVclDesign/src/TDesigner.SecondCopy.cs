/*
 * Runs interactive editing of a design surface. It turns the surface's mouse and key events into
 * selection changes, rubber-band selection, item creation, moves and resizes, with grid and guide
 * snapping. MouseDown picks the drag kind and drag parent and calls DragBegin. MouseMove feeds
 * DragTo, which computes the new rectangle with ComputeDragRect, moves the drag boxes and redraws
 * guides. MouseUp or a cancel calls DragEnd, which clears guide state and applies the result; the
 * interface members are explicit wrappers that forward to protected internal versions.
 */
namespace Elrevia.Vcl.Design
{
   [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.Designer")]
   public partial class TDesigner : IDesignSurfaceListener, ISurfaceDesigner, System.IDisposable
   {
      /// <summary>
      /// The surface being edited; Close sets it to null after removing the listener.
      /// </summary>
      internal IDesignSurface Surface;
      internal ISelections SelectionList;
      internal IGrabHandles Handles;

      internal ITools ToolSet;

      /// <summary>
      /// Grid cell width and height used by every snap routine; 8 by 8 by default.
      /// </summary>
      internal Elrevia.Vcl.Types.TPoint GridSpacing;

      //
      // Used while dragging
      //
      internal Elrevia.Vcl.Types.TPoint DragOrigin;

      /// <summary>
      /// During a move only TopLeft is used: it holds the snapped offset from the start, with Right
      /// and Bottom zero. For create, select and size it is a real rectangle in the drag parent's
      /// coordinates.
      /// </summary>
      internal Elrevia.Vcl.Types.TRect DragRectangle;

      /// <summary>
      /// Edges a size drag changes; MouseDown sets this from MoveAffects, and all four sides mean a
      /// move.
      /// </summary>
      internal TMoveAffects AffectedSides;

      /// <summary>
      /// Current drag action; daNone when no drag is running.
      /// </summary>
      internal TDragAction DragKind;

      /// <summary>
      /// Bounds a size drag is measured from: ComputeDragRect adds the pointer displacement to it,
      /// and ApplySizeDrag compares the result with it.
      /// </summary>
      internal Elrevia.Vcl.Types.TRect StartRect;
      internal bool LockFlag;
      internal bool GridAlignFlag;
      internal bool GuidelinesFlag;

      /// <summary>
      /// Container whose children a drag works on; moves and rubber-band selection only touch items
      /// whose parent is this item.
      /// </summary>
      internal Elrevia.Vcl.Design.IItem DragParentItem;

      internal Elrevia.Vcl.Design.IDragBoxes DragBoxes;

      /// <summary>
      /// Optional drag boxes that can show item images and cancel a drag; null when not available.
      /// </summary>
      internal Elrevia.Vcl.Design.IDragBoxesEx ExtendedDragBoxes;

      /// <summary>
      /// Painter for the current guide display; a non-null value means guides are being shown.
      /// </summary>
      internal Elrevia.Vcl.Design.IGuidelinePainter ActivePainter;

      /// <summary>
      /// GuideHint lists collected from other items and sorted with CompareGuides; filled while
      /// guides are built and cleared afterwards.
      /// </summary>
      internal Elrevia.Vcl.Contnrs.TObjectList HorizontalGuides;

      internal Elrevia.Vcl.Contnrs.TObjectList VerticalGuides;

      /// <summary>
      /// Guides of the dragged item itself, compared against the hint lists.
      /// </summary>
      internal Elrevia.Vcl.Design.IItemGuidelines ItemGuidelines;
      /// <summary>
      /// Wrapper of the dragged item; its Offset holds the drag displacement that guide positions
      /// are shifted by.
      /// </summary>
      internal Elrevia.Vcl.Design.IItemWrapper DraggedItem;

      /// <summary>
      /// Bit masks, indexed by TGuideType, that tell DrawGuides which of the dragged item's guides
      /// are horizontal and which are vertical.
      /// </summary>
      internal TGuideTypes HorizontalGuideTypes;
      internal TGuideTypes VerticalGuideTypes;

      protected internal bool Disposed_;

      /// <summary>
      /// Asks the surface to create an item inside the drag parent at the drag rectangle and makes
      /// it the only selection.
      /// </summary>
      internal void CreateDraggedItem()
      {
         this.Select(this.DesignSurface.CreateItem(this.DragParent, this.DragRect), false);
      }

      /// <summary>
      /// Applies a finished move: DragRect.TopLeft holds the offset from ComputeDragRect, which is
      /// added to each selected item's bounds. A zero offset changes nothing and does not call
      /// Modified.
      /// </summary>
      internal void ApplyMoveDrag()
      {
         Elrevia.Vcl.Types.TRect R;

         R = this.DragRect;

         if (!Elrevia.Vcl.Design.Units.Designer.IsZeroPoint(R.TopLeft))
         {
            int Index;
            for (Index = 0; Index < this.Selections.Count; Index++)
            {
               Elrevia.Vcl.Design.IItem Item;
               Item = this.Selections[Index];
               Item.BoundsRect = Elrevia.Vcl.Design.Units.Designer.OffsetRect(Item.BoundsRect, this.DragRect.Left, this.DragRect.Top);
            }

            this.Modified();
         }
      }

      /// <summary>
      /// Selects every child of the drag parent whose bounds intersect the rubber band. The first
      /// hit replaces the current selection and later hits are added; if nothing is hit, the
      /// selection stays as it was.
      /// </summary>
      internal void SelectItemsInDragRect()
      {
         Elrevia.Vcl.Types.TRect R;
         bool HasBeenSelected;

         // The band grows by one pixel on the right and bottom so items touching the pixel under
         // the end point are included; ComputeDragRect adds this pixel only for creation.
         this.DragRectangle.Right += 1;
         this.DragRectangle.Bottom += 1;

         HasBeenSelected = false;

         for (int Index = 0; Index < this.DesignSurface.ItemsCount; Index++)
         {
            Elrevia.Vcl.Design.IItem Item;

            Item = this.DesignSurface[Index];

            if (Elrevia.Vcl.Design.Units.Designer.SameItem(Item.Parent, this.DragParent) && Elrevia.Vcl.Units.Types.IntersectRect(out R, Item.BoundsRect, this.DragRect))
            {
               this.Select(Item, HasBeenSelected);
               HasBeenSelected = true;
            }
         }
      }

      /// <summary>
      /// Writes the sized rectangle to the single selected item only when it differs from
      /// StartRect, so a click without movement does not mark the surface modified.
      /// </summary>
      internal void ApplySizeDrag()
      {
         Elrevia.Vcl.Design.IItem Item;

         Item = this.SelectedItem();

         if (!Elrevia.Vcl.Units.Types.EqualRect(this.StartRect, this.DragRect))
         {
            Item.BoundsRect = this.DragRect;
            this.Modified();
         }
      }

      /// <summary>
      /// For create, select and size, the single drag box is reshaped; for a move, every box is
      /// shifted by the change in offset. Example: old offset (5, 0) and new (12, 3) shift the
      /// boxes by (7, 3). This must run before DragRectangle is overwritten, because the move case
      /// subtracts the previous offset.
      /// </summary>
      internal void UpdateDragBox(Elrevia.Vcl.Types.TRect ARect)
      {
         switch (this.DragAction)
         {
            case TDragAction.daCreate:
            case TDragAction.daSelect:
            case TDragAction.daSize:
            {
               this.DragBoxes.Change(0, ARect);
               break;
            }
            case TDragAction.daMove:
            {
               this.DragBoxes.MoveBy(ARect.Left - this.DragRect.Left, ARect.Top - this.DragRect.Top);
               break;
            }

         }
      }

      /// <summary>
      /// Finishes and frees the drag boxes and drops the related references, including
      /// ActivePainter, so the next drag starts without them.
      /// </summary>
      internal void ReleaseDragBoxes()
      {
         if (this.DragBoxes != null)
         {
            this.DragBoxes.Done();
            Elrevia.Delphi.TObjectHelper.Free(this.DragBoxes);

            this.DragBoxes = null;
            this.ExtendedDragBoxes = null;
            this.ActivePainter = null;
         }
      }

      /// <summary>
      /// Adds the outlines shown during a drag: an item-style box for create and size, and a
      /// selection-style box for rubber-band select. A move gets one box per selected item that
      /// shares the drag parent; items outside the drag parent get no box.
      /// </summary>
      internal void AddDragBoxes()
      {
         switch (this.DragAction)
         {

            case TDragAction.daCreate:
            case TDragAction.daSize:
            {
               this.DragBoxes.Add(this.DragRect, TDesignBoxStyle.dbsItem);
               break;
            }
            case TDragAction.daSelect:
            {
               this.DragBoxes.Add(this.DragRect, TDesignBoxStyle.dbsSelection);
               break;
            }
            case TDragAction.daMove:
            {
               Elrevia.Vcl.Design.IItem Item;
               for (int Index = 0; Index < this.Selections.Count; Index++)
               {
                  Item = this.Selections[Index];
                  object Intf;
                  if (Elrevia.Vcl.Design.Units.Designer.SameItem(Item.Parent, this.DragParent))
                  {
                     // When extended boxes exist and the item exposes IItemEx, its drag image is
                     // used instead of a plain outline.
                     if (this.ExtendedDragBoxes != null && Elrevia.Vcl.Units.SysUtils.Supports(Item, typeof(IItemEx).TypeHandle, out Intf))
                     {
                        this.ExtendedDragBoxes.Add(Item.BoundsRect, (Intf as IItemEx).GetDragImage(), TDesignBoxStyle.dbsItem);
                     }

                     else
                     {
                        this.DragBoxes.Add(Item.BoundsRect, TDesignBoxStyle.dbsItem);
                     }

                  }

               }

               break;
            }

         }
      }

      /// <summary>
      /// Finds the sibling (same parent, not the item itself) that arrow-key navigation should jump
      /// to, or null if none lies that way. A candidate qualifies when its centre is on the key's
      /// side of the source centre and the gap along the movement axis is at least the gap across
      /// it. The closest by squared distance wins, and on a tie the first one found is kept.
      /// </summary>
      internal Elrevia.Vcl.Design.IItem FindNearestItem(Elrevia.Vcl.Design.IItem Sibling, TDesignKeyCode Key)
      {
         Elrevia.Vcl.Design.IItem Result;
         int Index;
         Elrevia.Vcl.Types.TRect R1;
         Elrevia.Vcl.Types.TPoint P1;
         Elrevia.Vcl.Design.IItem Parent;
         bool HasMatched;
         int Distance;
         int NewDistance;
         Elrevia.Vcl.Design.IItem Item;

         R1 = Sibling.BoundsRect;
         // Centres use integer division; for example left 10 and right 31 give x 20.
         P1.X = (R1.Left + R1.Right) / 2;
         P1.Y = (R1.Top + R1.Bottom) / 2;

         Parent = Sibling.Parent;

         Result = null;
         Distance = int.MaxValue;

         for (Index = 0; Index < this.DesignSurface.ItemsCount; Index++)
         {
            Item = this.DesignSurface[Index];

            if (!Elrevia.Vcl.Design.Units.Designer.SameItem(Item, Sibling) && Elrevia.Vcl.Design.Units.Designer.SameItem(Parent, Item.Parent))
            {
               Elrevia.Vcl.Types.TRect R2;
               Elrevia.Vcl.Types.TPoint P2;
               Elrevia.Vcl.Types.TPoint D;
               R2 = Item.BoundsRect;
               P2.X = ((R2.Left + R2.Right) / 2) - P1.X;
               P2.Y = ((R2.Top + R2.Bottom) / 2) - P1.Y;

               // D holds GetGapBetween of the two items' x spans and of their y spans; comparing
               // the two decides whether the candidate counts for left/right or for up/down.
               D.X = Elrevia.Vcl.Design.Units.Designer.GetGapBetween(R1.Left, R1.Right, R2.Left, R2.Right);
               D.Y = Elrevia.Vcl.Design.Units.Designer.GetGapBetween(R1.Top, R1.Bottom, R2.Top, R2.Bottom);

               HasMatched = false;

               switch (Key)
               {
                  case TDesignKeyCode.dkLeft:
                  {
                     // Equal gaps satisfy both the horizontal and vertical tests, so such an item
                     // can be reached with either kind of key.
                     HasMatched = ((P2.X < 0) && (D.X >= D.Y));
                     break;
                  }
                  case TDesignKeyCode.dkRight:
                  {
                     HasMatched = ((P2.X > 0) && (D.X >= D.Y));
                     break;
                  }
                  case TDesignKeyCode.dkUp:
                  {
                     HasMatched = ((P2.Y < 0) && (D.X <= D.Y));
                     break;
                  }
                  case TDesignKeyCode.dkDown:
                  {
                     HasMatched = ((P2.Y > 0) && (D.X <= D.Y));
                     break;
                  }
               }

               if (HasMatched)
               {
                  switch (Key)
                  {
                     case TDesignKeyCode.dkLeft:
                     case TDesignKeyCode.dkRight:
                     {
                        // For ranking, the cross-axis value is recomputed against the source's
                        // centre point rather than its whole span.
                        D.Y = Elrevia.Vcl.Design.Units.Designer.GetGapBetween(R2.Top, R2.Bottom, P1.Y, P1.Y);
                        break;
                     }
                     case TDesignKeyCode.dkUp:
                     case TDesignKeyCode.dkDown:
                     {
                        D.X = Elrevia.Vcl.Design.Units.Designer.GetGapBetween(R2.Left, R2.Right, P1.X, P1.X);
                        break;
                     }
                  }

                  // Squared distance gives the same ordering as true distance without a square
                  // root.
                  NewDistance = ((D.X * D.X) + (D.Y * D.Y));

                  if (NewDistance < Distance)
                  {
                     Result = Item;
                     Distance = NewDistance;
                  }

               }

            }

         }

         return Result;
      }

      internal void RemoveSelectionsOutside(Elrevia.Vcl.Design.IItem ParentItem)
      {
         int Index;

         // Walks backwards so removing by index does not skip the entry that moves into the freed
         // slot.
         for (Index = (this.Selections.Count - 1); Index >= 0; Index--)
         {
            if (!Elrevia.Vcl.Design.Units.Designer.SameItem(this.Selections[Index].Parent, ParentItem))
            {
               this.Selections.Remove(Index);
            }
         }

      }

      /// <summary>
      /// Repaints all guide lines from scratch on the surface's painter; does nothing when the
      /// surface has none.
      /// </summary>
      internal void DrawGuidelines()
      {
         Elrevia.Vcl.Design.IGuidelinePainter LReceiver;

         LReceiver = this.DesignSurface.GuidelinePainter;

         if (LReceiver != null)
         {
            LReceiver.BeginUpdate();
            try
            {
               LReceiver.ClearLines();

               DrawGuides(this, LReceiver);
            }
            finally
            {
               LReceiver.EndUpdate();
            }
         }


      }

      /// <summary>
      /// Converts a pointer position into the drag rectangle for the current action, with guide and
      /// grid snapping. Force skips guide snapping, leaving only the grid step, which still applies
      /// only when grid alignment is on. DragTo passes Force when the pointer is back at the
      /// origin.
      /// </summary>
      internal Elrevia.Vcl.Types.TRect ComputeDragRect(Elrevia.Vcl.Types.TPoint Pos, bool Force = false)
      {
         Elrevia.Vcl.Types.TRect Result;
         Elrevia.Vcl.Types.TRect Rect;

         Result = default(Elrevia.Vcl.Types.TRect);

         switch (this.DragAction)
         {
            case TDragAction.daCreate:
            case TDragAction.daSelect:
            {
               // Anchor and pointer are converted from designer coordinates through global
               // coordinates into the drag parent's local space, so the rectangle is relative to
               // that parent.
               Result.TopLeft = this.DragParent.GlobalToLocal(this.DesignSurface.DesignerToGlobal(this.Anchor));
               Result.BottomRight = this.DragParent.GlobalToLocal(this.DesignSurface.DesignerToGlobal(Pos));

               if (this.DragAction == TDragAction.daCreate)
               {
                  Result.TopLeft = this.PointToGrid(Result.TopLeft, false);
                  Result.BottomRight = this.PointToGrid(Result.BottomRight, false);
               }

               // Normalises the rectangle when the pointer is left of or above the anchor.
               // Example: anchor x 40 and pointer x 10 give left 10 and right 40.
               if (Result.Left > Result.Right)
               {
                  SwapInts(ref Result.Left, ref Result.Right);
               }

               if (Result.Top > Result.Bottom)
               {
                  SwapInts(ref Result.Top, ref Result.Bottom);
               }

               if (this.DragAction == TDragAction.daCreate)
               {
                  // Created items get exclusive right and bottom edges, so a drag from 8 to 24 on
                  // both axes gives a 17 by 17 rectangle covering both end pixels.
                  Result.Right += 1;
                  Result.Bottom += 1;
               }

               break;
            }
            case TDragAction.daMove:
            {
               // For a move only the offset from the anchor is computed; Right and Bottom are
               // zeroed below.
               Result.Left = Pos.X - this.Anchor.X;
               Result.Top = Pos.Y - this.Anchor.Y;

               // Item margin guides are tried first, then alignment guides; each successful try
               // shifts Result.Left by the distance to the matched guide. Only when both fail, or
               // with Force, is the offset snapped to the grid.
               if (Force || (!this.TrySnapToItemGuides(this.DraggedItem, ref Result.Left, this.ItemGuidelines, this.VerticalGuides, TGuideTypes.gtMarginLeft | TGuideTypes.gtMarginRight) && !this.TrySnapToGuides(ref Result.Left, this.ItemGuidelines, this.VerticalGuides, TGuideTypes.gtAlignLeft | TGuideTypes.gtAlignRight)))
               {
                  // Recomputed from the raw pointer offset, which equals Result.Left whenever the
                  // guide tries failed or were skipped.
                  Result.Left = this.SnapToGrid(Pos.X - this.Anchor.X, 0, this.GridSize.X, false);
               }

               if (Force || (!this.TrySnapToItemGuides(this.DraggedItem, ref Result.Top, this.ItemGuidelines, this.HorizontalGuides, TGuideTypes.gtMarginTop | TGuideTypes.gtMarginBottom) && !this.TrySnapToGuides(ref Result.Top, this.ItemGuidelines, this.HorizontalGuides, TGuideTypes.gtAlignTop | TGuideTypes.gtAlignBottom | TGuideTypes.gtBaseline)))
               {
                  Result.Top = this.SnapToGrid(Pos.Y - this.Anchor.Y, 0, this.GridSize.Y, false);
               }

               Result.Right = 0;
               Result.Bottom = 0;

               break;
            }
            case TDragAction.daSize:
            {
               Elrevia.Vcl.Types.TRect TargetRect;
               Elrevia.Vcl.Types.TPoint Offset;
               Elrevia.Vcl.Types.TPoint D;

               // D starts as the raw pointer displacement and is replaced, per axis, by the
               // displacement actually applied.
               D.X = Pos.X - this.Anchor.X;
               D.Y = Pos.Y - this.Anchor.Y;

               Rect = this.StartRect;

               // Before snapping, the wrapper gets the unsnapped resized bounds and the
               // displacement, so guide snapping measures from where the edges currently are.
               if (!Force && this.Guidelines && this.DraggedItem != null)
               {
                  TargetRect = Rect;
                  if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaLeft) != 0)
                  {
                     TargetRect.Left = Rect.Left + D.X;
                  }

                  if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaTop) != 0)
                  {
                     TargetRect.Top = Rect.Top + D.Y;
                  }

                  if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaRight) != 0)
                  {
                     TargetRect.Right = Rect.Right + D.X;
                  }

                  if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaBottom) != 0)
                  {
                     TargetRect.Bottom = Rect.Bottom + D.Y;
                  }

                  // Normalised because an edge can be dragged past the opposite one.
                  if (TargetRect.Left > TargetRect.Right)
                  {
                     SwapInts(ref TargetRect.Left, ref TargetRect.Right);
                  }

                  if (TargetRect.Top > TargetRect.Bottom)
                  {
                     SwapInts(ref TargetRect.Top, ref TargetRect.Bottom);
                  }


                  this.DraggedItem.Offset = D;
                  this.DraggedItem.BoundsRect = TargetRect;
               }

               else
               {
                  TargetRect = Rect;
               }

               // The surface offset shifts the grid that edges snap to, whereas a move snaps its
               // offset with 0.
               Offset = this.DesignSurface.GetOffset();

               if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaLeft) != 0)
               {
                  // Each affected edge tries its own margin guide, then its alignment guide; a
                  // successful try has already written the snapped value into TargetRect.
                  // Otherwise SnapCoordinate grid-snaps StartRect's edge plus D.
                  if (Force || (!this.TrySnapToItemGuides(this.DraggedItem, ref TargetRect.Left, this.ItemGuidelines, this.VerticalGuides, TGuideTypes.gtMarginLeft) && !this.TrySnapToGuides(ref TargetRect.Left, this.ItemGuidelines, this.VerticalGuides, TGuideTypes.gtAlignLeft)))
                  {
                     Rect.Left = SnapCoordinate(this, Rect.Left, D.X, Offset.X, this.GridSize.X, 0);
                  }

                  else
                  {
                     Rect.Left = TargetRect.Left;
                  }

                  // D.X becomes the displacement actually applied to this edge; the right-edge
                  // case then uses it as its delta, and it ends up in DraggedItem.Offset.
                  D.X = Rect.Left - this.StartRect.Left;
               }

               if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaTop) != 0)
               {
                  if (Force || (!this.TrySnapToItemGuides(this.DraggedItem, ref TargetRect.Top, this.ItemGuidelines, this.HorizontalGuides, TGuideTypes.gtMarginTop) && !this.TrySnapToGuides(ref TargetRect.Top, this.ItemGuidelines, this.HorizontalGuides, TGuideTypes.gtAlignTop)))
                  {
                     Rect.Top = SnapCoordinate(this, Rect.Top, D.Y, Offset.Y, this.GridSize.Y, 0);
                  }

                  else
                  {
                     Rect.Top = TargetRect.Top;
                  }

                  D.Y = Rect.Top - this.StartRect.Top;
               }

               if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaRight) != 0)
               {
                  if (Force || (!this.TrySnapToItemGuides(this.DraggedItem, ref TargetRect.Right, this.ItemGuidelines, this.VerticalGuides, TGuideTypes.gtMarginRight) && !this.TrySnapToGuides(ref TargetRect.Right, this.ItemGuidelines, this.VerticalGuides, TGuideTypes.gtAlignRight)))
                  {
                     // Adjust is 1 because Right is exclusive, so the last pixel column is what
                     // lands on the grid.
                     Rect.Right = SnapCoordinate(this, Rect.Right, D.X, Offset.X, this.GridSize.X, 1);
                  }

                  else
                  {
                     Rect.Right = TargetRect.Right;
                  }

                  D.X = Rect.Right - this.StartRect.Right;
               }

               if ((this.DragAffects & Elrevia.Vcl.Design.TMoveAffects.gaBottom) != 0)
               {
                  if (Force || (!this.TrySnapToItemGuides(this.DraggedItem, ref TargetRect.Bottom, this.ItemGuidelines, this.HorizontalGuides, TGuideTypes.gtMarginBottom) && !this.TrySnapToGuides(ref TargetRect.Bottom, this.ItemGuidelines, this.HorizontalGuides, TGuideTypes.gtAlignBottom)))
                  {
                     Rect.Bottom = SnapCoordinate(this, Rect.Bottom, D.Y, Offset.Y, this.GridSize.Y, 1);
                  }

                  else
                  {
                     Rect.Bottom = TargetRect.Bottom;
                  }

                  D.Y = Rect.Bottom - this.StartRect.Bottom;
               }

               // Snapping can still cross edges, so the rectangle is normalised again.
               if (Rect.Left > Rect.Right)
               {
                  SwapInts(ref Rect.Left, ref Rect.Right);
               }

               if (Rect.Top > Rect.Bottom)
               {
                  SwapInts(ref Rect.Top, ref Rect.Bottom);
               }


               // The wrapper takes the snapped rectangle so guides drawn afterwards match what
               // will be applied.
               if (!Force && this.Guidelines && this.DraggedItem != null)
               {
                  this.DraggedItem.Offset = D;
                  this.DraggedItem.BoundsRect = Rect;
               }

               Result = Rect;
               break;
            }
         }

         return Result;
      }

      /// <summary>
      /// Fills both hint lists from each showing IItemEx item that is not selected, plus the
      /// container item, then sorts the lists with CompareGuides. Selected items are left out, so
      /// items moving with the drag are never matched against their own guides.
      /// </summary>
      internal void CollectGuidelines()
      {
         Elrevia.Vcl.Design.IItem Item;
         Elrevia.Vcl.Design.IItemEx ItemEx;
         object Intf;

         for (int Index = 0; Index < this.DesignSurface.ItemsCount; Index++)
         {
            Item = this.DesignSurface[Index];

            if (!this.DesignSurface.ItemInSelections(this.Selections, Item))
            {
               if (Elrevia.Vcl.Units.SysUtils.Supports(Item, typeof(IItemEx).TypeHandle, out Intf))
               {
                  ItemEx = Intf as IItemEx;

                  if (ItemEx.Showing)
                  {
                     CollectItemGuidelines(this, ItemEx);
                  }
               }
            }
         }

         // The container is added separately, so its guides, including padding, are available to
         // its children.
         Item = this.DesignSurface.ContainerItem;

         if (Elrevia.Vcl.Units.SysUtils.Supports(Item, typeof(IItemEx).TypeHandle, out Intf))
         {
            ItemEx = Intf as IItemEx;

            if (ItemEx.Showing)
            {
               CollectItemGuidelines(this, ItemEx);
            }
         }

         this.HorizontalGuides.Sort(new Elrevia.Vcl.Classes.TListSortCompare(Elrevia.Vcl.Design.Units.Designer.CompareGuides));
         this.VerticalGuides.Sort(new Elrevia.Vcl.Classes.TListSortCompare(Elrevia.Vcl.Design.Units.Designer.CompareGuides));
      }

      /// <summary>
      /// Moves all selected items by Delta, or with Resize grows them by it. Nothing happens when
      /// there is no selection or the designer is locked. The surface validates the change first,
      /// and the selection is narrowed to the first item's siblings so all changed items share one
      /// parent.
      /// </summary>
      internal void MoveSelectedItems(Elrevia.Vcl.Types.TPoint Delta, bool Resize)
      {
         if (this.Selections.Count != 0 && !this.Locked)
         {
            this.DesignSurface.ValidateModification();

            this.RemoveSelectionsOutside(this.Selections[0].Parent);

            for (int Index = 0; Index < this.Selections.Count; Index++)
            {
               Elrevia.Vcl.Design.IItem Item;
               Item = this.Selections[Index];

               if (Resize)
               {
                  Item.BoundsRect = Elrevia.Vcl.Design.Units.Designer.ExpandRect(Item.BoundsRect, Delta.X, Delta.Y);
               }

               else
               {
                  Item.BoundsRect = Elrevia.Vcl.Design.Units.Designer.OffsetRect(Item.BoundsRect, Delta.X, Delta.Y);
               }

            }

            this.Modified();
         }

      }

      /// <summary>
      /// Rounds OldPos to the nearest grid line at Delta + k * GridSize, with halves rounding up.
      /// Unless Force is set, this happens only when grid alignment is on and the surface has not
      /// disabled snapping; otherwise OldPos is returned unchanged.
      /// </summary>
      internal int SnapToGrid(int OldPos, int Delta, int GridSize, bool Force)
      {
         int Result;
         Result = OldPos;

         if (Force || (this.GridAlign && !this.DesignSurface.GridSnapDisabled()))
         {
            OldPos += ((GridSize / 2) - Delta);

            if (OldPos < 0)
            {
               // C# % keeps the sign of the dividend, so negative values are first lowered by
               // GridSize - 1, which makes them round down rather than toward zero. Example:
               // GridSize 8 and OldPos -6 give -2, then -9, and -9 minus (-1) is -8.
               OldPos -= (GridSize - 1);
            }


            Result = ((OldPos - (OldPos % GridSize)) + Delta);
         }

         return Result;
      }

      /// <summary>
      /// Tries to snap a coordinate so that a margin guide of the dragged item meets an opposite
      /// margin guide of another item, or a padding guide of its parent. Only hints within one grid
      /// cell count; the closest wins, and Delta is moved by the guide distance. Returns true when
      /// a snap was made; with guidelines off it returns false and leaves Delta untouched.
      /// </summary>
      internal bool TrySnapToItemGuides(Elrevia.Vcl.Design.IItemWrapper DragBounds, ref int Delta, Elrevia.Vcl.Design.IItemGuidelines DragGuidelines, Elrevia.Vcl.Contnrs.TObjectList ItemGuidelines, TGuideTypes GuideTypes)
      {
         bool Result;
         Result = false;

         if (this.Guidelines)
         {
            int OldDelta;
            int ItemL;
            int ItemR;
            int Size;
            int Offset;
            Elrevia.Vcl.Types.TRect DragPaddedRect;
            bool IsHorizontal;
            // Margin top and bottom guides are horizontal lines, so the overlap test uses x spans
            // and the grid height limits the snap distance; otherwise the axes swap.
            IsHorizontal = (GuideTypes & (TGuideTypes.gtMarginTop | TGuideTypes.gtMarginBottom)) != 0;

            OldDelta = Delta;
            DragPaddedRect = DragBounds.PaddedBoundsRect;

            if (IsHorizontal)
            {
               ItemL = DragPaddedRect.Left;
               ItemR = DragPaddedRect.Right;
               Size = this.GridSize.Y;
               Offset = DragBounds.Offset.Y;
            }

            else
            {
               ItemL = DragPaddedRect.Top;
               ItemR = DragPaddedRect.Bottom;
               Size = this.GridSize.X;
               Offset = DragBounds.Offset.X;
            }

            Elrevia.Vcl.Types.TRect TargetRect;
            // The intersection test below uses the designer's DraggedItem bounds, not DragBounds.
            TargetRect = this.DraggedItem.BoundsRect;

            Elrevia.Vcl.Types.TRect ContainerRect;
            ContainerRect = this.DesignSurface.ContainerItem.ClientRect;

            for (int DragGuideIndex = 0; DragGuideIndex < DragGuidelines.Count; DragGuideIndex++)
            {
               int DragGuide;
               DragGuide = DragGuidelines.GetGuideOffset(DragGuideIndex) + Offset;

               TGuideType DragGuideType;
               DragGuideType = DragGuidelines[DragGuideIndex];

               if (((int)GuideTypes & (1 << (int)DragGuideType)) != 0)
               {

                  for (int ItemIndex = 0; ItemIndex < ItemGuidelines.Count; ItemIndex++)
                  {
                     GuideHint Receiver;
                     Receiver = ((Elrevia.Vcl.Classes.TList)ItemGuidelines).get_Items(ItemIndex) as GuideHint;

                     TGuideType GuideType;

                     Elrevia.Vcl.Types.TRect ReceiverRect;
                     ReceiverRect = Receiver.Item.BoundsRect;

                     Elrevia.Vcl.Types.TRect R;
                     bool Pass;
                     bool IsParent;
                     IsParent = Elrevia.Vcl.Design.Units.Designer.SameItem(this.DraggedItem.Item.Parent, Receiver.Item.Item);

                     // Same pairing rules as DrawGuides: overlapping items never pair, except the
                     // parent.
                     if (!Elrevia.Vcl.Units.Types.IntersectRect(out R, TargetRect, ReceiverRect) || IsParent)
                     {
                        GuideType = Receiver.GuideType;

                        Pass = ((GuideType == TGuideType.gtMarginLeft) && (DragGuideType == TGuideType.gtMarginRight)) || ((GuideType == TGuideType.gtMarginRight) && (DragGuideType == TGuideType.gtMarginLeft)) || ((GuideType == TGuideType.gtMarginTop) && (DragGuideType == TGuideType.gtMarginBottom)) || ((GuideType == TGuideType.gtMarginBottom) && (DragGuideType == TGuideType.gtMarginTop)) || (IsParent && (((GuideType == TGuideType.gtPaddingLeft) && (DragGuideType == TGuideType.gtMarginLeft)) || ((GuideType == TGuideType.gtPaddingTop) && (DragGuideType == TGuideType.gtMarginTop)) || ((GuideType == TGuideType.gtPaddingRight) && (DragGuideType == TGuideType.gtMarginRight)) || ((GuideType == TGuideType.gtPaddingBottom) && (DragGuideType == TGuideType.gtMarginBottom))));
                     }

                     else
                     {
                        Pass = false;
                     }


                     int ReceiverL;
                     int ReceiverR;
                     bool Conditional;
                     if (Pass)
                     {
                        Elrevia.Vcl.Types.TRect RectReceiver;
                        RectReceiver = Receiver.GuideRect;

                        if (IsHorizontal)
                        {
                           ReceiverL = RectReceiver.Left;
                           ReceiverR = RectReceiver.Right;
                        }

                        else
                        {
                           ReceiverL = RectReceiver.Top;
                           ReceiverR = RectReceiver.Bottom;
                        }

                        Conditional = ((ItemL >= ReceiverL) && (ItemL <= ReceiverR)) || ((ItemR >= ReceiverL) && (ItemR <= ReceiverR)) || ((ReceiverL >= ItemL) && (ReceiverL <= ItemR)) || ((ReceiverR >= ItemL) && (ReceiverR <= ItemR));
                     }

                     else
                     {
                        Conditional = false;
                     }


                     // Size starts as one grid cell and shrinks to each accepted distance, so
                     // later hints must be at least as close; an equally close later hint replaces
                     // an earlier one.
                     if (Conditional && (System.Math.Abs(Receiver.Guide - DragGuide) <= Size))
                     {
                        // For the parent, a guide is ignored when the dragged guide lies outside
                        // the container's client area or outside the parent's bounds on that axis.
                        if (IsParent && ((IsHorizontal && ((DragGuide < ContainerRect.Top) || (DragGuide > ContainerRect.Bottom) || (DragGuide < ReceiverRect.Top) || (DragGuide > ReceiverRect.Bottom))) || (!IsHorizontal && ((DragGuide < ContainerRect.Left) || (DragGuide > ContainerRect.Right) || (DragGuide < ReceiverRect.Left) || (DragGuide > ReceiverRect.Right)))))
                        {
                           continue;
                        }

                        Result = true;

                        Size = System.Math.Abs(Receiver.Guide - DragGuide);

                        // Delta is always rebased on its entry value, so several hits do not add
                        // up. Example: entry 100, hint 52 and dragged guide 47 give 105.
                        Delta = OldDelta + (Receiver.Guide - DragGuide);

                        // An exact match cannot be beaten, so the search stops.
                        if (Size == 0)
                        {
                           return Result;
                        }


                     }

                  }

               }


            }

         }


         return Result;
      }

      /// <summary>
      /// Like TrySnapToItemGuides, but for alignment guides. A hint must have the same type as the
      /// dragged guide and lie inside the dragged item's parent client area on that axis. Pos moves
      /// by the distance to the closest such hint within one grid cell, and the result tells
      /// whether it moved.
      /// </summary>
      internal bool TrySnapToGuides(ref int Pos, Elrevia.Vcl.Design.IItemGuidelines DragGuidelines, Elrevia.Vcl.Contnrs.TObjectList ItemGuidelines, TGuideTypes GuideTypes)
      {
         bool Result;
         Result = false;

         if (this.Guidelines)
         {
            int OldPos;
            int Distance;
            bool IsHorizontal;
            int ItemIndex;
            int Offset;
            // Top, bottom and baseline alignments are horizontal lines, so the y grid size and y
            // offset apply; otherwise the x values do.
            IsHorizontal = (GuideTypes & (TGuideTypes.gtAlignTop | TGuideTypes.gtAlignBottom | TGuideTypes.gtBaseline)) != 0;

            OldPos = Pos;

            if (IsHorizontal)
            {
               Distance = this.GridSize.Y;
               Offset = this.DraggedItem.Offset.Y;
            }

            else
            {
               Distance = this.GridSize.X;
               Offset = this.DraggedItem.Offset.X;
            }


            for (int Index = 0; Index < DragGuidelines.Count; Index++)
            {
               int DragGuide;
               DragGuide = DragGuidelines.GetGuideOffset(Index) + Offset;

               TGuideType DragGuideType;
               DragGuideType = DragGuidelines[Index];

               if (((int)GuideTypes & (1 << (int)DragGuideType)) != 0)
               {

                  for (ItemIndex = 0; ItemIndex < ItemGuidelines.Count; ItemIndex++)
                  {
                     GuideHint Receiver;
                     Receiver = ((Elrevia.Vcl.Classes.TList)ItemGuidelines).get_Items(ItemIndex) as GuideHint;

                     Elrevia.Vcl.Types.TRect RectContainer;
                     RectContainer = this.DraggedItem.Item.Parent.ClientRect;

                     // Hints outside the parent's client area fall into this empty branch and are
                     // skipped.
                     if ((IsHorizontal && ((Receiver.Guide < RectContainer.Top) || (Receiver.Guide > RectContainer.Bottom))) || (!IsHorizontal && ((Receiver.Guide < RectContainer.Left) || (Receiver.Guide > RectContainer.Right))))
                     {
                     }

                     else if (Receiver.GuideType == DragGuideType && System.Math.Abs(Receiver.Guide - DragGuide) <= Distance)
                     {
                        Result = true;
                        Distance = System.Math.Abs(Receiver.Guide - DragGuide);

                        // Pos is rebased on its entry value each time, so only the latest and
                        // closest hit counts. A baseline hit ends the search at the first hint in
                        // range, without looking for a closer one.
                        Pos = OldPos + (Receiver.Guide - DragGuide);

                        // Exit immediately when item coordinate matches with Founded Guideline
                        if (((Distance == 0) || (DragGuideType == TGuideType.gtBaseline)))
                        {
                           return Result;
                        }

                     }


                  }

               }


            }


         }

         return Result;
      }

      /// <summary>
      /// Starts whatever a press on Sender means: a tool creation, a rubber-band select, a move or
      /// size drag, a double-click edit, or only a selection change. Any running drag is cancelled
      /// first. It sets the drag parent, the affected sides and the drag kind, then calls DragBegin
      /// if a drag remains. If anything throws, the drag kind is reset to daNone before the
      /// exception propagates.
      /// </summary>
      protected internal void MouseDown(Elrevia.Vcl.Design.IItem Sender, TShiftState Shift, int X, int Y, bool DoubleClick, TMoveAffects MoveAffects = 0, bool NonClient = false)
      {
         this.DragCancel();
         this.DragParentItem = null;

         this.DesignSurface.Focus();

         try
         {
            if (Sender != null)
            {
               // Shift with a single selection keeps working in that selection's parent, unless
               // the parent does not contain the pressed item.
               if ((Shift & TShiftState.ssShift) != 0 && this.SelectedItem() != null)
               {
                  this.DragParentItem = this.SelectedItem().Parent;

                  if (this.DragParent == null || !this.DragParent.Contains(Sender))
                  {
                     this.DragParentItem = Sender;
                  }

               }

               else
               {
                  this.DragParentItem = Sender;
               }

               // The drag parent is raised to the nearest ancestor that is a container, and Sender
               // to the nearest selectable ancestor.
               while (!this.DragParent.IsContainer())
               {
                  this.DragParentItem = this.DragParent.Parent;
               }

               while (!Sender.Selectable())
               {
                  Sender = Sender.Parent;
               }

            }


            // All four sides mean a move; a subset passed in MoveAffects means a size drag on
            // those edges.
            this.AffectedSides = TMoveAffects.gaLeft | TMoveAffects.gaTop | TMoveAffects.gaRight | TMoveAffects.gaBottom;

            if (MoveAffects != 0)
            {
               // A locked designer ignores presses that ask to move or size.
               if (this.Locked)
               {
                  return ;
               }


               this.AffectedSides = MoveAffects;

               if (MoveAffects != (TMoveAffects.gaLeft | TMoveAffects.gaTop | TMoveAffects.gaRight | TMoveAffects.gaBottom))
               {
                  this.DragKind = TDragAction.daSize;
               }

               else
               {
                  this.DragKind = TDragAction.daMove;
               }

            }

            else if (!this.Locked)
            {
               // A plain press on an unlocked designer defaults to a move; when locked, DragKind
               // stays at the daNone left by DragCancel.
               this.DragKind = TDragAction.daMove;
            }


            // A selected tool takes priority over every other case except non-client presses, and
            // starts a creation drag with an empty selection.
            if (this.Tools.ToolSelected() && !NonClient)
            {
               this.DragKind = TDragAction.daCreate;
               this.ClearSelection();
            }

            else if (DoubleClick && ((Shift & (TShiftState.ssShift | TShiftState.ssCtrl)) == 0))
            {
               this.DragKind = TDragAction.daNone;

               // The item is selected before editing when it is the root, or when it is unselected
               // and the selection does not hold exactly one item; otherwise it is edited as is.
               if (Elrevia.Vcl.Design.Units.Designer.SameItem(Sender, this.DesignSurface.Root) || (this.Selections.Count != 1 && !this.Selections.Selected(Sender)))
               {
                  this.Select(Sender, false);
                  this.Edit(Sender);
               }

               else
               {
                  this.Edit(Sender);
               }

            }

            else if (Elrevia.Vcl.Design.Units.Designer.SameItem(Sender, this.DesignSurface.Root) || ((Shift & TShiftState.ssCtrl) != 0))
            {
               // A press on the root, or with Ctrl, starts a rubber-band selection.
               this.DragKind = TDragAction.daSelect;

               // Pressing an item with selectable children makes it the drag parent, so the band
               // selects among its children.
               if (!Elrevia.Vcl.Design.Units.Designer.SameItem(Sender, this.DragParent) && Sender.HasSelectableChildren())
               {
                  this.DragParentItem = Sender;
               }


               if ((Shift & TShiftState.ssShift) == 0)
               {
                  // Without Shift the band starts with only the root selected, replacing the
                  // current selection.
                  this.Select(this.DesignSurface.Root, false);
               }

            }

            else if ((Shift & TShiftState.ssShift) == 0)
            {
               // A plain press prepares a move within the pressed item's parent.
               this.DragParentItem = Sender.Parent;

               // An already selected item keeps the whole selection, so a multiple selection can
               // be dragged together.
               if (!this.Selections.Selected(Sender))
               {
                  this.Select(Sender, false);
               }


               if (!this.Locked)
               {
                  // Selections under other parents are dropped because a move applies only to
                  // children of the drag parent.
                  this.RemoveSelectionsOutside(this.DragParent);
               }

            }

            else
            {
               // Shift-click toggles the item in the selection and starts no drag.
               this.DragKind = TDragAction.daNone;

               this.Select(Sender, true);
            }


            // A right-button press never drags; it only shows grab handles for a single selection
            // and refreshes the surface's selection.
            if ((Shift & TShiftState.ssRight) != 0)
            {
               this.DragKind = TDragAction.daNone;

               if (this.Selections.Count == 1)
               {
                  this.GrabHandles.Selection = this.SelectedItem();
               }


               this.DesignSurface.UpdateSelection();
            }


            if (NonClient)
            {
               this.DragKind = TDragAction.daNone;
            }


            if (this.DragAction != TDragAction.daNone)
            {
               // DragBegin is reached only for create, select, move or size.
               this.DragBegin(X, Y);
            }

         }
         catch
         {
            this.DragKind = TDragAction.daNone;
            throw;
         }


      }

      void IDesignSurfaceListener.MouseDown(Elrevia.Vcl.Design.IItem Sender, TShiftState Shift, int X, int Y, bool DoubleClick, TMoveAffects MoveAffects, bool NonClient)
      {
         this.MouseDown(Sender, Shift, X, Y, DoubleClick, MoveAffects, NonClient);
      }

      /// <summary>
      /// Pointer moves only matter during a drag.
      /// </summary>
      protected internal void MouseMove(int X, int Y)
      {
         if (this.DragAction != TDragAction.daNone)
         {
            this.DragTo(X, Y);
         }

      }

      void IDesignSurfaceListener.MouseMove(int X, int Y)
      {
         this.MouseMove(X, Y);
      }

      /// <summary>
      /// Releasing the button accepts the drag result.
      /// </summary>
      protected internal void MouseUp(int X, int Y)
      {
         if (this.DragAction != TDragAction.daNone)
         {
            this.DragEnd(X, Y, true);
         }

      }

      void IDesignSurfaceListener.MouseUp(int X, int Y)
      {
         this.MouseUp(X, Y);
      }

      /// <summary>
      /// Routes design keys on key down: Delete removes the selection, arrows go to HandleArrowKey,
      /// Tab selects the next item (backwards with Shift), and Escape selects the parent. dkNone
      /// events toggle the guide display: a key down with Shift or Ctrl shows the guides once, and
      /// a key up clears them.
      /// </summary>
      protected internal void Key(TDesignKeyCode KeyCode, TShiftState Shift, char Ch, bool KeyUp = false)
      {
         switch (KeyCode)
         {


            case TDesignKeyCode.dkDelete:
            {
               if (!KeyUp)
               {
                  this.DeleteSelection();
               }

               break;
            }
            case TDesignKeyCode.dkLeft:
            case TDesignKeyCode.dkUp:
            case TDesignKeyCode.dkRight:
            case TDesignKeyCode.dkDown:
            {
               if (!KeyUp)
               {
                  HandleArrowKey(this, KeyCode, Shift);
               }

               break;
            }
            case TDesignKeyCode.dkTab:
            {
               if (!KeyUp)
               {
                  this.Select(this.DesignSurface.FindNextItem(this.SelectedItem(), !((Shift & TShiftState.ssShift) != 0)), false);
               }

               break;
            }
            case TDesignKeyCode.dkEscape:
            {
               if (!KeyUp)
               {
                  SelectParentOfSelection(this);
               }

               break;
            }
            case TDesignKeyCode.dkNone:
            {
               if (this.GuidelinesFlag)
               {
                  if (KeyUp)
                  {
                     Elrevia.Vcl.Design.IGuidelinePainter LPainter;
                     LPainter = this.DesignSurface.GuidelinePainter;

                     if (LPainter != null)
                     {
                        LPainter.ClearLines();
                     }


                     // During a drag ActivePainter is kept because the drag still owns the guide
                     // display.
                     if (this.DragAction == TDragAction.daNone)
                     {
                        this.ActivePainter = null;
                     }

                  }

                  else
                  {
                     // A null ActivePainter means guides are not shown yet, so repeated key-down
                     // events do not rebuild them.
                     if (!this.IsDesignerSelected() && ((Shift & (TShiftState.ssShift | TShiftState.ssCtrl)) != 0) && this.ActivePainter == null)
                     {
                        BeginGuidelines(this);
                     }

                  }

               }

               break;
            }

         }
      }

      void IDesignSurfaceListener.Key(TDesignKeyCode KeyCode, TShiftState Shift, char Ch, bool KeyUp)
      {
         this.Key(KeyCode, Shift, Ch, KeyUp);
      }

      /// <summary>
      /// Afterwards the designer receives no surface events and DesignSurface is null.
      /// </summary>
      protected internal void Close()
      {
         if (this.DesignSurface != null)
         {
            this.Surface.RemoveListener(this);
            this.Surface = null;
         }

      }

      void ISurfaceDesigner.Close()
      {
         this.Close();
      }

      protected internal void CancelDragging()
      {
         this.DragCancel();
      }

      void ISurfaceDesigner.CancelDragging()
      {
         this.CancelDragging();
      }

      void IDesignSurfaceListener.CancelDragging()
      {
         this.CancelDragging();
      }

      protected internal bool GetLocked()
      {
         bool Result;
         Result = this.Locked;

         return Result;
      }

      bool ISurfaceDesigner.GetLocked()
      {
         bool Result;
         Result = this.GetLocked();

         return Result;
      }

      /// <summary>
      /// Snaps both coordinates to the grid shifted by the surface offset; Force snaps even when
      /// grid alignment is off or disabled.
      /// </summary>
      protected internal Elrevia.Vcl.Types.TPoint PointToGrid(Elrevia.Vcl.Types.TPoint Pos, bool Force = false)
      {
         Elrevia.Vcl.Types.TPoint Result;
         Elrevia.Vcl.Types.TPoint Offset;
         Offset = this.DesignSurface.GetOffset();
         Result.X = this.SnapToGrid(Pos.X, Offset.X, this.GridSize.X, Force);
         Result.Y = this.SnapToGrid(Pos.Y, Offset.Y, this.GridSize.Y, Force);

         return Result;
      }

      Elrevia.Vcl.Types.TPoint ISurfaceDesigner.PointToGrid(Elrevia.Vcl.Types.TPoint Pos, bool Force)
      {
         Elrevia.Vcl.Types.TPoint Result;
         Result = this.PointToGrid(Pos, Force);

         return Result;
      }

      protected internal Elrevia.Vcl.Types.TPoint GetGridSize()
      {
         Elrevia.Vcl.Types.TPoint Result;
         Result = this.GridSpacing;

         return Result;
      }

      Elrevia.Vcl.Types.TPoint ISurfaceDesigner.GetGridSize()
      {
         Elrevia.Vcl.Types.TPoint Result;
         Result = this.GetGridSize();

         return Result;
      }

      protected internal void SetGridSize(Elrevia.Vcl.Types.TPoint Value)
      {
         this.GridSpacing = Value;
      }

      void ISurfaceDesigner.SetGridSize(Elrevia.Vcl.Types.TPoint Value)
      {
         this.SetGridSize(Value);
      }

      protected internal bool GetGridAligned()
      {
         bool Result;
         Result = this.GridAlignFlag;

         return Result;
      }

      bool ISurfaceDesigner.GetGridAligned()
      {
         bool Result;
         Result = this.GetGridAligned();

         return Result;
      }

      protected internal void SetGridAligned(bool Value)
      {
         this.GridAlignFlag = Value;
      }

      void ISurfaceDesigner.SetGridAligned(bool Value)
      {
         this.SetGridAligned(Value);
      }

      protected internal bool GetGuidelines()
      {
         bool Result;
         Result = this.GuidelinesFlag;

         return Result;
      }

      bool ISurfaceDesigner.GetGuidelines()
      {
         bool Result;
         Result = this.GetGuidelines();

         return Result;
      }

      protected internal void SetGuidelines(bool Value)
      {
         this.GuidelinesFlag = Value;
      }

      void ISurfaceDesigner.SetGuidelines(bool Value)
      {
         this.SetGuidelines(Value);
      }

      protected internal Elrevia.Vcl.Design.ISelections GetSelections()
      {
         Elrevia.Vcl.Design.ISelections Result;
         Result = this.SelectionList;

         return Result;
      }

      Elrevia.Vcl.Design.ISelections ISurfaceDesigner.GetSelections()
      {
         Elrevia.Vcl.Design.ISelections Result;
         Result = this.GetSelections();

         return Result;
      }

      protected internal Elrevia.Vcl.Design.TDragAction GetDragAction()
      {
         Elrevia.Vcl.Design.TDragAction Result;
         Result = this.DragKind;

         return Result;
      }

      Elrevia.Vcl.Design.TDragAction ISurfaceDesigner.GetDragAction()
      {
         Elrevia.Vcl.Design.TDragAction Result;
         Result = this.GetDragAction();

         return Result;
      }

      protected internal void BeginSelect()
      {
         this.Selections.BeginSelections();
      }

      protected internal void ClearSelection()
      {
         this.Selections.Clear();
      }

      /// <summary>
      /// Ends the drag at its origin without accepting it, so nothing is applied.
      /// </summary>
      protected internal void DragCancel()
      {
         this.DragEnd(this.DragOrigin.X, this.DragOrigin.Y, false);
      }

      /// <summary>
      /// Finishes the current drag: clears guide hints, lines and drag state and releases the drag
      /// boxes. When Accept is true it also applies the result for the action that was running.
      /// Nothing happens when no drag is active.
      /// </summary>
      protected internal void DragEnd(int X, int Y, bool Accept)
      {
         if (this.DragAction != TDragAction.daNone)
         {
            Elrevia.Vcl.Design.TDragAction OldAction;

            // Hints and lines belong to this drag only, so they are cleared whatever the outcome.
            this.HorizontalGuides.Clear();

            this.VerticalGuides.Clear();

            if (this.ActivePainter != null)
            {
               this.ActivePainter.ClearLines();
            }


            this.ActivePainter = null;

            this.ItemGuidelines = null;

            this.DraggedItem = null;

            // Only a rejected drag tells the extended boxes to cancel.
            if (!Accept && this.ExtendedDragBoxes != null)
            {
               this.ExtendedDragBoxes.CancelDrag();
            }


            this.ReleaseDragBoxes();

            OldAction = this.DragAction;

            // DragKind is reset before applying, so Select calls made while applying, such as
            // selecting a created item, update the grab handles; Select only does that when no
            // drag is running.
            this.DragKind = TDragAction.daNone;

            // Selection changes made while applying are batched between BeginSelections and
            // EndSelections.
            this.BeginSelect();

            try
            {
               if (Accept)
               {
                  switch (OldAction)
                  {


                     case TDragAction.daCreate:
                     {
                        this.CreateDraggedItem();
                        break;
                     }
                     case TDragAction.daSelect:
                     {
                        this.SelectItemsInDragRect();
                        break;
                     }
                     case TDragAction.daMove:
                     {
                        this.ApplyMoveDrag();
                        break;
                     }
                     case TDragAction.daSize:
                     {
                        this.ApplySizeDrag();
                        break;
                     }

                  }

               }


            }
            finally
            {
               // Grab handles are set for a single selection even if applying threw.
               if (this.Selections.Count == 1)
               {
                  this.GrabHandles.Selection = this.SelectedItem();
               }


               this.EndSelect();
            }

         }


      }

      /// <summary>
      /// Advances a drag to pointer position (X, Y). For a move, the wrapper's Offset first gets
      /// the raw displacement so guide snapping sees the current position, and later the snapped
      /// offset before guides are drawn. Nothing is redrawn or stored when the rectangle is
      /// unchanged.
      /// </summary>
      protected internal void DragTo(int X, int Y)
      {
         Elrevia.Vcl.Types.TRect R;

         Elrevia.Vcl.Types.TPoint Offset;
         Elrevia.Vcl.Types.TPoint Pos;

         Offset = Elrevia.Vcl.Units.Types.Point(X - this.DragOrigin.X, Y - this.DragOrigin.Y);

         if (this.DragAction == TDragAction.daMove && this.DraggedItem != null)
         {
            this.DraggedItem.Offset = Offset;
         }


         Pos = Elrevia.Vcl.Units.Types.Point(X, Y);

         // Force is true when the pointer is back at the origin, so there is no guide snapping at
         // zero displacement.
         R = this.ComputeDragRect(Pos, (Offset.X == 0 && Offset.Y == 0));

         if (!Elrevia.Vcl.Units.Types.EqualRect(R, this.DragRect))
         {
            // Must run before DragRectangle is replaced, since UpdateDragBox compares with the old
            // rectangle.
            this.UpdateDragBox(R);

            if (this.Guidelines && this.DraggedItem != null)
            {
               if (this.DragAction == TDragAction.daMove)
               {
                  this.DraggedItem.Offset = R.TopLeft;
               }


               this.DrawGuidelines();
            }


            this.DragRectangle = R;
         }


      }

      protected internal void Edit(Elrevia.Vcl.Design.IItem Item)
      {
         Item.Edit();
      }

      protected internal void EndSelect()
      {
         this.Selections.EndSelections();
      }

      /// <summary>
      /// True when the root is among the selected items; an empty selection gives false.
      /// </summary>
      protected internal bool IsDesignerSelected()
      {
         bool Result;
         int Index;
         Result = true;

         for (Index = 0; Index < this.Selections.Count; Index++)
         {

            if (Elrevia.Vcl.Design.Units.Designer.SameItem(this.DesignSurface.Root, this.Selections[Index]))
            {
               return Result;
            }

         }

         Result = false;

         return Result;
      }

      /// <summary>
      /// Sets the selection to Item alone, or with Extend toggles Item in or out of it; a null Item
      /// changes nothing. Outside a drag, the grab handles are set to Item when exactly one item is
      /// selected afterwards and cleared otherwise.
      /// </summary>
      protected internal void Select(Elrevia.Vcl.Design.IItem Item, bool Extend)
      {
         if (Item != null)
         {
            this.BeginSelect();
            try
            {
               if (Extend)
               {
                  if (this.Selections.Selected(Item))
                  {
                     this.Selections.Remove(Item);
                  }

                  else
                  {
                     this.Selections.Add(Item);
                  }

               }

               else
               {
                  this.ClearSelection();
                  this.Selections.Add(Item);
               }


               if (this.DragAction == TDragAction.daNone)
               {
                  if (this.Selections.Count == 1)
                  {
                     this.GrabHandles.Selection = Item;
                  }

                  else
                  {
                     this.GrabHandles.Selection = null;
                  }


               }


            }
            finally
            {
               this.EndSelect();
            }

         }


      }

      /// <summary>
      /// Returns the selected item only when exactly one is selected; none or several give null.
      /// </summary>
      protected internal Elrevia.Vcl.Design.IItem SelectedItem()
      {
         Elrevia.Vcl.Design.IItem Result;
         if (this.Selections.Count == 1)
         {
            Result = this.Selections[0];
         }

         else
         {
            Result = null;
         }

         return Result;
      }

      /// <summary>
      /// The drag origin that ComputeDragRect and DragTo measure the pointer from.
      /// </summary>
      protected internal Elrevia.Vcl.Types.TPoint Anchor
      {
         get
         {
            Elrevia.Vcl.Types.TPoint Result;
            Result = this.DragOrigin;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Design.TDragAction DragAction
      {
         get
         {
            Elrevia.Vcl.Design.TDragAction Result;
            Result = this.DragKind;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Design.TMoveAffects DragAffects
      {
         get
         {
            Elrevia.Vcl.Design.TMoveAffects Result;
            Result = this.AffectedSides;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Design.IItem DragParent
      {
         get
         {
            Elrevia.Vcl.Design.IItem Result;
            Result = this.DragParentItem;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Types.TRect DragRect
      {
         get
         {
            Elrevia.Vcl.Types.TRect Result;
            Result = this.DragRectangle;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Design.IDesignSurface DesignSurface
      {
         get
         {
            Elrevia.Vcl.Design.IDesignSurface Result;
            Result = this.Surface;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Design.IGrabHandles GrabHandles
      {
         get
         {
            Elrevia.Vcl.Design.IGrabHandles Result;
            Result = this.Handles;

            return Result;
         }
      }

      protected internal bool GridAlign
      {
         get
         {
            bool Result;
            Result = this.GridAlignFlag;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Types.TPoint GridSize
      {
         get
         {
            Elrevia.Vcl.Types.TPoint Result;
            Result = this.GridSpacing;

            return Result;
         }
      }

      protected internal bool Guidelines
      {
         get
         {
            bool Result;
            Result = this.GuidelinesFlag;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Design.ISelections Selections
      {
         get
         {
            Elrevia.Vcl.Design.ISelections Result;
            Result = this.SelectionList;

            return Result;
         }
      }

      protected internal Elrevia.Vcl.Design.ITools Tools
      {
         get
         {
            Elrevia.Vcl.Design.ITools Result;
            Result = this.ToolSet;

            return Result;
         }
      }
   }
}
