/*
 * Themed header values: DontCare 0, Root 1, then three items with Normal, Hot and Pressed states
 * from 2 to 0xa, followed by two sort arrows.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedHeader : byte {
		thHeaderDontCare = 0x0,
		thHeaderRoot = 0x1,
		thHeaderItemNormal = 0x2,
		thHeaderItemHot = 0x3,
		thHeaderItemPressed = 0x4,
		thHeaderItemLeftNormal = 0x5,
		thHeaderItemLeftHot = 0x6,
		thHeaderItemLeftPressed = 0x7,
		thHeaderItemRightNormal = 0x8,
		thHeaderItemRightHot = 0x9,
		thHeaderItemRightPressed = 0xa,
		thHeaderSortArrowSortedUp = 0xb,
		thHeaderSortArrowSortedDown = 0xc,
	}
}
