/*
 * Exposes an in-memory System.Data.DataTable, and sorted or row-state-filtered DataView windows
 * over it, through the TDBXTable cursor and TDBXRow value-access interfaces. Each table object
 * owns one row adapter, created in its constructor and passed to the base class. Navigation only
 * swaps the DataRow or DataRowView that this adapter points at, so values read after First, Next
 * or FindStringKey come from the newly selected row. Inserts go through a detached row that must
 * be posted before any further navigation. The data-table methods create view tables for sorted,
 * deleted, added and modified rows, and each view takes its column metadata and table name from
 * its parent table.
 */
using System;
using System.Text;
using System.Data;
using Elrevia.Vcl;
using ZaldeTix;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
using Elrevia.Vcl;
using ZaldeTix;
using Elrevia.Delphi;
using global::ZaldeTix.Units;

[TUnitName("ZaldeTix.DBXADOReaders")]
public partial class TDBXDataTableRow : TDBXRow
{
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataTableRow.FRow']/*" />
    internal System.Data.DataRow FRow = null;
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.Create']/*" />
    public TDBXDataTableRow() : base(null) {
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetWideString']/*" />
    protected internal override void GetWideString(ZaldeTix.TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        // The column position comes from the value's metadata, so the value type's Ordinal must
        // match the column's index in the DataTable; every typed getter and setter in this class
        // uses the same lookup.
        int ordinal = DbxValue.ValueType.Ordinal;
        // IsNull follows the LongBool convention of -1 for true and 0 for false: a DBNull or null
        // cell gives -(1) = -1, and a populated cell gives -(0) = 0.
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        // On a null cell the builder is left untouched, so callers must check IsNull rather than
        // read whatever text it held before.
        if((int)IsNull == 0) {
          // Resetting the length first lets the caller reuse one builder across rows without
          // leftover characters from an earlier, longer value.
          WideStringBuilder.Length = 0;
          // Append(object) writes the cell's string form, so non-string cell types are converted
          // to text rather than rejected.
          WideStringBuilder.Append(FRow[ordinal]);
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetBoolean']/*" />
    protected internal override void GetBoolean(ZaldeTix.TDBXBooleanValue DbxValue, ref Elrevia.Delphi.LongBool Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        // This is the same null test as the string getter; the cell is looked up twice, once
        // through IsNull and once through the indexer.
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell is unboxed as bool, so the column must store System.Boolean; true becomes
          // LongBool -1 and false becomes 0.
          Value = (Elrevia.Delphi.LongBool)(-(((bool)FRow[ordinal]) ? 1 : 0));
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetUInt8']/*" />
    protected internal override void GetUInt8(ZaldeTix.TDBXUInt8Value DbxValue, ref byte Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // Unboxing needs the cell to hold exactly a byte; a cell boxed as int, even with the
          // value 5, throws InvalidCastException here.
          Value = (byte)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetInt8']/*" />
    protected internal override void GetInt8(ZaldeTix.TDBXInt8Value DbxValue, ref sbyte Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // This is a signed-byte unboxing, so the stored type must be System.SByte; a byte cell
          // does not qualify.
          Value = (sbyte)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetUInt16']/*" />
    protected internal override void GetUInt16(ZaldeTix.TDBXUInt16Value DbxValue, ref ushort Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell must be boxed as ushort, because this cast applies no widening or narrowing
          // conversion.
          Value = (ushort)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetInt16']/*" />
    protected internal override void GetInt16(ZaldeTix.TDBXInt16Value DbxValue, ref short Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The unboxing cast succeeds only when the column holds a short.
          Value = (short)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetInt32']/*" />
    protected internal override void GetInt32(ZaldeTix.TDBXInt32Value DbxValue, ref int Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // For an Int32 read, a long or decimal cell fails the unboxing cast even when its value
          // would fit.
          Value = (int)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetInt64']/*" />
    protected internal override void GetInt64(ZaldeTix.TDBXInt64Value DbxValue, ref long Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell must hold a long; an int cell holding 7 is not widened and throws instead.
          Value = (long)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetByteLength']/*" />
    protected internal override void GetByteLength(ZaldeTix.TDBXByteArrayValue DbxValue, ref long ByteLength, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The reported length is the declared Size from the value type, not the length of the
          // byte array stored in the cell.
          ByteLength = DbxValue.ValueType.Size;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetDate@ZaldeTix.TDBXDateValue@TDBXDate%3cint%3e@LongBool']/*" />
    protected internal override void GetDate(ZaldeTix.TDBXDateValue DbxValue, [TDBXDate] ref int Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // Dates are exchanged as a plain int, so the column must hold an Int32 rather than a
          // DateTime; SetDate stores the same int back.
          Value = (int)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetTime@ZaldeTix.TDBXTimeValue@TDBXTime%3cint%3e@LongBool']/*" />
    protected internal override void GetTime(ZaldeTix.TDBXTimeValue DbxValue, [TDBXTime] ref int Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // Times follow the same rule as dates: the cell must hold a boxed int.
          Value = (int)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.GetTimeStamp']/*" />
    protected internal override void GetTimeStamp(ZaldeTix.TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        int ordinal = DbxValue.ValueType.Ordinal;
        IsNull = (Elrevia.Delphi.LongBool)(-((FRow.IsNull(ordinal) || (FRow[ordinal] == null)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell must hold a boxed TSQLTimeStamp struct, which is what SetTimestamp stores.
          Value = (TSQLTimeStamp)FRow[ordinal];
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetNull']/*" />
    protected internal override void SetNull(ZaldeTix.TDBXValue DbxValue)
    {
        
        // DBNull.Value is what the getters' IsNull checks detect, so a cell cleared here reads
        // back with IsNull set to -1.
        FRow[DbxValue.ValueType.Ordinal] = DBNull.Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetWideString']/*" />
    protected internal override void SetWideString(ZaldeTix.TDBXWideStringValue DbxValue, [In]string Value)
    {
        
        // The DataTable checks the assigned value against the column's DataType, so a string
        // column accepts this directly.
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetBoolean']/*" />
    protected internal override void SetBoolean(ZaldeTix.TDBXBooleanValue DbxValue, bool Value)
    {
        
        // The value is stored as a boxed bool, matching the unboxing done in GetBoolean.
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetUInt8']/*" />
    protected internal override void SetUInt8(ZaldeTix.TDBXUInt8Value DbxValue, byte Value)
    {
        
        // The boxed byte matches the (byte) unboxing in GetUInt8, so the value round-trips when
        // the column is typed as byte.
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetInt8']/*" />
    protected internal override void SetInt8(ZaldeTix.TDBXInt8Value DbxValue, sbyte Value)
    {
        
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetUInt16']/*" />
    protected internal override void SetUInt16(ZaldeTix.TDBXUInt16Value DbxValue, ushort Value)
    {
        
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetInt16']/*" />
    protected internal override void SetInt16(ZaldeTix.TDBXInt16Value DbxValue, short Value)
    {
        
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetInt32']/*" />
    protected internal override void SetInt32(ZaldeTix.TDBXInt32Value DbxValue, int Value)
    {
        
        // Like every setter here, this writes into whatever DataRow the owning table last selected
        // through navigation, Insert or FindStringKey.
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetInt64']/*" />
    protected internal override void SetInt64(ZaldeTix.TDBXInt64Value DbxValue, long Value)
    {
        
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetDate@ZaldeTix.TDBXDateValue@TDBXDate%3cint%3e']/*" />
    public virtual void SetDate(ZaldeTix.TDBXDateValue DbxValue, [TDBXDate] int Value)
    {
        
        // SetDate, SetTime and SetTimestamp are declared here as public virtual methods, not
        // overrides; the date is written as the raw int that GetDate unboxes.
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetTime@ZaldeTix.TDBXTimeValue@TDBXTime%3cint%3e']/*" />
    public virtual void SetTime(ZaldeTix.TDBXTimeValue DbxValue, [TDBXTime] int Value)
    {
        
        // The time int is stored directly and round-trips through GetTime's int cast.
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.SetTimestamp']/*" />
    public virtual void SetTimestamp(ZaldeTix.TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value)
    {
        
        // The struct arrives by ref but is boxed into the cell, so later changes to the caller's
        // variable do not reach the row.
        FRow[DbxValue.ValueType.Ordinal] = Value;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableRow.ValueSet']/*" />
    protected internal override void ValueSet(TDBXWritableValue Value)
    {
        
        // Forwards the written value to TDBXDriverHelp.SetPendingValue; this method itself stores
        // nothing in the DataRow.
        TDBXDriverHelp.SetPendingValue(Value);
    }
}

// TDBXDataTableRow
[TUnitName("ZaldeTix.DBXADOReaders")]
public partial class TDBXDataTableTable : TDBXADOTable
{
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataTableTable.FDBXTableName']/*" />
    internal string FDBXTableName = null;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataTableTable.FTable']/*" />
    internal System.Data.DataTable FTable = null;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataTableTable.FRowIsNew']/*" />
    internal bool FRowIsNew;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataTableTable.FColumns']/*" />
    internal TDBXValueType[] FColumns = null;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataTableTable.FDataTableRow']/*" />
    internal TDBXDataTableRow FDataTableRow = null;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataTableTable.FRowIndex']/*" />
    internal int FRowIndex;
    
    /// <summary>
    /// Both public constructors route through here, so the row adapter handed to the base class and
    /// the one kept in FDataTableRow are the same object.
    /// </summary>
    private TDBXDataTableTable(TDBXDataTableRow DataTableRow): base(null, DataTableRow) {
      FDataTableRow = DataTableRow;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.Create']/*" />
    public TDBXDataTableTable(): this(new TDBXDataTableRow()) {
      // This constructor starts with a fresh, empty DataTable and does not call CreateValues,
      // unlike the two-argument constructor.
      FTable = new DataTable();
      // Copies the inherited DBXTableName member into the field that GetDBXTableName returns.
      FDBXTableName = DBXTableName;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.Create@string@System.Data.DataTable']/*" />
    public TDBXDataTableTable([In]string DBXTableName, System.Data.DataTable Table): this(new TDBXDataTableRow()) {
      // The caller's DataTable is used directly, so rows added or deleted through this object are
      // visible to anyone else holding that table.
      FTable = Table;
      FDBXTableName = DBXTableName;
      // Called after FTable and the name are assigned, so any overridden accessor it reaches sees
      // this table.
      CreateValues();
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.First']/*" />
    public override bool First()
    {
        
        // Navigation is refused while an inserted row is pending, because moving FRow would drop
        // the detached row before Post adds it.
        FailIfRowIsNew();
        FRowIndex = 0;
        // An empty table returns false and leaves FRowIndex at 0, which InBounds then reports as
        // out of range because 0 < 0 is false.
        bool result = FTable.Rows.Count > 0;
        if(result) {
          FDataTableRow.FRow = FTable.Rows[FRowIndex];
        } else {
          FDataTableRow.FRow = null;
        }
        // RowNavigated is called on both branches, so the base class hears of the move even when
        // no row is current.
        RowNavigated();
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.Next']/*" />
    public override bool Next()
    {
        
        FailIfRowIsNew();
        // For example, with 3 rows and FRowIndex 1, 2 < 3 moves the cursor to row 2; from row 2, 3
        // < 3 fails.
        bool result = (FRowIndex + 1) < FTable.Rows.Count;
        if(result) {
          FRowIndex = FRowIndex + 1;
          FDataTableRow.FRow = FTable.Rows[FRowIndex];
        } else {
          // Parking the index at Count, 3 in that example, makes InBounds false and keeps repeated
          // Next calls returning false.
          FRowIndex = FTable.Rows.Count;
          FDataTableRow.FRow = null;
        }
        RowNavigated();
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.InBounds']/*" />
    public override bool InBounds()
    {
        
        FailIfRowIsNew();
        // FRowIndex defaults to 0, so before any First call this is true whenever the table has
        // rows, even though First has selected no row.
        bool result = FRowIndex < FTable.Rows.Count;
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.Insert']/*" />
    public override void Insert()
    {
        
        FailIfRowIsNew();
        // NewRow builds a row with the table's schema but does not add it to Rows; the setters
        // fill it until Post.
        FDataTableRow.FRow = FTable.NewRow();
        // The flag blocks First, Next, InBounds and a second Insert until Post clears it.
        FRowIsNew = true;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.Post']/*" />
    public override void Post()
    {
        
        // Calling Post without a preceding Insert raises the resource message keyed
        // SInsertNotCalled.
        if(!FRowIsNew)
          throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInsertNotCalled"));
        // Adding the row gives it the Added state, which is what GetInsertedRows filters on.
        FTable.Rows.Add(FDataTableRow.FRow);
        // The flag is cleared only after a successful Add, so a failed add, such as a constraint
        // violation, leaves the row pending and navigation still blocked.
        FRowIsNew = false;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.DeleteRow']/*" />
    public override void DeleteRow()
    {
        
        // DataRow.Delete marks an accepted row as Deleted and keeps it in Rows for GetDeletedRows
        // until AcceptChanges; a row still in the Added state is removed at once. Neither
        // FRowIndex nor FRow moves.
        FDataTableRow.FRow.Delete();
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.Close']/*" />
    public override void Close()
    {
        
        // Only the references are dropped; the DataTable is not cleared, so other holders keep
        // their data.
        FDataTableRow.FRow = null;
        FTable = null;
        // Resetting the flag discards any inserted but unposted row without raising an error.
        FRowIsNew = false;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.AcceptChanges']/*" />
    public override void AcceptChanges()
    {
        
        // Added and Modified rows become Unchanged and Deleted rows leave the table, so deleted,
        // inserted and updated views created afterwards start empty.
        FTable.AcceptChanges();
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.Clear']/*" />
    public override void Clear()
    {
        
        // Removes every row but keeps the schema; the cursor index and current row are left as
        // they were.
        FTable.Clear();
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.CreateTableView@string']/*" />
    public override TDBXTable CreateTableView([In]string OrderByColumnName)
    {
        
        System.Data.DataView View = null;
        
        // The column name serves as the DataView sort expression, so it may also carry a direction
        // such as "Name DESC"; only current rows, not deleted ones, appear.
        View = new DataView(FTable, null, OrderByColumnName, DataViewRowState.CurrentRows);
        // The view stays live over FTable and takes its column metadata and name from this table.
        TDBXDataViewTable result = new TDBXDataViewTable(this, View);
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.FindStringKey@int@string']/*" />
    public override bool FindStringKey([In]int Ordinal, [In]string Value)
    {
        
        System.Data.DataRow Find = null;
        
        {
          System.Data.DataColumn[] KeyColumns = FTable.PrimaryKey;
          // The key is replaced unless it is already exactly the column at Ordinal. For example, a
          // key of [Id] with Ordinal pointing at Id is kept, while a key of [Id, Code] or a
          // different single column is swapped for that column.
          if((KeyColumns == null) || ((((KeyColumns != null) ? KeyColumns.Length : 0) != 1) || !object.Equals(FTable.Columns[Ordinal], KeyColumns[0]))) {
            // Setting the key makes the DataTable enforce uniqueness on the column, so duplicate
            // values make this assignment throw; the new PrimaryKey stays in place after the call.
            FTable.PrimaryKey = new System.Data.DataColumn[1]{FTable.Columns[Ordinal]};
          }
        }
        
        // Find searches only rows already in the table, so a pending inserted row is never found.
        Find = FTable.Rows.Find(Value);
        bool result = (Find == null) ? false : true;
        // On a miss the current row is left as it was; on a hit only FRow moves and FRowIndex
        // keeps its old value, so Next continues from the earlier cursor position.
        if(Find != null) {
          FDataTableRow.FRow = Find;
        }
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.SetDBXTableName@string']/*" />
    protected internal override void SetDBXTableName([In]string DBXTableName)
    {
        
        FDBXTableName = DBXTableName;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.GetDBXTableName']/*" />
    protected internal override string GetDBXTableName()
    {
        
        // This name is also what view tables created from this table report as their own.
        string result = FDBXTableName;
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.GetColumns']/*" />
    protected internal override TDBXValueType[] GetColumns()
    {
        
        TDBXValueType[] result = null;
        
        {
          
          // The metadata is built once from the DataTable's columns and cached; SetColumns clears
          // the cache to force a rebuild.
          if(FColumns == null) {
            {
              // Math.Max keeps the length non-negative; a table with no columns yields an empty
              // array, and the loop below does not run.
              FColumns = new TDBXValueType[Math.Max(FTable.Columns.Count, 0)];
            }
            // stop is Length - 1, so with 3 columns the loop visits 0, 1 and 2, and entry i always
            // describes Columns[i].
            for(int index = 0, stop = (FColumns != null ? FColumns.Length : 0) - 1; index <= stop; index++) {
              DataColumn Column = FTable.Columns[index];
              FColumns[index] = new TDBXValueType();
              FColumns[index].Name = Column.ColumnName;
              // DataColumn.Caption falls back to the column name when no caption was set, so
              // DisplayName is never left unset by a missing caption.
              FColumns[index].DisplayName = Column.Caption;
              // Type and size are mapped by the inherited ToColumnType and ToColumnSize helpers
              // from the column's .NET type.
              FColumns[index].DataType = ToColumnType(Column.DataType);
              FColumns[index].Size = ToColumnSize(Column.DataType);
            }
          }
          result = FColumns;
        }
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.SetColumns@TDBXValueType%5b%5d']/*" />
    protected internal override void SetColumns([In]TDBXValueType[] Columns)
    {
        
        // BeginInit and EndInit bracket the column additions as one schema initialisation.
        FTable.BeginInit();
        // A null Columns array gives stop = -1, so no column is touched; only the cache reset and
        // CreateValues below run.
        for(int index = 0, stop = (Columns != null ? Columns.Length : 0) - 1; index <= stop; index++) {
          // Entries beyond the current count are appended, while earlier ones must match by name
          // in the same position. For example, a table with A,B and an input of A,B,C appends C,
          // but an input of B,A throws at index 0.
          if(index >= FTable.Columns.Count) {
            FTable.Columns.Add(TDBXADOTable.CreateDataColumn(Columns[index]));
          } else {
            // string.Equals is ordinal and case-sensitive, so "id" and "Id" count as different.
            // Existing columns beyond the input's length stay in the table.
            if(!FTable.Columns[index].ColumnName.Equals(Columns[index].Name))
              throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMustKeepOriginalColumnOrder"));
          }
        }
        FTable.EndInit();
        // Clearing the cache makes the next GetColumns include the appended columns before
        // CreateValues runs.
        FColumns = null;
        CreateValues();
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.GetDeletedRows']/*" />
    protected internal override TDBXTable GetDeletedRows()
    {
        
        System.Data.DataView View = null;
        
        // The view holds rows marked by DeleteRow since the last AcceptChanges, and a deleted-rows
        // DataView exposes their original values.
        View = new DataView(FTable, null, null, DataViewRowState.Deleted);
        TDBXDataViewTable result = new TDBXDataViewTable(this, View);
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.GetInsertedRows']/*" />
    protected internal override TDBXTable GetInsertedRows()
    {
        
        System.Data.DataView View = null;
        
        // The view holds rows in the Added state, such as those added by Post, that have not yet
        // been accepted.
        View = new DataView(FTable, null, null, DataViewRowState.Added);
        TDBXDataViewTable result = new TDBXDataViewTable(this, View);
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.GetUpdatedRows']/*" />
    protected internal override TDBXTable GetUpdatedRows()
    {
        
        System.Data.DataView View = null;
        
        // ModifiedCurrent lists changed rows and shows their current, edited values.
        View = new DataView(FTable, null, null, DataViewRowState.ModifiedCurrent);
        TDBXDataViewTable result = new TDBXDataViewTable(this, View);
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.GetOriginalRow']/*" />
    protected internal override TDBXTableRow GetOriginalRow()
    {
        
        TDBXTableRow result = null;
        
        // Passes the current DataRow, which is null when no row is selected; CreateOriginalRow
        // receives it unchecked.
        result = CreateOriginalRow(FDataTableRow.FRow);
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.GetStorage']/*" />
    protected internal override object GetStorage()
    {
        
        object result = null;
        
        // Hands out the live DataTable, not a copy.
        result = FTable;
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataTableTable.FailIfRowIsNew']/*" />
    internal void FailIfRowIsNew() {
      
      // This guard is shared by First, Next, InBounds and Insert, and raises SPostNotCalled when
      // an Insert was not followed by Post.
      if(FRowIsNew)
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPostNotCalled"));
    }
}

// TDBXDataTableTable
[TUnitName("ZaldeTix.DBXADOReaders")]
public partial class TDBXDataViewTable : TDBXADOTable
{
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataViewTable.FTable']/*" />
    internal TDBXDataTableTable FTable = null;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataViewTable.FView']/*" />
    internal System.Data.DataView FView = null;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataViewTable.FDataViewRow']/*" />
    internal TDBXDataViewRow FDataViewRow = null;
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataViewTable.FRowIndex']/*" />
    internal int FRowIndex;
    
    /// <summary>
    /// The same pairing applies as in the data-table class: the view row adapter is shared with the
    /// base class.
    /// </summary>
    private TDBXDataViewTable(TDBXDataViewRow DataViewRow): base(null, DataViewRow) {
      FDataViewRow = DataViewRow;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.Create@TDBXDataTableTable@System.Data.DataView']/*" />
    public TDBXDataViewTable(TDBXDataTableTable Table, System.Data.DataView View): this(new TDBXDataViewRow()) {
      FTable = Table;
      FView = View;
      // Starting at -1 lets Next alone begin iteration: with 2 rows, Next moves to 0, then 1, then
      // fails and parks at 2.
      FRowIndex = -1;
      // Values are created once the parent is known, because this view's columns come from it.
      CreateValues();
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.First']/*" />
    public override bool First()
    {
        
        FRowIndex = 0;
        // Count reflects the view's filter and sort, so index 0 is the first row in view order,
        // not table order.
        bool result = FView.Count > 0;
        if(result) {
          FDataViewRow.FRow = FView[FRowIndex];
        } else {
          FDataViewRow.FRow = null;
        }
        RowNavigated();
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.Next']/*" />
    public override bool Next()
    {
        
        // From the initial -1, the test is 0 < Count, so the first Next on a non-empty view
        // selects row 0.
        bool result = (FRowIndex + 1) < FView.Count;
        if(result) {
          FRowIndex = FRowIndex + 1;
          FDataViewRow.FRow = FView[FRowIndex];
        } else {
          // Parking at Count makes InBounds false until First resets the index.
          FRowIndex = FView.Count;
          FDataViewRow.FRow = null;
        }
        RowNavigated();
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.InBounds']/*" />
    public override bool InBounds()
    {
        
        // The initial index of -1 also satisfies this test, before any row is selected.
        bool result = FRowIndex < FView.Count;
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.Close']/*" />
    public override void Close()
    {
        
        // Releases the view and the parent reference; the parent table and its DataTable stay
        // open.
        FDataViewRow.FRow = null;
        FView = null;
        FTable = null;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.SetDBXTableName@string']/*" />
    protected internal override void SetDBXTableName([In]string DBXTableName)
    {
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.GetDBXTableName']/*" />
    protected internal override string GetDBXTableName()
    {
        
        // The view has no name of its own and reports the parent's, so SetDBXTableName above does
        // nothing.
        string result = FTable.DBXTableName;
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.GetColumns']/*" />
    protected internal override TDBXValueType[] GetColumns()
    {
        
        TDBXValueType[] result = null;
        
        // The metadata is the parent's cached array, so both objects share the same TDBXValueType
        // instances.
        result = FTable.Columns;
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.GetOriginalRow']/*" />
    protected internal override TDBXTableRow GetOriginalRow()
    {
        
        TDBXTableRow result = null;
        
        // Unlike the data-table version, a missing current row yields null without calling
        // CreateOriginalRow.
        if(FDataViewRow.FRow == null) {
          result = null;
        } else {
          // The DataRowView is unwrapped to its underlying DataRow before the original row is
          // built.
          result = CreateOriginalRow(FDataViewRow.FRow.Row);
        }
        return result;
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewTable.GetStorage']/*" />
    protected internal override object GetStorage()
    {
        
        object result = null;
        
        // Exposes the DataView itself, so callers see the view's sort and row-state filter.
        result = FView;
        return result;
    }
}

// TDBXDataViewTable
[TUnitName("ZaldeTix.DBXADOReaders")]
public partial class TDBXDataViewRow : TDBXRow
{
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='F:TDBXDataViewRow.FRow']/*" />
    internal System.Data.DataRowView FRow;
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.Create']/*" />
    public TDBXDataViewRow(): base(null) {
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetWideString']/*" />
    protected internal override void GetWideString(ZaldeTix.TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        // Reads through the DataRowView, whose indexer returns the row version the view selects;
        // both null and DBNull count as SQL null here.
        object Value = FRow[DbxValue.ValueType.Ordinal];
        // This uses the same LongBool encoding as the data-table row: a null cell gives -1 and a
        // populated cell gives 0.
        IsNull = (Elrevia.Delphi.LongBool)(-(((Value == null) || object.Equals(Value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          WideStringBuilder.Length = 0;
          // Value is known to be non-null at this point, so ToString gives the cell's text.
          WideStringBuilder.Append(Value.ToString());
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetBoolean']/*" />
    protected internal override void GetBoolean(ZaldeTix.TDBXBooleanValue DbxValue, ref Elrevia.Delphi.LongBool Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell is unboxed as bool, so any other cell type throws InvalidCastException.
          Value = (Elrevia.Delphi.LongBool)(-(((bool)value)?1:0));
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetUInt8']/*" />
    protected internal override void GetUInt8(ZaldeTix.TDBXUInt8Value DbxValue, ref byte Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // As in the data-table row adapter, the cell must be a boxed byte.
          Value = (byte)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetInt8']/*" />
    protected internal override void GetInt8(ZaldeTix.TDBXInt8Value DbxValue, ref sbyte Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell must be a boxed sbyte for this cast.
          Value = (sbyte)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetUInt16']/*" />
    protected internal override void GetUInt16(ZaldeTix.TDBXUInt16Value DbxValue, ref ushort Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell must be a boxed ushort; no numeric conversion is applied.
          Value = (ushort)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetInt16']/*" />
    protected internal override void GetInt16(ZaldeTix.TDBXInt16Value DbxValue, ref short Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // Only a boxed short passes this cast.
          Value = (short)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetInt32']/*" />
    protected internal override void GetInt32(ZaldeTix.TDBXInt32Value DbxValue, ref int Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // An Int32 cell is required; an Int64 cell fails even when its value is small.
          Value = (int)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetInt64']/*" />
    protected internal override void GetInt64(ZaldeTix.TDBXInt64Value DbxValue, ref long Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // An int cell is not widened to long here and throws instead.
          Value = (long)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetDate@ZaldeTix.TDBXDateValue@TDBXDate%3cint%3e@LongBool']/*" />
    protected internal override void GetDate(ZaldeTix.TDBXDateValue DbxValue, [TDBXDate] ref int Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The date is read as the int stored in the cell, mirroring GetDate on the data-table
          // row.
          Value = (int)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetTime@ZaldeTix.TDBXTimeValue@TDBXTime%3cint%3e@LongBool']/*" />
    protected internal override void GetTime(ZaldeTix.TDBXTimeValue DbxValue, [TDBXTime] ref int Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The time is read as an int, matching the date convention.
          Value = (int)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetTimeStamp']/*" />
    protected internal override void GetTimeStamp(ZaldeTix.TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // The cell must hold a boxed TSQLTimeStamp struct.
          Value = (TSQLTimeStamp)value;
        }
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.ValueSet']/*" />
    protected internal override void ValueSet(TDBXWritableValue Value)
    {
        
        // This is the same forwarding as the data-table row's ValueSet; no cell of the view row is
        // written here.
        TDBXDriverHelp.SetPendingValue(Value);
    }
    
    /// <include file="ZaldeTix.DBXADOReaders.xml" path="doc/member[@name='M:TDBXDataViewRow.GetByteLength']/*" />
    protected internal override void GetByteLength(ZaldeTix.TDBXByteArrayValue DbxValue, ref long ByteLength, ref Elrevia.Delphi.LongBool IsNull)
    {
        
        object value = FRow[DbxValue.ValueType.Ordinal];
        IsNull = (Elrevia.Delphi.LongBool)(-(((value == null) || object.Equals(value, DBNull.Value)) ? 1 : 0));
        if((int)IsNull == 0) {
          // Reports the declared Size, not the length of the stored array.
          ByteLength = DbxValue.ValueType.Size;
        }
    }
}

// TDBXDataViewRow
} // namespace ZaldeTix
