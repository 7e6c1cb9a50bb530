/*
 * DevMode is a _devicemode passed by reference, so the callee may change it.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate uint TFNDevCaps(string DeviceName, string Port, uint Index, string Output, ref _devicemode DevMode);
}
