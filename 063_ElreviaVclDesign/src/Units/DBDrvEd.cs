/*
 * Shows the driver settings dialog modally, 130 pixels right of and 50 below the parent form's
 * top-left corner, then frees it.
 */
using Elrevia.Delphi;
using ZaldeTix;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Microsoft.Win32;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;


namespace Elrevia.Vcl.Design.Units
{
  public sealed class DBDrvEd
  {
    [TResourceKeyString()]
    public const string SDriverFormCaption = "Elrevia.Vcl.Design.DBDrvEd:SDriverFormCaption";

    static public TDriverSettingsForm DriverSettingsForm;
    
    public static void EditDriverSettings(TForm ParentForm)
    {
      TDriverSettingsForm DriverSettingsForm = new TDriverSettingsForm(ParentForm);
      try
      {
        DriverSettingsForm.Left = ParentForm.Left + 130;
        DriverSettingsForm.Top = ParentForm.Top + 50;
        // The modal result is ignored, and nothing is reported back to the caller.
        DriverSettingsForm.ShowModal();
      }
      finally
      {
        DriverSettingsForm.Free();
      }
    }
    
    private DBDrvEd()
    {
    }
  }
}
