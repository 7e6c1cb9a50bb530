/*
 * Declares managed views of COM interfaces for shell URL search hooks, type-library and
 * type-information browsing, OLE DB trustee group administration, and OLE DB view chapters and
 * filters, so managed code can call objects that implement them. Each interface is marked
 * ComImport with an IUnknown-based layout and a fixed GUID, so the runtime calls methods through
 * vtable slots in declaration order, and reordering members would break every call after the
 * change. Most methods carry PreserveSig and hand the raw HRESULT back as an int for the caller to
 * test. The SC variants reuse the same GUIDs without PreserveSig, so a failing HRESULT surfaces as
 * an exception instead. Structures returned through IntPtr stay in unmanaged memory, and some are
 * given back through matching Release methods.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Defined in ShlObj.pas
	/// </summary>	
	[Guid("AC60F6A0-0FD9-11D0-99CB-00C04FD64497")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IURLSearchHook
	{
		/// <summary>
		/// Translate receives a raw pointer to a caller-owned buffer and its size, so the callee
		/// can rewrite the URL in place; no string marshaling happens here.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Translate(IntPtr lpwszSearchURL, UInt32 cchBufferSize); // HRESULT
	}

	/// <summary>
	/// Defined in ActiveX.pas
	/// </summary>	
	[Guid("00020402-0000-0000-C000-000000000046")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ITypeLib
	{
		/// <summary>
		/// Native GetTypeInfoCount returns the count itself rather than an HRESULT, so PreserveSig
		/// is what lets the int come back as the number of entries; valid indexes for the methods
		/// below run from 0 to count minus one.
		/// </summary>
		[PreserveSig]
		Int32 GetTypeInfoCount();

		[PreserveSig]
		[return: HRESULT]
		int GetTypeInfo(Int32 index, out ITypeInfo tinfo); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeInfoType(Int32 index, out UInt32 tkind); // HRESULT

		/// <summary>
		/// LPStruct makes the marshaller pass the Guid as a pointer to its 16 bytes, which is how
		/// the native method receives it.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetTypeInfoOfGuid([MarshalAs(UnmanagedType.LPStruct)] Guid guid, out ITypeInfo tinfo); // HRESULT

		/// <summary>
		/// The returned pointer refers to an attribute block owned by the type library; hand it
		/// back to ReleaseTLibAttr on this same object and do not read it afterwards.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetLibAttr(out IntPtr ptlibattr); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeComp(out ITypeComp tcomp); // HRESULT

		/// <summary>
		/// The three strings come back as BSTRs that the marshaller converts to managed strings and
		/// frees.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetDocumentation(Int32 index, out String pbstrName, out String pbstrDocString, out Int32 pdwHelpContext, out String pbstrHelpFile); // HRESULT

		/// <summary>
		/// The name goes out as a null-terminated wide string, and the answer returns through
		/// LongBool rather than a managed bool.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int IsName([MarshalAs(UnmanagedType.LPWStr)] String szNameBuf, Int32 lHashVal, out LongBool fName); // HRESULT

		/// <summary>
		/// The caller allocates both arrays; pcFound reports how many entries were written. The
		/// array element type is ITypeInfo here, so each entry comes back as that interface.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int FindName([MarshalAs(UnmanagedType.LPWStr)] String szNameBuf, Int32 lHashVal, [Out][MarshalAs(UnmanagedType.LPArray)] ITypeInfo[] rgptinfo, [Out] [MarshalAs(UnmanagedType.LPArray)] Int32[] rgmemid, out UInt16 pcFound); // HRESULT

		/// <summary>
		/// This method is void in native code, so PreserveSig keeps the runtime from expecting an
		/// HRESULT; pass only pointers obtained from GetLibAttr.
		/// </summary>
		[PreserveSig]
		void ReleaseTLibAttr(IntPtr ptlibattr);
	}

	/// <summary>
	/// Defined in OleDB.pas
	/// </summary>	
	[Guid("0C733AA2-2A1C-11CE-ADE5-00AA0044773D")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface ITrusteeGroupAdmin
	{
		/// <summary>
		/// Trustees are passed as raw pointers, so the caller builds the native trustee structures
		/// and keeps them alive for the duration of the call.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int AddMember(IntPtr pMembershipTrustee, IntPtr pMemberTrustee); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int DeleteMember(IntPtr pMembershipTrustee, IntPtr pMemberTrustee); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int IsMember(IntPtr pMembershipTrustee, IntPtr pMemberTrustee, out LongBool pfStatus); // HRESULT

		/// <summary>
		/// pcMembers is a raw address where the count is written, while prgMembers receives a
		/// pointer to unmanaged memory that the marshaller never frees; the caller reads both and
		/// releases the array itself.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetMembers(IntPtr pMembershipTrustee, IntPtr pcMembers, out IntPtr prgMembers); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetMemberships(IntPtr pTrustee, IntPtr pcMemberships, out IntPtr prgMemberships); // HRESULT
	}

	/// <summary>
	/// Same GUID as ITrusteeGroupAdmin, so both can be cast from one COM object; without
	/// PreserveSig each void method maps to a native HRESULT return, and a failing code is thrown
	/// as an exception.
	/// </summary>
	[Guid("0C733AA2-2A1C-11CE-ADE5-00AA0044773D")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface ITrusteeGroupAdminSC
	{
		void AddMember(IntPtr pMembershipTrustee, IntPtr pMemberTrustee); // HRESULT

		void DeleteMember(IntPtr pMembershipTrustee, IntPtr pMemberTrustee); // HRESULT

		/// <summary>
		/// If the call fails, the exception is thrown before pfStatus can be read.
		/// </summary>
		void IsMember(IntPtr pMembershipTrustee, IntPtr pMemberTrustee, out LongBool pfStatus); // HRESULT

		void GetMembers(IntPtr pMembershipTrustee, IntPtr pcMembers, out IntPtr prgMembers); // HRESULT

		void GetMemberships(IntPtr pTrustee, IntPtr pcMemberships, out IntPtr prgMemberships); // HRESULT
	}

	/// <summary>
	/// Defined in ActiveX.pas
	/// </summary>	
	[Guid("00020401-0000-0000-C000-000000000046")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ITypeInfo
	{
		/// <summary>
		/// GetTypeAttr, GetFuncDesc and GetVarDesc each return a pointer into memory owned by this
		/// type information; pair each one with its own Release method below.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetTypeAttr(out IntPtr ptypeattr); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeComp(out ITypeComp tcomp); // HRESULT

		/// <summary>
		/// index runs over the functions the type describes, not over member IDs;
		/// GetFuncIndexOfMemId on ITypeInfo2 converts between the two.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetFuncDesc(Int32 index, out IntPtr pfuncdesc); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetVarDesc(Int32 index, out IntPtr pvardesc); // HRESULT

		/// <summary>
		/// SizeParamIndex 2 points at cMaxNames, so the marshaller copies back that many slots of
		/// rgbstrNames, and cNames says how many were filled. For example, a buffer of 4 with
		/// cMaxNames 4 for a method with two parameters yields cNames 3: the method name followed
		/// by both parameter names.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetNames(Int32 memid, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] String[] rgbstrNames, Int32 cMaxNames, out Int32 cNames); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetRefTypeOfImplType(Int32 index, out UInt32 reftype); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetImplTypeFlags(Int32 index, out Int32 impltypeflags); // HRESULT

		/// <summary>
		/// SizeParamIndex 1 ties both arrays to cNames, so rgmemid must hold at least cNames
		/// entries. Passing names {"Open", "path"} with cNames 2 needs a two-element rgmemid, which
		/// is filled with the member ID and then the parameter's ID.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetIDsOfNames([In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] String[] rgpszNames, Int32 cNames, [Out][MarshalAs(UnmanagedType.LPArray,SizeParamIndex=1)] params Int32[] rgmemid); // HRESULT

		/// <summary>
		/// dispParams is passed by reference so the native side reads the argument block in place;
		/// argErr gives the index of the offending argument when an argument error is reported.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Invoke([MarshalAs(UnmanagedType.IUnknown)] Object pvInstance, Int32 memid, UInt16 flags, ref tagDISPPARAMS dispParams, out Object varResult, out tagEXCEPINFO excepInfo, out Int32 argErr); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetDocumentation(Int32 memid, out String pbstrName, out String pbstrDocString, out Int32 pdwHelpContext, out String pbstrHelpFile); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetDllEntry(Int32 memid, Int32 invkind, out String bstrDllName, out String bstrName, out UInt16 wOrdinal); // HRESULT

		/// <summary>
		/// reftype values come from GetRefTypeOfImplType and turn a referenced type into its own
		/// ITypeInfo.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetRefTypeInfo(UInt32 reftype, out ITypeInfo tinfo); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int AddressOfMember(Int32 memid, Int32 invkind, out IntPtr ppv); // HRESULT

		/// <summary>
		/// iid is passed by reference so the native call receives its address; the new object comes
		/// back as a plain IUnknown that the caller casts to the requested interface.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] Object unkOuter, ref Guid iid, [MarshalAs(UnmanagedType.IUnknown)] out Object vObj); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetMops(Int32 memid, out String bstrMops); // HRESULT

		/// <summary>
		/// pindex reports where this type sits in the returned library, so calling GetTypeInfo on
		/// tlib with pindex leads back to this type.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetContainingTypeLib(out ITypeLib tlib, out Int32 pindex); // HRESULT

		/// <summary>
		/// The three Release methods are void natively, which is why they keep PreserveSig without
		/// an HRESULT return.
		/// </summary>
		[PreserveSig]
		void ReleaseTypeAttr(IntPtr ptypeattr);

		[PreserveSig]
		void ReleaseFuncDesc(IntPtr pfuncdesc);

		[PreserveSig]
		void ReleaseVarDesc(IntPtr pvardesc);
	}

	/// <summary>
	/// C# interface inheritance does not add base methods to a ComImport vtable, so the ITypeLib
	/// methods are repeated first in their original order and the new methods follow, matching the
	/// native layout slot by slot.
	/// </summary>
	[Guid("00020411-0000-0000-C000-000000000046")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ITypeLib2
	{
		[PreserveSig]
		Int32 GetTypeInfoCount();

		[PreserveSig]
		[return: HRESULT]
		int GetTypeInfo(Int32 index, out ITypeInfo tinfo); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeInfoType(Int32 index, out UInt32 tkind); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeInfoOfGuid([MarshalAs(UnmanagedType.LPStruct)] Guid guid, out ITypeInfo tinfo); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetLibAttr(out IntPtr ptlibattr); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeComp(out ITypeComp tcomp); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetDocumentation(Int32 index, out String pbstrName, out String pbstrDocString, out Int32 pdwHelpContext, out String pbstrHelpFile); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int IsName([MarshalAs(UnmanagedType.LPWStr)] String szNameBuf, Int32 lHashVal, out LongBool fName); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int FindName([MarshalAs(UnmanagedType.LPWStr)] String szNameBuf, Int32 lHashVal, [Out][MarshalAs(UnmanagedType.LPArray)] ITypeInfo[] rgptinfo, [Out][MarshalAs(UnmanagedType.LPArray)] Int32[] rgmemid, out UInt16 pcFound); // HRESULT

		[PreserveSig]
		void ReleaseTLibAttr(IntPtr ptlibattr);

		/// <summary>
		/// The GUID selects the custom data item and travels as a pointer through LPStruct; the
		/// value comes back as a VARIANT converted to a managed object.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetCustData([MarshalAs(UnmanagedType.LPStruct)] Guid guid, out Object pVarVal); // HRESULT

		/// <summary>
		/// pcUniqueNames is a raw address the callee writes to, whereas pcchUniqueNames is
		/// marshaled as an ordinary out Int32.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetLibStatistics(IntPtr pcUniqueNames, out Int32 pcchUniqueNames); // HRESULT

		/// <summary>
		/// Only the help string is marshaled as a BSTR; the context and DLL arguments are raw
		/// addresses the caller supplies, so nothing is written back into managed variables for
		/// them.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetDocumentation2(Int32 index, UInt32 lcid, [MarshalAs(UnmanagedType.BStr)] out String pbstrHelpString, IntPtr pdwHelpStringContext, IntPtr pbstrHelpStringDll); // HRESULT

		/// <summary>
		/// The structure is copied out by value when the call returns.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetAllCustData(out tagCUSTDATA pCustData); // HRESULT
	}

	/// <summary>
	/// Like ITypeLib2, this interface repeats every ITypeInfo method in the same order before the
	/// new ones, since the vtable layout must match the native interface exactly.
	/// </summary>
	[Guid("00020412-0000-0000-C000-000000000046")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ITypeInfo2
	{
		[PreserveSig]
		[return: HRESULT]
		int GetTypeAttr(out IntPtr ptypeattr); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeComp(out ITypeComp tcomp); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetFuncDesc(Int32 index, out IntPtr pfuncdesc); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetVarDesc(Int32 index, out IntPtr pvardesc); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetNames(Int32 memid, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] String[] rgbstrNames, Int32 cMaxNames, out Int32 cNames); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetRefTypeOfImplType(Int32 index, out UInt32 reftype); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetImplTypeFlags(Int32 index, out Int32 impltypeflags); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetIDsOfNames([In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] String[] rgpszNames, Int32 cNames, [Out][MarshalAs(UnmanagedType.LPArray,SizeParamIndex=1)] params Int32[] rgmemid); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int Invoke([MarshalAs(UnmanagedType.IUnknown)] Object pvInstance, Int32 memid, UInt16 flags, ref tagDISPPARAMS dispParams, out Object varResult, out tagEXCEPINFO excepInfo, out Int32 argErr); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetDocumentation(Int32 memid, out String pbstrName, out String pbstrDocString, out Int32 pdwHelpContext, out String pbstrHelpFile); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetDllEntry(Int32 memid, Int32 invkind, out String bstrDllName, out String bstrName, out UInt16 wOrdinal); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetRefTypeInfo(UInt32 reftype, out ITypeInfo tinfo); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int AddressOfMember(Int32 memid, Int32 invkind, out IntPtr ppv); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] Object unkOuter, ref Guid iid, [MarshalAs(UnmanagedType.IUnknown)] out Object vObj); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetMops(Int32 memid, out String bstrMops); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetContainingTypeLib(out ITypeLib tlib, out Int32 pindex); // HRESULT

		[PreserveSig]
		void ReleaseTypeAttr(IntPtr ptypeattr);

		[PreserveSig]
		void ReleaseFuncDesc(IntPtr pfuncdesc);

		[PreserveSig]
		void ReleaseVarDesc(IntPtr pvardesc);

		/// <summary>
		/// GetTypeKind and GetTypeFlags read single values without the GetTypeAttr and
		/// ReleaseTypeAttr round trip.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetTypeKind(out UInt32 pTypeKind); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetTypeFlags(out Int32 pTypeFlags); // HRESULT

		/// <summary>
		/// invKind narrows the lookup because a property getter and setter can share one member ID;
		/// the index found is the one GetFuncDesc accepts.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetFuncIndexOfMemId(Int32 memid, Int32 invKind, out UInt32 pFuncIndex); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetVarIndexOfMemId(Int32 memid, out UInt32 pVarIndex); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetCustData([MarshalAs(UnmanagedType.LPStruct)] Guid guid, out Object pVarVal); // HRESULT

		/// <summary>
		/// These CustData lookups address data by function, parameter, variable or implemented-type
		/// index plus a GUID, and each returns a VARIANT converted to a managed object.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetFuncCustData(UInt32 index, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, out Object pVarVal); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetParamCustData(UInt32 indexFunc, UInt32 indexParam, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, out Object pVarVal); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetVarCustData(UInt32 index, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, out Object pVarVal); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetImplTypeCustData(UInt32 index, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, out Object pVarVal); // HRESULT

		/// <summary>
		/// Here both string arguments are out parameters, so values the callee writes back are
		/// seen by the caller.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetDocumentation2(Int32 memid, UInt32 lcid, [MarshalAs(UnmanagedType.BStr)] out String pbstrHelpString, IntPtr pdwHelpStringContext, [MarshalAs(UnmanagedType.BStr)] out String pbstrHelpStringDll); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetAllCustData(out tagCUSTDATA pCustData); // HRESULT

		/// <summary>
		/// The GetAll variants return every custom data item for the indexed element in one
		/// tagCUSTDATA, instead of looking up a single GUID.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetAllFuncCustData(UInt32 index, out tagCUSTDATA pCustData); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetAllParamCustData(UInt32 indexFunc, UInt32 indexParam, out tagCUSTDATA pCustData); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetAllVarCustData(UInt32 index, out tagCUSTDATA pCustData); // HRESULT

		[PreserveSig]
		[return: HRESULT]
		int GetAllImplTypeCustData(UInt32 index, out tagCUSTDATA pCustData); // HRESULT
	}

	/// <summary>
	/// Defined in ActiveX.pas
	/// </summary>	
	[Guid("00020403-0000-0000-C000-000000000046")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ITypeComp
	{
		/// <summary>
		/// desckind tells which kind of binding was found and therefore how bindptr should be read.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Bind([MarshalAs(UnmanagedType.LPWStr)] String szName, Int32 lHashVal, UInt16 wflags, out ITypeInfo tinfo, out Int32 desckind, out tagBINDPTR bindptr); // HRESULT

		/// <summary>
		/// BindType resolves a type name and returns both its ITypeInfo and a further ITypeComp for
		/// binding inside it.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int BindType([MarshalAs(UnmanagedType.LPWStr)] String szName, Int32 lHashVal, out ITypeInfo tinfo, out ITypeComp tcomp); // HRESULT
	}

	/// <summary>
	/// Defined in OleDB.pas
	/// </summary>	
	[Guid("0C733A98-2A1C-11CE-ADE5-00AA0044773D")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IViewChapter
	{
		/// <summary>
		/// riid is passed as a pointer via LPStruct, and the returned object is typed as IUnknown,
		/// so the caller casts it to the interface named by riid.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetSpecification([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out Object ppRowset); // HRESULT

		/// <summary>
		/// hSource and phViewChapter are 32-bit values in this declaration, and phViewChapter is
		/// meaningful only when the HRESULT reports success.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int OpenViewChapter(UInt32 hSource, out UInt32 phViewChapter); // HRESULT
	}

	/// <summary>
	/// Shares its GUID with IViewChapter; failing HRESULTs become exceptions instead of return
	/// codes.
	/// </summary>
	[Guid("0C733A98-2A1C-11CE-ADE5-00AA0044773D")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IViewChapterSC
	{
		void GetSpecification([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out Object ppRowset); // HRESULT

		void OpenViewChapter(UInt32 hSource, out UInt32 phViewChapter); // HRESULT
	}

	/// <summary>
	/// Defined in OleDB.pas
	/// </summary>	
	[Guid("0C733A9B-2A1C-11CE-ADE5-00AA0044773D")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IViewFilter
	{
		/// <summary>
		/// pCriteriaData is a caller-owned buffer laid out by the accessor in HACCESSOR, while
		/// pCompareOps comes back as a raw pointer the marshaller does not free.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetFilter(UInt32 HACCESSOR, out UInt32 pcRows, out IntPtr pCompareOps, IntPtr pCriteriaData); // HRESULT

		/// <summary>
		/// prgBindings points at pcBindings entries in unmanaged memory; the marshaller neither
		/// copies nor frees them.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int GetFilterBindings(out UInt32 pcBindings, out IntPtr prgBindings); // HRESULT

		/// <summary>
		/// CompareOps goes by reference, so the native side receives the address of the caller's
		/// UInt32 rather than its value.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int SetFilter(UInt32 HACCESSOR, UInt32 cRows, ref UInt32 CompareOps, IntPtr pCriteriaData); // HRESULT
	}
}
