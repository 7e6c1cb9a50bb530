/*
 * Wraps one item of a native Win32 tree-view control as a node object. Its state flags, child flag
 * and parent-child links are read from and written to the native item through TreeView_GetItem,
 * TreeView_SetItem and related calls, using the tree view's window Handle and the node's ItemId.
 * Text, Data and the image indexes are also kept in fields; for text, and for images when the tree
 * view has image-index handlers, the native item receives the callback value instead. Navigation
 * asks the control for neighbouring item handles and maps them back to nodes through the owning
 * TTreeNodes' GetNode, and sorting, expanding, moving and streaming build on that navigation
 * recursively. Dispose sets Deleting first, after which the state reads and setters that check it
 * do nothing, and the persistence and object-helper members forward to TPersistentHelper and
 * TObjectHelper.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TTreeNode : MarshalByRefObject, IDisposable, IPersistentHelper
    {
        /// <summary>
        /// The TVIF_ values are item-mask flags choosing which tagTVITEM fields a get or set call
        /// uses, the TVIS_ values are bits and masks within tagTVITEM.state, and the TVE_ values
        /// are actions for TreeView_Expand; they follow the Win32 common-controls header values.
        /// </summary>
        private const uint TVIF_TEXT = 0x0001;
        private const uint TVIF_PARAM = 0x0004;
        private const uint TVIF_STATE = 0x0008;
        private const uint TVIF_HANDLE = 0x0010;
        private const uint TVIF_IMAGE = 0x0002;
        private const uint TVIF_SELECTEDIMAGE = 0x0020;
        private const uint TVIF_CHILDREN = 0x0040;
        private const uint TVIS_FOCUSED = 0x0001;
        private const uint TVIS_SELECTED = 0x0002;
        private const uint TVIS_CUT = 0x0004;
        private const uint TVIS_DROPHILITED = 0x0008;
        private const uint TVIS_EXPANDED = 0x0020;
        private const uint TVIS_OVERLAYMASK = 0x0F00;
        private const uint TVIS_STATEIMAGEMASK = 0xF000;
        private const int TVE_COLLAPSE = 0x0001;
        private const int TVE_EXPAND = 0x0002;
        private const int TVE_COLLAPSERESET = 0x8000;

        #region Protected methods
        /// <summary>
        /// Reads one state flag straight from the native item rather than from a cached field, so
        /// the answer reflects the control. Returns false while the node is being deleted, when
        /// TreeView_GetItem fails, or for a TNodeState not handled by the chain below.
        /// </summary>
        protected internal bool GetState(TNodeState NodeState)
        {
            var nodeInfo = default(tagTVITEM);
            var result = false;
            if (!Deleting)
            {
                // Only TVIF_STATE is requested, so the control fills just the state field; hItem
                // picks the item inside the control given by Handle.
                nodeInfo.mask = TVIF_STATE;
                nodeInfo.hItem = ItemId;
                if (Elrevia.Vcl.CommCtrl.Unit.TreeView_GetItem(Handle, ref nodeInfo) != (LongBool)0)
                {
                    //case
                    if (NodeState == TNodeState.nsCut)
                    {
                        result = (nodeInfo.state & TVIS_CUT) != 0;
                    } else if (NodeState == TNodeState.nsFocused)
                    {
                        result = (nodeInfo.state & TVIS_FOCUSED) != 0;
                    } else if (NodeState == TNodeState.nsSelected)
                    {
                        result = (nodeInfo.state & TVIS_SELECTED) != 0;
                    } else if (NodeState == TNodeState.nsExpanded)
                    {
                        result = (nodeInfo.state & TVIS_EXPANDED) != 0;
                    } else if (NodeState == TNodeState.nsDropHilited)
                    {
                        result = (nodeInfo.state & TVIS_DROPHILITED) != 0;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes one state flag to the native item. stateMask limits the change to that single
        /// bit, so the overlay, state-image and other flag bits are left as they are; an unhandled
        /// TNodeState leaves stateMask at zero, so the call changes nothing.
        /// </summary>
        protected internal void SetState(TNodeState NodeState, bool Value)
        {
            var stateInfo = default(tagTVITEM);
            if (!Deleting)
            {
                stateInfo.mask = TVIF_STATE;
                stateInfo.hItem = ItemId;
                //case
                if (NodeState == TNodeState.nsCut)
                {
                    stateInfo.stateMask = TVIS_CUT;
                } else if (NodeState == TNodeState.nsFocused)
                {
                    stateInfo.stateMask = TVIS_FOCUSED;
                } else if (NodeState == TNodeState.nsSelected)
                {
                    stateInfo.stateMask = TVIS_SELECTED;
                } else if (NodeState == TNodeState.nsExpanded)
                {
                    stateInfo.stateMask = TVIS_EXPANDED;
                } else if (NodeState == TNodeState.nsDropHilited)
                {
                    stateInfo.stateMask = TVIS_DROPHILITED;
                }
                // Setting the bit makes state equal to the mask (for nsSelected, 0x0002); clearing
                // writes 0, which still only affects the bit under the mask.
                if (Value)
                {
                    stateInfo.state = stateInfo.stateMask & 0xFFFFFFFFU;
                } else
                {
                    stateInfo.state = 0;
                }
                Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, stateInfo);
            }
        }

        /// <summary>
        /// Changes only the native selected bit, without going through SetSelected and
        /// TreeView_SelectItem.
        /// </summary>
        protected internal void SetSelectedBit(bool Value)
        {
            SetState(TNodeState.nsSelected, Value);
        }

        #region Virtual methods
        /// <summary>
        /// The explicit interface members forward to protected virtual ones, so callers holding an
        /// IPersistentHelper still reach overrides in subclasses.
        /// </summary>
        void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// The default delegates to TPersistentHelper with this node as the subject;
        /// DefineProperties and GetOwner below follow the same pattern.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentHelper.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        MarshalByRefObject IPersistentHelper.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }
        #endregion
        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Hands the node to TObjectHelper.Free; Delete calls this only after checking Deleting.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class nv : ClassReference
        {
            /// <summary>
            /// Records TTreeNode's type handle in FInstanceTypeHandle, so this class reference
            /// stands for TTreeNode in the static ClassName, ClassParent and InheritsFrom helpers
            /// below.
            /// </summary>
            public nv()
            {
                FInstanceTypeHandle = typeof(TTreeNode).TypeHandle;
            }

            /// <summary>
            /// Creates a new TTreeNode owned by AOwner, so nodes can be created through the class
            /// reference instead of a direct constructor call.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TTreeNodes AOwner)
            {
                return new TTreeNode(AOwner);
            }
        }

        /// <summary>
        /// These static helpers take the class reference as Self and delegate to TObjectHelper.
        /// </summary>
        public static string ClassName(nv Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(nv Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(nv Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(nv Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(nv Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(nv Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(nv Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion

        /// <summary>
        /// Sorts this node's children in the tree view's default order, because a null SortProc
        /// makes CustomSort fall back to DefaultTreeViewSort; ARecurse also sorts every descendant
        /// that has children.
        /// </summary>
        public bool AlphaSort([DefaultParameterValue(false)] bool ARecurse)
        {
            return CustomSort(null, null, ARecurse);
        }

        /// <summary>
        /// Owner.Changing() runs first, even when nothing is copied. Copies text, data, image
        /// indexes and the cut, focused, drop-target and has-children flags from another TTreeNode;
        /// children, Selected and Expanded are not copied. Any other source type goes to
        /// TPersistentHelper.Assign.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            Owner.Changing();
            if (!Deleting && Source is TTreeNode)
            {
                var SourceNode = (Source as TTreeNode);
                Text = SourceNode.Text;
                // Data is an object reference, so both nodes then refer to the same object.
                Data = SourceNode.Data;
                ImageIndex = SourceNode.ImageIndex;
                SelectedIndex = SourceNode.SelectedIndex;
                StateIndex = SourceNode.StateIndex;
                OverlayIndex = SourceNode.OverlayIndex;
                // These assignments go through the property setters, so each one also updates this
                // node's native item.
                Focused = SourceNode.Focused;
                DropTarget = SourceNode.DropTarget;
                Cut = SourceNode.Cut;
                HasChildren = SourceNode.HasChildren;
            } else
            {
                TPersistentHelper.Assign(this, Source);
            }
        }

        /// <summary>
        /// Same as Expand but with false; with Recurse the walk covers every descendant as well.
        /// </summary>
        public void Collapse(bool Recurse)
        {
            ExpandItem(false, Recurse);
        }

        /// <summary>
        /// Sorts the direct children of this native item through TreeView_SortChildrenCB. The
        /// managed compare procedure and Data travel to native code packed in a TTVCompareWrapper
        /// behind a GCHandle, whose value is passed as lParam; per the Win32 API the control hands
        /// that lParam to the compare callback, here the tree view's SortCallBack, on each
        /// comparison.
        /// </summary>
        public bool CustomSort(TTVCompareProc SortProc, [Elrevia.Vcl.Variant] object Data, [DefaultParameterValue(false)] bool ARecurse)
        {
            var result = false;
            if (!Deleting)
            {
                Owner.Changing();
                tagTVSORTCB sortInfo;
                TTVCompareWrapper wrapper;
                if (SortProc == null)
                {
                    // With no SortProc the tree view's own DefaultTreeViewSort decides the order.
                    wrapper.SortProc = new TTVCompareProc(Owner.Owner.DefaultTreeViewSort);
                } else
                {
                    wrapper.SortProc = SortProc;
                }
                sortInfo.lpfnCompare = new Elrevia.Vcl.CommCtrl.PFNTVCOMPARE(Owner.Owner.SortCallBack);
                wrapper.Data = Data;
                sortInfo.hParent = ItemId;
                // GCHandle.Alloc keeps the wrapper reachable while native code holds only its
                // handle value.
                sortInfo.lParam = (Int32)(IntPtr)GCHandle.Alloc(wrapper);
                try
                {
                    result = (uint)(Int32)Elrevia.Vcl.CommCtrl.Unit.TreeView_SortChildrenCB(Handle, sortInfo, 0) != 0;
                } finally
                {
                    var Arg0 = (IntPtr)sortInfo.lParam;
                    ((GCHandle)Arg0).Free();
                }
                // Recursion visits only children whose HasChildren flag is set, passing the same
                // SortProc and Data, so every level is sorted by the same rule; childless children
                // have nothing to sort.
                if (ARecurse)
                {
                    var temp = getFirstChild();
                    if (temp != null)
                    {
                        do
                        {
                            if (temp.HasChildren)
                            {
                                temp.CustomSort(SortProc, Data, true);
                            }
                            temp = temp.getNextSibling();
                        } while (temp != null);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing once deletion is under way, so calling Delete during a node's own teardown
        /// does not start a second one.
        /// </summary>
        public void Delete()
        {
            if (!Deleting)
            {
                Free();
            }
        }

        /// <summary>
        /// Per the Win32 tree-view API, TVE_COLLAPSE combined with TVE_COLLAPSERESET collapses the
        /// item and makes the control discard its child items; HasChildren is then cleared so no
        /// expand button remains.
        /// </summary>
        public void DeleteChildren()
        {
            Owner.Changing();
            if (!Deleting)
            {
                Elrevia.Vcl.CommCtrl.Unit.TreeView_Expand(TreeView.Handle, ItemId, TVE_COLLAPSE | TVE_COLLAPSERESET);
            }
            HasChildren = false;
        }

        /// <summary>
        /// TextOnly true passes -1 so only the label area is measured; false measures the whole
        /// row. A deleting node gets an empty rectangle.
        /// </summary>
        public Elrevia.Vcl.Types.TRect DisplayRect(bool TextOnly)
        {
            var result = default(Elrevia.Vcl.Types.TRect);
            if (!Deleting)
            {
                Elrevia.Vcl.CommCtrl.Unit.TreeView_GetItemRect(Handle, ItemId, ref result, (LongBool)(TextOnly ? -1 : 0));
            }
            return result;
        }

        /// <summary>
        /// Starts in-place label editing; the result is true only when the window and item handles
        /// exist and the native call returns a nonzero edit-control handle.
        /// </summary>
        public bool EditText()
        {
            var result = false;
            if (Handle != 0 && ItemId != IntPtr.Zero && Elrevia.Vcl.CommCtrl.Unit.TreeView_EditLabel(Handle, ItemId) != 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Cancel true passes -1, so the control discards the edited text; false keeps it.
        /// </summary>
        public void EndEdit(bool Cancel)
        {
            if (!Deleting)
            {
                Elrevia.Vcl.CommCtrl.Unit.TreeView_EndEditLabelNow(Handle, (LongBool)(Cancel ? -1 : 0));
            }
        }

        public void Expand(bool Recurse)
        {
            ExpandItem(true, Recurse);
        }

        /// <summary>
        /// Asks the native control for the first child and maps the returned item handle back to
        /// its TTreeNode through FOwner.GetNode; null when the window or item handle is zero.
        /// </summary>
        public TTreeNode getFirstChild()
        {
            TTreeNode result = null;
            if (Handle != 0 && ItemId != IntPtr.Zero)
            {
                var temp = FOwner;
                result = temp.GetNode(Elrevia.Vcl.CommCtrl.Unit.TreeView_GetChild(temp.Handle, ItemId));
            }
            return result;
        }

        [return: Elrevia.Vcl.Windows.HWND]
        public uint GetHandle()
        {
            return TreeView.Handle;
        }

        /// <summary>
        /// Walks siblings from the first child until getNextSibling returns null, so the cost grows
        /// with the number of children; null when there are no children.
        /// </summary>
        public TTreeNode GetLastChild()
        {
            var result = getFirstChild();
            if (result != null)
            {
                var temp = result;
                do
                {
                    result = temp;
                    temp = result.getNextSibling();
                } while (temp != null);
            }
            return result;
        }

        /// <summary>
        /// Returns the next node in pre-order across the whole tree, parent before children: the
        /// first child if any, else the next sibling, else the next sibling of the nearest ancestor
        /// that has one.
        /// </summary>
        public TTreeNode GetNext()
        {
            TTreeNode result = null;
            if (Handle != 0 && ItemId != IntPtr.Zero)
            {
                var temp = Elrevia.Vcl.CommCtrl.Unit.TreeView_GetChild(Handle, ItemId);
                if (temp == IntPtr.Zero)
                {
                    temp = Elrevia.Vcl.CommCtrl.Unit.TreeView_GetNextSibling(Handle, ItemId);
                }
                // Each step climbs one level with TreeView_GetParent and then tries that
                // ancestor's next sibling; the loop ends once a sibling is found or the climb
                // passes the root and cur becomes zero. Example: for C, only child of B, which is
                // only child of A, with A followed by D, the loop climbs to B, which has no next
                // sibling, then to A, and yields D.
                for (var cur = ItemId; temp == IntPtr.Zero && cur != IntPtr.Zero; cur = Elrevia.Vcl.CommCtrl.Unit.TreeView_GetParent(Handle, cur), temp = Elrevia.Vcl.CommCtrl.Unit.TreeView_GetNextSibling(Handle, cur))
                {
                }
                result = FOwner.GetNode(temp);
            }
            return result;
        }

        /// <summary>
        /// The sibling after Value is returned; this node itself plays no part, and a null Value
        /// gives null.
        /// </summary>
        public TTreeNode GetNextChild(TTreeNode Value)
        {
            if (Value != null)
            {
                return Value.getNextSibling();
            }
            return null;
        }

        public TTreeNode getNextSibling()
        {
            TTreeNode result = null;
            if (Handle != 0 && ItemId != IntPtr.Zero)
            {
                var temp = FOwner;
                result = temp.GetNode(Elrevia.Vcl.CommCtrl.Unit.TreeView_GetNextSibling(temp.Handle, ItemId));
            }
            return result;
        }

        /// <summary>
        /// Returns the next item the control shows, per TreeView_GetNextVisible; null unless
        /// IsVisible is true for this node.
        /// </summary>
        public TTreeNode GetNextVisible()
        {
            TTreeNode result = null;
            if (Handle != 0 && ItemId != IntPtr.Zero && IsVisible)
            {
                var temp = FOwner;
                result = temp.GetNode(Elrevia.Vcl.CommCtrl.Unit.TreeView_GetNextVisible(temp.Handle, ItemId));
            }
            return result;
        }

        /// <summary>
        /// Reverse of GetNext: the deepest last descendant of the previous sibling, or the parent
        /// when there is no previous sibling. Example: if the previous sibling B has a last child E
        /// with no children, the result is E; a first child returns its parent, and the first root
        /// node returns null.
        /// </summary>
        public TTreeNode GetPrev()
        {
            var result = getPrevSibling();
            if (result != null)
            {
                // Descends through GetLastChild until a node without children is reached.
                var temp = result;
                do
                {
                    result = temp;
                    temp = result.GetLastChild();
                } while (temp != null);
            } else
            {
                result = Parent;
            }
            return result;
        }

        public TTreeNode GetPrevChild(TTreeNode Value)
        {
            if (Value != null)
            {
                return Value.getPrevSibling();
            }
            return null;
        }

        public TTreeNode getPrevSibling()
        {
            TTreeNode result = null;
            if (Handle != 0 && ItemId != IntPtr.Zero)
            {
                var temp = FOwner;
                result = temp.GetNode(Elrevia.Vcl.CommCtrl.Unit.TreeView_GetPrevSibling(temp.Handle, ItemId));
            }
            return result;
        }

        public TTreeNode GetPrevVisible()
        {
            TTreeNode result = null;
            if (Handle != 0 && ItemId != IntPtr.Zero && IsVisible)
            {
                var temp = FOwner;
                result = temp.GetNode(Elrevia.Vcl.CommCtrl.Unit.TreeView_GetPrevVisible(temp.Handle, ItemId));
            }
            return result;
        }

        /// <summary>
        /// Walks up the Parent chain recursively and returns true when Value is an ancestor at any
        /// level; a node is not its own ancestor, and a root returns false. A null Value returns
        /// true without walking.
        /// </summary>
        public bool HasAsParent(TTreeNode Value)
        {
            if (Value != null)
            {
                if (Parent == null)
                {
                    return false;
                } else if (object.Equals(Parent, Value))
                {
                    return true;
                } else
                {
                    return Parent.HasAsParent(Value);
                }
            }
            return true;
        }

        /// <summary>
        /// Zero-based position of Value among the direct children, or -1 when Value is not one of
        /// them or there are no children. Example: for children a, b, c and Value b, the counter is
        /// 0 at a, 1 at b, and the loop breaks with temp still on b.
        /// </summary>
        public int IndexOf(TTreeNode Value)
        {
            var result = -1;
            var temp = getFirstChild();
            if (temp != null)
            {
                do
                {
                    result++;
                    if (object.Equals(temp, Value))
                    {
                        break;
                    }
                    temp = GetNextChild(temp);
                } while (temp != null);
            }
            // temp is null only when the walk ran off the end without a match, which turns the
            // count into -1.
            if (temp == null)
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Per TreeView_EnsureVisible, the control expands ancestors and scrolls as needed so the
        /// item can be seen.
        /// </summary>
        public void MakeVisible()
        {
            if (Handle != 0 && ItemId != IntPtr.Zero)
            {
                Elrevia.Vcl.CommCtrl.Unit.TreeView_EnsureVisible(Handle, ItemId);
            }
        }

        /// <summary>
        /// Moves this node and its subtree relative to Destination by rebuilding its native items
        /// through InternalMove. The tree view's OnChanging and OnChange handlers are unset for the
        /// duration and restored in finally, even if the move throws.
        /// </summary>
        public virtual void MoveTo(TTreeNode Destination, TNodeAttachMode Mode)
        {
            if (!Deleting)
            {
                TTreeNode Node;
                var OnChanging = TreeView.get_OnChanging();
                var OnChange = TreeView.get_OnChange();
                TreeView.set_OnChanging(null);
                TreeView.set_OnChange(null);
                try
                {
                    // The move is skipped when Destination lies inside this node's own subtree,
                    // since a node cannot become its own descendant. A null Destination passes
                    // this test and stands for the top level.
                    if (!(Destination?.HasAsParent(this) == true))
                    {
                        var AddMode = TAddMode.taAdd;
                        // For the sibling modes the new parent is Destination's parent; for the
                        // child modes it is Destination itself. Example: naAdd onto a node under P
                        // attaches this node to P's child list, while naAddChild attaches it
                        // beneath that node.
                        if (Destination != null && Mode != TNodeAttachMode.naAddChild && Mode != TNodeAttachMode.naAddChildFirst)
                        {
                            Node = Destination.Parent;
                        } else
                        {
                            Node = Destination;
                        }

                        //case
                        if (Mode == TNodeAttachMode.naAdd || Mode == TNodeAttachMode.naAddChild)
                        {
                            AddMode = TAddMode.taAdd;
                        } else if (Mode == TNodeAttachMode.naAddFirst || Mode == TNodeAttachMode.naAddChildFirst)
                        {
                            AddMode = TAddMode.taAddFirst;
                        } else if (Mode == TNodeAttachMode.naInsert)
                        {
                            Destination = Destination.getPrevSibling();
                            if (Destination == null)
                            {
                                AddMode = TAddMode.taAddFirst;
                            } else
                            {
                                AddMode = TAddMode.taInsert;
                            }
                        }
                        // A zero handle as the parent puts the new item at the root of the
                        // control.
                        IntPtr NodeHandle;
                        if (Node != null)
                        {
                            NodeHandle = Node.ItemId;
                        } else
                        {
                            NodeHandle = IntPtr.Zero;
                        }
                        // Destination equals this when this node was passed in, or for naInsert
                        // when this node already sits right before the original Destination; in
                        // both cases nothing moves.
                        if (!object.Equals(Destination, this))
                        {
                            InternalMove(Node, Destination, NodeHandle, AddMode);
                        }

                        // After the move the new parent is marked as having children and expanded,
                        // so the moved node is shown.
                        Node = Parent;
                        if (Node != null)
                        {
                            Node.HasChildren = true;
                            Node.Expanded = true;
                        }
                    }
                } finally
                {
                    TreeView.set_OnChanging(OnChanging);
                    TreeView.set_OnChange(OnChange);
                }
            }
        }

        #region Public properties
        /// <summary>
        /// Overlay and state indexes start at -1, which SetOverlayIndex and SetStateIndex turn into
        /// no overlay and no state image; image and selected indexes keep 0. ItemId stays zero here
        /// until FNodeId is set, as InternalMove does.
        /// </summary>
        public TTreeNode([In]TTreeNodes AOwner)
            : base()
        {
            TPersistentHelper.Create(this);
            FOverlayIndex = -1;
            FStateIndex = -1;
            FOwner = AOwner;
        }

        /// <summary>
        /// Disposed_ makes repeat calls do nothing. FDeleting is set right after Owner.Changing, so
        /// from then on the setters and state reads that check Deleting treat the node as gone
        /// while it is removed from the tree view's selection list and FSelected.
        /// </summary>
        public virtual void Dispose()
        {
            if(!Disposed_) {
            Owner.Changing();
            FDeleting = true;
            if (Owner.Owner != null)
            {
                Owner.Owner.selections.Remove(this);
            }
            if (object.Equals(Owner.Owner.FSelected, this))
            {
                Owner.Owner.FSelected = null;
            }
            // When this node is the parent's last remaining child, the parent loses its
            // has-children flag. tempState is 1 if this node is still found among the parent's
            // children and 0 otherwise, and CompareCount checks whether that equals the whole
            // child count. Example: a parent with only this node gives IndexOf 0, tempState 1, and
            // CompareCount(1) true.
            var temp = Parent;
            if (temp?.Deleting == false)
            {
                int tempState;
                if (temp.IndexOf(this) != -1)
                {
                    tempState = 1;
                } else
                {
                    tempState = 0;
                }
                if (temp.CompareCount(tempState))
                {
                    Expanded = false;
                    temp.HasChildren = false;
                }
            }
            // The tree view removes its bookkeeping for the node first; the native item is deleted
            // afterwards if one exists.
            if (Owner.Owner != null)
            {
                Owner.Owner.Delete(this);
            }
            if (ItemId != IntPtr.Zero)
            {
                Elrevia.Vcl.CommCtrl.Unit.TreeView_DeleteItem(Handle, ItemId);
            }
            Data = null;
            Disposed_ = true;
            }
        }

        /// <summary>
        /// True when the number of direct children equals CheckCount. The walk stops once the count
        /// passes CheckCount, so a check against one child costs at most two steps however many
        /// children there are. Example: CheckCount 1 with three children counts 1, then 2, and 2
        /// &gt; 1 returns false.
        /// </summary>
        internal bool CompareCount(int CheckCount)
        {
            var count = 0;
            var node = getFirstChild();
            while (node != null)
            {
                count++;
                node = node.GetNextChild(node);
                if (count > CheckCount)
                {
                    return false;
                }
            }
            return count == CheckCount;
        }

        /// <summary>
        /// Asks the tree view whether the expand or collapse may go ahead; false without asking
        /// when the node is deleting or has no children.
        /// </summary>
        internal bool DoCanExpand(bool Expand)
        {
            var result = false;
            if (!Deleting && HasChildren)
            {
                if (Expand)
                {
                    result = TreeView.CanExpand(this);
                } else
                {
                    result = TreeView.CanCollapse(this);
                }
            }
            return result;
        }

        /// <summary>
        /// Lets the tree view run its Expand or Collapse for this node; the native item itself is
        /// not changed here.
        /// </summary>
        internal void DoExpand(bool Expand)
        {
            if (!Deleting && HasChildren)
            {
                if (Expand)
                {
                    TreeView.Expand(this);
                } else
                {
                    TreeView.Collapse(this);
                }
            }
        }

        /// <summary>
        /// Non-recursive case: manualNotify is set on the tree view around the operation and
        /// cleared in finally. The tree view is asked first (DoCanExpand), its Expand or Collapse
        /// runs (DoExpand), and only then is TreeView_Expand sent; a refusal leaves action at 0 and
        /// nothing is sent.
        /// </summary>
        internal void ExpandItem(bool Expand, bool Recurse)
        {
            TTreeNode node;
            if (!Deleting)
            {
                if (Recurse)
                {
                    // Recursive case: the walk follows GetNext in pre-order and continues while
                    // the next node is a descendant of this one, stopping at the first node
                    // outside the subtree or at the end of the tree. Each node, this one included,
                    // gets a non-recursive call; GetNext follows native links, so children of
                    // collapsed nodes are reached too.
                    node = this;
                    do
                    {
                        node.ExpandItem(Expand, false);
                        node = node.GetNext();
                        if (node == null)
                        {
                            return;
                        }
                    } while (node.HasAsParent(this));
                } else
                {
                    TreeView.manualNotify = true;
                    try
                    {
                        var action = 0;
                        if (Expand)
                        {
                            if (DoCanExpand(true))
                            {
                                action = TVE_EXPAND;
                                DoExpand(true);
                            }
                        } else
                        {
                            if (DoCanExpand(false))
                            {
                                action = TVE_COLLAPSE;
                                DoExpand(false);
                            }
                        }
                        if (action != 0)
                        {
                            Elrevia.Vcl.CommCtrl.Unit.TreeView_Expand(Handle, ItemId, action);
                        }
                    } finally
                    {
                        TreeView.manualNotify = false;
                    }
                }
            }
        }

        /// <summary>
        /// Zero-based position of the node in a pre-order walk of the whole tree. The owner's node
        /// cache answers directly when it holds this node, and the very first node is 0; otherwise
        /// the code counts GetPrev steps back to the start. Example: for A with child B and B with
        /// child C, GetPrev from C gives B, then A, then null, so the result ends at 2.
        /// </summary>
        internal int GetAbsoluteIndex()
        {
            TNodeCache Cache;
            int result;
            Cache = Owner.FNodeCache;
            if (object.Equals(Cache.CacheNode, this))
            {
                Cache = Owner.FNodeCache;
                result = Cache.CacheIndex;
            } else if (IsFirstNode())
            {
                result = 0;
            } else
            {
                result = -1;
                TTreeNode temp;
                temp = this;
                if (temp != null)
                {
                    do
                    {
                        result++;
                        temp = temp.GetPrev();
                    } while (temp != null);
                }
            }
            return result;
        }

        internal bool GetExpanded()
        {
            return GetState(TNodeState.nsExpanded);
        }

        /// <summary>
        /// Number of ancestors: a root is level 0, its child 1. Each call walks the Parent chain,
        /// asking the native control at every step.
        /// </summary>
        internal int GetLevel()
        {
            TTreeNode Node;
            int result = 0;
            Node = Parent;
            if (Node != null)
            {
                do
                {
                    result++;
                    Node = Node.Parent;
                } while (Node != null);
            }
            return result;
        }

        /// <summary>
        /// The parent is not stored; each read asks the native control for the parent item and maps
        /// the handle through the owner's GetNode.
        /// </summary>
        internal TTreeNode GetParent()
        {
            TTreeNodes Tree;
            TTreeNode result = null;
            if (Handle != 0 && ItemId != IntPtr.Zero)
            {
                Tree = FOwner;
                result = Tree.GetNode(Elrevia.Vcl.CommCtrl.Unit.TreeView_GetParent(Tree.Handle, ItemId));
            }
            return result;
        }

        /// <summary>
        /// Reads the native cChildren field; only a positive count means children, so zero and
        /// negative values both give false.
        /// </summary>
        internal bool GetHasChildren()
        {
            bool Result = false;
            var Node = default(tagTVITEM);
            if (!Deleting)
            {
                Node.mask = TVIF_CHILDREN;
                Node.hItem = ItemId;
                if (Elrevia.Vcl.CommCtrl.Unit.TreeView_GetItem(Handle, ref Node) != (LongBool)0)
                {
                    Result = Node.cChildren > 0;
                }
            }
            return Result;
        }

        internal bool GetCut()
        {
            return GetState(TNodeState.nsCut);
        }

        internal bool GetDropTarget()
        {
            return GetState(TNodeState.nsDropHilited);
        }

        internal bool GetFocused()
        {
            return GetState(TNodeState.nsFocused);
        }

        /// <summary>
        /// Zero-based position among siblings, found by counting previous siblings. Example: the
        /// third child steps back twice before getPrevSibling returns null, giving 2.
        /// </summary>
        internal int GetIndex()
        {
            var temp = this;
            var result = -1;
            if (temp != null)
            {
                do
                {
                    result++;
                    temp = temp.getPrevSibling();
                } while (temp != null);
            }
            return result;
        }

        /// <summary>
        /// Returns the Index-th direct child by stepping through siblings; an Index of 0 or below
        /// yields the first child. When the children run out first, including when there are none,
        /// TreeViewError is raised with the list-index message.
        /// </summary>
        internal TTreeNode GetItem(int Index)
        {
            var result = getFirstChild();
            for (; result != null && Index > 0; result = GetNextChild(result), Index--)
            {
            }
            if (result == null)
            {
                var Temp = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError");
                var Args = new object[1];
                Args[0] = Index;
                Unit.TreeViewError(Elrevia.Vcl.Units.SysUtils.Format(Temp, Args));
            }
            return result;
        }

        internal bool GetSelected()
        {
            return GetState(TNodeState.nsSelected);
        }

        /// <summary>
        /// Counts direct children by walking siblings on every read; nothing is cached.
        /// </summary>
        internal int GetCount()
        {
            var result = 0;
            var temp = getFirstChild();
            if (temp != null)
            {
                do
                {
                    result++;
                    temp = temp.GetNextChild(temp);
                } while (temp != null);
            }
            return result;
        }

        /// <summary>
        /// The tree view is reached through the owning TTreeNodes collection.
        /// </summary>
        internal TCustomTreeView GetTreeView()
        {
            return Owner.Owner;
        }

        /// <summary>
        /// Rebuilds this node's native item in a new place: a new item is created and the old one
        /// deleted. HItem is the new parent's native handle, zero for the root, and for taInsert
        /// Node is the sibling to insert after.
        /// </summary>
        internal void InternalMove(TTreeNode ParentNode,
                                   TTreeNode Node,
                                   IntPtr HItem,
                                   TAddMode AddMode)
        {
            int ChildIndex;
            TTreeNodes NodeOwner;
            Owner.Changing();
            IntPtr InsertAfter;
            if (AddMode == TAddMode.taInsert && Node != null)
            {
                InsertAfter = Node.ItemId;
            } else
            {
                InsertAfter = IntPtr.Zero;
            }
            // HasChildren and Selected are captured before the old item goes away, so they can be
            // reapplied to the new one at the end.
            var WasHasChildren = HasChildren;
            var WasSelected = Selected;
            // If this is the old parent's only child, that parent is collapsed and loses its
            // has-children flag, as it will be empty after the move.
            if (Parent != null && Parent.CompareCount(1))
            {
                Parent.Expanded = false;
                Parent.HasChildren = false;
            }
            // lParam of the old native item is set to 0 before a second item is created for this
            // same node through CreateItem(this).
            var Item = default(tagTVITEM);
            Item.mask = TVIF_PARAM;
            Item.hItem = ItemId;
            Item.lParam = 0;
            Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, Item);
            NodeOwner = Owner;
            // The returned handle replaces HItem and from here on is this node's new item; it is
            // registered in the owner's FNodeHashTable against this node. A zero handle raises
            // EOutOfResources.
            HItem = NodeOwner.AddItem(HItem, InsertAfter, NodeOwner.CreateItem(this), AddMode);
            Owner.FNodeHashTable.Add(HItem, this);
            if (HItem == IntPtr.Zero)
            {
                throw new Elrevia.Vcl.Classes.EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInsertError"));
            }
            // Children are moved last to first, each with taAddFirst under the new item, which
            // keeps their order. Example: a, b, c are added as c, then b before it, then a, giving
            // a, b, c. this[ChildIndex] still finds them under the old item because FNodeId is
            // switched only later.
            ChildIndex = Count - 1;
            if (ChildIndex >= 0)
            {
                do
                {
                    this[ChildIndex].InternalMove(this, null, HItem, TAddMode.taAddFirst);
                    ChildIndex--;
                } while (ChildIndex != -1);
            }
            // Only after the whole subtree has been rebuilt is the old item deleted and ItemId
            // switched to the new handle.
            Elrevia.Vcl.CommCtrl.Unit.TreeView_DeleteItem(Handle, ItemId);
            FNodeId = HItem;
            // Assign(this) feeds the node's own values back through the setters, now addressed to
            // the new ItemId; the captured HasChildren and Selected are then restored.
            Assign(this);
            HasChildren = WasHasChildren;
            Selected = WasSelected;
        }

        /// <summary>
        /// Equal when Text matches under CompareStr and Data is equal under object.Equals; image
        /// indexes, state and children are not compared.
        /// </summary>
        internal bool IsEqual(TTreeNode Node)
        {
            int Result;
            if (Elrevia.Delphi.Units.System.CompareStr(Text, Node.Text) != 0 || !object.Equals(Data, Node.Data))
            {
                Result = 0;
            } else 
            {
                Result = 1; 
            }
            return Result != 0;
        }

        /// <summary>
        /// A node counts as visible when the control returns a text rectangle for it; per the Win32
        /// API, TreeView_GetItemRect fails for items hidden inside a collapsed parent. A deleting
        /// node is never visible.
        /// </summary>
        internal bool GetIsVisible()
        {
            bool Result;
            var r = default(Elrevia.Vcl.Types.TRect);
            if (Deleting || Elrevia.Vcl.CommCtrl.Unit.TreeView_GetItemRect(Handle, ItemId, ref r, unchecked((LongBool)(-1))) == (LongBool)0)
            {
                Result = false;
            } else 
            { 
                Result = true; 
            }
            return Result;
        }

        /// <summary>
        /// Any failed size check while reading a node stream raises EReadError.
        /// </summary>
        private static void CheckReadSize(bool Valid)
        {
            if (!Valid)
            {
                throw new Elrevia.Vcl.Classes.EReadError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SReadError"));
            }
        }

        /// <summary>
        /// Reads one node record and then its children from the stream, with single-byte text. A
        /// record is a 4-byte size followed by a block of that many bytes holding a TNodeInfo with
        /// the text at its end. The size is checked against the bytes left in the stream before the
        /// buffer is allocated, so a bad length fails with EReadError rather than reading past the
        /// data.
        /// </summary>
        internal void ReadData(TStream Stream, TNodeInfo Info)
        {
            Owner.Changing();
            TTreeNode Node;
            var Size = 0;
            Stream.ReadBuffer(ref Size, 4);
            CheckReadSize(Size >= 0 && Size <= Stream.Size - Stream.Position);
            var InfoBytes = new byte[Size < 0 ? 0 : Size];
            Stream.ReadBuffer(InfoBytes, Size);
            Info = (TNodeInfo)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(InfoBytes, typeof(TNodeInfo));
            // TextLen counts bytes here, and the text is the last TextLen bytes of the block.
            // Example: Size 40 and TextLen 6 take bytes 34 to 39.
            CheckReadSize(Info.TextLen >= 0 && Info.TextLen <= Size);
            var TextBytes = new byte[Info.TextLen];
            System.Array.Copy(InfoBytes, Size - Info.TextLen, TextBytes, 0, Info.TextLen);
            Text = Elrevia.Delphi.Units.System.StringOf(TextBytes);
            ImageIndex = Info.ImageIndex;
            SelectedIndex = Info.SelectedIndex;
            StateIndex = Info.StateIndex;
            OverlayIndex = Info.OverlayIndex;
            Data = Info.Data;
            // Info.Count child records follow in the stream; each child is added under this node,
            // read recursively, and then announced to the tree view through Added.
            var ItemCount = Info.Count;
            for (var I = 0; I < ItemCount; I++)
            {
                Node = Owner.AddChild(this, "");
                Node.ReadData(Stream, Info);
                Owner.Owner.Added(Node);
            }
        }

        /// <summary>
        /// Same record layout as ReadData and the one WriteData writes, except that TextLen counts
        /// two-byte characters, so the text is the last TextLen * 2 bytes of the block. Example:
        /// TextLen 5 takes the last 10 bytes.
        /// </summary>
        internal void ReadDataWide(TStream Stream, TNodeInfo Info)
        {
            Owner.Changing();
            TTreeNode Node;
            var Size = 0;
            Stream.ReadBuffer(ref Size, 4);
            CheckReadSize(Size >= 0 && Size <= Stream.Size - Stream.Position);
            var InfoBytes = new byte[Size < 0 ? 0 : Size];
            Stream.ReadBuffer(InfoBytes, Size);
            Info = (TNodeInfo)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(InfoBytes, typeof(TNodeInfo));
            CheckReadSize(Info.TextLen >= 0 && (Info.TextLen << 1) <= Size);
            var TextBytes = new byte[Info.TextLen << 1];
            System.Array.Copy(InfoBytes, Size - TextBytes.Length, TextBytes, 0, TextBytes.Length);
            Text = Elrevia.Delphi.Units.System.WideStringOf(TextBytes);
            ImageIndex = Info.ImageIndex;
            SelectedIndex = Info.SelectedIndex;
            StateIndex = Info.StateIndex;
            OverlayIndex = Info.OverlayIndex;
            Data = Info.Data;
            var ItemCount = Info.Count;
            for (var I = 0; I < ItemCount; I++)
            {
                Node = Owner.AddChild(this, "");
                Node.ReadDataWide(Stream, Info);
                Owner.Owner.Added(Node);
            }
        }

        /// <summary>
        /// Sets cChildren to 1 or 0 on the native item, which decides whether the control draws an
        /// expand button, even before real child items exist.
        /// </summary>
        internal void SetHasChildren(bool Value)
        {
            var Node = default(tagTVITEM);
            if (!Deleting)
            {
                Node.mask = TVIF_CHILDREN;
                Node.hItem = ItemId;
                Node.cChildren = (sbyte)(Value ? 1 : 0);
                Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, Node);
            }
        }

        internal void SetCut(bool Value)
        {
            if (Value != Cut)
            {
                SetState(TNodeState.nsCut, Value);
            }
        }

        /// <summary>
        /// Stores the new value only when it differs under object.Equals. When the tree sorts by
        /// data, an OnCompare handler is set and the node is in the tree (FInTree), its sibling
        /// list is re-sorted: the parent's children, or the top level through the tree view.
        /// </summary>
        internal void SetData(object Value)
        {
            if (!Deleting && !object.Equals(Value, Data))
            {
                FData = Value;
                var SortType = TreeView.SortType;
                if (SortType == TSortType.stData || SortType == TSortType.stBoth)
                {
                    if (TreeView.get_OnCompare() != null && !Deleting && FInTree)
                    {
                        if (Parent != null)
                        {
                            Parent.AlphaSort(false);
                        } else
                        {
                            TreeView.AlphaSort(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting true makes this item the control's drop target. Clearing only touches the
        /// control when this node is the current target, so clearing another node leaves the real
        /// target highlighted.
        /// </summary>
        internal void SetDropTarget(bool Value)
        {
            if (Handle != 0 && ItemId != IntPtr.Zero)
            {
                if (Value)
                {
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_SelectDropTarget(Handle, ItemId);
                } else if (DropTarget)
                {
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_SelectDropTarget(Handle, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Copies Value's properties into the existing child at Index; the child object itself is
        /// not replaced.
        /// </summary>
        internal void SetItem(int Index, TTreeNode Value)
        {
            this[Index].Assign(Value);
        }

        /// <summary>
        /// Goes through Expand or Collapse without recursion, so the tree view's can-expand check
        /// and its expand or collapse handling run.
        /// </summary>
        internal void SetExpanded(bool Value)
        {
            if (Value != Expanded)
            {
                if (Value)
                {
                    Expand(false);
                } else
                {
                    Collapse(false);
                }
            }
        }

        internal void SetFocused(bool Value)
        {
            if (Value != Focused)
            {
                SetState(TNodeState.nsFocused, Value);
            }
        }

        /// <summary>
        /// Image shown when the node is not selected; the value is kept in FImageIndex.
        /// </summary>
        [Browsable(false)]
        public int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return FImageIndex;
            }
            [param: TImageIndex]
            set
            {
                SetImageIndex(value);
            }
        }

        /// <summary>
        /// When the tree view has an OnGetImageIndex handler, the native item gets -1, the
        /// common-controls callback value, so the control asks for the image when drawing; the
        /// value still goes into FImageIndex. An equal value skips the native call.
        /// </summary>
        internal void SetImageIndex([TImageIndex] int Value)
        {
            var Node = default(tagTVITEM);
            if (!Deleting)
            {
                if (Value != ImageIndex)
                {
                    FImageIndex = Value;
                    Node.mask = TVIF_IMAGE | TVIF_HANDLE;
                    Node.hItem = ItemId;
                    if (Owner.Owner.get_OnGetImageIndex() != null)
                    {
                        Node.iImage = -1;
                    } else
                    {
                        Node.iImage = FImageIndex;
                    }
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, Node);
                }
            }
        }

        [Browsable(false)]
        public int OverlayIndex
        {
            get
            {
                return FOverlayIndex;
            }
            set
            {
                SetOverlayIndex(value);
            }
        }

        /// <summary>
        /// Writes the index into the overlay bits of the item state, shifted by one, so -1 becomes
        /// overlay 0, meaning none, and index 0 becomes overlay 1; stateMask limits the write to
        /// those bits.
        /// </summary>
        internal void SetOverlayIndex(int Value)
        {
            var Node = default(tagTVITEM);
            if (!Deleting)
            {
                if (Value != OverlayIndex)
                {
                    FOverlayIndex = Value;
                    Node.mask = TVIF_STATE | TVIF_HANDLE;
                    Node.stateMask = TVIS_OVERLAYMASK;
                    Node.hItem = ItemId;
                    Node.state = (uint)Elrevia.Vcl.CommCtrl.Unit.IndexToOverlayMask(FOverlayIndex + 1);
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, Node);
                }
            }
        }

        [Browsable(false)]
        public int SelectedIndex
        {
            get
            {
                return FSelectedIndex;
            }
            set
            {
                SetSelectedIndex(value);
            }
        }

        /// <summary>
        /// Same pattern as SetImageIndex for the image used while the node is selected, with
        /// OnGetSelectedIndex deciding whether -1 is sent.
        /// </summary>
        internal void SetSelectedIndex(int Value)
        {
            var Node = default(tagTVITEM);
            if (!Deleting)
            {
                if (Value != SelectedIndex)
                {
                    FSelectedIndex = Value;
                    Node.mask = TVIF_SELECTEDIMAGE | TVIF_HANDLE;
                    Node.hItem = ItemId;
                    if (Owner.Owner.get_OnGetSelectedIndex() != null)
                    {
                        Node.iSelectedImage = -1;
                    } else
                    {
                        Node.iSelectedImage = FSelectedIndex;
                    }
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, Node);
                }
            }
        }

        [Browsable(false)]
        public bool Selected
        {
            get
            {
                return GetSelected();
            }
            set
            {
                SetSelected(value);
            }
        }

        /// <summary>
        /// Selecting calls TreeView_SelectItem with this item; deselecting sends a zero item,
        /// clearing the control's selection. When the value already matches and the tree holds a
        /// multi-selection of more than one node, the tree view's Select is called for this node
        /// with an empty shift state.
        /// </summary>
        internal void SetSelected(bool Value)
        {
            if (!Deleting && Handle != 0 && ItemId != IntPtr.Zero)
            {
                if (Value != Selected)
                {
                    if (Value)
                    {
                        Elrevia.Vcl.CommCtrl.Unit.TreeView_SelectItem(Handle, ItemId);
                    } else
                    {
                        if (Selected)
                        {
                            Elrevia.Vcl.CommCtrl.Unit.TreeView_SelectItem(Handle, IntPtr.Zero);
                        }
                    }
                } else
                {
                    if (TreeView.MultiSelect && TreeView.selections.Count > 1)
                    {
                        TreeView.Select(this, default(TShiftState));
                    }
                }
            }
        }

        [Browsable(false)]
        public int StateIndex
        {
            get
            {
                return FStateIndex;
            }
            set
            {
                SetStateIndex(value);
            }
        }

        /// <summary>
        /// FStateIndex keeps the value as given, while the native state-image slot written is Value
        /// for 0 or more and 0 for -1. Example: 3 becomes 2, then 3 again after the +1; -1 is left
        /// as is and becomes 0. Only the state-image bits change.
        /// </summary>
        internal void SetStateIndex(int Value)
        {
            var Node = default(tagTVITEM);
            if (!Deleting)
            {
                if (Value != StateIndex)
                {
                    FStateIndex = Value;
                    if (Value >= 0)
                    {
                        Value--;
                    }
                    Node.mask = TVIF_STATE | TVIF_HANDLE;
                    Node.stateMask = TVIS_STATEIMAGEMASK;
                    Node.hItem = ItemId;
                    Node.state = (uint)Elrevia.Vcl.CommCtrl.Unit.IndexToStateImageMask(Value + 1);
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, Node);
                }
            }
        }

        [Browsable(false)]
        public string Text
        {
            get
            {
                return FText;
            }
            [param: In]
            set
            {
                SetText(value);
            }
        }

        /// <summary>
        /// The node keeps the real string in FText, and the native item gets the text-callback
        /// pointer (-1), so the control fetches the text when it needs it. An unchanged string
        /// under CompareStr skips everything; when the tree sorts by text and the node is in the
        /// tree, its sibling list is re-sorted.
        /// </summary>
        internal void SetText([In] string Value)
        {
            var Node = default(tagTVITEM);
            if (!Deleting)
            {
                if (Elrevia.Delphi.Units.System.CompareStr(Value, Text) != 0)
                {
                    FText = Value;
                    Node.mask = TVIF_TEXT;
                    Node.hItem = ItemId;
                    Node.pszText = ((IntPtr)(-1));
                    Elrevia.Vcl.CommCtrl.Unit.TreeView_SetItem(Handle, Node);
                    var SortType = TreeView.SortType;
                    if (SortType == TSortType.stText || SortType == TSortType.stBoth)
                    {
                        if (FInTree)
                        {
                            if (Parent != null)
                            {
                                Parent.AlphaSort(false);
                            } else
                            {
                                TreeView.AlphaSort(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes this node and then its subtree in pre-order, each as a 4-byte size, the TNodeInfo
        /// bytes and the text as two-byte characters, the layout ReadDataWide reads back. Text is
        /// cut to 510 bytes so its character count fits the byte-sized TextLen. Example: a
        /// 300-character label gives 600 bytes, cut to 510, so TextLen is 255 and Size is the
        /// TNodeInfo size plus 510.
        /// </summary>
        internal void WriteData(TStream Stream, TNodeInfo Info)
        {
            int Last, Index, TextSize, Size;
            byte[] InfoBytes;
            byte[] TextBytes = Elrevia.Delphi.Units.System.WideBytesOf(Text);
            TextSize = TextBytes?.Length ?? 0;
            if (TextSize > 510)
            {
                TextSize = 510;
            }
            Size = Marshal.SizeOf(typeof(TNodeInfo)) + TextSize;
            Info.TextLen = (byte)(TextSize >> 1);
            Info.ImageIndex = ImageIndex;
            Info.SelectedIndex = SelectedIndex;
            Info.OverlayIndex = OverlayIndex;
            Info.StateIndex = StateIndex;
            Info.Data = Data;

            // Info.Count tells the reader how many child records follow this one.
            var ItemCount = Count;
            Info.Count = ItemCount;
            InfoBytes = Elrevia.Vcl.WinUtils.Unit.StructureToBytes(Info);
            Stream.WriteBuffer(Size, 4);
            // Size - TextSize equals the TNodeInfo size, so only the structure part of InfoBytes
            // is written before the text.
            Stream.WriteBuffer(InfoBytes, Size - TextSize);
            Stream.WriteBuffer(TextBytes, TextSize);
            Last = ItemCount - 1;
            Index = 0;
            if (Last >= Index)
            {
                Last++;
                do
                {
                    this[Index].WriteData(Stream, Info);
                    Index++;
                } while (Index != Last);
            }
        }

        /// <summary>
        /// Recomputed on each read by GetAbsoluteIndex unless the owner's node cache holds this
        /// node.
        /// </summary>
        [Browsable(false)]
        public int AbsoluteIndex
        {
            get
            {
                return GetAbsoluteIndex();
            }
        }

        /// <summary>
        /// True only for a top-level node with no previous sibling; a deleting node never counts.
        /// </summary>
        public bool IsFirstNode()
        {
            int Result;
            if (Deleting || Parent != null || getPrevSibling() != null)
            {
                Result = 0;
            } else
            {
                Result = 1;
            }
            return Result != 0;
        }

        [Browsable(false)]
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        [Browsable(false)]
        public bool Cut
        {
            get
            {
                return GetCut();
            }
            set
            {
                SetCut(value);
            }
        }

        [Browsable(false)]
        public object Data
        {
            get
            {
                return FData;
            }
            set
            {
                SetData(value);
            }
        }

        /// <summary>
        /// Becomes true at the start of Dispose; setters and state reads that check it then do
        /// nothing.
        /// </summary>
        [Browsable(false)]
        public bool Deleting
        {
            get
            {
                return FDeleting;
            }
        }

        [Browsable(false)]
        public bool Focused
        {
            get
            {
                return GetFocused();
            }
            set
            {
                SetFocused(value);
            }
        }

        [Browsable(false)]
        public bool DropTarget
        {
            get
            {
                return GetDropTarget();
            }
            set
            {
                SetDropTarget(value);
            }
        }

        [Browsable(false)]
        public bool Expanded
        {
            get
            {
                return GetExpanded();
            }
            set
            {
                SetExpanded(value);
            }
        }

        /// <summary>
        /// The owning tree view's window handle, not a per-node one; the navigation methods treat
        /// zero as no control.
        /// </summary>
        [Browsable(false)]
        public uint Handle
        {
            [return: Elrevia.Vcl.Windows.HWND]
            get
            {
                return GetHandle();
            }
        }

        [Browsable(false)]
        public bool HasChildren
        {
            get
            {
                return GetHasChildren();
            }
            set
            {
                SetHasChildren(value);
            }
        }

        [Browsable(false)]
        public int Index
        {
            get
            {
                return GetIndex();
            }
        }

        [Browsable(false)]
        public bool IsVisible
        {
            get
            {
                return GetIsVisible();
            }
        }

        /// <summary>
        /// Child by position through GetItem; the setter copies properties with Assign rather than
        /// replacing the child.
        /// </summary>
        [Browsable(false)]
        public TTreeNode this[int Index]
        {
            get
            {
                return GetItem(Index);
            }
            set
            {
                SetItem(Index, value);
            }
        }

        /// <summary>
        /// Native item handle for this node inside the control; zero until an item is attached.
        /// </summary>
        [Browsable(false)]
        public IntPtr ItemId
        {
            get
            {
                return FNodeId;
            }
        }

        [Browsable(false)]
        public int Level
        {
            get
            {
                return GetLevel();
            }
        }

        [Browsable(false)]
        public TTreeNodes Owner
        {
            get
            {
                return FOwner;
            }
        }

        /// <summary>
        /// Asked of the native control on every read.
        /// </summary>
        [Browsable(false)]
        public TTreeNode Parent
        {
            get
            {
                return GetParent();
            }
        }

        [Browsable(false)]
        public TCustomTreeView TreeView
        {
            get
            {
                return GetTreeView();
            }
        }

        #endregion
    }
}
