namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	/// <summary>
	/// LParam is IntPtr here, so it is pointer-sized on every platform.
	/// </summary>
	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate int PFNPROPSHEETCALLBACK([THandle] IntPtr Wnd, int Msg, IntPtr LParam);
}
