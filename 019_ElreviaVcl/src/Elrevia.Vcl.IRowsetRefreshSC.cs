/*
 * Binds the same two methods under the same GUID as IRowsetRefresh, but without PreserveSig. A
 * failing HRESULT raises a .NET exception, and each method returns void.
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
    public interface IRowsetRefreshSC
    {
        void RefreshVisibleData(uint HCHAPTER, uint cRows, IntPtr rghRows, LongBool fOverWrite, IntPtr pcRowsRefreshed, out IntPtr prghRowsRefreshed, IntPtr prgRowStatus);
        void GetLastVisibleData(uint HROW, uint HACCESSOR, IntPtr pData);
    }
}
