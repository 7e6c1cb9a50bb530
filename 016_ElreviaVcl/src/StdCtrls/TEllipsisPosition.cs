/*
 * Byte-sized enumeration of four ellipsis positions, from epNone 0 through epWordEllipsis 3.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdCtrls {
	public enum TEllipsisPosition : byte {
		epNone,
		epPathEllipsis,
		epEndEllipsis,
		epWordEllipsis
	}
}
