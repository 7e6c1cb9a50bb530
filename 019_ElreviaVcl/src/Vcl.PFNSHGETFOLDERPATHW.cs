/*
 * Differs from the plain and A variants only in marshaling pszPath as LPWStr, so the buffer holds
 * null-terminated UTF-16 text.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.SHFolder")][return: HRESULT]
	public delegate int PFNSHGETFOLDERPATHW([THandle] IntPtr hwnd, int csidl, [THandle] IntPtr hToken, uint dwFlags, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder pszPath);
}
