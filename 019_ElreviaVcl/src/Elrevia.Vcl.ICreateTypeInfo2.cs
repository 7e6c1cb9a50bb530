/*
 * Declares the managed view of ICreateTypeInfo2, the extended type-description builder that adds
 * deletion, custom data, help-string contexts, invalidation and renaming. ComImport interfaces
 * cannot inherit vtable slots, so the methods from SetGuid through LayOut repeat ICreateTypeInfo
 * in the same order and the extended members follow after them. An object obtained as
 * ICreateTypeInfo can be cast to this interface, which makes the runtime query for the GUID above.
 * All methods keep PreserveSig and report failure through the returned HRESULT.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[ComImport()]
	[Guid("0002040E-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ICreateTypeInfo2
	{
		/// <summary>
		/// These base members must stay in exactly the same order as in ICreateTypeInfo, because
		/// the extended methods below occupy the vtable slots that follow LayOut.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int SetGuid([MarshalAs(UnmanagedType.LPStruct)] Guid guid);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetTypeFlags( int uTypeFlags);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetDocString([MarshalAs(UnmanagedType.LPWStr)] string pstrDoc);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetHelpContext( int dwHelpContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVersion( ushort wMajorVerNum,  ushort wMinorVerNum);
		
		[PreserveSig()]
		[return: HRESULT()]
		int AddRefTypeInfo([In] [MarshalAs(UnmanagedType.Interface)] ITypeInfo tinfo, out uint reftype);
		
		[PreserveSig()]
		[return: HRESULT()]
		int AddFuncDesc( int index, [In] ref tagFUNCDESC funcdesc);
		
		[PreserveSig()]
		[return: HRESULT()]
		int AddImplType( int index,  uint reftype);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetImplTypeFlags( int index,  int impltypeflags);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetAlignment( ushort cbAlignment);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetSchema([MarshalAs(UnmanagedType.LPWStr)] string lpstrSchema);
		
		[PreserveSig()]
		[return: HRESULT()]
		int AddVarDesc( int index, [In] ref tagVARDESC vardesc);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetFuncAndParamNames(int index, [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPWStr)] string[] rgszNames, int cNames);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVarName( int index, [MarshalAs(UnmanagedType.LPWStr)] string szName);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetTypeDescAlias([In] ref tagTYPEDESC descAlias);
		
		[PreserveSig()]
		[return: HRESULT()]
		int DefineFuncAsDllEntry( int index, [MarshalAs(UnmanagedType.LPWStr)] string szDllName, IntPtr szProcName);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetFuncDocString( int index, [MarshalAs(UnmanagedType.LPWStr)] string szDocString);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVarDocString( int index, [MarshalAs(UnmanagedType.LPWStr)] string szDocString);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetFuncHelpContext( int index,  int dwHelpContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVarHelpContext( int index,  int dwHelpContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetMops( int index, [In] [MarshalAs(UnmanagedType.BStr)] string bstrMops);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetTypeIdldesc([In] ref tagIDLDESC idldesc);
		
		[PreserveSig()]
		[return: HRESULT()]
		int LayOut();
		
		/// <summary>
		/// Index-based deletes use the position in the current list of function descriptions, while
		/// DeleteFuncDescByMemId identifies the member by its id and invocation kind, so a property
		/// getter and setter that share one memid can be removed separately.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int DeleteFuncDesc(int index);
		
		[PreserveSig()]
		[return: HRESULT()]
		int DeleteFuncDescByMemId( int memid,  int invKind);
		
		[PreserveSig()]
		[return: HRESULT()]
		int DeleteVarDesc(int index);
		
		[PreserveSig()]
		[return: HRESULT()]
		int DeleteVarDescByMemId( int memid);
		
		[PreserveSig()]
		[return: HRESULT()]
		int DeleteImplType(int index);
		
		/// <summary>
		/// pVarVal is a raw pointer to a native VARIANT that the caller builds and keeps alive for
		/// the call, for example by filling unmanaged memory with
		/// Marshal.GetNativeVariantForObject, and clears afterwards. The same applies to the other
		/// custom-data setters below.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int SetCustData([MarshalAs(UnmanagedType.LPStruct)] Guid guid, IntPtr pVarVal);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetFuncCustData( int index, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, IntPtr pVarVal);
		
		/// <summary>
		/// The parameter is addressed by two indexes: the function's position first, then the
		/// parameter's position within that function.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int SetParamCustData( int indexFunc,  int indexParam, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, IntPtr pVarVal);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVarCustData( int index, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, IntPtr pVarVal);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetImplTypeCustData( int index, [MarshalAs(UnmanagedType.LPStruct)] Guid guid, IntPtr pVarVal);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetHelpStringContext( int dwHelpStringContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetFuncHelpStringContext( int index, int dwHelpStringContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVarHelpStringContext( int index,  int dwHelpStringContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int Invalidate();
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetName([MarshalAs(UnmanagedType.LPWStr)] string szName);
	}
}
