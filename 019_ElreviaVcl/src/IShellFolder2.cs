/*
 * Declares the extended shell folder interface, which adds search and column queries to the folder
 * operations. Interop interfaces do not inherit vtable slots, so the first ten methods repeat
 * IShellFolder's in the same order and the seven added ones follow. Changing that order would send
 * calls to the wrong native slot. Because the type has no C# base, an IShellFolder2 reference is
 * not an IShellFolder, so code that needs the base type must cast the object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("93F2F68C-1D1B-11D3-A30E-00C04F79ABD1")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellFolder2
    {
        /// <summary>
        /// These ten redeclarations must keep the same signatures and order as IShellFolder, since
        /// the native object expects them in those slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ParseDisplayName([THandle] IntPtr hwndOwner, IntPtr pbcReserved, String lpszDisplayName, out UInt32 pchEaten, out IntPtr ppidl, ref UInt32 dwAttributes);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumObjects([THandle] IntPtr hwndOwner, UInt32 grfFlags, out Elrevia.Vcl.IEnumIDList EnumIDList);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BindToObject(IntPtr pidl, IntPtr pbcReserved, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BindToStorage(IntPtr pidl, IntPtr pbcReserved, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvObj);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CompareIDs([THandle] IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateViewObject([THandle] IntPtr hwndOwner, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetAttributesOf(UInt32 cidl, ref IntPtr apidl, ref UInt32 rgfInOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetUIObjectOf([THandle] IntPtr hwndOwner, UInt32 cidl, ref IntPtr apidl, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, IntPtr prgfInOut, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDisplayNameOf(IntPtr pidl, UInt32 uFlags, ref _STRRET lpName);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetNameOf([THandle] IntPtr hwndOwner, IntPtr pidl, String lpszName, UInt32 uFlags, ref IntPtr ppidlOut);
        /// <summary>
        /// GetDefaultSearchGUID starts the slots added beyond IShellFolder; any new member has to
        /// be appended after MapNameToSCID rather than inserted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDefaultSearchGUID(out System.Guid pguid);
        /// <summary>
        /// ppEnum receives an enumerator the caller walks for the folder's extra searches; check
        /// the returned HRESULT before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumSearches(out Elrevia.Vcl.IEnumExtraSearch ppEnum);
        /// <summary>
        /// pSort and pDisplay are both ref, so the callee writes two column indices back into the
        /// caller's variables in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDefaultColumn(UInt32 dwRes, ref UInt32 pSort, ref UInt32 pDisplay);
        /// <summary>
        /// pcsFlags is ref and receives the state bits for column iColumn.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDefaultColumnState(UInt32 iColumn, ref UInt32 pcsFlags);
        /// <summary>
        /// pscid is [In] ref, so it is passed by address but not copied back; pv receives a variant
        /// converted to a managed object, which is null or a boxed value depending on its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDetailsEx(IntPtr pidl, [In] ref SHCOLUMNID pscid, out Object pv);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDetailsOf(IntPtr pidl, UInt32 iColumn, ref _SHELLDETAILS psd);
        /// <summary>
        /// MapNameToSCID fills pscid from a column name, producing a key of the type that
        /// GetDetailsEx takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int MapNameToSCID(String pwszName, ref SHCOLUMNID pscid);
    }
}
