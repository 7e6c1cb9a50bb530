/*
 * Filename property editor that opens a file dialog. Edit seeds the dialog with the current value,
 * the unit's filter and a help context, and requires that the path and file exist. It writes the
 * chosen name back only when the dialog is confirmed, and the dialog is freed in a finally block
 * on every path. TMPOpenDialog routes the dialog's help message to the application's help system
 * using that context.
 */
namespace Elrevia.Vcl.Design.VCLEditors {
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Design.DesignEditors;


/// <summary>
/// Multiple-use property editor.
/// </summary>
public partial class TMPFilenameProperty : TStringProperty {

  public override void Edit() {
    TMPOpenDialog Dialog = new TMPOpenDialog(Elrevia.Vcl.Forms.Unit.Application);
    try {
      Dialog.FileName = this.GetValue();
      Dialog.Filter = Unit.SMPOpenFilter;
      Dialog.HelpContext = (Elrevia.Vcl.Classes.THelpContext)0x61BC;
      Dialog.Options = Dialog.Options | (Elrevia.Vcl.Dialogs.TOpenOptions.ofShowHelp |
        Elrevia.Vcl.Dialogs.TOpenOptions.ofPathMustExist | Elrevia.Vcl.Dialogs.TOpenOptions.ofFileMustExist);
      // Cancelling the dialog leaves the property unchanged.
      if (Dialog.Execute()) {
        this.SetValue(Dialog.FileName);
      }
    }
    finally {
      Dialog.Free();
    }
  }
  
  public override TPropertyAttributes GetAttributes() {
    // paDialog makes the inspector offer a button that calls Edit.
    return TPropertyAttributes.paDialog | TPropertyAttributes.paRevertable;
  }

  public TMPFilenameProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {
  }
}


internal class TMPOpenDialog : TOpenDialog {

  protected override bool MessageHook(ref TMessage Msg) {
    bool Result = false;

    // A help request is handled only when a nonzero help context is set; otherwise the hook
    // returns false, reporting the message as unhandled.
    if (Msg.Msg == TCommonDialog.HelpMsg) {
      if ((int) HelpContext != 0) {
        Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1 /*HELP_CONTEXT*/, (int) HelpContext);
        Result = true;
      }
    }
    return Result;
  }

  public TMPOpenDialog(System.ComponentModel.Component AOwner) : base(AOwner) {
  }
}

}
