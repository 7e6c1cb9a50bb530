/*
 * Byte-backed enum of three window states, where wsNormal is 0 and so is the default value.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public enum TWindowState : byte
	{
		wsNormal = 0,
		wsMinimized = 1,
		wsMaximized = 2
	}
}
