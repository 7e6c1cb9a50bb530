/*
 * Byte-sized enumeration of eight tab edge types, from etNone 0 through etNotSelToNotSel 7.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Tabs {
	public enum TEdgeType : byte {
		etNone, etFirstIsSel, etFirstNotSel, etLastIsSel,
		etLastNotSel, etNotSelToSel, etSelToNotSel, etNotSelToNotSel
	}
}
