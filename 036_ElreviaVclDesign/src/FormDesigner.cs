/*
 * Adapts the generic component-root designer to VCL forms, frames and data modules. Most members
 * are thin pairs: a protected internal method calls the matching base member, and one or more
 * explicit interface implementations call that method. The rest of the file builds and tears down
 * the host form and design container, places and tab-orders controls, works out which edit
 * commands are available, and moves selections through the clipboard. InitCustomModule fills FForm
 * and FContainer, InitializeDesigner builds the design surface from them, and DeinitializeDesigner
 * or ClearRootReferences sets both back to null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Units;
using Elrevia.Studio.ToolsAPI;
using Component = System.ComponentModel.Component;

namespace Elrevia.Vcl.Design
{
	internal partial class FormDesigner : TComponentRoot, IFile, IRoot, IInternalRoot, IDesigner, ISurfaceHost, IOTAScaleable, IOTATabOrderable, IOTACreateOrderable, IEditHandler, IHintMessage, IImageListProvider, IOTAAlignable, IOTAAlignableState, IWindowsSurface, IDesigner70, IDesigner60, IDesigner80
	{
		#region Constants

		/// <summary>
		/// Named dialog results, compared against the values that MessageDlg and FormReadError
		/// return when those values are mapped to the designer's result enums.
		/// </summary>
		private const int ModalResultOk = 1;
		private const int ModalResultCancel = 2;
		private const int ModalResultYes = 6;
		private const int ModalResultNo = 7;
		private const int ModalResultIgnoreAll = 42;

		/// <summary>
		/// GetAlignAffectState can report these three affects as on; every other affect reports
		/// AlignStateOff.
		/// </summary>
		private const OTAAffect AffectAlignToGrid = (OTAAffect)17;
		private const OTAAffect AffectAlignCenters = (OTAAffect)19;
		private const OTAAffect AffectAlignStacked = (OTAAffect)20;

		/// <summary>
		/// AlignStateOn is the zero value, so a default-initialized OTAAlignableState reads as on
		/// rather than off.
		/// </summary>
		private const OTAAlignableState AlignStateOn = (OTAAlignableState)0;
		private const OTAAlignableState AlignStateOff = (OTAAlignableState)1;

		#endregion

		#region Constructors

		/// <summary>
		/// Forces VclFormDesigner's type initializer to run before FormDesigner is first used, so
		/// that type's static setup has already happened when a designer is built.
		/// </summary>
		static FormDesigner()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner).TypeHandle);
		}

		/// <summary>
		/// Adds no state of its own. FForm and FContainer are filled by InitCustomModule rather
		/// than here.
		/// </summary>
		public FormDesigner(IComponentDesigner Designer, IDesignerModule AModule, string AFileName, bool Existing, IDatedStream RootStream, IDatedStream DesignStream, string ARootName, string AAncestor, string AFileSystem)
			: base(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem)
		{ }

		#endregion

		#region Methods

		#region IDesigner Members

		/// <summary>
		/// Pattern used throughout the file: each protected internal new member hides the base
		/// member and only calls it. The explicit interface implementations call these members, so
		/// changing one of them changes the behaviour seen through every interface that maps to it.
		/// </summary>
		protected internal new TMethod CreateMethod(string Name, IEventInfo AEventInfo)
		{
			return base.CreateMethod(Name, AEventInfo);
		}

		protected internal new void GetMethods(IEventInfo AEventInfo, TGetStrProc Proc)
		{
			base.GetMethods(AEventInfo, Proc);
		}

		protected internal new void Modified()
		{
			base.Modified();
		}

		/// <summary>
		/// Modified is reached through IInternalRoot, ISurfaceHost and IDesigner60 as well as
		/// directly. Every path ends in the wrapper above and so in base.Modified.
		/// </summary>
		void IInternalRoot.Modified()
		{
			this.Modified();
		}

		void ISurfaceHost.Modified()
		{
			this.Modified();
		}

		protected internal new void SelectComponent(IDesignObject ADesignObject)
		{
			base.SelectComponent(ADesignObject);
		}

		#endregion

		#region IDesigner80 Members

		TMethod IDesigner80.CreateMethod(string Name, IEventInfo AEventInfo)
		{
			return this.CreateMethod(Name, AEventInfo);
		}

		void IDesigner80.GetMethods(IEventInfo AEventInfo, TGetStrProc Proc)
		{
			this.GetMethods(AEventInfo, Proc);
		}

		void IDesigner80.SelectComponent(IDesignObject ADesignObject)
		{
			this.SelectComponent(ADesignObject);
		}

		#endregion

		#region IDesigner60 Members

		void IDesigner60.Modified()
		{
			Modified();
		}

		/// <summary>
		/// Unlike most IDesigner60 members, this TTypeData overload calls base directly and skips
		/// any wrapper. Changes to the IEventInfo CreateMethod wrapper therefore do not affect it.
		/// </summary>
		TMethod IDesigner60.CreateMethod(String Name, TTypeData TypeData)
		{
			return base.CreateMethod(Name, TypeData);
		}

		protected internal string GetMethodName(TMethod Method)
		{
			return base.GetMethodName(Method);
		}

		string IDesigner60.GetMethodName(TMethod Method)
		{
			return this.GetMethodName(Method);
		}

		/// <summary>
		/// Also calls base directly, like the TTypeData CreateMethod overload; the IEventInfo
		/// GetMethods wrapper does not apply here.
		/// </summary>
		void IDesigner60.GetMethods(TTypeData TypeData, TGetStrProc Proc)
		{
			base.GetMethods(TypeData, Proc);
		}

		protected internal string GetPathAndBaseExeName()
		{
			return base.GetPathAndBaseExeName();
		}

		string IDesigner60.GetPathAndBaseExeName()
		{
			return this.GetPathAndBaseExeName();
		}

		protected internal string GetPrivateDirectory()
		{
			return base.GetPrivateDirectory();
		}

		string IDesigner60.GetPrivateDirectory()
		{
			return this.GetPrivateDirectory();
		}

		protected internal string GetBaseRegKey()
		{
			return base.GetBaseRegKey();
		}

		string IDesigner60.GetBaseRegKey()
		{
			return this.GetBaseRegKey();
		}

		protected internal TCustomIniFile GetIDEOptions()
		{
			return base.GetIDEOptions();
		}

		TCustomIniFile IDesigner60.GetIDEOptions()
		{
			return this.GetIDEOptions();
		}

		protected internal void GetSelections(IDesignerSelections List)
		{
			base.GetSelections(List);
		}

		void IDesigner60.GetSelections(IDesignerSelections List)
		{
			this.GetSelections(List);
		}

		protected internal bool MethodExists(String Name)
		{
			return base.MethodExists(Name);
		}

		bool IDesigner60.MethodExists(String Name)
		{
			return this.MethodExists(Name);
		}

		protected internal void RenameMethod(String CurName, String NewName)
		{
			base.RenameMethod(CurName, NewName);
		}

		void IDesigner60.RenameMethod(String CurName, String NewName)
		{
			this.RenameMethod(CurName, NewName);
		}

		/// <summary>
		/// Goes straight to the base overload that takes a MarshalByRefObject. The SelectComponent
		/// wrapper above covers only the IDesignObject form.
		/// </summary>
		void IDesigner60.SelectComponent(MarshalByRefObject Instance)
		{
			base.SelectComponent(Instance);
		}

		protected internal void SetSelections(IDesignerSelections List)
		{
			base.SetSelections(List);
		}

		void IDesigner60.SetSelections(IDesignerSelections List)
		{
			this.SetSelections(List);
		}

		protected internal void ShowMethod(String Name)
		{
			base.ShowMethod(Name);
		}

		void IDesigner60.ShowMethod(String Name)
		{
			this.ShowMethod(Name);
		}

		protected internal void GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
		{
			base.GetComponentNames(TypeData, Proc);
		}

		void IDesigner60.GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
		{
			this.GetComponentNames(TypeData, Proc);
		}

		protected internal Component GetComponent(String Name)
		{
			return base.GetComponent(Name);
		}

		Component IDesigner60.GetComponent(String Name)
		{
			return this.GetComponent(Name);
		}

		protected internal string GetComponentName(Component Component)
		{
			return base.GetComponentName(Component);
		}

		string IDesigner60.GetComponentName(Component Component)
		{
			return this.GetComponentName(Component);
		}

		protected internal MarshalByRefObject GetObject(String Name)
		{
			return base.GetObject(Name);
		}

		MarshalByRefObject IDesigner60.GetObject(String Name)
		{
			return this.GetObject(Name);
		}

		protected internal string GetObjectName(MarshalByRefObject Instance)
		{
			return base.GetObjectName(Instance);
		}

		string IDesigner60.GetObjectName(MarshalByRefObject Instance)
		{
			return this.GetObjectName(Instance);
		}

		protected internal void GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
		{
			base.GetObjectNames(TypeData, Proc);
		}

		void IDesigner60.GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
		{
			this.GetObjectNames(TypeData, Proc);
		}

		protected internal bool MethodFromAncestor(TMethod Method)
		{
			return base.MethodFromAncestor(Method);
		}

		bool IDesigner60.MethodFromAncestor(TMethod Method)
		{
			return this.MethodFromAncestor(Method);
		}

		protected internal Component CreateComponent(ClassReference ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
		{
			return base.CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
		}

		Component IDesigner60.CreateComponent(ClassReference ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
		{
			return this.CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
		}

		protected internal Component CreateCurrentComponent(Component Parent, TRect Rect)
		{
			return base.CreateCurrentComponent(Parent, Rect);
		}

		Component IDesigner60.CreateCurrentComponent(Component Parent, TRect Rect)
		{
			return this.CreateCurrentComponent(Parent, Rect);
		}

		protected internal bool IsComponentLinkable(Component Component)
		{
			return base.IsComponentLinkable(Component);
		}

		bool IDesigner60.IsComponentLinkable(Component Component)
		{
			return this.IsComponentLinkable(Component);
		}

		protected internal bool IsComponentHidden(Component Component)
		{
			return base.IsComponentHidden(Component);
		}

		bool IDesigner60.IsComponentHidden(Component Component)
		{
			return this.IsComponentHidden(Component);
		}

		protected internal void MakeComponentLinkable(Component Component)
		{
			base.MakeComponentLinkable(Component);
		}

		void IDesigner60.MakeComponentLinkable(Component Component)
		{
			this.MakeComponentLinkable(Component);
		}

		protected internal void Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			base.Revert(Instance, PropInfo);
		}

		void IInternalRoot.Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			this.Revert(Instance, PropInfo);
		}

		void IDesigner60.Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			this.Revert(Instance, PropInfo);
		}

		/// <summary>
		/// GetIsDormant, used by IDesigner60, and IsDormant, used by IInternalRoot and the hide,
		/// show and activation code, are separate wrappers over separate base members.
		/// </summary>
		protected internal bool GetIsDormant()
		{
			return base.GetIsDormant();
		}

		bool IDesigner60.GetIsDormant()
		{
			return this.GetIsDormant();
		}

		protected internal void GetProjectModules(TGetModuleProc Proc)
		{
			base.GetProjectModules(Proc);
		}

		void IDesigner60.GetProjectModules(TGetModuleProc Proc)
		{
			this.GetProjectModules(Proc);
		}

		protected internal IDesigner GetAncestorDesigner()
		{
			return base.GetAncestorDesigner();
		}

		IDesigner IDesigner60.GetAncestorDesigner()
		{
			return this.GetAncestorDesigner();
		}

		protected internal bool IsSourceReadOnly()
		{
			return base.IsSourceReadOnly();
		}

		bool IDesigner60.IsSourceReadOnly()
		{
			return this.IsSourceReadOnly();
		}

		protected internal TPoint GetScrollRanges(TPoint ScrollPosition)
		{
			return base.GetScrollRanges(ScrollPosition);
		}

		TPoint IDesigner60.GetScrollRanges(TPoint ScrollPosition)
		{
			return this.GetScrollRanges(ScrollPosition);
		}

		protected internal void Edit(Component Component)
		{
			base.Edit(Component);
		}

		void IInternalRoot.Edit(Component Component)
		{
			this.Edit(Component);
		}

		void IDesigner60.Edit(Component Component)
		{
			this.Edit(Component);
		}

		protected internal void ChainCall(String MethodName, String InstanceName, String InstanceMethod, TTypeData TypeData)
		{
			base.ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
		}

		void IDesigner60.ChainCall(String MethodName, String InstanceName, String InstanceMethod, TTypeData TypeData)
		{
			this.ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
		}

		/// <summary>
		/// The IEventInfo overload has no wrapper and calls base directly, while the TTypeData
		/// overload above goes through ChainCall.
		/// </summary>
		void IDesigner60.ChainCall(String MethodName, String InstanceName, String InstanceMethod, IEventInfo AEventInfo)
		{
			base.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
		}

		/// <summary>
		/// ADoAll defaults to false, the value that EditAction and CutSelection pass. The
		/// IDesigner60 and ISurfaceHost versions forward whatever the caller gives.
		/// </summary>
		protected internal void DeleteSelection(Boolean ADoAll = false)
		{
			base.DeleteSelection(ADoAll);
		}

		void IDesigner60.DeleteSelection(Boolean ADoAll)
		{
			this.DeleteSelection(ADoAll);
		}

		void ISurfaceHost.DeleteSelection(Boolean ADoAll)
		{
			this.DeleteSelection(ADoAll);
		}

		protected internal void ClearSelection()
		{
			base.ClearSelection();
		}

		void IDesigner60.ClearSelection()
		{
			this.ClearSelection();
		}

		protected internal void NoSelection()
		{
			base.NoSelection();
		}

		void IDesigner60.NoSelection()
		{
			this.NoSelection();
		}

		protected internal void ModuleFileNames(ref String ImplFileName, ref String IntfFileName, ref String FormFileName)
		{
			base.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
		}

		void IDesigner60.ModuleFileNames(ref String ImplFileName, ref String IntfFileName, ref String FormFileName)
		{
			this.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
		}

		protected internal string GetRootClassName()
		{
			return base.GetRootClassName();
		}

		string IDesigner60.GetRootClassName()
		{
			return this.GetRootClassName();
		}

		/// <summary>
		/// ISurfaceHost and IDesigner60 both resolve names through this one wrapper, so both
		/// interfaces produce the same unique names.
		/// </summary>
		protected internal string UniqueName(string ClassName)
		{
			return base.UniqueName(ClassName);
		}

		string ISurfaceHost.UniqueName(string ClassName)
		{
			return this.UniqueName(ClassName);
		}

		string IDesigner60.UniqueName(string ClassName)
		{
			return this.UniqueName(ClassName);
		}

		/// <summary>
		/// IRoot and IDesigner60 share this wrapper, so both interfaces return the same root
		/// component.
		/// </summary>
		protected internal Component GetRoot()
		{
			return base.GetRoot();
		}

		Component IRoot.GetRoot()
		{
			return this.GetRoot();
		}

		Component IDesigner60.GetRoot()
		{
			return this.GetRoot();
		}

		protected internal void ModalEdit(Char EditKey, IActivatable ReturnWindow)
		{
			base.ModalEdit(EditKey, ReturnWindow);
		}

		void IDesigner60.ModalEdit(Char EditKey, IActivatable ReturnWindow)
		{
			this.ModalEdit(EditKey, ReturnWindow);
		}

		void ISurfaceHost.ModalEdit(Char EditKey, IActivatable ReturnWindow)
		{
			this.ModalEdit(EditKey, ReturnWindow);
		}

		protected internal void SelectItemName(String PropertyName)
		{
			base.SelectItemName(PropertyName);
		}

		void IDesigner60.SelectItemName(String PropertyName)
		{
			this.SelectItemName(PropertyName);
		}

		void ISurfaceHost.SelectItemName(String PropertyName)
		{
			this.SelectItemName(PropertyName);
		}

		protected internal void Resurrect()
		{
			base.Resurrect();
		}

		void IInternalRoot.Resurrect()
		{
			this.Resurrect();
		}

		void IDesigner60.Resurrect()
		{
			this.Resurrect();
		}

		#endregion

		#endregion

		#region IDesigner70 Members

		protected internal Component FindRootAncestor(String AClassName)
		{
			return base.FindRootAncestor(AClassName);
		}

		Component IDesigner70.FindRootAncestor(String AClassName)
		{
			return this.FindRootAncestor(AClassName);
		}

		#endregion

		#region IOTAAlignable Members

		protected internal void Align(OTAAffect Affect)
		{
			base.Align(Affect);
		}

		void IOTAAlignable.Align(OTAAffect Affect)
		{
			this.Align(Affect);
		}

		protected internal void Size(OTASizeAffect Affect, int Value)
		{
			base.Size(Affect, Value);
		}

		void IOTAAlignable.Size(OTASizeAffect Affect, int Value)
		{
			this.Size(Affect, Value);
		}

		#endregion

		#region IRoot Members

		/// <summary>
		/// IRoot and IOTACreateOrderable share this count, so indexes passed to GetCompName and
		/// GetCompType mean the same thing through either interface.
		/// </summary>
		protected internal int GetCompCount()
		{
			return base.GetCompCount();
		}

		int IRoot.GetCompCount()
		{
			return this.GetCompCount();
		}

		int IOTACreateOrderable.GetCompCount()
		{
			return this.GetCompCount();
		}

		protected internal String GetCompName(int Index)
		{
			return base.GetCompName(Index);
		}

		string IRoot.GetCompName(int Index)
		{
			return this.GetCompName(Index);
		}

		string IOTACreateOrderable.GetCompName(int Index)
		{
			return this.GetCompName(Index);
		}

		protected internal String GetCompType(int Index)
		{
			return base.GetCompType(Index);
		}

		string IRoot.GetCompType(int Index)
		{
			return this.GetCompType(Index);
		}

		string IOTACreateOrderable.GetCompType(int Index)
		{
			return this.GetCompType(Index);
		}

		protected internal Component FindGlobalComponent(String Name)
		{
			return base.FindGlobalComponent(Name);
		}

		Component ISurfaceHost.FindGlobalComponent(String Name)
		{
			return this.FindGlobalComponent(Name);
		}

		#endregion

		#region ISurfaceHost Members

		protected internal ICustomModule GetCustomModule()
		{
			return base.GetCustomModule();
		}

		ICustomModule IInternalRoot.GetCustomModule()
		{
			return this.GetCustomModule();
		}

		ICustomModule ISurfaceHost.GetCustomModule()
		{
			return this.GetCustomModule();
		}

		protected internal ISelectionEditorList GetSelectionEditors()
		{
			return base.GetSelectionEditors();
		}

		ISelectionEditorList ISurfaceHost.GetSelectionEditors()
		{
			return this.GetSelectionEditors();
		}

		protected internal IComponentEditor GetComponentEditor()
		{
			return base.GetComponentEditor();
		}

		IComponentEditor ISurfaceHost.GetComponentEditor()
		{
			return this.GetComponentEditor();
		}

		protected internal IItem FindSelection(MarshalByRefObject Instance)
		{
			return base.FindSelection(Instance);
		}

		IItem ISurfaceHost.FindSelection(MarshalByRefObject Instance)
		{
			return this.FindSelection(Instance);
		}

		protected internal bool IsAnchorSelection(MarshalByRefObject Instance)
		{
			return base.IsAnchorSelection(Instance);
		}

		bool ISurfaceHost.IsAnchorSelection(MarshalByRefObject Instance)
		{
			return this.IsAnchorSelection(Instance);
		}

		protected internal IInternalPaletteItem GetPaletteItem(ClassReference ComponentClass)
		{
			return base.GetPaletteItem(ComponentClass);
		}

		IInternalPaletteItem ISurfaceHost.GetPaletteItem(ClassReference ComponentClass)
		{
			return this.GetPaletteItem(ComponentClass);
		}

		protected internal void ValidateRename(Component AComponent, String CurName, String NewName)
		{
			base.ValidateRename(AComponent, CurName, NewName);
		}

		void ISurfaceHost.ValidateRename(Component AComponent, String CurName, String NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal void InstanceInserted(MarshalByRefObject AInstance)
		{
			base.InstanceInserted(AInstance);
		}

		void ISurfaceHost.InstanceInserted(MarshalByRefObject AInstance)
		{
			this.InstanceInserted(AInstance);
		}

		protected internal void InstanceRemoved(MarshalByRefObject AInstance)
		{
			base.InstanceRemoved(AInstance);
		}

		void ISurfaceHost.InstanceRemoved(MarshalByRefObject AInstance)
		{
			this.InstanceRemoved(AInstance);
		}

		protected internal bool ModifiableFrame(Component AComponent)
		{
			return base.ModifiableFrame(AComponent);
		}

		bool ISurfaceHost.ModifiableFrame(Component AComponent)
		{
			return this.ModifiableFrame(AComponent);
		}

		protected internal void ValidateModification()
		{
			base.ValidateModification();
		}

		void ISurfaceHost.ValidateModification()
		{
			this.ValidateModification();
		}

		protected internal bool HasSelectableChildren(Component AComponent)
		{
			return base.HasSelectableChildren(AComponent);
		}

		bool ISurfaceHost.HasSelectableChildren(Component AComponent)
		{
			return this.HasSelectableChildren(AComponent);
		}

		protected internal void EditComponent(Component Component)
		{
			base.EditComponent(Component);
		}

		void ISurfaceHost.EditComponent(Component Component)
		{
			this.EditComponent(Component);
		}

		protected internal bool GetTextDFM()
		{
			return base.GetTextDFM();
		}

		bool ISurfaceHost.GetTextDFM()
		{
			return this.GetTextDFM();
		}

		protected internal bool CanRevert()
		{
			return base.CanRevert();
		}

		bool ISurfaceHost.CanRevert()
		{
			return this.CanRevert();
		}

		protected internal bool CanModify()
		{
			return base.CanModify();
		}

		bool ISurfaceHost.CanModify()
		{
			return this.CanModify();
		}

		protected internal IDesignerSelections GetSelection()
		{
			return base.GetSelection();
		}

		IDesignerSelections ISurfaceHost.GetSelection()
		{
			return this.GetSelection();
		}

		protected internal bool GetLocked()
		{
			return base.GetLocked();
		}

		bool ISurfaceHost.GetLocked()
		{
			return this.GetLocked();
		}

		protected internal bool CanUndelete()
		{
			return base.CanUndelete();
		}

		bool ISurfaceHost.CanUndelete()
		{
			return this.CanUndelete();
		}

		protected internal void Dialog(TDesignDialog Dialog)
		{
			base.Dialog(Dialog);
		}

		void ISurfaceHost.Dialog(TDesignDialog Dialog)
		{
			this.Dialog(Dialog);
		}

		protected internal void Command(TDesignCommand Command)
		{
			base.Command(Command);
		}

		void ISurfaceHost.Command(TDesignCommand Command)
		{
			this.Command(Command);
		}

		protected internal void DoUndelete()
		{
			base.DoUndelete();
		}

		void ISurfaceHost.DoUndelete()
		{
			this.DoUndelete();
		}

		protected internal void ShowHelp()
		{
			base.ShowHelp();
		}

		void ISurfaceHost.ShowHelp()
		{
			this.ShowHelp();
		}

		protected internal int GetSelectableComponentCount()
		{
			return base.GetSelectableComponentCount();
		}

		int ISurfaceHost.GetSelectableComponentCount()
		{
			return this.GetSelectableComponentCount();
		}

		protected internal Component GetSelectableComponents(int Index)
		{
			return base.GetSelectableComponents(Index);
		}

		Component ISurfaceHost.GetSelectableComponents(int Index)
		{
			return this.GetSelectableComponents(Index);
		}

		/// <summary>
		/// Implemented explicitly for IDesigner. The base member is reached only through this
		/// wrapper.
		/// </summary>
		protected internal String GetDesignerExtension()
		{
			return base.GetDesignerExtension();
		}

		String IDesigner.GetDesignerExtension()
		{
			return this.GetDesignerExtension();
		}

		#endregion

		#region IInternalRoot Members

		/// <summary>
		/// This unqualified call resolves to the two-argument base overload. The parameterless
		/// CanRevert wrapper serves ISurfaceHost only.
		/// </summary>
		bool IInternalRoot.CanRevert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			return CanRevert(Instance, PropInfo);
		}

		protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
		{
			base.CopySelectionToStream(S, UnitDependencies);
		}

		void IInternalRoot.CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
		{
			this.CopySelectionToStream(S, UnitDependencies);
		}

		protected internal TBaseCustomModule.BaseCustomModuleFactory GetCustomModuleClass()
		{
			return base.GetCustomModuleClass();
		}

		TBaseCustomModule.BaseCustomModuleFactory IInternalRoot.GetCustomModuleClass()
		{
			return this.GetCustomModuleClass();
		}

		protected internal string GetRootBaseClass()
		{
			return base.GetRootBaseClass();
		}

		string IInternalRoot.GetRootBaseClass()
		{
			return this.GetRootBaseClass();
		}

		[return: TAliasType(typeof(ClassReference))]
		protected internal ClassReference GetRootClass()
		{
			return base.GetRootClass();
		}

		ClassReference IInternalRoot.GetRootClass()
		{
			return this.GetRootClass();
		}

		protected internal IInternalComponentDesigner GetComponentDesigner()
		{
			return base.GetComponentDesigner();
		}

		IInternalComponentDesigner IInternalRoot.GetComponentDesigner()
		{
			return this.GetComponentDesigner();
		}

		protected internal IUpdateManager GetUpdateManager()
		{
			return base.GetUpdateManager();
		}

		IUpdateManager IInternalRoot.GetUpdateManager()
		{
			return this.GetUpdateManager();
		}

		/// <summary>
		/// Returns the base implementor object, exposed to IInternalRoot callers.
		/// </summary>
		protected internal TComponentRoot Implementor()
		{
			return base.Implementor();
		}

		TComponentRoot IInternalRoot.Implementor()
		{
			return this.Implementor();
		}

		protected internal bool IsDormant()
		{
			return base.IsDormant();
		}

		bool IInternalRoot.IsDormant()
		{
			return this.IsDormant();
		}

		protected internal bool IsFrame(MarshalByRefObject AInstance)
		{
			return base.IsFrame(AInstance);
		}

		bool IInternalRoot.IsFrame(MarshalByRefObject AInstance)
		{
			return this.IsFrame(AInstance);
		}

		protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, TRect Rect)
		{
			base.PasteSelectionFromStream(S, Parent, Rect);
		}

		void IInternalRoot.PasteSelectionFromStream(TMemoryStream S, Component Parent, TRect Rect)
		{
			this.PasteSelectionFromStream(S, Parent, Rect);
		}

		protected internal void RemoveDependenciesOn(Component Component)
		{
			base.RemoveDependenciesOn(Component);
		}

		void IInternalRoot.RemoveDependenciesOn(Component Component)
		{
			this.RemoveDependenciesOn(Component);
		}

		protected internal void Select(MarshalByRefObject Component, bool Extend)
		{
			base.Select(Component, Extend);
		}

		void IInternalRoot.Select(MarshalByRefObject Component, bool Extend)
		{
			this.Select(Component, Extend);
		}

		protected internal void SetActive(bool Value)
		{
			base.SetActive(Value);
		}

		void IInternalRoot.SetActive(bool Value)
		{
			this.SetActive(Value);
		}

		protected internal void SetControlsLocked(bool Value)
		{
			base.SetControlsLocked(Value);
		}

		void IInternalRoot.SetControlsLocked(bool Value)
		{
			this.SetControlsLocked(Value);
		}

		protected internal void UpdateDependencies()
		{
			base.UpdateDependencies();
		}

		void IInternalRoot.UpdateDependencies()
		{
			this.UpdateDependencies();
		}

		protected internal void UpdateOptions()
		{
			base.UpdateOptions();
		}

		void IInternalRoot.UpdateOptions()
		{
			this.UpdateOptions();
		}

		#endregion

		#region IRoot file and naming members

		protected internal void Close()
		{
			base.Close();
		}

		void IRoot.Close()
		{
			this.Close();
		}

		/// <summary>
		/// Calls the base overload that takes a single palette item. The six-argument
		/// CreateComponent wrapper is not involved.
		/// </summary>
		void IRoot.CreateComponent(IInternalPaletteItem Item)
		{
			CreateComponent(Item);
		}

		/// <summary>
		/// X and Y are passed unchanged to the base placement. Any adjustment happens there or
		/// later in AdjustComponent.
		/// </summary>
		protected internal void CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
		{
			base.CreateComponentPos(Item, X, Y);
		}

		void IRoot.CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
		{
			this.CreateComponentPos(Item, X, Y);
		}

		protected internal string FindCompClass(string CompName)
		{
			return base.FindCompClass(CompName);
		}

		string IRoot.FindCompClass(string CompName)
		{
			return this.FindCompClass(CompName);
		}

		protected internal string GetAncestorName()
		{
			return base.GetAncestorName();
		}

		string IRoot.GetAncestorName()
		{
			return this.GetAncestorName();
		}

		protected internal void GetDependentRoots(TGetRootProc Proc)
		{
			base.GetDependentRoots(Proc);
		}

		void IRoot.GetDependentRoots(TGetRootProc Proc)
		{
			this.GetDependentRoots(Proc);
		}

		protected internal string GetDesignClassName()
		{
			return base.GetDesignClassName();
		}

		string IRoot.GetDesignClassName()
		{
			return this.GetDesignClassName();
		}

		protected internal void GetDependencies(TGetRootProc Proc)
		{
			base.GetDependencies(Proc);
		}

		void IRoot.GetDependencies(TGetRootProc Proc)
		{
			this.GetDependencies(Proc);
		}

		protected internal ICompInfo GetCompInfo(int Index)
		{
			return base.GetCompInfo(Index);
		}

		ICompInfo IRoot.GetCompInfo(int Index)
		{
			return this.GetCompInfo(Index);
		}

		protected internal IDesignerModule GetModule()
		{
			return base.GetModule();
		}

		IDesignerModule IRoot.GetModule()
		{
			return this.GetModule();
		}

		protected internal string GetFileSystem()
		{
			return base.GetFileSystem();
		}

		string IRoot.GetFileSystem()
		{
			return this.GetFileSystem();
		}

		protected internal string GetRootName()
		{
			return base.GetRootName();
		}

		string IRoot.GetRootName()
		{
			return this.GetRootName();
		}

		protected internal void GetUnits(TGetStrProc Proc)
		{
			base.GetUnits(Proc);
		}

		void IRoot.GetUnits(TGetStrProc Proc)
		{
			this.GetUnits(Proc);
		}

		protected internal void GoDormant()
		{
			base.GoDormant();
		}

		void IRoot.GoDormant()
		{
			this.GoDormant();
		}

		protected internal void RenameRootMethod(string CurName, string NewName)
		{
			base.RenameRootMethod(CurName, NewName);
		}

		void IRoot.RenameRootMethod(string CurName, string NewName)
		{
			this.RenameRootMethod(CurName, NewName);
		}

		protected internal bool RenameComponent(string CurName, string NewName)
		{
			return base.RenameComponent(CurName, NewName);
		}

		bool IRoot.RenameComponent(string CurName, string NewName)
		{
			return this.RenameComponent(CurName, NewName);
		}

		protected internal void RemoveDependentLinks()
		{
			base.RemoveDependentLinks();
		}

		void IRoot.RemoveDependentLinks()
		{
			this.RemoveDependentLinks();
		}

		protected internal void SetFileSystem(string FileSystem)
		{
			base.SetFileSystem(FileSystem);
		}

		void IRoot.SetFileSystem(string FileSystem)
		{
			this.SetFileSystem(FileSystem);
		}

		protected internal void SetRootName(string AName)
		{
			base.SetRootName(AName);
		}

		void IRoot.SetRootName(string AName)
		{
			this.SetRootName(AName);
		}

		protected internal void SetSelection(string Name)
		{
			base.SetSelection(Name);
		}

		void IRoot.SetSelection(string Name)
		{
			this.SetSelection(Name);
		}

		protected internal IOTAFormEditor GetFormEditor()
		{
			return base.GetFormEditor();
		}

		IOTAFormEditor IRoot.GetFormEditor()
		{
			return this.GetFormEditor();
		}

		#endregion

		#region IFile Members

		/// <summary>
		/// The IFile members all forward to base. File name, load time, modify time and date checks
		/// come entirely from TComponentRoot.
		/// </summary>
		protected internal TStream FormFileOpen()
		{
			return base.FormFileOpen();
		}

		TStream IFile.FormFileOpen()
		{
			return this.FormFileOpen();
		}

		protected internal string GetFileName()
		{
			return base.GetFileName();
		}

		string IFile.GetFileName()
		{
			return this.GetFileName();
		}

		protected internal int GetTimeAtLoad()
		{
			return base.GetTimeAtLoad();
		}

		int IFile.GetTimeAtLoad()
		{
			return this.GetTimeAtLoad();
		}

		protected internal int GetModifyTime()
		{
			return base.GetModifyTime();
		}

		int IFile.GetModifyTime()
		{
			return this.GetModifyTime();
		}

		protected internal bool CheckFileDate()
		{
			return base.CheckFileDate();
		}

		bool IFile.CheckFileDate()
		{
			return this.CheckFileDate();
		}

		protected internal void Rename(string NewFileName)
		{
			base.Rename(NewFileName);
		}

		void IFile.Rename(string NewFileName)
		{
			this.Rename(NewFileName);
		}

		protected internal void Save()
		{
			base.Save();
		}

		void IFile.Save()
		{
			this.Save();
		}

		#endregion

		#region Root and surface methods

		/// <summary>
		/// Scans Parent's direct children in index order and returns the first windowed control
		/// whose TabOrder equals the requested value. Non-windowed controls are skipped, and a null
		/// Parent or no match gives null.
		/// </summary>
		internal TWinControl FindChildByTabOrder(TWinControl Parent, int TabOrder)
		{
			if (Parent != null)
			{
				for (int i = 0; i < Parent.ControlCount; i++)
				{
					if ((Parent.get_Controls(i) is TWinControl) && ((int)(Parent.get_Controls(i) as TWinControl).TabOrder == TabOrder))
						return Parent.get_Controls(i) as TWinControl;
				}
			}
			return null;
		}

		/// <summary>
		/// Walks up from the current parent toward the host form and returns the first ancestor
		/// that accepts controls and owns at least one windowed child. The tab-order members read
		/// children from that control. If the walk reaches the host form, the form is returned. If
		/// the current parent is not windowed, or its chain ends before reaching the form, the
		/// result is null.
		/// </summary>
		internal TWinControl ClearDependents()
		{
			Component Current = FindCurrentParent();
			TWinControl Parent = null;
			if (Current is TWinControl)
			{
				// The loop ends on the host form before testing it, so the form is returned as a
				// fallback without checking whether it accepts controls. When the current parent
				// is the form itself, the loop body never runs.
				for (Parent = Current as TWinControl; (Parent != null) && !object.Equals(Parent, Form.GetForm()); Parent = Parent.Parent)
				{
					if ((Parent.ControlStyle & TControlStyle.csAcceptsControls) != 0)
					{
						for (int i = 0; i < Parent.ControlCount; i++)
						{
							if (Parent.get_Controls(i) is TWinControl)
								return Parent;
						}
					}
				}
			}
			return Parent;
		}

		/// <summary>
		/// Host form wrapper filled by InitCustomModule. It is null after DeinitializeDesigner or
		/// ClearRootReferences, and several members below use it without a null check.
		/// </summary>
		protected internal IHostForm Form
		{
			get { return FForm; }
		}

		/// <summary>
		/// Control that holds the designed controls. It may be the root itself, the host form, or a
		/// container supplied by a custom module.
		/// </summary>
		protected internal TWinControl Container
		{
			get { return FContainer; }
		}

		/// <summary>
		/// The designer interface is this object itself, so IRoot callers receive the same
		/// instance.
		/// </summary>
		protected internal IDesigner GetDesigner()
		{
			return this;
		}

		IDesigner IRoot.GetDesigner()
		{
			return this.GetDesigner();
		}

		/// <summary>
		/// Returns whatever SetInteropRoot last stored. The value is not inspected here.
		/// </summary>
		protected internal Object GetInteropRoot()
		{
			return FInteropRoot;
		}

		Object IRoot.GetInteropRoot()
		{
			return this.GetInteropRoot();
		}

		/// <summary>
		/// Reads the state from the host form on each call; there is no cached copy to keep in
		/// sync.
		/// </summary>
		protected internal TDesignerState GetState()
		{
			TDesignerState state = Form.GetDesignerState();
			return state;
		}

		TDesignerState IRoot.GetState()
		{
			return this.GetState();
		}

		/// <summary>
		/// Does nothing when the host form is null, as it is after teardown.
		/// </summary>
		protected internal void Hide()
		{
			if (Form != null)
			{
				Form.HideWindow();
			}
		}

		void IRoot.Hide()
		{
			this.Hide();
		}

		protected internal void SetInteropRoot(Object AInteropRoot)
		{
			FInteropRoot = AInteropRoot;
		}

		void IRoot.SetInteropRoot(Object AInteropRoot)
		{
			this.SetInteropRoot(AInteropRoot);
		}

		/// <summary>
		/// Resurrect runs first so a dormant designer is revived before its window is shown.
		/// Activate(true) then takes its full path only if the form reports Visible at that point.
		/// </summary>
		protected internal void Show()
		{
			Resurrect();
			Form.Show();
			Activate(true);
		}

		void IRoot.Show()
		{
			this.Show();
		}

		/// <summary>
		/// A minimized window is shown without activation. Any other show state activates the same
		/// way Show does.
		/// </summary>
		protected internal void ShowAs(TShowState ShowState)
		{
			Resurrect();
			Form.ShowWindow(ShowState);
			if (ShowState != TShowState.ssMinimized) Activate(true);
		}

		void IRoot.ShowAs(TShowState ShowState)
		{
			this.ShowAs(ShowState);
		}

		/// <summary>
		/// Any drag in progress is cancelled before the selection is read. A selected control other
		/// than the root is passed to ShowHelpFor. A selected component that is not a control gets
		/// no help call.
		/// </summary>
		protected internal void ShowComponentHelp()
		{
			SurfaceDesigner.CancelDragging();
			Component Component = SelectedComponent();
			if ((Component != null) && (!Component.Equals(Root)))
			{
				if (Component is TControl)
				{
					ShowHelpFor(Component);
				}
			}
			else
			{
				string Name = this.RootBaseClass;
				int NameLength = (Name == null) ? 0 : Name.Length;
			}
		}

		void IRoot.ShowComponentHelp()
		{
			this.ShowComponentHelp();
		}

		/// <summary>
		/// When not dormant, records whether the form is visible and, for a visible form, its
		/// window state before hiding it. DesignerShow uses these two fields to restore the window.
		/// A dormant designer leaves both fields untouched.
		/// </summary>
		protected internal void DesignerHide()
		{
			if (!IsDormant())
			{
				FWasVisible = Form.Visible;
				if (FWasVisible)
				{
					FSavedWindowState = Form.GetWindowState();
					Form.HideWindow();
				}
			}
		}

		void IInternalRoot.DesignerHide()
		{
			this.DesignerHide();
		}

		/// <summary>
		/// Restores only a window that DesignerHide found visible, using the saved window state. If
		/// the designer was dormant at hide time, FWasVisible still holds the value from an earlier
		/// hide.
		/// </summary>
		protected internal void DesignerShow()
		{
			if (!IsDormant() && FWasVisible)
			{
				Form.ShowWindow(FSavedWindowState);
			}
		}

		void IInternalRoot.DesignerShow()
		{
			this.DesignerShow();
		}

		/// <summary>
		/// This parameterless form, used by IDesigner60, takes the non-activating branch of
		/// Activate(bool). It therefore only reports the root as activated to the designer.
		/// </summary>
		protected internal void Activate()
		{
			Activate(false);
		}

		void IDesigner60.Activate()
		{
			this.Activate();
		}

		/// <summary>
		/// GetKeyboardState fills a 256-byte array, one byte per virtual key. If the call fails, an
		/// empty shift set is returned instead of converting the untouched buffer.
		/// </summary>
		protected internal TShiftState GetShiftState()
		{
			TShiftState result;
			byte[] KeyState = new byte[256];
			if (Windows.GetKeyboardState(KeyState))
				result = Forms.KeyboardStateToShiftState(KeyState);
			else
				result = new TShiftState();
			return result;
		}


		TShiftState IDesigner60.GetShiftState()
		{
			return this.GetShiftState();
		}

		/// <summary>
		/// Scales only when the root is itself the design container. Roots hosted inside a
		/// different container are left unchanged and record no modification. Factor is passed to
		/// ScaleBy with 100 as the second argument, and the change is then marked as a
		/// modification.
		/// </summary>
		protected internal void Scale(int Factor)
		{
			if (object.Equals(this.Root, this.Container))
			{
				((TControl)this.Container).ScaleBy(Factor, (int)100);
				this.Modified();
			}
		}

		void IOTAScaleable.Scale(int Factor)
		{
			this.Scale(Factor);
		}

		/// <summary>
		/// Counts tab positions from 0 and stops at the first order with no windowed child, so the
		/// result is the length of the gap-free run. Children with TabOrder 0, 1 and 3 give 2. A
		/// null parent from ClearDependents gives 0, because FindChildByTabOrder returns null at
		/// once.
		/// </summary>
		protected internal int GetTabCompCount()
		{
			int orderCount = (Int32)0;
			TWinControl CandidateParent = ClearDependents();
			while (FindChildByTabOrder(CandidateParent, orderCount) != null)
			{
				orderCount++;
			};
			return orderCount;
		}

		int IOTATabOrderable.GetTabCompCount()
		{
			return this.GetTabCompCount();
		}

		/// <summary>
		/// All out values are set to null and the result to false up front. Callers therefore see
		/// nulls whenever there is no candidate parent or no child at Order.
		/// </summary>
		protected internal bool GetTabCompInfo(Int32 Order, out string Name, out string ClassName, out Object Comp)
		{
			bool result;
			TWinControl CandidateParent, TabObject;
			result = false;
			Name = null;
			ClassName = null;
			Comp = null;
			CandidateParent = ClearDependents();
			if (CandidateParent != null)
			{
				TabObject = FindChildByTabOrder(CandidateParent, Order);
				if (TabObject != null)
				{
					result = true;
					Name = TabObject.Name;
					ClassName = TControl.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(TabObject) as TWinControl.WinControlClass);
					Comp = TabObject;
				}
			}
			return result;
		}

		/// <summary>
		/// Order is narrowed to Int16 before it becomes a TTabOrder, so out-of-range values wrap:
		/// 70000 becomes 4464. A null Comp is ignored and records no modification. A Comp that is
		/// not a TWinControl fails the cast.
		/// </summary>
		protected internal void SetTabCompOrder(Object Comp, Int32 Order)
		{
			if (Comp != null)
			{
				((TWinControl)Comp).TabOrder = (TTabOrder)(Int16)Order;
				Modified();
			}
		}

		void IOTATabOrderable.SetTabCompOrder(object Comp, int Order)
		{
			this.SetTabCompOrder(Comp, Order);
		}

		/// <summary>
		/// Only the grid, centers and stacked affects can report on, and only when nothing is
		/// selected or IsRootSelected is true. Every other case stays AlignStateOff.
		/// </summary>
		protected internal OTAAlignableState GetAlignAffectState(OTAAffect Affect)
		{
			OTAAlignableState result = AlignStateOff;

			if (Affect == AffectAlignCenters || Affect == AffectAlignStacked ||
				Affect == AffectAlignToGrid)
				if (Selections.Count == 0 || IsRootSelected())
					result = AlignStateOn;

			return result;
		}

		OTAAlignableState IOTAAlignableState.GetAlignAffectState(OTAAffect Affect)
		{
			return this.GetAlignAffectState(Affect);
		}

		protected internal OTAAlignableState GetSizeAffectState(OTASizeAffect Affect)
		{
			OTAAlignableState res = AlignStateOff;
			return res;
		}

		OTAAlignableState IOTAAlignableState.GetSizeAffectState(OTASizeAffect Affect)
		{
			return this.GetSizeAffectState(Affect);
		}

		/// <summary>
		/// Requires a live container. After DeinitializeDesigner or ClearRootReferences, FContainer
		/// is null and the Handle property, which reads this value, cannot be used.
		/// </summary>
		protected internal IntPtr GetHandle()
		{
			return this.Container.Handle;
		}

		IntPtr IWindowsSurface.GetHandle()
		{
			return this.GetHandle();
		}

		protected internal IntPtr Handle
		{
			get
			{
				IntPtr result = GetHandle();
				return result;
			}
		}

		/// <summary>
		/// Returns the component only when it is not a TControl and has a designer icon. Controls
		/// and no-icon components both give null.
		/// </summary>
		protected internal Object GetNVComp(int Index)
		{
			Component comp = this.CompIndexToComponent(Index);
			Object Result;

			if ((comp is TControl) ||
				(Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent(comp)))
				Result = null;
			else
				Result = comp;
			return Result;
		}

		object IOTACreateOrderable.GetNVComp(int Index)
		{
			return this.GetNVComp(Index);
		}

		/// <summary>
		/// Sets the component's ComponentIndex to Order and marks the root modified. A null Comp is
		/// ignored.
		/// </summary>
		protected internal void SetNVComp(Object Comp, Int32 Order)
		{
			if (Comp != null)
			{
				TComponentHelper.set_ComponentIndex(Comp as Component, Order);
				Modified();
			}
		}

		void IOTACreateOrderable.SetNVComp(object Comp, int Order)
		{
			this.SetNVComp(Comp, Order);
		}

		/// <summary>
		/// Maps each edit action to the matching selection command, with Undo served by DoUndelete.
		/// Actions not listed do nothing. The result is true in every case, including those.
		/// </summary>
		protected internal bool EditAction(TEditAction Action)
		{
			bool result = true;

			switch (Action)
			{
				case TEditAction.eaUndo: DoUndelete(); break;
				case TEditAction.eaCut: CutSelection(); break;
				case TEditAction.eaCopy: CopySelection(); break;
				case TEditAction.eaPaste: PasteSelection(); break;
				case TEditAction.eaDelete: DeleteSelection(false); break;
				case TEditAction.eaSelectAll: SelectAll(); break;
				case TEditAction.eaPrint: Print(); break;
			}

			return result;
		}

		bool IEditHandler.EditAction(TEditAction Action)
		{
			return this.EditAction(Action);
		}

		/// <summary>
		/// Builds the flag set from the current state. Print depends on the host form. Select-all
		/// compares the non-root selection count with the root's component count. Cut, copy and
		/// delete need a selection that does not include the root. Example: with the root plus two
		/// components selected out of five, selectCount is 3 minus 1, which is 2; 2 is below 5, so
		/// esCanSelectAll is set. A null container gives the empty set.
		/// </summary>
		protected internal TEditState GetEditState()
		{
			TEditState result = new TEditState();

			if (this.Container != null)
			{
				// Plain assignment rather than OR, so the flags start fresh from either esCanPrint
				// or nothing.
				if (Form.GetCanPrint())
					result = TEditState.esCanPrint;
				else
					result = 0;
				int selectCount = Selections.Count;
				if (IsRootSelected()) selectCount--;
				if (selectCount < TComponentHelper.get_ComponentCount(Root))
					result |= TEditState.esCanSelectAll;
				if (CanUndelete())
					result |= TEditState.esCanUndo;
				// Delete is offered even when cut and copy are refused because a no-icon component
				// is selected.
				if ((Selections.Count > 0) && (!IsRootSelected()))
				{
					if (CanCopySelection(this))
					{
						result |= TEditState.esCanCut;
						result |= TEditState.esCanCopy;
					}
					result |= TEditState.esCanDelete;
				}
				if (CanPaste())
					result |= TEditState.esCanPaste;
				// Create-template is considered only once copy has been allowed. It also requires
				// every selected item to be a Component without the no-icon mark.
				if (((result & TEditState.esCanCopy) != 0) && (CanCreateTemplate(this)))
				{
					result |= TEditState.esCanCreateTemplate;
				}
			}
			return result;
		}

		TEditState IEditHandler.GetEditState()
		{
			return this.GetEditState();
		}

		/// <summary>
		/// Delegates to the design surface when the surface implements IHintMessage. Otherwise no
		/// message counts as a hint.
		/// </summary>
		protected internal bool IsHintMsg(ref tagMSG Msg)
		{
			object HintMessage;
			if (SysUtils.Supports(Surface, typeof(IHintMessage).TypeHandle, out HintMessage))
				return (HintMessage as IHintMessage).IsHintMsg(ref Msg);
			else
				return false;
		}

		bool IHintMessage.IsHintMsg(ref tagMSG Msg)
		{
			return this.IsHintMsg(ref Msg);
		}

		/// <summary>
		/// Borrows the image list from Environment when Environment provides one, and returns null
		/// otherwise.
		/// </summary>
		protected internal TCustomImageList GetImageList()
		{
			object ImageListProvider;
			if (SysUtils.Supports(Environment, typeof(IImageListProvider).TypeHandle, out ImageListProvider))
				return (ImageListProvider as IImageListProvider).GetImageList();
			else
				return null;
		}

		TCustomImageList IImageListProvider.GetImageList()
		{
			return this.GetImageList();
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Adds classes to ClassList in two cases. For a picture, the class of its graphic is
		/// added. For any object that is not a MarshalByRefObject but has class info, its own class
		/// is added. The IndexOf checks keep each class in the list only once, so repeated calls do
		/// not create duplicates.
		/// </summary>
		protected internal override void AddClassProp(TList ClassList, Object Obj)
		{
			if ((Obj is TPicture) && ((Obj as TPicture).Graphic != null))
				if (ClassList.IndexOf((Obj as TPicture).Graphic.ClassType()) < 0)
					ClassList.Add((Obj as TPicture).Graphic.ClassType());
			if (Obj != null)
				if (!(Obj is MarshalByRefObject))
					if (TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.GetMetaFromObject(Obj)) != null)
						if (ClassList.IndexOf(TObjectHelper.ClassType(Obj)) < 0)
							ClassList.Add(TObjectHelper.ClassType(Obj));
		}

		/// <summary>
		/// AdjustmentHolder holds both rectangles in fields so they can be passed by reference to
		/// IsRectEmpty. Only controls that have a parent are adjusted. If either rectangle is
		/// empty, DoParentAlignment places the control. Otherwise PositionComponent maps it from
		/// the old bounds into the new rectangle.
		/// </summary>
		protected internal override void AdjustComponent(Component Component, [In] TRect AdjustmentRect, [In] TRect AdjustmentBounds)
		{
			AdjustmentHolder Adjustment = new AdjustmentHolder();
			Adjustment.AdjustmentBounds = AdjustmentBounds;
			Adjustment.AdjustmentRect = AdjustmentRect;
			if ((Component is TControl) && ((Component as TControl).Parent != null))
			{
				if (Windows.IsRectEmpty(ref Adjustment.AdjustmentRect) || Windows.IsRectEmpty(ref Adjustment.AdjustmentBounds))
				{
					DoParentAlignment(this, Component);
				}
				else
				{
					PositionComponent(ref Adjustment, Component);
				}
			}
		}

		/// <summary>
		/// A class can be a frame root only if it inherits from TWinControl.
		/// </summary>
		protected internal override bool CanClassBeFrame([TAliasType(typeof(ClassReference))] ClassReference Cls)
		{
			return TObjectHelper.InheritsFrom(Cls, TWinControl.WinControlClass.Instance);
		}

		/// <summary>
		/// Only windowed roots have alignment suspended; other roots are skipped.
		/// </summary>
		protected internal override void DisableAlignments()
		{
			if (Root is Elrevia.Vcl.TWinControl)
				((Elrevia.Vcl.TWinControl)(Root)).DisableAlign();
		}

		/// <summary>
		/// Sets the container reference to null and marks the root as destroying before asking the
		/// host form to deinitialize. The form is then disposed if it implements IDisposable, and
		/// the reference is dropped. A null form skips both form steps.
		/// </summary>
		protected internal override void DeinitializeDesigner()
		{
			FContainer = null;
			TComponentHelper.Destroying(Root);
			if (FForm != null)
			{
				FForm.DeinitializeDesigner(Root);
			}
			object Disposable;
			if (SysUtils.Supports(FForm, typeof(IDisposable).TypeHandle, out Disposable))
				(Disposable as IDisposable).Dispose();

			FForm = null;
		}

		protected internal override void FreeRoot(Component Root)
		{
			TObjectHelper.Free(Root);
		}

		/// <summary>
		/// Counterpart to DisableAlignments, with the same windowed-root check.
		/// </summary>
		protected internal override void EnableAlignments()
		{
			if (Root is Elrevia.Vcl.TWinControl)
				((Elrevia.Vcl.TWinControl)(Root)).EnableAlign();
		}

		/// <summary>
		/// Uses the root name as the caption of the host form, and also of the container when that
		/// container is a form. Either step is skipped when its target is missing.
		/// </summary>
		protected internal override void FinalizeNewRoot(Component Component, [In] String RootName)
		{
			if (FForm != null)
				FForm.Caption = RootName;
			if ((FContainer != null) && (FContainer is TCustomForm))
				(FContainer as TCustomForm).Caption = RootName;
		}

		protected internal override TRecoveryResult InheritenceRecovery([In] String RootName, [In] String AncestorName, ref String ComponentName, [In] String Names, Boolean RecoveringFrame)
		{
			return Elrevia.Vcl.Design.Units.FIRecov.FormInheritenceRecovery(RootName, AncestorName, ref ComponentName, Names, RecoveringFrame);
		}

		/// <summary>
		/// If InitCustomModule left no container, a windowed root uses the host form's own control.
		/// The surface is built from the form, the container and the root, with this object passed
		/// for the three remaining parameters. SurfaceDesigner is then given the surface, the
		/// selection items and the environment tools. Unmodify resets the form's modified state
		/// once setup is finished.
		/// </summary>
		protected internal override void InitializeDesigner()
		{
			if (FContainer == null)
				if (Root is Elrevia.Vcl.TWinControl)
					FContainer = (Elrevia.Vcl.TWinControl)(FForm.GetForm());
			Surface = Elrevia.Vcl.Design.Units.VCLSurface.GetVCLDesignSurface(FForm, FContainer, Root, this, this, this);
			SurfaceDesigner = new TDesigner(Surface, Selections.Items, new TEnvironmentTools(Environment));
			Form.Unmodify();
		}

		/// <summary>
		/// Menu items are exempt from the blank-name check during inheritance handling.
		/// </summary>
		protected internal override bool IsBlankNameInheritenceException(Component Component)
		{
			return (Component is Elrevia.Vcl.TMenuItem);
		}

		/// <summary>
		/// Formats a resource message with the root and component names and offers Yes, No and
		/// Cancel. Yes and No map to their own results, and any other value becomes qrCancel.
		/// </summary>
		protected internal override TQueryRedirectLinksResult QueryRedirectLinks([In] String RootName, [In] String ComponentName)
		{
			String S;
			TQueryRedirectLinksResult Result;
			S = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner), "Elrevia.Vcl.Design.VclFormDesigner:sRedirectLinks");
			switch ((int)Elrevia.Vcl.Units.Dialogs.MessageDlg(SysUtils.Format(S, new object[] { RootName, ComponentName }), TMsgDlgType.mtError, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel, 25030))
			{
				case ModalResultYes: Result = TQueryRedirectLinksResult.qrYes; break;
				case ModalResultNo: Result = TQueryRedirectLinksResult.qrNo; break;
				default: Result = TQueryRedirectLinksResult.qrCancel; break;
			}
			return Result;
		}

		protected internal override void RedirectLinks(Component Root, [In] String LinkName)
		{
		}

		/// <summary>
		/// Maps the read-error dialog result. OK gives rerOK, the ignore-all result gives
		/// rerIgnoreAll, and any other value cancels.
		/// </summary>
		protected internal override TRootReadErrorResult RootReadError([In] String Message)
		{
			TRootReadErrorResult result;
			switch ((int)Elrevia.Vcl.Design.Units.FormRead.FormReadError(Message))
			{
				case ModalResultOk: result = TRootReadErrorResult.rerOK; break;
				case ModalResultIgnoreAll: result = TRootReadErrorResult.rerIgnoreAll; break;
				default: result = TRootReadErrorResult.rerCancel; break;
			}

			return result;
		}

		protected internal override void SetDesignerListenerFor(Component Component)
		{
		}

		/// <summary>
		/// Windowed and non-windowed roots get different numeric defaults and a different final
		/// flag. The environment font is then applied to the host form's font in both cases.
		/// </summary>
		protected internal override void SetRootDefaults(Component Component, [In] String RootName)
		{
			if (!(Root is Elrevia.Vcl.TWinControl))
				Form.SetFormDefaults(Root, RootName, 215, 150, false);
			else
				Form.SetFormDefaults(Root, RootName, 435, 300, true);
			Elrevia.Vcl.Design.Units.VclFormDesigner.ApplyFont(Environment, (TFont)FForm.GetFont());
		}

		/// <summary>
		/// Decides how the root is hosted, trying each option in order. First comes the custom
		/// module's ICustomDesignForm80, then its older ICustomDesignForm, whose form is wrapped in
		/// a HostFormAdapter, then a built-in module chosen by the root's type. Each built-in
		/// module gets the same newer-then-older sequence, ending in a host form built by hand. The
		/// newer interface fills FForm directly. The older one yields a TCustomForm that is wrapped
		/// afterwards.
		/// </summary>
		protected internal override void InitCustomModule()
		{
			object DesignFormIntf;
			ICustomDesignForm80 DesignForm80;
			TCustomForm TmpCustomForm;

			if (CustomModule != null)
			{
				if (SysUtils.Supports(CustomModule, typeof(ICustomDesignForm80).TypeHandle, out DesignFormIntf))
					(DesignFormIntf as ICustomDesignForm80).CreateDesignerForm(this, Root, out FForm, out FContainer);
				// The older interface is tried only when the newer one produced no host form.
				if (FForm == null)
				{
					if (SysUtils.Supports(CustomModule, typeof(ICustomDesignForm).TypeHandle, out DesignFormIntf))
					{
						(DesignFormIntf as ICustomDesignForm).CreateDesignerForm(this, Root, out TmpCustomForm, out FContainer);
						FForm = new HostFormAdapter(TmpCustomForm, Environment);
					}
				}
			}

			if (FForm == null)
			{
				TmpCustomForm = null;
				if (Root is TWinControl)
				{
					// A form root is its own host. Without an older interface, the root serves as
					// both the form and the container.
					if (Root is TCustomForm)
					{
						DesignForm80 = new TCustomFormCustomModule(Root, this);
						DesignForm80.CreateDesignerForm(this, Root, out FForm, out FContainer);
						if (FForm == null)
						{
							if (SysUtils.Supports(DesignForm80, typeof(ICustomDesignForm).TypeHandle, out DesignFormIntf))
							{
								(DesignFormIntf as ICustomDesignForm).CreateDesignerForm(this, Root, out TmpCustomForm, out FContainer);
							}
							else
							{
								TmpCustomForm = (TCustomForm)(Root);
								FContainer = (TWinControl)Root;
							}
						}
					}
					else
					{
						// Other windowed roots get a TWinControlForm whose virtual-size option
						// comes from the custom module's attributes. The root itself becomes the
						// container.
						DesignForm80 = new TWinControlCustomModule(Root, this);
						DesignForm80.CreateDesignerForm(this, Root, out FForm, out FContainer);
						if (FForm == null)
						{
							if (SysUtils.Supports(DesignForm80, typeof(ICustomDesignForm).TypeHandle, out DesignFormIntf))
							{
								(DesignFormIntf as ICustomDesignForm).CreateDesignerForm(this, Root, out TmpCustomForm, out FContainer);
							}
							else
							{
								TmpCustomForm = new TWinControlForm(this, (CustomModule.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
								FContainer = (TWinControl)Root;
							}
						}
					}
				}
				else
				{
					// Non-windowed roots are hosted in a TDataModuleForm, whose own Container
					// becomes the design container.
					DesignForm80 = new TDataModuleCustomModule(Root, this);
					DesignForm80.CreateDesignerForm(this, Root, out FForm, out FContainer);
					if (FForm == null)
					{
						if (SysUtils.Supports(DesignForm80, typeof(ICustomDesignForm).TypeHandle, out DesignFormIntf))
						{
							(DesignFormIntf as ICustomDesignForm).CreateDesignerForm(this, Root, out TmpCustomForm, out FContainer);
						}
						else
						{
							TmpCustomForm = new TDataModuleForm(Root, this);
							FContainer = (TmpCustomForm as TDataModuleForm).Container;
						}
					}
				}

				// Wraps whatever TCustomForm the chain produced. If neither FForm nor a temporary
				// form was produced, FForm stays null.
				if ((FForm == null) && (TmpCustomForm != null))
					FForm = new HostFormAdapter(TmpCustomForm, Environment);
			}

			// Covers paths that set a form but no container by falling back to the form's own
			// control.
			if (FContainer == null)
				FContainer = (TWinControl)FForm.GetForm();
		}

		/// <summary>
		/// Finds the root through the instance's root designer. Only a designer that also
		/// implements IDesignerHook gives an answer. A null instance, or any other designer, gives
		/// null.
		/// </summary>
		protected internal override Component FindRootOf(MarshalByRefObject Instance)
		{
			Component Result = null;
			if (Instance != null)
			{
				IDesignerNotify DesignerNotify = (Elrevia.Delphi.Units.System.GetHelperIntf(Instance, typeof(TPersistentHelper)) as IPersistentObject).GetRootDesigner();
				object DesignerHook;
				if (SysUtils.Supports(DesignerNotify, typeof(IDesignerHook).TypeHandle, out DesignerHook))
					Result = (DesignerHook as IDesignerHook).GetRoot();
			}
			return Result;
		}

		/// <summary>
		/// The result starts as dwCancel, so any dialog result other than Yes, No or Cancel is
		/// treated as Cancel.
		/// </summary>
		protected internal override TDeleteWarnResult NonAncestorDeleteWarning([In] String Name, [In] String NonAncestors)
		{
			TDeleteWarnResult result = TDeleteWarnResult.dwCancel;
			String S;
			S = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sAncestorDeleteWarning");
			switch ((int)Elrevia.Vcl.Units.Dialogs.MessageDlg(SysUtils.Format(S, new object[] { Name, NonAncestors }), TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel, 0))
			{
				case ModalResultYes: result = TDeleteWarnResult.dwYes; break;
				case ModalResultNo: result = TDeleteWarnResult.dwNo; break;
				case ModalResultCancel: result = TDeleteWarnResult.dwCancel; break;
			}

			return result;
		}

		/// <summary>
		/// Only windowed controls report children. Null or any other object counts as having none,
		/// and GetControl below follows the same rule.
		/// </summary>
		protected internal override int GetControlCount(MarshalByRefObject APersistent)
		{
			int Result;
			if ((APersistent != null) && (APersistent is TWinControl))
				Result = ((TWinControl)(APersistent)).ControlCount;
			else
				Result = 0;
			return Result;
		}

		protected internal override Component GetControl(MarshalByRefObject APersistent, int Index)
		{
			Component Result;
			if ((APersistent != null) && (APersistent is TWinControl))
				Result = ((TWinControl)(APersistent)).get_Controls(Index);
			else
				Result = null;
			return Result;
		}

		protected internal override bool IsTControl(MarshalByRefObject APersistent)
		{
			return (APersistent is TControl);
		}

		/// <summary>
		/// A control's parent is its visual Parent. Any other component falls back to its Owner,
		/// and anything else has no parent.
		/// </summary>
		protected internal override Component GetParent(MarshalByRefObject APersistent)
		{
			Component Result;
			if (APersistent is TControl)
				Result = ((TControl)(APersistent)).Parent;
			else if (APersistent is Component)
				Result = TComponentHelper.get_Owner((Component)(APersistent));
			else Result = null;
			return Result;
		}

		/// <summary>
		/// Clears csAcceptsControls on a windowed component only when its parent does not accept
		/// controls either. ForceRefuseChildren below clears it regardless of the parent.
		/// </summary>
		protected internal override void RefuseChildren(Component Component)
		{
			if (Component is TWinControl)
			{
				TWinControl Container = (Component as TWinControl);
				if ((Container.Parent.ControlStyle & Elrevia.Vcl.TControlStyle.csAcceptsControls) == 0)
					Container.ControlStyle = Container.ControlStyle & ~TControlStyle.csAcceptsControls;
			}
		}

		protected internal override void ForceRefuseChildren(Component Component)
		{
			if (Component is TWinControl)
			{
				TWinControl Container = (Component as TWinControl);
				Container.ControlStyle = Container.ControlStyle & ~TControlStyle.csAcceptsControls;
			}
		}

		[return: TAliasType(typeof(ClassReference))]
		protected internal override ClassReference GetActiveClassGroup()
		{
			// The class group reported is always the TForm class, whatever kind of root is being
			// designed.
			return Elrevia.Vcl.TForm.FormClass.Instance;
		}

		/// <summary>
		/// True when the host form's control is a different object from the root.
		/// </summary>
		protected internal override Boolean SendRootComponent()
		{
			return !object.Equals(Form.GetForm(), Root);
		}

		/// <summary>
		/// Drops the host references without the deinitialization steps that DeinitializeDesigner
		/// performs.
		/// </summary>
		protected internal override void ClearRootReferences()
		{
			FForm = null;
			FContainer = null;
		}

		/// <summary>
		/// With no host form, the instance keeps its current parent.
		/// </summary>
		protected internal override void SetInstanceParent(Component Instance)
		{
			if (Form != null)
				TComponentHelper.SetComponentParent(Instance, Form.GetForm());
		}

		/// <summary>
		/// With a selection and AllLevels false, each selected item flips its own children.
		/// Otherwise the whole container flips at the requested depth and the surface flips its
		/// containers. Modified is called both before and after the flip. A null container with no
		/// usable selection does nothing.
		/// </summary>
		protected internal override void FlipChildren(Boolean AllLevels)
		{
			if ((Selections != null) && (Selections.Count > 0) && (!AllLevels))
			{
				Modified();
				int i;
				for (i = 0; i <= Selections.Count - 1; i++)
					((IInternalItem)Selections.Items[i]).FlipChildren();
				Modified();
			}
			else
				if (Container != null)
				{
					Modified();
					Container.FlipChildren(AllLevels);
					Surface.FlipContainers();
					Modified();
				}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Full activation, including module activation and the form-editor notification, happens
		/// only for an activating call while the form is visible. Every other call only reports the
		/// root as activated. Form is not read when Activating is false.
		/// </summary>
		public void Activate(bool Activating)
		{
			if (Activating && Form.Visible)
			{
				Module.Activate(true);
				Designer.RootActivated(this);
				if (OTAFormEditor != null)
					OTAFormEditor.NotifyActivate();
			}
			else
			{
				Designer.RootActivated(this);
			}
		}

		/// <summary>
		/// An empty selection does nothing. ForceCommonParent runs before streaming. The stream is
		/// freed in finally even if streaming or the clipboard copy throws.
		/// </summary>
		public void CopySelection()
		{
			TMemoryStream Stream;
			if (Selections.Count > 0)
			{
				ForceCommonParent();
				Stream = new TMemoryStream();
				try
				{
					this.StreamSelection(Stream, false, false, null);
					VCLEditors.CopyStreamToClipboard(Stream);
				}
				finally
				{
					Stream.Free();
				}
			}
		}

		/// <summary>
		/// If ValidateEdit throws, nothing is copied or deleted. Deletion follows the copy, so the
		/// components still exist when they are streamed.
		/// </summary>
		public void CutSelection()
		{
			Module.ValidateEdit();
			CopySelection();
			DeleteSelection(false);
		}

		/// <summary>
		/// Paste is possible when the clipboard holds the component format, or when it holds either
		/// of two numeric formats and PossibleStream accepts its text. Any exception while reading
		/// the clipboard counts as nothing to paste.
		/// </summary>
		public bool CanPaste()
		{
			bool result;
			try
			{
				result = (Clipbrd.Clipboard().HasFormat(Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS)) ||
					((Clipbrd.Clipboard().HasFormat((ushort)(1)) || Clipbrd.Clipboard().HasFormat((ushort)(13))) &&
					 (Elrevia.Vcl.Design.Units.DesignEditors.PossibleStream(Clipbrd.Clipboard().AsText)));
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Components are read into the current parent with an empty rectangle and the root is
		/// marked modified. The clipboard stream is freed whether or not reading succeeds. Nothing
		/// happens when CanPaste is false.
		/// </summary>
		public void PasteSelection()
		{
			TStream Stream;
			if (CanPaste())
			{
				Module.ValidateEdit();
				Stream = Elrevia.Vcl.Design.Units.VCLEditors.GetClipboardStream();
				try
				{
					SelectReadStream(Stream, FindCurrentParent(), true, Elrevia.Vcl.Design.Units.ComponentDesigner.EmptyRect);
					Modified();
				}
				finally
				{
					Stream.Free();
				}
			}
		}
		#endregion

		#region Helper methods

		/// <summary>
		/// Clamps the control inside its parent's client area. It then cascades the control one
		/// grid step down and right while another sibling sits at exactly the same top-left corner.
		/// Example: with an 8 by 8 grid and a sibling already at (16,16), a control dropped at
		/// (16,16) moves to (24,24) and the scan starts again. The loop ends when no sibling
		/// matches, or when clamping leaves the position unchanged, so it cannot repeat forever at
		/// the parent's edge.
		/// </summary>
		private static void DoParentAlignment([In] FormDesigner Designer, Component Component)
		{
			TControl Control = Component as TControl;
			TControl Sibling;
			int Index;
			int NewTop = Control.Top;
			bool Moved;
			int NewLeft = Control.Left;
			if (NewTop + Control.Height > Control.Parent.ClientHeight)
				NewTop = Control.Parent.ClientHeight - Control.Height;
			if (NewLeft + Control.Width > Control.Parent.ClientWidth)
				NewLeft = Control.Parent.ClientWidth - Control.Width;
			do
			{
				Moved = false;
				// The scan stops at the first collision, so the whole sibling list is checked
				// again from the new position.
				for (Index = Control.Parent.ControlCount - 1; Index >= 0; Index--)
				{
					Sibling = Control.Parent.get_Controls(Index);
					if ((Sibling.Top == NewTop) && (Sibling.Left == NewLeft) && !object.Equals(Sibling, Component))
					{
						int OldTop = NewTop;
						int OldLeft = NewLeft;
						NewTop += Designer.SurfaceDesigner.GridSize.Y;
						NewLeft += Designer.SurfaceDesigner.GridSize.X;
						if (NewTop + Control.Height > Control.Parent.ClientHeight)
							NewTop = Control.Parent.ClientHeight - Control.Height;
						if (NewLeft + Control.Width > Control.Parent.ClientWidth)
							NewLeft = Control.Parent.ClientWidth - Control.Width;
						Moved = (NewLeft != OldLeft) || (NewTop != OldTop);
						break;
					}
				}
			} while (Moved);
			Control.SetBounds(NewLeft, NewTop, Control.Width, Control.Height);
		}

		/// <summary>
		/// Moves the control by the offset between the old bounds origin and the new rectangle
		/// origin. A control whose right or bottom edge touches the old bounds grows by however
		/// much the rectangle is larger; it is never shrunk. Example: with bounds (0,0,100,50) and
		/// rect (10,20,130,70), a control at left 60, top 10, size 40 by 40 moves to left 70, top
		/// 30. Its width grows by 20 to 60, and its height stays 40 because both heights are 50.
		/// </summary>
		private static void PositionComponent([In] ref AdjustmentHolder Adjustment, Component Component)
		{
			TControl Control = Component as TControl;
			int NewWidth, NewHeight, Delta, NewTop;
			int NewLeft = Control.Left - Adjustment.AdjustmentBounds.Left + Adjustment.AdjustmentRect.Left;
			NewTop = Control.Top - Adjustment.AdjustmentBounds.Top + Adjustment.AdjustmentRect.Top;
			NewWidth = Control.Width;
			NewHeight = Control.Height;
			if (Control.Left + NewWidth == Adjustment.AdjustmentBounds.Right)
			{
				Delta = (Adjustment.AdjustmentRect.Right - Adjustment.AdjustmentRect.Left) - (Adjustment.AdjustmentBounds.Right - Adjustment.AdjustmentBounds.Left);
				if (Delta > 0)
					NewWidth += Delta;
			}
			if (Control.Top + NewHeight == Adjustment.AdjustmentBounds.Bottom)
			{
				Delta = (Adjustment.AdjustmentRect.Bottom - Adjustment.AdjustmentRect.Top) - (Adjustment.AdjustmentBounds.Bottom - Adjustment.AdjustmentBounds.Top);
				if (Delta > 0)
					NewHeight += Delta;
			}
			Control.SetBounds(NewLeft, NewTop, NewWidth, NewHeight);
		}

		private static bool ShowHelpFor(Component Component)
		{
			bool Result = false;
			string HelpFile = "";
			if (!Result || HelpFile.Length == 0)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner), "Elrevia.Vcl.Design.VclFormDesigner:sNoHelpFile"));
			return Result;
		}

		/// <summary>
		/// Copying is refused as soon as any selected Component carries the no-icon mark. Selected
		/// items that are not Components do not block it.
		/// </summary>
		private static bool CanCopySelection([In] FormDesigner Designer)
		{
			for (int i = 0; i < Designer.Selections.Count; i++)
			{
				if ((Designer.Selections[i] is Component) && Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent(Designer.Selections[i] as Component))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Stricter than CanCopySelection: any selected item that is not a Component also blocks
		/// template creation.
		/// </summary>
		private static bool CanCreateTemplate([In] FormDesigner Designer)
		{
			for (int i = 0; i < Designer.Selections.Count; i++)
			{
				if (!(Designer.Selections[i] is Component) || Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent(Designer.Selections[i] as Component))
					return false;
			}
			return true;
		}

		#endregion
	}
}
