/*
 * Byte-sized enumeration of five start types, from stBoot 0 through stDisabled 4.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.SvcMgr {
	public enum TStartType : byte {
		stBoot, stSystem, stAuto, stManual, stDisabled,
	}
}
