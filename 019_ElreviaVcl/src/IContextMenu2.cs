/*
 * Declares a COM interface that repeats the three IContextMenu methods before adding
 * HandleMenuMsg. A ComImport interface gets no slots from another interface, and the native table
 * lists the inherited methods first. Every method returns HRESULT as int.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F4-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface IContextMenu2 {
        /// <summary>
        /// These three declarations must keep this order and these signatures to line up with the
        /// IContextMenu slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int QueryContextMenu([THandle]IntPtr Menu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InvokeCommand(ref _CMINVOKECOMMANDINFO lpici);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCommandString([THandle]IntPtr idCmd, uint uType, IntPtr pwReserved, IntPtr pszName, uint cchMax);

        /// <summary>
        /// Message parameters are declared as pointer-sized values here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int HandleMenuMsg(uint uMsg, IntPtr WParam, IntPtr LParam);
    }
}
