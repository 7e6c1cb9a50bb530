/*
 * Hook signature that receives a message by ref and returns a bool result.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;
using Messages = Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Forms {
	public delegate bool TWindowHook(ref Messages.TMessage Message);
}
