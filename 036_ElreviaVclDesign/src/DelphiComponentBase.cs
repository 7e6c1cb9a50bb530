/*
 * Defines a component base class that hands its component and persistence lifecycle to the shared
 * TComponentHelper, TPersistentHelper and TObjectHelper routines, passing itself as the target.
 * That lifecycle covers naming, ownership, streaming, validation, notifications and class queries.
 * Lifecycle hooks are protected virtual methods, and the explicit IComponentLifecycle and
 * IPersistentObject members forward to them. A subclass override is therefore reached whether a
 * caller goes through the class or the interface. The only behaviour added on top of the helpers
 * is a single-handler OnComponentDestroyed event raised on removal notifications, and a nested
 * class reference creates instances with or without an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
  internal partial class DelphiComponentBase : Component, IComponentLifecycle, IPersistentObject
  {
    /// <summary>
    /// Lets the helper process the notification first, then, for opRemove only, raises
    /// OnComponentDestroyed with the removed component; other operations never reach the event.
    /// </summary>
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if ((Operation == TOperation.opRemove) && (OnComponentDestroyedField != null))
        OnComponentDestroyedField(this, AComponent);
    }
    /// <summary>
    /// Interface calls land on the virtual method, so a subclass override of Notification also
    /// handles notifications delivered through IComponentLifecycle.
    /// </summary>
    void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }
    [return: TComponentName]
    protected internal string GetName()
    {
      // Name is read through the helper; get_Name below is the SpecialName accessor that routes to
      // this method.
      return TComponentHelper.GetName(this);
    }
    [SpecialName]
    [return: TComponentName]
    public string get_Name()
    {
      return GetName();
    }
    /// <summary>
    /// Synchronized locks on the instance, so this getter, the setter and the event accessors
    /// serialize against each other on the same object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TComponentDestroyedEvent get_OnComponentDestroyed()
    {
      return OnComponentDestroyedField;
    }
    protected internal virtual void SetName([In] [TComponentName] string NewName)
    {
      // SetName is virtual, so an override also sees names assigned through set_Name and through
      // IComponentLifecycle.
      TComponentHelper.SetName(this, NewName);
    }
    void IComponentLifecycle.SetName(string NewName)
    {
      this.SetName(NewName);
    }
    [SpecialName]
    public void set_Name([In] [TComponentName] string NewName)
    {
      SetName(NewName);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnComponentDestroyed(TComponentDestroyedEvent Value)
    {
      OnComponentDestroyedField = Value;
    }
    /// <summary>
    /// The event holds at most one handler: add replaces any handler already stored, and remove
    /// clears the field only when the given delegate equals the stored one. For example, adding A
    /// then B leaves only B, and removing A afterwards leaves B in place.
    /// </summary>
    [Browsable(false)]
    public event TComponentDestroyedEvent OnComponentDestroyed
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnComponentDestroyed(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnComponentDestroyed() == value)
          set_OnComponentDestroyed(null);
      }
    }
    /// <summary>
    /// Whether Name is written when the component is streamed is decided entirely by
    /// TComponentHelper.
    /// </summary>
    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }
    /// <summary>
    /// Tag is typed as object so any variant value can be stored; reads and writes go through
    /// GetTag and SetTag.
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
    [return: Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }
    protected internal void SetTag([Variant] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }
    /// <summary>
    /// Unlike SetName, ChangeName is not virtual and goes straight to the helper, so subclass
    /// overrides of SetName are bypassed here.
    /// </summary>
    protected internal void ChangeName([In] [TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }
    /// <summary>
    /// DefineProperties, ReadState and WriteState are virtual so subclasses can change what is
    /// persisted; each default just hands this object to the helper.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }
    void IPersistentObject.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }
    /// <summary>
    /// GetChildren, GetChildOwner and GetChildParent together decide which components are
    /// enumerated as children and who owns and parents them; the defaults come from the helper.
    /// </summary>
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }
    void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
    {
      this.GetChildren(Proc, Root);
    }
    protected internal virtual Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }
    Component IComponentLifecycle.GetChildOwner()
    {
      return this.GetChildOwner();
    }
    protected internal virtual Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }
    Component IComponentLifecycle.GetChildParent()
    {
      return this.GetChildParent();
    }
    /// <summary>
    /// Declared with MarshalByRefObject as its return type to match IPersistentObject.GetOwner,
    /// which it backs.
    /// </summary>
    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }
    MarshalByRefObject IPersistentObject.GetOwner()
    {
      return this.GetOwner();
    }
    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }
    /// <summary>
    /// The parameter list matches the EventHandler shape; the helper does all the work.
    /// </summary>
    protected internal void HandleDisposed(object Sender, EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }
    /// <summary>
    /// Loaded, PaletteCreated, Updating and Updated are virtual notification points; an override
    /// that does not call the base method skips the helper's handling.
    /// </summary>
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }
    void IComponentLifecycle.Loaded()
    {
      this.Loaded();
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
    /// <summary>
    /// SetAncestor, SetDesigning, SetInline and SetDesignInstance are non-virtual state setters
    /// passed straight to the helper.
    /// </summary>
    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }
    /// <summary>
    /// SetChildren carries a default of true for callers that honour DefaultParameterValue.
    /// </summary>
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
    /// <summary>
    /// Virtual, and reached through IComponentLifecycle as well, so a subclass can change how a
    /// child's order is recorded.
    /// </summary>
    protected internal virtual void SetChildOrder(Component Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }
    void IComponentLifecycle.SetChildOrder(Component Child, int Order)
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
    /// <summary>
    /// The Validate methods are virtual checks run by the helper by default; a subclass can
    /// override them to change what a rename, container or insertion requires.
    /// </summary>
    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }
    void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }
    protected internal virtual void ValidateContainer(Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }
    void IComponentLifecycle.ValidateContainer(Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }
    protected internal virtual void ValidateInsert(Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }
    void IComponentLifecycle.ValidateInsert(Component AComponent)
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
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class DelphiComponentBaseClass : ClassReference
    {
      public DelphiComponentBaseClass()
      {
        // Records the instance type handle so this class reference describes DelphiComponentBase.
        FInstanceTypeHandle = typeof(DelphiComponentBase).TypeHandle;
      }
      static DelphiComponentBaseClass()
      {
        // Sets the shared Instance first, then forces DelphiComponentBase's static constructor,
        // which runs VclFormContainer's.
        Instance = new DelphiComponentBaseClass();
        RuntimeHelpers.RunClassConstructor(typeof(DelphiComponentBase).TypeHandle);
      }
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
      /// <summary>
      /// CreateWithOwner goes through the owner-taking constructor; CreateStandalone uses the
      /// parameterless one, which skips TComponentHelper.Create entirely.
      /// </summary>
      public virtual object CreateWithOwner(Component AOwner)
      {
        object AResult = new DelphiComponentBase(AOwner);
        return AResult;
      }
      public virtual object CreateStandalone()
      {
        object AResult = new DelphiComponentBase();
        return AResult;
      }
    }
    static DelphiComponentBase()
    {
      // Forces VclFormContainer's static initialization before DelphiComponentBase is first used.
      RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
    }
    public DelphiComponentBase(Component AOwner)
    {
      // All ownership and lifecycle setup for an owned instance happens in
      // TComponentHelper.Create; the parameterless constructor below does none of it.
      TComponentHelper.Create(this, AOwner);
    }
    public DelphiComponentBase()
    {
    }
    /// <summary>
    /// The public operations from here on cover destroying, finding, free notifications, child
    /// insertion and removal, parenting and actions, and each delegates to TComponentHelper with
    /// this instance as the target.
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
    /// <summary>
    /// IsImplementorOf and ReferenceInterface take the interface as a plain object marked
    /// IInterface.
    /// </summary>
    public bool IsImplementorOf([In] [IInterface] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }
    public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }
    /// <summary>
    /// These static forms work on any Component, not only DelphiComponentBase instances.
    /// </summary>
    public static void ChangeComponentName(Component Instance, [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }
    public static void SetComponentParent(Component Instance, Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }
    /// <summary>
    /// AssignTo is virtual and reached through IPersistentObject; Assign is the public entry point,
    /// and both use TPersistentHelper.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void IPersistentObject.AssignTo(MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }
    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }
    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    public void Free()
    {
      // Free, ClassType and the class-reference statics use TObjectHelper; the statics take the
      // class reference as Self.
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    [TMethod(4u)]
    public static string ClassName(DelphiComponentBaseClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(DelphiComponentBaseClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(DelphiComponentBaseClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(DelphiComponentBaseClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(DelphiComponentBaseClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(DelphiComponentBaseClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(DelphiComponentBaseClass Self, System.Reflection.MemberInfo ACode)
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
  }
}
