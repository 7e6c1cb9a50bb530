/*
 * Defines two types: an internal component whose behaviour almost all comes from the shared static
 * helpers TComponentHelper, TPersistentHelper and TObjectHelper, and a list of class references
 * built on TList. The component adds one behaviour of its own: when told that another component is
 * being removed, it first invokes a single stored callback and then passes the notification on to
 * the helper. Each explicit interface member forwards to the matching protected virtual method, so
 * a caller holding IComponentVirtuals or IPersistentVirtuals reaches any subclass override.
 * TClassList stores classes as plain list items and converts each value read back with AsClass.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;

    /// <summary>
    /// The only state this class keeps itself is FOnFreeNotify; names, tags, ownership, children
    /// and streaming state are all read and written through TComponentHelper with this instance
    /// passed as the target.
    /// </summary>
    internal class TComponentListNexus : System.ComponentModel.Component, IComponentVirtuals, IPersistentVirtuals {
        /// <summary>
        /// Holds at most one handler, not a multicast chain; the OnFreeNotify add accessor
        /// overwrites it and the remove accessor clears it.
        /// </summary>
        internal TComponentListNexusEvent FOnFreeNotify;

        /// <summary>
        /// The callback runs only for opRemove and only when a handler is set, and it runs before
        /// the helper's own handling of the same notification. An opInsert notification goes
        /// straight to the helper with no callback.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            if (Operation == TOperation.opRemove && FOnFreeNotify != null) {
                FOnFreeNotify(this, AComponent);
            }
            // Reached for every operation, whether or not the callback fired, so the base handling
            // is never skipped.
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        /// <summary>
        /// Forwards to the virtual method so a caller going through the interface gets the same
        /// callback and the same overrides as a direct call.
        /// </summary>
        void IComponentVirtuals.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            Notification(AComponent, Operation);
        }
        /// <summary>
        /// For an instance method, Synchronized locks on the instance, so this getter, the setter
        /// and the event accessors all take the same lock and never run at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TComponentListNexusEvent get_OnFreeNotify() {
            TComponentListNexusEvent result = FOnFreeNotify;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFreeNotify(TComponentListNexusEvent Value) {
            FOnFreeNotify = Value;
        }
        /// <summary>
        /// Subscribing replaces the current handler instead of combining with it. For example,
        /// adding A and then B leaves only B stored, and a later removal of A changes nothing
        /// because A is no longer the stored handler.
        /// </summary>
        [Browsable(false)]
        public event TComponentListNexusEvent OnFreeNotify {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnFreeNotify(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                // Delegate equality compares target and method, so only the handler that is
                // currently stored clears the slot.
                if (FOnFreeNotify == value) {
                    set_OnFreeNotify(null);
                }
            }
        }
        [return: TComponentName]
        protected internal string GetName() {
            string result = TComponentHelper.GetName(this);
            return result;
        }
        public string Name {
            [return: TComponentName]
            get {
                return GetName();
            }
            [param: In]
            [param: TComponentName]
            set {
                SetName(value);
            }
        }
        /// <summary>
        /// Virtual, and also reached through IComponentVirtuals.SetName, so an override sees every
        /// rename that goes through this class, whether made by setting the Name property or
        /// through the interface.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName] string NewName) {
            TComponentHelper.SetName(this, NewName);
        }
        void IComponentVirtuals.SetName(string NewName) {
            SetName(NewName);
        }
        /// <summary>
        /// Reports through the helper whether Name should be written when the component is
        /// streamed.
        /// </summary>
        public bool stored_Name() {
            bool result = TComponentHelper.stored_Name(this);
            return result;
        }
        [return: Variant]
        protected internal object GetTag() {
            object result = TComponentHelper.GetTag(this);
            return result;
        }
        [Browsable(true)]
        [Variant]
        public object Tag {
            [return: Variant]
            get {
                return GetTag();
            }
            [param: Variant]
            set {
                SetTag(value);
            }
        }
        protected internal void SetTag([Variant] object Value) {
            TComponentHelper.SetTag(this, Value);
        }
        /// <summary>
        /// Unlike SetName this method is not virtual and has no interface entry, so overrides of
        /// SetName do not reach it.
        /// </summary>
        protected internal void ChangeName([In] [TComponentName] string NewName) {
            TComponentHelper.ChangeName(this, NewName);
        }
        protected internal virtual void DefineProperties(TFiler Filer) {
            TComponentHelper.DefineProperties(this, Filer);
        }
        void IPersistentVirtuals.DefineProperties(TFiler Filer) {
            DefineProperties(Filer);
        }
        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        void IComponentVirtuals.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
            GetChildren(Proc, Root);
        }
        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            System.ComponentModel.Component result = TComponentHelper.GetChildOwner(this);
            return result;
        }
        System.ComponentModel.Component IComponentVirtuals.GetChildOwner() {
            return GetChildOwner();
        }
        protected internal virtual System.ComponentModel.Component GetChildParent() {
            System.ComponentModel.Component result = TComponentHelper.GetChildParent(this);
            return result;
        }
        System.ComponentModel.Component IComponentVirtuals.GetChildParent() {
            return GetChildParent();
        }
        protected internal virtual MarshalByRefObject GetOwner() {
            MarshalByRefObject result = TComponentHelper.GetOwner(this);
            return result;
        }
        MarshalByRefObject IPersistentVirtuals.GetOwner() {
            return GetOwner();
        }
        protected internal TComponentSite GetSiteObject() {
            TComponentSite result = TComponentHelper.GetSiteObject(this);
            return result;
        }
        /// <summary>
        /// Takes the standard (sender, EventArgs) event-handler shape and hands both arguments to
        /// the helper together with this instance.
        /// </summary>
        protected internal void HandleDisposed(object Sender, EventArgs Args) {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        protected internal virtual void Loaded() {
            TComponentHelper.Loaded(this);
        }
        void IComponentVirtuals.Loaded() {
            Loaded();
        }
        protected internal virtual void PaletteCreated() {
            TComponentHelper.PaletteCreated(this);
        }
        void IComponentVirtuals.PaletteCreated() {
            PaletteCreated();
        }
        protected internal virtual void ReadState(TReader Reader) {
            TComponentHelper.ReadState(this, Reader);
        }
        void IComponentVirtuals.ReadState(TReader Reader) {
            ReadState(Reader);
        }
        protected internal void SetAncestor(bool Value) {
            TComponentHelper.SetAncestor(this, Value);
        }
        /// <summary>
        /// Passes SetChildren to the helper along with Value.
        /// </summary>
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        protected internal void SetInline(bool Value) {
            TComponentHelper.SetInline(this, Value);
        }
        protected internal void SetDesignInstance(bool Value) {
            TComponentHelper.SetDesignInstance(this, Value);
        }
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        void IComponentVirtuals.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            SetChildOrder(Child, Order);
        }
        protected internal virtual void Updating() {
            TComponentHelper.Updating(this);
        }
        void IComponentVirtuals.Updating() {
            Updating();
        }
        protected internal virtual void Updated() {
            TComponentHelper.Updated(this);
        }
        void IComponentVirtuals.Updated() {
            Updated();
        }
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        void IComponentVirtuals.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            ValidateRename(AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        void IComponentVirtuals.ValidateContainer(System.ComponentModel.Component AComponent) {
            ValidateContainer(AComponent);
        }
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        void IComponentVirtuals.ValidateInsert(System.ComponentModel.Component AComponent) {
            ValidateInsert(AComponent);
        }
        protected internal virtual void WriteState(TWriter Writer) {
            TComponentHelper.WriteState(this, Writer);
        }
        void IComponentVirtuals.WriteState(TWriter Writer) {
            WriteState(Writer);
        }
        /// <summary>
        /// Initialises the component's helper-held state with the given owner. The parameterless
        /// constructor below makes no such call.
        /// </summary>
        public TComponentListNexus(System.ComponentModel.Component AOwner) {
            TComponentHelper.Create(this, AOwner);
        }
        /// <summary>
        /// Creates the object without calling TComponentHelper.Create, so no owner is passed to the
        /// helper.
        /// </summary>
        public TComponentListNexus() {
        }
        public void DestroyComponents() {
            TComponentHelper.DestroyComponents(this);
        }
        public void Destroying() {
            TComponentHelper.Destroying(this);
        }
        public virtual bool ExecuteAction(TBasicAction Action) {
            bool result = TComponentHelper.ExecuteAction(this, Action);
            return result;
        }
        public System.ComponentModel.Component FindComponent([In] string AName) {
            System.ComponentModel.Component result = TComponentHelper.FindComponent(this, AName);
            return result;
        }
        /// <summary>
        /// The helper registers AComponent for free notification; this class's own reaction to a
        /// removal is the opRemove branch in Notification above.
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        /// <summary>
        /// Returns the helper's enumerator, which makes the component usable in a foreach
        /// statement.
        /// </summary>
        public TComponentEnumerator GetEnumerator() {
            TComponentEnumerator result = TComponentHelper.GetEnumerator(this);
            return result;
        }
        public virtual System.ComponentModel.Component GetParentComponent() {
            System.ComponentModel.Component result = TComponentHelper.GetParentComponent(this);
            return result;
        }
        public virtual string GetNamePath() {
            string result = TComponentHelper.GetNamePath(this);
            return result;
        }
        public virtual bool HasParent() {
            bool result = TComponentHelper.HasParent(this);
            return result;
        }
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            TComponentHelper.SetParentComponent(this, Value);
        }
        public void SetSubComponent(bool IsSubComponent) {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        public virtual bool UpdateAction(TBasicAction Action) {
            bool result = TComponentHelper.UpdateAction(this, Action);
            return result;
        }
        /// <summary>
        /// The interface is typed as object and marked with the IInterface attribute; the check
        /// itself is done entirely in the helper.
        /// </summary>
        public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I) {
            bool result = TComponentHelper.IsImplementorOf(this, I);
            return result;
        }
        public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation) {
            bool result = TComponentHelper.ReferenceInterface(this, I, Operation);
            return result;
        }
        /// <summary>
        /// These two static methods act on whichever instance they are given, not on this object,
        /// and they are plain pass-throughs to the helper.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        /// <summary>
        /// Copying is split in two: Assign copies from a source, AssignTo copies to a destination,
        /// and both are handled by TPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void IPersistentVirtuals.AssignTo(MarshalByRefObject Dest) {
            AssignTo(Dest);
        }
        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }
        public virtual IDesignerNotify GetRootDesigner() {
            IDesignerNotify result = TPersistentHelper.GetRootDesigner(this);
            return result;
        }
        /// <summary>
        /// Disposal in Delphi style goes through TObjectHelper rather than through any code in this
        /// class.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType() {
            TClass result = TObjectHelper.ClassType(this);
            return result;
        }
        public object FieldAddress([In] string AName) {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        /// <summary>
        /// Message is passed by reference, so the handler that the helper selects can replace it,
        /// and the caller then sees the new value.
        /// </summary>
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    /// <summary>
    /// Keeps class references in an untyped TList. Writes store the TClass as it is, and every read
    /// converts the stored value back with AsClass, so the typed members are thin wrappers over the
    /// base list.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Contnrs")]
    public class TClassList : TList {
        [return: TAliasType(typeof(TClass))]
        protected internal TClass GetItems(int Index) {
            TClass result = default(TClass);
            result = Elrevia.Delphi.Units.System.AsClass(base[Index]);
            return result;
        }
        /// <summary>
        /// Stores the class as given, with no conversion or type check.
        /// </summary>
        protected internal void SetItems(int Index, [TAliasType(typeof(TClass))] TClass AClass) {
            base[Index] = AClass;
        }
        /// <summary>
        /// Returns the index chosen by the base Add.
        /// </summary>
        public int Add([TAliasType(typeof(TClass))] TClass AClass) {
            int result = default(int);
            result = base.Add(AClass);
            return result;
        }
        [return: TAliasType(typeof(TClass))]
        public TClass Extract([TAliasType(typeof(TClass))] TClass Item) {
            TClass result = default(TClass);
            result = ExtractItem(Item, TList.TDirection.FromBeginning);
            return result;
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ExtractItem([TAliasType(typeof(TClass))] TClass Item, TDirection Direction) {
            TClass result = default(TClass);
            // The base method returns an untyped value, which is converted with AsClass in the
            // same way as every other read.
            result = Elrevia.Delphi.Units.System.AsClass(base.ExtractItem(Item, Direction));
            return result;
        }
        /// <summary>
        /// Like Extract, it always searches FromBeginning and returns whatever index the base
        /// RemoveItem reports.
        /// </summary>
        public int Remove([TAliasType(typeof(TClass))] TClass AClass) {
            int result = default(int);
            result = RemoveItem(AClass, TList.TDirection.FromBeginning);
            return result;
        }
        public int RemoveItem([TAliasType(typeof(TClass))] TClass AClass, TDirection ADirection) {
            int result = default(int);
            result = base.RemoveItem(AClass, ADirection);
            return result;
        }
        /// <summary>
        /// IndexOf takes the base list's default search, and IndexOfItem lets the caller choose the
        /// direction; this class adds nothing to either.
        /// </summary>
        public int IndexOf([TAliasType(typeof(TClass))] TClass AClass) {
            int result = default(int);
            result = base.IndexOf(AClass);
            return result;
        }
        public int IndexOfItem([TAliasType(typeof(TClass))] TClass AClass, TDirection ADirection) {
            int result = default(int);
            result = base.IndexOfItem(AClass, ADirection);
            return result;
        }
        [return: TAliasType(typeof(TClass))]
        public TClass First() {
            TClass result = default(TClass);
            result = Elrevia.Delphi.Units.System.AsClass(base.First());
            return result;
        }
        [return: TAliasType(typeof(TClass))]
        public TClass Last() {
            TClass result = default(TClass);
            result = Elrevia.Delphi.Units.System.AsClass(base.Last());
            return result;
        }
        /// <summary>
        /// Inserts at Index and shifts the items after it; bounds are handled by the base Insert.
        /// </summary>
        public void Insert(int Index, [TAliasType(typeof(TClass))] TClass AClass) {
            base.Insert(Index, AClass);
        }
        /// <summary>
        /// IndexerName makes the indexer appear as Items to other .NET languages, and
        /// Browsable(false) hides it from property browsers. Its getter and setter follow the same
        /// conversion rules as GetItems and SetItems.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TClass this[int Index]
        {
            [return: TAliasType(typeof(TClass))]
            get
            {
                return Elrevia.Delphi.Units.System.AsClass(base[Index]);
            }
            [param: TAliasType(typeof(TClass))]
            set
            {
                base[Index] = value;
            }
        }
    }
}
