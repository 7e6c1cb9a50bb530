/*
 * Declares four getters that each return a SID as a raw IntPtr, plus ReleaseSID, which takes such
 * a pointer as input. All five use PreserveSig and return their HRESULTs as ints.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Mtx")]
    [Guid("51372AEA-CAE7-11CF-BE81-00AA00A2FA25")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISecurityProperty
    {
        [PreserveSig]
        int GetDirectCreatorSID(out IntPtr sid);
        [PreserveSig]
        int GetOriginalCreatorSID(out IntPtr sid);
        [PreserveSig]
        int GetDirectCallerSID(out IntPtr sid);
        [PreserveSig]
        int GetOriginalCallerSID(out IntPtr sid);
        [PreserveSig]
        int ReleaseSID(IntPtr sid);
    }
}
