/*
 * Themed edit values: DontCare 0, Root 1, then seven text states from 2 to 8 and the caret at 9.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedEdit : byte {
		teEditDontCare = 0,
		teEditRoot = 1,
		teEditTextNormal = 0x2,
		teEditTextHot = 0x3,
		teEditTextSelected = 0x4,
		teEditTextDisabled = 0x5,
		teEditTextFocused = 0x6,
		teEditTextReadOnly = 0x7,
		teEditTextAssist = 0x8,
		teEditCaret = 0x9,
	}
}
