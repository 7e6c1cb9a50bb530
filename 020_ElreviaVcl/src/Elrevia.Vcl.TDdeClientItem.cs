/*
 * A component that attaches to a TDdeClientConv and keeps received DDE text in a string list, with
 * Text showing the first line. Setting DdeConv detaches from the old conversation, asks the new
 * one for free notification, and reapplies the earlier DdeItem name to it. When the conversation
 * is removed, Notification detaches it and clears the item name. The conversation's link calls
 * OnAdvise on a data change, which notifies a designing form and raises OnChange. Most other
 * members forward component, persistence and object calls to shared helpers, and the nested class
 * reference creates instances by owner.
 */
using Elrevia.Delphi;
using System;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Elrevia.Vcl {

  [TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
  [RootDesignerSerializer("", "", false)]
  [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
  public partial class TDdeClientItem : Component, IDisposable, Elrevia.Vcl.IComponentLifecycle, Elrevia.Vcl.IPersistent {
    /// <summary>
    ///   Returns the first line, or an empty string when there are no lines.
    /// </summary>
    internal string GetText() {
      // With Lines holding "Price" and "Volume", Text reads "Price"; later lines never appear in
      // Text, and an empty list gives "" instead of an index error.
      string Result = default;
      if (FLines.Count > 0) Result = FLines.get_Strings(0); else Result = "";
      return Result;
    }

    internal void SetDdeClientConv(TDdeClientConv Val) {
      // The check uses object.Equals, so assigning the conversation that is already attached does
      // nothing at all.
      if (!object.Equals(Val, FDdeClientConv)) {
        // The item name is read before FDdeClientItem is cleared so it can be carried over. For
        // example, moving DdeItem "Price" from conversation A to B calls A.OnDetach and clears the
        // name. It then asks B for free notification and calls SetDdeClientItem("Price") on B.
        var s = DdeItem;
        FDdeClientItem = "";
        // The old conversation is told to drop this item before the field is overwritten.
        if (FDdeClientConv != null) {
          FDdeClientConv.OnDetach(this);
        }

        // Assigning null leaves the item detached with an empty DdeItem, because the saved name is
        // reapplied only when a new conversation is present.
        FDdeClientConv = Val;
        if (FDdeClientConv != null) {
          // This registration lets Notification clear DdeConv when this conversation is removed.
          FDdeClientConv.FreeNotification(this);
          // A null or empty saved name fails this test, so DdeItem stays empty.
          if (s?.Length > 0)
            SetDdeClientItem(s);
        }
      }
    }

    internal void SetText([In] string S) {
    }

    internal void SetLines(TStrings L) {
    }

    /// <summary>
    ///   The event handler for data change
    /// </summary>
    internal void OnAdvise() {
      // The designer is told of a change only at design time, and only when the owner is a form
      // that has a designer. The tests are joined with &&, so the TForm cast and the Designer read
      // run only after the owner is known to inherit from the form class.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && TObjectHelper.InheritsFrom(Delphi.Units.System.ClassOfObject(TComponentHelper.get_Owner(this)), TForm.__n5b1e0a34e8ae09a62a0eb5a3.Instance) && (TComponentHelper.get_Owner(this) as TForm).Designer != null) {
        (TComponentHelper.get_Owner(this) as TForm).Designer.Modified();
      }

      // OnChange runs after the designer notice, with this item as sender, and is skipped when no
      // handler is set.
      if (FOnChange != null) {
        FOnChange(this);
      }
    }

    protected internal virtual void Notification(Component AComponent, TOperation Operation) {
      TComponentHelper.Notification(this, AComponent, Operation);
      // When the attached conversation is being removed, it is told to detach this item, and both
      // DdeConv and DdeItem are cleared. Unlike a DdeConv change, the item name is not kept, so a
      // conversation attached later starts with an empty DdeItem.
      if (Operation == TOperation.opRemove & object.Equals(AComponent, FDdeClientConv)) {
        FDdeClientConv.OnDetach(this);
        FDdeClientConv = null;
        FDdeClientItem = "";
      }
    }
    void Elrevia.Vcl.IComponentLifecycle.Notification(Component AComponent, TOperation Operation) {this.Notification(AComponent, Operation); }

    /// <summary>
    ///   Override the Create constructor to initialize the control's properties<br></br>
    /// to their default values at creation time.;
    /// </summary>
    /// <param name="AOwner">
    /// TComponent<br></br>
    /// </param>
    public TDdeClientItem(Component AOwner) {
      // The owner is set up before the line list is created, and GetText reads FLines, so Text
      // works once the constructor returns.
      TComponentHelper.Create(this, AOwner);
      FLines = new TStringList();
    }

    /// <summary>
    ///   Override the Dispose to destroy internal data.
    /// </summary>
    public new virtual void Dispose() {
      // Disposed_ makes repeated calls do nothing; the line list is freed before the base
      // component is disposed.
      if (!Disposed_) {
        FLines.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    ///   Property Text<br></br>
    /// </summary>
    [Browsable(true)]
    public string Text {
      get {
        string Result = default;
        Result = GetText();
        return Result;
      }
      [param: In]
      set {
        SetText(value);
      }
    }

    /// <summary>
    ///   Property Lines<br></br>
    /// </summary>
    [Browsable(true)]
    public TStrings Lines {
      get {
        TStrings Result = default;
        // Returns the internal list itself, not a copy, so edits made through it change what Text
        // returns.
        Result = FLines;
        return Result;
      }
      set {
        SetLines(value);
      }
    }

    [Browsable(true)]
    public TDdeClientConv DdeConv {
      get {
        TDdeClientConv Result = default;
        Result = FDdeClientConv;
        return Result;
      }
      set {
        // Goes through SetDdeClientConv, which detaches from the old conversation and carries
        // DdeItem over to the new one.
        SetDdeClientConv(value);
      }
    }

    [Browsable(true)]
    public string DdeItem {
      get {
        string Result = default;
        // SetDdeClientConv and Notification reset this name to empty when the conversation changes
        // or is removed; after a change it is restored only through SetDdeClientItem.
        Result = FDdeClientItem;
        return Result;
      }
      [param: In]
      set {
        SetDdeClientItem(value);
      }
    }

    /// <summary>
    /// Only one handler is held, because add replaces whatever is stored: adding h1 and then h2
    /// leaves only h2. Remove clears the field only when the given handler equals the stored one,
    /// so removing h1 afterwards leaves h2 in place.
    /// </summary>
    public event TNotifyEvent OnChange {
      // Synchronized takes the lock on this instance, the same lock used by get_OnChange and
      // set_OnChange, so these accessors do not interleave on one item.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (object.Equals(FOnChange, value)) set_OnChange(null);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() {
      TNotifyEvent Result = default;
      Result = FOnChange;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) {
      FOnChange = Value;
    }

    [return: TComponentName]
    protected internal string GetName() {
      return TComponentHelper.GetName(this);
    }
    [return: TComponentName]
    [SpecialName()]
    public string get_Name() {
      string Result = default;
      Result = GetName();
      return Result;
    }

    /// <summary>
    /// Virtual so subclasses can hook renaming; the explicit IComponentLifecycle member below sends
    /// interface calls to any override.
    /// </summary>
    protected internal virtual void SetName([In, TComponentName] string NewName) {
      TComponentHelper.SetName(this, NewName);
    }
    void Elrevia.Vcl.IComponentLifecycle.SetName(string NewName) {this.SetName(NewName);}

    [SpecialName()]
    public void set_Name([In, TComponentName] string NewName) {
      SetName(NewName);
    }

    public bool stored_Name() {
      return TComponentHelper.stored_Name(this);
    }

    [return: Variant]
    protected internal object GetTag() {
      return TComponentHelper.GetTag(this);
    }

    [Browsable(true)]
    [Variant]
    public object Tag {
      [return: Variant]
      get {
        object Result = default;
        Result = GetTag();
        return Result;
      }
      [param: Variant]
      set {
        SetTag(value);
      }
    }

    protected internal void SetTag([Variant] object Value) {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In, TComponentName] string NewName) {
      TComponentHelper.ChangeName(this, NewName);
    }

    /// <summary>
    /// Each virtual method from here to WriteState has an explicit IPersistent or
    /// IComponentLifecycle member that calls it, so callers through those interfaces reach any
    /// override.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer) {
      TComponentHelper.DefineProperties(this, Filer);
    }
    void Elrevia.Vcl.IPersistent.DefineProperties(TFiler Filer) {this.DefineProperties(Filer); }

    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) {
      TComponentHelper.GetChildren(this, Proc, Root);
    }
    void Elrevia.Vcl.IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root) {this.GetChildren(Proc, Root); }

    protected internal virtual Component GetChildOwner() {
      return TComponentHelper.GetChildOwner(this);
    }
    Component Elrevia.Vcl.IComponentLifecycle.GetChildOwner() {return this.GetChildOwner();}

    protected internal virtual Component GetChildParent() {
      return TComponentHelper.GetChildParent(this);
    }
    Component Elrevia.Vcl.IComponentLifecycle.GetChildParent() {return this.GetChildParent();}

    protected internal virtual MarshalByRefObject GetOwner() {
      return TComponentHelper.GetOwner(this);
    }
    MarshalByRefObject Elrevia.Vcl.IPersistent.GetOwner() {return this.GetOwner();}

    protected internal TComponentSite GetSiteObject() {
      return TComponentHelper.GetSiteObject(this);
    }

    /// <summary>
    /// The signature matches EventHandler, so it can be attached to a Disposed event; the work is
    /// left to TComponentHelper.
    /// </summary>
    protected internal void HandleDisposed(object Sender, EventArgs Args) {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Loaded() {
      TComponentHelper.Loaded(this);
    }
    void Elrevia.Vcl.IComponentLifecycle.Loaded() {this.Loaded(); }

    protected internal virtual void PaletteCreated() {
      TComponentHelper.PaletteCreated(this);
    }
    void Elrevia.Vcl.IComponentLifecycle.PaletteCreated() {this.PaletteCreated(); }

    protected internal virtual void ReadState(TReader Reader) {
      TComponentHelper.ReadState(this, Reader);
    }
    void Elrevia.Vcl.IComponentLifecycle.ReadState(TReader Reader) {this.ReadState(Reader); }

    protected internal void SetAncestor(bool Value) {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value) {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value) {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(Component Child, int Order) {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }
    void Elrevia.Vcl.IComponentLifecycle.SetChildOrder(Component Child, int Order) {this.SetChildOrder(Child, Order); }

    protected internal virtual void Updating() {
      TComponentHelper.Updating(this);
    }
    void Elrevia.Vcl.IComponentLifecycle.Updating() {this.Updating(); }

    protected internal virtual void Updated() {
      TComponentHelper.Updated(this);
    }
    void Elrevia.Vcl.IComponentLifecycle.Updated() {this.Updated(); }

    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }
    void Elrevia.Vcl.IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName) {this.ValidateRename(AComponent, CurName, NewName); }

    protected internal virtual void ValidateContainer(Component AComponent) {
      TComponentHelper.ValidateContainer(this, AComponent);
    }
    void Elrevia.Vcl.IComponentLifecycle.ValidateContainer(Component AComponent) {this.ValidateContainer(AComponent); }

    protected internal virtual void ValidateInsert(Component AComponent) {
      TComponentHelper.ValidateInsert(this, AComponent);
    }
    void Elrevia.Vcl.IComponentLifecycle.ValidateInsert(Component AComponent) {this.ValidateInsert(AComponent); }

    protected internal virtual void WriteState(TWriter Writer) {
      TComponentHelper.WriteState(this, Writer);
    }
    void Elrevia.Vcl.IComponentLifecycle.WriteState(TWriter Writer) {this.WriteState(Writer); }

    /// <summary>
    /// The public component operations below forward to TComponentHelper with this instance as the
    /// component acted on.
    /// </summary>
    public void DestroyComponents() {
      TComponentHelper.DestroyComponents(this);
    }

    public void Destroying() {
      TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(TBasicAction Action) {
      return TComponentHelper.ExecuteAction(this, Action);
    }

    public Component FindComponent([In] string AName) {
      return TComponentHelper.FindComponent(this, AName);
    }

    /// <summary>
    /// SetDdeClientConv makes the matching call on the conversation, passing this item as
    /// AComponent.
    /// </summary>
    public void FreeNotification(Component AComponent) {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(Component AComponent) {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public TComponentEnumerator GetEnumerator() {
      return TComponentHelper.GetEnumerator(this);
    }

    public virtual Component GetParentComponent() {
      return TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath() {
      return TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent() {
      return TComponentHelper.HasParent(this);
    }

    public void InsertComponent(Component AComponent) {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(Component AComponent) {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(Component Value) {
      TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent) {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(TBasicAction Action) {
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In, IInterface] object I) {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In, IInterface] object I, TOperation Operation) {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// These static forms take the component to act on explicitly instead of using this.
    /// </summary>
    public static void ChangeComponentName(Component Instance, [In] string NewName) {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(Component Instance, Component Parent) {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// Assign and AssignTo forward to TPersistentHelper rather than TComponentHelper.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void Elrevia.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest) {this.AssignTo(Dest); }

    public virtual void Assign(MarshalByRefObject Source) {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner() {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: Delphi.TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level queries take a DdeClientItemClass reference as Self and pass it to
    /// TObjectHelper, so they need no instance.
    /// </summary>
    [TMethodAttribute((uint)4)]
    public static string ClassName(DdeClientItemClass Self) {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute((uint)4)]
    public static bool ClassNameIs(DdeClientItemClass Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute((uint)4)]
    [return: Delphi.TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(DdeClientItemClass Self) {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute((uint)4)]
    public static Type ClassInfo(DdeClientItemClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute((uint)4)]
    public static bool InheritsFrom(DdeClientItemClass Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute((uint)4)]
    public static System.Reflection.MemberInfo MethodAddress(DdeClientItemClass Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute((uint)4)]
    public static string MethodName(DdeClientItemClass Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    [CLSCompliant(false), ComVisible(false)]
    public partial class DdeClientItemClass : Delphi.ClassReference {
      /// <summary>
      /// Records TDdeClientItem's type handle, which ties this class reference to the component
      /// type.
      /// </summary>
      public DdeClientItemClass() {
        FInstanceTypeHandle = typeof(TDdeClientItem).TypeHandle;
      }

      /// <summary>
      /// Returns a new TDdeClientItem owned by AOwner, typed as object.
      /// </summary>
      public virtual object CreateDdeClientItem(Component AOwner) {
        object Result = default;
        Result = new TDdeClientItem(AOwner);
        return Result;
      }

      /// <summary>
      /// The registry update is forwarded with this class reference, not with a component instance.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }

      static DdeClientItemClass() {
        // The single class reference is stored in cz before TDdeClientItem's static constructor is
        // forced to run.
        cz = new TDdeClientItem.DdeClientItemClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeClientItem).TypeHandle);
      }

    }

    static TDdeClientItem() {
      // Forces the DdeMan unit's static setup to run before this component is used.
      RuntimeHelpers.RunClassConstructor(typeof(Units.DdeMan).TypeHandle);
    }
  }
}
