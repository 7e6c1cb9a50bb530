/*
 * Declares one method that returns a state string pointer and a native error number. The pointer
 * is an IntPtr, so the runtime neither converts nor frees it, and PreserveSig keeps the HRESULT as
 * an int.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A74-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISQLErrorInfo
    {
        [PreserveSig]
        int GetSQLInfo(out IntPtr pbstrSQLState, out int plNativeError);
    }
}
