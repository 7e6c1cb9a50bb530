/*
 * Opens the connection editor dialog modally, either to pick a connection name or to edit a given
 * TSQLConnection, and declares its resource-key strings. Each dialog is created with no owner for
 * one call and freed in a finally block, so its result is read before it is destroyed.
 */
using Elrevia.Delphi;
using ZaldeTix;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Microsoft.Win32;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace Elrevia.Vcl.Design.Units
{
  public sealed class DBConnEd
  {
    /// <summary>
    /// Each key value is the unit name, a colon, then the constant's own name.
    /// </summary>
    [TResourceKeyString()]
    public const string SConnectionFormCaption = "Elrevia.Vcl.Design.DBConnEd:SConnectionFormCaption";

    [TResourceKeyString()]
    public const string SOneConnectionRequired = "Elrevia.Vcl.Design.DBConnEd:SOneConnectionRequired";

    static public TConnEditForm ConnEditForm;
    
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
    
    public static string GetConnectionName()
    {
      TConnEditForm ConnEditForm = new TConnEditForm(null);
      try
      {
        if (ConnEditForm.ShowModal() == Controls.mrOk)
        {
          return ConnEditForm.SelectedConnection;
        }
        else
        {
          // Cancel yields an empty string, which a caller cannot tell apart from an empty
          // selection.
          return "";
        }
      }
      finally
      {
        ConnEditForm.Free();
      }
    }
    
    public static bool EditConnection(TSQLConnection AConnection)
    {
      // Both registry-file calls run before the form is created, so they happen even when the
      // dialog is later cancelled.
      SqlExpr.GetDriverRegistryFile(false);
      SqlExpr.GetConnectionRegistryFile(false);
      TConnEditForm ConnEditForm = new TConnEditForm(null);
      try
      {
        ConnEditForm.SQLConnection = AConnection;
        return ConnEditForm.ShowModal() == Controls.mrOk;
      }
      finally
      {
        ConnEditForm.Free();
      }
    }
    
    private DBConnEd()
    {
    }
  }
}
