/*
 * Wraps a Windows common-controls progress bar window (msctls_progress32) as a control whose
 * range, position, step, colours, state and marquee settings are held both in private fields and
 * in the live window. Setters record the value and forward it with SendMessage only while a handle
 * exists; Min, Max and Position getters ask the window when one exists and otherwise read the
 * fields. Orientation, smoothness, marquee and reverse-smooth settings become style bits in
 * CreateParams, so changing them calls RecreateWnd. CreateWnd pushes the stored fields into each
 * new window, and DestroyWnd first saves the live position, so settings survive recreation.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public partial class TProgressBar : TWinControl
    {
        /// <summary>
        /// Sets the defaults that the properties' DefaultValue attributes match: Min 0, Max 100,
        /// Step 10 and MarqueeInterval 10. FPosition is not assigned here, so it starts at the CLR
        /// default of 0.
        /// </summary>
        public TProgressBar(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // The boolean result is kept in F32BitMode and decides, everywhere below, whether the
            // range is sent as two full ints or packed into 16-bit halves limited to 0..0xffff.
            this.F32BitMode = ComCtrls.InitCommonControl(0x20);
            this.Width = 150;
            // Only the default height comes from a system metric; the width is a fixed 150 pixels.
            this.Height = Windows.GetSystemMetrics(20);
            this.FMin = 0;
            this.FMax = 100;
            this.FStep = 10;
            this.FOrientation = TProgressBarOrientation.pbHorizontal;
            // Both colours start at the sentinel 0x20000000. The colour setters send that sentinel
            // to the window as 0xff000000 instead of running it through ColorToRGB.
            this.FBarColor = (TColor) 0x20000000;
            this.FBackgroundColor = (TColor) 0x20000000;
            this.FMarqueeInterval = 10;
            this.FSmoothReverse = false;
            this.FState = TProgressBarState.pbsNormal;
            this.FStyle = TProgressBarStyle.pbstNormal;
        }

        /// <summary>
        /// Forces the ComCtrls class constructor to run before any TProgressBar member is used,
        /// because the instance constructor and several setters call into ComCtrls.
        /// </summary>
        static TProgressBar()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
        }

        /// <summary>
        /// Hands the message to DefaultHandler through an object-typed local, then writes the
        /// returned object back into the ref parameter with an `as` cast.
        /// </summary>
        [MessageMethod(20)]
        public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
        {
            TProgressBar bar = this;
            object message = Message;
            bar.DefaultHandler(ref message);
            Message = message as TWMEraseBkgnd;
        }

        /// <summary>
        /// Only in 32-bit mode with a live handle is the maximum read from the window, by sending
        /// 0x407 with wParam 0. In 16-bit mode, or before the handle exists, FMax is returned,
        /// which SetParams keeps in step with what it sent.
        /// </summary>
        internal int GetMax()
        {
            int num;
            if (this.HandleAllocated() && this.F32BitMode)
            {
                num = (int) ((uint) Windows.SendMessage(base.Handle, 0x407, IntPtr.Zero, IntPtr.Zero));
            }
            else
            {
                num = this.FMax;
            }
            return num;
        }

        /// <summary>
        /// Mirrors GetMax: it sends the same message 0x407, but with wParam 1, and falls back to
        /// FMin under the same conditions.
        /// </summary>
        internal int GetMin()
        {
            int num;
            if (this.HandleAllocated() && this.F32BitMode)
            {
                num = (int) ((uint) Windows.SendMessage(base.Handle, 0x407, (IntPtr) 1, IntPtr.Zero));
            }
            else
            {
                num = this.FMin;
            }
            return num;
        }

        /// <summary>
        /// While a handle exists, the window is the only source of truth for the position, since
        /// SetPosition stops updating FPosition once a handle is allocated. In 16-bit mode it sends
        /// 0x403, the message StepBy sends, with a delta of zero, and uses the reply as the
        /// position.
        /// </summary>
        internal int GetPosition()
        {
            int num;
            if (this.HandleAllocated())
            {
                if (this.F32BitMode)
                {
                    num = (int) ((uint) Windows.SendMessage(base.Handle, 0x408, IntPtr.Zero, IntPtr.Zero));
                }
                else
                {
                    num = (int) ((uint) Windows.SendMessage(base.Handle, 0x403, IntPtr.Zero, IntPtr.Zero));
                }
            }
            else
            {
                // With no handle, FPosition holds either the value SetPosition stored or the one
                // DestroyWnd saved from the last window.
                num = this.FPosition;
            }
            return num;
        }

        /// <summary>
        /// The field is always updated, so a colour set before the handle exists is applied later
        /// by CreateWnd, which assigns BackgroundColor again.
        /// </summary>
        internal void SetBackgroundColor(TColor Value)
        {
            this.FBackgroundColor = Value;
            // Any colour other than the sentinel is converted with ColorToRGB first, so system
            // colour values reach the window as concrete RGB values.
            uint num = (Value == (TColor) 0x20000000) ? 0xff000000 : ((uint) Graphics.ColorToRGB(Value));
            if (this.HandleAllocated())
            {
                Windows.SendMessage(base.Handle, 0x2001, IntPtr.Zero, (IntPtr) (int) num);
            }
        }

        /// <summary>
        /// Same pattern as SetBackgroundColor, but it sends message 0x409 instead of 0x2001.
        /// </summary>
        internal void SetBarColor(TColor Value)
        {
            this.FBarColor = Value;
            uint num = (Value == (TColor) 0x20000000) ? 0xff000000 : ((uint) Graphics.ColorToRGB(Value));
            if (this.HandleAllocated())
            {
                Windows.SendMessage(base.Handle, 0x409, IntPtr.Zero, (IntPtr) (int) num);
            }
        }

        /// <summary>
        /// The interval is stored unconditionally but is sent to the window only while the style is
        /// marquee, themes are enabled and Windows is at least version 5.1; otherwise CreateWnd or
        /// SetStyle sends it later.
        /// </summary>
        internal void SetMarqueeInterval(int Value)
        {
            this.FMarqueeInterval = Value;
            if ((((this.FStyle == TProgressBarStyle.pbstMarquee) && Themes.ThemeServices().ThemesEnabled) && SysUtils.CheckWin32Version(5, 1)) && this.HandleAllocated())
            {
                // Inside this branch FStyle is already known to be marquee, so fStyle is always
                // true and wParam is always -1 here.
                bool fStyle = this.FStyle == TProgressBarStyle.pbstMarquee;
                Windows.SendMessage(base.Handle, 0x40a, (IntPtr) (-(fStyle ? 1 : 0)), (IntPtr) this.FMarqueeInterval);
            }
        }

        /// <summary>
        /// Range changes funnel through SetParams so that validation and the min-before-max check
        /// see both ends together; SetMax pairs the new value with the stored FMin, not the
        /// window's value.
        /// </summary>
        internal void SetMax(int Value)
        {
            this.SetParams(this.FMin, Value);
        }

        internal void SetMin(int Value)
        {
            this.SetParams(Value, this.FMax);
        }

        /// <summary>
        /// Orientation is only a creation style bit, added in CreateParams, so the window has to be
        /// recreated for a change to show; setting the same value does nothing.
        /// </summary>
        internal void SetOrientation(TProgressBarOrientation Value)
        {
            if (this.FOrientation != Value)
            {
                this.FOrientation = Value;
                base.RecreateWnd();
            }
        }

        /// <summary>
        /// Validates a new range and applies it to the window and the fields. AMin equal to AMax is
        /// accepted; only AMax below AMin raises.
        /// </summary>
        internal void SetParams(int AMin, int AMax)
        {
            if (AMax < AMin)
            {
                // Builds an EInvalidOperation from the SPropertyOutOfRange resource string,
                // formatted with this instance's class name, and throws it before any field or
                // window changes.
                EInvalidOperation.__n2638342b4b50bc1af2eb73ee expressionInfo1 = EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance;
                string msg = Elrevia.Delphi.Units.System.LoadResString(typeof(Units.Consts), "Elrevia.Vcl.Consts:SPropertyOutOfRange");
                object[] args = new object[] { TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TProgressBar.wf) };
                throw EInvalidOperation.CreateFmt(expressionInfo1, msg, args);
            }
            // In 16-bit mode both ends must lie in 0..0xffff; for example SetParams(0, 70000)
            // reaches ProgressLimitError, whereas in 32-bit mode it is passed through.
            if (!this.F32BitMode && (((AMin < 0) || (AMin > 0xffff)) || ((AMax < 0) || (AMax > 0xffff))))
            {
                ComCtrls.ProgressLimitError();
            }
            // An unchanged range sends nothing to the window, which avoids a needless redraw.
            if ((this.FMin != AMin) || (this.FMax != AMax))
            {
                if (this.HandleAllocated())
                {
                    if (this.F32BitMode)
                    {
                        Windows.SendMessage(base.Handle, 0x406, (IntPtr) AMin, (IntPtr) AMax);
                    }
                    else
                    {
                        // Packs min into the low 16 bits and max into the high 16 bits: for AMin 0
                        // and AMax 100 the lParam is 100 << 16 = 6553600 (0x00640000).
                        int lParam = AMin | (AMax << 0x10);
                        Windows.SendMessage(base.Handle, 0x401, IntPtr.Zero, (IntPtr) lParam);
                    }
                    // This runs before FMin is overwritten, so it compares the old minimum with
                    // the new one. When the minimum is lowered, it sends the message SetPosition
                    // uses, with AMin as the position.
                    if (this.FMin > AMin)
                    {
                        Windows.SendMessage(base.Handle, 0x402, (IntPtr) AMin, IntPtr.Zero);
                    }
                }
                // The fields are updated even when no handle exists, which is how a range set at
                // design time reaches the window in CreateWnd.
                this.FMin = AMin;
                this.FMax = AMax;
            }
        }

        /// <summary>
        /// In 16-bit mode a position outside 0..0xffff goes to ProgressLimitError before anything
        /// is stored or sent.
        /// </summary>
        internal void SetPosition(int Value)
        {
            if (!this.F32BitMode && ((Value < 0) || (Value > 0xffff)))
            {
                ComCtrls.ProgressLimitError();
            }
            if (this.HandleAllocated())
            {
                // With a handle, FPosition is left untouched; the window keeps the value until
                // DestroyWnd reads it back into the field.
                Windows.SendMessage(base.Handle, 0x402, (IntPtr) Value, IntPtr.Zero);
            }
            else
            {
                this.FPosition = Value;
            }
        }

        /// <summary>
        /// Like SetOrientation, smoothness is a style bit set in CreateParams, so a change
        /// recreates the window.
        /// </summary>
        internal void SetSmooth(bool Value)
        {
            if (this.FSmooth != Value)
            {
                this.FSmooth = Value;
                base.RecreateWnd();
            }
        }

        internal void SetSmoothReverse(bool Value)
        {
            // Compares through the SmoothReverse property, which returns FSmoothReverse, so the
            // check is the same as comparing the field.
            if (this.SmoothReverse != Value)
            {
                this.FSmoothReverse = Value;
                base.RecreateWnd();
            }
        }

        /// <summary>
        /// The state is sent only on Windows 6.0 or later with a live handle; it is always stored,
        /// so CreateWnd can apply it to a later window.
        /// </summary>
        internal void SetState(TProgressBarState Value)
        {
            this.FState = Value;
            if (SysUtils.CheckWin32Version(6, 0) && this.HandleAllocated())
            {
                // The message takes the enum's ordinal plus one, so an ordinal of 0 is sent as 1
                // and an ordinal of 2 as 3.
                int index = ((sbyte) this.FState) + 1;
                Windows.SendMessage(base.Handle, 0x410, (IntPtr) index, IntPtr.Zero);
            }
        }

        /// <summary>
        /// An unchanged step sends nothing. CreateWnd resends FStep to every new window, so a step
        /// set before the handle exists is not lost.
        /// </summary>
        internal void SetStep(int Value)
        {
            if (Value != this.FStep)
            {
                this.FStep = Value;
                if (this.HandleAllocated())
                {
                    Windows.SendMessage(base.Handle, 0x404, (IntPtr) this.FStep, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Switching style saves and restores the position around the window recreation, because
        /// the position is not kept while the marquee style is active.
        /// </summary>
        internal void SetStyle(TProgressBarStyle Value)
        {
            if (this.FStyle != Value)
            {
                this.FStyle = Value;
                if (this.FStyle == TProgressBarStyle.pbstMarquee)
                {
                    // Position is read before RecreateWnd, so with a live handle this captures the
                    // window's value, not a possibly stale FPosition.
                    this.FSavedPosition = this.Position;
                    // Switching to marquee turns DoubleBuffered off; switching back to normal does
                    // not turn it on again.
                    this.DoubleBuffered = false;
                }
                if ((Themes.ThemeServices().ThemesEnabled && SysUtils.CheckWin32Version(5, 1)) && this.HandleAllocated())
                {
                    // wParam is -1 when the new style is marquee and 0 when it is normal, and
                    // lParam carries FMarqueeInterval, for example 10 by default.
                    bool fStyle = this.FStyle == TProgressBarStyle.pbstMarquee;
                    Windows.SendMessage(base.Handle, 0x40a, (IntPtr) (-(fStyle ? 1 : 0)), (IntPtr) this.FMarqueeInterval);
                }
                // Recreation is needed because the marquee style bit is added in CreateParams;
                // CreateWnd then resends the marquee message for the new window.
                base.RecreateWnd();
                if (this.FStyle == TProgressBarStyle.pbstNormal)
                {
                    // Restoring after RecreateWnd writes FSavedPosition into the new window, or
                    // into FPosition if there is no handle.
                    this.Position = this.FSavedPosition;
                }
            }
        }

        /// <summary>
        /// Moves the position by Delta through the window only; without a handle the call does
        /// nothing, and FPosition is not changed.
        /// </summary>
        public void StepBy(int Delta)
        {
            if (this.HandleAllocated())
            {
                Windows.SendMessage(base.Handle, 0x403, (IntPtr) Delta, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Advances by the step already given to the window through SetStep or CreateWnd; like
        /// StepBy it has no effect before a handle exists.
        /// </summary>
        public void StepIt()
        {
            if (this.HandleAllocated())
            {
                Windows.SendMessage(base.Handle, 0x405, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Builds the creation parameters; every setter that calls RecreateWnd depends on one of
        /// the style bits added here.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            // In 16-bit mode the common controls are initialised here, since the constructor's
            // InitCommonControl call did not enable 32-bit mode.
            if (!this.F32BitMode)
            {
                CommCtrl.InitCommonControls();
            }
            base.CreateParams(ref Params);
            // Subclasses the common-controls progress window class so the control is drawn and
            // driven by that window.
            this.CreateSubClass(ref Params, "msctls_progress32");
            if (this.FOrientation == TProgressBarOrientation.pbVertical)
            {
                Params.Style |= 4;
            }
            if (this.FSmooth)
            {
                Params.Style |= 1;
            }
            // The marquee bit needs both enabled themes and Windows 5.1 or later; otherwise a
            // marquee style is recorded but the window is created without it.
            if (((this.FStyle == TProgressBarStyle.pbstMarquee) && Themes.ThemeServices().ThemesEnabled) && SysUtils.CheckWin32Version(5, 1))
            {
                Params.Style |= 8;
            }
            // The reverse-smooth bit needs enabled themes and Windows 6.0 or later, a higher
            // version floor than marquee.
            if ((this.FSmoothReverse && Themes.ThemeServices().ThemesEnabled) && SysUtils.CheckWin32Version(6, 0))
            {
                Params.Style |= 0x10;
            }
        }

        [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // The range is sent before Position is restored, so the restored position is set
            // within the restored range rather than the window's initial one.
            if (this.F32BitMode)
            {
                Windows.SendMessage(base.Handle, 0x406, (IntPtr) this.FMin, (IntPtr) this.FMax);
            }
            else
            {
                // Same packing as in SetParams: FMin in the low half and FMax shifted into the
                // high half.
                int lParam = this.FMin | (this.FMax << 0x10);
                Windows.SendMessage(base.Handle, 0x401, IntPtr.Zero, (IntPtr) lParam);
            }
            Windows.SendMessage(base.Handle, 0x404, (IntPtr) this.FStep, IntPtr.Zero);
            // Assigning through the properties reuses the setters, which now see an allocated
            // handle and send their messages.
            this.Position = this.FPosition;
            this.BarColor = this.FBarColor;
            this.BackgroundColor = this.FBackgroundColor;
            this.State = this.FState;
            // Unlike SetMarqueeInterval, this sends the marquee message for either style: -1 with
            // the interval for marquee, 0 otherwise.
            if ((Themes.ThemeServices().ThemesEnabled && SysUtils.CheckWin32Version(5, 1)) && this.HandleAllocated())
            {
                bool fStyle = this.FStyle == TProgressBarStyle.pbstMarquee;
                Windows.SendMessage(base.Handle, 0x40a, (IntPtr) (-(fStyle ? 1 : 0)), (IntPtr) this.FMarqueeInterval);
            }
        }

        /// <summary>
        /// The position must be read while the handle still exists, because afterwards GetPosition
        /// would fall back to FPosition; this is what carries the position across RecreateWnd.
        /// </summary>
        protected internal override void DestroyWnd()
        {
            this.FPosition = this.Position;
            base.DestroyWnd();
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class wf : TWinControl.mg
        {
            /// <summary>
            /// Records TProgressBar's type handle and the parent value atk, so instances created
            /// through this class are TProgressBar objects.
            /// </summary>
            public wf()
            {
                this.FInstanceTypeHandle = typeof(TProgressBar).TypeHandle;
                this.FClassParent = TWinControl.mg.atk;
            }

            /// <summary>
            /// Creates a new TProgressBar with the given owner. This is the path by which code
            /// holding only a wf instance can build the control.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TProgressBar(AOwner);
            }

            /// <summary>
            /// Stores a single wf instance in bda, then makes sure TProgressBar's own class
            /// constructor has also run.
            /// </summary>
            static wf()
            {
                bda = new TProgressBar.wf();
                RuntimeHelpers.RunClassConstructor(typeof(TProgressBar).TypeHandle);
            }
        }

        /// <summary>
        /// From here down, most members expose base-class properties and events unchanged,
        /// re-declared with Browsable and DefaultValue attributes; the get_, set_ and stored_ trios
        /// forward to the base the same way.
        /// </summary>
        [DefaultValue((short) 0), Browsable(true)]
        public TAlign Align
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

        [Browsable(true), DefaultValue(0)]
        public TBorderWidth BorderWidth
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
        /// The DefaultValue is the same sentinel the constructor assigns, so an untouched colour
        /// matches the declared default.
        /// </summary>
        [Browsable(true), DefaultValue(0x20000000)]
        public TColor BackgroundColor
        {
            get
            {
                return this.FBackgroundColor;
            }
            set
            {
                this.SetBackgroundColor(value);
            }
        }

        [Browsable(true), DefaultValue(0x20000000)]
        public TColor BarColor
        {
            get
            {
                return this.FBarColor;
            }
            set
            {
                this.SetBarColor(value);
            }
        }

        [SpecialName]
        public bool get_DoubleBuffered()
        {
            return base.DoubleBuffered;
        }

        [SpecialName]
        public void set_DoubleBuffered(bool Value)
        {
            base.DoubleBuffered = Value;
        }

        public bool stored_DoubleBuffered()
        {
            return base.stored_DoubleBuffered();
        }

        [Browsable(true), DefaultValue((short) -12)]
        public TCursor DragCursor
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

        [Browsable(true), DefaultValue((short) 0)]
        public TDragKind DragKind
        {
            get
            {
                return base.DragKind;
            }
            set
            {
                base.DragKind = value;
            }
        }

        [DefaultValue((short) 0), Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            set
            {
                base.DragMode = value;
            }
        }

        [SpecialName]
        public bool get_Enabled()
        {
            return base.Enabled;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        [SpecialName]
        public string get_Hint()
        {
            return base.Hint;
        }

        [SpecialName]
        public void set_Hint(string Value)
        {
            base.Hint = Value;
        }

        public bool stored_Hint()
        {
            return base.stored_Hint();
        }

        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In]
            set
            {
                base.Constraints = value;
            }
        }

        /// <summary>
        /// Min and Max read through GetMin and GetMax, so in 32-bit mode with a handle they report
        /// the window's range rather than the fields.
        /// </summary>
        [DefaultValue(0), Browsable(true)]
        public int Min
        {
            get
            {
                return this.GetMin();
            }
            set
            {
                this.SetMin(value);
            }
        }

        [DefaultValue(100), Browsable(true)]
        public int Max
        {
            get
            {
                return this.GetMax();
            }
            set
            {
                this.SetMax(value);
            }
        }

        [DefaultValue((short) 0), Browsable(true)]
        public TProgressBarOrientation Orientation
        {
            get
            {
                return this.FOrientation;
            }
            set
            {
                this.SetOrientation(value);
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentDoubleBuffered
        {
            get
            {
                return base.ParentDoubleBuffered;
            }
            set
            {
                base.ParentDoubleBuffered = value;
            }
        }

        [DefaultValue((short) -1), Browsable(true)]
        public bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [Browsable(true)]
        public TPopupMenu PopupMenu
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

        /// <summary>
        /// Reading Position is live while a handle exists, so a value moved by StepIt or StepBy
        /// shows here even though FPosition is unchanged.
        /// </summary>
        [DefaultValue(0), Browsable(true)]
        public int Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Reads return the stored interval even when it has not been sent, for example while the
        /// style is normal.
        /// </summary>
        [DefaultValue(10), Browsable(true)]
        public int MarqueeInterval
        {
            get
            {
                return this.FMarqueeInterval;
            }
            set
            {
                this.SetMarqueeInterval(value);
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public bool SmoothReverse
        {
            get
            {
                return this.FSmoothReverse;
            }
            set
            {
                this.SetSmoothReverse(value);
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public TProgressBarStyle Style
        {
            get
            {
                return this.FStyle;
            }
            set
            {
                this.SetStyle(value);
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public bool Smooth
        {
            get
            {
                return this.FSmooth;
            }
            set
            {
                this.SetSmooth(value);
            }
        }

        /// <summary>
        /// Step reads the stored FStep; SetStep keeps it equal to what was last sent to any live
        /// window.
        /// </summary>
        [DefaultValue(10), Browsable(true)]
        public int Step
        {
            get
            {
                return this.FStep;
            }
            set
            {
                this.SetStep(value);
            }
        }

        /// <summary>
        /// State reads the field, which on Windows older than 6.0 may never have been sent to the
        /// window.
        /// </summary>
        [DefaultValue((short) 0), Browsable(true)]
        public TProgressBarState State
        {
            get
            {
                return this.FState;
            }
            set
            {
                this.SetState(value);
            }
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

        [DefaultValue((short) -1), Browsable(true)]
        public TTabOrder TabOrder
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

        [Browsable(true), DefaultValue((short) 0)]
        public bool TabStop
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

        /// <summary>
        /// Each get_, set_, add and remove member for events is marked Synchronized, so while it
        /// forwards to the base it holds the lock on this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        /// <summary>
        /// The event accessors and the get_/set_ pair both delegate to the base, so they act on the
        /// same underlying handler.
        /// </summary>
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
        public TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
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
            return base.get_OnDragOver();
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
            return base.get_OnEndDock();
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
            return base.get_OnEndDrag();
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
            return base.get_OnEnter();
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
            return base.get_OnExit();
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
        public TMouseActivateEvent get_OnMouseActivate()
        {
            return base.get_OnMouseActivate();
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
            return base.get_OnMouseDown();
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
            return base.get_OnMouseEnter();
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
            return base.get_OnMouseLeave();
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
            return base.get_OnMouseMove();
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
            return base.get_OnMouseUp();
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
        public TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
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
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        /// <summary>
        /// Like every event above, OnStartDrag adds no logic of its own; it only forwards to the
        /// base under the instance lock.
        /// </summary>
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
    }
}
