/*
 * Defines a typed DataTable and DataRow pair that holds procedure metadata in four string columns:
 * catalog name, schema name, procedure name and procedure type. The table's constructor builds the
 * columns in InitClass and keeps references to them in fields. Rows look up their columns through
 * those fields on their owning table. ADO.NET creates rows through NewRowFromBuilder, so rows made
 * by NewRow are TProceduresRow. After Clone, InitVariables re-binds the fields by column name.
 * Both static constructors force the class constructor of ADOTypedTableStorage to run before
 * either type is first used.
 */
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
    public class TProceduresTable : DataTable
    {
        /// <summary>
        /// InitClass sets these column references and InitVariables resets them after cloning.
        /// Every row accessor goes through them, so they must point into this table's own Columns
        /// collection.
        /// </summary>
        internal DataColumn FColumnCatalogName;
        internal DataColumn FColumnSchemaName;
        internal DataColumn FColumnProcedureName;
        internal DataColumn FColumnProcedureType;

        static TProceduresTable()
        {
            // RunClassConstructor runs the static constructor of ADOTypedTableStorage before this
            // type is used. It does nothing if that constructor has already run.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }

        public TProceduresTable() : base()
        {
            this.TableName = "Procedures";
            // InitClass runs between BeginInit and EndInit, the ISupportInitialize pair DataTable
            // implements, so the columns are added while the table is in initialization.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public override DataTable Clone()
        {
            // InitVariables looks the column fields up by name in the clone's own Columns
            // collection, so rows of the clone index the clone's columns and not this table's.
            TProceduresTable result = ((TProceduresTable) (base.Clone()));
            result.InitVariables();
            return result;
        }

        protected override DataTable CreateInstance()
        {
            // DataTable calls this when it needs a fresh table of the same type, as in Clone.
            // Returning TProceduresTable keeps the cast in Clone valid.
            DataTable result = new TProceduresTable();
            return result;
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
        {
            // Every row that NewRow creates passes through here. The casts in NewProceduresRow and
            // GetItem rely on each row being a TProceduresRow.
            DataRow result = ((DataRow) (new TProceduresRow(Builder)));
            return result;
        }

        protected override Type GetRowType()
        {
            Type result = typeof(TProceduresRow);
            return result;
        }

        protected TProceduresRow GetItem(int Index)
        {
            // Index is a zero-based row position. An index out of range throws from Rows.
            TProceduresRow result = ((TProceduresRow) (this.Rows[Index]));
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
        public DataColumn ProcedureNameColumn
        {
            get
            {
                DataColumn result = this.FColumnProcedureName;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DataColumn ProcedureTypeColumn
        {
            get
            {
                DataColumn result = this.FColumnProcedureType;
                return result;
            }
        }

        public TProceduresRow NewProceduresRow()
        {
            // The new row is detached and carries this table's schema. It only joins Rows when
            // passed to AddProceduresRow.
            TProceduresRow result = ((TProceduresRow) (this.NewRow()));
            return result;
        }

        public void AddProceduresRow(TProceduresRow Row)
        {
            this.Rows.Add(Row);
        }

        public void AddProceduresRow(string CatalogName, string SchemaName, string ProcedureName, string ProcedureType)
        {
            // Fills the four columns in one step and appends the row. For example, ("db", "dbo",
            // "GetOrders", "PROCEDURE") becomes a new last row with those values at column
            // ordinals 0 to 3.
            TProceduresRow result = this.NewProceduresRow();
            result.CatalogName = CatalogName;
            result.SchemaName = SchemaName;
            result.ProcedureName = ProcedureName;
            result.ProcedureType = ProcedureType;
            this.AddProceduresRow(result);
        }

        public void RemoveProceduresRow(TProceduresRow Row)
        {
            // Rows.Remove is the same as Delete followed by AcceptChanges. The row is gone at once
            // rather than marked Deleted, so GetChanges will not report it.
            this.Rows.Remove(Row);
        }

        public virtual IEnumerator GetEnumerator()
        {
            // Enumerates Rows in order. Items come back typed as object and can be cast to
            // TProceduresRow.
            IEnumerator result = this.Rows.GetEnumerator();
            return result;
        }

        internal void InitClass()
        {
            // The columns are added in the order CatalogName, SchemaName, ProcedureName,
            // ProcedureType, which gives them ordinals 0 to 3. Each caption is loaded as a
            // resource string. Their names are the keys InitVariables looks up, so a rename here
            // must be matched there.
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(String));
            this.FColumnCatalogName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName")));
            this.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(String));
            this.FColumnSchemaName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName")));
            this.Columns.Add(this.FColumnSchemaName);
            this.FColumnProcedureName = new DataColumn("ProcedureName", typeof(String));
            this.FColumnProcedureName.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureName")));
            this.Columns.Add(this.FColumnProcedureName);
            this.FColumnProcedureType = new DataColumn("ProcedureType", typeof(String));
            this.FColumnProcedureType.Caption = ((string) (Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SProcedureType")));
            this.Columns.Add(this.FColumnProcedureType);
        }

        internal void InitVariables()
        {
            // The string indexer of Columns returns null for a name it does not find, and any row
            // accessor would then fail on that column.
            this.FColumnCatalogName = this.Columns["CatalogName"];
            this.FColumnSchemaName = this.Columns["SchemaName"];
            this.FColumnProcedureName = this.Columns["ProcedureName"];
            this.FColumnProcedureType = this.Columns["ProcedureType"];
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
        public TProceduresRow this[int Index]
        {
            get
            {
                TProceduresRow result = this.GetItem(Index);
                return result;
            }
        }
    }

    [Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TProceduresRow : DataRow
    {
        /// <summary>
        /// This is the owning table, read once when the row is built. The "as" cast gives null if
        /// that table is not a TProceduresTable, and then every accessor below fails.
        /// </summary>
        internal TProceduresTable FTableProcedures;

        static TProceduresRow()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }

        public TProceduresRow(DataRowBuilder Builder) : 
                base(Builder)
        {
            this.FTableProcedures = (Table as TProceduresTable);
        }

        public bool IsCatalogNameNull()
        {
            // IsNull reports whether the stored value is DBNull. Check this before reading
            // CatalogName, whose getter casts the value to string and throws on DBNull.
            bool result = this.IsNull(this.FTableProcedures.CatalogNameColumn);
            return result;
        }

        public void SetCatalogNameNull()
        {
            // Writing DBNull.Value is how a column is marked null.
            this[this.FTableProcedures.CatalogNameColumn] = System.DBNull.Value;
        }

        public bool IsSchemaNameNull()
        {
            bool result = this.IsNull(this.FTableProcedures.SchemaNameColumn);
            return result;
        }

        public void SetSchemaNameNull()
        {
            this[this.FTableProcedures.SchemaNameColumn] = System.DBNull.Value;
        }

        public bool IsProcedureNameNull()
        {
            bool result = this.IsNull(this.FTableProcedures.ProcedureNameColumn);
            return result;
        }

        public void SetProcedureNameNull()
        {
            this[this.FTableProcedures.ProcedureNameColumn] = System.DBNull.Value;
        }

        public bool IsProcedureTypeNull()
        {
            bool result = this.IsNull(this.FTableProcedures.ProcedureTypeColumn);
            return result;
        }

        public void SetProcedureTypeNull()
        {
            this[this.FTableProcedures.ProcedureTypeColumn] = System.DBNull.Value;
        }

        protected internal string GetCatalogName()
        {
            // The cast throws InvalidCastException when the column holds DBNull. IsCatalogNameNull
            // guards against that.
            string result = ((string) (this[this.FTableProcedures.CatalogNameColumn]));
            return result;
        }

        protected internal void SetCatalogName(string NewValue)
        {
            // DataRow checks the value against the column's string type and raises the table's
            // column-change events.
            this[this.FTableProcedures.CatalogNameColumn] = NewValue;
        }

        protected internal string GetSchemaName()
        {
            // Like GetCatalogName, this throws on DBNull. Use IsSchemaNameNull first.
            string result = ((string) (this[this.FTableProcedures.SchemaNameColumn]));
            return result;
        }

        protected internal void SetSchemaName(string NewValue)
        {
            this[this.FTableProcedures.SchemaNameColumn] = NewValue;
        }

        protected internal string GetProcedureName()
        {
            // Throws on DBNull. Use IsProcedureNameNull first.
            string result = ((string) (this[this.FTableProcedures.ProcedureNameColumn]));
            return result;
        }

        protected internal void SetProcedureName(string NewValue)
        {
            this[this.FTableProcedures.ProcedureNameColumn] = NewValue;
        }

        protected internal string GetProcedureType()
        {
            // Throws on DBNull. Use IsProcedureTypeNull first.
            string result = ((string) (this[this.FTableProcedures.ProcedureTypeColumn]));
            return result;
        }

        protected internal void SetProcedureType(string NewValue)
        {
            this[this.FTableProcedures.ProcedureTypeColumn] = NewValue;
        }

        /// <summary>
        /// The four typed properties wrap the Get and Set pairs above. Browsable(false) hides them
        /// from property grids.
        /// </summary>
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
        public string ProcedureName
        {
            get
            {
                string result = this.GetProcedureName();
                return result;
            }
            set
            {
                this.SetProcedureName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string ProcedureType
        {
            get
            {
                string result = this.GetProcedureType();
                return result;
            }
            set
            {
                this.SetProcedureType(value);
            }
        }
    }
}
