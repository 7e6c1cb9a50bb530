/*
 * Design-time module for a windowed control used as a root. The first CreateDesignerForm overload
 * wraps the root in a TWinControlForm, turning on sizing when the module's attributes include
 * cmaVirtualSize. It then makes the root both the component container and a child of that form.
 * The host-form overload defers to an optional procedure in the WCtlForm unit and returns nulls
 * when none is set.
 */
namespace Elrevia.Vcl.Design.WCtlForm {
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.VCLEditors;

public class TWinControlCustomModule : TCustomModule, ICustomDesignForm, ICustomDesignForm80 {

  public void CreateDesignerForm(IDesigner Designer, System.ComponentModel.Component Root, out TCustomForm DesignForm, out TWinControl ComponentContainer) {
    DesignForm = new TWinControlForm(Designer, (this.GetAttributes() & (TCustomModuleAttributes.cmaVirtualSize)) != 0);
    // Root is cast without a check, so it must be a TWinControl.
    ComponentContainer = (TWinControl) Root;
    ComponentContainer.Parent = (TWinControlForm) DesignForm;
  }

  public void CreateDesignerForm(IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer) {
    if (Elrevia.Vcl.Design.WCtlForm.Unit.CreateDesignerFormProc != null) {
      Elrevia.Vcl.Design.WCtlForm.Unit.CreateDesignerFormProc(this, Designer, Root, out DesignForm, out ComponentContainer);
    }
    else {
      DesignForm = null;
      ComponentContainer = null;
    }
  }

  public TWinControlCustomModule(System.ComponentModel.Component ARoot, IDesigner ADesigner) : base(ARoot, ADesigner) {
  }
}
}
