/*
 * Byte-sized enumeration of two scroll orientations: soLeftRight is 0 and soUpDown is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Tabs {
	public enum TScrollOrientation : byte {
		soLeftRight, soUpDown
	}
}
