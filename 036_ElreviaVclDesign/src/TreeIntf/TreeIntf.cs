/*
 * Mirrors design-time objects as a tree of sprigs for display in a tree view. Each sprig wraps an
 * item and owns its child list. It links to its parent and to a shared root, and it may be bound
 * to one tree node. Most actions that reach the designer or the view are forwarded to the root and
 * do nothing when no root is set: selection, change notices, update batching and getting a
 * designer. FigureParent works out where a sprig belongs from a parent property named by its
 * metaclass or from the component's parent, then Add moves it there; FigureChildren adds
 * collection sprigs for collection-valued properties. Searches by item, name, class or path walk
 * the children depth first. TSprigTreeNode is the node type created for sprigs: on disposal it
 * asks its sprig to drop the link, and the sprig clears the node's Data before deleting it, so
 * each side lets go of the other.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.TreeIntf
{
    using TTypeKinds = Elrevia.Vcl.TypInfo.TTypeKinds;

    public partial class TSprig : TInformant
    {
        /// <summary>
        /// Type-kind filter passed to every property lookup here, both for the parent property and
        /// when listing collection properties in FigureChildren.
        /// </summary>
        private static readonly TTypeKinds ClassPropKinds = (TTypeKinds)128;
        /// <summary>
        /// Bit tested against the tree view's component state in ClearTreeNode; while it is set,
        /// nodes are unlinked but not deleted.
        /// </summary>
        private const int CsDestroying = 8;

        /// <summary>
        /// Shared root, set by Add only when the sprig has none yet; the forwarding methods do
        /// nothing while it is null.
        /// </summary>
        internal TRootSprig FRoot;
        internal TSprig FParent;
        /// <summary>
        /// Owned children, created lazily by Add; null means no children, which Count and GetItem
        /// treat as empty.
        /// </summary>
        internal TObjectList FItems;
        /// <summary>
        /// Wrapped design object; Invalidate and Dispose set it to null, after which every
        /// Item-based test sees an item-less sprig.
        /// </summary>
        internal MarshalByRefObject FItem;
        internal TTreeNode FTreeNode;
        internal int FImageIndex;
        /// <summary>
        /// Caption last written to the tree node, already passed through TrimCaption.
        /// </summary>
        internal string FCaption;
        internal bool FExpanded;
        internal bool FInvalid;
        /// <summary>
        /// Set on the first FigureChildren call for a sprig with an item, so later calls do
        /// nothing.
        /// </summary>
        internal bool FCollectionsFigured;
        internal bool FHidden;
        /// <summary>
        /// Whether FHidden holds a worked-out answer; the constructor marks item-less sprigs as
        /// already known to be hidden.
        /// </summary>
        internal bool FHiddenValid;
        /// <summary>
        /// Expanding spreads upward: setting true also sets Expanded on the parent, which repeats
        /// up the chain, so expanding a deep sprig expands each ancestor. Collapsing affects only
        /// this sprig.
        /// </summary>
        internal void SetExpanded([In] bool f)
        {
            if (FExpanded != f)
            {
                FExpanded = f;
                if (Expanded && Parent != null)
                    Parent.Expanded = true;
            }
        }

        /// <summary>
        /// Returns null when there is no child list, otherwise the cast entry; callers keep Index
        /// within 0..Count()-1.
        /// </summary>
        protected internal TSprig GetItem(int Index)
        {
            TSprig f = null;
            if (FItems != null)
                f = (FItems[Index] as TSprig);
            return f;
        }

        /// <summary>
        /// Name path of the item, or empty for an item-less sprig; Name and Path build on this.
        /// </summary>
        protected internal virtual string UniqueName()
        {
            string f = "";
            if (Item != null)
                f = TPersistentHelper.GetNamePath(Item);
            return f;
        }

        /// <summary>
        /// Example: name "Button1", label "OK", class display on, class "TButton" gives "Button1
        /// {OK} (TButton)". An empty name with a label gives "&lt;?&gt; {OK}". When AClass is
        /// empty, the item's own class name is used, and an item-less sprig gets no suffix.
        /// </summary>
        protected internal string CaptionFor([In] string AName, [In, DefaultParameterValue("")] string ALabel, [In, DefaultParameterValue("")] string AClass)
        {
            string f = AName;
            if (!string.IsNullOrEmpty(ALabel))
            {
                if (string.IsNullOrEmpty(f))
                    f = "<?>";
                f = Elrevia.Vcl.Units.SysUtils.Format("%s {%s}", new object[] { f, ALabel });
            }
            if (Unit.GShowClassNameInTreeView)
                if (!string.IsNullOrEmpty(AClass))
                    f = Elrevia.Vcl.Units.SysUtils.Format("%s (%s)", new object[] { f, AClass });
                else if (Item != null)
                    f = Elrevia.Vcl.Units.SysUtils.Format("%s (%s)", new object[] { f, TObjectHelper.ClassName(TObjectHelper.ClassType(Item)) });
            return f;
        }

        /// <summary>
        /// Calls Reparent on each child from the last index down, so a child that Reparent removes
        /// from this list does not shift the children still to be visited.
        /// </summary>
        protected internal void ReparentChildren()
        {
            int f = (Count()) - 1;
            if (f >= 0)
            {
                do
                {
                    get_Items(f).Reparent();
                    f--;
                } while (f != -1);
            }
        }

        /// <summary>
        /// Selection and change notices are handled by the root; a sprig not yet under a root drops
        /// them.
        /// </summary>
        protected internal virtual void SelectItems([In] MarshalByRefObject[] AItems, [In, DefaultParameterValue(true)] bool ARuntimeChange)
        {
            if (Root != null)
                Root.SelectItems(AItems, ARuntimeChange);
        }

        protected internal virtual void RuntimeChange()
        {
            if (Root != null)
                Root.RuntimeChange();
        }

        protected internal virtual void DesigntimeChange()
        {
            if (Root != null)
                Root.DesigntimeChange();
        }

        /// <summary>
        /// Depth-first search. It first checks this sprig, then each child in list order. A child's
        /// own item is tested before its subtree is searched when Recurse is set, and the first
        /// match wins. A null AItem finds nothing.
        /// </summary>
        protected internal virtual TSprig FindItem(MarshalByRefObject AItem, bool Recurse)
        {
            TSprig f, h = null;
            if (AItem != null)
                if (object.Equals(AItem, Item))
                    h = this;
                else
                {
                    int j = 0;
                    int g = (Count()) - 1;
                    int i = j;
                    if (g >= i)
                    {
                        // g is raised to Count so the do-while visits i = 0..Count-1; the same
                        // pattern is used by the other searches.
                        g++;
                        do
                        {
                            f = get_Items(i);
                            if (object.Equals(f.Item, AItem))
                            {
                                h = f;
                                break;
                            }
                            else
                                if (Recurse)
                                {
                                    h = f.FindItem(AItem, true);
                                    if (h != null)
                                        break;
                                }
                            i++;
                        } while (i != g);
                    }
                }
            return h;
        }

        /// <summary>
        /// Names are compared case-insensitively with AnsiSameText. With a class, the item must
        /// also be an instance of that class's instance type, and the class is passed on when
        /// recursing. An empty name finds nothing.
        /// </summary>
        protected internal virtual TSprig FindItemByName([In] string AName, [TAliasType(typeof(TClass))] TClass AClass, bool Recurse)
        {
            TSprig f, g = null;
            if (!string.IsNullOrEmpty(AName))
            {
                if (AClass == null)
                    if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(Name(), AName))
                        g = this;
                    else
                    {
                        int i = 0;
                        int h = (Count()) - 1;
                        int j = i;
                        if (h >= j)
                        {
                            h++;
                            do
                            {
                                f = get_Items(j);
                                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(f.Name(), AName))
                                {
                                    g = f;
                                    break;
                                }
                                else
                                    if (Recurse)
                                    {
                                        g = f.FindItemByName(AName, null, true);
                                        if (g != null)
                                            break;
                                    }
                                j++;
                            } while (j != h);
                        }
                    }
                else
                    if (AClass.InstanceType().IsInstanceOfType(Item) && Elrevia.Vcl.Units.SysUtils.AnsiSameText(Name(), AName))
                    g = this;
                else
                {
                    int k = 0;
                    int h = (Count()) - 1;
                    int j = k;
                    if (h >= j)
                    {
                        h++;
                        do
                        {
                            f = get_Items(j);
                            if (AClass.InstanceType().IsInstanceOfType(f.Item) && Elrevia.Vcl.Units.SysUtils.AnsiSameText(f.Name(), AName))
                            {
                                g = f;
                                break;
                            }
                            else
                                if (Recurse)
                                {
                                    g = f.FindItemByName(AName, AClass, true);
                                    if (g != null)
                                        break;
                                }
                            j++;
                        } while (j != h);
                    }
                }
            }
            return g;
        }

        /// <summary>
        /// Compares whole backslash-joined paths from Path. Descent goes through FindPath, which
        /// calls the virtual FindItemByPath, so an override is used at every level.
        /// </summary>
        protected internal virtual TSprig FindItemByPath([In] string APath, [In, DefaultParameterValue(true)] bool Recurse)
        {
            TSprig f, h = null;
            if (!string.IsNullOrEmpty(APath))
                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(Path(), APath))
                    h = this;
                else
                {
                    int j = 0;
                    int g = (Count()) - 1;
                    int i = j;
                    if (g >= i)
                    {
                        g++;
                        do
                        {
                            f = get_Items(i);
                            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(f.Path(), APath))
                            {
                                h = f;
                                break;
                            }
                            else
                                if (Recurse)
                                {
                                    h = f.FindPath(APath, true);
                                    if (h != null)
                                        break;
                                }
                            i++;
                        } while (i != g);
                    }
                }
            return h;
        }

        /// <summary>
        /// Without a root, gives false and a null designer; Hidden and Construct test the result
        /// before using the designer.
        /// </summary>
        protected internal virtual bool GetDesigner(out IDesigner ADesigner)
        {
            if (Root != null)
                return Root.GetDesigner(out ADesigner);
            else
            {
                ADesigner = null;
                return false;
            }
        }

        [return: TImageIndex]
        protected internal virtual int GetImageIndex()
        {
            // A ghosted sprig shows the image 10 places further on: a stored index of 3 reads as
            // 13. FImageIndex itself is left unchanged.
            int f = FImageIndex;
            if (Ghosted())
                f += 10;
            return f;
        }

        protected internal virtual void SetImageIndex([In, TImageIndex] int Value)
        {
            FImageIndex = Value;
        }

        [return: TImageIndex]
        protected internal virtual int GetStateIndex()
        {
            // Entry 1 of ProblemStateIndex when AnyProblems reports a problem, otherwise entry 0.
            return ProblemStateIndex.Values[AnyProblems() ? 1 : 0];
        }

        /// <summary>
        /// Update batching belongs to the root. TreeNodeFor and ClearTreeNode call EnsureUpdate
        /// before touching tree nodes.
        /// </summary>
        protected internal virtual void BeginUpdate()
        {
            if (Root != null)
                Root.BeginUpdate();
        }

        protected internal virtual void EnsureUpdate()
        {
            if (Root != null)
                Root.EnsureUpdate();
        }

        protected internal virtual void EndUpdate()
        {
            if (Root != null)
                Root.EndUpdate();
        }

        /// <summary>
        /// No add types by default, matching AddTypeCount returning 0.
        /// </summary>
        protected internal virtual string GetAddType([In] int Index)
        {
            return "";
        }

        /// <summary>
        /// An item-less sprig is fixed as hidden, so Hidden never asks a designer about it. The
        /// starting image is entry 1 of ItemImageIndex with an item and entry 0 without.
        /// </summary>
        public TSprig([In] MarshalByRefObject AItem)
        {
            FItem = AItem;
            FHiddenValid = (Item == null);
            FHidden = (Item == null);
            ImageIndex = ItemImageIndex.Values[(Item != null) ? 1 : 0];
        }

        public TSprig()
        {
        }

        /// <summary>
        /// Order matters. Invalidate first detaches the sprig from the root and invalidates
        /// descendants. Next this sprig's tree node is deleted without recursing, since each child
        /// clears its own node when freed. Then the sprig is extracted, not freed, from its
        /// parent's list.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                Invalidate();
                FItem = null;
                ClearTreeNode(false, true);
                if (Parent != null && Parent.FItems != null)
                    Parent.FItems.Extract(this);
                FParent = null;
                if (FItems != null)
                {
                    // Children are freed from the end; each child's Dispose extracts it from this
                    // list, so the count falls until the loop ends.
                    while (FItems.Count > 0)
                        TObjectHelper.Free(FItems.Last());
                    // FreeAndNil takes a reference to an object variable, so the list goes through
                    // a local and the emptied reference is copied back.
                    object list = FItems as object;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
                    FItems = list as TObjectList;
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Runs once, because the flag is set before recursing. It removes the sprig from the
        /// root's records, drops the item and invalidates the children from the last one. The
        /// sprigs stay in the tree until ClearUnneededSprigs or Dispose frees them.
        /// </summary>
        public void Invalidate()
        {
            if (!Invalid)
            {
                FInvalid = true;
                if (Root != null)
                    Root.RemoveItem(this);
                FItem = null;
                int f = (Count()) - 1;
                if (f >= 0)
                {
                    do
                    {
                        get_Items(f).Invalidate();
                        f--;
                    } while (f != -1);
                }
            }
        }

        /// <summary>
        /// ClearUnneededSprigs frees transient sprigs left with no children; false here keeps
        /// ordinary sprigs.
        /// </summary>
        public virtual bool Transient()
        {
            return false;
        }

        /// <summary>
        /// Reports a problem when the sprig's metaclass names a parent property and the item lacks
        /// that property or its value is null. With no parent property named, there is never a
        /// problem.
        /// </summary>
        public virtual bool AnyProblems()
        {
            MemberInfo f = null;
            bool g = false;
            // ParentProperty is read from the sprig's own metaclass, not from the item's class.
            if (!string.IsNullOrEmpty((ClassType() as MetaClass).ParentProperty()))
            {
                f = TypInfo.Unit.GetPropInfo(Item, (ClassType() as MetaClass).ParentProperty(), ClassPropKinds);
                int h;
                if (f != null && TypInfo.Unit.GetObjectProp(Item, f, (ClassReference)typeof(MarshalByRefObject)) != null)
                    h = 0;
                else
                    h = 1;
                g = h != 0;
            }
            return g;
        }

        [System.ComponentModel.Browsable(false)]
        public bool Invalid
        {
            get
            {
                return FInvalid;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public MarshalByRefObject Item
        {
            get
            {
                return FItem;
            }
        }

        /// <summary>
        /// Worked out lazily and cached: the first call that obtains a designer settles the answer.
        /// A non-component item counts as hidden. Without a designer, the current FHidden is
        /// returned (false for a new sprig with an item) and the next call tries again.
        /// </summary>
        public virtual bool Hidden()
        {
            IDesigner ADesigner = null;
            if (!FHiddenValid && GetDesigner(out ADesigner))
            {
                FHiddenValid = true;
                int h;
                if (Item is Component && !ADesigner.IsComponentHidden(Item as Component))
                    h = 0;
                else
                    h = 1;
                FHidden = h != 0;
            }
            return FHidden;
        }

        /// <summary>
        /// Follows Hidden by default; GetImageIndex uses it for the image offset.
        /// </summary>
        public virtual bool Ghosted()
        {
            return Hidden();
        }

        /// <summary>
        /// An item-less sprig defers to the nearest ancestor with an item; null if there is none.
        /// </summary>
        public virtual MarshalByRefObject FocusItem()
        {
            MarshalByRefObject f = Item;
            if (f == null && Parent != null)
                f = Parent.FocusItem();
            return f;
        }

        [return: TAliasType(typeof(TClass))]
        public virtual TClass ItemClass()
        {
            TClass f = null;
            if (Item != null)
                f = TObjectHelper.ClassType(Item);
            return f;
        }

        public virtual TSprig Owner()
        {
            return null;
        }

        /// <summary>
        /// Acts only when bound to a node. The caption is stored trimmed before being shown. Image
        /// and selected image both use ImageIndex, so a ghosted sprig shows the offset image in
        /// both states.
        /// </summary>
        public virtual void VisualRefresh()
        {
            if (TreeNode != null)
            {
                TTreeNode f = TreeNode;
                if (FCaption != Caption())
                    FCaption = TrimCaption(Caption());
                f.Text = FCaption;
                f.ImageIndex = ImageIndex;
                f.SelectedIndex = ImageIndex;
                f.StateIndex = StateIndex;
            }
        }

        /// <summary>
        /// Creates the node only once, as a child of the parent's node; if the parent has no node,
        /// the new node is added at the top level. The node's Data is this sprig, which CanMove,
        /// Move and TSprigTreeNode.Dispose read back.
        /// </summary>
        public virtual TTreeNode TreeNodeFor([In] TCustomTreeView ATreeView)
        {
            if (TreeNode == null)
            {
                EnsureUpdate();
                TTreeNode f = null;
                if (Parent != null)
                    f = Parent.TreeNode;
                FTreeNode = (ATreeView as THackTreeView).Items.AddNode(new TSprigTreeNode((ATreeView as THackTreeView).Items), f, Caption(), this, TNodeAttachMode.naAddChild);
            }
            return TreeNode;
        }

        [System.ComponentModel.Browsable(false)]
        public TTreeNode TreeNode
        {
            get
            {
                return FTreeNode;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Expanded
        {
            get
            {
                return FExpanded;
            }
            set
            {
                this.SetExpanded(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return GetImageIndex();
            }
            [param: In]
            [param: TImageIndex]
            set
            {
                SetImageIndex(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int StateIndex
        {
            [return: TImageIndex]
            get
            {
                return GetStateIndex();
            }
        }

        /// <summary>
        /// Clears this sprig's and all descendants' nodes, deleting them unless the view is being
        /// destroyed.
        /// </summary>
        public void ClearTreeNode()
        {
            ClearTreeNode(true, true);
        }

        /// <summary>
        /// Descendants are cleared first when ARecurse is set. Both links are cut before Delete, so
        /// if the node's TSprigTreeNode.Dispose runs it finds no sprig and does not call back here.
        /// The node is deleted only when AFreeNode is set and the view's state lacks the
        /// CsDestroying bit.
        /// </summary>
        public void ClearTreeNode(bool ARecurse, [DefaultParameterValue(true)] bool AFreeNode)
        {
            EnsureUpdate();
            if (ARecurse)
            {
                int f = (Count()) - 1;
                if (f >= 0)
                {
                    do
                    {
                        get_Items(f).ClearTreeNode(true, true);
                        f--;
                    } while (f != -1);
                }
            }
            if (TreeNode != null)
            {
                TTreeNode f = TreeNode;
                FTreeNode = null;
                f.Data = null;
                if (AFreeNode && ((int)TComponentHelper.get_ComponentState(f.TreeView) & CsDestroying) == 0)
                    f.Delete();
            }
        }

        /// <summary>
        /// Defaults to UniqueName; name searches and SeekParent compare against this.
        /// </summary>
        public virtual string Name()
        {
            return UniqueName();
        }

        /// <summary>
        /// Example: with IncludeIndexInCaption true, ItemIndex 2 and name "Item", the caption is "2
        /// - Item". Any class suffix from CaptionFor comes before the prefix is added, giving "2 -
        /// Item (TFoo)".
        /// </summary>
        public virtual string Caption()
        {
            string f = CaptionFor(Name(), "", "");
            if (IncludeIndexInCaption())
                f = Elrevia.Vcl.Units.SysUtils.Format("%d - %s", new object[] { ItemIndex(), f });
            return f;
        }

        public virtual string Hint()
        {
            return "";
        }

        public virtual void PrepareMenu([In] IMenuItems AItems)
        {
        }

        /// <summary>
        /// Item-less sprigs get no registered menus.
        /// </summary>
        public virtual bool ShowRegisteredMenus()
        {
            return Item != null;
        }

        /// <summary>
        /// Falls back to the sprig's own class when there is no item.
        /// </summary>
        [return: TAliasType(typeof(TClass))]
        public TClass DragClass()
        {
            if (Item != null)
                return TObjectHelper.ClassType(Item);
            else
                return ClassType();
        }

        /// <summary>
        /// The target asks the dragged sprig whether it may go under this one; a null source is
        /// refused.
        /// </summary>
        public virtual bool DragOver(TSprig AItem)
        {
            bool f = false;
            if (AItem != null)
                f = AItem.DragOverTo(this);
            return f;
        }

        /// <summary>
        /// Allowed only if the metaclass names a parent property that the item has. The root then
        /// always accepts. Any other target's item must be an instance of the property's declared
        /// class, so an item-less target refuses.
        /// </summary>
        public virtual bool DragOverTo(TSprig AParent)
        {
            MemberInfo f = null;
            bool g = false;
            if (!string.IsNullOrEmpty((ClassType() as MetaClass).ParentProperty()))
            {
                f = TypInfo.Unit.GetPropInfo(Item, (ClassType() as MetaClass).ParentProperty(), ClassPropKinds);
                if (f != null)
                {
                    int h;
                    if ((AParent is TRootSprig) || TypInfo.Unit.GetTypeData(TPropInfoHelper.PropType(f)).ClassType().InstanceType().IsInstanceOfType(AParent.Item))
                        h = 1;
                    else
                        h = 0;
                    g = h != 0;
                }
            }
            return g;
        }

        /// <summary>
        /// Same double dispatch as DragOver; the dragged sprig performs the drop.
        /// </summary>
        public virtual bool DragDrop(TSprig AItem)
        {
            bool f = false;
            if (AItem != null)
                f = AItem.DragDropTo(this);
            return f;
        }

        /// <summary>
        /// Dropping on the current parent does nothing and gives false. Dropping on the root sets
        /// the parent property to null, and dropping elsewhere sets it to the target's item. The
        /// sprig is not moved in the tree here; true only means the property was written.
        /// </summary>
        public virtual bool DragDropTo(TSprig AParent)
        {
            MemberInfo f = null;
            bool g = false;
            if (!string.IsNullOrEmpty((ClassType() as MetaClass).ParentProperty()) && !object.Equals(AParent, Parent))
            {
                f = TypInfo.Unit.GetPropInfo(Item, (ClassType() as MetaClass).ParentProperty(), ClassPropKinds);
                if (f != null)
                {
                    if (AParent is TRootSprig)
                        TypInfo.Unit.SetObjectProp(Item, f, null, true);
                    else
                        TypInfo.Unit.SetObjectProp(Item, f, AParent.Item, true);
                    g = true;
                }
            }
            return g;
        }

        /// <summary>
        /// Asks the sprig metaclass whether an item of AClass may be dropped on this sprig; a null
        /// metaclass refuses.
        /// </summary>
        public virtual bool PaletteOver([TAliasType(typeof(TSprigClass))] MetaClass ASprigClass, [TAliasType(typeof(TClass))] TClass AClass)
        {
            bool f = false;
            if (ASprigClass != null)
                f = ASprigClass.PaletteOverTo(this, AClass);
            return f;
        }

        /// <summary>
        /// Ignored when AItem already has this parent, or when AItem is this sprig or one of its
        /// ancestors, which would make a cycle. When it comes from another parent, its nodes are
        /// cleared and it is extracted without being freed. It takes this root only if it has none,
        /// and the root is told about it then.
        /// </summary>
        public TSprig Add([In] TSprig AItem)
        {
            if (!object.Equals(AItem.Parent, this) && !AItem.Parents(this))
            {
                if (AItem.Parent != null && AItem.Parent.FItems != null)
                {
                    AItem.ClearTreeNode();
                    AItem.Parent.FItems.Extract(AItem);
                }
                if (FItems == null)
                    FItems = new TObjectList();
                FItems.Add(AItem);
                AItem.FParent = this;
                if (AItem.Root == null)
                {
                    AItem.FRoot = Root;
                    if (Root != null)
                        Root.AddItem(AItem);
                }
                // A sprig with no root has no flag to set.
                if (Root != null)
                    Root.FChildrenChanged = true;
            }
            // Returns AItem even when the call was ignored.
            return AItem;
        }

        /// <summary>
        /// The Find overloads route to the virtual search methods with their defaults.
        /// </summary>
        public TSprig Find([In] MarshalByRefObject AItem, [In, DefaultParameterValue(true)] bool Recurse)
        {
            return FindItem(AItem, Recurse);
        }

        public TSprig Find([In] string AName, [In, DefaultParameterValue(true)] bool Recurse)
        {
            return FindItemByName(AName, null, Recurse);
        }

        public TSprig Find([In] string AName, [In, TAliasType(typeof(TClass))] TClass AClass, [In, DefaultParameterValue(true)] bool Recurse)
        {
            return FindItemByName(AName, AClass, Recurse);
        }

        public TSprig FindPath([In] string APath, [In, DefaultParameterValue(true)] bool Recurse)
        {
            return FindItemByPath(APath, Recurse);
        }

        /// <summary>
        /// -1 when there are no children or AItem is not among them.
        /// </summary>
        public int IndexOf([In] TSprig AItem)
        {
            int f = -1;
            if (FItems != null)
                f = FItems.IndexOf(AItem as object);
            return f;
        }

        /// <summary>
        /// Calls ABefore before and AAfter after visiting the subtree, with children taken from
        /// last to first. Invalid sprigs and everything under them are skipped.
        /// </summary>
        public void ForEach([In] TSprigAction ABefore, [In, DefaultParameterValue(null)] TSprigAction AAfter)
        {
            if (!Invalid)
            {
                if (ABefore != null)
                    ABefore(this);
                int f = (Count()) - 1;
                if (f >= 0)
                {
                    do
                    {
                        get_Items(f).ForEach(ABefore, AAfter);
                        f--;
                    } while (f != -1);
                }
                if (AAfter != null)
                    AAfter(this);
            }
        }

        /// <summary>
        /// Works bottom-up, so a transient sprig emptied by pruning its own children is freed in
        /// the same pass. Going from the last index down keeps the walk correct while freed
        /// children leave FItems through Dispose.
        /// </summary>
        public void ClearUnneededSprigs()
        {
            TSprig h;
            int f = (Count()) - 1;
            if (f >= 0)
            {
                do
                {
                    h = get_Items(f);
                    h.ClearUnneededSprigs();
                    if ((h.Transient() && h.Count() == 0) || h.Invalid)
                        h.Free();
                    f--;
                } while (f != -1);
            }
        }

        /// <summary>
        /// Entry 1 of ItemDeleteStyle with an item, entry 0 without.
        /// </summary>
        public virtual TSprigDeleteStyle DeleteStyle()
        {
            return ItemDeleteStyle.Values[Item != null ? 1 : 0];
        }

        public virtual bool CustomDelete()
        {
            return false;
        }

        /// <summary>
        /// Allowed only when the parent sorts by index and this node has a parent node. The
        /// neighbour above (AUp) or below must accept this sprig through DragOver. At the first or
        /// last position there is no neighbour, so the answer is false.
        /// </summary>
        public virtual bool CanMove([In] bool AUp)
        {
            int h;
            if (Parent != null && Parent.SortByIndex() && TreeNode != null && TreeNode.Parent != null)
                h = 1;
            else
                h = 0;
            bool f = h != 0;
            if (f)
            {
                TSprig g = null;
                if (AUp && TreeNode.Index > 0)
                    g = TreeNode.Parent[TreeNode.Index - 1].Data as TSprig;
                else
                    if (!AUp && (TreeNode.Index < TreeNode.Parent.Count - 1))
                    g = TreeNode.Parent[TreeNode.Index + 1].Data as TSprig;
                int i;
                if (g != null && g.DragOver(this))
                    i = 1;
                else
                    i = 0;
                f = i != 0;
            }
            return f;
        }

        /// <summary>
        /// Expects CanMove to have returned true, since the neighbour node is read without bounds
        /// checks. The move is a drop onto the neighbour, which writes this item's parent property;
        /// on success this item is selected. The update bracket is closed even if the drop throws.
        /// </summary>
        public virtual bool Move([In] bool AUp)
        {
            bool f;
            BeginUpdate();
            try
            {
                TSprig h;
                if (AUp)
                    h = TreeNode.Parent[TreeNode.Index - 1].Data as TSprig;
                else
                    h = TreeNode.Parent[TreeNode.Index + 1].Data as TSprig;
                f = h.DragDrop(this);
                if (f)
                    SelectItems(new MarshalByRefObject[] { Item }, true);
            }
            finally
            {
                EndUpdate();
            }
            return f;
        }

        /// <summary>
        /// True only when a subclass reports at least one add type.
        /// </summary>
        public virtual bool CanAdd()
        {
            return AddTypeCount() > 0;
        }

        public virtual int AddTypeCount()
        {
            return 0;
        }

        /// <summary>
        /// Exposed under the indexer name AddTypes; each index maps to GetAddType.
        /// </summary>
        [IndexerName("AddTypes")]
        [System.ComponentModel.Browsable(false)]
        public string this[int Index]
        {
            get
            {
                return GetAddType(Index);
            }
        }

        public virtual void AddType([In] int Index)
        {
        }

        /// <summary>
        /// Acts only when bound to a node with children. Index order uses Unit.SortByIndex as the
        /// compare callback; otherwise CustomSort runs without a callback, using the tree's default
        /// comparison.
        /// </summary>
        public virtual void SortItems()
        {
            if (TreeNode != null && TreeNode.HasChildren)
                if (SortByIndex())
                    TreeNode.CustomSort(new TTVCompareProc(Unit.SortByIndex), null, false);
                else
                    TreeNode.CustomSort(null, null, false);
        }

        public virtual bool SortByIndex()
        {
            return false;
        }

        public virtual bool IncludeIndexInCaption()
        {
            return false;
        }

        public virtual int ItemIndex()
        {
            return 0;
        }

        /// <summary>
        /// Delegates to the optional global Unit.CopySprigGlyphFunc; false when none is set or it
        /// returns false.
        /// </summary>
        public virtual bool CopyGlyph(TBitmap ABitmap)
        {
            int f;
            if (Unit.CopySprigGlyphFunc == null || !Unit.CopySprigGlyphFunc.Invoke(this, ABitmap))
                f = 0;
            else
                f = 1;
            return (f != 0);
        }

        [System.ComponentModel.Browsable(false)]
        public TRootSprig Root
        {
            get
            {
                return FRoot;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TSprig Parent
        {
            get
            {
                return FParent;
            }
        }

        /// <summary>
        /// True when ASprig is this sprig or has it as an ancestor; walks up from ASprig until a
        /// match or the top. ASprig must not be null.
        /// </summary>
        public bool Parents([In] TSprig ASprig)
        {
            bool g = true;
            bool f;
            do
            {
                f = object.Equals(ASprig, this);
                ASprig = ASprig.Parent;
            } while (f != g && ASprig != null);
            return f;
        }

        /// <summary>
        /// Example: a sprig whose unique name is C, under B, under A, gives "A\B\C". An item-less
        /// sprig adds an empty segment.
        /// </summary>
        public string Path()
        {
            string f = UniqueName();
            if (Parent != null)
                f = Elrevia.Vcl.Units.SysUtils.Format("%s\\%s", new object[] { Parent.Path(), f });
            return f;
        }

        [SpecialName]
        public TSprig get_Items([In] int Index)
        {
            return GetItem(Index);
        }

        public int Count()
        {
            int f = 0;
            if (FItems != null)
                f = FItems.Count;
            return f;
        }

        /// <summary>
        /// Position in the parent's list, or -1 without a parent.
        /// </summary>
        public int Index()
        {
            int f = -1;
            if (Parent != null)
                f = Parent.IndexOf(this);
            return f;
        }

        /// <summary>
        /// Does nothing here; ReparentChildren calls it on each child.
        /// </summary>
        public virtual void Reparent()
        {
        }

        /// <summary>
        /// The owner for a new component is this item if it is a component, else the item of the
        /// Owner() sprig, else the root's item. CreateComponent is given zero position and size.
        /// The result is null if that owner is not a component or there is no designer.
        /// </summary>
        public virtual Component Construct([In, TAliasType(typeof(TComponentClass))] TClass AClass)
        {
            MarshalByRefObject f;
            Component g = null;
            if (Item != null && Item is Component)
                f = Item;
            else
                if (Owner() != null)
                f = Owner().Item;
            else
                f = Root.Item;
            IDesigner h;
            if (f is Component && GetDesigner(out h))
                g = h.CreateComponent(AClass, f as Component, 0, 0, 0, 0);
            return g;
        }

        /// <summary>
        /// Fallback chain: the current parent if it wraps AItem, else a search from Owner(), else a
        /// search from the root, else the root itself. A null item gives the root. FigureParent
        /// adds the sprig under the result.
        /// </summary>
        public TSprig SeekParent([In] MarshalByRefObject AItem, [In, DefaultParameterValue(true)] bool Recurse)
        {
            TSprig f = null;
            if (AItem != null)
            {
                if (Parent != null && object.Equals(Parent.Item, AItem))
                    f = Parent;
                else
                    if (Owner() != null)
                    f = Owner().Find(AItem, Recurse);
                if (f == null)
                {
                    if (Root != null)
                        f = Root.Find(AItem, Recurse);
                    if (f == null)
                        f = Root;
                }
            }
            else
                f = Root;
            return f;
        }

        /// <summary>
        /// Same chain as the item overload, matching by name with AnsiSameText; an empty name gives
        /// the root.
        /// </summary>
        public TSprig SeekParent([In] string AName, [In, DefaultParameterValue(true)] bool Recurse)
        {
            TSprig f = null;
            if (!string.IsNullOrEmpty(AName))
            {
                if (Parent != null && Elrevia.Vcl.Units.SysUtils.AnsiSameText(Parent.Name(), AName))
                    f = Parent;
                else
                    if (Owner() != null)
                    f = Owner().Find(AName, Recurse);
                if (f == null)
                {
                    if (Root != null)
                        f = Root.Find(AName, Recurse);
                    if (f == null)
                        f = Root;
                }
            }
            else
                f = Root;
            return f;
        }

        /// <summary>
        /// Same chain, but the parent must also be an instance of AClass; an empty name or null
        /// class gives the root.
        /// </summary>
        public TSprig SeekParent([In] string AName, [In, TAliasType(typeof(TClass))] TClass AClass, [In, DefaultParameterValue(true)] bool Recurse)
        {
            TSprig f = null;
            if (!string.IsNullOrEmpty(AName) && AClass != null)
            {
                if (Parent != null && Parent.Item != null && AClass.InstanceType().IsInstanceOfType(Parent.Item) && Elrevia.Vcl.Units.SysUtils.AnsiSameText(Parent.Name(), AName))
                    f = Parent;
                else
                    if (Owner() != null)
                    f = Owner().Find(AName, AClass, Recurse);
                if (f == null)
                {
                    if (Root != null)
                        f = Root.Find(AName, AClass, Recurse);
                    if (f == null)
                        f = Root;
                }
            }
            else
                f = Root;
            return f;
        }

        /// <summary>
        /// The parent item comes first from the metaclass parent property, then from the
        /// component's parent component. With neither, the Owner() sprig or else the root becomes
        /// the parent. Add ignores the call when the parent is unchanged.
        /// </summary>
        public virtual void FigureParent()
        {
            MarshalByRefObject f = null;
            if (Item != null)
            {
                if (!string.IsNullOrEmpty((ClassType() as MetaClass).ParentProperty()))
                {
                    MemberInfo g = TypInfo.Unit.GetPropInfo(Item, (ClassType() as MetaClass).ParentProperty(), ClassPropKinds);
                    if (g != null)
                        f = TypInfo.Unit.GetObjectProp(Item, g, (ClassReference)typeof(MarshalByRefObject)) as MarshalByRefObject;
                }
                if (f == null && Item is Component)
                    f = TComponentHelper.GetParentComponent(Item as Component);
            }
            if (f != null)
                SeekParent(f, true).Add(this);
            else
                if (Owner() != null)
                Owner().Add(this);
            else
                Root.Add(this);
        }

        /// <summary>
        /// Runs once per sprig with an item. Each property matching ClassPropKinds whose value is a
        /// collection with an ultimate owner gets a collection sprig, unless a direct child already
        /// wraps that collection. The sprig class is chosen by FindBestSprigClass for the
        /// collection's class, with TCollectionSprig as the base.
        /// </summary>
        public virtual void FigureChildren()
        {
            if ((Item != null) && !FCollectionsFigured)
            {
                FCollectionsFigured = true;
                object f;
                int g, h;
                TSprig i;
                MemberInfo[] j = TypInfo.Unit.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(Item)), ClassPropKinds, true);
                int k = j != null ? j.Length : 0;
                int n = 0;
                g = k - 1;
                h = n;
                if (g >= h)
                {
                    g++;
                    do
                    {
                        // The property value is read through GetOrdProp and then tested as a
                        // collection.
                        f = TypInfo.Unit.GetOrdProp(Item, j[h]);
                        if (f is Elrevia.Vcl.Classes.TCollection && Classes.Unit.GetUltimateOwner(f as Elrevia.Vcl.Classes.TCollection) != null)
                        {
                            i = Find((f as MarshalByRefObject), false);
                            if (i == null)
                            {
                                MetaClass l = Unit.FindBestSprigClass((f as Elrevia.Vcl.Classes.TCollection).ClassType(), TCollectionSprig.MetaClass.Instance);
                                if (l != null)
                                {
                                    // The new sprig is cast to TCollectionSprig so that its
                                    // property name and owner are set before Add attaches it here.
                                    i = l.__n44d8890f883820620ec58307((f as MarshalByRefObject)) as TSprig;
                                    ((i as TCollectionSprig)).FPropertyName = j[h].Name;
                                    ((i as TCollectionSprig)).FOwner = this;
                                    Add(i);
                                }
                            }
                        }
                        h++;
                    } while (h != g);
                }
            }
        }

        /// <summary>
        /// Captions of 80 or more characters keep their first 76 characters and get "... " added,
        /// making 80; a 100-character caption also becomes 76 characters plus "... ". Null and
        /// shorter captions come back unchanged.
        /// </summary>
        private static string TrimCaption([In] string f)
        {
            if (f != null && f.Length >= 80)
                return f.Substring(0, 76) + "... ";
            else
                return f;
        }
    }

    public partial class TSprigTreeNode : TTreeNode
    {
        /// <summary>
        /// While still linked, asks its sprig to clear its link and its descendants' nodes, without
        /// deleting this node, which is already being disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (Data != null)
                    (Data as TSprig).ClearTreeNode(true, false);
                base.Dispose();
                Disposed_ = true;
            }
        }

        public TSprigTreeNode(TTreeNodes AOwner) : base(AOwner) { }
    }
}
