/*
 * Flag set over the fifteen grid options, where each value is 1 shifted left by its ordinal;
 * goThumbTracking, ordinal 14, gives 0x4000, so a ushort holds every flag.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Grids {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TGridOption))]
	public enum TGridOptions : ushort {
		goFixedVertLine = 1, goFixedHorzLine = 0x2, goVertLine = 0x4, goHorzLine = 0x8, goRangeSelect = 0x10, goDrawFocusSelected = 0x20,
		goRowSizing = 0x40,
		goColSizing = 0x80, goRowMoving = 0x100, goColMoving = 0x200, goEditing = 0x400, goTabs = 0x800, goRowSelect = 0x1000,
		goAlwaysShowEditor = 0x2000,
		goThumbTracking = 0x4000
	}
}
