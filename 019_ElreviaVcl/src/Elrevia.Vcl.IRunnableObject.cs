/*
 * Declares five methods in fixed vtable order. IsRunning returns a LongBool directly from its slot
 * rather than an HRESULT. The others return their HRESULT as an int, and none of them throws.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActiveX")]
    [Guid("00000126-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRunnableObject
    {
        [PreserveSig]
        int GetRunningClass(out Guid clsid);
        [PreserveSig]
        int Run([In, MarshalAs(UnmanagedType.Interface)] IBindCtx bc);
        [PreserveSig]
        LongBool IsRunning();
        [PreserveSig]
        int LockRunning(LongBool fLock, LongBool fLastUnlockCloses);
        [PreserveSig]
        int SetContainedObject(LongBool fContained);
    }
}
