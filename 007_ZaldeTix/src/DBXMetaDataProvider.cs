/*
 * Describes table columns and foreign keys as in-memory metadata and hands them to table storage
 * objects. TDBXMetaDataColumn keeps a column's name, type code, size and flags in fields behind
 * virtual get and set methods. Each subclass constructor fills in only a type code and the flags
 * and sizes for one column shape, leaving Nullable true from the base constructor.
 * CopyColumnToTableStorage then writes those fields into a TDBXColumnsTableStorage.
 * TDBXMetaDataForeignKey owns two storages, a header row for the key and its table plus one row
 * per referenced column pair, and writes the primary table's catalog, schema and name into the
 * column rows only when that storage is read. Every type's static constructor first forces the
 * static constructor of the DBXMetaDataProvider unit type to run.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXMetaDataColumn
    {
        /// <summary>
        /// Backing fields for the properties below. The copy constructor and
        /// CopyColumnToTableStorage read these directly, so an override of a getter such as
        /// GetPrecision changes neither the copy nor what reaches table storage.
        /// </summary>
        internal string FColumnName;
        internal string FDefaultValue;
        /// <summary>
        /// Numeric type code set by each subclass constructor through MetaDataColumnType and read
        /// back through DataType; nothing in this class checks its value.
        /// </summary>
        internal int FMetaDataType;
        internal int FPrecision;
        internal int FScale;
        internal int FMaxInline;
        internal bool FUnsigned;
        internal bool FAutoIncrement;
        internal bool FNullable;
        internal bool FFixedLength;
        internal bool FUnicodeString;
        /// <summary>
        /// Exposed under the name Long, and written to Columns.Long by CopyColumnToTableStorage.
        /// </summary>
        internal bool FBlob;

        /// <summary>
        /// Every field except FNullable keeps its CLR default of null, 0 or false. A new column is
        /// therefore nullable, signed, not auto-increment and variable length until a setter or
        /// subclass constructor changes it.
        /// </summary>
        public TDBXMetaDataColumn() : base()
        {
            FNullable = true;
        }

        /// <summary>
        /// Copies all twelve backing fields one by one, bypassing the virtual getters; strings are
        /// shared, which is harmless since they are immutable. A null Column throws
        /// NullReferenceException on the first read. The copy's runtime type is TDBXMetaDataColumn
        /// even when Column is a subclass, but it keeps the type code and flags.
        /// </summary>
        public TDBXMetaDataColumn(TDBXMetaDataColumn Column) : base()
        {
            FColumnName = Column.FColumnName;
            FDefaultValue = Column.FDefaultValue;
            FMetaDataType = Column.FMetaDataType;
            FPrecision = Column.FPrecision;
            FScale = Column.FScale;
            FMaxInline = Column.FMaxInline;
            FUnsigned = Column.FUnsigned;
            FAutoIncrement = Column.FAutoIncrement;
            FNullable = Column.FNullable;
            FFixedLength = Column.FFixedLength;
            FUnicodeString = Column.FUnicodeString;
            FBlob = Column.FBlob;
        }

        /// <summary>
        /// Assigns each field to the matching property of Columns and calls neither NewRow nor
        /// InsertRow. Names differ between the two sides: FBlob goes to Long, FMetaDataType to
        /// DbxDataType and FUnicodeString to Unicode. For example, a TDBXAnsiCharColumn built with
        /// precision 20 writes Precision 20, FixedLength true, Long false and Nullable true.
        /// </summary>
        public virtual void CopyColumnToTableStorage(TDBXColumnsTableStorage Columns)
        {
            Columns.ColumnName = FColumnName;
            Columns.Precision = FPrecision;
            Columns.Scale = FScale;
            Columns.DefaultValue = FDefaultValue;
            Columns.Long = FBlob;
            Columns.Nullable = FNullable;
            Columns.AutoIncrement = FAutoIncrement;
            Columns.MaxInline = FMaxInline;
            Columns.DbxDataType = FMetaDataType;
            Columns.FixedLength = FFixedLength;
            Columns.Unicode = FUnicodeString;
            Columns.Unsigned = FUnsigned;
        }


        // Property: AutoIncrement
        #region Property AutoIncrement
        [Browsable(false)]
        public bool AutoIncrement
        {
            // Like every property in this class, it goes through a protected virtual method, so a
            // subclass can change what the property reports or stores by overriding that method.
            get
            {
                var Result = IsAutoIncrement();
                return Result;
            }
            set
            {
                SetAutoIncrement(value);
                return;
            }
        }
        #endregion

        protected internal virtual bool IsAutoIncrement()
        {
            var Result = FAutoIncrement;
            return Result;
        }

        protected internal virtual void SetAutoIncrement(bool AutoIncrement)
        {
            FAutoIncrement = AutoIncrement;
            return;
        }

        // Property: ColumnName
        #region Property ColumnName
        [Browsable(false)]
        public string ColumnName
        {
            get
            {
                var Result = GetColumnName();
                return Result;
            }
            [param: In]
            set
            {
                SetColumnName(value);
                return;
            }
        }
        #endregion

        protected internal virtual string GetColumnName()
        {
            var Result = FColumnName;
            return Result;
        }

        protected internal virtual void SetColumnName([In] string ColumnName)
        {
            FColumnName = ColumnName;
            return;
        }

        // Property: DefaultValue
        #region Property DefaultValue
        [Browsable(false)]
        public string DefaultValue
        {
            get
            {
                var Result = GetDefaultValue();
                return Result;
            }
            [param: In]
            set
            {
                SetDefaultValue(value);
                return;
            }
        }
        #endregion

        protected internal virtual string GetDefaultValue()
        {
            var Result = FDefaultValue;
            return Result;
        }

        protected internal virtual void SetDefaultValue([In] string DefaultValue)
        {
            FDefaultValue = DefaultValue;
            return;
        }

        // Property: FixedLength
        #region Property FixedLength
        [Browsable(false)]
        public bool FixedLength
        {
            get
            {
                var Result = IsFixedLength();
                return Result;
            }
            set
            {
                SetFixedLength(value);
                return;
            }
        }
        #endregion

        protected internal virtual bool IsFixedLength()
        {
            var Result = FFixedLength;
            return Result;
        }

        protected internal virtual void SetFixedLength(bool FixedLength)
        {
            FFixedLength = FixedLength;
            return;
        }

        // Property: MaxInline
        #region Property MaxInline
        [Browsable(false)]
        public int MaxInline
        {
            get
            {
                var Result = GetMaxInline();
                return Result;
            }
            set
            {
                SetMaxInline(value);
                return;
            }
        }
        #endregion

        protected internal virtual int GetMaxInline()
        {
            var Result = FMaxInline;
            return Result;
        }

        protected internal virtual void SetMaxInline(int MaxInline)
        {
            FMaxInline = MaxInline;
            return;
        }

        // Property: Nullable
        #region Property Nullable
        [Browsable(false)]
        public bool Nullable
        {
            get
            {
                var Result = IsNullable();
                return Result;
            }
            set
            {
                SetNullable(value);
                return;
            }
        }
        #endregion

        protected internal virtual bool IsNullable()
        {
            var Result = FNullable;
            return Result;
        }

        protected internal virtual void SetNullable(bool Nullable)
        {
            FNullable = Nullable;
            return;
        }

        // Property: Long
        #region Property Long
        [Browsable(false)]
        public bool Long
        {
            get
            {
                var Result = IsLong();
                return Result;
            }
            set
            {
                SetLong(value);
                return;
            }
        }
        #endregion

        /// <summary>
        /// Long and FBlob are the same flag under two names: IsLong reads it, SetLong writes it,
        /// and CopyColumnToTableStorage sends it out as Columns.Long.
        /// </summary>
        protected internal virtual bool IsLong()
        {
            var Result = FBlob;
            return Result;
        }

        protected internal virtual void SetLong(bool Blob)
        {
            FBlob = Blob;
            return;
        }

        // Property: Precision
        #region Property Precision
        [Browsable(false)]
        public int Precision
        {
            get
            {
                var Result = GetPrecision();
                return Result;
            }
            set
            {
                SetPrecision(value);
                return;
            }
        }
        #endregion

        protected internal virtual int GetPrecision()
        {
            var Result = FPrecision;
            return Result;
        }

        /// <summary>
        /// No range check: any int, including zero or a negative value, is stored as given, and
        /// Scale is never compared against it.
        /// </summary>
        protected internal virtual void SetPrecision(int Precision)
        {
            FPrecision = Precision;
            return;
        }

        // Property: Scale
        #region Property Scale
        [Browsable(false)]
        public int Scale
        {
            get
            {
                var Result = GetScale();
                return Result;
            }
            set
            {
                SetScale(value);
                return;
            }
        }
        #endregion

        protected internal virtual int GetScale()
        {
            var Result = FScale;
            return Result;
        }

        protected internal virtual void SetScale(int Scale)
        {
            FScale = Scale;
            return;
        }

        // Property: DataType
        #region Property DataType
        [Browsable(false)]
        public int DataType
        {
            // DataType has only a getter and MetaDataColumnType only a setter. Both use
            // FMetaDataType, so a value written through MetaDataColumnType is read back through
            // DataType.
            get
            {
                var Result = GetDataType();
                return Result;
            }
        }
        #endregion

        protected internal virtual int GetDataType()
        {
            var Result = FMetaDataType;
            return Result;
        }

        // Property: MetaDataColumnType
        #region Property MetaDataColumnType
        [Browsable(false)]
        public int MetaDataColumnType
        {
            set
            {
                SetMetaDataColumnType(value);
                return;
            }
        }
        #endregion

        protected internal virtual void SetMetaDataColumnType(int MetaDataType)
        {
            FMetaDataType = MetaDataType;
            return;
        }

        // Property: UnicodeString
        #region Property UnicodeString
        [Browsable(false)]
        public bool UnicodeString
        {
            // UnicodeString is read-only and UnicodeChar below is write-only. Both work on
            // FUnicodeString, which no subclass constructor in this file sets, so it stays false
            // unless UnicodeChar is assigned.
            get
            {
                var Result = IsUnicodeString();
                return Result;
            }
        }
        #endregion

        protected internal virtual bool IsUnicodeString()
        {
            var Result = FUnicodeString;
            return Result;
        }

        // Property: UnicodeChar
        #region Property UnicodeChar
        [Browsable(false)]
        public bool UnicodeChar
        {
            set
            {
                SetUnicodeChar(value);
                return;
            }
        }
        #endregion

        protected internal virtual void SetUnicodeChar(bool UnicodeString)
        {
            FUnicodeString = UnicodeString;
            return;
        }

        // Property: Unsigned
        #region Property Unsigned
        [Browsable(false)]
        public bool Unsigned
        {
            get
            {
                var Result = IsUnsigned();
                return Result;
            }
            set
            {
                SetUnsigned(value);
                return;
            }
        }
        #endregion

        protected internal virtual bool IsUnsigned()
        {
            var Result = FUnsigned;
            return Result;
        }

        protected internal virtual void SetUnsigned(bool Unsigned)
        {
            FUnsigned = Unsigned;
            return;
        }

        /// <summary>
        /// Hands this instance to TObjectHelper.Free. The methods from here to Dispatch all forward
        /// to TObjectHelper in the same way.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
            return;
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            var Result = TObjectHelper.ClassType(this);
            return Result;
        }

        /// <summary>
        /// Static, so the caller supplies the object as Self instead of calling on an instance; the
        /// result is whatever TObjectHelper.ClassName returns for it.
        /// </summary>
        [TMethod(0x4)]
        public static string ClassName(az Self)
        {
            var Result = TObjectHelper.ClassName(Self);
            return Result;
        }

        [TMethod(0x4)]
        public static bool ClassNameIs(az Self, [In] string Name)
        {
            var Result = TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }

        [TMethod(0x4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(az Self)
        {
            var Result = TObjectHelper.ClassParent(Self);
            return Result;
        }

        [TMethod(0x4)]
        public static Type ClassInfo(az Self)
        {
            var Result = TObjectHelper.ClassInfo(Self);
            return Result;
        }

        [TMethod(0x4)]
        public static bool InheritsFrom(az Self, ClassReference AClass)
        {
            var Result = TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }

        [TMethod(0x4)]
        public static MemberInfo MethodAddress(az Self, [In] string AName)
        {
            var Result = TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }

        [TMethod(0x4)]
        public static string MethodName(az Self, MemberInfo ACode)
        {
            var Result = TObjectHelper.MethodName(Self, ACode);
            return Result;
        }

        public object FieldAddress([In] string AName)
        {
            var Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }

        /// <summary>
        /// Message is passed by reference, so TObjectHelper.Dispatch can replace it and the caller
        /// sees the new value.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// RunClassConstructor runs the static constructor of the DBXMetaDataProvider unit type if
        /// it has not run yet, so that type's static setup is done before this class is first used.
        /// Each class in the file repeats this.
        /// </summary>
        static TDBXMetaDataColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXInt8Column : TDBXMetaDataColumn
    {
        /// <summary>
        /// Sets the type code and the name through the virtual setters. Every other field keeps the
        /// base constructor's values, so the column is nullable with precision and scale 0.
        /// </summary>
        public TDBXInt8Column(string InName) : base()
        {
            MetaDataColumnType = 28;
            ColumnName = InName;
        }

        static TDBXInt8Column()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXInt64Column : TDBXMetaDataColumn
    {
        /// <summary>
        /// Same shape as TDBXInt8Column with type code 18: name and type code only, and everything
        /// else comes from the base constructor.
        /// </summary>
        public TDBXInt64Column(string InName) : base()
        {
            MetaDataColumnType = 18;
            ColumnName = InName;
        }

        static TDBXInt64Column()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXInt32Column : TDBXMetaDataColumn
    {
        /// <summary>
        /// Type code 6 and name; Precision stays 0 unless it is set afterwards through the
        /// Precision property.
        /// </summary>
        public TDBXInt32Column(string InName) : base()
        {
            MetaDataColumnType = 6;
            ColumnName = InName;
        }

        static TDBXInt32Column()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXInt16Column : TDBXMetaDataColumn
    {
        /// <summary>
        /// Type code 5 and name; nothing else is changed from the base defaults.
        /// </summary>
        public TDBXInt16Column(string InName) : base()
        {
            MetaDataColumnType = 5;
            ColumnName = InName;
        }

        static TDBXInt16Column()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXDoubleColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// Type code 7 and name; Scale and Precision stay 0.
        /// </summary>
        public TDBXDoubleColumn(string InName) : base()
        {
            MetaDataColumnType = 7;
            ColumnName = InName;
        }

        static TDBXDoubleColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXDecimalColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// The only numeric subclass that takes size arguments. Both are stored unchecked, so new
        /// TDBXDecimalColumn("Amount", 10, 2) yields Precision 10 and Scale 2, and a scale larger
        /// than the precision is kept as passed.
        /// </summary>
        public TDBXDecimalColumn(string InName, int InPrecision, int InScale) : base()
        {
            MetaDataColumnType = 8;
            ColumnName = InName;
            Precision = InPrecision;
            Scale = InScale;
        }

        static TDBXDecimalColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXDateColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// Type code 2 and name only.
        /// </summary>
        public TDBXDateColumn(string InName) : base()
        {
            MetaDataColumnType = 2;
            ColumnName = InName;
        }

        static TDBXDateColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXBooleanColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// Type code 4 and name only; Nullable remains true from the base constructor.
        /// </summary>
        public TDBXBooleanColumn(string InName) : base()
        {
            MetaDataColumnType = 4;
            ColumnName = InName;
        }

        static TDBXBooleanColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXBinaryLongColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// Marks the column Long and sets Precision to 80000 regardless of caller input;
        /// FixedLength stays false. TDBXAnsiLongColumn below uses the same two settings with a
        /// different type code.
        /// </summary>
        public TDBXBinaryLongColumn(string Name) : base()
        {
            MetaDataColumnType = 3;
            Long = true;
            ColumnName = Name;
            Precision = 80000;
        }

        static TDBXBinaryLongColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXBinaryColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// Fixed-length binary column whose length is the caller's precision. For example, new
        /// TDBXBinaryColumn("Hash", 32) gives type code 9, Precision 32, FixedLength true and Long
        /// false.
        /// </summary>
        public TDBXBinaryColumn(string InName, int InPrecision) : base()
        {
            MetaDataColumnType = 9;
            FixedLength = true;
            ColumnName = InName;
            Precision = InPrecision;
            FixedLength = true;
        }

        static TDBXBinaryColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXAnsiVarCharColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// The three Ansi column classes share type code 1 and differ only in flags. This one has
        /// Long false and FixedLength false, TDBXAnsiLongColumn has Long true with Precision 80000,
        /// and TDBXAnsiCharColumn has FixedLength true.
        /// </summary>
        public TDBXAnsiVarCharColumn(string Name, int InPrecision) : base()
        {
            MetaDataColumnType = 1;
            Long = false;
            FixedLength = false;
            ColumnName = Name;
            Precision = InPrecision;
        }

        static TDBXAnsiVarCharColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXAnsiLongColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// With the base setters, each assignment writes its own field, so setting Long before the
        /// name and Precision has no effect on the result.
        /// </summary>
        public TDBXAnsiLongColumn(string Name) : base()
        {
            MetaDataColumnType = 1;
            Long = true;
            ColumnName = Name;
            Precision = 80000;
        }

        static TDBXAnsiLongColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public class TDBXAnsiCharColumn : TDBXMetaDataColumn
    {
        /// <summary>
        /// Fixed-length Ansi column. For example, new TDBXAnsiCharColumn("Code", 3) gives type code
        /// 1, Precision 3, FixedLength true and Long false.
        /// </summary>
        public TDBXAnsiCharColumn(string Name, int InPrecision) : base()
        {
            MetaDataColumnType = 1;
            Long = false;
            FixedLength = true;
            ColumnName = Name;
            Precision = InPrecision;
        }

        static TDBXAnsiCharColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }

    [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXMetaDataForeignKey : IDisposable
    {

        /// <summary>
        /// Set by the first Dispose so that later calls skip freeing the storages again.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Holds the key's header. The CatalogName, SchemaName, TableName and ForeignKeyName
        /// properties below read and write through this storage.
        /// </summary>
        internal TDBXForeignKeysTableStorage FForeignkey;
        /// <summary>
        /// Gets one row per AddReference call, each with an ordinal, the column name and its
        /// counterpart in the primary table.
        /// </summary>
        internal TDBXForeignKeyColumnsTableStorage FColumns;
        /// <summary>
        /// The primary side's catalog, schema and table are kept in these fields rather than in
        /// FColumns. GetForeignKeyColumnsStorage copies them into every column row.
        /// </summary>
        internal string FPrimaryCatalogName;
        internal string FPrimarySchemaName;
        internal string FPrimaryTableName;
        /// <summary>
        /// Counter that supplies the Ordinal of each added column row; it starts at 0.
        /// </summary>
        internal int FColumnCount;
        /// <summary>
        /// Creates both storages and adds one row to FForeignkey right away, so the name setters
        /// have a row to write into before any of them runs. FColumns gets rows only through
        /// AddReference.
        /// </summary>
        public TDBXMetaDataForeignKey() : base()
        {
            FForeignkey = new TDBXForeignKeysTableStorage();
            FColumns = new TDBXForeignKeyColumnsTableStorage();
            FForeignkey.NewRow();
            FForeignkey.InsertRow();
        }

        /// <summary>
        /// FreeAndNil takes an object by reference, so each field goes through an object local and
        /// is assigned back with an as cast. The Disposed_ check makes a second call do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object __temp_object2 = FForeignkey;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __temp_object2);
                FForeignkey = __temp_object2 as TDBXForeignKeysTableStorage;
                object __temp_object3 = FColumns;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __temp_object3);
                FColumns = __temp_object3 as TDBXForeignKeyColumnsTableStorage;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the storages and the header row exist
        /// before the name setters run. The primary table name goes to the field, not to
        /// FForeignkey. References holds column pairs in order: the foreign column, then the
        /// primary column. For example, ("Orders", "Customers", "FK_Cust", "CustId", "Id") adds one
        /// column row with ColumnName CustId and PrimaryColumnName Id. A null or empty array adds
        /// no rows. With an odd count, References[I + 1] runs past the end on the last step and
        /// throws IndexOutOfRangeException.
        /// </summary>
        public TDBXMetaDataForeignKey([In] string InForeignTableName, [In] string InPrimaryTableName, [In] string InForeignKeyName, params string[] References) : this()
        {
            if (References != null)
                References = (string[])References.Clone();
            TableName = InForeignTableName;
            PrimaryTableName = InPrimaryTableName;
            ForeignKeyName = InForeignKeyName;
            {
                var I = 0;
                while (I < (References != null ? References.Length : 0))
                {
                    AddReference(References[I], References[I + 1]);
                    I += 2;
                }
            }
        }

        /// <summary>
        /// Passes FColumnCount by reference to DBXPlatformUtil.IncrAfter before NewRow, then stores
        /// the counter as it stands after that call as the row's Ordinal. Names are stored as
        /// given, empty or null included. The primary catalog, schema and table are not written
        /// here; GetForeignKeyColumnsStorage adds them later.
        /// </summary>
        public void AddReference([In] string ColumnName, [In] string ColumnNameInPrimaryTable)
        {
            ZaldeTix.Units.DBXPlatformUtil.IncrAfter(ref FColumnCount);
            FColumns.NewRow();
            FColumns.Ordinal = FColumnCount;
            FColumns.ColumnName = ColumnName;
            FColumns.PrimaryColumnName = ColumnNameInPrimaryTable;
            FColumns.InsertRow();
        }

        /// <summary>
        /// Walks every column row from before the first to the end and writes the current
        /// PrimaryCatalogName, PrimarySchemaName and PrimaryTableName into each, then returns
        /// FColumns itself. Because this runs on every read of ForeignKeyColumnsStorage, primary
        /// names set after AddReference still reach all rows. The returned storage is the instance
        /// this key frees in Dispose.
        /// </summary>
        protected internal TDBXForeignKeyColumnsTableStorage GetForeignKeyColumnsStorage()
        {
            FColumns.BeforeFirst();
            while (FColumns.Next())
            {
                FColumns.PrimaryCatalogName = FPrimaryCatalogName;
                FColumns.PrimarySchemaName = FPrimarySchemaName;
                FColumns.PrimaryTableName = FPrimaryTableName;
            }
            var Result = FColumns;
            return Result;
        }

        // Property: ForeignKeysStorage
        #region Property ForeignKeysStorage
        [Browsable(false)]
        public TDBXForeignKeysTableStorage ForeignKeysStorage
        {
            // Returns the owned storage directly, with no copy and no step that writes the primary
            // names, unlike ForeignKeyColumnsStorage.
            get
            {
                var Result = FForeignkey;
                return Result;
            }
        }
        #endregion

        // Property: ForeignKeyColumnsStorage
        #region Property ForeignKeyColumnsStorage
        [Browsable(false)]
        public TDBXForeignKeyColumnsTableStorage ForeignKeyColumnsStorage
        {
            get
            {
                var Result = GetForeignKeyColumnsStorage();
                return Result;
            }
        }
        #endregion

        // Property: CatalogName
        #region Property CatalogName
        [Browsable(false)]
        public string CatalogName
        {
            get
            {
                var Result = GetCatalogName();
                return Result;
            }
            [param: In]
            set
            {
                SetCatalogName(value);
                return;
            }
        }
        #endregion

        /// <summary>
        /// CatalogName, SchemaName, TableName and ForeignKeyName have no fields of their own. They
        /// read and write FForeignkey and depend on the row the constructor added.
        /// </summary>
        protected internal string GetCatalogName()
        {
            var Result = FForeignkey.CatalogName;
            return Result;
        }

        protected internal void SetCatalogName([In] string CatalogName)
        {
            FForeignkey.CatalogName = CatalogName;
            return;
        }

        // Property: SchemaName
        #region Property SchemaName
        [Browsable(false)]
        public string SchemaName
        {
            get
            {
                var Result = GetSchemaName();
                return Result;
            }
            [param: In]
            set
            {
                SetSchemaName(value);
                return;
            }
        }
        #endregion

        protected internal string GetSchemaName()
        {
            var Result = FForeignkey.SchemaName;
            return Result;
        }

        protected internal void SetSchemaName([In] string SchemaName)
        {
            FForeignkey.SchemaName = SchemaName;
            return;
        }

        // Property: TableName
        #region Property TableName
        [Browsable(false)]
        public string TableName
        {
            get
            {
                var Result = GetTableName();
                return Result;
            }
            [param: In]
            set
            {
                SetTableName(value);
                return;
            }
        }
        #endregion

        protected internal string GetTableName()
        {
            var Result = FForeignkey.TableName;
            return Result;
        }

        protected internal void SetTableName([In] string TableName)
        {
            FForeignkey.TableName = TableName;
            return;
        }

        // Property: ForeignKeyName
        #region Property ForeignKeyName
        [Browsable(false)]
        public string ForeignKeyName
        {
            get
            {
                var Result = GetForeignKeyName();
                return Result;
            }
            [param: In]
            set
            {
                SetForeignKeyName(value);
                return;
            }
        }
        #endregion

        protected internal string GetForeignKeyName()
        {
            var Result = FForeignkey.ForeignKeyName;
            return Result;
        }

        protected internal void SetForeignKeyName([In] string ForeignKeyName)
        {
            FForeignkey.ForeignKeyName = ForeignKeyName;
            return;
        }

        // Property: PrimaryCatalogName
        #region Property PrimaryCatalogName
        [Browsable(false)]
        public string PrimaryCatalogName
        {
            // The three Primary properties are plain fields. A value set here appears in the
            // column rows only when ForeignKeyColumnsStorage is next read.
            get
            {
                var Result = FPrimaryCatalogName;
                return Result;
            }
            set
            {
                FPrimaryCatalogName = value;
                return;
            }
        }
        #endregion

        // Property: PrimarySchemaName
        #region Property PrimarySchemaName
        [Browsable(false)]
        public string PrimarySchemaName
        {
            get
            {
                var Result = FPrimarySchemaName;
                return Result;
            }
            set
            {
                FPrimarySchemaName = value;
                return;
            }
        }
        #endregion

        // Property: PrimaryTableName
        #region Property PrimaryTableName
        [Browsable(false)]
        public string PrimaryTableName
        {
            get
            {
                var Result = FPrimaryTableName;
                return Result;
            }
            set
            {
                FPrimaryTableName = value;
                return;
            }
        }
        #endregion

        /// <summary>
        /// Forwards to TObjectHelper like the column class's matching methods; the static ones
        /// below take the instance as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
            return;
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            var Result = TObjectHelper.ClassType(this);
            return Result;
        }

        [TMethod(0x4)]
        public static string ClassName(bn Self)
        {
            var Result = TObjectHelper.ClassName(Self);
            return Result;
        }

        [TMethod(0x4)]
        public static bool ClassNameIs(bn Self, [In] string Name)
        {
            var Result = TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }

        [TMethod(0x4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(bn Self)
        {
            var Result = TObjectHelper.ClassParent(Self);
            return Result;
        }

        [TMethod(0x4)]
        public static Type ClassInfo(bn Self)
        {
            var Result = TObjectHelper.ClassInfo(Self);
            return Result;
        }

        [TMethod(0x4)]
        public static bool InheritsFrom(bn Self, ClassReference AClass)
        {
            var Result = TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }

        [TMethod(0x4)]
        public static MemberInfo MethodAddress(bn Self, [In] string AName)
        {
            var Result = TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }

        [TMethod(0x4)]
        public static string MethodName(bn Self, MemberInfo ACode)
        {
            var Result = TObjectHelper.MethodName(Self, ACode);
            return Result;
        }

        public object FieldAddress([In] string AName)
        {
            var Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Same unit initialization as the column classes: the DBXMetaDataProvider unit type's
        /// static constructor runs before this class is first used.
        /// </summary>
        static TDBXMetaDataForeignKey()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }

    }
}
