/*
 * Byte-sized enumeration of five tab styles, from tsStandard 0 through tsModernPopout 4.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Tabs {
	public enum TTabStyle : byte {
		tsStandard, tsOwnerDraw, tsSoftTabs, tsModernTabs, tsModernPopout
	}
}
