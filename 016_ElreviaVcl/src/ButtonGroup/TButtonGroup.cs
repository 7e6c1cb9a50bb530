/*
 * Implements a scrollable grid of owner-drawn buttons on a custom control. Items live in
 * FButtonItems, and GetButtonsPerRow, GetVisibleRows, GetButtonRect and IndexOfButtonAt map
 * between item index and client pixels. They use FButtonWidth, FButtonHeight and the row offset
 * FScrollPos, which Resize resets and ScrollPosChanged moves within 0..FScrollMax. Mouse and key
 * handlers update the hot, down, focus and selected indices and mostly repaint single cells
 * through UpdateButton, while Paint rebuilds each visible cell's draw state and hands it to
 * DrawButton. With reordering enabled, MouseMove starts a drag, DragOver auto-scrolls and shows
 * insertion markers, and DragDrop moves the item through DoReorderButton.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ButtonGroup
{
  /// <summary>
  /// Represents a group of buttons.
  /// </summary>
  public class TButtonGroup : TCustomControl
  {
    /// <summary>
    /// Passed as the bar argument to SetScrollPos, ShowScrollBar and SetScrollInfo, so every scroll
    /// call here targets the same bar.
    /// </summary>
    private const int SB_VERT = 1;
    /// <summary>
    /// Mask for SetScrollInfo in Resize, so range, page and position are applied together.
    /// </summary>
    private const uint SIF_ALL = 7u;
    /// <summary>
    /// Flag for TrackMouseEvent in MouseMove; it arms the single leave notification that
    /// WMMouseLeave handles.
    /// </summary>
    private const uint TME_LEAVE = 2u;
    /// <summary>
    /// Style bits swapped by CreateParams when BorderStyle is bsSingle: the plain border bit is
    /// removed and the extended client edge added.
    /// </summary>
    private const uint WS_BORDER = 0x00800000u;
    private const uint WS_EX_CLIENTEDGE = 0x00000200u;

    /// <summary>
    /// Carries the scroll direction between DoAutoScroll and ShouldScroll by reference.
    /// </summary>
    private struct AutoScrollFrame
    {
      public TScrollCode ScrollCode;
    }

    /// <summary>
    /// Holds the signed index step computed in CNKeydown so FixIncAmount can clamp it in place.
    /// </summary>
    private struct KeyDownFrame
    {
      public int IncAmount;
    }

    /// <summary>
    /// Index of the first visible row, not item; the first visible item is FScrollPos times
    /// GetButtonsPerRow.
    /// </summary>
    private int FScrollPos;
    private int FScrollMax;
    /// <summary>
    /// Visible rows per page as set by Resize; also the step used for page scrolling.
    /// </summary>
    private int FPageSize;
    private int FButtonWidth;
    private int FButtonHeight;
    /// <summary>
    /// Button that shows the keyboard focus rectangle, or -1; in group style it follows FItemIndex
    /// through SetItemIndex.
    /// </summary>
    internal int FFocusIndex;
    /// <summary>
    /// Selected button in group style; -1 when nothing is selected or group style is off.
    /// </summary>
    internal int FItemIndex;
    /// <summary>
    /// Button pressed with the left mouse button and not yet released; Paint shows it pressed only
    /// while it is also the hot button.
    /// </summary>
    private int FDownIndex;
    /// <summary>
    /// Button being dragged for reordering, or -1 when no drag is armed or running.
    /// </summary>
    private int FDragIndex;
    /// <summary>
    /// Point where the press happened; MouseMove measures the drag threshold against it and moves
    /// it to the cursor when the drag begins.
    /// </summary>
    private TPoint FDragStartPos;
    /// <summary>
    /// Set once a drag actually begins so MouseUp does not treat the release as a click.
    /// </summary>
    private bool FDragStarted;
    private TDragImageList FDragImageList;
    /// <summary>
    /// Button under the mouse cursor, or -1.
    /// </summary>
    private int FHotIndex;
    /// <summary>
    /// Raised only while DoReorderButton moves an item, and cleared again in its finally block.
    /// </summary>
    internal bool FIgnoreUpdate;
    private TGrpButtonItems FButtonItems;
    private TGrpButtonOptions FButtonOptions;
    private Forms.TBorderStyle FBorderStyle;
    private TChangeLink FImageChangeLink;
    private TCustomImageList FImages;
    /// <summary>
    /// True between the first MouseMove inside the control and the next WMMouseLeave; it keeps
    /// TrackMouseEvent from being re-armed on every move.
    /// </summary>
    private bool FMouseInControl;
    /// <summary>
    /// Last visibility passed to ShowScrollBar, cached so SetScrollBarVisible skips redundant
    /// calls.
    /// </summary>
    private bool FScrollBarShown;
    /// <summary>
    /// Insertion marker indices, -1 when unset. Single-column layouts use top and bottom,
    /// multi-column layouts left and right; Paint turns them into draw-state flags.
    /// </summary>
    private int FInsertLeft;
    private int FInsertTop;
    private int FInsertRight;
    private int FInsertBottom;
    private TGrpButtonEvent FOnButtonClicked;
    private TNotifyEvent FOnClick;
    private TGrpButtonEvent FOnHotButton;
    private TGrpButtonDrawIconEvent FOnDrawIcon;
    private TGrpButtonDrawEvent FOnDrawButton;
    private TGrpButtonDrawEvent FOnBeforeDrawButton;
    private TGrpButtonDrawEvent FOnAfterDrawButton;
    private TNotifyEvent FOnMouseLeave;
    private TGrpButtonReorderEvent FOnReorderButton;

    /// <summary>
    /// Scrolls one row per pass while a reorder drag hovers at the top or bottom edge. Markers are
    /// removed before scrolling because the cells under them are about to move, and the drag image
    /// is hidden around each repaint. Called from DragOver, so that handler waits here until
    /// ShouldScroll ends the loop.
    /// </summary>
    internal void DoAutoScroll(TScrollCode ScrollCode)
    {
      AutoScrollFrame Frame;
      Frame.ScrollCode = ScrollCode;
      FDragImageList.HideDragImage();
      RemoveInsertionPoints();
      FDragImageList.ShowDragImage();
      int CurrentTime, Elapsed;
      int LastTime = 0;
      int Delay;
      // The loop runs only while the cursor stays in the 6-pixel band at the top or bottom edge
      // and there is still room to scroll; ShouldScroll re-reads the cursor on every pass and sets
      // the delay. LastTime starts at 0, which marks the first pass, so it never sleeps.
      while (ShouldScroll(this, ref Frame, out Delay))
      {
        // The wait is measured from the previous pass: with a delay of 500 and 120 already elapsed
        // since then, the loop sleeps 380.
        CurrentTime = Windows.Unit.GetCurrentTime();
        Elapsed = CurrentTime - LastTime;
        if (LastTime != 0 && Elapsed < Delay)
          Elrevia.Vcl.Units.SysUtils.Sleep((uint)(Delay - Elapsed));
        LastTime = CurrentTime;
        FDragImageList.HideDragImage();
        ScrollPosChanged(Frame.ScrollCode, 0);
        // Forces the invalidated rows to paint now, while the drag image is still hidden.
        Windows.Unit.UpdateWindow(Handle);
        FDragImageList.ShowDragImage();
      }
    }

    /// <summary>
    /// OnChange target of FImageChangeLink, so any change in the registered image list repaints the
    /// whole control.
    /// </summary>
    internal void ImageListChange(object Sender)
    {
      UpdateAllButtons();
    }

    /// <summary>
    /// Full-size buttons stretch to the client width, giving one per row. Otherwise only whole
    /// buttons count: a 100-pixel client with 24-pixel buttons gives 4, and a client narrower than
    /// one button still gives 1 so callers never divide by zero.
    /// </summary>
    internal int GetButtonsPerRow()
    {
      int Result;
      if ((ButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
        Result = 1;
      else
      {
        Result = ClientWidth / FButtonWidth;
        if (Result == 0)
          Result = 1;
      }
      return Result;
    }

    /// <summary>
    /// Counts only whole rows: a 100-pixel client with 24-pixel rows gives 4. It is 0 when the
    /// client is shorter than one button.
    /// </summary>
    internal int GetVisibleRows()
    {
      return ClientHeight / FButtonHeight;
    }

    /// <summary>
    /// Paints areas not covered by buttons; with ParentBackground and themes enabled the parent's
    /// background is drawn, otherwise the current brush colour fills the area.
    /// </summary>
    internal void FillBackground(TRect Rect)
    {
      if (ParentBackground && Themes.Unit.ThemeServices().ThemesEnabled)
        Themes.Unit.ThemeServices().DrawParentBackground(Handle, Canvas.Handle, IntPtr.Zero, false, Rect);
      else
        Canvas.FillRect(Rect);
    }

    /// <summary>
    /// Single place where FScrollPos changes; used by scroll messages, the wheel, keyboard
    /// navigation and auto-scroll. Line steps stop at the ends and page steps clamp to
    /// 0..FScrollMax; position and track codes take ScrollPos as passed. Example with FScrollMax 3
    /// and FPageSize 4 at position 1: page down gives 5, clamped to 3.
    /// </summary>
    internal void ScrollPosChanged(TScrollCode ScrollCode, int ScrollPos)
    {
      int OldPos = FScrollPos;
      if (ScrollCode == TScrollCode.scLineUp && FScrollPos > 0)
        FScrollPos--;
      else if (ScrollCode == TScrollCode.scLineDown && FScrollPos < FScrollMax)
        FScrollPos++;
      else if (ScrollCode == TScrollCode.scPageUp)
      {
        FScrollPos -= FPageSize;
        if (FScrollPos < 0)
          FScrollPos = 0;
      }
      else if (ScrollCode == TScrollCode.scPageDown)
      {
        FScrollPos += FPageSize;
        if (FScrollPos > FScrollMax)
          FScrollPos = FScrollMax;
      }
      else if (ScrollCode == TScrollCode.scPosition || ScrollCode == TScrollCode.scTrack)
        FScrollPos = ScrollPos;
      else if (ScrollCode == TScrollCode.scTop)
        FScrollPos = 0;
      else if (ScrollCode == TScrollCode.scBottom)
        FScrollPos = FScrollMax;
      // The thumb moves and the control repaints only on an actual change, so a line-up request at
      // the top does nothing.
      if (OldPos != FScrollPos)
      {
        Windows.Unit.SetScrollPos(Handle, SB_VERT, FScrollPos, unchecked((LongBool)(-1)));
        Invalidate();
      }
    }

    /// <summary>
    /// Replacing the draw handler repaints, because DrawButton chooses between it and the built-in
    /// drawing on every paint.
    /// </summary>
    internal void SetOnDrawButton(TGrpButtonDrawEvent Value)
    {
      FOnDrawButton = Value;
      Invalidate();
    }

    internal void SetOnDrawIcon(TGrpButtonDrawIconEvent Value)
    {
      FOnDrawIcon = Value;
      Invalidate();
    }

    /// <summary>
    /// The border comes from the window styles set in CreateParams, so changing it needs a
    /// recreated window.
    /// </summary>
    internal void SetBorderStyle(Forms.TBorderStyle Value)
    {
      if (FBorderStyle != Value)
      {
        FBorderStyle = Value;
        RecreateWnd();
      }
    }

    /// <summary>
    /// Hands the source to FButtonItems.Assign; the control keeps its own collection object.
    /// </summary>
    internal void SetItems(TGrpButtonItems Value)
    {
      FButtonItems.Assign(Value);
    }

    /// <summary>
    /// Resize calls scroll-bar functions on Handle, so before the handle exists only the repaint is
    /// requested; CreateHandle runs Resize later.
    /// </summary>
    internal void SetButtonHeight(int Value)
    {
      if (FButtonHeight != Value)
      {
        FButtonHeight = Value;
        if (HandleAllocated())
          Resize();
        UpdateAllButtons();
      }
    }

    /// <summary>
    /// Turning group style off clears the selection, so ItemIndex reads -1 afterwards. Layout and
    /// scroll range are recomputed because gboFullSize changes the buttons per row.
    /// </summary>
    internal void SetButtonOptions(TGrpButtonOptions Value)
    {
      if (FButtonOptions != Value)
      {
        FButtonOptions = Value;
        if ((FButtonOptions & TGrpButtonOptions.gboGroupStyle) == 0)
          FItemIndex = -1;
        if (HandleAllocated())
        {
          Resize();
          UpdateAllButtons();
        }
      }
    }

    internal void SetButtonWidth(int Value)
    {
      if (FButtonWidth != Value)
      {
        FButtonWidth = Value;
        if (HandleAllocated())
          Resize();
        UpdateAllButtons();
      }
    }

    /// <summary>
    /// Ignored unless group style is on, and the value is not range-checked here. Focus follows the
    /// selection, and only the old and new cells are invalidated; UpdateButton skips -1.
    /// </summary>
    internal void SetItemIndex(int Value)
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
    /// Moves the change-link registration from the old list to the new one and asks the new list
    /// for a free notification, so Notification can drop the reference when it goes away.
    /// </summary>
    internal void SetImages(TCustomImageList Value)
    {
      if (!object.Equals(Images, Value))
      {
        if (Images != null)
          Images.UnRegisterChanges(FImageChangeLink);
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
    /// Resize calls this on every resize; the cached flag keeps ShowScrollBar from running unless
    /// visibility changes.
    /// </summary>
    internal void SetScrollBarVisible(bool Value)
    {
      if (Value != FScrollBarShown)
      {
        FScrollBarShown = Value;
        Windows.Unit.ShowScrollBar(Handle, SB_VERT, (LongBool)(Value ? -1 : 0));
      }
    }

    /// <summary>
    /// Supplies the hint for the button under the cursor: its Hint, or its Caption when Hint is
    /// empty. Result starts at 1 and becomes 0 only after a button is found and the hint info is
    /// filled, with that button's cell as the cursor rectangle.
    /// </summary>
    [MessageMethod(45360)]
    public virtual void CMHintShow(ref TCMHintInfo Message)
    {
      Message.Result = 1;
      int Index;
      THintInfo HintInfo;
      if (object.Equals(Message.HintInfo.HintControl, this))
      {
        Index = IndexOfButtonAt(Message.HintInfo.CursorPos.X, Message.HintInfo.CursorPos.Y);
        if (Index >= 0 && Index < Items.Count)
        {
          HintInfo = Message.HintInfo;
          if (!string.IsNullOrEmpty(Items[Index].Hint))
            HintInfo.HintStr = Items[Index].Hint;
          else
            HintInfo.HintStr = Items[Index].Caption;
          HintInfo.CursorRect = GetButtonRect(Index);
          Message.HintInfo = HintInfo;
          Message.Result = 0;
        }
      }
    }

    /// <summary>
    /// Keyboard navigation. Codes 40 and 38 step a whole row down or up, 37 and 39 one button, 34
    /// and 33 a page of visible rows, and 36 and 35 step to the first or last button. The step is
    /// measured from ItemIndex in group style and from the focus index otherwise, then clamped by
    /// FixIncAmount.
    /// </summary>
    [MessageMethod(48384)]
    public virtual void CNKeydown(ref TWMKey Message)
    {
      KeyDownFrame Frame;
      Frame.IncAmount = 0;
      if (Message.CharCode == 40)
        Frame.IncAmount = GetButtonsPerRow();
      else if (Message.CharCode == 38)
        Frame.IncAmount = -1 * GetButtonsPerRow();
      else if (Message.CharCode == 37)
        Frame.IncAmount = -1;
      else if (Message.CharCode == 39)
        Frame.IncAmount = 1;
      else if (Message.CharCode == 34)
        Frame.IncAmount = GetVisibleRows();
      else if (Message.CharCode == 33)
        Frame.IncAmount = -1 * GetVisibleRows();
      else if (Message.CharCode == 36)
      {
        // From index 5 the step is -5, landing on 0; with no selection (-1) the step is +1, which
        // also lands on 0.
        if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
          Frame.IncAmount = -1 * FItemIndex;
        else
          Frame.IncAmount = -1 * FFocusIndex;
      }
      else if (Message.CharCode == 35)
      {
        // This overshoots by one: with 10 buttons and index 3 the step is 7, which FixIncAmount
        // trims to 6, so the result is 9.
        if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
          Frame.IncAmount = FButtonItems.Count - FItemIndex;
        else
          Frame.IncAmount = FButtonItems.Count - FFocusIndex;
      }
      else if (Message.CharCode == 13 || Message.CharCode == 32)
      {
        // Enter and Space click the selected button in group style, else the focused button.
        // With neither, the key is passed to the base handler.
        if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0 && FItemIndex != -1)
          DoItemClicked(FItemIndex);
        else if (FFocusIndex >= 0 && FFocusIndex < FButtonItems.Count)
          DoItemClicked(FFocusIndex);
        else
          base.CNKeyDown(ref Message);
      }
      else
        base.CNKeyDown(ref Message);

      // A step clamped to zero, such as moving right from the last button, changes nothing.
      if (Frame.IncAmount != 0)
      {
        if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
          FixIncAmount(this, ref Frame, FItemIndex);
        else
          FixIncAmount(this, ref Frame, FFocusIndex);
        if (Frame.IncAmount != 0)
        {
          int NewIndex;
          if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
          {
            // Scrolling comes first so the cells invalidated by the index change are computed
            // against the new scroll row.
            NewIndex = ItemIndex + Frame.IncAmount;
            ScrollIntoView(NewIndex);
            ItemIndex = NewIndex;
          }
          else
          {
            // Without group style only the focus moves; the old and new focus cells are both
            // invalidated.
            NewIndex = FFocusIndex + Frame.IncAmount;
            ScrollIntoView(NewIndex);
            UpdateButton(FFocusIndex);
            FFocusIndex = NewIndex;
            UpdateButton(FFocusIndex);
          }
        }
      }
    }

    /// <summary>
    /// On gaining focus the first button becomes focused if none was and a button exists, then its
    /// cell is repainted; Paint draws the focus rectangle only while the control has focus.
    /// </summary>
    [MessageMethod(7)]
    public virtual void WMSetFocus(ref TWMSetFocus Message)
    {
      base.WMSetFocus(ref Message);
      if (FFocusIndex == -1 && FButtonItems.Count > 0)
        FFocusIndex = 0;
      UpdateButton(FFocusIndex);
    }

    /// <summary>
    /// Repaints the focused cell so its focus rectangle disappears; FFocusIndex is kept for the
    /// next WMSetFocus.
    /// </summary>
    [MessageMethod(8)]
    public virtual void WMKillFocus(ref TWMKillFocus Message)
    {
      base.WMKillFocus(ref Message);
      UpdateButton(FFocusIndex);
    }

    /// <summary>
    /// Arrives after the TrackMouseEvent request made in MouseMove. Clears the hot button and
    /// reports it through DoHotButton, removes insertion markers during a drag, and resets
    /// FMouseInControl so the next move re-arms tracking.
    /// </summary>
    [MessageMethod(675)]
    public virtual void WMMouseLeave(ref TMessage Message)
    {
      FMouseInControl = false;
      if (FHotIndex != -1)
      {
        UpdateButton(FHotIndex);
        FHotIndex = -1;
        DoHotButton();
      }
      if (FDragImageList.Dragging)
      {
        FDragImageList.HideDragImage();
        RemoveInsertionPoints();
        Windows.Unit.UpdateWindow(Handle);
        FDragImageList.ShowDragImage();
      }
      DoMouseLeave();
    }

    /// <summary>
    /// Both scroll messages feed ScrollPosChanged, casting the message's scroll code to
    /// TScrollCode.
    /// </summary>
    [MessageMethod(276)]
    public virtual void WMHScroll(ref TWMScroll Message)
    {
      ScrollPosChanged((TScrollCode)Message.ScrollCode, Message.Pos);
    }

    [MessageMethod(277)]
    public virtual void WMVScroll(ref TWMScroll Message)
    {
      ScrollPosChanged((TScrollCode)Message.ScrollCode, Message.Pos);
    }

    /// <summary>
    /// Also marks the drag as started, so a following MouseUp will not fire a click.
    /// </summary>
    internal void SetDragIndex(int Value)
    {
      FDragIndex = Value;
      FDragStarted = true;
    }

    /// <summary>
    /// Builds one item owned by FButtonItems from the item class returned by GetButtonClass; the
    /// as-cast yields null if the created object is not a TGrpButtonItem.
    /// </summary>
    protected internal virtual TGrpButtonItem CreateButton()
    {
      return GetButtonClass().__n44d8890f883820620ec58307(FButtonItems) as TGrpButtonItem;
    }

    /// <summary>
    /// Resize runs once the window exists, since it calls scroll-bar functions on Handle.
    /// </summary>
    protected internal override void CreateHandle()
    {
      base.CreateHandle();
      Resize();
    }

    /// <summary>
    /// Only bsSingle changes the styles; other border styles keep the inherited ones.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      if (FBorderStyle == Forms.TBorderStyle.bsSingle)
      {
        Params.Style = Params.Style & ~WS_BORDER;
        Params.ExStyle = Params.ExStyle | WS_EX_CLIENTEDGE;
      }
    }

    /// <summary>
    /// After the base handler, the drag index is cleared and markers removed whether or not the
    /// drop was accepted.
    /// </summary>
    protected internal override void DoEndDrag(object Target, int X, int Y)
    {
      base.DoEndDrag(Target, X, Y);
      FDragIndex = -1;
      RemoveInsertionPoints();
    }

    protected internal virtual void DoHotButton()
    {
      if (FOnHotButton != null)
        FOnHotButton(this, FHotIndex);
    }

    protected internal virtual void DoMouseLeave()
    {
      if (FOnMouseLeave != null)
        FOnMouseLeave(this);
    }

    /// <summary>
    /// Acts only when the base handler did not handle the wheel. The hot button is cleared and its
    /// cell repainted; with no modifier keys a row is scrolled, with Ctrl held a page. The result
    /// is true even when there is nothing to scroll.
    /// </summary>
    protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
    {
      bool Result = base.DoMouseWheelUp(Shift, MousePos);
      if (!Result)
      {
        UpdateButton(FHotIndex);
        FHotIndex = -1;
        Result = true;
        if (FScrollMax > 0 && Shift == 0)
          ScrollPosChanged(TScrollCode.scLineUp, 0);
        else if (FScrollMax > 0 && (Shift & TShiftState.ssCtrl) != 0)
          ScrollPosChanged(TScrollCode.scPageUp, 0);
      }
      return Result;
    }

    /// <summary>
    /// Mirrors DoMouseWheelUp downwards; the bounds in ScrollPosChanged stop it at FScrollMax.
    /// </summary>
    protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
    {
      bool Result = base.DoMouseWheelDown(Shift, MousePos);
      if (!Result)
      {
        UpdateButton(FHotIndex);
        FHotIndex = -1;
        Result = true;
        if (FScrollMax > 0 && Shift == 0)
          ScrollPosChanged(TScrollCode.scLineDown, 0);
        else if (FScrollMax > 0 && (Shift & TShiftState.ssCtrl) != 0)
          ScrollPosChanged(TScrollCode.scPageDown, 0);
      }
      return Result;
    }

    /// <summary>
    /// Moves the item at OldIndex to NewIndex and keeps the selection on the same item by its ID
    /// rather than its position. Example: with item 2 selected, moving item 0 to index 3 leaves the
    /// selected item at index 1, so FItemIndex becomes 1. The single Invalidate repaints the new
    /// order before OnReorderButton runs.
    /// </summary>
    protected internal void DoReorderButton(int OldIndex, int NewIndex)
    {
      FIgnoreUpdate = true;
      try
      {
        int SelectedID;
        if (FItemIndex != -1)
          SelectedID = Items[FItemIndex].ID;
        else
          SelectedID = -1;
        FButtonItems[OldIndex].Index = NewIndex;
        if (SelectedID != -1)
          FItemIndex = Items.FindItemID(SelectedID).Index;
      }
      finally
      {
        FIgnoreUpdate = false;
      }
      Invalidate();
      if (FOnReorderButton != null)
        FOnReorderButton(this, OldIndex, NewIndex);
    }

    /// <summary>
    /// Renders the dragged button into a temporary bitmap and loads it as the only image of
    /// FDragImageList, which GetDragImages returns. Without a drag index the list is emptied.
    /// </summary>
    protected internal override void DoStartDrag(ref TDragObject DragObject)
    {
      base.DoStartDrag(ref DragObject);
      if (FDragIndex != -1)
      {
        TBitmap Bitmap = new TBitmap();
        try
        {
          TButtonDrawState State;
          TRect ButtonRect = GetButtonRect(FDragIndex);
          Bitmap.Width = ButtonRect.Right - ButtonRect.Left;
          Bitmap.Height = ButtonRect.Bottom - ButtonRect.Top;
          // Dragged state, plus Selected when the dragged button is the selected one.
          State = TButtonDrawState.quavabexDragged;
          if (FItemIndex == FDragIndex)
            State |= TButtonDrawState.quavabexSelected;
          DrawButton(FDragIndex, Bitmap.Canvas, Types.Unit.Rect(0, 0, Bitmap.Width, Bitmap.Height), State);
          FDragImageList.Clear();
          FDragImageList.Width = Bitmap.Width;
          FDragImageList.Height = Bitmap.Height;
          FDragImageList.Add(Bitmap, null);
          // The hotspot is the grab point's offset inside the button, reduced by the drag
          // threshold on each axis. Example: button at (24,0), FDragStartPos (40,10), threshold 5
          // gives (11,5).
          FDragImageList.DragHotspot = TPoint.Create(FDragStartPos.X - ButtonRect.Left - Controls.Unit.Mouse.DragThreshold, FDragStartPos.Y - ButtonRect.Top - Controls.Unit.Mouse.DragThreshold);
        }
        finally
        {
          // Freed in finally, so the bitmap is released even if drawing or adding fails.
          Bitmap.Free();
        }
      }
      else
        FDragImageList.Clear();
    }

    /// <summary>
    /// Handles only reorder drags that come from this control; anything else goes to the base
    /// handler. Near an edge it auto-scrolls first, then picks the target slot.
    /// </summary>
    protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
    {
      if (object.Equals(Source, this) && (ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0)
      {
        // The bottom band is the 6 pixels above Height and the top band the first 6 pixels, each
        // only while scrolling that way is still possible.
        if (FScrollPos < FScrollMax && Y <= Height && Y >= Height - 6 && X >= 0 && X <= Width)
          DoAutoScroll(TScrollCode.scLineDown);
        else if (FScrollPos > 0 && Y >= 0 && Y <= 6 && X >= 0 && X <= Width)
          DoAutoScroll(TScrollCode.scLineUp);
        int TargetIndex = TargetIndexAt(X, Y);
        // A drop is refused outside any slot, at the dragged button's own slot or the slot right
        // after it, since both leave the order unchanged, or when there is at most one button.
        Accept = !(TargetIndex == -1 || TargetIndex == FDragIndex || TargetIndex == FDragIndex + 1 || Items.Count <= 1);
        FDragImageList.HideDragImage();
        // A leaving drag clears the markers even if its last position was acceptable.
        if (Accept && State != TDragState.dsDragLeave)
          SetInsertionPoints(TargetIndex);
        else
          RemoveInsertionPoints();
        Windows.Unit.UpdateWindow(Handle);
        FDragImageList.ShowDragImage();
      }
      else
        base.DragOver(Source, X, Y, State, ref Accept);
    }

    /// <summary>
    /// Draws one cell. An OnDrawButton handler replaces all built-in drawing except at design time.
    /// Otherwise the cell is filled and framed 2 pixels inside horizontally and 1 vertically, then
    /// the icon, an insertion bar in that gap, the caption with an ellipsis and the focus rectangle
    /// are drawn. Both paths reset the brush to the control Color at the end.
    /// </summary>
    protected internal virtual void DrawButton(int Index, TCanvas Canvas, TRect Rect, TButtonDrawState State)
    {
      if (FOnDrawButton != null && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
        FOnDrawButton(this, Index, Canvas, Rect, State);
      else
      {
        int TextTop;
        TColor EdgeColor, FillColor;
        int TextLeft, RectHeight, ImageTop, TextOffset;
        TGrpButtonItem Item;
        TRect InsertRect;
        TRect TextRect = new TRect();
        TRect OrgRect = Rect;
        if ((State & TButtonDrawState.quavabexSelected) != 0)
        {
          // Selected cells use a darker face colour; a pressed cell uses a shadow fill with
          // face-coloured text.
          Canvas.Brush.Color = GraphUtil.Unit.GetShadowColor(Graphics.Unit.clBtnFace, -25);
          Canvas.Font.Color = Graphics.Unit.clBtnText;
        }
        else if ((State & TButtonDrawState.quavabexDown) != 0)
        {
          Canvas.Brush.Color = Graphics.Unit.clBtnShadow;
          Canvas.Font.Color = Graphics.Unit.clBtnFace;
        }
        else
        {
          Canvas.Brush.Color = Graphics.Unit.clBtnFace;
          Canvas.Font.Color = Graphics.Unit.clBtnText;
        }
        if (FOnBeforeDrawButton != null)
          FOnBeforeDrawButton(this, Index, Canvas, Rect, State);
        // Read after OnBeforeDrawButton, so a brush colour set by that handler becomes the fill
        // and the base of the edge colour.
        FillColor = Canvas.Brush.Color;
        EdgeColor = GraphUtil.Unit.GetShadowColor(FillColor, -25);
        Canvas.FillRect(Rect);
        Windows.Unit.InflateRect(ref Rect, -2, -1);
        // A hot cell that is not pressed gets an edge darkened one step further.
        if ((State & TButtonDrawState.quavabexHot) != 0 && (State & TButtonDrawState.quavabexDown) == 0)
          EdgeColor = GraphUtil.Unit.GetShadowColor(EdgeColor, -50);
        Canvas.Brush.Color = EdgeColor;
        Canvas.FrameRect(Rect);
        Canvas.Brush.Color = FillColor;
        TextLeft = Rect.Left + 4;
        RectHeight = Rect.Bottom - Rect.Top;
        // Centres text on the height of a sample string, pinned to the top when the font is taller
        // than the cell. Example: a 22-pixel inner height with 13-pixel text gives an offset of 4.
        TextTop = Rect.Top + (RectHeight - Canvas.TextHeight("Wg")) / 2;
        if (TextTop < Rect.Top)
          TextTop = Rect.Top;
        // Pressed cells shift text and icon one pixel right and down.
        if ((State & TButtonDrawState.quavabexDown) != 0)
        {
          TextTop++;
          TextLeft++;
        }
        Item = FButtonItems[Index];
        TextOffset = 0;
        // An OnDrawIcon handler takes over icon drawing and reports through TextOffset how far the
        // caption moves right; otherwise a list image is drawn only for an ImageIndex inside the
        // list.
        if (FOnDrawIcon != null)
          FOnDrawIcon(this, Index, Canvas, OrgRect, State, ref TextOffset);
        else if (FImages != null && Item.ImageIndex > -1 && Item.ImageIndex < FImages.Count)
        {
          ImageTop = Rect.Top + (RectHeight - FImages.Height) / 2;
          if (ImageTop < Rect.Top)
            ImageTop = Rect.Top;
          if ((State & TButtonDrawState.quavabexDown) != 0)
            ImageTop++;
          FImages.Draw(Canvas, TextLeft - 1, ImageTop, Item.ImageIndex, true);
          TextOffset = FImages.Width + 1;
        }
        // At most one bar is drawn, tested left, top, right, bottom. Each bar sits in the gap left
        // by InflateRect: InsertLeft covers the 2 pixels left of the frame, InsertTop the pixel
        // above it and the frame's first row.
        if ((State & (TButtonDrawState.quavabexInsertLeft | TButtonDrawState.quavabexInsertTop | TButtonDrawState.quavabexInsertRight | TButtonDrawState.quavabexInsertBottom)) != 0)
        {
          Canvas.Brush.Color = GraphUtil.Unit.GetShadowColor(EdgeColor, -50);
          InsertRect = Rect;
          if ((State & TButtonDrawState.quavabexInsertLeft) != 0)
          {
            InsertRect.Left = InsertRect.Left - 2;
            InsertRect.Right = InsertRect.Left + 2;
          }
          else if ((State & TButtonDrawState.quavabexInsertTop) != 0)
          {
            InsertRect.Top = InsertRect.Top - 1;
            InsertRect.Bottom = InsertRect.Top + 2;
          }
          else if ((State & TButtonDrawState.quavabexInsertRight) != 0)
          {
            InsertRect.Right = InsertRect.Right + 2;
            InsertRect.Left = InsertRect.Right - 2;
          }
          else if ((State & TButtonDrawState.quavabexInsertBottom) != 0)
          {
            InsertRect.Bottom = InsertRect.Bottom + 1;
            InsertRect.Top = InsertRect.Bottom - 2;
          }
          Canvas.FillRect(InsertRect);
          Canvas.Brush.Color = FillColor;
        }
        // The caption starts after the icon offset and is clipped with an ellipsis at the frame's
        // right edge.
        if ((FButtonOptions & TGrpButtonOptions.gboShowCaptions) != 0)
        {
          TextLeft += TextOffset;
          TextRect.Left = TextLeft;
          TextRect.Right = Rect.Right - 1;
          TextRect.Top = TextTop;
          TextRect.Bottom = Rect.Bottom - 1;
          string Caption = Item.Caption;
          Canvas.TextRect(ref TextRect, ref Caption, TTextFormat.tfEndEllipsis);
        }
        // The focus rectangle sits 2 pixels inside the frame.
        if ((State & TButtonDrawState.quavabexFocused) != 0)
        {
          Windows.Unit.InflateRect(ref Rect, -2, -2);
          Canvas.DrawFocusRect(Rect);
        }
        if (FOnAfterDrawButton != null)
          FOnAfterDrawButton(this, Index, Canvas, OrgRect, State);
      }
      Canvas.Brush.Color = Color;
    }

    /// <summary>
    /// An item's own OnClick takes precedence; the group's OnButtonClicked runs only for items
    /// without one. The index is not range-checked here.
    /// </summary>
    protected internal virtual void DoItemClicked(int Index)
    {
      if (FButtonItems[Index].get_OnClick() != null)
        FButtonItems[Index].get_OnClick()(this);
      else if (FOnButtonClicked != null)
        FOnButtonClicked(this, Index);
    }

    /// <summary>
    /// Factory hooks: an override makes the constructor and CreateButton build other collection or
    /// item types.
    /// </summary>
    [return: TAliasType(typeof(TGrpButtonItemClass))]
    protected internal virtual TGrpButtonItem.tx GetButtonClass()
    {
      return TGrpButtonItem.tx.Instance;
    }

    [return: TAliasType(typeof(TGrpButtonItemsClass))]
    protected internal virtual TGrpButtonItems.ty GetButtonsClass()
    {
      return TGrpButtonItems.ty.cyq;
    }

    /// <summary>
    /// Left button only. Takes focus, records the pressed button and press point, and arms a drag
    /// when reordering is allowed. Pressing the already selected button resets FDownIndex to -1, so
    /// it is not drawn pressed and MouseUp fires no item click for it.
    /// </summary>
    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseDown(Button, Shift, X, Y);
      if (Button == TMouseButton.mbLeft)
      {
        if (!Focused())
          Windows.Unit.SetFocus(Handle);
        FDragStarted = false;
        FDownIndex = IndexOfButtonAt(X, Y);
        if (FDownIndex != -1)
        {
          if ((ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0)
            FDragIndex = FDownIndex;
          FDragStartPos = Types.Unit.Point(X, Y);
          if (FDownIndex != FItemIndex)
            UpdateButton(FDownIndex);
          else
            FDownIndex = -1;
        }
      }
    }

    /// <summary>
    /// While a reorder drag is armed, a move of at least the drag threshold on either axis starts
    /// it: the hot button is cleared and painted at once, and the method returns without hot
    /// tracking. Otherwise the hot button follows the cursor and DoHotButton fires on each change,
    /// including to -1.
    /// </summary>
    protected internal override void MouseMove(TShiftState Shift, int X, int Y)
    {
      base.MouseMove(Shift, X, Y);
      int NewHotIndex, DragThreshold, OldHotIndex;
      if ((ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0 && FDragIndex != -1)
      {
        DragThreshold = Controls.Unit.Mouse.DragThreshold;
        if (System.Math.Abs(FDragStartPos.X - X) >= DragThreshold || System.Math.Abs(FDragStartPos.Y - Y) >= DragThreshold)
        {
          FDragStartPos.X = X;
          FDragStartPos.Y = Y;
          FDownIndex = -1;
          if (FHotIndex != -1)
          {
            OldHotIndex = FHotIndex;
            FHotIndex = -1;
            UpdateButton(OldHotIndex);
            Windows.Unit.UpdateWindow(Handle);
            DoHotButton();
          }
          FDragStarted = true;
          BeginDrag(true, -1);
          return;
        }
      }
      NewHotIndex = IndexOfButtonAt(X, Y);
      if (NewHotIndex != FHotIndex)
      {
        OldHotIndex = FHotIndex;
        FHotIndex = NewHotIndex;
        UpdateButton(OldHotIndex);
        if (FHotIndex != -1)
          UpdateButton(FHotIndex);
        DoHotButton();
      }
      // One leave request per stay inside the control; WMMouseLeave clears FMouseInControl again.
      if (!FMouseInControl)
      {
        FMouseInControl = true;
        Windows.tagTRACKMOUSEEVENT TrackEvent;
        TrackEvent.cbSize = (uint)Marshal.SizeOf(typeof(Windows.tagTRACKMOUSEEVENT));
        TrackEvent.dwFlags = TME_LEAVE;
        TrackEvent.hwndTrack = Handle;
        TrackEvent.dwHoverTime = 0u;
        Windows.Unit.TrackMouseEvent(ref TrackEvent);
      }
    }

    /// <summary>
    /// Completes an item click only when no drag started and the release is over the button that
    /// was pressed; in group style that button becomes selected after its click handler runs. A
    /// release elsewhere just repaints the pressed cell. The control OnClick fires for any left
    /// release without a drag, even off every button.
    /// </summary>
    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      if (Button == TMouseButton.mbLeft && !FDragStarted)
      {
        int LastDown = FDownIndex;
        FDownIndex = -1;
        FDragIndex = -1;
        if (LastDown != -1 && IndexOfButtonAt(X, Y) == LastDown && FDragIndex == -1)
        {
          UpdateButton(LastDown);
          DoItemClicked(LastDown);
          if ((ButtonOptions & TGrpButtonOptions.gboGroupStyle) != 0)
            ItemIndex = LastDown;
        }
        else if (LastDown != -1)
          UpdateButton(LastDown);
        if (FOnClick != null)
          FOnClick(this);
      }
      // Cleared on every release so the next press starts fresh.
      FDragStarted = false;
    }

    /// <summary>
    /// Drops the image list when the notifying component is the current list; assigning null goes
    /// through SetImages, which unregisters the change link and repaints.
    /// </summary>
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (object.Equals(AComponent, Images))
        Images = null;
    }

    /// <summary>
    /// Paints each visible button row from FScrollPos. Example: 20 buttons, 4 per row, 4 visible
    /// rows, FScrollPos 1: First is 4 and buttons 4 to 19 are drawn. Each cell's state is rebuilt
    /// from the hot, down, selected, insertion and focus indices.
    /// </summary>
    protected internal override void Paint()
    {
      Canvas.Brush.Color = Graphics.Unit.clBtnFace;
      int Index;
      TButtonDrawState State;
      int CellHeight, Column;
      int Count = FButtonItems.Count;
      if (Count > 0)
      {
        int VisibleRows = GetVisibleRows();
        int PerRow = GetButtonsPerRow();
        int First = FScrollPos * PerRow;
        int VisibleCount = VisibleRows * PerRow;
        // Near the end of the list the count is cut so no index past the last button is drawn.
        if (First + VisibleCount > Count)
          VisibleCount = Count - First;
        TPoint Pos = new TPoint();
        Pos.X = 0;
        Pos.Y = 0;
        Column = 0;
        TRect ButtonRect;
        int CellWidth;
        if ((ButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
          CellWidth = ClientWidth;
        else
          CellWidth = FButtonWidth;
        CellHeight = FButtonHeight;
        int Last = First + VisibleCount - 1;
        for (Index = First; Index <= Last; Index++)
        {
          ButtonRect = Types.Unit.Bounds(Pos.X, Pos.Y, CellWidth, CellHeight);
          State = 0;
          // Pressed is shown only while the cursor is still over the pressed button.
          if (Index == FHotIndex)
          {
            State |= TButtonDrawState.quavabexHot;
            if (Index == FDownIndex)
              State |= TButtonDrawState.quavabexDown;
          }
          if (Index == FItemIndex)
            State |= TButtonDrawState.quavabexSelected;
          // A cell gets at most one insertion flag, checked top, bottom, right, left.
          if (Index == FInsertTop)
            State |= TButtonDrawState.quavabexInsertTop;
          else if (Index == FInsertBottom)
            State |= TButtonDrawState.quavabexInsertBottom;
          else if (Index == FInsertRight)
            State |= TButtonDrawState.quavabexInsertRight;
          else if (Index == FInsertLeft)
            State |= TButtonDrawState.quavabexInsertLeft;
          if (Index == FFocusIndex && Focused())
            State |= TButtonDrawState.quavabexFocused;
          DrawButton(Index, Canvas, ButtonRect, State);
          Column++;
          // After a full row, the strip right of its last column is filled before moving down a
          // row.
          if (Column >= PerRow)
          {
            Pos.X = Pos.X + CellWidth;
            FillBackground(Types.Unit.Rect(Pos.X, Pos.Y, ClientWidth, Pos.Y + CellHeight));
            Column = 0;
            Pos.X = 0;
            Pos.Y = Pos.Y + CellHeight;
          }
          else
            Pos.X = Pos.X + CellWidth;
        }
        // Fills the rest of the last drawn row, then all client area below it.
        FillBackground(Types.Unit.Rect(Pos.X, Pos.Y, ClientWidth, Pos.Y + CellHeight));
        FillBackground(Types.Unit.Rect(0, Pos.Y + CellHeight, ClientWidth, ClientHeight));
      }
      else
        FillBackground(ClientRect);
    }

    /// <summary>
    /// Recomputes the scroll range and returns to the top row. Rows round up: 20 buttons at 4 per
    /// row with 4 visible rows give 5 rows, page 4, FScrollMax 1 and a bar range of 0 to 4. When
    /// every button fits, the bar is hidden and FScrollMax is 0.
    /// </summary>
    protected internal override void Resize()
    {
      base.Resize();
      FScrollPos = 0;
      int PerRow;
      int VisibleRows = GetVisibleRows();
      PerRow = GetButtonsPerRow();
      int RowCount;
      Windows.tagSCROLLINFO ScrollInfo = new Windows.tagSCROLLINFO();
      if (PerRow * VisibleRows < FButtonItems.Count)
      {
        RowCount = FButtonItems.Count / PerRow;
        if (FButtonItems.Count % PerRow != 0)
          RowCount++;
        if (RowCount > VisibleRows)
          FPageSize = VisibleRows;
        else
          FPageSize = RowCount;
        FScrollMax = RowCount - FPageSize;
        ScrollInfo.cbSize = (uint)Marshal.SizeOf(typeof(Windows.tagSCROLLINFO));
        ScrollInfo.fMask = SIF_ALL;
        ScrollInfo.nMin = 0;
        ScrollInfo.nMax = RowCount - 1;
        ScrollInfo.nPos = 0;
        ScrollInfo.nPage = (uint)FPageSize;
        Windows.Unit.SetScrollInfo(Handle, SB_VERT, ref ScrollInfo, (LongBool)0);
        SetScrollBarVisible(true);
      }
      else
      {
        FScrollMax = 0;
        SetScrollBarVisible(false);
      }
    }

    /// <summary>
    /// Invalidates one cell without erasing; negative indices are ignored, so callers can pass
    /// unset hot, focus or marker indices unchecked.
    /// </summary>
    protected internal void UpdateButton(int Index)
    {
      if (Index >= 0)
      {
        TRect ButtonRect = GetButtonRect(Index);
        Windows.Unit.InvalidateRect(Handle, ref ButtonRect, (LongBool)0);
      }
    }

    /// <summary>
    /// Invalidates the whole client; used when a change can affect every cell.
    /// </summary>
    protected internal void UpdateAllButtons()
    {
      Invalidate();
    }

    /// <summary>
    /// Starts with 24-pixel buttons, captions on, a single border, and the selection, hot, down,
    /// drag, focus and insertion indices all at -1. ControlStyle is assigned, replacing the
    /// inherited flags. The drag image list has no owner and is freed in Dispose along with the
    /// items and the change link.
    /// </summary>
    public TButtonGroup(Component AOwner) : base(AOwner)
    {
      Width = 100;
      Height = 100;
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks | TControlStyle.csDisplayDragImage;
      FButtonItems = GetButtonsClass().__n44d8890f883820620ec58307(this) as TGrpButtonItems;
      FButtonOptions = TGrpButtonOptions.gboShowCaptions;
      FBorderStyle = Forms.TBorderStyle.bsSingle;
      FButtonWidth = 24;
      FButtonHeight = 24;
      FImageChangeLink = new TChangeLink();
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
      FDragImageList = new TDragImageList((Component)null);
      FFocusIndex = -1;
      TabStop = true;
    }

    /// <summary>
    /// Disposed_ makes repeated calls do nothing; owned objects are freed before the base disposal.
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
    /// Copies items and layout from another button group through the property setters, so their
    /// repaint and resize rules apply; any other source goes to the base Assign.
    /// </summary>
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TButtonGroup)
      {
        Items = ((TButtonGroup)Source).Items;
        ButtonHeight = ((TButtonGroup)Source).ButtonHeight;
        ButtonWidth = ((TButtonGroup)Source).ButtonWidth;
        ButtonOptions = ((TButtonGroup)Source).ButtonOptions;
      }
      else
        base.Assign(Source);
    }

    /// <summary>
    /// Setting DragIndex from outside also marks the drag as started, see SetDragIndex.
    /// </summary>
    [Browsable(false)]
    public int DragIndex
    {
      get { return FDragIndex; }
      set { SetDragIndex(value); }
    }

    [Browsable(false)]
    public TDragImageList DragImageList
    {
      get { return FDragImageList; }
    }

    /// <summary>
    /// Finishes a reorder drag. Slots after the dragged button drop by one because removing it
    /// shifts them down: dragging button 1 to slot 4, between buttons 3 and 4, moves it to index 3.
    /// The drag index is cleared either way.
    /// </summary>
    public override void DragDrop(object Source, int X, int Y)
    {
      if (object.Equals(Source, this) && (ButtonOptions & TGrpButtonOptions.gboAllowReorder) != 0)
      {
        RemoveInsertionPoints();
        int TargetIndex = TargetIndexAt(X, Y);
        if (TargetIndex > FDragIndex)
          TargetIndex--;
        if (TargetIndex != -1)
          DoReorderButton(FDragIndex, TargetIndex);
        FDragIndex = -1;
      }
      else
        base.DragDrop(Source, X, Y);
    }

    /// <summary>
    /// Rectangle of a button in client pixels relative to the current scroll row; it does not check
    /// that the index exists or is visible. Example: 4 per row, FScrollPos 1, index 6 gives
    /// relative index 2, row 0, column 2, so (48,0,72,24).
    /// </summary>
    public TRect GetButtonRect(int Index)
    {
      int PerRow = GetButtonsPerRow();
      int RelIndex;
      int First = FScrollPos * PerRow;
      RelIndex = Index - First;
      int Row = RelIndex / PerRow;
      TRect Result = new TRect();
      Result.Top = Row * FButtonHeight;
      if ((FButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
      {
        Result.Left = 0;
        Result.Right = ClientWidth;
      }
      else
      {
        int Column = RelIndex % PerRow;
        Result.Left = Column * FButtonWidth;
        Result.Right = Result.Left + FButtonWidth;
      }
      Result.Bottom = Result.Top + FButtonHeight;
      return Result;
    }

    public override TDragImageList GetDragImages()
    {
      return FDragImageList;
    }

    /// <summary>
    /// Hit test returning a button index or -1. Example: 4 per row at the top, (50,30) is row 1,
    /// column 2, index 6. Points right of the last whole column, in a partly visible bottom row, or
    /// past the last button give -1.
    /// </summary>
    public int IndexOfButtonAt(int X, int Y)
    {
      int Result = -1;
      if (X >= 0 && X < Width && Y >= 0 && Y < Height)
      {
        int PerRow = GetButtonsPerRow();
        int Row, Column;
        int First = FScrollPos * PerRow;
        Row = Y / FButtonHeight;
        if ((FButtonOptions & TGrpButtonOptions.gboFullSize) != 0)
          Column = 0;
        else
          Column = X / FButtonWidth;
        Result = First + Row * PerRow + Column;
        if (Result >= FButtonItems.Count)
          Result = -1;
        else if ((Row + 1) * FButtonHeight > Height)
          Result = -1;
        else if (Column >= PerRow)
          Result = -1;
      }
      return Result;
    }

    /// <summary>
    /// Clears all four markers, repainting only cells that had one.
    /// </summary>
    public void RemoveInsertionPoints()
    {
      ResetInsertionPoint(this, ref FInsertTop);
      ResetInsertionPoint(this, ref FInsertLeft);
      ResetInsertionPoint(this, ref FInsertRight);
      ResetInsertionPoint(this, ref FInsertBottom);
    }

    /// <summary>
    /// Scrolls one row at a time until the index is in view, stopping at either end; out-of-range
    /// indices are ignored. Each step repaints through ScrollPosChanged.
    /// </summary>
    public void ScrollIntoView(int Index)
    {
      if (Index >= 0 && Index < FButtonItems.Count)
      {
        int First;
        int PerRow = GetButtonsPerRow();
        First = FScrollPos * PerRow;
        if (Index < First)
        {
          while (Index < First && FScrollPos > 0)
          {
            ScrollPosChanged(TScrollCode.scLineUp, 0);
            First = FScrollPos * PerRow;
          }
        }
        else
        {
          int VisibleCount;
          int VisibleRows = GetVisibleRows();
          VisibleCount = VisibleRows * PerRow;
          while (Index >= First + VisibleCount && FScrollPos < FScrollMax)
          {
            ScrollPosChanged(TScrollCode.scLineDown, 0);
            First = FScrollPos * PerRow;
          }
        }
      }
    }

    /// <summary>
    /// Marks a drop slot. In one column the bar is the top of the slot's button and the bottom of
    /// the one before; with several columns its left and the previous button's right edge. For slot
    /// 0 the second index is -1 and is never drawn, and slot Count has no button, so only the
    /// previous button shows a bar.
    /// </summary>
    public void SetInsertionPoints(int InsertionIndex)
    {
      if (FInsertTop != InsertionIndex)
      {
        RemoveInsertionPoints();
        if (GetButtonsPerRow() == 1)
        {
          FInsertTop = InsertionIndex;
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
        // Paints the markers immediately, while DragOver still has the drag image hidden.
        Windows.Unit.UpdateWindow(Handle);
      }
    }

    /// <summary>
    /// Maps a point to a drop slot from 0 to Count, or -1. Over a button the next slot is chosen
    /// past its middle, by height in one column and by width otherwise; blank space after the last
    /// button gives Count. Example with 6 buttons at 4 per row: X 40 over button 5, which spans 24
    /// to 48, passes 36 and gives 6, and the blank point (60,30) also gives 6.
    /// </summary>
    public int TargetIndexAt(int X, int Y)
    {
      int Result = IndexOfButtonAt(X, Y);
      TRect ButtonRect;
      if (Result == -1)
      {
        TRect LastRect = GetButtonRect(Items.Count);
        if (Y >= LastRect.Bottom)
          Result = Items.Count;
        else if (Y >= LastRect.Top)
        {
          if ((FButtonOptions & TGrpButtonOptions.gboFullSize) != 0 || X >= LastRect.Left)
            Result = Items.Count;
        }
      }
      if (Result > -1 && Result < Items.Count)
      {
        ButtonRect = GetButtonRect(Result);
        if (GetButtonsPerRow() == 1)
        {
          if (Y > ButtonRect.Top + (ButtonRect.Bottom - ButtonRect.Top) / 2)
            Result++;
        }
        else if (X > ButtonRect.Left + (ButtonRect.Right - ButtonRect.Left) / 2)
          Result++;
      }
      return Result;
    }

    [Browsable(false)]
    public new TCanvas Canvas
    {
      get { return base.Canvas; }
    }

    /// <summary>
    /// These re-declarations publish inherited properties with designer attributes; reads and
    /// writes go straight to the base.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public new TAlign Align
    {
      get { return base.Align; }
      set { base.Align = value; }
    }

    /// <summary>
    /// Accessor pairs with a stored_ method forward the value and the stored check to the base.
    /// </summary>
    [SpecialName]
    public TAnchors get_Anchors()
    {
      return base.Anchors;
    }

    [SpecialName]
    public void set_Anchors(TAnchors Value)
    {
      base.Anchors = Value;
    }

    public bool stored_Anchors()
    {
      return base.stored_Anchors();
    }

    /// <summary>
    /// The setter goes through SetBorderStyle, which recreates the window on a change.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)1)]
    public Forms.TBorderStyle BorderStyle
    {
      get { return FBorderStyle; }
      set { SetBorderStyle(value); }
    }

    /// <summary>
    /// The ButtonHeight, ButtonWidth and ButtonOptions setters re-layout through their Set methods;
    /// both size defaults match the constructor's 24 pixels.
    /// </summary>
    [DefaultValue(24)]
    [Browsable(true)]
    public int ButtonHeight
    {
      get { return FButtonHeight; }
      set { SetButtonHeight(value); }
    }

    [DefaultValue(24)]
    [Browsable(true)]
    public int ButtonWidth
    {
      get { return FButtonWidth; }
      set { SetButtonWidth(value); }
    }

    [DefaultValue((short)8)]
    [Browsable(true)]
    public TGrpButtonOptions ButtonOptions
    {
      get { return FButtonOptions; }
      set { SetButtonOptions(value); }
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public new bool DockSite
    {
      get { return base.DockSite; }
      set { base.DockSite = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)(-12))]
    public new TCursor DragCursor
    {
      get { return base.DragCursor; }
      set { base.DragCursor = value; }
    }

    [SpecialName]
    public TFont get_Font()
    {
      return base.Font;
    }

    [SpecialName]
    public void set_Font(TFont Value)
    {
      base.Font = Value;
    }

    public bool stored_Font()
    {
      return base.stored_Font();
    }

    [Browsable(true)]
    [DefaultValue(100)]
    public new int Height
    {
      get { return base.Height; }
      set { base.Height = value; }
    }

    [Browsable(true)]
    public TCustomImageList Images
    {
      get { return FImages; }
      set { SetImages(value); }
    }

    [Browsable(true)]
    public TGrpButtonItems Items
    {
      get { return FButtonItems; }
      set { SetItems(value); }
    }

    /// <summary>
    /// Writes are ignored without group style, see SetItemIndex.
    /// </summary>
    [DefaultValue(-1)]
    [Browsable(true)]
    public int ItemIndex
    {
      get { return FItemIndex; }
      set { SetItemIndex(value); }
    }

    [Browsable(true)]
    public new Menus.TPopupMenu PopupMenu
    {
      get { return base.PopupMenu; }
      set { base.PopupMenu = value; }
    }

    [SpecialName]
    public bool get_ShowHint()
    {
      return base.ShowHint;
    }

    [SpecialName]
    public void set_ShowHint(bool Value)
    {
      base.ShowHint = Value;
    }

    public bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new TTabOrder TabOrder
    {
      get { return base.TabOrder; }
      set { base.TabOrder = value; }
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool TabStop
    {
      get { return base.TabStop; }
      set { base.TabStop = value; }
    }

    [DefaultValue(100)]
    [Browsable(true)]
    public new int Width
    {
      get { return base.Width; }
      set { base.Width = value; }
    }

    [SpecialName]
    public bool get_Visible()
    {
      return base.Visible;
    }

    [SpecialName]
    public void set_Visible(bool Value)
    {
      base.Visible = Value;
    }

    public bool stored_Visible()
    {
      return base.stored_Visible();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGrpButtonEvent get_OnButtonClicked()
    {
      return FOnButtonClicked;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnButtonClicked(TGrpButtonEvent Value)
    {
      FOnButtonClicked = Value;
    }

    /// <summary>
    /// Events backed by this class's own fields hold one handler: add replaces any earlier handler,
    /// and remove clears it only when it is the current one. The accessors are synchronized on the
    /// instance.
    /// </summary>
    public event TGrpButtonEvent OnButtonClicked
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnButtonClicked(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnButtonClicked() == value) set_OnButtonClicked(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
      return FOnClick;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value)
    {
      FOnClick = Value;
    }

    /// <summary>
    /// Fired from MouseUp for left releases without a drag, after any item click.
    /// </summary>
    public new event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnClick(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnClick() == value) set_OnClick(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDockDropEvent get_OnDockDrop()
    {
      return base.OnDockDrop;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDockDrop(TDockDropEvent Value)
    {
      base.OnDockDrop = Value;
    }

    /// <summary>
    /// Inherited events forward add and remove to the base event, so the base decides how handlers
    /// combine.
    /// </summary>
    public new event TDockDropEvent OnDockDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDockDrop += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDockDrop -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDockOverEvent get_OnDockOver()
    {
      return base.OnDockOver;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDockOver(TDockOverEvent Value)
    {
      base.OnDockOver = Value;
    }

    public new event TDockOverEvent OnDockOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDockOver += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDockOver -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
      return base.get_OnDragDrop();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }

    public new event TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragDrop += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragDrop -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
      return base.get_OnDragOver();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }

    public new event TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragOver += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragOver -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock()
    {
      return base.get_OnEndDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value)
    {
      base.set_OnEndDock(Value);
    }

    public new event TEndDragEvent OnEndDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
      return base.get_OnEndDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }

    public new event TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDrag -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGrpButtonEvent get_OnHotButton()
    {
      return FOnHotButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHotButton(TGrpButtonEvent Value)
    {
      FOnHotButton = Value;
    }

    /// <summary>
    /// Receives FHotIndex, which is -1 once the cursor is over no button.
    /// </summary>
    public event TGrpButtonEvent OnHotButton
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnHotButton(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnHotButton() == value) set_OnHotButton(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGrpButtonDrawEvent get_OnAfterDrawButton()
    {
      return FOnAfterDrawButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAfterDrawButton(TGrpButtonDrawEvent Value)
    {
      FOnAfterDrawButton = Value;
    }

    /// <summary>
    /// Runs last in the built-in drawing with the full cell rectangle; not called when OnDrawButton
    /// replaces drawing.
    /// </summary>
    public event TGrpButtonDrawEvent OnAfterDrawButton
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnAfterDrawButton(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnAfterDrawButton() == value) set_OnAfterDrawButton(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGrpButtonDrawEvent get_OnBeforeDrawButton()
    {
      return FOnBeforeDrawButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeforeDrawButton(TGrpButtonDrawEvent Value)
    {
      FOnBeforeDrawButton = Value;
    }

    /// <summary>
    /// Runs after the state colours are set and before the fill, so brush changes it makes carry
    /// into the fill and edge.
    /// </summary>
    public event TGrpButtonDrawEvent OnBeforeDrawButton
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnBeforeDrawButton(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnBeforeDrawButton() == value) set_OnBeforeDrawButton(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGrpButtonDrawEvent get_OnDrawButton()
    {
      return FOnDrawButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawButton(TGrpButtonDrawEvent Value)
    {
      SetOnDrawButton(Value);
    }

    /// <summary>
    /// Adding or removing goes through SetOnDrawButton, so the control repaints.
    /// </summary>
    public event TGrpButtonDrawEvent OnDrawButton
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnDrawButton(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnDrawButton() == value) set_OnDrawButton(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGrpButtonDrawIconEvent get_OnDrawIcon()
    {
      return FOnDrawIcon;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawIcon(TGrpButtonDrawIconEvent Value)
    {
      SetOnDrawIcon(Value);
    }

    /// <summary>
    /// Adding or removing goes through SetOnDrawIcon, so the control repaints.
    /// </summary>
    public event TGrpButtonDrawIconEvent OnDrawIcon
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnDrawIcon(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnDrawIcon() == value) set_OnDrawIcon(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TGrpButtonReorderEvent get_OnReorderButton()
    {
      return FOnReorderButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnReorderButton(TGrpButtonReorderEvent Value)
    {
      FOnReorderButton = Value;
    }

    /// <summary>
    /// Fires after DoReorderButton has moved the item and requested the repaint.
    /// </summary>
    public event TGrpButtonReorderEvent OnReorderButton
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnReorderButton(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnReorderButton() == value) set_OnReorderButton(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown()
    {
      return base.get_OnMouseDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(TMouseEvent Value)
    {
      base.set_OnMouseDown(Value);
    }

    public new event TMouseEvent OnMouseDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseDown -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseLeave()
    {
      return FOnMouseLeave;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseLeave(TNotifyEvent Value)
    {
      FOnMouseLeave = Value;
    }

    /// <summary>
    /// Raised by DoMouseLeave at the end of WMMouseLeave, after hot state and drag markers are
    /// cleared.
    /// </summary>
    public event TNotifyEvent OnMouseLeave
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnMouseLeave(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnMouseLeave() == value) set_OnMouseLeave(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove()
    {
      return base.get_OnMouseMove();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(TMouseMoveEvent Value)
    {
      base.set_OnMouseMove(Value);
    }

    public new event TMouseMoveEvent OnMouseMove
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseMove += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseMove -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp()
    {
      return base.get_OnMouseUp();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(TMouseEvent Value)
    {
      base.set_OnMouseUp(Value);
    }

    public new event TMouseEvent OnMouseUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseUp -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseWheelEvent get_OnMouseWheel()
    {
      return base.OnMouseWheel;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseWheel(TMouseWheelEvent Value)
    {
      base.OnMouseWheel = Value;
    }

    public new event TMouseWheelEvent OnMouseWheel
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseWheel += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseWheel -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseWheelUpDownEvent get_OnMouseWheelDown()
    {
      return base.OnMouseWheelDown;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
    {
      base.OnMouseWheelDown = Value;
    }

    public new event TMouseWheelUpDownEvent OnMouseWheelDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseWheelDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseWheelDown -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseWheelUpDownEvent get_OnMouseWheelUp()
    {
      return base.OnMouseWheelUp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
    {
      base.OnMouseWheelUp = Value;
    }

    public new event TMouseWheelUpDownEvent OnMouseWheelUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseWheelUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseWheelUp -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock()
    {
      return base.get_OnStartDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value)
    {
      base.set_OnStartDock(Value);
    }

    public new event TStartDockEvent OnStartDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
      return base.get_OnStartDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }

    public new event TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDrag -= value; }
    }

    /// <summary>
    /// Forces the static initializer of Unit to run before this class is used.
    /// </summary>
    static TButtonGroup()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// Clears one marker field by reference and repaints the cell it was on; an unset marker causes
    /// no repaint.
    /// </summary>
    private static void ResetInsertionPoint(TButtonGroup Group, ref int InsertIndex)
    {
      if (InsertIndex != -1)
      {
        int OldIndex = InsertIndex;
        InsertIndex = -1;
        Group.UpdateButton(OldIndex);
      }
    }

    /// <summary>
    /// Re-reads the cursor on each call. Within 3 pixels of the edge the delay is 250, farther in
    /// 500, so scrolling speeds up near the edge. Outside the band, off the sides, or once that end
    /// is reached, it returns false with Delay 0.
    /// </summary>
    private static bool ShouldScroll(TButtonGroup Group, ref AutoScrollFrame Frame, out int Delay)
    {
      bool Result;
      Delay = 0;
      if (Frame.ScrollCode == TScrollCode.scLineDown)
      {
        Result = Group.FScrollPos < Group.FScrollMax;
        if (Result)
        {
          TPoint Pos = Group.ScreenToClient(Controls.Unit.Mouse.CursorPos);
          if (Pos.X < 0 || Pos.X > Group.Width || Pos.Y > Group.Height || Pos.Y < Group.Height - 6)
            Result = false;
          else if (Pos.Y < Group.Height - 3)
            Delay = 500;
          else
            Delay = 250;
        }
      }
      else
      {
        Result = Group.FScrollPos > 0;
        if (Result)
        {
          TPoint Pos = Group.ScreenToClient(Controls.Unit.Mouse.CursorPos);
          if (Pos.X < 0 || Pos.X > Group.Width || Pos.Y < 0 || Pos.Y > 6)
            Result = false;
          else if (Pos.Y > 3)
            Delay = 500;
          else
            Delay = 250;
        }
      }
      return Result;
    }

    /// <summary>
    /// Clamps the step so StartIndex plus step lands in 0..Count-1. Example: 10 buttons, start 8,
    /// step 4 becomes 1; start 2, step -4 becomes -2.
    /// </summary>
    private static void FixIncAmount(TButtonGroup Group, ref KeyDownFrame Frame, int StartIndex)
    {
      if (StartIndex + Frame.IncAmount >= Group.FButtonItems.Count)
        Frame.IncAmount = Group.FButtonItems.Count - StartIndex - 1;
      else if (StartIndex + Frame.IncAmount < 0)
        Frame.IncAmount = 0 - StartIndex;
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class MetaClass : TCustomControl.hd
    {
      /// <summary>
      /// Created by the static constructor, which also runs TButtonGroup's static constructor.
      /// </summary>
      public static new MetaClass Instance;

      /// <summary>
      /// Records TButtonGroup's type handle as the instance type.
      /// </summary>
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TButtonGroup).TypeHandle;
        FClassParent = TCustomControl.hd.cme;
      }

      static MetaClass()
      {
        Instance = new TButtonGroup.MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TButtonGroup).TypeHandle);
      }

      /// <summary>
      /// Creates a TButtonGroup with the given owner.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TButtonGroup(AOwner);
      }
    }
  }
}
