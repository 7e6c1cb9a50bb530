/*
 * Pairs bit-flag canvas states with an ordinal enumeration; each flag equals 1 shifted left by the
 * same-named ordinal, so csBrushValid, ordinal 3, gives 0x8.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Graphics {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TCanvasStates))]
	public enum TCanvasState : byte {
		csHandleValid = 1, csFontValid = 0x2, csPenValid = 0x4, csBrushValid = 0x8
	}

	public enum TCanvasStates : byte {
		csHandleValid = 0, csFontValid = 1, csPenValid = 2, csBrushValid = 3
	}
}
