/*
 * Byte-sized enumeration of three resource types: bitmap 0, cursor 1 and icon 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.ImgList {
	public enum TResType : byte {
		rtBitmap, rtCursor, rtIcon
	}
}
