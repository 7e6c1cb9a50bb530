/*
 * Declares managed views of Windows COM interfaces for URL monikers and security zones, structured
 * storage byte arrays, OLE DB multidimensional lookups, the COM task allocator and its spy, custom
 * marshaling, message filtering and shell modal windows. Every interface is ComImport with an
 * IUnknown-based layout, so each method is bound to the vtable slot after the three IUnknown
 * slots, in declaration order. Most methods carry PreserveSig, which returns the raw HRESULT or
 * value instead of throwing, so callers must test it. The pairs that share a GUID, such as IMDFind
 * and IMDFindSC, give two signatures for one COM interface. No state is kept here.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
  /// <summary>
  /// Drives a pluggable protocol. Start hands it the URL, a sink for callbacks and a bind-info
  /// source. Continue feeds back the data the protocol posted through the sink's Switch, and Abort
  /// or Terminate end the work. Keep the method order as it is, since moving a method shifts every
  /// later vtable slot and calls the wrong native entry.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("79eac9e3-baf9-11ce-8c82-00aa004ba90b")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IInternetProtocolRoot {
    /// <summary>
    /// grfPI and dwReserved are declared IntPtr, so their width follows the process bitness. The
    /// HRESULT result must be checked, because PreserveSig stops the runtime from raising failures.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Start(string szUrl, IInternetProtocolSink OIProtSink, IInternetBindInfo OIBindInfo, [THandle] IntPtr grfPI, [THandle] IntPtr dwReserved);
    /// <summary>
    /// The In ref passes a pointer to the caller's _tagPROTOCOLDATA, which is normally the same
    /// data the protocol handed to IInternetProtocolSink.Switch.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Continue([System.Runtime.InteropServices.In] ref _tagPROTOCOLDATA ProtocolData);
    /// <summary>
    /// hrReason carries the failure code the protocol should report for the cancelled operation.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Abort([HRESULT] int hrReason, uint dwOptions);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Terminate(uint dwOptions);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Suspend();
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Resume();
  }

  /// <summary>
  /// Callback side of a protocol. Switch asks the client to come back on its own thread and call
  /// Continue with the given data. ReportProgress and ReportData stream status text and byte
  /// counts. ReportResult closes the operation with its final HRESULT.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("79eac9e5-baf9-11ce-8c82-00aa004ba90b")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IInternetProtocolSink {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Switch([System.Runtime.InteropServices.In] ref _tagPROTOCOLDATA ProtocolData);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int ReportProgress(uint ulStatusCode, string szStatusText);
    /// <summary>
    /// ulProgress and ulProgressMax are 32-bit counts: 4096 of 16384 means a quarter has arrived.
    /// The grfBSCF flags mark the notification as first, intermediate or last.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int ReportData(uint grfBSCF, uint ulProgress, uint ulProgressMax);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int ReportResult([HRESULT] int hrResult, uint dwError, string szResult);
  }

  /// <summary>
  /// Answers zone and policy questions for URLs. It maps a URL to a zone number, builds its
  /// security id, evaluates an action against zone policy and edits zone mappings. A host window
  /// supplied through SetSecuritySite may be used for prompts.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("79eac9ee-baf9-11ce-8c82-00aa004ba90b")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IInternetSecurityManager {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int SetSecuritySite(IInternetSecurityMgrSite Site);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetSecuritySite(out IInternetSecurityMgrSite Site);
    /// <summary>
    /// Read dwZone only when the returned HRESULT signals success; on failure its value is not
    /// meaningful.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int MapUrlToZone(string pwszUrl, out uint dwZone, uint dwFlags);
    /// <summary>
    /// The caller supplies a raw buffer at pbSecurityId with its capacity in cbSecurityId, and the
    /// callee writes back the number of bytes it used. The buffer must be unmanaged or pinned
    /// memory that stays valid for the whole call.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetSecurityId(string pwszUrl, IntPtr pbSecurityId, ref uint cbSecurityId, [THandle] IntPtr dwReserved);
    /// <summary>
    /// pPolicy/cbPolicy and pContext/cbContext are pointer-and-length pairs. With cbPolicy set to
    /// 4, the callee writes a 4-byte policy value at pPolicy.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int ProcessUrlAction(string pwszUrl, uint dwAction, IntPtr pPolicy, uint cbPolicy, IntPtr pContext, uint cbContext, uint dwFlags, uint dwReserved);
    /// <summary>
    /// pPolicy comes back as an out IntPtr, so the marshaller never frees the memory it points to.
    /// Releasing it is left to the caller.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int QueryCustomPolicy(string pwszUrl, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid guidKey, out IntPtr pPolicy, out uint cbPolicy, IntPtr pContext, uint cbContext, uint dwReserved);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int SetZoneMapping(uint dwZone, string lpszPattern, uint dwFlags);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetZoneMappings(uint dwZone, out IEnumString enumString, uint dwFlags);
  }

  /// <summary>
  /// Implemented by the host so the security manager can obtain a parent window for UI and switch
  /// modeless windows off while a prompt is shown.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("79eac9ed-baf9-11ce-8c82-00aa004ba90b")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IInternetSecurityMgrSite {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetWindow([THandle] out IntPtr hwnd);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int EnableModeless(LongBool fEnable);
  }

  /// <summary>
  /// Registers temporary protocol handlers and MIME filters for the current process and creates
  /// protocol bindings without going through the registry.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("79eac9e7-baf9-11ce-8c82-00aa004ba90b")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IInternetSession {
    /// <summary>
    /// cPatterns should equal pwzPatterns.Length, because the callee reads that many entries. For
    /// two patterns pass 2, and the marshaller copies both as wide-string pointers.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int RegisterNameSpace(IClassFactory CF, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid clsid, string pwzProtocol, uint cPatterns, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, ArraySubType = System.Runtime.InteropServices.UnmanagedType.LPWStr, SizeParamIndex = 3)] string[] pwzPatterns, uint dwReserved);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int UnregisterNameSpace(IClassFactory CF, string pszProtocol);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int RegisterMimeFilter(IClassFactory CF, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid rclsid, string pwzType);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int UnregisterMimeFilter(IClassFactory CF, string pwzType);
    /// <summary>
    /// UnkOuter is passed as a raw IUnknown for aggregation. The new object comes back both as Unk
    /// and as the typed OINetProt.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int CreateBinding(IBindCtx BC, string szUrl, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object UnkOuter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object Unk, out IInternetProtocol OINetProt, uint dwOption);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int SetSessionOption(uint dwOption, IntPtr pBuffer, uint dwBufferLength, uint dwReserved);
    /// <summary>
    /// dwBufferLength goes in as the capacity of pBuffer and comes back as the size the option
    /// needed or wrote, so a too-small first call can be repeated with a larger buffer.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetSessionOption(uint dwOption, IntPtr pBuffer, ref uint dwBufferLength, uint dwReserved);
  }

  /// <summary>
  /// Prepare must be called before Continue, so the object can set up the switch to the caller's
  /// thread first.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("79eac9e8-baf9-11ce-8c82-00aa004ba90b")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IInternetThreadSwitch {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Prepare();
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Continue();
  }

  /// <summary>
  /// Reads and edits zone attributes and per-zone action or custom policies, prompts or logs
  /// actions, and enumerates the defined zones.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("79eac9ef-baf9-11ce-8c82-00aa004ba90b")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IInternetZoneManager {
    /// <summary>
    /// The ref parameter lets the callee fill the caller's _ZONEATTRIBUTES in place.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetZoneAttributes(uint dwZone, ref _ZONEATTRIBUTES ZoneAttributes);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int SetZoneAttributes(uint dwZone, [System.Runtime.InteropServices.In] ref _ZONEATTRIBUTES ZoneAttributes);
    /// <summary>
    /// As with QueryCustomPolicy, the out pPolicy buffer is not freed by the marshaller and belongs
    /// to the caller afterwards.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetZoneCustomPolicy(uint dwZone, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid guidKey, out IntPtr pPolicy, out uint cbPolicy, uint urlZoneReg);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int SetZoneCustomPolicy(uint dwZone, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid guidKey, IntPtr pPolicy, uint cbPolicy, uint urlZoneReg);
    /// <summary>
    /// The caller owns the buffer at pPolicy and gives its size in cbPolicy, into which the zone's
    /// setting for dwAction is written.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetZoneActionPolicy(uint dwZone, uint dwAction, IntPtr pPolicy, uint cbPolicy, uint urlZoneReg);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int SetZoneActionPolicy(uint dwZone, uint dwAction, IntPtr pPolicy, uint cbPolicy, uint urlZoneReg);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int PromptAction(uint dwAction, [THandle] IntPtr hwndParent, string pwszUrl, string pwszText, uint dwPromptFlags);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int LogAction(uint dwAction, string pwszUrl, string pwszText, uint dwLogFlags);
    /// <summary>
    /// The three enumerator calls run in order. This call returns a handle in dwEnum and a count in
    /// dwCount. GetZoneAt then takes indexes from 0 to dwCount-1, so a count of 5 allows indexes 0
    /// through 4. DestroyZoneEnumerator releases the handle afterwards.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int CreateZoneEnumerator(out uint dwEnum, out uint dwCount, uint dwFlags);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetZoneAt(uint dwEnum, uint dwIndex, out uint dwZone);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int DestroyZoneEnumerator(uint dwEnum);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int CopyTemplatePoliciesToZone(uint dwTemplate, uint dwZone, uint dwReserved);
  }
}

namespace Elrevia.Vcl {
  /// <summary>
  /// A byte array behind compound storage, addressed by 64-bit offsets, with explicit flush,
  /// resize, region locking and status.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("0000000A-0000-0000-C000-000000000046")]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface ILockBytes {
    /// <summary>
    /// pv is the caller's buffer of cb bytes. pcbRead is a raw pointer to an int that receives the
    /// count actually transferred, which may be less than cb near the end of the data.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int ReadAt(long ulOffset, IntPtr pv, int cb, IntPtr pcbRead);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int WriteAt(long ulOffset, IntPtr pv, int cb, IntPtr pcbWritten);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Flush();
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int SetSize(long cb);
    /// <summary>
    /// Each UnlockRegion call should repeat the offset, length and lock type of the LockRegion it
    /// undoes.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int LockRegion(long libOffset, long cb, int dwLockType);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int UnlockRegion(long libOffset, long cb, int dwLockType);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Stat(out tagSTATSTG statstg, int grfStatFlag);
  }
}

namespace Elrevia.Vcl {
  /// <summary>
  /// Finds the ordinal of a cell or of a tuple on one axis, searching from ulStartingOrdinal. The
  /// lookup key is cMembers member names given as an array of string pointers at rgpwszMember.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("A07CCCD2-8148-11D0-87BB-00C04FC33942")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  public interface IMDFind {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int FindCell(uint ulStartingOrdinal, uint cMembers, IntPtr rgpwszMember, out uint pulCellOrdinal);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int FindTuple(uint ulAxisIdentifier, uint ulStartingOrdinal, uint cMembers, IntPtr rgpwszMember, out uint pulTupleOrdinal);
  }

  /// <summary>
  /// Same GUID as IMDFind, but without PreserveSig. The runtime throws on a failing HRESULT and
  /// drops success codes other than zero, so a caller that needs to tell those codes apart should
  /// use IMDFind.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("A07CCCD2-8148-11D0-87BB-00C04FC33942")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  public interface IMDFindSC {
    void FindCell(uint ulStartingOrdinal, uint cMembers, IntPtr rgpwszMember, out uint pulCellOrdinal);
    void FindTuple(uint ulAxisIdentifier, uint ulStartingOrdinal, uint cMembers, IntPtr rgpwszMember, out uint pulTupleOrdinal);
  }
}

namespace Elrevia.Vcl {
  /// <summary>
  /// Opens a rowset over the cells from ulStartCell to ulEndCell. riid goes as a pointer to the
  /// requested interface id, and the rowset returns as an IUnknown object to be cast to that
  /// interface.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("0C733AA0-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  public interface IMDRangeRowset {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetRangeRowset([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object punkOuter, uint ulStartCell, uint ulEndCell, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgPropertySets, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppRowset);
  }

  /// <summary>
  /// Exception-raising twin of IMDRangeRowset under the same GUID, so failing HRESULTs surface as
  /// exceptions instead of return values.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("0C733AA0-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  public interface IMDRangeRowsetSC {
    void GetRangeRowset([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object punkOuter, uint ulStartCell, uint ulEndCell, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgPropertySets, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppRowset);
  }

  /// <summary>
  /// COM task allocator. These methods return pointers, sizes or flags rather than HRESULTs: Alloc
  /// yields IntPtr.Zero on failure, and DidAlloc answers 1, 0 or -1 for yes, no or unknown.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("00000002-0000-0000-C000-000000000046")]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface IMalloc {
    [System.Runtime.InteropServices.PreserveSig]
    IntPtr Alloc(int cb);
    [System.Runtime.InteropServices.PreserveSig]
    IntPtr Realloc(IntPtr pv, int cb);
    [System.Runtime.InteropServices.PreserveSig]
    void Free(IntPtr pv);
    [System.Runtime.InteropServices.PreserveSig]
    int GetSize(IntPtr pv);
    [System.Runtime.InteropServices.PreserveSig]
    int DidAlloc(IntPtr pv);
    [System.Runtime.InteropServices.PreserveSig]
    void HeapMinimize();
  }

  /// <summary>
  /// Spy hooks called around each allocator operation, Pre before and Post after. fSpyed tells
  /// whether the block passed through PreAlloc. For example, PreAlloc can turn a 100-byte request
  /// into 116 bytes, and PostAlloc then returns a pointer 16 bytes into the real block.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("0000001D-0000-0000-C000-000000000046")]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface IMallocSpy {
    [System.Runtime.InteropServices.PreserveSig]
    int PreAlloc(int cbRequest);
    [System.Runtime.InteropServices.PreserveSig]
    IntPtr PostAlloc(IntPtr pActual);
    [System.Runtime.InteropServices.PreserveSig]
    IntPtr PreFree(IntPtr pRequest, LongBool fSpyed);
    [System.Runtime.InteropServices.PreserveSig]
    void PostFree(LongBool fSpyed);
    [System.Runtime.InteropServices.PreserveSig]
    uint PreRealloc(IntPtr pRequest, uint cbRequest, out IntPtr ppNewRequest, LongBool fSpyed);
    [System.Runtime.InteropServices.PreserveSig]
    IntPtr PostRealloc(IntPtr pActual, LongBool fSpyed);
    [System.Runtime.InteropServices.PreserveSig]
    IntPtr PreGetSize(IntPtr pRequest, LongBool fSpyed);
    [System.Runtime.InteropServices.PreserveSig]
    uint PostGetSize(uint pActual, LongBool fSpyed);
    [System.Runtime.InteropServices.PreserveSig]
    IntPtr PreDidAlloc(IntPtr pRequest, LongBool fSpyed);
    [System.Runtime.InteropServices.PreserveSig]
    int PostDidAlloc(IntPtr pRequest, LongBool fSpyed, int fActual);
    [System.Runtime.InteropServices.PreserveSig]
    void PreHeapMinimize();
    [System.Runtime.InteropServices.PreserveSig]
    void PostHeapMinimize();
  }

  /// <summary>
  /// Custom marshaling contract. GetUnmarshalClass names the class that will unmarshal, and
  /// GetMarshalSizeMax bounds the bytes MarshalInterface writes to the stream. UnmarshalInterface
  /// reads those bytes back on the receiving side, and ReleaseMarshalData discards a packet that
  /// will not be unmarshalled.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("00000003-0000-0000-C000-000000000046")]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface IMarshal {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetUnmarshalClass([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid iid, IntPtr pv, int dwDestContext, IntPtr pvDestContext, int mshlflags, out Guid cid);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int GetMarshalSizeMax([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid iid, IntPtr pv, int dwDestContext, IntPtr pvDestContext, int mshlflags, out int size);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int MarshalInterface([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream stm, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid iid, IntPtr pv, int dwDestContext, IntPtr pvDestContext, int mshlflags);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int UnmarshalInterface([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream stm, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] Guid iid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out object pv);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int ReleaseMarshalData([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream stm);
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int DisconnectObject(int dwReserved);
  }

  /// <summary>
  /// These return values are status codes read by COM, not HRESULTs, which is why no HRESULT return
  /// marker appears on them.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("00000016-0000-0000-C000-000000000046")]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface IMessageFilter {
    [System.Runtime.InteropServices.PreserveSig]
    int HandleInComingCall(int dwCallType, [THandle] IntPtr htaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);
    /// <summary>
    /// dwTickCount is the time elapsed since the call began. The return value tells COM whether to
    /// cancel or how long to wait before retrying.
    /// </summary>
    [System.Runtime.InteropServices.PreserveSig]
    int RetryRejectedCall([THandle] IntPtr htaskCallee, int dwTickCount, int dwRejectType);
    [System.Runtime.InteropServices.PreserveSig]
    int MessagePending([THandle] IntPtr htaskCallee, int dwTickCount, int dwPendingType);
  }
}

namespace Elrevia.Vcl {
  /// <summary>
  /// Shows a modal window owned by hwndParent. The returned HRESULT reports whether it was
  /// confirmed or cancelled.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("b4db1657-70d7-485e-8e3e-6fcb5a5c1802")]
  [TUnitName("Elrevia.Vcl.ShlObj")]
  public interface IModalWindow {
    [System.Runtime.InteropServices.PreserveSig]
    [return: HRESULT]
    int Show([THandle] IntPtr hwndParent);
  }
}
