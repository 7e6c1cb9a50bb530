/*
 * Themed clock values: DontCare 0, Root 1, and one time part at 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedClock : byte {
		tcClockDontCare = 0,
		tcClockRoot = 1,
		tcTimeNormal = 0x2,
	}
}
