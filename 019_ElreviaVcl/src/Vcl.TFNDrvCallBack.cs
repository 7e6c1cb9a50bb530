/*
 * Void form of TFNDriverProc's shape, with dwUser, dw1 and dw2 all handle-sized.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.MMSystem")]
	public delegate void TFNDrvCallBack([THandle] IntPtr hdrvr, uint uMsg, [THandle] IntPtr dwUser, [THandle] IntPtr dw1, [THandle] IntPtr dw2);
}
