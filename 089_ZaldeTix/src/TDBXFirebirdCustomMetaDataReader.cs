/*
 * Supplies Firebird column and procedure-parameter metadata to the DBX metadata layer. Each fetch
 * method runs the provider's SQL through the context with catalog, schema and object-name
 * parameters, then wraps the resulting cursor in a TDBXFirebirdTypeFilterCursor. That wrapper is
 * told which source ordinals hold the field type, subtype, scale and default value. The filter
 * cursor maps raw engine type codes onto the lazily built type table returned by AllDataTypes.
 * SetContext must run before that table is first built, because the Unicode vendor setting is
 * baked into the CHAR and VARCHAR entries and the table is then cached.
 */
namespace ZaldeTix
{
using System.ComponentModel;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;

[TUnitName("ZaldeTix.DBXFirebirdMetaDataReader")]
public partial class TDBXFirebirdCustomMetaDataReader : TDBXBaseMetaDataReader
{
    /// <summary>
    /// Set by SetContext only when the UnicodeEncoding vendor property is exactly "true"; read
    /// directly by the filter cursor when a column uses the default character set.
    /// </summary>
    public bool FDefaultCharSetIsUnicode;
    /// <summary>
    /// Cached type table, null until GetAllDataTypes first runs; indexed by the
    /// CharType..BigintType constants and released in Dispose.
    /// </summary>
    internal TDBXDataTypeDescription[] FAlltypes;
    /// <summary>
    /// Either a double quote or an empty string, decided in SetContext; serves as prefix, suffix
    /// and quote character alike.
    /// </summary>
    internal string FQuoteChar;
    /// <summary>
    /// Slot indexes into the type table; GetIBType in the filter cursor returns these same numbers,
    /// so the two must stay in step.
    /// </summary>
    public const byte CharType = (byte)0;
    public const byte VarcharType = (byte)1;
    public const byte IntegerType = (byte)2;
    public const byte SmallintType = (byte)3;
    public const byte FloatType = (byte)4;
    public const byte DoubleType = (byte)5;
    public const byte NumericType = (byte)6;
    public const byte DecimalType = (byte)7;
    public const byte DateType = (byte)8;
    public const byte TimeType = (byte)9;
    public const byte TimestampType = (byte)10;
    public const byte BlobType = (byte)11;
    public const byte BigintType = (byte)12;
    /// <summary>
    /// Character-set ids tested by the filter cursor: 0 defers to the vendor Unicode setting, while
    /// 3, 5 and 6 are always reported as Unicode.
    /// </summary>
    public const byte DefaultCharset = (byte)0;
    public const byte CharsetUnicodeFss = (byte)3;
    public const byte CharsetSjis208 = (byte)5;
    public const byte CharsetEucj208 = (byte)6;
    /// <summary>
    /// Length of the type table; must be one more than the highest slot constant, BigintType = 12.
    /// </summary>
    internal const byte TypesCount = (byte)13;
    internal const string DefaultStringStart = "DEFAULT ";
    internal const string DefaultCharsetIsUnicode = "UnicodeEncoding";
    internal const string QuoteCharacterEnabled = "QuoteCharEnabled";
    /// <summary>
    /// Source-cursor ordinals handed to the filter cursor; the field-type ordinal also serves as
    /// the type-name ordinal, so the computed name replaces the raw type code in that column.
    /// </summary>
    internal const byte ColumnsFieldType = (byte)4;
    internal const byte ColumnsSubtype = (byte)12;
    internal const byte ParametersFieldType = (byte)5;
    internal const byte ParametersSubtype = (byte)10;

    [TIdentifier("Destroy")]
    public override void Dispose()
    {
        if (!Disposed_)
        {
            // Frees the cached descriptions before the base teardown; each instance is disposed
            // only once because of the Disposed_ guard.
            DBXPlatform.FreeObjectArray(FAlltypes);
            base.Dispose();
            Disposed_ = true;
        }
    }

    public override TDBXTable FetchColumns([In] string Catalog, [In] string Schema, [In] string Table)
    {
        string[] _params = new string[] {"CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME"};
        string[] values = new string[] {Catalog, Schema, Table};
        TDBXTable cursor = Context.ExecuteQuery(SqlForColumns, _params, values);
        TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
        // Columns: type name and field type at 4, subtype at 12 (so character set at 13), scale at
        // 6 and default value at 8.
        TDBXCustomMetaDataTable result = new TDBXFirebirdTypeFilterCursor(this, "Columns", columns, cursor, ColumnsFieldType, ColumnsFieldType, ColumnsSubtype, 6, 8);
        return result;
    }

    public override TDBXTable FetchProcedureParameters([In] string Catalog, [In] string Schema, [In] string Procedure, [In] string Parameter)
    {
        string[] _params = new string[] {"CATALOG_NAME", "SCHEMA_NAME", "PROCEDURE_NAME", "PARAMETER_NAME"};
        string[] values = new string[] {Catalog, Schema, Procedure, Parameter};
        TDBXTable cursor = Context.ExecuteQuery(SqlForProcedureParameters, _params, values);
        TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
        // Parameters: type at 5, subtype at 10 (character set at 11), scale at 7; -1 means there
        // is no default-value column to rewrite.
        TDBXCustomMetaDataTable result = new TDBXFirebirdTypeFilterCursor(this, "ProcedureParameters", columns, cursor, ParametersFieldType, ParametersFieldType, ParametersSubtype, 7, -1);
        return result;
    }

    protected internal override void SetContext([In] TDBXProviderContext Context)
    {
        base.SetContext(Context);
        // An ordinal comparison, so "True" or "TRUE" leaves the flag false.
        FDefaultCharSetIsUnicode = string.CompareOrdinal(Context.GetVendorProperty(DefaultCharsetIsUnicode), "true") == 0;
        // With quoting disabled every quote accessor returns an empty string, leaving identifiers
        // unquoted.
        FQuoteChar = DBXPlatform.C_Conditional(string.CompareOrdinal(Context.GetVendorProperty(QuoteCharacterEnabled), "true") == 0, "\"", "");
    }

    protected internal virtual bool IsDefaultCharSetUnicode()
    {
        bool result = FDefaultCharSetIsUnicode;
        return result;
    }

    protected internal override string GetSqlIdentifierQuotePrefix()
    {
        string result = FQuoteChar;
        return result;
    }

    protected internal override string GetSqlIdentifierQuoteSuffix()
    {
        string result = FQuoteChar;
        return result;
    }

    protected internal override string GetSqlIdentifierQuoteChar()
    {
        string result = FQuoteChar;
        return result;
    }

    protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
    {
        // Read for its side effect: it forces the lazy table to be built so FAlltypes is filled
        // before it is copied.
        TDBXDataTypeDescription[] _t = AllDataTypes;
        TDBXDataTypeDescription[] localFAlltypes = FAlltypes;
        int localLength = (localFAlltypes != null) ? localFAlltypes.Length : 0;
        // Returns fresh copies made with the copy constructor, so callers can change or free them
        // without touching the cached table.
        TDBXDataTypeDescription[] @in = new TDBXDataTypeDescription[localLength];
        for (int index = 0; index < @in.Length; index++)
        {
            @in[index] = new TDBXDataTypeDescription(FAlltypes[index]);
        }
        TDBXDataTypeDescription[] result = @in;
        return result;
    }

    protected internal virtual TDBXDataTypeDescription[] GetAllDataTypes()
    {
        // Built once; later changes to FDefaultCharSetIsUnicode have no effect on the table after
        // this point.
        if (FAlltypes == null)
        {
            // Type code shared by CHAR and VARCHAR: 1 normally, 26 when the default character set
            // is Unicode.
            int _char = 1;
            if (FDefaultCharSetIsUnicode)
            {
                _char = 26;
            }
            // Slots are filled by constant index rather than position, so all 13 entries must be
            // assigned here.
            TDBXDataTypeDescription[] types = new TDBXDataTypeDescription[TypesCount];
            types[CharType] = new TDBXDataTypeDescription("CHAR", _char, 32768, "CHAR({0})", "Precision", -1, -1, (string)null, (string)null, (string)null, (string)null, 9158);
            types[VarcharType] = new TDBXDataTypeDescription("VARCHAR", _char, 32678, "VARCHAR({0})", "Precision", -1, -1, (string)null, (string)null, (string)null, (string)null, 9154);
            types[IntegerType] = new TDBXDataTypeDescription("INTEGER", 6, 10, "INTEGER", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 214);
            types[SmallintType] = new TDBXDataTypeDescription("SMALLINT", 5, 5, "SMALLINT", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 214);
            types[FloatType] = new TDBXDataTypeDescription("FLOAT", 27, 53, "FLOAT({0})", "Precision", -1, -1, (string)null, (string)null, (string)null, (string)null, 196);
            types[DoubleType] = new TDBXDataTypeDescription("DOUBLE PRECISION", 7, 53, "DOUBLE PRECISION", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 196);
            types[NumericType] = new TDBXDataTypeDescription("NUMERIC", 8, 18, "NUMERIC({0}, {1})", "Precision, Scale", 18, 0, (string)null, (string)null, (string)null, (string)null, 212);
            types[DecimalType] = new TDBXDataTypeDescription("DECIMAL", 8, 18, "DECIMAL({0}, {1})", "Precision, Scale", 18, 0, (string)null, (string)null, (string)null, (string)null, 726);
            types[DateType] = new TDBXDataTypeDescription("DATE", 2, 0, "DATE", (string)null, -1, -1, "\'", "\'", (string)null, (string)null, 198);
            types[TimeType] = new TDBXDataTypeDescription("TIME", 10, 0, "TIME", (string)null, -1, -1, "\'", "\'", (string)null, (string)null, 196);
            types[TimestampType] = new TDBXDataTypeDescription("TIMESTAMP", 24, 0, "TIMESTAMP", (string)null, -1, -1, "\'", "\'", (string)null, (string)null, 198);
            types[BlobType] = new TDBXDataTypeDescription("BLOB", 3, 2147483647, "BLOB", "Precision", -1, -1, "\'", "\'", (string)null, (string)null, 41570);
            types[BigintType] = new TDBXDataTypeDescription("BIGINT", 18, 19, "BIGINT", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 214);
            FAlltypes = types;
        }
        TDBXDataTypeDescription[] result = FAlltypes;
        return result;
    }

    [Browsable(false)]
    public bool DefaultCharSetUnicode
    {
        get
        {
            bool result = IsDefaultCharSetUnicode();
            return result;
        }
    }

    [Browsable(false)]
    public TDBXDataTypeDescription[] AllDataTypes
    {
        get
        {
            TDBXDataTypeDescription[] result = GetAllDataTypes();
            return result;
        }
    }

    public TDBXFirebirdCustomMetaDataReader()
    {
    }
}}
