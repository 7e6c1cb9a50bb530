/*
 * Byte-sized enumeration of two track buttons: the right button is 0 and the left button is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Menus {
	public enum TTrackButton : byte {
		tbRightButton, tbLeftButton
	}
}
