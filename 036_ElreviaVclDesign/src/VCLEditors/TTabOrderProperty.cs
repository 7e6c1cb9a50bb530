/*
 * Integer property editor for tab order whose GetAttributes returns an empty set, so none of the
 * flags the other editors here enable, such as multi-select or revert, apply.
 */
namespace Elrevia.Vcl.Design.VCLEditors {
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignEditors;

/// <summary>
/// Tab order property editor.
/// </summary>
public partial class TTabOrderProperty : TIntegerProperty {

  public override TPropertyAttributes GetAttributes() {
        // Hide the property
    return (TPropertyAttributes)0;
  }

  public TTabOrderProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {
  }
}

}
