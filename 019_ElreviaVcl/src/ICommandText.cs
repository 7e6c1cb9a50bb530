/*
 * Declares a COM interface that restates Cancel, Execute and GetDBSession ahead of its own two
 * methods. A ComImport interface takes no slots from another interface, and the native table lists
 * those inherited methods first. All five methods return HRESULT as int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A27-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandText {

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Cancel();

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Execute([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, ref DBPARAMS pParams, IntPtr pcRowsAffected, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDBSession([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppSession);

        /// <summary>
        /// pguidDialect is passed by reference, so its value is both sent and written back.
        /// ppwszCommand returns as an unconverted pointer that the caller reads itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCommandText(ref Guid pguidDialect, out IntPtr ppwszCommand);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetCommandText([MarshalAs(UnmanagedType.LPStruct)] Guid guidDialect, IntPtr pwszCommand);
    }
}
