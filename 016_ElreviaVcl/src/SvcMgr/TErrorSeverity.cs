/*
 * Byte-sized enumeration of four error severities, from esIgnore 0 through esCritical 3.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.SvcMgr {
	public enum TErrorSeverity : byte {
		esIgnore, esNormal, esSevere, esCritical
	}
}
