/*
 * Numbers explorer bar theme parts and states explicitly and without gaps from 0 to 0x20: DontCare
 * 0 and Root 1 come first, then the header, IE bar menu, normal group and special group entries.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedExplorerBar : byte {
		tebExplorerBarDontCare = 0x0,
		tebExplorerBarRoot = 0x1,
		/// <summary>
		/// The header background, close and pin parts, selected pin included, each take a run of
		/// three states: Normal, Hot, Pressed.
		/// </summary>
		tebHeaderBackgroundNormal = 0x2,
		tebHeaderBackgroundHot = 0x3,
		tebHeaderBackgroundPressed = 0x4,
		tebHeaderCloseNormal = 0x5,
		tebHeaderCloseHot = 0x6,
		tebHeaderClosePressed = 0x7,
		tebHeaderPinNormal = 0x8,
		tebHeaderPinHot = 0x9,
		tebHeaderPinPressed = 0xa,
		tebHeaderPinSelectedNormal = 0xb,
		tebHeaderPinSelectedHot = 0xc,
		tebHeaderPinSelectedPressed = 0xd,
		tebIEBarMenuNormal = 0xe,
		tebIEBarMenuHot = 0xf,
		tebIEBarMenuPressed = 0x10,
		/// <summary>
		/// The normal and special group blocks share one layout of background, collapse trio,
		/// expand trio and head; special starts at 0x19 and normal at 0x11, so each special entry
		/// sits 8 above its normal counterpart.
		/// </summary>
		tebNormalGroupBackground = 0x11,
		tebNormalGroupCollapseNormal = 0x12,
		tebNormalGroupCollapseHot = 0x13,
		tebNormalGroupCollapsePressed = 0x14,
		tebNormalGroupExpandNormal = 0x15,
		tebNormalGroupExpandHot = 0x16,
		tebNormalGroupExpandPressed = 0x17,
		tebNormalGroupHead = 0x18,
		tebSpecialGroupBackground = 0x19,
		tebSpecialGroupCollapseSpecial = 0x1a,
		tebSpecialGroupCollapseHot = 0x1b,
		tebSpecialGroupCollapsePressed = 0x1c,
		tebSpecialGroupExpandSpecial = 0x1d,
		tebSpecialGroupExpandHot = 0x1e,
		tebSpecialGroupExpandPressed = 0x1f,
		tebSpecialGroupHead = 0x20,
	}
}
