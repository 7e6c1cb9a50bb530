/*
 * Shares the GUID and method order of IRowsetUpdate. Without PreserveSig, each call returns void
 * and a failing HRESULT is thrown as an exception.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A6D-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetUpdateSC
    {
        void DeleteRows(uint hReserved, uint cRows, IntPtr rghRows, IntPtr rgRowStatus);
        void SetData(uint HROW, uint HACCESSOR, IntPtr pData);
        void InsertRow(uint hReserved, uint HACCESSOR, IntPtr pData, IntPtr phRow);
        void GetOriginalData(uint HROW, uint HACCESSOR, IntPtr pData);
        void GetPendingRows(uint hReserved, uint dwRowStatus, IntPtr pcPendingRows, IntPtr prgPendingRows, IntPtr prgPendingStatus);
        void GetRowStatus(uint hReserved, uint cRows, IntPtr rghRows, IntPtr rgPendingStatus);
        /// <summary>
        /// Undo and Update return their counts, handles and status arrays through caller-supplied
        /// pointers. Those outputs must still be read from native memory, even though errors are
        /// thrown.
        /// </summary>
        void Undo(uint hReserved, uint cRows, IntPtr rghRows, IntPtr pcRowsUndone, IntPtr prgRowsUndone, IntPtr prgRowStatus);
        void Update(uint hReserved, uint cRows, IntPtr rghRows, IntPtr pcRows, IntPtr prgRows, IntPtr prgRowStatus);
    }
}
