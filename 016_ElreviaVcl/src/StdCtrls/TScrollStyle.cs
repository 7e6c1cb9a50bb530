/*
 * Byte-sized enumeration of four scroll bar settings, from ssNone 0 through ssBoth 3.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdCtrls {
	public enum TScrollStyle : byte {
		ssNone, ssHorizontal, ssVertical, ssBoth
	}
}
