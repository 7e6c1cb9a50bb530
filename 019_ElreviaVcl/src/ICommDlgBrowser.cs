/*
 * Declares a shell COM interface over IUnknown with three methods. Each keeps its HRESULT as an
 * int return, so callers test every result themselves rather than catch exceptions.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F1-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface ICommDlgBrowser {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnDefaultCommand([In, MarshalAs(UnmanagedType.Interface)] IShellView ppshv);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnStateChange([In, MarshalAs(UnmanagedType.Interface)] IShellView ppshv, uint Change);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IncludeObject([In, MarshalAs(UnmanagedType.Interface)] IShellView ppshv, IntPtr pidl);
    }
}
