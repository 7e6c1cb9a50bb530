using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	/// <summary>
	/// Numbers 24 themed element kinds with explicit, gap-free values from teButton 0 to teWindow
	/// 0x17; because the values are explicit, reordering the lines does not change them.
	/// </summary>
	public enum TThemedElement : byte {
		teButton = 0x0,
		teClock = 0x1,
		teComboBox = 0x2,
		teEdit = 0x3,
		teExplorerBar = 0x4,
		teHeader = 0x5,
		teListView = 0x6,
		teMenu = 0x7,
		tePage = 0x8,
		teProgress = 0x9,
		teRebar = 0xa,
		teScrollBar = 0xb,
		teSpin = 0xc,
		teStartPanel = 0xd,
		teStatus = 0xe,
		teTab = 0xf,
		teTaskBand = 0x10,
		teTaskBar = 0x11,
		teToolBar = 0x12,
		teToolTip = 0x13,
		teTrackBar = 0x14,
		teTrayNotify = 0x15,
		teTreeview = 0x16,
		teWindow = 0x17,
	}
}
