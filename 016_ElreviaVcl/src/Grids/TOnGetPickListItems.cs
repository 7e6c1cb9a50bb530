/*
 * Handler signature that receives a cell's column and row together with a TStrings item list.
 */
using RTL = Elrevia.Delphi.System;
using Classes = Elrevia.Vcl.Classes;
using SysUtils = Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Grids {
	public delegate void TOnGetPickListItems(int ACol, int ARow, Classes.TStrings Items);
}
