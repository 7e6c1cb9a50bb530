/*
 * Byte-backed enum of three tick-mark placements, tagged with the ComCtrls unit name.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TTickMark : byte
	{
		tmBottomRight = 0,
		tmTopLeft = 1,
		tmBoth = 2
	}
}
