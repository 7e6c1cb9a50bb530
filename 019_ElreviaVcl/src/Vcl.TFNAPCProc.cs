/*
 * Void callback receiving one handle-sized dwParam value.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate void TFNAPCProc([THandle] IntPtr dwParam);
}
