using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Raw HRESULT variant; slot order must match IRowsetResynchSC and the native vtable.
    /// </summary>
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A84-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetResynch
    {
        /// <summary>
        /// pData is the caller-allocated buffer that receives the row data, as with GetData on the other rowset interfaces.
        /// </summary>
        [PreserveSig]
        int GetVisibleData(uint HROW, uint HACCESSOR, IntPtr pData);
        [PreserveSig]
        int ResynchRows(uint cRows, IntPtr rghRows, IntPtr pcRowsResynched, out IntPtr prghRowsResynched, IntPtr prgRowStatus);
    }
}
