/*
 * Only declarations: every member below is abstract, so behaviour, ordering and error handling
 * rest with whatever implements each type. They describe a form designer's parts: design roots and
 * their COM-visible mirrors, surface items and selections, design-time menus, property editors,
 * tree "sprig" holders, update managers and top-level window lookup. A few enums and delegates
 * close the namespace. The types link through their signatures: ISurfaceDesigner exposes an
 * ISelections of IItem values that takes ISelectionsListener registrations, and IMenuItem extends
 * IMenuItems so menus nest. IRoot keeps an object-typed InteropRoot slot beside its COM-visible
 * counterpart IInteropRoot.
 */
namespace Elrevia.Vcl.Design {
  /// <summary>
  /// COM-visible counterpart of IRoot. It has the same design-root operations, but callbacks and
  /// component data use Interop interfaces instead of delegates and internal types. It adds
  /// Resurrect, SelectComponent and CustomModule, and lacks IRoot's InteropRoot, Module and Root.
  /// ComVisible(true) exposes it to COM clients, and the fixed Guid is the interface identity they
  /// bind to, so changing it breaks existing bindings. [In] on parameters here only sets the
  /// marshaling direction, from caller to callee.
  /// </summary>
  [System.Runtime.InteropServices.Guid("CDD90E8E-3EA1-4B60-9B92-8A35B92E940D"), System.Runtime.InteropServices.ComVisible(true), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
  public interface IInteropRoot : IInteropFile {
    void Close();
    void CreateComponent([System.Runtime.InteropServices.In]IInteropComponentPaletteItem Item);
    /// <summary>
    /// Takes the same palette item as CreateComponent, plus an explicit X, Y placement as plain
    /// ints.
    /// </summary>
    void CreateComponentPos([System.Runtime.InteropServices.In]IInteropComponentPaletteItem Item, int X, int Y);
    string FindCompClass([System.Runtime.InteropServices.In]string CompName);
    string GetAncestorName();
    /// <summary>
    /// GetCompInfo, GetCompName and GetCompType take an int Index beside this count. Nothing here
    /// fixes that index's base or what an out-of-range value does.
    /// </summary>
    int GetCompCount();
    /// <summary>
    /// GetDependentRoots and GetDependencies return nothing and report through the callback object.
    /// IRoot's versions take a TGetRootProc delegate instead.
    /// </summary>
    void GetDependentRoots([System.Runtime.InteropServices.In]IInteropGetRootProc GetRootProc);
    string GetDesignClassName();
    void GetDependencies([System.Runtime.InteropServices.In]IInteropGetRootProc GetRootProc);
    IInteropCompInfo GetCompInfo(int Index);
    string GetCompName(int Index);
    string GetCompType(int Index);
    string GetFileSystem();
    IInteropComponentDesigner GetDesigner();
    string GetRootName();
    /// <summary>
    /// Unit names come back through an IInteropGetStr callback rather than as a return value.
    /// </summary>
    void GetUnits([System.Runtime.InteropServices.In]Elrevia.Studio.Interop.IInteropGetStr GetStrProc);
    TDesignerState GetState();
    void Hide();
    void GoDormant();
    void RenameRootMethod([System.Runtime.InteropServices.In]string CurName, [System.Runtime.InteropServices.In]string NewName);
    /// <summary>
    /// Only component renames report a bool result; RenameRootMethod above is void.
    /// </summary>
    bool RenameComponent([System.Runtime.InteropServices.In]string CurName, [System.Runtime.InteropServices.In]string NewName);
    void RemoveDependentLinks();
    /// <summary>
    /// Resurrect exists only on this interop form. IRoot has GoDormant but no matching call.
    /// </summary>
    void Resurrect();
    void SelectComponent([System.Runtime.InteropServices.In]IInteropDesignObject ADesignObject);
    void SetFileSystem([System.Runtime.InteropServices.In]string FileSystem);
    void SetRootName([System.Runtime.InteropServices.In]string AName);
    void SetSelection([System.Runtime.InteropServices.In]string Name);
    void Show();
    void ShowAs(TShowState ShowState);
    void ShowComponentHelp();
    /// <summary>
    /// The out parameters must be assigned on every return path of an implementation, including a
    /// false return, because C# requires definite assignment. Callers therefore always receive
    /// values.
    /// </summary>
    bool SpecialPropertyHelp([System.Runtime.InteropServices.In]string Member, out string HelpFile, out string Context, out THelpType HelpType);
    Elrevia.Studio.ToolsAPI.IOTAFormEditor GetFormEditor();
    /// <summary>
    /// Browsable(false), which marks every property and indexer in this namespace, keeps each one
    /// out of property grids and browsers.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    IInteropCustomModule CustomModule { get; }
  }
  
  /// <summary>
  /// Mirrors ITopLevelsHandler member for member, with the IComponent interface in place of the
  /// Component class. This one is ComVisible; ITopLevelsHandler is not.
  /// </summary>
  [System.Runtime.InteropServices.Guid("A73D066D-3936-436B-8272-C6B780C264BA"), System.Runtime.InteropServices.ComVisible(true), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
  public interface IInteropTopLevelsHandler {
    /// <summary>
    /// The window arrives as a uint, while IInteropVCLControlHost and IWindowsSurface use IntPtr
    /// for handles. Moving a value between them needs an explicit conversion in C#.
    /// </summary>
    System.ComponentModel.IComponent ComponentFromHandle(uint Window);
    bool Activate([System.Runtime.InteropServices.In]System.ComponentModel.IComponent Component);
    string GetCaptionOf([System.Runtime.InteropServices.In]System.ComponentModel.IComponent Component);
    bool IsDesignerRoot([System.Runtime.InteropServices.In]System.ComponentModel.IComponent Component);
  }
  
  /// <summary>
  /// Window lifecycle calls for a control, plus SetControlHost to attach the IInteropVCLControlHost
  /// that receives SetHandle and answers parent queries.
  /// </summary>
  [System.Runtime.InteropServices.Guid("7C02BEED-CE7D-460B-A671-A00B36E116C9"), System.Runtime.InteropServices.ComVisible(true), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
  public interface IInteropVCLControl {
    void CreateWnd();
    void DestroyWnd();
    void RecreateWnd();
    void SetControlHost([System.Runtime.InteropServices.In]IInteropVCLControlHost AControlHost);
  }
  
  [System.Runtime.InteropServices.Guid("27EDC5D0-79F8-48D8-9AA7-6814DC6013AB"), System.Runtime.InteropServices.ComVisible(true), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Interop")]
  public interface IInteropVCLControlHost {
    void SetHandle(System.IntPtr AHandle);
    /// <summary>
    /// HasParent and HasParentHandle are separate checks, and GetParentHandle returns an IntPtr.
    /// </summary>
    bool HasParent();
    bool HasParentHandle();
    System.IntPtr GetParentHandle();
  }
  
  /// <summary>
  /// One element on the design surface, with its rectangles, parent link, coordinate conversion,
  /// containment tests and delete and edit actions.
  /// </summary>
  [System.Runtime.InteropServices.Guid("C41303AD-CAE3-11D3-AB47-00C04FB17A72"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface IItem {
    [System.ComponentModel.Browsable(false)]
    TRect BoundsRect { get; [param: System.Runtime.InteropServices.In] set; }
    [System.ComponentModel.Browsable(false)]
    TRect ExtendedRect { get; }
    [System.ComponentModel.Browsable(false)]
    TRect ClientRect { get; }
    [System.ComponentModel.Browsable(false)]
    IItem Parent { get; }
    /// <summary>
    /// Contains, IsContainer, HasSelectableChildren and Selectable are separate queries and none
    /// takes a flag. Each answers for this item alone.
    /// </summary>
    bool Contains([System.Runtime.InteropServices.In]IItem Item);
    void Delete();
    /// <summary>
    /// GlobalToLocal and LocalToGlobal take and return TPoint values.
    /// </summary>
    TPoint GlobalToLocal([System.Runtime.InteropServices.In]TPoint Point);
    TPoint LocalToGlobal([System.Runtime.InteropServices.In]TPoint Point);
    bool IsContainer();
    bool HasSelectableChildren();
    bool Selectable();
    /// <summary>
    /// An overload beside the inherited object.Equals(object). A call with an IItem-typed argument
    /// binds here, and one with an object-typed argument binds to the inherited method.
    /// </summary>
    bool Equals([System.Runtime.InteropServices.In]IItem Item);
    /// <summary>
    /// Void, so it returns no verdict; Delete is the separate call that acts.
    /// </summary>
    void ValidateDeletable();
    void Edit();
  }
  
  /// <summary>
  /// Any IItemEx is also an IItem. It adds padding-aware bounds, a Showing flag, a drag image and
  /// guideline data.
  /// </summary>
  [System.Runtime.InteropServices.Guid("1325EA5F-56A8-419A-9A0E-EA314C61BD55"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface IItemEx : Elrevia.Vcl.Design.IItem {
    [System.ComponentModel.Browsable(false)]
    TRect PaddedBoundsRect { get; }
    [System.ComponentModel.Browsable(false)]
    bool Showing { get; }
    IDragImage GetDragImage();
    IItemGuidelines GetGuidelines();
  }
  
  /// <summary>
  /// Count, the GuideTypes indexer and GetGuideOffset all take or bound the same kind of int Index.
  /// </summary>
  [System.Runtime.InteropServices.Guid("FB1DDCF5-5EE1-4212-BA03-435B21BBEF50"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface IItemGuidelines {
    [System.ComponentModel.Browsable(false)]
    int Count { get; }
    /// <summary>
    /// IndexerName changes the indexer's metadata name from the default Item to GuideTypes, which
    /// reflection and other .NET languages see. C# callers still write this[i].
    /// </summary>
    [System.ComponentModel.Browsable(false), System.Runtime.CompilerServices.IndexerName("GuideTypes")]
    TGuideType this[int Index] {
      get;
    }
    int GetGuideOffset(int Index);
  }
  
  /// <summary>
  /// Exposes read-only edges in plain and padded variants, a settable Offset and BoundsRect, and
  /// the wrapped IItemEx through Item.
  /// </summary>
  [System.Runtime.InteropServices.Guid("9176628C-79F0-47AD-865D-6EB4F70D9D6A"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface IItemWrapper {
    [System.ComponentModel.Browsable(false)]
    int Left { get; }
    [System.ComponentModel.Browsable(false)]
    int Top { get; }
    [System.ComponentModel.Browsable(false)]
    int Right { get; }
    [System.ComponentModel.Browsable(false)]
    int Bottom { get; }
    [System.ComponentModel.Browsable(false)]
    TPoint Offset { get; [param: System.Runtime.InteropServices.In] set; }
    [System.ComponentModel.Browsable(false)]
    int PaddedLeft { get; }
    [System.ComponentModel.Browsable(false)]
    int PaddedTop { get; }
    [System.ComponentModel.Browsable(false)]
    int PaddedRight { get; }
    [System.ComponentModel.Browsable(false)]
    int PaddedBottom { get; }
    /// <summary>
    /// Item is typed IItemEx, so the wrapped element always offers the padded and guideline members
    /// too.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    IItemEx Item { get; }
    [System.ComponentModel.Browsable(false)]
    TRect BoundsRect { get; [param: System.Runtime.InteropServices.In] set; }
    [System.ComponentModel.Browsable(false)]
    TRect PaddedBoundsRect { get; }
    [System.ComponentModel.Browsable(false)]
    TRect ClientRect { get; }
  }
  
  /// <summary>
  /// The top-level menu entries are reached only through the Items() method, not a property.
  /// </summary>
  [System.Runtime.InteropServices.Guid("0993FAE4-17E2-4EB7-81DF-26634D7F9E16"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignMenus")]
  public interface IMenu {
    IMenuItems Items();
  }
  
  /// <summary>
  /// Because IMenuItem extends IMenuItems, every item is itself a container with the same find, add
  /// and insert calls. This forms a tree that Parent and HasParent walk back up.
  /// </summary>
  [System.Runtime.InteropServices.Guid("DAF029E1-9592-4B07-A450-A10056A2B9B5"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignMenus")]
  public interface IMenuItem : Elrevia.Vcl.Design.IMenuItems {
    [System.ComponentModel.Browsable(false)]
    string Caption { get; [param: System.Runtime.InteropServices.In] set; }
    [System.ComponentModel.Browsable(false)]
    bool Checked { get; set; }
    [System.ComponentModel.Browsable(false)]
    bool Enabled { get; set; }
    /// <summary>
    /// GroupIndex is a byte, so it holds 0 to 255.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    byte GroupIndex { get; set; }
    [System.ComponentModel.Browsable(false)]
    THelpContext HelpContext { get; set; }
    [System.ComponentModel.Browsable(false)]
    string Hint { get; [param: System.Runtime.InteropServices.In] set; }
    [System.ComponentModel.Browsable(false)]
    bool RadioItem { get; set; }
    [System.ComponentModel.Browsable(false)]
    TShortCut ShortCut { get; set; }
    [System.ComponentModel.Browsable(false)]
    int Tag { get; set; }
    [System.ComponentModel.Browsable(false)]
    bool Visible { get; set; }
    /// <summary>
    /// The TComponentName attribute applies to the returned string, not to the method.
    /// </summary>
    [return: TComponentName]
    string Name();
    int MenuIndex();
    Elrevia.Vcl.Design.IMenuItem Parent();
    bool HasParent();
    bool IsLine();
  }
  
  /// <summary>
  /// Adds only Click to everything IMenuItem already provides.
  /// </summary>
  [System.Runtime.InteropServices.Guid("6F462D74-C6F5-473C-AFE1-42564CC71B9F"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignMenus")]
  public interface IMenuItem2 : Elrevia.Vcl.Design.IMenuItem, Elrevia.Vcl.Design.IMenuItems {
    void Click();
  }
  
  /// <summary>
  /// A container of IMenuItem entries with lookup by caption (Find) or by name (FindByName), add
  /// and insert forms, and line entries.
  /// </summary>
  [System.Runtime.InteropServices.Guid("C9CC6C38-C96A-4514-8D6F-1D121727BFAF"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignMenus")]
  public interface IMenuItems {
    /// <summary>
    /// The argument is typed object with the IInterface attribute rather than IMenuItems, so any
    /// object can be passed for comparison.
    /// </summary>
    bool SameAs([System.Runtime.InteropServices.In][Elrevia.Delphi.IInterface]object AItem);
    [System.ComponentModel.Browsable(false), System.Runtime.CompilerServices.IndexerName("Items")]
    Elrevia.Vcl.Design.IMenuItem this[int Index] {
      get;
    }
    Elrevia.Vcl.Design.IMenuItem Find([System.Runtime.InteropServices.In]string ACaption);
    Elrevia.Vcl.Design.IMenuItem FindByName([System.Runtime.InteropServices.In]string AName);
    int Count();
    void Clear();
    /// <summary>
    /// DefaultParameterValue records null, (THelpContext)0 and "" as the defaults for the click
    /// handler, help context and name in metadata.
    /// </summary>
    Elrevia.Vcl.Design.IMenuItem AddItem([System.Runtime.InteropServices.In]string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [System.Runtime.InteropServices.DefaultParameterValue(null)]Elrevia.Vcl.TNotifyEvent AOnClick, [System.Runtime.InteropServices.DefaultParameterValue((THelpContext)0)]THelpContext hCtx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    /// <summary>
    /// The action overload takes only the action and an optional name.
    /// </summary>
    Elrevia.Vcl.Design.IMenuItem AddItem(Elrevia.Vcl.TBasicAction AAction, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    /// <summary>
    /// InsertItem comes in four overloads: caption or action, each with or without a leading int
    /// Index.
    /// </summary>
    Elrevia.Vcl.Design.IMenuItem InsertItem([System.Runtime.InteropServices.In]string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [System.Runtime.InteropServices.DefaultParameterValue(null)]Elrevia.Vcl.TNotifyEvent AOnClick, [System.Runtime.InteropServices.DefaultParameterValue((THelpContext)0)]THelpContext hCtx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    Elrevia.Vcl.Design.IMenuItem InsertItem(int Index, [System.Runtime.InteropServices.In]string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, [System.Runtime.InteropServices.DefaultParameterValue(null)]Elrevia.Vcl.TNotifyEvent AOnClick, [System.Runtime.InteropServices.DefaultParameterValue((THelpContext)0)]THelpContext hCtx, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    Elrevia.Vcl.Design.IMenuItem InsertItem(Elrevia.Vcl.TBasicAction AAction, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    Elrevia.Vcl.Design.IMenuItem InsertItem(int Index, Elrevia.Vcl.TBasicAction AAction, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    /// <summary>
    /// AddLine and InsertLine take only a name, and an index for the second InsertLine form.
    /// </summary>
    Elrevia.Vcl.Design.IMenuItem AddLine([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    Elrevia.Vcl.Design.IMenuItem InsertLine([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
    Elrevia.Vcl.Design.IMenuItem InsertLine(int Index, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")]string AName);
  }
  
  /// <summary>
  /// GetItem returns MarshalByRefObject rather than Component, so the type allows objects that are
  /// not components.
  /// </summary>
  [System.Runtime.InteropServices.Guid("C41303B0-CAE3-11D3-AB47-00C04FB17A72"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface IPersistentItem {
    System.MarshalByRefObject GetItem();
    string GetNamePath();
  }
  
  /// <summary>
  /// A popup is an IMenu that adds Popup at integer X, Y and reports its PopupComponent.
  /// </summary>
  [System.Runtime.InteropServices.Guid("E2E9ED8C-4D54-482B-AC62-23F1CEBFE414"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignMenus")]
  public interface IPopupMenu : Elrevia.Vcl.Design.IMenu {
    void Popup(int X, int Y);
    System.ComponentModel.Component PopupComponent();
  }
  
  /// <summary>
  /// Values travel as strings through GetValue, SetValue and GetEditValue. Value lists and
  /// sub-properties come back through the TGetStrProc and TGetPropProc callbacks rather than as
  /// collections.
  /// </summary>
  [System.Runtime.InteropServices.Guid("7ED7BF29-E349-11D3-AB4A-00C04FB17A72"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IProperty {
    void Activate();
    bool AllEqual();
    bool AutoFill();
    void Edit();
    /// <summary>
    /// HasInstance takes a MarshalByRefObject, the same instance type IUpdateManager.CanRevert and
    /// Revert use.
    /// </summary>
    bool HasInstance(System.MarshalByRefObject Instance);
    TPropertyAttributes GetAttributes();
    int GetEditLimit();
    /// <summary>
    /// The out Value must be assigned by an implementer even when it returns false.
    /// </summary>
    bool GetEditValue(out string Value);
    string GetName();
    void GetProperties(TGetPropProc Proc);
    /// <summary>
    /// The return type is MemberInfo, the reflection base type, so callers cast it to reach
    /// property-specific data.
    /// </summary>
    System.Reflection.MemberInfo GetPropInfo();
    System.Type GetPropType();
    string GetValue();
    void GetValues(TGetStrProc Proc);
    void Revert();
    void SetValue([System.Runtime.InteropServices.In]string Value);
    bool ValueAvailable();
  }
  
  [System.Runtime.InteropServices.Guid("57B97F18-B47F-4635-94CB-3344783E7069"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IProperty70 : IProperty {
    /// <summary>
    /// IsDefault is the only member IProperty70 adds.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    bool IsDefault { get; }
  }
  
  [System.Runtime.InteropServices.Guid("A02577DB-D5E5-4374-A8AB-4B2F83177878"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IProperty80 : IProperty {
    /// <summary>
    /// An overload beside the inherited parameterless Edit, so an IProperty80 implementer supplies
    /// both.
    /// </summary>
    void Edit([System.Runtime.InteropServices.In]IPropertyHost Host, bool DblClick);
  }
  
  [System.Runtime.InteropServices.Guid("FEAA70CD-F6BC-44D7-8D1D-ED9CB9146075"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IPropertyDescription {
    /// <summary>
    /// Same single-method shape as IWidePropertyDescription, under a different Guid.
    /// </summary>
    string GetDescription();
  }
  
  [System.Runtime.InteropServices.Guid("093B302C-2AFC-4891-9B17-FAB69678C956"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IPropertyHost {
    /// <summary>
    /// DropDownControl takes the control as a MarshalByRefObject, and CloseDropDown takes nothing.
    /// </summary>
    void DropDownControl(System.MarshalByRefObject Control);
    void CloseDropDown();
  }
  
  [System.Runtime.InteropServices.Guid("C7EE2B1E-3F89-40AD-9250-D2667BA3D46B"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IReferenceProperty {
    /// <summary>
    /// The reference comes back as a Component.
    /// </summary>
    System.ComponentModel.Component GetComponentReference();
  }
  
  /// <summary>
  /// Design-root contract with delegate callbacks. IInteropRoot is its COM-visible mirror: IRoot
  /// takes IInternalPaletteItem, ICompInfo, TGetRootProc and IDesigner where the mirror takes its
  /// Interop types.
  /// </summary>
  [System.Runtime.InteropServices.Guid("346E7BA1-D47E-11D3-BA96-0080C78ADCDB"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
  public interface IRoot : IFile {
    void Close();
    /// <summary>
    /// Unlike the interop form, these parameters carry no [In] attribute.
    /// </summary>
    void CreateComponent(IInternalPaletteItem Item);
    void CreateComponentPos(IInternalPaletteItem Item, int X, int Y);
    string FindCompClass([System.Runtime.InteropServices.In]string CompName);
    string GetAncestorName();
    int GetCompCount();
    void GetDependentRoots(TGetRootProc Proc);
    string GetDesignClassName();
    void GetDependencies(TGetRootProc Proc);
    ICompInfo GetCompInfo(int Index);
    [System.ComponentModel.Browsable(false)]
    object InteropRoot { get; set; }
    [System.ComponentModel.Browsable(false)]
    IDesignerModule Module { get; }
    string GetCompName(int Index);
    string GetCompType(int Index);
    string GetFileSystem();
    /// <summary>
    /// The root instance itself, as a Component.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    System.ComponentModel.Component Root { get; }
    string GetRootName();
    void GetUnits(TGetStrProc Proc);
    TDesignerState GetState();
    void Hide();
    void GoDormant();
    void RenameRootMethod([System.Runtime.InteropServices.In]string CurName, [System.Runtime.InteropServices.In]string NewName);
    bool RenameComponent([System.Runtime.InteropServices.In]string CurName, [System.Runtime.InteropServices.In]string NewName);
    void RemoveDependentLinks();
    void SetFileSystem([System.Runtime.InteropServices.In]string FileSystem);
    void SetRootName([System.Runtime.InteropServices.In]string AName);
    void SetSelection([System.Runtime.InteropServices.In]string Name);
    void Show();
    void ShowAs(TShowState ShowState);
    void ShowComponentHelp();
    bool SpecialPropertyHelp([System.Runtime.InteropServices.In]string Member, out string HelpFile, out string Context, out THelpType HelpType);
    /// <summary>
    /// Returns IDesigner where IInteropRoot.GetDesigner returns IInteropComponentDesigner.
    /// </summary>
    IDesigner GetDesigner();
    Elrevia.Studio.ToolsAPI.IOTAFormEditor GetFormEditor();
  }
  
  /// <summary>
  /// Four notifications, each naming the affected IRoot: added, removed, going dormant and
  /// modified.
  /// </summary>
  [System.Runtime.InteropServices.Guid("7ED7BF26-E349-11D3-AB4A-00C04FB17A72"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
  public interface IRootListUpdate {
    void RootListAdd([System.Runtime.InteropServices.In]IRoot ARoot);
    void RootListRemove([System.Runtime.InteropServices.In]IRoot ARoot);
    void RootGoingDormant([System.Runtime.InteropServices.In]IRoot ARoot);
    void RootModified([System.Runtime.InteropServices.In]IRoot ARoot);
  }
  
  [System.Runtime.InteropServices.Guid("B91F7A78-BB2C-45D9-957A-8A45A2D30435"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface ISelectionEditor {
    /// <summary>
    /// ExecuteVerb, GetVerb and PrepareItem share the int Index that GetVerbCount bounds.
    /// ExecuteVerb also receives the selection list, and PrepareItem an IMenuItem.
    /// </summary>
    void ExecuteVerb(int Index, [System.Runtime.InteropServices.In]IDesignerSelections List);
    string GetVerb(int Index);
    int GetVerbCount();
    void PrepareItem(int Index, [System.Runtime.InteropServices.In]IMenuItem AItem);
    /// <summary>
    /// Unit names are reported through a TGetStrProc callback.
    /// </summary>
    void RequiresUnits(TGetStrProc Proc);
  }
  
  [System.Runtime.InteropServices.Guid("58274878-BB87-406A-9220-904105C9E112"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VCLEditors")]
  public interface ISelectionMessage {
    /// <summary>
    /// The message is passed by ref, so an implementer can change it in place, and the caller must
    /// supply an assigned variable.
    /// </summary>
    bool IsSelectionMessage(TControl Sender, ref TMessage Message);
  }
  
  [System.Runtime.InteropServices.Guid("0B424EF6-2F2F-41AB-A082-831292FA91A5"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface ISelectionPropertyFilter {
    /// <summary>
    /// Receives both the selection and the property list.
    /// </summary>
    void FilterProperties([System.Runtime.InteropServices.In]IDesignerSelections ASelection, [System.Runtime.InteropServices.In]IInterfaceList ASelectionProperties);
  }
  
  /// <summary>
  /// The selection set on the surface supports add, indexed or item removal, toggle and membership
  /// tests. BeginSelections and EndSelections form a pair, and listeners register through
  /// AddListener and RemoveListener.
  /// </summary>
  [System.Runtime.InteropServices.Guid("C41303AC-CAE3-11D3-AB47-00C04FB17A72"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface ISelections {
    [System.ComponentModel.Browsable(false)]
    int Count { get; }
    [System.ComponentModel.Browsable(false), System.Runtime.CompilerServices.IndexerName("Items")]
    Elrevia.Vcl.Design.IItem this[int Index] {
      get;
    }
    [System.ComponentModel.Browsable(false)]
    int SelectionLevel { get; }
    void Add([System.Runtime.InteropServices.In]Elrevia.Vcl.Design.IItem Item);
    void AddListener([System.Runtime.InteropServices.In]Elrevia.Vcl.Design.ISelectionsListener Listener);
    void BeginSelections();
    void Clear();
    void EndSelections();
    void Remove([System.Runtime.InteropServices.In]Elrevia.Vcl.Design.IItem Item);
    /// <summary>
    /// Overload resolution picks this form for an int argument and the IItem form for an item. The
    /// two are never ambiguous because int and IItem are unrelated types.
    /// </summary>
    void Remove(int Index);
    void RemoveListener([System.Runtime.InteropServices.In]Elrevia.Vcl.Design.ISelectionsListener Listener);
    bool Selected([System.Runtime.InteropServices.In]Elrevia.Vcl.Design.IItem Item);
    void Toggle([System.Runtime.InteropServices.In]Elrevia.Vcl.Design.IItem Item);
  }
  
  [System.Runtime.InteropServices.Guid("3D642F40-D567-11D3-BA96-0080C78ADCDB"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface ISelectionsListener {
    /// <summary>
    /// The listener receives the ISelections object itself and can read Count and the items from
    /// it.
    /// </summary>
    void SelectionChanged([System.Runtime.InteropServices.In]Elrevia.Vcl.Design.ISelections Selections);
  }
  
  [System.Runtime.InteropServices.Guid("67AA535C-E703-4C73-86BB-03FCCED9A55F"), System.Runtime.InteropServices.ComVisible(true), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IShowReferenceProperty {
    /// <summary>
    /// ComVisible like the Interop interfaces, although it belongs to the DesignIntf unit.
    /// </summary>
    bool ShowReferenceProperty();
  }
  
  /// <summary>
  /// The only interface in this namespace without a Guid attribute.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
  public interface ISprig {
    TSprig GetSprig();
  }
  
  [System.Runtime.InteropServices.Guid("0B6ABAEE-E1A4-4DAC-8E20-C6B741A5082D"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
  public interface ISprigCollection {
    [System.ComponentModel.Browsable(false)]
    ISprigDesigner SprigDesigner { get; [param: System.Runtime.InteropServices.In] set; }
    /// <summary>
    /// RootSprigAssigned is a separate test beside the RootSprig() accessor.
    /// </summary>
    bool RootSprigAssigned();
    TRootSprig RootSprig();
  }
  
  [System.Runtime.InteropServices.Guid("6AC141E3-2FBE-425E-B299-AB29E7DF3FBB"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
  public interface ISprigDesigner {
    [System.ComponentModel.Browsable(false)]
    TRootSprig RootSprig { get; set; }
    TCustomTreeView GetTreeView();
    /// <summary>
    /// BeforeItemsModified and AfterItemsModified form a pair that bracket changes.
    /// </summary>
    void BeforeItemsModified();
    void AfterItemsModified();
  }
  
  /// <summary>
  /// Surface-level controls: Lock, Unlock and Locked; grid size, alignment and guidelines; the
  /// current Selections; and the active DragAction.
  /// </summary>
  [System.Runtime.InteropServices.Guid("BC9760BF-249C-433A-B2C9-85B59B2D3A9F"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface ISurfaceDesigner {
    void Close();
    void CancelDragging();
    [System.ComponentModel.Browsable(false)]
    bool Locked { get; }
    [System.ComponentModel.Browsable(false)]
    TPoint GridSize { get; [param: System.Runtime.InteropServices.In] set; }
    [System.ComponentModel.Browsable(false)]
    bool GridAligned { get; set; }
    [System.ComponentModel.Browsable(false)]
    bool Guidelines { get; set; }
    [System.ComponentModel.Browsable(false)]
    Elrevia.Vcl.Design.ISelections Selections { get; }
    [System.ComponentModel.Browsable(false)]
    TDragAction DragAction { get; }
    void Lock();
    void Modified();
    /// <summary>
    /// Force is recorded with a metadata default of false.
    /// </summary>
    TPoint PointToGrid(TPoint Pos, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool Force);
    void Unlock();
  }
  
  /// <summary>
  /// Lookups, validation, change notifications, commands and dialogs, plus the
  /// selectable-components list exposed as a count and an indexer.
  /// </summary>
  [System.Runtime.InteropServices.Guid("5DAEC2D5-5746-4DAD-ABD0-61ED54BFFF25"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
  public interface ISurfaceHost {
    System.ComponentModel.Component FindGlobalComponent([System.Runtime.InteropServices.In]string Name);
    ICustomModule GetCustomModule();
    ISelectionEditorList GetSelectionEditors();
    IComponentEditor GetComponentEditor();
    Elrevia.Vcl.Design.IItem FindSelection(System.MarshalByRefObject Instance);
    bool IsAnchorSelection(System.MarshalByRefObject Instance);
    /// <summary>
    /// Void, and given the component and both names; it returns no result.
    /// </summary>
    void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In]string CurName, [System.Runtime.InteropServices.In]string NewName);
    /// <summary>
    /// InstanceInserted and InstanceRemoved form a pair, both typed MarshalByRefObject rather than
    /// Component.
    /// </summary>
    void InstanceInserted(System.MarshalByRefObject AInstance);
    void InstanceRemoved(System.MarshalByRefObject AInstance);
    void Modified();
    bool ModifiableFrame(System.ComponentModel.Component AComponent);
    void ValidateModification();
    bool HasSelectableChildren(System.ComponentModel.Component AComponent);
    string UniqueName([System.Runtime.InteropServices.In]string ClassName);
    void EditComponent([System.Runtime.InteropServices.In]System.ComponentModel.Component Component);
    void Activate(bool Activating);
    bool GetTextDFM();
    bool CanRevert();
    bool CanModify();
    IDesignerSelections GetSelection();
    bool GetLocked();
    bool CanUndelete();
    void Dialog(TDesignDialog Dialog);
    void Command(TDesignCommand Command);
    void DoUndelete();
    /// <summary>
    /// ADoAll is recorded with a metadata default of false.
    /// </summary>
    void DeleteSelection([System.Runtime.InteropServices.DefaultParameterValue(false)]bool ADoAll);
    void ShowHelp();
    /// <summary>
    /// Takes the edit key as a char and the IActivatable to return to.
    /// </summary>
    void ModalEdit(char EditKey, [System.Runtime.InteropServices.In]IActivatable ReturnWindow);
    void SelectItemName([System.Runtime.InteropServices.In]string PropertyName);
    [System.ComponentModel.Browsable(false)]
    int SelectableComponentCount { get; }
    /// <summary>
    /// Emitted as SelectableComponents and bounded by SelectableComponentCount.
    /// </summary>
    [System.ComponentModel.Browsable(false), System.Runtime.CompilerServices.IndexerName("SelectableComponents")]
    System.ComponentModel.Component this[int Index] {
      get;
    }
  }
  
  [System.Runtime.InteropServices.Guid("C41303AF-CAE3-11D3-AB47-00C04FB17A72"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Designer")]
  public interface ITools {
    /// <summary>
    /// ToolSelected is the only member.
    /// </summary>
    bool ToolSelected();
  }
  
  /// <summary>
  /// The Component-class twin of IInteropTopLevelsHandler.
  /// </summary>
  [System.Runtime.InteropServices.Guid("D1408A82-59DE-4780-A017-72E025C1507F"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TopLevels")]
  public interface ITopLevelsHandler {
    System.ComponentModel.Component ComponentFromHandle(uint Window);
    bool Activate(System.ComponentModel.Component Component);
    string GetCaptionOf(System.ComponentModel.Component Component);
    bool IsDesignerRoot(System.ComponentModel.Component Component);
  }
  
  [System.Runtime.InteropServices.Guid("7ED7BF35-E349-11D3-AB4A-00C04FB17A72"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Update")]
  public interface IUpdateManager {
    /// <summary>
    /// CanRevert and Revert take the same instance and MemberInfo pair.
    /// </summary>
    bool CanRevert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
    [System.ComponentModel.Browsable(false)]
    System.ComponentModel.Component Component { get; }
    [System.ComponentModel.Browsable(false)]
    System.ComponentModel.Component Ancestor { get; }
    [System.ComponentModel.Browsable(false)]
    bool HasDescendents { get; }
    [System.ComponentModel.Browsable(false)]
    bool IsDescendent { get; }
    void Modified();
    bool NameExists([System.Runtime.InteropServices.In]string Name);
    /// <summary>
    /// Takes a TOperation with the object, so one method covers every operation kind.
    /// </summary>
    void Notification(System.MarshalByRefObject Component, TOperation Operation);
    void RenameComponent([System.Runtime.InteropServices.In]string CurrentName, [System.Runtime.InteropServices.In]string NewName);
    /// <summary>
    /// RenameDescendents has the same two-name signature as RenameComponent.
    /// </summary>
    void RenameDescendents([System.Runtime.InteropServices.In]string CurrentName, [System.Runtime.InteropServices.In]string NewName);
    void Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
    void Update();
  }
  
  [System.Runtime.InteropServices.Guid("ABBE7254-5495-11D1-9FB5-0020AF3D82DA"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Update")]
  public interface IUpdateManagerCallback {
    /// <summary>
    /// Each callback gets the IUpdateManager as context, and Deleting also gets the instance.
    /// </summary>
    void Updating([System.Runtime.InteropServices.In]IUpdateManager Context);
    void Updated([System.Runtime.InteropServices.In]IUpdateManager Context);
    void Deleting([System.Runtime.InteropServices.In]IUpdateManager Context, System.MarshalByRefObject Instance);
    /// <summary>
    /// Takes a TWriter and a Component, with no IUpdateManager context.
    /// </summary>
    void WriteComponent(TWriter Writer, System.ComponentModel.Component Component);
  }
  
  /// <summary>
  /// Repeats IProperty's GetValue, GetEditValue and SetValue signatures without deriving from it. A
  /// class implementing both can satisfy each pair with one public method.
  /// </summary>
  [System.Runtime.InteropServices.Guid("ACBF6140-1378-4AAC-94D6-D4660DFE7053"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IWideProperty {
    string GetValue();
    bool GetEditValue(out string Value);
    void SetValue([System.Runtime.InteropServices.In]string Value);
  }
  
  [System.Runtime.InteropServices.Guid("EB335848-4AD4-4423-8598-37FFDF5984D5"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IWideProperty10 {
    string GetName();
    /// <summary>
    /// Takes TGetWideStrProc rather than TGetStrProc, so it stays a distinct method from
    /// IProperty.GetValues. GetName, by contrast, matches IProperty's.
    /// </summary>
    void GetValues(TGetWideStrProc Proc);
  }
  
  [System.Runtime.InteropServices.Guid("87A17602-67E2-46B3-B78B-D53E1E123053"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public interface IWidePropertyDescription {
    string GetDescription();
  }
  
  /// <summary>
  /// No access modifier, so it is internal to this assembly. It also carries no TUnitName.
  /// </summary>
  [System.Runtime.InteropServices.Guid("ADB25CFE-1D03-4000-99FD-796D424E4918")]
  interface IWinControlProvider {
    TWinControl GetWinControl();
  }
  
  [System.Runtime.InteropServices.Guid("49BBA2ED-BE5C-49A2-9F7C-C69CE49B5F06"), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignInterfaces")]
  public interface IWindowsSurface {
    /// <summary>
    /// A read-only handle, with THandle applied to both the property and the getter's return.
    /// </summary>
    [THandle, System.ComponentModel.Browsable(false)]
    System.IntPtr Handle {
      [return: THandle]
      get;
    }
  }
  
  /// <summary>
  /// Stored in a byte, with implicit values 0 to 3 in the listed order.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
  public enum TAnchorPoint : byte {
    apTopLeft,
    apBottomLeft,
    apTopRight,
    apBottomRight
  }
  
  /// <summary>
  /// Internal, since it has no access modifier.
  /// </summary>
  delegate void TComponentDestroyedEvent(object Sender, System.ComponentModel.Component AComponent);
  
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
  public delegate void TComponentRenamedEvent(object Sender, string CurName, string NewName);
  
  /// <summary>
  /// Returns bool.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
  public delegate bool TCopySprigGlyphFunc(TSprig ASprig, Elrevia.Vcl.TBitmap ABitmap);
  
  /// <summary>
  /// A single member, with implicit ordinal 0.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  public enum TCustomModuleAttribute : byte {
    cmaVirtualSize
  }
  
  /// <summary>
  /// TSetElementType ties this flags enum to TCustomModuleAttribute. Ordinal 0, cmaVirtualSize,
  /// maps to bit 1 &lt;&lt; 0, which is 1, and an empty set is 0 with no named member.
  /// </summary>
  [System.Serializable, Elrevia.Delphi.TSetElementType(typeof(TCustomModuleAttribute)), Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
  [System.Flags]
  public enum TCustomModuleAttributes : byte {
    cmaVirtualSize = 1
  }
}
