/*
 * Declares a grid cell selection delegate whose ref CanSelect carries a handler's answer back to
 * the caller.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Grids")]
    public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);
}
