/*
 * Defines strongly typed ADO.NET tables for catalog metadata: a six-column "Synonyms" table with
 * its typed row, two subclasses TOdbcSynonymsTable and TOdbcSynonymsRow that add no members, and a
 * seventeen-column "Columns" table. Each table builds its columns in InitClass, which the
 * constructor calls between BeginInit and EndInit. It keeps one field per column so rows can index
 * values by DataColumn instead of by name. Rows come from the DataTable factory hooks: NewRow
 * calls NewRowFromBuilder, which returns the typed row, and that row's constructor caches its
 * owning table so it can reach those column fields. After base.Clone, InitVariables has to run so
 * the cached fields point at the clone's own columns, and each type's static constructor first
 * makes the class constructor of ZaldeTix.Units.ADOTypedTableStorage run.
 */
namespace ZaldeTix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
    public  partial class TSynonymsTable : System.Data.DataTable
    {
        /// <summary>
        /// Cached references to the six string columns. InitClass assigns them for a new table, and
        /// InitVariables reads them again by name for a clone. The column properties return them
        /// and every TSynonymsRow accessor indexes through them, so a field left null makes the
        /// matching row accessors throw.
        /// </summary>
        internal System.Data.DataColumn FColumnCatalogName;
        internal System.Data.DataColumn FColumnSchemaName;
        internal System.Data.DataColumn FColumnSynonymName;
        internal System.Data.DataColumn FColumnTableCatalogName;
        internal System.Data.DataColumn FColumnTableSchemaName;
        internal System.Data.DataColumn FColumnTableName;

        public TSynonymsTable()
        {
            // The table name is set before any column exists. BeginInit and EndInit bracket
            // InitClass so the column additions happen as one initialization pass.
            TableName = "Synonyms";
            BeginInit();
            InitClass();
            EndInit();
        }

        public override System.Data.DataTable Clone()
        {;
            // DataTable.Clone builds the copy through CreateInstance, so the cast to
            // TSynonymsTable holds. InitVariables then looks each column up by name in the copy,
            // so the copy's fields refer to its own columns and not to columns of this table.
            TSynonymsTable cln = ((TSynonymsTable) (base.Clone()));
            cln.InitVariables();
            return cln;
        }

        public TSynonymsRow NewSynonymsRow()
        {;
            // NewRow passes its builder to NewRowFromBuilder, which returns a TSynonymsRow, so
            // this cast succeeds. The row stays detached until it is passed to AddSynonymsRow.
            return ((TSynonymsRow) (NewRow()));
        }

        public void RemoveSynonymsRow(TSynonymsRow Row)
        {
            // Rows.Remove takes the row out of the collection at once. DataRow.Delete only marks a
            // row as deleted until changes are accepted, so the two are not interchangeable.
            Rows.Remove(Row);
        }

        public virtual System.Collections.IEnumerator GetEnumerator()
        {;
            // A public GetEnumerator lets foreach walk the table directly. Items come back typed
            // as object, so a loop that declares TSynonymsRow casts each row.
            return Rows.GetEnumerator();
        }

        public void AddSynonymsRow(TSynonymsRow Row)
        {
            // Expects a row made by this table's NewSynonymsRow. The row collection refuses a row
            // that already belongs to a table.
            Rows.Add(Row);
        }

        /// <summary>
        /// Inside this method the TableName parameter hides the table's own TableName property, so
        /// the last assignment stores the argument, not "Synonyms". For example,
        /// AddSynonymsRow("c", "s", "syn", "c", "s", "t") appends one row whose SynonymName is
        /// "syn" and whose TableName is "t".
        /// </summary>
        public void AddSynonymsRow(string CatalogName, string SchemaName, string SynonymName, string TableCatalogName, string TableSchemaName, 
            string TableName)
        {
            // The row is filled while still detached and only joins Rows on the final call, so an
            // assignment that throws leaves the table unchanged.
            TSynonymsRow rowSynonymsRow = ((TSynonymsRow) (this.NewRow()));
            rowSynonymsRow.CatalogName = CatalogName;
            rowSynonymsRow.SchemaName = SchemaName;
            rowSynonymsRow.SynonymName = SynonymName;
            rowSynonymsRow.TableCatalogName = TableCatalogName;
            rowSynonymsRow.TableSchemaName = TableSchemaName;
            rowSynonymsRow.TableName = TableName;
            AddSynonymsRow(rowSynonymsRow);
        }

        protected override System.Data.DataTable CreateInstance()
        {;
            // DataTable calls this, for example from Clone, when it needs a fresh table of this
            // exact type. The constructor it runs already adds the columns through InitClass.
            return new TSynonymsTable();
        }

        protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder Builder)
        {;
            // This factory hook makes rows built by this table TSynonymsRow instances.
            // NewSynonymsRow, the AddSynonymsRow overload and GetItem rely on it for their casts.
            return new TSynonymsRow(Builder);
        }

        protected override System.Type GetRowType()
        {;
            // Tells DataTable which row class this table produces. It has to agree with the type
            // returned by NewRowFromBuilder.
            return typeof(TSynonymsRow);
        }

        protected TSynonymsRow GetItem(int Index)
        {;
            // Backs the indexer. An index outside 0 to Count minus 1 makes the row collection
            // throw before the cast is reached.
            return ((TSynonymsRow) (Rows[Index]));
        }

        protected int GetCount()
        {;
            // Counts every entry in Rows, which includes rows marked deleted but not yet accepted.
            // Rows taken out by RemoveSynonymsRow are not counted.
            return Rows.Count;
        }

        /// <summary>
        /// Creates the six columns in a fixed order, which becomes their ordinal position, and
        /// caches each one in its field. Caption comes from a resource string, while ColumnName
        /// stays the fixed identifier that InitVariables depends on. Run it only once per table,
        /// because the column collection refuses a second column with the same name.
        /// </summary>
        internal void InitClass()
        {
            // All six columns hold System.String. The row getters cast to string, so a DBNull
            // value has to be detected with the row's null-check methods first.
            this.FColumnCatalogName = new System.Data.DataColumn("CatalogName", typeof(System.String));
            this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName");
            this.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new System.Data.DataColumn("SchemaName", typeof(System.String));
            this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName");
            this.Columns.Add(this.FColumnSchemaName);
            this.FColumnSynonymName = new System.Data.DataColumn("SynonymName", typeof(System.String));
            this.FColumnSynonymName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSynonymName");
            this.Columns.Add(this.FColumnSynonymName);
            this.FColumnTableCatalogName = new System.Data.DataColumn("TableCatalogName", typeof(System.String));
            this.FColumnTableCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableCatalogName");
            this.Columns.Add(this.FColumnTableCatalogName);
            this.FColumnTableSchemaName = new System.Data.DataColumn("TableSchemaName", typeof(System.String));
            this.FColumnTableSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableSchemaName");
            this.Columns.Add(this.FColumnTableSchemaName);
            this.FColumnTableName = new System.Data.DataColumn("TableName", typeof(System.String));
            this.FColumnTableName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName");
            this.Columns.Add(this.FColumnTableName);
        }

        internal void InitVariables()
        {
            // Looks columns up by name, so each string must match the name given in InitClass
            // exactly. The column collection returns null for an unknown name instead of throwing,
            // so a mismatch only surfaces later in a row accessor.
            FColumnCatalogName = Columns["CatalogName"];
            FColumnSchemaName = Columns["SchemaName"];
            FColumnSynonymName = Columns["SynonymName"];
            FColumnTableCatalogName = Columns["TableCatalogName"];
            FColumnTableSchemaName = Columns["TableSchemaName"];
            FColumnTableName = Columns["TableName"];
        }

        /// <summary>
        /// These read-only properties expose the cached columns and are hidden from designers by
        /// Browsable(false). Each returns whatever InitClass or InitVariables last stored.
        /// </summary>
        [Browsable(false)]
        public System.Data.DataColumn CatalogNameColumn
        {
            get
            {;
                return FColumnCatalogName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn SchemaNameColumn
        {
            get
            {;
                return FColumnSchemaName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn SynonymNameColumn
        {
            get
            {;
                return FColumnSynonymName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn TableCatalogNameColumn
        {
            get
            {;
                return FColumnTableCatalogName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn TableSchemaNameColumn
        {
            get
            {;
                return FColumnTableSchemaName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn TableNameColumn
        {
            get
            {;
                return FColumnTableName;
            }
        }

        [Browsable(false)]
        public int Count
        {
            get
            {;
                // Same value as Rows.Count, read through GetCount.
                return this.GetCount();
            }
        }

        [Browsable(false)]
        public TSynonymsRow this[int Index]
        {
            get
            {;
                // Typed positional access: table[0] is the row at position 0 of Rows. It does not
                // search by synonym name.
                return this.GetItem(Index);
            }
        }
        /// <summary>
        /// Before the type is first used, RunClassConstructor makes sure the static constructor of
        /// ZaldeTix.Units.ADOTypedTableStorage has run. A repeated call has no further effect once
        /// that constructor has run.
        /// </summary>
        static TSynonymsTable()
        { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle); }
    }

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
    public  partial class TSynonymsRow : System.Data.DataRow
    {
        /// <summary>
        /// Owning table, cast once in the constructor. Every accessor reaches its column through
        /// this field, which ties a row to the TSynonymsTable that built it.
        /// </summary>
        internal TSynonymsTable FTableSynonyms;

        public TSynonymsRow(System.Data.DataRowBuilder Builder)
            : base(Builder)
        {
            // The base constructor has already set Table from the builder. This cast throws if the
            // builder belongs to a table of another type.
            FTableSynonyms = ((TSynonymsTable) (Table));
        }

        public bool IsCatalogNameNull()
        {;
            // IsNull reads the row's current value. Test a column this way before calling its
            // getter, because that getter cannot cast DBNull to string.
            return IsNull(FTableSynonyms.CatalogNameColumn);
        }

        public void SetCatalogNameNull()
        {
            // Writes DBNull.Value, the DataTable form of a missing value. Afterwards
            // IsCatalogNameNull returns true and the CatalogName getter throws on its cast.
            this[FTableSynonyms.CatalogNameColumn] = System.DBNull.Value;
        }

        public bool IsSchemaNameNull()
        {;
            // The same check-and-clear pair repeats for each remaining column, each going through
            // its own cached DataColumn.
            return IsNull(FTableSynonyms.SchemaNameColumn);
        }

        public void SetSchemaNameNull()
        {
            this[FTableSynonyms.SchemaNameColumn] = System.DBNull.Value;
        }

        public bool IsSynonymNameNull()
        {;
            return IsNull(FTableSynonyms.SynonymNameColumn);
        }

        public void SetSynonymNameNull()
        {
            this[FTableSynonyms.SynonymNameColumn] = System.DBNull.Value;
        }

        public bool IsTableCatalogNameNull()
        {;
            return IsNull(FTableSynonyms.TableCatalogNameColumn);
        }

        public void SetTableCatalogNameNull()
        {
            this[FTableSynonyms.TableCatalogNameColumn] = System.DBNull.Value;
        }

        public bool IsTableSchemaNameNull()
        {;
            return IsNull(FTableSynonyms.TableSchemaNameColumn);
        }

        public void SetTableSchemaNameNull()
        {
            this[FTableSynonyms.TableSchemaNameColumn] = System.DBNull.Value;
        }

        public bool IsTableNameNull()
        {;
            return IsNull(FTableSynonyms.TableNameColumn);
        }

        public void SetTableNameNull()
        {
            this[FTableSynonyms.TableNameColumn] = System.DBNull.Value;
        }

        protected internal string GetCatalogName()
        {;
            // The explicit cast turns a DBNull value into an InvalidCastException. A fresh row
            // from NewSynonymsRow holds DBNull in every column until it is assigned, since these
            // columns define no default value.
            return ((string) (this[FTableSynonyms.CatalogNameColumn]));
        }

        protected internal void SetCatalogName(string NewValue)
        {;
            // Indexes by the cached DataColumn instead of by column name, which avoids a name
            // lookup on every call.
            this[FTableSynonyms.CatalogNameColumn] = NewValue;
        }

        protected internal string GetSchemaName()
        {;
            // The remaining Get and Set pairs follow the same rule: the getter casts and throws on
            // DBNull, and the setter writes through the cached column.
            return ((string) (this[FTableSynonyms.SchemaNameColumn]));
        }

        protected internal void SetSchemaName(string NewValue)
        {;
            this[FTableSynonyms.SchemaNameColumn] = NewValue;
        }

        protected internal string GetSynonymName()
        {;
            return ((string) (this[FTableSynonyms.SynonymNameColumn]));
        }

        protected internal void SetSynonymName(string NewValue)
        {;
            this[FTableSynonyms.SynonymNameColumn] = NewValue;
        }

        protected internal string GetTableCatalogName()
        {;
            return ((string) (this[FTableSynonyms.TableCatalogNameColumn]));
        }

        protected internal void SetTableCatalogName(string NewValue)
        {;
            this[FTableSynonyms.TableCatalogNameColumn] = NewValue;
        }

        protected internal string GetTableSchemaName()
        {;
            return ((string) (this[FTableSynonyms.TableSchemaNameColumn]));
        }

        protected internal void SetTableSchemaName(string NewValue)
        {;
            this[FTableSynonyms.TableSchemaNameColumn] = NewValue;
        }

        protected internal string GetTableName()
        {;
            return ((string) (this[FTableSynonyms.TableNameColumn]));
        }

        protected internal void SetTableName(string NewValue)
        {;
            this[FTableSynonyms.TableNameColumn] = NewValue;
        }

        /// <summary>
        /// The public properties only delegate to the protected internal Get and Set methods. Any
        /// change to how values are read or written belongs in those methods.
        /// </summary>
        [Browsable(false)]
        public string CatalogName
        {
            get
            {;
                return this.GetCatalogName();
            }
            set
            {;
                this.SetCatalogName(value);
            }
        }

        [Browsable(false)]
        public string SchemaName
        {
            get
            {;
                return this.GetSchemaName();
            }
            set
            {;
                this.SetSchemaName(value);
            }
        }

        [Browsable(false)]
        public string SynonymName
        {
            get
            {;
                return this.GetSynonymName();
            }
            set
            {;
                this.SetSynonymName(value);
            }
        }

        [Browsable(false)]
        public string TableCatalogName
        {
            get
            {;
                return this.GetTableCatalogName();
            }
            set
            {;
                this.SetTableCatalogName(value);
            }
        }

        [Browsable(false)]
        public string TableSchemaName
        {
            get
            {;
                return this.GetTableSchemaName();
            }
            set
            {;
                this.SetTableSchemaName(value);
            }
        }

        [Browsable(false)]
        public string TableName
        {
            get
            {;
                return this.GetTableName();
            }
            set
            {;
                this.SetTableName(value);
            }
        }
        /// <summary>
        /// Same class-constructor trigger as in TSynonymsTable, so using a row type alone is enough
        /// to start it.
        /// </summary>
        static TSynonymsRow()
        { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle); }
    }

    /// <summary>
    /// Declares no columns or members of its own; its layout and behaviour come entirely from
    /// TOdbcTablesTable. It differs only in its type and its static constructor.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
    public  class TOdbcSynonymsTable : TOdbcTablesTable
    {
        static TOdbcSynonymsTable()
        { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle); }

        /// <summary>
        /// Only the base constructor runs, so the table name and columns are whatever
        /// TOdbcTablesTable sets up.
        /// </summary>
        public TOdbcSynonymsTable()
            : base()
        {
            
        }
    }

    /// <summary>
    /// Row counterpart with no members of its own. TOdbcSynonymsTable does not override
    /// NewRowFromBuilder, so its rows are whatever type TOdbcTablesTable creates.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
    public  class TOdbcSynonymsRow : TOdbcTablesRow
    {
        static TOdbcSynonymsRow()
        { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle); }

        public TOdbcSynonymsRow(System.Data.DataRowBuilder Builder)
            : base(Builder)
        {
            
        }
    }

    /// <summary>
    /// Typed table named "Columns" with seventeen columns of String, Int32 and Boolean types. It
    /// follows the same construction, cloning and row-factory pattern as TSynonymsTable, but
    /// produces TColumnsRow rows.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
    public  class TColumnsTable : System.Data.DataTable
    {
        /// <summary>
        /// One cached DataColumn per column, filled by InitClass for a new table or by
        /// InitVariables for a clone. The column properties below return these fields unchanged.
        /// </summary>
        internal System.Data.DataColumn FColumnCatalogName;
        internal System.Data.DataColumn FColumnSchemaName;
        internal System.Data.DataColumn FColumnTableName;
        internal System.Data.DataColumn FColumnColumnName;
        internal System.Data.DataColumn FColumnTypeName;
        internal System.Data.DataColumn FColumnPrecision;
        internal System.Data.DataColumn FColumnScale;
        internal System.Data.DataColumn FColumnOrdinal;
        internal System.Data.DataColumn FColumnDefaultValue;
        internal System.Data.DataColumn FColumnIsNullable;
        internal System.Data.DataColumn FColumnIsAutoIncrement;
        internal System.Data.DataColumn FColumnMaxInline;
        internal System.Data.DataColumn FColumnDbxDataType;
        internal System.Data.DataColumn FColumnIsFixedLength;
        internal System.Data.DataColumn FColumnIsUnicode;
        internal System.Data.DataColumn FColumnIsLong;
        internal System.Data.DataColumn FColumnIsUnsigned;

        public TColumnsTable()
        {
            // The name is set first, then InitClass adds the columns inside the BeginInit and
            // EndInit bracket.
            TableName = "Columns";
            BeginInit();
            InitClass();
            EndInit();
        }

        public override System.Data.DataTable Clone()
        {;
            // The copy comes from CreateInstance, so the cast holds. InitVariables then rebinds
            // all seventeen fields to the copy's own columns.
            TColumnsTable cln = ((TColumnsTable) (base.Clone()));
            cln.InitVariables();
            return cln;
        }

        public TColumnsRow NewColumnsRow()
        {;
            // The cast depends on NewRowFromBuilder returning TColumnsRow. The row stays detached
            // until it is passed to AddColumnsRow.
            return ((TColumnsRow) (NewRow()));
        }

        public void RemoveColumnsRow(TColumnsRow Row)
        {
            // Removes the row from Rows immediately instead of marking it deleted.
            Rows.Remove(Row);
        }

        public virtual System.Collections.IEnumerator GetEnumerator()
        {;
            // Lets foreach walk the rows; each item arrives as object and is cast by a typed loop
            // variable.
            return Rows.GetEnumerator();
        }

        public void AddColumnsRow(TColumnsRow Row)
        {
            // The row collection refuses a row that already belongs to a table.
            Rows.Add(Row);
        }

        /// <summary>
        /// Precision, Scale, Ordinal, MaxInline and DbxDataType are Int32 and the six flags are
        /// Boolean, so callers cannot pass null for them. Only the six string arguments can carry
        /// null. The TableName parameter hides the table's own TableName, which stays "Columns".
        /// </summary>
        public void AddColumnsRow(string CatalogName, string SchemaName, string TableName, string ColumnName, string TypeName, 
            int Precision, int Scale, int Ordinal, string DefaultValue, bool IsNullable, 
            bool IsAutoIncrement, int MaxInline, int DbxDataType, bool IsFixedLength, bool IsUnicode, 
            bool IsLong, bool IsUnsigned)
        {
            // Filled while detached and added last, so an assignment that throws never leaves a
            // half-filled row in Rows.
            TColumnsRow rowColumnsRow = ((TColumnsRow) (this.NewRow()));
            rowColumnsRow.CatalogName = CatalogName;
            rowColumnsRow.SchemaName = SchemaName;
            rowColumnsRow.TableName = TableName;
            rowColumnsRow.ColumnName = ColumnName;
            rowColumnsRow.TypeName = TypeName;
            rowColumnsRow.Precision = Precision;
            rowColumnsRow.Scale = Scale;
            rowColumnsRow.Ordinal = Ordinal;
            rowColumnsRow.DefaultValue = DefaultValue;
            rowColumnsRow.IsNullable = IsNullable;
            rowColumnsRow.IsAutoIncrement = IsAutoIncrement;
            rowColumnsRow.MaxInline = MaxInline;
            rowColumnsRow.DbxDataType = DbxDataType;
            rowColumnsRow.IsFixedLength = IsFixedLength;
            rowColumnsRow.IsUnicode = IsUnicode;
            rowColumnsRow.IsLong = IsLong;
            rowColumnsRow.IsUnsigned = IsUnsigned;
            AddColumnsRow(rowColumnsRow);
        }

        protected override System.Data.DataTable CreateInstance()
        {;
            // Gives Clone a new TColumnsTable whose constructor has already added all columns.
            return new TColumnsTable();
        }

        protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder Builder)
        {;
            // Makes rows built by this table TColumnsRow instances, which the typed casts above
            // depend on.
            return new TColumnsRow(Builder);
        }

        protected override System.Type GetRowType()
        {;
            // Must name the same class that NewRowFromBuilder returns.
            return typeof(TColumnsRow);
        }

        protected TColumnsRow GetItem(int Index)
        {;
            // An index outside 0 to Count minus 1 makes the row collection throw.
            return ((TColumnsRow) (Rows[Index]));
        }

        protected int GetCount()
        {;
            // Includes rows marked deleted but not yet accepted, and excludes removed rows.
            return Rows.Count;
        }

        /// <summary>
        /// Column order here fixes ordinals 0 to 16. The five naming strings come first, then
        /// Precision, Scale, Ordinal, DefaultValue, the IsNullable and IsAutoIncrement flags,
        /// MaxInline, DbxDataType, and the four remaining flags. Code that reads by position, such
        /// as ItemArray, depends on this order.
        /// </summary>
        internal void InitClass()
        {
            this.FColumnCatalogName = new System.Data.DataColumn("CatalogName", typeof(System.String));
            this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName");
            this.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new System.Data.DataColumn("SchemaName", typeof(System.String));
            this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName");
            this.Columns.Add(this.FColumnSchemaName);
            this.FColumnTableName = new System.Data.DataColumn("TableName", typeof(System.String));
            this.FColumnTableName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName");
            this.Columns.Add(this.FColumnTableName);
            this.FColumnColumnName = new System.Data.DataColumn("ColumnName", typeof(System.String));
            this.FColumnColumnName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName");
            this.Columns.Add(this.FColumnColumnName);
            this.FColumnTypeName = new System.Data.DataColumn("TypeName", typeof(System.String));
            this.FColumnTypeName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName");
            this.Columns.Add(this.FColumnTypeName);
            // The three Int32 columns that start here can default to DBNull like the others,
            // because no DefaultValue is set on any DataColumn in this method.
            this.FColumnPrecision = new System.Data.DataColumn("Precision", typeof(System.Int32));
            this.FColumnPrecision.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision");
            this.Columns.Add(this.FColumnPrecision);
            this.FColumnScale = new System.Data.DataColumn("Scale", typeof(System.Int32));
            this.FColumnScale.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale");
            this.Columns.Add(this.FColumnScale);
            // The Ordinal data column is separate from the DataColumn.Ordinal position this method
            // assigns; the Ordinal column itself sits at position 7.
            this.FColumnOrdinal = new System.Data.DataColumn("Ordinal", typeof(System.Int32));
            this.FColumnOrdinal.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal");
            this.Columns.Add(this.FColumnOrdinal);
            this.FColumnDefaultValue = new System.Data.DataColumn("DefaultValue", typeof(System.String));
            this.FColumnDefaultValue.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefaultValue");
            this.Columns.Add(this.FColumnDefaultValue);
            this.FColumnIsNullable = new System.Data.DataColumn("IsNullable", typeof(System.Boolean));
            this.FColumnIsNullable.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable");
            this.Columns.Add(this.FColumnIsNullable);
            this.FColumnIsAutoIncrement = new System.Data.DataColumn("IsAutoIncrement", typeof(System.Boolean));
            this.FColumnIsAutoIncrement.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAutoIncrement");
            this.Columns.Add(this.FColumnIsAutoIncrement);
            this.FColumnMaxInline = new System.Data.DataColumn("MaxInline", typeof(System.Int32));
            this.FColumnMaxInline.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaxInline");
            this.Columns.Add(this.FColumnMaxInline);
            this.FColumnDbxDataType = new System.Data.DataColumn("DbxDataType", typeof(System.Int32));
            this.FColumnDbxDataType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType");
            this.Columns.Add(this.FColumnDbxDataType);
            this.FColumnIsFixedLength = new System.Data.DataColumn("IsFixedLength", typeof(System.Boolean));
            this.FColumnIsFixedLength.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength");
            this.Columns.Add(this.FColumnIsFixedLength);
            this.FColumnIsUnicode = new System.Data.DataColumn("IsUnicode", typeof(System.Boolean));
            this.FColumnIsUnicode.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode");
            this.Columns.Add(this.FColumnIsUnicode);
            this.FColumnIsLong = new System.Data.DataColumn("IsLong", typeof(System.Boolean));
            this.FColumnIsLong.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong");
            this.Columns.Add(this.FColumnIsLong);
            this.FColumnIsUnsigned = new System.Data.DataColumn("IsUnsigned", typeof(System.Boolean));
            this.FColumnIsUnsigned.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned");
            this.Columns.Add(this.FColumnIsUnsigned);
        }

        internal void InitVariables()
        {
            // Each name must match the one used in InitClass exactly. An unmatched name leaves its
            // field null without an exception.
            FColumnCatalogName = Columns["CatalogName"];
            FColumnSchemaName = Columns["SchemaName"];
            FColumnTableName = Columns["TableName"];
            FColumnColumnName = Columns["ColumnName"];
            FColumnTypeName = Columns["TypeName"];
            FColumnPrecision = Columns["Precision"];
            FColumnScale = Columns["Scale"];
            FColumnOrdinal = Columns["Ordinal"];
            FColumnDefaultValue = Columns["DefaultValue"];
            FColumnIsNullable = Columns["IsNullable"];
            FColumnIsAutoIncrement = Columns["IsAutoIncrement"];
            FColumnMaxInline = Columns["MaxInline"];
            FColumnDbxDataType = Columns["DbxDataType"];
            FColumnIsFixedLength = Columns["IsFixedLength"];
            FColumnIsUnicode = Columns["IsUnicode"];
            FColumnIsLong = Columns["IsLong"];
            FColumnIsUnsigned = Columns["IsUnsigned"];
        }

        /// <summary>
        /// Read-only, designer-hidden access to the cached columns, returning whatever InitClass or
        /// InitVariables last stored.
        /// </summary>
        [Browsable(false)]
        public System.Data.DataColumn CatalogNameColumn
        {
            get
            {;
                return FColumnCatalogName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn SchemaNameColumn
        {
            get
            {;
                return FColumnSchemaName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn TableNameColumn
        {
            get
            {;
                return FColumnTableName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ColumnNameColumn
        {
            get
            {;
                return FColumnColumnName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn TypeNameColumn
        {
            get
            {;
                return FColumnTypeName;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn PrecisionColumn
        {
            get
            {;
                return FColumnPrecision;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ScaleColumn
        {
            get
            {;
                return FColumnScale;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn OrdinalColumn
        {
            get
            {;
                return FColumnOrdinal;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn DefaultValueColumn
        {
            get
            {;
                return FColumnDefaultValue;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsNullableColumn
        {
            get
            {;
                return FColumnIsNullable;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsAutoIncrementColumn
        {
            get
            {;
                return FColumnIsAutoIncrement;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn MaxInlineColumn
        {
            get
            {;
                return FColumnMaxInline;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn DbxDataTypeColumn
        {
            get
            {;
                return FColumnDbxDataType;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsFixedLengthColumn
        {
            get
            {;
                return FColumnIsFixedLength;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsUnicodeColumn
        {
            get
            {;
                return FColumnIsUnicode;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsLongColumn
        {
            get
            {;
                return FColumnIsLong;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn IsUnsignedColumn
        {
            get
            {;
                return FColumnIsUnsigned;
            }
        }

        [Browsable(false)]
        public int Count
        {
            get
            {;
                // Same value as Rows.Count, read through GetCount.
                return this.GetCount();
            }
        }

        [Browsable(false)]
        public TColumnsRow this[int Index]
        {
            get
            {;
                // Positional access only: table[3] is the row at position 3 of Rows, not a lookup
                // by column name.
                return this.GetItem(Index);
            }
        }
        /// <summary>
        /// Runs the ZaldeTix.Units.ADOTypedTableStorage class constructor before this type is first
        /// used, as the other types here do.
        /// </summary>
        static TColumnsTable()
        { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle); }
    }
}
