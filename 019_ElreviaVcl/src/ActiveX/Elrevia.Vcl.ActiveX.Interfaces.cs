/*
 * Declares managed views of COM interfaces so .NET code can call component category registration,
 * class factories, data transfer, enumerators, task memory allocation and OLE embedding through
 * their native vtables. Each interface is marked ComImport with an IUnknown base, so the runtime
 * supplies QueryInterface, AddRef and Release itself and maps the declared methods onto the vtable
 * slots after them, in declaration order. Most methods use PreserveSig, so failures come back as
 * integer HRESULTs rather than exceptions, and callers must test the sign. The interfaces reach
 * one another through out parameters; for example, IDataObject hands out IEnumFORMATETC and
 * IEnumSTATDATA.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.ActiveX
{
	/// <summary>
	/// Registers and removes component categories and records which categories a class implements
	/// or requires. The Guid attribute supplies the interface ID the runtime asks for when a COM
	/// object is cast to this type.
	/// </summary>
	[Guid("0002E012-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface ICatRegister
	{
		/// <summary>
		/// PreserveSig keeps the native HRESULT as the int result, so a negative value means
		/// failure and no exception is raised.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int RegisterCategories(uint cCategories, [In] TCATEGORYINFO rgCategoryInfo);

		[PreserveSig]
		[return: HRESULT]
		int UnRegisterCategories(uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);

		/// <summary>
		/// A Guid marked LPStruct is passed as a pointer to the Guid, which matches the
		/// by-reference GUID parameters of the native call.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int RegisterClassImplCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);

		[PreserveSig]
		[return: HRESULT]
		int UnRegisterClassImplCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);

		[PreserveSig]
		[return: HRESULT]
		int RegisterClassReqCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);

		[PreserveSig]
		[return: HRESULT]
		int UnRegisterClassReqCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cCategories, [MarshalAs(UnmanagedType.LPStruct)] Guid rgcatid);
	}

	/// <summary>
	/// Creates instances of a COM class. CreateInstance and LockServer must stay in this order,
	/// because the runtime binds each call by vtable position, not by name.
	/// </summary>
	[Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IClassFactory
	{
		/// <summary>
		/// obj receives an interface pointer for the requested iid. unkOuter is passed as a raw
		/// IUnknown for aggregation and is null when no aggregation is wanted.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object unkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object obj);

		/// <summary>
		/// A true fLock keeps the server loaded and a false one releases that lock, so the calls
		/// come in matching pairs.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int LockServer(LongBool fLock);
	}

	/// <summary>
	/// Transfers data that a tagFORMATETC describes in a tagSTGMEDIUM. Formats are passed by
	/// reference and marked In, so changes the callee makes to them are not copied back.
	/// </summary>
	[Guid("0000010E-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IDataObject
	{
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
		/// With a true fRelease the callee takes ownership of medium and frees it; with false the
		/// caller keeps ownership and must free it.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int SetData([In] ref tagFORMATETC formatetc, ref tagSTGMEDIUM medium, LongBool fRelease);

		[PreserveSig]
		[return: HRESULT]
		int EnumFormatEtc(int dwDirection, out IEnumFORMATETC enumFormatEtc);

		/// <summary>
		/// dwConnection returns a token that must be handed back to DUnadvise to end these
		/// notifications.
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


	[Guid("0002E011-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IEnumCATEGORYINFO
	{
		/// <summary>
		/// rgelt is declared as a single out value, so one element can be received per call, and
		/// pceltFetched tells whether it was filled.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, out TCATEGORYINFO rgelt, out uint pceltFetched);

		[PreserveSig]
		[return: HRESULT]
		int Skip(uint celt);

		[PreserveSig]
		[return: HRESULT]
		int Reset();

		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumCATEGORYINFO ppenum);
	}

	[Guid("00000103-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IEnumFORMATETC
	{
		/// <summary>
		/// SizeParamIndex = 0 makes the marshaler use celt as the element count of rgelt. For
		/// example, with celt 4 and three items left, pceltFetched is 3, and by COM convention the
		/// result is S_FALSE rather than S_OK.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] rgelt, out uint pceltFetched);

		/// <summary>
		/// Skip moves the cursor forward by celt elements; by COM convention it returns S_FALSE
		/// when fewer than celt remain.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);

		[PreserveSig]
		[return: HRESULT]
		int Reset();

		/// <summary>
		/// Clone produces a separate enumerator at the same position, so advancing the clone leaves
		/// this one where it was.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumFORMATETC Enum);
	}

	[Guid("0002E000-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IEnumGUID
	{
		/// <summary>
		/// Each call copies one Guid by value into rgelt, and pceltFetched shows whether anything
		/// was returned.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, out Guid rgelt, out uint pceltFetched);

		[PreserveSig]
		[return: HRESULT]
		int Skip(uint celt);

		[PreserveSig]
		[return: HRESULT]
		int Reset();

		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumGUID ppenum);
	}

	[Guid("00000104-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IEnumOLEVERB
	{
		/// <summary>
		/// Here celt and pceltFetched are signed ints, unlike the uint counts of IEnumFORMATETC;
		/// rgelt is still sized from celt.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] rgelt, out int pceltFetched);

		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);

		[PreserveSig]
		[return: HRESULT]
		int Reset();

		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumOLEVERB enm);
	}

	[Guid("00000105-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IEnumSTATDATA
	{
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] rgelt, out uint pceltFetched);

		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);

		[PreserveSig]
		[return: HRESULT]
		int Reset();

		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumSTATDATA Enum);
	}

	[Guid("00000100-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IEnumUnknown
	{
		/// <summary>
		/// Elements are object references, so each filled slot holds a runtime callable wrapper for
		/// one returned interface pointer.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] object[] rgelt, out int pceltFetched);

		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);

		[PreserveSig]
		[return: HRESULT]
		int Reset();

		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumUnknown enm);
	}

	/// <summary>
	/// Allocates and frees COM task memory. With PreserveSig, Alloc and Realloc return the raw
	/// pointer as their result, and by COM convention a zero pointer signals failure.
	/// </summary>
	[Guid("00000002-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IMalloc
	{
		[PreserveSig]
		IntPtr Alloc(int cb);
		[PreserveSig]
		IntPtr Realloc(IntPtr pv, int cb);
		/// <summary>
		/// Free and HeapMinimize have no PreserveSig, so the runtime treats them as HRESULT calls
		/// and turns a failure code into an exception.
		/// </summary>
		void Free(IntPtr pv);
		[PreserveSig]
		int GetSize(IntPtr pv);
		/// <summary>
		/// By COM convention DidAlloc gives 1 when this allocator owns pv, 0 when it does not, and
		/// -1 when it cannot tell.
		/// </summary>
		[PreserveSig]
		int DidAlloc(IntPtr pv);
		void HeapMinimize();
	}

	/// <summary>
	/// Lets an embedded object call back into its container to save itself, obtain monikers, reach
	/// the container and ask to be shown.
	/// </summary>
	[Guid("00000118-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IOleClientSite
	{
		[PreserveSig]
		[return: HRESULT]
		int SaveObject();

		[PreserveSig]
		[return: HRESULT]
		int GetMoniker(int dwAssign, int dwWhichMoniker, out UCOMIMoniker mk);

		[PreserveSig]
		[return: HRESULT]
		int GetContainer(out IOleContainer container);

		[PreserveSig]
		[return: HRESULT]
		int ShowObject();

		[PreserveSig]
		[return: HRESULT]
		int OnShowWindow(LongBool fShow);

		[PreserveSig]
		[return: HRESULT]
		int RequestNewObjectLayout();
	}

	[Guid("0000011B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IOleContainer
	{
		[PreserveSig]
		[return: HRESULT]
		int ParseDisplayName([In] ref UCOMIBindCtx bc, string pszDisplayName, out int chEaten, out UCOMIMoniker mkOut);

		[PreserveSig]
		[return: HRESULT]
		int EnumObjects(int grfFlags, out IEnumUnknown Enum);

		[PreserveSig]
		[return: HRESULT]
		int LockContainer(LongBool fLock);
	}

	/// <summary>
	/// The main interface of an embedded OLE object. Each member's place in this declaration fixes
	/// its vtable slot, so inserting or reordering members misroutes every call after the change.
	/// </summary>
	[Guid("00000112-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IOleObject
	{
		[PreserveSig]
		[return: HRESULT]
		int SetClientSite([In] ref IOleClientSite clientSite);

		[PreserveSig]
		[return: HRESULT]
		int GetClientSite(out IOleClientSite clientSite);

		[PreserveSig]
		[return: HRESULT]
		int SetHostNames(string szContainerApp, string szContainerObj);

		[PreserveSig]
		[return: HRESULT]
		int Close(int dwSaveOption);

		[PreserveSig]
		[return: HRESULT]
		int SetMoniker(int dwWhichMoniker, [In] ref UCOMIMoniker mk);

		[PreserveSig]
		[return: HRESULT]
		int GetMoniker(int dwAssign, int dwWhichMoniker, out UCOMIMoniker mk);

		[PreserveSig]
		[return: HRESULT]
		int InitFromData([In] ref IDataObject dataObject, LongBool fCreation, int dwReserved);

		[PreserveSig]
		[return: HRESULT]
		int GetClipboardData(int dwReserved, out IDataObject dataObject);

		/// <summary>
		/// DoVerb runs verb iVerb; posRect and the parent window handle tell the object where in
		/// the container it may show itself.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int DoVerb(int iVerb, [In] ref tagMSG msg, [In] ref IOleClientSite activeSite, int lindex, [HWND] uint hwndParent, [In] ref TRect posRect);

		[PreserveSig]
		[return: HRESULT]
		int EnumVerbs(out IEnumOLEVERB enumOleVerb);

		[PreserveSig]
		[return: HRESULT]
		int Update();

		[PreserveSig]
		[return: HRESULT]
		int IsUpToDate();

		[PreserveSig]
		[return: HRESULT]
		int GetUserClassID(out Guid clsid);

		[PreserveSig]
		[return: HRESULT]
		int GetUserType(int dwFormOfType, out string pszUserType);

		[PreserveSig]
		[return: HRESULT]
		int SetExtent(int dwDrawAspect, [In] ref TPoint size);

		[PreserveSig]
		[return: HRESULT]
		int GetExtent(int dwDrawAspect, out TPoint size);

		/// <summary>
		/// dwConnection returns the token that Unadvise needs to end this advisory connection.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Advise([In] ref IAdviseSink advSink, out int dwConnection);

		[PreserveSig]
		[return: HRESULT]
		int Unadvise(int dwConnection);

		[PreserveSig]
		[return: HRESULT]
		int EnumAdvise(out IEnumSTATDATA enumAdvise);

		[PreserveSig]
		[return: HRESULT]
		int GetMiscStatus(int dwAspect, out int dwStatus);

		[PreserveSig]
		[return: HRESULT]
		int SetColorScheme([In] ref tagLOGPALETTE logpal);
	}

	[Guid("00000114-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IOleWindow
	{
		/// <summary>
		/// The window handle comes back as a uint through the HWND-marked out parameter.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetWindow([HWND] out uint wnd);

		[PreserveSig]
		[return: HRESULT]
		int ContextSensitiveHelp(LongBool fEnterMode);
	}

	[Guid("0000011A-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IParseDisplayName
	{
		[PreserveSig]
		[return: HRESULT]
		int ParseDisplayName([In] ref UCOMIBindCtx bc, string pszDisplayName, out int chEaten, out UCOMIMoniker mkOut);
	}

	[Guid("0000010C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IPersist
	{
		[PreserveSig]
		[return: HRESULT]
		int GetClassID(out Guid classID);
	}

	/// <summary>
	/// Begins with GetClassID, repeating IPersist's member, because ComImport interfaces do not
	/// inherit vtable slots and the inherited method has to be declared first here.
	/// </summary>
	[Guid("00000109-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface IPersistStream
	{
		[PreserveSig]
		[return: HRESULT]
		int GetClassID(out Guid classID);

		/// <summary>
		/// By COM convention IsDirty returns S_OK (0) when there are unsaved changes and S_FALSE
		/// (1) when there are none, so both are non-negative and the value itself must be compared.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int IsDirty();

		[PreserveSig]
		[return: HRESULT]
		int Load([In] ref UCOMIStream stm);

		/// <summary>
		/// A true fClearDirty resets the dirty state after a successful save, and a false one
		/// leaves it unchanged.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Save([In] ref UCOMIStream stm, LongBool fClearDirty);

		/// <summary>
		/// cbSize receives an upper bound in bytes on what Save would write.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetSizeMax(out long cbSize);
	}

	[Guid("DF0B3D60-548F-101B-8E65-08002B2BD119"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
	public interface ISupportErrorInfo
	{
		/// <summary>
		/// Returns S_OK when the object supplies rich error information for iid and S_FALSE when it
		/// does not.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int InterfaceSupportsErrorInfo([MarshalAs(UnmanagedType.LPStruct)] Guid iid);
	}
}
