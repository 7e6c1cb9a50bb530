/*
 * Holds a button's glyph bitmap, made of one or more equal-width frames laid side by side, and
 * paints it with a caption onto a canvas. Each button state's frame is cut out on first use and
 * added to an image list taken from a shared glyph cache. The disabled frame is built from
 * monochrome masks. FIndexes keeps each state's image-list index so later draws reuse it. Changing
 * the bitmap or the frame count calls Invalidate, which drops every built frame, returns the list
 * to the cache and raises OnChange. Draw runs CalcButtonLayout first, then DrawButtonGlyph and
 * DrawButtonText with its results.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Buttons
{
  internal partial class TButtonGlyph : System.IDisposable
  {
    /// <summary>
    /// One slot per state from bsUp to bsExclusive, indexed by the state's ordinal, holding that
    /// state's image-list index, or -1 while it is not built.
    /// </summary>
    internal int[] FIndexes;
    /// <summary>
    /// Refreshed from the bitmap on every change; it is the mask colour when the bitmap's
    /// TransparentMode is tmFixed, and it drives the last mask pass for a multi-frame disabled
    /// glyph.
    /// </summary>
    internal TColor FTransparentColor;
    /// <summary>
    /// Bitmap width divided by this value gives each frame's width, so it must stay above zero.
    /// </summary>
    internal TNumGlyphs FNumGlyphs;
    internal TNotifyEvent FOnChange;
    protected internal bool Disposed_;
    /// <summary>
    /// The OnChange hook on the bitmap routes later edits of it through GlyphChanged, so stale
    /// frames are dropped. The glyph cache is static and shared, and is created here by whichever
    /// instance comes first.
    /// </summary>
    public TButtonGlyph()
    {
      FIndexes = new int[(byte)TButtonState.bsExclusive + 1];
      bye = new TBitmap();
      bye.set_OnChange(GlyphChanged);
      FTransparentColor = TColor.clOlive;
      FNumGlyphs = TNumGlyphs.MinValue;
      for (var bySetTemp1 = TButtonState.bsUp; bySetTemp1 <= TButtonState.bsExclusive; ++bySetTemp1)
      {
        FIndexes[(int)bySetTemp1] = -1;
      }
      if (Elrevia.Vcl.Buttons.Unit.GlyphCache == null)
        Elrevia.Vcl.Buttons.Unit.GlyphCache = new TGlyphCache();
    }

    /// <summary>
    /// The shared cache is freed only once Empty reports it holds nothing, so other instances keep
    /// using it. Disposed_ makes a second call do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        bye.Free();
        Invalidate();
        if (Elrevia.Vcl.Buttons.Unit.GlyphCache != null && Elrevia.Vcl.Buttons.Unit.GlyphCache.Empty())
        {
          Elrevia.Vcl.Buttons.Unit.GlyphCache.Free();
          Elrevia.Vcl.Buttons.Unit.GlyphCache = null;
        }
        Disposed_ = true;
      }
    }

    /// <summary>
    /// SetNumGlyphs passes Glyph, which returns bye, so that call also takes this branch.
    /// </summary>
    internal void GlyphChanged(object sender)
    {
      if (object.Equals(sender, bye))
      {
        FTransparentColor = bye.TransparentColor;
        Invalidate();
        if (FOnChange != null)
          FOnChange(this);
      }
    }

    /// <summary>
    /// Invalidate runs before Assign so frames cut from the old bitmap are removed. The frame count
    /// is inferred from the shape: 64x16 gives 4 frames, 48x16 gives 3, 80x16 gives 5 and falls
    /// back to 1, and 50x16 leaves the count unchanged because 50 % 16 is not 0.
    /// </summary>
    internal void SetGlyph(TBitmap value)
    {
      Invalidate();
      bye.Assign(value);
      if (value != null && value.Height > 0)
      {
        FTransparentColor = value.TransparentColor;
        if (value.Width % value.Height == 0)
        {
          int c = value.Width / value.Height;
          if (c > 4)
            c = 1;
          SetNumGlyphs((TNumGlyphs)c);
        }
      }
    }

    internal void SetNumGlyphs(TNumGlyphs value)
    {
      // Zero is refused because the count is used as a divisor. Calling GlyphChanged afterwards
      // refreshes the transparent colour and raises OnChange.
      if (value != FNumGlyphs && (byte)value > 0)
      {
        Invalidate();
        FNumGlyphs = value;
        GlyphChanged(Glyph);
      }
    }

    /// <summary>
    /// Dropping byf after returning it lets the next CreateButtonGlyph fetch a list sized for the
    /// current frame width and height.
    /// </summary>
    internal void Invalidate()
    {
      for (var bySetTemp1 = TButtonState.bsUp; bySetTemp1 <= TButtonState.bsExclusive; ++bySetTemp1)
      {
        if (FIndexes[(int)bySetTemp1] != -1)
          byf.Delete(FIndexes[(int)bySetTemp1]);
        FIndexes[(int)bySetTemp1] = -1;
      }
      if (byf != null) Elrevia.Vcl.Buttons.Unit.GlyphCache.ReturnList(byf);
      byf = null;
    }

    /// <summary>
    /// Returns the image-list index for a state, building the frame on first request. With fewer
    /// than 3 frames, bsDown reuses bsUp's frame. Returns -1 if the bitmap is 0 by 0.
    /// </summary>
    internal int CreateButtonGlyph(TButtonState state)
    {
      if (state == TButtonState.bsDown && (byte)NumGlyphs < 3)
        state = TButtonState.bsUp;
      int num = FIndexes[(int)state];
      if (num == -1 && (bye.Width | bye.Height) != 0)
      {
        int width = bye.Width / (byte)FNumGlyphs;
        int height = bye.Height;
        if (byf == null)
        {
          // Another instance's Dispose may have freed the shared cache, so it is rebuilt here.
          if (Elrevia.Vcl.Buttons.Unit.GlyphCache == null)
            Elrevia.Vcl.Buttons.Unit.GlyphCache = new TGlyphCache();
          byf = Elrevia.Vcl.Buttons.Unit.GlyphCache.GetList(width, height);
        }
        // Scratch bitmap of one frame's size; the finally block frees it whether or not AddMasked
        // succeeds.
        TBitmap tBitmap = new TBitmap();
        try
        {
          tBitmap.Width = width;
          tBitmap.Height = height;
          TRect r = Elrevia.Vcl.Types.Unit.Rect(0, 0, width, height);
          tBitmap.Canvas.Brush.Color = TColor.clBtnFace;
          tBitmap.Palette = Elrevia.Vcl.Graphics.Unit.CopyPalette(bye.Palette);
          TButtonState tButtonState = state;
          // A state whose ordinal is not below the frame count takes frame 0. With a 64-wide
          // bitmap and 4 frames, each frame is 16 wide, and ordinal 2 reads source x from 32 to
          // 48.
          if ((sbyte)tButtonState >= (byte)NumGlyphs)
            tButtonState = TButtonState.bsUp;
          TRect r2 = Elrevia.Vcl.Types.Unit.Rect((sbyte)tButtonState * width, 0, ((sbyte)tButtonState + 1) * width,
            height);
          switch (state)
          {
          case TButtonState.bsUp:
          case TButtonState.bsDown:
          case TButtonState.bsExclusive:
            tBitmap.Canvas.CopyRect(r, bye.Canvas, r2);
            // Only tmFixed uses the stored transparent colour as the mask; any other mode passes
            // clDefault to AddMasked.
            if (bye.TransparentMode == TTransparentMode.tmFixed)
            {
              FIndexes[(int)state] = byf.AddMasked(tBitmap, FTransparentColor);
            }
            else
            {
              FIndexes[(int)state] = byf.AddMasked(tBitmap, TColor.clDefault);
            }
            break;
          case TButtonState.bsDisabled:
          {
            TBitmap source = null;
            TBitmap tBitmap2 = null;
            try
            {
              source = new TBitmap();
              tBitmap2 = new TBitmap();
              tBitmap2.Assign(bye);
              tBitmap2.HandleType = TBitmapHandleType.bmDDB;
              // Multi-frame path: the frame is first copied as is. Then three passes each set
              // tBitmap2's brush colour, copy the frame into the monochrome source, and blit with
              // the same raster code. Each pass paints the canvas brush colour through that mask:
              // highlight, then shadow, then button face.
              if ((byte)NumGlyphs > 1)
              {
                TCanvas canvas = tBitmap.Canvas;
                canvas.CopyRect(r, tBitmap2.Canvas, r2);
                source.Monochrome = true;
                source.Width = width;
                source.Height = height;
                tBitmap2.Canvas.Brush.Color = TColor.clWhite;
                source.Canvas.CopyRect(r, tBitmap2.Canvas, r2);
                canvas.Brush.Color = TColor.clBtnHighlight;
                uint handle = canvas.Handle;
                Elrevia.Vcl.Windows.Unit.SetTextColor(handle, 0u);
                Elrevia.Vcl.Windows.Unit.SetBkColor(handle, 16777215u);
                Elrevia.Vcl.Windows.Unit.BitBlt(handle, 0, 0, width, height, source.Canvas.Handle, 0, 0,
                  14812998u);
                tBitmap2.Canvas.Brush.Color = TColor.clGray;
                source.Canvas.CopyRect(r, tBitmap2.Canvas, r2);
                canvas.Brush.Color = TColor.clBtnShadow;
                handle = canvas.Handle;
                Elrevia.Vcl.Windows.Unit.SetTextColor(handle, 0u);
                Elrevia.Vcl.Windows.Unit.SetBkColor(handle, 16777215u);
                Elrevia.Vcl.Windows.Unit.BitBlt(handle, 0, 0, width, height, source.Canvas.Handle, 0, 0,
                  14812998u);
                // ColorToRGB turns the stored colour, which may be a system colour constant, into
                // a plain RGB value before it is used as a brush.
                tBitmap2.Canvas.Brush.Color = (TColor)Elrevia.Vcl.Graphics.Unit.ColorToRGB(FTransparentColor);
                source.Canvas.CopyRect(r, tBitmap2.Canvas, r2);
                canvas.Brush.Color = TColor.clBtnFace;
                handle = canvas.Handle;
                Elrevia.Vcl.Windows.Unit.SetTextColor(handle, 0u);
                Elrevia.Vcl.Windows.Unit.SetBkColor(handle, 16777215u);
                Elrevia.Vcl.Windows.Unit.BitBlt(handle, 0, 0, width, height, source.Canvas.Handle, 0, 0,
                  14812998u);
              }
              else
              {
                // Single-frame path: the whole bitmap is copied, cut to one frame's width and made
                // monochrome. A bitmap that was already monochrome first gets white font and brush
                // colours and is switched off monochrome.
                source.Assign(bye);
                source.HandleType = TBitmapHandleType.bmDDB;
                source.Canvas.Brush.Color = TColor.clBlack;
                source.Width = width;
                if (source.Monochrome)
                {
                  source.Canvas.Font.Color = TColor.clWhite;
                  source.Monochrome = false;
                  source.Canvas.Brush.Color = TColor.clWhite;
                }
                source.Monochrome = true;
                TCanvas canvas2 = tBitmap.Canvas;
                canvas2.Brush.Color = TColor.clBtnFace;
                canvas2.FillRect(r);
                canvas2.Brush.Color = TColor.clBtnHighlight;
                Elrevia.Vcl.Windows.Unit.SetTextColor(canvas2.Handle, 0u);
                Elrevia.Vcl.Windows.Unit.SetBkColor(canvas2.Handle, 16777215u);
                // The highlight is blitted one pixel right and down, then the shadow at 0,0 on
                // top, giving the offset disabled look.
                Elrevia.Vcl.Windows.Unit.BitBlt(canvas2.Handle, 1, 1, width, height, source.Canvas.Handle, 0, 0,
                  14812998u);
                canvas2.Brush.Color = TColor.clBtnShadow;
                Elrevia.Vcl.Windows.Unit.SetTextColor(canvas2.Handle, 0u);
                Elrevia.Vcl.Windows.Unit.SetBkColor(canvas2.Handle, 16777215u);
                Elrevia.Vcl.Windows.Unit.BitBlt(canvas2.Handle, 0, 0, width, height, source.Canvas.Handle, 0, 0,
                  14812998u);
              }
            }
            finally
            {
              tBitmap2.Free();
              source.Free();
            }
            // The disabled frame is masked with clDefault whatever the bitmap's transparent mode.
            FIndexes[(int)state] = byf.AddMasked(tBitmap, TColor.clDefault);
            break;
          }
          }
        }
        finally
        {
          tBitmap.Free();
        }
        num = FIndexes[(int)state];
        // Dormant is called on the source bitmap after each frame is built.
        bye.Dormant();
      }
      return num;
    }

    /// <summary>
    /// Draws nothing for a missing or empty bitmap. When themes are on, the rectangle is one frame
    /// wide. bsDisabled maps to the disabled push-button element, bsDown and bsExclusive map to
    /// pressed, and every other state maps to normal.
    /// </summary>
    internal void DrawButtonGlyph(TCanvas canvas, [In] TPoint glyphPos, TButtonState state, bool transparent)
    {
      TRect rect = default(TRect);
      if (bye != null && bye.Width != 0 && bye.Height != 0)
      {
        int index = CreateButtonGlyph(state);
        if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
        {
          rect.Left = glyphPos.X;
          rect.Top = glyphPos.Y;
          rect.Right = rect.Left + bye.Width / (byte)FNumGlyphs;
          rect.Bottom = rect.Top + bye.Height;
          TThemedButton themedElement;
          switch (state)
          {
          case TButtonState.bsDisabled:
            themedElement = TThemedButton.tbPushButtonDisabled;
            break;
          case TButtonState.bsDown:
          case TButtonState.bsExclusive:
            themedElement = TThemedButton.tbPushButtonPressed;
            break;
          default:
            themedElement = TThemedButton.tbPushButtonNormal;
            break;
          }
          TThemedElementDetails details = Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(themedElement);
          Elrevia.Vcl.Themes.Unit.ThemeServices().DrawIcon(canvas.Handle, details, rect, byf.Handle, index);
        }
        else if (transparent || state == TButtonState.bsExclusive)
        {
          Elrevia.Vcl.CommCtrl.Unit.ImageList_DrawEx(byf.Handle, index, canvas.Handle, glyphPos.X, glyphPos.Y, 0, 0, (uint)TColor.clNone, (uint)TColor.clNone, 1u);
        }
        else
        {
          Elrevia.Vcl.CommCtrl.Unit.ImageList_DrawEx(byf.Handle, index, canvas.Handle, glyphPos.X, glyphPos.Y, 0, 0, (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(TColor.clBtnFace), (uint)TColor.clNone, 0u);
        }
      }
    }

    /// <summary>
    /// A clear brush keeps the text from erasing what lies behind it. A null caption is measured as
    /// length 0.
    /// </summary>
    internal void DrawButtonText(TCanvas canvas, [In] string caption, TRect textBounds, TButtonState state, int biDiFlags)
    {
      canvas.Brush.Style = TBrushStyle.bsClear;
      if (state == TButtonState.bsDisabled)
      {
        // A disabled caption is drawn twice: in highlight one pixel right and down, then in shadow
        // at the original spot after the offset is undone.
        Elrevia.Vcl.Types.Unit.OffsetRect(ref textBounds, 1, 1);
        canvas.Font.Color = TColor.clBtnHighlight;
        Elrevia.Vcl.Windows.Unit.DrawText(canvas.Handle, caption, caption != null ? caption.Length : 0, ref textBounds, (uint)(5 | biDiFlags));
        Elrevia.Vcl.Types.Unit.OffsetRect(ref textBounds, -1, -1);
        canvas.Font.Color = TColor.clBtnShadow;
        Elrevia.Vcl.Windows.Unit.DrawText(canvas.Handle, caption, caption != null ? caption.Length : 0, ref textBounds, (uint)(5 | biDiFlags));
      }
      else
      {
        Elrevia.Vcl.Windows.Unit.DrawText(canvas.Handle, caption, caption != null ? caption.Length : 0, ref textBounds, (uint)(5 | biDiFlags));
      }
    }

    /// <summary>
    /// Bit 2 of biDiFlags mirrors glyph-left and glyph-right layouts. tPoint is the client size,
    /// tPoint2 one frame's size, and tPoint3 the caption size.
    /// </summary>
    internal void CalcButtonLayout(TCanvas canvas, [In] TRect client, [In] TPoint offset, [In] string caption, TButtonLayout layout, int margin, int spacing, ref TPoint glyphPos,
      ref TRect textBounds, int biDiFlags)
    {
      if ((biDiFlags & 2) == 2)
        if (layout == TButtonLayout.blGlyphLeft)
          layout = TButtonLayout.blGlyphRight;
        else if (layout == TButtonLayout.blGlyphRight)
          layout = TButtonLayout.blGlyphLeft;
      TPoint result = new TPoint();
      TPoint tPoint = Elrevia.Vcl.Types.Unit.Point(client.Right - client.Left, client.Bottom - client.Top);
      TPoint tPoint2;
      if (bye != null)
        tPoint2 = Elrevia.Vcl.Types.Unit.Point(bye.Width / (byte)FNumGlyphs, bye.Height);
      else
        tPoint2 = Elrevia.Vcl.Types.Unit.Point(0, 0);
      TPoint tPoint3;
      if ((caption != null ? caption.Length : 0) > 0)
      {
        textBounds = Elrevia.Vcl.Types.Unit.Rect(0, 0, client.Right - client.Left, 0);
        // textBounds starts as the client width with zero height. This call with 1024 is used for
        // the size it leaves in textBounds, which becomes tPoint3.
        Elrevia.Vcl.Windows.Unit.DrawText(canvas.Handle, caption, caption != null ? caption.Length : 0, ref textBounds, (uint)(1024 | biDiFlags));
        tPoint3 = Elrevia.Vcl.Types.Unit.Point(textBounds.Right - textBounds.Left, textBounds.Bottom - textBounds.Top);
      }
      else
      {
        textBounds = Elrevia.Vcl.Types.Unit.EmptyRect;
        tPoint3 = Elrevia.Vcl.Types.Unit.Point(0, 0);
      }
      // Layouts with ordinal below 2 are placed along X by the switch below, so here they are
      // centred on Y. For example, client height 25 and glyph height 16 give (25-16+1)/2 = 5.
      if ((int)layout < 2)
      {
        glyphPos.Y = (tPoint.Y - tPoint2.Y + 1) / 2;
        result.Y = (tPoint.Y - tPoint3.Y + 1) / 2;
      }
      else
      {
        glyphPos.X = (tPoint.X - tPoint2.X + 1) / 2;
        result.X = (tPoint.X - tPoint3.X + 1) / 2;
      }
      // With no text or no glyph there is nothing to separate, so the gap is dropped.
      if (tPoint3.X == 0 || tPoint2.X == 0)
        spacing = 0;
      // Example with width 100, glyph 16 and text 44. Margin -1 with negative spacing splits the
      // 40 spare pixels into thirds, so margin and spacing are both 13. With spacing 4, the group
      // is centred: (100-64+1)/2 = 18.
      if (margin == -1)
        if (spacing < 0)
        {
          TPoint tPoint4 = Elrevia.Vcl.Types.Unit.Point(tPoint2.X + tPoint3.X, tPoint2.Y + tPoint3.Y);
          if ((int)layout < 2)
            margin = (tPoint.X - tPoint4.X) / 3;
          else
            margin = (tPoint.Y - tPoint4.Y) / 3;
          spacing = margin;
        }
        else
        {
          TPoint tPoint4 = Elrevia.Vcl.Types.Unit.Point(tPoint2.X + spacing + tPoint3.X, tPoint2.Y + spacing + tPoint3.Y);
          if ((int)layout < 2)
            margin = (tPoint.X - tPoint4.X + 1) / 2;
          else
            margin = (tPoint.Y - tPoint4.Y + 1) / 2;
        }
      else if (spacing < 0)
      {
        TPoint tPoint4 = Elrevia.Vcl.Types.Unit.Point(tPoint.X - (margin + tPoint2.X), tPoint.Y - (margin + tPoint2.Y));
        if ((int)layout < 2)
          spacing = (tPoint4.X - tPoint3.X) / 2;
        else
          spacing = (tPoint4.Y - tPoint3.Y) / 2;
      }
      // The glyph sits margin from its side and the text sits spacing beyond it. With glyph-right,
      // width 100, margin 5 and spacing 17, the glyph X is 79 and the text X is 79-17-44 = 18.
      switch (layout)
      {
      case TButtonLayout.blGlyphLeft:
        glyphPos.X = margin;
        result.X = glyphPos.X + tPoint2.X + spacing;
        break;
      case TButtonLayout.blGlyphRight:
        glyphPos.X = tPoint.X - margin - tPoint2.X;
        result.X = glyphPos.X - spacing - tPoint3.X;
        break;
      case TButtonLayout.blGlyphTop:
        glyphPos.Y = margin;
        result.Y = glyphPos.Y + tPoint2.Y + spacing;
        break;
      case TButtonLayout.blGlyphBottom:
        glyphPos.Y = tPoint.Y - margin - tPoint2.Y;
        result.Y = glyphPos.Y - spacing - tPoint3.Y;
        break;
      }
      // Positions so far are relative to the client; this shifts the glyph by the client origin
      // plus offset.
      glyphPos.X = glyphPos.X + (client.Left + offset.X);
      glyphPos.Y = glyphPos.Y + (client.Top + offset.Y);
      // With themes on, the text rectangle ignores offset; without themes it moves with the glyph.
      if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
        Elrevia.Vcl.Types.Unit.OffsetRect(ref textBounds, result.X + client.Left, result.Y + client.Top);
      else
        Elrevia.Vcl.Types.Unit.OffsetRect(ref textBounds, result.X + client.Left + offset.X, result.Y + client.Top + offset.Y);
    }

    /// <summary>
    /// The layout step must run first, since it fills the glyph position and text rectangle both
    /// draw calls use. The returned rectangle is where the caption was drawn.
    /// </summary>
    public TRect Draw(TCanvas Canvas, [In] TRect Client, [In] TPoint Offset, [In] string Caption,
      TButtonLayout Layout, int Margin, int Spacing, TButtonState State, bool Transparent, int BiDiFlags)
    {
      TPoint result = default(TPoint);
      TRect result2 = default(TRect);
      CalcButtonLayout(Canvas, Client, Offset, Caption, Layout, Margin, Spacing, ref result, ref result2, BiDiFlags);
      DrawButtonGlyph(Canvas, result, State, Transparent);
      DrawButtonText(Canvas, Caption, result2, State, BiDiFlags);
      return result2;
    }

    [Browsable(false)]
    public TBitmap Glyph
    {
      get => bye;
      // Assigning goes through SetGlyph, so frame count and cached frames follow the new bitmap.
      set => SetGlyph(value);
    }

    [Browsable(false)]
    public TNumGlyphs NumGlyphs
    {
      get => FNumGlyphs;
      set => SetNumGlyphs(value);
    }

    /// <summary>
    /// These accessors and the event's add and remove lock on the instance, so reads and writes of
    /// the handler do not interleave.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() => FOnChange;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) => FOnChange = Value;

    /// <summary>
    /// One handler is kept: add replaces any earlier one, and remove clears it only if the same
    /// delegate is passed.
    /// </summary>
    [Browsable(false)]
    public event TNotifyEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnChange() == value)
        {
          set_OnChange(null);
        }
      }
    }

    // wrappers for tobject methods that are not defined on system.object
    public void Free() => TObjectHelper.Free(this);
    [return: TAliasType(typeof(TClass))]
    public ClassReference ClassType() => TObjectHelper.ClassType(this);
    /// <summary>
    /// The static forwarders take Self explicitly and hand it to TObjectHelper.
    /// </summary>
    public static string ClassName(sg Self) => TObjectHelper.ClassName(Self);
    public static bool ClassNameIs(sg Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
    [return: TAliasType(typeof(TClass))]
    public static ClassReference ClassParent(sg Self) => TObjectHelper.ClassParent(Self);
    public static Type ClassInfo(sg Self) => TObjectHelper.ClassInfo(Self);
    public static bool InheritsFrom(sg Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
    public static System.Reflection.MemberInfo MethodAddress(sg Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
    public static string MethodName(sg Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

    /// <summary>
    /// Running the Buttons unit's class constructor here makes its static state, including
    /// GlyphCache, initialise before this type is first used.
    /// </summary>
    static TButtonGlyph() => RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
  }
}
