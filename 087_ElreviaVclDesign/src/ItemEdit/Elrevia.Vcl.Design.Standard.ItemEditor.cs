/*
 * Edits a list view's items as a two-level tree. Each top-level node carries a TItemInfo in Data
 * with the caption, image, state index and sub-item lists. Each sub-item node has null Data and is
 * stored as the object of its string in the parent's SubItems. Selecting a node loads its values
 * into the Text, Image and StateImage edits, and the exit handlers write them back into the node's
 * TItemInfo or its parent's entry. Drag and drop re-parents nodes through MoveNode, and ApplyClick
 * rebuilds the Items collection from the top-level nodes.
 */
using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.ItemEdit
{
    /// <summary>
    /// Holds the editable values of one list item. SubItems and SubItemImages are kept index for
    /// index: entry i of SubItemImages is the image for SubItems string i.
    /// </summary>
    public class TItemInfo : IDisposable
    {
        /// <summary>
        /// Inside the editor, each string's object is the tree node that shows it. This is how
        /// IndexOfObject finds a sub-item's position from its node.
        /// </summary>
        internal TStringList SubItems;
        /// <summary>
        /// Holds boxed ints, read back with an (int) cast. Sub-items created in the editor start at
        /// -1.
        /// </summary>
        internal TList SubItemImages;
        internal string Caption;
        internal int ImageIndex;
        internal int StateIndex;

        /// <summary>Set when disposed.</summary>
        protected internal bool Disposed_;

        /// <summary>
        /// With a null Item the info starts blank: no caption, ImageIndex 0 and StateIndex -1, as
        /// NewClick uses it. Otherwise it copies the caption, both indexes, the sub-item strings
        /// and the item's indexer value for each sub-item position.
        /// </summary>
        public TItemInfo(TListItem Item)
        {
            SubItems = new TStringList();
            SubItemImages = new TList();
            StateIndex = -1;
            if (Item != null)
            {
                Caption = Item.Caption;
                ImageIndex = Item.ImageIndex;
                StateIndex = Item.StateIndex;
                SubItems.Assign(Item.SubItems);
                for (int i = 0; i < Item.SubItems.Count; i++)
                    SubItemImages.Add(Item[i]);
            }
        }

        /// <summary>
        /// Frees both lists once; Disposed_ turns any later call into a no-op.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                SubItems.Free();
                SubItemImages.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Free and the class helpers below only forward to TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(ClassReference Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(ClassReference Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static ClassReference ClassParent(ClassReference Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(ClassReference Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(ClassReference Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(ClassReference Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(ClassReference Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces Unit's static constructor to run before this type is first used.
        /// </summary>
        static TItemInfo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    public class TListViewItems : TForm
    {
        public TGroupBox GroupBox1;
        public TGroupBox PropGroupBox;
        public TButton New;
        public TButton Delete;
        public TLabel Label1;
        public TLabel Label2;
        public TLabel Label3;
        public TTreeView TreeView;
        public TButton NewSub;
        public TEdit Text;
        public TEdit Image;
        public TEdit StateImage;
        public TButton Button4;
        public TButton Cancel;
        public TButton Apply;
        public TButton Button7;
        /// <summary>
        /// The collection that ApplyClick rewrites; the tree is not linked to it until then.
        /// </summary>
        internal TListItems FItems;
        /// <summary>
        /// True only while TreeViewDragDrop runs MoveNode, so TreeViewChanging skips saving during
        /// the move.
        /// </summary>
        internal bool FMoving;

        /// <summary>
        /// Private message id posted by TreeViewKeyDown and routed to UMTreeEdit by its
        /// MessageMethod attribute.
        /// </summary>
        private const int UM_TREE_EDIT = 1024;

        /// <summary>
        /// Appends a top-level node with a blank TItemInfo, selects it and moves focus to Text so
        /// the caption can be typed at once.
        /// </summary>
        public void NewClick(object Sender)
        {
            TTreeNode node = TreeView.Items.AddObject(null, "", new TItemInfo(null));
            node.MakeVisible();
            TreeView.Selected = node;
            Text.SetFocus();
            Apply.Enabled = true;
        }

        public void NewSubClick(object Sender)
        {
            TTreeNode node;
            TTreeView tree;
            tree = TreeView;
            node = tree.Selected;
            if (node != null)
            {
                TTreeNode subNode;
                // When an item is selected, the new sub-item becomes its last child. When a
                // sub-item is selected, Add places the new node among its siblings and the entry
                // goes into the parent item's lists. Either way the string's object is the new
                // node and its image starts at -1.
                if (node.Data != null)
                {
                    subNode = node.Owner.AddChild(node, "");
                    (node.Data as TItemInfo).SubItems.AddObject("", subNode);
                    (node.Data as TItemInfo).SubItemImages.Add(-1);
                }
                else
                {
                    subNode = node.Owner.Add(node, "");
                    (node.Parent.Data as TItemInfo).SubItems.AddObject("", subNode);
                    (node.Parent.Data as TItemInfo).SubItemImages.Add(-1);
                }
                subNode.MakeVisible();
                tree.Selected = subNode;
            }
            Text.SetFocus();
            Apply.Enabled = true;
        }

        public void DeleteClick(object Sender)
        {
            TTreeNode node = TreeView.Selected;
            if (node != null)
            {
                // For a sub-item, the same index is removed from SubItems and SubItemImages so the
                // two lists stay aligned. For an item, its TItemInfo is freed before the node
                // itself.
                if (node.Data == null)
                {
                    int index = (node.Parent.Data as TItemInfo).SubItems.IndexOfObject(node);
                    (node.Parent.Data as TItemInfo).SubItems.Delete(index);
                    (node.Parent.Data as TItemInfo).SubItemImages.Delete(index);
                }
                else
                {
                    (node.Data as TItemInfo).Free();
                }
                node.Free();
            }
            // With the tree empty no selection change follows, so the edits are cleared here.
            if (TreeView.Items.Count == 0)
                ShowItemInfo(null);
            UpdateControls();
            Apply.Enabled = true;
        }

        /// <summary>
        /// Any edit marks pending changes. Text is also pushed to the node at once, so the tree
        /// label follows the typing.
        /// </summary>
        public void ValueChange(object Sender)
        {
            Apply.Enabled = true;
            if (System.Object.Equals(Sender, Text))
                TextExit(Sender);
        }

        /// <summary>
        /// Writes Text into the parent's SubItems at the node's index for a sub-item, or into
        /// Caption for an item, then relabels the node. A sub-item that is not found (-1) leaves
        /// the lists untouched.
        /// </summary>
        public void TextExit(object Sender)
        {
            TTreeNode node = TreeView.Selected;
            if (node != null)
            {
                if (node.Data == null)
                {
                    TStrings subItems = (node.Parent.Data as TItemInfo).SubItems;
                    int index = subItems.IndexOfObject(node);
                    if (index != -1)
                        subItems.set_Strings(index, Text.Text);
                }
                else
                {
                    (node.Data as TItemInfo).Caption = Text.Text;
                }
                node.Text = Text.Text;
            }
        }

        public void ImageExit(object Sender)
        {
            // Skipped when focus has moved to Cancel, so a number that cannot be parsed does not
            // block cancelling.
            if (!System.Object.Equals(ActiveControl, Cancel))
            {
                try
                {
                    TTreeNode node = TreeView.Selected;
                    if (node != null)
                        if (node.Data != null)
                            (node.Data as TItemInfo).ImageIndex = Elrevia.Vcl.Units.SysUtils.StrToInt(Image.Text);
                        else
                        {
                            int index = (node.Parent.Data as TItemInfo).SubItems.IndexOfObject(node);
                            if (index != -1)
                                (node.Parent.Data as TItemInfo).SubItemImages[index] = Elrevia.Vcl.Units.SysUtils.StrToInt(Image.Text);
                        }
                }
                catch (Exception)
                {
                    Unit.a(Image);
                    throw;
                }
            }
        }

        /// <summary>
        /// Only items have a state index; sub-item nodes are ignored, matching ShowSubItem
        /// disabling StateImage.
        /// </summary>
        public void StateImageExit(object Sender)
        {
            if (!System.Object.Equals(ActiveControl, Cancel))
            {
                try
                {
                    TTreeNode node = TreeView.Selected;
                    if (node != null && node.Data != null)
                        (node.Data as TItemInfo).StateIndex = Elrevia.Vcl.Units.SysUtils.StrToInt(StateImage.Text);
                }
                catch (Exception)
                {
                    Unit.a(StateImage);
                    throw;
                }
            }
        }

        /// <summary>
        /// Flushes pending edits, then replaces every list item with one per top-level node. It
        /// walks siblings from the first root, so child nodes are never visited directly. For
        /// example, roots A (with sub-items x and y) and B give two list items, A carrying x and y
        /// as sub-items. If SaveChanges raises, Items is left uncleared.
        /// </summary>
        public void ApplyClick(object Sender)
        {
            SaveChanges();
            Items.Clear();
            TTreeNode node;
            if (TreeView.Items.Count > 0)
                node = TreeView.Items[0];
            else
                node = null;
            TListItem item;
            if (node != null)
            {
                do
                {
                    if (node.Data != null)
                    {
                        item = Items.Add();
                        SetListItem(node.Data as TItemInfo, item);
                        node = node.getNextSibling();
                    }
                }
                while (!(node == null));
            }
            // The collection's owner is cast to TListView so that every row, 0 to Count-1, is
            // refreshed.
            TListView listView = Items.Owner as TListView;
            listView.UpdateItems(0, listView.Items.Count - 1);
            Apply.Enabled = false;
        }

        public void TreeViewChange(object Sender, TTreeNode Node)
        {
            // UpdateControls clears Apply, and loading the edits can set it again through
            // ValueChange. The earlier state is therefore restored, so a selection alone never
            // counts as a change.
            bool applyEnabled = Apply.Enabled;
            if (Node != null)
            {
                UpdateControls();
                if (Node.Data != null)
                    ShowItemInfo(Node.Data as TItemInfo);
                else
                {
                    int index;
                    TStrings subItems = (Node.Parent.Data as TItemInfo).SubItems;
                    index = subItems.IndexOfObject(Node);
                    if (index != -1)
                    {
                        int imageIndex = (int)(Node.Parent.Data as TItemInfo).SubItemImages[index];
                        ShowSubItem(subItems.get_Strings(index), imageIndex);
                    }
                }
            }
            else
                ShowItemInfo(null);
            Apply.Enabled = applyEnabled;
        }

        public void TreeViewChanging(object Sender, TTreeNode Node, ref bool AllowChange)
        {
            // Saves the edits for the node being left, except during a drag move, while MoveNode
            // is changing Data and the sub-item lists.
            if (!FMoving)
                SaveChanges();
        }

        /// <summary>
        /// Refuses a drop with no target, onto the dragged node, or onto any of its descendants. It
        /// also refuses when an item with sub-items would land on a sub-item. With the key read
        /// into shift held down, it further refuses the node's own parent, and any item target when
        /// the node has children. These checks keep the tree two levels deep.
        /// </summary>
        public void TreeViewDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            TTreeNode target, node;
            bool shift = Elrevia.Vcl.Windows.Unit.GetKeyState(16) < 0;
            node = TreeView.Selected;
            target = TreeView.GetNodeAt(X, Y);
            if (target == null)
                target = TreeView.DropTarget;
            if (target == null)
                Accept = false;
            else
                Accept = !(System.Object.Equals(node, target) || (shift && node.HasAsParent(target)) || target.HasAsParent(node)
                    || (node.HasChildren && target.Data == null) || (shift && target.Data != null && node.HasChildren));
        }

        public void TreeViewDragDrop(object Sender, object Source, int X, int Y)
        {
            bool child;
            TTreeNode target, node;
            TTreeView tree = TreeView;
            node = tree.Selected;
            if (node != null)
            {
                child = Elrevia.Vcl.Windows.Unit.GetKeyState(16) < 0;
                target = TreeView.DropTarget;
                if (target == null)
                {
                    // With no drop target, the drop goes to the last visible node, found by
                    // stepping back from the last node in the tree.
                    target = tree.Items[tree.Items.Count - 1];
                    for (; target?.IsVisible == false; target = target.GetPrev())
                    {
                    }
                }
                if (target != null)
                {
                    try
                    {
                        // In child mode a sub-item target is replaced by its parent item, so
                        // MoveNode attaches the node under that item.
                        if (child && target.Parent != null)
                            target = target.Parent;
                        // FMoving is reset in finally, so a failing MoveNode cannot leave
                        // TreeViewChanging permanently skipping saves.
                        FMoving = true;
                        MoveNode(child, node, target);
                        node.Selected = true;
                        Apply.Enabled = true;
                    }
                    finally
                    {
                        FMoving = false;
                    }
                }
            }
        }

        /// <summary>
        /// Routes in-place label edits through Text and TextExit, so the data updates exactly as it
        /// does for typing in the Text box. TreeViewEditing cleared New.Default while editing; it
        /// is restored here.
        /// </summary>
        public void TreeViewEdited(object Sender, TTreeNode Node, ref string S)
        {
            Text.Text = S;
            TextExit(null);
            New.Default = true;
        }

        public void Button7Click(object Sender)
        {
            Elrevia.Vcl.Forms.Unit.Application.HelpCommand(Elrevia.Vcl.Windows.Unit.HELP_CONTEXT, (int)HelpContext);
        }

        public void TreeViewKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            // Posted rather than handled here, so UMTreeEdit runs only after the current key event
            // has finished.
            Elrevia.Vcl.Windows.Unit.PostMessage(Handle, UM_TREE_EDIT, Key, 0);
        }

        public void TreeViewEditing(object Sender, TTreeNode Node, ref bool AllowEdit)
        {
            New.Default = false;
        }

        /// <summary>
        /// Each of the four static values restores a size or position when nonzero. A zero left or
        /// top centres the form instead; for example, a screen 1280 wide and a form 400 wide gives
        /// Left 440.
        /// </summary>
        public void FormCreate(object Sender)
        {
            if (Unit.hp != 0)
                Width = Unit.hp;
            if (Unit.b != 0)
                Height = Unit.b;
            if (Unit.c != 0)
                Left = Unit.c;
            else
                Left = (Elrevia.Vcl.Forms.Unit.Screen.Width - Width) / 2;
            if (Unit.d != 0)
                Top = Unit.d;
            else
                Top = (Elrevia.Vcl.Forms.Unit.Screen.Height - Height) / 2;
        }

        public void FormDestroy(object Sender)
        {
            // Stores the final bounds in the same four fields FormCreate reads, so the next editor
            // opens where this one closed.
            Unit.hp = Width;
            Unit.b = Height;
            Unit.c = Left;
            Unit.d = Top;
        }

        /// <summary>
        /// Commits all three edits to the selected node. ImageExit and StateImageExit may raise on
        /// a bad number, and the exception propagates to the caller.
        /// </summary>
        internal void SaveChanges()
        {
            TextExit(null);
            ImageExit(null);
            StateImageExit(null);
        }

        internal void SetListItem(TItemInfo info, TListItem item)
        {
            item.Caption = info.Caption;
            item.ImageIndex = info.ImageIndex;
            item.StateIndex = info.StateIndex;
            // Sub-item images are copied by index after SubItems is assigned. This relies on the
            // two lists in info having equal length.
            item.SubItems.Assign(info.SubItems);
            for (int i = 0; i < info.SubItems.Count; i++)
                item[i] = (int)info.SubItemImages[i];
        }

        internal void ShowItemInfo(TItemInfo info)
        {
            // Both edits are re-enabled because ShowSubItem disables StateImage; a null info
            // blanks all three.
            Image.Enabled = true;
            StateImage.Enabled = true;
            if (info != null)
            {
                Text.Text = info.Caption;
                Image.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(info.ImageIndex);
                StateImage.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(info.StateIndex);
            }
            else
            {
                Text.Text = "";
                Image.Text = "";
                StateImage.Text = "";
            }
        }

        internal void UpdateControls()
        {
            Delete.Enabled = TreeView.Items.Count > 0;
            PropGroupBox.Enabled = Delete.Enabled;
            // Apply is cleared here, so callers that want to keep a pending change set it again
            // afterwards, as TreeViewChange and DeleteClick do.
            Apply.Enabled = false;
            NewSub.Enabled = TreeView.Selected != null;
        }

        internal void ShowSubItem(string caption, int imageIndex)
        {
            // Sub-items have only a caption and an image, so the state edit is disabled.
            StateImage.Enabled = false;
            Image.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(imageIndex);
            Text.Text = caption;
        }

        [Elrevia.Delphi.MessageMethod(UM_TREE_EDIT)]
        public virtual void UMTreeEdit(ref TMessage M)
        {
            // While a label is being edited, copies the edit control's text into the selected
            // node's Caption, or into its parent's SubItems string, and into Text, so the data
            // follows each keystroke. The buffer holds up to 255 characters.
            if (TreeView.IsEditing())
            {
                TTreeNode node = TreeView.Selected;
                System.Text.StringBuilder buffer;
                uint editHandle = Elrevia.Vcl.CommCtrl.Unit.TreeView_GetEditControl(TreeView.Handle);
                if (editHandle != 0 && node != null)
                {
                    buffer = new StringBuilder(255);
                    Elrevia.Vcl.Windows.Unit.GetWindowText(editHandle, buffer, 255);
                    if (node.Data == null)
                    {
                        TStrings subItems = (node.Parent.Data as TItemInfo).SubItems;
                        subItems.set_Strings(subItems.IndexOfObject(node), buffer.ToString());
                    }
                    else
                        (node.Data as TItemInfo).Caption = buffer.ToString();
                    Text.Text = buffer.ToString();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TListItems Items
        {
            get { return FItems; }
        }

        static TListViewItems()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TListViewItems(System.ComponentModel.Component AOwner)
            :
            base(AOwner)
        {
        }

        public TListViewItems(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,
            [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.Forms.va)0)] Elrevia.Vcl.Forms.va c)
            :
            base(AOwner, Dummy, c)
        {
        }

        /// <summary>
        /// Keeps the SubItems lists in step with the tree for each item/sub-item pair. An item
        /// becoming a sub-item loses its own data and sub-item entries; a sub-item becoming an item
        /// gets a fresh TItemInfo. SubItemImages follows SubItems, index for index.
        /// </summary>
        private static void MoveNode(bool child, TTreeNode node, TTreeNode target)
        {
            TStrings subItems;
            int index;
            int image;
            // Sub-item onto sub-item: the image is read before its entry is deleted from the old
            // parent. The node is then appended after the target's last sibling, and a new entry
            // with the same image is added to the target parent's lists. For example, moving y
            // (index 1 under A) onto z under B removes index 1 from A and appends y to B.
            if (node.Data == null && target.Data == null)
            {
                subItems = (node.Parent.Data as TItemInfo).SubItems;
                index = subItems.IndexOfObject(node);
                image = (int)(node.Parent.Data as TItemInfo).SubItemImages[index];
                subItems.Delete(index);
                (node.Parent.Data as TItemInfo).SubItemImages.Delete(index);
                node.MoveTo(target, TNodeAttachMode.naAdd);
                (target.Parent.Data as TItemInfo).SubItems.AddObject(node.Text, node);
                (target.Parent.Data as TItemInfo).SubItemImages.Add(image);
            }
            else if (node.Data != null && target.Data != null)
            {
                // Item onto item: without child mode, naInsert places the node just before the
                // target and it keeps its TItemInfo.
                if (!child)
                    node.MoveTo(target, TNodeAttachMode.naInsert);
                else
                {
                    (node.Data as TItemInfo).Free();
                    node.Data = null;
                    node.MoveTo(target, TNodeAttachMode.naAddChild);
                    (target.Data as TItemInfo).SubItems.AddObject(node.Text, node);
                    (target.Data as TItemInfo).SubItemImages.Add(-1);
                }
            }
            else if (node.Data != null && target.Data == null)
            {
                (node.Data as TItemInfo).Free();
                node.Data = null;
                // Item onto sub-item: the node joins the target's siblings as a sub-item with
                // image -1.
                node.MoveTo(target, TNodeAttachMode.naAdd);
                (target.Parent.Data as TItemInfo).SubItems.AddObject(node.Text, node);
                (target.Parent.Data as TItemInfo).SubItemImages.Add(-1);
            }
            else if (node.Data == null && target.Data != null)
            {
                subItems = (node.Parent.Data as TItemInfo).SubItems;
                index = subItems.IndexOfObject(node);
                image = (int)(node.Parent.Data as TItemInfo).SubItemImages[index];
                subItems.Delete(index);
                (node.Parent.Data as TItemInfo).SubItemImages.Delete(index);
                // Sub-item onto item: in child mode it is appended under the target and keeps its
                // image. Otherwise it is inserted before the target as a top-level item with a
                // blank TItemInfo, and its old image is dropped.
                if (child)
                {
                    node.MoveTo(target, TNodeAttachMode.naAddChild);
                    (target.Data as TItemInfo).SubItems.AddObject(node.Text, node);
                    (target.Data as TItemInfo).SubItemImages.Add(image);
                }
                else
                {
                    node.MoveTo(target, TNodeAttachMode.naInsert);
                    node.Data = new TItemInfo(null);
                }
            }
        }
    }
}
