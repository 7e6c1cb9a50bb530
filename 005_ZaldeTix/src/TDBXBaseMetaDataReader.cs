/*
 * Turns a textual metadata command, such as a command name followed by a dotted object name and
 * optional keywords, into a table of database metadata rows. FetchCollection calls
 * ParseMetaDataCommand, which uses a scanner built once by InitScanner and a family of Parse
 * helpers to produce a command token and a positional parameter array. FetchCollection then
 * dispatches on that token to a Fetch method. Most Fetch methods run dialect SQL from a virtual
 * GetSqlFor getter through FContext.ExecuteQuery and wrap the cursor in the collection's column
 * layout; most of those getters throw here until a subclass overrides them. SetContext and
 * SetVersion must be called before fetching: the stored version filters the data type descriptions
 * that GetDataTypeHash caches in FDataTypeHash and FTypes, and Dispose frees the context, scanner
 * and caches.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using ZaldeTix;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using Elrevia.Vcl;
using QVcl = Elrevia.Vcl;

namespace ZaldeTix
{
   [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataReader")]
   public partial class TDBXBaseMetaDataReader
           : TDBXMetaDataReader, System.IDisposable
   {
      // Constants declarations
      internal const string SourceLineNumber = "SOURCE_LINE_NUMBER";

      internal const char Colon = ':';
      internal const char Dot = '.';
      internal const char DoubleQuote = '\"';

      /// <summary>
      /// Scanner ids for the GetDatabase command and the keywords that follow a command; starting
      /// at 500 keeps them clear of the command codes 1 to 22 that InitScanner registers as
      /// literals.
      /// </summary>
      internal const ushort TokenDatabase = 500;
      internal const ushort TokenTable = 501;
      internal const ushort TokenView = 502;
      internal const ushort TokenSystemTable = 503;
      internal const ushort TokenSystemView = 504;
      internal const ushort TokenSynonym = 505;

      /// <summary>
      /// Keyword ids that ParseProcedures turns into the strings PROCEDURE and FUNCTION.
      /// </summary>
      internal const ushort TokenProcedureType = 506;
      internal const ushort TokenFunctionType = 507;

      /// <summary>
      /// Keyword ids that ParseForeignKeyColumns uses to decide whether the parsed name belongs to
      /// the primary side or the foreign side.
      /// </summary>
      internal const ushort TokenPrimaryKey = 508;
      internal const ushort TokenForeignKey = 509;

      // Fields
      protected internal bool Disposed_;
      /// <summary>
      /// Provider context set by SetContext and used to run every query and create storage tables;
      /// Dispose frees it, so the reader owns whatever context it was last given.
      /// </summary>
      internal TDBXProviderContext FContext;
      /// <summary>
      /// Lazily built map from type name to data type description; null until GetDataTypeHash first
      /// runs.
      /// </summary>
      internal TDBXObjectStore FDataTypeHash;
      /// <summary>
      /// A single scanner, created on the first parse and re-initialised with Init for each
      /// command, so parses on one reader share its state.
      /// </summary>
      internal TDBXSqlScanner FScanner;
      /// <summary>
      /// Server version already normalised by MakeStandardVersionFormat, so CompareVersion can
      /// order versions by plain string comparison.
      /// </summary>
      internal string FVersion;
      /// <summary>
      /// Accepted data type descriptions in the order they were accepted, built together with
      /// FDataTypeHash and returned by DataTypes.
      /// </summary>
      internal System.Collections.ArrayList FTypes;

      [TIdentifierAttribute("Destroy")]
      public virtual void Dispose()
      {
         // The flag makes a second Dispose a no-op, so nothing is freed twice.
         if (!Disposed_) {
            // FreeAndNil takes an object by reference, so each field goes through an object
            // temporary and is cast back; after the call the temporary is null, which leaves the
            // field null too.
            object tempRefParam = FContext;
            SysUtils.FreeAndNil(ref tempRefParam);
            FContext = tempRefParam as TDBXProviderContext;
            object tempRefParam1 = FScanner;
            SysUtils.FreeAndNil(ref tempRefParam1);
            FScanner = tempRefParam1 as TDBXSqlScanner;
            object tempRefParam2 = FDataTypeHash;
            SysUtils.FreeAndNil(ref tempRefParam2);
            FDataTypeHash = tempRefParam2 as TDBXObjectStore;
            object tempRefParam3 = FTypes;
            SysUtils.FreeAndNil(ref tempRefParam3);
            FTypes = tempRefParam3 as System.Collections.ArrayList;
            Disposed_ = true;
         }
      }

      /// <summary>
      /// Returns the sign of a string comparison between the stored version and OtherVersion:
      /// negative when the stored one sorts first, zero when equal, positive when it sorts later.
      /// OtherVersion is compared as given, so it has to be in the same padded form for string
      /// order to match numeric order; for example, 09.05.0000 sorts before 10.00.0000.
      /// </summary>
      public virtual int CompareVersion([In] string OtherVersion)
      {
         int result;
         // If either side is nil, the result is 0, which PopulateDataTypes treats as meeting both
         // the minimum and the maximum bound.
         if (!DBXPlatform.StringIsNil(FVersion) && !DBXPlatform.StringIsNil(OtherVersion))
         {
            result = SysUtils.WideCompareStr(FVersion, OtherVersion);
         }
         else {
            result = 0;
         }
         return result;
      }

      /// <summary>
      /// Parses MetaDataCommand and calls the Fetch method for its token, passing the parameter
      /// slots the matching Parse helper filled. Slot counts follow the parser: one for schemas,
      /// three for most object names, four for tables, index columns, procedures and procedure
      /// parameters, five for package procedures and their parameters, and eight for foreign key
      /// columns. A malformed command throws during parsing.
      /// </summary>
      public override TDBXTable FetchCollection([In] string MetaDataCommand)
      {
         int CommandToken;
         TDBXTable Result;
         TDBXMetaDataCommandParseResult CommandParse = ParseMetaDataCommand(MetaDataCommand);
         CommandToken = CommandParse.CommandToken;
         string[] Parameters = CommandParse.Parameters;
         // The parse result is freed before dispatch; only the token and the parameter array taken
         // from it are used afterwards.
         object tempRefParam = CommandParse;
         SysUtils.FreeAndNil(ref tempRefParam);
         CommandParse = tempRefParam as TDBXMetaDataCommandParseResult;
         switch (CommandToken)
         {
            // GetDatabase parses but yields no table, so callers get null for it.
            case TokenDatabase:
               Result = null;
               break;
            case 1:
               Result = FetchDataTypes();
               break;
            case 2:
               Result = FetchCatalogs();
               break;
            case 3:
               // Parameters[0] holds the catalog name read by ParseParameter.
               Result = FetchSchemas(Parameters[0]);
               break;
            case 4:
               // Parameters[3] holds the comma-separated table type list built by ParseGetTables,
               // or null when the command named no types.
               Result = FetchTables(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
               break;
            case 5:
               Result = FetchViews(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 6:
               Result = FetchSynonyms(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 7:
               Result = FetchColumns(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 9:
               Result = FetchIndexes(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 10:
               Result = FetchIndexColumns(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
               break;
            case 11:
               Result = FetchForeignKeys(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 12:
               // Slots 0 to 3 name the foreign side and slots 4 to 7 the primary side;
               // ParseForeignKeyColumns moves the parsed name into 4 to 7 when the PrimaryKey
               // keyword follows it.
               Result = FetchForeignKeyColumns(Parameters[0], Parameters[1], Parameters[2], Parameters[3], Parameters[4], Parameters[5], Parameters[6], Parameters[7]);
               break;
            case 13:
               // Parameters[3] holds PROCEDURE, FUNCTION or null from ParseProcedures.
               Result = FetchProcedures(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
               break;
            case 14:
               Result = FetchProcedureSources(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 15:
               Result = FetchProcedureParameters(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
               break;
            case 16:
               Result = FetchPackages(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 17:
               // The package form uses a four-part name, so the procedure type lands in
               // Parameters[4].
               Result = FetchPackageProcedures(Parameters[0], Parameters[1], Parameters[2], Parameters[3], Parameters[4]);
               break;
            case 18:
               Result = FetchPackageProcedureParameters(Parameters[0], Parameters[1], Parameters[2], Parameters[3], Parameters[4]);
               break;
            case 19:
               Result = FetchPackageSources(Parameters[0], Parameters[1], Parameters[2]);
               break;
            case 20:
               Result = FetchUsers();
               break;
            case 21:
               Result = FetchRoles();
               break;
            case 22:
               Result = FetchReservedWords();
               break;
            // Also reached by token values with no case here; unknown names are rejected earlier,
            // when ParseMetaDataCommand throws.
            default:
               Result = null;
               break;
         }
         return Result;
      }

      /// <summary>
      /// Copies a cursor into a storage table made by the context with the same name and columns,
      /// then closes and frees the cursor. The caller must not use Cursor after this call and owns
      /// the returned table instead.
      /// </summary>
      public virtual TDBXTable MakeStorage([In] TDBXTable Cursor)
      {
         var Result = FContext.CreateTableStorage(Cursor.DBXTableName, Cursor.CopyColumns());
         Result.CopyFrom(Cursor);
         Cursor.Close();
         Cursor.Free();
         // Accepting changes after the copy makes the copied rows the table's baseline rather than
         // pending inserts.
         Result.AcceptChanges();
         TDBXTable tempVar = Result;
         return tempVar;
      }

      public override TDBXTable FetchCollectionWithStorage([In] string MetaDataCommand)
      {
         // A null result from FetchCollection, such as for GetDatabase, is passed on as null.
         TDBXTable Cursor = FetchCollection(MetaDataCommand);
         // MakeStorage consumes the cursor, so after this line only the returned storage table is
         // live.
         TDBXTable Result = (Cursor == null) ? null : MakeStorage(Cursor);
         return Result;
      }

      /// <summary>
      /// Needs no SQL: rows come from the in-memory DataTypes list, which is already filtered by
      /// server version.
      /// </summary>
      public virtual TDBXTable FetchDataTypes()
      {
         TDBXTable Result;
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateDataTypesColumns();
         Result = new TDBXDataTypeCursor(this, Columns, DataTypes);
         return Result;
      }

      public virtual TDBXTable FetchCatalogs()
      {
         TDBXTable Result;
         // Catalogs take no parameters, so both the name and value arrays are null.
         var Cursor = FContext.ExecuteQuery(SqlForCatalogs, null, null);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Catalogs", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchSchemas([In] string Catalog)
      {
         TDBXTable Result;
         // Parameter names and values are parallel arrays, matched by position.
         string[] ParameterNames = new string[] { "CATALOG_NAME" };
         string[] ParameterValues = new string[] { Catalog };
         var Cursor = FContext.ExecuteQuery(SqlForSchemas, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateSchemasColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Schemas", Columns, Cursor);
         return Result;
      }

      /// <summary>
      /// Converts the type list into bit flags and gives each of the five query parameters either
      /// its type name or the string 0, so the SQL can select only the wanted types. With flags 2,
      /// for example, TABLES becomes 0 and VIEWS becomes VIEW; with flags 0, every parameter gets
      /// its type name.
      /// </summary>
      public virtual TDBXTable FetchTables([In] string Catalog, [In] string Schema, [In] string TableName, [In] string TableType)
      {
         int TableTypes = TDBXTableTypeParser.ParseTableTypes(TableType);
         TDBXTable Result;
         string TablesType = MakeTableTypeString(1, TableTypes);
         string ViewsType = MakeTableTypeString(2, TableTypes);
         string SystemTablesType = MakeTableTypeString(4, TableTypes);
         string SystemViewsType = MakeTableTypeString(8, TableTypes);
         string SynonymsType = MakeTableTypeString(16, TableTypes);
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME", "TABLES", "VIEWS", "SYSTEM_TABLES", "SYSTEM_VIEWS", "SYNONYMS" };
         string[] ParameterValues = new string[] { Catalog, Schema, TableName, TablesType, ViewsType, SystemTablesType, SystemViewsType, SynonymsType };
         var Cursor = FContext.ExecuteQuery(SqlForTables, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateTablesColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Tables", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchViews([In] string Catalog, [In] string Schema, [In] string View)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "VIEW_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, View };
         var Cursor = FContext.ExecuteQuery(SqlForViews, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateViewsColumns();
         // Extra columns past the standard layout are searched for a source line number; with null
         // Columns the search starts at column 0.
         int SourceLineCol = FindSourceLineColumn(Cursor, Columns == null ? 0 : Columns.Length);
         // Only a column found at a positive index selects the source cursor; a result of -1 falls
         // back to the plain metadata table.
         if (SourceLineCol > 0)
         {
            Result = new TDBXSourceTableCursor(FContext, "Views", Columns, Cursor, 3, SourceLineCol);
         }
         else {
            Result = new TDBXCustomMetaDataTable(FContext, "Views", Columns, Cursor);
         }
         return Result;
      }

      /// <summary>
      /// Wraps the query twice: first in the standard Columns layout, then in a columns cursor that
      /// receives this reader.
      /// </summary>
      public virtual TDBXTable FetchColumns([In] string Catalog, [In] string Schema, [In] string Table)
      {
         // Builds the data type cache before the columns cursor that holds this reader is created;
         // the returned value is not needed here.
         GetDataTypeHash();
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Table };
         TDBXTable Cursor = FContext.ExecuteQuery(SqlForColumns, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
         Cursor = new TDBXCustomMetaDataTable(FContext, "Columns", Columns, Cursor);
         Result = new TDBXColumnsTableCursor(this, false, Cursor);
         return Result;
      }

      /// <summary>
      /// Runs SqlForColumnConstraints, which returns null in this class rather than throwing; no
      /// command token in FetchCollection leads here.
      /// </summary>
      public virtual TDBXTable FetchColumnConstraints([In] string Catalog, [In] string Schema, [In] string Table)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Table };
         var Cursor = FContext.ExecuteQuery(SqlForColumnConstraints, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "ColumnConstraints", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchIndexes([In] string Catalog, [In] string Schema, [In] string Table)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Table };
         var Cursor = FContext.ExecuteQuery(SqlForIndexes, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateIndexesColumns();
         // Column 7's Hidden flag comes from DescendingIndexSupported, converted to LongBool with
         // -1 for true and 0 for false.
         Columns[7].Hidden = (LongBool)(DescendingIndexSupported ? -1 : 0);
         Result = new TDBXCustomMetaDataTable(FContext, "Indexes", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchIndexColumns([In] string Catalog, [In] string Schema, [In] string Table, [In] string Index)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME", "INDEX_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Table, Index };
         var Cursor = FContext.ExecuteQuery(SqlForIndexColumns, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
         // Same conversion as in FetchIndexes, applied to column 6 and driven by
         // DescendingIndexColumnsSupported.
         Columns[6].Hidden = (LongBool)(DescendingIndexColumnsSupported ? -1 : 0);
         Result = new TDBXCustomMetaDataTable(FContext, "IndexColumns", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchForeignKeys([In] string Catalog, [In] string Schema, [In] string Table)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Table };
         var Cursor = FContext.ExecuteQuery(SqlForForeignKeys, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateForeignKeysColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "ForeignKeys", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchForeignKeyColumns([In] string Catalog, [In] string Schema, [In] string Table, [In] string ForeignKeyName, [In] string PrimaryCatalog, [In] string PrimarySchema, [In] string PrimaryTable, [In] string PrimaryKeyName)
      {
         TDBXTable Result;
         // Eight names, matching the eight slots that ParseForeignKeyColumns fills.
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME", "FOREIGN_KEY_NAME", "PRIMARY_CATALOG_NAME", "PRIMARY_SCHEMA_NAME", "PRIMARY_TABLE_NAME", "PRIMARY_KEY_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName };
         var Cursor = FContext.ExecuteQuery(SqlForForeignKeyColumns, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "ForeignKeyColumns", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchSynonyms([In] string Catalog, [In] string Schema, [In] string Synonym)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "SYNONYM_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Synonym };
         var Cursor = FContext.ExecuteQuery(SqlForSynonyms, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Synonyms", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchProcedures([In] string Catalog, [In] string Schema, [In] string ProcedureName, [In] string ProcedureType)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PROCEDURE_NAME", "PROCEDURE_TYPE" };
         string[] ParameterValues = new string[] { Catalog, Schema, ProcedureName, ProcedureType };
         var Cursor = FContext.ExecuteQuery(SqlForProcedures, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateProceduresColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Procedures", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchProcedureSources([In] string Catalog, [In] string Schema, [In] string Procedure)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PROCEDURE_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Procedure };
         var Cursor = FContext.ExecuteQuery(SqlForProcedureSources, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateProcedureSourcesColumns();
         // Same lookup as in FetchViews; the source cursor here receives 4 where FetchViews passes
         // 3, together with the found column index.
         int SourceLineCol = FindSourceLineColumn(Cursor, Columns == null ? 0 : Columns.Length);
         if (SourceLineCol > 0)
         {
            Result = new TDBXSourceTableCursor(FContext, "ProcedureSources", Columns, Cursor, 4, SourceLineCol);
         }
         else {
            Result = new TDBXCustomMetaDataTable(FContext, "ProcedureSources", Columns, Cursor);
         }
         return Result;
      }

      public virtual TDBXTable FetchProcedureParameters([In] string Catalog, [In] string Schema, [In] string Procedure, [In] string Parameter)
      {
         // Parameter rows go through the same columns cursor as FetchColumns, so the type cache is
         // built first.
         GetDataTypeHash();
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PROCEDURE_NAME", "PARAMETER_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, Procedure, Parameter };
         TDBXTable Cursor = FContext.ExecuteQuery(SqlForProcedureParameters, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
         Cursor = new TDBXCustomMetaDataTable(FContext, "ProcedureParameters", Columns, Cursor);
         Result = new TDBXColumnsTableCursor(this, false, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchPackages([In] string Catalog, [In] string Schema, [In] string PackageName)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, PackageName };
         var Cursor = FContext.ExecuteQuery(SqlForPackages, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Packages", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchPackageProcedures([In] string Catalog, [In] string Schema, [In] string PackageName, [In] string ProcedureName, [In] string ProcedureType)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME", "PROCEDURE_NAME", "PROCEDURE_TYPE" };
         string[] ParameterValues = new string[] { Catalog, Schema, PackageName, ProcedureName, ProcedureType };
         var Cursor = FContext.ExecuteQuery(SqlForPackageProcedures, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "PackageProcedures", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchPackageProcedureParameters([In] string Catalog, [In] string Schema, [In] string PackageName, [In] string ProcedureName, [In] string ParameterName)
      {
         // Built first for the same reason as in FetchProcedureParameters.
         GetDataTypeHash();
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME", "PROCEDURE_NAME", "PARAMETER_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, PackageName, ProcedureName, ParameterName };
         TDBXTable Cursor = FContext.ExecuteQuery(SqlForPackageProcedureParameters, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
         Cursor = new TDBXCustomMetaDataTable(FContext, "PackageProcedureParameters", Columns, Cursor);
         Result = new TDBXColumnsTableCursor(this, false, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchPackageSources([In] string Catalog, [In] string Schema, [In] string PackageName)
      {
         TDBXTable Result;
         string[] ParameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME" };
         string[] ParameterValues = new string[] { Catalog, Schema, PackageName };
         var Cursor = FContext.ExecuteQuery(SqlForPackageSources, ParameterNames, ParameterValues);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "PackageSources", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchUsers()
      {
         TDBXTable Result;
         var Cursor = FContext.ExecuteQuery(SqlForUsers, null, null);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateUsersColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Users", Columns, Cursor);
         return Result;
      }

      public virtual TDBXTable FetchRoles()
      {
         TDBXTable Result;
         var Cursor = FContext.ExecuteQuery(SqlForRoles, null, null);
         TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateRolesColumns();
         Result = new TDBXCustomMetaDataTable(FContext, "Roles", Columns, Cursor);
         return Result;
      }

      /// <summary>
      /// A subclass can supply reserved words as an in-memory list through GetReservedWords. When
      /// that list is null, as it is in this class, the words come from SqlForReservedWords
      /// instead, which throws here, so a subclass has to override one of the two.
      /// </summary>
      public virtual TDBXTable FetchReservedWords()
      {
         TDBXTable Result, Cursor;
         string[] Words;
         TDBXValueType[] Columns;
         Cursor = null;
         Words = ReservedWords;
         Columns = TDBXMetaDataCollectionColumns.CreateReservedWordsColumns();
         if (Words == null)
         {
            Cursor = FContext.ExecuteQuery(SqlForReservedWords, null, null);
            Result = new TDBXCustomMetaDataTable(FContext, "ReservedWords", Columns, Cursor);
         }
         else {
            Result = new TDBXReservedWordsCursor(FContext, Columns, Words);
         }
         return Result;
      }

      /// <summary>
      /// Leaves every field null; SetContext and SetVersion have to be called before the reader can
      /// fetch.
      /// </summary>
      public TDBXBaseMetaDataReader()
         : base()
      {
      }

      /// <summary>
      /// Stores the context without freeing any earlier one; Dispose later frees whichever context
      /// is stored.
      /// </summary>
      protected internal override void SetContext([In] TDBXProviderContext Context)
      {
         FContext = Context;
      }

      protected internal override TDBXProviderContext GetContext()
      {
         TDBXProviderContext tempVar = FContext;
         return tempVar;
      }

      /// <summary>
      /// Every subclass has to override this, because the base class knows no product name.
      /// </summary>
      protected internal override string GetProductName()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal override string GetVersion()
      {
         string tempVar = FVersion;
         return tempVar;
      }

      /// <summary>
      /// Stores the normalised form, so GetVersion returns the padded string, not the raw input; a
      /// null Version throws inside MakeStandardVersionFormat at IndexOf.
      /// </summary>
      protected internal override void SetVersion([In] string Version)
      {
         FVersion = MakeStandardVersionFormat(Version);
      }

      protected internal virtual string GetSqlDefaultParameterMarker()
      {
         string Result = ":";
         return Result;
      }

      protected internal override string GetSqlIdentifierQuotePrefix()
      {
         string Result = "\"";
         return Result;
      }

      protected internal override string GetSqlIdentifierQuoteSuffix()
      {
         string Result = "\"";
         return Result;
      }

      /// <summary>
      /// True when a single quote character, or both a prefix and a suffix, are non-empty; this
      /// class returns a double quote for all three, so it is true unless a subclass clears them.
      /// </summary>
      protected internal override bool IsQuotedIdentifiersSupported()
      {
         bool Result = !string.IsNullOrEmpty(SqlIdentifierQuoteChar) || (!string.IsNullOrEmpty(SqlIdentifierQuotePrefix) && !string.IsNullOrEmpty(SqlIdentifierQuoteSuffix));
         return Result;
      }

      protected internal override bool IsLowerCaseIdentifiersSupported()
      {
         bool Result = false;
         return Result;
      }

      protected internal override bool IsUpperCaseIdentifiersSupported()
      {
         bool Result = true;
         return Result;
      }

      protected internal override bool IsDescendingIndexSupported()
      {
         bool Result = false;
         return Result;
      }

      protected internal override bool IsDescendingIndexColumnsSupported()
      {
         bool Result = true;
         return Result;
      }

      protected internal override bool IsSPReturnCodeSupported()
      {
         bool Result = false;
         return Result;
      }

      protected internal override bool IsParameterMetadataSupported()
      {
         bool Result = false;
         return Result;
      }

      protected internal override bool AreCatalogFunctionsSupported()
      {
         bool Result = false;
         return Result;
      }

      protected internal override string GetSqlIdentifierQuoteChar()
      {
         string Result = "\"";
         return Result;
      }

      /// <summary>
      /// Follows the identifier quote character, so overriding GetSqlIdentifierQuoteChar changes
      /// this as well.
      /// </summary>
      protected internal override string GetSqlProcedureQuoteChar()
      {
         string Result = SqlIdentifierQuoteChar;
         return Result;
      }

      protected internal override bool IsMultipleCommandsSupported()
      {
         bool Result = true;
         return Result;
      }

      protected internal override bool IsTransactionsSupported()
      {
         bool Result = true;
         return Result;
      }

      protected internal override bool IsNestedTransactionsSupported()
      {
         bool Result = false;
         return Result;
      }

      protected internal override bool IsSetRowSizeSupported()
      {
         bool Result = false;
         return Result;
      }

      /// <summary>
      /// Type names passed to the tables query by MakeTableTypeString; ParseGetTables writes its
      /// own literal names and does not call these getters.
      /// </summary>
      protected internal virtual string GetTableType()
      {
         string Result = "TABLE";
         return Result;
      }

      protected internal virtual string GetViewType()
      {
         string Result = "VIEW";
         return Result;
      }

      protected internal virtual string GetSystemTableType()
      {
         string Result = "SYSTEM TABLE";
         return Result;
      }

      protected internal virtual string GetSystemViewType()
      {
         string Result = "SYSTEM VIEW";
         return Result;
      }

      protected internal virtual string GetSynonymType()
      {
         string Result = "SYNONYM";
         return Result;
      }

      /// <summary>
      /// Maps a single type bit (1, 2, 4, 8 or 16) to its type name when Flags selects that bit, or
      /// when Flags is 0, and to the string 0 otherwise. For example, code 4 with flags 5 gives
      /// SYSTEM TABLE, code 2 with flags 5 gives 0, and any code outside the five bits also gives
      /// 0.
      /// </summary>
      protected internal string MakeTableTypeString([In] int InTableTypeCode, [In] int Flags)
      {
         int TableTypeCode = InTableTypeCode;
         if ((TableTypeCode & Flags) == 0 && Flags != 0)
         {
            TableTypeCode = 0;
         }
         string tempVar;
         switch (TableTypeCode)
         {
            case 1:
               tempVar = TableType;
               break;
            case 2:
               tempVar = ViewType;
               break;
            case 4:
               tempVar = SystemTableType;
               break;
            case 8:
               tempVar = SystemViewType;
               break;
            case 16:
               tempVar = SynonymType;
               break;
            default:
               tempVar = "0";
               break;
         }
         return tempVar;
      }

      /// <summary>
      /// Builds the hash and the list once, on first use. The fields are set only after
      /// PopulateDataTypes returns, so an exception there leaves them null and a later call tries
      /// again.
      /// </summary>
      protected internal TDBXObjectStore GetDataTypeHash()
      {
         TDBXObjectStore tempVar;
         if (FDataTypeHash == null)
         {
            var Hash = new TDBXObjectStore();
            TDBXDataTypeDescription[] Descr = DataTypeDescriptions;
            var Types = new System.Collections.ArrayList();
            PopulateDataTypes(Hash, Types, Descr);
            // PopulateDataTypes nulls the slots of the descriptors it keeps, so freeing the array
            // here frees only the rejected or duplicate ones; the kept ones stay owned by the hash
            // and list.
            DBXPlatform.FreeObjectArray(Descr);
            FDataTypeHash = Hash;
            FTypes = Types;
         }
         tempVar = FDataTypeHash;
         return tempVar;
      }

      /// <summary>
      /// Reading the list goes through GetDataTypeHash so that FTypes exists first.
      /// </summary>
      protected internal System.Collections.ArrayList GetDataTypes()
      {
         System.Collections.ArrayList tempVar;
         GetDataTypeHash();
         tempVar = FTypes;
         return tempVar;
      }

      /// <summary>
      /// Keeps a descriptor only if it is non-null, its name is not already in the hash (so the
      /// earliest entry for a name wins), and the server version lies within its inclusive bounds,
      /// where a nil bound is ignored. With version 10.00.0000, for example, a minimum of
      /// 09.00.0000 passes and a maximum of 09.05.0000 fails, so that descriptor stays in the array
      /// and is freed later.
      /// </summary>
      protected internal virtual void PopulateDataTypes([In] TDBXObjectStore Hash, [In] System.Collections.ArrayList Types, [In] TDBXDataTypeDescription[] Descr)
      {
         TDBXDataTypeDescription Descriptor;
         int Counter;
         int UpperBound = (Descr == null ? 0 : Descr.Length) - 1;
         for (Counter = 0; Counter <= UpperBound; Counter++)
         {
            Descriptor = Descr[Counter];if (Descriptor != null)
            {
               string TypeName = Descriptor.TypeName;
               string MinimumVersion = Descriptor.MinimumVersion;
               string MaximumVersion = Descriptor.MaximumVersion;
               if (!Hash.ContainsKey(TypeName) && (DBXPlatform.StringIsNil(MinimumVersion) || CompareVersion(MinimumVersion) >= 0) && (DBXPlatform.StringIsNil(MaximumVersion) || CompareVersion(MaximumVersion) <= 0)) {
                  // Nulling the slot moves ownership of the descriptor to the hash and list, so
                  // GetDataTypeHash does not free it with the rest of the array.
                  Hash[TypeName] = Descriptor;Types.Add(Descriptor);Descr[Counter] = null;
               }
            }
         }
      }

      /// <summary>
      /// Null here, so the cache stays empty and FetchDataTypes returns no rows unless a subclass
      /// supplies descriptions.
      /// </summary>
      protected internal virtual TDBXDataTypeDescription[] GetDataTypeDescriptions()
      {
         TDBXDataTypeDescription[] Result = null;
         return Result;
      }

      protected internal virtual string[] GetReservedWords()
      {
         string[] Result = null;
         return Result;
      }

      /// <summary>
      /// Each query getter throws until overridden, so every Fetch method a subclass supports needs
      /// the matching GetSqlFor override.
      /// </summary>
      protected internal virtual string GetSqlForDataTypes()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForCatalogs()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForSchemas()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForTables()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForViews()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForColumns()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      /// <summary>
      /// Unlike the other query getters, this one returns null instead of throwing.
      /// </summary>
      protected internal virtual string GetSqlForColumnConstraints()
      {
         string Result = null;
         return Result;
      }

      protected internal virtual string GetSqlForIndexes()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForIndexColumns()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForForeignKeys()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForForeignKeyColumns()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForSynonyms()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForProcedures()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForProcedureSources()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForProcedureParameters()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForPackages()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForPackageProcedures()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForPackageProcedureParameters()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForPackageSources()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForUsers()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForRoles()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      protected internal virtual string GetSqlForReservedWords()
      {
         throw new TDBXMetaDataError(DBXCommonResStrs.SMissingImplementation);
      }

      /// <summary>
      /// Counts consecutive decimal digits starting at FromIndex; the index (1 + i) - 1 is simply
      /// i. The loop steps one past the first non-digit, and the decrement takes that step back.
      /// For 10.20.3000abc from index 6, it reads 3000, stops at the letter and returns 4. It
      /// returns 0 when FromIndex is at or past the end.
      /// </summary>
      internal int CountDigits([In] string Version, [In] int FromIndex)
      {
         char c;
         bool IsDigit;
         int i;
         int Result;
         i = FromIndex;
         IsDigit = true;
         while (IsDigit && i < (Version == null ? 0 : Version.Length))
         {
            c = Version[(1 + i) - 1];
            IsDigit = c >= '0' && c <= '9';
            i++;
         }
         if (!IsDigit)
            --i;
         Result = i - FromIndex;
         return Result;
      }

      /// <summary>
      /// Appends the digits between InStart and EndIndex, leading zeros dropped, left-padded with
      /// zeros to ExpectedLength, then an optional dot. If more significant digits remain than fit,
      /// it writes ExpectedLength nines instead. For example, 5 with width 2 gives 05, 123 with
      /// width 4 gives 0123, 123 with width 2 gives 99, and 00 gives 00.
      /// </summary>
      internal void AppendVersionSection([In] System.Text.StringBuilder Buffer, [In] string Version, [In] int InStart, [In] int EndIndex, [In] int ExpectedLength, [In] bool AddDot)
      {
         int Counter, i;
         // Limits the zero skip to the string length, so a section running off the end cannot
         // index past it.
         int LeadingZeros = System.Math.Min(Version == null ? 0 : Version.Length, EndIndex);
         for (i = InStart; i < LeadingZeros && Version[(1 + i) - 1] == '0'; i++)
         {
         }
         if ((EndIndex - i) > ExpectedLength)
         {
            for (Counter = 0; Counter <= ExpectedLength - 1; Counter++)
            {
               Buffer.Append('9');
            }
         }
         else
         {
            // Writes ExpectedLength minus the number of significant digits in zeros; when nothing
            // remains after the zero skip, the section becomes all zeros.
            for (Counter = (EndIndex - i); Counter <= ExpectedLength - 1; Counter++)
            {
               Buffer.Append('0');
            }
            for (Counter = i; Counter <= (EndIndex - 1); Counter++)
            {
               Buffer.Append(Version[(1 + Counter) - 1]);
            }
         }
         if (AddDot)
            Buffer.Append('.');
      }

      /// <summary>
      /// Rewrites a dotted version into two-digit major and minor parts and a four-digit build
      /// part, keeping any text after the build digits as it is. For example, 9.5.123 beta becomes
      /// 09.05.0123 beta. Strings without two dots, or with the first dot at index 0, come back
      /// unchanged.
      /// </summary>
      internal string MakeStandardVersionFormat([In] string Version)
      {
         int MinorVerPos = Version.IndexOf('.');
         int BuildVerPos = Version.IndexOf(".", MinorVerPos + 1);
         // Index just past the build digits; everything from here on is copied verbatim.
         int LastPos = BuildVerPos + 1 + CountDigits(Version, BuildVerPos + 1);
         string Result;

         if (MinorVerPos > 0 && BuildVerPos > MinorVerPos && LastPos > BuildVerPos )
         {
            // A string whose first dot is at index 2, whose second dot is 3 further on and which
            // has three build digits is returned unchanged; any other layout is rebuilt.
            if (MinorVerPos != 2 || (BuildVerPos - MinorVerPos) != 3 || (LastPos - BuildVerPos) != 4 )
            {
               System.Text.StringBuilder Builder = new System.Text.StringBuilder();
               AppendVersionSection(Builder, Version, 0, MinorVerPos, 2, true);
               AppendVersionSection(Builder, Version, MinorVerPos + 1, BuildVerPos, 2, true);
               AppendVersionSection(Builder, Version, BuildVerPos + 1, LastPos, 4, false);
               for (int i = LastPos; i <= (Version == null ? 0 : Version.Length) - 1; i++)
               {
                  Builder.Append(Version[(1 + i) - 1]);
               }
               string FormattedVersion = Builder.ToString();
               object tempRefParam8 = Builder;
               SysUtils.FreeAndNil(ref tempRefParam8);
               Builder = tempRefParam8 as System.Text.StringBuilder;
               Result = FormattedVersion;
               return Result;
            }
         }
         Result = Version;
         return Result;
      }

      /// <summary>
      /// Looks only at columns from ExpectedColumns on, so only extra columns beyond the standard
      /// layout can match. The name test ignores case because names are upper-cased first. Returns
      /// -1 when nothing matches or when the cursor has no columns.
      /// </summary>
      internal int FindSourceLineColumn([In] TDBXTable Cursor, [In] int ExpectedColumns)
      {
         int Counter;
         TDBXValueType[] ValueTypes = Cursor.Columns;
         int UpperBound = (ValueTypes == null ? 0 : ValueTypes.Length) - 1;
         for (Counter = ExpectedColumns; Counter <= UpperBound; Counter++)
         {
            if (SysUtils.WideUpperCase(ValueTypes[Counter].Name) == SourceLineNumber)
            {
               int tempVar = Counter;
               return tempVar;
            }
         }
         int tempVar2 = -1;
         return tempVar2;
      }

      /// <summary>
      /// Builds the scanner on first use only. Empty quote settings fall back to a double quote, so
      /// the scanner always gets non-empty delimiters. The numeric codes registered here must match
      /// the cases in ParseMetaDataCommand and FetchCollection; adding a command needs all three.
      /// </summary>
      internal void InitScanner()
      {
         if (FScanner == null)
         {
            TDBXSqlScanner TempScanner;
            string IdQuoteChar = SqlIdentifierQuoteChar;
            string IdQuotePrefix = SqlIdentifierQuotePrefix;
            string IdQuoteSuffix = SqlIdentifierQuoteSuffix;
            if (string.IsNullOrEmpty(IdQuoteChar))
               IdQuoteChar = "\"";
            if (string.IsNullOrEmpty(IdQuotePrefix))
               IdQuotePrefix = "\"";
            if (string.IsNullOrEmpty(IdQuoteSuffix))
               IdQuoteSuffix = "\"";
            TempScanner = new TDBXSqlScanner(IdQuoteChar, IdQuotePrefix, IdQuoteSuffix);
            // Registered names become token codes, so after a command the scanner reports these
            // words by their codes.
            TempScanner.RegisterId("GetDatabase", TokenDatabase);
            TempScanner.RegisterId("GetDataTypes", 1);
            TempScanner.RegisterId("GetCatalogs", 2);
            TempScanner.RegisterId("GetSchemas", 3);
            TempScanner.RegisterId("GetTables", 4);
            TempScanner.RegisterId("GetViews", 5);
            TempScanner.RegisterId("GetSynonyms", 6);
            TempScanner.RegisterId("GetColumns", 7);
            TempScanner.RegisterId("GetIndexes", 9);
            TempScanner.RegisterId("GetIndexColumns", 10);
            TempScanner.RegisterId("GetForeignKeys", 11);
            TempScanner.RegisterId("GetForeignKeyColumns", 12);
            TempScanner.RegisterId("GetProcedures", 13);
            TempScanner.RegisterId("GetProcedureSources", 14);
            TempScanner.RegisterId("GetProcedureParameters", 15);
            TempScanner.RegisterId("GetPackages", 16);
            TempScanner.RegisterId("GetPackageProcedures", 17);
            TempScanner.RegisterId("GetPackageProcedureParameters", 18);
            TempScanner.RegisterId("GetPackageSources", 19);
            TempScanner.RegisterId("GetUsers", 20);
            TempScanner.RegisterId("GetRoles", 21);
            TempScanner.RegisterId("GetReservedWords", 22);
            TempScanner.RegisterId("Table", TokenTable);
            TempScanner.RegisterId("View", TokenView);
            TempScanner.RegisterId("SystemTable", TokenSystemTable);
            TempScanner.RegisterId("SystemView", TokenSystemView);
            TempScanner.RegisterId("Synonym", TokenSynonym);
            TempScanner.RegisterId("PROCEDURE", TokenProcedureType);
            TempScanner.RegisterId("FUNCTION", TokenFunctionType);
            TempScanner.RegisterId("PrimaryKey", TokenPrimaryKey);
            TempScanner.RegisterId("ForeignKey", TokenForeignKey);

            FScanner = TempScanner;
         }
      }

      /// <summary>
      /// Requires the command name as the first token and sends each command to the helper that
      /// knows its argument shape; every helper ends in ParseDone, which rejects trailing input.
      /// For example, GetColumns s.t yields token 7 with parameters null, s, t.
      /// </summary>
      internal TDBXMetaDataCommandParseResult ParseMetaDataCommand([In] string MetaDataCommand)
      {
         int Token;

         InitScanner();
         FScanner.Init(MetaDataCommand);
         Token = FScanner.NextToken();
         TDBXMetaDataCommandParseResult Result;
         switch (Token)
         {
            case TokenDatabase:
               Result = ParseDone(Token, "GetDatabase", null);
               break;
            case 1:
               Result = ParseDone(Token, "GetDataTypes", null);
               break;
            case 2:
               Result = ParseDone(Token, "GetCatalogs", null);
               break;
            case 3:
               Result = ParseParameter(Token, "GetSchemas");
               break;
            case 4:
               Result = ParseGetTables(Token, "GetTables");
               break;
            case 5:
               Result = ParseGetObjectName(Token, 3, "GetViews");
               break;
            case 6:
               Result = ParseGetObjectName(Token, 3, "GetSynonyms");
               break;
            case 7:
               Result = ParseGetObjectName(Token, 3, "GetColumns");
               break;
            case 9:
               Result = ParseGetObjectName(Token, 3, "GetIndexes");
               break;
            case 10:
               Result = ParseIndexColumns(Token, "GetIndexColumns");
               break;
            case 11:
               Result = ParseGetObjectName(Token, 3, "GetForeignKeys");
               break;
            case 12:
               Result = ParseForeignKeyColumns(Token, "GetForeignKeyColumns");
               break;
            case 13:
               Result = ParseProcedures(Token, 3, "GetProcedures");
               break;
            case 14:
               Result = ParseGetObjectName(Token, 3, "GetProcedureSources");
               break;
            case 15:
               Result = ParseProcedureParameters(Token, 3, "GetProcedureParameters");
               break;
            case 16:
               Result = ParseGetObjectName(Token, 3, "GetPackages");
               break;
            case 17:
               Result = ParseProcedures(Token, 4, "GetPackageProcedures");
               break;
            case 18:
               Result = ParseProcedureParameters(Token, 4, "GetPackageProcedureParameters");
               break;
            case 19:
               Result = ParseGetObjectName(Token, 3, "GetPackageSources");
               break;
            case 20:
               Result = ParseDone(Token, "GetUsers", null);
               break;
            case 21:
               Result = ParseDone(Token, "GetRoles", null);
               break;
            case 22:
               Result = ParseDone(Token, "GetReservedWords", null);
               break;
            // Any first token that is not a registered command name, including an empty command,
            // stops here.
            default:
               throw new TDBXMetaDataError(DBXCommonResStrs.SMetaDataCommandExpected);
         }
         return Result;
      }

      /// <summary>
      /// Reads one name part without requiring one: a plain identifier token (-2), or any
      /// registered keyword code of 0 or higher, is consumed and its text returned, so a name that
      /// equals a keyword still parses. A -9 token whose symbol is % is consumed and gives null;
      /// anything else is left in place and also gives null.
      /// </summary>
      internal string ParseId()
      {
         int Token;
         string Result = null;
         
         Token = FScanner.LookAtNextToken();
         if (Token == -9)
         {
            if (FScanner.Symbol == '%')
            {
               FScanner.NextToken();
            }
         }
         else  if (Token == -2 )
         {
            FScanner.NextToken();
            Result = FScanner.Id;
         }
         else  if (Token > -1 )
         {
            FScanner.NextToken();
            Result = FScanner.Id;
         }
         return Result;
      }

      /// <summary>
      /// Fills the last MaxIds slots with a dotted name, aligned to the right: each -4 token
      /// between parts shifts the earlier parts one slot left. Tracing a.b.c with MaxIds 3: first
      /// slot 2 is a; then slots 1 and 2 are a and b; then slots 0, 1 and 2 are a, b and c. For b.c
      /// the result is null, b, c. Parsing stops after MaxIds parts and leaves any further -4 for
      /// the caller.
      /// </summary>
      internal void ParseSqlObjectName([In] string[] Parameters, [In] int MaxIds)
      {
         int Counter, Token;
         Parameters[MaxIds - 1] = ParseId();
         Counter = 1;
         Token = FScanner.LookAtNextToken();
         while (Counter < MaxIds && Token == -4)
         {
            FScanner.NextToken();
            // Shifts only the Counter parts already read, so slots to the left of them keep their
            // null.
            for (int Shift = 0; Shift <= Counter - 1; Shift++)
            {
               Parameters[(MaxIds - Counter) + Shift - 1] = Parameters[(MaxIds - Counter) + Shift];
            }
            Parameters[MaxIds - 1] = ParseId();
            Counter++;
            Token = FScanner.LookAtNextToken();
         }
      }

      /// <summary>
      /// Single-slot form: one optional name part, which becomes Parameters[0].
      /// </summary>
      internal TDBXMetaDataCommandParseResult ParseParameter([In] int CommandToken, [In] string Command)
      {
         TDBXMetaDataCommandParseResult Result;
         string[] Parameters = new string[1];
         Parameters[0] = ParseId();
         Result = ParseDone(CommandToken, Command, Parameters);
         return Result;
      }

      internal TDBXMetaDataCommandParseResult ParseGetObjectName([In] int CommandToken, [In] int MaxIds, [In] string Command)
      {
         TDBXMetaDataCommandParseResult Result;
         // A negative MaxIds gives an empty array instead of a negative length.
         string[] Parameters = new string[(MaxIds < 0) ? 0 : MaxIds];
         ParseSqlObjectName(Parameters, MaxIds);
         Result = ParseDone(CommandToken, Command, Parameters);
         return Result;
      }

      /// <summary>
      /// Reads a three-part name into slots 0 to 2, then any run of table type keywords, which are
      /// joined with commas into slot 3; for example, Table followed by View gives TABLE,VIEW. An
      /// optional -5 or -3 token after each keyword is skipped. With no keyword, slot 3 stays null.
      /// </summary>
      internal TDBXMetaDataCommandParseResult ParseGetTables([In] int CommandToken, [In] string Command)
      {
         int Token;
         TDBXMetaDataCommandParseResult Result;
         string TableType;
         string[] Parameters = new string[4];
         ParseSqlObjectName(Parameters, 3);
         System.Text.StringBuilder Builder = null;
         // Starting non-null only makes the loop run once; the value is overwritten by the first
         // peek.
         TableType = "TABLE";
         while (!DBXPlatform.StringIsNil(TableType))
         {
            Token = FScanner.LookAtNextToken();
            switch (Token)
            {
                  case TokenTable:
                  TableType = "TABLE";
                  break;
                  case TokenView:
                  TableType = "VIEW";
                  break;
                  case TokenSystemTable:
                  TableType = "SYSTEM TABLE";
                  break;
                  case TokenSystemView:
                  TableType = "SYSTEM VIEW";
                  break;
                  case TokenSynonym:
                  TableType = "SYNONYM";
                  break;
                  // The first token that is not a type keyword ends the loop without being
                  // consumed, so ParseDone sees it.
                  default:
                  TableType = null;
                  break;
            }
            if (!DBXPlatform.StringIsNil(TableType))
            {
               FScanner.NextToken();
               if (Builder == null)
               {
                  Builder = new System.Text.StringBuilder();
               }
               else {
                  Builder.Append(',');
               }
               Builder.Append(TableType);
               Token = FScanner.LookAtNextToken();
               if (Token == -5 || Token == -3)
               {
                  FScanner.NextToken();
               }
            }
         }
         if (Builder != null)
         {
            Parameters[3] = Builder.ToString();
         }
         { object tempRefParam9 = Builder;
            SysUtils.FreeAndNil(ref	tempRefParam9);
          Builder		 = tempRefParam9 as System.Text.StringBuilder; }
         Result = ParseDone(CommandToken, Command, Parameters);
         return Result;
      }

      /// <summary>
      /// Reads a three-part table name and, unless a PrimaryKey or ForeignKey keyword comes next, a
      /// key name in slot 3, optionally after a -4 token. The -4 check lets c.s.t.k continue past
      /// the three parts that ParseSqlObjectName stops at. With PrimaryKey after it, slots 0 to 3
      /// move to 4 to 7, giving four nulls then c, s, t, k; ForeignKey or no keyword leaves them in
      /// 0 to 3.
      /// </summary>
      internal TDBXMetaDataCommandParseResult ParseForeignKeyColumns([In] int CommandToken, [In] string Command)
      {
         int Counter;
         bool NeedToRemove, Found;
         TDBXMetaDataCommandParseResult Result;
         int Token;
         string[] Parameters = new string[8];
         ParseSqlObjectName(Parameters, 3);
         Found = true;
         NeedToRemove = false;
         Token = FScanner.LookAtNextToken();
         // Without a key name, a keyword that follows the table directly is left for the switch
         // below.
         if (Token != TokenPrimaryKey && Token != TokenForeignKey)
         {
            if (Token == -4)
            {
               FScanner.NextToken();
            }
            Parameters[3] = ParseId();
            Token = FScanner.LookAtNextToken();
         }
         switch (Token)
         {
             case TokenPrimaryKey:
             NeedToRemove = true;
             break;
             case TokenForeignKey:
             NeedToRemove = false;
             break;
             default:
             Found = false;
             break;
         }
         if (Found)
         {
            FScanner.NextToken();
         }
         if (NeedToRemove)
         {
            // Copies each of the four foreign-side slots to its primary-side slot and clears it,
            // so only one side is ever filled.
            for (Counter = 0; Counter <= 3; Counter++)
            {
               Parameters[Counter + 4] = Parameters[Counter];
               Parameters[Counter] = null;
            }
         }
         Result = ParseDone(CommandToken, Command, Parameters);
         return Result;
      }

      /// <summary>
      /// Reads c.s.t and then an index name into slot 3; the -4 before it is optional, because
      /// ParseSqlObjectName stops after three parts and leaves it unread.
      /// </summary>
      internal TDBXMetaDataCommandParseResult ParseIndexColumns([In] int CommandToken, [In] string Command)
      {
         int Token;
         TDBXMetaDataCommandParseResult Result;
         string[] Parameters = new string[4];
         ParseSqlObjectName(Parameters, 3);
         Token = FScanner.LookAtNextToken();
         if (Token == -4)
         {
            FScanner.NextToken();
         }
         Parameters[3] = ParseId();
         Result = ParseDone(CommandToken, Command, Parameters);
         return Result;
      }

      /// <summary>
      /// Reads a MaxIds-part name into the first MaxIds slots and an optional PROCEDURE or FUNCTION
      /// keyword into the extra last slot, after skipping one optional -5 or -3 token. For example,
      /// s.p FUNCTION with MaxIds 3 gives null, s, p, FUNCTION; with no keyword the last slot stays
      /// null.
      /// </summary>
      internal TDBXMetaDataCommandParseResult ParseProcedures([In] int CommandToken, [In] int MaxIds, [In] string Command)
      {
         int Token;
         TDBXMetaDataCommandParseResult Result;
         string KeyWord;
         int ParameterSize;
         string[] Parameters;
         ParameterSize = MaxIds + 1;
         Parameters = new string[(ParameterSize < 0) ? 0 : ParameterSize];
         ParseSqlObjectName(Parameters, MaxIds);
         KeyWord = null;
         Result = null;
         Token = FScanner.LookAtNextToken();
         if (Token == -5 || Token == -3)
         {
            FScanner.NextToken();
            Token = FScanner.LookAtNextToken();
         }
         switch (Token)
         {
             case TokenProcedureType:
             KeyWord = "PROCEDURE";
             break;
             case TokenFunctionType:
             KeyWord = "FUNCTION";
             break;
         }
         if (!DBXPlatform.StringIsNil(KeyWord))
         {
            FScanner.NextToken();
            Parameters[MaxIds] = KeyWord;
         }
         Result = ParseDone(CommandToken, Command, Parameters);
         return Result;
      }

      /// <summary>
      /// Reads a MaxIds-part name and, when a -4 token follows, a parameter name into the last
      /// slot. With MaxIds 3, c.s.p.x gives c, s, p, x; ParseSqlObjectName stops after p and leaves
      /// the -4 for this method.
      /// </summary>
      internal TDBXMetaDataCommandParseResult ParseProcedureParameters([In] int CommandToken, [In] int MaxIds, [In] string Command)
      {
         int Token;
         TDBXMetaDataCommandParseResult Result;
         int ParameterSize;
         string[] Parameters;
         ParameterSize = MaxIds + 1;
         Parameters = new string[(ParameterSize < 0) ? 0 : ParameterSize];
         ParseSqlObjectName(Parameters, MaxIds);
         Token = FScanner.LookAtNextToken();
         if (Token == -4)
         {
            FScanner.NextToken();
            Parameters[MaxIds] = ParseId();
         }
         Result = ParseDone(CommandToken, Command, Parameters);
         return Result;
      }

      internal TDBXMetaDataCommandParseResult ParseDone([In] int CommandToken, [In] string Command, [In] string[] Parameters)
      {
         int Token;
         TDBXMetaDataCommandParseResult Result;
         string SymbolText;
         // Takes the next token and skips any run of -5 tokens; anything other than end of input
         // (-1) makes the command fail.
         Token = FScanner.NextToken();
         if (Token == -5)
         {
            do
            {
               Token = FScanner.NextToken();
            } while (Token == -5);
         }
         if (Token != -1)
         {
            // A -10 token gets its own unclosed-quotes message, which quotes the whole command
            // text.
            if (Token == -10)
            {
               throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SUnclosedQuotes, new object[]{ FScanner.SqlQuery }));
            }
            SymbolText = null;
            // Symbol tokens are reported by their character; identifier tokens (-2), -8 and
            // keyword codes are reported by their text.
            if (Token < -1 && Token != -2 && Token != -8 )
            {
               SymbolText = FScanner.Symbol.ToString();
            }
            else {
               SymbolText = FScanner.Id;
            }
            throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SUnexpectedSymbol, new object[]{ SymbolText, Command, FScanner.SqlQuery }));
         }
         // Reached only at end of input, so a parse result always stands for a fully consumed
         // command.
         Result = new TDBXMetaDataCommandParseResult(CommandToken, Parameters);
         return Result;
      }

      /// <summary>
      /// Like the other properties below, this one just calls its virtual getter, so overriding the
      /// getter changes the property.
      /// </summary>
      [Browsable(false)]
      public string SqlDefaultParameterMarker
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlDefaultParameterMarker();
            }
            return tempVar;
         }
      }

      [Browsable(false)]
      public string TableType
      {
         get
         {
            string tempVar;
            {
               tempVar = GetTableType();
            }
            return tempVar;
         }
      }

      [Browsable(false)]
      public string ViewType
      {
         get
         {
            string tempVar;
            {
               tempVar = GetViewType();
            }
            return tempVar;
         }
      }

      [Browsable(false)]
      public string SystemTableType
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSystemTableType();
            }
            return tempVar;
         }
      }

      [Browsable(false)]
      public string SystemViewType
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSystemViewType();
            }
            return tempVar;
         }
      }

      [Browsable(false)]
      public string SynonymType
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSynonymType();
            }
            return tempVar;
         }
      }

      /// <summary>
      /// Reading this property builds the type cache on first access.
      /// </summary>
      [Browsable(false)]
      public TDBXObjectStore DataTypeHash
      {
         get
         {
            TDBXObjectStore tempVar;
            {
               tempVar = GetDataTypeHash();
            }
            return tempVar;
         }
      }

      /// <summary>
      /// Used by FetchDataTypes; it triggers the same lazy build as DataTypeHash.
      /// </summary>
      [Browsable(false)]
      public System.Collections.ArrayList DataTypes
      {
         get
         {
            System.Collections.ArrayList tempVar;
            {
               tempVar = GetDataTypes();
            }
            return tempVar;
         }
      }

      /// <summary>
      /// Calls the virtual getter each time it is read; GetDataTypeHash reads it once, while
      /// building the cache, and then frees the leftover entries.
      /// </summary>
      protected internal TDBXDataTypeDescription[] DataTypeDescriptions
      {
         get
         {
            TDBXDataTypeDescription[] tempVar;
            {
               tempVar = GetDataTypeDescriptions();
            }
            return tempVar;
         }
      }

      /// <summary>
      /// Null selects the SQL path in FetchReservedWords.
      /// </summary>
      protected internal string[] ReservedWords
      {
         get
         {
            string[] tempVar;
            {
               tempVar = GetReservedWords();
            }
            return tempVar;
         }
      }

      /// <summary>
      /// Reading any of these SQL properties throws when the matching getter is not overridden,
      /// except SqlForColumnConstraints, which returns null.
      /// </summary>
      protected internal string SqlForDataTypes
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForDataTypes();
            }
            return tempVar;
         }
      }

      protected internal string SqlForCatalogs
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForCatalogs();
            }
            return tempVar;
         }
      }

      protected internal string SqlForSchemas
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForSchemas();
            }
            return tempVar;
         }
      }

      protected internal string SqlForTables
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForTables();
            }
            return tempVar;
         }
      }

      protected internal string SqlForViews
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForViews();
            }
            return tempVar;
         }
      }

      protected internal string SqlForColumns
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForColumns();
            }
            return tempVar;
         }
      }

      protected internal string SqlForColumnConstraints
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForColumnConstraints();
            }
            return tempVar;
         }
      }

      protected internal string SqlForIndexes
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForIndexes();
            }
            return tempVar;
         }
      }

      protected internal string SqlForIndexColumns
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForIndexColumns();
            }
            return tempVar;
         }
      }

      protected internal string SqlForForeignKeys
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForForeignKeys();
            }
            return tempVar;
         }
      }

      protected internal string SqlForForeignKeyColumns
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForForeignKeyColumns();
            }
            return tempVar;
         }
      }

      protected internal string SqlForSynonyms
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForSynonyms();
            }
            return tempVar;
         }
      }

      protected internal string SqlForProcedures
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForProcedures();
            }
            return tempVar;
         }
      }

      protected internal string SqlForProcedureSources
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForProcedureSources();
            }
            return tempVar;
         }
      }

      protected internal string SqlForProcedureParameters
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForProcedureParameters();
            }
            return tempVar;
         }
      }

      protected internal string SqlForPackages
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForPackages();
            }
            return tempVar;
         }
      }

      protected internal string SqlForPackageProcedures
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForPackageProcedures();
            }
            return tempVar;
         }
      }

      protected internal string SqlForPackageProcedureParameters
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForPackageProcedureParameters();
            }
            return tempVar;
         }
      }

      protected internal string SqlForPackageSources
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForPackageSources();
            }
            return tempVar;
         }
      }

      protected internal string SqlForUsers
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForUsers();
            }
            return tempVar;
         }
      }

      protected internal string SqlForRoles
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForRoles();
            }
            return tempVar;
         }
      }

      protected internal string SqlForReservedWords
      {
         get
         {
            string tempVar;
            {
               tempVar = GetSqlForReservedWords();
            }
            return tempVar;
         }
      }

      /// <summary>
      /// Runs the class constructor of DBXMetaDataReader before this class is first used, so its
      /// static setup is done before any reader member runs.
      /// </summary>
      static TDBXBaseMetaDataReader()
      {
         RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
      }
   }
}
