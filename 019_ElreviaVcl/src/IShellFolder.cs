/*
 * Declares the shell folder COM interface, used to parse names into item ID lists, enumerate
 * children, bind to sub-objects, compare and describe items, and rename them. Item ID lists travel
 * as raw IntPtr pointers to native memory the garbage collector does not track, so ID lists handed
 * back through out or ref parameters are the caller's to free. Slot order must match the native
 * vtable, and every method returns the raw HRESULT.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214E6-0000-0000-C000-000000000046")]
    [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
    public interface IShellFolder
    {
        /// <summary>
        /// pchEaten receives how many characters were parsed; dwAttributes is ref, so the caller
        /// sets the attribute bits to query and reads back the ones that apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ParseDisplayName([THandle] IntPtr hwndOwner, IntPtr pbcReserved, String lpszDisplayName, out UInt32 pchEaten, out IntPtr ppidl, ref UInt32 dwAttributes);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumObjects([THandle] IntPtr hwndOwner, UInt32 grfFlags, out Elrevia.Vcl.IEnumIDList EnumIDList);
        /// <summary>
        /// riid is marshaled as a pointer to the GUID, and the returned interface pointer arrives
        /// wrapped as object, to be cast to the interface whose IID was passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BindToObject(IntPtr pidl, IntPtr pbcReserved, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BindToStorage(IntPtr pidl, IntPtr pbcReserved, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvObj);
        /// <summary>
        /// The comparison outcome comes back through the returned int, so callers read its value
        /// instead of only testing for success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CompareIDs([THandle] IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateViewObject([THandle] IntPtr hwndOwner, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);
        /// <summary>
        /// apidl is a ref to the first pidl: for one item, pass cidl 1 and ref that pidl; for
        /// several, pass ref arr[0] of an IntPtr array holding cidl entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetAttributesOf(UInt32 cidl, ref IntPtr apidl, ref UInt32 rgfInOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetUIObjectOf([THandle] IntPtr hwndOwner, UInt32 cidl, ref IntPtr apidl, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, IntPtr prgfInOut, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetDisplayNameOf(IntPtr pidl, UInt32 uFlags, ref _STRRET lpName);
        /// <summary>
        /// ppidlOut is ref and receives the item's new ID list, which is native memory the caller
        /// must free.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetNameOf([THandle] IntPtr hwndOwner, IntPtr pidl, String lpszName, UInt32 uFlags, ref IntPtr ppidlOut);
    }
}
