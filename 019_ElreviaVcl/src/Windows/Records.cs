/*
 * Win32 records for the Windows unit's imports. Each is a sequential layout, most with Pack=1 so
 * that no padding falls between fields. The neutral, A and W forms of a record differ only in
 * CharSet, which sets the width of ByValTStr and char fields: one byte per character under Ansi
 * and two under Unicode. Inline arrays are managed arrays marshaled by ByValArray. A new record
 * therefore needs its __Initialize__ call before its arrays exist. A copied record shares its
 * arrays with the original until the copy calls the clone method beside __Initialize__.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Windows
{
    // The Windows unit's records that the import declarations and the records beside them name
    // and that no other file of the unit holds, laid out as the Win32 headers declare them.

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HHOOKAttribute : Attribute
    {
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _SECURITY_ATTRIBUTES
    {
        /// <summary>
        /// Callers set nLength to the record's byte size before passing it; in a 32-bit process,
        /// where each field takes 4 bytes, that is 12.
        /// </summary>
        public uint nLength;
        public IntPtr lpSecurityDescriptor;
        /// <summary>
        /// A BOOL; nonzero lets child processes inherit the handle.
        /// </summary>
        public int bInheritHandle;
    }

    /// <summary>
    /// Has no Pack, so the pointers keep natural alignment and SpinCount matches the width of
    /// ULONG_PTR. The system keeps the lock's state in these fields, so the record must stay at one
    /// address from initialization until deletion and is not edited by hand.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _RTL_CRITICAL_SECTION
    {
        public IntPtr DebugInfo;
        public int LockCount;
        public int RecursionCount;
        public IntPtr OwningThread;
        public IntPtr LockSemaphore;
        public UIntPtr SpinCount;
    }

    /// <summary>
    /// Offset and OffsetHigh form the 64-bit file position as OffsetHigh × 2^32 + Offset; 5 GiB is
    /// OffsetHigh 1 with Offset 1073741824. The system writes Internal and InternalHigh while the
    /// I/O runs, so the record must stay in place until the I/O completes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _OVERLAPPED
    {
        public uint Internal;
        public uint InternalHigh;
        public uint Offset;
        public uint OffsetHigh;
        public uint hEvent;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagLOGFONT
    {
        /// <summary>
        /// A negative lfHeight asks for a character height and a positive one for a cell height,
        /// both in logical units.
        /// </summary>
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        /// <summary>
        /// Italic, underline and strike-out are byte flags, where nonzero means on.
        /// </summary>
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        /// <summary>
        /// ByValTStr with SizeConst 32 holds at most 31 characters plus the terminating null; a
        /// longer name is cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>
    /// Under Ansi the face name takes 32 bytes, so the record is 60 bytes: five ints, eight bytes
    /// and the name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagLOGFONTA
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>
    /// Under Unicode the face name takes 64 bytes, which makes the record 92 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagLOGFONTW
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>
    /// Ten one-byte classification digits with no padding, 10 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagPANOSE
    {
        public byte bFamilyType;
        public byte bSerifStyle;
        public byte bWeight;
        public byte bProportion;
        public byte bContrast;
        public byte bStrokeVariation;
        public byte bArmStyle;
        public byte bLetterform;
        public byte bMidline;
        public byte bXHeight;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _cpinfo
    {
        /// <summary>
        /// GetCPInfo fills this record. MaxCharSize is 1 for single-byte code pages and 2 for
        /// double-byte ones. For double-byte code pages, LeadByte holds the lead-byte ranges as
        /// pairs, ended by a zero pair.
        /// </summary>
        public uint MaxCharSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] DefaultChar;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] LeadByte;
        /// <summary>
        /// Allocates both arrays at their declared lengths; in a default record they are null.
        /// </summary>
        public void __Initialize__() { DefaultChar = new byte[2]; LeadByte = new byte[12]; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagFONTSIGNATURE
    {
        /// <summary>
        /// fsUsb carries 128 bits of Unicode subset flags across four uints, and fsCsb carries 64
        /// bits of code-page flags across two.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] fsUsb;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public uint[] fsCsb;
        /// <summary>
        /// Copying the record copies only the array references, so both copies share one pair of
        /// arrays until ph is called on one of them.
        /// </summary>
        public void __Initialize__() { fsUsb = new uint[4]; fsCsb = new uint[2]; }
        // Called by the records that hold this one when they copy their arrays.
        public void ph() { fsUsb = (uint[])fsUsb.Clone(); fsCsb = (uint[])fsCsb.Clone(); }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagTEXTMETRIC
    {
        public int tmHeight;
        public int tmAscent;
        public int tmDescent;
        public int tmInternalLeading;
        public int tmExternalLeading;
        public int tmAveCharWidth;
        public int tmMaxCharWidth;
        public int tmWeight;
        public int tmOverhang;
        public int tmDigitizedAspectX;
        public int tmDigitizedAspectY;
        /// <summary>
        /// These four fields are the only ones that differ across the three forms: byte under Ansi,
        /// char under Unicode and Auto.
        /// </summary>
        public char tmFirstChar;
        public char tmLastChar;
        public char tmDefaultChar;
        public char tmBreakChar;
        /// <summary>
        /// Byte flags, where nonzero means set.
        /// </summary>
        public byte tmItalic;
        public byte tmUnderlined;
        public byte tmStruckOut;
        public byte tmPitchAndFamily;
        public byte tmCharSet;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagTEXTMETRICA
    {
        public int tmHeight;
        public int tmAscent;
        public int tmDescent;
        public int tmInternalLeading;
        public int tmExternalLeading;
        public int tmAveCharWidth;
        public int tmMaxCharWidth;
        public int tmWeight;
        public int tmOverhang;
        public int tmDigitizedAspectX;
        public int tmDigitizedAspectY;
        public byte tmFirstChar;
        public byte tmLastChar;
        public byte tmDefaultChar;
        public byte tmBreakChar;
        public byte tmItalic;
        public byte tmUnderlined;
        public byte tmStruckOut;
        public byte tmPitchAndFamily;
        public byte tmCharSet;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagTEXTMETRICW
    {
        public int tmHeight;
        public int tmAscent;
        public int tmDescent;
        public int tmInternalLeading;
        public int tmExternalLeading;
        public int tmAveCharWidth;
        public int tmMaxCharWidth;
        public int tmWeight;
        public int tmOverhang;
        public int tmDigitizedAspectX;
        public int tmDigitizedAspectY;
        public char tmFirstChar;
        public char tmLastChar;
        public char tmDefaultChar;
        public char tmBreakChar;
        public byte tmItalic;
        public byte tmUnderlined;
        public byte tmStruckOut;
        public byte tmPitchAndFamily;
        public byte tmCharSet;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagNEWTEXTMETRIC
    {
        /// <summary>
        /// The text metrics come first and by value, so the start of this record reads as a
        /// tagTEXTMETRIC. The A and W forms each pair with the matching metric form.
        /// </summary>
        public tagTEXTMETRIC tm;
        public uint ntmFlags;
        /// <summary>
        /// ntmSizeEM is the size of the font's em square in notional units.
        /// </summary>
        public uint ntmSizeEM;
        public uint ntmCellHeight;
        public uint ntmAvgWidth;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagNEWTEXTMETRICA
    {
        public tagTEXTMETRICA tm;
        public uint ntmFlags;
        public uint ntmSizeEM;
        public uint ntmCellHeight;
        public uint ntmAvgWidth;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagNEWTEXTMETRICW
    {
        public tagTEXTMETRICW tm;
        public uint ntmFlags;
        public uint ntmSizeEM;
        public uint ntmCellHeight;
        public uint ntmAvgWidth;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagENUMLOGFONTEXDVW
    {
        /// <summary>
        /// Both parts are held by value, so their layouts decide this record's offsets.
        /// </summary>
        public tagENUMLOGFONTEXW elfEnumLogfontEx;
        public tagDESIGNVECTOR elfDesignVector;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagAXISINFOW
    {
        public int axMinValue;
        public int axMaxValue;
        /// <summary>
        /// 16 UTF-16 characters hold an axis name of at most 15 characters plus the null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string axAxisName;
    }

    /// <summary>
    /// Pack=2 keeps the record at 18 bytes (4 + 4 + 2 + 4 × 2), so the menu, class and title arrays
    /// that follow in a dialog template begin right after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct DLGTEMPLATE
    {
        public uint style;
        public uint dwExtendedStyle;
        /// <summary>
        /// cdit counts the item templates that follow. x, y, cx and cy are in dialog units.
        /// </summary>
        public ushort cdit;
        public short x;
        public short y;
        public short cx;
        public short cy;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMEASUREITEMSTRUCT
    {
        /// <summary>
        /// The owner of an owner-drawn control receives this with WM_MEASUREITEM and writes
        /// itemWidth and itemHeight before returning.
        /// </summary>
        public uint CtlType;
        public uint CtlID;
        public uint itemID;
        public uint itemWidth;
        public uint itemHeight;
        public uint itemData;
    }

    /// <summary>
    /// WM_COMPAREITEM sends this for a sorted owner-drawn list. The handler compares the two items
    /// and returns -1, 0 or 1 for before, equal or after.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagCOMPAREITEMSTRUCT
    {
        public uint CtlType;
        public uint CtlID;
        /// <summary>
        /// A plain uint handle; the HWND tag is only for readers.
        /// </summary>
        [HWND] public uint hwndItem;
        public uint itemID1;
        public uint itemData1;
        public uint itemID2;
        public uint itemData2;
        public uint dwLocaleId;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public unsafe struct _OSVERSIONINFO
    {
        /// <summary>
        /// dwOSVersionInfoSize must hold the record's size before the record goes to GetVersionEx:
        /// 148 bytes, five uints plus the 128-byte buffer.
        /// </summary>
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;
        /// <summary>
        /// The fixed buffer keeps the text inline in the struct, so it is read through unsafe code
        /// up to the first zero byte.
        /// </summary>
        public fixed byte szCSDVersion[128];
    }

    /// <summary>
    /// These fields are the printer arm of the header's unions; the display arm reads the same
    /// bytes differently. dmSize must hold the record's size, and dmDriverExtra the count of driver
    /// bytes that follow it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct _devicemode
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public ushort dmSpecVersion;
        public ushort dmDriverVersion;
        public ushort dmSize;
        public ushort dmDriverExtra;
        /// <summary>
        /// One bit per member; a driver reads only the members whose bits are set.
        /// </summary>
        public uint dmFields;
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public ushort dmLogPixels;
        public uint dmBitsPerPel;
        public uint dmPelsWidth;
        public uint dmPelsHeight;
        public uint dmDisplayFlags;
        public uint dmDisplayFrequency;
        public uint dmICMMethod;
        public uint dmICMIntent;
        public uint dmMediaType;
        public uint dmDitherType;
        public uint dmReserved1;
        public uint dmReserved2;
        public uint dmPanningWidth;
        public uint dmPanningHeight;
    }

    /// <summary>
    /// With 32-byte names, the Ansi form is 156 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct _devicemodeA
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public ushort dmSpecVersion;
        public ushort dmDriverVersion;
        public ushort dmSize;
        public ushort dmDriverExtra;
        public uint dmFields;
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public ushort dmLogPixels;
        public uint dmBitsPerPel;
        public uint dmPelsWidth;
        public uint dmPelsHeight;
        public uint dmDisplayFlags;
        public uint dmDisplayFrequency;
        public uint dmICMMethod;
        public uint dmICMIntent;
        public uint dmMediaType;
        public uint dmDitherType;
        public uint dmReserved1;
        public uint dmReserved2;
        public uint dmPanningWidth;
        public uint dmPanningHeight;
    }

    /// <summary>
    /// With 64-byte names, the Unicode form is 220 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct _devicemodeW
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public ushort dmSpecVersion;
        public ushort dmDriverVersion;
        public ushort dmSize;
        public ushort dmDriverExtra;
        public uint dmFields;
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public ushort dmLogPixels;
        public uint dmBitsPerPel;
        public uint dmPelsWidth;
        public uint dmPelsHeight;
        public uint dmDisplayFlags;
        public uint dmDisplayFrequency;
        public uint dmICMMethod;
        public uint dmICMIntent;
        public uint dmMediaType;
        public uint dmDitherType;
        public uint dmReserved1;
        public uint dmReserved2;
        public uint dmPanningWidth;
        public uint dmPanningHeight;
    }

    /// <summary>
    /// Maps a point as x' = x × eM11 + y × eM21 + eDx and y' = x × eM12 + y × eM22 + eDy. With eM11
    /// = eM22 = 2, eDx = 10 and the rest 0, the point (3, 4) goes to (16, 8).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagXFORM
    {
        public float eM11;
        public float eM12;
        public float eM21;
        public float eM22;
        public float eDx;
        public float eDy;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagHANDLETABLE
    {
        /// <summary>
        /// Declared with one entry, and marshaling copies only that first entry; the real table has
        /// one handle per object the metafile defines.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public uint[] objectHandle;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMETARECORD
    {
        /// <summary>
        /// rdSize counts the 16-bit words of the whole record, so the parameters run on for rdSize
        /// − 3 words; rdSize 5 means two parameter words.
        /// </summary>
        public uint rdSize;
        public ushort rdFunction;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public ushort[] rdParm;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagENHMETARECORD
    {
        public uint iType;
        /// <summary>
        /// nSize counts bytes and is a multiple of 4; dParm runs on for (nSize − 8) / 4 DWORDs.
        /// </summary>
        public uint nSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public uint[] dParm;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagCOLORADJUSTMENT
    {
        /// <summary>
        /// caSize holds 24, the byte size of twelve 16-bit fields.
        /// </summary>
        public ushort caSize;
        public ushort caFlags;
        public ushort caIlluminantIndex;
        public ushort caRedGamma;
        public ushort caGreenGamma;
        public ushort caBlueGamma;
        public ushort caReferenceBlack;
        public ushort caReferenceWhite;
        public short caContrast;
        public short caBrightness;
        public short caColorfulness;
        public short caRedGreenTint;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagBITMAPINFOHEADER
    {
        /// <summary>
        /// biSize holds 40, the size of this header. A positive biHeight stores rows bottom-up and
        /// a negative one top-down. Each row is padded to a multiple of 4 bytes, so width 10 at 24
        /// bits per pixel takes ((10 × 24 + 31) / 32) × 4 = 32 bytes rather than 30.
        /// </summary>
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagBITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        /// <summary>
        /// bmWidthBytes is the row stride in bytes as the system reports it.
        /// </summary>
        public int bmWidthBytes;
        public ushort bmPlanes;
        public ushort bmBitsPixel;
        public IntPtr bmBits;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagPIXELFORMATDESCRIPTOR
    {
        /// <summary>
        /// nSize holds 40 and nVersion holds 1; with Pack=1 the record is exactly 40 bytes.
        /// </summary>
        public ushort nSize;
        public ushort nVersion;
        public uint dwFlags;
        public byte iPixelType;
        public byte cColorBits;
        public byte cRedBits;
        public byte cRedShift;
        public byte cGreenBits;
        public byte cGreenShift;
        public byte cBlueBits;
        public byte cBlueShift;
        public byte cAlphaBits;
        public byte cAlphaShift;
        public byte cAccumBits;
        public byte cAccumRedBits;
        public byte cAccumGreenBits;
        public byte cAccumBlueBits;
        public byte cAccumAlphaBits;
        public byte cDepthBits;
        public byte cStencilBits;
        public byte cAuxBuffers;
        public byte iLayerType;
        public byte bReserved;
        public uint dwLayerMask;
        public uint dwVisibleMask;
        public uint dwDamageMask;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMOUSEINPUT
    {
        /// <summary>
        /// dx and dy are relative motion unless dwFlags asks for absolute coordinates, which are
        /// scaled 0 to 65535 across the screen.
        /// </summary>
        public int dx;
        public int dy;
        public uint mouseData;
        public uint dwFlags;
        public uint time;
        public uint dwExtraInfo;
    }

    /// <summary>
    /// The 20-byte COFF file header of a PE image. SizeOfOptionalHeader gives the number of
    /// optional-header bytes that follow before the section table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _IMAGE_FILE_HEADER
    {
        public ushort Machine;
        public ushort NumberOfSections;
        public uint TimeDateStamp;
        public uint PointerToSymbolTable;
        public uint NumberOfSymbols;
        public ushort SizeOfOptionalHeader;
        public ushort Characteristics;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _IMAGE_OPTIONAL_HEADER
    {
        /// <summary>
        /// The 32-bit PE32 form, with BaseOfData and a 32-bit ImageBase; Magic tells it apart from
        /// the 64-bit form. 96 bytes come before DataDirectory.
        /// </summary>
        public ushort Magic;
        public byte MajorLinkerVersion;
        public byte MinorLinkerVersion;
        public uint SizeOfCode;
        public uint SizeOfInitializedData;
        public uint SizeOfUninitializedData;
        public uint AddressOfEntryPoint;
        public uint BaseOfCode;
        public uint BaseOfData;
        public uint ImageBase;
        public uint SectionAlignment;
        public uint FileAlignment;
        public ushort MajorOperatingSystemVersion;
        public ushort MinorOperatingSystemVersion;
        public ushort MajorImageVersion;
        public ushort MinorImageVersion;
        public ushort MajorSubsystemVersion;
        public ushort MinorSubsystemVersion;
        public uint Win32VersionValue;
        public uint SizeOfImage;
        public uint SizeOfHeaders;
        public uint CheckSum;
        public ushort Subsystem;
        public ushort DllCharacteristics;
        public uint SizeOfStackReserve;
        public uint SizeOfStackCommit;
        public uint SizeOfHeapReserve;
        public uint SizeOfHeapCommit;
        public uint LoaderFlags;
        /// <summary>
        /// Tells how many DataDirectory entries are meaningful; the array here is always 16 long.
        /// </summary>
        public uint NumberOfRvaAndSizes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public _IMAGE_DATA_DIRECTORY[] DataDirectory;
        /// <summary>
        /// Allocates the 16 directory entries; DataDirectory is null until this runs.
        /// </summary>
        public void __Initialize__() { DataDirectory = new _IMAGE_DATA_DIRECTORY[16]; }
        // Called by the headers that hold this record when they copy their arrays.
        public void ow() { DataDirectory = (_IMAGE_DATA_DIRECTORY[])DataDirectory.Clone(); }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct val_context
    {
        public int valuelen;
        public IntPtr value_context;
        public IntPtr val_buff_ptr;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagCIEXYZ
    {
        /// <summary>
        /// Each coordinate is 2.30 fixed point, the int divided by 2^30, so 1.0 is 1073741824.
        /// </summary>
        public int ciexyzX;
        public int ciexyzY;
        public int ciexyzZ;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagCIEXYZTRIPLE
    {
        /// <summary>
        /// Three 12-byte endpoints, 36 bytes in all.
        /// </summary>
        public tagCIEXYZ ciexyzRed;
        public tagCIEXYZ ciexyzGreen;
        public tagCIEXYZ ciexyzBlue;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagLOGCOLORSPACEW
    {
        /// <summary>
        /// lcsSize holds 588: five 4-byte fields, the 36-byte endpoints, three gammas and 520 bytes
        /// of file name.
        /// </summary>
        public uint lcsSignature;
        public uint lcsVersion;
        public uint lcsSize;
        public int lcsCSType;
        public int lcsIntent;
        public tagCIEXYZTRIPLE lcsEndpoints;
        public uint lcsGammaRed;
        public uint lcsGammaGreen;
        public uint lcsGammaBlue;
        /// <summary>
        /// 260 UTF-16 characters, so at most 259 plus the null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string lcsFilename;
    }

    /// <summary>
    /// Marker for font handles, like the other handle attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HFONTAttribute : Attribute
    {
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _SYSTEMTIME
    {
        /// <summary>
        /// Eight 16-bit fields, 16 bytes in all. wMonth counts from 1, and wDayOfWeek counts from 0
        /// for Sunday.
        /// </summary>
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagSCROLLINFO
    {
        /// <summary>
        /// cbSize holds 28, the size of seven 4-byte fields. fMask picks which of the remaining
        /// fields are read or written. The highest position is nMax − nPage + 1, so nMin 0, nMax 99
        /// and nPage 10 allow nPos up to 90.
        /// </summary>
        public uint cbSize;
        public uint fMask;
        public int nMin;
        public int nMax;
        public uint nPage;
        public int nPos;
        public int nTrackPos;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _WIN32_FIND_DATA
    {
        public uint dwFileAttributes;
        public _FILETIME ftCreationTime;
        public _FILETIME ftLastAccessTime;
        public _FILETIME ftLastWriteTime;
        /// <summary>
        /// The file size is nFileSizeHigh × 2^32 + nFileSizeLow; High 2 with Low 0 makes 8589934592
        /// bytes.
        /// </summary>
        public uint nFileSizeHigh;
        public uint nFileSizeLow;
        public uint dwReserved0;
        public uint dwReserved1;
        /// <summary>
        /// 260 characters hold the full name, and 14 hold the short 8.3 name with its null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string cFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string cAlternateFileName;
    }
}
