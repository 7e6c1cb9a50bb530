/*
 * Reads database catalog metadata from a MySQL server, choosing for each request between the
 * inherited base queries and server-specific fallbacks according to CompareVersion. For servers
 * below the version bounds, the nested cursor classes run a per-table statement built by
 * ReplaceIdentifier. They walk either one named table or the whole list from GetTables, and
 * rebuild each output row from the raw rows, parsing type text with ParseType and CREATE TABLE
 * text with ParseCreateTableForNextForeignKey. The procedure source and parameter cursors list
 * procedures through FetchProcedures, query each definition, and parse it with the shared, lazily
 * built FScanner. The looping cursors get their next source cursor in InitNextCursor and release
 * it and their lists in Close.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using Elrevia.Delphi;

namespace ZaldeTix {

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMySqlMetaDataReader")]
public class TDBXMySqlCustomMetaDataReader : TDBXBaseMetaDataReader {
  /// <summary>
  /// Shared scanner created on demand by InitScanner. ParseProcedureDefiner, ParseProcedure,
  /// ParseType and ParseCreateTableForNextForeignKey all re-Init it, so starting one parse discards
  /// the position of any other. ParseType with a nil Definition depends on this shared position to
  /// continue where ParseProcedure left off. ParseCreateTableForNextForeignKey frees it at the end
  /// of every call, so the next InitScanner builds a new one.
  /// </summary>
  protected internal TDBXSqlScanner FScanner;
  /// <summary>
  /// Filled by SetContext from the vendor property. When true, PopulateDataTypes marks types as
  /// Unicode-capable even on servers below 05.00.0000.
  /// </summary>
  internal bool FDefaultCharSetIsUnicode;
  /// <summary>
  /// Name of the vendor property read in SetContext; it is a lookup key, and the value itself is
  /// compared with "true".
  /// </summary>
  internal const string DefaultCharsetIsUnicode = @"UnicodeEncoding";
  internal const char YForYes = '\u0059';
  internal const char AForAscending = '\u0041';
  internal const string FAuto_increment = @"auto_increment";
  internal const string IntegerType = @"integer";
  internal const string IntType = @"int";
  internal const string DecimalType = @"decimal";
  internal const string DecType = @"dec";
  internal const string Table = @"TABLE";
  internal const string Constraint = @"CONSTRAINT";
  internal const string Foreign = @"FOREIGN";
  internal const string Key = @"KEY";
  internal const string References = @"REFERENCES";
  internal const char Quote = '\'';
  internal const string FYear = @"year";
  internal const string CurrentTimestamp = @"CURRENT_TIMESTAMP";
  internal const string Primary = @"PRIMARY";
  internal const string Procedure = @"PROCEDURE";
  internal const string Function = @"FUNCTION";
  internal const string Begin = @"BEGIN";
  internal const string Create = @"CREATE";
  internal const string Definer = @"DEFINER";
  internal const string Returns = @"RETURNS";
  internal const string Character = @"CHARACTER";
  internal const string Set = @"SET";
  internal const string Utf8 = @"utf8";
  internal const string In = @"IN";
  internal const string Out = @"OUT";
  internal const string Inout = @"INOUT";
  internal const string Unsigned = @"UNSIGNED";
  internal const string Not = @"NOT";
  internal const string NullSpec = @"NULL";
  internal const string Binary = @"BINARY";
  internal const string Varbinary = @"VARBINARY";
  internal const byte DefaultVarcharPrecision = 128;
  /// <summary>
  /// Codes that InitScanner registers for the keywords above and that NextToken then returns. The
  /// parsers compare against the literal numbers rather than these names, so each value must stay
  /// equal to the number passed to RegisterId.
  /// </summary>
  internal const byte TokenProcedure = 1;
  internal const byte TokenFunction = 2;
  internal const byte TokenReturns = 3;
  internal const byte TokenBegin = 4;
  internal const byte TokenIn = 5;
  internal const byte TokenOut = 6;
  internal const byte TokenInout = 7;
  internal const byte TokenCharacter = 8;
  internal const byte TokenSet = 9;
  internal const byte TokenUtf8 = 10;
  internal const byte TokenUnsigned = 11;
  internal const byte TokenCreate = 12;
  internal const byte TokenDefiner = 13;
  internal const byte TokenNot = 14;
  internal const byte TokenNull = 15;
  internal const byte TokenBinary = 16;
	/// <summary>
	/// FreeAndNil takes an object by reference, so the field is copied into a local, released, and
	/// then written back. The cast stores in FScanner whatever FreeAndNil left in the copy.
	/// Disposed_ makes a second Dispose do nothing.
	/// </summary>
	public override void Dispose() {
		if (!Disposed_) {
			object scanner = FScanner;
			SysUtils.FreeAndNil(ref scanner);
			FScanner = scanner as TDBXSqlScanner;
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Servers at or above 05.00.0000 use the inherited query. Older servers get an empty cursor
	/// that still carries the standard schema columns, so callers see the expected shape with no
	/// rows.
	/// </summary>
	public override TDBXTableStorage FetchSchemas(string Catalog) {
		TDBXTableStorage result;
		if (CompareVersion("05.00.0000") >= 0) {
			result = base.FetchSchemas(Catalog);
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateSchemasColumns();
			result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(3, "Schemas", columns);
		}
		return result;
	}

	/// <summary>
	/// On servers below 05.00.0000 the only source is SqlForTables. Its single-column result is
	/// reshaped by TDBXMySql4TablesCursor, and every row reports the type TABLE.
	/// </summary>
	public override TDBXTableStorage FetchTables(string Catalog, string Schema, string TableName, string TableType) {
		bool noTables;
		TDBXTableStorage result;
		if (CompareVersion("05.00.0000") >= 0) {
			result = base.FetchTables(Catalog, Schema, TableName, TableType);
		}
 else {
			TDBXTableStorage cursor;
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateTablesColumns();
			// The TableType filter is a plain substring test for TABLE. For example, "VIEW" gives
			// an empty cursor, while "TABLE;VIEW" or a nil filter runs the query.
			if (!DBXPlatformUtil.StringIsNil(TableType)) {
				noTables = TableType.IndexOf(Table) < 0;
			}
 else {
				noTables = false;
			}
			if (noTables) {
				result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(4, "Tables", columns);
			}
 else {
				string sql = SqlForTables;
				if (!DBXPlatformUtil.StringIsNil(TableName)) {
					// The name is appended as a quoted LIKE pattern. Backslashes are doubled first
					// and single quotes second, so O'Brien becomes 'O''Brien' and a\b becomes
					// 'a\\b'. Doing it in the other order would not change these results, because
					// neither replacement produces the other's character.
					sql = sql + " like '" + TableName.Replace("\\", "\\\\").Replace("'", "''") + "'";
				}
				// The raw cursor is owned by the wrapping TDBXMySql4TablesCursor from here on.
				cursor = FContext.ExecuteQuery(sql, null, null);
				result = new TDBXMySql4TablesCursor(this, columns, cursor);
			}
		}
		return result;
	}

	public override TDBXTableStorage FetchViews(string Catalog, string Schema, string View) {
		TDBXTableStorage result;
		if (CompareVersion("05.00.0000") >= 0) {
			result = base.FetchViews(Catalog, Schema, View);
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateViewsColumns();
			result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(5, "Views", columns);
		}
		return result;
	}

	public override TDBXTableStorage FetchColumns(string Catalog, string Schema, string Table) {
		TDBXTableStorage result, original, cursor, sanitized;
		TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
		// Both paths wrap their source in TDBXMySqlColumnsTableCursor, and its Version5 flag
		// selects which raw ordinals GetBoolean reads.
		if (CompareVersion("05.00.0000") >= 0) {
			string[] parameterNames = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME" };
			string[] parameterValues = new string[] { Catalog, Schema, Table };
			// Parameter names and values are passed as parallel arrays; each name pairs with the
			// value at the same index.
			original = FContext.ExecuteQuery(SqlForColumns, parameterNames, parameterValues);
			sanitized = new TDBXSanitizedTableCursor(FContext, 7, "Columns", columns, original);
			// The raw original cursor is kept beside the sanitized one because
			// TDBXMySqlColumnsTableCursor.GetBoolean reads the Unicode and unsigned details
			// straight from the original's ordinals 12 and 13.
			result = new TDBXMySqlColumnsTableCursor(this, true, original, sanitized);
		}
 else {
			// Before 05.00.0000 the hand-built columns cursor is passed as both original and
			// sanitized source. The wrapper's GetBoolean(16) therefore reaches
			// TDBXMySql4ColumnsCursor.GetBoolean, which answers from the parsed type.
			cursor = new TDBXMySql4ColumnsCursor(this, columns, SqlForColumns, Table);
			result = new TDBXMySqlColumnsTableCursor(this, false, cursor, cursor);
		}
		return result;
	}

	public override TDBXTableStorage FetchIndexes(string Catalog, string Schema, string Table) {
		TDBXTableStorage result;
		if (CompareVersion("05.00.0000") >= 0) {
			// The same 05.00.0000 bound as FetchTables applies; below it, index rows are rebuilt
			// per table from SqlForIndexes by TDBXMySql4IndexesCursor.
			result = base.FetchIndexes(Catalog, Schema, Table);
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateIndexesColumns();
			result = new TDBXMySql4IndexesCursor(this, columns, SqlForIndexes, Table);
		}
		return result;
	}

	public override TDBXTableStorage FetchIndexColumns(string Catalog, string Schema, string Table, string Index) {
		TDBXTableStorage result;
		if (CompareVersion("05.00.0000") >= 0) {
			// Below the bound, a nil Index lists the columns of every index, and a named Index
			// filters rows inside TDBXMySql4IndexColumnsCursor.Next.
			result = base.FetchIndexColumns(Catalog, Schema, Table, Index);
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
			result = new TDBXMySql4IndexColumnsCursor(this, columns, SqlForIndexColumns, Table, Index);
		}
		return result;
	}

	public override TDBXTableStorage FetchForeignKeys(string Catalog, string Schema, string Table) {
		TDBXTableStorage result;
		// Below the bound, foreign keys are recovered by parsing the CREATE TABLE text that
		// SqlForForeignKeys returns for each table.
		if (CompareVersion("05.00.0000") >= 0) {
			result = base.FetchForeignKeys(Catalog, Schema, Table);
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateForeignKeysColumns();
			result = new TDBXMySql4ForeignKeyCursor(this, columns, SqlForForeignKeys, Table);
		}
		return result;
	}

	public override TDBXTableStorage FetchForeignKeyColumns(string Catalog, string Schema, string Table, string ForeignKeyName, string PrimaryCatalog, string PrimarySchema, string PrimaryTable, string PrimaryKeyName) {
		TDBXTableStorage result;
		// The bound here is 05.00.0006, higher than the one in FetchForeignKeys. On servers from
		// 05.00.0000 up to that bound, keys come from the base query while their columns are still
		// parsed from CREATE TABLE text.
		if (CompareVersion("05.00.0006") >= 0) {
			result = base.FetchForeignKeyColumns(Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName);
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
			result = new TDBXMySql4ForeignKeyColumnsCursor(this, columns, SqlForForeignKeys, Table, ForeignKeyName, PrimaryTable, PrimaryKeyName);
		}
		return result;
	}

	public override TDBXTableStorage FetchProcedures(string Catalog, string Schema, string ProcedureName, string ProcType) {
		TDBXTableStorage result;
		// Below 05.00.0006 no procedures are listed. The source and parameter cursors call this
		// through GetProcedures, so on those servers they find nothing either.
		if (CompareVersion("05.00.0006") >= 0) {
			result = base.FetchProcedures(Catalog, Schema, ProcedureName, ProcType);
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateProceduresColumns();
			result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(13, "Procedures", columns);
		}
		return result;
	}

	public override TDBXTableStorage FetchProcedureSources(string Catalog, string Schema, string Procedure) {
		TDBXTableStorage result;
		// The base implementation is never used here. At or above 05.00.0006, definitions come
		// from TDBXMySqlProcedureSourcesCursor, one query per procedure.
		TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateProcedureSourcesColumns();
		if (CompareVersion("05.00.0006") >= 0) {
			result = new TDBXMySqlProcedureSourcesCursor(this, columns, SqlForProcedureSources, Schema, Procedure);
		}
 else {
			result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(14, "ProcedureSources", columns);
		}
		return result;
	}

	public override TDBXTableStorage FetchProcedureParameters(string Catalog, string Schema, string Procedure, string Parameter) {
		TDBXTableStorage result;
		TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
		if (CompareVersion("05.00.0006") >= 0) {
			// The parameter cursor gets the same SqlForProcedureSources statement as the sources
			// cursor, because parameters are parsed out of the procedure definition text. The
			// result is wrapped in a TDBXColumnsTableCursor.
			result = new TDBXColumnsTableCursor(this, true, new TDBXMySqlProcedureParametersCursor(this, columns, SqlForProcedureSources, Schema, Procedure, Parameter));
		}
 else {
			result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(15, "ProcedureParameters", columns);
		}
		return result;
	}

	public override TDBXTableStorage FetchUsers() {
		TDBXTableStorage result;
		if (CompareVersion("05.00.0000") >= 0) {
			result = base.FetchUsers();
		}
 else {
			TDBXColumnDescriptor[] columns = TDBXMetaDataCollectionColumns.CreateUsersColumns();
			result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(20, "Users", columns);
		}
		return result;
	}

	protected internal override void SetContext(TDBXProviderContext Context) {
		base.SetContext(Context);
		// string.Compare here is case-sensitive, so only the exact value "true" enables the flag;
		// "True" or "1" leave it false.
		FDefaultCharSetIsUnicode = string.Compare(Context.GetVendorProperty(DefaultCharsetIsUnicode), "true") == 0;
	}

	/// <summary>
	/// Virtual accessor that DefaultCharSetUnicode reads, so a subclass can override the answer
	/// without touching the field.
	/// </summary>
	protected internal virtual bool IsDefaultCharSetUnicode() {
		bool result;
		result = FDefaultCharSetIsUnicode;
		return result;
	}

	[Browsable(false)]
	public bool DefaultCharSetUnicode {
		get {
			bool result;
			result = IsDefaultCharSetUnicode();
			return result;
		}
	}

	/// <summary>
	/// Every description whose DbxDataType is 1 gets UnicodeOptionSupported set, either when the
	/// vendor property said Unicode or when the server is at least 05.00.0000.
	/// </summary>
	protected internal override void PopulateDataTypes(TDBXObjectStore Hash, ArrayList Types, TDBXDataTypeDescription[] Descr) {
		if (FDefaultCharSetIsUnicode || CompareVersion("05.00.0000") >= 0) {
			// A null Descr array gives a count of 0, so the loop is skipped and the base call
			// still runs.
			int count = Descr != null ? Descr.Length : 0;
			for (int index = 0; index < count; index++) {
				TDBXDataTypeDescription description = Descr[index];
				if (description.DbxDataType == 1) {
					description.UnicodeOptionSupported = true;
				}
			}
		}
		// The base call comes after the marking, so it sees the updated descriptions.
		base.PopulateDataTypes(Hash, Types, Descr);
	}

	/// <summary>
	/// Runs SqlForTables and collects column 0 of every row into a new list. The cursor is closed
	/// and freed before returning, and the caller owns the list; the looping cursors store it in
	/// FTables and free it in Close.
	/// </summary>
	protected internal ArrayList GetTables() {
		TDBXTableStorage cursor = FContext.ExecuteQuery(SqlForTables, null, null);
		ArrayList tables = new ArrayList();
		while (cursor.Next()) {
			tables.Add(cursor.GetAsString(0));
		}
		cursor.Close();
		cursor.Free();
		ArrayList result = tables;
		return result;
	}

	/// <summary>
	/// Each read runs the query again and returns a fresh list, so cursors read it once in their
	/// constructor.
	/// </summary>
	internal ArrayList Tables {
		get {
			ArrayList result;
			result = GetTables();
			return result;
		}
	}

	/// <summary>
	/// Looks the type name up in DataTypeHash. It returns 0 when the name is unknown, which matches
	/// none of the cases in ComputeDefaultValue, so such defaults are left unquoted.
	/// </summary>
	protected internal virtual int FindDataType(string TypeName) {
		TDBXObjectStore hash;
		TDBXDataTypeDescription description;
		hash = DataTypeHash;
		description = hash[TypeName] as TDBXDataTypeDescription;
		int result;
		if (description != null) {
			result = description.DbxDataType;
		}
 else {
			result = 0;
		}
		return result;
	}


	/// <summary>
	/// Builds the scanner only when FScanner is null, so the registration cost is paid once per
	/// scanner instance. Each keyword gets the code of its Token constant, and these are the codes
	/// the parsers compare against.
	/// </summary>
	internal void InitScanner() {
		if (FScanner == null) {
			TDBXSqlScanner scanner = new TDBXSqlScanner(SqlIdentifierQuoteChar, SqlIdentifierQuotePrefix, SqlIdentifierQuoteSuffix);
			scanner.RegisterId(Procedure, (byte)1);
			scanner.RegisterId(Function, (byte)2);
			scanner.RegisterId(Returns, (byte)3);
			scanner.RegisterId(Begin, (byte)4);
			scanner.RegisterId(In, (byte)5);
			scanner.RegisterId(Out, (byte)6);
			scanner.RegisterId(Inout, (byte)7);
			scanner.RegisterId(Character, (byte)8);
			scanner.RegisterId(Set, (byte)9);
			scanner.RegisterId(Utf8, (byte)10);
			scanner.RegisterId(Unsigned, (byte)11);
			scanner.RegisterId(Create, (byte)12);
			scanner.RegisterId(Definer, (byte)13);
			scanner.RegisterId(Not, (byte)14);
			scanner.RegisterId(NullSpec, (byte)15);
			scanner.RegisterId(Binary, (byte)16);
			FScanner = scanner;
		}
	}

	internal void GetProcedures(string SchemaName, string ProcedureName, ArrayList Procedures, ArrayList ProcedureTypes) {
		// Column 2 of the procedures cursor is read as the name and column 3 as the type. The two
		// lists grow in step, so the same index in each describes one procedure.
		TDBXTableStorage cursor = FetchProcedures(null, SchemaName, ProcedureName, null);
		while (cursor.Next()) {
			Procedures.Add(cursor.GetAsString(2));
			ProcedureTypes.Add(cursor.GetAsString(3));
		}
		cursor.Close();
		cursor.Free();
	}

	/// <summary>
	/// Accepts only the token sequence CREATE, DEFINER, a -9 token whose Symbol is '=', then a -2
	/// token whose Id becomes the result. Any other sequence, including a definition with no
	/// DEFINER clause, returns null.
	/// </summary>
	internal string ParseProcedureDefiner(string Definition) {
		InitScanner();
		FScanner.Init(Definition);
		int token;
		string result;
		string definer = null;
		token = FScanner.NextToken();
		if (token == 12) {
			token = FScanner.NextToken();
			if (token == 13) {
				token = FScanner.NextToken();
				if (token == -9 && FScanner.Symbol == '=') {
					token = FScanner.NextToken();
					if (token == -2) {
						definer = FScanner.Id;
					}
				}
			}
		}
		result = definer;
		return result;
	}

	/// <summary>
	/// Fills Params with one TDBXMySqlParameter per declared parameter, numbered from ordinal 1.
	/// When Type equals FUNCTION, it also adds a RETURN_VALUE entry at ordinal 0. That entry is
	/// added first, but its type is parsed last, after the closing RETURNS keyword. Example: a
	/// function with two parameters yields RETURN_VALUE 0, then ordinals 1 and 2.
	/// </summary>
	internal void ParseProcedure(string Definition, string Type, ArrayList Params) {
		Params.Clear();
		int token;
		TDBXMySqlParameter parameter;
		TDBXMySqlParameter returnValue = null;
		if (string.Compare(Type, Function) == 0) {
			returnValue = new TDBXMySqlParameter();
			returnValue.FName = "RETURN_VALUE";
			returnValue.FMode = "RESULT";
			returnValue.FOrdinal = 0;
			Params.Add(returnValue);
		}
		InitScanner();
		FScanner.Init(Definition);
		int ordinal = 1;
		// Discards every token up to the first -6, so CREATE, DEFINER, the routine keyword and its
		// name are all passed over before parameters are read.
		do {
			token = FScanner.NextToken();
		} while (token != -6);
		//Read params, if any
		do {
			parameter = new TDBXMySqlParameter();
			// IN is the mode unless an explicit mode keyword comes first.
			parameter.FMode = In;
			//assume the default
			token = FScanner.NextToken();
			// The codes 5, 6 and 7 are TokenIn, TokenOut and TokenInout. In that case the
			// scanner's Id text becomes the mode, and the next token supplies the name.
			if (token == 5 || token == 6 || token == 7) {
				parameter.FMode = FScanner.Id;
				FScanner.NextToken();
				//read name
			}
			parameter.FName = FScanner.Id;
			parameter.FOrdinal = ordinal;
			// Passing null keeps the scanner where it is, so ParseType reads the type that follows
			// the name. Its returned token decides the loop: -3 continues with another parameter,
			// and anything else ends the list.
			token = ParseType(null, parameter);
			Params.Add(parameter);
			ordinal++;
		} while (token == -3);
		token = FScanner.NextToken();
		// Only functions reach ParseType again, and only if the token after the parameter list is
		// TokenReturns.
		if (returnValue != null && token == 3) {
			ParseType(null, returnValue);
		}
	}

	/// <summary>
	/// Reads a column or parameter type from the scanner. Given text, it restarts the scanner on
	/// that text; given nil, it continues at the current position. All result fields are reset
	/// first, so nothing carries over from a previous row. It returns the token that stopped it,
	/// which ParseProcedure uses to tell whether more parameters follow.
	/// </summary>
	internal int ParseType(string Definition, TDBXMySqlColumnType Type) {
		if (!DBXPlatformUtil.StringIsNil(Definition)) {
			InitScanner();
			FScanner.Init(Definition);
		}
		FScanner.NextToken();
		// The name is lowercased and then normalised, so INTEGER becomes int and DEC becomes
		// decimal. This lets FindDataType and the varchar/char checks below match one spelling.
		Type.FDataType = SysUtils.WideLowerCase(FScanner.Id);
		Type.FPrecision = 0;
		Type.FScale = 0;
		Type.FUnsigned = false;
		Type.FUnicode = false;
		Type.FNotnull = false;
		if (string.Compare(Type.FDataType, IntegerType) == 0) {
			Type.FDataType = IntType;
		}
		if (string.Compare(Type.FDataType, DecType) == 0) {
			Type.FDataType = DecimalType;
		}
		int token = FScanner.NextToken();
		// A -6 token opens the optional size part. The first -8 token gives the precision, and a
		// -3 followed by another -8 gives the scale, both converted by ToInt. Example: sizes 10
		// and 2 give FPrecision 10 and FScale 2.
		if (token == -6) {
			token = FScanner.NextToken();
			if (token == -8) {
				Type.FPrecision = ToInt(FScanner.Id);
				token = FScanner.NextToken();
				if (token == -3) {
					token = FScanner.NextToken();
					if (token == -8) {
						Type.FScale = ToInt(FScanner.Id);
						token = FScanner.NextToken();
					}
				}
			}
			// Any remaining tokens up to -7 are skipped, so extra items in the size part are
			// ignored. This loop only ends when a -7 token is returned.
			while (token != -7) {
				token = FScanner.NextToken();
			}
			token = FScanner.NextToken();
		}
		// Scans the attributes after the type. It returns on -3, -1 or TokenBegin; every other
		// token is consumed and the scan moves on. UNSIGNED and utf8 set their flags.
		while (true) {
			switch (token) {
			case -3 :
			case -1 :
			case 4 : {
				return token;
			}
			case 11 : {
				Type.FUnsigned = true;
				break;
			}
			case 10 : {
				Type.FUnicode = true;
				break;
			}
			case 16 : {
				// BINARY changes the type name itself: varchar becomes varbinary and char becomes
				// binary. Any other type name is left as is.
				if (string.Compare(Type.FDataType, "varchar") == 0) {
					Type.FDataType = SysUtils.WideLowerCase(Varbinary);
				}
 else if (string.Compare(Type.FDataType, "char") == 0) {
					Type.FDataType = SysUtils.WideLowerCase(Binary);
				}
				break;
			}
			case 14 : {
				// After NOT, one token is read ahead. If it is -3 or TokenBegin, that token is
				// returned at once so the caller still sees the separator.
				token = FScanner.NextToken();
				if (token == 15) {
					Type.FNotnull = false;
				}
 else if (token == -3 || token == 4) {
					return token;
				}
				break;
			}
			}
			token = FScanner.NextToken();
		}
	}

	/// <summary>
	/// Replaces the last occurrence of ParameterName with ActualValue, but only when the character
	/// just before it is the first character of SqlDefaultParameterMarker. The marker and the name
	/// are replaced together. When the name is missing, or not preceded by the marker, Sql comes
	/// back unchanged.
	/// </summary>
	internal string ReplaceIdentifier(string Sql, string ParameterName, string ActualValue, bool MakeQuotes) {
		int start = Sql.LastIndexOf(ParameterName);
		// A null ParameterName counts as length 0 here.
		int end = start + (ParameterName != null ? ParameterName.Length : 0);
		string result = Sql;
		if (start > 0 && Sql[start - 1] == SqlDefaultParameterMarker[0]) {
			start--;
			result = ActualValue;
			if (MakeQuotes) {
				// When MakeQuotes is set, the value is wrapped with the reader's identifier
				// quoting. The procedure cursors pass false for the type, so it is inserted as
				// plain text.
				result = TDBXMetaDataUtil.QuoteIdentifier(result, SqlIdentifierQuoteChar, SqlIdentifierQuotePrefix, SqlIdentifierQuoteSuffix);
			}
			// start was moved back one place, so the substring before it excludes the marker. end
			// still points just past the name, so the name is dropped too.
			result = Sql.Substring(0, start) + result + Sql.Substring(end);
		}
		return result;
	}

	/// <summary>
	/// Any conversion failure becomes -1 instead of an exception. For example, "abc" gives -1, so a
	/// malformed size shows up as precision -1.
	/// </summary>
	internal int ToInt(string Value) {
		int result;
		try {
			result = SysUtils.StrToInt(Value);
		}
 catch (Exception) {
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Expects -6, then a -2 token whose Id is added to List, then any number of -3 and -2 pairs,
	/// each adding an Id, and finally -7. It returns false at the first token that breaks this
	/// pattern. Ids already added stay in List.
	/// </summary>
	internal bool ParseIdList(TDBXSqlScanner Scanner, ArrayList List) {
		int token = Scanner.NextToken();
		if (token != -6) {
			return false;
		}
		token = Scanner.NextToken();
		if (token != -2) {
			return false;
		}
		List.Add(Scanner.Id);
		token = Scanner.NextToken();
		while (token == -3) {
			token = Scanner.NextToken();
			if (token != -2) {
				return false;
			}
			List.Add(Scanner.Id);
			token = Scanner.NextToken();
		}
		return token == -7;
	}

	/// <summary>
	/// Matches CONSTRAINT, then a -2 name, then FOREIGN KEY, the key column list, REFERENCES, a -2
	/// table name and the referenced column list. Fields are filled as they are read, so a false
	/// result can leave ForeignKey partly filled. Callers Reset it before each attempt.
	/// </summary>
	internal bool ParseForeignKey(TDBXSqlScanner Scanner, TDBXMySqlForeignKey ForeignKey) {
		Scanner.NextToken();
		if (!Scanner.IsKeyword(Constraint)) {
			return false;
		}
		int token = Scanner.NextToken();
		if (token != -2) {
			return false;
		}
		ForeignKey.FConstraintName = Scanner.Id;
		Scanner.NextToken();
		if (!Scanner.IsKeyword(Foreign)) {
			return false;
		}
		Scanner.NextToken();
		if (!Scanner.IsKeyword(Key)) {
			return false;
		}
		if (!ParseIdList(Scanner, ForeignKey.FKeyColumns)) {
			return false;
		}
		Scanner.NextToken();
		if (!Scanner.IsKeyword(References)) {
			return false;
		}
		token = Scanner.NextToken();
		if (token != -2) {
			return false;
		}
		ForeignKey.FReferencedTableName = Scanner.Id;
		return ParseIdList(Scanner, ForeignKey.FReferencedColumns);
	}

	/// <summary>
	/// Searches Sql for the next CONSTRAINT text at or after StartIndex and tries to parse a
	/// foreign key there. If the parse fails, it moves past that occurrence and tries the next one.
	/// On success it returns the index just after the matched word, which becomes the next
	/// StartIndex. It returns -1 when no further key parses.
	/// </summary>
	internal int ParseCreateTableForNextForeignKey(string Sql, int StartIndex, TDBXMySqlForeignKey Key) {
		int position = Sql.IndexOf(Constraint, StartIndex);
		InitScanner();
		object scanner;
		// A match at index 0 ends the search, so only occurrences after the first character are
		// tried.
		while (position > 0) {
			StartIndex = position + Constraint.Length;
			FScanner.Init(Sql, position);
			// Key is cleared before each attempt, so a failed partial parse leaves nothing behind
			// for the next one.
			Key.Reset();
			if (ParseForeignKey(FScanner, Key)) {
				scanner = FScanner;
				// The scanner is freed on both exits, and the following call rebuilds it through
				// InitScanner.
				SysUtils.FreeAndNil(ref scanner);
				FScanner = scanner as TDBXSqlScanner;
				return StartIndex;
			}
			position = Sql.IndexOf(Constraint, StartIndex);
		}
		scanner = FScanner;
		SysUtils.FreeAndNil(ref scanner);
		FScanner = scanner as TDBXSqlScanner;
		return -1;
	}

	/// <summary>
	/// Plain holder for one parsed type. ParseType overwrites every field, and the cursors read it
	/// right after parsing.
	/// </summary>
	public class TDBXMySqlColumnType {
		public string FDataType;
		public int FPrecision;
		public int FScale;
		public bool FUnsigned;
		public bool FUnicode;
		public bool FNotnull;
	}
	/// <summary>
	/// Adds the name, the mode text (IN, OUT, INOUT or RESULT) and the ordinal that ParseProcedure
	/// assigns.
	/// </summary>
	public class TDBXMySqlParameter: TDBXMySqlColumnType {
		public string FName;
		public string FMode;
		public int FOrdinal;
	}

	/// <summary>
	/// Receives one foreign key parsed from CREATE TABLE text. The two column lists are filled in
	/// parallel by ParseIdList, so the same index gives a key column and its referenced column.
	/// </summary>
	public class TDBXMySqlForeignKey : IDisposable {
		protected internal bool Disposed_;
		public string FConstraintName;
		public ArrayList FKeyColumns;
		public string FReferencedTableName;
		public ArrayList FReferencedColumns;
		public TDBXMySqlForeignKey() {
			FKeyColumns = new ArrayList(); FReferencedColumns = new ArrayList();
		}

		/// <summary>
		/// Both lists are released the same way as FScanner in the reader's Dispose, through a
		/// local copy passed to FreeAndNil.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				object keyColumns = FKeyColumns;
				SysUtils.FreeAndNil(ref keyColumns);
				FKeyColumns = keyColumns as ArrayList;
				object referencedColumns = FReferencedColumns;
				SysUtils.FreeAndNil(ref referencedColumns);
				FReferencedColumns = referencedColumns as ArrayList;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Clears the lists instead of replacing them, so one instance is reused for every key a
		/// cursor parses.
		/// </summary>
		public virtual void Reset() {
			FConstraintName = null;
			FKeyColumns.Clear();
			FReferencedColumns.Clear();
		}
	}



	/// <summary>
	/// Presents each row of the SHOW-style tables result as a Tables metadata row. Ordinal 2
	/// carries the name from raw column 0 (ShowTablesTableNameOrdinal), ordinal 3 carries the
	/// constant TABLE, and every other ordinal is null.
	/// </summary>
	public class TDBXMySql4TablesCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		internal const byte ShowTablesTableNameOrdinal = 0;
		public override bool IsNull(int Ordinal) {
			// Only ordinals 2 and 3 are non-null, and they match the two cases GetString answers.
			bool result = !(Ordinal == 2 || Ordinal == 3);
			return result;
		}

		public override string GetString(int Ordinal) {
			string result;
			switch (Ordinal) {
			case 2 : {
				result = base.GetString(0);
				break;
			}
			case 3 : {
				// Table here is the outer class's constant "TABLE", not a table name.
				result = Table;
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}


		protected internal TDBXMySql4TablesCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, TDBXTableStorage Cursor) : base(Reader.FContext, 4, "Tables", Columns, Cursor) {
		}

		/// <summary>
		/// Ordinal 2 takes its size from the raw name column so long names fit. Every other string
		/// column gets 128.
		/// </summary>
		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result;
			if (Ordinal == 2) {
				result = SourceColumns[0].DataSize;
			}
 else {
				result = 128;
			}
			return result;
		}
	}


	/// <summary>
	/// Adjusts the column rows coming from either source. It remaps type codes for unsigned
	/// columns, and reads the Unicode and unsigned flags from the raw FOriginal cursor, whose
	/// layout depends on FVersion5.
	/// </summary>
	public class TDBXMySqlColumnsTableCursor : TDBXBaseMetaDataReader.TDBXColumnsTableCursor {
		internal TDBXTableStorage FOriginal;
		internal bool FVersion5;
		internal const byte MysqlIsUnicode = 12;
		internal const byte MysqlIsUnsigned = 13;
		public TDBXMySqlColumnsTableCursor(TDBXMySqlCustomMetaDataReader Reader, bool Version5, TDBXTableStorage Original, TDBXTableStorage Sanitized) : base(Reader, false, Sanitized) {
			FOriginal = Original; FVersion5 = Version5;
		}

		/// <summary>
		/// For ordinal 12, when GetBoolean(16) reports unsigned, value 5 becomes 12, 6 becomes 13,
		/// 18 becomes 19 and 28 becomes 29. Other values pass through unchanged. Example: value 6
		/// on an unsigned column returns 13.
		/// </summary>
		public override int GetInt32(int Ordinal) {
			int value = base.GetInt32(Ordinal);
			bool isUnsigned;
			if (Ordinal == 12) {
				isUnsigned = GetBoolean(16);
				if (isUnsigned) {
					switch (value) {
					case 5 : {
						value = 12;
						break;
					}
					case 6 : {
						value = 13;
						break;
					}
					case 18 : {
						value = 19;
						break;
					}
					case 28 : {
						value = 29;
						break;
					}
					}
				}
			}
			int result = value;
			return result;
		}

		public override bool GetBoolean(int Ordinal) {
			CheckColumn(Ordinal, 4);
			bool result;
			switch (Ordinal) {
			case 14 : {
				if (FVersion5) {
					// On the version 5 path, raw column 12 (MysqlIsUnicode) is compared with utf8,
					// with a null value read as an empty string. Below version 5 the answer is
					// always false.
					result = string.Compare(((TDBXDefaultRowStorage)(FOriginal)).GetString(12, ""), Utf8) == 0;
				}
 else {
					result = false;
				}
				break;
			}
			case 16 : {
				if (FVersion5) {
					// On the version 5 path, raw column 13 (MysqlIsUnsigned) gives the flag.
					// Otherwise the call goes to the TDBXMySql4ColumnsCursor that is both original
					// and sanitized, which answers from the parsed type.
					result = ((TDBXDefaultRowStorage)(FOriginal)).GetAsBoolean(13);
				}
 else {
					result = ((TDBXDefaultRowStorage)(FOriginal)).GetBoolean(Ordinal);
				}
				break;
			}
			default : {
				result = base.GetBoolean(Ordinal);
				break;
			}
			}
			return result;
		}
	}

	/// <summary>
	/// Rebuilds Columns metadata before 05.00.0000. It runs SqlForColumns once per table, parses
	/// each row's type text with ParseType into the shared FColumnType, and maps the raw column
	/// ordinals listed below onto the metadata ordinals.
	/// </summary>
	public class TDBXMySql4ColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		internal TDBXMySqlCustomMetaDataReader FReader;
		internal ArrayList FTables;
		/// <summary>
		/// Starts at -1 so the first InitNextCursor moves to table 0. It is only used when FTables
		/// holds the full table list.
		/// </summary>
		internal int FTableIndex;
		internal string FSql;
		internal string FTableName;
		internal int FColumnNumber;
		internal TDBXMySqlColumnType FColumnType;
		internal const byte ShowColumnsFieldOrdinal = 0;
		internal const byte ShowColumnsTypeOrdinal = 1;
		internal const byte ShowColumnsNullOrdinal = 2;
		internal const byte ShowColumnsKeyOrdinal = 3;
		internal const byte ShowColumnsDefaultOrdinal = 4;
		internal const byte ShowColumnsExtraOrdinal = 5;
		public override void Dispose() {
			if (!Disposed_) {
				Close();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Moves to the next raw row. When the current table's rows run out, that cursor is freed
		/// and the next table is opened. If no list is held, or opening the next table fails,
		/// enumeration ends.
		/// </summary>
		public override bool Next() {
			if (FCursor == null) {
				return false;
			}
			while (!FCursor.Next()) {
				FCursor.Close();
				FCursor.Free();
				FCursor = null;
				if (FTables == null || !InitNextCursor()) {
					return false;
				}
			}
			// Column numbers restart at 0 in InitNextCursor, so the first column of each table
			// reports 1.
			FColumnNumber++;
			// Parses the raw type text (ShowColumnsTypeOrdinal) into FColumnType. Precision,
			// scale, type name and the unsigned flag all come from this.
			FReader.ParseType(((TDBXDefaultRowStorage)(FCursor)).GetAsString(1), FColumnType);
			return true;
		}

		/// <summary>
		/// Releases the current raw cursor, the table list and the type holder. This runs from
		/// Dispose as well, so the getters must not be called afterwards.
		/// </summary>
		public override void Close() {
			if (FCursor != null) {
				FCursor.Close();
			}
			{
				object cursor = FCursor;
				SysUtils.FreeAndNil(ref cursor);
				FCursor = cursor as TDBXTableStorage;
			}
			{
				object tables = FTables;
				SysUtils.FreeAndNil(ref tables);
				FTables = tables as ArrayList;
			}
			{
				object columnType = FColumnType;
				SysUtils.FreeAndNil(ref columnType);
				FColumnType = columnType as TDBXMySqlColumnType;
			}
		}

		public override bool IsNull(int Ordinal) {
			CheckColumn(Ordinal, 0);
			bool result;
			if (Ordinal == 0 || Ordinal == 1) {
				result = true;
			}
 else {
				result = false;
			}
			return result;
		}

		public override string GetString(int Ordinal) {
			CheckColumn(Ordinal, 26);
			string result;
			switch (Ordinal) {
			case 2 : {
				result = FTableName;
				break;
			}
			case 3 : {
				// Raw column 0 (ShowColumnsFieldOrdinal) is the column name.
				result = FCursor.GetAsString(0);
				break;
			}
			case 8 : {
				result = ComputeDefaultValue();
				break;
			}
			case 4 : {
				// This is the normalised, lowercased name produced by ParseType, so it may differ
				// in spelling from the server's text.
				result = FColumnType.FDataType;
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}

		public override int GetInt32(int Ordinal) {
			CheckColumn(Ordinal, 6);
			int result;
			switch (Ordinal) {
			case 5 : {
				result = FColumnType.FPrecision;
				break;
			}
			case 6 : {
				result = FColumnType.FScale;
				break;
			}
			default : {
				if (Ordinal == 7) {
					// Ordinal 7 is the running column number within the current table, for example
					// 3 for the third row of that table.
					result = FColumnNumber;
				}
 else {
					result = 0;
				}
				break;
			}
			}
			return result;
		}

		public override bool GetBoolean(int Ordinal) {
			CheckColumn(Ordinal, 4);
			bool result;
			switch (Ordinal) {
			case 10 : {
				result = ComputeAutoIncrement();
				break;
			}
			case 9 : {
				result = ComputeNullable();
				break;
			}
			case 16 : {
				result = FColumnType.FUnsigned;
				break;
			}
			case 14 : {
				result = false;
				break;
			}
			default : {
				result = false;
				break;
			}
			}
			return result;
		}


		protected internal TDBXMySql4ColumnsCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, string Sql, string TableName) : base(Reader.FContext, 7, "Columns", Columns, null) {
			FReader = Reader; FSql = Sql; FTableName = TableName;
			if (DBXPlatformUtil.StringIsNil(TableName)) {
				// A nil TableName means every table: the list is fetched now, and InitNextCursor
				// overwrites FTableName as it moves through it.
				FTables = Reader.Tables;
				FTableIndex = -1;
			}
			FColumnType = new TDBXMySqlColumnType();
			// Opens the first table during construction, so a failure here leaves FCursor null and
			// Next returns false immediately.
			InitNextCursor();
		}

		/// <summary>
		/// Ordinal 3 is sized from raw column 0 and ordinal 8 from raw column 4
		/// (ShowColumnsDefaultOrdinal). Everything else gets 128.
		/// </summary>
		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result;
			switch (Ordinal) {
			case 3 : {
				result = SourceColumns[0].DataSize;
				break;
			}
			case 8 : {
				result = SourceColumns[4].DataSize;
				break;
			}
			default : {
				result = 128;
				break;
			}
			}
			return result;
		}

		/// <summary>
		/// Chooses the next table from the list when one is held, substitutes its quoted name into
		/// FSql, and runs the statement. A query exception is swallowed, which leaves FCursor null
		/// and returns false.
		/// </summary>
		internal bool InitNextCursor() {
			if (FTables != null) {
				FTableIndex++;
				if (FTableIndex >= FTables.Count) {
					return false;
				}
				FTableName = FTables[FTableIndex] as string;
			}
			string Sql = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
			try {
				FCursor = FReader.FContext.ExecuteQuery(Sql, null, null);
			}
 catch (Exception) {
				FCursor = null;
			}
			FColumnNumber = 0;
			return FCursor != null;
		}

		/// <summary>
		/// Reads raw column 4 (ShowColumnsDefaultOrdinal). Null, nil and CURRENT_TIMESTAMP defaults
		/// are returned without change. Other values are wrapped in single quotes when FindDataType
		/// returns 1, 2, 10, 24 or 26, or 6 only for the year type. Example: a year column with
		/// default 2000 gives '2000', provided year maps to 6.
		/// </summary>
		internal string ComputeDefaultValue() {
			int dataType;
			string result;
			string defaultValue = null;
			if (!((TDBXDefaultRowStorage)(FCursor)).IsNull(4)) {
				defaultValue = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(4);
			}
			if (!DBXPlatformUtil.StringIsNil(defaultValue) && string.Compare(defaultValue, CurrentTimestamp) != 0) {
				if ((defaultValue != null ? defaultValue.Length : 0) == 0) {
					defaultValue = null;
				}
 else {
					dataType = FReader.FindDataType(FColumnType.FDataType);
					switch (dataType) {
					case 1 : {
						defaultValue = "'" + defaultValue + "'";
						break;
					}
					case 2 : {
						defaultValue = "'" + defaultValue + "'";
						break;
					}
					case 10 : {
						defaultValue = "'" + defaultValue + "'";
						break;
					}
					case 24 : {
						defaultValue = "'" + defaultValue + "'";
						break;
					}
					case 26 : {
						defaultValue = "'" + defaultValue + "'";
						break;
					}
					case 6 : {
						if (String.Compare(FColumnType.FDataType, FYear) == 0) {
							defaultValue = "'" + defaultValue + "'";
						}
						break;
					}
					}
				}
			}
			result = defaultValue;
			return result;
		}

		/// <summary>
		/// True when raw column 5 (ShowColumnsExtraOrdinal) contains auto_increment anywhere in its
		/// text. A null Extra value gives false.
		/// </summary>
		internal bool ComputeAutoIncrement() {
			bool autoIncrement;
			int position;
			bool result;
			if (!((TDBXDefaultRowStorage)(FCursor)).IsNull(5)) {
				string extra = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(5);
				position = extra.IndexOf(FAuto_increment);
				autoIncrement = position >= 0;
			}
 else {
				autoIncrement = false;
			}
			result = autoIncrement;
			return result;
		}

		/// <summary>
		/// Nullable only when raw column 2 (ShowColumnsNullOrdinal) is exactly Y; null or any other
		/// text gives false.
		/// </summary>
		internal bool ComputeNullable() {
			bool result;
			if (((TDBXDefaultRowStorage)(FCursor)).IsNull(2) || string.Compare(YForYes.ToString(), ((TDBXDefaultRowStorage)(FCursor)).GetAsString(2)) != 0) {
				result = false;
			}
 else {
				result = true;
			}
			return result;
		}
	}

	/// <summary>
	/// Rebuilds Indexes metadata before 05.00.0000. The raw statement returns one row per index
	/// column, so Next collapses consecutive rows of the same table and index into a single index
	/// row.
	/// </summary>
	public class TDBXMySql4IndexesCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		internal TDBXMySqlCustomMetaDataReader FReader;
		internal ArrayList FTables;
		internal int FTableIndex;
		internal string FSql;
		internal string FTableName;
		internal bool FUniqueIndex;
		internal string FIndexName;
		/// <summary>
		/// Previous table and index names, saved at the start of each Next so that rows repeating
		/// the same index can be skipped.
		/// </summary>
		internal string FPrevIndexName;
		internal string FPrevTableName;
		internal const byte ShowIndexTableOrdinal = 0;
		internal const byte ShowIndexNonUniqueOrdinal = 1;
		internal const byte ShowIndexKeyNameOrdinal = 2;
		internal const byte ShowIndexSeqInIndexOrdinal = 3;
		internal const byte ShowIndexColumnNameOrdinal = 4;
		internal const byte ShowIndexCollationOrdinal = 5;
		internal const byte ShowIndexCardinalityOrdinal = 6;
		internal const byte ShowIndexSubPartOrdinal = 7;
		internal const byte ShowIndexPackedOrdinal = 8;
		internal const byte ShowIndexNullOrdinal = 9;
		internal const byte ShowIndexIndexTypeOrdinal = 10;
		internal const byte ShowIndexCommentOrdinal = 11;
		public override void Dispose() {
			if (!Disposed_) {
				Close();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Next() {
			if (FCursor == null) {
				return false;
			}
			FPrevTableName = FTableName;
			FPrevIndexName = FIndexName;
			// Keeps reading while the table and index names both equal the previous row's.
			// Example: raw rows PRIMARY, PRIMARY, idx_a give two index rows. The comparison relies
			// on the server returning an index's rows next to each other.
			do {
				while (!FCursor.Next()) {
					FCursor.Close();
					FCursor.Free();
					FCursor = null;
					if (FTables == null || !InitNextCursor()) {
						return false;
					}
				}
				// Unique only when raw column 1 (ShowIndexNonUniqueOrdinal) is non-null and false.
				FUniqueIndex = !((TDBXDefaultRowStorage)(FCursor)).IsNull(1) && !((TDBXDefaultRowStorage)(FCursor)).GetAsBoolean(1);
				FIndexName = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(2);
			} while (String.Compare(FTableName, FPrevTableName) == 0 && String.Compare(FIndexName, FPrevIndexName) == 0);
			return true;
		}

		public override void Close() {
			if (FCursor != null) {
				FCursor.Close();
			}
			{
				object cursor = FCursor;
				SysUtils.FreeAndNil(ref cursor);
				FCursor = cursor as TDBXTableStorage;
			}
			{
				object tables = FTables;
				SysUtils.FreeAndNil(ref tables);
				FTables = tables as ArrayList;
			}
		}

		public override bool IsNull(int Ordinal) {
			CheckColumn(Ordinal, 0);
			bool result;
			if (Ordinal == 0 || Ordinal == 1) {
				result = true;
			}
 else if (Ordinal == 4) {
				// The constraint name at ordinal 4 is null for non-unique indexes, matching
				// ComputeConstraintName.
				result = !FUniqueIndex;
			}
 else {
				result = false;
			}
			return result;
		}

		public override string GetString(int Ordinal) {
			CheckColumn(Ordinal, 26);
			string result;
			switch (Ordinal) {
			case 2 : {
				result = FTableName;
				break;
			}
			case 3 : {
				result = FIndexName;
				break;
			}
			case 4 : {
				result = ComputeConstraintName();
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}

		public override bool GetBoolean(int Ordinal) {
			CheckColumn(Ordinal, 4);
			bool result;
			switch (Ordinal) {
			case 5 : {
				// Ordinal 5 is true only for a unique index named exactly PRIMARY.
				result = FUniqueIndex && string.Compare(Primary, FIndexName) == 0;
				break;
			}
			case 6 : {
				result = FUniqueIndex;
				break;
			}
			case 7 : {
				// Ordinal 7 is reported true for every index.
				result = true;
				break;
			}
			default : {
				result = false;
				break;
			}
			}
			return result;
		}


		/// <summary>
		/// Same table-list setup as the columns cursor: a nil TableName walks every table from
		/// GetTables.
		/// </summary>
		protected internal TDBXMySql4IndexesCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, string Sql, string TableName) : base(Reader.FContext, 9, "Indexes", Columns, null) {
			FReader = Reader; FSql = Sql; FTableName = TableName;
			if (DBXPlatformUtil.StringIsNil(TableName)) {
				FTables = Reader.Tables;
				FTableIndex = -1;
			}
			InitNextCursor();
		}

		/// <summary>
		/// Ordinals 3 and 4 both carry the index name, so both take the size of raw column 2
		/// (ShowIndexKeyNameOrdinal).
		/// </summary>
		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result;
			if (Ordinal == 3 || Ordinal == 4) {
				result = SourceColumns[2].DataSize;
			}
 else {
				result = 128;
			}
			return result;
		}

		/// <summary>
		/// Works like the columns cursor's version: moves to the next listed table, substitutes the
		/// quoted name, and swallows a query exception as a false result.
		/// </summary>
		internal bool InitNextCursor() {
			if (FTables != null) {
				FTableIndex++;
				if (FTableIndex >= FTables.Count) {
					return false;
				}
				FTableName = FTables[FTableIndex] as string;
			}
			string Sql = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
			try {
				FCursor = FReader.FContext.ExecuteQuery(Sql, null, null);
			}
 catch (Exception) {
				FCursor = null;
			}
			return FCursor != null;
		}

		/// <summary>
		/// Unique indexes report their own name as the constraint name; for all others the result
		/// is null.
		/// </summary>
		internal string ComputeConstraintName() {
			string result;
			string constraintName = null;
			if (FUniqueIndex) {
				constraintName = FIndexName;
			}
			result = constraintName;
			return result;
		}
	}


	/// <summary>
	/// Rebuilds IndexColumns metadata before 05.00.0000, one row per raw index row. It can be
	/// limited to one index through FWantedIndexName.
	/// </summary>
	public class TDBXMySql4IndexColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		internal TDBXMySqlCustomMetaDataReader FReader;
		internal ArrayList FTables;
		internal int FTableIndex;
		internal string FSql;
		internal string FWantedIndexName;
		internal string FTableName;
		internal string FIndexName;
		internal const byte ShowIndexTableOrdinal = 0;
		internal const byte ShowIndexNonUniqueOrdinal = 1;
		internal const byte ShowIndexKeyNameOrdinal = 2;
		internal const byte ShowIndexSeqInIndexOrdinal = 3;
		internal const byte ShowIndexColumnNameOrdinal = 4;
		internal const byte ShowIndexCollationOrdinal = 5;
		internal const byte ShowIndexCardinalityOrdinal = 6;
		internal const byte ShowIndexSubPartOrdinal = 7;
		internal const byte ShowIndexPackedOrdinal = 8;
		internal const byte ShowIndexNullOrdinal = 9;
		internal const byte ShowIndexIndexTypeOrdinal = 10;
		internal const byte ShowIndexCommentOrdinal = 11;
		public override void Dispose() {
			if (!Disposed_) {
				Close();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Next() {
			if (FCursor == null) {
				return false;
			}
			// Rows whose index name differs from FWantedIndexName are skipped. A nil
			// FWantedIndexName accepts every row.
			do {
				while (!FCursor.Next()) {
					FCursor.Close();
					FCursor.Free();
					FCursor = null;
					if (FTables == null || !InitNextCursor()) {
						return false;
					}
				}
				FIndexName = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(2);
			} while (!DBXPlatformUtil.StringIsNil(FWantedIndexName) && string.Compare(FWantedIndexName, FIndexName) != 0);
			return true;
		}

		public override void Close() {
			if (FCursor != null) {
				FCursor.Close();
			}
			{
				object cursor = FCursor;
				SysUtils.FreeAndNil(ref cursor);
				FCursor = cursor as TDBXTableStorage;
			}
			{
				object tables = FTables;
				SysUtils.FreeAndNil(ref tables);
				FTables = tables as ArrayList;
			}
		}

		public override bool IsNull(int Ordinal) {
			CheckColumn(Ordinal, 0);
			bool result;
			if (Ordinal == 0 || Ordinal == 1) {
				result = true;
			}
 else {
				result = false;
			}
			return result;
		}

		public override string GetString(int Ordinal) {
			CheckColumn(Ordinal, 26);
			string result;
			switch (Ordinal) {
			case 2 : {
				result = FTableName;
				break;
			}
			case 3 : {
				result = FIndexName;
				break;
			}
			case 4 : {
				// Raw column 4 (ShowIndexColumnNameOrdinal) is the column name.
				result = FCursor.GetAsString(4);
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}

		public override int GetInt32(int Ordinal) {
			CheckColumn(Ordinal, 6);
			int result;
			if (Ordinal == 5) {
				// The position within the index comes from raw column 3
				// (ShowIndexSeqInIndexOrdinal).
				result = FCursor.GetAsInt32(3);
			}
 else {
				result = 0;
			}
			return result;
		}

		public override bool GetBoolean(int Ordinal) {
			CheckColumn(Ordinal, 4);
			bool result;
			// Ordinal 6 is reported true for every row.
			if (Ordinal == 6) {
				result = true;
			}
 else {
				result = false;
			}
			return result;
		}


		protected internal TDBXMySql4IndexColumnsCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, string Sql, string TableName, string IndexName) : base(Reader.FContext, 10, "IndexColumns", Columns, null) {
			FReader = Reader; FSql = Sql; FTableName = TableName; FWantedIndexName = IndexName;
			if (DBXPlatformUtil.StringIsNil(TableName)) {
				FTables = Reader.Tables;
				FTableIndex = -1;
			}
			InitNextCursor();
		}

		/// <summary>
		/// Ordinal 3 is sized from the raw key name column and ordinal 4 from the raw column name
		/// column. Everything else gets 128.
		/// </summary>
		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result;
			switch (Ordinal) {
			case 3 : {
				result = SourceColumns[2].DataSize;
				break;
			}
			case 4 : {
				result = SourceColumns[4].DataSize;
				break;
			}
			default : {
				result = 128;
				break;
			}
			}
			return result;
		}

		/// <summary>
		/// The same per-table opening as the other pre-5 cursors, including swallowing a query
		/// exception as a false result.
		/// </summary>
		internal bool InitNextCursor() {
			if (FTables != null) {
				FTableIndex++;
				if (FTableIndex >= FTables.Count) {
					return false;
				}
				FTableName = FTables[FTableIndex] as string;
			}
			string Sql = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
			try {
				FCursor = FReader.FContext.ExecuteQuery(Sql, null, null);
			}
 catch (Exception) {
				FCursor = null;
			}
			return FCursor != null;
		}

	}

	/// <summary>
	/// Rebuilds ForeignKeys metadata before 05.00.0000 by scanning each table's CREATE TABLE text,
	/// read from raw column 1 (ShowCreateTableSqlOrdinal). FParseIndex keeps the search position,
	/// so one table can yield several keys across calls to Next.
	/// </summary>
	public class TDBXMySql4ForeignKeyCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		public TDBXMySqlForeignKey FKey;
		internal TDBXMySqlCustomMetaDataReader FReader;
		internal ArrayList FTables;
		internal int FTableIndex;
		internal string FSql;
		internal string FTableName;
		internal string FSqlCreateTable;
		/// <summary>
		/// -1 means the next CREATE TABLE row must be fetched. Any other value is the index at
		/// which ParseCreateTableForNextForeignKey resumes searching.
		/// </summary>
		internal int FParseIndex;
		internal const byte ShowCreateTableSqlOrdinal = 1;
		public override void Dispose() {
			if (!Disposed_) {
				Close();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Next() {
			if (FCursor == null) {
				return false;
			}
			do {
				// A new CREATE TABLE text is read only after the previous one has no more keys.
				// The search then restarts at index 0 of the new text.
				if (FParseIndex < 0) {
					while (!FCursor.Next()) {
						FCursor.Close();
						FCursor.Free();
						FCursor = null;
						if (FTables == null || !InitNextCursor()) {
							return false;
						}
					}
					FSqlCreateTable = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(1);
					FParseIndex = 0;
				}
				// When no key remains, -1 is returned, and the loop fetches the next row or table.
				FParseIndex = FReader.ParseCreateTableForNextForeignKey(FSqlCreateTable, FParseIndex, FKey);
			} while (FParseIndex < 0);
			return true;
		}

		public override void Close() {
			if (FCursor != null) {
				FCursor.Close();
			}
			{
				object cursor = FCursor;
				SysUtils.FreeAndNil(ref cursor);
				FCursor = cursor as TDBXTableStorage;
			}
			{
				object tables = FTables;
				SysUtils.FreeAndNil(ref tables);
				FTables = tables as ArrayList;
			}
			{
				// FKey is freed together with the cursor and list, so GetString must not be called
				// after Close.
				object key = FKey;
				SysUtils.FreeAndNil(ref key);
				FKey = key as TDBXMySqlForeignKey;
			}
		}

		public override bool IsNull(int Ordinal) {
			CheckColumn(Ordinal, 0);
			bool result;
			if (Ordinal == 0 || Ordinal == 1) {
				result = true;
			}
 else {
				result = false;
			}
			return result;
		}

		public override string GetString(int Ordinal) {
			CheckColumn(Ordinal, 26);
			string result;
			switch (Ordinal) {
			case 2 : {
				result = FTableName;
				break;
			}
			case 3 : {
				result = FKey.FConstraintName;
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}


		/// <summary>
		/// FKey is created once and reused: ParseCreateTableForNextForeignKey resets it before each
		/// attempt.
		/// </summary>
		protected internal TDBXMySql4ForeignKeyCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, string Sql, string TableName) : base(Reader.FContext, 11, "ForeignKeys", Columns, null) {
			FReader = Reader; FSql = Sql; FTableName = TableName;
			FKey = new TDBXMySqlForeignKey();
			if (DBXPlatformUtil.StringIsNil(TableName)) {
				FTables = Reader.Tables;
				FTableIndex = -1;
			}
			InitNextCursor();
		}

		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result = 128;
			return result;
		}

		internal bool InitNextCursor() {
			if (FTables != null) {
				FTableIndex++;
				if (FTableIndex >= FTables.Count) {
					return false;
				}
				FTableName = FTables[FTableIndex] as string;
			}
			string Sql = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
			try {
				FCursor = FReader.FContext.ExecuteQuery(Sql, null, null);
			}
 catch (Exception) {
				FCursor = null;
			}
			// Setting -1 makes Next read the first row of the newly opened cursor before parsing.
			FParseIndex = -1;
			return FCursor != null;
		}

	}

	/// <summary>
	/// Rebuilds ForeignKeyColumns metadata before 05.00.0006. It emits one row per key column of
	/// each parsed foreign key, optionally keeping only keys with a given constraint name or
	/// referenced table.
	/// </summary>
	public class TDBXMySql4ForeignKeyColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		public TDBXMySqlForeignKey FKey;
		internal TDBXMySqlCustomMetaDataReader FReader;
		internal ArrayList FTables;
		internal int FTableIndex;
		internal string FSql;
		internal string FTableName;
		internal string FForeignKeyName;
		internal string FPrimaryTableName;
		internal string FPrimaryKeyName;
		internal string FSqlCreateTable;
		internal int FParseIndex;
		/// <summary>
		/// Position within the current key's column lists. It starts at 0 with empty lists, so the
		/// first Next increments it past the count and goes straight to parsing.
		/// </summary>
		internal int FKeyIndex;
		internal const byte ShowCreateTableSqlOrdinal = 1;
		public override void Dispose() {
			if (!Disposed_) {
				Close();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Next() {
			if (FCursor == null) {
				return false;
			}
			// Serves the remaining columns of the key already parsed before looking for another
			// one.
			FKeyIndex++;
			if (FKeyIndex < FKey.FKeyColumns.Count) {
				return true;
			}
			// Parsing goes on until a key is found that has at least one column and, where the
			// filters are non-nil, matches FForeignKeyName as the constraint and FPrimaryTableName
			// as the referenced table. Non-matching keys are skipped within the same CREATE TABLE
			// text.
			do {
				if (FParseIndex < 0) {
					while (!FCursor.Next()) {
						FCursor.Close();
						FCursor.Free();
						FCursor = null;
						if (FTables == null || !InitNextCursor()) {
							return false;
						}
					}
					FSqlCreateTable = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(1);
					FParseIndex = 0;
				}
				FParseIndex = FReader.ParseCreateTableForNextForeignKey(FSqlCreateTable, FParseIndex, FKey);
			} while (FParseIndex < 0 || FKey.FKeyColumns.Count <= 0 || !DBXPlatformUtil.StringIsNil(FForeignKeyName) && string.Compare(FForeignKeyName, FKey.FConstraintName) != 0 || !DBXPlatformUtil.StringIsNil(FPrimaryTableName) && string.Compare(FPrimaryTableName, FKey.FReferencedTableName) != 0);
			// The new key's first column is index 0; the getters read both lists at FKeyIndex.
			FKeyIndex = 0;
			return true;
		}

		public override void Close() {
			if (FCursor != null) {
				FCursor.Close();
			}
			{
				object cursor = FCursor;
				SysUtils.FreeAndNil(ref cursor);
				FCursor = cursor as TDBXTableStorage;
			}
			{
				object tables = FTables;
				SysUtils.FreeAndNil(ref tables);
				FTables = tables as ArrayList;
			}
			{
				object key = FKey;
				SysUtils.FreeAndNil(ref key);
				FKey = key as TDBXMySqlForeignKey;
			}
		}

		public override bool IsNull(int Ordinal) {
			CheckColumn(Ordinal, 0);
			bool result;
			if (Ordinal == 0 || Ordinal == 1 || Ordinal == 5 || Ordinal == 6 || Ordinal == 8) {
				result = true;
			}
 else {
				result = false;
			}
			return result;
		}

		public override string GetString(int Ordinal) {
			CheckColumn(Ordinal, 26);
			string result;
			switch (Ordinal) {
			case 2 : {
				result = FTableName;
				break;
			}
			case 3 : {
				result = FKey.FConstraintName;
				break;
			}
			case 7 : {
				result = FKey.FReferencedTableName;
				break;
			}
			case 4 : {
				// The key column and its referenced column come from the same index in the two
				// parallel lists that ParseIdList filled.
				result = FKey.FKeyColumns[FKeyIndex] as string;
				break;
			}
			case 9 : {
				result = FKey.FReferencedColumns[FKeyIndex] as string;
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}

		public override int GetInt32(int Ordinal) {
			CheckColumn(Ordinal, 6);
			int result;
			if (Ordinal == 10) {
				// Ordinal 10 is the 1-based position within the key, for example 2 for the second
				// column.
				result = FKeyIndex + 1;
			}
 else {
				result = 0;
			}
			return result;
		}


		protected internal TDBXMySql4ForeignKeyColumnsCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, string Sql, string TableName, string ForeignKeyName, string PrimaryTableName, string PrimaryKeyName) : base(Reader.FContext, 12, "ForeignKeyColumns", Columns, null) {
			FReader = Reader; FSql = Sql; FTableName = TableName; FForeignKeyName = ForeignKeyName; FPrimaryTableName = PrimaryTableName; FPrimaryKeyName = PrimaryKeyName;
			FKey = new TDBXMySqlForeignKey();
			if (DBXPlatformUtil.StringIsNil(TableName)) {
				FTables = Reader.Tables;
				FTableIndex = -1;
			}
			InitNextCursor();
		}

		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result = 128;
			return result;
		}

		/// <summary>
		/// Besides opening the next table, this sets FParseIndex to -1 so the new cursor's first
		/// row is fetched before parsing.
		/// </summary>
		internal bool InitNextCursor() {
			if (FTables != null) {
				FTableIndex++;
				if (FTableIndex >= FTables.Count) {
					return false;
				}
				FTableName = FTables[FTableIndex] as string;
			}
			string Sql = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
			try {
				FCursor = FReader.FContext.ExecuteQuery(Sql, null, null);
			}
 catch (Exception) {
				FCursor = null;
			}
			FParseIndex = -1;
			return FCursor != null;
		}

	}

	/// <summary>
	/// Lists procedure definitions on servers at or above 05.00.0006. It first collects procedure
	/// names and types through GetProcedures, then runs SqlForProcedureSources once per procedure
	/// with both values substituted, and derives the definer and a trimmed definition from raw
	/// column 2.
	/// </summary>
	public class TDBXMySqlProcedureSourcesCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		internal TDBXMySqlCustomMetaDataReader FReader;
		internal ArrayList FProcedures;
		internal ArrayList FProcedureTypes;
		internal int FProcedureIndex;
		internal string FSql;
		internal string FProcedureName;
		internal string FProcedureType;
		internal string FDefiner;
		internal const byte ShowCreateProcedureSqlOrdinal = 2;
		internal const string DefinerString = "DEFINER=";
		public override void Dispose() {
			if (!Disposed_) {
				Close();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Next() {
			if (FCursor == null) {
				return false;
			}
			// Running out of rows moves to the next collected procedure. FProcedures is always set
			// here, so only the end of that list stops enumeration.
			while (!FCursor.Next()) {
				FCursor.Close();
				FCursor.Free();
				FCursor = null;
				if (!InitNextCursor()) {
					return false;
				}
			}
			// The definer is computed once per row, so IsNull and GetString for ordinal 1 agree.
			FDefiner = ComputeDefiner();
			return true;
		}

		public override void Close() {
			if (FCursor != null) {
				FCursor.Close();
				FCursor.Free();
			}
			FCursor = null;
			{
				object procedures = FProcedures;
				SysUtils.FreeAndNil(ref procedures);
				FProcedures = procedures as ArrayList;
			}
			{
				object procedureTypes = FProcedureTypes;
				SysUtils.FreeAndNil(ref procedureTypes);
				FProcedureTypes = procedureTypes as ArrayList;
			}
		}

		public override bool IsNull(int Ordinal) {
			CheckColumn(Ordinal, 0);
			bool result;
			switch (Ordinal) {
			case 0 : {
				result = true;
				break;
			}
			case 1 : {
				result = DBXPlatformUtil.StringIsNil(FDefiner);
				break;
			}
			case 5 : {
				result = true;
				break;
			}
			default : {
				result = false;
				break;
			}
			}
			return result;
		}

		public override string GetString(int Ordinal) {
			CheckColumn(Ordinal, 26);
			string result;
			switch (Ordinal) {
			case 1 : {
				result = FDefiner;
				break;
			}
			case 2 : {
				result = FProcedureName;
				break;
			}
			case 3 : {
				result = FProcedureType;
				break;
			}
			case 4 : {
				result = ComputeDefinition();
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}


		protected internal TDBXMySqlProcedureSourcesCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, string Sql, string SchemaName, string ProcedureName) : base(Reader.FContext, 14, "ProcedureSources", Columns, null) {
			// FProcedureType starts as the PROCEDURE constant, and InitNextCursor replaces it with
			// each collected type.
			FReader = Reader; FSql = Sql; FProcedureName = ProcedureName; FProcedureType = Procedure;
			FProcedures = new ArrayList();
			FProcedureTypes = new ArrayList();
			FReader.GetProcedures(SchemaName, ProcedureName, FProcedures, FProcedureTypes);
			FProcedureIndex = -1;
			InitNextCursor();
		}

		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result = 128;
			return result;
		}

		/// <summary>
		/// The name is substituted quoted and the type unquoted. Unlike the table-based cursors, an
		/// exception from ExecuteQuery is not caught here and reaches the caller of Next or of the
		/// constructor.
		/// </summary>
		internal bool InitNextCursor() {
			FProcedureIndex++;
			bool result;
			if (FProcedureIndex >= FProcedures.Count) {
				result = false;
			}
 else {
				FProcedureName = FProcedures[FProcedureIndex] as string;
				FProcedureType = FProcedureTypes[FProcedureIndex] as string;
				string sql = FSql;
				sql = FReader.ReplaceIdentifier(sql, "PROCEDURE_NAME", FProcedureName, true);
				sql = FReader.ReplaceIdentifier(sql, "PROCEDURE_TYPE", FProcedureType, false);
				FCursor = FReader.FContext.ExecuteQuery(sql, null, null);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Finds the first occurrence of the procedure type text in the definition and replaces
		/// everything before it with the prefix literal, which drops any leading clauses such as
		/// DEFINER. If the type text is absent, the definition is returned whole.
		/// </summary>
		internal string ComputeDefinition() {
			int position;
			string result;
			string definition = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(2);
			string procedureType = FProcedureType;
			position = definition.IndexOf(procedureType);
			if (position >= 0) {
				definition = "CREATE\"" + definition.Substring(position);
			}
			result = definition;
			return result;
		}

		/// <summary>
		/// Takes the text after DEFINER= plus one more character, up to the next identifier quote
		/// suffix. Example: if DEFINER= starts at index 7, reading begins at 7 + 8 + 1 = 16. No
		/// match, or no suffix after that point, leaves the definer null.
		/// </summary>
		internal string ComputeDefiner() {
			int start;
			int end;
			string result;
			string definer = null;
			string definition = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(2);
			start = definition.IndexOf(DefinerString);
			if (start >= 0) {
				start = start + @"DEFINER=".Length + 1;
				string quoteSuffix = FReader.SqlIdentifierQuoteSuffix;
				end = definition.IndexOf(quoteSuffix, start);
				if (end > 0) {
					definer = definition.Substring(start, end - start);
				}
			}
			result = definer;
			return result;
		}
	}


	/// <summary>
	/// Lists procedure parameters on servers at or above 05.00.0006. For each collected procedure
	/// it queries the definition, parses it into FParams with ParseProcedure, and yields one row
	/// per parameter, optionally keeping only parameters named FParameterName.
	/// </summary>
	public class TDBXMySqlProcedureParametersCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
		internal TDBXMySqlCustomMetaDataReader FReader;
		internal ArrayList FProcedures;
		internal ArrayList FProcedureTypes;
		internal int FProcedureIndex;
		/// <summary>
		/// Index into FParams of the current row. Next increments it before testing, and
		/// ComputeParams resets it to 0 for each new definition.
		/// </summary>
		internal int FParameterIndex;
		internal string FSql;
		internal string FProcedureName;
		internal string FParameterName;
		internal string FProcedureType;
		internal string FDefiner;
		internal ArrayList FParams;
		/// <summary>
		/// Current parameter read by all getters. It changes only when Next accepts a parameter.
		/// </summary>
		internal TDBXMySqlParameter FParameter;
		internal const byte ShowCreateProcedureSqlOrdinal = 2;
		internal const string DefinerString = "DEFINER=";
		/// <summary>
		/// FParams is cleared and released here, not in Close, so Close alone leaves the parsed
		/// list in place.
		/// </summary>
		public override void Dispose() {
			if (!Disposed_) {
				Close();
				if (FParams != null) {
					FParams.Clear();
				}
				{
					object parameters = FParams;
					SysUtils.FreeAndNil(ref parameters);
					FParams = parameters as ArrayList;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Next() {
			if (FCursor == null) {
				return false;
			}
			object cursor;
			// FParams starts empty, so the first call skips straight to reading a definition.
			FParameterIndex++;
			while (true) {
				while (FParameterIndex < FParams.Count) {
					FParameter = FParams[FParameterIndex] as TDBXMySqlParameter;
					// A nil FParameterName accepts every parameter; otherwise the name must match
					// exactly.
					if (DBXPlatformUtil.StringIsNil(FParameterName) || string.Compare(FParameterName, FParameter.FName) == 0) {
						return true;
					}
					FParameterIndex++;
				}
				// When the current definition's parameters are used up, the next row is read. If
				// its cursor is empty, the following procedure is opened, and enumeration ends
				// when none remain.
				while (!FCursor.Next()) {
					FCursor.Close();
					cursor = FCursor;
					SysUtils.FreeAndNil(ref cursor);
					FCursor = cursor as TDBXTableStorage;
					if (!InitNextCursor()) {
						return false;
					}
				}
				// Parses the new row and resets FParameterIndex to 0, so the outer loop tests the
				// first parameter of this definition.
				ComputeParams();
			}
		}

		public override void Close() {
			if (FCursor != null) {
				FCursor.Close();
			}
			{
				object cursor = FCursor;
				SysUtils.FreeAndNil(ref cursor);
				FCursor = cursor as TDBXTableStorage;
			}
			{
				object procedures = FProcedures;
				SysUtils.FreeAndNil(ref procedures);
				FProcedures = procedures as ArrayList;
			}
			{
				object procedureTypes = FProcedureTypes;
				SysUtils.FreeAndNil(ref procedureTypes);
				FProcedureTypes = procedureTypes as ArrayList;
			}
		}

		public override bool IsNull(int Ordinal) {
			CheckColumn(Ordinal, 0);
			bool result;
			switch (Ordinal) {
			case 0 : {
				// Ordinal 0 carries the definer, so it is null exactly when ParseProcedureDefiner
				// found none.
				result = DBXPlatformUtil.StringIsNil(FDefiner);
				break;
			}
			case 1 : {
				result = true;
				break;
			}
			default : {
				// Ordinals 10, 11 and 13 are always null, which matches GetString and GetInt32
				// returning nothing specific for them.
				if (Ordinal != 10 && Ordinal != 11 && Ordinal != 13) {
					result = false;
				}
 else {
					result = true;
				}
				break;
			}
			}
			return result;
		}

		public override string GetString(int Ordinal) {
			CheckColumn(Ordinal, 26);
			string result;
			switch (Ordinal) {
			case 0 : {
				result = FDefiner;
				break;
			}
			case 2 : {
				result = FProcedureName;
				break;
			}
			case 3 : {
				result = FParameter.FName;
				break;
			}
			case 4 : {
				result = FParameter.FMode;
				break;
			}
			case 5 : {
				result = FParameter.FDataType;
				break;
			}
			default : {
				result = null;
				break;
			}
			}
			return result;
		}

		public override int GetInt32(int Ordinal) {
			CheckColumn(Ordinal, 6);
			int result;
			switch (Ordinal) {
			case 6 : {
				result = FParameter.FPrecision;
				break;
			}
			case 7 : {
				result = FParameter.FScale;
				break;
			}
			case 8 : {
				result = FParameter.FOrdinal;
				break;
			}
			default : {
				result = 0;
				break;
			}
			}
			return result;
		}

		public override bool GetBoolean(int Ordinal) {
			CheckColumn(Ordinal, 4);
			bool result;
			switch (Ordinal) {
			case 9 : {
				// Ordinal 9 is the inverse of the parsed not-null flag.
				result = !FParameter.FNotnull;
				break;
			}
			case 12 : {
				result = FParameter.FUnicode;
				break;
			}
			case 14 : {
				result = FParameter.FUnsigned;
				break;
			}
			default : {
				result = false;
				break;
			}
			}
			return result;
		}


		protected internal TDBXMySqlProcedureParametersCursor(TDBXMySqlCustomMetaDataReader Reader, TDBXColumnDescriptor[] Columns, string Sql, string SchemaName, string ProcedureName, string ParameterName) : base(Reader.FContext, 15, "ProcedureParameters", Columns, null) {
			FReader = Reader; FSql = Sql; FProcedureName = ProcedureName; FParameterName = ParameterName; FProcedureType = Procedure;
			FProcedures = new ArrayList();
			FProcedureTypes = new ArrayList();
			FReader.GetProcedures(SchemaName, ProcedureName, FProcedures, FProcedureTypes);
			FProcedureIndex = -1;
			FParams = new ArrayList();
			InitNextCursor();
		}

		protected internal override int FindStringSize(int Ordinal, TDBXColumnDescriptor[] SourceColumns) {
			int result = 128;
			return result;
		}

		/// <summary>
		/// Same per-procedure substitution as the sources cursor: quoted name, unquoted type, and
		/// no catch around the query.
		/// </summary>
		internal bool InitNextCursor() {
			FProcedureIndex++;
			bool result;
			if (FProcedureIndex >= FProcedures.Count) {
				result = false;
			}
 else {
				FProcedureName = FProcedures[FProcedureIndex] as string;
				FProcedureType = FProcedureTypes[FProcedureIndex] as string;
				string sql = FSql;
				sql = FReader.ReplaceIdentifier(sql, "PROCEDURE_NAME", FProcedureName, true);
				sql = FReader.ReplaceIdentifier(sql, "PROCEDURE_TYPE", FProcedureType, false);
				FCursor = FReader.FContext.ExecuteQuery(sql, null, null);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Reads the definition from raw column 2 (ShowCreateProcedureSqlOrdinal). The definer is
		/// parsed first because both parsers re-Init the shared scanner, so the parameter list
		/// comes from a fresh scan of the same text.
		/// </summary>
		internal void ComputeParams() {
			string definition = ((TDBXDefaultRowStorage)(FCursor)).GetAsString(2);
			FDefiner = FReader.ParseProcedureDefiner(definition);
			FReader.ParseProcedure(definition, FProcedureType, FParams);
			FParameterIndex = 0;
		}
	}
}
}
