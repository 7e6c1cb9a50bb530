/*
 * Puts a forward-only cursor over an ADO.NET DataTable and supports editing it. BeforeFirst and
 * Next move FRow through Rows, and the typed getters and setters then read or write FRow by
 * ordinal. Inserting is done in two steps: NewRow creates a detached row that setters fill in,
 * then InsertRow adds it. While that is pending, navigation and a second NewRow throw. The
 * Get...Rows methods wrap DataViews filtered by row state in TDataViewStorage objects that share
 * this table's column descriptors. GetColumns builds the descriptors from the DataTable, and
 * SetColumns adds missing DataColumns to it.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
#pragma warning disable 1591

namespace ZaldeTix {
using Elrevia.Delphi;
using ZaldeTix.Units;



[TUnitName("ZaldeTix.DataTableStorage")]
public class TDataTableStorage : TAbstractTableStorage {
  internal int FMetaDataCollectionIndex;
  internal string FMetaDataCollectionName;
  internal DataTable FTable;
  internal DataRow FRow;
  /// <summary>
  /// True between NewRow and InsertRow. While it is set, FRow is a detached row that is not yet in
  /// FTable.
  /// </summary>
  internal bool FRowIsNew;
  /// <summary>
  /// A cache of descriptors built from FTable's columns by GetColumns.
  /// </summary>
  internal TDBXColumnDescriptor[] FColumns;
  /// <summary>
  /// -1 means the cursor is before the first row, and Next moves it to row 0.
  /// </summary>
  internal int FRowIndex;
  internal TDataRowStorage FOriginal;
  public TDataTableStorage(int MetaDataCollectionIndex, [In]string MetaDataCollectionName) : base() {
    this.FTable = new DataTable();
    this.FMetaDataCollectionIndex = MetaDataCollectionIndex;
    this.FMetaDataCollectionName = MetaDataCollectionName;
  }
  public TDataTableStorage(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, DataTable Table) : base() {
    this.FTable = Table;
    this.FMetaDataCollectionIndex = MetaDataCollectionIndex;
    this.FMetaDataCollectionName = MetaDataCollectionName;
  }
  /// <summary>
  /// Throws while an insert is pending, so that a detached row is not dropped without a word.
  /// </summary>
  public override void BeforeFirst() {
    this.FailIfRowIsNew();
    this.FRowIndex = - 1;
    this.FRow = null;
  }
  /// <summary>
  /// Each call moves one row forward. At the end the index steps back and FRow is cleared, so
  /// further calls keep returning false.
  /// </summary>
  public override bool Next() {
    bool result;
    this.FailIfRowIsNew();
    ++this.FRowIndex;
    result = this.FRowIndex < this.FTable.Rows.Count;
    if(result)
      this.FRow = this.FTable.Rows[this.FRowIndex];
    else
    {
      --this.FRowIndex;
      this.FRow = null;
    }
    return result;
  }
  /// <summary>
  /// The row comes from FTable.NewRow, so it has the table's schema but is not added. Setters
  /// called before InsertRow fill in this row.
  /// </summary>
  public override void NewRow() {
    this.FailIfRowIsNew();
    this.FRow = this.FTable.NewRow();
    this.FRowIsNew = true;
  }
  /// <summary>
  /// Throws unless NewRow came first. Clearing the flag afterwards allows navigation again.
  /// </summary>
  public override void InsertRow() {
    if(!this.FRowIsNew)
      throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DataTableStorage), "ZaldeTix.DataTableStorage:SNewRowNotCalled"));
    this.FTable.Rows.Add(this.FRow);
    this.FRowIsNew = false;
  }
  /// <summary>
  /// Deletes the current row FRow, so a row located through FindStringKey is the one that gets
  /// deleted.
  /// </summary>
  public override void DeleteRow() {
    this.FRow.Delete();
  }
  /// <summary>
  /// Drops the references to the table and the row, and any pending new row is thrown away.
  /// </summary>
  public override void Close() {
    this.FRow = null;
    this.FTable = null;
    this.FRowIsNew = false;
  }
  public override short GetUnsignedByte(int Ordinal) {
    short result;
    result = Convert.ToInt16(this.FRow[Ordinal]);
    return result;
  }
  public override void SetUnsignedByte(int Ordinal, short Value) {
    // The byte cast keeps only the low 8 bits when it runs unchecked, so 300 would be stored as
    // 44.
    this.FRow[Ordinal] = (byte) Value;
  }
  public override short GetInt16(int Ordinal) {
    short result;
    result = (short) this.FRow[Ordinal];
    return result;
  }
  public override void SetInt16(int Ordinal, short Value) {
    this.FRow[Ordinal] = Value;
  }
  public override int GetInt32(int Ordinal) {
    int result;
    result = (int) this.FRow[Ordinal];
    return result;
  }
  public override void SetInt32(int Ordinal, int Value) {
    this.FRow[Ordinal] = Value;
  }
  public override long GetInt64(int Ordinal) {
    long result;
    result = (long) this.FRow[Ordinal];
    return result;
  }
  public override void SetInt64(int Ordinal, long Value) {
    this.FRow[Ordinal] = Value;
  }
  public override bool GetBoolean(int Ordinal) {
    bool result;
    result = (bool) this.FRow[Ordinal];
    return result;
  }
  public override void SetBoolean(int Ordinal, bool Value) {
    this.FRow[Ordinal] = Value;
  }
  public override string GetString(int Ordinal) {
    string result;
    result = this.FRow[Ordinal] as string;
    return result;
  }
  public override void SetString(int Ordinal, [In]string Value) {
    this.FRow[Ordinal] = Value;
  }
  public override object GetObject(int Ordinal) {
    object result;
    result = this.FRow[Ordinal];
    return result;
  }
  public override void SetObject(int Ordinal, object Value) {
    this.FRow[Ordinal] = Value;
  }
  /// <summary>
  /// A value counts as null when DataRow.IsNull reports DBNull or when the stored reference is
  /// null.
  /// </summary>
  public override bool IsNull(int Ordinal) {
    bool result;
    int NullFlag;
    if(!this.FRow.IsNull(Ordinal) && this.FRow[Ordinal] != null)
      NullFlag = 0;
    else
      NullFlag = 1;
    result = NullFlag != 0;
    return result;
  }
  public override void SetNull(int Ordinal) {
    this.FRow[Ordinal] = System.DBNull.Value;
  }
  /// <summary>
  /// Commits all changes. After this, deleted rows are removed and the added and modified views
  /// come back empty.
  /// </summary>
  public override void AcceptChanges() {
    this.FTable.AcceptChanges();
  }
  public override void Clear() {
    this.FTable.Clear();
  }
  /// <summary>
  /// The view is sorted by the named column with no row filter. CurrentRows leaves deleted rows
  /// out.
  /// </summary>
  public override TDBXTableStorage GetCurrentRows([In]string OrderByColumnName) {
    TDBXTableStorage result;
    DataView Local_View;
    Local_View = new DataView(this.FTable, null, OrderByColumnName, DataViewRowState.CurrentRows);
    result = new TDataViewStorage(this, Local_View);
    return result;
  }
  /// <summary>
  /// Makes the column at Ordinal the table's only primary key when it is not already, then looks up
  /// Value with Rows.Find. When a row is found it becomes FRow. On a miss FRow stays as it was.
  /// </summary>
  public override bool FindStringKey([In]int Ordinal, [In]string Value) {
    bool result;
    DataRow Local_Row;
    DataColumn[] Local_PrimaryKey;
    Local_PrimaryKey = this.FTable.PrimaryKey;
    // The key is replaced when there is none, when there is more than one key column, or when the
    // key is a different column. For example, a key on column 0 with a lookup on ordinal 2 leaves
    // column 2 as the sole key.
    if(Local_PrimaryKey == null || (Local_PrimaryKey != null? Local_PrimaryKey.Length: 0) != 1 || !Object.Equals(this.FTable.Columns[Ordinal], Local_PrimaryKey[0]))
    {
      DataColumn[] Local_NewKey = new DataColumn[1];
      if(Local_PrimaryKey != null && Local_PrimaryKey.Length > 0)
        Array.Copy(Local_PrimaryKey, Local_NewKey, Math.Min(1, Local_PrimaryKey.Length));
      Local_PrimaryKey = Local_NewKey;
      Local_PrimaryKey[0] = this.FTable.Columns[Ordinal];
      this.FTable.PrimaryKey = Local_PrimaryKey;
    }
    // Rows.Find matches only against the primary key, which is why the key has to be set up first.
    Local_Row = this.FTable.Rows.Find(Value);
    if(Local_Row == null)
      result = false;
    else
    {
      this.FRow = Local_Row;
      result = true;
    }
    return result;
  }
  protected internal override string GetMetaDataCollectionName() {
    string result;
    result = this.FMetaDataCollectionName;
    return result;
  }
  protected internal override int GetMetaDataCollectionIndex() {
    int result;
    result = this.FMetaDataCollectionIndex;
    return result;
  }
  /// <summary>
  /// Built once from FTable's DataColumns and cached in FColumns. Each type code comes from
  /// ToColumnType, which throws for DataTypes that have no entry in the map.
  /// </summary>
  protected internal override TDBXColumnDescriptor[] GetColumns() {
    TDBXColumnDescriptor[] result;
    DataColumn Column;
    int Index, Length;
    if(null == this.FColumns)
    {
      this.FColumns = new TDBXColumnDescriptor[this.FTable.Columns.Count];
      Index = 0;
      Length =(this.FColumns != null? this.FColumns.Length: 0) - 1;
      if(Length >= Index)
      {
        Length++;
        do 
        {
          Column = this.FTable.Columns[Index];
          this.FColumns[Index] = new TDBXColumnDescriptor(Column.ColumnName, Column.Caption, this.ToColumnType(Column.DataType));
          ++ Index;
        }
        while(!(Index == Length));
      }
    }
    result = this.FColumns;
    return result;
  }
  /// <summary>
  /// Descriptors must match the existing columns by name and position, and any extra descriptors
  /// are added. For example, a table [A,B] with descriptors [A,B,C] gains C, while descriptors
  /// [B,A] throw at the first column.
  /// </summary>
  protected internal override void SetColumns([In]TDBXColumnDescriptor[] Columns) {
    int i;
    this.FTable.BeginInit();
    i = 0;
    int Stop = ((Columns != null? Columns.Length: 0) - 1);
    if(Stop >= i)
    {
      Stop +=1;
      do 
      {
        // Columns beyond the current count are created through CreateDataColumn, which only
        // accepts five type codes.
        if(i >= this.FTable.Columns.Count)
          this.FTable.Columns.Add(this.CreateDataColumn(Columns[i]));
        else if(!this.FTable.Columns[i].ColumnName.Equals(Columns[i].ColumnName))
          throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DataTableStorage), "ZaldeTix.DataTableStorage:SMustKeepOriginalColumnOrder"));
        ++ i;
      }
      while(!(i == Stop));
    }
    this.FTable.EndInit();
  }
  /// <summary>
  /// An unknown name is ignored, because the named indexer returns null for it.
  /// </summary>
  protected internal override void SetHiddenColumn([In]string ColumnName) {
    DataColumn Local_Column;
    Local_Column = this.FTable.Columns[ColumnName];
    if(Local_Column != null)
      Local_Column.ColumnMapping = MappingType.Hidden;
  }
  /// <summary>
  /// The Deleted, Added and ModifiedCurrent filters choose which changed rows each unsorted view
  /// shows.
  /// </summary>
  protected internal override TDBXTableStorage GetDeletedRows() {
    TDBXTableStorage result;
    DataView Local_View;
    Local_View = new DataView(this.FTable, null, null, DataViewRowState.Deleted);
    result = new TDataViewStorage(this, Local_View);
    return result;
  }
  protected internal override TDBXTableStorage GetInsertedRows() {
    TDBXTableStorage result;
    DataView Local_View;
    Local_View = new DataView(this.FTable, null, null, DataViewRowState.Added);
    result = new TDataViewStorage(this, Local_View);
    return result;
  }
  protected internal override TDBXTableStorage GetModifiedRows() {
    TDBXTableStorage result;
    DataView Local_View;
    Local_View = new DataView(this.FTable, null, null, DataViewRowState.ModifiedCurrent);
    result = new TDataViewStorage(this, Local_View);
    return result;
  }
  /// <summary>
  /// The same rules as TDataRowStorage.GetOriginalRow apply: null for an Added row, otherwise one
  /// reused instance that reads Original when the row has it and Current when it does not.
  /// </summary>
  protected internal override TDBXRowStorage GetOriginalRow() {
    TDBXRowStorage result;
    if(null == this.FOriginal)
      this.FOriginal = new TDataRowStorage(this.MetaDataCollectionIndex, this.MetaDataCollectionName);
    this.FOriginal.Row = this.FRow;
    result = this.FOriginal;
    if((DataRowState.Added &this.FRow.RowState) != 0)
      result = null;
    else if(this.FRow.HasVersion(DataRowVersion.Original))
      this.FOriginal.Version = DataRowVersion.Original;
    else
      this.FOriginal.Version = DataRowVersion.Current;
    return result;
  }
  protected internal override object GetStorage() {
    object result;
    result = this.FTable;
    return result;
  }
  /// <summary>
  /// Guards the cursor and NewRow so that they cannot run while an insert is pending.
  /// </summary>
  internal void FailIfRowIsNew() {
    if(this.FRowIsNew)
      throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DataTableStorage), "ZaldeTix.DataTableStorage:SInsertRowNotCalled"));
  }
  /// <summary>
  /// Only the type codes that InitTypeMap pairs with Boolean, Int16, Int32, Int64 and String are
  /// accepted. Every other code, including the second string code, throws.
  /// </summary>
  internal DataColumn CreateDataColumn(TDBXColumnDescriptor Descriptor) {
    DataColumn result;
    System.Type LType;
    switch(Descriptor.ColumnType) {
      case 4:
        LType = typeof(System.Boolean);
        break;
      case 5:
        LType = typeof(System.Int16);
        break;
      case 6:
        LType = typeof(System.Int32);
        break;
      case 18:
        LType = typeof(System.Int64);
        break;
      case 26:
        LType = typeof(System.String);
        break;
      default:
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DataTableStorage), "ZaldeTix.DataTableStorage:SUnexpectedMetaDataType"));
    }
    {
      result = new DataColumn(Descriptor.ColumnName, LType);
      result.Caption = Descriptor.ColumnCaption;
    }
    return result;
  }
  static TDataTableStorage() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataTableStorage).TypeHandle);
  }

  public TDataTableStorage() : base() {
  }
}

} // ZaldeTix

#pragma warning restore 1591
