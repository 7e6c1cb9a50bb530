/*
 * Byte-sized enumeration of two tiling directions: horizontal is 0 and vertical is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Forms {
	public enum TTileMode : byte {
		tbHorizontal,
		tbVertical,
	}
}
