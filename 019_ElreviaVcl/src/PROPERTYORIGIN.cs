/*
 * Byte enum of five origins, PO_STATE as 0 through PO_NOTFOUND as 4.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.UxTheme")]
	public enum PROPERTYORIGIN : byte {
		PO_STATE,
		PO_PART,
		PO_CLASS,
		PO_GLOBAL,
		PO_NOTFOUND
	}
}
