/*
 * Selection handler signature that passes the sender and one int index.
 */
using System;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.SelectionCtrl {
	public delegate void TSelectionEvent(Object Sender, int Index);
}
