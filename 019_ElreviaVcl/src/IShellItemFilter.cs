/*
 * Declares a filter interface that is asked item by item whether a shell item is included and
 * which enumeration flags apply to it. Both methods return the raw HRESULT.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    [ComImport, Guid("2659B475-EEB8-48b7-8F07-B378810F48CF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface IShellItemFilter
    {

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IncludeItem([In, MarshalAs(UnmanagedType.Interface)] Elrevia.Vcl.IShellItem psi);

        /// <summary>
        /// pgrfFlags is ref, so the callee can overwrite the caller's flag value for psi.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetEnumFlagsForItem([In, MarshalAs(UnmanagedType.Interface)] Elrevia.Vcl.IShellItem psi, ref uint pgrfFlags);
    }
}
