/*
 * Defines a typed DataRow whose constructor caches the owning table as a TColumnsTable; every
 * accessor reaches its cell through that table's column properties. Each of the seventeen fields
 * has a null test, a null setter, a protected-internal getter and setter that cast the stored
 * object, and a public property wrapping the pair. Call order matters because of these casts: test
 * IsXNull before reading a property, since a DBNull cell cannot be cast to string, int or bool.
 */
using System;
using System.ComponentModel;
using System.Data;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix 
{
		[TUnitName("ZaldeTix.ADOTypedTableStorage")]
		public class TColumnsRow : DataRow
		{
		/// <summary>
		/// Set once in the constructor and read by every accessor. If the owning table is not a
		/// TColumnsTable, this field is null and every accessor throws NullReferenceException.
		/// </summary>
		internal TColumnsTable FTableColumns;

		/// <summary>
		/// The base constructor takes the owning table from Builder, so Table is already set when
		/// the cast on the next line runs.
		/// </summary>
		public TColumnsRow(DataRowBuilder Builder) : base(Builder)
		{
		FTableColumns = Table as TColumnsTable;
		}
		
		/// <summary>
		/// IsNull returns true only when the cell holds DBNull. SetCatalogNameNull writes that same
		/// value back, so each Is/Set pair round-trips.
		/// </summary>
		public bool IsCatalogNameNull()
		{
			bool Result = IsNull(FTableColumns.CatalogNameColumn);
			return Result;
		}
		
		/// <summary>
		/// Writing DBNull goes through the DataRow indexer like any other value, so it raises
		/// column-change events and throws if the column does not allow nulls.
		/// </summary>
		public void SetCatalogNameNull()
		{
			this[FTableColumns.CatalogNameColumn] = DBNull.Value;
		}
		
		public bool IsSchemaNameNull()
		{
			bool Result = IsNull(FTableColumns.SchemaNameColumn);
			return Result;
		}
		
		public void SetSchemaNameNull()
		{
			this[FTableColumns.SchemaNameColumn] = DBNull.Value;
		}
		
		public bool IsTableNameNull()
		{
			bool Result = IsNull(FTableColumns.TableNameColumn);
			return Result;
		}
		
		public void SetTableNameNull()
		{
			this[FTableColumns.TableNameColumn] = DBNull.Value;
		}
		
		public bool IsColumnNameNull()
		{
			bool Result = IsNull(FTableColumns.ColumnNameColumn);
			return Result;
		}
		
		public void SetColumnNameNull()
		{
			this[FTableColumns.ColumnNameColumn] = DBNull.Value;
		}
		
		public bool IsTypeNameNull()
		{
			bool Result = IsNull(FTableColumns.TypeNameColumn);
			return Result;
		}
		
		public void SetTypeNameNull()
		{
			this[FTableColumns.TypeNameColumn] = DBNull.Value;
		}
		
		/// <summary>
		/// GetPrecision later unboxes this cell with (int), which succeeds only for a boxed Int32.
		/// A DBNull cell or another numeric type throws InvalidCastException.
		/// </summary>
		public bool IsPrecisionNull()
		{
			bool Result = IsNull(FTableColumns.PrecisionColumn);
			return Result;
		}
		
		public void SetPrecisionNull()
		{
			this[FTableColumns.PrecisionColumn] = DBNull.Value;
		}
		
		public bool IsScaleNull()
		{
			bool Result = IsNull(FTableColumns.ScaleColumn);
			return Result;
		}
		
		public void SetScaleNull()
		{
			this[FTableColumns.ScaleColumn] = DBNull.Value;
		}
		
		public bool IsOrdinalNull()
		{
			bool Result = IsNull(FTableColumns.OrdinalColumn);
			return Result;
		}
		
		public void SetOrdinalNull()
		{
			this[FTableColumns.OrdinalColumn] = DBNull.Value;
		}
		
		public bool IsDefaultValueNull()
		{
			bool Result = IsNull(FTableColumns.DefaultValueColumn);
			return Result;
		}
		
		public void SetDefaultValueNull()
		{
			this[FTableColumns.DefaultValueColumn] = DBNull.Value;
		}
		
		/// <summary>
		/// Reports only whether the cell holds DBNull. The bool stored in the cell is returned by
		/// IsNullable.
		/// </summary>
		public bool IsIsNullableNull()
		{
			bool Result = IsNull(FTableColumns.IsNullableColumn);
			return Result;
		}
		
		public void SetIsNullableNull()
		{
			this[FTableColumns.IsNullableColumn] = DBNull.Value;
		}
		
		public bool IsIsAutoIncrementNull()
		{
			bool Result = IsNull(FTableColumns.IsAutoIncrementColumn);
			return Result;
		}
		
		public void SetIsAutoIncrementNull()
		{
			this[FTableColumns.IsAutoIncrementColumn] = DBNull.Value;
		}
		
		public bool IsMaxInlineNull()
		{
			bool Result = IsNull(FTableColumns.MaxInlineColumn);
			return Result;
		}
		
		public void SetMaxInlineNull()
		{
			this[FTableColumns.MaxInlineColumn] = DBNull.Value;
		}
		
		public bool IsDbxDataTypeNull()
		{
			bool Result = IsNull(FTableColumns.DbxDataTypeColumn);
			return Result;
		}
		
		public void SetDbxDataTypeNull()
		{
			this[FTableColumns.DbxDataTypeColumn] = DBNull.Value;
		}
		
		public bool IsIsFixedLengthNull()
		{
			bool Result = IsNull(FTableColumns.IsFixedLengthColumn);
			return Result;
		}
		
		public void SetIsFixedLengthNull()
		{
			this[FTableColumns.IsFixedLengthColumn] = DBNull.Value;
		}
		
		public bool IsIsUnicodeNull()
		{
			bool Result = IsNull(FTableColumns.IsUnicodeColumn);
			return Result;
		}
		
		public void SetIsUnicodeNull()
		{
			this[FTableColumns.IsUnicodeColumn] = DBNull.Value;
		}
		
		public bool IsIsLongNull()
		{
			bool Result = IsNull(FTableColumns.IsLongColumn);
			return Result;
		}
		
		public void SetIsLongNull()
		{
			this[FTableColumns.IsLongColumn] = DBNull.Value;
		}
		
		public bool IsIsUnsignedNull()
		{
			bool Result = IsNull(FTableColumns.IsUnsignedColumn);
			return Result;
		}
		
		public void SetIsUnsignedNull()
		{
			this[FTableColumns.IsUnsignedColumn] = DBNull.Value;
		}
		
		/// <summary>
		/// The getter has no DBNull handling: casting DBNull to string throws InvalidCastException,
		/// so callers should check IsCatalogNameNull first.
		/// </summary>
		protected internal string GetCatalogName()
		{
			string Result = (string)(this[FTableColumns.CatalogNameColumn]);
			return Result;
		}
		
		/// <summary>
		/// The (string) cast has no effect on a string. The DataRow indexer stores the value and
		/// converts it to the column's DataType if that differs.
		/// </summary>
		protected internal void SetCatalogName(String NewValue)
		{
			this[FTableColumns.CatalogNameColumn] = (string)(NewValue);
		}
		
		protected internal string GetSchemaName()
		{
			string Result = (string)(this[FTableColumns.SchemaNameColumn]);
			return Result;
		}
		
		protected internal void SetSchemaName(String NewValue)
		{
			this[FTableColumns.SchemaNameColumn] = (string)(NewValue);
		}
		
		protected internal string GetTableName()
		{
			string Result = (string)(this[FTableColumns.TableNameColumn]);
			return Result;
		}
		
		protected internal void SetTableName(String NewValue)
		{
			this[FTableColumns.TableNameColumn] = (string)(NewValue);
		}
		
		protected internal string GetColumnName()
		{
			string Result = (string)(this[FTableColumns.ColumnNameColumn]);
			return Result;
		}
		
		protected internal void SetColumnName(String NewValue)
		{
			this[FTableColumns.ColumnNameColumn] = (string)(NewValue);
		}
		
		protected internal string GetTypeName()
		{
			string Result = (string)(this[FTableColumns.TypeNameColumn]);
			return Result;
		}
		
		protected internal void SetTypeName(String NewValue)
		{
			this[FTableColumns.TypeNameColumn] = (string)(NewValue);
		}
		
		protected internal int GetPrecision()
		{
			int Result = (int)(this[FTableColumns.PrecisionColumn]);
			return Result;
		}
		
		/// <summary>
		/// The int is boxed into the cell. If the column's DataType is not Int32, DataRow converts
		/// the value, and a failed conversion throws.
		/// </summary>
		protected internal void SetPrecision(int NewValue)
		{
			this[FTableColumns.PrecisionColumn] = (int)(NewValue);
		}
		
		protected internal int GetScale()
		{
			int Result = (int)(this[FTableColumns.ScaleColumn]);
			return Result;
		}
		
		protected internal void SetScale(int NewValue)
		{
			this[FTableColumns.ScaleColumn] = (int)(NewValue);
		}
		
		protected internal int GetOrdinal()
		{
			int Result = (int)(this[FTableColumns.OrdinalColumn]);
			return Result;
		}
		
		protected internal void SetOrdinal(int NewValue)
		{
			this[FTableColumns.OrdinalColumn] = (int)(NewValue);
		}
		
		protected internal string GetDefaultValue()
		{
			string Result = (string)(this[FTableColumns.DefaultValueColumn]);
			return Result;
		}
		
		protected internal void SetDefaultValue(String NewValue)
		{
			this[FTableColumns.DefaultValueColumn] = (string)(NewValue);
		}
		
		/// <summary>
		/// Unboxes to bool, so the cell must hold an actual Boolean. The DBNull that
		/// SetIsNullableNull writes makes this throw InvalidCastException.
		/// </summary>
		protected internal bool GetIsNullable()
		{
			bool Result = (bool)(this[FTableColumns.IsNullableColumn]);
			return Result;
		}
		
		protected internal void SetIsNullable(bool NewValue)
		{
			this[FTableColumns.IsNullableColumn] = (bool)(NewValue);
		}
		
		protected internal bool GetIsAutoIncrement()
		{
			bool Result = (bool)(this[FTableColumns.IsAutoIncrementColumn]);
			return Result;
		}
		
		protected internal void SetIsAutoIncrement(bool NewValue)
		{
			this[FTableColumns.IsAutoIncrementColumn] = (bool)(NewValue);
		}
		
		protected internal int GetMaxInline()
		{
			int Result = (int)(this[FTableColumns.MaxInlineColumn]);
			return Result;
		}
		
		protected internal void SetMaxInline(int NewValue)
		{
			this[FTableColumns.MaxInlineColumn] = (int)(NewValue);
		}
		
		/// <summary>
		/// Same unboxing rule as GetPrecision: the cell must hold a boxed Int32, or the cast
		/// throws.
		/// </summary>
		protected internal int GetDbxDataType()
		{
			int Result = (int)(this[FTableColumns.DbxDataTypeColumn]);
			return Result;
		}
		
		protected internal void SetDbxDataType(int NewValue)
		{
			this[FTableColumns.DbxDataTypeColumn] = (int)(NewValue);
		}
		
		protected internal bool GetIsFixedLength()
		{
			bool Result = (bool)(this[FTableColumns.IsFixedLengthColumn]);
			return Result;
		}
		
		protected internal void SetIsFixedLength(bool NewValue)
		{
			this[FTableColumns.IsFixedLengthColumn] = (bool)(NewValue);
		}
		
		protected internal bool GetIsUnicode()
		{
			bool Result = (bool)(this[FTableColumns.IsUnicodeColumn]);
			return Result;
		}
		
		protected internal void SetIsUnicode(bool NewValue)
		{
			this[FTableColumns.IsUnicodeColumn] = (bool)(NewValue);
		}
		
		protected internal bool GetIsLong()
		{
			bool Result = (bool)(this[FTableColumns.IsLongColumn]);
			return Result;
		}
		
		protected internal void SetIsLong(bool NewValue)
		{
			this[FTableColumns.IsLongColumn] = (bool)(NewValue);
		}
		
		protected internal bool GetIsUnsigned()
		{
			bool Result = (bool)(this[FTableColumns.IsUnsignedColumn]);
			return Result;
		}
		
		protected internal void SetIsUnsigned(bool NewValue)
		{
			this[FTableColumns.IsUnsignedColumn] = (bool)(NewValue);
		}
		
		/// <summary>
		/// Each public property only forwards to its Get/Set pair, so those methods' casting rules
		/// apply unchanged.
		/// </summary>
		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				string Result = GetCatalogName();
				return Result;
			}
			set
			{
				SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				string Result = GetSchemaName();
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		
		/// <summary>
		/// This is a cell of the row, not the DataTable.TableName of the owning table.
		/// </summary>
		[Browsable(false)]
		public string TableName
		{
			get
			{
				string Result = GetTableName();
				return Result;
			}
			set
			{
				SetTableName(value);
			}
		}
		
		[Browsable(false)]
		public string ColumnName
		{
			get
			{
				string Result = GetColumnName();
				return Result;
			}
			set
			{
				SetColumnName(value);
			}
		}
		
		[Browsable(false)]
		public string TypeName
		{
			get
			{
				string Result = GetTypeName();
				return Result;
			}
			set
			{
				SetTypeName(value);
			}
		}
		
		[Browsable(false)]
		public int Precision
		{
			get
			{
				int Result = GetPrecision();
				return Result;
			}
			set
			{
				SetPrecision(value);
			}
		}
		
		[Browsable(false)]
		public int Scale
		{
			get
			{
				int Result = GetScale();
				return Result;
			}
			set
			{
				SetScale(value);
			}
		}
		
		[Browsable(false)]
		public int Ordinal
		{
			get
			{
				int Result = GetOrdinal();
				return Result;
			}
			set
			{
				SetOrdinal(value);
			}
		}
		
		[Browsable(false)]
		public string DefaultValue
		{
			get
			{
				string Result = GetDefaultValue();
				return Result;
			}
			set
			{
				SetDefaultValue(value);
			}
		}
		
		/// <summary>
		/// IsNullable is a bool cell. A DBNull in it must be detected with IsIsNullableNull,
		/// because reading IsNullable throws on DBNull.
		/// </summary>
		[Browsable(false)]
		public bool IsNullable
		{
			get
			{
				bool Result = GetIsNullable();
				return Result;
			}
			set
			{
				SetIsNullable(value);
			}
		}
		
		[Browsable(false)]
		public bool IsAutoIncrement
		{
			get
			{
				bool Result = GetIsAutoIncrement();
				return Result;
			}
			set
			{
				SetIsAutoIncrement(value);
			}
		}
		
		[Browsable(false)]
		public int MaxInline
		{
			get
			{
				int Result = GetMaxInline();
				return Result;
			}
			set
			{
				SetMaxInline(value);
			}
		}
		
		[Browsable(false)]
		public int DbxDataType
		{
			get
			{
				int Result = GetDbxDataType();
				return Result;
			}
			set
			{
				SetDbxDataType(value);
			}
		}
		
		[Browsable(false)]
		public bool IsFixedLength
		{
			get
			{
				bool Result = GetIsFixedLength();
				return Result;
			}
			set
			{
				SetIsFixedLength(value);
			}
		}
		
		[Browsable(false)]
		public bool IsUnicode
		{
			get
			{
				bool Result = GetIsUnicode();
				return Result;
			}
			set
			{
				SetIsUnicode(value);
			}
		}
		
		[Browsable(false)]
		public bool IsLong
		{
			get
			{
				bool Result = GetIsLong();
				return Result;
			}
			set
			{
				SetIsLong(value);
			}
		}
		
		/// <summary>
		/// Like the other bool properties, IsUnsigned throws on a DBNull cell, so check
		/// IsIsUnsignedNull before reading it.
		/// </summary>
		[Browsable(false)]
		public bool IsUnsigned
		{
			get
			{
				bool Result = GetIsUnsigned();
				return Result;
			}
			set
			{
				SetIsUnsigned(value);
			}
		}
	}
}
