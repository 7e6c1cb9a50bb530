/*
 * Provides button-style controls for action bars, plus a combo box list that hands its drag work
 * to an owning control. The base button runs a small state machine: a left-button MouseDown on an
 * enabled button sets FDragging, MouseMove recomputes FState from whether the pointer is inside,
 * and MouseUp ends the drag, may toggle FDown and fires Click only for an inside release. Flat
 * buttons also track hovering through mouse enter/leave messages and UpdateTracking. The drop-down
 * variant keeps a 9-pixel strip on the right edge; a click there opens a popup menu for the same
 * action client instead of running the normal click.
 */
namespace Elrevia.Vcl.ActnCtrls;

using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// A pressed state drawn through FState and a toggled state kept in FDown; FState holds bsUp,
/// bsDown or bsExclusive as the mouse and SetDown drive it.
/// </summary>
public class TCustomButtonControl : TCustomActionControl
{
    /// <summary>
    /// When false, SetDown cannot raise a button that is already down; it can still press one that
    /// is up.
    /// </summary>
    internal bool FAllowAllUp;
    /// <summary>
    /// Can only become true while IsGrouped holds, because SetDown forces ungrouped requests to
    /// false.
    /// </summary>
    internal bool FDown;
    /// <summary>
    /// Set by a left-button press on an enabled button and cleared by MouseUp or by a flat-button
    /// mouse leave; MouseMove recomputes FState only while it is set.
    /// </summary>
    internal bool FDragging;
    /// <summary>
    /// Hover flag, changed only for flat buttons; SetSelected and mouse leave clear it.
    /// </summary>
    internal bool FMouseInControl;
    internal TMouseButton FTrackButton;
    protected internal bool FFlat;
    protected internal TButtonState FState;

    /// <summary>
    /// Example: on a grouped button that is down with FAllowAllUp false, SetDown(false) changes
    /// nothing; with FAllowAllUp true it sets FState to bsUp and repaints.
    /// </summary>
    internal void SetDown(bool Value)
    {
        if (!this.IsGrouped())
        {
            Value = false;
        }

        if (Value != this.FDown)
        {
            if (!this.FDown || this.FAllowAllUp)
            {
                this.FDown = Value;
                if (Value)
                {
                    // Invalidates only when leaving bsUp; a move from bsDown to bsExclusive gets
                    // no extra invalidate here.
                    if (this.FState == TButtonState.bsUp)
                    {
                        this.Invalidate();
                    }

                    this.FState = TButtonState.bsExclusive;
                }
                else
                {
                    this.FState = TButtonState.bsUp;
                    this.Repaint();
                }
            }
        }
    }

    internal void SetAllowAllUp(bool Value)
    {
        if (FAllowAllUp != Value)
        {
            FAllowAllUp = Value;
        }
    }

    /// <summary>
    /// Recomputes hover by asking which control lies under the screen cursor. Skipped while
    /// destroying, for non-flat buttons and for disabled ones.
    /// </summary>
    internal void UpdateTracking()
    {
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 && this.FFlat && base.Enabled)
        {
            TPoint P;
            Elrevia.Vcl.Windows.Unit.GetCursorPos(out P);
            FMouseInControl = Elrevia.Vcl.Controls.Unit.FindDragTarget(P, true) == this;
            this.Invalidate();
        }
    }

    internal void SetFlat([In] bool Value)
    {
        if (this.FFlat != Value)
        {
            this.FFlat = Value;
            this.Invalidate();
        }
    }

    internal void SetState([In] TButtonState Value)
    {
        if (this.FState != Value)
        {
            this.FState = Value;
            this.Invalidate();
        }
    }

    protected internal override void DrawBackground(ref TRect PaintRect)
    {
        // A checked button that is not hovered gets a pattern brush mixing its color with a
        // highlight of that color.
        if (this.IsChecked() && !this.MouseInControl)
        {
            base.Canvas.Brush.Bitmap = Elrevia.Vcl.Graphics.Unit.AllocPatternBitmap(base.Canvas.Brush.Color, Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(base.Canvas.Brush.Color, 19));
        }

        base.DrawBackground(ref PaintRect);
    }

    /// <summary>
    /// Empty hook; Paint calls it with the pressed flag so descendants can draw borders.
    /// </summary>
    protected internal virtual void DrawFrame(TRect ARect, bool Down)
    {
    }

    protected internal override bool GetShowShortCut()
    {
        return false;
    }

    protected override void Loaded()
    {
        base.Loaded();
        // Reapplies the assigned action once streaming is done, passing true as the second
        // argument.
        if (base.Action != null)
        {
            this.ActionChange(base.Action, true);
        }
    }

    protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
        base.MouseDown(Button, Shift, X, Y);
        if (Button == TMouseButton.mbLeft)
        {
            if (this.Enabled)
            {
                // A button that is already down keeps its state; only the drag starts.
                if (!this.FDown)
                {
                    this.State = TButtonState.bsDown;
                    this.Invalidate();
                }

                FDragging = true;
            }
        }
    }

    protected override void MouseMove(TShiftState Shift, int X, int Y)
    {
        base.MouseMove(Shift, X, Y);
        if (this.FDragging)
        {
            // Example: for a button that is not down, the pointer inside gives bsDown and outside
            // gives bsUp; for a down button both give bsExclusive.
            TButtonState NewState;
            if (!this.FDown)
            {
                NewState = TButtonState.bsUp;
            }
            else
            {
                NewState = TButtonState.bsExclusive;
            }

            if (X >= 0 && X < base.ClientWidth && Y >= 0 && Y <= base.ClientHeight)
            {
                if (this.FDown)
                {
                    NewState = TButtonState.bsExclusive;
                }
                else
                {
                    NewState = TButtonState.bsDown;
                }
            }

            if (NewState != this.FState)
            {
                this.State = NewState;
            }
        }
        else
        {
            // Outside a drag, hover is refreshed only until the control counts as hovered.
            if (!this.MouseInControl)
            {
                this.UpdateTracking();
            }
        }
    }

    protected override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
        base.MouseUp(Button, Shift, X, Y);
        if (FDragging)
        {
            FDragging = false;
            // Inside uses the same bounds as MouseMove, where Y may equal ClientHeight.
            bool Inside = !((X < 0) || (X >= base.ClientWidth) || (Y < 0) || (Y > base.ClientHeight));
            // Ungrouped actions, and autocheck actions already checked, always return to bsUp with
            // hover cleared. Other buttons toggle FDown through SetDown when released inside, or
            // get bsExclusive back when released outside while down.
            if ((this.ActionClient != null) && (this.ActionClient.Action is TCustomAction)
                && ((((TCustomAction) this.ActionClient.Action).GroupIndex == 0) || (((TCustomAction) this.ActionClient.Action).AutoCheck && ((TCustomAction) this.ActionClient.Action).Checked)))
            {
                this.FState = TButtonState.bsUp;
                FMouseInControl = false;
                if (Inside && (this.FState == TButtonState.bsUp || this.FState == TButtonState.bsDisabled))
                {
                    this.Invalidate();
                }
            }
            else if (Inside)
            {
                this.SetDown(!this.FDown);
                if (this.FDown)
                {
                    base.Repaint();
                }
            }
            else
            {
                if (this.FDown)
                {
                    this.FState = TButtonState.bsExclusive;
                }

                base.Repaint();
            }

            // Click fires only for a release inside, after the state is settled.
            if (Inside)
            {
                this.Click();
            }

            // Refreshes hover, because the pointer may have left during the drag.
            this.UpdateTracking();
        }
    }

    protected override void Paint()
    {
        base.Paint();
        // Separators draw no frame; other buttons draw it pressed when checked or held down.
        if (!this.Separator)
        {
            base.Canvas.Pen.Width = 1;
            this.DrawFrame(base.ClientRect, this.IsChecked() || this.FState == TButtonState.bsDown);
        }
    }

    protected internal override void SetActionClient(TActionClientItem Value)
    {
        base.SetActionClient(Value);
        // The control stays enabled only if it gets a client, was enabled before and is not a
        // separator.
        base.Enabled = (Value != null) && this.Enabled && !this.Separator;
    }

    protected internal override void SetGlyphLayout([In] TButtonLayout Value)
    {
        base.SetGlyphLayout(Value);
        // The glyph spacing is set to 4 after every layout change.
        base.Spacing = 4;
    }

    protected internal override void SetSelected(bool Value)
    {
        base.SetSelected(Value);
        FMouseInControl = false;
    }

    protected internal override void DrawLargeGlyph(TPoint Location)
    {
        TPoint P;
        P = Location;
        // Outside design time, a pressed or checked glyph shifts one pixel right and down, so it
        // looks pushed in.
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && ((this.FState == TButtonState.bsDown) || this.IsChecked()))
        {
            P.X = P.X + 1;
            P.Y = P.Y + 1;
        }

        base.DrawLargeGlyph(P);
    }

    protected internal bool MouseInControl { get => FMouseInControl; }

    [Elrevia.Delphi.MessageMethodAttribute(515)]
    public virtual new void WMLButtonDblClk(ref TWMMouse Message)
    {
        base.WMLButtonDblClk(ref Message);
        // A double click reaches DblClick only while the button is down.
        if (FDown)
        {
            this.DblClick();
        }
    }

    [Elrevia.Delphi.MessageMethodAttribute(45062)]
    public virtual new void CMDialogChar(ref TWMKey Message)
    {
        // The message is boxed so DefaultHandler can take it by reference, then copied back; the
        // ancestor's CMDialogChar is never called.
        object Msg = Message;
        this.DefaultHandler(ref Msg);
        Message = Msg as TWMKey;
    }

    [Elrevia.Delphi.MessageMethodAttribute(45068)]
    public virtual new void CMEnabledChanged(ref TMessage Message)
    {
        this.UpdateTracking();
        Invalidate();
    }

    [Elrevia.Delphi.MessageMethodAttribute(45074)]
    public virtual new void CMTextChanged(ref TMessage Message)
    {
        // Separators size themselves rather than following their caption: width 8 on left-to-right
        // or right-to-left bars, otherwise height 6, which also covers having no bar.
        if (this.Separator)
        {
            if (this.ActionBar != null)
            {
                TBarOrientation Orientation = this.ActionBar.Orientation;
                if (Orientation == TBarOrientation.boLeftToRight || Orientation == TBarOrientation.boRightToLeft)
                {
                    base.Width = 8;
                    return;
                }
            }

            base.Height = 6;
        }
        else
        {
            base.CMTextChanged(ref Message);
        }
    }

    [Elrevia.Delphi.MessageMethodAttribute(45075)]
    public virtual new void CMMouseEnter(ref TMessage Message)
    {
        base.CMMouseEnter(ref Message);
        // GetCapture returning 0 means no window holds mouse capture, so hovering is not shown
        // during another control's capture.
        if (this.FFlat && !this.MouseInControl && this.Enabled && Elrevia.Vcl.Windows.Unit.GetCapture() == 0)
        {
            FMouseInControl = true;
            this.Repaint();
        }
    }

    [Elrevia.Delphi.MessageMethodAttribute(45076)]
    public virtual new void CMMouseLeave(ref TMessage Message)
    {
        base.CMMouseLeave(ref Message);
        if (this.FFlat && this.MouseInControl && this.Enabled)
        {
            FMouseInControl = false;
            // A checked button keeps its state on leave; the drag is cancelled either way.
            if (!this.IsChecked())
            {
                this.FState = TButtonState.bsUp;
            }

            FDragging = false;
            this.Invalidate();
        }
    }

    public TCustomButtonControl(Component AOwner) : base(AOwner)
    {
        // Double clicks are delivered, and buttons start flat and up.
        base.ControlStyle = TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
        FFlat = true;
        FState = TButtonState.bsUp;
    }

    public override void CalcBounds()
    {
        base.CalcBounds();
        // Adds one pixel to the width from the base calculation.
        base.Width = base.Width + 1;
    }

    public override void Click()
    {
        // The button is marked selected before the base click runs.
        this.SetSelected(true);
        base.Click();
    }

    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
        base.SetBounds(ALeft, ATop, AWidth, AHeight);
        // The layout is recalculated after every bounds change.
        this.CalcLayout();
    }

    [Browsable(false)]
    public bool AllowAllUp { get => FAllowAllUp; set => this.SetAllowAllUp(value); }

    public new string Caption { get => base.Caption; set => base.Caption = value; }

    public new bool stored_Caption()
    {
        return base.stored_Caption();
    }

    [Browsable(false)]
    public bool Down { get => FDown; set => this.SetDown(value); }

    [Browsable(false)]
    public bool Flat { get => FFlat; set => this.SetFlat(value); }

    [Browsable(false)]
    public new bool ShowCaption { get => base.ShowCaption; }

    [Browsable(false)]
    public new bool ShowShortCut { get => base.ShowShortCut; }

    [Browsable(false)]
    public TButtonState State { get => FState; set => this.SetState(value); }

    [Browsable(false)]
    public TMouseButton TrackButton { get => FTrackButton; set => FTrackButton = value; }
}

/// <summary>
/// A split button whose rightmost 9 client pixels act as a drop-down strip.
/// </summary>
public class TCustomDropDownButton(Component AOwner) : TCustomButtonControl(AOwner)
{
    /// <summary>
    /// True while the popup is open, and after a left press over the strip; mouse leave clears it.
    /// </summary>
    internal bool FDroppedDown;

    protected internal bool DroppedDown { get => FDroppedDown; }

    [Elrevia.Delphi.MessageMethodAttribute(45076)]
    public virtual void CMMouseleave(ref TMessage Message)
    {
        base.CMMouseLeave(ref Message);
        FDroppedDown = false;
    }

    protected internal override void DrawFrame(TRect ARect, bool Down)
    {
        // Example: with ARect 0..50 wide, the main part 0..41 looks pressed unless the cursor is
        // over the strip, and the strip 41..50 looks pressed when down or dropped.
        ARect.Right = ARect.Right - 9;
        base.DrawFrame(ARect, Down && !this.MouseOverDropDown());
        ARect.Left = ARect.Right;
        ARect.Right = ARect.Right + 9;
        base.DrawFrame(ARect, Down || FDroppedDown);
    }

    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TCustomPopupClass))]
    protected internal virtual TCustomActionPopupMenu.TPopupMenuClass GetPopupClass()
    {
        // The popup class comes from the bar's style, cast to TActionBarStyleEx.
        return ((TActionBarStyleEx) (object) this.ActionBar.Style()).GetPopupClass(this.ActionBar);
    }

    protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
        base.MouseDown(Button, Shift, X, Y);
        // Pressing over the strip does not show the main part as pressed.
        if (this.MouseOverDropDown())
        {
            this.FState = TButtonState.bsUp;
        }

        FDroppedDown = this.MouseOverDropDown() && (Button == TMouseButton.mbLeft);
    }

    protected internal bool MouseOverDropDown()
    {
        // Tests the current cursor position in client coordinates; with ClientWidth 40 the strip
        // covers x 31 to 40 over the full height.
        return Elrevia.Vcl.Types.Unit.PtInRect(Elrevia.Vcl.Types.Unit.Rect(base.ClientWidth - 9, 0, base.ClientWidth, base.ClientHeight), this.ScreenToClient(Elrevia.Vcl.Controls.Unit.Mouse.CursorPos));
    }

    protected override void Paint()
    {
        base.Paint();
        if (this.Enabled)
        {
            base.Canvas.Pen.Color = this.ActionBar.ColorMap.FontColor;
        }
        else
        {
            base.Canvas.Pen.Color = this.ActionBar.ColorMap.DisabledFontColor;
        }

        // Draws a size-2 down arrow 7 pixels in from the right edge, one pixel above the vertical
        // center.
        Elrevia.Vcl.GraphUtil.Unit.DrawArrow(base.Canvas, TScrollDirection.sdDown, Elrevia.Vcl.Types.Unit.Point(base.ClientWidth - 4 - 3, base.ClientHeight / 2 - 1), 2);
    }

    public override void CalcBounds()
    {
        base.CalcBounds();
        // Widens by 9 for the strip, on top of the base class's extra pixel.
        base.Width = base.Width + 9;
    }

    public override void Click()
    {
        // The cursor position at click time picks the drop-down or the ordinary click.
        if (this.MouseOverDropDown())
        {
            this.DropDownClick();
        }
        else
        {
            base.Click();
        }
    }

    public virtual void DropDownClick()
    {
        // The popup has no owner and is freed in the outer finally.
        var T = (TCustomActionPopupMenu) (object) (this.GetPopupClass().Create(null) as TCustomActionBar);
        try
        {
            T.ActionClient = this.ActionClient;
            TPoint P;
            // Example: with Left 20, ClientToScreen(20, Height+1) minus 20 gives the screen x of
            // the button's left edge, so the popup opens just under the button.
            P = this.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(base.Left, base.Height + 1));
            T.ParentControl = this;
            FDroppedDown = true;
            try
            {
                // The inner finally restores Flat and FDroppedDown even if Popup raises.
                this.Flat = false;
                T.ColorMap = this.ActionBar.ColorMap;
                T.Popup(P.X - base.Left, P.Y);
            }
            finally
            {
                FDroppedDown = false;
                this.Flat = true;
            }
        }
        finally
        {
            T.Free();
        }
    }
}

/// <summary>
/// The list part of a combo item; drag operations are handed to FComboControl.
/// </summary>
public class TCustomActionCombo(Component AOwner) : TCustomComboBoxEx(AOwner)
{
    /// <summary>
    /// Set through ActionControlObject; BeginAutoDrag, DragOver and DragDrop all dereference it.
    /// </summary>
    internal TCustomComboControl FComboControl;

    /// <summary>The item control whose list this is.</summary>
    public TCustomComboControl ActionControlObject { get => FComboControl; set => FComboControl = value; }

    protected override void BeginAutoDrag()
    {
        ((TCustomActionControl) FComboControl).DoBeginAutoDrag();
    }

    protected override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
    {
        base.DragOver(Source, X, Y, State, ref Accept);
        // Replaces the base answer: action drag objects are accepted only if the combo control has
        // a client, while item and category drag objects are always accepted.
        Accept = (FComboControl.ActionClient != null && (Source is TActionDragObject)) || (Source is TActionItemDragObject) || (Source is TCategoryDragObject);
    }

    protected override void ComboWndProc(ref TMessage Message, uint ComboWnd, IntPtr ComboProc)
    {
        // In automatic drag mode, the listed message range never reaches the base combo procedure.
        if (this.DragMode == TDragMode.dmAutomatic)
        {
            // keyboard messages
            if (Message.Msg >= 256 && Message.Msg <= 264)
            {
                return;
            }
        }

        base.ComboWndProc(ref Message, ComboWnd, ComboProc);
    }

    protected internal new TDragMode DragMode { get => base.DragMode; set => base.DragMode = value; }

    protected internal new TNotifyEvent OnClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        get => base.get_OnClick();
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => base.set_OnClick(value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal new bool stored_OnClick()
    {
        return base.stored_OnClick();
    }

    public override bool DesignWndProc(ref TMessage Message)
    {
        bool Result;
        Result = base.DesignWndProc(ref Message);
        // Message 513 always gives true; other messages keep the base result.
        switch (Message.Msg)
        {
            case 513: // WM_LBUTTONDOWN
                Result = true;
                break;
        }

        return Result;
    }

    public override void DragDrop(object Source, int X, int Y)
    {
        // The drop is handed to the owning control; the base DragDrop is not called.
        this.FComboControl.DoDragDrop(Source, X, Y);
    }
}
