/*
 * Implements a header control made of titled sections, each with a stored width. The sections are
 * painted left to right across the client area, and the last one drawn is stretched to fill the
 * space that remains. GetWidth and SetWidth back the SectionWidth indexer, and width changes
 * trigger a repaint. A mouse resize runs in three steps: MouseDown captures the mouse while
 * FCanResize is set, MouseMove recomputes the dragged section's width and raises OnSizing, and
 * MouseUp releases capture, raises OnSized and clears FCanResize. The border style is applied in
 * CreateParams, so changing it recreates the window.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public class THeader : TCustomControl
    {
        /// <summary>
        /// Class reference for THeader. It records THeader's type handle and parent class, and its
        /// factory override builds a THeader for the given owner.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TCustomControl.ml
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(THeader).TypeHandle;
                FClassParent = TCustomControl.ml.atp;
            }


            /// <summary>
            /// Creating the shared instance and then forcing THeader's static constructor means the
            /// ExtCtrls unit initialization also runs when this class reference is first touched.
            /// </summary>
            static MetaClass()
            {
                azt = new THeader.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(THeader).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object result = new THeader(AOwner);
                return result;
            }
        }


        /// <summary>
        /// Only a real change recreates the window, because the border style is read in
        /// CreateParams when the window is built.
        /// </summary>
        internal void SetBorderStyle(TBorderStyle Value)
        {
            if (Value != FBorderStyle)
            {
                FBorderStyle = Value;
                RecreateWnd();
            }
            return;
        }

        /// <summary>
        /// Empties the list only when it exists; the list object itself is freed afterwards in
        /// Dispose.
        /// </summary>
        internal void FreeSections()
        {
            if (FSections != null)
            {
                FSections.Clear();
            }
            return;
        }

        /// <summary>
        /// Assign replaces the content of the existing list instead of swapping the object, so the
        /// list created in the constructor keeps its link back to this header.
        /// </summary>
        internal void SetSections(TStrings Strings)
        {
            FSections.Assign(Strings);
            return;
        }

        /// <summary>
        /// The last section reports whatever client width the earlier sections leave, not its
        /// stored value. With ClientWidth 250 and stored widths 50, 60, 90, GetWidth(2) returns 250
        /// - 110 = 140. Other valid indices return the stored width, and anything out of range
        /// returns 0. On an empty list, X = -1 matches Count - 1, the loop does not run, and the
        /// result is the full ClientWidth.
        /// </summary>
        internal int GetWidth(int X)
        {
            int i;
            if (X == FSections.Count - 1)
            {
                int sum = 0;
                int start = 0;
                for (int i1 = start; i1 <= X - 1; ++i1)
                {
                    sum += (((ff)FSections).FList[i1] as fg).Width;
                }
                i = ClientWidth - sum;
            }
            else if (X >= 0 && X < FSections.Count)
            {
                i = (((ff)FSections).FList[X] as fg).Width;
            }
            else
            {
                i = 0;
            }
            return i;
        }

        /// <summary>
        /// Negative indices are ignored. For the last section the stored value changes, but
        /// GetWidth still reports the remaining space.
        /// </summary>
        internal void SetWidth(int X, int Value)
        {
            if (X >= 0)
            {
                (((ff)FSections).FList[X] as fg).Width = Value;
                Invalidate();
            }
            return;
        }

        /// <summary>
        /// Keeps the position carried by the message in FHitTest after base handling has run.
        /// </summary>
        [MessageMethod(0x0084)]
        public virtual void WMNCHitTest(ref TWMPosition Msg)
        {
            base.WMNCHitTest(ref Msg);
            TSmallPoint loc_1 = Msg.Pos;
            TPoint loc_2;
            loc_2.X = loc_1.X;
            loc_2.Y = loc_1.Y;
            FHitTest = loc_2;
        }

        /// <summary>
        /// Repaints after any resize because the last section's drawn width depends on ClientWidth.
        /// </summary>
        [MessageMethod(0x0005)]
        public virtual void WMSize(ref TWMSize Msg)
        {
            base.WMSize(ref Msg);
            Invalidate();
        }

        /// <summary>
        /// Each rectangle starts where the previous one ended, and the text is vertically centred
        /// using the height of "T".
        /// </summary>
        protected internal override void Paint()
        {
            TCanvas canvas = Canvas;
            canvas.Font = Font;
            canvas.Brush.Color = TColor.clBtnFace;

            int loc = 0;
            int y = (ClientHeight - Canvas.TextHeight("T")) / 2;
            TRect render = Types.Rect(0, 0, 0, ClientHeight);
            int w = 0;
            string s = "";
            // Once every section has been used, w and s keep their previous values. With no
            // sections they stay 0 and empty, so a single pass spans the whole client area with no
            // title.
            do
            {
                if (loc < FSections.Count)
                {
                    fg li = ((ff)FSections).FList[loc] as fg;
                    w = li.Width;
                    s = li.Title;
                    ++loc;
                }
                render.Left = render.Right;
                render.Right = render.Right + w;

                // The rectangle is stretched to the client edge when fewer than 2 pixels remain or
                // when this is the last section; either case ends the loop. With ClientWidth 250
                // and widths 100, 149, 50, the second rectangle ends at 249 and is stretched to
                // 250, so the third section is never drawn.
                if (ClientWidth - render.Right < 2 || loc == FSections.Count)
                {
                    render.Right = ClientWidth;
                }
                // Text is clipped to the rectangle inset by one pixel, so it stays inside the
                // edges drawn next, and it starts 3 pixels in from the left.
                canvas.TextRect(Types.Rect(render.Left + 1, render.Top + 1, render.Right - 1, render.Bottom - 1), render.Left + 3, y, s);
                // The edge is drawn in two calls that use the same style and different side flags.
                Windows.DrawEdge(Canvas.Handle, ref render, 4, 3);
                Windows.DrawEdge(Canvas.Handle, ref render, 4, 12);
            }
            while (render.Right != ClientWidth);
        }

        /// <summary>
        /// Adds the window style looked up for FBorderStyle, which is why SetBorderStyle must
        /// recreate the window, and clears the two lowest bits of the window class style.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            Params.Style = Params.Style | fh.BorderStyles[(byte) FBorderStyle];
            Params.WindowClass.style = Params.WindowClass.style & ~0x0003u;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, capture is taken for a right click in design
        /// mode or a left click at any time. In both cases it happens only while FCanResize is set,
        /// and MouseMove checks for this capture before resizing.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && Button == TMouseButton.mbRight || Button == TMouseButton.mbLeft) && FCanResize)
            {
                Windows.SetCapture(Handle);
            }
            return;
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            if (Windows.GetCapture() == Handle && FCanResize)
            {
                // sum ends as the right edge of the section being resized plus 2, and loc as the
                // smallest X allowed for that edge.
                int sum = 2;
                int start = 0;
                for (int i = start; i <= FResizeSection; ++i)
                {
                    sum += (((ff)FSections).FList[i] as fg).Width;
                }

                // Worked case: widths 80 and 60, FResizeSection 1, FMouseOffset 0 and X 120. Then
                // sum is 142 and loc is 84, so X stays 120. The width drops by 142 - 120 - 2 = 20,
                // to 40, which moves the section's right edge from 140 to 120.
                int loc;
                if (FResizeSection > 0)
                {
                    loc = sum - (((ff)FSections).FList[FResizeSection] as fg).Width + 2;
                }
                else
                {
                    loc = 2;
                }
                // X is clamped so the edge cannot pass the section's left bound or come within 2
                // pixels of the client's right side.
                int w = ClientWidth - 2;
                if (X < loc)
                {
                    X = loc;
                }
                if (X > w)
                {
                    X = w;
                }
                (((ff)FSections).FList[FResizeSection] as fg).Width -= sum - X - 2 - FMouseOffset;
                // OnSizing sees every intermediate width, and Refresh repaints at once instead of
                // waiting for an invalidation.
                Sizing(FResizeSection, (((ff)FSections).FList[FResizeSection] as fg).Width);
                Refresh();
            }
            return;
        }

        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Releasing capture, reporting the final width through Sized and clearing FCanResize
            // together end the drag, so later mouse moves resize nothing.
            if (FCanResize)
            {
                Windows.ReleaseCapture();
                Sized(FResizeSection, (((ff)FSections).FList[FResizeSection] as fg).Width);
                FCanResize = false;
            }
            base.MouseUp(Button, Shift, X, Y);
            return;
        }

        protected internal virtual void Sizing(int ASection, int AWidth)
        {
            if (FOnSizing != null)
            {
                FOnSizing(this, ASection, AWidth);
            }
        }

        /// <summary>
        /// In design mode, after the handler runs, the parent form's designer is marked as
        /// modified.
        /// </summary>
        protected internal virtual void Sized(int ASection, int AWidth)
        {
            if (FOnSized != null)
            {
                FOnSized(this, ASection, AWidth);
            }
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                TCustomForm form = Forms.GetParentForm(this, true);
                if (form != null)
                {
                    form.Designer.Modified();
                }
            }
        }

        /// <summary>
        /// Reads and writes differ for the last section: reading returns the remaining client width
        /// from GetWidth, while writing stores the value that SetWidth keeps.
        /// </summary>
        [IndexerName("SectionWidth")]
        [Browsable(false)]
        public int this[int X]
        {
            get
            {
                int result = this.GetWidth(X);
                return result;
            }
            set { SetWidth(X, value); }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public TAlign Align
        {
            get
            {
                TAlign result = base.Align;
                return result;
            }
            set { base.Align = value; }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool AllowResize
        {
            get
            {
                bool result = FAllowResize;
                return result;
            }
            set { FAllowResize = value; }
        }

        [SpecialName]
        public TAnchors get_Anchors()
        {
            TAnchors result = base.Anchors;
            return result;
        }

        [SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
            return;
        }

        public bool stored_Anchors()
        {
            bool result = base.stored_Anchors();
            return result;
        }

        /// <summary>
        /// Setting goes through SetBorderStyle so the window is rebuilt with the new style.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle result = FBorderStyle;
                return result;
            }
            set { SetBorderStyle(value); }
        }

        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = base.Constraints;
                return result;
            }
            [param: In]
            set { base.Constraints = value; }
        }

        [SpecialName]
        public bool get_DoubleBuffered()
        {
            bool result = base.DoubleBuffered;
            return result;
        }

        [SpecialName]
        public void set_DoubleBuffered(bool Value)
        {
            base.DoubleBuffered = Value;
            return;
        }

        public bool stored_DoubleBuffered()
        {
            bool result = base.stored_DoubleBuffered();
            return result;
        }

        [SpecialName]
        public bool get_Enabled()
        {
            bool result = base.Enabled;
            return result;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
            return;
        }

        public bool stored_Enabled()
        {
            bool result = base.stored_Enabled();
            return result;
        }

        [SpecialName]
        public TFont get_Font()
        {
            TFont result = base.Font;
            return result;
        }

        [SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
            return;
        }

        public bool stored_Font()
        {
            bool result = base.stored_Font();
            return result;
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentDoubleBuffered
        {
            get
            {
                bool result = base.ParentDoubleBuffered;
                return result;
            }
            set { base.ParentDoubleBuffered = value; }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentFont
        {
            get
            {
                bool result = base.ParentFont;
                return result;
            }
            set { base.ParentFont = value; }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentShowHint
        {
            get
            {
                bool result = base.ParentShowHint;
                return result;
            }
            set { base.ParentShowHint = value; }
        }

        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu result = base.PopupMenu;
                return result;
            }
            set { base.PopupMenu = value; }
        }

        /// <summary>
        /// Setting copies the given strings into the owned list through SetSections instead of
        /// replacing the list.
        /// </summary>
        [Browsable(true)]
        public TStrings Sections
        {
            get
            {
                TStrings result = FSections;
                return result;
            }
            set { SetSections(value); }
        }

        [SpecialName]
        public bool get_ShowHint()
        {
            bool result = base.ShowHint;
            return result;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
            return;
        }

        public bool stored_ShowHint()
        {
            bool result = base.stored_ShowHint();
            return result;
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public TTabOrder TabOrder
        {
            get
            {
                TTabOrder result = base.TabOrder;
                return result;
            }
            set { base.TabOrder = value; }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool TabStop
        {
            get
            {
                bool result = base.TabStop;
                return result;
            }
            set { base.TabStop = value; }
        }

        [SpecialName]
        public bool get_Visible()
        {
            bool result = base.Visible;
            return result;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
            return;
        }

        public bool stored_Visible()
        {
            bool result = base.stored_Visible();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent result = base.get_OnContextPopup();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
            return;
        }

        /// <summary>
        /// Handler registration is forwarded to the inherited event.
        /// </summary>
        public new event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSectionEvent get_OnSizing()
        {
            TSectionEvent result = FOnSizing;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSizing(TSectionEvent Value)
        {
            FOnSizing = Value;
            return;
        }

        /// <summary>
        /// Holds a single handler. Adding replaces any current one, and removing clears it only if
        /// the given delegate is the one stored.
        /// </summary>
        public event TSectionEvent OnSizing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSizing(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnSizing == value)
                {
                    set_OnSizing(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSectionEvent get_OnSized()
        {
            TSectionEvent result = FOnSized;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSized(TSectionEvent Value)
        {
            FOnSized = Value;
            return;
        }

        /// <summary>
        /// Follows the same single-handler rule as OnSizing, applied to FOnSized.
        /// </summary>
        public event TSectionEvent OnSized
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSized(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnSized == value)
                {
                    set_OnSized(null);
                }
            }
        }

        /// <summary>
        /// Makes sure the ExtCtrls unit's static initialization has run before THeader is used.
        /// </summary>
        static THeader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }

        /// <summary>
        /// The border style is written straight to the field instead of through SetBorderStyle, so
        /// no window is recreated during construction. The new section list gets a back-reference
        /// to this header.
        /// </summary>
        public THeader(Component AOwner) : base(AOwner)
        {
            ControlStyle |= TControlStyle.csDesignInteractive | TControlStyle.csOpaque;
            Width = 250;
            Height = 25;
            FSections = new ff();
            ((ff)FSections).FHeader = this;
            FAllowResize = true;
            FBorderStyle = TBorderStyle.bsSingle;
            return;
        }

        /// <summary>
        /// Disposed_ stops a second call from clearing and freeing the sections again. The list is
        /// emptied before it is freed, and base cleanup follows.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FreeSections();
                FSections.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
    }
}
