/*
 * Exposes a single ADO.NET DataRow through the row-storage interface, reading every value at a
 * chosen DataRowVersion. Callers set Row and Version in either order, because each setter calls
 * AdjustVersion. AdjustVersion uses the wanted version only when the row exists, the version is
 * Original, Current or Proposed, and the row actually has it. Otherwise it falls back to Current.
 * This class only reads values. The collection index and name are kept to report metadata.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
using System.ComponentModel;
#pragma warning disable 1591

namespace ZaldeTix {
using Elrevia.Delphi;
using ZaldeTix.Units;



[TUnitName("ZaldeTix.DataRowStorage")]
public class TDataRowStorage : TDBXDefaultRowStorage {
  internal int FMetaDataCollectionIndex;
  internal string FMetaDataCollectionName;
  internal DataRow FRow;
  /// <summary>
  /// FWanted is the version the caller asked for. FVersion is the version actually used for reads,
  /// after the fallback rules in AdjustVersion.
  /// </summary>
  internal DataRowVersion FWanted;
  internal DataRowVersion FVersion;
  /// <summary>
  /// A single instance is cached and reused by GetOriginalRow.
  /// </summary>
  internal TDataRowStorage FOriginal;
  public TDataRowStorage(int MetaDataCollectionIndex, [In]string MetaDataCollectionName) : base() {
    this.FMetaDataCollectionIndex = MetaDataCollectionIndex;
    this.FMetaDataCollectionName = MetaDataCollectionName;
  }
  /// <summary>
  /// FWanted keeps its default value here. That value is not a valid version, so a later SetRow
  /// keeps reading Current.
  /// </summary>
  public TDataRowStorage(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, DataRow Row) : base() {
    this.FMetaDataCollectionIndex = MetaDataCollectionIndex;
    this.FMetaDataCollectionName = MetaDataCollectionName;
    this.FRow = Row;
    this.FVersion = DataRowVersion.Current;
  }
  /// <summary>
  /// These unboxing casts throw InvalidCastException when the stored value is not exactly the
  /// requested type, and that includes DBNull. Call IsNull first.
  /// </summary>
  public override short GetInt16(int Ordinal) {
    short result;
    result = (short) this.FRow[Ordinal, this.FVersion];
    return result;
  }
  public override int GetInt32(int Ordinal) {
    int result;
    result = (int) this.FRow[Ordinal, this.FVersion];
    return result;
  }
  public override long GetInt64(int Ordinal) {
    long result;
    result = (long) this.FRow[Ordinal, this.FVersion];
    return result;
  }
  public override bool GetBoolean(int Ordinal) {
    bool result;
    result = (bool) this.FRow[Ordinal, this.FVersion];
    return result;
  }
  /// <summary>
  /// The as cast returns null for DBNull or any value that is not a string, so it never throws.
  /// </summary>
  public override string GetString(int Ordinal) {
    string result;
    result = this.FRow[Ordinal, this.FVersion] as string;
    return result;
  }
  public override object GetObject(int Ordinal) {
    object result;
    result = this.FRow[Ordinal, this.FVersion];
    return result;
  }
  /// <summary>
  /// Both a null reference and DBNull.Value count as null.
  /// </summary>
  public override bool IsNull(int Ordinal) {
    bool result;
    object LData;
    int NullFlag;
    LData = this.FRow[Ordinal, this.FVersion];
    if(LData != null && !Object.Equals(LData, System.DBNull.Value))
      NullFlag = 0;
    else
      NullFlag = 1;
    result = NullFlag != 0;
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
  /// The cached FOriginal is pointed at this row every time. For an Added row the method returns
  /// null, because such a row has no original values. Otherwise it reads Original when the row has
  /// it, or Current if not. Each call changes the same instance that earlier calls returned.
  /// </summary>
  protected internal override TDBXRowStorage GetOriginalRow() {
    TDBXRowStorage result;
    if(null == this.FOriginal)
      this.FOriginal = new TDataRowStorage();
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
  internal void SetRow(DataRow Row) {
    this.FRow = Row;
    this.AdjustVersion();
  }
  internal void SetVersion(DataRowVersion Wanted) {
    this.FWanted = Wanted;
    this.AdjustVersion();
  }
  /// <summary>
  /// For example, asking for Proposed on a row that is not being edited makes HasVersion false, so
  /// reads use Current.
  /// </summary>
  internal void AdjustVersion() {
    if(this.FRow != null && this.IsValidVersion(this.FWanted) && this.FRow.HasVersion(this.FWanted))
      this.FVersion = this.FWanted;
    else
      this.FVersion = DataRowVersion.Current;
  }
  internal bool IsValidVersion(DataRowVersion Version) {
    bool result;
    switch(Version) {
      case DataRowVersion.Original:
      case DataRowVersion.Current:
      case DataRowVersion.Proposed:
        result = true;
        break;
      default:
        result = false;
        break;
    }
    return result;
  }
  [Browsable(false)]
  public DataRow Row {
    set {
      this.SetRow(value);
    }
  }
  [Browsable(false)]
  public DataRowVersion Version {
    set {
      this.SetVersion(value);
    }
  }
  static TDataRowStorage() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataRowStorage).TypeHandle);
  }

  public TDataRowStorage() : base() {
  }
}

} // ZaldeTix

#pragma warning restore 1591
