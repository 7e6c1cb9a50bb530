/*
 * Connects a root sprig, a tree of design items, to the IDE structure view. The one object serves
 * as the view's context, its single root node, and its drag-and-drop, edit-action, key and toolbar
 * handler, and it also listens for designer notifications. Selection is kept in step both ways:
 * NodeSelected copies the view's selection into the designer, and SelectionChanged copies the
 * designer's selection back into the view. A lock counter stops each direction from being set off
 * again by the other. Edit state is cached and only recomputed after FUpdateEditState is raised.
 * The constructor registers for notifications and ClearRootSprig unregisters; once the root is
 * cleared, most members return empty or default results.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.TreeIntf")]
    public partial class TRootSprigStructureContext : TSprigStructureNode, IOTAStructureContext, IDesignNotification, IOTADragStructureContext, IOTAStructureContextEditActions, IOTAStructureContextKeyHandler, IOTAStructureContextToolbar, IOTAStructureNodeStatePreserver
    {
        /// <summary>
        /// Click handler attached by InitPopupMenu to each add-type menu item. The item's Tag holds
        /// the add-type index set there, so a sprig with three add types produces items tagged 0, 1
        /// and 2, and clicking one passes that number to AddType.
        /// </summary>
        internal void HandleAddType(object Sender)
        {
            TMenuItem item1 = Sender as TMenuItem;
            this.FRootSprig.AddType((int)item1.Tag);
        }

        /// <summary>
        /// Counter rather than a flag, so nested locks balance. NodeSelected and SelectionChanged
        /// each take one and release it in a finally block.
        /// </summary>
        internal void LockSelect()
        {
            this.FSelectLocks++;
        }

        /// <summary>
        /// True while any lock taken by LockSelect has not yet been released by UnlockSelect.
        /// </summary>
        internal bool SelectLocked() => 
            (this.FSelectLocks > 0);

        internal void UnlockSelect()
        {
            this.FSelectLocks--;
        }

        /// <summary>
        /// Reacts only to changes from the root sprig's own designer, and only when the view
        /// service is available. It marks the cached edit state stale so the next GetEditState
        /// recomputes it, then asks the view to rebuild.
        /// </summary>
        internal void StructureChanged([In] IDesigner ADesigner)
        {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if ((this.FRootSprig != null) && (ADesigner == this.FRootSprig.Designer) && (view != null))
            {
                this.FUpdateEditState = true;
                view.StructureChanged(true);
            }
        }

        /// <summary>
        /// Identifies the context by the root sprig's name, or by an empty string once
        /// ClearRootSprig has run.
        /// </summary>
        protected internal string get_ContextIdent()
        {
            string text;
            if (this.FRootSprig != null)
            {
                text = this.FRootSprig.Name();
            }
            else
            {
                text = "";
            }
            return text;
        }

        protected internal string get_StructureType()
        {
            string text = OTAStructureType.DesignerStructureType;
            return text;
        }

        protected internal int get_ViewOptions()
        {
            int num = OTAStructureViewOptions.voMultiSelect;
            return num;
        }

        /// <summary>
        /// The context itself is the only root node; after the root sprig is cleared the view sees
        /// no roots at all.
        /// </summary>
        int IOTAStructureContext.RootNodeCount =>
            ((this.FRootSprig != null) ? 1 : 0);

        /// <summary>
        /// Index is ignored: the sole root is this context, and its child 0 (get_Child) is the root
        /// sprig's node. A pending repopulate is carried out here, so the view always walks a
        /// current tree.
        /// </summary>
        protected internal IOTAStructureNode GetRootStructureNode(int Index)
        {
            IOTAStructureNode node;
            if (this.FRootSprig != null)
            {
                node = this;
                if (this.FRootSprig.RepopulateNeeded)
                {
                    this.FRootSprig.Repopulate();
                }
            }
            else
            {
                node = null;
            }
            return node;
        }

        IOTAStructureNode IOTAStructureContext.GetRootStructureNode(int Index) => 
            this.GetRootStructureNode(Index);

        /// <summary>
        /// The root list is fixed to this one node, so adding root nodes has no effect.
        /// </summary>
        protected internal void AddRootNode(IOTAStructureNode ANode, int Index)
        {
        }

        void IOTAStructureContext.AddRootNode(IOTAStructureNode ANode, int Index)
        {
            this.AddRootNode(ANode, Index);
        }

        /// <summary>
        /// Removing root nodes likewise has no effect; the root only goes away through
        /// ClearRootSprig.
        /// </summary>
        protected internal void RemoveRootNode(IOTAStructureNode ANode)
        {
        }

        void IOTAStructureContext.RemoveRootNode(IOTAStructureNode ANode)
        {
            this.RemoveRootNode(ANode);
        }

        protected internal void NodeEdited(IOTAStructureNode Node)
        {
        }

        void IOTAStructureContext.NodeEdited(IOTAStructureNode Node)
        {
            this.NodeEdited(Node);
        }

        protected internal void NodeFocused(IOTAStructureNode Node)
        {
        }

        void IOTAStructureContext.NodeFocused(IOTAStructureNode Node)
        {
            this.NodeFocused(Node);
        }

        /// <summary>
        /// The Node argument is ignored; the whole current view selection is read instead. Returns
        /// at once while a lock is held, for example while SelectionChanged is selecting nodes in
        /// the view, so the designer's selection is not rewritten from a half-built view selection.
        /// </summary>
        protected internal void NodeSelected(IOTAStructureNode Node)
        {
            if (!this.SelectLocked() && (this.FRootSprig != null))
            {
                this.LockSelect();
                try
                {
                    IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
                    IDesigner designer = this.FRootSprig.Designer;
                    // When no nodes are selected the designer selection is cleared directly,
                    // without building a list.
                    if (view.GetSelectedCount() == 0)
                    {
                        designer.NoSelection();
                    }
                    else
                    {
                        IDesignerSelections newSelection = DesignIntf.CreateSelectionList();
                        IOTAStructureNode node = view.GetFirstSelected();
                        // Nodes that are not sprig nodes, and sprigs without an item, are skipped.
                        // newSelection can therefore be empty even when nodes are selected.
                        while (node != null)
                        {
                            if (node is TSprigStructureNode)
                            {
                                TSprig sprig = ((TSprigStructureNode)node).Sprig;
                                MarshalByRefObject item = sprig.Item;
                                if (item != null)
                                {
                                    newSelection.Add(item);
                                }
                            }
                            node = view.GetNextSelected(node);
                        }
                        IDesignerSelections currentSelection = DesignIntf.CreateSelectionList();
                        designer.GetSelections(currentSelection);
                        // The designer is left untouched when it already holds the same items, in
                        // any order.
                        if (!TRootSprigStructureContext.SameSelection(currentSelection, newSelection))
                        {
                            // A selection that was filtered down to nothing clears the designer
                            // instead of passing it an empty list.
                            if (newSelection.Count == 0)
                            {
                                designer.NoSelection();
                            }
                            else
                            {
                                designer.SetSelections(newSelection);
                            }
                        }
                    }
                }
                finally
                {
                    this.UnlockSelect();
                }
            }
        }

        void IOTAStructureContext.NodeSelected(IOTAStructureNode Node)
        {
            this.NodeSelected(Node);
        }

        /// <summary>
        /// Opens the designer's editor only when exactly one node is selected, that node is the one
        /// acted on, and its item is a Component. With several nodes selected, nothing happens.
        /// </summary>
        protected internal void DefaultNodeAction(IOTAStructureNode Node)
        {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if (view != null)
            {
                object sprigObject;
                bool supported = SysUtils.Supports(Node, typeof(ISprig).TypeHandle, out sprigObject);
                ISprig nodeSprig = sprigObject as ISprig;
                if (supported && (view.GetSelectedCount() == 1) && (view.GetFirstSelected() == Node) && (nodeSprig.GetSprig().Item is Component) && (this.FRootSprig != null))
                {
                    this.FRootSprig.Designer.Edit(nodeSprig.GetSprig().Item as Component);
                }
            }
        }

        void IOTAStructureContext.DefaultNodeAction(IOTAStructureNode Node)
        {
            this.DefaultNodeAction(Node);
        }

        /// <summary>
        /// Compares by reference: only this exact instance counts as the same context.
        /// </summary>
        protected internal bool SameContext(IOTAStructureContext AContext) => 
            (AContext == this);

        bool IOTAStructureContext.SameContext(IOTAStructureContext AContext) => 
            this.SameContext(AContext);

        /// <summary>
        /// Builds the root designer's local menu and puts its entries at the front of the view's
        /// PopupMenu. It needs a sprig node, the view service, and a root designer that supports
        /// IDesignLocalMenu.
        /// </summary>
        protected internal void InitPopupMenu(IOTAStructureNode Node, IOTAStructureNodeMenuItem PopupMenu)
        {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if ((Node is TSprigStructureNode) && (view != null))
            {
                IDesignerNotify rootDesigner = Classes.FindRootDesigner(this.FRootSprig.Item);
                object menuObject;
                bool supported = SysUtils.Supports(rootDesigner, typeof(IDesignLocalMenu).TypeHandle, out menuObject);
                IDesignLocalMenu localMenu = menuObject as IDesignLocalMenu;
                if (supported)
                {
                    IPopupMenu popup;
                    TSprig sprig = ((TSprigStructureNode)Node).Sprig;
                    // A null sprig, or one that shows registered menus, gets the module, selection
                    // and component entries. Any other sprig gets a menu built from the empty type
                    // set.
                    if ((sprig == null) || sprig.ShowRegisteredMenus())
                    {
                        popup = localMenu.BuildLocalMenu(TLocalMenuTypes.lmModule | TLocalMenuTypes.lmSelection | TLocalMenuTypes.lmComponent);
                    }
                    else
                    {
                        popup = localMenu.BuildLocalMenu(default(TLocalMenuTypes));
                    }
                    if (popup != null)
                    {
                        if (sprig != null)
                        {
                            sprig.PrepareMenu(popup.Items());
                            // Add-type entries follow a separator. Each entry's Tag is set to its
                            // index so HandleAddType can pass that index to AddType, and
                            // sprig[num] supplies the caption.
                            if (sprig.AddTypeCount() > 0)
                            {
                                IMenuItems items = popup.Items();
                                items.InsertLine("");
                                for (int num = sprig.AddTypeCount() - 1; num >= 0; num--)
                                {
                                    items.InsertItem(sprig[num], default(TShortCut), false, true, new TNotifyEvent(this.HandleAddType), default(THelpContext), "").Tag = num;
                                }
                            }
                        }
                        // A separator is placed at position 0 only when both the built menu and
                        // PopupMenu already have entries, so it lands between the two groups.
                        if ((popup.Items().Count() > 0) && (PopupMenu.Count > 0))
                        {
                            popup.Items().InsertLine(0, "");
                        }
                        // Copies from last to first, inserting each at position 0, so the entries
                        // keep their order. For A, B, C the inserts go C, then B, then A, giving
                        // A, B, C ahead of the existing entries.
                        for (int num = popup.Items().Count() - 1; num >= 0; num--)
                        {
                            PopupMenu.InsertItem(0, new TStructureMenuItem(popup.Items()[num]));
                        }
                    }
                    // Keeps the most recently built popup in FPopup; this is assigned even when
                    // BuildLocalMenu returned null.
                    this.FPopup = popup;
                }
            }
        }

        void IOTAStructureContext.InitPopupMenu(IOTAStructureNode Node, IOTAStructureNodeMenuItem PopupMenu)
        {
            this.InitPopupMenu(Node, PopupMenu);
        }

        /// <summary>
        /// The context node has exactly one child, the root sprig's node, and none once cleared.
        /// </summary>
        protected internal override int get_ChildCount() => 
            ((this.FRootSprig != null) ? 1 : 0);

        /// <summary>
        /// Any index other than 0 yields null.
        /// </summary>
        protected internal override IOTAStructureNode get_Child(int Index) => 
            (((Index == 0) && (this.FRootSprig != null)) ? this.FRootSprig.StructureNodeFor() : null);

        /// <summary>
        /// Every node may start a drag; whether a drop is accepted is decided in DragOver.
        /// </summary>
        protected internal bool DragAllowed(IOTAStructureNode Node) => 
            true;

        bool IOTADragStructureContext.DragAllowed(IOTAStructureNode Node) => 
            this.DragAllowed(Node);

        /// <summary>
        /// Accepts only SprigDragData payloads, such as those built by GetDataObject, and only onto
        /// a node that has a sprig. Tree state is stored and updates are batched before any dragged
        /// sprig is moved.
        /// </summary>
        protected internal void DragDrop(IOTAStructureNode Node, object DataObject, string FormatArray, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect)
        {
            System.Windows.Forms.DataObject dataObject = DataObject as System.Windows.Forms.DataObject;
            if ((dataObject != null) && dataObject.GetDataPresent(typeof(SprigDragData)))
            {
                object sprigObject;
                bool supported = SysUtils.Supports(Node, typeof(ISprig).TypeHandle, out sprigObject);
                ISprig targetNode = sprigObject as ISprig;
                if (supported && (targetNode.GetSprig() != null))
                {
                    ISprigList sprigs = dataObject.GetData(typeof(SprigDragData)) as ISprigList;
                    if (sprigs != null)
                    {
                        TSprig target = targetNode.GetSprig();
                        this.FRootSprig.StoreTreeState();
                        this.FRootSprig.BeginUpdate();
                        try
                        {
                            bool dropped = false;
                            // Math.Max keeps the array size from going negative.
                            MarshalByRefObject[] items = new MarshalByRefObject[Math.Max(sprigs.Count, 0)];
                            for (int i = 0; i <= sprigs.Count - 1; i++)
                            {
                                TSprig sprig = sprigs[i];
                                items[i] = sprig.Item;
                                // Non-short-circuit `|`: target.DragDrop runs for every dragged
                                // sprig even after an earlier one succeeded, and a single success
                                // marks the tree for repopulation.
                                dropped = target.DragDrop(sprig) | dropped;
                            }
                            if (dropped)
                            {
                                this.FRootSprig.RepopulateNeeded = true;
                            }
                            // Items were collected before the drop so they can be selected again
                            // in the rebuilt tree.
                            this.FRootSprig.SelectItems(items, dropped);
                        }
                        finally
                        {
                            // Runs even if a drop throws: the edit state is marked stale, and
                            // EndUpdate always balances the BeginUpdate above.
                            this.FUpdateEditState = true;
                            this.FRootSprig.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only a custom drop that is not a drag-leave, carrying SprigDragData, over a node
        /// with a sprig. Returns false and leaves Effect as passed in otherwise.
        /// </summary>
        protected internal bool DragOver(IOTAStructureNode Node, object DataObject, OTADragState State, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect)
        {
            bool flag = false;
            System.Windows.Forms.DataObject dataObject = DataObject as System.Windows.Forms.DataObject;
            if ((State != OTADragState.odsDragLeave) && (Mode == OTADropMode.odmCustomDrop) && (dataObject != null) && dataObject.GetDataPresent(typeof(SprigDragData)))
            {
                ISprigList sprigs = dataObject.GetData(typeof(SprigDragData)) as ISprigList;
                if (sprigs != null)
                {
                    object sprigObject;
                    bool supported = SysUtils.Supports(Node, typeof(ISprig).TypeHandle, out sprigObject);
                    ISprig targetNode = sprigObject as ISprig;
                    if (supported)
                    {
                        TSprig target = targetNode.GetSprig();
                        if (target != null)
                        {
                            flag = true;
                            for (int i = 0; i <= sprigs.Count - 1; i++)
                            {
                                TSprig sprig = sprigs[i];
                                // A dragged sprig is refused when its Parents(target) check is
                                // true or the target's DragOver declines it; the first refusal
                                // ends the loop. An empty list never enters the loop, so it is
                                // accepted.
                                flag = flag && !sprig.Parents(target) && target.DragOver(sprig);
                                if (!flag)
                                {
                                    break;
                                }
                            }
                            if (flag)
                            {
                                // Effect is written only when every dragged sprig was accepted.
                                Effect = 2;
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Packages the sprigs of all selected nodes into a SprigDragData list held by a new
        /// DataObject. Returns null when the view service is unavailable.
        /// </summary>
        protected internal object GetDataObject()
        {
            System.Windows.Forms.DataObject dataObject;
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if (view != null)
            {
                dataObject = new System.Windows.Forms.DataObject();
                try
                {
                    ISprigList sprigs = new SprigDragData();
                    // The list is handed to the data object before it is filled; nodes without a
                    // sprig are skipped.
                    dataObject.SetData(sprigs);
                    IOTAStructureNode node = view.GetFirstSelected();
                    while (node != null)
                    {
                        object sprigObject;
                        bool supported = SysUtils.Supports(node, typeof(ISprig).TypeHandle, out sprigObject);
                        ISprig nodeSprig = sprigObject as ISprig;
                        if (supported)
                        {
                            sprigs.Add(nodeSprig.GetSprig());
                        }
                        node = view.GetNextSelected(node);
                    }
                }
                catch (Exception)
                {
                    // If collecting the sprigs throws, the partly built data object is freed
                    // before the exception is rethrown.
                    TObjectHelper.Free(dataObject);
                    throw;
                }
            }
            else
            {
                dataObject = null;
            }
            return dataObject;
        }

        object IOTADragStructureContext.GetDataObject() => 
            this.GetDataObject();

        /// <summary>
        /// The integer action from the view is cast straight to TEditAction. Always false once the
        /// root is cleared.
        /// </summary>
        protected internal bool EditAction(int Action) => 
            ((this.FRootSprig != null) ? this.FRootSprig.EditAction((TEditAction)Action) : false);

        bool IOTAStructureContextEditActions.EditAction(int Action) => 
            this.EditAction(Action);

        /// <summary>
        /// Returns the cached state until FUpdateEditState is raised by the constructor,
        /// StructureChanged or DragDrop. Until then, changes in the root sprig are not reflected
        /// here.
        /// </summary>
        protected internal int GetEditState()
        {
            if (!this.FUpdateEditState)
            {
                return (int)this.FLastEditState;
            }
            if (this.FRootSprig != null)
            {
                this.FLastEditState = this.FRootSprig.GetEditState();
            }
            else
            {
                // After ClearRootSprig the recomputed state is the default, so no actions are
                // reported as possible.
                this.FLastEditState = default(TEditState);
            }
            this.FUpdateEditState = false;
            return (int)this.FLastEditState;
        }

        int IOTAStructureContextEditActions.GetEditState() => 
            this.GetEditState();

        protected internal void KeyDown(IOTAStructureNode Node, int KeyState, ref short KeyCode)
        {
            // Handles only the key code mapped to eaDelete, only when deleting is currently
            // allowed, and only when neither KeyState bit in mask 12 is set. KeyCode is zeroed
            // through the ref parameter so the caller sees the key as consumed.
            if (((KeyCode == 0x2e) && (((TEditState)this.GetEditState() & TEditState.esCanDelete) != 0)) && ((KeyState & 12) == 0))
            {
                this.EditAction((int)TEditAction.eaDelete);
                KeyCode = 0;
            }
        }

        /// <summary>
        /// Character keys are not handled.
        /// </summary>
        protected internal void KeyPressed(IOTAStructureNode Node, int KeyState, ref char KeyChar)
        {
        }

        /// <summary>
        /// Five slots: 0 add, 1 delete, 2 separator, 3 move up, 4 move down. Slot 2 has an empty
        /// caption and hint and is never enabled.
        /// </summary>
        int IOTAStructureContextToolbar.ButtonCount =>
            5;

        protected internal string GetButtonCaption(int Index)
        {
            string text;
            switch (Index)
            {
                case 0:
                    text = TreeIntf.sAdd;
                    break;

                case 1:
                    text = TreeIntf.sDelete;
                    break;

                case 3:
                    text = TreeIntf.sUp;
                    break;

                case 4:
                    text = TreeIntf.sDown;
                    break;

                default:
                    text = "";
                    break;
            }
            return text;
        }

        string IOTAStructureContextToolbar.GetButtonCaption(int Index) => 
            this.GetButtonCaption(Index);

        /// <summary>
        /// Reads the root sprig's live edit state rather than the cache used by GetEditState.
        /// </summary>
        protected internal bool GetButtonEnabled(int Index)
        {
            bool flag;
            if (this.FRootSprig != null)
            {
                switch (Index)
                {
                    case 0:
                        flag = this.FRootSprig.CanAdd();
                        break;

                    case 1:
                        flag = (this.FRootSprig.GetEditState() & TEditState.esCanDelete) != 0;
                        break;

                    case 3:
                        flag = this.FRootSprig.CanMove(true);
                        break;

                    case 4:
                        flag = this.FRootSprig.CanMove(false);
                        break;

                    default:
                        flag = false;
                        break;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        bool IOTAStructureContextToolbar.GetButtonEnabled(int Index) => 
            this.GetButtonEnabled(Index);

        /// <summary>
        /// The Add drop-down is offered only when there is more than one add type; with exactly
        /// one, Invoke adds type 0 directly.
        /// </summary>
        protected internal bool GetButtonEnableDropDown(int Index) => 
            ((Index == 0) && ((this.FRootSprig != null) && (this.FRootSprig.AddTypeCount() > 1)));

        bool IOTAStructureContextToolbar.GetButtonEnableDropDown(int Index) => 
            this.GetButtonEnableDropDown(Index);

        protected internal bool GetButtonHasDropDown(int Index) => 
            ((Index == 0) && ((this.FRootSprig != null) && (this.FRootSprig.AddTypeCount() > 1)));

        bool IOTAStructureContextToolbar.GetButtonHasDropDown(int Index) => 
            this.GetButtonHasDropDown(Index);

        protected internal string GetButtonHint(int Index)
        {
            string text;
            switch (Index)
            {
                case 0:
                    text = TreeIntf.sHintAdd;
                    break;

                case 1:
                    text = TreeIntf.sHintDelete;
                    break;

                case 3:
                    text = TreeIntf.sHintMoveUp;
                    break;

                case 4:
                    text = TreeIntf.sHintMoveDown;
                    break;

                default:
                    text = "";
                    break;
            }
            return text;
        }

        string IOTAStructureContextToolbar.GetButtonHint(int Index) => 
            this.GetButtonHint(Index);

        /// <summary>
        /// Skips the separator slot so the images are consecutive. With an offset of 10, index 0
        /// gives 14, 1 gives 15, 3 gives 16 and 4 gives 17. A negative offset means no image (-1).
        /// </summary>
        protected internal int GetButtonImageIndex(int Index)
        {
            int num;
            if (TreeIntf.GToolButtonImageOffset > -1)
            {
                if (Index > 2)
                {
                    Index--;
                }
                num = ((Index + TreeIntf.GToolButtonImageOffset) + 4);
            }
            else
            {
                num = -1;
            }
            return num;
        }

        int IOTAStructureContextToolbar.GetButtonImageIndex(int Index) => 
            this.GetButtonImageIndex(Index);

        /// <summary>
        /// No button supplies its own menu.
        /// </summary>
        protected internal IOTAStructureNodeMenuItem GetButtonMenu(int Index) => 
            null;

        IOTAStructureNodeMenuItem IOTAStructureContextToolbar.GetButtonMenu(int Index) => 
            this.GetButtonMenu(Index);

        /// <summary>
        /// Only slot 2 is drawn as a separator.
        /// </summary>
        protected internal bool GetButtonSeparator(int Index) => 
            (Index == 2);

        bool IOTAStructureContextToolbar.GetButtonSeparator(int Index) => 
            this.GetButtonSeparator(Index);

        /// <summary>
        /// Every slot is always visible; whether it is enabled is decided in GetButtonEnabled.
        /// </summary>
        protected internal bool GetButtonVisible(int Index) => 
            true;

        bool IOTAStructureContextToolbar.GetButtonVisible(int Index) => 
            this.GetButtonVisible(Index);

        /// <summary>
        /// Runs the toolbar action inside a view BeginUpdate/EndUpdate pair; nothing happens
        /// without a root sprig or the view service. Index 2 and unknown indices fall through
        /// without acting.
        /// </summary>
        protected internal void Invoke(int Index)
        {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if ((this.FRootSprig != null) && (view != null))
            {
                view.BeginUpdate();
                try
                {
                    switch (Index)
                    {
                        case 0:
                            this.FRootSprig.AddType(0);
                            break;

                        case 1:
                            this.FRootSprig.EditAction(TEditAction.eaDelete);
                            break;

                        case 3:
                            // For moves, the Move result becomes the repopulate flag.
                            this.FRootSprig.RepopulateNeeded = this.FRootSprig.Move(true);
                            break;

                        case 4:
                            this.FRootSprig.RepopulateNeeded = this.FRootSprig.Move(false);
                            break;
                    }
                }
                finally
                {
                    // Runs even when the action throws: the view is told the structure changed
                    // whenever the flag is set, before EndUpdate.
                    if (this.FRootSprig.RepopulateNeeded)
                    {
                        view.StructureChanged(false);
                    }
                    view.EndUpdate();
                }
            }
        }

        void IOTAStructureContextToolbar.Invoke(int Index)
        {
            this.Invoke(Index);
        }

        /// <summary>
        /// Preservation is reported as on, but PreserveNodeStates and RestoreNodeState do nothing
        /// here; DragDrop's StoreTreeState is where tree state is kept.
        /// </summary>
        OTANodePreservationMode IOTAStructureNodeStatePreserver.NodePreservationMode =>
            OTANodePreservationMode.npmOn;

        protected internal void PreserveNodeStates()
        {
        }

        void IOTAStructureNodeStatePreserver.PreserveNodeStates()
        {
            this.PreserveNodeStates();
        }

        protected internal void RestoreNodeState(IOTAStructureNode Node)
        {
        }

        void IOTAStructureNodeStatePreserver.RestoreNodeState(IOTAStructureNode Node)
        {
            this.RestoreNodeState(Node);
        }

        /// <summary>
        /// Designer open, close, insert, delete and modify notifications are ignored; the view is
        /// refreshed through StructureChanged instead.
        /// </summary>
        protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
        {
        }

        void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant)
        {
            this.DesignerClosed(ADesigner, AGoingDormant);
        }

        protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
        {
        }

        void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting)
        {
            this.DesignerOpened(ADesigner, AResurrecting);
        }

        protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem)
        {
        }

        void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem)
        {
            this.ItemDeleted(ADesigner, AItem);
        }

        protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem)
        {
        }

        void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem)
        {
            this.ItemInserted(ADesigner, AItem);
        }

        protected internal void ItemsModified([In] IDesigner ADesigner)
        {
        }

        void IDesignNotification.ItemsModified(IDesigner ADesigner)
        {
            this.ItemsModified(ADesigner);
        }

        /// <summary>
        /// Copies the designer's selection into the view. It runs only when unlocked, only for the
        /// root sprig's own designer, and only while the view currently shows this context.
        /// </summary>
        protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
        {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if ((((!this.SelectLocked() && (ADesigner != null)) && (this.FRootSprig != null)) && ((this.FRootSprig.Designer == ADesigner) && ((view != null) && (view.GetStructureContext() != null)))) && view.GetStructureContext().SameContext(this))
            {
                this.LockSelect();
                try
                {
                    this.FRootSprig.BeginUpdate();
                    try
                    {
                        // An empty designer selection leaves the view's selection as it is.
                        if (ASelection.Count > 0)
                        {
                            view.ClearSelection();
                            // The tree is repopulated before lookup so that newly added items can
                            // be found.
                            this.FRootSprig.Repopulate();
                            for (int i = 0; i <= ASelection.Count - 1; i++)
                            {
                                MarshalByRefObject item = ASelection[i];
                                TSprig sprig = this.FRootSprig.Find(item, true);
                                // Items with no sprig, an invalid sprig, or no structure node are
                                // skipped.
                                if ((sprig != null) && !sprig.Invalid)
                                {
                                    IOTAStructureNode node = sprig.StructureNodeFor();
                                    if (node != null)
                                    {
                                        view.SelectNode(node);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.FRootSprig.EndUpdate();
                    }
                }
                finally
                {
                    this.UnlockSelect();
                }
            }
        }

        void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection)
        {
            this.SelectionChanged(ADesigner, ASelection);
        }

        /// <summary>
        /// The root sprig becomes both the base node's sprig and FRootSprig. The edit state starts
        /// stale so the first GetEditState computes it, and the notification registration stays in
        /// force until ClearRootSprig.
        /// </summary>
        public TRootSprigStructureContext(TRootSprig ARootSprig) : base(ARootSprig)
        {
            this.FRootSprig = ARootSprig;
            this.FUpdateEditState = true;
            DesignIntf.RegisterDesignNotification(this);
        }

        /// <summary>
        /// Detaches from the root and stops design notifications. Afterwards most members return
        /// empty or default values.
        /// </summary>
        public void ClearRootSprig()
        {
            this.FRootSprig = null;
            DesignIntf.UnregisterDesignNotification(this);
        }

        /// <summary>
        /// True if Equals holds. Otherwise true only when both lists have the same nonzero count
        /// and every item of Selection1 is found in Selection2, so {A, B} matches {B, A}. Two
        /// distinct empty lists match only if Equals says so.
        /// </summary>
        private static bool SameSelection([In] IDesignerSelections Selection1, [In] IDesignerSelections Selection2)
        {
            bool flag = Selection1.Equals(Selection2);
            if (!flag && (Selection1.Count > 0) && (Selection2.Count > 0) && (Selection1.Count == Selection2.Count))
            {
                for (int i = 0; i <= Selection1.Count - 1; i++)
                {
                    if (!TRootSprigStructureContext.ContainsItem(Selection2, Selection1[i]))
                    {
                        return false;
                    }
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Linear scan using object.Equals on each entry; false for an empty selection.
        /// </summary>
        private static bool ContainsItem([In] IDesignerSelections Selection, MarshalByRefObject Item)
        {
            for (int i = 0; i <= Selection.Count - 1; i++)
            {
                if (object.Equals(Selection[i], Item))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
