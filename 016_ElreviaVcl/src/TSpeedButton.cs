/*
 * Implements a button that paints itself and tracks its own state: up, pressed, exclusive (held
 * down), disabled and hover. Through GroupIndex it can act as one of a set of mutually exclusive
 * toggles among sibling controls. Mouse handlers move FState between TButtonState values and call
 * Invalidate or Repaint. Paint then reads FState, FFlat, FTransparent and the hover flag to draw
 * either a themed element or a classic frame, and hands the face to the TButtonGlyph held in
 * FGlyph. Pressing a grouped button runs SetDown, then UpdateExclusive, then ButtonPressed on
 * every sibling speed button, which raises the others. An action link can supply the group index
 * and, from the action list's images, the glyph bitmap.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Buttons")]
    public partial class TSpeedButton : TGraphicControl
    {
        /// <summary>
        /// Wired to the glyph's OnChange in the constructor, so any change to the glyph bitmap
        /// schedules a repaint of the button.
        /// </summary>
        internal void GlyphChanged(object Sender)
        {
            Invalidate();
            return;
        }
        /// <summary>
        /// Returns false only when the action link is a TSpeedButtonActionLink, its image index is
        /// linked, and the glyph is linked for the link's stored FImageIndex. stored_Glyph uses
        /// this result to decide whether the glyph is streamed with the button.
        /// </summary>
        internal bool HasCustomGlyph()
        {
            TSpeedButtonActionLink _Self1 = ActionLink as TSpeedButtonActionLink;
            return _Self1 == null || !_Self1.IsImageIndexLinked() || !_Self1.IsGlyphLinked(_Self1.FImageIndex);
        }
        /// <summary>
        /// Overwrites Image completely: it takes the image list's cell size, is filled with one
        /// solid color, and then list entry Index is drawn at the origin. Any earlier size or
        /// contents of Image are lost.
        /// </summary>
        internal void InternalCopyImage(TBitmap Image, TCustomImageList ImageList, int Index)
        {
            Image.Width = ImageList.Width;
            Image.Height = ImageList.Height;
            // The fill comes before drawing, so pixels that the list entry leaves uncovered all
            // carry this one fixed color rather than leftover bitmap contents.
            Image.Canvas.Brush.Color = (TColor)16711935;
            Image.Canvas.FillRect(Units.Types.Rect(0, 0, Image.Width, Image.Height));
            ImageList.Draw(Image.Canvas, 0, 0, Index, true);
        }
        /// <summary>
        /// Broadcasts this button's group to every sibling speed button under the same parent. It
        /// does nothing when the button is ungrouped (GroupIndex 0) or has no parent. The loop also
        /// reaches this button itself, but ButtonPressed ignores calls where the sender is the
        /// receiver.
        /// </summary>
        internal void UpdateExclusive()
        {
            if (FGroupIndex != 0 && Parent != null)
            {
                int I = 0;
                int _For_end = Parent.ControlCount - 1;
                // ControlCount 0 makes _For_end -1, so this test skips the loop. Otherwise
                // _For_end is raised by one so the do-while stops right after index
                // ControlCount-1. For example, 3 controls visit indices 0, 1 and 2.
                if (I <= _For_end)
                {
                    _For_end++;
                    do
                    {
                        // Controls of other types are skipped; each speed button decides in
                        // ButtonPressed whether the group number matches its own.
                        if (Parent.get_Controls(I) is TSpeedButton)
                            (Parent.get_Controls(I) as TSpeedButton).ButtonPressed(FGroupIndex, this);
                        I++;
                    } while (I != _For_end);
                }
            }
        }
        /// <summary>
        /// FGlyph is created as a TButtonGlyph in the constructor, which every cast of it in this
        /// class relies on.
        /// </summary>
        internal TBitmap GetGlyph()
        {
            return (FGlyph as TButtonGlyph).Glyph;
        }
        /// <summary>
        /// Invalidates even when the same bitmap is assigned again.
        /// </summary>
        internal void SetGlyph(TBitmap Value)
        {
            (FGlyph as TButtonGlyph).Glyph = Value;
            Invalidate();
        }
        internal TNumGlyphs GetNumGlyphs()
        {
            return (FGlyph as TButtonGlyph).NumGlyphs;
        }
        /// <summary>
        /// Clamps out-of-range counts. For example, 7 becomes TNumGlyphs.MaxValue and -2 becomes
        /// MinValue. The glyph is updated and the button repainted only when the stored count
        /// actually changes.
        /// </summary>
        internal void SetNumGlyphs(TNumGlyphs Value)
        {
            if ((int)Value < 0)
                Value = TNumGlyphs.MinValue;
            else if ((int)Value > 4)
                Value = TNumGlyphs.MaxValue;
            if (Value != (FGlyph as TButtonGlyph).NumGlyphs)
            {
                (FGlyph as TButtonGlyph).NumGlyphs = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// Enforces the group rules for Down. An ungrouped button has Value forced to false, so it
        /// can never stay down. A down button can be raised only when AllowAllUp is true. For
        /// example, with GroupIndex 1, Down true and AllowAllUp false, setting false changes
        /// nothing. Going down sets bsExclusive and then releases the other group members.
        /// </summary>
        internal void SetDown(bool Value)
        {
            if (FGroupIndex == 0)
                Value = false;
            if (Value != FDown)
            {
                if (FDown == false || FAllowAllUp)
                {
                    FDown = Value;
                    if (Value)
                    {
                        if (FState == TButtonState.bsUp)
                            Invalidate();
                        FState = TButtonState.bsExclusive;
                    }
                    else
                    {
                        FState = TButtonState.bsUp;
                        // Repaint draws at once, so the raised look shows before any later handler
                        // runs.
                        Repaint();
                    }
                    // Runs after FDown is already true, so siblings see Button.Down as true in
                    // ButtonPressed and raise themselves.
                    if (Value)
                        UpdateExclusive();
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
        /// A change is broadcast because ButtonPressed copies the sender's AllowAllUp into every
        /// group sibling, so the whole group ends up sharing one setting.
        /// </summary>
        internal void SetAllowAllUp(bool Value)
        {
            if (FAllowAllUp != Value)
            {
                FAllowAllUp = Value;
                UpdateExclusive();
            }
        }
        /// <summary>
        /// The new group number is broadcast at once. If this button is down, any other down button
        /// in the new group is raised by ButtonPressed.
        /// </summary>
        internal void SetGroupIndex(int Value)
        {
            if (FGroupIndex != Value)
            {
                FGroupIndex = Value;
                UpdateExclusive();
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
        /// Keeps ControlStyle in step with the flag. Turning transparent masks a bit out of the
        /// style, and turning opaque adds csOpaque. The constructor's default style is not opaque,
        /// matching FTransparent set to true there.
        /// </summary>
        internal void SetTransparent(bool Value)
        {
            if (Value != FTransparent)
            {
                FTransparent = Value;
                if (Value)
                    ControlStyle = (TControlStyle)((uint)ControlStyle & (uint)~0x0040U);
                else
                    ControlStyle |= TControlStyle.csOpaque;
                Invalidate();
            }
        }
        /// <summary>
        /// Values below -1 are silently ignored; -1 is the default set in the constructor.
        /// </summary>
        internal void SetMargin(int Value)
        {
            if (Value != FMargin && Value >= (-1))
            {
                FMargin = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// Only flat, enabled buttons are tracked. The method reads the screen cursor position,
        /// asks FindDragTarget for the control under it, stores the comparison result in
        /// FMouseInControl, and sends itself CM_MOUSELEAVE or CM_MOUSEENTER through Perform
        /// depending on that flag.
        /// </summary>
        internal void UpdateTracking()
        {
            if (FFlat && Enabled)
            {
                TPoint P;
                Units.Windows.GetCursorPos(out P);
                FMouseInControl = (object.ReferenceEquals(Units.Controls.FindDragTarget(P, true), this) == false);
                if (FMouseInControl)
                    Perform(Units.Controls.CM_MOUSELEAVE, IntPtr.Zero, IntPtr.Zero);
                else
                    Perform(Units.Controls.CM_MOUSEENTER, IntPtr.Zero, IntPtr.Zero);
            }
        }
        /// <summary>
        /// The base handler runs first. DblClick then fires only while the button is down, so
        /// double-click events come only from buttons held in the down state.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(515)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            base.WMLButtonDblClk(ref Message);
            if (FDown)
                DblClick();
        }
        /// <summary>
        /// Rebuilds the glyph images for the new enabled state, choosing ButtonStates.NewState[1]
        /// when enabled and NewState[0] when disabled. It then refreshes hover tracking and
        /// repaints immediately.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45068)]
        public virtual void CMEnabledChanged(ref TMessage Message)
        {
            (FGlyph as TButtonGlyph).CreateButtonGlyph(ButtonStates.NewState[Enabled ? 1 : 0]);
            UpdateTracking();
            Repaint();
        }
        [Elrevia.Delphi.MessageMethodAttribute(45062)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            // Accelerator handling applies only when the key matches an accelerator in Caption and
            // the button is enabled, visible and on a showing parent. In that case it clicks and
            // marks the message handled with Result 1.
            if (Units.Forms.IsAccel(Message.CharCode, Caption) && Enabled && Visible && Parent != null && Parent.Showing)
            {
                Click();
                ((TWMNoParams)Message).Result = (IntPtr)(1);
            }
            else
            {
                // The message is boxed into an object because DefaultHandler takes a ref object;
                // casting it back returns any result set there to the caller.
                object Msg = Message;
                DefaultHandler(ref Msg);
                Message = Msg as TWMKey;
            }
        }
        [Elrevia.Delphi.MessageMethodAttribute(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            Invalidate();
        }
        [Elrevia.Delphi.MessageMethodAttribute(45074)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            Invalidate();
        }
        [Elrevia.Delphi.MessageMethodAttribute(45092)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            // Drops the cached glyph images and rebuilds them for the current state, so images
            // made with the old system colors are replaced. No repaint is requested here.
            TButtonGlyph _W1 = (FGlyph as TButtonGlyph);
            _W1.Invalidate();
            _W1.CreateButtonGlyph(FState);
        }
        [Elrevia.Delphi.MessageMethodAttribute(45076)]
        public virtual void CMMouseLeave(ref TMessage Message)
        {
            base.CMMouseLeave(ref Message);
            // Clears the hover flag and repaints when enabled. Flat buttons do this only when
            // hovering and not in a press drag. With themes enabled it happens on every leave.
            if ((FFlat && FMouseInControl && Enabled && !FDragging) || Units.Themes.ThemeServices().ThemesEnabled)
            {
                FMouseInControl = false;
                if (Enabled)
                    Repaint();
            }
        }
        /// <summary>
        /// Called by UpdateExclusive on group siblings. For example, A and B are in group 1 and B
        /// is down. Pressing A runs A.SetDown(true), then UpdateExclusive, then B.ButtonPressed(1,
        /// A). Since A.Down and B.FDown are both true, B goes up and its action is unchecked.
        /// AllowAllUp is copied from the sender whether or not anything was raised.
        /// </summary>
        internal void ButtonPressed(int Group, TSpeedButton Button)
        {
            if (Group == FGroupIndex && object.ReferenceEquals(Button, this) == false)
            {
                if (Button.Down && FDown)
                {
                    FDown = false;
                    FState = TButtonState.bsUp;
                    // Keeps a linked action's Checked state consistent with the raised button.
                    if (Action is TCustomAction)
                        (Action as TCustomAction).Checked = false;
                    Invalidate();
                }
                FAllowAllUp = Button.AllowAllUp;
            }
        }
        /// <summary>
        /// Applies a TCustomAction's image index, group index and glyph after the inherited
        /// handling. ActionLink is cast to TSpeedButtonActionLink, which GetActionLinkClass
        /// guarantees. The image is copied only when the glyph is empty and the index lies within
        /// the action list's images. For example, index 3 with Count 5 is copied, while index 5 is
        /// skipped.
        /// </summary>
        protected internal override void ActionChange(object Sender, bool CheckDefaults)
        {
            base.ActionChange(Sender, CheckDefaults);
            if (Sender is TCustomAction)
            {
                TCustomAction _Self1 = Sender as TCustomAction;
                TSpeedButtonActionLink _W1 = (ActionLink as TSpeedButtonActionLink);
                if (CheckDefaults == false || _W1.IsGlyphLinked(_W1.FImageIndex) || Glyph.Empty)
                {
                    if (CheckDefaults || _W1.FImageIndex != (-1) || _W1.FImageIndex != _Self1.ImageIndex)
                    {
                        _W1.FImageIndex = _Self1.ImageIndex;
                        // A non-negative action image index clears the current glyph, so the copy
                        // below fills it from the image list instead.
                        if (_Self1.ImageIndex != (-1))
                            Glyph = null;
                    }
                    if (CheckDefaults || GroupIndex == 0)
                        GroupIndex = _Self1.GroupIndex;
                    if (Glyph.Empty && _Self1.ActionList != null && _Self1.ActionList.Images != null && _Self1.ImageIndex >= 0 && _Self1.ImageIndex < _Self1.ActionList.Images.Count)
                        CopyImage(_Self1.ActionList.Images, _Self1.ImageIndex);
                }
            }
        }
        /// <summary>
        /// Draws into the bitmap object returned by Glyph, resizing it to the image list's cell
        /// size.
        /// </summary>
        protected internal void CopyImage(TCustomImageList ImageList, int Index)
        {
            InternalCopyImage(Glyph, ImageList, Index);
        }
        /// <summary>
        /// Ensures ActionLink is a TSpeedButtonActionLink, which HasCustomGlyph and ActionChange
        /// cast to.
        /// </summary>
        protected internal override TControlActionLink.Class GetActionLinkClass()
        {
            return TSpeedButtonActionLink.Class.Instance;
        }
        [return: THandle()]
        protected internal override IntPtr GetPalette()
        {
            return Glyph.Palette;
        }
        /// <summary>
        /// After streaming finishes, builds the glyph images for bsUp or bsDisabled according to
        /// Enabled.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            TButtonState State = (Enabled ? TButtonState.bsUp : TButtonState.bsDisabled);
            (FGlyph as TButtonGlyph).CreateButtonGlyph(State);
        }
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            // Only the first TMouseButton value (cast 0) on an enabled button starts a press. A
            // button that is already down keeps its exclusive state instead of showing bsDown.
            // FDragging tells MouseMove and MouseUp that a press is in progress.
            if ((sbyte)Button == 0 && Enabled)
            {
                if (FDown == false)
                {
                    FState = TButtonState.bsDown;
                    Invalidate();
                }
                FDragging = true;
            }
        }
        /// <summary>
        /// During a press, recomputes the look from the pointer position: inside gives bsDown (or
        /// bsExclusive if down), and outside gives bsUp (or bsExclusive). For example, pressing an
        /// up button and dragging to X = -5 shows it raised, and moving back inside shows it
        /// pressed again. Without a press, an unhovered button refreshes its tracking.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            TButtonState NewState = default(TButtonState);
            base.MouseMove(Shift, X, Y);
            if (FDragging)
            {
                NewState = (FDown ? TButtonState.bsExclusive : TButtonState.bsUp);
                if (X >= 0 && X < ClientWidth && Y >= 0 && Y <= ClientHeight)
                {
                    if (FDown)
                        NewState = TButtonState.bsExclusive;
                    else
                        NewState = TButtonState.bsDown;
                }
                if (NewState != FState)
                {
                    FState = NewState;
                    Invalidate();
                }
            }
            else if (FMouseInControl == false)
                UpdateTracking();
        }
        /// <summary>
        /// Ends a press. DoClick is true only if the release point is inside the client area.
        /// Ungrouped buttons return to up and lose hover. Grouped buttons toggle Down through
        /// SetDown when released inside, or show the exclusive look again when released outside
        /// while down. Click fires only on an inside release, then hover tracking is refreshed.
        /// </summary>
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if (FDragging)
            {
                FDragging = false;
                bool DoClick = (X < 0 || X >= ClientWidth || Y < 0 || Y > ClientHeight) == false;
                if (FGroupIndex == 0)
                {
                    FState = TButtonState.bsUp;
                    FMouseInControl = false;
                    if (DoClick)
                    {
                        {
                            TButtonState _E1 = FState;
                            if ((int)_E1 < (int)TButtonState.bsDown || (int)_E1 >= (int)TButtonState.bsHot)
                                Invalidate();
                        }
                    }
                }
                else if (DoClick)
                {
                    // SetDown may refuse the toggle. For example, a down button with AllowAllUp
                    // false that is released inside stays down, while an up button goes exclusive
                    // and raises its siblings.
                    SetDown(FDown == false);
                    if (FDown)
                        Repaint();
                }
                else
                {
                    if (FDown)
                        FState = TButtonState.bsExclusive;
                    Repaint();
                }
                if (DoClick)
                    Click();
                UpdateTracking();
            }
        }
        /// <summary>
        /// First makes FState agree with Enabled. Disabling forces bsDisabled and cancels any press
        /// drag. Re-enabling restores bsExclusive for a down grouped button, or bsUp otherwise. It
        /// then paints either with the theme services or with classic frame calls, and finishes by
        /// having the glyph draw caption and image.
        /// </summary>
        protected internal override void Paint()
        {
            TThemedElementDetails Details = default(TThemedElementDetails);
            if (Enabled == false)
            {
                FState = TButtonState.bsDisabled;
                FDragging = false;
            }
            else if (FState == TButtonState.bsDisabled)
            {
                if (FDown && GroupIndex != 0)
                    FState = TButtonState.bsExclusive;
                else
                    FState = TButtonState.bsUp;
            }
            Canvas.Font = Font;
            if (Units.Themes.ThemeControl(this))
            {
                TThemedButton LButton = default(TThemedButton);
                TThemedToolBar LToolBar = TThemedToolBar.ttbToolBarDontCare;
                TRect R = default(TRect);
                // Background: outside glass painting, a transparent button draws its parent's
                // background and an opaque one erases its own. During glass painting the client
                // rect is filled with a stock GDI object.
                if ((ControlState & TControlState.csGlassPaint) == 0)
                {
                    if (Transparent)
                        Units.Themes.ThemeServices().DrawParentBackground(IntPtr.Zero, Canvas.Handle, IntPtr.Zero, false);
                    else
                        Units.Controls.PerformEraseBackground(this, Canvas.Handle);
                }
                else
                {
                    TRect ClientR = ClientRect;
                    Units.Windows.FillRect(Canvas.Handle, ref ClientR, Units.Windows.GetStockObject(4));
                }
                if (Enabled == false)
                    LButton = TThemedButton.tbPushButtonDisabled;
                else
                {
                    {
                        TButtonState _E14 = FState;
                        // States from bsDown up to but not including bsHot count as pressed; other
                        // enabled states become hot while the mouse is inside, and normal
                        // otherwise.
                        if ((int)_E14 < (int)TButtonState.bsDown || (int)_E14 >= (int)TButtonState.bsHot)
                        {
                            if (MouseInControl)
                                LButton = TThemedButton.tbPushButtonHot;
                            else
                                LButton = TThemedButton.tbPushButtonNormal;
                        }
                        else
                            LButton = TThemedButton.tbPushButtonPressed;
                    }
                }
                // Flat buttons switch to toolbar button parts. For non-flat buttons LToolBar stays
                // ttbToolBarDontCare, and that value selects the push-button branch below.
                if (FFlat)
                {
                    {
                        TThemedButton _E15 = LButton;
                        switch (_E15)
                        {
                            case TThemedButton.tbPushButtonPressed:
                                LToolBar = TThemedToolBar.ttbButtonPressed;
                                break;
                            case TThemedButton.tbPushButtonHot:
                                LToolBar = TThemedToolBar.ttbButtonHot;
                                break;
                            case TThemedButton.tbPushButtonNormal:
                                LToolBar = TThemedToolBar.ttbButtonNormal;
                                break;
                            case TThemedButton.tbPushButtonDisabled:
                                LToolBar = TThemedToolBar.ttbButtonDisabled;
                                break;
                        }
                    }
                }
                R = ClientRect;
                if (LToolBar == TThemedToolBar.ttbToolBarDontCare)
                {
                    Details = Units.Themes.ThemeServices().GetElementDetails(LButton);
                    Units.Themes.ThemeServices().DrawElement(Canvas.Handle, Details, R);
                    // ContentRect shrinks R to the area inside the theme's border, so the glyph
                    // and caption are laid out within the drawn frame.
                    R = Units.Themes.ThemeServices().ContentRect(Canvas.Handle, Details, R);
                }
                else
                {
                    Details = Units.Themes.ThemeServices().GetElementDetails(LToolBar);
                    Units.Themes.ThemeServices().DrawElement(Canvas.Handle, Details, R);
                    R = Units.Themes.ThemeServices().ContentRect(Canvas.Handle, Details, R);
                }
                TPoint Offset = Units.Types.Point(0, 0);
                // For a pressed look on a flat toolbar part, Windows versions before 6.0 get a
                // fixed font color. Otherwise a flat button shifts its content one pixel to the
                // right.
                if (LButton == TThemedButton.tbPushButtonPressed)
                {
                    if (LToolBar != TThemedToolBar.ttbToolBarDontCare && Units.SysUtils.CheckWin32Version(6, 0) == false)
                        Canvas.Font.Color = (TColor)(-16777202);
                    else if (FFlat)
                        Offset = Units.Types.Point(1, 0);
                }
                (FGlyph as TButtonGlyph).FPaintOnGlass = (ControlState & TControlState.csGlassPaint) != 0;
                (FGlyph as TButtonGlyph).FThemeDetails = Details;
                (FGlyph as TButtonGlyph).FThemeElement = TThemedElement.teToolBar;
                (FGlyph as TButtonGlyph).FThemesEnabled = Units.Themes.ThemeControl(this);
                (FGlyph as TButtonGlyph).Draw(Canvas, R, Offset, Caption, FLayout, FMargin, FSpacing, FState, Transparent, DrawTextBiDiModeFlags(0));
            }
            else
            {
                // Classic path. A non-flat button draws a system frame control over the full
                // bounds, adding one extra flag bit when the state is in the pressed range.
                TRect R = Units.Types.Rect(0, 0, Width, Height);
                if (FFlat == false)
                {
                    int Flags = 8208;
                    {
                        TButtonState _E32 = FState;
                        if ((int)_E32 >= (int)TButtonState.bsDown && (int)_E32 < (int)TButtonState.bsHot)
                            Flags |= 512;
                    }
                    Units.Windows.DrawFrameControl(Canvas.Handle, ref R, 4u, (uint)Flags);
                }
                else
                {
                    {
                        TButtonState _E35 = FState;
                        // A flat button draws an edge when pressed, when hovered while enabled, or
                        // when a component-state bit is set. DownStyles is indexed by whether it
                        // is pressed and FillStyles by Transparent. Otherwise only an opaque
                        // button fills with Color.
                        if (((int)_E35 >= (int)TButtonState.bsDown && (int)_E35 < (int)TButtonState.bsHot) || (FMouseInControl && FState != TButtonState.bsDisabled) || ((int)TComponentHelper.get_ComponentState(this) & 16) != 0)
                            Units.Windows.DrawEdge(Canvas.Handle, ref R, (uint)Units.Buttons.DownStyles[((int)FState >= (int)TButtonState.bsDown && (int)FState < (int)TButtonState.bsHot) ? 1 : 0], (uint)(Units.Buttons.FillStyles[Transparent ? (1) : (0)] | 15));
                        else if (Transparent == false)
                        {
                            Canvas.Brush.Color = Color;
                            Canvas.FillRect(R);
                        }
                    }
                    // Shrinks R by one pixel on each side so the face and glyph stay inside the
                    // edge.
                    Units.Windows.InflateRect(ref R, -1, -1);
                }
                TPoint Offset = default(TPoint);
                {
                    TButtonState _E38 = FState;
                    // Pressed-range states shift the glyph and caption by (1,1). An exclusive
                    // button is also filled with a two-color pattern brush, except for a flat
                    // button under the mouse, which keeps its plain face.
                    if ((int)_E38 >= (int)TButtonState.bsDown && (int)_E38 < (int)TButtonState.bsHot)
                    {
                        if (FState == TButtonState.bsExclusive)
                        {
                            if (FFlat == false || FMouseInControl == false)
                            {
                                Canvas.Brush.Bitmap = Units.Graphics.AllocPatternBitmap((TColor)(-16777201), (TColor)(-16777196));
                                Canvas.FillRect(R);
                            }
                        }
                        Offset.X = 1;
                        Offset.Y = 1;
                    }
                    else
                    {
                        Offset.X = 0;
                        Offset.Y = 0;
                    }
                }
                (FGlyph as TButtonGlyph).Draw(Canvas, R, Offset, Caption, FLayout, FMargin, FSpacing, FState, Transparent, DrawTextBiDiModeFlags(0));
            }
        }
        /// <summary>
        /// Read-only view of FMouseInControl; the themed paint path uses it to choose the hot part.
        /// </summary>
        protected internal bool MouseInControl
        {
            get
            {
                return FMouseInControl;
            }
        }
        /// <summary>
        /// Creates the TButtonGlyph and wires its OnChange first, since every glyph getter and
        /// setter casts FGlyph. Defaults are set to a 23 by 22 size, spacing 4, margin -1, glyph on
        /// the left, and a transparent background.
        /// </summary>
        public TSpeedButton(Component AOwner) : base(AOwner)
        {
            FGlyph = new TButtonGlyph();
            (FGlyph as TButtonGlyph).set_OnChange(new TNotifyEvent(GlyphChanged));
            SetBounds(0, 0, 23, 22);
            // Replaces the inherited style set as a whole, so csOpaque is absent, which agrees
            // with FTransparent being true.
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks;
            ParentFont = true;
            Color = (TColor)(-16777201);
            FSpacing = 4;
            FMargin = -1;
            FLayout = TButtonLayout.blGlyphLeft;
            FTransparent = true;
            // This increment is balanced by the single decrement in Dispose, which the Disposed_
            // flag guards.
            Units.Buttons.ButtonCount++;
        }
        /// <summary>
        /// Forces Units.Buttons static initialization before any instance touches ButtonCount,
        /// DownStyles or FillStyles.
        /// </summary>
        static TSpeedButton()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Buttons).TypeHandle);
        }
        /// <summary>
        /// The Disposed_ flag makes repeated calls no-ops, so the shared counter drops once and the
        /// glyph is freed once, after base disposal.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                Units.Buttons.ButtonCount--;
                base.Dispose();
                (FGlyph as TButtonGlyph).Free();
                Disposed_ = true;
            }
        }
        public override void Click()
        {
            base.Click();
        }
        #region Published
        /// <summary>The action linked to this object</summary>
        [Browsable(true)]
        public new TBasicAction Action
        {
            get { return base.Action; }
            set { base.Action = value; }
        }
        /// <summary>Controls how the object aligns itself within its container</summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TAlign Align
        {
            get { return base.Align; }
            set { base.Align = value; }
        }
        /// <summary>Allow all buttons in a group to be off simultaneously</summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool AllowAllUp
        {
            // The getter reads the field directly, while the setter goes through SetAllowAllUp so
            // the change is broadcast to the group.
            get { return FAllowAllUp; }
            set { SetAllowAllUp(value); }
        }
        /// <summary>Determines how the control moves within its container when the container is resized</summary>
        public new TAnchors Anchors
        {
            get { return base.Anchors; }
            set { base.Anchors = value; }
        }
        public new bool stored_Anchors()
        {
            // Each stored_ method forwards to the inherited rule that decides whether the property
            // is written when streaming.
            return base.stored_Anchors();
        }
        /// <summary>Changes the overall reading order of components that display text</summary>
        public new TBiDiMode BiDiMode
        {
            get { return base.BiDiMode; }
            set { base.BiDiMode = value; }
        }
        public new bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }
        /// <summary>Constrains the size of a control</summary>
        [Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            [param: In]
            set { base.Constraints = value; }
        }
        /// <summary>Associates a button with others to form a mutually exclusive group</summary>
        [DefaultValue(0)]
        [Browsable(true)]
        public int GroupIndex
        {
            get { return FGroupIndex; }
            set { SetGroupIndex(value); }
        }
        /// <summary>Indicates whether a button has been pressed</summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Down
        {
            // The setter routes through SetDown, so setting true on an ungrouped button has no
            // effect.
            get { return FDown; }
            set { SetDown(value); }
        }
        /// <summary>Text displayed on the control</summary>
        public new string Caption
        {
            [return: TCaption()]
            get { return base.Caption; }
            [param: In]
            [param: TCaption()]
            set { base.Caption = value; }
        }
        public new bool stored_Caption()
        {
            return base.stored_Caption();
        }
        /// <summary>Determines whether the control can receive input from the mouse and keyboard</summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        /// <summary>Indicates whether a button is flat</summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Flat
        {
            get { return FFlat; }
            set { SetFlat(value); }
        }
        /// <summary>Attributes of text displayed on the control</summary>
        public new TFont Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }
        public new bool stored_Font()
        {
            return base.stored_Font();
        }
        /// <summary>Graphic image displayed on the button's face</summary>
        public new TBitmap Glyph
        {
            get { return GetGlyph(); }
            set { SetGlyph(value); }
        }
        public new bool stored_Glyph()
        {
            // Streaming of Glyph is decided by HasCustomGlyph, so a glyph supplied by a linked
            // action is left out.
            return HasCustomGlyph();
        }
        /// <summary>The position of the graphic image relative to the button text</summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TButtonLayout Layout
        {
            get { return FLayout; }
            set { SetLayout(value); }
        }
        /// <summary>The space between the button edge and the graphic image</summary>
        [DefaultValue(-1)]
        [Browsable(true)]
        public int Margin
        {
            get { return FMargin; }
            // Values below -1 are dropped by SetMargin.
            set { SetMargin(value); }
        }
        /// <summary>The number of graphic images on the button face</summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public TNumGlyphs NumGlyphs
        {
            get { return GetNumGlyphs(); }
            // Out-of-range counts are clamped by SetNumGlyphs.
            set { SetNumGlyphs(value); }
        }
        /// <summary>Determines whether the object uses the same font as its owner</summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }
        /// <summary>Determines whether the object uses the same hint setting (ShowHint property) as its owner</summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }
        /// <summary>Determines whether the object uses the same bidirectional setting (BiDiMode property) as its owner</summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentBiDiMode
        {
            get { return base.ParentBiDiMode; }
            set { base.ParentBiDiMode = value; }
        }
        /// <summary>Makes a pop-up menu available from the button</summary>
        [Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }
        /// <summary>Determines whether a Help hint appears for the control when the mouse pauses over it</summary>
        public new bool ShowHint
        {
            get { return base.ShowHint; }
            set { base.ShowHint = value; }
        }
        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        /// <summary>The number of pixels between the edge of a graphic image displayed on the button and the button text</summary>
        [DefaultValue(4)]
        [Browsable(true)]
        public int Spacing
        {
            get { return FSpacing; }
            set { SetSpacing(value); }
        }
        /// <summary>Indicates whether a bitmap button has a transparent or opaque background</summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool Transparent
        {
            get { return FTransparent; }
            // The setter also adjusts ControlStyle through SetTransparent.
            set { SetTransparent(value); }
        }
        /// <summary>Determines whether the control is visible</summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }
        /// <summary>
        /// Synchronized on an instance method locks on the button itself, so handler reads, writes
        /// and event add/remove calls on one button run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }
        public new event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }
        public new event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDblClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDblClick -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            return base.get_OnMouseActivate();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }
        public new event TMouseActivateEvent OnMouseActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseActivate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseActivate -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }
        public new event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseEnter()
        {
            return base.get_OnMouseEnter();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }
        public new event TNotifyEvent OnMouseEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseEnter += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseEnter -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseLeave()
        {
            return base.get_OnMouseLeave();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }
        public new event TNotifyEvent OnMouseLeave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseLeave += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseLeave -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }
        public new event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }
        public new event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }
        #endregion
        #region Nested type: Class
        [CLSCompliant(false), ComVisible(false)]
        public new partial class Class : TGraphicControl.Class
        {
            /// <summary>
            /// Creates the singleton metaclass Instance, then runs TSpeedButton's own static
            /// constructor, which in turn initializes Units.Buttons.
            /// </summary>
            static Class()
            {
                Instance = new TSpeedButton.Class();
                RuntimeHelpers.RunClassConstructor(typeof(TSpeedButton).TypeHandle);
            }

            /// <summary>
            /// Records the concrete instance type and links the parent metaclass, so class-level
            /// lookups can walk up to TGraphicControl.
            /// </summary>
            public Class()
            {
                FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle;
                FClassParent = TGraphicControl.Class.Instance;
            }

            /// <summary>
            /// Lets code holding only the metaclass build a button for an owner. It goes through
            /// the full constructor, including the counter increment.
            /// </summary>
            public override object Create(Component AOwner)
            {
                return new TSpeedButton(AOwner);
            }
        }
        #endregion
    }
}
