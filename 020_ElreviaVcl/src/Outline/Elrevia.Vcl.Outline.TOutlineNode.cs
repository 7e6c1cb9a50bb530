/*
 * Holds one node of an outline tree and keeps the tree's derived numbers in step as nodes are
 * added, removed, expanded, collapsed or renamed. Each node stores its owning outline, parent, a
 * lazily created child list, a cached preorder index and FExpandCount, the number of rows shown
 * beneath it. AddNode, InsertNode and InternalRemove adjust FExpandCount up the chain of expanded
 * ancestors, and Index repairs a stale FIndex on read through SetGoodIndex, ReIndex and Resync.
 * Lookups walk the tree recursively, by shown rows or by index; persistence and TObject members
 * forward to helper classes.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.HelpIntfs;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl.Outline
{
public partial class TOutlineNode : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.Classes.IPersistentHelper
{
    /// <summary>
    /// Applies the change only while this node is expanded and passes it to the parent, whose own
    /// check stops the chain at the first collapsed ancestor. Example: adding a leaf under an
    /// expanded node whose parent is expanded but whose grandparent is collapsed raises the node's
    /// and the parent's counts by 1 and leaves the grandparent unchanged.
    /// </summary>
    internal void ChangeExpandedCount(int Value)
    {
        if (Expanded)
        {
            FExpandCount += Value;
            if (Parent != null) Parent.ChangeExpandedCount(Value);
        }
    }
    /// <summary>
    /// Collapses bottom-up: each child first removes its own shown rows, then this node subtracts
    /// its direct children while still expanded, because ChangeExpandedCount does nothing once
    /// FExpanded is false.
    /// </summary>
    internal void InternalCollapse()
    {
        int Start = 0;
        int Limit = List.Count - 1, I = Start;
        if (Limit >= I)
        {
            ++Limit;
            do
            {
                this[I].InternalCollapse(); ++I;
            }
            while (I != Limit);
        }
        
        if (List.Count > 0) this.ChangeExpandedCount(-List.Count);
        FExpanded = false;
    }
    /// <summary>
    /// Each child's FParent is cleared before its Dispose so the child skips the branch that
    /// removes it from this list and notifies the outline, which keeps the list unchanged while it
    /// is being walked.
    /// </summary>
    internal void DestroyList()
    {
        int Start = 0;
        TOutlineNode Node;
        int Limit = FList.Count - 1, I; 
        I = Start;
        if (Limit >= I)
        {
            ++Limit;
            do
            {
                Node = FList[I] as TOutlineNode;
                Node.FParent = null;
                Node.Dispose(); ++I;
            }
            while (I != Limit);
        }
        
        FList.Free(); FList = null;
    }
    internal void Error([System.Runtime.InteropServices.In] string Msg)
    {
        throw new EOutlineError(Msg);
    }
    /// <summary>
    /// One row for this node plus, only when expanded, the rows of each child counted the same way;
    /// a collapsed node counts 1 whatever it holds.
    /// </summary>
    internal int GetVisibleCount()
    {
        int Limit;
        int I;
        int Result = 1;
        if (Expanded)
        {
            int Start = 0;
            Limit = List.Count - 1; I = Start;
            if (Limit >= I)
            {
                ++Limit;
                do
                {
                    Result = unchecked(Result + this[I].GetVisibleCount()); ++I;
                }
                while (I != Limit);
            }
        }
        
        return Result;
    }
    /// <summary>
    /// The parentless node gives EmptyStr and its direct children give just their Text; deeper
    /// nodes join the parent's path and Text with ItemSeparator. Example: top-level A holding B
    /// gives A, separator, B.
    /// </summary>
    internal string GetFullPath()
    {
        if (Parent != null)
            if (Parent.Parent != null)
                return string.Concat(Parent.GetFullPath(),
                                    this.Outline.ItemSeparator,
                                    Text
                                    );
            else
                return Text;
        else
            return Elrevia.Vcl.Units.SysUtils.EmptyStr;
    }
    /// <summary>
    /// FIndex is recomputed through SetGoodIndex only when the outline's BadIndex reports it stale.
    /// </summary>
    internal int GetIndex()
    {
        if (this.Outline.BadIndex(this)) SetGoodIndex();
        return FIndex;
    }
    /// <summary>
    /// Follows the last child down each level; under preorder numbering the deepest last descendant
    /// holds the highest index in the subtree, and a childless node returns its own Index.
    /// </summary>
    internal int GetLastIndex()
    {
        if (List.Count != 0)
            return ((TOutlineNode)(List.Last())).GetLastIndex();
        else
            return Index;
    }
    internal uint GetLevel()
    {
        TOutlineNode Node;
        uint Result = 0;
        Node = Parent;
        if (Node != null)
            do
            {
                Result++;
                Node = Node.Parent;
            }
            while (Node != null);
        return Result;
    }
    /// <summary>
    /// Creates the list on first use, so List never yields null, while FList itself can still be
    /// null, which DestroyList and Dispose check.
    /// </summary>
    internal Elrevia.Vcl.Classes.TList GetList()
    {
        if (FList == null) FList = new Elrevia.Vcl.Classes.TList();
        return FList;
    }
    /// <summary>
    /// Keeps a running maximum: the larger of Value and this node's width, then, only when
    /// expanded, passed through each child. Example: Value 40, own width 55 and one child of width
    /// 70 give 70.
    /// </summary>
    internal uint GetMaxDisplayWidth(uint Value)
    {
        uint Result;
        int Limit;
        int I;
        uint Width = (uint)GetDisplayWidth();
        if (Width > Value) Result = Width;
        else Result = Value;
        if (Expanded)
        {
            int Start = 0;
            Limit = List.Count - 1; I = Start;
            if (Limit >= I)
            {
                ++Limit;
                do
                {
                    Result = this[I].GetMaxDisplayWidth(Result); ++I;
                }
                while (I != Limit);
            }
        }
        
        return Result;
    }
    internal TOutlineNode GetNode(int Index)
    {
        return List[Index] as TOutlineNode;
    }
    /// <summary>
    /// Returns the stored FIndex, unrevalidated, of the ancestor whose parent has no parent; a
    /// top-level node returns its own and the parentless node returns 0.
    /// </summary>
    internal int GetTopItem()
    {
        TOutlineNode Node;
        int Result = 0;
        if (Parent != null)
        {
            Node = this;
            for (; Node.Parent != null; Node = Node.Parent)
                if (Node.Parent.Parent == null) Result = Node.FIndex;
        }
        
        return Result;
    }
    /// <summary>
    /// Stops at the first node whose parent is expanded, or at the parentless node.
    /// </summary>
    internal TOutlineNode GetVisibleParent()
    {
        TOutlineNode Node = this;
        for (; Node.Parent != null && !Node.Parent.Expanded; Node = Node.Parent)
        {
        }
        return Node;
    }
    internal bool GetHasItems()
    {
        return List.Count > 0;
    }
    /// <summary>
    /// Looks only at the immediate parent, not at higher ancestors.
    /// </summary>
    internal bool GetIsVisible()
    {
        int Visible;
        if (Parent == null || !Parent.Expanded)
            Visible = 0;
        else
            Visible = 1;
        return Visible != 0;
    }
    /// <summary>
    /// Children are not compared.
    /// </summary>
    internal bool IsEqual(TOutlineNode Value)
    {
        int Equal;
        if (Elrevia.Delphi.Units.System.CompareStr(Text, Value.Text) != 0
            || !object.Equals(Data, Value.Data)
            || ExpandCount != Value.ExpandCount
            )
            Equal = 0;
        else
            Equal = 1;
        return Equal != 0;
    }
    /// <summary>
    /// Renumbers siblings from StartNode's position, carrying NewIndex through each Resync and
    /// stopping once EndNode is reached; with IncludeStart false the first entry, StartNode, is
    /// skipped as already numbered. If EndNode is not below here, the parent continues after this
    /// node, so numbering climbs the tree until EndNode gets its index.
    /// </summary>
    internal void ReIndex(TOutlineNode StartNode, TOutlineNode EndNode, int NewIndex, bool IncludeStart)
    {
        int StartIndex = List.IndexOf(StartNode);
        int Limit = List.Count - 1, I = StartIndex;
        if (Limit >= I)
        {
            ++Limit;
            do
            {
                if (IncludeStart)
                {
                    if (this[I].Resync(ref NewIndex, EndNode))
                    {
                        return;
                    }
                }
                else IncludeStart = true; ++I;
            }
            while (I != Limit);
        }
        
        if (Parent != null) Parent.ReIndex(this, EndNode, NewIndex, false);
    }
    internal void InvalidateOutline()
    {
        if (this.Outline != null
            && this.Outline.UpdateRowCount()
            )
            this.Outline.Invalidate();
    }
    /// <summary>
    /// Gives this node NewIndex; unless it is EndNode, advances NewIndex and numbers the children
    /// in order, collapsed or not, until EndNode is found. Example: NewIndex 5 on a node with two
    /// leaf children and EndNode elsewhere gives 5, 6, 7, leaves NewIndex at 8 and returns false.
    /// </summary>
    internal bool Resync(ref int NewIndex, TOutlineNode EndNode)
    {
        FIndex = NewIndex;
        int Limit;
        bool Found;
        if (object.Equals(EndNode, this)) Found = true;
        else
        {
            Found = false; 
            unchecked
            {
                NewIndex = NewIndex + 1;
            }
            int Start = 0;
            Limit = List.Count - 1; int I = Start;
            if (Limit >= I)
            {
                ++Limit;
                do
                {
                    Found = this[I].Resync(ref NewIndex, EndNode);
                    if (Found)
                    {
                        break;
                    }
                    ++I;
                }
                while (I != Limit);
            }
        }
        return Found;
    }
    /// <summary>
    /// Expanding requires every ancestor, the parentless node included, to be expanded, otherwise
    /// Error throws with SOutlineExpandError.
    /// </summary>
    internal void SetExpanded(bool Value)
    {
        if (FExpanded != Value)
        {
            if (Value)
            {
                TOutlineNode Node = Parent;
                if (Node != null)
                    do
                    {
                        if (!Node.Expanded)
                            this.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOutlineExpandError"));
                        Node = Node.Parent;
                    }
                    while (Node != null);
                
                this.Outline.Expand(Index);
                // FExpanded is set before the count change because ChangeExpandedCount only acts
                // on an expanded node.
                FExpanded = true;
                this.ChangeExpandedCount(List.Count);
            }
            else
            {
                this.InternalCollapse();
                if (List.Count > 0) this.ChangeExpandedCount(-List.Count);
                if (this.Outline.UpdateRowCount()) this.Outline.Invalidate();
                this.Outline.Collapse(Index);
                FExpanded = false;
            }
            
            UpdateScrollBar(); InvalidateOutline();
        }
    }
    /// <summary>
    /// Asks the outline for a node with a good index and renumbers from it through this node via
    /// the parent's ReIndex; if that node has no parent, this node takes the next index unless it
    /// is Outline.gn. This node is then stored in Outline.go.
    /// </summary>
    internal void SetGoodIndex()
    {
        TOutlineNode GoodNode = this.Outline.SetGoodIndex(this);
        TOutlineNode ParentNode = GoodNode.Parent;
        if (ParentNode != null) ParentNode.ReIndex(GoodNode, this, GoodNode.FIndex, true);
        else if (!object.Equals(this, this.Outline.gn)) FIndex = GoodNode.FIndex + 1;
        this.Outline.go = this;
    }
    /// <summary>
    /// Width is recomputed only for nodes in a shown level, that is, when the parent is expanded.
    /// </summary>
    internal void UpdateScrollBar()
    {
        if (Parent != null && Parent.Expanded)
            this.Outline.UpdateDisplayWidth();
    }
    internal void SetLevel(uint Value)
    {
        uint CurLevel = GetLevel();
        if (Value != CurLevel)
            this.Outline.SetLevel(this, CurLevel, Value);
    }
    /// <summary>
    /// GetRowOfNode counts both Outline.gn and this node, so Row - 2 is the zero-based row: for a
    /// first child of gn the counter reaches 2 and cell row 0 is repainted.
    /// </summary>
    internal void SetText([System.Runtime.InteropServices.In] string Value)
    {
        FText = Value;
        if (FParent != null)
        {
            if (Parent.Expanded)
            {
                TCustomOutline Owner;
                int Row = 0; Owner = this.Outline;
                Owner.gn.GetRowOfNode(this, ref Row);
                Owner.InvalidateCell(0, Row - 2);
            }
            UpdateScrollBar();
        }
    }

/// <summary>
/// Returns the node TargetCount shown rows below this one, 0 meaning this node. Children are
/// scanned as runs of collapsed nodes, one row each, followed by an expanded child that covers
/// ExpandCount + 1 rows and is searched recursively.
/// </summary>
protected internal TOutlineNode GetVisibleNode(int TargetCount)
{
    int J;
    int Limit;
    int I;
    int NodeCount;
    TOutlineNode Result;
    if (TargetCount == 0)
        Result = this;
    else
    {
        Result = null;
        int Step;
        int Counted = 0;
        TOutlineNode Node;
        int Count = List.Count;
        // ExpandCount equal to Count means no child adds rows of its own, so row n is child n - 1.
        if (ExpandCount == Count) Result = this[TargetCount - 1];
        else
        {
            I = 0;
            for (; I <= Count - 1; I = J, ++I)
            {
                int Start = I;
                // Finds J, the next expanded child at or after I.
                Limit = Count - 1; J = Start;
                if (Limit >= J)
                {
                    ++Limit;
                    do
                    {
                        if (this[J].Expanded) {break;}
                        ++J;
                    }
                    while (J != Limit);
                }
                
                if (J > I)
                {
                    if (J - I >= TargetCount)
                    {
                        Result = this[I + TargetCount - 1];
                        break;
                    }
                    TargetCount -= J - I;
                }
                Node = this[J];
                NodeCount = Node.ExpandCount + 1; Step = unchecked(NodeCount + J - I); Counted = unchecked(Counted + Step);
                if (NodeCount >= TargetCount)
                {
                    Result = Node.GetVisibleNode(TargetCount - 1);
                    break;
                }
                // When the uncounted rows equal the children left, each remaining child is one row
                // and the target is indexed directly. Example: A collapsed, B expanded with two
                // leaves, C collapsed give ExpandCount 5; TargetCount 5 drops to 4 after A, B
                // covers 3 rows, Counted is 4, and 5 - 4 equals the one child left, so the result
                // is this[4 - 3 + 1], C.
                if (unchecked(ExpandCount - Counted) == Count - (J + 1))
                {
                    Result = this[TargetCount - NodeCount + J];
                    return Result;
                }
                TargetCount -= NodeCount;
            }
            
            if (Result == null) this.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOutlineIndexError"));
        }
    }
    
    return Result;
}

/// <summary>
/// Adds the new node's row plus its shown rows to the counts; while the outline is updating,
/// indexes are not revalidated and the stored FIndex is returned as it stands.
/// </summary>
protected internal int AddNode(TOutlineNode Value)
{
    List.Add(Value);
    Value.FParent = this;
    this.ChangeExpandedCount(Value.ExpandCount + 1);
    if (!this.Outline.updating) Value.SetGoodIndex();
    int Result = Value.FIndex;
    Value.UpdateScrollBar();
    return Result;
}

/// <summary>
/// Value goes before the child whose stored FIndex equals Index; counts and indexes are then
/// handled as in AddNode.
/// </summary>
protected internal int InsertNode(int Index, TOutlineNode Value)
{
    int Start = 0;
    int I; 
    I = Start;
    int Limit = List.Count - 1, NodeIndex;
    if (Limit >= I)
    {
        ++Limit;
        do
        {
            NodeIndex = this[I].FIndex;
            if (NodeIndex == Index)
            {
                List.Insert(I, Value);
                Value.FParent = this;
                break;
            }
            ++I;
        }
        while (I != Limit);
    }
    
    this.ChangeExpandedCount(Value.ExpandCount + 1);
    if (!this.Outline.updating) Value.SetGoodIndex();
    int Result = Value.FIndex;
    Value.UpdateScrollBar();
    return Result;
}

/// <summary>
/// Bisects the children: with preorder numbering a child's subtree spans from its Index to just
/// below the next sibling's. Example: children indexed 1, 4 and 9, target 6: Mid holds 4, below 6,
/// and the next child holds 9, above 6, so the search descends into the child at 4. Throws
/// OutlineError if nothing matches.
/// </summary>
protected internal TOutlineNode GetNodeAtIndex(int TargetIndex)
{
    TNodeLookup Lookup = new TNodeLookup();
    int High; int Low; int Mid;
    TOutlineNode Result;
    Lookup.TargetIndex = TargetIndex;
    if (Lookup.TargetIndex == Index) Result = this;
    else
    {
        Low = 0;
        High = List.Count - 1; Result = null;
        if (High >= Low)
            do
            {
                Mid = (Low + High) / 2;
                Lookup.Node = this[Mid];
                if (Low == High)
                {
                    Result = FindNode(ref Lookup);
                    break;
                }
                if (Lookup.Node.Index > Lookup.TargetIndex) High = Mid - 1;
                else
                    if (Lookup.Node.Index < Lookup.TargetIndex
                        && Mid < High && this[Mid + 1].Index <= Lookup.TargetIndex
                        )
                    Low = Mid + 1;
                else
                {
                    Result = FindNode(ref Lookup);
                    break;
                }
            }
            while (High >= Low);
        
        if (Result == null) throw new OutlineError();
    }
    
    return Result;
}

private static TOutlineNode FindNode([System.Runtime.InteropServices.In] ref TNodeLookup Lookup)
{
    if (Lookup.Node.Index == Lookup.TargetIndex) return Lookup.Node;
    else return Lookup.Node.GetNodeAtIndex(Lookup.TargetIndex);
}

/// <summary>
/// Preorder search through all children, shown or not, returning the Index of the first node whose
/// Data equals Value; 0 means not found, so the loop moves on whenever a child returns 0.
/// </summary>
protected internal int GetDataItem(object Value)
{
    int Limit;
    int Result;
    if (object.Equals(Value, Data))
        Result = Index;
    else
    {
        Result = 0;
        int Start = 0;
        Limit = List.Count - 1; int I = Start;
        if (Limit >= I)
        {
            ++Limit;
            do
            {
                Result = this[I].GetDataItem(Value);
                if (Result != 0)
                {
                    break;
                }
                ++I;
            }
            while (I != Limit);
        }
    }
    
    return Result;
}

protected internal int GetTextItem([System.Runtime.InteropServices.In]string Value)
{
    int Limit;
    int Result;
    if (Elrevia.Delphi.Units.System.CompareStr(Value, Text) == 0)
        Result = Index;
    else
    {
        Result = 0;
        int Start = 0;
        Limit = List.Count - 1; int I = Start;
        if (Limit >= I)
        {
            ++Limit;
            do
            {
                Result = this[I].GetTextItem(Value);
                if (Result != 0)
                {
                    break;
                }
                ++I;
            }
            while (I != Limit);
        }
    }
    
    return Result;
}

protected internal bool HasAsParent(TOutlineNode Value)
{
    if (object.Equals(this, Value)) return true;
    else
        if (Parent != null)
        return Parent.HasAsParent(Value);
    else
        return false;
}

/// <summary>
/// Every visited node adds 1, the target included, and only expanded nodes are descended into;
/// RowCount keeps growing across sibling calls through the ref parameter.
/// </summary>
protected internal bool GetRowOfNode(TOutlineNode TargetNode, ref int RowCount)
{
    RowCount = RowCount + 1;
    int Limit;
    bool Found;
    if (object.Equals(TargetNode, this)) Found = true;
    else
    {
        Found = false;
        if (Expanded)
        {
            int Start = 0;
            Limit = List.Count - 1; int I = Start;
            if (Limit >= I)
            {
                ++Limit;
                do
                {
                    Found = this[I].GetRowOfNode(TargetNode, ref RowCount);
                    if (Found)
                    {
                        break;
                    }
                    ++I;
                }
                while (I != Limit);
            }
        }
    }
    
    return Found;
}

/// <summary>
/// Index is the child's list position. The outline gets the previous sibling, or this node when the
/// first child goes, before the delete; counts then drop by the removed node's row and its shown
/// rows, and a non-parentless node left empty is collapsed.
/// </summary>
protected internal void InternalRemove(TOutlineNode Value,
                                        int Index
                                        )
{
    if (Index != 0)
        this.Outline.SetGoodIndex(this[Index - 1]);
    else this.Outline.SetGoodIndex(this);
    List.Delete(Index);
    this.ChangeExpandedCount(-(Value.ExpandCount + 1));
    if (List.Count == 0 && Parent != null)
        Expanded = false;
    UpdateScrollBar();
}

protected internal void Remove(TOutlineNode Value)
{
    InternalRemove(Value, List.IndexOf(Value));
}

/// <summary>
/// A node at level n writes n - 1 tab bytes (9) before Unit.WriteLine adds its text and returns the
/// length to write; example: level 3 gives two tabs. The parentless node writes no line, children
/// are written whether expanded or not, and Buffer must hold the tabs and the line.
/// </summary>
protected internal void WriteNode(byte[] Buffer, Elrevia.Vcl.Classes.TStream Stream)
{
    int Limit;
    int I;
    if (Parent != null)
    {
        int Length = 0;
        ushort Tabs = unchecked((ushort)Level);
        if (Tabs > 1)
            do
            {
                Buffer[Length] = unchecked((byte)9); Tabs = unchecked(
                                                (ushort)(Tabs - 1));
                ++Length;
            }
            while (Tabs > 1);
        Length = Unit.WriteLine(Buffer, Length, Text);
        Stream.WriteBuffer(Buffer, Length);
    }
    
    int Start = 0;
    Limit = List.Count - 1; I = Start;
    if (Limit >= I)
    {
        ++Limit;
        do
        {
            this[I].WriteNode(Buffer, Stream); ++I;
        }
        while (I != Limit);
    }
}

protected internal TCustomOutline Outline
{
    get { return FOutline; }
}
protected internal Elrevia.Vcl.Classes.TList List
{
    get { return GetList(); }
}
protected internal int ExpandCount
{
    get { return FExpandCount; }
}

[System.Runtime.CompilerServices.IndexerName("Items")]
protected internal TOutlineNode this[int Index]
{
	get { return GetNode(Index); }
}

/// <summary>
/// The node starts with no parent and no child list.
/// </summary>
public TOutlineNode(TCustomOutline AOwner) : base()
{
    TPersistentHelper.Create(this);
    FOutline = AOwner;
}
/// <summary>
/// Runs once, guarded by Disposed_. When this is Outline.gn, suppressDisplayWidth stays true until
/// the finally block. CurIndex is read from Outline.gq before anything is removed; children are
/// destroyed first, then a node with a parent leaves the parent's list, the outline is told the
/// parent's new last child, and DeleteNode gets the saved index.
/// </summary>
public virtual void Dispose()
{
    if (!Disposed_)
    {
        TCustomOutline Owner = this.Outline;
        if (object.Equals(Owner.gn, this)) Owner.suppressDisplayWidth = true;
        TCustomOutline OutlineRef;
        try
        {
            int CurIndex = 0;
            if (Parent != null) CurIndex = this.Outline.gq.Index;
            if (FList != null) DestroyList();
            if (object.Equals(this.Outline.he, this)) this.Outline.ResetSelectedItem();
            if (Parent != null)
            {
                // Read before Remove, since afterwards the list's last entry is another node.
                bool WasLast = object.Equals(Parent.List.Last(), this);
                Parent.Remove(this);
                if (Parent.List.Count == 0) this.Outline.UpdateLastChild(Parent);
                else
                    if (WasLast) this.Outline
                        .UpdateLastChild(Parent.List.Last() as TOutlineNode);
                this.Outline.DeleteNode(this, CurIndex);
            }
        }
        finally
        {
            OutlineRef = this.Outline;
            if (object.Equals(OutlineRef.gn, this)) OutlineRef.suppressDisplayWidth = false;
        }
        
        Disposed_ = true;
    }
}

/// <summary>
/// The step is widened through sbyte to uint unchecked, so a negative step wraps and subtracts:
/// Level 3 with -1 adds 0xFFFFFFFF and gives 2.
/// </summary>
public void ChangeLevelBy(TChangeRange Value)
{
    Level += unchecked((uint)(sbyte)Value);
}

public void Collapse()
{
    Expanded = false;
}

public void Expand()
{
    Expanded = true;
}

/// <summary>
/// Expands this node before its children, since a child can only expand once all its ancestors are
/// expanded; childless nodes are left as they are.
/// </summary>
public void FullExpand()
{
    if (HasItems)
    {
        Expanded = true; int Start = 0;
        int Limit = List.Count - 1, I = Start;
        if (Limit >= I)
        {
            ++Limit;
            do
            {
                this[I].FullExpand(); ++I;
            }
            while (I != Limit);
        }
    }
}

public int GetDisplayWidth()
{
    return this.Outline.GetNodeDisplayWidth(this);
}

public int getFirstChild()
{
    if (List.Count > 0) return ((TOutlineNode)(List[0])).Index;
    else return -1;
}

public int GetLastChild()
{
    if (List.Count > 0) return ((TOutlineNode)(List[List.Count - 1])).Index;
    else return -1;
}

/// <summary>
/// Returns -1 when Value is the last child or matches no child.
/// </summary>
public int GetNextChild(int Value)
{
    int I;
    int Limit;
    int Result = -1;
    int Start = 0;
    Limit = List.Count - 1; I = Start;
    if (Limit >= I)
    {
        ++Limit;
        do
        {
            if (this[I].Index == Value)
            {
                if (I >= List.Count - 1)
                {
                    break;
                }
                Result = ((TOutlineNode)(List[I + 1])).Index;
                break;
            }
            ++I;
        }
        while (I != Limit);
    }
    
    return Result;
}

public int GetPrevChild(int Value)
{
    int I;
    int Result = -1;
    I = List.Count - 1;
    if (I >= 0)
        do
        {
            if (this[I].Index == Value)
            {
                if (I <= 0)
                {
                    break;
                }
                Result = ((TOutlineNode)(List[I - 1])).Index;
                break;
            }
            --I;
        }
        while (I != -1);
    
    return Result;
}

public void MoveTo(int Destination, TAttachMode AttachMode)
{
    this.Outline.Move(Destination, Index, AttachMode);
}

#region Properties

[System.ComponentModel.Browsable(false)]
public TOutlineNode Parent
{
    get { return FParent; }
}
[System.ComponentModel.Browsable(false)]
public bool Expanded
{
    get { return FExpanded; }
    set { this.SetExpanded(value); }
}
[System.ComponentModel.Browsable(false)]
public string Text
{
    get { return FText; }
    [param: System.Runtime.InteropServices.In]
    set { SetText(value); }
}
[System.ComponentModel.Browsable(false)]
public object Data
{
    get { return FData; }
    set { FData = value; }
}
[System.ComponentModel.Browsable(false)]
public int Index
{
    get { return GetIndex(); }
}
[System.ComponentModel.Browsable(false)]
public uint Level
{
    get { return GetLevel(); }
    set { SetLevel(value); }
}
[System.ComponentModel.Browsable(false)]
public bool HasItems
{
    get { return GetHasItems(); }
}
[System.ComponentModel.Browsable(false)]
public bool IsVisible
{
    get { return GetIsVisible(); }
}
[System.ComponentModel.Browsable(false)]
public int TopItem
{
    get { return GetTopItem(); }
}
[System.ComponentModel.Browsable(false)]
public string FullPath
{
    get { return GetFullPath(); }
}

#endregion

#region IPersistent Members

/// <summary>
/// The explicit interface members forward to these virtual methods so overrides in derived classes
/// are used.
/// </summary>
protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
{
    TPersistentHelper.AssignTo(this, Dest);
}

void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest
                                            )
{
    this.AssignTo(Dest);
}

protected internal virtual void DefineProperties(TFiler Filer)
{
    TPersistentHelper.DefineProperties(this, Filer);
}

void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(TFiler Filer)
{
    this.DefineProperties(Filer);
}

protected internal virtual System.MarshalByRefObject GetOwner()
{
    return TPersistentHelper.GetOwner(this);
}

System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
{
    return this.GetOwner();
}

public virtual void Assign(System.MarshalByRefObject Source)
{
    TPersistentHelper.Assign(this, Source);
}

public virtual string GetNamePath()
{
    return TPersistentHelper.GetNamePath(this);
}

public virtual IDesignerNotify GetRootDesigner()
{
    return TPersistentHelper.GetRootDesigner(this);
}
#endregion

#region TObject Members

public void Free()
{
	TObjectHelper.Free(this);
}

[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
public Elrevia.Delphi.ClassReference ClassType()
{
	return TObjectHelper.ClassType(this);
}

public static string ClassName(TOutlineNode.MetaTOutlineNode Self)
{
	return TObjectHelper.ClassName(Self);
}

public static bool ClassNameIs(TOutlineNode.MetaTOutlineNode Self, [System.Runtime.InteropServices.In] string Name)
{
	return TObjectHelper.ClassNameIs(Self, Name);
}

[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
public static Elrevia.Delphi.ClassReference ClassParent(TOutlineNode.MetaTOutlineNode Self)
{
	return TObjectHelper.ClassParent(Self);
}

public static System.Type ClassInfo(TOutlineNode.MetaTOutlineNode Self)
{
	return TObjectHelper.ClassInfo(Self);
}

public static bool InheritsFrom(TOutlineNode.MetaTOutlineNode Self, Elrevia.Delphi.ClassReference AClass)
{
	return TObjectHelper.InheritsFrom(Self, AClass);
}

public static System.Reflection.MemberInfo MethodAddress(TOutlineNode.MetaTOutlineNode Self, [System.Runtime.InteropServices.In] string AName)
{
	return TObjectHelper.MethodAddress(Self, AName);
}

public static string MethodName(TOutlineNode.MetaTOutlineNode Self, System.Reflection.MemberInfo ACode)
{
	return TObjectHelper.MethodName(Self, ACode);
}

public object FieldAddress([System.Runtime.InteropServices.In] string AName)
{
	return TObjectHelper.FieldAddress(this, AName);
}

public void Dispatch(ref object Message)
{
	TObjectHelper.Dispatch(this, ref Message);
}

/// <summary>
/// Forces Unit's class constructor to run before the node type is used.
/// </summary>
static TOutlineNode()
{
	System.Runtime.CompilerServices.RuntimeHelpers
		.RunClassConstructor(typeof(Unit).TypeHandle);
}

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[System.CLSCompliantAttribute(false)]
public class MetaTOutlineNode : Elrevia.Delphi.ClassReference
{
	public static MetaTOutlineNode MetaInstance;
	public MetaTOutlineNode()
	{
		this.FInstanceTypeHandle = typeof(TOutlineNode
			).TypeHandle;
	}
	static MetaTOutlineNode()
	{
		MetaInstance = new TOutlineNode.MetaTOutlineNode();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TOutlineNode).TypeHandle);
	}
	public virtual object Create(TCustomOutline AOwner)
	{
		return new TOutlineNode(AOwner);
	}
}

#endregion
}
}
