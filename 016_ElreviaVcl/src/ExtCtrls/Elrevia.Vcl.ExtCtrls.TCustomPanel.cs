/*
 * Implements a panel control that draws an optional outer bevel, a border band in the panel's own
 * color, an optional inner bevel and a caption aligned by two alignment settings. The BorderWidth,
 * BevelInner, BevelOuter and BevelWidth values feed three places that must stay in agreement:
 * AdjustClientRect shrinks the client area by them, Paint draws the frames in that band, and
 * WMWindowPosChanged uses the same sum to repaint only the edge strips on resize. BorderStyle and
 * Ctl3D only take effect through CreateParams, so their change paths recreate the window rather
 * than just repainting. During docking a flag set in DockClient makes CanAutoSize refuse, so the
 * manual sizing done there is not overridden.
 */
namespace Elrevia.Vcl.ExtCtrls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Messages;
    
    public partial class TCustomPanel : Elrevia.Vcl.Controls.TCustomControl
    {
        #region Methods
        
        /// <summary>
        /// Forces the Unit class constructor to run before any TCustomPanel code, so whatever that
        /// unit initializes (such as the Frame3D helper used by Paint) is ready first.
        /// </summary>
        static TCustomPanel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TCustomPanel(Component AOwner) : 
                base(AOwner)
        {
            this.ControlStyle = Elrevia.Vcl.Controls.TControlStyle.csAcceptsControls | Elrevia.Vcl.Controls.TControlStyle.csCaptureMouse | Elrevia.Vcl.Controls.TControlStyle.csClickEvents | Elrevia.Vcl.Controls.TControlStyle.csSetCaption | Elrevia.Vcl.Controls.TControlStyle.csOpaque | Elrevia.Vcl.Controls.TControlStyle.csDoubleClicks | Elrevia.Vcl.Controls.TControlStyle.csReplicatable;
            // Under themes the panel stops being opaque and paints over its parent's background;
            // SetParentBackground later keeps csOpaque the inverse of this choice.
            if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
            {
                this.ControlStyle = ((this.ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csParentBackground) & ~Elrevia.Vcl.Controls.TControlStyle.csOpaque);
            }
            // Default layout: 185 by 41 pixels, caption centered both ways, one raised outer bevel
            // of minimum width and no window border.
            this.Width = 185;
            this.Height = 41;
            this.awk = Elrevia.Vcl.Classes.TAlignment.taCenter;
            this.awl = Elrevia.Vcl.Classes.TVerticalAlignment.taVerticalCenter;
            this.BevelOuter = Elrevia.Vcl.Controls.TBevelCut.bvRaised;
            this.BevelWidth = Elrevia.Vcl.Controls.TBevelWidth.MinValue;
            this.awi = Elrevia.Vcl.Forms.TBorderStyle.bsNone;
            this.Color = ((Elrevia.Vcl.Graphics.TColor)(-16777201));
            // awj backs FullRepaint, so new panels repaint fully on every move or resize unless a
            // caller turns it off.
            this.awj = true;
            this.UseDockManager = true;
        }
        
        [MessageMethod(45115)]
        public virtual void CMBorderChanged(ref TMessage Message)
        {
            // The base handler runs first, then the panel invalidates so the frame is drawn for
            // the new border state.
            base.CMBorderChanged(ref Message);
            this.Invalidate();
        }
        
        [MessageMethod(45074)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            // Only a repaint is needed because the caption is drawn by Paint rather than by the
            // window.
            this.Invalidate();
        }
        
        [MessageMethod(45072)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            // Ctl3D only changes the window styles in CreateParams when the border is bsSingle, so
            // only then is the window rebuilt to pick up the new styles.
            if (((Elrevia.Vcl.Controls.Unit.NewStyleControls && (this.awi == Elrevia.Vcl.Forms.TBorderStyle.bsSingle))))
            {
                this.RecreateWnd();
            }
            base.CMCtl3DChanged(ref Message);
        }
        
        [MessageMethod(45106)]
        public virtual void CMIsToolControl(ref TMessage Message)
        {
            // Result becomes 1 only while Locked is false; when Locked is true the message's
            // Result is left as it arrived.
            if ((!this.c))
            {
                Message.Result = 1;
            }
        }
        
        [MessageMethod(71)]
        public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
        {
            int i;
            Elrevia.Vcl.Types.TRect r = new Elrevia.Vcl.Types.TRect();
            // A caption's drawn position depends on the full size, so any caption (or FullRepaint)
            // forces a whole-panel invalidation.
            if ((this.FullRepaint || (Elrevia.Delphi.Units.System.CompareStr(this.Caption, "") != 0)))
            {
                this.Invalidate();
            }
            else
            {
                // i is the width of the painted frame band, the same sum AdjustClientRect removes
                // from each side; with no bevels and no border there is nothing to repaint at the
                // edges.
                i = ((int)(this.BorderWidth));
                if ((this.BevelInner != Elrevia.Vcl.Controls.TBevelCut.bvNone))
                {
                    i = (i + ((int)(this.BevelWidth)));
                }
                if ((this.BevelOuter != Elrevia.Vcl.Controls.TBevelCut.bvNone))
                {
                    i = (i + ((int)(this.BevelWidth)));
                }
                if ((i > 0))
                {
                    // r uses Width and Height as read before base.WMWindowPosChanged runs below.
                    r.Right = this.Width;
                    r.Bottom = this.Height;
                    if ((Message.WindowPos.cx != r.Right))
                    {
                        r.Top = 0;
                        // Example: Width 185, BorderWidth 2 and one bevel of width 1 give i = 3,
                        // so the strip from x = 181 to 185 is invalidated when the width changes.
                        r.Left = ((r.Right - i) 
                                    - 1);
                        Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, ref r, (Elrevia.Delphi.LongBool)1);
                    }
                    if ((Message.WindowPos.cy != r.Bottom))
                    {
                        r.Left = 0;
                        // Same for height: Height 41 with i = 3 invalidates the strip from y = 37
                        // to 41.
                        r.Top = ((r.Bottom - i) 
                                    - 1);
                        Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, ref r, (Elrevia.Delphi.LongBool)1);
                    }
                }
            }
            base.WMWindowPosChanged(ref Message);
        }
        
        internal void SetAlignment(Elrevia.Vcl.Classes.TAlignment Value)
        {
            this.awk = Value;
            // Alignment only affects where Paint draws the caption, so no realignment is needed.
            this.Invalidate();
        }
        
        internal void SetBevelInner(Elrevia.Vcl.Controls.TBevelCut Value)
        {
            this.awe = Value;
            // Realign is needed because AdjustClientRect subtracts the bevel widths, so child
            // controls must move; Invalidate then redraws the frame.
            this.Realign();
            this.Invalidate();
        }
        
        internal void SetBevelOuter(Elrevia.Vcl.Controls.TBevelCut Value)
        {
            this.awf = Value;
            this.Realign();
            this.Invalidate();
        }
        
        internal void SetBevelWidth(Elrevia.Vcl.Controls.TBevelWidth Value)
        {
            this.awg = Value;
            this.Realign();
            this.Invalidate();
        }
        
        internal void SetBorderWidth(Elrevia.Vcl.Controls.TBorderWidth Value)
        {
            this.awh = Value;
            this.Realign();
            this.Invalidate();
        }
        
        internal void SetBorderStyle(Elrevia.Vcl.Forms.TBorderStyle Value)
        {
            // The comparison avoids recreating the window when the value is unchanged;
            // CreateParams reads awi, so a new border style only applies once the window is
            // rebuilt.
            if ((this.awi != Value))
            {
                this.awi = Value;
                this.RecreateWnd();
            }
        }
        
        internal void SetVerticalAlignment([System.Runtime.InteropServices.In()] Elrevia.Vcl.Classes.TVerticalAlignment Value)
        {
            this.awl = Value;
            this.Invalidate();
        }
        
        protected internal override int DockClient(Elrevia.Vcl.Controls.TDragDockObject DockSource, Elrevia.Vcl.Types.TPoint MousePos)
        {
            int Result;
            // When AutoSize is on, awd is raised for the whole docking so CanAutoSize returns
            // false and does not undo the size set here.
            if ((this.AutoSize != false))
            {
                this.awd = true;
                try
                {
                    int w;
                    Elrevia.Vcl.Types.TRect r = DockSource.DockRect;
                    switch (this.Align)
                    {
                        case Elrevia.Vcl.Controls.TAlign.alLeft:
                            // A zero-sized dimension along the aligned side is given the dock
                            // rectangle's size; panels that already have a size keep it.
                            if ((this.Width == 0))
                            {
                                this.Width = (r.Right - r.Left);
                            }
                            break;
                        case Elrevia.Vcl.Controls.TAlign.alRight:
                            if ((this.Width == 0))
                            {
                                // For a right-aligned panel the new width grows to the left: with
                                // Left 500 and a dock rectangle 120 wide, bounds become Left 380,
                                // width 120, so the right edge stays put.
                                w = (r.Right - r.Left);
                                this.SetBounds((this.Left - w), this.Top, w, this.Height);
                            }
                            break;
                        case Elrevia.Vcl.Controls.TAlign.alTop:
                            if ((this.Height == 0))
                            {
                                this.Height = (r.Bottom - r.Top);
                            }
                            break;
                        case Elrevia.Vcl.Controls.TAlign.alBottom:
                            if ((this.Height == 0))
                            {
                                w = (r.Bottom - r.Top);
                                // Bottom-aligned panels grow upward in the same way, keeping the
                                // bottom edge fixed.
                                this.SetBounds(this.Left, (this.Top - w), this.Width, w);
                            }
                            break;
                    }
                    Result = base.DockClient(DockSource, MousePos);
                    // Reached only when the base call returns without throwing, resetting
                    // CurrentException to null.
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
                finally
                {
                    // The finally block clears awd even if docking throws, so autosizing is not
                    // left disabled.
                    this.awd = false;
                }
            }
            else
            {
                Result = base.DockClient(DockSource, MousePos);
            }
            return Result;
        }
        
        protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // Adds the style bits that the ci.a table holds for the current border style.
            Params.Style = (Params.Style 
                        | TCustomPanel.ci.a[((int)(this.awi))]);
            if (((Elrevia.Vcl.Controls.Unit.NewStyleControls 
                        && (this.Ctl3D 
                        && (this.awi == Elrevia.Vcl.Forms.TBorderStyle.bsSingle)))))
            {
                // For a single 3D border in new-style controls, a style bit is masked off and an
                // extended style bit is added in its place.
                Params.Style = (Params.Style & 4286578687u);
                Params.ExStyle = (Params.ExStyle | 512u);
            }
            // Masking runs after base.CreateParams, so it trims the window class style the base
            // has already set.
            Params.WindowClass.style = (Params.WindowClass.style & 4294967292u);
        }
        
        protected internal override void AdjustClientRect(ref Elrevia.Vcl.Types.TRect Rect)
        {
            int i;
            base.AdjustClientRect(ref Rect);
            // Example: BorderWidth 2 and both bevels at width 1 shrink each side by 2 and then by
            // 2 more, so a 185 by 41 client area becomes 177 by 33.
            Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, -((int)(this.BorderWidth)), -((int)(this.BorderWidth)));
            i = 0;
            if ((this.BevelInner != Elrevia.Vcl.Controls.TBevelCut.bvNone))
            {
                i = (i + ((int)(this.BevelWidth)));
            }
            if ((this.BevelOuter != Elrevia.Vcl.Controls.TBevelCut.bvNone))
            {
                i = (i + ((int)(this.BevelWidth)));
            }
            Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, ((int)(-i)), ((int)(-i)));
        }
        
        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            bool Result;
            // Returns false while DockClient is sizing the panel (awd set) or when the base
            // refuses; otherwise the base's proposed NewWidth and NewHeight stand.
            if ((this.awd || (!base.CanAutoSize(ref NewWidth, ref NewHeight))))
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }
        
        protected internal override void Paint()
        {
            TCustomPanel.cj uc = new TCustomPanel.cj();
            Elrevia.Vcl.Graphics.TCanvas C;
            int Flags;
            // R is passed by ref to each Frame3D call, so the rectangle each call leaves becomes
            // the area for the next frame, the fill and the caption.
            Elrevia.Vcl.Types.TRect R = this.GetClientRect();
            if ((this.BevelOuter != Elrevia.Vcl.Controls.TBevelCut.bvNone))
            {
                TCustomPanel.GetBevelColors(ref uc, this.BevelOuter);
                Unit.Frame3D(this.Canvas, ref R, uc.TopColor, uc.BottomColor, ((int)(this.BevelWidth)));
            }
            // The border band is drawn between the two bevels in the panel's own color, matching
            // the order of the sums in AdjustClientRect.
            Unit.Frame3D(this.Canvas, ref R, this.Color, this.Color, ((int)(this.BorderWidth)));
            if ((this.BevelInner != Elrevia.Vcl.Controls.TBevelCut.bvNone))
            {
                TCustomPanel.GetBevelColors(ref uc, this.BevelInner);
                Unit.Frame3D(this.Canvas, ref R, uc.TopColor, uc.BottomColor, ((int)(this.BevelWidth)));
            }
            C = this.Canvas;
            // The interior is filled only when the panel is not showing its parent's background
            // through; otherwise the themed parent background is left visible.
            if (((!Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled || 
                        !this.ParentBackground)))
            {
                C.Brush.Color = this.Color;
                C.FillRect(R);
            }
            // A clear brush keeps DrawText from painting a box behind the caption.
            C.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
            C.Font = this.Font;
            // Flags combine a fixed base value with entries from the cl tables chosen by vertical
            // (awl) and horizontal (awk) alignment, then are adjusted for right-to-left reading.
            Flags = (96 
                        | (TCustomPanel.cl.b[((int)(this.awl))] 
                        | TCustomPanel.cl.a[((int)(this.awk))]));
            Flags = this.DrawTextBiDiModeFlags(Flags);
            // A length of -1 tells DrawText that the caption string is null-terminated.
            Elrevia.Vcl.Windows.Unit.DrawText(C.Handle, this.Caption, -1, ref R, ((uint)(Flags)));
        }
        
        public override Elrevia.Vcl.Classes.TAlignment GetControlsAlignment()
        {
            return this.Alignment;
        }
        
        protected internal override void SetParentBackground(bool Value)
        {
            if (Value)
            {
                // Showing the parent's background means the panel no longer paints its whole area,
                // so csOpaque is cleared; otherwise it is set.
                this.ControlStyle = (this.ControlStyle & ~Elrevia.Vcl.Controls.TControlStyle.csOpaque);
            }
            else
            {
                this.ControlStyle = (this.ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csOpaque);
            }
            // Once ParentBackground is set explicitly, stored_ParentBackground reports true so the
            // value is saved.
            this.d = true;
            base.SetParentBackground(Value);
        }
        
        protected internal new bool stored_Color()
        {
            return base.stored_Color();
        }
        
        public bool stored_ParentBackground()
        {
            return this.d;
        }
        
        #endregion
        #region Properties
        
        protected internal Elrevia.Vcl.Classes.TAlignment Alignment
        {
            get
            {
                return this.awk;
            }
            set
            {
                this.SetAlignment(value);
            }
        }
        
        protected internal Elrevia.Vcl.Controls.TBevelCut BevelInner
        {
            get
            {
                return this.awe;
            }
            set
            {
                this.SetBevelInner(value);
            }
        }
        
        protected internal Elrevia.Vcl.Controls.TBevelCut BevelOuter
        {
            get
            {
                return this.awf;
            }
            set
            {
                this.SetBevelOuter(value);
            }
        }
        
        protected internal Elrevia.Vcl.Controls.TBevelWidth BevelWidth
        {
            get
            {
                return this.awg;
            }
            set
            {
                this.SetBevelWidth(value);
            }
        }
        
        protected internal Elrevia.Vcl.Controls.TBorderWidth BorderWidth
        {
            get
            {
                return this.awh;
            }
            set
            {
                this.SetBorderWidth(value);
            }
        }
        
        protected internal Elrevia.Vcl.Forms.TBorderStyle BorderStyle
        {
            get
            {
                return this.awi;
            }
            set
            {
                this.SetBorderStyle(value);
            }
        }
        
        /// <summary>
        /// Color, ParentColor and ParentBackground are redeclared with new only to set their
        /// visibility; they read and write the base members unchanged.
        /// </summary>
        protected internal new Elrevia.Vcl.Graphics.TColor Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
            }
        }
        
        protected internal bool FullRepaint
        {
            get
            {
                return this.awj;
            }
            set
            {
                this.awj = value;
            }
        }
        
        /// <summary>
        /// Locked reads and writes c, which CMIsToolControl checks.
        /// </summary>
        protected internal bool Locked
        {
            get
            {
                return this.c;
            }
            set
            {
                this.c = value;
            }
        }
        
        protected internal new bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            set
            {
                base.ParentColor = value;
            }
        }
        
        protected internal Elrevia.Vcl.Classes.TVerticalAlignment VerticalAlignment
        {
            get
            {
                return this.awl;
            }
            set
            {
                this.SetVerticalAlignment(value);
            }
        }
        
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
        
        #endregion

        private static void GetBevelColors([System.Runtime.InteropServices.In()] ref TCustomPanel.cj Colors, Elrevia.Vcl.Controls.TBevelCut Bevel)
        {
            // Any bevel other than bvLowered gets the first pair of system colors; bvLowered swaps
            // the top and bottom colors so the frame looks pressed in.
            Colors.TopColor = ((Elrevia.Vcl.Graphics.TColor)(-16777196));
            if ((Bevel == Elrevia.Vcl.Controls.TBevelCut.bvLowered))
            {
                Colors.TopColor = ((Elrevia.Vcl.Graphics.TColor)(-16777200));
            }
            Colors.BottomColor = ((Elrevia.Vcl.Graphics.TColor)(-16777200));
            if ((Bevel == Elrevia.Vcl.Controls.TBevelCut.bvLowered))
            {
                Colors.BottomColor = ((Elrevia.Vcl.Graphics.TColor)(-16777196));
            }
        }

        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class TCustomPanelClass : Elrevia.Vcl.Controls.TCustomControl.hd
        {

            static TCustomPanelClass()
            {
                // Creates the single class object in cpt and makes sure TCustomPanel's static
                // constructor has run.
                cpt = new TCustomPanel.TCustomPanelClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomPanel).TypeHandle);
            }

            public TCustomPanelClass()
            {
                // Records which type this class object builds and links it to the parent control
                // class's object.
                this.FInstanceTypeHandle = typeof(TCustomPanel).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Factory that builds a TCustomPanel with the given owner, running the
                // constructor's default settings.
                return new TCustomPanel(AOwner);
            }
        }
    }
}
