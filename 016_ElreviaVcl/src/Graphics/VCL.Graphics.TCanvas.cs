/*
 * Wraps a GDI device context for drawing, with font, pen and brush objects selected into it only
 * when needed. Drawing methods follow one order: Changing fires OnChanging, RequiredState builds
 * whatever state bits in wc are missing, the Windows call runs on wb, and Changed fires OnChange.
 * RequiredState reaches CreateHandle, CreateFont, CreatePen and CreateBrush. DeselectHandles
 * clears the font, pen and brush bits so that the next drawing call selects them again. Lock,
 * TryLock and Unlock use the instance's monitor, which the synchronized event accessors also take.
 */
namespace Elrevia.Vcl.Graphics {
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Consts;
using Elrevia.Delphi;
public partial class TCanvas : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.Classes.IPersistentHelper {
    /// <summary>
    /// Runs from RequiredState when the brush bit is missing. A solid brush sets the background
    /// colour to the brush colour. Any other style sets it to the bitwise complement of that
    /// colour: an RGB value of 0x000000FF becomes 0xFFFFFF00. Each case also sets its own
    /// background mode.
    /// </summary>
    internal void CreateBrush() {
        Windows.Unit.UnrealizeObject(Brush.Handle);
        Windows.Unit.SelectObject(wb, Brush.Handle);
        if (Brush.Style == TBrushStyle.bsSolid) {
            Windows.Unit.SetBkColor(wb, (uint)Unit.ColorToRGB(Brush.Color));
            Windows.Unit.SetBkMode(wb, 2);
        }
        else {
            Windows.Unit.SetBkColor(wb, (uint)~ Unit.ColorToRGB(Brush.Color));
            Windows.Unit.SetBkMode(wb, 1);
        }
    }
    
    /// <summary>
    /// Selects the font and sets the text colour from Font.Color. The background colour is left to
    /// CreateBrush.
    /// </summary>
    internal void CreateFont() {
        Windows.Unit.SelectObject(wb, Font.GetHandle());
        Windows.Unit.SetTextColor(wb, (uint)Unit.ColorToRGB(Font.Color));
    }
    
    internal void CreatePen() {
        Windows.Unit.SelectObject(wb, Pen.GetHandle());
        // The pen mode is translated through the Unit.DecodeTable4 table and set as the context's mix mode.
        Windows.Unit.SetROP2(wb, (int)Unit.DecodeTable4[(int)(byte)Pen.Mode]);
    }
    
    /// <summary>
    /// Runs only when there is a handle and at least one of the font, pen or brush bits is set. It
    /// selects the stock pen, brush and font (Unit.StockBlackPen, StockNullBrush, GSystemFont) back into the context and clears those three bits.
    /// The next RequiredState therefore selects the current font, pen and brush again.
    /// </summary>
    internal void DeselectHandles() {
        // The test is true when wc holds at least one of the three bits. If wc holds only the
        // handle bit, masking changes nothing, the two sides are equal and the stock objects are
        // not selected.
        if ((wb != (uint)0) && ((byte)wc != ((byte)wc & ~ ((byte)(TCanvasState.csFontValid) | (byte)(TCanvasState.csPenValid) | (byte)(TCanvasState.csBrushValid)))))
        {
            Windows.Unit.SelectObject(wb, Unit.StockBlackPen);
            Windows.Unit.SelectObject(wb, Unit.StockNullBrush);
            Windows.Unit.SelectObject(wb, Unit.GSystemFont);
            wc = (TCanvasState)((byte) ((byte)wc & ~ ((byte)(TCanvasState.csFontValid) | (byte)(TCanvasState.csPenValid) | (byte)(TCanvasState.csBrushValid))));
        }
    }
    
    /// <summary>
    /// Right-to-left is reported only when bit 128 of TextFlags is set and the window origin's X is
    /// non-zero. Reading Handle here runs GetHandle, so this check also fires OnChanging and
    /// selects font, pen and brush.
    /// </summary>
    internal TCanvasOrientation GetCanvasOrientation() {
        TCanvasOrientation i = TCanvasOrientation.coLeftToRight;
        if ((wk & 128) != 0)
        {
            TPoint j;
            Windows.Unit.GetWindowOrgEx(Handle, out j);
            if (j.X != 0)
                i = TCanvasOrientation.coRightToLeft;
        }
        return i;
    }
    
    /// <summary>
    /// Needs only the handle, so the font, pen and brush are not selected just to read the clip
    /// box.
    /// </summary>
    internal TRect GetClipRect() {
        RequiredState(TCanvasState.csHandleValid);
        TRect i;
        Windows.Unit.GetClipBox(wb, out i);
        return i;
    }
    
    [return: HDC]
    internal uint GetHandle() {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        return wb;
    }
    
    internal TPoint GetPenPos() {
        RequiredState(TCanvasState.csHandleValid);
        TPoint i;
        Windows.Unit.GetCurrentPositionEx(wb, out i);
        return i;
    }
    
    internal TColor GetPixel(int i, int j) {
        RequiredState(TCanvasState.csHandleValid);
        // The raw value from GetPixel is cast to TColor without any conversion.
        return (TColor)((int)Windows.Unit.GetPixel(wb, i, j));
    }
    
    /// <summary>
    /// The Brush, Font and Pen setters keep the canvas's own object and copy the given one into it
    /// with Assign. The object passed in stays separate from the canvas.
    /// </summary>
    internal void SetBrush(TBrush i) => wf.Assign(i);
    
    internal void SetFont(TFont i) => wd.Assign(i);
    
    internal void SetPen(TPen i) => we.Assign(i);
    
    /// <summary>
    /// Goes through MoveTo, so setting PenPos fires neither OnChanging nor OnChange.
    /// </summary>
    internal void SetPenPos(TPoint i) => MoveTo(i.X, i.Y);
    
    /// <summary>
    /// Requires the pen bit as well as the handle. The colour is converted with ColorToRGB before
    /// the call.
    /// </summary>
    internal void SetPixel(int i, int j, TColor k) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid);
        Windows.Unit.SetPixel(wb, i, j, (uint)Unit.ColorToRGB(k));
        Changed();
    }
    
    /// <summary>
    /// Font, pen and brush each get a change handler and this canvas as their OwnerLock. Copy mode
    /// starts at the same value as the CopyMode DefaultValue. No state bits are set, and the canvas
    /// is added to Unit.CanvasList.
    /// </summary>
    public TCanvas() {
        // Helper setup runs before the font, pen and brush exist and before the canvas joins
        // CanvasList.
        TPersistentHelper.Create(this);
        wd = new TFont();
        wd.OnChange += b;
        wd.OwnerLock = this;
        we = new TPen();
        we.OnChange += c;
        we.OwnerLock = this;
        wf = new TBrush();
        wf.OnChange += a;
        wf.OwnerLock = this;
        wh = 13369376;
        wc = (TCanvasState)0;
        Unit.CanvasList.Add(this);
    }
    
    /// <summary>
    /// Runs once. It removes the canvas from Unit.CanvasList and sets the handle to zero through a(0).
    /// Later calls do nothing.
    /// </summary>
    public virtual void Dispose() {
        // Disposed_ is set last. If a(0) throws, a later Dispose call tries again.
        if (!Disposed_) {
            Unit.CanvasList.Remove(this);
            a(0);
            Disposed_ = true;
        }
    }
    
    /// <summary>
    /// Same order as Chord, Ellipse, Pie, Rectangle, RoundRect, LineTo and the poly methods. If
    /// RequiredState throws, OnChanging has already fired but OnChange never does. The GDI return
    /// value is ignored, so OnChange fires even when the call fails.
    /// </summary>
    public void Arc(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.Arc(wb, X1, Y1, X2, Y2, X3, Y3, X4, Y4);
        Changed();
    }
    
    /// <summary>
    /// A null Bitmap does nothing and fires no events. Otherwise this canvas is locked first and
    /// the bitmap's canvas second, and they are released in reverse order by the nested finally
    /// blocks.
    /// </summary>
    public void BrushCopy([In] TRect Dest, TBitmap Bitmap, [In] TRect Source, TColor Color) {
        if (Bitmap != null) {
            Lock();
            try {
                Changing();
                RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
                Bitmap.Canvas.Lock();
                try {
                    TBitmap i;
                    uint j, k;
                    int l, m;
                    int n = Dest.Right - Dest.Left;
                    int o = Dest.Bottom - Dest.Top;
                    l = Source.Right - Source.Left;
                    m = Source.Bottom - Source.Top;
                    // When Color is already the bitmap's transparent colour, its existing mask is
                    // selected into a new memory DC. Otherwise a temporary copy is masked on Color
                    // and its canvas handle serves as the mask DC.
                    if (Bitmap.TransparentColor == Color) {
                        i = null;
                        k = Bitmap.MaskHandle;
                        j = Windows.Unit.CreateCompatibleDC(0);
                        // k is reused: it now holds the object SelectObject displaced, which the
                        // finally block selects back before deleting the DC.
                        k = Windows.Unit.SelectObject(j, k);
                    }
                    else {
                        i = new TBitmap();
                        i.Assign(Bitmap);
                        i.Mask(Color);
                        i.Canvas.RequiredState(TCanvasState.csHandleValid);
                        j = i.Canvas.wb;
                        k = (uint)0;
                    }
                    try {
                        Bitmap.Canvas.RequiredState(TCanvasState.csHandleValid);
                        // A clear brush uses TransparentStretchBlt with the mask DC j. Any other
                        // brush blits the bitmap, then blits the mask with another raster code
                        // while text and background colours are set temporarily. Both colours are
                        // restored from q and p afterwards.
                        if (Brush.Style == TBrushStyle.bsClear)
                            Unit.TransparentStretchBlt(wb, Dest.Left, Dest.Top, n, o, Bitmap.Canvas.wb, Source.Left, Source.Top, l, m, j, Source.Left, Source.Top);
                        else {
                            Windows.Unit.StretchBlt(wb, Dest.Left, Dest.Top, n, o, Bitmap.Canvas.wb, Source.Left, Source.Top, l, m, 13369376u);
                            uint p;
                            uint q = Windows.Unit.SetTextColor(wb, 0u);
                            p = Windows.Unit.SetBkColor(wb, 16777215u);
                            Windows.Unit.StretchBlt(wb, Dest.Left, Dest.Top, n, o, j, Source.Left, Source.Top, l, m, 14812998u);
                            Windows.Unit.SetTextColor(wb, q);
                            Windows.Unit.SetBkColor(wb, p);
                        }
                    }
                    finally {
                        // Whichever mask source was made is released: the temporary bitmap is
                        // freed, or the DC gets its old object back and is deleted.
                        if (i != null)
                            i.Free();
                        else {
                            if (k != (uint)0)
                                Windows.Unit.SelectObject(j, k);
                            Windows.Unit.DeleteDC(j);
                        }
                    }
                }
                finally {
                    Bitmap.Canvas.Unlock();
                }
                // Reached only if both copies succeed. An exception skips OnChange, but Unlock
                // still runs.
                Changed();
            }
            finally {
                Unlock();
            }
        }
    }
    
    public void Chord(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.Chord(wb, X1, Y1, X2, Y2, X3, Y3, X4, Y4);
        Changed();
    }
    
    /// <summary>
    /// Sizes come from Right minus Left and Bottom minus Top, so differing rectangles scale. Dest
    /// (0,0,100,50) with Source (0,0,50,25) doubles both axes. CopyMode is the raster code. A null
    /// Canvas throws after OnChanging has fired.
    /// </summary>
    public void CopyRect([In] TRect Dest, TCanvas Canvas, [In] TRect Source) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
        Canvas.RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
        Windows.Unit.StretchBlt(wb, Dest.Left, Dest.Top, Dest.Right - Dest.Left, Dest.Bottom - Dest.Top, Canvas.wb, Source.Left, Source.Top, Source.Right - Source.Left, Source.Bottom - Source.Top, (uint)CopyMode);
        Changed();
    }
    
    /// <summary>
    /// A null or Empty graphic skips everything, including both events. The target is the graphic's
    /// own size at X,Y: X=10, Y=20 with a 32×16 graphic gives (10,20,42,36).
    /// </summary>
    public void Draw(int X, int Y, TGraphic Graphic) {
        if ((Graphic != null) && !Graphic.Empty) {
            Changing();
            RequiredState(TCanvasState.csHandleValid);
            // Only the handle is required. The brush and font colours are set straight as
            // background and text colours without selecting the objects.
            Windows.Unit.SetBkColor(wb, (uint)Unit.ColorToRGB(wf.Color));
            Windows.Unit.SetTextColor(wb, (uint)Unit.ColorToRGB(wd.Color));
            Graphic.Draw(this, Types.Unit.Rect(X, Y, X + Graphic.Width, Y + Graphic.Height));
            Changed();
        }
    }
    
    public void DrawFocusRect([In] TRect Rect) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
        Windows.Unit.DrawFocusRect(wb, ref Rect);
        Changed();
    }
    
    public void Ellipse(int X1, int Y1, int X2, int Y2) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.Ellipse(wb, X1, Y1, X2, Y2);
        Changed();
    }
    
    public void Ellipse([In] TRect Rect) => Ellipse(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
    
    /// <summary>
    /// The brush handle is passed to FillRect directly. RequiredState also selects the brush and
    /// sets the background colour.
    /// </summary>
    public void FillRect([In] TRect Rect) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
        Windows.Unit.FillRect(wb, ref Rect, Brush.GetHandle());
        Changed();
    }
    
    public void FloodFill(int X, int Y, TColor Color, TFillStyle FillStyle) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
        // Color goes through as its raw value, without ColorToRGB. The fill style is translated
        // through Unit.DecodeTable2.
        Windows.Unit.ExtFloodFill(wb, X, Y, (uint)(int)Color, (uint)Unit.DecodeTable2[(int)(byte)FillStyle]);
        Changed();
    }
    
    public void FrameRect([In] TRect Rect) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csBrushValid);
        Windows.Unit.FrameRect(wb, ref Rect, Brush.GetHandle());
        Changed();
    }
    
    /// <summary>
    /// Reads wb without calling CreateHandle or firing events, unlike the Handle getter.
    /// </summary>
    public bool HandleAllocated() => wb != (uint)0;
    
    public void LineTo(int X, int Y) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.LineTo(wb, X, Y);
        Changed();
    }
    
    /// <summary>
    /// Monitor.Enter is re-entrant on one thread. Each Lock needs a matching Unlock on the same
    /// thread, or Monitor.Exit throws SynchronizationLockException.
    /// </summary>
    public void Lock() => Monitor.Enter(this);
    
    /// <summary>
    /// Moves the current position without firing OnChanging or OnChange. Only the handle is
    /// required.
    /// </summary>
    public void MoveTo(int X, int Y) {
        RequiredState(TCanvasState.csHandleValid);
        Windows.Unit.MoveToEx(wb, X, Y, System.IntPtr.Zero);
    }
    
    public void Pie(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.Pie(wb, X1, Y1, X2, Y2, X3, Y3, X4, Y4);
        Changed();
    }
    
    public void Polygon([In] params TPoint[] Points) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        // The count works out to Points.Length, so three points give 3. A null array gives 0.
        Windows.Unit.Polygon(wb, Points, ((Points != null ? Points.Length : 0) - 1) + 1);
        Changed();
    }
    
    public void Polyline([In] params TPoint[] Points) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.Polyline(wb, Points, ((Points != null ? Points.Length : 0) - 1) + 1);
        Changed();
    }
    
    public void PolyBezier([In] params TPoint[] Points) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        // Same count as Polygon, cast to uint for the Bezier calls.
        Windows.Unit.PolyBezier(wb, Points, (uint)(((Points != null ? Points.Length : 0) - 1) + 1));
        Changed();
    }
    
    public void PolyBezierTo([In] params TPoint[] Points) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.PolyBezierTo(wb, Points, (uint)(((Points != null ? Points.Length : 0) - 1) + 1));
        Changed();
    }
    
    public void Rectangle(int X1, int Y1, int X2, int Y2) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.Rectangle(wb, X1, Y1, X2, Y2);
        Changed();
    }
    
    public void Rectangle([In] TRect Rect) => Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
    
    /// <summary>
    /// Only deselects font, pen and brush. The handle bit stays set.
    /// </summary>
    public void Refresh() => DeselectHandles();
    
    public void RoundRect(int X1, int Y1, int X2, int Y2, int X3, int Y3) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
        Windows.Unit.RoundRect(wb, X1, Y1, X2, Y2, X3, Y3);
        Changed();
    }
    
    /// <summary>
    /// Unlike Draw, an Empty graphic is not skipped and no colours are set. All four state bits are
    /// required before the graphic draws into Rect.
    /// </summary>
    public void StretchDraw([In] TRect Rect, TGraphic Graphic) {
        if (Graphic != null) {
            Changing();
            RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            Graphic.Draw(this, Rect);
            Changed();
        }
    }
    
    /// <summary>
    /// Fires no events. A null Text passes a length of 0. Copying the string leaves the length
    /// equal to Text.Length.
    /// </summary>
    public TSize TextExtent([In] string Text) {
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid);
        TSize i = TSize.Empty();
        Windows.Unit.GetTextExtentPoint32(wb, Text, (Text != null ? System.String.Copy(Text).Length : 0), out i);
        return i;
    }
    
    public int TextHeight([In] string Text) => TextExtent(Text).Height;
    
    /// <summary>
    /// TextFlags goes to ExtTextOut as its options. If bit 128 is set, reading CanvasOrientation
    /// fires OnChanging a second time.
    /// </summary>
    public void TextOut(int X, int Y, [In] string Text) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
        if (CanvasOrientation == TCanvasOrientation.coRightToLeft)
            X = X + TextWidth(Text) + 1;
        Windows.Unit.ExtTextOut(wb, X, Y, (uint)wk, System.IntPtr.Zero, Text, (Text != null ? System.String.Copy(Text).Length : 0), null);
        // The pen ends at the adjusted X plus the text width, 181 in the example above. TextExtent
        // is measured again here.
        MoveTo(X + TextWidth(Text), Y);
        Changed();
    }
    
    /// <summary>
    /// Each TTextFormat bit from tfBottom up to ordinal 17 is translated through Unit.DecodeTable3 and
    /// combined into the DrawTextEx format. Bits at 32 or above are skipped.
    /// </summary>
    public void TextRect(ref TRect Rect, ref string Text, [DefaultParameterValue((TTextFormat)0)] TTextFormat TextFormat) {
        TTextFormats i;
        int j = 0;
        i = TTextFormats.tfBottom;
        // Example: if only the bits for ordinals 0 and 2 are set in TextFormat, j becomes
        // DecodeTable3[0] | DecodeTable3[2].
        do {
            if (((byte)i < 32 ? (int)TextFormat & 1 << (byte)i : 0) != 0)
                j = j | Unit.DecodeTable3[(int)(byte)i];
            i = (TTextFormats)((byte)((byte)i + 1));
        } while ((byte)i != 18);
        // This overload calls neither Changing nor RequiredState itself. Reading Handle does both,
        // and OnChange is never fired. Rect is passed by reference, so DrawTextEx can change it.
        if ((TextFormat & TTextFormat.tfModifyString) != 0) {
            string p = Text;
            // Capacity is the text length plus four, leaving room for characters DrawTextEx may
            // add when it alters the string. The result is copied back into Text.
            System.Text.StringBuilder k = new System.Text.StringBuilder(p, ((Text != null ? System.String.Copy(Text).Length : 0) + 4));
            uint r = (uint)Handle;
            System.Text.StringBuilder s = k;
            string m = Text;
            Windows.Unit.DrawTextEx(r, s, (m != null ? System.String.Copy(m).Length : 0), ref Rect, (uint)j, System.IntPtr.Zero);
            Text = k.ToString();
        }
        else {
            uint u = (uint)Handle;
            string v = Text;
            string n = Text;
            Windows.Unit.DrawTextEx(u, v, (n != null ? System.String.Copy(n).Length : 0), ref Rect, (uint)j, System.IntPtr.Zero);
        }
    }
    
    public void TextRect(TRect Rect, int X, int Y, [In] string Text) {
        Changing();
        RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csBrushValid);
        // TextFlags is always combined with 4, and 2 is added unless the brush is clear, before
        // the options reach ExtTextOut.
        int i = 4 | wk;
        if (Brush.Style != TBrushStyle.bsClear)
            i = i | 2;
        // Bit 128 is tested before CanvasOrientation, so the orientation check and its extra
        // OnChanging run only when that bit is set. Unlike TextOut, the pen position is not moved.
        if ((wk & 128) != 0 && CanvasOrientation == TCanvasOrientation.coRightToLeft)
            X = X + TextWidth(Text) + 1;
        Windows.Unit.ExtTextOut(wb, X, Y, (uint)i, ref Rect, Text, (Text != null ? System.String.Copy(Text).Length : 0), null);
        Changed();
    }
    
    public int TextWidth([In] string Text) => TextExtent(Text).Width;
    
    /// <summary>
    /// Returns false at once if another thread holds the monitor. When it returns true, the caller
    /// must call Unlock.
    /// </summary>
    public bool TryLock() => Monitor.TryEnter(this);
    
    public void Unlock() => Monitor.Exit(this);
    
    [Browsable(false)]
    public TRect ClipRect { get { return GetClipRect(); } }
    
    [Browsable(false)]
    public uint Handle {
        [return: HDC]
        get {
            // Goes through GetHandle, so every read fires OnChanging and makes sure font, pen and
            // brush are selected.
            return GetHandle();
        }
        [param: HDC]
        set {
            a(value);
        }
    }
    
    [Browsable(false)]
    public TCanvasOrientation CanvasOrientation { get { return GetCanvasOrientation(); } }
    
    [Browsable(false)]
    public TPoint PenPos {
        get {
            return GetPenPos();
        }
        set {
            SetPenPos(value);
        }
    }
    
    [Browsable(false)]
    [IndexerName("Pixels")]
    public TColor this[int X, int Y] {
        get {
            return GetPixel(X, Y);
        }
        set {
            SetPixel(X, Y, value);
        }
    }
    
    [Browsable(false)]
    public int TextFlags {
        get {
            // TextOut passes this value as the ExtTextOut options and TextRect ORs it into them.
            // Bit 128 also controls CanvasOrientation.
            return wk;
        }
        set {
            wk = value;
        }
    }
    
    /// <summary>
    /// Synchronized instance methods lock on this object, the same monitor that Lock and TryLock
    /// use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() => wi;
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) => wi = Value;
    
    [Browsable(false)]
    public event TNotifyEvent OnChange {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            set_OnChange(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            if (get_OnChange() == value)
                set_OnChange(null);
        }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChanging() => wj;
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChanging(TNotifyEvent Value) => wj = Value;
    
    [Browsable(false)]
    public event TNotifyEvent OnChanging {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            set_OnChanging(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            if (get_OnChanging() == value)
                set_OnChanging(null);
        }
    }
    
    [Browsable(true)]
    public TBrush Brush {
        get {
            return wf;
        }
        set {
            SetBrush(value);
        }
    }
    
    [Browsable(true)]
    [DefaultValue(13369376)]
    public int CopyMode {
        get {
            return wh;
        }
        set {
            wh = value;
        }
    }
    
    [Browsable(true)]
    public TFont Font {
        get {
            return wd;
        }
        set {
            SetFont(value);
        }
    }
    
    [Browsable(true)]
    public TPen Pen {
        get {
            return we;
        }
        set {
            SetPen(value);
        }
    }
    
    /// <summary>
    /// These persistence members forward to TPersistentHelper with this canvas. The explicit
    /// interface members route to the virtual ones so overrides apply.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);
    
    void IPersistentHelper.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);
    
    protected internal virtual void DefineProperties(TFiler Filer) => TPersistentHelper.DefineProperties(this, Filer);
    
    void IPersistentHelper.DefineProperties(TFiler Filer) => DefineProperties(Filer);
    
    protected internal virtual void Changed() {
        // Fires the handler stored through set_OnChange, if any. Drawing methods call it after
        // their GDI call.
        if (wi != null)
            wi(this);
    }
    
    protected internal virtual void Changing() {
        if (wj != null)
            wj(this);
    }
    
    /// <summary>
    /// Makes no handle in this class. A canvas whose handle was never set fails in RequiredState on
    /// its first drawing call.
    /// </summary>
    protected internal virtual void CreateHandle() { }
    
    protected internal void RequiredState(TCanvasState ReqState) {
        // Only the missing bits are built. If wc holds handle and font and handle, pen and brush
        // are requested, i is pen plus brush.
        TCanvasState i = (TCanvasState)((byte)ReqState & ~ (byte)wc);
        if (i != 0) {
            // The handle is made first so that font, pen and brush are selected into a valid
            // context. If it is still zero, EInvalidOperation is thrown and no bits are added.
            if ((i & TCanvasState.csHandleValid) != 0) {
                CreateHandle();
                if (wb == (uint)0)
                    throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SNoCanvasHandle"));
            }
            if ((i & TCanvasState.csFontValid) != 0)
                CreateFont();
            if ((i & TCanvasState.csPenValid) != 0)
                CreatePen();
            if ((i & TCanvasState.csBrushValid) != 0)
                CreateBrush();
            // Bits are added only after every create step succeeds. In the example above, wc ends
            // with all four bits.
            wc = (TCanvasState)((byte)(wc | i));
        }
    }
    
    public virtual void Assign(MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);
    
    public virtual string GetNamePath() => TPersistentHelper.GetNamePath(this);
    
    protected internal virtual MarshalByRefObject GetOwner() => TPersistentHelper.GetOwner(this);
    
    MarshalByRefObject IPersistentHelper.GetOwner() => GetOwner();
    
    public virtual IDesignerNotify GetRootDesigner() => TPersistentHelper.GetRootDesigner(this);
    
    /// <summary>
    /// Object members forward to TObjectHelper. The static ones take the class reference Self
    /// instead of an instance.
    /// </summary>
    public void Free() => TObjectHelper.Free(this);
    
    [return: TAliasType(typeof(TClass))]
    public ClassReference ClassType() => TObjectHelper.ClassType(this);
    
    public static string ClassName(eq Self) => TObjectHelper.ClassName(Self);
    public static bool ClassNameIs(eq Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
    
    [return: TAliasType(typeof(TClass))]
    public static ClassReference ClassParent(eq Self) => TObjectHelper.ClassParent(Self);
    
    public static System.Type ClassInfo(eq Self) => TObjectHelper.ClassInfo(Self);
    public static bool InheritsFrom(eq Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
    public static MemberInfo MethodAddress(eq Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
    public static string MethodName(eq Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
    /// <summary>
    /// Makes sure the Graphics unit's static initialization has run before any canvas is used,
    /// since the constructor relies on Unit.CanvasList.
    /// </summary>
    static TCanvas() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
    }
    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class eq : ClassReference {
        /// <summary>
        /// Creates the shared instance in cjq, then forces TCanvas's static constructor and the
        /// Graphics unit setup it triggers.
        /// </summary>
        static eq() {
            cjq = new eq();
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.TCanvas).TypeHandle);
        }
        
        public eq() {
            // Instances of eq refer to the TCanvas type through its type handle.
            FInstanceTypeHandle = typeof(TCanvas).TypeHandle;
        }
        
        /// <summary>
        /// Builds a new TCanvas through its public constructor, which adds it to CanvasList.
        /// </summary>
        public virtual object __n44d8890f883820620ec58307() => new TCanvas();
    }
}
}
