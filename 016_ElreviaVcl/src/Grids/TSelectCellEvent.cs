/*
 * Cell selection handler signature; CanSelect is passed by ref so the handler can change it.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public delegate void TSelectCellEvent(Object Sender, int ACol, int ARow, ref bool CanSelect);
}
