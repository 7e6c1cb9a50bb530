namespace Elrevia.Vcl.Design.FIRecov;

using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Design.ComponentDesigner;

public class Unit
{
  /// <summary>
  /// Bring up recovery dialog. <br />
  /// <ul><li>If user selects Delete we set Result to rrDelete</li>
  /// <li>If User selects Rename we set Result to rrRename and set
  /// ComponentName to the new name of the component</li>
  /// <li>If user selects Create set Result to rrCreate</li>
  /// <li>Otherwise set Result to rrCancel</li>
  /// </ul>
  /// </summary>
  public static Elrevia.Vcl.Design.ComponentDesigner.TRecoveryResult FormInheritenceRecovery([In] string FormName, [In] string AncestorFormName, ref string ComponentName, [In] string Names, bool RecoveringFrame)
  {
    TRecoverFormInheritence txt;
    Elrevia.Vcl.Design.ComponentDesigner.TRecoveryResult result;
    // Owned by Application but freed in the finally block, so each call makes a new dialog.
    txt = new TRecoverFormInheritence(Elrevia.Vcl.Forms.Unit.Application);
    try {
      txt.Setup(FormName, AncestorFormName, ComponentName, Names, RecoveringFrame);
      // Stays rrCancel unless OK is pressed with a box checked. If no box is checked, OK gives
      // rrCancel as well.
      result = Elrevia.Vcl.Design.ComponentDesigner.TRecoveryResult.rrCancel;
      if (txt.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk) {
        // The checks are read in order Delete, Rename, Create, and the first one checked wins.
        if (txt.DeletedCheck.get_Checked()) result = Elrevia.Vcl.Design.ComponentDesigner.TRecoveryResult.rrDelete;
        else if (txt.RenamedCheck.get_Checked()) {
          result = Elrevia.Vcl.Design.ComponentDesigner.TRecoveryResult.rrRename;
          // ComponentName changes only for rrRename. In every other case it keeps the value passed
          // in.
          ComponentName = txt.RenameText.Text;
        }

        else if (txt.CreateCheck.get_Checked()) result = Elrevia.Vcl.Design.ComponentDesigner.TRecoveryResult.rrCreate;
      }
    }
    finally {
      txt.Free();
    }
    return result;
  }
}
