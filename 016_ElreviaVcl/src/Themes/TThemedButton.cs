/*
 * Numbers themed button parts and states with explicit values: DontCare is 0, Root is 1, and the
 * remaining entries run without gaps from 2 to 0x1d.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedButton : byte {
		tbButtonDontCare = 0,
		tbButtonRoot = 1,
		/// <summary>
		/// Push button states take 2 to 6; the radio button and check box entries that follow come
		/// in runs of four: Normal, Hot, Pressed, Disabled.
		/// </summary>
		tbPushButtonNormal = 0x2,
		tbPushButtonHot = 0x3,
		tbPushButtonPressed = 0x4,
		tbPushButtonDisabled = 0x5,
		tbPushButtonDefaulted = 0x6,
		tbRadioButtonUncheckedNormal = 0x7,
		tbRadioButtonUncheckedHot = 0x8,
		tbRadioButtonUncheckedPressed = 0x9,
		tbRadioButtonUncheckedDisabled = 0xa,
		tbRadioButtonCheckedNormal = 0xb,
		tbRadioButtonCheckedHot = 0xc,
		tbRadioButtonCheckedPressed = 0xd,
		tbRadioButtonCheckedDisabled = 0xe,
		tbCheckBoxUncheckedNormal = 0xf,
		tbCheckBoxUncheckedHot = 0x10,
		tbCheckBoxUncheckedPressed = 0x11,
		tbCheckBoxUncheckedDisabled = 0x12,
		tbCheckBoxCheckedNormal = 0x13,
		tbCheckBoxCheckedHot = 0x14,
		tbCheckBoxCheckedPressed = 0x15,
		tbCheckBoxCheckedDisabled = 0x16,
		tbCheckBoxMixedNormal = 0x17,
		tbCheckBoxMixedHot = 0x18,
		tbCheckBoxMixedPressed = 0x19,
		tbCheckBoxMixedDisabled = 0x1a,
		tbGroupBoxNormal = 0x1b,
		tbGroupBoxDisabled = 0x1c,
		/// <summary>
		/// C# accepts duplicate explicit enum values without complaint, so any new entry needs an
		/// unused number.
		/// </summary>
		tbUserButton = 0x1d,
	}
}
