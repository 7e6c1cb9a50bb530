/*
 * Connects a root sprig tree to the IDE structure view. The context is itself the view's single
 * root node, and its only child is the root sprig's own node. Selection is mirrored both ways:
 * NodeSelected copies the view's selection to the designer, and SelectionChanged copies the
 * designer's selection back into the view. A shared suppression counter keeps either direction
 * from running while the other one is active. The class also handles dragging sprigs onto other
 * sprigs, edit actions and the key 46 shortcut, the popup menu and a five-slot toolbar. Edit state
 * is cached until a designer change or a drop marks it dirty, and once ClearRootSprig runs, most
 * members fall back to empty, null or false results.
 */
namespace Elrevia.Vcl.Design {
    
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Studio.ToolsAPI;
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
    public partial class TRootSprigStructureContext : TSprigStructureNode, IOTAStructureContext, IDesignNotification, IOTADragStructureContext, IOTAStructureContextEditActions, IOTAStructureContextKeyHandler, IOTAStructureContextToolbar {
        
        /// <summary>
        /// Bit flags tested in KeyState by KeyDown, so key 46 pressed with either modifier held is
        /// not treated as a delete.
        /// </summary>
        private const int MkShift = 0x0004;
        
        private const int MkControl = 0x0008;
        
        /// <summary>
        /// Click handler for the add-type items built in InitPopupMenu; each of those items has its
        /// add-type index stored in Tag, which is passed straight to AddType. The sender must be
        /// one of those TMenuItem instances.
        /// </summary>
        internal void OnAddTypeClicked(object Sender) {
            TMenuItem item = Sender as TMenuItem;
            FRootSprig.AddType((int)item.Tag);
        }
        
        /// <summary>
        /// Nesting counter, so calls may nest, and every call must be matched by EndSuppress; the
        /// callers here do that in finally blocks, so an exception cannot leave the context
        /// suppressed.
        /// </summary>
        internal void BeginSuppress() {
            FUpdateCount = (FUpdateCount + 1);
        }
        
        /// <summary>
        /// True while at least one BeginSuppress has no matching EndSuppress yet; NodeSelected and
        /// SelectionChanged both check this to stop selection echoing between view and designer.
        /// </summary>
        internal bool IsSuppressed() {
            bool result = FUpdateCount > 0;
            return result;
        }
        
        internal void EndSuppress() {
            FUpdateCount = (FUpdateCount - 1);
        }
        
        /// <summary>
        /// Reacts only when the changed designer is the root sprig's own designer (reference
        /// comparison) and the structure view service exists. It marks the cached edit state dirty
        /// so the next GetEditState recomputes it, then tells the view its structure changed.
        /// </summary>
        internal void OnDesignerChanged([In] IDesigner Designer) {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if ((FRootSprig != null)
                        && ((object)Designer == (object)FRootSprig.Designer)
                        && (view != null)) {
                FEditStateDirty = true;
                view.StructureChanged(true);
            }
        }
        
        /// <summary>
        /// Identifies the context by the root sprig's name; after ClearRootSprig it returns the
        /// empty string.
        /// </summary>
        protected internal string get_ContextIdent() {
            string result;
            if (FRootSprig != null) {
                result = FRootSprig.Name();
            }
            else {
                result = "";
            }
            return result;
        }
        
        string IOTAStructureContext.ContextIdent {
            get {
                return this.get_ContextIdent();
            }
        }
        
        /// <summary>
        /// Always reports the designer structure type, whatever the root sprig holds.
        /// </summary>
        protected internal string get_StructureType() {
            string result = OTAStructureType.DesignerStructureType;
            return result;
        }
        
        string IOTAStructureContext.StructureType {
            get {
                return this.get_StructureType();
            }
        }
        
        /// <summary>
        /// Combines two option flags: multi-select, and the sibling-select constraint on selected
        /// nodes.
        /// </summary>
        protected internal int get_ViewOptions() {
            int result = OTAStructureViewOptions.voMultiSelect | OTAStructureViewOptions.voSiblingSelectConstraint;
            return result;
        }
        
        int IOTAStructureContext.ViewOptions {
            get {
                return this.get_ViewOptions();
            }
        }
        
        /// <summary>
        /// Always one root, which GetRootStructureNode supplies regardless of the index asked for.
        /// </summary>
        int IOTAStructureContext.RootNodeCount {
            get {
                int result = 1;
                return result;
            }
        }
        
        /// <summary>
        /// Returns this context as the root node, and ignores Index. When RepopulateNeeded is set,
        /// for example by DragDrop after a change, it rebuilds the tree first, so the view never
        /// gets a stale tree. It returns null after ClearRootSprig.
        /// </summary>
        protected internal IOTAStructureNode GetRootStructureNode(int Index) {
            IOTAStructureNode result;
            if (FRootSprig != null) {
                result = this;
                if (FRootSprig.RepopulateNeeded) {
                    FRootSprig.Repopulate();
                }
            }
            else {
                result = null;
            }
            return result;
        }
        
        IOTAStructureNode IOTAStructureContext.GetRootStructureNode(int Index) {
            return this.GetRootStructureNode(Index);
        }
        
        /// <summary>
        /// Does nothing: the root set is fixed to this context, so add requests from the view have
        /// no effect.
        /// </summary>
        protected internal void AddRootNode(IOTAStructureNode ANode, int Index) {
        }
        
        void IOTAStructureContext.AddRootNode(IOTAStructureNode ANode, int Index) {
            this.AddRootNode(ANode, Index);
        }
        
        /// <summary>
        /// Does nothing, for the same reason as AddRootNode.
        /// </summary>
        protected internal void RemoveRootNode(IOTAStructureNode ANode) {
        }
        
        void IOTAStructureContext.RemoveRootNode(IOTAStructureNode ANode) {
            this.RemoveRootNode(ANode);
        }
        
        /// <summary>
        /// Edits and focus changes coming from the view are ignored.
        /// </summary>
        protected internal void NodeEdited(IOTAStructureNode Node) {
        }
        
        void IOTAStructureContext.NodeEdited(IOTAStructureNode Node) {
            this.NodeEdited(Node);
        }
        
        protected internal void NodeFocused(IOTAStructureNode Node) {
        }
        
        void IOTAStructureContext.NodeFocused(IOTAStructureNode Node) {
            this.NodeFocused(Node);
        }
        
        /// <summary>
        /// Copies the view's current selection into the designer; the Node argument is not used,
        /// because the whole selection is read back from the view. Suppression is held while the
        /// designer is updated, so any SelectionChanged notification that the designer raises in
        /// return is skipped and does not rewrite the view.
        /// </summary>
        protected internal void NodeSelected(IOTAStructureNode Node) {
            if (!(IsSuppressed()) 
                        && (FRootSprig != null)) {
                BeginSuppress();
                try {
                    IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
                    IDesigner designer = FRootSprig.Designer;
                    if (view.GetSelectedCount() == 0) {
                        designer.NoSelection();
                    }
                    else {
                        // Every selected node that is a sprig node with a non-null item
                        // contributes its item; other nodes are skipped. Example: two nodes
                        // selected, one with a null item, gives a list of one item. If no node
                        // qualifies, the designer gets NoSelection instead of an empty list.
                        IDesignerSelections selections = Units.DesignIntf.CreateSelectionList();
                        IOTAStructureNode selected = view.GetFirstSelected();
                        while (selected != null) {
                            TSprigStructureNode sprigNode = selected as TSprigStructureNode;
                            if (sprigNode != null) {
                                MarshalByRefObject item = sprigNode.Sprig.Item;
                                if (item != null) {
                                    selections.Add(item);
                                }
                            }
                            selected = view.GetNextSelected(selected);
                        }
                        if (selections.Count == 0) {
                            designer.NoSelection();
                        }
                        else {
                            designer.SetSelections(selections);
                        }
                    }
                }
                finally {
                    EndSuppress();
                }
            }
        }
        
        void IOTAStructureContext.NodeSelected(IOTAStructureNode Node) {
            this.NodeSelected(Node);
        }
        
        protected internal void DefaultNodeAction(IOTAStructureNode Node) {
        }
        
        void IOTAStructureContext.DefaultNodeAction(IOTAStructureNode Node) {
            this.DefaultNodeAction(Node);
        }
        
        /// <summary>
        /// Identity check only; SelectionChanged uses it to confirm that the view is currently
        /// showing this very context.
        /// </summary>
        protected internal bool SameContext(IOTAStructureContext AContext) {
            bool result = (object)AContext == (object)this;
            return result;
        }
        
        bool IOTAStructureContext.SameContext(IOTAStructureContext AContext) {
            return this.SameContext(AContext);
        }
        
        /// <summary>
        /// Merges the root designer's local menu into the structure view popup, but only for sprig
        /// nodes and only when that designer supports IDesignLocalMenu. Sprigs that do not show
        /// registered menus get a menu built with an empty set of menu types.
        /// </summary>
        protected internal void InitPopupMenu(IOTAStructureNode Node, IOTAStructureNodeMenuItem PopupMenu) {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if ((Node is TSprigStructureNode)
                        && (view != null)) {
                IDesignerNotify rootDesigner = Elrevia.Vcl.Units.Classes.FindRootDesigner(FRootSprig.Item);
                object localMenuObject;
                bool supported = Elrevia.Vcl.Units.SysUtils.Supports(rootDesigner, typeof(IDesignLocalMenu).TypeHandle, out localMenuObject);
                IDesignLocalMenu localMenu = localMenuObject as IDesignLocalMenu;
                if (supported) {
                    TSprig sprig = (Node as TSprigStructureNode).Sprig;
                    IPopupMenu popup;
                    if ((sprig == null)
                                || sprig.ShowRegisteredMenus()) {
                        popup = localMenu.BuildLocalMenu(TLocalMenuTypes.lmModule | TLocalMenuTypes.lmSelection | TLocalMenuTypes.lmComponent);
                    }
                    else {
                        popup = localMenu.BuildLocalMenu(default(TLocalMenuTypes));
                    }
                    if (popup != null) {
                        if (sprig != null) {
                            // The sprig can adjust the built items first; its add-type entries
                            // then follow a separator line. Each entry's Tag is its add-type
                            // index, which OnAddTypeClicked passes to AddType.
                            sprig.PrepareMenu(popup.Items());
                            if (sprig.AddTypeCount() > 0) {
                                IMenuItems items = popup.Items();
                                items.InsertLine("");
                                for (int index = sprig.AddTypeCount() - 1; index >= 0; index--) {
                                    items.InsertItem(sprig[index], default(TShortCut), false, true, new TNotifyEvent(OnAddTypeClicked), default(THelpContext), "").Tag = index;
                                }
                            }
                        }
                        // A separator goes at the top of the local items only when both the local
                        // items and the view's existing menu are non-empty, so no separator is
                        // left dangling.
                        if ((popup.Items().Count() > 0) 
                                    && (PopupMenu.Count > 0)) {
                            popup.Items().InsertLine(0, "");
                        }
                        // Copies the items from last to first, each inserted at position 0, so
                        // they keep their order above the existing entries. Example: for A, B, C,
                        // inserting C, then B, then A gives A, B, C followed by the old items.
                        for (int index = popup.Items().Count() - 1; index >= 0; index--) {
                            PopupMenu.InsertItem(0, new TStructureMenuItem(popup.Items()[index]));
                        }
                    }
                    // Stored even when the popup is null, replacing any earlier value.
                    PopupMenuInt = popup;
                }
            }
        }
        
        void IOTAStructureContext.InitPopupMenu(IOTAStructureNode Node, IOTAStructureNodeMenuItem PopupMenu) {
            this.InitPopupMenu(Node, PopupMenu);
        }
        
        /// <summary>
        /// One child while a root sprig is set and none afterwards; together with get_Child this
        /// makes the tree run from the context, to the root sprig's node, to the rest.
        /// </summary>
        protected internal override int get_ChildCount() {
            int result;
            if (FRootSprig != null) {
                result = 1;
            }
            else {
                result = 0;
            }
            return result;
        }
        
        /// <summary>
        /// Only index 0 is valid; any other index, or a cleared root sprig, gives null.
        /// </summary>
        protected internal override IOTAStructureNode get_Child(int Index) {
            IOTAStructureNode result;
            if (((Index == 0) 
                        && (FRootSprig != null))) {
                result = FRootSprig.StructureNodeFor();
            }
            else {
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// Accepts every node as a drag source; the real checks happen in DragOver.
        /// </summary>
        protected internal bool DragAllowed(IOTAStructureNode Node) {
            bool result = true;
            return result;
        }
        
        bool IOTADragStructureContext.DragAllowed(IOTAStructureNode Node) {
            return this.DragAllowed(Node);
        }
        
        /// <summary>
        /// Handles a drop of sprigs that GetDataObject packaged. The data is looked up by the
        /// DisposableEditor type, which is the format that DataObject.SetData(object) records for
        /// the list stored there. The drop is ignored unless the target node exposes ISprig with a
        /// non-null sprig.
        /// </summary>
        protected internal void DragDrop(IOTAStructureNode Node, object DataObject, string FormatArray, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect) {
            System.Windows.Forms.DataObject data = DataObject as System.Windows.Forms.DataObject;
            if ((data != null) 
                        && data.GetDataPresent(typeof(DisposableEditor))) {
                object sprigObject;
                bool supported = Elrevia.Vcl.Units.SysUtils.Supports(Node, typeof(ISprig).TypeHandle, out sprigObject);
                ISprig target = sprigObject as ISprig;
                if (supported && (target.GetSprig() != null)) {
                    SprigDragList dragged = data.GetData(typeof(DisposableEditor)) as SprigDragList;
                    if (dragged != null) {
                        TSprig targetSprig = target.GetSprig();
                        // Tree state is stored before the update bracket opens. The finally block
                        // always closes the bracket and marks the edit state dirty, even when a
                        // drop throws.
                        FRootSprig.StoreTreeState();
                        FRootSprig.BeginUpdate();
                        try {
                            bool changed = false;
                            // Math.Max guards the array size against a negative count. The items
                            // of all dragged sprigs are collected so they can be reselected after
                            // the move.
                            MarshalByRefObject[] items = new MarshalByRefObject[Math.Max(dragged.Count, 0)];
                            for (int index = 0; index < dragged.Count; index++) {
                                TSprig draggedSprig = dragged[index];
                                items[index] = draggedSprig.Item;
                                // The DragDrop call sits on the left of the non-short-circuit OR,
                                // so it runs for each dragged sprig even after an earlier drop
                                // already reported a change.
                                changed = targetSprig.DragDrop(draggedSprig) | changed;
                            }
                            if (changed) {
                                // Rather than rebuilding now, the flag makes GetRootStructureNode
                                // repopulate lazily the next time the view asks for the root.
                                FRootSprig.RepopulateNeeded = true;
                            }
                            FRootSprig.SelectItems(items, changed);
                        }
                        finally {
                            FEditStateDirty = true;
                            FRootSprig.EndUpdate();
                        }
                    }
                }
            }
        }
        
        void IOTADragStructureContext.DragDrop(IOTAStructureNode Node, object DataObject, string FormatArray, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect) {
            this.DragDrop(Node, DataObject, FormatArray, X, Y, KeyState, Mode, ref Effect);
        }
        
        /// <summary>
        /// Accepts only over a node, with drag-leave excluded, and only when the data carries the
        /// dragged sprig list and the target exposes a non-null sprig.
        /// </summary>
        protected internal bool DragOver(IOTAStructureNode Node, object DataObject, OTADragState State, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect) {
            bool result = false;
            System.Windows.Forms.DataObject data = DataObject as System.Windows.Forms.DataObject;
            if ((State != OTADragState.dsDragLeave) 
                        && (Mode == OTADropMode.dmOnNode) 
                        && (data != null) 
                        && data.GetDataPresent(typeof(DisposableEditor))) {
                SprigDragList dragged = data.GetData(typeof(DisposableEditor)) as SprigDragList;
                if (dragged != null) {
                    object sprigObject;
                    bool supported = Elrevia.Vcl.Units.SysUtils.Supports(Node, typeof(ISprig).TypeHandle, out sprigObject);
                    ISprig target = sprigObject as ISprig;
                    if (supported) {
                        TSprig targetSprig = target.GetSprig();
                        if (targetSprig != null) {
                            result = true;
                            // Every dragged sprig must pass: Parents(targetSprig) must be false
                            // and the target's DragOver must accept it. The loop stops at the
                            // first refusal. Example: with three sprigs and the second refused, it
                            // stops at index 1 and returns false. An empty list passes, leaving
                            // the result true.
                            for (int index = 0; index < dragged.Count; index++) {
                                TSprig draggedSprig = dragged[index];
                                result = result && !draggedSprig.Parents(targetSprig) && targetSprig.DragOver(draggedSprig);
                                if (!result) {
                                    break;
                                }
                            }
                            // Effect is changed only when the drop is accepted; otherwise the
                            // caller's value is returned untouched.
                            if (result) {
                                Effect = 2;
                            }
                        }
                    }
                }
            }
            return result;
        }
        
        bool IOTADragStructureContext.DragOver(IOTAStructureNode Node, object DataObject, OTADragState State, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect) {
            return this.DragOver(Node, DataObject, State, X, Y, KeyState, Mode, ref Effect);
        }
        
        /// <summary>
        /// Builds the drag payload: a DisposableEditor, used as a SprigDragList, is stored in a new
        /// DataObject and then filled with the sprig of each selected node that exposes ISprig. The
        /// drop side reads it back by that same type. Null is returned when the structure view
        /// service is unavailable.
        /// </summary>
        protected internal object GetDataObject() {
            System.Windows.Forms.DataObject result;
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if (view != null) {
                result = new System.Windows.Forms.DataObject();
                try {
                    SprigDragList dragged = new DisposableEditor();
                    result.SetData(dragged);
                    IOTAStructureNode selected = view.GetFirstSelected();
                    while (selected != null) {
                        object sprigObject;
                        bool supported = Elrevia.Vcl.Units.SysUtils.Supports(selected, typeof(ISprig).TypeHandle, out sprigObject);
                        if (supported) {
                            dragged.Add((sprigObject as ISprig).GetSprig());
                        }
                        selected = view.GetNextSelected(selected);
                    }
                }
                catch (Exception) {
                    Elrevia.Delphi.TObjectHelper.Free(result);
                    throw;
                }
            }
            else {
                result = null;
            }
            return result;
        }
        
        object IOTADragStructureContext.GetDataObject() {
            return this.GetDataObject();
        }
        
        /// <summary>
        /// The action code is truncated to a byte before it becomes a TEditAction, so only its low
        /// 8 bits count. Example: 257 arrives as action 1.
        /// </summary>
        protected internal bool EditAction(int Action) {
            bool result;
            if (FRootSprig != null) {
                result = FRootSprig.EditAction(((TEditAction)(((byte)(Action)))));
            }
            else {
                result = false;
            }
            return result;
        }
        
        bool IOTAStructureContextEditActions.EditAction(int Action) {
            return this.EditAction(Action);
        }
        
        /// <summary>
        /// Returns the cached state unless it is dirty. The constructor, OnDesignerChanged and
        /// DragDrop set the dirty flag. Recomputing asks the root sprig, or uses the default state
        /// once the sprig is cleared, and then clears the flag, so repeated calls in between cost
        /// nothing. The value is returned as its low 16 bits.
        /// </summary>
        protected internal int GetEditState() {
            int result;
            if (!(FEditStateDirty)) {
                result = (ushort)FEditState;
            }
            else {
                if (FRootSprig != null) {
                    FEditState = FRootSprig.GetEditState();
                }
                else {
                    FEditState = default(TEditState);
                }
                FEditStateDirty = false;
                result = (((ushort)(FEditState)));
            }
            return result;
        }
        
        int IOTAStructureContextEditActions.GetEditState() {
            return this.GetEditState();
        }
        
        /// <summary>
        /// Key 46 runs eaDelete only when the edit state allows deleting and neither modifier bit
        /// is set. The key code is then set to 0, so the caller no longer sees key 46.
        /// </summary>
        protected internal void KeyDown(IOTAStructureNode Node, int KeyState, ref short KeyCode) {
            if ((KeyCode == 46) 
                        && ((((ushort)(GetEditState())) & ((ushort)(TEditState.esCanDelete))) != 0) 
                        && ((KeyState & (MkShift | MkControl)) == 0)) {
                this.EditAction((int)TEditAction.eaDelete);
                KeyCode = 0;
            }
        }
        
        void IOTAStructureContextKeyHandler.KeyDown(IOTAStructureNode Node, int KeyState, ref short KeyCode) {
            this.KeyDown(Node, KeyState, ref KeyCode);
        }
        
        /// <summary>
        /// Character keys are not handled.
        /// </summary>
        protected internal void KeyPressed(IOTAStructureNode Node, int KeyState, ref char KeyChar) {
        }
        
        void IOTAStructureContextKeyHandler.KeyPressed(IOTAStructureNode Node, int KeyState, ref char KeyChar) {
            this.KeyPressed(Node, KeyState, ref KeyChar);
        }
        
        /// <summary>
        /// Five slots: 0 add, 1 delete, 2 separator, 3 move up, 4 move down. Each per-index method
        /// below follows this layout.
        /// </summary>
        int IOTAStructureContextToolbar.ButtonCount {
            get {
                int result = 5;
                return result;
            }
        }
        
        /// <summary>
        /// The separator slot and any index outside 0 to 4 get an empty caption.
        /// </summary>
        protected internal string GetButtonCaption(int Index) {
            string result;
            switch (Index) {
                case 0:
                    result = Units.TreeIntf.sAdd;
                    break;
                case 1:
                    result = Units.TreeIntf.sDelete;
                    break;
                case 3:
                    result = Units.TreeIntf.sUp;
                    break;
                case 4:
                    result = Units.TreeIntf.sDown;
                    break;
                default:
                    result = "";
                    break;
            }
            return result;
        }
        
        string IOTAStructureContextToolbar.GetButtonCaption(int Index) {
            return this.GetButtonCaption(Index);
        }
        
        /// <summary>
        /// The delete slot asks the root sprig for its edit state directly, so it does not use the
        /// cached value that GetEditState keeps. With no root sprig, every button is disabled.
        /// </summary>
        protected internal bool GetButtonEnabled(int Index) {
            bool result;
            if (FRootSprig != null) {
                switch (Index) {
                    case 0:
                        result = FRootSprig.CanAdd();
                        break;
                    case 1:
                        result = ((FRootSprig.GetEditState() & TEditState.esCanDelete) != 0);
                        break;
                    case 3:
                        result = FRootSprig.CanMove(true);
                        break;
                    case 4:
                        result = FRootSprig.CanMove(false);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            else {
                result = false;
            }
            return result;
        }
        
        bool IOTAStructureContextToolbar.GetButtonEnabled(int Index) {
            return this.GetButtonEnabled(Index);
        }
        
        protected internal bool GetButtonEnableDropDown(int Index) {
            bool result = false;
            return result;
        }
        
        bool IOTAStructureContextToolbar.GetButtonEnableDropDown(int Index) {
            return this.GetButtonEnableDropDown(Index);
        }
        
        protected internal bool GetButtonHasDropDown(int Index) {
            bool result = false;
            return result;
        }
        
        bool IOTAStructureContextToolbar.GetButtonHasDropDown(int Index) {
            return this.GetButtonHasDropDown(Index);
        }
        
        /// <summary>
        /// Hints follow the same slot layout as the captions, and unknown slots get an empty hint.
        /// </summary>
        protected internal string GetButtonHint(int Index) {
            string result;
            switch (Index) {
                case 0:
                    result = Units.TreeIntf.sHintAdd;
                    break;
                case 1:
                    result = Units.TreeIntf.sHintDelete;
                    break;
                case 3:
                    result = Units.TreeIntf.sHintMoveUp;
                    break;
                case 4:
                    result = Units.TreeIntf.sHintMoveDown;
                    break;
                default:
                    result = "";
                    break;
            }
            return result;
        }
        
        string IOTAStructureContextToolbar.GetButtonHint(int Index) {
            return this.GetButtonHint(Index);
        }
        
        /// <summary>
        /// Indices above the separator slot move down by one, so the four real buttons use
        /// consecutive images starting 4 past the offset. Example: with offset 10, slots 0, 1, 3, 4
        /// map to 14, 15, 16, 17. A negative offset means there are no images, and the result is
        /// -1.
        /// </summary>
        protected internal int GetButtonImageIndex(int Index) {
            int result;
            if (Units.TreeIntf.GToolButtonImageOffset > -1) {
                if (Index > 2) {
                    Index = Index - 1;
                }
                result = Index + Units.TreeIntf.GToolButtonImageOffset + 4;
            }
            else {
                result = -1;
            }
            return result;
        }
        
        int IOTAStructureContextToolbar.GetButtonImageIndex(int Index) {
            return this.GetButtonImageIndex(Index);
        }
        
        protected internal IOTAStructureNodeMenuItem GetButtonMenu(int Index) {
            IOTAStructureNodeMenuItem result = null;
            return result;
        }
        
        IOTAStructureNodeMenuItem IOTAStructureContextToolbar.GetButtonMenu(int Index) {
            return this.GetButtonMenu(Index);
        }
        
        /// <summary>
        /// Only slot 2 is a separator.
        /// </summary>
        protected internal bool GetButtonSeparator(int Index) {
            bool result = (Index == 2);
            return result;
        }
        
        bool IOTAStructureContextToolbar.GetButtonSeparator(int Index) {
            return this.GetButtonSeparator(Index);
        }
        
        protected internal bool GetButtonVisible(int Index) {
            bool result = true;
            return result;
        }
        
        bool IOTAStructureContextToolbar.GetButtonVisible(int Index) {
            return this.GetButtonVisible(Index);
        }
        
        /// <summary>
        /// Add always uses add-type index 0. Delete goes straight to the root sprig's EditAction.
        /// The separator slot and unknown indices do nothing, as does any call after
        /// ClearRootSprig.
        /// </summary>
        protected internal void Invoke(int Index) {
            if (FRootSprig != null) {
                switch (Index) {
                    case 0:
                        FRootSprig.AddType(0);
                        break;
                    case 1:
                        FRootSprig.EditAction(TEditAction.eaDelete);
                        break;
                    case 3:
                        FRootSprig.Move(true);
                        break;
                    case 4:
                        FRootSprig.Move(false);
                        break;
                }
            }
        }
        
        void IOTAStructureContextToolbar.Invoke(int Index) {
            this.Invoke(Index);
        }
        
        /// <summary>
        /// Open, close, insert, delete and modify notifications are ignored; of the design
        /// notifications, only SelectionChanged acts.
        /// </summary>
        protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant) {
        }
        
        void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant) {
            this.DesignerClosed(ADesigner, AGoingDormant);
        }
        
        protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting) {
        }
        
        void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting) {
            this.DesignerOpened(ADesigner, AResurrecting);
        }
        
        protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem) {
        }
        
        void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem) {
            this.ItemDeleted(ADesigner, AItem);
        }
        
        protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem) {
        }
        
        void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem) {
            this.ItemInserted(ADesigner, AItem);
        }
        
        protected internal void ItemsModified([In] IDesigner ADesigner) {
        }
        
        void IDesignNotification.ItemsModified(IDesigner ADesigner) {
            this.ItemsModified(ADesigner);
        }
        
        /// <summary>
        /// Copies the designer's selection into the view. It acts only when not suppressed, when
        /// the designer is the root sprig's own designer, and when the view is currently showing
        /// this context.
        /// </summary>
        protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection) {
            IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
            if ((IsSuppressed() == false) 
                        && (ADesigner != null) 
                        && (FRootSprig != null) 
                        && ((object)FRootSprig.Designer == (object)ADesigner) 
                        && (view != null) 
                        && (view.GetStructureContext() != null) 
                        && view.GetStructureContext().SameContext(this)) {
                // Suppression is taken before any view change, so any NodeSelected call made while
                // this runs returns without writing back into the designer. The update bracket
                // sits inside it, and both are closed in finally blocks.
                BeginSuppress();
                try {
                    FRootSprig.BeginUpdate();
                    try {
                        // An empty designer selection leaves the view's selection as it is, with
                        // nothing cleared. Otherwise the view's selection is replaced by the
                        // matching nodes, and items with no sprig, or only an invalid one, are
                        // skipped.
                        if ((ASelection.Count > 0)) {
                            view.ClearSelection();
                            for (int index = 0; index < ASelection.Count; index++) {
                                MarshalByRefObject item = ASelection[index];
                                TSprig found = FRootSprig.Find(item, true);
                                if ((found != null) && (found.Invalid == false)) {
                                    IOTAStructureNode node = found.StructureNodeFor();
                                    if (node != null) {
                                        view.SelectNode(node);
                                    }
                                }
                            }
                        }
                    }
                    finally {
                        FRootSprig.EndUpdate();
                    }
                }
                finally {
                    EndSuppress();
                }
            }
        }
        
        void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection) {
            this.SelectionChanged(ADesigner, ASelection);
        }
        
        /// <summary>
        /// Registers for design notifications straight away and starts with the edit state dirty,
        /// so the first GetEditState queries the root sprig.
        /// </summary>
        public TRootSprigStructureContext(TRootSprig ARootSprig):
                base(ARootSprig) {
            FRootSprig = ARootSprig;
            FEditStateDirty = true;
            Units.DesignIntf.RegisterDesignNotification(this);
        }
        
        /// <summary>
        /// Drops the root sprig and unregisters from design notifications; in this class, this is
        /// the only place that unregisters. Afterwards, most members return empty, null or false
        /// results.
        /// </summary>
        public void ClearRootSprig() {
            FRootSprig = null;
            Units.DesignIntf.UnregisterDesignNotification(this);
        }
        
        /// <summary>
        /// Forces the TreeIntf unit's class constructor to run first, so its captions, hints and
        /// image offset are set before this class reads them.
        /// </summary>
        static TRootSprigStructureContext() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
        }
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class StructureNodeFactory : TSprigStructureNode.SprigStructureNodeBase {
            
            /// <summary>
            /// Records the type of context this factory produces and the parent factory type it
            /// sits under.
            /// </summary>
            public StructureNodeFactory() {
                FInstanceTypeHandle = typeof(TRootSprigStructureContext).TypeHandle;
                FClassParent = TSprigStructureNode.SprigStructureNodeBase.InstanceType;
            }
            
            /// <summary>
            /// Creates the single shared factory instance and makes sure the outer class's static
            /// setup has run as well.
            /// </summary>
            static StructureNodeFactory() {
                Instance = new StructureNodeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRootSprigStructureContext).TypeHandle);
            }
            
            /// <summary>
            /// Each call makes a new context, and that context registers itself for design
            /// notifications in its constructor.
            /// </summary>
            public override object CreateContext(TRootSprig ARootSprig) {
                object result = new TRootSprigStructureContext(ARootSprig);
                return result;
            }
        }
    }
}
