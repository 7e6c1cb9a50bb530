/*
 * A data-module component that forwards almost all of its component, persistence and object
 * behaviour to the static TComponentHelper, TPersistentHelper and TObjectHelper, passing itself as
 * the instance. Its own state is a design size and a design offset. These are streamed through
 * DefineProperties as custom properties, and the DoWrite* predicates decide whether each one is
 * written. Construction registers the module through Unit.AddDataModule when that hook is set.
 * Dispose runs the OnDestroy handler, unregisters the module and disposes the base while holding
 * the global namespace writer lock. OnCreate and OnDestroy each hold at most one handler, and
 * exceptions they raise are passed to Unit.ApplicationHandleException when that hook is set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Classes {
  /// <summary>Marker type of the CreateNew constructor (TService passes default(TCreateNewMarker)).</summary>
  public enum TCreateNewMarker { CreateNew }
  public delegate void TDataModuleProc(TDataModule DataModule);

  [System.ComponentModel.ToolboxItemAttribute(false)]
  [System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
  public partial class TDataModule : System.ComponentModel.Component, System.IDisposable, IVclComponent, IPersistentHelper {
    /// <summary>
    /// Carries the streaming ancestor into each DoWrite* predicate during one DefineProperties
    /// call. It is passed by ref, so the four calls share a single struct without copying it.
    /// </summary>
    private struct TDefinePropertiesFrame {
      public TDataModule Ancestor;
    }

    /// <summary>
    /// X holds the streamed Width and Y the streamed Height, as the _Read/_Write pairs below show.
    /// </summary>
    internal TPoint FDesignSize;
    /// <summary>
    /// X holds the streamed HorizontalOffset and Y the VerticalOffset.
    /// </summary>
    internal TPoint FDesignOffset;
    internal TNotifyEvent FOnCreate;
    internal TNotifyEvent FOnDestroy;
    /// <summary>
    /// Set only at the end of a completed Dispose, so later Dispose calls do nothing.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// Reads the identifier and discards it, which keeps the reader positioned on the next
    /// property. No writer is registered for it, so it is never written back.
    /// </summary>
    internal void _ReadOldCreateOrder(TReader Reader) {
      Reader.ReadIdent();
    }

    internal void _ReadHeight(TReader Reader) {
      FDesignSize.Y = Reader.ReadInteger();
    }

    internal void _ReadHorizontalOffset(TReader Reader) {
      FDesignOffset.X = Reader.ReadInteger();
    }

    internal void _ReadVerticalOffset(TReader Reader) {
      FDesignOffset.Y = Reader.ReadInteger();
    }

    internal void _ReadWidth(TReader Reader) {
      FDesignSize.X = Reader.ReadInteger();
    }

    internal void _WriteWidth(TWriter Writer) {
      Writer.WriteInteger(FDesignSize.X);
    }

    internal void _WriteHorizontalOffset(TWriter Writer) {
      Writer.WriteInteger(FDesignOffset.X);
    }

    internal void _WriteVerticalOffset(TWriter Writer) {
      Writer.WriteInteger(FDesignOffset.Y);
    }

    internal void _WriteHeight(TWriter Writer) {
      Writer.WriteInteger(FDesignSize.Y);
    }

    /// <summary>
    /// Runs the OnCreate handler if one is set. A thrown object that is not an Exception reaches
    /// the catch wrapped in RuntimeWrappedException, so it is unwrapped before being stored in
    /// _ExceptAddr, where HandleCreateException's hook can see it. If no hook handles it, the bare
    /// throw rethrows the original exception with its stack intact, and _ExceptAddr is cleared only
    /// on the handled path.
    /// </summary>
    protected internal virtual void DoCreate() {
      if (FOnCreate != null) {
        try {
          FOnCreate(this);
        } catch (System.Exception Ex) {
          object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
          Elrevia.Delphi.Units.System._ExceptAddr = E;
          if (!HandleCreateException()) {
            throw;
          };
          Elrevia.Delphi.Units.System._ExceptAddr = null;
        };
      };
    }

    /// <summary>
    /// Unlike DoCreate, this never lets an exception from the OnDestroy handler escape. It is
    /// passed to ApplicationHandleException when that hook exists and is otherwise dropped, so
    /// Dispose always continues to unregister and dispose.
    /// </summary>
    protected internal virtual void DoDestroy() {
      if (FOnDestroy != null) {
        try {
          FOnDestroy(this);
        } catch (System.Exception Ex) {
          object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
          Elrevia.Delphi.Units.System._ExceptAddr = E;
          if (Unit.ApplicationHandleException != null) {
            Unit.ApplicationHandleException(this);
          };
          Elrevia.Delphi.Units.System._ExceptAddr = null;
        };
      };
    }

    /// <summary>
    /// Lets the helper define the inherited component properties first, then adds the design-size
    /// and offset properties. Filer.Ancestor becomes null in the frame when the ancestor is absent
    /// or is not a TDataModule. In that case Width and Height are always written and the offsets
    /// are written only when non-zero.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer) {
      TComponentHelper.DefineProperties(this, Filer);
      TDefinePropertiesFrame Frame;
      Frame.Ancestor = (object)Filer.Ancestor as TDataModule;
      Filer.DefineProperty("Height", _ReadHeight, _WriteHeight, DoWriteHeight(this, ref Frame));
      Filer.DefineProperty("HorizontalOffset", _ReadHorizontalOffset, _WriteHorizontalOffset, DoWriteHorizontalOffset(this, ref Frame));
      // Defined only so that older streams containing OldCreateOrder still load. With a null
      // writer and HasData false it is never written.
      Filer.DefineProperty("OldCreateOrder", _ReadOldCreateOrder, null, false);
      Filer.DefineProperty("VerticalOffset", _ReadVerticalOffset, _WriteVerticalOffset, DoWriteVerticalOffset(this, ref Frame));
      Filer.DefineProperty("Width", _ReadWidth, _WriteWidth, DoWriteWidth(this, ref Frame));
    }

    /// <summary>
    /// Explicit interface members like this one route to the virtual protected method, so subclass
    /// overrides also take effect when the helpers call through the interface.
    /// </summary>
    void IPersistentHelper.DefineProperties(TFiler Filer) {
      this.DefineProperties(Filer);
    }

    /// <summary>
    /// Returns true only when an application-wide handler exists and has been given the exception,
    /// which tells DoCreate to swallow it rather than rethrow.
    /// </summary>
    protected internal virtual bool HandleCreateException() {
      bool Result = false;
      if (Unit.ApplicationHandleException != null) {
        Unit.ApplicationHandleException(this);
        Result = true;
      };
      return Result;
    }

    /// <summary>
    /// A negative Dummy skips registration with Unit.AddDataModule. The default of 0 registers the
    /// module whenever that hook is set.
    /// </summary>
    public TDataModule(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCreateNewMarker))] TCreateNewMarker Template) {
      TComponentHelper.Create(this, AOwner);
      if (Unit.AddDataModule != null && Dummy >= 0) {
        Unit.AddDataModule(this);
      };
    }

    /// <summary>
    /// Steps run in order: destroy handler, unregistration, base disposal. The finally block
    /// releases the writer lock even if one of them throws. Disposed_ is set only after the try
    /// completes, so if a step throws, a later Dispose call runs the whole sequence again.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        // UpgradeToWriterLock with int.MaxValue waits without a practical timeout. The returned
        // cookie lets DowngradeFromWriterLock restore whatever lock the thread held before.
        System.Threading.LockCookie Cookie = Unit.GlobalNameSpace.UpgradeToWriterLock(int.MaxValue);
        try {
          DoDestroy();
          if (Unit.RemoveDataModule != null) {
            Unit.RemoveDataModule(this);
          };
          base.Dispose();
        } finally {
          Unit.GlobalNameSpace.DowngradeFromWriterLock(ref Cookie);
        };
        Disposed_ = true;
      };
    }

    /// <summary>
    /// After the helper reports its children, and only when this module is the root being streamed,
    /// each owned component whose helper says it has no parent is passed to Proc. Components with a
    /// parent are skipped here. For example, with three owned components of which one has a parent,
    /// Proc receives the other two, in Components index order.
    /// </summary>
    public virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
      int i = 0;
      System.ComponentModel.Component child = default(System.ComponentModel.Component);
      TComponentHelper.GetChildren(this, Proc, Root);
      if (object.Equals(Root, this)) {
        int Last = TComponentHelper.get_ComponentCount(this) - 1;
        for (i = 0; i <= Last; i++) {
          child = TComponentHelper.get_Components(this, i);
          // The helper instance is looked up for each child and used through IVclComponent to ask
          // HasParent.
          if (!(Elrevia.Delphi.Units.System.GetHelperInstance(child, typeof(TComponentHelper)) as IVclComponent).HasParent()) {
            Proc(child);
          };
        };
      };
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TPoint DesignOffset {
      get { return FDesignOffset; }
      set { FDesignOffset = value; }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TPoint DesignSize {
      get { return FDesignSize; }
      set { FDesignSize = value; }
    }

    /// <summary>
    /// Synchronized locks on this instance, so reads and writes of the handler are serialized with
    /// the event accessors.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnCreate() {
      return FOnCreate;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCreate(TNotifyEvent Value) {
      FOnCreate = Value;
    }

    /// <summary>
    /// A single-handler event rather than a multicast one: add replaces any existing handler, and
    /// remove clears it only when the same delegate is passed. For example, add A then add B leaves
    /// only B, and removing A then leaves B in place.
    /// </summary>
    public event TNotifyEvent OnCreate {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnCreate(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if ((object)get_OnCreate() == (object)value) {
          set_OnCreate(null);
        };
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDestroy() {
      return FOnDestroy;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDestroy(TNotifyEvent Value) {
      FOnDestroy = Value;
    }

    /// <summary>
    /// Same single-handler rule as OnCreate: the last add wins, and remove clears only a matching
    /// delegate.
    /// </summary>
    public event TNotifyEvent OnDestroy {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnDestroy(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if ((object)get_OnDestroy() == (object)value) {
          set_OnDestroy(null);
        };
      }
    }

    [return: TComponentName]
    protected internal string GetName() {
      return TComponentHelper.GetName(this);
    }

    /// <summary>
    /// Name is read and written through this get_/set_ pair, which delegates to the helper.
    /// stored_Name reports whether the name should be streamed.
    /// </summary>
    [SpecialName]
    [return: TComponentName]
    public string get_Name() {
      return GetName();
    }

    protected internal virtual void SetName([In] [TComponentName] string NewName) {
      TComponentHelper.SetName(this, NewName);
    }

    void IVclComponent.SetName(string NewName) {
      this.SetName(NewName);
    }

    [SpecialName]
    public void set_Name([In] [TComponentName] string NewName) {
      SetName(NewName);
    }

    public bool stored_Name() {
      return TComponentHelper.stored_Name(this);
    }

    [return: Elrevia.Vcl.Variant]
    protected internal object GetTag() {
      return TComponentHelper.GetTag(this);
    }

    /// <summary>
    /// The tag value is held by TComponentHelper rather than in a field of this class.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [Elrevia.Vcl.Variant]
    public object Tag {
      [return: Elrevia.Vcl.Variant]
      get { return GetTag(); }
      [param: Elrevia.Vcl.Variant]
      set { SetTag(value); }
    }

    protected internal void SetTag([Elrevia.Vcl.Variant] object Value) {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In] [TComponentName] string NewName) {
      TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner() {
      return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component IVclComponent.GetChildOwner() {
      return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent() {
      return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component IVclComponent.GetChildParent() {
      return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner() {
      return TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IPersistentHelper.GetOwner() {
      return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject() {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Loaded() {
      TComponentHelper.Loaded(this);
    }

    void IVclComponent.Loaded() {
      this.Loaded();
    }

    protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
      TComponentHelper.Notification(this, AComponent, Operation);
    }

    void IVclComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
      this.Notification(AComponent, Operation);
    }

    protected internal virtual void PaletteCreated() {
      TComponentHelper.PaletteCreated(this);
    }

    void IVclComponent.PaletteCreated() {
      this.PaletteCreated();
    }

    protected internal virtual void ReadState(TReader Reader) {
      TComponentHelper.ReadState(this, Reader);
    }

    void IVclComponent.ReadState(TReader Reader) {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value) {
      TComponentHelper.SetAncestor(this, Value);
    }

    /// <summary>
    /// SetChildren defaults to true, so by default the designing flag is also applied to owned
    /// components, as decided by the helper.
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

    void IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order) {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating() {
      TComponentHelper.Updating(this);
    }

    void IVclComponent.Updating() {
      this.Updating();
    }

    protected internal virtual void Updated() {
      TComponentHelper.Updated(this);
    }

    void IVclComponent.Updated() {
      this.Updated();
    }

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer) {
      TComponentHelper.WriteState(this, Writer);
    }

    void IVclComponent.WriteState(TWriter Writer) {
      this.WriteState(Writer);
    }

    /// <summary>
    /// The public component API from here on delegates each call directly to TComponentHelper with
    /// this module as the instance.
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

    public System.ComponentModel.Component FindComponent([In] string AName) {
      return TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(System.ComponentModel.Component AComponent) {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public virtual System.ComponentModel.Component GetParentComponent() {
      return TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath() {
      return TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent() {
      return TComponentHelper.HasParent(this);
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
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In] object I) {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In] object I, TOperation Operation) {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// The static forms take any Component as the instance rather than this module.
    /// </summary>
    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// The persistence members in this group delegate to TPersistentHelper.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistentHelper.AssignTo(System.MarshalByRefObject Dest) {
      this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source) {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner() {
      return TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// The object-level members in this group delegate to TObjectHelper with this module cast to
    /// object.
    /// </summary>
    public void Free() {
      TObjectHelper.Free((object)this);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress((object)this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch((object)this, ref Message);
    }

    /// <summary>
    /// Width is always written when there is no ancestor. With an ancestor it is written only if it
    /// differs, so a width of 300 against an ancestor's 300 is skipped, while 320 against 300 is
    /// written.
    /// </summary>
    private static bool DoWriteWidth([In] TDataModule Module, [In] ref TDefinePropertiesFrame Frame) {
      bool Result = true;
      if (Frame.Ancestor != null) {
        Result = Module.FDesignSize.X != Frame.Ancestor.FDesignSize.X;
      };
      return Result;
    }

    /// <summary>
    /// Without an ancestor the default offset is taken as 0, so an X of 0 is not written and an X
    /// of 16 is. With an ancestor the value is written only when it differs from the ancestor's X.
    /// </summary>
    private static bool DoWriteHorizontalOffset([In] TDataModule Module, [In] ref TDefinePropertiesFrame Frame) {
      if (Frame.Ancestor != null) {
        return Module.FDesignOffset.X != Frame.Ancestor.FDesignOffset.X;
      } else {
        return Module.FDesignOffset.X != 0;
      };
    }

    /// <summary>
    /// Mirrors DoWriteHorizontalOffset using the Y component of the offset.
    /// </summary>
    private static bool DoWriteVerticalOffset([In] TDataModule Module, [In] ref TDefinePropertiesFrame Frame) {
      if (Frame.Ancestor != null) {
        return Module.FDesignOffset.Y != Frame.Ancestor.FDesignOffset.Y;
      } else {
        return Module.FDesignOffset.Y != 0;
      };
    }

    /// <summary>
    /// Mirrors DoWriteWidth for the Y component: always written without an ancestor, otherwise only
    /// when it differs from the ancestor's height.
    /// </summary>
    private static bool DoWriteHeight([In] TDataModule Module, [In] ref TDefinePropertiesFrame Frame) {
      bool Result = true;
      if (Frame.Ancestor != null) {
        Result = Module.FDesignSize.Y != Frame.Ancestor.FDesignSize.Y;
      };
      return Result;
    }

  }
}
