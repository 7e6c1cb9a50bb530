/*
 * Provides design-time property editors for SQL dataset, table, stored-procedure and connection
 * components. Subclasses set FPropType in Activate, and the shared TSQLStringProperty uses that
 * kind to choose the editor's attributes and to fill its drop-down list from the component's
 * connection. GetConnection finds that connection and opens it only when it has a name and
 * parameters, so lists stay empty for unconfigured components. TSQLEditProperty adds dialog
 * editing of command text and sort fields through the SQL and field editors. The monitor file-name
 * editor picks a file through an open dialog.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
using System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using Classes = Elrevia.Vcl.Classes.Unit;
using Windows = Elrevia.Vcl.Windows.Unit;
using Messages = Elrevia.Vcl.Messages.Unit;
using Variants = Elrevia.Vcl.Variants.Unit;
using Davignintf = Elrevia.Vcl.Design.DesignIntf.Unit;
using Dadesignconst = Elrevia.Vcl.Design.DesignConst.Unit;
using Database = Elrevia.Vcl.Db.Unit;
using Graphics = Elrevia.Vcl.Graphics.Unit;
using Controls = Elrevia.Vcl.Controls.Unit;
using Forms = Elrevia.Vcl.Forms.Unit;
using Dialogs = Elrevia.Vcl.Dialogs.Unit;
using StdCtrls = Elrevia.Vcl.StdCtrls.Unit;
using TypInfo = Elrevia.Vcl.TypInfo.Unit;
using System.Reflection;
using System.Runtime.InteropServices;
using DesignEditors = Elrevia.Vcl.Design.DesignEditors.Unit;

using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.FldProp;
using System.ComponentModel;
using Elrevia.Vcl.Db;
using Elrevia.Vcl.SqlExpr;
using Elrevia.Vcl.DBCommon;
using Elrevia.Vcl.Design.SqlEdit;
using Elrevia.Vcl.Design.FldEdit;

  public partial class TSQLStringProperty : Elrevia.Vcl.Design.FldProp.TDBStringProperty
  {
    /// <summary>
    /// Which list or dialog this editor provides; set in Activate and read by GetAttributes,
    /// GetValueList and Edit.
    /// </summary>
    internal TPropertyType FPropType;
    /// <summary>
    /// Connection returned by the last GetConnection call, kept for the list and editor calls that
    /// follow it.
    /// </summary>
    internal Elrevia.Vcl.SqlExpr.TSQLConnection FConnection;
    /// <summary>
    /// Command type of the edited dataset, read in TSQLEditProperty.Activate and consulted only for
    /// command-text editing.
    /// </summary>
    internal Elrevia.Vcl.SqlExpr.TSQLCommandType FCommandType;

  public override void Activate () {
  }

  public override DesignIntf.TPropertyAttributes GetAttributes () {

    // Sort fields and query command text are edited in a dialog; every other kind, including table
    // or procedure command text, is picked from a sorted drop-down list.
    if ((FPropType == TPropertyType.typeSortFields))
      return (Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes)(DesignIntf.TPropertyAttributes.paDialog | DesignIntf.TPropertyAttributes.paMultiSelect | DesignIntf.TPropertyAttributes.paRevertable);
    else if ((FPropType == TPropertyType.typeCommandText && FCommandType == TSQLCommandType.ctQuery))
      return (Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes)(DesignIntf.TPropertyAttributes.paDialog | DesignIntf.TPropertyAttributes.paMultiSelect | DesignIntf.TPropertyAttributes.paRevertable);
    else
      return (Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes)(DesignIntf.TPropertyAttributes.paValueList | DesignIntf.TPropertyAttributes.paMultiSelect | DesignIntf.TPropertyAttributes.paSortList);
  }

  public Elrevia.Vcl.SqlExpr.TSQLConnection GetConnection () {

    try {
      // Opening the connection can take time, so the wait cursor is shown and restored in the
      // finally block even if opening throws.
      Forms.Screen.Cursor = Controls.crHourGlass;
      System.ComponentModel.Component component = (System.ComponentModel.Component)(object)GetComponent(0);
      // For driver and connection name properties the edited component is itself the connection,
      // so it is returned unopened.
      if ((FPropType == TPropertyType.typeDriverName || FPropType == TPropertyType.typeConnectionName))
        return (Elrevia.Vcl.SqlExpr.TSQLConnection)component;
      else {
        Elrevia.Vcl.SqlExpr.TSQLConnection t;
        if ((component is Elrevia.Vcl.SqlExpr.TCustomSQLDataSet))
          t = ((Elrevia.Vcl.SqlExpr.TCustomSQLDataSet)(object)component).SQLConnection;
        else
          t = null;
        // A dataset's connection is opened only when it has a connection name and at least one
        // parameter; a dataset whose connection has an empty name yields null.
        if ((object)t != null && ((SysUtils.AnsiCompareText(t.ConnectionName, "") != 0) && (t.Params.Count > 0)))
          t.Open();
        else
          t = null;
        return t;
      }
    }
    finally {
      Forms.Screen.Cursor = Controls.crDefault;
    }
  }

  public override void GetValueList (Elrevia.Vcl.Classes.TStrings List) {
    System.String s;
    System.String tablename;
    try {
      Forms.Screen.Cursor = Controls.crHourGlass;
      FConnection = GetConnection();
      // Without a usable connection the list is left as passed in; the finally block still
      // restores the cursor.
      if ((object)FConnection == null) {
        return;
      }
      switch (FPropType) {
        case TPropertyType.typeIndexName :
          // Index names are looked up for the edited table's name within its schema.
          tablename = ((Elrevia.Vcl.SqlExpr.TSQLTable)(object)GetComponent(0)).TableName;
          s = ((Elrevia.Vcl.SqlExpr.TSQLTable)(object)GetComponent(0)).SchemaName;
          FConnection.GetIndexNames(tablename, s, List);
          break;
        case TPropertyType.typeKeyNames :
          System.Boolean wasactive;
          // The flag is true when the table was closed, so the table is closed again afterwards
          // only if this call opened it, and an already open table stays open.
          wasactive = !((Elrevia.Vcl.SqlExpr.TSQLTable)(object)GetComponent(0)).Active;
          ((Elrevia.Vcl.SqlExpr.TSQLTable)(object)GetComponent(0)).Active = true;
          ((Elrevia.Vcl.SqlExpr.TSQLTable)(object)GetComponent(0)).GetKeyFieldNames(List);
          if (wasactive)
            ((Elrevia.Vcl.SqlExpr.TSQLTable)(object)GetComponent(0)).Active = false;
          break;
        case TPropertyType.typeTableName :
          s = ((Elrevia.Vcl.SqlExpr.TSQLTable)(object)GetComponent(0)).SchemaName;
          FConnection.GetTableNames(List, s, false);
          break;
        case TPropertyType.typeProcedureName :
          System.String pkgname;
          pkgname = ((Elrevia.Vcl.SqlExpr.TSQLStoredProc)(object)GetComponent(0)).PackageName;
          s = ((Elrevia.Vcl.SqlExpr.TSQLStoredProc)(object)GetComponent(0)).SchemaName;
          FConnection.GetProcedureNames(pkgname, s, List);
          break;
        case TPropertyType.typePackageName :
          FConnection.GetPackageNames(List);
          break;
        case TPropertyType.typeDriverName :
          // Driver and connection names come from SqlExpr unit functions rather than from an
          // opened connection.
          SqlExpr.Unit.GetDriverNames(List, true);
          break;
        case TPropertyType.typeConnectionName :
          SqlExpr.Unit.GetConnectionNames(List, "", true);
          break;
        case TPropertyType.typeCommandText :
          s = ((Elrevia.Vcl.SqlExpr.TCustomSQLDataSet)(object)GetComponent(0)).SchemaName;
          // Table command text lists tables and stored-procedure command text lists procedures
          // with an empty package name; query command text, edited by dialog, adds nothing.
          if (FCommandType == TSQLCommandType.ctTable)
            FConnection.GetTableNames(List, s, false);
          else if (FCommandType == TSQLCommandType.ctStoredProc)
            FConnection.GetProcedureNames("", s, List);
          break;
        case TPropertyType.typeSortFields :
          break;
      }
    }
    finally {
      Forms.Screen.Cursor = Controls.crDefault;
    }
  }
	/// <summary>
	/// Runs the static constructor of the unit's Unit class before this editor type is first used;
	/// each class below repeats this step.
	/// </summary>
	static TSQLStringProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLStringProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLEditProperty : TSQLStringProperty
{
    internal System.String FTableName;

  public override void Activate () {
    FPropType = TPropertyType.typeCommandText;
    System.ComponentModel.Component component = (System.ComponentModel.Component)(object)GetComponent(0);
    // The command type is read through run-time type information, so any component with a
    // CommandType property works; a component without one is treated as a query.
    System.Reflection.MemberInfo propinfo = TypInfo.GetPropInfo(component.GetType(), "CommandType");
    FCommandType = propinfo != null ?
          (TSQLCommandType)TypInfo.GetOrdProp(component, propinfo) :
          TSQLCommandType.ctQuery;
  }

  /// <summary>
  /// Auto-completion is offered only when a connection was found and is connected.
  /// </summary>
  public override System.Boolean AutoFill () {
    FConnection = GetConnection();
    return (object)FConnection != null && FConnection.Connected;
  }

  /// <summary>
  /// Sort fields and queries open the SQL-aware dialogs; table and stored-procedure command text
  /// fall back to the inherited editor.
  /// </summary>
  public override void Edit () {
    if (FPropType == TPropertyType.typeSortFields || FCommandType == TSQLCommandType.ctQuery)
      EditSQLText();
    else
      base.Edit();
  }

  public virtual void EditSQLText () {
    System.String sq;
    System.String quc;
    System.String tname = "";
    // Dialog editing runs only when GetAttributes reports paDialog, which it does for sort fields
    // and query command text.
    if ((GetAttributes() & DesignIntf.TPropertyAttributes.paDialog) != 0) {
      try {
        Forms.Screen.Cursor = Controls.crHourGlass;
        // The current value is read first and passed by reference to the editors, which may
        // replace it.
        sq = GetStrValue();
        FConnection = GetConnection();
        if ((object)FConnection == null) {
          return;
        }
        try {
          System.ComponentModel.Component component;
          component = (System.ComponentModel.Component)(object)GetComponent(0);
          Elrevia.Vcl.SqlExpr.TCustomSQLDataSet q;
          q = component as Elrevia.Vcl.SqlExpr.TCustomSQLDataSet;
          // The dataset's quote character is handed to both editors.
          quc = q.GetQuoteChar();
          switch (FPropType) {
            case TPropertyType.typeSortFields :
              FTableName = "";
              // If the extraction throws, the exception is swallowed and FTableName keeps the raw
              // command text assigned just before it.
              try {
                FTableName = q.CommandText;
                FTableName = DBCommon.Unit.GetTableNameFromQuery(FTableName);
              }
              catch (Exception) {
              }
              // With a table name the field editor opens with the connection's field-name lookup
              // and a true result writes the edited list back; an empty table name raises a
              // database error instead.
              if (SysUtils.AnsiCompareText(FTableName, "") != 0) {
                if (FldEdit.Unit.EditFields(ref sq, FTableName, FConnection.GetFieldNames, quc))
                  SetStrValue(sq);
              }
              else
                Database.DatabaseError(((Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SqlConst.Unit), "Elrevia.Vcl.SqlConst:STableNameNotFound"))), null);
              break;
            default :
              // An empty command text leaves the table name empty for the SQL editor.
              if (SysUtils.AnsiCompareText(q.CommandText, "") != 0)
                tname = DBCommon.Unit.GetTableNameFromSQL(q.CommandText);
              // The editor receives the connection's table and field lookups and the dataset's
              // schema; the property changes only when it returns true.
              if (SqlEdit.Unit.EditSQL(ref sq, FConnection.GetTableNames, FConnection.GetFieldNames, tname, quc, null, q.SchemaName))
                SetStrValue(sq);
              break;
          }
        }
        finally {
        }
      }
      finally {
        Forms.Screen.Cursor = Controls.crDefault;
      }
    }
  }
	static TSQLEditProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLEditProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLTableNameProperty : TSQLStringProperty
{
  public override void Activate () {
    FPropType = TPropertyType.typeTableName;
  }

  /// <summary>
  /// Auto-completion of typed text is turned off for table names.
  /// </summary>
  public override System.Boolean AutoFill () {
    return false;
  }
	static TSQLTableNameProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLTableNameProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLIndexNameProperty : TSQLStringProperty
{
  public override void Activate () {
    FPropType = TPropertyType.typeIndexName;
  }
	static TSQLIndexNameProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLIndexNameProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TIdxColNamesProperty : TSQLStringProperty
{
  /// <summary>
  /// Lists the key field names of the edited table, which GetValueList gets by opening the table
  /// briefly.
  /// </summary>
  public override void Activate () {
    FPropType = TPropertyType.typeKeyNames;
  }
	static TIdxColNamesProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TIdxColNamesProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLDriversProperty : TSQLStringProperty
{
  public override void Activate () {
    FPropType = TPropertyType.typeDriverName;
  }
	static TSQLDriversProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLDriversProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLConnectionsProperty : TSQLStringProperty
{
  public override void Activate () {
    FPropType = TPropertyType.typeConnectionName;
  }
	static TSQLConnectionsProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLConnectionsProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLStoredProcNameProperty : TSQLStringProperty
{
  public override void Activate () {
    FPropType = TPropertyType.typeProcedureName;
  }

  /// <summary>
  /// Auto-completion of typed text is turned off for stored-procedure names.
  /// </summary>
  public override System.Boolean AutoFill () {
    return false;
  }
	static TSQLStoredProcNameProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLStoredProcNameProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLPackageNameProperty : TSQLStringProperty
{
  public override void Activate () {
    FPropType = TPropertyType.typePackageName;
  }

  public override System.Boolean AutoFill () {
    return false;
  }
	static TSQLPackageNameProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLPackageNameProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLMonitorFileNameProperty : Elrevia.Vcl.Design.DesignEditors.TStringProperty
{
  public override void Edit () {
    Elrevia.Vcl.Dialogs.TOpenDialog d;
    // The dialog is owned by the application object and freed in the finally block even if Execute
    // throws.
    d = new Elrevia.Vcl.Dialogs.TOpenDialog(Forms.Application);
    try {
      d.FileName = GetValue();
      d.Title = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DbxCtrlsReg:TSQLMonitorFileNameProperty.Edit:SDlgOpenCaption");
      d.Filter = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SqlConst.Unit), "Elrevia.Vcl.SqlConst:SDlgFilterTxt");
      // Only paths whose folder exists are accepted, and the chosen name is stored expanded to a
      // full path.
      d.Options = d.Options | Elrevia.Vcl.Dialogs.TOpenOptions.ofPathMustExist;
      if (d.Execute())
        SetValue(SysUtils.ExpandFileName(d.FileName));
    }
    finally {
      d.Free();
    }
  }

  /// <summary>
  /// Dialog and revert only, with no value list, so the file name is typed or picked through Edit.
  /// </summary>
  public override DesignIntf.TPropertyAttributes GetAttributes () {
    return (Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes)(DesignIntf.TPropertyAttributes.paDialog | DesignIntf.TPropertyAttributes.paRevertable);
  }
	static TSQLMonitorFileNameProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLMonitorFileNameProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}

public partial class TSQLSortFieldsNameProperty : TSQLEditProperty
{
  /// <summary>
  /// Only the property kind is set; this Activate does not read CommandType, so FCommandType keeps
  /// the value it already had and the sort-field branches are chosen by FPropType alone.
  /// </summary>
  public override void Activate () {
    FPropType = TPropertyType.typeSortFields;
  }
	static TSQLSortFieldsNameProperty () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DbxCtrlsReg.Unit).TypeHandle);
	}
  public TSQLSortFieldsNameProperty([In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) :
    base(ADesigner, APropCount)
  {
  }
}
}
