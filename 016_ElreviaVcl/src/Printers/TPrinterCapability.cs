/*
 * Byte-sized enumeration of three printer capabilities, ordinals 0 to 2, whose order fixes the
 * matching flag bits.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Printers {
	public enum TPrinterCapability : byte {
		pcCopies, pcOrientation, pcCollation
	}
}
