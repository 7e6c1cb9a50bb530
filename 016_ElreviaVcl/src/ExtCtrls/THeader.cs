/*
 * Draws a row of header sections from awr, whose THeaderSection entries in axa hold each width and
 * title, and lets the user drag the dividers between them. WMNCHitTest saves the mouse point in
 * aws. WMSetCursor converts that point, looks for a divider within 3 pixels, records the section
 * in awv and the grab offset in aww, and arms resizing in awt. MouseDown then captures the mouse,
 * MouseMove rewrites the section width and fires Sizing, and MouseUp releases capture, fires Sized
 * and disarms. Paint stretches the last section to the right edge, matching the width
 * GetSectionWidth reports for it.
 */
using System;
using System.CodeDom.Compiler;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

using _Type = System.Type;
using Console = System.Console;
using ArgumentException = System.ArgumentException;

namespace Elrevia.Vcl.ExtCtrls
{
    public partial class THeader : TCustomControl
    {
        internal void SetBorderStyle(TBorderStyle value)
        {
            // The border style feeds CreateParams, so a change only takes effect after RecreateWnd
            // rebuilds the window.
            if (value != awu)
            {
                awu = value;
                RecreateWnd();
            }
        }
        internal void ClearSections()
        {
            // A null awr is skipped.
            if (awr != null) awr.Clear();
        }
        internal void SetSections(TStrings value)
        {
            awr.Assign(value);
        }
        internal int GetSectionWidth(int index)
        {
            int result = default(int);
            // The last section reports whatever width remains: with ClientWidth 250 and earlier
            // widths 80 and 60, index 2 gives 250-80-60 = 110. Other valid indices return the
            // stored width, and anything out of range returns 0.
            if (index == this.awr.Count - 1)
            {
                int i = default(int);
                int last = default(int);
                i = 0;
                result = this.ClientWidth;
                last = index - 1;
                if (last >= i)
                {
                    last++;
                    do
                    {
                        result -= ((this.awr as THeaderStrings).axa[i] as THeaderSection).Width;
                        i++;
                    }
                    while (i != last);
                }
                return result;
            }
            else if (index >= 0 && index < this.awr.Count) return ((this.awr as THeaderStrings).axa[index] as THeaderSection).Width;
            else return 0;
        }
        internal void SetSectionWidth(int index, int width)
        {
            // Negative indices are ignored. Setting the last section still stores the width, but
            // reading it back gives the leftover space instead.
            if (index >= 0)
            {
                ((this.awr as THeaderStrings).axa[index] as THeaderSection).Width = width;
                Invalidate();
            }
        }
        [MessageMethod(32)]
        public virtual void WMSetCursor(ref TWMSetCursor Msg)
        {
            int i = default(int);
            int last = default(int);
            int edge = default(int);
            uint cursor = 0;
            // awv is reset first so that a section from an earlier hit is not reused when no
            // divider is found.
            awv = 0;
            // aws holds the screen point saved by WMNCHitTest, so this relies on that message
            // having arrived for the current mouse position.
            aws = ScreenToClient(aws);
            // edge starts at 2 and gains each section's width in turn, giving the x position of
            // each divider.
            edge = 2;
            // Dividers are searched only for hit-test code 1. Any other code leaves cursor at 0,
            // which disarms resizing below.
            if (Msg.HitTest == 1)
            {
                i = 0;
                // The scan stops at Count-2, so the last section's right edge is never a drag
                // target.
                last = this.awr.Count - 2;
                if (last >= i)
                {
                    last++;
                    do
                    {
                        edge += ((this.awr as THeaderStrings).axa[i] as THeaderSection).Width;
                        // aww is the divider x minus (mouse x + 2), and a divider counts as hit
                        // when it is within 3 pixels. With widths 80 and 60 the first divider is
                        // at 82: mouse x 80 gives aww 0 and a hit, while x 85 gives -5 and no hit.
                        aww = edge - (this.aws.X + 2);
                        if (System.Math.Abs(aww) < 4)
                        {
                            cursor = Windows.Unit.LoadCursor(0, 32644);
                            // The hit section index is kept in awv and the offset in aww for
                            // MouseMove. MouseMove uses aww to keep the divider at the same
                            // distance from the pointer throughout the drag.
                            awv = i;
                            break;
                        }
                        i++;
                    }
                    while (i != last);
                }
            }
            // Resizing is armed only when a divider cursor was loaded and either AllowResize is
            // true or the component is in design mode.
            awt = (!b && (TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0) || cursor == 0 ? false : true;
            // When armed, the divider cursor is set directly and the base handler is not called.
            if (awt) Windows.Unit.SetCursor(cursor);
            else base.WMSetCursor(ref Msg);
        }
        [MessageMethod(132)]
        public virtual void WMNCHitTest(ref TWMPosition Msg)
        {
            base.WMNCHitTest(ref Msg);
            // The point is stored after the base hit test so that the following WMSetCursor can
            // test it against the dividers.
            aws = Windows.Unit.SmallPointToPoint(Msg.Pos);
        }
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Msg)
        {
            base.WMSize(ref Msg);
            // Every resize repaints because the last section's drawn width follows ClientWidth.
            Invalidate();
        }
        protected internal override void Paint()
        {
            int index = default(int);
            Elrevia.Vcl.Types.TRect sectionRect = default(Elrevia.Vcl.Types.TRect);
            int sectionWidth = default(int);
            TCanvas canvas = Canvas;
            canvas.Font = Font;
            canvas.Brush.Color = (TColor)(-16777201);
            index = 0;
            // textTop centers one line of text vertically in the client height.
            int textTop = (ClientHeight - Canvas.TextHeight("T")) / 2;
            // sectionRect starts with zero width at x 0. Each pass moves Left to the previous
            // Right and adds the next width.
            sectionRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, 0, ClientHeight);
            sectionWidth = 0;
            string title = "";
            // The loop runs at least once, so an empty awr still paints one blank section across
            // the full width.
            do
            {
                if (index < awr.Count)
                {
                    THeaderSection section = ((awr as THeaderStrings).axa[index] as THeaderSection);
                    sectionWidth = section.Width;
                    title = section.Title;
                    index++;
                }
                sectionRect.Left = sectionRect.Right;
                sectionRect.Right = sectionRect.Right + sectionWidth;
                // A section is stretched to ClientWidth when it is the last one, and pulled back
                // when it would leave less than 2 pixels or run past the edge, which ends the
                // loop. With ClientWidth 250 and widths 80, 60 and 100, the rects are 0-80, 80-140
                // and 140-250.
                if (ClientWidth - sectionRect.Right < 2 || index == awr.Count) sectionRect.Right = ClientWidth;
                // Text is clipped to the section rect shrunk by 1 pixel on each side and starts 3
                // pixels in from the section's left edge.
                canvas.TextRect(Elrevia.Vcl.Types.Unit.Rect(sectionRect.Left + 1, sectionRect.Top + 1, sectionRect.Right - 1, sectionRect.Bottom - 1), sectionRect.Left + 3, textTop, title);
                // The section edge is drawn by two DrawEdge calls with different flag values.
                Windows.Unit.DrawEdge(Canvas.Handle, ref sectionRect, 4u, 3u);
                Windows.Unit.DrawEdge(Canvas.Handle, ref sectionRect, 4u, 12u);
            }
            while (sectionRect.Right != ClientWidth);
        }
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // The style bits added here depend on awu, which is why SetBorderStyle recreates the
            // window.
            Params.Style = Params.Style | cm.a[(int)(byte)awu];
            // Clears the two lowest bits of the window class style.
            Params.WindowClass.style = Params.WindowClass.style & 0xfffffffcu;
        }
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            // Capture starts only if WMSetCursor armed resizing, and only for the left button, or
            // for the right button at design time.
            if (((TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0 && Button == TMouseButton.mbRight) || Button == TMouseButton.mbLeft)
                if (awt) Windows.Unit.SetCapture(Handle);
        }
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            if (Windows.Unit.GetCapture() == Handle && awt)
            {
                int i = default(int);
                int last = default(int);
                int right = 2;
                i = 0;
                // right is 2 plus the widths of sections 0 through awv, which is the x of section
                // awv's right divider.
                last = awv;
                if (last >= i)
                {
                    last++;
                    do
                    {
                        right += ((this.awr as THeaderStrings).axa[i] as THeaderSection).Width;
                        i++;
                    }
                    while (i != last);
                }
                int minX = default(int);
                // X is clamped between section awv's left edge plus 2 (or 2 for the first section)
                // and ClientWidth - 2, so a drag cannot pass the section's own left edge or the
                // client's right edge.
                if (awv > 0) minX = right - ((this.awr as THeaderStrings).axa[awv] as THeaderSection).Width + 2;
                else minX = 2;
                int maxX = ClientWidth - 2;
                if (X < minX) X = minX;
                if (X > maxX) X = maxX;
                ((this.awr as THeaderStrings).axa[awv] as THeaderSection).Width -= right - X - 2 - aww;
                // Sizing reports the live width during the drag, and Refresh repaints at once
                // rather than waiting for a queued paint.
                Sizing(awv, ((this.awr as THeaderStrings).axa[awv] as THeaderSection).Width);
                Refresh();
            }
        }
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Only an armed drag releases capture and raises Sized with the final width. awt is
            // then cleared, so the next drag needs a fresh WMSetCursor hit.
            if (awt)
            {
                Windows.Unit.ReleaseCapture();
                Sized(awv, ((this.awr as THeaderStrings).axa[awv] as THeaderSection).Width);
                awt = false;
            }
            base.MouseUp(Button, Shift, X, Y);
        }
        protected internal virtual void Sizing(int ASection, int AWidth)
        {
            if (awx != null) awx(this, ASection, AWidth);
        }
        protected internal virtual void Sized(int ASection, int AWidth)
        {
            if (awy != null) awy(this, ASection, AWidth);
            // At design time the parent form's designer is marked modified so the new widths are
            // picked up.
            if ((TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0)
            {
                TCustomForm form = Forms.Unit.GetParentForm((THeader)this, true);
                if (form != null) form.Designer.Modified();
            }
        }
        public THeader(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // Defaults are a 250x25 size, resizing allowed and a single border. awz points the
            // section list back at this header.
            ControlStyle = ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csDesignInteractive
             | Elrevia.Vcl.Controls.TControlStyle.csOpaque;
            Width = 250;
            Height = 25;
            awr = new THeaderStrings();
            (awr as THeaderStrings).awz = this;
            b = true;
            awu = TBorderStyle.bsSingle;
        }
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Sections are cleared before awr is freed.
                this.ClearSections();
                awr.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Indexer X reads and writes section widths through GetSectionWidth and SetSectionWidth,
        /// so reading the last index yields the leftover width.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("SectionWidth")]
        [System.ComponentModel.Browsable(false)]
        public int this[int X]
        {
            get
            {
                return this.GetSectionWidth(X);
            }
            set
            {
                this.SetSectionWidth(X, value);
            }
        }
        /// <summary>
        /// This property and the get_, set_ and stored_ members that follow only forward to the
        /// base members, re-declaring them with their own attributes.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new TAlign Align
        {
            get
            {
                return (TAlign)(base.Align);
            }
            set
            {
                base.Align = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-1))]
        public bool AllowResize
        {
            get
            {
                return b;
            }
            set
            {
                b = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new TAnchors get_Anchors()
        {
            return (TAnchors)base.Anchors;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value)
        {
            base.Anchors = Value;
        }
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)1)]
        public TBorderStyle BorderStyle
        {
            get
            {
                return awu;
            }
            set
            {
                this.SetBorderStyle(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                return (TSizeConstraints)base.Constraints;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Constraints = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new bool get_Enabled()
        {
            return base.Enabled;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }
        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new TFont get_Font()
        {
            return (TFont)base.Font;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }
        public new bool stored_Font()
        {
            return base.stored_Font();
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set
            {
                base.ParentFont = value;
            }
        }
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public new bool ParentShowHint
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
        [System.ComponentModel.Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                return (TPopupMenu)base.PopupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TStrings Sections
        {
            get
            {
                return (TStrings)awr;
            }
            set
            {
                this.SetSections(value);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new bool get_ShowHint()
        {
            return base.ShowHint;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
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
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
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
        [System.Runtime.CompilerServices.SpecialName]
        public new bool get_Visible()
        {
            return base.Visible;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        public event TContextPopupEvent OnContextPopup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnContextPopup += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnContextPopup -= value;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TSectionEvent get_OnSizing()
        {
            return (TSectionEvent)awx;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnSizing(TSectionEvent Value)
        {
            awx = Value;
        }
        /// <summary>
        /// Only one handler is kept. Adding a handler replaces any earlier one, and removing clears
        /// it only when the same delegate is passed.
        /// </summary>
        public event TSectionEvent OnSizing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnSizing(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnSizing() == value) set_OnSizing(null);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TSectionEvent get_OnSized()
        {
            return (TSectionEvent)awy;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnSized(TSectionEvent Value)
        {
            awy = Value;
        }
        /// <summary>
        /// Follows the same single-handler rule as OnSizing.
        /// </summary>
        public event TSectionEvent OnSized
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnSized(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnSized() == value) set_OnSized(null);
            }
        }
        static THeader()
        {
            // Forces Unit's class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class MetaClass : TCustomControl.hd
        {
            public static readonly new MetaClass Instance;
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(THeader).TypeHandle;
                FClassParent = TCustomControl.hd.cme;
            }
            static MetaClass()
            {
                // Instance is built before THeader's class constructor is forced to run.
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THeader).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Creates a THeader owned by AOwner.
                return (THeader)(new THeader(AOwner));
            }
        }
    }
}
