/*
 * Handler signature for a cell's edit text; Value is passed by ref so the handler can replace it.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public delegate void TGetEditEvent(
		Object Sender,
		int ACol,
		int ARow,
		ref System.String Value
	);
}
