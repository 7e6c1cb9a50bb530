/*
 * Defines a cursor-style table abstraction over rows of typed values, along with wrappers and an
 * adapter built on it. TDBXTableRow exposes columns, table name and original row through abstract
 * getters and setters. TDBXTable adds cursor moves (First, Next, InBounds) and editing and query
 * operations that throw SUnsupportedOperation unless a subclass overrides them. TDBXDelegateTable
 * forwards nearly every member to an inner table and frees that table on dispose;
 * TDBXStringTrimTable extends it to hand out trimming wrappers for columns of sub type 31.
 * TDBXReaderTable presents a TDBXReader as a table, and TDBXTableEntity holds a table and frees it
 * only when it was given ownership.
 */
namespace ZaldeTix {
	///Start C# 'interface'
	using ZaldeTix;
	using Elrevia.Delphi;
	///End C# 'interface'
	///USEUNIT DBXCommon
	///USEUNIT DBXCommonResStrs
	///Start C# 'implementation'
	using ZaldeTix.Units;
	using Elrevia.Vcl.Units;
	///End C# 'implementation'
	///Unit 'ZaldeTix.DBXCommonTable'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXSQLColumnFlags {
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagReadonly'
		public const byte FlagReadonly = 1;
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagSearchable'
		public const byte FlagSearchable = 2;
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagCurrency'
		public const byte FlagCurrency = 4;
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagNullable'
		public const byte FlagNullable = 8;
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagSigned'
		public const byte FlagSigned = 16;
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagCasesensitive'
		public const byte FlagCasesensitive = 32;
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagAutoincrement'
		public const byte FlagAutoincrement = 64;
		///Const 'ZaldeTix.DBXCommonTable.TDBXSQLColumnFlags.FlagInternalrow'
		public const byte FlagInternalrow = unchecked((byte)128);
	}
	///Unit 'ZaldeTix.DBXCommonTable'
	///Class 'ZaldeTix.DBXCommonTable.TDBXTableEntity'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXTableEntity 
		: System.IDisposable
	{
		/// Disposed Field
		protected internal bool Disposed_;
		///Field 'ZaldeTix.DBXCommonTable.TDBXTableEntity.FTable'
		internal TDBXTable FTable;
		///Field 'ZaldeTix.DBXCommonTable.TDBXTableEntity.FOwnTable'
		internal bool FOwnTable;
		///Constructor 'ZaldeTix.DBXCommonTable.TDBXTableEntity.Create'
		public TDBXTableEntity(
			TDBXTable ATable,
			bool AOwnTable
		) : base() {
			// Keeps the table and the ownership flag together; the flag alone decides whether
			// Dispose frees the table.
			FTable = ATable;
			FOwnTable = AOwnTable;
		}
		///Destructor 'ZaldeTix.DBXCommonTable.TDBXTableEntity.Destroy'
		[Elrevia.Delphi.TIdentifier("Destroy")]
		public virtual void Dispose() {
			// Disposed_ makes repeated calls harmless, so an owned table is freed at most once.
			// When the table is not owned, the reference is left as it was.
			if (!Disposed_) {
				if (FOwnTable) {
					// FreeAndNil takes an object by ref, so the field is copied into an
					// object-typed local, freed and cleared there, then written back; FTable ends
					// up null.
					object LTable = FTable;
					SysUtils.FreeAndNil(ref LTable);
					FTable = LTable as TDBXTable;
				}
				Disposed_ = true;
			}
		}
		///Property 'Table'
		[System.ComponentModel.Browsable(false)]
		public TDBXTable Table {
			get  {
				// Returns the held table, or null after an owning entity has been disposed.
				return FTable;
			}
		}
	}
	///Unit 'ZaldeTix.DBXCommonTable'
	///Class 'ZaldeTix.DBXCommonTable.TDBXTable'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public abstract class TDBXTable 
		: TDBXTableRow
	{
		///Constructor 'ZaldeTix.DBXCommonTable.TDBXTable.Create'
		public TDBXTable(
			ZaldeTix.TDBXContext DbxContext
		) : base(DbxContext) {
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.InBounds'
		public abstract bool InBounds();
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.Next'
		public abstract bool Next();
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.First'
		public abstract bool First();
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.CopyColumns'
		public override TDBXValueType[] CopyColumns() {
			// Returns a new array with a Clone of each column type, so the caller can change or
			// free the copies without touching this table's own types. A null Columns gives an
			// empty array.
			TDBXValueType[] RResult = default(TDBXValueType[]);
			int vCount = 0;
			int vCountVar2 = 0;
			TDBXValueType[] LColumns = default(TDBXValueType[]);
			LColumns = Columns;
			RResult = new TDBXValueType[LColumns != null ? LColumns.Length : 0];
			vCount = (LColumns != null ? LColumns.Length : 0) - 1;
			vCountVar2 = 0;
			// vCount starts as the last index and is raised to the length, and the do-while runs 0
			// to length-1. For 3 columns: vCount goes 2, then 3, and the body runs for 0, 1 and 2.
			// With no columns vCount is -1, so the body is skipped.
			if (vCount >= vCountVar2) {
				vCount++;
				do {
					RResult[vCountVar2] = LColumns[vCountVar2].Clone();
					vCountVar2++;
				} while (vCountVar2 != vCount);
			}
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.CopyFrom'
		public virtual void CopyFrom(
			TDBXTable Source
		) {
			// Copies every remaining source row by ordinal position, using this table's column
			// count: columns 0..C-1 of the source feed columns 0..C-1 here, matched by position
			// and not by name.
			int vCount = 0;
			int vCountVar2 = 0;
			int C = 0;
			TDBXValueType[] LCols = default(TDBXValueType[]);
			LCols = Columns;
			C = LCols != null ? LCols.Length : 0;
			// Source.Next is called before each row is read, so each copied row is one the source
			// has just moved onto.
			while (Source.Next()) {
				// Each row is framed by Insert, the value copies, then Post. Both default to
				// throwing, so this loop only works on a subclass that overrides them.
				Insert();
				vCount = C - 1;
				vCountVar2 = 0;
				if (vCount >= vCountVar2) {
					vCount++;
					do {
						// Writes through this table's writable value for the ordinal, taking the
						// source value at the same ordinal.
						this[vCountVar2].SetValue(Source[vCountVar2]);
						vCountVar2++;
					} while (vCountVar2 != vCount);
				}
				Post();
			}
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.CopyFrom'
		public virtual void CopyFrom(
			TDBXReader Source
		) {
			int vCount = 0;
			int vCountVar2 = 0;
			int C = 0;
			TDBXValueType[] LCols = default(TDBXValueType[]);
			LCols = Columns;
			C = LCols != null ? LCols.Length : 0;
			// Same loop as the table overload, but advances and reads a TDBXReader; the column
			// count still comes from this table.
			while (Source.Next()) {
				Insert();
				vCount = C - 1;
				vCountVar2 = 0;
				if (vCount >= vCountVar2) {
					vCount++;
					do {
						this[vCountVar2].SetValue(Source[vCountVar2]);
						vCountVar2++;
					} while (vCountVar2 != vCount);
				}
				Post();
			}
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.Insert'
		public virtual void Insert() {
			// Every operation that throws SUnsupportedOperation here is unsupported by default; a
			// subclass turns one on by overriding it.
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.Post'
		public virtual void Post() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.Close'
		public virtual void Close() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.Clear'
		public virtual void Clear() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.DeleteRow'
		public virtual void DeleteRow() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.FindStringKey'
		public virtual bool FindStringKey(
			int Ordinal,
			string Value
		) {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.AcceptChanges'
		public virtual void AcceptChanges() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.CreateTableView'
		public virtual TDBXTable CreateTableView(
			string OrderByColumnName
		) {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.SetDBXTableName'
		protected internal override void SetDBXTableName(
			string Name
		) {
			// Table name, original row and column assignment from TDBXTableRow are closed off here
			// in the same way, which leaves GetColumns as the column member a subclass must
			// supply.
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetDBXTableName'
		protected internal override string GetDBXTableName() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetOriginalRow'
		protected internal override TDBXTableRow GetOriginalRow() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTable.SetColumns'
		protected internal override void SetColumns(
			TDBXValueType[] Columns
		) {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.IsUpdateable'
		protected internal virtual bool IsUpdateable() {
			// Tables are read-only by default; TDBXDelegateTable reports its inner table's setting
			// instead.
			bool RResult = false;
			RResult = false;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetStorage'
		protected internal virtual object GetStorage() {
			// No backing storage object is exposed by default.
			object RResult = null;
			RResult = null;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetCommand'
		protected internal virtual object GetCommand() {
			// No command object is exposed by default.
			object RResult = null;
			RResult = null;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetDeletedRows'
		protected internal virtual TDBXTable GetDeletedRows() {
			// The change-set views for deleted, inserted and updated rows have no default and
			// throw.
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetInsertedRows'
		protected internal virtual TDBXTable GetInsertedRows() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetUpdatedRows'
		protected internal virtual TDBXTable GetUpdatedRows() {
			throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetTableId'
		protected internal virtual int GetTableId() {
			// Default table id is 0.
			int RResult = 0;
			RResult = 0;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTable.GetTableCount'
		protected internal virtual int GetTableCount() {
			// A plain table counts itself as one table.
			int RResult = 0;
			RResult = 1;
			return RResult;
		}
		///Property 'Updateable'
		[System.ComponentModel.Browsable(false)]
		public bool Updateable {
			get  {
				// These read-only properties go through protected virtual getters, so a subclass
				// changes their behaviour by overriding the getter.
				return IsUpdateable();
			}
		}
		///Property 'Storage'
		[System.ComponentModel.Browsable(false)]
		public object Storage {
			get  {
				return GetStorage();
			}
		}
		///Property 'Command'
		[System.ComponentModel.Browsable(false)]
		public object Command {
			get  {
				return GetCommand();
			}
		}
		///Property 'DeletedRows'
		[System.ComponentModel.Browsable(false)]
		public TDBXTable DeletedRows {
			get  {
				return GetDeletedRows();
			}
		}
		///Property 'InsertedRows'
		[System.ComponentModel.Browsable(false)]
		public TDBXTable InsertedRows {
			get  {
				return GetInsertedRows();
			}
		}
		///Property 'UpdatedRows'
		[System.ComponentModel.Browsable(false)]
		public TDBXTable UpdatedRows {
			get  {
				return GetUpdatedRows();
			}
		}
		///Property 'TableId'
		[System.ComponentModel.Browsable(false)]
		public int TableId {
			get  {
				return GetTableId();
			}
		}
		///Property 'TableCount'
		[System.ComponentModel.Browsable(false)]
		public int TableCount {
			get  {
				return GetTableCount();
			}
		}
	}
	///Unit 'ZaldeTix.DBXCommonTable'
	///Class 'ZaldeTix.DBXCommonTable.TDBXTableRow'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public abstract class TDBXTableRow 
		: TDBXWritableValueList
	{
		///Constructor 'ZaldeTix.DBXCommonTable.TDBXTableRow.Create'
		public TDBXTableRow(
			ZaldeTix.TDBXContext DbxContext
		) : base(DbxContext) {
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTableRow.CopyColumns'
		public abstract TDBXValueType[] CopyColumns();
		///Function 'ZaldeTix.DBXCommonTable.TDBXTableRow.ColumnIndex'
		protected internal virtual int ColumnIndex(
			string ColumnName
		) {
			// Finds a column by name with a linear scan. CompareText ignores case, so "ID" matches
			// "Id", and with duplicate names the lowest ordinal wins. Returns -1 when there is no
			// match or Columns is null.
			int vCount = 0;
			int vCountVar2 = 0;
			int C = 0;
			TDBXValueType[] LCols = default(TDBXValueType[]);
			LCols = Columns;
			C = LCols != null ? LCols.Length : 0;
			vCount = C - 1;
			vCountVar2 = 0;
			if (vCount >= vCountVar2) {
				vCount++;
				do {
					// The name is read through the Columns property, which calls GetColumns again
					// on each pass.
					if (SysUtils.CompareText(Columns[vCountVar2].Name,ColumnName) == 0) {
						return vCountVar2;
					}
					vCountVar2++;
				} while (vCountVar2 != vCount);
			}
			return -1;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTableRow.GetColumns'
		protected internal abstract TDBXValueType[] GetColumns();
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTableRow.SetColumns'
		protected internal abstract void SetColumns(
			TDBXValueType[] Columns
		);
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXTableRow.SetDBXTableName'
		protected internal abstract void SetDBXTableName(
			string Name
		);
		///Function 'ZaldeTix.DBXCommonTable.TDBXTableRow.GetDBXTableName'
		protected internal abstract string GetDBXTableName();
		///Function 'ZaldeTix.DBXCommonTable.TDBXTableRow.GetOriginalRow'
		protected internal abstract TDBXTableRow GetOriginalRow();
		///Property 'Columns'
		[System.ComponentModel.Browsable(false)]
		public TDBXValueType[] Columns {
			get  {
				// Column access routes to the abstract GetColumns and SetColumns, so the concrete
				// class decides both where columns live and whether they may be replaced.
				return GetColumns();
			} 
			set {
				SetColumns(value);
			}
		}
		///Property 'DBXTableName'
		[System.ComponentModel.Browsable(false)]
		public string DBXTableName {
			get  {
				// Routes to the abstract name accessors; TDBXTable's defaults throw for both.
				return GetDBXTableName();
			} 
			set {
				SetDBXTableName(value);
			}
		}
		///Property 'OriginalRow'
		[System.ComponentModel.Browsable(false)]
		public TDBXTableRow OriginalRow {
			get  {
				// Read-only view of GetOriginalRow; TDBXTable's default throws.
				return GetOriginalRow();
			}
		}
	}
	///Unit 'ZaldeTix.DBXCommonTable'
	///Class 'ZaldeTix.DBXCommonTable.TDBXDelegateTable'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXDelegateTable 
		: TDBXTable
	{
		///Field 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.FTable'
		protected internal TDBXTable FTable;
		///Constructor 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.Create'
		public TDBXDelegateTable(
		) : base(null) {
		}
		///Destructor 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.Destroy'
		[Elrevia.Delphi.TIdentifier("Destroy")]
		public override void Dispose() {
			// Frees the inner table without checking ownership, so a delegate owns whatever table
			// it holds when disposed. ReplaceStorage is the way to take a table back out first.
			if (!Disposed_) {
				object LTable = FTable;
				SysUtils.FreeAndNil(ref LTable);
				FTable = LTable as TDBXTable;
				// The inherited disposal runs after the inner table is freed.
				base.Dispose();
				Disposed_ = true;
			}
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.ReplaceStorage'
		public virtual TDBXTable ReplaceStorage(
			TDBXTable Table
		) {
			// Swaps in a new inner table and returns the previous one without freeing it. The
			// caller then holds the only reference to the old table, because Dispose frees only
			// the current FTable.
			TDBXTable RResult = default(TDBXTable);
			TDBXTable LOldColumns = default(TDBXTable);
			LOldColumns = FTable;
			FTable = Table;
			RResult = LOldColumns;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.InBounds'
		public override bool InBounds() {
			bool RResult = false;
			// Forwarding methods call straight into FTable, so they throw NullReferenceException
			// if no inner table has been set.
			RResult = FTable.InBounds();
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.First'
		public override bool First() {
			bool RResult = false;
			RResult = FTable.First();
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.Next'
		public override bool Next() {
			bool RResult = false;
			RResult = FTable.Next();
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.Insert'
		public override void Insert() {
			FTable.Insert();
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.Post'
		public override void Post() {
			FTable.Post();
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.CopyFrom'
		public override void CopyFrom(
			TDBXTable Source
		) {
			// Hands the whole copy to the inner table. CopyFrom(TDBXReader) is not overridden, so
			// that overload runs the base loop; the loop still reaches the inner table through the
			// forwarded Columns, Insert, Post and values.
			FTable.CopyFrom(Source);
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.Close'
		public override void Close() {
			FTable.Close();
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.Clear'
		public override void Clear() {
			FTable.Clear();
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.DeleteRow'
		public override void DeleteRow() {
			FTable.DeleteRow();
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.FindStringKey'
		public override bool FindStringKey(
			int Ordinal,
			string Value
		) {
			bool RResult = false;
			RResult = FTable.FindStringKey(Ordinal,Value);
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.AcceptChanges'
		public override void AcceptChanges() {
			FTable.AcceptChanges();
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.CreateTableView'
		public override TDBXTable CreateTableView(
			string OrderByColumnName
		) {
			TDBXTable RResult = default(TDBXTable);
			RResult = FTable.CreateTableView(OrderByColumnName);
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetOrdinal'
		public override int GetOrdinal(
			string ColumnName
		) {
			int RResult = 0;
			RResult = FTable.GetOrdinal(ColumnName);
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetWritableValue'
		protected internal override TDBXWritableValue GetWritableValue(
			int Ordinal
		) {
			TDBXWritableValue RResult = default(TDBXWritableValue);
			// Value access uses the inner table's indexer for the same ordinal, with no wrapping.
			RResult = FTable[Ordinal];
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.SetTable'
		protected internal virtual void SetTable(
			TDBXTable Table
		) {
			// Replaces the inner table without freeing the old one; the new table is freed later
			// by Dispose.
			FTable = Table;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.IsUpdateable'
		protected internal override bool IsUpdateable() {
			bool RResult = false;
			// Updateable reflects the inner table, so wrapping does not change whether edits are
			// allowed.
			RResult = FTable.Updateable;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetStorage'
		protected internal override object GetStorage() {
			object RResult = null;
			RResult = FTable.Storage;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetCommand'
		protected internal override object GetCommand() {
			object RResult = null;
			RResult = FTable.Command;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetDeletedRows'
		protected internal override TDBXTable GetDeletedRows() {
			TDBXTable RResult = default(TDBXTable);
			// The change-set views come from the inner table and throw if it does not support
			// them.
			RResult = FTable.DeletedRows;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetInsertedRows'
		protected internal override TDBXTable GetInsertedRows() {
			TDBXTable RResult = default(TDBXTable);
			RResult = FTable.InsertedRows;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetUpdatedRows'
		protected internal override TDBXTable GetUpdatedRows() {
			TDBXTable RResult = default(TDBXTable);
			RResult = FTable.UpdatedRows;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetColumns'
		protected internal override TDBXValueType[] GetColumns() {
			TDBXValueType[] RResult = default(TDBXValueType[]);
			// Columns are the inner table's own array, not a copy.
			RResult = FTable.Columns;
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.SetColumns'
		protected internal override void SetColumns(
			TDBXValueType[] Columns
		) {
			// Passes the new columns to the inner table, which throws unless its class overrides
			// SetColumns.
			FTable.Columns = Columns;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetDBXTableName'
		protected internal override string GetDBXTableName() {
			string RResult = default(string);
			RResult = FTable.DBXTableName;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXDelegateTable.GetOriginalRow'
		protected internal override TDBXTableRow GetOriginalRow() {
			TDBXTableRow RResult = default(TDBXTableRow);
			RResult = FTable.OriginalRow;
			return RResult;
		}
		///Property 'Table'
		[System.ComponentModel.Browsable(false)]
		public TDBXTable Table {
			set {
				// Write-only; it goes through the virtual SetTable, so a subclass can intercept
				// the swap.
				SetTable(value);
			}
		}
	}
	///Unit 'ZaldeTix.DBXCommonTable'
	///Class 'ZaldeTix.DBXCommonTable.TDBXStringTrimTable'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXStringTrimTable 
		: TDBXDelegateTable
	{
		///Constructor 'ZaldeTix.DBXCommonTable.TDBXStringTrimTable.Create'
		public TDBXStringTrimTable(
			TDBXTable Table,
			TDBXWritableValue[] TrimValues
		) : base() {
			// Sets the inner table directly, and the inherited Dispose will free it.
			// GetWritableValue indexes the trim array by ordinal, so it needs one slot per column.
			FTable = Table;
			FTrimValues = TrimValues;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXStringTrimTable.CreateTrimTableIfNeeded'
		public static TDBXTable CreateTrimTableIfNeeded(
			TDBXTable Table
		) {
			// Returns the table itself when no column has sub type 31. Otherwise it returns a
			// wrapper that takes ownership of the table. For 4 columns with one of sub type 31, it
			// builds a wrapper with 4 empty slots.
			TDBXTable RResult = default(TDBXTable);
			TDBXValueType[] LCols = default(TDBXValueType[]);
			int vCount = 0;
			int vCountVar2 = 0;
			LCols = Table.Columns;
			if (HasCharTypes(LCols)) {
				TDBXWritableValue[] LResult = default(TDBXWritableValue[]);
				LResult = new TDBXWritableValue[LCols != null ? LCols.Length : 0];
				vCount = (LCols != null ? LCols.Length : 0) - 1;
				vCountVar2 = 0;
				if (vCount >= vCountVar2) {
					vCount++;
					do {
						// Every slot starts empty and is filled on demand by GetWritableValue.
						LResult[vCountVar2] = null;
						vCountVar2++;
					} while (vCountVar2 != vCount);
				}
				RResult = new TDBXStringTrimTable(Table,LResult);
			}
			else {
				// Nothing to trim, so the caller gets the same object back and keeps ownership of
				// it.
				RResult = Table;
			}
			return RResult;
		}
		///Destructor 'ZaldeTix.DBXCommonTable.TDBXStringTrimTable.Destroy'
		[Elrevia.Delphi.TIdentifier("Destroy")]
		public override void Dispose() {
			// Frees the cached trim values first, then the inherited disposal frees the inner
			// table they wrap.
			if (!Disposed_) {
				DBXPlatform.FreeObjectArray(FTrimValues);
				base.Dispose();
				Disposed_ = true;
			}
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXStringTrimTable.GetWritableValue'
		protected internal override TDBXWritableValue GetWritableValue(
			int Ordinal
		) {
			TDBXWritableValue RResult = default(TDBXWritableValue);
			TDBXValueType LType = default(TDBXValueType);
			// Looks in the cache first. On a miss it checks the inner value's type, and only sub
			// type 31 columns get a TDBXTrimStringValue stored in their slot. Other columns stay
			// uncached, so every call for them goes back to the inner table.
			RResult = FTrimValues[Ordinal];
			if (RResult == null) {
				RResult = FTable[Ordinal];
				LType = RResult.ValueType;
				if (LType.SubType == 31) {
					RResult = new TDBXTrimStringValue(FTable[Ordinal]);
					// Caching means each column gets at most one wrapper, and later calls return
					// that same object.
					FTrimValues[Ordinal] = RResult;
				}
			}
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXStringTrimTable.HasCharTypes'
		internal static bool HasCharTypes(
			TDBXValueType[] Columns
		) {
			// Returns true at the first column of sub type 31. A null or empty array gives false.
			int vCount = 0;
			int vCountVar2 = 0;
			TDBXValueType LType = default(TDBXValueType);
			vCount = (Columns != null ? Columns.Length : 0) - 1;
			vCountVar2 = 0;
			if (vCount >= vCountVar2) {
				vCount++;
				do {
					LType = Columns[vCountVar2];
					if (LType.SubType == 31) {
						return true;
					}
					vCountVar2++;
				} while (vCountVar2 != vCount);
			}
			return false;
		}
		///Field 'ZaldeTix.DBXCommonTable.TDBXStringTrimTable.FTrimValues'
		public TDBXWritableValue[] FTrimValues;
	}
	///Unit 'ZaldeTix.DBXCommonTable'
	///Class 'ZaldeTix.DBXCommonTable.TDBXTrimStringValue'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXTrimStringValue 
		: TDBXDelegateWritableValue
	{
		///Constructor 'ZaldeTix.DBXCommonTable.TDBXTrimStringValue.Create'
		public TDBXTrimStringValue(
			TDBXWritableValue Value
		) : base(Value.ValueType.Clone(),Value) {
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTrimStringValue.GetWideString'
		public override string GetWideString() {
			string RResult = default(string);
			string LValue = default(string);
			// Reads the wrapped value's string through the inherited delegate, then strips leading
			// and trailing blanks with SysUtils.Trim, so "abc   " comes back as "abc".
			LValue = base.GetWideString();
			RResult = SysUtils.Trim(LValue);
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXTrimStringValue.GetAsString'
		protected internal override string GetAsString() {
			string RResult = default(string);
			string LValue = default(string);
			// GetAsString is trimmed the same way, so both string paths agree.
			LValue = base.GetAsString();
			RResult = SysUtils.Trim(LValue);
			return RResult;
		}
	}
	///Unit 'ZaldeTix.DBXCommonTable'
	///Class 'ZaldeTix.DBXCommonTable.TDBXReaderTable'
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommonTable")]
	public class TDBXReaderTable 
		: TDBXTable
	{
		///Field 'ZaldeTix.DBXCommonTable.TDBXReaderTable.FReader'
		internal TDBXReader FReader;
		///Field 'ZaldeTix.DBXCommonTable.TDBXReaderTable.FNextCount'
		internal int FNextCount;
		///Field 'ZaldeTix.DBXCommonTable.TDBXReaderTable.FLastNext'
		internal bool FLastNext;
		///Constructor 'ZaldeTix.DBXCommonTable.TDBXReaderTable.Create'
		public TDBXReaderTable(
			ZaldeTix.TDBXReader AReader
		) : base(null) {
			// Starts with FNextCount at 0 and FLastNext false, meaning the cursor has not moved
			// yet.
			FReader = AReader;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXReaderTable.First'
		public override bool First() {
			bool RResult = false;
			// Only the first move can reach a row here, because the reader only moves forward.
			// First advances the reader only when nothing has advanced it yet.
			if (FNextCount == 0) {
				FNextCount = FNextCount + 1;
				// An empty reader falls through to return FLastNext, which is still false.
				if (FReader.Next()) {
					FLastNext = true;
					RResult = true;
					return RResult;
				}
			}
			else {
				// After any earlier move First cannot rewind, so it marks the cursor out of bounds
				// and returns false, even if a row is current.
				FLastNext = false;
			}
			RResult = FLastNext;
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXReaderTable.InBounds'
		public override bool InBounds() {
			bool RResult = false;
			// On a fresh table InBounds performs First, landing on the first row; after that it
			// reports the last move. With 2 rows: InBounds true, Next true, Next false, InBounds
			// false.
			if (FNextCount == 0) {
				RResult = First();
			}
			else {
				RResult = FLastNext;
			}
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXReaderTable.Next'
		public override bool Next() {
			bool RResult = false;
			// Each call counts as a move and advances the reader, and the result is kept for
			// InBounds.
			FNextCount = FNextCount + 1;
			FLastNext = FReader.Next();
			RResult = FLastNext;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXReaderTable.GetOrdinal'
		public override int GetOrdinal(
			string ColumnName
		) {
			int RResult = 0;
			// Ordinals come from the reader's own column lookup.
			RResult = FReader.GetOrdinal(ColumnName);
			return RResult;
		}
		///Procedure 'ZaldeTix.DBXCommonTable.TDBXReaderTable.Close'
		public override void Close() {
			// Closes the reader and drops the reference, so any later member that touches FReader
			// throws NullReferenceException.
			FReader.Close();
			FReader = null;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXReaderTable.GetColumns'
		protected internal override TDBXValueType[] GetColumns() {
			TDBXValueType[] RResult = default(TDBXValueType[]);
			// No column types are exposed, so Columns is null. CopyColumns then yields an empty
			// array, ColumnIndex returns -1, and CreateTrimTableIfNeeded returns this table
			// unwrapped.
			RResult = null;
			return RResult;
		}
		///Function 'ZaldeTix.DBXCommonTable.TDBXReaderTable.GetWritableValue'
		protected internal override TDBXWritableValue GetWritableValue(
			int Ordinal
		) {
			TDBXWritableValue RResult = default(TDBXWritableValue);
			// The as cast yields null when the reader's value at that ordinal is not a
			// TDBXWritableValue.
			RResult = FReader[Ordinal] as TDBXWritableValue;
			return RResult;
		}
	}
}
///End Unit 'ZaldeTix.DBXCommonTable'
