/*
 * Same int-triple comparison signature as PFNLVCOMPARE.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate int PFNTVCOMPARE(int lParam1, int lParam2, int lParamSort);
}
