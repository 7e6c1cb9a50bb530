/*
 * Themed spin values use the same numbers as TThemedPage: after DontCare 0 and Root 1 come four
 * runs of Normal, Hot, Pressed and Disabled, for up, down, horizontal up and horizontal down.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedSpin : byte {
		tsSpinDontCare = 0x0,
		tsSpinRoot = 0x1,
		tsUpNormal = 0x2,
		tsUpHot = 0x3,
		tsUpPressed = 0x4,
		tsUpDisabled = 0x5,
		tsDownNormal = 0x6,
		tsDownHot = 0x7,
		tsDownPressed = 0x8,
		tsDownDisabled = 0x9,
		tsUpHorzNormal = 0xa,
		tsUpHorzHot = 0xb,
		tsUpHorzPressed = 0xc,
		tsUpHorzDisabled = 0xd,
		tsDownHorzNormal = 0xe,
		tsDownHorzHot = 0xf,
		tsDownHorzPressed = 0x10,
		tsDownHorzDisabled = 0x11,
	}
}
