/*
 * Implements a vertical stack of page buttons, where each button selects one child page and only
 * the active page is shown. Buttons up to the active one sit at the top, later ones sit at the
 * bottom, and the page fills the gap between them. Button positions are never stored:
 * NextButtonRect steps a rectangle from one visible button to the next, and Paint,
 * IndexOfButtonAt, GetButtonRect and UpdatePageBounds all walk FPages with it. Mouse handlers keep
 * hot, pressed and drag indexes, and a drag past the system threshold lets DragOver show insertion
 * marks and DragDrop move the page. Every page switch goes through SetActivePage, which sizes the
 * new page, animates, swaps visibility and moves focus.
 */
namespace Elrevia.Vcl.SelectionCtrl;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

public partial class TSelectionControl : TCustomControl
{
    /// <summary>
    /// Message identifiers, key codes and window and DC flags used by the handlers below;
    /// ComponentStateDesigning is the bit tested in ComponentState to detect design time.
    /// </summary>
    private const int CM_DIALOGKEY = 45061;
    private const int CM_HINTSHOW = 45360;
    private const int WM_MOUSELEAVE = 0x02A3;
    private const int WM_SETFOCUS = 0x0007;
    private const int WM_KILLFOCUS = 0x0008;
    private const int VK_TAB = 9;
    private const int VK_SHIFT = 16;
    private const int VK_CONTROL = 17;
    private const uint TME_LEAVE = 2;
    private const uint WS_CLIPCHILDREN = 0x02000000;
    private const uint WS_CLIPSIBLINGS = 0x04000000;
    private const uint DCX_PARENTCLIP = 0x20;
    private const int ComponentStateDesigning = 16;

    /// <summary>
    /// The only page shown, or null when no page is active; it is assigned only inside
    /// SetActivePage.
    /// </summary>
    private TSelectionPage FActivePage;
    /// <summary>
    /// Pages in button order from top to bottom; list positions are compared directly with
    /// PageIndex throughout, and pages whose PageVisible is false stay in the list but get no
    /// button.
    /// </summary>
    internal TList FPages;
    /// <summary>
    /// Stays -1 except briefly inside AnimatePageChange, where it makes Paint draw the incoming
    /// button as selected before FActivePage changes.
    /// </summary>
    private int FTransitionIndex;
    private bool FAllowReorder;
    /// <summary>
    /// Button pressed with the left mouse button, or -1; Paint shows it pressed only while it is
    /// also the hot button.
    /// </summary>
    private int FDownIndex;
    /// <summary>
    /// Set once MouseMove begins a drag so that the following MouseUp is not treated as a click.
    /// </summary>
    private bool FDragStarted;
    private TPoint FDragPoint;
    /// <summary>
    /// The pressed button while a drag may still start, then the button being dragged; -1
    /// otherwise.
    /// </summary>
    private int FDragIndex;
    private TDragImageList FDragImages;
    /// <summary>
    /// Button under the pointer, or -1; reported through OnHotButton.
    /// </summary>
    private int FHotIndex;
    private TCustomImageList FImages;
    /// <summary>
    /// Registered with the current image list so ImageListChange repaints the control when its
    /// images change.
    /// </summary>
    private TChangeLink FImageChangeLink;
    /// <summary>
    /// True while a TrackMouseEvent leave request is pending, so MouseMove arms tracking once per
    /// entry into the control.
    /// </summary>
    private bool FMouseInControl;
    private TNotifyEvent FOnPageChange;
    private TSelectionEvent FOnHotButton;
    private TSelectionReorderedEvent FOnPageReorder;
    private TNotifyEvent FOnMouseLeave;
    private TSelectionButtonDrawEvent FOnDrawButton;
    /// <summary>
    /// Height in pixels of every button slot; NextButtonRect steps by this amount.
    /// </summary>
    private int FItemHeight;
    /// <summary>
    /// Drop indicators: a mark is drawn on the top edge of FInsertAboveIndex and the bottom edge of
    /// FInsertBelowIndex, which DragOver always sets one index apart.
    /// </summary>
    private int FInsertAboveIndex;
    private int FInsertBelowIndex;

    /// <summary>
    /// Clears one of the index fields and repaints the button it named; an index already at -1 has
    /// nothing to repaint and is left alone.
    /// </summary>
    private static void ResetIndex([In] TSelectionControl Control, ref int Index)
    {
        if (Index != -1)
        {
            int oldIndex = Index;
            Index = -1;
            Control.InvalidateButton(oldIndex);
        }
    }

    /// <summary>
    /// UpdatePageBounds ignores a null page, so this can be called when no page is active.
    /// </summary>
    internal void UpdateActivePageBounds()
    {
        UpdatePageBounds(FActivePage);
    }

    /// <summary>
    /// Walks FPages circularly from CurPage and returns the first page met, skipping pages whose
    /// PageVisible is false when CheckVisible is set. The walk visits every page once and ends on
    /// CurPage itself, so CurPage comes back when nothing else qualifies. Null is returned for an
    /// empty list or when no page qualifies. Example with three pages, CurPage at 1, going forward:
    /// it tries 2, then 0, then 1.
    /// </summary>
    internal TSelectionPage FindNextPage(TSelectionPage CurPage, bool GoForward, bool CheckVisible)
    {

        if (FPages.Count != 0)
        {
            int startIndex = FPages.IndexOf(CurPage);
            // A CurPage not in the list starts just outside the walk: going forward starts at the
            // last index so the first step wraps to 0, and going backward starts at 0 so the first
            // step wraps to Count - 1.
            if (startIndex == -1)
                if (GoForward)
                    startIndex = FPages.Count - 1;
                else
                    startIndex = 0;

            int index = startIndex;
            do
            {
                if (GoForward)
                {
                    index++;
                    if (index == FPages.Count)
                        index = 0;
                }
                else
                {
                    // Wraps before decrementing so that index never drops below zero.
                    if (index == 0)
                        index = FPages.Count;
                    index--;
                }

                var page = FPages[index] as TSelectionPage;
                if (!CheckVisible || page.PageVisible)
                {
                    return page;
                }
            } while (index != startIndex);
        }

        return null;
    }

    internal int GetActivePageIndex()
    {
        if (FActivePage != null)
            return FActivePage.PageIndex;
        else
            return -1;
    }

    internal int GetPageCount()
    {
        return FPages.Count;
    }

    internal TSelectionPage GetPage(int Index)
    {
        return FPages[Index] as TSelectionPage;
    }

    /// <summary>
    /// Called through FImageChangeLink when the registered image list changes; the whole control
    /// repaints because any button may show an image.
    /// </summary>
    internal void ImageListChange(object Sender)
    {
        this.Invalidate();
    }

    /// <summary>
    /// Turns the rectangle of the visible button at Index into the rectangle of the next visible
    /// button. Buttons up to and including the active one stack down from the top, and visible
    /// buttons after it stack up from the bottom. ActiveButton lets a caller lay out as if another
    /// page were active; null means FActivePage.
    /// </summary>
    internal void NextButtonRect([In] int Index, ref TRect Rect, [DefaultParameterValue(null)] TSelectionPage ActiveButton)
    {
        if (ActiveButton == null)
            ActiveButton = FActivePage;
        if (ActiveButton != null && Index == ActiveButton.PageIndex)
        {
            // The button after the active one is placed so that all later visible buttons fit
            // exactly at the bottom. Example: a client bottom of 200, an item height of 24 and two
            // visible pages after the active one give Top = 200 - 48 = 152 and Bottom = 176.
            Rect.Top = ClientRect.Bottom;
            int nextIndex = ActiveButton.PageIndex + 1;
            int last = FPages.Count - 1;
            int i = nextIndex;
            if (last >= i)
            {
                last++;
                do
                {
                    if (this[i].PageVisible)
                        Rect.Top = Rect.Top - FItemHeight;
                    i++;
                } while (i != last);
            }

            Rect.Bottom = Rect.Top + FItemHeight;
        }
        else
        {
            // Any other button is followed directly by the slot below it.
            Rect.Top = Rect.Top + FItemHeight;
            Rect.Bottom = Rect.Bottom + FItemHeight;
        }
    }

    /// <summary>
    /// Appends the page, stores the value Add returns in Page.cfv and ties the page to this
    /// control. The first page becomes active. For later pages only the active page is resized,
    /// because the new button takes space from it.
    /// </summary>
    internal void InsertPage(TSelectionPage Page)
    {
        Page.cfv = FPages.Add(Page);
        Page.fSelectionControl = this;
        if (Page.PageIndex == 0)
            SetActivePage(Page);
        else
            this.UpdateActivePageBounds();
        this.Invalidate();
    }

    /// <summary>
    /// Queues a repaint of one button's rectangle without erasing the background. An index of -1 is
    /// ignored, and a hidden or out-of-range index gets an empty rectangle from GetButtonRect.
    /// </summary>
    internal void InvalidateButton([In] int Index)
    {
        if (Index != -1)
        {
            var rect = GetButtonRect(Index);
            Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref rect, (LongBool)0);
        }
    }

    /// <summary>
    /// Picks the successor while the page is still in the list, so FindNextPage can locate it; at
    /// design time hidden pages also count as successors. When the page is the only candidate, the
    /// search returns the page itself, so null is used instead and no page stays active.
    /// </summary>
    internal void RemovePage(TSelectionPage Page)
    {
        var nextPage = this.FindNextPage(Page, true,
                       ((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0);
        if (object.Equals(nextPage, Page))
            nextPage = null;
        Page.fSelectionControl = null;
        FPages.Remove(Page);
        SetActivePage(nextPage);
        // Removing the page shifts the indexes after it, so the stored hot index may now name a
        // different button; it is cleared and its old rectangle repainted.
        if (FHotIndex != -1)
        {
            int oldIndex = FHotIndex;
            FHotIndex = -1;
            InvalidateButton(oldIndex);
        }
    }

    /// <summary>
    /// A new height moves every button and the page area, so the active page is resized and the
    /// whole control repainted; setting the same value again does nothing.
    /// </summary>
    internal void SetItemHeight([In] int Value)
    {
        if (FItemHeight != Value)
        {
            FItemHeight = Value;
            this.UpdateActivePageBounds();
            this.Invalidate();
        }
    }

    /// <summary>
    /// Moves the change registration from the old image list to the new one and requests a free
    /// notification from the new list, so Notification can drop the reference if that list is freed
    /// first.
    /// </summary>
    internal void SetImages([In] TCustomImageList Value)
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

            this.Invalidate();
        }
    }

    /// <summary>
    /// A valid index selects that page; anything outside 0 to PageCount - 1, including -1,
    /// deactivates all pages.
    /// </summary>
    internal void SetActivePageIndex([In] int Value)
    {
        if (Value > -1 && Value < PageCount)
            ActivePage = this[Value];
        else
            ActivePage = null;
    }

    internal void ClearInsertionMarks()
    {
        ResetIndex(this, ref FInsertAboveIndex);
        ResetIndex(this, ref FInsertBelowIndex);
    }

    /// <summary>
    /// Reorders FPages and then lets Resize recompute the active page's bounds, since its button
    /// may have moved; OnPageReorder receives the indexes as passed in.
    /// </summary>
    internal void MovePage([In] int FromIndex, [In] int ToIndex)
    {
        FPages.Move(FromIndex, ToIndex);
        Resize();
        this.Invalidate();
        if (FOnPageReorder != null)
            FOnPageReorder(this, FromIndex, ToIndex);
    }

    /// <summary>
    /// Slides the buttons between the old and new page while painting the new page into the area
    /// they uncover, for about 200 ticks of GetTickCount. When the control is not visible nothing
    /// happens here, and SetActivePage still completes the switch.
    /// </summary>
    internal void AnimatePageChange(TSelectionPage OldPage, TSelectionPage NewPage)
    {
        if (Visible)
        {
            // Paints the new button as selected right away through UpdateWindow, because
            // FActivePage still names the old page until SetActivePage finishes.
            FTransitionIndex = NewPage.PageIndex;
            InvalidateButton(ActivePageIndex);
            InvalidateButton(FTransitionIndex);
            Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
            FTransitionIndex = -1;
            uint now, endTime, startTime, region;
            int delta;
            double speedDone, speedLeft;
            int startPos, targetPos, currentPos;
            TRect scrollRect, clipRect;
            TSelectionPage nextPage;
            uint dc;
            bool goingDown = NewPage.PageIndex > OldPage.PageIndex;
            var bitmap = new TBitmap();
            try
            {
                // The new page is rendered into a bitmap of the control's height at its own Top
                // offset, so a brush made from it fills exposed pixels with the page content that
                // belongs there in client coordinates.
                bitmap.Height = Height;
                bitmap.Width = NewPage.Width;
                NewPage.PaintTo(bitmap.Canvas, 0, NewPage.Top);
                Canvas.Brush.Bitmap = bitmap;
                scrollRect = ClientRect;
                // Going down, the strip from below the old button to the new button's bottom edge
                // scrolls up. Going up, the strip from below the new button to above the next
                // visible button scrolls down.
                if (goingDown)
                {
                    var oldButton = GetButtonRect(OldPage.PageIndex);
                    scrollRect.Top = oldButton.Bottom + 1;
                    var newButton = GetButtonRect(NewPage.PageIndex);
                    scrollRect.Bottom = newButton.Bottom;
                }
                else
                {
                    var newButton = GetButtonRect(NewPage.PageIndex);
                    scrollRect.Top = newButton.Bottom + 1;
                    nextPage = this.FindNextPage(OldPage, true, true);
                    // When FindNextPage wraps around to an earlier page, no button follows the old
                    // one and the strip reaches the client bottom.
                    if (nextPage.PageIndex > OldPage.PageIndex)
                    {
                        var nextButton = GetButtonRect(nextPage.PageIndex);
                        scrollRect.Bottom = nextButton.Top - 1;
                    }
                }

                Elrevia.Vcl.Types.Unit.IntersectRect(out clipRect, ClientRect, scrollRect);
                // Draws directly to a DC clipped like the parent instead of going through Paint,
                // so ScrollDC can move the pixels already on screen.
                dc = Elrevia.Vcl.Windows.Unit.GetDCEx(Handle, 0, DCX_PARENTCLIP);
                try
                {
                    startTime = Elrevia.Vcl.Windows.Unit.GetTickCount();
                    endTime = startTime + 200;
                    // delta is the number of pixels moved per step: negative going down, positive
                    // going up. startPos is where the moving edge begins, and targetPos is the
                    // page edge it should reach.
                    if (goingDown)
                    {
                        delta = -1;
                        startPos = scrollRect.Bottom;
                        targetPos = NewPage.Top;
                    }
                    else
                    {
                        delta = 1;
                        startPos = scrollRect.Top;
                        targetPos = NewPage.Top + NewPage.Height;
                    }

                    now = startTime;
                    if (now < endTime)
                    {
                        do
                        {
                            // Each step scrolls the strip by delta, fills the uncovered region
                            // with the page brush and then moves the tracked edge by the same
                            // amount.
                            region = Elrevia.Vcl.Windows.Unit.CreateRectRgn(scrollRect.Left, scrollRect.Top, scrollRect.Right, scrollRect.Bottom);
                            Elrevia.Vcl.Windows.Unit.ScrollDC(dc, 0, delta, ref scrollRect, ref clipRect, region, IntPtr.Zero);
                            Elrevia.Vcl.Windows.Unit.FillRgn(dc, region, Canvas.Brush.Handle);
                            Elrevia.Vcl.Windows.Unit.DeleteObject(region);
                            if (goingDown)
                            {
                                scrollRect.Bottom = scrollRect.Bottom + delta;
                                currentPos = scrollRect.Bottom;
                            }
                            else
                            {
                                scrollRect.Top = scrollRect.Top + delta;
                                currentPos = scrollRect.Top;
                            }

                            // Busy-waits for a tick value other than startTime and endTime, so
                            // neither speed below divides by zero.
                            do
                            {
                                now = Elrevia.Vcl.Windows.Unit.GetTickCount();
                            } while (now == startTime || now == endTime);
                            // Compares the speed still needed with the speed achieved so far to
                            // choose the next step. Example going up: 1 pixel moved in 10 ticks
                            // gives 0.1, and 50 pixels left in 190 ticks gives about 0.263, so
                            // delta becomes Round(2.63) = 3.
                            speedDone = (double)(currentPos - startPos) / (double)(now - startTime);
                            speedLeft = (double)(targetPos - currentPos) / (double)(endTime - now);
                            // With no distance covered the ratio is undefined, so the step is set
                            // to 0.
                            if (speedDone == 0f)
                            {
                                delta = 0;
                            }
                            else
                            {
                                delta = (int)Elrevia.Delphi.Units.System.Round(speedLeft / speedDone);
                            }

                            // Both speeds share a sign in either direction, so the ratio is
                            // positive; going down needs a negative step again.
                            if (goingDown)
                            {
                                delta = delta * -1;
                            }
                        } while (now < endTime);
                    }
                }
                finally
                {
                    // The DC is released even if drawing throws.
                    Elrevia.Vcl.Windows.Unit.ReleaseDC(Handle, dc);
                }
            }
            finally
            {
                // The bitmap is freed and the brush's reference to it cleared on every exit from
                // the animation.
                bitmap.Free();
                Canvas.Brush.Bitmap = null;
            }
        }

    }

    /// <summary>
    /// Gives Page the area below its own button and above the next visible button, laying out the
    /// buttons as if Page were active. That lets SetActivePage size the incoming page before
    /// FActivePage changes. Example with client height 200, item height 24 and visible pages 0, 1
    /// and 2, where Page is 1: its button ends at 48, so top = 49; the next button then starts at
    /// 176, giving height 176 - 49 = 127.
    /// </summary>
    internal void UpdatePageBounds([In] TSelectionPage Page)
    {
        if (Page != null)
        {
            int index, last, top, height, left, width;
            var rect = ClientRect;
            rect.Bottom = rect.Top + FItemHeight;
            top = 0;
            height = 0;
            int first = 0;
            last = PageCount - 1;
            index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    if (this[index].PageVisible)
                    {
                        if (index == Page.PageIndex)
                        {
                            top = rect.Bottom + 1;
                            // A provisional height down to the client bottom, kept when no visible
                            // page follows Page.
                            height = ClientHeight - top;
                        }
                        else if (index > Page.PageIndex)
                        {
                            height = rect.Top - top;
                            break;
                        }

                        this.NextButtonRect(index, ref rect, Page);
                    }

                    index++;
                } while (index != last);
            }

            // Pages always span the full client width.
            left = ClientRect.Left;
            width = ClientWidth;
            Page.SetBounds(left, top, width, height);
        }

    }

    /// <summary>
    /// Ctrl+Tab moves to the next visible page and Ctrl+Shift+Tab to the previous one, but only
    /// while this control or a window inside it has focus. GetKeyState is negative while a key is
    /// held down. Setting Result to 1 marks the key as handled and skips the inherited handler.
    /// </summary>
    [MessageMethod(CM_DIALOGKEY)]
    public virtual void CMDialogKey(ref TWMKey Message)
    {
        if (Focused() || (bool)Elrevia.Vcl.Windows.Unit.IsChild(Handle, Elrevia.Vcl.Windows.Unit.GetFocus()))
            if (Message.CharCode == VK_TAB && Elrevia.Vcl.Windows.Unit.GetKeyState(VK_CONTROL) < 0)
            {
                ActivePage =
                     this.FindNextPage(ActivePage,
                              Elrevia.Vcl.Windows.Unit.GetKeyState(VK_SHIFT) >=
                              0, true);
                Message.Result = 1;
                return;
            }

        base.CMDialogKey(ref Message);
    }

    /// <summary>
    /// Result starts at 1, which suppresses the hint, and becomes 0 only when the pointer is over a
    /// button. The hint text is the page's Hint, or its Caption when Hint is empty. CursorRect is
    /// limited to that button, so moving onto another button ends this hint.
    /// </summary>
    [MessageMethod(CM_HINTSHOW)]
    public virtual void CMHintShow(ref TCMHintInfo Message)
    {
        Message.Result = 1;
        if (object.Equals(Message.HintInfo.HintControl, this))
        {
            int index;
            THintInfo hintInfo;
            var cursorInfo = Message.HintInfo;
            int cursorX = cursorInfo.CursorPos.X;
            var cursorInfoY = Message.HintInfo;
            index = IndexOfButtonAt(cursorX, cursorInfoY.CursorPos.Y);
            if (index >= 0 && index < FPages.Count)
            {
                hintInfo = Message.HintInfo;
                if (Elrevia.Delphi.Units.System.CompareStr(this[index].Hint, "") != 0)
                    hintInfo.HintStr = this[index].Hint;
                else
                    hintInfo.HintStr = this[index].Caption;
                hintInfo.CursorRect = GetButtonRect(index);
                Message.HintInfo = hintInfo;
                Message.Result = 0;
            }
        }

    }

    /// <summary>
    /// Arrives once after MouseMove has armed TrackMouseEvent. Clearing FMouseInControl lets the
    /// next MouseMove arm tracking again. The hot button loses its highlight and OnHotButton
    /// reports -1 before OnMouseLeave fires.
    /// </summary>
    [MessageMethod(WM_MOUSELEAVE)]
    public virtual void WMMouseleave(ref TMessage Message)
    {
        FMouseInControl = false;
        if (FHotIndex != -1)
        {
            InvalidateButton(FHotIndex);
            FHotIndex = -1;
            DoHotButton();
        }

        DoMouseLeave();
    }

    /// <summary>
    /// DrawPageButton shades the active button according to Focused, so a change of focus repaints
    /// it.
    /// </summary>
    [MessageMethod(WM_SETFOCUS)]
    public virtual void WMSetFocus(ref TWMSetFocus Message)
    {
        base.WMSetFocus(ref Message);
        InvalidateButton(ActivePageIndex);
    }

    [MessageMethod(WM_KILLFOCUS)]
    public virtual void WMKillFocus(ref TWMKillFocus Message)
    {
        InvalidateButton(ActivePageIndex);
        base.WMKillFocus(ref Message);
    }

    /// <summary>
    /// Records the pressed button for the pressed look. When reordering is allowed, it also stores
    /// that button and the press point as a possible drag start. FDragStarted is reset for the new
    /// press.
    /// </summary>
    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
        base.MouseDown(Button, Shift, X, Y);
        if (Button == TMouseButton.mbLeft)
        {
            FDragStarted = false;
            FDownIndex = IndexOfButtonAt(X, Y);
            if (FDownIndex != -1)
                InvalidateButton(FDownIndex);
            if (FAllowReorder)
            {
                FDragIndex = FDownIndex;
                FDragPoint = Elrevia.Vcl.Types.Unit.Point(X, Y);
            }
        }

    }

    /// <summary>
    /// Once the pointer is DragThreshold pixels or more from FDragPoint on either axis while a drag
    /// index is set, the press turns into a drag. The pressed state is dropped, the hot highlight
    /// is removed and repainted at once, and BeginDrag starts immediately. Otherwise the method
    /// does hot tracking.
    /// </summary>
    protected internal override unsafe void MouseMove(TShiftState Shift, int X, int Y)
    {
        base.MouseMove(Shift, X, Y);
        int index, threshold, oldIndex;
        if (FAllowReorder && FDragIndex != -1)
        {
            threshold = Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold;
            if (Math.Abs(FDragPoint.X - X) >= threshold || Math.Abs(FDragPoint.Y - Y) >= threshold)
            {
                // FDragPoint now holds the point where the threshold was crossed, and DoStartDrag
                // derives the hotspot from it.
                FDragPoint.X = X;
                FDragPoint.Y = Y;
                FDownIndex = -1;
                if (FHotIndex != -1)
                {
                    oldIndex = FHotIndex;
                    FHotIndex = -1;
                    InvalidateButton(oldIndex);
                    Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
                    DoHotButton();
                }

                FDragStarted = true;
                BeginDrag(true, -1);
                return;
            }
        }

        // Repaints the old and new hot buttons and notifies OnHotButton; InvalidateButton skips -1
        // on either side.
        index = IndexOfButtonAt(X, Y);
        if (index != FHotIndex)
        {
            oldIndex = FHotIndex;
            FHotIndex = index;
            InvalidateButton(oldIndex);
            InvalidateButton(FHotIndex);
            DoHotButton();
        }

        // Asks Windows for a single WM_MOUSELEAVE; FMouseInControl keeps this from being repeated
        // on every move.
        if (!FMouseInControl)
        {
            FMouseInControl = true;
            tagTRACKMOUSEEVENT trackEvent;
            trackEvent.cbSize = (uint)sizeof(tagTRACKMOUSEEVENT);
            trackEvent.dwFlags = TME_LEAVE;
            trackEvent.hwndTrack = Handle;
            trackEvent.dwHoverTime = 0;
            Elrevia.Vcl.Windows.Unit.TrackMouseEvent(ref trackEvent);
        }
    }

    /// <summary>
    /// A left click activates a page only when no drag began and the pointer is released over the
    /// same button it was pressed on. Releasing anywhere else just drops the pressed state.
    /// FDragIndex is cleared on a click because no drag follows.
    /// </summary>
    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
        int index;
        base.MouseUp(Button, Shift, X, Y);
        if (Button == TMouseButton.mbLeft)
        {
            index = FDownIndex;
            FDownIndex = -1;
            if (!FDragStarted && index != -1 && IndexOfButtonAt(X, Y) == index)
            {
                InvalidateButton(index);
                FDragIndex = -1;
                ActivePageIndex = index;
            }

            FDragStarted = false;
        }

    }

    /// <summary>
    /// WS_CLIPCHILDREN keeps button painting out of child windows such as the active page, and
    /// WS_CLIPSIBLINGS excludes overlapping sibling windows.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
        base.CreateParams(ref Params);
        Params.Style = Params.Style | WS_CLIPCHILDREN |
                       WS_CLIPSIBLINGS;
    }

    /// <summary>
    /// Passes the current FHotIndex, which is -1 when no button is hot.
    /// </summary>
    protected internal virtual void DoHotButton()
    {
        if (FOnHotButton != null)
            FOnHotButton(this, FHotIndex);
    }

    /// <summary>
    /// Draws each visible button from top to bottom, with NextButtonRect supplying the positions.
    /// The selected index is the transition index during an animation, otherwise the active page.
    /// With neither, FPages.Count is used, which matches no button.
    /// </summary>
    protected internal override void Paint()
    {
        int index, last;
        TSelectionDrawState state;
        int selectedIndex;
        if (FActivePage != null && FTransitionIndex == -1)
            selectedIndex = FActivePage.PageIndex;
        else if (FTransitionIndex != -1)
            selectedIndex = FTransitionIndex;
        else
            selectedIndex = FPages.Count;
        var rect = ClientRect;
        rect.Bottom = rect.Top + FItemHeight;
        int first = 0;
        last = FPages.Count - 1;
        index = first;
        if (last >= index)
        {
            last++;
            do
            {
                if (this[index].PageVisible)
                {
                    if (index == selectedIndex)
                        state = TSelectionDrawState.sdsSelected;
                    else
                        state = 0;
                    // The pressed look appears only while the pressed button is also hot, so
                    // moving the pointer off a pressed button lifts it.
                    if (index == FHotIndex)
                    {
                        state |= TSelectionDrawState.sdsHot;
                        if (index == FDownIndex)
                            state |= TSelectionDrawState.sdsDown;
                    }

                    // DragOver sets the two marks one index apart, so a button carries at most one
                    // of them.
                    if (index == FInsertAboveIndex)
                        state |= TSelectionDrawState.sdsInsertAbove;
                    else if (index == FInsertBelowIndex)
                        state |= TSelectionDrawState.sdsInsertBelow;
                    DrawPageButton(Canvas, this[index], rect, state);
                    this.NextButtonRect(index, ref rect, null);
                }

                index++;
            } while (index != last);
        }
    }

    /// <summary>
    /// Accepts only null or a page owned by this control; selecting the page that is already active
    /// does nothing.
    /// </summary>
    protected internal void SetActivePage(TSelectionPage Page)
    {
        if (Page == null || object.Equals(Page.SelectionControl, this))
            if (!object.Equals(FActivePage, Page))
            {
                var form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
                // If focus is inside the outgoing page, focus is first moved to the page itself.
                // If the form does not accept that change, the switch is abandoned and the old
                // page stays active.
                if (form != null && FActivePage != null && FActivePage.ContainsControl(form.ActiveControl))
                {
                    form.ActiveControl = FActivePage;
                    if (!object.Equals(form.ActiveControl, FActivePage))
                    {
                        return;
                    }
                }

                // Sizes the new page before the animation, which paints it into a bitmap at its
                // final bounds.
                if (Page != null)
                    UpdatePageBounds(Page);
                // The old page is hidden only after the animation, which scrolls pixels that are
                // still on screen.
                if (FActivePage != null)
                {
                    if (Page != null)
                        this.AnimatePageChange(FActivePage, Page);
                    FActivePage.Visible = false;
                    InvalidateButton(FActivePage.PageIndex);
                }

                FActivePage = Page;
                if (FActivePage != null)
                {
                    // BringToFront puts the shown page above the other children. Focus then goes
                    // to the page's first control when the page can take focus, and otherwise to
                    // this control.
                    FActivePage.BringToFront();
                    FActivePage.Visible = true;
                    if (form != null && FActivePage.CanFocus())
                    {
                        form.ActiveControl = FActivePage;
                        FActivePage.SelectFirst();
                    }
                    else if (form != null)
                        form.ActiveControl = this;
                }

                // Repaints every button for the new selection, then raises OnPageChange.
                this.Invalidate();
                DoPageChange();
            }
    }

    /// <summary>
    /// FreeNotification in SetImages makes this arrive when the image list is freed. Any
    /// notification about the current list clears it through the Images setter, which also
    /// unregisters the change link.
    /// </summary>
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
        base.Notification(AComponent, Operation);
        if (object.Equals(AComponent, Images))
            Images = null;
    }

    /// <summary>
    /// A custom OnDrawButton handler replaces all default drawing, but only outside design time.
    /// The default shades the button from one base colour with GetShadowColor: selected or pressed
    /// buttons are darker, more so while focused, and other buttons are lighter. A hot button that
    /// is not pressed also gets a darker frame.
    /// </summary>
    protected internal virtual void DrawPageButton(TCanvas Canvas, TSelectionPage Page, TRect Rect, TSelectionDrawState State)
    {
        if (FOnDrawButton != null && ((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0)
            FOnDrawButton(this, Canvas, Page, Rect, State);
        else
        {
            // Insets the rectangle by 2 pixels horizontally and 1 vertically, leaving gaps between
            // adjacent buttons.
            Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, -2, -1);
            TColor color;
            if ((State & TSelectionDrawState.sdsSelected) != 0 || (State & TSelectionDrawState.sdsDown) != 0)
            {
                Canvas.Font.Color = (TColor)(-16777198);
                if (Focused())
                    color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor((TColor)(-16777201), -25);
                else
                    color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor((TColor)(-16777201), -10);
            }
            else
            {
                Canvas.Font.Color = (TColor)(-16777198);
                color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor((TColor)(-16777201), 10);
            }

            Canvas.Brush.Color = color;
            Canvas.FillRect(Rect);
            if ((State & TSelectionDrawState.sdsHot) != 0 && (State & TSelectionDrawState.sdsDown) == 0)
            {
                Canvas.Brush.Color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(color, -50);
                Canvas.FrameRect(Rect);
                Canvas.Brush.Color = color;
            }

            int textTop;
            int textLeft = Rect.Left + 4;
            int rectHeight = Rect.Bottom - Rect.Top;
            // Centres the text vertically by the height of a sample string. Example: a 24-pixel
            // slot inset to 22 with a text height of 16 gives textTop = Top + 3. Tall fonts are
            // clamped to the top edge.
            textTop = Rect.Top + (rectHeight - Canvas.TextHeight("Wg")) / 2;
            if (textTop < Rect.Top)
                textTop = Rect.Top;
            // A pressed button shifts its content one pixel right and down.
            if ((State & TSelectionDrawState.sdsDown) != 0)
            {
                textTop++;
                textLeft++;
            }

            // An image is drawn only for an index inside the list, 2 pixels left of the text
            // start, and it pushes the caption right by its width plus 2. It is drawn enabled
            // unless sdsDisabled is set.
            if (FImages != null && Page.ImageIndex > -1 && Page.ImageIndex < FImages.Count)
            {
                int imageTop = Rect.Top + (rectHeight - FImages.Height) / 2;
                if (imageTop < Rect.Top)
                    imageTop = Rect.Top;
                if ((State & TSelectionDrawState.sdsDown) != 0)
                    imageTop++;
                FImages.Draw(Canvas, textLeft - 2, imageTop, Page.ImageIndex, !((State & TSelectionDrawState.sdsDisabled) != 0));
                textLeft += FImages.Width + 2;
            }

            // An insertion mark is a 2-pixel bar straddling the top or bottom edge of the inset
            // rectangle, in a much darker shade of the background.
            if ((State & (TSelectionDrawState.sdsInsertAbove | TSelectionDrawState.sdsInsertBelow)) != 0)
            {
                Canvas.Brush.Color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(color, -75);
                var markRect = Rect;
                if ((State & TSelectionDrawState.sdsInsertAbove) != 0)
                {
                    markRect.Top = markRect.Top - 1;
                    markRect.Bottom = markRect.Top + 2;
                }
                else
                {
                    markRect.Bottom = markRect.Bottom + 1;
                    markRect.Top = markRect.Bottom - 2;
                }

                Canvas.FillRect(markRect);
                Canvas.Brush.Color = color;
            }

            // The caption is drawn over the brush colour restored above.
            Canvas.TextOut(textLeft, textTop, Page.Caption);
        }

    }

    /// <summary>
    /// Showing one of this control's own pages makes it active before the inherited handling runs.
    /// </summary>
    protected internal override void ShowControl(TControl AControl)
    {
        if (AControl is TSelectionPage && object.Equals((AControl as TSelectionPage).SelectionControl, this))
            SetActivePage(AControl as TSelectionPage);
        base.ShowControl(AControl);
    }

    /// <summary>
    /// A size change moves the bottom buttons and the page area, so the active page is laid out
    /// again.
    /// </summary>
    protected internal override void Resize()
    {
        base.Resize();
        this.UpdateActivePageBounds();
    }

    /// <summary>
    /// When no drag object was supplied, this builds the drag image. The dragged button is drawn
    /// into a bitmap of its own size with sdsDragged, plus sdsSelected for the active page, and
    /// that bitmap becomes the only image in FDragImages.
    /// </summary>
    protected internal override void DoStartDrag(ref TDragObject DragObject)
    {
        base.DoStartDrag(ref DragObject);
        if (DragObject == null)
        {
            var bitmap = new TBitmap();
            try
            {
                TSelectionDrawState state;
                var buttonRect = GetButtonRect(FDragIndex);
                bitmap.Width = buttonRect.Right - buttonRect.Left;
                bitmap.Height = buttonRect.Bottom - buttonRect.Top;
                state = TSelectionDrawState.sdsDragged;
                if (ActivePageIndex == FDragIndex)
                    state |= TSelectionDrawState.sdsSelected;
                DrawPageButton(bitmap.Canvas, this[FDragIndex], Elrevia.Vcl.Types.Unit.Rect(0, 0, bitmap.Width, bitmap.Height), state);
                FDragImages.Clear();
                FDragImages.Width = bitmap.Width;
                FDragImages.Height = bitmap.Height;
                FDragImages.Add(bitmap, null);
                // FDragPoint is where the threshold was crossed, so subtracting DragThreshold on
                // each axis moves the hotspot back toward the press point relative to the button.
                // Example: a threshold of 4, a crossing at (30, 60) and a button starting at (0,
                // 48) give a hotspot of (26, 8).
                FDragImages.DragHotspot = TPoint.Create(FDragPoint.X - buttonRect.Left - Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold, FDragPoint.Y - buttonRect.Top - Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold);
            }
            finally
            {
                bitmap.Free();
            }
        }

    }

    protected internal virtual void DoMouseLeave()
    {
        if (FOnMouseLeave != null)
            FOnMouseLeave(this);
    }

    /// <summary>
    /// Handles only drags of this control's own buttons while reordering is allowed; other sources
    /// go to the inherited handler. A slot equal to the dragged index, or one past it, would leave
    /// the order unchanged and is refused. Example: when dragging button 2, slots 2 and 3 are
    /// refused.
    /// </summary>
    protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
    {
        if (object.Equals(Source, this) && FAllowReorder)
        {
            int targetIndex = TargetIndexAt(X, Y);
            Accept = targetIndex != FDragIndex && targetIndex != FDragIndex + 1;
            if (Accept)
            {
                // Marks are redrawn only when the slot changes; the drag image is hidden around
                // the synchronous repaint and shown again afterwards.
                if (FInsertAboveIndex != targetIndex)
                {
                    FDragImages.HideDragImage();
                    ClearInsertionMarks();
                    FInsertAboveIndex = targetIndex;
                    FInsertBelowIndex = targetIndex - 1;
                    InvalidateButton(FInsertAboveIndex);
                    InvalidateButton(FInsertBelowIndex);
                    Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
                    FDragImages.ShowDragImage();
                }
            }
            else
            {
                FDragImages.HideDragImage();
                ClearInsertionMarks();
                Elrevia.Vcl.Windows.Unit.UpdateWindow(Handle);
                FDragImages.ShowDragImage();
            }
        }
        else
            base.DragOver(Source, X, Y, State, ref Accept);
    }

    /// <summary>
    /// Converts a point into a drop slot. A point in the upper half of a button gives that button's
    /// index, and one in the lower half gives the next index. Example: a button spanning 24 to 48
    /// has its middle at 36, so Y = 40 gives index + 1. Points not on a button give -1.
    /// </summary>
    protected internal int TargetIndexAt([In] int X, [In] int Y)
    {
        int index = IndexOfButtonAt(X, Y);
        if (index != -1)
        {
            var buttonRect = GetButtonRect(index);
            if (Y > buttonRect.Top + (buttonRect.Bottom - buttonRect.Top) / 2)
                index++;
        }

        return index;
    }

    protected internal virtual void DoPageChange()
    {
        if (FOnPageChange != null)
            FOnPageChange(this);
    }

    /// <summary>
    /// Runs whether or not a drop happened, so the drag index and the marks are cleared in every
    /// case.
    /// </summary>
    protected internal override void DoEndDrag(object Target, int X, int Y)
    {
        base.DoEndDrag(Target, X, Y);
        FDragIndex = -1;
        ClearInsertionMarks();
    }

    /// <summary>
    /// Disposed_ guards against a second call. The drag image list, the list object FPages and the
    /// change link are freed and nulled before the inherited disposal runs.
    /// </summary>
    public override void Dispose()
    {
        if (!Disposed_)
        {
            object dragImages = FDragImages as object;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref dragImages);
            FDragImages = dragImages as TDragImageList;
            object pages = FPages as object;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref pages);
            FPages = pages as TList;
            object changeLink = FImageChangeLink as object;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref changeLink);
            FImageChangeLink = changeLink as TChangeLink;
            base.Dispose();
            Disposed_ = true;
        }
    }

    /// <summary>
    /// Sets the defaults: 24-pixel buttons, reordering on, double buffering, and -1 in every index
    /// field to mean none. csAcceptsControls lets pages be placed inside the control, and
    /// csDisplayDragImage allows the drag image over it. The change link is wired to
    /// ImageListChange before any image list is assigned.
    /// </summary>
    public TSelectionControl(Component AOwner) : base(AOwner)
    {
        Width = 125;
        Height = 200;
        TabStop = true;
        ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csDoubleClicks | TControlStyle.csDisplayDragImage;
        FPages = new();
        FImageChangeLink = new();
        FImageChangeLink.set_OnChange(new TNotifyEvent(this.ImageListChange));
        FItemHeight = 24;
        FHotIndex = -1;
        FDownIndex = -1;
        FInsertBelowIndex = -1;
        FInsertAboveIndex = -1;
        FDragIndex = -1;
        FTransitionIndex = -1;
        DoubleBuffered = true;
        FAllowReorder = true;
        FDragImages = new TDragImageList((Component)null);
    }

    /// <summary>
    /// Returns the index of the visible button containing the point, or -1 for points outside the
    /// control or not on any button. It steps with NextButtonRect the same way Paint does, so hit
    /// testing matches what is drawn.
    /// </summary>
    public int IndexOfButtonAt([In] int X, [In] int Y)
    {
        int index, last;
        int result = -1;
        if (X >= 0 && X < Width && Y >= 0 && Y < Height)
        {
            TRect rect;
            var point = Elrevia.Vcl.Types.Unit.Point(X, Y);
            rect = ClientRect;
            rect.Bottom = rect.Top + FItemHeight;
            int first = 0;
            last = FPages.Count - 1;
            index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    if (this[index].PageVisible)
                    {
                        if (Elrevia.Vcl.Types.Unit.PtInRect(rect, point))
                        {
                            return index;
                        }

                        this.NextButtonRect(index, ref rect, null);
                    }

                    index++;
                } while (index != last);
            }

            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Walks the layout until it reaches Index and returns the rectangle held at that point; the
    /// result is empty for an out-of-range index or a hidden page.
    /// </summary>
    public TRect GetButtonRect([In] int Index)
    {
        int index, last;
        TRect rect;
        if (Index >= 0 && Index < PageCount && this[Index].PageVisible)
        {
            rect = ClientRect;
            rect.Bottom = rect.Top + FItemHeight;
            int first = 0;
            last = FPages.Count - 1;
            index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    if (this[index].PageVisible)
                    {
                        if (index == Index)
                        {
                            break;
                        }

                        this.NextButtonRect(index, ref rect, null);
                    }

                    index++;
                } while (index != last);
            }
        }
        else
            rect = Elrevia.Vcl.Types.Unit.Rect(0, 0, 0, 0);
        return rect;
    }

    public override TDragImageList GetDragImages()
    {
        return FDragImages;
    }

    /// <summary>
    /// Taking a page out of its slot shifts later pages up by one, so a slot after the dragged
    /// index is decremented. Example: dragging page 1 to slot 3, between pages 2 and 3, moves it to
    /// index 2.
    /// </summary>
    public override void DragDrop(object Source, int X, int Y)
    {
        if (object.Equals(Source, this) && FAllowReorder)
        {
            ClearInsertionMarks();
            int targetIndex = TargetIndexAt(X, Y);
            if (targetIndex > FDragIndex)
                targetIndex--;
            // A drop that lands on no button gives -1 and leaves the order unchanged.
            if (targetIndex != -1)
                this.MovePage(FDragIndex, targetIndex);
            FDragIndex = -1;
        }
        else
            base.DragDrop(Source, X, Y);
    }

    /// <summary>
    /// This and the similar properties below republish the inherited property unchanged, adding
    /// designer attributes.
    /// </summary>
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TAlign Align
    {
        get
        {
            return base.Align;
        }

        set
        {
            base.Align = value;
        }
    }

    /// <summary>
    /// Reads -1 when no page is active; setting an out-of-range value deactivates all pages.
    /// </summary>
    [BrowsableAttribute(false)]
    public int ActivePageIndex
    {
        get
        {
            return GetActivePageIndex();
        }

        [param: In]
        set
        {
            SetActivePageIndex(value);
        }
    }

    [Browsable(true)]
    public TSelectionPage ActivePage
    {
        get
        {
            return FActivePage;
        }

        set
        {
            SetActivePage(value);
        }
    }

    /// <summary>
    /// Checked by MouseDown, MouseMove, DragOver and DragDrop.
    /// </summary>
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public bool AllowReorder
    {
        get
        {
            return FAllowReorder;
        }

        set
        {
            FAllowReorder = value;
        }
    }

    [BrowsableAttribute(false)]
    public int PageCount
    {
        get
        {
            return GetPageCount();
        }
    }

    /// <summary>
    /// Exposed under the indexer name Pages; index order is button order.
    /// </summary>
    [IndexerName("Pages")]
    [BrowsableAttribute(false)]
    public TSelectionPage this[int Index]
    {
        get
        {
            return GetPage(Index);
        }
    }

    [DefaultValue((short)15)]
    [Browsable(true)]
    public new TBevelEdges BevelEdges
    {
        get
        {
            return base.BevelEdges;
        }

        [param: In]
        set
        {
            base.BevelEdges = value;
        }
    }

    [DefaultValue((short)2)]
    [Browsable(true)]
    public new TBevelCut BevelInner
    {
        get
        {
            return base.BevelInner;
        }

        [param: In]
        set
        {
            base.BevelInner = value;
        }
    }

    [DefaultValue((short)1)]
    [Browsable(true)]
    public new TBevelCut BevelOuter
    {
        get
        {
            return base.BevelOuter;
        }

        [param: In]
        set
        {
            base.BevelOuter = value;
        }
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TBevelKind BevelKind
    {
        get
        {
            return base.BevelKind;
        }

        [param: In]
        set
        {
            base.BevelKind = value;
        }
    }

    [DefaultValue(1)]
    [Browsable(true)]
    public new TBevelWidth BevelWidth
    {
        get
        {
            return base.BevelWidth;
        }

        [param: In]
        set
        {
            base.BevelWidth = value;
        }
    }

    [DefaultValue(0)]
    [Browsable(true)]
    public new TBorderWidth BorderWidth
    {
        get
        {
            return base.BorderWidth;
        }

        set
        {
            base.BorderWidth = value;
        }
    }

    /// <summary>
    /// Accessor pairs such as get_Color and set_Color pass straight through to the inherited
    /// members.
    /// </summary>
    public TColor get_Color()
    {
        return base.Color;
    }

    public void set_Color(TColor Value)
    {
        base.Color = Value;
    }

    public new bool stored_Color()
    {
        return base.stored_Color();
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool DockSite
    {
        get
        {
            return base.DockSite;
        }

        set
        {
            base.DockSite = value;
        }
    }

    [DefaultValue((short)(-12))]
    [Browsable(true)]
    public new TCursor DragCursor
    {
        get
        {
            return base.DragCursor;
        }

        set
        {
            base.DragCursor = value;
        }
    }

    [Browsable(true)]
    public TCustomImageList Images
    {
        get
        {
            return FImages;
        }

        [param: In]
        set
        {
            this.SetImages(value);
        }
    }

    [DefaultValue(24)]
    [Browsable(true)]
    public int ItemHeight
    {
        get
        {
            return FItemHeight;
        }

        [param: In]
        set
        {
            SetItemHeight(value);
        }
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool ParentBackground
    {
        get
        {
            return base.ParentBackground;
        }

        set
        {
            base.ParentBackground = value;
        }
    }

    [Browsable(true)]
    public new TPopupMenu PopupMenu
    {
        get
        {
            return base.PopupMenu;
        }

        set
        {
            base.PopupMenu = value;
        }
    }

    public bool get_ShowHint()
    {
        return base.ShowHint;
    }

    public void set_ShowHint(bool Value)
    {
        base.ShowHint = Value;
    }

    public new bool stored_ShowHint()
    {
        return base.stored_ShowHint();
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new TTabOrder TabOrder
    {
        get
        {
            return base.TabOrder;
        }

        set
        {
            base.TabOrder = value;
        }
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool TabStop
    {
        get
        {
            return base.TabStop;
        }

        set
        {
            base.TabStop = value;
        }
    }

    public bool get_Visible()
    {
        return base.Visible;
    }

    public void set_Visible(bool Value)
    {
        base.Visible = Value;
    }

    public new bool stored_Visible()
    {
        return base.stored_Visible();
    }

    /// <summary>
    /// Inherited events are forwarded with += and -= to the base event.
    /// MethodImplOptions.Synchronized makes each accessor lock on the instance for the duration of
    /// the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDockDropEvent get_OnDockDrop()
    {
        return base.OnDockDrop;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDockDrop(TDockDropEvent Value)
    {
        base.OnDockDrop = Value;
    }

    public new event TDockDropEvent OnDockDrop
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
    public new TDockOverEvent get_OnDockOver()
    {
        return base.OnDockOver;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDockOver(TDockOverEvent Value)
    {
        base.OnDockOver = Value;
    }

    public new event TDockOverEvent OnDockOver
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
    public new TDragDropEvent get_OnDragDrop()
    {
        return base.get_OnDragDrop();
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
        return base.get_OnDragOver();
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
    public TSelectionButtonDrawEvent get_OnDrawButton()
    {
        return FOnDrawButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawButton(TSelectionButtonDrawEvent Value)
    {
        FOnDrawButton = Value;
    }

    /// <summary>
    /// A single-handler event: add replaces any existing handler, and remove clears it only when
    /// given the same delegate instance.
    /// </summary>
    public event TSelectionButtonDrawEvent OnDrawButton
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnDrawButton(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (object.ReferenceEquals(get_OnDrawButton(), value))
                set_OnDrawButton(null);
        }

    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSelectionEvent get_OnHotButton()
    {
        return FOnHotButton;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHotButton(TSelectionEvent Value)
    {
        FOnHotButton = Value;
    }

    /// <summary>
    /// Handlers receive FHotIndex, which is -1 once the pointer is off all buttons.
    /// </summary>
    public event TSelectionEvent OnHotButton
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnHotButton(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (object.ReferenceEquals(get_OnHotButton(), value))
                set_OnHotButton(null);
        }

    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSelectionReorderedEvent get_OnPageReorder()
    {
        return FOnPageReorder;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnPageReorder(TSelectionReorderedEvent Value)
    {
        FOnPageReorder = Value;
    }

    /// <summary>
    /// Raised by MovePage after the list has been reordered, with the source and destination
    /// indexes.
    /// </summary>
    public event TSelectionReorderedEvent OnPageReorder
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnPageReorder(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (object.ReferenceEquals(get_OnPageReorder(), value))
                set_OnPageReorder(null);
        }

    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnPageChange()
    {
        return FOnPageChange;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnPageChange(TNotifyEvent Value)
    {
        FOnPageChange = Value;
    }

    /// <summary>
    /// Raised at the end of every effective SetActivePage, including switches caused by inserting
    /// or removing pages.
    /// </summary>
    public event TNotifyEvent OnPageChange
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnPageChange(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (object.ReferenceEquals(get_OnPageChange(), value))
                set_OnPageChange(null);
        }

    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseDown()
    {
        return base.get_OnMouseDown();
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
    /// Raised from WMMouseleave after the hot state has been cleared.
    /// </summary>
    public event TNotifyEvent OnMouseLeave
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnMouseLeave(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (object.ReferenceEquals(get_OnMouseLeave(), value))
                set_OnMouseLeave(null);
        }

    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseMoveEvent get_OnMouseMove()
    {
        return base.get_OnMouseMove();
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
        return base.get_OnMouseUp();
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
    public new TMouseWheelEvent get_OnMouseWheel()
    {
        return base.OnMouseWheel;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseWheel(TMouseWheelEvent Value)
    {
        base.OnMouseWheel = Value;
    }

    public new event TMouseWheelEvent OnMouseWheel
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
    public new TMouseWheelUpDownEvent get_OnMouseWheelDown()
    {
        return base.OnMouseWheelDown;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
    {
        base.OnMouseWheelDown = Value;
    }

    public new event TMouseWheelUpDownEvent OnMouseWheelDown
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
    public new TMouseWheelUpDownEvent get_OnMouseWheelUp()
    {
        return base.OnMouseWheelUp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
    {
        base.OnMouseWheelUp = Value;
    }

    /// <summary>
    /// The last of the forwarded wheel events; as with the others, handler storage stays in the
    /// base class.
    /// </summary>
    public new event TMouseWheelUpDownEvent OnMouseWheelUp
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

}
