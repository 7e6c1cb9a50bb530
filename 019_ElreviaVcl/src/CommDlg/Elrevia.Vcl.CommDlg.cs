/*
 * Declares managed layouts for the Windows common dialog structures of the open-file, color and
 * find/replace dialogs, and for open-file notifications, so they can cross to native code through
 * P/Invoke or Marshal calls. Pack = 1 places fields back to back with no padding, so field order
 * and sizes alone fix every offset. Where a layout comes in several variants, the variants differ
 * only in string marshalling: A types and tagOFNA set no CharSet and so default to ANSI, W types
 * use Unicode, and unsuffixed ones use Auto. Each struct's static constructor runs Unit's type
 * initializer.
 */
using global::System;
using global::System.Collections;
using global::System.ComponentModel;
using global::System.Runtime.InteropServices;

namespace Elrevia.Vcl.CommDlg
{
    /// <summary>
    /// Native dialogs expect lStructSize to hold the structure's size. Nothing here sets it, so
    /// callers fill it, for instance from Marshal.SizeOf(typeof(tagOFNA)).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagOFNA
    {
        public uint lStructSize;
        public uint hWndOwner;
        public int hInstance;
        /// <summary>
        /// LPStr marshals this string as ANSI, matching the A suffix on the name. With no CharSet
        /// given, the struct defaults to ANSI marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpstrFilter;
        /// <summary>
        /// Kept as a raw pointer so the caller can supply a writable buffer that native code fills;
        /// nMaxCustFilter gives its capacity.
        /// </summary>
        public IntPtr lpstrCustomFilter;
        public uint nMaxCustFilter;
        public uint nFilterIndex;
        /// <summary>
        /// Unlike the string fields, lpstrFile is a raw pointer, so a caller-allocated buffer of
        /// nMaxFile characters can receive the chosen path and be read back afterwards;
        /// lpstrFileTitle works the same way with nMaxFileTitle.
        /// </summary>
        public IntPtr lpstrFile;
        public uint nMaxFile;
        public IntPtr lpstrFileTitle;
        public uint nMaxFileTitle;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpstrInitialDir;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpstrTitle;
        public uint Flags;
        /// <summary>
        /// nFileOffset and nFileExtension are 16-bit positions inside the lpstrFile buffer that
        /// mark where the name and the extension begin.
        /// </summary>
        public ushort nFileOffset;
        public ushort nFileExtension;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpstrDefExt;
        public int lCustData;
        /// <summary>
        /// The delegate becomes a native function pointer when the struct is marshalled. It must
        /// stay referenced for as long as native code may call it, or the garbage collector can
        /// reclaim it.
        /// </summary>
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        public IntPtr pvReserved;
        public uint dwReserved;
        public uint FlagsEx;
        static tagOFNA() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /// <summary>
    /// Under CharSet.Auto, pszFile marshals as a wide string on Windows, whereas _OFNOTIFYA always
    /// uses ANSI.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public struct _OFNOTIFY
    {
        /// <summary>
        /// hdr comes first so a pointer to this struct can also be read as a plain notification
        /// header.
        /// </summary>
        public Elrevia.Vcl.Windows.tagNMHDR hdr;
        /// <summary>
        /// lpOFN stays a raw pointer. Reading the open-file structure it addresses needs a separate
        /// PtrToStructure call with the layout that matches the dialog's character set.
        /// </summary>
        public IntPtr lpOFN;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pszFile;
        static _OFNOTIFY() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _OFNOTIFYA
    {
        public Elrevia.Vcl.Windows.tagNMHDR hdr;
        public IntPtr lpOFN;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pszFile;
        static _OFNOTIFYA() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public struct _OFNOTIFYEX
    {
        public Elrevia.Vcl.Windows.tagNMHDR hdr;
        public IntPtr lpOFN;
        /// <summary>
        /// psf marshals as a COM interface pointer to a runtime-wrapped object, while pidl stays a
        /// raw pointer that the marshaller passes through untouched.
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public object psf;
        public IntPtr pidl;
        static _OFNOTIFYEX() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _OFNOTIFYEXA
    {
        public Elrevia.Vcl.Windows.tagNMHDR hdr;
        public IntPtr lpOFN;
        [MarshalAs(UnmanagedType.Interface)]
        public object psf;
        public IntPtr pidl;
        static _OFNOTIFYEXA() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /// <summary>
    /// lpCustColors points to the caller's custom-color array, which native code can read and
    /// update; rgbResult carries the color both in and out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public struct tagCHOOSECOLOR
    {
        public uint lStructSize;
        public uint hWndOwner;
        public uint hInstance;
        public uint rgbResult;
        public IntPtr lpCustColors;
        public uint Flags;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        static tagCHOOSECOLOR() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagCHOOSECOLORA
    {
        public uint lStructSize;
        public uint hWndOwner;
        public uint hInstance;
        public uint rgbResult;
        public IntPtr lpCustColors;
        public uint Flags;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        static tagCHOOSECOLORA() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /// <summary>
    /// CharSet.Unicode affects the string fields; lpTemplateName uses LPTStr, which on Windows also
    /// marshals wide.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    public struct tagCHOOSECOLORW
    {
        public uint lStructSize;
        public uint hWndOwner;
        public uint hInstance;
        public uint rgbResult;
        public IntPtr lpCustColors;
        public uint Flags;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        static tagCHOOSECOLORW() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /// <summary>
    /// The find and replace texts travel through raw buffers whose lengths are held in wFindWhatLen
    /// and wReplaceWithLen; as 16-bit fields, those lengths cannot exceed 65535.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public struct tagFINDREPLACE
    {
        public uint lStructSize;
        public uint hWndOwner;
        public int hInstance;
        public uint Flags;
        /// <summary>
        /// Raw pointers let the dialog write the user's text back into caller-owned memory, which
        /// string fields could not receive.
        /// </summary>
        public IntPtr lpstrFindWhat;
        public IntPtr lpstrReplaceWith;
        public ushort wFindWhatLen;
        public ushort wReplaceWithLen;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        static tagFINDREPLACE() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /// <summary>
    /// The ANSI find/replace variant uses the same fields in the same order as tagFINDREPLACE, so
    /// only string marshalling differs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagFINDREPLACEA
    {
        public uint lStructSize;
        public uint hWndOwner;
        public int hInstance;
        public uint Flags;
        public IntPtr lpstrFindWhat;
        public IntPtr lpstrReplaceWith;
        public ushort wFindWhatLen;
        public ushort wReplaceWithLen;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        static tagFINDREPLACEA() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    /// <summary>
    /// The Unicode find/replace variant has the same offsets as the other two, since Pack = 1 and
    /// identical field types fix the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    public struct tagFINDREPLACEW
    {
        public uint lStructSize;
        public uint hWndOwner;
        public int hInstance;
        public uint Flags;
        public IntPtr lpstrFindWhat;
        public IntPtr lpstrReplaceWith;
        public ushort wFindWhatLen;
        public ushort wReplaceWithLen;
        public int lCustData;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public TFNCommDlgHook lpfnHook;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpTemplateName;
        static tagFINDREPLACEW() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
