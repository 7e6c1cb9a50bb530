/*
 * Byte-backed enum of eight tool-button states with contiguous values 0 through 7, tagged
 * ComCtrls.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TToolButtonState : byte
	{
		tbsChecked = 0,
		tbsPressed = 1,
		tbsEnabled = 2,
		tbsHidden = 3,
		tbsIndeterminate = 4,
		tbsWrap = 5,
		tbsEllipses = 6,
		tbsMarked = 7
	}
}
