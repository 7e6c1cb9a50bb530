/*
 * Implements a scrollable grid of owner-drawn buttons held in a TGrpButtonItems collection, laid
 * out row by row in ButtonWidth by ButtonHeight cells, or one full-width button per row under
 * gboFullSize. FHiddenItems counts the rows scrolled off the top, and CalcButtonsPerRow,
 * GetButtonRect, IndexOfButtonAt and Paint all map between item indexes and pixels from it, so
 * they must keep the same layout arithmetic. Mouse, keyboard, wheel and scroll messages update the
 * hot, pressed, focused and selected indexes and repaint only the affected cells through
 * UpdateButton. With gboAllowReorder, a left-button drag past the drag threshold drags the pressed
 * button: DragOver shows insertion bars and auto-scrolls near an edge, and DragDrop moves the item
 * and raises OnReorderButton. Resize needs the window handle, so it runs from CreateHandle and
 * from setters only once the handle exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>
	/// With gboGroupStyle one item can be selected through ItemIndex; without it, only FFocusIndex
	/// moves and clicks just raise events.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ButtonGroup")]
	 public  class TButtonGroup : TCustomControl
	{
		#region Fields

		/// <summary>
		/// Bit tested in the wheel handlers' shift state to turn a line scroll into a page scroll.
		/// </summary>
		private const int ShiftCtrlMask = 4;
		/// <summary>
		/// Bit tested in the component state to detect design time; there OnDrawButton is skipped
		/// and item action links are not executed on click.
		/// </summary>
		private const int DesigningStateMask = 16;

		/// <summary>
		/// Owned collection, created in the constructor and freed in Dispose; the Items setter
		/// copies into it with Assign instead of replacing it.
		/// </summary>
		private TGrpButtonItems FButtonItems;
		private bool FDoubleBuffered;
		private TGrpButtonOptions FButtonOptions;
		private TBorderStyle FBorderStyle;
		private bool FIgnoreUpdate;
		/// <summary>
		/// Cell size in pixels; the setters accept only positive values, which keeps the divisions
		/// in CalcButtonsPerRow, CalcRowsSeen and IndexOfButtonAt away from zero.
		/// </summary>
		internal int FButtonWidth;
		internal int FButtonHeight;
		/// <summary>
		/// Keyboard cursor, -1 when none; WMSetFocus moves it to 0 when the control gains focus and
		/// has items.
		/// </summary>
		internal int FFocusIndex;
		/// <summary>
		/// Largest value FHiddenItems may take, set by Resize to total rows minus rows per page; 0
		/// means the grid cannot scroll.
		/// </summary>
		internal int FScrollBarMax;
		/// <summary>
		/// Rows moved by a page scroll: the rows that fully fit, or the total row count when that
		/// is smaller.
		/// </summary>
		internal int FPageAmount;
		internal bool FScrollBarShown;
		private TCustomImageList FImages;
		private TChangeLink FImageChangeLink;
		/// <summary>
		/// Hot (under the mouse), pressed and selected item indexes, each -1 when none; Paint turns
		/// them into draw-state flags.
		/// </summary>
		private int FHotIndex;
		private int FDownIndex;
		private int FItemIndex;
		private TGrpButtonEvent FOnHotButton;
		private TGrpButtonEvent FOnButtonClicked;
		private bool FMouseInControl;
		/// <summary>
		/// Whole rows scrolled off the top, kept within 0..FScrollBarMax by ScrollPosChanged and
		/// reset to 0 by every Resize.
		/// </summary>
		internal int FHiddenItems;
		internal TGrpButtonDrawEvent FOnDrawButton;
		internal TGrpButtonDrawIconEvent FOnDrawIcon;
		private TGrpButtonDrawEvent FOnAfterDrawButton;
		private TGrpButtonDrawEvent FOnBeforeDrawButton;
		private TGrpButtonReorderEvent FOnReorderButton;
		/// <summary>
		/// Index of the button being dragged, -1 outside a reorder drag; MouseDown sets it only
		/// when reordering is allowed.
		/// </summary>
		private int FDragIndex;
		private bool FDragStarted;
		/// <summary>
		/// Mouse-down point, overwritten with the point where the drag begins; DoStartDrag derives
		/// the drag image hotspot from it.
		/// </summary>
		private TPoint FDragStartPos;
		/// <summary>
		/// Indexes of the items that get an insertion bar on the named edge while dragging, -1 when
		/// none; SetInsertionPoints uses top and bottom in a single column, left and right
		/// otherwise.
		/// </summary>
		private int FInsertTop;
		private int FInsertBottom;
		private int FInsertLeft;
		private int FInsertRight;
		/// <summary>
		/// Holds the single bitmap of the dragged button; created without an owner and freed in
		/// Dispose.
		/// </summary>
		private TDragImageList FDragImageList;
		#endregion

		#region Methods

		/// <summary>
		/// Scrolls one row at a time in the given direction while CanAutoScroll finds the cursor
		/// inside the 6-pixel edge band, blocking the thread with Sleep between rows. Each step
		/// hides the drag image, scrolls, forces a synchronous paint with UpdateWindow and shows
		/// the image again, so the image is never painted into the window contents.
		/// </summary>
		internal void AutoScroll(TScrollCode ScrollCode)
		{
			FDragImageList.HideDragImage();
			// Insertion bars belong to the layout before scrolling, so they are cleared before the
			// first row moves.
			RemoveInsertionPoints();
			FDragImageList.ShowDragImage();
			// AutoStart starts at 0, which marks the first pass, so no sleep happens then. The
			// first row therefore scrolls at once, and later rows are paced by Delay.
			int AutoStart = 0;
			int TickCount;
			int TagInteger;
			int Delay;
			while (CanAutoScroll(this, ScrollCode, out Delay))
			{
				TickCount = (int)Windows.GetTickCount();
				// Example: Delay 500 with the previous row 200 ms ago gives TagInteger 200, so the
				// loop sleeps 300 ms before scrolling again.
				TagInteger = TickCount - AutoStart;
				if (AutoStart != 0 && TagInteger < (int)Delay)
				{
					System.Threading.Thread.Sleep((int)(Delay - TagInteger));
				}
				AutoStart = TickCount;
				FDragImageList.HideDragImage();
				ScrollPosChanged(ScrollCode, 0);
				Windows.UpdateWindow(Handle);
				FDragImageList.ShowDragImage();
			}
		}

		/// <summary>
		/// Change-link handler wired up in the constructor: any change to the assigned image list
		/// repaints every button.
		/// </summary>
		internal void ImageListChange(Object Sender)
		{
			UpdateAllButtons();
		}

		/// <summary>
		/// Columns per row: 1 in full-size mode, otherwise the whole cells that fit in the client
		/// width, at least 1. Example: ClientWidth 100 and FButtonWidth 24 give 4; a client
		/// narrower than one cell still gives 1.
		/// </summary>
		internal int CalcButtonsPerRow()
		{
			int NewButtonsPerRow;
			if ((ButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
			{
				NewButtonsPerRow = 1;
			}
			else
			{
				NewButtonsPerRow = ClientWidth / FButtonWidth;
				if (NewButtonsPerRow == 0)
				{
					NewButtonsPerRow = 1;
				}
			}
			return NewButtonsPerRow;
		}

		/// <summary>
		/// Rows that fit completely; a partly visible row is not counted. Example: ClientHeight 60
		/// with FButtonHeight 24 gives 2, and a client shorter than one button gives 0.
		/// </summary>
		internal int CalcRowsSeen()
		{
			int NewRowsSeen = (int)ClientHeight / FButtonHeight;
			return NewRowsSeen;
		}

		/// <summary>
		/// Fills areas not covered by buttons, letting the parent's themed background show through
		/// when ParentBackground is set and themes are enabled, otherwise using the canvas's
		/// current brush.
		/// </summary>
		internal void DoFillRect(TRect Rect)
		{
			if (ParentBackground && Themes.ThemeServices().ThemesEnabled)
			{
				Themes.ThemeServices().DrawParentBackground(Handle, Canvas.Handle, System.IntPtr.Zero, false, Rect);
			}
			else
			{
				Canvas.FillRect(Rect);
			}
		}

		/// <summary>
		/// Turns a scroll code into a new FHiddenItems; line and page steps are clamped to
		/// 0..FScrollBarMax. Example: FHiddenItems 1, FPageAmount 2 and FScrollBarMax 3 give 3 for
		/// scPageDown and 0 for scPageUp.
		/// </summary>
		internal void ScrollPosChanged(TScrollCode ScrollCode, int ScrollPos)
		{
			int OldHiddenItems = FHiddenItems;
			if ((byte)ScrollCode == (byte)TScrollCode.scLineUp && FHiddenItems > 0)
			{
				FHiddenItems--;
			}
			else
			{
				if (ScrollCode == TScrollCode.scLineDown && FHiddenItems < FScrollBarMax)
				{
					FHiddenItems++;
				}
				else
				{
					if (ScrollCode == TScrollCode.scPageUp)
					{
						FHiddenItems -= FPageAmount;
						if (FHiddenItems < 0)
						{
							FHiddenItems = 0;
						}
					}
					else
					{
						if (ScrollCode == TScrollCode.scPageDown)
						{
							FHiddenItems += FPageAmount;
							if (FHiddenItems > FScrollBarMax)
							{
								FHiddenItems = FScrollBarMax;
							}
						}
						else
						{
							// Codes from scPosition up to, but not including, scTop take the thumb
							// position from ScrollPos as given.
							if ((byte)ScrollCode >= (byte)TScrollCode.scPosition && (byte)ScrollCode < (byte)TScrollCode.scTop)
							{
								FHiddenItems = ScrollPos;
							}
							else
							{
								if (ScrollCode == TScrollCode.scTop)
								{
									FHiddenItems = 0;
								}
								else
								{
									if (ScrollCode == TScrollCode.scBottom)
									{
										FHiddenItems = FScrollBarMax;
									}
								}
							}
						}
					}
				}
			}
			// Only an actual change moves the scroll thumb and repaints the whole control, so a
			// step at a limit does nothing visible.
			if (OldHiddenItems != FHiddenItems)
			{
				Windows.SetScrollPos(Handle, Windows.SB_VERT, FHiddenItems, true);
				Invalidate();
			}
		}

		/// <summary>
		/// Repaints at once so the new custom drawing takes effect.
		/// </summary>
		internal void SetOnDrawButton([In]TGrpButtonDrawEvent Value)
		{
			FOnDrawButton = Value;
			Invalidate();
		}

		internal void SetOnDrawIcon([In]TGrpButtonDrawIconEvent Value)
		{
			FOnDrawIcon = Value;
			Invalidate();
		}

		/// <summary>
		/// The border style is turned into window styles in CreateParams, so a change recreates the
		/// window to apply them.
		/// </summary>
		internal void SetBorderStyle([In]TBorderStyle Value)
		{
			if (FBorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Copies the given collection's contents into the owned one; the passed reference is not
		/// kept.
		/// </summary>
		internal void SeTGrpButtonItems([In]TGrpButtonItems Value)
		{
			FButtonItems.Assign((System.MarshalByRefObject)Value);
		}

		/// <summary>
		/// Ignores zero and negative heights. Before the handle exists only an invalidate happens;
		/// CreateHandle runs Resize later.
		/// </summary>
		internal void SetButtonHeight([In]int Value)
		{
			if (FButtonHeight != Value && Value > 0)
			{
				FButtonHeight = Value;
				if (HandleAllocated())
					Resize();
				UpdateAllButtons();
			}
		}

		/// <summary>
		/// Switching group style off clears the selection. Layout and scroll range are recomputed
		/// only once the handle exists.
		/// </summary>
		internal void SetGrpButtonOptions([In]TGrpButtonOptions Value)
		{
			if (FButtonOptions != Value)
			{
				FButtonOptions = Value;
				if ((FButtonOptions & TGrpButtonOptions.gboGroupStyle) == 0)
				{
					FItemIndex = -1;
				}
				if (HandleAllocated())
				{
					Resize();
					UpdateAllButtons();
				}
			}
		}

		internal void SetButtonWidth([In]int Value)
		{
			if (FButtonWidth != Value && Value > 0)
			{
				FButtonWidth = Value;
				if (HandleAllocated())
					Resize();
				UpdateAllButtons();
			}
		}

		/// <summary>
		/// Ignored unless group style is on. Moves focus along with the selection and repaints only
		/// the old and new cells; the value is not range-checked here, and UpdateButton skips -1.
		/// </summary>
		internal void SetItemIndex([In]int Value)
		{
			if (FItemIndex != Value && (ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
			{
				int OldIndex = FItemIndex;
				FItemIndex = Value;
				FFocusIndex = Value;
				UpdateButton(OldIndex);
				UpdateButton(FItemIndex);
			}
		}

		/// <summary>
		/// Moves the change-link registration from the old list to the new one and asks for a free
		/// notification, so Notification can drop the list when it is destroyed.
		/// </summary>
		internal void SetImages([In]TCustomImageList Value)
		{
			if (!object.Equals((Object)Images, (Object)Value))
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
		/// FScrollBarShown caches visibility so the Windows call happens only when it changes.
		/// </summary>
		internal void ShowScrollBar([In]bool Visible)
		{
			if (Visible != FScrollBarShown)
			{
				FScrollBarShown = Visible;
				Windows.ShowScrollBar(Handle, Windows.SB_VERT, (Visible)?true:false);
			}
		}

		/// <summary>
		/// Supplies a per-button hint: the item's Hint, or its Caption when Hint is empty, passed
		/// through the item's action link when it has one. Result starts at 1 and is set to 0 only
		/// when the cursor is over one of this control's buttons.
		/// </summary>
		[MessageMethod(Elrevia.Vcl.Units.Controls.CM_HINTSHOW)]
		 public virtual void CMHintShow(ref TCMHintInfo Message)
		{
			Message.Result = new IntPtr(1);
			int IX = 0;
			THintInfo HI;
			THintInfo Hint_ = Message.HintInfo;
			if (object.Equals((System.Object)Hint_.HintControl, (System.Object)this))
			{
				THintInfo CursorPos_ = Message.HintInfo;
				IX = IndexOfButtonAt((int)CursorPos_.CursorPos.X, (int)CursorPos_.CursorPos.Y);
				if (IX >= 0 && IX < Items.Count)
				{
					HI = Message.HintInfo;
					if (!string.IsNullOrEmpty(Items[IX].Hint))
					{
						HI.HintStr = Items[IX].Hint;
					}
					else
					{
						HI.HintStr = Items[IX].Caption;
					}
					if (Items[IX].ActionLink != null)
					{
						Items[IX].ActionLink.DoShowHint(ref HI.HintStr);
					}
					// The cursor rectangle is the button's cell, which ties the hint text to that
					// one button.
					HI.CursorRect = GetButtonRect(IX);
					Message.HintInfo = HI;
					Message.Result = IntPtr.Zero;
				}
			}
		}

		/// <summary>
		/// Arrow, page, Home and End keys move the selection in group style, or the focus
		/// otherwise, by a signed step that ClampIncAmount keeps within 0..Count-1. Example: 4 per
		/// row, FItemIndex 2, Count 5: Down gives a step of 4, clamped to 2, landing on index 4.
		/// </summary>
		[MessageMethod(Elrevia.Vcl.Units.Controls.CN_KEYDOWN)]
		public virtual void CNKeydown(ref TWMKey Message)
		{
			int IncAmount = 0;
			if (Message.CharCode == (int)Windows.VK_DOWN)
			{
				IncAmount = CalcButtonsPerRow();
			}
			else if (Message.CharCode == (int)Windows.VK_UP)
			{
				IncAmount = ( -1) * CalcButtonsPerRow();
			}
			else if (Message.CharCode == (int)Windows.VK_LEFT)
			{
				IncAmount = ( -1);
			}
			else if (Message.CharCode == (int)Windows.VK_RIGHT)
			{
				IncAmount = 1;
			}
			else if (Message.CharCode == (int)Windows.VK_NEXT)
			{
				// Page keys step by CalcRowsSeen, the number of whole visible rows.
				IncAmount = CalcRowsSeen();
			}
			else if (Message.CharCode == (int)Windows.VK_PRIOR)
			{
				IncAmount = ( -1) * CalcRowsSeen();
			}
			else if (Message.CharCode == (int)Windows.VK_HOME)
			{
				// Home steps by minus the current index to reach 0; with nothing selected (-1) the
				// step is +1, which also lands on 0.
				if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
				{
					IncAmount = ( - (int)FItemIndex);
				}
				else
				{
					IncAmount = ( - (int)FFocusIndex);
				}
			}
			else if (Message.CharCode == (int)Windows.VK_END)
			{
				if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
				{
					// End overshoots by one, and ClampIncAmount reduces the step so the index
					// lands on Count-1.
					IncAmount = FButtonItems.Count - FItemIndex;
				}
				else
				{
					IncAmount = FButtonItems.Count - FFocusIndex;
				}
			}
			else if (Message.CharCode == (int)Windows.VK_RETURN || Message.CharCode == (int)Windows.VK_SPACE)
			{
				// Enter and Space click the selected item in group style when there is one.
				if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0 && FItemIndex != -1)
				{
					DoItemClicked(FItemIndex);
				}
				else
				{
					// This branch clicks the focused button when no selection is clicked above.
					if (FFocusIndex >= 0 && FFocusIndex < FButtonItems.Count)
					{
						DoItemClicked(FFocusIndex);
					}
					else
					{
						base.CNKeyDown(ref Message);
					}
				}
			}
			else
			{
				// Keys not handled above go to the inherited handler.
				base.CNKeyDown(ref Message);
			}
			if (IncAmount != 0)
			{
				if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
				{
					ClampIncAmount(this, ref IncAmount, (int)FItemIndex);
				}
				else
				{
					ClampIncAmount(this, ref IncAmount, (int)FFocusIndex);
				}
				// A step clamped to 0 means the index is already at that edge, so nothing moves.
				if (IncAmount != 0)
				{
					int NewIndex;
					if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
					{
						// The grid scrolls before the index changes so the newly selected cell is
						// in view when it repaints.
						NewIndex = (int)(ItemIndex + IncAmount);
						ScrollIntoView(NewIndex);
						ItemIndex = NewIndex;
					}
					else
					{
						NewIndex = (int)(FFocusIndex + IncAmount);
						ScrollIntoView(NewIndex);
						// The old focus cell is invalidated before FFocusIndex changes, since
						// UpdateButton finds the cell from the index.
						UpdateButton(FFocusIndex);
						FFocusIndex = NewIndex;
						UpdateButton(FFocusIndex);
					}
				}
			}
		}

		/// <summary>
		/// Gives the control a focus cell when it has none and items exist, then repaints that cell
		/// so it shows a focus rectangle.
		/// </summary>
		[MessageMethod(Messages.WM_SETFOCUS)]
		 public virtual void WMSetFocus(ref TWMSetFocus Message)
		{
			base.WMSetFocus(ref Message);

			if ((int)(FFocusIndex) == (-1) && FButtonItems.Count > 0)
			{
				FFocusIndex = 0;
			}
			UpdateButton(FFocusIndex);
		}

		[MessageMethod(Messages.WM_KILLFOCUS)]
		 public virtual void WMKillFocus(ref TWMKillFocus Message)
		{
			// Repaints the focus cell so its focus rectangle disappears; Paint draws the rectangle
			// only while the control is focused.
			base.WMKillFocus(ref Message);
			UpdateButton(FFocusIndex);
		}

		[MessageMethod(Messages.WM_MOUSELEAVE)]
		public virtual void WMMouseLeave(ref TMessage Message)
		{
			// Cleared so the next MouseMove asks for a new leave notification.
			FMouseInControl = false;
			// The hot cell is repainted while FHotIndex still names it, then cleared, and
			// OnHotButton reports -1.
			if ((int)(FHotIndex) != (-1))
			{
				UpdateButton(FHotIndex);
				FHotIndex = -1;
				DoHotButton();
			}

			// During a drag, leaving the control removes the insertion bars, with the drag image
			// hidden around the synchronous repaint.
			if (FDragImageList.Dragging)
			{
				FDragImageList.HideDragImage();
				RemoveInsertionPoints();
				Windows.UpdateWindow(Handle);
				FDragImageList.ShowDragImage();
			}
		}

		/// <summary>
		/// Horizontal scroll messages drive the same row offset as WM_VSCROLL.
		/// </summary>
		[MessageMethod(Messages.WM_HSCROLL)]
		public virtual void WMHScroll(ref TWMScroll Message)
		{
			ScrollPosChanged((TScrollCode)Message.ScrollCode, (int)Message.Pos);
		}

		[MessageMethod(Messages.WM_VSCROLL)]
		public virtual void WMVScroll(ref TWMScroll Message)
		{
			ScrollPosChanged((TScrollCode)Message.ScrollCode, (int)Message.Pos);
		}

		/// <summary>
		/// Setting DragIndex also marks the drag as started, so the next left MouseUp is not
		/// treated as a click.
		/// </summary>
		internal void SetDragIndex([In]int Value)
		{
			FDragIndex = Value;
			FDragStarted = true;
		}

		/// <summary>
		/// Creates a new item in the owned collection through the class returned by GetButtonClass.
		/// </summary>
		protected internal virtual TGrpButtonItem CreateButton()
		{
			TGrpButtonItem Result = GetButtonClass().__n44d8890f883820620ec58307((TCollection)FButtonItems) as TGrpButtonItem;
			return Result;
		}

		/// <summary>
		/// Resize runs right after the handle is created because it sets scroll information on that
		/// handle.
		/// </summary>
		[System.Security.Permissions.UIPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
		protected internal override void CreateHandle()
		{
			base.CreateHandle();
			Resize();
		}

		/// <summary>
		/// A single border is drawn as a client edge instead of the plain window border.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			if (FBorderStyle == TBorderStyle.bsSingle)
			{
				Params.Style &= ~(uint)Windows.WS_BORDER;
				Params.ExStyle |= (uint)Windows.WS_EX_CLIENTEDGE;
			}
		}

		/// <summary>
		/// Whenever a drag ends, with or without a drop, the drag index and insertion bars are
		/// cleared.
		/// </summary>
		protected internal override void DoEndDrag(Object Target, int X, int Y)
		{
			base.DoEndDrag(Target, X, Y);
			FDragIndex = -1;
			RemoveInsertionPoints();
		}

		/// <summary>
		/// Raises OnHotButton with FHotIndex, which is -1 when the mouse is over no button.
		/// </summary>
		protected internal virtual void DoHotButton()
		{
			if (FOnHotButton != null)
			{
				FOnHotButton(this, (int)FHotIndex);
			}
		}

		/// <summary>
		/// When the inherited handler leaves the wheel unhandled, the hot button is cleared and the
		/// event is reported handled. With no modifiers it scrolls one line; with the ShiftCtrlMask
		/// bit, one page. With FScrollBarMax 0 nothing scrolls.
		/// </summary>
		protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
		{
			bool Result = base.DoMouseWheelUp(Shift, MousePos);
			if (!Result)
			{
				UpdateButton(FHotIndex);
				FHotIndex = -1;
				Result = true;
				if (FScrollBarMax > 0 && Shift == (TShiftState)0) // no modifiers
				{
					ScrollPosChanged(TScrollCode.scLineUp, 0);
				}
				else
				{
					if (FScrollBarMax > 0 && ((int)Shift & ShiftCtrlMask) != 0)
					{
						ScrollPosChanged(TScrollCode.scPageUp, 0);
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Mirror of DoMouseWheelUp, scrolling down by a line or a page.
		/// </summary>
		protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
		{
			bool Result = base.DoMouseWheelDown(Shift, MousePos);
			if (!Result)
			{
				UpdateButton(FHotIndex);
				FHotIndex = -1;
				Result = true;
				if (FScrollBarMax > 0 && Shift == (TShiftState)0) // no modifiers
				{
					ScrollPosChanged(TScrollCode.scLineDown, 0);
				}
				else
				{
					if (FScrollBarMax > 0 && ((int)Shift & ShiftCtrlMask) != 0)
					{
						ScrollPosChanged(TScrollCode.scPageDown, 0);
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Moves the item at OldIndex to NewIndex and keeps the same item selected by remembering
		/// its ID, since its position may change. Example: A B C with B selected (1); moving A from
		/// 0 to 2 gives B C A, and FItemIndex becomes 0.
		/// </summary>
		protected internal void DoReorderButton([In]int OldIndex, [In]int NewIndex)
		{
			FIgnoreUpdate = true;
			try
			{
				int ItemID;
				if (FItemIndex != -1)
				{
					ItemID = Items[FItemIndex].ID;
				}
				else
				{
					ItemID = -1;
				}
				// Setting an item's Index moves it within the collection.
				FButtonItems[OldIndex].Index = NewIndex;
				if (ItemID != -1)
				{
					FItemIndex = Items.FindItemID(ItemID).Index;
				}
			}
			finally
			{
				FIgnoreUpdate = false;
			}
			// One full repaint follows the move, then OnReorderButton reports both indexes.
			Invalidate();
			if (FOnReorderButton != null)
			{
				FOnReorderButton(this, (int)OldIndex, (int)NewIndex);
			}
		}

		/// <summary>
		/// Renders the dragged button off-screen with the dragged state, plus selected when it is
		/// the selection, and loads that bitmap as the single drag image sized to the cell.
		/// </summary>
		protected internal override void DoStartDrag(ref TDragObject DragObject)
		{
			base.DoStartDrag(ref DragObject);
			if (FDragIndex != -1)
			{
				TBitmap TempBitmap = new TBitmap();
				try
				{
					TRect R = GetButtonRect(FDragIndex);
					TempBitmap.Width = (int)(R.Right - R.Left);
					TempBitmap.Height = (int)(R.Bottom - R.Top);
					TButtonDrawState State = TButtonDrawState.quavabexDragged;
					if (FItemIndex == FDragIndex)
						{
						State |= TButtonDrawState.quavabexSelected;
					}
					DrawButton((int)FDragIndex, TempBitmap.Canvas, Types.Rect(0, 0, TempBitmap.Width, TempBitmap.Height), State);
					FDragImageList.Clear();
					FDragImageList.Width = TempBitmap.Width;
					FDragImageList.Height = TempBitmap.Height;
					FDragImageList.Add(TempBitmap, null);
					// The hotspot is the drag start point relative to the button's top-left, less
					// the drag threshold. Example: start (30,10), button at (24,0), threshold 5
					// give (1,5).
					FDragImageList.DragHotspot = Types.Point((FDragStartPos.X - R.Left) - Elrevia.Vcl.Units.Controls.Mouse.DragThreshold, (FDragStartPos.Y - R.Top) - Elrevia.Vcl.Units.Controls.Mouse.DragThreshold);
				}
				finally
				{
					TempBitmap.Free();
				}
			}
			else
			{
				// A drag without a button index uses an empty image list.
				FDragImageList.Clear();
			}
		}

		/// <summary>
		/// Handles only drags of its own buttons with reordering on; other sources go to the
		/// inherited handler.
		/// </summary>
		protected internal override void DragOver(Object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			if (object.Equals((Object)Source, (Object)this) && (ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0)
			{
				// A 6-pixel band along the bottom or top edge starts auto-scrolling while rows
				// remain hidden in that direction.
				if (FHiddenItems < FScrollBarMax && Y <= Height && Y >= Height - 6 && X >= 0 && X <= Width)
				{
					AutoScroll(TScrollCode.scLineDown);
				}
				else
				{
					if (FHiddenItems > 0 && Y >= 0 && Y <= 6 && X >= 0 && X <= Width)
					{
						AutoScroll(TScrollCode.scLineUp);
					}
				}
				int NewIndex = TargetIndexAt(X, Y);
				// Slots FDragIndex and FDragIndex+1 are the gaps on either side of the dragged
				// button, where a drop leaves the order unchanged, so they are refused; a single
				// item cannot be reordered.
				Accept = (NewIndex != -1 && NewIndex != FDragIndex && NewIndex != (FDragIndex + 1) && Items.Count > 1) ? true : false;
				FDragImageList.HideDragImage();
				if (Accept && State != TDragState.dsDragLeave)
				{
					SetInsertionPoints(NewIndex);
				}
				else
				{
					RemoveInsertionPoints();
				}
				Windows.UpdateWindow(Handle);
				FDragImageList.ShowDragImage();
			}
			else
			{
				base.DragOver(Source, X, Y, State, ref Accept);
			}
		}

		/// <summary>
		/// Draws one cell. A custom OnDrawButton replaces everything outside design time. Otherwise
		/// it draws face, frame, icon, insertion bar, caption and focus rectangle, with
		/// OnBeforeDrawButton before the fill and OnAfterDrawButton at the end.
		/// </summary>
		protected internal virtual void DrawButton(int Index, TCanvas Canvas, TRect Rect, TButtonDrawState State)
		{
			if (FOnDrawButton != null && ((int)TComponentHelper.get_ComponentState(this) & DesigningStateMask) == 0)
			{
				FOnDrawButton(this, (int)Index, Canvas, Rect, State);
			}
			else
			{
				int TX;
				TColor ShadowColor;
				int ButtonTop, ButtonHeight, IconTop;
				int IconWidth = 0;
				TGrpButtonItem Item;
				TRect TempRect, SmallRect;
				TRect ACRect = Rect;
				Canvas.Font = Font;
				if ((State & TButtonDrawState.quavabexSelected) != 0)
				{
					// Selected cells use a darker face colour; pressed cells use the shadow colour
					// with face-coloured text.
					Canvas.Brush.Color = GraphUtil.GetShadowColor((TColor)Graphics.clBtnFace, -25);
					Canvas.Font.Color = (TColor)Graphics.clBtnText;
				}
				else
				{
					if ((State & TButtonDrawState.quavabexDown) != 0)
					{
						Canvas.Brush.Color = (TColor)Graphics.clBtnShadow;
						Canvas.Font.Color = (TColor)Graphics.clBtnFace;
					}
					else
					{
						Canvas.Brush.Color = (TColor)Graphics.clBtnFace;
						Canvas.Font.Color = (TColor)Graphics.clBtnText;
					}
				}
				if (FOnBeforeDrawButton != null)
				{
					FOnBeforeDrawButton(this, (int)Index, Canvas, Rect, State);
				}
				// The brush colour is read after OnBeforeDrawButton, so that handler can change
				// the face colour used for the fill and the frame shade.
				TColor ButtonColor = Canvas.Brush.Color;
				ShadowColor = GraphUtil.GetShadowColor(ButtonColor, -25);
				Canvas.FillRect(Rect);
				// The frame is inset 2 pixels horizontally and 1 vertically, leaving a gap between
				// neighbouring cells.
				Windows.InflateRect(ref Rect, -2, -1);
				// A hot button that is not pressed gets a darker frame.
				if ((State & TButtonDrawState.quavabexHot) != 0 && (State & TButtonDrawState.quavabexDown) == 0)
				{
					ShadowColor = GraphUtil.GetShadowColor(ShadowColor, -50);
				}
				Canvas.Brush.Color = ShadowColor;
				Canvas.FrameRect(Rect);
				Canvas.Brush.Color = ButtonColor;
				TX = Rect.Left + 4;
				ButtonHeight = Rect.Bottom - Rect.Top;
				// The caption is centred vertically using the height of a sample string, clamped
				// so it never starts above the frame.
				ButtonTop = Rect.Top + (ButtonHeight - Canvas.TextHeight("Wg")) / 2;
				if (ButtonTop < Rect.Top)
				{
					ButtonTop = Rect.Top;
				}
				// Pressed buttons shift the caption and icon one pixel right and down.
				if ((State & TButtonDrawState.quavabexDown) != 0)
				{
					ButtonTop++;
					TX++;
				}
				Item = FButtonItems[Index];
				IconWidth = 0;
				if (FOnDrawIcon != null)
				{
					// A custom icon handler gets the full cell and reports the width it used
					// through IconWidth, which offsets the caption.
					FOnDrawIcon(this, (int)Index, Canvas, ACRect, State, ref IconWidth);
				}
				else
				{
					// Image indexes outside the list, including -1, draw no icon.
					if (FImages != null && Item.ImageIndex > -1 && Item.ImageIndex < FImages.Count)
					{
						IconTop = Rect.Top + (ButtonHeight - FImages.Height) / 2;
						if (IconTop < Rect.Top)
						{
							IconTop = Rect.Top;
						}
						if ((State & TButtonDrawState.quavabexDown) != 0)
						{
							IconTop++;
						}
						FImages.Draw(Canvas, TX - 1, IconTop, Item.ImageIndex, true);
						IconWidth = FImages.Width + 1;
					}
				}
				// An insertion bar is a 2-pixel strip in a darker shade at or just outside the
				// marked frame edge.
				if ((State & (TButtonDrawState.quavabexInsertTop | TButtonDrawState.quavabexInsertLeft | TButtonDrawState.quavabexInsertRight | TButtonDrawState.quavabexInsertBottom)) != 0)
				{
					Canvas.Brush.Color = GraphUtil.GetShadowColor(ShadowColor, -50);
					TempRect = Rect;
					if ((State & TButtonDrawState.quavabexInsertLeft) != 0)
					{
						TempRect.Left = TempRect.Left - 2;
						TempRect.Right = TempRect.Left + 2;
					}
					else
					{
						if ((State & TButtonDrawState.quavabexInsertTop) != 0)
						{
							TempRect.Top = TempRect.Top - 1;
							TempRect.Bottom = TempRect.Top + 2;
						}
						else
						{
							if ((State & TButtonDrawState.quavabexInsertRight) != 0)
							{
								TempRect.Right = TempRect.Right + 2;
								TempRect.Left = TempRect.Right - 2;
							}
							else
							{
								if ((State & TButtonDrawState.quavabexInsertBottom) != 0)
								{
									TempRect.Bottom = TempRect.Bottom + 1;
									TempRect.Top = TempRect.Bottom - 2;
								}
							}
						}
					}
					Canvas.FillRect(TempRect);
					Canvas.Brush.Color = ButtonColor;
				}
				// Captions are drawn only with gboShowCaptions, clipped to the rest of the frame
				// with an ellipsis.
				if ((FButtonOptions & TGrpButtonOptions.gboShowCaptions) != 0)
				{
					TX += IconWidth;
					SmallRect.Left = TX;
					SmallRect.Right = Rect.Right - 1;
					SmallRect.Top = ButtonTop;
					SmallRect.Bottom = Rect.Bottom - 1;
					string ACString = Item.Caption;
					Canvas.TextRect(ref SmallRect, ref ACString, TTextFormat.tfEndEllipsis);
				}
				if ((State & TButtonDrawState.quavabexFocused) != 0)
				{
					// The focus rectangle sits 2 more pixels inside the frame.
					Windows.InflateRect(ref Rect, -2, -2);
					Canvas.DrawFocusRect(Rect);
				}
				if (FOnAfterDrawButton != null)
				{
					FOnAfterDrawButton(this, (int)Index, Canvas, ACRect, State);
				}
			}
			// Leaves the brush at the control's Color, which the gap fills in Paint after this
			// call use.
			Canvas.Brush.Color = Color;
		}

		/// <summary>
		/// Chooses one click target: an OnClick that differs from the action's OnExecute, else the
		/// action link (not at design time), else OnClick, else OnButtonClicked. A null item goes
		/// straight to OnButtonClicked.
		/// </summary>
		protected internal virtual void DoItemClicked([In]int Index)
		{
			if (FButtonItems[Index] != null)
			{
				TGrpButtonItem ACButtonItem = FButtonItems[Index];
				TNotifyEvent Notify = ACButtonItem.get_OnClick();
				if (Notify != null && ACButtonItem.Action != null && !Classes.DelegatesEqual(Notify as System.Delegate, ACButtonItem.Action.OnExecute as System.Delegate))
				{
					Notify(this);
					return;
				}
				if (((int)TComponentHelper.get_ComponentState(this) & DesigningStateMask) == 0 && ACButtonItem.ActionLink != null)
				{
					ACButtonItem.ActionLink.Execute(this);
					return;
				}
				if (Notify != null)
				{
					Notify(this);
					return;
				}
				if (FOnButtonClicked != null)
				{
					FOnButtonClicked(this, Index);
					return;
				}
			}
			else
			{
				if (FOnButtonClicked != null)
				{
					FOnButtonClicked(this, Index);
					return;
				}
			}
		}

		/// <summary>
		/// Item class used by CreateButton; a descendant can override it to create another item
		/// type.
		/// </summary>
		protected internal virtual TGrpButtonItem.adk GetButtonClass()
		{
			TGrpButtonItem.adk Result = TGrpButtonItem.adk.bke;
			return Result;
		}

		/// <summary>
		/// Collection class the constructor instantiates; overridable in the same way.
		/// </summary>
		protected internal virtual TGrpButtonItems.adm GetButtonsClass()
		{
			TGrpButtonItems.adm Result = TGrpButtonItems.adm.bkg;
			return Result;
		}

		/// <summary>
		/// A left press takes focus, records the pressed button and, when reordering is allowed,
		/// the drag candidate.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if ((byte)Button == (byte)TMouseButton.mbLeft)
			{
				if (!Focused())
				{
					Windows.SetFocus(Handle);
				}
				FDragStarted = false;
				FDownIndex = IndexOfButtonAt(X, Y);
				if (FDownIndex != -1)
				{
					if ((ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0)
					{
						FDragIndex = (int)FDownIndex;
					}
					FDragStartPos = Types.Point(X, Y);

					// Pressing the selected button records no pressed index, so it is not drawn
					// pressed and MouseUp does not click it again.
					if (FDownIndex != FItemIndex)
					{
						UpdateButton(FDownIndex);
					}
					else
					{
						FDownIndex = -1;
					}
				}
			}
		}

		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			// Once the pointer moves at least the drag threshold on either axis, pressing turns
			// into a drag: the pressed and hot states are dropped and BeginDrag starts at once.
			if ((ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0 && FDragIndex != -1)
			{
				int Threshold = Elrevia.Vcl.Units.Controls.Mouse.DragThreshold;
				if ((Math.Abs(FDragStartPos.X - X) >= Threshold || Math.Abs(FDragStartPos.Y - Y) >= Threshold))
				{
					FDragStartPos.X = X;
					FDragStartPos.Y = Y;
					FDownIndex = -1;
					if (FHotIndex != -1)
					{
						int OldHotIndex = FHotIndex;
						FHotIndex = -1;
						UpdateButton(OldHotIndex);
						Windows.UpdateWindow(Handle);
						DoHotButton();
					}
					FDragStarted = true;
					BeginDrag(true, -1);
					return;
				}
			}
			// Hot tracking: the old and new hot cells are repainted and OnHotButton fires only
			// when the hovered button changes.
			int NewHotIndex = IndexOfButtonAt(X, Y);
			if (NewHotIndex != FHotIndex)
			{
				int OldIndex = FHotIndex;
				FHotIndex = NewHotIndex;
				UpdateButton(OldIndex);
				if ((int)(FHotIndex) != (-1))
				{
					UpdateButton(FHotIndex);
				}
				DoHotButton();
			}

			// TrackMouseEvent requests one WM_MOUSELEAVE; the flag stops it from being requested
			// on every move until WMMouseLeave clears it.
			if (!FMouseInControl)
			{
				FMouseInControl = true;
				tagTRACKMOUSEEVENT Temp = default(tagTRACKMOUSEEVENT);
				Temp.cbSize = (uint)(Marshal.SizeOf(Temp.GetType()));
				Temp.dwFlags = Windows.TME_LEAVE;
				Temp.hwndTrack = Handle;
				Temp.dwHoverTime = 0;
				Windows.TrackMouseEvent(ref Temp);
			}
		}

		/// <summary>
		/// A release counts as a click only when no drag started and the cursor is still over the
		/// pressed button; in group style that button also becomes the selection. OnClick fires on
		/// every left release without a drag, whether or not a button was hit.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if ((byte)Button == (byte)TMouseButton.mbLeft && !FDragStarted)
			{
				int OldDownIndex = FDownIndex;
				FDownIndex = -1;
				FDragIndex = -1;
				if (OldDownIndex != -1 && IndexOfButtonAt(X, Y) == (int)OldDownIndex && FDragIndex == -1)
				{
					UpdateButton(OldDownIndex);
					DoItemClicked(OldDownIndex);
					if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
					{
						ItemIndex = OldDownIndex;
					}
				}
				else
				{
					if (OldDownIndex != -1)
					{
						UpdateButton(OldDownIndex);
					}
				}
				if (FOnClick != null)
				{
					FOnClick(this);
				}
			}
			// Drag state is cleared after any button's release so the next press starts fresh.
			FDragStarted = false;
		}

		/// <summary>
		/// On removal, drops the image list if it is the one destroyed, or clears the Action of
		/// every item that used the removed action.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals((Object)AComponent, (Object)Images))
				{
					// Going through the setter unregisters the change link before the list is
					// gone.
					Images = null;
					return;
				}
				else
				{
					if (AComponent is TBasicAction)
					{
						int Index = 0;
						int TempLimit = (int)(FButtonItems.Count - 1);

						if (Index <= TempLimit)
						{
							do
							{
								if (object.Equals((Object)AComponent, (Object)FButtonItems[Index].Action))
								{
									FButtonItems[Index].Action = null;
								}
								Index++;
							} while (Index != TempLimit + 1);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws only the rows in view, starting at the first item of row FHiddenItems, then fills
		/// the uncovered strips. The brush starts at the button face colour, which the fill uses
		/// when there are no items.
		/// </summary>
		protected internal override void Paint()
		{
			Canvas.Brush.Color = (TColor)Graphics.clBtnFace;
			int Index;
			int NewItemsSeen = FButtonItems.Count;
			if (NewItemsSeen > 0)
			{
				int RowsSeen = CalcRowsSeen();
				int ButtonsPerRow = CalcButtonsPerRow();
				// Example: 10 items, 4 per row, 2 rows seen, FHiddenItems 1: StartItem 4, FullRows
				// 8, cut to 6, so items 4..9 are drawn.
				int StartItem = FHiddenItems * ButtonsPerRow;
				int FullRows = RowsSeen * ButtonsPerRow;
				if (StartItem + FullRows > NewItemsSeen)
				{
					FullRows = NewItemsSeen - StartItem;
				}
				TPoint Next;
				Next.X = 0;
				Next.Y = 0;
				int ThisRow = 0;
				TRect ButtonRect;
				int TempBWidth, TempBHeight;
				if ((ButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
				{
					TempBWidth = ClientWidth;
				}
				else
				{
					TempBWidth = FButtonWidth;
				}
				TempBHeight = FButtonHeight;
				int TempLimit1 = (int)((StartItem + FullRows) - 1);

				Index = StartItem;
				if (Index <= TempLimit1)
				{
					do
					{
						ButtonRect = Types.Bounds((int)Next.X, (int)Next.Y, (int)TempBWidth, (int)TempBHeight);
						TButtonDrawState State = (TButtonDrawState)0;
						if (Index == FHotIndex)
						{
							State |= TButtonDrawState.quavabexHot;
							if (Index == FDownIndex)
							{
								State |= TButtonDrawState.quavabexDown;
							}
						}
						if (Index == FItemIndex)
						{
							State |= TButtonDrawState.quavabexSelected;
						}
						// Only one insertion edge is set per cell; the first matching index wins.
						if (Index == FInsertTop)
						{
							State |= TButtonDrawState.quavabexInsertTop;
						}
						else
						{
							if (Index == FInsertBottom)
							{
								State |= TButtonDrawState.quavabexInsertBottom;
							}
							else
							{
								if (Index == FInsertRight)
								{
									State |= TButtonDrawState.quavabexInsertRight;
								}
								else
								{
									if (Index == FInsertLeft)
									{
										State |= TButtonDrawState.quavabexInsertLeft;
									}
								}
							}
						}
						if (Index == FFocusIndex && Focused())
						{
							State |= TButtonDrawState.quavabexFocused;
						}
						DrawButton(Index, Canvas, ButtonRect, State);
						ThisRow++;
						// After a full row, the strip right of its last cell is filled and drawing
						// moves to the start of the next row.
						if (ThisRow >= ButtonsPerRow)
						{
							Next.X = Next.X + TempBWidth;
							DoFillRect(Types.Rect((int)Next.X, (int)Next.Y, (int)ClientWidth, (int)(Next.Y + TempBHeight)));
							ThisRow = 0;
							Next.X = 0;
							Next.Y = Next.Y + TempBHeight;
						}
						else
						{
							Next.X = Next.X + TempBWidth;
						}
						Index++;
					} while (Index != TempLimit1 + 1);
				}
				// Fills the rest of the last row, then everything below it.
				DoFillRect(Types.Rect((int)Next.X, (int)Next.Y, (int)ClientWidth, (int)(Next.Y + TempBHeight)));
				DoFillRect(Types.Rect(0, (int)((Next.Y + TempBHeight)), (int)ClientWidth, (int)ClientHeight));
			}
			else
			{
				// With no items the whole client area is filled.
				DoFillRect(ClientRect);
			}
		}

		/// <summary>
		/// Resets scrolling to the top and recomputes the scroll range; the scroll bar shows only
		/// when more items exist than fit in the whole visible rows.
		/// </summary>
		protected internal override void Resize()
		{
			base.Resize();
			FHiddenItems = 0;
			int RowsSeen = CalcRowsSeen();
			int ButtonsPerRow = CalcButtonsPerRow();
			if (ButtonsPerRow * RowsSeen < FButtonItems.Count)
			{
				// Example: 10 items, 4 per row, 2 rows seen: 8 < 10, TotalRows 10/4 = 2 plus 1 for
				// the remainder = 3, FPageAmount 2, FScrollBarMax 1.
				int TotalRows = (int)(FButtonItems.Count / ButtonsPerRow);
				if (FButtonItems.Count % ButtonsPerRow != 0)
				{
					TotalRows++;
				}
				if (TotalRows > RowsSeen)
				{
					FPageAmount = RowsSeen;
				}
				else
				{
					FPageAmount = TotalRows;
				}
				FScrollBarMax = TotalRows - FPageAmount;
				tagSCROLLINFO SI = default(tagSCROLLINFO);
				SI.cbSize = (uint)(Marshal.SizeOf(SI.GetType()));
				SI.fMask = Windows.SIF_RANGE | Windows.SIF_PAGE | Windows.SIF_POS;
				SI.nMin = 0;
				SI.nMax = TotalRows - 1;
				SI.nPos = 0;
				SI.nPage = (uint)FPageAmount;
				// A range of 0..TotalRows-1 with a page of FPageAmount lets the thumb reach
				// exactly FScrollBarMax.
				Windows.SetScrollInfo(Handle, Windows.SB_VERT, ref SI, 0);
				ShowScrollBar(true);
			}
			else
			{
				FScrollBarMax = 0;
				ShowScrollBar(false);
			}
		}

		/// <summary>
		/// Invalidates only that button's cell without erasing; negative indexes, such as an empty
		/// -1, are ignored.
		/// </summary>
		protected internal void UpdateButton([In]int Index)
		{
			if (Index >= 0)
			{
				TRect R = GetButtonRect(Index);
				Windows.InvalidateRect(Handle, ref R, false);
			}
		}

		/// <summary>
		/// Invalidates the whole control.
		/// </summary>
		protected internal void UpdateAllButtons()
		{
			Invalidate();
		}

		/// <summary>
		/// Sets the referenced index to -1 and repaints the cell it named; an index already -1 is
		/// left alone.
		/// </summary>
		private static void ClearIndex([In]TButtonGroup Self, ref int Index)
		{
			if ((int)(Index) != (-1))
			{
				int OldIndex = Index;
				Index = -1;
				Self.UpdateButton(OldIndex);
			}
		}

		/// <summary>
		/// Sets a 100 by 100 control with 24-pixel cells, captions shown, a single border, no
		/// selection, focus, hot, pressed or drag index, and no insertion bars.
		/// </summary>
		public TButtonGroup(Component AOwner)
			:
			base(AOwner)
		{
			Width = 100;
			Height = 100;
			ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks | TControlStyle.csDisplayDragImage | TControlStyle.csPannable;
			FButtonItems = GetButtonsClass().__n44d8890f883820620ec58307(this) as TGrpButtonItems;
			FButtonOptions = TGrpButtonOptions.gboShowCaptions;
			FBorderStyle = TBorderStyle.bsSingle;
			FButtonWidth = 24;
			FButtonHeight = 24;
			FImageChangeLink = new TChangeLink();
			// The change link calls ImageListChange whenever the registered image list changes.
			FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			FDoubleBuffered = true;
			FHotIndex = -1;
			FDownIndex = -1;
			FItemIndex = -1;
			FDragIndex = -1;
			FInsertBottom = -1;
			FInsertTop = -1;
			FInsertLeft = -1;
			FInsertRight = -1;
	
			// Created without an owner, so Dispose frees it.
			FDragImageList = new TDragImageList((Component)null);
			FFocusIndex = -1;
			TabStop = true;
		}

		/// <summary>
		/// Frees the owned drag image list, collection and change link once; Disposed_ makes later
		/// calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FDragImageList.Free();
				FButtonItems.Free();
				FImageChangeLink.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// From another button group, copies its items into this collection plus its sizes and
		/// options, each through its setter; any other source goes to the inherited Assign.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if (Source is TButtonGroup)
			{
				Items = ((TButtonGroup)Source).Items;
				ButtonHeight = ((TButtonGroup)Source).ButtonHeight;
				ButtonWidth = ((TButtonGroup)Source).ButtonWidth;
				ButtonOptions = ((TButtonGroup)Source).ButtonOptions;
			}
			else
			{
				base.Assign(Source);
			}
		}

		/// <summary>
		/// Index of the button being dragged, -1 when no reorder drag is active.
		/// </summary>
		[Browsable(false)]
		 public  int DragIndex
		{
			get
			{
				int Result = FDragIndex;
				return Result;
			}
			[param:In]
			set
			{
				SetDragIndex(value);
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
		/// Drops its own button at the slot under the cursor and clears the drag index; other
		/// sources go to the inherited handler.
		/// </summary>
		public override void DragDrop(Object Source, int X, int Y)
		{
			if (object.Equals((Object)Source, (Object)this) && (ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0)
			{
				RemoveInsertionPoints();
				int NewTarget = TargetIndexAt(X, Y);
				// Removing the dragged item shifts later items down by one, so later slots are
				// reduced. Example: dragging index 1 to slot 4 moves it to index 3.
				if (NewTarget > FDragIndex)
				{
					NewTarget--;
				}
				if (NewTarget != -1)
				{
					DoReorderButton((int)FDragIndex, (int)NewTarget);
				}
				FDragIndex = -1;
			}
			else
			{
				base.DragDrop(Source, X, Y);
			}
		}

		/// <summary>
		/// Cell rectangle of an item in client coordinates under the current scroll offset; the
		/// local RowsSeen holds the buttons per row. Example: FHiddenItems 1, 4 per row, index 6:
		/// FirstButton 2, row 0, column 2, so left 48, right 72, top 0, bottom 24.
		/// </summary>
		public TRect GetButtonRect([In]int Index)
		{
			int RowsSeen = CalcButtonsPerRow();
			int ItemsHidden = FHiddenItems * RowsSeen;
			TRect Result = default(TRect);
			int FirstButton = Index - ItemsHidden;
			int Row = FirstButton / RowsSeen;
			Result.Top = Row * FButtonHeight;
			if ((FButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
			{
				Result.Left = 0;
				Result.Right = (int)ClientWidth;
			}
			else
			{
				int Column = FirstButton % RowsSeen;
				Result.Left = Column * FButtonWidth;
				Result.Right = Result.Left + FButtonWidth;
			}
			Result.Bottom = Result.Top + FButtonHeight;
			return Result;
		}

		/// <summary>
		/// Returns the list DoStartDrag fills, so dragging shows the captured button image.
		/// </summary>
		public  override TDragImageList GetDragImages()
		{
			TDragImageList Result = FDragImageList;
			return Result;
		}

		/// <summary>
		/// Maps a client point to an item index, or -1. Example: 4 per row, FHiddenItems 1, point
		/// (50,30): row 1, column 2, result 4 + 4 + 2 = 10, which is -1 when there are 10 items or
		/// fewer.
		/// </summary>
		public int IndexOfButtonAt([In]int X, [In]int Y)
		{
			int Result = -1;
			if (X >= 0 && X < (int)(Width) && Y >= 0 && Y < (int)Height)
			{
				int RowsOffset = CalcButtonsPerRow();
				int Row, Column;
				int HiddenButtons = FHiddenItems * RowsOffset;
				Row = Y / FButtonHeight;
				if ((FButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
				{
					Column = 0;
				}
				else
				{
					Column = X / FButtonWidth;
				}
				Result = HiddenButtons + Row * RowsOffset + Column;
				if (Result >= FButtonItems.Count)
				{
					Result = -1;
				}
				else
				{
					// Points in a row that is cut off at the bottom, or in the strip right of the
					// last column, hit no button.
					if ((Row + 1) * FButtonHeight > Height || Column >= RowsOffset)
					{
						Result = -1;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Clears all four insertion indexes and repaints each cell that had a bar.
		/// </summary>
		public void RemoveInsertionPoints()
		{
			ClearIndex(this, ref FInsertTop);
			ClearIndex(this, ref FInsertLeft);
			ClearIndex(this, ref FInsertRight);
			ClearIndex(this, ref FInsertBottom);
		}

		/// <summary>
		/// Scrolls one row at a time until the item's row is in view; indexes outside the
		/// collection are ignored.
		/// </summary>
		public void ScrollIntoView([In]int Index)
		{
			if (Index >= 0 && Index < FButtonItems.Count)
			{
				int FirstHidden;
				int ButtonsPerRow = CalcButtonsPerRow();
				FirstHidden = FHiddenItems * ButtonsPerRow;
				if (Index < FirstHidden)
				{
					while (Index <= FirstHidden && FHiddenItems > 0)
					{
						ScrollPosChanged(TScrollCode.scLineUp, 0);
						FirstHidden = FHiddenItems * ButtonsPerRow;
					}
				}
				else
				{
					int AmountSeen;
					int RowsSeen = CalcRowsSeen();
					AmountSeen = RowsSeen * ButtonsPerRow;
					// Stops at FScrollBarMax, so an item past the last visible page still ends the
					// loop.
					while (Index >= FirstHidden + AmountSeen && FHiddenItems < FScrollBarMax)
					{
						ScrollPosChanged(TScrollCode.scLineDown, 0);
						FirstHidden = FHiddenItems * ButtonsPerRow;
					}
				}
			}
		}

		/// <summary>
		/// Marks the gap before InsertionIndex: in one column, the top of that item and the bottom
		/// of the one before; in a grid, the left and right sides. The window is painted at once so
		/// the bars show during the drag.
		/// </summary>
		public void SetInsertionPoints([In]int InsertionIndex)
		{
			if (FInsertTop != InsertionIndex)
			{
				RemoveInsertionPoints();
				if (CalcButtonsPerRow() == 1)
				{
					FInsertTop = InsertionIndex;
					// For slot 0 the previous index is -1, which UpdateButton skips.
					FInsertBottom = InsertionIndex - 1;
				}
				else
				{
					FInsertLeft = InsertionIndex;
					FInsertRight = InsertionIndex - 1;
				}
				UpdateButton(FInsertTop);
				UpdateButton(FInsertLeft);
				UpdateButton(FInsertBottom);
				UpdateButton(FInsertRight);
				Windows.UpdateWindow(Handle);
			}
		}

		/// <summary>
		/// Gives the insertion slot, 0..Count, for a point: the hit item's index, plus one when the
		/// point is past the cell's middle. Example: one column, cell top 0, bottom 24, Y 15 &gt;
		/// 12 gives the slot after that item. Returns -1 when no slot applies.
		/// </summary>
		public int TargetIndexAt([In]int X, [In]int Y)
		{
			int Result = IndexOfButtonAt(X, Y);
			TRect R;
			if (Result == -1)
			{
				// Below the cell after the last item, or within that empty cell, means the slot
				// after the last item.
				TRect TempRect = GetButtonRect((int)Items.Count);
				if (Y >= TempRect.Bottom)
				{
					Result = (int)Items.Count;
				}
				else
				{
					if (Y >= TempRect.Top)
					{
						if ((FButtonOptions & TGrpButtonOptions.gboFullSize) != 0 || X >= TempRect.Left)
						{
							Result = (int)Items.Count;
						}
					}
				}
			}
			if (Result > -1 && Result < Items.Count)
			{
				R = GetButtonRect(Result);
				if (CalcButtonsPerRow() == 1)
				{
					if (Y > R.Top + ((R.Bottom - R.Top) / 2))
					{
						Result++;
					}
				}
				else
				{
					if (X > R.Left + ((R.Right - R.Left) / 2))
					{
						Result++;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// The members below re-expose inherited properties and events, with attributes for
		/// designer visibility and default values.
		/// </summary>
		[Browsable(false)]
		 public TCanvas Canvas
		{
			get
			{
				TCanvas Result = base.Canvas;
				return Result;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public  TAlign Align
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

		public  TAnchors get_Anchors()
		{
			TAnchors Result = base.Anchors;
			return Result;
		}

		public  void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public  bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue((short)15)]
		 public TBevelEdges BevelEdges
		{
			get
			{
				TBevelEdges Result = base.BevelEdges;
				return Result;
			}
			[param:In]
			set
			{
				base.BevelEdges = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)2)]
		 public TBevelCut BevelInner
		{
			get
			{
				TBevelCut Result = base.BevelInner;
				return Result;
			}
			[param:In]
			set
			{
				base.BevelInner = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)1)]
		 public TBevelCut BevelOuter
		{
			get
			{
				TBevelCut Result = base.BevelOuter;
				return Result;
			}
			[param:In]
			set
			{
				base.BevelOuter = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		 public TBevelKind BevelKind
		{
			get
			{
				TBevelKind Result = base.BevelKind;
				return Result;
			}
			[param:In]
			set
			{
				base.BevelKind = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(1)]
		 public TBevelWidth BevelWidth
		{
			get
			{
				TBevelWidth Result = base.BevelWidth;
				return Result;
			}
			[param:In]
			set
			{
				base.BevelWidth = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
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

		[DefaultValue((short)1)]
		[Browsable(true)]
		 public TBorderStyle BorderStyle
		{
			get
			{
				TBorderStyle Result = FBorderStyle;
				return Result;
			}
			[param:In]
			set
			{
				SetBorderStyle(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(24)]
		 public int ButtonHeight
		{
			get
			{
				int Result = (int)FButtonHeight;
				return Result;
			}
			[param:In]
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
				int Result = (int)FButtonWidth;
				return Result;
			}
			[param:In]
			set
			{
				SetButtonWidth(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)8)]
		 public TGrpButtonOptions ButtonOptions
		{
			get
			{
				TGrpButtonOptions Result = FButtonOptions;
				return Result;
			}
			[param:In]
			set
			{
				SetGrpButtonOptions(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public  bool DockSite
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

		public  bool get_DoubleBuffered()
		{
			bool Result = base.DoubleBuffered;
			return Result;
		}

		public  void set_DoubleBuffered(bool Value)
		{
			base.DoubleBuffered = Value;
		}

		public  bool stored_DoubleBuffered()
		{
			bool Result = base.stored_DoubleBuffered();
			return Result;
		}

		[DefaultValue((short) (-12))]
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

		[Browsable(true)]
		[DefaultValue((short)0)]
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

		[DefaultValue((short)0)]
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

		public  bool get_Enabled()
		{
			bool Result = base.Enabled;
			return Result;
		}

		public  void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public  bool stored_Enabled()
		{
			bool Result = base.stored_Enabled();
			return Result;
		}

		public  TFont get_Font()
		{
			TFont Result = base.Font;
			return Result;
		}

		public  void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public  bool stored_Font()
		{
			bool Result = base.stored_Font();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue(100)]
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

		[Browsable(true)]
		 public TCustomImageList Images
		{
			get
			{
				TCustomImageList Result = FImages;
				return Result;
			}
			[param:In]
			set
			{
				SetImages(value);
			}
		}

		[Browsable(true)]
		 public TGrpButtonItems Items
		{
			get
			{
				TGrpButtonItems Result = FButtonItems;
				return Result;
			}
			[param:In]
			set
			{
				SeTGrpButtonItems(value);
			}
		}

		[DefaultValue(-1)]
		[Browsable(true)]
		 public int ItemIndex
		{
			get
			{
				int Result = (int)FItemIndex;
				return Result;
			}
			[param:In]
			set
			{
				SetItemIndex(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short) (-1))]
		public  bool ParentDoubleBuffered
		{
			get
			{
				bool Result = base.ParentDoubleBuffered;
				return Result;
			}
			set
			{
				base.ParentDoubleBuffered = value;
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

		public  bool get_ShowHint()
		{
			bool Result = base.ShowHint;
			return Result;
		}

		public  void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public  bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public  TTabOrder TabOrder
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

		[Browsable(true)]
		[DefaultValue((short) (-1))]
		public  bool TabStop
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

		public  bool get_Visible()
		{
			bool Result = base.Visible;
			return Result;
		}

		public  void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public  bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}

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

		 /// <summary>
		 /// Inherited events forward add and remove to the base event;
		 /// MethodImplOptions.Synchronized locks the instance for each accessor.
		 /// </summary>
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
		 public TGrpButtonEvent get_OnButtonClicked()
		{
			TGrpButtonEvent Result = FOnButtonClicked;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnButtonClicked(TGrpButtonEvent Value)
		{
			FOnButtonClicked = Value;
		}

		 /// <summary>
		 /// This control's own events hold one handler: add replaces any existing one, and remove
		 /// clears it only when the same delegate is passed.
		 /// </summary>
		 public event TGrpButtonEvent OnButtonClicked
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

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = FOnClick;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnClick(TNotifyEvent Value)
		{
			FOnClick = Value;
		}

		 /// <summary>
		 /// FOnClick is raised by MouseUp after each left release without a drag, and by
		 /// DoItemClicked as the item's click fallback is not involved here.
		 /// </summary>
		 public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClick(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnClick == value)
				{
					set_OnClick(null);
				}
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

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public TGrpButtonEvent get_OnHotButton()
		{
			TGrpButtonEvent Result = FOnHotButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnHotButton(TGrpButtonEvent Value)
		{
			FOnHotButton = Value;
		}

		 /// <summary>
		 /// OnHotButton is raised whenever the hovered button changes, including with -1 when the
		 /// mouse leaves every button.
		 /// </summary>
		 public event TGrpButtonEvent OnHotButton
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
		 public TGrpButtonDrawEvent get_OnAfterDrawButton()
		{
			TGrpButtonDrawEvent Result = FOnAfterDrawButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnAfterDrawButton(TGrpButtonDrawEvent Value)
		{
			FOnAfterDrawButton = Value;
		}

		 public event TGrpButtonDrawEvent OnAfterDrawButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAfterDrawButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnAfterDrawButton == value)
				{
					set_OnAfterDrawButton(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public TGrpButtonDrawEvent get_OnBeforeDrawButton()
		{
			TGrpButtonDrawEvent Result = FOnBeforeDrawButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnBeforeDrawButton(TGrpButtonDrawEvent Value)
		{
			FOnBeforeDrawButton = Value;
		}

		 public event TGrpButtonDrawEvent OnBeforeDrawButton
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
		 public TGrpButtonDrawEvent get_OnDrawButton()
		{
			TGrpButtonDrawEvent Result = FOnDrawButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnDrawButton([In]TGrpButtonDrawEvent Value)
		{
			SetOnDrawButton(Value);
		}

		 /// <summary>
		 /// Assignments go through SetOnDrawButton, so the control repaints with the new drawing.
		 /// </summary>
		 public event TGrpButtonDrawEvent OnDrawButton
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
		 public TGrpButtonDrawIconEvent get_OnDrawIcon()
		{
			TGrpButtonDrawIconEvent Result = FOnDrawIcon;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnDrawIcon([In]TGrpButtonDrawIconEvent Value)
		{
			SetOnDrawIcon(Value);
		}

		 /// <summary>
		 /// Assignments go through SetOnDrawIcon, so the control repaints with the new icon
		 /// drawing.
		 /// </summary>
		 public event TGrpButtonDrawIconEvent OnDrawIcon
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

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public TGrpButtonReorderEvent get_OnReorderButton()
		{
			TGrpButtonReorderEvent Result = FOnReorderButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void set_OnReorderButton(TGrpButtonReorderEvent Value)
		{
			FOnReorderButton = Value;
		}

		 /// <summary>
		 /// Raised by DoReorderButton after the item has moved and the control is invalidated.
		 /// </summary>
		 public event TGrpButtonReorderEvent OnReorderButton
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
		/// True while rows remain hidden in the given direction and the cursor is inside the
		/// 6-pixel band at that edge and within the control's width. Delay is 500 ms in the outer
		/// half of the band and 250 ms within 3 pixels of the edge, so scrolling speeds up near the
		/// border.
		/// </summary>
		private static bool CanAutoScroll([In]TButtonGroup Self, [In]TScrollCode ScrollCode, out int Delay)
		{
			bool Result;
			Delay = 0;
			if (ScrollCode == TScrollCode.scLineDown)
			{
				Result = Self.FHiddenItems < Self.FScrollBarMax;
				if (Result)
				{
					TPoint CursorPos = Self.ScreenToClient(Elrevia.Vcl.Units.Controls.Mouse.CursorPos);
					if (CursorPos.X < 0 || CursorPos.X > (int)Self.Width || CursorPos.Y > (int)Self.Height || CursorPos.Y < Self.Height - 6)
					{
						Result = false;
					}
					else
					{
						if (CursorPos.Y < Self.Height - 3)
						{
							Delay = 500;
						}
						else
						{
							Delay = 250;
						}
					}
				}
			}
			else
			{
				Result = Self.FHiddenItems > 0;
				if (Result)
				{
					TPoint CursorPos = Self.ScreenToClient(Elrevia.Vcl.Units.Controls.Mouse.CursorPos);
					if (CursorPos.X < 0 || CursorPos.X > (int)Self.Width || CursorPos.Y < 0 || CursorPos.Y > 6)
					{
						Result = false;
					}
					else
					{
						if (CursorPos.Y > 3)
						{
							Delay = 500;
						}
						else
						{
							Delay = 250;
						}
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Shrinks a step so StartValue + IncAmount stays within 0..Count-1. Example: Count 5,
		/// StartValue 2, step 4 becomes 2; StartValue 1, step -3 becomes -1.
		/// </summary>
		private static void ClampIncAmount([In]TButtonGroup Self, ref int IncAmount, [In]int StartValue)
		{
			if (StartValue + IncAmount >= Self.FButtonItems.Count)
			{
				IncAmount = Self.FButtonItems.Count - StartValue - 1;
			}
			else
			{
				if (StartValue + IncAmount < 0)
				{
					IncAmount = 0 - StartValue;
				}
			}
		}
		#endregion
	}
}
