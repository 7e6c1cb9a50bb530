using System;
using RTL = Elrevia.Delphi.System;
using StdCtrls = Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.ListActns {
	/// <summary>
	/// Handler signature in which the handler can fill the item at the given index through a ref
	/// parameter.
	/// </summary>
	public delegate void TGetItemEvent(TCustomListAction Sender, int Index, ref TListControlItem Item);
}
