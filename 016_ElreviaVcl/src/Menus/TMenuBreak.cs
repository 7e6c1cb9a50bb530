/*
 * Byte-sized enumeration of three menu break kinds, from mbNone 0 through mbBarBreak 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Menus {
	public enum TMenuBreak : byte {
		mbNone, mbBreak, mbBarBreak
	}
}
