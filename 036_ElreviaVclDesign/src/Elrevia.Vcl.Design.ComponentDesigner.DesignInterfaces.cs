/*
 * Declares the contracts a form designer is built from: the designer itself, the environment
 * hosting it, the drawing surface, selections, change notifications, drag feedback and the
 * design-time file. Designer contracts grow in levels: IDesigner80 derives from IDesigner70, which
 * derives from IDesigner60, and IDesigner gathers all three. A surface hands out its helpers as
 * members (IDragBoxes from BeginDragging, IGrabHandles and IGuidelinePainter as properties) and
 * reports input to IDesignSurfaceListener objects registered through AddListener. Most interfaces
 * carry a Guid and a TUnitName. The COM-imported drop-target interface at the end is called by COM
 * by slot position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	/// <summary>
	/// IDatedStream is ComVisible with an IUnknown-only layout, so COM callers bind to its methods
	/// by position, and reordering GetModifyTime and SetModifyTime would break existing clients.
	/// Time is carried as an int, the same type IFile uses for TimeAtLoad and ModifyTime.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("938CD7A8-6ACB-4B9E-A953-5BE864F069E8")]
	public interface IDatedStream
	{
		int GetModifyTime();
		void SetModifyTime(int Time);
	}

	/// <summary>
	/// Several members here have exactly the same signatures as members of other interfaces.
	/// GetPathAndBaseExeName, GetPrivateDirectory, GetBaseRegKey, GetIDEOptions, ModalEdit and
	/// SelectItemName also appear on IDesigner60, and ItemDeleted appears on IDesignNotification. A
	/// class implementing both interfaces satisfies each such pair with one public method.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	[Guid("969FDB46-668F-46FC-B9C3-D4435109D2EB")]
	public interface IDesignEnvironment
	{
		void ActiveRootModified();
		void ComponentRenamed([In] string CurName, [In] string NewName);
		System.ComponentModel.Component FindComponent([In] string Name);
		void ExecDesignDialog(TDesignDialog DesignDialog);
		void RootActivated();
		void RootDeactivated();
		string GetPathAndBaseExeName();
		string GetPrivateDirectory();
		string GetBaseRegKey();
		TCustomIniFile GetIDEOptions();
		bool GetToolSelected();
		IInternalPaletteItem GetCurCompClass();
		int GetCurTime();
		/// <summary>
		/// Options is passed by ref, so the implementation writes into the caller's own variable
		/// rather than returning a copy. C# only allows a variable or field here, not a property.
		/// </summary>
		void GetDesignerOptions(ref TDesignerOptions Options);
		TRect GetMainWindowSize();
		TPoint GetWorkspaceOrigin();
		/// <summary>
		/// Browsable(false) keeps these event properties out of property grids. They are read-only,
		/// so callers can use the TEvent object they get but cannot replace it.
		/// </summary>
		[Browsable(false)]
		TEvent PackagesEvInstalled { get; }
		[Browsable(false)]
		TEvent PackagesEvUninstalling { get; }
		void LoadCustomModuleClass([In] string ClassName, [In] Elrevia.Vcl.Design.IComponentDesigner Designer);
		void ModalEdit(char EditKey, [In] Elrevia.Vcl.Design.IActivatable ReturnWindow);
		void OpenRoot([In] string RootName, bool Show);
		void ResetCompClass();
		void SelectionChanged();
		void SelectItemName([In] string PropertyName);
		string MakeBackupFileName([In] string FileName);
		bool CreateBackupFile();
		void RequestTemplate([In] string UnitName, [In] string CompName, TStream Stream, 
			TStrings Dependencies);
		void ItemDeleted([In] Elrevia.Vcl.Design.IDesigner ADesigner, 
			System.MarshalByRefObject AItem);
	}

	[Guid("8B5614E7-A726-4622-B2A7-F79340B1B78E")]
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public interface IDesignGroupChange
	{
		void FreeEditorGroup(int Group);
	}

	[TUnitName("Elrevia.Vcl.Design.DesignMenus")]
	[Guid("70ED1A8D-6275-4BC8-813C-F6D9066FD6BB")]
	public interface IDesignLocalMenu
	{
		/// <summary>
		/// The default Allow combines all four listed menu types, so a caller that omits it asks
		/// for base, module, selection and component entries together. C# compiles default values
		/// into each call site, so changing this default only takes effect in callers once they are
		/// rebuilt.
		/// </summary>
		IPopupMenu BuildLocalMenu(TLocalMenuTypes Allow = TLocalMenuTypes.lmBase | TLocalMenuTypes.lmModule | TLocalMenuTypes.lmSelection | TLocalMenuTypes.lmComponent);
		void InvokeLocalMenu(int X, int Y);

	}

	[Guid("E8C9F739-5601-4ADD-9D95-594132D4CEFD")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesignNotification
	{
		void ItemDeleted([In] Elrevia.Vcl.Design.IDesigner ADesigner, System.MarshalByRefObject AItem);
		void ItemInserted([In] Elrevia.Vcl.Design.IDesigner ADesigner, System.MarshalByRefObject AItem);
		void ItemsModified([In] Elrevia.Vcl.Design.IDesigner ADesigner);
		void SelectionChanged([In] Elrevia.Vcl.Design.IDesigner ADesigner, [In] Elrevia.Vcl.Design.IDesignerSelections ASelection);
		void DesignerOpened([In] Elrevia.Vcl.Design.IDesigner ADesigner, bool AResurrecting);
		void DesignerClosed([In] Elrevia.Vcl.Design.IDesigner ADesigner, bool AGoingDormant);
	}

	[Guid("B1648433-D671-4D5E-B49F-26740D4EB360")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesignObject
	{
		[Browsable(false)]
		IClass ClassType { get; }
		[Browsable(false)]
		string ClassName { get; }
		[Browsable(false)]
		int ComponentIndex { get; }
		[Browsable(false)]
		string ComponentName { get; }
		[Browsable(false)]
		bool IsComponent { get; }
		[Browsable(false)]
		string NamePath { get; }
		/// <summary>
		/// Equals(Object) has the same signature as System.Object's method, so an implementing
		/// class satisfies it with its inherited or overridden Equals. The typed overload below is
		/// separate and must be implemented on its own.
		/// </summary>
		bool Equals(Object Obj);
		bool Equals([In] Elrevia.Vcl.Design.IDesignObject ADesignObject);
	}

	[Guid("8858E03D-5B6A-427A-BFFC-4A9B8198FB13")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesignPersistent : Elrevia.Vcl.Design.IDesignObject
	{
		[Browsable(false)]
		System.MarshalByRefObject Persistent { get; }
	}

	[Guid("C41303AB-CAE3-11D3-AB47-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public interface IDesignSurface
	{
		//Queries
		[Browsable(false)]
		int ItemsCount { get; }
		/// <summary>
		/// IndexerName("Items") compiles the indexer as a property named Items instead of the
		/// default Item; reflection and other .NET languages see that name. IDesignerSelections
		/// uses the same name for its indexer.
		/// </summary>
		[IndexerName("Items")]
		[Browsable(false)]
		IItem this[int Index] { get; }
		TPoint GetOffset();
		[Browsable(false)]
		IItem Root { get; }
		[Browsable(false)]
		IItem ContainerItem { get; }
		TPoint GlobalToDesigner([In] TPoint Point);
		bool GridSnapDisabled();
		IItem ItemAt([In] int X, [In] int Y);
		//Actions
		void AddListener([In] Elrevia.Vcl.Design.IDesignSurfaceListener Listener);
		/// <summary>
		/// BeginDragging is the only member of this interface that returns an IDragBoxes.
		/// IDragBoxesEx extends that type with an image-based Add and CancelDrag.
		/// </summary>
		IDragBoxes BeginDragging([In] Elrevia.Vcl.Design.IItem Parent);
		void Close();
		IItem CreateItem([In] Elrevia.Vcl.Design.IItem Parent, [In] TRect Rect);
		TPoint CursorPosition();
		void DeleteSelection();
		TPoint DesignerToGlobal([In] TPoint Point);
		void DestroyItem([In] Elrevia.Vcl.Design.IItem Item);
		IItem FindNextItem([In] Elrevia.Vcl.Design.IItem Item, bool GoForward);
		void Focus();
		[Browsable(false)]
		IGrabHandles GrabHandles { get; }
		[Browsable(false)]
		IGuidelinePainter GuidelinePainter { get; }
		void RemoveListener([In] Elrevia.Vcl.Design.IDesignSurfaceListener Listener);
		void UpdateSelection();
		void ValidateModification();
		void Modified();
		bool ItemInSelections([In] Elrevia.Vcl.Design.ISelections ASelections, [In] Elrevia.Vcl.Design.IItem AItem);

	}

	[Guid("C41303AA-CAE3-11D3-AB47-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public interface IDesignSurfaceListener
	{
		/// <summary>
		/// When omitted, MoveAffects gets the zero-initialised value of TMoveAffects and NonClient
		/// gets false. Both defaults are fixed into callers at compile time.
		/// </summary>
		void MouseDown(IItem Sender, TShiftState Shift, int X, int Y, bool DoubleClick, TMoveAffects MoveAffects = default(TMoveAffects), bool NonClient = false);
		void MouseMove(int X, int Y);
		void MouseUp(int X, int Y);
		/// <summary>
		/// When KeyUp is omitted, callers pass false.
		/// </summary>
		void Key(TDesignKeyCode KeyCode, TShiftState Shift, char Ch, bool KeyUp = false);
		void CancelDragging();
	}

	[Guid("7ED7BF2E-E349-11D3-AB4A-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesignWindow : Elrevia.Vcl.Design.IDesignNotification
	{
		void WindowHide();
		void WindowShow();
	}

	[Guid("55501C77-FE8D-4844-A407-A7F90F7D5303")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesigner : IDesigner80, IDesigner70, IDesigner60
	{
		[Browsable(false)]
		string DesignerExtention { get; }
	}

	[Guid("A29C6480-D4AF-11D3-BA96-0080C78ADCDB")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesigner60
	{
		void Activate();
		void Modified();
		/// <summary>
		/// CreateMethod and GetMethods here describe the event by TTypeData. IDesigner80 adds
		/// overloads that take IEventInfo instead, and the compiler picks between them by the
		/// argument's type.
		/// </summary>
		Elrevia.Delphi.TMethod CreateMethod([In] string Name, TTypeData TypeData);
		string GetMethodName([In] Elrevia.Delphi.TMethod Method);
		void GetMethods(TTypeData TypeData, TGetStrProc Proc);
		string GetPathAndBaseExeName();
		string GetPrivateDirectory();
		string GetBaseRegKey();
		TCustomIniFile GetIDEOptions();
		void GetSelections([In] Elrevia.Vcl.Design.IDesignerSelections List);
		bool MethodExists([In] string Name);
		void RenameMethod([In] string CurName, [In] string NewName);
		void SelectComponent(System.MarshalByRefObject Instance);
		void SetSelections([In] Elrevia.Vcl.Design.IDesignerSelections List);
		void ShowMethod([In] string Name);
		void GetComponentNames(TTypeData TypeData, TGetStrProc Proc);
		System.ComponentModel.Component GetComponent([In] string Name);
		string GetComponentName(System.ComponentModel.Component Component);
		System.MarshalByRefObject GetObject([In] string Name);
		string GetObjectName(System.MarshalByRefObject Instance);
		void GetObjectNames(TTypeData TypeData, TGetStrProc Proc);
		bool MethodFromAncestor([In] Elrevia.Delphi.TMethod Method);
		System.ComponentModel.Component CreateCurrentComponent(System.ComponentModel.Component Parent, 
			[In] TRect Rect);
		bool IsComponentLinkable(System.ComponentModel.Component Component);
		bool IsComponentHidden(System.ComponentModel.Component Component);
		void MakeComponentLinkable(System.ComponentModel.Component Component);
		void Revert(System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
		[Browsable(false)]
		bool IsDormant { get; }
		void GetProjectModules(TGetModuleProc Proc);
		[Browsable(false)]
		IDesigner AncestorDesigner { get; }
		bool IsSourceReadOnly();
		TPoint GetScrollRanges([In] TPoint ScrollPosition);
		void Edit([In] System.ComponentModel.Component Component);
		/// <summary>
		/// The two ChainCall overloads differ only in their last parameter, TTypeData or
		/// IEventInfo. The IEventInfo form has the same shape as IDesignerModule.ChainCall.
		/// </summary>
		void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, 
			TTypeData TypeData);
		void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, 
			[In] IEventInfo AEventInfo);
		void CopySelection();
		void CutSelection();
		bool CanPaste();
		void PasteSelection();
		/// <summary>
		/// Calling DeleteSelection with no argument passes ADoAll as false.
		/// </summary>
		void DeleteSelection(bool ADoAll = false);
		void ClearSelection();
		void NoSelection();
		/// <summary>
		/// All three file names come back through ref strings, so callers must pass assignable
		/// variables. The implementation can read whatever those variables hold on entry.
		/// </summary>
		void ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName);
		string GetRootClassName();
		string UniqueName([In] string BaseName);
		[Browsable(false)]
		System.ComponentModel.Component Root { get; }
		TShiftState GetShiftState();
		void ModalEdit(char EditKey, [In] Elrevia.Vcl.Design.IActivatable ReturnWindow);
		void SelectItemName([In] string PropertyName);
		void Resurrect();
	}

	[Guid("2F704CE2-7614-4AAF-B177-357D00D9634B")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesigner70 : Elrevia.Vcl.Design.IDesigner60
	{
		System.ComponentModel.Component FindRootAncestor([In] string AClassName);

	}

	[Guid("BCE34322-B22A-4494-BEA5-5B2B9754DE36")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesigner80 : Elrevia.Vcl.Design.IDesigner70
	{
		//Methods
		Elrevia.Delphi.TMethod CreateMethod([In] string Name, [In] Elrevia.Vcl.Design.IEventInfo AEventInfo);
		void GetMethods([In] Elrevia.Vcl.Design.IEventInfo AEventInfo, TGetStrProc Proc);
		void SelectComponent([In] Elrevia.Vcl.Design.IDesignObject ADesignObject);
	}

	[Guid("7ED7BF27-E349-11D3-AB4A-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public interface IDesignerModule
	{
		void Activate(bool IsVisual);
		void CreateMethod([In] string Name, [In] Elrevia.Vcl.Design.IEventInfo AEventInfo);
		void RootModified();
		string GetAncestorClassName([In] string ClassName);
		void GetMethods([In] Elrevia.Vcl.Design.IEventInfo AEventInfo, TGetStrProc Proc);
		[Browsable(false)]
		bool RootIsTopmost { get; }
		void RootResurrected();
		bool MethodExists([In] string Name);
		void RenameComponent([In] Elrevia.Vcl.Design.ICompInfo CompInfo, [In] string CurName, 
			[In] string NewName);
		void RenameRoot([In] Elrevia.Vcl.Design.ICompInfo CompInfo, [In] string NewName);
		void RenameMethod([In] string CurName, [In] string NewName);
		void ShowMethod([In] string Name);
		void GetImportedRoots(TGetStrProc Proc);
		void ImportRoot([In] string RootName);
		void RootSaving();
		void Notify(TNotifyCode NotifyCode);
		void SwapSourceVisualView();
		string GetMethod([In] string MethodName);
		void AddMethods([In] byte[] Methods, TStrings Replacements, TStrings MethodNames);
		void GetProjectModules(TGetModuleProc Proc);
		[Browsable(false)]
		bool ReadOnly { get; }
		string GetModuleName();
		void ChainCall([In] string MethodName, [In] string InstanceName, 
			[In] string InstanceMethod, [In] Elrevia.Vcl.Design.IEventInfo AEventInfo);
		[Browsable(false)]
		bool Unnamed { get; }
		bool SaveModule();
		void ValidateEdit();
		[Browsable(false)]
		IOTAModule Module { get; }

	}

	[Guid("7ED7BF30-E349-11D3-AB4A-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IDesignerSelections
	{
		int Add([In] System.MarshalByRefObject Item);
		/// <summary>
		/// This Equals overload is not an override: a call made through an object-typed reference
		/// dispatches to Equals(object), not to this method.
		/// </summary>
		bool Equals([In] Elrevia.Vcl.Design.IDesignerSelections List);
		[Browsable(false)]
		int Count { get; }
		[IndexerName("Items")]
		[Browsable(false)]
		System.MarshalByRefObject this[int Index] { get; }

		/// <summary>
		/// GetDesignObject takes an int index like the Items indexer. It returns an IDesignObject
		/// instead of the raw MarshalByRefObject.
		/// </summary>
		Elrevia.Vcl.Design.IDesignObject GetDesignObject(int Index);
	}

	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public interface IDragBoxes
	{
		int Add([In] TRect Rect, TDesignBoxStyle Style);
		void Change(int Index, [In] TRect New);
		void MoveBy(int DX, int DY);
		void Done();
	}

	[Guid("D09A9465-C694-4A0A-9090-EC7C07677F31")]
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public interface IDragBoxesEx : IDragBoxes
	{
		/// <summary>
		/// This overload inserts an IDragImage before Style, so an Add call with three arguments
		/// resolves here rather than to the two-argument IDragBoxes.Add.
		/// </summary>
		int Add([In] TRect Rect, [In] Elrevia.Vcl.Design.IDragImage DragImage, TDesignBoxStyle Style);
		void CancelDrag();
	}

	[TUnitName("Elrevia.Vcl.Design.Designer")]
	[Guid("6986FA99-A57D-4ABF-AD17-9BB36010E898")]
	public interface IDragImage
	{
		/// <summary>
		/// The canvas arrives typed as object, so an implementation gets no compile-time check of
		/// what it is handed.
		/// </summary>
		void DrawImage(object Canvas, [In] TPoint Point);
	}

	/// <summary>
	/// ISprigCollection2 is internal and carries no TUnitName. Its indexer is compiled under the
	/// name Sprigs.
	/// </summary>
	[Guid("FBBF3081-5D19-43DB-81C3-86F534A2BF36")]
	internal interface ISprigCollection2
	{
		int Add(TSprig ASprig);
		[Browsable(false)]
		int Count { get; }
		[IndexerName("Sprigs")]
		[Browsable(false)]
		TSprig this[int Index] { get; }
		void Remove(TSprig ASprig);
	}

	[Guid("7ED7BF2D-E349-11D3-AB4A-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IEditHandler
	{
		bool EditAction(TEditAction Action);
		TEditState GetEditState();
	}

	[Guid("C3A5B0FD-37C6-486B-AD29-642C51928787")]
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public interface IEventInfo
	{
		TMethodKind GetMethodKind();
		int GetParamCount();
		string GetParamName(int Index);
		string GetParamType(int Index);
		TParamFlags GetParamFlags(int Index);
		string GetResultType();
	}

	[Guid("753756D3-9EF0-44DF-8910-BD3E88D9B126")]
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]

	public interface IFile
	{
		//Queries
		TStream FormFileOpen();
		[Browsable(false)]
		string FileName { get; }
		[Browsable(false)]
		int TimeAtLoad { get; }
		[Browsable(false)]
		int ModifyTime { get; }
		//Actions
		bool CheckFileDate();
		void Rename([In] string NewFileName);
		void Save();
	}

	[Guid("EC71B51F-B812-42B2-865B-44E7819686F7")]
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public interface IFlipChildren
	{
		void FlipChildren(bool SelectedOnly);
	}

	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public interface IGetComponentDesigner
	{
		[Browsable(false)]
		Elrevia.Vcl.Design.IComponentDesigner ComponentDesigner { get; }
	}

	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public interface IGetDesignerSelections
	{
		[Browsable(false)]
		Elrevia.Vcl.Design.IDesignerSelections DesignerSelections { get; }
	}

	[Guid("DFDE2B29-28E9-44A7-B5A6-CA61AAE89178")]
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public interface IGetProperty
	{
		Elrevia.Vcl.Design.IProperty GetProperty();
	}

	[Guid("C41303A9-CAE3-11D3-AB47-00C04FB17A72")]
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public interface IGrabHandles
	{
		/// <summary>
		/// Selection has both get and set. The setter's value is marked In, like most input
		/// parameters in this file.
		/// </summary>
		[Browsable(false)]
		Elrevia.Vcl.Design.IItem Selection { get; [param: In] set; }
		void SetActive(bool Value);
		void Update();
	}

	[Guid("9266DB44-D85F-4A71-8E31-215CA9E88BFB")]
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public interface IGuidelinePainter
	{
		void Add([In] TRect ARect, TGuideType AGuideType);
		void BeginUpdate();
		void ClearLines();
		void EndUpdate();
	}

    
	/// <summary>
	/// ComImport with an IUnknown layout binds these four methods to an existing COM interface by
	/// vtable slot, so their order and signatures must stay as they are. PreserveSig makes each
	/// method return its HRESULT as an int instead of the runtime turning failures into exceptions,
	/// so callers must check the value.
	/// </summary>
	[Guid("00000122-0000-0000-C000-000000000046")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IDragDropTarget
	{
		[PreserveSig]
		[return: HRESULT]
		int DragEnter([In][MarshalAs(UnmanagedType.Interface)] object dataObj, 
			int grfKeyState, TPoint pt, ref int dwEffect);
		[PreserveSig]
		[return: HRESULT]
		int DragOver(int grfKeyState, TPoint pt, ref int dwEffect);
		[PreserveSig]
		[return: HRESULT]
		int DragLeave();
		[PreserveSig]
		[return: HRESULT]
		int Drop([In][MarshalAs(UnmanagedType.Interface)] object dataObj, 
			int grfKeyState, TPoint pt, ref int dwEffect);
	}

}
