/*
 * Connects action-bar items, the action manager, linked action-list entries, bar style lookup and
 * client action links, so that settings pass between actions, collection items and on-screen
 * controls. TActionBarItem stores its own AutoSize and GlyphLayout values and pushes each change
 * to its attached bar and to the controls of its child items. TActionManager re-exposes inherited
 * properties, storage checks and handler accessors without adding logic. TActionListItem refuses
 * to link the manager to itself and builds a caption when none is set. TActionClientLink copies an
 * action's change to a client or its control only while that property still matches the action, so
 * a value overridden on the client stays as it is.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionBarItem : TActionClient
    {
        /// <summary>
        /// Backs AutoSize. The constructor sets it to true, and SetAutoSize is the only other place
        /// that changes it, so every change reaches the attached bar.
        /// </summary>
        internal bool FAutoSize;
        /// <summary>
        /// Backs GlyphLayout. It keeps the enum's default value until SetGlyphLayout stores a
        /// different one.
        /// </summary>
        internal TButtonLayout FGlyphLayout;

        static TActionBarItem()
        {
            // Runs the ActnMan static initialisation before this type is first used. Each type in
            // this file does the same in its own static constructor.
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
        }

        public TActionBarItem(TCollection Collection) : base(Collection)
        {
            // AutoSize starts on. The base constructor has already run with the owning collection
            // by this point.
            this.FAutoSize = true;
        }

        [DefaultValue((short)(-1)), System.ComponentModel.Browsable(true)]
        public bool AutoSize
        {
            get
            {
                bool result = this.FAutoSize;
                return result;
            }
            [param: In]
            set
            {
                // Goes through SetAutoSize so the bar is told about the change. Writing FAutoSize
                // directly would skip AutoSizingChanged.
                this.SetAutoSize(value);
            }
        }

        [DefaultValue((short)0), System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TButtonLayout GlyphLayout
        {
            get
            {
                Elrevia.Vcl.TButtonLayout result = this.FGlyphLayout;
                return result;
                
            }
            [param: In]
            set
            {
                // Goes through SetGlyphLayout so the new layout also reaches every child control.
                this.SetGlyphLayout(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TCustomActionBar ActionBar
        {
            get
            {
                // Re-exposes the inherited ActionBar as a public, browsable property. Reads and
                // writes both go straight to the base.
                TCustomActionBar result = base.ActionBar;
                return result;
            }
            [param: In]
            set
            {
                base.ActionBar = value;
            }
        }

        internal TActionBars GetActionBars()
        {
            // The "as" cast yields null when the owning collection is not a TActionBars, so
            // callers must handle a null result.
            TActionBars result = this.Collection as TActionBars;
            return result;
        }

        internal void SetAutoSize(bool Value)
        {
            // Setting the current value does nothing, so the bar is not asked to resize again for
            // no change.
            if (this.FAutoSize != Value)
            {
                this.FAutoSize = Value;
                // Uses the FActionBar field rather than the ActionBar property. An item with no
                // bar attached only records the value.
                if (this.FActionBar != null)
                {
                    this.FActionBar.AutoSizingChanged();
                }
            }
        }

        internal void SetGlyphLayout(TButtonLayout Value)
        {
            // Unlike SetAutoSize, this also rewrites the GlyphLayout of each child item's control,
            // so the stored value and the shown layout stay the same.
            if (this.FGlyphLayout != Value)
            {
                this.FGlyphLayout = Value;
                if (this.ActionBar != null)
                {
                    // Alignment is switched off while each control changes, so the bar does not
                    // realign once per control. The finally block turns it back on and resizes the
                    // bar even if an assignment throws.
                    this.ActionBar.DisableAlign();
                    try
                    {
                        for (int I = 0; I < this.Items.Count; I++)
                        {
                            // Child items without a control have nothing to update and are
                            // skipped.
                            if (this.Items[I].Control != null)
                            {
                                this.Items[I].Control.GlyphLayout = Value;
                            }
                        }
                    }
                    finally
                    {
                        this.ActionBar.EnableAlign();
                        this.ActionBar.Resize();
                    }
                }
                else
                {
                    // With no bar there is nothing to realign, so the controls are updated
                    // directly.
                    for (int I = 0; I < this.Items.Count; I++)
                    {
                        if (this.Items[I].Control != null)
                        {
                            this.Items[I].Control.GlyphLayout = Value;
                        }
                    }
                }
            }
        }

        public override void Refresh()
        {
            // The bar is asked to realign only when it is attached and not loading. While
            // csLoading is set the call is a no-op, and the base Refresh is never called.
            if ((this.ActionBar != null) && ((TComponentHelper.get_ComponentState(this.ActionBar) & TComponentState.csLoading) == 0))
            {
                this.ActionBar.RequestAlign();
            }
        }

        protected internal TActionBars ActionBars
        {
            get
            {
                TActionBars result = this.GetActionBars();
                return result;
                
            }
        }

        protected internal override string GetDisplayName()
        {
            string result;
            if (this.ActionBar != null)
            {
                // For example, a bar whose Name is ToolBar1 gives "ActionBar ->ToolBar1". With no
                // bar, the base display name is used.
                result = "ActionBar ->" + this.ActionBar.Name;
            }
            else
            {
                result = base.GetDisplayName();
            }
            return result;
        }

        protected internal override void ColorChanged()
        {
            if (this.FActionBar != null)
            {
                // clDefault makes the bar take its parent's colour instead of copying a value. An
                // item with no bar ignores colour changes.
                if (this.Color == Graphics.clDefault)
                {
                    this.FActionBar.ParentColor = true;
                }
                else
                {
                    this.FActionBar.Color = this.Color;
                }
            }
        }

        protected internal override void SetVisible(bool Value)
        {
            // The base runs first so that Visible already holds the new state. The bar then
            // receives that resulting Visible, not the raw argument.
            base.SetVisible(Value);
            if (this.FActionBar != null)
            {
                this.FActionBar.Visible = this.Visible;
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionManager : TCustomActionManager
    {
        /// <summary>
        /// Every member of TActionManager passes straight through to the inherited member of the
        /// same name. It exists so those members are public and carry these attributes.
        /// </summary>
        [TFileName, System.ComponentModel.Browsable(true)]
        public string FileName
        {
            [return: TFileName]
            get
            {
                string result = base.FileName;
                return result;
                
            }
            [param: TFileName]
            set
            {
                base.FileName = value;
            }
        }
        public TActionBars ActionBars
        {
            get
            {
                TActionBars result = base.ActionBars;
                return result;
                
            }
            [param: In]
            set
            {
                base.ActionBars = value;
            }
        }

        public TActionListCollection LinkedActionLists
        {
            get
            {
                TActionListCollection result = base.LinkedActionLists;
                return result;
            }
            [param: In]
            set
            {
                base.LinkedActionLists = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TCustomImageList Images
        {
            get
            {
                TCustomImageList result = base.Images;
                return result;
            }
            set
            {
                base.Images = value;
            }
        }

        public TStringList PrioritySchedule
        {
            get
            {
                TStringList result = base.PrioritySchedule;
                return result;
            }
            [param: In]
            set
            {
                base.PrioritySchedule = value;
            }
        }

        [DefaultValue((short) 0), System.ComponentModel.Browsable(true)]
        public TActionListState State
        {
            get
            {
                TActionListState result = base.State;
                return result;
            }
            [param: In]
            set
            {
                base.State = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TActionBarStyle Style
        {
            get
            {
                TActionBarStyle result = base.Style;
                return result;
            }
            [param: In]
            set
            {
                base.Style = value;
            }
        }

        static TActionManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
        }

        public TActionManager(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        public bool stored_ActionBars()
        {
            // Returns the inherited answer unchanged. The two methods below follow the same
            // pattern.
            bool result = base.stored_ActionBars();
            return result;
        }

        public bool stored_LinkedActionLists()
        {
            bool result = base.stored_LinkedActionLists();
            return result;
        }

        public bool stored_PrioritySchedule()
        {
            bool result = base.stored_PrioritySchedule();
            return result;
        }

        public TNotifyEvent OnChange
        {
            // Synchronized makes each accessor lock on this manager instance, so one read or write
            // does not overlap another. It does not protect a sequence of calls.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent result = base.OnChange;
                return result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnChange = value;
            }
        }

        public TActionEvent OnExecute
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TActionEvent result = base.OnExecute;
                return result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnExecute = value;
            }
        }

        /// <summary>
        /// The get_/set_ pair and the event below reach the same inherited handler in two ways:
        /// direct get or set, and += or -= through the event accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetBarItemClassEvent get_OnGetBarItemClass()
        {
            TGetBarItemClassEvent result = base.get_OnGetBarItemClass();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetBarItemClass(TGetBarItemClassEvent Value)
        {
            base.set_OnGetBarItemClass(Value);
        }

        public event TGetBarItemClassEvent OnGetBarItemClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetBarItemClass += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetBarItemClass -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetBarsClassEvent get_OnGetBarsClass()
        {
            TGetBarsClassEvent result = base.get_OnGetBarsClass();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetBarsClass(TGetBarsClassEvent Value)
        {
            base.set_OnGetBarsClass(Value);
        }

        public event TGetBarsClassEvent OnGetBarsClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetBarsClass += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetBarsClass -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetClientsClassEvent get_OnGetClientsClass()
        {
            TGetClientsClassEvent result = base.get_OnGetClientsClass();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetClientsClass(TGetClientsClassEvent Value)
        {
            base.set_OnGetClientsClass(Value);
        }

        public event TGetClientsClassEvent OnGetClientsClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetClientsClass += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetClientsClass -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetClientItemClassEvent get_OnGetClientItemClass()
        {
            TGetClientItemClassEvent result = base.get_OnGetClientItemClass();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetClientItemClass(TGetClientItemClassEvent Value)
        {
            base.set_OnGetClientItemClass(Value);
        }

        public event TGetClientItemClassEvent OnGetClientItemClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetClientItemClass += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetClientItemClass -= value;
            }
        }

        public TActionEvent OnUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TActionEvent result = base.OnUpdate;
                return result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnUpdate = value;
            }
        }

        public TNotifyEvent OnStateChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent result = base.OnStateChange;
                return result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnStateChange = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStyleChanged get_OnStyleChanged()
        {
            TStyleChanged result = base.get_OnStyleChanged();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStyleChanged(TStyleChanged Value)
        {
            base.set_OnStyleChanged(Value);
        }

        public event TStyleChanged OnStyleChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStyleChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStyleChanged -= value;
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionListItem : TCollectionItem
    {
        /// <summary>
        /// The action list linked through this entry. It is only set through SetActionList, which
        /// checks for a circular link.
        /// </summary>
        internal TCustomActionList FActionList;
        /// <summary>
        /// The caption exactly as assigned. GetCaption treats null and empty as unset and derives a
        /// name instead.
        /// </summary>
        internal string FCaption;

        static TActionListItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
        }

        public TActionListItem(TCollection Collection)
            : base(Collection)
        {
        }

        [System.ComponentModel.Browsable(true)]
        public TCustomActionList ActionList
        {
            get
            {
                TCustomActionList result = this.FActionList;
                return result;
            }
            [param: In]
            set
            {
                this.SetActionList(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string Caption
        {
            get
            {
                string result = this.GetCaption();
                return result;
                
            }
            set
            {
                // Stores the value with no check or notification. Reading Caption back can give a
                // derived name when an empty string was stored here.
                this.FCaption = value;
            }
        }

        internal void SetActionList(TCustomActionList Value)
        {
            // Linking the owning collection's ActionManager to itself is rejected before any state
            // changes, so the entry keeps its previous list.
            if (object.Equals(Value, Owner().ActionManager))
            {
                throw new Exception(Consts.SCircularReferencesNotAllowed);
            }
            if (!object.Equals(this.FActionList, Value))
            {
                this.FActionList = Value;
                // The new list is asked to notify the manager when it is freed. Clearing the link
                // to null registers nothing.
                if (this.FActionList != null)
                {
                    this.FActionList.FreeNotification(Owner().ActionManager);
                }
            }
        }

        internal string GetCaption()
        {
            string result = this.FCaption;
            // The length check counts null and "" alike as unset. For example, with FCaption empty
            // and a list named ActionList1, the result is "ActionList1"; with no list, it is
            // Consts.SNoName.
            if ((result == null? 0 : result.Length) == 0)
            {
                if (this.FActionList != null)
                {
                    result = this.FActionList.Name;
                }
                else
                {
                    result = Consts.SNoName;
                }
            }
            return result;
        }

        protected internal TActionListCollection Owner()
        {
            // Gives null when this entry belongs to a collection that is not a
            // TActionListCollection.
            TActionListCollection result = this.Collection as TActionListCollection;
            return result;
        }

        public override void Assign(System.MarshalByRefObject Source)
        {
            if (Source is Elrevia.Vcl.TActionListItem)
            {
                if (this.Collection != null)
                {
                    // BeginUpdate and EndUpdate wrap both assignments, so the collection sees one
                    // change. The finally block closes the update even when the circular-reference
                    // check throws.
                    this.Collection.BeginUpdate();
                }
                try
                {
                    // Assigns through the property, so the circular check and the free
                    // notification apply to the copied list too.
                    this.ActionList = (Source as TActionListItem).ActionList;
                    // Reads the source's derived Caption. If the source has no caption of its own,
                    // the target stores the source list's name or SNoName as an explicit caption.
                    this.Caption = (Source as TActionListItem).Caption;
                }
                finally
                {
                    if (this.Collection != null)
                    {
                        this.Collection.EndUpdate();
                    }
                }
            }
            else
            {
                base.Assign(Source);
            }
        }

        protected override string GetDisplayName()
        {
            string result;
            if (this.FActionList != null)
            {
                // The caption is shown only while a list is linked. An entry with a caption but no
                // list shows the base display name.
                result = this.Caption;
            }
            else
            {
                result = base.GetDisplayName();
            }
            return result;
        }
    }

    [TUnitName("Elrevia.Vcl.ActnMan")]
    public abstract partial class TActionBarStyle
    {
        static TActionBarStyle()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
        }

        /// <summary>
        /// Each concrete style supplies its own name.
        /// </summary>
        public abstract string GetStyleName();

        public void Free()
        {
            // Releases the instance through TObjectHelper.Free.
            TObjectHelper.Free(this);
        }
    }

    /// <summary>
    /// Styles are read from the Objects of the global ActnMan.ActionBarStyles list, whatever
    /// instance is indexed. An instance gives the same entries as that global list.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public class TActionBarStyleList : TStringList
    {
        static TActionBarStyleList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
        }

        [System.Runtime.CompilerServices.IndexerName("Style"), System.ComponentModel.Browsable(false)]
        public TActionBarStyle this[int Index]
        {
            get
            {
                TActionBarStyle result;
                result = this.GetStyle(Index);
                return result;
            }
        }

        internal TActionBarStyle GetStyle(int Index)
        {
            // A missing global list raises an exception with Consts.SActionBarStyleMissing instead
            // of failing on a null reference.
            if (((Object) ActnMan.ActionBarStyles) == null)
            {
                throw new Exception(Consts.SActionBarStyleMissing);
            }
            TActionBarStyle result = (TActionBarStyle) ((TStrings) ActnMan.ActionBarStyles).get_Objects(Index);
            return result;
        }
    }

    [TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionClientLink : TActionLink
    {
        /// <summary>
        /// The client item this link updates. AssignClient sets it with a hard cast, so a client of
        /// any other type throws there.
        /// </summary>
        protected internal TActionClientItem FClient;

        static TActionClientLink()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
        }

        public TActionClientLink(object AClient) : base(AClient)
        {
        }

        protected override void AssignClient(object AClient)
        {
            this.FClient = (TActionClientItem)AClient;
        }

        protected override bool IsCaptionLinked()
        {
            // A caption counts as linked when the base check passes and the texts match exactly,
            // using an ordinal comparison.
            bool result = base.IsCaptionLinked() && String.CompareOrdinal(this.FClient.Caption, ((TCustomAction) this.Action).Caption) == 0;
            // If the exact match fails and the owning clients collection has AutoHotKeys set, the
            // hotkey marker is stripped first. For example, a client caption "&Open" then matches
            // an action caption "Open".
            if (!result && (this.FClient.Collection as TActionClients).AutoHotKeys)
            {
                result = String.CompareOrdinal (Menus.StripHotkey(this.FClient.Caption), ((TCustomAction) this.Action).Caption) == 0;
            }
            return result;
        }

        protected override bool IsEnabledLinked()
        {
            // Enabled is held by the control, so a client without a control is never treated as
            // linked for Enabled.
            bool result = base.IsEnabledLinked() && this.FClient.FControl != null && this.FClient.FControl.Enabled == ((TCustomAction) this.Action).Enabled;
            return result;
        }

        protected override bool IsHelpContextLinked()
        {
            bool result = base.IsHelpContextLinked() && this.FClient.HelpContext == ((TCustomAction) this.Action).HelpContext;
            return result;
        }

        protected override bool IsHintLinked()
        {
            // Compares the control's Hint with the action's Hint using an ordinal comparison. A
            // client without a control is not linked.
            bool result = base.IsHintLinked() && this.FClient.FControl != null && String.CompareOrdinal(this.FClient.FControl.Hint, ((TCustomAction) this.Action).Hint) == 0;
            return result;
        }

        protected override bool IsImageIndexLinked()
        {
            // Compares the client's own ImageIndex, yet still requires a control to exist.
            bool result = base.IsImageIndexLinked() && this.FClient.FControl != null && this.FClient.ImageIndex == ((TCustomAction) this.Action).ImageIndex;
            return result;
        }

        protected override bool IsOnExecuteLinked()
        {
            // Linked when the base check passes, a control exists, and either both handlers are
            // null or the control's OnClick equals the action's OnExecute according to
            // Classes.DelegatesEqual.
            bool result = base.IsOnExecuteLinked() && this.FClient.FControl != null && ((this.FClient.FControl.get_OnClick() == null && this.Action.OnExecute == null) || (this.FClient.FControl.get_OnClick() != null && Classes.DelegatesEqual(this.FClient.FControl.get_OnClick(), this.Action.OnExecute)));
            return result;
        }

        protected override bool IsShortCutLinked()
        {
            // ShortCut and Visible are compared on the client item itself, so these two need no
            // control.
            bool result = base.IsShortCutLinked() && this.FClient.ShortCut == ((TCustomAction) this.Action).ShortCut;
            return result;
        }

        protected override bool IsVisibleLinked()
        {
            bool result = base.IsVisibleLinked() && this.FClient.Visible == ((TCustomAction) this.Action).Visible;
            return result;
        }

        protected internal virtual bool DoShowHint(ref string HintStr)
        {
            bool result = true;
            // Always returns true. The hint is changed only when the action is a TCustomAction and
            // DoHint accepts it. The application must also show shortcuts in hints, the shortcut
            // must be nonzero, and the hint must not be empty.
            if (((object) this.Action) is TCustomAction && (((object) this.Action) as TCustomAction).DoHint(ref HintStr) && Forms.Application.HintShortCuts && (((object) this.Action) as TCustomAction).ShortCut != (TShortCut) 0 && String.CompareOrdinal(HintStr, "") != 0)
            {
                // For example, the hint "Save" with a Ctrl+S shortcut becomes "Save (Ctrl+S)".
                HintStr = SysUtils.Format("%s (%s)", new object[] { HintStr, Menus.ShortCutToText((((object) this.Action) as TCustomAction).ShortCut) });
            }
            return result;
        }

        protected override void SetCaption([param: In] string Value)
        {
            // Each setter here applies the action's value only while the matching Is…Linked check
            // passes. A client whose value was changed by hand stops following the action.
            if (this.IsCaptionLinked())
            {
                this.FClient.Caption = Value;
            }
        }

        protected override void SetChecked(bool Value)
        {
            // The base handles the checked state itself. This code only repaints the control so
            // the new state is shown.
            base.SetChecked(Value);
            if (this.IsCheckedLinked() && this.FClient.Control != null)
            {
                this.FClient.Control.Invalidate();
            }
        }

        protected override void SetEnabled(bool Value)
        {
            if (this.IsEnabledLinked())
            {
                // Enabled is written to the control, not to the client item, which matches the
                // check in IsEnabledLinked.
                this.FClient.FControl.Enabled = Value;
            }
        }

        protected override void SetHelpContext(THelpContext Value)
        {
            if (this.IsHelpContextLinked())
            {
                this.FClient.HelpContext = Value;
            }
        }

        protected override void SetHint([param: In] string Value)
        {
            if (this.IsHintLinked())
            {
                // The hint is written to the control, which IsHintLinked guarantees is present.
                this.FClient.FControl.Hint = Value;
            }
        }

        protected override void SetImageIndex(int Value)
        {
            if (this.IsImageIndexLinked())
            {
                this.FClient.ImageIndex = Value;
            }
        }

        protected override void SetOnExecute(TNotifyEvent Value)
        {
            if (this.IsOnExecuteLinked())
            {
                // The action's handler becomes the control's OnClick. The linked check confirms
                // the control exists.
                this.FClient.FControl.set_OnClick(Value);
            }
        }

        protected override void SetShortCut(TShortCut Value)
        {
            if (this.IsShortCutLinked())
            {
                // ShortCut is stored on the client item. No control is needed.
                this.FClient.ShortCut = Value;
            }
        }

        protected override void SetVisible(bool Value)
        {
            if (this.IsVisibleLinked())
            {
                // Visible is written to the client item only. The client's own code carries it on
                // to any control or bar.
                this.FClient.Visible = Value;
            }
        }
    }

}
