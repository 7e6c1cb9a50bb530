/*
 * Implements a draggable bar that resizes the neighbouring control it sits against. A left-button
 * press finds that neighbour by probing just outside the bar. It then computes the allowed size
 * range from the parent's client area and its other edge-aligned children, and starts a drag. Each
 * mouse move turns the pointer offset into a clamped size and lets OnCanResize accept or change
 * it. Depending on ResizeStyle, it then either moves an inverted feedback line drawn on the
 * parent's device context or resizes the neighbour at once. Mouse up applies the last accepted
 * size and StopSizing tears the drag down; a non-null control field is what marks a drag as
 * active.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ExtCtrls
{
    public class TSplitter : TGraphicControl
    {
        /// <summary>
        /// Control whose OnKeyDown gets keyDownHandler hooked during a drag, kept so StopSizing can
        /// unhook the same delegate from the same control.
        /// </summary>
        private TControl activeControl;
        private bool autoSnap;
        private bool beveled;
        private TBrush brush;
        private TControl control;
        /// <summary>
        /// Mouse position at the press, in the splitter's own coordinates; CalcSplitSize measures
        /// every later offset from it.
        /// </summary>
        private Elrevia.Vcl.Types.TPoint downPos;
        /// <summary>
        /// Device context of the parent window, held only between AllocateLineDC and ReleaseLineDC,
        /// so the feedback line can be drawn outside the splitter's own bounds.
        /// </summary>
        private uint lineDC;
        /// <summary>
        /// Flips on every DrawLine call, so it is true when an odd number of draws has left the
        /// line on screen and StopSizing must draw once more to remove it.
        /// </summary>
        private bool lineVisible;
        private NaturalNumber minSize;
        /// <summary>
        /// Largest size the neighbour may take in the current drag, recomputed on each MouseDown.
        /// </summary>
        private int maxSize;
        /// <summary>
        /// Last accepted size; oldSize is the size last applied, and UpdateControlSize does nothing
        /// while they are equal.
        /// </summary>
        private int newSize;
        private int oldSize;
        private uint prevBrush;
        private TResizeStyle resizeStyle;
        /// <summary>
        /// Pixel offset of the feedback line from the splitter's own position along the resize
        /// axis.
        /// </summary>
        private int split;
        private TCanResizeEvent onCanResize;
        private TNotifyEvent onMoved;
        private TNotifyEvent onPaint;
        private TKeyEvent keyDownHandler;

        [System.ComponentModel.BrowsableAttribute(false)]
        public new TCanvas Canvas
        {
            get { return base.Canvas; }
        }

        [System.ComponentModel.DefaultValueAttribute((short)3)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public new TAlign Align
        {
            get => base.Align;
            set => base.Align = value;
        }

        /// <summary>
        /// Called once per drag from MouseDown. In pattern mode the hatched brush is created lazily
        /// and selected into the DC, and the displaced brush is saved so ReleaseLineDC can restore
        /// it before releasing the DC.
        /// </summary>
        private void AllocateLineDC()
        {
            lineDC = Elrevia.Vcl.Windows.Unit.GetDCEx(Parent.Handle, (uint)0, 1042u/*&h0402*/);
            if (ResizeStyle == TResizeStyle.rsPattern)
            {
                if (brush == null)
                {
                    brush = new TBrush();
                    brush.Bitmap = Elrevia.Vcl.Graphics.Unit.AllocPatternBitmap(Elrevia.Vcl.Graphics.Unit.clBlack, Elrevia.Vcl.Graphics.Unit.clWhite);
                }
                prevBrush = Elrevia.Vcl.Windows.Unit.SelectObject(lineDC, brush.Handle);
            }
        }

        /// <summary>
        /// Turns a mouse position into a clamped size for the neighbour and the matching line
        /// offset. For left/top alignment, moving away from the neighbour grows it; for
        /// right/bottom, the sign is reversed. When clamping changes the size, the offset is pulled
        /// back by the same amount so the line marks the clamped edge. Example, alLeft, Width 100,
        /// downPos.X 1, x -80, minSize 30: offset -81, requested 19, size 30, correction 11, offset
        /// -70, so the line sits 70 pixels left, where a 30-pixel control ends.
        /// </summary>
        private void CalcSplitSize(int x, int y, ref int size, ref int offset)
        {
            int requested = default;
            if (Align == TAlign.alLeft || Align == TAlign.alRight)
                offset = x - downPos.X;
            else
                offset = y - downPos.Y;
            requested = 0;
            switch (Align)
            {
                case TAlign.alLeft:
                    requested = control.Width + offset;
                    break;
                case TAlign.alRight:
                    requested = control.Width - offset;
                    break;
                case TAlign.alTop:
                    requested = control.Height + offset;
                    break;
                case TAlign.alBottom:
                    requested = control.Height - offset;
                    break;
                default:
                    break;
            }
            size = requested;
            // MinSize is tested first, so if maxSize ever falls below MinSize, a request below
            // both still yields MinSize.
            if (requested < (int)(uint)minSize)
                size = (int)(uint)minSize;
            else if (maxSize < requested)
                size = maxSize;
            if (requested != size)
            {
                // Right/bottom neighbours grow with negative offsets, hence the opposite
                // subtraction. Example, alRight, Width 100, offset 90: requested 10 becomes size
                // 30, correction -20, offset 70.
                switch (Align)
                {
                    case TAlign.alBottom:
                    case TAlign.alRight:
                        requested = requested - size;
                        break;
                    default:
                        requested = size - requested;
                        break;
                }
                offset = offset + requested;
            }
        }

        /// <summary>
        /// Inverts a splitter-sized rectangle on the parent DC at the current split offset. Each
        /// call is paired with a later identical call, which removes the line again. MouseMove
        /// therefore draws at the old offset, changes split, then draws at the new one.
        /// </summary>
        private void DrawLine()
        {
            lineVisible = !lineVisible;
            // Left and Top are in the parent's client coordinates, matching the parent DC used for
            // drawing.
            Elrevia.Vcl.Types.TPoint pos = Elrevia.Vcl.Types.Unit.Point(Left, Top);
            if (Align == TAlign.alLeft || Align == TAlign.alRight)
                pos.X = Left + split;
            else
                pos.Y = Top + split;
            Elrevia.Vcl.Windows.Unit.PatBlt(lineDC, pos.X, pos.Y, Width, Height, 5898313u/*&h005a0049*/);
        }

        /// <summary>
        /// Probes the single pixel just beyond the splitter on the side it is aligned toward and
        /// returns the first visible, enabled child of the parent covering it. Splitters aligned
        /// other than left, right, top or bottom get null, and MouseDown then starts no drag.
        /// </summary>
        private TControl FindControl()
        {
            Elrevia.Vcl.Types.TPoint pos = Elrevia.Vcl.Types.Unit.Point(Left, Top);
            switch (Align)
            {
                case TAlign.alLeft:
                    pos.X--;
                    break;
                case TAlign.alRight:
                    pos.X = pos.X + Width;
                    break;
                case TAlign.alTop:
                    pos.Y--;
                    break;
                case TAlign.alBottom:
                    pos.Y = pos.Y + Height;
                    break;
                default:
                    return null;
            }
            for (int i = 0; i < Parent.ControlCount; i++)
            {
                TControl candidate = Parent.get_Controls(i);
                if (candidate.Visible && candidate.Enabled)
                {
                    Elrevia.Vcl.Types.TRect bounds = candidate.BoundsRect;
                    // A control collapsed to zero width or height has an empty rectangle that no
                    // point can fall in. It is widened by one pixel toward the probe so a
                    // snapped-shut neighbour can still be found and dragged open again.
                    if (bounds.Right - bounds.Left == 0)
                    {
                        switch (Align)
                        {
                            case TAlign.alTop:
                            case TAlign.alLeft:
                                bounds.Left--;
                                break;
                            default:
                                bounds.Right++;
                                break;
                        }
                    }
                    if (bounds.Bottom - bounds.Top == 0)
                    {
                        switch (Align)
                        {
                            case TAlign.alTop:
                            case TAlign.alLeft:
                                bounds.Top--;
                                break;
                            default:
                                bounds.Bottom++;
                                break;
                        }
                    }
                    if (Elrevia.Vcl.Types.Unit.PtInRect(bounds, pos))
                        return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// Hooked onto the form's focused control for the length of a drag. Escape ends the drag
        /// through StopSizing without calling UpdateControlSize, so in line and pattern modes the
        /// last size is discarded.
        /// </summary>
        private void FocusKeyDown(object sender, ref ushort key, TShiftState shift)
        {
            switch (key)
            {
                case 27/*VK_ESCAPE*/:
                    StopSizing();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restores the saved brush before the DC is released, then frees the pattern brush, so the
        /// next drag in pattern mode builds a new one.
        /// </summary>
        private void ReleaseLineDC()
        {
            if (prevBrush != (uint)0)
                Elrevia.Vcl.Windows.Unit.SelectObject(this.lineDC, prevBrush);
            Elrevia.Vcl.Windows.Unit.ReleaseDC(Parent.Handle, this.lineDC);
            if (brush != null)
            {
                brush.Free();
                brush = null;
            }
        }

        private void SetBeveled(bool value)
        {
            this.beveled = value;
            Repaint();
        }

        /// <summary>
        /// Applies newSize to the neighbour, raises OnMoved and records the size as applied.
        /// Because oldSize starts at -1, the first call always acts.
        /// </summary>
        private void UpdateControlSize()
        {
            if (newSize != oldSize)
            {
                switch (Align)
                {
                    case TAlign.alLeft:
                        control.Width = newSize;
                        break;
                    case TAlign.alTop:
                        control.Height = newSize;
                        break;
                    case TAlign.alRight:
                        // A right- or bottom-aligned neighbour must keep its far edge fixed, so
                        // its Left or Top shifts by the size change. Alignment is suspended so the
                        // parent does not realign between the two assignments. Example: Left 200,
                        // Width 100, newSize 70 gives Left 230 and Width 70, with the right edge
                        // still at 300.
                        Parent.DisableAlign();
                        try
                        {
                            control.Left = control.Left + (control.Width - newSize);
                            control.Width = newSize;
                        }
                        finally
                        {
                            Parent.EnableAlign();
                        }
                        break;
                    case TAlign.alBottom:
                        Parent.DisableAlign();
                        try
                        {
                            control.Top = control.Top + (control.Height - newSize);
                            control.Height = newSize;
                        }
                        finally
                        {
                            Parent.EnableAlign();
                        }
                        break;
                    default:
                        break;
                }
                Update();
                if (onMoved != null)
                    onMoved(this);
                oldSize = newSize;
            }
        }

        /// <summary>
        /// Stores the computed size and offset directly, without OnCanResize or snapping; MouseDown
        /// uses it to seed the drag state.
        /// </summary>
        private void UpdateSize(int x, int y) => CalcSplitSize(x, y, ref newSize, ref split);

        /// <summary>
        /// Accepts by default. The OnCanResize handler may veto the size or rewrite it through the
        /// ref parameter.
        /// </summary>
        protected internal virtual bool CanResize(ref int NewSize)
        {
            bool accept = true;
            if (onCanResize != null)
                onCanResize(this, ref NewSize, ref accept);
            return accept;
        }

        /// <summary>
        /// With AutoSnap, an accepted size at or below MinSize collapses to zero. CalcSplitSize
        /// never returns less than MinSize, so dragging past the minimum gives exactly MinSize and
        /// snaps. Example: MinSize 30, a drag to 19 is clamped to 30 and then set to 0, while split
        /// still marks the 30-pixel edge.
        /// </summary>
        protected internal virtual bool DoCanResize(ref int NewSize)
        {
            bool accept = CanResize(ref NewSize);
            if (accept && NewSize <= (int)(uint)MinSize && autoSnap)
                NewSize = 0;
            return accept;
        }

        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            // Only the left button starts a drag; a null result from FindControl leaves control
            // null, and MouseMove and MouseUp then ignore the mouse.
            if (Button == TMouseButton.mbLeft)
            {
                control = FindControl();
                downPos = Elrevia.Vcl.Types.Unit.Point(X, Y);
                if (control != null)
                {
                    TCustomForm form = default;
                    if (Align == TAlign.alLeft || Align == TAlign.alRight)
                    {
                        // The available room is the parent's client width less MinSize and every
                        // visible left- or right-aligned child, the splitter itself included. The
                        // neighbour's own width is then added back. Example: ClientWidth 500,
                        // MinSize 30, visible side children 100 (neighbour), 3 (splitter) and 150
                        // give 500 - 30 - 253 + 100 = 317.
                        maxSize = Parent.ClientWidth - (int)(uint)minSize;
                        for (int i = 0; i < Parent.ControlCount; i++)
                        {
                            TControl sibling = Parent.get_Controls(i);
                            if (sibling.Visible)
                            {
                                TAlign siblingAlign = sibling.Align;
                                if (siblingAlign == TAlign.alLeft || siblingAlign == TAlign.alRight)
                                    maxSize = maxSize - sibling.Width;
                            }
                        }
                        maxSize = maxSize + control.Width;
                    }
                    else
                    {
                        maxSize = Parent.ClientHeight - (int)(uint)minSize;
                        for (int i = 0; i < Parent.ControlCount; i++)
                        {
                            TControl sibling = Parent.get_Controls(i);
                            if (sibling.Visible)
                            {
                                TAlign siblingAlign = sibling.Align;
                                if (siblingAlign == TAlign.alTop || siblingAlign == TAlign.alBottom)
                                    maxSize = maxSize - sibling.Height;
                            }
                        }
                        maxSize = maxSize + control.Height;
                    }
                    // X and Y equal downPos here, so the offset is zero and newSize starts as the
                    // neighbour's current size, clamped to the range just computed.
                    UpdateSize(X, Y);
                    AllocateLineDC();
                    form = Elrevia.Vcl.Forms.Unit.ValidParentForm(this, true);
                    // The Escape hook is installed only when the form has a focused control;
                    // StopSizing checks both fields before unhooking.
                    if (form.ActiveControl != null)
                    {
                        keyDownHandler = new TKeyEvent(this.FocusKeyDown);
                        activeControl = form.ActiveControl;
                        ((Elrevia.Vcl.Controls.IControl)activeControl).HookDelegate("OnKeyDown", keyDownHandler);
                    }
                    // The first DrawLine shows the line at its starting offset, giving the odd
                    // draw count that later calls keep paired.
                    TResizeStyle style = ResizeStyle;
                    if (style == TResizeStyle.rsLine || style == TResizeStyle.rsPattern)
                        DrawLine();
                }
            }
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            int size = default, offset = default;
            // A drag is in progress only while the left button is held and MouseDown found a
            // neighbour.
            if ((Shift & TShiftState.ssLeft) != 0 && control != null)
            {
                CalcSplitSize(X, Y, ref size, ref offset);
                // A vetoed size leaves newSize, split and the drawn line at the last accepted
                // position.
                if (DoCanResize(ref size))
                {
                    // Erases the line at the old split before split changes; drawing after the
                    // change shows it at the new offset.
                    TResizeStyle style = ResizeStyle;
                    if (style == TResizeStyle.rsLine || style == TResizeStyle.rsPattern)
                        DrawLine();
                    newSize = size;
                    split = offset;
                    // In update mode the neighbour is resized live on every accepted move, so
                    // OnMoved is raised repeatedly during the drag.
                    if (ResizeStyle == TResizeStyle.rsUpdate)
                        UpdateControlSize();
                    TResizeStyle styleAfter = ResizeStyle;
                    if (styleAfter == TResizeStyle.rsLine || styleAfter == TResizeStyle.rsPattern)
                        DrawLine();
                }
            }
        }

        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if (control != null)
            {
                // Removes the feedback line before applying the size. In update mode newSize
                // already equals oldSize, so UpdateControlSize does nothing.
                TResizeStyle style = ResizeStyle;
                if (style == TResizeStyle.rsLine || style == TResizeStyle.rsPattern)
                    DrawLine();
                UpdateControlSize();
                StopSizing();
            }
        }

        /// <summary>
        /// Fills the client area with Color, optionally draws a bevel, outlines the splitter at
        /// design time and then raises OnPaint.
        /// </summary>
        protected internal override void Paint()
        {
            uint frameBrush = default;
            Elrevia.Vcl.Types.TRect rect = ClientRect;
            Canvas.Brush.Color = Color;
            Canvas.FillRect(ClientRect);
            if (beveled)
            {
                // The rectangle is narrowed by one pixel across the bar and lengthened by two
                // along it before framing.
                if (Align == TAlign.alLeft || Align == TAlign.alRight)
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref rect, -1, 2);
                else
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref rect, 2, -1);
                // The highlight frame is drawn one pixel down-right and the shadow frame one pixel
                // up-left of the inflated rectangle. Each GDI brush is created and deleted around
                // its single FrameRect call.
                Elrevia.Vcl.Types.Unit.OffsetRect(ref rect, 1, 1);
                frameBrush = Elrevia.Vcl.Windows.Unit.CreateSolidBrush((uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Elrevia.Vcl.Graphics.Unit.clBtnHighlight));
                Elrevia.Vcl.Windows.Unit.FrameRect(Canvas.Handle, ref rect, frameBrush);
                Elrevia.Vcl.Windows.Unit.DeleteObject(frameBrush);
                Elrevia.Vcl.Types.Unit.OffsetRect(ref rect, -2, -2);
                frameBrush = Elrevia.Vcl.Windows.Unit.CreateSolidBrush((uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Elrevia.Vcl.Graphics.Unit.clBtnShadow));
                Elrevia.Vcl.Windows.Unit.FrameRect(Canvas.Handle, ref rect, frameBrush);
                Elrevia.Vcl.Windows.Unit.DeleteObject(frameBrush);
            }
            // At design time a dotted XOR outline is drawn so the splitter stays visible even when
            // its color matches the parent.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                TCanvas canvas = Canvas;
                canvas.Pen.Style = TPenStyle.psDot;
                canvas.Pen.Mode = TPenMode.pmXor;
                canvas.Pen.Color = (TColor)16767182;
                canvas.Brush.Style = TBrushStyle.bsClear;
                canvas.Rectangle(0, 0, ClientWidth, ClientHeight);
            }
            if (onPaint != null)
                onPaint(this);
        }

        protected internal override void RequestAlign()
        {
            base.RequestAlign();
            // Only when the cursor is one of the two orientation cursors does it switch to the one
            // matching the new alignment; any other cursor set by the user is kept.
            if (Cursor == (TCursor)(-15) || Cursor == (TCursor)(-14))
            {
                if (Align == TAlign.alTop || Align == TAlign.alBottom)
                    Cursor = (TCursor)(-15);
                else
                    Cursor = (TCursor)(-14);
            }
        }

        /// <summary>
        /// Erases a visible line while lineDC is still valid, clears control so mouse handlers stop
        /// acting, then releases the DC and unhooks Escape. OnMoved is raised even when no drag was
        /// active.
        /// </summary>
        protected internal virtual void StopSizing()
        {
            if (control != null)
            {
                if (lineVisible)
                    DrawLine();
                control = null;
                ReleaseLineDC();
                if (activeControl != null && keyDownHandler != null)
                {
                    ((Elrevia.Vcl.Controls.IControl)activeControl).UnhookDelegate("OnKeyDown", keyDownHandler);
                    activeControl = null;
                    keyDownHandler = null;
                }
            }
            if (onMoved != null)
                onMoved(this);
        }

        /// <summary>
        /// Defaults: left alignment, 3 pixels wide, AutoSnap on, MinSize 30 and pattern feedback.
        /// </summary>
        public TSplitter(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            autoSnap = true;
            Align = TAlign.alLeft;
            Width = 3;
            Cursor = (TCursor)(-14);
            minSize = (NaturalNumber)30u;
            resizeStyle = TResizeStyle.rsPattern;
            oldSize = -1;
        }

        public override void Dispose()
        {
            // The Disposed_ flag makes repeated calls no-ops; a brush still allocated, for example
            // by an unfinished drag, is freed here.
            if (!Disposed_)
            {
                if (brush != null) brush.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        [System.ComponentModel.DefaultValueAttribute((short)(-1))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool AutoSnap
        {
            get { return autoSnap; }
            set { autoSnap = value; }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor Color
        {
            get { return base.Color; }
            set { base.Color = value; }
        }

        public bool stored_Color() => base.stored_Color();

        [System.ComponentModel.DefaultValueAttribute((short)0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool Beveled
        {
            get { return beveled; }
            set => SetBeveled(value);
        }

        [System.ComponentModel.DefaultValueAttribute((short)(-14))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TCursor Cursor
        {
            get => base.Cursor;
            set => base.Cursor = value;
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TSizeConstraints Constraints
        {
            get => base.Constraints;
            [param: System.Runtime.InteropServices.In]
            set => base.Constraints = value;
        }

        [System.ComponentModel.DefaultValueAttribute(30)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public NaturalNumber MinSize
        {
            get { return minSize; }
            set { minSize = value; }
        }

        [System.ComponentModel.DefaultValueAttribute((short)(-1))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool ParentColor
        {
            get => base.ParentColor;
            set => base.ParentColor = value;
        }

        [System.ComponentModel.DefaultValueAttribute((short)3)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TResizeStyle ResizeStyle
        {
            get { return resizeStyle; }
            set { resizeStyle = value; }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        public bool stored_Visible() => base.stored_Visible();

        [System.ComponentModel.DefaultValueAttribute(3)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public int Width
        {
            get => base.Width;
            set => base.Width = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TCanResizeEvent get_OnCanResize() => onCanResize;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCanResize(TCanResizeEvent Value) => onCanResize = Value;

        /// <summary>
        /// Each event holds one handler: add replaces any existing handler, and remove clears it
        /// only when given the same delegate instance.
        /// </summary>
        public event TCanResizeEvent OnCanResize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnCanResize(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (ReferenceEquals(get_OnCanResize(), value)) set_OnCanResize(null); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMoved() => onMoved;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMoved(TNotifyEvent Value) => onMoved = Value;

        public event TNotifyEvent OnMoved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnMoved(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (ReferenceEquals(get_OnMoved(), value)) set_OnMoved(null); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnPaint() => onPaint;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnPaint(TNotifyEvent Value) => onPaint = Value;

        public event TNotifyEvent OnPaint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnPaint(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (ReferenceEquals(get_OnPaint(), value)) set_OnPaint(null); }
        }

        /// <summary>
        /// Forces the class constructor of the ExtCtrls Unit type to run before any splitter is
        /// used.
        /// </summary>
        static TSplitter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TSplitterClass : TGraphicControl.ie
        {
            public static TSplitterClass Instance;

            public TSplitterClass()
            {
                FInstanceTypeHandle = typeof(TSplitter).TypeHandle;
                FClassParent = Elrevia.Vcl.Controls.TGraphicControl.ie.cne;
            }

            /// <summary>
            /// Creates the shared Instance, then runs the TSplitter static constructor so its
            /// dependencies are initialised too.
            /// </summary>
            static TSplitterClass()
            {
                Instance = new TSplitterClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSplitter).TypeHandle);
            }

            /// <summary>
            /// Constructs a new TSplitter with the given owner, so code holding only this class
            /// object can create splitters.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TSplitter(AOwner);
            }
        }
    }
}
