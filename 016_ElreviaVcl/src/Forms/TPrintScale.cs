/*
 * Byte-sized enumeration of three print scaling modes, numbered 0 to 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Forms {
	public enum TPrintScale : byte {
		poNone,
		poProportional,
		poPrintToFit,
	}
}
