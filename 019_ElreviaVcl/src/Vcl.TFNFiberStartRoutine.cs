/*
 * Takes one raw pointer parameter and returns a raw pointer.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate IntPtr TFNFiberStartRoutine(IntPtr lpFiberParameter);
}
