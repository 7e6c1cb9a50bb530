/*
 * Themed rebar values: DontCare 0, Root 1, two grippers, six band states from 4 to 9, then two
 * chevron runs of four states each.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedRebar : byte {
		trRebarDontCare = 0x0,
		trRebarRoot = 0x1,
		trGripper = 0x2,
		trGripperVert = 0x3,
		trBandNormal = 0x4,
		trBandHot = 0x5,
		trBandPressed = 0x6,
		trBandDisabled = 0x7,
		trBandChecked = 0x8,
		trBandHotChecked = 0x9,
		trChevronNormal = 0xa,
		trChevronHot = 0xb,
		trChevronPressed = 0xc,
		trChevronDisabled = 0xd,
		trChevronVertNormal = 0xe,
		trChevronVertHot = 0xf,
		trChevronVertPressed = 0x10,
		trChevronVertDisabled = 0x11,
	}
}
