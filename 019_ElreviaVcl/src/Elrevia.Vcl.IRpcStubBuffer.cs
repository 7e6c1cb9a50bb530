/*
 * Declares seven stub methods in fixed vtable order, all with PreserveSig. Invoke takes the same
 * message struct and channel type as IRpcChannelBuffer. Disconnect and DebugServerRelease return
 * nothing.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActiveX")]
    [Guid("D5F56AFC-593B-101A-B569-08002B2DBF7A")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRpcStubBuffer
    {
        [PreserveSig]
        int Connect([MarshalAs(UnmanagedType.IUnknown)] object unkServer);
        [PreserveSig]
        void Disconnect();
        [PreserveSig]
        int Invoke(ref tagRPCOLEMESSAGE rpcmsg, IRpcChannelBuffer rpcChannelBuffer);
        /// <summary>
        /// The result is returned as an IntPtr rather than a wrapped object or an HRESULT. The
        /// runtime does no reference counting on that pointer.
        /// </summary>
        [PreserveSig]
        IntPtr IsIIDSupported([MarshalAs(UnmanagedType.LPStruct)] Guid iid);
        [PreserveSig]
        int CountRefs();
        [PreserveSig]
        int DebugServerQueryInterface([MarshalAs(UnmanagedType.Interface)] ref object pv);
        [PreserveSig]
        void DebugServerRelease(IntPtr pv);
    }
}
