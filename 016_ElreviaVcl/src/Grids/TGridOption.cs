/*
 * Byte-sized enumeration of fifteen grid options, ordinals 0 to 14; each ordinal fixes one bit in
 * TGridOptions, so declaration order matters.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public enum TGridOption : byte {
		goFixedVertLine, goFixedHorzLine, goVertLine, goHorzLine, goRangeSelect, goDrawFocusSelected, goRowSizing, goColSizing, goRowMoving,
		goColMoving,
		goEditing, goTabs, goRowSelect, goAlwaysShowEditor, goThumbTracking
	}
}
