/*
 * Ties the lifetime of a container to the component it wraps. The observer registers for free
 * notification on that component when it is constructed. When the component is removed, the
 * observer frees the container and then itself. Apart from Notification, the class is a thin
 * VCL-style component. Each member of the Component Interface region forwards to TComponentHelper,
 * TPersistentHelper or TObjectHelper with this instance as the first argument. The explicit
 * interface members route to the protected virtual methods so that overrides in subclasses are
 * honoured.
 */
namespace Elrevia.Vcl.Design.VCLSurface
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Classes;
    using Elrevia.Delphi;

    internal partial class TComponentObserver : System.ComponentModel.Component, IVclComponent, IPersistentHelper
    {
        /// <summary>
        /// The helper's standard handling runs first. Only an opRemove for the watched component
        /// triggers teardown; removals of any other component are ignored here.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if ((Operation == TOperation.opRemove) && object.Equals(FComponent, AComponent))
            {
                // The container's back-reference to this observer is cleared before the container
                // is freed. Free on the observer comes last because the observer is the object
                // still running this method.
                FContainer.FObserver = null;
                FContainer.Free();
                Free();
            }
        }

        /// <summary>
        /// Explicit interface entry point. It routes to the virtual method so a subclass override
        /// still receives notifications.
        /// </summary>
        void IVclComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation) => Notification(AComponent, Operation);

        /// <summary>
        /// The parameter named Free is the container to tear down, not a method. The helper
        /// initialises component state with no owner. Both fields are assigned before
        /// FreeNotification registers this observer, so a notification can always match FComponent.
        /// </summary>
        public TComponentObserver(System.ComponentModel.Component Component, TContainer Free)
        {
            TComponentHelper.Create(this, null);
            FComponent = Component;
            FContainer = Free;
            TComponentHelper.FreeNotification(FComponent, this);
        }

        #region Component Interface

        [return: TComponentName]
        protected internal string GetName() => TComponentHelper.GetName(this);

        /// <summary>
        /// Name is read and written through GetName and SetName. Changes to naming behaviour
        /// therefore belong in those virtual hooks, not in the property.
        /// </summary>
        public string Name
        {
            [return: TComponentName]
            get { return GetName(); }
            [param: In][param: TComponentName]
            set { SetName(value); }
        }

        protected internal virtual void SetName([In][TComponentName] string NewName) => TComponentHelper.SetName(this, NewName);

        void IVclComponent.SetName(string NewName) => SetName(NewName);

        public bool stored_Name() => TComponentHelper.stored_Name(this);

        [return: Elrevia.Vcl.Variant]
        protected internal object GetTag() => TComponentHelper.GetTag(this);

        /// <summary>
        /// The Variant attributes mark Tag as holding a variant value. The getter and setter only
        /// forward to GetTag and SetTag.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Elrevia.Vcl.Variant]
        public object Tag {[return: Elrevia.Vcl.Variant] get { return GetTag(); }
            [param: Elrevia.Vcl.Variant] 
           set { SetTag(value); }}

        protected internal void SetTag([Elrevia.Vcl.Variant] object Value) => TComponentHelper.SetTag(this, Value);

        protected internal void ChangeName([In][TComponentName] string NewName) => TComponentHelper.ChangeName(this, NewName);

        protected internal virtual void DefineProperties(TFiler Filer) => TComponentHelper.DefineProperties(this, Filer);

        void IPersistentHelper.DefineProperties(TFiler Filer) => DefineProperties(Filer);

        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) => TComponentHelper.GetChildren(this, Proc, Root);

        void IVclComponent.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) => GetChildren(Proc, Root);

        protected internal virtual System.ComponentModel.Component GetChildOwner() => TComponentHelper.GetChildOwner(this);

        System.ComponentModel.Component IVclComponent.GetChildOwner() => GetChildOwner();

        protected internal virtual System.ComponentModel.Component GetChildParent() => TComponentHelper.GetChildParent(this);

        System.ComponentModel.Component IVclComponent.GetChildParent() => GetChildParent();

        /// <summary>
        /// Returns the owner as reported by the helper. The constructor passes no owner, so this
        /// observer is not placed in any owner's component list.
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner() => TComponentHelper.GetOwner(this);

        MarshalByRefObject IPersistentHelper.GetOwner() => GetOwner();

        protected internal TComponentSite GetSiteObject() => TComponentHelper.GetSiteObject(this);

        protected internal void HandleDisposed(object Sender, EventArgs Args) => TComponentHelper.HandleDisposed(this, Sender, Args);

        protected internal virtual void Loaded() => TComponentHelper.Loaded(this);

        void IVclComponent.Loaded() => Loaded();

        protected internal virtual void PaletteCreated() => TComponentHelper.PaletteCreated(this);

        void IVclComponent.PaletteCreated() => PaletteCreated();

        protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);

        void IVclComponent.ReadState(TReader Reader) => ReadState(Reader);

        protected internal void SetAncestor(bool Value) => TComponentHelper.SetAncestor(this, Value);

        protected internal void SetDesigning(bool Value, bool SetChildren = true) => TComponentHelper.SetDesigning(this, Value, SetChildren);

        protected internal void SetInline(bool Value) => TComponentHelper.SetInline(this, Value);

        protected internal void SetDesignInstance(bool Value) => TComponentHelper.SetDesignInstance(this, Value);

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) => TComponentHelper.SetChildOrder(this, Child, Order);

        void IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order) => SetChildOrder(Child, Order);

        protected internal virtual void Updating() => TComponentHelper.Updating(this);

        void IVclComponent.Updating() => Updating();

        protected internal virtual void Updated() => TComponentHelper.Updated(this);

        void IVclComponent.Updated() => Updated();

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) => TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);

        void IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) => ValidateRename(AComponent, CurName, NewName);

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) => TComponentHelper.ValidateContainer(this, AComponent);

        void IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) => ValidateContainer(AComponent);

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) => TComponentHelper.ValidateInsert(this, AComponent);

        void IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) => ValidateInsert(AComponent);

        protected internal virtual void WriteState(TWriter Writer) => TComponentHelper.WriteState(this, Writer);

        void IVclComponent.WriteState(TWriter Writer) => WriteState(Writer);

        /// <summary>
        /// DestroyComponents and Destroying act on components owned by this observer. They forward
        /// to the helper without extra bookkeeping.
        /// </summary>
        public void DestroyComponents() => TComponentHelper.DestroyComponents(this);

        public void Destroying() => TComponentHelper.Destroying(this);

        public virtual bool ExecuteAction(TBasicAction Action) => TComponentHelper.ExecuteAction(this, Action);

        public System.ComponentModel.Component FindComponent([In] string AName) => TComponentHelper.FindComponent(this, AName);

        /// <summary>
        /// FreeNotification registers another component to be told when this observer is freed.
        /// RemoveFreeNotification cancels such a registration. The constructor uses the helper
        /// directly the other way round, asking the watched component to notify this observer.
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);

        public virtual System.ComponentModel.Component GetParentComponent() => TComponentHelper.GetParentComponent(this);

        public virtual string GetNamePath() => TComponentHelper.GetNamePath(this);

        public virtual bool HasParent() => TComponentHelper.HasParent(this);

        public void InsertComponent(System.ComponentModel.Component AComponent) => TComponentHelper.InsertComponent(this, AComponent);

        public void RemoveComponent(System.ComponentModel.Component AComponent) => TComponentHelper.RemoveComponent(this, AComponent);

        public virtual void SetParentComponent(System.ComponentModel.Component Value) => TComponentHelper.SetParentComponent(this, Value);

        public void SetSubComponent(bool IsSubComponent) => TComponentHelper.SetSubComponent(this, IsSubComponent);

        public virtual bool UpdateAction(TBasicAction Action) => TComponentHelper.UpdateAction(this, Action);

        public bool IsImplementorOf([In] object I) => TComponentHelper.IsImplementorOf(this, I);

        /// <summary>
        /// ReferenceInterface and IsImplementorOf take the interface as a plain object and forward
        /// the requested operation unchanged.
        /// </summary>
        public bool ReferenceInterface([In] object I, TOperation Operation) => TComponentHelper.ReferenceInterface(this, I, Operation);

        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) => TComponentHelper.ChangeComponentName(Instance, NewName);

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) => TComponentHelper.SetComponentParent(Instance, Parent);

        protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);

        void IPersistentHelper.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);

        public virtual void Assign(MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);

        public virtual IDesignerNotify GetRootDesigner() => TPersistentHelper.GetRootDesigner(this);

        /// <summary>
        /// Free goes through TObjectHelper. Notification calls it on both the container and the
        /// observer during teardown.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        /// <summary>
        /// The class-level queries take the metaclass object as Self instead of using a static
        /// type. A caller passes TComponentObserverClass.Instance, or a subclass metaclass, to ask
        /// about the class rather than an instance.
        /// </summary>
        public static string ClassName(TComponentObserverClass Self) => TObjectHelper.ClassName(Self);

        public static bool ClassNameIs(TComponentObserverClass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TComponentObserverClass Self) => TObjectHelper.ClassParent(Self);

        public static Type ClassInfo(TComponentObserverClass Self) => TObjectHelper.ClassInfo(Self);

        public static bool InheritsFrom(TComponentObserverClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        public static MemberInfo MethodAddress(TComponentObserverClass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

        public static string MethodName(TComponentObserverClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        /// <summary>
        /// FieldAddress and Dispatch act on this instance; the message is passed by reference so
        /// the helper can modify it.
        /// </summary>
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        #endregion

        /// <summary>
        /// Forces static initialisation of the VCLSurface Unit class before this type is first
        /// used.
        /// </summary>
        static TComponentObserver() => RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.Unit).TypeHandle);

        [ComVisible(false), CLSCompliant(false)]
        protected internal partial class TComponentObserverClass : ClassReference
        {
            public TComponentObserverClass() : base()
            {
                // The metaclass records which concrete type it describes. The class-level helpers
                // use that record when handed this metaclass as Self.
                FInstanceTypeHandle = typeof(TComponentObserver).TypeHandle;
            }

            static TComponentObserverClass()
            {
                // Instance is the shared metaclass object. The observer type's static constructor
                // is run right after Instance is created.
                Instance = new TComponentObserverClass();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLSurface.TComponentObserver).TypeHandle);
            }
            /// <summary>
            /// Factory through the metaclass. The second argument is the container to free when the
            /// component goes away, passed straight to the instance constructor.
            /// </summary>
            public virtual object Create(System.ComponentModel.Component Component, TContainer Free) => new TComponentObserver(Component, Free);

            /// <summary>
            /// Registry updates are delegated to the helper with the given class and program
            /// identifiers.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) => TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        }
    }
}
