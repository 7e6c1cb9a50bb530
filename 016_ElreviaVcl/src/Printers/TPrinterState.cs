/*
 * Byte-sized enumeration of three printer handle states, from psNoHandle 0 through psHandleDC 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Printers {
	public enum TPrinterState : byte {
		psNoHandle, psHandleIC, psHandleDC
	}
}
