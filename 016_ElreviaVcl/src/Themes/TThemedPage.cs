/*
 * Themed page values: after DontCare 0 and Root 1 come four runs of Normal, Hot, Pressed and
 * Disabled, for up, down, horizontal up and horizontal down.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedPage : byte {
		tpPageDontCare = 0x0,
		tpPageRoot = 0x1,
		tpUpNormal = 0x2,
		tpUpHot = 0x3,
		tpUpPressed = 0x4,
		tpUpDisabled = 0x5,
		tpDownNormal = 0x6,
		tpDownHot = 0x7,
		tpDownPressed = 0x8,
		tpDownDisabled = 0x9,
		tpUpHorzNormal = 0xa,
		tpUpHorzHot = 0xb,
		tpUpHorzPressed = 0xc,
		tpUpHorzDisabled = 0xd,
		tpDownHorzNormal = 0xe,
		tpDownHorzHot = 0xf,
		tpDownHorzPressed = 0x10,
		tpDownHorzDisabled = 0x11,
	}
}
