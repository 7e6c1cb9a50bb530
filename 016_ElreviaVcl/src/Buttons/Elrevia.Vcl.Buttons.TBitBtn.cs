/*
 * TBitBtn is an owner-drawn push button that paints a glyph bitmap beside its caption. Draw
 * notifications reach CNDrawItem, which passes the draw struct to _Draw. _Draw works out a button
 * state, paints the frame through theme services or classic frame drawing, and hands glyph and
 * caption to the TButtonGlyph held in FGlyph. FCanvas is shared across draws and holds the
 * borrowed device context only while _Draw runs. Setting Kind presets Default, Cancel,
 * ModalResult, caption and glyph; reading Kind switches it back to bkCustom once any of those no
 * longer match. The stored_ methods use that result to decide which properties get persisted.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Themes;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Buttons
{
	public partial class TBitBtn : TButton
	{
		/// <summary>
		/// Paints the whole button for one draw request. FCanvas takes the struct's device context
		/// here and is given handle 0 at the end, so the canvas keeps no handle between draws.
		/// </summary>
		internal void _Draw([InAttribute] tagDRAWITEMSTRUCT DIStruct)
		{
			this.FCanvas.Handle = DIStruct.hDC;
			// Two itemState bits give pressed and focus. The state passed to the glyph comes from
			// Enabled before pressed, so a disabled button is drawn disabled even while pressed.
			bool isDown = (DIStruct.itemState & 1)!=0;
			bool isFocused = (DIStruct.itemState & 16)!=0;
			TButtonState state;
			if (!this.Enabled)
			{
				state = TButtonState.bsDisabled;
			}
			else
			{
				if (isDown)
				{
					state = TButtonState.bsDown;
				}
				else
				{
					state = TButtonState.bsUp;
				}
			}
			int flags;
			Elrevia.Vcl.Types.TRect clientRect = this.ClientRect;
			this.FCanvas.Handle = DIStruct.hDC;
			// The canvas takes the control's font so the caption is measured and drawn in that
			// font on both paths.
			this.FCanvas.Font = this.Font;
            if (Themes.Unit.ThemeServices().ThemesEnabled)
            {
                TThemedButton themeButton;
                // Theme parts are picked in order: disabled, pressed, hot, defaulted, normal. For
                // example, an enabled, unpressed, focused button under the mouse is drawn hot, not
                // defaulted. mouseOver is kept by CMMouseEnter and CMMouseLeave.
                if (!Enabled)
                    themeButton = TThemedButton.tbPushButtonDisabled;
                else if (isDown)
                    themeButton = TThemedButton.tbPushButtonPressed;
                else if (mouseOver)
                    themeButton = TThemedButton.tbPushButtonHot;
                else
                    if (fIsDefault | isFocused)
                        themeButton = TThemedButton.tbPushButtonDefaulted;
                    else
                        themeButton = TThemedButton.tbPushButtonNormal;
                TThemedElementDetails details = Themes.Unit.ThemeServices().GetElementDetails(themeButton);
                // The parent background is drawn before the element so any parts the theme leaves
                // uncovered show the parent, not stale pixels.
                Themes.Unit.ThemeServices().DrawParentBackground(Handle, DIStruct.hDC, details, true);
                Themes.Unit.ThemeServices().DrawElement(DIStruct.hDC, details, DIStruct.rcItem);
                // The theme's content rectangle replaces the client rectangle, so glyph and
                // caption stay inside the themed border.
                clientRect = Themes.Unit.ThemeServices().ContentRect(FCanvas.Handle, details, DIStruct.rcItem);
                Elrevia.Vcl.Types.TPoint offset;
                // Only the pressed part shifts the content, by one pixel horizontally, through the
                // offset argument rather than by moving the rectangle.
                if (themeButton == TThemedButton.tbPushButtonPressed)
                    offset = Elrevia.Vcl.Types.Unit.Point(1, 0);
                else
                    offset = Elrevia.Vcl.Types.Unit.Point(0, 0);
                (FGlyph as global::Elrevia.Vcl.Buttons.TButtonGlyph).Draw(FCanvas, clientRect, offset, this.Caption, this.Layout, this.Margin, this.Spacing, state, false, this.DrawTextBiDiModeFlags(0));
                // A focus rectangle is drawn only when the button is both default and focused, and
                // it traces the theme content rectangle.
                if (fIsDefault & isFocused)
                {
                    FCanvas.Pen.Color = (global::Elrevia.Vcl.Graphics.TColor)(-16777210);
                    FCanvas.Brush.Color = (global::Elrevia.Vcl.Graphics.TColor)(-16777201);
                    Elrevia.Vcl.Windows.Unit.DrawFocusRect(FCanvas.Handle, ref clientRect);
                }
            }
            else
            {   // themes not supported
                clientRect = this.ClientRect;
                // Classic path: the frame-control flags start from a fixed base, and extra bits
                // are ORed in for the pressed state and for itemState bit 4.
                flags = 8208;
                if (isDown)
                    flags = flags | 512;
                if ((DIStruct.itemState & 4)!=0)
                    flags = flags | 256;
                // A default or focused button gets a one-pixel outline drawn with a clear brush.
                // The rectangle then shrinks by one on each side so later drawing sits inside it.
                if (fIsDefault | isFocused)
                {
                    this.FCanvas.Pen.Color = (global::Elrevia.Vcl.Graphics.TColor)(-16777210);
                    this.FCanvas.Pen.Width = 1;
                    this.FCanvas.Brush.Style = global::Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
                    this.FCanvas.Rectangle(clientRect.Left, clientRect.Top, clientRect.Right, clientRect.Bottom);
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref clientRect, -1, -1);
                }
                // A pressed button is drawn as a filled rectangle and shrunk again. Otherwise
                // DrawFrameControl draws the raised frame with the flags built above.
                if (isDown)
                {
                    this.FCanvas.Pen.Color = (global::Elrevia.Vcl.Graphics.TColor)(-16777200);
                    this.FCanvas.Pen.Width = 1;
                    this.FCanvas.Brush.Color = (global::Elrevia.Vcl.Graphics.TColor)(-16777201);
                    this.FCanvas.Rectangle(clientRect.Left, clientRect.Top, clientRect.Right, clientRect.Bottom);
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref clientRect, -1, -1);
                }
                else
                    Elrevia.Vcl.Windows.Unit.DrawFrameControl(DIStruct.hDC, ref clientRect, 4, (uint)flags);

                // For a default button the layout rectangle is rebuilt from ClientRect inset by
                // one, which drops any insets applied above.
                if (fIsDefault)
                {
                    clientRect = this.ClientRect;
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref clientRect, -1, -1);
                }
                this.FCanvas.Font = this.Font;
                // When pressed, the rectangle itself moves one pixel right and down, so the offset
                // passed to Draw on this path stays zero.
                if (isDown)
                    Elrevia.Vcl.Types.Unit.OffsetRect(ref clientRect, 1, 1);
                (FGlyph as global::Elrevia.Vcl.Buttons.TButtonGlyph).Draw(this.FCanvas, clientRect, Elrevia.Vcl.Types.Unit.Point(0, 0), this.Caption, this.Layout, this.Margin, this.Spacing, state, false, this.DrawTextBiDiModeFlags(0));
                // The classic focus rectangle is inset four pixels from the full client area. For
                // example, a 75×25 client gives a focus rectangle from (4,4) to (71,21).
                if (fIsDefault & isFocused)
                {
                    clientRect = this.ClientRect;
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref clientRect, -4, -4);
                    this.FCanvas.Pen.Color = (global::Elrevia.Vcl.Graphics.TColor)(-16777210);
                    this.FCanvas.Brush.Color = (global::Elrevia.Vcl.Graphics.TColor)(-16777201);
                    Elrevia.Vcl.Windows.Unit.DrawFocusRect(this.FCanvas.Handle, ref clientRect);
                }
            }
			this.FCanvas.Handle = 0;
		}
		
		/// <summary>
		/// Sets FGlyphWasChanged so that later reads of Kind return bkCustom, since the glyph no
		/// longer matches the preset.
		/// </summary>
		internal void _SetGlyph(Elrevia.Vcl.Graphics.TBitmap Sender)
		{
			(FGlyph as TButtonGlyph).Glyph = Sender;
			FGlyphWasChanged = true;
			Invalidate();
		}
		
		internal Elrevia.Vcl.Graphics.TBitmap _GetGlyph()
		{
			return (FGlyph as global::Elrevia.Vcl.Buttons.TButtonGlyph).Glyph;
		}
		
		internal TNumGlyphs _GetNumGlyphs()
		{
			return (FGlyph as Buttons.TButtonGlyph).NumGlyphs;
		}
		
		/// <summary>
		/// Values below 0 are replaced by TNumGlyphs.MinValue and values above 4 by MaxValue. The
		/// helper is written and the button repainted only when the value actually changes.
		/// </summary>
		internal void _SetNumGlyphs(TNumGlyphs Value)
		{
			if (Value < (TNumGlyphs)(0))
				Value = TNumGlyphs.MinValue;
			else
				if (Value > (TNumGlyphs)(4))
					Value = TNumGlyphs.MaxValue;
			if (Value != (FGlyph as Buttons.TButtonGlyph).NumGlyphs)
			{
				(FGlyph as Buttons.TButtonGlyph).NumGlyphs = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// The constructor hooks this to the glyph helper's OnChange, so any change made inside the
		/// helper repaints the button.
		/// </summary>
		internal void _GlyphChanged(object Sender)
		{
			Invalidate();
		}
		
		internal bool _IsCustom()
		{
			return (this.Kind==TBitBtnKind.bkCustom);
		}
		
		/// <summary>
		/// True when the caption differs from the caption of the current kind, compared with
		/// WideCompareStr. Kinds without a case in _GetKindCaption, bkCustom among them, compare
		/// against an empty string.
		/// </summary>
		internal bool _IsCustomCaption()
		{
			return (Elrevia.Vcl.Units.SysUtils.WideCompareStr(this.Caption, this._GetKindCaption(this.FKind)) != 0);
		}
		
		internal void _SetStyle(TButtonStyle Value)
		{
			if (Value != this.FStyle)
			{
				this.FStyle = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Choosing a preset kind overwrites Default, Cancel, ModalResult, glyph and NumGlyphs.
		/// Choosing bkCustom keeps every current value and only records the kind.
		/// </summary>
		internal void _SetKind(TBitBtnKind Value)
		{
			if (Value != this.FKind)
			{
				if (Value != TBitBtnKind.bkCustom)
				{
					// Default is set only for OK and Yes, and Cancel only for Cancel and No. Every
					// other preset clears both.
					Default = Value==TBitBtnKind.bkOK || Value==TBitBtnKind.bkYes;
					Cancel = Value==TBitBtnKind.bkCancel || Value==TBitBtnKind.bkNo;
					// While loading, the caption is replaced only if none was streamed, so a
					// stored caption such as "Go" on a bkOK button survives loading. Outside
					// loading, the kind caption always replaces the current one.
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0 && this.Caption == "" || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading)==0)
						if (Value != TBitBtnKind.bkCustom)
							this.Caption = this._GetKindCaption(Value);
					// The modal result comes from BitBtnModalResults, indexed by the kind's
					// ordinal.
					this.ModalResult = Unit.BitBtnModalResults[(int)Value];
					(this.FGlyph as Buttons.TButtonGlyph).Glyph = Buttons.Unit.GetBitBtnGlyph(Value);
					// The glyph is assigned to the helper directly, not through _SetGlyph, and the
					// flag is then cleared. A preset glyph therefore does not count as a user
					// change.
					this.set_NumGlyphs((Buttons.TNumGlyphs)(2));
					this.FGlyphWasChanged = false;
				}
				this.FKind = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Reading Kind has a side effect. If Default, Cancel or ModalResult differ from what the
		/// kind implies, or the glyph was changed, FKind itself becomes bkCustom. Example: on a
		/// bkOK button, set Default to false, then read Kind. It returns bkCustom, and it stays
		/// bkCustom even after Default is set back to true.
		/// </summary>
		internal TBitBtnKind _GetBitBtnKind()
		{
			if (FKind != TBitBtnKind.bkCustom)
				if (!((FKind==TBitBtnKind.bkOK || FKind==TBitBtnKind.bkYes) == Default && (FKind==TBitBtnKind.bkCancel || FKind==TBitBtnKind.bkNo) == Cancel && ModalResult == Unit.BitBtnModalResults[(int)FKind] && !FGlyphWasChanged))
					FKind = TBitBtnKind.bkCustom;
			return FKind;
		}
		
		internal void _SetLayout(TButtonLayout Value)
		{
			if (this.FLayout != Value)
			{
				this.FLayout = Value;
				this.Invalidate();
			}
		}
		
		internal void _SetSpacing(int Value)
		{
			if (FSpacing != Value)
			{
				FSpacing = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Values below -1 are ignored silently; -1 is the constructor default.
		/// </summary>
		internal void _SetMargin(int Value)
		{
			if (Value != this.FMargin && Value >= (int)(-1))
			{
				this.FMargin = Value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Each preset kind maps to a resource string loaded through LoadResString. Any kind
		/// without a case, including bkCustom, gets an empty string.
		/// </summary>
		internal string _GetKindCaption(TBitBtnKind Value)
		{
			switch (Value)
			{
				case TBitBtnKind.bkOK:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOKButton");
				case TBitBtnKind.bkCancel:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SCancelButton");
				case TBitBtnKind.bkHelp:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SHelpButton");
				case TBitBtnKind.bkYes:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SYesButton");
				case TBitBtnKind.bkNo:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNoButton");
				case TBitBtnKind.bkClose:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SCloseButton");
				case TBitBtnKind.bkAbort:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SAbortButton");
				case TBitBtnKind.bkRetry:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SRetryButton");
				case TBitBtnKind.bkIgnore:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SIgnoreButton");
				case TBitBtnKind.bkAll:
					return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SAllButton");
			}
			return "";
		}
		
		/// <summary>
		/// The measure struct is read into a local, given the control's current width and height,
		/// and written back so the change reaches the message.
		/// </summary>
		[MessageMethodAttribute((UInt16) 0xBC2C)]
		public virtual void CNMeasureItem(ref TWMMeasureItem Message)
		{
			tagMEASUREITEMSTRUCT localMeasureItemStruct = Message.MeasureItemStruct;
			localMeasureItemStruct.itemWidth = (uint)this.Width;
			localMeasureItemStruct.itemHeight = (uint)this.Height;
			Message.MeasureItemStruct = localMeasureItemStruct;
		}
		
		/// <summary>
		/// Entry point for painting: the draw struct from the message goes straight to _Draw.
		/// </summary>
		[MessageMethodAttribute((UInt16) 0xBC2B)]
		public virtual void CNDrawItem(ref TWMDrawItem Message)
		{
			this._Draw(Message.DrawItemStruct);
		}
		
		/// <summary>
		/// The base handler runs first, then the button repaints so the caption is laid out with
		/// the new font.
		/// </summary>
		[MessageMethodAttribute((UInt16) 0xB00E)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			Invalidate();
		}
		
		[MessageMethodAttribute((UInt16) 0xB00C)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			base.CMEnabledChanged(ref Message);
			Invalidate();
		}
		
		/// <summary>
		/// Hot tracking is kept only when themes are enabled and not at design time. Repaint draws
		/// at once instead of waiting for the next paint cycle.
		/// </summary>
		[MessageMethodAttribute((UInt16) 0xB013)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
            if (Themes.Unit.ThemeServices().ThemesEnabled && !mouseOver && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                mouseOver = true;
                Repaint();
            }
		}
		
		/// <summary>
		/// mouseOver can only have been set outside design time, so the leave handler needs just
		/// the themes check.
		/// </summary>
		[MessageMethodAttribute((UInt16) 0xB014)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
            if (Themes.Unit.ThemeServices().ThemesEnabled && mouseOver)
            {
                mouseOver = false;
                Repaint();
            }
		}
		
		/// <summary>
		/// A double click is re-sent to the button as message 513, with the same key state. X goes
		/// in the low word and Y in the high word: X=10, Y=20 packs to 10 | 20&lt;&lt;16 = 1310730.
		/// </summary>
		[MessageMethodAttribute((UInt16) 0x203)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			Perform(513, (int)(uint)Message.Keys, (int)((uint)(ushort)((TWMPosition)Message).XPos | ((uint)(ushort)((TWMPosition)Message).YPos)<<(int)(16)));
		}
		
		/// <summary>
		/// After the base update, the glyph is filled from the action's image list only when the
		/// glyph is empty, the list exists and ImageIndex lies within 0..Count-1.
		/// </summary>
		protected internal override void ActionChange(object Sender, bool CheckDefaults)
		{
			base.ActionChange(Sender, CheckDefaults);
			if (Sender is Elrevia.Vcl.ActnList.TCustomAction)
			{
				Elrevia.Vcl.ActnList.TCustomAction localTCustomAction = Sender as Elrevia.Vcl.ActnList.TCustomAction;
				if (this.get_Glyph().Empty && localTCustomAction.ActionList != null && localTCustomAction.ActionList.Images != null && localTCustomAction.ImageIndex >= 0 && localTCustomAction.ImageIndex < localTCustomAction.ActionList.Images.Count)
					_GlyphAction(this, localTCustomAction.ActionList.Images, localTCustomAction.ImageIndex);
			}
		}
		
		/// <summary>
		/// The glyph state is chosen before the base creates the handle, and the glyph images are
		/// built only after it exists.
		/// </summary>
		protected internal override void CreateHandle()
		{
			TButtonState localTButtonState;
			if (this.Enabled)
				localTButtonState = TButtonState.bsUp;
			else
				localTButtonState = TButtonState.bsDisabled;
			base.CreateHandle();
			(FGlyph as global::Elrevia.Vcl.Buttons.TButtonGlyph).CreateButtonGlyph(localTButtonState);
		}
		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			// Base params are built first, and the extra style bits are ORed in so nothing the
			// base set is lost.
			base.CreateParams(ref Params);
			Params.Style = Params.Style | 0xB;
		}
		
		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			return this.get_Glyph().Palette;
		}
		
		/// <summary>
		/// fIsDefault drives the default look in _Draw. The button refreshes only when the value
		/// actually changes.
		/// </summary>
		protected internal override void SetButtonStyle(bool ADefault)
		{
			if (ADefault != this.fIsDefault)
			{
				this.fIsDefault = ADefault;
				this.Refresh();
			}
		}
		
		/// <summary>
		/// Creates the glyph helper and canvas that this instance owns and wires the helper's
		/// change event to a repaint. The Spacing and Margin defaults of 4 and -1 match their
		/// DefaultValue attributes.
		/// </summary>
		public TBitBtn(Component AOwner) 
			: base(AOwner)
		{
			FGlyph = new Buttons.TButtonGlyph();
			((FGlyph as global::Elrevia.Vcl.Buttons.TButtonGlyph)).set_OnChange(new global::Elrevia.Vcl.Classes.TNotifyEvent(this._GlyphChanged));
			FCanvas = new global::Elrevia.Vcl.Graphics.TCanvas();
			FStyle = TButtonStyle.bsAutoDetect;
			FKind = TBitBtnKind.bkCustom;
			FLayout = TButtonLayout.blGlyphLeft;
			FSpacing = 4;
			FMargin = -1;
			ControlStyle = ControlStyle | TControlStyle.csReflector;

            DoubleBuffered = true;			
		}	

		/// <summary>
		/// Disposed_ guards against a second call, so the helper and canvas are freed at most once.
		/// </summary>
		public override void Dispose()
		{
            if (!Disposed_)
            {
                base.Dispose();
                (FGlyph as global::Elrevia.Vcl.Buttons.TButtonGlyph).Free();
                FCanvas.Free();
                Disposed_ = true;
            }

		}

		/// <summary>
		/// The Help and Close kinds replace the normal click and fall back to it only when they
		/// find nothing to act on.
		/// </summary>
		public override void Click()
		{
			TCustomForm form;
			TWinControl control;
            switch (FKind)
            {
                case TBitBtnKind.bkHelp:
                    // Walks up the Parent chain to the first nonzero HelpContext. For example,
                    // button 0, panel 0, form 120 gives help context 120.
                    control = this;
                    for (; control != null && control.HelpContext == 0; control = control.Parent)
                    {
                    }
                    if (control != null)
                    {            
                        ((TApplication)Forms.Unit.Application).HelpContext(control.HelpContext);
                    }
                    else
                    {
                        base.Click();
                    }
                    break;
                case TBitBtnKind.bkClose:
                    // Closes the form that contains the button, found through GetParentForm.
                    form = Forms.Unit.GetParentForm(this, true);
                    if (form != null)
                    {
                        form.Close();
                    }
                    else
                    {
                        base.Click();
                    }
                    break;
                default:
                    base.Click();
                    break;
            }
		}

        #region Properties from TWinControl hidden by TBitBtn

        [BrowsableAttribute(true)]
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


        public TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }

        public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        public bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        public bool get_Cancel()
        {
            return base.Cancel;
        }

        public void set_Cancel(bool Value)
        {
            base.Cancel = Value;
        }

        /// <summary>
        /// Cancel is persisted only when Kind reads as bkCustom, because a preset kind rebuilds it
        /// on load. Default, Glyph, ModalResult and NumGlyphs reuse this rule. Calling it goes
        /// through the Kind getter, which can demote FKind.
        /// </summary>
        public bool stored_Cancel()
        {
            return _IsCustom();
        }

                public string get_Caption()
        {
            return base.Caption;
        }

        public void set_Caption([In]
 string Value)
        {
            base.Caption = Value;
        }

        /// <summary>
        /// The caption is persisted only when it differs from the caption the kind would supply.
        /// </summary>
        public bool stored_Caption()
        {
            return _IsCustomCaption();
        }

        [BrowsableAttribute(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            set
            {
                base.Constraints = value;
            }
        }

        public bool get_Default()
        {
            return base.Default;
        }

        public void set_Default(bool Value)
        {
            base.Default = Value;
        }

        public bool stored_Default()
        {
            return (stored_Cancel());
        }

        public bool get_Enabled()
        {
            return base.Enabled;
        }
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }


        public Elrevia.Vcl.Graphics.TBitmap get_Glyph()
        {
            return (this._GetGlyph());
        }

        public void set_Glyph(Elrevia.Vcl.Graphics.TBitmap Value)
        {
            this._SetGlyph(Value);
        }

        public bool stored_Glyph()
        {
            return stored_Cancel();
        }

        /// <summary>
        /// Reading this property may demote the stored kind to bkCustom; see _GetBitBtnKind.
        /// </summary>
        [DefaultValue((short)0)]
        [BrowsableAttribute(true)]
        public TBitBtnKind Kind
        {
            get
            {
                return (this._GetBitBtnKind());
            }
            set
            {
                this._SetKind(value);
            }
        }

        [DefaultValue((short)0)]
        [BrowsableAttribute(true)]
        public TButtonLayout Layout
        {
            get
            {
                return FLayout;
            }
            set
            {
                this._SetLayout(value);
            }
        }

        /// <summary>
        /// The setter drops values below -1, so the property can never hold them.
        /// </summary>
        [DefaultValue(-1)]
        [BrowsableAttribute(true)]
        public int Margin
        {
            get
            {
                return FMargin;
            }
            set
            {
                this._SetMargin(value);
            }
        }

        public Elrevia.Vcl.Controls.TModalResult get_ModalResult()
        {
            return base.ModalResult;
        }

        public void set_ModalResult(Elrevia.Vcl.Controls.TModalResult Value)
        {
            base.ModalResult = Value;
        }

        public bool stored_ModalResult()
        {
            return stored_Cancel();
        }

        public TNumGlyphs get_NumGlyphs()
        {
            return this._GetNumGlyphs();
        }

        public void set_NumGlyphs(TNumGlyphs Value)
        {
            this._SetNumGlyphs(Value);
        }

        public bool stored_NumGlyphs()
        {
            return stored_Cancel();
        }

        [DefaultValue((short)-1)]
        [BrowsableAttribute(true)]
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

        [DefaultValue((short)-1)]
        [BrowsableAttribute(true)]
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

        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [DefaultValue((short)0)]
        [BrowsableAttribute(true)]
        public TButtonStyle Style
        {
            get
            {
                return this.FStyle;
            }
            set
            {
                this._SetStyle(value);
            }
        }

        [DefaultValue(4)]
        [BrowsableAttribute(true)]
        public int Spacing
        {
            get
            {
                return FSpacing;
            }
            set
            {
                _SetSpacing(value);
            }
        }

        [DefaultValue((short)-1)]
        [BrowsableAttribute(true)]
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

        [DefaultValue((short)-1)]
        [BrowsableAttribute(true)]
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


        public bool get_Visible()
        {
            return base.Visible;
        }

        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }



        /// <summary>
        /// These accessors are marked Synchronized, so each call holds the instance lock the
        /// runtime uses for such methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter([In] TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        /// <summary>
        /// The event forwards handlers to the base OnEnter, and its accessors take the same
        /// instance lock.
        /// </summary>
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
        public void set_OnExit([In] TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        /// <summary>
        /// The event forwards handlers to the base OnExit, and its accessors take the same instance
        /// lock.
        /// </summary>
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

        #endregion

        /// <summary>
        /// Forces the class constructor of Unit to run before TBitBtn is first used, so the members
        /// read from Unit are set up.
        /// </summary>
        static TBitBtn()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Resizes the button's glyph to the image list's size, fills it with a fixed color and
        /// draws the chosen image at (0,0).
        /// </summary>
        private static void _GlyphAction([InAttribute] TBitBtn Button, TCustomImageList Images, int Index)
        {
            Elrevia.Vcl.Graphics.TBitmap glyph = Button.get_Glyph();
            glyph.Width = Images.Width;
            glyph.Height = Images.Height;
            glyph.Canvas.Brush.Color = (global::Elrevia.Vcl.Graphics.TColor)(16711935);
            glyph.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, glyph.Width, glyph.Height));
            Images.Draw(glyph.Canvas, 0, 0, Index, true);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TBitBtnClass : TButton.kn
        {
            // Its own instance: without it the static constructor set TButton's (kn.cpk).
            public static new TBitBtnClass cpk;

            /// <summary>
            /// Factory used through the class object: it builds a TBitBtn with the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TBitBtn(AOwner);
            }

            /// <summary>
            /// Creates the shared class object first, then makes sure TBitBtn's own static
            /// constructor has run.
            /// </summary>
            static TBitBtnClass()
            {
                cpk = new TBitBtnClass();
                RuntimeHelpers.RunClassConstructor(typeof(TBitBtn).TypeHandle);
                
            }

            /// <summary>
            /// Records TBitBtn as the type this object creates, and takes TButton.kn.cpk as its
            /// parent class object.
            /// </summary>
            public TBitBtnClass()
            {
                FInstanceTypeHandle = typeof(TBitBtn).TypeHandle;
                FClassParent = TButton.kn.cpk;
            }
        }
	}
}
