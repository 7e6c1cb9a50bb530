/*
 * Shows a modal dialog that asks for a new connection name and driver. The ref arguments are
 * updated only when the user confirms with a non-empty name. The dialog is built for each call,
 * placed relative to the parent form, and freed in a finally block.
 */
using System;
using Elrevia.Delphi;
using ZaldeTix;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Microsoft.Win32;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design.Units
{
  public sealed class AddConn
  {
    static public TNewConnectionForm NewConnectionForm;
    
    public static bool GetNewConnectionName(TForm ParentForm, TStrings Drivers, ref string DefaultDriver, ref string Connection)
    {
      TNewConnectionForm NewConnectionForm = new TNewConnectionForm(ParentForm);
      bool Result;
      try
      {
        NewConnectionForm.DriverList.Items.Assign(Drivers);
        // The first entry of the copied driver list is removed, so it is never offered in this
        // dialog.
        NewConnectionForm.DriverList.Items.Delete(0);
        NewConnectionForm.DriverList.ItemIndex = NewConnectionForm.DriverList.Items.IndexOf(DefaultDriver);
        NewConnectionForm.Left = ParentForm.Left + 130;
        NewConnectionForm.Top = ParentForm.Top + 50;
        if ((NewConnectionForm.ShowModal() == Controls.mrOk) && !string.IsNullOrEmpty(NewConnectionForm.ConnectionName.Text))
        {
          Result = true;
          Connection = NewConnectionForm.ConnectionName.Text;
          DefaultDriver = NewConnectionForm.DriverList.Text;
        }
        else
        {
          Result = false;
        }
      }
      finally
      {
        NewConnectionForm.Free();
      }
      return Result;
    }
    
    private AddConn()
    {
    }
  }
}
