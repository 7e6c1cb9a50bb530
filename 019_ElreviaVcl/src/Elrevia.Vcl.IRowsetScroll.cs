/*
 * Gives row access by position and bookmark through a COM interface found by its GUID. Calls pass
 * raw pointers and counts, so the caller owns the buffers behind pData and the row-handle arrays.
 * New members can only go at the end, because a slot's position, not its name, selects the native
 * function that is called.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Extends the locate slots in order; every member has PreserveSig.
    /// </summary>
    [TUnitName("Elrevia.Vcl.OleDB")]
    [Guid("0C733A7E-2A1C-11CE-ADE5-00AA0044773D")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRowsetScroll
    {
        [PreserveSig]
        int AddRefRows(uint cRows, IntPtr rghRows, IntPtr rgRefCounts, IntPtr rgRowStatus);
        [PreserveSig]
        int GetData(uint HROW, uint HACCESSOR, IntPtr pData);
        /// <summary>
        /// lRowsOffset and cRows are signed ints, unlike the uint counts elsewhere in this
        /// interface. prghRows is ref, so a pointer the caller supplies is sent in and the callee's
        /// value comes back.
        /// </summary>
        [PreserveSig]
        int GetNextRows(uint hReserved, int lRowsOffset, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
        [PreserveSig]
        int ReleaseRows(uint cRows, IntPtr rghRows, IntPtr rgRowOptions, IntPtr rgRefCounts, IntPtr rgRowStatus);
        [PreserveSig]
        int RestartPosition(uint hReserved);
        [PreserveSig]
        int Compare(uint hReserved, uint cbBookmark1, IntPtr pBookmark1, uint cbBookmark2, IntPtr pBookmark2, out uint pComparison);
        /// <summary>
        /// The bookmark is passed as a byte count plus a pointer. Here prghRows is out, so any
        /// value the caller holds is not sent in, unlike GetNextRows and GetRowsAtRatio.
        /// </summary>
        [PreserveSig]
        int GetRowsAt(uint hReserved1, uint hReserved2, uint cbBookmark, IntPtr pBookmark, int lRowsOffset, int cRows, out uint pcRowsObtained, out IntPtr prghRows);
        [PreserveSig]
        int GetRowsByBookmark(uint hReserved, uint cRows, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rghRows, IntPtr rgRowStatus);
        [PreserveSig]
        int Hash(uint hReserved, uint cBookmarks, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rgHashedValues, IntPtr rgBookmarkStatus);
        /// <summary>
        /// With PreserveSig, a failing HRESULT is returned, not thrown, and the int return is the
        /// status code.
        /// </summary>
        [PreserveSig]
        int GetApproximatePosition(uint hReserved, uint cbBookmark, IntPtr pBookmark, IntPtr pulPosition, IntPtr pcRows);
        /// <summary>
        /// The position is passed as two uints, ulNumerator over ulDenominator, instead of a single
        /// fractional value. Both values are unsigned, while cRows stays a signed int like the
        /// other fetch methods.
        /// </summary>
        [PreserveSig]
        int GetRowsAtRatio(uint hReserved1, uint hReserved2, uint ulNumerator, uint ulDenominator, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
    }
}
