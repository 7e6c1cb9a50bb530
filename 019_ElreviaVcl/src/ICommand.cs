/*
 * Declares an IUnknown-based COM interface whose methods return raw HRESULT codes as int because
 * of PreserveSig. Native slots follow declaration order, so Cancel, Execute and GetDBSession must
 * stay in this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A63-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommand {

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Cancel();

        /// <summary>
        /// riid goes out as a pointer to a GUID. pcRowsAffected is a bare IntPtr, so a caller may
        /// pass IntPtr.Zero or a pointer to its own buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Execute([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, ref DBPARAMS pParams, IntPtr pcRowsAffected, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDBSession([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppSession);
    }
}
