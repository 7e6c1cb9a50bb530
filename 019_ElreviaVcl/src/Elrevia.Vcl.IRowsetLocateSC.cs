/*
 * Declares a COM interface found through the GUID below. Its nine methods bind to the vtable slots
 * after IUnknown in the order written, so that order must stay fixed. Without PreserveSig, a
 * failing HRESULT becomes a .NET exception, and a successful one returns nothing.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A7D-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetLocateSC
    {
        void AddRefRows(uint cRows, IntPtr rghRows, IntPtr rgRefCounts, IntPtr rgRowStatus);
        void GetData(uint HROW, uint HACCESSOR, IntPtr pData);
        /// <summary>
        /// prghRows is passed by ref, so the caller's pointer goes in and may come back changed.
        /// Because it is a raw IntPtr, the marshaller never frees the array it points to.
        /// </summary>
        void GetNextRows(uint hReserved, int lRowsOffset, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
        void ReleaseRows(uint cRows, IntPtr rghRows, IntPtr rgRowOptions, IntPtr rgRefCounts, IntPtr rgRowStatus);
        void RestartPosition(uint hReserved);
        void Compare(uint hReserved, uint cbBookmark1, IntPtr pBookmark1, uint cbBookmark2, IntPtr pBookmark2, out uint pComparison);
        void GetRowsAt(uint hReserved1, uint hReserved2, uint cbBookmark, IntPtr pBookmark, int lRowsOffset, int cRows, out uint pcRowsObtained, out IntPtr prghRows);
        void GetRowsByBookmark(uint hReserved, uint cRows, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rghRows, IntPtr rgRowStatus);
        void Hash(uint hReserved, uint cBookmarks, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rgHashedValues, IntPtr rgBookmarkStatus);
    }
}
