/*
 * Builds and paints the guide lines shown while a design item is dragged, sized or moved by
 * keyboard, and handles the arrow and escape keys that move items or change the selection.
 * BeginGuidelines sets up shared state on the designer: the dragged item wrapper, its guide list
 * and the two orientation masks. CollectItemGuidelines then fills the horizontal and vertical hint
 * lists from other items. DrawGuides compares those hints with the dragged item's guides and sends
 * the matching segments to a painter. BeginGuidelines clears the hint lists, DraggedItem and
 * ItemGuidelines again in finally blocks, so they exist only while guides are being built;
 * SnapCoordinate rounds a dragged edge to the grid for sizing.
 */
namespace Elrevia.Vcl.Design
{
   partial class TDesigner
   {
      /// <summary>
      /// Emits a segment for each exact match between a guide of the dragged item and a collected
      /// hint of the same orientation; near matches draw nothing. Alignment hints (top, bottom,
      /// baseline, left, right) produce a line along the shared coordinate. Margin and padding
      /// hints produce a perpendicular line spanning the gap between the two items. It reads
      /// DraggedItem, ItemGuidelines, both hint lists and both type masks, so all of these must be
      /// set before it runs.
      /// </summary>
      private static void DrawGuides(Elrevia.Vcl.Design.TDesigner Self, Elrevia.Vcl.Design.IGuidelinePainter Receiver)
      {
         GuideHint Hint;
         TGuideType GuideType;
         TGuideType DragGuideType;
         bool IsParent;
         bool Pass;
         bool Ok;
         int Index;
         int GuideIndex;
         int GuideOffset;
         int L;
         int R;
         int TL;
         int BR;
         Elrevia.Vcl.Types.TRect ItemRect;
         Elrevia.Vcl.Types.TRect ItemR;
         Elrevia.Vcl.Types.TRect GuideR;
         Elrevia.Vcl.Types.TRect DragGuideR;
         Elrevia.Vcl.Types.TRect ContainerRect;

         // The dragged item's current bounds drive the overlap tests below, and the container's
         // client rect limits which alignment hints count.
         ItemRect = Self.DraggedItem.BoundsRect;
         ContainerRect = Self.DesignSurface.ContainerItem.ClientRect;

         for (GuideIndex = 0; GuideIndex < Self.ItemGuidelines.Count; GuideIndex++)
         {
            DragGuideType = Self.ItemGuidelines[GuideIndex];

            // Each guide type is a bit position in the TGuideTypes mask, so shifting 1 by the type
            // tests membership; a guide in neither mask is ignored.
            if (((int)Self.HorizontalGuideTypes & (1 << (int)DragGuideType)) != 0)
            {
               // Adding the dragged item's Offset shifts the guide by the current drag
               // displacement, so it can be compared with the fixed hint positions.
               GuideOffset = Self.ItemGuidelines.GetGuideOffset(GuideIndex) + Self.DraggedItem.Offset.Y;

               for (Index = 0; Index < Self.HorizontalGuides.Count; Index++)
               {
                  Hint = ((Elrevia.Vcl.Classes.TList)Self.HorizontalGuides).get_Items(Index) as GuideHint;

                  // IsParent marks a hint from the dragged item's own parent; such hints may pair
                  // even when the rectangles overlap, and padding pairs are allowed only for them.
                  IsParent = Elrevia.Vcl.Design.Units.Designer.SameItem(Self.DraggedItem.Item.Parent, Hint.Item.Item);

                  GuideType = Hint.GuideType;

                  // Alignment hints are handled completely inside this branch and never reach the
                  // margin logic below.
                  if ((GuideType == TGuideType.gtAlignTop) || (GuideType == TGuideType.gtAlignBottom) || (GuideType == TGuideType.gtBaseline))
                  {
                     // An alignment hint outside the container's client area draws nothing, even
                     // on an exact match.
                     if (Hint.Guide < ContainerRect.Top || Hint.Guide > ContainerRect.Bottom)
                     {
                        continue;
                     }

                     // Only an exact match of both type and position is drawn; a guide one pixel
                     // off shows nothing.
                     if (Hint.GuideType == DragGuideType && Hint.Guide == GuideOffset)
                     {
                        // The line runs from the left edge of whichever item starts further left
                        // to the right edge of the other. Example: hint item left 10, dragged item
                        // left 40 and right 90 give a segment from x 10 to x 90 at the guide's y.
                        if (Hint.Item.Left < Self.DraggedItem.Left)
                        {
                           Receiver.Add(Elrevia.Vcl.Units.Types.Rect(Hint.Item.Left, Hint.Guide, Self.DraggedItem.Right, Hint.Guide), Hint.GuideType);
                        }

                        else
                        {
                           Receiver.Add(Elrevia.Vcl.Units.Types.Rect(Self.DraggedItem.Left, Hint.Guide, Hint.Item.Right, Hint.Guide), Hint.GuideType);
                        }

                     }

                     continue;
                  }

                  ItemR = Hint.Item.BoundsRect;

                  // Margin and padding hints only pair when the two items do not overlap, except
                  // for the parent, which is tested even though it contains the child.
                  if (!Elrevia.Vcl.Units.Types.IntersectRect(out DragGuideR, ItemRect, ItemR) || IsParent)
                  {
                     // A hint passes when it lies on the opposite side from the dragged guide (the
                     // other item's bottom margin against the dragged item's top margin, and so
                     // on). For the parent only, a hint also passes when the parent's padding
                     // matches the dragged item's margin on the same side.
                     Pass = ((GuideType == TGuideType.gtMarginLeft) && (DragGuideType == TGuideType.gtMarginRight)) || ((GuideType == TGuideType.gtMarginRight) && (DragGuideType == TGuideType.gtMarginLeft)) || ((GuideType == TGuideType.gtMarginTop) && (DragGuideType == TGuideType.gtMarginBottom)) || ((GuideType == TGuideType.gtMarginBottom) && (DragGuideType == TGuideType.gtMarginTop)) || (IsParent && (((GuideType == TGuideType.gtPaddingLeft) && (DragGuideType == TGuideType.gtMarginLeft)) || ((GuideType == TGuideType.gtPaddingTop) && (DragGuideType == TGuideType.gtMarginTop)) || ((GuideType == TGuideType.gtPaddingRight) && (DragGuideType == TGuideType.gtMarginRight)) || ((GuideType == TGuideType.gtPaddingBottom) && (DragGuideType == TGuideType.gtMarginBottom))));
                  }

                  else
                  {
                     Pass = false;
                  }

                  if (Pass)
                  {
                     L = Self.DraggedItem.PaddedLeft;
                     R = Self.DraggedItem.PaddedRight;
                     GuideR = Hint.GuideRect;
                     TL = GuideR.Left;
                     BR = GuideR.Right;

                     // Closed-interval overlap test on the x spans of the dragged item's padded
                     // bounds and the hint's rect; touching ends count. Example: dragged 10..50
                     // and hint 40..90 overlap because 50 lies in 40..90, while 10..30 and 40..90
                     // do not.
                     Ok = ((L >= TL) && (L <= BR)) || ((R >= TL) && (R <= BR)) || ((TL >= L) && (TL <= R)) || ((BR >= L) && (BR <= R));
                  }

                  else
                  {
                     Ok = false;
                  }

                  // As with alignment hints, a line appears only when the hint and the shifted
                  // dragged guide are at exactly the same y.
                  if (Ok && Hint.Guide == GuideOffset)
                  {
                     if (IsParent)
                     {
                        // Against the parent the line sits at the dragged item's horizontal
                        // centre; for example left 20 and right 80 give x 50.
                        DragGuideR.Left = Self.DraggedItem.Left + (Self.DraggedItem.Right - Self.DraggedItem.Left) / 2;
                     }

                     else
                     {
                        // Against a sibling it sits in the middle of the x range both items share:
                        // hint item 0..60 and dragged item 40..100 share 40..60, giving x 50.
                        DragGuideR.Left = Elrevia.Vcl.Units.Math.Max(Hint.Item.Left, Self.DraggedItem.Left) + (Elrevia.Vcl.Units.Math.Min(Hint.Item.Right, Self.DraggedItem.Right) - Elrevia.Vcl.Units.Math.Max(Hint.Item.Left, Self.DraggedItem.Left)) / 2;
                     }


                     // Left equals Right, so the segment is vertical and only Top and Bottom
                     // remain to be chosen.
                     DragGuideR.Right = DragGuideR.Left;

                     if (!IsParent)
                     {
                        TGuideType B3 = Hint.GuideType;
                        // The other item's top margin pairs with the dragged item's bottom margin,
                        // so the line covers the gap from the dragged item's bottom to the hint
                        // item's top. Padding bottom cannot pass in this non-parent branch because
                        // padding pairs need IsParent.
                        if (((B3 == TGuideType.gtMarginTop) || (B3 == TGuideType.gtPaddingBottom)))
                        {
                           DragGuideR.Top = Self.DraggedItem.Bottom;
                           DragGuideR.Bottom = Hint.Item.Top;
                        }

                        else
                        {
                           // Otherwise the hint is a bottom margin facing the dragged item's top,
                           // and the gap lies between the hint item's bottom and the dragged
                           // item's top.
                           DragGuideR.Top = Hint.Item.Bottom;
                           DragGuideR.Bottom = Self.DraggedItem.Top;
                        }

                     }

                     else
                     {
                        TGuideType B4 = Hint.GuideType;
                        // Inside the parent, a top margin or bottom padding hint measures from the
                        // dragged item's bottom down to the parent's bottom edge; any other
                        // passing hint measures from the parent's top down to the dragged item's
                        // top.
                        if (((B4 == TGuideType.gtMarginTop) || (B4 == TGuideType.gtPaddingBottom)))
                        {
                           DragGuideR.Top = Self.DraggedItem.Bottom;
                           DragGuideR.Bottom = Hint.Item.Bottom;
                        }

                        else
                        {
                           DragGuideR.Top = Hint.Item.Top;
                           DragGuideR.Bottom = Self.DraggedItem.Top;
                        }

                     }


                     Receiver.Add(DragGuideR, Hint.GuideType);
                  }

               }

            }

            else if (((int)Self.VerticalGuideTypes & (1 << (int)DragGuideType)) != 0)
            {
               // Vertical guides mirror the branch above with the axes swapped: x offsets, left
               // and right alignment, and the overlap test on y spans.
               GuideOffset = Self.ItemGuidelines.GetGuideOffset(GuideIndex) + Self.DraggedItem.Offset.X;

               for (Index = 0; Index < Self.VerticalGuides.Count; Index++)
               {
                  Hint = ((Elrevia.Vcl.Classes.TList)Self.VerticalGuides).get_Items(Index) as GuideHint;

                  IsParent = Elrevia.Vcl.Design.Units.Designer.SameItem(Self.DraggedItem.Item.Parent, Hint.Item.Item);

                  GuideType = Hint.GuideType;

                  // Only left and right are vertical alignment types; baseline has no vertical
                  // counterpart.
                  if ((GuideType == TGuideType.gtAlignLeft) || (GuideType == TGuideType.gtAlignRight))
                  {
                     if (Hint.Guide < ContainerRect.Left || Hint.Guide > ContainerRect.Right)
                     {
                        continue;
                     }

                     if (Hint.GuideType == DragGuideType && Hint.Guide == GuideOffset)
                     {
                        if (Hint.Item.Top < Self.DraggedItem.Top)
                        {
                           Receiver.Add(Elrevia.Vcl.Units.Types.Rect(Hint.Guide, Hint.Item.Top, Hint.Guide, Self.DraggedItem.Bottom), Hint.GuideType);
                        }

                        else
                        {
                           Receiver.Add(Elrevia.Vcl.Units.Types.Rect(Hint.Guide, Self.DraggedItem.Top, Hint.Guide, Hint.Item.Bottom), Hint.GuideType);
                        }

                     }

                     continue;
                  }

                  ItemR = Hint.Item.BoundsRect;

                  if (!Elrevia.Vcl.Units.Types.IntersectRect(out DragGuideR, ItemRect, ItemR) || IsParent)
                  {
                     Pass = ((GuideType == TGuideType.gtMarginLeft) && (DragGuideType == TGuideType.gtMarginRight)) || ((GuideType == TGuideType.gtMarginRight) && (DragGuideType == TGuideType.gtMarginLeft)) || ((GuideType == TGuideType.gtMarginTop) && (DragGuideType == TGuideType.gtMarginBottom)) || ((GuideType == TGuideType.gtMarginBottom) && (DragGuideType == TGuideType.gtMarginTop)) || (IsParent && (((GuideType == TGuideType.gtPaddingLeft) && (DragGuideType == TGuideType.gtMarginLeft)) || ((GuideType == TGuideType.gtPaddingTop) && (DragGuideType == TGuideType.gtMarginTop)) || ((GuideType == TGuideType.gtPaddingRight) && (DragGuideType == TGuideType.gtMarginRight)) || ((GuideType == TGuideType.gtPaddingBottom) && (DragGuideType == TGuideType.gtMarginBottom))));
                  }

                  else
                  {
                     Pass = false;
                  }

                  if (Pass)
                  {
                     TL = Self.DraggedItem.PaddedTop;
                     BR = Self.DraggedItem.PaddedBottom;
                     GuideR = Hint.GuideRect;
                     L = GuideR.Top;
                     R = GuideR.Bottom;

                     // Same closed-interval overlap test, here on the y spans; L and R are reused
                     // to hold the hint rect's top and bottom.
                     Ok = ((TL >= L) && (TL <= R)) || ((BR >= L) && (BR <= R)) || ((L >= TL) && (L <= BR)) || ((R >= TL) && (R <= BR));
                  }

                  else
                  {
                     Ok = false;
                  }

                  if (Ok && Hint.Guide == GuideOffset)
                  {
                     if (IsParent)
                     {
                        // Parent case: the dragged item's vertical centre, e.g. top 10 and bottom
                        // 50 give y 30.
                        DragGuideR.Top = Self.DraggedItem.Top + (Self.DraggedItem.Bottom - Self.DraggedItem.Top) / 2;
                     }

                     else
                     {
                        // Sibling case: the middle of the y range the two items share.
                        DragGuideR.Top = Elrevia.Vcl.Units.Math.Max(Hint.Item.Top, Self.DraggedItem.Top) + (Elrevia.Vcl.Units.Math.Min(Hint.Item.Bottom, Self.DraggedItem.Bottom) - Elrevia.Vcl.Units.Math.Max(Hint.Item.Top, Self.DraggedItem.Top)) / 2;
                     }


                     DragGuideR.Bottom = DragGuideR.Top;

                     if (!IsParent)
                     {
                        TGuideType B7 = Hint.GuideType;
                        // The other item's left margin faces the dragged item's right edge, so the
                        // horizontal line spans from the dragged item's right to the hint item's
                        // left.
                        if (((B7 == TGuideType.gtMarginLeft) || (B7 == TGuideType.gtPaddingRight)))
                        {
                           DragGuideR.Left = Self.DraggedItem.Right;
                           DragGuideR.Right = Hint.Item.Left;
                        }

                        else
                        {
                           DragGuideR.Left = Hint.Item.Right;
                           DragGuideR.Right = Self.DraggedItem.Left;
                        }

                     }

                     else
                     {
                        TGuideType B8 = Hint.GuideType;
                        // Parent case: a left margin or right padding hint spans from the dragged
                        // item's right to the parent's right edge; other hints span from the
                        // parent's left edge to the dragged item's left.
                        if (((B8 == TGuideType.gtMarginLeft) || (B8 == TGuideType.gtPaddingRight)))
                        {
                           DragGuideR.Left = Self.DraggedItem.Right;
                           DragGuideR.Right = Hint.Item.Right;
                        }

                        else
                        {
                           DragGuideR.Left = Hint.Item.Left;
                           DragGuideR.Right = Self.DraggedItem.Left;
                        }

                     }


                     Receiver.Add(DragGuideR, Hint.GuideType);
                  }

               }

            }


         }


      }

      /// <summary>
      /// Exchanges the two integers; used to normalise rectangles whose edges have been dragged
      /// past each other.
      /// </summary>
      private static void SwapInts(ref int I1, ref int I2)
      {
         int I;
         I = I1;
         I1 = I2;
         I2 = I;
      }

      /// <summary>
      /// Returns the grid-snapped position of one edge during a size drag, but holds the edge still
      /// when snapping would only bounce it back. NewPos is the raw edge position. Adjust is 1 for
      /// right and bottom edges, which lie one past the last pixel, so the last pixel is snapped
      /// rather than the edge itself.
      /// </summary>
      private static int SnapCoordinate(Elrevia.Vcl.Design.TDesigner Self, int DragPos, int Delta, int Offset, int GridSize, int Adjust)
      {
         int Result;
         int NewPos;

         NewPos = DragPos + Delta;

         // Example with GridSize 8, Offset 0 and grid alignment on: DragPos 16 and Delta 5 give
         // NewPos 21, which snaps to 24.
         Result = Self.SnapToGrid(NewPos - Adjust, Offset, GridSize, false) + Adjust;

         // Keeps the original edge when it is less than one grid cell from the snapped value and
         // the raw move lies no further from it than from the snapped value. Example: DragPos 17
         // and Delta 2 give NewPos 19, which snaps to 16; 17 is 1 away from 16 and 2 is not more
         // than 3, so the edge stays at 17. In the earlier example DragPos 16 is 8 from 24, so 24
         // is kept.
         if (System.Math.Abs(DragPos - Result) < GridSize && System.Math.Abs(DragPos - NewPos) <= System.Math.Abs(Result - NewPos))
         {
            Result = DragPos;
         }

         return Result;
      }

      /// <summary>
      /// Turns each guide of one item into a GuideHint, built from the guide's offset, its type and
      /// the item's padded bounds. It files the hint under the horizontal or vertical list by type;
      /// DrawGuides and the snap routines read those lists.
      /// </summary>
      private static void CollectItemGuidelines(Elrevia.Vcl.Design.TDesigner Self, Elrevia.Vcl.Design.IItemEx Item)
      {
         int Counter;
         Elrevia.Vcl.Design.IItemGuidelines DragGuidelines;
         TGuideType GuideType;
         TGuideTypes HorizontalTypes;

         // This set matches the HorizontalGuideTypes mask that BeginGuidelines sets; any other
         // type lands in the vertical list.
         HorizontalTypes = TGuideTypes.gtAlignTop | TGuideTypes.gtAlignBottom | TGuideTypes.gtMarginTop | TGuideTypes.gtMarginBottom | TGuideTypes.gtPaddingTop | TGuideTypes.gtPaddingBottom | TGuideTypes.gtBaseline;

         DragGuidelines = Item.GetGuidelines();

         for (Counter = 0; Counter < DragGuidelines.Count; Counter++)
         {

            GuideType = DragGuidelines[Counter];

            if (((int)HorizontalTypes & (1 << (int)GuideType)) != 0)
            {
               Self.HorizontalGuides.Add(new GuideHint(Item, DragGuidelines, Self, DragGuidelines.GetGuideOffset(Counter), DragGuidelines[Counter], Item.PaddedBoundsRect));
            }

            else
            {
               Self.VerticalGuides.Add(new GuideHint(Item, DragGuidelines, Self, DragGuidelines.GetGuideOffset(Counter), DragGuidelines[Counter], Item.PaddedBoundsRect));
            }


         }


      }

      /// <summary>
      /// Shows the guides for the first selected item outside a mouse drag, as after an arrow-key
      /// move. It builds the state a drag would, collects hints and draws once. It then tears down
      /// the hint lists, DraggedItem and ItemGuidelines again, leaving only the painted lines and
      /// ActivePainter behind.
      /// </summary>
      private static void BeginGuidelines(Elrevia.Vcl.Design.TDesigner Self)
      {
         Elrevia.Vcl.Design.IItemEx Item;
         object Intf;


         if (Self.Guidelines)
         {
            // ActivePainter stays set after this method returns; Key treats a non-null value as
            // guides already shown and clears it on key up when no drag is running.
            Self.ActivePainter = Self.DesignSurface.GuidelinePainter;

            if (Self.ActivePainter != null && Self.Selections.Count >= 1)
            {
               // Only the first selection is shown; an item that does not expose IItemEx has no
               // guides, so nothing is drawn.
               if (Elrevia.Vcl.Units.SysUtils.Supports(Self.Selections[0], typeof(IItemEx).TypeHandle, out Intf))
               {
                  Item = Intf as IItemEx;

                  // The try/finally pairs EndUpdate with BeginUpdate even if collecting or drawing
                  // throws.
                  Self.ActivePainter.BeginUpdate();
                  try
                  {
                     Self.ActivePainter.ClearLines();

                     // These masks must be set before DrawGuidelines runs, because DrawGuides uses
                     // them to split the dragged item's guides by orientation.
                     Self.HorizontalGuideTypes = TGuideTypes.gtAlignTop | TGuideTypes.gtAlignBottom | TGuideTypes.gtMarginTop | TGuideTypes.gtMarginBottom | TGuideTypes.gtPaddingTop | TGuideTypes.gtPaddingBottom | TGuideTypes.gtBaseline;

                     Self.VerticalGuideTypes = TGuideTypes.gtAlignLeft | TGuideTypes.gtAlignRight | TGuideTypes.gtMarginLeft | TGuideTypes.gtMarginRight | TGuideTypes.gtPaddingLeft | TGuideTypes.gtPaddingRight;

                     Self.ItemGuidelines = new ItemGuidelinesWrapper(Item.GetGuidelines());
                     try
                     {
                        // DraggedItem wraps the selected item so DrawGuides can read its bounds
                        // and Offset; the nested finally blocks reset each field to null in
                        // reverse order of setup.
                        Self.DraggedItem = new DesignItemWrapper(Item, Self);
                        try
                        {
                           Self.CollectGuidelines();
                           try
                           {
                              Self.DrawGuidelines();
                           }
                           finally
                           {
                              // The hint lists are emptied after drawing so a later snap or draw
                              // does not pick up stale hints; the lines already sent to the
                              // painter remain.
                              Self.HorizontalGuides.Clear();
                              Self.VerticalGuides.Clear();
                           }
                        }
                        finally
                        {
                           Self.DraggedItem = null;
                        }
                     }
                     finally
                     {
                        Self.ItemGuidelines = null;
                     }
                  }
                  finally
                  {
                     Self.ActivePainter.EndUpdate();
                  }

               }

            }


         }


      }

      /// <summary>
      /// Arrow keys without modifiers move the selection to the nearest sibling in that direction.
      /// With Ctrl they move the selected items by one step, or by one grid cell with Shift added.
      /// With Shift alone they resize the items by one step. Nothing happens while the root is
      /// selected.
      /// </summary>
      private static void HandleArrowKey(Elrevia.Vcl.Design.TDesigner Self, TDesignKeyCode Key, TShiftState Shift)
      {
         Elrevia.Vcl.Design.IItem S;
         Elrevia.Vcl.Types.TPoint D;



         if (!Self.IsDesignerSelected())
         {
            if ((Shift & (TShiftState.ssShift | TShiftState.ssCtrl)) == 0)
            {
               S = Self.SelectedItem();

               if (S != null)
               {
                  // Only a single selection can be navigated; if no sibling lies that way, the
                  // selection is kept.
                  S = Self.FindNearestItem(S, Key);

                  if (S != null)
                  {
                     Self.Select(S, false);
                  }


               }


            }

            else if ((Shift & TShiftState.ssCtrl) != 0)
            {
               // Deltas is indexed by the key's distance from dkLeft, giving the step for that
               // direction.
               D = KeyOffsets.Deltas[(int)Key - (int)TDesignKeyCode.dkLeft];

               if ((Shift & TShiftState.ssShift) != 0)
               {
                  // Multiplying by the grid size turns the step into whole grid cells; for example
                  // a step of 1 with grid width 8 becomes 8.
                  D.X = D.X * Self.GridSize.X;
                  D.Y = D.Y * Self.GridSize.Y;
               }


               Self.MoveSelectedItems(D, false);

               // Guides are redrawn after each keyboard move so the new position can be checked
               // against neighbouring items.
               BeginGuidelines(Self);
            }

            else
            {
               // Resize is true here, so ExpandRect grows or shrinks the items instead of moving
               // them.
               Self.MoveSelectedItems(KeyOffsets.Deltas[(int)Key - (int)TDesignKeyCode.dkLeft], true);

               BeginGuidelines(Self);
            }


         }


      }

      /// <summary>
      /// Handles Escape: cancels any drag, then selects the nearest selectable ancestor of the
      /// first selected item below the root. During a move the drag restarts on that ancestor at
      /// the cursor, so the parent is dragged instead. If there is no such ancestor and no drag was
      /// running, the selection and grab handles are cleared.
      /// </summary>
      private static void SelectParentOfSelection(Elrevia.Vcl.Design.TDesigner Self)
      {
         TDragAction OldAction;
         Elrevia.Vcl.Design.IItem Item;
         Elrevia.Vcl.Design.IItem Root;
         Elrevia.Vcl.Types.TPoint Pos;

         // The action is saved first because DragCancel resets DragAction to daNone.
         OldAction = Self.DragAction;

         if (Self.DragAction != TDragAction.daNone)
         {
            Self.DragCancel();
         }


         // Create, select and size drags are only cancelled; they never climb to a parent.
         if (OldAction == TDragAction.daNone || OldAction == TDragAction.daMove)
         {
            if (Self.Selections.Count >= 1)
            {
               Item = Self.Selections[0];
            }

            else
            {
               Item = null;
            }


            Root = Self.DesignSurface.Root;

            if (Item != null && Item.Parent != null && !Elrevia.Vcl.Design.Units.Designer.SameItem(Item, Root))
            {
               // Climbs at least one level and stops at the first selectable ancestor or at the
               // root, whichever comes first.
               do
               {
                  Item = Item.Parent;
               }
               while (!Elrevia.Vcl.Design.Units.Designer.SameItem(Item, Root) && !Item.Selectable());

               if (!Elrevia.Vcl.Design.Units.Designer.SameItem(Item, Root))
               {
                  Self.Select(Item, false);

                  if (OldAction == TDragAction.daMove)
                  {
                     Pos = Self.DesignSurface.CursorPosition();
                     // Shift and MoveAffects are 0, so MouseDown starts a plain move of the
                     // ancestor unless the designer is locked or a tool is selected.
                     Self.MouseDown(Item, 0, Pos.X, Pos.Y, false, 0, false);
                  }


                  // Returning here skips the clearing below, so the ancestor stays selected.
                  return;
               }
            }


         }


         // Reached when there was nothing to climb to; after a cancelled move the selection is
         // left as it was.
         if (OldAction == TDragAction.daNone)
         {
            Self.ClearSelection();
            Self.GrabHandles.Selection = null;
         }


      }
   }
}
