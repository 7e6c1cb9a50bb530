/*
 * Declares five row methods in fixed vtable order after IUnknown. The same five lead
 * IRowsetLocateSC and IRowsetScrollSC, which repeat them because COM import interfaces do not
 * inherit slots. Failing HRESULTs become exceptions.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A7C-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetSC
    {
        void AddRefRows(uint cRows, IntPtr rghRows, IntPtr rgRefCounts, IntPtr rgRowStatus);
        void GetData(uint HROW, uint HACCESSOR, IntPtr pData);
        void GetNextRows(uint hReserved, int lRowsOffset, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
        void ReleaseRows(uint cRows, IntPtr rghRows, IntPtr rgRowOptions, IntPtr rgRefCounts, IntPtr rgRowStatus);
        void RestartPosition(uint hReserved);
    }
}
