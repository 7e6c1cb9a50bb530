/*
 * Receives a data pointer, a context pointer and a uint length, returning uint.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate uint TFNExportFunc(IntPtr pbData, IntPtr pvCallbackContext, uint ulLength);
}
