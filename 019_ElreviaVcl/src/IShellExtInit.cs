/*
 * Declares the shell extension initialization interface, which passes a folder ID list pointer, a
 * data object and a key handle in one Initialize call that returns the raw HRESULT.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214E8-0000-0000-C000-000000000046")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellExtInit
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Initialize(IntPtr pidlFolder, Elrevia.Vcl.IDataObject lpdobj, [THandle] IntPtr hKeyProgID);
    }
}
