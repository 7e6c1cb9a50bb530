/*
 * Declares nine scroll codes, from scLineUp 0 to scEndScroll 8, and a scroll handler signature
 * whose ref ScrollPos the handler may change.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdCtrls {
	public enum TScrollCode : byte {
		scLineUp, scLineDown, scPageUp, scPageDown, scPosition,
		scTrack, scTop, scBottom, scEndScroll
	}

	public delegate void TScrollEvent(System.Object Sender, TScrollCode ScrollCode,
		ref int ScrollPos);
}
