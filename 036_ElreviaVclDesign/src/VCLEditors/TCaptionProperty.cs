/*
 * Property editor for caption-style strings: it keeps TStringProperty's text editing and reports
 * attributes for editing across a multi-selection, updating as text is typed, and reverting to the
 * inherited value.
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

public partial class TCaptionProperty : TStringProperty {

  public override TPropertyAttributes GetAttributes() {
    return TPropertyAttributes.paMultiSelect | TPropertyAttributes.paAutoUpdate | TPropertyAttributes.paRevertable;
  }

  public TCaptionProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {
  }
}

}
