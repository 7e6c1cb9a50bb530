/*
 * Both Guids are passed by pointer through LPStruct, and pv returns an object marshaled as a COM
 * interface; the int result is HRESULT-marked.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.ActiveX")][return: HRESULT]
	public delegate int TDLLGetClassObject([In, MarshalAs(UnmanagedType.LPStruct)] Guid clsid, [In, MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object pv);
}
