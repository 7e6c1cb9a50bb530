/*
 * Declares the contracts between a component designer, the IDE around it and the design roots it
 * opens. IDesignEnvironment is the IDE side. IRoot and IInternalRoot are one open root, with IFile
 * for its backing file. IInternalItem is an entry in a designed tree, and ISurfaceHost gathers the
 * queries and commands a design surface issues. Palette entries reach roots as
 * IInternalPaletteItem, and stream timestamps travel through IDatedStream. Only signatures are
 * fixed here, so a caller can rely on parameter shapes and on the few results documented on
 * members, and on nothing more.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner
{
	/// <summary>
	/// IDE-side services a designer calls back into: notifications, lookups and IDE settings.
	/// GetPathAndBaseExeName, GetPrivateDirectory, GetBaseRegKey and GetIDEOptions have the same
	/// signatures as on IDesigner60. ItemDeleted matches IDesignNotification.ItemDeleted. A class
	/// implementing both interfaces can therefore satisfy each pair with one member.
	/// </summary>
	public interface IDesignEnvironment
	{
		void ActiveRootModified();
		/// <summary>
		/// The old name comes before the new one, the same order as TComponentRenamedEvent and
		/// IRoot.RenameComponent.
		/// </summary>
		void ComponentRenamed([global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		System.ComponentModel.Component FindComponent([global::System.Runtime.InteropServices.InAttribute()] string Name);
		/// <summary>
		/// The dialog to run is picked from TDesignDialog, the enum ISurfaceHost.Dialog also takes.
		/// </summary>
		void ExecDesignDialog(TDesignDialog DesignDialog);
		void RootActivated();
		void RootDeactivated();
		string GetPathAndBaseExeName();
		string GetPrivateDirectory();
		string GetBaseRegKey();
		global::Elrevia.Vcl.IniFiles.TCustomIniFile GetIDEOptions();
		bool GetToolSelected();
		/// <summary>
		/// Returns the palette-item type that IRoot.CreateComponent, IRoot.CreateComponentPos and
		/// GetPaletteItem deal in.
		/// </summary>
		Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem GetCurCompClass();
		int GetCurTime();
		/// <summary>
		/// Options is passed by ref, so the implementer writes into the caller's own variable
		/// instead of returning a new value. C# requires that variable to be assigned before the
		/// call.
		/// </summary>
		void GetDesignerOptions(ref Elrevia.Vcl.Design.ComponentDesigner.TDesignerOptions Options);
		Elrevia.Vcl.Types.TRect GetMainWindowSize();
		Elrevia.Vcl.Types.TPoint GetWorkspaceOrigin();
		/// <summary>
		/// BrowsableAttribute(false) keeps a property out of property grids and other tools that
		/// honour the attribute. Every property declared in these interfaces carries it.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.Events.TEvent PackagesEvInstalled { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.Events.TEvent PackagesEvUninstalling { get; }
		void LoadCustomModuleClass([global::System.Runtime.InteropServices.InAttribute()] string ClassName, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner Designer);
		/// <summary>
		/// ReturnWindow is an IActivatable, whose single member is Activate(). ISurfaceHost and
		/// IDesigner60 declare ModalEdit with this exact signature, and
		/// IComponentDesigner.ModalEditDone takes the same IActivatable type.
		/// </summary>
		void ModalEdit(char EditKey, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IActivatable ReturnWindow);
		void OpenRoot([global::System.Runtime.InteropServices.InAttribute()] string RootName, bool Show);
		void ResetCompClass();
		void SelectionChanged();
		void ShowClassHelp([global::System.Runtime.InteropServices.InAttribute()] string ClassName);
		void ShowContextHelp([global::System.Runtime.InteropServices.InAttribute()] string HelpFile, int Command, int Data);
		void SelectItemName([global::System.Runtime.InteropServices.InAttribute()] string PropertyName);
		string MakeBackupFileName([global::System.Runtime.InteropServices.InAttribute()] string FileName);
		bool CreateBackupFile();
		/// <summary>
		/// Takes a TStream plus a TStrings list of dependencies.
		/// IInternalRoot.CopySelectionToStream uses the same stream-plus-dependencies pairing for a
		/// copied selection.
		/// </summary>
		void RequestTemplate([global::System.Runtime.InteropServices.InAttribute()] string UnitName, [global::System.Runtime.InteropServices.InAttribute()] string CompName, global::Elrevia.Vcl.Classes.TStream Stream, global::Elrevia.Vcl.Classes.TStrings Dependencies);
		void ItemDeleted([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, global::System.MarshalByRefObject AItem);
		/// <summary>The palette's item for a component class.</summary>
		Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem GetPaletteItem(Elrevia.Delphi.ClassReference ComponentClass);
		/// <summary>An installed component class by name; null when none.</summary>
		Elrevia.Delphi.ClassReference GetComponentClass([global::System.Runtime.InteropServices.InAttribute()] string ClassName);
	}
	/// <summary>
	/// Exposed to COM as an IUnknown-based interface with no IDispatch, so COM clients bind through
	/// the vtable rather than by name. IComponentDesigner.CreateFromStream is the member that takes
	/// this stream type.
	/// </summary>
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IDatedStream
	{
		/// <summary>
		/// The modify time is a get/set pair of methods rather than a property, and it is carried
		/// as an int, as IFile's times are.
		/// </summary>
		int GetModifyTime();
		void SetModifyTime(int Time);
	}
	/// <summary>
	/// The file behind a root. FormFileOpen hands back a TStream, and Rename and Save change the
	/// file. TimeAtLoad and ModifyTime are ints, the type
	/// IInternalComponentDesigner.FileSystemFileAge returns and FileSystemSetDate takes.
	/// </summary>
	public interface IFile
	{
		global::Elrevia.Vcl.Classes.TStream FormFileOpen();
		[global::System.ComponentModel.BrowsableAttribute(false)]
		string FileName { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		int TimeAtLoad { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		int ModifyTime { get; }
		bool CheckFileDate();
		void Rename([global::System.Runtime.InteropServices.InAttribute()] string NewFileName);
		void Save();
	}
	/// <summary>
	/// HasInterface and InterfaceMemberExists are queries, and AddToInterface is the only mutator.
	/// AddToInterface takes InvKind and VT as bare integers rather than enum types.
	/// </summary>
	public interface IInterfaceDesigner
	{
		bool HasInterface();
		bool InterfaceMemberExists([global::System.Runtime.InteropServices.InAttribute()] string Name);
		void AddToInterface(int InvKind, [global::System.Runtime.InteropServices.InAttribute()] string Name, ushort VT, [global::System.Runtime.InteropServices.InAttribute()] string TypeInfo);
	}
	/// <summary>
	/// A palette entry that builds its own component. Owner and Parent are separate parameters, so
	/// the new component's owner and its parent may differ. The module and the bounds as a TRect
	/// come with them.
	/// </summary>
	public interface IInternalPaletteItem
	{
		global::System.ComponentModel.Component CreateComponent([global::System.Runtime.InteropServices.InAttribute()] global::System.ComponentModel.Component Owner, [global::System.Runtime.InteropServices.InAttribute()] global::System.ComponentModel.Component Parent, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IDesignerModule Module, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Types.TRect Rect);
	}
	/// <summary>
	/// Holds an untyped interop designer object that callers can read and replace.
	/// IRoot.InteropRoot has the same object-typed get/set shape.
	/// </summary>
	public interface IInteropDesignerHolder
	{
		[global::System.ComponentModel.BrowsableAttribute(false)]
		object InteropDesigner { get; set; }
	}
	/// <summary>
	/// Extends IItem with child access, a component editor, a mark flag and tree edits. Parent has
	/// a setter, so an item's parent can be reassigned through the interface.
	/// </summary>
	public interface IInternalItem : Elrevia.Vcl.Design.Designer.IItem
	{
		/// <summary>
		/// IndexerName("Children") makes this indexer appear as Children to languages that see
		/// indexers as named properties. ChildCount gives the count that goes with it.
		/// </summary>
		[global::System.Runtime.CompilerServices.IndexerName("Children")]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.Designer.IItem this[int Index] { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		int ChildCount { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.DesignIntf.IComponentEditor Editor { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		bool Marked { get; set; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.Designer.IItem Parent { get; [param: global::System.Runtime.InteropServices.InAttribute()]set; }
		void Show();
		void ZOrder(bool Front);
		void FlipChildren();
	}
	/// <summary>
	/// Adds selection, clipboard, revert, dormancy and option operations to IRoot. Designer exposes
	/// an IInternalComponentDesigner, and Implementor returns the concrete TComponentRoot.
	/// </summary>
	public interface IInternalRoot : Elrevia.Vcl.Design.ComponentDesigner.IRoot, Elrevia.Vcl.Design.ComponentDesigner.IFile
	{
		/// <summary>
		/// CanRevert and Revert take the same instance-plus-MemberInfo pair, so a property can be
		/// queried before it is reverted. IDesigner60.Revert has the Revert signature too.
		/// </summary>
		bool CanRevert(global::System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
		void CancelModes();
		/// <summary>
		/// CopySelectionToStream and PasteSelectionFromStream work over a TMemoryStream. Paste also
		/// takes the target Parent and a TRect, the same three parameters
		/// IComponentDesigner.PasteSelectionFromStream declares.
		/// </summary>
		void CopySelectionToStream(global::Elrevia.Vcl.Classes.TMemoryStream S, global::Elrevia.Vcl.Classes.TStrings UnitDependencies);
		void DesignerHide();
		void DesignerShow();
		void Edit([global::System.Runtime.InteropServices.InAttribute()] global::System.ComponentModel.Component Component);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		string RootBaseClass { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.DesignIntf.ICustomModule CustomModule { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigner Designer { get; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.Update.IUpdateManager UpdateManager { get; }
		TComponentRoot Implementor();
		/// <summary>The custom module class the root is designed with.</summary>
		Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw GetCustomModuleClass();
		/// <summary>
		/// IsDormant and Resurrect share a dormancy vocabulary with IRoot.GoDormant,
		/// IDesigner60.IsDormant and IInternalComponentDesigner.RootGoingDormant.
		/// </summary>
		bool IsDormant();
		bool IsFrame(global::System.MarshalByRefObject AInstance);
		void Modified();
		void PasteSelectionFromStream(global::Elrevia.Vcl.Classes.TMemoryStream S, global::System.ComponentModel.Component Parent, [global::System.Runtime.InteropServices.InAttribute()] global::Elrevia.Vcl.Types.TRect Rect);
		void RemoveDependenciesOn([global::System.Runtime.InteropServices.InAttribute()] global::System.ComponentModel.Component Component);
		void Resurrect();
		void Revert(global::System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
		void Select(global::System.MarshalByRefObject Component, bool Extend);
		void SetActive(bool Value);
		void SetControlsLocked(bool Value);
		void UpdateDependencies();
		void UpdateOptions();
	}
	/// <summary>
	/// One open root as the IDE sees it, with IFile for its backing file. Its components are
	/// exposed by integer index through GetCompCount with GetCompInfo, GetCompName and GetCompType.
	/// Dependencies come back through callbacks rather than as a collection.
	/// </summary>
	public interface IRoot : Elrevia.Vcl.Design.ComponentDesigner.IFile
	{
		void Close();
		void CreateComponent(Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem Item);
		void CreateComponentPos(Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem Item, int X, int Y);
		string FindCompClass([global::System.Runtime.InteropServices.InAttribute()] string CompName);
		string GetAncestorName();
		int GetCompCount();
		/// <summary>
		/// Nothing is returned: roots are handed one by one to the TGetRootProc callback, so the
		/// caller collects them inside Proc. GetUnits does the same with strings through
		/// TGetStrProc.
		/// </summary>
		void GetDependentRoots(Elrevia.Vcl.Design.ComponentDesigner.TGetRootProc Proc);
		string GetDesignClassName();
		void GetDependencies(Elrevia.Vcl.Design.ComponentDesigner.TGetRootProc Proc);
		Elrevia.Vcl.Design.ComponentDesigner.ICompInfo GetCompInfo(int Index);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		object InteropRoot { get; set; }
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.ComponentDesigner.IDesignerModule Module { get; }
		string GetCompName(int Index);
		string GetCompType(int Index);
		string GetFileSystem();
		[global::System.ComponentModel.BrowsableAttribute(false)]
		global::System.ComponentModel.Component Root { get; }
		string GetRootName();
		void GetUnits(global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		Elrevia.Vcl.Design.DesignerTypes.TDesignerState GetState();
		void Hide();
		void GoDormant();
		void RenameRootMethod([global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		/// <summary>
		/// Unlike RenameRootMethod and IDesignEnvironment.ComponentRenamed, this returns a bool, so
		/// the caller learns whether the rename was accepted.
		/// </summary>
		bool RenameComponent([global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		void RemoveDependentLinks();
		void SetFileSystem([global::System.Runtime.InteropServices.InAttribute()] string FileSystem);
		void SetRootName([global::System.Runtime.InteropServices.InAttribute()] string AName);
		void SetSelection([global::System.Runtime.InteropServices.InAttribute()] string Name);
		void Show();
		void ShowAs(Elrevia.Vcl.Design.DesignerTypes.TShowState ShowState);
		void ShowComponentHelp();
		/// <summary>
		/// HelpFile, Context and HelpType are out parameters. C# therefore makes the implementer
		/// assign all three on every normal return, even when the result is false.
		/// </summary>
		bool SpecialPropertyHelp([global::System.Runtime.InteropServices.InAttribute()] string Member, out string HelpFile, out string Context, out Elrevia.Vcl.Classes.THelpType HelpType);
		Elrevia.Vcl.Design.DesignIntf.IDesigner GetDesigner();
		Elrevia.Studio.ToolsAPI.IOTAFormEditor GetFormEditor();
	}
	/// <summary>
	/// The services a design surface asks of its host: lookups, validation, selection, commands,
	/// dialogs and undelete. SelectableComponentCount and the SelectableComponents indexer expose
	/// the selectable components by integer index.
	/// </summary>
	public interface ISurfaceHost
	{
		global::System.ComponentModel.Component FindGlobalComponent([global::System.Runtime.InteropServices.InAttribute()] string Name);
		Elrevia.Vcl.Design.DesignIntf.ICustomModule GetCustomModule();
		Elrevia.Vcl.Design.DesignIntf.ISelectionEditorList GetSelectionEditors();
		Elrevia.Vcl.Design.DesignIntf.IComponentEditor GetComponentEditor();
		Elrevia.Vcl.Design.Designer.IItem FindSelection(global::System.MarshalByRefObject Instance);
		/// <summary>
		/// ValidateRename and ValidateModification return void, so they give the caller no result
		/// value. A refusal can only surface as an exception or a side effect.
		/// </summary>
		void ValidateRename(global::System.ComponentModel.Component AComponent, [global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		void InstanceInserted(global::System.MarshalByRefObject AInstance);
		void InstanceRemoved(global::System.MarshalByRefObject AInstance);
		void Modified();
		bool ModifiableFrame(global::System.ComponentModel.Component AComponent);
		void ValidateModification();
		bool HasSelectableChildren(global::System.ComponentModel.Component AComponent);
		string UniqueName([global::System.Runtime.InteropServices.InAttribute()] string ClassName);
		void EditComponent([global::System.Runtime.InteropServices.InAttribute()] global::System.ComponentModel.Component Component);
		void Activate(bool Activating);
		bool GetTextDFM();
		bool CanRevert();
		bool CanModify();
		Elrevia.Vcl.Design.DesignIntf.IDesignerSelections GetSelection();
		bool GetLocked();
		bool CanUndelete();
		void Dialog(TDesignDialog Dialog);
		/// <summary>
		/// Takes a TDesignCommand, and Dialog takes a TDesignDialog, both byte-backed enums
		/// declared with the designer interfaces.
		/// </summary>
		void Command(TDesignCommand Command);
		void DoUndelete();
		/// <summary>
		/// DefaultParameterValueAttribute records false as ADoAll's default in metadata only.
		/// Without OptionalAttribute, C# callers still pass the argument explicitly.
		/// </summary>
		void DeleteSelection(
			[global::System.Runtime.InteropServices.DefaultParameterValueAttribute(false)]
			bool ADoAll);
		void ShowHelp();
		void ModalEdit(char EditKey, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IActivatable ReturnWindow);
		void SelectItemName([global::System.Runtime.InteropServices.InAttribute()] string PropertyName);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		int SelectableComponentCount { get; }
		[global::System.Runtime.CompilerServices.IndexerName("SelectableComponents")]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		System.ComponentModel.Component this[int Index] { get; }
	}
}
