/*
 * Declares interfaces through which managed code calls COM objects, plus plain managed contracts
 * for help, module instances and interface lists. Types marked ComImport with InterfaceIsIUnknown
 * describe unmanaged vtables. The runtime maps their methods to slots in declaration order, after
 * the three IUnknown slots, so reordering or inserting a member shifts every later slot. Most of
 * those members use PreserveSig, so the raw HRESULT comes back as an int for the caller to test.
 * The SC variants share a GUID with their counterpart but drop PreserveSig, so failure codes
 * become exceptions.
 */
namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  
  /// <summary>
  /// With PreserveSig a failing call throws nothing and only returns a negative int, so every
  /// caller has to check the result itself.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("99CAF010-415E-11CF-8814-00AA00B569F5")]
  [TUnitNameAttribute("Elrevia.Vcl.ActiveX")]
  public interface IFillLockBytes
  {
    /// <summary>
    /// cb says how many bytes of pv to offer, and the callee reports the number it took separately
    /// through cbWritten instead of implying that all of pv was consumed.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int FillAppend([In] byte[] pv, int cb, out int cbWritten);
    
    /// <summary>
    /// Same contract as FillAppend but at an explicit Offset; Offset is an int, so positions beyond
    /// int.MaxValue cannot be expressed.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int FillAt(int Offset, [In] byte[] pv, int cb, out int cbWritten);
    
    [PreserveSig]
    [return: HRESULT]
    int SetFillSize(int Offset);
    
    [PreserveSig]
    [return: HRESULT]
    int Terminate(bool bCanceled);
  }
  
  /// <summary>
  /// Not ComImport, so this is an ordinary managed contract; an implementer supplies the filter
  /// accessors here plus every member of the three listed base interfaces.
  /// </summary>
  [Guid("991F8E1A-2E3F-4ACB-91A8-4B9587BBA878")]
  [TUnitNameAttribute("Elrevia.Vcl.HelpIntfs")]
  public interface IFilteredHelpViewer : IExtendedHelpViewer2, ICustomHelpViewer, IExtendedHelpViewer
  {
    string GetFilter();
    
    void SetFilter([In] string Filter);
  }
  
  /// <summary>
  /// Properties are modelled as separate get_/put_ methods: values are read through out arguments
  /// and each call's HRESULT is checked, rather than using C# properties.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("BEF6E002-A874-101A-8BBA-00AA00300CAB")]
  [TUnitNameAttribute("Elrevia.Vcl.ActiveX")]
  public interface IFont
  {
    /// <summary>
    /// LPStruct is not involved here; BStr makes the name cross as a length-prefixed COM string in
    /// both directions.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int get_Name([MarshalAs(UnmanagedType.BStr)] out string name);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Name([In] [MarshalAs(UnmanagedType.BStr)] string name);
    
    [PreserveSig]
    [return: HRESULT]
    int get_Size(out long size);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Size(long size);
    
    [PreserveSig]
    [return: HRESULT]
    int get_Bold(out LongBool bold);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Bold(LongBool bold);
    
    [PreserveSig]
    [return: HRESULT]
    int get_Italic(out LongBool italic);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Italic(LongBool italic);
    
    [PreserveSig]
    [return: HRESULT]
    int get_Underline(out LongBool underline);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Underline(LongBool underline);
    
    [PreserveSig]
    [return: HRESULT]
    int get_Strikethrough(out LongBool strikethrough);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Strikethrough(LongBool strikethrough);
    
    [PreserveSig]
    [return: HRESULT]
    int get_Weight(out short weight);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Weight(short weight);
    
    [PreserveSig]
    [return: HRESULT]
    int get_Charset(out short charset);
    
    [PreserveSig]
    [return: HRESULT]
    int put_Charset(short charset);
    
    /// <summary>
    /// The handle is a native-sized integer, so it is 4 bytes in a 32-bit process and 8 in a 64-bit
    /// one.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int get_hFont([THandle] out nint font);
    
    [PreserveSig]
    [return: HRESULT]
    int Clone(out IFont font);
    
    /// <summary>
    /// PreserveSig returns any non-zero success code unchanged, so a caller can tell it apart from
    /// zero instead of only testing for failure.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int IsEqual([In] [MarshalAs(UnmanagedType.Interface)] IFont fontOther);
    
    [PreserveSig]
    [return: HRESULT]
    int SetRatio(int cyLogical, int cyHimetric);
    
    /// <summary>
    /// The callee fills the structure through the out parameter, so its managed layout must match
    /// the unmanaged one field for field.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int QueryTextMetrics(out tagTEXTMETRICW tm);
    
    [PreserveSig]
    [return: HRESULT]
    int AddRefHfont([THandle] nint font);
    
    [PreserveSig]
    [return: HRESULT]
    int ReleaseHfont([THandle] nint font);
  }
  
  /// <summary>
  /// No member uses PreserveSig, so the runtime treats each declared return value as the final out
  /// argument of the COM call and throws on a failing HRESULT.
  /// </summary>
  [ComImport]
  [TUnitNameAttribute("Elrevia.Vcl.Mtx")]
  [Guid("51372AF4-CAE7-11CF-BE81-00AA00A2FA25")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IGetContextProperties
  {
    int Count();
    
    [return: OleVariant]
    object GetProperty([In] string name);
    
    IEnumNames EnumNames();
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("0C733A75-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitNameAttribute("Elrevia.Vcl.OleDB")]
  public interface IGetDataSource
  {
    /// <summary>
    /// LPStruct passes riid as a pointer to a GUID; the result arrives as a bare IUnknown that the
    /// caller casts to the interface it requested.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetDataSource([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDataSource);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("0C733A75-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitNameAttribute("Elrevia.Vcl.OleDB")]
  public interface IGetDataSourceSC
  {
    void GetDataSource([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDataSource);
  }
  
  /// <summary>
  /// The uint cookie produced by RegisterInterfaceInGlobal is the only key the other two methods
  /// accept, so it must be kept until RevokeInterfaceFromGlobal is called.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("00000146-0000-0000-C000-000000000046")]
  [TUnitNameAttribute("Elrevia.Vcl.ActiveX")]
  public interface IGlobalInterfaceTable
  {
    [PreserveSig]
    [return: HRESULT]
    int RegisterInterfaceInGlobal([MarshalAs(UnmanagedType.IUnknown)] object pUnk, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out uint dwCookie);
    
    [PreserveSig]
    [return: HRESULT]
    int RevokeInterfaceFromGlobal(uint dwCookie);
    
    [PreserveSig]
    [return: HRESULT]
    int GetInterfaceFromGlobal(uint dwCookie, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);
  }
  
  [TUnitNameAttribute("Elrevia.Vcl.HelpIntfs")]
  [Guid("6B0CDB05-C30A-414B-99C4-F11CD195385E")]
  public interface IHelpManager
  {
    /// <summary>
    /// Returns an int rather than nint, so the value holds 32 bits even in a 64-bit process.
    /// </summary>
    int GetHandle();
    
    string GetHelpFile();
    
    void Release([In] int ViewerID);
  }
  
  [Guid("B0FC9358-5F0E-11D3-A3B9-00C04F79AD3A")]
  [TUnitNameAttribute("Elrevia.Vcl.HelpIntfs")]
  public interface IHelpSelector
  {
    int SelectKeyword(TStrings Keywords);
    
    int TableOfContents(TStrings Contents);
  }
  
  /// <summary>
  /// Extends IHelpSelector, so an implementer supplies all three selection methods.
  /// </summary>
  [Guid("F65368F4-CA3B-482C-ABD2-3FC23F801D8B")]
  [TUnitNameAttribute("Elrevia.Vcl.HelpIntfs")]
  public interface IHelpSelector2 : IHelpSelector
  {
    int SelectContext(TStrings Viewers);
  }
  
  [Guid("48C5336E-71E2-4406-A08E-F915FBA5C9D4")]
  [TUnitNameAttribute("Elrevia.Vcl.HelpIntfs")]
  public interface IHelpSystem2
  {
    void ShowHelp([In] string HelpKeyword, [In] string HelpFileName);
    
    void ShowContextHelp([In] int ContextID, [In] string HelpFileName);
    
    void ShowTableOfContents();
    
    void ShowTopicHelp([In] string Topic, [In] string HelpFileName);
    
    void AssignHelpSelector([In] IHelpSelector Selector);
    
    bool Hook(int Handle, [In] string HelpFile, ushort Comand, int Data);
    
    bool UnderstandsKeyword([In] string HelpKeyword, [In] string HelpFileName);
  }
  
  /// <summary>
  /// The three-argument ShowTopicHelp overloads the inherited two-argument one instead of hiding
  /// it, so both stay callable through an IHelpSystem3 reference.
  /// </summary>
  [Guid("006A65EE-9A5E-4EB1-828F-A7F1D79DD202")]
  [TUnitNameAttribute("Elrevia.Vcl.HelpIntfs")]
  public interface IHelpSystem3 : IHelpSystem2
  {
    void ShowIndex([In] string Topic, [In] string HelpFileName);
    
    void ShowSearch([In] string Topic, [In] string HelpFileName);
    
    void ShowTopicHelp([In] string Topic, [In] string Anchor, [In] string HelpFileName);
    
    /// <summary>
    /// These match IFilteredHelpViewer's filter methods in signature; a class implementing both
    /// interfaces can satisfy both with one public pair.
    /// </summary>
    string GetFilter();
    
    void SetFilter([In] string Filter);
  }
  
  [Guid("69418F09-5E49-4899-9E13-9FE3C1497566")]
  [TUnitNameAttribute("Elrevia.Vcl.HelpIntfs")]
  public interface IHelpSystemFlags : IExtendedHelpViewer, ICustomHelpViewer
  {
    bool GetUseDefaultTopic();
    
    void SetUseDefaultTopic(bool AValue);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("79EAC9D2-BAF9-11CE-8C82-00AA004BA90B")]
  [TUnitNameAttribute("Elrevia.Vcl.UrlMon")]
  public interface IHttpNegotiate
  {
    /// <summary>
    /// LPWStr makes szURL and szAdditionalHeaders cross as null-terminated UTF-16 pointers.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int BeginningTransaction([MarshalAs(UnmanagedType.LPWStr)] string szURL, string szHeaders, uint dwReserved, [MarshalAs(UnmanagedType.LPWStr)] out string szAdditionalHeaders);
    
    [PreserveSig]
    [return: HRESULT]
    int OnResponse(uint dwResponseCode, [MarshalAs(UnmanagedType.LPWStr)] string szResponseHeaders, string szRequestHeaders, [MarshalAs(UnmanagedType.LPWStr)] out string szAdditionalRequestHeaders);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("79EAC9D7-BAFA-11CE-8C82-00AA004BA90B")]
  [TUnitNameAttribute("Elrevia.Vcl.UrlMon")]
  public interface IHttpSecurity
  {
    [PreserveSig]
    [return: HRESULT]
    int GetWindow([In] [MarshalAs(UnmanagedType.LPStruct)] Guid guidReason, [THandle] out nint phwnd);
    
    [PreserveSig]
    [return: HRESULT]
    int OnSecurityProblem(uint dwProblem);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("0C733A68-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitNameAttribute("Elrevia.Vcl.OleDB")]
  public interface IIndexDefinition
  {
    /// <summary>
    /// Only pTableID is marshalled automatically; the index ID, descriptor arrays, property sets
    /// and ppIndexID travel as raw pointers, so the caller allocates and fills that memory and
    /// keeps it valid for the call, with the two counts giving the array lengths.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int CreateIndex(ref DBID pTableID, nint pIndexID, uint cIndexColumnDescs, nint rgIndexColumnDescs, uint cPropertySets, nint rgPropertySets, nint ppIndexID);
    
    [PreserveSig]
    [return: HRESULT]
    int DropIndex(ref DBID TableID, nint pIndexID);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("0C733A68-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitNameAttribute("Elrevia.Vcl.OleDB")]
  public interface IIndexDefinitionSC
  {
    void CreateIndex(ref DBID pTableID, nint pIndexID, uint cIndexColumnDescs, nint rgIndexColumnDescs, uint cPropertySets, nint rgPropertySets, nint ppIndexID);
    
    void DropIndex(ref DBID TableID, nint pIndexID);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("68284FAA-6A48-11D0-8C78-00C04FD918B4")]
  [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
  public interface IInputObject
  {
    /// <summary>
    /// lpMsg is passed by ref, so the callee receives a pointer to the caller's own message
    /// structure.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int UIActivateIO(LongBool fActivate, ref tagMSG lpMsg);
    
    /// <summary>
    /// There is no out value, so the answer is carried only by which success code comes back, which
    /// PreserveSig keeps intact.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int HasFocusIO();
    
    [PreserveSig]
    [return: HRESULT]
    int TranslateAcceleratorIO(ref tagMSG lpMsg);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("F1DB8392-7331-11D0-8C99-00A0C92DBFE8")]
  [TUnitNameAttribute("Elrevia.Vcl.ShlObj")]
  public interface IInputObjectSite
  {
    [PreserveSig]
    [return: HRESULT]
    int OnFocusChangeIS([MarshalAs(UnmanagedType.IUnknown)] object punkObj, LongBool fSetFocus);
  }
  
  /// <summary>
  /// IInternalInstance below extends this with setters for the values these getters return.
  /// </summary>
  [TUnitNameAttribute("Elrevia.Vcl.Win32")]
  public interface IInstance
  {
    [return: THandle]
    nint GetModule();
    
    string GetModuleName();
  }
  
  [TUnitNameAttribute("Elrevia.Vcl.Classes")]
  [Guid("285DEA8A-B865-11D1-AAA7-00C04FB17A72")]
  public interface IInterfaceList
  {
    /// <summary>
    /// IndexerName exposes the indexer as Items to languages that call it by name, and
    /// Browsable(false) on it and the next two properties keeps them out of designer property
    /// grids.
    /// </summary>
    [IndexerName("Items")]
    [Browsable(false)]
    object this[int Index] {
      [return: IInterface]
      get;
      [param: In]
      [param: IInterface]
      set;
    }
    
    [Browsable(false)]
    int Capacity {
      get;
      set;
    }
    
    /// <summary>
    /// Count has a setter as well as a getter, so callers can resize the list directly through this
    /// interface.
    /// </summary>
    [Browsable(false)]
    int Count {
      get;
      set;
    }
    
    void Clear();
    
    void Delete(int Index);
    
    void Exchange(int Index1, int Index2);
    
    [return: IInterface]
    object First();
    
    int IndexOf([In] [IInterface] object Item);
    
    int Add([In] [IInterface] object Item);
    
    void Insert(int Index, [In] [IInterface] object Item);
    
    [return: IInterface]
    object Last();
    
    int Remove([In] [IInterface] object Item);
    
    /// <summary>
    /// Lock and Unlock are separate calls; pairing them in try/finally keeps an exception between
    /// them from leaving them unbalanced.
    /// </summary>
    void Lock();
    
    void Unlock();
  }
  
  [TUnitNameAttribute("Elrevia.Vcl.Classes")]
  [Guid("FDB39D70-65B9-4995-9436-6084ACA05DB3")]
  public interface IInterfaceListEx : IInterfaceList
  {
    /// <summary>
    /// Adding GetEnumerator lets foreach iterate the list by pattern, provided the returned
    /// enumerator exposes Current and MoveNext.
    /// </summary>
    TInterfaceListEnumerator GetEnumerator();
  }
  
  /// <summary>
  /// Internal, so only code in this assembly can register a viewer through it; registration hands
  /// back an IHelpManager.
  /// </summary>
  [Guid("4CF9EA88-BD20-4045-B9BE-1F23BA11335C")]
  internal interface IHelpViewerRegistrar
  {
    IHelpManager RegisterViewer([In] ICustomHelpViewer newViewer);
  }
  
  [TUnitNameAttribute("Elrevia.Vcl.Win32")]
  public interface IInternalInstance : IInstance
  {
    void SetModule([THandle] nint Value);
    
    void SetModuleName(string Value);
    
    void SetOwner(bool Value);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("79EAC9E1-BAF9-11CE-8C82-00AA004BA90B")]
  [TUnitNameAttribute("Elrevia.Vcl.UrlMon")]
  public interface IInternetBindInfo
  {
    /// <summary>
    /// bindinfo is passed by ref, so the caller supplies the structure and the callee fills it in
    /// place, while the flags come back separately through grfBINDF.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetBindInfo(out uint grfBINDF, ref _tagBINDINFO bindinfo);
    
    [PreserveSig]
    [return: HRESULT]
    int GetBindString(uint ulStringType, [In, Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=3, ArraySubType=UnmanagedType.LPWStr)] string[] wzStr, uint cEl, ref uint cElFetched);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("3AF280B6-CB3F-11D0-891E-00C04FB6BFC4")]
  [TUnitNameAttribute("Elrevia.Vcl.UrlMon")]
  public interface IInternetHostSecurityManager
  {
    /// <summary>
    /// cbSecurityId is ref: the caller passes the size of the pbSecurityId buffer, and the callee
    /// can write a different count back.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetSecurityId(nint pbSecurityId, ref uint cbSecurityId, [THandle] nint dwReserved);
    
    [PreserveSig]
    [return: HRESULT]
    int ProcessUrlAction(uint dwAction, nint pPolicy, uint cbPolicy, nint pContext, uint cbContext, uint dwFlags, uint dwReserved);
    
    [PreserveSig]
    [return: HRESULT]
    int QueryCustomPolicy([In] [MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out nint pPolicy, out uint cbPolicy, nint pContext, uint cbContext, uint dwReserved);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("79EAC9EB-BAF9-11CE-8C82-00AA004BA90B")]
  [TUnitNameAttribute("Elrevia.Vcl.UrlMon")]
  public interface IInternetPriority
  {
    [PreserveSig]
    [return: HRESULT]
    int SetPriority(int nPriority);
    
    [PreserveSig]
    [return: HRESULT]
    int GetPriority(out int nPriority);
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("79EAC9E4-BAF9-11CE-8C82-00AA004BA90B")]
  [TUnitNameAttribute("Elrevia.Vcl.UrlMon")]
  public interface IInternetProtocol
  {
    [PreserveSig]
    [return: HRESULT]
    int Start(string szUrl, IInternetProtocolSink OIProtSink, IInternetBindInfo OIBindInfo, [THandle] nint grfPI, [THandle] nint dwReserved);
    
    [PreserveSig]
    [return: HRESULT]
    int Continue([In] ref _tagPROTOCOLDATA ProtocolData);
    
    /// <summary>
    /// hrReason is an HRESULT passed in as data, separate from the HRESULT the call itself returns.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int Abort([HRESULT] int hrReason, uint dwOptions);
    
    [PreserveSig]
    [return: HRESULT]
    int Terminate(uint dwOptions);
    
    [PreserveSig]
    [return: HRESULT]
    int Suspend();
    
    [PreserveSig]
    [return: HRESULT]
    int Resume();
    
    /// <summary>
    /// SizeParamIndex=1 ties the array length to cb, and [Out] copies the written bytes back into
    /// pv; only the first cbRead bytes hold data.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int Read([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pv, uint cb, out uint cbRead);
    
    [PreserveSig]
    [return: HRESULT]
    int Seek(_LARGE_INTEGER dlibMove, uint dwOrigin, out ULARGE_INTEGER libNewPosition);
    
    [PreserveSig]
    [return: HRESULT]
    int LockRequest(uint dwOptions);
    
    [PreserveSig]
    [return: HRESULT]
    int UnlockRequest();
  }
  
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("79EAC9EC-BAF9-11CE-8C82-00AA004BA90B")]
  [TUnitNameAttribute("Elrevia.Vcl.UrlMon")]
  public interface IInternetProtocolInfo
  {
    /// <summary>
    /// cchResult tells the callee how many characters pwzResult can hold, so it should match the
    /// StringBuilder's Capacity; pcchResult carries a length back.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int ParseUrl(string pwzUrl, uint ParseAction, uint dwParseFlags, System.Text.StringBuilder pwzResult, uint cchResult, out uint pcchResult, uint dwReserved);
    
    [PreserveSig]
    [return: HRESULT]
    int CombineUrl(string pwzBaseUrl, string pwzRelativeUrl, uint dwCombineFlags, System.Text.StringBuilder pwzResult, uint cchResult, out uint pcchResult, uint dwReserved);
    
    /// <summary>
    /// Only an HRESULT comes back, so the outcome of the comparison is read from the success code,
    /// which PreserveSig leaves untouched.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int CompareUrl(string pwzUrl1, string pwzUrl2, uint dwCompareFlags);
    
    /// <summary>
    /// pBuffer is raw memory of cbBuffer bytes; cbBuf is ref, so the callee can report a size back
    /// through it.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int QueryInfo(string pwzUrl, uint QueryOption, uint dwQueryFlags, nint pBuffer, uint cbBuffer, ref uint cbBuf, uint dwReserved);
  }
}
