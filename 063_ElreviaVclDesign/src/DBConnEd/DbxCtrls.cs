/*
 * Declares string-resource keys and a static start-up chain for two design-time units, and
 * registers the SQL components with the form designer. Register puts the connection, dataset and
 * monitor classes on the palette page named by the srSQL resource, then attaches property editors,
 * component editors, selection editors and database property categories to them. Each Unit class
 * has a static constructor that forces the type initializers of the units it depends on, in the
 * listed order, and then calls its empty Initialize. Reading only the const keys does not start
 * this chain, because C# inlines const values at compile time.
 */
namespace Elrevia.Vcl.Design.DsnDb {
  using System;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Db;
  using Elrevia.Vcl.Design.DSDesign;
  using Elrevia.Vcl.SysUtils;
  using Elrevia.Vcl.Windows;
  using Elrevia.Vcl.Messages;
  /// <summary>
  /// Holds the two resource keys for this unit and the ordered start-up of the units it depends on.
  /// </summary>
  public class Unit {
    /// <summary>
    /// Each key has the form namespace:name and is resolved at run time with LoadResString, as
    /// Register does with other keys; the text shown is the key, not the displayed message.
    /// </summary>
    [TResourceKeyString()]
    public const string SNoMasterFields = "Elrevia.Vcl.Design.DsnDb:SNoMasterFields";
    [TResourceKeyString()]
    public const string SParamsFields = "Elrevia.Vcl.Design.DsnDb:SParamsFields";

    /// <summary>
    /// Empty, but it is the last step of the static constructor, so any start-up code added here
    /// runs only after every listed dependency has been initialized.
    /// </summary>
    public static void Initialize() {
    }
    
    /// <summary>
    /// Runs once, on first access to a non-const static member or on the first instance. The const
    /// fields above do not trigger it.
    /// </summary>
    static Unit() {
      // RunClassConstructor runs a type initializer at most once; if a type has already been
      // initialized the call does nothing. So the order below only matters for units not yet
      // started.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Db.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DSDesign.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DSDefine.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
      // Called after all dependencies, so Initialize can rely on their static state being set up.
      Initialize();
    }
  }
}

namespace Elrevia.Vcl.Design.DbxCtrlsReg {
  using System;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Db;
  using Elrevia.Vcl.Design.ColnEdit;
  using Elrevia.Vcl.Design.DesignEditors;
  using Elrevia.Vcl.Design.DesignIntf;
  using Elrevia.Vcl.Design.DsnDBCst;
  using Elrevia.Vcl.Design.FldEdit;
  using Elrevia.Vcl.Design.FldLinks;
  using Elrevia.Vcl.Design.FldProp;
  using Elrevia.Vcl.Design.SqlEdit;
  using Elrevia.Vcl.Design.StrEdit;
  using Elrevia.Vcl.SqlExpr;
  using Elrevia.Vcl.SysUtils;
  using System.Runtime.CompilerServices;
  /// <summary>
  /// Byte-backed, with nine contiguous values from 0 to 8. A byte outside that range can still be
  /// cast to this type but matches no named member.
  /// </summary>
  public enum TPropertyType : byte {
    typeSortFields = 0,
    typeCommandText = 1,
    typeKeyNames = 2,
    typeDriverName = 3,
    typeConnectionName = 4,
    typeTableName = 5,
    typeProcedureName = 6,
    typeIndexName = 7,
    typePackageName = 8,
  }
  /// <summary>
  /// Registration unit for the SQL components: Register wires up the designer, and the static
  /// constructor brings up the units it uses first.
  /// </summary>
  public class Unit {
    [TResourceKeyString()]
    public const string cConnectionSprigPrefix = "Elrevia.Vcl.Design.DbxCtrlsReg:cConnectionSprigPrefix";
    /// <summary>
    /// The key carries a class and method segment before the final name, unlike
    /// cConnectionSprigPrefix above.
    /// </summary>
    [TResourceKeyString()]
    public const string SDlgOpenCaption = "Elrevia.Vcl.Design.DbxCtrlsReg:TSQLMonitorFileNameProperty.Edit:SDlgOpenCaption";
    /// <summary>
    /// Three names, indexed 0 to 2; index 3 or above throws IndexOutOfRangeException. The field is
    /// readonly, but its elements can still be reassigned.
    /// </summary>
    internal static readonly string[] DataSetKindNames = new string[] { "Query", "Table", "StoredProc" };
    
    /// <summary>
    /// Registers everything in one pass. Each registration names a component class by its
    /// MetaT…Instance, because the designer APIs take class references rather than instances.
    /// </summary>
    public static void Register() {
      // The palette page name is loaded from a resource, not written inline. Both
      // RegisterComponents calls use the same key, so the monitor goes on the same page as the
      // five classes registered here.
      Elrevia.Vcl.Classes.Unit.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit), "Elrevia.Vcl.Design.DsnDBCst:srSQL"), new ClassReference[] {
          Elrevia.Vcl.SqlExpr.TSQLConnection.MetaTSQLConnection.Instance,
          Elrevia.Vcl.SqlExpr.TSQLDataSet.MetaTSQLDataSet.Instance,
          Elrevia.Vcl.SqlExpr.TSQLQuery.MetaTSQLQuery.Instance,
          Elrevia.Vcl.SqlExpr.TSQLStoredProc.MetaTSQLStoredProc.Instance,
          Elrevia.Vcl.SqlExpr.TSQLTable.MetaTSQLTable.Instance});
      Elrevia.Vcl.Classes.Unit.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit), "Elrevia.Vcl.Design.DsnDBCst:srSQL"), new ClassReference[] {
          Elrevia.Vcl.SqlExpr.TSQLMonitor.MetaTSQLMonitor.Instance});
      // Each call passes a property type, a component class, a property name and a class reference
      // for the editor to use. Most match string-typed properties by exact name.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLMonitor.MetaTSQLMonitor.Instance, "FileName", TSQLMonitorFileNameProperty.r.bf);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLConnection.MetaTSQLConnection.Instance, "DriverName", TSQLDriversProperty.n.bb);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLConnection.MetaTSQLConnection.Instance, "ConnectionName", TSQLConnectionsProperty.o.bc);
      // Params is typed as TStrings, not string, so the type argument must match that type for
      // this registration to apply.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TStrings), Elrevia.Vcl.SqlExpr.TSQLConnection.MetaTSQLConnection.Instance, "Params", Elrevia.Vcl.Design.StrEdit.TValueListProperty.al.fs);
      // The only property-editor registration here with a null component class and an empty
      // property name; every other one names both.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Db.TParams), null, "", TQueryParamsProperty.ab.bp);
      // CommandText here and SortFieldNames below are registered against TCustomSQLDataSet, while
      // the table, procedure, package and index properties name the concrete TSQLTable or
      // TSQLStoredProc.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance, "CommandText", TSQLEditProperty.j.ax);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.MetaTSQLTable.Instance, "TableName", TSQLTableNameProperty.k.ay);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLStoredProc.MetaTSQLStoredProc.Instance, "StoredProcName", TSQLStoredProcNameProperty.p.bd);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLStoredProc.MetaTSQLStoredProc.Instance, "PackageName", TSQLPackageNameProperty.q.be);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance, "SortFieldNames", TSQLSortFieldsNameProperty.s.bg);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.MetaTSQLTable.Instance, "IndexName", TSQLIndexNameProperty.l.az);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.MetaTSQLTable.Instance, "IndexFieldNames", TIdxColNamesProperty.m.ba);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.MetaTSQLTable.Instance, "MasterFields", TSQLTableFieldLinkProperty.y.bm);
      // Component editors are registered for four classes; TSQLTable and TSQLMonitor get none in
      // this method.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLConnection.MetaTSQLConnection.Instance, TSQLConnectionEditor.u.bi);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLDataSet.MetaTSQLDataSet.Instance, TSqlDataSetEditor.v.bj);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLStoredProc.MetaTSQLStoredProc.Instance, TSqlStoredProcEditor.w.bk);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLQuery.MetaTSQLQuery.Instance, TSqlQueryEditor.x.bl);
      // The category name comes from a DesignIntf resource and is loaded again for each of the
      // three calls. Entries ending in * cover every property whose name starts with the text
      // before the star.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), Elrevia.Vcl.SqlExpr.TSQLConnection.MetaTSQLConnection.Instance, new string[] {
          "Connect*",
          "ServerName",
          "DriverName",
          "TransIsolation",
          "LoginPrompt",
          "Param*"});
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), Elrevia.Vcl.SqlExpr.TSQLDataSet.MetaTSQLDataSet.Instance, new string[] {
          "Command*",
          "DataSource",
          "Max*",
          "Param*",
          "SortFieldNames",
          "SQL*"});
      // TSQLQuery gets a narrower list than TSQLDataSet: it leaves out Command* and
      // SortFieldNames.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), Elrevia.Vcl.SqlExpr.TSQLQuery.MetaTSQLQuery.Instance, new string[] {
          "DataSource",
          "Max*",
          "Param*",
          "SQL*"});
      // Selection editors are keyed on TCustomSQLDataSet and TSQLConnection.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditor(Elrevia.Vcl.SqlExpr.TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance, TCustomSQLDataSetSelectionEditor.z.bn);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditor(Elrevia.Vcl.SqlExpr.TSQLConnection.MetaTSQLConnection.Instance, TSQLConnectionSelectionEditor.aa.bo);
    }

    public static void Initialize() {
    }
    
    /// <summary>
    /// Same pattern as the other unit: forces the dependency initializers in listed order, then
    /// calls Initialize. The list includes DBConnEd, SqlConst, Forms and Controls as well as the
    /// editor units named in the using directives.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FldLinks.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FldProp.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Db.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SqlExpr.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DBCommon.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ColnEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StrEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.SqlEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FldEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DBConnEd.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SqlConst.Unit).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
      // Runs after all twenty-one dependency initializers above.
      Initialize();
    }
  }
}
