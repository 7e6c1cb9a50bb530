/*
 * Implements a panel that slides out from a dock tab set to show one docked client, with a caption
 * strip on top, a splitter strip for resizing and a timer that hides the panel again. The
 * constructor builds the child controls and wires their mouse and paint events to this class, and
 * it takes its caption drawer from the default dock tree class. When the panel's showing state
 * changes, CMShowingChanged runs the window animation and hides any other tab set's open client.
 * During that animation the paint, erase and print handlers hand out a bitmap snapshot taken just
 * before it started. The auto-hide timer, the splitter and the caption buttons then decide when
 * the panel is resized, hidden or docked elsewhere.
 */
namespace Elrevia.Vcl.DockTabSet
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.CaptionedDockTree;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Tabs;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.ExtCtrls;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [TUnitName("Elrevia.Vcl.DockTabSet")]
    public partial class TTabDockPanel : TPanel
    {
        /// <summary>
        /// Forces the class constructor of the unit type to run, so the unit's static setup is done
        /// before any panel is built.
        /// </summary>
        static TTabDockPanel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Order matters here: FSplitterWidth is set before it sizes the splitter panel, and the
        /// caption drawer is created before UpdateDockCaptionPin uses it. DockClientInfo must not
        /// be null, because that last call reads its tab set straight away.
        /// </summary>
        public TTabDockPanel(Component AOwner, TDockClientInfo DockClientInfo) : base(AOwner)
        {
            // The panel starts hidden, and CMShowingChanged reacts once it is first shown.
            this.Visible = false;
            this.FGrabberSize = Windows.Unit.GetSystemMetrics(0x37);
            this.FSplitterWidth = 3;
            this.FAnimateSpeed = 200;
            // Snapshot bitmap that the print handlers blit from while an animation runs.
            this.FBitmapPrintChache = new TBitmap();
            this.FDockClientInfo = DockClientInfo;
            this.FSplitterPanel = new TPanel(this);
            this.FSplitterPanel.Width = this.FSplitterWidth;
            this.FSplitterPanel.Height = this.FSplitterWidth;
            this.FSplitterPanel.BorderStyle = TBorderStyle.bsNone;
            this.FSplitterPanel.BevelInner = TBevelCut.bvNone;
            this.FSplitterPanel.BevelOuter = TBevelCut.bvNone;
            this.FSplitterPanel.OnMouseDown += new TMouseEvent(this.SplitterMouseDown);
            this.FSplitterPanel.OnMouseMove += new TMouseMoveEvent(this.SplitterMouseMove);
            this.FSplitterPanel.Parent = this;
            this.FDockCaptionPanel = new TPanel(this);
            this.FDockCaptionPanel.Height = this.FGrabberSize;
            this.FDockCaptionPanel.BorderStyle = TBorderStyle.bsNone;
            this.FDockCaptionPanel.BevelInner = TBevelCut.bvNone;
            this.FDockCaptionPanel.BevelOuter = TBevelCut.bvNone;
            this.FDockCaptionPanel.Parent = this;
            this.FDockCaption = new TPaintBox(this);
            this.FDockCaption.Height = this.FGrabberSize;
            this.FDockCaption.OnPaint += new TNotifyEvent(this.PaintDockCaption);
            this.FDockCaption.Align = TAlign.alClient;
            this.FDockCaption.Parent = this.FDockCaptionPanel;
            this.FDockCaption.OnMouseDown += new TMouseEvent(this.DockCaptionMouseDown);
            this.FDockCaption.OnMouseUp += new TMouseEvent(this.DockCaptionMouseUp);
            this.FDockCaption.OnMouseMove += new TMouseMoveEvent(this.DockCaptionMouseMove);
            // The timer stays off until the panel is shown. After that it checks every 500 ms
            // whether the panel should auto-hide.
            this.FAutoHideTimer = new TTimer(this);
            this.FAutoHideTimer.Enabled = false;
            this.FAutoHideTimer.Interval = 500;
            this.FAutoHideTimer.OnTimer += new TNotifyEvent(this.AutoHideTimerExec);
            // True when the OS version is below 5.1. On such systems the snapshot and paint
            // suppression below are skipped.
            this.FIsNotXP = !SysUtils.CheckWin32Version(5, 1);
            this.FDockCaptionDrawer = ((TCaptionedDockTree.uh) Controls.Unit.DefaultDockTreeClass).GetDockCaptionDrawer().__n44d8890f883820620ec58307(TDockCaptionOrientation.dcoHorizontal) as TDockCaptionDrawer;
            this.UpdateDockCaptionPin();
        }

        /// <summary>
        /// Passed to AnimateWindowProc as its duration argument each time the panel shows or hides.
        /// </summary>
        [Browsable(false)]
        public int AnimateSpeed
        {
            get
            {
                return this.FAnimateSpeed;
            }
            set
            {
                this.FAnimateSpeed = value;
            }
        }

        protected internal TDockClientInfo DockClientInfo
        {
            get
            {
                return this.FDockClientInfo;
            }
        }

        protected internal TPanel SplitterPanel
        {
            get
            {
                return this.FSplitterPanel;
            }
        }

        protected internal int SplitterWidth
        {
            get
            {
                return this.FSplitterWidth;
            }
            set
            {
                this.FSplitterWidth = value;
            }
        }

        /// <summary>
        /// Animates the show and hide when a client info and an animation procedure both exist, and
        /// otherwise falls back to the base handling.
        /// </summary>
        [MessageMethod(0xb019)]
        public virtual void CMShowingChanged(ref TMessage Message)
        {
            if ((this.FDockClientInfo != null) && (Controls.Unit.AnimateWindowProc != null))
            {
                int dwFlags;
                if (this.Showing)
                {
                    // The client is made visible before the animation so that it appears in the
                    // slide-in.
                    this.FDockClientInfo.DockClient.Visible = true;
                    // Only one tab set keeps a panel open at a time. A different tab set that last
                    // opened one is told to hide its current client first.
                    if ((Unit.LastDockTabSet != null) && !object.Equals(this.FDockClientInfo.DockTabSet, Unit.LastDockTabSet))
                    {
                        Unit.LastDockTabSet.HideCurrentDockClient(100);
                    }
                    Unit.LastDockTabSet = this.FDockClientInfo.DockTabSet;
                    dwFlags = 0x60000;
                    TAlign align = this.FDockClientInfo.FOwnerDockTabSet.Align;
                    // Adds one direction bit based on the tab set's alignment. The hide branch
                    // below uses the mirrored bit, so the panel slides back the way it came out
                    // (left: 1 on show, 2 on hide).
                    switch (align)
                    {
                        case TAlign.alLeft:
                            dwFlags |= 1;
                            break;

                        case TAlign.alRight:
                            dwFlags |= 2;
                            break;

                        case TAlign.alTop:
                            dwFlags |= 4;
                            break;

                        case TAlign.alBottom:
                            dwFlags |= 8;
                            break;
                    }
                }
                else
                {
                    dwFlags = 0x50000;
                    switch (this.FDockClientInfo.FOwnerDockTabSet.Align)
                    {
                        case TAlign.alLeft:
                            dwFlags |= 2;
                            break;

                        case TAlign.alRight:
                            dwFlags |= 1;
                            break;

                        case TAlign.alTop:
                            dwFlags |= 8;
                            break;

                        case TAlign.alBottom:
                            dwFlags |= 4;
                            break;
                    }
                }
                // Takes a picture of the panel at its current size before the animation. WMPrint
                // and WMPrintClient then blit it instead of repainting mid-animation.
                if (!this.FIsNotXP)
                {
                    this.FBitmapPrintChache.Width = this.Width;
                    this.FBitmapPrintChache.Height = this.Height;
                    this.PaintTo(this.FBitmapPrintChache.Canvas, 0, 0);
                }
                // With desktop composition on, hiding skips the animation and uses the base
                // handling.
                if (!this.Showing && DwmApi.DwmCompositionEnabled())
                {
                    base.CMShowingChanged(ref Message);
                }
                else
                {
                    // BeginAnimation and EndAnimation bracket the call so that the paint handlers
                    // know an animation is running. The finally block clears the flag even if the
                    // call throws.
                    this.BeginAnimation();
                    try
                    {
                        Controls.Unit.AnimateWindowProc((IntPtr) this.Handle, (uint) this.FAnimateSpeed, (uint) dwFlags);
                    }
                    finally
                    {
                        this.EndAnimation();
                    }
                }
            }
            else
            {
                base.CMShowingChanged(ref Message);
            }
            // The client's visibility follows the panel only while the client is still parented
            // here, not after it was docked elsewhere.
            if (object.Equals(this.FDockClientInfo.DockClient.Parent, this))
            {
                this.FDockClientInfo.DockClient.Visible = this.Showing;
            }
            if (this.Showing)
            {
                // Each time the panel is shown, the auto-hide check starts again.
                this.FAutoHideTimer.Enabled = true;
            }
        }

        /// <summary>
        /// During an animation on newer systems, the background is erased only once (the first
        /// erase after BeginAnimation) unless themes are off. This avoids repeated erases while the
        /// window slides.
        /// </summary>
        [MessageMethod(0x14)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            if (this.FIsNotXP || !this.FInAnimation)
            {
                base.WMEraseBkgnd(ref Message);
                this.FFirstErase = false;
            }
            else if (this.FFirstErase || !Themes.Unit.ThemeServices().ThemesEnabled)
            {
                base.WMEraseBkgnd(ref Message);
                this.FFirstErase = false;
            }
        }

        /// <summary>
        /// Normal painting is suppressed during the animation. The snapshot shown through the print
        /// messages is used instead.
        /// </summary>
        [MessageMethod(0xf)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            if (this.FIsNotXP || !this.FInAnimation)
            {
                base.WMPaint(ref Message);
            }
        }

        /// <summary>
        /// While animating, this copies the cached snapshot onto the requested DC, and otherwise
        /// paints the live panel onto it.
        /// </summary>
        [MessageMethod(0x317)]
        public virtual void WMPrint(ref TWMPrint Message)
        {
            if (!this.FIsNotXP && this.FInAnimation)
            {
                Windows.Unit.BitBlt(Message.DC, 0, 0, this.FBitmapPrintChache.Width, this.FBitmapPrintChache.Height, this.FBitmapPrintChache.Canvas.Handle, 0, 0, 0xcc0020);
            }
            else
            {
                this.PaintTo(Message.DC, 0, 0);
            }
        }

        /// <summary>
        /// Same rule as WMPrint, but it falls back to the base client print when not animating.
        /// </summary>
        [MessageMethod(0x318)]
        public virtual void WMPrintClient(ref TWMPrint Message)
        {
            if (!this.FIsNotXP && this.FInAnimation)
            {
                Windows.Unit.BitBlt(Message.DC, 0, 0, this.FBitmapPrintChache.Width, this.FBitmapPrintChache.Height, this.FBitmapPrintChache.Canvas.Handle, 0, 0, 0xcc0020);
            }
            else
            {
                base.WMPrintClient(ref Message);
            }
        }

        [MessageMethod(0x85)]
        public virtual void WMNCPaint(ref TWMNCPaint Message)
        {
            if (this.FIsNotXP || !this.FInAnimation)
            {
                base.WMNCPaint(ref Message);
            }
        }

        /// <summary>
        /// Hides the panel only while it is visible, focus is outside it, the client is not being
        /// dragged and ShouldAutoHide agrees. Hiding sets the tab set's TabIndex to -1 so no tab
        /// stays selected. If the panel is hidden or focus is inside it, the timer stops, and it
        /// starts again the next time the panel is shown.
        /// </summary>
        internal void AutoHideTimerExec(object Sender)
        {
            if (this.Visible && !Windows.Unit.IsChild(this.Handle, Windows.Unit.GetFocus()))
            {
                if (!this.FDockClientInfo.DockClient.Dragging() && this.ShouldAutoHide())
                {
                    this.FAutoHideTimer.Enabled = false;
                    this.Visible = false;
                    this.FDockClientInfo.DockTabSet.TabIndex = -1;
                }
            }
            else
            {
                this.FAutoHideTimer.Enabled = false;
            }
        }

        /// <summary>
        /// FFirstErase lets exactly one background erase through after the animation starts.
        /// </summary>
        protected internal void BeginAnimation()
        {
            this.FInAnimation = true;
            this.FFirstErase = true;
        }

        protected internal void EndAnimation()
        {
            this.FInAnimation = false;
        }

        /// <summary>
        /// Inset of the caption area inside the paint box; for a 200 by 18 box it gives Left 1, Top
        /// 0, Right 197, Bottom 17. DockCaptionMouseUp uses the same rectangle for hit tests, so
        /// painting and clicks agree.
        /// </summary>
        protected internal virtual TRect GetCaptionRect()
        {
            TRect rect;
            rect.Left = 1;
            rect.Top = 0;
            rect.Right = this.FDockCaption.Width - 3;
            rect.Bottom = this.FDockCaption.Height - 1;
            return rect;
        }

        /// <summary>
        /// Asks the dock tree class for the client's parent form state, so that the caption is
        /// drawn in the look that state calls for.
        /// </summary>
        internal void PaintDockCaption(object Sender)
        {
            TParentFormState parentFormState = ((TCaptionedDockTree.uh) Controls.Unit.DefaultDockTreeClass).GetParentFormState(this.FDockClientInfo.DockClient);
            this.FDockCaptionDrawer.DrawDockCaption(this.FDockCaption.Canvas, this.GetCaptionRect(), parentFormState);
        }

        /// <summary>
        /// The Disposed_ flag keeps a second call from freeing the caption drawer and snapshot
        /// bitmap twice. This panel frees the drawer, although the drawer came from the dock tree
        /// class.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FDockCaptionDrawer.Free();
                this.FBitmapPrintChache.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// A second left press within the system double-click time undocks the client by calling
        /// ManualDock with no target. Otherwise the press records its time and position for the
        /// next click test and for the drag threshold in DockCaptionMouseMove.
        /// </summary>
        internal void DockCaptionMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (Button == TMouseButton.mbLeft)
            {
                uint tickCount = Windows.Unit.GetTickCount();
                if ((tickCount - this.FMouseDownTime) <= Windows.Unit.GetDoubleClickTime())
                {
                    this.FDockClientInfo.FDockClient.ManualDock(null, null, TAlign.alNone);
                }
                else
                {
                    this.FMouseDownTime = tickCount;
                    this.FDownPos.X = X;
                    this.FDownPos.Y = Y;
                }
            }
        }

        /// <summary>
        /// A drag starts once the pointer has moved at least the drag threshold on either axis
        /// while the left button is held. For example, with a threshold of 5 and the press at (10,
        /// 4), a move to (15, 4) starts it.
        /// </summary>
        internal void DockCaptionMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            int dragThreshold = Controls.Unit.Mouse.DragThreshold;
            if ((this.FDockCaption.ControlState & TControlState.csLButtonDown) != (TControlState)0)
            {
                if ((Math.Abs(this.FDownPos.X - X) >= dragThreshold) || (Math.Abs(this.FDownPos.Y - Y) >= dragThreshold))
                {
                    // Clearing the button-down flag makes this start the drag only once per press.
                    this.FDockCaption.ControlState &= ~TControlState.csLButtonDown;
                    this.FDockClientInfo.DockClient.BeginDrag(true, -1);
                }
            }
        }

        /// <summary>
        /// Acts on the caption hit test at release. Result 2 hides the panel and its client and
        /// clears the tab selection. Result 3 docks the client into the owning tab set's
        /// destination site and focuses it.
        /// </summary>
        internal void DockCaptionMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            uint num = (uint)this.FDockCaptionDrawer.DockCaptionHitTest(this.GetCaptionRect(), Types.Unit.Point(X, Y));
            if (num == 2)
            {
                // Setting the speed to 1 for the duration of the hide makes that animation nearly
                // instant. The finally block restores the user's speed even if hiding throws.
                int fAnimateSpeed = this.FAnimateSpeed;
                this.FAnimateSpeed = 1;
                try
                {
                    this.Visible = false;
                }
                finally
                {
                    this.FAnimateSpeed = fAnimateSpeed;
                }
                this.FDockClientInfo.DockClient.Visible = false;
                this.FDockClientInfo.TabIndex = -1;
            }
            else if (num == 3)
            {
                TDockClientInfo fDockClientInfo = this.FDockClientInfo;
                TControl fDockClient = fDockClientInfo.DockClient;
                fDockClient.ManualDock(fDockClientInfo.FOwnerDockTabSet.FDestDockSite, null, TAlign.alNone);
                fDockClient.Visible = true;
                if (fDockClient is TWinControl)
                {
                    (fDockClient as TWinControl).SetFocus();
                }
                else if (fDockClient.Parent != null)
                {
                    fDockClient.Parent.SetFocus();
                }
            }
        }

        /// <summary>
        /// Auto-hide is allowed only while the application is active, the cursor is outside both
        /// this panel and the tab set, and the owning tab set agrees for this client. So hovering
        /// the tabs keeps the panel open.
        /// </summary>
        protected internal bool ShouldAutoHide()
        {
            TDockClientInfo fDockClientInfo = this.FDockClientInfo;
            return (((Forms.Unit.Application.Active && !Types.Unit.PtInRect(Types.Unit.Rect(0, 0, this.Width, this.Height), this.ScreenToClient(Controls.Unit.Mouse.CursorPos))) && (!Types.Unit.PtInRect(Types.Unit.Rect(0, 0, fDockClientInfo.DockTabSet.Width, fDockClientInfo.DockTabSet.Height), fDockClientInfo.DockTabSet.ScreenToClient(Controls.Unit.Mouse.CursorPos)) && fDockClientInfo.FOwnerDockTabSet.ShouldAutoHide(fDockClientInfo.FDockClient))));
        }

        /// <summary>
        /// Stores the press point in screen coordinates together with the panel's bounds at that
        /// moment. Later moves are measured from these two values rather than step by step.
        /// </summary>
        internal void SplitterMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            this.FDownPos = this.FSplitterPanel.ClientToScreen(Types.Unit.Point(X, Y));
            this.FStartingBounds = this.BoundsRect;
        }

        /// <summary>
        /// Moves only the edge that faces away from the tab set, and keeps at least 50 pixels of
        /// panel on the fixed side. For example, with alLeft, Left at 0, a starting Right of 200
        /// and a 30 pixel drag to the right, Right becomes 230, capped at the parent's client width
        /// and at least 50.
        /// </summary>
        internal void SplitterMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            if ((this.FSplitterPanel.ControlState & TControlState.csLButtonDown) != (TControlState)0)
            {
                TPoint point = this.FSplitterPanel.ClientToScreen(Types.Unit.Point(X, Y));
                TRect fStartingBounds = this.FStartingBounds;
                TDockTabSet fDockTabSet = this.FDockClientInfo.FOwnerDockTabSet;
                switch (fDockTabSet.Align)
                {
                    case TAlign.alLeft:
                    {
                        int num = this.Left + 50;
                        fStartingBounds.Right += point.X - this.FDownPos.X;
                        if (fStartingBounds.Right > fDockTabSet.Parent.ClientWidth)
                        {
                            fStartingBounds.Right = fDockTabSet.Parent.ClientWidth;
                        }
                        else if (fStartingBounds.Right < num)
                        {
                            fStartingBounds.Right = num;
                        }
                        break;
                    }
                    // For right alignment, the left edge moves and is kept between 0 and 50 pixels
                    // short of the current right edge.
                    case TAlign.alRight:
                    {
                        int num2 = (this.Left + this.Width) - 50;
                        fStartingBounds.Left += point.X - this.FDownPos.X;
                        if (fStartingBounds.Left > num2)
                        {
                            fStartingBounds.Left = num2;
                        }
                        else if (fStartingBounds.Left < 0)
                        {
                            fStartingBounds.Left = 0;
                        }
                        break;
                    }
                    case TAlign.alTop:
                    {
                        int num3 = this.Top + 50;
                        fStartingBounds.Bottom += point.Y - this.FDownPos.Y;
                        if (fStartingBounds.Bottom > fDockTabSet.Parent.ClientHeight)
                        {
                            fStartingBounds.Bottom = fDockTabSet.Parent.ClientHeight;
                        }
                        else if (fStartingBounds.Bottom < num3)
                        {
                            fStartingBounds.Bottom = num3;
                        }
                        break;
                    }
                    // For bottom alignment, the top edge moves and is kept between 0 and 50 pixels
                    // above the current bottom.
                    case TAlign.alBottom:
                    {
                        int num4 = (this.Top + this.Height) - 50;
                        fStartingBounds.Top += point.Y - this.FDownPos.Y;
                        if (fStartingBounds.Top < 0)
                        {
                            fStartingBounds.Top = 0;
                        }
                        else if (fStartingBounds.Top > num4)
                        {
                            fStartingBounds.Top = num4;
                        }
                        break;
                    }
                }
                this.BoundsRect = fStartingBounds;
            }
            else if (this.FAutoHideTimer.Enabled)
            {
                this.FAutoHideTimer.Enabled = false;
                this.FAutoHideTimer.Enabled = true;
            }
        }

        /// <summary>
        /// The pin button is offered only when the tab set has a destination dock site, because
        /// docking back (hit result 3 in DockCaptionMouseUp) docks into that site.
        /// </summary>
        public void UpdateDockCaptionPin()
        {
            if (this.FDockClientInfo.DockTabSet.DestinationDockSite != null)
            {
                this.FDockCaptionDrawer.DockCaptionPinButton = TDockCaptionPinButton.dcpbUp;
            }
            else
            {
                this.FDockCaptionDrawer.DockCaptionPinButton = TDockCaptionPinButton.dcpbNone;
            }
        }
    }
}
