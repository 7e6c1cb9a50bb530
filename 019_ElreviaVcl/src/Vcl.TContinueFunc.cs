/*
 * Takes a handle-sized dwContinue and returns LongBool; IViewObject's Draw receives one of these.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.ActiveX")]
	public delegate Elrevia.Delphi.LongBool TContinueFunc([THandle] IntPtr dwContinue);
}
