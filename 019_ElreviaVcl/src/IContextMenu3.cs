/*
 * Declares a COM interface that restates the four IContextMenu2 methods in the same order and then
 * adds HandleMenuMsg2, because a ComImport interface has no inherited slots. Each method returns
 * HRESULT as int.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("BCFCE0A0-EC17-11d0-8D10-00A0C90F2719"), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface IContextMenu3 {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int QueryContextMenu([THandle]IntPtr Menu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InvokeCommand(ref _CMINVOKECOMMANDINFO lpici);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCommandString([THandle]IntPtr idCmd, uint uType, IntPtr pwReserved, IntPtr pszName, uint cchMax);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int HandleMenuMsg(uint uMsg, IntPtr WParam, IntPtr LParam);

        /// <summary>
        /// lpResult is passed by reference, so a value the callee writes comes back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int HandleMenuMsg2(uint uMsg, IntPtr wParam, IntPtr lParam, ref IntPtr lpResult);
    }
}
