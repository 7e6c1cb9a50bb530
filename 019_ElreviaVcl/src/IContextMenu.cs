/*
 * Declares a shell COM interface in IUnknown slot order with three methods that return HRESULT as
 * int. Menu and idCmd are pointer-sized values, and pszName is a raw pointer, so no string
 * conversion happens on it.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214E4-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface IContextMenu {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int QueryContextMenu([THandle]IntPtr Menu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InvokeCommand(ref _CMINVOKECOMMANDINFO lpici);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCommandString([THandle]IntPtr idCmd, uint uType, IntPtr pwReserved, IntPtr pszName, uint cchMax);
    }
}
