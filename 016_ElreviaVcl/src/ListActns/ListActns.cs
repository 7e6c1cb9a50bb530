/*
 * Links list-style actions to list controls. A TCustomListAction keeps an active flag, an item
 * index and an image list, and passes each change to every TListActionLink in FClients. A link's
 * RefreshControl clears its list control and refills it. For a TStaticListAction each collection
 * item is copied through GetItem. For a TVirtualListAction, GetItem supplies a caption, image
 * index and data. Each result is handed to AddItem. TListControlItem holds a caption, data and
 * image index, and each of its setters calls Changed after storing. Some settings arrive while bit
 * 1 of the component's ComponentState is set; they are held as pending and applied in Loaded.
 */
namespace Elrevia.Vcl.ListActns {
public partial class TListControlItem : Elrevia.Vcl.Classes.TCollectionItem {
    /// <summary>
    /// Backing field for Caption. Writes through the property go via SetCaption and so call
    /// Changed; direct writes to this field skip that call.
    /// </summary>
    protected internal string FCaption;

    protected internal object FData;

    /// <summary>
    /// Starts at -1 from the constructor, which matches the DefaultValue of -1 declared on
    /// ImageIndex.
    /// </summary>
    protected internal int FImageIndex;
    /// <summary>
    /// Called by every setter after the new value is stored. Nothing happens when a is null.
    /// </summary>
    protected internal void Changed() {
        if ((object)a != null) a.UpdateItem((Elrevia.Vcl.Classes.TCollectionItem)this);
    }
    /// <summary>
    /// Falls back to the base display name when Caption is null or has length zero, so an item
    /// without a caption still gets a display name.
    /// </summary>
    protected override string GetDisplayName() {
        string caption = Caption; if ((caption?.Length ?? 0) > 0) return Caption; else return base.GetDisplayName();
    }
    /// <summary>
    /// Each setter stores the field first and calls Changed second, so Changed runs with the new
    /// value already in place.
    /// </summary>
    protected internal virtual void SetCaption([System.Runtime.InteropServices.In] string Value) {
        FCaption = Value; Changed();
    }
    protected internal virtual void SetData([System.Runtime.InteropServices.In] object Value) {
        FData = Value; Changed();
    }
    protected internal virtual void SetImageIndex([System.Runtime.InteropServices.In] [Elrevia.Vcl.ImgList.TImageIndex] int Value) {
        FImageIndex = Value; Changed();
    }
    public TListControlItem(Elrevia.Vcl.Classes.TCollection Collection) : base(Collection) => FImageIndex = -1;
    /// <summary>
    /// Copies Caption, ImageIndex and Data from another TListControlItem; a source of any other
    /// type is ignored, without error and without calling base.Assign. Each copied property runs a
    /// setter that calls Changed, so the copies are wrapped in BeginUpdate/EndUpdate on the owning
    /// collection. EndUpdate sits in finally so an exception cannot leave the collection in update
    /// mode.
    /// </summary>
    public override void Assign(System.MarshalByRefObject Source) {
        if ((object)Source is TListControlItem) {
            if ((object)base.Collection != null) base.Collection.BeginUpdate(); try {
                // Goes through the properties rather than the fields, so each assignment runs its
                // setter and Changed.
                Caption = ((object)Source as TListControlItem).Caption; ImageIndex = ((object)Source as TListControlItem).ImageIndex; Data = ((object)Source as TListControlItem).Data;
            } finally {
                if ((object)base.Collection != null) base.Collection.EndUpdate();
            }
        }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public object Data {
        get => FData;

        [param: System.Runtime.InteropServices.In]
        set => SetData(value);
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    public string Caption {
        get => FCaption;

        [param: System.Runtime.InteropServices.In]
        set => SetCaption(value);
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute(-1)]
    [Elrevia.Vcl.ImgList.TImageIndex]
    public int ImageIndex {
        [return: Elrevia.Vcl.ImgList.TImageIndex]
        get => FImageIndex;

        [param: System.Runtime.InteropServices.In]
        [param: Elrevia.Vcl.ImgList.TImageIndex]
        set => SetImageIndex(value);
    }
    /// <summary>
    /// Forces the class constructor of Unit to run before this type is first used; every class in
    /// this file repeats the same step.
    /// </summary>
    static TListControlItem() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}
public partial class TCustomListAction : Elrevia.Vcl.ActnList.TCustomAction {
    /// <summary>
    /// Only InternalSetActive changes this field, and each time it flips the new value is pushed to
    /// every TListActionLink.
    /// </summary>
    internal bool FActive;

    /// <summary>
    /// Records a request to activate made while bit 1 of ComponentState is set; Loaded applies it.
    /// </summary>
    internal bool FPendingActive;

    /// <summary>
    /// Set for the duration of ExecuteTarget, so a nested call to ExecuteTarget returns at once.
    /// </summary>
    internal bool FExecuting;

    /// <summary>
    /// True only while a link's SetActive runs inside InternalSetActive; exposed read-only as
    /// Loading.
    /// </summary>
    internal bool FLoading;

    internal TGetItemCountEvent FOnGetItemCount;

    /// <summary>
    /// -1 means no item. It is set by the constructor, by ExecuteTarget and by InternalSetItemIndex
    /// when the action is active.
    /// </summary>
    internal int FItemIndex;
    /// <summary>
    /// Turning on while bit 1 of ComponentState is set only records FPendingActive; turning off is
    /// never deferred. Otherwise, when the value differs, FActive is stored and SetActive runs on
    /// each TListActionLink client. Change follows, and then a stored FItemIndex is sent again,
    /// because SetActive(true) clears and refills the controls. Example: false to true with
    /// FItemIndex 2 refreshes each list and then selects item 2 in each.
    /// </summary>
    internal void InternalSetActive([System.Runtime.InteropServices.In] bool Value) {
        if (Value && ((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & 1) != 0) FPendingActive = Value;
        else if (FActive != Value) {
            // Runs i over 0..FClients.Count-1. The outer test skips the loop for an empty list.
            // stop is bumped by one so the do-while ends right after the last client; for example,
            // 3 clients give stop 2, bumped to 3, and i runs 0, 1, 2.
            FActive = Value; int start = 0; var i = start; int stop = FClients.Count - 1; if (stop >= i) {
                stop++; do {
                    if ((object)(FClients[i] as Elrevia.Vcl.Classes.TBasicActionLink) is TListActionLink) {
                        // FLoading is raised around each SetActive call and reset in finally, so
                        // it cannot stay true if a link throws.
                        FLoading = true; try {
                            (FClients[i] as TListActionLink).SetActive(Value);
                        } finally {
                            FLoading = false;
                        }
                    } i++;
                } while (i != stop);
            } Change(); if (FItemIndex != -1) InternalSetItemIndex(FItemIndex);
        }
    }
    /// <summary>
    /// Follows the same pattern as InternalSetActive. A non-null list set while bit 1 is set is
    /// parked in bbf for Loaded; a null value always takes the immediate path. Otherwise, if Value
    /// differs from bbe, bbe is replaced and Value is passed to SetImages on each TListActionLink.
    /// </summary>
    internal void InternalSetImages([System.Runtime.InteropServices.In] Elrevia.Vcl.ImgList.TCustomImageList Value) {
        if ((object)Value != null && ((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & 1) != 0) bbf = Value;
        else if (!object.Equals((object)bbe, (object)Value)) {
            bbe = Value; int start = 0; var i = start; int stop = FClients.Count - 1; if (stop >= i) {
                stop++; do {
                    if ((object)(FClients[i] as Elrevia.Vcl.Classes.TBasicActionLink) is TListActionLink) (FClients[i] as TListActionLink).SetImages(Value); i++;
                } while (i != stop);
            }
        }
    }
    /// <summary>
    /// While the action is inactive nothing happens and FItemIndex keeps its old value. When it is
    /// active, each link selects Value in its control first, and only then is FItemIndex stored.
    /// </summary>
    internal void InternalSetItemIndex([System.Runtime.InteropServices.In] int Value) {
        if (Active) {
            int start = 0; var i = start; int stop = FClients.Count - 1; if (stop >= i) {
                stop++; do {
                    if ((object)(FClients[i] as Elrevia.Vcl.Classes.TBasicActionLink) is TListActionLink) (FClients[i] as TListActionLink).SetItemIndex(Value); i++;
                } while (i != stop);
            }
            FItemIndex = Value;
        }
    }
    /// <summary>
    /// Starts count at -1 and lets an OnGetItemCount handler change it by ref. Without a handler,
    /// or if the handler leaves count alone, the result is -1.
    /// </summary>
    protected internal virtual int GetCount() {
        int count = -1; if ((object)FOnGetItemCount != null) FOnGetItemCount(this, ref count); return count;
    }
    /// <summary>
    /// This base version ignores Index and has no text of its own; SetString likewise ignores
    /// writes. TCustomStaticListAction overrides both to use item captions.
    /// </summary>
    protected internal virtual string GetString(int Index) => "";
    /// <summary>
    /// Runs base.Loaded first, then applies a pending activation (only when FPendingActive is true)
    /// and a pending non-null image list, both held back earlier while bit 1 was set.
    /// </summary>
    protected override void Loaded() {
        base.Loaded(); if (FPendingActive) InternalSetActive(FPendingActive); if ((object)bbf != null) InternalSetImages(bbf);
    }
    protected internal virtual void SetString(int Index, [System.Runtime.InteropServices.In] string Value) {
    }
    protected internal Elrevia.Vcl.ImgList.TCustomImageList Images {
        get => bbe;

        [param: System.Runtime.InteropServices.In]
        set => InternalSetImages(value);
    }
    protected internal bool Loading {
        get => FLoading;
    }
    /// <summary>
    /// The handler accessors are marked Synchronized, so each one locks the instance while it reads
    /// or writes the stored delegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TGetItemCountEvent get_OnGetItemCount() => FOnGetItemCount;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnGetItemCount(TGetItemCountEvent Value) => FOnGetItemCount = Value;
    /// <summary>
    /// Holds a single handler: add replaces any earlier one, and remove clears it only when the
    /// given delegate is the stored one, compared by reference.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    protected internal event TGetItemCountEvent OnGetItemCount {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            set_OnGetItemCount(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            if ((object)get_OnGetItemCount() == (object)value) set_OnGetItemCount(null);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal TItemSelectedEvent get_OnItemSelected() => bbh;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnItemSelected(TItemSelectedEvent Value) => bbh = Value;
    [System.ComponentModel.BrowsableAttribute(false)]
    protected internal event TItemSelectedEvent OnItemSelected {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            set_OnItemSelected(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            if ((object)get_OnItemSelected() == (object)value) set_OnItemSelected(null);
        }
    }
    /// <summary>
    /// FItemIndex is set to -1 before Active = true, so when InternalSetActive runs its final step
    /// it skips InternalSetItemIndex.
    /// </summary>
    public TCustomListAction(System.ComponentModel.Component AOwner) : base(AOwner) {
        FItemIndex = -1; DisableIfNoHandler = false; Enabled = true; Active = true;
    }
    /// <summary>
    /// When Target is a list control, its ItemIndex becomes FItemIndex and is copied to every other
    /// linked list control. Then OnItemSelected fires with Target, whatever its type. FExecuting
    /// makes a nested call return at once, and finally clears it even after an exception.
    /// </summary>
    public override void ExecuteTarget(object Target) {
        if (!FExecuting) {
            FExecuting = true; try {
                if (Target is Elrevia.Vcl.Controls.TCustomListControl) {
                    FItemIndex = (Target as Elrevia.Vcl.Controls.TCustomListControl).ItemIndex; int start = 0; var i = start; int stop = FClients.Count - 1; if (stop >= i) {
                        stop++; do {
                            // Skips the link whose client is Target itself, since that control
                            // already shows the selection being copied.
                            if ((object)(FClients[i] as Elrevia.Vcl.Classes.TBasicActionLink) is TListActionLink && !object.Equals((object)(FClients[i] as TListActionLink).FClient, Target)) {
                                Elrevia.Vcl.Controls.TCustomListControl listControl = (Elrevia.Vcl.Controls.TCustomListControl)Target; (FClients[i] as TListActionLink).SetItemIndex(listControl.ItemIndex);
                            } i++;
                        } while (i != stop);
                    }
                }
                if ((object)bbh != null) bbh((object)this, (Elrevia.Vcl.Controls.TControl)Target);
            } finally {
                FExecuting = false;
            }
        }
    }
    /// <summary>
    /// Accepts every target, so any control that invokes the action is handled by it.
    /// </summary>
    public override bool HandlesTarget(object Target) => true;
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Active {
        get => FActive;

        [param: System.Runtime.InteropServices.In]
        set => InternalSetActive(value);
    }
    /// <summary>
    /// Reads the virtual GetCount on each access, so the count comes from whichever subclass
    /// override applies.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public int Count {
        get => GetCount();
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public int ItemIndex {
        get => FItemIndex;

        [param: System.Runtime.InteropServices.In]
        set => InternalSetItemIndex(value);
    }
    /// <summary>
    /// Exposed under the name Strings; reads and writes go to the virtual GetString and SetString.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Strings")]
    [System.ComponentModel.BrowsableAttribute(false)]
    public string this[int Index] {
        get => GetString(Index);

        [param: System.Runtime.InteropServices.In]
        set => SetString(Index, value);
    }
    static TCustomListAction() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}
/// <summary>
/// Connects one client control (FClient) to its action. The list action calls SetActive, SetImages
/// and SetItemIndex on it, and RefreshControl refills the client from the action.
/// </summary>
public class TListActionLink : Elrevia.Vcl.Controls.TWinControlActionLink {
    protected internal virtual bool IsActiveLinked() => (object)base.Action is TCustomListAction;
    /// <summary>
    /// Deactivating clears the client when it is a list control. Activating calls RefreshControl
    /// when base.Action is a TCustomListAction and FAction, if also one, reports Active.
    /// InternalSetActive stores FActive before calling here, so a call from there passes that test.
    /// </summary>
    protected internal virtual void SetActive([System.Runtime.InteropServices.In] bool Value) {
        if (!Value) {
            if ((object)FClient is Elrevia.Vcl.Controls.TCustomListControl) ((object)FClient as Elrevia.Vcl.Controls.TCustomListControl).Clear();
        } else if (!Value || !((object)FAction is TCustomListAction) || ((object)FAction as TCustomListAction).Active) if ((object)base.Action is TCustomListAction) RefreshControl();
    }
    /// <summary>
    /// True only when the action is a TCustomListAction whose bbe is not null.
    /// </summary>
    protected internal virtual bool IsImagesLinked() {
        int linked; if (!((object)base.Action is TCustomListAction) || (object)((object)base.Action as TCustomListAction).bbe == null) linked = 0; else linked = 1; return linked != 0;
    }
    /// <summary>
    /// After base.SetAction switches actions, a list-control client is refilled at once if the new
    /// action is an active TCustomListAction; otherwise its contents are left as they were.
    /// </summary>
    protected override void SetAction(Elrevia.Vcl.Classes.TBasicAction Value) {
        base.SetAction(Value); if ((object)FClient is Elrevia.Vcl.Controls.TCustomListControl && (object)FAction is TCustomListAction && ((object)FAction as TCustomListAction).Active) RefreshControl();
    }
    /// <summary>
    /// Empty in this class, as are both AddItem overloads, so RefreshControl here only clears the
    /// control unless a subclass overrides them.
    /// </summary>
    protected internal virtual void SetImages(Elrevia.Vcl.ImgList.TCustomImageList Value) {
    }
    /// <summary>
    /// Clients that are not list controls are ignored.
    /// </summary>
    protected internal virtual void SetItemIndex([System.Runtime.InteropServices.In] int Value) {
        if ((object)FClient is Elrevia.Vcl.Controls.TCustomListControl) {
            Elrevia.Vcl.Controls.TCustomListControl listControl = (Elrevia.Vcl.Controls.TCustomListControl)(object)FClient; listControl.ItemIndex = Value;
        }
    }
    protected internal virtual void AddItem(TListControlItem AnItem) {
    }
    protected internal virtual void AddItem(string ACaption, int AImageIndex, object DataPtr) {
    }
    /// <summary>
    /// Clears a list-control client, then walks the action's indexes 0..Count-1. For a
    /// TStaticListAction each index goes through GetItem with Items[index], which runs OnGetItem,
    /// and the item is added when GetItem returns true. For a TVirtualListAction, GetItem fills
    /// caption, image index and data by ref for AddItem. Any other action type only gets the clear.
    /// </summary>
    protected internal void RefreshControl() {
        // caption, imageIndex and data start at their defaults and are not reset between
        // iterations, so a GetItem call that leaves one unset passes on the value from the
        // previous index.
        int index; TStaticListAction staticAction; int staticStop, virtualStop; string caption = default; int imageIndex = default; object data = default; if ((object)base.Action is TCustomListAction) {
            if ((object)FClient is Elrevia.Vcl.Controls.TCustomListControl) ((object)FClient as Elrevia.Vcl.Controls.TCustomListControl).Clear(); if ((object)base.Action is TStaticListAction) {
                // Count is read once before the loop; for example, 3 items give staticStop 2,
                // bumped to 3, and index runs 0, 1, 2.
                staticAction = (TStaticListAction)(object)base.Action; int staticStart = 0; staticStop = staticAction.Count - 1; index = staticStart; if (staticStop >= index) {
                    staticStop++; do {
                        if (staticAction.GetItem(index, staticAction.Items[index])) AddItem(staticAction.Items[index]); index++;
                    } while (index != staticStop);
                }
            } else if ((object)base.Action is TVirtualListAction) {
                // A Count of zero or less gives virtualStop below 0, and the loop is skipped with
                // nothing added.
                int virtualStart = 0; virtualStop = ((object)base.Action as TCustomListAction).Count - 1; index = virtualStart; if (virtualStop >= index) {
                    virtualStop++; do {
                        TVirtualListAction virtualAction = (TVirtualListAction)(object)base.Action; if (virtualAction.GetItem(index, ref caption, ref imageIndex, ref data)) AddItem(caption, imageIndex, data); index++;
                    } while (index != virtualStop);
                }
            }
        }
    }
    static TListActionLink() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    public TListActionLink(object AClient) : base(AClient) {
    }
}
/// <summary>
/// Republishes inherited members with Browsable(true) so they appear in the designer. Each
/// property, accessor and event here forwards straight to the base class and adds no logic.
/// </summary>
public class TStaticListAction : TCustomStaticListAction {
    [System.ComponentModel.DefaultValueAttribute((short)(-1))]
    [System.ComponentModel.BrowsableAttribute(true)]
    public bool Active {
        get => base.Active;

        [param: System.Runtime.InteropServices.In]
        set => base.Active = value;
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    public string Caption {
        get => base.Caption;

        [param: System.Runtime.InteropServices.In]
        set => base.Caption = value;
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)(-1))]
    public bool Enabled {
        get => base.Enabled;
        set => base.Enabled = value;
    }
    [System.ComponentModel.DefaultValueAttribute(0)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public Elrevia.Vcl.Classes.THelpContext HelpContext {
        get => base.HelpContext;
        set => base.HelpContext = value;
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    public string Hint {
        get => base.Hint;

        [param: System.Runtime.InteropServices.In]
        set => base.Hint = value;
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    public Elrevia.Vcl.ImgList.TCustomImageList Images {
        get => base.Images;

        [param: System.Runtime.InteropServices.In]
        set => base.Images = value;
    }
    [System.ComponentModel.DefaultValueAttribute(-1)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public int ItemIndex {
        get => base.ItemIndex;

        [param: System.Runtime.InteropServices.In]
        set => base.ItemIndex = value;
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    public TStaticListItems Items {
        get => base.Items;

        [param: System.Runtime.InteropServices.In]
        set => base.Items = value;
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public Elrevia.Vcl.Classes.TShortCut ShortCut {
        get => base.ShortCut;
        set => base.ShortCut = value;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() => base.SecondaryShortCuts;
    [System.Runtime.CompilerServices.SpecialName]
    public void set_SecondaryShortCuts([System.Runtime.InteropServices.In] Elrevia.Vcl.ActnList.TShortCutList Value) => base.SecondaryShortCuts = Value;
    public bool stored_SecondaryShortCuts() => base.stored_SecondaryShortCuts();
    [System.ComponentModel.DefaultValueAttribute((short)(-1))]
    [System.ComponentModel.BrowsableAttribute(true)]
    public bool Visible {
        get => base.Visible;
        set => base.Visible = value;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TGetItemEvent get_OnGetItem() => base.get_OnGetItem();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnGetItem(TGetItemEvent Value) => base.set_OnGetItem(Value);
    /// <summary>
    /// add and remove forward to the base event, which stores only one handler: adding replaces the
    /// previous one.
    /// </summary>
    public event TGetItemEvent OnGetItem {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            base.OnGetItem += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            base.OnGetItem -= value;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TItemSelectedEvent get_OnItemSelected() => base.get_OnItemSelected();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnItemSelected(TItemSelectedEvent Value) => base.set_OnItemSelected(Value);
    public event TItemSelectedEvent OnItemSelected {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            base.OnItemSelected += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            base.OnItemSelected -= value;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.ActnList.THintEvent get_OnHint() => base.get_OnHint();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnHint(Elrevia.Vcl.ActnList.THintEvent Value) => base.set_OnHint(Value);
    public event Elrevia.Vcl.ActnList.THintEvent OnHint {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            base.OnHint += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            base.OnHint -= value;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() => base.get_OnUpdate();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnUpdate(Value);
    static TStaticListAction() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    public TStaticListAction(System.ComponentModel.Component AOwner) : base(AOwner) {
    }
}
public partial class TCustomStaticListAction : TCustomListAction {
    /// <summary>
    /// Single handler that GetItem calls after it copies an item, with the index and the item
    /// passed by ref.
    /// </summary>
    internal TGetItemEvent FOnGetItem;
    /// <summary>
    /// Copies Value's items into the existing collection via Assign rather than replacing bbj, so
    /// the collection built in the constructor stays the one Destroy frees.
    /// </summary>
    internal void SetItems([System.Runtime.InteropServices.In] TStaticListItems Value) => ((Elrevia.Vcl.Classes.TCollection)bbj).Assign((System.MarshalByRefObject)Value);
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TListControlItemClass))]
    protected internal virtual TListControlItem.me GetItemClass() => TListControlItem.me.crb;
    /// <summary>
    /// The count is the collection size, so an OnGetItemCount handler has no effect on it here.
    /// </summary>
    protected internal override int GetCount() => ((Elrevia.Vcl.Classes.TCollection)bbj).Count;
    /// <summary>
    /// Returns false and leaves AnItem untouched when Index is outside 0..Count-1; otherwise copies
    /// bbj[Index] into AnItem via Assign and then calls OnGetItem. Example: with 3 items, Index 3
    /// gives false and Index 0 gives true.
    /// </summary>
    protected internal bool GetItem([System.Runtime.InteropServices.In] int Index, TListControlItem AnItem) {
        int inRange; if (Index < 0 || Index >= ((Elrevia.Vcl.Classes.TCollection)bbj).Count) inRange = 0; else inRange = 1; bool result = inRange != 0; if (result) {
            AnItem.Assign((System.MarshalByRefObject)bbj[Index]); if ((object)FOnGetItem != null) FOnGetItem(this, Index, ref AnItem);
        } return result;
    }
    /// <summary>
    /// Strings map onto item captions, so a write through the Strings indexer runs SetCaption and
    /// Changed on that item.
    /// </summary>
    protected internal override string GetString(int Index) => Items[Index].Caption;
    protected internal override void SetString(int Index, [System.Runtime.InteropServices.In] string Value) => Items[Index].Caption = Value;
    protected internal Elrevia.Vcl.Classes.TList Clients {
        get => base.Clients;

        set => base.Clients = value;
    }
    /// <summary>
    /// Creates the item collection that Items, Count, GetString and GetItem read from and that
    /// Destroy frees.
    /// </summary>
    public TCustomStaticListAction(System.ComponentModel.Component AOwner) : base(AOwner) {
        bbj = new TStaticListItems(this, GetItemClass()); bbj.a = this;
    }
    /// <summary>
    /// Disposed_ turns a second call into a no-op. The collection is freed through FreeAndNil on a
    /// local, and the local is written back to bbj before base.Destroy runs.
    /// </summary>
    public override void Destroy() {
        if (!Disposed_) {
            object items = (object)bbj as object; Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref items); bbj = items as TStaticListItems; base.Destroy(); Disposed_ = true;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TGetItemEvent get_OnGetItem() => FOnGetItem;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnGetItem(TGetItemEvent Value) => FOnGetItem = Value;
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TGetItemEvent OnGetItem {
        // Like the other single-handler events, add replaces the stored handler and remove clears
        // it only when it is the same delegate.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            set_OnGetItem(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            if ((object)get_OnGetItem() == (object)value) set_OnGetItem(null);
        }
    }
    /// <summary>
    /// Hides the inherited Count only to mark it Browsable(false); it returns the same GetCount
    /// result.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public int Count {
        get => base.Count;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TStaticListItems Items {
        get => bbj;

        [param: System.Runtime.InteropServices.In]
        set => SetItems(value);
    }
    static TCustomStaticListAction() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}
/// <summary>
/// Adds nothing to TWinControlActionLink beyond its constructor and the Unit initialization step.
/// </summary>
internal class TWinControlActionLinkType : Elrevia.Vcl.Controls.TWinControlActionLink {
    static TWinControlActionLinkType() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    public TWinControlActionLinkType(object AClient) : base(AClient) {
    }
}
}
