/*
 * Receives a raw ExInfo pointer and returns an HRESULT-marked int.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.ActiveX")][return: HRESULT]
	public delegate int TFNDeferredFillIn(IntPtr ExInfo);
}
