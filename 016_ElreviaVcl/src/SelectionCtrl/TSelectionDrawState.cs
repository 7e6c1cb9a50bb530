/*
 * Seven selection draw state flags that occupy bits 0x1 through 0x40, so any combination of them
 * fits in one byte.
 */
using System;
using RTL = Elrevia.Delphi;
using U = Elrevia.Vcl.SelectionCtrl.Unit;

namespace Elrevia.Vcl.SelectionCtrl {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(U.TSelectionDrawState))]
	public enum TSelectionDrawState : byte {
		sdsSelected = 1, sdsHot = 2, sdsDown = 4, sdsDisabled = 8, sdsDragged = 0x10,
		sdsInsertAbove = 0x20, sdsInsertBelow = 0x40
	}
}
