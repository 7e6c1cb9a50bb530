/*
 * Implements an owner-drawn bitmap push button that paints its own face, glyph and caption, either
 * through the theme services or through classic frame drawing. CreateParams adds BS_OWNERDRAW and
 * the constructor sets csReflector, so Windows draw requests come back as CN_DRAWITEM and reach
 * DrawItem. DrawItem lends the request's device context to FCanvas for one paint only. Kind ties
 * Caption, Default, Cancel, ModalResult and the glyph together. GetKind falls back to bkCustom
 * once any of these drift, and IsCustom then decides which of them are streamed. Setters store a
 * value and repaint only when it actually changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl{
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Buttons")]
public partial class TBitBtn : TCustomButton {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class abg : TCustomButton.rk 
    {
        /// <summary>
        /// Records TBitBtn as the instance type and takes ayh from TCustomButton.rk as
        /// FClassParent; both values are fixed once this object exists.
        /// </summary>
        public abg()
        {
            FInstanceTypeHandle = typeof(TBitBtn).TypeHandle;
            FClassParent = TCustomButton.rk.ayh;
        }
        /// <summary>
        /// Runs once, before first use. It stores a single abg instance in bib and then forces
        /// TBitBtn's static constructor, which in turn runs the Buttons unit type's class
        /// constructor.
        /// </summary>
        static abg()
        {
            bib = new TBitBtn.abg();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBitBtn).TypeHandle);
        }
        /// <summary>
        /// Builds a new TBitBtn owned by AOwner and returns it as object, so code that holds only
        /// this class-reference object can create a button without naming TBitBtn.
        /// </summary>
        public override object __n44d8890f883820620ec58307( System.ComponentModel.Component AOwner )
        {
            object result = new TBitBtn( AOwner );
            return result;
        }
    }
    /// <summary>
    /// Paints the whole button for one draw-item request. FCanvas is pointed at the supplied hDC
    /// and a TButtonState is derived: bsDisabled when not Enabled, else bsDown while ODS_SELECTED
    /// is set, else bsUp. The themed or the classic branch then draws the background, the glyph
    /// with caption, and an optional focus rectangle into the Client rectangle.
    /// </summary>
    internal void DrawItem([In] tagDRAWITEMSTRUCT DrawItemStruct)
    {
      FCanvas.Handle = DrawItemStruct.hDC;
      {
        // Client starts as the full client area; each branch replaces or shrinks it before the
        // glyph and caption are laid out inside it.
        TRect Client = ClientRect;
        FCanvas.Handle = DrawItemStruct.hDC;
        FCanvas.Font = this.Font;
        // This local named Default hides the inherited Default property for the rest of the
        // method, so every later test of Default reads the ODS_FOCUS bit of this draw request, not
        // the property.
        bool Pressed = (DrawItemStruct.itemState & Elrevia.Vcl.Units.Windows.ODS_SELECTED) != 0;
        bool Default = (DrawItemStruct.itemState & Elrevia.Vcl.Units.Windows.ODS_FOCUS) != 0;
        TButtonState State;
        if (false == Enabled)
        {
          State = TButtonState.bsDisabled;
        }
        else
        {
          if (Pressed)
          {
            State = TButtonState.bsDown;
          }
          else
          {
            State = TButtonState.bsUp;
          }
        }
        // ThemeControl(this) selects the themed branch; the same call later sets FGlyph's
        // FThemesEnabled, so both agree for one paint.
        if (true == Elrevia.Vcl.Units.Themes.ThemeControl(this))
        {
          TThemedElementDetails Details;
          TThemedButton Button;
          
          // The theme part is picked by priority: disabled beats pressed, pressed beats hot, hot
          // beats focused-or-default, and only a button with none of these is normal. For example,
          // an enabled button that is both pressed and under the mouse draws as
          // tbPushButtonPressed.
          if (false == Enabled)
          {
            Button = TThemedButton.tbPushButtonDisabled;
          }
          else
          {
            if (Pressed)
            {
              Button = TThemedButton.tbPushButtonPressed;
            }
            else
            {
              // FMouseInControl is maintained by CMMouseEnter and CMMouseLeave, which only change
              // it while themes are enabled, so the hot look can only come from this branch.
              if (FMouseInControl)
              {
                Button = TThemedButton.tbPushButtonHot;
              }
              else
              {
                // Using | on two bools evaluates both sides and gives the same result as ||.
                // Either IsFocused, which SetButtonStyle sets from its ADefault argument, or the
                // ODS_FOCUS bit is enough for the defaulted look.
                if (IsFocused | Default)
                {
                  Button = TThemedButton.tbPushButtonDefaulted;
                }
                else
                {
                  Button = TThemedButton.tbPushButtonNormal;
                }
              }
            }
          }
          Details = Elrevia.Vcl.Units.Themes.ThemeServices().GetElementDetails(Button);
          // Without glass painting, the parent's background is drawn first so the area around the
          // themed edges shows the parent. With csGlassPaint, the client area shrunk by 2 pixels
          // on each side is filled with the stock black brush instead.
          if ((ControlState & TControlState.csGlassPaint) == 0)
          {
            Elrevia.Vcl.Units.Themes.ThemeServices().DrawParentBackground(this.Handle, DrawItemStruct.hDC, Details, true);
          }
          else
          {
            // For a 75x25 client area, this fills the rectangle from (2,2) to (73,23).
            Elrevia.Vcl.Units.Windows.InflateRect(ref Client, -2, -2);
            Elrevia.Vcl.Units.Windows.FillRect(DrawItemStruct.hDC, ref Client, Elrevia.Vcl.Units.Windows.GetStockObject(Elrevia.Vcl.Units.Windows.BLACK_BRUSH));
          }
          // DrawElement paints the themed frame over the whole rcItem. ContentRect then narrows
          // Client to the inner area the theme leaves for content, and the glyph and caption are
          // laid out there.
          Elrevia.Vcl.Units.Themes.ThemeServices().DrawElement(DrawItemStruct.hDC, Details, DrawItemStruct.rcItem);
          Client = Elrevia.Vcl.Units.Themes.ThemeServices().ContentRect(FCanvas.Handle, Details, DrawItemStruct.rcItem);
          // The offset stays (0,0) here; the pressed look comes from the theme part, not from
          // shifting the content as the classic branch does. FGlyph's glass flag, theme details,
          // teButton element and theme switch are all set before Draw is called, and the
          // word-break flag is chosen by WordWrap (index 1 when true, 0 otherwise) and OR-ed into
          // the bidi text flags.
          TPoint imageoffset = Elrevia.Vcl.Units.Types.Point(0, 0);
          ((jp)FGlyph).FPaintOnGlass = (ControlState & TControlState.csGlassPaint) != 0;
          ((jp)FGlyph).FThemeDetails = Details;
          ((jp)FGlyph).FThemeElement = TThemedElement.teButton;
          ((jp)FGlyph).FThemesEnabled = Elrevia.Vcl.Units.Themes.ThemeControl(this);
          ((jp)FGlyph).Draw(FCanvas, Client, imageoffset, this.Caption, FLayout, FMargin, FSpacing, State, false, DrawTextBiDiModeFlags(0) | js.WordBreakFlag[WordWrap ? 1 : 0]);
          // Using & on two bools evaluates both sides and equals &&. The focus rectangle is drawn
          // only when IsFocused is set and the draw request carries ODS_FOCUS, around the content
          // rectangle returned by ContentRect.
          if (IsFocused & Default)
          {
            FCanvas.Pen.Color = Elrevia.Vcl.Units.Graphics.clWindowFrame;
            FCanvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBtnFace;
            Elrevia.Vcl.Units.Windows.DrawFocusRect(FCanvas.Handle, ref Client);
          }
        }
        else
        {
          // The classic branch restarts from the full client area. DFCS_ADJUSTRECT makes
          // DrawFrameControl shrink Client to the area inside the frame it draws, so the glyph
          // lands within the raised face.
          Client = this.ClientRect;
          uint flags = Elrevia.Vcl.Units.Windows.DFCS_BUTTONPUSH | Elrevia.Vcl.Units.Windows.DFCS_ADJUSTRECT;
          if (Pressed)
          {
            flags |= Elrevia.Vcl.Units.Windows.DFCS_PUSHED;
          }
          if ((DrawItemStruct.itemState & Elrevia.Vcl.Units.Windows.ODS_DISABLED) != 0)
          {
            flags |= Elrevia.Vcl.Units.Windows.DFCS_INACTIVE;
          }
          // A focused or default button gets a 1-pixel clWindowFrame outline with a clear brush,
          // so only the border is painted. Client then shrinks by one pixel, so whatever is drawn
          // next sits inside that outline.
          if (IsFocused | Default)
          {
            FCanvas.Pen.Color = Elrevia.Vcl.Units.Graphics.clWindowFrame;
            FCanvas.Pen.Width = 1;
            FCanvas.Brush.Style = TBrushStyle.bsClear;
            FCanvas.Rectangle(Client.Left, Client.Top, Client.Right, Client.Bottom);
            Elrevia.Vcl.Units.Windows.InflateRect(ref Client, -1, -1);
          }
          // A pressed button is drawn as a flat rectangle with a clBtnShadow border on clBtnFace
          // and then shrunk by one pixel. Otherwise DrawFrameControl draws the push-button face
          // using the accumulated flags.
          if (Pressed)
          {
            FCanvas.Pen.Color = Elrevia.Vcl.Units.Graphics.clBtnShadow;
            FCanvas.Pen.Width = 1;
            FCanvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBtnFace;
            FCanvas.Rectangle(Client.Left, Client.Top, Client.Right, Client.Bottom);
            Elrevia.Vcl.Units.Windows.InflateRect(ref Client, -1, -1);
          }
          else
          {
            Elrevia.Vcl.Units.Windows.DrawFrameControl(DrawItemStruct.hDC, ref Client, Elrevia.Vcl.Units.Windows.DFC_BUTTON, flags);
          }
          // When IsFocused is set, Client is reset to the client area inset by 1, so the glyph
          // layout ignores any shrinking done above; a 75x25 button gets (1,1)-(74,24).
          if (IsFocused)
          {
            Client = this.ClientRect;
            Elrevia.Vcl.Units.Windows.InflateRect(ref Client, -1, -1);
          }
          FCanvas.Font = this.Font;
          // Pressed content is shifted one pixel right and down. For example, a Client of
          // (3,3)-(72,22) becomes (4,4)-(73,23) before the glyph and caption are drawn.
          if (Pressed)
          {
            Elrevia.Vcl.Units.Types.OffsetRect(ref Client, 1, 1);
          }
          ((jp)FGlyph).Draw(FCanvas, Client, Elrevia.Vcl.Units.Types.Point(0, 0), this.Caption, FLayout, FMargin, FSpacing, State, false, DrawTextBiDiModeFlags(0) | js.WordBreakFlag[WordWrap ? 1 : 0]);
          // The dotted focus rectangle is drawn last, inset 4 pixels from the client area, so it
          // lies over the face and around the content; a 75x25 button gets (4,4)-(71,21).
          if (IsFocused & Default)
          {
            Client = this.ClientRect;
            Elrevia.Vcl.Units.Windows.InflateRect(ref Client, -4, -4);
            FCanvas.Pen.Color = Elrevia.Vcl.Units.Graphics.clWindowFrame;
            FCanvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBtnFace;
            Elrevia.Vcl.Units.Windows.DrawFocusRect(FCanvas.Handle, ref Client);
          }
        }
        // Unbinding the handle here means FCanvas never keeps a device context that was only lent
        // for this draw request.
        FCanvas.Handle = System.IntPtr.Zero;
      }
    }
    /// <summary>
    /// Hands the bitmap to FGlyph and sets FModifiedGlyph. From then on, GetKind reports bkCustom
    /// for a standard kind, even when the very same bitmap is assigned again.
    /// </summary>
    internal void SetGlyph(TBitmap Value)
    {
      ((jp)FGlyph).Glyph = Value;
      FModifiedGlyph = true;
      Invalidate();
    }
    /// <summary>
    /// Returns FGlyph's Glyph as is; the Glyph property, CopyImage and GetPalette all read it
    /// through this getter.
    /// </summary>
    internal TBitmap GetGlyph()
    {
      {
        TBitmap _r = ((jp)FGlyph).Glyph;
        return _r;
      }
    }
    /// <summary>
    /// NumGlyphs lives only in FGlyph; this class keeps no field of its own for it.
    /// </summary>
    internal TNumGlyphs GetNumGlyphs()
    {
      {
        TNumGlyphs _r = ((jp)FGlyph).NumGlyphs;
        return _r;
      }
    }
    /// <summary>
    /// Clamps the request into the TNumGlyphs bounds: a negative value becomes MinValue, a value
    /// above MaxValue becomes MaxValue, and anything else passes unchanged. FGlyph is updated and
    /// the button invalidated only when the clamped value differs from the current one, so repeated
    /// assignments of the same count do nothing.
    /// </summary>
    internal void SetNumGlyphs(TNumGlyphs Value)
    {
      if (Value < 0)
        Value = TNumGlyphs.MinValue;
      else
      {
        if (Value > TNumGlyphs.MaxValue)
          Value = TNumGlyphs.MaxValue;
      }
      if (Value != ((jp)FGlyph).NumGlyphs)
      {
        ((jp)FGlyph).NumGlyphs = Value;
        Invalidate();
      }
    }
    /// <summary>
    /// Hooked to FGlyph's OnChange in the constructor, so any change the glyph object reports
    /// schedules a repaint.
    /// </summary>
    internal void GlyphChanged(object Sender)
    {
      Invalidate();
    }
    /// <summary>
    /// Resizes Image to the image list's width and height, paints it solid clFuchsia, then draws
    /// entry Index at (0,0). Pixels the list does not paint keep the fuchsia fill. Image must
    /// already exist, because it is changed in place.
    /// </summary>
    internal void InternalCopyImage(TBitmap Image, TCustomImageList ImageList, int Index)
    {
      Image.Width = ImageList.Width;
      Image.Height = ImageList.Height;
      Image.Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clFuchsia;
      Image.Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, Image.Width, Image.Height));
      ImageList.Draw(Image.Canvas, 0, 0, Index, true);
    }
    /// <summary>
    /// True only when Kind is bkCustom and no TBitBtnActionLink supplies the glyph through its
    /// image index. Reading Kind calls GetKind, which may first switch FKind to bkCustom. The
    /// stored_ methods for Cancel, Default, Glyph, ModalResult and NumGlyphs all return this value.
    /// </summary>
    internal bool IsCustom()
    {
      {
        TBitBtnActionLink bitbtnactionlink = ActionLink as TBitBtnActionLink;
        // Kind bkOK gives false at once, and bkCustom with no action link gives true. bkCustom
        // with a link whose image index is linked and whose glyph is linked for FImageIndex gives
        // false. An action link of any other type makes the as cast yield null and counts as no
        // link.
        bool _r = !(((Kind != TBitBtnKind.bkCustom) || ((bitbtnactionlink != null) && (bitbtnactionlink.IsImageIndexLinked() && bitbtnactionlink.IsGlyphLinked(bitbtnactionlink.FImageIndex)))));
        return _r;
      }
    }
    /// <summary>
    /// Compares the caption with the standard caption for FKind case-sensitively, because
    /// ignoreCase is false, so "Close" against "close" counts as custom. For bkCustom the standard
    /// caption is empty, so every non-empty caption is custom. FKind is read directly, so GetKind's
    /// fallback is not applied here.
    /// </summary>
    internal bool IsCustomCaption()
    {
      {
        string s = Caption;
        string cap = BitBtnCaptions(FKind);
        int r = string.Compare(s, cap, false);
        bool _r = r != 0;
        return _r;
      }
    }
    internal void SetStyle(Elrevia.Vcl.TButtonStyle Value)
    {
      if (Value != FStyle)
      {
        FStyle = Value;
        Invalidate();
      }
    }
    /// <summary>
    /// Applying a standard kind resets the linked properties. Default is set for bkOK and bkYes,
    /// and Cancel for bkCancel and bkNo. ModalResult comes from BitBtnModalResults indexed by the
    /// kind's ordinal, and the glyph from GetBitBtnGlyph with NumGlyphs 2. Choosing bkCustom
    /// changes none of these, only FKind.
    /// </summary>
    internal void SetKind(TBitBtnKind Value)
    {
      if (Value != FKind)
      {
        if (Value != TBitBtnKind.bkCustom)
        {
          const int csLoading = 1;
          Default = (Value == TBitBtnKind.bkOK) || (Value == TBitBtnKind.bkYes);
          Cancel = (Value == TBitBtnKind.bkCancel) || (Value == TBitBtnKind.bkNo);
          // The caption is replaced unless the component is loading with a caption already set.
          // While the csLoading bit of ComponentState is on, only an empty caption gets the
          // standard text, so a streamed custom caption survives. Outside loading, the caption is
          // always overwritten.
          if (((0 != (((int)TComponentHelper.get_ComponentState(this)) & csLoading)) && ( 0 == Elrevia.Delphi.Units.System.CompareStr( Caption, "" ) )) || ((0 == (((int)TComponentHelper.get_ComponentState(this)) & csLoading))))
          {
            if (Value != TBitBtnKind.bkCustom)
            {
              Caption = BitBtnCaptions(Value);
            }
          }
          // GetKind compares ModalResult against this same table entry, so the kind stays standard
          // only until ModalResult is changed to something else.
          ModalResult = Elrevia.Vcl.Units.Buttons.BitBtnModalResults[(int)Value];
          ((jp)FGlyph).Glyph = Elrevia.Vcl.Units.Buttons.GetBitBtnGlyph(Value);
          // Assigning through the NumGlyphs property goes through SetNumGlyphs, which clamps the
          // value and repaints if it changed.
          NumGlyphs = ((TNumGlyphs) (2));
          // Cleared after the glyph assignment above, which goes to FGlyph directly rather than
          // through SetGlyph, so the freshly loaded standard glyph is not treated as a user
          // change.
          FModifiedGlyph = false;
        }
        // FKind is stored last. Switching from a standard kind to bkCustom therefore keeps that
        // kind's caption, glyph and results, and only relabels them as custom.
        FKind = Value;
        Invalidate();
      }
    }
    /// <summary>
    /// Reads and may rewrite FKind. A standard kind is permanently downgraded to bkCustom when
    /// Default or Cancel no longer match the kind, when ModalResult differs from its table entry,
    /// or when a glyph was set through SetGlyph. For example, a bkOK button whose Default is later
    /// set to false reports bkCustom from the next read on, and stays custom even if Default is set
    /// back.
    /// </summary>
    internal TBitBtnKind GetKind()
    {
      {
        TBitBtnKind _r = default(TBitBtnKind);
        if (FKind != TBitBtnKind.bkCustom)
        {
          bool defaultKind = (FKind == TBitBtnKind.bkOK) || (FKind == TBitBtnKind.bkYes);
          bool cancelKind = (FKind == TBitBtnKind.bkCancel) || (FKind == TBitBtnKind.bkNo);
          if (defaultKind != Default || cancelKind != Cancel || ModalResult != Elrevia.Vcl.Units.Buttons.BitBtnModalResults[(int)FKind] || FModifiedGlyph)
            FKind = TBitBtnKind.bkCustom;
        }
        _r = FKind;
        return _r;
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
      if (FSpacing != Value)
      {
        FSpacing = Value;
        Invalidate();
      }
    }
    /// <summary>
    /// Values below -1 are ignored without error, and so are repeats of the current margin. -1 is
    /// both the constructor's default and the DefaultValue of Margin.
    /// </summary>
    internal void SetMargin(int Value)
    {
      if ((Value != FMargin) && (Value >= -(1)))
      {
        FMargin = Value;
        Invalidate();
      }
    }
    [MessageMethod(48172 /* CN_MEASUREITEM */)]
    public virtual void CNMeasureItem(
            ref TWMMeasureItem Message)
    {
      // The struct is copied into a local, given the button's current Width and Height cast to
      // uint, and assigned back, so the change reaches Message.
      tagMEASUREITEMSTRUCT _obj = Message.MeasureItemStruct;
      _obj.itemWidth =  (uint)(Width);
      _obj.itemHeight =  (uint)(Height);
      Message.MeasureItemStruct = _obj;
    }
    [MessageMethod(48171 /* CN_DRAWITEM */)]
    public virtual void CNDrawItem(
            ref TWMDrawItem Message)
    {
      // Every reflected draw request is handed to DrawItem with the message's struct; nothing else
      // happens here.
      DrawItem(Message.DrawItemStruct);
    }
    [MessageMethod(45070 /* CM_FONTCHANGED */)]
    public virtual void CMFontChanged(
            ref TMessage Message)
    {
      // The base handler runs first, so the new font is in place before the repaint; DrawItem
      // copies Font into FCanvas on every paint.
      base.CMFontChanged(ref Message) ;
      Invalidate();
    }
    [MessageMethod(45068 /* CM_ENABLEDCHANGED */)]
    public virtual void CMEnabledChanged(
            ref TMessage Message)
    {
      // Enabled decides both the button state and the theme part in DrawItem, so a change needs a
      // repaint.
      base.CMEnabledChanged(ref Message) ;
      Invalidate();
    }
    [MessageMethod(45075 /* CM_MOUSEENTER */)]
    public virtual void CMMouseEnter(
            ref TMessage Message)
    {
      // csDesigning is the value-16 bit of ComponentState. The hot state is tracked only when
      // themes are on and the control is not being designed. Repaint runs only on the move from
      // outside to inside, so repeated enter messages do not redraw.
      const int csDesigning = 16;
      base.CMMouseEnter(ref Message) ;
      if ((Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled && !FMouseInControl) && (( csDesigning & (int) TComponentHelper.get_ComponentState(this) ) == 0))
      {
        FMouseInControl = true;
        Repaint();
      }
    }
    [MessageMethod(45076 /* CM_MOUSELEAVE */)]
    public virtual void CMMouseLeave(
            ref TMessage Message)
    {
      base.CMMouseLeave(ref Message) ;
      // Clears the hot state and repaints only when the flag was set and themes are enabled; a
      // leave message for a button that was never hot does nothing.
      if ((Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled && FMouseInControl))
      {
        FMouseInControl = false;
        Repaint();
      }
    }
    [MessageMethod(515 /* WM_LBUTTONDBLCLK */)]
    public virtual void WMLButtonDblClk(
            ref TWMMouse Message)
    {
      // A double-click is re-sent as a plain WM_LBUTTONDOWN with the same key flags, so the second
      // click of a double-click acts like a single press. Each coordinate is cut to 16 bits, X
      // goes in the low half and Y in the high half. For example, XPos 10 and YPos 20 give 10 |
      // (20 << 16) = 1310730, and an XPos of -1 becomes 65535.
      Perform(513u /* WM_LBUTTONDOWN */, Message.Keys, THandleHelper.op_Implicit((ushort)((TWMPosition)Message).XPos | ((ushort)((TWMPosition)Message).YPos << 16)));
    }
    /// <summary>
    /// Maps each standard kind to its resource string. bkCustom, and any value outside the listed
    /// kinds, give an empty string, which SetKind's loading check and IsCustomCaption compare
    /// against.
    /// </summary>
    internal string BitBtnCaptions( TBitBtnKind Kind )
    {
      switch ( Kind )
      {
        case TBitBtnKind.bkOK:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOKButton" );
        case TBitBtnKind.bkCancel:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SCancelButton" );
        case TBitBtnKind.bkHelp:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SHelpButton" );
        case TBitBtnKind.bkYes:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SYesButton" );
        case TBitBtnKind.bkNo:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SNoButton" );
        case TBitBtnKind.bkClose:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SCloseButton" );
        case TBitBtnKind.bkAbort:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SAbortButton" );
        case TBitBtnKind.bkRetry:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SRetryButton" );
        case TBitBtnKind.bkIgnore:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SIgnoreButton" );
        case TBitBtnKind.bkAll:
          return Elrevia.Delphi.Units.System.LoadResString( typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SAllButton" );
        case TBitBtnKind.bkCustom:
          return "";
        default: break;
      }
      return "";
    }
    /// <summary>
    /// After the base class applies the action's common properties, a TCustomAction may also supply
    /// the glyph. The glyph is only touched when defaults are not being checked, when the link
    /// already marks the glyph as linked to its stored image index, or when the button has no
    /// glyph. In that case the link's stored index follows the action, a set index clears the
    /// glyph, and an empty glyph is filled from the action list's images when the index is valid.
    /// </summary>
    protected internal override void ActionChange(object Sender, bool CheckDefaults)
    {
      base.ActionChange(Sender, CheckDefaults);
      if (Sender is TCustomAction)
      {
        TCustomAction CustomAction = Sender as TCustomAction;
        // This local hides the inherited ActionLink property for the rest of the method and holds
        // it cast to TBitBtnActionLink.
        TBitBtnActionLink ActionLink = this.ActionLink as TBitBtnActionLink;
        if ((!CheckDefaults || ActionLink.IsGlyphLinked(ActionLink.FImageIndex)) || Glyph.Empty)
        {
          // The index is rewritten whenever CheckDefaults is true, the link already holds an index
          // other than -1, or the stored index differs from the action's. When none of these
          // holds, both indexes are -1 and nothing needs to change.
          if ((CheckDefaults || ActionLink.FImageIndex != -1) || ActionLink.FImageIndex != CustomAction.ImageIndex)
          {
            ActionLink.FImageIndex = CustomAction.ImageIndex;
            // Setting Glyph to null goes through SetGlyph, so FModifiedGlyph becomes true and the
            // button repaints.
            if (CustomAction.ImageIndex != -1)
              Glyph = null;
          }
          // The copy needs an empty glyph, an action list with an image list, and an image index
          // from 0 to Count-1. An index of -1 or past the end leaves the glyph alone; for a list
          // of 8 images, index 7 is copied and 8 is not.
          if (((Glyph.Empty && (null != CustomAction.ActionList)) && (null != CustomAction.ActionList.Images)) && ((CustomAction.ImageIndex >= 0) && CustomAction.ImageIndex < CustomAction.ActionList.Images.Count))
          {
            this.CopyImage(CustomAction.ActionList.Images, CustomAction.ImageIndex);
          }
        }
      }
    }
    /// <summary>
    /// Draws image Index of ImageList into the bitmap returned by Glyph, resizing that bitmap to
    /// the list's image size.
    /// </summary>
    protected internal void CopyImage(TCustomImageList ImageList, int Index)
    {
      this.InternalCopyImage(Glyph, ImageList, Index);
    }
    [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window=System.Security.Permissions.UIPermissionWindow.AllWindows)]
    protected internal override void CreateHandle()
    {
      // The state is worked out from Enabled before the window exists. CreateButtonGlyph runs only
      // after base.CreateHandle has made the handle, so the glyph's button images are rebuilt
      // every time the window handle is created.
      TButtonState State;
      if (Enabled)
        State = TButtonState.bsUp;
      else
        State = TButtonState.bsDisabled;
      base.CreateHandle();
      ((jp)FGlyph).CreateButtonGlyph(State);
    }
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      // BS_OWNERDRAW is OR-ed into whatever style the base chose, so Windows asks for the button
      // to be drawn. With csReflector set in the constructor, those requests come back as
      // CN_MEASUREITEM and CN_DRAWITEM.
      base.CreateParams(ref Params);
      Params.Style |= Elrevia.Vcl.Units.Windows.BS_OWNERDRAW;
    }

    protected internal override TControlActionLink.nc GetActionLinkClass()
    {
      {
        // Selects TBitBtnActionLink as the link type, which is the type IsCustom and ActionChange
        // cast ActionLink to.
        TControlActionLink.nc _r = TBitBtnActionLink.abf.bia;
        return _r;
      }
    }

    [return: THandle]
    protected internal override nint GetPalette()
    {
      {
        // The control reports the current glyph bitmap's palette as its own.
        nint _r = Glyph.Palette;
        return _r;
      }
    }
    /// <summary>
    /// IsFocused records the default-button style passed in by the base class, and Refresh runs
    /// only when it changes. DrawItem reads IsFocused for the defaulted look, the outline and the
    /// focus rectangle.
    /// </summary>
    protected internal override void SetButtonStyle(bool ADefault)
    {
      if (ADefault != IsFocused)
      {
        IsFocused = ADefault;
        Refresh();
      }
    }
    /// <summary>
    /// Creates FGlyph and hooks its OnChange to GlyphChanged, and creates FCanvas, which has no
    /// device context until DrawItem lends one. Then it sets the defaults that the DefaultValue
    /// attributes below repeat: bsAutoDetect, bkCustom, blGlyphLeft, spacing 4 and margin -1.
    /// csReflector is added so reflected CN_ messages reach this control, and DoubleBuffered is
    /// switched on.
    /// </summary>
    public TBitBtn( System.ComponentModel.Component AOwner ) : base( AOwner )
    {
      FGlyph = new jp();
      ((jp)FGlyph).set_OnChange(new TNotifyEvent(GlyphChanged));
      FCanvas = new TCanvas();
      FStyle = Elrevia.Vcl.TButtonStyle.bsAutoDetect;
      FKind = TBitBtnKind.bkCustom;
      FLayout = TButtonLayout.blGlyphLeft;
      FSpacing = 4;
      FMargin = -(1);
      ControlStyle = ControlStyle | TControlStyle.csReflector;
      DoubleBuffered = true;
    }
    /// <summary>
    /// Disposed_ makes a second call do nothing. The base is disposed first, then FGlyph and
    /// FCanvas are freed, so neither may be used afterwards.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        ((jp)FGlyph).Free();
        FCanvas.Free();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// bkHelp walks up Parent to the first control with a non-zero HelpContext and opens that
    /// topic. bkClose closes the parent form found by GetParentForm. In either case base.Click runs
    /// only when no such control or form exists; any other kind always falls through to base.Click.
    /// </summary>
    public override void Click()
    {
      if (FKind == TBitBtnKind.bkHelp)
      {
        TWinControl Ctl = this;
        // Example: a button with HelpContext 0 inside a panel with 0 inside a form with 120 stops
        // the loop at the form, and topic 120 is requested.
        while (Ctl != null && Ctl.HelpContext == 0)
          Ctl = Ctl.Parent;
        if (Ctl != null)
          Elrevia.Vcl.Units.Forms.Application.HelpContext(Ctl.HelpContext);
        else
          base.Click();
      }
      else
        if (FKind == TBitBtnKind.bkClose)
        {
          TCustomForm CustomForm = Elrevia.Vcl.Units.Forms.GetParentForm(this, true);
          if (CustomForm != null)
            CustomForm.Close();
          else
            base.Click();
        }
        else
          base.Click();
    }

    /// <summary>
    /// Redeclared with Browsable(true); the get and set pass straight through to the base Action.
    /// </summary>
    [System.ComponentModel.Browsable(true)]public new TBasicAction Action
    {
      get
      {
        {
          TBasicAction _r = base.Action;
          return _r;
        }
      }

      set
      {
        base.Action = value;
      }
    }

    /// <summary>
    /// DefaultValue attributes here and below give the value that designers treat as the default
    /// for each redeclared property.
    /// </summary>
    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)TAlign.alNone)]public new TAlign Align
    {
      get
      {
        {
          TAlign _r = base.Align;
          return _r;
        }
      }

      set
      {
        base.Align = value;
      }
    }

    /// <summary>
    /// Get, set and stored triples like this one forward to the base unchanged. Only the stored_
    /// methods for Cancel, Caption, Default, Glyph, ModalResult and NumGlyphs apply rules of their
    /// own.
    /// </summary>
    public new TAnchors get_Anchors()
    {
      {
        TAnchors _r = base.Anchors;
        return _r;
      }
    }

    public new void set_Anchors(TAnchors Value)
    {
      base.Anchors = Value;
    }

    public new bool stored_Anchors()
    {
      {
        bool _r = base.stored_Anchors();
        return _r;
      }
    }

    public new TBiDiMode get_BiDiMode()
    {
      {
        TBiDiMode _r = base.BiDiMode;
        return _r;
      }
    }

    public new void set_BiDiMode(TBiDiMode Value)
    {
      base.BiDiMode = Value;
    }

    public new bool stored_BiDiMode()
    {
      {
        bool _r = base.stored_BiDiMode();
        return _r;
      }
    }

    public new bool get_Cancel()
    {
      {
        bool _r = base.Cancel;
        return _r;
      }
    }

    public new void set_Cancel(bool Value)
    {
      base.Cancel = Value;
    }

    /// <summary>
    /// Cancel is written out only for a custom button, since a standard kind gets it from SetKind.
    /// </summary>
    public new bool stored_Cancel()
    {
      {
        bool _r = this.IsCustom();
        return _r;
      }
    }

    [return: TCaption]
    public new string get_Caption()
    {
      {
        string _r = base.Caption;
        return _r;
      }
    }

    public new void set_Caption([In] [TCaption] string Value)
    {
      base.Caption = Value;
    }

    /// <summary>
    /// Caption is written out only when it differs from the kind's standard text, letter case
    /// included.
    /// </summary>
    public new bool stored_Caption()
    {
      {
        bool _r = this.IsCustomCaption();
        return _r;
      }
    }

    [System.ComponentModel.Browsable(true)]public new TSizeConstraints Constraints
    {
      get
      {
        {
          TSizeConstraints _r = base.Constraints;
          return _r;
        }
      }

      [param: In]
      set
      {
        base.Constraints = value;
      }
    }

    public new bool get_Default()
    {
      {
        bool _r = base.Default;
        return _r;
      }
    }

    public new void set_Default(bool Value)
    {
      base.Default = Value;
    }

    /// <summary>
    /// Default is stored only when IsCustom holds, because SetKind derives it for bkOK and bkYes.
    /// </summary>
    public new bool stored_Default()
    {
      {
        bool _r = this.IsCustom();
        return _r;
      }
    }
    public new bool get_DoubleBuffered()
    {
      {
        bool _r = base.DoubleBuffered;
        return _r;
      }
    }

    public new void set_DoubleBuffered(bool Value)
    {
      base.DoubleBuffered = Value;
    }

    public new bool stored_DoubleBuffered()
    {
      {
        bool _r = base.stored_DoubleBuffered();
        return _r;
      }
    }

    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-12))]public TCursor DragCursor
    {
      get
      {
        {
          TCursor _r = base.DragCursor;
          return _r;
        }
      }

      set
      {
        base.DragCursor = value;
      }
    }

    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)TDragKind.dkDrag)]public new TDragKind DragKind
    {
      get
      {
        {
          TDragKind _r = base.DragKind;
          return _r;
        }
      }

      set
      {
        base.DragKind = value;
      }
    }

    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)TDragMode.dmManual)]public new TDragMode DragMode
    {
      get
      {
        {
          TDragMode _r = base.DragMode;
          return _r;
        }
      }

      set
      {
        base.DragMode = value;
      }
    }

    public new bool get_Enabled()
    {
      {
        bool _r = base.Enabled;
        return _r;
      }
    }

    public new void set_Enabled(bool Value)
    {
      base.Enabled = Value;
    }

    public new bool stored_Enabled()
    {
      {
        bool _r = base.stored_Enabled();
        return _r;
      }
    }

    public new TFont get_Font()
    {
      {
        TFont _r = base.Font;
        return _r;
      }
    }

    public new void set_Font(TFont Value)
    {
      base.Font = Value;
    }

    public new bool stored_Font()
    {
      {
        bool _r = base.stored_Font();
        return _r;
      }
    }

    /// <summary>
    /// Both accessors go through GetGlyph and SetGlyph. Any assignment, even of the same bitmap,
    /// marks the glyph modified and turns a standard kind into bkCustom on the next Kind read.
    /// </summary>
    public TBitmap Glyph
    {
      get
      {
        {
          TBitmap _r = GetGlyph();
          return _r;
        }
      }

      set
      {
        SetGlyph(value);
      }
    }

    /// <summary>
    /// The glyph is streamed only for a custom button whose glyph is not driven by an action's
    /// image.
    /// </summary>
    public bool stored_Glyph()
    {
      {
        bool _r = this.IsCustom();
        return _r;
      }
    }

    /// <summary>
    /// The getter may rewrite the stored kind through GetKind. The setter applies a standard kind's
    /// caption, results and glyph through SetKind.
    /// </summary>
    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)TBitBtnKind.bkCustom)]public TBitBtnKind Kind
    {
      get
      {
        {
          TBitBtnKind _r = this.GetKind();
          return _r;
        }
      }

      set
      {
        this.SetKind(value);
      }
    }

    /// <summary>
    /// Layout, Margin and Spacing are read from their fields by DrawItem on every paint and passed
    /// to FGlyph's Draw; their setters repaint only on a change.
    /// </summary>
    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)TButtonLayout.blGlyphLeft)]public TButtonLayout Layout
    {
      get
      {
        {
          TButtonLayout _r = FLayout;
          return _r;
        }
      }

      set
      {
        this.SetLayout(value);
      }
    }

    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(-(1))]public int Margin
    {
      get
      {
        {
          int _r = FMargin;
          return _r;
        }
      }

      set
      {
        this.SetMargin(value);
      }
    }

    public new TModalResult get_ModalResult()
    {
      {
        TModalResult _r = base.ModalResult;
        return _r;
      }
    }

    public new void set_ModalResult(TModalResult Value)
    {
      base.ModalResult = Value;
    }

    /// <summary>
    /// ModalResult is stored only when IsCustom holds; a standard kind takes it from
    /// BitBtnModalResults.
    /// </summary>
    public new bool stored_ModalResult()
    {
      {
        bool _r = this.IsCustom();
        return _r;
      }
    }

    /// <summary>
    /// No field backs this property. Both accessors reach FGlyph through GetNumGlyphs and
    /// SetNumGlyphs, and the setter clamps the value.
    /// </summary>
    public TNumGlyphs NumGlyphs
    {
      get
      {
        {
          TNumGlyphs _r = this.GetNumGlyphs();
          return _r;
        }
      }

      set
      {
        this.SetNumGlyphs(value);
      }
    }

    /// <summary>
    /// Stored only for custom buttons, since SetKind sets the count to 2 for every standard kind.
    /// </summary>
    public bool stored_NumGlyphs()
    {
      {
        bool _r = this.IsCustom();
        return _r;
      }
    }

    [System.ComponentModel.DefaultValue((short)(-(1))), System.ComponentModel.Browsable(true)]public new bool ParentBiDiMode
    {
      get
      {
        {
          bool _r = base.ParentBiDiMode;
          return _r;
        }
      }

      set
      {
        base.ParentBiDiMode = value;
      }
    }

    [System.ComponentModel.DefaultValue((short)(-(1))), System.ComponentModel.Browsable(true)]public new bool ParentDoubleBuffered
    {
      get
      {
        {
          bool _r = base.ParentDoubleBuffered;
          return _r;
        }
      }

      set
      {
        base.ParentDoubleBuffered = value;
      }
    }

    [System.ComponentModel.DefaultValue((short)(-(1))), System.ComponentModel.Browsable(true)]public new bool ParentFont
    {
      get
      {
        {
          bool _r = base.ParentFont;
          return _r;
        }
      }

      set
      {
        base.ParentFont = value;
      }
    }

    [System.ComponentModel.DefaultValue((short)(-(1))), System.ComponentModel.Browsable(true)]public new bool ParentShowHint
    {
      get
      {
        {
          bool _r = base.ParentShowHint;
          return _r;
        }
      }

      set
      {
        base.ParentShowHint = value;
      }
    }

    [System.ComponentModel.Browsable(true)]public new TPopupMenu PopupMenu
    {
      get
      {
        {
          TPopupMenu _r = base.PopupMenu;
          return _r;
        }
      }

      set
      {
        base.PopupMenu = value;
      }
    }

    public new bool get_ShowHint()
    {
      {
        bool _r = base.ShowHint;
        return _r;
      }
    }

    public new void set_ShowHint(bool Value)
    {
      base.ShowHint = Value;
    }

    public new bool stored_ShowHint()
    {
      {
        bool _r = base.stored_ShowHint();
        return _r;
      }
    }

    /// <summary>
    /// The constructor's bsAutoDetect matches the DefaultValue here; SetStyle repaints only when
    /// the style really changes.
    /// </summary>
    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)Elrevia.Vcl.TButtonStyle.bsAutoDetect)]public Elrevia.Vcl.TButtonStyle Style
    {
      get
      {
        {
          Elrevia.Vcl.TButtonStyle _r = FStyle;
          return _r;
        }
      }

      set
      {
        this.SetStyle(value);
      }
    }

    /// <summary>
    /// Spacing accepts any int, because SetSpacing has no range check, unlike SetMargin.
    /// </summary>
    [System.ComponentModel.DefaultValue(4), System.ComponentModel.Browsable(true)]public int Spacing
    {
      get
      {
        {
          int _r = FSpacing;
          return _r;
        }
      }

      set
      {
        this.SetSpacing(value);
      }
    }

    [System.ComponentModel.DefaultValue((short)(-(1))), System.ComponentModel.Browsable(true)]public new TTabOrder TabOrder
    {
      get
      {
        {
          TTabOrder _r = base.TabOrder;
          return _r;
        }
      }

      set
      {
        base.TabOrder = value;
      }
    }

    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-(1)))]public new bool TabStop
    {
      get
      {
        {
          bool _r = base.TabStop;
          return _r;
        }
      }

      set
      {
        base.TabStop = value;
      }
    }

    public new bool get_Visible()
    {
      {
        bool _r = base.Visible;
        return _r;
      }
    }

    public new void set_Visible(bool Value)
    {
      base.Visible = Value;
    }

    public new bool stored_Visible()
    {
      {
        bool _r = base.stored_Visible();
        return _r;
      }
    }

    /// <summary>
    /// WordWrap picks which word-break flag DrawItem adds to the text flags on each paint.
    /// </summary>
    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]public new bool WordWrap
    {
      get
      {
        {
          bool _r = base.WordWrap;
          return _r;
        }
      }

      [param: In]
      set
      {
        base.WordWrap = value;
      }
    }

    /// <summary>
    /// Synchronized makes each accessor hold the lock on this instance for its whole call, so
    /// concurrent get, set and stored calls on one button run one at a time. The same holds for
    /// every event accessor below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TNotifyEvent get_OnClick()
    {
      {
        TNotifyEvent _r = base.get_OnClick();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnClick(TNotifyEvent Value)
    {
      base.set_OnClick(Value);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new bool stored_OnClick()
    {
      {
        bool _r = base.stored_OnClick();
        return _r;
      }
    }
    /// <summary>
    /// The event is redeclared here, and its add and remove forward the handler to the base OnClick
    /// event unchanged.
    /// </summary>
    public new event TNotifyEvent OnClick
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnClick += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnClick -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TContextPopupEvent get_OnContextPopup()
    {
      {
        TContextPopupEvent _r = base.get_OnContextPopup();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnContextPopup(TContextPopupEvent Value)
    {
      base.set_OnContextPopup(Value);
    }
    public new event TContextPopupEvent OnContextPopup
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnContextPopup += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public TDragDropEvent get_OnDragDrop()
    {
      {
        TDragDropEvent _r = base.get_OnDragDrop();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }
    public new event TDragDropEvent OnDragDrop
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragDrop += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public TDragOverEvent get_OnDragOver()
    {
      {
        TDragOverEvent _r = base.get_OnDragOver();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }
    public new event TDragOverEvent OnDragOver
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragOver += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public TEndDragEvent get_OnEndDock()
    {
      {
        TEndDragEvent _r = base.get_OnEndDock();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public void set_OnEndDock(TEndDragEvent Value)
    {
      base.set_OnEndDock(Value);
    }
    public new event TEndDragEvent OnEndDock
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDock += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDock -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public TEndDragEvent get_OnEndDrag()
    {
      {
        TEndDragEvent _r = base.get_OnEndDrag();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }
    public new event TEndDragEvent OnEndDrag
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDrag += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TNotifyEvent get_OnEnter()
    {
      {
        TNotifyEvent _r = base.get_OnEnter();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnEnter(TNotifyEvent Value)
    {
      base.set_OnEnter(Value);
    }
    public new event TNotifyEvent OnEnter
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEnter += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEnter -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TNotifyEvent get_OnExit()
    {
      {
        TNotifyEvent _r = base.get_OnExit();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnExit(TNotifyEvent Value)
    {
      base.set_OnExit(Value);
    }
    public new event TNotifyEvent OnExit
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnExit += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExit -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TKeyEvent get_OnKeyDown()
    {
      {
        TKeyEvent _r = base.get_OnKeyDown();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnKeyDown(TKeyEvent Value)
    {
      base.set_OnKeyDown(Value);
    }
    public new event TKeyEvent OnKeyDown
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyDown += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyDown -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TKeyPressEvent get_OnKeyPress()
    {
      {
        TKeyPressEvent _r = base.get_OnKeyPress();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnKeyPress(TKeyPressEvent Value)
    {
      base.set_OnKeyPress(Value);
    }
    public new event TKeyPressEvent OnKeyPress
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyPress += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyPress -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TKeyEvent get_OnKeyUp()
    {
      {
        TKeyEvent _r = base.get_OnKeyUp();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnKeyUp(TKeyEvent Value)
    {
      base.set_OnKeyUp(Value);
    }
    public new event TKeyEvent OnKeyUp
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyUp += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyUp -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TMouseActivateEvent get_OnMouseActivate()
    {
      {
        TMouseActivateEvent _r = base.get_OnMouseActivate();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnMouseActivate(TMouseActivateEvent Value)
    {
      base.set_OnMouseActivate(Value);
    }
    public new event TMouseActivateEvent OnMouseActivate
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseActivate += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseActivate -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TMouseEvent get_OnMouseDown()
    {
      {
        TMouseEvent _r = base.get_OnMouseDown();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnMouseDown(TMouseEvent Value)
    {
      base.set_OnMouseDown(Value);
    }
    public new event TMouseEvent OnMouseDown
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseDown += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseDown -= value;
      }
    }

    /// <summary>
    /// These forward to the base. The hot-state tracking in CMMouseEnter and CMMouseLeave does not
    /// read them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TNotifyEvent get_OnMouseEnter()
    {
      {
        TNotifyEvent _r = base.get_OnMouseEnter();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnMouseEnter(TNotifyEvent Value)
    {
      base.set_OnMouseEnter(Value);
    }
    public new event TNotifyEvent OnMouseEnter
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseEnter += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseEnter -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TNotifyEvent get_OnMouseLeave()
    {
      {
        TNotifyEvent _r = base.get_OnMouseLeave();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnMouseLeave(TNotifyEvent Value)
    {
      base.set_OnMouseLeave(Value);
    }
    public new event TNotifyEvent OnMouseLeave
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseLeave += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseLeave -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TMouseMoveEvent get_OnMouseMove()
    {
      {
        TMouseMoveEvent _r = base.get_OnMouseMove();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnMouseMove(TMouseMoveEvent Value)
    {
      base.set_OnMouseMove(Value);
    }
    public new event TMouseMoveEvent OnMouseMove
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseMove += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseMove -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TMouseEvent get_OnMouseUp()
    {
      {
        TMouseEvent _r = base.get_OnMouseUp();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnMouseUp(TMouseEvent Value)
    {
      base.set_OnMouseUp(Value);
    }
    public new event TMouseEvent OnMouseUp
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseUp += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseUp -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TStartDockEvent get_OnStartDock()
    {
      {
        TStartDockEvent _r = base.get_OnStartDock();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnStartDock(TStartDockEvent Value)
    {
      base.set_OnStartDock(Value);
    }
    public new event TStartDockEvent OnStartDock
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDock += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new TStartDragEvent get_OnStartDrag()
    {
      {
        TStartDragEvent _r = base.get_OnStartDrag();
        return _r;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    public new void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }
    public new event TStartDragEvent OnStartDrag
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDrag += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }
    }
    /// <summary>
    /// Runs the Buttons unit type's class constructor before TBitBtn is first used, since SetKind
    /// and GetKind read BitBtnModalResults and GetBitBtnGlyph from that type. RunClassConstructor
    /// does nothing if that constructor has already run.
    /// </summary>
    static TBitBtn()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
    }
}
}
