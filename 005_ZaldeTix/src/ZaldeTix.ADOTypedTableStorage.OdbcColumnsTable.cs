/*
 * Defines a typed ADO.NET DataTable, named "Columns", whose 18 columns hold per-column catalog
 * metadata such as names, type codes, sizes, nullability and ordinal position. The constructor
 * builds the schema through InitClass, which creates each DataColumn and keeps it in a field. The
 * row factory overrides make the table produce TOdbcColumnsRow objects. Rows are added either
 * ready-made or from 18 separate values, and are read back through Count, the indexer or a
 * foreach. Clone re-binds the column fields by name through InitVariables, so they match the
 * copy's own columns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix 
{
		[TUnitName("ZaldeTix.ADOTypedTableStorage")]
		public class TOdbcColumnsTable : DataTable
		{
		/// <summary>
		/// Each FColumn field caches a DataColumn so that accessors can use the column object
		/// instead of looking it up by name. Whenever Columns is rebuilt, the fields must be
		/// re-bound, which InitVariables does.
		/// </summary>
		internal DataColumn FColumnCatalogName;
		
		internal DataColumn FColumnSchemaName;
		
		internal DataColumn FColumnTableName;
		
		internal DataColumn FColumnColumnName;
		
		internal DataColumn FColumnDataType;
		
		internal DataColumn FColumnTypeName;
		
		internal DataColumn FColumnColumnSize;
		
		internal DataColumn FColumnBufferLength;
		
		internal DataColumn FColumnDecimalDigits;
		
		internal DataColumn FColumnNumPrecRadix;
		
		internal DataColumn FColumnNullable;
		
		internal DataColumn FColumnRemarks;
		
		internal DataColumn FColumnColumnDef;
		
		internal DataColumn FColumnSQLDataType;
		
		internal DataColumn FColumnSQLDateTimeSub;
		
		internal DataColumn FColumnCharOctetLength;
		
		internal DataColumn FColumnOrdinalPosition;
		
		internal DataColumn FColumnIsNullable;
		
		/// <summary>
		/// Appends the columns in a fixed order, so each column's ordinal is its position here,
		/// from CatalogName at 0 to IS_NULLABLE at 17. Reordering these blocks shifts the ordinals
		/// that positional reads such as row[4] depend on.
		/// </summary>
		internal void InitClass()
		{
			// Five columns (the four name columns and TypeName) take their Caption from Format,
			// called with the DBXCommonResStrs type and a key string. Every other column uses its
			// ColumnName as Caption. Lookups go by ColumnName, not Caption.
			FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
			FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.Format(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName");
			Columns.Add(FColumnCatalogName);
			FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
			FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.Format(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName");
			Columns.Add(FColumnSchemaName);
			FColumnTableName = new DataColumn("TableName", typeof(string));
			FColumnTableName.Caption = Elrevia.Delphi.Units.System.Format(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName");
			Columns.Add(FColumnTableName);
			FColumnColumnName = new DataColumn("ColumnName", typeof(string));
			FColumnColumnName.Caption = Elrevia.Delphi.Units.System.Format(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName");
			Columns.Add(FColumnColumnName);
			// DATA_TYPE, DECIMAL_DIGITS, NUM_PREC_RADIX, NULLABLE, SQL_DATA_TYPE and
			// SQL_DATETIME_SUB are Int16. COLUMN_SIZE, BUFFER_LENGTH, CHAR_OCTET_LENGTH and
			// ORDINAL_POSITION are int.
			FColumnDataType = new DataColumn("DATA_TYPE", typeof(Int16));
			FColumnDataType.Caption = "DATA_TYPE";
			Columns.Add(FColumnDataType);
			FColumnTypeName = new DataColumn("TypeName", typeof(string));
			FColumnTypeName.Caption = Elrevia.Delphi.Units.System.Format(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName");
			Columns.Add(FColumnTypeName);
			FColumnColumnSize = new DataColumn("COLUMN_SIZE", typeof(int));
			FColumnColumnSize.Caption = "COLUMN_SIZE";
			Columns.Add(FColumnColumnSize);
			FColumnBufferLength = new DataColumn("BUFFER_LENGTH", typeof(int));
			FColumnBufferLength.Caption = "BUFFER_LENGTH";
			Columns.Add(FColumnBufferLength);
			FColumnDecimalDigits = new DataColumn("DECIMAL_DIGITS", typeof(Int16));
			FColumnDecimalDigits.Caption = "DECIMAL_DIGITS";
			Columns.Add(FColumnDecimalDigits);
			FColumnNumPrecRadix = new DataColumn("NUM_PREC_RADIX", typeof(Int16));
			FColumnNumPrecRadix.Caption = "NUM_PREC_RADIX";
			Columns.Add(FColumnNumPrecRadix);
			FColumnNullable = new DataColumn("NULLABLE", typeof(Int16));
			FColumnNullable.Caption = "NULLABLE";
			Columns.Add(FColumnNullable);
			FColumnRemarks = new DataColumn("REMARKS", typeof(string));
			FColumnRemarks.Caption = "REMARKS";
			Columns.Add(FColumnRemarks);
			FColumnColumnDef = new DataColumn("COLUMN_DEF", typeof(string));
			FColumnColumnDef.Caption = "COLUMN_DEF";
			Columns.Add(FColumnColumnDef);
			FColumnSQLDataType = new DataColumn("SQL_DATA_TYPE", typeof(Int16));
			FColumnSQLDataType.Caption = "SQL_DATA_TYPE";
			Columns.Add(FColumnSQLDataType);
			FColumnSQLDateTimeSub = new DataColumn("SQL_DATETIME_SUB", typeof(Int16));
			FColumnSQLDateTimeSub.Caption = "SQL_DATETIME_SUB";
			Columns.Add(FColumnSQLDateTimeSub);
			FColumnCharOctetLength = new DataColumn("CHAR_OCTET_LENGTH", typeof(int));
			FColumnCharOctetLength.Caption = "CHAR_OCTET_LENGTH";
			Columns.Add(FColumnCharOctetLength);
			FColumnOrdinalPosition = new DataColumn("ORDINAL_POSITION", typeof(int));
			FColumnOrdinalPosition.Caption = "ORDINAL_POSITION";
			Columns.Add(FColumnOrdinalPosition);
			// IS_NULLABLE is a string column, separate from the Int16 NULLABLE column, so each of
			// the two is stored and set on its own.
			FColumnIsNullable = new DataColumn("IS_NULLABLE", typeof(string));
			FColumnIsNullable.Caption = "IS_NULLABLE";
			Columns.Add(FColumnIsNullable);
		}
		
		/// <summary>
		/// Only re-reads the fields from Columns by name and creates nothing. The string indexer
		/// returns null for an unknown name, so a missing column leaves its field, and its accessor
		/// property, null.
		/// </summary>
		internal void InitVariables()
		{
			FColumnCatalogName = Columns["CatalogName"];
			FColumnSchemaName = Columns["SchemaName"];
			FColumnTableName = Columns["TableName"];
			FColumnColumnName = Columns["ColumnName"];
			FColumnDataType = Columns["DATA_TYPE"];
			FColumnTypeName = Columns["TypeName"];
			FColumnColumnSize = Columns["COLUMN_SIZE"];
			FColumnBufferLength = Columns["BUFFER_LENGTH"];
			FColumnDecimalDigits = Columns["DECIMAL_DIGITS"];
			FColumnNumPrecRadix = Columns["NUM_PREC_RADIX"];
			FColumnNullable = Columns["NULLABLE"];
			FColumnRemarks = Columns["REMARKS"];
			FColumnColumnDef = Columns["COLUMN_DEF"];
			FColumnSQLDataType = Columns["SQL_DATA_TYPE"];
			FColumnSQLDateTimeSub = Columns["SQL_DATETIME_SUB"];
			FColumnCharOctetLength = Columns["CHAR_OCTET_LENGTH"];
			FColumnOrdinalPosition = Columns["ORDINAL_POSITION"];
			FColumnIsNullable = Columns["IS_NULLABLE"];
		}
		
		/// <summary>
		/// Clone builds its new table through this override, so the copy's constructor has already
		/// run InitClass.
		/// </summary>
		protected override DataTable CreateInstance()
		{
			DataTable Result = new TOdbcColumnsTable();
			return Result;
		}
		
		/// <summary>
		/// DataTable calls this whenever it builds a row, including in NewRow, so the table's rows
		/// are TOdbcColumnsRow objects. The 'as' casts in GetItem and NewColumnsRow rely on this.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
		{
			DataRow Result = new TOdbcColumnsRow(Builder);
			return Result;
		}
		
		protected override Type GetRowType()
		{
			Type Result = typeof(TOdbcColumnsRow);
			return Result;
		}
		
		/// <summary>
		/// Index is zero-based. With three rows, GetItem(2) returns the last row and GetItem(3)
		/// throws.
		/// </summary>
		protected TOdbcColumnsRow GetItem(int Index)
		{
			TOdbcColumnsRow Result = Rows[Index] as TOdbcColumnsRow;
			return Result;
		}
		
		/// <summary>
		/// Rows.Count includes rows marked Deleted until their changes are accepted.
		/// </summary>
		protected int GetCount()
		{
			int Result = Rows.Count;
			return Result;
		}
		
		/// <summary>
		/// BeginInit and EndInit bracket InitClass, so column setup is completed as one
		/// initialization at EndInit.
		/// </summary>
		public TOdbcColumnsTable() : base()
		{
			// This sets the DataTable's own name, not the TableName metadata column.
			TableName = "Columns";
			BeginInit();
			InitClass();
			EndInit();
		}
		
		/// <summary>
		/// base.Clone copies the schema but not the rows. InitVariables then points the copy's
		/// fields at the columns the copy actually holds.
		/// </summary>
		public override DataTable Clone()
		{
			TOdbcColumnsTable A = base.Clone() as TOdbcColumnsTable;
			A.InitVariables();
			DataTable Result = A;
			return Result;
		}
		
		/// <summary>
		/// The new row is detached. It does not appear in Rows until AddColumnsRow or Rows.Add is
		/// called.
		/// </summary>
		public TOdbcColumnsRow NewColumnsRow()
		{
			TOdbcColumnsRow Result = NewRow() as TOdbcColumnsRow;
			return Result;
		}
		
		/// <summary>
		/// Rows.Remove takes the row out immediately instead of marking it Deleted, so change
		/// tracking keeps no pending deletion for it.
		/// </summary>
		public void RemoveColumnsRow(TOdbcColumnsRow Row)
		{
			Rows.Remove(Row);
		}

		/// <summary>
		/// Lets foreach iterate the rows directly. Rows must not be added or removed during
		/// iteration.
		/// </summary>
		public virtual IEnumerator GetEnumerator() {                          
			 IEnumerator Result = Rows.GetEnumerator();
			 return Result;             
		}
		
		public void AddColumnsRow(TOdbcColumnsRow Row)
		{
			Rows.Add(Row);
		}
		
		/// <summary>
		/// Every value goes through a row property setter while the row is still detached. If any
		/// setter throws, AddColumnsRow(Row) is never reached and nothing is added.
		/// </summary>
		public void AddColumnsRow(string CatalogName, string SchemaName, string TableName, string ColumnName, Int16 DataType, string TypeName, int ColumnSize, int BufferLength, Int16 DecimalDigits, Int16 NumPrecRadix, Int16 Nullable, string Remarks, string ColumnDef, Int16 SQLDataType, Int16 SQLDateTimeSub, int CharOctetLength, int OrdinalPosition, string IsNullable)
		{
			TOdbcColumnsRow Row = NewColumnsRow();
			Row.CatalogName = CatalogName;
			Row.SchemaName = SchemaName;
			// Inside this method, TableName is the parameter, which shadows the table's own
			// TableName property.
			Row.TableName = TableName;
			Row.ColumnName = ColumnName;
			Row.DataType = DataType;
			Row.TypeName = TypeName;
			Row.ColumnSize = ColumnSize;
			Row.BufferLength = BufferLength;
			Row.DecimalDigits = DecimalDigits;
			Row.NumPrecRadix = NumPrecRadix;
			Row.Nullable = Nullable;
			Row.Remarks = Remarks;
			Row.ColumnDef = ColumnDef;
			Row.SQLDataType = SQLDataType;
			Row.SQLDateTimeSub = SQLDateTimeSub;
			Row.CharOctetLength = CharOctetLength;
			Row.OrdinalPosition = OrdinalPosition;
			Row.IsNullable = IsNullable;
			AddColumnsRow(Row);
		}
		
		/// <summary>
		/// Each column property returns the cached field, so it reflects the last InitClass or
		/// InitVariables call.
		/// </summary>
		[Browsable(false)]
		public DataColumn CatalogNameColumn
		{
			get
			{
				DataColumn Result = FColumnCatalogName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn SchemaNameColumn
		{
			get
			{
				DataColumn Result = FColumnSchemaName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn TableNameColumn
		{
			get
			{
				DataColumn Result = FColumnTableName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn ColumnNameColumn
		{
			get
			{
				DataColumn Result = FColumnColumnName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn DataTypeColumn
		{
			get
			{
				DataColumn Result = FColumnDataType;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn TypeNameColumn
		{
			get
			{
				DataColumn Result = FColumnTypeName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn ColumnSizeColumn
		{
			get
			{
				DataColumn Result = FColumnColumnSize;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn BufferLengthColumn
		{
			get
			{
				DataColumn Result = FColumnBufferLength;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn DecimalDigitsColumn
		{
			get
			{
				DataColumn Result = FColumnDecimalDigits;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn NumPrecRadixColumn
		{
			get
			{
				DataColumn Result = FColumnNumPrecRadix;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn NullableColumn
		{
			get
			{
				DataColumn Result = FColumnNullable;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn RemarksColumn
		{
			get
			{
				DataColumn Result = FColumnRemarks;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn ColumnDefColumn
		{
			get
			{
				DataColumn Result = FColumnColumnDef;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn SQLDataTypeColumn
		{
			get
			{
				DataColumn Result = FColumnSQLDataType;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn SQLDateTimeSubColumn
		{
			get
			{
				DataColumn Result = FColumnSQLDateTimeSub;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn CharOctetLengthColumn
		{
			get
			{
				DataColumn Result = FColumnCharOctetLength;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn OrdinalPositionColumn
		{
			get
			{
				DataColumn Result = FColumnOrdinalPosition;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn IsNullableColumn
		{
			get
			{
				DataColumn Result = FColumnIsNullable;
				return Result;
			}
		}
		
		[Browsable(false)]
		public int Count
		{
			get
			{
				int Result = GetCount();
				return Result;
			}
		}
		
		/// <summary>
		/// The indexer is read-only, so rows change only through the Add and Remove methods.
		/// </summary>
		[Browsable(false)]
		public TOdbcColumnsRow this[int Index]
		{
			get
			{
				TOdbcColumnsRow Result = GetItem(Index);
				return Result;
			}
		}
	}
}
