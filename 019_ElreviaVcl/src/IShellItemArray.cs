/*
 * Declares a COM collection of shell items that can be counted, indexed, enumerated, queried for
 * attributes, and bound to handlers or property stores. Items are read either by calling GetCount
 * and then GetItemAt for each index from zero, or through the enumerator from EnumItems. Every
 * method returns the raw HRESULT, so each step must be checked before its out or ref value is
 * used.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    [ComImport, Guid("B63EA76D-1F85-456F-A19C-48159EFA858B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.ShlObj")]
    public interface IShellItemArray
    {

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int BindToHandler([In] IBindCtx pbc, [MarshalAs(UnmanagedType.LPStruct)] Guid rbhid, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);

        /// <summary>
        /// riid is marshaled as a pointer to the GUID, and ppv comes back as object, to be cast to
        /// the interface named by riid.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPropertyStore(UInt32 flags, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

        /// <summary>
        /// keyType is passed by reference here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPropertyDescriptionList([In] ref _tagpropertykey keyType, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

        /// <summary>
        /// psfgaoAttribs is ref and receives the attribute bits; dwAttribFlags and sfgaoMask are
        /// passed through unchanged to the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetAttributes(UInt32 dwAttribFlags, UInt32 sfgaoMask, ref UInt32 psfgaoAttribs);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCount(ref UInt32 pdwNumItems);

        /// <summary>
        /// Valid indexes run from 0 to count minus 1: when GetCount yields 3, GetItemAt accepts 0,
        /// 1 and 2, and ppsi receives the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetItemAt(UInt32 dwIndex, ref Elrevia.Vcl.IShellItem ppsi);

        /// <summary>
        /// ppenumShellItems is ref, so pass null in and read the enumerator after a successful
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumItems(ref Elrevia.Vcl.IEnumShellItems ppenumShellItems);
    }
}
