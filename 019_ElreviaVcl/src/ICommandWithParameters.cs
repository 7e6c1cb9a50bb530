/*
 * Declares a three-method COM interface that returns HRESULT as int. Parameter names, ordinals and
 * bind info move only through raw pointers, so the caller lays out and reads the native arrays.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A64-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandWithParameters {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetParameterInfo(ref uint pcParams, out IntPtr prgParamInfo, IntPtr ppNamesBuffer);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int MapParameterNames(uint cParamNames, IntPtr rgParamNames, IntPtr rgParamOrdinals);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetParameterInfo(uint cParams, IntPtr rgParamOrdinals, IntPtr rgParamBindInfo);
    }
}
