/*
 * Tab change handler signature; the ref AllowChange parameter lets the handler change the answer
 * given for the new tab.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Tabs {
	public delegate void TTabChangeEvent(Object Sender, int NewTab, ref bool AllowChange);
}
