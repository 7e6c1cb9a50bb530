/*
 * Designer extensions built on IDE services. TEditActionSelectionEditor adds Edit and Control
 * submenus to the designer's context menu. It looks up IDE main-menu items by name and wraps each
 * in a MenuItemAction that copies the item's state and runs it. Edit commands go to an
 * IEditHandler found on the top-level component or the designer. TCustomModule is a base for
 * custom modules with no verbs by default and class validation through a lazily built class
 * finder. TComponentGuidelines is a base for designer guides that turns a guide's type and raw
 * offset into a horizontal or vertical position.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia
{
    namespace Vcl
    {
        namespace Design
        {
            [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
            public class TEditActionSelectionEditor: TSelectionEditor, System.IDisposable
            {
                /// <summary>
                /// Holds the MenuItemAction objects this editor creates. It is null until
                /// GetOrCreateAction first needs it, is searched by FindAction, and is freed by
                /// Dispose.
                /// </summary>
                internal TObjectList FActions;
                
                /// <summary>
                /// Makes Dispose do its cleanup once; later calls do nothing.
                /// </summary>
                protected internal bool Disposed_;
                
                protected internal TEditState GetEditState ()
                {
                    var Result = default(TEditState);
                    System.ComponentModel.Component topLevelComponent = default(System.ComponentModel.Component);
                    IEditHandler editHandler = default(IEditHandler);
                    object tempObject2 = default(object);
                    // These six flags are returned when no IEditHandler is found, so the edit
                    // commands are then reported as all available.
                    Result = TEditState.esCanUndo | TEditState.esCanRedo | TEditState.esCanCut | TEditState.esCanCopy | TEditState.esCanPaste | TEditState.esCanDelete;
                    topLevelComponent = null;
                    // GetTopLevelComponentFunc is an optional hook; when it is unset,
                    // topLevelComponent stays null for the checks below.
                    if (Elrevia.Vcl.Design.Units.DesignEditors.GetTopLevelComponentFunc != null)
                    {
                        topLevelComponent = Elrevia.Vcl.Design.Units.DesignEditors.GetTopLevelComponentFunc(null);
                    }
                    // The top-level component is asked first, and the designer only when the
                    // top-level component lacks IEditHandler. EditAction checks the two in the
                    // same order.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(topLevelComponent, typeof(IEditHandler).TypeHandle, out tempObject2)
                        || Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(IEditHandler).TypeHandle, out tempObject2))
                    {
                        editHandler = tempObject2 as IEditHandler;
                        Result = editHandler.GetEditState();
                    }
                    return Result;
                }
                
                protected internal void EditAction (TEditAction Action)
                {
                    System.ComponentModel.Component topLevelComponent = default(System.ComponentModel.Component);
                    IEditHandler editHandler = default(IEditHandler);
                    object tempObject3 = default(object);
                    topLevelComponent = null;
                    if (Elrevia.Vcl.Design.Units.DesignEditors.GetTopLevelComponentFunc != null)
                    {
                        topLevelComponent = Elrevia.Vcl.Design.Units.DesignEditors.GetTopLevelComponentFunc(null);
                    }
                    // The top-level component is asked before the designer here, as in
                    // GetEditState. Because of ||, the first object that supports IEditHandler is
                    // used and the second is not queried. If neither supports it, the action is
                    // dropped without notice.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(topLevelComponent, typeof(IEditHandler).TypeHandle, out tempObject3)
                        || Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(IEditHandler).TypeHandle, out tempObject3))
                    {
                        editHandler = tempObject3 as IEditHandler;
                        editHandler.EditAction(Action);
                    }
                }
                
                /// <summary>
                /// Runs the IDE main-menu item whose name equals the clicked item's Name. A sender
                /// that is not a TMenuItem, or a name with no main-menu item, is ignored.
                /// </summary>
                protected internal void MenuClick (System.Object Sender)
                {
                    Elrevia.Studio.ToolsAPI.IOTAMenuItem menuItem = default(Elrevia.Studio.ToolsAPI.IOTAMenuItem);
                    Elrevia.Studio.ToolsAPI.IOTAMainMenuService mainMenu = default(Elrevia.Studio.ToolsAPI.IOTAMainMenuService);
                    if (Sender is TMenuItem)
                    {
                        mainMenu = (Elrevia.Studio.ToolsAPI.IOTAMainMenuService) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAMainMenuService));
                        menuItem = mainMenu.GetMenuItem((Sender as TMenuItem).Name);
                        if (!(menuItem == null))
                        {
                            menuItem.Execute();
                        }
                    }
                }
                
                /// <summary>
                /// This and the five handlers below differ only in the TEditAction they pass. All
                /// of them go through EditAction, so its handler lookup order applies to each.
                /// </summary>
                protected internal void HandleCopy (System.Object Sender)
                {
                    this.EditAction(TEditAction.eaCopy);
                }
                
                protected internal void HandleCut (System.Object Sender)
                {
                    this.EditAction(TEditAction.eaCut);
                }
                
                protected internal void HandleDelete (System.Object Sender)
                {
                    this.EditAction(TEditAction.eaDelete);
                }
                
                protected internal void HandlePaste (System.Object Sender)
                {
                    this.EditAction(TEditAction.eaPaste);
                }
                
                protected internal void HandleSelectAll (System.Object Sender)
                {
                    this.EditAction(TEditAction.eaSelectAll);
                }
                
                protected internal void HandleUndo (System.Object Sender)
                {
                    this.EditAction(TEditAction.eaUndo);
                }
                
                public virtual void Dispose ()
                {
                    if (!Disposed_)
                    {
                        FActions.Free();
                        Disposed_ = true;
                    }
                }
                
                /// <summary>
                /// Index 0 gives the Edit submenu caption and 1 the Control submenu caption,
                /// matching GetVerbCount's 2 and the two cases in PrepareItem. Any other index
                /// returns null.
                /// </summary>
                public override System.String GetVerb (System.Int32 Index)
                {
                    var Result = default(string);
                    {
                        var _select1 = Index;
                        if (_select1 == 0)
                        {
                            Result = Elrevia.Delphi.Units.System.StringTableGetString(typeof(Elrevia.Vcl.Design.Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:sEditSubmenu");
                        }
                        else
                        {
                            if (_select1 == 1)
                            {
                                Result = Elrevia.Delphi.Units.System.StringTableGetString(typeof(Elrevia.Vcl.Design.Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:sControlSubmenu");
                            }
                        }
                    }
                    return Result;
                }
                
                public override System.Int32 GetVerbCount ()
                {
                    var Result = default(int);
                    Result = 2;
                    return Result;
                }
                
                /// <summary>
                /// Builds the submenu from IDE main-menu items found by name. Index 0 gets Undo, a
                /// separator, Cut, Copy, Paste, Delete, a separator and Select All. Index 1 gets
                /// the front and back items. A name with no main-menu item adds no entry, while the
                /// separators are added regardless. Any other index adds nothing.
                /// </summary>
                public override void PrepareItem (int Index, [In]IMenuItem AItem)
                {
                    // The holder carries AItem into AddMenuItem by reference.
                    var holder = default(MenuItemHolder);
                    holder.AItem = AItem;
                    switch (Index)
                    {
                        case 0:
                        {
                            AddMenuItem(this, ref holder, "EditUndoItem");
                            holder.AItem.AddLine("");
                            AddMenuItem(this, ref holder, "EditCutItem");
                            AddMenuItem(this, ref holder, "EditCopyItem");
                            AddMenuItem(this, ref holder, "EditPasteItem");
                            AddMenuItem(this, ref holder, "EditDeleteItem");
                            holder.AItem.AddLine("");
                            AddMenuItem(this, ref holder, "EditSelectAll");
                            break;
                        }
                        
                        case 1:
                        {
                            AddMenuItem(this, ref holder, "EditFrontItem");
                            AddMenuItem(this, ref holder, "EditBackItem");
                            break;
                        }
                    }
                }
                
                /// <summary>
                /// Runs the DesignEditors class constructor first, as every type in this file does,
                /// so that unit's static state, GetTopLevelComponentFunc included, is initialized
                /// before use.
                /// </summary>
                static TEditActionSelectionEditor()
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
                }
                
                public TEditActionSelectionEditor ([In]IDesigner ADesigner):
                    base(ADesigner)
                {
                }
                
                /// <summary>
                /// Case-insensitive linear search comparing Name with each cached action's Name.
                /// Returns null when the cache is not yet created or nothing matches.
                /// </summary>
                private static TCustomAction FindAction ([In]TEditActionSelectionEditor Self, [In]string Name)
                {
                    if (!(Self.FActions == null))
                    {
                        int last = Self.FActions.Count - 1;
                        for (int i = 0; i <= last; i++)
                        {
                            if (Elrevia.Vcl.Units.SysUtils.SameText(Name, ((TBasicAction) (TCustomAction) Self.FActions[i]).Name))
                            {
                                return Self.FActions[i] as TCustomAction;
                            }
                        }
                    }
                    return null;
                }
                
                /// <summary>
                /// On a miss, the cache list is created if needed. The item's parent, if any, is
                /// executed before the wrapper is built, so this happens before the constructor's
                /// Update copies the item's state. The new action has no owner component and is
                /// kept in FActions.
                /// </summary>
                private static TCustomAction GetOrCreateAction ([In]TEditActionSelectionEditor Self, [In]Elrevia.Studio.ToolsAPI.IOTAMenuItem AMenuItem)
                {
                    var Result = default(TCustomAction);
                    Result = FindAction(Self, AMenuItem.Name);
                    if (Result == null)
                    {
                        if (Self.FActions == null)
                        {
                            Self.FActions = new TObjectList();
                        }
                        if (!(AMenuItem.ParentMenuItem == null))
                        {
                            AMenuItem.ParentMenuItem.Execute();
                        }
                        Result = new MenuItemAction(null, AMenuItem);
                        Self.FActions.Add(Result);
                    }
                    return Result;
                }
                
                /// <summary>
                /// The main-menu service is fetched on each call. When the service has no item
                /// named Name, no entry is added. Otherwise the entry uses the item's own Name and
                /// the action from GetOrCreateAction.
                /// </summary>
                private static void AddMenuItem ([In]TEditActionSelectionEditor Self, ref MenuItemHolder holder, [In]string Name)
                {
                    Elrevia.Studio.ToolsAPI.IOTAMenuItem mi = default(Elrevia.Studio.ToolsAPI.IOTAMenuItem);
                    Elrevia.Studio.ToolsAPI.IOTAMainMenuService mainMenu = default(Elrevia.Studio.ToolsAPI.IOTAMainMenuService);
                    mainMenu = (Elrevia.Studio.ToolsAPI.IOTAMainMenuService) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAMainMenuService));
                    mi = mainMenu.GetMenuItem(Name);
                    if (!(mi == null))
                    {
                        holder.AItem.AddItem(GetOrCreateAction(Self, mi), mi.Name);
                    }
                }
            }
            
            internal class MenuItemAction: TCustomAction
            {
                /// <summary>
                /// The IDE menu item this action copies and runs. Destroy clears it, after which
                /// Execute and Update return false.
                /// </summary>
                internal Elrevia.Studio.ToolsAPI.IOTAMenuItem FMenuItem;
                
                public MenuItemAction (System.ComponentModel.Component AOwner, [In]Elrevia.Studio.ToolsAPI.IOTAMenuItem AMenuItem):
                    base(AOwner)
                {
                    // Update runs at once, so the new action starts with the item's enabled,
                    // checked, caption, shortcut and visible state.
                    this.FMenuItem = AMenuItem;
                    this.Update();
                }
                
                static MenuItemAction()
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
                }
                
                /// <summary>
                /// The menu item reference is dropped before the inherited teardown; Disposed_
                /// turns repeat calls into no-ops.
                /// </summary>
                public override void Destroy ()
                {
                    if (!Disposed_)
                    {
                        this.FMenuItem = null;
                        base.Destroy();
                        Disposed_ = true;
                    }
                }
                
                /// <summary>
                /// Returns whether a menu item is attached, and runs it when there is one.
                /// </summary>
                public override System.Boolean Execute ()
                {
                    var Result = default(bool);
                    Result = this.FMenuItem != null;
                    if (this.FMenuItem != null)
                    {
                        this.FMenuItem.Execute();
                    }
                    return Result;
                }
                
                /// <summary>
                /// Each of the five states is written only when it differs, so unchanged properties
                /// are not reassigned. Captions compare null as empty, so a null text against an
                /// empty caption causes no write. Shortcuts are compared as 16-bit values. With no
                /// menu item attached, nothing changes and false is returned.
                /// </summary>
                public override System.Boolean Update ()
                {
                    var Result = default(bool);
                    if (this.FMenuItem != null)
                    {
                        if (base.Enabled != this.FMenuItem.Enabled)
                        {
                            base.Enabled = this.FMenuItem.Enabled;
                        }
                        if (base.Checked != this.FMenuItem.Checked)
                        {
                            base.Checked = this.FMenuItem.Checked;
                        }
                        if ((base.Caption ?? "") != (this.FMenuItem.Text ?? ""))
                        {
                            base.Caption = this.FMenuItem.Text;
                        }
                        if ((ushort) base.ShortCut != (ushort) this.FMenuItem.Shortcut)
                        {
                            base.ShortCut = (TShortCut) (ushort) this.FMenuItem.Shortcut;
                        }
                        if (base.Visible != this.FMenuItem.Visible)
                        {
                            base.Visible = this.FMenuItem.Visible;
                        }
                        Result = true;
                    }
                    else
                    {
                        Result = false;
                    }
                    return Result;
                }
            }
            
            [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
            public class TCustomModule: TBaseCustomModule, ICustomModule, System.IDisposable
            {
                /// <summary>
                /// Root component and designer from the constructor, exposed read-only by Root and
                /// Designer.
                /// </summary>
                internal System.ComponentModel.Component FRoot;
                internal IDesigner FDesigner;
                /// <summary>
                /// Created on first use by ValidateComponentClass and freed by Dispose.
                /// </summary>
                internal TClassFinder FFinder;
                
                protected internal bool Disposed_;
                
                public TCustomModule (System.ComponentModel.Component ARoot, [In]IDesigner ADesigner):
                    base(ARoot, ADesigner)
                {
                    this.FRoot = ARoot;
                    this.FDesigner = ADesigner;
                }
                
                public virtual void Dispose ()
                {
                    if (!Disposed_)
                    {
                        FFinder.Free();
                        Disposed_ = true;
                    }
                }
                
                public virtual void ExecuteVerb (System.Int32 Index)
                {
                }
                
                /// <summary>
                /// The base module reports no attributes, no verbs (count 0, empty text) and no
                /// nesting; all of these are virtual.
                /// </summary>
                public virtual TCustomModuleAttributes GetAttributes ()
                {
                    var Result = default(TCustomModuleAttributes);
                    Result = 0;
                    return Result;
                }
                
                public virtual System.String GetVerb (System.Int32 Index)
                {
                    var Result = default(string);
                    Result = "";
                    return Result;
                }
                
                public virtual System.Int32 GetVerbCount ()
                {
                    var Result = default(int);
                    Result = 0;
                    return Result;
                }
                
                public virtual void Saving ()
                {
                }
                
                public virtual void PrepareItem (int Index, [In]IMenuItem AItem)
                {
                }
                
                /// <summary>
                /// When ValidateComponentClass rejects the component's class, a plain Exception is
                /// thrown with the sClassNotApplicable text formatted with the class name. An
                /// accepted component passes silently.
                /// </summary>
                public virtual void ValidateComponent (System.ComponentModel.Component Component)
                {
                    if (!this.ValidateComponentClass(Elrevia.Delphi.TObjectHelper.ClassType((object) Component)))
                    {
                        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.StringTableGetString(typeof(Elrevia.Vcl.Design.Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:sClassNotApplicable"), new object[] {Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassOf((object) Component))});
                    }
                }
                
                /// <summary>
                /// The finder is built once, from the class of the root's owner when the root has
                /// one, otherwise from the root's class. Proxy classes are replaced by their parent
                /// until a non-proxy class remains. The result is true only if the finder, given
                /// that class's name, returns the same class reference. A class it does not
                /// resolve, or resolves to a different class of the same name, is rejected.
                /// </summary>
                public virtual System.Boolean ValidateComponentClass ([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference ComponentClass)
                {
                    var Result = default(bool);
                    System.ComponentModel.Component root = default(System.ComponentModel.Component);
                    if (FFinder == null)
                    {
                        root = this.Root;
                        if (TComponentHelper.get_Owner(root) != null)
                        {
                            root = TComponentHelper.get_Owner(root);
                        }
                        FFinder = new TClassFinder(Elrevia.Delphi.TObjectHelper.ClassType((object) root), false);
                    }
                    while (Elrevia.Vcl.Design.Units.Proxies.IsProxyClass(ComponentClass))
                    {
                        ComponentClass = Elrevia.Delphi.TObjectHelper.ClassParent(ComponentClass);
                    }
                    Result = System.Object.Equals(FFinder.GetClass(Elrevia.Delphi.TObjectHelper.ClassName(ComponentClass)), ComponentClass);
                    return Result;
                }
                
                public virtual System.Boolean Nestable ()
                {
                    var Result = default(bool);
                    Result = false;
                    return Result;
                }
                
                [System.ComponentModel.Browsable(false)]
                public System.ComponentModel.Component Root
                {
                    get
                    {
                        var Result = default(global::System.ComponentModel.Component);
                        Result = FRoot;
                        return Result;
                    }
                }
                
                [System.ComponentModel.Browsable(false)]
                public IDesigner Designer
                {
                    get
                    {
                        var Result = default(IDesigner);
                        Result = FDesigner;
                        return Result;
                    }
                }
                
                static TCustomModule()
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
                }
            }
            
            [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
            public class TComponentGuidelines: TBaseComponentGuidelines, IComponentGuidelines
            {
                internal System.ComponentModel.Component FComponent;
                internal System.ComponentModel.Component FContainer;
                
                /// <summary>
                /// Left and right align, margin and padding guides go through CalcHorzPos. The top,
                /// bottom and baseline guides go through CalcVertPos. Any other type gives
                /// Int32.MaxValue. With the base defaults (type gtAlignLeft, offset -1), the result
                /// is CalcHorzPos(-1), which is -1.
                /// </summary>
                internal int InternalGetDesignerGuideOffset (int Index)
                {
                    var Result = default(int);
                    {
                        var _select2 = this.GetDesignerGuideType(Index);
                        if (_select2 == TDesignerGuideType.gtAlignLeft || _select2 == TDesignerGuideType.gtAlignRight || _select2 == TDesignerGuideType.gtMarginLeft || _select2 == TDesignerGuideType.gtMarginRight || _select2 == TDesignerGuideType.gtPaddingLeft || _select2 == TDesignerGuideType.gtPaddingRight)
                        {
                            Result = this.CalcHorzPos(this.GetDesignerGuideOffset(Index));
                        }
                        else
                        {
                            if (_select2 == TDesignerGuideType.gtAlignTop || _select2 == TDesignerGuideType.gtAlignBottom || _select2 == TDesignerGuideType.gtMarginTop || _select2 == TDesignerGuideType.gtMarginBottom || _select2 == TDesignerGuideType.gtPaddingTop || _select2 == TDesignerGuideType.gtPaddingBottom || _select2 == TDesignerGuideType.gtBaseline)
                            {
                                Result = this.CalcVertPos(this.GetDesignerGuideOffset(Index));
                            }
                            else
                            {
                                Result = System.Int32.MaxValue;
                            }
                        }
                    }
                    return Result;
                }
                
                /// <summary>
                /// Interface callers get the converted position from
                /// InternalGetDesignerGuideOffset; the protected virtual GetDesignerGuideOffset
                /// supplies only the raw offset.
                /// </summary>
                int IComponentGuidelines.GetDesignerGuideOffset (int Index)
                {
                    var Result5 = default(int);
                    var Result = default(int);
                    Result = InternalGetDesignerGuideOffset(Index);
                    Result5 = Result;
                    return Result5;
                }
                
                /// <summary>
                /// Identity by default, as is CalcVertPos for vertical guides.
                /// </summary>
                protected internal virtual int CalcHorzPos (int APos)
                {
                    var Result = default(int);
                    Result = APos;
                    return Result;
                }
                
                protected internal virtual int CalcVertPos (int APos)
                {
                    var Result = default(int);
                    Result = APos;
                    return Result;
                }
                
                /// <summary>
                /// The base reports zero guides; the per-index defaults below (type gtAlignLeft,
                /// offset -1) apply to any index asked for.
                /// </summary>
                protected internal virtual int GetCount ()
                {
                    var Result = default(int);
                    Result = 0;
                    return Result;
                }
                
                /// <summary>
                /// The explicit interface members forward to the protected virtual methods, so a
                /// subclass's overrides are what interface callers see.
                /// </summary>
                int IComponentGuidelines.GetCount ()
                {
                    var Result5 = default(int);
                    var Result = default(int);
                    Result = GetCount();
                    Result5 = Result;
                    return Result5;
                }
                
                protected internal virtual TDesignerGuideType GetDesignerGuideType (int Index)
                {
                    var Result = default(TDesignerGuideType);
                    Result = TDesignerGuideType.gtAlignLeft;
                    return Result;
                }
                
                TDesignerGuideType IComponentGuidelines.GetDesignerGuideType (int Index)
                {
                    var Result5 = default(TDesignerGuideType);
                    var Result = default(TDesignerGuideType);
                    Result = GetDesignerGuideType(Index);
                    Result5 = Result;
                    return Result5;
                }
                
                protected internal virtual int GetDesignerGuideOffset (int Index)
                {
                    var Result = default(int);
                    Result = -1;
                    return Result;
                }
                
                protected internal System.ComponentModel.Component Component
                {
                    get
                    {
                        var Result = default(global::System.ComponentModel.Component);
                        Result = FComponent;
                        return Result;
                    }
                }
                
                protected internal System.ComponentModel.Component Container
                {
                    get
                    {
                        var Result = default(global::System.ComponentModel.Component);
                        Result = FContainer;
                        return Result;
                    }
                }
                
                /// <summary>
                /// Stores the component and container returned by Component and Container; both are
                /// null until this runs.
                /// </summary>
                public override void Initialize (System.ComponentModel.Component AComponent, System.ComponentModel.Component AContainer)
                {
                    FComponent = AComponent;
                    FContainer = AContainer;
                }
                
                static TComponentGuidelines()
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
                }
                
                public TComponentGuidelines ([In]IDesigner ADesigner):
                    base(ADesigner)
                {
                }
            }
        }
    }
}
