/*
 * Design-time module for data modules: it limits which component classes may be dropped on the
 * root and supplies the form that hosts the designer. The first CreateDesignerForm overload builds
 * a TDataModuleForm around the root and returns that form's scroll box as the container for placed
 * components. The host-form overload defers to a procedure pointer in the DMForm unit, if one is
 * set.
 */
namespace Elrevia.Vcl.Design.DMForm {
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

public class TDataModuleCustomModule : TCustomModule, ICustomDesignForm, ICustomDesignForm80 {

  public override bool ValidateComponentClass(ClassReference ComponentClass) {
    // A class passes only if the base module accepts it and it does not descend from the class
    // named TCONTROL, so controls are refused on a data module.
    return base.ValidateComponentClass(ComponentClass) && !Elrevia.Vcl.Design.DesignEditors.Unit.ClassInheritsFrom(ComponentClass, "TCONTROL");
  }

  public void CreateDesignerForm(IDesigner Designer, System.ComponentModel.Component Root, out TCustomForm DesignForm, out TWinControl ComponentContainer) {
    TDataModuleForm DMForm;
		DMForm = new TDataModuleForm(Root, Designer);
		DesignForm = DMForm;
    ComponentContainer = DMForm.GetContainer();
  }

  public void CreateDesignerForm(IDesigner Designer, System.ComponentModel.Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer) {
    if (Elrevia.Vcl.Design.DMForm.Unit.CreateDesignerFormProc != null) {
      Elrevia.Vcl.Design.DMForm.Unit.CreateDesignerFormProc(this, Designer, Root, out DesignForm, out ComponentContainer);
    }
    else {
      // When no procedure is installed, callers get null for both the form and the container.
      DesignForm = null;
			ComponentContainer = null;
    }
  }

  public TDataModuleCustomModule(System.ComponentModel.Component ARoot, IDesigner ADesigner) : base(ARoot, ADesigner) {
  }
}
}
