/*
 * Shortcut handler signature; the key message and Handled are both passed by ref, so the handler
 * can change them in place.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;
using Messages = Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Forms {
	public delegate void TShortCutEvent(ref Messages.TWMKey Msg, ref bool Handled);
}
