/*
 * Wraps a raw Firebird metadata cursor and rewrites type-related columns on each row. Next
 * advances the source cursor and, via GetIBType, maps the engine's field type, subtype and scale
 * to a slot in the provider's type table. It writes the derived type name, DBX type, flags,
 * unsigned scale and trimmed default into a private single-value row. GetWritableValue serves
 * those rewritten ordinals from that row and every other ordinal from the base cursor. Columns and
 * parameters share this class because the constructor receives the ordinals that differ between
 * them.
 */
namespace ZaldeTix
{
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

[TUnitName("ZaldeTix.DBXFirebirdMetaDataReader")]
public partial class TDBXFirebirdTypeFilterCursor : TDBXCustomMetaDataTable
{
    /// <summary>
    /// Owning reader; supplies the type table and the default-charset Unicode flag.
    /// </summary>
    internal TDBXFirebirdCustomMetaDataReader FCustomProvider;
    internal int FOrdinalTypeName;
    internal int FOrdinalFieldType;
    internal int FOrdinalSubType;
    /// <summary>
    /// Always the ordinal after the subtype (13 for columns, 11 for parameters), fixed in the
    /// constructor.
    /// </summary>
    internal int FOrdinalCharSet;
    internal int FOrdinalScale;
    internal int FOrdinalDefaultValue;
    /// <summary>
    /// Description matched for the current row, or null when the type is unrecognised; cleared at
    /// the start of every Next.
    /// </summary>
    internal TDBXDataTypeDescription FDataType;
    /// <summary>
    /// Holds the rewritten values for the current row, shaped like the output columns.
    /// </summary>
    internal TDBXSingleValueRow FRow;
    internal const string DefaultStringStart = TDBXFirebirdCustomMetaDataReader.DefaultStringStart;

    [TIdentifier("Destroy")]
    public override void Dispose()
    {
        if (!Disposed_)
        {
            // FreeAndNil takes a ref object, so the field goes through a local and is written back
            // as null afterwards.
            object Value = FRow;
            SysUtils.FreeAndNil(ref Value);
            FRow = Value as TDBXSingleValueRow;
            base.Dispose();
            Disposed_ = true;
        }
    }

    public override bool Next()
    {
        bool result;
        // Reset first so a failed match never carries over the previous row's type.
        FDataType = null;
        if (!(base.Next()))
        {
            result = false;
        }
        else
        {
            ComputeDataType();
            if (FDataType == null)
            {
                // An unknown type leaves no valid type name or type-derived values, so the name
                // and every ordinal from the subtype to the last column are nulled.
                FRow[FOrdinalTypeName].SetNull();
                int columnCount = (FColumns != null) ? FColumns.Length : 0;
                for (int ordinal = FOrdinalSubType; ordinal < columnCount; ordinal++)
                {
                    FRow[ordinal].SetNull();
                }
            }
            else
            {
                FRow[FOrdinalTypeName].AsString = ComputeTypeName();
                FRow[FOrdinalSubType].AsInt32 = (int)FDataType.DbxDataType;
                // Flag columns follow the subtype column: for columns (subtype 12) they are 13 to
                // 16, for parameters (subtype 10) they are 11 to 14.
                FRow[13 + (FOrdinalSubType - 12)].AsBoolean = FDataType.FixedLength;
                FRow[14 + (FOrdinalSubType - 12)].AsBoolean = ComputeUnicode();
                FRow[15 + (FOrdinalSubType - 12)].AsBoolean = FDataType.Long;
                FRow[16 + (FOrdinalSubType - 12)].AsBoolean = FDataType.Unsigned;
            }
            // Skipped for parameters, which pass -1 for the default-value ordinal.
            if (FOrdinalDefaultValue >= 0)
            {
                FRow[FOrdinalDefaultValue].AsString = ComputeDefaultValue();
            }
            // Firebird stores scale as a negative number, so a source scale of -2 is reported as
            // 2.
            FRow[FOrdinalScale].AsInt32 = global::System.Math.Abs(FCursor[FOrdinalScale].AsInt32);
            result = true;
        }
        return result;
    }

    protected internal TDBXFirebirdTypeFilterCursor([In] TDBXFirebirdCustomMetaDataReader Provider, [In] string MetadataCollectionName, [In] TDBXValueType[] Columns, [In] TDBXTable Cursor, [In] int OrdinalTypeName, [In] int OrdinalFieldType, [In] int OrdinalSubType, [In] int OrdinalScale, [In] int OrdinalDefaultValue) : base(Provider.Context, MetadataCollectionName, Columns, Cursor)
    {
        FCustomProvider = Provider;
        FOrdinalTypeName = OrdinalTypeName;
        FOrdinalFieldType = OrdinalFieldType;
        FOrdinalSubType = OrdinalSubType;
        // The character-set column must directly follow the subtype column in the source query.
        FOrdinalCharSet = OrdinalSubType + 1;
        FOrdinalScale = OrdinalScale;
        FOrdinalDefaultValue = OrdinalDefaultValue;
        FRow = new TDBXSingleValueRow();
        // Row columns are copied from this cursor's columns, so FRow ordinals match the output
        // ordinals.
        FRow.Columns = CopyColumns();
    }

    protected internal override int FindStringSize([In] int Ordinal, [In] TDBXValueType[] SourceColumns)
    {
        int result;
        if (Ordinal == FOrdinalTypeName)
        {
            // Type names are built here, so a fixed width of 32 is reported instead of the source
            // column's size.
            result = 32;
        }
        else
        {
            result = base.FindStringSize(Ordinal, SourceColumns);
        }
        return result;
    }

    protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
    {
        TDBXWritableValue result;
        // Every ordinal from the subtype onward is rewritten in Next, plus the type name, default
        // and scale, so these come from FRow; all others pass through.
        if (Ordinal >= FOrdinalSubType || Ordinal == FOrdinalTypeName || Ordinal == FOrdinalDefaultValue || Ordinal == FOrdinalScale || Ordinal == FOrdinalSubType)
        {
            result = FRow[Ordinal];
        }
        else
        {
            result = base.GetWritableValue(Ordinal);
        }
        return result;
    }

    internal void ComputeDataType()
    {
        int I;
        short FieldTypeScaleLess = FCursor[FOrdinalFieldType].AsInt16;
        short FieldSubType = FCursor[FOrdinalSubType].AsInt16;
        short FieldScale = FCursor[FOrdinalScale].AsInt16;
        // Example: field type 8 (long), subtype 2, scale -2 gives 7, the DECIMAL slot.
        I = GetIBType(FieldTypeScaleLess, FieldSubType, FieldScale);
        TDBXDataTypeDescription[] localAllDataTypes = FCustomProvider.AllDataTypes;
        if (I >= 0)
        {
            // A result of -1 or out of range leaves FDataType null, which Next treats as an
            // unknown type.
            if (I < (localAllDataTypes != null ? localAllDataTypes.Length : 0))
            {
                FDataType = localAllDataTypes[I];
            }
        }
    }

    internal string ComputeTypeName()
    {
        string result;
        // Only the BLOB entry has DBX type 3; for it the name carries the source subtype, e.g.
        // subtype 1 gives "BLOB SUB_TYPE 1".
        if (FDataType.DbxDataType != 3)
        {
            result = FDataType.TypeName;
        }
        else
        {
            short FieldSubType = FCursor[FOrdinalSubType].AsInt16;
            result = string.Concat("BLOB SUB_TYPE ", SysUtils.IntToStr(FieldSubType));
        }
        return result;
    }

    internal bool ComputeUnicode()
    {
        bool result;
        // A null character set, as with non-text types, is reported as not Unicode.
        if (FCursor[FOrdinalCharSet].IsNull())
        {
            result = false;
        }
        else
        {
            short CharSet = FCursor[FOrdinalCharSet].AsInt16;
            switch (CharSet)
            {
                // Charset 0 follows the database default, decided by the reader's vendor property.
                case TDBXFirebirdCustomMetaDataReader.DefaultCharset:
                    result = FCustomProvider.FDefaultCharSetIsUnicode;
                    break;
                case TDBXFirebirdCustomMetaDataReader.CharsetUnicodeFss:
                case TDBXFirebirdCustomMetaDataReader.CharsetSjis208:
                case TDBXFirebirdCustomMetaDataReader.CharsetEucj208:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }
        }
        return result;
    }

    internal string ComputeDefaultValue()
    {
        string Value;
        string result;
        Value = null;
        if (!(FCursor[FOrdinalDefaultValue].IsNull()))
        {
            Value = SysUtils.Trim(FCursor[FOrdinalDefaultValue].AsString);
            // A default stored as "  DEFAULT 0 " is trimmed, then loses its prefix, giving "0"; a
            // null source stays null.
            if (DBXPlatform.StringStartsWith(Value, DefaultStringStart))
            {
                Value = Value.Substring(DefaultStringStart.Length);
            }
        }
        result = Value;
        return result;
    }

    internal int GetIBType([In] short FieldType, [In] short FieldSubType, [In] short FieldScale)
    {
        int result;
        // A negative scale marks an exact numeric stored in an integer or double type: subtype 2
        // gives DECIMAL (7) and any other subtype gives NUMERIC (6).
        if (FieldScale < 0)
        {
            switch (FieldType)
            {
                case (Tibase_const.FBlr_short):
                    return 6;
                case (Tibase_const.FBlr_long):
                    if (FieldSubType == 2)
                    {
                        return 7;
                    }
                    return 6;
                case (Tibase_const.FBlr_int64):
                    if (FieldSubType == 2)
                    {
                        return 7;
                    }
                    return 6;
                case (Tibase_const.FBlr_double):
                    return 6;
            }
        }
        // Returns a slot index in the provider's type table, or -1 for codes that have no slot.
        switch (FieldType)
        {
            case (Tibase_const.FBlr_short):
            {
                result = 3;
            }
            break;
            case (Tibase_const.FBlr_long):
            {
                result = 2;
            }
            break;
            case (Tibase_const.FBlr_double):
            case (Tibase_const.FBlr_d_float):
            {
                result = 5;
            }
            break;
            case (Tibase_const.FBlr_float):
            {
                result = 4;
            }
            break;
            case (Tibase_const.FBlr_text):
            {
                result = 0;
            }
            break;
            case (Tibase_const.FBlr_varying):
            {
                result = 1;
            }
            break;
            case (Tibase_const.FBlr_timestamp):
            {
                result = 10;
            }
            break;
            case (Tibase_const.FBlr_sql_time):
            {
                result = 9;
            }
            break;
            case (Tibase_const.FBlr_sql_date):
            {
                result = 8;
            }
            break;
            // With zero scale an int64 still honours the subtype: 2 gives DECIMAL, 1 gives
            // NUMERIC, otherwise BIGINT.
            case (Tibase_const.FBlr_int64):
            {
                if (FieldSubType == 2)
                {
                    result = 7;
                }
                else
                {
                    if (FieldSubType == 1)
                    {
                        result = 6;
                    }
                    else
                    {
                        result = 12;
                    }
                }
            }
            break;
            // The blob code 261 does not fit in a byte, so it is declared ushort and cast to short
            // to match the switch type.
            case ((short)Tibase_const.FBlr_blob):
            {
                result = 11;
            }
            break;
            // Quad values and any unlisted code get -1, so the row's type columns are nulled.
            case (Tibase_const.FBlr_quad):
            {
                result = -1;
            }
            break;
            default:
            {
                result = -1;
            }
            break;
        }
        return result;
    }

    public partial class Tibase_const
    {
        /// <summary>
        /// Engine type codes read from the metadata field-type column and matched in GetIBType.
        /// </summary>
        public const byte FBlr_text = (byte)(14);
        public const byte FBlr_text2 = (byte)(15);
        public const byte FBlr_short = (byte)(7);
        public const byte FBlr_long = (byte)(8);
        public const byte FBlr_quad = (byte)(9);
        public const byte FBlr_int64 = (byte)(16);
        public const byte FBlr_float = (byte)(10);
        public const byte FBlr_double = (byte)(27);
        public const byte FBlr_d_float = (byte)(11);
        public const byte FBlr_timestamp = (byte)(35);
        public const byte FBlr_varying = (byte)(37);
        public const byte FBlr_varying2 = (byte)(38);
        public const ushort FBlr_blob = (ushort)(261);
        public const byte FBlr_cstring = (byte)(40);
        public const byte FBlr_cstring2 = (byte)(41);
        public const byte FBlr_blob_id = (byte)(45);
        public const byte FBlr_sql_date = (byte)(12);
        public const byte FBlr_sql_time = (byte)(13);

        public Tibase_const()
        {
        }
    }
}}
