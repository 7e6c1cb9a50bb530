/*
 * Byte-backed enum of up-down directions, where updNone is 0 and so is the enum's default value.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TUpDownDirection : byte
	{
		updNone = 0,
		updUp = 1,
		updDown = 2
	}
}
