/*
 * Provides TDdeClientItem, a component that holds the text received for one item of a DDE
 * conversation in a string list, plus the class-reference type used to create it. Setting DdeConv
 * registers the item with a TDdeClientConv and requests a free notification, so that Notification
 * can drop the reference when that conversation is removed. Setting DdeItem asks the attached
 * conversation to accept the name through OnSetItem and clears the name when it is refused.
 * Incoming data is reported back through OnAdvise, which marks the form's designer as modified at
 * design time and raises OnChange. Most other members forward to the shared TComponentHelper,
 * TPersistentHelper and TObjectHelper routines with this instance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
    [RootDesignerSerializerAttribute("(Abstract)", "", false) ]
    public partial class TDdeClientItem : Component, IDisposable, IComponentLifecycle, IPersistent    {
        #region IDisposable Members

        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing; FLines is freed before the base
        /// component is disposed, and the flag is set only after both steps.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FLines.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        #endregion
        
        /// <summary>
        /// Text exposes only the first line of Lines; an empty list yields "" rather than throwing
        /// on index 0.
        /// </summary>
        internal string GetText()
        {
            	string result;
            	if (FLines.Count > 0) result = FLines[0]; else result = "";
            	return result;
        }
        
        /// <summary>
        /// With a conversation attached, the name is stored first so the conversation can see it
        /// during OnSetItem, then cleared if OnSetItem returns false. There is one exception: while
        /// loading, if the conversation is not connected (Conv == 0) and its mode is ddeManual, a
        /// refused name is kept. For example, loading with Conv 0 and ddeManual makes the whole
        /// condition false, so the streamed name stays. Without a conversation, a name is kept only
        /// while the component is loading; at other times the call changes nothing.
        /// </summary>
        internal void SetDdeClientItem([In] string Val)
        {
            if (!(FDdeClientConv is null))
            {
            	FDdeClientItem = Val;
            	if (!FDdeClientConv.OnSetItem(this, Val) && (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) || (FDdeClientConv.Conv != 0) || (FDdeClientConv.ConnectMode != TDataMode.ddeManual)))
            	{
            		FDdeClientItem = "";
            	}
            }
            else if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
            {
            	FDdeClientItem = Val;
            }
        }
        
        /// <summary>
        /// Object.Equals makes assigning the same conversation a no-op, so the item is not detached
        /// and re-registered.
        /// </summary>
        internal void SetDdeClientConv(TDdeClientConv Val)
        {
            if (!Object.Equals(Val, FDdeClientConv))
            {
            	// The current item name is saved before it is cleared so it can be offered again
            	// to the new conversation; if the new value is null, the name stays empty.
            	string i = DdeItem;
            	FDdeClientItem = "";
            	if (!(FDdeClientConv is null))
            	{
            		// The old conversation is told to forget this item before the field is
            		// overwritten, because after that point there is no reference left to detach
            		// from.
            		FDdeClientConv.OnDetach(this);
            	}
            	FDdeClientConv = Val;
            	if(!(FDdeClientConv is null))
            	{
            		// FreeNotification makes the new conversation call Notification with opRemove
            		// when it is destroyed, which clears the dangling reference.
            		FDdeClientConv.FreeNotification(this);
            		if(!((i is null) || (i?.Length ?? 0) == 0))
            		{
            			// Re-applying goes through SetDdeClientItem, so the new conversation may
            			// refuse the saved name and leave DdeItem empty.
            			SetDdeClientItem(i);
            		}
            	}
            }
        }
        
        internal void SetText([In] string S)
        {
        }
        
        internal void SetLines(TStrings L)
        {
        }
        
        /// <summary>
        /// Runs when new data has been stored for this item. At design time it marks the owning
        /// form's designer as modified only when the owner is a TForm with a designer, then raises
        /// OnChange if a handler is set.
        /// </summary>
        internal void OnAdvise()
        {
            if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && (TComponentHelper.get_Owner(this) is TForm) && !((TComponentHelper.get_Owner(this) as TForm).Designer is null)))
            {
              ((IDesignerNotify)(TComponentHelper.get_Owner(this) as TForm).Designer).Modified();
            }
            if (!(FOnChange is null)) FOnChange(this);
        }
        #region IComponentLifecycle Members
        void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
        {
            Notification(AComponent, Operation);
        }
        /// <summary>
        /// The helper's default handling runs first. Then, if the attached conversation is being
        /// removed, it is detached, the reference is nulled and the item name is cleared, so this
        /// item never points at a freed conversation.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if ((Operation == TOperation.opRemove) && Object.Equals(AComponent, FDdeClientConv))
            {
            	FDdeClientConv.OnDetach(this);
            	FDdeClientConv = null;
            	FDdeClientItem = "";
            }
        }
        #endregion
        /// <summary>
        /// TComponentHelper.Create sets up the component state before FLines is created; Dispose
        /// frees the same list.
        /// </summary>
        public TDdeClientItem(Component AOwner) :
            base()
        {
            TComponentHelper.Create(this, AOwner);
            FLines = new TStringList ();
        }
        /// <summary>
        /// Reading returns the first line of Lines, or "" when the list is empty.
        /// </summary>
        [Browsable(true)]
        public string Text {
            get {                    
                return GetText();
            }
            [param: In]
            set {
                SetText(value);
            }
        }
        
        [Browsable(true)]
        public TStrings Lines {
            get {                    
                return FLines;
            }
            set {
                SetLines(value);
            }
        }
        
        [Browsable(true)]
        public TDdeClientConv DdeConv {
            get {                    
                return FDdeClientConv;
            }
            set {
                SetDdeClientConv(value);
            }
        }
        
        /// <summary>
        /// Writes go through SetDdeClientItem, so reading the value back can return "" when the
        /// conversation refuses the name.
        /// </summary>
        [Browsable(true)]
        public string DdeItem {
            get {                    
                return FDdeClientItem;
            }
            [param: In]
            set {
                SetDdeClientItem(value);
            }
        }
        /// <summary>
        /// OnChange holds a single handler. These accessors and the event accessors are
        /// Synchronized, so they lock on this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange() {
            return FOnChange;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value) {
            FOnChange = Value;
        }
        
        public event TNotifyEvent OnChange {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (get_OnChange() == value) set_OnChange(null);
            }
        }
		#region IComponentLifecycle Members
        /// <summary>
        /// The members from here to the end of the region forward to TComponentHelper or
        /// TPersistentHelper with this instance, supplying the Component and IComponentLifecycle
        /// behaviour.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }
        
        [return: TComponentName]
        public string get_Name()
        {
            return GetName();
        }
        
        /// <summary>
        /// Explicit interface members forward to the protected virtual versions, so overrides in
        /// subclasses are reached through the interface too.
        /// </summary>
        void IComponentLifecycle.SetName(string NewName)
        {
            SetName(NewName);
        }
        
        public void set_Name([In] [TComponentName] string NewName) {
            SetName(NewName);
        }
        
        public bool stored_Name() {
            return TComponentHelper.stored_Name(this);
        }
        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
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
        
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        
        public bool IsImplementorOf([In] [IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        
        public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }
        
        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        
        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        
        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }
        
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }
        
        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }
        
        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }
        
        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }
        
        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        
        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }
        
        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }
        
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        
        void IPersistent.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }
        void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren(Proc, Root);
        }
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        Component IComponentLifecycle.GetChildOwner()
        {
            return GetChildOwner();
        }
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        Component IComponentLifecycle.GetChildParent()
        {
            return GetChildParent();
        }
        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        MarshalByRefObject IPersistent.GetOwner()
        {
            return GetOwner();
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        protected internal void HandleDisposed(Object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        void IComponentLifecycle.Loaded()
        {
            Loaded();
        }
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        void IComponentLifecycle.PaletteCreated()
        {
            PaletteCreated();
        }
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        void IComponentLifecycle.ReadState(TReader Reader)
        {
            ReadState(Reader);
        }
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }
        /// <summary>
        /// SetChildren defaults to true when the caller omits it.
        /// </summary>
        protected internal void SetDesigning(bool Value, [Optional][DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }
        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }
        void IComponentLifecycle.SetChildOrder(Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }
        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        void IComponentLifecycle.Updating()
        {
            Updating();
        }
        void IComponentLifecycle.Updated()
        {
            Updated();
        }
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }
        void IComponentLifecycle.ValidateContainer(Component AComponent)
        {
            ValidateContainer(AComponent);
        }
        void IComponentLifecycle.ValidateInsert(Component AComponent)
        {
            ValidateInsert(AComponent);
        }
        void IComponentLifecycle.WriteState(TWriter Writer)
        {
            WriteState(Writer);
        }
        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        #endregion
        /// <summary>
        /// The members below forward Delphi-style object and class-reference operations to
        /// TObjectHelper; the static ones take the class-reference object as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(DdeClientItemClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(DdeClientItemClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        public static DelphiClassRef ClassParent(DdeClientItemClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(DdeClientItemClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(DdeClientItemClass Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static System.Reflection.MemberInfo MethodAddress(DdeClientItemClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(DdeClientItemClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Running DdeMan's class constructor first ensures that unit's static state is initialised
        /// before any TDdeClientItem is used.
        /// </summary>
        static TDdeClientItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DdeMan).TypeHandle);
        }
		public partial class DdeClientItemClass : DelphiClassRef {
            public DdeClientItemClass()
            {
                FInstanceTypeHandle = typeof(TDdeClientItem).TypeHandle;
            }
            /// <summary>
            /// Creates the shared class-reference object in cw, then forces TDdeClientItem's own
            /// static constructor so the unit initialisation above also runs.
            /// </summary>
            static DdeClientItemClass() {
                cw = new DdeClientItemClass();
                RuntimeHelpers.RunClassConstructor(typeof(TDdeClientItem).TypeHandle);
            }
            /// <summary>
            /// Constructs a TDdeClientItem with the given owner and returns it as object.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
            	object result;
            	result = new TDdeClientItem(AOwner);
            	return result;
            }			
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
