/*
 * Parameterless callback returning an int marked as an HRESULT.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.ActiveX")][return: HRESULT]
	public delegate int TDLLCanUnloadNow();
}
