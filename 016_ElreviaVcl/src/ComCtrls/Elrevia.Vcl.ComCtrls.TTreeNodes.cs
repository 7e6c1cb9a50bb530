/*
 * Keeps a tree-view control's native items and their managed node objects in step: AddNode and its
 * wrappers create a node, insert a native item through AddItem, and record the item handle in
 * FNodeHashTable so GetNode can map a handle back to its node. Each native item's lParam holds its
 * own handle, which serves as the lookup key. BeginUpdate and EndUpdate nest through FUpdateCount
 * and turn redrawing off and on only at the outermost level. Whole trees are streamed as a version
 * byte, a top-level count and each top-level node's data; Assign copies another collection through
 * this same format. While reading, FReading stops AddNode from reporting nodes, so the readers
 * call Owner.Added once a node's data is loaded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TTreeNodes : MarshalByRefObject, IDisposable, IPersistentHelper
    {
        /// <summary>
        /// Win32 message that suspends (wParam 0) or resumes (wParam 1) painting of a window.
        /// </summary>
        private const uint WM_SETREDRAW = 11;
        /// <summary>
        /// Tree-view item mask flags that say which fields of a tagTVITEM are valid in a get or set
        /// call.
        /// </summary>
        private const uint TVIF_TEXT = 0x1;
        private const uint TVIF_IMAGE = 0x2;
        private const uint TVIF_PARAM = 0x4;
        private const uint TVIF_SELECTEDIMAGE = 0x20;

        /// <summary>
        /// Two binary properties are registered. "Data" can only be read: its writer is null and
        /// HasData is false, so it is never stored. "NodeData" is written only when WriteNodes
        /// finds the nodes differ from the ancestor's, or differ from an empty tree when there is
        /// no ancestor.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
            Filer
                .DefineBinaryProperty("Data"
                                      , ReadData
                                      , null
                                      , false);
            Filer
                .DefineBinaryProperty("NodeData"
                                      , ReadNodeData
                                      , WriteNodeData
                                      , WriteNodes(this
                                                   , Filer));
        }

        void IPersistentHelper.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// Each of the Add and Insert wrappers below passes a null Node, so AddNode creates a fresh
        /// node from the owner. The wrappers differ only in the attach mode and in whether Ptr is
        /// stored in Data.
        /// </summary>
        public TTreeNode AddChildFirst(TTreeNode Parent, [In] string S)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Parent
                                  , S
                                  , null
                                  , TNodeAttachMode.naAddChildFirst);

            return result;
        }

        public TTreeNode AddChild(TTreeNode Parent, [In] string S)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Parent
                                  , S
                                  , null
                                  , TNodeAttachMode.naAddChild);

            return result;
        }

        public TTreeNode AddChildObjectFirst(TTreeNode Parent, [In] string S
                                             , object Ptr)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Parent
                                  , S
                                  , Ptr
                                  , TNodeAttachMode.naAddChildFirst);

            return result;
        }

        public TTreeNode AddChildObject(TTreeNode Parent, [In] string S
                                        , object Ptr)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Parent
                                  , S
                                  , Ptr
                                  , TNodeAttachMode.naAddChild);

            return result;
        }

        public TTreeNode AddFirst(TTreeNode Sibling, [In] string S)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Sibling
                                  , S
                                  , null
                                  , TNodeAttachMode.naAddFirst);

            return result;
        }

        public TTreeNode Add(TTreeNode Sibling, [In] string S)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Sibling
                                  , S
                                  , null
                                  , TNodeAttachMode.naAdd);

            return result;
        }

        public TTreeNode AddObjectFirst(TTreeNode Sibling, [In] string S
                                        , object Ptr)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Sibling
                                  , S
                                  , Ptr
                                  , TNodeAttachMode.naAddFirst);

            return result;
        }

        public TTreeNode AddObject(TTreeNode Sibling, [In] string S, object Ptr)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Sibling
                                  , S
                                  , Ptr
                                  , TNodeAttachMode.naAdd);

            return result;
        }

        /// <summary>
        /// Inserts Node, or a new node when Node is null, relative to Relative according to Method,
        /// and returns it. With a null Relative the parent stays null and the item goes in at the
        /// top level, even for the child modes. On any failure the node is freed, including a Node
        /// passed in by the caller, and the exception is rethrown.
        /// </summary>
        public TTreeNode AddNode(TTreeNode Node, TTreeNode Relative, [In] string S
                                 , object Ptr, TNodeAttachMode Method)
        {
            var result = default(TTreeNode);
            IntPtr insertAtItem, prevItem;
            TAddMode addMode;
            TTreeNode parent;

            if (Node == null)
            {
                result = Owner.CreateNode();
            }
            else
            {
                result = Node;
            }
            try
            {
                insertAtItem = IntPtr.Zero;
                prevItem = IntPtr.Zero;
                parent = null;
                // Attach modes map to insert modes through the AddModes table. Unit's static
                // initialiser is forced to run in the static constructor of this class.
                addMode = Unit.AddModes[((int)Method)];
                if (Relative != null)
                {
                    switch(Method)
                    {
                        // Sibling modes insert under Relative's parent. A top-level Relative
                        // leaves insertAtItem at zero, which means the root level.
                        case TNodeAttachMode.naAdd :
                        case TNodeAttachMode.naAddFirst :
                            parent = Relative.Parent;
                            if (parent != null)
                            {
                                insertAtItem = parent.ItemId;
                            }
                            break;
                        case TNodeAttachMode.naAddChild :
                        case TNodeAttachMode.naAddChildFirst :
                            parent = Relative;
                            insertAtItem = parent.ItemId;
                            break;
                        // Insert places the node before Relative by inserting after Relative's
                        // previous sibling. When Relative is already first, there is no previous
                        // item, so the mode is switched to add-first instead.
                        case TNodeAttachMode.naInsert :
                            parent = Relative.Parent;
                            if (parent != null)
                                insertAtItem = parent.ItemId;
                            Relative = Relative.getPrevSibling();
                            if (Relative != null)
                            {
                                prevItem = Relative.ItemId;
                            }
                            else
                            {
                                addMode = TAddMode.taAddFirst;
                            }
                            break;
                    }
                }
                // Data and Text are set before the native item exists. CreateItem marks the text
                // and images as callbacks, so the control fetches them later.
                result.Data = Ptr;
                result.Text = S;
                insertAtItem = AddItem(insertAtItem
                                       , prevItem
                                       , CreateItem(result)
                                       , addMode);
                // A zero handle means the control refused the insert.
                if (insertAtItem == IntPtr.Zero)
                {
                    throw new EOutOfResources
                        (Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit)
                                                                  , "Elrevia.Vcl.ComStrs:sInsertError"));
                }
                // The node's item id and the hashtable entry both use the same handle that AddItem
                // stored in lParam, so GetNode can find the node again.
                result.FNodeId = insertAtItem;
                FNodeHashTable.Add(insertAtItem, result);
                // The first node in an otherwise empty tree re-enables painting unless an update
                // is in progress.
                if ((FUpdateCount == 0) && (result.IsFirstNode()))
                {
                    Elrevia.Vcl.Windows.Unit.SendMessage(Handle
                                     , WM_SETREDRAW
                                     , 1
                                     , 0);
                }
                // Marks the parent as having children and repaints it so an expand button can
                // appear. Top-level inserts pass null, which does nothing.
                SetChildren(parent);
                // While reading from a stream, ReadData and ReadNodeData call Owner.Added
                // themselves after the node's data has been loaded.
                if (Reading == false)
                {
                    Owner.Added(result);
                }
            }
            catch (Exception E)
            {
                object exceptionObject;
                // Non-CLS exceptions arrive wrapped, so the thrown object is unwrapped before it
                // is published as ExceptObject.
                exceptionObject = ((E) is RuntimeWrappedException ? ((RuntimeWrappedException
                                                                      )(E)).WrappedException
                : E);
                Elrevia.Delphi.Units.System.ExceptObject = (exceptionObject);
                Elrevia.Delphi.TObjectHelper.Free(result);
                throw;
            }

            return result;
        }

        public bool AlphaSort([DefaultParameterValue(false)]
                              bool ARecurse)
        {
            return Owner.AlphaSort(ARecurse);
        }

        /// <summary>
        /// Copying from another TTreeNodes serialises its nodes into a memory stream and reads them
        /// back here, so both collections share one format. Any other source goes to the persistent
        /// helper.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            this.ClearCache();
            if ((Source) is TTreeNodes)
            {
                TMemoryStream FStream;
                TTreeNodes h;
                h = Source as TTreeNodes;
                Clear();
                FStream = new TMemoryStream();
                try
                {
                    h.WriteNodeData(FStream);
                    // The stream must be rewound, otherwise ReadNodeData would start at the end
                    // and find no version byte.
                    FStream.Position = (0);
                    this.ReadNodeData(FStream);
                }
                finally
                {
                    FStream.Free();
                }
            }
            else
            {
                TPersistentHelper.Assign(this, Source);
            }
        }

        /// <summary>
        /// Calls nest: only the call that raises the count from 0 to 1 suspends painting.
        /// </summary>
        public void BeginUpdate()
        {
            if ((FUpdateCount == 0))
            {
                SetUpdateState(true);
            }
            FUpdateCount = (FUpdateCount + 1);
        }

        /// <summary>
        /// Removes every native item. The update bracket is used only when a window handle exists,
        /// because SetUpdateState sends a message to that handle.
        /// </summary>
        public void Clear()
        {
            bool changing;
            changing = (Owner.HandleAllocated() != false);
            if (changing)
            {
                BeginUpdate();
            }
            try
            {
                ClearCache();
                if ((Owner.HandleAllocated() != false))
                {
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_DeleteAllItems(Owner.Handle);
                }
            }
            finally
            {
                if (changing)
                {
                    EndUpdate();
                }
            }
        }

        public bool CustomSort(TTVCompareProc SortProc, [Elrevia.Vcl.Variant()]
                               object Data, [DefaultParameterValue(false)]
                               bool ARecurse)
        {
            return FOwner.CustomSort(SortProc , Data , ARecurse);
        }

        public void Delete(TTreeNode Node)
        {
            Node.Delete();
        }

        /// <summary>
        /// Only the call that brings the count back to 0 resumes painting and refreshes the owner.
        /// </summary>
        public void EndUpdate()
        {
            FUpdateCount = (FUpdateCount - 1);
            if ((FUpdateCount == 0))
            {
                SetUpdateState(false);
            }
        }

        /// <summary>
        /// Returns the node for the control's root item, or null when GetNode can't read that item.
        /// </summary>
        public TTreeNode GetFirstNode()
        {
            var result = default(TTreeNode);
            result = GetNode(Elrevia.Vcl.CommCtrl.Unit.TreeView_GetRoot(Handle));
            return result;
        }

        /// <summary>
        /// Reads only the item's lParam, which AddItem set to the item's own handle, and uses it as
        /// the hashtable key. If the control can't read the item, the result is null. A key missing
        /// from the Hashtable also gives null.
        /// </summary>
        public TTreeNode GetNode(IntPtr ItemId)
        {
            var result = default(TTreeNode);
            tagTVITEM item;
            item = new tagTVITEM();
            item.hItem = ItemId;
            item.mask = TVIF_PARAM;
            result = null;
            if ((Elrevia.Vcl.CommCtrl.Unit.TreeView_GetItem(Handle , ref item) != (Elrevia.Delphi.LongBool)0))
            {
                result = FNodeHashTable[(IntPtr)item.lParam] as TTreeNode;
            }
            return result;
        }

        /// <summary>
        /// Insert and InsertObject place the new node just before Sibling. InsertNode does the same
        /// but reuses the caller's Node.
        /// </summary>
        public TTreeNode Insert(TTreeNode Sibling, [In] string S)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Sibling
                                  , S
                                  , null
                                  , TNodeAttachMode.naInsert);

            return result;
        }

        public TTreeNode InsertObject(TTreeNode Sibling, [In] string S
                                      , object Ptr)
        {
            var result = default(TTreeNode);
            result = this.AddNode(null
                                  , Sibling
                                  , S
                                  , Ptr
                                  , TNodeAttachMode.naInsert);

            return result;
        }

        public TTreeNode InsertNode(TTreeNode Node, TTreeNode Sibling, [In] string S
                                    , object Ptr)
        {
            var result = default(TTreeNode);
            result = this.AddNode(Node
                                  , Sibling
                                  , S
                                  , Ptr
                                  , TNodeAttachMode.naInsert);

            return result;
        }

        #region Property implementation: Count

        /// <summary>
        /// Counts every native item at all levels, not just the top level, and is 0 until a window
        /// handle exists.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                return GetCount();
            }
        }
        #endregion

        #region Property implementation: Handle

        [Browsable(false)]
        public uint Handle
        {
            [return: Elrevia.Vcl.Windows.HWND()]
            get
            {
                return this.GetHandle();
            }
        }
        #endregion

        #region Property implementation: Item

        [Browsable(false)]
        public TTreeNode this[int Index]
        {
            get
            {
                return this.GetNodeFromIndex(Index);
            }
        }
        #endregion

        #region Property implementation: Owner

        [Browsable(false)]
        public TCustomTreeView Owner
        {
            get
            {
                return FOwner;
            }
        }
        #endregion

        /// <summary>
        /// Called with the parent after each insert.
        /// </summary>
        internal void SetChildren(TTreeNode Node)
        {
            if (Node != null)
            {
                Node.HasChildren = true;
                RepaintNode(Node);
            }
        }

        [return: Elrevia.Vcl.Windows.HWND()]
        internal uint GetHandle()
        {
            return Owner.Handle;
        }

        /// <summary>
        /// Reads the format registered as "Data": a 4-byte count followed by that many top-level
        /// nodes, each loading its own data through Node.ReadData. The loop runs Count times: with
        /// Count 3, N is 2 and the test N == I++ fails for I = 0 and 1, then stops at 2. A count of
        /// 0 or less reads no nodes, but the tree is still cleared.
        /// </summary>
        internal void ReadData(TStream F)
        {
            TTreeNode Node;
            int N;
            int I;
            bool lUpdate;
            lUpdate = Owner.HandleAllocated();
            if (lUpdate)
            {
                BeginUpdate();
            }
            // Set before Clear and the adds so that AddNode skips Owner.Added. The finally block
            // always resets it.
            FReading = (true);
            int Count = 0;
            TNodeInfo NodeInfo;
            NodeInfo = default(TNodeInfo);
            try
            {
                Clear();
                F.ReadBuffer(ref Count, 4);

                N = Count - 1;
                I = 0;
                if (N >= 0)
                    do
                    {
                        // Each node starts as an empty top-level node and is then filled from the
                        // stream.
                        Node = Add(null , "");
                        Node.ReadData(F , NodeInfo);
                        Owner.Added(Node);
                    }
                    while (!(N == I++));
            }
            finally
            {
                FReading = (false);
                if (lUpdate)
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Builds the insert structure for TreeView_InsertItem and returns the new item's handle.
        /// Parent zero inserts at the root level.
        /// </summary>
        protected internal nint AddItem(nint Parent, nint Target
                                        , [In]
                                        tagTVITEM Item, TAddMode AddMode)
        {
            ClearCache();
            nint result;
            // Add the item.
            tagTVINSERTSTRUCT Ins;
            Ins = new tagTVINSERTSTRUCT();

            Ins.hParent = Parent;
            switch(AddMode)
            {
                case TAddMode.taAddFirst :
                    // -65535 and -65534 are the tree-view TVI_FIRST and TVI_LAST values, so the
                    // item goes first or last among its siblings. For taInsert, Target is the item
                    // to insert after.
                    Ins.hInsertAfter = ((nint)(-65535));
                    break;
                case TAddMode.taAdd :
                    Ins.hInsertAfter = ((nint)(-65534));
                    break;
                case TAddMode.taInsert :
                    Ins.hInsertAfter = Target;
                    break;
            }
            Ins.item = Item;
            // The owner's change timer is stopped before the control changes.
            FOwner.FChangeTimer.Enabled = false;
            result = Elrevia.Vcl.CommCtrl.Unit.TreeView_InsertItem(Handle
                                                                   , Ins);
            // Store the item handle in lParam as the lookup key of the node.
            tagTVITEM item;
            item = new tagTVITEM();
            item.mask = TVIF_PARAM;
            item.hItem = result;
            item.lParam = (int)result;
            Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle , item);
            return result;
        }

        /// <summary>
        /// Prepares the item template for insertion and marks the node as being in the tree.
        /// </summary>
        protected internal tagTVITEM CreateItem(TTreeNode Node)
        {
            Node.FInTree = (true);
            tagTVITEM result;
            result = new tagTVITEM();
            result.mask = (TVIF_PARAM | TVIF_SELECTEDIMAGE |
                TVIF_IMAGE | TVIF_TEXT);
            // -1 is the tree-view callback value for text and for both image indexes, so the
            // control asks for them when it draws instead of storing copies.
            result.pszText = ((nint)(-1));
            result.iImage = -1;
            result.iSelectedImage = -1;
            return result;
        }

        protected internal int GetCount()
        {
            if (Owner.HandleAllocated())
            {
                return (int)Elrevia.Vcl.CommCtrl.Unit.TreeView_GetCount(Handle);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the "NodeData" format written by WriteNodeData: a version byte, a 4-byte count,
        /// then that many top-level nodes read through ReadDataWide. A version other than 1 returns
        /// quietly, leaving the tree empty because Clear has already run. The counter u runs from
        /// Count down to 0: with Count 2, the body runs twice.
        /// </summary>
        internal void ReadNodeData(TStream F)
        {
            TTreeNode Node;
            byte Version = 0;
            int Count = 0;
            TNodeInfo NodeInfo;
            NodeInfo = default(TNodeInfo);
            bool lUpdate;
            lUpdate = Owner.HandleAllocated();
            if (lUpdate)
            {
                BeginUpdate();
            }
            FReading = (true);
            try
            {
                Clear();
                F.ReadBuffer(ref Version , 1);
                if ((Version != 1))
                {
                    Elrevia.Delphi.Units.System.ExceptObject = null;
                    return;
                }

                F.ReadBuffer(ref Count, 4);

                {
                    int i;
                    int u;
                    i = Count - 1;
                    u = i + 1;
                    if (i >= 0)
                        do
                        {
                            Node = Add(null , "");
                            Node.ReadDataWide(F , NodeInfo);
                            Owner.Added(Node);
                            u--;
                        }
                        while (u != 0);
                }
            }
            finally
            {
                FReading = (false);
                if (lUpdate)
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Does nothing during an update, since EndUpdate refreshes the whole owner anyway.
        /// Otherwise it climbs to the nearest visible ancestor, because a node inside a collapsed
        /// branch has no rectangle of its own, and invalidates that row with erasing.
        /// </summary>
        internal void RepaintNode(TTreeNode Node)
        {
            if ((FUpdateCount < 1))
            {
                while ((Node != null) && (Node.IsVisible == false))
                {
                    Node = Node.Parent;
                }
                if (Node != null)
                {
                    Elrevia.Vcl.Types.TRect R;
                    R = Node.DisplayRect(false);
                    Elrevia.Vcl.Windows.Unit.InvalidateRect(Owner.Handle
                                                            , ref R
                                                            , (Elrevia.Delphi.LongBool)(-1));
                }
            }
        }

        /// <summary>
        /// The count must come before the nodes, so the top-level siblings are counted in a first
        /// pass and written in a second. The version byte 1 matches the check in ReadNodeData.
        /// </summary>
        internal void WriteNodeData(TStream F)
        {
            TTreeNode Node;
            int NodeCount = 0;
            Node = GetFirstNode();
            while (Node != null)
            {
                NodeCount++;
                Node = Node.getNextSibling();
            }
            F.WriteBuffer((sbyte)1, 1);
            F.WriteBuffer(NodeCount, 4);
            Node = GetFirstNode();
            TNodeInfo NodeInfo = default(TNodeInfo);
            while (Node != null)
            {
                Node.WriteData(F , NodeInfo);
                Node = Node.getNextSibling();
            }
        }

        /// <summary>
        /// AddItem and Assign call this before changing the tree, so the next lookup doesn't reuse
        /// the cached node.
        /// </summary>
        internal void ClearCache()
        {
            FNodeCache.CacheNode = (null);
        }

        /// <summary>
        /// Writes the total item count, then one byte per node (1 when expanded, 0 otherwise) in
        /// the order that GetNext visits them from the first node.
        /// </summary>
        internal void WriteExpandedState(TStream F)
        {
            TTreeNode Node;
            bool Expanded;
            int i;
            i = 1 * Count;
            F.WriteBuffer(i, 4);
            Node = GetFirstNode();
            while (((Node) is not null))
            {
                Expanded = Node.Expanded;
                F.WriteBuffer((uint)(Expanded ? 1 : 0), 1);
                Node = Node.GetNext();
            }
        }

        /// <summary>
        /// Reads the layout written by WriteExpandedState only if the stream has bytes left.
        /// Reading stops at whichever runs out first, the stored count or the nodes. For example, a
        /// stored count of 5 against 3 nodes reads 3 bytes and leaves 2 unread.
        /// </summary>
        internal void ReadExpandedState(TStream F)
        {
            TTreeNode Node;
            int N;
            int Count = default;
            byte Expanded = 0;
            if ((F.Position < F.Size))
            {
                F.ReadBuffer(ref Count, 4);

                N = 0;
                Node = GetFirstNode();
                while ((N < Count) && (Node != null))
                {
                    F.ReadBuffer(ref Expanded , 1);
                    Node.Expanded = (Expanded != 0);
                    ++N;
                    Node = Node.GetNext();
                }
            }
        }

        /// <summary>
        /// Copies Value's contents into the node already at Index rather than replacing that node.
        /// </summary>
        protected internal void SetItem(int Index, TTreeNode Value)
        {
            this.GetNodeFromIndex(Index).Assign(Value);
        }

        /// <summary>
        /// Toggles painting with WM_SETREDRAW: 0 while updating, 1 afterwards. Resuming also
        /// refreshes the owner so changes made while painting was off appear.
        /// </summary>
        protected internal void SetUpdateState(bool Updating)
        {
            Elrevia.Vcl.Windows.Unit.SendMessage(Handle
                             , WM_SETREDRAW
                             , ((sbyte)(Updating ?  0 : 1))
                             , 0);
            if ((Updating == false))
            {
                Owner.Refresh();
            }
        }

        /// <summary>
        /// True only while ReadData or ReadNodeData is loading nodes.
        /// </summary>
        protected internal bool Reading
        {
            get
            {
                return FReading;
            }
        }


        /// <summary>
        /// The Disposed_ flag makes repeat calls do nothing. The hashtable is dropped after Clear,
        /// because Clear doesn't touch it.
        /// </summary>
        public virtual void Dispose()
        {
            if ((this.Disposed_ == false))
            {
                Clear();
                Elrevia.Delphi.TObjectHelper.Free(FNodeHashTable);
                FNodeHashTable = null;
                Disposed_ = (true);
            }
        }

        /// <summary>
        /// The hashtable must exist before the first AddNode, which adds to it.
        /// </summary>
        public TTreeNodes(TCustomTreeView AOwner)
        {
            TPersistentHelper.Create(this);
            FOwner = AOwner;


            FNodeHashTable = new System.Collections.Hashtable();
        }

        /// <summary>
        /// AssignTo, GetOwner, GetNamePath and GetRootDesigner pass straight to the persistent
        /// helper. The explicit interface members route back to the virtual versions so overrides
        /// take effect.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentHelper.GetOwner()
        {
            return this.GetOwner();
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Decides whether "NodeData" is stored. Without an ancestor it stores only a non-empty
        /// tree. With an ancestor, a different count stores. Otherwise nodes are compared by index
        /// and the loop stops at the first unequal pair, so 3 nodes where only index 1 differs
        /// gives true after two comparisons.
        /// </summary>
        private static bool WriteNodes([In] TTreeNodes Nodes, [In] TFiler Filer)
        {
            TTreeNodes ancestor = Filer.Ancestor as TTreeNodes;
            bool result;
            if (ancestor == null)
            {
                result = Nodes.Count > 0;
            }
            else if (ancestor.Count != Nodes.Count)
            {
                result = true;
            }
            else
            {
                result = false;
                for (int i = 0; i < Nodes.Count; i++)
                {
                    result = !Nodes[i].IsEqual(ancestor[i]);
                    if (result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTTreeNodes : Elrevia.Delphi.ClassReference
        {

            public virtual object Create(TCustomTreeView
                                             AOwner)
            {
                return new TTreeNodes(AOwner);
            }

            /// <summary>
            /// Sets the shared css instance and forces the TTreeNodes static constructor to run,
            /// which in turn initialises Unit.
            /// </summary>
            static MetaTTreeNodes()
            {
                css = new MetaTTreeNodes();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTreeNodes).TypeHandle);
            }

            public MetaTTreeNodes()
            {
                FInstanceTypeHandle = typeof(TTreeNodes).TypeHandle;
            }
        }

        /// <summary>
        /// These members delegate the TObject-style services (field and method lookup, message
        /// dispatch, freeing and class queries) to TObjectHelper, passing this instance or the
        /// class reference.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this , AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this , ref Message);
        }

        /// <summary>
        /// Runs Unit's static initialiser so that the AddModes table read by AddNode is ready
        /// before any node is added.
        /// </summary>
        static TTreeNodes()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TTreeNodes.MetaTTreeNodes Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(((Elrevia.Delphi.ClassReference)Self));
        }

        public static bool ClassNameIs(TTreeNodes.MetaTTreeNodes Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(((Elrevia.Delphi.ClassReference)Self) , Name);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(TTreeNodes.MetaTTreeNodes Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(((Elrevia.Delphi.ClassReference)Self));
        }

        public static Type ClassInfo(TTreeNodes.MetaTTreeNodes Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(((Elrevia.Delphi.ClassReference)Self));
        }

        public static bool InheritsFrom(TTreeNodes.MetaTTreeNodes Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(((Elrevia.Delphi.ClassReference)Self) , AClass);
        }

        public static MemberInfo MethodAddress(TTreeNodes.MetaTTreeNodes Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(((Elrevia.Delphi.ClassReference)Self) , AName);
        }

        public static string MethodName(TTreeNodes.MetaTTreeNodes Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(((Elrevia.Delphi.ClassReference)Self) , ACode);
        }
    }
}
