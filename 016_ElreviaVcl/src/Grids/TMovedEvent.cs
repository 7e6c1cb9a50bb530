/*
 * Handler signature that reports a move from one int index to another.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.Grids {
	public delegate void TMovedEvent(
		Object Sender,
		int FromIndex,
		int ToIndex
	);
}
