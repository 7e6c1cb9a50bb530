/*
 * Function signature that maps an int index to an int result.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public delegate int TGetExtentsFunc(int Index);
}
