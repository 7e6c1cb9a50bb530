/*
 * Byte-sized enumeration of eight brush styles, from bsSolid 0 through bsDiagCross 7.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics {
	public enum TBrushStyle : byte {
		bsSolid,
		bsClear,
		bsHorizontal,
		bsVertical,
		bsFDiagonal,
		bsBDiagonal,
		bsCross,
		bsDiagCross,
	}
}
