/*
 * Reorder handler signature that passes the sender along with the old and new indexes.
 */
using System;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.SelectionCtrl {
	public delegate void TSelectionReorderedEvent(Object Sender, int OldIndex, int NewIndex);
}
