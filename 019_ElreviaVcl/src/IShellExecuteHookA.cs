/*
 * Declares a shell execute hook whose Execute takes a _SHELLEXECUTEINFO by ref, so changes the
 * hook makes reach the caller; IShellExecuteHookW has the same shape but its own IID.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214F5-0000-0000-C000-000000000046")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellExecuteHookA
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Execute(ref _SHELLEXECUTEINFO ShellExecuteInfo);
    }
}
