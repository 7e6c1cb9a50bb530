using System;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Vcl.Units;
using TDBXTableStorage = ZaldeTix.TDBXTable;
using static ZaldeTix.TDBXInterbaseCustomMetaDataReader;

namespace ZaldeTix
{

  /* A type for objects that read metadata from Interbase databases. */
  [TUnitNameAttribute("ZaldeTix.DBXInterbaseMetaDataReader")]
  public partial class TDBXInterbaseCustomMetaDataReader : TDBXBaseMetaDataReader
  {
      
    internal TDBXDataTypeDescription[] FAlltypes;
    internal const byte CharType = 0;
    internal const byte VarcharType = 1;
    internal const byte IntegerType = 2;
    internal const byte SmallintType = 3;
    internal const byte FloatType = 4;
    internal const byte DoubleType = 5;
    internal const byte NumericType = 6;
    internal const byte DecimalType = 7;
    internal const byte DateType = 8;
    internal const byte TimeType = 9;
    internal const byte TimestampType = 10;
    internal const byte BlobType = 11;
    internal const byte BooleanType = 12;
    internal const byte TypesCount = 13;
    internal bool FDefaultCharSetIsUnicode;
    internal const string DefaultStringStart = "DEFAULT ";
    internal const string DefaultCharsetIsUnicode = "UnicodeEncoding";
    internal string FQuoteChar;
    internal const string QuoteCharacterEnabled = "QuoteCharEnabled";
    internal const byte DefaultCharset = 0;
    internal const byte CharsetUnicodeFss = 3;
    internal const byte CharsetSjis208 = 5;
    internal const byte CharsetEucj208 = 6;
    internal const byte ColumnsFieldType = 4;
    internal const byte ColumnsSubtype = 12;
    internal const byte ParametersFieldType = 5;
    internal const byte ParametersSubtype = 10;

    /* Releases the allocated data type descriptions. */
    public override void Dispose()
    {
      // The guard makes repeated Dispose calls free the type array and the base resources only
      // once.
      if (!Disposed_) 
      {
        ZaldeTix.Units.DBXPlatform.FreeObjectArray(FAlltypes);
        base.Dispose();
        Disposed_ = true;
      }
    }

    /* Gets a cursor that represents all columns in matching tables. */
    public override TDBXTableStorage FetchColumns([In] string Catalog, [In] string Schema, [In] string Table)
    {
      TDBXTableStorage LCursor;
      string[] V;
      string[] NewParameterValues;
      TDBXValueType[] NewColumns;
      V = new string[3];
      V[0] = "CATALOG_NAME";
      V[1] = "SCHEMA_NAME";
      V[2] = "TABLE_NAME";
      NewParameterValues = new string[3];
      NewParameterValues[0] = Catalog;
      NewParameterValues[1] = Schema;
      NewParameterValues[2] = Table;
      LCursor = Context.ExecuteQuery(SqlForColumns, V, NewParameterValues);
      NewColumns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
      // The ordinals are given in this order: type name 4, field type 4, subtype 12, scale 6 and
      // default value 8. Type name and field type share one column, so that column's string value
      // is replaced by the computed name.
      return new TDBXInterbaseTypeFilterCursor(this, "Columns", NewColumns, LCursor, 4, 4, 12, 6, 8);
    }

    /* Gets a cursor that represents all parameters of matching stored procedures. */
    public override TDBXTableStorage FetchProcedureParameters([In] string Catalog, [In] string Schema, [In] string Procedure, [In] string Parameter)
    {
      TDBXTableStorage LCursor;
      string[] V;
      string[] NewParameterValues;
      TDBXValueType[] NewColumns;
      V = new string[4];
      V[0] = "CATALOG_NAME";
      V[1] = "SCHEMA_NAME";
      V[2] = "PROCEDURE_NAME";
      V[3] = "PARAMETER_NAME";
      NewParameterValues = new string[4];
      NewParameterValues[0] = Catalog;
      NewParameterValues[1] = Schema;
      NewParameterValues[2] = Procedure;
      NewParameterValues[3] = Parameter;
      LCursor = Context.ExecuteQuery(SqlForProcedureParameters, V, NewParameterValues);
      NewColumns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
      // -1 as the default value ordinal means parameters never report a default value through
      // ComputeDefaultValue.
      return new TDBXInterbaseTypeFilterCursor(this, "ProcedureParameters", NewColumns, LCursor, 5, 5, 10, 7, -1);
    }

    /* Sets the <see cref="TDBXProviderContext"/> used by the metadata reader and reads the Unicode and quote character vendor properties. */
    protected internal override void SetContext([In] TDBXProviderContext Context)
    {
      base.SetContext(Context);
      // A case-insensitive comparison with "true" is used, so a missing or other value leaves the
      // default character set non-Unicode.
      FDefaultCharSetIsUnicode = Elrevia.Delphi.Units.System.CompareStr(Context.GetVendorProperty(DefaultCharsetIsUnicode), "true") == 0;
      // The identifier quote is a double quote only when the vendor property is "true". Otherwise
      // it is empty and identifiers go unquoted.
      FQuoteChar = DBXPlatform.C_Conditional(Elrevia.Delphi.Units.System.CompareStr(Context.GetVendorProperty(QuoteCharacterEnabled), "true") == 0, "\"", "");
    }

    /* Returns whether the default character set for text columns is Unicode. */
    protected internal virtual bool IsDefaultCharSetUnicode()
    {
      return FDefaultCharSetIsUnicode;
    }
	
	/* Returns the prefix used to quote identifiers. */
    protected internal override string GetSqlIdentifierQuotePrefix()
    {
      return FQuoteChar;
    }
	
    /* Returns the suffix used to quote identifiers. */
    protected internal override string GetSqlIdentifierQuoteSuffix()
    {
      return FQuoteChar;
    }

    /* Returns the quote character used to quote identifiers. */
    protected internal override string GetSqlIdentifierQuoteChar()
    {
      return FQuoteChar;
    }

    /* Gets copies of the data type descriptions supported by the driver. */
    protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
    {
      // Reading the property forces the lazy build of FAlltypes before it is copied.
      _ = AllDataTypes;
      int LIndex;
      TDBXDataTypeDescription[] Result;
      Result = new TDBXDataTypeDescription[FAlltypes.Length];
      for (LIndex = 0; LIndex <= Result.GetUpperBound(0); LIndex++) 
      {
        // Each entry is copied, so callers cannot alter the shared cached descriptions.
        Result[LIndex] = new TDBXDataTypeDescription(FAlltypes[LIndex]);
      }
      return Result;
    }

    /* Retrieves the static description of all data types supported by the driver. */
    protected internal TDBXDataTypeDescription[] GetAllDataTypes()
    {
      TDBXDataTypeDescription[] Result;
      if (FAlltypes == null)
      {
        // Built once and cached. The array order must match the type index constants CharType
        // through BooleanType, since GetIBType returns those indexes.
        FAlltypes = new TDBXDataTypeDescription[TypesCount];
        FAlltypes[0] = new TDBXDataTypeDescription("CHAR", 1, 32768, "CHAR({0})", "Precision", -1, -1, null, null, null, null, 9158);
        FAlltypes[1] = new TDBXDataTypeDescription("VARCHAR", 1, 32678, "VARCHAR({0})", "Precision", -1, -1, null, null, null, null, 9154);
        FAlltypes[2] = new TDBXDataTypeDescription("INTEGER", 6, 10, "INTEGER", null, -1, -1, null, null, null, null, 214);
        FAlltypes[3] = new TDBXDataTypeDescription("SMALLINT", 5, 5, "SMALLINT", null, -1, -1, null, null, null, null, 214);
        FAlltypes[4] = new TDBXDataTypeDescription("FLOAT", 7, 53, "FLOAT({0})", "Precision", -1, -1, null, null, null, null, 196);
        FAlltypes[5] = new TDBXDataTypeDescription("DOUBLE PRECISION", 7, 53, "DOUBLE PRECISION", null, -1, -1, null, null, null, null, 196);
        FAlltypes[6] = new TDBXDataTypeDescription("NUMERIC", 8, 18, "NUMERIC({0}, {1})", "Precision, Scale", 18, 0, null, null, null, null, 212);
        FAlltypes[7] = new TDBXDataTypeDescription("DECIMAL", 8, 18, "DECIMAL({0}, {1})", "Precision, Scale", 18, 0, null, null, null, null, 726);
        FAlltypes[8] = new TDBXDataTypeDescription("DATE", 2, 0, "DATE", null, -1, -1, "'", "'", null, null, 198);
        FAlltypes[9] = new TDBXDataTypeDescription("TIME", 10, 0, "TIME", null, -1, -1, "'", "'", null, null, 196);
        FAlltypes[10] = new TDBXDataTypeDescription("TIMESTAMP", 24, 0, "TIMESTAMP", null, -1, -1, "'", "'", null, null, 198);
        FAlltypes[11] = new TDBXDataTypeDescription("BLOB", 3, 2147483647, "BLOB", "Precision", -1, -1, "'", "'", null, null, 41570);
        FAlltypes[12] = new TDBXDataTypeDescription("BOOLEAN", 4, 1, "BOOLEAN", null, -1, -1, null, null, null, null, 710);
      }
      Result = FAlltypes;
      return Result;
    }

    [Browsable(false)]
    public bool DefaultCharSetUnicode
    {
      get
      {
        return IsDefaultCharSetUnicode();
      }
    }

    internal TDBXDataTypeDescription[] AllDataTypes
    {
      get
      {
        return GetAllDataTypes();
      }
    }
  }

    public partial class TDBXInterbaseTypeFilterCursor : TDBXCustomMetaDataTable
    {
      
      public partial class Tibase_const
      {
        
        public const byte FBlr_text = 14;
        public const byte FBlr_text2 = 15;
        public const byte FBlr_short = 7;
        public const byte FBlr_long = 8;
        public const byte FBlr_quad = 9;
        public const byte FBlr_int64 = 16;
        public const byte FBlr_float = 10;
        public const byte FBlr_double = 27;
        public const byte FBlr_d_float = 11;
        public const byte FBlr_timestamp = 35;
        public const byte FBlr_varying = 37;
        public const byte FBlr_varying2 = 38;
        public const ushort FBlr_blob = 261;
        public const byte FBlr_cstring = 40;
        public const byte FBlr_cstring2 = 41;
        public const byte FBlr_blob_id = 45;
        public const byte FBlr_sql_date = 12;
        public const byte FBlr_sql_time = 13;
        public const byte FBlr_boolean_dtype = 17;
      }
      
      internal TDBXInterbaseCustomMetaDataReader FCustomProvider;
      internal int FOrdinalTypeName;
      internal int FOrdinalFieldType;
      internal int FOrdinalSubType;
      internal int FOrdinalCharSet;
      internal int FOrdinalScale;
      internal int FOrdinalDefaultValue;
      internal TDBXDataTypeDescription FDataType;
      internal const string DefaultStringStart = "DEFAULT ";

      /* Advances to the next row in a result set. * param Result true if there are more rows; false at the end of the cursor. */
      public override bool Next()
      {
        // Cleared before moving so that a failed advance or an unknown type never carries the
        // previous row's description forward.
        FDataType = null;
        if (!base.Next())
        {
          return false;
        }
        ComputeDataType();
        return true;
      }

      /* Determines whether the specified column is null * param Ordinal The column number. Columns are numbered from 0. * returns True if the specified value is null. */
      internal bool IsNull(int Ordinal)
      {
        // The type name and every column from the subtype ordinal on are computed from FDataType,
        // so they read as null whenever the field type had no matching description.
        if (Ordinal == FOrdinalTypeName || Ordinal >= FOrdinalSubType)
        {
          return FDataType == null;
        }
        return base.GetWritableValue(Ordinal).IsNull();
      }

      /* Gets the value (as a string) of a specified column * param Ordinal The column number. Columns are numbered from 0. * returns The value of the specified column as a
       string. */
      internal string GetString(int Ordinal)
      {
        if (Ordinal == FOrdinalTypeName)
        {
          return ComputeTypeName();
        }
        if (Ordinal == FOrdinalDefaultValue)
        {
          return ComputeDefaultValue();
        }
        return base.GetWritableValue(Ordinal).AsString;
      }

      /* Gets the value (as an integer) of a specified column param Ordinal The column number. Columns are numbered from 0. * returns The value of the specified column as an
       integer. */
      internal int GetInt32(int Ordinal)
      {
        if (Ordinal == FOrdinalScale)
        {
          // Scale is stored negative for scaled numbers, so it is reported as a positive digit
          // count, e.g. -2 gives 2. The catalog's scale is a SMALLINT, read as the 16-bit value
          // it is (as ComputeDataType reads it).
          return Math.Abs(FCursor[Ordinal].AsInt16);
        }
        if (Ordinal == FOrdinalSubType)
        {
          // This column returns the DBX data type in place of the server's raw subtype. The raw
          // subtype stays readable through FCursor only.
          return FDataType.DbxDataType;
        }
        return base.GetWritableValue(Ordinal).AsInt32;
      }

      /* Gets the value (as a boolean) of a specified column param Ordinal The column number. Columns are numbered from 0. * returns The value of the specified column as an
       boolean. */
      internal bool GetBoolean(int Ordinal)
      {
        if (Ordinal < FOrdinalSubType)
        {
          return base.GetWritableValue(Ordinal).AsBoolean;
        }
        // Shifts the ordinal so the subtype column lands on 12. For columns the subtype is 12 and
        // the shift is zero. For parameters the subtype is 10, so ordinal 12 maps to 14, which is
        // the Unicode flag.
        switch (Ordinal - FOrdinalSubType + 12)
        {
          case 13: 
            return FDataType.FixedLength;
          case 14: 
            return ComputeUnicode();
          case 15: 
            return FDataType.Long;
          case 16: 
            return FDataType.Unsigned;
        }
        return false;
      }
      protected internal TDBXInterbaseTypeFilterCursor([In] TDBXInterbaseCustomMetaDataReader Provider, [In] string MetadataCollectionName, [In] TDBXValueType[] Columns, [In] TDBXTableStorage Cursor, [In] int OrdinalTypeName, [In] int OrdinalFieldType, [In] int OrdinalSubType, [In] int OrdinalScale, [In] int OrdinalDefaultValue) : base(Provider.Context, MetadataCollectionName, Columns, Cursor)
      {
        FCustomProvider = Provider;
        FOrdinalTypeName = OrdinalTypeName;
        FOrdinalFieldType = OrdinalFieldType;
        FOrdinalSubType = OrdinalSubType;
        // The character set column is assumed to sit directly after the subtype column in both
        // queries.
        FOrdinalCharSet = OrdinalSubType + 1;
        FOrdinalScale = OrdinalScale;
        FOrdinalDefaultValue = OrdinalDefaultValue;
      }

      /* Finds the column size for string columns. The type name column has a fixed size of 32. */
      protected internal override int FindStringSize([In] int Ordinal, [In] TDBXValueType[] SourceColumns)
      {
        if (Ordinal == FOrdinalTypeName)
        {
          return 32;
        }
        return base.FindStringSize(Ordinal, SourceColumns);
      }
      internal TDBXSingleValueRow FRow;

      /* The computed columns (type name, default value, scale, and the subtype and flags from the
         subtype ordinal on) are handed out through a row of the cursor's own, set from the getters
         above; the others are the query's. */
      protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
      {
        if (Ordinal != FOrdinalTypeName && Ordinal != FOrdinalDefaultValue && Ordinal != FOrdinalScale && Ordinal < FOrdinalSubType)
        {
          return base.GetWritableValue(Ordinal);
        }
        if (FRow == null)
        {
          FRow = new TDBXSingleValueRow();
          FRow.Columns = CopyColumns();
        }
        TDBXWritableValue Value = FRow[Ordinal];
        if (IsNull(Ordinal))
          Value.SetNull();
        else if (FColumns[Ordinal].DataType == TDBXDataTypes.BooleanType)
          Value.AsBoolean = GetBoolean(Ordinal);
        else if (FColumns[Ordinal].DataType == TDBXDataTypes.Int32Type)
          Value.AsInt32 = GetInt32(Ordinal);
        else
          Value.AsString = GetString(Ordinal);
        return Value;
      }

      internal void ComputeDataType()
      {
        int Index;
        short FieldType = FCursor[FOrdinalFieldType].AsInt16;
        short FieldSubType = FCursor[FOrdinalSubType].AsInt16;
        short FieldScale = FCursor[FOrdinalScale].AsInt16;
        Index = GetIBType(FieldType, FieldSubType, FieldScale);
        // An index of -1 or one out of range leaves FDataType null. Every computed column then
        // reads as null, and getters that dereference FDataType must not be called on such a row.
        if (Index >= 0 && Index < FCustomProvider.AllDataTypes.Length)
        {
          FDataType = FCustomProvider.AllDataTypes[Index];
        }
      }
      internal string ComputeTypeName()
      {
        short FieldSubType;
        // A DbxDataType of 3 is used only by the BLOB entry. The name then includes the stored
        // subtype, e.g. "BLOB SUB_TYPE 1".
        if (FDataType.DbxDataType != 3)
        {
          return FDataType.TypeName;
        }
        FieldSubType = FCursor[FOrdinalSubType].AsInt16;
        return "BLOB SUB_TYPE " + SysUtils.IntToStr(FieldSubType);
      }
      internal bool ComputeUnicode()
      {
        short CharSet;
        // A null character set means the column is not text, so it is never reported as Unicode.
        if (FCursor[FOrdinalCharSet].IsNull())
        {
          return false;
        }
        CharSet = FCursor[FOrdinalCharSet].AsInt16;
        switch (CharSet)
        {
          // Character set 0 means the database default, whose Unicode status comes from the vendor
          // property read in SetContext.
          case DefaultCharset:
            return FCustomProvider.FDefaultCharSetIsUnicode;
          case CharsetUnicodeFss: 
          case CharsetSjis208: 
          case CharsetEucj208:
            return true;
        }
        return false;
      }

      /* Returns the default value for a column with the "DEFAULT " prefix removed. */
      internal string ComputeDefaultValue()
      {
        string Result = null;
        if (!FCursor[FOrdinalDefaultValue].IsNull())
        {
          Result = FCursor[FOrdinalDefaultValue].AsString;
          if (Result.StartsWith(DefaultStringStart))
          {
            // Drops the "DEFAULT " prefix and keeps the rest, so "DEFAULT 0" gives "0". The start
            // index is the prefix length plus one because the Delphi copy helper counts from 1.
            // The count is the remaining length, so no trailing characters are lost.
            Result = Elrevia.Delphi.Units.System.Copy(Result, DefaultStringStart.Length + 1, Result.Length - DefaultStringStart.Length);
          }
        }
        return Result;
      }

      /* Returns index in typename list corresponding to IB typecodes */
      internal int GetIBType(short FieldType, short FieldSubType, short FieldScale)
      {
       
        // A negative scale marks a scaled integer or double, which is reported as NUMERIC, or as
        // DECIMAL when the subtype is 2. Other field types fall through to the plain mapping
        // below.
        if (FieldScale < 0)
        {
          switch (FieldType)
          {
            case Tibase_const.FBlr_short : return NumericType;
            case Tibase_const.FBlr_long: 
              if (FieldSubType == 2)
              {
                return DecimalType;
              }
              return NumericType;
            case Tibase_const.FBlr_int64: 
              if (FieldSubType == 2)
              {
                return DecimalType;
              }
              return NumericType;
            case Tibase_const.FBlr_double: return NumericType;
          }
        }
      
        switch (FieldType)
        {
          case Tibase_const.FBlr_short : return SmallintType;
          case Tibase_const.FBlr_long: return IntegerType;
          case Tibase_const.FBlr_d_float: 
          case Tibase_const.FBlr_double: return DoubleType;
          case Tibase_const.FBlr_float: return FloatType;
          case Tibase_const.FBlr_text: return CharType;
          case Tibase_const.FBlr_varying: return VarcharType;
          case Tibase_const.FBlr_timestamp: return TimestampType;
          case Tibase_const.FBlr_sql_time: return TimeType;
          case Tibase_const.FBlr_sql_date: return DateType;
          case Tibase_const.FBlr_int64: 
            if (FieldSubType == 2)
            {
              return DecimalType;
            }
            return NumericType;
          // The blob code, 261, does not fit in a byte, so it is declared as ushort and cast here
          // to match the short switch value.
          case (short)Tibase_const.FBlr_blob: return BlobType;
          // Quad fields have no description, so ComputeDataType leaves FDataType null for them.
          case Tibase_const.FBlr_quad: return -1;
          case Tibase_const.FBlr_boolean_dtype: return BooleanType;
          default: return -1;
        }
      }
    }
  
}
