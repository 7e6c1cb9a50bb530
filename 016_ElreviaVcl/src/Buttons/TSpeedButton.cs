/*
 * Implements a graphic speed button that draws a glyph and caption, follows the mouse, and can act
 * as a sticky toggle within a group of sibling buttons that share a non-zero GroupIndex.
 * MouseDown, MouseMove, MouseUp and the enter/leave message handlers update FState, FTracking and
 * FMouseInControl. Paint reads those fields to choose either a themed element or a classic frame,
 * then passes the resulting state to the TButtonGlyph helper that renders the image and text.
 * Setting Down on a grouped button calls UpdateExclusive, which walks the parent's controls and
 * calls ButtonPressed on each sibling speed button, so a newly pressed button raises the others.
 * The glyph helper is created in the constructor and freed in Dispose, and each instance adds one
 * to the shared Unit.ButtonCount and takes it away again on disposal.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Buttons
{
    public partial class TSpeedButton : TGraphicControl
    {
        /// <summary>
        /// Group number. Zero means the button is not grouped: SetDown then forces Down to false,
        /// and UpdateExclusive does nothing.
        /// </summary>
        private int FGroupIndex;
        /// <summary>
        /// Holds a TButtonGlyph but is typed as object, so every use casts it with 'as'. It is
        /// created in the constructor and freed in Dispose.
        /// </summary>
        private object FButtonGlyph;
        private bool FDown;
        /// <summary>
        /// True from an enabled left-button MouseDown until the next MouseUp. MouseMove recomputes
        /// the pressed look only while it is set, and the unthemed flat path of CMMouseLeave keeps
        /// the hover state during it.
        /// </summary>
        private bool FTracking;
        private bool FAllowAllUp;
        private TButtonLayout FLayout;
        private int FSpacing;
        private bool FTransparent;
        private int FMargin;
        private bool FFlat;
        /// <summary>
        /// Hover flag read by Paint and by the enter/leave handlers. UpdateTracking sets it to the
        /// opposite of the real position before sending the matching message, so that the handler's
        /// guard passes.
        /// </summary>
        private bool FMouseInControl;
        private bool FDisposed;
        /// <summary>
        /// Visual state handed to the glyph drawer. Paint overwrites it with bsDisabled while the
        /// control is disabled and restores it when the control is enabled again.
        /// </summary>
        protected TButtonState FState;

        /// <summary>
        /// Rebuilds the button's Glyph from one image of an image list. The bitmap is resized to
        /// the list's image size, cleared with a fixed background colour, and then the image at
        /// Index is drawn at the origin. ActionChange calls this only after checking that Index
        /// lies within the list.
        /// </summary>
        private static void CopyImage([In] TSpeedButton Button, TCustomImageList ImageList, int Index)
        {
            TBitmap bitmap = Button.Glyph;
            bitmap.Width = ImageList.Width;
            bitmap.Height = ImageList.Height;
            bitmap.Canvas.Brush.Color = (TColor)16711935;
            bitmap.Canvas.FillRect(Types.Unit.Rect(0, 0, bitmap.Width, bitmap.Height));
            ImageList.Draw(bitmap.Canvas, 0, 0, Index, true);
        }

        /// <summary>
        /// Change handler wired to the glyph helper in the constructor, so any glyph change
        /// schedules a repaint.
        /// </summary>
        internal void GlyphChanged(object Sender)
        {
            Invalidate();
        }

        /// <summary>
        /// Notifies every TSpeedButton among the parent's controls that this button changed,
        /// including this button itself. ButtonPressed ignores calls that come from itself or from
        /// another group. Nothing happens for an ungrouped button or for one without a parent.
        /// </summary>
        internal void UpdateExclusive()
        {
            if (FGroupIndex != 0 && (Parent != null))
            {
                // The loop visits i from 0 to ControlCount-1. With no children, stop is -1 and the
                // loop is skipped. With 3 children, stop becomes 2 and is bumped to 3, so indices
                // 0, 1 and 2 are visited.
                int stop = Parent.ControlCount - 1;
                int i = 0;
                if (stop >= i)
                {
                    stop++;
                    do
                    {
                        // Children that are not speed buttons are skipped.
                        if ((Parent.get_Controls(i) as TSpeedButton) != null)
                            (Parent.get_Controls(i) as TSpeedButton).ButtonPressed(FGroupIndex, this);
                        i++;
                    }
                    while (i != stop);
                }
            }
        }

        internal TBitmap GetGlyph()
        {
            return (FButtonGlyph as TButtonGlyph).Glyph;
        }

        internal void SetGlyph(TBitmap Value)
        {
            (FButtonGlyph as TButtonGlyph).Glyph = Value;
            Invalidate();
        }

        internal TNumGlyphs GetNumGlyphs()
        {
            return (FButtonGlyph as TButtonGlyph).NumGlyphs;
        }

        /// <summary>
        /// Clamps the value to the TNumGlyphs range first, then writes and repaints only when it
        /// differs from the current value.
        /// </summary>
        internal void SetNumGlyphs(TNumGlyphs Value)
        {
            if (Value < 0)
                Value = TNumGlyphs.MinValue;
            else if (Value > TNumGlyphs.MaxValue)
                Value = TNumGlyphs.MaxValue;
            if (Value != (FButtonGlyph as TButtonGlyph).NumGlyphs)
            {
                (FButtonGlyph as TButtonGlyph).NumGlyphs = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Down can only be true for a grouped button. A button that is already down can be raised
        /// here only when AllowAllUp is set. Otherwise the request is ignored and the button stays
        /// down until another button in its group is pressed.
        /// </summary>
        internal void SetDown(bool Value)
        {
            if (FGroupIndex == 0)
                Value = false;
            if (Value != FDown)
            {
                if (!FDown || FAllowAllUp)
                {
                    FDown = Value;
                    if (Value)
                    {
                        // A repaint is needed only when leaving the plain up look, but the state
                        // is set to bsExclusive in either case.
                        if (FState == TButtonState.bsUp)
                            Invalidate();
                        FState = TButtonState.bsExclusive;
                    }
                    else
                    {
                        FState = TButtonState.bsUp;
                        // Uses Repaint rather than Invalidate, so the raised look is drawn at
                        // once.
                        Repaint();
                    }
                    // Siblings are told only when the button goes down. FDown is already true at
                    // this point, which ButtonPressed relies on when it reads Sender.Down.
                    if (Value)
                        this.UpdateExclusive();
                }
            }
        }

        internal void SetFlat(bool Value)
        {
            if (Value != FFlat)
            {
                FFlat = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// UpdateExclusive passes the new value on, because ButtonPressed copies the sender's
        /// AllowAllUp into every sibling in the same group.
        /// </summary>
        internal void SetAllowAllUp(bool Value)
        {
            if (FAllowAllUp != Value)
            {
                FAllowAllUp = Value;
                this.UpdateExclusive();
            }
        }

        /// <summary>
        /// Re-announcing under the new group lets that group's siblings take this button's
        /// AllowAllUp and, if this button is down, raise their own.
        /// </summary>
        internal void SetGroupIndex(int Value)
        {
            if (FGroupIndex != Value)
            {
                FGroupIndex = Value;
                this.UpdateExclusive();
            }
        }

        internal void SetLayout(TButtonLayout Value)
        {
            if (FLayout != Value)
            {
                FLayout = Value;
                Invalidate();
            }
        }

        internal void SetSpacing(int Value)
        {
            if (Value != FSpacing)
            {
                FSpacing = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Turning transparency on clears bit 64 of ControlStyle, and turning it off adds csOpaque.
        /// The constructor starts with Transparent true and without csOpaque.
        /// </summary>
        internal void SetTransparent(bool Value)
        {
            if (Value != FTransparent)
            {
                FTransparent = Value;
                if (Value)
                    ControlStyle = (TControlStyle)((uint)ControlStyle & ~64u);
                else
                    ControlStyle = ControlStyle | TControlStyle.csOpaque;
                Invalidate();
            }
        }

        /// <summary>
        /// Values below -1 are ignored, so -1, the constructor's default, is the smallest margin
        /// accepted.
        /// </summary>
        internal void SetMargin(int Value)
        {
            if (Value != FMargin && Value >= -1)
            {
                FMargin = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Applies only to flat, enabled buttons and reconciles FMouseInControl with the real
        /// cursor. The flag is set to the opposite of "this control is the drag target under the
        /// cursor", and then the matching handler runs through Perform. Example: with the cursor
        /// over the button the flag becomes false, so message 45075 reaches CMMouseEnter. That
        /// handler's flat check needs the flag to be false, and it then sets the flag to true.
        /// </summary>
        internal void UpdateTracking()
        {
            if (FFlat && (Enabled != false))
            {
                TPoint tPoint;
                Windows.Unit.GetCursorPos(out tPoint);
                FMouseInControl = !object.Equals(Controls.Unit.FindDragTarget(tPoint, true), this);
                if (FMouseInControl)
                    Perform(45076, 0, 0);
                else
                    Perform(45075, 0, 0);
            }
        }

        /// <summary>
        /// Called by UpdateExclusive on each sibling. If both the sender and this button are down
        /// in the same group, this button is raised and its action's Checked is cleared. Every
        /// same-group sibling also takes the sender's AllowAllUp, which keeps that setting uniform
        /// across the group.
        /// </summary>
        internal void ButtonPressed(int Group, TSpeedButton Sender)
        {
            if (Group == FGroupIndex && !object.Equals(Sender, this))
            {
                if (Sender.Down && FDown)
                {
                    FDown = false;
                    FState = TButtonState.bsUp;
                    if (Action as TCustomAction != null)
                        (Action as TCustomAction).Checked = false;
                    Invalidate();
                }
                FAllowAllUp = Sender.AllowAllUp;
            }
        }

        /// <summary>
        /// A double-click fires DblClick only while the button is down; otherwise only the base
        /// handling runs.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(515)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            base.WMLButtonDblClk(ref Message);
            if (FDown)
                DblClick();
        }

        /// <summary>
        /// Rebuilds the glyph images for the up or disabled look, then refreshes hover tracking.
        /// UpdateTracking does nothing once the button is disabled.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45068)]
        public virtual void CMEnabledChanged(ref TMessage Message)
        {
            (FButtonGlyph as TButtonGlyph).CreateButtonGlyph(Enabled ? TButtonState.bsUp : TButtonState.bsDisabled);
            UpdateTracking();
            Repaint();
        }

        [Elrevia.Delphi.MessageMethod(45062)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            // An accelerator from the caption clicks the button only when it is enabled and
            // visible and its parent exists and is showing. Setting Result to 1 marks the key as
            // handled.
            if ((Forms.Unit.IsAccel(Message.CharCode, Caption) && ((Enabled && Visible) && Parent != null)) && Parent.Showing)
            {
                Click();
                ((TWMNoParams)Message).Result = 1;
            }
            else
            {
                // Other keys go to DefaultHandler, which takes the message as object. The message
                // is therefore boxed and then unpacked back into the ref parameter.
                object m = Message;
                DefaultHandler(ref m);
                Message = m as TWMKey;
            }
        }

        [Elrevia.Delphi.MessageMethod(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            Invalidate();
        }

        [Elrevia.Delphi.MessageMethod(45074)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            Invalidate();
        }

        /// <summary>
        /// After a system colour change, the cached glyph images are dropped and rebuilt for the
        /// current state.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45092)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            TButtonGlyph tButtonGlyph = FButtonGlyph as TButtonGlyph;
            tButtonGlyph.Invalidate();
            tButtonGlyph.CreateButtonGlyph(FState);
        }

        /// <summary>
        /// The flat hot-tracking path applies only when the button is flat, not already hovered,
        /// enabled, not in automatic drag mode, and no window holds mouse capture. With themes
        /// enabled the hover flag is set regardless of those conditions. In both cases nothing
        /// changes while bit 16 of ComponentState is set, and a repaint happens only when enabled.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45075)]
        public virtual void CMMouseEnter(ref TMessage Message)
        {
            bool flag;
            base.CMMouseEnter(ref Message);
            if (!FFlat || (FMouseInControl || ((Enabled == false) || (DragMode == TDragMode.dmAutomatic || Windows.Unit.GetCapture() != 0u))))
                flag = false;
            else
                flag = true;
            if ((flag || Themes.Unit.ThemeServices().ThemesEnabled) && (((int)TComponentHelper.get_ComponentState(this) & 16) == 0))
            {
                FMouseInControl = true;
                if (Enabled != false)
                    Repaint();
            }
        }

        /// <summary>
        /// Mirrors CMMouseEnter. The flat path needs the button to be flat, hovered and enabled
        /// with no press in progress, so in the unthemed case dragging out of a pressed button
        /// keeps the hover look until MouseUp. With themes enabled the flag is cleared even then.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45076)]
        public virtual void CMMouseLeave(ref TMessage Message)
        {
            bool flag;
            base.CMMouseLeave(ref Message);
            if (!FFlat || !FMouseInControl || !Enabled || FTracking)
                flag = false;
            else
                flag = true;
            if (flag || Themes.Unit.ThemeServices().ThemesEnabled)
            {
                FMouseInControl = false;
                if (Enabled != false)
                    Repaint();
            }
        }

        /// <summary>
        /// After the base handling, a TCustomAction supplies the group index when defaults are
        /// being checked or the button has none yet. It supplies the glyph from the action list's
        /// images only when the button has no glyph and the image index lies within 0..Count-1.
        /// </summary>
        protected internal override void ActionChange(object Sender, bool CheckDefaults)
        {
            base.ActionChange(Sender, CheckDefaults);
            if (Sender as TCustomAction != null)
            {
                TCustomAction tCustomAction = Sender as TCustomAction;
                if (CheckDefaults || GroupIndex == 0)
                    GroupIndex = tCustomAction.GroupIndex;
                if ((Glyph.Empty && tCustomAction.ActionList != null && tCustomAction.ActionList.Images != null && tCustomAction.ImageIndex >= 0) && tCustomAction.ImageIndex < tCustomAction.ActionList.Images.Count)
                    CopyImage(this, tCustomAction.ActionList.Images, tCustomAction.ImageIndex);
            }
        }

        /// <summary>
        /// Returns the class reference held in TSpeedButtonActionLink.se.cww as this control's
        /// action link class.
        /// </summary>
        [return: Elrevia.Delphi.TAliasType(typeof(TControlActionLinkClass))]
        protected internal override TControlActionLink.gc GetActionLinkClass()
        {
            return TSpeedButtonActionLink.se.cww;
        }

        /// <summary>
        /// The palette comes from the glyph bitmap.
        /// </summary>
        [return: HPALETTE]
        protected internal override uint GetPalette()
        {
            return Glyph.Palette;
        }

        /// <summary>
        /// After loading, builds the glyph images for the up or disabled look to match Enabled.
        /// </summary>
        protected internal override void Loaded()
        {
            TButtonState tButtonState;
            base.Loaded();
            if (Enabled != false)
                tButtonState = TButtonState.bsUp;
            else
                tButtonState = TButtonState.bsDisabled;
            (FButtonGlyph as TButtonGlyph).CreateButtonGlyph(tButtonState);
        }

        /// <summary>
        /// Only an enabled left press starts tracking. A button that is already down keeps its
        /// state, and only the tracking flag is set.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft && Enabled != false)
            {
                if (!FDown)
                {
                    FState = TButtonState.bsDown;
                    Invalidate();
                }
                FTracking = true;
            }
        }

        /// <summary>
        /// While tracking, the look follows whether the pointer is still over the button. Inside
        /// gives bsDown, or bsExclusive if the button is already down. Outside gives bsUp, or
        /// bsExclusive if down. Example with ClientWidth 23: X 22 is inside and X 23 is outside.
        /// When not tracking, hover is re-checked only if the button is not already hovered.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            TButtonState tButtonState;
            base.MouseMove(Shift, X, Y);
            if (FTracking)
            {
                if (!FDown)
                    tButtonState = TButtonState.bsUp;
                else
                    tButtonState = TButtonState.bsExclusive;
                if ((X >= 0 && X < ClientWidth) && (Y >= 0) && Y <= ClientHeight)
                {
                    if (FDown)
                        tButtonState = TButtonState.bsExclusive;
                    else
                        tButtonState = TButtonState.bsDown;
                }
                if (tButtonState != FState)
                {
                    FState = tButtonState;
                    Invalidate();
                }
            }
            else if (!FMouseInControl)
                UpdateTracking();
        }

        /// <summary>
        /// Ends tracking. A release inside the same bounds test as MouseMove counts as a click.
        /// Ungrouped buttons always return to bsUp and drop the hover flag. Grouped buttons toggle
        /// Down on a click; on a release outside, they restore bsExclusive if down and repaint.
        /// Click fires after the state update, and UpdateTracking then restores the hover look from
        /// the real cursor position.
        /// </summary>
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            int num;
            bool flag;
            base.MouseUp(Button, Shift, X, Y);
            if (FTracking)
            {
                FTracking = false;
                if (X < 0 || X >= ClientWidth || Y < 0 || Y > ClientHeight)
                    num = 0;
                else
                    num = 1;
                flag = num != 0;
                if (FGroupIndex == 0)
                {
                    FState = TButtonState.bsUp;
                    FMouseInControl = false;
                    if (flag)
                    {
                        TButtonState c = FState;
                        if (c < TButtonState.bsDown || c > TButtonState.bsExclusive)
                            Invalidate();
                    }
                }
                else if (flag)
                {
                    // SetDown may refuse to raise a down button when AllowAllUp is false, so FDown
                    // is read again afterwards rather than assumed.
                    this.SetDown(!FDown);
                    if (FDown)
                        Repaint();
                }
                else
                {
                    if (FDown)
                        FState = TButtonState.bsExclusive;
                    Repaint();
                }
                if (flag)
                    Click();
                UpdateTracking();
            }
        }

        /// <summary>
        /// First normalises FState against Enabled, then draws through theme services when themes
        /// are enabled, and otherwise with classic frame or edge calls. Both paths end by passing
        /// the content rectangle, a press offset and FState to the glyph helper.
        /// </summary>
        protected internal override void Paint()
        {
            int num;
            TThemedToolBar tThemedToolBar;
            TThemedButton tThemedButton;
            TRect tRect;
            TPoint tPoint;
            // Disabling also cancels any press in progress. On re-enable, a down grouped button
            // returns to bsExclusive and any other button to bsUp.
            if (!Enabled)
            {
                FState = TButtonState.bsDisabled;
                FTracking = false;
            }
            else if (FState == TButtonState.bsDisabled)
                if (FDown && FGroupIndex != 0)
                    FState = TButtonState.bsExclusive;
                else
                    FState = TButtonState.bsUp;
            Canvas.Font = Font;
            // Themed path: the background is erased first. A push-button part is then picked from
            // the state, with "pressed" covering bsDown through bsExclusive, and flat buttons
            // switch to the matching toolbar part.
            if (Themes.Unit.ThemeServices().ThemesEnabled)
            {
                Controls.Unit.PerformEraseBackground(this, Canvas.Handle);
                if (!Enabled)
                    tThemedButton = TThemedButton.tbPushButtonDisabled;
                else
                {
                    TButtonState c = FState;
                    if (c >= TButtonState.bsDown && c <= TButtonState.bsExclusive)
                        tThemedButton = TThemedButton.tbPushButtonPressed;
                    else if (FMouseInControl)
                        tThemedButton = TThemedButton.tbPushButtonHot;
                    else
                        tThemedButton = TThemedButton.tbPushButtonNormal;
                }
                tThemedToolBar = TThemedToolBar.ttbToolBarDontCare;
                if (FFlat)
                {
                    switch (tThemedButton)
                    {
                        case TThemedButton.tbPushButtonNormal:
                            tThemedToolBar = TThemedToolBar.ttbButtonNormal;
                            break;
                        case TThemedButton.tbPushButtonPressed:
                            tThemedToolBar = TThemedToolBar.ttbButtonPressed;
                            break;
                        case TThemedButton.tbPushButtonHot:
                            tThemedToolBar = TThemedToolBar.ttbButtonHot;
                            break;
                        case TThemedButton.tbPushButtonDisabled:
                            tThemedToolBar = TThemedToolBar.ttbButtonDisabled;
                            break;
                    }
                }
                tRect = ClientRect;
                // ttbToolBarDontCare means no toolbar part was chosen (the button is not flat), so
                // the push-button part is drawn. Either branch shrinks tRect to the element's
                // content area.
                if (tThemedToolBar == TThemedToolBar.ttbToolBarDontCare)
                {
                    TThemedElementDetails tThemedElementDetails = Themes.Unit.ThemeServices().GetElementDetails(tThemedButton);
                    Themes.Unit.ThemeServices().DrawElement(Canvas.Handle, tThemedElementDetails, tRect);
                    tRect = Themes.Unit.ThemeServices().ContentRect(Canvas.Handle, tThemedElementDetails, tRect);
                }
                else
                {
                    TThemedElementDetails tThemedElementDetails = Themes.Unit.ThemeServices().GetElementDetails(tThemedToolBar);
                    Themes.Unit.ThemeServices().DrawElement(Canvas.Handle, tThemedElementDetails, tRect);
                    tRect = Themes.Unit.ThemeServices().ContentRect(Canvas.Handle, tThemedElementDetails, tRect);
                }
                // Pressed content shifts one pixel to the right, and a pressed flat button also
                // gets a fixed font colour.
                if (tThemedButton == TThemedButton.tbPushButtonPressed)
                {
                    if (tThemedToolBar != TThemedToolBar.ttbToolBarDontCare)
                        Canvas.Font.Color = (TColor)(-16777202);
                    tPoint = Types.Unit.Point(1, 0);
                }
                else
                    tPoint = Types.Unit.Point(0, 0);
                (FButtonGlyph as TButtonGlyph).Draw(Canvas, tRect, tPoint, Caption, FLayout, FMargin, FSpacing, FState, Transparent, DrawTextBiDiModeFlags(0));
            }
            else
            {
                // Classic path, which works on the full bounds.
                tRect = Types.Unit.Rect(0, 0, Width, Height);
                if (!FFlat)
                {
                    // Non-flat buttons use DrawFrameControl with a fixed flag set, adding flag 512
                    // for the pressed states.
                    num = 8208;
                    TButtonState c = FState;
                    if ((c >= TButtonState.bsDown && c <= TButtonState.bsExclusive))
                        num |= 512;
                    Windows.Unit.DrawFrameControl(Canvas.Handle, ref tRect, 4u, (uint)num);
                }
                else
                {
                    TButtonState c = FState;
                    // Flat buttons draw an edge only when pressed, when hovered and not disabled,
                    // or while bit 16 of ComponentState is set. EdgeStyles is indexed by pressed
                    // and EdgeFlags by Transparent. Otherwise an opaque button is filled with
                    // Color and a transparent one is left undrawn.
                    if ((c >= TButtonState.bsDown && c <= TButtonState.bsExclusive) || (FMouseInControl && FState != TButtonState.bsDisabled || (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)))
                        Windows.Unit.DrawEdge(Canvas.Handle, ref tRect, (uint)Unit.EdgeStyles[(c >= TButtonState.bsDown && c <= TButtonState.bsExclusive) ? 1 : 0], (uint)(Unit.EdgeFlags[Transparent ? 1 : 0] | 15));
                    else if (!Transparent)
                    {
                        Canvas.Brush.Color = Color;
                        Canvas.FillRect(tRect);
                    }
                    // Content is inset by one pixel inside the flat border.
                    Windows.Unit.InflateRect(ref tRect, -1, -1);
                }
                if (FState >= TButtonState.bsDown && FState <= TButtonState.bsExclusive)
                {
                    // A down grouped button gets a patterned fill, unless it is flat and under the
                    // mouse. All pressed content is offset one pixel right and down.
                    if (FState == TButtonState.bsExclusive && (!FFlat || !FMouseInControl))
                    {
                        Canvas.Brush.Bitmap = Graphics.Unit.AllocPatternBitmap((TColor)(-16777201), (TColor)(-16777196));
                        Canvas.FillRect(tRect);
                    }
                    tPoint.X = 1;
                    tPoint.Y = 1;
                }
                else
                {
                    tPoint.X = 0;
                    tPoint.Y = 0;
                }
                (FButtonGlyph as TButtonGlyph).Draw(Canvas, tRect, tPoint, Caption, FLayout, FMargin, FSpacing, FState, Transparent, DrawTextBiDiModeFlags(0));
            }
        }

        protected internal bool MouseInControl
        {
            get { return FMouseInControl; }
        }

        /// <summary>
        /// Defaults are 23 by 22 pixels, spacing 4, margin -1, glyph left of the caption,
        /// transparent, and the font taken from the parent. ControlStyle leaves out csOpaque,
        /// matching FTransparent being true. Each instance adds one to the shared Unit.ButtonCount.
        /// </summary>
        public TSpeedButton(Component AOwner)
            : base(AOwner)
        {
            // The helper must exist before any Glyph or NumGlyphs access, since those cast it
            // without a null check.
            FButtonGlyph = new TButtonGlyph();
            (FButtonGlyph as TButtonGlyph).set_OnChange(new TNotifyEvent(GlyphChanged));
            SetBounds(0, 0, 23, 22);
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks;
            ParentFont = true;
            Color = (TColor)(-16777201);
            FSpacing = 4;
            FMargin = -1;
            FLayout = TButtonLayout.blGlyphLeft;
            FTransparent = true;
            Unit.ButtonCount++;
        }

        /// <summary>
        /// Guarded by FDisposed, so repeated calls decrement ButtonCount and free the glyph helper
        /// only once per instance.
        /// </summary>
        public override void Dispose()
        {
            if (!FDisposed)
            {
                Unit.ButtonCount--;
                base.Dispose();
                (FButtonGlyph as TButtonGlyph).Free();
                FDisposed = true;
            }
        }

        public override void Click()
        {
            base.Click();
        }

        [Browsable(true)]
        public TBasicAction Action
        {
            get
            {
                return base.Action;
            }
            set
            {
                base.Action = value;
            }
        }

        /// <summary>
        /// The setter goes through SetAllowAllUp, so a change is passed on to the group.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool AllowAllUp
        {
            get
            {
                return FAllowAllUp;
            }
            set
            {
                SetAllowAllUp(value);
            }
        }

        public TAnchors Anchors
        {
            get
            {
                return base.Anchors;
            }
            set
            {
                base.Anchors = value;
            }
        }

        /// <summary>
        /// Forwards to the base class.
        /// </summary>
        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
        {
            get
            {
                return base.BiDiMode;
            }
            set
            {
                base.BiDiMode = value;
            }
        }

        public bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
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
        /// Setting the value re-announces the button to the siblings of the new group.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(true)]
        public int GroupIndex
        {
            get
            {
                return FGroupIndex;
            }
            set
            {
                SetGroupIndex(value);
            }
        }

        /// <summary>
        /// Goes through SetDown, so true is ignored while GroupIndex is 0, and raising may be
        /// refused without AllowAllUp.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Down
        {
            get
            {
                return FDown;
            }
            set
            {
                SetDown(value);
            }
        }

        public string Caption
        {
            [return: TCaption]
            get
            {
                return base.Caption;
            }
            [param: In]
            [param: TCaption]
            set
            {
                base.Caption = value;
            }
        }

        public bool stored_Caption()
        {
            return base.stored_Caption();
        }

        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Flat
        {
            get
            {
                return FFlat;
            }
            set
            {
                SetFlat(value);
            }
        }

        public TFont Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        /// <summary>
        /// Reads and writes the bitmap held by the glyph helper; setting it also repaints.
        /// </summary>
        [Browsable(true)]
        public TBitmap Glyph
        {
            get
            {
                return GetGlyph();
            }
            set
            {
                SetGlyph(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public TButtonLayout Layout
        {
            get
            {
                return FLayout;
            }
            set
            {
                SetLayout(value);
            }
        }

        /// <summary>
        /// SetMargin rejects values below -1.
        /// </summary>
        [DefaultValue(-1)]
        [Browsable(true)]
        public int Margin
        {
            get
            {
                return FMargin;
            }
            set
            {
                SetMargin(value);
            }
        }

        /// <summary>
        /// SetNumGlyphs clamps the value to the TNumGlyphs range.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public TNumGlyphs NumGlyphs
        {
            get
            {
                return GetNumGlyphs();
            }
            set
            {
                SetNumGlyphs(value);
            }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentFont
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

        [DefaultValue((short)(-1))]
        [Browsable(true)]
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

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentBiDiMode
        {
            get
            {
                return base.ParentBiDiMode;
            }
            set
            {
                base.ParentBiDiMode = value;
            }
        }

        [Browsable(true)]
        public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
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

        public bool ShowHint
        {
            get
            {
                return base.ShowHint;
            }
            set
            {
                base.ShowHint = value;
            }
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [DefaultValue(4)]
        [Browsable(true)]
        public int Spacing
        {
            get
            {
                return FSpacing;
            }
            set
            {
                SetSpacing(value);
            }
        }

        /// <summary>
        /// SetTransparent also adjusts ControlStyle along with the flag.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool Transparent
        {
            get
            {
                return FTransparent;
            }
            set
            {
                SetTransparent(value);
            }
        }

        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Synchronized on an instance method locks this instance for the call, as on every event
        /// accessor below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        public event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnClick -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        public event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDblClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDblClick -= value;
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

        /// <summary>
        /// Runs Unit's static constructor when TSpeedButton is initialised, so Unit's static
        /// members such as ButtonCount, EdgeStyles and EdgeFlags are initialised before any
        /// instance uses them.
        /// </summary>
        static TSpeedButton()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class sf : TGraphicControl.ie
        {
            /// <summary>
            /// Records TSpeedButton's type handle, with TGraphicControl.ie.cne as the parent.
            /// </summary>
            public sf()
            {
                FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle;
                FClassParent = TGraphicControl.ie.cne;
            }

            /// <summary>
            /// Stores a single sf instance in cwx, then forces TSpeedButton's static
            /// initialisation.
            /// </summary>
            static sf()
            {
                cwx = new sf();
                RuntimeHelpers.RunClassConstructor(typeof(TSpeedButton).TypeHandle);
            }

            /// <summary>
            /// Creates a new TSpeedButton owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TSpeedButton(AOwner);
            }
        }
    }
}
