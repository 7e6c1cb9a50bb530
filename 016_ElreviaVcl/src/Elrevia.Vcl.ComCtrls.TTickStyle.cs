/*
 * Byte-backed enum of three tick styles, numbered 0 to 2, tagged ComCtrls.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TTickStyle : byte
	{
		tsNone = 0,
		tsAuto = 1,
		tsManual = 2
	}
}
