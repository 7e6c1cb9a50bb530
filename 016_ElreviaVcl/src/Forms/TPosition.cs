/*
 * Byte-sized enumeration of eight positioning modes, numbered 0 through 7 in declaration order.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Forms {
	public enum TPosition : byte {
		poDesigned,
		poDefault,
		poDefaultPosOnly,
		poDefaultSizeOnly,
		poScreenCenter,
		poDesktopCenter,
		poMainFormCenter,
		poOwnerFormCenter,
	}
}
