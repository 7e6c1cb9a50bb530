using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Design.TreeIntf {
    public partial class TRootSprig : TPersistentSprig {
        internal TSprigIndex sprigIndex;
        internal Elrevia.Vcl.Classes.TList nameCache;
        internal Elrevia.Vcl.Classes.TList pathCache;
        internal bool repopulating;
        internal bool parentChanged;
        internal ISprigDesigner sprigDesigner;

        internal Elrevia.Vcl.Design.DesignIntf.IDesigner designer;
        internal bool repopulateNeeded;
        internal bool updateLocked;
        internal int updateDepth;

        internal void FigureSprig(TSprig sprig) {
            if (!sprig.Invalid)
            {
                TSprig oldParent = sprig.Parent;
                sprig.FigureParent();
                this.parentChanged = this.parentChanged || !object.Equals(oldParent, sprig.Parent);
                sprig.FigureChildren();
            }
        }

        internal void CreateSprigNode(TSprig sprig) {
            sprig.TreeNodeFor(TreeView());
            sprig.VisualRefresh();
        }

        internal void SortSprigItems(TSprig sprig) {
            sprig.SortItems();
            this.ExpandSprigNode(sprig);
        }

        internal void ClearSprigNode(TSprig sprig) {
            TSprig target = sprig;
            target.Expanded = (sprig.TreeNode != null && sprig.TreeNode.Expanded && sprig.TreeNode.IsVisible);
            sprig.ClearTreeNode();
        }

        internal void ExpandSprigNode(TSprig sprig) {
            if (sprig.TreeNode != null) {
                if (sprig.Expanded || object.Equals(sprig, this)) {
                    ExpandNodePath(sprig.TreeNode);
                }
            }
        }

        internal void StoreSprigState(TSprig sprig) {
            TSprig target = sprig;
            target.Expanded = (sprig.TreeNode != null && sprig.TreeNode.Expanded && sprig.TreeNode.IsVisible);
        }

        internal void SetSprigDesigner([InAttribute()] ISprigDesigner value) {
            if (this.SprigDesigner != null) {
                if (updateDepth != 0)
                    Elrevia.Delphi.Units.System._Assert("Assertion failure", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.TreeIntf.pas", 2235);
                this.ForEach(null, new TSprigAction(this.ClearSprigNode));
                ISprigDesigner oldDesigner = this.SprigDesigner;
                this.sprigDesigner = null;
                oldDesigner.RootSprig = null;
            }
            this.sprigDesigner = value;
            this.updateDepth = 0;
            this.updateLocked = false;
            if (this.SprigDesigner != null)
                this.RefreshTreeView();
        }

        internal void GetDeleteStyle([OutAttribute()] out TSprigDeleteStyle style, [OutAttribute()] out bool allVisible) {
            allVisible = true;
            bool hasAbort = false;
            bool noneNormal = true, noneCustom = true;
            for (int index = 0, last = (int)(this.TreeView().SelectionCount - 1u); index <= last; index++) {
                TSprig sprig = this.TreeView()[index].Data as TSprig;
                if (sprig != null) {
                    allVisible = (allVisible && !sprig.Hidden());
                    switch (sprig.DeleteStyle()) {
                        case TSprigDeleteStyle.dsNormal: {
                            noneNormal = false;
                        }
                        break;
                        case TSprigDeleteStyle.dsAbort: {
                            hasAbort = true;
                        }
                        break;
                        case TSprigDeleteStyle.dsCustom: {
                            noneCustom = false;
                        }
                        break;
                    }
                }
            }
            style = TSprigDeleteStyle.dsAbort;
            if (!hasAbort) {
                if (noneCustom) {
                    style = TSprigDeleteStyle.dsNormal;
                } else {
                    if (noneNormal) {
                        style = TSprigDeleteStyle.dsCustom;
                    }
                }
            }
        }

        protected internal override TSprig FindItem(System.MarshalByRefObject AItem, [DefaultParameterValueAttribute(true)] bool Recurse) {
            if (object.Equals(AItem, this.Item)) {
                return this;
            } else {
                if (!Recurse) {
                    return base.FindItem(AItem, false);
                } else {
                    return this.sprigIndex.Find(AItem);
                }
            }
        }

        protected internal override TSprig FindItemByName([InAttribute()] string AName, [TAliasTypeAttribute(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, bool Recurse) {
            TNameMatch match;
            match.AClass = AClass;
            match.AName = AName;
            TSprig result;
            if (MatchesName(ref match, (TSprig)this)) {
                result = this;
            } else {
                result = null;
                for (int index = 0, last = this.nameCache.Count - 1; index <= last; index++) {
                    if (MatchesName(ref match, this.nameCache[index] as TSprig)) {
                        result = (this.nameCache[index] as TSprig);
                        break;
                    }
                }
                if (result == null) {
                    result = base.FindItemByName(match.AName, match.AClass, Recurse);
                    if (result != null)
                        this.nameCache.Add(result);
                }
            }
            return result;
        }

        protected internal override TSprig FindItemByPath([InAttribute()] string APath, [DefaultParameterValueAttribute(true)] bool Recurse) {
            TSprig result;
            if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(this.Path(), APath)) {
                result = this;
            } else {
                result = null;
                for (int index = 0, last = this.pathCache.Count - 1; index <= last; index++) {
                    if (Elrevia.Vcl.Units.SysUtils.AnsiSameText((this.pathCache[index] as TSprig).Path(), APath)) {
                        result = (this.pathCache[index] as TSprig);
                        break;
                    }
                }
                if (result == null) {
                    result = base.FindItemByPath(APath, Recurse);
                    if (result != null)
                        this.pathCache.Add(result);
                }
            }
            return result;
        }

        protected internal void AddItem(TSprig ASprig)
{
if (ASprig.Item != null) sprigIndex.Add(ASprig);
}
        protected internal void RemoveItem(TSprig ASprig) {
            if (ASprig.Item != null)
                sprigIndex.Remove(ASprig);
            this.nameCache.Remove(ASprig);
            this.pathCache.Remove(ASprig);
        }

        protected internal override bool GetDesigner([OutAttribute()] out Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner) {
            ADesigner = this.Designer;
            return ADesigner != null;
        }

        protected internal override string GetAddType(int Index) {
            string result = "";
            TSprig selected = null;
            if (this.SelectedSprig(ref selected))
                result = selected.GetAddType(Index);
            return result;
        }

        protected internal bool SelectedSprig(ref TSprig ASprig) {
            bool result = (this.TreeView() != null && this.TreeView().SelectionCount == 1u && !object.Equals(this.TreeView()[0].Data, this));
            if (result) {
                ASprig = this.TreeView()[0].Data as TSprig;
            }
            return result;
        }

        protected internal override void BeginUpdate() {
            this.updateDepth++;
        }

        protected internal override void EnsureUpdate() {
            if (this.updateDepth > 0 && !this.updateLocked) {
                if (this.TreeView() != null) {
                    ((object)this.TreeView() as THackTreeView).Items.BeginUpdate();
                }
                this.updateLocked = true;
            }
        }

          protected internal override void EndUpdate() {
            if (this.updateDepth > 0) {
                this.updateDepth--;
                if (this.updateDepth == 0 && this.updateLocked) {
                    if (this.TreeView() != null) {
                        ((object)this.TreeView() as THackTreeView).Items.EndUpdate();
                    }
                    this.updateLocked = false;
                }
            }
        }

        protected internal override void RuntimeChange() {
            Elrevia.Vcl.Design.DesignIntf.IDesigner designer;
            if (GetDesigner(out designer))
                designer.Modified();
        }

        protected internal override void DesigntimeChange() {
        }

        protected internal override void SelectItems([InAttribute()] System.MarshalByRefObject[] AItems, [DefaultParameterValueAttribute(true)] bool ARuntimeChange) {
            Elrevia.Vcl.Design.DesignIntf.IDesigner designer;
            if (this.GetDesigner(out designer)) {
                if (ARuntimeChange)
                    designer.Modified();
                Elrevia.Vcl.Design.DesignIntf.IDesignerSelections selections = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
                for (int index = 0, last = (AItems != null ? AItems.Length : 0) - 1; index <= last; index++) {
                    selections.Add(AItems[index]);
                }
                designer.SetSelections(selections);
            }
        }

        public TRootSprig(System.MarshalByRefObject AItem) : base(AItem) {
            FRoot = this;
            this.sprigIndex = new TSprigIndex();
            this.nameCache = new Elrevia.Vcl.Classes.TList();
            this.pathCache = new Elrevia.Vcl.Classes.TList();
            this.repopulateNeeded = true;
        }

        public override void Dispose() {
            if (!Disposed_) {
                this.SprigDesigner = null;
                base.Dispose();
                System.Object index = this.sprigIndex;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref index);
                this.sprigIndex = (TSprigIndex)(index);
                System.Object names = this.nameCache;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref names);
                this.nameCache = (Elrevia.Vcl.Classes.TList)(names);
                System.Object paths = this.pathCache;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref paths);
                this.pathCache = (Elrevia.Vcl.Classes.TList)(paths);
                Disposed_ = true;
            }
        }

        [BrowsableAttribute(false)]
        public ISprigDesigner SprigDesigner {
            get
            {
                return sprigDesigner;
            }

            [param: InAttribute()]
            set
            {
                SetSprigDesigner(value);
            }
        }

        [BrowsableAttribute(false)]
        public Elrevia.Vcl.Design.DesignIntf.IDesigner Designer {
            get
            {
                return designer;
            }
            set
            {
                designer = value;
            }
        }

        [BrowsableAttribute(false)]
        public bool Repopulating {
            get
            {
                return repopulating;
            }
        }

        public override void FigureParent() {
        }

        // Summary:
        //     Refreshes the sprig tree against the tree of sprigs required for the current
        //     selection.
        //
        // Returns:
        //     true if any new sprigs were added; otherwise false.
        public bool Repopulate() {
            TRepopulateState state;
            bool added = false;
            if (this.repopulateNeeded) {
                this.BeginUpdate();
                this.repopulating = true;
                state.LToDo = new Elrevia.Vcl.Classes.TList();
                try {
                    System.ComponentModel.Component owner = this.Item as System.ComponentModel.Component;
                    for (int index = 0, last = Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(owner) - 1; index <= last; index++) {
                        System.ComponentModel.Component component = Elrevia.Vcl.Classes.TComponentHelper.get_Components(owner, index);
                        if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentStyle(component) & Elrevia.Vcl.Classes.TComponentStyle.csTransient) == 0 && (Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(component) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0 && (Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(component) & Elrevia.Vcl.Classes.TComponentState.csDestroying) == 0) {
                            state.LToDo.Add(Elrevia.Vcl.Classes.TComponentHelper.get_Components(owner, index));
                        }
                    }
                    PruneSprig(ref state, this, (TSprig)(this));
                    for (int index = 0, last = state.LToDo.Count - 1; index <= last; index++) {
                        TSprig.MetaClass sprigClass = Unit.FindBestSprigClass(Elrevia.Delphi.TObjectHelper.ClassType(state.LToDo[index] as System.ComponentModel.Component), (TSprig.MetaClass)TComponentSprig.MetaClass.Instance);
                        if (sprigClass != null) {
                            TSprig sprig = sprigClass.__n44d8890f883820620ec58307(state.LToDo[index] as System.ComponentModel.Component) as TSprig;
                            (sprig as TComponentSprig).FOwner = this;
                            Add(sprig);
                            added = true;
                        }
                    }
                    do {
                        this.parentChanged = false;
                        this.ForEach(new TSprigAction(this.FigureSprig), null);
                    } while (this.parentChanged);
                    this.ClearUnneededSprigs();
                    this.populated = true;
                } finally {
                    state.LToDo.Free();
                    this.repopulateNeeded = false;
                    this.repopulating = false;
                    this.EndUpdate();
                }
            }
            return added;
        }

        public Elrevia.Vcl.ComCtrls.TCustomTreeView TreeView() {
            Elrevia.Vcl.ComCtrls.TCustomTreeView result = null;
            if (this.SprigDesigner != null)
                result = this.SprigDesigner.GetTreeView();
            return result;
        }

        public void RefreshTreeView() {
            this.BeginUpdate();
            {
                if (this.RepopulateNeeded)
                    Repopulate();
                if (this.TreeView() != null)
                    this.ForEach(new TSprigAction(this.CreateSprigNode), new TSprigAction(this.SortSprigItems));
            }
            EndUpdate();
        }

        public void StoreTreeState() {
            if (this.TreeView() != null)
                this.ForEach(new TSprigAction(this.StoreSprigState), null);
        }

        // Summary:
        //     Invalidates the specified item in the sprig tree forcing it to be removed during
        //     the next Repopulate call.
        //
        // Parameters:
        //   AItem:
        //     The item to be invalidated.
        public void ItemDeleted(System.MarshalByRefObject AItem) {
            TSprig sprig = this.Find(AItem, true);
            if ((sprig != null) && !object.Equals(sprig, this) && !sprig.Invalid) {
                sprig.Invalidate();
                this.repopulateNeeded = true;
            }
        }

        public void ItemInserted() {
            this.repopulateNeeded = true;
        }

        // Summary:
        //     Informs the root sprig of changes to its contained items.
        public void ItemsModified([DefaultParameterValueAttribute(true)] bool AForceRepopulate) {
            if (AForceRepopulate)
                this.repopulateNeeded = true;
            if (SprigDesigner != null) {
                this.SprigDesigner.BeforeItemsModified();
                try {
                    this.RefreshTreeView();
                } finally {
                    this.SprigDesigner.AfterItemsModified();
                }
            }
        }

        public override bool CanMove(bool AUp) {
            TSprig selected = null;
            return (this.SelectedSprig(ref selected) && selected.CanMove(AUp));
        }

        public override bool Move(bool AUp) {
            TSprig selected = null;
            return (this.SelectedSprig(ref selected) && selected.Move(AUp));
        }

        public override bool CanAdd() {
            TSprig selected = null;
            return (this.SelectedSprig(ref selected) && selected.CanAdd());
        }

        public override void AddType(int Index) {
            TSprig selected = null;
            if (this.SelectedSprig(ref selected))
                selected.AddType(Index);
        }

        public override int AddTypeCount() {
            int result = 0;
            TSprig selected = null;
            if (this.SelectedSprig(ref selected))
                result = selected.AddTypeCount();
            return result;
        }

        public bool EditAction(Elrevia.Vcl.Design.DesignIntf.TEditAction Action) {
            bool supported;
            bool result = false;
            System.Object designerObject = this.Designer;
            Elrevia.Vcl.Design.DesignIntf.IEditHandler handler;
            System.Object handlerObject;
            supported = Elrevia.Vcl.Units.SysUtils.Supports(designerObject, typeof(Elrevia.Vcl.Design.DesignIntf.IEditHandler).TypeHandle, out handlerObject);
            handler = (handlerObject as Elrevia.Vcl.Design.DesignIntf.IEditHandler);
            if (supported) {
                if ((Action >= Elrevia.Vcl.Design.DesignIntf.TEditAction.eaCut) && ((Action < Elrevia.Vcl.Design.DesignIntf.TEditAction.eaPaste) || (Action == Elrevia.Vcl.Design.DesignIntf.TEditAction.eaDelete))) {
                    {
                        TSprigDeleteStyle deleteStyle;
                        bool allVisible;
                        this.GetDeleteStyle(out deleteStyle, out allVisible);
                        if (Action == Elrevia.Vcl.Design.DesignIntf.TEditAction.eaDelete) {
                            switch (deleteStyle) {
                                case TSprigDeleteStyle.dsNormal: {
                                    ((Elrevia.Vcl.Design.DesignIntf.IDesigner60)this.Designer).DeleteSelection(true);
                                    result = true;
                                }
                                break;
                                case TSprigDeleteStyle.dsCustom: {
                                    TSprig survivor;
                                    result = CustomDeleteSelection(this, out survivor);
                                    if (result) {
                                        if ((survivor != null) && (survivor.Item != null)) {
                                            this.SelectItems(new System.MarshalByRefObject[] { survivor.Item }, true);
                                        } else {
                                            this.RuntimeChange();
                                        }
                                    }
                                }
                                break;
                                default: {
                                    result = false;
                                }
                                break;
                            }
                        } else {
                            if ((deleteStyle == TSprigDeleteStyle.dsNormal) && allVisible) {
                                result = handler.EditAction(Action);
                            }
                        }
                    }
                } else {
                    result = handler.EditAction(Action);
                }
            }
            return result;
        }

        public Elrevia.Vcl.Design.DesignIntf.TEditState GetEditState() {
            Elrevia.Vcl.Design.DesignIntf.TEditState state = 0;
            System.Object designerObject = this.Designer;
            Elrevia.Vcl.Design.DesignIntf.IEditHandler handler;
            System.Object handlerObject;
            if (Elrevia.Vcl.Units.SysUtils.Supports(designerObject, typeof(Elrevia.Vcl.Design.DesignIntf.IEditHandler).TypeHandle, out handlerObject)) {
                handler = (handlerObject as Elrevia.Vcl.Design.DesignIntf.IEditHandler);
                state = handler.GetEditState();
                state &= ~(Elrevia.Vcl.Design.DesignIntf.TEditState.esCanZOrder | Elrevia.Vcl.Design.DesignIntf.TEditState.esCanTabOrder);
                TSprigDeleteStyle deleteStyle;
                bool allVisible;
                this.GetDeleteStyle(out deleteStyle, out allVisible);
                if (deleteStyle == TSprigDeleteStyle.dsAbort)
                    state &= ~Elrevia.Vcl.Design.DesignIntf.TEditState.esCanDelete;
                if (allVisible == false)
                    state &= ~(Elrevia.Vcl.Design.DesignIntf.TEditState.esCanCut | Elrevia.Vcl.Design.DesignIntf.TEditState.esCanCopy | Elrevia.Vcl.Design.DesignIntf.TEditState.esCanPaste);
            }
            return state;
        }

        public override TSprigDeleteStyle DeleteStyle() {
            return TSprigDeleteStyle.dsAbort;
        }

        public override bool PaletteOver([TAliasTypeAttribute(typeof(TSprigClass))] TSprig.MetaClass ASprigClass, [TAliasTypeAttribute(typeof(TClass))] Elrevia.Delphi.ClassReference AClass) {
            return true;
        }

        public virtual bool AcceptsClass([TAliasTypeAttribute(typeof(TClass))] Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(AClass, Elrevia.Delphi.Units.System.ClassOfTypeHandle(typeof(System.ComponentModel.Component).TypeHandle));
        }

        [BrowsableAttribute(false)]
        public bool RepopulateNeeded {
            get { return repopulateNeeded; }
            set { repopulateNeeded = value; }
        }

        static TRootSprig() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TRootSprig() {
        }

        private static bool CustomDeleteSelection([InAttribute()] TRootSprig rootSprig, [OutAttribute()] out TSprig survivor) {
            bool deleted = false;
            survivor = null;
            for (int index = 0, last = (int)(rootSprig.TreeView().SelectionCount - 1u); index <= last; index++) {
                TSprig sprig = rootSprig.TreeView()[index].Data as TSprig;
                if (sprig != null) {
                    deleted = (sprig.CustomDelete() || deleted);
                    if (!sprig.Invalid) {
                        survivor = sprig;
                    }
                }
            }
            return deleted;
        }

        private static bool MatchesName([InAttribute()] ref TNameMatch match, TSprig sprig) {
            return (Elrevia.Vcl.Units.SysUtils.AnsiSameText(sprig.Name(), match.AName) && (match.AClass == null || match.AClass.InstanceType().IsInstanceOfType(sprig.Item)));
        }

        private static void PruneSprig([InAttribute()] ref TRepopulateState state, [InAttribute()] TRootSprig rootSprig, TSprig sprig)
        {
            if (!sprig.Invalid)
            {
                rootSprig.StoreSprigState(sprig);
                if (sprig.Item != null)
                    state.LToDo.Remove(sprig.Item);
            }
            for (int index = sprig.Count() - 1; index >= 0; index--)
            {
                PruneSprig(ref state, rootSprig, sprig.GetItem(index));
            }
            if (sprig.Invalid)
                sprig.Free();
        }

        private static void ExpandNodePath(Elrevia.Vcl.ComCtrls.TTreeNode node) {
            if (node != null) {
                if (!node.Expanded)
                    node.Expanded = true;
                ExpandNodePath(node.Parent);
            }
        }
    }    

    public partial class TPersistentSprig : TSprig {
        static TPersistentSprig() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TPersistentSprig(System.MarshalByRefObject AItem) : base(AItem) {
        }

        public TPersistentSprig() {
        }
    }

    public partial class TInformant : System.IDisposable {
        internal Elrevia.Vcl.Classes.TList notifyList;
        internal int notifyLock;

        internal bool notifyPending;
        internal bool destroying;
        protected internal bool Disposed_;

        protected internal virtual void Changed(TInformant AObj) {
            if (AObj.Destroying)
                AObj.Unnotify(this);
        }

        public virtual void Dispose() {
            if (!Disposed_) {
                System.Object list = this.notifyList;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
                this.notifyList = (Elrevia.Vcl.Classes.TList)(list);
                this.Disposed_ = true;
            }
        }

        [BrowsableAttribute(false)]
        public bool Destroying {
            get { return destroying; }
        }

        public void DisableNotify() {
            notifyLock++;
        }

        public void EnableNotify() {
            notifyLock--;
            if (notifyLock == 0 && notifyPending == true)
                Notification();
        }

        public void Notification() {
            if (notifyLock == 0 && notifyList != null) {
                for (int index = notifyList.Count - 1; index >= 0; index--) {
                    (notifyList[index] as TInformant).Changed(this);
                }
                notifyPending = false;
            } else {
                notifyPending = true;
            }
        }

        public void Notify(TInformant AObj) {
            if (notifyList == null) {
                notifyList = new Elrevia.Vcl.Classes.TList();
            }
            if (notifyList.IndexOf(AObj) == -1) {
                notifyList.Add(AObj);
                AObj.Notify(this);
            }
        }

          public void Unnotify(TInformant AObj) {
            if (notifyList != null) {
                int index = notifyList.IndexOf(AObj);
                if (index != (-1)) {
                    notifyList.Delete(index);
                    AObj.Unnotify(this);
                }
                if (notifyList != null && notifyList.Count == 0) {
                    System.Object list = notifyList;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
                    notifyList = (Elrevia.Vcl.Classes.TList)(list);
                }
            }
        }

        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TInformant.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool ClassNameIs(TInformant.MetaClass Self, [InAttribute()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)(Self), Name);
        }

        [return: TAliasTypeAttribute(typeof(TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(TInformant.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)(Self));
        }

        public static System.Type ClassInfo(TInformant.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool InheritsFrom(TInformant.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)(Self), AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TInformant.MetaClass Self, [InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)(Self), AName);
        }

        public static string MethodName(TInformant.MetaClass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)(Self), ACode);
        }

        public System.Object FieldAddress([InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref System.Object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TInformant() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TInformant() : base() {
        }
    }

    public partial class TSprigIndex : System.IDisposable {
        internal Elrevia.Vcl.Contnrs.TObjectList buckets;
        protected internal bool Disposed_;

        public TSprigIndex() : base() {
            this.buckets = new Elrevia.Vcl.Contnrs.TObjectList();
            ((Elrevia.Vcl.Classes.TList)(this.buckets)).Count = 256;
        }

        public virtual void Dispose() {
            if (!Disposed_) {
                ((Elrevia.Vcl.Classes.TList)(this.buckets)).Free();
                Disposed_ = true;
            }
        }

        public void Add(TSprig ASprig) {
            int bucket = Unit.HashOf(ASprig.Item);
            if (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] == null)
                ((Elrevia.Vcl.Classes.TList)(buckets))[bucket] = new Elrevia.Vcl.Classes.TList();
            for (int index = 0, last = (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList).Count - 1; index <= last; index++)
            {
                if (object.Equals((((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList)[index], ASprig))
                    Elrevia.Delphi.Units.System._Assert("Assertion failure", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.TreeIntf.pas", 2608);
            }
            (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList).Add(ASprig);
        }

        public void Remove(TSprig ASprig) {
            int bucket = Unit.HashOf(ASprig.Item);
            if (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] != null) {
                for (int index = 0, last = (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList).Count - 1; index <= last; index++)
                {
                    if (object.Equals((((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList)[index], ASprig))
                    {
                        (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList).Delete(index);
                        break;
                    }
                }
                if ((((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList).Count == 0)
                    ((Elrevia.Vcl.Classes.TList)(buckets))[bucket] = null;
            }
        }

        public TSprig Find(System.MarshalByRefObject AItem) {
            TSprig result = null;
            int bucket = Unit.HashOf(AItem);
            if (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] != null) {
                for (int index = 0, last = (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList).Count - 1; index <= last; index++)
                {
                    if (object.Equals(((((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList)[index] as TSprig).Item, AItem))
                    {
                        result = (((Elrevia.Vcl.Classes.TList)(buckets))[bucket] as Elrevia.Vcl.Classes.TList)[index] as TSprig;
                        break;
                    }
                }
            }
            return result;
        }

        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TSprigIndex.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool ClassNameIs(TSprigIndex.MetaClass Self, [InAttribute()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)(Self), Name);
        }

        [return: TAliasTypeAttribute(typeof(TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(TSprigIndex.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)(Self));
        }

        public static System.Type ClassInfo(TSprigIndex.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)(Self));
        }

        public static bool InheritsFrom(TSprigIndex.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)(Self), AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TSprigIndex.MetaClass Self, [InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)(Self), AName);
        }

        public static string MethodName(TSprigIndex.MetaClass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)(Self), ACode);
        }

        public System.Object FieldAddress([InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref System.Object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TSprigIndex() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
