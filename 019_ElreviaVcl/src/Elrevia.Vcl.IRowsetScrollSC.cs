/*
 * Mirrors IRowsetScroll under the same GUID and slot order, but every method returns void. The
 * interop layer turns a failing HRESULT into an exception, and any non-zero success code is
 * dropped. A caller that needs to see such a code must use the PreserveSig form instead.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A7E-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetScrollSC
    {
        void AddRefRows(uint cRows, IntPtr rghRows, IntPtr rgRefCounts, IntPtr rgRowStatus);
        void GetData(uint HROW, uint HACCESSOR, IntPtr pData);
        void GetNextRows(uint hReserved, int lRowsOffset, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
        void ReleaseRows(uint cRows, IntPtr rghRows, IntPtr rgRowOptions, IntPtr rgRefCounts, IntPtr rgRowStatus);
        void RestartPosition(uint hReserved);
        void Compare(uint hReserved, uint cbBookmark1, IntPtr pBookmark1, uint cbBookmark2, IntPtr pBookmark2, out uint pComparison);
        /// <summary>
        /// Here prghRows is out, while GetNextRows and GetRowsAtRatio take it by ref. The
        /// marshaller therefore sends no input value for this parameter.
        /// </summary>
        void GetRowsAt(uint hReserved1, uint hReserved2, uint cbBookmark, IntPtr pBookmark, int lRowsOffset, int cRows, out uint pcRowsObtained, out IntPtr prghRows);
        void GetRowsByBookmark(uint hReserved, uint cRows, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rghRows, IntPtr rgRowStatus);
        void Hash(uint hReserved, uint cBookmarks, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rgHashedValues, IntPtr rgBookmarkStatus);
        void GetApproximatePosition(uint hReserved, uint cbBookmark, IntPtr pBookmark, IntPtr pulPosition, IntPtr pcRows);
        void GetRowsAtRatio(uint hReserved1, uint hReserved2, uint ulNumerator, uint ulDenominator, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
    }
}
