// Moved out of ZaldeTix.DBXMetaData.ProceduresTableCopy.cs, whose procedures tables 005's ZaldeTix.cs holds too.
namespace ZaldeTix
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters;

    [Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TForeignKeyColumnsTable : DataTable
    {
        internal DataColumn FColumnCatalogName;
        internal DataColumn FColumnSchemaName;
        internal DataColumn FColumnTableName;
        internal DataColumn FColumnForeignKeyName;
        internal DataColumn FColumnColumnName;
        internal DataColumn FColumnPrimaryCatalogName;
        internal DataColumn FColumnPrimarySchemaName;
        internal DataColumn FColumnPrimaryTableName;
        internal DataColumn FColumnPrimaryKeyName;
        internal DataColumn FColumnPrimaryColumnName;
        internal DataColumn FColumnOrdinal;

        static TForeignKeyColumnsTable()
        {
            // Forces the ADOTypedTableStorage class initializer to run before this type is first
            // used, so whatever it sets up exists when the first table is built.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }

        public TForeignKeyColumnsTable() : base()
        {
            // The table name is set before the columns are added, so the table already has its
            // name by the time it holds any columns.
            this.TableName = "ForeignKeyColumns";
            // BeginInit and EndInit bracket the column setup so the schema is added as one
            // initialization step rather than column by column.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public override DataTable Clone()
        {
            // base.Clone copies the schema into a new instance made through CreateInstance. The
            // typed column fields still have to point at that copy's own columns.
            TForeignKeyColumnsTable result = ((TForeignKeyColumnsTable) (base.Clone()));
            // Rebinds every typed column field by name to the clone's Columns. Without this, the
            // row accessors of the clone could read or write through column objects that do not
            // belong to its schema.
            result.InitVariables();
            return result;
        }

        protected override DataTable CreateInstance()
        {
            // DataTable calls this whenever it needs a fresh table of the same kind, as in Clone
            // and Copy. Returning the typed class keeps those copies typed, which is what the cast
            // in Clone relies on.
            DataTable result = new TForeignKeyColumnsTable();
            return result;
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
        {
            // This makes NewRow and every row the table builds a TForeignKeyColumnsRow. The casts
            // in NewForeignKeyColumnsRow and GetItem depend on it.
            DataRow result = ((DataRow) (new TForeignKeyColumnsRow(Builder)));
            return result;
        }

        protected override Type GetRowType()
        {
            Type result = typeof(TForeignKeyColumnsRow);
            return result;
        }

        protected TForeignKeyColumnsRow GetItem(int Index)
        {
            // Rows[Index] throws IndexOutOfRangeException when Index is negative or not below
            // Count. The cast holds because NewRowFromBuilder only builds typed rows.
            TForeignKeyColumnsRow result = ((TForeignKeyColumnsRow) (this.Rows[Index]));
            return result;
        }

        protected int GetCount()
        {
            int result = this.Rows.Count;
            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn CatalogNameColumn
        {
            get
            {
                DataColumn result = this.FColumnCatalogName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn SchemaNameColumn
        {
            get
            {
                DataColumn result = this.FColumnSchemaName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn TableNameColumn
        {
            get
            {
                DataColumn result = this.FColumnTableName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn ForeignKeyNameColumn
        {
            get
            {
                DataColumn result = this.FColumnForeignKeyName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn ColumnNameColumn
        {
            get
            {
                DataColumn result = this.FColumnColumnName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn PrimaryCatalogNameColumn
        {
            get
            {
                DataColumn result = this.FColumnPrimaryCatalogName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn PrimarySchemaNameColumn
        {
            get
            {
                DataColumn result = this.FColumnPrimarySchemaName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn PrimaryTableNameColumn
        {
            get
            {
                DataColumn result = this.FColumnPrimaryTableName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn PrimaryKeyNameColumn
        {
            get
            {
                DataColumn result = this.FColumnPrimaryKeyName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn PrimaryColumnNameColumn
        {
            get
            {
                DataColumn result = this.FColumnPrimaryColumnName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn OrdinalColumn
        {
            get
            {
                DataColumn result = this.FColumnOrdinal;
                return result;
            }
        }

        public TForeignKeyColumnsRow NewForeignKeyColumnsRow()
        {
            // The returned row is detached. It joins the table only through
            // AddForeignKeyColumnsRow or Rows.Add, and until then its fields hold the column
            // defaults.
            TForeignKeyColumnsRow result = ((TForeignKeyColumnsRow) (this.NewRow()));
            return result;
        }

        public void AddForeignKeyColumnsRow(TForeignKeyColumnsRow Row)
        {
            // Rows.Add throws if the row already belongs to this or another table, or if it breaks
            // a constraint of the table.
            this.Rows.Add(Row);
        }

        public void AddForeignKeyColumnsRow(string CatalogName, string SchemaName, string TableName, string ForeignKeyName, string ColumnName, string PrimaryCatalogName, string PrimarySchemaName, string PrimaryTableName, string PrimaryKeyName, string PrimaryColumnName, int Ordinal)
        {
            // Every field is assigned before the row is added, so column change events and
            // constraints see a complete row when Rows.Add runs.
            TForeignKeyColumnsRow result = this.NewForeignKeyColumnsRow();
            result.CatalogName = CatalogName;
            result.SchemaName = SchemaName;
            result.TableName = TableName;
            result.ForeignKeyName = ForeignKeyName;
            result.ColumnName = ColumnName;
            result.PrimaryCatalogName = PrimaryCatalogName;
            result.PrimarySchemaName = PrimarySchemaName;
            result.PrimaryTableName = PrimaryTableName;
            result.PrimaryKeyName = PrimaryKeyName;
            result.PrimaryColumnName = PrimaryColumnName;
            // Ordinal is an int here, so this overload can never leave the Ordinal column null.
            // Use SetOrdinalNull on a row made with NewForeignKeyColumnsRow when Ordinal must stay
            // empty.
            result.Ordinal = Ordinal;
            this.AddForeignKeyColumnsRow(result);
        }

        public void RemoveForeignKeyColumnsRow(TForeignKeyColumnsRow Row)
        {
            // Rows.Remove takes the row out of the table instead of marking it Deleted. The
            // removal therefore never shows up in GetChanges.
            this.Rows.Remove(Row);
        }

        public virtual IEnumerator GetEnumerator()
        {
            // Each item of the enumeration is typed as object, but every item is a
            // TForeignKeyColumnsRow.
            IEnumerator result = this.Rows.GetEnumerator();
            return result;
        }

        internal void InitClass()
        {
            // The name passed to DataColumn is the key that InitVariables and Columns[...] look
            // up. The Caption set below is for display only, so renaming a column means changing
            // both places.
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(String));
            // The caption is fetched by this resource key. A localized caption therefore changes
            // only what is displayed, never the column name.
            this.FColumnCatalogName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName")));
            this.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(String));
            this.FColumnSchemaName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName")));
            this.Columns.Add(this.FColumnSchemaName);
            this.FColumnTableName = new DataColumn("TableName", typeof(String));
            this.FColumnTableName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName")));
            this.Columns.Add(this.FColumnTableName);
            this.FColumnForeignKeyName = new DataColumn("ForeignKeyName", typeof(String));
            this.FColumnForeignKeyName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SForeignKeyName")));
            this.Columns.Add(this.FColumnForeignKeyName);
            this.FColumnColumnName = new DataColumn("ColumnName", typeof(String));
            this.FColumnColumnName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName")));
            this.Columns.Add(this.FColumnColumnName);
            this.FColumnPrimaryCatalogName = new DataColumn("PrimaryCatalogName", typeof(String));
            this.FColumnPrimaryCatalogName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryCatalogName")));
            this.Columns.Add(this.FColumnPrimaryCatalogName);
            this.FColumnPrimarySchemaName = new DataColumn("PrimarySchemaName", typeof(String));
            this.FColumnPrimarySchemaName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimarySchemaName")));
            this.Columns.Add(this.FColumnPrimarySchemaName);
            this.FColumnPrimaryTableName = new DataColumn("PrimaryTableName", typeof(String));
            this.FColumnPrimaryTableName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryTableName")));
            this.Columns.Add(this.FColumnPrimaryTableName);
            this.FColumnPrimaryKeyName = new DataColumn("PrimaryKeyName", typeof(String));
            this.FColumnPrimaryKeyName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryKeyName")));
            this.Columns.Add(this.FColumnPrimaryKeyName);
            this.FColumnPrimaryColumnName = new DataColumn("PrimaryColumnName", typeof(String));
            this.FColumnPrimaryColumnName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrimaryColumnName")));
            this.Columns.Add(this.FColumnPrimaryColumnName);
            // Ordinal is the only int column. Every other column in this table holds strings.
            this.FColumnOrdinal = new DataColumn("Ordinal", typeof(int));
            this.FColumnOrdinal.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal")));
            // The order of these Add calls fixes the ordinal positions of the columns, from
            // CatalogName at 0 to Ordinal at 10.
            this.Columns.Add(this.FColumnOrdinal);
        }

        internal void InitVariables()
        {
            // The indexer lookup by name returns null when no column has that name. A schema
            // without the expected names leaves the matching field null, and the row accessors
            // then throw.
            this.FColumnCatalogName = this.Columns["CatalogName"];
            this.FColumnSchemaName = this.Columns["SchemaName"];
            this.FColumnTableName = this.Columns["TableName"];
            this.FColumnForeignKeyName = this.Columns["ForeignKeyName"];
            this.FColumnColumnName = this.Columns["ColumnName"];
            this.FColumnPrimaryCatalogName = this.Columns["PrimaryCatalogName"];
            this.FColumnPrimarySchemaName = this.Columns["PrimarySchemaName"];
            this.FColumnPrimaryTableName = this.Columns["PrimaryTableName"];
            this.FColumnPrimaryKeyName = this.Columns["PrimaryKeyName"];
            this.FColumnPrimaryColumnName = this.Columns["PrimaryColumnName"];
            this.FColumnOrdinal = this.Columns["Ordinal"];
        }

        [System.ComponentModel.Browsable(false)]
        public int Count
        {
            get
            {
                int result = this.GetCount();
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TForeignKeyColumnsRow this[int Index]
        {
            get
            {
                // Indexing goes straight to Rows, so it follows the same range rules as GetItem.
                TForeignKeyColumnsRow result = this.GetItem(Index);
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TForeignKeyColumnsRow : DataRow
    {
        /// <summary>
        /// This field is set once, from the owning table, when the row is built. Every accessor of
        /// the row goes through it.
        /// </summary>
        internal TForeignKeyColumnsTable FTableForeignKeyColumns;

        static TForeignKeyColumnsRow()
        {
            // Same class initializer call as in the table, so the row type is safe to use even
            // before any table has been created.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }

        public TForeignKeyColumnsRow(DataRowBuilder Builder) : 
                base(Builder)
        {
            // The as cast yields null when the row is built for a table that is not a
            // TForeignKeyColumnsTable. Every accessor of such a row would then throw
            // NullReferenceException.
            this.FTableForeignKeyColumns = (Table as TForeignKeyColumnsTable);
        }

        public bool IsCatalogNameNull()
        {
            // Call this before reading CatalogName. The getter casts the stored value straight to
            // string, and DBNull fails that cast.
            bool result = this.IsNull(this.FTableForeignKeyColumns.CatalogNameColumn);
            return result;
        }

        public void SetCatalogNameNull()
        {
            // Stores DBNull rather than an empty string, so IsCatalogNameNull reports true
            // afterwards.
            this[this.FTableForeignKeyColumns.CatalogNameColumn] = System.DBNull.Value;
        }

        public bool IsSchemaNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.SchemaNameColumn);
            return result;
        }

        public void SetSchemaNameNull()
        {
            this[this.FTableForeignKeyColumns.SchemaNameColumn] = System.DBNull.Value;
        }

        public bool IsTableNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.TableNameColumn);
            return result;
        }

        public void SetTableNameNull()
        {
            this[this.FTableForeignKeyColumns.TableNameColumn] = System.DBNull.Value;
        }

        public bool IsForeignKeyNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.ForeignKeyNameColumn);
            return result;
        }

        public void SetForeignKeyNameNull()
        {
            this[this.FTableForeignKeyColumns.ForeignKeyNameColumn] = System.DBNull.Value;
        }

        public bool IsColumnNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.ColumnNameColumn);
            return result;
        }

        public void SetColumnNameNull()
        {
            this[this.FTableForeignKeyColumns.ColumnNameColumn] = System.DBNull.Value;
        }

        public bool IsPrimaryCatalogNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.PrimaryCatalogNameColumn);
            return result;
        }

        public void SetPrimaryCatalogNameNull()
        {
            this[this.FTableForeignKeyColumns.PrimaryCatalogNameColumn] = System.DBNull.Value;
        }

        public bool IsPrimarySchemaNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.PrimarySchemaNameColumn);
            return result;
        }

        public void SetPrimarySchemaNameNull()
        {
            this[this.FTableForeignKeyColumns.PrimarySchemaNameColumn] = System.DBNull.Value;
        }

        public bool IsPrimaryTableNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.PrimaryTableNameColumn);
            return result;
        }

        public void SetPrimaryTableNameNull()
        {
            this[this.FTableForeignKeyColumns.PrimaryTableNameColumn] = System.DBNull.Value;
        }

        public bool IsPrimaryKeyNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.PrimaryKeyNameColumn);
            return result;
        }

        public void SetPrimaryKeyNameNull()
        {
            this[this.FTableForeignKeyColumns.PrimaryKeyNameColumn] = System.DBNull.Value;
        }

        public bool IsPrimaryColumnNameNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.PrimaryColumnNameColumn);
            return result;
        }

        public void SetPrimaryColumnNameNull()
        {
            this[this.FTableForeignKeyColumns.PrimaryColumnNameColumn] = System.DBNull.Value;
        }

        public bool IsOrdinalNull()
        {
            bool result = this.IsNull(this.FTableForeignKeyColumns.OrdinalColumn);
            return result;
        }

        public void SetOrdinalNull()
        {
            this[this.FTableForeignKeyColumns.OrdinalColumn] = System.DBNull.Value;
        }

        protected internal string GetCatalogName()
        {
            // A DBNull cell makes this cast throw InvalidCastException. The same holds for every
            // string getter in this class.
            string result = ((string) (this[this.FTableForeignKeyColumns.CatalogNameColumn]));
            return result;
        }

        protected internal void SetCatalogName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.CatalogNameColumn] = NewValue;
        }

        protected internal string GetSchemaName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.SchemaNameColumn]));
            return result;
        }

        protected internal void SetSchemaName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.SchemaNameColumn] = NewValue;
        }

        protected internal string GetTableName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.TableNameColumn]));
            return result;
        }

        protected internal void SetTableName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.TableNameColumn] = NewValue;
        }

        protected internal string GetForeignKeyName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.ForeignKeyNameColumn]));
            return result;
        }

        protected internal void SetForeignKeyName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.ForeignKeyNameColumn] = NewValue;
        }

        protected internal string GetColumnName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.ColumnNameColumn]));
            return result;
        }

        protected internal void SetColumnName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.ColumnNameColumn] = NewValue;
        }

        protected internal string GetPrimaryCatalogName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.PrimaryCatalogNameColumn]));
            return result;
        }

        protected internal void SetPrimaryCatalogName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.PrimaryCatalogNameColumn] = NewValue;
        }

        protected internal string GetPrimarySchemaName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.PrimarySchemaNameColumn]));
            return result;
        }

        protected internal void SetPrimarySchemaName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.PrimarySchemaNameColumn] = NewValue;
        }

        protected internal string GetPrimaryTableName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.PrimaryTableNameColumn]));
            return result;
        }

        protected internal void SetPrimaryTableName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.PrimaryTableNameColumn] = NewValue;
        }

        protected internal string GetPrimaryKeyName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.PrimaryKeyNameColumn]));
            return result;
        }

        protected internal void SetPrimaryKeyName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.PrimaryKeyNameColumn] = NewValue;
        }

        protected internal string GetPrimaryColumnName()
        {
            string result = ((string) (this[this.FTableForeignKeyColumns.PrimaryColumnNameColumn]));
            return result;
        }

        protected internal void SetPrimaryColumnName(string NewValue)
        {
            this[this.FTableForeignKeyColumns.PrimaryColumnNameColumn] = NewValue;
        }

        protected internal int GetOrdinal()
        {
            // Unboxing DBNull to int throws InvalidCastException. Check IsOrdinalNull before
            // reading Ordinal.
            int result = ((int) (this[this.FTableForeignKeyColumns.OrdinalColumn]));
            return result;
        }

        protected internal void SetOrdinal(int NewValue)
        {
            // The value is boxed and stored in the int column. A row only gets a null Ordinal
            // through SetOrdinalNull.
            this[this.FTableForeignKeyColumns.OrdinalColumn] = NewValue;
        }

        [System.ComponentModel.Browsable(false)]
        public string CatalogName
        {
            get
            {
                string result = this.GetCatalogName();
                return result;
            }
            set
            {
                this.SetCatalogName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string SchemaName
        {
            get
            {
                string result = this.GetSchemaName();
                return result;
            }
            set
            {
                this.SetSchemaName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string TableName
        {
            get
            {
                string result = this.GetTableName();
                return result;
            }
            set
            {
                this.SetTableName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string ForeignKeyName
        {
            get
            {
                string result = this.GetForeignKeyName();
                return result;
            }
            set
            {
                this.SetForeignKeyName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string ColumnName
        {
            get
            {
                string result = this.GetColumnName();
                return result;
            }
            set
            {
                this.SetColumnName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string PrimaryCatalogName
        {
            get
            {
                string result = this.GetPrimaryCatalogName();
                return result;
            }
            set
            {
                this.SetPrimaryCatalogName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string PrimarySchemaName
        {
            get
            {
                string result = this.GetPrimarySchemaName();
                return result;
            }
            set
            {
                this.SetPrimarySchemaName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string PrimaryTableName
        {
            get
            {
                string result = this.GetPrimaryTableName();
                return result;
            }
            set
            {
                this.SetPrimaryTableName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string PrimaryKeyName
        {
            get
            {
                string result = this.GetPrimaryKeyName();
                return result;
            }
            set
            {
                this.SetPrimaryKeyName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string PrimaryColumnName
        {
            get
            {
                string result = this.GetPrimaryColumnName();
                return result;
            }
            set
            {
                this.SetPrimaryColumnName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int Ordinal
        {
            get
            {
                int result = this.GetOrdinal();
                return result;
            }
            set
            {
                this.SetOrdinal(value);
            }
        }
    }

}
