/*
 * Same GUID and slots as ICommandProperties but without PreserveSig, so failures throw.
 * GetProperties writes the set count through the ref argument and the array through a raw pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A79-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandPropertiesSC {
        void GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertySets, out IntPtr prgPropertySets);
        void SetProperties(uint cPropertySets, IntPtr rgPropertySets);
    }
}
