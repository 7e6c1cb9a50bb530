/*
 * Defines typed ADO.NET rows and a typed table over System.Data. TOdbcColumnsRow wraps a row of a
 * TOdbcColumnsTable with one typed property per metadata column. TColumnConstraintsTable and
 * TColumnConstraintsRow form a matched pair that holds catalog, schema, table, constraint and
 * column names as strings. Each row caches its owning table when it is built, then reads and
 * writes cells through the DataColumn objects that table exposes, so every accessor depends on the
 * table's column fields being bound. The table builds its columns in its constructor and rebinds
 * them by name after cloning, and its overrides make NewRow and Clone produce these subclasses.
 */
using System.Collections;
using System.ComponentModel;
using System.Data;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix
{
	/// <summary>
	/// Typed row for a TOdbcColumnsTable. Each column gets a Get/Set pair, a property that forwards
	/// to that pair, and an IsXNull/SetXNull pair. Getters cast the cell directly, so a cell
	/// holding DBNull throws InvalidCastException. Call IsXNull before reading any column that may
	/// be empty.
	/// </summary>
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TOdbcColumnsRow : DataRow
	{
		/// <summary>
		/// Owning table, cast once in the constructor; every accessor reaches its DataColumn
		/// through it. It is null if the row's table is not a TOdbcColumnsTable, and then every
		/// accessor throws NullReferenceException.
		/// </summary>
		internal TOdbcColumnsTable FOdbcTableColumns;

		/// <summary>
		/// Casts the stored object to string; a DBNull cell fails the cast rather than returning
		/// null.
		/// </summary>
		protected internal string GetCatalogName()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.CatalogNameColumn];
			return result;
		} // GetCatalogName

		/// <summary>
		/// Stores the value in the cell through the table's column object, so the column must
		/// belong to this row's table.
		/// </summary>
		protected internal void SetCatalogName(string NewValue)
		{
			this[this.FOdbcTableColumns.CatalogNameColumn] = NewValue;
		} // SetCatalogName

		protected internal string GetSchemaName()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.SchemaNameColumn];
			return result;
		} // GetSchemaName

		protected internal void SetSchemaName(string NewValue)
		{
			this[this.FOdbcTableColumns.SchemaNameColumn] = NewValue;
		} // SetSchemaName

		protected internal string GetTableName()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.TableNameColumn];
			return result;
		} // GetTableName

		protected internal void SetTableName(string NewValue)
		{
			this[this.FOdbcTableColumns.TableNameColumn] = NewValue;
		} // SetTableName

		protected internal string GetColumnName()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.ColumnNameColumn];
			return result;
		} // GetColumnName

		protected internal void SetColumnName(string NewValue)
		{
			this[this.FOdbcTableColumns.ColumnNameColumn] = NewValue;
		} // SetColumnName

		/// <summary>
		/// Unboxes the cell to short. The stored object is boxed as the column's DataType, so this
		/// succeeds only when DataTypeColumn is typed Int16; any other numeric type throws, even if
		/// the number would fit.
		/// </summary>
		protected internal short GetDataType()
		{
			short result;
			result = (short) this[this.FOdbcTableColumns.DataTypeColumn];
			return result;
		} // GetDataType

		/// <summary>
		/// DataRow converts the assigned value to the column's DataType and throws if that
		/// conversion fails.
		/// </summary>
		protected internal void SetDataType( short NewValue)
		{
			this[this.FOdbcTableColumns.DataTypeColumn] = NewValue;
		} // SetDataType

		protected internal string GetTypeName()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.TypeNameColumn];
			return result;
		} // GetTypeName

		protected internal void SetTypeName(string NewValue)
		{
			this[this.FOdbcTableColumns.TypeNameColumn] = NewValue;
		} // SetTypeName

		/// <summary>
		/// Same unboxing rule as GetDataType, but for Int32: ColumnSizeColumn must be typed Int32.
		/// </summary>
		protected internal int GetColumnSize()
		{
			int result;
			result = (int) this[this.FOdbcTableColumns.ColumnSizeColumn];
			return result;
		} // GetColumnSize

		protected internal void SetColumnSize( int NewValue)
		{
			this[this.FOdbcTableColumns.ColumnSizeColumn] = NewValue;
		} // SetColumnSize

		protected internal int GetBufferLength()
		{
			int result;
			result = (int) this[this.FOdbcTableColumns.BufferLengthColumn];
			return result;
		} // GetBufferLength

		protected internal void SetBufferLength( int NewValue)
		{
			this[this.FOdbcTableColumns.BufferLengthColumn] = NewValue;
		} // SetBufferLength

		/// <summary>
		/// Unboxes to short, so DecimalDigitsColumn must be typed Int16 and the cell must not be
		/// DBNull.
		/// </summary>
		protected internal short GetDecimalDigits()
		{
			short result;
			result = (short) this[this.FOdbcTableColumns.DecimalDigitsColumn];
			return result;
		} // GetDecimalDigits

		protected internal void SetDecimalDigits( short NewValue)
		{
			this[this.FOdbcTableColumns.DecimalDigitsColumn] = NewValue;
		} // SetDecimalDigits

		/// <summary>
		/// Short unboxing as in GetDataType; a DBNull cell throws.
		/// </summary>
		protected internal short GetNumPrecRadix()
		{
			short result;
			result = (short) this[this.FOdbcTableColumns.NumPrecRadixColumn];
			return result;
		} // GetNumPrecRadix

		protected internal void SetNumPrecRadix( short NewValue)
		{
			this[this.FOdbcTableColumns.NumPrecRadixColumn] = NewValue;
		} // SetNumPrecRadix

		/// <summary>
		/// Returns the short Nullable value, which is a separate column from the string IsNullable
		/// column read by GetIsNullable.
		/// </summary>
		protected internal short GetNullable()
		{
			short result;
			result = (short) this[this.FOdbcTableColumns.NullableColumn];
			return result;
		} // GetNullable

		protected internal void SetNullable( short NewValue)
		{
			this[this.FOdbcTableColumns.NullableColumn] = NewValue;
		} // SetNullable

		protected internal string GetRemarks()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.RemarksColumn];
			return result;
		} // GetRemarks

		protected internal void SetRemarks(string NewValue)
		{
			this[this.FOdbcTableColumns.RemarksColumn] = NewValue;
		} // SetRemarks

		protected internal string GetColumnDef()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.ColumnDefColumn];
			return result;
		} // GetColumnDef

		protected internal void SetColumnDef(string NewValue)
		{
			this[this.FOdbcTableColumns.ColumnDefColumn] = NewValue;
		} // SetColumnDef

		/// <summary>
		/// Short unboxing; SQLDataTypeColumn must be typed Int16.
		/// </summary>
		protected internal short GetSQLDataType()
		{
			short result;
			result = (short) this[this.FOdbcTableColumns.SQLDataTypeColumn];
			return result;
		} // GetSQLDataType

		protected internal void SetSQLDataType(short NewValue)
		{
			this[this.FOdbcTableColumns.SQLDataTypeColumn] = NewValue;
		} // SetSQLDataType

		/// <summary>
		/// Short unboxing; a DBNull cell throws, so check IsSQLDateTimeSubNull first.
		/// </summary>
		protected internal short GetSQLDateTimeSub()
		{
			short result;
			result = (short) this[this.FOdbcTableColumns.SQLDateTimeSubColumn];
			return result;
		} // GetSQLDateTimeSub

		protected internal void SetSQLDateTimeSub( short NewValue)
		{
			this[this.FOdbcTableColumns.SQLDateTimeSubColumn] = NewValue;
		} // SetSQLDateTimeSub

		/// <summary>
		/// Int32 unboxing; CharOctetLengthColumn must be typed Int32.
		/// </summary>
		protected internal int GetCharOctetLength()
		{
			int result;
			result = (int) this[this.FOdbcTableColumns.CharOctetLengthColumn];
			return result;
		} // GetCharOctetLength

		protected internal void SetCharOctetLength( int NewValue)
		{
			this[this.FOdbcTableColumns.CharOctetLengthColumn] = NewValue;
		} // SetCharOctetLength

		/// <summary>
		/// Int32 unboxing; a DBNull cell throws.
		/// </summary>
		protected internal int GetOrdinalPosition()
		{
			int result;
			result = (int) this[this.FOdbcTableColumns.OrdinalPositionColumn];
			return result;
		} // GetOrdinalPosition

		protected internal void SetOrdinalPosition( int NewValue)
		{
			this[this.FOdbcTableColumns.OrdinalPositionColumn] = NewValue;
		} // SetOrdinalPosition

		/// <summary>
		/// Read as a string, unlike GetNullable, which returns a short.
		/// </summary>
		protected internal string GetIsNullable()
		{
			string result;
			result = (string) this[this.FOdbcTableColumns.IsNullableColumn];
			return result;
		} // GetIsNullable

		protected internal void SetIsNullable(string NewValue)
		{
			this[this.FOdbcTableColumns.IsNullableColumn] = NewValue;
		} // SetIsNullable

		/// <summary>
		/// Called with the builder the table supplies. base(Builder) attaches the row to that
		/// table's schema, so this.Table is already set when the owner is cast and cached here.
		/// </summary>
		public TOdbcColumnsRow(DataRowBuilder Builder) : base(Builder)
		{
			FOdbcTableColumns = this.Table as TOdbcColumnsTable;
		} // Create

		/// <summary>
		/// IsNull is true for a DBNull cell; use it to guard the casting getters.
		/// </summary>
		public bool IsCatalogNameNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.CatalogNameColumn);
			return result;
		} // IsCatalogNameNull

		/// <summary>
		/// Stores DBNull, not a null reference. After this, GetCatalogName throws until a value is
		/// set again.
		/// </summary>
		public void SetCatalogNameNull()
		{
			this[this.FOdbcTableColumns.CatalogNameColumn] = System.DBNull.Value;
		} // SetCatalogNameNull

		public bool IsSchemaNameNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.SchemaNameColumn);
			return result;
		} // IsSchemaNameNull

		public void SetSchemaNameNull()
		{
			this[this.FOdbcTableColumns.SchemaNameColumn] = System.DBNull.Value;
		} // SetSchemaNameNull

		public bool IsTableNameNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.TableNameColumn);
			return result;
		} // IsTableNameNull

		public void SetTableNameNull()
		{
			this[this.FOdbcTableColumns.TableNameColumn] = System.DBNull.Value;
		} // SetTableNameNull

		public bool IsColumnNameNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.ColumnNameColumn);
			return result;
		} // IsColumnNameNull

		public void SetColumnNameNull()
		{
			this[this.FOdbcTableColumns.ColumnNameColumn] = System.DBNull.Value;
		} // SetColumnNameNull

		/// <summary>
		/// The short getter cannot return null, so this check is the only way to detect a missing
		/// DataType before GetDataType unboxes it.
		/// </summary>
		public bool IsDataTypeNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.DataTypeColumn);
			return result;
		} // IsDataTypeNull

		public void SetDataTypeNull()
		{
			this[this.FOdbcTableColumns.DataTypeColumn] = System.DBNull.Value;
		} // SetDataTypeNull

		public bool IsTypeNameNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.TypeNameColumn);
			return result;
		} // IsTypeNameNull

		public void SetTypeNameNull()
		{
			this[this.FOdbcTableColumns.TypeNameColumn] = System.DBNull.Value;
		} // SetTypeNameNull

		/// <summary>
		/// Guard for GetColumnSize, whose int unboxing throws on DBNull.
		/// </summary>
		public bool IsColumnSizeNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.ColumnSizeColumn);
			return result;
		} // IsColumnSizeNull

		public void SetColumnSizeNull()
		{
			this[this.FOdbcTableColumns.ColumnSizeColumn] = System.DBNull.Value;
		} // SetColumnSizeNull

		public bool IsBufferLengthNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.BufferLengthColumn);
			return result;
		} // IsBufferLengthNull

		public void SetBufferLengthNull()
		{
			this[this.FOdbcTableColumns.BufferLengthColumn] = System.DBNull.Value;
		} // SetBufferLengthNull

		public bool IsDecimalDigitsNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.DecimalDigitsColumn);
			return result;
		} // IsDecimalDigitsNull

		public void SetDecimalDigitsNull()
		{
			this[this.FOdbcTableColumns.DecimalDigitsColumn] = System.DBNull.Value;
		} // SetDecimalDigitsNull

		public bool IsNumPrecRadixNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.NumPrecRadixColumn);
			return result;
		} // IsNumPrecRadixNull

		public void SetNumPrecRadixNull()
		{
			this[this.FOdbcTableColumns.NumPrecRadixColumn] = System.DBNull.Value;
		} // SetNumPrecRadixNull

		/// <summary>
		/// Tests the short Nullable column, not the string IsNullable column tested by
		/// IsIsNullableNull.
		/// </summary>
		public bool IsNullableNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.NullableColumn);
			return result;
		} // IsNullableNull

		public void SetNullableNull()
		{
			this[this.FOdbcTableColumns.NullableColumn] = System.DBNull.Value;
		} // SetNullableNull

		public bool IsRemarksNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.RemarksColumn);
			return result;
		} // IsRemarksNull

		public void SetRemarksNull()
		{
			this[this.FOdbcTableColumns.RemarksColumn] = System.DBNull.Value;
		} // SetRemarksNull

		public bool IsColumnDefNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.ColumnDefColumn);
			return result;
		} // IsColumnDefNull

		public void SetColumnDefNull()
		{
			this[this.FOdbcTableColumns.ColumnDefColumn] = System.DBNull.Value;
		} // SetColumnDefNull

		public bool IsSQLDataTypeNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.SQLDataTypeColumn);
			return result;
		} // IsSQLDataTypeNull

		public void SetSQLDataTypeNull()
		{
			this[this.FOdbcTableColumns.SQLDataTypeColumn] = System.DBNull.Value;
		} // SetSQLDataTypeNull

		public bool IsSQLDateTimeSubNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.SQLDateTimeSubColumn);
			return result;
		} // IsSQLDateTimeSubNull

		public void SetSQLDateTimeSubNull()
		{
			this[this.FOdbcTableColumns.SQLDateTimeSubColumn] = System.DBNull.Value;
		} // SetSQLDateTimeSubNull

		public bool IsCharOctetLengthNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.CharOctetLengthColumn);
			return result;
		} // IsCharOctetLengthNull

		public void SetCharOctetLengthNull()
		{
			this[this.FOdbcTableColumns.CharOctetLengthColumn] = System.DBNull.Value;
		} // SetCharOctetLengthNull

		public bool IsOrdinalPositionNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.OrdinalPositionColumn);
			return result;
		} // IsOrdinalPositionNull

		public void SetOrdinalPositionNull()
		{
			this[this.FOdbcTableColumns.OrdinalPositionColumn] = System.DBNull.Value;
		} // SetOrdinalPositionNull

		/// <summary>
		/// Tests the string IsNullable column, not the short Nullable column.
		/// </summary>
		public bool IsIsNullableNull()
		{
			bool result;
			result = this.IsNull(this.FOdbcTableColumns.IsNullableColumn);
			return result;
		} // IsIsNullableNull

		public void SetIsNullableNull()
		{
			this[this.FOdbcTableColumns.IsNullableColumn] = System.DBNull.Value;
		} // SetIsNullableNull
		
		/// <summary>
		/// BrowsableAttribute(false) hides the property from designers and property grids. Get and
		/// set forward to GetCatalogName and SetCatalogName, so the DBNull cast rule applies.
		/// </summary>
		[BrowsableAttribute(false)]
		public string CatalogName
		{
			get
			{
				string result;
				result = GetCatalogName();
				return result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string SchemaName
		{
			get
			{
				string result;
				result = GetSchemaName();
				return result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string TableName
		{
			get
			{
				string result;
				result = GetTableName();
				return result;
			}
			set
			{
				SetTableName(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string ColumnName
		{
			get
			{
				string result;
				result = GetColumnName();
				return result;
			}
			set
			{
				SetColumnName(value);
			}
		}
		
		/// <summary>
		/// Short-valued property; reading it when the cell is DBNull throws, so test IsDataTypeNull
		/// first.
		/// </summary>
		[BrowsableAttribute(false)]
		public short DataType
		{
			get
			{
				short result;
				result = GetDataType();
				return result;
			}
			set
			{
				SetDataType(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string TypeName
		{
			get
			{
				string result;
				result = GetTypeName();
				return result;
			}
			set
			{
				SetTypeName(value);
			}
		}
		
		/// <summary>
		/// Int-valued property; reading it on a DBNull cell throws.
		/// </summary>
		[BrowsableAttribute(false)]
		public int ColumnSize
		{
			get
			{
				int result;
				result = GetColumnSize();
				return result;
			}
			set
			{
				SetColumnSize(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public int BufferLength
		{
			get
			{
				int result;
				result = GetBufferLength();
				return result;
			}
			set
			{
				SetBufferLength(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public short DecimalDigits
		{
			get
			{
				short result;
				result = GetDecimalDigits();
				return result;
			}
			set
			{
				SetDecimalDigits(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public short NumPrecRadix
		{
			get
			{
				short result;
				result = GetNumPrecRadix();
				return result;
			}
			set
			{
				SetNumPrecRadix(value);
			}
		}
		
		/// <summary>
		/// Short-valued, and distinct from the string IsNullable property.
		/// </summary>
		[BrowsableAttribute(false)]
		public short Nullable
		{
			get
			{
				short result;
				result = GetNullable();
				return result;
			}
			set
			{
				SetNullable(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string Remarks
		{
			get
			{
				string result;
				result = GetRemarks();
				return result;
			}
			set
			{
				SetRemarks(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string ColumnDef
		{
			get
			{
				string result;
				result = GetColumnDef();
				return result;
			}
			set
			{
				SetColumnDef(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public short SQLDataType
		{
			get
			{
				short result;
				result = GetSQLDataType();
				return result;
			}
			set
			{
				SetSQLDataType(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public short SQLDateTimeSub
		{
			get
			{
				short result;
				result = GetSQLDateTimeSub();
				return result;
			}
			set
			{
				SetSQLDateTimeSub(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public int CharOctetLength
		{
			get
			{
				int result;
				result = GetCharOctetLength();
				return result;
			}
			set
			{
				SetCharOctetLength(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public int OrdinalPosition
		{
			get
			{
				int result;
				result = GetOrdinalPosition();
				return result;
			}
			set
			{
				SetOrdinalPosition(value);
			}
		}
		
		/// <summary>
		/// String counterpart of the short Nullable property, backed by its own column.
		/// </summary>
		[BrowsableAttribute(false)]
		public string IsNullable
		{
			get
			{
				string result;
				result = GetIsNullable();
				return result;
			}
			set
			{
				SetIsNullable(value);
			}
		}
		/// <summary>
		/// Forces ADOTypedTableStorage's static constructor to run before this type is first used,
		/// so that class is initialized before any row exists.
		/// </summary>
		static TOdbcColumnsRow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
		}
	} // TOdbcColumnsRow
}

namespace ZaldeTix
{
	/// <summary>
	/// DataTable subclass named ColumnConstraints with five string columns in a fixed order. It
	/// overrides CreateInstance, NewRowFromBuilder and GetRowType so that cloning and NewRow use
	/// this class and TColumnConstraintsRow.
	/// </summary>
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TColumnConstraintsTable : DataTable
	{
		/// <summary>
		/// Column references that the row accessors read. InitClass sets them in a new table and
		/// InitVariables sets them after Clone; they must point at columns in this table's own
		/// Columns collection.
		/// </summary>
		internal DataColumn FColumnCatalogName;
		internal DataColumn FColumnSchemaName;
		internal DataColumn FColumnTableName;
		internal DataColumn FColumnConstraintName;
		internal DataColumn FColumnColumnName;
		/// <summary>
		/// TableName is set before the schema is built. BeginInit and EndInit bracket InitClass so
		/// the column additions apply as one initialization.
		/// </summary>
		public TColumnConstraintsTable() : base()
		{
			TableName = "ColumnConstraints";
			this.BeginInit();
			InitClass();
			this.EndInit();
		} // Create

		/// <summary>
		/// base.Clone builds the copy through CreateInstance and copies the schema, so the as cast
		/// yields this class. InitVariables then rebinds the five fields by name to the columns the
		/// clone holds, so rows of the clone read through columns in its own collection.
		/// </summary>
		public override DataTable Clone()
		{
			DataTable result;
			TColumnConstraintsTable Other = base.Clone() as TColumnConstraintsTable;
			Other.InitVariables();
			result = Other;
			return result;
		} // Clone

		/// <summary>
		/// NewRow goes through NewRowFromBuilder, so the result is a TColumnConstraintsRow. It
		/// stays detached until passed to AddColumnConstraintsRow.
		/// </summary>
		public TColumnConstraintsRow NewColumnConstraintsRow()
		{
			TColumnConstraintsRow result;
			result = NewRow() as TColumnConstraintsRow;
			return result;
		} // NewColumnConstraintsRow

		/// <summary>
		/// Rows.Remove takes the row out of the table, not just marking it Deleted, so no pending
		/// delete remains for it in the table's changes.
		/// </summary>
		public void RemoveColumnConstraintsRow(TColumnConstraintsRow Row)
		{
			Rows.Remove(Row);
		} // RemoveColumnConstraintsRow

		/// <summary>
		/// DataTable is not enumerable, so this public method lets foreach run over the table by
		/// the pattern-based GetEnumerator rule. It yields the DataRow objects in Rows, which here
		/// are TColumnConstraintsRow.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			IEnumerator result;
			result = Rows.GetEnumerator();
			return result;
		} // GetEnumerator

		/// <summary>
		/// Rows.Add throws if the row already belongs to a table, including this one.
		/// </summary>
		public void AddColumnConstraintsRow(TColumnConstraintsRow Row)
		{
			Rows.Add(Row);
		} // AddColumnConstraintsRow

		/// <summary>
		/// Builds, fills and attaches a row in one call, setting the cells while the row is still
		/// detached. For example, ("db", "dbo", "Orders", "PK_Orders", "OrderId") yields one row
		/// whose five cells hold those strings in the column order InitClass defines.
		/// </summary>
		public void AddColumnConstraintsRow(string CatalogName, string SchemaName, string TableName, string ConstraintName, string ColumnName)
		{
			TColumnConstraintsRow rowColumnConstraintsRow = NewColumnConstraintsRow();
			rowColumnConstraintsRow.CatalogName = CatalogName;
			rowColumnConstraintsRow.SchemaName = SchemaName;
			rowColumnConstraintsRow.TableName = TableName;
			rowColumnConstraintsRow.ConstraintName = ConstraintName;
			rowColumnConstraintsRow.ColumnName = ColumnName;
			AddColumnConstraintsRow(rowColumnConstraintsRow);
		} // AddColumnConstraintsRow

		/// <summary>
		/// Used when the base class creates a copy, as in Clone. The new instance runs the
		/// constructor and so InitClass.
		/// </summary>
		protected override DataTable CreateInstance()
		{
			DataTable result;
			result = new TColumnConstraintsTable();
			return result;
		} // CreateInstance

		/// <summary>
		/// Factory behind NewRow. The builder ties the row to this table so the row's constructor
		/// can cache it.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
		{
			DataRow result;
			result = new TColumnConstraintsRow(Builder);
			return result;
		} // NewRowFromBuilder

		/// <summary>
		/// Tells DataTable which row class this table creates, matching NewRowFromBuilder.
		/// </summary>
		protected override System.Type GetRowType()
		{
			System.Type result;
			result = typeof(TColumnConstraintsRow);
			return result;
		} // GetRowType

		/// <summary>
		/// Index is a position in Rows, from 0 to Count-1; an out-of-range index throws from Rows.
		/// </summary>
		protected TColumnConstraintsRow GetItem(int Index)
		{
			TColumnConstraintsRow result;
			result = Rows[Index] as TColumnConstraintsRow;
			return result;
		} // GetItem

		protected int GetCount()
		{
			int result;
			result = Rows.Count;
			return result;
		} // GetCount

		/// <summary>
		/// Creates the five string columns in this order, which fixes their ordinals at 0 to 4.
		/// Each caption comes from a resource string, while the column name stays the fixed key
		/// that InitVariables looks up. Call it only once per table: a second call would add
		/// duplicate names, and Columns.Add would throw.
		/// </summary>
		internal void InitClass()
		{
			FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
			FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString((typeof(DBXCommonResStrs)),"ZaldeTix.DBXCommonResStrs:SCatalogName");
			Columns.Add(FColumnCatalogName);
			FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
			FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString((typeof(DBXCommonResStrs)),"ZaldeTix.DBXCommonResStrs:SSchemaName");
			Columns.Add(FColumnSchemaName);
			FColumnTableName = new DataColumn("TableName", typeof(string));
			FColumnTableName.Caption = Elrevia.Delphi.Units.System.LoadResString((typeof(DBXCommonResStrs)),"ZaldeTix.DBXCommonResStrs:STableName");
			Columns.Add(FColumnTableName);
			FColumnConstraintName = new DataColumn("ConstraintName", typeof(string));
			FColumnConstraintName.Caption = Elrevia.Delphi.Units.System.LoadResString((typeof(DBXCommonResStrs)),"ZaldeTix.DBXCommonResStrs:SConstraintName");
			Columns.Add(FColumnConstraintName);
			FColumnColumnName = new DataColumn("ColumnName", typeof(string));
			FColumnColumnName.Caption = Elrevia.Delphi.Units.System.LoadResString((typeof(DBXCommonResStrs)),"ZaldeTix.DBXCommonResStrs:SColumnName");
			Columns.Add(FColumnColumnName);
		} // InitClass

		/// <summary>
		/// Looks columns up by the names InitClass gives them. A missing name leaves the field null
		/// rather than throwing here; the failure then surfaces in the row accessors.
		/// </summary>
		internal void InitVariables()
		{
			FColumnCatalogName = Columns["CatalogName"];
			FColumnSchemaName = Columns["SchemaName"];
			FColumnTableName = Columns["TableName"];
			FColumnConstraintName = Columns["ConstraintName"];
			FColumnColumnName = Columns["ColumnName"];
		} // InitVariables
		

		/// <summary>
		/// Exposes the column so rows and callers can index cells by DataColumn instead of by name.
		/// </summary>
		[BrowsableAttribute(false)]
		public DataColumn CatalogNameColumn
		{
			get
			{
				DataColumn result;
				result = FColumnCatalogName;
				return result;
			}
		}
	
		[BrowsableAttribute(false)]
		public DataColumn SchemaNameColumn
		{
			get
			{
				DataColumn result;
				result = FColumnSchemaName;
				return result;
			}
		}
	
		[BrowsableAttribute(false)]
		public DataColumn TableNameColumn
		{
			get
			{
				DataColumn result;
				result = FColumnTableName;
				return result;
			}
		}
	
		[BrowsableAttribute(false)]
		public DataColumn ConstraintNameColumn
		{
			get
			{
				DataColumn result;
				result = FColumnConstraintName;
				return result;
			}
		}
	
		[BrowsableAttribute(false)]
		public DataColumn ColumnNameColumn
		{
			get
			{
				DataColumn result;
				result = FColumnColumnName;
				return result;
			}
		}
	
		/// <summary>
		/// Equal to Rows.Count, which includes rows marked Deleted until changes are accepted.
		/// </summary>
		[BrowsableAttribute(false)]
		public int Count
		{
			get
			{
				int result;
				result = GetCount();
				return result;
			}
		}
	
		/// <summary>
		/// Typed, read-only indexer by position over Rows; there is no setter.
		/// </summary>
		[BrowsableAttribute(false)]
		public TColumnConstraintsRow this[int Index]
		{
			get
			{
				TColumnConstraintsRow result;
				result = GetItem(Index);
				return result;
			}
		}
		/// <summary>
		/// Same as the row classes: runs ADOTypedTableStorage's class initializer before this table
		/// type is used.
		/// </summary>
		static TColumnConstraintsTable()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
		}
	} // TColumnConstraintsTable
}

namespace ZaldeTix
{
	/// <summary>
	/// Typed row for TColumnConstraintsTable with five string columns. Getters cast directly, so a
	/// DBNull cell throws; use the IsXNull checks first.
	/// </summary>
	[TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TColumnConstraintsRow : DataRow
	{
		/// <summary>
		/// Owning table cached at construction; it is null if the row's table is not a
		/// TColumnConstraintsTable, and every accessor depends on it.
		/// </summary>
		internal TColumnConstraintsTable FTableColumnConstraints;
		/// <summary>
		/// base(Builder) attaches the row to the table's schema, so this.Table is set before the
		/// cast.
		/// </summary>
		public TColumnConstraintsRow(DataRowBuilder Builder) : base(Builder)
		{
			FTableColumnConstraints = this.Table as TColumnConstraintsTable;
		} // Create

		/// <summary>
		/// True when the cell is DBNull; guard for GetCatalogName.
		/// </summary>
		public bool IsCatalogNameNull()
		{
			bool result;
			result = this.IsNull(this.FTableColumnConstraints.CatalogNameColumn);
			return result;
		} // IsCatalogNameNull

		public void SetCatalogNameNull()
		{
			this[this.FTableColumnConstraints.CatalogNameColumn] = System.DBNull.Value;
		} // SetCatalogNameNull

		public bool IsSchemaNameNull()
		{
			bool result;
			result = this.IsNull(this.FTableColumnConstraints.SchemaNameColumn);
			return result;
		} // IsSchemaNameNull

		public void SetSchemaNameNull()
		{
			this[this.FTableColumnConstraints.SchemaNameColumn] = System.DBNull.Value;
		} // SetSchemaNameNull

		public bool IsTableNameNull()
		{
			bool result;
			result = this.IsNull(this.FTableColumnConstraints.TableNameColumn);
			return result;
		} // IsTableNameNull

		public void SetTableNameNull()
		{
			this[this.FTableColumnConstraints.TableNameColumn] = System.DBNull.Value;
		} // SetTableNameNull

		/// <summary>
		/// Guard for GetConstraintName, whose string cast throws on DBNull.
		/// </summary>
		public bool IsConstraintNameNull()
		{
			bool result;
			result = this.IsNull(this.FTableColumnConstraints.ConstraintNameColumn);
			return result;
		} // IsConstraintNameNull

		public void SetConstraintNameNull()
		{
			this[this.FTableColumnConstraints.ConstraintNameColumn] = System.DBNull.Value;
		} // SetConstraintNameNull

		public bool IsColumnNameNull()
		{
			bool result;
			result = this.IsNull(this.FTableColumnConstraints.ColumnNameColumn);
			return result;
		} // IsColumnNameNull

		public void SetColumnNameNull()
		{
			this[this.FTableColumnConstraints.ColumnNameColumn] = System.DBNull.Value;
		} // SetColumnNameNull

		/// <summary>
		/// Casts the cell to string; DBNull throws InvalidCastException.
		/// </summary>
		protected internal string GetCatalogName()
		{
			string result;
			result = (string) this[this.FTableColumnConstraints.CatalogNameColumn];
			return result;
		} // GetCatalogName

		/// <summary>
		/// Written through the owning table's column; it works on detached rows too, which
		/// AddColumnConstraintsRow relies on.
		/// </summary>
		protected internal void SetCatalogName(string NewValue)
		{
			this[this.FTableColumnConstraints.CatalogNameColumn] = NewValue;
		} // SetCatalogName

		protected internal string GetSchemaName()
		{
			string result;
			result = (string) this[this.FTableColumnConstraints.SchemaNameColumn];
			return result;
		} // GetSchemaName

		protected internal void SetSchemaName(string NewValue)
		{
			this[this.FTableColumnConstraints.SchemaNameColumn] = NewValue;
		} // SetSchemaName

		protected internal string GetTableName()
		{
			string result;
			result = (string) this[this.FTableColumnConstraints.TableNameColumn];
			return result;
		} // GetTableName

		protected internal void SetTableName(string NewValue)
		{
			this[this.FTableColumnConstraints.TableNameColumn] = NewValue;
		} // SetTableName

		/// <summary>
		/// Same cast rule; the column comes from ConstraintNameColumn on the cached table.
		/// </summary>
		protected internal string GetConstraintName()
		{
			string result;
			result = (string) this[this.FTableColumnConstraints.ConstraintNameColumn];
			return result;
		} // GetConstraintName

		protected internal void SetConstraintName(string NewValue)
		{
			this[this.FTableColumnConstraints.ConstraintNameColumn] = NewValue;
		} // SetConstraintName

		protected internal string GetColumnName()
		{
			string result;
			result = (string) this[this.FTableColumnConstraints.ColumnNameColumn];
			return result;
		} // GetColumnName

		protected internal void SetColumnName(string NewValue)
		{
			this[this.FTableColumnConstraints.ColumnNameColumn] = NewValue;
		} // SetColumnName
		
		/// <summary>
		/// Hidden from designers; forwards to GetCatalogName and SetCatalogName.
		/// </summary>
		[BrowsableAttribute(false)]
		public string CatalogName
		{
			get
			{
				string result;
				result = GetCatalogName();
				return result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string SchemaName
		{
			get
			{
				string result;
				result = GetSchemaName();
				return result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string TableName
		{
			get
			{
				string result;
				result = GetTableName();
				return result;
			}
			set
			{
				SetTableName(value);
			}
		}
		
		/// <summary>
		/// Forwards to the constraint name accessors; reading it throws if the cell is DBNull.
		/// </summary>
		[BrowsableAttribute(false)]
		public string ConstraintName
		{
			get
			{
				string result;
				result = GetConstraintName();
				return result;
			}
			set
			{
				SetConstraintName(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public string ColumnName
		{
			get
			{
				string result;
				result = GetColumnName();
				return result;
			}
			set
			{
				SetColumnName(value);
			}
		}
		/// <summary>
		/// Runs ADOTypedTableStorage's class initializer before this row type is first used.
		/// </summary>
		static TColumnConstraintsRow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
		}
	} // TColumnConstraintsRow
}
