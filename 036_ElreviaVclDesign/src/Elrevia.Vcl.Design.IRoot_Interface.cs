/*
 * Declares a designer root and the interfaces around it. IRoot extends IFile and exposes its
 * components by index through GetCompCount, GetCompName, GetCompType and GetCompInfo. It also
 * exposes the Root component, the module, the designer and the form editor. InteropRoot is typed
 * as object and is both readable and settable, so it can hold a link to a counterpart such as
 * IInteropRoot. IRootListUpdate receives the affected IRoot when a root is added, removed, goes
 * dormant or is modified. ISelectionEditor exposes verbs by index together with the IWide
 * interfaces for string-based property access.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design;

using Elrevia.Delphi.Native;

namespace Elrevia.Vcl.Design
{
[
Guid("346E7BA1-D47E-11D3-BA96-0080C78ADCDB"),
TUnitName("Elrevia.Vcl.Design.ComponentDesigner")
]
public interface IRoot : IFile
{
	void Close();
	void CreateComponent(IInternalPaletteItem Item);
	void CreateComponentPos(IInternalPaletteItem Item, int X, int Y);
	string FindCompClass([In] string CompName);
	string GetAncestorName();
	int GetCompCount();
	/// <summary>
	/// Dependent roots and dependencies are reported through a TGetRootProc callback rather than
	/// returned.
	/// </summary>
	void GetDependentRoots(TGetRootProc Proc);
	string GetDesignClassName();
	void GetDependencies(TGetRootProc Proc);
	ICompInfo GetCompInfo(int Index);

	[Browsable(false)]
	object InteropRoot
	{
		get;
		set;
	}
	[Browsable(false)]
	IDesignerModule Module
	{
		get;
	}
	string GetCompName(int Index);
	string GetCompType(int Index);
	string GetFileSystem();

	[Browsable(false)]
	Component Root
	{
		get;
	}
	string GetRootName();
	void GetUnits(TGetStrProc Proc);
	TDesignerState GetState();
	void Hide();
	void GoDormant();
	void RenameRootMethod([In] string CurName, [In] string NewName);
	bool RenameComponent([In] string CurName, [In] string NewName);
	void RemoveDependentLinks();
	void SetFileSystem([In] string FileSystem);
	void SetRootName([In] string AName);
	void SetSelection([In] string Name);
	void Show();
	void ShowAs(TShowState ShowState);
	void ShowComponentHelp();
	bool SpecialPropertyHelp([In] string Member, out string HelpFile, out string Context, out THelpType HelpType);
	IDesigner GetDesigner();
	IOTAFormEditor GetFormEditor();
}

[
Guid("7ED7BF26-E349-11D3-AB4A-00C04FB17A72"),
TUnitName("Elrevia.Vcl.Design.ComponentDesigner")
]
public interface IRootListUpdate
{
	void RootListAdd([In] IRoot ARoot);
	void RootListRemove([In] IRoot ARoot);
	void RootGoingDormant([In] IRoot ARoot);
	void RootModified([In] IRoot ARoot);
}

[
Guid("B91F7A78-BB2C-45D9-957A-8A45A2D30435"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface ISelectionEditor
{
	/// <summary>
	/// ExecuteVerb is given the index and the current IDesignerSelections.
	/// </summary>
	void ExecuteVerb(int Index, [In] IDesignerSelections List);
	string GetVerb(int Index);
	int GetVerbCount();
	/// <summary>
	/// PrepareItem receives an IMenuItem, whose settable Caption, Enabled, Checked and Visible
	/// properties it can adjust for that verb.
	/// </summary>
	void PrepareItem(int Index, [In] IMenuItem AItem);
	void RequiresUnits(TGetStrProc Proc);
}

[
Guid("EB335848-4AD4-4423-8598-37FFDF5984D5"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IWideProperty10
{
	string GetName();
	void GetValues(TGetWideStrProc Proc);
}

[
Guid("ACBF6140-1378-4AAC-94D6-D4660DFE7053"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IWideProperty
{
	string GetValue();
	bool GetEditValue(out string Value);
	void SetValue([In] string Value);
}

[
Guid("87A17602-67E2-46B3-B78B-D53E1E123053"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IWidePropertyDescription
{
	string GetDescription();
}
}
