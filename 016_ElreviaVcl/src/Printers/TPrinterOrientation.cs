/*
 * Byte-sized enumeration of two page orientations: portrait is 0 and landscape is 1.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Printers {
	public enum TPrinterOrientation : byte {
		poPortrait, poLandscape
	}
}
