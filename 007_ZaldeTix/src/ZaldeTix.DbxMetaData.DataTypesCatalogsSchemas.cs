/*
 * Defines typed ADO.NET tables and rows for metadata results: a row type with one typed property
 * per data type attribute, and table/row pairs for catalog names and for catalog/schema name
 * pairs. Each table builds its string columns in InitClass during construction and keeps them in
 * fields. Each row caches its owning table when it is built and reaches its cells through that
 * table's column properties. Getters cast the stored cell directly, so callers check the matching
 * Is...Null method before reading a column that may hold DBNull. Clone rebinds the column fields
 * by name through InitVariables, and every static constructor runs the storage unit's class
 * constructor first.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;


using Elrevia.Delphi.Units;

namespace ZaldeTix
{
 
[TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TDataTypesRow : DataRow
{

    /// <summary>
    /// Owning table, cast once at construction; every accessor below reaches its column object
    /// through it. If the row belongs to a table that is not a TDataTypesTable, the cast leaves
    /// this null and each accessor fails with a NullReferenceException.
    /// </summary>
    internal TDataTypesTable FTableDataTypes;

    /// <summary>
    /// The base constructor has already attached the row to its table, so Table can be read here.
    /// The table calls this when it creates rows from its builder.
    /// </summary>
    public TDataTypesRow(DataRowBuilder Builder) : base(Builder)
    {
        this.FTableDataTypes = this.Table as TDataTypesTable;
    }

    /// <summary>
    /// Runs at most once per type, before the first row of this type is built or any of its static
    /// members is used.
    /// </summary>
    static TDataTypesRow()
    {
        //The static initializer causes the referenced assembly to be initialized.
        RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }

    /// <summary>
    /// Returns true when the cell holds DBNull. Call this before the matching getter, because the
    /// getters cast without checking and do not map DBNull to null or false.
    /// </summary>
    public bool IsTypeNameNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.TypeNameColumn);
        return Result;
    }

    /// <summary>
    /// Stores DBNull.Value in the cell. Afterwards IsTypeNameNull returns true and reading TypeName
    /// throws InvalidCastException until a real value is set again. Each Set...Null method below
    /// follows the same pattern for its own column.
    /// </summary>
    public void SetTypeNameNull()
    {
        this[this.FTableDataTypes.TypeNameColumn] = System.DBNull.Value;
    }

    public bool IsDbxDataTypeNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.DbxDataTypeColumn);
        return Result;
    }

    public void SetDbxDataTypeNull()
    {
        this[this.FTableDataTypes.DbxDataTypeColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Tests the same DBNull condition as the other checks. It is the only way to detect a missing
    /// size, because the long getter cannot represent one.
    /// </summary>
    public bool IsColumnSizeNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.ColumnSizeColumn);
        return Result;
    }

    public void SetColumnSizeNull()
    {
        this[this.FTableDataTypes.ColumnSizeColumn] = System.DBNull.Value;
    }

    public bool IsCreateFormatNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.CreateFormatColumn);
        return Result;
    }

    public void SetCreateFormatNull()
    {
        this[this.FTableDataTypes.CreateFormatColumn] = System.DBNull.Value;
    }

    public bool IsCreateParametersNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.CreateParametersColumn);
        return Result;
    }

    public void SetCreateParametersNull()
    {
        this[this.FTableDataTypes.CreateParametersColumn] = System.DBNull.Value;
    }

    public bool IsDataTypeNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.DataTypeColumn);
        return Result;
    }

    public void SetDataTypeNull()
    {
        this[this.FTableDataTypes.DataTypeColumn] = System.DBNull.Value;
    }

    public bool IsIsAutoIncrementableNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsAutoIncrementableColumn);
        return Result;
    }

    public void SetIsAutoIncrementableNull()
    {
        this[this.FTableDataTypes.IsAutoIncrementableColumn] = System.DBNull.Value;
    }

    public bool IsIsBestMatchNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsBestMatchColumn);
        return Result;
    }

    public void SetIsBestMatchNull()
    {
        this[this.FTableDataTypes.IsBestMatchColumn] = System.DBNull.Value;
    }

    public bool IsIsCaseSensitiveNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsCaseSensitiveColumn);
        return Result;
    }

    public void SetIsCaseSensitiveNull()
    {
        this[this.FTableDataTypes.IsCaseSensitiveColumn] = System.DBNull.Value;
    }

    public bool IsIsFixedLengthNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsFixedLengthColumn);
        return Result;
    }

    public void SetIsFixedLengthNull()
    {
        this[this.FTableDataTypes.IsFixedLengthColumn] = System.DBNull.Value;
    }

    public bool IsIsFixedPrecisionScaleNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsFixedPrecisionScaleColumn);
        return Result;
    }

    public void SetIsFixedPrecisionScaleNull()
    {
        this[this.FTableDataTypes.IsFixedPrecisionScaleColumn] = System.DBNull.Value;
    }

    public bool IsIsLongNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsLongColumn);
        return Result;
    }

    public void SetIsLongNull()
    {
        this[this.FTableDataTypes.IsLongColumn] = System.DBNull.Value;
    }

    public bool IsIsNullableNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsNullableColumn);
        return Result;
    }

    public void SetIsNullableNull()
    {
        this[this.FTableDataTypes.IsNullableColumn] = System.DBNull.Value;
    }

    public bool IsIsSearchableNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsSearchableColumn);
        return Result;
    }

    public void SetIsSearchableNull()
    {
        this[this.FTableDataTypes.IsSearchableColumn] = System.DBNull.Value;
    }

    public bool IsIsSearchableWithLikeNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsSearchableWithLikeColumn);
        return Result;
    }

    public void SetIsSearchableWithLikeNull()
    {
        this[this.FTableDataTypes.IsSearchableWithLikeColumn] = System.DBNull.Value;
    }

    public bool IsIsUnsignedNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsUnsignedColumn);
        return Result;
    }

    public void SetIsUnsignedNull()
    {
        this[this.FTableDataTypes.IsUnsignedColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// A null scale shows up only here. Reading MaximumScale on such a row throws instead of
    /// returning zero.
    /// </summary>
    public bool IsMaximumScaleNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.MaximumScaleColumn);
        return Result;
    }

    public void SetMaximumScaleNull()
    {
        this[this.FTableDataTypes.MaximumScaleColumn] = System.DBNull.Value;
    }

    public bool IsMinimumScaleNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.MinimumScaleColumn);
        return Result;
    }

    public void SetMinimumScaleNull()
    {
        this[this.FTableDataTypes.MinimumScaleColumn] = System.DBNull.Value;
    }

    public bool IsIsConcurrencyTypeNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsConcurrencyTypeColumn);
        return Result;
    }

    public void SetIsConcurrencyTypeNull()
    {
        this[this.FTableDataTypes.IsConcurrencyTypeColumn] = System.DBNull.Value;
    }

    public bool IsMaximumVersionNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.MaximumVersionColumn);
        return Result;
    }

    public void SetMaximumVersionNull()
    {
        this[this.FTableDataTypes.MaximumVersionColumn] = System.DBNull.Value;
    }

    public bool IsMinimumVersionNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.MinimumVersionColumn);
        return Result;
    }

    public void SetMinimumVersionNull()
    {
        this[this.FTableDataTypes.MinimumVersionColumn] = System.DBNull.Value;
    }

    public bool IsIsLiteralSupportedNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsLiteralSupportedColumn);
        return Result;
    }

    public void SetIsLiteralSupportedNull()
    {
        this[this.FTableDataTypes.IsLiteralSupportedColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// An empty prefix string and a DBNull prefix differ: this returns false for "", and true only
    /// for DBNull.
    /// </summary>
    public bool IsLiteralPrefixNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.LiteralPrefixColumn);
        return Result;
    }

    public void SetLiteralPrefixNull()
    {
        this[this.FTableDataTypes.LiteralPrefixColumn] = System.DBNull.Value;
    }

    public bool IsLiteralSuffixNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.LiteralSuffixColumn);
        return Result;
    }

    public void SetLiteralSuffixNull()
    {
        this[this.FTableDataTypes.LiteralSuffixColumn] = System.DBNull.Value;
    }

    public bool IsIsUnicodeNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.IsUnicodeColumn);
        return Result;
    }

    public void SetIsUnicodeNull()
    {
        this[this.FTableDataTypes.IsUnicodeColumn] = System.DBNull.Value;
    }

    public bool IsProviderDbTypeNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableDataTypes.ProviderDbTypeColumn);
        return Result;
    }

    public void SetProviderDbTypeNull()
    {
        this[this.FTableDataTypes.ProviderDbTypeColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Reads the cell through the DataRow indexer and casts it to string. A DBNull cell throws
    /// InvalidCastException here rather than yielding null. Being protected internal, this is
    /// reachable from this assembly and from derived types, while outside code uses the TypeName
    /// property.
    /// </summary>
    protected internal string GetTypeName()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.TypeNameColumn]));
        return Result;
    }

    /// <summary>
    /// Writes through the DataRow indexer, so the table's column type conversion and
    /// column-changing events apply. Inside BeginEdit the value stays proposed until EndEdit.
    /// </summary>
    protected internal void SetTypeName(string NewValue)
    {
        this[this.FTableDataTypes.TypeNameColumn] = NewValue;
    }

    /// <summary>
    /// The cast unboxes, so the cell must hold exactly an Int32. A boxed value of another integer
    /// type throws InvalidCastException even when its number would fit.
    /// </summary>
    protected internal int GetDbxDataType()
    {
        int Result;
        Result = ((int)(this[this.FTableDataTypes.DbxDataTypeColumn]));
        return Result;
    }

    /// <summary>
    /// The int is boxed on assignment, and the DataRow converts it to the column's declared type
    /// when that type differs.
    /// </summary>
    protected internal void SetDbxDataType(int NewValue)
    {
        this[this.FTableDataTypes.DbxDataTypeColumn] = NewValue;
    }

    /// <summary>
    /// Unboxes to long. A cell holding a boxed Int64 of 4096 returns 4096, but a cell holding a
    /// boxed Int32 of 4096 throws InvalidCastException, because unboxing does not widen.
    /// </summary>
    protected internal long GetColumnSize()
    {
        long Result;
        Result = ((long)(this[this.FTableDataTypes.ColumnSizeColumn]));
        return Result;
    }

    /// <summary>
    /// The long is stored boxed. Reading it back through GetColumnSize works only while the column
    /// keeps Int64 values.
    /// </summary>
    protected internal void SetColumnSize(long NewValue)
    {
        this[this.FTableDataTypes.ColumnSizeColumn] = NewValue;
    }

    protected internal string GetCreateFormat()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.CreateFormatColumn]));
        return Result;
    }

    protected internal void SetCreateFormat(string NewValue)
    {
        this[this.FTableDataTypes.CreateFormatColumn] = NewValue;
    }

    protected internal string GetCreateParameters()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.CreateParametersColumn]));
        return Result;
    }

    protected internal void SetCreateParameters(string NewValue)
    {
        this[this.FTableDataTypes.CreateParametersColumn] = NewValue;
    }

    protected internal string GetDataType()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.DataTypeColumn]));
        return Result;
    }

    protected internal void SetDataType(string NewValue)
    {
        this[this.FTableDataTypes.DataTypeColumn] = NewValue;
    }

    /// <summary>
    /// For a DBNull cell the bool cast throws rather than reporting false. Use
    /// IsIsAutoIncrementableNull to tell "unknown" apart from false.
    /// </summary>
    protected internal bool GetIsAutoIncrementable()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsAutoIncrementableColumn]));
        return Result;
    }

    protected internal void SetIsAutoIncrementable(bool NewValue)
    {
        this[this.FTableDataTypes.IsAutoIncrementableColumn] = NewValue;
    }

    /// <summary>
    /// Like the other bool getters, this exposes only true or false, so a row with no recorded
    /// value must be screened with IsIsBestMatchNull first.
    /// </summary>
    protected internal bool GetIsBestMatch()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsBestMatchColumn]));
        return Result;
    }

    protected internal void SetIsBestMatch(bool NewValue)
    {
        this[this.FTableDataTypes.IsBestMatchColumn] = NewValue;
    }

    protected internal bool GetIsCaseSensitive()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsCaseSensitiveColumn]));
        return Result;
    }

    protected internal void SetIsCaseSensitive(bool NewValue)
    {
        this[this.FTableDataTypes.IsCaseSensitiveColumn] = NewValue;
    }

    protected internal bool GetIsFixedLength()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsFixedLengthColumn]));
        return Result;
    }

    protected internal void SetIsFixedLength(bool NewValue)
    {
        this[this.FTableDataTypes.IsFixedLengthColumn] = NewValue;
    }

    protected internal bool GetIsFixedPrecisionScale()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsFixedPrecisionScaleColumn]));
        return Result;
    }

    protected internal void SetIsFixedPrecisionScale(bool NewValue)
    {
        this[this.FTableDataTypes.IsFixedPrecisionScaleColumn] = NewValue;
    }

    protected internal bool GetIsLong()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsLongColumn]));
        return Result;
    }

    protected internal void SetIsLong(bool NewValue)
    {
        this[this.FTableDataTypes.IsLongColumn] = NewValue;
    }

    protected internal bool GetIsNullable()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsNullableColumn]));
        return Result;
    }

    protected internal void SetIsNullable(bool NewValue)
    {
        this[this.FTableDataTypes.IsNullableColumn] = NewValue;
    }

    protected internal bool GetIsSearchable()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsSearchableColumn]));
        return Result;
    }

    protected internal void SetIsSearchable(bool NewValue)
    {
        this[this.FTableDataTypes.IsSearchableColumn] = NewValue;
    }

    protected internal bool GetIsSearchableWithLike()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsSearchableWithLikeColumn]));
        return Result;
    }

    protected internal void SetIsSearchableWithLike(bool NewValue)
    {
        this[this.FTableDataTypes.IsSearchableWithLikeColumn] = NewValue;
    }

    protected internal bool GetIsUnsigned()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsUnsignedColumn]));
        return Result;
    }

    protected internal void SetIsUnsigned(bool NewValue)
    {
        this[this.FTableDataTypes.IsUnsignedColumn] = NewValue;
    }

    /// <summary>
    /// Unboxes to short. A stored Int16 of 38 returns 38, while a wider integer stored in the cell
    /// throws InvalidCastException.
    /// </summary>
    protected internal short GetMaximumScale()
    {
        short Result;
        Result = ((short)(this[this.FTableDataTypes.MaximumScaleColumn]));
        return Result;
    }

    protected internal void SetMaximumScale(short NewValue)
    {
        this[this.FTableDataTypes.MaximumScaleColumn] = NewValue;
    }

    protected internal short GetMinimumScale()
    {
        short Result;
        Result = ((short)(this[this.FTableDataTypes.MinimumScaleColumn]));
        return Result;
    }

    /// <summary>
    /// A short argument limits the value to -32768 through 32767 before it reaches the column.
    /// </summary>
    protected internal void SetMinimumScale(short NewValue)
    {
        this[this.FTableDataTypes.MinimumScaleColumn] = NewValue;
    }

    protected internal bool GetIsConcurrencyType()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsConcurrencyTypeColumn]));
        return Result;
    }

    protected internal void SetIsConcurrencyType(bool NewValue)
    {
        this[this.FTableDataTypes.IsConcurrencyTypeColumn] = NewValue;
    }

    /// <summary>
    /// Returns the stored text unchanged. No parsing or comparison of version strings happens at
    /// this level.
    /// </summary>
    protected internal string GetMaximumVersion()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.MaximumVersionColumn]));
        return Result;
    }

    protected internal void SetMaximumVersion(string NewValue)
    {
        this[this.FTableDataTypes.MaximumVersionColumn] = NewValue;
    }

    protected internal string GetMinimumVersion()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.MinimumVersionColumn]));
        return Result;
    }

    protected internal void SetMinimumVersion(string NewValue)
    {
        this[this.FTableDataTypes.MinimumVersionColumn] = NewValue;
    }

    protected internal bool GetIsLiteralSupported()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsLiteralSupportedColumn]));
        return Result;
    }

    protected internal void SetIsLiteralSupported(bool NewValue)
    {
        this[this.FTableDataTypes.IsLiteralSupportedColumn] = NewValue;
    }

    /// <summary>
    /// Returns the prefix exactly as stored, including an empty string, with no trimming or
    /// substitution.
    /// </summary>
    protected internal string GetLiteralPrefix()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.LiteralPrefixColumn]));
        return Result;
    }

    protected internal void SetLiteralPrefix(string NewValue)
    {
        this[this.FTableDataTypes.LiteralPrefixColumn] = NewValue;
    }

    protected internal string GetLiteralSuffix()
    {
        string Result;
        Result = ((string)(this[this.FTableDataTypes.LiteralSuffixColumn]));
        return Result;
    }

    protected internal void SetLiteralSuffix(string NewValue)
    {
        this[this.FTableDataTypes.LiteralSuffixColumn] = NewValue;
    }

    protected internal bool GetIsUnicode()
    {
        bool Result;
        Result = ((bool)(this[this.FTableDataTypes.IsUnicodeColumn]));
        return Result;
    }

    protected internal void SetIsUnicode(bool NewValue)
    {
        this[this.FTableDataTypes.IsUnicodeColumn] = NewValue;
    }

    /// <summary>
    /// Same exact-type unboxing rule as GetDbxDataType: the cell must hold an Int32.
    /// </summary>
    protected internal int GetProviderDbType()
    {
        int Result;
        Result = ((int)(this[this.FTableDataTypes.ProviderDbTypeColumn]));
        return Result;
    }

    protected internal void SetProviderDbType(int NewValue)
    {
        this[this.FTableDataTypes.ProviderDbTypeColumn] = NewValue;
    }

    /// <summary>
    /// Browsable(false) hides the property from design-time property browsers. Each property
    /// forwards to its Get/Set pair, so the DBNull cast rule applies to property reads too.
    /// </summary>
    [Browsable(false)]
    public string TypeName
    {
        get
        {
            string Result;
            Result = this.GetTypeName();
            return Result;
        }

        set
        {
            this.SetTypeName(value);
        }
    }

    [Browsable(false)]
    public int DbxDataType
    {
        get
        {
            int Result;
            Result = this.GetDbxDataType();
            return Result;
        }

        set
        {
            this.SetDbxDataType(value);
        }
    }

    /// <summary>
    /// Read access throws InvalidCastException for a DBNull size. Check IsColumnSizeNull before
    /// using the value.
    /// </summary>
    [Browsable(false)]
    public long ColumnSize
    {
        get
        {
            long Result;
            Result = this.GetColumnSize();
            return Result;
        }

        set
        {
            this.SetColumnSize(value);
        }
    }

    [Browsable(false)]
    public string CreateFormat
    {
        get
        {
            string Result;
            Result = this.GetCreateFormat();
            return Result;
        }

        set
        {
            this.SetCreateFormat(value);
        }
    }

    [Browsable(false)]
    public string CreateParameters
    {
        get
        {
            string Result;
            Result = this.GetCreateParameters();
            return Result;
        }

        set
        {
            this.SetCreateParameters(value);
        }
    }

    [Browsable(false)]
    public string DataType
    {
        get
        {
            string Result;
            Result = this.GetDataType();
            return Result;
        }

        set
        {
            this.SetDataType(value);
        }
    }

    [Browsable(false)]
    public bool IsAutoIncrementable
    {
        get
        {
            bool Result;
            Result = this.GetIsAutoIncrementable();
            return Result;
        }

        set
        {
            this.SetIsAutoIncrementable(value);
        }
    }

    [Browsable(false)]
    public bool IsBestMatch
    {
        get
        {
            bool Result;
            Result = this.GetIsBestMatch();
            return Result;
        }

        set
        {
            this.SetIsBestMatch(value);
        }
    }

    [Browsable(false)]
    public bool IsCaseSensitive
    {
        get
        {
            bool Result;
            Result = this.GetIsCaseSensitive();
            return Result;
        }

        set
        {
            this.SetIsCaseSensitive(value);
        }
    }

    [Browsable(false)]
    public bool IsFixedLength
    {
        get
        {
            bool Result;
            Result = this.GetIsFixedLength();
            return Result;
        }

        set
        {
            this.SetIsFixedLength(value);
        }
    }

    [Browsable(false)]
    public bool IsFixedPrecisionScale
    {
        get
        {
            bool Result;
            Result = this.GetIsFixedPrecisionScale();
            return Result;
        }

        set
        {
            this.SetIsFixedPrecisionScale(value);
        }
    }

    [Browsable(false)]
    public bool IsLong
    {
        get
        {
            bool Result;
            Result = this.GetIsLong();
            return Result;
        }

        set
        {
            this.SetIsLong(value);
        }
    }

    [Browsable(false)]
    public bool IsNullable
    {
        get
        {
            bool Result;
            Result = this.GetIsNullable();
            return Result;
        }

        set
        {
            this.SetIsNullable(value);
        }
    }

    [Browsable(false)]
    public bool IsSearchable
    {
        get
        {
            bool Result;
            Result = this.GetIsSearchable();
            return Result;
        }

        set
        {
            this.SetIsSearchable(value);
        }
    }

    [Browsable(false)]
    public bool IsSearchableWithLike
    {
        get
        {
            bool Result;
            Result = this.GetIsSearchableWithLike();
            return Result;
        }

        set
        {
            this.SetIsSearchableWithLike(value);
        }
    }

    [Browsable(false)]
    public bool IsUnsigned
    {
        get
        {
            bool Result;
            Result = this.GetIsUnsigned();
            return Result;
        }

        set
        {
            this.SetIsUnsigned(value);
        }
    }

    /// <summary>
    /// The value passes through GetMaximumScale, so a column storing anything other than Int16
    /// makes this getter throw.
    /// </summary>
    [Browsable(false)]
    public short MaximumScale
    {
        get
        {
            short Result;
            Result = this.GetMaximumScale();
            return Result;
        }

        set
        {
            this.SetMaximumScale(value);
        }
    }

    [Browsable(false)]
    public short MinimumScale
    {
        get
        {
            short Result;
            Result = this.GetMinimumScale();
            return Result;
        }

        set
        {
            this.SetMinimumScale(value);
        }
    }

    [Browsable(false)]
    public bool IsConcurrencyType
    {
        get
        {
            bool Result;
            Result = this.GetIsConcurrencyType();
            return Result;
        }

        set
        {
            this.SetIsConcurrencyType(value);
        }
    }

    [Browsable(false)]
    public string MaximumVersion
    {
        get
        {
            string Result;
            Result = this.GetMaximumVersion();
            return Result;
        }

        set
        {
            this.SetMaximumVersion(value);
        }
    }

    [Browsable(false)]
    public string MinimumVersion
    {
        get
        {
            string Result;
            Result = this.GetMinimumVersion();
            return Result;
        }

        set
        {
            this.SetMinimumVersion(value);
        }
    }

    [Browsable(false)]
    public bool IsLiteralSupported
    {
        get
        {
            bool Result;
            Result = this.GetIsLiteralSupported();
            return Result;
        }

        set
        {
            this.SetIsLiteralSupported(value);
        }
    }

    [Browsable(false)]
    public string LiteralPrefix
    {
        get
        {
            string Result;
            Result = this.GetLiteralPrefix();
            return Result;
        }

        set
        {
            this.SetLiteralPrefix(value);
        }
    }

    [Browsable(false)]
    public string LiteralSuffix
    {
        get
        {
            string Result;
            Result = this.GetLiteralSuffix();
            return Result;
        }

        set
        {
            this.SetLiteralSuffix(value);
        }
    }

    /// <summary>
    /// Reads and writes the bool cell through GetIsUnicode and SetIsUnicode, with the same DBNull
    /// rule.
    /// </summary>
    [Browsable(false)]
    public bool IsUnicode
    {
        get
        {
            bool Result;
            Result = this.GetIsUnicode();
            return Result;
        }

        set
        {
            this.SetIsUnicode(value);
        }
    }

    /// <summary>
    /// Exposes the integer exactly as stored. This class applies no mapping or validation to it.
    /// </summary>
    [Browsable(false)]
    public int ProviderDbType
    {
        get
        {
            int Result;
            Result = this.GetProviderDbType();
            return Result;
        }

        set
        {
            this.SetProviderDbType(value);
        }
    }
}
}
namespace ZaldeTix
{
 
[TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TCatalogsTable : DataTable
{

    /// <summary>
    /// TCatalogsTable is a one-column table of catalog names. This field holds the CatalogName
    /// column created by InitClass and is rebound by name in InitVariables when the table is
    /// cloned.
    /// </summary>
    internal DataColumn FColumnCatalogName;

    /// <summary>
    /// TableName is set before the columns exist. BeginInit and EndInit bracket InitClass so the
    /// column additions happen in initialization mode and are committed together.
    /// </summary>
    public TCatalogsTable()
    {
        this.TableName = "Catalogs";
        this.BeginInit();
        this.InitClass();
        this.EndInit();
    }

    /// <summary>
    /// Runs at most once, before the first table of this type is constructed.
    /// </summary>
    static TCatalogsTable()
    {
        //The static initializer causes the referenced assembly to be initialized.
        RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }

    /// <summary>
    /// base.Clone obtains a new TCatalogsTable through CreateInstance and copies the column schema
    /// but no rows. InitVariables then points the field at the column actually held in the clone's
    /// Columns collection, so CatalogNameColumn on the copy cannot refer to a column the copy does
    /// not contain.
    /// </summary>
    public override DataTable Clone()
    {
        DataTable Result;
        TCatalogsTable C;
        C = base.Clone() as TCatalogsTable;
        C.InitVariables();
        Result = C;
        return Result;
    }

    /// <summary>
    /// NewRow creates the row through NewRowFromBuilder, so the as-cast yields a TCatalogsRow. The
    /// row stays detached, and outside Rows, until it is passed to AddCatalogsRow.
    /// </summary>
    public TCatalogsRow NewCatalogsRow()
    {
        TCatalogsRow Result;
        Result = this.NewRow() as TCatalogsRow;
        return Result;
    }

    /// <summary>
    /// Rows.Remove takes the row out of the collection at once instead of marking it Deleted, so
    /// the removal is not left pending as a change.
    /// </summary>
    public void RemoveCatalogsRow(TCatalogsRow Row)
    {
        this.Rows.Remove(Row);
    }

    /// <summary>
    /// DataTable itself is not enumerable. This public method lets foreach iterate a table
    /// directly, yielding items typed as object that are the table's TCatalogsRow instances.
    /// </summary>
    public virtual System.Collections.IEnumerator GetEnumerator()
    {
        System.Collections.IEnumerator Result;
        Result = this.Rows.GetEnumerator();
        return Result;
    }

    /// <summary>
    /// Rows.Add attaches the row and raises the table's row events. Adding a row that already
    /// belongs to a table throws ArgumentException.
    /// </summary>
    public void AddCatalogsRow(TCatalogsRow Row)
    {
        this.Rows.Add(Row);
    }

    /// <summary>
    /// Builds, fills and attaches a row in one step. The table adds no unique constraint, so
    /// calling this twice with "main" produces two separate rows.
    /// </summary>
    public void AddCatalogsRow(string CatalogName)
    {
        TCatalogsRow R;
        R = this.NewCatalogsRow();
        R.CatalogName = CatalogName;
        this.AddCatalogsRow(R);
    }

    /// <summary>
    /// Base DataTable copying operations such as Clone call this to get a typed instance. Running
    /// the constructor here means the new instance starts with its own columns.
    /// </summary>
    protected override DataTable CreateInstance()
    {
        DataTable Result;
        Result = new TCatalogsTable();
        return Result;
    }

    /// <summary>
    /// This hook makes every row the table creates, including rows from NewRow and rows loaded into
    /// it, a TCatalogsRow.
    /// </summary>
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
        DataRow Result;
        Result = new TCatalogsRow(Builder);
        return Result;
    }

    /// <summary>
    /// Gives the table the row type it uses when it creates arrays of its rows, so those arrays
    /// hold TCatalogsRow elements.
    /// </summary>
    protected override Type GetRowType()
    {
        Type Result;
        Result = typeof(TCatalogsRow);
        return Result;
    }

    /// <summary>
    /// The index is zero-based over Rows. An index of Count or more, or a negative one, makes the
    /// Rows indexer throw IndexOutOfRangeException.
    /// </summary>
    protected TCatalogsRow GetItem(int Index)
    {
        TCatalogsRow Result;
        Result = this.Rows[Index] as TCatalogsRow;
        return Result;
    }

    /// <summary>
    /// Counts every row in the collection, including rows marked Deleted that remain until
    /// AcceptChanges.
    /// </summary>
    protected int GetCount()
    {
        int Result;
        Result = this.Rows.Count;
        return Result;
    }

    /// <summary>
    /// Creates the string column under the fixed name CatalogName, which InitVariables later uses
    /// as its lookup key. Only the caption comes from the resource string, so it does not affect
    /// lookups.
    /// </summary>
    internal void InitClass()
    {
        this.FColumnCatalogName = new System.Data.DataColumn("CatalogName", typeof(string));
        this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
        this.Columns.Add(this.FColumnCatalogName);
    }

    /// <summary>
    /// Looks the column up by name. The DataColumnCollection indexer returns null when no column
    /// has that name, which would leave CatalogNameColumn null.
    /// </summary>
    internal void InitVariables()
    {
        this.FColumnCatalogName = this.Columns["CatalogName"];
    }

    /// <summary>
    /// Exposes the column object that rows use as their indexer key. After Clone it refers to the
    /// clone's own column.
    /// </summary>
    [Browsable(false)]
    public DataColumn CatalogNameColumn
    {
        get
        {
            DataColumn Result;
            Result = this.FColumnCatalogName;
            return Result;
        }
    }

    /// <summary>
    /// Forwards to GetCount, so rows marked Deleted are included until changes are accepted.
    /// </summary>
    [Browsable(false)]
    public int Count
    {
        get
        {
            int Result;
            Result = this.GetCount();
            return Result;
        }
    }

    /// <summary>
    /// Typed, read-only, zero-based access to Rows, with the same bounds rule as GetItem.
    /// </summary>
    [Browsable(false)]
    public TCatalogsRow this[int Index]
    {
        get
        {
            TCatalogsRow Result;
            Result = this.GetItem(Index);
            return Result;
        }
    }
}
}
namespace ZaldeTix
{
 
[TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TCatalogsRow : DataRow
{

    /// <summary>
    /// TCatalogsRow is the row type for TCatalogsTable. This field caches its owning table so
    /// CatalogName reaches the right column object.
    /// </summary>
    internal TCatalogsTable FTableCatalogs;

    /// <summary>
    /// Table is already set by the base constructor, so the owning table is known here.
    /// </summary>
    public TCatalogsRow(DataRowBuilder Builder) : base(Builder)
    {
        this.FTableCatalogs = this.Table as TCatalogsTable;
    }

    /// <summary>
    /// Runs at most once, before the first row of this type is built.
    /// </summary>
    static TCatalogsRow()
    {
        //The static initializer causes the referenced assembly to be initialized.
        RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }

    /// <summary>
    /// A newly created row has DBNull in CatalogName, because the column is created without a
    /// default value. So NewCatalogsRow().CatalogName throws until a name is set, while this method
    /// returns true.
    /// </summary>
    public bool IsCatalogNameNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableCatalogs.CatalogNameColumn);
        return Result;
    }

    /// <summary>
    /// Clearing is allowed because the column keeps DataColumn's default AllowDBNull setting, which
    /// permits DBNull.
    /// </summary>
    public void SetCatalogNameNull()
    {
        this[this.FTableCatalogs.CatalogNameColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Casts the cell to string. A DBNull cell throws InvalidCastException rather than returning
    /// null.
    /// </summary>
    protected internal string GetCatalogName()
    {
        string Result;
        Result = ((string)(this[this.FTableCatalogs.CatalogNameColumn]));
        return Result;
    }

    /// <summary>
    /// Assignment goes through the DataRow indexer, so change events and edit-version rules apply.
    /// </summary>
    protected internal void SetCatalogName(string NewValue)
    {
        this[this.FTableCatalogs.CatalogNameColumn] = NewValue;
    }

    /// <summary>
    /// Public typed access for CatalogName. Reading it on a row where IsCatalogNameNull is true
    /// throws.
    /// </summary>
    [Browsable(false)]
    public string CatalogName
    {
        get
        {
            string Result;
            Result = this.GetCatalogName();
            return Result;
        }

        set
        {
            this.SetCatalogName(value);
        }
    }
}
}
namespace ZaldeTix
{
 
[TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TSchemasTable : DataTable
{

    /// <summary>
    /// TSchemasTable holds pairs of catalog and schema names. This field and the next hold the two
    /// string columns built by InitClass.
    /// </summary>
    internal DataColumn FColumnCatalogName;

    /// <summary>
    /// Rebound by name in InitVariables whenever the table is cloned.
    /// </summary>
    internal DataColumn FColumnSchemaName;

    /// <summary>
    /// Same construction order as the catalog table: the table name first, then the columns added
    /// inside BeginInit and EndInit.
    /// </summary>
    public TSchemasTable()
    {
        this.TableName = "Schemas";
        this.BeginInit();
        this.InitClass();
        this.EndInit();
    }

    /// <summary>
    /// Runs at most once, before this table type is first used.
    /// </summary>
    static TSchemasTable()
    {
        //The static initializer causes the referenced assembly to be initialized.
        RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }

    /// <summary>
    /// The copy comes from CreateInstance with the schema copied over. InitVariables then rebinds
    /// both column fields to the copy's own columns before the copy is returned.
    /// </summary>
    public override DataTable Clone()
    {
        DataTable Result;
        TSchemasTable C;
        C = base.Clone() as TSchemasTable;
        C.InitVariables();
        Result = C;
        return Result;
    }

    /// <summary>
    /// The row is built by NewRowFromBuilder and stays detached until AddSchemasRow.
    /// </summary>
    public TSchemasRow NewSchemasRow()
    {
        TSchemasRow Result;
        Result = this.NewRow() as TSchemasRow;
        return Result;
    }

    /// <summary>
    /// Removes the row from Rows at once, so it does not remain as a pending Deleted row.
    /// </summary>
    public void RemoveSchemasRow(TSchemasRow Row)
    {
        this.Rows.Remove(Row);
    }

    /// <summary>
    /// Lets foreach walk the schema rows directly, with items typed as object.
    /// </summary>
    public virtual System.Collections.IEnumerator GetEnumerator()
    {
        System.Collections.IEnumerator Result;
        Result = this.Rows.GetEnumerator();
        return Result;
    }

    /// <summary>
    /// Attaches the row to Rows. A row already in a table makes Rows.Add throw ArgumentException.
    /// </summary>
    public void AddSchemasRow(TSchemasRow Row)
    {
        this.Rows.Add(Row);
    }

    /// <summary>
    /// The arguments are assigned in column order, catalog first and schema second. With no unique
    /// constraint, repeating the same catalog and schema pair adds another row.
    /// </summary>
    public void AddSchemasRow(string CatalogName, string SchemaName)
    {
        TSchemasRow R;
        R = this.NewSchemasRow();
        R.CatalogName = CatalogName;
        R.SchemaName = SchemaName;
        this.AddSchemasRow(R);
    }

    /// <summary>
    /// Gives the base copying logic a TSchemasTable, so Clone returns this type.
    /// </summary>
    protected override DataTable CreateInstance()
    {
        DataTable Result;
        Result = new TSchemasTable();
        return Result;
    }

    /// <summary>
    /// Makes rows created by this table, and rows loaded into it, TSchemasRow instances, which the
    /// as-casts rely on.
    /// </summary>
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
        DataRow Result;
        Result = new TSchemasRow(Builder);
        return Result;
    }

    /// <summary>
    /// Lets arrays the table builds for its rows use TSchemasRow as their element type.
    /// </summary>
    protected override Type GetRowType()
    {
        Type Result;
        Result = typeof(TSchemasRow);
        return Result;
    }

    /// <summary>
    /// Zero-based. An index outside 0 to Count-1 makes the Rows indexer throw
    /// IndexOutOfRangeException.
    /// </summary>
    protected TSchemasRow GetItem(int Index)
    {
        TSchemasRow Result;
        Result = this.Rows[Index] as TSchemasRow;
        return Result;
    }

    /// <summary>
    /// Includes rows marked Deleted until AcceptChanges removes them.
    /// </summary>
    protected int GetCount()
    {
        int Result;
        Result = this.Rows.Count;
        return Result;
    }

    /// <summary>
    /// Adds CatalogName then SchemaName, so CatalogName is column 0 and SchemaName column 1. The
    /// names must match the keys used in InitVariables, while the captions are resource display
    /// text only.
    /// </summary>
    internal void InitClass()
    {
        this.FColumnCatalogName = new System.Data.DataColumn("CatalogName", typeof(string));
        this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
        this.Columns.Add(this.FColumnCatalogName);
        this.FColumnSchemaName = new System.Data.DataColumn("SchemaName", typeof(string));
        this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
        this.Columns.Add(this.FColumnSchemaName);
    }

    /// <summary>
    /// Each lookup returns null if the clone has no column with that name, and the matching
    /// property would then return null.
    /// </summary>
    internal void InitVariables()
    {
        this.FColumnCatalogName = this.Columns["CatalogName"];
        this.FColumnSchemaName = this.Columns["SchemaName"];
    }

    /// <summary>
    /// The column object rows use to read and write the catalog name of each schema entry.
    /// </summary>
    [Browsable(false)]
    public DataColumn CatalogNameColumn
    {
        get
        {
            DataColumn Result;
            Result = this.FColumnCatalogName;
            return Result;
        }
    }

    /// <summary>
    /// The column object rows use to read and write the schema name.
    /// </summary>
    [Browsable(false)]
    public DataColumn SchemaNameColumn
    {
        get
        {
            DataColumn Result;
            Result = this.FColumnSchemaName;
            return Result;
        }
    }

    /// <summary>
    /// Forwards to GetCount, so rows marked Deleted are counted.
    /// </summary>
    [Browsable(false)]
    public int Count
    {
        get
        {
            int Result;
            Result = this.GetCount();
            return Result;
        }
    }

    /// <summary>
    /// Read-only typed row access through GetItem.
    /// </summary>
    [Browsable(false)]
    public TSchemasRow this[int Index]
    {
        get
        {
            TSchemasRow Result;
            Result = this.GetItem(Index);
            return Result;
        }
    }
}
}
namespace ZaldeTix
{
 
[TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TSchemasRow : DataRow
{

    /// <summary>
    /// TSchemasRow is the row type for TSchemasTable. This field caches its owning table so both
    /// name properties reach that table's columns.
    /// </summary>
    internal TSchemasTable FTableSchemas;

    /// <summary>
    /// The base constructor attaches the row to its table first, which makes the cast here
    /// possible.
    /// </summary>
    public TSchemasRow(DataRowBuilder Builder) : base(Builder)
    {
        this.FTableSchemas = this.Table as TSchemasTable;
    }

    /// <summary>
    /// Runs at most once, before the first schema row is built.
    /// </summary>
    static TSchemasRow()
    {
        //The static initializer causes the referenced assembly to be initialized.
        RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }

    /// <summary>
    /// A fresh row from NewSchemasRow has DBNull in both columns, so this returns true until a
    /// catalog name is assigned.
    /// </summary>
    public bool IsCatalogNameNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableSchemas.CatalogNameColumn);
        return Result;
    }

    public void SetCatalogNameNull()
    {
        this[this.FTableSchemas.CatalogNameColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Checks the schema column independently of the catalog column. A row may have a catalog name
    /// with no schema name, or the reverse.
    /// </summary>
    public bool IsSchemaNameNull()
    {
        bool Result;
        Result = this.IsNull(this.FTableSchemas.SchemaNameColumn);
        return Result;
    }

    public void SetSchemaNameNull()
    {
        this[this.FTableSchemas.SchemaNameColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Casts the cell to string. DBNull throws InvalidCastException, so check IsCatalogNameNull
    /// first.
    /// </summary>
    protected internal string GetCatalogName()
    {
        string Result;
        Result = ((string)(this[this.FTableSchemas.CatalogNameColumn]));
        return Result;
    }

    protected internal void SetCatalogName(string NewValue)
    {
        this[this.FTableSchemas.CatalogNameColumn] = NewValue;
    }

    /// <summary>
    /// The same direct cast applies: a DBNull schema name throws rather than returning null.
    /// </summary>
    protected internal string GetSchemaName()
    {
        string Result;
        Result = ((string)(this[this.FTableSchemas.SchemaNameColumn]));
        return Result;
    }

    /// <summary>
    /// Stores the value through the DataRow indexer, subject to the table's change events and edit
    /// state.
    /// </summary>
    protected internal void SetSchemaName(string NewValue)
    {
        this[this.FTableSchemas.SchemaNameColumn] = NewValue;
    }

    /// <summary>
    /// Public typed catalog name access that forwards to GetCatalogName and SetCatalogName.
    /// </summary>
    [Browsable(false)]
    public string CatalogName
    {
        get
        {
            string Result;
            Result = this.GetCatalogName();
            return Result;
        }

        set
        {
            this.SetCatalogName(value);
        }
    }

    /// <summary>
    /// Public typed schema name access. Reading it where IsSchemaNameNull is true throws
    /// InvalidCastException.
    /// </summary>
    [Browsable(false)]
    public string SchemaName
    {
        get
        {
            string Result;
            Result = this.GetSchemaName();
            return Result;
        }

        set
        {
            this.SetSchemaName(value);
        }
    }
}
}
