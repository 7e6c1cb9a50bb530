/*
 * Three masked-state bit flags, 1, 2 and 4, that combine by bitwise OR; the attribute names their
 * element type.
 */
using System;
using RTL = Elrevia.Delphi;
using U = Elrevia.Vcl.Mask.UnitX;

namespace Elrevia.Vcl.Mask {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(U.TMaskedState))]
	public enum TMaskedState : byte {
		msMasked = 0x1, msReEnter = 0x2, msDBSetText = 0x4
	}
}
