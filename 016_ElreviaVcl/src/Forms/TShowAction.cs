/*
 * Byte-sized enumeration of four show actions, from saIgnore 0 through saMaximize 3.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Forms {
	public enum TShowAction : byte {
		saIgnore,
		saRestore,
		saMinimize,
		saMaximize,
	}
}
