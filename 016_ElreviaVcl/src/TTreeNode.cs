/*
 * Implements a tree-view node whose state lives partly in managed fields and partly in a native
 * tree control. Most setters store a managed field, then write the change to the native item named
 * by ItemId through TreeView_SetItem. Flags such as Selected, Focused, Cut and Expanded are read
 * live from the control through GetState. Navigation follows parent and sibling links instead of a
 * stored list, so Count, Index, Level and AbsoluteIndex are recomputed by linear walks on each
 * read. Dispose sets Deleting first, and most native calls here check it. ReadNodeData and
 * WriteNodeData stream one node record, then recurse into each child in order.
 */
namespace Elrevia.Vcl {
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
  public partial class TTreeNode : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.__neb70b04d85fa9a24b0641a1a {
    /// <summary>
    /// Counts children one at a time but returns false as soon as the count passes CompareMe, so a
    /// test for exactly one child stops within two steps. Example: with five children and CompareMe
    /// = 1, it returns after the second child. The result is true only when the full count equals
    /// CompareMe; a childless node matches 0.
    /// </summary>
    internal bool CompareCount(int CompareMe) {
      TTreeNode Node;
      int Count = 0;
      bool Result = false;
      Node = getFirstChild();
      if (Node != null) {
        do {
          Count = Count + 1;
          Node = Node.GetNextChild(Node);
          if (Count > CompareMe) {
            return Result;
          }
        } while (!(Node == null));
      }
      if (Count == CompareMe) {
        Result = true;
      }
      return Result;
    }
    
    /// <summary>
    /// A node being deleted, or one whose native child flag is off, always answers false here, and
    /// ExpandItem then skips the native call. Otherwise the owning view's CanExpand or CanCollapse
    /// decides.
    /// </summary>
    internal bool DoCanExpand(bool Expand) {
      bool Result = false;
      if (!Deleting && HasChildren) {
        if (Expand) {
          Result = TreeView.CanExpand(this);
        }
        else {
          Result = TreeView.CanCollapse(this);
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Runs the view's own expand or collapse handling for this node. ExpandItem calls it only
    /// after DoCanExpand has approved, and before the native request is sent.
    /// </summary>
    internal void DoExpand(bool Expand) {
      if (!Deleting && HasChildren) {
        if (Expand) {
          TreeView.Expand(this);
        }
        else {
          TreeView.Collapse(this);
        }
      }
    }
    
    /// <summary>
    /// In recursive mode the method applies the non-recursive case to this node and then to each
    /// node reached by GetNext. It stops when GetNext returns null or returns a node that no longer
    /// has this node as an ancestor, which marks the end of the subtree.
    /// </summary>
    internal void ExpandItem(bool Expand, bool Recurse) {
      if (!Deleting) {
        if (Recurse) {
          TTreeNode Temp = this;
          do {
            Temp.ExpandItem(Expand, false);
            Temp = Temp.GetNext();
          } while (!(Temp == null || !Temp.HasAsParent(this)));
        }
        else {
          {
            // FManualNotify stays set while the view handlers and the native expand request run.
            // The finally block clears it even when a handler throws.
            TreeView.FManualNotify = true;
            try {
              // Mode stays 0 when DoCanExpand refuses, and then no native expand request is sent.
              // Otherwise it holds the code for expanding or for collapsing.
              int Mode = 0;
              if (Expand) {
                if (DoCanExpand(true)) {
                  Mode = 2;
                  DoExpand(true);
                }
              }
              else {
                if (DoCanExpand(false)) {
                  Mode = 1;
                  DoExpand(false);
                }
              }
              if (Mode != 0) {
                Elrevia.Vcl.Units.CommCtrl.TreeView_Expand(this.Handle, ItemId, Mode);
              }
            }
            finally {
              TreeView.FManualNotify = false;
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Gives this node's position in the order that GetPrev walks backward through. If the owner's
    /// node cache holds this node, its index is used at once. The first root node is 0 without a
    /// walk. Otherwise the count starts at -1 and the method steps back with GetPrev until null, so
    /// a node with three predecessors gets 3.
    /// </summary>
    internal int GetAbsoluteIndex() {
      int Result;
      TTreeNode Node;
      TNodeCache Cache;
      Cache = Owner.FNodeCache;
      if (System.Object.Equals(Cache.CacheNode, this)) {
        Result = Owner.FNodeCache.CacheIndex;
      }
      else if (IsFirstNode()) {
        Result = 0;
      }
      else {
        Result = -1;
        Node = this;
        if (Node != null) {
          do {
            Result = Result + 1;
            Node = Node.GetPrev();
          } while (!(Node == null));
        }
      }
      return Result;
    }
    
    internal bool GetExpanded() {
      bool Result = GetState(TNodeState.nsExpanded);
      return Result;
    }
    
    /// <summary>
    /// Depth is counted by following parent links: a root node is 0, its child 1, and a grandchild
    /// 2.
    /// </summary>
    internal int GetLevel() {
      int Result;
      TTreeNode Node;
      Result = 0;
      Node = Parent;
      if (Node != null) {
        do {
          Result = Result + 1;
          Node = Node.Parent;
        } while (!(Node == null));
      }
      return Result;
    }
    
    /// <summary>
    /// Reads the child flag from the native item instead of counting child nodes. So HasChildren
    /// can be true for a node with no child nodes, which WriteNodeData stores as -1. It reads false
    /// while deleting or when the native query fails.
    /// </summary>
    internal bool GetChildren() {
      bool Result = false;
      tagTVITEM TempItem = new tagTVITEM();
      if (!Deleting) {
        TempItem.mask = 64;
        TempItem.hItem = ItemId;
        if (Elrevia.Vcl.Units.CommCtrl.TreeView_GetItem(Handle, ref TempItem) != 0) {
          Result = TempItem.cChildren > 0;
        }
      }
      return Result;
    }
    
    internal bool GetCut() {
      bool Result = GetState(TNodeState.nsCut);
      return Result;
    }
    
    internal bool GetDropTarget() {
      bool Result = GetState(TNodeState.nsDropHilited);
      return Result;
    }
    
    internal bool GetFocused() {
      bool Result = GetState(TNodeState.nsFocused);
      return Result;
    }
    
    /// <summary>
    /// Steps back through previous siblings. The count starts at -1 because the loop also counts
    /// this node, so the first child gets 0 and the third gets 2.
    /// </summary>
    internal int GetIndex() {
      int Result;
      TTreeNode Node;
      Result = -1;
      Node = this;
      if (Node != null) {
        do {
          Result = Result + 1;
          Node = Node.getPrevSibling();
        } while (!(Node == null));
      }
      return Result;
    }
    
    /// <summary>
    /// Moves Index steps along the sibling chain from the first child. If the chain runs out first,
    /// Result is null and TreeViewError is called with the list index message. A zero or negative
    /// Index stops the loop at once and returns the first child.
    /// </summary>
    internal TTreeNode GetItem(int Index) {
      TTreeNode Result;
      Result = getFirstChild();
      while (!(Result == null || Index <= 0)) {
        Result = GetNextChild(Result);
        Index = Index - 1;
      }
      if (Result == null) {
        string Msg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), new object[] {
              Index
            });
        Elrevia.Vcl.Units.ComCtrls.TreeViewError(Msg);
      }
      return Result;
    }
    
    internal bool GetSelected() {
      bool Result = GetState(TNodeState.nsSelected);
      return Result;
    }
    
    /// <summary>
    /// Walks the whole sibling chain on every call. InternalMove and WriteNodeData read Count once
    /// into a local before they loop.
    /// </summary>
    internal int GetCount() {
      int Result;
      TTreeNode Node;
      Result = 0;
      Node = getFirstChild();
      if (Node != null) {
        do {
          Result = Result + 1;
          Node = Node.GetNextChild(Node);
        } while (!(Node == null));
      }
      return Result;
    }
    
    /// <summary>
    /// The view is reached through the node collection's Owner. Handle, and through it every native
    /// call in this class, goes through this chain.
    /// </summary>
    internal TCustomTreeView GetTreeView() {
      TCustomTreeView Result = Owner.Owner;
      return Result;
    }
    
    /// <summary>
    /// Moves this node and its subtree under the native parent HItem. It creates a new native item,
    /// moves each child under it, then deletes the old item. PrevItem is used only for taInsert,
    /// where the new item goes after Node; for the other modes it is zero.
    /// </summary>
    internal void InternalMove(TTreeNode ParentNode, TTreeNode Node, [Elrevia.Vcl.THandle] System.IntPtr HItem, TAddMode AddMode) {
      int I;
      TTreeNodes LOwner;
      System.IntPtr PrevItem;
      bool WasInList;
      bool WasSelected;
      Owner.ClearCache();
      if (AddMode == TAddMode.taInsert && Node != null) {
        PrevItem = Node.ItemId;
      }
      else {
        PrevItem = System.IntPtr.Zero;
      }
      // HasChildren and Selected come from the old native item, which is deleted below, so they
      // are saved now and written back to the new item at the end.
      WasInList = HasChildren;
      WasSelected = Selected;
      // When this node is its parent's only child, the parent's expand state and child flag are
      // cleared, because the parent will have no children after the move.
      if (Parent != null && Parent.CompareCount(1)) {
        Parent.Expanded = false;
        Parent.HasChildren = false;
      }
      {
        // The old native item's lParam is cleared before that item is deleted further down.
        tagTVITEM ClearItem = new tagTVITEM();
        ClearItem.mask = 4;
        ClearItem.hItem = ItemId;
        ClearItem.lParam = System.IntPtr.Zero;
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, ClearItem);
      }
      LOwner = Owner;
      // A new native item is created for this node and filed in the owner's hash table under the
      // new handle. A zero handle raises EOutOfResources with the insert error message.
      HItem = LOwner.AddItem(HItem, PrevItem, LOwner.CreateItem(this), AddMode);
      Owner.FNodeHashTable.Add(HItem, this);
      if (HItem == System.IntPtr.Zero) {
        throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sInsertError"));
      }
      // Children are moved from last to first, each with taAddFirst, so each one goes to the front
      // and the original order is rebuilt. Children A, B, C are added as C, then B before C, then
      // A before B.
      I = Count - 1;
      if (I >= 0) {
        do {
          this[I].InternalMove(this, null, HItem, TAddMode.taAddFirst);
          I = I - 1;
        } while (!(I == -1));
      }
      // The old native item is deleted only after all children sit under the new one. FItemId then
      // switches to the new handle, so later native calls reach the new item.
      Elrevia.Vcl.Units.CommCtrl.TreeView_DeleteItem(this.Handle, ItemId);
      FItemId = HItem;
      // Assign is called with this node as its own source, now that FItemId names the new item.
      Assign(this);
      HasChildren = WasInList;
      Selected = WasSelected;
    }
    
    /// <summary>
    /// Two nodes match when their Text is equal by CompareStr and their Data is equal by
    /// Object.Equals. Images, states and children are not compared.
    /// </summary>
    internal bool IsEqual(TTreeNode Node) {
      bool Result;
      if (Elrevia.Delphi.Units.System.CompareStr(Text, Node.Text) != 0 || !System.Object.Equals(Data, Node.Data)) {
        Result = false;
      }
      else {
        Result = true;
      }
      return Result;
    }
    
    /// <summary>
    /// A node counts as visible when the control can report a rectangle for its item. The rectangle
    /// itself is discarded; a deleting node or a failed call means not visible.
    /// </summary>
    internal bool IsNodeVisible() {
      bool Result;
      TRect NodeRect = default;
      bool Visible;
      if (Deleting || Elrevia.Vcl.Units.CommCtrl.TreeView_GetItemRect(this.Handle, ItemId, ref NodeRect, -1) == 0) {
        Visible = false;
      }
      else {
        Visible = true;
      }
      Result = Visible;
      return Result;
    }
    
    /// <summary>
    /// Stores the value only when it differs by Object.Equals. The node's siblings are then
    /// re-sorted, without recursion, only if the view sorts by data (stData or stBoth), has an
    /// OnCompare handler and this node is in the tree. A root node is sorted through the view
    /// rather than a parent.
    /// </summary>
    internal void SetData(object Value) {
      if (!Deleting && !System.Object.Equals(Value, Data)) {
        FData = Value;
        TSortType LType = TreeView.SortType;
        if (LType == Elrevia.Vcl.TSortType.stData || LType == Elrevia.Vcl.TSortType.stBoth) {
          if (TreeView.OnCompare != null && !Deleting && FInTree) {
            if (Parent != null) {
              Parent.AlphaSort(false);
            }
            else {
              TreeView.AlphaSort(false);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Writes only the native child flag, as 1 or 0. It neither creates nor removes child nodes.
    /// </summary>
    internal void SetChildren(bool Value) {
      tagTVITEM SetItem = new tagTVITEM();
      if (!Deleting) {
        SetItem.mask = 64;
        SetItem.hItem = ItemId;
        SetItem.cChildren = (sbyte)(Value ? 1 : 0);
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, SetItem);
      }
    }
    
    /// <summary>
    /// Calls SetState only when the value changes; SetFocused follows the same pattern.
    /// </summary>
    internal void SetCut(bool Value) {
      if (Value != Cut) {
        SetState(TNodeState.nsCut, Value);
      }
    }
    
    /// <summary>
    /// Setting an index copies Value's properties into the existing child through Assign. The child
    /// node object itself is not replaced.
    /// </summary>
    internal void SetItem(int Index, TTreeNode Value) {
      this[Index].Assign(Value);
    }
    
    /// <summary>
    /// Goes through Expand or Collapse without recursion, so the view's CanExpand and CanCollapse
    /// checks apply and can leave Expanded unchanged.
    /// </summary>
    internal void SetExpanded(bool Value) {
      if (Value != Expanded) {
        if (Value) {
          Expand(false);
        }
        else {
          Collapse(false);
        }
      }
    }
    
    internal void SetFocused(bool Value) {
      if (Value != Focused) {
        SetState(TNodeState.nsFocused, Value);
      }
    }
    
    /// <summary>
    /// When the value changes, the managed index is always stored. But if the view has an
    /// OnGetImageIndex handler, the native item gets -1 instead of the index. SetSelectedIndex does
    /// the same with OnGetSelectedIndex.
    /// </summary>
    internal void SetImageIndex([Elrevia.Vcl.TImageIndex] int Value) {
      tagTVITEM Item = new tagTVITEM();
      if (!Deleting && Value != ImageIndex) {
        FImageIndex = Value;
        Item.mask = 18;
        Item.hItem = ItemId;
        if (Owner.Owner.OnGetImageIndex != null) {
          Item.iImage = -1;
        }
        else {
          Item.iImage = FImageIndex;
        }
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, Item);
      }
    }
    
    /// <summary>
    /// Uses the extended item record, which carries iExpandedImage. Unlike SetImageIndex, it always
    /// writes the real index.
    /// </summary>
    internal void SetExpandedImageIndex([Elrevia.Vcl.TImageIndex] int Value) {
      tagTVITEMEX ExpandedItem = new tagTVITEMEX();
      if (!Deleting && Value != ExpandedImageIndex) {
        FExpandedImageIndex = Value;
        ExpandedItem.mask = 528;
        ExpandedItem.hItem = ItemId;
        ExpandedItem.iExpandedImage = FExpandedImageIndex;
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, ExpandedItem);
      }
    }
    
    /// <summary>
    /// FOverlayIndex + 1 goes to IndexToOverlayMask, so the default -1 maps to 0 and index 0 maps
    /// to 1. Only the state bits chosen by stateMask are written, so other state flags on the item
    /// keep their values.
    /// </summary>
    internal void SetOverlayIndex(int Value) {
      tagTVITEM Item = new tagTVITEM();
      if (!Deleting && Value != OverlayIndex) {
        FOverlayIndex = Value;
        Item.mask = 24;
        Item.stateMask = 3840;
        Item.hItem = ItemId;
        Item.state = (uint)(Elrevia.Vcl.Units.CommCtrl.IndexToOverlayMask(FOverlayIndex + 1));
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, Item);
      }
    }
    
    internal void SetSelectedIndex(int Value) {
      tagTVITEM Item = new tagTVITEM();
      if (!Deleting && Value != SelectedIndex) {
        FSelectedIndex = Value;
        Item.mask = 48;
        Item.hItem = ItemId;
        if (Owner.Owner.OnGetSelectedIndex != null) {
          Item.iSelectedImage = -1;
        }
        else {
          Item.iSelectedImage = FSelectedIndex;
        }
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, Item);
      }
    }
    
    /// <summary>
    /// A non-negative Value is decremented here and then incremented at the call, so
    /// IndexToStateImageMask gets it unchanged (3 becomes 2, then 3 again). A negative Value
    /// arrives as Value + 1, so the default -1 becomes 0. FStateIndex keeps the value as given.
    /// </summary>
    internal void SetStateIndex(int Value) {
      tagTVITEM Item = new tagTVITEM();
      if (!Deleting && Value != StateIndex) {
        FStateIndex = Value;
        if (Value >= 0) {
          Value = Value - 1;
        }
        Item.mask = 24;
        Item.stateMask = 61440;
        Item.hItem = ItemId;
        Item.state = (uint)(Elrevia.Vcl.Units.CommCtrl.IndexToStateImageMask(Value + 1));
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, Item);
      }
    }
    
    /// <summary>
    /// FText holds the string that Text returns. The native item gets pszText set to the pointer
    /// value -1 rather than to a buffer holding S.
    /// </summary>
    internal void SetText([System.Runtime.InteropServices.In] string S) {
      tagTVITEM Item = new tagTVITEM();
      if (!Deleting && Elrevia.Delphi.Units.System.CompareStr(S, Text) != 0) {
        FText = S;
        Item.mask = 1;
        Item.hItem = ItemId;
        Item.pszText = new System.IntPtr(-1);
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, Item);
        // When SortType is in the range stText to stBoth and the node is in the tree, siblings are
        // re-sorted as in SetData. No OnCompare handler is needed here.
        TSortType LType = TreeView.SortType;
        if (TSortType.stText <= LType && LType <= TSortType.stBoth) {
          if (FInTree) {
            if (Parent != null) {
              Parent.AlphaSort(false);
            }
            else {
              TreeView.AlphaSort(false);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// The flag goes into uStateEx of the extended item record. FEnabled is stored first, so the
    /// Enabled test reads the new value.
    /// </summary>
    internal void SetEnabled(bool Value) {
      tagTVITEMEX STVIEXItem = new tagTVITEMEX();
      if (!Deleting && Value != FEnabled) {
        FEnabled = Value;
        STVIEXItem.mask = 256;
        STVIEXItem.hItem = ItemId;
        if (!Enabled) {
          STVIEXItem.uStateEx = 2;
        }
        else {
          STVIEXItem.uStateEx = 0;
        }
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, STVIEXItem);
      }
    }
    
    /// <summary>
    /// Reads one node in the 32-bit layout, then its children: a 4-byte Size, then Size bytes
    /// holding a TNodeInfo32 and the text. The text is the last TextLen bytes, turned into a string
    /// one byte per character through StringOf. The Info parameter only serves as a working
    /// variable; any value the caller passes is overwritten.
    /// </summary>
    internal void ReadData(TStream Stream, TNodeInfo32 Info) {
      TTreeNode Node;
      int I;
      int Count;
      int Index;
      byte[] Buffer = default;
      int Size = 0;
      Owner.ClearCache();
      Stream.ReadBuffer(ref Size, 4);
      byte[] OldBuffer = Buffer;
      int NewSize = Size;
      if (NewSize < 0) {
        NewSize = 0;
      }
      Buffer = new byte[NewSize];
      if (OldBuffer != null && Size > 0) {
        Array.Copy(OldBuffer, Buffer, Math.Min(OldBuffer.Length, Size));
      }
      Stream.ReadBuffer(Buffer, Size);
      Info = (TNodeInfo32)Elrevia.Vcl.Units.WinUtils.BytesToStructure(Buffer, typeof(TNodeInfo32));
      byte[] TextBuffer = null;
      int TextSize = Info.TextLen;
      if (TextSize < 0) {
        TextSize = 0;
      }
      TextBuffer = new byte[TextSize];
      Array.Copy(Buffer, Size - Info.TextLen, TextBuffer, 0, TextBuffer.Length);
      Text = Elrevia.Delphi.Units.System.StringOf(TextBuffer);
      ImageIndex = Info.ImageIndex;
      SelectedIndex = Info.SelectedIndex;
      StateIndex = Info.StateIndex;
      OverlayIndex = Info.OverlayIndex;
      // A stored Data of zero is skipped, so Data keeps its current value.
      if (Info.Data != 0) {
        Data = Info.Data;
      }
      Count = Info.Count;
      // HasChildren follows the stored count. Each child is created empty with AddChild, filled by
      // the recursive call from the current stream position, then reported to the view through
      // Added.
      HasChildren = Count != 0;
      if (Count > 0) {
        {
          I = 0;
          Index = 0;
          Count = Count - 1;
          if (Index <= Count) {
            // Index++ == Count compares the old Index. With Count lowered to n - 1, the body runs
            // n times: for n = 2 it runs with Index 0 and then 1.
            do {
              Node = Owner.AddChild(this, "");
              Node.ReadData(Stream, Info);
              Owner.Owner.Added(Node);
            } while (!(Index++ == Count));
          }
        }
      }
    }
    
    /// <summary>
    /// Has the same stream shape as ReadData, but NodeDataType picks the record layout and the text
    /// is wide. Layouts without Enabled or ExpandedIndex fields set Enabled to true and
    /// ExpandedImageIndex to 0. Children are read recursively with the same NodeDataType, so one
    /// stream uses a single layout throughout.
    /// </summary>
    internal void ReadNodeData(TStream Stream, TNodeDataType NodeDataType) {
      TTreeNode Node;
      int I;
      int Count;
      int TextLen;
      int Index;
      byte[] Buffer = default;
      int Size = 0;
      byte[] Text = default;
      TNodeInfo LocalInfo;
      TNodeInfo2 Info2;
      TNodeInfo32 Info32;
      TNodeInfo64 Info64;
      TNodeInfo232 Info232;
      TNodeInfo264 Info264;
      Owner.ClearCache();
      Stream.ReadBuffer(ref Size, 4);
      byte[] OldBuffer = Buffer;
      int NewSize = Size;
      if (NewSize < 0) {
        NewSize = 0;
      }
      Buffer = new byte[NewSize];
      if (OldBuffer != null && Size > 0) {
        Array.Copy(OldBuffer, Buffer, Math.Min(OldBuffer.Length, Size));
      }
      Stream.ReadBuffer(Buffer, Size);
      // The 32- and 64-bit variants skip a zero Data, as ReadData does. The ndtDefault2 and
      // default layouts assign Data every time.
      switch (NodeDataType) {
        case TNodeDataType.ndt32bit:
          Info32 = (TNodeInfo32)Elrevia.Vcl.Units.WinUtils.BytesToStructure(Buffer, typeof(TNodeInfo32));
          ImageIndex = Info32.ImageIndex;
          SelectedIndex = Info32.SelectedIndex;
          StateIndex = Info32.StateIndex;
          OverlayIndex = Info32.OverlayIndex;
          if (Info32.Data != 0) {
            Data = Info32.Data;
          }
          Count = Info32.Count;
          TextLen = Info32.TextLen;
          Enabled = true;
          ExpandedImageIndex = 0;
          break;
        case TNodeDataType.ndt64bit:
          Info64 = (TNodeInfo64)Elrevia.Vcl.Units.WinUtils.BytesToStructure(Buffer, typeof(TNodeInfo64));
          ImageIndex = Info64.ImageIndex;
          SelectedIndex = Info64.SelectedIndex;
          StateIndex = Info64.StateIndex;
          OverlayIndex = Info64.OverlayIndex;
          if (Info64.Data != 0L) {
            Data = Info64.Data;
          }
          Count = Info64.Count;
          TextLen = Info64.TextLen;
          Enabled = true;
          ExpandedImageIndex = 0;
          break;
        case TNodeDataType.ndt232bit:
          Info232 = (TNodeInfo232)Elrevia.Vcl.Units.WinUtils.BytesToStructure(Buffer, typeof(TNodeInfo232));
          ImageIndex = Info232.ImageIndex;
          SelectedIndex = Info232.SelectedIndex;
          StateIndex = Info232.StateIndex;
          OverlayIndex = Info232.OverlayIndex;
          if (Info232.Data != 0) {
            Data = Info232.Data;
          }
          Count = Info232.Count;
          TextLen = Info232.TextLen;
          Enabled = Info232.Enabled != 0;
          ExpandedImageIndex = Info232.ExpandedIndex;
          break;
        case TNodeDataType.ndt264bit:
          Info264 = (TNodeInfo264)Elrevia.Vcl.Units.WinUtils.BytesToStructure(Buffer, typeof(TNodeInfo264));
          ImageIndex = Info264.ImageIndex;
          SelectedIndex = Info264.SelectedIndex;
          StateIndex = Info264.StateIndex;
          OverlayIndex = Info264.OverlayIndex;
          if (Info264.Data != 0L) {
            Data = Info264.Data;
          }
          Count = Info264.Count;
          TextLen = Info264.TextLen;
          Enabled = Info264.Enabled != 0;
          ExpandedImageIndex = Info264.ExpandedIndex;
          break;
        case TNodeDataType.ndtDefault2:
          Info2 = (TNodeInfo2)Elrevia.Vcl.Units.WinUtils.BytesToStructure(Buffer, typeof(TNodeInfo2));
          ImageIndex = Info2.ImageIndex;
          SelectedIndex = Info2.SelectedIndex;
          StateIndex = Info2.StateIndex;
          OverlayIndex = Info2.OverlayIndex;
          Data = Info2.Data;
          Count = Info2.Count;
          TextLen = Info2.TextLen;
          Enabled = Info2.Enabled != 0;
          ExpandedImageIndex = Info2.ExpandedIndex;
          break;
        default:
          LocalInfo = (TNodeInfo)Elrevia.Vcl.Units.WinUtils.BytesToStructure(Buffer, typeof(TNodeInfo));
          ImageIndex = LocalInfo.ImageIndex;
          SelectedIndex = LocalInfo.SelectedIndex;
          StateIndex = LocalInfo.StateIndex;
          OverlayIndex = LocalInfo.OverlayIndex;
          Data = LocalInfo.Data;
          Count = LocalInfo.Count;
          TextLen = LocalInfo.TextLen;
          Enabled = true;
          ExpandedImageIndex = 0;
          break;
      }
      byte[] OldText = Text;
      // TextLen counts wide characters, so TextLen << 1 gives bytes. For TextLen = 5 the text is
      // the final 10 bytes of the buffer, copied from offset Size - 10.
      int TextSize = TextLen << 1;
      if (TextSize < 0) {
        TextSize = 0;
      }
      Text = new byte[TextSize];
      if (OldText != null && (TextLen << 1) > 0) {
        Array.Copy(OldText, Text, Math.Min(OldText.Length, (TextLen << 1)));
      }
      Array.Copy(Buffer, Size - Text?.Length ?? 0, Text, 0, Text?.Length ?? 0);
      this.Text = Elrevia.Delphi.Units.System.WideStringOf(Text);
      // A stored Count of -1, which WriteNodeData writes for a node flagged with children but
      // holding none, sets HasChildren to true. No children are read, because the loop needs Count
      // > 0.
      HasChildren = Count != 0;
      if (Count > 0) {
        {
          I = 0;
          Index = 0;
          Count = Count - 1;
          if (Index <= Count) {
            do {
              Node = Owner.AddChild(this, "");
              Node.ReadNodeData(Stream, NodeDataType);
              Owner.Owner.Added(Node);
            } while (!(Index++ == Count));
          }
        }
      }
    }
    
    /// <summary>
    /// Writes this node in the TNodeInfo2 layout, which ReadNodeData reads back under ndtDefault2,
    /// then each child in index order. The stream gets a 4-byte Size, the struct bytes (Size -
    /// TextSize of them), then TextSize bytes of text. ReadNodeData reads this back with one
    /// ReadBuffer of Size bytes.
    /// </summary>
    internal void WriteNodeData(TStream Stream) {
      int I;
      int Last;
      int Index;
      int Count;
      int TextSize;
      int Size;
      byte[] Buffer;
      byte[] Text;
      TNodeInfo2 Info = new TNodeInfo2();
      Text = Elrevia.Delphi.Units.System.WideBytesOf(this.Text);
      TextSize = Text != null ? Text.Length : 0;
      // The wide text is capped at 510 bytes, because TextLen is a byte holding the character
      // count and 510 / 2 = 255 is the most it can hold. A 300-character text is stored as its
      // first 255 characters.
      if (TextSize > 510) {
        TextSize = 510;
      }
      Size = Marshal.SizeOf(typeof(TNodeInfo2)) + TextSize;
      Info.TextLen = (byte)(TextSize / 2);
      Info.ImageIndex = ImageIndex;
      Info.SelectedIndex = SelectedIndex;
      Info.OverlayIndex = OverlayIndex;
      Info.StateIndex = StateIndex;
      Info.Data = Data;
      if (Enabled) {
        Info.Enabled = 1;
      }
      else {
        Info.Enabled = 0;
      }
      Info.ExpandedIndex = ExpandedImageIndex;
      Count = this.Count;
      // A node flagged HasChildren but holding no child nodes stores -1, so the flag survives a
      // round trip with no children read back.
      if (Count == 0 && HasChildren) {
        Info.Count = -1;
      }
      else {
        Info.Count = Count;
      }
      Buffer = Elrevia.Vcl.Units.WinUtils.StructureToBytes(Info);
      Stream.WriteBuffer(Size, 4);
      Stream.WriteBuffer(Buffer, Size - TextSize);
      Stream.WriteBuffer(Text, TextSize);
      {
        I = 0;
        Index = 0;
        Last = Count - 1;
        if (Index <= Last) {
          do {
            this[Index].WriteNodeData(Stream);
          } while (!(Index++ == Last));
        }
      }
    }
    
    /// <summary>
    /// Reads the item's whole state from the control and tests the bit for the requested
    /// TNodeState. Each bit matches the stateMask that SetState uses for the same state. A deleting
    /// node, a failed query or a state outside the switch gives false.
    /// </summary>
    protected internal bool GetState(TNodeState NodeState) {
      tagTVITEM Item = new tagTVITEM();
      bool Result = false;
      if (!Deleting) {
        Item.mask = 8;
        Item.hItem = ItemId;
        if (Elrevia.Vcl.Units.CommCtrl.TreeView_GetItem(this.Handle, ref Item) != 0) {
          switch (NodeState) {
            case TNodeState.nsCut:
              Result = (Item.state & 4) != 0;
              break;
            case TNodeState.nsFocused:
              Result = (Item.state & 1) != 0;
              break;
            case TNodeState.nsSelected:
              Result = (Item.state & 2) != 0;
              break;
            case TNodeState.nsExpanded:
              Result = (Item.state & 32) != 0;
              break;
            case TNodeState.nsDropHilited:
              Result = (Item.state & 8) != 0;
              break;
          }
        }
      }
      return Result;
    }
    
    /// <summary>
    /// stateMask names the one bit to change, and state is either that bit or 0. Only that bit is
    /// written, so setting Cut leaves Selected and Focused alone. A NodeState outside the switch
    /// leaves stateMask at 0.
    /// </summary>
    protected internal void SetState(TNodeState NodeState, bool Value) {
      tagTVITEM StateItem = new tagTVITEM();
      if (!Deleting) {
        StateItem.mask = 8;
        StateItem.hItem = ItemId;
        switch (NodeState) {
          case TNodeState.nsCut:
            StateItem.stateMask = 4;
            break;
          case TNodeState.nsFocused:
            StateItem.stateMask = 1;
            break;
          case TNodeState.nsSelected:
            StateItem.stateMask = 2;
            break;
          case TNodeState.nsExpanded:
            StateItem.stateMask = 32;
            break;
          case TNodeState.nsDropHilited:
            StateItem.stateMask = 8;
            break;
        }
        if (Value) {
          StateItem.state = StateItem.stateMask;
        }
        else {
          StateItem.state = 0;
        }
        Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(this.Handle, StateItem);
      }
    }
    
    /// <summary>
    /// Sets only the native selected bit through SetState, without the Selected property setter.
    /// </summary>
    protected internal void SetSelectedBit(bool Value) {
      SetState(TNodeState.nsSelected, Value);
    }
    
    /// <summary>
    /// OverlayIndex and StateIndex start at -1, and SetOverlayIndex and SetStateIndex both map that
    /// value to 0. Enabled starts true.
    /// </summary>
    public TTreeNode(TTreeNodes AOwner) : base() {
      Elrevia.Delphi.TPersistentHelper.Create(this);
      FOverlayIndex = -1;
      FStateIndex = -1;
      FOwner = AOwner;
      FEnabled = true;
    }
    
    /// <summary>
    /// Disposed_ makes the teardown run once. FDeleting is set early, and most setters and native
    /// calls in this class check Deleting, so they do nothing while the node is being taken apart.
    /// The node leaves the view's selection list, and stops being its last drop target, before the
    /// native item is removed.
    /// </summary>
    public virtual void Dispose() {
      TTreeNode NodeParent;
      bool IsChild;
      if (!Disposed_) {
        Owner.ClearCache();
        FDeleting = true;
        if (Owner.Owner != null) {
          Owner.Owner.FSelections.Remove(this);
        }
        if (System.Object.Equals(Owner.Owner.FLastDropTarget, this)) {
          Owner.Owner.FLastDropTarget = null;
        }
        // IsChild records whether the parent still lists this node. The parent's child flag is
        // cleared when its remaining count is exactly this node (1) or, if the node is already
        // unlisted, none (0).
        NodeParent = Parent;
        if (NodeParent != null && !NodeParent.Deleting) {
          if (NodeParent.IndexOf(this) != -1) {
            IsChild = true;
          }
          else {
            IsChild = false;
          }
          if (NodeParent.CompareCount(IsChild ? 1 : 0)) {
            Expanded = false;
            NodeParent.HasChildren = false;
          }
        }
        // The view is told to drop the node before the native item is deleted. A zero ItemId means
        // there is no native item to delete.
        if (Owner.Owner != null) {
          Owner.Owner.Delete(this);
        }
        if (!System.IntPtr.Zero.Equals(ItemId)) {
          Elrevia.Vcl.Units.CommCtrl.TreeView_DeleteItem(this.Handle, ItemId);
        }
        Data = null;
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// A null SortProc makes CustomSort fall back to the view's DefaultTreeViewSort.
    /// </summary>
    public bool AlphaSort([System.Runtime.InteropServices.DefaultParameterValue(false)] bool ARecurse) {
      bool Result;
      Result = CustomSort(null, null, ARecurse);
      return Result;
    }
    
    /// <summary>
    /// From another node it copies text, data, image and overlay indexes, and the Focused,
    /// DropTarget, Cut and HasChildren flags through the setters. Those setters write to the native
    /// item when the value differs. Selected, Expanded, Enabled and ExpandedImageIndex are not
    /// copied. Any other source goes to the persistent helper.
    /// </summary>
    public virtual void Assign(System.MarshalByRefObject Source) {
      TTreeNode SourceNode;
      Owner.ClearCache();
      if (!Deleting && (Source is TTreeNode)) {
        SourceNode = (TTreeNode)Source;
        Text = SourceNode.Text;
        Data = SourceNode.Data;
        ImageIndex = SourceNode.ImageIndex;
        SelectedIndex = SourceNode.SelectedIndex;
        StateIndex = SourceNode.StateIndex;
        OverlayIndex = SourceNode.OverlayIndex;
        Focused = SourceNode.Focused;
        DropTarget = SourceNode.DropTarget;
        Cut = SourceNode.Cut;
        HasChildren = SourceNode.HasChildren;
      }
      else {
        Elrevia.Delphi.TPersistentHelper.Assign(this, Source);
      }
    }
    
    public void Collapse(bool Recurse) {
      ExpandItem(false, Recurse);
    }
    
    /// <summary>
    /// Does nothing for a node already being deleted.
    /// </summary>
    public void Delete() {
      if (!Deleting) {
        Free();
      }
    }
    
    /// <summary>
    /// Clears the cache and sends one native TreeView_Expand request for this item, with the code
    /// 32769. Child nodes are not freed one by one. HasChildren is then set to false.
    /// </summary>
    public void DeleteChildren() {
      Owner.ClearCache();
      if (!Deleting) {
        Elrevia.Vcl.Units.CommCtrl.TreeView_Expand(TreeView.Handle, ItemId, 32769);
      }
      HasChildren = false;
    }
    
    /// <summary>
    /// TextOnly goes to the control as -1 or 0. For a deleting node the rectangle stays at its
    /// default.
    /// </summary>
    public TRect DisplayRect(bool TextOnly) {
      TRect Result = default;
      if (!Deleting) {
        Elrevia.Vcl.Units.CommCtrl.TreeView_GetItemRect(Handle, ItemId, ref Result, -(TextOnly ? 1 : 0));
      }
      return Result;
    }
    
    /// <summary>
    /// Cancel goes to the control as -1 or 0. Nothing is sent for a deleting node.
    /// </summary>
    public void EndEdit(bool Cancel) {
      if (!Deleting) {
        Elrevia.Vcl.Units.CommCtrl.TreeView_EndEditLabelNow(Handle, -(Cancel ? 1 : 0));
      }
    }
    
    public void Expand(bool Recurse) {
      ExpandItem(true, Recurse);
    }
    
    [return: Elrevia.Vcl.THandle]
    public System.IntPtr GetHandle() {
      System.IntPtr Result;
      Result = TreeView.Handle;
      return Result;
    }
    
    /// <summary>
    /// Walks siblings from the first child to the last one. A node with no children returns null.
    /// </summary>
    public TTreeNode GetLastChild() {
      TTreeNode Result;
      TTreeNode Node;
      Result = this.getFirstChild();
      if (!(Result == null)) {
        Node = Result;
        do {
          Result = Node;
          Node = Result.getNextSibling();
        } while (!(Node == null));
      }
      return Result;
    }
    
    /// <summary>
    /// Does not use this node. It returns Value's next sibling, or null for a null Value;
    /// GetPrevChild mirrors it.
    /// </summary>
    public TTreeNode GetNextChild(TTreeNode Value) {
      TTreeNode Result;
      if (Value != null) {
        Result = Value.getNextSibling();
      }
      else {
        Result = null;
      }
      return Result;
    }
    
    /// <summary>
    /// Gives the previous node in the order used by GetAbsoluteIndex: the deepest last descendant
    /// of the previous sibling, or the parent when there is no previous sibling. Example: for
    /// siblings A (children A1, A2) and B, GetPrev of B is A2.
    /// </summary>
    public TTreeNode GetPrev() {
      TTreeNode Result;
      Result = this.getPrevSibling();
      if (Result != null) {
        TTreeNode Node = Result;
        do {
          Result = Node;
          Node = Result.GetLastChild();
        } while (!(Node == null));
      }
      else {
        Result = Parent;
      }
      return Result;
    }
    
    public TTreeNode GetPrevChild(TTreeNode Value) {
      TTreeNode Result;
      if (Value != null) {
        Result = Value.getPrevSibling();
      }
      else {
        Result = null;
      }
      return Result;
    }
    
    /// <summary>
    /// Checks ancestors recursively up the parent chain; a null Value returns true.
    /// </summary>
    public bool HasAsParent(TTreeNode Value) {
      bool Result;
      if (Value != null) {
        if (Parent == null) {
          Result = false;
        }
        else if (System.Object.Equals(Parent, Value)) {
          Result = true;
        }
        else {
          Result = Parent.HasAsParent(Value);
        }
      }
      else {
        Result = true;
      }
      return Result;
    }
    
    /// <summary>
    /// Returns Value's zero-based position among this node's children, or -1 if it is not one.
    /// After the break Node is not null, so the final check resets only the not-found case.
    /// </summary>
    public int IndexOf(TTreeNode Value) {
      int Result;
      TTreeNode Node;
      Result = -1;
      Node = getFirstChild();
      if (Node != null) {
        do {
          Result = Result + 1;
          if (System.Object.Equals(Node, Value)) {
            break;
          }
          Node = GetNextChild(Node);
        } while (!(Node == null));
      }
      if (Node == null) {
        Result = -1;
      }
      return Result;
    }
    
    /// <summary>
    /// Moves this node relative to Destination. The view's OnChanging and OnChange handlers are
    /// detached for the move and put back in finally, even when the move throws.
    /// </summary>
    public virtual void MoveTo(TTreeNode Destination, TNodeAttachMode Mode) {
      TTreeNode Node;
      System.IntPtr ParentNode;
      TTVChangingEvent OnChanging;
      TTVChangedEvent OnChange;
      TAddMode AddMode = TAddMode.taAdd;
      if (!Deleting) {
        OnChanging = TreeView.OnChanging;
        OnChange = TreeView.OnChange;
        TreeView.OnChanging = null;
        TreeView.OnChange = null;
        try {
          // A move into one of this node's own descendants is ignored, since a subtree cannot be
          // placed inside itself.
          if (!(Destination?.HasAsParent(this) == true)) {
            // For the child modes the new parent is Destination. For the sibling modes it is
            // Destination's parent, and a null Destination means root level.
            if ((Destination != null) && !((TNodeAttachMode.naAddChild <= Mode) && (Mode <= TNodeAttachMode.naAddChildFirst))) {
              Node = Destination.Parent;
            }
            else {
              Node = Destination;
            }
            switch (Mode) {
              case TNodeAttachMode.naAdd:
              case TNodeAttachMode.naAddChild:
                AddMode = TAddMode.taAdd;
                break;
              case TNodeAttachMode.naAddFirst:
              case TNodeAttachMode.naAddChildFirst:
                AddMode = TAddMode.taAddFirst;
                break;
              // naInsert places the node before Destination, as an insert after Destination's
              // previous sibling. If Destination is the first child, the node goes to the front
              // instead.
              case TNodeAttachMode.naInsert:
                Destination = Destination.getPrevSibling();
                if (Destination == null) {
                  AddMode = TAddMode.taAddFirst;
                }
                else {
                  AddMode = TAddMode.taInsert;
                }
                break;
            }
            if (Node != null) {
              ParentNode = Node.ItemId;
            }
            else {
              ParentNode = System.IntPtr.Zero;
            }
            // No move happens when the anchor is this node itself, as when inserting before this
            // node's next sibling, where it already sits.
            if (!System.Object.Equals(Destination, this)) {
              InternalMove(Node, Destination, ParentNode, AddMode);
            }
            // The new parent is flagged as having children and is expanded, so the moved node
            // shows.
            Node = Parent;
            if (Node != null) {
              Node.HasChildren = true;
              Node.Expanded = true;
            }
          }
        }
        finally {
          TreeView.OnChanging = OnChanging;
          TreeView.OnChange = OnChange;
        }
      }
    }
    
    /// <summary>
    /// True only for a root node with no previous sibling; always false while deleting.
    /// </summary>
    public bool IsFirstNode() {
      bool Result;
      if (Deleting || Parent != null || getPrevSibling() != null) {
        Result = false;
      }
      else {
        Result = true;
      }
      return Result;
    }
    
    /// <summary>
    /// Sorts only this node's direct children with the native control. The native callback is the
    /// view's CustomTreeViewSort, and SortProc with Data reaches it through lParam as a GCHandle.
    /// That handle must live for the whole native call, so it is freed in finally.
    /// </summary>
    public bool CustomSort(TTVCompareProc SortProc, [Elrevia.Vcl.Variant] object Data, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool ARecurse) {
      TTreeNode Node;
      bool Result = false;
      tagTVSORTCB SortInfo;
      SortParams Params;
      if (!Deleting) {
        Owner.ClearCache();
        if (SortProc == null) {
          Params.SortProc = new TTVCompareProc(Owner.Owner.DefaultTreeViewSort);
        }
        else {
          Params.SortProc = SortProc;
        }
        SortInfo.lpfnCompare = new PFNTVCOMPARE(Owner.Owner.CustomTreeViewSort);
        Params.Data = Data;
        SortInfo.hParent = ItemId;
        SortInfo.lParam = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(Params);
        try {
          Result = Elrevia.Vcl.Units.CommCtrl.TreeView_SortChildrenCB(Handle, SortInfo, 0) != 0;
        }
        finally {
          ((System.Runtime.InteropServices.GCHandle)SortInfo.lParam).Free();
        }
        // Recursion sorts each child with HasChildren set and passes the original SortProc, so
        // null still means the default sort at every level.
        if (ARecurse) {
          {
            Node = getFirstChild();
            if (Node != null) {
              do {
                if (Node.HasChildren) {
                  Node.CustomSort(SortProc, Data, true);
                }
                Node = Node.getNextSibling();
              } while (!(Node == null));
            }
          }
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Recomputed on each read through GetAbsoluteIndex, so its cost grows with the number of nodes
    /// before this one.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public int AbsoluteIndex {
      get {
        int Result = GetAbsoluteIndex();
        return Result;
      }
    }
    
    /// <summary>
    /// Recomputed by a sibling walk on each read.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public int Count {
      get {
        int Result = GetCount();
        return Result;
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Cut {
      get {
        bool Result = GetCut();
        return Result;
      }
      set {
        SetCut(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public object Data {
      get {
        object Result = FData;
        return Result;
      }
      set {
        SetData(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Deleting {
      get {
        bool Result = FDeleting;
        return Result;
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Focused {
      get {
        bool Result = GetFocused();
        return Result;
      }
      set {
        SetFocused(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool DropTarget {
      get {
        bool Result = GetDropTarget();
        return Result;
      }
      set {
        SetDropTarget(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Selected {
      get {
        bool Result = GetSelected();
        return Result;
      }
      set {
        SetSelected(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Expanded {
      get {
        bool Result = GetExpanded();
        return Result;
      }
      set {
        SetExpanded(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false), Elrevia.Vcl.TImageIndex]
    public int ExpandedImageIndex {
      [return: Elrevia.Vcl.TImageIndex]
      get {
        int Result = FExpandedImageIndex;
        return Result;
      }
      [param: Elrevia.Vcl.TImageIndex]
      set {
        SetExpandedImageIndex(value);
      }
    }
    
    /// <summary>
    /// The view's window handle, shared by every node of the same view.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    [Elrevia.Vcl.THandle]
    public System.IntPtr Handle {
      [return: Elrevia.Vcl.THandle]
      get {
        System.IntPtr Result = GetHandle();
        return Result;
      }
    }
    
    /// <summary>
    /// Reflects the native child flag, which can differ from Count &gt; 0.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool HasChildren {
      get {
        bool Result = GetChildren();
        return Result;
      }
      set {
        SetChildren(value);
      }
    }
    
    [Elrevia.Vcl.TImageIndex]
    [System.ComponentModel.BrowsableAttribute(false)]
    public int ImageIndex {
      [return: Elrevia.Vcl.TImageIndex]
      get {
        int Result = FImageIndex;
        return Result;
      }
      [param: Elrevia.Vcl.TImageIndex]
      set {
        SetImageIndex(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int Index {
      get {
        int Result = GetIndex();
        return Result;
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool IsVisible {
      get {
        bool Result = IsNodeVisible();
        return Result;
      }
    }
    
    /// <summary>
    /// Reading walks the sibling chain through GetItem. Writing copies into the existing child
    /// through Assign.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public TTreeNode this[int Index] {
      get {
        TTreeNode Result = GetItem(Index);
        return Result;
      }
      set {
        SetItem(Index, value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    [Elrevia.Vcl.THandle]
    public System.IntPtr ItemId {
      [return: Elrevia.Vcl.THandle]
      get {
        System.IntPtr Result = FItemId;
        return Result;
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int Level {
      get {
        int Result = GetLevel();
        return Result;
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int OverlayIndex {
      get {
        int Result = FOverlayIndex;
        return Result;
      }
      set {
        SetOverlayIndex(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public Elrevia.Vcl.TTreeNodes Owner {
      get {
        Elrevia.Vcl.TTreeNodes Result = FOwner;
        return Result;
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public TTreeNode Parent {
      get {
        TTreeNode Result = GetParent();
        return Result;
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int SelectedIndex {
      get {
        int Result = FSelectedIndex;
        return Result;
      }
      set {
        SetSelectedIndex(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Enabled {
      get {
        bool Result = FEnabled;
        return Result;
      }
      set {
        SetEnabled(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int StateIndex {
      get {
        int Result = FStateIndex;
        return Result;
      }
      set {
        SetStateIndex(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public string Text {
      get {
        string Result = FText;
        return Result;
      }
      [param: System.Runtime.InteropServices.In]
      set {
        SetText(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public Elrevia.Vcl.TCustomTreeView TreeView {
      get {
        Elrevia.Vcl.TCustomTreeView Result = GetTreeView();
        return Result;
      }
    }
    
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
      Elrevia.Delphi.TPersistentHelper.AssignTo(this, Dest);
    }
    
    /// <summary>
    /// These explicit interface members forward to the virtual ones, so subclass overrides are also
    /// reached through the interface.
    /// </summary>
    void Elrevia.Vcl.__neb70b04d85fa9a24b0641a1a.AssignTo(System.MarshalByRefObject Dest) {
      this.AssignTo(Dest);
    }
    
    protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer) {
      Elrevia.Delphi.TPersistentHelper.DefineProperties(this, Filer);
    }
    
    void Elrevia.Vcl.__neb70b04d85fa9a24b0641a1a.DefineProperties(Elrevia.Vcl.TFiler Filer) {
      this.DefineProperties(Filer);
    }
    
    protected internal virtual System.MarshalByRefObject GetOwner() {
      return Elrevia.Delphi.TPersistentHelper.GetOwner(this);
    }
    
    System.MarshalByRefObject Elrevia.Vcl.__neb70b04d85fa9a24b0641a1a.GetOwner() {
      return this.GetOwner();
    }
    
    public virtual string GetNamePath() {
      return Elrevia.Delphi.TPersistentHelper.GetNamePath(this);
    }
    
    public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner() {
      return Elrevia.Delphi.TPersistentHelper.GetRootDesigner(this);
    }
    
    public void Free() {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
    
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public Elrevia.Delphi.ClassReference ClassType() {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }
    
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public partial class MetaTTreeNode : Elrevia.Delphi.ClassReference {
      /// <summary>
      /// Records TTreeNode as the instance type this class reference creates.
      /// </summary>
      public MetaTTreeNode() : base() {
        FInstanceTypeHandle = typeof(TTreeNode).TypeHandle;
      }
      
      /// <summary>
      /// Running TTreeNode's class constructor here makes sure the outer type is initialized when
      /// this class reference is first used.
      /// </summary>
      static MetaTTreeNode() {
        bcq = new TTreeNode.MetaTTreeNode();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTreeNode).TypeHandle);
      }
      
      /// <summary>
      /// Creating through the class reference is the same as calling the TTreeNode constructor with
      /// AOwner.
      /// </summary>
      public virtual object Create(TTreeNodes AOwner) {
        return new TTreeNode(AOwner);
      }
    }
    
    /// <summary>
    /// These static members take the class reference as Self and forward it to TObjectHelper.
    /// </summary>
    [Elrevia.Delphi.TMethodAttribute(4)]
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public static Elrevia.Delphi.ClassReference ClassParent(TTreeNode.MetaTTreeNode Self) {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }
    
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static string ClassName(TTreeNode.MetaTTreeNode Self) {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }
    
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static bool ClassNameIs(TTreeNode.MetaTTreeNode Self, [System.Runtime.InteropServices.In] string Name) {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static System.Type ClassInfo(TTreeNode.MetaTTreeNode Self) {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }
    
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static bool InheritsFrom(TTreeNode.MetaTTreeNode Self, Elrevia.Delphi.ClassReference AClass) {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static System.Reflection.MemberInfo MethodAddress(TTreeNode.MetaTTreeNode Self, [System.Runtime.InteropServices.In] string AName) {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static string MethodName(TTreeNode.MetaTTreeNode Self, System.Reflection.MemberInfo ACode) {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    
    /// <summary>
    /// The instance members below forward to TObjectHelper with this node as the target.
    /// </summary>
    public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message) {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Runs the ComCtrls unit's class constructor before TTreeNode is first used, so that unit's
    /// setup happens first.
    /// </summary>
    static TTreeNode() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
    }
  }
}
