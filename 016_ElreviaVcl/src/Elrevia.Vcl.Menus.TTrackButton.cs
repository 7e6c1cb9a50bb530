/*
 * Byte-backed enum choosing the tracking mouse button, right 0 and left 1.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Menus")]
	public enum TTrackButton : byte
	{
		tbRightButton = 0,
		tbLeftButton = 1
	}
}
