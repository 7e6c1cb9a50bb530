/*
 * Declares three progress stages and a handler signature that reports the stage, a percentage, a
 * redraw request, a rectangle and message text; PercentDone is a byte, so its type permits 0 to
 * 255.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;
using Types = Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Graphics {
	public enum TProgressStage : byte {
		psStarting, psRunning, psEnding
	}

	public delegate void TProgressEvent(
		Object Sender,
		TProgressStage Stage,
		byte PercentDone,
		bool RedrawNow,
		Types.TRect R,
		System.String Msg
	);
}
