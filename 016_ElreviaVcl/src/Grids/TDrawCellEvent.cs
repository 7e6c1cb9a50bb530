/*
 * Cell drawing handler signature that passes the column, the row, the cell rectangle and a set of
 * grid draw state flags.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;
using Types = Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Grids {
	public delegate void TDrawCellEvent(
		Object Sender,
		int ACol,
		int ARow,
		Types.TRect Rect,
		TGridDrawState State
	);
}
