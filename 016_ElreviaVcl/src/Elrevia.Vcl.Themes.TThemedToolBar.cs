/*
 * Byte-backed enum of toolbar theme parts numbered 0 to 37, tagged Themes. After DontCare 0 and
 * Root 1 come six blocks of six states: Normal, Hot, Pressed, Disabled, Checked and CheckedHot.
 * The blocks cover the button, drop-down button, split button, split-button drop-down, separator
 * and vertical separator.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Themes")]
	public enum TThemedToolBar : byte
	{
		ttbToolBarDontCare = 0,
		ttbToolBarRoot = 1,
		ttbButtonNormal = 2,
		ttbButtonHot = 3,
		ttbButtonPressed = 4,
		ttbButtonDisabled = 5,
		ttbButtonChecked = 6,
		ttbButtonCheckedHot = 7,
		ttbDropDownButtonNormal = 8,
		ttbDropDownButtonHot = 9,
		ttbDropDownButtonPressed = 10,
		ttbDropDownButtonDisabled = 11,
		ttbDropDownButtonChecked = 12,
		ttbDropDownButtonCheckedHot = 13,
		/// <summary>
		/// Blocks start every six values from 2, so ttbSplitButtonChecked is 2 + 2*6 + 4 = 18.
		/// </summary>
		ttbSplitButtonNormal = 14,
		ttbSplitButtonHot = 15,
		ttbSplitButtonPressed = 16,
		ttbSplitButtonDisabled = 17,
		ttbSplitButtonChecked = 18,
		ttbSplitButtonCheckedHot = 19,
		ttbSplitButtonDropDownNormal = 20,
		ttbSplitButtonDropDownHot = 21,
		ttbSplitButtonDropDownPressed = 22,
		ttbSplitButtonDropDownDisabled = 23,
		ttbSplitButtonDropDownChecked = 24,
		ttbSplitButtonDropDownCheckedHot = 25,
		ttbSeparatorNormal = 26,
		ttbSeparatorHot = 27,
		ttbSeparatorPressed = 28,
		ttbSeparatorDisabled = 29,
		ttbSeparatorChecked = 30,
		ttbSeparatorCheckedHot = 31,
		ttbSeparatorVertNormal = 32,
		ttbSeparatorVertHot = 33,
		ttbSeparatorVertPressed = 34,
		ttbSeparatorVertDisabled = 35,
		ttbSeparatorVertChecked = 36,
		ttbSeparatorVertCheckedHot = 37
	}
}
