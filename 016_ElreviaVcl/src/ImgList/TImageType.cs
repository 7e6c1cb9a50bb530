/*
 * Byte-sized enumeration of two image types: itImage is 0 and itMask is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.ImgList {
	public enum TImageType : byte {
		itImage,
		itMask
	}
}
