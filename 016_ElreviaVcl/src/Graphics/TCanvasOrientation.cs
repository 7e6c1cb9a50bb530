/*
 * Byte-sized enumeration of two canvas orientations: left-to-right is 0 and right-to-left is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics {
	public enum TCanvasOrientation : byte {
		coLeftToRight, coRightToLeft
	}
}
