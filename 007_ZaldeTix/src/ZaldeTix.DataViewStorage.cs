/*
 * Provides a read-only cursor over a DataView created by a TDataTableStorage. It walks the view's
 * DataRowViews the same way the table cursor walks its rows. It takes its column descriptors and
 * collection name from the owning table storage. GetOriginalRow exposes the underlying DataRow at
 * its original or current version through a cached TDataRowStorage.
 */
using System;
using System.Data;
#pragma warning disable 1591

namespace ZaldeTix {
using Elrevia.Delphi;
using ZaldeTix.Units;



[TUnitName("ZaldeTix.DataViewStorage")]
public class TDataViewStorage : TAbstractTableStorage {
  /// <summary>
  /// The owning table storage, used for its columns and collection name.
  /// </summary>
  internal TDataTableStorage FTable;
  internal DataView FView;
  /// <summary>
  /// The current row of the view. It is null before the first Next and after the cursor has run
  /// past the end.
  /// </summary>
  internal DataRowView FRow;
  internal int FRowIndex;
  internal TDataRowStorage FOriginal;
  public TDataViewStorage(TDataTableStorage Table, DataView View) : base() {
    this.FTable = Table;
    this.FView = View;
    this.FRowIndex = - 1;
  }
  public override void BeforeFirst() {
    this.FRowIndex = - 1;
    this.FRow = null;
  }
  /// <summary>
  /// This works like the table cursor's Next. Once the end is reached, the index stays at the last
  /// row and every call returns false.
  /// </summary>
  public override bool Next() {
    bool result;
    ++this.FRowIndex;
    result = this.FRowIndex < this.FView.Count;
    if(result)
      this.FRow = this.FView[this.FRowIndex];
    else
    {
      --this.FRowIndex;
      this.FRow = null;
    }
    return result;
  }
  /// <summary>
  /// Drops the references held here. The owning table storage and its DataTable are left open.
  /// </summary>
  public override void Close() {
    this.FRow = null;
    this.FView = null;
    this.FTable = null;
  }
  public override short GetInt16(int Ordinal) {
    short result;
    result = (short) this.FRow[Ordinal];
    return result;
  }
  public override int GetInt32(int Ordinal) {
    int result;
    result = (int) this.FRow[Ordinal];
    return result;
  }
  public override long GetInt64(int Ordinal) {
    long result;
    result = (long) this.FRow[Ordinal];
    return result;
  }
  public override bool GetBoolean(int Ordinal) {
    bool result;
    result = (bool) this.FRow[Ordinal];
    return result;
  }
  public override string GetString(int Ordinal) {
    string result;
    result = this.FRow[Ordinal] as string;
    return result;
  }
  public override object GetObject(int Ordinal) {
    object result;
    result = this.FRow[Ordinal];
    return result;
  }
  public override bool IsNull(int Ordinal) {
    bool result;
    int NullFlag;
    object Local_data;
    Local_data = this.FRow[Ordinal];
    if(Local_data != null && !Object.Equals(Local_data, System.DBNull.Value))
      NullFlag = 0;
    else
      NullFlag = 1;
    result = NullFlag != 0;
    return result;
  }
  protected internal override string GetMetaDataCollectionName() {
    string result;
    result = this.FTable.MetaDataCollectionName;
    return result;
  }
  /// <summary>
  /// Reads the columns through the owning table, so this view and that table always report the same
  /// descriptors.
  /// </summary>
  protected internal override TDBXColumnDescriptor[] GetColumns() {
    TDBXColumnDescriptor[] result;
    result = this.FTable.Columns;
    return result;
  }
  /// <summary>
  /// Returns null when there is no current row or the row was Added. Otherwise the cached instance
  /// points at the underlying DataRow and reads Original when the row has it, or Current if not.
  /// </summary>
  protected internal override TDBXRowStorage GetOriginalRow() {
    TDBXRowStorage result;
    if(null == this.FOriginal)
      this.FOriginal = new TDataRowStorage();
    if(this.FRow == null || (DataRowState.Added & this.FRow.Row.RowState) != 0)
      result = null;
    else
    {
      this.FOriginal.Row = this.FRow.Row;
      if(this.FRow.Row.HasVersion(DataRowVersion.Original))
        this.FOriginal.Version = DataRowVersion.Original;
      else
        this.FOriginal.Version = DataRowVersion.Current;
      result = this.FOriginal;
    }
    return result;
  }
  protected internal override object GetStorage() {
    object result;
    result = this.FView;
    return result;
  }
  static TDataViewStorage() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataViewStorage).TypeHandle);
  }
}

} // ZaldeTix

#pragma warning restore 1591
