using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ShellAPI
{
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _DRAGINFOW
    {
        /// <summary>uint</summary>
        public uint uSize;
        /// <summary>Elrevia.Vcl.Types.TPoint</summary>
        public TPoint pt;
        /// <summary>Elrevia.Delphi.LongBool</summary>
        public LongBool fNC;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpFileList;
        /// <summary>uint</summary>
        public uint grfKeyState;
    }
    /// <summary>Strukturdefinition</summary>
    public struct _AppBarData
    {
        /// <summary>uint</summary>
        public uint cbSize;
        /// <summary>uint</summary>
        public uint hWnd;
        /// <summary>uint</summary>
        public uint uCallbackMessage;
        /// <summary>uint</summary>
        public uint uEdge;
        /// <summary>Elrevia.Vcl.Types.TRect</summary>
        public TRect rc;
        /// <summary>int</summary>
        public int lParam;
    }
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct _SHFILEOPSTRUCT
    {
        /// <summary>uint</summary>
        public uint Wnd;
        /// <summary>uint</summary>
        public uint wFunc;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pFrom;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pTo;
        /// <summary>ushort</summary>
        public ushort fFlags;
        /// <summary>Elrevia.Delphi.LongBool</summary>
        public LongBool fAnyOperationsAborted;
        /// <summary>nint</summary>
        public nint hNameMappings;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszProgressTitle;
    }
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _SHFILEOPSTRUCTA
    {
        /// <summary>uint</summary>
        public uint Wnd;
        /// <summary>uint</summary>
        public uint wFunc;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pFrom;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pTo;
        /// <summary>ushort</summary>
        public ushort fFlags;
        /// <summary>Elrevia.Delphi.LongBool</summary>
        public LongBool fAnyOperationsAborted;
        /// <summary>nint</summary>
        public nint hNameMappings;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszProgressTitle;
    }
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct _SHFILEOPSTRUCTW
    {
        /// <summary>uint</summary>
        public uint Wnd;
        /// <summary>uint</summary>
        public uint wFunc;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pFrom;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pTo;
        /// <summary>ushort</summary>
        public ushort fFlags;
        /// <summary>Elrevia.Delphi.LongBool</summary>
        public LongBool fAnyOperationsAborted;
        /// <summary>nint</summary>
        public nint hNameMappings;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszProgressTitle;
    }
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _SHNAMEMAPPING
    {
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pszOldPath;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pszNewPath;
        /// <summary>int</summary>
        public int cchOldPath;
        /// <summary>int</summary>
        public int cchNewPath;
    }
    /// <summary>Strukturdefinition</summary>
    public struct _SHNAMEMAPPINGA
    {
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pszOldPath;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pszNewPath;
        /// <summary>int</summary>
        public int cchOldPath;
        /// <summary>int</summary>
        public int cchNewPath;
    }
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _SHNAMEMAPPINGW
    {
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pszOldPath;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pszNewPath;
        /// <summary>int</summary>
        public int cchOldPath;
        /// <summary>int</summary>
        public int cchNewPath;
    }
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct _NOTIFYICONDATA
    {
        /// <summary>uint</summary>
        public uint cbSize;
        /// <summary>uint</summary>
        public uint Wnd;
        /// <summary>uint</summary>
        public uint uID;
        /// <summary>uint</summary>
        public uint uFlags;
        /// <summary>uint</summary>
        public uint uCallbackMessage;
        /// <summary>uint</summary>
        public uint hIcon;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szTip;
    }
    /// <summary>Strukturdefinition</summary>
    public struct _NOTIFYICONDATAA
    {
        /// <summary>uint</summary>
        public uint cbSize;
        /// <summary>uint</summary>
        public uint Wnd;
        /// <summary>uint</summary>
        public uint uID;
        /// <summary>uint</summary>
        public uint uFlags;
        /// <summary>uint</summary>
        public uint uCallbackMessage;
        /// <summary>uint</summary>
        public uint hIcon;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szTip;
    }
    /// <summary>Strukturdefinition</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _NOTIFYICONDATAW
    {
        /// <summary>uint</summary>
        public uint cbSize;
        /// <summary>uint</summary>
        public uint Wnd;
        /// <summary>uint</summary>
        public uint uID;
        /// <summary>uint</summary>
        public uint uFlags;
        /// <summary>uint</summary>
        public uint uCallbackMessage;
        /// <summary>uint</summary>
        public uint hIcon;
        /// <summary>string</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szTip;
    }
}
