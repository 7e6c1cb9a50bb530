/*
 * Byte-backed enum of two up-down orientations, horizontal 0 and vertical 1.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TUDOrientation : byte
	{
		udHorizontal = 0,
		udVertical = 1
	}
}
