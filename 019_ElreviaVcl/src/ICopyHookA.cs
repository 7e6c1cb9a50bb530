/*
 * Declares a shell COM interface whose CopyCallback passes both file paths as ANSI strings. Its
 * raw uint result comes back through PreserveSig untouched instead of being treated as an HRESULT.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214EF-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface ICopyHookA {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        uint CopyCallback([THandle] IntPtr Wnd, uint wFunc, uint wFlags, [MarshalAs(UnmanagedType.LPStr)] string pszSrcFile, uint dwSrcAttribs, [MarshalAs(UnmanagedType.LPStr)] string pszDestFile, uint dwDestAttribs);
    }
}
