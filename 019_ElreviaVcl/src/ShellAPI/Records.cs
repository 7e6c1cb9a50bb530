/*
 * Declares the managed layouts of the shell's file-info and execute-info records, each in three
 * forms. The neutral form takes the platform's default character width, the A form uses ANSI and
 * the W form uses Unicode. Callers pass or receive these through platform invoke. The marshaller
 * copies each string field either into an inline character buffer or out to a separate native
 * string, in the width that the struct's CharSet selects.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ShellAPI
{
    // The ShellAPI unit's records that its import declarations name, laid out as the Win32
    // headers declare them.

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct _SHFILEINFO
    {
        /// <summary>
        /// Pack = 1 places each field directly after the previous one with no alignment padding, so
        /// each marshalled offset is the sum of the sizes of the fields before it.
        /// </summary>
        public uint hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// ByValTStr embeds a fixed 260-character buffer in the record itself. A longer string is
        /// cut to fit along with its terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct _SHFILEINFOA
    {
        public uint hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// Under CharSet.Ansi these inline buffers hold one byte per character. The 260 + 80
        /// characters therefore take 340 bytes here and 680 bytes in the W form.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct _SHFILEINFOW
    {
        public uint hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct _SHELLEXECUTEINFO
    {
        /// <summary>
        /// The callee reads cbSize to learn which layout it was handed, so it has to hold the
        /// marshalled size of this struct before the call.
        /// </summary>
        public uint cbSize;
        public uint fMask;
        [Elrevia.Vcl.Windows.HWND] public uint hwnd;
        /// <summary>
        /// Unlike the inline buffers of the file-info records, these string fields marshal as
        /// pointers to separately allocated native copies, in the width that CharSet picks.
        /// </summary>
        public string lpVerb;
        public string lpFile;
        public string lpParameters;
        public string lpDirectory;
        public int nShow;
        public uint hInstApp;
        /// <summary>
        /// lpIDList stays a raw pointer because it refers to an item ID list rather than text, so
        /// the marshaller passes it through unconverted.
        /// </summary>
        public IntPtr lpIDList;
        public string lpClass;
        public uint hkeyClass;
        public uint dwHotKey;
        public uint hIcon;
        public uint hProcess;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct _SHELLEXECUTEINFOA
    {
        public uint cbSize;
        public uint fMask;
        [Elrevia.Vcl.Windows.HWND] public uint hwnd;
        public string lpVerb;
        public string lpFile;
        public string lpParameters;
        public string lpDirectory;
        public int nShow;
        public uint hInstApp;
        public IntPtr lpIDList;
        public string lpClass;
        public uint hkeyClass;
        public uint dwHotKey;
        public uint hIcon;
        public uint hProcess;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct _SHELLEXECUTEINFOW
    {
        public uint cbSize;
        public uint fMask;
        [Elrevia.Vcl.Windows.HWND] public uint hwnd;
        public string lpVerb;
        public string lpFile;
        public string lpParameters;
        public string lpDirectory;
        public int nShow;
        public uint hInstApp;
        public IntPtr lpIDList;
        public string lpClass;
        public uint hkeyClass;
        public uint dwHotKey;
        public uint hIcon;
        public uint hProcess;
    }
}
