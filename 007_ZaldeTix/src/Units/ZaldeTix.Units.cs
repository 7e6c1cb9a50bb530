/*
 * Sets up the ADO metadata units and converts metadata collections into DataTable-backed storage.
 * Each class's static constructor forces the class constructors of the types it depends on, in the
 * listed order, and then calls its initialization method. MetaDataLoader.FetchCollection reads the
 * collection name from the "MetaData" filter, calls the matching reader fetch with the other
 * filters, and hands the result to ToStorage, which copies it into a new typed table.
 * MakeRowStorage and MakeTableStorage build storage over existing DataRow or DataTable objects,
 * using ToCollectionIndex to turn a collection name into its numeric index. The six DBX...MetaData
 * classes each register one writer with TDBXMetaDataWriterFactory when they are first initialised.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
/// <summary>
/// Carries three resource key constants and the static setup for this unit; it has no instance
/// members, and its initialization hook is empty.
/// </summary>
public sealed class AdoMetaDataProvider
{
    /// <summary>
    /// Each value is a resource key made of the unit name, a colon and the key name, not the
    /// message text; the attribute tags the constant as such a key.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const string SNoProductNameFound = "ZaldeTix.AdoMetaDataProvider:SNoProductNameFound";
    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const string SNoDialectForProduct = "ZaldeTix.AdoMetaDataProvider:SNoDialectForProduct";
    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const string SDialectTypeNotFound = "ZaldeTix.AdoMetaDataProvider:SDialectTypeNotFound";
    /// <summary>
    /// Declares one field of each type the unit works with, which ties TAdoMetaDataProvider to this
    /// unit class.
    /// </summary>
    private sealed class UsedTypes
    {
        private ZaldeTix.TAdoMetaDataProvider TAdoMetaDataProvider;
    }
    /// <summary>
    /// Runs once, before the class is first used. Each call forces a dependency's class constructor
    /// in the order listed, so all of them have finished by the time initialization runs; a type
    /// that is already initialised returns at once.
    /// </summary>
    static AdoMetaDataProvider()
    {
        // Naming this class itself does not recurse: the runtime sees that its class constructor
        // is already running on this thread and returns.
        RuntimeHelpers.RunClassConstructor(typeof(AdoMetaDataProvider).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(ADOProviderContext).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataProvider).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXTableStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DataRowStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DataTableStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DialectConfigurationSection).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
        // Called last, so anything placed in the hook can rely on every dependency above.
        initialization();
    }
    public static void initialization()
    {
    }
}
/// <summary>
/// Static setup for the typed metadata table and row classes that MetaDataLoader fills.
/// </summary>
public sealed class ADOTypedTableStorage
{
    /// <summary>
    /// Names a table type and its row type for each of 22 metadata collections, one field per type.
    /// </summary>
    private sealed class UsedTypes
    {
        private ZaldeTix.TDataTypesTable TDataTypesTable;
        private ZaldeTix.TDataTypesRow TDataTypesRow;
        private ZaldeTix.TCatalogsTable TCatalogsTable;
        private ZaldeTix.TCatalogsRow TCatalogsRow;
        private ZaldeTix.TSchemasTable TSchemasTable;
        private ZaldeTix.TSchemasRow TSchemasRow;
        private ZaldeTix.TTablesTable TTablesTable;
        private ZaldeTix.TTablesRow TTablesRow;
        private ZaldeTix.TViewsTable TViewsTable;
        private ZaldeTix.TViewsRow TViewsRow;
        private ZaldeTix.TSynonymsTable TSynonymsTable;
        private ZaldeTix.TSynonymsRow TSynonymsRow;
        private ZaldeTix.TColumnsTable TColumnsTable;
        private ZaldeTix.TColumnsRow TColumnsRow;
        private ZaldeTix.TColumnConstraintsTable TColumnConstraintsTable;
        private ZaldeTix.TColumnConstraintsRow TColumnConstraintsRow;
        private ZaldeTix.TIndexesTable TIndexesTable;
        private ZaldeTix.TIndexesRow TIndexesRow;
        private ZaldeTix.TIndexColumnsTable TIndexColumnsTable;
        private ZaldeTix.TIndexColumnsRow TIndexColumnsRow;
        private ZaldeTix.TForeignKeysTable TForeignKeysTable;
        private ZaldeTix.TForeignKeysRow TForeignKeysRow;
        private ZaldeTix.TForeignKeyColumnsTable TForeignKeyColumnsTable;
        private ZaldeTix.TForeignKeyColumnsRow TForeignKeyColumnsRow;
        private ZaldeTix.TProceduresTable TProceduresTable;
        private ZaldeTix.TProceduresRow TProceduresRow;
        private ZaldeTix.TProcedureSourcesTable TProcedureSourcesTable;
        private ZaldeTix.TProcedureSourcesRow TProcedureSourcesRow;
        private ZaldeTix.TProcedureParametersTable TProcedureParametersTable;
        private ZaldeTix.TProcedureParametersRow TProcedureParametersRow;
        private ZaldeTix.TPackagesTable TPackagesTable;
        private ZaldeTix.TPackagesRow TPackagesRow;
        private ZaldeTix.TPackageProceduresTable TPackageProceduresTable;
        private ZaldeTix.TPackageProceduresRow TPackageProceduresRow;
        private ZaldeTix.TPackageProcedureParametersTable TPackageProcedureParametersTable;
        private ZaldeTix.TPackageProcedureParametersRow TPackageProcedureParametersRow;
        private ZaldeTix.TPackageSourcesTable TPackageSourcesTable;
        private ZaldeTix.TPackageSourcesRow TPackageSourcesRow;
        private ZaldeTix.TUsersTable TUsersTable;
        private ZaldeTix.TUsersRow TUsersRow;
        private ZaldeTix.TRolesTable TRolesTable;
        private ZaldeTix.TRolesRow TRolesRow;
        private ZaldeTix.TReservedWordsTable TReservedWordsTable;
        private ZaldeTix.TReservedWordsRow TReservedWordsRow;
    }
    /// <summary>
    /// Initialises System, DBXMetaDataNames and DBXMetaDataReader, in that order, before calling
    /// its empty hook.
    /// </summary>
    static ADOTypedTableStorage()
    {
        RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        initialization();
    }
    public static void initialization()
    {
    }
}
/// <summary>
/// Holds the static conversion helpers between metadata reader output, typed DataTables and
/// DataRows.
/// </summary>
public sealed class MetaDataLoader
{
    /// <summary>
    /// These are the same three key names as in AdoMetaDataProvider, but they carry this class's
    /// unit prefix, so the two sets share no value.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const string SNoProductNameFound = "ZaldeTix.MetaDataLoader:SNoProductNameFound";
    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const string SNoDialectForProduct = "ZaldeTix.MetaDataLoader:SNoDialectForProduct";
    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const string SDialectTypeNotFound = "ZaldeTix.MetaDataLoader:SDialectTypeNotFound";
    private sealed class UsedTypes
    {
        private ZaldeTix.TMetaDataLoader TMetaDataLoader;
        private ZaldeTix.TDBXFilterPropName TDBXFilterPropName;
    }
    /// <summary>
    /// Unlike AdoMetaDataProvider, this forces DBXMetaDataNames and ADOTypedTableStorage and leaves
    /// out DBXMetaDataProvider and DBXMetaDataWriterFactory. ADOTypedTableStorage is set up before
    /// the storage classes that follow it.
    /// </summary>
    static MetaDataLoader()
    {
        RuntimeHelpers.RunClassConstructor(typeof(MetaDataLoader).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(ADOProviderContext).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXTableStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DataRowStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DataTableStorage).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DialectConfigurationSection).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
        initialization();
    }
    /// <summary>
    /// Copies a fetched collection into the given typed DataTable and returns storage over that
    /// table, carrying over the source's collection index and name. Collection must also be a
    /// TDBXRowStorage, or the casts throw. It is closed here, so callers must not read from it
    /// afterwards.
    /// </summary>
    internal static ZaldeTix.TDBXTableStorage ToStorage(System.Data.DataTable Table, ZaldeTix.TDBXTableStorage Collection)
    {
        ZaldeTix.TDBXTableStorage storage = new ZaldeTix.TDataTableStorage(((ZaldeTix.TDBXRowStorage)Collection).MetaDataCollectionIndex, ((ZaldeTix.TDBXRowStorage)Collection).MetaDataCollectionName, Table);
        // Copying has to come before Close, because CopyFrom reads the rows out of Collection.
        storage.CopyFrom(Collection);
        // Accepts the copied contents as the table's current state before the storage is returned.
        storage.AcceptChanges();
        // ToStorage takes over the source collection and closes it, even though the caller may
        // still hold a reference.
        Collection.Close();
        return storage;
    }
    /// <summary>
    /// Builds storage for one metadata collection, chosen by the "MetaData" filter. Each branch
    /// creates a new typed table, calls the matching reader fetch with only the filter values that
    /// fetch takes, and passes both to ToStorage. For example, MetaData "Columns" with CatalogName,
    /// SchemaName and TableName set calls FetchColumns with those three values and returns storage
    /// over a new TColumnsTable.
    /// </summary>
    internal static ZaldeTix.TDBXTableStorage FetchCollection(ZaldeTix.TDBXBaseMetaDataReader Reader, ZaldeTix.TDBXFilterProps Filters)
    {
        ZaldeTix.TDBXTableStorage storage;
        // Only a name that CompareStr reports equal to a branch's literal selects that branch; the
        // chain is checked from top to bottom.
        string collectionName = ((ZaldeTix.TDBXStringStore)Filters).get_Strings("MetaData");
        if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "DataTypes") == 0)
        {
            // Collections without filters (DataTypes, Catalogs, Users, Roles and ReservedWords)
            // call the reader with no arguments and ignore every other filter key.
            storage = ToStorage(new ZaldeTix.TDataTypesTable(), Reader.FetchDataTypes());
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Catalogs") == 0)
        {
            storage = ToStorage(new ZaldeTix.TCatalogsTable(), Reader.FetchCatalogs());
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Schemas") == 0)
        {
            // Schemas narrows by CatalogName only.
            storage = ToStorage(new ZaldeTix.TSchemasTable(), Reader.FetchSchemas(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Tables") == 0)
        {
            // Tables and Procedures pass a type filter (TableType, ProcedureType) as a fourth
            // argument after the name filter.
            storage = ToStorage(new ZaldeTix.TTablesTable(), Reader.FetchTables(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("TableName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("TableType")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Views") == 0)
        {
            storage = ToStorage(new ZaldeTix.TViewsTable(), Reader.FetchViews(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("ViewName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Synonyms") == 0)
        {
            storage = ToStorage(new ZaldeTix.TSynonymsTable(), Reader.FetchSynonyms(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SynonymName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Columns") == 0)
        {
            storage = ToStorage(new ZaldeTix.TColumnsTable(), Reader.FetchColumns(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("TableName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Indexes") == 0)
        {
            storage = ToStorage(new ZaldeTix.TIndexesTable(), Reader.FetchIndexes(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("TableName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "IndexColumns") == 0)
        {
            // IndexColumns adds IndexName after the three table filters it shares with Columns,
            // Indexes and ForeignKeys.
            storage = ToStorage(new ZaldeTix.TIndexColumnsTable(), Reader.FetchIndexColumns(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("TableName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("IndexName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "ForeignKeys") == 0)
        {
            storage = ToStorage(new ZaldeTix.TForeignKeysTable(), Reader.FetchForeignKeys(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("TableName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "ForeignKeyColumns") == 0)
        {
            // ForeignKeyColumns takes the most filters, eight in this order: catalog, schema and
            // table of the referencing side, then the foreign key name, then catalog, schema and
            // table of the primary side, then the primary key name.
            storage = ToStorage(new ZaldeTix.TForeignKeyColumnsTable(), Reader.FetchForeignKeyColumns(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("TableName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("ForeignKeyName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("PrimaryCatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("PrimarySchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("PrimaryTableName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("PrimaryKeyName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Procedures") == 0)
        {
            storage = ToStorage(new ZaldeTix.TProceduresTable(), Reader.FetchProcedures(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("ProcedureName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("ProcedureType")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "ProcedureSources") == 0)
        {
            storage = ToStorage(new ZaldeTix.TProcedureSourcesTable(), Reader.FetchProcedureSources(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("ProcedureName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "ProcedureParameters") == 0)
        {
            // ProcedureParameters narrows by ParameterName as well as by procedure.
            storage = ToStorage(new ZaldeTix.TProcedureParametersTable(), Reader.FetchProcedureParameters(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("ProcedureName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("ParameterName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Packages") == 0)
        {
            storage = ToStorage(new ZaldeTix.TPackagesTable(), Reader.FetchPackages(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("PackageName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "PackageSources") == 0)
        {
            storage = ToStorage(new ZaldeTix.TPackageSourcesTable(), Reader.FetchPackageSources(((ZaldeTix.TDBXStringStore)Filters).get_Strings("CatalogName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("SchemaName"), ((ZaldeTix.TDBXStringStore)Filters).get_Strings("PackageName")));
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Users") == 0)
        {
            storage = ToStorage(new ZaldeTix.TUsersTable(), Reader.FetchUsers());
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "Roles") == 0)
        {
            storage = ToStorage(new ZaldeTix.TRolesTable(), Reader.FetchRoles());
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(collectionName, "ReservedWords") == 0)
        {
            storage = ToStorage(new ZaldeTix.TReservedWordsTable(), Reader.FetchReservedWords());
        }
        else
        {
            // An unknown collection name returns null and no reader call is made, so callers must
            // check the result for null.
            storage = null;
        }
        return storage;
    }
    /// <summary>
    /// Maps a collection name to a fixed integer index, checking the same 19 names in the same
    /// order as FetchCollection. For example, "Tables" gives 4 and "Indexes" gives 9. The values
    /// skip 8, 17 and 18, so they are not positions in this list, and any name not listed yields 0.
    /// </summary>
    internal static int ToCollectionIndex([System.Runtime.InteropServices.In]string CollectionName)
    {
        int index;
        if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "DataTypes") == 0)
        {
            index = 1;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Catalogs") == 0)
        {
            index = 2;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Schemas") == 0)
        {
            index = 3;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Tables") == 0)
        {
            index = 4;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Views") == 0)
        {
            index = 5;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Synonyms") == 0)
        {
            index = 6;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Columns") == 0)
        {
            index = 7;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Indexes") == 0)
        {
            index = 9;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "IndexColumns") == 0)
        {
            index = 10;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "ForeignKeys") == 0)
        {
            index = 11;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "ForeignKeyColumns") == 0)
        {
            index = 12;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Procedures") == 0)
        {
            index = 13;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "ProcedureSources") == 0)
        {
            index = 14;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "ProcedureParameters") == 0)
        {
            index = 15;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Packages") == 0)
        {
            index = 16;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "PackageSources") == 0)
        {
            index = 19;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Users") == 0)
        {
            index = 20;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "Roles") == 0)
        {
            index = 21;
        }
        else if (Elrevia.Delphi.Units.System.CompareStr(CollectionName, "ReservedWords") == 0)
        {
            index = 22;
        }
        else
        {
            // Changing an existing number changes the index stored by every row or table storage
            // built through MakeRowStorage or MakeTableStorage.
            index = 0;
        }
        return index;
    }
    /// <summary>
    /// Wraps a DataRow as row storage. The collection name comes from the row's table name when the
    /// row belongs to a table, and ToCollectionIndex turns that name into the index passed to
    /// TDataRowStorage.
    /// </summary>
    internal static ZaldeTix.TDBXRowStorage MakeRowStorage(System.Data.DataRow Item)
    {
        int index;
        ZaldeTix.TDBXRowStorage storage;
        string collectionName;
        if (Item != null && Item.Table != null)
        {
            collectionName = Item.Table.TableName;
        }
        else
        {
            collectionName = null;
        }
        // If no table name was found, the name falls back to the row's runtime type name minus a
        // trailing "Row". For example, a type named "ColumnsRow" gives "Columns" and index 7. A
        // type name that does not end in "Row" leaves collectionName as it was.
        if (Elrevia.Delphi.Units.System.CompareStr(collectionName, null) == 0)
        {
            string typeName = Item.GetType().Name;
            if (typeName.EndsWith("Row"))
            {
                collectionName = typeName.Substring(0, typeName.Length - "Row".Length);
            }
        }
        index = ToCollectionIndex(collectionName);
        storage = new ZaldeTix.TDataRowStorage(index, collectionName, Item);
        return storage;
    }
    /// <summary>
    /// Wraps a DataTable as table storage named after its TableName; a name outside
    /// ToCollectionIndex's list gets index 0. Unlike MakeRowStorage, it does not fall back to the
    /// type name.
    /// </summary>
    internal static ZaldeTix.TDBXTableStorage MakeTableStorage(System.Data.DataTable Table)
    {
        int index;
        ZaldeTix.TDBXTableStorage storage;
        string collectionName = Table.TableName;
        index = ToCollectionIndex(collectionName);
        storage = new ZaldeTix.TDataTableStorage(index, collectionName, Table);
        return storage;
    }
    public static void initialization()
    {
    }
}
/// <summary>
/// Registers the Interbase metadata writer: initialization hands RegisterWriter the string
/// "Interbase" together with a member of TDBXInterbaseMetaDataWriter.
/// </summary>
public sealed class DBXInterbaseMetaData
{
    public static void initialization()
    {
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(ZaldeTix.TDBXMetaDataWriterFactory.cg.iv, "Interbase", ZaldeTix.TDBXInterbaseMetaDataWriter.al.gz);
    }
    /// <summary>
    /// Forces the factory and writer class constructors first, so both are set up before
    /// RegisterWriter is called. Because a class constructor runs once, the registration also
    /// happens once, the first time this class is touched.
    /// </summary>
    static DBXInterbaseMetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataWriter).TypeHandle);
        initialization();
    }
}
/// <summary>
/// Same pattern as DBXInterbaseMetaData, registering with the string "Sybase SQL Server".
/// </summary>
public sealed class DBXSybaseASEMetaData
{
    public static void initialization()
    {
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(ZaldeTix.TDBXMetaDataWriterFactory.cg.iv, "Sybase SQL Server", ZaldeTix.TDBXSybaseASEMetaDataWriter.av.hi);
    }
    static DBXSybaseASEMetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASEMetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASEMetaDataWriter).TypeHandle);
        initialization();
    }
}
/// <summary>
/// Same pattern as DBXInterbaseMetaData, registering with the string "BlackfishSQL" and a member of
/// TDBXDataStoreMetaDataWriter.
/// </summary>
public sealed class DBXDataStoreMetaData
{
    public static void initialization()
    {
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(ZaldeTix.TDBXMetaDataWriterFactory.cg.iv, "BlackfishSQL", ZaldeTix.TDBXDataStoreMetaDataWriter.ag.gu);
    }
    static DBXDataStoreMetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXDataStoreMetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXDataStoreMetaDataWriter).TypeHandle);
        initialization();
    }
}
/// <summary>
/// Same pattern as DBXInterbaseMetaData, registering with the string "Informix Dynamic Server".
/// </summary>
public sealed class DBXInformixMetaData
{
    public static void initialization()
    {
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(ZaldeTix.TDBXMetaDataWriterFactory.cg.iv, "Informix Dynamic Server", ZaldeTix.TDBXInformixMetaDataWriter.aj.gx);
    }
    static DBXInformixMetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXInformixMetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXInformixMetaDataWriter).TypeHandle);
        initialization();
    }
}
/// <summary>
/// Same pattern as DBXInterbaseMetaData, registering with the string "Oracle".
/// </summary>
public sealed class DBXOracleMetaData
{
    public static void initialization()
    {
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(ZaldeTix.TDBXMetaDataWriterFactory.cg.iv, "Oracle", ZaldeTix.TDBXOracleMetaDataWriter.aq.he);
    }
    static DBXOracleMetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaDataWriter).TypeHandle);
        initialization();
    }
}
/// <summary>
/// Same pattern as DBXInterbaseMetaData, registering with the string "Adaptive Server Anywhere".
/// </summary>
public sealed class DBXSybaseASAMetaData
{
    public static void initialization()
    {
        ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(ZaldeTix.TDBXMetaDataWriterFactory.cg.iv, "Adaptive Server Anywhere", ZaldeTix.TDBXSybaseASAMetaDataWriter.at.hg);
    }
    /// <summary>
    /// As in the other writer units, the writer type is initialised before initialization registers
    /// it.
    /// </summary>
    static DBXSybaseASAMetaData()
    {
        RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaData).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaDataWriter).TypeHandle);
        initialization();
    }
}
}
