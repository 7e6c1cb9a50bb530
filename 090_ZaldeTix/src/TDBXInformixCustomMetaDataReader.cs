/*
 * Reads catalog metadata for columns, index columns, foreign-key columns and procedure parameters,
 * and reshapes the rows of catalog queries into the standard metadata layouts. Each Fetch method
 * runs a query through Context.ExecuteQuery and wraps the resulting cursor in one of the nested
 * cursor classes. That class's Next advances the source and writes derived values into a private
 * TDBXSingleValueRow, and its GetWritableValue sends the derived ordinals to that row and all
 * other ordinals to the source. The column cursor decodes packed type and length codes, while the
 * index and foreign-key cursors turn one source row holding up to 16 key slots into one output row
 * per slot. The procedure-parameter cursor joins numbered source-text fragments back together and
 * parses the parameter list with a scanner that is built on first use and whose type keyword ids
 * are also indexes into the shared type table built by GetAllDataTypes.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
[TUnitNameAttribute("ZaldeTix.DBXInformixMetaDataReader")]
public partial class TDBXInformixCustomMetaDataReader: TDBXBaseMetaDataReader
{
  public partial class TDBXInformixColumnsCursor: TDBXCustomMetaDataTable
  {
    /// <summary>
    /// Owning reader, used to reach the shared type table through AllDataTypes.
    /// </summary>
    internal TDBXInformixCustomMetaDataReader FReader;
    /// <summary>
    /// Raw type code of the current source row. The low byte is the type index, and bit 256
    /// (NullTypeFlag) makes ComputeNullable return false. The value -32768 marks that the current
    /// row's type information has not been loaded yet.
    /// </summary>
    internal System.Int16 FColType;
    /// <summary>
    /// Packed length word of the current row. ComputePrecision, ComputeScale and
    /// ComputeTypeQualifier each take different bytes or nibbles of it.
    /// </summary>
    internal System.Int16 FColLength;
    internal string FDefaultType;
    /// <summary>
    /// Holds the trimmed raw default text after ReadTypeInformation, but ComputeDefaultValue
    /// overwrites it with the formatted default for the row.
    /// </summary>
    internal string FDefaultValue;
    internal string FExtendedName;
    /// <summary>
    /// Holds the derived values for the current row, and GetWritableValue returns them for the
    /// overridden ordinals.
    /// </summary>
    internal TDBXSingleValueRow FRow;
    /// <summary>
    /// Ordinals in the source cursor. The literals 4, 5, 6, 8 and 9 that ReadTypeInformation reads
    /// match ColumnsColtype, ColumnsXname, ColumnsCollength, ColumnsDefaultType and
    /// ColumnsDefaultValue.
    /// </summary>
    internal const System.Byte ColumnsCatalogName = (System.Byte)0;
    internal const System.Byte ColumnsSchemaName = (System.Byte)1;
    internal const System.Byte ColumnsTableName = (System.Byte)2;
    internal const System.Byte ColumnsColumnName = (System.Byte)3;
    internal const System.Byte ColumnsColtype = (System.Byte)4;
    internal const System.Byte ColumnsXname = (System.Byte)5;
    internal const System.Byte ColumnsCollength = (System.Byte)6;
    internal const System.Byte ColumnsOrdinal = (System.Byte)7;
    internal const System.Byte ColumnsDefaultType = (System.Byte)8;
    internal const System.Byte ColumnsDefaultValue = (System.Byte)9;
    /// <summary>
    /// Frees the derived row through an object-typed local, because FreeAndNil takes a ref object
    /// argument, and then stores the nulled result back. The Disposed_ guard turns a second call
    /// into a no-op.
    /// </summary>
    [TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        object Row = FRow;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Row);
        FRow = Row as TDBXSingleValueRow;
        base.Dispose();
        Disposed_ = true;
      }
    }
    public override System.Boolean Next()
    {
      System.Boolean Result = default(System.Boolean);
      // Resets the sentinel before advancing so that ReadTypeInformation reloads type data for the
      // new row instead of reusing the previous row's values.
      FColType = -32768;
      Result = base.Next();
      if (Result)
      {
        // ComputeTypeName runs first and loads the type information. ComputeNullable and
        // ComputeAutoIncrement read FColType without loading it, so they must stay after a call
        // that does.
        FRow[4].AsString = ComputeTypeName();
        // ComputeDefaultValue replaces FDefaultValue with its result, so calling it a second time
        // on the same row would format an already formatted value. It therefore runs once per row.
        FRow[8].AsString = ComputeDefaultValue();
        FRow[5].AsInt32 = ComputePrecision();
        // Only the type codes 5 and 8 have a scale. For any other type the value is written and
        // then cleared, so the column reports null instead of 0.
        if (HasScale())
        {
          FRow[6].AsInt32 = ComputeScale();
        }
        else
        {
          FRow[6].AsInt32 = ComputeScale();
          FRow[6].SetNull();
        }
        FRow[9].AsBoolean = ComputeNullable();
        FRow[10].AsBoolean = ComputeAutoIncrement();
      }
      return Result;
    }
    /// <summary>
    /// The derived row receives a copy of the output columns, so its ordinals line up with the
    /// ordinals that GetWritableValue is asked for.
    /// </summary>
    protected internal TDBXInformixColumnsCursor(TDBXInformixCustomMetaDataReader Reader, TDBXValueType[] Columns, TDBXTable Cursor): base(Reader.Context,"Columns",Columns,Cursor)
    {
      FReader = Reader;
      FRow = new TDBXSingleValueRow();
      FRow.Columns = CopyColumns();
    }
    protected internal override TDBXWritableValue GetWritableValue(System.Int32 Ordinal)
    {
      TDBXWritableValue Result = default(TDBXWritableValue);
      // Ordinals 4 to 6 and 8 to 10 are the ones Next computes: type name, precision, scale,
      // default value, nullable and autoincrement. Ordinal 7 and every other ordinal pass through
      // from the source.
      if ((Ordinal >= 4 && Ordinal <= 6) || (Ordinal >= 8 && Ordinal <= 10))
        Result = FRow[Ordinal];
      else
        Result = base.GetWritableValue(Ordinal);
      return Result;
    }
    internal void ReadTypeInformation()
    {
      // Loads the row only once, while the sentinel that Next set is still in place. Later calls
      // for the same row reuse the cached fields.
      if (FColType == -32768)
      {
        FColType = FCursor[4].AsInt16;
        FColLength = FCursor[6].AsInt16;
        FDefaultType = GetAsString(FCursor, 8,null);
        FDefaultValue = GetAsString(FCursor, 9,null);
        FExtendedName = GetAsString(FCursor, 5,null);
        // Only a non-nil default is trimmed, so a nil value stays nil for the checks in
        // ComputeDefaultValue.
        if (!DBXPlatform.StringIsNil(FDefaultValue))
          FDefaultValue = Elrevia.Vcl.Units.SysUtils.Trim(FDefaultValue);
      }
    }
    internal string ComputeTypeName()
    {
      string Result = default(string);
      int Index = default(int);
      string TypeName = default(string);
      TDBXDataTypeDescription[] Types = default(TDBXDataTypeDescription[]);
      ReadTypeInformation();
      Types = FReader.AllDataTypes;
      // Masks the code down to its low byte. For example, FColType 258 (0x0102) gives Index 2,
      // which resolves to INTEGER from the table. The 256 bit only affects ComputeNullable.
      Index = FColType & (System.Int32)255;
      // The table is used only for codes 0 to 18 with a filled slot. Slot 14 is empty, so code 14
      // falls to the switch and gives INTERVAL. Codes 19 and 20 never reach the table, so they
      // report SET and MULTISET rather than the LVARCHAR and BOOLEAN entries stored in those
      // slots.
      if (Index >= 0 && Index <= 18 && Index != 9 && Types[Index] != null)
        TypeName = Types[Index].TypeName;
      else
      {
        TypeName = "UNKNOWN";
        switch (Index)
        {
          case 9 :
            TypeName = "NULL";
            break;
          case 10 :
            TypeName = DatetimeTypename;
            break;
          case 14 :
            TypeName = IntervalTypename;
            break;
          case 19 :
            TypeName = "SET";
            break;
          case 20 :
            TypeName = "MULTISET";
            break;
          case 21 :
            TypeName = "LIST";
            break;
          // Any other code uses the extended type name when one was read, and otherwise keeps
          // "UNKNOWN".
          default:
            if (!DBXPlatform.StringIsNil(FExtendedName))
              TypeName = FExtendedName;
            break;
        }
      }
      Result = TypeName;
      return Result;
    }
    internal System.Int32 ComputePrecision()
    {
      System.Int32 Result = default(System.Int32);
      System.Int32 ColumnType = default(System.Int32);
      ReadTypeInformation();
      ColumnType = FColType & (System.Int32)255;
      // Masking with 65535 reads the signed short as unsigned, so a stored -1 becomes 65535
      // instead of a negative precision.
      Result = FColLength & 65535;
      switch (ColumnType)
      {
        // Codes 5, 8, 10 and 14 keep only the high byte. For example, 4098 (0x1002) gives
        // precision 16.
        case 5 :
        case 8 :
        case 10 :
        case 14 :
          Result /= 256;
          break;
        // Codes 13 and 16 keep only the low byte. For example, 2610 (0x0A32) gives precision 50.
        case 13 :
        case 16 :
          Result = FColLength & (System.Int32)255;
          break;
        default:
          break;
      }
      return Result;
    }
    internal System.Boolean HasScale()
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 ColumnType = default(System.Int32);
      ReadTypeInformation();
      ColumnType = FColType & (System.Int32)255;
      // True only for type codes 5 and 8. Next uses this to decide whether the scale column is set
      // or null.
      if (ColumnType == 5 || ColumnType == 8)
        Result = true;
      else
        Result = false;
      return Result;
    }
    internal System.Int32 ComputeScale()
    {
      System.Int32 Result = default(System.Int32);
      System.Int32 ColumnType = default(System.Int32);
      ReadTypeInformation();
      ColumnType = FColType & (System.Int32)255;
      Result = 0;
      if (ColumnType == 5 || ColumnType == 8)
        Result = FColLength & (System.Int32)255;
      return Result;
    }
    internal System.Boolean ComputeNullable()
    {
      System.Boolean Result = default(System.Boolean);
      // A column is nullable when bit 256 is clear. This reads FColType as loaded by an earlier
      // call in Next.
      Result = (FColType & (System.Int32)256) == 0;
      return Result;
    }
    internal System.Boolean ComputeAutoIncrement()
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 ColumnType = default(System.Int32);
      ColumnType = FColType & (System.Int32)255;
      // Codes 6 and 18 (SERIAL and SERIAL8) are reported as autoincrement. Like ComputeNullable,
      // this relies on FColType being loaded already.
      if (ColumnType == 6 || ColumnType == 18)
        Result = true;
      else
        Result = false;
      return Result;
    }
    internal string ComputeDefaultValue()
    {
      string Result = default(string);
      char FirstChar = default(char);
      string DefaultType = default(string);
      ReadTypeInformation();
      // 'Z' matches no case below, so a nil or empty default type falls through to the default
      // branch and yields null.
      FirstChar = 'Z';
      if (!DBXPlatform.StringIsNil(FDefaultType))
      {
        DefaultType = FDefaultType;
        if (DefaultType != null && DefaultType.Length > 0)
          FirstChar = FDefaultType[0];
      }
      // Only the first character of the default type selects the output. For 'C', 'S', 'T', 'U'
      // and 'N' the stored default text is replaced by a fixed keyword.
      switch (FirstChar)
      {
        case 'C' :
          // For types other than 10 and 14 the qualifier is null, and concatenating null adds
          // nothing, so the result is "CURRENT " with a trailing space.
          FDefaultValue = "CURRENT " + ComputeTypeQualifier();
          break;
        case 'S' :
          FDefaultValue = "DBSERVERNAME";
          break;
        case 'T' :
          FDefaultValue = "TODAY";
          break;
        case 'U' :
          FDefaultValue = "USER";
          break;
        case 'L' :
          // A literal default is formatted only when text exists. Otherwise FDefaultValue stays
          // nil and the row reports null.
          if (!DBXPlatform.StringIsNil(FDefaultValue))
            FDefaultValue = ComputeLiteralValue();
          break;
        case 'N' :
          FDefaultValue = "NULL";
          break;
        default:
          FDefaultValue = null;
          break;
      }
      Result = FDefaultValue;
      return Result;
    }
    internal string ComputeTypeQualifier()
    {
      string Result = default(string);
      System.Int32 ColumnType = default(System.Int32);
      System.Int32 TotalQualifier = default(System.Int32);
      System.Int32 FieldQualifier = default(System.Int32);
      string Qualifier = default(string);
      ColumnType = FColType & (System.Int32)255;
      Qualifier = null;
      if (ColumnType == 10 || ColumnType == 14)
      {
        // Splits the low byte into nibbles. For example, 0x4A gives a start of 4 and an end of 10,
        // which produces "DAY TO SECOND".
        TotalQualifier = (FColLength & 255) / (System.Int32)16;
        FieldQualifier = FColLength & (System.Int32)15;
        Qualifier = GetQualifier(TotalQualifier);
        Qualifier = Qualifier + " TO " + GetQualifier(FieldQualifier);
      }
      Result = Qualifier;
      return Result;
    }
    internal string GetQualifier(System.Int32 FieldQualifier)
    {
      string Result = default(string);
      string Buffer = default(string);
      Buffer = null;
      // Even codes 0 to 10 map to unit names. Codes of 11 or more become FRACTION(n-10), so 13
      // gives "FRACTION(3)". Odd codes below 11 and negative codes return null.
      switch (FieldQualifier)
      {
        case 0 :
          Buffer = "YEAR";
          break;
        case 2 :
          Buffer = "MONTH";
          break;
        case 4 :
          Buffer = "DAY";
          break;
        case 6 :
          Buffer = "HOUR";
          break;
        case 8 :
          Buffer = "MINUTE";
          break;
        case 10 :
          Buffer = "SECOND";
          break;
        default:
          if (FieldQualifier >= 11)
          {
            Buffer = "FRACTION(";
            Buffer = Buffer + Elrevia.Vcl.Units.SysUtils.IntToStr(FieldQualifier - 10);
            Buffer = Buffer + ")";
          }
          break;
      }
      Result = Buffer;
      return Result;
    }
    internal string ComputeLiteralValue()
    {
      string Result = default(string);
      System.Int32 ColumnType = default(System.Int32);
      System.Int32 P = default(System.Int32);
      TDBXDataTypeDescription[] Types = default(TDBXDataTypeDescription[]);
      string Literal = default(string);
      // Starts from the trimmed default read by ReadTypeInformation. It is only reached from the
      // 'L' branch of ComputeDefaultValue, before that method overwrites FDefaultValue with the
      // result.
      Literal = FDefaultValue;
      ColumnType = FColType & (System.Int32)255;
      switch (ColumnType)
      {
        // For the character type codes the whole stored text is quoted, so abc becomes 'abc'.
        case 0 :
        case 13 :
        case 15 :
        case 16 :
          Literal = "'" + Literal + "'";
          break;
        default:
          // For other types only the text after the first space is kept, then trimmed, so "x 42"
          // becomes "42". Text with no space yields null.
          P = DBXPlatform.StringIndexOf(Literal, " "[0]);
          if (P < 0)
            Literal = null;
          else
          {
            Literal = Literal.Substring(P + 1);
            Literal = Elrevia.Vcl.Units.SysUtils.Trim(Literal);
            switch (ColumnType)
            {
              // The date code and codes 40 and 41 are quoted after trimming. Numeric codes fall
              // through and return the trimmed text unquoted.
              case 7 :
              case 40 :
              case 41 :
                Literal = "'" + Literal + "'";
                break;
              case 10 :
              case 14 :
                Types = FReader.AllDataTypes;
                // Builds "<type name> (<value>) <qualifier>", for example "DATETIME (v) YEAR TO
                // SECOND" when the qualifier nibbles are 0 and 10. INTERVAL comes from the
                // constant because table slot 14 is empty.
                Literal = (ColumnType == 14 ? IntervalTypename : Types[ColumnType].TypeName) + " (" + Literal + ") " + ComputeTypeQualifier();
                break;
            }
          }
          break;
      }
      Result = Literal;
      return Result;
    }
  }

  public partial class TDBXInformixIndexColumnsCursor: TDBXCustomMetaDataTable
  {
    /// <summary>
    /// Current key slot, 0 to 15, of the current source row. The value 16 means the row's slots are
    /// used up and the next call must fetch another source row.
    /// </summary>
    internal System.Int32 FKeyIndex;
    internal TDBXSingleValueRow FRow;
    /// <summary>
    /// Number of key slots per source row. Next uses the same bound as the literal 16.
    /// </summary>
    internal const System.Byte KeyCount = (System.Byte)16;
    internal const System.UInt16 DefaultColumnSize = (System.UInt16)256;
    [TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        object Row = FRow;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Row);
        FRow = Row as TDBXSingleValueRow;
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Steps slot by slot. When the index reaches 16 it fetches the next source row and restarts at
    /// 0, and a null column name ends the current row by forcing 16. For example, starting at 16
    /// the index becomes 17, the first row is fetched, and the index is set to 0. If slot 0 is
    /// null, the index jumps to 16 and the loop moves on, so a row with no key names yields no
    /// output.
    /// </summary>
    public override System.Boolean Next()
    {
      System.Boolean Result = default(System.Boolean);
      do
      {
        {
          DBXPlatform.IncrAfter(ref FKeyIndex);
          if (FKeyIndex >= 16)
          {
            if (!base.Next())
            {
              Result = false;
              return Result;
            }
            FKeyIndex = 0;
          }
          if (FCursor[IndexOfColumnName(FKeyIndex)].IsNull())
            FKeyIndex = 16;
        }
      }
      while (!(FKeyIndex < 16));
      if (FCursor[IndexOfColumnName(FKeyIndex)].IsNull())
        FRow[4].SetNull();
      else
        FRow[4].AsString = FCursor[IndexOfColumnName(FKeyIndex)].AsString;
      // Slots are 0-based, but the reported position is 1-based.
      FRow[5].AsInt32 = FKeyIndex + 1;
      // Reads the column just before the slot's name column and reports true when its integer
      // value is not negative.
      FRow[6].AsBoolean = FCursor[IndexOfColumnName(FKeyIndex) - 1].AsInt32 >= 0;
      Result = true;
      return Result;
    }
    protected internal TDBXInformixIndexColumnsCursor(TDBXInformixCustomMetaDataReader Provider, TDBXValueType[] Columns, TDBXTable Cursor) : base(Provider.Context,"IndexColumns",Columns,Cursor)
    {
      // Starting at 16 makes the first call to Next fetch the first source row instead of reading
      // slot 0 of a row that has not been fetched.
      FKeyIndex = 16;
      FRow = new TDBXSingleValueRow();
      FRow.Columns = CopyColumns();
    }
    protected internal override System.Int32 FindStringSize(System.Int32 Ordinal, TDBXValueType[] SourceColumns)
    {
      System.Int32 Result = default(System.Int32);
      // Output ordinal 4 is filled from whichever slot column is current, so it is given a fixed
      // width of 256 instead of the size of a single source column.
      if (Ordinal == 4)
        Result = 256;
      else
        Result = base.FindStringSize(Ordinal, SourceColumns);
      return Result;
    }
    protected internal override TDBXWritableValue GetWritableValue(System.Int32 Ordinal)
    {
      TDBXWritableValue Result = default(TDBXWritableValue);
      // Ordinals 4 to 6 come from the per-slot row and every other ordinal comes from the current
      // source row, so those other values repeat for each slot of that row.
      if (Ordinal >= 4 && Ordinal <= 6)
        Result = FRow[Ordinal];
      else
        Result = base.GetWritableValue(Ordinal);
      return Result;
    }
    internal System.Int32 IndexOfColumnName(System.Int32 KeyIndex)
    {
      System.Int32 Result = default(System.Int32);
      // Slots are stored in pairs starting at ordinal 4, with the name second in each pair. For
      // example, slot 0 gives 5 and slot 15 gives 35, and the value read one column earlier is 4
      // or 34.
      Result = 4 + 2 * KeyIndex + 1;
      return Result;
    }
  }

  public partial class TDBXInformixForeignKeyColumnsCursor: TDBXCustomMetaDataTable
  {
    public TDBXSingleValueRow FRow;
    internal System.Int32 FKeyIndex;
    internal const System.Byte KeyCount = (System.Byte)16;
    internal const System.UInt16 DefaultColumnSize = (System.UInt16)256;
    [TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        object Row = FRow;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Row);
        FRow = Row as TDBXSingleValueRow;
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Uses the same slot walk as the index cursor. Here the loop repeats while the index equals
    /// 16, so a null foreign-key name skips the rest of the row.
    /// </summary>
    public override System.Boolean Next()
    {
      System.Boolean Result = default(System.Boolean);
      do
      {
        {
          DBXPlatform.IncrAfter(ref FKeyIndex);
          if (FKeyIndex >= 16)
          {
            if (!base.Next())
            {
              Result = false;
              return Result;
            }
            FKeyIndex = 0;
          }
          if (FCursor[IndexOfForeignKeyColumnName(FKeyIndex)].IsNull())
            FKeyIndex = 16;
        }
      }
      while (!(FKeyIndex != 16));
      // Copies the foreign-key and primary-key column values of the current slot into the derived
      // row.
      FRow[4].SetValue(FCursor[IndexOfForeignKeyColumnName(FKeyIndex)]);
      FRow[9].SetValue(FCursor[IndexOfPrimaryKeyColumnName(FKeyIndex)]);
      // Reports the slot position as 1-based.
      FRow[10].AsInt32 = FKeyIndex + 1;
      Result = true;
      return Result;
    }
    protected internal TDBXInformixForeignKeyColumnsCursor(TDBXInformixCustomMetaDataReader Reader, TDBXValueType[] Columns, TDBXTable Cursor) : base(Reader.Context,"ForeignKeyColumns",Columns,Cursor)
    {
      FKeyIndex = 16;
      FRow = new TDBXSingleValueRow();
      FRow.Columns = CopyColumns();
    }
    protected internal override System.Int32 FindStringSize(System.Int32 Ordinal, TDBXValueType[] SourceColumns)
    {
      System.Int32 Result = default(System.Int32);
      // Both name columns are filled from the current slot, so each gets a fixed width of 256.
      if (Ordinal == 4 || Ordinal == 9)
        Result = 256;
      else
        Result = base.FindStringSize(Ordinal, SourceColumns);
      return Result;
    }
    protected internal override TDBXWritableValue GetWritableValue(System.Int32 Ordinal)
    {
      TDBXWritableValue Result = default(TDBXWritableValue);
      // Ordinals 4, 9 and 10 come from the derived row, and the rest repeat the current source
      // row.
      if (Ordinal == 4 || Ordinal == 9 || Ordinal == 10)
        Result = FRow[Ordinal];
      else
        Result = base.GetWritableValue(Ordinal);
      return Result;
    }
    internal System.Int32 IndexOfForeignKeyColumnName(System.Int32 KeyIndex)
    {
      System.Int32 Result = default(System.Int32);
      // The foreign-key name of slot k is at 9+2k and the primary-key name at 10+2k. For example,
      // slot 0 uses 9 and 10, and slot 15 uses 39 and 40.
      Result = 9 + 2 * KeyIndex;
      return Result;
    }
    internal System.Int32 IndexOfPrimaryKeyColumnName(System.Int32 KeyIndex)
    {
      System.Int32 Result = default(System.Int32);
      Result = 9 + 2 * KeyIndex + 1;
      return Result;
    }
  }

  public partial class TInformixParameter
  {
    /// <summary>
    /// Parameter name. It is "P&lt;ordinal&gt;" when the definition gives no usable name.
    /// </summary>
    public string FName;
    public string FTypeName;
    /// <summary>
    /// Parameter mode. ParseProcedure sets it to "IN" and replaces it with the scanned word when an
    /// OUT or INOUT token comes first.
    /// </summary>
    public string FMode;
    /// <summary>
    /// Shared entry from the type table, not a copy. It stays null when the type does not map to a
    /// filled slot.
    /// </summary>
    public TDBXDataTypeDescription FDataType;
    /// <summary>
    /// 1-based position in the parameter list.
    /// </summary>
    public System.Int32 FOrdinal;
    public System.Int32 FPrecision;
    public System.Int32 FScale;
    /// <summary>
    /// Set by the first precision group, so later groups on the same parameter are skipped without
    /// changing FPrecision or FScale.
    /// </summary>
    public System.Boolean FPrecisionParsed;
  }

  public partial class TDBXInformixProcedureParametersCursor: TDBXCustomMetaDataTable
  {
    internal TDBXInformixCustomMetaDataReader FReader;
    internal string FParameterName;
    internal System.Int32 FParameterIndex;
    /// <summary>
    /// Parameters parsed from the procedure currently being reported. ParseProcedure clears and
    /// refills this list for each procedure.
    /// </summary>
    internal System.Collections.ArrayList FParams;
    internal TDBXInformixCustomMetaDataReader.TInformixParameter FParameter;
    /// <summary>
    /// This class keeps the source cursor here and passes null to the base, so the base class has
    /// no source row to read from.
    /// </summary>
    internal TDBXTable FCursor;
    /// <summary>
    /// Collects the text fragments of one procedure before parsing.
    /// </summary>
    internal System.Text.StringBuilder FBuffer;
    /// <summary>
    /// True while FCursor is on a row that has not been consumed yet, which is the first fragment
    /// of the next procedure.
    /// </summary>
    internal System.Boolean FBeforeEnd;
    /// <summary>
    /// True until the first row has been fetched. Only the first assembly calls Next on the source
    /// before reading.
    /// </summary>
    internal System.Boolean FBeforeFirst;
    /// <summary>
    /// Procedure type and names captured from the first fragment row of the procedure being
    /// assembled. The row then moves on, so they cannot be read later.
    /// </summary>
    internal string FProcedureType;
    internal System.Boolean FIsCatalogNameNull;
    internal System.Boolean FIsSchemaNameNull;
    internal System.Boolean FIsProcedureNameNull;
    internal string FCatalogName;
    internal string FSchemaName;
    internal string FProcedureName;
    internal TDBXSingleValueRow FRow;
    /// <summary>
    /// Source ordinal of the fragment line number, matching the literal FCursor[6] read in Next.
    /// </summary>
    internal const System.Byte LineNumberOrdinal = (System.Byte)6;
    /// <summary>
    /// Closes the source, frees each parameter object and then the list, and frees the buffer and
    /// the row. The objects must be freed before the list is cleared, because clearing drops the
    /// only references to them.
    /// </summary>
    [TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        Close();
        if (FParams != null)
        {
          for (int ParamsIndex = 0; ParamsIndex <= FParams.Count - 1; ParamsIndex++)
            Elrevia.Delphi.TObjectHelper.Free(FParams[ParamsIndex]);
          FParams.Clear();
        }
        object Buffer = FBuffer;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Buffer);
        FBuffer = Buffer as System.Text.StringBuilder;
        object Params = FParams;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Params);
        FParams = Params as System.Collections.ArrayList;
        object Row = FRow;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Row);
        FRow = Row as TDBXSingleValueRow;
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Releasing the cursor leaves FCursor null, so any later call to Next returns false
    /// immediately.
    /// </summary>
    public override void Close()
    {
      if (FCursor != null)
        FCursor.Close();
      object Cursor = FCursor;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Cursor);
      FCursor = Cursor as TDBXTable;
    }
    public override System.Boolean Next()
    {
      System.Boolean Result = default(System.Boolean);
      int LineNumber = default(int);
      int CurrentLine = default(int);
      if (FCursor == null)
        Result = false;
      else
      {
        // Moves past the parameter returned last time. On the first call FParams is empty, so the
        // inner loop is skipped and the first procedure is assembled.
        DBXPlatform.IncrAfter(ref FParameterIndex);
        while (true)
        {
          while (FParameterIndex < FParams.Count)
          {
            FParameter = FParams[FParameterIndex] as TDBXInformixCustomMetaDataReader.TInformixParameter;
            // A nil requested name accepts every parameter. Otherwise only parameters whose name
            // is an exact string match are returned.
            if (DBXPlatform.StringIsNil(FParameterName) || FParameterName == FParameter.FName)
            {
              SetValues();
              Result = true;
              return Result;
            }
            else
              DBXPlatform.IncrAfter(ref FParameterIndex);
          }
          // Empties the buffer so that the next procedure's text does not include the previous
          // one's.
          FBuffer.Length = 0;
          // Only the first assembly fetches a row here. Later assemblies start from the row that
          // the fragment loop stopped on.
          if (FBeforeFirst)
          {
            FBeforeEnd = FCursor.Next();
            FBeforeFirst = false;
          }
          // No rows are left, so the cursor is released and this call, like any later one, returns
          // false.
          if (!FBeforeEnd)
          {
            FCursor.Close();
            object Cursor = FCursor;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Cursor);
            FCursor = Cursor as TDBXTable;
            Result = false;
            break;
          }
          LineNumber = FCursor[6].AsInt32;
          // Starting one below the first line number guarantees that the first fragment is always
          // appended.
          CurrentLine = LineNumber - 1;
          FProcedureType = FCursor[3].AsString;
          FIsCatalogNameNull = FCursor[0].IsNull();
          FIsSchemaNameNull = FCursor[1].IsNull();
          FIsProcedureNameNull = FCursor[2].IsNull();
          if (!FIsCatalogNameNull)
            FCatalogName = FCursor[0].AsString;
          if (!FIsSchemaNameNull)
            FSchemaName = FCursor[1].AsString;
          if (!FIsProcedureNameNull)
            FProcedureName = FCursor[2].AsString;
          // Appends fragments while line numbers keep rising. For example, with line numbers 1, 2,
          // 3, 1 it appends three fragments and stops on the row numbered 1, which starts the next
          // procedure, with FBeforeEnd still true.
          while (FBeforeEnd && LineNumber > CurrentLine)
          {
            FBuffer.Append(FCursor[4].AsString);
            FBeforeEnd = FCursor.Next();
            if (FBeforeEnd)
            {
              CurrentLine = LineNumber;
              LineNumber = FCursor[6].AsInt32;
            }
          }
          // Parses the assembled text and resets the index to 0, then the outer loop filters the
          // new list. A procedure with no matching parameter leads straight on to the next one.
          ComputeParams();
        }
      }
      return Result;
    }
    /// <summary>
    /// The base receives null as its cursor, and all output comes from FRow through
    /// GetWritableValue.
    /// </summary>
    public TDBXInformixProcedureParametersCursor(TDBXInformixCustomMetaDataReader Reader, TDBXValueType[] Columns, string Parameter, TDBXTable Cursor) : base(Reader.Context,"ProcedureParameters",Columns,null)
    {
      FReader = Reader;
      FParameterName = Parameter;
      FParams = new System.Collections.ArrayList();
      FCursor = Cursor;
      FBuffer = new System.Text.StringBuilder();
      FBeforeFirst = true;
      FRow = new TDBXSingleValueRow();
      FRow.Columns = CopyColumns();
    }
    protected internal override TDBXWritableValue GetWritableValue(System.Int32 Ordinal)
    {
      TDBXWritableValue Result = default(TDBXWritableValue);
      // Every ordinal is served from the derived row, because the base has no source cursor to
      // pass values through.
      Result = FRow[Ordinal];
      return Result;
    }
    internal void SetValues()
    {
      // With no current parameter, every output column is set to null.
      if (FParameter == null)
      {
        for (int SourceOrdinal = 0; SourceOrdinal <= (FColumns != null ? FColumns.Length : 0) - 1; SourceOrdinal++)
          FRow[SourceOrdinal].SetNull();
      }
      else
      {
        if (FIsCatalogNameNull)
          FRow[0].SetNull();
        else
          FRow[0].AsString = FCatalogName;
        if (FIsSchemaNameNull)
          FRow[1].SetNull();
        else
          FRow[1].AsString = FSchemaName;
        if (FIsProcedureNameNull)
          FRow[2].SetNull();
        else
          FRow[2].AsString = FProcedureName;
        if (DBXPlatform.StringIsNil(FParameter.FName))
          FRow[3].SetNull();
        else
          FRow[3].AsString = FParameter.FName;
        if (DBXPlatform.StringIsNil(FParameter.FMode))
          FRow[4].SetNull();
        else
          FRow[4].AsString = FParameter.FMode;
        if (DBXPlatform.StringIsNil(FParameter.FTypeName))
          FRow[5].SetNull();
        else
          FRow[5].AsString = FParameter.FTypeName;
        // Without a type description the type flags and data type columns are null. Precision and
        // scale are still written, as 0 unless they were parsed.
        if (FParameter.FDataType == null)
        {
          FRow[11].SetNull();
          FRow[12].SetNull();
          FRow[13].SetNull();
          FRow[14].SetNull();
          FRow[10].SetNull();
        }
        else
        {
          FRow[11].AsBoolean = FParameter.FDataType.FixedLength;
          FRow[12].AsBoolean = FParameter.FDataType.Unicode;
          FRow[13].AsBoolean = FParameter.FDataType.Long;
          FRow[14].AsBoolean = FParameter.FDataType.Unsigned;
          FRow[10].AsInt32 = FParameter.FDataType.DbxDataType;
        }
        FRow[6].AsInt32 = FParameter.FPrecision;
        FRow[7].AsInt32 = FParameter.FScale;
        FRow[8].AsInt32 = FParameter.FOrdinal;
        // Always true for parameters produced here.
        FRow[9].AsBoolean = true;
      }
    }
    /// <summary>
    /// Reparses the buffer into FParams and rewinds the index, which is why Next's filtering loop
    /// restarts at the first parameter.
    /// </summary>
    internal void ComputeParams()
    {
      string Buffer;
      string ProcedureType;
      Buffer = FBuffer.ToString();
      ProcedureType = FProcedureType;
      FReader.ParseProcedure(Buffer, ProcedureType, FParams);
      FParameterIndex = 0;
    }
  }

  /// <summary>
  /// Type codes. They index FAlltypes, which has TypesCount (21) slots, and they are registered in
  /// InitScanner as the token ids for the matching type keywords.
  /// </summary>
  internal const System.Byte CharType = (System.Byte)0;
  internal const System.Byte SmallintType = (System.Byte)1;
  internal const System.Byte IntegerType = (System.Byte)2;
  internal const System.Byte FloatType = (System.Byte)3;
  internal const System.Byte SmallfloatType = (System.Byte)4;
  internal const System.Byte DecimalType = (System.Byte)5;
  internal const System.Byte SerialType = (System.Byte)6;
  internal const System.Byte DateType = (System.Byte)7;
  internal const System.Byte MoneyType = (System.Byte)8;
  internal const System.Byte DatetimeType = (System.Byte)10;
  internal const System.Byte ByteType = (System.Byte)11;
  internal const System.Byte TextType = (System.Byte)12;
  internal const System.Byte VarcharType = (System.Byte)13;
  internal const System.Byte IntervalType = (System.Byte)14;
  internal const System.Byte NcharType = (System.Byte)15;
  internal const System.Byte NvarcharType = (System.Byte)16;
  internal const System.Byte Int8_Type = (System.Byte)17;
  internal const System.Byte Serial8_Type = (System.Byte)18;
  internal const System.Byte LvarcharType = (System.Byte)19;
  internal const System.Byte BooleanType = (System.Byte)20;
  internal const System.Byte TypesCount = (System.Byte)21;
  /// <summary>
  /// NullType has no table slot. SetType and MultisetType reuse codes 19 and 20 with LvarcharType
  /// and BooleanType, and ComputeTypeName resolves 19 and 20 to the collection names.
  /// </summary>
  internal const System.Byte NullType = (System.Byte)9;
  internal const System.Byte SetType = (System.Byte)19;
  internal const System.Byte MultisetType = (System.Byte)20;
  internal const System.Byte ListType = (System.Byte)21;
  internal const System.Byte UnnamedRowType = (System.Byte)22;
  internal const System.Byte VarOpaqueType = (System.Byte)40;
  internal const System.Byte FixedOpaqueType = (System.Byte)41;
  /// <summary>
  /// The bit that ComputeNullable tests in FColType.
  /// </summary>
  internal const System.UInt16 NullTypeFlag = (System.UInt16)256;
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
  /// <summary>
  /// Keyword texts. InitScanner registers the same words as literals under the Token ids below.
  /// </summary>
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
  /// <summary>
  /// Vendor property name read in SetContext to decide whether identifiers are quoted.
  /// </summary>
  internal const string QuoteCharacterEnabled = "QuoteCharEnabled";
  /// <summary>
  /// Keyword token ids. They lie above 20, so the Token &gt;= 0 &amp;&amp; Token &lt; 21 test in
  /// ParseType never treats a keyword as a type slot.
  /// </summary>
  internal const System.Byte TokenCreate = (System.Byte)51;
  internal const System.Byte TokenProcedure = (System.Byte)52;
  internal const System.Byte TokenFunction = (System.Byte)53;
  internal const System.Byte TokenReturning = (System.Byte)54;
  internal const System.Byte TokenOut = (System.Byte)55;
  internal const System.Byte TokenInout = (System.Byte)56;
  internal const System.Byte TokenLike = (System.Byte)57;
  internal const System.Byte TokenReferences = (System.Byte)58;
  internal const System.Byte TokenInt = (System.Byte)59;
  internal const System.Byte TokenDec = (System.Byte)60;
  internal const System.Byte TokenBigint = (System.Byte)61;
  internal const System.Byte TokenCharacter = (System.Byte)62;
  internal const System.Byte TokenVarying = (System.Byte)63;
  internal const System.Byte TokenReal = (System.Byte)64;
  internal const System.Byte TokenDouble = (System.Byte)65;
  internal const System.Byte TokenPrecision = (System.Byte)66;
  internal const System.Byte TokenNumeric = (System.Byte)67;
  internal const System.Byte TokenDefault = (System.Byte)68;
  /// <summary>
  /// Created on first use by InitScanner and kept for the reader's lifetime.
  /// </summary>
  protected internal TDBXSqlScanner FScanner;
  /// <summary>
  /// Type table built on first use by GetAllDataTypes, indexed by type code. Some slots are left
  /// null.
  /// </summary>
  internal TDBXDataTypeDescription[] FAlltypes;
  /// <summary>
  /// Quote string for identifiers, set by SetContext. It is either a double quote or empty.
  /// </summary>
  internal string FQuoteChar;
  /// <summary>
  /// Frees the type table objects and the scanner. The Disposed_ guard makes a repeated call a
  /// no-op.
  /// </summary>
  [TIdentifierAttribute("Destroy")]
  public override void Dispose()
  {
    if (!Disposed_)
    {
      DBXPlatform.FreeObjectArray(FAlltypes);
      object Scanner = FScanner;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Scanner);
      FScanner = Scanner as TDBXSqlScanner;
      base.Dispose();
      Disposed_ = true;
    }
  }
  public override TDBXTable FetchColumns(string Catalog, string Schema, string Table)
  {
    TDBXTable Result = default(TDBXTable);
    TDBXTable Cursor = default(TDBXTable);
    string[] ParameterNames = default(string[]);
    string[] ParameterValues = default(string[]);
    TDBXValueType[] ColumnTypes = default(TDBXValueType[]);
    // Parameter names and values are matched by position, so the two arrays must keep the same
    // order.
    ParameterNames = new string[]{"CATALOG_NAME","SCHEMA_NAME","TABLE_NAME"};
    ParameterValues = new string[]{Catalog,Schema,Table};
    Cursor = Context.ExecuteQuery(SqlForColumns, ParameterNames, ParameterValues);
    ColumnTypes = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
    // The Informix cursor derives type values, and TDBXColumnsTableCursor wraps it again.
    Cursor = new TDBXInformixColumnsCursor(this, ColumnTypes, Cursor);
    Result = new TDBXColumnsTableCursor(this, false, Cursor);
    return Result;
  }
  public override TDBXTable FetchIndexColumns(string Catalog, string Schema, string Table, string Index)
  {
    TDBXTable Result = default(TDBXTable);
    TDBXTable Cursor = default(TDBXTable);
    string[] ParameterNames = default(string[]);
    string[] ParameterValues = default(string[]);
    TDBXValueType[] ColumnTypes = default(TDBXValueType[]);
    ParameterNames = new string[]{"CATALOG_NAME","SCHEMA_NAME","TABLE_NAME","INDEX_NAME"};
    ParameterValues = new string[]{Catalog,Schema,Table,Index};
    Cursor = Context.ExecuteQuery(SqlForIndexColumns, ParameterNames, ParameterValues);
    ColumnTypes = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
    Result = new TDBXInformixIndexColumnsCursor(this, ColumnTypes, Cursor);
    return Result;
  }
  public override TDBXTable FetchForeignKeyColumns(string Catalog, string Schema, string Table, string ForeignKeyName, string PrimaryCatalog, string PrimarySchema, string PrimaryTable, string PrimaryKeyName)
  {
    TDBXTable Result = default(TDBXTable);
    TDBXTable Cursor = default(TDBXTable);
    string[] ParameterNames = default(string[]);
    string[] ParameterValues = default(string[]);
    TDBXValueType[] ColumnTypes = default(TDBXValueType[]);
    // Eight named filters. Each value sits at the same position as its name.
    ParameterNames = new string[]{"CATALOG_NAME","SCHEMA_NAME","TABLE_NAME","FOREIGN_KEY_NAME","PRIMARY_CATALOG_NAME","PRIMARY_SCHEMA_NAME","PRIMARY_TABLE_NAME","PRIMARY_KEY_NAME"};
    ParameterValues = new string[]{Catalog,Schema,Table,ForeignKeyName,PrimaryCatalog,PrimarySchema,PrimaryTable,PrimaryKeyName};
    Cursor = Context.ExecuteQuery(SqlForForeignKeyColumns, ParameterNames, ParameterValues);
    ColumnTypes = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
    Result = new TDBXInformixForeignKeyColumnsCursor(this, ColumnTypes, Cursor);
    return Result;
  }
  public override TDBXTable FetchProcedureParameters(string Catalog, string Schema, string Procedure, string Parameter)
  {
    TDBXTable Result = default(TDBXTable);
    TDBXTable Cursor = default(TDBXTable);
    string[] ParameterNames = default(string[]);
    string[] ParameterValues = default(string[]);
    TDBXValueType[] ColumnTypes = default(TDBXValueType[]);
    TDBXDataTypeDescription[] Types = default(TDBXDataTypeDescription[]);
    // Types is not used further, but reading AllDataTypes builds FAlltypes. ParseType reads
    // FAlltypes directly without building it.
    Types = AllDataTypes;
    ParameterNames = new string[]{"CATALOG_NAME","SCHEMA_NAME","PROCEDURE_NAME"};
    ParameterValues = new string[]{Catalog,Schema,Procedure};
    Cursor = Context.ExecuteQuery(SqlForProcedureSources, ParameterNames, ParameterValues);
    ColumnTypes = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
    Result = new TDBXInformixProcedureParametersCursor(this, ColumnTypes, Parameter, Cursor);
    return Result;
  }
  protected internal override void SetContext(TDBXProviderContext Context)
  {
    base.SetContext(Context);
    // Quoting is enabled only when the property string equals "true" exactly. Any other value,
    // including null, gives an empty quote string.
    FQuoteChar = DBXPlatform.C_Conditional(Context.GetVendorProperty(QuoteCharacterEnabled) == "true",  "\"", "");
  }
  /// <summary>
  /// All three quote getters return the same string. The scanner takes them once when it is
  /// created, so the quote string in effect at the first parse is the one it keeps.
  /// </summary>
  protected internal override string GetSqlIdentifierQuotePrefix()
  {
    string Result = default(string);
    Result = FQuoteChar;
    return Result;
  }
  protected internal override string GetSqlIdentifierQuoteSuffix()
  {
    string Result = default(string);
    Result = FQuoteChar;
    return Result;
  }
  protected internal override string GetSqlIdentifierQuoteChar()
  {
    string Result = default(string);
    Result = FQuoteChar;
    return Result;
  }
  /// <summary>
  /// Counts the filled slots, 19 of the 21 because slots 9 and 14 are empty, and returns new
  /// description objects built from them in code order. The returned array therefore has no null
  /// gaps and does not hold the cached instances.
  /// </summary>
  protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
  {
    TDBXDataTypeDescription[] Result = default(TDBXDataTypeDescription[]);
    int I = default(int);
    TDBXDataTypeDescription[] Filtered = default(TDBXDataTypeDescription[]);
    int Cnt = default(int);
    GetAllDataTypes();
    Cnt = 0;
    for (int Index = 0; Index <= (FAlltypes != null ? FAlltypes.Length : 0) - 1; Index++)
      if (FAlltypes[Index] != null)
        DBXPlatform.IncrAfter(ref Cnt);
    Filtered = new TDBXDataTypeDescription[Math.Max(Cnt , 0)];
    I = 0;
    for (int Index = 0; Index <= (FAlltypes != null ? FAlltypes.Length : 0) - 1; Index++)
      if (FAlltypes[Index] != null)
      {
        Filtered[I] = new TDBXDataTypeDescription(FAlltypes[Index]);
        DBXPlatform.IncrAfter(ref I);
      }
    Result = Filtered;
    return Result;
  }
  /// <summary>
  /// Builds the table on the first call and returns the cached array afterwards. Slots 9 and 14 are
  /// never filled.
  /// </summary>
  protected internal TDBXDataTypeDescription[] GetAllDataTypes()
  {
    TDBXDataTypeDescription[] Result = default(TDBXDataTypeDescription[]);
    if (FAlltypes == null)
    {
      FAlltypes = new TDBXDataTypeDescription[21];
      FAlltypes[0] = new TDBXDataTypeDescription(CharTypename,1,32767L,"CHAR({0})","Precision",-1,-1,null,null,null,null,964);
      FAlltypes[13] = new TDBXDataTypeDescription(VarcharTypename,1,254L,"VARCHAR({0})","Precision",-1,-1,null,null,null,null,962);
      FAlltypes[15] = new TDBXDataTypeDescription(NcharTypename,26,32767L,"NCHAR({0})","Precision",-1,-1,null,null,null,null,964);
      FAlltypes[16] = new TDBXDataTypeDescription(NvarcharTypename,26,254L,"NVARCHAR({0})","Precision",-1,-1,null,null,null,null,960);
      FAlltypes[1] = new TDBXDataTypeDescription(SmallintTypename,5,5L,SmallintTypename,null,-1,-1,null,null,null,null,214);
      FAlltypes[2] = new TDBXDataTypeDescription(IntegerTypename,6,10L,IntegerTypename,null,-1,-1,null,null,null,null,214);
      FAlltypes[17] = new TDBXDataTypeDescription(Int8_Typename,18,19L,Int8_Typename,null,-1,-1,null,null,null,null,214);
      FAlltypes[3] = new TDBXDataTypeDescription(FloatTypename,7,14L,FloatTypename,null,-1,-1,null,null,null,null,196);
      FAlltypes[4] = new TDBXDataTypeDescription(SmallfloatTypename,27,7L,SmallfloatTypename,null,-1,-1,null,null,null,null,196);
      FAlltypes[5] = new TDBXDataTypeDescription(DecimalTypename,7,14L,"DECIMAL({0}, {1})","Precision, Scale",-1,-1,null,null,null,null,214);
      FAlltypes[6] = new TDBXDataTypeDescription(SerialTypename,6,10L,SerialTypename,null,-1,-1,null,null,null,null,148);
      FAlltypes[18] = new TDBXDataTypeDescription(Serial8_Typename,18,19L,Serial8_Typename,null,-1,-1,null,null,null,null,148);
      FAlltypes[7] = new TDBXDataTypeDescription(DateTypename,2,10L,DateTypename,null,-1,-1,"\'","\'",null,null,194);
      FAlltypes[10] = new TDBXDataTypeDescription(DatetimeTypename,24,11L,"DATETIME YEAR TO FRACTION",null,-1,-1,null,null,null,null,194);
      FAlltypes[8] = new TDBXDataTypeDescription(MoneyTypename,8,32L,"MONEY({0},{1})","Precision, Scale",32,0,null,null,null,null,212);
      FAlltypes[11] = new TDBXDataTypeDescription(ByteTypename,3,2147483647L,ByteTypename,null,-1,-1,null,null,null,null,98);
      FAlltypes[12] = new TDBXDataTypeDescription(TextTypename,1,2147483647L,TextTypename,null,-1,-1,null,null,null,null,96);
      FAlltypes[19] = new TDBXDataTypeDescription(LvarcharTypename,1,32739L,"LVARCHAR({0})","Precision",-1,-1,null,null,null,null,962);
      FAlltypes[20] = new TDBXDataTypeDescription(BooleanTypename,4,1L,BooleanTypename,null,-1,-1,null,null,null,null,706);
    }
    Result = FAlltypes;
    return Result;
  }
  /// <summary>
  /// Type keywords are registered under their type code, so NextToken returns the code directly and
  /// ParseType can index FAlltypes with the token.
  /// </summary>
  internal void InitScanner()
  {
    if (FScanner == null)
    {
      FScanner = new TDBXSqlScanner(SqlIdentifierQuoteChar, SqlIdentifierQuotePrefix, SqlIdentifierQuoteSuffix);
      FScanner.RegisterId("CREATE",51);
      FScanner.RegisterId("PROCEDURE",52);
      FScanner.RegisterId("FUNCTION",53);
      FScanner.RegisterId("RETURNING",54);
      FScanner.RegisterId("OUT",55);
      FScanner.RegisterId("INOUT",56);
      FScanner.RegisterId("LIKE",57);
      FScanner.RegisterId("REFERENCES",58);
      FScanner.RegisterId("INT",59);
      FScanner.RegisterId("DEC",60);
      FScanner.RegisterId("BIGINT",61);
      FScanner.RegisterId("CHARACTER",62);
      FScanner.RegisterId("VARYING",63);
      FScanner.RegisterId("REAL",64);
      FScanner.RegisterId("DOUBLE",65);
      FScanner.RegisterId("PRECISION",66);
      FScanner.RegisterId("NUMERIC",67);
      FScanner.RegisterId("DEFAULT",68);
      FScanner.RegisterId("CHAR",0);
      FScanner.RegisterId("VARCHAR",13);
      FScanner.RegisterId("NCHAR",15);
      FScanner.RegisterId("NVARCHAR",16);
      FScanner.RegisterId("SMALLINT",1);
      FScanner.RegisterId("INTEGER",2);
      FScanner.RegisterId("INT8",17);
      FScanner.RegisterId("FLOAT",3);
      FScanner.RegisterId("SMALLFLOAT",4);
      FScanner.RegisterId("DECIMAL",5);
      FScanner.RegisterId("SERIAL",6);
      FScanner.RegisterId("SERIAL8",18);
      FScanner.RegisterId("DATE",7);
      FScanner.RegisterId("DATETIME",10);
      FScanner.RegisterId("INTERVAL",14);
      FScanner.RegisterId("MONEY",8);
      FScanner.RegisterId("BYTE",11);
      FScanner.RegisterId("TEXT",12);
      FScanner.RegisterId("LVARCHAR",19);
      FScanner.RegisterId("BOOLEAN",20);
    }
  }
  internal void ParseProcedure(string Definition, string Type, System.Collections.ArrayList Params)
  {
    // Empties the caller's list so that it holds only the parameters of this definition.
    Params.Clear();
    int Token = default(int);
    TInformixParameter Param = default(TInformixParameter);
    TInformixParameter LastParam = default(TInformixParameter);
    InitScanner();
    FScanner.Init(Definition);
    int Ordinal = 1;
    Token = -2;
    // Skips every token up to and including the first -6. Parameter parsing starts after that
    // token.
    do
      Token = FScanner.NextToken();
    while (!(Token == -6));
    LastParam = null;
    Token = -3;
    do
    {
      Param = new TInformixParameter();
      Param.FMode = "IN";
      Token = FScanner.NextToken();
      // A -7 token in first position means an empty list, so the parameter just created is
      // dropped.
      if (Token == -7 && Ordinal == 1)
        break;
      // The mode becomes the scanned word itself. For example, an OUT token sets FMode to that
      // word's text.
      if (Token == 55 || Token == 56)
      {
        Param.FMode = FScanner.Id;
        Token = FScanner.NextToken();
      }
      if (Token == -2)
      {
        Param.FName = FScanner.Id;
        Token = FScanner.NextToken();
      }
      else
        Param.FName = "P" + Elrevia.Vcl.Units.SysUtils.IntToStr(Ordinal);
      Param.FOrdinal = Ordinal;
      // ParseType consumes the type and returns the token that ended it. Only -3 continues the
      // loop to another parameter.
      Token = ParseType(Token, Param);
      Params.Add(Param);
      DBXPlatform.IncrAfter(ref Ordinal);
    }
    while (!(Token != -3));
    Token = FScanner.NextToken();
    if (LastParam != null && Token == 54)
    {
      Token = FScanner.NextToken();
      ParseType(Token, LastParam);
    }
  }
  internal System.Int32 ParseType(System.Int32 InToken, TInformixParameter Param)
  {
    System.Int32 Result = default(System.Int32);
    int Token = default(int);
    bool ExpectDot = default(bool);
    Token = InToken;
    ExpectDot = false;
    // Takes the current word as the type name until a case below rewrites it.
    Param.FTypeName = FScanner.Id;
    // These tokens show that the word taken as the name was really the type. The name moves to
    // FTypeName and the parameter is renamed P<ordinal>. With -4 a qualified type name continues,
    // with 68 a default clause follows, and any other token returns at once, leaving FDataType
    // null.
    if (Token == -7 || Token == -5 || Token == -4 || Token == -3 || Token == -1 || Token == 68)
    {
      Param.FTypeName = Param.FName;
      Param.FName = "P" + Elrevia.Vcl.Units.SysUtils.IntToStr(Param.FOrdinal);
      if (Token == -4)
      {
        ExpectDot = true;
        Param.FTypeName += ".";
      }
      else if (Token != 68)
      {
        Result = Token;
        return Result;
      }
    }
    else
      switch (Token)
      {
        // Synonyms are rewritten to a canonical type name and code. For example, INT becomes
        // INTEGER with code 2, and DEC or NUMERIC becomes DECIMAL with code 5.
        case 59 :
          Param.FTypeName = "INTEGER";
          Token = 2;
          break;
        case 61 :
          Param.FTypeName = "INT8";
          Token = 17;
          break;
        case 60 :
        case 67 :
          Param.FTypeName = "DECIMAL";
          Token = 5;
          break;
        case 64 :
          Param.FTypeName = "SMALLFLOAT";
          Token = 4;
          break;
        case 65 :
          // DOUBLE becomes FLOAT with precision 14 only when PRECISION follows, and that token is
          // consumed. Otherwise the type name stays as scanned.
          Token = FScanner.LookAtNextToken();
          if (Token == 66)
          {
            FScanner.NextToken();
            Param.FTypeName = "FLOAT";
            Param.FPrecision = 14;
            Token = 3;
          }
          break;
        case 62 :
          // CHARACTER VARYING consumes the VARYING token and becomes VARCHAR, while CHARACTER
          // alone becomes CHAR.
          Token = FScanner.LookAtNextToken();
          if (Token != 63)
          {
            Param.FTypeName = "CHAR";
            Token = 0;
          }
          else
          {
            FScanner.NextToken();
            Param.FTypeName = "VARCHAR";
            Token = 13;
          }
          break;
      }
    // Links the parameter to the shared table entry for its code. Codes 9 and 14 hit empty slots
    // and leave FDataType null.
    if (Token >= 0 && Token < 21)
      Param.FDataType = FAlltypes[Token];
    Token = FScanner.LookAtNextToken();
    // A -4 token coming next switches on qualified-name mode, so the following parts are appended
    // to the type name.
    if (Token == -4)
      ExpectDot = true;
    // This loop exits only by returning, either on -7, -5, -3 or -1, or after precision groups
    // that end in one of them.
    do
    {
      {
        Token = FScanner.NextToken();
        switch (Token)
        {
          default:
            // While a qualified name is being read, identifiers (-2) and type keywords (codes of 0
            // or more) are appended to the type name. Any other token ends qualification.
            if (ExpectDot && (Token == -2 || Token >= 0))
              Param.FTypeName += FScanner.Id;
            else
              ExpectDot = false;
            break;
          case -6 :
            ExpectDot = false;
            // Each -6 token starts a group handled by ParsePrecision, and consecutive groups are
            // consumed in turn.
            Token = ParsePrecision(Param);
            while (Token == -6)
              Token = ParsePrecision(Param);
            if (Token == -7 || Token == -5 || Token == -3 || Token == -1)
            {
              Result = Token;
              return Result;
            }
            break;
          case -5 :
          case -3 :
          case -1 :
          case -7 :
            Result = Token;
            return Result;
          case -4 :
            if (ExpectDot)
              Param.FTypeName += ".";
            break;
        }
      }
    }
    while (true);
  }
  /// <summary>
  /// Only the first group sets values. For example, number tokens (-8) with text "10", then -3,
  /// then "2" give FPrecision 10 and FScale 2. The method then skips to the next -7 and returns the
  /// token after it.
  /// </summary>
  internal System.Int32 ParsePrecision(TInformixParameter Param)
  {
    System.Int32 Result = default(System.Int32);
    System.Int32 Token = default(System.Int32);
    Token = FScanner.NextToken();
    if (!Param.FPrecisionParsed)
    {
      Param.FPrecisionParsed = true;
      if (Token == -8)
      {
        Param.FPrecision = ToInt(FScanner.Id);
        Token = FScanner.NextToken();
        if (Token == -3)
        {
          Token = FScanner.NextToken();
          if (Token == -8)
          {
            Param.FScale = ToInt(FScanner.Id);
            Token = FScanner.NextToken();
          }
        }
      }
    }
    if (Token != -7)
      do
        Token = FScanner.NextToken();
      while (!(Token == -7));
    Result = FScanner.NextToken();
    return Result;
  }
  /// <summary>
  /// Any conversion exception gives -1, so bad number text is stored as -1 instead of stopping the
  /// parse.
  /// </summary>
  internal System.Int32 ToInt(string Value)
  {
    System.Int32 Result = default(System.Int32);
    try
    {
      Result = Elrevia.Vcl.Units.SysUtils.StrToInt(Value);
    }
    catch (Exception)
    {
      Result = -1;
    }
    return Result;
  }
  internal TDBXDataTypeDescription[] AllDataTypes
  {
    // Reading this property builds the type table if it does not exist yet.
    get
    {
      TDBXDataTypeDescription[] Result = default(TDBXDataTypeDescription[]);
      Result = GetAllDataTypes();
      return Result;
    }
  }
}
}
