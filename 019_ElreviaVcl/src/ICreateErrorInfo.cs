/*
 * Declares a COM interface of five setters that each pass one value and return HRESULT as int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("22F03340-547D-101B-8E65-08002B2BD119"), TUnitName("Elrevia.Vcl.ActiveX")]
    public interface ICreateErrorInfo {
        /// <summary>
        /// LPStruct sends the Guid as a pointer to its bytes rather than by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetGUID([MarshalAs(UnmanagedType.LPStruct)] Guid guid);

        /// <summary>
        /// Each string goes out as a null-terminated UTF-16 copy that the marshaler makes for the
        /// call. A null string is sent as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetSource([MarshalAs(UnmanagedType.LPWStr)] string szSource);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetDescription([MarshalAs(UnmanagedType.LPWStr)] string szDescription);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetHelpFile([MarshalAs(UnmanagedType.LPWStr)] string szHelpFile);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetHelpContext(int dwHelpContext);
    }
}
