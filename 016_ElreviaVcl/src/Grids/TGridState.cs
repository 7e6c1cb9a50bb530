/*
 * Byte-sized enumeration of six grid states, from gsNormal 0 through gsColMoving 5.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public enum TGridState : byte {
		gsNormal, gsSelecting, gsRowSizing, gsColSizing, gsRowMoving, gsColMoving
	}
}
