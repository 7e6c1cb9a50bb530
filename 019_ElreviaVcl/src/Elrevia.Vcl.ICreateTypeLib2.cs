/*
 * Declares ICreateTypeLib2, which extends ICreateTypeLib with deleting type descriptions, library
 * custom data and help-string settings. As with the type-info pair, the base methods through
 * SaveAllChanges are repeated in their original order before the new ones, because ComImport
 * interfaces do not inherit vtable slots. Casting an ICreateTypeLib object to this interface
 * queries for the GUID above.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[ComImport()]
	[Guid("0002040F-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ICreateTypeLib2
	{
		[PreserveSig()]
		[return: HRESULT()]
		int CreateTypeInfo([MarshalAs(UnmanagedType.LPWStr)] string szName, uint tkind, out ICreateTypeInfo ictinfo);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetName([MarshalAs(UnmanagedType.LPWStr)] string szName);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetVersion( ushort wMajorVerNum,  ushort wMinorVerNum);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetGuid([MarshalAs(UnmanagedType.LPStruct)] Guid guid);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetDocString([MarshalAs(UnmanagedType.LPWStr)] string szDoc);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetHelpFileName([MarshalAs(UnmanagedType.LPWStr)] string szHelpFileName);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetHelpContext( int dwHelpContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetLcid( uint lcid);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetLibFlags( int uLibFlags);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SaveAllChanges();
		
		/// <summary>
		/// The type to delete is found by name, the same name given earlier to CreateTypeInfo.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int DeleteTypeInfo([MarshalAs(UnmanagedType.LPWStr)] string szName);
		
		/// <summary>
		/// pVarVal points to a caller-owned native VARIANT, and no managed conversion is applied to
		/// it.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int SetCustData([MarshalAs(UnmanagedType.LPStruct)] Guid guid, IntPtr pVarVal);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetHelpStringContext( int dwHelpStringContext);
		
		[PreserveSig()]
		[return: HRESULT()]
		int SetHelpStringDll([MarshalAs(UnmanagedType.LPWStr)] string szFileName);
	}
}
