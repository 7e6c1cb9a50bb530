/*
 * Three grid draw state bit flags, 1, 2 and 4, that combine by bitwise OR; the attribute names
 * their element type.
 */
using System;
using RTL = Elrevia.Delphi;
using U = Elrevia.Vcl.Grids.UnitX;

namespace Elrevia.Vcl.Grids {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(U.TGridDrawState))]
	public enum TGridDrawState : byte {
		gdSelected = 1, gdFocused = 0x2, gdFixed = 0x4
	}
}
