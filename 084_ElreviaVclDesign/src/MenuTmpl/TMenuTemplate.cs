/*
 * Holds a menu template component that keeps one root menu item and a description, and rebuilds
 * that item from streamed component data. LoadFromClipboard creates a fresh item owned by the
 * template and hands the clipboard stream to ReadStream. ReadStream reads once, keeps actions and
 * menu items, and writes only the menu items into memory. It then reads them back under the
 * caller's owner and parent. When the template itself is streamed, ReadState picks up the item and
 * GetChildren writes it out. Most other members forward to the shared component and object
 * helpers.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.MnuConst;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.MaskUtils;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnList;

namespace Elrevia.Vcl.Design.MenuTmpl
{
  public partial class TMenuTemplate : Component, Classes.IVclComponent, Classes.IPersistentHelper
  {
    /// <summary>
    /// Called by the first read in ReadStream for each component it creates. Actions and menu items
    /// are added to FComponents. Anything else is freed at once and aborts the read with the paste
    /// error resource message.
    /// </summary>
    internal void CollectComponent(Component b)
    {
      if ((b is ActnList.TAction) || (b is Menus.TMenuItem))
      {
        FComponents.Add(b);
      }
      else
      {
        // Freed here because it never enters FComponents, and the cleanup in ReadStream frees only
        // listed components.
        Elrevia.Delphi.TObjectHelper.Free(b);
        throw(new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.MnuConst.Unit), "Elrevia.Vcl.Design.MnuConst:SMenuPasteError")));
      }
    }

    /// <summary>
    /// Frees the item held now before storing the new one. A null value leaves the template with no
    /// item.
    /// </summary>
    protected internal void SetItem(Menus.TMenuItem AnItem)
    {
      if (FItem != null) FItem.Free();
      FItem = AnItem;
    }

    /// <summary>
    /// Reads in two passes so that only menu items reach the caller. The first pass reads Stream,
    /// collects results and serialises just the menu items into a memory stream, after which all
    /// collected objects are freed. The second pass reads that memory stream into AOwner and
    /// AParent, creating the final items.
    /// </summary>
    protected internal void ReadStream(Classes.TStream Stream, Component AOwner, Component AParent)
    {
      int index, last;
      Classes.TWriter writer;
      Classes.TMemoryStream memoryStream = new Classes.TMemoryStream();
      try
      {
        Classes.TReader reader = new Classes.TReader(Stream, 1024);
        try
        {
          // The name handler is set only for this first pass and is cleared before the second.
          reader.set_OnSetName(HandleSetName);
          // A new list is made per call and freed in the finally below whatever happens, so
          // FComponents must not be used after ReadStream returns.
          FComponents = new Classes.TList();
          try
          {
            reader.ReadComponents(AOwner, AParent, CollectComponent);
            writer = new Classes.TWriter(memoryStream, 1024);
            try
            {
              // The writer is rooted at the same owner the second read will use.
              writer.Root = AOwner;
              // Loop idiom used here and in the cleanup. With Count 3, last becomes 2, the guard
              // passes, last is raised to 3, and the body runs for index 0, 1 and 2. With Count 0,
              // last is -1 and the body is skipped.
              last = FComponents.Count - 1;
              index = 0;
              if (last >= index)
              {
                last = last + 1;
                do
                {
                  // Actions collected in the first pass are not written, so they drop out of the
                  // result. Each menu item gets its own signature before its data.
                  if (FComponents[index] is Menus.TMenuItem)
                  {
                    writer.WriteSignature();
                    writer.WriteComponent(FComponents[index] as Component);
                  }
                  index = index + 1;
                } while (index != last);
              }
              // Ends the list so the second ReadComponents stops after the written items. The list
              // end is written even when no item was collected, which gives an empty second read.
              writer.WriteListEnd();
            }
            finally
            {
              writer.Free();
            }
          }
          finally
          {
            // Runs even if reading or writing failed, freeing every action and menu item from the
            // first pass. On success, their serialised copies remain in memoryStream.
            last = FComponents.Count - 1;
            index = 0;
            if (last >= index)
            {
              last = last + 1;
              do
              {
                Elrevia.Delphi.TObjectHelper.Free(FComponents[index]);
                index = index + 1;
              } while (index != last);
            }
            FComponents.Free();
          }
        }
        finally
        {
          reader.Free();
        }
        // Rewinds so the second reader starts at the first written signature.
        memoryStream.Position = 0L;
        reader = new Classes.TReader(memoryStream, 1024);
        try
        {
          reader.set_OnSetName(null);
          // The final components are created from the filtered stream, and with a null callback no
          // per-component hook runs on this pass.
          reader.ReadComponents(AOwner, AParent, null);
        }
        finally
        {
          reader.Free();
        }
      }
      finally
      {
        memoryStream.Free();
      }
    }

    /// <summary>
    /// Makes the template the reader's root while its own state is read, then takes owned component
    /// 0 as the item and restores the previous root. Component 0 must be a TMenuItem, or the cast
    /// throws InvalidCastException. Assigning through Item frees any item held before.
    /// </summary>
    protected internal virtual void ReadState(Classes.TReader Reader)
    {
      Component bAOwner = Reader.Root;
      Reader.Root = this;
      Classes.TComponentHelper.ReadState(this, Reader);
      Item = (Menus.TMenuItem)Classes.TComponentHelper.get_Components(this, 0);
      Reader.Root = bAOwner;
    }

    /// <summary>
    /// Explicit interface members like this one call the protected virtual method, so callers
    /// holding only the interface still reach subclass overrides.
    /// </summary>
    void Classes.IVclComponent.ReadState(Classes.TReader Reader)
    {
      this.ReadState(Reader);
    }

    /// <summary>
    /// Returning the template makes it the owner of children read during streaming. This is why
    /// ReadState can find the item among the template's own components.
    /// </summary>
    protected internal virtual Component GetChildOwner()
    {
      return this;
    }

    Component Classes.IVclComponent.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    /// <summary>
    /// Item stays null until ReadState, LoadFromClipboard or the Item setter supplies one.
    /// </summary>
    public TMenuTemplate(Component AOwner)
    {
      Classes.TComponentHelper.Create(this, AOwner);
      FDescription = "";
      FItem = null;
    }

    /// <summary>
    /// Passes only FItem to Proc, so the held item is the single child reported. Root is not used.
    /// </summary>
    public virtual void GetChildren(Classes.TGetChildProc Proc, Component Root)
    {
      Proc(FItem);
    }

    /// <summary>
    /// Switches the active class group for the read and restores the previous group in the finally,
    /// even when reading throws.
    /// </summary>
    public void LoadFromClipboard(Component NewOwner)
    {
      Classes.TMemoryStream stream;
      Elrevia.Delphi.ClassReference bActive = Elrevia.Vcl.Classes.Unit.ActivateClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
      try
      {
        stream = Elrevia.Vcl.Design.VCLEditors.Unit.GetClipboardStream();
        try
        {
          // Assigned straight to the field rather than through SetItem, so an item held before
          // this call is not freed here. The new item is owned by the template and is the parent
          // of the pasted items, while NewOwner owns them.
          FItem = new Menus.TMenuItem(this);
          ReadStream(stream, NewOwner, FItem);
        }
        finally
        {
          stream.Free();
        }
      }
      finally
      {
        Elrevia.Vcl.Classes.Unit.ActivateClassGroup(bActive);
      }
    }

    /// <summary>
    /// Hidden from property browsing. Setting it goes through SetItem and so frees the previous
    /// item.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Menus.TMenuItem Item
    {
      get
      {
        return FItem;
      }
      set
      {
        SetItem(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string Description
    {
      get
      {
        return FDescription;
      }
      set
      {
        FDescription = value;
      }
    }

    /// <summary>
    /// Name access ends in the component helper. The virtual SetName is the point where a subclass
    /// can intercept renames made through the interface or set_Name.
    /// </summary>
    [return: Elrevia.Vcl.Classes.TComponentName()]
    protected internal string GetName()
    {
      return Classes.TComponentHelper.GetName(this);
    }

    [return: Elrevia.Vcl.Classes.TComponentName()]
    public string get_Name()
    {
      return GetName();
    }

    protected internal virtual void SetName([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName()] string NewName)
    {
      Classes.TComponentHelper.SetName(this, NewName);
    }

    void Classes.IVclComponent.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    public void set_Name([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName()] string NewName)
    {
      SetName(NewName);
    }

    public bool stored_Name()
    {
      return Classes.TComponentHelper.stored_Name(this);
    }

    [return: Elrevia.Vcl.Variant()]
    protected internal object GetTag()
    {
      return Classes.TComponentHelper.GetTag(this);
    }

    [System.ComponentModel.Browsable(true)]
    [Elrevia.Vcl.Variant()]
    public object Tag
    {
      [return: Elrevia.Vcl.Variant()]
      get
      {
        return GetTag();
      }
      [param: Elrevia.Vcl.Variant()]
      set
      {
        SetTag(value);
      }
    }

    protected internal void SetTag([Elrevia.Vcl.Variant()] object Value)
    {
      Classes.TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([System.Runtime.InteropServices.In] [Elrevia.Vcl.Classes.TComponentName()] string NewName)
    {
      Classes.TComponentHelper.ChangeName(this, NewName);
    }

    /// <summary>
    /// Among the streaming hooks, only ReadState, GetChildOwner and GetChildren do more than
    /// forward to the helper. This hook and those after it keep the helper's behaviour.
    /// </summary>
    protected internal virtual void DefineProperties(Classes.TFiler Filer)
    {
      Classes.TComponentHelper.DefineProperties(this, Filer);
    }

    void Classes.IPersistentHelper.DefineProperties(Classes.TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual Component GetChildParent()
    {
      return Classes.TComponentHelper.GetChildParent(this);
    }

    Component Classes.IVclComponent.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return Classes.TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Classes.IPersistentHelper.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal Classes.TComponentSite GetSiteObject()
    {
      return Classes.TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, System.EventArgs Args)
    {
      Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Loaded()
    {
      Classes.TComponentHelper.Loaded(this);
    }

    void Classes.IVclComponent.Loaded()
    {
      this.Loaded();
    }

    protected internal virtual void Notification(Component AComponent, Classes.TOperation Operation)
    {
      Classes.TComponentHelper.Notification(this, AComponent, Operation);
    }

    void Classes.IVclComponent.Notification(Component AComponent, Classes.TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    protected internal virtual void PaletteCreated()
    {
      Classes.TComponentHelper.PaletteCreated(this);
    }

    void Classes.IVclComponent.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal void SetAncestor(bool Value)
    {
      Classes.TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
    {
      Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
      Classes.TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      Classes.TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(Component Child, int Order)
    {
      Classes.TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void Classes.IVclComponent.SetChildOrder(Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      Classes.TComponentHelper.Updating(this);
    }

    void Classes.IVclComponent.Updating()
    {
      this.Updating();
    }

    protected internal virtual void Updated()
    {
      Classes.TComponentHelper.Updated(this);
    }

    void Classes.IVclComponent.Updated()
    {
      this.Updated();
    }

    protected internal virtual void ValidateRename(Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
    {
      Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void Classes.IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(Component AComponent)
    {
      Classes.TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Classes.IVclComponent.ValidateContainer(Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(Component AComponent)
    {
      Classes.TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Classes.IVclComponent.ValidateInsert(Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(Classes.TWriter Writer)
    {
      Classes.TComponentHelper.WriteState(this, Writer);
    }

    void Classes.IVclComponent.WriteState(Classes.TWriter Writer)
    {
      this.WriteState(Writer);
    }

    /// <summary>
    /// The instance operations from here on forward to the helper with this template as the target.
    /// </summary>
    public void DestroyComponents()
    {
      Classes.TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      Classes.TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(Classes.TBasicAction Action)
    {
      return Classes.TComponentHelper.ExecuteAction(this, Action);
    }

    public Component FindComponent([System.Runtime.InteropServices.In] string AName)
    {
      return Classes.TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(Component AComponent)
    {
      Classes.TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(Component AComponent)
    {
      Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public virtual Component GetParentComponent()
    {
      return Classes.TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath()
    {
      return Classes.TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent()
    {
      return Classes.TComponentHelper.HasParent(this);
    }

    public void InsertComponent(Component AComponent)
    {
      Classes.TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(Component AComponent)
    {
      Classes.TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(Component Value)
    {
      Classes.TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(Classes.TBasicAction Action)
    {
      return Classes.TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([System.Runtime.InteropServices.In] object I)
    {
      return Classes.TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([System.Runtime.InteropServices.In] object I, Classes.TOperation Operation)
    {
      return Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(Component Instance, [System.Runtime.InteropServices.In] string NewName)
    {
      Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(Component Instance, Component Parent)
    {
      Classes.TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      Classes.TPersistentHelper.AssignTo(this, Dest);
    }

    void Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      Classes.TPersistentHelper.Assign(this, Source);
    }

    public virtual Classes.IDesignerNotify GetRootDesigner()
    {
      return Classes.TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// SetItem and ReadStream rely on this Free to release items the template no longer keeps.
    /// </summary>
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// These class-level queries take a MenuTemplateClass reference as Self instead of being
    /// instance members.
    /// </summary>
    public static string ClassName(MenuTemplateClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(MenuTemplateClass Self, [System.Runtime.InteropServices.In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    public static Elrevia.Delphi.ClassReference ClassParent(MenuTemplateClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    public static System.Type ClassInfo(MenuTemplateClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(MenuTemplateClass Self, Elrevia.Delphi.ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(MenuTemplateClass Self, [System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(MenuTemplateClass Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the unit's class constructor to run before any TMenuTemplate instance is created or
    /// any static member is used.
    /// </summary>
    static TMenuTemplate()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MenuTemplateClass : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Unlike the dialog references, no parent reference is set here, and only the instance type
      /// handle is recorded.
      /// </summary>
      public MenuTemplateClass()
      {
        FInstanceTypeHandle = typeof(TMenuTemplate).TypeHandle;
      }

      static MenuTemplateClass()
      {
        // Stores the single reference before running TMenuTemplate's class constructor, which in
        // turn runs the unit's.
        InstanceClass = new TMenuTemplate.MenuTemplateClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuTemplate).TypeHandle);
      }

      /// <summary>
      /// Returns a template owned by AOwner, with an empty description and no item.
      /// </summary>
      public virtual object CreateInstance(Component AOwner)
      {
        return new TMenuTemplate(AOwner);
      }

      /// <summary>
      /// Passes Register, ClassID and ProgID to the component helper along with this class
      /// reference.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
      {
        Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
  }
}
