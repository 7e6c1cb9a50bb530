/*
 * Byte-sized enumeration of nine pixel formats, from pfDevice 0 through pfCustom 8.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics {
	public enum TPixelFormat : byte {
		pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom
	}
}
