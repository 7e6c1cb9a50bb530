/*
 * Runs the SQL editor dialog for a dataset at design time and, on OK, writes the edited command
 * text, schema name and table scope back to it. If the user picked a connection other than the one
 * passed in, GetSqlConnection resolves it to a component the designer knows, creating one if
 * needed. The chosen connection's name and table scope are then copied onto that component.
 * Afterwards, connection objects in the form's combo box that are neither the new-entry marker nor
 * in the caller's list are freed.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Microsoft.Win32;
using System.ComponentModel;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace Elrevia.Vcl.Design.Units
{
  public sealed class DbxSqlEdit
  {
    static public TDBXSqlEditForm DbxSqlEditForm;
    
    /// <summary>
    /// Returns false only when con is a TSQLConnection equal to an item of SqlConnections. A null
    /// list, a null con or another type counts as new.
    /// </summary>
    internal static bool IsNewConnection(TList SqlConnections, object con)
    {
      bool Result = true;
      if ((SqlConnections != null) && (con != null) && (con is TSQLConnection))
      {
        for (int I = 0; I < SqlConnections.Count; I++)
        {
          if (object.Equals(SqlConnections.get_Items(I), con as TSQLConnection))
          {
            Result = false;
            break;
          }
        }
      }
      return Result;
    }
    
    public static bool EditSQL(string SQL, TList SqlConnections, TCustomSQLDataSet SqlDataSet, IDesigner ADesigner)
    {
      TDBXSqlEditForm DbxSqlEditForm = new TDBXSqlEditForm(null);
      TSQLConnection NewSqlConnection;
      bool Result;
      try
      {
        DbxSqlEditForm.LSqlDataSet = SqlDataSet;
        DbxSqlEditForm.LSqlConnections = SqlConnections;
        // The memo starts from the dataset's current command text, and the dataset is written only
        // on OK.
        DbxSqlEditForm.SQLMemo.Lines.Text = DbxSqlEditForm.LSqlDataSet.CommandText;
        Result = DbxSqlEditForm.ShowModal() == Controls.mrOk;
        if (Result)
        {
          DbxSqlEditForm.LSqlDataSet.SchemaName = DbxSqlEditForm.SchemaNameComboBox.Text;
          DbxSqlEditForm.LSqlDataSet.CommandText = DbxSqlEditForm.SQLMemo.Lines.Text;
          if (!object.Equals(DbxSqlEditForm.PassedInSqlConnection, DbxSqlEditForm.ActiveSqlConnection))
          {
            NewSqlConnection = GetSqlConnection(ADesigner, DbxSqlEditForm.LSqlDataSet, DbxSqlEditForm.ActiveSqlConnection);
            // Name and table scope are copied because the chosen connection may be a temporary
            // from the combo box, which the finally block frees.
            NewSqlConnection.ConnectionName = DbxSqlEditForm.ActiveSqlConnection.ConnectionName;
            DbxSqlEditForm.ActiveSqlConnection.TableScope = DbxSqlEditForm.GetTableScopes();
            NewSqlConnection.TableScope = DbxSqlEditForm.ActiveSqlConnection.TableScope;
            DbxSqlEditForm.LSqlDataSet.SQLConnection = NewSqlConnection;
          }
          else
          {
            if (DbxSqlEditForm.PassedInSqlConnection != null)
            {
              DbxSqlEditForm.PassedInSqlConnection.TableScope = DbxSqlEditForm.GetTableScopes();
            }
          }
        }
      }
      finally
      {
        // This also runs on cancel and on exceptions, so temporaries the form built are released
        // while connections in the caller's list survive.
        for (int I = 0; I < DbxSqlEditForm.ConnectionComboBox.Items.Count; I++)
        {
          if ((!object.Equals(DbxSqlEditForm.ConnectionComboBox.Items.get_Objects(I), DbxSqlEditForm.ConnectionNewEntry))
              && (IsNewConnection(SqlConnections, DbxSqlEditForm.ConnectionComboBox.Items.get_Objects(I))))
          {
            NewSqlConnection = DbxSqlEditForm.ConnectionComboBox.Items.get_Objects(I) as TSQLConnection;
            NewSqlConnection.Free();
          }
        }
        DbxSqlEditForm.Free();
      }
      return Result;
    }
    
    public static TSQLConnection GetSqlConnection([In] IDesigner Designer, TCustomSQLDataSet SqlDataSet, TSQLConnection SqlCon)
    {
      TMySqlConnectionEnum SQLConnProc;
      TSQLConnection NSqlCon = null;
      // SqlCon is reused only if the designer's enumeration holds that instance. Otherwise, or
      // when SqlCon is null, a new 1x1 component at 0,0 is created with the dataset's owner as its
      // owner.
      if (SqlCon != null)
      {
        SQLConnProc = new TMySqlConnectionEnum(TSQLConnection.MetaTSQLConnection.Instance, Designer);
        try
        {
          for (int I = 0; I < SQLConnProc.Count; I++)
          {
            if (object.Equals(SQLConnProc.get_Items(I) as TSQLConnection, SqlCon))
            {
              NSqlCon = SqlCon;
              break;
            }
          }
        }
        finally
        {
          SQLConnProc.Free();
        }
      }
      if ((NSqlCon == null) || (SqlCon == null))
      {
        NSqlCon = Designer.CreateComponent(TSQLConnection.MetaTSQLConnection.Instance, TComponentHelper.get_Owner(SqlDataSet), 0, 0, 1, 1) as TSQLConnection;
      }
      return NSqlCon;
    }
    
    private DbxSqlEdit()
    {
    }
  }
}
