/*
 * Routes the events of the global Application object to a list of TCustomApplicationEvents
 * components. The constructor installs this object's Do* methods as the Application handlers, and
 * Dispose removes them. Each Do* method wraps its loop in BeginDispatch and EndDispatch, walks the
 * list from the last entry to the first, and stops early once a handler calls CancelDispatch. List
 * order therefore sets priority: AddAppEvent appends, and Activate moves a component to the end so
 * it is called first. While a dispatch runs the list is not reordered; a pending Activate is
 * recorded by CheckDispatching and carried out by EndDispatch.
 */
namespace Elrevia.Vcl.AppEvnts {
    internal partial class TMultiCaster : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper {
        /// <summary>
        /// Increments the dispatch depth in cal. A counter rather than a flag lets dispatches nest,
        /// so a depth of 2 means one Do* call is running inside another. Each Do* method pairs this
        /// call with EndDispatch in a finally block, so the depth falls back even when a handler
        /// throws.
        /// </summary>
        internal void BeginDispatch() {
            cal++;
        }

        /// <summary>
        /// Closes one dispatch level. When the outermost level ends, it applies any reordering that
        /// Activate had to postpone while the list was being walked.
        /// </summary>
        internal void EndDispatch() {
            // Guards against an unmatched call: at depth 0 nothing changes, so the counter never
            // goes negative.
            if (cal > 0) {
                cal--;
                // Clears the cancel flag at every level, not only the outermost. A CancelDispatch
                // issued inside a nested dispatch is therefore gone once that nested dispatch
                // ends, and the outer loop keeps calling its remaining handlers.
                cak = false;
                // Performs the deferred Activate only after the outermost dispatch, and only when
                // the pending component is not already last. Example: list [A,B,C] with A pending;
                // IndexOf gives 0, which is less than 2, so A is removed and appended, giving
                // [B,C,A]. A is then called first on the next event.
                if (cal == 0 && caj != null && cai.IndexOf(caj) < cai.Count - 1) {
                    cai.Remove(caj);
                    cai.Add(caj);
                    caj = null;
                }
                // Clears the pending request even when no move was needed, for example when the
                // component was already last, so a stale request cannot act on a later dispatch.
                if (cal == 0) {
                    caj = null;
                }
            }
        }

        /// <summary>
        /// Calls every registered component for an action execution, newest or most recently
        /// activated first. The same handled variable is passed by reference to each one, so later
        /// components see what earlier ones set. The loop does not stop on handled, only on
        /// CancelDispatch.
        /// </summary>
        internal void DoActionExecute(Elrevia.Vcl.Classes.TBasicAction action, ref bool handled) {
            BeginDispatch();
            try {
                // Walks from the end of the list toward index 0, so with [A,B,C] the call order is
                // C, B, A. Count is read once when the loop starts.
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoActionExecute(action, ref handled);
                    // Set by CancelDispatch, normally from inside the handler just called; the
                    // components at lower indexes are then skipped.
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Same fan-out as DoActionExecute, but for the Application's action update event; handled
        /// is shared by reference across all handlers.
        /// </summary>
        internal void DoActionUpdate(Elrevia.Vcl.Classes.TBasicAction action, ref bool handled) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoActionUpdate(action, ref handled);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Tells each component in priority order that the application was activated, until one
        /// cancels.
        /// </summary>
        internal void DoActivate(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoActivate(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Counterpart of DoActivate for deactivation, using the same order and the same cancel
        /// check.
        /// </summary>
        internal void DoDeactivate(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoDeactivate(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Offers an exception to the components that have an exception handler assigned. If none
        /// has one, the exception falls back to the Application's own display.
        /// </summary>
        internal void DoException(object sender, System.Exception e) {
            BeginDispatch();
            int i;
            bool handled = false;
            try {
                for (i = this.Count - 1; i >= 0; i--) {
                    // Only components with OnException assigned count. A component without one is
                    // skipped and does not mark the exception as handled.
                    if (this[i].get_OnException() != null) {
                        // Set before the handler runs, so the exception counts as handled even if
                        // that handler throws.
                        handled = true;
                        this[i].DoException(sender, e);
                        if (cak) {
                            break;
                        }
                    }
                }
            } finally {
                // Runs in the finally block, while the dispatch depth is still raised. An EAbort
                // that no component handled is dropped silently instead of being shown.
                if (!handled && !(e is Elrevia.Vcl.SysUtils.EAbort)) {
                    Elrevia.Vcl.Forms.Unit.Application.ShowException(e);
                }
                EndDispatch();
            }
        }

        /// <summary>
        /// Shares the done flag by reference across all components during idle processing; each
        /// handler sees the value left by the one before it.
        /// </summary>
        internal void DoIdle(object sender, ref bool done) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoIdle(sender, ref done);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Returns true if any called component reports that it handled the help request; callHelp
        /// is shared by reference.
        /// </summary>
        internal bool DoHelp(ushort command, int data, ref bool callHelp) {
            BeginDispatch();
            int i;
            bool result;
            try {
                result = false;
                for (i = this.Count - 1; i >= 0; i--) {
                    // Once result is true, !result is false and && short-circuits, so the
                    // remaining components' DoHelp is not called, although the loop still runs to
                    // the end. Example: with three components, if index 2 returns false and index
                    // 1 returns true, index 0 is never asked and the result is true.
                    result = (!result && this[i].DoHelp(command, data, ref callHelp) == false) ? false : true;
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
            // Returned after EndDispatch has run, so any deferred Activate has already been
            // applied by the time the caller sees the answer.
            return result;
        }

        /// <summary>
        /// Tells each component, in priority order, that the Application's hint changed.
        /// </summary>
        internal void DoHint(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoHint(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Passes the message record and handled flag by reference, so a component can change the
        /// message that lower-priority components then receive.
        /// </summary>
        internal void DoMessage(ref Elrevia.Vcl.Windows.tagMSG msg, ref bool handled) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoMessage(ref msg, ref handled);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Notifies components of minimization, stopping early on CancelDispatch.
        /// </summary>
        internal void DoMinimize(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoMinimize(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Notifies components of a restore, using the same order and cancel rule as DoMinimize.
        /// </summary>
        internal void DoRestore(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoRestore(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// All three hint arguments are shared by reference. The text, the visibility flag and the
        /// hint details left by the last component called are what the Application receives.
        /// </summary>
        internal void DoShowHint(ref string hintStr, ref bool canShow, ref Elrevia.Vcl.Controls.THintInfo hintInfo) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoShowHint(ref hintStr, ref canShow, ref hintInfo);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Offers a key message to each component as a possible shortcut. handled is shared, but
        /// only CancelDispatch ends the loop early.
        /// </summary>
        internal void DoShortCut(ref Elrevia.Vcl.Messages.TWMKey msg, ref bool handled) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoShortCut(ref msg, ref handled);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Notifies components of application shutdown in priority order.
        /// </summary>
        internal void DoShutDown(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoShutDown(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Passes flag and section unchanged to every component, while result is shared by
        /// reference so each handler can read and overwrite it.
        /// </summary>
        internal void DoSettingChange(object sender, int flag, [System.Runtime.InteropServices.InAttribute()] string section, ref int result) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoSettingChange(sender, flag, section, ref result);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Notifies components that a modal operation is starting.
        /// </summary>
        internal void DoModalBegin(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoModalBegin(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Notifies components that a modal operation has ended; it is dispatched the same way as
        /// DoModalBegin.
        /// </summary>
        internal void DoModalEnd(object sender) {
            BeginDispatch();
            try {
                for (int i = this.Count - 1; i >= 0; i--) {
                    this[i].DoModalEnd(sender);
                    if (cak) {
                        break;
                    }
                }
            } finally {
                EndDispatch();
            }
        }

        /// <summary>
        /// Backs the Count property used by every dispatch loop.
        /// </summary>
        internal int GetCount() {
            return cai.Count;
        }

        /// <summary>
        /// Uses as, so an entry that is not a TCustomApplicationEvents yields null. AddAppEvent and
        /// Activate only ever insert that type.
        /// </summary>
        internal TCustomApplicationEvents GetAppEvents(int index) {
            return cai[index] as TCustomApplicationEvents;
        }

        /// <summary>
        /// Registers with the owner through the component helper, creates an empty list, then takes
        /// over all 17 Application events listed below. Any handlers assigned to those events
        /// before are replaced.
        /// </summary>
        public TMultiCaster(System.ComponentModel.Component AOwner) {
            Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);
            // The list starts empty; components join it through AddAppEvent.
            cai = new Elrevia.Vcl.Contnrs.TComponentList(false);
            // From here on the Application calls these methods, and each one forwards to the
            // registered components.
            Elrevia.Vcl.Forms.Unit.Application.OnActionExecute = DoActionExecute;
            Elrevia.Vcl.Forms.Unit.Application.OnActionUpdate = DoActionUpdate;
            Elrevia.Vcl.Forms.Unit.Application.OnActivate = DoActivate;
            Elrevia.Vcl.Forms.Unit.Application.OnDeactivate = DoDeactivate;
            Elrevia.Vcl.Forms.Unit.Application.OnException = DoException;
            Elrevia.Vcl.Forms.Unit.Application.OnHelp = DoHelp;
            Elrevia.Vcl.Forms.Unit.Application.OnHint = DoHint;
            Elrevia.Vcl.Forms.Unit.Application.OnIdle = DoIdle;
            Elrevia.Vcl.Forms.Unit.Application.OnMessage = DoMessage;
            Elrevia.Vcl.Forms.Unit.Application.OnMinimize = DoMinimize;
            Elrevia.Vcl.Forms.Unit.Application.OnRestore = DoRestore;
            Elrevia.Vcl.Forms.Unit.Application.OnShowHint = DoShowHint;
            Elrevia.Vcl.Forms.Unit.Application.OnShortCut = DoShortCut;
            Elrevia.Vcl.Forms.Unit.Application.OnShutDown = DoShutDown;
            Elrevia.Vcl.Forms.Unit.Application.OnSettingChange = DoSettingChange;
            Elrevia.Vcl.Forms.Unit.Application.OnModalBegin = DoModalBegin;
            Elrevia.Vcl.Forms.Unit.Application.OnModalEnd = DoModalEnd;
        }

        /// <summary>
        /// Undoes the constructor, and only on the first call, because Disposed_ is set after the
        /// work is done.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                // Clears the unit-level AppEvents reference first, so nothing reached through it
                // gets this object after teardown begins.
                Unit.AppEvents = null;
                // Sets the same 17 Application events assigned in the constructor back to null, so
                // the Application no longer calls into a disposed object.
                Elrevia.Vcl.Forms.Unit.Application.OnActionExecute = null;
                Elrevia.Vcl.Forms.Unit.Application.OnActionUpdate = null;
                Elrevia.Vcl.Forms.Unit.Application.OnActivate = null;
                Elrevia.Vcl.Forms.Unit.Application.OnDeactivate = null;
                Elrevia.Vcl.Forms.Unit.Application.OnException = null;
                Elrevia.Vcl.Forms.Unit.Application.OnHelp = null;
                Elrevia.Vcl.Forms.Unit.Application.OnHint = null;
                Elrevia.Vcl.Forms.Unit.Application.OnIdle = null;
                Elrevia.Vcl.Forms.Unit.Application.OnMessage = null;
                Elrevia.Vcl.Forms.Unit.Application.OnMinimize = null;
                Elrevia.Vcl.Forms.Unit.Application.OnRestore = null;
                Elrevia.Vcl.Forms.Unit.Application.OnShowHint = null;
                Elrevia.Vcl.Forms.Unit.Application.OnShortCut = null;
                Elrevia.Vcl.Forms.Unit.Application.OnShutDown = null;
                Elrevia.Vcl.Forms.Unit.Application.OnSettingChange = null;
                Elrevia.Vcl.Forms.Unit.Application.OnModalBegin = null;
                Elrevia.Vcl.Forms.Unit.Application.OnModalEnd = null;
                // Frees the list after the events are detached, so no dispatch can walk it from
                // this point on.
                cai.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Moves AppEvent to the end of the list so it is called first on later events. While a
        /// dispatch is running, CheckDispatching returns false and records AppEvent, and
        /// EndDispatch makes the move later. If AppEvent is already last, nothing changes.
        /// </summary>
        public void Activate(TCustomApplicationEvents AppEvent) {
            if (this.CheckDispatching(AppEvent) && cai.IndexOf(AppEvent) < cai.Count - 1) {
                cai.Remove(AppEvent);
                cai.Add(AppEvent);
            }
        }

        /// <summary>
        /// Adds AppEvent at the end, which gives it top priority. Adding a component that is
        /// already present does nothing, so each component is called at most once per event.
        /// </summary>
        public void AddAppEvent(TCustomApplicationEvents AppEvent) {
            if (cai.IndexOf(AppEvent) == -1) {
                cai.Add(AppEvent);
            }
        }

        /// <summary>
        /// Meant to be called from a handler during a dispatch. The running Do* loop stops after
        /// the current handler returns, and EndDispatch resets the flag.
        /// </summary>
        public void CancelDispatch() {
            cak = true;
        }

        /// <summary>
        /// Returns true when no dispatch is running. Otherwise it returns false and records
        /// AppEvents as the pending component for EndDispatch to move. A later call replaces an
        /// earlier pending one, so only the last request made during a dispatch is applied.
        /// </summary>
        public bool CheckDispatching(TCustomApplicationEvents AppEvents) {
            bool result = cal == 0;
            if (!result) {
                caj = AppEvents;
            }
            return result;
        }

        /// <summary>
        /// Read-only, index-based access used by the Do* loops. Index 0 is the lowest priority and
        /// Count - 1 is called first.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("AppEvents")]
        [System.ComponentModel.Browsable(false)]
        public TCustomApplicationEvents this[int Index] {
            get {
                return this.GetAppEvents(Index);
            }
        }

        /// <summary>
        /// Live count of registered components; for an empty list, every Do* loop runs zero times.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.GetCount();
            }
        }

        /// <summary>
        /// Name, Tag and the component lifecycle members below add no logic of their own. Each one
        /// passes this instance to the shared component helper, which holds the actual behaviour.
        /// </summary>
        [return: Elrevia.Vcl.Classes.TComponentName()]
        protected internal string GetName() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
        }

        [System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Classes.TComponentName()]
        public string get_Name() {
            return this.GetName();
        }

        protected internal virtual void SetName([System.Runtime.InteropServices.InAttribute()][Elrevia.Vcl.Classes.TComponentName()] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// The explicit interface members go through the protected virtual methods, so an override
        /// in a derived class is also reached when the helper calls through the interface.
        /// </summary>
        void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName) {
            this.SetName(NewName);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([System.Runtime.InteropServices.InAttribute()][Elrevia.Vcl.Classes.TComponentName()] string NewName) {
            this.SetName(NewName);
        }

        public bool stored_Name() {
            return Elrevia.Vcl.Classes.TComponentHelper.stored_Name(this);
        }

        [return: Elrevia.Vcl.Variant()]
        protected internal object GetTag() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Stores a Variant-typed user value through the helper; this class never reads the value
        /// itself.
        /// </summary>
        [Elrevia.Vcl.Variant()]
        [System.ComponentModel.Browsable(true)]
        public object Tag {
            [return: Elrevia.Vcl.Variant()]
            get {
                return this.GetTag();
            }

            [param: Elrevia.Vcl.Variant()]
            set {
                this.SetTag(value);
            }
        }

        protected internal void SetTag([Elrevia.Vcl.Variant()] object Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([System.Runtime.InteropServices.InAttribute()][Elrevia.Vcl.Classes.TComponentName()] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Streaming hooks such as DefineProperties, ReadState and WriteState follow the same
        /// route: a virtual method that calls the helper, plus an interface member that calls the
        /// virtual method.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            Elrevia.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root) {
            Elrevia.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
        }

        void Elrevia.Vcl.Classes.IVclComponent.GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root) {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner() {
            return this.GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent() {
            return this.GetChildParent();
        }

        protected internal virtual System.MarshalByRefObject GetOwner() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner() {
            return this.GetOwner();
        }

        protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject(this);
        }

        /// <summary>
        /// Forwards a disposal notification together with its sender and arguments to the helper.
        /// </summary>
        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded() {
            Elrevia.Vcl.Classes.TComponentHelper.Loaded(this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Loaded() {
            this.Loaded();
        }

        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
            Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated() {
            Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated(this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated() {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(Elrevia.Vcl.Classes.TReader Reader) {
            Elrevia.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader) {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// Both flags are handed to the helper unchanged.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool SetChildren) {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating() {
            Elrevia.Vcl.Classes.TComponentHelper.Updating(this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Updating() {
            this.Updating();
        }

        protected internal virtual void Updated() {
            Elrevia.Vcl.Classes.TComponentHelper.Updated(this);
        }

        void Elrevia.Vcl.Classes.IVclComponent.Updated() {
            this.Updated();
        }

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.InAttribute()] string CurName, [System.Runtime.InteropServices.InAttribute()] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer) {
            Elrevia.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
        }

        void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer) {
            this.WriteState(Writer);
        }

        /// <summary>
        /// The public component API from here on consists of one-line calls to the helper with this
        /// instance as the first argument; results are returned as the helper produces them.
        /// </summary>
        public void DestroyComponents() {
            Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents(this);
        }

        public void Destroying() {
            Elrevia.Vcl.Classes.TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(Elrevia.Vcl.Classes.TBasicAction Action) {
            return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.InAttribute()] string AName) {
            return Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public virtual System.ComponentModel.Component GetParentComponent() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent() {
            return Elrevia.Vcl.Classes.TComponentHelper.HasParent(this);
        }

        public void InsertComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action) {
            return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([System.Runtime.InteropServices.InAttribute()] object I) {
            return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([System.Runtime.InteropServices.InAttribute()] object I, Elrevia.Vcl.Classes.TOperation Operation) {
            return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// Static versions take the target component explicitly instead of using this instance.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.InAttribute()] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo use the persistent helper rather than the component helper.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
        }

        void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source) {
            Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
        }

        public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Object-level services such as Free and ClassType go through the object helper in the
        /// Delphi runtime namespace.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static methods take a class reference of type ss instead of an instance, so class
        /// information can be queried without creating a TMultiCaster.
        /// </summary>
        public static string ClassName(TMultiCaster.ss Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TMultiCaster.ss Self, [System.Runtime.InteropServices.In()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(TMultiCaster.ss Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(TMultiCaster.ss Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TMultiCaster.ss Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TMultiCaster.ss Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TMultiCaster.ss Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Passes the message by reference to the object helper, so the helper can change it in
        /// place.
        /// </summary>
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the class constructor of Unit before this type is first used, so the unit-level
        /// state, including AppEvents cleared in Dispose, is initialized by then.
        /// </summary>
        static TMultiCaster() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        protected internal partial class ss : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Binds this class reference to TMultiCaster by storing its type handle.
            /// </summary>
            public ss() {
                this.FInstanceTypeHandle = typeof(TMultiCaster).TypeHandle;
            }

            /// <summary>
            /// Creates the shared instance cxk, then makes sure TMultiCaster's own static
            /// constructor, and therefore Unit's, has run.
            /// </summary>
            static ss() {
                cxk = new TMultiCaster.ss();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMultiCaster).TypeHandle);
            }

            /// <summary>
            /// Builds a new TMultiCaster for the given owner through the class reference, so the
            /// constructor's hookup of the Application events runs here as well.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new TMultiCaster(AOwner);
            }

            /// <summary>
            /// Hands the registration flag and both identifier strings to the helper unchanged.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.InAttribute()] string ClassID, [System.Runtime.InteropServices.InAttribute()] string ProgID) {
                Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
