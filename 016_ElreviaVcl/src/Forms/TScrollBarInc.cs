/*
 * Subrange type over ushort that allows 1 to 32767; only its two bounds are named.
 */
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Forms {
	[RTL.TSubrange(1, 32767)]
	[RTL.TUnsignedSubrange(1, 32767, typeof(ushort))]
	public enum TScrollBarInc : ushort {
		MinValue = 1,
		MaxValue = 32767,
	}
}
