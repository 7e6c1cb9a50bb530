/*
 * Declares the COM interface that hands out connection points, either all through an enumerator or
 * one matched by interface GUID. Both methods return HRESULT as int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IConnectionPointContainer {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumConnectionPoints(out IEnumConnectionPoints Enum);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int FindConnectionPoint([MarshalAs(UnmanagedType.LPStruct)] Guid iid, out IConnectionPoint cp);
    }
}
