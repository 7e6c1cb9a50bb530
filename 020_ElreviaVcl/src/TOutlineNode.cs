/*
 * Represents one node of a TCustomOutline tree. Children live in a TList created on first access,
 * FState holds the expanded flag, and FExpandCount counts the rows shown beneath the node, which
 * ChangeExpandedCount carries up through expanded ancestors. Each node has a preorder number over
 * the whole tree, collapsed branches included; it is cached in FIndex and repaired on read through
 * GetIndex, SetGoodIndex, ReIndex and Resync. Row walks follow only expanded branches, while index
 * searches visit every node.
 */
namespace Elrevia.Vcl {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.Outline")]
  public partial class TOutlineNode : MarshalByRefObject, IDisposable, IPersistent {
    
    /// <summary>
    /// Adds Value on each ancestor in turn, stopping at the first collapsed one, because a
    /// collapsed node shows no rows above it. Nothing changes if this node is itself collapsed.
    /// </summary>
    internal void ChangeExpandedCount(int Value) {
      if (Expanded) {
        FExpandCount += Value;
        if (Parent != null) {
          Parent.ChangeExpandedCount(Value);
        }
      }
    }
    
    /// <summary>
    /// Closes the subtree bottom-up. Each child subtracts its rows while this node is still
    /// expanded, so the change reaches the ancestors. This node then subtracts its direct children
    /// and only afterwards clears FState.
    /// </summary>
    internal void CloseNode() {
      int i;
      {int __stop1 = (List.Count - 1);
       i = 0;
       if (i <= __stop1)
        do {
          this[i].CloseNode();
        } while (i++ < __stop1);}
      if (List.Count > 0) {
        ChangeExpandedCount(-List.Count);
      }
      FState = false;
    }
    
    /// <summary>
    /// Clearing FParent first makes each child's Dispose skip parent removal and DeleteNode while
    /// still clearing its own subtree. The nulled list is rebuilt empty by List on next access.
    /// </summary>
    internal void Clear() {
      int i;
      TOutlineNode LNode;
      {int __stop2 = (FList.Count - 1);
       i = 0;
       if (i <= __stop2)
        do {
          LNode = ((TOutlineNode)(FList[i]));
          LNode.FParent = null;
          LNode.Dispose();
        } while (i++ < __stop2);}
      FList.Free();
      FList = null;
    }
    
    internal void Error(string ErrorString) {
      throw new EOutlineError(ErrorString);
    }
    
    /// <summary>
    /// Returns one row for the node plus, when it is expanded, the rows of each child. A collapsed
    /// node with ten children gives 1.
    /// </summary>
    internal int GetExpandedNodeCount() {
      int i;
      int Result = 1;
      if (Expanded) {
        {int __stop3 = (List.Count - 1);
         i = 0;
         if (i <= __stop3)
          do {
            Result += this[i].GetExpandedNodeCount();
          } while (i++ < __stop3);}
      }
      return Result;
    }
    
    /// <summary>
    /// The root's text is left out. Under root R, child A with child B gives "A" + ItemSeparator +
    /// "B", A alone gives "A", and R gives an empty string.
    /// </summary>
    internal string GetFullPath() {
      string Result;
      if (Parent != null) {
        if (Parent.Parent != null) {
          Result = Parent.GetFullPath()+Outline.ItemSeparator+Text;
        }
        else {
          Result = Text;
        }
      }
      else {
        Result = Elrevia.Vcl.Units.SysUtils.EmptyStr;
      }
      return Result;
    }
    
    /// <summary>
    /// Renumbers through SetGoodIndex first when the outline's BadIndex flags this node, then
    /// returns FIndex.
    /// </summary>
    internal int GetIndex() {
      if (Outline.BadIndex(this)) {
        SetGoodIndex();
      }
      int Result = FIndex;
      return Result;
    }
    
    /// <summary>
    /// Follows last children down to the deepest one, which holds the highest preorder number in
    /// this subtree. A leaf returns its own Index.
    /// </summary>
    internal int GetLastIndex() {
      int Result;
      if (List.Count != 0) {
        Result = (List.Last() as TOutlineNode).GetLastIndex();
      }
      else {
        Result = Index;
      }
      return Result;
    }
    
    /// <summary>
    /// The root is level 0 and its children are level 1.
    /// </summary>
    internal uint GetLevel() {
      TOutlineNode LNode;
      uint Result = 0;
      LNode = Parent;
      if (LNode != null) {
        do {
          Result++;
          LNode = LNode.Parent;
        } while (LNode != null);
      }
      return Result;
    }
    
    internal TList GetList() {
      if (FList == null) {
        FList = new TList();
      }
      TList Result = FList;
      return Result;
    }
    
    /// <summary>
    /// Carries the running maximum through this node and every row shown under it, skipping
    /// children of collapsed nodes. Calling it on the root with 0 gives the widest visible row.
    /// </summary>
    internal uint GetMaxDisplayWidth(uint Value) {
      uint Result;
      int i;
      uint LWidth = (uint)(GetDisplayWidth());
      if (LWidth > Value) {
        Result = LWidth;
      }
      else {
        Result = Value;
      }
      if (Expanded) {
        {int __stop4 = (List.Count - 1);
         i = 0;
         if (i <= __stop4)
          do {
            Result = this[i].GetMaxDisplayWidth(Result);
          } while (i++ < __stop4);}
      }
      return Result;
    }
    
    internal TOutlineNode GetNode(int Index) {
      TOutlineNode Result = ((TOutlineNode)(List[Index]));
      return Result;
    }
    
    /// <summary>
    /// Returns the FIndex of the ancestor (or this node) whose parent is the root. It reads FIndex
    /// directly, so no renumbering happens. The root gives 0.
    /// </summary>
    internal int GetTopItem() {
      TOutlineNode LNode;
      int Result = 0;
      if (Parent != null) {
        LNode = this;
        while (LNode.Parent != null) {
          if (LNode.Parent.Parent == null) {
            Result = LNode.FIndex;
          }
          LNode = LNode.Parent;
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Climbs while the parent is collapsed, ending at the first node whose parent is expanded, or
    /// at the root.
    /// </summary>
    internal TOutlineNode GetVisibleParent() {
      TOutlineNode Result = this;
      while ((Result.Parent != null) && !(Result.Parent.Expanded)) {
        Result = Result.Parent;
      }
      return Result;
    }
    
    internal bool HasChildren() {
      bool Result = List.Count > 0;
      return Result;
    }
    
    /// <summary>
    /// A node is shown only when its parent is expanded, so the root reports false.
    /// </summary>
    internal bool HasVisibleParent() {
      bool Result = (Parent != null) && Parent.Expanded;
      return Result;
    }
    
    /// <summary>
    /// Compares only this node's text, Data and row count; children are not compared.
    /// </summary>
    internal bool IsEqual(TOutlineNode Value) {
      bool Result = !((Elrevia.Delphi.Units.System.CompareStrings(Text, Value.Text) != 0) || !(object.Equals(Data, Value.Data)) || (ExpandCount != Value.ExpandCount));
      return Result;
    }
    
    /// <summary>
    /// Renumbers in preorder from StartNode's position. When this child list ends before EndNode is
    /// reached, the call moves to the parent, passing this node with IncludeStart false so it is
    /// skipped and numbering resumes at its next sibling. A Resync that reports EndNode ends the
    /// walk.
    /// </summary>
    internal void ReIndex(TOutlineNode StartNode, TOutlineNode EndNode, int NewIndex, bool IncludeStart) {
      int i;
      int StartIndex = List.IndexOf(StartNode);
      {int __stop5 = (List.Count - 1);
       i = StartIndex;
       if (i <= __stop5)
        do {
          if (IncludeStart) {
            if (this[i].Resync(ref NewIndex, EndNode)) {
              return;
            }
          }
          else {
            IncludeStart = true;
          }
        } while (i++ < __stop5);}
      if (Parent != null) {
        Parent.ReIndex(this, EndNode, NewIndex, false);
      }
    }

    internal void Repaint() {
      if ((Outline != null) && Outline.ResizeGrid()) {
        ((TWinControl)(Outline)).Invalidate();
      }
    }

    /// <summary>
    /// Numbers children depth-first, including those under collapsed nodes. For example, a node
    /// given 5 with two leaf children numbers them 6 and 7 and leaves NewIndex at 8. The result is
    /// true once EndNode is numbered.
    /// </summary>
    internal bool Resync(ref int NewIndex, TOutlineNode EndNode) {
      FIndex = NewIndex;
      int i;
      bool Result = object.Equals(EndNode, this);
      if (!(Result)) {
        Result = false;
        ++NewIndex;
        {int __stop6 = (List.Count - 1);
         i = 0;
         if (i <= __stop6)
          do {
            Result = this[i].Resync(ref NewIndex, EndNode);
            if (Result) {
              break;
            }
          } while (i++ < __stop6);}
      }
      return Result;
    }
    
    /// <summary>
    /// Setting the current value does nothing. Expanding throws EOutlineError unless every ancestor
    /// is expanded, then adds the direct children as rows. Collapsing closes the subtree before the
    /// outline is told. Both paths end with a scroll bar update and a repaint.
    /// </summary>
    internal void SetExpandedState(bool Value) {
      TOutlineNode LNode;
      if (FState != Value) {
        if (Value) {
          LNode = Parent;
          if (LNode != null) {
            do {
              if (!(LNode.Expanded)) {
                Error(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOutlineExpandError"));
              }
              LNode = LNode.Parent;
            } while (LNode != null);
          }
          Outline.Expand(Index);
          FState = true;
          ChangeExpandedCount(List.Count);
        }
        else {
          CloseNode();
          if (List.Count > 0) {
            ChangeExpandedCount(-List.Count);
          }
          if (Outline.ResizeGrid()) {
            ((TWinControl)(Outline)).Invalidate();
          }
          Outline.Collapse(Index);
          FState = false;
        }
        SetHorzScrollBar();
        Repaint();
      }
    }

    /// <summary>
    /// Renumbers within the parent of the node returned by Outline.SetGoodIndex, from that node up
    /// to this one. If that node has no parent and this is not the root, the number is one past its
    /// number. This node then becomes FGoodNode.
    /// </summary>
    internal void SetGoodIndex() {
      TOutlineNode LNode;
      TOutlineNode LParent;
      LNode = Outline.SetGoodIndex(this);
      LParent = LNode.Parent;
      if (LParent != null) {
        LParent.ReIndex(LNode, this, LNode.FIndex, true);
      }
      else if (!((object)this).Equals(Outline.FRootNode)) {
        FIndex = (LNode.FIndex+1);
      }
      Outline.FGoodNode = this;
    }
    
    /// <summary>
    /// Only a node whose parent is expanded is shown, so only such a node can change the needed
    /// scroll width.
    /// </summary>
    internal void SetHorzScrollBar() {
      if ((Parent != null) && Parent.Expanded) {
        Outline.SetHorzScrollBar();
      }
    }
    
    internal void SetLevel(uint Level) {
      uint LLevel = GetLevel();
      if (Level != LLevel) {
        Outline.SetLevel(this, LLevel, Level);
      }
    }
    
    /// <summary>
    /// With the root expanded, GetRowOfNode counts the root as 1. The first top-level child
    /// therefore yields 2, and Y-2 maps it to grid row 0.
    /// </summary>
    internal void SetText(string Value) {
      FText = Value;
      if (FParent != null) {
        if (Parent.Expanded) {
          int Y = 0;
          Outline.FRootNode.GetRowOfNode(this, ref Y);
          Outline.InvalidateCell(0, Y-2);
        }
        SetHorzScrollBar();
      }
    }
    
    /// <summary>
    /// Returns the node shown TargetCount rows below this one, where 0 is this node. When
    /// ExpandCount equals the child count, no child is open and the answer is a direct child.
    /// Otherwise each pass skips a run of closed children at one row each, then an open child
    /// spanning ExpandCount+1 rows, recursing into it when the target falls inside. A target past
    /// the last row throws.
    /// </summary>
    protected internal TOutlineNode GetVisibleNode(int TargetCount) {
      int i, j, NodeCount, ListCount, Count, TempCount;
      TOutlineNode Node;
      TOutlineNode Result;
      if (TargetCount == 0) {
        Result = this;
      }
      else {
        Result = null;
        ListCount = List.Count;
        Count = 0;
        if (ExpandCount == ListCount) {
          Result = this[TargetCount-1];
        }
        else {
          // Example with children A (closed), B (open, two leaves) and C (closed), so ExpandCount
          // is 5. For target 4, the run [A] leaves 3, and B spans 3 rows, so B.GetVisibleNode(2)
          // gives B's second leaf. For target 5, C is picked below.
          for (i = 0; i <= (ListCount - 1); i = j + 1) {
            j = i;
            while ((j <= (ListCount - 1)) && !(this[j].Expanded)) {
              j++;
            }
            if (j > i) {
              if ((j - i) >= TargetCount) {
                Result = this[i+TargetCount-1];
                break;
              }
              else {
                TargetCount -= (j-i);
              }
            }
            Node = this[j];
            NodeCount = Node.ExpandCount+1;
            TempCount = (NodeCount+j-i);
            Count += TempCount;
            if (NodeCount >= TargetCount) {
              Result = Node.GetVisibleNode(TargetCount-1);
              break;
            }
            else if ((ExpandCount - Count) == (ListCount - (j + 1))) {
              Result = this[TargetCount-NodeCount+j];
              return Result;
            }
            else {
              TargetCount -= NodeCount;
            }
          }
          if (Result == null) {
            Error(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOutlineIndexError"));
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// The new node's own row and its visible descendants are charged upward. During a block insert
    /// no renumbering happens, and the returned FIndex is whatever the node already held.
    /// </summary>
    protected internal int AddNode(TOutlineNode Value) {
      List.Add(Value);
      Value.FParent = this;
      ChangeExpandedCount((Value.ExpandCount+1));
      if (!(Outline.FBlockInsert)) {
        Value.SetGoodIndex();
      }
      int Result = Value.FIndex;
      Value.SetHorzScrollBar();
      return Result;
    }
    
    /// <summary>
    /// Value goes before the child whose cached FIndex equals Index. If no child matches, Value is
    /// not added to the list.
    /// </summary>
    protected internal int InsertNode(int Index, TOutlineNode Value) {
      int i, LIndex;
      {int __stop10 = (List.Count - 1);
       i = 0;
       if (i <= __stop10)
        do {
          LIndex = this[i].FIndex;
          if (LIndex == Index) {
            List.Insert(i, Value);
            Value.FParent = this;
            break;
          }
        } while (i++ < __stop10);}
      ChangeExpandedCount((Value.ExpandCount+1));
      if (!(Outline.FBlockInsert)) {
        Value.SetGoodIndex();
      }
      int Result = Value.FIndex;
      Value.SetHorzScrollBar();
      return Result;
    }
    
    /// <summary>
    /// Binary-searches for the last child whose Index is at most TargetIndex, since under preorder
    /// numbering that child's subtree holds the target. With child indexes 1, 4 and 9 and target 6,
    /// child 4 is below 6 and 9 is above, so the search descends into node 4. Throws OutlineError
    /// if nothing is found.
    /// </summary>
    protected internal TOutlineNode GetNodeAtIndex(int TargetIndex) {
      int Lo, Hi, Mid;
      TOutlineNode Result;
      TargetIndexRecord Search = default(TargetIndexRecord);
      Search.TargetIndex = TargetIndex;
      if (Search.TargetIndex == Index) {
        Result = this;
      }
      else {
        Lo = 0;
        Hi = List.Count-1;
        Result = null;
        if (Lo <= Hi) {
          do {
            Mid = ((Lo + Hi) / 2);
            Search.Node = this[Mid];
            if (Lo == Hi) {
              Result = GetNodeHelper(ref Search);
              break;
            }
            else if (Search.Node.Index > Search.TargetIndex) {
              Hi = (Mid-1);
            }
            else if ((Search.Node.Index < Search.TargetIndex) && (Mid < Hi) && (this[Mid+1].Index <= Search.TargetIndex)) {
              Lo = (Mid+1);
            }
            else {
              Result = GetNodeHelper(ref Search);
              break;
            }
          } while (Lo <= Hi);
        }
        if (Result == null) {
          throw new OutlineError();
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Searches in preorder and returns the match's Index. The result 0 means no match, so the loop
    /// goes on while children return 0.
    /// </summary>
    protected internal int GetDataItem(object Value) {
      int i, Result;
      if (object.Equals(Value, Data)) {
        Result = Index;
      }
      else {
        Result = 0;
        {int __stop11 = (List.Count - 1);
         i = 0;
         if (i <= __stop11)
          do {
            Result = this[i].GetDataItem(Value);
            if (Result != 0) {
              break;
            }
          } while (i++ < __stop11);}
      }
      return Result;
    }
    
    /// <summary>
    /// Same preorder search as GetDataItem, with text compared through CompareStrings.
    /// </summary>
    protected internal int GetTextItem(string Value) {
      int i, Result;
      if (Elrevia.Delphi.Units.System.CompareStrings(Value, Text) == 0) {
        Result = Index;
      }
      else {
        Result = 0;
        {int __stop12 = (List.Count - 1);
         i = 0;
         if (i <= __stop12)
          do {
            Result = this[i].GetTextItem(Value);
            if (Result != 0) {
              break;
            }
          } while (i++ < __stop12);}
      }
      return Result;
    }
    
    protected internal bool HasAsParent(TOutlineNode Value) {
      bool Result;
      if (((object)this).Equals(Value)) {
        Result = true;
      }
      else if (Parent != null) {
        Result = Parent.HasAsParent(Value);
      }
      else {
        Result = false;
      }
      return Result;
    }
    
    /// <summary>
    /// Counts every shown node up to and including TargetNode, descending only into expanded nodes.
    /// RowCount ends at the target's 1-based row from this node.
    /// </summary>
    protected internal bool GetRowOfNode(TOutlineNode TargetNode, ref int RowCount) {
      int i;
      bool Result;
      ++RowCount;
      if (this.Equals(TargetNode)) {
        Result = true;
      }
      else {
        Result = false;
        if (Expanded) {
          {int __stop13 = (List.Count - 1);
           i = 0;
           if (i <= __stop13)
            do {
              Result = this[i].GetRowOfNode(TargetNode, ref RowCount);
              if (Result) {
                break;
              }
            } while (i++ < __stop13);}
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Index must be Value's position in this list. The previous sibling, or this node for the
    /// first child, is the last node whose number the removal leaves intact. A non-root node left
    /// with no children is collapsed.
    /// </summary>
    protected internal void InternalRemove(TOutlineNode Value, int Index) {
      if (Index != 0) {
        Outline.SetGoodIndex(this[Index - 1]);
      }
      else {
        Outline.SetGoodIndex(this);
      }
      List.Delete(Index);
      ChangeExpandedCount(-(Value.ExpandCount+1));
      if ((List.Count == 0) && (Parent != null)) {
        Expanded = false;
      }
      SetHorzScrollBar();
    }
    
    protected internal void Remove(TOutlineNode Value) {
      InternalRemove(Value, List.IndexOf(Value));
    }
    
    /// <summary>
    /// Writes the subtree in preorder, skipping the root. A node at level 3 gets two tab bytes (9)
    /// before its text, and PutString's return value is the byte count written. Buffer is reused
    /// for every line.
    /// </summary>
    protected internal void WriteNode(byte[] Buffer, TStream Stream) {
      int i, Size;
      if (Parent != null) {
        i = 0;
        Size = (ushort)(Level);
        if (Size > 1) {
          do {
            Buffer[i] = (byte)(9);
            Size--;
            i++;
          } while (Size > 1);
        }
        i = Elrevia.Vcl.Units.Outline.PutString(Buffer, i, Text);
        Stream.WriteBuffer(Buffer, i);
      }
      {int __stop14 = (List.Count - 1);
       i = 0;
       if (i <= __stop14)
        do {
          this[i].WriteNode(Buffer, Stream);
        } while (i++ < __stop14);}
    }
    
    protected internal TCustomOutline Outline {
      get {
        TCustomOutline Result = FOutline;
        return Result;
      }
    }
    
    protected internal TList List {
      get {
        TList Result = GetList();
        return Result;
      }
    }
    
    /// <summary>
    /// Rows shown beneath this node, kept current by ChangeExpandedCount.
    /// </summary>
    protected internal int ExpandCount {
      get {
        int Result = FExpandCount;
        return Result;
      }
    }
    
    [System.Runtime.CompilerServices.IndexerName("Items")]
    protected internal TOutlineNode this[int Index] {
      get {
        TOutlineNode Result = GetNode(Index);
        return Result;
      }
    }
    
    /// <summary>
    /// Only the owner is recorded; AddNode or InsertNode sets the parent.
    /// </summary>
    public TOutlineNode(TCustomOutline AOwner) {
      TPersistentHelper.Create(this);
      FOutline = AOwner;
    }

    /// <summary>
    /// FIgnoreScrollResize stays true while the root tears down and is reset in finally. The
    /// current item's Index is read before the subtree is cleared. After leaving its parent, the
    /// outline row moves to the parent if the parent is now empty, or to the new last child if this
    /// node was last.
    /// </summary>
    public virtual void Dispose() {
      TCustomOutline LOutline;
      if (!(Disposed_)) {
        LOutline = Outline;
        if (object.Equals(LOutline.FRootNode, this)) {
          LOutline.FIgnoreScrollResize = true;
        }
        try {
          int LIndex = 0;
          if (Parent != null) {
            LIndex = Outline.FCurItem.Index;
          }
          if (FList != null) {
            Clear();
          }
          if (object.Equals(Outline.FSelectedItem, this)) {
            Outline.ResetSelectedItem();
          }
          if (Parent != null) {
            bool Last_ = object.Equals(Parent.List.Last(), this);
            Parent.Remove(this);
            if (Parent.List.Count == 0) {
              Outline.SetRowFromNode(Parent);
            }
            else if (Last_) {
              Outline.SetRowFromNode(Parent.List.Last() as TOutlineNode);
            }
            Outline.DeleteNode(this, LIndex);
          }
        }
        finally {
          LOutline = Outline;
          if (object.Equals(LOutline.FRootNode, this)) {
            LOutline.FIgnoreScrollResize = false;
          }
        }
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Widened through sbyte to uint, so in an unchecked context -1 becomes uint.MaxValue and Level
    /// 3 wraps to 2.
    /// </summary>
    public void ChangeLevelBy(TChangeRange Value) {
      Level += (uint)(sbyte)Value;
    }

    public void Collapse() {
      Expanded = false;
    }

    public void Expand() {
      Expanded = true;
    }

    /// <summary>
    /// Parents open before their children, as SetExpandedState requires; leaves stay as they are.
    /// </summary>
    public void FullExpand() {
      int i;
      if (HasItems) {
        Expanded = true;
        {int __stop16 = (List.Count - 1);
         i = 0;
         if (i <= __stop16)
          do {
            this[i].FullExpand();
          } while (i++ < __stop16);}
      }
    }

    public int GetDisplayWidth() {
      int Result = Outline.GetNodeDisplayWidth(this);
      return Result;
    }

    /// <summary>
    /// Child lookups answer with preorder numbers, and -1 means none.
    /// </summary>
    public int getFirstChild() {
      int Result;
      if (List.Count > 0) {
        Result = this[0].Index;
      }
      else {
        Result = -1;
      }
      return Result;
    }

    public int GetLastChild() {
      int Result;
      if (List.Count > 0) {
        Result = this[List.Count-1].Index;
      }
      else {
        Result = -1;
      }
      return Result;
    }

    /// <summary>
    /// Also -1 when Value is the last child or matches no child.
    /// </summary>
    public int GetNextChild(int Value) {
      int i, Result;
      Result = -1;
      {int __stop17 = (List.Count - 1);
       i = 0;
       if (i <= __stop17)
        do {
          if (this[i].Index == Value) {
            if (i < (List.Count - 1)) {
              Result = this[i+1].Index;
            }
            break;
          }
        } while (i++ < __stop17);}
      return Result;
    }

    public int GetPrevChild(int Value) {
      int i, Result;
      Result = -1;
      {i = (List.Count - 1);
       if (i >= 0)
        do {
          if (this[i].Index == Value) {
            if (i > 0) {
              Result = this[i-1].Index;
            }
            break;
          }
        } while (i-- > 0);}
      return Result;
    }

    /// <summary>
    /// Moves this node, using its current Index as the source.
    /// </summary>
    public void MoveTo(int Destination, TAttachMode AttachMode) {
      Outline.Move(Destination, Index, AttachMode);
    }

    [Browsable(false)]
    public TOutlineNode Parent {
      get {
        TOutlineNode Result = FParent;
        return Result;
      }
    }

    [Browsable(false)]
    public bool Expanded {
      get {
        bool Result = FState;
        return Result;
      }
      set {
        SetExpandedState(value);
      }
    }

    [Browsable(false)]
    public string Text {
      get {
        string Result = FText;
        return Result;
      }
      set {
        SetText(value);
      }
    }

    [Browsable(false)]
    public object Data {
      get {
        object Result = FData;
        return Result;
      }
      set {
        FData = value;
      }
    }

    [Browsable(false)]
    public int Index {
      get {
        int Result = GetIndex();
        return Result;
      }
    }

    [Browsable(false)]
    public uint Level {
      get {
        uint Result = GetLevel();
        return Result;
      }
      set {
        SetLevel(value);
      }
    }

    [Browsable(false)]
    public bool HasItems {
      get {
        bool Result = HasChildren();
        return Result;
      }
    }

    [Browsable(false)]
    public bool IsVisible {
      get {
        bool Result = HasVisibleParent();
        return Result;
      }
    }

    [Browsable(false)]
    public int TopItem {
      get {
        int Result = GetTopItem();
        return Result;
      }
    }

    [Browsable(false)]
    public string FullPath {
      get {
        string Result = GetFullPath();
        return Result;
      }
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      TPersistentHelper.AssignTo(this, Dest);
    }

    /// <summary>
    /// The explicit IPersistent members forward to the protected virtuals, so subclass overrides
    /// apply through the interface as well.
    /// </summary>
    void IPersistent.AssignTo(MarshalByRefObject Dest) {
      this.AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(TFiler Filer) {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void IPersistent.DefineProperties(TFiler Filer) {
      this.DefineProperties(Filer);
    }

    protected internal virtual MarshalByRefObject GetOwner() {
      return TPersistentHelper.GetOwner(this);
    }

    MarshalByRefObject IPersistent.GetOwner() {
      return this.GetOwner();
    }

    public virtual void Assign(MarshalByRefObject Source) {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual string GetNamePath() {
      string Result = TPersistentHelper.GetNamePath(this);
      return Result;
    }

    public virtual IDesignerNotify GetRootDesigner() {
      IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
      return Result;
    }

    public void Free() {
      TObjectHelper.Free(this);
    }

    public ClassReference ClassType() {
      ClassReference Result = TObjectHelper.ClassType(this);
      return Result;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public partial class OutlineNodeMetaclass : ClassReference {
      
      public OutlineNodeMetaclass() {
        FInstanceTypeHandle = typeof(TOutlineNode).TypeHandle;
      }

      /// <summary>
      /// Running TOutlineNode's static constructor also initializes the Outline unit type.
      /// </summary>
      static OutlineNodeMetaclass() {
        OutlineNodeMetaclassInstance = new OutlineNodeMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOutlineNode).TypeHandle);
      }

      public virtual object CreateInstance(TCustomOutline AOwner) {
        object Result = new TOutlineNode(AOwner);
        return Result;
      }
    }

    /// <summary>
    /// These static members take the metaclass as Self and forward to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(OutlineNodeMetaclass Self) {
      string Result = TObjectHelper.ClassName(Self);
      return Result;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(OutlineNodeMetaclass Self, string Name) {
      bool Result = TObjectHelper.ClassNameIs(Self, Name);
      return Result;
    }

    [TMethod(4u)]
    public static ClassReference ClassParent(OutlineNodeMetaclass Self) {
      ClassReference Result = TObjectHelper.ClassParent(Self);
      return Result;
    }

    [TMethod(4u)]
    public static Type ClassInfo(OutlineNodeMetaclass Self) {
      Type Result = TObjectHelper.ClassInfo(Self);
      return Result;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(OutlineNodeMetaclass Self, ClassReference AClass) {
      bool Result = TObjectHelper.InheritsFrom(Self, AClass);
      return Result;
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(OutlineNodeMetaclass Self, string AName) {
      System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
      return Result;
    }

    [TMethod(4u)]
    public static string MethodName(OutlineNodeMetaclass Self, System.Reflection.MemberInfo ACode) {
      string Result = TObjectHelper.MethodName(Self, ACode);
      return Result;
    }

    public object FieldAddress(string AName) {
      object Result = TObjectHelper.FieldAddress(this, AName);
      return Result;
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TOutlineNode() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Outline).TypeHandle);
    }

    /// <summary>
    /// Returns the candidate when its Index is the target; otherwise the search continues inside
    /// its subtree.
    /// </summary>
    private static TOutlineNode GetNodeHelper(ref TargetIndexRecord Search) {
      TOutlineNode Result;
      if (Search.Node.Index == Search.TargetIndex) {
        Result = Search.Node;
      }
      else {
        Result = Search.Node.GetNodeAtIndex(Search.TargetIndex);
      }
      return Result;
    }
  }
}
