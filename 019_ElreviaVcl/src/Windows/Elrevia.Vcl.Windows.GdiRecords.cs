/*
 * Declares byte-packed, sequential value types that carry font, pen, brush, palette, region and
 * glyph-metric records between managed code and native Windows GDI calls through the interop
 * marshaller. MarshalAs fixes the size of each string or array that native code expects inline.
 * The types holding a managed array pair __Initialize__, which allocates it at that size, with
 * DeepCopy, which swaps in a clone after a struct copy. Every type's static constructor forces
 * Unit's class constructor to run before the type itself is initialised.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Windows
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagNEWTEXTMETRICEX
    {
        public tagNEWTEXTMETRIC ntmTm;
        public tagFONTSIGNATURE ntmFontSig;

        /// <summary>
        /// Forwards to the nested ntmFontSig field, the only member this struct prepares itself;
        /// call it on a default record before the record is used.
        /// </summary>
        public void __Initialize__() => ntmFontSig.__Initialize__();
        /// <summary>
        /// Forwards to ntmFontSig.ph() rather than to a method named DeepCopy, and ntmTm gets no
        /// extra step here.
        /// </summary>
        public void DeepCopy() => ntmFontSig.ph();

        /// <summary>
        /// RunClassConstructor runs Unit's static constructor at most once, so after the first type
        /// triggers it this call does nothing more; it only ensures Unit's static setup comes
        /// first.
        /// </summary>
        static tagNEWTEXTMETRICEX() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagNEWTEXTMETRICEXA
    {
        public tagNEWTEXTMETRICA ntmTm;
        public tagFONTSIGNATURE ntmFontSig;

        /// <summary>
        /// Same pairing as the unsuffixed record; without an explicit CharSet this layout uses the
        /// default Ansi setting.
        /// </summary>
        public void __Initialize__() => ntmFontSig.__Initialize__();
        public void DeepCopy() => ntmFontSig.ph();

        static tagNEWTEXTMETRICEXA() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagPELARRAY
    {
        /// <summary>
        /// With Pack = 1 the four ints fill offsets 0 to 15 and paRGBs sits at offset 16, giving a
        /// 17-byte record with no trailing padding.
        /// </summary>
        public int paXCount;
        public int paYCount;
        public int paXExt;
        public int paYExt;
        public byte paRGBs;

        static tagPELARRAY() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLOGBRUSH
    {
        /// <summary>
        /// Three 4-byte fields give a fixed 12-byte record.
        /// </summary>
        public uint lbStyle;
        public uint lbColor;
        public int lbHatch;

        static tagLOGBRUSH() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLOGPEN
    {
        public uint lopnStyle;
        /// <summary>
        /// lopnWidth is a whole TPoint placed straight after lopnStyle at offset 4, so lopnColor's
        /// offset depends on TPoint's size.
        /// </summary>
        public Types.TPoint lopnWidth;
        public uint lopnColor;

        static tagLOGPEN() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagEXTLOGPEN
    {
        public uint elpPenStyle;
        public uint elpWidth;
        public uint elpBrushStyle;
        public uint elpColor;
        public int elpHatch;
        /// <summary>
        /// Six 4-byte fields occupy offsets 0 to 23, so the inline elpStyleEntry data starts at
        /// offset 24.
        /// </summary>
        public uint elpNumEntries;
        /// <summary>
        /// This array field has a MarshalAs size of 1, matching __Initialize__; elpNumEntries is the
        /// count kept beside it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public uint[] elpStyleEntry;

        /// <summary>
        /// Replaces any existing array, so calling it again drops earlier entries.
        /// </summary>
        public void __Initialize__() => elpStyleEntry = new uint[1];
        /// <summary>
        /// Struct assignment copies only the array reference, so two copies would write into one
        /// array; calling this on the copy gives it its own clone. It throws NullReferenceException
        /// if __Initialize__ never ran.
        /// </summary>
        public void DeepCopy() => elpStyleEntry = (uint[])elpStyleEntry.Clone();

        static tagEXTLOGPEN() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagPALETTEENTRY
    {
        /// <summary>
        /// Four single bytes make a 4-byte entry, the same width as each uint slot in
        /// TMaxLogPalette.palPalEntry.
        /// </summary>
        public byte peRed;
        public byte peGreen;
        public byte peBlue;
        public byte peFlags;

        static tagPALETTEENTRY() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLOGPALETTE
    {
        public ushort palVersion;
        public ushort palNumEntries;
        /// <summary>
        /// palPalEntry is pointer-sized and, with Pack = 1, sits straight after the two ushorts at
        /// offset 4, so the record is 8 bytes in a 32-bit process and 12 in a 64-bit one.
        /// </summary>
        public nint palPalEntry;

        static tagLOGPALETTE() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMaxLogPalette
    {
        public ushort palVersion;
        public ushort palNumEntries;
        /// <summary>
        /// 256 inline 4-byte slots follow the two ushort fields, making a fixed 2 + 2 + 1024 =
        /// 1028-byte record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public uint[] palPalEntry;

        /// <summary>
        /// Allocates all 256 slots, zeroed; until it runs the array is null and DeepCopy throws.
        /// </summary>
        public void __Initialize__() => palPalEntry = new uint[256];
        public void DeepCopy() => palPalEntry = (uint[])palPalEntry.Clone();

        static TMaxLogPalette() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagENUMLOGFONT
    {
        public tagLOGFONT elfLogFont;
        /// <summary>
        /// ByValTStr embeds the name inline as 64 characters whose byte width follows CharSet; Auto
        /// gives 2-byte characters on Windows, so 128 bytes here. A longer string is truncated,
        /// keeping room for the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;

        static tagENUMLOGFONT() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagENUMLOGFONTA
    {
        public tagLOGFONTA elfLogFont;
        /// <summary>
        /// Under CharSet.Ansi the same 64- and 32-character fields take 64 and 32 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;

        static tagENUMLOGFONTA() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagENUMLOGFONTW
    {
        public tagLOGFONTW elfLogFont;
        /// <summary>
        /// Always 2 bytes per character here: 128 bytes for this field and 64 for elfStyle.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;

        static tagENUMLOGFONTW() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagENUMLOGFONTEX
    {
        public tagLOGFONT elfLogFont;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;
        /// <summary>
        /// elfScript adds a third inline 32-character field after elfStyle; otherwise the layout
        /// matches tagENUMLOGFONT.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfScript;

        static tagENUMLOGFONTEX() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagENUMLOGFONTEXA
    {
        public tagLOGFONTA elfLogFont;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfScript;

        static tagENUMLOGFONTEXA() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagENUMLOGFONTEXW
    {
        public tagLOGFONTW elfLogFont;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfScript;

        static tagENUMLOGFONTEXW() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagEXTLOGFONT
    {
        public tagLOGFONT elfLogFont;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;
        /// <summary>
        /// Four uints follow the two inline strings directly, since Pack = 1 leaves no padding
        /// between them.
        /// </summary>
        public uint elfVersion;
        public uint elfStyleSize;
        public uint elfMatch;
        public uint elfReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] elfVendorId;
        public uint elfCulture;
        public tagPANOSE elfPanose;

        public void __Initialize__() => elfVendorId = new byte[4];
        /// <summary>
        /// Only elfVendorId is cloned; the string fields need no cloning because .NET strings are
        /// immutable.
        /// </summary>
        public void DeepCopy() => elfVendorId = (byte[])elfVendorId.Clone();

        static tagEXTLOGFONT() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagEXTLOGFONTA
    {
        public tagLOGFONTA elfLogFont;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;
        public uint elfVersion;
        public uint elfStyleSize;
        public uint elfMatch;
        public uint elfReserved;
        /// <summary>
        /// Same vendor-id handling as tagEXTLOGFONT; only the nested tagLOGFONTA and the character
        /// width of the strings differ.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] elfVendorId;
        public uint elfCulture;
        public tagPANOSE elfPanose;

        public void __Initialize__() => elfVendorId = new byte[4];
        public void DeepCopy() => elfVendorId = (byte[])elfVendorId.Clone();

        static tagEXTLOGFONTA() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagEXTLOGFONTW
    {
        public tagLOGFONTW elfLogFont;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string elfFullName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string elfStyle;
        public uint elfVersion;
        public uint elfStyleSize;
        public uint elfMatch;
        public uint elfReserved;
        /// <summary>
        /// Four inline bytes, allocated by __Initialize__ and cloned by DeepCopy as in the other
        /// two variants.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] elfVendorId;
        public uint elfCulture;
        public tagPANOSE elfPanose;

        public void __Initialize__() => elfVendorId = new byte[4];
        public void DeepCopy() => elfVendorId = (byte[])elfVendorId.Clone();

        static tagEXTLOGFONTW() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _RGNDATAHEADER
    {
        public uint dwSize;
        public uint iType;
        /// <summary>
        /// Four 4-byte counters occupy offsets 0 to 15 and rcBound starts at offset 16; the struct
        /// itself ties nCount and nRgnSize to nothing.
        /// </summary>
        public uint nCount;
        public uint nRgnSize;
        public Types.TRect rcBound;

        static _RGNDATAHEADER() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _RGNDATA
    {
        public _RGNDATAHEADER rdh;
        /// <summary>
        /// Buffer holds a pointer-sized integer placed directly after rdh, so any region data must
        /// live in memory outside this record.
        /// </summary>
        public nint Buffer;

        static _RGNDATA() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _ABC
    {
        public int abcA;
        /// <summary>
        /// abcB is unsigned while abcA and abcC are signed, so adding them mixes int and uint,
        /// which C# widens to long: -1 + 10u + 2 yields 11L.
        /// </summary>
        public uint abcB;
        public int abcC;

        static _ABC() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _ABCFLOAT
    {
        /// <summary>
        /// All three parts are float, so there is no signed/unsigned mixing as in _ABC; 12 bytes in
        /// all.
        /// </summary>
        public float abcfA;
        public float abcfB;
        public float abcfC;

        static _ABCFLOAT() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct _OUTLINETEXTMETRIC
    {
        public uint otmSize;
        public tagTEXTMETRIC otmTextMetrics;
        /// <summary>
        /// otmFiller is one byte, and with Pack = 1 otmPanoseNumber follows it with no alignment
        /// gap.
        /// </summary>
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
        public Types.TRect otmrcFontBox;
        public int otmMacAscent;
        public int otmMacDescent;
        public uint otmMacLineGap;
        public uint otmusMinimumPPEM;
        public Types.TPoint otmptSubscriptSize;
        public Types.TPoint otmptSubscriptOffset;
        public Types.TPoint otmptSuperscriptSize;
        public Types.TPoint otmptSuperscriptOffset;
        public uint otmsStrikeoutSize;
        public int otmsStrikeoutPosition;
        public int otmsUnderscoreSize;
        public int otmsUnderscorePosition;
        /// <summary>
        /// LPTStr makes each name a pointer-sized field referring to a separate null-terminated
        /// string rather than inline characters, with character width following CharSet.Auto.
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string otmpFamilyName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string otmpFaceName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string otmpStyleName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string otmpFullName;

        static _OUTLINETEXTMETRIC() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
