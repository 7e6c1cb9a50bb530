/*
 * Declares a one-method COM interface. CanConvert returns its HRESULT as int, so a nonzero success
 * code reaches the caller rather than being dropped.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A88-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface IConvertType {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CanConvert(ushort wFromType, ushort wToType, uint dwConvertFlags);
    }
}
