/*
 * Connect takes an IRpcChannelBuffer marshalled as a COM interface. Disconnect is void under
 * PreserveSig, so it reports no failure at all.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActiveX")]
    [Guid("D5F56A34-593B-101A-B569-08002B2DBF7A")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRpcProxyBuffer
    {
        [PreserveSig]
        int Connect([In, MarshalAs(UnmanagedType.Interface)] IRpcChannelBuffer rpcChannelBuffer);
        [PreserveSig]
        void Disconnect();
    }
}
