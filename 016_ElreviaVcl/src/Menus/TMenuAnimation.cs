/*
 * Pairs menu animation flags with their ordinals; maNone has its own bit, 0x10, so an empty set,
 * 0, is a different value from maNone.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Menus {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TMenuAnimations))]
	public enum TMenuAnimation : byte {
		maLeftToRight = 0x1, maRightToLeft = 0x2, maTopToBottom = 0x4, maBottomToTop = 0x8, maNone = 0x10
	}

	public enum TMenuAnimations : byte {
		maLeftToRight, maRightToLeft, maTopToBottom, maBottomToTop, maNone
	}
}
