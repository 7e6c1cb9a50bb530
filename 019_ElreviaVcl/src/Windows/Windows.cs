/*
 * Declares managed mirrors of GDI structures for platform invoke, each with sequential,
 * byte-packed layout (Pack = 1) so field order and size follow the declarations with no padding.
 * Many come in Auto, Ansi (A) and Unicode (W) forms that differ only in CharSet and in the nested
 * text types they embed. Structs holding fixed-size arrays start with those arrays null, so
 * __Initialize__ allocates them at their marshalled length before use. CopyArrays clones them,
 * because assigning a struct copies only the array references and both copies would otherwise
 * share one buffer. Container structs forward both calls to their nested members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
#nullable disable
namespace Elrevia.Vcl.Windows
{
  /// <summary>
  /// otmSize carries the structure's byte size; the W variant below repeats every field but embeds
  /// tagTEXTMETRICW and marshals as Unicode.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public struct _OUTLINETEXTMETRICA
  {
    public uint otmSize;
    public tagTEXTMETRICA otmTextMetrics;
    public byte otmFiller;
    public tagPANOSE otmPanoseNumber;
    public uint otmfsSelection;
    public uint otmfsType;
    public int otmsCharSlopeRise;
    public int otmsCharSlopeRun;
    public int otmItalicAngle;
    public uint otmEMSquare;
    public int otmAscent;
    public int otmDescent;
    public uint otmLineGap;
    public uint otmsCapEmHeight;
    public uint otmsXHeight;
    public TRect otmrcFontBox;
    public int otmMacAscent;
    public int otmMacDescent;
    public uint otmMacLineGap;
    public uint otmusMinimumPPEM;
    public TPoint otmptSubscriptSize;
    public TPoint otmptSubscriptOffset;
    public TPoint otmptSuperscriptSize;
    public TPoint otmptSuperscriptOffset;
    public uint otmsStrikeoutSize;
    public int otmsStrikeoutPosition;
    public int otmsUnderscoreSize;
    public int otmsUnderscorePosition;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpFamilyName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpFaceName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpStyleName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpFullName;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
  public struct _OUTLINETEXTMETRICW
  {
    public uint otmSize;
    public tagTEXTMETRICW otmTextMetrics;
    public byte otmFiller;
    public tagPANOSE otmPanoseNumber;
    public uint otmfsSelection;
    public uint otmfsType;
    public int otmsCharSlopeRise;
    public int otmsCharSlopeRun;
    public int otmItalicAngle;
    public uint otmEMSquare;
    public int otmAscent;
    public int otmDescent;
    public uint otmLineGap;
    public uint otmsCapEmHeight;
    public uint otmsXHeight;
    public TRect otmrcFontBox;
    public int otmMacAscent;
    public int otmMacDescent;
    public uint otmMacLineGap;
    public uint otmusMinimumPPEM;
    public TPoint otmptSubscriptSize;
    public TPoint otmptSubscriptOffset;
    public TPoint otmptSuperscriptSize;
    public TPoint otmptSuperscriptOffset;
    public uint otmsStrikeoutSize;
    public int otmsStrikeoutPosition;
    public int otmsUnderscoreSize;
    public int otmsUnderscorePosition;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpFamilyName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpFaceName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpStyleName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string otmpFullName;
  }

  /// <summary>
  /// Auto lets the runtime pick ANSI or Unicode by platform; n counts the characters of lpstr, and
  /// pdx is a raw pointer to per-character advance widths that the caller must allocate and keep
  /// alive for the call.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
  public struct tagPOLYTEXT
  {
    public int x;
    public int y;
    public uint n;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpstr;
    public uint uiFlags;
    public TRect rcl;
    public IntPtr pdx;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public struct tagPOLYTEXTA
  {
    public int x;
    public int y;
    public uint n;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpstr;
    public uint uiFlags;
    public TRect rcl;
    public IntPtr pdx;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
  public struct tagPOLYTEXTW
  {
    public int x;
    public int y;
    public uint n;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpstr;
    public uint uiFlags;
    public TRect rcl;
    public IntPtr pdx;
  }

  /// <summary>
  /// A 16.16 fixed-point number: value is the signed integer part and fract the unsigned fraction
  /// in 1/65536 units, so 1.5 is value 1, fract 32768, and -0.5 is value -1, fract 32768 (-1 +
  /// 0.5).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _FIXED
  {
    public ushort fract;
    public short value;
  }

  /// <summary>
  /// A 2x2 transform of fixed-point entries; identity is eM11 and eM22 with value 1 and every other
  /// part 0.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _MAT2
  {
    public _FIXED eM11;
    public _FIXED eM12;
    public _FIXED eM21;
    public _FIXED eM22;
  }

  /// <summary>
  /// Black-box extents are unsigned while the cell increments are 16-bit signed.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _GLYPHMETRICS
  {
    public uint gmBlackBoxX;
    public uint gmBlackBoxY;
    public TPoint gmptGlyphOrigin;
    public short gmCellIncX;
    public short gmCellIncY;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagPOINTFX
  {
    public _FIXED x;
    public _FIXED y;
  }

  /// <summary>
  /// cpfx is the number of points meant to be read from apfx, and wType says how those points form
  /// the curve.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagTTPOLYCURVE
  {
    public ushort wType;
    public ushort cpfx;
    public tagPOINTFX[] apfx;

    /// <summary>
    /// Allocates a single point; a caller needing more points must replace apfx with a larger
    /// array.
    /// </summary>
    [SpecialName]
    public void __Initialize__() => apfx = new tagPOINTFX[1];

    /// <summary>
    /// Gives this copy its own point array; on a struct never initialized apfx is null and Clone
    /// throws NullReferenceException.
    /// </summary>
    public void CopyArrays() => apfx = (tagPOINTFX[])apfx.Clone();
  }

  /// <summary>
  /// cb is the byte length of the whole polygon record including its curves, and pfxStart is where
  /// the outline begins.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagTTPOLYGONHEADER
  {
    public uint cb;
    public uint dwType;
    public tagPOINTFX pfxStart;
  }

  /// <summary>
  /// lStructSize must hold the structure's size before the native call; every buffer is a raw
  /// pointer the caller allocates, and nGlyphs gives their length in entries.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
  public struct tagGCP_RESULTS
  {
    public uint lStructSize;
    public IntPtr lpOutString;
    public IntPtr lpOrder;
    public IntPtr lpDx;
    public IntPtr lpCaretPos;
    public IntPtr lpClass;
    public IntPtr lpGlyphs;
    public uint nGlyphs;
    public int nMaxFit;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public struct tagGCP_RESULTSA
  {
    public uint lStructSize;
    public IntPtr lpOutString;
    public IntPtr lpOrder;
    public IntPtr lpDx;
    public IntPtr lpCaretPos;
    public IntPtr lpClass;
    public IntPtr lpGlyphs;
    public uint nGlyphs;
    public int nMaxFit;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _RASTERIZER_STATUS
  {
    public short nSize;
    public short wFlags;
    public short nLanguageID;
  }

  /// <summary>
  /// Describes a run of consecutive characters: wcLow 'A' with cGlyphs 26 covers 'A' through 'Z'.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagWCRANGE
  {
    public char wcLow;
    public short cGlyphs;
  }

  /// <summary>
  /// ranges points at cRanges tagWCRANGE entries in unmanaged memory, and cbThis is the byte size
  /// of the whole set.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagGLYPHSET
  {
    public uint cbThis;
    public uint flAccel;
    public uint cGlyphsSupported;
    public uint cRanges;
    public IntPtr ranges;
  }

  /// <summary>
  /// Holds up to 16 axis values inline; dvNumAxes tells how many are meaningful, and with Pack = 1
  /// the layout is 4 + 4 + 16 × 4 = 72 bytes.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagDESIGNVECTOR
  {
    public uint dvReserved;
    public uint dvNumAxes;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public int[] dvValues;

    /// <summary>
    /// Sizes the array to match SizeConst, since ByValArray marshalling needs the array length to
    /// equal it.
    /// </summary>
    [SpecialName]
    public void __Initialize__() => dvValues = new int[16];

    /// <summary>
    /// Throws NullReferenceException if __Initialize__ was never called.
    /// </summary>
    public void CopyArrays() => dvValues = (int[])dvValues.Clone();
  }

  /// <summary>
  /// axAxisName is stored inline as a fixed buffer of 16 characters rather than as a pointer.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
  public struct tagAXISINFO
  {
    public int axMinValue;
    public int axMaxValue;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string axAxisName;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public struct tagAXISINFOA
  {
    public int axMinValue;
    public int axMaxValue;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string axAxisName;
  }

  /// <summary>
  /// Sixteen separately named fields keep every axis entry inline in the layout, matching the 16
  /// slots of tagDESIGNVECTOR; axlNumAxes says how many are in use.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
  public struct tagAXESLIST
  {
    public uint axlReserved;
    public uint axlNumAxes;
    public tagAXISINFO axlAxisInfo0;
    public tagAXISINFO axlAxisInfo1;
    public tagAXISINFO axlAxisInfo2;
    public tagAXISINFO axlAxisInfo3;
    public tagAXISINFO axlAxisInfo4;
    public tagAXISINFO axlAxisInfo5;
    public tagAXISINFO axlAxisInfo6;
    public tagAXISINFO axlAxisInfo7;
    public tagAXISINFO axlAxisInfo8;
    public tagAXISINFO axlAxisInfo9;
    public tagAXISINFO axlAxisInfo10;
    public tagAXISINFO axlAxisInfo11;
    public tagAXISINFO axlAxisInfo12;
    public tagAXISINFO axlAxisInfo13;
    public tagAXISINFO axlAxisInfo14;
    public tagAXISINFO axlAxisInfo15;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagAXESLISTA
  {
    public uint axlReserved;
    public uint axlNumAxes;
    public tagAXISINFOA axlAxisInfo0;
    public tagAXISINFOA axlAxisInfo1;
    public tagAXISINFOA axlAxisInfo2;
    public tagAXISINFOA axlAxisInfo3;
    public tagAXISINFOA axlAxisInfo4;
    public tagAXISINFOA axlAxisInfo5;
    public tagAXISINFOA axlAxisInfo6;
    public tagAXISINFOA axlAxisInfo7;
    public tagAXISINFOA axlAxisInfo8;
    public tagAXISINFOA axlAxisInfo9;
    public tagAXISINFOA axlAxisInfo10;
    public tagAXISINFOA axlAxisInfo11;
    public tagAXISINFOA axlAxisInfo12;
    public tagAXISINFOA axlAxisInfo13;
    public tagAXISINFOA axlAxisInfo14;
    public tagAXISINFOA axlAxisInfo15;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
  public struct tagAXESLISTW
  {
    public uint axlReserved;
    public uint axlNumAxes;
    public tagAXISINFOW axlAxisInfo0;
    public tagAXISINFOW axlAxisInfo1;
    public tagAXISINFOW axlAxisInfo2;
    public tagAXISINFOW axlAxisInfo3;
    public tagAXISINFOW axlAxisInfo4;
    public tagAXISINFOW axlAxisInfo5;
    public tagAXISINFOW axlAxisInfo6;
    public tagAXISINFOW axlAxisInfo7;
    public tagAXISINFOW axlAxisInfo8;
    public tagAXISINFOW axlAxisInfo9;
    public tagAXISINFOW axlAxisInfo10;
    public tagAXISINFOW axlAxisInfo11;
    public tagAXISINFOW axlAxisInfo12;
    public tagAXISINFOW axlAxisInfo13;
    public tagAXISINFOW axlAxisInfo14;
    public tagAXISINFOW axlAxisInfo15;
  }
  
  /// <summary>
  /// Only the design vector owns an array, so both helpers forward to it.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
  public struct tagENUMLOGFONTEXDV
  {
    public tagENUMLOGFONTEX elfEnumLogfontEx;
    public tagDESIGNVECTOR elfDesignVector;

    [SpecialName]
    public void __Initialize__() => this.elfDesignVector.__Initialize__();

    public void CopyArrays() => this.elfDesignVector.CopyArrays();
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public struct tagENUMLOGFONTEXDVA
  {
    public tagENUMLOGFONTEXA elfEnumLogfontEx;
    public tagDESIGNVECTOR elfDesignVector;

    [SpecialName]
    public void __Initialize__() => this.elfDesignVector.__Initialize__();

    public void CopyArrays() => this.elfDesignVector.CopyArrays();
  }

  /// <summary>
  /// Forwards to the nested metric struct; the axes list holds only inline strings and needs no
  /// array handling.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
  public struct tagENUMTEXTMETRIC
  {
    public tagNEWTEXTMETRICEX etmNewTextMetricEx;
    public tagAXESLIST etmAxesList;

    [SpecialName]
    public void __Initialize__() => this.etmNewTextMetricEx.__Initialize__();

    public void CopyArrays() => this.etmNewTextMetricEx.DeepCopy();
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public struct tagENUMTEXTMETRICA
  {
    public tagNEWTEXTMETRICEXA etmNewTextMetricEx;
    public tagAXESLISTA etmAxesList;

    [SpecialName]
    public void __Initialize__() => this.etmNewTextMetricEx.__Initialize__();

    public void CopyArrays() => this.etmNewTextMetricEx.DeepCopy();
  }

  /// <summary>
  /// Colour channels are 16-bit, so an 8-bit intensity goes in the high byte, e.g. full red is
  /// 0xFF00.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _TRIVERTEX
  {
    public int x;
    public int y;
    public ushort Red;
    public ushort Green;
    public ushort Blue;
    public ushort Alpha;
  }

  /// <summary>
  /// Each field is an index into the vertex array passed alongside these structs, not a coordinate.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _GRADIENT_TRIANGLE
  {
    public uint Vertex1;
    public uint Vertex2;
    public uint Vertex3;
  }

  /// <summary>
  /// UpperLeft and LowerRight index vertices in the same way as the triangle form.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _GRADIENT_RECT
  {
    public uint UpperLeft;
    public uint LowerRight;
  }

  /// <summary>
  /// Four single bytes, 4 bytes in all; SourceConstantAlpha runs from 0 (transparent) to 255
  /// (opaque).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _BLENDFUNCTION
  {
    public byte BlendOp;
    public byte BlendFlags;
    public byte SourceConstantAlpha;
    public byte AlphaFormat;
  }

  /// <summary>
  /// dsBitfields holds the three colour masks used by bit-field DIB formats, and dsOffset is where
  /// the bits start within the mapping named by dshSection.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagDIBSECTION
  {
    public tagBITMAP dsBm;
    public tagBITMAPINFOHEADER dsBmih;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public uint[] dsBitfields;
    public int dshSection;
    public uint dsOffset;

    /// <summary>
    /// Sized to the three masks so marshalling matches SizeConst.
    /// </summary>
    [SpecialName]
    public void __Initialize__() => this.dsBitfields = new uint[3];

    public void CopyArrays() => this.dsBitfields = (uint[])this.dsBitfields.Clone();
  }

  /// <summary>
  /// cbSize must be set to the structure's size before starting a document; a null lpszOutput
  /// marshals as a null pointer.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
  public struct _DOCINFO
  {
    public int cbSize;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszDocName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszOutput;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszDatatype;
    public uint fwType;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct _DOCINFOA
  {
    public int cbSize;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszDocName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszOutput;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszDatatype;
    public uint fwType;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
  public struct _DOCINFOW
  {
    public int cbSize;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszDocName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszOutput;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszDatatype;
    public uint fwType;
  }

  /// <summary>
  /// Two 16-bit character codes followed by a signed adjustment, 8 bytes with Pack = 1.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagKERNINGPAIR
  {
    public ushort wFirst;
    public ushort wSecond;
    public int iKernAmount;
  }

  /// <summary>
  /// Three 256-entry 16-bit tables, one per channel, making 3 × 256 × 2 = 1536 bytes when
  /// marshalled.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct TDeviceGammaRamp
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public ushort[] Red;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public ushort[] Green;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public ushort[] Blue;

    /// <summary>
    /// Each table must be exactly 256 entries to match SizeConst.
    /// </summary>
    [SpecialName]
    public void __Initialize__()
    {
      this.Blue = new ushort[256];
      this.Green = new ushort[256];
      this.Red = new ushort[256];
    }

    /// <summary>
    /// Clones all three channels so the copy's ramp can be changed without touching the original.
    /// </summary>
    public void CopyArrays()
    {
      this.Blue = (ushort[])this.Blue.Clone();
      this.Green = (ushort[])this.Green.Clone();
      this.Red = (ushort[])this.Red.Clone();
    }
  }

  /// <summary>
  /// Common 8-byte header of every metafile record: iType identifies the record and nSize is its
  /// total byte length including this header.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagEMR
  {
    public uint iType;
    public uint nSize;
  }

  /// <summary>
  /// offString and offDx are byte offsets from the start of the enclosing record to the character
  /// and width data, and nChars counts the characters found there.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagEMRTEXT
  {
    public TPoint ptlReference;
    public uint nChars;
    public uint offString;
    public uint fOptions;
    public TRect rcl;
    public uint offDx;
  }

  /// <summary>
  /// A record with no payload beyond the common header.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct tagABORTPATH
  {
    public tagEMR emr;
  }
}
