/*
 * Uses the same GUID and slot as ISQLErrorInfo, but a failing HRESULT throws. pbstrSQLState still
 * arrives as an IntPtr that the runtime neither converts nor frees.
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
    public interface ISQLErrorInfoSC
    {
        void GetSQLInfo(out IntPtr pbstrSQLState, out int plNativeError);
    }
}
