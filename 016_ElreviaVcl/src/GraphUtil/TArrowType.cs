/*
 * Byte-sized enumeration of two arrow drawing kinds: atSolid is 0 and atArrows is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.GraphUtil {
	public enum TArrowType : byte {
		atSolid,
		atArrows,
	}
}
