/*
 * Supplies Informix-specific metadata. Each Fetch method runs one of the provider's SQL queries
 * through the context with named catalog, schema and object filters, then wraps the result in the
 * matching cursor from this partial class. A lazily built type table, indexed by Informix type
 * code, serves those cursors and GetDataTypeDescriptions. Procedure definitions are parsed with a
 * lazily created SQL scanner whose registered keyword and type tokens drive ParseProcedure,
 * ParseType and ParsePrecision. Quote characters come from a vendor property read in SetContext,
 * and Dispose frees the type table and the scanner.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXInformixMetaDataReader")]
	public partial class TDBXInformixCustomMetaDataReader : TDBXBaseMetaDataReader
	{
		/// <summary>
		/// Created on first use by InitScanner with the quote settings current at that moment, and
		/// freed in Dispose.
		/// </summary>
		protected internal TDBXSqlScanner FScanner;
		/// <summary>
		/// Indexed by Informix type code and built by GetAllDataTypes, which leaves slots 9 and 14
		/// null.
		/// </summary>
		internal TDBXDataTypeDescription[] FAlltypes;
		/// <summary>
		/// Either a double quote or empty; set in SetContext and returned as quote prefix, suffix
		/// and character.
		/// </summary>
		internal string FQuoteChar;
		internal const byte CharType = 0;
		internal const byte SmallintType = 1;
		internal const byte IntegerType = 2;
		internal const byte FloatType = 3;
		internal const byte SmallfloatType = 4;
		internal const byte DecimalType = 5;
		internal const byte SerialType = 6;
		internal const byte DateType = 7;
		internal const byte MoneyType = 8;
		internal const byte DatetimeType = 10;
		internal const byte ByteType = 11;
		internal const byte TextType = 12;
		internal const byte VarcharType = 13;
		internal const byte IntervalType = 14;
		internal const byte NcharType = 15;
		internal const byte NvarcharType = 16;
		internal const byte Int8_Type = 17;
		internal const byte Serial8_Type = 18;
		/// <summary>
		/// Codes 19 and 20 are reused: the type table stores LVARCHAR and BOOLEAN there, while the
		/// columns cursor names raw column codes 19 and 20 SET and MULTISET.
		/// </summary>
		internal const byte LvarcharType = 19;
		internal const byte BooleanType = 20;
		internal const byte TypesCount = 21;
		internal const byte NullType = 9;
		internal const byte SetType = 19;
		internal const byte MultisetType = 20;
		internal const byte ListType = 21;
		internal const byte UnnamedRowType = 22;
		internal const byte VarOpaqueType = 40;
		internal const byte FixedOpaqueType = 41;
		/// <summary>
		/// Bit above the low type byte; the columns cursor treats a set bit as not nullable.
		/// </summary>
		internal const ushort NullTypeFlag = 256;
		internal const string CharTypename = "CHAR";
		internal const string VarcharTypename = "VARCHAR";
		internal const string LvarcharTypename = "LVARCHAR";
		internal const string NcharTypename = "NCHAR";
		internal const string NvarcharTypename = "NVARCHAR";
		internal const string SmallintTypename = "SMALLINT";
		internal const string IntegerTypename = "INTEGER";
		internal const string Int8_Typename = "INT8";
		internal const string FloatTypename = "FLOAT";
		internal const string SmallfloatTypename = "SMALLFLOAT";
		internal const string DecimalTypename = "DECIMAL";
		internal const string SerialTypename = "SERIAL";
		internal const string Serial8_Typename = "SERIAL8";
		internal const string DateTypename = "DATE";
		internal const string DatetimeTypename = "DATETIME";
		internal const string IntervalTypename = "INTERVAL";
		internal const string MoneyTypename = "MONEY";
		internal const string ByteTypename = "BYTE";
		internal const string TextTypename = "TEXT";
		internal const string BooleanTypename = "BOOLEAN";
		internal const string Create = "CREATE";
		internal const string Returning = "RETURNING";
		internal const string In = "IN";
		internal const string Out = "OUT";
		internal const string Inout = "INOUT";
		internal const string Like = "LIKE";
		internal const string References = "REFERENCES";
		internal const string IntType = "INT";
		internal const string DecType = "DEC";
		internal const string BigintType = "BIGINT";
		internal const string Character = "CHARACTER";
		internal const string Varying = "VARYING";
		internal const string RealType = "REAL";
		internal const string DoubleType = "DOUBLE";
		internal const string Precision = "PRECISION";
		internal const string Numeric = "NUMERIC";
		internal const string Default = "DEFAULT";
		internal const string QuoteCharacterEnabled = "QuoteCharEnabled";
		/// <summary>
		/// Keyword token ids start at 51, above every type code registered in InitScanner, so
		/// ParseType can tell keyword tokens from type tokens by value.
		/// </summary>
		internal const byte TokenCreate = 51;
		internal const byte TokenProcedure = 52;
		internal const byte TokenFunction = 53;
		internal const byte TokenReturning = 54;
		internal const byte TokenOut = 55;
		internal const byte TokenInout = 56;
		internal const byte TokenLike = 57;
		internal const byte TokenReferences = 58;
		internal const byte TokenInt = 59;
		internal const byte TokenDec = 60;
		internal const byte TokenBigint = 61;
		internal const byte TokenCharacter = 62;
		internal const byte TokenVarying = 63;
		internal const byte TokenReal = 64;
		internal const byte TokenDouble = 65;
		internal const byte TokenPrecision = 66;
		internal const byte TokenNumeric = 67;
		internal const byte TokenDefault = 68;

		public override void Dispose()
		{
			// Disposed_ prevents a second free. FreeAndNil needs an object variable, so the
			// scanner goes through a local and the nulled result is cast back.
			if (!Disposed_)
			{
				DBXPlatformUtil.FreeObjectArray(FAlltypes);
				object Instance = FScanner;
				SysUtils.FreeAndNil(ref Instance);
				FScanner = (Instance as TDBXSqlScanner);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override TDBXTableStorage FetchColumns([In] string Catalog, [In] string Schema, [In] string Table)
		{
			string[] args = new string[3];
			args[0] = "CATALOG_NAME";
			args[1] = "SCHEMA_NAME";
			args[2] = "TABLE_NAME";
			string[] values = new string[3];
			values[0] = Catalog;
			values[1] = Schema;
			values[2] = Table;
			// Parameter names and values are matched by position.
			TDBXTableStorage InColumns = FContext.ExecuteQuery(SqlForColumns, args, values);
			TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
			// Source rows pass through the Informix columns cursor, which computes the type
			// fields, and then through TDBXColumnsTableCursor.
			InColumns = new TDBXInformixCustomMetaDataReader.TDBXInformixColumnsCursor(this, Columns, InColumns);
			TDBXTableStorage Result = new TDBXColumnsTableCursor(this, false, InColumns);
			return Result;
		}

		public override TDBXTableStorage FetchIndexColumns([In] string Catalog, [In] string Schema, [In] string Table, [In] string Index)
		{
			string[] args = new string[4];
			args[0] = "CATALOG_NAME";
			args[1] = "SCHEMA_NAME";
			args[2] = "TABLE_NAME";
			args[3] = "INDEX_NAME";
			string[] values = new string[4];
			values[0] = Catalog;
			values[1] = Schema;
			values[2] = Table;
			values[3] = Index;
			// Same positional filter pattern with INDEX_NAME; the cursor splits each source row
			// into one row per indexed column.
			TDBXTableStorage InIndexColumns = FContext.ExecuteQuery(SqlForIndexColumns, args, values);
			TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
			TDBXTableStorage Result = new TDBXInformixCustomMetaDataReader.TDBXInformixIndexColumnsCursor(this, Columns, InIndexColumns);
			return Result;
		}

		public override TDBXTableStorage FetchForeignKeyColumns([In] string Catalog, [In] string Schema, [In] string Table, [In] string ForeignKeyName, [In] string PrimaryCatalog, [In] string PrimarySchema, [In] string PrimaryTable, [In] string PrimaryKeyName)
		{
			string[] args = new string[8];
			args[0] = "CATALOG_NAME";
			args[1] = "SCHEMA_NAME";
			args[2] = "TABLE_NAME";
			args[3] = "FOREIGN_KEY_NAME";
			args[4] = "PRIMARY_CATALOG_NAME";
			args[5] = "PRIMARY_SCHEMA_NAME";
			args[6] = "PRIMARY_TABLE_NAME";
			args[7] = "PRIMARY_KEY_NAME";
			string[] values = new string[8];
			values[0] = Catalog;
			values[1] = Schema;
			values[2] = Table;
			values[3] = ForeignKeyName;
			values[4] = PrimaryCatalog;
			values[5] = PrimarySchema;
			values[6] = PrimaryTable;
			values[7] = PrimaryKeyName;
			// Eight positional filters; the cursor expands each key row into one row per column
			// pair.
			TDBXTableStorage InForeignKeyColumns = FContext.ExecuteQuery(SqlForForeignKeyColumns, args, values);
			TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
			TDBXTableStorage Result = new TDBXInformixCustomMetaDataReader.TDBXInformixForeignKeyColumnsCursor(this, Columns, InForeignKeyColumns);
			return Result;
		}

		public override TDBXTableStorage FetchProcedureParameters([In] string Catalog, [In] string Schema, [In] string Procedure, [In] string Parameter)
		{
			// Reading AllDataTypes builds FAlltypes now, which ParseType later indexes directly
			// without building it.
			TDBXDataTypeDescription[] allDataTypes = this.AllDataTypes;
			string[] args = new string[3];
			args[0] = "CATALOG_NAME";
			args[1] = "SCHEMA_NAME";
			args[2] = "PROCEDURE_NAME";
			string[] values = new string[3];
			values[0] = Catalog;
			values[1] = Schema;
			values[2] = Procedure;
			TDBXTableStorage InProcedureParameters = FContext.ExecuteQuery(SqlForProcedureSources, args, values);
			TDBXColumnDescriptor[] Columns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
			// The query returns procedure sources, and the Parameter filter is handed to the
			// cursor rather than to the query.
			TDBXTableStorage Result = new TDBXInformixCustomMetaDataReader.TDBXInformixProcedureParametersCursor(this, Columns, Parameter, InProcedureParameters);
			return Result;
		}

		protected internal override void SetContext([In] TDBXProviderContext Context)
		{
			base.SetContext(Context);
			// Identifiers are quoted with a double quote only when the QuoteCharEnabled vendor
			// property compares equal to "true"; otherwise quoting is empty.
			FQuoteChar = DBXPlatformUtil.C_Conditional(Elrevia.Delphi.Units.System.CompareStr(Context.GetVendorProperty(QuoteCharacterEnabled), "true") == 0, "\"", "");
		}

		protected internal override string GetSqlIdentifierQuotePrefix()
		{
			string Result = FQuoteChar;
			return Result;
		}

		protected internal override string GetSqlIdentifierQuoteSuffix()
		{
			string Result = FQuoteChar;
			return Result;
		}

		protected internal override string GetSqlIdentifierQuoteChar()
		{
			string Result = FQuoteChar;
			return Result;
		}

		protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
		{
			// The first pass counts filled slots (19 with the table below), and going through
			// AllDataTypes builds the table if needed.
			int length = this.AllDataTypes.Length;
			int count = 0;
			for (int i = 0; i != length; i++)
			{
				if (FAlltypes[i] != null)
				{
					count++;
				}
			}
			TDBXDataTypeDescription[] Result = new TDBXDataTypeDescription[count];
			count = 0;
			length = ((FAlltypes != null) ? FAlltypes.Length : 0) - 1;
			for (int j = 0; j <= length; j++)
			{
				if (FAlltypes[j] != null)
				{
					// Each filled entry is passed to the TDBXDataTypeDescription constructor to
					// make a new result instance, in table order.
					Result[count] = new TDBXDataTypeDescription(FAlltypes[j]);
					count++;
				}
			}
			return Result;
		}

		protected internal TDBXDataTypeDescription[] GetAllDataTypes()
		{
			// Built once and cached; only the slots set below are non-null, and their indexes
			// match the type codes registered with the scanner.
			if (FAlltypes == null)
			{
				TDBXDataTypeDescription[] types = new TDBXDataTypeDescription[21];
				types[0] = new TDBXDataTypeDescription("CHAR", 1, 32767L, "CHAR({0})", "Precision", -1, -1, null, null, null, null, 964);
				types[13] = new TDBXDataTypeDescription("VARCHAR", 1, 254L, "VARCHAR({0})", "Precision", -1, -1, null, null, null, null, 962);
				types[15] = new TDBXDataTypeDescription("NCHAR", 26, 32767L, "NCHAR({0})", "Precision", -1, -1, null, null, null, null, 964);
				types[16] = new TDBXDataTypeDescription("NVARCHAR", 26, 254L, "NVARCHAR({0})", "Precision", -1, -1, null, null, null, null, 960);
				types[1] = new TDBXDataTypeDescription("SMALLINT", 5, 5L, "SMALLINT", null, -1, -1, null, null, null, null, 214);
				types[2] = new TDBXDataTypeDescription("INTEGER", 6, 10L, "INTEGER", null, -1, -1, null, null, null, null, 214);
				types[17] = new TDBXDataTypeDescription("INT8", 18, 19L, "INT8", null, -1, -1, null, null, null, null, 214);
				types[3] = new TDBXDataTypeDescription("FLOAT", 7, 14L, "FLOAT", null, -1, -1, null, null, null, null, 196);
				types[4] = new TDBXDataTypeDescription("SMALLFLOAT", 27, 7L, "SMALLFLOAT", null, -1, -1, null, null, null, null, 196);
				types[5] = new TDBXDataTypeDescription("DECIMAL", 8, 32L, "DECIMAL({0}, {1})", "Precision, Scale", 32, 0, null, null, null, null, 214);
				types[6] = new TDBXDataTypeDescription("SERIAL", 6, 10L, "SERIAL", null, -1, -1, null, null, null, null, 148);
				types[18] = new TDBXDataTypeDescription("SERIAL8", 18, 19L, "SERIAL8", null, -1, -1, null, null, null, null, 148);
				types[7] = new TDBXDataTypeDescription("DATE", 2, 10L, "DATE", null, -1, -1, "'", "'", null, null, 194);
				types[10] = new TDBXDataTypeDescription("DATETIME", 24, 11L, "DATETIME YEAR TO FRACTION", null, -1, -1, null, null, null, null, 194);
				types[8] = new TDBXDataTypeDescription("MONEY", 8, 32L, "MONEY({0},{1})", "Precision, Scale", 32, 0, null, null, null, null, 212);
				types[11] = new TDBXDataTypeDescription("BYTE", 3, 2147483647L, "BYTE", null, -1, -1, null, null, null, null, 98);
				types[12] = new TDBXDataTypeDescription("TEXT", 1, 2147483647L, "TEXT", null, -1, -1, null, null, null, null, 96);
				types[19] = new TDBXDataTypeDescription("LVARCHAR", 1, 32739L, "LVARCHAR({0})", "Precision", -1, -1, null, null, null, null, 962);
				types[20] = new TDBXDataTypeDescription("BOOLEAN", 4, 1L, "BOOLEAN", null, -1, -1, null, null, null, null, 706);
				FAlltypes = types;
			}
			return FAlltypes;
		}

		internal void InitScanner()
		{
			// Built once, so later quote-setting changes do not reach an existing scanner.
			if (FScanner == null)
			{
				TDBXSqlScanner scanner = new TDBXSqlScanner(SqlIdentifierQuoteChar, SqlIdentifierQuotePrefix, SqlIdentifierQuoteSuffix);
				// Keywords get token ids 51 to 68 and type names get their type codes as ids, so a
				// type-name token can index FAlltypes directly.
				scanner.RegisterId(Create, 51);
				scanner.RegisterId("PROCEDURE", 52);
				scanner.RegisterId("FUNCTION", 53);
				scanner.RegisterId(Returning, 54);
				scanner.RegisterId(Out, 55);
				scanner.RegisterId(Inout, 56);
				scanner.RegisterId(Like, 57);
				scanner.RegisterId(References, 58);
				scanner.RegisterId(IntType, 59);
				scanner.RegisterId(DecType, 60);
				scanner.RegisterId(BigintType, 61);
				scanner.RegisterId(Character, 62);
				scanner.RegisterId(Varying, 63);
				scanner.RegisterId(RealType, 64);
				scanner.RegisterId(DoubleType, 65);
				scanner.RegisterId(Precision, 66);
				scanner.RegisterId(Numeric, 67);
				scanner.RegisterId(Default, 68);
				scanner.RegisterId(CharTypename, 0);
				scanner.RegisterId(VarcharTypename, 13);
				scanner.RegisterId(NcharTypename, 15);
				scanner.RegisterId(NvarcharTypename, 16);
				scanner.RegisterId(SmallintTypename, 1);
				scanner.RegisterId(IntegerTypename, 2);
				scanner.RegisterId(Int8_Typename, 17);
				scanner.RegisterId(FloatTypename, 3);
				scanner.RegisterId(SmallfloatTypename, 4);
				scanner.RegisterId(DecimalTypename, 5);
				scanner.RegisterId(SerialTypename, 6);
				scanner.RegisterId(Serial8_Typename, 18);
				scanner.RegisterId(DateTypename, 7);
				scanner.RegisterId(DatetimeTypename, 10);
				scanner.RegisterId(IntervalTypename, 14);
				scanner.RegisterId(MoneyTypename, 8);
				scanner.RegisterId(ByteTypename, 11);
				scanner.RegisterId(TextTypename, 12);
				scanner.RegisterId(LvarcharTypename, 19);
				scanner.RegisterId(BooleanTypename, 20);
				FScanner = scanner;
			}
		}

		/// <summary>
		/// Parses a procedure definition into Params, one entry per declared parameter. All tokens
		/// up to and including the first -6 are skipped. Each pass then reads an optional OUT or
		/// INOUT mode, an optional identifier name and a type. The loop continues while ParseType
		/// stops on -3. FAlltypes must already be built, as FetchProcedureParameters ensures.
		/// </summary>
		internal void ParseProcedure([In] string Definition, [In] string Type, ArrayList Params)
		{
			Params.Clear();
			InitScanner();
			FScanner.Init(Definition);
			int ParamOrdinal = 1;
			int Token;
			do
			{
				Token = FScanner.NextToken();
			}
			while (Token != -6);
			do
			{
				TDBXInformixCustomMetaDataReader.TDBXInformixParameter Param = new TDBXInformixCustomMetaDataReader.TDBXInformixParameter();
				Param.FMode = In;
				Token = FScanner.NextToken();
				// A -7 at the first parameter means an empty list, so nothing is added.
				if (Token == -7 && ParamOrdinal == 1)
					break;
				if (Token == TokenOut || Token == TokenInout)
				{
					// The mode keeps the scanner's text for the keyword; IN is the default.
					Param.FMode = FScanner.Id;
					Token = FScanner.NextToken();
				}
				if (Token == -2)
				{
					Param.FName = FScanner.Id;
					Token = FScanner.NextToken();
				}
				else
				{
					// Unnamed parameters get positional names such as P1 and P2.
					Param.FName = "P" + SysUtils.IntToStr(ParamOrdinal);
				}
				Param.FOrdinal = ParamOrdinal;
				Token = ParseType(Token, Param);
				Params.Add(Param);
				ParamOrdinal++;
			}
			while (Token == -3);
			// Consumes one token past the token that ended the last parameter.
			FScanner.NextToken();
		}

		/// <summary>
		/// Reads one parameter type starting at Token and returns the token that ended it. Synonyms
		/// are normalised: INT to INTEGER, DEC and NUMERIC to DECIMAL, BIGINT to INT8, CHARACTER to
		/// CHAR (or VARCHAR with VARYING), REAL to SMALLFLOAT, and DOUBLE PRECISION to FLOAT with
		/// precision 14. Example: "INT" gives token 59, the name INTEGER, token 2 and the INTEGER
		/// table entry.
		/// </summary>
		internal int ParseType(int Token, TDBXInformixCustomMetaDataReader.TDBXInformixParameter Param)
		{
			bool Qualified = false;
			Param.FTypeName = FScanner.Id;
			// When the identifier just taken as a name is followed by one of these tokens, it was
			// actually the type: it moves to FTypeName and the parameter gets a positional name.
			bool NameIsType = Token == -7 || Token == -5 || Token == -4 || Token == -3 || Token == -1 || Token == TokenDefault;
			if (!NameIsType)
			{
				switch (Token)
				{
				case TokenInt:
					Param.FTypeName = IntegerTypename;
					Token = 2;
					break;
				case TokenDec:
				case TokenNumeric:
					Param.FTypeName = DecimalTypename;
					Token = 5;
					break;
				case TokenBigint:
					Param.FTypeName = Int8_Typename;
					Token = 17;
					break;
				case TokenCharacter:
					Token = FScanner.LookAtNextToken();
					if (Token != TokenVarying)
					{
						Param.FTypeName = CharTypename;
						Token = 0;
					}
					else
					{
						FScanner.NextToken();
						Param.FTypeName = VarcharTypename;
						Token = 13;
					}
					break;
				case TokenReal:
					Param.FTypeName = SmallfloatTypename;
					Token = 4;
					break;
				case TokenDouble:
					Token = FScanner.LookAtNextToken();
					if (Token == TokenPrecision)
					{
						FScanner.NextToken();
						Param.FTypeName = FloatTypename;
						Param.FPrecision = 14;
						Token = 3;
					}
					break;
				}
			}
			else
			{
				Param.FTypeName = Param.FName;
				Param.FName = "P" + SysUtils.IntToStr(Param.FOrdinal);
				// A following -4 starts a dotted name; the dot is appended here and the later
				// parts are joined on in the loop.
				if (Token == -4)
				{
					Qualified = true;
					Param.FTypeName = Param.FTypeName + ".";
				}
				else if (Token != TokenDefault)
				{
					// Any other ending token returns at once with no data type set.
					return Token;
				}
			}
			// Type-name tokens equal type codes, so they index FAlltypes; other tokens leave
			// FDataType unset.
			if (Token >= 0 && Token < TypesCount)
			{
				Param.FDataType = FAlltypes[Token];
			}
			Token = FScanner.LookAtNextToken();
			if (Token == -4)
			{
				Qualified = true;
			}
			// Consumes tokens until -7, -5, -3 or -1. A -6 hands off to ParsePrecision, and while
			// Qualified, -4 adds a dot and identifiers or keywords add their text.
			for (;;)
			{
				Token = FScanner.NextToken();
				switch (Token)
				{
				case -7:
				case -5:
				case -3:
				case -1:
					return Token;
				case -6:
					Qualified = false;
					Token = ParsePrecision(Param);
					while (Token == -6)
					{
						Token = ParsePrecision(Param);
					}
					if (Token == -7 || Token == -5 || Token == -3 || Token == -1)
					{
						return Token;
					}
					break;
				case -4:
					if (Qualified)
					{
						Param.FTypeName = Param.FTypeName + ".";
					}
					break;
				default:
					if (Qualified && (Token == -2 || Token >= 0))
					{
						Param.FTypeName = Param.FTypeName + FScanner.Id;
					}
					else
					{
						Qualified = false;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Reads the group that follows a -6 and returns the token after the next -7. Only the
		/// first group on a parameter sets values: a -8 gives precision, and a following -3 then -8
		/// gives scale; later groups are skipped. Example: -8 "10", -3, -8 "2", -7 sets precision
		/// 10 and scale 2.
		/// </summary>
		internal int ParsePrecision(TDBXInformixCustomMetaDataReader.TDBXInformixParameter Param)
		{
			int Result = FScanner.NextToken();
			if (!Param.FPrecisionParsed)
			{
				Param.FPrecisionParsed = true;
				if (Result == -8)
				{
					Param.FPrecision = ToInt(FScanner.Id);
					Result = FScanner.NextToken();
					if (Result == -3)
					{
						Result = FScanner.NextToken();
						if (Result == -8)
						{
							Param.FScale = ToInt(FScanner.Id);
							Result = FScanner.NextToken();
						}
					}
				}
			}
			// Anything left before the next -7 is skipped.
			if (Result != -7)
			{
				do
				{
					Result = FScanner.NextToken();
				}
				while (Result != -7);
			}
			Result = FScanner.NextToken();
			return Result;
		}

		/// <summary>
		/// Text that StrToInt rejects yields -1 instead of an exception.
		/// </summary>
		internal int ToInt([In] string Value)
		{
			int Result;
			try
			{
				Result = SysUtils.StrToInt(Value);
			}
			catch (Exception)
			{
				Result = -1;
			}
			return Result;
		}
		/// <summary>
		/// Each access goes through GetAllDataTypes, so the first read builds the table.
		/// </summary>
		internal TDBXDataTypeDescription[] AllDataTypes
		{
			get
			{
				return GetAllDataTypes();
			}
		}
		/// <summary>
		/// Ensures the DBXInformixMetaDataReader unit type's static initializer has run before this
		/// type is used.
		/// </summary>
		static TDBXInformixCustomMetaDataReader()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataReader).TypeHandle);
		}
	}
}
