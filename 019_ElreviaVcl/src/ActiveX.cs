using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Extended IDispatch which, in addition to the IDispatch methods, allows for function calls.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("A6EF9860-C720-11D0-9337-00A0C90DCAA9"), TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IDispatchEx
	{
		/// <summary>
		/// PreserveSig keeps the HRESULT as the return value, so failures come back as codes rather
		/// than exceptions and callers must check them. The methods must stay in this order,
		/// because COM calls by slot position.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetDispID([MarshalAs(UnmanagedType.BStr)]string bstrName, [In]uint vargrfdex, out int id);
		/// <summary>
		/// The id, lcid and flags are passed by value, as the native method expects.
		/// pdp and pspCaller stay raw pointers, so the caller owns their memory.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int InvokeEx([In]int id, [In]uint lcid, [In]ushort wflags, IntPtr pdp, out object varRes, out tagEXCEPINFO pei, IntPtr pspCaller);
		[PreserveSig]
		[return: HRESULT]
		int DeleteMemberByName([MarshalAs(UnmanagedType.BStr)] string bstr, [In]uint grfdex);
		[PreserveSig]
		[return: HRESULT]
		int DeleteMemberByDispID([In]int id);
		[PreserveSig]
		[return: HRESULT]
		int GetMemberProperties([In]int id, [In]uint grfdexFetch, out uint grfdex);
		/// <summary>
		/// The name comes back as a BSTR, which the marshaller turns into a string and frees.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetMemberName([In]int id, [Out, MarshalAs(UnmanagedType.BStr)]out string bstrName);
		/// <summary>
		/// Pass the id returned by the previous call to walk the members in sequence.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetNextDispID([In]uint grfdex, [In]int id, out int nid);
		[PreserveSig]
		[return: HRESULT]
		int GetNameSpaceParent([Out, MarshalAs(UnmanagedType.IUnknown)] out object unk);
	};

    /// <summary>
    /// Enumerator interface for the CATID_ prefixed category GUIDs
    /// </summary>
    [ComImport, Guid("0002E011-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumCATEGORYINFO
	{
		/// <summary>
		/// rgelt is a single out structure, so only celt = 1 fits. A larger count would make the
		/// callee write past it.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, out tagCATEGORYINFO rgelt, out uint pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(uint celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumCATEGORYINFO ppenum);
	};

	/// <summary>
	/// An enumerator for connection points. 
	/// </summary>
	[ComImport, Guid("B196B285-BAB4-101A-B69C-00AA00341D07"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumConnectionPoints
	{
		/// <summary>
		/// SizeParamIndex = 0 sizes the marshalled array from celt. With celt = 4, the array has
		/// room for four entries, and pceltFetched tells how many were filled.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out IConnectionPoint[] rgelt, out int pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumConnectionPoints Enum);
	};

	/// <summary>
	/// An enumerator for connectionss. 
	/// </summary>
	[ComImport, Guid("B196B287-BAB4-101A-B69C-00AA00341D07"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumConnections
	{
		[PreserveSig]
		[return: HRESULT]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out System.Runtime.InteropServices.ComTypes.CONNECTDATA[] rgelt, out int pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumConnections Enum);
	};

	/// <summary>
	/// The enumerator object for the COM enumerator interfaces on the Dataobject.
	/// </summary>
	[ComImport, Guid("00000103-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumFORMATETC
	{
		/// <summary>
		/// The caller allocates rgelt with at least celt slots. A short return, such as 2 of 5, is
		/// still a success code, so read pceltFetched rather than the array length.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] tagFORMATETC[] rgelt, out uint pceltFetched);
		/// <summary>
		/// Unlike Next, the count here is signed. Passing a uint above int.MaxValue would turn
		/// negative.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumFORMATETC Enum);
	};

	/// <summary>
	/// Enumeraten interface for returning collections of unique GUIDs identifiying ActiveX
	/// implementations. Used by the COM Component catalog interfaces.
	/// </summary>
	[ComImport, Guid("0002E000-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumGUID
	{
		/// <summary>
		/// Only one Guid fits in rgelt, so celt must be 1.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, [Out]out Guid rgelt, out uint pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(uint celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumGUID ppenum);
	};

	/// <summary>
	/// Enumerates monoikers by allowing a client to iterate through the elements of an
	/// enumerator object by retrieving a specified number of elements in the sequence.
	/// </summary>
	[ComImport, Guid("00000102-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumMoniker
	{
		/// <summary>
		/// Get the moniker of the next celt elements in the enumerator in the rgelt array.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IMoniker[] rgelt, out int pceltFetched);
		/// <summary>
		/// The Skip method causes an enumerator object to skip the next celt sequential
		/// elements in the enumeration sequence.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);
		/// <summary>
		/// Move to the beginning of the enumeration sequence.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		/// <summary>
		/// If successful, an allocated copy of the enumerator is made,
		/// in the same state it was in at the time of the cloning.
		/// This copy contains its own readable enumeration.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Clone([Out]out IEnumMoniker enm);
	};

	/// <summary>
	/// Enumerator objects that implementes an OLE 1.0-based _IEnumOLEVERB_ interface.
	/// This includes the OleRegEnumVerbs and IOleObject.EnumVerbs functions,
	/// which return an _IEnumOLEVERB_ enumerator object
	/// </summary>
	[ComImport, Guid("00000104-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumOLEVERB
	{
		/// <summary>
		/// Like the other enumerators, this can fetch fewer than celt items. Use only the first
		/// pceltFetched entries.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] tagOLEVERB[] rgelt, out int pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(int celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumOLEVERB enm);
	};

	/// <summary>
	/// An enumerator for document view objects. 
	/// </summary>
	[ComImport, Guid("b722bcc8-4e68-101b-a2bc-00aa00404770"), TUnitName("Elrevia.Vcl.ActiveX"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumOleDocumentViews
	{
		/// <summary>
		/// The array receives interface references, so each fetched view is a live COM object.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IOleDocumentView[] rgelt, out int pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(int Count);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumOleDocumentViews Enum);
	};
}
