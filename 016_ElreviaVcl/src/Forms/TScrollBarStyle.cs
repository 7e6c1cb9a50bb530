/*
 * Byte-sized enumeration of three scroll bar drawing styles, numbered 0 to 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Forms {
	public enum TScrollBarStyle : byte {
		ssRegular,
		ssFlat,
		ssHotTrack,
	}
}
