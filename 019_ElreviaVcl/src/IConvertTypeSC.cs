/*
 * Same GUID as IConvertType but without PreserveSig: a failure throws, and any success code, zero
 * or not, is discarded.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A88-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface IConvertTypeSC {
        void CanConvert(ushort wFromType, ushort wToType, uint dwConvertFlags);
    }
}
