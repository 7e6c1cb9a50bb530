/*
 * Themed menu values run from DontCare 0 and Root 1 through the item, drop-down, chevron and
 * separator parts up to 9.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedMenu : byte {
		tmMenuDontCare = 0x0,
		tmMenuRoot = 0x1,
		tmMenuItemNormal = 0x2,
		tmMenuItemSelected = 0x3,
		tmMenuItemDemoted = 0x4,
		tmMenuDropDown = 0x5,
		tmMenuBarItem = 0x6,
		tmMenuBarDropDown = 0x7,
		tmChevron = 0x8,
		tmSeparator = 0x9,
	}
}
