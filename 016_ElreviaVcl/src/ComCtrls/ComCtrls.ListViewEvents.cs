// The ComCtrls unit's list view event types, which no file held: written from their callers in
// TCustomListView (the handlers' arguments as the control calls them). OnSelectItem, which the
// control does not call in this version, takes the item and whether it is now selected.
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Vcl.Types;

	/// <summary>
	/// These three share one signature but remain separate delegate types, so a handler of one
	/// cannot be assigned where another is expected without wrapping it.
	/// </summary>
	public delegate void TLVNotifyEvent(object Sender, TListItem Item);
	public delegate void TLVDeletedEvent(object Sender, TListItem Item);
	public delegate void TLVOwnerDataEvent(object Sender, TListItem Item);
	public delegate void TLVChangeEvent(object Sender, TListItem Item, TItemChange Change);
	/// <summary>
	/// Ref parameters such as AllowChange carry the handler's answer back to the code that raised
	/// the event.
	/// </summary>
	public delegate void TLVChangingEvent(object Sender, TListItem Item, TItemChange Change, ref bool AllowChange);
	public delegate void TLVEditingEvent(object Sender, TListItem Item, ref bool AllowEdit);
	public delegate void TLVEditedEvent(object Sender, TListItem Item, ref string S);
	public delegate void TLVInfoTipEvent(object Sender, TListItem Item, ref string InfoTip);
	public delegate void TLVSubItemImageEvent(object Sender, TListItem Item, int SubItem, ref int ImageIndex);
	public delegate void TLVSelectItemEvent(object Sender, TListItem Item, bool Selected);
	/// <summary>
	/// The event form returns its result through ref Compare, while TLVCompareProc below returns it
	/// directly.
	/// </summary>
	public delegate void TLVCompareEvent(object Sender, TListItem Item1, TListItem Item2, object Data, ref int Compare);
	public delegate int TLVCompareProc(TListItem Item1, TListItem Item2, object Data);
	/// <summary>
	/// ItemClass is passed by ref, so the handler can replace the caller's class reference.
	/// </summary>
	public delegate void TLVCreateItemClassEvent(TCustomListView Sender, ref TListItem.mu ItemClass);
	/// <summary>
	/// Owner drawing gets the item's rectangle and an owner-draw state, with no DefaultDraw flag to
	/// return.
	/// </summary>
	public delegate void TLVDrawItemEvent(TCustomListView Sender, TListItem Item, TRect Rect, Elrevia.Vcl.Windows.TOwnerDrawState State);
	public delegate void TLVCustomDrawEvent(TCustomListView Sender, TRect ARect, ref bool DefaultDraw);
	public delegate void TLVCustomDrawItemEvent(TCustomListView Sender, TListItem Item, TCustomDrawState State, ref bool DefaultDraw);
	public delegate void TLVCustomDrawSubItemEvent(TCustomListView Sender, TListItem Item, int SubItem, TCustomDrawState State, ref bool DefaultDraw);
	/// <summary>
	/// The Advanced variants add a TCustomDrawStage, so a handler can tell which drawing stage it
	/// is called for.
	/// </summary>
	public delegate void TLVAdvancedCustomDrawEvent(TCustomListView Sender, TRect ARect, TCustomDrawStage Stage, ref bool DefaultDraw);
	public delegate void TLVAdvancedCustomDrawItemEvent(TCustomListView Sender, TListItem Item, TCustomDrawState State, TCustomDrawStage Stage, ref bool DefaultDraw);
	public delegate void TLVAdvancedCustomDrawSubItemEvent(TCustomListView Sender, TListItem Item, int SubItem, TCustomDrawState State, TCustomDrawStage Stage, ref bool DefaultDraw);
}
