using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.RichEdit
{
    // The RichEdit unit's records that the rich edit control sends with its messages (the
    // rich edit window's own layouts); no file of the unit held them.

    /// <summary>A range of characters: first and one past the last (-1 to the end).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _charrange
    {
        public int cpMin;
        public int cpMax;
    }

    /// <summary>EM_STREAMIN/EM_STREAMOUT: the cookie handed to the callback, the error it left, the callback.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _editstream
    {
        public int dwCookie;
        public int dwError;
        public Elrevia.Vcl.TEditStreamCallBack pfnCallback;
    }

    /// <summary>Character formatting (EM_GETCHARFORMAT/EM_SETCHARFORMAT): dwMask names the fields that count.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct CHARFORMAT2
    {
        public uint cbSize;
        public uint dwMask;
        public uint dwEffects;
        public int yHeight;
        public int yOffset;
        public uint crTextColor;
        public byte bCharSet;
        public byte bPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFaceName;
        public ushort wWeight;
        public short sSpacing;
        public uint crBackColor;
        public uint lcid;
        public uint dwReserved;
        public short sStyle;
        public ushort wKerning;
        public byte bUnderlineType;
        public byte bAnimation;
        public byte bRevAuthor;
        public byte bReserved1;
    }

    /// <summary>Paragraph formatting (EM_GETPARAFORMAT/EM_SETPARAFORMAT), with up to 32 tab stops.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PARAFORMAT2
    {
        public uint cbSize;
        public uint dwMask;
        public ushort wNumbering;
        public ushort wReserved;
        public int dxStartIndent;
        public int dxRightIndent;
        public int dxOffset;
        public ushort wAlignment;
        public short cTabCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] rgxTabs;
        public int dySpaceBefore;
        public int dySpaceAfter;
        public int dyLineSpacing;
        public short sStyle;
        public byte bLineSpacingRule;
        public byte bOutlineLevel;
        public ushort wShadingWeight;
        public ushort wShadingStyle;
        public ushort wNumberingStart;
        public ushort wNumberingStyle;
        public ushort wNumberingTab;
        public ushort wBorderSpace;
        public ushort wBorderWidth;
        public ushort wBorders;

        /// <summary>Makes the tab stop array a record sent to the window must carry.</summary>
        public void __Initialize__()
        {
            rgxTabs = new int[32];
        }
    }

    /// <summary>EM_FORMATRANGE: the device contexts to draw on and measure for, the area and page, the characters.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _formatrange
    {
        public uint hdc;
        public uint hdcTarget;
        public Elrevia.Vcl.Types.TRect rc;
        public Elrevia.Vcl.Types.TRect rcPage;
        public _charrange chrg;
    }

    /// <summary>EM_GETTEXTLENGTHEX: how to count (GTL_ flags) and in which code page.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct GETTEXTLENGTHEX
    {
        public uint flags;
        public uint codepage;
    }
}
