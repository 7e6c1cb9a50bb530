/*
 * Declares the managed view of the OLE Automation ICreateTypeInfo COM interface, which builds one
 * type description inside a type library under construction. The interface is an IUnknown-based
 * ComImport interface, so the runtime calls each method by its vtable slot. The declaration order
 * must therefore match the native interface exactly, and reordering or inserting members would
 * call the wrong native function. Every method keeps PreserveSig, so failures come back as HRESULT
 * integers that the caller must check, and no exception is thrown.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[ComImport()]
	[Guid("00020405-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ICreateTypeInfo
	{
		[PreserveSig()]
		[return: HRESULT()]
		int SetGuid([MarshalAs(UnmanagedType.LPStruct)] Guid guid);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetTypeFlags( int uTypeFlags);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetDocString([In] [MarshalAs(UnmanagedType.LPWStr)] string pstrDoc);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetHelpContext( int dwHelpContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVersion( ushort wMajorVerNum,  ushort wMinorVerNum);
		
		/// <summary>
		/// The reftype written here is the handle that AddImplType takes, so a base or implemented
		/// interface is registered with this call first and its handle is then passed on.
		/// </summary>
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
		int SetSchema([In] [MarshalAs(UnmanagedType.LPWStr)] string lpstrSchema);
		
		[PreserveSig()]
		[return: HRESULT()]
		int AddVarDesc( int index, [In] ref tagVARDESC vardesc);
		
		/// <summary>
		/// cNames travels separately from the array, and the marshaler converts every element of
		/// rgszNames to a native wide string regardless, so the callee relies on cNames matching
		/// the array length.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int SetFuncAndParamNames(int index, 
								 [In] [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPWStr)] string[] rgszNames, 
								 int cNames);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVarName( int index, [MarshalAs(UnmanagedType.LPWStr)] string szName);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetTypeDescAlias([In] ref tagTYPEDESC descAlias);
		
		/// <summary>
		/// szProcName is passed as a raw pointer with no string marshalling, unlike szDllName, so
		/// the caller supplies that pointer value itself.
		/// </summary>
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
		
		/// <summary>
		/// Unlike the other string parameters, bstrMops is marshalled as a BSTR, which the
		/// marshaler allocates for the call and frees afterwards.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int SetMops(int index, [In] [MarshalAs(UnmanagedType.BStr)] string bstrMops);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetTypeIdldesc([In] ref tagIDLDESC idldesc);
		
		[PreserveSig()]
		[return: HRESULT()]
		int LayOut();
	}
}
