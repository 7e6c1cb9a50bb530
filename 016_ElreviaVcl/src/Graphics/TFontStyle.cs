/*
 * Declares font style ordinals and a flag set over them; each flag is 1 shifted by its ordinal, so
 * fsUnderline, ordinal 2, gives 0x4.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Graphics {
	public enum TFontStyle : byte {
		fsBold, fsItalic, fsUnderline, fsStrikeOut
	}

	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TFontStyle))]
	public enum TFontStyles : byte {
		fsBold = 1, fsItalic = 0x2, fsUnderline = 0x4, fsStrikeOut = 0x8
	}
}
