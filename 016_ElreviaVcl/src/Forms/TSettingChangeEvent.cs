/*
 * Handler signature that takes a flag and a section name; Result is passed by ref so the handler
 * can hand a value back.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Forms {
	public delegate void TSettingChangeEvent(Object Sender, int Flag, System.String Section, ref int Result);
}
