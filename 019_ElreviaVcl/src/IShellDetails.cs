/*
 * Declares a shell interface that fills column detail structures for items and handles column
 * header clicks; both methods return raw HRESULTs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214EC-0000-0000-C000-000000000046")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellDetails
    {
        /// <summary>
        /// pDetails is ref, so the caller supplies a structure that the callee fills for column
        /// iColumn of the item at pidl.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDetailsOf(IntPtr pidl, UInt32 iColumn, ref _SHELLDETAILS pDetails);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ColumnClick(UInt32 iColumn);
    }
}
