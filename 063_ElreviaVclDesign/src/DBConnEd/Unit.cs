namespace Elrevia.Vcl.Design.DBConnEd {
  using System;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Elrevia.Vcl.SysUtils;
  public class Unit {
    [TResourceKeyString()]
    public const string SConnectionFormCaption = "Elrevia.Vcl.Design.DBConnEd:SConnectionFormCaption";
    [TResourceKeyString()]
    public const string SOneConnectionRequired = "Elrevia.Vcl.Design.DBConnEd:SOneConnectionRequired";
    /// <summary>
    /// A single shared form slot for the unit; nothing in the methods shown assigns it, since both
    /// dialogs use local forms.
    /// </summary>
    public static TConnEditForm ConnEditForm;
    [TResourceKeyString()]
    public const string SAll = "Elrevia.Vcl.Design.DBConnEd:SAll";
    [TResourceKeyString()]
    public const string SConfirmDelete = "Elrevia.Vcl.Design.DBConnEd:SConfirmDelete";
    [TResourceKeyString()]
    public const string SRenameConnection = "Elrevia.Vcl.Design.DBConnEd:SRenameConnection";
    [TResourceKeyString()]
    public const string SNewName = "Elrevia.Vcl.Design.DBConnEd:SNewName";
    [TResourceKeyString()]
    public const string SConnectSuccess = "Elrevia.Vcl.Design.DBConnEd:SConnectSuccess";
    [TResourceKeyString()]
    public const string SConnectFail = "Elrevia.Vcl.Design.DBConnEd:SConnectFail";
    [TResourceKeyString()]
    public const string SConnectionExists = "Elrevia.Vcl.Design.DBConnEd:SConnectionExists";
        
    /// <summary>
    /// Shows the connection picker and returns the chosen name, or an empty string when the dialog
    /// is not accepted.
    /// </summary>
    public static string GetConnectionName() {
      string result = null;
      TConnEditForm Form = new TConnEditForm(null);
      try {
        // A modal result of 1 counts as acceptance. Any other result, including a closed dialog,
        // yields an empty string rather than null, so callers can test the result for length
        // without a null check.
        if (Form.ShowModal() == 1) {
          result = Form.SelectedConnection;
        }
        else {
          result = "";
        }
      }
      finally {
        // The form has no owner, so it must be freed here; the finally block frees it even when
        // ShowModal throws.
        Form.Free();
      }
      return result;
    }
        
    /// <summary>
    /// Opens the connection editor on an existing connection component and reports whether the
    /// dialog was accepted.
    /// </summary>
    public static bool EditConnection(Elrevia.Vcl.SqlExpr.TSQLConnection AConnection) {
      bool result = false;
      // Both registry files are looked up before the form is built, so the dialog can list drivers
      // and connections. The false argument is passed as is to both calls.
      Elrevia.Vcl.SqlExpr.Unit.GetDriverRegistryFile(false);
      Elrevia.Vcl.SqlExpr.Unit.GetConnectionRegistryFile(false);
      TConnEditForm Form = new TConnEditForm(null);
      try {
        Form.SQLConnection = AConnection;
        // True only when the dialog closes with a modal result of 1. Any other close leaves the
        // caller's view that nothing was accepted.
        result = Form.ShowModal() == 1;
      }
      finally {
        // The form is freed in all cases. AConnection belongs to the caller and is only referenced
        // by the form, so it stays alive.
        Form.Free();
      }
      return result;
    }

    public static void Initialize() {
    }
    
    static Unit() {
      // Each unit's class constructor first forces the constructors of the units it depends on, so
      // their resources and globals exist before Initialize runs. Dropping one of these calls can
      // leave a dependency uninitialized when this unit is first touched.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DBConnAdmin.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.AddConn.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DBDrvEd.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SqlExpr.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ValEdit.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SqlConst.Unit).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
      Initialize();
    }
  }
}
