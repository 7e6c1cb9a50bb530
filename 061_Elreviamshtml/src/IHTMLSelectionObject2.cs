/*
 * Declares a dual COM interface that lets managed code ask a selection object for a range
 * collection and read its type detail string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elrevia.mshtml {

    /// <summary>
    /// Declaration order sets the vtable slots, so members must not be reordered.
    /// </summary>
    [ComImport,
     Guid("3050F7EC-98B5-11CF-BB82-00AA00BDCE0B"),
     System.Runtime.InteropServices.TypeLibType(
         System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
         System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IHTMLSelectionObject2 {
        /// <summary>
        /// The result arrives as an IDispatch pointer, which callers use late-bound or cast.
        /// </summary>
        [DispId(1005)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object createRangeCollection();
        [DispId(1006)]
        string typeDetail
        {
            // The marshaller converts the returned BSTR to a managed string.
            [DispId(1006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }


}
