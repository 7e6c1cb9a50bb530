/*
 * Declares a COM interface whose two methods return HRESULT as int. Property-set arrays go in and
 * come out as raw pointers that the caller marshals by hand.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A79-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandProperties {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertySets, out IntPtr prgPropertySets);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetProperties(uint cPropertySets, IntPtr rgPropertySets);
    }
}
