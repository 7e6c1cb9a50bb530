/*
 * Declares COM interfaces, plus one native callback delegate, so managed code can call Windows
 * component vtables for monikers, OLE caching, client sites, command routing, object contexts and
 * OLE DB results. The runtime matches each interface to its native counterpart by its Guid and
 * maps its methods slot by slot after the three IUnknown slots, so reordering, inserting or
 * removing a method shifts every later call. PreserveSig methods return the native HRESULT as an
 * int. The others throw on a failing HRESULT and return the trailing out value instead. Two
 * interface pairs share a Guid, giving both styles for one native object.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{

    /// <summary>
    /// The native IMoniker inherits IPersist and IPersistStream, so GetClassID, IsDirty, Load, Save
    /// and GetSizeMax come first here to fill those slots. A ComImport interface gets no slots from
    /// a base interface, so moving these five after BindToObject would send every call to the wrong
    /// native method.
    /// </summary>
    [ComImport]
    [Guid("0000000F-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IMoniker
    {
        /// <summary>
        /// Delphi GetClassID
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetClassID(
          out Guid classID);
        /// <summary>
        /// Delphi IsDirty
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int IsDirty();
        /// <summary>
        /// Delphi Load
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Load([In] [MarshalAs(UnmanagedType.Interface)]
        IStream stm);
        /// <summary>
        /// Delphi Save
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Save([In] [MarshalAs(UnmanagedType.Interface)]
        IStream stm, LongBool fClearDirty);
        /// <summary>
        /// Delphi GetSizeMax
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetSizeMax(
          out long cbSize);
        /// <summary>
        /// Delphi BindToObject
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int BindToObject(
          IBindCtx bc, IMoniker mkToLeft,
          [MarshalAs(UnmanagedType.LPStruct)] Guid iidResult, [MarshalAs(UnmanagedType.Interface)]
        out Object vResult);
        /// <summary>
        /// Delphi BindToStorage
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int BindToStorage(
          IBindCtx bc, IMoniker mkToLeft,
          [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)]
        out Object vObj);
        /// <summary>
        /// Delphi Reduce
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Reduce(IBindCtx bc, int dwReduceHowFar, ref IMoniker mkToLeft,
          out IMoniker mkReduced);
        /// <summary>
        /// Delphi ComposeWith
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int ComposeWith(IMoniker mkRight, LongBool fOnlyIfNotGeneric,
          out IMoniker mkComposite);
        /// <summary>
        /// Delphi Enum
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Enum(LongBool fForward, out IEnumMoniker enumMoniker);
        /// <summary>
        /// Delphi IsEqual
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int IsEqual(IMoniker mkOtherMoniker);
        /// <summary>
        /// Delphi Hash
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Hash(
          out int dwHash);
        /// <summary>
        /// Delphi IsRunning
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int IsRunning(
          IBindCtx bc, IMoniker mkToLeft, IMoniker mkNewlyRunning);
        /// <summary>
        /// Delphi GetTimeOfLastChange
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetTimeOfLastChange(
          IBindCtx bc, IMoniker mkToLeft,
          out _FILETIME filetime);
        /// <summary>
        /// Delphi Inverse
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Inverse(out
        IMoniker mk);
        /// <summary>
        /// Delphi CommonPrefixWith
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int CommonPrefixWith(
          IMoniker mkOther, out IMoniker mkPrefix);
        /// <summary>
        /// Delphi RelativePathTo
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int RelativePathTo(
          IMoniker mkOther,
          out IMoniker mkRelPath);
        /// <summary>
        /// Delphi GetDisplayName
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetDisplayName(
          IBindCtx bc, IMoniker mkToLeft, [MarshalAs(UnmanagedType.LPWStr)]
        out string pszDisplayName);
        /// <summary>
        /// Delphi ParseDisplayName
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int ParseDisplayName(
          IBindCtx bc, IMoniker mkToLeft,
          [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, out int chEaten,
          out IMoniker mkOut);
        /// <summary>
        /// Delphi IsSystemMoniker
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int IsSystemMoniker(
          out int dwMksys);
    }

    /// <summary>
    /// GetResult returns a result as the interface named by riid, which is passed by pointer. The
    /// result comes back through ppRowset, which is marshaled as IUnknown and passed by reference,
    /// so a value goes in and a new one can come out. pcRowsAffected is a bare pointer, so the
    /// caller owns that memory and reads the count from it. punkOuter is the usual COM aggregation
    /// outer object. Because the HRESULT is returned unchanged, success codes other than zero stay
    /// visible to the caller.
    /// </summary>
    [ComImport]
    [Guid("0C733A90-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IMultipleResults
    {
        /// <summary>
        /// Delphi GetResult
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetResult([In] [MarshalAs(UnmanagedType.IUnknown)]
          Object punkOuter, int reserved, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, IntPtr pcRowsAffected,
          [MarshalAs(UnmanagedType.IUnknown)] ref
          Object ppRowset);
    }
    /// <summary>
    /// This has the same Guid and the same single slot as IMultipleResults, but without
    /// PreserveSig. A failing HRESULT is raised as an exception, and success codes, including
    /// non-zero ones, are dropped. Code that must tell success codes apart therefore goes through
    /// IMultipleResults, which can be cast from the same COM object.
    /// </summary>
    [ComImport]
    [Guid("0C733A90-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IMultipleResultsSC
    {
        /// <summary>
        /// Delphi GetResult
        /// </summary>
        void GetResult([In] [MarshalAs(UnmanagedType.IUnknown)]
          Object punkOuter, int reserved, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, IntPtr pcRowsAffected,
          [MarshalAs(UnmanagedType.IUnknown)] ref
          Object ppRowset);
    }
    /// <summary>
    /// Delphi INTERNET_STATUS_CALLBACK
    /// </summary>
    [TUnitName("Elrevia.Vcl.WinInet")]
    public delegate void INTERNET_STATUS_CALLBACK(IntPtr hInet, [In] [THandle]
      IntPtr dwContext, uint dwInternetStatus, IntPtr lpvStatusInformation,
      uint dwStatusInformationLength);

    /// <summary>
    /// Interface INewShortcutHookA
    /// UUID: {000214E1-0000-0000-C000-000000000046}
    /// </summary>
    [ComImport]
    [Guid("000214E1-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public interface INewShortcutHookA
    {
        /// <summary>
        /// Delphi SetReferent
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetReferent([MarshalAs(UnmanagedType.LPStr)] string pcszReferent, [THandle] IntPtr
          Wnd);
        /// <summary>
        /// Delphi GetReferent
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetReferent(IntPtr pcszReferent, int cchReferent);
        /// <summary>
        /// Delphi SetFolder
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetFolder([MarshalAs(UnmanagedType.LPStr)] string pcszFolder, [THandle] IntPtr
          Wnd);
        /// <summary>
        /// Delphi GetFolder
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetFolder(IntPtr pcszFolder, int cchFolder);
        /// <summary>
        /// Delphi GetName
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetName(IntPtr pcszName, int cchName);
        /// <summary>
        /// Delphi GetExtension
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetExtension(IntPtr pcszExtension, int cchExtension);
    }
    /// <summary>
    /// This uses the same six slots, in the same order, as INewShortcutHookA. Here the setters
    /// marshal with LPTStr, which on Windows gives a wide string, while the A declaration uses
    /// LPStr. Each getter takes a bare buffer pointer and a size instead of a string. The caller
    /// allocates that unmanaged buffer, passes its address, and reads the text from it after a
    /// success code.
    /// </summary>
    [ComImport]
    [Guid("000214F7-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public interface INewShortcutHookW
    {
        /// <summary>
        /// Delphi SetReferent
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetReferent([MarshalAs(UnmanagedType.LPTStr)] string pcszReferent, [THandle] IntPtr
          Wnd);
        /// <summary>
        /// Delphi GetReferent
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetReferent(IntPtr pcszReferent, int cchReferent);
        /// <summary>
        /// Delphi SetFolder
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetFolder([MarshalAs(UnmanagedType.LPTStr)] string pcszFolder, [THandle] IntPtr
          Wnd);
        /// <summary>
        /// Delphi GetFolder
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetFolder(IntPtr pcszFolder, int cchFolder);
        /// <summary>
        /// Delphi GetName
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetName(IntPtr pcszName, int cchName);
        /// <summary>
        /// Delphi GetExtension
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetExtension(IntPtr pcszExtension, int cchExtension);
    }
    /// <summary>
    /// Every pointer argument is a bare IntPtr, so the marshaler copies nothing. The caller builds
    /// the object, entry and owner data in unmanaged memory and passes their addresses. It then
    /// reads results, such as the entry count and the allowed flag, back from the memory it
    /// supplied. Only cAccessEntries in SetObjectAccessRights is passed by value, and it gives how
    /// many entries prgAccessEntries points at.
    /// </summary>
    [ComImport]
    [Guid("0C733AA3-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IObjectAccessControl
    {
        /// <summary>
        /// Delphi GetObjectAccessRights
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetObjectAccessRights(IntPtr pObject, IntPtr pcAccessEntries, IntPtr prgAccessEntries);
        /// <summary>
        /// Delphi GetObjectOwner
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetObjectOwner(IntPtr pObject, IntPtr ppOwner);
        /// <summary>
        /// Delphi IsObjectAccessAllowed
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int IsObjectAccessAllowed(IntPtr pObject, IntPtr pAccessEntry, IntPtr pfResult);
        /// <summary>
        /// Delphi SetObjectAccessRights
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetObjectAccessRights(IntPtr pObject, uint cAccessEntries, IntPtr prgAccessEntries);
        /// <summary>
        /// Delphi SetObjectOwner
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetObjectOwner(IntPtr pObject, IntPtr pOwner);
    }
    /// <summary>
    /// This has the same Guid and slot order as IObjectAccessControl, but each method returns void,
    /// so a failing HRESULT is thrown rather than returned. The bare-pointer rules of that
    /// interface apply unchanged. Both describe one native vtable, so any change to the slot order
    /// of one must be made in the other.
    /// </summary>
    [ComImport]
    [Guid("0C733AA3-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IObjectAccessControlSC
    {
        /// <summary>
        /// Delphi GetObjectAccessRights
        /// </summary>
        void GetObjectAccessRights(IntPtr pObject, IntPtr pcAccessEntries, IntPtr prgAccessEntries);
        /// <summary>
        /// Delphi GetObjectOwner
        /// </summary>
        void GetObjectOwner(IntPtr pObject, IntPtr ppOwner);
        /// <summary>
        /// Delphi IsObjectAccessAllowed
        /// </summary>
        void IsObjectAccessAllowed(IntPtr pObject, IntPtr pAccessEntry, IntPtr pfResult);
        /// <summary>
        /// Delphi SetObjectAccessRights
        /// </summary>
        void SetObjectAccessRights(IntPtr pObject, uint cAccessEntries, IntPtr prgAccessEntries);
        /// <summary>
        /// Delphi SetObjectOwner
        /// </summary>
        void SetObjectOwner(IntPtr pObject, IntPtr pOwner);
    }
    /// <summary>
    /// These slots mix call styles, and each must match the native signature. CreateInstance
    /// returns its HRESULT. SetComplete, SetAbort, EnableCommit and DisableCommit throw on a
    /// failing HRESULT. IsInTransaction and IsSecurityEnabled are PreserveSig, so the native return
    /// value is the boolean itself. IsCallerInRole lacks PreserveSig, so its LongBool is the
    /// trailing out value behind an HRESULT. bstrRole has no MarshalAs, so in a COM interface it
    /// goes across as a BSTR. CreateInstance takes both ids by pointer and returns the new object
    /// as an interface pointer.
    /// </summary>
    [ComImport]
    [Guid("51372AE0-CAE7-11CF-BE81-00AA00A2FA25")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.Mtx")]
    public interface IObjectContext
    {
        /// <summary>
        /// Delphi CreateInstance
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int CreateInstance([MarshalAs(UnmanagedType.LPStruct)] Guid cid, [MarshalAs(UnmanagedType.LPStruct)] Guid
          rid, [MarshalAs(UnmanagedType.Interface)] out
          Object pv);
        /// <summary>
        /// Delphi SetComplete
        /// </summary>
        void SetComplete();
        /// <summary>
        /// Delphi SetAbort
        /// </summary>
        void SetAbort();
        /// <summary>
        /// Delphi EnableCommit
        /// </summary>
        void EnableCommit();
        /// <summary>
        /// Delphi DisableCommit
        /// </summary>
        void DisableCommit();
        /// <summary>
        /// Delphi IsInTransaction
        /// </summary>
        [PreserveSig]
        LongBool IsInTransaction();
        /// <summary>
        /// Delphi IsSecurityEnabled
        /// </summary>
        [PreserveSig]
        LongBool IsSecurityEnabled();
        /// <summary>
        /// Delphi IsCallerInRole
        /// </summary>
        LongBool IsCallerInRole([In] string bstrRole);
    }
    /// <summary>
    /// GetActivityId lacks PreserveSig, so the native slot returns an HRESULT and writes the Guid
    /// through a trailing out pointer. The runtime hands that Guid back as the return value, or
    /// throws if the HRESULT fails.
    /// </summary>
    [ComImport]
    [Guid("51372AFC-CAE7-11CF-BE81-00AA00A2FA25")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.Mtx")]
    public interface IObjectContextActivity
    {
        /// <summary>
        /// Delphi GetActivityId
        /// </summary>
        Guid GetActivityId();
    }
    /// <summary>
    /// Activate reports failure by exception. Deactivate and CanBePooled are PreserveSig:
    /// Deactivate's native slot returns nothing, and CanBePooled returns its boolean directly, with
    /// no HRESULT to check. Changing any of these attributes changes the call shape the runtime
    /// expects for that slot.
    /// </summary>
    [ComImport]
    [Guid("51372AEC-CAE7-11CF-BE81-00AA00A2FA25")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.Mtx")]
    public interface IObjectControl
    {
        /// <summary>
        /// Delphi Activate
        /// </summary>
        void Activate();
        /// <summary>
        /// Delphi Deactivate
        /// </summary>
        [PreserveSig]
        void Deactivate();
        /// <summary>
        /// Delphi CanBePooled
        /// </summary>
        [PreserveSig]
        LongBool CanBePooled();
    }
    /// <summary>
    /// Safety options are bit masks held per interface. GetInterfaceSafetyOptions reports, for the
    /// IID passed by pointer, which bits the object supports and which are on.
    /// SetInterfaceSafetyOptions changes only the bits set in dwOptionSetMask to the matching bits
    /// of dwEnabledOptions. For example, mask 0x3 with enabled 0x1 turns bit 0 on and bit 1 off and
    /// leaves every other bit as it was.
    /// </summary>
    [ComImport]
    [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IObjectSafety
    {
        /// <summary>
        /// Delphi GetInterfaceSafetyOptions
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetInterfaceSafetyOptions([MarshalAs(UnmanagedType.LPStruct)] Guid IID,
          out uint pdwSupportedOptions, out uint pdwEnabledOptions);
        /// <summary>
        /// Delphi SetInterfaceSafetyOptions
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetInterfaceSafetyOptions([MarshalAs(UnmanagedType.LPStruct)] Guid IID, uint
          dwOptionSetMask, uint dwEnabledOptions);
    }
    /// <summary>
    /// SetSite gives the object its container as a plain IUnknown. GetSite asks the stored site for
    /// the interface named by riid, which is passed by pointer. The result comes back typed as
    /// IUnknown, so the caller casts it to the managed interface it wants. Both methods return
    /// HRESULTs for the caller to test.
    /// </summary>
    [ComImport]
    [Guid("FC4801A3-2BA9-11CF-A229-00AA003D7352")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IObjectWithSite
    {
        /// <summary>
        /// Delphi SetSite
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetSite([In] [MarshalAs(UnmanagedType.IUnknown)] Object pUnkSite);
        /// <summary>
        /// Delphi GetSite
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetSite([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out
          Object site);
    }
    /// <summary>
    /// Advise registers a sink and returns a connection number in dwConnection. That number is the
    /// only handle Unadvise accepts, so the caller keeps it for as long as the sink stays
    /// registered. The three Send methods pass one event to every registered sink, and SendOnRename
    /// carries the new moniker.
    /// </summary>
    [ComImport]
    [Guid("00000111-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IOleAdviseHolder
    {
        /// <summary>
        /// Delphi Advise
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Advise([In] [MarshalAs(UnmanagedType.Interface)] IAdviseSink advise,
          out int dwConnection);
        /// <summary>
        /// Delphi Unadvise
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Unadvise(int dwConnection);
        /// <summary>
        /// Delphi EnumAdvise
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int EnumAdvise(out
          IEnumSTATDATA enumAdvise);
        /// <summary>
        /// Delphi SendOnRename
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SendOnRename([In] [MarshalAs(UnmanagedType.Interface)] IMoniker mk);
        /// <summary>
        /// Delphi SendOnSave
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SendOnSave();
        /// <summary>
        /// Delphi SendOnClose
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SendOnClose();
    }
    /// <summary>
    /// Cache adds a cached presentation for the format in formatetc and returns a connection number
    /// that Uncache later takes. formatetc is passed by pointer and marked In, so nothing is copied
    /// back. In SetData, fRelease decides who owns medium afterwards. When it is true the cache
    /// takes it over and frees it. When it is false the caller still owns the medium and must
    /// release it.
    /// </summary>
    [ComImport]
    [Guid("0000011E-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IOleCache
    {
        /// <summary>
        /// Delphi Cache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Cache([In] ref tagFORMATETC formatetc, int advf, out int dwConnection);
        /// <summary>
        /// Delphi Uncache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Uncache(int dwConnection);
        /// <summary>
        /// Delphi EnumCache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int EnumCache(out
          IEnumSTATDATA enumStatData);
        /// <summary>
        /// Delphi InitCache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int InitCache([In] [MarshalAs(UnmanagedType.Interface)] IDataObject dataObject);
        /// <summary>
        /// Delphi SetData
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetData([In] ref tagFORMATETC formatetc, [In] ref tagSTGMEDIUM medium,
          LongBool fRelease);
    }
    /// <summary>
    /// IOleCache2 extends IOleCache, so its first five slots repeat IOleCache's methods in exactly
    /// the same order before UpdateCache and DiscardCache. A change to any shared method in one
    /// declaration must be mirrored in the other. pReserved is a bare pointer.
    /// </summary>
    [ComImport]
    [Guid("00000128-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IOleCache2
    {
        /// <summary>
        /// Delphi Cache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Cache([In] ref tagFORMATETC formatetc, int advf, out int dwConnection);
        /// <summary>
        /// Delphi Uncache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Uncache(int dwConnection);
        /// <summary>
        /// Delphi EnumCache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int EnumCache(out
          IEnumSTATDATA enumStatData);
        /// <summary>
        /// Delphi InitCache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int InitCache([In] [MarshalAs(UnmanagedType.Interface)] IDataObject dataObject);
        /// <summary>
        /// Delphi SetData
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SetData([In] ref tagFORMATETC formatetc, [In] ref tagSTGMEDIUM medium,
          LongBool fRelease);
        /// <summary>
        /// Delphi UpdateCache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int UpdateCache([In] [MarshalAs(UnmanagedType.Interface)] IDataObject dataObject, int grfUpdf,
          IntPtr pReserved);
        /// <summary>
        /// Delphi DiscardCache
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int DiscardCache(int dwDiscardOptions);
    }
    /// <summary>
    /// OnRun connects the cache to the running object's data object and OnStop drops that
    /// connection. Calls therefore come in pairs: OnRun when the object starts running, OnStop when
    /// it stops.
    /// </summary>
    [ComImport]
    [Guid("00000129-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IOleCacheControl
    {
        /// <summary>
        /// Delphi OnRun
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int OnRun([In] [MarshalAs(UnmanagedType.Interface)] IDataObject dataObject);
        /// <summary>
        /// Delphi OnStop
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int OnStop();
    }
    /// <summary>
    /// Six slots in vtable order, each returning an HRESULT. GetMoniker and GetContainer hand back
    /// new interface references through out parameters, and the caller uses these only after a
    /// success code.
    /// </summary>
    [ComImport]
    [Guid("00000118-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IOleClientSite
    {
        /// <summary>
        /// Delphi SaveObject
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int SaveObject();
        /// <summary>
        /// Delphi GetMoniker
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetMoniker(int dwAssign, int dwWhichMoniker, out IMoniker mk);
        /// <summary>
        /// Delphi GetContainer
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int GetContainer(out IOleContainer container);
        /// <summary>
        /// Delphi ShowObject
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int ShowObject();
        /// <summary>
        /// Delphi OnShowWindow
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int OnShowWindow(LongBool fShow);
        /// <summary>
        /// Delphi RequestNewObjectLayout
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int RequestNewObjectLayout();
    }
    /// <summary>
    /// In QueryStatus, SizeParamIndex = 1 tells the marshaler that the length of prgCmds is the
    /// parameter at zero-based index 1, which is cCmds. With four commands the caller passes cCmds
    /// = 4 and an array of four entries. Because the array is In and Out, the status the target
    /// writes into each entry is copied back. CmdText, vaIn and vaOut are bare pointers, so the
    /// caller builds and reads any data behind them.
    /// </summary>
    [ComImport]
    [Guid("b722bccb-4e68-101b-a2bc-00aa00404770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IOleCommandTarget
    {
        /// <summary>
        /// Delphi QueryStatus
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int QueryStatus([MarshalAs(UnmanagedType.LPStruct)] Guid CmdGroup, uint cCmds,
          [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]
           _tagOLECMD[] prgCmds, IntPtr CmdText);
        /// <summary>
        /// Delphi Exec
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int Exec([MarshalAs(UnmanagedType.LPStruct)] Guid CmdGroup, uint nCmdID, uint
          nCmdexecopt, IntPtr vaIn, IntPtr vaOut);
    }
}
