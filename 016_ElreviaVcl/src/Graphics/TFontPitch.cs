/*
 * Byte-sized enumeration of three font pitch values, from fpDefault 0 through fpFixed 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics {
	public enum TFontPitch : byte {
		fpDefault,
		fpVariable,
		fpFixed,
	}
}
