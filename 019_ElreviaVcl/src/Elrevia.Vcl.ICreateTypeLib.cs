/*
 * Declares the managed view of ICreateTypeLib, the builder for a whole type library.
 * CreateTypeInfo hands back an ICreateTypeInfo for each new type, the other setters fill in
 * library-level attributes, and SaveAllChanges writes the result. Method order must match the
 * native vtable, and all failures return as HRESULT values.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[ComImport()]
	[Guid("00020406-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ICreateTypeLib
	{
		/// <summary>
		/// tkind is passed as a raw unsigned TYPEKIND value, and ictinfo is meaningful only when
		/// the returned HRESULT indicates success.
		/// </summary>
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
	}
}
