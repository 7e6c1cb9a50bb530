/*
 * Declares managed views of native COM interfaces so code can call objects that persist themselves
 * to files, folders, monikers, property bags, storages and streams, that expose pictures and
 * printing, and that run property pages and their sites. Each interface is ComImport with an
 * IUnknown-based layout, so the runtime maps each method, in declaration order, onto the native
 * vtable slots that follow QueryInterface, AddRef and Release. Every method carries PreserveSig,
 * so its int return is the raw HRESULT and failures arrive as negative codes instead of
 * exceptions. The interfaces use one another as parameter types; for example, IPersistPropertyBag
 * takes IPropertyBag, and IPropertyPage takes IPropertyPageSite.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{

    #region Imports

    #region Class: IPersistFile

    /// <summary>
    /// The GUID must match the native interface identifier exactly, because casting a COM object to
    /// this interface queries for it; a wrong value makes the cast throw InvalidCastException. The
    /// methods must stay in this order, since a declaration's position, not its name, selects the
    /// vtable slot.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("0000010B-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistFile
    {
        /// <summary>
        /// GetClassID takes the first slot after IUnknown. A ComImport interface gets no slots from
        /// another interface, so every persist interface below declares it first again. The callee
        /// writes the GUID, and the marshaller copies it into classID.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        /// <summary>
        /// The raw int lets a caller tell S_OK (0) from S_FALSE (1), which are both success codes.
        /// Without PreserveSig the runtime would throw only on negative codes and drop the value,
        /// so both answers would look the same. Compare with 0 rather than testing hr &gt;= 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsDirty();
        /// <summary>
        /// The file name is passed as a pointer to a null-terminated UTF-16 string, which the
        /// marshaller builds for the call and frees afterwards. dwMode passes through unchanged as
        /// a 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Load([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, int dwMode);
        /// <summary>
        /// A null pszFileName is marshalled as a null pointer, so the callee receives no name at
        /// all rather than an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Save([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, LongBool fRemember);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SaveCompleted([MarshalAs(UnmanagedType.LPWStr)] string pszFileName);
        /// <summary>
        /// The callee allocates the returned string. For an out string, the marshaller copies the
        /// text into a managed string and frees the native buffer with CoTaskMemFree, so the callee
        /// must allocate it with the COM task allocator.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCurFile([MarshalAs(UnmanagedType.LPWStr)] [Out()] out string pszFileName);
    }

    #endregion
    #region Class: IPersistFolder

    /// <summary>
    /// Carries only GetClassID and Initialize, in that slot order.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ShlObj")]

    [GuidAttribute("000214EA-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistFolder
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        /// <summary>
        /// pidl is a raw pointer that the marshaller neither copies nor frees. The memory it points
        /// to must stay valid for the whole call, and ownership stays with the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Initialize(System.IntPtr pidl);
    }

    #endregion
    #region Class: IPersistFolder2

    /// <summary>
    /// Repeats GetClassID and Initialize in the same order before adding GetCurFolder. Its vtable
    /// extends the folder interface above, and C# interface inheritance would not supply those
    /// slots for a ComImport interface.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ShlObj")]

    [GuidAttribute("1AC3D9F0-175C-11d1-95BE-00609797EA4F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistFolder2
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Initialize(System.IntPtr pidl);
        /// <summary>
        /// pidl travels by reference, so whatever pointer the callee stores is copied back into the
        /// variable. The marshaller frees nothing behind it either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCurFolder(ref System.IntPtr pidl);
    }

    #endregion
    #region Class: IPersistMoniker

    [ComImport]
    [TUnitName("Elrevia.Vcl.UrlMon")]

    [GuidAttribute("79eac9c9-baf9-11ce-8c82-00aa004ba90b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistMoniker
    {
        /// <summary>
        /// The bare out has the same marshalling effect as the [Out()] out form used elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID(out System.Guid ClassID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsDirty();
        /// <summary>
        /// The moniker and bind context are passed as COM interface pointers. Unlike the file-based
        /// Load, the mode argument here is declared unsigned, so flag values above int.MaxValue
        /// pass without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Load(LongBool fFullyAvailable,
            IMoniker pimkName, IBindCtx pibc, uint grfMode);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Save(IMoniker pimkName, IBindCtx pbc, LongBool fRemember);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SaveCompleted(IMoniker pimkName, IBindCtx pibc);
        /// <summary>
        /// The returned interface pointer arrives wrapped in a runtime callable wrapper. A null
        /// native pointer yields null, so check ppimkName before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCurMoniker(out IMoniker ppimkName);
    }

    #endregion
    #region Class: IPersistPropertyBag

    /// <summary>
    /// Declares InitNew between GetClassID and Load; that order is part of the vtable and must be
    /// kept.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("37D84F60-42CB-11CE-8135-00AA004BB851")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistPropertyBag
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InitNew();
        /// <summary>
        /// Both arguments are marshalled in only, as interface pointers. Passing null for pErrorLog
        /// sends a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Load([MarshalAs(UnmanagedType.Interface)] [In()] IPropertyBag pPropBag,
           [MarshalAs(UnmanagedType.Interface)] [In()] IErrorLog pErrorLog);
        /// <summary>
        /// fClearDirty and fSaveAllProperties go across as two separate LongBool values. Their
        /// meaning is left to the callee, which receives them unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Save([MarshalAs(UnmanagedType.Interface)] [In()] IPropertyBag pPropBag,
           LongBool fClearDirty, LongBool fSaveAllProperties);
    }

    #endregion
    #region Class: IPersistStorage

    /// <summary>
    /// Storage-based persistence declares seven methods. The three after IsDirty each take an
    /// IStorage, which is marshalled in as an interface pointer.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("0000010A-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistStorage
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsDirty();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InitNew([MarshalAs(UnmanagedType.Interface)] [In()] IStorage stg);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Load([MarshalAs(UnmanagedType.Interface)] [In()] IStorage stg);
        /// <summary>
        /// fSameAsLoad is passed next to the storage, so the callee can tell whether stgSave is the
        /// storage it loaded from.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Save([MarshalAs(UnmanagedType.Interface)] [In()] IStorage stgSave, LongBool fSameAsLoad);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SaveCompleted([MarshalAs(UnmanagedType.Interface)] [In()] IStorage stgNew);
        /// <summary>
        /// Takes no arguments; only the returned HRESULT reports the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int HandsOffStorage();
    }

    #endregion
    #region Class: IPersistStream

    /// <summary>
    /// Stream-based persistence with five methods. Each stream argument is an IStream marshalled in
    /// as an interface pointer.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("00000109-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistStream
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsDirty();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Load([MarshalAs(UnmanagedType.Interface)] [In()] IStream stm);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Save([MarshalAs(UnmanagedType.Interface)] [In()] IStream stm, LongBool fClearDirty);
        /// <summary>
        /// cbSize is a 64-bit signed count written by the callee. If the call fails, the value must
        /// not be used, because the HRESULT is the only failure signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetSizeMax([Out()] out long cbSize);
    }

    #endregion
    #region Class: IPersistStreamInit

    /// <summary>
    /// Shares its first five slots with the stream interface above, in the same order, and adds
    /// InitNew as the sixth. Because the GUIDs differ, an object may support one interface and not
    /// the other, so each cast must be checked separately.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("7FD52380-4E07-101B-AE2D-08002B2EC713")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistStreamInit
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsDirty();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Load([MarshalAs(UnmanagedType.Interface)] [In()] IStream stm);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Save([MarshalAs(UnmanagedType.Interface)] [In()] IStream stm, LongBool fClearDirty);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetSizeMax([Out()] out long cbSize);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InitNew();
    }

    #endregion
    #region Class: IPersistTextStream

    /// <summary>
    /// Declares the same six methods in the same order as the stream-init interface. Only the GUID
    /// differs, so identical calls reach the object through a different interface identifier.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("56223fe3-d397-11cf-a42e-00aa00c00940")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPersistTextStream
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetClassID([Out()] out System.Guid classID);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsDirty();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Load([MarshalAs(UnmanagedType.Interface)] [In()] IStream stm);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Save([MarshalAs(UnmanagedType.Interface)] [In()] IStream stm, LongBool fClearDirty);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetSizeMax([Out()] out long cbSize);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int InitNew();
    }

    #endregion
    #region Class: IPicture

    /// <summary>
    /// Accessors appear as get_, set_ and put_ methods rather than C# properties. Each one thus
    /// keeps its own explicitly ordered vtable slot and returns its HRESULT, with the value
    /// delivered through an out parameter.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("7BF80980-BF32-101A-8BBB-00AA00300CAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPicture
    {
        /// <summary>
        /// The handle comes back through a 32-bit unsigned out value, and the HRESULT must be
        /// checked before it is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_Handle(out uint handle);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_hPal(out uint handle);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_Type(out short typ);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_Width(out int width);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_Height(out int height);
        /// <summary>
        /// Takes a target device context, a destination rectangle as x, y, cx and cy, and a source
        /// rectangle as xSrc, ySrc, cxSrc and cySrc. rcWBounds is passed by pointer and copied in
        /// only, so changes the callee makes to it are not seen by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Render([THandle] System.IntPtr dc, int x, int y, int cx, int cy, int xSrc,
           int ySrc, int cxSrc, int cySrc,
           [In()] ref TRect rcWBounds);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int set_hPal(uint hpal);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_CurDC([THandle] out System.IntPtr dcOut);
        /// <summary>
        /// One device context goes in, and both hdcOut and bmpOut are written by the callee. Their
        /// values are meaningful only when the returned HRESULT shows success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SelectPicture([THandle] System.IntPtr dcIn,
           [THandle] out System.IntPtr hdcOut, out uint bmpOut);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_KeepOriginalFormat(out LongBool fkeep);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int put_KeepOriginalFormat(LongBool fkeep);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int PictureChanged();
        /// <summary>
        /// The picture is written to the given stream, and cbSize receives the byte count reported
        /// by the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SaveAsFile([MarshalAs(UnmanagedType.Interface)] [In()] IStream stream, LongBool fSaveMemCopy, out int cbSize);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int get_Attributes(out int dwAttr);
    }

    #endregion
    #region Class: IPrint

    /// <summary>
    /// Printing interface with three methods. The page numbers and page counts are plain 32-bit
    /// ints.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("b722bcc9-4e68-101b-a2bc-00aa00404770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPrint
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetInitialPageNum(int nFirstPage);
        /// <summary>
        /// Both arguments are by reference, so the caller's current values go in and the callee's
        /// values are copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPageInfo(ref int pnFirstPage, ref int pcPages);
        /// <summary>
        /// td and PageSet are passed as pointers to the caller's structures, and stgmOptions as a
        /// raw pointer the marshaller leaves alone. The two trailing out values report how printing
        /// ended.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Print(uint grfFlags, ref tagDVTARGETDEVICE td,
            ref tagPAGESET PageSet,
             System.IntPtr stgmOptions,
            [MarshalAs(UnmanagedType.Interface)] [In()] IContinueCallback Callback,
            int FirstPage, out int pcPagesPrinted, out int pnLastPage);
    }

    #endregion
    #region Class: IPropertyBag

    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("55272A00-42CB-11CE-8135-00AA004BB851")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyBag
    {
        /// <summary>
        /// pvar is marshalled as a VARIANT by reference. The caller's value is converted in before
        /// the call, and the callee's result is converted back into a managed object afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Read([MarshalAs(UnmanagedType.LPWStr)] string pszPropName,
           ref object pvar,
        [MarshalAs(UnmanagedType.Interface)] [In()] IErrorLog pErrorLog);
        /// <summary>
        /// The [In] attribute restricts pvar to copy-in, so the callee cannot change the caller's
        /// object through this reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Write([MarshalAs(UnmanagedType.LPWStr)] string pszPropName,
            [In()] ref object pvar);
    }

    #endregion
    #region Class: IPropertyDescriptionList

    [ComImport]
    [TUnitName("Elrevia.Vcl.ShlObj")]

    [GuidAttribute("1f9fc1d0-c39b-4b26-817f-011967d3440e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyDescriptionList
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetCount(out System.UInt32 pcElem);
        /// <summary>
        /// LPStruct passes riid as a pointer to the GUID. The returned interface pointer comes back
        /// as object, which the caller casts to the interface that riid names; that cast fails if
        /// the two do not match.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetAt(System.UInt32 iElem, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid,
            [MarshalAs(UnmanagedType.Interface)] out object ppv);
    }

    #endregion
    #region Class: IPropertyNotifySink

    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("9BFBBC02-EFF1-101A-84ED-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyNotifySink
    {
        /// <summary>
        /// Both notifications take only a dispatch identifier and return the raw HRESULT to the
        /// object that raised them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnChanged(int dispid);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnRequestEdit(int dispid);
    }

    #endregion
    #region Class: IPropertyPage

    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("B196B28D-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyPage
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetPageSite([MarshalAs(UnmanagedType.Interface)] [In()] IPropertyPageSite pageSite);
        /// <summary>
        /// rc is passed by pointer and copied in only, and hwndParent is handed over as a raw
        /// window handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Activate([THandle] System.IntPtr hwndParent, [In()] ref TRect rc, LongBool bModal);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Deactivate();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPageInfo(out tagPROPPAGEINFO pageInfo);
        /// <summary>
        /// The marshaller builds a native array of IUnknown pointers from the managed array but
        /// does not link its length to cObjects, so the two must agree. For example, SetObjects(2,
        /// a, b) uses params to build a two-element array and passes 2 as the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetObjects(int cObjects, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.IUnknown)] [In()] params object[] pUnkList);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Show(int nCmdShow);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Move([In()] ref TRect rect);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsPageDirty();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Apply();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Help([MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);
        /// <summary>
        /// The message structure is copied in by pointer. Whatever the callee writes to it is not
        /// copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int TranslateAccelerator([In()] ref tagMSG msg);
    }

    #endregion
    #region Class: IPropertyPage2

    /// <summary>
    /// Repeats the eleven methods of the single-page interface in the same order, then adds
    /// EditProperty as the twelfth slot, because a ComImport declaration cannot inherit those
    /// slots.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("01E44665-24AC-101B-84ED-08002B2EC713")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyPage2
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetPageSite([MarshalAs(UnmanagedType.Interface)] [In()] IPropertyPageSite pageSite);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Activate([THandle] System.IntPtr hwndParent,
           [In()] ref TRect rc, LongBool bModal);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Deactivate();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPageInfo(out tagPROPPAGEINFO pageInfo);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int SetObjects(int cObjects,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.IUnknown)] [In()] params object[] pUnkList);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Show(int nCmdShow);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Move([In()] ref TRect rect);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int IsPageDirty();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Apply();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int Help([MarshalAs(UnmanagedType.LPWStr)] string pszHelpDir);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int TranslateAccelerator([In()] ref tagMSG msg);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int EditProperty(int dispid);
    }

    #endregion
    #region Class: IPropertyPageSite

    /// <summary>
    /// The page site has four methods. Pages call it back through the interface pointer handed to
    /// SetPageSite.
    /// </summary>
    [ComImport]
    [TUnitName("Elrevia.Vcl.ActiveX")]

    [GuidAttribute("B196B28C-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyPageSite
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int OnStatusChange(int flags);
        /// <summary>
        /// The locale identifier is written as an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetLocaleID(out uint localeID);
        /// <summary>
        /// The container comes back as a plain IUnknown reference held in object. The caller must
        /// cast it to a specific interface before it can make calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int GetPageContainer([MarshalAs(UnmanagedType.IUnknown)] out object unk);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT]
        int TranslateAccelerator([In()] ref tagMSG msg);
    }

    #endregion

    #endregion
}
