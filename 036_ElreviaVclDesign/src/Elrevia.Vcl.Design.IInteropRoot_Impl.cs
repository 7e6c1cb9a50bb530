/*
 * Declares the COM-visible interop contracts for a designer root and for hosting VCL controls.
 * IInteropRoot extends IInteropFile and largely mirrors IRoot. However, it takes interop types
 * such as IInteropComponentPaletteItem in place of IInternalPaletteItem, and it takes callback
 * interfaces like IInteropGetRootProc in place of delegates. It also adds Resurrect,
 * SelectComponent and a CustomModule property. IInteropVCLControl is given an
 * IInteropVCLControlHost through SetControlHost, and the host answers parent and handle queries
 * and accepts a handle through SetHandle. ITools has a single query, ToolSelected.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Host.Runtime;

using Elrevia.Vcl.Design;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
/// <summary>
/// ComVisible(true) exposes this interface to COM clients, so its Guid and member order form part
/// of the contract seen from outside .NET.
/// </summary>
[
ComVisible(true),
  Guid("CDD90E8E-3EA1-4B60-9B92-8A35B92E940D"),
	TUnitName("Elrevia.Vcl.Design.Interop")
]
public interface IInteropRoot : IInteropFile
{
    void Close();
    void CreateComponent([In] IInteropComponentPaletteItem Item);
    void CreateComponentPos([In] IInteropComponentPaletteItem Item, int X, int Y);
    string FindCompClass([In] string CompName);
    string GetAncestorName();
    int GetCompCount();
    /// <summary>
    /// Dependent roots and dependencies are delivered through a callback object rather than
    /// returned as a list.
    /// </summary>
    void GetDependentRoots([In] IInteropGetRootProc GetRootProc);
    string GetDesignClassName();
    void GetDependencies([In] IInteropGetRootProc GetRootProc);
    IInteropCompInfo GetCompInfo(int Index);
    string GetCompName(int Index);
    string GetCompType(int Index);
    string GetFileSystem();
    IInteropComponentDesigner GetDesigner();
    string GetRootName();
    void GetUnits([In] IInteropGetStr GetStrProc);
    TDesignerState GetState();
    void Hide();
    void GoDormant();
    void RenameRootMethod([In] string CurName, [In] string NewName);
    bool RenameComponent([In] string CurName, [In] string NewName);
    void RemoveDependentLinks();
    void Resurrect();
    void SelectComponent([In] IInteropDesignObject ADesignObject);
    void SetFileSystem([In] string FileSystem);
    void SetRootName([In] string AName);
    void SetSelection([In] string Name);
    void Show();
    void ShowAs(TShowState ShowState);
    void ShowComponentHelp();
    /// <summary>
    /// All three out parameters must be assigned by an implementation before it returns, whichever
    /// result it reports.
    /// </summary>
    bool SpecialPropertyHelp([In] string Member, out string HelpFile, out string Context, out THelpType HelpType);
    IOTAFormEditor GetFormEditor();

    [Browsable(false)]
    IInteropCustomModule CustomModule
    {
        get;
    }
}
[
Guid("C41303AF-CAE3-11D3-AB47-00C04FB17A72"),
TUnitName("Elrevia.Vcl.Design.Designer")
]
public interface ITools
{
    bool ToolSelected();
}

[
ComVisible(true),
Guid("7C02BEED-CE7D-460B-A671-A00B36E116C9"),
TUnitName("Elrevia.Vcl.Design.Interop")
]
public interface IInteropVCLControl
{
    void CreateWnd();
    void DestroyWnd();
    void RecreateWnd();
    void SetControlHost([In] IInteropVCLControlHost AControlHost);
}

[
ComVisible(true),
Guid("27EDC5D0-79F8-48D8-9AA7-6814DC6013AB"),
TUnitName("Elrevia.Vcl.Design.Interop")
]
public interface IInteropVCLControlHost
{
	void SetHandle(IntPtr AHandle);
	bool HasParent();
	bool HasParentHandle();
	IntPtr GetParentHandle();
}
}
