// The ComCtrls unit's tree view event types, which no file held: written from their callers in
// TCustomTreeView (the handlers' arguments as the control calls them).
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Vcl.Types;

	public delegate void TTVExpandedEvent(object Sender, TTreeNode Node);
	public delegate void TTVChangedEvent(object Sender, TTreeNode Node);
	/// <summary>
	/// Ref bool arguments let a handler return its verdict to the tree view that raised the event.
	/// </summary>
	public delegate void TTVChangingEvent(object Sender, TTreeNode Node, ref bool AllowChange);
	public delegate void TTVCollapsingEvent(object Sender, TTreeNode Node, ref bool AllowCollapse);
	public delegate void TTVExpandingEvent(object Sender, TTreeNode Node, ref bool AllowExpansion);
	public delegate void TTVEditingEvent(object Sender, TTreeNode Node, ref bool AllowEdit);
	public delegate void TTVEditedEvent(object Sender, TTreeNode Node, ref string S);
	public delegate void TTVCompareEvent(object Sender, TTreeNode Node1, TTreeNode Node2, object Data, ref int Compare);
	/// <summary>
	/// Same comparison as TTVCompareEvent, but the result is returned instead of written to ref
	/// Compare.
	/// </summary>
	public delegate int TTVCompareProc(TTreeNode Node1, TTreeNode Node2, object Data);
	/// <summary>
	/// NodeClass is passed by ref, so the handler can replace the caller's class reference.
	/// </summary>
	public delegate void TTVCreateNodeClassEvent(TCustomTreeView Sender, ref TTreeNode.nv NodeClass);
	public delegate void TTVCustomDrawEvent(TCustomTreeView Sender, TRect ARect, ref bool DefaultDraw);
	public delegate void TTVCustomDrawItemEvent(TCustomTreeView Sender, TTreeNode Node, TCustomDrawState State, ref bool DefaultDraw);
	public delegate void TTVAdvancedCustomDrawEvent(TCustomTreeView Sender, TRect ARect, TCustomDrawStage Stage, ref bool DefaultDraw);
	/// <summary>
	/// Alone among these types, this one returns PaintImages by ref beside DefaultDraw, and it also
	/// passes the TCustomDrawStage.
	/// </summary>
	public delegate void TTVAdvancedCustomDrawItemEvent(TCustomTreeView Sender, TTreeNode Node, TCustomDrawState State, TCustomDrawStage Stage, ref bool PaintImages, ref bool DefaultDraw);
}
