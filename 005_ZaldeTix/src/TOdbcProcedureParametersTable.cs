/*
 * Defines a typed ADO.NET table that holds one row per stored-procedure parameter, with twenty-two
 * fixed columns for catalog, schema, procedure and parameter names, type codes, sizes,
 * nullability, ordinal and mode. The constructor builds the schema through InitClass, which both
 * adds each column and stores it in a matching field. Clone uses InitVariables to look those
 * fields up again by column name. Through the CreateInstance, NewRowFromBuilder and GetRowType
 * overrides, the DataTable machinery produces TOdbcProcedureParametersRow objects, so the typed
 * helpers can cast rows with "as" and get a non-null result.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TOdbcProcedureParametersTable : DataTable
    {
        /// <summary>
        /// Each column field is filled twice by name: InitClass creates it, and InitVariables
        /// fetches it back from Columns. Both must use the same column name string, or the field
        /// ends up null after a clone.
        /// </summary>
        internal DataColumn FColumnCatalogName;

        internal DataColumn FColumnSchemaName;

        internal DataColumn FColumnProcedureName;

        internal DataColumn FColumnParameterName;

        /// <summary>
        /// Several column names below are upper-case with underscores (for example DATA_TYPE),
        /// while their fields and accessors use mixed case. InitVariables looks columns up by these
        /// exact names, not by the field names.
        /// </summary>
        internal DataColumn FColumnColumnType;

        internal DataColumn FColumnDataType;

        internal DataColumn FColumnTypeName;

        internal DataColumn FColumnPrecision;

        internal DataColumn FColumnBufferLength;

        internal DataColumn FColumnScale;

        internal DataColumn FColumnNumPrecRadix;

        internal DataColumn FColumnNullable;

        internal DataColumn FColumnRemarks;

        internal DataColumn FColumnColumnDef;

        internal DataColumn FColumnSQLDataType;

        internal DataColumn FColumnSQLDateTimeSub;

        internal DataColumn FColumnCharOctetLength;

        internal DataColumn FColumnOrdinal;

        internal DataColumn FColumnIsNullable;

        internal DataColumn FColumnDbxDataType;

        internal DataColumn FColumnParameterMode;

        internal DataColumn FColumnIsFixedLength;

        /// <summary>
        /// TableName is set before the schema is built. BeginInit and EndInit bracket InitClass, so
        /// the twenty-two columns are added as one initialization batch.
        /// </summary>
        public TOdbcProcedureParametersTable()
        {
            TableName = "ProcedureParameters";
            BeginInit();
            InitClass();
            EndInit();
        }

        /// <summary>
        /// base.Clone gets its new table from CreateInstance, so the constructor there has already
        /// filled the fields. InitVariables then reassigns every field by name from the clone's own
        /// Columns collection, so the accessor properties point at columns that really belong to
        /// the clone.
        /// </summary>
        public override DataTable Clone()
        {
            TOdbcProcedureParametersTable esult = (base.Clone() as TOdbcProcedureParametersTable);
            esult.InitVariables();
            return esult;
        }

        /// <summary>
        /// NewRow goes through NewRowFromBuilder, so the cast yields the typed row. The row is
        /// detached: it is not in Rows until AddProcedureParametersRow or Rows.Add is called.
        /// </summary>
        public TOdbcProcedureParametersRow NewProcedureParametersRow()
        {
            return (NewRow() as TOdbcProcedureParametersRow);
        }

        /// <summary>
        /// DataRowCollection.Remove takes the row out of the collection at once instead of marking
        /// it Deleted. Nothing is kept for a later RejectChanges or for change-based updates.
        /// </summary>
        public void RemoveProcedureParametersRow(TOdbcProcedureParametersRow Row)
        {
            Rows.Remove(Row);
        }

        /// <summary>
        /// Enumerates Rows directly, so the items are the typed rows created by NewRowFromBuilder,
        /// including any still marked Deleted.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            IEnumerator esult = Rows.GetEnumerator();
            return esult;
        }

        public void AddProcedureParametersRow(TOdbcProcedureParametersRow Row)
        {
            Rows.Add(Row);
        }

        /// <summary>
        /// Builds a detached row, assigns every typed property, and only then appends it. A failure
        /// in a setter therefore leaves the table unchanged.
        /// </summary>
        public void AddProcedureParametersRow(String CatalogName, String SchemaName, String ProcedureName, String ParameterName, Int16 ColumnType, Int16 DataType, String TypeName, Int32 Precision, Int32 BufferLength, Int32 Scale, Int16 NumPrecRadix, Int16 Nullable, String Remarks, String ColumnDef, Int16 SQLDataType, Int16 SQLDateTimeSub, Int32 CharOctetLength, Int32 Ordinal, String IsNullable, Int32 DbxDataType, String ParameterMode, Boolean IsFixedLength)
        {
            TOdbcProcedureParametersRow RowTOdbcProcedureParametersRow = NewProcedureParametersRow();
            RowTOdbcProcedureParametersRow.CatalogName = CatalogName;
            RowTOdbcProcedureParametersRow.SchemaName = SchemaName;
            RowTOdbcProcedureParametersRow.ProcedureName = ProcedureName;
            RowTOdbcProcedureParametersRow.ParameterName = ParameterName;
            RowTOdbcProcedureParametersRow.ColumnType = ColumnType;
            RowTOdbcProcedureParametersRow.DataType = DataType;
            RowTOdbcProcedureParametersRow.TypeName = TypeName;
            RowTOdbcProcedureParametersRow.Precision = Precision;
            RowTOdbcProcedureParametersRow.BufferLength = BufferLength;
            // Scale arrives as Int32 but the column is Int16, so it is narrowed here. In the
            // default unchecked context, a value outside -32768 to 32767 wraps: 40000 becomes
            // 40000 - 65536 = -25536.
            RowTOdbcProcedureParametersRow.Scale = ((Int16)(Scale));
            RowTOdbcProcedureParametersRow.NumPrecRadix = NumPrecRadix;
            RowTOdbcProcedureParametersRow.Nullable = Nullable;
            RowTOdbcProcedureParametersRow.Remarks = Remarks;
            RowTOdbcProcedureParametersRow.ColumnDef = ColumnDef;
            RowTOdbcProcedureParametersRow.SQLDataType = SQLDataType;
            RowTOdbcProcedureParametersRow.SQLDateTimeSub = SQLDateTimeSub;
            RowTOdbcProcedureParametersRow.CharOctetLength = CharOctetLength;
            RowTOdbcProcedureParametersRow.Ordinal = Ordinal;
            RowTOdbcProcedureParametersRow.IsNullable = IsNullable;
            RowTOdbcProcedureParametersRow.DbxDataType = DbxDataType;
            RowTOdbcProcedureParametersRow.ParameterMode = ParameterMode;
            RowTOdbcProcedureParametersRow.IsFixedLength = IsFixedLength;
            // Adding last fires the table's row-added events once, with all fields already set.
            AddProcedureParametersRow(RowTOdbcProcedureParametersRow);
        }

        /// <summary>
        /// DataTable calls this when it needs a fresh instance, for example in Clone, so the copy
        /// is also a TOdbcProcedureParametersTable with its columns built.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            DataTable esult = new TOdbcProcedureParametersTable();
            return esult;
        }

        /// <summary>
        /// Every row the table creates, through NewRow or when loading data, becomes a
        /// TOdbcProcedureParametersRow. The "as" casts in NewProcedureParametersRow and GetItem
        /// depend on this.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
        {
            DataRow esult = new TOdbcProcedureParametersRow(Builder);
            return esult;
        }

        protected override Type GetRowType()
        {
            Type esult = typeof(TOdbcProcedureParametersRow);
            return esult;
        }

        /// <summary>
        /// Rows[Index] throws IndexOutOfRangeException when Index is negative or not less than
        /// Rows.Count. It does not return null.
        /// </summary>
        protected TOdbcProcedureParametersRow GetItem(Int32 Index)
        {
            TOdbcProcedureParametersRow esult = (Rows[Index] as TOdbcProcedureParametersRow);
            return esult;
        }

        /// <summary>
        /// Counts every row in the collection, including rows marked Deleted but not yet accepted.
        /// </summary>
        protected Int32 GetCount()
        {
            Int32 esult = Rows.Count;
            return esult;
        }

        /// <summary>
        /// Column order here sets each column's ordinal position in the table. The first four
        /// captions come from resource strings, and the rest use the column name itself. Called
        /// only from the constructor; calling it again would try to add columns whose names already
        /// exist.
        /// </summary>
        internal void InitClass()
        {
            FColumnCatalogName = new DataColumn("CatalogName", typeof(String));
            FColumnCatalogName.Caption = ZaldeTix.Units.DBXCommonResStrs.SCatalogName;
            Columns.Add(FColumnCatalogName);
            FColumnSchemaName = new DataColumn("SchemaName", typeof(String));
            FColumnSchemaName.Caption = ZaldeTix.Units.DBXCommonResStrs.SSchemaName;
            Columns.Add(FColumnSchemaName);
            FColumnProcedureName = new DataColumn("ProcedureName", typeof(String));
            FColumnProcedureName.Caption = ZaldeTix.Units.DBXCommonResStrs.SProcedureName;
            Columns.Add(FColumnProcedureName);
            FColumnParameterName = new DataColumn("ParameterName", typeof(String));
            FColumnParameterName.Caption = ZaldeTix.Units.DBXCommonResStrs.SParameterName;
            Columns.Add(FColumnParameterName);
            FColumnColumnType = new DataColumn("ColumnType", typeof(Int16));
            FColumnColumnType.Caption = "ColumnType";
            Columns.Add(FColumnColumnType);
            FColumnDataType = new DataColumn("DATA_TYPE", typeof(Int16));
            FColumnDataType.Caption = "DATA_TYPE";
            Columns.Add(FColumnDataType);
            FColumnTypeName = new DataColumn("TYPE_NAME", typeof(String));
            FColumnTypeName.Caption = "TYPE_NAME";
            Columns.Add(FColumnTypeName);
            // Precision, BUFFER_LENGTH, CHAR_OCTET_LENGTH, Ordinal and DbxDataType are Int32,
            // while most other numeric columns are Int16. The row properties and
            // AddProcedureParametersRow parameters must use the same types.
            FColumnPrecision = new DataColumn("Precision", typeof(Int32));
            FColumnPrecision.Caption = "Precision";
            Columns.Add(FColumnPrecision);
            FColumnBufferLength = new DataColumn("BUFFER_LENGTH", typeof(Int32));
            FColumnBufferLength.Caption = "BUFFER_LENGTH";
            Columns.Add(FColumnBufferLength);
            FColumnScale = new DataColumn("Scale", typeof(Int16));
            FColumnScale.Caption = "Scale";
            Columns.Add(FColumnScale);
            FColumnNumPrecRadix = new DataColumn("NUM_PREC_RADIX", typeof(Int16));
            FColumnNumPrecRadix.Caption = "NUM_PREC_RADIX";
            Columns.Add(FColumnNumPrecRadix);
            FColumnNullable = new DataColumn("NULLABLE", typeof(Int16));
            FColumnNullable.Caption = "NULLABLE";
            Columns.Add(FColumnNullable);
            FColumnRemarks = new DataColumn("REMARKS", typeof(String));
            FColumnRemarks.Caption = "REMARKS";
            Columns.Add(FColumnRemarks);
            FColumnColumnDef = new DataColumn("COLUMN_DEF", typeof(String));
            FColumnColumnDef.Caption = "COLUMN_DEF";
            Columns.Add(FColumnColumnDef);
            FColumnSQLDataType = new DataColumn("SQL_DATA_TYPE", typeof(Int16));
            FColumnSQLDataType.Caption = "SQL_DATA_TYPE";
            Columns.Add(FColumnSQLDataType);
            FColumnSQLDateTimeSub = new DataColumn("SQL_DATETIME_SUB", typeof(Int16));
            FColumnSQLDateTimeSub.Caption = "SQL_DATETIME_SUB";
            Columns.Add(FColumnSQLDateTimeSub);
            FColumnCharOctetLength = new DataColumn("CHAR_OCTET_LENGTH", typeof(Int32));
            FColumnCharOctetLength.Caption = "CHAR_OCTET_LENGTH";
            Columns.Add(FColumnCharOctetLength);
            FColumnOrdinal = new DataColumn("Ordinal", typeof(Int32));
            FColumnOrdinal.Caption = "Ordinal";
            Columns.Add(FColumnOrdinal);
            FColumnIsNullable = new DataColumn("IS_NULLABLE", typeof(String));
            FColumnIsNullable.Caption = "IS_NULLABLE";
            Columns.Add(FColumnIsNullable);
            FColumnDbxDataType = new DataColumn("DbxDataType", typeof(Int32));
            FColumnDbxDataType.Caption = "DbxDataType";
            Columns.Add(FColumnDbxDataType);
            FColumnParameterMode = new DataColumn("ParameterMode", typeof(String));
            FColumnParameterMode.Caption = "ParameterMode";
            Columns.Add(FColumnParameterMode);
            // IsFixedLength is the only Boolean column. The table sets no defaults or AllowDBNull
            // limits, so any column may be DBNull.
            FColumnIsFixedLength = new DataColumn("IsFixedLength", typeof(Boolean));
            FColumnIsFixedLength.Caption = "IsFixedLength";
            Columns.Add(FColumnIsFixedLength);
        }

        /// <summary>
        /// Columns[name] returns null for an unknown name. A name that differs from InitClass would
        /// leave its field null without raising an error.
        /// </summary>
        internal void InitVariables()
        {
            FColumnCatalogName = Columns["CatalogName"];
            FColumnSchemaName = Columns["SchemaName"];
            FColumnProcedureName = Columns["ProcedureName"];
            FColumnParameterName = Columns["ParameterName"];
            FColumnColumnType = Columns["ColumnType"];
            FColumnDataType = Columns["DATA_TYPE"];
            FColumnTypeName = Columns["TYPE_NAME"];
            FColumnPrecision = Columns["Precision"];
            FColumnBufferLength = Columns["BUFFER_LENGTH"];
            FColumnScale = Columns["Scale"];
            FColumnNumPrecRadix = Columns["NUM_PREC_RADIX"];
            FColumnNullable = Columns["NULLABLE"];
            FColumnRemarks = Columns["REMARKS"];
            FColumnColumnDef = Columns["COLUMN_DEF"];
            FColumnSQLDataType = Columns["SQL_DATA_TYPE"];
            FColumnSQLDateTimeSub = Columns["SQL_DATETIME_SUB"];
            FColumnCharOctetLength = Columns["CHAR_OCTET_LENGTH"];
            FColumnOrdinal = Columns["Ordinal"];
            FColumnIsNullable = Columns["IS_NULLABLE"];
            FColumnDbxDataType = Columns["DbxDataType"];
            FColumnParameterMode = Columns["ParameterMode"];
            FColumnIsFixedLength = Columns["IsFixedLength"];
        }

        /// <summary>
        /// Each accessor returns the field filled by InitClass, or by InitVariables after a clone.
        /// Browsable(false) hides it from designer property grids.
        /// </summary>
        [Browsable(false)]
        public DataColumn CatalogNameColumn { get { DataColumn esult = FColumnCatalogName; return esult; } }

        [Browsable(false)]
        public DataColumn SchemaNameColumn { get { DataColumn esult = FColumnSchemaName; return esult; } }

        [Browsable(false)]
        public DataColumn ProcedureNameColumn { get { DataColumn esult = FColumnProcedureName; return esult; } }

        [Browsable(false)]
        public DataColumn ParameterNameColumn { get { DataColumn esult = FColumnParameterName; return esult; } }

        [Browsable(false)]
        public DataColumn ColumnTypeColumn { get { DataColumn esult = FColumnColumnType; return esult; } }

        [Browsable(false)]
        public DataColumn DataTypeColumn { get { DataColumn esult = FColumnDataType; return esult; } }

        [Browsable(false)]
        public DataColumn TypeNameColumn { get { DataColumn esult = FColumnTypeName; return esult; } }

        [Browsable(false)]
        public DataColumn PrecisionColumn { get { DataColumn esult = FColumnPrecision; return esult; } }

        [Browsable(false)]
        public DataColumn BufferLengthColumn { get { DataColumn esult = FColumnBufferLength; return esult; } }

        [Browsable(false)]
        public DataColumn ScaleColumn { get { DataColumn esult = FColumnScale; return esult; } }

        [Browsable(false)]
        public DataColumn NumPrecRadixColumn { get { DataColumn esult = FColumnNumPrecRadix; return esult; } }

        [Browsable(false)]
        public DataColumn NullableColumn { get { DataColumn esult = FColumnNullable; return esult; } }

        [Browsable(false)]
        public DataColumn RemarksColumn { get { DataColumn esult = FColumnRemarks; return esult; } }

        [Browsable(false)]
        public DataColumn ColumnDefColumn { get { DataColumn esult = FColumnColumnDef; return esult; } }

        [Browsable(false)]
        public DataColumn SQLDataTypeColumn { get { DataColumn esult = FColumnSQLDataType; return esult; } }

        [Browsable(false)]
        public DataColumn SQLDateTimeSubColumn { get { DataColumn esult = FColumnSQLDateTimeSub; return esult; } }

        [Browsable(false)]
        public DataColumn CharOctetLengthColumn { get { DataColumn esult = FColumnCharOctetLength; return esult; } }

        [Browsable(false)]
        public DataColumn OrdinalColumn { get { DataColumn esult = FColumnOrdinal; return esult; } }

        [Browsable(false)]
        public DataColumn IsNullableColumn { get { DataColumn esult = FColumnIsNullable; return esult; } }

        [Browsable(false)]
        public DataColumn DbxDataTypeColumn { get { DataColumn esult = FColumnDbxDataType; return esult; } }

        [Browsable(false)]
        public DataColumn ParameterModeColumn { get { DataColumn esult = FColumnParameterMode; return esult; } }

        /// <summary>
        /// Like the other column accessors, this returns the stored field reference, not a fresh
        /// lookup, so a column removed from Columns would still be returned.
        /// </summary>
        [Browsable(false)]
        public DataColumn IsFixedLengthColumn { get { DataColumn esult = FColumnIsFixedLength; return esult; } }
        
        /// <summary>
        /// Same value as Rows.Count, obtained through GetCount.
        /// </summary>
        [Browsable(false)]
        public Int32 Count { get { Int32 esult = GetCount(); return esult; } }

        /// <summary>
        /// Typed indexer over Rows, by position in the collection. It has the same exception
        /// behaviour as GetItem for an out-of-range Index.
        /// </summary>
        [Browsable(false)]
        public TOdbcProcedureParametersRow this[Int32 Index] { get { TOdbcProcedureParametersRow esult = GetItem(Index); return esult; } }
        
        /// <summary>
        /// Makes the ADOTypedTableStorage type initializer run before this table type is first
        /// used.
        /// </summary>
        static TOdbcProcedureParametersTable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }
    }

} // ZaldeTix
