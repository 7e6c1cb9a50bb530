using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.ToolWnds;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.Design.DesignConst;
using UnitDsgn = Elrevia.Vcl.Design.ColnEdit.Unit;

namespace Elrevia.Vcl.Design.ColnEdit
{
    public partial class TCollectionEditor : TToolbarDesignWindow
    {
        /// <summary>
        /// Private message posted to this window. WParam 0 means push the list selection to the
        /// designer, and 1 means reload the list after the collection changed.
        /// </summary>
        private const int AM_DEFERUPDATE = 1124;
        /// <summary>
        /// Virtual-key code an IME sends while it handles a keystroke. The key handlers treat it as
        /// the start of text entry.
        /// </summary>
        private const ushort VK_PROCESSKEY = 229;

        public TPanel Panel3;
        public TListView ListView1;
        public TImageList ImageList1;
        public TToolButton ToolButton1;
        public TToolButton ToolButton2;
        public TToolButton ToolButton3;
        public TToolButton ToolButton4;
        public TToolButton ToolButton5;
        public TAction AddCmd;
        public TAction DeleteCmd;
        public TAction MoveUpCmd;
        public TAction MoveDownCmd;
        public TAction SelectAllCmd;
        public TMenuItem N2;

        static TCollectionEditor()
        {
            // Runs the unit's static constructor first, so state declared there, such as the
            // editor list, exists before any editor is made.
            RuntimeHelpers.RunClassConstructor(typeof(UnitDsgn).TypeHandle);
        }

        internal string GetRegistryKey()
        {
            return ComponentDesigner.Environment.GetBaseRegKey() + "\\" + "Property Editors" + "\\Collection Editor";
        }

        private static void DefineProperties(TCollectionEditor AEditor)
        {
            // Every setting falls back to the control's current value when the registry has no
            // entry, so a fresh install keeps the form's design-time layout.
            TRegIniFile AReg = new TRegIniFile(AEditor.GetRegistryKey());
            try
            {
                AEditor.Width = AReg.ReadInteger(AEditor.mRegSection, "Width", AEditor.Width);
                AEditor.Height = AReg.ReadInteger(AEditor.mRegSection, "Height", AEditor.Height);
                // The splitter is put directly under the toolbar before the toolbar's visibility
                // is applied, so it stays in order when the toolbar is shown.
                AEditor.Splitter1.Top = AEditor.ToolBar1.Top + AEditor.ToolBar1.Height;
                AEditor.ToolBar1.Visible = AReg.ReadBool(AEditor.mRegSection, "Toolbar", true);
                AEditor.Splitter1.Visible = AEditor.ToolBar1.Visible;
                AEditor.LargeButtons = AReg.ReadBool(AEditor.mRegSection, "LargeButtons", false);
                // Forces the list view's window handle to exist, so the column widths set below go
                // to the real control.
                AEditor.ListView1.HandleNeeded();
                // With a single column, the width set when the column was made is left as it is,
                // and no width is read from the registry.
                if (AEditor.ListView1.Columns.Count > 1)
                {
                    for (int i = 0, loopTo = AEditor.ListView1.Columns.Count - 1; i <= loopTo; i++)
                    {
                        var tempVar = AEditor.ListView1[i];
                        tempVar.Width = (TWidth)AReg.ReadInteger(AEditor.mRegSection, Elrevia.Vcl.Units.SysUtils.Format("Column%d", new object[] { i }), (int)AEditor.ListView1[i].WidthType);
                    }
                }
            }
            finally
            {
                AReg.Free();
            }
        }

        private void CreateColumnSet(TCollectionEditor AEditor)
        {
            // Rebuilds the columns only in two cases: the collection declares attributes and the
            // column count differs from the attribute count, or it declares none and the view has
            // no column yet. Otherwise the existing columns are kept.
            if (AEditor.Collection != null && ((AEditor.Collection as IDesignCollection).GetAttrCount() > 0 && AEditor.ListView1.Columns.Count != (AEditor.Collection as IDesignCollection).GetAttrCount() || AEditor.ListView1.Columns.Count == 0 && (AEditor.Collection as IDesignCollection).GetAttrCount() < 1))
            {
                AEditor.ListView1.HandleNeeded();
                IDesignCollection ic = AEditor.Collection as IDesignCollection;
                int i;
                if (ic.GetAttrCount() >= 1)
                {
                    for (int I = 0, loopTo = ic.GetAttrCount() - 1; I <= loopTo; I++)
                    {
                        i = I;
                        TListColumn lc = AEditor.ListView1.Columns.Add();
                        lc.Caption = ic.GetAttr(i);
                        // A width of -2 sizes each column to its header caption.
                        lc.Width = (TWidth)(-2);
                    }
                }
                else
                {
                    TListColumn lc = AEditor.ListView1.Columns.Add();
                    // With no attributes there is one unnamed column. A width of -1 sizes it to
                    // its content, which is the "index - DisplayName" text.
                    lc.Width = (TWidth)(-1);
                }
                if (ic.GetAttrCount() >= 1)
                    AEditor.ListView1.ShowColumnHeaders = true;
                DefineProperties(AEditor);
            }
        }

        /// <summary>
        /// Adds one entry per collection item that CanAdd accepts. The string is the attribute 0
        /// text, and the object is a new TStringList holding attributes 1 to n-1 as subitems. The
        /// caller owns those lists and must free them.
        /// </summary>
        private void FillList(TCollectionEditor AEditor, TStrings AList)
        {
            if (AEditor.Collection != null)
            {
                int i;
                for (int I = 0, loopTo = AEditor.Collection.Count - 1; I <= loopTo; I++)
                {
                    i = I;
                    if (AEditor.CanAdd(i))
                    {
                        TStringList SubList = new TStringList();
                        // The loop starts at 1 because attribute 0 is the caption. With zero or
                        // one attribute it runs no times.
                        for (int J = 1, loopTo1 = (AEditor.Collection as IDesignCollection).GetAttrCount() - 1; J <= loopTo1; J++)
                        {
                            int j;
                            j = J;
                            SubList.Add(AEditor.GetItemName(j, i));
                        }

                        AList.AddObject(AEditor.GetItemName(0, i), SubList);
                    }
                }
            }
        }

        /// <summary>
        /// True when the view already shows exactly these captions and subitems in this order. Only
        /// the view's own subitems are checked, so extra entries in AStrings are not compared.
        /// </summary>
        private bool Compare(TListItems AListItems, TStrings AStrings)
        {
            if (AListItems.Count != AStrings.Count)
                return false;
            for (int I = 0, loopTo = AListItems.Count - 1; I <= loopTo; I++)
            {
                if (AListItems[I].Caption != AStrings.get_Strings(I))
                    return false;
                var subItems = AListItems[I].SubItems;
                for (int j = 0, loopTo1 = subItems.Count - 1; j <= loopTo1; j++)
                {
                    if (subItems.get_Strings(j) != ((TStrings)AStrings.get_Objects(I)).get_Strings(j))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Walks up from AParent through collection owners and item owners until it reaches
        /// AObject, a Component, or a non-collection object. The result is true only if that walk
        /// lands on AObject. AParent equal to AObject counts as true.
        /// </summary>
        private static bool IsAncestor(System.MarshalByRefObject AObject, System.MarshalByRefObject AParent)
        {
            bool Result;
            Result = false;
            if (AObject != null)
            {
                while (AParent != null && !object.Equals(AParent, AObject) && !(AParent is System.ComponentModel.Component))
                {
                    if (AParent is TCollection)
                        AParent = ((TCollection)AParent).Owner();
                    else if (AParent is TCollectionItem)
                        AParent = ((IDesignCollectionItem)AParent).GetOwner();
                    else
                        break;
                }

                Result = object.Equals(AParent, AObject);
            }

            return Result;
        }

        private string FCollectionPropertyName;
        internal string mRegSection;
        private TList mAddedIDs;

        /// <summary>
        /// Subclasses override this to hide individual items from the list. Hidden items make list
        /// indexes differ from collection indexes.
        /// </summary>
        protected internal virtual bool CanAdd(int Index)
        {
            return true;
        }

        /// <summary>
        /// While the lock count is above zero, list state changes post no deferred update. Every
        /// LockState must be paired with an UnlockState in a finally block.
        /// </summary>
        protected internal void LockState()
        {
            mStateLock += 1;
        }

        protected internal void UnlockState()
        {
            mStateLock -= 1;
        }

        internal int mStateLock;

        protected internal int StateLock
        {
            get
            {
                return mStateLock;
            }
        }

        protected internal void SelectAll(bool DoUpdate = true)
        {
            LockState();
            ListView1.Items.BeginUpdate();      // Disable redrawing
            try
            {
                int i;
                for (int I = 0, loopTo = ListView1.Items.Count - 1; I <= loopTo; I++)
                {
                    i = I;
                    ListView1.Items[i].Selected = true;
                }
            }
            finally
            {
                ListView1.Items.EndUpdate();
                UnlockState();
                // Runs after the unlock, so the designer gets one selection update instead of one
                // update per item.
                if (DoUpdate) SetSelection();
            }
        }

        protected internal void SelectNone(bool DoUpdate = true)
        {
            LockState();
            ListView1.Items.BeginUpdate();      // Disable redrawing
            try
            {
                int i;
                for (int I = 0, loopTo = ListView1.Items.Count - 1; I <= loopTo; I++)
                {
                    i = I;
                    ListView1.Items[i].Selected = false;
                }
            }
            finally
            {
                ListView1.Items.EndUpdate();
                UnlockState();
                if (DoUpdate) SetSelection();
            }
        }
        public TCollection Collection;
        public Component Component;
        internal TColOptions mOptions;

        [Browsable(false)]
        public TColOptions Options
        {
            get => mOptions;
            set => SetColOptions(value);
        }

        internal void SetColOptions(TColOptions options)
        {
            mOptions = options;
            // Only Add is enabled here. Delete and Move are checked against the options each time
            // the action updates.
            AddCmd.Enabled = (options & TColOptions.coAdd) != 0;
        }

        /// <summary>
        /// Deleting the component, the collection, or anything the collection belongs to closes the
        /// editor. Deleting something owned by the collection only queues a list reload.
        /// </summary>
        public override void ItemDeleted(IDesigner ADesigner, System.MarshalByRefObject AItem)
        {
            if (AItem is not null && !mIgnoreItemDeleted)
                if (Component is null || (TComponentHelper.get_ComponentState(Component) & TComponentState.csDestroying) != 0 || object.Equals(AItem, Component) || object.Equals(AItem, Collection) || IsAncestor(AItem, Collection))
                {
                    CloseEditor();
                }
                else if (IsAncestor(Collection, AItem))
                {
                    // Deferred with WParam 1, so the reload happens after the designer finishes
                    // the deletion and not in the middle of it.
                    Windows.Unit.PostMessage(Handle, AM_DEFERUPDATE, 1, 0);
                }
        }

        private void CloseEditor()
        {
            // Set before Close, so notifications raised during teardown are ignored and never
            // reach the nulled fields.
            mIgnoreItemDeleted = true;
            Collection = null;
            Component = null;
            Close();
        }

        public override void DesignerClosed(IDesigner ADesigner, bool AGoingDormant)
        {
            if ((object)Designer == (object)ADesigner)
                CloseEditor();
        }

        protected override void Activated()
        {
            Designer.Activate();
            SetSelection();
        }

        public override void ItemsModified(IDesigner ADesigner)
        {
            if (!mIgnoreItemDeleted)
            {
                if (Collection != null)
                {
                    UpdateListbox();
                    // Pulls the selection back from the designer only when that designer is the
                    // active one. Otherwise another form's selection would be mirrored here.
                    if (object.Equals(Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveRoot().GetDesigner(), Designer))
                        GetSelection();
                }
            }
        }

        /// <summary>
        /// Index selects the attribute column and ItemIndex selects the collection item. With no
        /// attributes, Index is ignored and the text is "ItemIndex - DisplayName", for example "2 -
        /// Item2".
        /// </summary>
        public string GetItemName(int Index, int ItemIndex)
        {
            IDesignCollection ic = (IDesignCollection)Collection;
            if (ic.GetAttrCount() < 1)
                return Elrevia.Vcl.Units.SysUtils.Format("%d - %s", new object[] { ItemIndex, Collection[ItemIndex].DisplayName });
            else
                return ic.GetItemAttr(Index, ItemIndex);
        }

        public void GetSelection()
        {
            LockState();
            try
            {
                ListView1.Selected = null;
            }
            finally
            {
                UnlockState();
            }

            var Sel = DesignIntf.Unit.CreateSelectionList();
            Designer.GetSelections(Sel);
            // A designer selection with more objects than the collection has items cannot be items
            // of this collection, so the list is left cleared.
            if (Sel.Count != 0 && Sel.Count <= Collection.Count)
            {
                if (Sel.Count > ListView1.Items.Count)
                    UpdateListbox();
                LockState();
                try
                {
                    // Restores the selection from the item IDs saved by SetSelection, not from
                    // positions, so it survives reordering. The loop runs backwards so that
                    // deleting a stale ID does not shift entries still to be visited.
                    for (int I = mSelList.Count - 1; I >= 0; I -= 1)
                    {
                        int I1;
                        I1 = I;
                        var item = Collection.FindItemID((int)mSelList[I1]);
                        if (item is not null)
                            ListView1.Items[item.Index].Selected = true;
                        else
                            mSelList.Delete(I1); // selected item no longer exists
                    }
                }
                finally
                {
                    UnlockState();
                }
            }
        }

        public override void SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection)
        {
        }

        private bool mIgnoreItemDeleted;

        public void SetSelection()
        {
            // For inherited components the list is refreshed first, because the ancestor may have
            // changed the items.
            if ((TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) != 0)
                UpdateListbox();
            if (!mInitErrors)
            {
                try
                {
                    // Records selected items by ID for GetSelection. With nothing selected, the
                    // collection itself becomes the designer's selection.
                    if (ListView1.SelCount > 0)
                    {
                        int i;
                        var SelList = DesignIntf.Unit.CreateSelectionList();
                        mSelList.Clear();
                        for (int I = 0, loopTo = ListView1.Items.Count - 1; I <= loopTo; I++)
                        {
                            i = I;
                            if (ListView1.Items[i].Selected)
                            {
                                SelList.Add(Collection[i]);
                                mSelList.Add(Collection[i].ID);
                            }
                        }

                        Designer.SetSelections(SelList);
                    }
                    else
                    {
                        Designer.SelectComponent(Collection);
                    }
                }
                catch (System.Exception e)
                {
                    // Once an error has happened, mInitErrors stops every later SetSelection call,
                    // so the exception is shown only once before the window closes.
                    mInitErrors = true;
                    Forms.Unit.Application.HandleException(e);
                    Close();
                }
            }
        }

        public void UpdateListbox()
        {
            if (Collection != null)
            {
                LockState();
                try
                {
                    var StringList = new TStringList();
                    FillList(this, StringList);
                    try
                    {
                        // Update the list, if it has changed
                        if (StringList.Count == 0 || !Compare(ListView1.Items, StringList))
                        {
                            ListView1.Items.BeginUpdate();
                            try
                            {
                                CreateColumnSet(this);
                                ListView1.Items.Clear();
                                int i, j;
                                for (int I = 0, loopTo = StringList.Count - 1; I <= loopTo; I++)
                                {
                                    i = I;
                                    TListItem LItem = ListView1.Items.Add();
                                    LItem.Caption = StringList.get_Strings(i);
                                    for (int J = 0, loopTo1 = ((TStrings)StringList.get_Objects(I)).Count - 1; J <= loopTo1; J++)
                                    {
                                        j = J;
                                        LItem.SubItems.Add(((TStrings)StringList.get_Objects(I)).get_Strings(j));
                                    }
                                }
                            }
                            finally
                            {
                                ListView1.Items.EndUpdate();
                            }
                        }
                    }
                    finally
                    {
                        // Frees the per-row subitem lists made by FillList, even when the rebuild
                        // throws.
                        int i;
                        for (int I = 0, loopTo = StringList.Count - 1; I <= loopTo; I++)
                        {
                            i = I;
                            ((TStrings)StringList.get_Objects(i)).Free();
                        }

                        StringList.Free();
                    }
                }
                finally
                {
                    UnlockState();
                }
            }
        }

        [Browsable(false)]
        public string CollectionPropertyName
        {
            get => FCollectionPropertyName;
            set => SetCollectionPropertyName(value);
        }

        internal void SetCollectionPropertyName(string value)
        {
            if (value != FCollectionPropertyName)
            {
                FCollectionPropertyName = value;
                // The caption reads as component name, separator, property name. Component must
                // therefore be assigned before this property is set.
                base.Caption = Elrevia.Vcl.Units.SysUtils.Format(DesignConst.Unit.SColEditCaption, new object[] { TComponentHelper.get_Name(Component), TypInfo.Unit.DotSep, value });
            }
        }

        public TCollectionEditor(Component AOwner) : base(AOwner)
        {
        }

        public TCollectionEditor(Component AOwner, int Dummy = 0, Elrevia.Vcl.Forms.va cp = default) : base(AOwner, Dummy, cp)
        {
        }

        public void FormKeyPress(object Sender, ref char Key)
        {
            if (Key == '\r')
            {
                ComponentDesigner.Environment.ModalEdit('\0', this as IActivatable);
            }
        }

        public void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
        {
            if (Key == VK_PROCESSKEY)
            {
                ComponentDesigner.Environment.ModalEdit('\0', this as IActivatable);
            }
        }

        private bool mInitErrors;
        private TList mSelList;

        public void AddClick(object Sender)
        {
            SelectNone(false);
            Collection.BeginUpdate();
            try
            {
                int OldCount;
                // Expected count after one Add. If Add produces a different count, the whole list
                // is reloaded instead of appending one row.
                OldCount = Collection.Count + 1;
                Collection.Add();
                if (OldCount != Collection.Count)
                    UpdateListbox();
                else
                    ListView1.Selected = ListView1.Items.Add();
            }
            finally
            {
                Collection.EndUpdate();
            }

            SetSelection();
            // Items added to an inherited component are remembered, so DeleteClick can still
            // delete them even though ancestor items cannot be deleted.
            if ((TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) != 0)
            {
                if (mAddedIDs == null)
                    mAddedIDs = new TList();
                mAddedIDs.Add(Collection[Collection.Count - 1].ID);
            }

            ((IDesigner60)(Designer)).Modified();
            {
                var LItem = ListView1.Items[ListView1.Items.Count - 1];
                LItem.Focused = true;
                LItem.MakeVisible(false);
            }
        }

        public void DeleteClick(object Sender)
        {
            int CurIdx;
            Collection.BeginUpdate();
            try
            {
                ((IDesigner60)(Designer)).SetSelections(null);
                if (ListView1.Selected is not null)
                    CurIdx = ListView1.Selected.Index;
                else
                    CurIdx = -1;
                // Deleting all items uses Clear, except on inherited components, where each item
                // must be checked against mAddedIDs.
                if (ListView1.SelCount == Collection.Count && (TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) == 0)
                {
                    Collection.Clear();
                }
                else if (ListView1.SelCount > 0)
                {
                    {
                        // Runs from last to first, so freeing an item does not shift the indexes
                        // of selected rows not yet visited.
                        for (int I = ListView1.Items.Count - 1; I >= 0; I -= 1)
                        {
                            int I1;
                            I1 = I;
                            if (ListView1.Items[I1].Selected)
                            {
                                int j;
                                TCollectionItem LItem;
                                bool found = false;
                                if (mAddedIDs != null && mAddedIDs.Count > 0)
                                {
                                    for (int J = 0, loopTo = mAddedIDs.Count - 1; J <= loopTo; J++)
                                    {
                                        j = J;
                                        LItem = Collection.FindItemID((int)mAddedIDs[j]);
                                        if (object.Equals(LItem, Collection[I1]))
                                        {
                                            mAddedIDs.Delete(j);
                                            found = true;
                                            break;
                                        }
                                        else
                                        {
                                            found = false;
                                        }
                                    }
                                }

                                if (!found && (TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) != 0)
                                {
                                    // On an inherited component, only items added in this session
                                    // may be deleted. Any other item raises an exception, and the
                                    // items freed before it stay deleted.
                                    throw new System.Exception(DesignConst.Unit.SCantDeleteAncestor);
                                }

                                Collection[I1].Free();
                            }
                        }
                    }
                }
            }
            finally
            {
                Collection.EndUpdate();
            }

            UpdateListbox();
            // Keeps the cursor on the same position, clamped to the new last row. For example,
            // with 5 rows, deleting row 4 selects row 3.
            if (CurIdx >= ListView1.Items.Count)
                CurIdx = ListView1.Items.Count - 1;
            if (CurIdx > -1 && CurIdx < ListView1.Items.Count)
                ListView1.Selected = ListView1.Items[CurIdx];
            SetSelection();
            ((IDesigner60)(Designer)).Modified();
        }

        public void ListView1Click(object Sender)
        {
        }

        public void MoveUpClick(object Sender)
        {
            // Moving is skipped when nothing is selected or everything is selected, since the
            // order could not change.
            if (ListView1.SelCount != 0 && ListView1.SelCount != Collection.Count)
            {
                int i, j;
                for (i = 0; !ListView1.Items[i].Selected; i++)
                {
                }

                // Target is one slot above the first selected row, or 0 if that row is already at
                // the top. Selected rows are then packed there in order. For example, with rows 2
                // and 4 selected, they go to 1 and 2.
                if (i > 0) i -= 1;
                Collection.BeginUpdate();
                try
                {
                    for (int I = 0, loopTo = ListView1.Items.Count - 1; I <= loopTo; I++)
                    {
                        j = I;
                        if (ListView1.Items[j].Selected)
                        {
                            {
                                var withBlock1 = Collection[j];
                                withBlock1.Index = i;
                            }

                            i += 1;
                        }
                    }
                }
                finally
                {
                    Collection.EndUpdate();
                }

                GetSelection();
                ((IDesigner60)(Designer)).Modified();
            }
        }

        public void ListView1DragOver(object Sender, object Source, int X, int Y, Elrevia.Vcl.Controls.TDragState State, ref bool Accept)
        {
            var LItem = ListView1.GetItemAt(X, Y);
            Accept = LItem is not null && object.Equals(Source, ListView1) && !LItem.Selected;
        }

        public void ListView1DragDrop(object Sender, object Source, int X, int Y)
        {
            var Item = ListView1.GetItemAt(X, Y);
            if (Item is not null)
            {
                TCollectionItem ColItem;
                int i = Item.Index, j;
                // The selected items are captured as objects before anything moves, because
                // indexes change as each item is placed.
                var KeepItems = new TList();
                try
                {
                    int I;
                    for (int I1 = 0, loopTo = ListView1.Items.Count - 1; I1 <= loopTo; I1++)
                    {
                        I = I1;
                        if (ListView1.Items[I].Selected)
                            KeepItems.Add(Collection[I]);
                    }

                    Collection.BeginUpdate();
                    try
                    {
                        for (int I1 = 0, loopTo = KeepItems.Count - 1; I1 <= loopTo; I1++)
                        {
                            I = I1;
                            ColItem = KeepItems[I] as TCollectionItem;
                            j = ColItem.Index;
                            ColItem.Index = i;
                            // adjust the next insertion point,if neccessary
                            if (j > i && i < ColItem.Collection.Count)
                                i += 1;
                        }
                    }
                    finally
                    {
                        Collection.EndUpdate();
                    }
                }
                finally
                {
                    KeepItems.Free();
                }

                GetSelection();
                ((IDesigner60)(Designer)).Modified();
            }
        }

        public void MoveDownClick(object Sender)
        {
            if (ListView1.SelCount != 0 && ListView1.SelCount != Collection.Count)
            {
                int i, j;
                for (i = ListView1.Items.Count - 1; !ListView1.Items[i].Selected; i -= 1)
                {
                }

                // This mirrors MoveUp. Selected rows are packed from the last selected row plus
                // one, working upwards.
                if (i < ListView1.Items.Count - 1) i += 1;
                Collection.BeginUpdate();
                try
                {
                    for (j = ListView1.Items.Count - 1; j >= 0; j -= 1)
                    {
                        if (ListView1.Items[j].Selected)
                        {
                            {
                                var withBlock1 = Collection[j];
                                withBlock1.Index = i;
                            }

                            i -= 1;
                        }
                    }
                }
                finally
                {
                    Collection.EndUpdate();
                }

                GetSelection();
                ((IDesigner60)(Designer)).Modified();
            }
        }

        public void FormCreate(object Sender)
        {
            mSelList = new TList();
            // Registers the editor in the unit's shared list. FormDestroy removes it, and the
            // check there allows for the list having been cleared already.
            Unit.a.Add(this);
        }

        public void FormDestroy(object Sender)
        {
            mSelList.Free();
            if (mAddedIDs != null)
            {
                object Temp = mAddedIDs;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                mAddedIDs = Temp as TList;
            }

            if (Unit.a != null)
                Unit.a.Remove(this);
        }

        public void FormResize(object Sender)
        {
        }

        public void ListView1Change(object Sender, TListItem Item, Elrevia.Vcl.ComCtrls.TItemChange Change)
        {
            // Note: clearing multiselection generates a change message with phantom
            // item, use ifs to guard from nested posting
            if (Change == Elrevia.Vcl.ComCtrls.TItemChange.ctState && StateLock == 0)
            {
                // Skips posting if an update is already queued, so a burst of state changes,
                // including the phantom one, becomes one deferred SetSelection.
                if (Windows.Unit.PeekMessage(out var Msg, Handle, AM_DEFERUPDATE, AM_DEFERUPDATE, 0) == 0)
                    Windows.Unit.PostMessage(Handle, AM_DEFERUPDATE, 0, 0);
            }
        }

        [MessageMethod(AM_DEFERUPDATE)]
        public virtual void AMDeferUpdate(ref object Msg)
        {
            // If the state is locked when the message arrives, it is posted again with the same
            // parameters, so the update runs after the lock is released.
            if (StateLock == 0)
            {
                if (((TMessage)Msg).WParam == 0)
                    SetSelection();
                else
                    ItemsModified(null);
            }
            else
                Windows.Unit.PostMessage(Handle, AM_DEFERUPDATE, ((TMessage)Msg).WParam, ((TMessage)Msg).LParam);
        }

        public void SelectAll1Click(object Sender)
        {
            SelectAll();
        }

        public void SelectAllCommandUpdate(object Sender)
        {
            ((TAction)(Sender)).Enabled = ListView1.Items.Count > 0;
        }

        public void SelectionUpdate(object Sender)
        {
            bool Okay = ListView1.Selected is not null;
            if (Okay)
                if (object.Equals(Sender, DeleteCmd))
                    Okay = (Options & TColOptions.coDelete) != 0;
                else if (object.Equals(Sender, MoveUpCmd) || object.Equals(Sender, MoveDownCmd))
                    Okay = (Options & TColOptions.coMove) != 0;
            ((TAction)(Sender)).Enabled = Okay;
        }

        public void ListView1KeyPress(object Sender, ref char Key)
        {
            // Any printable ASCII key opens the inspector edit with that character already typed.
            // The key is then consumed, so the list's own type-ahead search does not see it.
            if (Key > ' ' && Key < '\x7f')
            {
                {
                    ComponentDesigner.Environment.ModalEdit(Key, this as IActivatable);
                    Key = '\0';
                }
            }
        }

        public void ListView1KeyDown(object Sender, ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
        {
            if (Key == VK_PROCESSKEY)
            {
                ComponentDesigner.Environment.ModalEdit('\0', this as IActivatable);
            }
        }

        public void FormShow(object Sender)
        {
            MakeFullyVisible(null);
        }
    }

    public class TCollectionProperty : DesignEditors.TClassProperty
    {
        static TCollectionProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(UnitDsgn).TypeHandle);
        }

        public override void Edit()
        {
            System.MarshalByRefObject Component;
            Component = GetComponent(0);
            // Climbs from the edited object to the owning Component, going through nested
            // collections and items, so the editor is tied to a real component.
            while (Component is not null && !(Component is System.ComponentModel.Component))
                if (Component is TCollection)
                    Component = ((TCollection)Component).Owner();
                else if (Component is TCollectionItem)
                    Component = ((IDesignCollectionItem)Component).GetOwner();
                else
                    break;
            UnitDsgn.ShowCollectionEditorClass(Designer, GetEditorClass(), Component as System.ComponentModel.Component, GetObjValue() as TCollection, GetName(), GetColOptions());
        }

        public override TPropertyAttributes GetAttributes()
        {
            // Shown with an ellipsis button that opens the editor. The property value itself
            // cannot be typed.
            return TPropertyAttributes.paDialog | TPropertyAttributes.paReadOnly | TPropertyAttributes.paVCL;
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TCollectionEditorClass))]
        public virtual TCollectionEditor.w GetEditorClass()
        {
            return TCollectionEditor.w.fd;
        }

        public virtual TColOptions GetColOptions()
        {
            return TColOptions.coAdd | TColOptions.coDelete | TColOptions.coMove;
        }

        public TCollectionProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }
}
