/*
 * Declares the shell item COM interface for binding to handlers, moving to the parent item,
 * reading display names and attributes, and comparing items. Each method keeps PreserveSig and
 * returns the raw HRESULT.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    [ComImport, Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface IShellItem
    {

        /// <summary>
        /// bhid and riid are each marshaled as a pointer to a GUID; ppv arrives as object and must
        /// be cast to the interface named by riid.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BindToHandler([In] IBindCtx pbc, [MarshalAs(UnmanagedType.LPStruct)] Guid bhid, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetParent(ref IShellItem ppsi);

        /// <summary>
        /// ppszName receives a native string pointer, not a managed string, so the caller reads it
        /// with Marshal.PtrToStringUni and frees it with Marshal.FreeCoTaskMem.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDisplayName(UInt32 sigdnName, ref System.IntPtr ppszName);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetAttributes(UInt32 sfgaoMask, ref UInt32 psfgaoAttribs);

        /// <summary>
        /// piOrder is ref and receives the ordering of this item relative to psi.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Compare([In] IShellItem psi, UInt32 hint, ref Int32 piOrder);
    }
}
