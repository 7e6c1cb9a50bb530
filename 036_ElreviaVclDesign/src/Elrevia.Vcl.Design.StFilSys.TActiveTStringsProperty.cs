/*
 * Lets an IDE module edit one string-list property of a component by holding the component, the
 * property name, the module, a form editor and a disk age. Changing the component first reports
 * the old one as removed, which closes any open module, and then looks up the module named after
 * the new component's owner. Renaming either the component or its owner rebuilds the
 * "Owner.Component.Property" path and writes it both into the shared StringsFileSystem.wn list and
 * into the module's FileName. Disposing removes this instance from that list and drops the module.
 * The remaining members forward component, persistence and class-reference calls to the
 * TComponentHelper, TPersistentHelper and TObjectHelper classes.
 */
namespace Elrevia.Vcl.Design
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Studio.ToolsAPI;
    using System.ComponentModel;
    using System;
    using System.Reflection;
    
    
    [TUnitName("Elrevia.Vcl.Design.StFilSys")]
    public partial class TActiveTStringsProperty : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentLifecycle, Elrevia.Vcl.IPersistentObject
    {
        
        /// <summary>
        /// Replaces the held module with c, and passing null clears it. The previous module is
        /// dropped without being closed; in this class only Notification closes a module.
        /// </summary>
        internal void SetModule([System.Runtime.InteropServices.InAttribute()] Elrevia.Studio.ToolsAPI.IOTAModule c)
        {
            if ((ye != null))
            {
                ye = null;
            }
            ye = c;
        }
        
        /// <summary>
        /// Switches the tracked component. The old one is reported as removed before the new one is
        /// registered and its owner's module is looked up.
        /// </summary>
        internal void SetComponent(Component c)
        {
            // Reassigning the same component does nothing, so no module is closed and no lookup is
            // repeated.
            if ((!(object.Equals(c, yc))))
            {
                if ((yc != null))
                {
                    // This instance's own Notification receives the old component with opRemove,
                    // so it closes the current module if one is set. The old component is then
                    // told that this instance is going away.
                    Notification(yc, TOperation.opRemove);
                    (yc as bt).Notification(this, TOperation.opRemove);
                    // The form editor belongs to the old component's module, so it is cleared
                    // before any new lookup.
                    yf = null;
                }
                yc = c;
                // A null component leaves the instance with no component and no form editor.
                if ((yc != null))
                {
                    // Registers for free notification, so destroying the new component later runs
                    // Notification with opRemove and closes the module.
                    TComponentHelper.FreeNotification(yc, this);
                    Elrevia.Studio.ToolsAPI.IOTAModuleServices d = ((Elrevia.Studio.ToolsAPI.IOTAModuleServices)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAModuleServices))));
                    // The module is found by the name of the component's owner. For example, a
                    // Memo1 owned by Form1 looks up the module named Form1.
                    Elrevia.Studio.ToolsAPI.IOTAModule e = d.FindModule(TComponentHelper.get_Name(TComponentHelper.get_Owner(yc)));
                    // Takes the module's last file editor (index ModuleFileCount - 1, which is 1
                    // for a module with two files) and keeps it as a form editor.
                    yf = ((Elrevia.Studio.ToolsAPI.IOTAFormEditor)(e.ModuleFileEditors((e.ModuleFileCount - 1))));
                }
            }
        }
        
        /// <summary>
        /// Runs the standard component notification first. It then closes the held module, passing
        /// true, only when the tracked component is being removed and a module is set; any other
        /// component or operation gets only the standard handling.
        /// </summary>
        protected internal  virtual void Notification([System.Runtime.InteropServices.InAttribute()] Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if ((object.Equals(AComponent, yc) && ((Operation == TOperation.opRemove) && (ye != null))))
            {
                ye.Close(true);
            }
        }
        
        /// <summary>
        /// Interface calls are routed to the virtual method, so an override also applies when the
        /// lifecycle interface is used. The same pattern holds for every explicit interface member
        /// below.
        /// </summary>
        void Elrevia.Vcl.IComponentLifecycle.Notification([System.Runtime.InteropServices.InAttribute()] Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }
        
        /// <summary>
        /// The component base is set up with AOwner before SetComponent registers this instance
        /// with AComponent. The property name is stored last because SetComponent does not read it.
        /// </summary>
        public TActiveTStringsProperty(Component AOwner, Component AComponent, [System.Runtime.InteropServices.InAttribute()] string APropertyName)
        {
            TComponentHelper.Create(this, AOwner);
            SetComponent(AComponent);
            yd = APropertyName;
        }
        
        /// <summary>
        /// The Disposed_ guard makes a second call do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if ((!(Disposed_)))
            {
                TStringList c = Elrevia.Vcl.Design.Units.StFilSys.StringsFileSystem.wn;
                // Finds this instance's entry in the shared list by its object rather than by its
                // text, so a renamed path still locates it.
                c.Delete(((TStrings)(c)).IndexOfObject(this));
                SetModule(null);
                // The list entry and the module are released before the base component is
                // disposed, and the flag is set only after all of these steps.
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Rebuilds the path "Owner.Component.Property" after a rename of either the tracked
        /// component or its owner.
        /// </summary>
        public void RenameComponent([System.Runtime.InteropServices.InAttribute()] string OldName, [System.Runtime.InteropServices.InAttribute()] string NewName)
        {
            string c = null;
            // The names are compared without regard to case. For example, with owner Form1,
            // component Memo1 and property Lines, renaming Memo1 to Memo2 gives
            // "Form1.Memo2.Lines".
            if ((Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(yc), OldName) == 0))
            {
                c = Elrevia.Vcl.Units.SysUtils.Format("%s.%s.%s", new object[] {
                            TComponentHelper.get_Name(TComponentHelper.get_Owner(yc)),
                            NewName,
                            yd});
            }
            else
            {
                // When the owner matches instead, renaming Form1 to Form2 gives
                // "Form2.Memo1.Lines". The component's own name is checked first, so it wins if
                // both names match.
                if ((Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(TComponentHelper.get_Owner(yc)), OldName) == 0))
                {
                    c = Elrevia.Vcl.Units.SysUtils.Format("%s.%s.%s", new object[] {
                                NewName,
                                TComponentHelper.get_Name(yc),
                                yd});
                }
            }
            // A non-empty path is written both to the shared list at index yg and to the module's
            // FileName, which keeps the two in step.
            if ((Elrevia.Delphi.Units.System.CompareStr(c, "") != 0))
            {
                ((TStrings)(Elrevia.Vcl.Design.Units.StFilSys.StringsFileSystem.wn)).set_Strings(yg, c);
                ye.FileName = c;
            }
        }
        
        /// <summary>
        /// The setter goes through SetModule and the getter returns the held module.
        /// Browsable(false) keeps this property out of design-time property grids.
        /// </summary>
        [Browsable(false)]
        public Elrevia.Studio.ToolsAPI.IOTAModule Module
        {
            get
            {
                Elrevia.Studio.ToolsAPI.IOTAModule c = ye;
                return c;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set
            {
                SetModule(value);
            }
        }
        
        /// <summary>
        /// The setter goes through SetComponent, so assigning here also closes the old module and
        /// looks up the new owner's module.
        /// </summary>
        [Browsable(false)]
        public Component Component
        {
            get
            {
                Component c = yc;
                return c;
            }
            set
            {
                SetComponent(value);
            }
        }
        
        /// <summary>
        /// A plain stored value with no side effects. Changing it does not update the path in the
        /// shared list or the module's FileName.
        /// </summary>
        [Browsable(false)]
        public string PropertyName
        {
            get
            {
                string c = yd;
                return c;
            }
            set
            {
                yd = value;
            }
        }
        
        /// <summary>
        /// A plain stored value. TStringsStream reads it as the modify time of a new stream and
        /// writes it back when a modified stream is destroyed.
        /// </summary>
        [Browsable(false)]
        public int DiskAge
        {
            get
            {
                int c = b;
                return c;
            }
            set
            {
                b = value;
            }
        }
        
        /// <summary>
        /// From here on, the component members forward to TComponentHelper with this instance as
        /// the target, so name, tag, streaming, ownership and validation behave like any
        /// helper-managed component.
        /// </summary>
        [return: Elrevia.Delphi.TComponentNameAttribute()]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }
        
        [return: Elrevia.Delphi.TComponentNameAttribute()]
        [System.Runtime.CompilerServices.SpecialName()]
        public string get_Name()
        {
            string c = this.GetName();
            return c;
        }
        
        protected internal  virtual void SetName([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.TComponentNameAttribute()] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.SetName(string NewName)
        {
            this.SetName(NewName);
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Name([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.TComponentNameAttribute()] string NewName)
        {
            this.SetName(NewName);
        }
        
        /// <summary>
        /// Whether the name is written when the component is streamed is decided by
        /// TComponentHelper.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        
        [return: Elrevia.Delphi.VariantAttribute()]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }
        
        /// <summary>
        /// Unlike this class's own properties, Tag stays browsable. It is stored through
        /// TComponentHelper rather than in a field of this class.
        /// </summary>
        [Browsable(true)]
        [Elrevia.Delphi.VariantAttribute()]
        public object Tag
        {
            [return: Elrevia.Delphi.VariantAttribute()]
            get
            {
                object c = this.GetTag();
                return c;
            }
            [param: Elrevia.Delphi.VariantAttribute()]
            set
            {
                this.SetTag(value);
            }
        }
        
        protected internal void SetTag([Elrevia.Delphi.VariantAttribute()] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }
        
        protected internal void ChangeName([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.TComponentNameAttribute()] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        
        protected internal  virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }
        
        void Elrevia.Vcl.IPersistentObject.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        
        protected internal  virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }
        
        protected internal  virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        
        Component Elrevia.Vcl.IComponentLifecycle.GetChildOwner()
        {
            return this.GetChildOwner();
        }
        
        protected internal  virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        
        Component Elrevia.Vcl.IComponentLifecycle.GetChildParent()
        {
            return this.GetChildParent();
        }
        
        protected internal  virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        
        System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }
        
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }
        
        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        
        protected internal  virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.Loaded()
        {
            this.Loaded();
        }
        
        protected internal  virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.PaletteCreated()
        {
            this.PaletteCreated();
        }
        
        protected internal  virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }
        
        /// <summary>
        /// SetChildren defaults to true when the caller omits it.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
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
        
        protected internal  virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }
        
        protected internal  virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.Updating()
        {
            this.Updating();
        }
        
        protected internal  virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.Updated()
        {
            this.Updated();
        }
        
        protected internal  virtual void ValidateRename(Component AComponent, [System.Runtime.InteropServices.InAttribute()] string CurName, [System.Runtime.InteropServices.InAttribute()] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal  virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }
        
        protected internal  virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }
        
        protected internal  virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        
        void Elrevia.Vcl.IComponentLifecycle.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }
        
        /// <summary>
        /// The public component operations below, including ownership, free notification, actions
        /// and enumeration, all forward to TComponentHelper with this instance.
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
        
        public Component FindComponent([System.Runtime.InteropServices.InAttribute()] string AName)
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
        
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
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
        
        public bool IsImplementorOf([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.IInterfaceAttribute()] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        
        public bool ReferenceInterface([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.IInterfaceAttribute()] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        /// <summary>
        /// These static members take the target component as a parameter instead of using this
        /// instance.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [System.Runtime.InteropServices.InAttribute()] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Assignment between persistent objects is handled by TPersistentHelper, in both
        /// directions.
        /// </summary>
        protected internal  virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        /// <summary>
        /// Free and ClassType forward to TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ActiveTStringsPropertyClass : Elrevia.Delphi.ClassReference
        {
            
            /// <summary>
            /// Each instance of this class reference is bound to the TActiveTStringsProperty type
            /// through its type handle.
            /// </summary>
            public ActiveTStringsPropertyClass()
                : 
                    base()
            {
                FInstanceTypeHandle = typeof(TActiveTStringsProperty).TypeHandle;
            }
            
            /// <summary>
            /// Creates the shared class reference in ant and then forces TActiveTStringsProperty's
            /// static constructor to run, which in turn runs the StFilSys unit's static
            /// constructor.
            /// </summary>
            static ActiveTStringsPropertyClass()
            {
                ant = new ActiveTStringsPropertyClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActiveTStringsProperty).TypeHandle);
            }

            /// <summary>
            /// Builds an instance through the three-argument constructor and returns it typed as
            /// object.
            /// </summary>
            public virtual object CreateInstance(Component AOwner, Component AComponent, [System.Runtime.InteropServices.InAttribute()] string APropertyName)
            {
                object c = new TActiveTStringsProperty(AOwner, AComponent, APropertyName);
                return c;
            }
            
            /// <summary>
            /// Registry updates are forwarded to TComponentHelper with this class reference.
            /// </summary>
            protected internal  virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.InAttribute()] string ClassID, [System.Runtime.InteropServices.InAttribute()] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }

        /// <summary>
        /// These class-level methods take the class reference as Self in place of an instance and
        /// forward to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(ActiveTStringsPropertyClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(ActiveTStringsPropertyClass Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ActiveTStringsPropertyClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static System.Type ClassInfo(ActiveTStringsPropertyClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(ActiveTStringsPropertyClass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ActiveTStringsPropertyClass Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(ActiveTStringsPropertyClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// Field lookup by name and message dispatch are done by TObjectHelper on this instance.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Makes sure the StFilSys unit's static constructor has run before this type is used.
        /// </summary>
        static TActiveTStringsProperty()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.StFilSys).TypeHandle);
        }
    }
}
