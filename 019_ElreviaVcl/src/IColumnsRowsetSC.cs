/*
 * Declares a COM interface over IUnknown whose two methods have no PreserveSig, so the runtime
 * raises a failing HRESULT as an exception instead of returning it. Column and property-set arrays
 * travel as raw pointers that the caller lays out by hand.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A10-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface IColumnsRowsetSC {
        void GetAvailableColumns(ref uint pcOptColumns, ref IntPtr prgOptColumns);
        void GetColumnsRowset([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, uint cOptColumns, 
            IntPtr rgOptColumns, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, 
            IntPtr rgPropertySets, [MarshalAs(UnmanagedType.IUnknown)] out object pColRowset);
    }
}
