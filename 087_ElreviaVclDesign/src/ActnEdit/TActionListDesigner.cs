/*
 * Runs the design-time editor window for one action list, with a category list box beside a list
 * view of the actions in the chosen category. UpdateView rebuilds both controls from Actions and
 * stores each action's index in its row's Data, which every other handler uses to reach the action
 * behind a row. SetSelection and GetSelection copy the selection between the list view and the
 * designer, with FSelected as the remembered set. List view state changes are merged into one
 * posted AM_DeferUpdate message, and the FUpdateCount and FStateLock counters hold off that round
 * trip while the editor changes rows itself. Creating, moving, deleting and pasting actions each
 * end by refreshing the view or the selection and calling Designer.Modified.
 */
namespace Elrevia.Vcl.Design.ActnEdit {
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdActns;
    using Elrevia.Vcl.StdCtrls;
    using Component = System.ComponentModel.Component;
    using TEditAction = Elrevia.Vcl.Design.DesignIntf.TEditAction;

    public partial class TActionListDesigner : Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow {
        /// <summary>
        /// Private window message number. ListView1Change posts it only when no copy is already
        /// queued, and AMDeferUpdate handles it.
        /// </summary>
        private const int AM_DeferUpdate = 1124;

        public TMenuItem MoveUp1;
        public TMenuItem MoveDown1;
        public TMenuItem SelectAllItem;
        public TMenuItem N2;
        public TMenuItem CutItem;
        public TMenuItem CopyItem;
        public TMenuItem PasteItem;
        public TMenuItem DeleteItem;
        public TAction NewAction;
        public TAction RemoveAction;
        public TAction MoveUp;
        public TAction MoveDown;
        public TImageList ImageList1;
        public TAction SelectAllAction;
        public TMenuItem AddCommon1;
        public TPopupMenu NewActionsPopup;
        public TPanel CategoryPanel;
        public TListBox ListBox1;
        public TPanel Panel3;
        public TLabel Label1;
        public TPanel ActionPanel;
        public TListView ListView1;
        public TPanel Panel4;
        public TLabel Label2;
        public TMenuItem NewAction1;
        public TAction NewStdAction;
        public TMenuItem NewStandardAction1;
        public TEditCopy EditCopy1;
        public TEditCut EditCut1;
        public TEditPaste EditPaste1;
        public TAction DescriptionsAction;
        public TMenuItem PanelDescriptions1;
        public TSplitter Splitter2;
        public TToolButton ToolButton1;
        public TToolButton ToolButton2;
        public TToolButton ToolButton5;
        public TToolButton ToolButton3;
        public TToolButton ToolButton4;
        public TMenuItem N3;
        public TAction NewCommonAction;
        /// <summary>
        /// Section name under RegKey from which ReadSettings reads every stored value.
        /// </summary>
        internal string FIniSection;
        /// <summary>
        /// Category of the rows shown when FCategoryKind is ckCategory. Actions made by
        /// NewActionExecute and NewCommonActionExecute get this category, and UpdateView resets it
        /// to empty when the category no longer exists.
        /// </summary>
        internal string FCategory;
        /// <summary>
        /// Filter used by ActionVisible: ckAll shows every action, ckNone only actions with no
        /// category, and ckCategory those whose category matches FCategory. FormCreate starts it at
        /// ckNone.
        /// </summary>
        internal TCategoryKind FCategoryKind;
        /// <summary>
        /// Action class that NewCommonActionExecute creates. It is set through
        /// SetCommonActionClass, which turns null into TAction.
        /// </summary>
        internal TContainedAction.gi FCommonActionClass;
        /// <summary>
        /// Actions last pushed to the designer by SetSelection. GetSelection reselects rows from it
        /// and prunes entries that are gone or filtered out, and ItemDeleted removes deleted
        /// components from it.
        /// </summary>
        internal TList FSelected;
        /// <summary>
        /// Nesting count raised by LockState and lowered by UnlockState. While it is nonzero,
        /// ListView1Change posts no deferred update, so selections the editor makes itself are not
        /// echoed back to the designer.
        /// </summary>
        internal int FStateLock;
        /// <summary>
        /// Set by the first exception in SetSelection. From then on SetSelection does nothing.
        /// </summary>
        internal bool FSelectionError;
        /// <summary>
        /// Collection list filled by ReadComponent during a stream read. In StreamActions it is
        /// first a temporary list and then the caller's result list.
        /// </summary>
        internal TList FFixups;
        /// <summary>
        /// Count kept by BeginUpdate and EndUpdate. While it is nonzero, ItemsModified skips
        /// rebuilding the view and AMDeferUpdate reposts itself instead of pushing the selection.
        /// </summary>
        internal int FUpdateCount;
        /// <summary>
        /// Drag object created in ListView1StartDrag and freed in ListView1EndDrag.
        /// </summary>
        internal TDragObject FDragObject;
        internal TActionImageListListener FImageListListener;
        /// <summary>
        /// The action list being edited. It is set to null just before the window closes, when the
        /// list is deleted or its designer closes.
        /// </summary>
        public TCustomActionList Actions;

        public TActionListDesigner(Component AOwner) : base(AOwner) {
        }

        /// <summary>
        /// Refuses when the component editor reports the list as inlined. Otherwise it creates a
        /// plain TAction owned by the designer root and puts it in the current category.
        /// ClearSelection(false) deselects without telling the designer, because DoNewAction
        /// selects the new row and calls SetSelection itself.
        /// </summary>
        public void NewActionExecute(object Sender) {
            if (Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(Actions, Designer).IsInInlined())
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.StdConst.Unit), "Elrevia.Vcl.Design.StdConst:SCantAddToAncestor"));
            ClearSelection(false);
            TContainedAction action = new TAction(Designer.Root);
            DoNewAction(FCategory, action);
            FocusAction(action);
            // Recomputes the single column's width after the new row has been added.
            ListView1Resize(null);
        }

        public void DeleteClick(object Sender) => DeleteSelection();

        public void ListView1Click(object Sender) {
        }

        public void FormKeyPress(object Sender, ref char Key) {
            // Enter starts a modal edit through the designer with no initial character.
            if (Key == '\r') Designer.ModalEdit('\0', this as IActivatable);
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift) {
            // Key code 229 also starts a modal edit with no initial character.
            if (Key == 229) Designer.ModalEdit('\0', this as IActivatable);
        }

        /// <summary>
        /// Moves the selected actions up one place. target starts at the first selected row and
        /// steps back one unless it is already at the top. Each selected row, in list order, then
        /// takes the action index of view row target, and target advances. Example: with only row 2
        /// selected, target becomes 1, so that action gets row 1's action index and moves above it.
        /// </summary>
        public void MoveUpClick(object Sender) {
            // Does nothing when no rows are selected or when the selection count equals the whole
            // action count.
            if (ListView1.SelCount != 0 && ListView1.SelCount != Actions.ActionCount) {
                int target = 0;
                while (!ListView1.Items[target].Selected) target++;
                // A selection that already starts at row 0 keeps target at 0.
                if (target > 0) target--;
                for (int i = 0; i <= ListView1.Items.Count - 1; i++) {
                    if (ListView1.Items[i].Selected) {
                        Actions[(int)ListView1.Items[i].Data].Index = IndexOfView(target);
                        target++;
                    }
                }
                // Reselects the rows of the actions held in FSelected before the designer is told
                // of the change.
                GetSelection();
                Designer.Modified();
            }
        }

        /// <summary>
        /// A drop is accepted only on a row that is not itself part of the dragged selection.
        /// </summary>
        public void ListView1DragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept) {
            TListItem item = ListView1.GetItemAt(X, Y);
            Accept = item != null && !item.Selected;
        }

        /// <summary>
        /// Moves the selected actions, in list order, to the action index of the row under the drop
        /// point. BeginUpdate keeps ItemsModified from rebuilding rows in the middle of the move.
        /// </summary>
        public void ListView1DragDrop(object Sender, object Source, int X, int Y) {
            TListItem item = ListView1.GetItemAt(X, Y);
            if (item != null) {
                int target = IndexOfView(item.Index);
                BeginUpdate();
                try {
                    // Actions are gathered before any move, because each move changes the action
                    // indexes that the rows' Data refer to.
                    TList list = new TList();
                    try {
                        for (int i = 0; i <= ListView1.Items.Count - 1; i++)
                            if (ListView1.Items[i].Selected) list.Add(Actions[(int)ListView1.Items[i].Data]);
                        for (int i = 0; i <= list.Count - 1; i++) {
                            TContainedAction action = list[i] as TContainedAction;
                            int oldIndex = action.Index;
                            action.Index = target;
                            // target advances only when the action came from below it, so actions
                            // from above all land on the same index. Example: dropping actions
                            // from indexes 5 and 6 onto index 1 puts the first at 1 and the second
                            // at 2.
                            if (oldIndex > target && target < Actions.ActionCount) target++;
                        }
                    } finally {
                        list.Free();
                    }
                } finally {
                    EndUpdate();
                }
                SetSelection();
                Designer.Modified();
            }
        }

        /// <summary>
        /// Mirror of MoveUpClick. target starts at the last selected row and steps down one unless
        /// it is already at the bottom, and selected rows are handled bottom-up, each taking the
        /// action index of row target. Example: with five rows and only row 1 selected, target
        /// becomes 2 and the action takes row 2's action index.
        /// </summary>
        public void MoveDownClick(object Sender) {
            if (ListView1.SelCount != 0 && ListView1.SelCount != Actions.ActionCount) {
                int target = ListView1.Items.Count - 1;
                while (!ListView1.Items[target].Selected) target--;
                if (target < ListView1.Items.Count - 1) target++;
                for (int i = ListView1.Items.Count - 1; i >= 0; i--) {
                    if (ListView1.Items[i].Selected) {
                        Actions[(int)ListView1.Items[i].Data].Index = IndexOfView(target);
                        target--;
                    }
                }
                GetSelection();
                Designer.Modified();
            }
        }

        /// <summary>
        /// FSelected has to exist before SetSelection or ItemDeleted can run, and FormDestroy frees
        /// it. The window is added to Unit.hk here and removed from it in FormDestroy.
        /// </summary>
        public void FormCreate(object Sender) {
            FSelected = new TList();
            FCategoryKind = TCategoryKind.ckNone;
            Unit.hk.Add(this);
            BuildNewActions();
            ToolBar1.HandleNeeded();
            // Setting the property runs SetCommonActionClass. FCommonActionClass is still null at
            // this point, so the caption and hint of NewCommonAction are set and the button is
            // hidden.
            CommonActionClass = TAction.MetaTAction.Instance;
        }

        public void FormDestroy(object Sender) {
            // Checks hk for null before removing the window from it.
            if (Unit.hk != null) Unit.hk.Remove(this);
            FSelected.Free();
        }

        public void FormResize(object Sender) {
        }

        /// <summary>
        /// Only state changes made while both counters are zero lead to a deferred update.
        /// PeekMessage with flag 0 looks at the queue without removing anything, so a change that
        /// touches many rows still posts a single AM_DeferUpdate.
        /// </summary>
        public void ListView1Change(object Sender, TListItem Item, TItemChange Change) {
            Elrevia.Vcl.Windows.tagMSG msg;
            if (FUpdateCount == 0 && FStateLock == 0 && Change == TItemChange.ctState &&
                Elrevia.Vcl.Windows.Unit.PeekMessage(out msg, Handle, (uint)AM_DeferUpdate, (uint)AM_DeferUpdate, 0u) == 0)
                Elrevia.Vcl.Windows.Unit.PostMessage(Handle, (uint)AM_DeferUpdate, 0, 0);
        }

        public void SelectAllItemClick(object Sender) => SelectAll(true);

        public void PasteItemClick(object Sender) => PasteSelection();

        public void CopyItemClick(object Sender) => CopySelection();

        public void CutItemClick(object Sender) => CutSelection();

        /// <summary>
        /// Shared OnUpdate handler that enables the sending action only while at least one row is
        /// selected.
        /// </summary>
        public void SelectedUpdate(object Sender) => ((TCustomAction)Sender).Enabled = ListView1.SelCount > 0;

        /// <summary>
        /// Shows the standard-action dialog and creates one action for each selected tree node
        /// whose Data yields a TContainedAction class, using the parent node's text as its
        /// category. Each class created also becomes CommonActionClass, so NewCommonAction ends up
        /// offering the last one. Only the last action created is focused, and FocusAction gets
        /// null when none was created.
        /// </summary>
        public void NewStdActionExecute(object Sender) {
            if (Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(Actions, Designer).IsInInlined())
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.StdConst.Unit), "Elrevia.Vcl.Design.StdConst:SCantAddToAncestor"));
            Elrevia.Vcl.Design.NewStdAc.TNewStdActionDlg dialog = new Elrevia.Vcl.Design.NewStdAc.TNewStdActionDlg(Elrevia.Vcl.Forms.Unit.Application);
            try {
                if (dialog.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk) {
                    TContainedAction action = null;
                    // Deselects first so that only the newly added rows end up selected.
                    // DoNewAction selects each one as it is added.
                    ClearSelection(false);
                    for (int i = 0; i <= dialog.ActionTree.Items.Count - 1; i++) {
                        if (dialog.ActionTree.Items[i].Selected && dialog.ActionTree.Items[i].Data != null) {
                            TContainedAction.gi actionClass = Elrevia.Delphi.Units.System.GetMetaFromObject(dialog.ActionTree.Items[i].Data) as TContainedAction.gi;
                            if (actionClass != null) {
                                string category = dialog.ActionTree.Items[i].Parent.Text;
                                // The localized "none" label stands for an action with an empty
                                // category.
                                if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(category, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionCategoryNone")) == 0) category = "";
                                CommonActionClass = actionClass;
                                action = (TContainedAction)Elrevia.Vcl.Design.VCLEditors.Unit.CreateAction(Designer.Root, CommonActionClass);
                                DoNewAction(category, action);
                            }
                        }
                    }
                    FocusAction(action);
                }
            } finally {
                dialog.Free();
            }
        }

        /// <summary>
        /// Printable ASCII characters from 33 to 126 start a modal edit seeded with that character,
        /// and setting Key to #0 consumes them. Space and control characters pass through to the
        /// list view.
        /// </summary>
        public void ListView1KeyPress(object Sender, ref char Key) {
            if (Key >= 33 && Key < 127) {
                Designer.ModalEdit(Key, this as IActivatable);
                Key = '\0';
            }
        }

        public void ListView1KeyDown(object Sender, ref ushort Key, TShiftState Shift) {
            if (Key == 229) Designer.ModalEdit('\0', this as IActivatable);
        }

        public void SelectAllActionUpdate(object Sender) => ((TCustomAction)Sender).Enabled = ListView1.Items.Count > 0;

        /// <summary>
        /// Marks as Default the popup item bound to the same action as ToolButton1, and clears
        /// Default on every other item.
        /// </summary>
        public void NewActionsPopupPopup(object Sender) {
            TPopupMenu popup = (TPopupMenu)Sender;
            for (int i = 0; i <= popup.Items.Count - 1; i++)
                popup.Items[i].Default = object.Equals(popup.Items[i].Action, ToolButton1.Action);
        }

        /// <summary>
        /// Flips Checked here and then shows or hides both description panels to match.
        /// SetDescriptionsVisible only sets Checked and does not touch the panels.
        /// </summary>
        public void DescriptionsActionExecute(object Sender) {
            TAction action = DescriptionsAction;
            action.Checked = !action.Checked;
            Panel3.Visible = action.Checked;
            Panel4.Visible = action.Checked;
        }

        /// <summary>
        /// Creates the editor's own drag object for the list view and keeps it so that
        /// ListView1EndDrag can free it.
        /// </summary>
        public void ListView1StartDrag(object Sender, ref TDragObject DragObject) {
            FDragObject = new Elrevia.Vcl.Design.ActnDrag.TActionDragObject(ListView1);
            DragObject = FDragObject;
        }

        public void ListView1EndDrag(object Sender, object Target, int X, int Y) {
            Elrevia.Delphi.TObjectHelper.Free(FDragObject);
            FDragObject = null;
        }

        /// <summary>
        /// Opens the component editor of the focused row's action, which is found through the row's
        /// Data index.
        /// </summary>
        public void ListView1DblClick(object Sender) {
            if (ListView1.ItemFocused != null) {
                TContainedAction action = Actions[(int)ListView1.ItemFocused.Data];
                IComponentEditor editor = Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(action, Designer);
                if (editor != null) editor.Edit();
            }
        }

        /// <summary>
        /// Same as NewActionExecute, except that CreateAction makes an instance of
        /// CommonActionClass instead of TAction.
        /// </summary>
        public void NewCommonActionExecute(object Sender) {
            if (Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(Actions, Designer).IsInInlined())
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.StdConst.Unit), "Elrevia.Vcl.Design.StdConst:SCantAddToAncestor"));
            ClearSelection(false);
            TContainedAction action = (TContainedAction)Elrevia.Vcl.Design.VCLEditors.Unit.CreateAction(Designer.Root, CommonActionClass);
            DoNewAction(FCategory, action);
            FocusAction(action);
        }

        /// <summary>
        /// Enabled only when there is a selection, more than one row, and the first selected row is
        /// not row 0.
        /// </summary>
        public void MoveUpUpdate(object Sender) {
            TCustomAction action = (TCustomAction)Sender;
            action.Enabled = ListView1.SelCount > 0 && ListView1.Items.Count > 1 && ListView1.Selected.Index > 0;
        }

        /// <summary>
        /// Enabled only when there is a selection, more than one row, and the first selected row is
        /// not the last row.
        /// </summary>
        public void MoveDownUpdate(object Sender) {
            TCustomAction action = (TCustomAction)Sender;
            action.Enabled = ListView1.SelCount > 0 && ListView1.Items.Count > 1 && ListView1.Selected.Index < ListView1.Items.Count - 1;
        }

        /// <summary>
        /// Sizes the single column to one pixel less than the client width, with the change wrapped
        /// in Columns.BeginUpdate and EndUpdate.
        /// </summary>
        public void ListView1Resize(object Sender) {
            ListView1.Columns.BeginUpdate();
            try {
                ListView1.Columns[0].Width = (TWidth)(ListView1.ClientWidth - 1);
            } finally {
                ListView1.Columns.EndUpdate();
            }
        }

        /// <summary>
        /// Registry key under the designer's base key where ReadSettings finds this editor's
        /// values.
        /// </summary>
        internal string RegKey() => Designer.GetBaseRegKey() + "\\Property Editors\\ActionList Editor";

        /// <summary>
        /// Handles the posted deferred update. If an update or state lock is still active when the
        /// message arrives, it posts the message again, so the selection is pushed only once both
        /// counters are back to zero.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(AM_DeferUpdate)]
        public virtual void AMDeferUpdate(ref object Msg) {
            if (FUpdateCount == 0 && FStateLock == 0) SetSelection();
            else Elrevia.Vcl.Windows.Unit.PostMessage(Handle, (uint)AM_DeferUpdate, 0, 0);
        }

        /// <summary>
        /// Adds the actions of the selected rows to a new selection list and copies them with the
        /// action list's owner as root.
        /// </summary>
        internal void CopySelection() {
            IDesignerSelections selections = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
            TListView listView = ListView1;
            for (int i = 0; i <= listView.Items.Count - 1; i++)
                if (listView.Items[i].Selected) selections.Add(Actions[(int)listView.Items[i].Data]);
            CopyComponents(TComponentHelper.get_Owner(Actions), selections);
        }

        /// <summary>
        /// Cut is a copy followed by a delete. If DeleteSelection throws for an inlined or ancestor
        /// action, the copy has already been made.
        /// </summary>
        internal void CutSelection() {
            CopySelection();
            DeleteSelection();
        }

        /// <summary>
        /// Reads actions from the clipboard into Actions, rebuilds the view, then moves each pasted
        /// action to the recorded insert position and selects its row. The pasted list is walked
        /// last to first and every item is given the same index, so each earlier item pushes the
        /// later ones down and the clipboard order is kept. Example: A, B and C pasted at index 2
        /// end up at 2, 3 and 4.
        /// </summary>
        internal void PasteSelection() {
            TList pasted = new TList();
            try {
                int insertIndex = -1;
                TListView listView = ListView1;
                // The insert position is the first selected row, recorded before UpdateView
                // rebuilds the rows.
                if (listView.Selected != null && listView.Selected.Index != -1 && listView.Items.Count > 0)
                    insertIndex = listView.Selected.Index;
                try {
                    PasteActions(TComponentHelper.get_Owner(Actions), Actions, pasted);
                } finally {
                    // UpdateView runs even if the clipboard read throws, so any actions already
                    // added appear in the view.
                    UpdateView();
                }
                try {
                    ListView1.Selected = null;
                    TListItem item = null;
                    for (int i = pasted.Count - 1; i >= 0; i--) {
                        if (pasted[i] is TBasicAction) {
                            TContainedAction action = pasted[i] as TContainedAction;
                            if (insertIndex != -1) action.Index = insertIndex;
                            item = ListView1.Items[insertIndex];
                            if (item != null) item.Selected = true;
                        }
                    }
                    if (item != null) item.Focused = true;
                } finally {
                    // GetSelection and Designer.Modified run even if repositioning throws.
                    GetSelection();
                    Designer.Modified();
                }
            } finally {
                pasted.Free();
            }
        }

        /// <summary>
        /// Refuses when the focused action is inlined. The deletion then runs under BeginUpdate and
        /// LockState, so designer notifications and row changes neither rebuild nor reselect while
        /// actions are freed. When every action is selected, the designer is moved onto the list
        /// itself and Clear frees all actions. Otherwise a surviving row is selected and pushed to
        /// the designer before anything is freed.
        /// </summary>
        internal void DeleteSelection() {
            if (ListView1.ItemFocused != null && Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(Actions[(int)ListView1.ItemFocused.Data], Designer).IsInInlined())
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.StdConst.Unit), "Elrevia.Vcl.Design.StdConst:SCantDeleteAncestor"));
            BeginUpdate();
            LockState();
            try {
                if (ListView1.SelCount == Actions.ActionCount) {
                    ClearSelection(false);
                    SetSelection();
                    Clear();
                } else if (ListView1.SelCount > 0) {
                    TList indexes = null;
                    try {
                        indexes = new TList();
                        // Rows are scanned bottom-up, so indexes holds action indexes from the
                        // last UpdateView in descending order.
                        for (int i = ListView1.Items.Count - 1; i >= 0; i--)
                            if (ListView1.Items[i].Selected) indexes.Add(ListView1.Items[i].Data);
                        int nextIndex = -1;
                        // nextIndex is the first unselected row after the focused one, or failing
                        // that the nearest unselected row at or above it. It stays -1 when no such
                        // row exists, which leaves the selection empty.
                        if (ListView1.ItemFocused != null) {
                            for (int i = ListView1.ItemFocused.Index + 1; i <= ListView1.Items.Count - 1; i++) {
                                if (!ListView1.Items[i].Selected) {
                                    nextIndex = i;
                                    break;
                                }
                            }
                            if (nextIndex == -1) {
                                for (int i = ListView1.ItemFocused.Index; i >= 0; i--) {
                                    if (!ListView1.Items[i].Selected) {
                                        nextIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                        ClearSelection(false);
                        if (nextIndex >= 0) ListView1.Items[nextIndex].Selected = true;
                        SetSelection();
                        // Every collected action is checked for csAncestor before any is freed, so
                        // an ancestor action in the selection stops the whole deletion.
                        for (int i = 0; i <= indexes.Count - 1; i++)
                            if ((TComponentHelper.get_ComponentState(Actions[(int)indexes[i]]) & TComponentState.csAncestor) != 0)
                                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.StdConst.Unit), "Elrevia.Vcl.Design.StdConst:SCantDeleteAncestor"));
                        // Freeing from the highest index first keeps the lower indexes pointing at
                        // the intended actions. Example: with indexes 5 and 2, Actions[5] is freed
                        // first and Actions[2] is still the same action.
                        for (int i = 0; i <= indexes.Count - 1; i++)
                            Actions[(int)indexes[i]].Free();
                    } finally {
                        indexes.Free();
                    }
                }
            } finally {
                UnlockState();
                EndUpdate();
            }
            // The view is rebuilt from the remaining actions, then the first selected row's action
            // gets focus.
            UpdateView();
            Designer.Modified();
            for (int i = 0; i <= ListView1.Items.Count - 1; i++) {
                if (ListView1.Items[i].Selected) {
                    FocusAction(Actions[(int)ListView1.Items[i].Data]);
                    break;
                }
            }
        }

        /// <summary>
        /// Selects every row under LockState so the row changes post no deferred update. When
        /// Reselect is true, the whole selection is then pushed to the designer in one call.
        /// </summary>
        internal void SelectAll(bool Reselect = true) {
            LockState();
            ListView1.Items.BeginUpdate();
            try {
                for (int i = 0; i <= ListView1.Items.Count - 1; i++)
                    ListView1.Items[i].Selected = true;
            } finally {
                ListView1.Items.EndUpdate();
                UnlockState();
                if (Reselect) SetSelection();
            }
        }

        /// <summary>
        /// With Reselect false only the list view is cleared. Callers that select something next
        /// use this to avoid an empty push, which SetSelection would turn into selecting the action
        /// list itself.
        /// </summary>
        internal void ClearSelection(bool Reselect = true) {
            ListView1.Selected = null;
            if (Reselect) SetSelection();
        }

        /// <summary>
        /// Maps a list view row to the current index of the action named by that row's Data.
        /// </summary>
        internal int IndexOfView(int Index) => Actions[(int)ListView1.Items[Index].Data].Index;

        internal bool GetDescriptionsVisible() => DescriptionsAction.Checked;

        internal void SetDescriptionsVisible(bool Value) => DescriptionsAction.Checked = Value;

        /// <summary>
        /// A null value means TAction. When the class changes, a leading T is dropped from class
        /// names longer than one character, and the result is formatted into NewCommonAction's
        /// caption and hint. Example: TDemoAction gives DemoAction. NewCommonAction is hidden
        /// whenever the class is TAction.
        /// </summary>
        internal void SetCommonActionClass(TContainedAction.gi Value) {
            if (Value == null) Value = TAction.MetaTAction.Instance;
            if (!object.Equals(FCommonActionClass, Value)) {
                FCommonActionClass = Value;
                string className = TBasicAction.ClassName(Value);
                if ((className?.Length ?? 0) > 1 && className[0] == 'T') className = className.Remove(0, 1);
                NewCommonAction.Caption = Elrevia.Vcl.Units.SysUtils.Format(
                    Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SNewAction"),
                    new object[] { className });
                NewCommonAction.Hint = Elrevia.Vcl.Units.SysUtils.Format(
                    Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SNewActionHint"),
                    new object[] { className, className });
            }
            NewCommonAction.Visible = !object.Equals(FCommonActionClass, TAction.MetaTAction.Instance);
        }

        /// <summary>
        /// Builds the caption from the owner's name, DotSep and the list's name, and assigns it
        /// only when it differs. Without an action list or owner, the caption becomes empty.
        /// </summary>
        internal void UpdateCaption() {
            string caption = "";
            if (Actions != null && TComponentHelper.get_Owner(Actions) != null) {
                caption = Elrevia.Vcl.Units.SysUtils.Format(
                    Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionListEditorCaption"),
                    new object[] { TComponentHelper.get_Name(TComponentHelper.get_Owner(Actions)), Elrevia.Vcl.TypInfo.Unit.DotSep, TComponentHelper.get_Name(Actions) });
            }
            if ((Caption ?? "") != caption) Caption = caption;
        }

        /// <summary>
        /// Callback for TReader.ReadComponents. Actions are collected as read. Any other component
        /// is copied into a new TAction with no owner through Assign, and both the copy and the
        /// original are collected. If Assign throws, the copy is freed and the exception is
        /// rethrown.
        /// </summary>
        internal void ReadComponent(Component Component) {
            if (Component is TBasicAction) FFixups.Add(Component);
            else {
                TContainedAction action = new TAction(null);
                try {
                    action.Assign(Component);
                } catch {
                    action.Free();
                    throw;
                }
                FFixups.Add(action);
                FFixups.Add(Component);
            }
        }

        /// <summary>
        /// First-pass name handler. It clears every name, because these components are temporary
        /// and are named again when read back in the second pass.
        /// </summary>
        internal void SetEmptyName(TReader Reader, Component Component, ref string Name) {
            Name = "";
        }

        /// <summary>
        /// Second-pass name handler. It names each component through UniqueName, which gives
        /// category plus class name made unique by the designer.
        /// </summary>
        internal void SetUniqueName(TReader Reader, Component Component, ref string Name) {
            Name = UniqueName(Component);
        }

        /// <summary>
        /// Reads the designer's clipboard stream into Parent, adds the created actions to List, and
        /// frees the stream afterwards.
        /// </summary>
        internal void PasteActions(Component Root, Component Parent, TList List) {
            TStream stream = Elrevia.Vcl.Design.VCLEditors.Unit.GetClipboardStream();
            try {
                StreamActions(stream, Root, Parent, List);
            } finally {
                stream.Free();
            }
        }

        /// <summary>
        /// Reads in two passes. The first pass reads Stream with names cleared, turning non-action
        /// components into TAction copies. Each TContainedAction collected is written to a memory
        /// stream, and then every collected component is freed. The second pass reads the memory
        /// stream back into Parent with unique names, and ReadComponent appends to the caller's
        /// List. Only actions reach Parent, whatever component types Stream held.
        /// </summary>
        internal void StreamActions(TStream Stream, Component Root, Component Parent, TList List) {
            TMemoryStream memoryStream = new TMemoryStream();
            try {
                TReader reader = new TReader(Stream, 1024);
                try {
                    reader.set_OnSetName(new TSetNameEvent(SetEmptyName));
                    FFixups = new TList();
                    try {
                        reader.ReadComponents(Root, Parent, new TReadComponentsProc(ReadComponent));
                        TWriter writer = new TWriter(memoryStream, 1024);
                        try {
                            writer.Root = Root;
                            for (int i = 0; i <= FFixups.Count - 1; i++) {
                                // Only action entries are written, so the originals of converted
                                // components are left out of the memory stream.
                                if (FFixups[i] as Component is TContainedAction) {
                                    writer.WriteSignature();
                                    writer.WriteComponent(FFixups[i] as Component);
                                }
                            }
                            writer.WriteListEnd();
                        } finally {
                            writer.Free();
                        }
                    } finally {
                        // Everything from the first pass is freed, including the originals that
                        // were assigned into copies. Only their streamed form in memoryStream
                        // remains.
                        for (int i = 0; i <= FFixups.Count - 1; i++)
                            Elrevia.Delphi.TObjectHelper.Free(FFixups[i]);
                        FFixups.Free();
                    }
                } finally {
                    reader.Free();
                }
                // Rewinds the memory stream so the second reader starts at its beginning.
                memoryStream.Position = 0;
                reader = new TReader(memoryStream, 1024);
                try {
                    reader.set_OnSetName(new TSetNameEvent(SetUniqueName));
                    // From here ReadComponent adds to the caller's list, which PasteSelection
                    // later positions and selects. This list is not freed here because the caller
                    // owns it.
                    FFixups = List;
                    reader.ReadComponents(Root, Parent, new TReadComponentsProc(ReadComponent));
                } finally {
                    reader.Free();
                }
            } finally {
                memoryStream.Free();
            }
        }

        /// <summary>
        /// A registration change rebuilds the new-action menus. BuildNewActions is virtual and
        /// empty in this class.
        /// </summary>
        internal void RegistrationChanged() => BuildNewActions();

        internal void ActionsRegistered(params TBasicAction.MetaTBasicAction[] ActionClasses) => BuildNewActions();

        /// <summary>
        /// Example: with FCategoryKind ckCategory and FCategory File, an action in category file is
        /// visible because AnsiCompareText ignores case. An action with no category is hidden.
        /// </summary>
        protected internal bool ActionVisible(TContainedAction Action) {
            if (FCategoryKind == TCategoryKind.ckAll) return true;
            if (string.IsNullOrEmpty(Action.Category) && FCategoryKind == TCategoryKind.ckNone) return true;
            return FCategoryKind == TCategoryKind.ckCategory && Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Action.Category, FCategory) == 0;
        }

        /// <summary>
        /// Every call in this class is paired with EndUpdate in a finally block.
        /// </summary>
        protected internal void BeginUpdate() => FUpdateCount++;

        protected internal virtual void BuildNewActions() {
        }

        protected internal void EndUpdate() => FUpdateCount--;

        /// <summary>
        /// Finds the row whose Data equals the action's current index. This works only while Data
        /// still matches the action order from the last UpdateView. Returns -1 when the category
        /// filter hides the action.
        /// </summary>
        protected internal int IndexOfAction(TContainedAction Action) {
            for (int i = 0; i <= ListView1.Items.Count - 1; i++)
                if ((int)ListView1.Items[i].Data == Action.Index) return i;
            return -1;
        }

        /// <summary>
        /// On activation the designer is activated and receives this window's current row
        /// selection.
        /// </summary>
        protected override void Activated() {
            Designer.Activate();
            SetSelection();
        }

        /// <summary>
        /// Attaches the action to Actions and names it, then adds a selected, focused row whose
        /// Data is the action's index. It then sets the category and moves any image the action
        /// carries into the list's image list. Any exception frees the action and rethrows, so a
        /// half-built action does not stay in the list.
        /// </summary>
        protected internal void DoNewAction(string Category, TContainedAction Action) {
            try {
                Action.ActionList = Actions;
                TComponentHelper.set_Name(Action, UniqueName(Action));
                TListItem item = ListView1.Items.Add();
                item.Data = Action.Index;
                item.Selected = true;
                item.Focused = true;
                // The category is set under BeginUpdate, so ItemsModified skips its rebuild while
                // this happens.
                BeginUpdate();
                try {
                    Action.Category = Category;
                } finally {
                    EndUpdate();
                }
                if (Action is TCustomAction && Actions.Images != null) {
                    TCustomAction customAction = Action as TCustomAction;
                    // Only a 16 by 16 image list receives the image. The action's Image and Mask
                    // are then cleared, leaving the image only in the list.
                    if (customAction.Image != null && Actions.Images.Height == 16 && Actions.Images.Width == 16) {
                        customAction.ImageIndex = Actions.Images.Add(customAction.Image as Elrevia.Vcl.Graphics.TBitmap, customAction.Mask as Elrevia.Vcl.Graphics.TBitmap);
                        customAction.Image = null;
                        customAction.Mask = null;
                    }
                }
            } catch {
                Action.Free();
                throw;
            }
            // The selection is pushed and the designer marked modified only after the action was
            // added successfully.
            SetSelection();
            Designer.Modified();
        }

        /// <summary>
        /// Keeps freeing the first action until ActionCount reaches zero, which relies on each
        /// freed action leaving the list.
        /// </summary>
        protected internal void Clear() {
            if (Actions != null)
                while (Actions.ActionCount > 0) Actions[0].Free();
            FSelected.Clear();
        }

        protected internal void LockState() => FStateLock++;

        /// <summary>
        /// The base name is the category followed by the class name. For example, category Edit and
        /// TAction give EditTAction, which the designer then makes unique.
        /// </summary>
        protected override string UniqueName(Component Component) =>
            Designer.UniqueName(((TContainedAction)Component).Category + Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(Component)));

        protected internal void UnlockState() => FStateLock--;

        protected internal int StateLock {
            get => FStateLock;
        }

        protected internal bool DescriptionsVisible {
            get => GetDescriptionsVisible();
            set => SetDescriptionsVisible(value);
        }

        /// <summary>
        /// Closes the editor when its own action list is deleted. For any other deleted component
        /// it drops the component from FSelected, so GetSelection cannot reselect it.
        /// </summary>
        public override void ItemDeleted(IDesigner ADesigner, System.MarshalByRefObject AItem) {
            if (object.Equals(AItem, Actions)) {
                Actions = null;
                Close();
            } else if (AItem is Component) FSelected.Remove(AItem as Component);
        }

        /// <summary>
        /// Sends each designer edit command to the matching selection method and returns false for
        /// any command not handled.
        /// </summary>
        public override bool EditAction(TEditAction Action) {
            bool result = true;
            switch (Action) {
                case TEditAction.eaCut:
                    CutSelection();
                    break;
                case TEditAction.eaCopy:
                    CopySelection();
                    break;
                case TEditAction.eaPaste:
                    PasteSelection();
                    break;
                case TEditAction.eaDelete:
                    DeleteSelection();
                    break;
                case TEditAction.eaSelectAll:
                    SelectAll(true);
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Closes only when the closing designer is the one this editor works with.
        /// </summary>
        public override void DesignerClosed(IDesigner ADesigner, bool AGoingDormant) {
            if (Designer == ADesigner) {
                Actions = null;
                Close();
            }
        }

        /// <summary>
        /// Remembers the focused action before UpdateView rebuilds the rows. It refocuses that
        /// action and restores the selection only when the notice comes from this editor's
        /// designer. The whole rebuild is skipped while FUpdateCount is nonzero, but the caption is
        /// refreshed in every case.
        /// </summary>
        public override void ItemsModified(IDesigner ADesigner) {
            if (Actions != null && FUpdateCount == 0) {
                TContainedAction action;
                // The range check catches a Data index that points past the end of a list that has
                // since shrunk.
                if (ListView1.ItemFocused != null && Actions.ActionCount > (int)ListView1.ItemFocused.Data)
                    action = Actions[(int)ListView1.ItemFocused.Data];
                else action = null;
                UpdateView();
                if (Designer != ADesigner) return;
                FocusAction(action);
                GetSelection();
            }
            UpdateCaption();
        }

        /// <summary>
        /// Paste is offered when the clipboard holds components, and cut, copy and delete when any
        /// row is selected.
        /// </summary>
        public override TEditState GetEditState() {
            TEditState result = 0;
            if (ClipboardComponents()) result = TEditState.esCanPaste;
            if (HasSelectedItems()) result |= TEditState.esCanCut | TEditState.esCanCopy | TEditState.esCanDelete;
            return result;
        }

        public string GetItemName(int Index, int ItemIndex) {
            return null;
        }

        /// <summary>
        /// Clears the rows under LockState so no deferred update is posted, then reselects rows
        /// from FSelected. The designer's own selection only decides whether anything is restored:
        /// nothing is when it is empty or larger than the action count.
        /// </summary>
        public void GetSelection() {
            LockState();
            try {
                ListView1.Selected = null;
            } finally {
                UnlockState();
            }
            IDesignerSelections selections = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
            Designer.GetSelections(selections);
            if (selections.Count != 0 && selections.Count <= Actions.ActionCount) {
                // More designer selections than rows means the view is out of date, so it is
                // rebuilt first.
                if (selections.Count > ListView1.Items.Count) UpdateView();
                LockState();
                try {
                    // Walks backwards so that Delete does not skip entries. Actions no longer in
                    // the list or hidden by the filter are dropped from FSelected.
                    for (int i = FSelected.Count - 1; i >= 0; i--) {
                        TContainedAction action = FSelected[i] as TContainedAction;
                        if (action != null && ContainsAction(action) && ActionVisible(action)) {
                            int index = IndexOfAction(action);
                            if (index >= 0) ListView1.Items[index].Selected = true;
                        } else FSelected.Delete(i);
                    }
                } finally {
                    UnlockState();
                }
            }
        }

        public override void SelectionChanged(IDesigner Designer, IDesignerSelections ASelection) {
        }

        /// <summary>
        /// Pushes the actions of the selected rows to the designer and records them in FSelected.
        /// With no rows selected, the action list itself is selected. On failure it sets
        /// FSelectionError, reports the exception and closes the window.
        /// </summary>
        public void SetSelection() {
            if (!FSelectionError) {
                try {
                    if (ListView1.SelCount > 0) {
                        IDesignerSelections selections = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
                        FSelected.Clear();
                        for (int i = 0; i <= ListView1.Items.Count - 1; i++) {
                            if (ListView1.Items[i].Selected) {
                                TContainedAction action = Actions[(int)ListView1.Items[i].Data];
                                selections.Add(action);
                                FSelected.Add(action);
                            }
                        }
                        Designer.SetSelections(selections);
                    } else Designer.SelectComponent(Actions);
                } catch (System.Exception exception) {
                    FSelectionError = true;
                    Elrevia.Vcl.Forms.Unit.Application.HandleException(exception);
                    Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds the category box and then the action rows, all under LockState. categoryCount
        /// is the number of distinct categories plus one if any action has none, and the All entry
        /// appears only when that total is above one. Example: categories Edit and File plus an
        /// uncategorized action give 3, so the box shows None, Edit, File, All. Actions all in Edit
        /// give 1, so the box shows None and Edit.
        /// </summary>
        public void UpdateView() {
            if (Actions != null) {
                LockState();
                try {
                    if (!object.Equals(ListView1.LargeImages, Actions.Images)) ListView1.LargeImages = Actions.Images;
                    if (!object.Equals(ListView1.SmallImages, Actions.Images)) ListView1.SmallImages = Actions.Images;
                    int index;
                    TStringList categories = new TStringList();
                    try {
                        categories.Sorted = true;
                        int categoryCount = 0;
                        if (Actions != null) {
                            for (int i = 0; i <= Actions.ActionCount - 1; i++) {
                                if (!string.IsNullOrEmpty(Actions[i].Category)) categories.Add(Actions[i].Category);
                                else if (categoryCount == 0) categoryCount++;
                            }
                        }
                        categoryCount += categories.Count;
                        ListBox1.Items.BeginUpdate();
                        try {
                            ListBox1.Items.Clear();
                            ListBox1.Items.Assign(categories);
                            if (categories.Count == 0)
                                ListBox1.Items.AddObject(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionCategoryNone"), TCategoryKind.ckNone);
                            else {
                                ListBox1.Items.InsertObject(0, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionCategoryNone"), TCategoryKind.ckNone);
                                if (categoryCount > 1)
                                    ListBox1.Items.AddObject(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionCategoryAll"), TCategoryKind.ckAll);
                            }
                            index = 0;
                            // Restores the earlier choice. A category that no longer exists falls
                            // back to None at index 0, and All is the last entry when it is
                            // present.
                            if (FCategoryKind == TCategoryKind.ckCategory) {
                                index = ListBox1.Items.IndexOf(FCategory);
                                if (index < 0) {
                                    index = 0;
                                    FCategoryKind = TCategoryKind.ckNone;
                                    FCategory = "";
                                } else FCategory = ListBox1.Items.get_Strings(index);
                            } else if (FCategoryKind == TCategoryKind.ckAll && categories.Count > 0) index = ListBox1.Items.Count - 1;
                            ListBox1.ItemIndex = index;
                        } finally {
                            ListBox1.Items.EndUpdate();
                        }
                        TStringList names = new TStringList();
                        GetVisibleActionNames(names);
                        // Rows are rebuilt when nothing is visible or when the visible names or
                        // image indexes differ from the current rows, so an unchanged view is not
                        // rebuilt.
                        if (names.Count == 0 || !ItemsMatch(ListView1.Items, names)) {
                            try {
                                ListView1.Items.BeginUpdate();
                                try {
                                    ListView1.Items.Clear();
                                    if (Actions != null) {
                                        for (int i = 0; i <= Actions.ActionCount - 1; i++) {
                                            TContainedAction action = Actions[i];
                                            if (ActionVisible(action)) {
                                                TListItem item = ListView1.Items.Add();
                                                if (action is TCustomAction) item.ImageIndex = (action as TCustomAction).ImageIndex;
                                                else item.ImageIndex = -1;
                                                item.Caption = TComponentHelper.get_Name(action);
                                                // Data holds the action's index in Actions, which
                                                // every handler uses to reach the action behind a
                                                // row.
                                                item.Data = i;
                                            }
                                        }
                                    }
                                } finally {
                                    ListView1.Items.EndUpdate();
                                }
                            } finally {
                                names.Free();
                            }
                        }
                    } finally {
                        categories.Free();
                    }
                } finally {
                    UnlockState();
                }
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public TContainedAction.gi CommonActionClass {
            get => FCommonActionClass;
            set => SetCommonActionClass(value);
        }

        /// <summary>
        /// Linear identity search through Actions.
        /// </summary>
        private bool ContainsAction(TBasicAction Action) {
            for (int i = 0; i <= Actions.ActionCount - 1; i++)
                if (object.Equals(Actions[i], Action)) return true;
            return false;
        }

        /// <summary>
        /// Restores window size, panel width, toolbar state and the default action class from the
        /// registry, using the current values as defaults. A stored class name is resolved with
        /// GetClass and discarded unless it descends from TContainedAction. A missing or unusable
        /// name leaves CommonActionClass null, which SetCommonActionClass turns into TAction.
        /// </summary>
        internal void ReadSettings() {
            Elrevia.Vcl.Registry.TRegIniFile iniFile = new Elrevia.Vcl.Registry.TRegIniFile(RegKey());
            try {
                Width = iniFile.ReadInteger(FIniSection, "Width", Width);
                Height = iniFile.ReadInteger(FIniSection, "Height", Height);
                DescriptionsVisible = iniFile.ReadBool(FIniSection, "Descriptions", true);
                CategoryPanel.Width = iniFile.ReadInteger(FIniSection, "CategoryWidth", CategoryPanel.Width);
                // The splitter is placed below the toolbar before the toolbar's stored visibility
                // is applied.
                Splitter1.Top = ToolBar1.Top + ToolBar1.Height;
                ToolBar1.Visible = iniFile.ReadBool(FIniSection, "Toolbar", true);
                Splitter1.Visible = ToolBar1.Visible;
                ToolBar1.HandleNeeded();
                LargeButtons = iniFile.ReadBool(FIniSection, "LargeButtons", false);
                string defaultClassName = iniFile.ReadString(FIniSection, "ActionClass", "");
                Elrevia.Delphi.ClassReference defaultClass;
                if (string.IsNullOrEmpty(defaultClassName)) defaultClass = null;
                else {
                    defaultClass = Elrevia.Vcl.Classes.Unit.GetClass(defaultClassName);
                    if (defaultClass != null && !Elrevia.Delphi.TObjectHelper.InheritsFrom(defaultClass, TContainedAction.gi.cli)) defaultClass = null;
                }
                TContainedAction.gi actionClass;
                if (defaultClass != null) actionClass = defaultClass as TContainedAction.gi;
                else actionClass = null;
                CommonActionClass = actionClass;
            } finally {
                iniFile.Free();
            }
        }

        /// <summary>
        /// Adds each visible action's name with its index as the object, in action order, the same
        /// order UpdateView uses to add rows.
        /// </summary>
        private void GetVisibleActionNames(TStrings Names) {
            if (Actions != null) {
                for (int i = 0; i <= Actions.ActionCount - 1; i++) {
                    TContainedAction action = Actions[i];
                    if (ActionVisible(action)) Names.AddObject(TComponentHelper.get_Name(action), i);
                }
            }
        }

        /// <summary>
        /// Rows match when the counts are equal and each position agrees on caption and image
        /// index. Actions that are not TCustomAction count as image index -1, as in UpdateView.
        /// </summary>
        private bool ItemsMatch(TListItems Items, TStrings Names) {
            if (Items.Count != Names.Count) return false;
            for (int i = 0; i <= Items.Count - 1; i++) {
                if (Items[i].Caption != Names.get_Strings(i)) return false;
                TContainedAction action = Actions[(int)Names.get_Objects(i)];
                int imageIndex;
                if (action is TCustomAction) imageIndex = (action as TCustomAction).ImageIndex;
                else imageIndex = -1;
                if (Items[i].ImageIndex != imageIndex) return false;
            }
            return true;
        }

        /// <summary>
        /// True as soon as any row is selected.
        /// </summary>
        private bool HasSelectedItems() {
            TListView listView = ListView1;
            for (int i = 0; i <= listView.Items.Count - 1; i++)
                if (listView.Items[i].Selected) return true;
            return false;
        }

        /// <summary>
        /// Identity search through the selection list. Returns false when the list is null.
        /// </summary>
        private static bool InSelection(IDesignerSelections Selection, Component Component) {
            if (Selection != null) {
                for (int i = 0; i <= Selection.Count - 1; i++)
                    if (object.Equals(Component, Selection[i])) return true;
            }
            return false;
        }
    }
}
