/*
 * Exception-raising twin of ICommand that shares its GUID. Execute hands the rowset back as an
 * IUnknown-marshaled object, and pcRowsAffected stays a raw pointer, so a caller may pass
 * IntPtr.Zero.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A63-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandSC {
        void Cancel();
        void Execute([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, ref DBPARAMS pParams, IntPtr pcRowsAffected, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);
        void GetDBSession([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppSession);
    }
}
