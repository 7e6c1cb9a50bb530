/*
 * A collapsible panel that lives inside a category panel group, with a header strip drawn in the
 * window's non-client area and child controls hosted on an inner surface control. The header is
 * painted in gradient, themed or image style, with a vector chevron, theme part or image-list
 * glyph plus the caption, and a thin etched band below it when collapsed. Mouse and key messages
 * move the header between normal, hot and pressed states and toggle Collapse and Expand. Those two
 * methods hide or show the surface and swap Height between the stored expanded height and header
 * height plus 6, raising FAllowResize so SetBounds accepts the change. Controls inserted into the
 * panel are rerouted onto the surface, and streaming enumerates the surface's controls as the
 * panel's children.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using Elrevia.Vcl;
namespace Elrevia.Vcl.ExtCtrls
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtCtrls")]
    public partial class TCustomCategoryPanel : Elrevia.Vcl.TCustomPanel
    {
        /// <summary>
        /// Descriptor object for TCustomCategoryPanel: its static constructor keeps one shared
        /// instance in bat, each instance records the panel's type handle and its parent
        /// descriptor, and its override builds a new panel for a given owner.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ty : Elrevia.Vcl.TCustomPanel.sd
        {
            /// <summary>
            /// The shared instance is built first, then the outer class's static constructor is
            /// forced to run, which in turn runs the ExtCtrls unit's class constructor.
            /// </summary>
            static ty()
            {
                Elrevia.Vcl.TCustomCategoryPanel.ty.bat = new Elrevia.Vcl.TCustomCategoryPanel.ty();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomCategoryPanel).TypeHandle);
            }
            public ty() : base()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomCategoryPanel).TypeHandle;
                // Chains this descriptor to the one taken from TCustomPanel.sd.aza.
                this.FClassParent = Elrevia.Vcl.TCustomPanel.sd.aza;
            }
            /// <summary>
            /// Creation entry point reached through a descriptor instead of a concrete type; the
            /// panel constructor uses the same-named method on the surface descriptor to build
            /// FPanelSurface.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object Result = (object)(new Elrevia.Vcl.TCustomCategoryPanel(AOwner));
                return Result;
            }
        }
        /// <summary>
        /// Supplies the descriptor the constructor uses to build the inner surface. A subclass that
        /// overrides this changes the surface type created for every new panel.
        /// </summary>
        internal virtual Elrevia.Vcl.TCategoryPanelSurface.tw GetCategoryPanelSurfaceClass()
        {
            Elrevia.Vcl.TCategoryPanelSurface.tw Result = Elrevia.Vcl.TCategoryPanelSurface.tw.bar;
            return Result;
        }
        /// <summary>
        /// Paints b.LRect on b.ACanvas with the group's gradient base color, gradient color and
        /// direction. It reads FPanelGroup without a check, so callers only reach it with a group
        /// assigned. The fq struct is how DrawHeaderBackground passes both canvas and rectangle.
        /// </summary>
        private static void FillGradient([System.Runtime.InteropServices.In()] Elrevia.Vcl.TCustomCategoryPanel Self, [System.Runtime.InteropServices.In()] ref Elrevia.Vcl.TCustomCategoryPanel.fq b)
        {
            Elrevia.Vcl.Units.GraphUtil.GradientFillCanvas(b.ACanvas, Self.FPanelGroup.GradientBaseColor, Self.FPanelGroup.GradientColor, b.LRect, Self.FPanelGroup.GradientDirection);
        }
        /// <summary>
        /// Without a group the header height is 0, so HeaderHeight and every layout sum built on it
        /// (collapsed height, glyph top, SetBounds minimum) fall back to plain panel behavior.
        /// </summary>
        internal int GetHeaderHeight()
        {
            int Result = default(int);
            if ((object)this.FPanelGroup != null)
            {
                Result = this.FPanelGroup.HeaderHeight;
            }
            else
            {
                Result = 0;
            }
            return Result;
        }
        /// <summary>
        /// Read half of the streamed ExpandedHeight property registered in DefineProperties; it
        /// only stores the value and does not resize.
        /// </summary>
        internal void ReadExpandedHeight(Elrevia.Vcl.TReader Reader)
        {
            this.FExpandedHeight = Reader.ReadInteger();
        }
        /// <summary>
        /// While loading, only the flag is stored and no resize happens, so the streamed Height and
        /// ExpandedHeight stay as written. Otherwise Collapse or Expand runs; both test FCollapsed
        /// themselves, so the flag must still hold the old value when they are called, and the
        /// assignment afterwards leaves the same value they set.
        /// </summary>
        internal void SetCollapsed([System.Runtime.InteropServices.In()] bool Value)
        {
            if (Value != this.FCollapsed)
            {
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    if (!this.FCollapsed)
                    {
                        this.Collapse();
                    }
                    else
                    {
                        this.Expand();
                    }
                }
                this.FCollapsed = Value;
            }
        }
        /// <summary>
        /// Each image-index setter stores the value and repaints only when not loading, the group
        /// uses image headers, and this slot is the one on screen now: here collapsed and hot.
        /// Setting -1 takes the full UpdateHeader path, because the glyph may fall back to the base
        /// image or to the drawn chevron. Any other index repaints just the glyph box through
        /// UpdateButtonState. PanelGroup is read here, so the panel needs a group once loading is
        /// over.
        /// </summary>
        internal void SetCollapsedHotImageIndex([System.Runtime.InteropServices.In()] [Elrevia.Vcl.TImageIndex()] int Value)
        {
            if (Value != this.FCollapsedHotImageIndex)
            {
                this.FCollapsedHotImageIndex = Value;
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    if ((this.PanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage) & this.Collapsed && (this.FHeaderState == Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsHot))
                    {
                        if (Value != -1)
                        {
                            this.UpdateButtonState();
                        }
                        else
                        {
                            this.UpdateHeader();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same repaint rule as the other image setters; this slot is on screen when the panel is
        /// collapsed and the header is in its normal state.
        /// </summary>
        internal void SetCollapsedImageIndex([System.Runtime.InteropServices.In()] [Elrevia.Vcl.TImageIndex()] int Value)
        {
            if (Value != this.FCollapsedImageIndex)
            {
                this.FCollapsedImageIndex = Value;
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    if ((this.PanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage) & this.Collapsed && (this.FHeaderState == Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsNormal))
                    {
                        if (Value != -1)
                        {
                            this.UpdateButtonState();
                        }
                        else
                        {
                            this.UpdateHeader();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same repaint rule; this slot is visible only while collapsed and pressed, which lasts
        /// from button press to release over the header.
        /// </summary>
        internal void SetCollapsedPressedImageIndex([System.Runtime.InteropServices.In()] [Elrevia.Vcl.TImageIndex()] int Value)
        {
            if (Value != this.FCollapsedPressedImageIndex)
            {
                this.FCollapsedPressedImageIndex = Value;
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    if ((this.PanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage) & this.Collapsed && (this.FHeaderState == Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsPressed))
                    {
                        if (Value != -1)
                        {
                            this.UpdateButtonState();
                        }
                        else
                        {
                            this.UpdateHeader();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same repaint rule; this slot is on screen when the panel is expanded and the header is
        /// hot.
        /// </summary>
        internal void SetExpandedHotImageIndex([System.Runtime.InteropServices.In()] [Elrevia.Vcl.TImageIndex()] int Value)
        {
            if (Value != this.FExpandedHotImageIndex)
            {
                this.FExpandedHotImageIndex = Value;
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    if ((this.PanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage) & !this.Collapsed && (this.FHeaderState == Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsHot))
                    {
                        if (Value != -1)
                        {
                            this.UpdateButtonState();
                        }
                        else
                        {
                            this.UpdateHeader();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same repaint rule; the expanded normal image is also the base index that decides whether
        /// UsingImageList holds while expanded, so -1 here switches the expanded header back to the
        /// drawn chevron.
        /// </summary>
        internal void SetExpandedImageIndex([System.Runtime.InteropServices.In()] [Elrevia.Vcl.TImageIndex()] int Value)
        {
            if (Value != this.FExpandedImageIndex)
            {
                this.FExpandedImageIndex = Value;
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    if ((this.PanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage) & !this.Collapsed && (this.FHeaderState == Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsNormal))
                    {
                        if (Value != -1)
                        {
                            this.UpdateButtonState();
                        }
                        else
                        {
                            this.UpdateHeader();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same repaint rule; this slot is visible only while expanded and pressed.
        /// </summary>
        internal void SetExpandedPressedImageIndex([System.Runtime.InteropServices.In()] [Elrevia.Vcl.TImageIndex()] int Value)
        {
            if (Value != this.FExpandedPressedImageIndex)
            {
                this.FExpandedPressedImageIndex = Value;
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    if ((this.PanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage) & !this.Collapsed && (this.FHeaderState == Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsPressed))
                    {
                        if (Value != -1)
                        {
                            this.UpdateButtonState();
                        }
                        else
                        {
                            this.UpdateHeader();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the panel between groups. Outside loading it raises the csRecreating flag for the
        /// duration, and it triggers one RecreateWnd after the panel joins the new group. Passing
        /// null still sets Parent, and SetParent raises an exception for a non-group parent unless
        /// the panel is being destroyed.
        /// </summary>
        internal void SetPanelGroup([System.Runtime.InteropServices.In()] Elrevia.Vcl.TCustomCategoryPanelGroup Value)
        {
            if (!object.Equals(this.FPanelGroup, Value))
            {
                bool OldRecreatingValue = default(bool);
                if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                {
                    // The prior flag state is remembered, so a caller that already set
                    // csRecreating keeps it and this call neither clears it nor recreates the
                    // window itself.
                    OldRecreatingValue = (this.ControlState & Elrevia.Vcl.TControlState.csRecreating) != 0;
                    if (!OldRecreatingValue)
                    {
                        this.UpdateRecreatingFlag(true);
                    }
                }
                try
                {
                    // The old group drops the panel before the parent changes, so it is never
                    // listed by two groups at once.
                    if ((object)this.FPanelGroup != null)
                    {
                        this.FPanelGroup.RemovePanel(this);
                    }
                    this.Parent = Value;
                    if ((object)Value != null)
                    {
                        // The new group registers the panel before the window is recreated with
                        // the new parent.
                        Value.InsertPanel(this);
                        if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                        {
                            if (!OldRecreatingValue)
                            {
                                this.RecreateWnd();
                            }
                        }
                    }
                }
                finally
                {
                    // Only the call that raised the recreating flag lowers it again, and the
                    // finally block does this even when RemovePanel, SetParent or InsertPanel
                    // throws.
                    if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                    {
                        if (!OldRecreatingValue)
                        {
                            this.UpdateRecreatingFlag(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Repaints the glyph alone after a header-state change, without redrawing the caption. It
        /// works on the window DC, because the header sits in the non-client area, through a
        /// temporary canvas. CalcRectBounds runs first because the themed glyph size depends on the
        /// current header state. The canvas is detached before Free, and the DC is handed back by
        /// ReleaseDC in the outer finally block.
        /// </summary>
        internal void UpdateButtonState()
        {
            Elrevia.Vcl.TCanvas cnv = default(Elrevia.Vcl.TCanvas);
            System.IntPtr DC = Elrevia.Vcl.Units.Windows.GetWindowDC(this.Handle);
            try
            {
                cnv = new Elrevia.Vcl.TCanvas();
                try
                {
                    cnv.Handle = DC;
                    this.CalcRectBounds();
                    switch (this.FPanelGroup.HeaderStyle)
                    {
                        case Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsGradient:
                        case Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage:
                        {
                            // With an image list, the background is redrawn clipped to the glyph
                            // box so the previous image is wiped before the new one is drawn. The
                            // drawn chevron path skips this and paints over the existing
                            // background.
                            if (this.UsingImageList())
                            {
                                Elrevia.Vcl.Units.Windows.IntersectClipRect(cnv.Handle, this.FGlyphRect.Left, this.FGlyphRect.Top, this.FGlyphRect.Right, this.FGlyphRect.Bottom);
                                this.DrawHeaderBackground(cnv);
                            }

                            this.DrawHeaderChevron(cnv);
                        }

                        break;
                        case Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsThemed:
                        {
                            // Themed headers are redrawn whole; DrawHeader opens its own window DC
                            // apart from the one held here.
                            this.DrawHeader();
                        }

                        break;
                    }
                }
                finally
                {
                    cnv.Handle = System.IntPtr.Zero;
                    cnv.Free();
                }
            }
            finally
            {
                Elrevia.Vcl.Units.Windows.ReleaseDC(this.Handle, DC);
            }
        }
        /// <summary>
        /// Only the base index for the current collapse state counts; hot and pressed indexes are
        /// ignored. Example: collapsed with CollapsedImageIndex -1 and CollapsedHotImageIndex 3
        /// gives false, so the drawn chevron is used even when hot.
        /// </summary>
        internal bool UsingImageList()
        {
            bool Result = (this.FPanelGroup.Images != null) && (!this.FCollapsed && (this.FExpandedImageIndex != -1) || (this.FCollapsed && (this.FCollapsedImageIndex != -1)));
            return Result;
        }
        /// <summary>
        /// Write half of ExpandedHeight; DefineProperties lets it run only when the panel is
        /// collapsed and the value is not 200.
        /// </summary>
        internal void WriteExpandedHeight(Elrevia.Vcl.TWriter Writer)
        {
            Writer.WriteInteger(this.FExpandedHeight);
        }
        /// <summary>
        /// Enter and Space toggle, Left only collapses and Right only expands, whatever the reading
        /// direction. Other keys go to the inherited handler.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(48384)]
        public virtual void CNKeyDown(ref Elrevia.Vcl.TWMKey Message)
        {
            switch (Message.CharCode)
            {
                case Elrevia.Vcl.Units.Windows.VK_RETURN:
                case Elrevia.Vcl.Units.Windows.VK_SPACE:
                {
                    if (this.FCollapsed)
                    {
                        this.Expand();
                    }
                    else
                    {
                        this.Collapse();
                    }
                }

                break;
                case Elrevia.Vcl.Units.Windows.VK_LEFT:
                {
                    if (!this.FCollapsed)
                    {
                        this.Collapse();
                    }
                }

                break;
                case Elrevia.Vcl.Units.Windows.VK_RIGHT:
                {
                    if (this.FCollapsed)
                    {
                        this.Expand();
                    }
                }

                break;
                default:
                {
                    base.CNKeyDown(ref Message);
                }

                break;
            }
        }
        /// <summary>
        /// Redraws the header so the focus rectangle, drawn only while Focused() is true, is
        /// erased.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(8)]
        public virtual void WMKillFocus(ref Elrevia.Vcl.TWMKillFocus Message)
        {
            base.WMKillFocus(ref Message);
            this.DrawHeader();
        }
        /// <summary>
        /// Reserves the header as non-client space by moving the client top down, by HeaderHeight
        /// when expanded or by header plus 6 when collapsed. Example: header 24 gives a client top
        /// 24 below the window top, or 30 when collapsed; since a collapsed panel's Height is also
        /// header plus 6, its client area is then empty. CalcParams is a local copy, so the change
        /// only counts once it is assigned back.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(131)]
        public virtual void WMNCCalcSize(ref Elrevia.Vcl.TWMNCCalcSize Message)
        {
            base.WMNCCalcSize(ref Message);
            int ChevronHeight = default(int);
            if (this.FCollapsed == true)
            {
                ChevronHeight = this.GetCollapsedHeight();
            }
            else
            {
                ChevronHeight = this.HeaderHeight;
            }

            Elrevia.Vcl.tagNCCALCSIZE_PARAMS CalcParams = Message.CalcSize_Params;
            ref Elrevia.Vcl.TRect FirstRect = ref CalcParams.rgrc0;
            FirstRect.Top = FirstRect.Top + ChevronHeight;
            Message.CalcSize_Params = CalcParams;
        }
        [Elrevia.Delphi.MessageMethod(133)]
        public virtual void WMNCPaint(ref Elrevia.Vcl.TWMNCPaint Message)
        {
            // Default non-client painting runs first, and the header is then painted over it.
            base.WMNCPaint(ref Message);
            this.DrawHeader();
        }
        [Elrevia.Delphi.MessageMethod(674)]
        public virtual void WMNCMouseLeave(ref Elrevia.Vcl.TMessage Message)
        {
            // The message is boxed for DefaultHandler and unboxed back afterwards, so changes made
            // by the default handling reach the caller.
            object MessageObject = Message;
            this.DefaultHandler(ref MessageObject);
            Message = MessageObject as Elrevia.Vcl.TMessage;
            // Clearing the flag lets the next mouse move over the header arm leave tracking again.
            this.FMouseInClient = false;
            // Repaints only when the header was hot or pressed, so leaving a normal header costs
            // nothing.
            if (this.FHeaderState != Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsNormal)
            {
                this.FHeaderState = Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsNormal;
                this.UpdateButtonState();
            }
        }
        [Elrevia.Delphi.MessageMethod(32)]
        public virtual void WMSetCursor(ref Elrevia.Vcl.TWMSetCursor Message)
        {
            Elrevia.Vcl.tagTRACKMOUSEEVENT vTE = default(Elrevia.Vcl.tagTRACKMOUSEEVENT);
            // The header is non-client space, so only HTNOWHERE hit tests are treated as header
            // mouse activity; every other hit test goes to the inherited handler unchanged.
            if (Message.HitTest == Elrevia.Vcl.Units.Windows.HTNOWHERE)
            {
                switch (Message.MouseMsg)
                {
                    // Message 513 marks the header pressed and repaints the glyph. Focus is taken
                    // only when TabStop is set, so panels outside the tab order never grab focus
                    // on a click.
                    case 513:
                    {
                        this.FHeaderState = Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsPressed;
                        this.UpdateButtonState();
                        if (this.TabStop)
                        {
                            this.SetFocus();
                        }
                    }

                    break;
                    case 512:
                    {
                        // On the first move over the header, TrackMouseEvent is armed for a
                        // non-client leave, which later arrives as WMNCMouseLeave. FMouseInClient
                        // stops it from being re-armed on every move.
                        if (!this.FMouseInClient)
                        {
                            this.FMouseInClient = true;
                            vTE.dwFlags = Elrevia.Vcl.Units.Windows.TME_LEAVE | Elrevia.Vcl.Units.Windows.TME_NONCLIENT;
                            vTE.hwndTrack = this.Handle;
                            vTE.dwHoverTime = Elrevia.Vcl.Units.Windows.HOVER_DEFAULT;
                            // cbSize must hold the marshalled size of the structure for the call
                            // to be accepted.
                            vTE.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(vTE.GetType());
                            Elrevia.Vcl.Units.Windows.TrackMouseEvent(ref vTE);
                        }

                        // Only normal becomes hot; a pressed header stays pressed while the mouse
                        // moves.
                        if (this.FHeaderState == Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsNormal)
                        {
                            this.FHeaderState = Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsHot;
                            this.UpdateButtonState();
                        }

                        base.WMSetCursor(ref Message);
                    }

                    break;
                    case 514:
                    {
                        // Message 514 sets the state back to hot and toggles the panel. Nothing
                        // checks where the press began, so any 514 with this hit test toggles.
                        this.FHeaderState = Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsHot;
                        if (this.FCollapsed)
                        {
                            this.Expand();
                        }
                        else
                        {
                            this.Collapse();
                        }
                    }

                    break;
                    default:
                    {
                        base.WMSetCursor(ref Message);
                    }

                    break;
                }
            }
            else
            {
                base.WMSetCursor(ref Message);
            }
        }
        /// <summary>
        /// If the group shows a vertical scrollbar, the panel is scrolled into view. If its top is
        /// still above the group's client area, the scroll position is moved by Top. Example: Top
        /// -10 at Position 50 gives Position 40, putting the header at the top. The header is then
        /// redrawn to show the focus rectangle.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(7)]
        public virtual void WMSetFocus(ref Elrevia.Vcl.TWMSetFocus Message)
        {
            base.WMSetFocus(ref Message);
            if (this.FPanelGroup.VertScrollBar.IsScrollBarVisible())
            {
                this.FPanelGroup.ScrollInView(this);
                if (this.Top < 0)
                {
                    this.FPanelGroup.VertScrollBar.Position = (this.FPanelGroup.VertScrollBar.Position + this.Top);
                }
            }

            this.DrawHeader();
        }
        /// <summary>
        /// Computes FGlyphRect and FTextRect in window coordinates for the header. Glyph size comes
        /// from the theme part size (themed style with themes on), the image-list size, or a 16x16
        /// default. Top is (HeaderHeight - size) / 2 - 1; with header 24 and size 16 that gives 3.
        /// Left is 4, ClientRect.Right - width - 4, or centered, after adjusting the alignment for
        /// right-to-left. Example: right edge 200 and width 16 give 180 on the right or 92 when
        /// centered.
        /// </summary>
        protected internal virtual void CalcRectBounds()
        {
            int L = default(int), T = default(int), Sz = default(int), Fill = default(int);
            Elrevia.Vcl.TSize TempSize = default(Elrevia.Vcl.TSize);
            if ((this.FPanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsThemed) & Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
            {
                // The theme part and its state are chosen by the collapsed flag and the current
                // header state, so a state change can change the measured size; this is why
                // callers recalculate before drawing.
                Elrevia.Vcl.Units.UxTheme.GetThemePartSize(Elrevia.Vcl.Units.Themes.ThemeServices()[Elrevia.Vcl.TThemedElement.teExplorerBar], this.Canvas.Handle, fp.ChevronPart[this.FCollapsed ? 1 : 0], fp.ChevronState[(int)this.FHeaderState][this.FCollapsed ? 1 : 0], System.IntPtr.Zero, Elrevia.Vcl.THEMESIZE.TS_DRAW, out TempSize);
                Sz = TempSize.cy;
                Fill = TempSize.cx;
            }
            else if (this.UsingImageList())
            {
                Sz = this.FPanelGroup.Images.Height;
                Fill = this.FPanelGroup.Images.Width;
            }
            else
            {
                Sz = 16;
                Fill = 16;
            }

            int cRt = this.ClientRect.Right;
            L = 0;
            T = (this.HeaderHeight - Sz) / 2 - 1;
            switch (Elrevia.Vcl.Units.ExtCtrls.AdjustedAlignment(this.UseRightToLeftAlignment(), this.FPanelGroup.ChevronAlignment))
            {
                case Elrevia.Vcl.TAlignment.taLeftJustify:
                {
                    L = 4;
                }

                break;
                case Elrevia.Vcl.TAlignment.taRightJustify:
                {
                    L = cRt - Fill - 4;
                }

                break;
                case Elrevia.Vcl.TAlignment.taCenter:
                {
                    L = (cRt - Fill) / 2;
                }

                break;
            }

            this.FGlyphRect = Elrevia.Vcl.Units.Types.Rect(L, T, Fill + L, Sz + T);
            // Themed glyphs sit one pixel lower than the centred position computed above.
            if ((this.FPanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsThemed) & Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
            {
                this.FGlyphRect.Top = this.FGlyphRect.Top + 1;
            }

            // The text rectangle is inset by the glyph width plus 8 on both sides, whichever side
            // holds the glyph, so the caption stays symmetric. Example: glyph 16 and right edge
            // 200 give text from 24 to 176, with bottom HeaderHeight - 1.
            this.FTextRect = Elrevia.Vcl.Units.Types.Rect(4 + (this.FGlyphRect.Right - this.FGlyphRect.Left) + 4, 0, cRt - (this.FGlyphRect.Right - this.FGlyphRect.Left) - 4 - 4, this.HeaderHeight - 1);
        }
        /// <summary>
        /// Controls inserted with this panel as parent are handed to the surface, and the item's
        /// Parent is rewritten to the surface; base bookkeeping is skipped for them. The surface
        /// itself is excluded, because the constructor parents it to this panel and would otherwise
        /// be inserted into itself. Removals and all other cases go to the base.
        /// </summary>
        protected internal override void ControlListChanging(bool Inserting, ref Elrevia.Vcl.TControlListItem Item)
        {
            if (object.Equals(Item.Parent, this) && Inserting && !object.Equals(Item.Control, this.FPanelSurface))
            {
                this.FPanelSurface.InsertControl(Item.Control);
                Item.Parent = this.FPanelSurface;
            }
            else
            {
                base.ControlListChanging(Inserting, ref Item);
            }
        }
        /// <summary>
        /// ExpandedHeight is streamed only when the panel is collapsed and the value differs from
        /// the default of 200. When expanded, the streamed Height already holds that value, because
        /// Collapse copies Height into FExpandedHeight.
        /// </summary>
        protected internal override void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            base.DefineProperties(Filer);
            Filer.DefineProperty("ExpandedHeight", new Elrevia.Vcl.TReaderProc(this.ReadExpandedHeight), new Elrevia.Vcl.TWriterProc(this.WriteExpandedHeight), (this.FCollapsed && (this.FExpandedHeight != 200)));
        }
        /// <summary>
        /// Fills the 6-pixel band from HeaderHeight to GetCollapsedHeight with the panel color,
        /// then draws an etched line inset 5 pixels on each side: highlight at band top + 2 and
        /// shadow one pixel lower. Example: header 24 gives a fill from 24 to 30 and lines at y 26
        /// and 27.
        /// </summary>
        protected internal virtual void DrawCollapsedPanel(Elrevia.Vcl.TCanvas ACanvas)
        {
            Elrevia.Vcl.TRect LRect = this.ClientRect;
            LRect.Top = this.HeaderHeight;
            LRect.Bottom = this.GetCollapsedHeight();
            ACanvas.Brush.Color = this.Color;
            ACanvas.FillRect(LRect);
            LRect.Top = LRect.Top + 2;
            LRect.Left = LRect.Left + 5;
            LRect.Right = LRect.Right - 5;
            ACanvas.Pen.Color = Elrevia.Vcl.TColor.clBtnHighlight;
            ACanvas.MoveTo(LRect.Left, LRect.Top);
            ACanvas.LineTo(LRect.Right, LRect.Top);
            LRect.Top = LRect.Top + 1;
            ACanvas.Pen.Color = Elrevia.Vcl.TColor.clBtnShadow;
            ACanvas.MoveTo(LRect.Left, LRect.Top);
            ACanvas.LineTo(LRect.Right, LRect.Top);
        }
        /// <summary>
        /// Takes a window DC, not a client DC, because the header lies in the non-client area. The
        /// DC is released even when drawing throws.
        /// </summary>
        protected internal virtual void DrawHeader()
        {
            System.IntPtr H = Elrevia.Vcl.Units.Windows.GetWindowDC(this.Handle);
            try
            {
                this.DrawHeader(H);
            }
            finally
            {
                Elrevia.Vcl.Units.Windows.ReleaseDC(this.Handle, H);
            }
        }
        protected internal virtual void DrawHeader([Elrevia.Vcl.THandle()] System.IntPtr DC)
        {
            // Without a group nothing is drawn, since every drawing step reads group settings.
            if ((object)this.FPanelGroup != null)
            {
                Elrevia.Vcl.TCanvas C = default(Elrevia.Vcl.TCanvas);
                C = new Elrevia.Vcl.TCanvas();
                try
                {
                    C.Handle = DC;
                    // Rectangles are refreshed first because the drawing steps read FGlyphRect and
                    // FTextRect. The background goes down first, chevron and caption on top of it,
                    // and the collapsed band last.
                    this.CalcRectBounds();
                    this.DrawHeaderBackground(C);
                    this.DrawHeaderChevron(C);
                    this.DrawHeaderCaption(C);
                    if (this.FCollapsed == true)
                    {
                        this.DrawCollapsedPanel(C);
                    }
                }
                finally
                {
                    C.Handle = System.IntPtr.Zero;
                    C.Free();
                }
            }
        }
        /// <summary>
        /// The header rectangle spans the client width from the top down to HeaderHeight. Gradient
        /// style fills it with the group gradient. Themed style with themes on fills it with the
        /// panel color and then draws the explorer-bar theme background. Themed style with themes
        /// off falls back to the gradient, and image style stretches the group's header image or
        /// also falls back to the gradient.
        /// </summary>
        protected internal virtual void DrawHeaderBackground(Elrevia.Vcl.TCanvas ACanvas)
        {
            Elrevia.Vcl.TCustomCategoryPanel.fq Background = default(Elrevia.Vcl.TCustomCategoryPanel.fq);
            Background.ACanvas = ACanvas;
            Background.LRect = this.ClientRect;
            Background.LRect.Bottom = this.HeaderHeight;
            switch (this.FPanelGroup.HeaderStyle)
            {
                case Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsGradient:
                {
                    Elrevia.Vcl.TCustomCategoryPanel.FillGradient(this, ref Background);
                }

                break;
                case Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsThemed:
                {
                    {
                        if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                        {
                            Background.ACanvas.Brush.Color = this.Color;
                            Background.ACanvas.FillRect(Background.LRect);
                            Elrevia.Vcl.Units.UxTheme.DrawThemeBackground(Elrevia.Vcl.Units.Themes.ThemeServices()[Elrevia.Vcl.TThemedElement.teExplorerBar], Background.ACanvas.Handle, 8, 0, Background.LRect, System.IntPtr.Zero);
                        }
                        else
                        {
                            Elrevia.Vcl.TCustomCategoryPanel.FillGradient(this, ref Background);
                        }
                    }
                }

                break;
                case Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsImage:
                {
                    if ((object)this.FPanelGroup.HeaderImage.Graphic != null)
                    {
                        Background.ACanvas.StretchDraw(Background.LRect, this.FPanelGroup.HeaderImage.Graphic);
                    }
                    else
                    {
                        Elrevia.Vcl.TCustomCategoryPanel.FillGradient(this, ref Background);
                    }
                }

                break;
            }
        }
        /// <summary>
        /// Caption flags combine single-line, vertical centering and tab expansion with the
        /// fr.Alignments entry at Alignment, then get right-to-left adjustments. Themed headers
        /// draw the text through the theme's group-head element, others through DrawText with
        /// length -1 for the whole string. Alignment itself is copied from the group by
        /// UpdateHeader. The brush is left clear so the text does not cover the background.
        /// </summary>
        protected internal virtual void DrawHeaderCaption(Elrevia.Vcl.TCanvas ACanvas)
        {
            string Str = default(string);
            ACanvas.Font = this.FPanelGroup.HeaderFont;
            ACanvas.Brush.Style = Elrevia.Vcl.TBrushStyle.bsClear;
            int Fl = unchecked((int)(Elrevia.Vcl.Units.Windows.DT_SINGLELINE | Elrevia.Vcl.Units.Windows.DT_VCENTER | Elrevia.Vcl.Units.Windows.DT_EXPANDTABS | fr.Alignments[(int)this.Alignment]));
            Fl = this.DrawTextBiDiModeFlags(Fl);
            Str = this.Caption;
            if ((this.FPanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsThemed) & Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
            {
                Elrevia.Vcl.TThemeServices TS = Elrevia.Vcl.Units.Themes.ThemeServices();
                TS.DrawText(ACanvas.Handle, TS.GetElementDetails(Elrevia.Vcl.TThemedExplorerBar.ebNormalGroupHead), Str, this.FTextRect, unchecked((uint)(Fl)), 0);
            }
            else
            {
                Elrevia.Vcl.Units.Windows.DrawText(ACanvas.Handle, Str, -1, ref this.FTextRect, unchecked((uint)(Fl)));
            }

            // The focus rectangle spans (2, 2) to (Width - 4, HeaderHeight - 3); with width 200
            // and header 24 that is 2,2,196,21. The brush is made solid again before
            // DrawFocusRect.
            if (this.Focused())
            {
                Elrevia.Vcl.TRect FcusRct = Elrevia.Vcl.Units.Types.Rect(2, 2, this.Width - 4, this.HeaderHeight - 3);
                ACanvas.Brush.Style = Elrevia.Vcl.TBrushStyle.bsSolid;
                ACanvas.DrawFocusRect(FcusRct);
            }
        }
        /// <summary>
        /// Draws the glyph in one of three ways: a theme part in FGlyphRect for themed style with
        /// themes on, an image-list image, or a vector chevron.
        /// </summary>
        protected internal virtual void DrawHeaderChevron(Elrevia.Vcl.TCanvas ACanvas)
        {
            if ((this.FPanelGroup.HeaderStyle == Elrevia.Vcl.TCustomCategoryPanelGroup.THeaderStyle.hsThemed) & Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
            {
                Elrevia.Vcl.Units.UxTheme.DrawThemeBackground(Elrevia.Vcl.Units.Themes.ThemeServices()[Elrevia.Vcl.TThemedElement.teExplorerBar], ACanvas.Handle, fs.ChevronPart[this.FCollapsed ? 1 : 0], fs.ChevronState[(int)this.FHeaderState][this.FCollapsed ? 1 : 0], this.FGlyphRect, System.IntPtr.Zero);
            }
            else
            {
                int Index = default(int);
                if (this.UsingImageList())
                {
                    // The base index for the current collapse state is the default. A hot or
                    // pressed index replaces it only when that index is not -1, so unset state
                    // images fall back to the base image.
                    if (this.FCollapsed)
                    {
                        Index = this.FCollapsedImageIndex;
                        switch (this.FHeaderState)
                        {
                            case Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsHot:
                            {
                                if (this.FCollapsedHotImageIndex != -1)
                                {
                                    Index = this.FCollapsedHotImageIndex;
                                }
                            }

                            break;
                            case Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsPressed:
                            {
                                if (this.FCollapsedPressedImageIndex != -1)
                                {
                                    Index = this.FCollapsedPressedImageIndex;
                                }
                            }

                            break;
                        }
                    }
                    else
                    {
                        Index = this.FExpandedImageIndex;
                        switch (this.FHeaderState)
                        {
                            case Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsHot:
                            {
                                if (this.FExpandedHotImageIndex != -1)
                                {
                                    Index = this.FExpandedHotImageIndex;
                                }
                            }

                            break;
                            case Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsPressed:
                            {
                                if (this.FExpandedPressedImageIndex != -1)
                                {
                                    Index = this.FExpandedPressedImageIndex;
                                }
                            }

                            break;
                        }
                    }

                    if (Index != -1)
                    {
                        this.FPanelGroup.Images.Draw(ACanvas, this.FGlyphRect.Left, this.FGlyphRect.Top, Index, true);
                    }
                }
                else
                {
                    // The vector chevron uses ChevronColor when normal and ChevronHotColor when
                    // hot or pressed.
                    switch (this.FHeaderState)
                    {
                        case Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsNormal:
                        {
                            ACanvas.Pen.Color = this.FPanelGroup.ChevronColor;
                        }

                        break;
                        case Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsHot:
                        case Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsPressed:
                        {
                            ACanvas.Pen.Color = this.FPanelGroup.ChevronHotColor;
                        }

                        break;
                    }

                    Elrevia.Vcl.TPoint ChevronPt = default(Elrevia.Vcl.TPoint);
                    // A 6-pixel chevron is centered in the glyph box and moved 1 pixel left, and
                    // centered vertically in the header. Collapsed shifts it 2 right and expanded
                    // shifts it 2 down. Example: glyph box 4 to 20 and header 24 give (8, 9), so
                    // (10, 9) when collapsed and (8, 11) when expanded.
                    ChevronPt.X = this.FGlyphRect.Left + (this.FGlyphRect.Right - this.FGlyphRect.Left - 6) / 2 - 1;
                    ChevronPt.Y = (this.HeaderHeight - 6) / 2;
                    if (this.FCollapsed == true)
                    {
                        ChevronPt.X = ChevronPt.X + 2;
                    }
                    else
                    {
                        ChevronPt.Y = ChevronPt.Y + 2;
                    }

                    // Direction is looked up by the right-to-left-adjusted chevron alignment and
                    // the collapsed flag.
                    Elrevia.Vcl.Units.GraphUtil.DrawChevron(ACanvas, fs.ChevronDirection[(int)Elrevia.Vcl.Units.ExtCtrls.AdjustedAlignment(this.UseRightToLeftAlignment(), this.FPanelGroup.ChevronAlignment)][this.FCollapsed ? 1 : 0], ChevronPt, 3);
                }
            }
        }
        /// <summary>
        /// Header plus the 6-pixel band painted by DrawCollapsedPanel. Collapse uses it as the new
        /// Height and WMNCCalcSize as the non-client top, so a collapsed panel has no client area.
        /// </summary>
        protected internal virtual int GetCollapsedHeight()
        {
            int Result = default(int);
            Result = this.HeaderHeight + 6;
            return Result;
        }
        /// <summary>
        /// After streaming, the glyph and text rectangles are computed once; this is skipped
        /// without a group because CalcRectBounds reads group settings.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            if ((object)this.FPanelGroup != null)
            {
                this.CalcRectBounds();
            }
        }
        /// <summary>
        /// A TCategoryPanelGroup parent is adopted as PanelGroup before the base reads the
        /// properties, so properties read afterwards already see the group. During loading
        /// SetPanelGroup neither recreates the window nor touches the recreating flag.
        /// </summary>
        protected internal override void ReadState(Elrevia.Vcl.TReader Reader)
        {
            if (Reader.Parent is Elrevia.Vcl.TCategoryPanelGroup)
            {
                this.PanelGroup = Reader.Parent as Elrevia.Vcl.TCategoryPanelGroup;
            }

            base.ReadState(Reader);
        }
        /// <summary>
        /// Applies a change in header height to the panel height, under FAllowResize so SetBounds
        /// accepts it even while collapsed. Example: old 24 and new 30 make the panel 6 pixels
        /// taller.
        /// </summary>
        protected internal void ResizeHeader(int OldHeight, int NewHeight)
        {
            this.FAllowResize = true;
            try
            {
                this.Height -= (OldHeight - NewHeight);
                this.Invalidate();
            }
            finally
            {
                this.FAllowResize = false;
            }
        }
        /// <summary>
        /// Only a category panel group is accepted as parent. Any other parent, null included,
        /// raises EInvalidOperation unless the panel is being destroyed, in which case the request
        /// is ignored and base SetParent is not called.
        /// </summary>
        protected internal override void SetParent(Elrevia.Vcl.TWinControl AParent)
        {
            if (AParent is Elrevia.Vcl.TCustomCategoryPanelGroup)
            {
                base.SetParent(AParent);
            }
            else if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csDestroying) == 0)
            {
                throw new Elrevia.Vcl.EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidCategoryPanelParent"));
            }
        }
        protected internal override void UpdateControlOriginalParentSize(Elrevia.Vcl.TControl AControl, ref Elrevia.Vcl.TPoint AOriginalParentSize)
        {
            base.UpdateControlOriginalParentSize(AControl, ref AOriginalParentSize);
            // When the base reports the full panel height, the header is subtracted so children
            // size against the area below it. Example: Height 200 and header 24 give 176.
            if (AOriginalParentSize.Y == this.Height)
            {
                AOriginalParentSize.Y = this.Height - this.HeaderHeight;
            }
        }
        /// <summary>
        /// Copies the group's header alignment into Alignment, which DrawHeaderCaption reads, then
        /// redraws the whole header.
        /// </summary>
        protected internal void UpdateHeader()
        {
            this.Alignment = this.FPanelGroup.HeaderAlignment;
            this.DrawHeader();
        }
        protected internal override void WndProc(ref Elrevia.Vcl.TMessage Message)
        {
            // The base handles every message first; the two ids below then get extra work only
            // when not loading and only when a window handle already exists.
            base.WndProc(ref Message);
            switch (Message.Msg)
            {
                case 45069:
                {
                    if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                    {
                        if (this.HandleAllocated())
                        {
                            // Message 45069 rebuilds the window.
                            this.RecreateWnd();
                        }
                    }
                }

                break;
                case 45074:
                {
                    if ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
                    {
                        if (this.HandleAllocated())
                        {
                            // Message 45074 refreshes the header alignment and repaints it.
                            this.UpdateHeader();
                        }
                    }
                }

                break;
            }
        }
        /// <summary>
        /// Height of the header strip taken from the group, or 0 without one; it feeds the
        /// non-client size, the glyph layout and the SetBounds minimum height.
        /// </summary>
        protected internal int HeaderHeight
        {
            get
            {
                int Result = this.GetHeaderHeight();
                return Result;
            }
        }
        /// <summary>
        /// Starts expanded, with -1 in every image index (meaning none) and an expanded height of
        /// 200, matching the default in DefineProperties. The surface is built through
        /// GetCategoryPanelSurfaceClass and parented here, which ControlListChanging lets through.
        /// Height 200 is accepted because the header height is 0 with no group. ShowCaption is off
        /// because DrawHeaderCaption paints the caption in the header.
        /// </summary>
        public TCustomCategoryPanel(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            this.BevelOuter = Elrevia.Vcl.TBevelCut.bvLowered;
            this.FCollapsed = false;
            this.FAllowResize = false;
            this.FCollapsedHotImageIndex = -1;
            this.FCollapsedImageIndex = -1;
            this.FCollapsedPressedImageIndex = -1;
            this.FExpandedHeight = 200;
            this.FExpandedHotImageIndex = -1;
            this.FExpandedImageIndex = -1;
            this.FExpandedPressedImageIndex = -1;
            this.FHeaderState = Elrevia.Vcl.TCustomCategoryPanel.THeaderState.hsNormal;
            this.FMouseInClient = false;
            this.FPanelSurface = this.GetCategoryPanelSurfaceClass().__n44d8890f883820620ec58307(this) as Elrevia.Vcl.TCategoryPanelSurface;
            this.FPanelSurface.Parent = this;
            this.Height = 200;
            this.ParentBackground = false;
            this.ShowCaption = false;
        }
        /// <summary>
        /// Runs only once. The panel leaves its group, the surface is freed and its field nulled,
        /// and only then are the base resources disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                if ((object)this.FPanelGroup != null)
                {
                    this.FPanelGroup.RemovePanel(this);
                }

                object Surface = this.FPanelSurface;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Surface);
                this.FPanelSurface = Surface as Elrevia.Vcl.TCategoryPanelSurface;
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Does nothing when already collapsed. Under FAllowResize the surface is hidden and
        /// unaligned, the flag is set so WMNCCalcSize reserves the collapsed height, the current
        /// Height is saved as the expanded height, and the panel shrinks to header plus 6.
        /// OnCollapse fires after FAllowResize is cleared.
        /// </summary>
        public void Collapse()
        {
            if (!this.FCollapsed)
            {
                this.FAllowResize = true;
                try
                {
                    Elrevia.Vcl.Units.Windows.ShowWindow(this.FPanelSurface.Handle, Elrevia.Vcl.Units.Windows.SW_HIDE);
                    this.FPanelSurface.Align = Elrevia.Vcl.TAlign.alNone;
                    this.FCollapsed = true;
                    this.FExpandedHeight = this.Height;
                    this.Height = this.GetCollapsedHeight();
                }
                finally
                {
                    this.FAllowResize = false;
                }

                if ((object)this.FOnCollapse != null)
                {
                    this.FOnCollapse(this);
                }
            }
        }
        /// <summary>
        /// Does nothing when already expanded. The surface is re-aligned to fill and shown, the
        /// flag is cleared, the saved height is restored, and the panel is scrolled into view when
        /// the group has a visible vertical scrollbar, which requires a group. OnExpand fires last.
        /// </summary>
        public void Expand()
        {
            if (this.FCollapsed)
            {
                this.FAllowResize = true;
                try
                {
                    this.FPanelSurface.Align = Elrevia.Vcl.TAlign.alClient;
                    Elrevia.Vcl.Units.Windows.ShowWindow(this.FPanelSurface.Handle, Elrevia.Vcl.Units.Windows.SW_SHOW);
                    this.FCollapsed = false;
                    this.Height = this.FExpandedHeight;
                    if (this.FPanelGroup.VertScrollBar.IsScrollBarVisible())
                    {
                        this.FPanelGroup.ScrollInView(this);
                    }
                }
                finally
                {
                    this.FAllowResize = false;
                }

                if ((object)this.FOnExpand != null)
                {
                    this.FOnExpand(this);
                }
            }
        }
        [System.Security.Permissions.UIPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        [System.Security.Permissions.UIPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        public override void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            // Children are enumerated from the surface, not from this panel, so streaming writes
            // them as the panel's children; on load, ControlListChanging moves them back onto the
            // surface. The count is read once before the loop.
            int Count = this.FPanelSurface.ControlCount;
            for (int I = 0; I < Count; I++)
            {
                Elrevia.Vcl.TControl C = this.FPanelSurface.get_Controls(I);
                Proc(C);
            }
        }

        /// <summary>
        /// A collapsed panel adds nothing to the tab order, so its hidden children cannot receive
        /// focus by tabbing.
        /// </summary>
        public override void GetTabOrderList(Elrevia.Vcl.TList List)
        {
            if (!this.FCollapsed)
            {
                base.GetTabOrderList(List);
            }
        }
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            // The group reorders its panels after this call only when Top changes, a group exists,
            // and the panel is neither being aligned nor loaded.
            bool ResortPanelList = !((ATop == this.Top) || (this.FPanelGroup == null) || (this.ControlState & Elrevia.Vcl.TControlState.csAligning) != 0 || (Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) != 0);
            // Without FAllowResize, a height change on an expanded or loading panel is applied
            // only if it is at least HeaderHeight; on a collapsed panel outside loading it is
            // dropped. A dropped request also discards its position and width. Example: with
            // header 24, 20 is ignored and 30 is applied.
            if (!this.FAllowResize && (AHeight != this.Height))
            {
                if (!this.FCollapsed || ((Elrevia.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Elrevia.Vcl.TComponentState.csLoading) != 0))
                {
                    if (AHeight >= this.HeaderHeight)
                    {
                        base.SetBounds(ALeft, ATop, AWidth, AHeight);
                    }
                }
            }
            else
            {
                base.SetBounds(ALeft, ATop, AWidth, AHeight);
            }

            // The reorder runs even when the bounds request was dropped above.
            if (ResortPanelList)
            {
                this.FPanelGroup.ReorderPanels();
            }
        }
        /// <summary>
        /// Writes go through SetCollapsed, which resizes only when not loading.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Collapsed
        {
            get
            {
                bool Result = this.FCollapsed;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                this.SetCollapsed(value);
            }
        }
        /// <summary>
        /// All six image-index properties use -1 to mean no image; their setters repaint only when
        /// the changed slot is the one currently shown.
        /// </summary>
        [Elrevia.Vcl.TImageIndex()]
        [System.ComponentModel.Browsable(false)]
        public int CollapsedHotImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex()]
            get
            {
                int Result = this.FCollapsedHotImageIndex;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            [param: Elrevia.Vcl.TImageIndex()]
            set
            {
                this.SetCollapsedHotImageIndex(value);
            }
        }
        [Elrevia.Vcl.TImageIndex()]
        [System.ComponentModel.Browsable(false)]
        public int CollapsedImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex()]
            get
            {
                int Result = this.FCollapsedImageIndex;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            [param: Elrevia.Vcl.TImageIndex()]
            set
            {
                this.SetCollapsedImageIndex(value);
            }
        }
        [Elrevia.Vcl.TImageIndex()]
        [System.ComponentModel.Browsable(false)]
        public int CollapsedPressedImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex()]
            get
            {
                int Result = this.FCollapsedPressedImageIndex;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            [param: Elrevia.Vcl.TImageIndex()]
            set
            {
                this.SetCollapsedPressedImageIndex(value);
            }
        }
        [Elrevia.Vcl.TImageIndex()]
        [System.ComponentModel.Browsable(false)]
        public int ExpandedHotImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex()]
            get
            {
                int Result = this.FExpandedHotImageIndex;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            [param: Elrevia.Vcl.TImageIndex()]
            set
            {
                this.SetExpandedHotImageIndex(value);
            }
        }
        [Elrevia.Vcl.TImageIndex()]
        [System.ComponentModel.Browsable(false)]
        public int ExpandedImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex()]
            get
            {
                int Result = this.FExpandedImageIndex;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            [param: Elrevia.Vcl.TImageIndex()]
            set
            {
                this.SetExpandedImageIndex(value);
            }
        }
        [Elrevia.Vcl.TImageIndex()]
        [System.ComponentModel.Browsable(false)]
        public int ExpandedPressedImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex()]
            get
            {
                int Result = this.FExpandedPressedImageIndex;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            [param: Elrevia.Vcl.TImageIndex()]
            set
            {
                this.SetExpandedPressedImageIndex(value);
            }
        }
        /// <summary>
        /// Read-only outside the class; it is changed only by the mouse message handlers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.TCustomCategoryPanel.THeaderState HeaderState
        {
            get
            {
                Elrevia.Vcl.TCustomCategoryPanel.THeaderState Result = this.FHeaderState;
                return Result;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.TCustomCategoryPanelGroup PanelGroup
        {
            get
            {
                Elrevia.Vcl.TCustomCategoryPanelGroup Result = this.FPanelGroup;
                return Result;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                this.SetPanelGroup(value);
            }
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnCollapse()
        {
            Elrevia.Vcl.TNotifyEvent Result = this.FOnCollapse;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCollapse(Elrevia.Vcl.TNotifyEvent Value)
        {
            this.FOnCollapse = Value;
        }
        /// <summary>
        /// Holds a single handler: add replaces any existing one instead of combining, and remove
        /// clears it only when the same delegate is passed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event Elrevia.Vcl.TNotifyEvent OnCollapse
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnCollapse(value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.FOnCollapse == value)
                {
                    this.set_OnCollapse(null);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_OnExpand()
        {
            Elrevia.Vcl.TNotifyEvent Result = this.FOnExpand;
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExpand(Elrevia.Vcl.TNotifyEvent Value)
        {
            this.FOnExpand = Value;
        }
        /// <summary>
        /// Same single-handler rule as OnCollapse, here for the handler Expand calls after
        /// restoring the height.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event Elrevia.Vcl.TNotifyEvent OnExpand
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnExpand(value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.FOnExpand == value)
                {
                    this.set_OnExpand(null);
                }
            }
        }
        /// <summary>
        /// Forces the ExtCtrls unit's class constructor to run before this class is first used.
        /// </summary>
        static TCustomCategoryPanel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }
    }
}
