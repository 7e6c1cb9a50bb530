/*
 * Declares the file, font, print and page-setup dialog records in Auto, Ansi and Unicode forms,
 * sequential and 1-byte packed so they can be passed straight to the common dialog functions.
 * Input strings such as the filter, title and default extension are marshalled from managed
 * strings, while output buffers are raw pointers the caller allocates, with lengths in characters
 * beside them. Hooks are delegates marshalled as function pointers, so each delegate must stay
 * referenced for as long as the dialog may call it.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.CommDlg
{
    // The CommDlg unit's dialog records that its import declarations name and no other file of
    // the unit holds, laid out as the Win32 headers declare them.

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagOFN
    {
        /// <summary>
        /// lStructSize must hold the record's marshalled size, e.g. Marshal.SizeOf of this type,
        /// before the call.
        /// </summary>
        public uint lStructSize;
        /// <summary>
        /// The owner window handle is held as a 32-bit uint; 0 means the dialog has no owner.
        /// </summary>
        public uint hWndOwner;
        public int hInstance;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrFilter;
        public IntPtr lpstrCustomFilter;
        public uint nMaxCustFilter;
        /// <summary>
        /// nFilterIndex is one-based, so 1 picks the first pair; 0 selects the custom filter.
        /// </summary>
        public uint nFilterIndex;
        /// <summary>
        /// lpstrFile carries both the initial name and the returned path, so its buffer must hold
        /// nMaxFile characters, the terminator included.
        /// </summary>
        public IntPtr lpstrFile;
        public uint nMaxFile;
        public IntPtr lpstrFileTitle;
        public uint nMaxFileTitle;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrInitialDir;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrTitle;
        public uint Flags;
        /// <summary>
        /// Character offsets into the returned path: for C:\a\b.txt, nFileOffset is 5 and
        /// nFileExtension is 7.
        /// </summary>
        public ushort nFileOffset;
        public ushort nFileExtension;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrDefExt;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        public IntPtr pvReserved;
        public uint dwReserved;
        /// <summary>
        /// FlagsEx sits at the very end, so it counts only when lStructSize covers the whole
        /// record.
        /// </summary>
        public uint FlagsEx;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagOFNW
    {
        public uint lStructSize;
        public uint hWndOwner;
        public int hInstance;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrFilter;
        public IntPtr lpstrCustomFilter;
        public uint nMaxCustFilter;
        public uint nFilterIndex;
        public IntPtr lpstrFile;
        /// <summary>
        /// In this form nMaxFile counts two-byte characters, so 260 means 520 bytes of buffer.
        /// </summary>
        public uint nMaxFile;
        public IntPtr lpstrFileTitle;
        public uint nMaxFileTitle;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrInitialDir;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrTitle;
        public uint Flags;
        public ushort nFileOffset;
        public ushort nFileExtension;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpstrDefExt;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        public IntPtr pvReserved;
        public uint dwReserved;
        public uint FlagsEx;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagCHOOSEFONT
    {
        public uint lStructSize;
        public uint hWndOwner;
        /// <summary>
        /// The printer device context whose fonts are listed when the flags ask for printer fonts.
        /// </summary>
        public uint hDC;
        /// <summary>
        /// Points at a caller-owned LOGFONT that seeds the dialog and receives the chosen font.
        /// </summary>
        public IntPtr lpLogFont;
        /// <summary>
        /// Returned in tenths of a point, so 120 means 12 points.
        /// </summary>
        public int iPointSize;
        public uint Flags;
        /// <summary>
        /// The chosen text colour as a COLORREF, 0x00BBGGRR.
        /// </summary>
        public uint rgbColors;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        public uint hInstance;
        public IntPtr lpszStyle;
        public ushort nFontType;
        /// <summary>
        /// nSizeMin and nSizeMax bound the selectable point sizes when the size-limit flag is set.
        /// </summary>
        public int nSizeMin;
        public int nSizeMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagCHOOSEFONTA
    {
        public uint lStructSize;
        public uint hWndOwner;
        public uint hDC;
        public IntPtr lpLogFont;
        public int iPointSize;
        public uint Flags;
        public uint rgbColors;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        public uint hInstance;
        public IntPtr lpszStyle;
        public ushort nFontType;
        public int nSizeMin;
        public int nSizeMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagCHOOSEFONTW
    {
        public uint lStructSize;
        public uint hWndOwner;
        public uint hDC;
        public IntPtr lpLogFont;
        public int iPointSize;
        public uint Flags;
        public uint rgbColors;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        public uint hInstance;
        public IntPtr lpszStyle;
        /// <summary>
        /// nFontType is a ushort, and the int fields that follow begin straight after it because
        /// Pack = 1 leaves no padding.
        /// </summary>
        public ushort nFontType;
        public int nSizeMin;
        public int nSizeMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagPD
    {
        public uint lStructSize;
        public uint hWndOwner;
        /// <summary>
        /// Global memory handles that the dialog may allocate or replace; the caller frees them
        /// afterwards.
        /// </summary>
        public uint hDevMode;
        public uint hDevNames;
        public uint hDC;
        public uint Flags;
        /// <summary>
        /// Page numbers are 16 bits wide, so nFromPage and nToPage range from 0 to 65535 and must
        /// lie within nMinPage..nMaxPage.
        /// </summary>
        public ushort nFromPage;
        public ushort nToPage;
        public ushort nMinPage;
        public ushort nMaxPage;
        /// <summary>
        /// The copy count passes both in and out.
        /// </summary>
        public ushort nCopies;
        public uint hInstance;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPrintHook;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnSetupHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpPrintTemplateName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpSetupTemplateName;
        public uint hPrintTemplate;
        public uint hSetupTemplate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagPDA
    {
        public uint lStructSize;
        public uint hWndOwner;
        public uint hDevMode;
        public uint hDevNames;
        public uint hDC;
        public uint Flags;
        public ushort nFromPage;
        public ushort nToPage;
        public ushort nMinPage;
        public ushort nMaxPage;
        public ushort nCopies;
        public uint hInstance;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPrintHook;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnSetupHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpPrintTemplateName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpSetupTemplateName;
        public uint hPrintTemplate;
        public uint hSetupTemplate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagPDW
    {
        public uint lStructSize;
        public uint hWndOwner;
        public uint hDevMode;
        public uint hDevNames;
        public uint hDC;
        public uint Flags;
        public ushort nFromPage;
        public ushort nToPage;
        public ushort nMinPage;
        public ushort nMaxPage;
        public ushort nCopies;
        public uint hInstance;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPrintHook;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnSetupHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpPrintTemplateName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpSetupTemplateName;
        public uint hPrintTemplate;
        public uint hSetupTemplate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagPSD
    {
        public uint lStructSize;
        public uint hwndOwner;
        public uint hDevMode;
        public uint hDevNames;
        public uint Flags;
        /// <summary>
        /// Paper size and margins are in thousandths of an inch or hundredths of a millimetre,
        /// chosen by a units flag in Flags.
        /// </summary>
        public TPoint ptPaperSize;
        public TRect rtMinMargin;
        /// <summary>
        /// Each side of rtMargin must be at least the matching side of rtMinMargin.
        /// </summary>
        public TRect rtMargin;
        public uint hInstance;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPageSetupHook;
        /// <summary>
        /// The setup hook handles dialog messages; the paint hook lets the caller draw the sample
        /// page.
        /// </summary>
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPagePaintHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpPageSetupTemplateName;
        public uint hPageSetupTemplate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagPSDA
    {
        public uint lStructSize;
        public uint hwndOwner;
        public uint hDevMode;
        public uint hDevNames;
        public uint Flags;
        public TPoint ptPaperSize;
        public TRect rtMinMargin;
        public TRect rtMargin;
        public uint hInstance;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPageSetupHook;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPagePaintHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpPageSetupTemplateName;
        public uint hPageSetupTemplate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagPSDW
    {
        public uint lStructSize;
        public uint hwndOwner;
        public uint hDevMode;
        public uint hDevNames;
        public uint Flags;
        public TPoint ptPaperSize;
        public TRect rtMinMargin;
        public TRect rtMargin;
        public uint hInstance;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPageSetupHook;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnPagePaintHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpPageSetupTemplateName;
        /// <summary>
        /// Read only when the template-handle flag is set in Flags.
        /// </summary>
        public uint hPageSetupTemplate;
    }
}
