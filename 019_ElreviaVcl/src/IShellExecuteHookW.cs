/*
 * Mirrors IShellExecuteHookA with _SHELLEXECUTEINFOW and a separate IID; the structure goes by
 * ref, so the hook's writes come back to the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214FB-0000-0000-C000-000000000046")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellExecuteHookW
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Execute(ref _SHELLEXECUTEINFOW ShellExecuteInfo);
    }
}
