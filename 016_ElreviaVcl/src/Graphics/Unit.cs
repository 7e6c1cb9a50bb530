/*
 * Shared graphics support: color, charset and raster-operation constants, two-way name maps for
 * colors and charsets, and static helpers for palettes, DIB color tables, transparent blits and
 * bitmap canvases. The static constructor runs InitGraphics on first use of Unit. InitGraphics
 * reads the screen's vertical DPI, builds a standard halftone palette from StandardColors, fetches
 * stock GDI objects, derives the default font and creates the shared resource managers and canvas
 * lists. Palette helpers convert between the blue-first order of DIB color tables and the
 * red-first order of palette entries with RGBFromBGR. Finalization frees the shared objects.
 */
namespace Elrevia.Vcl.Graphics {

using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Registry;

  using Elrevia.Delphi;
  public partial class Unit {
    public const byte clSystemColor = 0;

    /// <summary>
    /// System colors are negative: the top byte is set and the low byte holds the index that
    /// ColorToRGB passes to GetSysColor. For example, clBtnFace is -16777201, or 0xFF00000F, so it
    /// resolves to GetSysColor(15).
    /// </summary>
    public const TColor clScrollBar = (TColor)(-16777216);
    public const TColor clBackground = (TColor)(-16777215);
    public const TColor clActiveCaption = (TColor)(-16777214);
    public const TColor clInactiveCaption = (TColor)(-16777213);
    public const TColor clMenu = (TColor)(-16777212);
    public const TColor clWindow = (TColor)(-16777211);
    public const TColor clWindowFrame = (TColor)(-16777210);
    public const TColor clMenuText = (TColor)(-16777209);
    public const TColor clWindowText = (TColor)(-16777208);
    public const TColor clCaptionText = (TColor)(-16777207);
    public const TColor clActiveBorder = (TColor)(-16777206);
    public const TColor clInactiveBorder = (TColor)(-16777205);
    public const TColor clAppWorkSpace = (TColor)(-16777204);
    public const TColor clHighlight = (TColor)(-16777203);
    public const TColor clHighlightText = (TColor)(-16777202);
    public const TColor clBtnFace = (TColor)(-16777201);
    public const TColor clBtnShadow = (TColor)(-16777200);
    public const TColor clGrayText = (TColor)(-16777199);
    public const TColor clBtnText = (TColor)(-16777198);
    public const TColor clInactiveCaptionText = (TColor)(-16777197);
    public const TColor clBtnHighlight = (TColor)(-16777196);
    public const TColor cl3DDkShadow = (TColor)(-16777195);
    public const TColor cl3DLight = (TColor)(-16777194);
    public const TColor clInfoText = (TColor)(-16777193);
    public const TColor clInfoBk = (TColor)(-16777192);
    public const TColor clHotLight = (TColor)(-16777190);
    public const TColor clGradientActiveCaption = (TColor)(-16777189);
    public const TColor clGradientInactiveCaption = (TColor)(-16777188);
    public const TColor clMenuHighlight = (TColor)(-16777187);
    public const TColor clMenuBar = (TColor)(-16777186);

    /// <summary>
    /// Plain colors are non-negative, with red in the low byte, green in the next and blue in the
    /// third, so clRed is 255 and clBlue is 0xFF0000. ColorToRGB returns them unchanged.
    /// </summary>
    public const TColor clBlack = (TColor)0;
    public const TColor clMaroon = (TColor)128;
    public const TColor clGreen = (TColor)32768;
    public const TColor clOlive = (TColor)32896;
    public const TColor clNavy = (TColor)8388608;
    public const TColor clPurple = (TColor)8388736;
    public const TColor clTeal = (TColor)8421376;
    public const TColor clGray = (TColor)8421504;
    public const TColor clSilver = (TColor)12632256;
    public const TColor clRed = (TColor)255;
    public const TColor clLime = (TColor)65280;
    public const TColor clYellow = (TColor)65535;
    public const TColor clBlue = (TColor)16711680;
    public const TColor clFuchsia = (TColor)16711935;
    public const TColor clAqua = (TColor)16776960;
    /// <summary>
    /// clLtGray and clDkGray reuse the values of clSilver and clGray. ColorMap has no entries under
    /// these two names, so converting either value to text yields clSilver or clGray.
    /// </summary>
    public const TColor clLtGray = (TColor)12632256;
    public const TColor clDkGray = (TColor)8421504;
    public const TColor clWhite = (TColor)16777215;

    /// <summary>
    /// Matches the 16 entries of StandardColors.
    /// </summary>
    public const byte StandardColorsCount = 16;

    public const TColor clMoneyGreen = (TColor)12639424;
    public const TColor clSkyBlue = (TColor)15780518;
    public const TColor clCream = (TColor)15793151;
    public const TColor clMedGray = (TColor)10789024;
    /// <summary>
    /// Counts the four colors declared just above it.
    /// </summary>
    public const byte ExtendedColorsCount = 4;

    /// <summary>
    /// clNone and clDefault are positive, so ColorToRGB does not treat them as system colors and
    /// returns their values as they are.
    /// </summary>
    public const TColor clNone = (TColor)536870911;
    public const TColor clDefault = (TColor)536870912;

    /// <summary>
    /// Web colors use the same byte order as TColor, with red low and blue high, so clWebRed is
    /// 0xFF and clWebBlue is 0xFF0000. Each declared type follows the size of its literal, which is
    /// why some are byte or ushort; they widen without change when compared or converted.
    /// </summary>
    public const uint clWebSnow = (uint)0xFAFAFF;
    public const uint clWebFloralWhite = (uint)0xF0FAFF;
    public const uint clWebLavenderBlush = (uint)0xF5F0FF;
    public const uint clWebOldLace = (uint)0xE6F5FD;
    public const uint clWebIvory = (uint)0xF0FFFF;
    public const uint clWebCornSilk = (uint)0xDCF8FF;
    public const uint clWebBeige = (uint)0xDCF5F5;
    public const uint clWebAntiqueWhite = (uint)0xD7EBFA;
    public const uint clWebWheat = (uint)0xB3DEF5;
    public const uint clWebAliceBlue = (uint)0xFFF8F0;
    public const uint clWebGhostWhite = (uint)0xFFF8F8;
    public const uint clWebLavender = (uint)0xFAE6E6;
    public const uint clWebSeashell = (uint)0xEEF5FF;
    public const uint clWebLightYellow = (uint)0xE0FFFF;
    public const uint clWebPapayaWhip = (uint)0xD5EFFF;
    public const uint clWebNavajoWhite = (uint)0xADDEFF;
    public const uint clWebMoccasin = (uint)0xB5E4FF;
    public const uint clWebBurlywood = (uint)0x87B8DE;
    public const uint clWebAzure = (uint)0xFFFFF0;
    public const uint clWebMintcream = (uint)0xFAFFF5;
    public const uint clWebHoneydew = (uint)0xF0FFF0;
    public const uint clWebLinen = (uint)0xE6F0FA;
    public const uint clWebLemonChiffon = (uint)0xCDFAFF;
    public const uint clWebBlanchedAlmond = (uint)0xCDEBFF;
    public const uint clWebBisque = (uint)0xC4E4FF;
    public const uint clWebPeachPuff = (uint)0xB9DAFF;
    public const uint clWebTan = (uint)0x8CB4D2;
    public const ushort clWebYellow = (ushort)0xFFFF;
    public const ushort clWebDarkOrange = (ushort)0x8CFF;
    public const byte clWebRed = (byte)0xFF;
    public const byte clWebDarkRed = (byte)0x8B;
    public const byte clWebMaroon = (byte)0x80;
    public const uint clWebIndianRed = (uint)0x5C5CCD;
    public const uint clWebSalmon = (uint)0x7280FA;
    public const uint clWebCoral = (uint)0x507FFF;
    public const ushort clWebGold = (ushort)0xD7FF;
    public const uint clWebTomato = (uint)0x4763FF;
    public const uint clWebCrimson = (uint)0x3C14DC;
    public const uint clWebBrown = (uint)0x2A2AA5;
    public const uint clWebChocolate = (uint)0x1E69D2;
    public const uint clWebSandyBrown = (uint)0x60A4F4;
    public const uint clWebLightSalmon = (uint)0x7AA0FF;
    public const uint clWebLightCoral = (uint)0x8080F0;
    public const ushort clWebOrange = (ushort)0xA5FF;
    public const ushort clWebOrangeRed = (ushort)0x45FF;
    public const uint clWebFirebrick = (uint)0x2222B2;
    public const uint clWebSaddleBrown = (uint)0x13458B;
    public const uint clWebSienna = (uint)0x2D52A0;
    public const uint clWebPeru = (uint)0x3F85CD;
    public const uint clWebDarkSalmon = (uint)0x7A96E9;
    public const uint clWebRosyBrown = (uint)0x8F8FBC;
    public const uint clWebPaleGoldenrod = (uint)0xAAE8EE;
    public const uint clWebLightGoldenrodYellow = (uint)0xD2FAFA;
    public const ushort clWebOlive = (ushort)0x8080;
    public const uint clWebForestGreen = (uint)0x228B22;
    public const uint clWebGreenYellow = (uint)0x2FFFAD;
    public const ushort clWebChartreuse = (ushort)0xFF7F;
    public const uint clWebLightGreen = (uint)0x90EE90;
    public const uint clWebAquamarine = (uint)0xD4FF7F;
    public const uint clWebSeaGreen = (uint)0x578B2E;
    public const uint clWebGoldenRod = (uint)0x20A5DA;
    public const uint clWebKhaki = (uint)0x8CE6F0;
    public const uint clWebOliveDrab = (uint)0x238E6B;
    public const ushort clWebGreen = (ushort)0x8000;
    public const uint clWebYellowGreen = (uint)0x32CD9A;
    public const ushort clWebLawnGreen = (ushort)0xFC7C;
    public const uint clWebPaleGreen = (uint)0x98FB98;
    public const uint clWebMediumAquamarine = (uint)0xAACD66;
    public const uint clWebMediumSeaGreen = (uint)0x71B33C;
    public const uint clWebDarkGoldenRod = (uint)0x0B86B8;
    public const uint clWebDarkKhaki = (uint)0x6BB7BD;
    public const uint clWebDarkOliveGreen = (uint)0x2F6B55;
    public const ushort clWebDarkgreen = (ushort)0x6400;
    public const uint clWebLimeGreen = (uint)0x32CD32;
    public const ushort clWebLime = (ushort)0xFF00;
    public const uint clWebSpringGreen = (uint)0x7FFF00;
    public const uint clWebMediumSpringGreen = (uint)0x9AFA00;
    public const uint clWebDarkSeaGreen = (uint)0x8FBC8F;
    public const uint clWebLightSeaGreen = (uint)0xAAB220;
    public const uint clWebPaleTurquoise = (uint)0xEEEEAF;
    public const uint clWebLightCyan = (uint)0xFFFFE0;
    public const uint clWebLightBlue = (uint)0xE6D8AD;
    public const uint clWebLightSkyBlue = (uint)0xFACE87;
    public const uint clWebCornFlowerBlue = (uint)0xED9564;
    public const uint clWebDarkBlue = (uint)0x8B0000;
    public const uint clWebIndigo = (uint)0x82004B;
    public const uint clWebMediumTurquoise = (uint)0xCCD148;
    public const uint clWebTurquoise = (uint)0xD0E040;
    /// <summary>
    /// clWebCyan and clWebAqua, like clWebMagenta and clWebFuchsia, are the same value under two
    /// names.
    /// </summary>
    public const uint clWebCyan = (uint)0xFFFF00;
    public const uint clWebAqua = (uint)0xFFFF00;
    public const uint clWebPowderBlue = (uint)0xE6E0B0;
    public const uint clWebSkyBlue = (uint)0xEBCE87;
    public const uint clWebRoyalBlue = (uint)0xE16941;
    public const uint clWebMediumBlue = (uint)0xCD0000;
    public const uint clWebMidnightBlue = (uint)0x701919;
    public const uint clWebDarkTurquoise = (uint)0xD1CE00;
    public const uint clWebCadetBlue = (uint)0xA09E5F;
    public const uint clWebDarkCyan = (uint)0x8B8B00;
    public const uint clWebTeal = (uint)0x808000;
    public const uint clWebDeepskyBlue = (uint)0xFFBF00;
    public const uint clWebDodgerBlue = (uint)0xFF901E;
    public const uint clWebBlue = (uint)0xFF0000;
    public const uint clWebNavy = (uint)0x800000;
    public const uint clWebDarkViolet = (uint)0xD30094;
    public const uint clWebDarkOrchid = (uint)0xCC3299;
    public const uint clWebMagenta = (uint)0xFF00FF;
    public const uint clWebFuchsia = (uint)0xFF00FF;
    public const uint clWebDarkMagenta = (uint)0x8B008B;
    public const uint clWebMediumVioletRed = (uint)0x8515C7;
    public const uint clWebPaleVioletRed = (uint)0x9370DB;
    public const uint clWebBlueViolet = (uint)0xE22B8A;
    public const uint clWebMediumOrchid = (uint)0xD355BA;
    public const uint clWebMediumPurple = (uint)0xDB7093;
    public const uint clWebPurple = (uint)0x800080;
    public const uint clWebDeepPink = (uint)0x9314FF;
    public const uint clWebLightPink = (uint)0xC1B6FF;
    public const uint clWebViolet = (uint)0xEE82EE;
    public const uint clWebOrchid = (uint)0xD670DA;
    public const uint clWebPlum = (uint)0xDDA0DD;
    public const uint clWebThistle = (uint)0xD8BFD8;
    public const uint clWebHotPink = (uint)0xB469FF;
    public const uint clWebPink = (uint)0xCBC0FF;
    public const uint clWebLightSteelBlue = (uint)0xDEC4B0;
    public const uint clWebMediumSlateBlue = (uint)0xEE687B;
    public const uint clWebLightSlateGray = (uint)0x998877;
    public const uint clWebWhite = (uint)0xFFFFFF;
    public const uint clWebLightgrey = (uint)0xD3D3D3;
    public const uint clWebGray = (uint)0x808080;
    public const uint clWebSteelBlue = (uint)0xB48246;
    public const uint clWebSlateBlue = (uint)0xCD5A6A;
    public const uint clWebSlateGray = (uint)0x908070;
    public const uint clWebWhiteSmoke = (uint)0xF5F5F5;
    public const uint clWebSilver = (uint)0xC0C0C0;
    public const uint clWebDimGray = (uint)0x696969;
    public const uint clWebMistyRose = (uint)0xE1E4FF;
    public const uint clWebDarkSlateBlue = (uint)0x8B3D48;
    public const uint clWebDarkSlategray = (uint)0x4F4F2F;
    public const uint clWebGainsboro = (uint)0xDCDCDC;
    public const uint clWebDarkGray = (uint)0xA9A9A9;
    public const byte clWebBlack = (byte)0x00;

    public const byte WebColorsCount = 140;

    /// <summary>
    /// Raster-operation codes for the Windows blit calls. TransparentStretchBlt combines cmSrcCopy,
    /// cmSrcErase, cmSrcAnd and cmSrcInvert to draw through a mask.
    /// </summary>
    public const byte cmBlackness = (byte)0x42;
    public const uint cmDstInvert = (uint)0x00550009;
    public const uint cmMergeCopy = (uint)0x00C000CA;
    public const uint cmMergePaint = (uint)0x00BB0226;
    public const uint cmNotSrcCopy = (uint)0x00330008;
    public const uint cmNotSrcErase = (uint)0x001100A6;
    public const uint cmPatCopy = (uint)0x00F00021;
    public const uint cmPatInvert = (uint)0x005A0049;
    public const uint cmPatPaint = (uint)0x00FB0A09;
    public const uint cmSrcAnd = (uint)0x008800C6;
    public const uint cmSrcCopy = (uint)0x00CC0020;
    public const uint cmSrcErase = (uint)0x00440328;
    public const uint cmSrcInvert = (uint)0x00660046;
    public const uint cmSrcPaint = (uint)0x00EE0086;
    public const uint cmWhiteness = (uint)0x00FF0062;

    public const byte rc3_StockIcon = 0x00000000;
    public const byte rc3_Icon = 0x00000001;
    public const byte rc3_Cursor = 0x00000002;

    /// <summary>
    /// Default font description, filled by InitFontSubst during InitGraphics.
    /// </summary>
    public static TFontData DefFontData;
    public static bool DDBsOnly = false;
        
    /// <summary>
    /// Vertical pixels per logical inch of the screen. InitDeviceResources reads it and
    /// InitFontSubst uses it to size the default font.
    /// </summary>
    internal static int DeviceLogPixels;
    internal static uint StockBlackPen;
    internal static uint StockNullBrush;
    /// <summary>
    /// Stock system font, which GetDefFontCharSet selects to read the default charset.
    /// </summary>
    internal static uint GSystemFont;
    internal static uint GStandardIcon;
    /// <summary>
    /// Holds the standard halftone palette handle. DeletePalette refuses to delete this handle, and
    /// TransparentStretchBlt and GetHalftonePaletteEntries read from it.
    /// </summary>
    internal static object GetDCLock;
    internal static TResHandleWrapper StdPaletteWrapper;
    /// <summary>
    /// Shared font, pen and brush caches. PaletteChanged purges system-colored handles from the pen
    /// and brush caches only.
    /// </summary>
    internal static TResourceManager GFontList;
    internal static TResourceManager GPenList;
    internal static TResourceManager GBrushList;
    /// <summary>
    /// Canvases that PaletteChanged locks while the caches are purged.
    /// </summary>
    internal static TThreadList CanvasList;

    /// <summary>
    /// Name table used in both directions by ColorToIdent and IdentToColor, and listed in order by
    /// GetColorValues. The order is the 16 standard colors, the 4 extended ones, then system colors
    /// alphabetically with clDefault and clNone among them. Values are written in hex and cast
    /// unchecked so the system entries keep their negative sign.
    /// </summary>
    internal static readonly TIdentMapEntry[] ColorMap =  {
      new TIdentMapEntry { Value = unchecked((int)0x00000000), Name = "clBlack" },
      new TIdentMapEntry { Value = unchecked((int)0x00000080), Name = "clMaroon" },
      new TIdentMapEntry { Value = unchecked((int)0x00008000), Name = "clGreen" },
      new TIdentMapEntry { Value = unchecked((int)0x00008080), Name = "clOlive" },
      new TIdentMapEntry { Value = unchecked((int)0x00800000), Name = "clNavy" },
      new TIdentMapEntry { Value = unchecked((int)0x00800080), Name = "clPurple" },
      new TIdentMapEntry { Value = unchecked((int)0x00808000), Name = "clTeal" },
      new TIdentMapEntry { Value = unchecked((int)0x00808080), Name = "clGray" },
      new TIdentMapEntry { Value = unchecked((int)0x00C0C0C0), Name = "clSilver" },
      new TIdentMapEntry { Value = unchecked((int)0x000000FF), Name = "clRed" },
      new TIdentMapEntry { Value = unchecked((int)0x0000FF00), Name = "clLime" },
      new TIdentMapEntry { Value = unchecked((int)0x0000FFFF), Name = "clYellow" },
      new TIdentMapEntry { Value = unchecked((int)0x00FF0000), Name = "clBlue" },
      new TIdentMapEntry { Value = unchecked((int)0x00FF00FF), Name = "clFuchsia" },
      new TIdentMapEntry { Value = unchecked((int)0x00FFFF00), Name = "clAqua" },
      new TIdentMapEntry { Value = unchecked((int)0x00FFFFFF), Name = "clWhite" },
      new TIdentMapEntry { Value = unchecked((int)0x00C0DCC0), Name = "clMoneyGreen" },
      new TIdentMapEntry { Value = unchecked((int)0x00F0CAA6), Name = "clSkyBlue" },
      new TIdentMapEntry { Value = unchecked((int)0x00F0FBFF), Name = "clCream" },
      new TIdentMapEntry { Value = unchecked((int)0x00A4A0A0), Name = "clMedGray" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00000A), Name = "clActiveBorder" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000002), Name = "clActiveCaption" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00000C), Name = "clAppWorkSpace" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000001), Name = "clBackground" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00000F), Name = "clBtnFace" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000014), Name = "clBtnHighlight" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000010), Name = "clBtnShadow" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000012), Name = "clBtnText" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000009), Name = "clCaptionText" },
      new TIdentMapEntry { Value = unchecked((int)0x20000000), Name = "clDefault" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00001B), Name = "clGradientActiveCaption" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00001C), Name = "clGradientInactiveCaption" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000011), Name = "clGrayText" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00000D), Name = "clHighlight" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00000E), Name = "clHighlightText" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00001A), Name = "clHotLight" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00000B), Name = "clInactiveBorder" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000003), Name = "clInactiveCaption" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000013), Name = "clInactiveCaptionText" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000018), Name = "clInfoBk" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000017), Name = "clInfoText" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000004), Name = "clMenu" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00001E), Name = "clMenuBar" },
      new TIdentMapEntry { Value = unchecked((int)0xFF00001D), Name = "clMenuHighlight" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000007), Name = "clMenuText" },
      new TIdentMapEntry { Value = unchecked((int)0x1FFFFFFF), Name = "clNone" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000000), Name = "clScrollBar" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000015), Name = "cl3DDkShadow" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000016), Name = "cl3DLight" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000005), Name = "clWindow" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000006), Name = "clWindowFrame" },
      new TIdentMapEntry { Value = unchecked((int)0xFF000008), Name = "clWindowText" }
    };

    /// <summary>
    /// Charset codes paired with their Windows constant names. CharsetToIdent and IdentToCharset
    /// use this table in both directions, and GetCharsetValues lists it in order.
    /// </summary>
    internal static readonly TIdentMapEntry[] CharsetMap =  {
      new TIdentMapEntry { Value = 0, Name = "ANSI_CHARSET" },
      new TIdentMapEntry { Value = 1, Name = "DEFAULT_CHARSET" },
      new TIdentMapEntry { Value = 2, Name = "SYMBOL_CHARSET" },
      new TIdentMapEntry { Value = 77, Name = "MAC_CHARSET" },
      new TIdentMapEntry { Value = 128, Name = "SHIFTJIS_CHARSET" },
      new TIdentMapEntry { Value = 129, Name = "HANGEUL_CHARSET" },
      new TIdentMapEntry { Value = 130, Name = "JOHAB_CHARSET" },
      new TIdentMapEntry { Value = 134, Name = "GB2312_CHARSET" },
      new TIdentMapEntry { Value = 136, Name = "CHINESEBIG5_CHARSET" },
      new TIdentMapEntry { Value = 161, Name = "GREEK_CHARSET" },
      new TIdentMapEntry { Value = 162, Name = "TURKISH_CHARSET" },
      new TIdentMapEntry { Value = 177, Name = "HEBREW_CHARSET" },
      new TIdentMapEntry { Value = 178, Name = "ARABIC_CHARSET" },
      new TIdentMapEntry { Value = 186, Name = "BALTIC_CHARSET" },
      new TIdentMapEntry { Value = 204, Name = "RUSSIAN_CHARSET" },
      new TIdentMapEntry { Value = 222, Name = "THAI_CHARSET" },
      new TIdentMapEntry { Value = 238, Name = "EASTEUROPE_CHARSET" },
      new TIdentMapEntry { Value = 255, Name = "OEM_CHARSET" }
    };

    internal static readonly ushort[] DecodeTable1 =  {
      0,
      1,
      2,
      3,
      4,
      5,
      6
    };
    internal static readonly ushort[] DecodeTable2 =  {
      1,
      0
    };
    internal static readonly int[] DecodeTable3 =  {
      0x00000008,
      0x00000400,
      0x00000001,
      0x00002000,
      0x00008000,
      0x00004000,
      0x00000040,
      0x00000200,
      0x00000000,
      0x00010000,
      0x00000100,
      0x00000800,
      0x00000002,
      0x00020000,
      0x00000020,
      0x00000000,
      0x00000004,
      0x00000010
    };
    internal static readonly ushort[] DecodeTable4 =  {
      1,
      16,
      11,
      6,
      13,
      4,
      14,
      5,
      12,
      3,
      15,
      2,
      9,
      8,
      7,
      10    
    };

    /// <summary>
    /// ClipboardFormats and FileFormats stay null until GetClipboardFormats or GetFileFormats first
    /// runs; InitGraphics does not create them.
    /// </summary>
    internal static TClipboardFormats ClipboardFormats = null;
    internal static TFileFormatsList FileFormats = null;
    /// <summary>
    /// Set in InitGraphics. FreeMemoryContexts and DoFreeBitmapCanvases walk it while holding its
    /// list lock.
    /// </summary>
    internal static TThreadList BitmapCanvasList = null;

    internal static readonly byte[] BitCounts = { 1, 4, 8, 16, 16, 24, 32 };

    /// <summary>
    /// Sixteen colors passed to CreateHalftonePalette by InitDeviceResources. That function reads
    /// indices 0 to 15, so this array must keep at least 16 entries.
    /// </summary>
    internal static readonly TColor[] StandardColors = {
      clBlack, clMaroon, clGreen, clOlive, clNavy, clPurple, clTeal, clGray,
      clSilver, clRed, clLime, clYellow, clBlue, clFuchsia, clAqua, clWhite
    };

    /// <summary>
    /// Created in InitGraphics. AllocPatternBitmap returns null while it is still null.
    /// </summary>
    internal static TPatternManager GBrushPatterns;

    /// <summary>
    /// Because InitGraphics runs from the static constructor, the first access to any member of
    /// Unit sets up every shared resource before that access completes.
    /// </summary>
    static Unit() {
      InitGraphics();
    }

    /// <summary>
    /// Locks every registered canvas, then drops cached pen and brush handles drawn in system
    /// colors. The counter i is declared outside the loop so that, if a Lock call throws partway,
    /// the finally block unlocks only the canvases already locked. For example, with five canvases
    /// and a failure on the third, only indices 0 and 1 are unlocked. The list lock is released
    /// last.
    /// </summary>
    public static void PaletteChanged() {
      int i = 0;
      TList canvases = CanvasList.LockList();
      try {
        for(; i < canvases.Count; i++) ((TCanvas)canvases[i]).Lock();
        PenPaletteChanged(GPenList);
        PenPaletteChanged(GBrushList);
      } finally {
        for(int j = 0; j < i; j++) {
          ((TCanvas)canvases[j]).Unlock();
        }
        CanvasList.UnlockList();
      }
    }

    /// <summary>
    /// Deletes a palette handle unless it is zero or is the shared standard palette. When
    /// StdPaletteWrapper is null nothing is deleted, because the whole second condition is then
    /// false.
    /// </summary>
    internal static void DeletePalette(uint Palette) {
      if(unchecked((Palette != 0) && (StdPaletteWrapper != null &&
         ((int)Palette != StdPaletteWrapper.Handle))))
        Windows.Unit.DeleteObject(Palette);
    }

    /// <summary>
    /// Returns true only when the first Length bytes of both arrays match, stopping at the first
    /// mismatch. When Length is zero or negative the loop never runs and the result is false.
    /// Example: Length 3 with {1,2,3} and {1,2,4} matches at indices 0 and 1, then returns false at
    /// index 2. Both arrays must hold at least Length bytes.
    /// </summary>
    internal static bool ByteTypeTest(byte[] P1, byte[] P2, int Length) {
      int I;
      bool Result = false;
      I = 0;
      Length--;
      {
        int LastIndex = Length;
        for(; I <= LastIndex; I++) {
          Result = P1[I] == P2[I];
          if(!Result) {
            break;
          }
        }
      }

      return Result;
    }
    
    /// <summary>
    /// Negative values are system colors, and their low byte goes to GetSysColor, so clWindow
    /// (0xFF000005) yields the current window color. Every other value, including clNone and
    /// clDefault, comes back unchanged.
    /// </summary>
    public static int ColorToRGB(TColor Color) {

      if(Color < (TColor)0) 
          return (int)Windows.Unit.GetSysColor( (int)(Color & (TColor)0xFF)); else return 
        (int)Color;
    }

    /// <summary>
    /// Tries the ColorMap name first. Otherwise the value is formatted as HexDisplayPrefix followed
    /// by eight zero-padded hex digits, so 0x123456 becomes the prefix plus 00123456.
    /// </summary>
    public static string ColorToString(TColor Color) {
      string Result = null;
      if(! ColorToIdent((int)Color, ref Result)) Elrevia.Vcl.Units.SysUtils.FmtStr(ref Result, "%s%0.8x",
        new object[] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, (int)Color });
      return Result;
    }

    /// <summary>
    /// Accepts either a ColorMap name or text that StrToInt can parse. Names are tried first, so
    /// clRed gives 255 without reaching StrToInt.
    /// </summary>
    public static TColor StringToColor(string S) {
      int Result = 0;
      if(! IdentToColor(S, ref Result)) return (TColor)Elrevia.Vcl.Units.SysUtils.StrToInt(S); else
        return (TColor)Result;
    }

    /// <summary>
    /// Calls Proc once per ColorMap entry in table order, passing only the name.
    /// </summary>
    public static void GetColorValues(TGetStrProc Proc) {
      int I;
      {
        int Count = ColorMap.Length;
        for(I = 0; I < Count; I++) {
          Proc.Invoke(ColorMap[I].Name);
        }
      }
    }

    /// <summary>
    /// ColorToIdent and IdentToColor both delegate to the Classes lookups over ColorMap, and the
    /// return value reports whether a match was found.
    /// </summary>
    public static bool ColorToIdent(int Color, ref string Ident) {
      return Classes.Unit.IntToIdent(Color, ref Ident, ColorMap);
    }

    public static bool IdentToColor(string Ident, ref int Color) {
      return Classes.Unit.IdentToInt(Ident, ref Color, ColorMap);
    }

    /// <summary>
    /// Same pattern as GetColorValues, but over CharsetMap.
    /// </summary>
    public static void GetCharsetValues(TGetStrProc Proc) {
      int I;
      {
        int Count = CharsetMap.Length;
        for(I = 0; I < Count; I++) {
          Proc.Invoke(CharsetMap[I].Name);
        }
      }
    }

    public static bool CharsetToIdent(int Charset, ref string Ident) {
      return Classes.Unit.IntToIdent(Charset, ref Ident, CharsetMap);
    }

    public static bool IdentToCharset(string Ident, ref int Charset) {
      return Classes.Unit.IdentToInt(Ident, ref Charset, CharsetMap);
    }

    /// <summary>
    /// Walks every cached object while holding the manager's lock. For each object that holds a
    /// handle and whose color is negative (a system color), it deletes the GDI object and clears
    /// the stored handle; objects in plain colors keep their handles. Each value in
    /// ResList.Resources is reached through a DictionaryEntry and must be a TPaletteColoredData, as
    /// the cast requires.
    /// </summary>
    internal static void PenPaletteChanged(TResourceManager ResList) {
      IEnumerator Enumerator;
      TPaletteColoredData Obj;
      ResList.Lock();
      try {
        Enumerator = (ResList.Resources as IEnumerable).GetEnumerator();
        while(Enumerator.MoveNext()) {
             Obj = (TPaletteColoredData)(((DictionaryEntry)Enumerator.Current).Value);
            if(Obj.Handle != 0 && (int)Obj.Color < 0) {
              Windows.Unit.DeleteObject((uint)Obj.Handle);
              Obj.ClearHandle();
            }
          }
      } finally {
        ResList.Unlock();
      }
    }

    /// <summary>
    /// Pen defaults are solid black, one pixel wide; brush defaults below are solid white.
    /// </summary>
    internal static TPenData CreateDefaultPen() {
      TPenData result = new TPenData();
      result.Color = clBlack;
      result.Width = 1;
      result.Style = TPenStyle.psSolid;
      return result;
    }
    
    internal static TBrushData CreateDefaultBrush() {
      TBrushData result = new TBrushData();
      result.Color = clWhite;
      result.Style = TBrushStyle.bsSolid;
      return result;
    }
    
    /// <summary>
    /// InvalidOperation, GraphicError and the helpers that follow all end in a throw, so callers
    /// use them in place of a throw statement and they never return normally.
    /// </summary>
    internal static void InvalidOperation(string Message) {
    	throw new EInvalidGraphicOperation(Message);
    }
 
    internal static void GraphicError(string Message) {
    	throw new EInvalidGraphic(Message);
    }
 
    internal static void InvalidBitmap() {
    	GraphicError(Consts.Unit.SInvalidBitmap);
    }

    internal static void InvalidIcon() {
    	GraphicError(Consts.Unit.SInvalidIcon);
    }

    internal static void InvalidMetafile() {
    	GraphicError(Consts.Unit.SInvalidMetafile);
    }

    internal static void OutOfResources() {
      throw new EOutOfResources(Consts.Unit.SOutOfResources);
    }

    /// <summary>
    /// Turns the thread's last Win32 error into an EOutOfResources. If there is an error code and
    /// FormatMessage finds its system text, using the language ID built from SUBLANG_ENGLISH_US and
    /// LANG_NEUTRAL, that text becomes the message. Otherwise the generic out-of-resources message
    /// is used. The 256-character buffer caps the message length, and every path ends in a throw.
    /// </summary>
    internal static void RaiseLastWin32Error() {
    	int ErrorCode;
        StringBuilder Buffer = new StringBuilder(256);
        ErrorCode = (int)Windows.Unit.GetLastError();
        if ((ErrorCode != 0) && (Windows.Unit.FormatMessage(
          Windows.Unit.FORMAT_MESSAGE_FROM_SYSTEM, IntPtr.Zero, 
            (uint)ErrorCode, 
            (uint)(((1 * Windows.Unit.SUBLANG_ENGLISH_US)
            << 10) | Windows.Unit.LANG_NEUTRAL), Buffer, 256, IntPtr.Zero) != 0))  
                   throw new EOutOfResources(Buffer.ToString());
        OutOfResources();
    }

    /// <summary>
    /// Passes a non-zero handle or result straight through and raises through RaiseLastWin32Error
    /// on zero. This lets it wrap creation calls inline, as TransparentStretchBlt does.
    /// </summary>
    internal static int CheckOutOfResourcesError(int Result) {
      {if(Result == 0) RaiseLastWin32Error();}
      return Result;
    }

    /// <summary>
    /// Alignment is in bits and must be a power of two, because subtracting one gives a mask that
    /// rounds the row's bit count up to that boundary before dividing by 8. Example: 10 pixels at
    /// 24 bits with Alignment 32 gives 240 + 31 = 271, masked down to 256, so 32 bytes. An
    /// Alignment of 0 makes the mask all zero bits, so the result is 0.
    /// </summary>
    public static int BytesPerScanline(int PixelsPerScanline, int BitsPerPixel, int
      Alignment) {
      int Result;
      Alignment--;
      Result = ((PixelsPerScanline * BitsPerPixel) + Alignment) & ~Alignment;
      Result = Result / 8;
      return Result;
    }

    /// <summary>
    /// Draws the source onto the destination, stretched, leaving destination pixels untouched where
    /// the mask bit is set. On NT-family platforms with equal source and destination sizes it uses
    /// a single MaskBlt. In every other case it builds a masked copy of the source in a memory DC
    /// and composes it onto the destination with AND and XOR blits. Result is only ever set to
    /// true; a failure to create a needed object raises instead.
    /// </summary>
    public static bool TransparentStretchBlt(uint DstDC, int DstX, int DstY, int DstW,
      int DstH, uint SrcDC, int SrcX, int SrcY, int SrcW, int SrcH, uint MaskDC,
      int MaskX, int MaskY) {
      uint MonoBmp, MemBmp, Save, SrcPalette;
      int OldMemBmp;
      bool Result = true;

      if (Elrevia.Vcl.Units.SysUtils.Win32Platform == Windows.Unit.VER_PLATFORM_WIN32_NT &&
         SrcW == DstW && SrcH == DstH)
      {
        MonoBmp = (uint)CheckOutOfResourcesError(
            (int)Windows.Unit.CreateCompatibleBitmap(SrcDC, 1, 1));
        // Swaps the 1x1 placeholder into MaskDC. SelectObject returns the bitmap that was there,
        // so MonoBmp now holds the mask itself, which MaskBlt takes as a bitmap handle rather than
        // a DC.
        MonoBmp = Windows.Unit.SelectObject(MaskDC, MonoBmp);
        try {
          // MakeROP4 pairs two raster operations. MaskBlt copies the source where a mask bit is 0
          // and applies the other operation where it is 1.
          Windows.Unit.MaskBlt(DstDC, DstX, DstY, DstW, DstH, SrcDC, SrcX, SrcY,
            MonoBmp, MaskX, MaskY, Windows.Unit.MakeROP4(0x00AA0029, cmSrcCopy));
        } finally {
          // Selecting MonoBmp again puts the mask back into MaskDC and returns the placeholder,
          // which is the handle deleted next.
          MonoBmp = Windows.Unit.SelectObject(MaskDC, MonoBmp);  
          Windows.Unit.DeleteObject(MonoBmp);
        }        
      } else {
        SrcPalette = 0; 
        // Here MemBmp holds a memory DC, and Save holds the source-sized bitmap selected into it.
        MemBmp = (uint)CheckOutOfResourcesError((int)Windows.Unit.CreateCompatibleDC(0));
        try {
          Save = (uint)CheckOutOfResourcesError(
            (int)Windows.Unit.CreateCompatibleBitmap(SrcDC, SrcW, SrcH));
          OldMemBmp = (int)Windows.Unit.SelectObject(MemBmp, Save);
          // Selecting the standard palette and then restoring the returned one reads SrcDC's
          // current palette without leaving it changed.
          SrcPalette = Windows.Unit.SelectPalette(SrcDC, 
            (uint)StdPaletteWrapper.Handle, false);
          Windows.Unit.SelectPalette(SrcDC, SrcPalette, false);
          // The memory DC gets the source's palette, or the standard palette when none came back.
          // The memory DC's previous palette, returned here, is kept in SrcPalette and reselected
          // in the finally block.
          if(SrcPalette != 0)
            SrcPalette = Windows.Unit.SelectPalette(MemBmp, SrcPalette, true);
          else
            SrcPalette = Windows.Unit.SelectPalette(MemBmp, 
                  (uint)StdPaletteWrapper.Handle, true);
          Windows.Unit.RealizePalette(MemBmp);
          // The memory DC first receives the mask. SRCERASE (source AND NOT destination) then
          // leaves source pixels where the mask is 0 and black where it is 1.
          Windows.Unit.StretchBlt(MemBmp, 0, 0, SrcW, SrcH, MaskDC, MaskX, MaskY, 
            SrcW, SrcH, cmSrcCopy);
          Windows.Unit.StretchBlt(MemBmp, 0, 0, SrcW, SrcH, SrcDC, SrcX, SrcY, 
            SrcW, SrcH, cmSrcErase);
          // With text color black and background white, a monochrome mask stretched into a color
          // DC turns 1 bits white and 0 bits black. The AND clears the destination where the mask
          // is 0. The XOR with the masked source then paints the source into exactly those pixels
          // and leaves the others unchanged.
          uint SaveColor = Windows.Unit.SetTextColor(DstDC, 0);
          uint SaveColor2 = Windows.Unit.SetBkColor(DstDC, Unit.clWebWhite);
          Windows.Unit.StretchBlt(DstDC, DstX, DstY, DstW, DstH, MaskDC, MaskX, MaskY, 
            SrcW, SrcH, cmSrcAnd);
          Windows.Unit.StretchBlt(DstDC, DstX, DstY, DstW, DstH, MemBmp, 0, 0, 
            SrcW, SrcH, cmSrcInvert);
          // Restores the destination's colors and the memory DC's original bitmap before Save is
          // deleted, since GDI cannot delete a bitmap that is still selected into a DC.
          Windows.Unit.SetTextColor(DstDC, SaveColor);
          Windows.Unit.SetBkColor(DstDC, SaveColor2);  
          if (OldMemBmp != 0) Windows.Unit.SelectObject(MemBmp, (uint)OldMemBmp);
          Windows.Unit.DeleteObject(Save);
        } finally {
          if(SrcPalette != 0) Windows.Unit.SelectPalette(MemBmp, SrcPalette, false);
          Windows.Unit.DeleteDC(MemBmp);
        }
      }
      return Result;
    }

    /// <summary>
    /// Swaps the first and third bytes of each of the first Count entries and keeps the second and
    /// fourth. This converts between the blue-first order of DIB color tables and the red-first
    /// order of palette entries, and the same swap works in both directions. Example: 0x11223344
    /// becomes 0x11443322. Count must not exceed P.Length.
    /// </summary>
    internal static void RGBFromBGR(ref uint[] P, int Count) {
      int I;
      uint Temp;

      {
        int LastIndex = Count - 1;
        for(I = 0; I <= LastIndex; I++) {
          Temp = P[I];
          P[I] = ((uint)(byte)(Temp >> 16)) | (((uint)(ushort)Temp >> 8) << 8) | 
              ((((uint)(byte)(ushort)Temp) | ((Temp >> 16 >> 8) << 8)) << 16);
        }
      }

    }

    /// <summary>
    /// Builds a 16-entry palette from Colors[0..15] and needs at least 16 values. TColor already
    /// has red in the low byte, like a palette entry, so no swap is needed. On a device whose
    /// palette has at least 16 entries, the first 8 and last 8 slots are then replaced by the
    /// system palette's first and last 8 entries.
    /// </summary>
    internal static uint CreateHalftonePalette(params TColor[] Colors) {
      int I;
      uint DC, Result;
      int SysPalSize;
      Windows.TMaxLogPalette Palette = new Windows.TMaxLogPalette();
      Palette.__Initialize__();

      Palette.palVersion = 0x300;
      Palette.palNumEntries = 16;

      for (I = 0; I <= 15; I++) 
        Palette.palPalEntry[I] = (uint)Colors[I];

      DC = Windows.Unit.GetDC(0);
      try {
        SysPalSize = Windows.Unit.GetDeviceCaps(DC, Windows.Unit.SIZEPALETTE);
        if(SysPalSize >= 16) {
          uint[] SysPalEntries = null;
          SysPalEntries =  new uint [8];
          Windows.Unit.GetSystemPaletteEntries(DC, 0, 8, SysPalEntries);
          System.Array.Copy(SysPalEntries, Palette.palPalEntry, 8);
          // If the eighth system entry is silver, silver moves to slot 8. Slots 9 to 15 take the
          // last 7 system entries and slot 7 takes the eighth from the end. With a 256-entry
          // system palette, that means entries 249 to 255 for slots 9 to 15, entry 248 for slot 7
          // and entry 7 for slot 8.
          if(Palette.palPalEntry[7] == clWebSilver) {
            Windows.Unit.GetSystemPaletteEntries(DC, (uint)(SysPalSize - 7), 7, SysPalEntries);
            System.Array.Copy(SysPalEntries, 0, Palette.palPalEntry, Palette.palNumEntries - 7, 7);
            SysPalEntries = new uint[1];
            Windows.Unit.GetSystemPaletteEntries(DC, (uint)(SysPalSize - 8), 1, SysPalEntries);
            Palette.palPalEntry[7] = SysPalEntries[0];
            Windows.Unit.GetSystemPaletteEntries(DC, 7, 1, SysPalEntries);
            Palette.palPalEntry[8] = SysPalEntries[0];
          } else {
            // Otherwise slots 8 to 15 take the last 8 system entries, such as entries 248 to 255
            // of a 256-entry palette.
            Windows.Unit.GetSystemPaletteEntries(DC, (uint)(SysPalSize - 8), 8,
              SysPalEntries);
            System.Array.Copy(SysPalEntries, 0, Palette.palPalEntry, Palette.palNumEntries - 8, 8);
          } 
        }
      } finally {
        Windows.Unit.ReleaseDC(0, DC);
      }
      Result = Windows.Unit.CreatePalette(ref Palette);
      return Result;
    }

    /// <summary>
    /// Copies the standard palette's entries 0 to 7 into the first 8 slots of Palette and its
    /// entries 8 to 15 into the last 8 slots. With the 16 entries CreateBitmapPalette requires,
    /// those are slots 8 to 15. Returns true only when the standard palette handle is non-zero and
    /// the screen reports at least 16 palette entries; otherwise Palette is left as it was.
    /// </summary>
    internal static bool GetHalftonePaletteEntries(ref Windows.TMaxLogPalette Palette) {
      uint DC;
      bool Result = false;
      int SysPalSize;
      if(StdPaletteWrapper.Handle != 0) {
        DC = Windows.Unit.GetDC(0);
        try {
          SysPalSize = Windows.Unit.GetDeviceCaps(DC, Windows.Unit.SIZEPALETTE);
          if(SysPalSize >= 16) {
            uint[] SysPalEntries = null;
            SysPalEntries = new uint[8];
            Windows.Unit.GetPaletteEntries((uint)StdPaletteWrapper.Handle, 
              0, 8, SysPalEntries);
            System.Array.Copy(SysPalEntries, Palette.palPalEntry, 8);
            Windows.Unit.GetPaletteEntries((uint)StdPaletteWrapper.Handle, 8, 8, SysPalEntries);
            System.Array.Copy(SysPalEntries, 0, Palette.palPalEntry, 
                 Palette.palNumEntries - 8, 8);
            Result = true;
          }
        } finally {
          Windows.Unit.ReleaseDC(0, DC);
        }
      }
      return Result;
    }

    /// <summary>
    /// Builds a palette from one of two sources: the DIB section's color table when Bitmap is
    /// non-zero (up to 256 entries), or otherwise the first NumCols values of Colors. Both sources
    /// are treated as blue-first DIB colors. Returns 0 when there are no entries.
    /// </summary>
    internal static uint CreateBitmapPalette(int Bitmap, uint[] Colors, int NumCols) {
      int I;
      uint MemDC, Result;
      int OldMemBmp;
      Windows.TMaxLogPalette Palette = new Windows.TMaxLogPalette();
      Palette.__Initialize__();

      Result = 0;
      Palette.palVersion = 0x300;
      if (Bitmap != 0) {
        MemDC = Windows.Unit.CreateCompatibleDC(0);
        OldMemBmp = (int)Windows.Unit.SelectObject(MemDC, (uint)Bitmap);
        // GetDIBColorTable returns how many entries it copied, and that becomes the palette size,
        // so a bitmap with no color table gives 0.
        Palette.palNumEntries = (ushort)Windows.Unit.GetDIBColorTable(MemDC, 0, 256, 
          Palette.palPalEntry);
        Windows.Unit.SelectObject(MemDC, (uint)OldMemBmp);
        Windows.Unit.DeleteDC(MemDC);
      } else {
	    // NumCols sets the size even when Colors is null or empty. When Colors has values, it must
	    // hold at least NumCols of them.
	    Palette.palNumEntries = (ushort)NumCols;

        if(((object)Colors != null ? Colors.Length : 0) > 0) {
          {
            int LastIndex = NumCols - 1;
            for(I = 0; I <= LastIndex; I++) {
              Palette.palPalEntry[I] = Colors[I];
            }
          }
        }
      }

      if(Palette.palNumEntries != 0) {
        // For a 16-entry palette the halftone entries are tried first. If they succeed they
        // replace all 16 colors and are already in palette order, so the swap is skipped. Any
        // other size, or a failed lookup, converts the DIB colors with RGBFromBGR.
        if     (Palette.palNumEntries != 16 || !GetHalftonePaletteEntries(ref Palette))
          RGBFromBGR(ref Palette.palPalEntry, Palette.palNumEntries);
        Result = Windows.Unit.CreatePalette(ref Palette);
      }
      return Result;
    }

    /// <summary>
    /// Reads a palette's entries into Colors and converts them to blue-first DIB order. GetObject
    /// with a 4-byte buffer yields the entry count, which is clamped to Colors.Length; a 256-entry
    /// palette read into a 16-slot array returns 16. Returns 0 for a zero handle, an empty palette
    /// or a null Colors.
    /// </summary>
    internal static int GetObjectColors(uint Palette, ref uint[] Colors) {
      int Count = 0;

      if(Palette != 0 && Windows.Unit.GetObject(Palette, 4, out Count) != 0 && Count != 0) {
        if(Count > (((object)Colors != null ? Colors.Length : 0) - 1 + 1)) {
          Count = ((object)Colors != null ? Colors.Length : 0) - 1 + 1;
        }
        Windows.Unit.GetPaletteEntries(Palette, 0, (uint)Count, Colors);
        RGBFromBGR(ref Colors, Count);
      }

      return Count;
    }

    /// <summary>
    /// XORs together 16-bit pieces of the header: both words of Key, the low word of Handle, the
    /// four Box coordinates, Inch, and both words of Reserved. Example: a Key of 0x12345678
    /// contributes 0x5678 ^ 0x1234 = 0x444C.
    /// </summary>
    internal static ushort FileFormatChecksum(ref TMetafileHeader Header) {
      ushort Result = 0;
      Result = (ushort)(Result ^ (ushort)Header.Key);
      Result = (ushort)(Result ^ (ushort)((Int32)(Header.Key) >> 16));
      Result = (ushort)(Result ^ (ushort)Header.Handle);
      unsafe
      {
      // The fixed statement pins the header while its Box field is read through a pointer.
      fixed(Windows._SMALL_RECT* Box = &(Header.Box)){
          Result = (ushort)(Result ^ (ushort)(*Box).Left);
          Result = (ushort)(Result ^ (ushort)(*Box).Top);
          Result = (ushort)(Result ^ (ushort)(*Box).Right);
          Result = (ushort)(Result ^ (ushort)(*Box).Bottom);
      }
      }
      Result = (ushort)(Result ^ (ushort)Header.Inch);
      Result = (ushort)(Result ^ (ushort)Header.Reserved);
      Result = (ushort)(Result ^ (ushort)((Int32)(Header.Reserved) >> 16));
      return Result;
    }

    /// <summary>
    /// Forwards to the four-argument overload with Options 0.
    /// </summary>
    public static void GetDIBSizes(uint Bitmap, ref uint InfoHeaderSize, ref uint
      ImageSize) {
      GetDIBSizes(Bitmap, ref InfoHeaderSize, ref ImageSize, 0);
    }

    /// <summary>
    /// Copies the header at BitmapInfo into a managed struct, refills bmiHeader through
    /// GetDIBHeader for the given Options, and writes it back before calling GetDIBits. GetDIBits
    /// reads the requested format from that memory and writes the color table after it, so the
    /// memory needs room for both. Bits receives biHeight scan lines of pixel data. Returns true
    /// when GetDIBits reports a non-zero count.
    /// </summary>
    internal static bool DoGetDIBits(uint Bitmap, uint Palette, IntPtr BitmapInfo, 
      ref byte[] Bits, int Options) {
      uint MemDC;
      uint OldPal;  
      bool Result;
      Windows.tagBITMAPINFO BInfo = new Windows.tagBITMAPINFO();
      
      BInfo = (Windows.tagBITMAPINFO)Marshal.PtrToStructure(BitmapInfo, 
           typeof(Windows.tagBITMAPINFO));
      BInfo.__Initialize__();
      GetDIBHeader(Bitmap, ref BInfo.bmiHeader, Options);
      OldPal = 0;
      MemDC = Windows.Unit.CreateCompatibleDC(0);
      try {
        // Selecting and realizing Palette first lets GetDIBits build the color table from it. The
        // old palette is restored before the DC is deleted.
        if(Palette != 0) {
          OldPal = Windows.Unit.SelectPalette(MemDC, Palette, false);
          Windows.Unit.RealizePalette(MemDC);
        }
        Marshal.StructureToPtr(BInfo, BitmapInfo, true);
        Result = Windows.Unit.GetDIBits(MemDC, Bitmap, 0, (uint)BInfo.bmiHeader.biHeight, 
           Bits, BitmapInfo, Windows.Unit.DIB_RGB_COLORS) != 0;
      } finally {
        if(OldPal != 0) Windows.Unit.SelectPalette(MemDC, OldPal, false);
        Windows.Unit.DeleteDC(MemDC);
      }
      return Result;
    }

    /// <summary>
    /// Same as DoGetDIBits with Options 0.
    /// </summary>
    public static bool GetDIB(uint Bitmap, uint Palette, IntPtr BitmapInfo, ref byte[] Bits)
    {
      return DoGetDIBits(Bitmap, Palette, BitmapInfo, ref Bits, 0);
    }

    /// <summary>
    /// Peeks at the stream: it reads 4 bytes as an int, takes the high word, and seeks back so the
    /// position is unchanged. Example: if the int read is 0x00020001, the result is 2.
    /// </summary>
    internal static ushort GetFormatIndex(TStream Stream) {
      int Size = 4;
      ushort Result;
      int value = 0;
      Stream.ReadBuffer(
      	ref value, Size);
      Result = Windows.Unit.HiWord((uint)value);
      Stream.Seek(-Size, TSeekOrigin.soCurrent);
      return Result;
    }

    /// <summary>
    /// Created on the first call and reused afterward; GetClipboardFormats follows the same
    /// pattern.
    /// </summary>
    internal static TFileFormatsList GetFileFormats() {
      if (FileFormats == null)
        FileFormats = new TFileFormatsList();
      return FileFormats;
    }

    internal static TClipboardFormats GetClipboardFormats() {
      if (ClipboardFormats == null)
        ClipboardFormats = new TClipboardFormats();
      return ClipboardFormats;
    }

    /// <summary>
    /// Releases the device contexts of bitmap canvases, walking the list from the end. TryLock
    /// skips any canvas currently locked elsewhere instead of waiting, and each freed canvas is
    /// unlocked again. Every entry is expected to be a TBitmapCanvas.
    /// </summary>
    public static void FreeMemoryContexts() {
      int I;
      TBitmapCanvas Canvas;
      TList Canvases = BitmapCanvasList.LockList();
      try {
        for(I = Canvases.Count - 1; I >= 0; I--) {
          Canvas = Canvases[I] as TBitmapCanvas;
          if(Canvas.TryLock()) {
            try {
              Canvas.FreeContext();
            } finally {
              Canvas.Unlock();
            }
          }
        }
      } finally {
        BitmapCanvasList.UnlockList();
      }
    }

    /// <summary>
    /// Frees the context of each bitmap canvas whose selected bitmap's image handle equals Value; a
    /// zero Value does nothing. Unlike FreeMemoryContexts, it locks only the list, not the
    /// individual canvases.
    /// </summary>
    internal static void DoFreeBitmapCanvases(uint Value) {
      if(Value != 0) {
        int I;
        TBitmapCanvas Canvas;
        TList Canvases = BitmapCanvasList.LockList();
        try {
          for(I = Canvases.Count - 1; I >= 0; I--) {
            Canvas = Canvases[I] as TBitmapCanvas;
            if(Canvas.FMDCBitmap != null && 
                Canvas.FMDCBitmap.FImage.FHandle == Value) Canvas.FreeContext();
          }
          
        } finally {
          BitmapCanvasList.UnlockList();
        }
      }
    }

    /// <summary>
    /// Copies a palette's colors into the color table of a DIB with 8 bits per pixel or fewer.
    /// Deeper bitmaps, a zero Bitmap, and a palette that yields no colors are left alone.
    /// GetObjectColors caps the count at 256 and already converts the colors to DIB order.
    /// </summary>
    internal static void GetDIBColorTable(uint Bitmap, uint Palette, 
      Windows.tagDIBSECTION DS) {
      uint MemDC;
      uint OldMemBmp, DC;
      int Count = 0;
      uint[] Colors = new uint[(256)];

      if(Bitmap != 0 && DS.dsBmih.biBitCount <= 8) {
        Count = GetObjectColors(Palette, ref Colors);
        if(Count != 0) {
          DC = Windows.Unit.GetDC(0);
          // DIB bitmaps don't have palettes, so to get the colors into the 
          // table, you have to select the DIB into a memory DC, which is
          // originally 1 bit deep, 1 color with a color table of
          // black/white. (You can't just set the colors in the table to
          // black and white either - it has to be the same black and white
          // as the table already has.) Then you actually have to put the
          // colors into the table by calling SetDIBColorTable.
          MemDC = Windows.Unit.CreateCompatibleDC(DC);
          OldMemBmp = Windows.Unit.SelectObject(MemDC, Bitmap);
          try {
            Windows.Unit.SetDIBColorTable(MemDC, 0, (uint)Count, Colors);
          } finally {
            // Restores the original bitmap before deleting the memory DC, then releases the screen
            // DC it was made compatible with.
            Windows.Unit.SelectObject(MemDC, OldMemBmp);
            Windows.Unit.DeleteDC(MemDC);
            Windows.Unit.ReleaseDC(0, DC);
          }
        }
      }
    }

    /// <summary>
    /// Fills default channel masks when the first mask is zero and the low two bits of
    /// biCompression are not both clear. 16-bit DIBs get 5-6-5 masks (0xF800, 0x7E0, 0x1F). 32-bit
    /// DIBs get 8-8-8 masks, the first being 0xFF0000 written as clWebBlue. Other bit counts are
    /// left unchanged, and the else belongs to the inner if.
    /// </summary>
    internal static void FixupBitFields(ref Windows.tagDIBSECTION DS) {
      if(((DS.dsBmih.biCompression & 0x3) != 0) && DS.dsBitfields[0] == 0) 
        if(DS.dsBmih.biBitCount == 16) {
          DS.dsBitfields[0] = 0xF800;
          DS.dsBitfields[1] = 0x7E0;
          DS.dsBitfields[2] = 0x1F;
        } else if(DS.dsBmih.biBitCount == 32) {
          DS.dsBitfields[0] = Unit.clWebBlue;
          DS.dsBitfields[1] = 0xFF00;
          DS.dsBitfields[2] = 0xFF;
      }
    }

    /// <summary>
    /// Duplicates a palette into a new handle that the caller owns. The entry count comes from
    /// GetObject with a 4-byte buffer, and entries are copied without a byte swap because both ends
    /// are palettes. Returns 0 for a zero handle or an empty palette.
    /// </summary>
    public static uint CopyPalette(uint Palette) {
      uint Result;
      int NumEntries;
      Windows.TMaxLogPalette LogPalette = new Windows.TMaxLogPalette();
      LogPalette.__Initialize__();

      Result = 0;
      if(Palette != 0) {
        NumEntries = 0;
        if(Windows.Unit.GetObject(Palette, 4, out NumEntries) != 0 && NumEntries != 0) {
          LogPalette.palVersion = 0x300;
          LogPalette.palNumEntries = (ushort)NumEntries;
          Windows.Unit.GetPaletteEntries(Palette, 0, (uint)NumEntries, 
            LogPalette.palPalEntry);
          Result = Windows.Unit.CreatePalette(ref LogPalette);
        }
      }
      return Result;
    }

    /// <summary>
    /// BuildFilterStrings fills two strings; GraphicFilter returns the first and GraphicFileMask
    /// returns the second.
    /// </summary>
    public static string GraphicFilter([TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic GraphicClass) {
      string Result = null, S = null;
      GetFileFormats().BuildFilterStrings(GraphicClass, ref Result, ref S);
      return Result;
    }

    /// <summary>
    /// Searches the registered formats from the highest index down and returns the extension of the
    /// first whose graphic class has the same class name. A higher-indexed entry therefore wins,
    /// and an empty string means no match. Classes are compared by name, not by identity.
    /// </summary>
    public static string GraphicExtension([TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic GraphicClass) {
      int I;

      for(I = GetFileFormats().Count - 1; I >= 0; I--)
        if(TGraphic.ClassName(((TFileFormat)GetFileFormats()[I]).GraphicClass) == TGraphic.ClassName(GraphicClass))
          return  ((TFileFormat)GetFileFormats()[I]).Extension;
      return "";
    }

    public static  string GraphicFileMask([TAliasType(typeof(TGraphicClass))] TGraphic.MetaTGraphic GraphicClass) {
      string Result = null, S = null;
      GetFileFormats().BuildFilterStrings(GraphicClass, ref S, ref Result);
      return Result;
    }

    /// <summary>
    /// Reads the screen's vertical DPI and creates the standard halftone palette from
    /// StandardColors. It runs first in InitGraphics because InitFontSubst needs DeviceLogPixels,
    /// and the palette helpers read StdPaletteWrapper.
    /// </summary>
    internal static void InitDeviceResources() { 
      uint DC;
      DC = Windows.Unit.GetDC(0);
      DeviceLogPixels = Windows.Unit.GetDeviceCaps(DC, Windows.Unit.LOGPIXELSY);
      Windows.Unit.ReleaseDC(0, DC);
      StdPaletteWrapper = new TResHandleWrapper();
      StdPaletteWrapper.Handle = (int)CreateHalftonePalette(StandardColors);
    }
  
    /// <summary>
    /// Selects the stock system font into a screen DC and returns the charset from its text
    /// metrics. If getting the DC, selecting the font or GetTextMetrics fails, DEFAULT_CHARSET is
    /// returned. GSystemFont must already have been set by InitGraphics.
    /// </summary>
    public static TFontCharset GetDefFontCharSet() {
      uint DC;
      TFontCharset Result = (TFontCharset)Windows.Unit.DEFAULT_CHARSET;

      DC = Windows.Unit.GetDC(0);
      if(DC != 0) {
        Windows.tagTEXTMETRIC TM;
        if(Windows.Unit.SelectObject(DC, GSystemFont) != 0 && 
           Windows.Unit.GetTextMetrics(DC, out TM))
          Result = (TFontCharset)TM.tmCharSet;
        Windows.Unit.ReleaseDC(0, DC);
      }
      return Result;
    }

    /// <summary>
    /// Builds DefFontData. The name is the registry substitute for MS Shell Dlg 2 when one is found
    /// and non-empty, otherwise MS Sans Serif. The registry object is freed even if opening or
    /// reading the key throws.
    /// </summary>
    internal static void InitFontSubst() {    
      TRegistry Registry = new TRegistry(); 
      string Subst = "";

      DefFontData = new TFontData();
      DefFontData.Pitch = TFontPitch.fpDefault;
      DefFontData.Charset = (TFontCharset)Windows.Unit.DEFAULT_CHARSET;

      try
      {
        Registry.RootKey = unchecked((uint)((int)0x80000002));
        if (Registry.OpenKeyReadOnly(
           "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\FontSubstitutes"))
        {
          Subst = Registry.ReadString("MS Shell Dlg 2");
          Registry.CloseKey();
        }
      } finally {
          Registry.Free();
      }
      if(!string.IsNullOrEmpty(Subst)) DefFontData.Name = Subst; 
      else DefFontData.Name = "MS Sans Serif";
      // Converts 8 points to pixels at the screen DPI; the negative height requests character
      // height rather than cell height. At 96 DPI, MulDiv(8, 96, 72) rounds 10.67 to 11, giving
      // -11; at 120 DPI it gives -13.
      DefFontData.Height = -Windows.Unit.MulDiv(8, DeviceLogPixels, 72);
      DefFontData.Orientation = 0;
    }

    /// <summary>
    /// Both colors pass through ColorToRGB first, so system colors resolve to their current RGB
    /// values before the pattern is allocated.
    /// </summary>
    public static TBitmap AllocPatternBitmap(TColor BkColor, TColor FgColor) {
      if(GBrushPatterns != null) 
        return GBrushPatterns.AllocPattern((uint)ColorToRGB(BkColor), 
             (uint)ColorToRGB(FgColor)).Bitmap;
      return null;
    }

    /// <summary>
    /// Frees the shared objects created by InitGraphics and by the on-demand getters.
    /// </summary>
    public static void Finalization() {
      try {
        GBrushPatterns.Free(); FileFormats.Free();
        ClipboardFormats.Free(); BitmapCanvasList.Free(); CanvasList.Free(); 
        GFontList.Free(); GPenList.Free(); GBrushList.Free();
        TObjectHelper.Free(GetDCLock); 
        StdPaletteWrapper.Free();
      } finally {
      }
    }

    /// <summary>
    /// Order matters: InitDeviceResources must run before InitFontSubst, which reads
    /// DeviceLogPixels, and GetDefFontCharSet relies on the GSystemFont fetched here. The last two
    /// calls register the color and charset name converters with Classes.Unit, so TColor and
    /// TFontCharset values can be converted to and from names.
    /// </summary>
    public static void InitGraphics() 
    {
       InitDeviceResources();
       GetDCLock = new object();
       StockBlackPen = Windows.Unit.GetStockObject(Windows.Unit.BLACK_PEN);
       StockNullBrush = Windows.Unit.GetStockObject(Windows.Unit.NULL_BRUSH);
       GSystemFont = Windows.Unit.GetStockObject(Windows.Unit.SYSTEM_FONT);
       GStandardIcon = Windows.Unit.LoadIcon(0, Windows.Unit.IDI_APPLICATION);
       
       InitFontSubst();
       GFontList = new TResourceManager();
       GPenList = new TResourceManager();
       GBrushList = new TResourceManager();
       GBrushPatterns = new TPatternManager();
       BitmapCanvasList = new TThreadList();
       CanvasList = new TThreadList();
       
       Classes.Unit.RegisterIntegerConsts(typeof(TColor), IdentToColor, ColorToIdent);
       Classes.Unit.RegisterIntegerConsts(typeof(TFontCharset), IdentToCharset, CharsetToIdent);
    }

  } // class Unit                                                     
} // namespace Elrevia.Vcl.Graphics
