/*
 * Declares managed views of COM interfaces so the code can call, or be called through, OLE
 * in-place activation, item containers, links, embedded objects, display-name parsing, property
 * browsing, persistence, proxy/stub factories and OLE DB rowsets. Each interface is ComImport with
 * an IUnknown-based layout, so the runtime dispatches by vtable slot: member order binds each
 * method to its native function, and the names do not. Most methods carry PreserveSig and hand
 * back the raw HRESULT as an int, which leaves success and failure checks to the caller. The two
 * SC interfaces reuse the identifier of their PreserveSig twins but omit PreserveSig, so a failing
 * code becomes an exception instead.
 */
namespace Elrevia.Vcl
{
using System;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;

/// <summary>
/// The window methods and the in-place site methods are declared again ahead of the windowless ones
/// because a ComImport interface gets no vtable slots from a base interface. Dropping or moving any
/// member shifts every later slot, and calls then land on the wrong native function.
/// </summary>
[ComImport()]
[Guid("922eada0-3424-11cf-b670-00aa004cd6d8")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IOleInPlaceSiteWindowless
{
	[PreserveSig]
	[return: HRESULT()]
	int GetWindow([THandle] out System.IntPtr wnd);

	[PreserveSig]
	[return: HRESULT()]
	int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);

	[PreserveSig]
	[return: HRESULT()]
	int CanInPlaceActivate();

	[PreserveSig]
	[return: HRESULT()]
	int OnInPlaceActivate();

	[PreserveSig]
	[return: HRESULT()]
	int OnUIActivate();

	[PreserveSig]
	[return: HRESULT()]
	int GetWindowContext(out IOleInPlaceFrame frame, out IOleInPlaceUIWindow doc, out Elrevia.Vcl.TRect rcPosRect, out Elrevia.Vcl.TRect rcClipRect, out Elrevia.Vcl.tagOIFI frameInfo);

	[PreserveSig]
	[return: HRESULT()]
	int Scroll(Elrevia.Vcl.TPoint scrollExtent);

	[PreserveSig]
	[return: HRESULT()]
	int OnUIDeactivate(Elrevia.Delphi.LongBool fUndoable);

	[PreserveSig]
	[return: HRESULT()]
	int OnInPlaceDeactivate();

	[PreserveSig]
	[return: HRESULT()]
	int DiscardUndoState();

	[PreserveSig]
	[return: HRESULT()]
	int DeactivateAndUndo();

	[PreserveSig]
	[return: HRESULT()]
	int OnPosRectChange([In] ref Elrevia.Vcl.TRect rcPosRect);

	/// <summary>
	/// fNoRedraw is a raw pointer, so the caller passes the address of the value rather than the
	/// value itself.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int OnInPlaceActivateEx(System.IntPtr fNoRedraw, uint dwFlags);

	[PreserveSig]
	[return: HRESULT()]
	int OnInPlaceDeActivateEx(Elrevia.Delphi.LongBool fNoRedraw);

	[PreserveSig]
	[return: HRESULT()]
	int RequestUIActivate();

	[PreserveSig]
	[return: HRESULT()]
	int CanWindowlessActivate();

	[PreserveSig]
	[return: HRESULT()]
	int GetCapture();

	[PreserveSig]
	[return: HRESULT()]
	int SetCapture(Elrevia.Delphi.LongBool fCapture);

	[PreserveSig]
	[return: HRESULT()]
	int GetFocus();

	[PreserveSig]
	[return: HRESULT()]
	int SetFocus(Elrevia.Delphi.LongBool fFocus);

	/// <summary>
	/// hDC is passed by reference in both directions, so the handle the site writes comes back in
	/// the caller's variable; a context obtained here is handed back through ReleaseDC.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetDC(ref Elrevia.Vcl.TRect Rect, uint qrfFlags, [THandle] ref System.IntPtr hDC);

	[PreserveSig]
	[return: HRESULT()]
	int ReleaseDC([THandle] System.IntPtr hDC);

	[PreserveSig]
	[return: HRESULT()]
	int InvalidateRect(ref Elrevia.Vcl.TRect Rect, Elrevia.Delphi.LongBool fErase);

	[PreserveSig]
	[return: HRESULT()]
	int InvalidateRgn([THandle] System.IntPtr hRGN, Elrevia.Delphi.LongBool fErase);

	[PreserveSig]
	[return: HRESULT()]
	int ScrollRect(int dx, int dy, ref Elrevia.Vcl.TRect RectScroll, ref Elrevia.Vcl.TRect RectClip);

	[PreserveSig]
	[return: HRESULT()]
	int AdjustRect(ref Elrevia.Vcl.TRect rc);

	/// <summary>
	/// The message result is written back through LResult, while the returned int only reports
	/// whether the call succeeded.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int OnDefWindowMessage(uint msg, [THandle] System.IntPtr wParam, [THandle] System.IntPtr lParam, [THandle] ref System.IntPtr LResult);

}

/// <summary>
/// Starts with the same two methods as IOleWindow, for the same slot-layout reason, before its own
/// border and active-object methods.
/// </summary>
[ComImport()]
[Guid("00000115-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IOleInPlaceUIWindow
{
	[PreserveSig]
	[return: HRESULT()]
	int GetWindow([THandle] out System.IntPtr wnd);

	[PreserveSig]
	[return: HRESULT()]
	int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);

	[PreserveSig]
	[return: HRESULT()]
	int GetBorder(out Elrevia.Vcl.TRect rectBorder);

	/// <summary>
	/// Takes the widths as an in-only reference, so a real struct must always be supplied.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int RequestBorderSpace([In] ref Elrevia.Vcl.TRect borderwidths);

	/// <summary>
	/// A raw pointer here, unlike the ref above, lets a caller pass IntPtr.Zero.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int SetBorderSpace(System.IntPtr pborderwidths);

	/// <summary>
	/// Marshaled as a UTF-16 pointer; a null string goes across as a null pointer.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int SetActiveObject([In, MarshalAs(UnmanagedType.Interface)] IOleInPlaceActiveObject activeObject, [MarshalAs(UnmanagedType.LPWStr)] string pszObjName);

}

/// <summary>
/// The first member sits in the same slot and has the same signature as IParseDisplayName below, so
/// the leading slots of this interface line up with it.
/// </summary>
[ComImport()]
[Guid("0000011C-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IOleItemContainer
{
	[PreserveSig]
	[return: HRESULT()]
	int ParseDisplayName([In, MarshalAs(UnmanagedType.Interface)] IBindCtx bc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, out int chEaten, out IMoniker mkOut);

	[PreserveSig]
	[return: HRESULT()]
	int EnumObjects(int grfFlags, out IEnumUnknown Enum);

	[PreserveSig]
	[return: HRESULT()]
	int LockContainer(Elrevia.Delphi.LongBool fLock);

	/// <summary>
	/// LPStruct sends the Guid as a pointer to a GUID. The object comes back as an untyped wrapper
	/// that the caller casts to the interface named by iid.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetObject([MarshalAs(UnmanagedType.LPWStr)] string pszItem, int dwSpeedNeeded, [In, MarshalAs(UnmanagedType.Interface)] IBindCtx bc, [MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, [MarshalAs(UnmanagedType.Interface)] out object vObject);

	[PreserveSig]
	[return: HRESULT()]
	int GetObjectStorage([MarshalAs(UnmanagedType.LPWStr)] string pszItem, [In, MarshalAs(UnmanagedType.Interface)] IBindCtx bc, [MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, [MarshalAs(UnmanagedType.Interface)] out object vStorage);

	[PreserveSig]
	[return: HRESULT()]
	int IsRunning([MarshalAs(UnmanagedType.LPWStr)] string pszItem);

}

[ComImport()]
[Guid("0000011d-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IOleLink
{
	[PreserveSig]
	[return: HRESULT()]
	int SetUpdateOptions(int dwUpdateOpt);

	[PreserveSig]
	[return: HRESULT()]
	int GetUpdateOptions(out int dwUpdateOpt);

	[PreserveSig]
	[return: HRESULT()]
	int SetSourceMoniker([In, MarshalAs(UnmanagedType.Interface)] IMoniker mk, [MarshalAs(UnmanagedType.LPStruct)] System.Guid clsid);

	[PreserveSig]
	[return: HRESULT()]
	int GetSourceMoniker(out IMoniker mk);

	[PreserveSig]
	[return: HRESULT()]
	int SetSourceDisplayName([MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName);

	/// <summary>
	/// For an out LPWStr the interop marshaler copies the native string into a managed one and
	/// frees the native buffer, so the caller has nothing to release.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetSourceDisplayName([MarshalAs(UnmanagedType.LPWStr)] out string pszDisplayName);

	[PreserveSig]
	[return: HRESULT()]
	int BindToSource(int bindflags, [In, MarshalAs(UnmanagedType.Interface)] IBindCtx bc);

	[PreserveSig]
	[return: HRESULT()]
	int BindIfRunning();

	[PreserveSig]
	[return: HRESULT()]
	int GetBoundSource([MarshalAs(UnmanagedType.IUnknown)] out object unk);

	[PreserveSig]
	[return: HRESULT()]
	int UnbindSource();

	[PreserveSig]
	[return: HRESULT()]
	int Update([In, MarshalAs(UnmanagedType.Interface)] IBindCtx bc);

}

/// <summary>
/// Member order follows the native vtable, just as for the in-place interfaces above.
/// </summary>
[ComImport()]
[Guid("00000112-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IOleObject
{
	[PreserveSig]
	[return: HRESULT()]
	int SetClientSite([In, MarshalAs(UnmanagedType.Interface)] IOleClientSite clientSite);

	[PreserveSig]
	[return: HRESULT()]
	int GetClientSite(out IOleClientSite clientSite);

	[PreserveSig]
	[return: HRESULT()]
	int SetHostNames([MarshalAs(UnmanagedType.LPWStr)] string szContainerApp, [MarshalAs(UnmanagedType.LPWStr)] string szContainerObj);

	[PreserveSig]
	[return: HRESULT()]
	int Close(int dwSaveOption);

	[PreserveSig]
	[return: HRESULT()]
	int SetMoniker(int dwWhichMoniker, [In, MarshalAs(UnmanagedType.Interface)] IMoniker mk);

	[PreserveSig]
	[return: HRESULT()]
	int GetMoniker(int dwAssign, int dwWhichMoniker, out IMoniker mk);

	[PreserveSig]
	[return: HRESULT()]
	int InitFromData([In, MarshalAs(UnmanagedType.Interface)] IDataObject dataObject, Elrevia.Delphi.LongBool fCreation, int dwReserved);

	[PreserveSig]
	[return: HRESULT()]
	int GetClipboardData(int dwReserved, out IDataObject dataObject);

	/// <summary>
	/// The message and rectangle are in-only references: they go to the object as pointers and are
	/// not copied back, and neither can be null.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int DoVerb(int iVerb, [In] ref Elrevia.Vcl.tagMSG msg, [In, MarshalAs(UnmanagedType.Interface)] IOleClientSite activeSite, int lindex, [THandle] System.IntPtr hwndParent, [In] ref Elrevia.Vcl.TRect posRect);

	[PreserveSig]
	[return: HRESULT()]
	int EnumVerbs(out IEnumOLEVERB enumOleVerb);

	[PreserveSig]
	[return: HRESULT()]
	int Update();

	[PreserveSig]
	[return: HRESULT()]
	int IsUpToDate();

	[PreserveSig]
	[return: HRESULT()]
	int GetUserClassID(out System.Guid clsid);

	/// <summary>
	/// The user-type name is returned the same way as the link's display name, with the native
	/// buffer released by the marshaler.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetUserType(int dwFormOfType, [MarshalAs(UnmanagedType.LPWStr)] out string pszUserType);

	[PreserveSig]
	[return: HRESULT()]
	int SetExtent(int dwDrawAspect, [In] ref Elrevia.Vcl.TPoint size);

	[PreserveSig]
	[return: HRESULT()]
	int GetExtent(int dwDrawAspect, out Elrevia.Vcl.TPoint size);

	/// <summary>
	/// The dwConnection value written here is the token that Unadvise later takes to remove this
	/// sink.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int Advise([In, MarshalAs(UnmanagedType.Interface)] IAdviseSink advSink, out int dwConnection);

	[PreserveSig]
	[return: HRESULT()]
	int Unadvise(int dwConnection);

	[PreserveSig]
	[return: HRESULT()]
	int EnumAdvise(out IEnumSTATDATA enumAdvise);

	[PreserveSig]
	[return: HRESULT()]
	int GetMiscStatus(int dwAspect, out int dwStatus);

	[PreserveSig]
	[return: HRESULT()]
	int SetColorScheme([In] ref Elrevia.Vcl.tagLOGPALETTE logpal);

}

/// <summary>
/// Standalone form of the two methods repeated at the head of the site and UI-window interfaces.
/// </summary>
[ComImport()]
[Guid("00000114-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IOleWindow
{
	[PreserveSig]
	[return: HRESULT()]
	int GetWindow([THandle] out System.IntPtr wnd);

	[PreserveSig]
	[return: HRESULT()]
	int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);

}

[ComImport()]
[Guid("0c733a69-2a1c-11ce-ade5-00aa0044773d")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.OleDB")]
public interface IOpenRowset
{
	/// <summary>
	/// Table, index and property-set arguments are raw pointers, so the caller builds their native
	/// layout and must keep cPropertySets in step with what rgPropertySets points to. ppRowset is
	/// ref, so any value the caller puts in is marshaled in as well as out.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int OpenRowset([MarshalAs(UnmanagedType.IUnknown), In] object punkOuter, System.IntPtr pTableID, System.IntPtr pIndexID, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, uint cPropertySets, System.IntPtr rgPropertySets, [MarshalAs(UnmanagedType.IUnknown)] ref object ppRowset);

}

/// <summary>
/// Same identifier and slot layout as IOpenRowset, but with no PreserveSig: a failing HRESULT is
/// thrown as an exception and success codes are not visible.
/// </summary>
[ComImport()]
[Guid("0c733a69-2a1c-11ce-ade5-00aa0044773d")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.OleDB")]
public interface IOpenRowsetSC
{
	void OpenRowset([MarshalAs(UnmanagedType.IUnknown), In] object punkOuter, System.IntPtr pTableID, System.IntPtr pIndexID, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, uint cPropertySets, System.IntPtr rgPropertySets, [MarshalAs(UnmanagedType.IUnknown)] ref object ppRowset);

}

[ComImport()]
[Guid("D5F569D0-593B-101A-B569-08002B2DBF7A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IPSFactoryBuffer
{
	[PreserveSig]
	[return: HRESULT()]
	int CreateProxy([MarshalAs(UnmanagedType.IUnknown)] object unkOuter, [MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, out IRpcProxyBuffer proxy, [MarshalAs(UnmanagedType.Interface)] out object pv);

	/// <summary>
	/// The stub is marshaled in and out, so whatever the caller places in the variable is sent in
	/// and may be replaced on return.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int CreateStub([MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, [MarshalAs(UnmanagedType.IUnknown)] object unkServer, [In, Out, MarshalAs(UnmanagedType.Interface)] ref IRpcStubBuffer stub);

}

[ComImport()]
[Guid("0c733aaa-2a1c-11ce-ade5-00aa0044773d")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.OleDB")]
public interface IParentRowset
{
	[PreserveSig]
	[return: HRESULT()]
	int GetChildRowset([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, uint iOrdinal, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);

}

/// <summary>
/// Exception-throwing twin of IParentRowset, sharing its identifier and layout.
/// </summary>
[ComImport()]
[Guid("0c733aaa-2a1c-11ce-ade5-00aa0044773d")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.OleDB")]
public interface IParentRowsetSC
{
	void GetChildRowset([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, uint iOrdinal, [MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);

}

[ComImport()]
[Guid("0000011a-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IParseDisplayName
{
	[PreserveSig]
	[return: HRESULT()]
	int ParseDisplayName([In, MarshalAs(UnmanagedType.Interface)] IBindCtx bc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, out int chEaten, out IMoniker mkOut);

}

[ComImport()]
[Guid("376BD3AA-3845-101B-84ED-08002B2EC713")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IPerPropertyBrowsing
{
	/// <summary>
	/// The BStr string is converted to a managed string by the marshaler, which frees the native
	/// one.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetDisplayString(int dispid, [MarshalAs(UnmanagedType.BStr)] out string bstr);

	[PreserveSig]
	[return: HRESULT()]
	int MapPropertyToPage(int dispid, out System.Guid clsid);

	/// <summary>
	/// The strings and the cookies come back as separate counted blocks, and a cookie taken from
	/// caCookiesOut is what GetPredefinedValue takes as dwCookie.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetPredefinedStrings(int dispid, out Elrevia.Vcl.tagCALPOLESTR caStringsOut, out Elrevia.Vcl.tagCADWORD caCookiesOut);

	/// <summary>
	/// An object parameter with no MarshalAs is marshaled as a VARIANT by default, so varOut
	/// carries whatever type the object returns.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetPredefinedValue(int dispid, int dwCookie, out object varOut);

}

[ComImport()]
[Guid("0000010c-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TUnitName("Elrevia.Vcl.ActiveX")]
public interface IPersist
{
	/// <summary>
	/// The Guid is written by the callee directly into the caller's variable, with no conversion.
	/// </summary>
	[PreserveSig]
	[return: HRESULT()]
	int GetClassID(out System.Guid classID);

}
}
