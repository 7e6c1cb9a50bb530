/*
 * Callback given a handle-sized context, a uint code and a pointer, returning uint.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.WinInet")]
	public delegate uint PFN_AUTH_NOTIFY([THandle] IntPtr dwContext, uint dwReturn, IntPtr lpReserved);
}
