/*
 * Byte-sized enumeration of sixteen pen modes, from pmBlack 0 through pmNotXor 15; with no
 * explicit values, declaration order fixes each number.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics {
	public enum TPenMode : byte {
		pmBlack,
		pmWhite,
		pmNop,
		pmNot,
		pmCopy,
		pmNotCopy,
		pmMergePenNot,
		pmMaskPenNot,
		pmMergeNotPen,
		pmMaskNotPen,
		pmMerge,
		pmNotMerge,
		pmMask,
		pmNotMask,
		pmXor,
		pmNotXor,
	}
}
