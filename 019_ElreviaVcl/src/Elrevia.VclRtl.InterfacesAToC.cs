/*
 * Declares COM interfaces for shell autocomplete, bind contexts and URL binding, service lookup,
 * component categories, channel hooks, class factories, code installation and OLE DB column
 * metadata. Each interface is tied by its Guid to the interface ID used in QueryInterface and uses
 * the IUnknown layout, so the runtime dispatches each call by its slot position in declaration
 * order. Nearly every method carries PreserveSig, so the caller gets the HRESULT back as an int to
 * check rather than an exception; IColumnsInfoSC declares an existing interface ID without it. The
 * types share no state and refer to each other only as parameter and out types, such as IBindCtx
 * and IBindStatusCallback flowing into IBindHost.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    /// <summary>
    /// Members map to vtable slots after IUnknown's three in the order written, so Init, Enable,
    /// SetOptions and GetOptions must keep this order; reordering or inserting a member would send
    /// calls to the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("EAC04BC0-3791-11d2-BB95-0060977B464C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public interface IAutoComplete2 {
        /// <summary>
        /// The last two arguments are raw IntPtr, so the marshaler neither allocates nor frees any
        /// string they point to; the caller owns that memory for the duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Init([THandle] IntPtr hwndEdit, IEnumString punkACL, IntPtr pwszRegKeyPath, IntPtr pwszQuickComplete);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Enable(LongBool fEnable);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetOptions(uint dwFlag);
        /// <summary>
        /// Passed by reference so the native side can write the current flags into the caller's
        /// variable; C# requires the variable to be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetOptions(ref uint dwFlag);
    }

    [ComImport]
    [Guid("0000000E-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IBindCtx {
        /// <summary>
        /// MarshalAs IUnknown hands the object over as a plain IUnknown pointer instead of a
        /// specific interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RegisterObjectBound([MarshalAs(UnmanagedType.IUnknown)] object unk);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RevokeObjectBound([MarshalAs(UnmanagedType.IUnknown)] object unk);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int ReleaseBoundObjects();
        /// <summary>
        /// The In attribute on a ref struct passes a pointer to the caller's value without copying
        /// changes back, unlike GetBindOptions below, whose plain ref copies the struct in both
        /// directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetBindOptions([In] ref tagBIND_OPTS bindopts);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetBindOptions(ref tagBIND_OPTS bindopts);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetRunningObjectTable(out IRunningObjectTable rot);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RegisterObjectParam([MarshalAs(UnmanagedType.LPWStr)] string pszKey, [MarshalAs(UnmanagedType.Interface)] object unk);
        /// <summary>
        /// The key goes out as a null-terminated UTF-16 string, and the object found comes back in
        /// unk as a runtime wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetObjectParam([MarshalAs(UnmanagedType.LPWStr)] string pszKey, [MarshalAs(UnmanagedType.Interface)] out object unk);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumObjectParam(out IEnumString Enum);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RevokeObjectParam([MarshalAs(UnmanagedType.LPWStr)] string pszKey);
    }

    [ComImport]
    [Guid("fc4801a1-2ba9-11cf-a229-00aa003d7352")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IBindHost {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateMoniker([MarshalAs(UnmanagedType.LPWStr)] string szName, IBindCtx BC, out IMoniker mk, uint dwReserved);
        /// <summary>
        /// Guid with LPStruct is passed as a pointer to a GUID, matching a native reference-to-IID
        /// parameter; the bound object comes back in pvObj and must be cast to the interface named
        /// by iid.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int MonikerBindToStorage(IMoniker Mk, IBindCtx BC, IBindStatusCallback BSC, [In] [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object pvObj);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int MonikerBindToObject(IMoniker Mk, IBindCtx BC, IBindStatusCallback BSC, [In] [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object pvObj);
    }

    [ComImport]
    [Guid("79eac9cd-baf9-11ce-8c82-00aa004ba90b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.UrlMon")]
    public interface IBindProtocol {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateBinding([MarshalAs(UnmanagedType.LPWStr)] string szUrl, IBindCtx pbc, out IBinding ppb);
    }

    /// <summary>
    /// The declaration order from OnStartBinding to OnObjectAvailable fixes the vtable layout, so
    /// an implementation or caller depends on it unchanged.
    /// </summary>
    [ComImport]
    [Guid("79eac9c1-baf9-11ce-8c82-00aa004ba90b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IBindStatusCallback {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnStartBinding(uint dwReserved, IBinding pib);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPriority(out int nPriority);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnLowResource(uint reserved);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnProgress(uint ulProgress, uint ulProgressMax, uint ulStatusCode, [MarshalAs(UnmanagedType.LPWStr)] string szStatusText);
        /// <summary>
        /// The incoming status is a raw HRESULT int, so a failure code arrives here as a value to
        /// inspect, not as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnStopBinding([HRESULT] int hresult, [MarshalAs(UnmanagedType.LPWStr)] string szError);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetBindInfo(out uint grfBINDF, ref _tagBINDINFO bindinfo);
        /// <summary>
        /// FORMATETC and STGMEDIUM travel by reference, so the native side sees pointers to the
        /// caller's structs and any changes are copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnDataAvailable(uint grfBSCF, uint dwSize, ref tagFORMATETC formatetc, ref tagSTGMEDIUM stgmed);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnObjectAvailable([In] [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [In] [MarshalAs(UnmanagedType.IUnknown)] object punk);
    }

    [ComImport]
    [Guid("79eac9c0-baf9-11ce-8c82-00aa004ba90b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IBinding {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Abort();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Suspend();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Resume();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetPriority(int nPriority);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPriority(out int nPriority);
        /// <summary>
        /// The out LPWStr result is converted to a managed string, and the marshaler frees the
        /// native buffer with CoTaskMemFree after copying.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetBindResult(out Guid clsidProtocol, out uint dwResult, [MarshalAs(UnmanagedType.LPWStr)] out string szResult, uint dwReserved);
    }

    /// <summary>
    /// Both Guid arguments are passed as pointers to GUIDs; the service object comes back in Obj.
    /// </summary>
    [ComImport]
    [Guid("6d5140c1-7436-11ce-8034-00aa006009fa")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface ICOMServiceProvider {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int QueryService([MarshalAs(UnmanagedType.LPStruct)] Guid rsid, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object Obj);
    }

    [ComImport]
    [Guid("0002E013-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface ICatInformation {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumCategories(uint lcid, out IEnumCATEGORYINFO ppenumCategoryInfo);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCategoryDesc([MarshalAs(UnmanagedType.LPStruct)] Guid rcatid, uint lcid, [MarshalAs(UnmanagedType.LPWStr)] out string pszDesc);
        /// <summary>
        /// Each count travels separately from its array, and nothing in the declaration ties the
        /// count to the array's length, so callers keep cImplemented and cRequired equal to the
        /// lengths of the arrays they pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumClassesOfCategories(uint cImplemented, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] Guid[] rgcatidImpl, uint cRequired, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] Guid[] rgcatidReq, out IEnumGUID ppenumClsid);
        /// <summary>
        /// Same count-and-array pairing as EnumClassesOfCategories, with the class ID first; the
        /// HRESULT alone carries the answer, since there is no out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsClassOfCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cImplemented, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] Guid[] rgcatidImpl, uint cRequired, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct)] Guid[] rgcatidReq);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumImplCategoriesOfClass([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, out IEnumGUID ppenumCatid);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EnumReqCategoriesOfClass([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, out IEnumGUID ppenumCatid);
    }

    [ComImport]
    [Guid("0002E012-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface ICatRegister {
        /// <summary>
        /// The params modifier lets callers list category records inline, but cCategories is still
        /// passed on its own and must match the number supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RegisterCategories(uint cCategories, [In] params tagCATEGORYINFO[] rgCategoryInfo);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int UnRegisterCategories(uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RegisterClassImplCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int UnRegisterClassImplCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RegisterClassReqCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int UnRegisterClassReqCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);
    }

    /// <summary>
    /// These methods return void under PreserveSig, so no HRESULT is checked or reported for them;
    /// a failure code reaches them only through the hrFault arguments.
    /// </summary>
    [ComImport]
    [Guid("1008C4A0-7613-11CF-9AF1-0020AF6E72F4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IChannelHook {
        /// <summary>
        /// Size is reported through an out int here, while the FillBuffer methods take DataSize by
        /// ref alongside a raw buffer pointer that the marshaler does not bounds-check against that
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ClientGetSize([MarshalAs(UnmanagedType.LPStruct)] Guid uExtent, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, out int DataSize);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ClientFillBuffer([MarshalAs(UnmanagedType.LPStruct)] Guid uExtent, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, ref int DataSize, IntPtr DataBuffer);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ClientNotify([MarshalAs(UnmanagedType.LPStruct)] Guid uExtent, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, int DataSize, IntPtr DataBuffer, int lDataRep, [HRESULT] int hrFault);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ServerNotify([MarshalAs(UnmanagedType.LPStruct)] Guid uExtent, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, int DataSize, IntPtr DataBuffer, int lDataRep);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ServerGetSize([MarshalAs(UnmanagedType.LPStruct)] Guid uExtent, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [HRESULT] int hrFault, out int DataSize);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ServerFillBuffer([MarshalAs(UnmanagedType.LPStruct)] Guid uExtent, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, ref int DataSize, IntPtr DataBuffer, [HRESULT] int hrFault);
    }

    /// <summary>
    /// CreateInstance receives the requested interface ID as a pointer to a GUID and returns the
    /// new object in obj, with any failure reported through the HRESULT.
    /// </summary>
    [ComImport]
    [Guid("00000001-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IClassFactory {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object unkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object obj);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int LockServer(LongBool fLock);
    }
    /// <summary>
    /// A ComImport interface does not pick up a base interface's slots through C# inheritance, so
    /// CreateInstance and LockServer are repeated first to keep the later license methods at their
    /// native vtable positions.
    /// </summary>
    [ComImport]
    [Guid("B196B28F-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IClassFactory2 {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object unkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object obj);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int LockServer(LongBool fLock);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetLicInfo(ref tagLICINFO licInfo);
        /// <summary>
        /// The out BSTR is copied into a managed string and the marshaler frees the native BSTR
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int RequestLicKey(int dwResrved, [MarshalAs(UnmanagedType.BStr)] out string bstrKey);
        /// <summary>
        /// The In BStr argument makes the marshaler allocate a BSTR from the managed key for the
        /// call and free it on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int CreateInstanceLic([MarshalAs(UnmanagedType.IUnknown)] object unkOuter, [MarshalAs(UnmanagedType.IUnknown)] object unkReserved, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [In] [MarshalAs(UnmanagedType.BStr)] string bstrKey, [MarshalAs(UnmanagedType.Interface)] out object vObject);
    }

    [ComImport]
    [Guid("79eac9d1-baf9-11ce-8c82-00aa004ba90b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.UrlMon")]
    public interface ICodeInstall {
        /// <summary>
        /// The window handle comes back as a raw IntPtr; no managed wrapper takes ownership of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetWindow([In] [MarshalAs(UnmanagedType.LPStruct)] Guid guidReason, [THandle] out IntPtr phwnd);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnCodeInstallProblem(uint ulStatusCode, [MarshalAs(UnmanagedType.LPWStr)] string szDestination, [MarshalAs(UnmanagedType.LPWStr)] string szSource, uint dwReserved);
    }

    [ComImport]
    [Guid("0C733A11-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IColumnsInfo {
        /// <summary>
        /// Both output arrays come back as raw IntPtr, so the marshaler neither reads nor frees
        /// them; reading and release are left to the caller, and pcColumns is passed by reference
        /// so the count can be written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetColumnInfo(ref uint pcColumns, out IntPtr prgInfo, out IntPtr ppStringsBuffer);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int MapColumnIDs(uint cColumnIDs, IntPtr rgColumnIDs, IntPtr rgColumns);
    }

    /// <summary>
    /// Shares IColumnsInfo's interface ID but omits PreserveSig, so the runtime checks each
    /// HRESULT: a failure code is thrown as an exception, and any success code, including non-zero
    /// ones, is discarded because the methods return void.
    /// </summary>
    [ComImport]
    [Guid("0C733A11-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IColumnsInfoSC {
        void GetColumnInfo(ref uint pcColumns, out IntPtr prgInfo, out IntPtr ppStringsBuffer);
        void MapColumnIDs(uint cColumnIDs, IntPtr rgColumnIDs, IntPtr rgColumns);
    }

    /// <summary>
    /// Methods keep PreserveSig, so callers check the returned HRESULT themselves.
    /// </summary>
    [ComImport]
    [Guid("0C733A10-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IColumnsRowset {
        /// <summary>
        /// Passing prgOptColumns by ref lets the native side replace the pointer; what it points to
        /// stays unmanaged memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetAvailableColumns(ref uint pcOptColumns, ref IntPtr prgOptColumns);
        /// <summary>
        /// Optional columns and property sets are raw pointers paired with counts, and the new
        /// rowset object is returned in pColRowset.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetColumnsRowset([In] [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, uint cOptColumns, IntPtr rgOptColumns, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgPropertySets, [MarshalAs(UnmanagedType.IUnknown)] out object pColRowset);
    }
}
