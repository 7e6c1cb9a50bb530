/*
 * Subrange of TMenuItemAutoFlag that keeps values 0 and 1 and leaves out maParent, which is 2.
 */
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Menus {
	[RTL.TUnsignedSubrange(0, 1, typeof(TMenuItemAutoFlag))]
	[RTL.TSubrange(0, 1)]
	public enum TMenuAutoFlag : byte {
		maAutomatic = 0,
		maManual = 1,
	}
}
