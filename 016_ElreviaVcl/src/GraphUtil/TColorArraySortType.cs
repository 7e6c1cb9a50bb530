/*
 * Byte-sized enumeration of seven colour sort keys, from stHue 0 through stCombo 6.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.GraphUtil {
	public enum TColorArraySortType : byte {
		stHue,
		stSaturation,
		stLuminance,
		stRed,
		stGreen,
		stBlue,
		stCombo,
	}
}
