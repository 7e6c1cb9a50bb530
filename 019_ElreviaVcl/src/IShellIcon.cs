/*
 * Declares a shell interface that returns an icon index for an item ID list through an out int,
 * with the caller's flags passed in and the raw HRESULT returned.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214E5-0000-0000-C000-000000000046")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellIcon
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetIconOf(IntPtr pidl, UInt32 flags, out Int32 IconIndex);
    }
}
