/*
 * Printer capability flags, where each value is 1 shifted left by its TPrinterCapability ordinal;
 * for example, pcCollation, ordinal 2, gives 0x4.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.Printers {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TPrinterCapability))]
	public enum TPrinterCapabilities : byte {
		pcCopies = 0x1, pcOrientation = 0x2, pcCollation = 0x4
	}
}
