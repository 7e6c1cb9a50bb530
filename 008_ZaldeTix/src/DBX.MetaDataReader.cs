/*
 * Turns a textual metadata request such as a command name followed by a dotted object name and
 * keywords into a command token plus a fixed-size array of string filters, then runs a matching
 * fetch that sends provider-specific SQL with named parameters through the provider context and
 * wraps the result in a cursor. FetchCollection is the entry point: ParseMetaDataCommand uses one
 * lazily built scanner, each sub-parser fills parameter slots, and ParseDone rejects trailing
 * input. The context must be set before any fetch, and the version should be set before the data
 * type table is first built, because that table is filtered by version once and then cached. The
 * nested cursors present query results or in-memory lists with ordinal and accessor-type checks.
 * Some cursors add derived columns, and one joins multi-line source rows into one row. The SQL
 * getters here throw or return null, so a working reader overrides the ones it needs.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
namespace ZaldeTix
{
//------------------------------------------------
// unit DBXMetaDataReader
//------------------------------------------------
//------------------------------------------------
// class TDBXBaseMetaDataReader
//------------------------------------------------
	[TUnitNameAttribute("ZaldeTix.DBXMetaDataReader")]
	public class TDBXBaseMetaDataReader: TDBXMetaDataReader,System.IDisposable 
	{
		/// <summary>
		/// Guards Dispose so the fields are released only on the first call.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Runs every query, creates storage and names platform types; set by SetContext and
		/// released by this reader's Dispose, so the reader owns whatever context it is given.
		/// </summary>
		protected internal TDBXProviderContext FContext;
		/// <summary>
		/// Type name to description map, built on first use by GetDataTypeHash together with FTypes
		/// and never rebuilt, so a later version change does not refilter it.
		/// </summary>
		protected internal TDBXObjectStore FDataTypeHash;
		/// <summary>
		/// Created once by InitScanner and reused for every parse; each ParseMetaDataCommand call
		/// reinitializes it with the new command text, so one reader parses one command at a time.
		/// </summary>
		internal TDBXSqlScanner FScanner;
		/// <summary>
		/// Version in the padded layout produced by MakeStandardVersionFormat; CompareVersion
		/// compares it as a string against type version limits.
		/// </summary>
		internal string FVersion;
		/// <summary>
		/// Accepted type descriptions in the order they were accepted; FetchDataTypes iterates this
		/// list.
		/// </summary>
		internal System.Collections.ArrayList FTypes;
		/// <summary>
		/// Upper-case column name that FindSourceLineColumn looks for among extra query columns to
		/// detect multi-line source results.
		/// </summary>
		internal const string SourceLineNumber = "SOURCE_LINE_NUMBER";
		internal const char Colon = ':';
		internal const char Dot = '.';
		internal const char DoubleQuote = '"';
		/// <summary>
		/// Scanner identifiers registered in InitScanner next to the TDBXMetaDataCommands values:
		/// one command with no fetch and the keywords that mark table types, procedure kinds and
		/// the key side in foreign key requests.
		/// </summary>
		internal const System.UInt16 TokenDatabase = 500;
		internal const System.UInt16 TokenTable = 501;
		internal const System.UInt16 TokenView = 502;
		internal const System.UInt16 TokenSystemTable = 503;
		internal const System.UInt16 TokenSystemView = 504;
		internal const System.UInt16 TokenSynonym = 505;
		internal const System.UInt16 TokenProcedureType = 506;
		internal const System.UInt16 TokenFunctionType = 507;
		internal const System.UInt16 TokenPrimaryKey = 508;
		internal const System.UInt16 TokenForeignKey = 509;
		public TDBXBaseMetaDataReader():base()
		{
		}
		/// <summary>
		/// Each field is passed through an object local because FreeAndNil takes an object by
		/// reference; casting the local back leaves the field null after release.
		/// </summary>
		public virtual void  Dispose()
		{
			if ( ! Disposed_)
			{
				object  LContext = FContext;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LContext);
				FContext = LContext as  TDBXProviderContext;
				object  LScanner = FScanner;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LScanner);
				FScanner = LScanner as  TDBXSqlScanner;
				object  LDataTypeHash = FDataTypeHash;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LDataTypeHash);
				FDataTypeHash = LDataTypeHash as  TDBXObjectStore;
				object  LTypes = FTypes;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTypes);
				FTypes = LTypes as System.Collections.ArrayList;
				Disposed_ = true;
			} // if
		}
		/// <summary>
		/// Compares the stored version with another version string by character order, which
		/// matches numeric order only if both use the fixed-width layout from
		/// MakeStandardVersionFormat: "09.02.0300" vs "10.00.0000" gives a negative result at the
		/// first character.
		/// </summary>
		public virtual int CompareVersion(  [In] string OtherVersion)
		{
			int result;
			// If either version is missing the result is 0 (equal), so PopulateDataTypes accepts
			// every type when the reader has no version.
			if ((! ZaldeTix.Units.DBXPlatformUtil.StringIsNil(FVersion)) && (! ZaldeTix.Units.DBXPlatformUtil.StringIsNil(OtherVersion)))
			{
				result = Elrevia.Vcl.Units.SysUtils.WideCompareStr(FVersion,  OtherVersion);
			}
			else
			{
				result = 0;
			} // if
			return result;
		}
		/// <summary>
		/// Parses the command, then calls the fetch for its token with the parsed slots; the slot
		/// counts the parsers create match the indexes read here, e.g. 8 for GetForeignKeyColumns
		/// and 5 for the package procedure commands.
		/// </summary>
		public override TDBXTableStorage  FetchCollection(  [In] string MetaDataCommand)
		{
			int Command=0;
			TDBXTableStorage result;
			TDBXMetaDataCommandParseResult Tokens = ParseMetaDataCommand(MetaDataCommand);
			Command = Tokens.CommandToken;
			string[] Parameters = Tokens.Parameters;
			// The parse result is freed before dispatch; the token and the parameter array
			// reference were copied out first and stay usable.
			object  LTokens = Tokens;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTokens);
			Tokens = LTokens as  TDBXMetaDataCommandParseResult;
			// GetDatabase is accepted by the parser but has no collection here, so the caller gets
			// null; ParseMetaDataCommand throws for any leading token it does not list.
			if ((Command == TokenDatabase))
			{
				result = null;
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetDataTypes))
			{
				result = FetchDataTypes();
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetCatalogs))
			{
				result = FetchCatalogs();
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetSchemas))
			{
				result = FetchSchemas(Parameters[0]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetTables))
			{
				result = FetchTables(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetViews))
			{
				result = FetchViews(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetSynonyms))
			{
				result = FetchSynonyms(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetColumns))
			{
				result = FetchColumns(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetIndexes))
			{
				result = FetchIndexes(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetIndexColumns))
			{
				result = FetchIndexColumns(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetForeignKeys))
			{
				result = FetchForeignKeys(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetForeignKeyColumns))
			{
				result = FetchForeignKeyColumns(Parameters[0], Parameters[1], Parameters[2], Parameters[3], Parameters[4], Parameters[5], Parameters[6], Parameters[7]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetProcedures))
			{
				result = FetchProcedures(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetProcedureSources))
			{
				result = FetchProcedureSources(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetProcedureParameters))
			{
				result = FetchProcedureParameters(Parameters[0], Parameters[1], Parameters[2], Parameters[3]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetPackages))
			{
				result = FetchPackages(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetPackageProcedures))
			{
				result = FetchPackageProcedures(Parameters[0], Parameters[1], Parameters[2], Parameters[3], Parameters[4]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetPackageProcedureParameters))
			{
				result = FetchPackageProcedureParameters(Parameters[0], Parameters[1], Parameters[2], Parameters[3], Parameters[4]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetPackageSources))
			{
				result = FetchPackageSources(Parameters[0], Parameters[1], Parameters[2]);
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetUsers))
			{
				result = FetchUsers();
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetRoles))
			{
				result = FetchRoles();
			}
			else if ((Command == (int) TDBXMetaDataCommands.GetReservedWords))
			{
				result = FetchReservedWords();
			}
			else
			{
				result = null;
			} // if
			return result;
		}
		/// <summary>
		/// Copies a cursor into provider-created table storage and releases the cursor, so the
		/// caller must not use the passed cursor afterwards.
		/// </summary>
		public virtual TDBXTableStorage  MakeStorage(  TDBXTableStorage Cursor)
		{
			TDBXTableStorage result;
			// The cursor must be a TDBXDefaultRowStorage for CopyColumns; any other storage type
			// fails this cast with an InvalidCastException.
			TDBXTableStorage Temp = FContext.CreateTableStorage(Cursor.MetaDataCollectionIndex, Cursor.MetaDataCollectionName, ((TDBXDefaultRowStorage) (Cursor)).CopyColumns());
			Temp.CopyFrom(Cursor);
			// Closed and freed only after CopyFrom has read all rows into Temp.
			Cursor.Close();
			object  LCursor = Cursor;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LCursor);
			Cursor = LCursor as  TDBXTableStorage;
			// Marks the copied rows as the accepted state of the new storage before it is
			// returned.
			Temp.AcceptChanges();
			result = Temp;
			return result;
		}
		/// <summary>
		/// Same as FetchCollection but materialized; a null fetch, such as GetDatabase, stays null
		/// instead of reaching MakeStorage.
		/// </summary>
		public override TDBXTableStorage  FetchCollectionWithStorage(  [In] string MetaDataCommand)
		{
			TDBXTableStorage Cursor = null;
			TDBXTableStorage result;
			TDBXTableStorage Fetched = FetchCollection(MetaDataCommand);
			Cursor = (Fetched == null) ? null : MakeStorage(Fetched);
			result = Cursor;
			return result;
		}
		/// <summary>
		/// Runs no query: reading DataTypes builds the version-filtered type list if needed, and
		/// the cursor walks that list.
		/// </summary>
		public virtual TDBXTableStorage  FetchDataTypes()
		{
			TDBXTableStorage result;
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateDataTypesColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXDataTypeCursor(this, LColumns, DataTypes);
			return result;
		}
		/// <summary>
		/// SqlForCatalogs is evaluated before the query runs, so a reader that does not override
		/// GetSqlForCatalogs throws TDBXMetaDataError here; the context also serves as the
		/// type-name source for cursor error messages.
		/// </summary>
		public virtual TDBXTableStorage  FetchCatalogs()
		{
			TDBXTableStorage Internal = FContext.ExecuteQuery(SqlForCatalogs, null, null);
			TDBXTableStorage result;
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Catalogs, "Catalogs", LColumns, Internal);
			return result;
		}
		public virtual TDBXTableStorage  FetchSchemas(  [In] string Catalog)
		{
			TDBXTableStorage Internal;
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME" };
			string[] paramvalues = new string[] { Catalog };
			Internal = FContext.ExecuteQuery(SqlForSchemas, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateSchemasColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Schemas, "Schemas", LColumns, Internal);
			return result;
		}
		/// <summary>
		/// Sends the three name filters plus one value per table type; each type value is either
		/// the provider's type name or "0" as decided by MakeTableTypeString.
		/// </summary>
		public virtual TDBXTableStorage  FetchTables(  [In] string Catalog, [In] string Schema, [In] string TableName, [In] string TableType)
		{
			// Bit mask parsed from the comma list built by ParseGetTables, such as "TABLE,VIEW";
			// zero means no type filter was given.
			int Flags = TDBXTableTypeParser.ParseTableTypes(TableType);
			string LTableType = MakeTableTypeString((int) TDBXTableTypes.Table, Flags);
			string LViewType = MakeTableTypeString((int) TDBXTableTypes.View, Flags);
			string LSystemTableType = MakeTableTypeString((int) TDBXTableTypes.SystemTable, Flags);
			string LSystemViewType = MakeTableTypeString((int) TDBXTableTypes.SystemView, Flags);
			string LSynonymType = MakeTableTypeString((int) TDBXTableTypes.Synonym, Flags);
			TDBXTableStorage Internal;
			// Names and values are paired by index, so both arrays must keep the same order when a
			// slot is added.
			string[] paramnames = new string[8];
			paramnames[0] = "CATALOG_NAME";
			paramnames[1] = "SCHEMA_NAME";
			paramnames[2] = "TABLE_NAME";
			paramnames[3] = "TABLES";
			paramnames[4] = "VIEWS";
			paramnames[5] = "SYSTEM_TABLES";
			paramnames[6] = "SYSTEM_VIEWS";
			paramnames[7] = "SYNONYMS";
			string[] paramvalues = new string[8];
			paramvalues[0] = Catalog;
			paramvalues[1] = Schema;
			paramvalues[2] = TableName;
			paramvalues[3] = LTableType;
			paramvalues[4] = LViewType;
			paramvalues[5] = LSystemTableType;
			paramvalues[6] = LSystemViewType;
			paramvalues[7] = LSynonymType;
			Internal = FContext.ExecuteQuery(SqlForTables, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateTablesColumns();
			TDBXTableStorage result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Tables, "Tables", LColumns, Internal);
			return result;
		}
		/// <summary>
		/// Uses the joining source cursor when the query returns a SOURCE_LINE_NUMBER column beyond
		/// the expected layout; otherwise rows are passed through as they come.
		/// </summary>
		public virtual TDBXTableStorage  FetchViews(  [In] string Catalog, [In] string Schema, [In] string View)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "VIEW_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, View };
			TDBXTableStorage Internal = FContext.ExecuteQuery(SqlForViews, paramnames, paramvalues);
			TDBXColumnDescriptor[] cols = TDBXMetaDataCollectionColumns.CreateViewsColumns();
			// The search starts after the expected columns, so a column at ordinal 0 (possible
			// only with a null layout) is treated below the same as no match.
			int SourceLine = FindSourceLineColumn(Internal, cols==null? 0 : cols.Length);
			if ((SourceLine > 0))
			{
				// Ordinal 3 is the column whose text is concatenated across consecutive source
				// lines.
				result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSourceTableCursor(FContext, (int) TDBXMetaDataCollectionName.Views, "Views", cols, Internal, 3, SourceLine);
			}
			else
			{
				result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Views, "Views", cols, Internal);
			} // if
			return result;
		}
		public virtual TDBXTableStorage  FetchColumns(  [In] string Catalog, [In] string Schema, [In] string Table)
		{
			TDBXObjectStore Types = DataTypeHash;
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Table };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForColumns, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
			// First layer: checks ordinals and accessor types against the Columns layout and fixes
			// column sizes.
			Cursor = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Columns, "Columns", LColumns, Cursor);
			// Second layer: answers ordinals at position 12 and above from the data type
			// descriptions, looked up by the type name in each row; CheckBase false means those
			// values never come from the query.
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXColumnsTableCursor(this, false, Cursor);
			return result;
		}
		/// <summary>
		/// The base SQL getter returns null instead of throwing, so this query text is null unless
		/// overridden; no parsed command dispatches to this method.
		/// </summary>
		public virtual TDBXTableStorage  FetchColumnConstraints(  [In] string Catalog, [In] string Schema, [In] string Table)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Table };
			// Slots are catalog, schema and table, in the same order as the parameter names.
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForColumnConstraints, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.ColumnConstraints, "ColumnConstraints", LColumns, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchIndexes(  [In] string Catalog, [In] string Schema, [In] string Table)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Table };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForIndexes, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateIndexesColumns();
			// The layout from CreateIndexesColumns must have at least eight entries; this entry's
			// Hidden flag follows the provider's descending-index setting.
			LColumns[7].Hidden = DescendingIndexSupported;
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Indexes, "Indexes", LColumns, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchIndexColumns(  [In] string Catalog, [In] string Schema, [In] string Table, [In] string Index)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME", "INDEX_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Table, Index };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForIndexColumns, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
			// The layout from CreateIndexColumnsColumns must have at least seven entries for this
			// write.
			LColumns[6].Hidden = DescendingIndexColumnsSupported;
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.IndexColumns, "IndexColumns", LColumns, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchForeignKeys(  [In] string Catalog, [In] string Schema, [In] string Table)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Table };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForForeignKeys, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateForeignKeysColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.ForeignKeys, "ForeignKeys", LColumns, Cursor);
			return result;
		}
		/// <summary>
		/// Eight filters: the first four describe the foreign key side and the last four the
		/// primary key side; ParseForeignKeyColumns moves a name into the last four when the
		/// PrimaryKey keyword is given.
		/// </summary>
		public virtual TDBXTableStorage  FetchForeignKeyColumns(  [In] string Catalog, [In] string Schema, [In] string Table, [In] string ForeignKeyName, [In] string PrimaryCatalog, [In] string PrimarySchema, [In] string PrimaryTable, [In] string PrimaryKeyName)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[8];
			paramnames[0] = "CATALOG_NAME";
			paramnames[1] = "SCHEMA_NAME";
			paramnames[2] = "TABLE_NAME";
			paramnames[3] = "FOREIGN_KEY_NAME";
			paramnames[4] = "PRIMARY_CATALOG_NAME";
			paramnames[5] = "PRIMARY_SCHEMA_NAME";
			paramnames[6] = "PRIMARY_TABLE_NAME";
			paramnames[7] = "PRIMARY_KEY_NAME";
			string[] paramvalues = new string[8];
			paramvalues[0] = Catalog;
			paramvalues[1] = Schema;
			paramvalues[2] = Table;
			paramvalues[3] = ForeignKeyName;
			paramvalues[4] = PrimaryCatalog;
			paramvalues[5] = PrimarySchema;
			paramvalues[6] = PrimaryTable;
			paramvalues[7] = PrimaryKeyName;
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForForeignKeyColumns, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.ForeignKeyColumns, "ForeignKeyColumns", LColumns, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchSynonyms(  [In] string Catalog, [In] string Schema, [In] string Synonym)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "SYNONYM_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Synonym };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForSynonyms, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Synonyms, "Synonyms", LColumns, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchProcedures(  [In] string Catalog, [In] string Schema, [In] string ProcedureName, [In] string ProcedureType)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PROCEDURE_NAME", "PROCEDURE_TYPE" };
			string[] paramvalues = new string[] { Catalog, Schema, ProcedureName, ProcedureType };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForProcedures, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateProceduresColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Procedures, "Procedures", LColumns, Cursor);
			return result;
		}
		/// <summary>
		/// Like FetchViews, but the definition text is at ordinal 4 in the ProcedureSources layout.
		/// </summary>
		public virtual TDBXTableStorage  FetchProcedureSources(  [In] string Catalog, [In] string Schema, [In] string Procedure)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PROCEDURE_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Procedure };
			TDBXTableStorage Internal = FContext.ExecuteQuery(SqlForProcedureSources, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateProcedureSourcesColumns();
			int SourceLine = FindSourceLineColumn(Internal, LColumns==null? 0 : LColumns.Length);
			if ((SourceLine > 0))
			{
				result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSourceTableCursor(FContext, (int) TDBXMetaDataCollectionName.ProcedureSources, "ProcedureSources", LColumns, Internal, 4, SourceLine);
			}
			else
			{
				result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.ProcedureSources, "ProcedureSources", LColumns, Internal);
			} // if
			return result;
		}
		/// <summary>
		/// Wrapped twice like FetchColumns; the outer cursor's constructor picks the ordinal offset
		/// and type-name ordinal for ProcedureParameters from the collection index.
		/// </summary>
		public virtual TDBXTableStorage  FetchProcedureParameters(  [In] string Catalog, [In] string Schema, [In] string Procedure, [In] string Parameter)
		{
			TDBXObjectStore Types = DataTypeHash;
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PROCEDURE_NAME", "PARAMETER_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, Procedure, Parameter };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForProcedureParameters, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
			// The collection index given here is what TDBXColumnsTableCursor reads to choose its
			// offsets.
			Cursor = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.ProcedureParameters, "ProcedureParameters", LColumns, Cursor);
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXColumnsTableCursor(this, false, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchPackages(  [In] string Catalog, [In] string Schema, [In] string PackageName)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, PackageName };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForPackages, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Packages, "Packages", LColumns, Cursor);
			return result;
		}
		/// <summary>
		/// Fifth slot is "PROCEDURE", "FUNCTION" or null, as filled by ParseProcedures with four
		/// name parts.
		/// </summary>
		public virtual TDBXTableStorage  FetchPackageProcedures(  [In] string Catalog, [In] string Schema, [In] string PackageName, [In] string ProcedureName, [In] string ProcedureType)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME", "PROCEDURE_NAME", "PROCEDURE_TYPE" };
			string[] paramvalues = new string[] { Catalog, Schema, PackageName, ProcedureName, ProcedureType };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForPackageProcedures, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.PackageProcedures, "PackageProcedures", LColumns, Cursor);
			return result;
		}
		/// <summary>
		/// The PackageProcedureParameters index makes the outer cursor use offset 1 and type name
		/// ordinal 6.
		/// </summary>
		public virtual TDBXTableStorage  FetchPackageProcedureParameters(  [In] string Catalog, [In] string Schema, [In] string PackageName, [In] string ProcedureName, [In] string ParameterName)
		{
			TDBXObjectStore Types = DataTypeHash;
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME", "PROCEDURE_NAME", "PARAMETER_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, PackageName, ProcedureName, ParameterName };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForPackageProcedureParameters, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
			Cursor = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.PackageProcedureParameters, "PackageProcedureParameters", LColumns, Cursor);
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXColumnsTableCursor(this, false, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchPackageSources(  [In] string Catalog, [In] string Schema, [In] string PackageName)
		{
			TDBXTableStorage result;
			string[] paramnames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "PACKAGE_NAME" };
			string[] paramvalues = new string[] { Catalog, Schema, PackageName };
			TDBXTableStorage Cursor = FContext.ExecuteQuery(SqlForPackageSources, paramnames, paramvalues);
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.PackageSources, "PackageSources", LColumns, Cursor);
			return result;
		}
		public virtual TDBXTableStorage  FetchUsers()
		{
			TDBXTableStorage Internal = FContext.ExecuteQuery(SqlForUsers, null, null);
			TDBXTableStorage result;
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateUsersColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Users, "Users", LColumns, Internal);
			return result;
		}
		public virtual TDBXTableStorage  FetchRoles()
		{
			TDBXTableStorage Internal = FContext.ExecuteQuery(SqlForRoles, null, null);
			TDBXTableStorage result;
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateRolesColumns();
			result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.Roles, "Roles", LColumns, Internal);
			return result;
		}
		/// <summary>
		/// Providers that return a fixed keyword array skip the query; only a null array leads to
		/// SqlForReservedWords, so an empty array gives a cursor with no rows.
		/// </summary>
		public virtual TDBXTableStorage  FetchReservedWords()
		{
			TDBXTableStorage result;
			string[] keywords = ReservedWords;
			TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateReservedWordsColumns();
			if (keywords == null)
			{
				TDBXTableStorage Internal = FContext.ExecuteQuery(SqlForReservedWords, null, null);
				result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXSanitizedTableCursor(FContext, (int) TDBXMetaDataCollectionName.ReservedWords, "ReservedWords", LColumns, Internal);
			}
			else
			{
				result = new ZaldeTix.TDBXBaseMetaDataReader.TDBXReservedWordsCursor(FContext, LColumns, keywords);
			} // if
			return result;
		}
		/// <summary>
		/// Must be called before any fetch, parse or type lookup that reads FContext.
		/// </summary>
		protected internal override void  SetContext(  [In] TDBXProviderContext Context)
		{
			FContext = Context;
		}
		protected internal override TDBXProviderContext  GetContext()
		{
			TDBXProviderContext result = FContext;
			return result;
		}
		/// <summary>
		/// Throws in this class; a provider reader overrides it.
		/// </summary>
		protected internal override string  GetProductName()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal override string  GetVersion()
		{
			string result = FVersion;
			return result;
		}
		/// <summary>
		/// Stores the padded form, e.g. "9.2.300" becomes "09.02.0300"; it should run before the
		/// type table is first built because that table is cached.
		/// </summary>
		protected internal override void  SetVersion(  [In] string Version)
		{
			FVersion = MakeStandardVersionFormat(Version);
		}
		/// <summary>
		/// Default parameter marker for providers that do not override it.
		/// </summary>
		protected internal virtual string  GetSqlDefaultParameterMarker()
		{
			string result = ":";
			return result;
		}
		protected internal override string  GetSqlIdentifierQuotePrefix()
		{
			string result = "\"";
			return result;
		}
		protected internal override string  GetSqlIdentifierQuoteSuffix()
		{
			string result = "\"";
			return result;
		}
		/// <summary>
		/// A single quote character is enough; otherwise both a prefix and a suffix must be
		/// non-empty.
		/// </summary>
		protected internal override bool  IsQuotedIdentifiersSupported()
		{
			bool result;
			if (! string.IsNullOrEmpty(SqlIdentifierQuoteChar))
			{
				result = true;
			}
			else
			{
				result = (! string.IsNullOrEmpty(SqlIdentifierQuotePrefix)) && (! string.IsNullOrEmpty(SqlIdentifierQuoteSuffix));
			} // if
			return result;
		}
		protected internal override bool  IsLowerCaseIdentifiersSupported()
		{
			bool result = false;
			return result;
		}
		protected internal override bool  IsUpperCaseIdentifiersSupported()
		{
			bool result = true;
			return result;
		}
		protected internal override bool  IsDescendingIndexSupported()
		{
			bool result = false;
			return result;
		}
		protected internal override bool  IsDescendingIndexColumnsSupported()
		{
			bool result = true;
			return result;
		}
		protected internal override string  GetSqlIdentifierQuoteChar()
		{
			string result = "\"";
			return result;
		}
		/// <summary>
		/// Procedure names are quoted the same way as identifiers unless overridden.
		/// </summary>
		protected internal override string  GetSqlProcedureQuoteChar()
		{
			string result = SqlIdentifierQuoteChar;
			return result;
		}
		protected internal override bool  IsMultipleCommandsSupported()
		{
			bool result = true;
			return result;
		}
		protected internal override bool  IsTransactionsSupported()
		{
			bool result = true;
			return result;
		}
		protected internal override bool  IsNestedTransactionsSupported()
		{
			bool result = false;
			return result;
		}
		protected internal override bool  IsSetRowSizeSupported()
		{
			bool result = false;
			return result;
		}
		/// <summary>
		/// The type names that follow are the strings FetchTables passes as type parameter values,
		/// so overriding them changes what the SQL receives; ParseGetTables writes its own fixed
		/// spellings before parsing.
		/// </summary>
		protected internal virtual string  GetTableType()
		{
			string result = "TABLE";
			return result;
		}
		protected internal virtual string  GetViewType()
		{
			string result = "VIEW";
			return result;
		}
		protected internal virtual string  GetSystemTableType()
		{
			string result = "SYSTEM TABLE";
			return result;
		}
		protected internal virtual string  GetSystemViewType()
		{
			string result = "SYSTEM VIEW";
			return result;
		}
		protected internal virtual string  GetSynonymType()
		{
			string result = "SYNONYM";
			return result;
		}
		/// <summary>
		/// Returns the provider's name for one table type if that type is requested, else "0".
		/// </summary>
		protected internal string  MakeTableTypeString(  int TableTypeCode, int Flags)
		{
			// A nonzero mask without this type's bit turns the code into 0, which falls to the "0"
			// result; a zero mask keeps every type. With only the View bit set, Table gives "0"
			// and View gives ViewType.
			if (((TableTypeCode & Flags) == 0) && (Flags != 0))
			{
				TableTypeCode = 0;
			} // if
			string result;
			switch (TableTypeCode)
			{
				case (int) TDBXTableTypes.Table:
					result = TableType;
					break;
				case (int) TDBXTableTypes.View:
					result = ViewType;
					break;
				case (int) TDBXTableTypes.SystemTable:
					result = SystemTableType;
					break;
				case (int) TDBXTableTypes.SystemView:
					result = SystemViewType;
					break;
				case (int) TDBXTableTypes.Synonym:
					result = SynonymType;
					break;
				// Also reached for any code that is not one of the five table type values.
				default:
					result = "0";
					break;
			}
			return result;
		}
		/// <summary>
		/// Builds the name map and the ordered list together on first call and caches both; the
		/// base description array is null, which yields an empty map and list.
		/// </summary>
		protected internal virtual TDBXObjectStore  GetDataTypeHash()
		{
			TDBXDataTypeDescription[] Descr;
			TDBXObjectStore result;
			if (FDataTypeHash == null)
			{
				result = new TDBXObjectStore();
				Descr = DataTypeDescriptions;
				System.Collections.ArrayList Types = new System.Collections.ArrayList();
				// Filters the descriptions by name and by the reader's version.
				PopulateDataTypes(result, Types, Descr);
				// PopulateDataTypes has set every accepted entry in Descr to null, so this reaches
				// only the rejected ones; accepted descriptions now belong to the map and list.
				ZaldeTix.Units.DBXPlatformUtil.FreeObjectArray(Descr);
				FDataTypeHash = result;
				FTypes = Types;
			} // if
			// Later calls skip the build and return the cached map even if the version has changed
			// since.
			result = FDataTypeHash;
			return result;
		}
		/// <summary>
		/// Reading DataTypeHash is needed only to make sure FTypes has been built.
		/// </summary>
		protected internal virtual System.Collections.ArrayList  GetDataTypes()
		{
			object Dummy = DataTypeHash;
			System.Collections.ArrayList result = FTypes;
			return result;
		}
		/// <summary>
		/// Adds each description whose name is new and whose version window contains the reader's
		/// version, and takes it out of Descr so the caller does not release it.
		/// </summary>
		protected internal virtual void  PopulateDataTypes(  TDBXObjectStore Hash, System.Collections.ArrayList Types, [In] TDBXDataTypeDescription[] Descr)
		{
			// A null array counts as empty; null entries inside it are skipped.
			int Count = (Descr==null)?0:Descr.Length;
			for (int i = 0; i < Count; i++)
			{
				TDBXDataTypeDescription Type = Descr[i];
				if (Type!=null)
				{
					string Name = Type.TypeName;
					string MinimumVersion = Type.MinimumVersion;
					string MaximumVersion = Type.MaximumVersion;
					// The first description with a given name wins; a later one with the same name
					// stays in Descr and is released by the caller.
					if ( ! (Hash.ContainsKey(Name)))
					{
						// CompareVersion(min) >= 0 means the reader's version is at least the
						// minimum. With reader "10.00.0000", a type limited to
						// "09.00.0000"-"09.99.9999" passes this check and fails the next.
						if ((ZaldeTix.Units.DBXPlatformUtil.StringIsNil(MinimumVersion)) || (CompareVersion(MinimumVersion) >= 0))
						{
							if ((ZaldeTix.Units.DBXPlatformUtil.StringIsNil(MaximumVersion)) || (CompareVersion(MaximumVersion) <= 0))
							{
								Hash[Name] = Type;
								Types.Add(Type);
								// The null entry marks the description as owned by the map.
								Descr[i] = null;
							} // if
						} // if
					} // if
				} // if
			}
		}
		/// <summary>
		/// Returning null gives an empty data type table.
		/// </summary>
		protected internal virtual TDBXDataTypeDescription[]  GetDataTypeDescriptions()
		{
			TDBXDataTypeDescription[] result = null;
			return result;
		}
		/// <summary>
		/// Null means no built-in list, so FetchReservedWords queries SqlForReservedWords instead.
		/// </summary>
		protected internal virtual string[]  GetReservedWords()
		{
			string[] Result = null;
			return Result;
		}
		/// <summary>
		/// These SQL getters throw TDBXMetaDataError until a provider overrides them, so the
		/// matching fetch fails before any query is sent.
		/// </summary>
		protected internal virtual string  GetSqlForDataTypes()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForCatalogs()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForSchemas()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForTables()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForViews()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForColumns()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		/// <summary>
		/// Unlike its neighbours this getter returns null rather than throwing.
		/// </summary>
		protected internal virtual string  GetSqlForColumnConstraints()
		{
			string result = null;
			return result;
		}
		protected internal virtual string  GetSqlForIndexes()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForIndexColumns()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForForeignKeys()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForForeignKeyColumns()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForSynonyms()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForProcedures()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForProcedureSources()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForProcedureParameters()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForPackages()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForPackageProcedures()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForPackageProcedureParameters()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForPackageSources()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForUsers()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForRoles()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		protected internal virtual string  GetSqlForReservedWords()
		{
			throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMissingImplementation);
		}
		/// <summary>
		/// Counts the run of decimal digits starting at FromIndex. For "9.2.300abc" from 4, the
		/// digits at 4-6 are counted, 'a' stops the loop, and the result is 3.
		/// </summary>
		internal int CountDigits(  [In] string Version, int FromIndex)
		{
			char Current;
			bool Stop;
			int result;
			int index = FromIndex;
			Stop = true;
			// Null or too-short input runs no iterations and gives 0; if the run reaches the end
			// of the string the loop ends with Stop still true.
			while ((Stop) && (index < ( Version!=null?Version.Length:0) )) {
				Current = Version[index];
				Stop = (Current >= '0') && (Current <= '9');
				index = index + 1;
			} // while
			// The loop already stepped past the non-digit, so one step back leaves index on it.
			if ( ! (Stop)) {
				index = index - 1;
			} // if
			// Count of digits only, never including the character that stopped the loop.
			result = index - FromIndex;
			return result;
		}
		/// <summary>
		/// Writes one version section with its leading zeros removed, then left-pads it with zeros
		/// to ExpectedLength, or writes ExpectedLength nines if it is still too long.
		/// </summary>
		internal void AppendVersionSection(  StringBuilder Buffer,  [In] string Version, int Start, int EndIndex, int ExpectedLength, bool AddDot)
		{
			int i;
			// Skips leading zeros without passing EndIndex or the string end; "00" moves Start to
			// EndIndex and is later written as all padding zeros.
			for (int Limit = Math.Min(( Version!=null?Version.Length:0),EndIndex); (Start < Limit) && (Version[Start] == '0'); Start++) {
			}
			// Too-long sections saturate: "123" with length 2 becomes "99", which keeps the string
			// comparison order conservative.
			if ((EndIndex - Start) > ExpectedLength) {
				for (i = 0; i < ExpectedLength; i++) {
					Buffer.Append('9');
				}
			}
			else {
				// Pads first, then copies the digits: "300" with length 4 gives "0300", and "2"
				// with length 2 gives "02".
				for (i = EndIndex - Start; i < ExpectedLength; i++) {
					Buffer.Append('0');
				}
				for (i = Start; i < EndIndex; i++) {
					Buffer.Append(Version[i]);
				}
			} // if
			if ((AddDot)) {
				Buffer.Append('.');
			} // if
		}
		/// <summary>
		/// Rewrites a dotted version into a fixed-width layout of two, two and four digits so that
		/// CompareVersion can compare versions as strings. Version must not be null, because
		/// IndexOf is called on it directly.
		/// </summary>
		internal string  MakeStandardVersionFormat(  [In] string Version)
		{
			int pDot1 = Version.IndexOf('.');
			int pDot2 = Version.IndexOf(".", pDot1+1);
			// End of the digit run after the second dot; it equals pDot2 + 1 when no digit
			// follows.
			int SecondSection = pDot2+1+CountDigits(Version, pDot2+1);
			string result;
			// Strings without two dots, with a leading dot, or with no digit after the second dot
			// are returned unchanged.
			if (pDot1 > 0 && pDot2 > pDot1 && SecondSection > pDot2) {
				// Strings that already have the 2-2-4 layout are returned as they are; otherwise
				// e.g. "9.2.300 SP1" becomes "09.02.0300 SP1".
				if (pDot1 != 2 || pDot2 - pDot1 != 3 || SecondSection - pDot2 != 4) {
					StringBuilder Buffer = new StringBuilder();
					AppendVersionSection(Buffer, Version, 0, pDot1, 2, true);
					AppendVersionSection(Buffer, Version, pDot1+1, pDot2, 2, true);
					AppendVersionSection(Buffer, Version, pDot2+1, SecondSection, 4, false);
					int Count = (Version==null)?0:Version.Length;
					// Any text after the third number section is copied unchanged after the padded
					// sections.
					for (int i = SecondSection; i < Count; i++) {
						Buffer.Append(Version[i]);
					}
					string Formatted=Buffer.ToString();
					object  LBuffer=Buffer;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LBuffer);
					Buffer = LBuffer as  StringBuilder;
					result = Formatted;
				}
				else {
					result = Version;
				} // if
			}
			else {
				result = Version;
			} // if
			return result;
		}
		/// <summary>
		/// Returns the ordinal of the SOURCE_LINE_NUMBER column among the columns beyond the
		/// expected layout, or -1 if there is none.
		/// </summary>
		internal int FindSourceLineColumn(  TDBXTableStorage Cursor, int ExpectedColumns)
		{
			TDBXColumnDescriptor[] ColumnDescriptors = Cursor.Columns;
			int Count = (ColumnDescriptors==null)?0:ColumnDescriptors.Length;
			// Columns inside the expected layout are never matched, even if one has that name.
			for (int i = ExpectedColumns; i < Count; i++) {
				// Names are upper-cased before an ordinal comparison, so any casing of the column
				// name matches.
				if (string.CompareOrdinal(Elrevia.Vcl.Units.SysUtils.WideUpperCase(ColumnDescriptors[i].ColumnName), SourceLineNumber) == 0) {
					return i;
				} // if
			}
			return -1;
		}
		/// <summary>
		/// Builds the scanner once, on first parse; quote settings are read only then, so later
		/// changes to them do not reach parsing.
		/// </summary>
		internal void InitScanner()
		{
			if (FScanner == null)
			{
				TDBXSqlScanner LScanner;
				string LIdQuote = SqlIdentifierQuoteChar;
				string LQPrefix = SqlIdentifierQuotePrefix;
				string LQSuffix = SqlIdentifierQuoteSuffix;
				// Empty quote settings fall back to a double quote, so the scanner always has a
				// quote character, prefix and suffix.
				if (string.IsNullOrEmpty(LIdQuote))
				{
					LIdQuote = "\"";
				}
				if (string.IsNullOrEmpty(LQPrefix))
				{
					LQPrefix = "\"";
				}
				if (string.IsNullOrEmpty(LQSuffix))
				{
					LQSuffix = "\"";
				}
				LScanner = new TDBXSqlScanner(LIdQuote, LQPrefix, LQSuffix);
				// Command names map to their command token values; ParseMetaDataCommand and
				// FetchCollection both switch on these same values.
				LScanner.RegisterId("GetDatabase", TokenDatabase);
				LScanner.RegisterId("GetDataTypes", (System.UInt16) TDBXMetaDataCommands.GetDataTypes);
				LScanner.RegisterId("GetCatalogs", (System.UInt16) TDBXMetaDataCommands.GetCatalogs);
				LScanner.RegisterId("GetSchemas", (System.UInt16) TDBXMetaDataCommands.GetSchemas);
				LScanner.RegisterId("GetTables", (System.UInt16) TDBXMetaDataCommands.GetTables);
				LScanner.RegisterId("GetViews", (System.UInt16) TDBXMetaDataCommands.GetViews);
				LScanner.RegisterId("GetSynonyms", (System.UInt16) TDBXMetaDataCommands.GetSynonyms);
				LScanner.RegisterId("GetColumns", (System.UInt16) TDBXMetaDataCommands.GetColumns);
				LScanner.RegisterId("GetIndexes", (System.UInt16) TDBXMetaDataCommands.GetIndexes);
				LScanner.RegisterId("GetIndexColumns", (System.UInt16) TDBXMetaDataCommands.GetIndexColumns);
				LScanner.RegisterId("GetForeignKeys", (System.UInt16) TDBXMetaDataCommands.GetForeignKeys);
				LScanner.RegisterId("GetForeignKeyColumns", (System.UInt16) TDBXMetaDataCommands.GetForeignKeyColumns);
				LScanner.RegisterId("GetProcedures", (System.UInt16) TDBXMetaDataCommands.GetProcedures);
				LScanner.RegisterId("GetProcedureSources", (System.UInt16) TDBXMetaDataCommands.GetProcedureSources);
				LScanner.RegisterId("GetProcedureParameters", (System.UInt16) TDBXMetaDataCommands.GetProcedureParameters);
				LScanner.RegisterId("GetPackages", (System.UInt16) TDBXMetaDataCommands.GetPackages);
				LScanner.RegisterId("GetPackageProcedures", (System.UInt16) TDBXMetaDataCommands.GetPackageProcedures);
				LScanner.RegisterId("GetPackageProcedureParameters", (System.UInt16) TDBXMetaDataCommands.GetPackageProcedureParameters);
				LScanner.RegisterId("GetPackageSources", (System.UInt16) TDBXMetaDataCommands.GetPackageSources);
				LScanner.RegisterId("GetUsers", (System.UInt16) TDBXMetaDataCommands.GetUsers);
				LScanner.RegisterId("GetRoles", (System.UInt16) TDBXMetaDataCommands.GetRoles);
				LScanner.RegisterId("GetReservedWords", (System.UInt16) TDBXMetaDataCommands.GetReservedWords);
				// Table type keywords; ParseGetTables turns each into the spelling that
				// TDBXTableTypeParser receives.
				LScanner.RegisterId("Table", TokenTable);
				LScanner.RegisterId("View", TokenView);
				LScanner.RegisterId("SystemTable", TokenSystemTable);
				LScanner.RegisterId("SystemView", TokenSystemView);
				LScanner.RegisterId("Synonym", TokenSynonym);
				// Procedure kind keywords are registered in upper case, unlike the other keywords.
				LScanner.RegisterId("PROCEDURE", TokenProcedureType);
				LScanner.RegisterId("FUNCTION", TokenFunctionType);
				LScanner.RegisterId("PrimaryKey", TokenPrimaryKey);
				LScanner.RegisterId("ForeignKey", TokenForeignKey);
				FScanner = LScanner;
			} // if
		}
		/// <summary>
		/// Reads the command token and hands the rest of the input to the sub-parser for that
		/// command; every path ends in ParseDone, which rejects leftover tokens.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseMetaDataCommand(  [In] string MetaDataCommand)
		{
			TDBXMetaDataCommandParseResult result;
			// The scanner must exist before Init; the first call on a reader builds it.
			InitScanner();
			FScanner.Init(MetaDataCommand);
			int CommandToken = FScanner.NextToken();
			// Commands without filters go straight to ParseDone with a null parameter array.
			if (CommandToken == TokenDatabase) {
				result = ParseDone(CommandToken, "GetDatabase", null);
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetDataTypes) {
				result = ParseDone(CommandToken, "GetDataTypes", null);
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetCatalogs) {
				result = ParseDone(CommandToken, "GetCatalogs", null);
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetSchemas) {
				result = ParseParameter(CommandToken, "GetSchemas");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetTables) {
				result = ParseGetTables(CommandToken, "GetTables");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetViews) {
				result = ParseGetObjectName(CommandToken, 3, "GetViews");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetSynonyms) {
				result = ParseGetObjectName(CommandToken, 3, "GetSynonyms");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetColumns) {
				result = ParseGetObjectName(CommandToken, 3, "GetColumns");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetIndexes) {
				result = ParseGetObjectName(CommandToken, 3, "GetIndexes");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetIndexColumns) {
				result = ParseIndexColumns(CommandToken, "GetIndexColumns");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetForeignKeys) {
				result = ParseGetObjectName(CommandToken, 3, "GetForeignKeys");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetForeignKeyColumns) {
				result = ParseForeignKeyColumns(CommandToken, "GetForeignKeyColumns");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetProcedures) {
				result = ParseProcedures(CommandToken, 3, "GetProcedures");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetProcedureSources) {
				result = ParseGetObjectName(CommandToken, 3, "GetProcedureSources");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetProcedureParameters) {
				result = ParseProcedureParameters(CommandToken, 3, "GetProcedureParameters");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetPackages) {
				result = ParseGetObjectName(CommandToken, 3, "GetPackages");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetPackageProcedures) {
				result = ParseProcedures(CommandToken, 4, "GetPackageProcedures");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetPackageProcedureParameters) {
				result = ParseProcedureParameters(CommandToken, 4, "GetPackageProcedureParameters");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetPackageSources) {
				result = ParseGetObjectName(CommandToken, 3, "GetPackageSources");
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetUsers) {
				result = ParseDone(CommandToken, "GetUsers", null);
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetRoles) {
				result = ParseDone(CommandToken, "GetRoles", null);
			}
			else if (CommandToken == (System.UInt16) TDBXMetaDataCommands.GetReservedWords) {
				result = ParseDone(CommandToken, "GetReservedWords", null);
			}
			else {
				// Any other leading token, including a table type keyword, is an error.
				throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMetaDataCommandExpected);
			} // if
			return result;
		}
		/// <summary>
		/// Reads one optional name part. A '%' symbol is consumed and gives null, meaning no filter
		/// for that slot; token -2 or any non-negative token, which includes registered keywords,
		/// is consumed and its text returned.
		/// </summary>
		internal string  ParseId()
		{
			int Token;
			string result;
			Token = FScanner.LookAtNextToken();
			// Token -9 with any other symbol is left unconsumed for the caller.
			if (Token == -9)
			{
				if (FScanner.Symbol == '%')
				{
					FScanner.NextToken();
				} // if
			}
			else
			{
				if (Token == -2)
				{
					FScanner.NextToken();
					result = FScanner.Id;
					return result;
				}
				else
				{
					if (Token > -1)
					{
						FScanner.NextToken();
						result = FScanner.Id;
						return result;
					} // if
				} // if
			} // if
			// Nothing matched, so the slot stays null and the scanner has not moved.
			result = null;
			return result;
		}
		/// <summary>
		/// Fills the last MaxIds slots of a name from the right so the final part always lands in
		/// slot MaxIds-1. "t" gives [null, null, t]; "s", -4, "t" gives [null, s, t]; "c", -4, "s",
		/// -4, "t" gives [c, s, t].
		/// </summary>
		internal void  ParseSqlObjectName(  [In] string[] Parameters, int MaxIds)
		{
			// The first part read always goes to the last slot and moves left as more parts
			// follow.
			Parameters[MaxIds - 1] = ParseId();
			int i = 1;
			int Token = FScanner.LookAtNextToken();
			// Stops after MaxIds parts, so a further -4 token is left for the caller's own syntax
			// or for ParseDone to reject.
			while ((i < MaxIds) && (Token == -4))
			{
				FScanner.NextToken();
				for (int j = 0; j < i; j++)
				{
					// Shifts the parts read so far one slot to the left to make room for the new
					// last part.
					Parameters[MaxIds - i + j - 1] = Parameters[MaxIds - i + j];
				}
				Parameters[MaxIds - 1] = ParseId();
				i = i + 1;
				Token = FScanner.LookAtNextToken();
			}
		}
		/// <summary>
		/// Accepts one optional name, which becomes the catalog filter of GetSchemas.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseParameter(  int CommandToken,  [In] string Command)
		{
			TDBXMetaDataCommandParseResult result;
			string[] MetaDataParams = new string[1];
			MetaDataParams[0] = ParseId();
			result = ParseDone(CommandToken, Command, MetaDataParams);
			return result;
		}
		/// <summary>
		/// Object-name commands whose parameters are exactly the MaxIds name parts.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseGetObjectName(  int CommandToken, int MaxIds,  [In] string Command)
		{
			TDBXMetaDataCommandParseResult result;
			// A negative MaxIds gives an empty array instead of an exception from the allocation.
			string[] MetaDataParams = new string[MaxIds >= 0 ? MaxIds : 0];
			ParseSqlObjectName(MetaDataParams, MaxIds);
			result = ParseDone(CommandToken, Command, MetaDataParams);
			return result;
		}
		/// <summary>
		/// Reads the table name, then any run of table type keywords, and stores them comma-joined
		/// in slot 3. "t Table View" gives [null, null, t, "TABLE,VIEW"]; no keywords leaves slot 3
		/// null.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseGetTables(  int CommandToken,  [In] string Command)
		{
			TDBXMetaDataCommandParseResult result;
			string[] MetaDataParams = new string[4];
			StringBuilder TableTypeString = null;
			ParseSqlObjectName(MetaDataParams, 3);
			TableTypeString = null;
			// Seeded with a non-null value only so the loop runs at least once; the first
			// lookahead replaces it.
			string TableType = "TABLE";
			// The loop ends on the first token that is not a table type keyword, without consuming
			// it.
			while ( ! (ZaldeTix.Units.DBXPlatformUtil.StringIsNil(TableType))) {
				int Token = FScanner.LookAtNextToken();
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
					default:
						TableType = null;
						break;
				}
				// Only a matched keyword is consumed; the first one creates the builder, and later
				// ones get a comma first.
				if ( ! (ZaldeTix.Units.DBXPlatformUtil.StringIsNil(TableType))) {
					FScanner.NextToken();
					if (TableTypeString == null) {
						TableTypeString = new StringBuilder();
					}
					else {
						TableTypeString.Append(',');
					}
					TableTypeString.Append(TableType);
					Token = FScanner.LookAtNextToken();
					// One -5 or -3 token after a keyword is consumed as a separator; keywords are
					// also accepted with no separator.
					if ((Token == -5) || (Token == -3)) {
						FScanner.NextToken();
					}
				} // if
			} // while
			// The builder is null unless at least one keyword was read.
			if (TableTypeString != null) {
				MetaDataParams[3] = TableTypeString.ToString();
			} // if
			object  LTableTypeString = TableTypeString;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LTableTypeString);
			TableTypeString = LTableTypeString as  StringBuilder;
			result = ParseDone(CommandToken, Command, MetaDataParams);
			return result;
		}
		/// <summary>
		/// Reads the three-part table name, an optional key name in slot 3, and an optional
		/// PrimaryKey or ForeignKey keyword that decides whether those four slots filter the
		/// foreign or the primary side.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseForeignKeyColumns(  int CommandToken,  [In] string Command)
		{
			TDBXMetaDataCommandParseResult result;
			string[] MetaDataParams = new string[8];
			ParseSqlObjectName(MetaDataParams, 3);
			bool IsForeignKey = true;
			bool IsPrimaryKey = false;
			int Token = FScanner.LookAtNextToken();
			// If the keyword comes right after the table name, no key name is read; otherwise one
			// leading -4 token before the key name is skipped.
			if ((Token != TokenPrimaryKey) && (Token != TokenForeignKey)) {
				if (Token == -4) {
					FScanner.NextToken();
				} // if
				// ParseId may return null here, leaving the key filter empty.
				MetaDataParams[3] = ParseId();
				Token = FScanner.LookAtNextToken();
			} // if
			// IsForeignKey ends up true when either keyword is present, so the keyword is
			// consumed; any other token is left for ParseDone.
			switch (Token)
			{
				case TokenPrimaryKey:
					IsPrimaryKey = true;
					break;
				case TokenForeignKey:
					IsPrimaryKey = false;
					break;
				default:
					IsForeignKey = false;
					break;
			}
			if ((IsForeignKey)) {
				FScanner.NextToken();
			} // if
			// PrimaryKey moves slots 0-3 to 4-7 and clears 0-3: [c, s, t, k, null...] becomes
			// [null x4, c, s, t, k].
			if ((IsPrimaryKey)) {
				for (int i = 0; i < 4; i++) {
					MetaDataParams[i + 4] = MetaDataParams[i];
					MetaDataParams[i] = null;
				}
			} // if
			result = ParseDone(CommandToken, Command, MetaDataParams);
			return result;
		}
		/// <summary>
		/// Reads a three-part table name, then an index name in slot 3, which is null if none
		/// follows.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseIndexColumns(  int CommandToken,  [In] string Command)
		{
			TDBXMetaDataCommandParseResult result;
			string[] MetaDataParams = new string[4];
			ParseSqlObjectName(MetaDataParams, 3);
			int Token = FScanner.LookAtNextToken();
			// One -4 token between the table name and the index name is skipped when present.
			if (Token == -4) {
				FScanner.NextToken();
			} // if
			MetaDataParams[3] = ParseId();
			result = ParseDone(CommandToken, Command, MetaDataParams);
			return result;
		}
		/// <summary>
		/// MaxIds is 3 for procedures and 4 for package procedures (with the package name in slot
		/// 2); the extra slot MaxIds holds "PROCEDURE", "FUNCTION" or null.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseProcedures(  int CommandToken, int MaxIds,  [In] string Command)
		{
			TDBXMetaDataCommandParseResult result;
			// One slot more than the name parts, for the procedure kind.
			string[] MetaDataParams = new string[MaxIds + 1 >= 0 ? MaxIds + 1 : 0];
			string ProcType;
			ParseSqlObjectName(MetaDataParams, MaxIds);
			ProcType = null;
			int Token = FScanner.LookAtNextToken();
			switch (Token)
			{
				case TokenProcedureType:
					ProcType = "PROCEDURE";
					break;
				case TokenFunctionType:
					ProcType = "FUNCTION";
					break;
			}
			// The keyword is consumed only when it matched; any other token is left for ParseDone.
			if ( ! (ZaldeTix.Units.DBXPlatformUtil.StringIsNil(ProcType))) {
				FScanner.NextToken();
				MetaDataParams[MaxIds] = ProcType;
			} // if
			result = ParseDone(CommandToken, Command, MetaDataParams);
			return result;
		}
		/// <summary>
		/// A parameter name goes to slot MaxIds only if a -4 token is still next after the name,
		/// that is once all MaxIds name parts were filled; with fewer parts, every -4 is consumed
		/// by ParseSqlObjectName and the last part is read as the procedure name.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseProcedureParameters(  int CommandToken, int MaxIds,  [In] string Command)
		{
			TDBXMetaDataCommandParseResult result;
			string[] MetaDataParams = new string[MaxIds + 1 >= 0 ? MaxIds + 1 : 0];
			ParseSqlObjectName(MetaDataParams, MaxIds);
			// Nothing is consumed if the next token is not -4.
			int Token = FScanner.LookAtNextToken();
			if (Token == -4) {
				FScanner.NextToken();
				MetaDataParams[MaxIds] = ParseId();
			} // if
			result = ParseDone(CommandToken, Command, MetaDataParams);
			return result;
		}
		/// <summary>
		/// Confirms the command is complete and builds the parse result, or throws with the
		/// offending symbol, the command name and the full query text.
		/// </summary>
		internal TDBXMetaDataCommandParseResult  ParseDone(  int CommandToken,  [In] string Command,  [In] string[] Parameters)
		{
			int Token = FScanner.NextToken();
			// Any number of -5 tokens may trail the command; they are skipped before the final
			// check.
			if (Token == -5) {
				do {
					Token = FScanner.NextToken();
				}
				while (Token == -5);
			} // if
			TDBXMetaDataCommandParseResult result;
			string Id;
			// The command is accepted only if the token after those is -1; every other token ends
			// in one of the two errors below.
			if (Token != -1) {
				if (Token == -10) {
					throw new TDBXMetaDataError(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXMetaDataReader.SUnclosedQuotes,
						new object[] { FScanner.SqlQuery}));
				}
				else {
					Id = null;
					// For these symbol tokens the error shows the single symbol character; for -2,
					// -8 and non-negative tokens it shows the scanned identifier text.
					if ((Token < -1) && (Token != -2) && (Token != -8)) {
						Id = FScanner.Symbol.ToString();
					}
					else {
						Id = FScanner.Id;
					} // if
					throw new TDBXMetaDataError(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXMetaDataReader.SUnexpectedSymbol,
						new object[] { Id, Command, FScanner.SqlQuery}));
				} // if
			}
			else {
				result = new TDBXMetaDataCommandParseResult(CommandToken, Parameters);
			} // if
			return result;
		}
		/// <summary>
		/// These public properties are thin wrappers over the virtual Get methods, so a provider
		/// changes behaviour by overriding the method, not the property.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string SqlDefaultParameterMarker
		{
			get
			{
				string result = GetSqlDefaultParameterMarker();
				return result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string TableType
		{
			get
			{
				string result = GetTableType();
				return result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string ViewType
		{
			get
			{
				string result = GetViewType();
				return result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string SystemTableType
		{
			get
			{
				string result = GetSystemTableType();
				return result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string SystemViewType
		{
			get
			{
				string result = GetSystemViewType();
				return result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string SynonymType
		{
			get
			{
				string result = GetSynonymType();
				return result;
			}
		}
		/// <summary>
		/// Reading this builds the type map and list on first use, using the version current at
		/// that moment.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TDBXObjectStore DataTypeHash
		{
			get
			{
				TDBXObjectStore result = GetDataTypeHash();
				return result;
			}
		}
		/// <summary>
		/// Reads DataTypeHash first, so the list is never returned unbuilt.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Collections.ArrayList DataTypes
		{
			get
			{
				System.Collections.ArrayList result = GetDataTypes();
				return result;
			}
		}
		/// <summary>
		/// Descriptions for PopulateDataTypes; the array and its rejected entries are released
		/// right after the map is built.
		/// </summary>
		protected internal TDBXDataTypeDescription[] DataTypeDescriptions
		{
			get
			{
				TDBXDataTypeDescription[] result = GetDataTypeDescriptions();
				return result;
			}
		}
		/// <summary>
		/// Null leads FetchReservedWords to the SQL path.
		/// </summary>
		protected internal string[] ReservedWords
		{
			get
			{
				string[] result = GetReservedWords();
				return result;
			}
		}
		/// <summary>
		/// Like the other SqlFor properties, this throws unless the getter is overridden.
		/// </summary>
		protected internal string SqlForDataTypes
		{
			get
			{
				string result = GetSqlForDataTypes();
				return result;
			}
		}
		protected internal string SqlForCatalogs
		{
			get
			{
				string result = GetSqlForCatalogs();
				return result;
			}
		}
		protected internal string SqlForSchemas
		{
			get
			{
				string result = GetSqlForSchemas();
				return result;
			}
		}
		protected internal string SqlForTables
		{
			get
			{
				string result = GetSqlForTables();
				return result;
			}
		}
		protected internal string SqlForViews
		{
			get
			{
				string result = GetSqlForViews();
				return result;
			}
		}
		protected internal string SqlForColumns
		{
			get
			{
				string result = GetSqlForColumns();
				return result;
			}
		}
		/// <summary>
		/// The only SqlFor property that yields null rather than throwing in this class.
		/// </summary>
		protected internal string SqlForColumnConstraints
		{
			get
			{
				string result = GetSqlForColumnConstraints();
				return result;
			}
		}
		protected internal string SqlForIndexes
		{
			get
			{
				string result = GetSqlForIndexes();
				return result;
			}
		}
		protected internal string SqlForIndexColumns
		{
			get
			{
				string result = GetSqlForIndexColumns();
				return result;
			}
		}
		protected internal string SqlForForeignKeys
		{
			get
			{
				string result = GetSqlForForeignKeys();
				return result;
			}
		}
		protected internal string SqlForForeignKeyColumns
		{
			get
			{
				string result = GetSqlForForeignKeyColumns();
				return result;
			}
		}
		protected internal string SqlForSynonyms
		{
			get
			{
				string result = GetSqlForSynonyms();
				return result;
			}
		}
		protected internal string SqlForProcedures
		{
			get
			{
				string result = GetSqlForProcedures();
				return result;
			}
		}
		protected internal string SqlForProcedureSources
		{
			get
			{
				string result = GetSqlForProcedureSources();
				return result;
			}
		}
		protected internal string SqlForProcedureParameters
		{
			get
			{
				string result = GetSqlForProcedureParameters();
				return result;
			}
		}
		protected internal string SqlForPackages
		{
			get
			{
				string result = GetSqlForPackages();
				return result;
			}
		}
		protected internal string SqlForPackageProcedures
		{
			get
			{
				string result = GetSqlForPackageProcedures();
				return result;
			}
		}
		protected internal string SqlForPackageProcedureParameters
		{
			get
			{
				string result = GetSqlForPackageProcedureParameters();
				return result;
			}
		}
		protected internal string SqlForPackageSources
		{
			get
			{
				string result = GetSqlForPackageSources();
				return result;
			}
		}
		protected internal string SqlForUsers
		{
			get
			{
				string result = GetSqlForUsers();
				return result;
			}
		}
		protected internal string SqlForRoles
		{
			get
			{
				string result = GetSqlForRoles();
				return result;
			}
		}
		protected internal string SqlForReservedWords
		{
			get
			{
				string result = GetSqlForReservedWords();
				return result;
			}
		}
//------------------------------------------------
// TDBXSanitizedTableCursor

		public class TDBXSanitizedTableCursor : TDBXDefaultTableStorage,System.IDisposable 
		{
			/// <summary>
			/// Shared with TDBXSourceTableCursor, whose Dispose sets it as well.
			/// </summary>
			protected internal bool Disposed_;
			/// <summary>
			/// Used only to name the column type in the wrong-accessor error.
			/// </summary>
			protected internal TDBXPlatformTypeNames FTypeNames;
			protected internal int FMetaDataCollectionIndex;
			protected internal string FMetaDataCollectionName;
			/// <summary>
			/// Query result being wrapped; this cursor owns it and releases it in Dispose.
			/// </summary>
			protected internal TDBXTableStorage FCursor;
			/// <summary>
			/// Layout from a Create*Columns call that callers index by ordinal; its DataSize values
			/// are overwritten on the first GetColumns call and it is released in Dispose.
			/// </summary>
			protected internal TDBXColumnDescriptor[] FColumns;
			internal bool FColumnsSizeAdjusted;
			/// <summary>
			/// Wraps a query result behind a fixed column layout: ordinals and accessor types are
			/// checked against the layout, values are read from the query with converting getters,
			/// and column sizes are derived from the query's own columns.
			/// </summary>
			public TDBXSanitizedTableCursor(  [In] TDBXPlatformTypeNames TypeNames, int MetaDataCollectionIndex, [In] string MetaDataCollectionName, [In] TDBXColumnDescriptor[] Columns,   [In] TDBXTableStorage Cursor):base()
			{
				FTypeNames = TypeNames;
				FMetaDataCollectionIndex = MetaDataCollectionIndex;
				FMetaDataCollectionName = MetaDataCollectionName;
				FCursor = Cursor;
				FColumns = Columns;
			}
			/// <summary>
			/// Releases the wrapped cursor and the layout array; the context held in FTypeNames is
			/// not released.
			/// </summary>
			public virtual void  Dispose()
			{
				if ( ! Disposed_)
				{
					object  LCursor = FCursor;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LCursor);
					FCursor = LCursor as  TDBXTableStorage;
					ZaldeTix.Units.DBXPlatformUtil.FreeObjectArray(FColumns);
					Disposed_ = true;
				} // if
			}
			/// <summary>
			/// Row movement and closing go straight to the wrapped cursor; this class adds nothing
			/// to them.
			/// </summary>
			public override bool  Next()
			{
				bool result;
				result = FCursor.Next();
				return result;
			}
			public override void  Close()
			{
				FCursor.Close();
			}
			/// <summary>
			/// Only the ordinal range is checked, because UnknownType skips the type check.
			/// </summary>
			public override bool  IsNull(  int Ordinal)
			{
				bool result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.UnknownType);
				result = FCursor.IsNull(Ordinal);
				return result;
			}
			/// <summary>
			/// The layout must declare Int16 at this ordinal; the value is then read with
			/// GetAsInt16, which lets the query column have a different underlying type.
			/// </summary>
			public override short  GetInt16(  int Ordinal)
			{
				short result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int16Type);
				result = FCursor.GetAsInt16(Ordinal);
				return result;
			}
			/// <summary>
			/// The GetAsInt32 call needs the wrapped cursor to be a TDBXDefaultRowStorage.
			/// </summary>
			public override int  GetInt32(  int Ordinal)
			{
				int result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int32Type);
				// Only ordinal 5 of the Columns collection gets this handling.
				if ((FMetaDataCollectionIndex == (int) TDBXMetaDataCollectionName.Columns) && (Ordinal == 5)) {
					try {
						result = ((TDBXDefaultRowStorage) (FCursor)).GetAsInt32(Ordinal);
					}
					catch (Exception) {
						// Any exception while reading that value yields int.MaxValue instead of
						// propagating.
						result = int.MaxValue;
					} // try
				}
				else {
					result = ((TDBXDefaultRowStorage) (FCursor)).GetAsInt32(Ordinal);
				} // if
				return result;
			}
			public override long  GetInt64(  int Ordinal)
			{
				long result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int64Type);
				result = FCursor.GetAsInt64(Ordinal);
				return result;
			}
			public override bool  GetBoolean(  int Ordinal)
			{
				bool result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.BooleanType);
				result = FCursor.GetAsBoolean(Ordinal);
				return result;
			}
			public override string  GetString(  int Ordinal)
			{
				string result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.WideStringType);
				result = FCursor.GetAsString(Ordinal);
				return result;
			}
			/// <summary>
			/// Null when there is no wrapped cursor, instead of dereferencing it.
			/// </summary>
			protected internal override object  GetCommand()
			{
				object result;
				if (FCursor == null) {
					result = null;
				}
				else {
					result = FCursor.Command;
				} // if
				return result;
			}
			/// <summary>
			/// Width in characters needed to show a source column as text. The query must return at
			/// least as many columns as the layout has, because SourceColumns is indexed by the
			/// layout ordinal.
			/// </summary>
			protected internal virtual int  FindStringSize(  [In] int Ordinal, [In] TDBXColumnDescriptor[] SourceColumns)
			{
				TDBXColumnDescriptor Column = SourceColumns[Ordinal];
				int result;
				switch (Column.ColumnType)
				{
					case (int) TDBXDataTypes.WideStringType:
						result = Column.DataSize;
						break;
					case (int) TDBXDataTypes.AnsiStringType:
						// Ansi sizes are doubled for the wide-string layout: a source size of 30
						// gives 60.
						result = 2 * Column.DataSize;
						break;
					// Fixed widths fit the longest decimal text of each type: "-32768" is 6
					// characters, "-2147483648" is 11, "-9223372036854775808" is 20, and "false"
					// is 5.
					case (int) TDBXDataTypes.Int16Type:
						result = 6;
						break;
					case (int) TDBXDataTypes.Int32Type:
						result = 11;
						break;
					case (int) TDBXDataTypes.Int64Type:
						result = 20;
						break;
					case (int) TDBXDataTypes.BooleanType:
						result = 5;
						break;
					default:
						result = 0;
						break;
				}
				return result;
			}
			protected internal override int  GetMetaDataCollectionIndex()
			{
				int result = FMetaDataCollectionIndex;
				return result;
			}
			protected internal override string  GetMetaDataCollectionName()
			{
				string result = FMetaDataCollectionName;
				return result;
			}
			/// <summary>
			/// Sizes are fixed on the first call only, once the wrapped cursor's columns are known;
			/// later calls return the same adjusted array.
			/// </summary>
			protected internal override TDBXColumnDescriptor[]  GetColumns()
			{
				TDBXColumnDescriptor[] result;
				// The flag is set even when there is no wrapped cursor, so sizes are never
				// recomputed later.
				if (!FColumnsSizeAdjusted) {
					AdjustColumnSize();
					FColumnsSizeAdjusted = true;
				} // if
				result = FColumns;
				return result;
			}
			/// <summary>
			/// Throws for an ordinal outside the layout, and for a typed accessor that does not
			/// match the declared type; UnknownType skips the type check.
			/// </summary>
			protected internal virtual void  CheckColumn(  [In] int Ordinal, [In] int ColumnType)
			{
				if ((Ordinal < 0) || (Ordinal >= ( FColumns!=null?FColumns.Length:0) )) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SOrdinalOutOfRange);
				} // if
				// Error text uses the platform name of the declared type, so the message names the
				// accessor that should have been used.
				if (ColumnType != (int) ZaldeTix.TDBXDataTypes.UnknownType) {
					if (ColumnType != FColumns[Ordinal].ColumnType) {
						throw new TDBXMetaDataError(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXMetaDataReader.SWrongAccessorForType,
							new object[] { FTypeNames.GetPlatformTypeName(FColumns[Ordinal].ColumnType,false)}));
					} // if
				} // if
			}
			/// <summary>
			/// Overwrites DataSize in the layout: string columns get the text width from
			/// FindStringSize, and numeric and boolean columns get fixed byte sizes of 2, 4, 8 and
			/// 2.
			/// </summary>
			internal void  AdjustColumnSize()
			{
				// With no wrapped cursor the sizes from the layout are kept.
				if (( FCursor!=null)) {
					// Source column list of the query result, indexed with the same ordinals as
					// the layout.
					TDBXColumnDescriptor[] SourceColumns = FCursor.Columns;
					int Count = ( FColumns!=null?FColumns.Length:0);
					for (int i = 0; i < Count; i++) {
						switch (FColumns[i].ColumnType)
						{
							case (int) TDBXDataTypes.WideStringType:
								FColumns[i].DataSize = FindStringSize(i, SourceColumns);
								break;
							case (int) TDBXDataTypes.Int16Type:
								FColumns[i].DataSize = 2;
								break;
							case (int) TDBXDataTypes.Int32Type:
								FColumns[i].DataSize = 4;
								break;
							case (int) TDBXDataTypes.Int64Type:
								FColumns[i].DataSize = 8;
								break;
							case (int) TDBXDataTypes.BooleanType:
								FColumns[i].DataSize = 2;
								break;
						}
					}
				} // if
			}
		};
//------------------------------------------------
// TDBXColumnsTableCursor

		public class TDBXColumnsTableCursor : TDBXDelegateTableStorage 
		{
			/// <summary>
			/// Added to an ordinal to get its position in the Columns layout, so one threshold of
			/// 12 marks the derived columns in all three collections.
			/// </summary>
			protected internal int FOrdinalOffset;
			/// <summary>
			/// Ordinal of the column holding the type name used for the lookup.
			/// </summary>
			protected internal int FOrdinalTypeName;
			/// <summary>
			/// Gives access to the reader's context for type names in error messages.
			/// </summary>
			protected internal TDBXBaseMetaDataReader FReader;
			/// <summary>
			/// Type map taken from the reader at construction; reading it builds the map if it does
			/// not exist yet.
			/// </summary>
			protected internal TDBXObjectStore FDataTypeHash;
			/// <summary>
			/// Description for the current row, looked up lazily and cleared by Next.
			/// </summary>
			protected internal TDBXDataTypeDescription FDataType;
			/// <summary>
			/// When true, a derived boolean column uses the query value if it is not null; every
			/// shown construction passes false.
			/// </summary>
			protected internal bool FCheckBase;
			/// <summary>
			/// Adds values derived from the data type descriptions to a Columns,
			/// ProcedureParameters or PackageProcedureParameters result, for ordinals whose offset
			/// position is 12 or more; lower ordinals pass through to the wrapped cursor.
			/// </summary>
			public TDBXColumnsTableCursor(  TDBXBaseMetaDataReader Reader, bool CheckBase,   [In] TDBXTableStorage Cursor):base(Cursor)
			{
				FDataTypeHash = Reader.DataTypeHash;
				FReader = Reader;
				FCheckBase = CheckBase;
				FOrdinalOffset = 0;
				FOrdinalTypeName = 4;
				// Defaults (offset 0, type name at 4) apply to Columns. For ProcedureParameters,
				// ordinal 10 plus offset 2 reaches position 12 and is derived;
				// MetaDataCollectionIndex is read through the base class, which already holds the
				// wrapped cursor.
				switch (MetaDataCollectionIndex)
				{
					case (int) TDBXMetaDataCollectionName.ProcedureParameters:
						FOrdinalOffset = 2;
						FOrdinalTypeName = 5;
						break;
					case (int) TDBXMetaDataCollectionName.PackageProcedureParameters:
						FOrdinalOffset = 1;
						FOrdinalTypeName = 6;
						break;
				}
			}
			/// <summary>
			/// Clearing the cached description makes the next derived read look up the new row's
			/// type.
			/// </summary>
			public override bool  Next()
			{
				bool result;
				FDataType = null;
				result = base.Next();
				return result;
			}
			/// <summary>
			/// Derived positions are never reported as null, even when no description is found.
			/// </summary>
			public override bool  IsNull(  int Ordinal)
			{
				bool result;
				if (Ordinal + FOrdinalOffset >= 12) {
					result = false;
				}
				else {
					result = base.IsNull(Ordinal);
				} // if
				return result;
			}
			/// <summary>
			/// Derived positions return the provider type code of the row's type description, or 0
			/// when none is found.
			/// </summary>
			public override int  GetInt32(  int Ordinal)
			{
				int result;
				if (Ordinal + FOrdinalOffset < 12) {
					result = base.GetInt32(Ordinal);
				}
				else {
					// The layout must still declare Int32 at this ordinal even though the value is
					// not read from the query.
					CheckColumn(Ordinal, (int) TDBXDataTypes.Int32Type);
					LookupDataType ();
					if (FDataType == null) {
						result = 0;
					}
					else {
						result = FDataType.DbxDataType;
					} // if
				} // if
				return result;
			}
			public override int  GetAsInt32(  int Ordinal)
			{
				int result;
				result = GetInt32(Ordinal);
				return result;
			}
			/// <summary>
			/// For derived positions the value is one flag of the row's type description, chosen by
			/// position; with no description, or for positions not listed, the result is false.
			/// </summary>
			public override bool  GetBoolean(  int Ordinal)
			{
				bool result;
				if (Ordinal + FOrdinalOffset < 12) {
					result = base.GetBoolean(Ordinal);
				}
				else {
					// Only when CheckBase is true does a non-null query value win over the derived
					// one.
					if (FCheckBase && ( ! (base.IsNull(Ordinal)))) {
						result = base.GetBoolean(Ordinal);
					}
					else {
						CheckColumn(Ordinal, (int) TDBXDataTypes.BooleanType);
						LookupDataType ();
						if (FDataType == null) {
							result = false;
						}
						else {
							// Positions are matched against TDBXMetaDataColumns values, so the
							// offset must map each collection's ordinals onto that layout.
							switch (Ordinal + FOrdinalOffset)
							{
								case (int) TDBXMetaDataColumns.AutoIncrement:
									result = FDataType.FixedLength;
									break;
								case (int) TDBXMetaDataColumns.CaseSensitive:
									result = FDataType.Unicode;
									break;
								case (int) TDBXMetaDataColumns.Searchable:
									result = FDataType.Long;
									break;
								case (int) TDBXMetaDataColumns.Unsigned:
									result = FDataType.Unsigned;
									break;
								default:
									result = false;
									break;
							}
						} // if
					} // if
				} // if
				return result;
			}
			public override bool  GetAsBoolean(  int Ordinal)
			{
				bool result;
				result = GetBoolean(Ordinal);
				return result;
			}
			/// <summary>
			/// Same checks as the sanitized cursor, but against the wrapped cursor's columns, with
			/// type names from the reader's context.
			/// </summary>
			protected internal virtual void  CheckColumn(  [In] int Ordinal, [In] int ColumnType)
			{
				TDBXColumnDescriptor[] Columns = base.Columns;
				if (((Ordinal < 0) || ( Ordinal) >= ( Columns!=null?Columns.Length:0) )) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SOrdinalOutOfRange);
				} // if
				if (ColumnType != (int) TDBXDataTypes.UnknownType) {
					if (ColumnType != Columns[Ordinal].ColumnType) {
						throw new TDBXMetaDataError(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXMetaDataReader.SWrongAccessorForType,
							new object[] { FReader.FContext.GetPlatformTypeName(Columns[Ordinal].ColumnType,false)}));
					} // if
				} // if
			}
			/// <summary>
			/// Reads the type name from the current row through the base getter and caches the
			/// result; if no description is found, FDataType stays null and the lookup is tried
			/// again on the next derived read.
			/// </summary>
			internal void  LookupDataType()
			{
				if (FDataType == null) {
					FDataType = ( FDataTypeHash[base.GetString(FOrdinalTypeName)]) as  TDBXDataTypeDescription;
				} // if
			}
		};
//------------------------------------------------
// TDBXSourceTableCursor

		public class TDBXSourceTableCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor 
		{
			/// <summary>
			/// Holds one output row: the first input row of a group, with the joined text in the
			/// definition column.
			/// </summary>
			internal TDBXRowStorage FRowStorage;
			/// <summary>
			/// Collects the definition text of one group; reset for each output row.
			/// </summary>
			internal StringBuilder FBuffer;
			/// <summary>
			/// Ordinal of the line number column, found by FindSourceLineColumn beyond the declared
			/// layout.
			/// </summary>
			internal int FOrdinalLineNumber;
			/// <summary>
			/// Ordinal of the text column whose values are joined.
			/// </summary>
			internal int FOrdinalDefinition;
			/// <summary>
			/// True while the wrapped cursor is on a row not yet consumed; that row starts the next
			/// group.
			/// </summary>
			internal bool FBeforeEnd;
			/// <summary>
			/// Set until the first Next so the wrapped cursor is advanced exactly once before
			/// grouping starts.
			/// </summary>
			internal bool FBeforeFirst;
			/// <summary>
			/// Joins consecutive source rows into one row per object, ending a group when the line
			/// number stops rising.
			/// </summary>
			public TDBXSourceTableCursor(  [In] TDBXProviderContext Context, int MetaDataCollectionIndex,  [In] string MetaDataCollectionName,  [In] TDBXColumnDescriptor[] Columns,   [In] TDBXTableStorage Cursor, [In] int OrdinalDefinition, [In] int OrdinalLineNumber):base(Context, MetaDataCollectionIndex, MetaDataCollectionName, Columns, Cursor)
			{
				FOrdinalLineNumber = OrdinalLineNumber;
				FOrdinalDefinition = OrdinalDefinition;
				// Row storage has the same layout as this cursor; the getters read from it,
				// because the wrapped cursor is already on the next group's first row.
				FRowStorage = Context.CreateRowStorage(MetaDataCollectionIndex, MetaDataCollectionName, CopyColumns());
				FBuffer = new StringBuilder();
				FBeforeFirst = true;
			}
			/// <summary>
			/// Releases the row storage and buffer, then lets the base release the wrapped cursor
			/// and layout; base.Dispose runs before Disposed_ is set so its own guard does not skip
			/// it.
			/// </summary>
			public override void  Dispose()
			{
				if ( ! Disposed_)
				{
					object  LRowStorage = FRowStorage;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LRowStorage);
					FRowStorage = LRowStorage as  TDBXRowStorage;
					object  LBuffer = FBuffer;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LBuffer);
					FBuffer = LBuffer as  StringBuilder;
					// Must run while Disposed_ is still false, or the base guard would skip
					// releasing the cursor and columns.
					base.Dispose();
					Disposed_ = true;
				} // if
			}
			/// <summary>
			/// Each call emits one group. With rows (A,1,"x"), (A,2,"y"), (B,1,"z"), the first call
			/// returns A with text "xy" and stops at B because 1 is not greater than 2; the second
			/// returns B with "z"; the third returns false.
			/// </summary>
			public override bool  Next()
			{
				// Priming happens once; an empty result makes the first call return false.
				if (FBeforeFirst) {
					FBeforeEnd = FCursor.Next();
					FBeforeFirst = false;
				} // if
				bool result;
				if ( ! (FBeforeEnd)) {
					result = false;
				}
				else {
					// Starting LastLineNumber one lower makes the first row of a group always pass
					// the loop test.
					int LineNumber = ((TDBXDefaultRowStorage) (FCursor)).GetAsInt32(FOrdinalLineNumber);
					int LastLineNumber = LineNumber-1;
					int Count = ( FColumns!=null?FColumns.Length:0);
					// Non-text columns of the output row come from the first row of the group
					// only.
					for (int i = 0; i < Count; i++) {
						((TDBXDefaultRowStorage) (FCursor)).CopyTo(i, FRowStorage, i);
					}
					// The buffer is emptied so each group's text starts fresh.
					FBuffer.Length = 0;
					// A repeated or lower line number starts a new group, so two rows with the
					// same number are never joined.
					while (FBeforeEnd && (LineNumber > LastLineNumber)) {
						FBuffer.Append(((TDBXDefaultRowStorage) (FCursor)).GetAsString(FOrdinalDefinition));
						FBeforeEnd = FCursor.Next();
						if (FBeforeEnd) {
							LastLineNumber = LineNumber;
							LineNumber = ((TDBXDefaultRowStorage) (FCursor)).GetAsInt32(FOrdinalLineNumber);
						} // if
					} // while
					// Replaces the copied first-line text with the joined text of the whole group.
					FRowStorage.SetString(FOrdinalDefinition, FBuffer.ToString());
					result = true;
				} // if
				return result;
			}
			/// <summary>
			/// Reads come from the stored group row, since the wrapped cursor has already moved on.
			/// </summary>
			public override bool  IsNull(  int Ordinal)
			{
				bool result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.UnknownType);
				result = FRowStorage.IsNull(Ordinal);
				return result;
			}
			public override short  GetInt16(  int Ordinal)
			{
				short result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int16Type);
				result = FRowStorage.GetInt16(Ordinal);
				return result;
			}
			public override int  GetInt32(  int Ordinal)
			{
				int result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int32Type);
				result = FRowStorage.GetInt32(Ordinal);
				return result;
			}
			public override long  GetInt64(  int Ordinal)
			{
				long result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int64Type);
				result = FRowStorage.GetInt64(Ordinal);
				return result;
			}
			public override bool  GetBoolean(  int Ordinal)
			{
				bool result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.BooleanType);
				result = FRowStorage.GetBoolean(Ordinal);
				return result;
			}
			public override string  GetString(  int Ordinal)
			{
				string result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.WideStringType);
				result = FRowStorage.GetString(Ordinal);
				return result;
			}
		};
//------------------------------------------------
// TDBXDataTypeCursor

		public class TDBXDataTypeCursor : TDBXDefaultTableStorage,System.IDisposable 
		{
			/// <summary>
			/// Set on first Dispose so the column array is released only once.
			/// </summary>
			protected internal bool Disposed_;
			/// <summary>
			/// Gives the context for type names in errors and for DataTypeName2 values.
			/// </summary>
			protected internal TDBXBaseMetaDataReader FReader;
			/// <summary>
			/// The reader's list object, not a copy; Dispose here releases only the columns, and
			/// the list stays with the reader.
			/// </summary>
			protected internal System.Collections.ArrayList FTypes;
			/// <summary>
			/// Layout from CreateDataTypesColumns, owned and released by this cursor.
			/// </summary>
			protected internal TDBXColumnDescriptor[] FColumns;
			/// <summary>
			/// Description for the current row, set by Next.
			/// </summary>
			protected internal TDBXDataTypeDescription FCurrent;
			/// <summary>
			/// -1 before the first Next; at or beyond FTypes.Count once the rows are used up.
			/// </summary>
			protected internal int FRowIndex;
			/// <summary>
			/// Serves the reader's in-memory type list as a table; each accessor supports only the
			/// ordinals of its own type and maps them to description fields.
			/// </summary>
			public TDBXDataTypeCursor(  [In] TDBXBaseMetaDataReader Reader,  [In] TDBXColumnDescriptor[] Columns, System.Collections.ArrayList Types):base()
			{
				FReader = Reader;
				FTypes = Types;
				FColumns = Columns;
				FRowIndex = -1;
			}
			/// <summary>
			/// The types list is not released here.
			/// </summary>
			public virtual void  Dispose()
			{
				if ( ! Disposed_)
				{
					ZaldeTix.Units.DBXPlatformUtil.FreeObjectArray(FColumns);
					Disposed_ = true;
				} // if
			}
			public override void  Close()
			{
			}
			/// <summary>
			/// Resets to before the first row, so the list can be read again.
			/// </summary>
			public override void  BeforeFirst()
			{
				FRowIndex = -1;
			}
			/// <summary>
			/// The index keeps growing past the end, so accessors throw the past-end error instead
			/// of reading the last row again.
			/// </summary>
			public override bool  Next()
			{
				bool result;
				FRowIndex = FRowIndex + 1;
				// An empty list returns false on the first call.
				if (FRowIndex >= FTypes.Count) {
					result = false;
				}
				else {
					FCurrent = FTypes[FRowIndex] as  TDBXDataTypeDescription;
					result = true;
				} // if
				return result;
			}
			/// <summary>
			/// String ordinals are null when the description's text is nil; all other ordinals are
			/// never null.
			/// </summary>
			public override bool  IsNull(  int Ordinal)
			{
				bool result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.UnknownType);
				switch (Ordinal)
				{
					case (int) TableCursorDataTypeColumns.DataTypeName:
					case (int) TableCursorDataTypeColumns.CreateFormat:
					case (int) TableCursorDataTypeColumns.CreateParameters:
					case (int) TableCursorDataTypeColumns.DataTypeName2:
					case (int) TableCursorDataTypeColumns.MaximumVersion:
					case (int) TableCursorDataTypeColumns.MinimumVersion:
					case (int) TableCursorDataTypeColumns.LiteralPrefix:
					case (int) TableCursorDataTypeColumns.LiteralSuffix:
						result = ZaldeTix.Units.DBXPlatformUtil.StringIsNil(GetString(Ordinal));
						break;
					default:
						result = false;
						break;
				}
				return result;
			}
			/// <summary>
			/// Only the two scale ordinals are supported; others throw after the type check passes.
			/// </summary>
			public override short  GetInt16(  int Ordinal)
			{
				short result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int16Type);
				switch (Ordinal)
				{
					case (int) TableCursorDataTypeColumns.MaximumScale:
						result = FCurrent.MaximumScale;
						break;
					case (int) TableCursorDataTypeColumns.MinimumScale:
						result = FCurrent.MinimumScale;
						break;
					default:
						throw new Exception(ZaldeTix.Units.DBXPlatformUtil.SUnsupportedOperation);
				}
				return result;
			}
			/// <summary>
			/// Both ordinals return the same provider type code.
			/// </summary>
			public override int  GetInt32(  int Ordinal)
			{
				int result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int32Type);
				switch (Ordinal)
				{
					case (int) TableCursorDataTypeColumns.Name:
					case (int) TableCursorDataTypeColumns.DataType:
						result = FCurrent.DbxDataType;
						break;
					default:
						throw new Exception(ZaldeTix.Units.DBXPlatformUtil.SUnsupportedOperation);
				}
				return result;
			}
			public override long  GetInt64(  int Ordinal)
			{
				long result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.Int64Type);
				switch (Ordinal)
				{
					case (int) TableCursorDataTypeColumns.ColumnSize:
						result = FCurrent.ColumnSize;
						break;
					default:
						throw new Exception(ZaldeTix.Units.DBXPlatformUtil.SUnsupportedOperation);
				}
				return result;
			}
			public override bool  GetBoolean(  int Ordinal)
			{
				bool result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.BooleanType);
				switch (Ordinal)
				{
					case (int) TableCursorDataTypeColumns.AutoIncrementable:
						result = FCurrent.AutoIncrementable;
						break;
					case (int) TableCursorDataTypeColumns.BestMatch:
						result = FCurrent.BestMatch;
						break;
					case (int) TableCursorDataTypeColumns.CaseSensitive:
						result = FCurrent.CaseSensitive;
						break;
					case (int) TableCursorDataTypeColumns.FixedLength:
						result = FCurrent.FixedLength;
						break;
					case (int) TableCursorDataTypeColumns.FixedPrecisionScale:
						result = FCurrent.FixedPrecisionScale;
						break;
					case (int) TableCursorDataTypeColumns.Long:
						result = FCurrent.Long;
						break;
					case (int) TableCursorDataTypeColumns.Nullable:
						result = FCurrent.Nullable;
						break;
					case (int) TableCursorDataTypeColumns.Searchable:
						result = FCurrent.Searchable;
						break;
					case (int) TableCursorDataTypeColumns.SearchableWithLike:
						result = FCurrent.SearchableWithLike;
						break;
					case (int) TableCursorDataTypeColumns.Unsigned:
						result = FCurrent.Unsigned;
						break;
					case (int) TableCursorDataTypeColumns.ConcurrencyType:
						result = FCurrent.ConcurrencyType;
						break;
					case (int) TableCursorDataTypeColumns.LiteralSupported:
						result = FCurrent.LiteralSupported;
						break;
					case (int) TableCursorDataTypeColumns.Unicode:
						result = FCurrent.Unicode;
						break;
					default:
						throw new Exception(ZaldeTix.Units.DBXPlatformUtil.SUnsupportedOperation);
				}
				return result;
			}
			public override string  GetString(  int Ordinal)
			{
				string result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.WideStringType);
				switch (Ordinal)
				{
					case (int) TableCursorDataTypeColumns.DataTypeName:
						result = FCurrent.TypeName;
						break;
					case (int) TableCursorDataTypeColumns.CreateFormat:
						result = FCurrent.CreateFormat;
						break;
					case (int) TableCursorDataTypeColumns.CreateParameters:
						result = FCurrent.CreateParameters;
						break;
					case (int) TableCursorDataTypeColumns.DataTypeName2:
						// Derived through the context rather than stored in the description.
						result = FCurrent.GetDataType(FReader.FContext);
						break;
					case (int) TableCursorDataTypeColumns.MaximumVersion:
						result = FCurrent.MaximumVersion;
						break;
					case (int) TableCursorDataTypeColumns.MinimumVersion:
						result = FCurrent.MinimumVersion;
						break;
					case (int) TableCursorDataTypeColumns.LiteralPrefix:
						result = FCurrent.LiteralPrefix;
						break;
					case (int) TableCursorDataTypeColumns.LiteralSuffix:
						result = FCurrent.LiteralSuffix;
						break;
					default:
						throw new Exception(ZaldeTix.Units.DBXPlatformUtil.SUnsupportedOperation);
				}
				return result;
			}
			/// <summary>
			/// Fixed index and name for this collection, since these rows are not built from a
			/// query.
			/// </summary>
			protected internal override int  GetMetaDataCollectionIndex()
			{
				int result = 1;
				return result;
			}
			protected internal override string  GetMetaDataCollectionName()
			{
				string result = "DataTypes";
				return result;
			}
			protected internal override TDBXColumnDescriptor[]  GetColumns()
			{
				TDBXColumnDescriptor[] result = FColumns;
				return result;
			}
			/// <summary>
			/// Requires Next to have been called and to be on a row, then checks the ordinal range
			/// and, unless UnknownType is passed, the declared type.
			/// </summary>
			internal void  CheckColumn(  [In] int Ordinal, [In] int ColumnType)
			{
				// Checked before the ordinal so reads before Next give a specific error.
				if (FRowIndex < 0) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMustCallNextFirst);
				} // if
				if (FRowIndex >= FTypes.Count) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SPastEndOfCursor);
				} // if
				if ((Ordinal < 0) || (Ordinal >= ( FColumns!=null?FColumns.Length:0) )) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SOrdinalOutOfRange);
				} // if
				if (ColumnType != (int) ZaldeTix.TDBXDataTypes.UnknownType) {
					if (ColumnType != FColumns[Ordinal].ColumnType) {
						throw new TDBXMetaDataError(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXMetaDataReader.SWrongAccessorForType,
							new object[] { FReader.FContext.GetPlatformTypeName(FColumns[Ordinal].ColumnType,false)}));
					} // if
				} // if
			}
		};
//------------------------------------------------
// TDBXReservedWordsCursor

		public class TDBXReservedWordsCursor : TDBXDefaultTableStorage,System.IDisposable 
		{
			/// <summary>
			/// Set on first Dispose so the column array is released only once.
			/// </summary>
			protected internal bool Disposed_;
			/// <summary>
			/// Used only to name the column type in the wrong-accessor error.
			/// </summary>
			protected internal TDBXPlatformTypeNames FTypeNames;
			/// <summary>
			/// Keyword list, one row per entry; null gives no rows.
			/// </summary>
			protected internal string[] FKeywords;
			/// <summary>
			/// Layout from CreateReservedWordsColumns, owned and released by this cursor.
			/// </summary>
			protected internal TDBXColumnDescriptor[] FColumns;
			/// <summary>
			/// -1 before the first Next; equal to the keyword count once the rows are used up.
			/// </summary>
			protected internal int FRowIndex;
			/// <summary>
			/// Serves a provider's fixed keyword array as a one-column table without running a
			/// query.
			/// </summary>
			public TDBXReservedWordsCursor(  [In] TDBXPlatformTypeNames TypeNames,  [In] TDBXColumnDescriptor[] Columns,  [In] string[] Keywords):base()
			{
				FTypeNames = TypeNames;
				FKeywords = Keywords;
				FColumns = Columns;
				FRowIndex = -1;
			}
			/// <summary>
			/// Releases the layout and drops the keyword reference; the array itself is left to its
			/// owner.
			/// </summary>
			public virtual void  Dispose()
			{
				if ( ! Disposed_)
				{
					ZaldeTix.Units.DBXPlatformUtil.FreeObjectArray(FColumns);
					// Only the reference is cleared, so Next returns false from then on.
					FKeywords = null;
					Disposed_ = true;
				} // if
			}
			public override void  BeforeFirst()
			{
				FRowIndex = -1;
			}
			/// <summary>
			/// A null or empty list returns false on the first call.
			/// </summary>
			public override bool  Next()
			{
				bool result;
				FRowIndex = FRowIndex + 1;
				// The index is not capped, so reads after the end give the past-end error.
				result = FRowIndex < ( FKeywords!=null?FKeywords.Length:0);
				return result;
			}
			public override void  Close()
			{
			}
			/// <summary>
			/// Goes through GetString, so only the reserved word ordinal is supported here too;
			/// other ordinals throw the unsupported-operation error.
			/// </summary>
			public override bool  IsNull(  int Ordinal)
			{
				bool result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.UnknownType);
				result = ZaldeTix.Units.DBXPlatformUtil.StringIsNil(GetString(Ordinal));
				return result;
			}
			/// <summary>
			/// Only the reserved word ordinal is served; it returns the keyword at the current row.
			/// </summary>
			public override string  GetString(  int Ordinal)
			{
				string result;
				CheckColumn(Ordinal, (int) ZaldeTix.TDBXDataTypes.WideStringType);
				switch (Ordinal)
				{
					case (int) TableCursorReservedWordsColumns.ReservedWord:
						result = FKeywords[FRowIndex];
						break;
					default:
						throw new Exception(ZaldeTix.Units.DBXPlatformUtil.SUnsupportedOperation);
				}
				return result;
			}
			/// <summary>
			/// Fixed index and name for this collection, since these rows may not come from a
			/// query.
			/// </summary>
			protected internal override int  GetMetaDataCollectionIndex()
			{
				int result = 22;
				return result;
			}
			protected internal override string  GetMetaDataCollectionName()
			{
				string result = "ReservedWords";
				return result;
			}
			protected internal override TDBXColumnDescriptor[]  GetColumns()
			{
				TDBXColumnDescriptor[] result = FColumns;
				return result;
			}
			/// <summary>
			/// Same checks as the data type cursor, using the keyword count as the row limit.
			/// </summary>
			internal void  CheckColumn(  [In] int Ordinal, [In] int ColumnType)
			{
				if (FRowIndex < 0) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SMustCallNextFirst);
				} // if
				if (FRowIndex >= ( FKeywords!=null?FKeywords.Length:0)) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SPastEndOfCursor);
				} // if
				if ((Ordinal < 0) || (Ordinal >= ( FColumns!=null?FColumns.Length:0) )) {
					throw new TDBXMetaDataError(ZaldeTix.Units.DBXMetaDataReader.SOrdinalOutOfRange);
				} // if
				if (ColumnType != (int) ZaldeTix.TDBXDataTypes.UnknownType) {
					if ((( ColumnType) != ( FColumns[Ordinal].ColumnType))) {
						throw new TDBXMetaDataError(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXMetaDataReader.SWrongAccessorForType,
							new object[] { FTypeNames.GetPlatformTypeName(FColumns[Ordinal].ColumnType,false)}));
					} // if
				} // if
			}
		};
//------------------------------------------------
// TDBXEmptyTableCursor

		public class TDBXEmptyTableCursor : TDBXDefaultTableStorage,System.IDisposable 
		{
			/// <summary>
			/// Set on first Dispose so the column array is released only once.
			/// </summary>
			protected internal bool Disposed_;
			internal int FMetaDataCollectionIndex;
			internal string FMetaDataCollectionName;
			internal TDBXColumnDescriptor[] FColumns;
			/// <summary>
			/// Cursor with no rows that still reports a collection index, name and column layout;
			/// it owns the column array and releases it in Dispose.
			/// </summary>
			public TDBXEmptyTableCursor(  int MetaDataCollectionIndex,  [In] string MetaDataCollectionName,  [In] TDBXColumnDescriptor[] Columns):base()
			{
				FColumns = Columns;
				FMetaDataCollectionName = MetaDataCollectionName;
				FMetaDataCollectionIndex = MetaDataCollectionIndex;
			}
			public virtual void  Dispose()
			{
				if ( ! Disposed_)
				{
					ZaldeTix.Units.DBXPlatformUtil.FreeObjectArray(FColumns);
					Disposed_ = true;
				} // if
			}
			/// <summary>
			/// Always false, so no accessor is ever reached on a row.
			/// </summary>
			public override bool  Next()
			{
				bool result;
				result = false;
				return result;
			}
			public override void  Close()
			{
			}
			protected internal override int  GetMetaDataCollectionIndex()
			{
				int result = FMetaDataCollectionIndex;
				return result;
			}
			protected internal override string  GetMetaDataCollectionName()
			{
				string result = FMetaDataCollectionName;
				return result;
			}
			protected internal override TDBXColumnDescriptor[]  GetColumns()
			{
				TDBXColumnDescriptor[] result = FColumns;
				return result;
			}
		};
	}
}
