/*
 * Declares an IUnknown-based COM interface with four methods that return HRESULT as int, so
 * callers can tell success codes apart without exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733AA7-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandPersist {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int DeleteCommand(ref DBID pCommandID);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCurrentCommand(out IntPtr ppCommandID);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int LoadCommand(ref DBID pCommandID, uint dwFlags);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SaveCommand(ref DBID pCommandID, uint dwFlags);
    }
}
