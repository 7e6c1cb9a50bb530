/*
 * Numbers scroll bar theme entries explicitly and without gaps from DontCare 0 to 0x33, laid out
 * mostly as runs of four states in the order Normal, Hot, Pressed, Disabled.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Themes {
	public enum TThemedScrollBar : byte {
		tsScrollBarDontCare = 0x0,
		tsScrollBarRoot = 0x1,
		/// <summary>
		/// Arrow button runs start at up 2, down 6, left 0xa and right 0xe; a state adds its offset
		/// to the run start, so left Pressed is 0xa plus 2, which is 0xc.
		/// </summary>
		tsArrowBtnUpNormal = 0x2,
		tsArrowBtnUpHot = 0x3,
		tsArrowBtnUpPressed = 0x4,
		tsArrowBtnUpDisabled = 0x5,
		tsArrowBtnDownNormal = 0x6,
		tsArrowBtnDownHot = 0x7,
		tsArrowBtnDownPressed = 0x8,
		tsArrowBtnDownDisabled = 0x9,
		tsArrowBtnLeftNormal = 0xa,
		tsArrowBtnLeftHot = 0xb,
		tsArrowBtnLeftPressed = 0xc,
		tsArrowBtnLeftDisabled = 0xd,
		tsArrowBtnRightNormal = 0xe,
		tsArrowBtnRightHot = 0xf,
		tsArrowBtnRightPressed = 0x10,
		tsArrowBtnRightDisabled = 0x11,
		/// <summary>
		/// Thumb buttons, lower and upper tracks, and grippers continue the same four-state runs,
		/// with the horizontal runs placed before the vertical ones.
		/// </summary>
		tsThumbBtnHorzNormal = 0x12,
		tsThumbBtnHorzHot = 0x13,
		tsThumbBtnHorzPressed = 0x14,
		tsThumbBtnHorzDisabled = 0x15,
		tsThumbBtnVertNormal = 0x16,
		tsThumbBtnVertHot = 0x17,
		tsThumbBtnVertPressed = 0x18,
		tsThumbBtnVertDisabled = 0x19,
		tsLowerTrackHorzNormal = 0x1a,
		tsLowerTrackHorzHot = 0x1b,
		tsLowerTrackHorzPressed = 0x1c,
		tsLowerTrackHorzDisabled = 0x1d,
		tsUpperTrackHorzNormal = 0x1e,
		tsUpperTrackHorzHot = 0x1f,
		tsUpperTrackHorzPressed = 0x20,
		tsUpperTrackHorzDisabled = 0x21,
		tsLowerTrackVertNormal = 0x22,
		tsLowerTrackVertHot = 0x23,
		tsLowerTrackVertPressed = 0x24,
		tsLowerTrackVertDisabled = 0x25,
		tsUpperTrackVertNormal = 0x26,
		tsUpperTrackVertHot = 0x27,
		tsUpperTrackVertPressed = 0x28,
		tsUpperTrackVertDisabled = 0x29,
		tsGripperHorzNormal = 0x2a,
		tsGripperHorzHot = 0x2b,
		tsGripperHorzPressed = 0x2c,
		tsGripperHorzDisabled = 0x2d,
		tsGripperVertNormal = 0x2e,
		tsGripperVertHot = 0x2f,
		tsGripperVertPressed = 0x30,
		tsGripperVertDisabled = 0x31,
		/// <summary>
		/// The two size box entries break the four-state pattern and take the single values 0x32
		/// and 0x33.
		/// </summary>
		tsSizeBoxRightAlign = 0x32,
		tsSizeBoxLeftAlign = 0x33,
	}
}
