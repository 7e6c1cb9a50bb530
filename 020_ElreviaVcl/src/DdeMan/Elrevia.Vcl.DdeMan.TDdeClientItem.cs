/*
 * Keeps a named item bound to a TDdeClientConv conversation, with the item's data held in an owned
 * string list whose first entry is exposed as Text. SetDdeConv detaches from the old conversation,
 * registers for free notification with the new one and re-applies the saved item name through
 * SetDdeItem. SetDdeItem lets the conversation accept or reject that name. Notification clears
 * both links when the conversation is removed, and DataChange marks a design-time form modified
 * and raises OnChange. Nearly all remaining members forward to TComponentHelper, TPersistentHelper
 * or TObjectHelper, and the nested MetaClass supplies a class reference with a Create factory.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.DdeMan
{
    [RootDesignerSerializer("", "", false)]
    public class TDdeClientItem
        : Component, IDisposable, IVclComponent, IPersistentHelper
    {
        /// <summary>
        /// Owned list, created in the constructor and freed in Dispose; the Lines getter hands out
        /// this same instance, so callers edit it in place.
        /// </summary>
        private TStringList FLines;
        /// <summary>
        /// Conversation this item is attached to, or null; reset to null by Notification when that
        /// component is removed.
        /// </summary>
        private TDdeClientConv FDdeConv;
        /// <summary>
        /// Item name; cleared to "" whenever the conversation changes or rejects the name.
        /// </summary>
        private string FDdeItem;
        /// <summary>
        /// Holds a single handler, not a multicast list; see the OnChange event accessors.
        /// </summary>
        private TNotifyEvent FOnChange;
        /// <summary>
        /// Set after the first Dispose so that a second call does not free FLines again.
        /// </summary>
        private bool Disposed_;
        /// <summary>
        /// Assigned by the MetaClass static constructor.
        /// </summary>
        internal static MetaClass MetaInstance;

        /// <summary>
        /// Text is just the first line of FLines, and "" when the list is empty; for example, lines
        /// ["42", "x"] give "42".
        /// </summary>
        internal string GetText()
        {
            if (FLines.Count > 0)
                return FLines[0];
            else
                return "";
        }

        /// <summary>
        /// With a conversation, the name is offered to it through OnSetItem; a rejection clears it
        /// to "" unless the item is loading while the conversation has Conv == 0 and ConnectMode
        /// ddeManual. In that case the rejected name is kept. Without a conversation, the name is
        /// stored only while csLoading is set; otherwise the assignment is dropped.
        /// </summary>
        internal void SetDdeItem([In] string c)
        {
            if (FDdeConv != null)
            {
                // Assigned before asking the conversation, so an accepted name is already in place
                // and a rejected one is undone below.
                FDdeItem = c;
                if (!FDdeConv.OnSetItem(this, c) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 || FDdeConv.Conv != 0 || FDdeConv.ConnectMode != TDataMode.ddeManual))
                    FDdeItem = "";
            }
            else
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
                    FDdeItem = c;
        }

        /// <summary>
        /// Does nothing when the same conversation is assigned again. Otherwise the old name is
        /// saved, the field is cleared and the old conversation detaches this item. The new
        /// conversation is then stored and the saved name is offered to it again, where SetDdeItem
        /// may still reject it. Assigning null leaves DdeItem as "".
        /// </summary>
        internal void SetDdeConv(TDdeClientConv c)
        {
            if (!Object.Equals(c, FDdeConv))
            {
                // Read before FDdeItem is cleared below; the old value is needed to re-apply the
                // name.
                string d = DdeItem;
                FDdeItem = "";
                if (FDdeConv != null)
                    FDdeConv.OnDetach(this);
                FDdeConv = c;
                if (FDdeConv != null)
                {
                    // Asks the conversation to notify this item when it is freed, which is what
                    // lets Notification drop the reference.
                    FDdeConv.FreeNotification(this);
                    // An empty or null saved name is not re-applied, so DdeItem stays "".
                    if ((d != null ? d.Length : 0) != 0)
                        SetDdeItem(d);
                }
            }
        }

        internal void SetText([In] string c)
        {
        }

        internal void SetLines(TStrings c)
        {
        }

        /// <summary>
        /// At design time, an owner that is a TForm with a Designer is told the form was modified.
        /// OnChange fires in both design and run modes, after that notice.
        /// </summary>
        internal void DataChange()
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                if (TComponentHelper.get_Owner(this) is TForm && (TComponentHelper.get_Owner(this) as TForm).Designer != null)
                    ((TComponentHelper.get_Owner(this) as TForm).Designer as IDesignerNotify).Modified();
            }
            if (FOnChange != null)
                FOnChange(this);
        }

        /// <summary>
        /// Base component handling runs first. If the removed component is the current
        /// conversation, it detaches this item and both links are cleared, so no reference to the
        /// freed conversation is kept.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove && Object.Equals(AComponent, FDdeConv))
            {
                FDdeConv.OnDetach(this);
                FDdeConv = null;
                FDdeItem = "";
            }
        }
        /// <summary>
        /// Callers going through IVclComponent reach the virtual override, including any override
        /// in a subclass.
        /// </summary>
        void IVclComponent.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        /// <summary>
        /// TComponentHelper sets up the component with its owner before the owned string list
        /// exists.
        /// </summary>
        public TDdeClientItem(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FLines = new TStringList();
        }
        
        /// <summary>
        /// The Disposed_ flag makes repeated calls harmless: FLines is freed and base disposal runs
        /// only on the first call.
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

        [Browsable(true)]
        public string Text
        {
            get
            {
                return GetText();
            }
            [param: In]
            set
            {
                SetText(value);
            }
        }

        /// <summary>
        /// Reading returns the live FLines instance; writing goes through SetLines.
        /// </summary>
        [Browsable(true)]
        public TStrings Lines
        {
            get
            {
                return FLines;
            }
            set
            {
                SetLines(value);
            }
        }

        [Browsable(true)]
        public TDdeClientConv DdeConv
        {
            get
            {
                return FDdeConv;
            }
            set
            {
                SetDdeConv(value);
            }
        }

        [Browsable(true)]
        public string DdeItem
        {
            get
            {
                return FDdeItem;
            }
            [param: In]
            set
            {
                SetDdeItem(value);
            }
        }

        /// <summary>
        /// Synchronized locks the instance, so these accessors serialize with the event accessors
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return FOnChange; 
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value; 
        }

        /// <summary>
        /// Adding replaces whatever handler is stored. Removing clears it only when the given
        /// delegate equals the stored one. For example, add A then add B leaves only B, and
        /// removing A afterwards keeps B.
        /// </summary>
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnChange() == value)
                    this.set_OnChange(null);
            }
        }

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
        /// Virtual, so set_Name and the interface route both pick up overrides in subclasses.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        /// <summary>
        /// The explicit interface members forward to the virtual methods, so overrides in
        /// subclasses also apply when the component is reached through INameable or IPersistentHelper.
        /// </summary>
        void IVclComponent.SetName(string NewName)
        {
            this.SetName(NewName);
        }
        public void set_Name([In] [TComponentName] string NewName)
        {
            SetName(NewName);
        }

        /// <summary>
        /// Whether the name is written when streaming is decided by TComponentHelper.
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
        /// No backing field here; the value lives wherever TComponentHelper.GetTag and SetTag keep
        /// it.
        /// </summary>
        [Browsable(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                return GetTag();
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

        /// <summary>
        /// Streaming hook used by the filer; extra persisted properties would be added in an
        /// override.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }
        void IPersistentHelper.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        void IVclComponent.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        Component IVclComponent.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        Component IVclComponent.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        MarshalByRefObject IPersistentHelper.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// SetDdeItem treats assignments differently while csLoading is set, so names streamed in
        /// before this point can survive a conversation that is not yet connected.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        void IVclComponent.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        void IVclComponent.PaletteCreated()
        {
            this.PaletteCreated();
        }

        /// <summary>
        /// Streaming read entry point; property values applied during it go through the setters
        /// above.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        void IVclComponent.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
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

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        void IVclComponent.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        void IVclComponent.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        void IVclComponent.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        void IVclComponent.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        void IVclComponent.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        /// <summary>
        /// Streaming write counterpart of ReadState.
        /// </summary>
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        void IVclComponent.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }
        
        /// <summary>
        /// Forwarded to TComponentHelper like the other public component operations below.
        /// </summary>
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }
        
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        
        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }
        
        /// <summary>
        /// The counterpart of what SetDdeConv calls on the conversation: here the given component
        /// asks to be told when this item is freed.
        /// </summary>
        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        
        /// <summary>
        /// Undoes FreeNotification for the given component.
        /// </summary>
        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        
        public virtual Component GetParentComponent()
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
        
        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        
        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        
        public virtual void SetParentComponent(Component Value)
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
        
        public bool IsImplementorOf([In] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        
        /// <summary>
        /// Result and reference handling come entirely from TComponentHelper.
        /// </summary>
        public bool ReferenceInterface([In] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        /// <summary>
        /// Static: acts on the given instance, not on this item.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        /// <summary>
        /// Static like ChangeComponentName; the parent is set on Instance.
        /// </summary>
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Copying into another object is handled by TPersistentHelper; overrides can add fields
        /// specific to this class.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        
        /// <summary>
        /// Copying from Source goes through TPersistentHelper; FLines, FDdeConv and FDdeItem are
        /// not copied here.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        /// <summary>
        /// Goes through TObjectHelper rather than calling Dispose directly.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        
        /// <summary>
        /// The class-level helpers are static and take the class reference as Self explicitly,
        /// usually MetaInstance.
        /// </summary>
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        
        public static System.Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        
        public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        
        /// <summary>
        /// Lookup by name is done by TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        
        /// <summary>
        /// Message routing is done by TObjectHelper; Message is passed by reference, so a handler
        /// can replace it.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        
        /// <summary>
        /// Class reference for TDdeClientItem: the constructor records the type handle, and Create
        /// builds new instances so code holding only the reference can construct items.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass
            : ClassReference
        {
            
            public MetaClass()
                : base()
            {
                this.FInstanceTypeHandle = typeof(TDdeClientItem).TypeHandle;
            }

            /// <summary>
            /// Publishes MetaInstance first and then forces TDdeClientItem's static constructor to
            /// run, which in turn runs Unit's.
            /// </summary>
            static MetaClass()
            {
                MetaInstance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeClientItem).TypeHandle);
            }
            
            /// <summary>
            /// Virtual factory; a derived class reference can override it to build another type.
            /// </summary>
            public virtual object Create(Component AOwner)
            {
                return new TDdeClientItem(AOwner);
            }
            
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
        
        /// <summary>
        /// Forces Unit's static constructor to run before this class is first used.
        /// </summary>
        static TDdeClientItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
