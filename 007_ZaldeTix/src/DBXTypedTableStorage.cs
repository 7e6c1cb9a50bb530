/*
 * Provides five typed row accessors, for column, data-type, foreign-key-column, foreign-key and
 * index-column tables, and each derives from TDBXDelegateTableStorage. Each class maps named
 * properties onto fixed column ordinals of the table it wraps. A default constructor builds a new
 * TDataTableStorage and installs the matching column layout from TDBXMetaDataCollectionColumns.
 * The other constructor wraps a caller's TDBXTableStorage and leaves its layout as it is. Each
 * property goes through a protected internal virtual getter or setter to an inherited typed GetX
 * or SetX call with a literal ordinal. The classes declare no instance fields, and each static
 * constructor forces the class constructor of ZaldeTix.Units.DBXTypedTableStorage to run first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.ComponentModel;
using Elrevia.Delphi;
using ZaldeTix;

namespace ZaldeTix
{
    /// <summary>
    /// Accessor over a 17-column layout. Strings sit at ordinals 0–4 and 8, Int32 values at 5–7, 11
    /// and 12, and Booleans at 9, 10 and 13–16. Every ordinal is a literal inside its getter and
    /// setter. Inserting a column into the layout without shifting each later literal leaves those
    /// accessors reading or writing the wrong field.
    /// </summary>
    [TUnitName("ZaldeTix.DBXTypedTableStorage")]
    public class TDBXColumnsTableStorage : TDBXDelegateTableStorage
    {
        /// <summary>
        /// The base constructor runs first with a new TDataTableStorage built from 7 and "Columns",
        /// and Columns is assigned only after it returns. The literal passed here is particular to
        /// this class: the other four classes pass 1, 12, 11 and 10.
        /// </summary>
        public TDBXColumnsTableStorage()
            : base(new TDataTableStorage(7, "Columns"))
        {
            // The layout from CreateColumnsColumns has to match the ordinals used below, in order
            // and in type. The accessors reach up to ordinal 16, so this layout must supply at
            // least 17 columns.
            this.Columns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
        }
        
        /// <summary>
        /// Wraps the caller's table and never assigns Columns, so the wrapped table's own column
        /// order is what the fixed ordinals address. For example, GetPrecision returns whatever
        /// that table holds at ordinal 5, so pass only tables laid out like CreateColumnsColumns.
        /// </summary>
        public TDBXColumnsTableStorage(TDBXTableStorage Table)
            : base(Table)
        {
        }

        /// <summary>
        /// Reads ordinal 0 through the inherited GetString and returns it with no conversion. The
        /// method is protected internal virtual and the CatalogName property calls it, so an
        /// override in a subclass changes what the property returns as well.
        /// </summary>
        protected internal virtual string GetCatalogName()
        {
            string Result = GetString(0);
            return Result;
        }

        /// <summary>
        /// Hands Value straight to SetString at ordinal 0. This method checks neither null nor
        /// length, so any such rule comes from the inherited setter.
        /// </summary>
        protected internal virtual void SetCatalogName(string Value)
        {
            SetString(0, Value);
        }

        /// <summary>
        /// Ordinal 1 is the schema name in this class, in ForeignKeyColumns, in ForeignKeys and in
        /// IndexColumns, so those four classes agree on ordinals 0–2.
        /// </summary>
        protected internal virtual string GetSchemaName()
        {
            string Result = GetString(1);
            return Result;
        }

        protected internal virtual void SetSchemaName(string Value)
        {
            SetString(1, Value);
        }

        /// <summary>
        /// Ordinal 2 holds the table name, and it is the last ordinal this class shares with the
        /// catalog and schema positions of the other table-scoped classes in the file.
        /// </summary>
        protected internal virtual string GetTableName()
        {
            string Result = GetString(2);
            return Result;
        }

        protected internal virtual void SetTableName(string Value)
        {
            SetString(2, Value);
        }

        /// <summary>
        /// The column name is at ordinal 3 here, but ForeignKeyColumns and IndexColumns keep it at
        /// ordinal 4. Copying accessor code between these classes therefore needs the literal
        /// adjusted.
        /// </summary>
        protected internal virtual string GetColumnName()
        {
            string Result = GetString(3);
            return Result;
        }

        protected internal virtual void SetColumnName(string Value)
        {
            SetString(3, Value);
        }

        /// <summary>
        /// The type name is at ordinal 4 here, while TDBXDataTypesTableStorage keeps its TypeName
        /// at ordinal 0.
        /// </summary>
        protected internal virtual string GetTypeName()
        {
            string Result = GetString(4);
            return Result;
        }

        protected internal virtual void SetTypeName(string Value)
        {
            SetString(4, Value);
        }

        /// <summary>
        /// Ordinal 5 starts the run of three Int32 columns, 5 to 7, which are read with GetInt32
        /// rather than GetString. The layout column at each of these ordinals must therefore hold a
        /// value that the inherited GetInt32 accepts.
        /// </summary>
        protected internal virtual int GetPrecision()
        {
            int Result = GetInt32(5);
            return Result;
        }

        /// <summary>
        /// Setting Precision = 10 goes through the property setter to SetPrecision(10) and then to
        /// SetInt32(5, 10). No range check on precision happens in this class, so negative values
        /// pass through unchanged.
        /// </summary>
        protected internal virtual void SetPrecision(int Value)
        {
            SetInt32(5, Value);
        }

        /// <summary>
        /// The scale shares the Int32 run and sits at ordinal 6, between precision and ordinal.
        /// </summary>
        protected internal virtual int GetScale()
        {
            int Result = GetInt32(6);
            return Result;
        }

        protected internal virtual void SetScale(int Value)
        {
            SetInt32(6, Value);
        }

        /// <summary>
        /// The ordinal value is at 7 here. IndexColumns keeps its ordinal at 5 and
        /// ForeignKeyColumns keeps it at 10, so the same name maps to a different position in each
        /// class.
        /// </summary>
        protected internal virtual int GetOrdinal()
        {
            int Result = GetInt32(7);
            return Result;
        }

        protected internal virtual void SetOrdinal(int Value)
        {
            SetInt32(7, Value);
        }

        /// <summary>
        /// Ordinal 8 switches back to GetString after the three Int32 slots. A layout that types
        /// this column as a number would break the read here, not in the numeric getters.
        /// </summary>
        protected internal virtual string GetDefaultValue()
        {
            string Result = GetString(8);
            return Result;
        }

        /// <summary>
        /// Writes the default value as a string at ordinal 8, without parsing or type-checking it
        /// against the column's type name.
        /// </summary>
        protected internal virtual void SetDefaultValue(string Value)
        {
            SetString(8, Value);
        }

        /// <summary>
        /// Boolean getters carry an Is prefix while their properties drop it, so Nullable reads
        /// through IsNullable at ordinal 9. Search for both names when tracing where this value
        /// comes from.
        /// </summary>
        protected internal virtual bool IsNullable()
        {
            bool Result = GetBoolean(9);
            return Result;
        }

        protected internal virtual void SetNullable(bool Value)
        {
            SetBoolean(9, Value);
        }

        /// <summary>
        /// Ordinal 10 ends the first Boolean pair; the layout returns to Int32 at 11 and 12 before
        /// the remaining Booleans.
        /// </summary>
        protected internal virtual bool IsAutoIncrement()
        {
            bool Result = GetBoolean(10);
            return Result;
        }

        protected internal virtual void SetAutoIncrement(bool Value)
        {
            SetBoolean(10, Value);
        }

        /// <summary>
        /// Ordinal 11 is read with GetInt32, so the max-inline value is limited to the Int32 range
        /// in this class.
        /// </summary>
        protected internal virtual int GetMaxInline()
        {
            int Result = GetInt32(11);
            return Result;
        }

        protected internal virtual void SetMaxInline(int Value)
        {
            SetInt32(11, Value);
        }

        /// <summary>
        /// Ordinal 12 is returned as a plain int, and no mapping to a named type happens here.
        /// TDBXDataTypesTableStorage stores its own DbxDataType at ordinal 1.
        /// </summary>
        protected internal virtual int GetDbxDataType()
        {
            int Result = GetInt32(12);
            return Result;
        }

        protected internal virtual void SetDbxDataType(int Value)
        {
            SetInt32(12, Value);
        }

        /// <summary>
        /// Ordinals 13 through 16 are the final Boolean run. This one matches IsFixedLength in
        /// TDBXDataTypesTableStorage by name but sits at a different ordinal, 9 there.
        /// </summary>
        protected internal virtual bool IsFixedLength()
        {
            bool Result = GetBoolean(13);
            return Result;
        }

        protected internal virtual void SetFixedLength(bool Value)
        {
            SetBoolean(13, Value);
        }

        /// <summary>
        /// The unicode flag is at ordinal 14 here and at ordinal 24 in TDBXDataTypesTableStorage.
        /// </summary>
        protected internal virtual bool IsUnicode()
        {
            bool Result = GetBoolean(14);
            return Result;
        }

        protected internal virtual void SetUnicode(bool Value)
        {
            SetBoolean(14, Value);
        }

        /// <summary>
        /// The long flag is at ordinal 15 here and at ordinal 11 in TDBXDataTypesTableStorage.
        /// </summary>
        protected internal virtual bool IsLong()
        {
            bool Result = GetBoolean(15);
            return Result;
        }

        protected internal virtual void SetLong(bool Value)
        {
            SetBoolean(15, Value);
        }

        /// <summary>
        /// Ordinal 16 is the highest this class touches, which is what sets the 17-column minimum
        /// for any table it reads or writes.
        /// </summary>
        protected internal virtual bool IsUnsigned()
        {
            bool Result = GetBoolean(16);
            return Result;
        }

        protected internal virtual void SetUnsigned(bool Value)
        {
            SetBoolean(16, Value);
        }

        /// <summary>
        /// Browsable(false) hides this property, and every other property in the file, from
        /// designer property grids, while code access stays the same. The getter and setter call
        /// the virtual pair above instead of GetString directly, so overriding that pair redirects
        /// property access too.
        /// </summary>
        [Browsable(false)]
        public string CatalogName
        {
            get
            {
                string Result = GetCatalogName();
                return Result;
            }
            set
            {
                SetCatalogName(value);
            }
        }

        [Browsable(false)]
        public string SchemaName
        {
            get
            {
                string Result = GetSchemaName();
                return Result;
            }
            set
            {
                SetSchemaName(value);
            }
        }

        [Browsable(false)]
        public string TableName
        {
            get
            {
                string Result = GetTableName();
                return Result;
            }
            set
            {
                SetTableName(value);
            }
        }

        [Browsable(false)]
        public string ColumnName
        {
            get
            {
                string Result = GetColumnName();
                return Result;
            }
            set
            {
                SetColumnName(value);
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                string Result = GetTypeName();
                return Result;
            }
            set
            {
                SetTypeName(value);
            }
        }

        /// <summary>
        /// Precision round-trips through GetPrecision and SetPrecision, so writing 10 and then
        /// reading it back returns 10 whenever neither virtual method is overridden.
        /// </summary>
        [Browsable(false)]
        public int Precision
        {
            get
            {
                int Result = GetPrecision();
                return Result;
            }
            set
            {
                SetPrecision(value);
            }
        }

        [Browsable(false)]
        public int Scale
        {
            get
            {
                int Result = GetScale();
                return Result;
            }
            set
            {
                SetScale(value);
            }
        }

        /// <summary>
        /// Ordinal here means the value stored at ordinal 7 of the row, not the index of this
        /// property among the accessors.
        /// </summary>
        [Browsable(false)]
        public int Ordinal
        {
            get
            {
                int Result = GetOrdinal();
                return Result;
            }
            set
            {
                SetOrdinal(value);
            }
        }

        [Browsable(false)]
        public string DefaultValue
        {
            get
            {
                string Result = GetDefaultValue();
                return Result;
            }
            set
            {
                SetDefaultValue(value);
            }
        }

        /// <summary>
        /// The bare name Nullable inside this class resolves to this bool property, which wraps
        /// IsNullable and SetNullable at ordinal 9.
        /// </summary>
        [Browsable(false)]
        public bool Nullable
        {
            get
            {
                bool Result = IsNullable();
                return Result;
            }
            set
            {
                SetNullable(value);
            }
        }

        [Browsable(false)]
        public bool AutoIncrement
        {
            get
            {
                bool Result = IsAutoIncrement();
                return Result;
            }
            set
            {
                SetAutoIncrement(value);
            }
        }

        [Browsable(false)]
        public int MaxInline
        {
            get
            {
                int Result = GetMaxInline();
                return Result;
            }
            set
            {
                SetMaxInline(value);
            }
        }

        [Browsable(false)]
        public int DbxDataType
        {
            get
            {
                int Result = GetDbxDataType();
                return Result;
            }
            set
            {
                SetDbxDataType(value);
            }
        }

        [Browsable(false)]
        public bool FixedLength
        {
            get
            {
                bool Result = IsFixedLength();
                return Result;
            }
            set
            {
                SetFixedLength(value);
            }
        }

        [Browsable(false)]
        public bool Unicode
        {
            get
            {
                bool Result = IsUnicode();
                return Result;
            }
            set
            {
                SetUnicode(value);
            }
        }

        /// <summary>
        /// Long is an identifier, distinct from the lowercase long keyword, so it can serve as a
        /// property name without escaping.
        /// </summary>
        [Browsable(false)]
        public bool Long
        {
            get
            {
                bool Result = IsLong();
                return Result;
            }
            set
            {
                SetLong(value);
            }
        }

        /// <summary>
        /// Unsigned is the last property and maps to ordinal 16, the highest slot of this layout.
        /// </summary>
        [Browsable(false)]
        public bool Unsigned
        {
            get
            {
                bool Result = IsUnsigned();
                return Result;
            }
            set
            {
                SetUnsigned(value);
            }
        }

        static TDBXColumnsTableStorage()
        {
            // Forces the class constructor of ZaldeTix.Units.DBXTypedTableStorage to run
            // before this type is first used. RunClassConstructor does nothing if that constructor
            // has already run, so repeating it in every class here costs nothing and keeps the
            // order the same whichever class loads first.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
        }
    }

    /// <summary>
    /// Accessor over 26 columns, at ordinals 0–25. Unlike the column accessor, it also reads an
    /// Int64 at ordinal 2 and Int16 values at 16 and 17. The layout's column types must match those
    /// narrower and wider readers, or reads at those ordinals fail or misreport.
    /// </summary>
    [TUnitName("ZaldeTix.DBXTypedTableStorage")]
    public class TDBXDataTypesTableStorage : TDBXDelegateTableStorage
    {
        /// <summary>
        /// Passes 1 and "DataTypes" to the new storage. Columns is assigned in the body, after the
        /// base constructor has finished.
        /// </summary>
        public TDBXDataTypesTableStorage()
            : base(new TDataTableStorage(1, "DataTypes"))
        {
            // CreateDataTypesColumns must supply at least 26 columns in the order the ordinals
            // below assume.
            this.Columns = TDBXMetaDataCollectionColumns.CreateDataTypesColumns();
        }
        
        /// <summary>
        /// Wraps an existing table with no layout change. The caller is responsible for giving it
        /// the 26-column data-type order.
        /// </summary>
        public TDBXDataTypesTableStorage(TDBXTableStorage Table)
            : base(Table)
        {
        }

        /// <summary>
        /// The type name is ordinal 0 here, so it is the first column of this layout rather than
        /// the fifth.
        /// </summary>
        protected internal virtual string GetTypeName()
        {
            string Result = GetString(0);
            return Result;
        }

        protected internal virtual void SetTypeName(string Value)
        {
            SetString(0, Value);
        }

        /// <summary>
        /// Ordinal 1 holds DbxDataType as an Int32, which keeps it next to the type name that it
        /// accompanies.
        /// </summary>
        protected internal virtual int GetDbxDataType()
        {
            int Result = GetInt32(1);
            return Result;
        }

        protected internal virtual void SetDbxDataType(int Value)
        {
            SetInt32(1, Value);
        }

        /// <summary>
        /// Read as a long through GetInt64, so a size such as 4,294,967,296, which is above
        /// Int32.MaxValue (2,147,483,647), passes through this class without truncation.
        /// </summary>
        protected internal virtual long GetColumnSize()
        {
            long Result = GetInt64(2);
            return Result;
        }

        /// <summary>
        /// Writes the full 64-bit value at ordinal 2. A caller that narrows it to int beforehand
        /// loses the high bits before this method is even reached.
        /// </summary>
        protected internal virtual void SetColumnSize(long Value)
        {
            SetInt64(2, Value);
        }

        /// <summary>
        /// Ordinals 3 and 4 hold the create format and create parameters as strings, and neither is
        /// parsed in this class.
        /// </summary>
        protected internal virtual string GetCreateFormat()
        {
            string Result = GetString(3);
            return Result;
        }

        protected internal virtual void SetCreateFormat(string Value)
        {
            SetString(3, Value);
        }

        protected internal virtual string GetCreateParameters()
        {
            string Result = GetString(4);
            return Result;
        }

        protected internal virtual void SetCreateParameters(string Value)
        {
            SetString(4, Value);
        }

        /// <summary>
        /// GetDataType returns a string from ordinal 5, separate from the int DbxDataType at
        /// ordinal 1; the two are never reconciled here.
        /// </summary>
        protected internal virtual string GetDataType()
        {
            string Result = GetString(5);
            return Result;
        }

        protected internal virtual void SetDataType(string Value)
        {
            SetString(5, Value);
        }

        /// <summary>
        /// Starts a Boolean run that goes unbroken from ordinal 6 to ordinal 15. Ordinals 16 and 17
        /// then switch to Int16.
        /// </summary>
        protected internal virtual bool IsAutoIncrementable()
        {
            bool Result = GetBoolean(6);
            return Result;
        }

        protected internal virtual void SetAutoIncrementable(bool Value)
        {
            SetBoolean(6, Value);
        }

        /// <summary>
        /// The best-match flag sits at ordinal 7 and is returned exactly as stored, with no ranking
        /// logic in this class.
        /// </summary>
        protected internal virtual bool IsBestMatch()
        {
            bool Result = GetBoolean(7);
            return Result;
        }

        protected internal virtual void SetBestMatch(bool Value)
        {
            SetBoolean(7, Value);
        }

        protected internal virtual bool IsCaseSensitive()
        {
            bool Result = GetBoolean(8);
            return Result;
        }

        protected internal virtual void SetCaseSensitive(bool Value)
        {
            SetBoolean(8, Value);
        }

        /// <summary>
        /// The fixed-length flag is at ordinal 9 here, so it differs from the column accessor's
        /// ordinal 13.
        /// </summary>
        protected internal virtual bool IsFixedLength()
        {
            bool Result = GetBoolean(9);
            return Result;
        }

        protected internal virtual void SetFixedLength(bool Value)
        {
            SetBoolean(9, Value);
        }

        protected internal virtual bool IsFixedPrecisionScale()
        {
            bool Result = GetBoolean(10);
            return Result;
        }

        protected internal virtual void SetFixedPrecisionScale(bool Value)
        {
            SetBoolean(10, Value);
        }

        protected internal virtual bool IsLong()
        {
            bool Result = GetBoolean(11);
            return Result;
        }

        protected internal virtual void SetLong(bool Value)
        {
            SetBoolean(11, Value);
        }

        /// <summary>
        /// The nullable flag is at ordinal 12 here, versus ordinal 9 in the column accessor.
        /// </summary>
        protected internal virtual bool IsNullable()
        {
            bool Result = GetBoolean(12);
            return Result;
        }

        protected internal virtual void SetNullable(bool Value)
        {
            SetBoolean(12, Value);
        }

        /// <summary>
        /// Ordinals 13 and 14 are two independent Booleans, and setting one does not change the
        /// other.
        /// </summary>
        protected internal virtual bool IsSearchable()
        {
            bool Result = GetBoolean(13);
            return Result;
        }

        protected internal virtual void SetSearchable(bool Value)
        {
            SetBoolean(13, Value);
        }

        protected internal virtual bool IsSearchableWithLike()
        {
            bool Result = GetBoolean(14);
            return Result;
        }

        protected internal virtual void SetSearchableWithLike(bool Value)
        {
            SetBoolean(14, Value);
        }

        /// <summary>
        /// Ordinal 15 closes the first Boolean run before the two Int16 scale columns.
        /// </summary>
        protected internal virtual bool IsUnsigned()
        {
            bool Result = GetBoolean(15);
            return Result;
        }

        protected internal virtual void SetUnsigned(bool Value)
        {
            SetBoolean(15, Value);
        }

        /// <summary>
        /// Read with GetInt16, so the value is limited to the range -32768 to 32767 and returned as
        /// short.
        /// </summary>
        protected internal virtual short GetMaximumScale()
        {
            short Result = GetInt16(16);
            return Result;
        }

        /// <summary>
        /// Callers holding an int must cast. For example, (short)40000 in an unchecked context
        /// becomes 40000 - 65536 = -25536 before this setter is ever reached.
        /// </summary>
        protected internal virtual void SetMaximumScale(short Value)
        {
            SetInt16(16, Value);
        }

        /// <summary>
        /// The minimum scale sits at ordinal 17, alongside the maximum scale, and nothing here
        /// checks that the minimum does not exceed the maximum.
        /// </summary>
        protected internal virtual short GetMinimumScale()
        {
            short Result = GetInt16(17);
            return Result;
        }

        protected internal virtual void SetMinimumScale(short Value)
        {
            SetInt16(17, Value);
        }

        /// <summary>
        /// Ordinal 18 resumes Booleans after the Int16 pair, which is why this flag is not grouped
        /// with the other Booleans.
        /// </summary>
        protected internal virtual bool IsConcurrencyType()
        {
            bool Result = GetBoolean(18);
            return Result;
        }

        protected internal virtual void SetConcurrencyType(bool Value)
        {
            SetBoolean(18, Value);
        }

        /// <summary>
        /// Ordinals 19 and 20 are version strings that are stored and returned as text, with no
        /// version comparison done here.
        /// </summary>
        protected internal virtual string GetMaximumVersion()
        {
            string Result = GetString(19);
            return Result;
        }

        protected internal virtual void SetMaximumVersion(string Value)
        {
            SetString(19, Value);
        }

        protected internal virtual string GetMinimumVersion()
        {
            string Result = GetString(20);
            return Result;
        }

        protected internal virtual void SetMinimumVersion(string Value)
        {
            SetString(20, Value);
        }

        /// <summary>
        /// Ordinals 21 to 23 form a group: a Boolean support flag followed by the prefix and suffix
        /// strings, which are written independently of that flag.
        /// </summary>
        protected internal virtual bool IsLiteralSupported()
        {
            bool Result = GetBoolean(21);
            return Result;
        }

        protected internal virtual void SetLiteralSupported(bool Value)
        {
            SetBoolean(21, Value);
        }

        protected internal virtual string GetLiteralPrefix()
        {
            string Result = GetString(22);
            return Result;
        }

        /// <summary>
        /// The prefix is stored as given. An empty or null value is passed on to SetString with no
        /// substitution.
        /// </summary>
        protected internal virtual void SetLiteralPrefix(string Value)
        {
            SetString(22, Value);
        }

        protected internal virtual string GetLiteralSuffix()
        {
            string Result = GetString(23);
            return Result;
        }

        protected internal virtual void SetLiteralSuffix(string Value)
        {
            SetString(23, Value);
        }

        /// <summary>
        /// The unicode flag is at ordinal 24 here, against ordinal 14 in the column accessor.
        /// </summary>
        protected internal virtual bool IsUnicode()
        {
            bool Result = GetBoolean(24);
            return Result;
        }

        protected internal virtual void SetUnicode(bool Value)
        {
            SetBoolean(24, Value);
        }

        /// <summary>
        /// Ordinal 25 is the last and highest slot, which sets the 26-column minimum for the layout
        /// this class reads.
        /// </summary>
        protected internal virtual int GetProviderDbType()
        {
            int Result = GetInt32(25);
            return Result;
        }

        protected internal virtual void SetProviderDbType(int Value)
        {
            SetInt32(25, Value);
        }

        /// <summary>
        /// Like every property in the file, this one calls the virtual getter and setter, so an
        /// override of GetTypeName also changes TypeName.
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            get
            {
                string Result = GetTypeName();
                return Result;
            }
            set
            {
                SetTypeName(value);
            }
        }

        [Browsable(false)]
        public int DbxDataType
        {
            get
            {
                int Result = GetDbxDataType();
                return Result;
            }
            set
            {
                SetDbxDataType(value);
            }
        }

        /// <summary>
        /// The property is typed long to match GetColumnSize, so assigning from an int widens
        /// without loss.
        /// </summary>
        [Browsable(false)]
        public long ColumnSize
        {
            get
            {
                long Result = GetColumnSize();
                return Result;
            }
            set
            {
                SetColumnSize(value);
            }
        }

        [Browsable(false)]
        public string CreateFormat
        {
            get
            {
                string Result = GetCreateFormat();
                return Result;
            }
            set
            {
                SetCreateFormat(value);
            }
        }

        [Browsable(false)]
        public string CreateParameters
        {
            get
            {
                string Result = GetCreateParameters();
                return Result;
            }
            set
            {
                SetCreateParameters(value);
            }
        }

        [Browsable(false)]
        public string DataType
        {
            get
            {
                string Result = GetDataType();
                return Result;
            }
            set
            {
                SetDataType(value);
            }
        }

        [Browsable(false)]
        public bool AutoIncrementable
        {
            get
            {
                bool Result = IsAutoIncrementable();
                return Result;
            }
            set
            {
                SetAutoIncrementable(value);
            }
        }

        [Browsable(false)]
        public bool BestMatch
        {
            get
            {
                bool Result = IsBestMatch();
                return Result;
            }
            set
            {
                SetBestMatch(value);
            }
        }

        [Browsable(false)]
        public bool CaseSensitive
        {
            get
            {
                bool Result = IsCaseSensitive();
                return Result;
            }
            set
            {
                SetCaseSensitive(value);
            }
        }

        [Browsable(false)]
        public bool FixedLength
        {
            get
            {
                bool Result = IsFixedLength();
                return Result;
            }
            set
            {
                SetFixedLength(value);
            }
        }

        [Browsable(false)]
        public bool FixedPrecisionScale
        {
            get
            {
                bool Result = IsFixedPrecisionScale();
                return Result;
            }
            set
            {
                SetFixedPrecisionScale(value);
            }
        }

        [Browsable(false)]
        public bool Long
        {
            get
            {
                bool Result = IsLong();
                return Result;
            }
            set
            {
                SetLong(value);
            }
        }

        [Browsable(false)]
        public bool Nullable
        {
            get
            {
                bool Result = IsNullable();
                return Result;
            }
            set
            {
                SetNullable(value);
            }
        }

        [Browsable(false)]
        public bool Searchable
        {
            get
            {
                bool Result = IsSearchable();
                return Result;
            }
            set
            {
                SetSearchable(value);
            }
        }

        [Browsable(false)]
        public bool SearchableWithLike
        {
            get
            {
                bool Result = IsSearchableWithLike();
                return Result;
            }
            set
            {
                SetSearchableWithLike(value);
            }
        }

        [Browsable(false)]
        public bool Unsigned
        {
            get
            {
                bool Result = IsUnsigned();
                return Result;
            }
            set
            {
                SetUnsigned(value);
            }
        }

        /// <summary>
        /// The property is typed short. Assigning an int literal in range compiles directly, but an
        /// int variable needs an explicit cast.
        /// </summary>
        [Browsable(false)]
        public short MaximumScale
        {
            get
            {
                short Result = GetMaximumScale();
                return Result;
            }
            set
            {
                SetMaximumScale(value);
            }
        }

        [Browsable(false)]
        public short MinimumScale
        {
            get
            {
                short Result = GetMinimumScale();
                return Result;
            }
            set
            {
                SetMinimumScale(value);
            }
        }

        [Browsable(false)]
        public bool ConcurrencyType
        {
            get
            {
                bool Result = IsConcurrencyType();
                return Result;
            }
            set
            {
                SetConcurrencyType(value);
            }
        }

        [Browsable(false)]
        public string MaximumVersion
        {
            get
            {
                string Result = GetMaximumVersion();
                return Result;
            }
            set
            {
                SetMaximumVersion(value);
            }
        }

        [Browsable(false)]
        public string MinimumVersion
        {
            get
            {
                string Result = GetMinimumVersion();
                return Result;
            }
            set
            {
                SetMinimumVersion(value);
            }
        }

        [Browsable(false)]
        public bool LiteralSupported
        {
            get
            {
                bool Result = IsLiteralSupported();
                return Result;
            }
            set
            {
                SetLiteralSupported(value);
            }
        }

        [Browsable(false)]
        public string LiteralPrefix
        {
            get
            {
                string Result = GetLiteralPrefix();
                return Result;
            }
            set
            {
                SetLiteralPrefix(value);
            }
        }

        [Browsable(false)]
        public string LiteralSuffix
        {
            get
            {
                string Result = GetLiteralSuffix();
                return Result;
            }
            set
            {
                SetLiteralSuffix(value);
            }
        }

        [Browsable(false)]
        public bool Unicode
        {
            get
            {
                bool Result = IsUnicode();
                return Result;
            }
            set
            {
                SetUnicode(value);
            }
        }

        /// <summary>
        /// ProviderDbType returns a raw int from ordinal 25, and no mapping to a provider
        /// enumeration is made in this class.
        /// </summary>
        [Browsable(false)]
        public int ProviderDbType
        {
            get
            {
                int Result = GetProviderDbType();
                return Result;
            }
            set
            {
                SetProviderDbType(value);
            }
        }

        static TDBXDataTypesTableStorage()
        {
            // Running the class constructor of ZaldeTix.Units.DBXTypedTableStorage here means
            // its static setup has run before any instance of this type is created or any static
            // member is touched. The same call appears in each storage class in this file, so
            // whichever of them is used first triggers it. If it is removed, that static setup
            // only runs once something else reaches the unit type.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
        }
    }

    /// <summary>
    /// Accessor over 11 columns. Ordinals 0–9 are strings and ordinal 10 is an Int32. Ordinals 5–9
    /// repeat the catalog, schema, table, key and column pattern of 0–4 under Primary names, so a
    /// shift of one group's literals must not spill into the other.
    /// </summary>
    [TUnitName("ZaldeTix.DBXTypedTableStorage")]
    public class TDBXForeignKeyColumnsTableStorage : TDBXDelegateTableStorage
    {
        /// <summary>
        /// Passes 12 and "ForeignKeyColumns" to the new storage before the layout is assigned in
        /// the body.
        /// </summary>
        public TDBXForeignKeyColumnsTableStorage()
            : base(new TDataTableStorage(12, "ForeignKeyColumns"))
        {
            // CreateForeignKeyColumnsColumns must provide at least 11 columns in this order.
            this.Columns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
        }
        
        /// <summary>
        /// Wraps an existing table and keeps its layout, which must match the 11-column order these
        /// accessors assume.
        /// </summary>
        public TDBXForeignKeyColumnsTableStorage(TDBXTableStorage Table)
            : base(Table)
        {
        }

        protected internal virtual string GetCatalogName()
        {
            string Result = GetString(0);
            return Result;
        }

        protected internal virtual void SetCatalogName(string Value)
        {
            SetString(0, Value);
        }

        protected internal virtual string GetSchemaName()
        {
            string Result = GetString(1);
            return Result;
        }

        protected internal virtual void SetSchemaName(string Value)
        {
            SetString(1, Value);
        }

        protected internal virtual string GetTableName()
        {
            string Result = GetString(2);
            return Result;
        }

        protected internal virtual void SetTableName(string Value)
        {
            SetString(2, Value);
        }

        /// <summary>
        /// The foreign key name at ordinal 3 is what pushes ColumnName to ordinal 4 in this class.
        /// </summary>
        protected internal virtual string GetForeignKeyName()
        {
            string Result = GetString(3);
            return Result;
        }

        protected internal virtual void SetForeignKeyName(string Value)
        {
            SetString(3, Value);
        }

        /// <summary>
        /// The column name is at ordinal 4 here, unlike ordinal 3 in the column accessor.
        /// </summary>
        protected internal virtual string GetColumnName()
        {
            string Result = GetString(4);
            return Result;
        }

        protected internal virtual void SetColumnName(string Value)
        {
            SetString(4, Value);
        }

        /// <summary>
        /// Ordinal 5 begins the Primary group, which mirrors ordinals 0–4 position for position.
        /// </summary>
        protected internal virtual string GetPrimaryCatalogName()
        {
            string Result = GetString(5);
            return Result;
        }

        protected internal virtual void SetPrimaryCatalogName(string Value)
        {
            SetString(5, Value);
        }

        protected internal virtual string GetPrimarySchemaName()
        {
            string Result = GetString(6);
            return Result;
        }

        protected internal virtual void SetPrimarySchemaName(string Value)
        {
            SetString(6, Value);
        }

        protected internal virtual string GetPrimaryTableName()
        {
            string Result = GetString(7);
            return Result;
        }

        protected internal virtual void SetPrimaryTableName(string Value)
        {
            SetString(7, Value);
        }

        /// <summary>
        /// The key name of the Primary group, at ordinal 8, lines up with the foreign key name at
        /// ordinal 3.
        /// </summary>
        protected internal virtual string GetPrimaryKeyName()
        {
            string Result = GetString(8);
            return Result;
        }

        protected internal virtual void SetPrimaryKeyName(string Value)
        {
            SetString(8, Value);
        }

        protected internal virtual string GetPrimaryColumnName()
        {
            string Result = GetString(9);
            return Result;
        }

        protected internal virtual void SetPrimaryColumnName(string Value)
        {
            SetString(9, Value);
        }

        /// <summary>
        /// Ordinal 10 is the only non-string slot in this class and is read with GetInt32.
        /// </summary>
        protected internal virtual int GetOrdinal()
        {
            int Result = GetInt32(10);
            return Result;
        }

        protected internal virtual void SetOrdinal(int Value)
        {
            SetInt32(10, Value);
        }

        /// <summary>
        /// Each property here forwards to the matching virtual pair, so overrides of the Primary
        /// getters affect their properties as well.
        /// </summary>
        [Browsable(false)]
        public string CatalogName
        {
            get
            {
                string Result = GetCatalogName();
                return Result;
            }
            set
            {
                SetCatalogName(value);
            }
        }

        [Browsable(false)]
        public string SchemaName
        {
            get
            {
                string Result = GetSchemaName();
                return Result;
            }
            set
            {
                SetSchemaName(value);
            }
        }

        [Browsable(false)]
        public string TableName
        {
            get
            {
                string Result = GetTableName();
                return Result;
            }
            set
            {
                SetTableName(value);
            }
        }

        [Browsable(false)]
        public string ForeignKeyName
        {
            get
            {
                string Result = GetForeignKeyName();
                return Result;
            }
            set
            {
                SetForeignKeyName(value);
            }
        }

        [Browsable(false)]
        public string ColumnName
        {
            get
            {
                string Result = GetColumnName();
                return Result;
            }
            set
            {
                SetColumnName(value);
            }
        }

        [Browsable(false)]
        public string PrimaryCatalogName
        {
            get
            {
                string Result = GetPrimaryCatalogName();
                return Result;
            }
            set
            {
                SetPrimaryCatalogName(value);
            }
        }

        [Browsable(false)]
        public string PrimarySchemaName
        {
            get
            {
                string Result = GetPrimarySchemaName();
                return Result;
            }
            set
            {
                SetPrimarySchemaName(value);
            }
        }

        [Browsable(false)]
        public string PrimaryTableName
        {
            get
            {
                string Result = GetPrimaryTableName();
                return Result;
            }
            set
            {
                SetPrimaryTableName(value);
            }
        }

        [Browsable(false)]
        public string PrimaryKeyName
        {
            get
            {
                string Result = GetPrimaryKeyName();
                return Result;
            }
            set
            {
                SetPrimaryKeyName(value);
            }
        }

        [Browsable(false)]
        public string PrimaryColumnName
        {
            get
            {
                string Result = GetPrimaryColumnName();
                return Result;
            }
            set
            {
                SetPrimaryColumnName(value);
            }
        }

        /// <summary>
        /// Ordinal maps to ordinal 10, the highest slot, which sets the 11-column minimum.
        /// </summary>
        [Browsable(false)]
        public int Ordinal
        {
            get
            {
                int Result = GetOrdinal();
                return Result;
            }
            set
            {
                SetOrdinal(value);
            }
        }

        static TDBXForeignKeyColumnsTableStorage()
        {
            // This is the same forced run of the unit's class constructor as in the two classes
            // above. With it, this class can be the first one used without depending on the others
            // having loaded.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
        }
    }

    /// <summary>
    /// Accessor over 4 string columns, ordinals 0–3. These match the first four ordinals of the
    /// foreign-key-column accessor in both position and reader, so values at 0–3 can be copied
    /// across position for position.
    /// </summary>
    [TUnitName("ZaldeTix.DBXTypedTableStorage")]
    public class TDBXForeignKeysTableStorage : TDBXDelegateTableStorage
    {
        /// <summary>
        /// Passes 11 and "ForeignKeys" to the new storage, then assigns the four-column layout in
        /// the body.
        /// </summary>
        public TDBXForeignKeysTableStorage()
            : base(new TDataTableStorage(11, "ForeignKeys"))
        {
            // CreateForeignKeysColumns must supply at least 4 columns for ordinals 0 to 3.
            this.Columns = TDBXMetaDataCollectionColumns.CreateForeignKeysColumns();
        }
        
        /// <summary>
        /// Wraps a caller's table as is; only its first four ordinals are ever touched by this
        /// class.
        /// </summary>
        public TDBXForeignKeysTableStorage(TDBXTableStorage Table)
            : base(Table)
        {
        }

        protected internal virtual string GetCatalogName()
        {
            string Result = GetString(0);
            return Result;
        }

        protected internal virtual void SetCatalogName(string Value)
        {
            SetString(0, Value);
        }

        protected internal virtual string GetSchemaName()
        {
            string Result = GetString(1);
            return Result;
        }

        protected internal virtual void SetSchemaName(string Value)
        {
            SetString(1, Value);
        }

        protected internal virtual string GetTableName()
        {
            string Result = GetString(2);
            return Result;
        }

        protected internal virtual void SetTableName(string Value)
        {
            SetString(2, Value);
        }

        /// <summary>
        /// The foreign key name at ordinal 3 is the highest slot used here.
        /// </summary>
        protected internal virtual string GetForeignKeyName()
        {
            string Result = GetString(3);
            return Result;
        }

        protected internal virtual void SetForeignKeyName(string Value)
        {
            SetString(3, Value);
        }

        [Browsable(false)]
        public string CatalogName
        {
            get
            {
                string Result = GetCatalogName();
                return Result;
            }
            set
            {
                SetCatalogName(value);
            }
        }

        [Browsable(false)]
        public string SchemaName
        {
            get
            {
                string Result = GetSchemaName();
                return Result;
            }
            set
            {
                SetSchemaName(value);
            }
        }

        [Browsable(false)]
        public string TableName
        {
            get
            {
                string Result = GetTableName();
                return Result;
            }
            set
            {
                SetTableName(value);
            }
        }

        /// <summary>
        /// ForeignKeyName forwards to the virtual pair at ordinal 3, so an override there also
        /// changes this property.
        /// </summary>
        [Browsable(false)]
        public string ForeignKeyName
        {
            get
            {
                string Result = GetForeignKeyName();
                return Result;
            }
            set
            {
                SetForeignKeyName(value);
            }
        }

        static TDBXForeignKeysTableStorage()
        {
            // Without this call, first use of this class would not itself run the unit's class
            // constructor.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
        }
    }

    /// <summary>
    /// Accessor over 7 columns: strings at 0–4, an Int32 at 5 and a Boolean at 6. The first five
    /// ordinals follow the catalog, schema, table, name and column order of the foreign-key-column
    /// accessor.
    /// </summary>
    [TUnitName("ZaldeTix.DBXTypedTableStorage")]
    public class TDBXIndexColumnsTableStorage : TDBXDelegateTableStorage
    {
        /// <summary>
        /// Passes 10 and "IndexColumns" to the new storage before the layout is assigned in the
        /// body.
        /// </summary>
        public TDBXIndexColumnsTableStorage()
            : base(new TDataTableStorage(10, "IndexColumns"))
        {
            // CreateIndexColumnsColumns must provide at least 7 columns in the order these
            // ordinals assume.
            this.Columns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
        }
        
        /// <summary>
        /// Wraps an existing table without setting Columns, so that table must already use the
        /// 7-column index order.
        /// </summary>
        public TDBXIndexColumnsTableStorage(TDBXTableStorage Table)
            : base(Table)
        {
        }

        protected internal virtual string GetCatalogName()
        {
            string Result = GetString(0);
            return Result;
        }

        protected internal virtual void SetCatalogName(string Value)
        {
            SetString(0, Value);
        }

        protected internal virtual string GetSchemaName()
        {
            string Result = GetString(1);
            return Result;
        }

        protected internal virtual void SetSchemaName(string Value)
        {
            SetString(1, Value);
        }

        protected internal virtual string GetTableName()
        {
            string Result = GetString(2);
            return Result;
        }

        protected internal virtual void SetTableName(string Value)
        {
            SetString(2, Value);
        }

        /// <summary>
        /// The index name at ordinal 3 takes the slot that the key name uses in the foreign key
        /// classes.
        /// </summary>
        protected internal virtual string GetIndexName()
        {
            string Result = GetString(3);
            return Result;
        }

        protected internal virtual void SetIndexName(string Value)
        {
            SetString(3, Value);
        }

        protected internal virtual string GetColumnName()
        {
            string Result = GetString(4);
            return Result;
        }

        protected internal virtual void SetColumnName(string Value)
        {
            SetString(4, Value);
        }

        /// <summary>
        /// The ordinal is at 5 here, compared with 7 in the column accessor and 10 in the
        /// foreign-key-column accessor.
        /// </summary>
        protected internal virtual int GetOrdinal()
        {
            int Result = GetInt32(5);
            return Result;
        }

        protected internal virtual void SetOrdinal(int Value)
        {
            SetInt32(5, Value);
        }

        /// <summary>
        /// Ordinal 6 is the highest slot used here, and it is the only Boolean in this class.
        /// </summary>
        protected internal virtual bool IsAscending()
        {
            bool Result = GetBoolean(6);
            return Result;
        }

        /// <summary>
        /// Both true and false are written as given, and this method applies no default ordering.
        /// </summary>
        protected internal virtual void SetAscending(bool Value)
        {
            SetBoolean(6, Value);
        }

        [Browsable(false)]
        public string CatalogName
        {
            get
            {
                string Result = GetCatalogName();
                return Result;
            }
            set
            {
                SetCatalogName(value);
            }
        }

        [Browsable(false)]
        public string SchemaName
        {
            get
            {
                string Result = GetSchemaName();
                return Result;
            }
            set
            {
                SetSchemaName(value);
            }
        }

        [Browsable(false)]
        public string TableName
        {
            get
            {
                string Result = GetTableName();
                return Result;
            }
            set
            {
                SetTableName(value);
            }
        }

        [Browsable(false)]
        public string IndexName
        {
            get
            {
                string Result = GetIndexName();
                return Result;
            }
            set
            {
                SetIndexName(value);
            }
        }

        [Browsable(false)]
        public string ColumnName
        {
            get
            {
                string Result = GetColumnName();
                return Result;
            }
            set
            {
                SetColumnName(value);
            }
        }

        [Browsable(false)]
        public int Ordinal
        {
            get
            {
                int Result = GetOrdinal();
                return Result;
            }
            set
            {
                SetOrdinal(value);
            }
        }

        /// <summary>
        /// Ascending reads through IsAscending, so an override of that method changes what this
        /// property reports.
        /// </summary>
        [Browsable(false)]
        public bool Ascending
        {
            get
            {
                bool Result = IsAscending();
                return Result;
            }
            set
            {
                SetAscending(value);
            }
        }

        static TDBXIndexColumnsTableStorage()
        {
            // This class also forces the unit's class constructor itself, so it can be used first
            // without depending on the other classes.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
        }
    }
}
