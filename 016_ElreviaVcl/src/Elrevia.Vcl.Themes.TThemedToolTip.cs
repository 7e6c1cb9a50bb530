/*
 * Byte-backed enum of tooltip theme parts 0 to 14: DontCare and Root, four standard parts, six
 * balloon parts, then three close-button states.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedToolTip : byte
	{
		tttToolTipDontCare = 0,
		tttToolTipRoot = 1,
		tttStandardNormal = 2,
		tttStandardLink = 3,
		tttStandardTitleNormal = 4,
		tttStandardTitleLink = 5,
		tttBaloonNormal = 6,
		tttBaloonLink = 7,
		tttBaloonTitleNormal = 8,
		tttBaloonTitleLink = 9,
		tttBaloonStemUpLeft = 10,
		tttBaloonStemDownLeft = 11,
		tttCloseNormal = 12,
		tttCloseHot = 13,
		tttClosePressed = 14
	}
}
