/*
 * Builds the fixed column layouts for metadata result sets, with one static factory per
 * collection: catalogs, schemas, tables, views, columns, constraints, indexes, foreign keys,
 * procedures, packages, synonyms, reserved words, roles, users and data types. Each factory
 * allocates a new array sized to its column count and fills every slot in order with a
 * TDBXColumnDescriptor. Each descriptor gets a literal column name, a caption fetched through
 * LoadResString with DBXMetaDataReader as owner and a key of the form ZaldeTix.DBXMetaDataReader:S
 * plus that name, a numeric code, and sometimes a trailing true. The static constructor first
 * forces DBXMetaDataReader's type initializer to run. The factories share no state and can be
 * called in any order; the remaining members only forward class-level and instance requests to
 * TObjectHelper.
 */
namespace ZaldeTix
{
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("ZaldeTix.DBXMetaDataReader")]
    public partial class TDBXMetaDataCollectionColumns
    {
        /// <summary>
        /// Runs once, before the first use of any member of this class. Its only work is to force
        /// DBXMetaDataReader's type initializer, the same type that every caption lookup in the
        /// factories below names as its resource owner.
        /// </summary>
        static TDBXMetaDataCollectionColumns()
        {
            // RunClassConstructor runs DBXMetaDataReader's type initializer only if it has not run
            // yet; if it has already run, it is not run again, so later first uses of other
            // classes that do the same do not repeat that setup.
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        /// <summary>
        /// Parameterless constructor that does nothing. None of the column factories need an
        /// instance; only Dispatch, Free, ClassType and FieldAddress below work on one.
        /// </summary>
        public TDBXMetaDataCollectionColumns()
        {
        }

        /// <summary>
        /// Class-level wrapper: converts the explicit Self metaclass to ClassReference and returns
        /// whatever TObjectHelper.ClassName yields. The other [TMethod(4u)] members below follow
        /// the same pattern, so their results, and their behaviour on a null Self, come from the
        /// conversion and the helper, not from this class.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        /// <summary>
        /// Passes Name through unchanged, so how names are compared, including any case rules, is
        /// decided by TObjectHelper.ClassNameIs.
        /// </summary>
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        /// <summary>
        /// The return is tagged as an alias of ClassReference, the same tag ClassType uses, so both
        /// parent and own class come back as the same kind of class reference.
        /// </summary>
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        /// <summary>
        /// Asks TObjectHelper for a System.Type describing the class on every call. Nothing is
        /// cached here, so repeated calls repeat the lookup.
        /// </summary>
        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        /// <summary>
        /// Only Self is converted; AClass is already a ClassReference and is handed over as given,
        /// so the test compares two class references inside the helper.
        /// </summary>
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        /// <summary>
        /// Looks up a method by name and returns it as a reflection MemberInfo rather than a raw
        /// address. What comes back when no method matches AName is up to
        /// TObjectHelper.MethodAddress.
        /// </summary>
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        /// <summary>
        /// Pairs with MethodAddress by going the other way: given a MemberInfo, the helper returns
        /// its name for the class behind Self.
        /// </summary>
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        /// <summary>
        /// Single-column layout for the catalog list. Like every factory here, each call builds a
        /// new array, new descriptors and a fresh caption lookup, so one caller changing its array
        /// does not affect what another call returns.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateCatalogsColumns()
        {
            // The array length must match the number of slots filled below. Here 1 matches the
            // single assignment to index 0; a larger length would leave trailing null entries, and
            // a smaller one would make the assignment throw IndexOutOfRangeException.
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[1];
            // Arguments: the literal column name, the caption loaded at call time under the key
            // built from the same name with an S prefix, and the numeric code 0x1a. Every
            // name-like column in this file is given that code.
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Five columns, all using code 0x1a. CatalogName, SchemaName and TableName sit at indices
        /// 0, 1 and 2, the same positions they take in most table-related layouts here;
        /// ConstraintName at 3 and ColumnName at 4 follow them.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateColumnConstraintsColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[5];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ConstraintName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SConstraintName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("ColumnName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Seventeen columns. Name-like entries use code 0x1a; Precision, Scale, Ordinal, MaxInline
        /// and DbxDataType use 6; the Is flags use 4. Indices 0 to 10 use the three-argument
        /// constructor, and indices 11 to 16 add a trailing true. Callers reading by position rely
        /// on this exact order, for example Ordinal at 7 and IsNullable at 9.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateColumnsColumns()
        {
            // 0x11 is 17, giving indices 0 through 0x10. Adding a column means raising this length
            // and appending the new entry; inserting one in the middle shifts the ordinal of every
            // column after it.
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[0x11];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ColumnName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("TypeName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STypeName"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("Precision", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrecision"), 6);
            columns[6] = new TDBXColumnDescriptor("Scale", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SScale"), 6);
            columns[7] = new TDBXColumnDescriptor("Ordinal", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal"), 6);
            columns[8] = new TDBXColumnDescriptor("DefaultValue", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDefaultValue"), 0x1a);
            columns[9] = new TDBXColumnDescriptor("IsNullable", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsNullable"), 4);
            columns[10] = new TDBXColumnDescriptor("IsAutoIncrement", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsAutoIncrement"), 4);
            // From MaxInline at index 11 to the end of the array, every descriptor passes true as
            // a fourth argument; none of the entries before it does.
            columns[11] = new TDBXColumnDescriptor("MaxInline", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SMaxInline"), 6, true);
            columns[12] = new TDBXColumnDescriptor("DbxDataType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDbxDataType"), 6, true);
            columns[13] = new TDBXColumnDescriptor("IsFixedLength", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsFixedLength"), 4, true);
            columns[14] = new TDBXColumnDescriptor("IsUnicode", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnicode"), 4, true);
            columns[15] = new TDBXColumnDescriptor("IsLong", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsLong"), 4, true);
            // Index 0x10 is 16, the last slot of the 17-long array.
            columns[0x10] = new TDBXColumnDescriptor("IsUnsigned", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnsigned"), 4, true);
            return columns;
        }

        /// <summary>
        /// Twenty-six columns that describe data types, so the layout has no catalog, schema or
        /// table prefix and starts with TypeName. Only this factory uses code 0x12 (on ColumnSize)
        /// and code 5 (on MaximumScale and MinimumScale). Only the final column, ProviderDbType,
        /// carries the trailing true.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateDataTypesColumns()
        {
            // 0x1a is 26, giving indices 0 through 0x19.
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[0x1a];
            columns[0] = new TDBXColumnDescriptor("TypeName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STypeName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("DbxDataType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDbxDataType"), 6);
            columns[2] = new TDBXColumnDescriptor("ColumnSize", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnSize"), 0x12);
            columns[3] = new TDBXColumnDescriptor("CreateFormat", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCreateFormat"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("CreateParameters", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCreateParameters"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("DataType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDataType"), 0x1a);
            columns[6] = new TDBXColumnDescriptor("IsAutoIncrementable", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsAutoIncrementable"), 4);
            columns[7] = new TDBXColumnDescriptor("IsBestMatch", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsBestMatch"), 4);
            columns[8] = new TDBXColumnDescriptor("IsCaseSensitive", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsCaseSensitive"), 4);
            columns[9] = new TDBXColumnDescriptor("IsFixedLength", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsFixedLength"), 4);
            columns[10] = new TDBXColumnDescriptor("IsFixedPrecisionScale", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsFixedPrecisionScale"), 4);
            columns[11] = new TDBXColumnDescriptor("IsLong", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsLong"), 4);
            columns[12] = new TDBXColumnDescriptor("IsNullable", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsNullable"), 4);
            columns[13] = new TDBXColumnDescriptor("IsSearchable", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsSearchable"), 4);
            columns[14] = new TDBXColumnDescriptor("IsSearchableWithLike", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsSearchableWithLike"), 4);
            columns[15] = new TDBXColumnDescriptor("IsUnsigned", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnsigned"), 4);
            columns[0x10] = new TDBXColumnDescriptor("MaximumScale", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SMaximumScale"), 5);
            columns[0x11] = new TDBXColumnDescriptor("MinimumScale", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SMinimumScale"), 5);
            columns[0x12] = new TDBXColumnDescriptor("IsConcurrencyType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsConcurrencyType"), 4);
            columns[0x13] = new TDBXColumnDescriptor("MaximumVersion", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SMaximumVersion"), 0x1a);
            // Index 20 is written in decimal but equals 0x14, so slots 0x13, 0x14 and 0x15 are
            // contiguous and no slot is left null.
            columns[20] = new TDBXColumnDescriptor("MinimumVersion", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SMinimumVersion"), 0x1a);
            columns[0x15] = new TDBXColumnDescriptor("IsLiteralSupported", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsLiteralSupported"), 4);
            columns[0x16] = new TDBXColumnDescriptor("LiteralPrefix", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SLiteralPrefix"), 0x1a);
            columns[0x17] = new TDBXColumnDescriptor("LiteralSuffix", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SLiteralSuffix"), 0x1a);
            columns[0x18] = new TDBXColumnDescriptor("IsUnicode", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnicode"), 4);
            // Index 0x19 is 25, the last slot. This is the only descriptor in this layout built
            // with the four-argument constructor.
            columns[0x19] = new TDBXColumnDescriptor("ProviderDbType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProviderDbType"), 6, true);
            return columns;
        }

        /// <summary>
        /// Eleven columns in two mirrored halves. Indices 0 to 4 give the referencing side:
        /// catalog, schema, table, key name and column. Indices 5 to 9 give the matching Primary
        /// columns in the same order. Ordinal sits at index 10, and no entry carries the trailing
        /// true.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateForeignKeyColumnsColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[11];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ForeignKeyName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SForeignKeyName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("ColumnName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("PrimaryCatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryCatalogName"), 0x1a);
            columns[6] = new TDBXColumnDescriptor("PrimarySchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimarySchemaName"), 0x1a);
            columns[7] = new TDBXColumnDescriptor("PrimaryTableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryTableName"), 0x1a);
            columns[8] = new TDBXColumnDescriptor("PrimaryKeyName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryKeyName"), 0x1a);
            columns[9] = new TDBXColumnDescriptor("PrimaryColumnName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryColumnName"), 0x1a);
            // Ordinal is the only column in this layout that is not given code 0x1a; it uses 6, as
            // Ordinal does in every other layout here.
            columns[10] = new TDBXColumnDescriptor("Ordinal", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal"), 6);
            return columns;
        }

        /// <summary>
        /// Four columns, identical in name, order and code to the first four of
        /// CreateForeignKeyColumnsColumns, so a foreign-key row lines up with the leading part of a
        /// foreign-key-column row.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateForeignKeysColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[4];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ForeignKeyName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SForeignKeyName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Seven columns. The key parts sit at indices 0 to 4, Ordinal at 5 with code 6, and
        /// IsAscending at 6 with code 4. Indices 0 to 3 match CreateIndexesColumns, but index 4
        /// differs: ColumnName here, ConstraintName there.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateIndexColumnsColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[7];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("IndexName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIndexName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("ColumnName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("Ordinal", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal"), 6);
            columns[6] = new TDBXColumnDescriptor("IsAscending", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsAscending"), 4);
            return columns;
        }

        /// <summary>
        /// Eight columns. Unlike the column and parameter layouts, the entries with a trailing true
        /// are not a contiguous tail. ConstraintName at 4 and IsAscending at 7 carry it, while
        /// IsPrimary and IsUnique between them do not.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateIndexesColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[8];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("IndexName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIndexName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("ConstraintName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SConstraintName"), 0x1a, true);
            columns[5] = new TDBXColumnDescriptor("IsPrimary", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsPrimary"), 4);
            columns[6] = new TDBXColumnDescriptor("IsUnique", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnique"), 4);
            columns[7] = new TDBXColumnDescriptor("IsAscending", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsAscending"), 4, true);
            return columns;
        }

        /// <summary>
        /// Sixteen columns: the CreateProcedureParametersColumns layout with PackageName inserted
        /// at index 2. Every later column shifts up by one, so ParameterName moves from 3 to 4 and
        /// Ordinal from 8 to 9. Code reading by position must use the factory that matches the
        /// collection.
        /// </summary>
        public static TDBXColumnDescriptor[] CreatePackageProcedureParametersColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[0x10];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("PackageName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPackageName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ProcedureName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("ParameterName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SParameterName"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("ParameterMode", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SParameterMode"), 0x1a);
            columns[6] = new TDBXColumnDescriptor("TypeName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STypeName"), 0x1a);
            columns[7] = new TDBXColumnDescriptor("Precision", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrecision"), 6);
            columns[8] = new TDBXColumnDescriptor("Scale", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SScale"), 6);
            columns[9] = new TDBXColumnDescriptor("Ordinal", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal"), 6);
            columns[10] = new TDBXColumnDescriptor("IsNullable", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsNullable"), 4);
            // Indices 11 to 15 carry the trailing true. They are the same five names that
            // CreateProcedureParametersColumns marks at 10 to 14, one place earlier there.
            columns[11] = new TDBXColumnDescriptor("DbxDataType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDbxDataType"), 6, true);
            columns[12] = new TDBXColumnDescriptor("IsFixedLength", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsFixedLength"), 4, true);
            columns[13] = new TDBXColumnDescriptor("IsUnicode", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnicode"), 4, true);
            columns[14] = new TDBXColumnDescriptor("IsLong", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsLong"), 4, true);
            columns[15] = new TDBXColumnDescriptor("IsUnsigned", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnsigned"), 4, true);
            return columns;
        }

        /// <summary>
        /// Five columns: the CreateProceduresColumns layout with PackageName inserted at index 2,
        /// which moves ProcedureName to 3 and ProcedureType from 3 to 4.
        /// </summary>
        public static TDBXColumnDescriptor[] CreatePackageProceduresColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[5];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("PackageName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPackageName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ProcedureName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("ProcedureType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureType"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Three columns: the two CreateSchemasColumns columns followed by PackageName.
        /// </summary>
        public static TDBXColumnDescriptor[] CreatePackagesColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[3];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("PackageName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPackageName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Four columns: the CreatePackagesColumns layout followed by Definition at index 3, which
        /// reuses the SDefinition caption key also used by the procedure-source and view layouts.
        /// </summary>
        public static TDBXColumnDescriptor[] CreatePackageSourcesColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[4];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("PackageName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPackageName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("Definition", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDefinition"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Fifteen columns. Indices 0 to 9 use the three-argument constructor. Indices 10 to 14,
        /// DbxDataType through IsUnsigned, add the trailing true.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateProcedureParametersColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[15];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("ProcedureName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ParameterName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SParameterName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("ParameterMode", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SParameterMode"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("TypeName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STypeName"), 0x1a);
            columns[6] = new TDBXColumnDescriptor("Precision", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrecision"), 6);
            columns[7] = new TDBXColumnDescriptor("Scale", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SScale"), 6);
            columns[8] = new TDBXColumnDescriptor("Ordinal", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal"), 6);
            columns[9] = new TDBXColumnDescriptor("IsNullable", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsNullable"), 4);
            columns[10] = new TDBXColumnDescriptor("DbxDataType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDbxDataType"), 6, true);
            columns[11] = new TDBXColumnDescriptor("IsFixedLength", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsFixedLength"), 4, true);
            columns[12] = new TDBXColumnDescriptor("IsUnicode", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnicode"), 4, true);
            columns[13] = new TDBXColumnDescriptor("IsLong", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsLong"), 4, true);
            columns[14] = new TDBXColumnDescriptor("IsUnsigned", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnsigned"), 4, true);
            return columns;
        }

        /// <summary>
        /// Four columns, all using code 0x1a. ProcedureType at index 3 holds the same position
        /// TableType holds in CreateTablesColumns.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateProceduresColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[4];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("ProcedureName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ProcedureType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureType"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Six columns: the four CreateProceduresColumns entries at the same indices 0 to 3, then
        /// Definition and ExternalDefinition at 4 and 5.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateProcedureSourcesColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[6];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("ProcedureName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("ProcedureType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureType"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("Definition", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDefinition"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("ExternalDefinition", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SExternalDefinition"), 0x1a);
            return columns;
        }

        /// <summary>
        /// One column with no catalog or schema prefix, so rows of this collection are keyed by the
        /// word alone.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateReservedWordsColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[1];
            columns[0] = new TDBXColumnDescriptor("ReservedWord", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SReservedWord"), 0x1a);
            return columns;
        }

        /// <summary>
        /// One column, RoleName, with code 0x1a and no catalog or schema prefix.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateRolesColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[1];
            columns[0] = new TDBXColumnDescriptor("RoleName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SRoleName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Two columns, CatalogName then SchemaName, at the same first two positions they take in
        /// most other layouts here.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateSchemasColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[2];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Six columns. Indices 0 to 2 name the synonym itself; indices 3 to 5 name the table it
        /// points to. In this layout TableName sits at index 5, not 2 as in CreateTablesColumns,
        /// although both use the STableName caption key.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateSynonymsColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[6];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("SynonymName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSynonymName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("TableCatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableCatalogName"), 0x1a);
            columns[4] = new TDBXColumnDescriptor("TableSchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableSchemaName"), 0x1a);
            columns[5] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Four columns: the catalog, schema and table prefix followed by TableType, all using code
        /// 0x1a.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateTablesColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[4];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("TableName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("TableType", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableType"), 0x1a);
            return columns;
        }

        /// <summary>
        /// One column, UserName, with code 0x1a and no catalog or schema prefix.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateUsersColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[1];
            columns[0] = new TDBXColumnDescriptor("UserName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SUserName"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Four columns shaped like CreateTablesColumns, with ViewName at 2 and Definition at 3
        /// where that layout has TableName and TableType.
        /// </summary>
        public static TDBXColumnDescriptor[] CreateViewsColumns()
        {
            TDBXColumnDescriptor[] columns = new TDBXColumnDescriptor[4];
            columns[0] = new TDBXColumnDescriptor("CatalogName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName"), 0x1a);
            columns[1] = new TDBXColumnDescriptor("SchemaName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName"), 0x1a);
            columns[2] = new TDBXColumnDescriptor("ViewName", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SViewName"), 0x1a);
            columns[3] = new TDBXColumnDescriptor("Definition", Elrevia.Delphi.Units.System.LoadResString(typeof(DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDefinition"), 0x1a);
            return columns;
        }

        /// <summary>
        /// Forwards this instance and Message by reference to TObjectHelper.Dispatch. If the helper
        /// assigns a new object to Message, the caller's variable sees that new value after the
        /// call.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forwards this instance to TObjectHelper.Free. Any cleanup performed is whatever that
        /// helper does for this object.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Returns the class reference of this instance's runtime class through TObjectHelper,
        /// tagged with the same ClassReference alias as ClassParent.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Looks up a field of this instance by name through TObjectHelper and returns the result
        /// as a plain object. The outcome for an unknown AName is decided by the helper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
    }
}
