/*
 * Byte-sized enumeration of four sort types, from stNone 0 through stBoth 3.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.ListActns {
	public enum TListItemsSortType : byte {
		stNone,
		stData,
		stText,
		stBoth
	}
}
