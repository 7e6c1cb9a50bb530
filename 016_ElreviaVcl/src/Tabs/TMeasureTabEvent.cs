/*
 * Tab measuring handler signature; the ref TabWidth parameter lets the handler adjust the width.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Tabs {
	public delegate void TMeasureTabEvent(Object Sender, int Index, ref int TabWidth);
}
