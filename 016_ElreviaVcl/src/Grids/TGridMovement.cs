/*
 * Subrange of TGridState that covers only values 4 and 5, which match TGridState's gsRowMoving and
 * gsColMoving.
 */
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Grids {
	[RTL.TUnsignedSubrange(4, 5, typeof(TGridState))]
	[RTL.TSubrange(4, 5)]
	public enum TGridMovement : byte {
		gsRowMoving = 4,
		gsColMoving = 5,
	}
}
