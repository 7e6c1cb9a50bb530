/*
 * Defines an action object and the link objects that bind clients to it. A TBasicActionLink
 * attaches through SetAction, which calls the action's RegisterChanges to append the link to
 * FClients, and detaches through UnRegisterChanges. Setting a new OnExecute handler on the action
 * passes it to every registered link and then raises OnChange. Executing through a link first
 * stores the caller as the action's ActionComponent and then runs the action's OnExecute handler.
 * The action watches ActionComponent with free notifications so the field is cleared when that
 * component is removed, and Destroy detaches every remaining link before marking the action
 * disposed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using TClassReference = Elrevia.Delphi.ClassReference;
using bs = Elrevia.Vcl.Classes.IPersistentHelper;
using bn = Elrevia.Vcl.Classes.IVclComponent;
namespace Elrevia.Vcl.Classes
{
  /// <summary>
  /// Attribute type placed on string parameters and return values that carry a component name;
  /// GetImplType reports string as the underlying type.
  /// </summary>
  public class TComponentName : TUniqueTypeModifier
  {
    public static Type GetImplType()
    {
      return typeof(string);
    }

    public TComponentName() : base()
    {
    }
  }

  [ToolboxItem(false), RootDesignerSerializer("", "", false)]
  public partial class TBasicAction : Component, IDisposable, bn, bs
  {
    /// <summary>
    /// The component that last triggered the action. It is written through SetActionComponent so
    /// the free-notification registration follows it, and Notification clears it when that
    /// component is removed.
    /// </summary>
    internal Component FActionComponent;
    internal TNotifyEvent FOnChange;
    internal TNotifyEvent FOnExecute;
    internal TNotifyEvent FOnUpdate;
    /// <summary>
    /// Registered TBasicActionLink objects in registration order. RegisterChanges fills it,
    /// UnRegisterChanges empties it, and SetOnExecute and Destroy walk it.
    /// </summary>
    protected internal TList FClients;
    /// <summary>
    /// Set at the end of Destroy; once it is true, later Destroy or Dispose calls return at once.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Swaps the watched component: the old one stops sending free notifications to this action
    /// before the field changes, and the new one is asked to send them. Passing the current value
    /// does nothing, and passing null only drops the old registration.
    /// </summary>
    internal void SetActionComponent([In] Component Value)
    {
      if (object.Equals(this.FActionComponent, Value))
        return;
      if (this.FActionComponent != null)
        TComponentHelper.RemoveFreeNotification(this.FActionComponent, this);
      this.FActionComponent = Value;
      if (this.FActionComponent == null)
        return;
      TComponentHelper.FreeNotification(this.FActionComponent, this);
    }

    [return: TComponentName]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    protected internal virtual void SetName([In, TComponentName] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    /// <summary>
    /// The explicit interface members forward to the protected virtual methods, so calls made
    /// through the interface reach any override in a descendant.
    /// </summary>
    void bn.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    /// <summary>
    /// Raises OnChange with the action itself as sender, and does nothing when no handler is set.
    /// </summary>
    protected internal virtual void Change()
    {
      if (this.FOnChange == null)
        return;
      this.FOnChange((object) this);
    }

    /// <summary>
    /// Gives the new handler to every registered link before storing it, then raises OnChange. The
    /// base link's SetOnExecute is empty, so only link descendants that override it react.
    /// </summary>
    protected internal virtual void SetOnExecute(TNotifyEvent Value)
    {
      for (int i = 0; i <= this.FClients.Count - 1; i++)
        (this.FClients[i] as TBasicActionLink).SetOnExecute(Value);
      this.FOnExecute = Value;
      this.Change();
    }

    /// <summary>
    /// Synchronized makes each accessor lock the action instance, so reads and writes of the
    /// handler field do not interleave.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TNotifyEvent get_OnChange()
    {
      return this.FOnChange;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnChange(TNotifyEvent Value)
    {
      this.FOnChange = Value;
    }

    /// <summary>
    /// The event holds one handler only: add replaces whatever was stored. Remove clears the field
    /// only when it receives the very delegate currently stored, and otherwise leaves the field as
    /// it is.
    /// </summary>
    [Browsable(false)]
    protected internal event TNotifyEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object) this.get_OnChange() != (object) value)
          return;
        this.set_OnChange((TNotifyEvent) null);
      }
    }

    /// <summary>
    /// The helper does its standard handling first; then the action forgets ActionComponent if the
    /// removed component is the watched one, so the field stops pointing at the removed component.
    /// </summary>
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove && object.Equals(AComponent, this.ActionComponent))
        this.FActionComponent = null;
    }

    void bn.Notification(Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    /// <summary>
    /// Gives direct access to the client list; assigning replaces the list that RegisterChanges,
    /// UnRegisterChanges and Destroy operate on.
    /// </summary>
    protected internal TList Clients
    {
      get
      {
        return this.FClients;
      }
      set
      {
        this.FClients = value;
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

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    protected internal void ChangeName([In] [TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void bs.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void bn.GetChildren(TGetChildProc Proc, Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    Component bn.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    Component bn.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    MarshalByRefObject bs.GetOwner()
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

    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }

    void bn.Loaded()
    {
      this.Loaded();
    }

    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void bn.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void bn.ReadState(TReader Reader)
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

    void bn.SetChildOrder(Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void bn.Updating()
    {
      this.Updating();
    }

    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void bn.Updated()
    {
      this.Updated();
    }

    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void bn.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void bn.ValidateContainer(Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void bn.ValidateInsert(Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void bn.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }

    /// <summary>
    /// This method and the members that follow, down to SetComponentParent, forward unchanged to
    /// TComponentHelper and pass this action as the component.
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

    public bool ReferenceInterface([In] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(Component Instance, [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(Component Instance, Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// The persistence members forward to TPersistentHelper, and the object members further down
    /// forward to TObjectHelper, each with this action as the instance.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void bs.AssignTo(MarshalByRefObject Dest)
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
      TObjectHelper.Free((object) this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClassReference ClassType()
    {
      return TObjectHelper.ClassType((object) this);
    }

    /// <summary>
    /// The static class methods take the class reference explicitly as Self instead of working on
    /// an instance.
    /// </summary>
    public static string ClassName(TClassReference Self)
    {
      return TObjectHelper.ClassName((TClassReference)Self);
    }

    public static bool ClassNameIs(TClassReference Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs((TClassReference)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static TClassReference ClassParent(TClassReference Self)
    {
      return TObjectHelper.ClassParent((TClassReference)Self);
    }

    public static Type ClassInfo(TClassReference Self)
    {
      return TObjectHelper.ClassInfo((TClassReference)Self);
    }

    public static bool InheritsFrom(TClassReference Self, TClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((TClassReference)Self, AClass);
    }

    public static MemberInfo MethodAddress(TClassReference Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress((TClassReference)Self, AName);
    }

    public static string MethodName(TClassReference Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((TClassReference)Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress((object) this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch((object) this, ref Message);
    }

    /// <summary>
    /// The helper's Create runs first with the owner, and only then is the client list created, so
    /// FClients is non-null once the constructor returns.
    /// </summary>
    public TBasicAction(Component AOwner) : base()
    {
      TComponentHelper.Create(this, AOwner);
      this.FClients = new TList();
    }

    /// <summary>
    /// Dispose only delegates, so Dispose and Destroy perform the same teardown.
    /// </summary>
    public virtual void Dispose()
    {
      this.Destroy();
    }

    /// <summary>
    /// The destructor under its own name, which descendants override; Dispose calls it.
    /// </summary>
    public virtual void Destroy()
    {
      // Second and later calls return here, so the teardown runs once.
      if (this.Disposed_)
        return;
      // The base Component disposal runs before the action's own cleanup.
      base.Dispose();
      // Stops the free notifications from the watched component so that it does not call back into
      // a destroyed action.
      if (this.ActionComponent != null)
        TComponentHelper.RemoveFreeNotification(this.ActionComponent, this);
      // Unregisters from the tail until the list is empty. Each pass removes one entry and sets
      // that link's FAction to null. Example: with links L1, L2 and L3, the passes remove L3, then
      // L2, then L1.
      while (this.FClients.Count > 0)
        this.UnRegisterChanges(this.FClients.Last() as TBasicActionLink);
      this.Disposed_ = true;
    }

    /// <summary>
    /// The base answer is that the action handles no target; UpdateTarget and ExecuteTarget below
    /// are empty hooks.
    /// </summary>
    public virtual bool HandlesTarget(object Target)
    {
      return false;
    }

    public virtual void UpdateTarget(object Target)
    {
    }

    public virtual void ExecuteTarget(object Target)
    {
    }

    /// <summary>
    /// Returns false when no OnExecute handler is set, so the caller can tell that the action did
    /// nothing. Otherwise it calls the handler with the action as sender and returns true.
    /// </summary>
    public virtual bool Execute()
    {
      if (this.FOnExecute == null)
        return false;
      this.FOnExecute((object) this);
      return true;
    }

    /// <summary>
    /// Attaches a link by pointing its FAction here and appending it to FClients. Duplicates are
    /// not checked, so registering the same link twice stores it twice.
    /// </summary>
    public void RegisterChanges(TBasicActionLink Value)
    {
      Value.FAction = (TBasicAction) this;
      this.FClients.Add((object) Value);
    }

    /// <summary>
    /// Removes only the first entry equal to Value and clears that link's FAction. A link that is
    /// not in the list is left untouched, FAction included.
    /// </summary>
    public void UnRegisterChanges(TBasicActionLink Value)
    {
      for (int i = 0; i <= this.FClients.Count - 1; i++)
        if (object.Equals(this.FClients[i], Value))
        {
          Value.FAction = (TBasicAction) null;
          this.FClients.Delete(i);
          break;
        }
    }

    /// <summary>
    /// Follows the same contract as Execute, but uses the OnUpdate handler.
    /// </summary>
    public virtual bool Update()
    {
      if (this.FOnUpdate == null)
        return false;
      this.FOnUpdate((object) this);
      return true;
    }

    /// <summary>
    /// Setting the property goes through SetActionComponent, so the free-notification registration
    /// follows the new value.
    /// </summary>
    [Browsable(false)]
    public Component ActionComponent
    {
      get
      {
        return this.FActionComponent;
      }
      [param: In]
      set
      {
        this.SetActionComponent(value);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExecute()
    {
      return this.FOnExecute;
    }

    /// <summary>
    /// Every set, whether through this accessor or through the event, goes through SetOnExecute.
    /// Linked clients are updated and OnChange is raised each time, even when the handler is
    /// cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExecute(TNotifyEvent Value)
    {
      this.SetOnExecute(Value);
    }
    
    [Browsable(false)]
    public event TNotifyEvent OnExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnExecute(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object) this.get_OnExecute() != (object) value)
          return;
        this.set_OnExecute((TNotifyEvent) null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnUpdate()
    {
      return this.FOnUpdate;
    }

    /// <summary>
    /// Unlike OnExecute, setting OnUpdate only stores the handler: no link is told and OnChange is
    /// not raised.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUpdate(TNotifyEvent Value)
    {
      this.FOnUpdate = Value;
    }

    [Browsable(false)]
    public event TNotifyEvent OnUpdate
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnUpdate(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object) this.get_OnUpdate() != (object) value)
          return;
        this.set_OnUpdate((TNotifyEvent) null);
      }
    }

    /// <summary>
    /// Name is exposed as SpecialName accessor methods that pass through GetName and SetName, so an
    /// override of SetName also applies here.
    /// </summary>
    [SpecialName]
    [return: TComponentName]
    public string get_Name()
    {
      return this.GetName();
    }

    [SpecialName]
    public void set_Name([In, TComponentName] string NewName)
    {
      this.SetName(NewName);
    }

    /// <summary>
    /// Tag is read and written through the component helper rather than through a field of this
    /// class.
    /// </summary>
    [Browsable(true), Variant]
    public object Tag
    {
      [return: Variant]
      get
      {
        return this.GetTag();
      }
      [param: Variant]
      set
      {
        this.SetTag(value);
      }
    }

    /// <summary>
    /// Forces the static initialization of the Unit type to run before any member of TBasicAction
    /// executes.
    /// </summary>
    static TBasicAction()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// The class reference of TBasicAction ("class of TBasicAction"), which action registration
    /// takes; descendants' references derive from it.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class MetaTBasicAction : TClassReference
    {
      public static readonly MetaTBasicAction Instance = new MetaTBasicAction();
      public MetaTBasicAction() { FInstanceTypeHandle = typeof(TBasicAction).TypeHandle; }
    }
  }

  public partial class TBasicActionLink : IDisposable
  {
    /// <summary>
    /// Handler raised by Change; it receives the linked action, not the link, as sender.
    /// </summary>
    internal TNotifyEvent FOnChange;
    /// <summary>
    /// The linked action, or null. SetAction, RegisterChanges and UnRegisterChanges keep it in step
    /// with the action's FClients.
    /// </summary>
    protected internal TBasicAction FAction;
    protected internal bool Disposed_;

    /// <summary>
    /// Empty hook that the constructor calls with the client object; the base link stores nothing.
    /// </summary>
    protected internal virtual void AssignClient(object AClient)
    {
    }

    /// <summary>
    /// Does nothing when no handler is set; otherwise it passes FAction, which may be null, as the
    /// sender.
    /// </summary>
    protected internal virtual void Change()
    {
      if (this.FOnChange == null)
        return;
      this.FOnChange((object) this.FAction);
    }

    protected internal virtual bool IsOnExecuteLinked()
    {
      return true;
    }

    /// <summary>
    /// Leaves the old action's client list first, then stores the new action and registers with it.
    /// Assigning the same action does nothing, and assigning null only detaches. RegisterChanges
    /// then sets FAction again to the same value.
    /// </summary>
    protected internal virtual void SetAction(TBasicAction Value)
    {
      if (object.Equals(Value, this.FAction))
        return;
      if (this.FAction != null)
        this.FAction.UnRegisterChanges(this);
      this.FAction = Value;
      if (Value == null)
        return;
      Value.RegisterChanges(this);
    }

    protected internal virtual void SetOnExecute(TNotifyEvent Value)
    {
    }

    public void Free()
    {
      TObjectHelper.Free((object) this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClassReference ClassType()
    {
      return TObjectHelper.ClassType((object) this);
    }

    public static string ClassName(TClassReference Self)
    {
      return TObjectHelper.ClassName((TClassReference)Self);
    }

    public static bool ClassNameIs(TClassReference Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs((TClassReference)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static TClassReference ClassParent(TClassReference Self)
    {
      return TObjectHelper.ClassParent((TClassReference)Self);
    }

    public static Type ClassInfo(TClassReference Self)
    {
      return TObjectHelper.ClassInfo((TClassReference)Self);
    }

    public static bool InheritsFrom(TClassReference Self, TClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((TClassReference)Self, AClass);
    }

    public static MemberInfo MethodAddress(TClassReference Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress((TClassReference)Self, AName);
    }

    public static string MethodName(TClassReference Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((TClassReference)Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress((object) this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch((object) this, ref Message);
    }

    /// <summary>
    /// AssignClient is a virtual call from the constructor, so an override runs before the body of
    /// the descendant's own constructor.
    /// </summary>
    public TBasicActionLink(object AClient) : base()
    {
      this.AssignClient(AClient);
    }

    /// <summary>
    /// The first call detaches the link from its action and marks it disposed; later calls return
    /// at once.
    /// </summary>
    public virtual void Dispose()
    {
      if (this.Disposed_)
        return;
      if (this.FAction != null)
        this.FAction.UnRegisterChanges(this);
      this.Disposed_ = true;
    }

    /// <summary>
    /// FAction must be set, or this throws. The caller, or null by default, becomes the action's
    /// ActionComponent before the action runs. The result is the action's Execute result, which is
    /// false when the action has no OnExecute handler.
    /// </summary>
    public virtual bool Execute([DefaultParameterValue(null)] Component AComponent)
    {
      this.FAction.ActionComponent = AComponent;
      return this.FAction.Execute();
    }

    /// <summary>
    /// Forwards to the action, so FAction must be set.
    /// </summary>
    public virtual bool Update()
    {
      return this.FAction.Update();
    }

    /// <summary>
    /// Assignment goes through SetAction so that the action's client list stays in step.
    /// </summary>
    [Browsable(false)]
    public TBasicAction Action
    {
      get
      {
        return this.FAction;
      }
      set
      {
        this.SetAction(value);
      }
    }

    /// <summary>
    /// OnChange here follows the same one-handler rule as the action's events: add replaces, and
    /// remove clears only a matching delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange()
    {
      return this.FOnChange;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value)
    {
      this.FOnChange = Value;
    }

    [Browsable(false)]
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
        if ((object) this.get_OnChange() != (object) value)
          return;
        this.set_OnChange((TNotifyEvent) null);
      }
    }

    /// <summary>
    /// Forces the static initialization of the Unit type to run before any member of
    /// TBasicActionLink executes.
    /// </summary>
    static TBasicActionLink()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// Class reference for TBasicActionLink. Instance is a shared ready-made reference, and the
    /// constructor binds it to this type's handle.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class MetaTBasicActionLink : TClassReference
    {
      public static readonly MetaTBasicActionLink Instance = new MetaTBasicActionLink();
      public MetaTBasicActionLink() { FInstanceTypeHandle = typeof(TBasicActionLink).TypeHandle; }
    }
  }
}
