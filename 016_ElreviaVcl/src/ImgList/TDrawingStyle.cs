/*
 * Byte-sized enumeration of four drawing styles, from dsFocus 0 through dsTransparent 3.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.ImgList {
	public enum TDrawingStyle : byte {
		dsFocus,
		dsSelected,
		dsNormal,
		dsTransparent
	}
}
