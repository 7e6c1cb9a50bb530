/*
 * Byte-sized enumeration of two scroll bar kinds: horizontal is 0 and vertical is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Forms {
	public enum TScrollBarKind : byte {
		sbHorizontal,
		sbVertical,
	}
}
