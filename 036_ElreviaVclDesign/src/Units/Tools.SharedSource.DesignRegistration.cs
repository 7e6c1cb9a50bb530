/*
 * Supplies design-time plumbing for forms, data modules, frames and windowed controls. IDERegister
 * activates the control class group, registers a custom module factory for each of four root
 * classes, and stores the two designer-form builders in DMForm.CreateDesignerFormProc and
 * WCtlForm.CreateDesignerFormProc. Each builder reads the InternalEmbeddedDesigner environment
 * option and either wraps the root in a TFormContainerForm with a sizer or returns nulls. Helpers
 * reject inserting a frame into a root that already holds its class, decide and perform sprig drag
 * and palette drops, and show a modal read-error dialog. Each unit class's static constructor
 * first runs its dependencies' static constructors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using Windows = Elrevia.Vcl.Units.Windows;
using Messages = Elrevia.Vcl.Units.Messages;
using Classes = Elrevia.Vcl.Units.Classes;
using Graphics = Elrevia.Vcl.Units.Graphics;
using Controls = Elrevia.Vcl.Units.Controls;
using Forms = Elrevia.Vcl.Units.Forms;
using Dialogs = Elrevia.Vcl.Units.Dialogs;
using Buttons = Elrevia.Vcl.Units.Buttons;
using ComCtrls = Elrevia.Vcl.Units.ComCtrls;
using StdCtrls = Elrevia.Vcl.Units.StdCtrls;
using ExtCtrls = Elrevia.Vcl.Units.ExtCtrls;
using Types = Elrevia.Vcl.Units.Types;
using Elrevia.Studio.ToolsAPI;
using Contnrs = Elrevia.Vcl.Units.Contnrs;
using TypInfo = Elrevia.Vcl.Units.TypInfo;
using ImgList = Elrevia.Vcl.Units.ImgList;
using Variants = Elrevia.Vcl.Units.Variants;
using Menus = Elrevia.Vcl.Units.Menus;
using WinUtils = Elrevia.Vcl.Units.WinUtils;

namespace Elrevia.Vcl.Design.Units {
public sealed class DMForm {
  /// <summary>
  /// Stays null until VclFormContainer.IDERegister stores DataModuleCreateDesignerForm here.
  /// </summary>
  public static DesignFormCreator CreateDesignerFormProc;

/// <summary>
/// Resource keys take the form TypeName:identifier and are looked up at run time through
/// LoadResString, as EnsureFrameNotInsertedInSelf does with SFrameInsertedInSelf.
/// </summary>
[TResourceKeyString]
public const string sControlInDataModule = "Elrevia.Vcl.Design.DMForm:sControlInDataModule";
/// <summary>
/// Runs the static constructors of the listed unit types in this order, so their shared state
/// exists before InitializeDataModuleUnits is called last.
/// </summary>
static DMForm() {
  RuntimeHelpers.RunClassConstructor(typeof(DMForm).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(VCLEditors).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
  InitializeDataModuleUnits();
}

public static void InitializeDataModuleUnits() {
}
}
public sealed class VclFormContainer {
public const string sFormViewIdentifier = "Elrevia.FormDesignerView";

[TResourceKeyString]
public const string sFrameAddToPalette = "Elrevia.Vcl.Design.VclFormContainer:sFrameAddToPalette";

[TResourceKeyString]
public const string sControlParentWrong = "Elrevia.Vcl.Design.VclFormContainer:sControlParentWrong";

[TResourceKeyString]
public const string sFormScreenPosition = "Elrevia.Vcl.Design.VclFormContainer:sFormScreenPosition";
internal static NativeFormList ContainerHook;

[TResourceKeyString]
public const string SClassNotApplicableInFrame = "Elrevia.Vcl.Design.VclFormContainer:SClassNotApplicableInFrame";

[TResourceKeyString]
public const string SFrameInsertedInSelf = "Elrevia.Vcl.Design.VclFormContainer:SFrameInsertedInSelf";
/// <summary>
/// Forwards a message to an earlier window procedure; SetLastError is set so
/// Marshal.GetLastWin32Error reports the Win32 error after a failed call.
/// </summary>
[DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto, SetLastError = true)]
[SuppressUnmanagedCodeSecurity]
[return: THandle]
internal static extern IntPtr CallWindowProc(IntPtr PrevWndFunc, [THandle] IntPtr Wnd, uint Msg, [THandle] IntPtr WParam, [THandle] IntPtr LParam);
/// <summary>
/// DMForm and WCtlForm are among the types initialized here, so their static fields exist before
/// IDERegister writes to them.
/// </summary>
static VclFormContainer() {
  RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(VCLEditors).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DesignerTypes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(TreeIntf).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Interop).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DMForm).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(WCtlForm).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
  InitializeFormContainer();
}

/// <summary>
/// Order matters for the last two lines: the builder delegates are only assigned here, so anything
/// reading DMForm or WCtlForm CreateDesignerFormProc before this call sees whatever value they held
/// before.
/// </summary>
public static void IDERegister() {
  Classes.ActivateClassGroup((ClassReference) TControl.ControlTypeToken.Instance);
  DesignIntf.RegisterCustomModule(TForm.FormClass.Instance, TCustomFormCustomModule.CustomFormModuleFactory.ark);
  DesignIntf.RegisterCustomModule(TDataModule.MetaTDataModule.Instance, TEmbeddedDataModuleCustomModule.EmbeddedDataModuleFactory.arn);
  DesignIntf.RegisterCustomModule(TWinControl.WinControlClass.Instance, TEmbeddedWinControlCustomModule.EmbeddedWinControlModuleFactory.arp);
  DesignIntf.RegisterCustomModule(TFrame.MetaTFrame.Instance, TFrameModule.FrameModuleFactory.arq);
  WCtlForm.CreateDesignerFormProc = new DesignFormFactory(WinControlCreateDesignerForm);
  DMForm.CreateDesignerFormProc = new DesignFormCreator(DataModuleCreateDesignerForm);
}

/// <summary>
/// Builds the embedded designer surface for a data module root; the caller receives the host
/// wrapper and the control that should receive dropped components.
/// </summary>
public static void DataModuleCreateDesignerForm(TCustomModule CustomModule, [In] IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer) {
TFormContainerForm this_FormContainerForm;
TDataModuleForm DataModuleForm;
Elrevia.Studio.ToolsAPI.IOTAService Service = (Elrevia.Studio.ToolsAPI.IOTAService)(ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)));
// The option value is unboxed straight to bool, so the option must hold a boolean for this cast to
// succeed.
if ((bool)((Elrevia.Studio.ToolsAPI.IOTAOptions)Service.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner")) {
    this_FormContainerForm = new TFormContainerForm(Designer);
    this_FormContainerForm.RootComponent = Root;
    DataModuleForm = new TDataModuleForm(Root, Designer);
    DataModuleForm.BorderStyle = TFormBorderStyle.bsNone;
    // RootControl is assigned before Control is parented and shown, and the sizer is given both
    // Designer and Control before ResizeControl runs.
    this_FormContainerForm.RootControl = DataModuleForm;
    this_FormContainerForm.Control.Parent = this_FormContainerForm;
    this_FormContainerForm.Control.Visible = true;
    this_FormContainerForm.SizerControl.Designer = Designer;
    this_FormContainerForm.SizerControl.Control = this_FormContainerForm.Control;
    this_FormContainerForm.SizerControl.ResizeControl();
    // FormResize runs only after the sizer has resized the control, so it sees the final
    // dimensions.
    DataModuleForm.FormResize(DataModuleForm);
    DesignForm = new DesignFormHost(this_FormContainerForm);
    // For a data module, components go into the TDataModuleForm's own Container, not into Root,
    // which is not reparented.
    ComponentContainer = DataModuleForm.Container;
    this_FormContainerForm.ComponentContainer = ComponentContainer;
}
 else {
    // With the option off, both outputs are null and nothing is created.
    DesignForm = null;
    ComponentContainer = null;
}
}
/// <summary>
/// Walks the ownership tree depth first and stops at the first exact class match. The check uses
/// object.Equals on the class reference, so a subclass does not count. Example: a frame owning a
/// panel that owns a button matches a search for the button's class at depth two.
/// </summary>
internal static bool ContainsComponentOfClass(System.ComponentModel.Component Owner, [In] [TAliasType(typeof(ClassReference))] ClassReference ComponentClass) {
if (object.Equals(Elrevia.Delphi.TObjectHelper.ClassType(Owner), ComponentClass)) return true;
int Count = TComponentHelper.get_ComponentCount(Owner);
for (int i = 0; i < Count; i++) {
  System.ComponentModel.Component Component = TComponentHelper.get_Components(Owner, i);
  if (ContainsComponentOfClass(Component, ComponentClass)) return true;
}

return false;
}

/// <summary>
/// Throws with the localized SFrameInsertedInSelf text when Root, or any component it owns at any
/// depth, has exactly Frame's class.
/// </summary>
internal static void EnsureFrameNotInsertedInSelf(System.ComponentModel.Component Root, System.ComponentModel.Component Frame) {
if (ContainsComponentOfClass(Root, Elrevia.Delphi.TObjectHelper.ClassType(Frame))) throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(VclFormContainer), SFrameInsertedInSelf));
}

/// <summary>
/// Builds the embedded designer for a windowed-control root; the cmaVirtualSize attribute bit of
/// the custom module is passed to TWinControlForm as a flag.
/// </summary>
public static void WinControlCreateDesignerForm(TCustomModule CustomModule, [In] IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer) {
TFormContainerForm this_FormContainerForm;
TWinControlForm this_WinControlForm;
Elrevia.Studio.ToolsAPI.IOTAService Service = (Elrevia.Studio.ToolsAPI.IOTAService)(ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)));
if ((bool)((Elrevia.Studio.ToolsAPI.IOTAOptions)Service.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner")) {
    this_FormContainerForm = new TFormContainerForm(Designer);
    this_FormContainerForm.RootComponent = Root;
    this_WinControlForm = new TWinControlForm(Designer, (CustomModule.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
    this_WinControlForm.BorderStyle = TFormBorderStyle.bsNone;
    this_FormContainerForm.RootControl = this_WinControlForm;
    this_FormContainerForm.Control.Parent = this_FormContainerForm;
    this_FormContainerForm.Control.Visible = true;
    this_FormContainerForm.SizerControl.Designer = Designer;
    this_FormContainerForm.SizerControl.Control = this_FormContainerForm.Control;
    this_FormContainerForm.SizerControl.ResizeControl();
    DesignForm = new DesignFormHost(this_FormContainerForm);
    // Unlike the data module case, Root itself is the component container; the cast throws if Root
    // is not a TWinControl, and Root is then reparented into the TWinControlForm.
    ComponentContainer = (TWinControl) Root;
    ComponentContainer.Parent = this_WinControlForm;
    this_FormContainerForm.ComponentContainer = ComponentContainer;
}
 else {
    // With the option off, both outputs are null and nothing is created.
    DesignForm = null;
    ComponentContainer = null;
}
}

public static void InitializeFormContainer() {
}
}
public sealed class VCLSprigs {
/// <summary>
/// Bit tested against ControlStyle by CanDragOver and CanPaletteOver; the AFromSprig item must have
/// it set to be a drop target.
/// </summary>
private const int AcceptsControlsStyle = 1;

static VCLSprigs() {
  RuntimeHelpers.RunClassConstructor(typeof(VCLSprigs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(TreeIntf).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
  InitializeSprigs();
}

/// <summary>
/// Reparents ATargetSprig's control into AFromSprig's item and keeps it inside the new parent's
/// client area. The result reflects only whether the parent differs, so it is true even when
/// DragDropTo refuses and nothing moves.
/// </summary>
internal static bool MoveItemIntoSprig(TSprig AFromSprig, TSprig ATargetSprig) {
// The cast runs before any check, so ATargetSprig must be a TControlSprig or this throws.
bool Result = !object.Equals(((TControlSprig) ATargetSprig).Parent, AFromSprig);
if (Result && ATargetSprig.DragDropTo(AFromSprig)) {
  var AControl = (TControl) ATargetSprig.Item;
  AControl.Parent = AFromSprig.Item as TWinControl;
  int NewX = AControl.Left;
  int NewY = AControl.Top;
  // Shifts the control left or up so its right and bottom edges fit. Example: client width 200,
  // Left 150, Width 80 gives 230 > 200, so NewX = 120. A control wider than the parent gets a
  // negative position, e.g. Width 250 gives NewX = -50.
  if (NewX + AControl.Width > AControl.Parent.ClientWidth) NewX = AControl.Parent.ClientWidth - AControl.Width;
  if (NewY + AControl.Height > AControl.Parent.ClientHeight) NewY = AControl.Parent.ClientHeight - AControl.Height;
  AControl.SetBounds(NewX, NewY, AControl.Width, AControl.Height);
}

return Result;
}

/// <summary>
/// The type test is evaluated first, so a non-control target returns false before AFromSprig's item
/// is cast to TControl; DragOverTo is consulted only when both earlier checks pass.
/// </summary>
internal static bool CanDragOver(TSprig AFromSprig, TSprig ATargetSprig) {
return ((ATargetSprig) is TControlSprig) && ((int) ((TControl) AFromSprig.Item).ControlStyle & AcceptsControlsStyle) != 0 && ATargetSprig.DragOverTo(AFromSprig) != false;
}

/// <summary>
/// Like CanDragOver but for a palette drop: the target kind must derive from either the control
/// sprig class or the windowed-control root sprig class, and the final say goes to PaletteOverTo
/// with the component class.
/// </summary>
internal static bool CanPaletteOver(TSprig AFromSprig, TSprig.SprigClass ATargetKind, [TAliasType(typeof(ClassReference))] ClassReference AComponentClass) {
return (TInformant.InheritsFrom(ATargetKind, TControlSprig.ControlSprigFactory.ars) || TInformant.InheritsFrom(ATargetKind, TWinControlRootSprig.WinControlRootSprigFactory.art)) && ((int) ((TControl) AFromSprig.Item).ControlStyle & AcceptsControlsStyle) != 0 && ATargetKind.PaletteOverTo(AFromSprig, AComponentClass) != false;
}

public static void InitializeSprigs() {
}
}
public sealed class FrmPrint {
/// <summary>
/// Shared dialog instance; nothing in this unit assigns it.
/// </summary>
public static TPrintFormDialog PrintFormDialog;
static FrmPrint() {
  RuntimeHelpers.RunClassConstructor(typeof(FrmPrint).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
  InitializePrintForm();
}

public static void InitializePrintForm() {
}
}
public sealed class FormRead {
public const byte mrIgnoreAll = 42;
static FormRead() {
  RuntimeHelpers.RunClassConstructor(typeof(FormRead).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
  InitializeFormRead();
}

/// <summary>
/// Shows the read-error dialog owned by Application and returns the button's modal result; the
/// dialog is freed even if formatting or ShowModal throws.
/// </summary>
public static TModalResult FormReadError([In] string Message) {
TModalResult Result = default(TModalResult);
var this_ReadErrorDlg = new TReadErrorDlg(Elrevia.Vcl.Units.Forms.Application);
try {
  // Label1's design-time caption serves as the format string, with Message as its single argument.
  this_ReadErrorDlg.Label1.Caption = SysUtils.Format(this_ReadErrorDlg.Label1.Caption, new object[] { Message } );
  Result = (TModalResult) this_ReadErrorDlg.ShowModal();
}
finally {
  this_ReadErrorDlg.Free();
}

return Result;
}

public static void InitializeFormRead() {
}
}
}
