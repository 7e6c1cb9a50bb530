/*
 * Hooks the design environment up to embedded designer forms. IDERegister binds four module
 * classes to their custom-module types. It then stores WinControlCreateDesignerForm and
 * DataModuleCreateDesignerForm in the static proc fields of WCtlForm and DMForm, so those two
 * builders are reachable through those fields only after it runs. Each builder reads the
 * EmbeddedDesigner environment option. When the option is set, it wraps a borderless inner form in
 * a TFormContainerForm and returns a host wrapper plus the component container; otherwise it
 * returns null for both. A recursive exact-class check throws when a frame's class already occurs
 * in a container's ownership tree.
 */
namespace Elrevia.Vcl.Design.VclFormContainer;

using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignerTypes;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.DMForm;
using Elrevia.Vcl.Design.WCtlForm;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Variants;

public class Unit
{
  public const string sFormViewIdentifier = "Elrevia.FormDesignerView";
  [TResourceKeyString]
  public const string sFrameAddToPalette = "Elrevia.Vcl.Design.VclFormContainer:sFrameAddToPalette";
  [TResourceKeyString]
  public const string sControlParentWrong = "Elrevia.Vcl.Design.VclFormContainer:sControlParentWrong";
  #region Variables

  internal static TNativeVCLFormList aiy;

  #endregion

  [TResourceKeyString]
  public const string SClassNotApplicableInFrame = "Elrevia.Vcl.Design.VclFormContainer:SClassNotApplicableInFrame";
  [TResourceKeyString]
  public const string SFrameInsertedInSelf = "Elrevia.Vcl.Design.VclFormContainer:SFrameInsertedInSelf";
  [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static extern int a([In] nint p0, [In] [TAliasType(typeof(HWNDAttribute))] uint p1, [In] uint p2, [In] int p3, [In] int p4);
  public static void IDERegister()
  {
    Elrevia.Vcl.Classes.Unit.ActivateClassGroup(Elrevia.Vcl.Controls.TControl.gb.clb);
    Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModule(Elrevia.Vcl.Forms.TForm.gn.cln, TCustomFormCustomModule.ie.afl);
    Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModule(Elrevia.Vcl.Classes.TDataModule.MetaTDataModule.Instance, TDataModuleCustomModule.ii.afo);
    Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModule(Elrevia.Vcl.Controls.TWinControl.ga.cla, TWinControlCustomModule.ik.afq);
    Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModule(Elrevia.Vcl.Forms.TFrame.MetaTFrame.Instance, TFrameModule.il.afr);
    // Assigning the field replaces whatever proc it held before, so the most recent IDERegister
    // call decides which builder is used.
    WCtlForm.Unit.CreateDesignerFormProc = new(WinControlCreateDesignerForm);
    DMForm.Unit.CreateDesignerFormProc = new(DataModuleCreateDesignerForm);
  }
  public static void DataModuleCreateDesignerForm(TCustomModule CustomModule, [In] IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer)
  {
    TFormContainerForm l;
    DMForm.TDataModuleForm dmf;
    Elrevia.Studio.ToolsAPI.IOTAService i = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
    // The option value is unboxed to bool. When it is false, both out values are null and no form
    // is built.
    if ((bool)i.EnvironmentOptions.GetOptionValue("EmbeddedDesigner")) {
      l = new TFormContainerForm(Designer);
      l.wl = Root;
      dmf = new DMForm.TDataModuleForm(Root, Designer);
      dmf.BorderStyle = Elrevia.Vcl.Forms.TFormBorderStyle.bsNone;
      l.wj = dmf;
      l.Control.Parent = l;
      l.Control.Visible = true;
      l.a.Designer = Designer;
      l.a.Control = l.Control;
      // After the container sizes its control, the data module form's own FormResize is invoked
      // with itself as sender, a step the WinControl builder does not take.
      l.a.ResizeControl();
      dmf.FormResize(dmf);
      DesignForm = new TFormHostWrapper(l);
      // Components are placed in the data module form's Container rather than in Root, and that
      // same container is also stored on l.wk.
      ComponentContainer = dmf.Container;
      l.wk = ComponentContainer;
    }
    else {
      DesignForm = null;
      ComponentContainer = null;
    }
  }
  internal static bool a(System.ComponentModel.Component component, [In] [TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference classType)
  {
    // Only the exact class matches, so a descendant of classType returns false unless something it
    // owns matches. The recursion walks Components depth first: for A owning B owning C, C is
    // tested after A and B.
    if (System.Object.Equals(Elrevia.Delphi.TObjectHelper.ClassType(component), classType)) return true;
    int count = Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(component);
    for (int index = 0; index < count; index++) {
      if (a(Elrevia.Vcl.Classes.TComponentHelper.get_Components(component, index), classType)) return true;
    }
    return false;
  }
  internal static void a(System.ComponentModel.Component container, System.ComponentModel.Component frame)
  {
    // Throws with the SFrameInsertedInSelf resource text when the frame's class equals the
    // container's own class or the class of any component it owns at any depth. For example,
    // dropping a TFrame2 into a TFrame2, or into a form that already holds one, throws.
    if (a(container, Elrevia.Delphi.TObjectHelper.ClassType(frame))) throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), SFrameInsertedInSelf));
  }
  public static void WinControlCreateDesignerForm(TCustomModule CustomModule, [In] IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out Elrevia.Vcl.Controls.TWinControl ComponentContainer)
  {
    TFormContainerForm l;
    WCtlForm.TWinControlForm wcf;
    Elrevia.Studio.ToolsAPI.IOTAService i = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
    if ((bool)i.EnvironmentOptions.GetOptionValue("EmbeddedDesigner")) {
      l = new TFormContainerForm(Designer);
      l.wl = Root;
      // The mask is nonzero only when CustomModule reports cmaVirtualSize, so the inner form
      // receives true in exactly that case.
      wcf = new WCtlForm.TWinControlForm(Designer, ((CustomModule.GetAttributes()) & (TCustomModuleAttributes.cmaVirtualSize)) != 0);
      wcf.BorderStyle = Elrevia.Vcl.Forms.TFormBorderStyle.bsNone;
      l.wj = wcf;
      l.Control.Parent = l;
      l.Control.Visible = true;
      l.a.Designer = Designer;
      l.a.Control = l.Control;
      l.a.ResizeControl();
      DesignForm = new TFormHostWrapper(l);
      // The cast requires Root to be a TWinControl and throws InvalidCastException otherwise. Root
      // itself becomes the component container and is reparented into the borderless inner form.
      ComponentContainer = (Elrevia.Vcl.Controls.TWinControl)Root;
      ComponentContainer.Parent = wcf;
      l.wk = ComponentContainer;
    }
    else {
      DesignForm = null;
      ComponentContainer = null;
    }
  }
}
