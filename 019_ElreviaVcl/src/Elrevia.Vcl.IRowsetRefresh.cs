/*
 * Declares a COM interface with two methods in fixed vtable order. With PreserveSig, each method
 * returns its HRESULT as an int, so callers must test it because nothing is thrown.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733AA9-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetRefresh
    {
        [PreserveSig]
        int RefreshVisibleData(uint HCHAPTER, uint cRows, IntPtr rghRows, LongBool fOverWrite, IntPtr pcRowsRefreshed, out IntPtr prghRowsRefreshed, IntPtr prgRowStatus);
        [PreserveSig]
        int GetLastVisibleData(uint HROW, uint HACCESSOR, IntPtr pData);
    }
}
