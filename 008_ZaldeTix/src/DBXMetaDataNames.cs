/*
 * Names the metadata collections and, for the package-related collections, the columns of their
 * result rows. Each "Columns" class gives the string name of every column, and the matching
 * "Index" class gives the same columns as zero-based byte ordinals in the same order. Code can
 * look a column up either by name or by position. The two classes of a pair must be kept in step
 * by hand.
 */
namespace ZaldeTix {
    #region Imports

    using Elrevia.Delphi;

    #endregion

    /// <summary>
    /// Every value equals its constant's own name, so a collection can be asked for by this string.
    /// Because these are C# consts, their values are copied into calling code when it is compiled,
    /// so changing a value also needs those callers rebuilt.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXMetaDataCollectionName {

        public const string DataTypes = "DataTypes";


        public const string Catalogs = "Catalogs";


        public const string Schemas = "Schemas";


        public const string Tables = "Tables";


        public const string Views = "Views";


        public const string Synonyms = "Synonyms";


        public const string Columns = "Columns";


        public const string ColumnConstraints = "ColumnConstraints";


        public const string Indexes = "Indexes";


        public const string IndexColumns = "IndexColumns";


        public const string ForeignKeys = "ForeignKeys";


        public const string ForeignKeyColumns = "ForeignKeyColumns";


        public const string Procedures = "Procedures";


        public const string ProcedureSources = "ProcedureSources";


        public const string ProcedureParameters = "ProcedureParameters";


        public const string Packages = "Packages";


        public const string PackageProcedures = "PackageProcedures";


        public const string PackageProcedureParameters = "PackageProcedureParameters";


        public const string PackageSources = "PackageSources";


        public const string Users = "Users";


        public const string Roles = "Roles";


        public const string ReservedWords = "ReservedWords";


    }
    /// <summary>
    /// The sixteen column names of a package procedure parameter row, listed in the same order as
    /// the ordinals in TDBXPackageProcedureParametersIndex.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXPackageProcedureParametersColumns {

        public const string CatalogName = "CatalogName";


        public const string SchemaName = "SchemaName";


        public const string PackageName = "PackageName";


        public const string ProcedureName = "ProcedureName";


        public const string ParameterName = "ParameterName";


        public const string ParameterMode = "ParameterMode";


        public const string TypeName = "TypeName";


        public const string Precision = "Precision";


        public const string Scale = "Scale";


        public const string Ordinal = "Ordinal";


        public const string IsNullable = "IsNullable";


        public const string DbxDataType = "DbxDataType";


        public const string IsFixedLength = "IsFixedLength";


        public const string IsUnicode = "IsUnicode";


        public const string IsLong = "IsLong";


        public const string IsUnsigned = "IsUnsigned";


    }
    /// <summary>
    /// Ordinals run from CatalogName = 0 to IsUnsigned = 15 with no gaps. Each one is the position
    /// of the same-named column in TDBXPackageProcedureParametersColumns.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXPackageProcedureParametersIndex {

        public const byte CatalogName = 0;


        public const byte SchemaName = 1;


        public const byte PackageName = 2;


        public const byte ProcedureName = 3;


        public const byte ParameterName = 4;


        public const byte ParameterMode = 5;


        public const byte TypeName = 6;


        public const byte Precision = 7;


        public const byte Scale = 8;


        public const byte Ordinal = 9;


        public const byte IsNullable = 10;


        public const byte DbxDataType = 11;


        public const byte IsFixedLength = 12;


        public const byte IsUnicode = 13;


        public const byte IsLong = 14;


        public const byte IsUnsigned = 15;


        /// <summary>
        /// Last repeats the highest ordinal, so a row has Last + 1 = 16 columns. Adding a column
        /// means adding its ordinal, raising Last, and adding its name to the Columns class.
        /// </summary>
        public const byte Last = 15;


    }
    /// <summary>
    /// Package procedure rows carry ProcedureType after the same three identifying columns that
    /// package rows use.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXPackageProceduresColumns {

        public const string CatalogName = "CatalogName";


        public const string SchemaName = "SchemaName";


        public const string PackageName = "PackageName";


        public const string ProcedureName = "ProcedureName";


        public const string ProcedureType = "ProcedureType";


    }
    /// <summary>
    /// The first three ordinals match those in TDBXPackagesIndex and
    /// TDBXPackageProcedureParametersIndex, so CatalogName, SchemaName and PackageName sit at the
    /// same positions in each of these row shapes.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXPackageProceduresIndex {

        public const byte CatalogName = 0;


        public const byte SchemaName = 1;


        public const byte PackageName = 2;


        public const byte ProcedureName = 3;


        public const byte ProcedureType = 4;


        /// <summary>
        /// Last = 4 gives five columns per row.
        /// </summary>
        public const byte Last = 4;


    }
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXPackagesColumns {

        public const string CatalogName = "CatalogName";


        public const string SchemaName = "SchemaName";


        public const string PackageName = "PackageName";


    }
    /// <summary>
    /// Last = 2 gives three columns, so a package row holds only its identifying names.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXPackagesIndex {

        public const byte CatalogName = 0;


        public const byte SchemaName = 1;


        public const byte PackageName = 2;


        public const byte Last = 2;


    }
    /// <summary>
    /// A package source row adds Definition after the three identifying columns.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMetaDataNames")]
    public class TDBXPackageSourcesColumns {

        public const string CatalogName = "CatalogName";


        public const string SchemaName = "SchemaName";


        public const string PackageName = "PackageName";


        public const string Definition = "Definition";


    }
}
