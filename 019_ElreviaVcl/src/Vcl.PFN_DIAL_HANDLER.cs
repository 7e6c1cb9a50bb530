/*
 * Returns uint; D is passed by reference, so the callee may update it.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.WinInet")]
	public delegate uint PFN_DIAL_HANDLER([THandle] IntPtr A, string B, uint C, ref uint D);
}
