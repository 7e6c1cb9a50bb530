/*
 * Declares an internal callback signature, which takes an index and an item and returns an int,
 * and a two-value internal enumeration.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	delegate int TSPAApply(int TheIndex, System.Object TheItem);

	enum TSPAQuantum : byte {
		SPASmall,
		SPALarge,
	}
}
