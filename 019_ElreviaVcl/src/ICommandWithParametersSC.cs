/*
 * Exception-raising twin of ICommandWithParameters under the same GUID. The arguments are
 * identical, so the same native buffers serve both declarations.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A64-2A1C-11CE-ADE5-00AA0044773D"), TUnitName("Elrevia.Vcl.OleDB")]
    public interface ICommandWithParametersSC {
        void GetParameterInfo(ref uint pcParams, out IntPtr prgParamInfo, IntPtr ppNamesBuffer);
        void MapParameterNames(uint cParamNames, IntPtr rgParamNames, IntPtr rgParamOrdinals);
        void SetParameterInfo(uint cParams, IntPtr rgParamOrdinals, IntPtr rgParamBindInfo);
    }
}
