/*
 * Declares a COM channel interface whose message methods take a tagRPCOLEMESSAGE by ref. Because
 * of that, changes the callee makes to the message are seen by the caller. GetBuffer, SendReceive
 * and FreeBuffer all work on that same struct, and every method returns its HRESULT as an int.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActiveX")]
    [Guid("D5F56B60-593B-101A-B569-08002B2DBF7A")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRpcChannelBuffer
    {
        [PreserveSig]
        int GetBuffer(ref tagRPCOLEMESSAGE message, [MarshalAs(UnmanagedType.LPStruct)] Guid iid);
        [PreserveSig]
        int SendReceive(ref tagRPCOLEMESSAGE message, ref int status);
        [PreserveSig]
        int FreeBuffer(ref tagRPCOLEMESSAGE message);
        [PreserveSig]
        int GetDestCtx(out int dwDestContext, out object pvDestContext);
        [PreserveSig]
        int IsConnected();
    }
}
