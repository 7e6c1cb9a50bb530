/*
 * Callback given a cookie, a raw buffer with its int size cb, and pcb passed by reference.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.RichEdit")]
	public delegate int TEditStreamCallBack([THandle] IntPtr dwCookie, IntPtr pbBuff, int cb, ref int pcb);
}
