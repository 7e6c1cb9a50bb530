/*
 * Declares an OLE DB session interface for reading and setting property sets; both methods return
 * the raw HRESULT, so callers must check the int themselves.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0C733A85-2A1C-11CE-ADE5-00AA0044773D")]
    [TUnitNameAttribute("Elrevia.Vcl.OleDB")]
    public interface ISessionProperties
    {
        /// <summary>
        /// Property-set arrays travel as raw pointers; prgPropertySets receives native memory the
        /// garbage collector does not track, so the caller must release it after reading
        /// pcPropertySets entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetProperties(UInt32 cPropertyIDSets, IntPtr rgPropertyIDSets, ref UInt32 pcPropertySets, out IntPtr prgPropertySets);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetProperties(UInt32 cPropertySets, IntPtr rgPropertySets);
    }
}
