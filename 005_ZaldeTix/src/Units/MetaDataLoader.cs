/*
 * Copies database metadata collections into ADO.NET DataTables, and wraps DataTables or DataRows
 * as TDBXTable storage. FetchCollection and FetchOdbcCollection read the MetaData filter and call
 * the matching fetch method on the reader with the other filter values. They pass the fetched
 * table, together with a newly constructed DataTable, to ToStorage, which copies columns and rows
 * across and then closes the fetched table. MakeRowStorage and MakeTableStorage wrap an existing
 * row or table under a name key. The static constructor initializes the listed dependent types
 * before InitModule.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using System.Data;
using DelphiSystem = Elrevia.Delphi.Units.System;
namespace ZaldeTix.Units
{
    public sealed class MetaDataLoader
    {
        /// <summary>
        /// Initializes the metadata reader and writer, the ADO provider and reader types, typed
        /// table storage and dialect configuration before this loader's InitModule. Any type
        /// already initialized by another module is skipped at once.
        /// </summary>
        static MetaDataLoader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MetaDataLoader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ADOProviderContext).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXADOReaders).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DialectConfigurationSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            InitModule();
        }
        /// <summary>
        /// Builds a TDBXTable backed by Table and named after Collection, then fills it from
        /// Collection: first the column set, then the rows through CopyFrom, then AcceptChanges.
        /// The rows end up in the DataTable passed as Table. Collection is closed before the method
        /// returns, so the caller must use only the result afterwards.
        /// </summary>
        internal static TDBXTable ToStorage(DataTable Table, TDBXTable Collection)
        {
            TDBXTable result = new TDBXDataTableTable(Collection.DBXTableName, Table);
            // The column set is assigned before CopyFrom, so the copy runs against the column
            // definitions taken from Collection.
            result.Columns = Collection.CopyColumns();
            result.CopyFrom(Collection);
            result.AcceptChanges();
            // Collection is closed only after its columns and rows have been copied. If an earlier
            // step throws, this line is skipped and Collection stays open.
            Collection.Close();
            return result;
        }
        /// <summary>
        /// Dispatches on the MetaData filter to one of nineteen fetch methods, each paired with its
        /// own DataTable type, and converts the result through ToStorage. Each branch reads only
        /// the filter keys its fetch method takes. For example, MetaData "Indexes" with
        /// CatalogName, SchemaName and TableName set calls FetchIndexes with those three values and
        /// returns the rows in a TIndexesTable. Names are tested in order and the first match wins.
        /// </summary>
        internal static TDBXTable FetchCollection(TDBXBaseMetaDataReader Reader, TDBXFilterProps Filters)
        {
            TDBXTable Result;
            // Read once and compared against each name in turn; no fetch is made until a name
            // matches, so an unknown name causes no reader call.
            string MetaData = Filters["MetaData"];
            if (DelphiSystem.CompareStr(MetaData, "DataTypes") == 0) Result = ToStorage(new TDataTypesTable(), Reader.FetchDataTypes());
            else if (DelphiSystem.CompareStr(MetaData, "Catalogs") == 0) Result = ToStorage(new TCatalogsTable(), Reader.FetchCatalogs());
            else if (DelphiSystem.CompareStr(MetaData, "Schemas") == 0) Result = ToStorage(new TSchemasTable(), Reader.FetchSchemas(Filters["CatalogName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Tables") == 0) Result = ToStorage(new TTablesTable(), Reader.FetchTables(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"], Filters["TableType"]));
            else if (DelphiSystem.CompareStr(MetaData, "Views") == 0) Result = ToStorage(new TViewsTable(), Reader.FetchViews(Filters["CatalogName"], Filters["SchemaName"], Filters["ViewName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Synonyms") == 0) Result = ToStorage(new TSynonymsTable(), Reader.FetchSynonyms(Filters["CatalogName"], Filters["SchemaName"], Filters["SynonymName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Columns") == 0) Result = ToStorage(new TColumnsTable(), Reader.FetchColumns(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Indexes") == 0) Result = ToStorage(new TIndexesTable(), Reader.FetchIndexes(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"]));
            else if (DelphiSystem.CompareStr(MetaData, "IndexColumns") == 0) Result = ToStorage(new TIndexColumnsTable(), Reader.FetchIndexColumns(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"], Filters["IndexName"]));
            else if (DelphiSystem.CompareStr(MetaData, "ForeignKeys") == 0) Result = ToStorage(new TForeignKeysTable(), Reader.FetchForeignKeys(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"]));
            else if (DelphiSystem.CompareStr(MetaData, "ForeignKeyColumns") == 0) Result = ToStorage(new TForeignKeyColumnsTable(), Reader.FetchForeignKeyColumns(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"], Filters["ForeignKeyName"], Filters["PrimaryCatalogName"], Filters["PrimarySchemaName"], Filters["PrimaryTableName"], Filters["PrimaryKeyName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Procedures") == 0) Result = ToStorage(new TProceduresTable(), Reader.FetchProcedures(Filters["CatalogName"], Filters["SchemaName"], Filters["ProcedureName"], Filters["ProcedureType"]));
            else if (DelphiSystem.CompareStr(MetaData, "ProcedureSources") == 0) Result = ToStorage(new TProcedureSourcesTable(), Reader.FetchProcedureSources(Filters["CatalogName"], Filters["SchemaName"], Filters["ProcedureName"]));
            else if (DelphiSystem.CompareStr(MetaData, "ProcedureParameters") == 0) Result = ToStorage(new TProcedureParametersTable(), Reader.FetchProcedureParameters(Filters["CatalogName"], Filters["SchemaName"], Filters["ProcedureName"], Filters["ParameterName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Packages") == 0) Result = ToStorage(new TPackagesTable(), Reader.FetchPackages(Filters["CatalogName"], Filters["SchemaName"], Filters["PackageName"]));
            else if (DelphiSystem.CompareStr(MetaData, "PackageSources") == 0) Result = ToStorage(new TPackageSourcesTable(), Reader.FetchPackageSources(Filters["CatalogName"], Filters["SchemaName"], Filters["PackageName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Users") == 0) Result = ToStorage(new TUsersTable(), Reader.FetchUsers());
            else if (DelphiSystem.CompareStr(MetaData, "Roles") == 0) Result = ToStorage(new TRolesTable(), Reader.FetchRoles());
            else if (DelphiSystem.CompareStr(MetaData, "ReservedWords") == 0) Result = ToStorage(new TReservedWordsTable(), Reader.FetchReservedWords());
            else Result = null;
            // Null when MetaData matched none of the names; in that case no reader method was
            // called and no DataTable was created.
            return Result;
        }
        /// <summary>
        /// ODBC-shaped variant of FetchCollection that handles five collections only: Tables,
        /// Synonyms, Columns, Procedures and ProcedureParameters. The reader calls and filter keys
        /// are the same as in the matching FetchCollection branches; only the target DataTable type
        /// differs. Any other name, including ones FetchCollection accepts such as DataTypes,
        /// yields null.
        /// </summary>
        internal static TDBXTable FetchOdbcCollection(TDBXBaseMetaDataReader Reader, TDBXFilterProps Filters)
        {
            TDBXTable Result;
            string MetaData = Filters["MetaData"];
            if (DelphiSystem.CompareStr(MetaData, "Tables") == 0) Result = ToStorage(new TOdbcTablesTable(), Reader.FetchTables(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"], Filters["TableType"]));
            else if (DelphiSystem.CompareStr(MetaData, "Synonyms") == 0) Result = ToStorage(new TOdbcSynonymsTable(), Reader.FetchSynonyms(Filters["CatalogName"], Filters["SchemaName"], Filters["SynonymName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Columns") == 0) Result = ToStorage(new TOdbcColumnsTable(), Reader.FetchColumns(Filters["CatalogName"], Filters["SchemaName"], Filters["TableName"]));
            else if (DelphiSystem.CompareStr(MetaData, "Procedures") == 0) Result = ToStorage(new TOdbcProceduresTable(), Reader.FetchProcedures(Filters["CatalogName"], Filters["SchemaName"], Filters["ProcedureName"], Filters["ProcedureType"]));
            else if (DelphiSystem.CompareStr(MetaData, "ProcedureParameters") == 0) Result = ToStorage(new TOdbcProcedureParametersTable(), Reader.FetchProcedureParameters(Filters["CatalogName"], Filters["SchemaName"], Filters["ProcedureName"], Filters["ParameterName"]));
            else Result = null;
            return Result;
        }
        /// <summary>
        /// Wraps a DataRow under a key that names its table. The key is the owning table's
        /// TableName. When the row has no table, or that name compares equal to null, the key comes
        /// from the row's class name with a trailing "Row" removed.
        /// </summary>
        internal static TDBXTableRow MakeRowStorage(DataRow Item)
        {
            TDBXTableRow Result;
            string Key;
            // Item must not be null: this check only chooses where the key comes from, and the
            // fallback below calls Item.GetType().
            if (Item != null && Item.Table != null) Key = Item.Table.TableName;
            else Key = null;
            if (DelphiSystem.CompareStr(Key, null) == 0)
            {
                string ItemClassName = Item.GetType().Name;
                // Example: a row of class CustomersRow gives the key "Customers", since 12
                // characters minus the 3 of "Row" leaves 9. A class name that does not end in
                // "Row" leaves Key unchanged.
                if (ItemClassName.EndsWith("Row")) Key = ItemClassName.Substring(0, ItemClassName.Length - "Row".Length);
            }
            Result = new TDBXDataRowTable(Key, Item);
            return Result;
        }
        /// <summary>
        /// Wraps Table under its own TableName as the key. Unlike MakeRowStorage there is no
        /// fallback name, and Table must not be null because TableName is read first.
        /// </summary>
        internal static TDBXTable MakeTableStorage(DataTable Table)
        {
            TDBXTable Result;
            string Key = Table.TableName;
            Result = new TDBXDataTableTable(Key, Table);
            return Result;
        }
        public static void InitModule()
        {
        }
        private static class ModuleTypes
        {
            #region SV TMetaDataLoader
            internal static TMetaDataLoader TMetaDataLoader;
            #endregion
            #region SV TDBXFilterPropName
            internal static TDBXFilterPropName TDBXFilterPropName;
            #endregion
        }
    }
}
