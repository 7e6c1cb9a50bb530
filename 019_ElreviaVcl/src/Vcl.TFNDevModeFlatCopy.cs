/*
 * DevModeOutput and DevModeInput are both _devicemode structures passed by reference, alongside
 * two handles, three strings and a uint mode.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate uint TFNDevMode([THandle] IntPtr Wnd, [THandle] IntPtr Driver, ref _devicemode DevModeOutput, string DeciveName, string Port, ref _devicemode DevModeInput, string Profile, uint Mode);
}
