/*
 * Byte-sized enumeration of three menu auto flags, from maAutomatic 0 through maParent 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Menus {
	public enum TMenuItemAutoFlag : byte {
		maAutomatic, maManual, maParent
	}
}
