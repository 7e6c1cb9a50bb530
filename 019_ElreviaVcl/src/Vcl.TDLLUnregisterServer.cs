/*
 * Same parameterless, HRESULT-marked shape as TDLLRegisterServer and TDLLCanUnloadNow.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.ActiveX")][return: HRESULT]
	public delegate int TDLLUnregisterServer();
}
