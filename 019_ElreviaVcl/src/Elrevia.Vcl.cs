/*
 * Declares COM interop interfaces for OLE DB data-source setup and properties, ActiveX data
 * transfer and change notification, a UrlMon data filter, a shell desk band and IDispatch, along
 * with three plain managed designer interfaces. The COM interfaces come in two styles. Interfaces
 * with PreserveSig methods return the raw int HRESULT, so callers must check it themselves. Their
 * "SC" twins share the same GUID but declare void methods, so the runtime turns a failing HRESULT
 * into an exception instead. Buffers and arrays are mostly passed as IntPtr, which leaves their
 * layout, lifetime and release to the calling code.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl {

  // COM-interop interface definitions for OleDB, ActiveX, UrlMon, ShlObj and the designer.

  [ComImport]
  [Guid("0C733A7A-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDBDataSourceAdmin {
    /// <summary>
    /// rgPropertySets is a raw pointer, so the marshaler neither builds nor copies the property-set
    /// array. riid is marked LPStruct, so a pointer to the GUID is sent. ppDBSession comes back as
    /// an IUnknown-based object that the caller must cast to the interface it asked for.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int CreateDataSource(uint cPropertySets, IntPtr rgPropertySets, [In] [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDBSession);
    [PreserveSig]
    [return: HRESULT]
    int DestroyDataSource();
    [PreserveSig]
    [return: HRESULT]
    int GetCreationProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, IntPtr pcPropertyInfoSets, out IntPtr prgPropertyInfoSets, IntPtr ppDescBuffer);
    [PreserveSig]
    [return: HRESULT]
    int ModifyDataSource(uint cPropertySets, IntPtr rgPropertySets);
  }

  /// <summary>
  /// Has the same GUID as IDBDataSourceAdmin, so a runtime cast to either interface gives the same
  /// native object. Its void methods raise an exception on a failing HRESULT instead of returning
  /// it.
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [Guid("0C733A7A-2A1C-11CE-ADE5-00AA0044773D")]
  public interface IDBDataSourceAdminSC {
    /// <summary>
    /// With InterfaceIsIUnknown, declaration order fixes the vtable slot each method calls. The
    /// four methods must stay in the same order as the native interface, or calls land on the wrong
    /// entry.
    /// </summary>
    void CreateDataSource(uint cPropertySets, IntPtr rgPropertySets, [In] [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDBSession);
    void DestroyDataSource();
    void GetCreationProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, IntPtr pcPropertyInfoSets, out IntPtr prgPropertyInfoSets, IntPtr ppDescBuffer);
    void ModifyDataSource(uint cPropertySets, IntPtr rgPropertySets);
  }

  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("0C733A89-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  public interface IDBInfo {
    [PreserveSig]
    [return: HRESULT]
    int GetKeywords(out IntPtr ppwszKeywords);
    /// <summary>
    /// pcLiteralInfo is passed by reference so the callee can write back the count. The two out
    /// IntPtr values are native blocks that the marshaler does not copy or release.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetLiteralInfo(uint cLiterals, IntPtr rgLiterals, ref uint pcLiteralInfo, out IntPtr prgLiteralInfo, out IntPtr ppCharBuffer);
  }

  [ComImport]
  [Guid("0C733A89-2A1C-11CE-ADE5-00AA0044773D")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TUnitName("Elrevia.Vcl.OleDB")]
  public interface IDBInfoSC {
    void GetKeywords(out IntPtr ppwszKeywords);
    void GetLiteralInfo(uint cLiterals, IntPtr rgLiterals, ref uint pcLiteralInfo, out IntPtr prgLiteralInfo, out IntPtr ppCharBuffer);
  }

  [ComImport]
  [Guid("0C733A8B-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDBInitialize {
    /// <summary>
    /// Initialize and Uninitialize are separate slots, so a successful Initialize is not undone
    /// unless Uninitialize is called explicitly.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int Initialize();
    [PreserveSig]
    [return: HRESULT]
    int Uninitialize();
  }

  [ComImport]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [Guid("0C733A8B-2A1C-11CE-ADE5-00AA0044773D")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDBInitializeSC {
    void Initialize();
    void Uninitialize();
  }

  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [Guid("2206CCB0-19C1-11D1-89E0-00C04FD7A829")]
  public interface IDBPromptInitialize {
    /// <summary>
    /// DataSource is an in/out interface reference, so a value already in it is passed in and may
    /// be replaced by the callee. riid goes as a pointer to the GUID because of LPStruct.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int PromptDataSource([In] [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, [THandle] IntPtr hWndParent, uint dwPromptOptions, uint cSourceTypeFilter, IntPtr rgSourceTypeFilter, [MarshalAs(UnmanagedType.LPWStr)] string pszProviderFilter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] ref object DataSource);
    /// <summary>
    /// ppwszSelectedFile is a raw IntPtr by reference, so the selected path comes back unconverted
    /// and is not freed by the marshaler.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int PromptFileName([THandle] IntPtr hWndParent, uint dwPromptOptions, [MarshalAs(UnmanagedType.LPWStr)] string pwszInitialDirectory, string pwszInitialFile, ref IntPtr ppwszSelectedFile);
  }

  [ComImport]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [Guid("2206CCB0-19C1-11D1-89E0-00C04FD7A829")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDBPromptInitializeSC {
    void PromptDataSource([In] [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, [THandle] IntPtr hWndParent, uint dwPromptOptions, uint cSourceTypeFilter, IntPtr rgSourceTypeFilter, [MarshalAs(UnmanagedType.LPWStr)] string pszProviderFilter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] ref object DataSource);
    void PromptFileName([THandle] IntPtr hWndParent, uint dwPromptOptions, [MarshalAs(UnmanagedType.LPWStr)] string pwszInitialDirectory, string pwszInitialFile, ref IntPtr ppwszSelectedFile);
  }

  [ComImport]
  [Guid("0C733A8A-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDBProperties {
    /// <summary>
    /// pcPropertySets is written back by the callee. The returned prgPropertySets block is left for
    /// the caller to read and release.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertySets, out IntPtr prgPropertySets);
    [PreserveSig]
    [return: HRESULT]
    int GetPropertyInfo(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertyInfoSets, out IntPtr prgPropertyInfoSets, IntPtr ppDescBuffer);
    [PreserveSig]
    [return: HRESULT]
    int SetProperties(uint cPropertySets, IntPtr rgPropertySets);
  }

  [ComImport]
  [Guid("0C733A8A-2A1C-11CE-ADE5-00AA0044773D")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDBPropertiesSC {
    void GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertySets, out IntPtr prgPropertySets);
    void GetPropertyInfo(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertyInfoSets, out IntPtr prgPropertyInfoSets, IntPtr ppDescBuffer);
    void SetProperties(uint cPropertySets, IntPtr rgPropertySets);
  }

  [ComImport]
  [Guid("00000110-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface IDataAdviseHolder {
    /// <summary>
    /// The connection token written to pdwConnection is the value that Unadvise later takes to drop
    /// the same sink.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int Advise([In] [MarshalAs(UnmanagedType.Interface)] IDataObject dataObject, [In] ref tagFORMATETC fetc, int advf, [In] [MarshalAs(UnmanagedType.Interface)] IAdviseSink advise, out int pdwConnection);
    [PreserveSig]
    [return: HRESULT]
    int Unadvise(int dwConnection);
    [PreserveSig]
    [return: HRESULT]
    int EnumAdvise(out IEnumSTATDATA enumAdvise);
    /// <summary>
    /// Pushes a change notification for dataObject to the sinks registered through Advise. advf is
    /// passed as a plain int flag value.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int SendOnDataChange([In] [MarshalAs(UnmanagedType.Interface)] IDataObject dataObject, int dwReserved, int advf);
  }

  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("69d14c80-c18e-11d0-a9ce-006097942311")]
  [TUnitName("Elrevia.Vcl.UrlMon")]
  public interface IDataFilter {
    /// <summary>
    /// Both buffers are raw pointers with explicit int sizes. lInBytesRead and lOutBytesWritten
    /// report how much input was consumed and how much output was produced on this call.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int DoEncode(uint dwFlags, int lInBufferSize, IntPtr pbInBuffer, int lOutBufferSize, IntPtr pbOutBuffer, int lInBytesAvailable, out int lInBytesRead, out int lOutBytesWritten, uint dwReserved);
    /// <summary>
    /// Uses the same parameter layout as DoEncode, so the same buffer and progress rules apply when
    /// decoding.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int DoDecode(uint dwFlags, int lInBufferSize, IntPtr pbInBuffer, int lOutBufferSize, IntPtr pbOutBuffer, int lInBytesAvailable, out int lInBytesRead, out int lOutBytesWritten, uint dwReserved);
    [PreserveSig]
    [return: HRESULT]
    int SetEncodingLevel(uint dwEncLevel);
  }

  [ComImport]
  [Guid("2206CCB1-19C1-11D1-89E0-00C04FD7A829")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TUnitName("Elrevia.Vcl.OleDB")]
  public interface IDataInitialize {
    /// <summary>
    /// DataSource is by reference and marshaled as IUnknown, so the object created from the
    /// initialization string is returned through it.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetDataSource([MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszInitializationString, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref object DataSource);
    [PreserveSig]
    [return: HRESULT]
    int GetInitializationString([MarshalAs(UnmanagedType.IUnknown)] object DataSource, bool fIncludePassword, out IntPtr pwszInitString);
    /// <summary>
    /// Both clsidProvider and riid use LPStruct, so both GUID arguments are passed by reference.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int CreateDBInstance([MarshalAs(UnmanagedType.LPStruct)] Guid clsidProvider, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszReserved, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref object DataSource);
    /// <summary>
    /// pServerInfo and rgmqResults are passed by reference, so the callee reads and writes the
    /// caller's structs directly.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int CreateDBInstanceEx([MarshalAs(UnmanagedType.LPStruct)] Guid clsidProvider, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszReserved, ref _COSERVERINFO pServerInfo, uint cmq, ref tagMULTI_QI rgmqResults);
    /// <summary>
    /// The loaded initialization string comes back as a raw IntPtr, not a managed string, so
    /// converting and releasing it is left to the caller.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int LoadStringFromStorage([MarshalAs(UnmanagedType.LPWStr)] string pwszFileName, out IntPtr pwszInitializationString);
    [PreserveSig]
    [return: HRESULT]
    int WriteStringToStorage([MarshalAs(UnmanagedType.LPWStr)] string pwszFileName, string pwszInitializationString, uint dwCreationDisposition);
  }

  [ComImport]
  [Guid("2206CCB1-19C1-11D1-89E0-00C04FD7A829")]
  [TUnitName("Elrevia.Vcl.OleDB")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDataInitializeSC {
    /// <summary>
    /// Has the same GUID as IDataInitialize, but failures surface as exceptions. Method order must
    /// match that interface slot for slot.
    /// </summary>
    void GetDataSource([MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszInitializationString, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref object DataSource);
    void GetInitializationString([MarshalAs(UnmanagedType.IUnknown)] object DataSource, bool fIncludePassword, out IntPtr pwszInitString);
    void CreateDBInstance([MarshalAs(UnmanagedType.LPStruct)] Guid clsidProvider, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszReserved, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref object DataSource);
    void CreateDBInstanceEx([MarshalAs(UnmanagedType.LPStruct)] Guid clsidProvider, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszReserved, ref _COSERVERINFO pServerInfo, uint cmq, ref tagMULTI_QI rgmqResults);
    void LoadStringFromStorage([MarshalAs(UnmanagedType.LPWStr)] string pwszFileName, out IntPtr pwszInitializationString);
    void WriteStringToStorage([MarshalAs(UnmanagedType.LPWStr)] string pwszFileName, string pwszInitializationString, uint dwCreationDisposition);
  }

  [ComImport]
  [Guid("0000010E-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface IDataObject {
    /// <summary>
    /// medium is out-only, so the callee fills a fresh tagSTGMEDIUM and the caller receives
    /// whatever storage it describes.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetData([In] ref tagFORMATETC formatetcIn, out tagSTGMEDIUM medium);
    [PreserveSig]
    [return: HRESULT]
    int GetDataHere([In] ref tagFORMATETC formatetc, out tagSTGMEDIUM medium);
    [PreserveSig]
    [return: HRESULT]
    int QueryGetData([In] ref tagFORMATETC formatetc);
    [PreserveSig]
    [return: HRESULT]
    int GetCanonicalFormatEtc([In] ref tagFORMATETC formatetc, out tagFORMATETC formatetcOut);
    /// <summary>
    /// fRelease is a LongBool flag telling the callee whether it takes over the medium passed by
    /// reference.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int SetData([In] ref tagFORMATETC formatetc, ref tagSTGMEDIUM medium, LongBool fRelease);
    [PreserveSig]
    [return: HRESULT]
    int EnumFormatEtc(int dwDirection, out IEnumFORMATETC enumFormatEtc);
    /// <summary>
    /// advSink is passed as the sink's own interface pointer, as the native method expects.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int DAdvise([In] ref tagFORMATETC formatetc, int advf, [In] IAdviseSink advSink, out int dwConnection);
    [PreserveSig]
    [return: HRESULT]
    int DUnadvise(int dwConnection);
    [PreserveSig]
    [return: HRESULT]
    int EnumDAdvise(out IEnumSTATDATA enumAdvise);
  }

  /// <summary>
  /// Has no ComImport or InterfaceType, so it is an ordinary managed interface and its member order
  /// has no vtable meaning.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public interface IDesignCollection {
    int GetAttrCount();
    string GetAttr(int Index);
    string GetItemAttr(int Index, int ItemIndex);
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public interface IDesignCollectionItem {
    /// <summary>
    /// GetOwner returns a MarshalByRefObject, so an owner in another application domain can be
    /// handed back by reference.
    /// </summary>
    MarshalByRefObject GetOwner();
  }

  /// <summary>
  /// Carries a Guid but is not ComImport, so it is a managed interface that also inherits
  /// GetService from IServiceProvider.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  [Guid("B971E807-E3A6-11D1-AAB1-00C04FB16FBC")]
  public interface IDesignerNotify : IServiceProvider {
    void Modified();
    void Notification(MarshalByRefObject AnObject, TOperation Operation);
  }

  /// <summary>
  /// GetWindow, ContextSensitiveHelp, ShowDW, CloseDW and ResizeBorderDW come from the interfaces
  /// the native desk band derives from. With InterfaceIsIUnknown they must be redeclared ahead of
  /// GetBandInfo so every slot lines up.
  /// </summary>
  [ComImport]
  [Guid("EB0FE172-1A3A-11D0-89B3-00A0C90A90AC")]
  [TUnitName("Elrevia.Vcl.ShlObj")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDeskBand {
    [PreserveSig]
    [return: HRESULT]
    int GetWindow([THandle] out IntPtr wnd);
    [PreserveSig]
    [return: HRESULT]
    int ContextSensitiveHelp(LongBool fEnterMode);
    [PreserveSig]
    [return: HRESULT]
    int ShowDW(LongBool fShow);
    [PreserveSig]
    [return: HRESULT]
    int CloseDW(uint dwReserved);
    [PreserveSig]
    [return: HRESULT]
    int ResizeBorderDW(ref TRect prcBorder, [MarshalAs(UnmanagedType.IUnknown)] object punkToolbarSite, LongBool fReserved);
    /// <summary>
    /// pdbi is by reference, so the band fills in the caller's DESKBANDINFO in place.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int GetBandInfo(uint dwBandID, uint dwViewMode, ref DESKBANDINFO pdbi);
  }

  /// <summary>
  /// Declared as InterfaceIsIUnknown, so its four methods occupy the native IDispatch slots
  /// directly after IUnknown instead of being called through late binding.
  /// </summary>
  [ComImport]
  [Guid("00020400-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TUnitName("Elrevia.Vcl.ActiveX")]
  public interface IDispatch {
    [PreserveSig]
    [return: HRESULT]
    int GetTypeInfoCount(out int Count);
    [PreserveSig]
    [return: HRESULT]
    int GetTypeInfo(int Index, int LocaleID, [MarshalAs(UnmanagedType.IUnknown)] out object TypeInfo);
    [PreserveSig]
    [return: HRESULT]
    int GetIDsOfNames([MarshalAs(UnmanagedType.LPStruct)] Guid IID, [In] ref string Names, int NameCount, int LocaleID, out int DispIDs);
    /// <summary>
    /// VarResult and ExcepInfo are out parameters filled by the callee, while ArgErr is a raw
    /// pointer passed without marshaling.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    int Invoke(int DispID, [MarshalAs(UnmanagedType.LPStruct)] Guid IID, int LocaleID, ushort Flags, ref tagDISPPARAMS Params, out object VarResult, out tagEXCEPINFO ExcepInfo, IntPtr ArgErr);
  }
}
