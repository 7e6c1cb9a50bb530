/*
 * Implements one node of an outline tree. Each node holds text, a data object, an expanded flag, a
 * lazily created list of child nodes, and a cached index that numbers nodes depth-first. Indexes
 * are revalidated on demand through the owning TCustomOutline, and ReIndex and Resync renumber
 * nodes forward from a node whose index is known to be good. ExpandCount counts the rows a node
 * currently shows beneath itself and is kept current by ChangeExpandedCount as nodes are added,
 * removed, expanded or collapsed. GetVisibleNode and GetRowOfNode map between visible rows and
 * nodes, and changes call back into the outline to resize, repaint and adjust the scroll bar.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl {
[TUnitNameAttribute("Elrevia.Vcl.Outline")]
public partial class TOutlineNode : System.MarshalByRefObject, System.IDisposable, IPersistent  {
/// <summary>
/// Adds Value to this node's row count and passes it up to the parent, but each node applies it
/// only while expanded; propagation stops at the first collapsed node.
/// </summary>
internal  void  ChangeExpandedCount(int  Value)
{
	if (this.Expanded) {
		this.FExpandCount = this.FExpandCount + Value;
		if (this.Parent != null)
			this.Parent.ChangeExpandedCount(Value);
	}
}

/// <summary>
/// Collapses the subtree bottom-up. Children close first, each subtracting its own rows while still
/// expanded. This node then subtracts one row per direct child. FState is cleared last because
/// ChangeExpandedCount ignores a node once it is collapsed.
/// </summary>
internal  void  CloseNode()
{
	int LIndex;
	
	for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
		this[LIndex].CloseNode();
	}
	
	if (this.List.Count > 0) {
		this.ChangeExpandedCount( - this.List.Count);
	}
	this.FState = false;
}

/// <summary>
/// Each child is detached before it is disposed, so the child's Dispose skips its parent-removal
/// branch. FList is then freed and left null, and GetList recreates it on next use.
/// </summary>
internal  void  Clear()
{
	TOutlineNode LNode = default(TOutlineNode);
	int LCnt;

	for(LCnt = 0;LCnt <= this.FList.Count - 1;LCnt ++ ) {
		LNode = this.FList[LCnt] as TOutlineNode;
		LNode.FParent = null;
		LNode.Dispose();
	}
	this.FList.Free();
	this.FList = null;
}

internal  void  Error(string ErrorString)
{
	throw new EOutlineError(ErrorString);
}

/// <summary>
/// Counts this node plus, when it is expanded, whatever each child counts recursively. An expanded
/// node with two collapsed children gives 1 + 1 + 1 = 3.
/// </summary>
internal  int  GetExpandedNodeCount()
{
	int Result = 0;
	int LIndex;
	
	Result = 1;
	if (this.Expanded) {
		
		for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
			Result = Result + this[LIndex].GetExpandedNodeCount();
		}
	}
	
	return Result;
}

/// <summary>
/// The root yields an empty path and a top-level node yields just its text. Deeper nodes join
/// ancestor texts with the outline's ItemSeparator, so root, A, B gives A, separator, B.
/// </summary>
internal  string  GetFullPath()
{
	string  Result = "";
	
	if (this.Parent != null) {
		if (this.Parent.Parent != null)
			Result = this.Parent.GetFullPath() + this.Outline.ItemSeparator + this.Text;
		else
			Result = this.Text;
	}
	else
		Result = System.String.Empty;
	return Result;
}

/// <summary>
/// FIndex is a cache; when the outline reports it as bad, SetGoodIndex renumbers before the value
/// is read.
/// </summary>
internal  int  GetIndex()
{
	int  Result = 0;
	
	if (this.Outline.BadIndex(this))
		this.SetGoodIndex();
	Result = this.FIndex;
	return Result;
}

/// <summary>
/// Follows last children down to the deepest last descendant, which has the highest number in this
/// subtree under depth-first numbering; a leaf returns its own Index.
/// </summary>
internal  int  GetLastIndex()
{
	int  Result = 0;
	
	if (this.List.Count != 0)
		Result = (this.List.Last() as Elrevia.Vcl.TOutlineNode).GetLastIndex();
	else
		Result = this.Index;
	return Result;
}

/// <summary>
/// Counts ancestors, so the root is level 0 and its direct children are level 1.
/// </summary>
internal  uint  GetLevel()
{
	uint  Result = 0;
	TOutlineNode LNode = default(TOutlineNode);
	
	Result = 0;
	LNode = this.Parent;
	if (LNode != null) {
		do 
		{
			Result ++ ;
			LNode = LNode.Parent;
		} while (!(LNode == null));
	}
	
	return Result;
}

internal  TList  GetList()
{
	TList  Result = null;
	
	if (this.FList == null)
		this.FList = new TList();
	Result = this.FList;
	return Result;
}

/// <summary>
/// Keeps a running maximum that starts as the larger of this node's display width and Value. Each
/// child of an expanded node may then raise it, so collapsed subtrees do not count.
/// </summary>
internal  uint  GetMaxDisplayWidth(uint  Value)
{
	uint  Result = 0;
	uint  LWidth = 0;
	int  LIndex;
	
	LWidth = (uint)this.GetDisplayWidth();
	if (LWidth > Value)
		Result = LWidth;
	else
		Result = Value;
	if (this.Expanded) {
		
		for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
			Result = this[LIndex].GetMaxDisplayWidth(Result);
		}
	}
	
	return Result;
}

internal  TOutlineNode  GetNode(int  Index)
{
	TOutlineNode  Result = null;
	
	Result = this.List[Index] as Elrevia.Vcl.TOutlineNode;
	return Result;
}

/// <summary>
/// Returns the cached FIndex of the node on the path (possibly this one) whose parent is the root,
/// read without revalidation; the root itself gives 0.
/// </summary>
internal  int  GetTopItem()
{
	int  Result = 0;
	TOutlineNode LNode = default(TOutlineNode);
	
	Result = 0;
	if (this.Parent != null) {
		for (LNode = this; LNode.Parent != null; LNode = LNode.Parent) {
			if (LNode.Parent.Parent == null)
				Result = LNode.FIndex;
		}
	}
	
	return Result;
}

/// <summary>
/// Climbs while the parent is collapsed, stopping at the first node whose parent is expanded, or at
/// the root.
/// </summary>
internal  TOutlineNode  GetVisibleParent()
{
	TOutlineNode  Result = null;
	
	Result = this;
	for (; Result.Parent != null && !Result.Parent.Expanded; Result = Result.Parent) {
	}
	return Result;
}

internal  bool  HasChildren()
{
	bool  Result = false;
	
	Result = this.List.Count > 0;
	return Result;
}

/// <summary>
/// Only the immediate parent is checked. SetExpandedState refuses to expand under a collapsed
/// ancestor, and collapsing closes every descendant, so an expanded parent has expanded ancestors.
/// </summary>
internal  bool  HasVisibleParent()
{
	bool  Result = false;
	
	Result = (this.Parent != null) && this.Parent.Expanded;
	return Result;
}

/// <summary>
/// Compares text with CompareStr, data with object.Equals, and row counts; the children themselves
/// are not compared.
/// </summary>
internal  bool  IsEqual(TOutlineNode  Value)
{
	bool  Result = false;
	
	Result = Elrevia.Delphi.Units.System.CompareStr(this.Text, Value.Text) == 0 && object.Equals(this.Data, Value.Data) && this.ExpandCount == Value.ExpandCount;
	return Result;
}

/// <summary>
/// Renumbers forward from StartNode's position among this node's children until Resync reaches
/// EndNode. With IncludeStart false the start child is skipped once, since its subtree is already
/// numbered. If EndNode is not met here, the walk continues among the parent's children after this
/// node, carrying the running NewIndex.
/// </summary>
internal  void  ReIndex(TOutlineNode  StartNode, TOutlineNode  EndNode, int  NewIndex, bool  IncludeStart)
{
	int  LCurIndex = 0;
	int LIndex;
	
	LCurIndex = this.List.IndexOf(StartNode);
	for(LIndex = LCurIndex;LIndex <= this.List.Count - 1;LIndex ++ ) {
		if (IncludeStart) {
			if (this[LIndex].Resync(ref  NewIndex, EndNode))
				return;
		}
		else
			IncludeStart = true;
	}
	
	if (this.Parent != null)
		this.Parent.ReIndex(this, EndNode, NewIndex, false);
}

internal  void  Repaint()
{
	if ((this.Outline != null) && this.Outline.ResizeGrid())
		this.Outline.Invalidate();
}

/// <summary>
/// Gives this node NewIndex and, unless it is EndNode, numbers its whole subtree depth-first
/// regardless of expansion, one per node. It returns true once EndNode is numbered so callers stop.
/// A node given 5 with two leaf children numbers them 6 and 7 and leaves NewIndex at 8.
/// </summary>
internal  bool  Resync(ref  int  NewIndex, TOutlineNode  EndNode)
{
	bool Result = false;
	int LIndex;
	
	this.FIndex = NewIndex;
	if (object.Equals(EndNode, this)) {
		Result = true;
	}
	else {
		Result = false;
		NewIndex ++ ;
		
		for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
			Result = this[LIndex].Resync(ref  NewIndex, EndNode);
			if (Result)
				break;
		}
	}
	
	return Result;
}

/// <summary>
/// Expanding requires every ancestor to be expanded; otherwise Error throws with the expand-error
/// resource.
/// </summary>
internal  void  SetExpandedState(bool  Value)
{
	if (this.FState != Value) {
		if (Value) {
			TOutlineNode LNode = default(TOutlineNode);
			
			LNode = this.Parent;
			if (LNode != null) {
				do 
				{
					if (!LNode.Expanded)
						this.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOutlineExpandError"));
					LNode = LNode.Parent;
				} while (!(LNode == null));
			}
			this.Outline.Expand(this.Index);
			// FState must be true before ChangeExpandedCount, because that method only counts
			// expanded nodes; this node and its expanded ancestors then gain one row per direct
			// child.
			this.FState = true;
			this.ChangeExpandedCount(this.List.Count);
		}
		else {
			// CloseNode already subtracts the subtree's rows and clears FState, before the grid is
			// resized and the outline collapses this node's index.
			this.CloseNode();
			if (this.List.Count > 0) {
				this.ChangeExpandedCount( - this.List.Count);
			}
			if (this.Outline.ResizeGrid())
				this.Outline.Invalidate();
			this.Outline.Collapse(this.Index);
			this.FState = false;
		}
		this.SetHorzScrollBar();
		this.Repaint();
	}
}

/// <summary>
/// Asks the outline for a node whose index is still good, then renumbers from it up to this node
/// through that node's parent. When the good node has no parent and this is not the root, this node
/// simply takes the next number.
/// </summary>
internal  void  SetGoodIndex()
{
	TOutlineNode LNode = default(TOutlineNode);
	TOutlineNode LParent = default(TOutlineNode);
	
	LNode = this.Outline.SetGoodIndex(this);
	LParent = LNode.Parent;
	if (LParent != null)
		LParent.ReIndex(LNode, this, LNode.FIndex, true);
	else if (!object.Equals(this, this.Outline.FRootNode))
		this.FIndex = LNode.FIndex + 1;
	this.Outline.FGoodNode = this;
}

/// <summary>
/// The scroll bar is adjusted only when the parent is expanded, the same test HasVisibleParent
/// uses.
/// </summary>
internal  void  SetHorzScrollBar()
{
	if ((this.Parent != null) && this.Parent.Expanded)
		this.Outline.SetHorzScrollBar();
}

/// <summary>
/// Nothing happens when the level already matches; otherwise this node, its current level and the
/// requested level are handed to the outline.
/// </summary>
internal  void  SetLevel(uint  Level)
{
	uint  LCurLevel = 0;
	
	LCurLevel = this.GetLevel();
	if (Level != LCurLevel)
		this.Outline.SetLevel(this, LCurLevel, Level);
}

/// <summary>
/// The row is found by counting from the root with GetRowOfNode, which counts the root as 1.
/// Subtracting 2 gives a zero-based row without the root, so the first top-level node, counted as
/// 2, repaints cell row 0.
/// </summary>
internal  void  SetText(string  Value)
{
	int   LRow = 0;
	TCustomOutline LOutline = default(TCustomOutline);
	
	this.FText = Value;
	if (this.FParent != null) {
		if (this.Parent.Expanded) {
			LRow = 0;
			LOutline = this.Outline;
			LOutline.FRootNode.GetRowOfNode(this, ref  LRow);
			LOutline.InvalidateCell(0, LRow - 2);
		}
		this.SetHorzScrollBar();
	}
}
/// <summary>
/// Finds the TargetCount-th visible row below this node, where 0 means the node itself.
/// </summary>
protected internal TOutlineNode  GetVisibleNode(int  TargetCount)
{
	TOutlineNode Result = null;
	int LIndex, LTargetIndex;
	int  LCount, LNodeCount, LExpandCount, LRunCount;
	TOutlineNode LNode = default(TOutlineNode);
	
	if (TargetCount == 0)
		Result = this;
	else {
		Result = null;
		LCount = this.List.Count;
		LNodeCount = 0;
		// When ExpandCount equals the child count, no child shows rows of its own, so the target
		// is simply child TargetCount - 1.
		if (this.ExpandCount == LCount) {
			Result = this[TargetCount - 1];
		}
		else {
			// Otherwise the loop walks runs of collapsed children, each one row, broken by
			// expanded children, each taking ExpandCount + 1 rows. The loop increment resumes
			// after each expanded child.
			for (LIndex = 0; LIndex <= LCount - 1; LIndex = LTargetIndex, LIndex++ ) {
				for(LTargetIndex = LIndex;LTargetIndex <= LCount - 1;LTargetIndex ++ ) {
					if (this[LTargetIndex].Expanded) {
						break ;
					}
				}
				
				if (LTargetIndex > LIndex) {
					// A target inside the collapsed run is picked directly; otherwise the run's
					// rows are subtracted.
					if (LTargetIndex - LIndex >= TargetCount) {
						Result = this[LIndex + TargetCount - 1];
						break ;
					}
					TargetCount = TargetCount - (LTargetIndex - LIndex);
				}
				LNode = this[LTargetIndex];
				LExpandCount = LNode.ExpandCount + 1;
				LRunCount = LExpandCount + LTargetIndex - LIndex;
				LNodeCount = LNodeCount + LRunCount;
				// A target inside the expanded child's block is found by recursing with one less,
				// which skips the child's own row.
				if (LExpandCount >= TargetCount) {
					Result = LNode.GetVisibleNode(TargetCount - 1);
					break ;
				}
				// When the rows left equal the children left, no later child is expanded, so the
				// target maps straight to a child. Example: children A, B (expanded, two rows) and
				// C give ExpandCount 5. For target 5, after A the target is 4 and B's block is 3;
				// the check 5 - 4 == 3 - 2 holds, so this picks this[4 - 3 + 1], which is C.
				if (this.ExpandCount - LNodeCount == LCount - (LTargetIndex + 1)) {
					Result = this[TargetCount - LExpandCount + LTargetIndex];
					return Result;
				}
				TargetCount = TargetCount - LExpandCount;
			}
			// Running out of children without a match throws via Error with the index-error
			// resource.
			if (Result == null)
				this.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOutlineIndexError"));
		}
	}
	return Result;
}
/// <summary>
/// Appends Value and adds its rows plus its own row to this node's count, which takes effect only
/// if this node is expanded. While the outline's FBlockInsert is set, the index is not resynced
/// before FIndex is returned.
/// </summary>
protected internal  int  AddNode(TOutlineNode  Value)
{
	int Result = 0;
	
	this.List.Add(Value);
	Value.FParent = this;
	this.ChangeExpandedCount(Value.ExpandCount + 1);
	if (!this.Outline.FBlockInsert)
		Value.SetGoodIndex();
	Result = Value.FIndex;
	Value.SetHorzScrollBar();
	return Result;
}
/// <summary>
/// Places Value before the child whose cached FIndex equals Index, then updates the row count and
/// index as AddNode does.
/// </summary>
protected internal  int  InsertNode(int  Index, TOutlineNode  Value)
{
	int Result = 0;
	int LIndex;
	int  LCurIndex = 0;
	
	for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
		LCurIndex = this[LIndex].FIndex;
		if (LCurIndex == Index) {
			this.List.Insert(LIndex, Value);
			Value.FParent = this;
			break ;
		}
	}
	
	this.ChangeExpandedCount(Value.ExpandCount + 1);
	if (!this.Outline.FBlockInsert)
		Value.SetGoodIndex();
	Result = Value.FIndex;
	Value.SetHorzScrollBar();
	return Result;
}
/// <summary>
/// Binary-searches the children, which are ordered by ascending Index, for the one whose subtree
/// holds TargetIndex. A child with a smaller Index owns the target when the next child's Index is
/// larger, and ResolveNode then descends into it. Finding no node throws OutlineError.
/// </summary>
protected internal TOutlineNode  GetNodeAtIndex(int  TargetIndex)
{
	TOutlineNode Result = null;
	int  LTop = 0, LBottom = 0, LCurIndex = 0;
	TOutlineNode LNode = default(TOutlineNode);
	
	if (TargetIndex == this.Index) {
		Result = this;
	}
	else {
		LTop = 0;
		LBottom = this.List.Count - 1;
		Result = null;
		while (LBottom >= LTop)
		{
			LCurIndex = (LTop + LBottom) / 2;
			LNode = this[LCurIndex];
			if (LTop == LBottom) {
				Result = ResolveNode(LNode, TargetIndex);
				break ;
			}
			if (LNode.Index > TargetIndex)
				LBottom = LCurIndex - 1;
			else if (LNode.Index < TargetIndex) {
				if ((LCurIndex < LBottom) && (this[LCurIndex + 1].Index <= TargetIndex))
					LTop = LCurIndex + 1;
				else {
					Result = ResolveNode(LNode, TargetIndex);
					break;
				}
			}
			else {
				Result = ResolveNode(LNode, TargetIndex);
				break;
			}
		}
		if (Result == null)
			throw new OutlineError();
	}
	return Result;
}
/// <summary>
/// Returns Node on an exact match; otherwise the search continues inside Node's subtree.
/// </summary>
private static TOutlineNode  ResolveNode(TOutlineNode  Node, int  TargetIndex)
{
	TOutlineNode Result = null;
	
	if (Node.Index == TargetIndex)
		Result = Node;
	else
		Result = Node.GetNodeAtIndex(TargetIndex);
	return Result;
}
/// <summary>
/// Searches all descendants depth-first, collapsed or not, and returns the Index of the first node
/// whose Data equals Value. A result of 0 means not found, so a child returning 0 moves the search
/// to the next child.
/// </summary>
protected internal  int  GetDataItem(object  Value)
{
	int Result = 0;
	int LIndex, LResult;
	
	if (object.Equals(Value, this.Data))
		LResult = this.Index;
	else {
		LResult = 0;
		
		for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
			LResult = this[LIndex].GetDataItem(Value);
			if (LResult != 0)
				break;
		}
	}
	Result = LResult;
	return Result;
}
/// <summary>
/// Same search as GetDataItem, but matching Text exactly with CompareStr.
/// </summary>
protected internal  int  GetTextItem(string  Value)
{
	int Result = 0;
	int LIndex, LResult;
	
	if (Elrevia.Delphi.Units.System.CompareStr(Value, this.Text) == 0)
		LResult = this.Index;
	else {
		LResult = 0;
		
		for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
			LResult = this[LIndex].GetTextItem(Value);
			if (LResult != 0)
				break ;
		}
	}
	Result = LResult;
	return Result;
}
/// <summary>
/// True when Value is this node or any of its ancestors.
/// </summary>
protected internal  bool  HasAsParent(TOutlineNode  Value)
{
	bool Result = false;
	
	if (object.Equals(this, Value))
		Result = true;
	else if (this.Parent != null)
		Result = this.Parent.HasAsParent(Value);
	else
		Result = false;
	return Result;
}
/// <summary>
/// Counts this node as one row, then searches only expanded subtrees, so RowCount ends at the
/// target's one-based position among visible rows from the starting node. It returns false, with
/// RowCount past every visible row, when the target is not visible under this node.
/// </summary>
protected internal  bool  GetRowOfNode(TOutlineNode  TargetNode, ref  int  RowCount)
{
	bool Result = false;
	int LIndex;

	RowCount ++ ;
	if (object.Equals(TargetNode, this)) {
		Result = true;
	}
	else {
		Result = false;
		if (this.Expanded) {

			for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
				Result = this[LIndex].GetRowOfNode(TargetNode, ref  RowCount);
				if (Result)
					break;
			}
		}
	}
	return Result;
}
/// <summary>
/// Before deleting, the outline is given the previous sibling, or this node when the first child
/// goes, as the last good index, because numbers after the removal point shift. The child's rows
/// are then subtracted, and a non-root node left with no children is collapsed.
/// </summary>
protected internal  void  InternalRemove(TOutlineNode  Value, int  Index)
{
	if (Index != 0)
		this.Outline.SetGoodIndex(this[Index - 1]);
	else
		this.Outline.SetGoodIndex(this);
	this.List.Delete(Index);
	this.ChangeExpandedCount( - (Value.ExpandCount + 1));
	if ((this.List.Count == 0) && (this.Parent != null))
		this.Expanded = false;
	this.SetHorzScrollBar();
}
protected internal  void  Remove(TOutlineNode  Value)
{
	this.InternalRemove(Value, this.List.IndexOf(Value));
}
/// <summary>
/// Writes the subtree as text lines. Each non-root node emits Level - 1 tab bytes (9) and then its
/// text via PutString into Buffer, so a level-3 node gets two tabs, while the root writes only its
/// children. Children are written regardless of expansion, and Buffer must hold the tabs and the
/// text.
/// </summary>
protected internal  void  WriteNode(byte[]  Buffer, TStream  Stream)
{
	int LIndex;
	
	if (this.Parent != null) {
		ushort LLevel;
		int  LDataLen = 0;
		
		LDataLen = 0;
		LLevel = (ushort)this.Level;
		if (LLevel > 1) {
			do 
			{
				Buffer[LDataLen] = (byte)9;
				LLevel -- ;
				LDataLen ++;
			} while (LLevel > 1);
		}
		LDataLen = Elrevia.Vcl.Units.Outline.PutString(Buffer, LDataLen, this.Text);
		Stream.WriteBuffer(Buffer, LDataLen);
	}
	
	for(LIndex = 0;LIndex <= this.List.Count - 1;LIndex ++ ) {
		this[LIndex].WriteNode(Buffer, Stream);
	}
}
protected internal  TCustomOutline  Outline
{
    get { 
    TCustomOutline Result = null;

        Result = this.FOutline;
        return Result;
    }
}
protected internal  TList  List
{
    get { 
    TList Result = null;

        Result = this.GetList();
        return Result;
    }
}
/// <summary>
/// Rows this node currently shows beneath itself, as maintained by ChangeExpandedCount.
/// </summary>
protected internal  int  ExpandCount
{
    get { 
    int Result = 0;

        Result = this.FExpandCount;
        return Result;
    }
}
[IndexerName("Items")]
protected internal TOutlineNode  this [int  Index]
{
    get { 
    TOutlineNode Result = null;

        Result = this.GetNode(Index);
        return Result;
    }
}
/// <summary>
/// Runs the persistent-object setup, then records the owning outline, which later index, row and
/// repaint calls go through.
/// </summary>
public TOutlineNode(TCustomOutline  AOwner) {
TPersistentHelper.Create((System.MarshalByRefObject)this);
    this.FOutline = AOwner;
}

/// <summary>
/// For the root, FIgnoreScrollResize stays set during teardown and is cleared in finally even if a
/// step throws. The current item's Index is captured before children are cleared and the node is
/// unlinked, because DeleteNode receives it afterwards.
/// </summary>
public virtual void Dispose() { if (!Disposed_) { { 
            TCustomOutline LOutline = default(TCustomOutline);
            int  LRow = 0;

            LOutline = this.Outline;
            if (object.Equals(LOutline.FRootNode, this))
                LOutline.FIgnoreScrollResize = true;
            try 
            {
                LRow = 0;
                if (this.Parent != null)
                    LRow = this.Outline.FCurItem.Index;
                if (this.FList != null)
                    this.Clear();
                if (object.Equals(this.Outline.FSelectedItem, this))
                    this.Outline.ResetSelectedItem();
                if (this.Parent != null) {
                    bool  LLast = false;

                    // Whether this was the last child decides which node sets the row after
                    // removal: the parent when no children remain, or else the new last child.
                    LLast = object.Equals(this.Parent.List.Last(), this);
           this.Parent.Remove(this);
                    if (this.Parent.List.Count == 0)
                        this.Outline.SetRowFromNode(this.Parent);
                    else if (LLast) {
                        this.Outline.SetRowFromNode(this.Parent.List.Last() as TOutlineNode);
                    }
                    this.Outline.DeleteNode(this, LRow);
                }
            }
            finally
            {
                LOutline = this.Outline;
                if (object.Equals(LOutline.FRootNode, this))
               LOutline.FIgnoreScrollResize = false;
            }
                Disposed_ = true;
        }
    }
}

/// <summary>
/// TChangeRange is widened through sbyte, so negative steps wrap in unsigned arithmetic; with
/// unchecked arithmetic, level 3 plus (uint)(sbyte)-1 gives 2.
/// </summary>
public void  ChangeLevelBy(TChangeRange Value)
{
	this.Level = this.Level + (uint)(sbyte)Value;
}

public void  Collapse()
{
	this.Expanded = false;
}

public void  Expand()
{
	this.Expanded = true;
}

/// <summary>
/// Expands this node before its children, since SetExpandedState rejects expanding under a
/// collapsed ancestor; nodes without children are left unexpanded.
/// </summary>
public void  FullExpand()
{
	int LCnt;
	
	if (this.HasItems) {
		this.Expanded = true;
		
		for(LCnt = 0;LCnt <= this.List.Count - 1;LCnt ++ ) {
			this[LCnt].FullExpand();
		}
	}
}

public int  GetDisplayWidth()
{
	int Result = 0;
	
	Result = this.Outline.GetNodeDisplayWidth(this);
	return Result;
}

/// <summary>
/// Returns -1 when there are no children; GetLastChild does the same.
/// </summary>
public int  getFirstChild()
{
	int  Result = 0;
	
	if (this.List.Count > 0)
		Result = this[0].Index;
	else
		Result = -1;
	return Result;
}

public int  GetLastChild()
{
	int  Result = 0;
	
	if (this.List.Count > 0)
		Result = this[this.List.Count - 1].Index;
	else
		Result = -1;
	return Result;
}

/// <summary>
/// Returns -1 when Value is no child's Index or names the last child.
/// </summary>
public int  GetNextChild(int  Value)
{
	int Result = 0;
	int LCnt;
	
	Result = -1;
	for(LCnt = 0;LCnt <= this.List.Count - 1;LCnt ++ ) {
		if (this[LCnt].Index == Value) {
			if (LCnt < this.List.Count - 1)
				Result = this[LCnt + 1].Index;
			break ;
		}
	}
	return Result;
}

/// <summary>
/// Scans from the end and returns -1 when Value is no child's Index or names the first child.
/// </summary>
public int  GetPrevChild(int  Value)
{
	int Result = 0;
	int LCnt;
	
	Result = -1;
	for(LCnt = this.List.Count - 1;LCnt >= 0;LCnt -- ) {
		if (this[LCnt].Index == Value) {
			if (LCnt > 0)
				Result = this[LCnt - 1].Index;
			break ;
		}
	}
	return Result;
}

/// <summary>
/// Passes this node's current Index to the outline as the source of the move.
/// </summary>
public void  MoveTo(int  Destination, TAttachMode  AttachMode)
{
	this.Outline.Move(Destination, this.Index, AttachMode);
}
[BrowsableAttribute(false)]
public TOutlineNode  Parent
{
    get { 
    TOutlineNode Result = null;

        Result = this.FParent;
        return Result;
    }
}
[BrowsableAttribute(false)]
public bool  Expanded
{
    get { 
    bool Result = false;

        Result = this.FState;
        return Result;
    }
	// Assigning runs SetExpandedState, which updates row counts and repaints; assigning the
	// current value does nothing.
	set { 
        SetExpandedState(value);
	}
}
[BrowsableAttribute(false)]
public string  Text
{
    get { 
    string Result = "";

        Result = this.FText;
        return Result;
    }
	[param: In]
	set { 
        SetText(value);
	}
}
[BrowsableAttribute(false)]
public object  Data
{
    get { 
    object Result = null;

        Result = this.FData;
        return Result;
    }
	set { 
        this.FData = value;
	}
}
[BrowsableAttribute(false)]
public int  Index
{
    get { 
    int Result = 0;

        Result = this.GetIndex();
        return Result;
    }
}
[BrowsableAttribute(false)]
public uint  Level
{
    get { 
    uint Result = 0;

        Result = this.GetLevel();
        return Result;
    }
	set { 
        this.SetLevel(value);
	}
}
[BrowsableAttribute(false)]
public bool  HasItems
{
    get { 
    bool Result = false;

        Result = this.HasChildren();
        return Result;
    }
}
[BrowsableAttribute(false)]
public bool  IsVisible
{
    get { 
    bool Result = false;

        Result = this.HasVisibleParent();
        return Result;
    }
}
[BrowsableAttribute(false)]
public int  TopItem
{
    get { 
    int Result = 0;

        Result = this.GetTopItem();
        return Result;
    }
}
[BrowsableAttribute(false)]
public string  FullPath
{
    get { 
    string Result = "";

        Result = this.GetFullPath();
        return Result;
    }
}
/// <summary>
/// The explicit IPersistent members forward to these virtual methods so subclasses can override
/// them; the default bodies hand off to TPersistentHelper.
/// </summary>
protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
    TPersistentHelper.AssignTo((System.MarshalByRefObject)this,  Dest) ;
}
void IPersistent.AssignTo(System.MarshalByRefObject Dest) {
    this.AssignTo(Dest) ;
}
protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer) {
    TPersistentHelper.DefineProperties((System.MarshalByRefObject)this,  Filer) ;
}
void IPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer) {
    this.DefineProperties(Filer) ;
}
protected internal virtual System.MarshalByRefObject GetOwner() {
    return TPersistentHelper.GetOwner((System.MarshalByRefObject)this);
}
System.MarshalByRefObject IPersistent.GetOwner() {
    return this.GetOwner() ;
}
public virtual void Assign(System.MarshalByRefObject Source) {
    TPersistentHelper.Assign((System.MarshalByRefObject)this,  Source) ;
}
public virtual string GetNamePath() {
    return TPersistentHelper.GetNamePath((System.MarshalByRefObject)this);
}
public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner() {
    return TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
}
public void Free() { TObjectHelper.Free((object)this) ; }
[return: TAliasType(typeof(DelphiClassRef))]
public DelphiClassRef ClassType() { return TObjectHelper.ClassType((object)this) ; }
/// <summary>
/// These class-level methods take the class reference as Self and forward to TObjectHelper.
/// </summary>
[TMethod(4u)]
public static string ClassName(OutlineNodeClassRef Self) { return TObjectHelper.ClassName(Self) ; }
[TMethod(4u)]
public static bool ClassNameIs(OutlineNodeClassRef Self, string Name) { return TObjectHelper.ClassNameIs(Self, Name) ; }
[TMethod(4u)]
[return: TAliasType(typeof(DelphiClassRef))]
public static DelphiClassRef ClassParent(OutlineNodeClassRef Self) { return TObjectHelper.ClassParent(Self) ; }
[TMethod(4u)]
public static System.Type ClassInfo(OutlineNodeClassRef Self) { return TObjectHelper.ClassInfo(Self) ; }
[TMethod(4u)]
public static bool InheritsFrom(OutlineNodeClassRef Self, DelphiClassRef AClass) { return TObjectHelper.InheritsFrom(Self, AClass) ; }
[TMethod(4u)]
public static System.Reflection.MemberInfo MethodAddress(OutlineNodeClassRef Self, string AName) { return TObjectHelper.MethodAddress(Self, AName) ; }
[TMethod(4u)]
public static string MethodName(OutlineNodeClassRef Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode) ; }
public object FieldAddress(string AName) { return TObjectHelper.FieldAddress((object)this, AName) ; }
public void Dispatch(ref object Message) { TObjectHelper.Dispatch((object)this, ref Message) ; }
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class OutlineNodeClassRef : DelphiClassRef {
    /// <summary>
    /// Records TOutlineNode's type handle, while the static constructor assigns Instance and runs
    /// TOutlineNode's class constructor.
    /// </summary>
    public OutlineNodeClassRef() : base() { this.FInstanceTypeHandle = typeof(TOutlineNode).TypeHandle; }
    static OutlineNodeClassRef() { Instance = new OutlineNodeClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOutlineNode).TypeHandle); }
    public virtual object CreateInstance(TCustomOutline AOwner) { return new TOutlineNode(AOwner); }
}
/// <summary>
/// Runs the Outline unit's class constructor as part of this type's initialization.
/// </summary>
static TOutlineNode() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Outline).TypeHandle); }
}
}
