/*
 * Handler signature whose ref Count parameter lets the handler supply an item count.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.ListActns {
	public delegate void TGetItemCountEvent(TCustomListAction Sender, ref int Count);
}
