/*
 * Byte-backed enum of two timer modes, show 0 and hide 1, tagged Forms.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public enum TTimerMode : byte
	{
		tmShow = 0,
		tmHide = 1
	}
}
