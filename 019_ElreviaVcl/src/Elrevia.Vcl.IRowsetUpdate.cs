/*
 * Declares eight row-change methods in fixed vtable order behind one GUID. Each has PreserveSig
 * and returns its HRESULT as an int. Every buffer, count and status array is a raw IntPtr, so the
 * marshaller copies none of that memory.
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
    public interface IRowsetUpdate
    {
        [PreserveSig]
        int DeleteRows(uint hReserved, uint cRows, IntPtr rghRows, IntPtr rgRowStatus);
        [PreserveSig]
        int SetData(uint HROW, uint HACCESSOR, IntPtr pData);
        /// <summary>
        /// phRow is a plain IntPtr, not out, so the caller must pass the address where the new row
        /// handle is to be written.
        /// </summary>
        [PreserveSig]
        int InsertRow(uint hReserved, uint HACCESSOR, IntPtr pData, IntPtr phRow);
        [PreserveSig]
        int GetOriginalData(uint HROW, uint HACCESSOR, IntPtr pData);
        [PreserveSig]
        int GetPendingRows(uint hReserved, uint dwRowStatus, IntPtr pcPendingRows, IntPtr prgPendingRows, IntPtr prgPendingStatus);
        [PreserveSig]
        int GetRowStatus(uint hReserved, uint cRows, IntPtr rghRows, IntPtr rgPendingStatus);
        [PreserveSig]
        int Undo(uint hReserved, uint cRows, IntPtr rghRows, IntPtr pcRowsUndone, IntPtr prgRowsUndone, IntPtr prgRowStatus);
        [PreserveSig]
        int Update(uint hReserved, uint cRows, IntPtr rghRows, IntPtr pcRows, IntPtr prgRows, IntPtr prgRowStatus);
    }
}
