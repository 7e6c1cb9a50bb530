/*
 * Declares the designer, the type IComponentEditor.GetDesigner returns, in layers. IDesigner60
 * holds the bulk: methods and event handlers by name, selection, components and objects by name,
 * clipboard, module files and IDE settings. IDesigner70 adds a root-ancestor lookup by class name.
 * IDesigner combines both and adds IEventInfo-based overloads plus selection by IDesignObject.
 * Names are the common key throughout, and list results come back through TGetStrProc callbacks
 * rather than return values.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IDesigner60
	{
		void Activate();
		void Modified();
		/// <summary>
		/// A TMethod returned here is the type GetMethodName and MethodFromAncestor take back.
		/// IDesigner adds an overload taking IEventInfo instead of TTypeData.
		/// </summary>
		global::Elrevia.Delphi.TMethod CreateMethod([global::System.Runtime.InteropServices.InAttribute()] string Name, global::Elrevia.Vcl.TypInfo.TTypeData TypeData);
		string GetMethodName([global::System.Runtime.InteropServices.InAttribute()] global::Elrevia.Delphi.TMethod Method);
		void GetMethods(global::Elrevia.Vcl.TypInfo.TTypeData TypeData, global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		string GetPathAndBaseExeName();
		string GetPrivateDirectory();
		string GetBaseRegKey();
		global::Elrevia.Vcl.IniFiles.TCustomIniFile GetIDEOptions();
		void GetSelections([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignerSelections List);
		bool MethodExists([global::System.Runtime.InteropServices.InAttribute()] string Name);
		void RenameMethod([global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
		/// <summary>
		/// Selects by raw instance, and IDesigner adds an overload taking an IDesignObject.
		/// GetSelections fills the list passed in rather than returning one.
		/// </summary>
		void SelectComponent(global::System.MarshalByRefObject Instance);
		void SetSelections([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignerSelections List);
		void ShowMethod([global::System.Runtime.InteropServices.InAttribute()] string Name);
		void GetComponentNames(global::Elrevia.Vcl.TypInfo.TTypeData TypeData, global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		global::System.ComponentModel.Component GetComponent([global::System.Runtime.InteropServices.InAttribute()] string Name);
		string GetComponentName(global::System.ComponentModel.Component Component);
		global::System.MarshalByRefObject GetObject([global::System.Runtime.InteropServices.InAttribute()] string Name);
		string GetObjectName(global::System.MarshalByRefObject Instance);
		void GetObjectNames(global::Elrevia.Vcl.TypInfo.TTypeData TypeData, global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		bool MethodFromAncestor([global::System.Runtime.InteropServices.InAttribute()] global::Elrevia.Delphi.TMethod Method);
		/// <summary>
		/// CreateCurrentComponent takes only a parent and a TRect. CreateComponent below also names
		/// the class and splits the bounds into four ints.
		/// </summary>
		System.ComponentModel.Component CreateCurrentComponent(System.ComponentModel.Component Parent, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Types.TRect Rect);
		bool IsComponentLinkable(System.ComponentModel.Component Component);
		bool IsComponentHidden(System.ComponentModel.Component Component);
		void MakeComponentLinkable(System.ComponentModel.Component Component);
		void Revert(global::System.MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		bool IsDormant { get; }
		/// <summary>Makes a component of ComponentClass in Parent at the given bounds, as the palette
		/// does.</summary>
		System.ComponentModel.Component CreateComponent(Elrevia.Delphi.ClassReference ComponentClass, System.ComponentModel.Component Parent, int Left, int Top, int Width, int Height);
		void GetProjectModules(global::Elrevia.Vcl.Classes.TGetModuleProc Proc);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.Design.DesignIntf.IDesigner AncestorDesigner { get; }
		bool IsSourceReadOnly();
		Elrevia.Vcl.Types.TPoint GetScrollRanges([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Types.TPoint ScrollPosition);
		void Edit([global::System.Runtime.InteropServices.InAttribute()] global::System.ComponentModel.Component Component);
		/// <summary>
		/// ChainCall is overloaded on how the event type is described: TTypeData here, IEventInfo
		/// in the second form. IDesignerModule.ChainCall takes the IEventInfo form.
		/// </summary>
		void ChainCall([global::System.Runtime.InteropServices.InAttribute()] string MethodName, [global::System.Runtime.InteropServices.InAttribute()] string InstanceName, [global::System.Runtime.InteropServices.InAttribute()] string InstanceMethod, global::Elrevia.Vcl.TypInfo.TTypeData TypeData);
		void ChainCall([global::System.Runtime.InteropServices.InAttribute()] string MethodName, [global::System.Runtime.InteropServices.InAttribute()] string InstanceName, [global::System.Runtime.InteropServices.InAttribute()] string InstanceMethod, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IEventInfo AEventInfo);
		void CopySelection();
		void CutSelection();
		bool CanPaste();
		void PasteSelection();
		/// <summary>
		/// As on ISurfaceHost, false is recorded as ADoAll's default in metadata only, so C#
		/// callers pass the argument explicitly.
		/// </summary>
		void DeleteSelection(
			[global::System.Runtime.InteropServices.DefaultParameterValueAttribute(false)]
			bool ADoAll);
		void ClearSelection();
		void NoSelection();
		/// <summary>
		/// All three file names are ref, so the implementer writes into the caller's variables. C#
		/// requires the caller to assign each one before the call.
		/// </summary>
		void ModuleFileNames(ref string ImplFileName, ref string IntfFileName, ref string FormFileName);
		string GetRootClassName();
		string UniqueName([global::System.Runtime.InteropServices.InAttribute()] string BaseName);
		[global::System.ComponentModel.BrowsableAttribute(false)]
		System.ComponentModel.Component Root { get; }
		global::Elrevia.Vcl.Classes.TShiftState GetShiftState();
		void ModalEdit(char EditKey, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IActivatable ReturnWindow);
		void SelectItemName([global::System.Runtime.InteropServices.InAttribute()] string PropertyName);
		void Resurrect();
	}

	/// <summary>
	/// Its CreateMethod, GetMethods and SelectComponent differ from IDesigner60's by parameter
	/// type, so they are overloads alongside those members, not replacements for them.
	/// </summary>
	public interface IDesigner : Elrevia.Vcl.Design.DesignIntf.IDesigner70, Elrevia.Vcl.Design.DesignIntf.IDesigner60
	{
		global::Elrevia.Delphi.TMethod CreateMethod([global::System.Runtime.InteropServices.InAttribute()] string Name, [global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IEventInfo AEventInfo);
		void GetMethods([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IEventInfo AEventInfo, global::Elrevia.Vcl.Classes.TGetStrProc Proc);
		void SelectComponent([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.DesignIntf.IDesignObject ADesignObject);
	}

	/// <summary>
	/// Adds one member, FindRootAncestor, keyed by class name.
	/// </summary>
	public interface IDesigner70 : Elrevia.Vcl.Design.DesignIntf.IDesigner60
	{
		System.ComponentModel.Component FindRootAncestor([global::System.Runtime.InteropServices.InAttribute()] string AClassName);
	}
}
