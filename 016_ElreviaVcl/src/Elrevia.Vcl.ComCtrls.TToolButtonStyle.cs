/*
 * Byte-backed enum of six tool-button styles, numbered 0 to 5, tagged ComCtrls.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TToolButtonStyle : byte
	{
		tbsButton = 0,
		tbsCheck = 1,
		tbsDropDown = 2,
		tbsSeparator = 3,
		tbsDivider = 4,
		tbsTextButton = 5
	}
}
