/*
 * Byte-sized enumeration of three edit styles, from esSimple 0 through esPickList 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public enum TEditStyle : byte {
		esSimple, esEllipsis, esPickList
	}
}
