/*
 * Declares a COM table keyed by IMoniker names. Register returns a value in dwRegister, which
 * Revoke and NoteChangeTime later take back. Every method uses PreserveSig, so callers must read
 * each HRESULT themselves.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActiveX")]
    [Guid("00000010-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRunningObjectTable
    {
        [PreserveSig]
        int Register(int grfFlags, [MarshalAs(UnmanagedType.IUnknown)] object unkObject, [MarshalAs(UnmanagedType.Interface)] IMoniker mkObjectName, out int dwRegister);
        [PreserveSig]
        int Revoke(int dwRegister);
        [PreserveSig]
        int IsRunning([MarshalAs(UnmanagedType.Interface)] IMoniker mkObjectName);
        [PreserveSig]
        int GetObject([MarshalAs(UnmanagedType.Interface)] IMoniker mkObjectName, [MarshalAs(UnmanagedType.Interface)] out object unkObject);
        /// <summary>
        /// filetime is [In] by ref, so the struct goes to the callee by address but is not copied
        /// back. GetTimeOfLastChange, by contrast, fills its struct through out.
        /// </summary>
        [PreserveSig]
        int NoteChangeTime(int dwRegister, [In] ref _FILETIME filetime);
        [PreserveSig]
        int GetTimeOfLastChange([MarshalAs(UnmanagedType.Interface)] IMoniker mkObjectName, out _FILETIME filetime);
        [PreserveSig]
        int EnumRunning(out IEnumMoniker enumMoniker);
    }
}
