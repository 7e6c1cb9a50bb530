/*
 * Provides the metadata layer for one database product, made of a factory, readers and writers.
 * The command factory hands out a reader. That reader answers some metadata requests with empty
 * tables that have the standard columns, and answers the rest by running CALL statements against
 * DB_ADMIN procedures through the inherited fetch logic. The custom reader base checks the server
 * version before most requests: when the version string sorts below "08" it throws or returns an
 * empty table, and it builds the data-type catalog from store type codes and per-row boolean
 * columns. The writer creates its own reader and changes how SQL type text is built for
 * wide-string and blob types. Static constructors force the matching unit class constructors to
 * run, and one unit class registers the writer class under the product name at start-up and
 * unregisters it at exit.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ZaldeTix.Units;

namespace ZaldeTix
{
  /// <summary>
  /// Factory used by the metadata command layer; each CreateMetaDataReader call builds a new,
  /// independent reader instance with no shared state.
  /// </summary>
  [Elrevia.Delphi.TUnitName("ZaldeTix.DBXDataStoreReadOnlyMetaData")]
  public class TDBXDataStoreMetaDataCommandFactory : TDBXMetaDataCommandFactory
  {
    public override TDBXMetaDataReader CreateMetaDataReader() {
      TDBXMetaDataReader Result;
      Result = new TDBXDataStoreMetaDataReader();
      return Result;
    }

    /// <summary>
    /// Returns the same product string as the reader's GetProductName and the name the writer is
    /// registered under in DBXDataStoreMetaData, so all three must be changed together.
    /// </summary>
    public override string GetProductName() {
      string Result;
      Result = "BlackfishSQL";
      return Result;
    }
    /// <summary>
    /// Forces the class constructor of the unit type named here to run before this class is first
    /// used, so that unit's dependency setup has already happened.
    /// </summary>
    static TDBXDataStoreMetaDataCommandFactory() {
      RuntimeHelpers.RunClassConstructor( typeof(ZaldeTix.Units.DBXDataStoreReadOnlyMetaData).TypeHandle);
    }
  }

  /// <summary>
  /// Concrete reader: collections the store has no objects for come back as empty cursors with the
  /// standard column layout, and every other collection is served by the inherited fetch code using
  /// the CALL texts returned below.
  /// </summary>
  [Elrevia.Delphi.TUnitName("ZaldeTix.DBXDataStoreMetaDataReader")]
  public class TDBXDataStoreMetaDataReader : TDBXDataStoreCustomMetaDataReader
  {
    /// <summary>
    /// Returns zero rows but keeps the Catalogs column set, so callers that read columns by name or
    /// position still get a well-formed table.
    /// </summary>
    public override TDBXTable FetchCatalogs() {
      TDBXTable Result;
      {
        TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
        Result = new TDBXEmptyTableCursor("Catalogs", VT);
      }
      return Result;
    }

    /// <summary>
    /// All three filter arguments are ignored; the result is always an empty cursor with the
    /// Synonyms columns.
    /// </summary>
    public override TDBXTable FetchSynonyms( [In] string CatalogName,  [In] string SchemaName,  [In] string SynonymName) {
      TDBXTable Result;
      {
        TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
        Result = new TDBXEmptyTableCursor("Synonyms", VT);
      }
      return Result;
    }

    public override TDBXTable FetchColumnConstraints( [In] string CatalogName,  [In] string SchemaName,  [In] string TableName) {
      TDBXTable Result;
      {
        TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
        Result = new TDBXEmptyTableCursor("ColumnConstraints", VT);
      }
      return Result;
    }

    /// <summary>
    /// Packages, package procedures, package procedure parameters and package sources follow the
    /// same pattern: every filter argument is ignored and an empty cursor named after the
    /// collection is returned.
    /// </summary>
    public override TDBXTable FetchPackages( [In] string CatalogName,  [In] string SchemaName,  [In] string PackageName) {
      TDBXTable Result;
      {
        TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
        Result = new TDBXEmptyTableCursor("Packages", VT);
      }
      return Result;
    }

    public override TDBXTable FetchPackageProcedures( [In] string CatalogName,  [In] string SchemaName,  [In] string PackageName, [In] string ProcedureName,  [In] string ProcedureType) {
      TDBXTable Result;
      {
        TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
        Result = new TDBXEmptyTableCursor("PackageProcedures", VT);
      }
      return Result;
    }

    public override TDBXTable FetchPackageProcedureParameters( [In] string CatalogName,  [In] string SchemaName,  [In] string PackageName,  [In] string ProcedureName,  [In] string ParameterName) {
      TDBXTable Result;
      {
        TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
        Result = new TDBXEmptyTableCursor("PackageProcedureParameters", VT);
      }
      return Result;
    }

    public override TDBXTable FetchPackageSources( [In] string CatalogName,  [In] string SchemaName,  [In] string PackageName) {
      TDBXTable Result;
      {
        TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
        Result = new TDBXEmptyTableCursor("PackageSources", VT);
      }
      return Result;
    }
    /// <summary>
    /// Protected counterpart of the factory's product name; keep both strings identical.
    /// </summary>
    protected override string GetProductName() {
      string Result;
      Result = "BlackfishSQL";
      return Result;
    }

    /// <summary>
    /// Each GetSqlFor text is a stored-procedure CALL whose colon-prefixed placeholders carry the
    /// filter values; placeholder names and argument order have to line up with the DB_ADMIN
    /// procedure's parameters.
    /// </summary>
    protected override string GetSqlForSchemas() {
      string Result;
      Result = "CALL DB_ADMIN.GET_SCHEMAS(:CATALOG_NAME)";
      return Result;
    }

    protected override string GetSqlForTables() {
      string Result;
      // Beyond the catalog, schema and table filters, this call carries five more placeholders
      // named after object kinds, so the inherited code must supply a value for each of them.
      Result = "CALL DB_ADMIN.GET_TABLES_EXT(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,:TABLES,:VIEWS,:SYSTEM_TABLES,:SYSTEM_VIEWS,:SYNONYMS)";
      return Result;
    }

    protected override string GetSqlForViews() {
      string Result;
      Result = "CALL DB_ADMIN.GET_VIEWS(:CATALOG_NAME,:SCHEMA_NAME,:VIEW_NAME)";
      return Result;
    }

    protected override string GetSqlForColumns() {
      string Result;
      // The fourth argument is the literal NULL rather than a placeholder, so no value is ever
      // bound for it.
      Result = "CALL DB_ADMIN.GET_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,NULL)";
      return Result;
    }

    protected override string GetSqlForIndexes() {
      string Result;
      Result = "CALL DB_ADMIN.GET_INDEXES(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME)";
      return Result;
    }

    protected override string GetSqlForIndexColumns() {
      string Result;
      Result = "CALL DB_ADMIN.GET_INDEX_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,:INDEX_NAME)";
      return Result;
    }

    protected override string GetSqlForForeignKeys() {
      string Result;
      Result = "CALL DB_ADMIN.GET_FOREIGN_KEYS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME)";
      return Result;
    }

    protected override string GetSqlForForeignKeyColumns() {
      string Result;
      Result = "CALL DB_ADMIN.GET_FOREIGN_KEY_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:TABLE_NAME,:FOREIGN_KEY_NAME,:PRIMARY_CATALOG_NAME,:PRIMARY_SCHEMA_NAME,:PRIMARY_TABLE_NAME,:PRIMARY_KEY_NAME)";
      return Result;
    }

    protected override string GetSqlForProcedures() {
      string Result;
      Result = "CALL DB_ADMIN.GET_PROCEDURES(:CATALOG_NAME,:SCHEMA_NAME,:PROCEDURE_NAME,:PROCEDURE_TYPE)";
      return Result;
    }

    protected override string GetSqlForProcedureSources() {
      string Result;
      // Reuses the GET_PROCEDURES call used for procedure listings, but with the procedure-type
      // argument fixed to NULL instead of bound from a placeholder.
      Result = "CALL DB_ADMIN.GET_PROCEDURES(:CATALOG_NAME,:SCHEMA_NAME,:PROCEDURE_NAME,NULL)";
      return Result;
    }

    protected override string GetSqlForProcedureParameters() {
      string Result;
      Result = "CALL DB_ADMIN.GET_PROCEDURE_COLUMNS(:CATALOG_NAME,:SCHEMA_NAME,:PROCEDURE_NAME,:PARAMETER_NAME)";
      return Result;
    }

    protected override string GetSqlForUsers() {
      string Result;
      // Users, roles, data types and keywords are fetched with argument-free calls, so nothing is
      // bound for them.
      Result = "CALL DB_ADMIN.GET_USERS()";
      return Result;
    }

    protected override string GetSqlForRoles() {
      string Result;
      Result = "CALL DB_ADMIN.GET_ROLES()";
      return Result;
    }

    protected override string GetSqlForDataTypes() {
      string Result;
      // PopulateDataTypes reads this call's result by column position, so any change in its column
      // order shifts every ordinal used there.
      Result = "CALL DB_ADMIN.GET_DATATYPES()";
      return Result;
    }

    protected override string GetSqlForReservedWords() {
      string Result;
      Result = "CALL DB_ADMIN.GET_KEYWORDS()";
      return Result;
    }
    static TDBXDataStoreMetaDataReader() {
      RuntimeHelpers.RunClassConstructor( typeof(ZaldeTix.Units.DBXDataStoreMetaDataReader).TypeHandle);
    }
  }

  /// <summary>
  /// Version-aware base reader: most fetch overrides call FailIfVersion7 before delegating to the
  /// inherited implementation, and the data-type catalog is built here from the DB_ADMIN data-type
  /// call.
  /// </summary>
  [Elrevia.Delphi.TUnitName("ZaldeTix.DBXDataStoreMetaDataReader")]
  public class TDBXDataStoreCustomMetaDataReader : TDBXBaseMetaDataReader
  {
    /// <summary>
    /// Cached comparison of Version with "08": zero means not yet computed or equal, negative means
    /// a version-7 server.
    /// </summary>
    internal int FVersion7;
    /// <summary>
    /// Type codes found in column 1 of the data-type result; MapDataStoreType translates them to
    /// driver type constants, and codes with no constant here, such as 8 or 9, reach its default
    /// branch.
    /// </summary>
    public const byte ByteType = 2;
    public const byte ShortType = 3;
    public const byte IntType = 4;
    public const byte LongType = 5;
    public const byte FloatType = 6;
    public const byte DoubleType = 7;
    public const byte BigdecimalType = 10;
    public const byte BooleanType = 11;
    public const byte BinaryStreamType = 12;
    public const byte DateType = 13;
    public const byte TimeType = 14;
    public const byte TimestampType = 15;
    public const byte StringType = 16;
    public const byte ObjectType = 17;
    public const byte ByteArrayType = 18;

    /// <summary>
    /// Only the "GetDatabase" command is version-checked here; a nil command or any other name goes
    /// straight to the base implementation.
    /// </summary>
    public override TDBXTable FetchCollection( [In] string MetaDataCommand) {
      TDBXTable Result;
      // Ordinal comparison is case-sensitive, so "getdatabase" does not trigger the version check.
      if (!DBXPlatform.StringIsNil(MetaDataCommand)) { if (System.String.CompareOrdinal(MetaDataCommand, "GetDatabase") == 0) {
          FailIfVersion7();
        }
      }
      Result = base.FetchCollection(MetaDataCommand);
      return Result;
    }

    public override TDBXTable FetchDataTypes() {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchDataTypes();
      return Result;
    }

    public override TDBXTable FetchSchemas( [In] string Catalog) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchSchemas(Catalog);
      return Result;
    }

    /// <summary>
    /// Unlike most fetches, tables do not throw on a version-7 server: an empty cursor with the
    /// standard Tables layout is returned, so a table listing shows nothing instead of failing.
    /// </summary>
    public override TDBXTable FetchTables( [In] string Catalog,  [In] string Schema,  [In] string TableName,  [In] string TableType) {
      TDBXTable Result;
      if (Version7) {
        {
          TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreateTablesColumns();
          Result = new TDBXEmptyTableCursor("Tables", VT);
        }
      }
      else {
        Result = base.FetchTables(Catalog, Schema, TableName, TableType);
      }
      return Result;
    }

    public override TDBXTable FetchViews( [In] string Catalog,  [In] string Schema,  [In] string View) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchViews(Catalog, Schema, View);
      return Result;
    }

    /// <summary>
    /// Same rule as FetchTables: a version-7 server yields an empty Columns cursor instead of an
    /// error.
    /// </summary>
    public override TDBXTable FetchColumns( [In] string Catalog,  [In] string Schema,  [In] string Table) {
      TDBXTable Result;
      if (Version7) {
        {
          TDBXValueType[] VT = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
          Result = new TDBXEmptyTableCursor("Columns", VT);
        }
      }
      else {
        Result = base.FetchColumns(Catalog, Schema, Table);
      }
      return Result;
    }

    public override TDBXTable FetchIndexes( [In] string Catalog,  [In] string Schema,  [In] string Table) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchIndexes(Catalog, Schema, Table);
      return Result;
    }

    public override TDBXTable FetchIndexColumns( [In] string Catalog,  [In] string Schema,  [In] string Table,  [In] string Index) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchIndexColumns(Catalog, Schema, Table, Index);
      return Result;
    }

    public override TDBXTable FetchForeignKeys( [In] string Catalog,  [In] string Schema,  [In] string Table) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchForeignKeys(Catalog, Schema, Table);
      return Result;
    }

    public override TDBXTable FetchForeignKeyColumns( [In] string Catalog,  [In] string Schema,  [In] string Table,  [In] string ForeignKeyName,  [In] string PrimaryCatalog,  [In] string PrimarySchema,
       [In] string PrimaryTable,  [In] string PrimaryKeyName) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchForeignKeyColumns(Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName);
      return Result;
    }

    public override TDBXTable FetchProcedures( [In] string Catalog,  [In] string Schema,  [In] string ProcedureName,  [In] string ProcedureType) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchProcedures(Catalog, Schema, ProcedureName, ProcedureType);
      return Result;
    }

    public override TDBXTable FetchProcedureSources( [In] string Catalog,  [In] string Schema,  [In] string Procedure) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchProcedureSources(Catalog, Schema, Procedure);
      return Result;
    }

    public override TDBXTable FetchProcedureParameters( [In] string Catalog,  [In] string Schema,  [In] string Procedure,  [In] string Parameter) {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchProcedureParameters(Catalog, Schema, Procedure, Parameter);
      return Result;
    }

    public override TDBXTable FetchUsers() {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchUsers();
      return Result;
    }

    public override TDBXTable FetchRoles() {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchRoles();
      return Result;
    }

    public override TDBXTable FetchReservedWords() {
      TDBXTable Result;
      FailIfVersion7();
      Result = base.FetchReservedWords();
      return Result;
    }
    /// <summary>
    /// Fills Hash, keyed by type name, and Types from the data-type call; Descr is not read. A name
    /// already in Hash is skipped, so the first accepted row for a name wins, while a row rejected
    /// by its version range is never recorded, so a later row with the same name can still be
    /// taken.
    /// </summary>
    protected override void PopulateDataTypes( [In] TDBXObjectStore Hash,  [In] ArrayList Types,  [In] TDBXDataTypeDescription[] Descr) {
      int NOVERRIDES;
      // The data-type call has no placeholders, so it runs with null parameter arguments.
      TDBXTable cursor = Context.ExecuteQuery(SqlForDataTypes, null, null);
      while (cursor.InBounds()) {
        string DataStoreName = ((TDBXWritableValueList)cursor)[0].AsString;
        // The start version comes from column 20 and the stop version from column 19, the reverse
        // of the order they are read in here.
        string VersionStart = ((TDBXWritableValueList)cursor)[20].AsString;
        string VersionStop = ((TDBXWritableValueList)cursor)[19].AsString;
        if (!Hash.ContainsKey(DataStoreName)) {
          // A row is skipped when its start version is non-empty and CompareVersion returns
          // negative for it; a nil or empty start version never excludes a row. Each skip advances
          // the cursor before continue, otherwise the loop would re-read the same row without end.
          if (!DBXPlatform.StringIsNil(VersionStart)) { if ((VersionStart.Length != 0) && CompareVersion(VersionStart) < 0) {
              cursor.Next();
              continue;
            }
          }
          // Symmetric upper bound: a non-empty stop version for which CompareVersion returns
          // positive excludes the row.
          if (!DBXPlatform.StringIsNil(VersionStop)) { if ((VersionStop.Length != 0) && CompareVersion(VersionStop) > 0) {
              cursor.Next();
              continue;
            }
          }
          // A null type code becomes 0, which MapDataStoreType sends to the default BlobType; a
          // null size becomes -1, and null prefix, suffix, parameter and literal texts become
          // null.
          int DbxType = MapDataStoreType(GetInt32(cursor, 1, 0));
          long Size = GetInt64(cursor, 2, -1);
          string Prefix = GetAsString(cursor, 3, null);
          string Suffix = GetAsString(cursor, 4, null);
          int MinScale = ((TDBXWritableValueList)cursor)[16].AsInt16;
          int MaxScale = ((TDBXWritableValueList)cursor)[17].AsInt16;
          string CreateParameters = GetAsString(cursor, 22, null);
          string LiteralPrefix = GetAsString(cursor, 23, null);
          // NOVERRIDES collects one bit per true boolean column, with null counting as false.
          // Example: if only columns 6 and 9 are true, the value is 0x1 | 0x4 = 0x5. Column 8 sets
          // 0x8 and column 9 sets 0x4, so bit order does not follow column order.
          NOVERRIDES = 0;
          if (GetBoolean(cursor, 6, false)) {
            NOVERRIDES |= 0x1;
          }
          if (GetBoolean(cursor, 7, false)) {
            NOVERRIDES |= 0x2;
          }
          if (GetBoolean(cursor, 8, false)) {
            NOVERRIDES |= 0x8;
          }
          if (GetBoolean(cursor, 9, false)) {
            NOVERRIDES |= 0x4;
          }
          if (GetBoolean(cursor, 10, false)) {
            NOVERRIDES |= 0x10;
          }
          if (GetBoolean(cursor, 11, false)) {
            NOVERRIDES |= 0x20;
          }
          if (GetBoolean(cursor, 12, false)) {
            NOVERRIDES |= 0x40;
          }
          if (GetBoolean(cursor, 13, false)) {
            NOVERRIDES |= 0x80;
          }
          if (GetBoolean(cursor, 14, false)) {
            NOVERRIDES |= 0x100;
          }
          if (GetBoolean(cursor, 15, false)) {
            NOVERRIDES |= 0x200;
          }
          if (GetBoolean(cursor, 18, false)) {
            NOVERRIDES |= 0x400;
          }
          if (GetBoolean(cursor, 21, false)) {
            NOVERRIDES |= 0x800;
          }
          if (GetBoolean(cursor, 24, false)) {
            NOVERRIDES |= 0x1000;
          }
          // Wide-string and blob types always get 0x10000, whatever the row's flags; the writer's
          // MakeSqlDataType also treats these two types specially.
          if ((DbxType == TDBXDataTypes.WideStringType) || (DbxType == TDBXDataTypes.BlobType)) {
            NOVERRIDES |= 0x10000;
          }
          TDBXDataTypeDescription datatype;
          datatype = new TDBXDataTypeDescription(DataStoreName, DbxType, Size, Prefix, 
          Suffix, MinScale, MaxScale, CreateParameters, LiteralPrefix, VersionStop, 
          VersionStart, NOVERRIDES);
          // Hash and Types receive the same description object, so a lookup by name and the
          // ordered list refer to one instance.
          Hash[DataStoreName] = datatype;
          Types.Add(datatype);
        }
        cursor.Next();
      }
      // Closes then frees the cursor; FreeAndNil takes an object reference, so the cursor goes
      // through a temporary and is cast back, leaving the local null.
      cursor.Close();
      object FreedCursor = cursor;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil( ref FreedCursor);
      cursor = FreedCursor as TDBXTable;
    }

    /// <summary>
    /// Example: Version "07.50" compares below "08", caches a negative value and reports true;
    /// "08.00" sorts above "08", caches a positive value and reports false on this and later calls.
    /// </summary>
    protected internal bool IsVersion7() {
      bool Result;
      if (FVersion7 == 0) {
        FVersion7 = Elrevia.Vcl.Units.SysUtils.WideCompareStr(Version, "08");
      }
      Result = FVersion7 < 0;
      return Result;
    }

    /// <summary>
    /// Example: code 16 (StringType) maps to WideStringType; codes 12 (BinaryStreamType) and 18
    /// (ByteArrayType) both map to BlobType, and an unlisted code such as 9 also becomes BlobType.
    /// </summary>
    internal int MapDataStoreType( [In] int DatastoreType) {
      int Result;
      switch (DatastoreType) {
        case ByteType:
          Result = ZaldeTix.TDBXDataTypes.Int8Type;
          break;
        case ShortType:
          Result = TDBXDataTypes.Int16Type;
          break;
        case IntType:
          Result = TDBXDataTypes.Int32Type;
          break;
        case LongType:
          Result = TDBXDataTypes.Int64Type;
          break;
        case FloatType:
          Result = TDBXDataTypes.SingleType;
          break;
        case DoubleType:
          Result = TDBXDataTypes.DoubleType;
          break;
        case BigdecimalType:
          Result = TDBXDataTypes.BcdType;
          break;
        case BooleanType:
          Result = TDBXDataTypes.BooleanType;
          break;
        case BinaryStreamType:
          Result = TDBXDataTypes.BlobType;
          break;
        case DateType:
          Result = TDBXDataTypes.DateType;
          break;
        case TimeType:
          Result = TDBXDataTypes.TimeType;
          break;
        case TimestampType:
          Result = TDBXDataTypes.TimeStampType;
          break;
        case StringType:
          Result = ZaldeTix.TDBXDataTypes.WideStringType;
          break;
        case ObjectType:
          Result = TDBXDataTypes.ObjectType;
          break;
        case ByteArrayType:
          Result = ZaldeTix.TDBXDataTypes.BlobType;
          break;
        default:
          Result = TDBXDataTypes.BlobType;
          break;
      }
      return Result;
    }

    /// <summary>
    /// The four Get helpers read one cell of the current row by ordinal and return DefaultValue
    /// when that cell is null, so PopulateDataTypes never converts a null cell.
    /// </summary>
    internal int GetInt32( [In] TDBXTable Cursor,  [In] int Ordinal,  [In] int DefaultValue) {
      int Result;
      TDBXWritableValue value = ((TDBXWritableValueList)Cursor)[Ordinal];
      if (((TDBXValue)value).IsNull()) {
        Result = DefaultValue;
      }
      else {
        Result = value.AsInt32;
      }
      return Result;
    }

    internal long GetInt64( [In] TDBXTable Cursor,  [In] int Ordinal,  [In] long DefaultValue) {
      long Result;
      TDBXWritableValue value = ((TDBXWritableValueList)Cursor)[Ordinal];
      if (((TDBXValue)value).IsNull()) {
        Result = DefaultValue;
      }
      else {
        Result = value.AsInt64;
      }
      return Result;
    }

    internal string GetAsString( [In] TDBXTable Cursor,  [In] int Ordinal,  [In] string DefaultValue) {
      string Result;
      TDBXWritableValue value = ((TDBXWritableValueList)Cursor)[Ordinal];
      if (((TDBXValue)value).IsNull()) {
        Result = DefaultValue;
      }
      else {
        Result = value.AsString;
      }
      return Result;
    }

    internal bool GetBoolean( [In] TDBXTable Cursor,  [In] int Ordinal,  [In] bool DefaultValue) {
      bool Result;
      TDBXWritableValue value = ((TDBXWritableValueList)Cursor)[Ordinal];
      if (((TDBXValue)value).IsNull()) {
        Result = DefaultValue;
      }
      else {
        Result = ((TDBXValue)value).GetBoolean();
      }
      return Result;
    }

    /// <summary>
    /// Throws TDBXMetaDataError with a message loaded from the client resource strings by name when
    /// the server is version 7; otherwise it returns with no effect and the caller goes on to the
    /// base fetch.
    /// </summary>
    internal void FailIfVersion7() {
      if (Version7) {
        throw new TDBXMetaDataError(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SCannotLoadMetaDataForJds7"));
      }
    }

    /// <summary>
    /// Every read goes through IsVersion7, so the version comparison is done lazily on first use
    /// and cached in FVersion7 after that.
    /// </summary>
    internal bool Version7 {
      get {
        bool Result;
        Result = IsVersion7();
        return Result;
      }
    }
    static TDBXDataStoreCustomMetaDataReader() {
      RuntimeHelpers.RunClassConstructor( typeof(ZaldeTix.Units.DBXDataStoreMetaDataReader).TypeHandle);
    }
  }

  [Elrevia.Delphi.TUnitName("ZaldeTix.DBXDataStoreMetaDataWriter")]
  public class TDBXDataStoreCustomMetaDataWriter : TDBXBaseMetaDataWriter
  {
    /// <summary>
    /// For wide-string and blob types whose column row has a true boolean at ordinal 15, only the
    /// bare type name is appended and the base formatting, including Overrides, is bypassed. Any
    /// other type, or a flag that reads false, goes through the base implementation.
    /// </summary>
    protected override void MakeSqlDataType( [In] System.Text.StringBuilder Buffer,  [In] TDBXDataTypeDescription DataType,  [In] TDBXTableRow ColumnRow,  [In] int[] Overrides) {
      if (((DataType.DbxDataType == TDBXDataTypes.WideStringType) || (DataType.DbxDataType == TDBXDataTypes.BlobType))
        && ((TDBXValue)((TDBXWritableValueList)ColumnRow)[15]).GetBoolean(false)) {
        Buffer.Append(DataType.TypeName);
      }
      else {
        base.MakeSqlDataType(Buffer, DataType, ColumnRow, Overrides);
      }
    }
    static TDBXDataStoreCustomMetaDataWriter() {
      RuntimeHelpers.RunClassConstructor( typeof(ZaldeTix.Units.DBXDataStoreMetaDataWriter).TypeHandle);
    }
  }

  /// <summary>
  /// Concrete writer: the constructor calls Open, which creates a reader only while FReader is
  /// null, so later Open calls keep the first reader.
  /// </summary>
  [Elrevia.Delphi.TUnitName("ZaldeTix.DBXDataStoreMetaDataWriter")]
  public class TDBXDataStoreMetaDataWriter : TDBXDataStoreCustomMetaDataWriter
  {
    public TDBXDataStoreMetaDataWriter() : base() {
      Open();
    }

    public override void Open() {
      if (FReader == null) {
        FReader = new TDBXDataStoreMetaDataReader();
      }
    }
    /// <summary>
    /// Capability answers consulted by the inherited writer: catalogs are not supported, schemas
    /// are, and multiple statements are not.
    /// </summary>
    protected override bool IsCatalogsSupported() {
      bool Result;
      Result = false;
      return Result;
    }

    protected override bool IsSchemasSupported() {
      bool Result;
      Result = true;
      return Result;
    }

    protected override bool IsMultipleStatementsSupported() {
      bool Result;
      Result = false;
      return Result;
    }

    protected override int GetAlterTableSupport() {
      int Result;
      Result = 16383;
      return Result;
    }

    /// <summary>
    /// Fixed text the inherited writer uses for auto-increment columns; the next method supplies
    /// the fixed text for key-generated index names.
    /// </summary>
    protected override string GetSqlAutoIncrementKeyword() {
      string Result;
      Result = "AUTOINCREMENT";
      return Result;
    }

    protected override string GetSqlKeyGeneratedIndexName() {
      string Result;
      Result = "_IDX";
      return Result;
    }
    static TDBXDataStoreMetaDataWriter() {
      RuntimeHelpers.RunClassConstructor( typeof(ZaldeTix.Units.DBXDataStoreMetaDataWriter).TypeHandle);
    }
  }

}

namespace ZaldeTix.Units {
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Unit initialization holder: its static constructor runs the class constructors of the units it
  /// depends on, in the listed order, then calls the empty Initialization hook.
  /// </summary>
  public sealed class DBXDataStoreMetaDataReader
  {
    static DBXDataStoreMetaDataReader() {
      RuntimeHelpers.RunClassConstructor( typeof(DBXDataStoreMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXCommonTable).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXMetaDataError).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXMetaDataNames).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXClientResStrs).TypeHandle);
      Initialization();
    }
    public static void Initialization() {
    }
  }
  /// <summary>
  /// Like the reader unit holder, but its dependency list includes the reader unit, so reader setup
  /// completes before writer setup.
  /// </summary>
  public sealed class DBXDataStoreMetaDataWriter
  {
    static DBXDataStoreMetaDataWriter() {
      RuntimeHelpers.RunClassConstructor( typeof(DBXDataStoreMetaDataWriter).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXCommonTable).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXMetaDataWriter).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXDataStoreMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXMetaDataNames).TypeHandle);
      Initialization();
    }
    public static void Initialization() {
    }
  }
  /// <summary>
  /// Registers the writer class under the product name at start-up and unregisters it when the exit
  /// procedures run.
  /// </summary>
  public sealed class DBXDataStoreMetaData
  {
    static DBXDataStoreMetaData() {
      RuntimeHelpers.RunClassConstructor( typeof(DBXDataStoreMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXMetaDataWriterFactory).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXDataStoreMetaDataWriter).TypeHandle);
      RuntimeHelpers.RunClassConstructor( typeof(DBXDataStoreReadOnlyMetaData).TypeHandle);
      // The exit handler is queued before registration runs, so unregistration is scheduled as
      // soon as this class is initialized.
      Elrevia.Delphi.Units.System.AddExitProc(new Elrevia.Delphi._FinalizeHandler(Finalization));
      Initialization();
    }
    public static void Finalization() {
      // Uses the same null first argument, name and class as Initialization; the two calls must
      // stay matched for the unregister to undo the registration.
      ZaldeTix.TDBXMetaDataWriterFactory.UnRegisterWriter(null, "BlackfishSQL", (Elrevia.Delphi.ClassReference)typeof(ZaldeTix.TDBXDataStoreMetaDataWriter));
    }
    public static void Initialization() {
      ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(null, "BlackfishSQL", (Elrevia.Delphi.ClassReference)typeof(ZaldeTix.TDBXDataStoreMetaDataWriter));
    }
  }
}
