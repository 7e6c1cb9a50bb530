/*
 * Declares a COM connection point interface over IUnknown, with every method returning HRESULT as
 * int. Registering a sink object through Advise yields an int cookie, which Unadvise later takes
 * to detach that sink. GetConnectionPointContainer leads back to the container, which hands out
 * this interface through FindConnectionPoint.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("B196B286-BAB4-101A-B69C-00AA00341D07"), TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IConnectionPoint {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetConnectionInterface(out Guid iid);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetConnectionPointContainer(out IConnectionPointContainer cpc);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Advise([In, MarshalAs(UnmanagedType.IUnknown)] object unkSink, out int dwCookie);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Unadvise(int dwCookie);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumConnections(out IEnumConnections Enum);
    }
}
