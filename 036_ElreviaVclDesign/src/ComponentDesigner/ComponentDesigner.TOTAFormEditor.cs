/*
 * Adapts a TComponentRoot, held in FComponentRoot, to the OpenTools form-editor interfaces.
 * Explicit interface members forward to protected internal methods, which delegate to the root and
 * wrap any component they return in a new TOTAComponent. Each event is stored as a single delegate
 * behind synchronized accessors. The public Notify methods and FormModified raise the matching
 * event first and then forward to the internal notifier registered through SetInternalNotifier.
 * MetaClass supplies a shared metaclass instance and a factory that builds an editor over a given
 * root.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.IStreams;
using Elrevia.Vcl.Design.ToolUtils;

namespace Elrevia.Vcl.Design.ComponentDesigner {
  /// <summary>
  /// OpenTools API "Open implementation" for <see cref="IOTAFormEditor"/>.
  /// </summary>
  public partial class TOTAFormEditor : TOTAClass, IOTAEditor, IOTAFormEditor, INTAFormEditor, IInternalFormEditor
  {
    /// <summary>
    /// The "as" cast yields null when the component root does not implement IDesigner, so callers
    /// must check the result.
    /// </summary>
    internal IDesigner GetDesigner() {
      return ((object) FComponentRoot) as IDesigner;
    }
    
    /// <summary>
    /// Stream must be a TStream, or the cast throws. After the root's save stream is copied in,
    /// Position is reset to 0 so the caller reads the form resource from its start rather than from
    /// the end of the copied data.
    /// </summary>
    internal void INTAFormEditor_GetFormResource(object Stream) {
      var LStream = (TStream) Stream;
      LStream.CopyFrom(FComponentRoot.GetSaveStream(), 0);
      LStream.Position = 0;
    }
    
    void INTAFormEditor.GetFormResource(object Stream) {
      INTAFormEditor_GetFormResource(Stream);
    }
    
    protected internal string get_FileName() {
      return FComponentRoot.GetFileName();
    }
    
    /// <summary>
    /// The form counts as modified whenever the root's modify time differs from the time recorded
    /// at load. Equal times mean unmodified, even if edits were made and then undone.
    /// </summary>
    protected internal bool get_IsModified() {
      var LComponentRoot = FComponentRoot;
      return !(LComponentRoot.GetTimeAtLoad() == LComponentRoot.GetModifyTime());
    }
    
    protected internal IOTAModule get_Module() {
      return FComponentRoot.Module.Module;
    }
    
    protected internal void MarkModified() {
      FComponentRoot.Modified();
    }
    
    void IOTAEditor.MarkModified() {
      MarkModified();
    }
    
    /// <summary>
    /// The root must implement IRoot; otherwise the "as" cast yields null and the Show call fails.
    /// </summary>
    protected internal void Show() {
      (((object) FComponentRoot) as IRoot).Show();
    }
    
    void IOTAEditor.Show() {
      Show();
    }
    
    /// <summary>
    /// Synchronized instance methods lock on this object, so all event accessors below serialize
    /// against each other on the same editor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal EventHandler get_Modified() {
      return Modified;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_Modified(EventHandler Value) {
      Modified = Value;
    }
    
    /// <summary>
    /// Adding replaces whatever handler is stored rather than combining delegates, so only the most
    /// recently added handler is ever invoked.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void add_Modified(EventHandler Value) {
      set_Modified(Value);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void remove_Modified(EventHandler Value) {
      // Removal clears the handler only when the stored delegate equals the one passed in (same
      // target and method); any other delegate is ignored and the stored one stays.
      if (get_Modified() == Value) set_Modified(null);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal EventHandler get_Closed() {
      return FClosed;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_Closed(EventHandler Value) {
      FClosed = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void add_Closed(EventHandler Value) {
      set_Closed(Value);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void remove_Closed(EventHandler Value) {
      if (get_Closed() == Value) set_Closed(null);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal EventHandler get_AfterSave() {
      return AfterSave;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_AfterSave(EventHandler Value) {
      AfterSave = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void add_AfterSave(EventHandler Value) {
      set_AfterSave(Value);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void remove_AfterSave(EventHandler Value) {
      if (get_AfterSave() == Value) set_AfterSave(null);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal EventHandler get_BeforeSave() {
      return BeforeSave;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_BeforeSave(EventHandler Value) {
      BeforeSave = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void add_BeforeSave(EventHandler Value) {
      set_BeforeSave(Value);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void remove_BeforeSave(EventHandler Value) {
      if (get_BeforeSave() == Value) set_BeforeSave(null);
    }
    
    /// <summary>
    /// A fresh wrapper is built on every call, so two calls return distinct IOTAComponent objects
    /// for the same root component.
    /// </summary>
    protected internal IOTAComponent GetRootComponent() {
      return new TOTAComponent(FComponentRoot.GetRoot(), FComponentRoot) as IOTAComponent;
    }
    
    IOTAComponent IOTAFormEditor.GetRootComponent() {
      return GetRootComponent();
    }
    
    /// <summary>
    /// The lookup runs against the root component. An unmatched name yields null instead of a
    /// wrapper.
    /// </summary>
    protected internal IOTAComponent FindComponent(string Name) {
      var LComponent = TComponentHelper.FindComponent(FComponentRoot.GetRoot(), Name);
      if (LComponent != null) return new TOTAComponent(LComponent, FComponentRoot) as IOTAComponent;
      else return null;
    }
    
    IOTAComponent IOTAFormEditor.FindComponent(string Name) {
      return FindComponent(Name);
    }
    
    /// <summary>
    /// The handle is taken to be the component object itself and is wrapped directly. A null handle
    /// gives null.
    /// </summary>
    protected internal IOTAComponent GetComponentFromHandle(TOTAHandle ComponentHandle) {
      if (ComponentHandle != null) {
        return new TOTAComponent((MarshalByRefObject) ComponentHandle, FComponentRoot) as IOTAComponent; 
      } else {
        return null;
      }
    }
    
    IOTAComponent IOTAFormEditor.GetComponentFromHandle(TOTAHandle ComponentHandle) {
      return GetComponentFromHandle(ComponentHandle);
    }
    
    protected internal int GetSelCount() {
      return FComponentRoot.Selections.Count;
    }
    
    int IOTAFormEditor.GetSelCount() {
      return GetSelCount();
    }
    
    /// <summary>
    /// Index maps to the current selection when it is in range. If it is not, Index 0 falls back to
    /// the root component, which covers an empty selection. For example, with 2 selected, Index 1
    /// returns the second selection and Index 5 returns null. With none selected, Index 0 returns
    /// the root and Index 1 returns null. Negative indexes with an empty selection also return
    /// null.
    /// </summary>
    protected internal IOTAComponent GetSelComponent(int Index) {
      MarshalByRefObject LResult;
      if ((FComponentRoot.Selections.Count > 0) &&
        (Index >= 0) &&
        (Index < FComponentRoot.Selections.Count)) {
        LResult = FComponentRoot.Selections[Index];
      } else if (Index == 0) {
        LResult = FComponentRoot.GetRoot();
      } else {
        LResult = null;
      }
      if (LResult != null) {
        return new TOTAComponent(LResult, FComponentRoot) as IOTAComponent;
      } else {
        return null;
      }
    }
    
    IOTAComponent IOTAFormEditor.GetSelComponent(int Index) {
      return GetSelComponent(Index);
    }
    
    /// <summary>
    /// FindCurrentParent is called twice, once to test for null and once to wrap the result. Null
    /// means there is no current parent.
    /// </summary>
    protected internal IOTAComponent GetCreateParent() {
      if (FComponentRoot.FindCurrentParent() != null) return new TOTAComponent(FComponentRoot.FindCurrentParent(), FComponentRoot) as IOTAComponent;
      else return null;
    }
    
    IOTAComponent IOTAFormEditor.GetCreateParent() {
      return GetCreateParent();
    }
    
    /// <summary>
    /// Returns null when TypeName is not a registered class, when the class does not descend from
    /// Component, or when the root declines to create it. A non-null Container must implement
    /// INTAComponent; its component becomes the parent only when the wrapped persistent object is a
    /// Component. Otherwise the form root is the parent. For example, with Container null, the new
    /// component is created under the root.
    /// </summary>
    protected internal IOTAComponent CreateComponent(IOTAComponent Container, string TypeName, int X, int Y, int W, int H) {
      ClassReference LComponentClass;
      Component LParentComponent;
      Component LNewComponent;
      IOTAComponent Result = null;
      LComponentClass = Elrevia.Vcl.Classes.Unit.GetClass(TypeName);
      if ((LComponentClass != null) &&
        TObjectHelper.InheritsFrom(LComponentClass, Elrevia.Delphi.Units.System.GetClassReference(typeof(Component).TypeHandle))) {
        LParentComponent = null;
        if (Container != null) {
          var LINTAComponent = ((object) Container) as INTAComponent;
          if (LINTAComponent.GetPersistent() is Component) LParentComponent = LINTAComponent.GetComponent();
        }
        if (LParentComponent == null) LParentComponent = FComponentRoot.GetRoot();
        LNewComponent = FComponentRoot.CreateComponent(LComponentClass, LParentComponent, X, Y, W, H);
        if (LNewComponent != null) Result = new TOTAComponent(LNewComponent, FComponentRoot) as IOTAComponent;
      }
      return Result;
    }
    
    IOTAComponent IOTAFormEditor.CreateComponent(IOTAComponent Container, string TypeName, int X, int Y, int W, int H) {
      return CreateComponent(Container, TypeName, X, Y, W, H);
    }
    
    /// <summary>
    /// The .NET stream is wrapped in a TVirtualStream so the TStream-based copy above can be
    /// reused. The wrapper is freed in finally, even if the copy throws.
    /// </summary>
    protected internal void GetFormResource(System.IO.Stream Stream) {
      var LStream = new TVirtualStream(Stream);
      try
      {
        INTAFormEditor_GetFormResource(LStream);
      }
      finally
      {
        ((TStream) LStream).Free();
      }
    }
    
    void IOTAFormEditor.GetFormResource(System.IO.Stream Stream) {
      GetFormResource(Stream);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal EventHandler get_FormActivated() {
      return FormActivated;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_FormActivated(EventHandler Value) {
      FormActivated = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void add_FormActivated(EventHandler Value) {
      set_FormActivated(Value);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void remove_FormActivated(EventHandler Value) {
      if (get_FormActivated() == Value) set_FormActivated(null);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal EventHandler get_FormSaving() {
      return FormSaving;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_FormSaving(EventHandler Value) {
      FormSaving = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void add_FormSaving(EventHandler Value) {
      set_FormSaving(Value);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void remove_FormSaving(EventHandler Value) {
      if (get_FormSaving() == Value) set_FormSaving(null);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal ComponentRenamedEventHandler get_ComponentRenamed() {
      return ComponentRenamed;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_ComponentRenamed(ComponentRenamedEventHandler Value) {
      ComponentRenamed = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void add_ComponentRenamed(ComponentRenamedEventHandler Value) {
      set_ComponentRenamed(Value);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void remove_ComponentRenamed(ComponentRenamedEventHandler Value) {
      if (get_ComponentRenamed() == Value) set_ComponentRenamed(null);
    }
    
    /// <summary>
    /// Exposes the root's Designer untyped, as object.
    /// </summary>
    protected internal object get_FormDesigner() {
      return FComponentRoot.Designer as object;
    }
    
    /// <summary>
    /// Only one internal notifier is held: a later call replaces the earlier one, and passing null
    /// stops all forwarding from the Notify methods.
    /// </summary>
    protected internal void SetInternalNotifier(IInternalFormEditorNotifier InternalFormEditorNotifier) {
      FInternalFormEditorNotifier = InternalFormEditorNotifier;
    }
    
    void IInternalFormEditor.SetInternalNotifier(IInternalFormEditorNotifier InternalFormEditorNotifier) {
      SetInternalNotifier(InternalFormEditorNotifier);
    }
    
    /// <summary>
    /// The root is stored without checks. Almost every member dereferences it, so it must be
    /// non-null.
    /// </summary>
    public TOTAFormEditor(TComponentRoot AComponentRoot) {
      FComponentRoot = AComponentRoot;
    }
    
    /// <summary>
    /// Handlers run before the internal notifier, so a handler that throws prevents the notifier
    /// from being told. A new EventArgs is created per raise.
    /// </summary>
    public void FormModified() {
      if (Modified != null) Modified(this, new EventArgs());
      if (FInternalFormEditorNotifier != null) FInternalFormEditorNotifier.NotifyFormModified();
    }
    
    public void NotifyFormSaving() {
      if (FormSaving != null) FormSaving(this, new EventArgs());
      if (FInternalFormEditorNotifier != null) FInternalFormEditorNotifier.NotifyFormSaving();
    }
    
    public void NotifyActivate() {
      if (FormActivated != null) FormActivated(this, new EventArgs());
      if (FInternalFormEditorNotifier != null) FInternalFormEditorNotifier.NotifyActivate();
    }
    
    /// <summary>
    /// Raises the Closed event through its FClosed field, then forwards to the notifier.
    /// </summary>
    public void NotifyDestruct() {
      if (FClosed != null) FClosed(this, new EventArgs());
      if (FInternalFormEditorNotifier != null) FInternalFormEditorNotifier.NotifyDestruct();
    }
    
    /// <summary>
    /// Event subscribers receive the raw Component, while the internal notifier receives a newly
    /// created TOTAComponent wrapper for it.
    /// </summary>
    public void NotifyRenamed(Component Component, string OldName, string NewName) {
      if (ComponentRenamed != null) ComponentRenamed(this, new ComponentRenamedEventArgs(Component, OldName, NewName));
      if (FInternalFormEditorNotifier != null) FInternalFormEditorNotifier.NotifyRenamed(new TOTAComponent(Component, FComponentRoot) as IOTAComponent, OldName, NewName);
    }
    
    /// <summary>
    /// The metaclass records TOTAFormEditor's type handle so the TOTAClass machinery can associate
    /// this metaclass with the editor type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
    public class MetaClass : TOTAClass.TMetaClass {
      public static MetaClass ace;

      public MetaClass() {
        FInstanceTypeHandle = typeof(TOTAFormEditor).TypeHandle;
      }

      /// <summary>
      /// The static constructor creates the single shared ace instance before first use of
      /// MetaClass.
      /// </summary>
      static MetaClass() {
        ace = new MetaClass();
      }

      /// <summary>
      /// Factory entry point: builds a new editor over the given component root, with the same
      /// effect as calling the public constructor directly.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(TComponentRoot AComponentRoot) {
        return new TOTAFormEditor(AComponentRoot);
      }

    }
  }
}
