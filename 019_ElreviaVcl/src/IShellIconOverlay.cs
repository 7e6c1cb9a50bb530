/*
 * Declares a shell interface that gives two overlay indexes for an item ID list, each through an
 * out int.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7D688A70-C613-11D0-999B-00C04FD655E1")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellIconOverlay
    {
        /// <summary>
        /// Check the returned HRESULT before using pIndex, because a failing call still returns
        /// normally with PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetOverlayIndex(IntPtr pidl, out Int32 pIndex);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetOverlayIconIndex(IntPtr pidl, out Int32 pIconIndex);
    }
}
