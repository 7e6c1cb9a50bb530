/*
 * Void callback that receives one uint dwControl value and returns nothing.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.WinSvc")]
	public delegate void LPHANDLER_FUNCTION(uint dwControl);
}
