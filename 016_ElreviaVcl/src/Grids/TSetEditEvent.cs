/*
 * Handler signature that passes a cell's column, row and a text value by value.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public delegate void TSetEditEvent(
		Object Sender,
		int ACol,
		int ARow,
		System.String Value
	);
}
