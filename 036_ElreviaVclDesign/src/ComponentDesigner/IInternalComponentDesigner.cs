/*
 * Declares the designer as a whole and the pieces around it. IDesignerModule is the module a root
 * is attached to, and IComponentDesigner is the designer's public face. IInternalComponentDesigner
 * is its internal side, holding root-list bookkeeping, file-system access and base-class lookups.
 * IComponentDesigners and IInternalComponentDesigners form the registry of designers. Roots are
 * created through CreateRoot, CreateFromStream or CreateNewRoot and found by name, component or
 * index. Changes to the root list are reported back through the RootList* and Root* members. The
 * delegates and byte-backed enums here give those members their argument shapes.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner
{
	/// <summary>
	/// Receives an object and a MemberInfo, the same reflection type that IInternalRoot.CanRevert
	/// and Revert use for a property, and returns a bool.
	/// </summary>
	public delegate bool TIterateMethodsProc(object Obj, System.Reflection.MemberInfo Prop);

	/// <summary>
	/// The old name comes before the new one, as in IDesignEnvironment.ComponentRenamed.
	/// </summary>
	public delegate void TComponentRenamedEvent(object Sender, string CurName, string NewName);

	/// <summary>
	/// Carries an ICustomModule, the type that IInternalRoot.CustomModule and
	/// ISurfaceHost.GetCustomModule return.
	/// </summary>
	public delegate void TRootActivatedEvent(object Sender, Elrevia.Vcl.Design.DesignIntf.ICustomModule CustomModule);

	/// <summary>
	/// Callback type for IRoot.GetDependentRoots and IRoot.GetDependencies; each reported root is
	/// handed to it as an IRoot.
	/// </summary>
	public delegate void TGetRootProc(Elrevia.Vcl.Design.ComponentDesigner.IRoot AForm);

	/// <summary>
	/// The module side of a root: creating, finding, renaming and showing methods by name, renaming
	/// components and the root, imported roots, save hooks and notifications. IRoot.Module hands it
	/// out, and IInternalPaletteItem.CreateComponent receives it.
	/// </summary>
	public interface IDesignerModule
	{
		void Activate(bool IsVisual);
		void CreateMethod([global::System.Runtime.InteropServices.InAttribute()] string Name, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IEventInfo AEventInfo);
		void RootModified();
		string GetAncestorClassName([global::System.Runtime.InteropServices.InAttribute()] string ClassName);
		/// <summary>
		/// Results arrive through the TGetStrProc callback rather than a return value.
		/// GetImportedRoots and GetProjectModules follow the same callback pattern.
		/// </summary>
		void GetMethods([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IEventInfo AEventInfo, global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		bool RootIsTopmost { get; }
		void RootResurrected();
		bool MethodExists([global::System.Runtime.InteropServices.InAttribute()] string Name);
		/// <summary>
		/// Both renames take the component's ICompInfo. RenameRoot has no CurName parameter, only
		/// the new name.
		/// </summary>
		void RenameComponent([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.ICompInfo CompInfo, [global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		void RenameRoot([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.ICompInfo CompInfo, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		void RenameMethod([global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		void ShowMethod([global::System.Runtime.InteropServices.InAttribute()] string Name);
		void GetImportedRoots(global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		void ImportRoot([global::System.Runtime.InteropServices.InAttribute()] string RootName);
		void RootSaving();
		/// <summary>
		/// Takes a TNotifyCode, the byte-backed enum declared below.
		/// </summary>
		void Notify(Elrevia.Vcl.Design.ComponentDesigner.TNotifyCode NotifyCode);
		void SwapSourceVisualView();
		string GetMethod([global::System.Runtime.InteropServices.InAttribute()] string MethodName);
		void AddMethods([global::System.Runtime.InteropServices.InAttribute()] byte[] Methods, global::Elrevia.Vcl.Classes.TStrings Replacements, global::Elrevia.Vcl.Classes.TStrings MethodNames);
		void GetProjectModules(global::Elrevia.Vcl.Classes.TGetModuleProc Proc);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		bool ReadOnly { get; }
		string GetModuleName();
		void ChainCall([global::System.Runtime.InteropServices.InAttribute()] string MethodName, [global::System.Runtime.InteropServices.InAttribute()] string InstanceName, [global::System.Runtime.InteropServices.InAttribute()] string InstanceMethod, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IEventInfo AEventInfo);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		bool Unnamed { get; }
		bool SaveModule();
		void ValidateEdit();
		[global::System.ComponentModel.BrowsableAttribute(false)]
		global::Elrevia.Studio.ToolsAPI.IOTAModule Module { get; }
	}

	/// <summary>
	/// The public face of one designer: root creation and lookup, selection and properties,
	/// clipboard streams, edit actions and window visibility. Environment gives the IDE services
	/// behind it.
	/// </summary>
	public interface IComponentDesigner
	{
		void CopySelectionToStream(global::Elrevia.Vcl.Classes.TMemoryStream S, global::Elrevia.Vcl.Classes.TStrings UnitDependencies);
		/// <summary>
		/// CreateRoot, CreateFromStream and CreateNewRoot are the three ways to obtain an IRoot,
		/// and each takes the IDesignerModule the root is attached to. CreateRoot and
		/// CreateFromStream also take an AFileSystem string, the same first argument every
		/// FileSystem* member of IInternalComponentDesigner takes.
		/// </summary>
		Elrevia.Vcl.Design.ComponentDesigner.IRoot CreateRoot([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IDesignerModule AModule, [global::System.Runtime.InteropServices.InAttribute()] string AFileName, bool Existing, [global::System.Runtime.InteropServices.InAttribute()] string ARootName, [global::System.Runtime.InteropServices.InAttribute()] string AAncestor, [global::System.Runtime.InteropServices.InAttribute()] string AFileSystem);
		/// <summary>
		/// The stream arrives as an IDatedStream, so its modify time comes with it.
		/// </summary>
		Elrevia.Vcl.Design.ComponentDesigner.IRoot CreateFromStream([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IDesignerModule AModule, [global::System.Runtime.InteropServices.InAttribute()] string AFileName, [global::System.Runtime.InteropServices.InAttribute()] string AFileSystem, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IDatedStream Stream);
		Elrevia.Vcl.Design.ComponentDesigner.IRoot CreateNewRoot([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IDesignerModule AModule, [global::System.Runtime.InteropServices.InAttribute()] string AFileName, [global::System.Runtime.InteropServices.InAttribute()] object Creator);
		bool Active();
		void DesignerOptionsChanged();
		bool EditAction(Elrevia.Vcl.Design.DesignIntf.TEditAction Action);
		Elrevia.Vcl.Design.ComponentDesigner.IFile FindFile([global::System.Runtime.InteropServices.InAttribute()] string FileName);
		/// <summary>
		/// FindRoot is overloaded by Component and by root name. IRoot.Root and IRoot.GetRootName
		/// are the matching values on the root side.
		/// </summary>
		Elrevia.Vcl.Design.ComponentDesigner.IRoot FindRoot(global::System.ComponentModel.Component Component);
		Elrevia.Vcl.Design.ComponentDesigner.IRoot FindRoot([global::System.Runtime.InteropServices.InAttribute()] string RootName);
		Elrevia.Vcl.Design.ComponentDesigner.IRoot GetActiveRoot();
		void GetClassUnits([global::System.Runtime.InteropServices.InAttribute()] string ClassName, global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		Elrevia.Vcl.Design.DesignIntf.TEditState GetEditState();
		string GetFirstSelectionType();
		string GetFirstSelectionUnit();
		void GetRootNames(global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		/// <summary>
		/// The three-argument overload adds an explicit selection and designer to the same
		/// TGetPropProc callback.
		/// </summary>
		void GetProperties(global::Elrevia.Vcl.Design.DesignIntf.TGetPropProc Proc);
		void GetProperties([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignerSelections ASelections, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, global::Elrevia.Vcl.Design.DesignIntf.TGetPropProc Proc);
		string GetSelectionName();
		string GetSelectionType();
		void HideWindows();
		void ShowWindows();
		/// <summary>
		/// Takes the same IActivatable type that the ModalEdit members receive as ReturnWindow.
		/// </summary>
		void ModalEditDone([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IActivatable ReturnWindow);
		Elrevia.Vcl.Design.ComponentDesigner.IRoot OpenRootClass([global::System.Runtime.InteropServices.InAttribute()] string ClassName);
		void PasteSelectionFromStream(global::Elrevia.Vcl.Classes.TMemoryStream S, global::System.ComponentModel.Component Parent, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Types.TRect Rect);
		/// <summary>
		/// GetSelection fills the IDesignerSelections passed in rather than returning one.
		/// SetSelection also takes the designer and the design window alongside the selection.
		/// </summary>
		void GetSelection([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignerSelections ASelection);
		void SetSelection([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesigner Designer, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignWindow DesignWindow, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignerSelections ASelection);
		void CancelModes();
		[global::System.ComponentModel.BrowsableAttribute(false)]
		bool ControlsLocked {
			get;
			set;
		}
		/// <summary>
		/// IndexerName("Roots") makes this indexer appear as Roots to languages that see named
		/// indexed properties. GetRootsCount gives the count that goes with it.
		/// </summary>
		[global::System.Runtime.CompilerServices.IndexerName("Roots")]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.ComponentDesigner.IRoot this[int Index] {
			get;
		}
		int GetRootsCount();
		bool IsNestable([global::System.Runtime.InteropServices.InAttribute()] string ClassName);
		string GetExtension();
		/// <summary>The IDE side the designer works in (files, palette, options).</summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.ComponentDesigner.IDesignEnvironment Environment { get; }
	}

	/// <summary>
	/// Adds root-list bookkeeping, dependency updates, file-system access and base-class and
	/// custom-module lookups to IComponentDesigner.
	/// </summary>
	public interface IInternalComponentDesigner : Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner
	{
		void RemoveDependenciesOn([global::System.Runtime.InteropServices.InAttribute()] System.ComponentModel.Component Component);
		/// <summary>
		/// RootListAdd, RootListRemove, RootGoingDormant and RootModified have the same signatures
		/// as IRootListUpdate's four members, so one implementation can satisfy both interfaces.
		/// </summary>
		void RootListAdd([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void RootListRemove([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void RootGoingDormant([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void RootActivated([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void RootModified([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void UpdateRootDependents();
		void UpdateSelections();
		/// <summary>
		/// Every FileSystem* member takes the file-system name before the file name, matching the
		/// string that IRoot.GetFileSystem and SetFileSystem carry. Mode is a bare int, not an
		/// enum.
		/// </summary>
		Elrevia.Vcl.Classes.TStream FileSystemFileOpen([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string FileName, int Mode);
		int FileSystemFileAge([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string FileName);
		bool FileSystemFileExists([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string FileName);
		bool FileSystemRenameFile([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string OldFileName, [global::System.Runtime.InteropServices.InAttribute()] string NewFileName);
		string FileSystemGetTempFileName([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string FileName);
		string FileSystemGetBackupName([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string FileName);
		bool FileSystemIsReadOnly([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string FileName);
		void FileSystemDeleteFile([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, [global::System.Runtime.InteropServices.InAttribute()] string FileName);
		/// <summary>
		/// Age is an int, the type FileSystemFileAge returns and IFile's times use.
		/// </summary>
		void FileSystemSetDate([global::System.Runtime.InteropServices.InAttribute()] string FileSystem, global::Elrevia.Vcl.Classes.TStream FileStream, int Age);
		string FindBaseClass([global::System.Runtime.InteropServices.InAttribute()] string AClassName);
		bool IsRootBaseClass([global::System.Runtime.InteropServices.InAttribute()] string AClassName);
		/// <summary>Whether a registered base class may be designed by this designer.</summary>
		bool ValidBaseClass(Elrevia.Delphi.ClassReference ComponentClass);
		/// <summary>The custom module class registered for a base class name; null when none.</summary>
		Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw FindCustomModuleClass([global::System.Runtime.InteropServices.InAttribute()] string AClassName);
	}

	/// <summary>
	/// The registry of designers: whether one is active, which one, the registered extensions, and
	/// deactivation. The internal form adds members that add, remove and activate designers and
	/// remove a root.
	/// </summary>
	public interface IComponentDesigners
	{
		bool DesignerActive();
		Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner GetActiveDesigner();
		string[] RegisteredExtensions();
		void DeactivateActiveDesigner();
	}

	public interface IInternalComponentDesigners : Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigners
	{
		void AddDesigner([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigner Designer);
		void RemoveDesigner([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigner Designer);
		void ActivateDesigner([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IInternalComponentDesigner Designer);
		void RemoveRoot([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
	}

	/// <summary>
	/// Each enum below is byte-backed with explicit values counting up from 0, so every member has
	/// a fixed numeric value when cast or stored as a byte.
	/// </summary>
	public enum TDeleteWarnResult : byte
	{
		dwYes = 0,
		dwNo = 1,
		dwCancel = 2
	}

	/// <summary>
	/// Commands passed to ISurfaceHost.Command.
	/// </summary>
	public enum TDesignCommand : byte
	{
		dmAlignToGrid = 0,
		dmFlipAllChildren = 1,
		dmFlipSelectedChildren = 2,
		dmTextDFM = 3,
		dmViewAsText = 4,
		dmRevert = 5
	}

	/// <summary>
	/// Dialogs passed to IDesignEnvironment.ExecDesignDialog and ISurfaceHost.Dialog.
	/// </summary>
	public enum TDesignDialog : byte
	{
		ddAlign = 0,
		ddSize = 1,
		ddScale = 2,
		ddTabOrder = 3,
		ddCreationOrder = 4,
		ddSaveTemplate = 5
	}

	public enum TRootReadErrorResult : byte
	{
		rerOK = 0,
		rerCancel = 1,
		rerIgnoreAll = 2
	}

	/// <summary>
	/// Codes passed to IDesignerModule.Notify.
	/// </summary>
	public enum TNotifyCode : byte
	{
		ncModuleDeleted = 0,
		ncModuleRenamed = 1,
		ncEditorModified = 2,
		ncFormModified = 3,
		ncEditorSelected = 4,
		ncFormSelected = 5,
		ncBeforeSave = 6,
		ncAfterSave = 7,
		ncFormSaving = 8,
		ncProjResModified = 9
	}

	public enum TQueryRedirectLinksResult : byte
	{
		qrYes = 0,
		qrNo = 1,
		qrCancel = 2
	}

	public enum TRecoveryResult : byte
	{
		rrDelete = 0,
		rrRename = 1,
		rrCreate = 2,
		rrCancel = 3
	}
}
