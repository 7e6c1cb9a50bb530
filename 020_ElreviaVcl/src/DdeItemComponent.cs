/*
 * Represents one DDE item inside a conversation and serves that item's data through the Windows
 * DDEML functions. RequestData turns the item's string handle back into a name and stores it in
 * FItem. For format 1 it also packs the linked server item's Lines text into a DDE data handle.
 * PostDataChange tells DDEML that the data changed, so advise links on the conversation's topic
 * and this item are served again. Every DDE call reads its instance identifier from DdeMan.ddeMgr,
 * and the remaining members pass component, persistence and object behaviour to TComponentHelper,
 * TPersistentHelper and TObjectHelper with this instance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [RootDesignerSerializer("", "", false)]
    internal partial class DdeItemComponent : System.ComponentModel.Component, System.IDisposable, IComponentLifecycle, IPersistent
    {
        #region Constructor, Destructor

        /// <summary>
        /// FConv is filled only when the owner is a DdeConversation; any other owner, or null,
        /// leaves Conv null until it is assigned, and PostDataChange needs it set. The conversation
        /// link is stored before TComponentHelper.Create registers the component with its owner.
        /// </summary>
        public DdeItemComponent(System.ComponentModel.Component AOwner)
        {
            FConv = AOwner as DdeConversation;
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>
        /// Runs DdeMan's type initializer before this class is first used, since every DDE call
        /// below reads DdeMan.ddeMgr.DdeInstId.
        /// </summary>
        static DdeItemComponent()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DdeMan).TypeHandle);
        }

        #endregion

        #region Methods

        /// <summary>
        /// FHszItem is nullable; an unset handle is reported as IntPtr.Zero, so HszItem always
        /// gives the DDEML calls a plain handle value rather than null.
        /// </summary>
        [return: THandle]
        internal IntPtr GetHszItem()
        {
            return FHszItem == null ? IntPtr.Zero : (IntPtr)FHszItem;
        }

        /// <summary>
        /// Builds the data DDEML hands to a client for this item. The item name is refreshed from
        /// HszItem on every call, whatever the format. Only format 1 produces a handle; any other
        /// format returns IntPtr.Zero, and so does a failed DdeCreateDataHandle.
        /// </summary>
        [return: THandle]
        public IntPtr RequestData(ushort Fmt)
        {
            IntPtr hData = IntPtr.Zero;

            // The 4096-character buffer caps how much of the item name DdeQueryStringA can copy
            // back. The call's returned length is not checked, and the text is converted with the
            // Windows ANSI code page.
            var sb = new System.Text.StringBuilder(4096);
            DDEml.DdeQueryStringA((uint)DdeMan.ddeMgr.DdeInstId, HszItem, sb, (uint)sb.Capacity, DDEml.CP_WINANSI);
            // FItem is overwritten on each request, so Item reports the name behind the current
            // handle after any RequestData call.
            FItem = sb.ToString();
            // Any format other than 1 skips this block and leaves hData at IntPtr.Zero.
            if (Fmt == 1)
            {
				// Srvr's Lines text is the payload. If Srvr is null, the text sent is empty.
				byte[] arr = Elrevia.Delphi.Units.System.BytesOf(Srvr?.Lines.Text);
                // Appends one byte, which holds the default value 0, as a terminator. For example,
                // three payload bytes become a four-byte array ending in 0. If BytesOf returned
                // null, Array.Resize creates a new one-byte array, so only the terminator is sent.
                Array.Resize(ref arr, (arr != null ? arr.Length : 0) + 1);
                // DdeCreateDataHandle copies the bytes into its own DDE object. That is why this
                // unmanaged staging buffer is needed only for the call, and it is released in
                // finally even when the copy or the handle creation throws.
                IntPtr buf = Marshal.AllocHGlobal(arr.Length);
                try
                {
                    Marshal.Copy(arr, 0, buf, arr.Length);
                    // The length passed includes the terminator byte. The offset and the flags are
                    // both 0, and the item handle and format tag the data so a client can match it
                    // to its request.
                    hData = DDEml.DdeCreateDataHandle((uint)DdeMan.ddeMgr.DdeInstId, buf, (uint)arr.Length, 0, HszItem, Fmt, 0);
                }
                finally
                {
                    Marshal.FreeHGlobal(buf);
                }
            }

            return hData;
        }

        /// <summary>
        /// Asks DDEML to send advise transactions to clients linked to the conversation's topic and
        /// this item. Conv must be non-null here because its HszTopic is read directly, and a
        /// change to the server item's Lines is not announced until this method runs.
        /// </summary>
        public void PostDataChange()
        {
            DDEml.DdePostAdvise((uint)DdeMan.ddeMgr.DdeInstId, FConv.HszTopic, HszItem);
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public DdeConversation Conv
        {
            get
            {
                DdeConversation Result = FConv;
                return Result;
            }
            set
            {
                FConv = value;
            }
        }

        /// <summary>
        /// The getter returns FItem, which RequestData overwrites with the name queried from
        /// HszItem; writes go through SetItem.
        /// </summary>
        [Browsable(false)]
        public string Item
        {
            get
            {
                string Result = FItem;
                return Result;
            }
            [param: In]
            set
            {
            	SetItem(value);
            }
        }

        /// <summary>
        /// Source of the payload RequestData builds. It is read fresh on each request, so the next
        /// request picks up text changes without any further call on this component.
        /// </summary>
        [Browsable(false)]
        public TDdeServerItem Srvr
        {
            get
            {
                TDdeServerItem Result = FSrvr;
                return Result;
            }
            set
            {
                FSrvr = value;
            }
        }

        /// <summary>
        /// Read-only view of the item string handle through GetHszItem. It is used to look up the
        /// item name, to tag created data handles and to address advise posts.
        /// </summary>
        [THandle]
        [Browsable(false)]
        public IntPtr HszItem
        {
            [return: THandle]
            get
            {
                IntPtr Result = GetHszItem();
                return Result;
            }
        }

        #endregion

        #region Component members

        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            string Result = GetName();
            return Result;
        }

        /// <summary>
        /// Virtual so a subclass can intercept renames. set_Name and the
        /// IComponentLifecycle.SetName implementation both route here, so an override applies on
        /// every path.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members like this one forward to the protected virtual methods.
        /// Callers holding IComponentLifecycle or IPersistent therefore reach any override instead
        /// of the base helper call.
        /// </summary>
        void IComponentLifecycle.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Name is exposed as a SpecialName getter and setter pair instead of a C# property, and
        /// both go through GetName and the virtual SetName.
        /// </summary>
        [SpecialName]
        public void set_Name([In] [TComponentName] string NewName)
        {
            SetName(NewName);
        }

        /// <summary>
        /// Reports, as TComponentHelper decides, whether Name should be written when the component
        /// is streamed.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// The value is kept by TComponentHelper for this instance rather than in a field of this
        /// class.
        /// </summary>
        [Browsable(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                object Result = GetTag();
                return Result;
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentLifecycle.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component IComponentLifecycle.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component IComponentLifecycle.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        /// <summary>
        /// Has the EventHandler signature, so it can be attached to a Disposed event; the reaction
        /// itself is in TComponentHelper.
        /// </summary>
        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IComponentLifecycle.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentLifecycle.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentLifecycle.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetChildren defaults to true; both arguments are passed to TComponentHelper unchanged.
        /// </summary>
        protected internal void SetDesigning(bool Value, bool SetChildren = true)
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

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentLifecycle.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentLifecycle.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentLifecycle.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// This and the members below delegate to TComponentHelper with this instance as the first
        /// argument and add no logic of their own.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// These static helpers act on the component passed as Instance, not on this object.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        #endregion

        #region Persistent members

        /// <summary>
        /// Virtual so a subclass can change how its state is copied into Dest; IPersistent.AssignTo
        /// forwards here.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Copies state from Source through TPersistentHelper.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        #endregion

        #region Object members

        /// <summary>
        /// Releases this instance through TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level queries take the metaclass object as Self instead of an instance, so they
        /// can be asked without creating a DdeItemComponent.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(DdeItemMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(DdeItemMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(DdeItemMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(DdeItemMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(DdeItemMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(DdeItemMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(DdeItemMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks up a member of this instance by name through TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so any value the helper stores in it reaches the caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion

        #region Metaclass

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DdeItemMetaclass : ClassReference
        {
            /// <summary>
            /// Records DdeItemComponent's type handle as the instance type this metaclass
            /// describes.
            /// </summary>
            public DdeItemMetaclass()
            {
                FInstanceTypeHandle = typeof(DdeItemComponent).TypeHandle;
            }

            /// <summary>
            /// Creates the shared cu instance first, then runs DdeItemComponent's type initializer,
            /// which in turn runs DdeMan's.
            /// </summary>
            static DdeItemMetaclass()
            {
                cu = new DdeItemMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(DdeItemComponent).TypeHandle);
            }

            /// <summary>
            /// Creates a component with the given owner; a DdeConversation owner also becomes the
            /// new component's Conv.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object Result = new DdeItemComponent(AOwner);
                return Result;
            }

            /// <summary>
            /// Passes this metaclass and the registration arguments to
            /// TComponentHelper.UpdateRegistry.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }

        #endregion
    }
}
