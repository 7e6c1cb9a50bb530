/*
 * Same GUID and slot order as ICommandText but without PreserveSig, so every failing call throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A27-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandTextSC {
        void Cancel();
        void Execute([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, ref DBPARAMS pParams, IntPtr pcRowsAffected, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);
        void GetDBSession([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppSession);
        /// <summary>
        /// The Guid travels by reference and may come back changed. The command text arrives as a
        /// raw pointer, and the runtime does not convert it.
        /// </summary>
        void GetCommandText(ref Guid pguidDialect, out IntPtr ppwszCommand);
        void SetCommandText([MarshalAs(UnmanagedType.LPStruct)] Guid guidDialect, IntPtr pwszCommand);
    }
}
