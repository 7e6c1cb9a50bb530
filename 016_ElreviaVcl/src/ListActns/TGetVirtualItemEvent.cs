/*
 * Handler signature that returns the text, image index and data for one index through ref
 * parameters.
 */
using Object = System.Object;
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.ListActns {
	public delegate void TGetVirtualItemEvent(TCustomListAction Sender, int Index, ref string Value, ref int ImageIndex, ref object Data);
}
