/*
 * Registers the SQL components and their design-time support with the designer. Register is the
 * single entry point. It places six component classes on one palette page, then attaches property
 * editors, component editors, property categories, selection editors and tree sprigs to those
 * classes. The string constants are resource keys rather than display text. LoadResString resolves
 * them each time they are used, so what is shown follows the loaded resources.
 * SprigSQLImpliedConnectionName builds a dotted name from one of these keys. The file also defines
 * the TPropertyType enumeration.
 */
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design.Units
{
    public sealed class DbxCtrlsReg
    {
        /// <summary>
        /// Holds a key, not the prefix text; SprigSQLImpliedConnectionName turns it into text
        /// through LoadResString.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string cConnectionSprigPrefix = "Elrevia.Vcl.Design.DbxCtrlsReg:cConnectionSprigPrefix";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SDlgOpenCaption = "Elrevia.Vcl.Design.DbxCtrlsReg:TSQLMonitorFileNameProperty.Edit:SDlgOpenCaption";

        /// <summary>
        /// The position of each entry is its zero-based index, so "Table" is 1 and "ServerMethod"
        /// is 3; reordering the entries changes which name an index yields.
        /// </summary>
        internal static readonly string[] cSqlCommandTypes = new string[] { "Query", "Table", "StoredProc", "ServerMethod" };

        /// <summary>
        /// Formats "%s.%s" from the resolved prefix and AName. With a prefix text P and AName
        /// "Conn1", the result is "P.Conn1". An empty AName still yields P followed by a dot.
        /// </summary>
        internal static string SprigSQLImpliedConnectionName(string AName)
        {
            return Elrevia.Vcl.Units.SysUtils.Format("%s.%s", new object[] {
                Elrevia.Delphi.Units.System.LoadResString(typeof(DbxCtrlsReg), cConnectionSprigPrefix), AName });
        }

        public static void Register()
        {
            // Five component classes go onto the palette page whose caption comes from the srSQL
            // key in DsnDBCst.
            Elrevia.Vcl.Units.Classes.RegisterComponents(
                Elrevia.Delphi.Units.System.LoadResString(typeof(DsnDBCst), "Elrevia.Vcl.Design.DsnDBCst:srSQL"),
                new Elrevia.Delphi.TClass[] {
                    TSQLConnection.MetaTSQLConnection.Instance,
                    TSQLDataSet.MetaTSQLDataSet.Instance,
                    TSQLQuery.MetaTSQLQuery.Instance,
                    TSQLStoredProc.MetaTSQLStoredProc.Instance,
                    TSQLTable.MetaTSQLTable.Instance });

            // The monitor gets its own call but uses the same caption key, so it lands on the same
            // palette page as the five above.
            Elrevia.Vcl.Units.Classes.RegisterComponents(
                Elrevia.Delphi.Units.System.LoadResString(typeof(DsnDBCst), "Elrevia.Vcl.Design.DsnDBCst:srSQL"),
                new Elrevia.Delphi.TClass[] { TSQLMonitor.MetaTSQLMonitor.Instance });

            // Only the monitor's FileName string property gets this editor; the next line gives
            // the monitor its own node type in the component tree.
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLMonitor.MetaTSQLMonitor.Instance, "FileName", TSQLMonitorFileNameProperty.MetaTSQLMonitorFileNameProperty.Instance);
            TreeIntf.RegisterSprigType(TSQLMonitor.MetaTSQLMonitor.Instance, TSQLMonitorSprig.MetaTSQLMonitorSprig.Instance);

            // Each editor is bound by property type, owning class and property name, so a string
            // property with another name on TSQLConnection keeps the default editor.
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLConnection.MetaTSQLConnection.Instance, "DriverName", TSQLDriversProperty.MetaTSQLDriversProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLConnection.MetaTSQLConnection.Instance, "ConnectionName", TSQLConnectionsProperty.MetaTSQLConnectionsProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(TStrings), TSQLConnection.MetaTSQLConnection.Instance, "Params", TValueListProperty.MetaTValueListProperty.Instance);
            // A null class with an empty property name binds by type alone, so every TParams
            // property on any component uses this editor.
            DesignIntf.RegisterPropertyEditor(typeof(TParams), null, "", TParamsProperty.MetaTParamsProperty.Instance);

            // Binding to the base class TCustomSQLDataSet also covers classes derived from it. The
            // same holds for SchemaName and SortFieldNames below.
            DesignIntf.RegisterPropertyEditor(typeof(string), TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance, "CommandText", TSQLEditProperty.MetaTSQLEditProperty.Instance);
            // TableName, IndexName, IndexFieldNames and MasterFields get editors only on
            // TSQLTable.
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLTable.MetaTSQLTable.Instance, "TableName", TSQLTableNameProperty.MetaTSQLTableNameProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLStoredProc.MetaTSQLStoredProc.Instance, "StoredProcName", TSQLStoredProcNameProperty.MetaTSQLStoredProcNameProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLStoredProc.MetaTSQLStoredProc.Instance, "PackageName", TSQLPackageNameProperty.MetaTSQLPackageNameProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance, "SchemaName", TSQLSchemaNameProperty.MetaTSQLSchemaNameProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance, "SortFieldNames", TSQLSortFieldsNameProperty.MetaTSQLSortFieldsNameProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLTable.MetaTSQLTable.Instance, "IndexName", TSQLIndexNameProperty.MetaTSQLIndexNameProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLTable.MetaTSQLTable.Instance, "IndexFieldNames", TIdxColNamesProperty.MetaTIdxColNamesProperty.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(string), TSQLTable.MetaTSQLTable.Instance, "MasterFields", TSQLTableFieldLinkProperty.MetaTSQLTableFieldLinkProperty.Instance);

            // Four classes get component editors here; TSQLTable and TSQLMonitor get none.
            DesignIntf.RegisterComponentEditor(TSQLConnection.MetaTSQLConnection.Instance, TSQLConnectionEditor.MetaTSQLConnectionEditor.Instance);
            DesignIntf.RegisterComponentEditor(TSQLDataSet.MetaTSQLDataSet.Instance, TSqlDataSetEditor.MetaTSqlDataSetEditor.Instance);
            DesignIntf.RegisterComponentEditor(TSQLStoredProc.MetaTSQLStoredProc.Instance, TSqlStoredProcEditor.MetaTSqlStoredProcEditor.Instance);
            DesignIntf.RegisterComponentEditor(TSQLQuery.MetaTSQLQuery.Instance, TSqlQueryEditor.MetaTSqlQueryEditor.Instance);

            // All three calls use the same database category key. Patterns ending in "*" match by
            // prefix, so "Connect*" covers any property whose name starts with Connect.
            DesignIntf.RegisterPropertiesInCategory(
                Elrevia.Delphi.Units.System.LoadResString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"),
                TSQLConnection.MetaTSQLConnection.Instance,
                new string[] { "Connect*", "ServerName", "DriverName", "TransIsolation", "LoginPrompt", "Param*" });
            DesignIntf.RegisterPropertiesInCategory(
                Elrevia.Delphi.Units.System.LoadResString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"),
                TSQLDataSet.MetaTSQLDataSet.Instance,
                new string[] { "Command*", "DataSource", "Max*", "Param*", "SortFieldNames", "SQL*" });
            // The TSQLQuery list leaves out the Command* and SortFieldNames patterns used for
            // TSQLDataSet.
            DesignIntf.RegisterPropertiesInCategory(
                Elrevia.Delphi.Units.System.LoadResString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"),
                TSQLQuery.MetaTSQLQuery.Instance,
                new string[] { "DataSource", "Max*", "Param*", "SQL*" });

            // Selection editors are bound to the base dataset class and to the connection class.
            DesignIntf.RegisterSelectionEditor(TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance, TCustomSQLDataSetSelectionEditor.MetaTCustomSQLDataSetSelectionEditor.Instance);
            DesignIntf.RegisterSelectionEditor(TSQLConnection.MetaTSQLConnection.Instance, TSQLConnectionSelectionEditor.MetaTSQLConnectionSelectionEditor.Instance);
            // Each of these five classes gets its own sprig type, which sets how it appears in the
            // component tree.
            TreeIntf.RegisterSprigType(TSQLConnection.MetaTSQLConnection.Instance, TSQLConnectionSprig.MetaTSQLConnectionSprig.Instance);
            TreeIntf.RegisterSprigType(TSQLDataSet.MetaTSQLDataSet.Instance, TSqlDataSetSprig.MetaTSqlDataSetSprig.Instance);
            TreeIntf.RegisterSprigType(TSQLQuery.MetaTSQLQuery.Instance, TSQLQuerySprig.MetaTSQLQuerySprig.Instance);
            TreeIntf.RegisterSprigType(TSQLTable.MetaTSQLTable.Instance, TSQLTableSprig.MetaTSQLTableSprig.Instance);
            TreeIntf.RegisterSprigType(TSQLStoredProc.MetaTSQLStoredProc.Instance, TSQLStoredProcSprig.MetaTSQLStoredProcSprig.Instance);
        }
    }
}

namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// Stored as a byte with values 0 to 9 in declaration order; for example, typeDriverName is 3
    /// and typeTableName is 5, so inserting or reordering members changes those numbers.
    /// </summary>
    public enum TPropertyType : byte
    {
        typeSortFields,
        typeCommandText,
        typeKeyNames,
        typeDriverName,
        typeConnectionName,
        typeTableName,
        typeProcedureName,
        typeIndexName,
        typePackageName,
        typeSchemaName,
    }
}
