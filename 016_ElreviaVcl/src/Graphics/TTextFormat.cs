/*
 * Maps eighteen text format options to bits: TTextFormats holds the ordinals 0 to 17, and each
 * TTextFormat flag equals 1 shifted left by its ordinal.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Graphics {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TTextFormats))]
	public enum TTextFormat : uint {
		tfBottom = 1, tfCalcRect = 0x2, tfCenter = 0x4, tfEditControl = 0x8, tfEndEllipsis = 0x10, tfPathEllipsis = 0x20, tfExpandTabs = 0x40,
		tfExternalLeading = 0x80, tfLeft = 0x100, tfModifyString = 0x200, tfNoClip = 0x400, tfNoPrefix = 0x800, tfRight = 0x1000,
		tfRtlReading = 0x2000, tfSingleLine = 0x4000, tfTop = 0x8000, tfVerticalCenter = 0x10000, tfWordBreak = 0x20000
	}

	/// <summary>
	/// These ordinals must stay in step with the flag bits above; for example, tfTop 15 pairs with
	/// 0x8000, which is 1 shifted left by 15.
	/// </summary>
	public enum TTextFormats : byte {
		tfBottom = 0,
		tfCalcRect = 1,
		tfCenter = 2,
		tfEditControl = 3,
		tfEndEllipsis = 4,
		tfPathEllipsis = 5,
		tfExpandTabs = 6,
		tfExternalLeading = 7,
		tfLeft = 8,
		tfModifyString = 9, tfNoClip = 10, tfNoPrefix = 11, tfRight = 12, tfRtlReading = 13,
		tfSingleLine = 14,
		tfTop = 15, tfVerticalCenter = 16, tfWordBreak = 17,
	}
}
