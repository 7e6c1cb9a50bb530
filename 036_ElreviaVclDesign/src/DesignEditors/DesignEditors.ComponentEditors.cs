/*
 * Provides the base design-time editors for a component designer: a date-time property editor,
 * component and selection editors with menu verbs, an edit-menu selection editor, a custom module
 * base and a list of selection editors. TDefaultEditor.Edit walks every property of its component
 * through FirstEvent and EditProperty. That walk records a fallback method property and a
 * preferred named event, and afterwards one of them is edited. TEditActionSelectionEditor fills
 * its two submenus by looking up IDE main menu items by name and wrapping each one in a
 * TEditMenuAction, cached in FList. Each class's static constructor forces Unit's static
 * constructor to run before the class is used.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using Elrevia.Delphi;
  using TClass = Elrevia.Delphi.ClassReference;
  using Elrevia.Delphi.System;

  using Elrevia.Vcl;
  using Elrevia.Vcl.ActnList;
  using Elrevia.Vcl.Design.DesignConst;
  using Elrevia.Vcl.Design.DesignIntf;
  using Elrevia.Vcl.Design.DesignMenus;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Contnrs;
  using Elrevia.Vcl.Menus;
  using Elrevia.Vcl.SysUtils;
  using Elrevia.Vcl.TypInfo;
  using Elrevia.Vcl.Variants;
  using Elrevia.Studio.ToolsAPI;
  using static Elrevia.Vcl.Units.SysUtils;
  using static Elrevia.Vcl.Design.Proxies.Unit;

  //
  // Design Editors
  //

  public partial class TDateTimeProperty : TPropertyEditor
  {
    public override TPropertyAttributes GetAttributes()
    {
      TPropertyAttributes result = default(TPropertyAttributes);
      // Lets the editor act on several selected components at once and allows the value to be
      // reverted.
      result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
      return result;
    }

    public override string GetValue()
    {
      string result = default;
      TDateTime D = default(TDateTime);
      D = GetFloatValue();
      // A zero date-time is shown as empty text, and SetValue turns empty text back into zero, so
      // "" stores 0 and 0 displays as "".
      if (D == 0)
        result = "";
      else
        result = DateTimeToStr(D);
      return result;
    }

    public override void SetValue([In] string Value)
    {
      TDateTime D = default(TDateTime);
      // Empty text clears the value to zero; any other text goes through StrToDateTime before
      // being stored as a float.
      if (Value == "")
        D = 0;
      else
        D = StrToDateTime(Value);
      SetFloatValue(D);
    }
    static TDateTimeProperty()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TDateTimeProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
    {
    }
  }

  public partial class TComponentEditor : TBaseComponentEditor, IComponentEditor
  {
    /// <summary>
    /// Both references are set once in the constructor; Component, GetComponent, Designer and
    /// GetDesigner all read them.
    /// </summary>
    internal System.ComponentModel.Component FComponent;
    internal IDesigner FDesigner;

    public TComponentEditor(System.ComponentModel.Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
    {
      FComponent = AComponent;
      FDesigner = ADesigner;
    }

    public virtual void Edit()
    {
      // Runs the first verb only when at least one exists; with the base GetVerbCount of 0, the
      // base Edit does nothing.
      if (GetVerbCount() > 0 )
        ExecuteVerb(0);
    }

    public virtual void ExecuteVerb(int Index)
    {
    }

    public  System.ComponentModel.Component GetComponent()
    {
        return FComponent;
    }

    public  IDesigner GetDesigner()
    {
        return FDesigner;
    }

    public virtual string GetVerb(int Index)
    {
      // The base verb text is default(string), which is null, whereas TSelectionEditor.GetVerb
      // returns "".
      string result = default(string);
      return result;
    }

    public virtual int GetVerbCount()
    {
      return 0;
    }

    public bool IsInInlined()
    {
      bool result;
      // True when the owner of the edited component has csInline in its ComponentState; the
      // component's own state is not checked.
      result = (TComponentHelper.get_ComponentState(TComponentHelper.get_Owner(Component)) & TComponentState.csInline) != 0;
      return result;
    }

    public virtual void Copy()
    {
    }

    public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
    {
    }

    [Browsable(false)]
    public System.ComponentModel.Component Component
    {
        get
        {
            return FComponent;
        }
    }

    [Browsable(false)]
    public IDesigner Designer
    {
        get
        {
            return GetDesigner();
        }
    }
    static TComponentEditor()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  public partial class TDefaultEditor : TComponentEditor, IDefaultEditor, IComponentEditor
  {
    /// <summary>
    /// Fallback target: the first property seen that supports IMethodProperty.
    /// </summary>
    internal IProperty FFirstProp;
    /// <summary>
    /// Preferred target: the highest-priority named event seen so far, set only through EditInsert.
    /// </summary>
    internal IProperty FSecondProp;
    /// <summary>
    /// Shared with EditProperty by reference; once it becomes false, FirstEvent ignores the
    /// remaining properties and Edit opens nothing.
    /// </summary>
    internal bool Continue;

    /// <summary>
    /// Callback given to GetComponentProperties in Edit, called once per property of the component.
    /// </summary>
    internal void FirstEvent([In] IProperty Prop)
    {
      if (Continue)
        EditProperty(Prop, ref Continue);
    }

    /// <summary>
    /// Records Prop as the preferred event and drops the fallback if it is the same property, so
    /// the two never point at one property.
    /// </summary>
    static void EditInsert([In] IProperty Prop, [In] TDefaultEditor Editor)
    {
      Editor.FSecondProp = Prop;
      if (Editor.FFirstProp == Editor.FSecondProp)
        Editor.FFirstProp = null;
    }

    protected internal virtual void EditProperty([In] IProperty Prop, ref bool Continue)
    {
      object MethodProp;
      string Name;
      string Name2;
      // Only the first method property is kept; later ones leave FFirstProp unchanged.
      if (FFirstProp == null)
      {
        if (Supports(Prop, typeof(IMethodProperty).TypeHandle, out MethodProp))
          FFirstProp = Prop;
      }
      Name = Prop.GetName();
      Name2 = "";
      if (FSecondProp != null)
        Name2 = FSecondProp.GetName();
      // Priority chain, compared case-insensitively: ONCREATE beats ONCHANGE, which beats
      // ONCHANGED, which beats ONCLICK. A name replaces FSecondProp only when the current choice
      // is not higher in the chain. Trace: OnClick arrives first and is recorded; OnChange then
      // replaces it; a later OnClick stops at the ONCHANGE test and is ignored.
      if (CompareText(Name, "ONCREATE") == 0)
          EditInsert(Prop, this);
      else
        if (CompareText(Name2, "ONCREATE") != 0)
        if (CompareText(Name, "ONCHANGE") == 0)
          EditInsert(Prop, this);
        else
          if (CompareText(Name2, "ONCHANGE") != 0)
          if (CompareText(Name, "ONCHANGED") == 0)
            EditInsert(Prop, this);
          else
            if (CompareText(Name2, "ONCHANGED") != 0)
            if (CompareText(Name, "ONCLICK") == 0)
              EditInsert(Prop, this);
    }

    public override void Edit()
    {
      // The selection holds only this component, so the property walk covers just its properties.
      IDesignerSelections Components = new TDesignerSelections() as IDesignerSelections;
      Continue = true;
      Components.Add(Component);
      // Both targets are reset so that an earlier Edit leaves no result behind.
      FFirstProp = null;
      FSecondProp = null;
      try
      {
        // Walks properties of every kind (tkAny) with no filter; FirstEvent sees each one in turn.
        Unit.GetComponentProperties(Components, Elrevia.Vcl.TypInfo.Unit.tkAny, Designer, FirstEvent, null);
        // Opens the preferred event if one was found, or else the first method property; if
        // neither was found, nothing is edited.
        if (Continue)
          if (FSecondProp != null)
            FSecondProp.Edit();
          else
            if (FFirstProp != null)
            FFirstProp.Edit();
      }
      finally
      {
        // Cleared even if the walk or the edit raises, so no property reference outlives the call.
        FFirstProp = null;
        FSecondProp = null;
      }
    }
    static TDefaultEditor()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TDefaultEditor(System.ComponentModel.Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
    {
    }

    /// <summary>
    /// These members only call the base versions and add no behaviour.
    /// </summary>
    public override void ExecuteVerb(int Index)
      {
      base.ExecuteVerb(Index);
      }

    public override string GetVerb(int Index)
      {
      return base.GetVerb(Index);
      }

    public override int GetVerbCount()
      {
      return base.GetVerbCount();
      }

    public override void PrepareItem(int Index, [In] IMenuItem AItem)
      {
      base.PrepareItem(Index, AItem);
      }

    public override void Copy()
      {
      base.Copy();
      }

    /// <summary>
    /// Declared without override, so it hides the inherited member, but it returns the base result
    /// unchanged.
    /// </summary>
    public bool IsInInlined()
      {
        return base.IsInInlined();
      }

    public System.ComponentModel.Component GetComponent()
      {
      return base.GetComponent();
      }

    public IDesigner GetDesigner()
      {
      return base.GetDesigner();
      }
  }

  public partial class TSelectionEditor : TBaseSelectionEditor, ISelectionEditor
  {
    internal IDesigner FDesigner;

    public TSelectionEditor([In] IDesigner ADesigner) : base(ADesigner)
    {
        FDesigner = ADesigner;
    }

    public virtual void ExecuteVerb(int Index, [In] IDesignerSelections List)
    {
    }

    public virtual string GetVerb(int Index)
    {
      string result = default(string);
      // The default verb text is the empty string, not null.
      result = "";
      return result;
    }

    public virtual int GetVerbCount()
    {
      return 0;
    }

    public virtual void RequiresUnits(TGetStrProc Proc)
    {
    }

    public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
    {
    }

    [Browsable(false)]
    public IDesigner Designer
    {
        get
        {
            return FDesigner;
        }
    }
    static TSelectionEditor()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  public partial class TEditActionSelectionEditor : TSelectionEditor, System.IDisposable
  {
    /// <summary>
    /// Caches the TEditMenuAction wrappers that GetAction creates on demand; it stays null until
    /// the first wrapper is needed, and Dispose frees it.
    /// </summary>
    internal TObjectList FList;
    protected internal bool Disposed_;

    /// <summary>
    /// With no edit handler found, every edit operation is reported as available. The top-level
    /// component is asked before the designer, as EditAction does.
    /// </summary>
    protected internal TEditState GetEditState()
    {
      TEditState result = default(TEditState);
      System.ComponentModel.Component Root = null;
      object Editor;
      // Starting set that is returned unchanged when no IEditHandler is found.
      result = TEditState.esCanUndo | TEditState.esCanRedo | TEditState.esCanCut | TEditState.esCanCopy | TEditState.esCanPaste | TEditState.esCanDelete;
      // GetTopLevelComponentFunc is optional; if it is not assigned, Root stays null.
      if ( Unit.GetTopLevelComponentFunc != null )
        Root = Unit.GetTopLevelComponentFunc(null);
      if (Supports(Root, typeof(IEditHandler).TypeHandle, out Editor)
          || Supports(Designer, typeof(IEditHandler).TypeHandle, out Editor))
        result = (Editor as IEditHandler).GetEditState();
      return result;
    }

    /// <summary>
    /// As in GetEditState, the top-level component is tried before the designer. If neither
    /// supports IEditHandler, the action is silently dropped.
    /// </summary>
    protected internal void EditAction(TEditAction Action)
    {
      System.ComponentModel.Component Root = null;
      object Editor;
      if ( Unit.GetTopLevelComponentFunc != null )
        Root = Unit.GetTopLevelComponentFunc(null);
      if (Supports(Root, typeof(IEditHandler).TypeHandle, out Editor)
          || Supports(Designer, typeof(IEditHandler).TypeHandle, out Editor))
        (Editor as IEditHandler).EditAction(Action);
    }

    /// <summary>
    /// Finds the IDE main menu item whose name matches the clicked TMenuItem's Name and runs it;
    /// nothing happens when the sender is not a TMenuItem or no item matches.
    /// </summary>
    protected internal void MenuClick(object Sender)
    {
      IOTAMenuItem FindMenuItem = default(IOTAMenuItem);
      if (Sender is TMenuItem)
        {
        IOTAMainMenuService MainMenuService = ElreviaIDE.GetService(typeof(IOTAMainMenuService)) as IOTAMainMenuService;
        FindMenuItem = MainMenuService.GetMenuItem((Sender as TMenuItem).Name);
        if ( FindMenuItem != null)
          FindMenuItem.Execute();
      }
    }

    protected internal void HandleCopy(object Sender)
    {
      // Each Handle method forwards one fixed edit command to EditAction.
      EditAction(TEditAction.eaCopy);
    }

    protected internal void HandleCut(object Sender)
    {
      EditAction(TEditAction.eaCut);
    }

    protected internal void HandleDelete(object Sender)
    {
      EditAction(TEditAction.eaDelete);
    }

    protected internal void HandlePaste(object Sender)
    {
      EditAction(TEditAction.eaPaste);
    }

    protected internal void HandleSelectAll(object Sender)
    {
      EditAction(TEditAction.eaSelectAll);
    }

    protected internal void HandleUndo(object Sender)
    {
      EditAction(TEditAction.eaUndo);
    }

    public virtual void Dispose()
    {
      // The flag makes repeated Dispose calls do nothing after the first.
      if (!Disposed_ )
        {
        FList.Free();
        Disposed_ = true;
      }
    }

    public override string GetVerb(int Index)
    {
        string result = default(string);
        // Index 0 gives the Edit submenu caption and index 1 the Control submenu caption; any
        // other index returns null.
        switch (Index)
        {
            case 0:
              result = Unit.sEditSubmenu;
              break;

          case 1:
              result = Unit.sControlSubmenu;
              break;
        }
        return result;
    }

    public override int GetVerbCount()
    {
      // Two verbs, matching the two cases in GetVerb and PrepareItem.
      return 2;
    }

    public override void PrepareItem(int Index, [In] IMenuItem AItem)
      {
        // Fills the submenu for the chosen verb. AddMenuItem skips names that the IDE does not
        // know, but the separator lines are always added.
        switch (Index)
        {
          case 0:
            AddMenuItem(this, AItem, "EditUndoItem");
            AItem.AddLine("");
            AddMenuItem(this, AItem, "EditCutItem");
            AddMenuItem(this, AItem, "EditCopyItem");
            AddMenuItem(this, AItem, "EditPasteItem");
            AddMenuItem(this, AItem, "EditDeleteItem");
            AItem.AddLine("");
            AddMenuItem(this, AItem, "EditSelectAll");
            break;
          case 1:
             AddMenuItem(this, AItem, "EditFrontItem");
             AddMenuItem(this, AItem, "EditBackItem");
            break;
        }
      }
    static TEditActionSelectionEditor()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TEditActionSelectionEditor([In] IDesigner ADesigner) : base(ADesigner)
    {
    }

    /// <summary>
    /// Searches the cached actions case-insensitively by component name; it returns null when FList
    /// is not yet created or no name matches.
    /// </summary>
    static internal TCustomAction GetAction([In] TEditActionSelectionEditor Editor, [In] string Name)
    {
      if (Editor.FList != null)
      {
        int Last = Editor.FList.Count - 1;
        for (int c = 0; c <= Last; c++)
        {
          if (SameText(Name, TComponentHelper.get_Name(Editor.FList[c] as TCustomAction)))
            return Editor.FList[c] as TCustomAction;
        }
      }
      return null;
    }

    static internal TCustomAction GetAction([In] TEditActionSelectionEditor Editor, [In] IOTAMenuItem MenuItem)
    {
      TCustomAction result = default(TCustomAction);
      // A cached wrapper is reused, so each IDE menu item gets at most one action.
      result = GetAction(Editor, MenuItem.Name);
      if (result == null)
      {
        if (Editor.FList == null)
          Editor.FList = new TObjectList();
        // The parent menu item is executed before the wrapper is made, and the wrapper's
        // constructor copies the item's state through Update, so that state is read after the
        // parent has run.
        if (MenuItem.ParentMenuItem != null)
          MenuItem.ParentMenuItem.Execute();
        // Created with no owner; FList is what keeps the new action.
        result = new TEditMenuAction(null, MenuItem);
        Editor.FList.Add(result);
      }
      return result;
    }

    /// <summary>
    /// Adds one entry to AItem, backed by the cached or new action for the named IDE main menu
    /// item; nothing is added if the name is not found.
    /// </summary>
    static internal void AddMenuItem([In] TEditActionSelectionEditor Editor, [In] IMenuItem AItem, [In] string Name)
    {
      IOTAMenuItem FindMenuItem = default(IOTAMenuItem);
      IOTAMainMenuService MainMenuService = ElreviaIDE.GetService(typeof(IOTAMainMenuService)) as IOTAMainMenuService;
      FindMenuItem = MainMenuService.GetMenuItem(Name);
      if ( FindMenuItem != null)
        AItem.AddItem(GetAction(Editor, FindMenuItem), FindMenuItem.Name);
    }
  }

  /// <summary>
  /// Action that mirrors one IDE main menu item: Update copies the item's enabled, checked,
  /// caption, shortcut and visible state, and Execute runs the item.
  /// </summary>
  internal class TEditMenuAction : TCustomAction
  {
    internal IOTAMenuItem FMenuItem;

    public TEditMenuAction(System.ComponentModel.Component AOwner, [In] IOTAMenuItem AMenuItem) : base(AOwner)
    {
        FMenuItem = AMenuItem;
        Update();
    }

    public override void Destroy()
    {
      // The flag keeps base.Destroy from running twice, and the menu item reference is dropped
      // first.
      if (!Disposed_)
      {
        FMenuItem = null;
        base.Destroy();
        Disposed_ = true;
      }
    }

    public override bool Execute()
    {
        bool result = default(bool);
        // Reports success only when a menu item is attached.
        result = FMenuItem != null;
        if (FMenuItem != null)
          FMenuItem.Execute();
        return result;
    }

    public override bool Update()
    {
      if (FMenuItem != null)
      {
        // Each property is assigned only when it differs from the menu item's value.
        if (Enabled != FMenuItem.Enabled)
            Enabled = FMenuItem.Enabled;
        if (Checked != FMenuItem.Checked)
            Checked = FMenuItem.Checked;
        if (Caption != FMenuItem.Text)
            Caption = FMenuItem.Text;
        // The item's Shortcut is narrowed through ushort to a TShortCut before comparing and
        // assigning.
        if (ShortCut != (TShortCut)(ushort)FMenuItem.Shortcut)
            ShortCut = (TShortCut)(ushort)FMenuItem.Shortcut;
        if (Visible != FMenuItem.Visible)
            Visible = FMenuItem.Visible;
        // True when state was copied, false when no menu item is attached.
        return true;
      }
      else
        return false;
    }
    static TEditMenuAction()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  public partial class TCustomModule : TBaseCustomModule, ICustomModule, System.IDisposable
  {
    internal System.ComponentModel.Component FRoot;
    internal IDesigner FDesigner;
    /// <summary>
    /// Created lazily by the first ValidateComponentClass call and freed in Dispose.
    /// </summary>
    internal TClassFinder FClassFinder;
    protected internal bool Disposed_;

    public TCustomModule(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner) : base(ARoot, ADesigner)
    {
        FRoot = ARoot;
        FDesigner = ADesigner;
    }

    public virtual void Dispose()
    {
      if (!Disposed_ )
      {
        FClassFinder.Free();
        Disposed_ = true;
      }
    }

    public virtual void ExecuteVerb(int Index)
    {
    }

    public virtual TCustomModuleAttributes GetAttributes()
    {
      TCustomModuleAttributes result = default(TCustomModuleAttributes);
      // By default no module attributes are set.
      return result;
    }

    public virtual string GetVerb(int Index)
    {
      return "";
    }

    public virtual int GetVerbCount()
    {
      return 0;
    }

    public virtual void Saving()
    {
    }

    public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
    {
    }

    public virtual void ValidateComponent(System.ComponentModel.Component Component)
    {
      // Rejects the component with an exception whose message is sClassNotApplicable formatted
      // with the component's class name.
      if (!ValidateComponentClass(TObjectHelper.ClassType(Component)))
        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Unit.sClassNotApplicable, new object[]  { TObjectHelper.ClassName(TObjectHelper.ClassType(Component)) });
    }

    public virtual bool ValidateComponentClass(
        [TAliasType(typeof(TComponentClass))]TClass ComponentClass)
    {
      // The finder is built once from the class of Root's owner when Root has one, and otherwise
      // from Root's own class.
      if ( FClassFinder == null )
      {
        System.ComponentModel.Component Instance = Root;
        if (TComponentHelper.get_Owner(Instance) != null)
          Instance = TComponentHelper.get_Owner(Instance);
        FClassFinder = new TClassFinder(TObjectHelper.ClassType(Instance), false);
      }
      // Proxy classes are walked up to their first non-proxy ancestor, so a proxy of a class is
      // judged as that class.
      while (IsProxyClass(ComponentClass))
        ComponentClass = TObjectHelper.ClassParent(ComponentClass);
      // The class is accepted only when the finder resolves its name to that very class; another
      // class with the same name fails the check.
      return object.Equals(FClassFinder.GetClass(TObjectHelper.ClassName(ComponentClass)), ComponentClass);
    }

    public virtual bool Nestable()
    {
      // By default a module cannot be nested inside another.
      return false;
    }

    [Browsable(false)]
    public System.ComponentModel.Component Root
    {
        get
        {
            return FRoot;
        }
    }

    [Browsable(false)]
    public IDesigner Designer
    {
        get
        {
            return FDesigner;
        }
    }
    static TCustomModule()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }

  /// <summary>
  /// Read-only view of selection editors held in an interface list. Entries are added through the
  /// internal Add, and Get casts each entry back to ISelectionEditor. The TObject-style members
  /// forward to TObjectHelper.
  /// </summary>
  class TSelectionEditorList : ISelectionEditorList
  {
    internal IInterfaceList FItems;

    protected internal void Add(ISelectionEditor AEditor)
    {
      FItems.Add(AEditor);
    }

    public TSelectionEditorList()
    {
      // The list is created empty here, so Add, Get and GetCount can rely on FItems being set.
      FItems = new TInterfaceList() as IInterfaceList;
    }

    public ISelectionEditor Get(int Index)
    {
      ISelectionEditor result = default(ISelectionEditor);
      // Only ISelectionEditor values are added, so the cast returns the stored editor.
      result = FItems.Get(Index) as ISelectionEditor;
      return result;
    }

    public int GetCount()
    {
      return FItems.GetCount();
    }

    [Browsable(false)]
    public int Count
    {
        get
        {
            return GetCount();
        }
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public ISelectionEditor this[int Index]
    {
        get
        {
            return Get(Index);
        }
    }

    public void Free()
    {
      // The remaining members forward to TObjectHelper with this instance or the given class
      // reference.
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
    {
      TClass result = default(TClass);
      result = TObjectHelper.ClassType(this);
      return result;
    }

    public static string ClassName(TClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TClass Self, 
                                          [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    public static Type ClassInfo(TClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TClass Self, 
                                                             TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static MemberInfo MethodAddress(TClass Self, 
                                                          [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TClass Self, 
                                                          MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      object result = default;
      result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    static TSelectionEditorList()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
