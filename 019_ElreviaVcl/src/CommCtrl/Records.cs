/*
 * Declares sequential, 1-byte packed records for tree views, list views, headers, toolbars,
 * date-time pickers, image lists and links, matching what the common controls read and fill. Pack
 * = 1 places the fields back to back with no padding between them. Item and column records come in
 * Auto, Ansi and Unicode forms; their text is a raw pointer to a buffer the caller allocates,
 * sized by cchTextMax. Notification records start with a tagNMHDR, so the pointer that arrives
 * with a notification can be read first as the header and then as the full record.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.CommCtrl
{
    // The CommCtrl unit's records that its import declarations and notification wrappers name
    // and that no other file of the unit holds, laid out as the Win32 headers declare them.

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagTVITEM
    {
        /// <summary>
        /// mask says which of the following fields are valid or requested; the control reads or
        /// fills only those.
        /// </summary>
        public uint mask;
        public IntPtr hItem;
        public uint state;
        public uint stateMask;
        /// <summary>
        /// pszText points at a caller-owned buffer and cchTextMax is its length in characters, so a
        /// 260-character buffer in the W form takes 520 bytes.
        /// </summary>
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        /// <summary>
        /// cChildren tells the tree whether the item has children, so it can show an expand button
        /// before they are added.
        /// </summary>
        public int cChildren;
        /// <summary>
        /// The application's own value for the item, 32 bits wide here.
        /// </summary>
        public int lParam;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagTVITEMA
    {
        public uint mask;
        public uint hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public int lParam;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagTVITEMW
    {
        public uint mask;
        public uint hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public int lParam;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagTVITEMEX
    {
        public uint mask;
        public uint hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public int lParam;
        /// <summary>
        /// iIntegral, the item height in multiples of the standard height, is the field the EX
        /// forms add to the plain item record.
        /// </summary>
        public int iIntegral;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagTVITEMEXA
    {
        public uint mask;
        public uint hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public int lParam;
        public int iIntegral;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagTVITEMEXW
    {
        public uint mask;
        public uint hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int iSelectedImage;
        public int cChildren;
        public int lParam;
        public int iIntegral;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagLVITEM
    {
        public uint mask;
        /// <summary>
        /// iItem is the zero-based row and iSubItem the column, where 0 means the item itself.
        /// </summary>
        public int iItem;
        public int iSubItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int lParam;
        /// <summary>
        /// iIndent counts indentation in image widths.
        /// </summary>
        public int iIndent;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagLVITEMA
    {
        public uint mask;
        public int iItem;
        public int iSubItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int lParam;
        public int iIndent;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagLVITEMW
    {
        public uint mask;
        public int iItem;
        public int iSubItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public int lParam;
        public int iIndent;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagLVCOLUMN
    {
        public uint mask;
        /// <summary>
        /// fmt holds the alignment flags and cx the column width in pixels.
        /// </summary>
        public int fmt;
        public int cx;
        public IntPtr pszText;
        public int cchTextMax;
        public int iSubItem;
        public int iImage;
        /// <summary>
        /// iOrder is the column's display position, which can differ from its index.
        /// </summary>
        public int iOrder;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagLVCOLUMNA
    {
        public uint mask;
        public int fmt;
        public int cx;
        public IntPtr pszText;
        public int cchTextMax;
        public int iSubItem;
        public int iImage;
        public int iOrder;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagLVCOLUMNW
    {
        public uint mask;
        public int fmt;
        public int cx;
        public IntPtr pszText;
        public int cchTextMax;
        public int iSubItem;
        public int iImage;
        public int iOrder;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagLVFINDINFO
    {
        /// <summary>
        /// flags choose how the search matches: by the text in psz, by lParam, or near the point pt
        /// in the direction vkDirection.
        /// </summary>
        public uint flags;
        public IntPtr psz;
        public int lParam;
        public TPoint pt;
        public uint vkDirection;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagLVFINDINFOW
    {
        public uint flags;
        public IntPtr psz;
        public int lParam;
        public TPoint pt;
        public uint vkDirection;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagTVDISPINFO
    {
        /// <summary>
        /// The header comes first, so the notification can be read as a tagNMHDR before this record
        /// is chosen.
        /// </summary>
        public tagNMHDR hdr;
        public tagTVITEM item;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagLVDISPINFO
    {
        public tagNMHDR hdr;
        public tagLVITEM item;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagNMHEADER
    {
        /// <summary>
        /// pitem is a raw pointer to the header item that the notification concerns.
        /// </summary>
        public tagNMHDR hdr;
        public int iItem;
        public int iButton;
        public IntPtr pitem;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagNMTOOLBAR
    {
        public tagNMHDR hdr;
        public int iItem;
        /// <summary>
        /// The button record is embedded by value, so its full size lies between iItem and cchText.
        /// </summary>
        public _TBBUTTON tbButton;
        public int cchText;
        public IntPtr pszText;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagNMDATETIMESTRING
    {
        public tagNMHDR nmhdr;
        /// <summary>
        /// pszUserString is the text the user typed; st receives the parsed date and dwFlags the
        /// result status.
        /// </summary>
        public IntPtr pszUserString;
        public _SYSTEMTIME st;
        public uint dwFlags;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _IMAGELISTDRAWPARAMS
    {
        /// <summary>
        /// cbSize must hold this record's size before the call.
        /// </summary>
        public uint cbSize;
        public uint himl;
        public int i;
        [HDC] public uint hdcDst;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public int xBitmap;
        public int yBitmap;
        /// <summary>
        /// rgbBk and rgbFg are COLORREF values, 0x00BBGGRR, so pure red is 0x000000FF.
        /// </summary>
        public uint rgbBk;
        public uint rgbFg;
        public uint fStyle;
        public uint dwRop;
    }

    /// <summary>
    /// Unlike the records above, this one uses default packing, and its strings are inline arrays
    /// of 48 and 2084 characters, so in Unicode szID takes 96 bytes and szUrl 4168.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tagLITEM
    {
        public uint mask;
        public int iLink;
        public uint state;
        public uint stateMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2084)]
        public string szUrl;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tagNMLINK
    {
        /// <summary>
        /// The link item follows the header by value, so its ID and URL are read straight out of
        /// the notification.
        /// </summary>
        public tagNMHDR hdr;
        public tagLITEM item;
    }
}
