/*
 * Four grid scroll direction flags, 1, 2, 4 and 8, that combine into sets by bitwise OR.
 */
using System;
using RTL = Elrevia.Delphi;
using U = Elrevia.Vcl.Grids.UnitX;

namespace Elrevia.Vcl.Grids {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(U.TGridScrollDirection))]
	public enum TGridScrollDirection : byte {
		sdLeft = 1, sdRight = 0x2, sdUp = 0x4, sdDown = 0x8
	}
}
