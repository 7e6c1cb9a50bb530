/*
 * Themed combo box values: DontCare 0, Root 1, then four drop-down button states from 2 to 5.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedComboBox : byte {
		tcComboBoxDontCare = 0,
		tcComboBoxRoot = 1,
		tcDropDownButtonNormal = 0x2,
		tcDropDownButtonHot = 0x3,
		tcDropDownButtonPressed = 0x4,
		tcDropDownButtonDisabled = 0x5,
	}
}
