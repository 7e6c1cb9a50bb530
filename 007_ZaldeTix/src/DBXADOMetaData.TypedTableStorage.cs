/*
 * Defines two typed DataTable and DataRow pairs that hold metadata rows. One pair holds index
 * columns with catalog, schema, table, index and column names, an ordinal and an ascending flag.
 * The other holds foreign keys with catalog, schema, table and key name. Each table's constructor
 * names the table and builds its columns between BeginInit and EndInit, caching every DataColumn
 * in a field. The DataTable factory overrides make NewRow produce the matching typed row, which
 * caches its owning table and reaches its cells through that table's column properties. Typed
 * getters turn DBNull into null, 0 or false, so the Is...Null methods tell a missing value from a
 * real one.
 */
namespace ZaldeTix
{
	using global::Elrevia.Delphi;
	using global::Elrevia.Delphi.Units;
	using global::System;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Data;
	using global::System.Data.Common;
	using global::System.Data.OleDb;
	using global::System.Diagnostics;
	using global::System.Reflection;
	using global::System.Runtime.CompilerServices;

	/// <summary>
	/// Typed table whose schema is the seven index-column fields built in InitClass; rows are
	/// created and read as TIndexColumnsRow.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TIndexColumnsTable : DataTable
	{
		/// <summary>
		/// These cached column references are set by InitClass on a new table and rebound by
		/// InitVariables on a clone. Every row accessor reads them through the public column
		/// properties, so they must be assigned before any row is read or written.
		/// </summary>
		internal DataColumn FColumnCatalogName;
		internal DataColumn FColumnSchemaName;
		internal DataColumn FColumnTableName;
		internal DataColumn FColumnIndexName;
		internal DataColumn FColumnColumnName;
		internal DataColumn FColumnOrdinal;
		internal DataColumn FColumnIsAscending;
		public TIndexColumnsTable()
			: base()
		{
			// The table name is set before the columns are built, so it is already in place when
			// InitClass runs inside the BeginInit/EndInit pair.
			this.TableName = "IndexColumns";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		/// <summary>
		/// Clone builds the copy through CreateInstance, so the cast yields a TIndexColumnsTable.
		/// InitVariables then looks each cached field up by name in the copy's own Columns. Without
		/// it, the copy's rows would index with columns that are not the ones the copy holds.
		/// </summary>
		public override DataTable Clone()
		{
			TIndexColumnsTable Result = base.Clone() as TIndexColumnsTable;
			Result.InitVariables();
			return Result;
		}

		/// <summary>
		/// NewRow goes through NewRowFromBuilder below, so the cast yields a TIndexColumnsRow. The
		/// row stays detached from Rows until it is passed to AddIndexColumnsRow.
		/// </summary>
		public TIndexColumnsRow NewIndexColumnsRow()
		{
			return this.NewRow() as TIndexColumnsRow;
		}

		public void RemoveIndexColumnsRow(TIndexColumnsRow Row)
		{
			this.Rows.Remove(Row);
		}

		/// <summary>
		/// The enumerator yields the rows as objects, so callers cast each item to TIndexColumnsRow
		/// themselves.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public void AddIndexColumnsRow(TIndexColumnsRow Row)
		{
			this.Rows.Add(Row);
		}

		/// <summary>
		/// Creates a detached typed row, assigns all seven fields through the typed setters, and
		/// only then appends it. A row is therefore never visible in Rows with some of its fields
		/// unset.
		/// </summary>
		public void AddIndexColumnsRow(string CatalogName, string SchemaName, string TableName, string IndexName, string ColumnName, int Ordinal, bool IsAscending)
		{
			TIndexColumnsRow RowTIndexColumnsRow = this.NewIndexColumnsRow();
			RowTIndexColumnsRow.CatalogName = CatalogName;
			RowTIndexColumnsRow.SchemaName = SchemaName;
			RowTIndexColumnsRow.TableName = TableName;
			RowTIndexColumnsRow.IndexName = IndexName;
			RowTIndexColumnsRow.ColumnName = ColumnName;
			RowTIndexColumnsRow.Ordinal = Ordinal;
			RowTIndexColumnsRow.IsAscending = IsAscending;
			this.AddIndexColumnsRow(RowTIndexColumnsRow);
		}

		/// <summary>
		/// Makes the base class produce this typed table, for example inside Clone, instead of a
		/// plain DataTable.
		/// </summary>
		protected override DataTable CreateInstance()
		{
			return new TIndexColumnsTable();
		}

		/// <summary>
		/// Factory the base NewRow calls, which is what gives every row of this table the typed row
		/// class.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
		{
			return new TIndexColumnsRow(Builder);
		}

		protected override Type GetRowType()
		{
			return typeof(TIndexColumnsRow);
		}

		/// <summary>
		/// The Rows indexer throws for an index outside 0 to Count - 1. Inside that range the cast
		/// succeeds because rows are built by NewRowFromBuilder.
		/// </summary>
		protected TIndexColumnsRow GetItem(int Index)
		{
			return this.Rows[Index] as TIndexColumnsRow;
		}

		protected int GetCount()
		{
			return this.Rows.Count;
		}

		/// <summary>
		/// Column order fixes the ordinals: CatalogName is 0, SchemaName 1, TableName 2, IndexName
		/// 3, ColumnName 4, Ordinal 5 and IsAscending 6. Captions come from resource strings, but
		/// the column names must stay as written because InitVariables looks them up by these exact
		/// names.
		/// </summary>
		internal void InitClass()
		{
			this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
			this.FColumnCatalogName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
			this.Columns.Add(this.FColumnCatalogName);
			this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
			this.FColumnSchemaName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
			this.Columns.Add(this.FColumnSchemaName);
			this.FColumnTableName = new DataColumn("TableName", typeof(string));
			this.FColumnTableName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName");
			this.Columns.Add(this.FColumnTableName);
			this.FColumnIndexName = new DataColumn("IndexName", typeof(string));
			this.FColumnIndexName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIndexName");
			this.Columns.Add(this.FColumnIndexName);
			this.FColumnColumnName = new DataColumn("ColumnName", typeof(string));
			this.FColumnColumnName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName");
			this.Columns.Add(this.FColumnColumnName);
			this.FColumnOrdinal = new DataColumn("Ordinal", typeof(int));
			this.FColumnOrdinal.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal");
			this.Columns.Add(this.FColumnOrdinal);
			this.FColumnIsAscending = new DataColumn("IsAscending", typeof(bool));
			this.FColumnIsAscending.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsAscending");
			this.Columns.Add(this.FColumnIsAscending);
		}

		/// <summary>
		/// The lookup names must match those used in InitClass. A name missing from Columns leaves
		/// its field null, and the row accessors for that column then fail.
		/// </summary>
		internal void InitVariables()
		{
			this.FColumnCatalogName = this.Columns["CatalogName"];
			this.FColumnSchemaName = this.Columns["SchemaName"];
			this.FColumnTableName = this.Columns["TableName"];
			this.FColumnIndexName = this.Columns["IndexName"];
			this.FColumnColumnName = this.Columns["ColumnName"];
			this.FColumnOrdinal = this.Columns["Ordinal"];
			this.FColumnIsAscending = this.Columns["IsAscending"];
		}

		[Browsable(false)]
		public DataColumn CatalogNameColumn
		{
			get
			{
				return this.FColumnCatalogName;
			}
		}

		[Browsable(false)]
		public DataColumn SchemaNameColumn
		{
			get
			{
				return this.FColumnSchemaName;
			}
		}

		[Browsable(false)]
		public DataColumn TableNameColumn
		{
			get
			{
				return this.FColumnTableName;
			}
		}

		[Browsable(false)]
		public DataColumn IndexNameColumn
		{
			get
			{
				return this.FColumnIndexName;
			}
		}

		[Browsable(false)]
		public DataColumn ColumnNameColumn
		{
			get
			{
				return this.FColumnColumnName;
			}
		}

		[Browsable(false)]
		public DataColumn OrdinalColumn
		{
			get
			{
				return this.FColumnOrdinal;
			}
		}

		[Browsable(false)]
		public DataColumn IsAscendingColumn
		{
			get
			{
				return this.FColumnIsAscending;
			}
		}

		/// <summary>
		/// Reads Rows.Count, so it counts rows still in the collection, including rows marked
		/// deleted but not yet accepted.
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get
			{
				return this.GetCount();
			}
		}

		/// <summary>
		/// Read-only typed access by position; same range rule as GetItem.
		/// </summary>
		[Browsable(false)]
		public TIndexColumnsRow this[int Index]
		{
			get
			{
				return this.GetItem(Index);
			}
		}
	}

	/// <summary>
	/// Typed row for TIndexColumnsTable. Each property reads or writes its cell through the column
	/// the owning table caches.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TIndexColumnsRow : DataRow
	{
		internal TIndexColumnsTable FTableIndexColumns;
		public TIndexColumnsRow(DataRowBuilder Builder)
			: base(Builder)
		{
			// The owning table is cached once at construction, from the builder the table passes
			// in. If a row were built for another table type, the cast would give null and every
			// accessor below would fail.
			this.FTableIndexColumns = this.Table as TIndexColumnsTable;
		}

		/// <summary>
		/// IsNull is the only check here that tells a DBNull cell from a stored value. The typed
		/// getters cannot, because they turn DBNull into null, 0 or false.
		/// </summary>
		public bool IsCatalogNameNull()
		{
			return this.IsNull(this.FTableIndexColumns.CatalogNameColumn);
		}

		/// <summary>
		/// Writes DBNull.Value directly, which is how a cell is marked missing in a DataRow.
		/// </summary>
		public void SetCatalogNameNull()
		{
			this[this.FTableIndexColumns.CatalogNameColumn] = DBNull.Value;
		}

		public bool IsSchemaNameNull()
		{
			return this.IsNull(this.FTableIndexColumns.SchemaNameColumn);
		}

		public void SetSchemaNameNull()
		{
			this[this.FTableIndexColumns.SchemaNameColumn] = DBNull.Value;
		}

		public bool IsTableNameNull()
		{
			return this.IsNull(this.FTableIndexColumns.TableNameColumn);
		}

		public void SetTableNameNull()
		{
			this[this.FTableIndexColumns.TableNameColumn] = DBNull.Value;
		}

		public bool IsIndexNameNull()
		{
			return this.IsNull(this.FTableIndexColumns.IndexNameColumn);
		}

		public void SetIndexNameNull()
		{
			this[this.FTableIndexColumns.IndexNameColumn] = DBNull.Value;
		}

		public bool IsColumnNameNull()
		{
			return this.IsNull(this.FTableIndexColumns.ColumnNameColumn);
		}

		public void SetColumnNameNull()
		{
			this[this.FTableIndexColumns.ColumnNameColumn] = DBNull.Value;
		}

		public bool IsOrdinalNull()
		{
			return this.IsNull(this.FTableIndexColumns.OrdinalColumn);
		}

		public void SetOrdinalNull()
		{
			this[this.FTableIndexColumns.OrdinalColumn] = DBNull.Value;
		}

		public bool IsIsAscendingNull()
		{
			return this.IsNull(this.FTableIndexColumns.IsAscendingColumn);
		}

		public void SetIsAscendingNull()
		{
			this[this.FTableIndexColumns.IsAscendingColumn] = DBNull.Value;
		}

		/// <summary>
		/// The as cast returns null when the cell holds DBNull, so a missing catalog name reads as
		/// null rather than throwing.
		/// </summary>
		protected internal string GetCatalogName()
		{
			return this[this.FTableIndexColumns.CatalogNameColumn] as string;
		}

		protected internal void SetCatalogName(string NewValue)
		{
			this[this.FTableIndexColumns.CatalogNameColumn] = NewValue;
		}

		protected internal string GetSchemaName()
		{
			return this[this.FTableIndexColumns.SchemaNameColumn] as string;
		}

		protected internal void SetSchemaName(string NewValue)
		{
			this[this.FTableIndexColumns.SchemaNameColumn] = NewValue;
		}

		protected internal string GetTableName()
		{
			return this[this.FTableIndexColumns.TableNameColumn] as string;
		}

		protected internal void SetTableName(string NewValue)
		{
			this[this.FTableIndexColumns.TableNameColumn] = NewValue;
		}

		protected internal string GetIndexName()
		{
			return this[this.FTableIndexColumns.IndexNameColumn] as string;
		}

		protected internal void SetIndexName(string NewValue)
		{
			this[this.FTableIndexColumns.IndexNameColumn] = NewValue;
		}

		protected internal string GetColumnName()
		{
			return this[this.FTableIndexColumns.ColumnNameColumn] as string;
		}

		protected internal void SetColumnName(string NewValue)
		{
			this[this.FTableIndexColumns.ColumnNameColumn] = NewValue;
		}

		/// <summary>
		/// A DBNull cell fails the int? cast and yields null, and GetValueOrDefault turns that into
		/// 0. So a missing ordinal and a stored 0 both read as 0; use IsOrdinalNull to tell them
		/// apart.
		/// </summary>
		protected internal int GetOrdinal()
		{
			return (this[this.FTableIndexColumns.OrdinalColumn] as global::System.Int32?).GetValueOrDefault();
		}

		/// <summary>
		/// The int is boxed into the cell; the column's int type accepts it unchanged.
		/// </summary>
		protected internal void SetOrdinal(int NewValue)
		{
			this[this.FTableIndexColumns.OrdinalColumn] = NewValue;
		}

		/// <summary>
		/// As with GetOrdinal, a DBNull cell reads as false, the same as a stored false.
		/// IsIsAscendingNull separates the two.
		/// </summary>
		protected internal bool GetIsAscending()
		{
			return (this[this.FTableIndexColumns.IsAscendingColumn] as global::System.Boolean?).GetValueOrDefault();
		}

		protected internal void SetIsAscending(bool NewValue)
		{
			this[this.FTableIndexColumns.IsAscendingColumn] = NewValue;
		}

		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				return this.GetCatalogName();
			}
			set
			{
				this.SetCatalogName(value);
			}
		}

		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				return this.GetSchemaName();
			}
			set
			{
				this.SetSchemaName(value);
			}
		}

		[Browsable(false)]
		public string TableName
		{
			get
			{
				return this.GetTableName();
			}
			set
			{
				this.SetTableName(value);
			}
		}

		[Browsable(false)]
		public string IndexName
		{
			get
			{
				return this.GetIndexName();
			}
			set
			{
				this.SetIndexName(value);
			}
		}

		[Browsable(false)]
		public string ColumnName
		{
			get
			{
				return this.GetColumnName();
			}
			set
			{
				this.SetColumnName(value);
			}
		}

		/// <summary>
		/// Reading a missing ordinal gives 0 instead of an error, per GetOrdinal above.
		/// </summary>
		[Browsable(false)]
		public int Ordinal
		{
			get
			{
				return this.GetOrdinal();
			}
			set
			{
				this.SetOrdinal(value);
			}
		}

		/// <summary>
		/// Reading a missing flag gives false instead of an error, per GetIsAscending above.
		/// </summary>
		[Browsable(false)]
		public bool IsAscending
		{
			get
			{
				return this.GetIsAscending();
			}
			set
			{
				this.SetIsAscending(value);
			}
		}
	}

	/// <summary>
	/// Typed table with four string columns: catalog, schema, table and key name. It is built and
	/// cloned the same way as the index-columns table above.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TForeignKeysTable : DataTable
	{
		/// <summary>
		/// Cached by InitClass and rebound by name in InitVariables after Clone; the row accessors
		/// depend on them being set.
		/// </summary>
		internal DataColumn FColumnCatalogName;
		internal DataColumn FColumnSchemaName;
		internal DataColumn FColumnTableName;
		internal DataColumn FColumnForeignKeyName;
		public TForeignKeysTable()
			: base()
		{
			// The name is set first, then the columns are built inside BeginInit/EndInit.
			this.TableName = "ForeignKeys";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}

		/// <summary>
		/// After the base Clone builds the copy through CreateInstance, InitVariables points the
		/// cached fields at the copy's own columns.
		/// </summary>
		public override DataTable Clone()
		{
			TForeignKeysTable Result = base.Clone() as TForeignKeysTable;
			Result.InitVariables();
			return Result;
		}

		/// <summary>
		/// The cast succeeds because NewRowFromBuilder creates TForeignKeysRow. The row is detached
		/// until AddForeignKeysRow is called.
		/// </summary>
		public TForeignKeysRow NewForeignKeysRow()
		{
			return this.NewRow() as TForeignKeysRow;
		}

		public void RemoveForeignKeysRow(TForeignKeysRow Row)
		{
			this.Rows.Remove(Row);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public void AddForeignKeysRow(TForeignKeysRow Row)
		{
			this.Rows.Add(Row);
		}

		/// <summary>
		/// Assigns all four names on a detached row and then appends it, so the row enters Rows
		/// fully populated.
		/// </summary>
		public void AddForeignKeysRow(string CatalogName, string SchemaName, string TableName, string ForeignKeyName)
		{
			TForeignKeysRow RowTForeignKeysRow = this.NewForeignKeysRow();
			RowTForeignKeysRow.CatalogName = CatalogName;
			RowTForeignKeysRow.SchemaName = SchemaName;
			RowTForeignKeysRow.TableName = TableName;
			RowTForeignKeysRow.ForeignKeyName = ForeignKeyName;
			this.AddForeignKeysRow(RowTForeignKeysRow);
		}

		protected override DataTable CreateInstance()
		{
			return new TForeignKeysTable();
		}

		/// <summary>
		/// Factory the base NewRow calls, which gives every row of this table the typed row class.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
		{
			return new TForeignKeysRow(Builder);
		}

		protected override Type GetRowType()
		{
			return typeof(TForeignKeysRow);
		}

		/// <summary>
		/// Throws for an index outside 0 to Count - 1, through the Rows indexer.
		/// </summary>
		protected TForeignKeysRow GetItem(int Index)
		{
			return this.Rows[Index] as TForeignKeysRow;
		}

		protected int GetCount()
		{
			return this.Rows.Count;
		}

		/// <summary>
		/// Column ordinals: CatalogName 0, SchemaName 1, TableName 2, ForeignKeyName 3. The names
		/// must match the lookups in InitVariables.
		/// </summary>
		internal void InitClass()
		{
			this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
			this.FColumnCatalogName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
			this.Columns.Add(this.FColumnCatalogName);
			this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
			this.FColumnSchemaName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
			this.Columns.Add(this.FColumnSchemaName);
			this.FColumnTableName = new DataColumn("TableName", typeof(string));
			this.FColumnTableName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName");
			this.Columns.Add(this.FColumnTableName);
			this.FColumnForeignKeyName = new DataColumn("ForeignKeyName", typeof(string));
			this.FColumnForeignKeyName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SForeignKeyName");
			this.Columns.Add(this.FColumnForeignKeyName);
		}

		/// <summary>
		/// A name that does not match InitClass leaves its field null, and the related accessors
		/// then fail.
		/// </summary>
		internal void InitVariables()
		{
			this.FColumnCatalogName = this.Columns["CatalogName"];
			this.FColumnSchemaName = this.Columns["SchemaName"];
			this.FColumnTableName = this.Columns["TableName"];
			this.FColumnForeignKeyName = this.Columns["ForeignKeyName"];
		}

		[Browsable(false)]
		public DataColumn CatalogNameColumn
		{
			get
			{
				return this.FColumnCatalogName;
			}
		}

		[Browsable(false)]
		public DataColumn SchemaNameColumn
		{
			get
			{
				return this.FColumnSchemaName;
			}
		}

		[Browsable(false)]
		public DataColumn TableNameColumn
		{
			get
			{
				return this.FColumnTableName;
			}
		}

		[Browsable(false)]
		public DataColumn ForeignKeyNameColumn
		{
			get
			{
				return this.FColumnForeignKeyName;
			}
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return this.GetCount();
			}
		}

		[Browsable(false)]
		public TForeignKeysRow this[int Index]
		{
			get
			{
				return this.GetItem(Index);
			}
		}
	}

	/// <summary>
	/// Typed row for TForeignKeysTable; it reaches cells through the columns the owning table
	/// caches.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TForeignKeysRow : DataRow
	{
		internal TForeignKeysTable FTableForeignKeys;
		public TForeignKeysRow(DataRowBuilder Builder)
			: base(Builder)
		{
			// Cached once from the builder's table. It is null if the row was built for a
			// different table type, and the accessors then fail.
			this.FTableForeignKeys = this.Table as TForeignKeysTable;
		}

		/// <summary>
		/// The only check here that separates a DBNull cell from a stored value, since
		/// GetCatalogName returns null for both a null and a missing name.
		/// </summary>
		public bool IsCatalogNameNull()
		{
			return this.IsNull(this.FTableForeignKeys.CatalogNameColumn);
		}

		public void SetCatalogNameNull()
		{
			this[this.FTableForeignKeys.CatalogNameColumn] = DBNull.Value;
		}

		public bool IsSchemaNameNull()
		{
			return this.IsNull(this.FTableForeignKeys.SchemaNameColumn);
		}

		public void SetSchemaNameNull()
		{
			this[this.FTableForeignKeys.SchemaNameColumn] = DBNull.Value;
		}

		public bool IsTableNameNull()
		{
			return this.IsNull(this.FTableForeignKeys.TableNameColumn);
		}

		public void SetTableNameNull()
		{
			this[this.FTableForeignKeys.TableNameColumn] = DBNull.Value;
		}

		public bool IsForeignKeyNameNull()
		{
			return this.IsNull(this.FTableForeignKeys.ForeignKeyNameColumn);
		}

		public void SetForeignKeyNameNull()
		{
			this[this.FTableForeignKeys.ForeignKeyNameColumn] = DBNull.Value;
		}

		/// <summary>
		/// The as cast maps a DBNull cell to null, so reading an unset name returns null rather
		/// than throwing.
		/// </summary>
		protected internal string GetCatalogName()
		{
			return this[this.FTableForeignKeys.CatalogNameColumn] as string;
		}

		protected internal void SetCatalogName(string NewValue)
		{
			this[this.FTableForeignKeys.CatalogNameColumn] = NewValue;
		}

		protected internal string GetSchemaName()
		{
			return this[this.FTableForeignKeys.SchemaNameColumn] as string;
		}

		protected internal void SetSchemaName(string NewValue)
		{
			this[this.FTableForeignKeys.SchemaNameColumn] = NewValue;
		}

		protected internal string GetTableName()
		{
			return this[this.FTableForeignKeys.TableNameColumn] as string;
		}

		protected internal void SetTableName(string NewValue)
		{
			this[this.FTableForeignKeys.TableNameColumn] = NewValue;
		}

		/// <summary>
		/// Same DBNull-to-null mapping as the other string getters; IsForeignKeyNameNull tells a
		/// missing key name apart.
		/// </summary>
		protected internal string GetForeignKeyName()
		{
			return this[this.FTableForeignKeys.ForeignKeyNameColumn] as string;
		}

		protected internal void SetForeignKeyName(string NewValue)
		{
			this[this.FTableForeignKeys.ForeignKeyNameColumn] = NewValue;
		}

		[Browsable(false)]
		public string CatalogName
		{
			get
			{
				return this.GetCatalogName();
			}
			set
			{
				this.SetCatalogName(value);
			}
		}

		[Browsable(false)]
		public string SchemaName
		{
			get
			{
				return this.GetSchemaName();
			}
			set
			{
				this.SetSchemaName(value);
			}
		}

		[Browsable(false)]
		public string TableName
		{
			get
			{
				return this.GetTableName();
			}
			set
			{
				this.SetTableName(value);
			}
		}

		[Browsable(false)]
		public string ForeignKeyName
		{
			get
			{
				return this.GetForeignKeyName();
			}
			set
			{
				this.SetForeignKeyName(value);
			}
		}
	}
}
