/*
 * Declares byte-packed, sequential layouts of Win32 user-interface records (menu items and
 * templates, drag-drop, text drawing, help, message boxes, MDI creation, system and accessibility
 * metrics, and GUI thread, cursor and window info) for passing to and from native calls. The types
 * hold no shared state and call nothing on each other. A few embed TPoint, TRect or tagLOGFONT by
 * value, so those bytes sit inline. Every struct's static constructor has the runtime run Unit's
 * class constructor, tying each layout to that unit's one-time setup. Several records come in
 * Auto, A and W forms whose fields match and whose CharSet differs.
 */
using Elrevia.Vcl.Types;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Windows
{
    /// <summary>
    /// Pack = 1 inserts no padding, so offsets are running sums of field sizes: dwFlags at 0, uPos
    /// at 4, hmenu at 8 and riid at 12. The two IntPtr fields then take the process pointer size, 4
    /// or 8 bytes each, while the uint fields stay 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMENUGETOBJECTINFO
    {
        public uint dwFlags;
        public uint uPos;
        public uint hmenu;
        public IntPtr riid;
        public IntPtr pvObj;
        static tagMENUGETOBJECTINFO()
        {
            // RunClassConstructor runs Unit's static constructor only if it has not run yet, so
            // repeating this call in every struct below does the work once.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// No field here is a string or char, so CharSet has nothing to act on and the Auto, A and W
    /// forms share one byte layout. Nine 4-byte fields, the pointer-sized dwTypeData, then cch and
    /// hbmpItem give Marshal.SizeOf = 44 + pointer size (48 in a 32-bit process, 52 in a 64-bit
    /// one), which is the value cbSize needs before a native call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMENUITEMINFO
    {
        public uint cbSize;
        public uint fMask;
        public uint fType;
        public uint fState;
        public uint wID;
        public uint hSubMenu;
        public uint hbmpChecked;
        public uint hbmpUnchecked;
        public uint dwItemData;
        /// <summary>
        /// A raw pointer, not a marshalled string: the caller owns the text buffer it points at and
        /// its encoding.
        /// </summary>
        public IntPtr dwTypeData;
        public uint cch;
        public uint hbmpItem;
        static tagMENUITEMINFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same layout and size rule as tagMENUITEMINFO; with no CharSet given C# uses Ansi, which
    /// still affects no field here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMENUITEMINFOA
    {
        public uint cbSize;
        public uint fMask;
        public uint fType;
        public uint fState;
        public uint wID;
        public uint hSubMenu;
        public uint hbmpChecked;
        public uint hbmpUnchecked;
        public uint dwItemData;
        public IntPtr dwTypeData;
        public uint cch;
        public uint hbmpItem;
        static tagMENUITEMINFOA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same layout again; the text at dwTypeData must be in the width the chosen native function
    /// reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMENUITEMINFOW
    {
        public uint cbSize;
        public uint fMask;
        public uint fType;
        public uint fState;
        public uint wID;
        public uint hSubMenu;
        public uint hbmpChecked;
        public uint hbmpUnchecked;
        public uint dwItemData;
        public IntPtr dwTypeData;
        public uint cch;
        public uint hbmpItem;
        static tagMENUITEMINFOW()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// ptDrop is a TPoint stored inline at offset 16, after four 4-byte fields, so dwControlData's
    /// offset depends on TPoint's marshalled size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagDROPSTRUCT
    {
        public uint hwndSource;
        public uint hwndSink;
        public uint wFmt;
        public uint dwData;
        public TPoint ptDrop;
        public uint dwControlData;
        static tagDROPSTRUCT()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Five 4-byte fields with no padding make Marshal.SizeOf 20, the value cbSize needs;
    /// uiLengthDrawn is filled in by native text drawing rather than read from the caller.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagDRAWTEXTPARAMS
    {
        public uint cbSize;
        public int iTabLength;
        public int iLeftMargin;
        public int iRightMargin;
        public uint uiLengthDrawn;
        static tagDRAWTEXTPARAMS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// MousePos follows five 4-byte fields and so starts at offset 20; hItemHandle is an int, 4
    /// bytes in any process.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagHELPINFO
    {
        public uint cbSize;
        public int iContextType;
        public int iCtrlId;
        public int hItemHandle;
        public uint dwContextId;
        public TPoint MousePos;
        static tagHELPINFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// The three LPTStr fields marshal as pointers to native string copies made for the call, and
    /// the delegate as a native function pointer. The delegate instance must stay referenced as
    /// long as native code may call it, or the garbage collector can reclaim it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMSGBOXPARAMS
    {
        public uint cbSize;
        public uint hwndOwner;
        public int hInstance;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszText;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszCaption;
        public uint dwStyle;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszIcon;
        public uint dwContextHelpId;
        [MarshalAs(UnmanagedType.FunctionPtr)] public TPRMsgBoxCallback lpfnMsgBoxCallback;
        public uint dwLanguageId;
        static tagMSGBOXPARAMS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same fields as tagMSGBOXPARAMS, with the C# default character set in place of Auto.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMSGBOXPARAMSA
    {
        public uint cbSize;
        public uint hwndOwner;
        public int hInstance;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszText;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszCaption;
        public uint dwStyle;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszIcon;
        public uint dwContextHelpId;
        [MarshalAs(UnmanagedType.FunctionPtr)] public TPRMsgBoxCallback lpfnMsgBoxCallback;
        public uint dwLanguageId;
        static tagMSGBOXPARAMSA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same fields again under CharSet.Unicode; the callback rule above holds here too.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMSGBOXPARAMSW
    {
        public uint cbSize;
        public uint hwndOwner;
        public int hInstance;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszText;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszCaption;
        public uint dwStyle;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszIcon;
        public uint dwContextHelpId;
        [MarshalAs(UnmanagedType.FunctionPtr)] public TPRMsgBoxCallback lpfnMsgBoxCallback;
        public uint dwLanguageId;
        static tagMSGBOXPARAMSW()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Two 16-bit fields, 4 bytes in all; in a native menu template, offset counts bytes from the
    /// end of this header to the first item record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MENUITEMTEMPLATEHEADER
    {
        public ushort versionNumber;
        public ushort offset;
        static MENUITEMTEMPLATEHEADER()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// mtOption sits at byte 0, mtID at byte 2 and the single UTF-16 unit of mtString at byte 4,
    /// giving a marshalled size of 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct MENUITEMTEMPLATE
    {
        public ushort mtOption;
        public ushort mtID;
        /// <summary>
        /// A managed array field is a reference; it is marshalled inline as the native template's
        /// one UTF-16 character.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public char[] mtString;
        /// <summary>
        /// A default or zeroed instance has mtString null; this gives it a fresh one-element array
        /// matching the one slot the ByValArray marshalling reserves. Call it before CopyString.
        /// </summary>
        public void __Initialize__() => mtString = new char[1];
        /// <summary>
        /// Assigning this struct copies only the array reference, so two copies share one buffer;
        /// calling this on a copy gives it its own clone. It throws NullReferenceException if
        /// mtString is still null.
        /// </summary>
        public void CopyString() => mtString = (char[])mtString.Clone();
        static MENUITEMTEMPLATE()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Fields follow fIcon with no padding, and the hotspot and bitmap handle fields are 4-byte
    /// uint values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _ICONINFO
    {
        public LongBool fIcon;
        public uint xHotspot;
        public uint yHotspot;
        public uint hbmMask;
        public uint hbmColor;
        static _ICONINFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// x, y, cx and cy are signed 4-byte ints, so a negative position such as x = -10 passes
    /// through unchanged; lParam is an int, 4 bytes in any process.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMDICREATESTRUCT
    {
        [MarshalAs(UnmanagedType.LPTStr)] public string szClass;
        [MarshalAs(UnmanagedType.LPTStr)] public string szTitle;
        public int hOwner;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint style;
        public int lParam;
        static tagMDICREATESTRUCT()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same fields as tagMDICREATESTRUCT under the C# default character set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMDICREATESTRUCTA
    {
        [MarshalAs(UnmanagedType.LPTStr)] public string szClass;
        [MarshalAs(UnmanagedType.LPTStr)] public string szTitle;
        public int hOwner;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint style;
        public int lParam;
        static tagMDICREATESTRUCTA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same fields again under CharSet.Unicode.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMDICREATESTRUCTW
    {
        [MarshalAs(UnmanagedType.LPTStr)] public string szClass;
        [MarshalAs(UnmanagedType.LPTStr)] public string szTitle;
        public int hOwner;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint style;
        public int lParam;
        static tagMDICREATESTRUCTW()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// With Pack = 1, szKeyphrase starts immediately after mkKeylist with no alignment gap, so
    /// mkSize must count the record exactly as laid out here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMULTIKEYHELPA
    {
        public uint mkSize;
        public AnsiChar mkKeylist;
        public IntPtr szKeyphrase;
        static tagMULTIKEYHELPA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// ByValTStr follows this struct's CharSet, so rgchMember is an inline buffer of 2 characters
    /// whose width Auto picks by platform. SizeConst = 2 counts the terminator, so one character of
    /// a longer string survives: "main" would arrive as "m".
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagHELPWININFO
    {
        public int wStructSize;
        public int x;
        public int y;
        public int dx;
        public int dy;
        public int wMax;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)] public string rgchMember;
        static tagHELPWININFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// With no CharSet the default is Ansi, so rgchMember is 2 single-byte characters and the
    /// record is 26 bytes: six ints plus two bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagHELPWININFOA
    {
        public int wStructSize;
        public int x;
        public int y;
        public int dx;
        public int dy;
        public int wMax;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)] public string rgchMember;
        static tagHELPWININFOA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// The five tagLOGFONT values are embedded inline, not by pointer. Marshal.SizeOf, and so the
    /// cbSize a native call checks, is therefore 40 bytes of 4-byte fields plus five times
    /// tagLOGFONT's marshalled size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagNONCLIENTMETRICS
    {
        public uint cbSize;
        public int iBorderWidth;
        public int iScrollWidth;
        public int iScrollHeight;
        public int iCaptionWidth;
        public int iCaptionHeight;
        public tagLOGFONT lfCaptionFont;
        public int iSmCaptionWidth;
        public int iSmCaptionHeight;
        public tagLOGFONT lfSmCaptionFont;
        public int iMenuWidth;
        public int iMenuHeight;
        public tagLOGFONT lfMenuFont;
        public tagLOGFONT lfStatusFont;
        public tagLOGFONT lfMessageFont;
        static tagNONCLIENTMETRICS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Five 4-byte fields give 20 bytes, the value cbSize needs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMINIMIZEDMETRICS
    {
        public uint cbSize;
        public int iWidth;
        public int iHorzGap;
        public int iVertGap;
        public int iArrange;
        static tagMINIMIZEDMETRICS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// 16 bytes of 4-byte fields come before the inline tagLOGFONTA, so cbSize is 16 plus that
    /// struct's size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagICONMETRICSA
    {
        public uint cbSize;
        public int iHorzSpacing;
        public int iVertSpacing;
        public int iTitleWrap;
        public tagLOGFONTA lfFont;
        static tagICONMETRICSA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Two 4-byte fields give 8 bytes, the value cbSize needs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagANIMATIONINFO
    {
        public uint cbSize;
        public int iMinAnimate;
        static tagANIMATIONINFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// lpszActivePort marshals as a pointer to a native string copy, while lpszPort is a raw IntPtr
    /// the caller allocates and frees itself.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagSERIALKEYS
    {
        public uint cbSize;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszActivePort;
        public IntPtr lpszPort;
        public uint iBaudRate;
        public uint iPortState;
        public uint iActive;
        static tagSERIALKEYS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same fields as tagSERIALKEYS under the C# default character set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagSERIALKEYSA
    {
        public uint cbSize;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszActivePort;
        public IntPtr lpszPort;
        public uint iBaudRate;
        public uint iPortState;
        public uint iActive;
        static tagSERIALKEYSA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same fields again under CharSet.Unicode.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagSERIALKEYSW
    {
        public uint cbSize;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszActivePort;
        public IntPtr lpszPort;
        public uint iBaudRate;
        public uint iPortState;
        public uint iActive;
        static tagSERIALKEYSW()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// cbSize and dwFlags take the first 8 bytes, and a null lpszDefaultScheme marshals as a null
    /// pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagHIGHCONTRAST
    {
        public uint cbSize;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszDefaultScheme;
        static tagHIGHCONTRAST()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same fields as tagHIGHCONTRAST under the C# default character set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagHIGHCONTRASTA
    {
        public uint cbSize;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszDefaultScheme;
        static tagHIGHCONTRASTA()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Two 4-byte fields give 8 bytes, the value cbSize needs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagSTICKYKEYS
    {
        public uint cbSize;
        public uint dwFlags;
        static tagSTICKYKEYS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Three 4-byte fields give 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagACCESSTIMEOUT
    {
        public uint cbSize;
        public uint dwFlags;
        public uint iTimeOutMSec;
        static tagACCESSTIMEOUT()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// Same 8-byte shape as tagSTICKYKEYS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagTOGGLEKEYS
    {
        public uint cbSize;
        public uint dwFlags;
        static tagTOGGLEKEYS()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// cbSize, flags and six 4-byte window handles take 32 bytes, so the inline rcCaret starts at
    /// offset 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagGUITHREADINFO
    {
        public uint cbSize;
        public uint flags;
        public uint hwndActive;
        public uint hwndFocus;
        public uint hwndCapture;
        public uint hwndMenuOwner;
        public uint hwndMoveSize;
        public uint hwndCaret;
        public TRect rcCaret;
        static tagGUITHREADINFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// cbSize, flags and hCursor take 12 bytes, so ptScreenPos starts at offset 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagCURSORINFO
    {
        public uint cbSize;
        public uint flags;
        public uint hCursor;
        public TPoint ptScreenPos;
        static tagCURSORINFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// rcWindow and rcClient are inline TRects right after cbSize. The two trailing ushort fields
    /// take 2 bytes each, and with Pack = 1 nothing pads them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagWINDOWINFO
    {
        public uint cbSize;
        public TRect rcWindow;
        public TRect rcClient;
        public uint dwStyle;
        public uint dwExStyle;
        public uint dwOtherStuff;
        public uint cxWindowBorders;
        public uint cyWindowBorders;
        public ushort atomWindowType;
        public ushort wCreatorVersion;
        static tagWINDOWINFO()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
