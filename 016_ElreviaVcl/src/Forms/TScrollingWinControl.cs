/*
 * Scrolls a windowed control's content with two owned TControlScrollBar objects, held in ahz
 * (horizontal) and aia (vertical). Size, horizontal-scroll and vertical-scroll window messages,
 * plus a message that resets WParam around the base call, update or hand work to these bars. Range
 * recomputation through CalcAutoRange runs only while the counter aic is zero or below, so
 * resizing and DisableAutoRange/EnableAutoRange pairs can hold it back. The flag aid makes
 * UpdateScrollBars a no-op while it is set, which prevents nested updates. AdjustClientRect shifts
 * the client origin by the scroll positions, so child alignment works in scrolled coordinates.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Forms    
{
    public partial class TScrollingWinControl : TWinControl
    {
        private const uint CM_ALLCHILDRENFLIPPED = 0xB000 + 62;

        /// <summary>
        /// Runs Unit's static initialization before this class is first used.
        /// </summary>
        static TScrollingWinControl()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Does nothing while aic is above zero; DisableAutoRange and WMSize raise aic to hold off
        /// recalculation.
        /// </summary>
        internal void CalcAutoRange()
        {
            if (aic <= 0)
            {
                HorzScrollBar.UpdateScrollBar();
                VertScrollBar.UpdateScrollBar();
            }
        }

        /// <summary>
        /// u and v are the multiplier and divisor passed in by ChangeScale. When they differ, both
        /// positions go to 0. When AutoScroll is off, a range whose FScaled flag is set is scaled
        /// by MulDiv; for example, Range 400 with u=120 and v=96 becomes 500.
        /// </summary>
        internal void ScaleScrollBars(int u, int v)
        {
            if (u != v)
            {
                // During loading FScaled is not set here, so only a flag that is already set
                // causes scaling.
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                {
                    HorzScrollBar.FScaled = true;
                    VertScrollBar.FScaled = true;
                }
                HorzScrollBar.Position = 0;
                VertScrollBar.Position = 0;
                if (!aib)
                {
                    TControlScrollBar w = HorzScrollBar;
                    if (w.FScaled)
                        w.Range = Elrevia.Vcl.Windows.Unit.MulDiv(w.Range, u, v);
                    TControlScrollBar x = VertScrollBar;
                    if (x.FScaled)
                        x.Range = Elrevia.Vcl.Windows.Unit.MulDiv(x.Range, u, v);
                }
            }
            
            // Both flags are cleared on every call, even when u equals v, so a later call starts
            // unscaled.
            HorzScrollBar.FScaled = false;
            VertScrollBar.FScaled = false;
        }

        /// <summary>
        /// Turning AutoScroll off zeroes both ranges. Turning it on recomputes them. Setting the
        /// same value again does nothing.
        /// </summary>
        internal void SetAutoScroll(bool u)
        {
                    if (aib != u)
                    {
                        aib = u;
                        if (u)
							CalcAutoRange();
                        else
                        {
                            HorzScrollBar.Range = 0;
                            VertScrollBar.Range = 0;
                        }
                    }
        }

        internal void SetHorzScrollBar(TControlScrollBar u)
        {
            // The passed bar is given to Assign on the owned instance; the field itself is never
            // replaced.
            ahz.Assign(u);
        }

        internal void SetVertScrollBar(TControlScrollBar u)
        {
            aia.Assign(u);
        }

        /// <summary>
        /// Does nothing without a window handle or while aid is set. aid is raised for the duration
        /// and is reset in finally even if an update throws.
        /// </summary>
        internal void UpdateScrollBars()
        {
            if (!aid)
            {
                if (HandleAllocated())
                {
                    try
                    {
                        aid = true;
                        // The order depends on which bar can scroll: the scrollable vertical bar
                        // is updated last, otherwise the horizontal bar is updated last.
                        if (aia.CanScroll())
                        {
                            ahz.UpdateScrollBarPos(false, true);
                            aia.UpdateScrollBarPos(true, false);
                        }
                        else
                        {
                            if (ahz.CanScroll())
                            {
                                aia.UpdateScrollBarPos(false, true);
                                ahz.UpdateScrollBarPos(true, false);
                            }
                            else
                            {
                                aia.UpdateScrollBarPos(false, false);
                                ahz.UpdateScrollBarPos(true, false);
                            }
                        }
                    }
                    finally
                    {
                        aid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Raising aic keeps base handling and Resizing from recomputing ranges mid-resize.
        /// SizeType values other than 0, 1 and 2 leave the state as wsNormal.
        /// </summary>
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            aic++;
            try
            {
                base.WMSize(ref Message);
                TWindowState State = TWindowState.wsNormal;
                switch (Message.SizeType)
                {
                    case 0:
                        State = TWindowState.wsNormal;
                        break;
                    case 1:
                        State = TWindowState.wsMinimized;
                        break;
                    case 2:
                        State = TWindowState.wsMaximized;
                        break;
                }
                Resizing(State);
            }
            finally
            {
                aic--;
            }

            // aid is set so that any UpdateScrollBars reached from CalcAutoRange is skipped. Only
            // one update, below, runs afterwards. If aic was already raised by DisableAutoRange,
            // CalcAutoRange still does nothing here.
            aid = true;
            try
            {
                this.CalcAutoRange();
            }
            finally
            {
                aid = false;
            }
            if ((ahz.Visible) || (aia.Visible))
                UpdateScrollBars();
        }

        [MessageMethod(276)]
        public virtual void WMHScroll(ref TWMScroll Message)
        {
            // A ScrollBar of zero means the message comes from the window's own scroll bar and not
            // from a child scroll bar control. Those messages, and those arriving while the bar is
            // hidden, go to the base handler.
            if ((Message.ScrollBar == 0u) && (ahz.Visible))
                ahz.ScrollMessage(ref Message);
            else
                base.WMHScroll(ref Message);

        }

        [MessageMethod(277)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            if ((Message.ScrollBar == 0u) && (aia.Visible))
                aia.ScrollMessage(ref Message);
            else
                base.WMVScroll(ref Message);

        }

        [MessageMethod(45116)]
        public virtual void CMBiDiModeChanged(ref TMessage Message)
        {
            // For any control other than TScrollBox, WParam is forced to 1 for the base call and
            // then restored in finally, so the caller sees the original value.
            int savedWParam = Message.WParam;
            try
            {
                if (!((object)this is TScrollBox))
                    Message.WParam = 1;
                base.CMBiDiModeChanged(ref Message);
            }
            finally
            {
                Message.WParam = savedWParam;
            }
            // The horizontal bar is repositioned only once a handle exists.
            if (HandleAllocated())
            {
                HorzScrollBar.ChangeBiDiPosition();
                UpdateScrollBars();
            }
        }

        protected internal override void AdjustClientRect(ref TRect Rect)
        {
            // Bounds takes left, top, width and height. With Position 50, Range 800 and
            // ClientWidth 300, the rectangle starts at x=-50 and is 800 wide, so children align
            // across the full scrollable area.
            Rect = Elrevia.Vcl.Types.Unit.Bounds(-HorzScrollBar.Position, -VertScrollBar.Position, Elrevia.Vcl.Math.Unit.Max(HorzScrollBar.Range, ClientWidth), Elrevia.Vcl.Math.Unit.Max(ClientHeight, VertScrollBar.Range));
            base.AdjustClientRect(ref Rect);
        }

        protected internal override void AlignControls(TControl AControl, ref TRect ARect)
        {
            // Ranges are recomputed before the base alignment runs on ARect.
            CalcAutoRange();
            base.AlignControls(AControl, ref ARect);
        }

        protected internal virtual bool AutoScrollEnabled()
        {
            // Auto-scrolling is disabled when AutoSize is on, or when the control is a dock site
            // using a dock manager.
            return !(AutoSize || (DockSite && UseDockManager));
        }

        protected internal virtual void AutoScrollInView(TControl AControl)
        {
            // Skipped for a null control, or while either this control or AControl is still
            // loading.
            if ((AControl is object) && ((TComponentHelper.get_ComponentState(AControl) & TComponentState.csLoading) == 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
                ScrollInView(AControl);
        }

        protected internal override void ChangeScale(int M, int D)
        {
            // The scroll bars are scaled before the base scaling with the same M and D.
            ScaleScrollBars(M, D);
            base.ChangeScale(M, D);
        }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            
          // Clears the lowest two bits of the window-class style (mask 3); for example, style 0x0B
          // becomes 0x08.
          Params.WindowClass.style = Params.WindowClass.style & ~3u;
        }

        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            UpdateScrollBars();
        }

        protected internal override void DoFlipChildren()
        {
            int i;
            TControl AControl;
            TList List = new TList();
            try
            {
                int w = this.ClientWidth;
                // When the horizontal bar is visible and the content is wider than the client
                // area, mirroring uses the full range as the width and scrolls to 0 first.
                // Afterwards ChangeBiDiPosition repositions the bar.
                bool Restore = (HorzScrollBar.IsScrollBarVisible()) && (w < HorzScrollBar.Range);
				if (Restore)
                {
                    w = HorzScrollBar.Range;
                    HorzScrollBar.Position = 0;
                }
			    for (i = 0; i <= this.ControlCount-1;i++ )
			    {
				    AControl = get_Controls(i);
				    List.Add(get_Controls(i));
				    // Mirrors across width w. With w=300, a child at Left 20 and Width 50 moves to
				    // 230.
				    AControl.Left = w - AControl.Width - AControl.Left;
			    }
			    // Each child gets the message only after every child has been moved.
			    for (i = 0; i <= List.Count-1;i++ )
			    {
				    (List[i] as TControl).Perform(CM_ALLCHILDRENFLIPPED, 0, 0);
			    }
                if (Restore)
				    HorzScrollBar.ChangeBiDiPosition();
            }
            finally
            {
                // The list is freed even if moving or messaging a child throws.
                List.Free();
            }
        }

        protected internal bool AutoScroll
        {
            get
            {
                return aib;
            }
            set
            {
                SetAutoScroll(value);

            }
        }

        /// <summary>
        /// Empty hook called from WMSize with the state decoded from SizeType; descendants can
        /// override it.
        /// </summary>
        protected internal virtual void Resizing(TWindowState State)
        {
        }

        public TScrollingWinControl(Component AOwner) : base(AOwner)
        {
            // Both bars are created with this control as their first argument, and AutoScroll
            // starts on.
            ControlStyle = ControlStyle | TControlStyle.csNeedsBorderPaint;
            ahz = new TControlScrollBar(this, TScrollBarKind.sbHorizontal);
            aia = new TControlScrollBar(this, TScrollBarKind.sbVertical);
            aib = true;
        }

        public override void Dispose()
        {
            // Disposed_ keeps a second Dispose from freeing the bars again.
            if (!Disposed_)
            {
                ahz.Free();
                aia.Free();
                base.Dispose();
                Disposed_ = true;
            }

        }

        /// <summary>
        /// Calls nest: each DisableAutoRange needs a matching EnableAutoRange.
        /// </summary>
        public void DisableAutoRange()
        {
            aic++;
        }

        public void EnableAutoRange()
        {
            // Calls made when the count is already zero are ignored. Recalculation happens only on
            // the step down to zero, and only if a bar is visible.
            if (aic > 0)
            {
                aic--;
                if (aic == 0)
                    if ((ahz.Visible) || (aia.Visible))
                        CalcAutoRange();
            }
        }

        public void ScrollInView(TControl AControl)
        {
            if (AControl is object)
            {
                // The child's client rectangle is widened by each bar's Margin, then mapped
                // through screen coordinates into this control's client coordinates.
                TRect R = AControl.ClientRect;
                R.Left = R.Left - HorzScrollBar.Margin;
                R.Right = R.Right + HorzScrollBar.Margin;
                R.Top = R.Top - VertScrollBar.Margin;
                R.Bottom = R.Bottom + VertScrollBar.Margin;
                R.TopLeft = ScreenToClient(AControl.ClientToScreen(R.TopLeft));
                R.BottomRight = ScreenToClient(AControl.ClientToScreen(R.BottomRight));
                if (R.Left < 0)
                {
                    TControlScrollBar scrollBar = HorzScrollBar;
                    scrollBar.Position = scrollBar.Position + R.Left;
                }
                else if (R.Right > ClientWidth)
                {
                    // A target wider than the client area is cut to client width, so its left edge
                    // stays in view. With ClientWidth 300, Left 100 and Right 500, Right becomes
                    // 400 and the position grows by 100.
                    if (R.Right - R.Left > ClientWidth)
                        R.Right = R.Left + ClientWidth;
                    TControlScrollBar scrollBar = HorzScrollBar;
                    scrollBar.Position = scrollBar.Position + R.Right - ClientWidth;
                }
                if (R.Top < 0)
                {
                    TControlScrollBar scrollBar = VertScrollBar;
                    scrollBar.Position = scrollBar.Position + R.Top;
                }
                else if (R.Bottom > ClientHeight)
                {
                    // The vertical case works the same way: content taller than the client area
                    // keeps its top edge visible.
                    if (R.Bottom - R.Top > ClientHeight)
                        R.Bottom = R.Top + ClientHeight;
                    TControlScrollBar scrollBar = VertScrollBar;
                    scrollBar.Position = scrollBar.Position + R.Bottom - ClientHeight;
                }
            }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class gp : TWinControl.ga
        {
            /// <summary>
            /// Records TScrollingWinControl's type handle and TWinControl.ga.cla as its parent.
            /// </summary>
            public gp()
            {
                FInstanceTypeHandle = typeof(TScrollingWinControl).TypeHandle;
                FClassParent = TWinControl.ga.cla;
            }

            static gp()
            {
                // Creates the shared instance in clp, then runs the outer class's static
                // initialization.
                clp = new TScrollingWinControl.gp();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScrollingWinControl).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(Component AOwner)
            {
                    // Factory that builds a TScrollingWinControl for the given owner.
                    return new TScrollingWinControl(AOwner);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so these accessors serialize with each other on the
        /// same control.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            // Each accessor in this group forwards to the base OnAlignInsertBefore member.
            return base.OnAlignInsertBefore;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.OnAlignInsertBefore = Value;
        }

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
            // Forwards to the base OnAlignPosition member under the same instance lock.
            return base.OnAlignPosition;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.OnAlignPosition = Value;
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

        [Browsable(true)]
        public TControlScrollBar HorzScrollBar
        {
            get
            {
                return ahz;
            }
            set
            {
                // Assigning goes through SetHorzScrollBar, so the owned bar object stays in place.
                SetHorzScrollBar(value);
            }
        }

        [Browsable(true)]
        public TControlScrollBar VertScrollBar
        {
            get
            {
                return aia;
            }
            set
            {
                // Assigning goes through SetVertScrollBar, so the owned bar object stays in place.
                SetVertScrollBar(value);

            }
        }
    }
}
