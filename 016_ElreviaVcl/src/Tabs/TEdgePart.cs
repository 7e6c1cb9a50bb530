/*
 * Byte-sized enumeration of four tab edge parts, from epSelectedLeft 0 through epUnselectedRight
 * 3.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Tabs {
	public enum TEdgePart : byte {
		epSelectedLeft, epUnselectedLeft, epSelectedRight, epUnselectedRight
	}
}
