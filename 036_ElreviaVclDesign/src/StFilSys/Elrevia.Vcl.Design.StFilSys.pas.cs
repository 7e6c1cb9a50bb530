/*
 * Binds one TStrings property of a design-time component to an IDE module and copies that
 * property's text in and out through a memory stream. TActiveTStringsProperty holds the component
 * (og), the property name (oh) and the module (oi). It registers for free notification so that the
 * module is closed when the component goes away. It also rewrites its entry in the shared list
 * Unit.StringsFileSystem.FIDs when the component or its owner is renamed. TStringsStream fills its
 * memory stream from the property when created, marks itself changed on any non-empty write, and
 * when destroyed loads the bytes back into the property and tells the root designer. Most other
 * members forward to TComponentHelper, TPersistentHelper or TObjectHelper.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.IStreams;

namespace Elrevia.Vcl.Design.StFilSys
{
  public partial class TActiveTStringsProperty : Component, IDisposable, IVclComponent, IPersistentHelper
  {
    /// <summary>
    /// Runs Unit's static constructor before this class is used, so Unit's static state is ready
    /// before any member here reads Unit.StringsFileSystem.
    /// </summary>
    static TActiveTStringsProperty()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// Replaces the module reference. Dispose passes null, which also stops Notification from
    /// closing the module afterwards.
    /// </summary>
    internal void SetModule(IOTAModule c)
    {
      if (oi != null)
        oi = null;
      oi = c;
    }

    /// <summary>
    /// Does nothing when the same component is passed again, so repeated assignment does not
    /// register or unregister notifications twice.
    /// </summary>
    internal void SetComponent(Component c)
    {
      if (!object.Equals(c, this.og))
      {
        if (og != null)
        {
          // og still holds the old component here, so this call meets Notification's test and
          // closes oi if a module is set. Only then is the old component told to drop this as a
          // listener.
          Notification(this.og, TOperation.opRemove);
          TComponentHelper.Notification(this.og, this, TOperation.opRemove);
          oj = null;
        }

        // A null component leaves the object detached, with oj already cleared.
        og = c;
        if (og != null)
        {
          // Registers with the new component so that freeing it calls back into Notification with
          // opRemove.
          TComponentHelper.FreeNotification(this.og, this);
          IOTAModuleServices ModuleServices;
          IOTAModule SourceModule;
          ModuleServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
          // The module is looked up by the name of the component's owner, so the component must
          // have an owner whose name matches an open module.
          SourceModule = ModuleServices.FindModule(TComponentHelper.get_Name(TComponentHelper.get_Owner(this.og)));
          // Both checks must pass before the next line, which reads file editor index 1 and so
          // needs at least two module files.
          if (SourceModule == null)
            Elrevia.Delphi.Units.System.Assert("Cannot Locate Form Module!", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.StFilSys.pas", 328);
          if (SourceModule.ModuleFileCount <= 1)
            Elrevia.Delphi.Units.System.Assert("Not a Form Module", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.StFilSys.pas", 329);
          // The "as" cast leaves oj null when that editor is not an IOTAFormEditor.
          oj = SourceModule.ModuleFileEditors(1) as IOTAFormEditor;
        }
      }
    }

    /// <summary>
    /// Runs the standard component notification first. It then closes the module (Close(true)) only
    /// when the removed component is the bound one and a module is attached.
    /// </summary>
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (object.Equals(AComponent, this.og) && Operation == TOperation.opRemove && oi != null)
        oi.Close(true);
    }

    /// <summary>
    /// Interface calls go through the virtual method so that overrides also apply when the call
    /// comes through the interface.
    /// </summary>
    void IVclComponent.Notification(Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    /// <summary>
    /// Order matters: the owner is set first, then SetComponent runs, and it needs the component's
    /// owner to find the module. The property name is stored last, so oh is not yet set while
    /// SetComponent runs.
    /// </summary>
    public TActiveTStringsProperty(Component AOwner, Component AComponent, string APropertyName) :
      base()
    {
      TComponentHelper.Create(this, AOwner);
      SetComponent(AComponent);
      this.oh = APropertyName;
    }

    /// <summary>
    /// Disposed_ makes repeated calls do nothing. The entry in the shared list is found by object
    /// identity, not by name.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        TStringList TStringList;
        TStringList = Unit.StringsFileSystem.FIDs;
        TStringList.Delete(TStringList.IndexOfObject(this));
        // Drops the module before base disposal so that any later notification cannot close it.
        SetModule(null);
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Rebuilds the "Owner.Component.Property" name after a rename. For example, with owner Form1,
    /// component Memo1 and property Lines, renaming Memo1 to Memo2 yields "Form1.Memo2.Lines".
    /// Renaming Form1 to Form2 instead yields "Form2.Memo1.Lines".
    /// </summary>
    public void RenameComponent(string OldName, string NewName)
    {
      string s;

      s = String.Empty;
      // CompareText compares without regard to case. The component name is tested before the owner
      // name, so when both equal OldName only the component part is replaced.
      if (Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(this.og), OldName) == 0)
      {
        s = Elrevia.Vcl.Units.SysUtils.Format("%s.%s.%s", new object[]{TComponentHelper.get_Name(TComponentHelper.get_Owner(this.og)), NewName, this.oh});
      }
      else
        if (Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(TComponentHelper.get_Owner(this.og)), OldName) == 0)
      {
        s = Elrevia.Vcl.Units.SysUtils.Format("%s.%s.%s", new object[]{NewName, TComponentHelper.get_Name(this.og), this.oh});
      }
      // When neither name matched, s stays empty and neither the shared list nor the module file
      // name changes.
      if (Elrevia.Delphi.Units.System.CompareStr(s, "") != 0)
      {
        ((TStrings)Unit.StringsFileSystem.FIDs).set_Strings(this.FID, s);
        this.oi.FileName = s;
      }
    }

    /// <summary>
    /// Browsable(false) keeps these runtime links out of the property inspector.
    /// </summary>
    [Browsable(false)]
    public IOTAModule Module
    {
      get
      {
        return oi;
      }

      set
      {
        SetModule(value);
      }
    }

    [Browsable(false)]
    public Component Component
    {
      get
      {
        return og;
      }

      set
      {
        SetComponent(value);
      }
    }

    [Browsable(false)]
    public string PropertyName
    {
      get
      {
        return oh;
      }

      set
      {
        oh = value;
      }
    }

    /// <summary>
    /// TStringsStream reads this value as the stream's modify time when it is created. It writes
    /// the stream's modify time back here when a changed stream is destroyed.
    /// </summary>
    [Browsable(false)]
    public int DiskAge
    {
      get
      {
        return b;
      }

      set
      {
        b = value;
      }
    }

    /// <summary>
    /// From here on, members forward to TComponentHelper with this as the instance. Each explicit
    /// interface implementation calls the matching virtual protected method, so a subclass override
    /// is reached either way.
    /// </summary>
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    public string get_Name()
    {
      return GetName();
    }

    protected internal virtual void SetName(string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void IVclComponent.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    public void set_Name(string NewName)
    {
      SetName(NewName);
    }

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    /// <summary>
    /// Unlike the other properties, Tag stays visible in the inspector.
    /// </summary>
    [Browsable(true)]
    public object Tag
    {
      get
      {
        return GetTag();
      }

      set
      {
        SetTag(value);
      }
    }

    protected internal void SetTag(object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName(string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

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

    protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName)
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

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void IVclComponent.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }

    /// <summary>
    /// These public component operations forward directly and have no override path of their own.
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

    public Component FindComponent(string AName)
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

    public bool IsImplementorOf(object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface(object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// These static helpers act on any Component passed in, not on this instance.
    /// </summary>
    public static void ChangeComponentName(Component Instance, string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(Component Instance, Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// Persistence assignment forwards to TPersistentHelper. AssignTo is reachable both directly
    /// and through IPersistentHelper.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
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

    /// <summary>
    /// Object-level services forward to TObjectHelper. The static forms take the class reference
    /// Self in place of an instance.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    public static string ClassName(TActiveTStringsProperty_class_impl Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TActiveTStringsProperty_class_impl Self, string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: TAliasTypeAttribute(typeof(TClass))]
    public static ClassReference ClassParent(TActiveTStringsProperty_class_impl Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    public static Type ClassInfo(TActiveTStringsProperty_class_impl Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TActiveTStringsProperty_class_impl Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static MemberInfo MethodAddress(TActiveTStringsProperty_class_impl Self, string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TActiveTStringsProperty_class_impl Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    #region Impl/Cls structures
    
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CLSCompliantAttribute(false)]    
    public partial class TActiveTStringsProperty_class_impl : ClassReference
    {
      /// <summary>
      /// Records the instance type handle so the class reference stands for
      /// TActiveTStringsProperty.
      /// </summary>
      public TActiveTStringsProperty_class_impl() :
        base()
      {
        FInstanceTypeHandle = typeof(TActiveTStringsProperty).TypeHandle;
      }

      /// <summary>
      /// Creates the single class reference object, then makes sure the outer type's static
      /// constructor has also run.
      /// </summary>
      static TActiveTStringsProperty_class_impl()
      {
        TActiveTStringsProperty_class = new TActiveTStringsProperty_class_impl();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActiveTStringsProperty).TypeHandle);
      }

      /// <summary>
      /// Class-reference factory with the same arguments and order as the public constructor.
      /// </summary>
      public virtual object Create(Component AOwner, Component AComponent, string APropertyName)
      {
        return new TActiveTStringsProperty(AOwner, AComponent, APropertyName);
      }

      /// <summary>
      /// Registry update forwards to TComponentHelper with the class reference as the target.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
    #endregion Impl/Cls structures
  }

  public partial class TStringsStream : TIMemoryStream
  {
    /// <summary>
    /// The memory stream is created with ownership soOwned, and its modify time starts from the
    /// owner's DiskAge.
    /// </summary>
    internal TStringsStream(TActiveTStringsProperty ActiveTStringsProperty, Component AComponent, string APropName, int Mode) :
      base(null, TStreamOwnership.soOwned)
    {
      this.ol = AComponent;
      this.oo = ActiveTStringsProperty;
      SetModifyTime(this.oo.DiskAge);
      MemberInfo PropInfo;
      // Looks up the property through the runtime type info of the component's class. A misspelled
      // or absent name gives null and the exception below, which names both the property and the
      // component.
      PropInfo = Elrevia.Vcl.TypInfo.Unit.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AComponent)), APropName);
      if (PropInfo == null)
        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.StFilSys:SCantFindProperty"), new object[]{APropName, TComponentHelper.get_Name(AComponent)});
      // Throws when the property's value is null or is not a TStrings.
      this.om = Elrevia.Vcl.TypInfo.Unit.GetObjectProp(AComponent, PropInfo) as TStrings;
      if (this.om == null)
        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.StFilSys:SStringsPropertyInvalid"), new object[]{APropName, TComponentHelper.get_Name(AComponent)});
      // For every Mode other than 65535 the current strings are saved into the stream. With that
      // value the stream starts without them.
      if (Mode != 65535)
        this.om.SaveToStream(this.MemoryStream);
      // Rewinds so the first read starts at the beginning rather than after the saved text.
      this.MemoryStream.Position = 0;
    }

    /// <summary>
    /// Does nothing when the component has no root designer.
    /// </summary>
    internal void NotifyModified()
    {
      IDesignerNotify IDesignerNotify;
      IDesignerNotify = Elrevia.Vcl.Classes.Unit.FindRootDesigner(this.ol);
      if (IDesignerNotify != null)
        IDesignerNotify.Modified();
    }

    /// <summary>
    /// Writes back only when op was set by a non-empty Write, so a stream that was only read leaves
    /// the property and DiskAge untouched.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        if (this.op)
        {
          // Without this rewind, LoadFromStream would start at the current position, often the
          // end, and load nothing.
          this.MemoryStream.Position = 0;
          this.om.LoadFromStream(this.MemoryStream);
          // Copying the stream's modify time to DiskAge keeps the next stream for this property in
          // step with this one.
          this.oo.DiskAge = GetModifyTime();
          NotifyModified();
        }
        // The base is destroyed only after the copy back, because the copy-back reads the memory
        // stream. Disposed_ then blocks a second write-back.
        base.Destroy();
        Disposed_ = true;
      }
    }

    public override void Write(byte[] pv, int cb, IntPtr pcbWritten)
    {
      base.Write(pv, cb, pcbWritten);
      // A write counts only when bytes were requested and the base write returned without an
      // exception; an empty write does not mark the stream as changed.
      if (cb > 0)
        this.op = true;
    }

    /// <summary>
    /// Runs Unit's static constructor before any TStringsStream member is used.
    /// </summary>
    static TStringsStream()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    #region Impl/Cls structures
    
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CLSCompliantAttribute(false)]    
    public partial class TStringsStream_class_impl : ClassReference
    {
      /// <summary>
      /// Records the instance type handle so the class reference stands for TStringsStream.
      /// </summary>
      public TStringsStream_class_impl() :
        base()
      {
        FInstanceTypeHandle = typeof(TStringsStream).TypeHandle;
      }

      /// <summary>
      /// Creates the single class reference object and runs the outer type's static constructor.
      /// </summary>
      static TStringsStream_class_impl()
      {
        TStringsStream_class = new TStringsStream_class_impl();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringsStream).TypeHandle);
      }

      /// <summary>
      /// Internal factory that forwards all four arguments, including Mode, unchanged.
      /// </summary>
      internal virtual object Create(TActiveTStringsProperty ActiveTStringsProperty, Component AComponent, string APropName, int Mode)
      {
        return new TStringsStream(ActiveTStringsProperty, AComponent, APropName, Mode);
      }
    }
    #endregion Impl/Cls structures
  }
}
