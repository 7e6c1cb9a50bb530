/*
 * Byte-sized enumeration of three check box states: unchecked 0, checked 1 and grayed 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdCtrls {
	public enum TCheckBoxState : byte {
		cbUnchecked, cbChecked, cbGrayed
	}
}
