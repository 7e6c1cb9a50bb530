/*
 * Byte-sized enumeration of seven pen styles, from psSolid 0 through psInsideFrame 6.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics {
	public enum TPenStyle : byte {
		psSolid,
		psDash,
		psDot,
		psDashDot,
		psDashDotDot,
		psClear,
		psInsideFrame,
	}
}
