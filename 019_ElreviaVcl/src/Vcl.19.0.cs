namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	/// <summary>
	/// LParam is int here, so it is 32 bits wide on every platform.
	/// </summary>
	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate int PFNPROPSHEETCALLBACK([THandle] IntPtr Wnd, int Msg, int LParam);
}
