/*
 * pszPath is a StringBuilder used as a writable character buffer, with default string marshaling,
 * unlike the W variant.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.SHFolder")][return: HRESULT]
	public delegate int PFNSHGETFOLDERPATH([THandle] IntPtr hwnd, int csidl, [THandle] IntPtr hToken, uint dwFlags, System.Text.StringBuilder pszPath);
}
