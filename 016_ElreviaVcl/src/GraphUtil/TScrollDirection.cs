/*
 * Byte-sized enumeration of four scroll directions as plain ordinals, from sdLeft 0 through sdDown
 * 3.
 */
using RTL = Elrevia.Delphi.System;
using Types = Elrevia.Vcl.Types;

namespace Elrevia.Vcl.GraphUtil {
	public enum TScrollDirection : byte {
		sdLeft, sdRight, sdUp, sdDown
	}
}
