/*
 * Wraps another table storage and forwards every navigation, row-editing, column-value and
 * change-tracking call to it, so the wrapper behaves as the inner storage does while holding a
 * replaceable reference to it. The inner storage is owned, and Dispose frees it once, guarded by
 * Disposed_. ReplaceStorage swaps in a new inner storage without freeing the old one and returns
 * it, so the caller takes over the previous instance. Property-style members such as columns,
 * hidden column, changed-row tables and null markers map onto the inner storage's properties
 * rather than its methods.
 */
namespace ZaldeTix
{
  using System;
  using System.ComponentModel;
  using System.Text;

  using Elrevia.Vcl;
  using ZaldeTix;

  using Elrevia.Delphi;

  using Mole = global::ZaldeTix.Units.DBXTableStorage;


  /// <summary>ZaldeTix.DBXTableStorage.TDBXDelegateTableStorage</summary>
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTableStorage")]
  public class
  TDBXDelegateTableStorage : TDBXDefaultTableStorage, IDisposable
  {
            /// <summary>
            /// Guards Dispose so the inner storage is freed at most once.
            /// </summary>
            protected internal bool Disposed_;
            /// <summary>
            /// Every member forwards to this storage, and derived classes can reach it because it
            /// is protected. If it is null, as after ReplaceStorage(null), every forwarded call
            /// fails with a null reference.
            /// </summary>
            protected internal TDBXTableStorage FTable;
            /// <summary>
            /// Takes ownership of Table; it is freed when this wrapper is disposed unless it is
            /// swapped out first.
            /// </summary>
            public TDBXDelegateTableStorage(TDBXTableStorage Table) { FTable = Table; }
            public virtual void Dispose() {
              if (!Disposed_) {
                object Table = FTable;
                // The field is round-tripped through a local because FreeAndNil takes a ref to
                // object; whatever the call leaves in the local is cast back into FTable.
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Table);
                FTable = Table as TDBXTableStorage;
                Disposed_ = true;
              }
            }
            /// <summary>
            /// Does no freeing and no null check: the returned storage becomes the caller's to
            /// free, and the new one becomes owned by this wrapper. With A held, ReplaceStorage(B)
            /// returns A, and a later Dispose frees B, not A.
            /// </summary>
            public virtual TDBXTableStorage ReplaceStorage(TDBXTableStorage Table) {
              TDBXTableStorage Previous = FTable;
              FTable = Table;
              return Previous;
            }
            /// <summary>
            /// Navigation goes straight to the inner storage, so rules such as the reader storage
            /// refusing BeforeFirst after Next still apply through the wrapper.
            /// </summary>
            public override void BeforeFirst() { FTable.BeforeFirst(); }
            public override bool Next() { return FTable.Next(); }
            public override void NewRow() { FTable.NewRow(); }
            public override void InsertRow() { FTable.InsertRow(); }
            /// <summary>
            /// Source is passed unchanged, and the copy lands in the inner storage.
            /// </summary>
            public override void CopyFrom(TDBXTableStorage Source) { FTable.CopyFrom(Source); }
            public override void Close() { FTable.Close(); }
            public override void Clear() { FTable.Clear(); }
            public override void DeleteRow() { FTable.DeleteRow(); }
            public override bool FindStringKey(int Ordinal, string Value) { return FTable.FindStringKey(Ordinal, Value); }
            public override void AcceptChanges() { FTable.AcceptChanges(); }
            /// <summary>
            /// The returned storage comes from the inner storage as is, not wrapped in another
            /// delegate.
            /// </summary>
            public override TDBXTableStorage GetCurrentRows(string OrderByColumnName) { return FTable.GetCurrentRows(OrderByColumnName); }
            public override int FindOrdinal(string ColumnName) { return FTable.FindOrdinal(ColumnName); }
            public override bool EqualTo(int Ordinal, TDBXRowStorage Target, int TargetOrdinal) { return FTable.EqualTo(Ordinal, Target, TargetOrdinal); }
            /// <summary>
            /// Most typed groups have an exact getter, a getter with a default value, a converting
            /// GetAs form and a setter. All are forwarded with their arguments unchanged, so the
            /// default-substitution and conversion rules are those of the inner storage. A
            /// reader-backed inner storage, for instance, converts Int16, Int32, Int64 and BCD
            /// columns in GetAsInt32.
            /// </summary>
            public override short GetUnsignedByte(int Ordinal) { return FTable.GetUnsignedByte(Ordinal); }
            public override short GetUnsignedByte(int Ordinal, short DefaultValue) { return FTable.GetUnsignedByte(Ordinal, DefaultValue); }
            public override short GetAsUnsignedByte(int Ordinal) { return FTable.GetAsUnsignedByte(Ordinal); }
            public override void SetUnsignedByte(int Ordinal, short Value) { FTable.SetUnsignedByte(Ordinal, Value); }
            public override byte GetByte(int Ordinal) { return FTable.GetByte(Ordinal); }
            public override byte GetByte(int Ordinal, byte DefaultValue) { return FTable.GetByte(Ordinal, DefaultValue); }
            public override byte GetAsByte(int Ordinal) { return FTable.GetAsByte(Ordinal); }
            public override void SetByte(int Ordinal, byte Value) { FTable.SetByte(Ordinal, Value); }
            public override short GetInt16(int Ordinal) { return FTable.GetInt16(Ordinal); }
            public override short GetInt16(int Ordinal, short DefaultValue) { return FTable.GetInt16(Ordinal, DefaultValue); }
            public override short GetAsInt16(int Ordinal) { return FTable.GetAsInt16(Ordinal); }
            public override void SetInt16(int Ordinal, short Value) { FTable.SetInt16(Ordinal, Value); }
            public override int GetInt32(int Ordinal) { return FTable.GetInt32(Ordinal); }
            public override int GetInt32(int Ordinal, int DefaultValue) { return FTable.GetInt32(Ordinal, DefaultValue); }
            public override int GetAsInt32(int Ordinal) { return FTable.GetAsInt32(Ordinal); }
            public override void SetInt32(int Ordinal, int Value) { FTable.SetInt32(Ordinal, Value); }
            public override long GetInt64(int Ordinal) { return FTable.GetInt64(Ordinal); }
            public override long GetInt64(int Ordinal, long DefaultValue) { return FTable.GetInt64(Ordinal, DefaultValue); }
            public override long GetAsInt64(int Ordinal) { return FTable.GetAsInt64(Ordinal); }
            public override void SetInt64(int Ordinal, long Value) { FTable.SetInt64(Ordinal, Value); }
            public override bool GetBoolean(int Ordinal) { return FTable.GetBoolean(Ordinal); }
            public override bool GetBoolean(int Ordinal, bool DefaultValue) { return FTable.GetBoolean(Ordinal, DefaultValue); }
            public override bool GetAsBoolean(int Ordinal) { return FTable.GetAsBoolean(Ordinal); }
            public override void SetBoolean(int Ordinal, bool Value) { FTable.SetBoolean(Ordinal, Value); }
            public override float GetFloat(int Ordinal) { return FTable.GetFloat(Ordinal); }
            public override float GetFloat(int Ordinal, float DefaultValue) { return FTable.GetFloat(Ordinal, DefaultValue); }
            public override float GetAsFloat(int Ordinal) { return FTable.GetAsFloat(Ordinal); }
            public override void SetFloat(int Ordinal, float Value) { FTable.SetFloat(Ordinal, Value); }
            public override double GetDouble(int Ordinal) { return FTable.GetDouble(Ordinal); }
            public override double GetDouble(int Ordinal, double DefaultValue) { return FTable.GetDouble(Ordinal, DefaultValue); }
            public override double GetAsDouble(int Ordinal) { return FTable.GetAsDouble(Ordinal); }
            public override void SetDouble(int Ordinal, double Value) { FTable.SetDouble(Ordinal, Value); }
            public override string GetString(int Ordinal) { return FTable.GetString(Ordinal); }
            public override string GetString(int Ordinal, string DefaultValue) { return FTable.GetString(Ordinal, DefaultValue); }
            public override string GetAsString(int Ordinal) { return FTable.GetAsString(Ordinal); }
            public override void SetString(int Ordinal, string Value) { FTable.SetString(Ordinal, Value); }
            /// <summary>
            /// Decimal values travel as object in whatever form the inner storage uses, such as the
            /// TBcdObject the reader storage returns.
            /// </summary>
            public override object GetDecimal(int Ordinal) { return FTable.GetDecimal(Ordinal); }
            public override object GetDecimal(int Ordinal, object DefaultValue) { return FTable.GetDecimal(Ordinal, DefaultValue); }
            public override object GetAsDecimal(int Ordinal) { return FTable.GetAsDecimal(Ordinal); }
            public override void SetDecimal(int Ordinal, object Value) { FTable.SetDecimal(Ordinal, Value); }
            /// <summary>
            /// The timestamp, stream and byte-array groups have no default-value getter, so only
            /// their exact, converting and setter forms are forwarded.
            /// </summary>
            public override object GetTimestamp(int Ordinal) { return FTable.GetTimestamp(Ordinal); }
            public override object GetAsTimestamp(int Ordinal) { return FTable.GetAsTimestamp(Ordinal); }
            public override void SetTimestamp(int Ordinal, object Value) { FTable.SetTimestamp(Ordinal, Value); }
            public override object GetStream(int Ordinal) { return FTable.GetStream(Ordinal); }
            public override object GetAsStream(int Ordinal) { return FTable.GetAsStream(Ordinal); }
            public override void SetStream(int Ordinal, object Value) { FTable.SetStream(Ordinal, Value); }
            public override byte[] GetByteArray(int Ordinal) { return FTable.GetByteArray(Ordinal); }
            public override byte[] GetAsByteArray(int Ordinal) { return FTable.GetAsByteArray(Ordinal); }
            public override void SetByteArray(int Ordinal, byte[] Value) { FTable.SetByteArray(Ordinal, Value); }
            /// <summary>
            /// Objects have exact and default-value getters and a setter, but no converting form.
            /// </summary>
            public override object GetObject(int Ordinal) { return FTable.GetObject(Ordinal); }
            public override object GetObject(int Ordinal, object DefaultValue) { return FTable.GetObject(Ordinal, DefaultValue); }
            public override void SetObject(int Ordinal, object Value) { FTable.SetObject(Ordinal, Value); }
            /// <summary>
            /// The null checks are forwarded separately, so an inner storage that tells an
            /// explicitly assigned null from a never-set value keeps that distinction through the
            /// wrapper.
            /// </summary>
            public override bool IsNull(int Ordinal) { return FTable.IsNull(Ordinal); }
            public override void SetNull(int Ordinal) { FTable.SetNull(Ordinal); }
            public override bool IsAssignedNull(int Ordinal) { return FTable.IsAssignedNull(Ordinal); }
            public override bool IsUnassignedNull(int Ordinal) { return FTable.IsUnassignedNull(Ordinal); }
            /// <summary>
            /// Storage and Command are read from the inner storage's properties, so the objects
            /// returned belong to the inner storage rather than to this wrapper.
            /// </summary>
            protected internal override object GetStorage() { return FTable.Storage; }
            protected internal override object GetCommand() { return FTable.Command; }
            /// <summary>
            /// Nothing is cached in the wrapper, so after ReplaceStorage these property reads and
            /// writes reach the new inner storage.
            /// </summary>
            protected internal override void SetHiddenColumn(string ColumnName) { FTable.HiddenColumn = ColumnName; }
            /// <summary>
            /// The deleted, inserted and modified row tables are the inner storage's own objects,
            /// returned unwrapped.
            /// </summary>
            protected internal override TDBXTableStorage GetDeletedRows() { return FTable.DeletedRows; }
            protected internal override TDBXTableStorage GetInsertedRows() { return FTable.InsertedRows; }
            protected internal override TDBXTableStorage GetModifiedRows() { return FTable.ModifiedRows; }
            /// <summary>
            /// Columns are read from the inner storage on every call; unlike the reader storage, no
            /// array is cached here.
            /// </summary>
            protected internal override TDBXColumnDescriptor[] GetColumns() { return FTable.Columns; }
            protected internal override void SetColumns(TDBXColumnDescriptor[] Columns) { FTable.Columns = Columns; }
            protected internal override string GetMetaDataCollectionName() { return FTable.MetaDataCollectionName; }
            protected internal override int GetMetaDataCollectionIndex() { return FTable.MetaDataCollectionIndex; }
            /// <summary>
            /// Returned directly, since the wrapper keeps no row copy of its own.
            /// </summary>
            protected internal override TDBXRowStorage GetOriginalRow() { return FTable.OriginalRow; }
            /// <summary>
            /// The ordinal is assigned to the inner storage's AssignedNull or UnassignedNull
            /// property; the wrapper records nothing itself.
            /// </summary>
            protected internal override void SetAssignedNull(int Ordinal) { FTable.AssignedNull = Ordinal; }
            protected internal override void SetUnassignedNull(int Ordinal) { FTable.UnassignedNull = Ordinal; }
  }
}
