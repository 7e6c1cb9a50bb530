/*
 * Same signature as PFNSHGETFOLDERPATH, with default marshaling for the pszPath buffer and an
 * HRESULT-marked int return.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.SHFolder")][return: HRESULT]
	public delegate int PFNSHGETFOLDERPATHA([THandle] IntPtr hwnd, int csidl, [THandle] IntPtr hToken, uint dwFlags, System.Text.StringBuilder pszPath);
}
