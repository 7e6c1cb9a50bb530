/*
 * Byte-sized enumeration of five list box styles, from lbStandard 0 through lbVirtualOwnerDraw 4.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdCtrls {
	public enum TListBoxStyle : byte {
		lbStandard,
		lbOwnerDrawFixed,
		lbOwnerDrawVariable,
		lbVirtual,
		lbVirtualOwnerDraw
	}
}
