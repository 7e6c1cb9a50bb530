/*
 * Adapts a design surface to the IDesignSurface, IDesignerNotify and IDesigner60/70/80 interfaces
 * by forwarding almost every call. Surface-level calls go to Host: items, selection deletion,
 * validation, unique names and the App* menu handlers. The IDesigner members go to Designer, so
 * both Host and Designer must be assigned before those calls are made. The class also keeps the
 * surface's own state in fields behind plain properties, including the root and items, grab
 * handles, listener, grid and caption settings, and the Containers list that Dispose frees. Some
 * names exist on both routes, such as Modified, UniqueName, GetRoot and DeleteSelection, and each
 * route reaches a different target.
 */
namespace Elrevia.Vcl.Design
{
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Design.Units;
  using Elrevia.Vcl.Units;
  using EnvGlobals;
  using OpenTools;
  using Stripped;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  [TUnitName("Elrevia.Vcl.Design.Surface")]
  public abstract partial class TDesignSurface : IDesignSurface, System.IServiceProvider, IDesignerNotify, IDesigner60, IDesigner70, IDesigner80, IDesigner, System.IDisposable
  {
    /// <summary>
    /// Returns the surface itself when the requested type is its runtime class, a base class or any
    /// interface it implements, and null otherwise. For example, asking for IDesigner returns this,
    /// while asking for typeof(string) returns null.
    /// </summary>
    protected internal object GetService(System.Type AType)
    {
      object Result;
      
      if (AType.IsAssignableFrom(GetType()))
        Result = this;
      else
        Result = null;
      return Result;
    }

    object System.IServiceProvider.GetService(System.Type AType)
    {
      return this.GetService(AType);
    }
    
    /// <summary>
    /// Notifications of inserted or removed instances are passed straight to the host.
    /// </summary>
    protected internal virtual void InstanceInserted(System.MarshalByRefObject AInstance)
    {
      this.Host.InstanceInserted(AInstance);
    }

    protected internal virtual void InstanceRemoved(System.MarshalByRefObject AInstance)
    {
      this.Host.InstanceRemoved(AInstance);
    }
    
    /// <summary>
    /// The flag is only stored; Initializing exposes it.
    /// </summary>
    protected internal void SetInitializing(bool Value)
    {
      this.FInitializing = Value;
    }

    /// <summary>
    /// Only one listener slot exists, so adding a second listener replaces the first.
    /// </summary>
    protected internal void AddListener([In] IDesignSurfaceListener Listener)
    {
      this.FListener = Listener;
    }

    void IDesignSurface.AddListener(IDesignSurfaceListener Listener)
    {
      this.AddListener(Listener);
    }

    /// <summary>
    /// Drops the grab handles, so GetGrabHandles returns null after closing until GrabHandles is
    /// set again.
    /// </summary>
    protected internal virtual void Close()
    {
      this.FGrabHandles = null;
    }

    void IDesignSurface.Close()
    {
      this.Close();
    }
    
    /// <summary>
    /// Extracts the component behind Parent and has the designer create its current component
    /// inside it within Rect. The new component is then wrapped as an item through ItemFor.
    /// </summary>
    protected internal IItem CreateItem([In] IItem Parent, [In] TRect Rect)
    {
      IItem Result = this.ItemFor(this.FDesigner.CreateCurrentComponent(Elrevia.Vcl.Design.Units.Designer.ExtractComponent(Parent), Rect));
      
      return Result;
    }

    IItem IDesignSurface.CreateItem(IItem Parent, TRect Rect)
    {
      return this.CreateItem(Parent, Rect);
    }

    /// <summary>
    /// The surface route always passes false to the host. The public DeleteSelection(bool) overload
    /// goes to the designer with the caller's flag instead.
    /// </summary>
    protected internal virtual void DeleteSelection()
    {
      this.Host.DeleteSelection(false);
    }

    void IDesignSurface.DeleteSelection()
    {
      this.DeleteSelection();
    }

    /// <summary>
    /// Deletion is left to the item itself.
    /// </summary>
    protected internal void DestroyItem([In] IItem Item)
    {
      Item.Delete();
    }

    void IDesignSurface.DestroyItem(IItem Item)
    {
      this.DestroyItem(Item);
    }

    protected internal IGrabHandles GetGrabHandles()
    {
      IGrabHandles Result;
      
      Result = this.FGrabHandles;
      return Result;
    }

    IGrabHandles IDesignSurface.GetGrabHandles()
    {
      return this.GetGrabHandles();
    }
    
    protected internal IGuidelinePainter GetGuidelinePainter()
    {
      IGuidelinePainter Result;
      
      Result = this.FGuidelinePainter;
      return Result;
    }

    IGuidelinePainter IDesignSurface.GetGuidelinePainter()
    {
      return this.GetGuidelinePainter();
    }

    /// <summary>
    /// Index goes to the host's indexer, and the component found there is wrapped by ItemFor.
    /// GetItemsCount supplies the matching count from the host's SelectableComponentCount.
    /// </summary>
    protected internal IItem GetItems(int Index)
    {
      IItem Result = this.ItemFor(this.Host[Index]);
      
      return Result;
    }

    IItem IDesignSurface.GetItems(int Index)
    {
      return this.GetItems(Index);
    }
    
    protected internal int GetItemsCount()
    {
      int Result = this.Host.SelectableComponentCount;
      
      return Result;
    }

    int IDesignSurface.GetItemsCount()
    {
      return this.GetItemsCount();
    }
    
    /// <summary>
    /// Returns the stored root item, not the root component. IDesigner60.GetRoot returns
    /// Designer.Root, and GetDesignRoot returns FRoot.
    /// </summary>
    protected internal IItem GetRoot()
    {
      IItem Result;
      
      Result = this.FRootItem;
      return Result;
    }

    IItem IDesignSurface.GetRoot()
    {
      return this.GetRoot();
    }
    
    protected internal IItem GetContainerItem()
    {
      IItem Result;
      
      Result = this.FContainerItem;
      return Result;
    }

    IItem IDesignSurface.GetContainerItem()
    {
      return this.GetContainerItem();
    }
    
    /// <summary>
    /// Always false, so grid snapping is never turned off here.
    /// </summary>
    protected internal bool GridSnapDisabled()
    {
      bool Result = false;
      
      return Result;
    }

    bool IDesignSurface.GridSnapDisabled()
    {
      return this.GridSnapDisabled();
    }

    /// <summary>
    /// The argument is not compared, so whatever listener is stored is cleared.
    /// </summary>
    protected internal void RemoveListener([In] IDesignSurfaceListener Listener)
    {
      this.FListener = null;
    }

    void IDesignSurface.RemoveListener(IDesignSurfaceListener Listener)
    {
      this.RemoveListener(Listener);
    }

    protected internal void ValidateModification()
    {
      this.Host.ValidateModification();
    }

    void IDesignSurface.ValidateModification()
    {
      this.ValidateModification();
    }

    /// <summary>
    /// IDesignerNotify.Modified and IDesignSurface.Modified both land here and notify the host;
    /// IDesigner60.Modified goes to the designer instead.
    /// </summary>
    protected internal virtual void Modified()
    {
      this.FHost.Modified();
    }

    void IDesignerNotify.Modified()
    {
      this.Modified();
    }

    void IDesignSurface.Modified()
    {
      this.Modified();
    }

    /// <summary>
    /// Walks up from AItem through its parents and stops at the first selected item, at a null
    /// parent, or on reaching ContainerItem. ContainerItem is never tested, but AItem is always
    /// tested, even when it is the container item. For example, with C inside B inside container A,
    /// C is checked, then B, and the loop ends at A, so the result is true only if C or B is
    /// selected.
    /// </summary>
    protected internal virtual bool ItemInSelections([In] ISelections ASelections, [In] IItem AItem)
    {
      bool Result;
      
      IItem Item = AItem;
      do
      {
        Result = ASelections.Selected(Item);
        Item = Item.Parent;
      }
      while(Result == false && Item != null && !Elrevia.Vcl.Design.Units.Designer.SameItem(Item, this.ContainerItem));
      
      return Result;
    }

    bool IDesignSurface.ItemInSelections(ISelections ASelections, IItem AItem)
    {
      return this.ItemInSelections(ASelections, AItem);
    }

    /// <summary>
    /// The App* handlers and RevertComponent ignore Sender. Each sends one fixed command or dialog
    /// request to the host.
    /// </summary>
    protected internal void AlignToGrid(object Sender)
    {
      this.FHost.Command(TDesignCommand.dmAlignToGrid);
    }

    protected internal void AppAlignDialog(object Sender)
    {
      this.FHost.Dialog(TDesignDialog.ddAlign);
    }

    protected internal void AppCreationOrderDialog(object Sender)
    {
      this.FHost.Dialog(TDesignDialog.ddCreationOrder);
    }

    protected internal void AppFlipChildrenAll(object Sender)
    {
      this.FHost.Command(TDesignCommand.dmFlipAllChildren);
    }

    protected internal void AppFlipChildrenSelected(object Sender)
    {
      this.FHost.Command(TDesignCommand.dmFlipSelectedChildren);
    }

    protected internal void AppSaveTemplateDialog(object Sender)
    {
      this.FHost.Dialog(TDesignDialog.ddSaveTemplate);
    }

    protected internal void AppScaleDialog(object Sender)
    {
      this.FHost.Dialog(TDesignDialog.ddScale);
    }

    protected internal void AppSizeDialog(object Sender)
    {
      this.FHost.Dialog(TDesignDialog.ddSize);
    }

    protected internal void AppTabOrderDialog(object Sender)
    {
      this.FHost.Dialog(TDesignDialog.ddTabOrder);
    }

    protected internal void AppTextDFM(object Sender)
    {
      this.FHost.Command(TDesignCommand.dmTextDFM);
    }

    protected internal void AppViewAsText(object Sender)
    {
      this.FHost.Command(TDesignCommand.dmViewAsText);
    }

    /// <summary>
    /// Returns the root component stored through Root.
    /// </summary>
    protected internal System.ComponentModel.Component GetDesignRoot()
    {
      System.ComponentModel.Component Result = this.FRoot;

      return Result;
    }

    /// <summary>
    /// Always false, and SetIsControl below stores nothing, so the value never changes.
    /// </summary>
    protected internal bool GetIsControl()
    {
      bool Result = false;

      return Result;
    }

    protected internal void RevertComponent(object Sender)
    {
      this.FHost.Command(TDesignCommand.dmRevert);
    }

    /// <summary>
    /// Does nothing with the verb or Sender.
    /// </summary>
    protected internal void SelectionVerb(object Sender)
    {
    }

    protected internal void SetIsControl(bool Value)
    {
    }

    /// <summary>
    /// This name comes from the host, whereas IDesigner60.UniqueName asks the designer.
    /// </summary>
    protected internal string UniqueName([In] string BaseName)
    {
      string Result = this.Host.UniqueName(BaseName);

      return Result;
    }

    protected internal bool Initializing
    {
      get
      {
        bool Result = FInitializing;
        return Result;
      }
    }
    
    /// <summary>
    /// From here on, the IDesigner members forward to Designer and return its result unchanged. A
    /// null Designer makes each of them throw NullReferenceException.
    /// </summary>
    public void Activate()
    {
      Designer.Activate();
    }

    /// <summary>
    /// Reached through IDesigner60.Modified; this notifies the designer, not the host.
    /// </summary>
    public void IDesigner60_Modified()
    {
      Designer.Modified();
    }

    void IDesigner60.Modified()
    {
      this.IDesigner60_Modified();
    }
    
    /// <summary>
    /// The explicit casts pick the IDesigner60 or IDesigner80 member of the same name. If Designer
    /// does not implement the cast interface, the cast throws InvalidCastException.
    /// </summary>
    public TMethod CreateMethod([In] string Name, TTypeData TypeData)
    {
      TMethod Result = ((IDesigner60)Designer).CreateMethod(Name, TypeData);
      
      return Result;
    }

    /// <summary>
    /// The IEventInfo overload goes through IDesigner80.
    /// </summary>
    public TMethod CreateMethod([In] string Name, [In] IEventInfo AEventInfo)
    {
      TMethod Result = ((IDesigner80)Designer).CreateMethod(Name, AEventInfo);
      
      return Result;
    }
    
    public string GetMethodName([In] TMethod Method)
    {
      string Result = Designer.GetMethodName(Method);
      
      return Result;
    }
    
    /// <summary>
    /// Splits the same way as CreateMethod: TTypeData goes through IDesigner60 and IEventInfo
    /// through IDesigner80.
    /// </summary>
    public void GetMethods(TTypeData TypeData, TGetStrProc Proc)
    {
      ((IDesigner60)Designer).GetMethods(TypeData, Proc);
    }

    public void GetMethods([In] IEventInfo AEventInfo, TGetStrProc Proc)
    {
      ((IDesigner80)Designer).GetMethods(AEventInfo, Proc);
    }
    
    public string GetPathAndBaseExeName()
    {
      string Result = Designer.GetPathAndBaseExeName();
      
      return Result;
    }

    public string GetPrivateDirectory()
    {
      string Result = Designer.GetPrivateDirectory();
      
      return Result;
    }
    
    public string GetBaseRegKey()
    {
      string Result = Designer.GetBaseRegKey();
      
      return Result;
    }
    
    public TCustomIniFile GetIDEOptions()
    {
      TCustomIniFile Result = Designer.GetIDEOptions();
      
      return Result;
    }
    
    public void GetSelections([In] IDesignerSelections List)
    {
      Designer.GetSelections(List);
    }
    
    public bool MethodExists([In] string Name)
    {
      bool Result = Designer.MethodExists(Name);
      
      return Result;
    }
    
    public void RenameMethod([In] string CurName, [In] string NewName)
    {
      Designer.RenameMethod(CurName, NewName);
    }
    
    /// <summary>
    /// The instance overload goes through IDesigner60 and the IDesignObject overload through
    /// IDesigner80.
    /// </summary>
    public void SelectComponent(System.MarshalByRefObject Instance)
    {
      ((IDesigner60)Designer).SelectComponent(Instance);
    }
    
    public void SelectComponent([In] IDesignObject ADesignObject)
    {
      ((IDesigner80)Designer).SelectComponent(ADesignObject);
    }
    
    public void SetSelections([In] IDesignerSelections List)
    {
      Designer.SetSelections(List);
    }
    
    public void ShowMethod([In] string Name)
    {
      Designer.ShowMethod(Name);
    }
    
    public void GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
    {
      Designer.GetComponentNames(TypeData, Proc);
    }
    
    public System.ComponentModel.Component GetComponent([In] string Name)
    {
      System.ComponentModel.Component Result = Designer.GetComponent(Name);
      
      return Result;
    }

    public string GetComponentName(System.ComponentModel.Component Component)
    {
      string Result = Designer.GetComponentName(Component);
      
      return Result;
    }
    
    public System.MarshalByRefObject GetObject([In] string Name)
    {
      System.MarshalByRefObject Result = Designer.GetObject(Name);
      
      return Result;
    }
    
    public string GetObjectName(System.MarshalByRefObject Instance)
    {
      string Result = Designer.GetObjectName(Instance);
      
      return Result;
    }
    
    public void GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
    {
      Designer.GetObjectNames(TypeData, Proc);
    }
    
    public bool MethodFromAncestor([In] TMethod Method)
    {
      bool Result = Designer.MethodFromAncestor(Method);
      
      return Result;
    }
    
    /// <summary>
    /// Position and size are passed through unchanged, and the created component comes back from
    /// the designer.
    /// </summary>
    public System.ComponentModel.Component CreateComponent([TAliasType(typeof(ClassReference))] ClassReference ComponentClass, System.ComponentModel.Component Parent, int Left, int Top, int Width, int Height)
    {
      System.ComponentModel.Component Result = Designer.CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
      
      return Result;
    }
    
    public System.ComponentModel.Component CreateCurrentComponent(System.ComponentModel.Component Parent, [In] TRect Rect)
    {
      System.ComponentModel.Component Result = Designer.CreateCurrentComponent(Parent, Rect);
      
      return Result;
    }
    
    public bool IsComponentLinkable(System.ComponentModel.Component Component)
    {
      bool Result = Designer.IsComponentLinkable(Component);
      
      return Result;
    }
    
    public bool IsComponentHidden(System.ComponentModel.Component Component)
    {
      bool Result = Designer.IsComponentHidden(Component);
      
      return Result;
    }
    
    public void MakeComponentLinkable(System.ComponentModel.Component Component)
    {
      Designer.MakeComponentLinkable(Component);
    }
    
    public void Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
    {
      Designer.Revert(Instance, PropInfo);
    }
    
    /// <summary>
    /// IsDormant and AncestorDesigner are read from the designer on every call; nothing is cached.
    /// </summary>
    public bool GetIsDormant()
    {
      bool Result = Designer.IsDormant;
      
      return Result;
    }

    public void GetProjectModules(TGetModuleProc Proc)
    {
      Designer.GetProjectModules(Proc);
    }
    
    public IDesigner GetAncestorDesigner()
    {
      IDesigner Result = Designer.AncestorDesigner;
      
      return Result;
    }

    public bool IsSourceReadOnly()
    {
      bool Result = Designer.IsSourceReadOnly();
      
      return Result;
    }

    public TPoint GetScrollRanges([In] TPoint ScrollPosition)
    {
      TPoint Result = Designer.GetScrollRanges(ScrollPosition);
      
      return Result;
    }

    public void Edit([In] System.ComponentModel.Component Component)
    {
      Designer.Edit(Component);
    }
    
    /// <summary>
    /// Both ChainCall overloads go through IDesigner60.
    /// </summary>
    public void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, TTypeData TypeData)
    {
      ((IDesigner60)Designer).ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
    }

    public void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, [In] IEventInfo AEventInfo)
    {
      ((IDesigner60)Designer).ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
    }
    
    public void CopySelection()
    {
      Designer.CopySelection();
    }
    
    public void CutSelection()
    {
      Designer.CutSelection();
    }

    public bool CanPaste()
    {
      bool Result = Designer.CanPaste();
      
      return Result;
    }

    public void PasteSelection()
    {
      Designer.PasteSelection();
    }
    
    /// <summary>
    /// The default of false lets callers omit the argument. Unlike on the surface route, the flag
    /// reaches the designer.
    /// </summary>
    public void DeleteSelection([DefaultParameterValue(false)] bool ADoAll)
    {
      ((IDesigner60)Designer).DeleteSelection(ADoAll);
    }
    
    public void ClearSelection()
    {
      Designer.ClearSelection();
    }
    
    public void NoSelection()
    {
      Designer.NoSelection();
    }
    
    /// <summary>
    /// The three names are passed by ref so the designer can fill them in for the caller.
    /// </summary>
    public void ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName)
    {
      Designer.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
    }

    public string GetRootClassName()
    {
      string Result = Designer.GetRootClassName();
      
      return Result;
    }

    /// <summary>
    /// Reached through IDesigner60.UniqueName; compare the protected UniqueName, which asks the
    /// host.
    /// </summary>
    public string IDesigner60_UniqueName([In] string BaseName)
    {
      string Result = Designer.UniqueName(BaseName);
      
      return Result;
    }

    string IDesigner60.UniqueName(string BaseName)
    {
      return this.IDesigner60_UniqueName(BaseName);
    }
    
    /// <summary>
    /// Returns the designer's root component, and Designer60_Root exposes the same value as a
    /// property.
    /// </summary>
    public System.ComponentModel.Component IDesigner60_GetRoot()
    {
      System.ComponentModel.Component Result = Designer.Root;
      
      return Result;
    }

    System.ComponentModel.Component IDesigner60.GetRoot()
    {
      return this.IDesigner60_GetRoot();
    }
    
    public TShiftState IDesigner60_GetShiftState()
    {
      TShiftState Result = Designer.GetShiftState();
      
      return Result;
    }

    TShiftState IDesigner60.GetShiftState()
    {
      return this.IDesigner60_GetShiftState();
    }
    
    public void ModalEdit(char EditKey, [In] IActivatable ReturnWindow)
    {
      Designer.ModalEdit(EditKey, ReturnWindow);
    }

    public void SelectItemName([In] string PropertyName)
    {
      Designer.SelectItemName(PropertyName);
    }

    public void Resurrect()
    {
      Designer.Resurrect();
    }

    public string GetDesignerExtension()
    {
      string Result = Designer.DesignerExtention;
      
      return Result;
    }

    /// <summary>
    /// Computed on each read through IDesigner60_GetRoot, so it always follows Designer.Root.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public System.ComponentModel.Component Designer60_Root
    {
      get
      {
        System.ComponentModel.Component Result = this.IDesigner60_GetRoot();
        return Result;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public bool IsDormant
    {
      get
      {
        bool Result = this.GetIsDormant();
        return Result;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public IDesigner AncestorDesigner
    {
      get
      {
        IDesigner Result = this.GetAncestorDesigner();
        return Result;
      }
    }
    
    /// <summary>
    /// ActiveClassGroup below wraps this getter.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference GetActiveClassGroup()
    {
      ClassReference Result = Designer.ActiveClassGroup;

      return Result;
    }

    public System.ComponentModel.Component FindRootAncestor([In] string AClassName)
    {
      System.ComponentModel.Component Result = Designer.FindRootAncestor(AClassName);

      return Result;
    }

    [System.ComponentModel.Browsable(false)]
    [TAliasType(typeof(ClassReference))]
    public ClassReference ActiveClassGroup
    {
      [return: TAliasType(typeof(ClassReference))]
      get
      {
        ClassReference Result = this.GetActiveClassGroup();
        return Result;
      }
    }

    //
    // Data properties
    //
    [System.ComponentModel.Browsable(false)]
    public IDesignSurfaceListener Listener
    {
      get
      {
        IDesignSurfaceListener Result = FListener;
        return Result;
      }
      set
      {
        FListener = value;
      }
    }
    /// <summary>
    /// Root and RootItem are separate fields, so setting one does not update the other.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public System.ComponentModel.Component Root
    {
      get
      {
        System.ComponentModel.Component Result = FRoot;
        return Result;
      }
      set
      {
        FRoot = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public IItem RootItem
    {
      get
      {
        IItem Result = FRootItem;
        return Result;
      }
      set
      {
        FRootItem = value;
      }
    }
    /// <summary>
    /// ContainerItem is where ItemInSelections stops climbing.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public IItem ContainerItem
    {
      get
      {
        IItem Result = FContainerItem;
        return Result;
      }
      set
      {
        FContainerItem = value;
      }
    }
    /// <summary>
    /// Reads go through GetGrabHandles while writes set the field directly, and Close sets the
    /// field back to null.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public IGrabHandles GrabHandles
    {
      get
      {
        IGrabHandles Result = GetGrabHandles();
        return Result;
      }
      set
      {
        FGrabHandles = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public IGuidelinePainter GuidelinePainter
    {
      get
      {
        IGuidelinePainter Result = GetGuidelinePainter();
        return Result;
      }
      set
      {
        FGuidelinePainter = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public IDesigner Designer
    {
      get
      {
        IDesigner Result = FDesigner;
        return Result;
      }
      set
      {
        FDesigner = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public ISurfaceHost Host
    {
      get
      {
        ISurfaceHost Result = FHost;
        return Result;
      }
      set
      {
        FHost = value;
      }
    }
    /// <summary>
    /// Dispose frees every entry still in this list and then the list itself.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TList Containers
    {
      get
      {
        TList Result = FContainers;
        return Result;
      }
      set
      {
        FContainers = value;
      }
    }
    /// <summary>
    /// GridSize, DisplayGrid, ShowCaptions and ShowNonVisualComponents are only stored; this class
    /// applies none of them itself.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TPoint GridSize
    {
      get
      {
        TPoint Result = FGridSize;
        return Result;
      }
      set
      {
        FGridSize = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public bool DisplayGrid
    {
      get
      {
        bool Result = FDisplayGrid;
        return Result;
      }
      set
      {
        FDisplayGrid = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public bool ShowCaptions
    {
      get
      {
        bool Result = FShowCaptions;
        return Result;
      }
      set
      {
        FShowCaptions = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public bool ShowNonVisualComponents
    {
      get
      {
        bool Result = FShowNonVisualComponents;
        return Result;
      }
      set
      {
        FShowNonVisualComponents = value;
      }
    }

    /// <summary>
    /// Entries are freed from the last index down to 0, so an entry that removes itself from the
    /// list while being freed does not shift the entries still to visit. For example, with 3
    /// entries, indexes 2, 1 and 0 are freed in that order. Disposed_ turns later calls into
    /// no-ops.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        if (Containers != null)
        {
          int I;
          I = Containers.Count - 1;
          // An empty list skips the do-while, which would otherwise run once with index -1.
          if (I >= 0)
          {
            do
            {
              TObjectHelper.Free(Containers.get_Items(I));
              I--;
            }
            while(I != -1);
          }

          Containers.Free();
        }

        Disposed_ = true;
      }
    }

    /// <summary>
    /// Forces the Surface unit's class constructor to run before this type is used.
    /// </summary>
    static TDesignSurface()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Surface).TypeHandle);
    }

    public TDesignSurface()
    {
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDesignSurfaceClass : ClassReference
    {
      /// <summary>
      /// Creates the shared Prototype class reference and then runs TDesignSurface's static
      /// constructor.
      /// </summary>
      static TDesignSurfaceClass()
      {
        Prototype = new TDesignSurfaceClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDesignSurface).TypeHandle);
      }
      
      public TDesignSurfaceClass()
      {
        FInstanceTypeHandle = typeof(TDesignSurface).TypeHandle;
      }

      /// <summary>
      /// Returns null because TDesignSurface is abstract, so this class reference builds no
      /// instance.
      /// </summary>
      public virtual object CreateInstance()
      {
        object Result = null;

        return Result;
      }
    }

    /// <summary>
    /// Free and ClassType work on this instance. The static methods below take the class reference
    /// as Self and forward to TObjectHelper.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      ClassReference Result = TObjectHelper.ClassType(this);

      return Result;
    }

    [TMethodAttribute(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TDesignSurfaceClass Self)
    {
      ClassReference Result = TObjectHelper.ClassParent((ClassReference)Self);

      return Result;
    }
    
    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(TDesignSurfaceClass Self)
    {
      System.Type Result = TObjectHelper.ClassInfo((ClassReference)Self);

      return Result;
    }
    
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TDesignSurfaceClass Self, ClassReference AClass)
    {
      bool Result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);

      return Result;
    }

    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TDesignSurfaceClass Self, [In] string AName)
    {
      System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress((ClassReference)Self, AName);

      return Result;
    }
    
    [TMethodAttribute(4u)]
    public static string MethodName(TDesignSurfaceClass Self, System.Reflection.MemberInfo ACode)
    {
      string Result = TObjectHelper.MethodName((ClassReference)Self, ACode);

      return Result;
    }
    
    /// <summary>
    /// Looks up a field of this instance by name through TObjectHelper.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      object Result = TObjectHelper.FieldAddress(this, AName);

      return Result;
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TDesignSurfaceClass Self, [In] string Name)
    {
      bool Result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);

      return Result;
    }

    [TMethodAttribute(4u)]
    public static string ClassName(TDesignSurfaceClass Self)
    {
      string Result = TObjectHelper.ClassName((ClassReference)Self);

      return Result;
    }

    /// <summary>
    /// Message is passed by ref, so a handler can replace it for the caller.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
