/*
 * Byte-backed enum of five task-band theme parts, numbered 0 to 4, tagged Themes.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedTaskBand : byte
	{
		ttbTaskBandDontCare = 0,
		ttbTaskBandRoot = 1,
		ttbGroupCount = 2,
		ttbFlashButton = 3,
		ttpFlashButtonGroupMenu = 4
	}
}
