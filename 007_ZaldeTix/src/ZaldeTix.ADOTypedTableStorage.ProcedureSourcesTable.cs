/*
 * A typed DataTable that holds one row of six string columns per stored procedure: catalog,
 * schema, procedure name, procedure type, definition and external definition. The constructor
 * builds the columns in InitClass and keeps each DataColumn in a field, which the public ...Column
 * properties hand back. Clone rebinds those fields on the copy through InitVariables, looking each
 * column up by name. New rows are TProcedureSourcesRow instances made by NewRowFromBuilder.
 * Adding, removing, counting and indexing are thin wrappers over Rows.
 */
namespace ZaldeTix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    [TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TProcedureSourcesTable : System.Data.DataTable
    {
        /// <summary>
        /// Cached column references, set by InitClass when the table is built and set again by
        /// InitVariables after a Clone.
        /// </summary>
        internal System.Data.DataColumn FColumnCatalogName;
        internal System.Data.DataColumn FColumnSchemaName;
        internal System.Data.DataColumn FColumnProcedureName;
        internal System.Data.DataColumn FColumnProcedureType;
        internal System.Data.DataColumn FColumnDefinition;
        internal System.Data.DataColumn FColumnExternalDefinition;

        public TProcedureSourcesTable()
        {
            this.TableName = "ProcedureSources";
            // BeginInit and EndInit wrap the column setup, so the table treats it as
            // initialization rather than a series of separate schema edits.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public override System.Data.DataTable Clone()
        {
            // base.Clone makes the copy through CreateInstance, so this cast holds. InitVariables
            // then points the copy's fields at the copy's own Columns.
            System.Data.DataTable Result = (TProcedureSourcesTable)base.Clone();
            ((TProcedureSourcesTable)Result).InitVariables();
            return Result;
        }


        public TProcedureSourcesRow NewProcedureSourcesRow()
        {
            // base.NewRow goes through NewRowFromBuilder, so the row is a TProcedureSourcesRow. It
            // stays detached until it is passed to AddProcedureSourcesRow.
            TProcedureSourcesRow Result = base.NewRow() as TProcedureSourcesRow;
            return Result;
        }

        public void RemoveProcedureSourcesRow(TProcedureSourcesRow Row)
        {
            // Rows.Remove takes the row out of the collection entirely instead of marking it
            // deleted.
            this.Rows.Remove(Row);
        }

        /// <summary>
        /// Yields the rows as plain objects from Rows, so callers must cast each one to
        /// TProcedureSourcesRow.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            IEnumerator Result = this.Rows.GetEnumerator();
            return Result;
        }

        public void AddProcedureSourcesRow(TProcedureSourcesRow Row)
        {
            this.Rows.Add(Row);
        }
        
        /// <summary>
        /// Builds a detached row, sets all six values through its typed properties, then adds it.
        /// For example, ("db", "dbo", "p1", "PROCEDURE", body, null) yields one new row and raises
        /// Count by one.
        /// </summary>
        public void AddProcedureSourcesRow(string CatalogName, string SchemaName, string ProcedureName, string ProcedureType, string Definition, string ExternalDefinition)
        {
            TProcedureSourcesRow rowProcedureSourcesRow = this.NewProcedureSourcesRow();
            rowProcedureSourcesRow.CatalogName = CatalogName;
            rowProcedureSourcesRow.SchemaName = SchemaName;
            rowProcedureSourcesRow.ProcedureName = ProcedureName;
            rowProcedureSourcesRow.ProcedureType = ProcedureType;
            rowProcedureSourcesRow.Definition = Definition;
            rowProcedureSourcesRow.ExternalDefinition = ExternalDefinition;
            this.AddProcedureSourcesRow(rowProcedureSourcesRow);
        }

        /// <summary>
        /// Clone and similar copies call this, so they produce a TProcedureSourcesTable instead of
        /// a plain DataTable.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            DataTable Result = new TProcedureSourcesTable();
            return Result;
        }

        /// <summary>
        /// The DataTable calls this for each new row, which is what makes every row in this table a
        /// TProcedureSourcesRow.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
        {
            DataRow Result = new TProcedureSourcesRow(Builder);
            return Result;
        }

        /// <summary>
        /// Tells the DataTable which row class it holds.
        /// </summary>
        protected override Type GetRowType()
        {
            Type Result = typeof(TProcedureSourcesRow);
            return Result;
        }

        protected TProcedureSourcesRow GetItem(int Index)
        {
            // Rows throws on an index out of range. The "as" cast gives null if the stored row is
            // not a TProcedureSourcesRow.
            TProcedureSourcesRow Result = this.Rows[Index] as TProcedureSourcesRow;
            return Result;
        }

        protected int GetCount()
        {
            int Result = this.Rows.Count;
            return Result;
        }

        internal void InitClass()
        {
            // These column names are the keys InitVariables looks up, so a rename here needs the
            // same rename there. Each caption is loaded from a resource string by its key.
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
            this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SCatalogName");
            this.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
            this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SSchemaName");
            this.Columns.Add(this.FColumnSchemaName);
            this.FColumnProcedureName = new DataColumn("ProcedureName", typeof(string));
            this.FColumnProcedureName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SProcedureName");
            this.Columns.Add(this.FColumnProcedureName);
            this.FColumnProcedureType = new DataColumn("ProcedureType", typeof(string));
            this.FColumnProcedureType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SProcedureType");
            this.Columns.Add(this.FColumnProcedureType);
            this.FColumnDefinition = new DataColumn("Definition", typeof(string));
            this.FColumnDefinition.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SDefinition");
            this.Columns.Add(this.FColumnDefinition);
            this.FColumnExternalDefinition = new DataColumn("ExternalDefinition", typeof(string));
            this.FColumnExternalDefinition.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader),"ZaldeTix.DBXMetaDataReader:SExternalDefinition");
            this.Columns.Add(this.FColumnExternalDefinition);
        }

        internal void InitVariables()
        {
            // A name that is not in Columns leaves the field null.
            this.FColumnCatalogName = this.Columns["CatalogName"];
            this.FColumnSchemaName = this.Columns["SchemaName"];
            this.FColumnProcedureName = this.Columns["ProcedureName"];
            this.FColumnProcedureType = this.Columns["ProcedureType"];
            this.FColumnDefinition = this.Columns["Definition"];
            this.FColumnExternalDefinition = this.Columns["ExternalDefinition"];
        }

        [Browsable(false)]
        public System.Data.DataColumn CatalogNameColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnCatalogName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn SchemaNameColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnSchemaName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ProcedureNameColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnProcedureName;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ProcedureTypeColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnProcedureType;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn DefinitionColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnDefinition;
                return Result;
            }
        }

        [Browsable(false)]
        public System.Data.DataColumn ExternalDefinitionColumn
        {
            get
            {
                System.Data.DataColumn Result = this.FColumnExternalDefinition;
                return Result;
            }
        }

        /// <summary>
        /// Always equal to Rows.Count, read through GetCount.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                int Result = this.GetCount();
                return Result;
            }
        }

        /// <summary>
        /// Read-only indexer over GetItem, with the same out-of-range and cast behaviour.
        /// </summary>
        [Browsable(false)]
        public TProcedureSourcesRow this[int Index]
        {
            get
            {
                TProcedureSourcesRow TProcedureSourcesRow1 = this.GetItem(Index);
                return TProcedureSourcesRow1;
            }
        }

        /// <summary>
        /// Forces the static constructor of ADOTypedTableStorage to run before this table type is
        /// first used.
        /// </summary>
        static TProcedureSourcesTable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }
    }

}
