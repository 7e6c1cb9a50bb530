/*
 * Uses the same GUID and method order as IRowsetResynch, but without PreserveSig. Failures
 * therefore surface as .NET exceptions instead of returned HRESULT values.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A84-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetResynchSC
    {
        void GetVisibleData(uint HROW, uint HACCESSOR, IntPtr pData);
        void ResynchRows(uint cRows, IntPtr rghRows, IntPtr pcRowsResynched, out IntPtr prghRowsResynched, IntPtr prgRowStatus);
    }
}
