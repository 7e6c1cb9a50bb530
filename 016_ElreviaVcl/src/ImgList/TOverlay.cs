/*
 * Subrange type over byte that allows 0 to 3; only its two bounds are named.
 */
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.ImgList {
	[RTL.TUnsignedSubrange(0, 3, typeof(byte))]
	[RTL.TSubrange(0, 3)]
	public enum TOverlay : byte {
		MinValue = 0,
		MaxValue = 3,
	}
}
