/*
 * Takes a driver ID, a driver handle, a uint message and two handle-sized parameters, returning
 * int.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.MMSystem")]
	public delegate int TFNDriverProc([THandle] IntPtr dwDriverId, [THandle] IntPtr hdrvr, uint msg, [THandle] IntPtr lparam1, [THandle] IntPtr lparam2);
}
