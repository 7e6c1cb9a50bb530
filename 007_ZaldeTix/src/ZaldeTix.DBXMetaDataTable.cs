/*
 * Holds the metadata of one table. A single-row table storage carries the catalog, schema and
 * table name, and a columns storage receives one row per added column. An array keeps the column
 * objects the table adopts. Dispose frees the columns first, then both storages.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXMetaDataTable : System.IDisposable
	{
		/// <summary>
		/// Set at the end of Dispose so that a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		internal TDBXTablesTableStorage FTable;
		internal TDBXColumnsTableStorage FColumns;
		/// <summary>
		/// Passed by reference to DBXPlatformUtil.Incr, so each added column row gets the next
		/// value as its Ordinal.
		/// </summary>
		internal int FColumnCount;
		/// <summary>
		/// Stays null until the first AddColumn. It then grows by one per call, keeping the columns
		/// in the order they were added.
		/// </summary>
		internal TDBXMetaDataColumn[] FMetaDataColumns = null;
		public TDBXMetaDataTable() : base()
		{
			__ctor();
		}
		void __ctor()
		{
			FTable = ((TDBXTablesTableStorage) new TDBXTablesTableStorage());
			FColumns = ((TDBXColumnsTableStorage) new TDBXColumnsTableStorage());
			// The table storage gets its one row here; no other code in this class adds rows to
			// it.
			FTable.NewRow();
			FTable.InsertRow();
		}
		public virtual void Dispose()
		{
			if (!Disposed_) 
			{
				// Every adopted column is freed before the array itself is dropped.
				if (FMetaDataColumns != null) 
				{
					int I;
					var stop = FMetaDataColumns.Length-1;
					if (0 <= stop)
					{
						I = 0;
						do
						{
							object Column = FMetaDataColumns[I];
							Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Column);
							FMetaDataColumns[I] = Column as TDBXMetaDataColumn;
							I++;
						} while (I != stop+1);
					}
				}
				FMetaDataColumns = null;
				object Table = FTable;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Table);
				FTable = Table as TDBXTablesTableStorage;
				object Columns = FColumns;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Columns);
				FColumns = Columns as TDBXColumnsTableStorage;
				Disposed_ = true;
			}
		}
		///<summary>Calling AddColumn adopts the Column object.</summary>
		public virtual void AddColumn(TDBXMetaDataColumn Column)
		{
			// The column's fields are copied into a new columns-storage row before that row is
			// inserted.
			FColumns.NewRow();
			FColumns.Ordinal = DBXPlatformUtil.Incr(ref FColumnCount);
			Column.CopyColumnToTableStorage(FColumns);
			FColumns.InsertRow();
			if (FMetaDataColumns == null) 
				FMetaDataColumns = new TDBXMetaDataColumn[1];
			else 
			{
				// The array grows by copying into a new array one slot longer. With 2 columns, a
				// length-3 array is built, indexes 0 and 1 are copied, and the new column lands at
				// index 2.
				var NewColumns = new TDBXMetaDataColumn[FMetaDataColumns.Length+1];
				{
					var stop = FMetaDataColumns.Length-1;
					if (0 <= stop)
					{
						int I = 0;
						do
						{
							NewColumns[I] = FMetaDataColumns[I];
							I += 1;
						} while (I != stop+1);
					}
				}
				FMetaDataColumns = NewColumns;
			}
			FMetaDataColumns[FMetaDataColumns.Length-1] = Column;
		}
		public virtual TDBXMetaDataColumn GetColumn(int Ordinal)
		{
			TDBXMetaDataColumn Result;
			// Returns null when no column has been added. Ordinal is a 0-based index into the
			// adoption order, and an index past the end throws IndexOutOfRangeException.
			Result = ((TDBXMetaDataColumn) (FMetaDataColumns == null ? null : FMetaDataColumns[Ordinal]));
			return Result;
		}
		protected internal string GetCatalogName()
		{
			string Result;
			Result = FTable.CatalogName;
			return Result;
		}
		protected internal void SetCatalogName([In] string CatalogName)
		{
			FTable.CatalogName = CatalogName;
		}
		protected internal string GetSchemaName()
		{
			string Result;
			Result = FTable.SchemaName;
			return Result;
		}
		protected internal void SetSchemaName([In] string SchemaName)
		{
			FTable.SchemaName = SchemaName;
		}
		protected internal string GetTableName()
		{
			string Result;
			Result = FTable.TableName;
			return Result;
		}
		protected internal void SetTableName([In] string TableName)
		{
			FTable.TableName = TableName;
		}
		[Browsable(false)]
		public TDBXTablesTableStorage TableStorage { get { TDBXTablesTableStorage Result;
			Result = FTable;
			return Result; } }  
		[Browsable(false)]
		public TDBXColumnsTableStorage ColumnsStorage { get { TDBXColumnsTableStorage Result;
			Result = FColumns;
			return Result; } }  
		[Browsable(false)]
    public string CatalogName { get { string Result;
			Result = GetCatalogName();
			return Result; } set { SetCatalogName(value); } }
		[Browsable(false)]
    public string SchemaName { get { string Result;
			Result = GetSchemaName();
			return Result; } set { SetSchemaName(value); } }
		[Browsable(false)]
    public string TableName { get { string Result;
			Result = GetTableName();
			return Result; } set { SetTableName(value); } }
	}
}
