// Moved out of ZaldeTix.ADOTypedTableStorage.ColumnConstraintsCopy.cs, whose column constraints tables 005's ADOTypedTableStorage.OdbcColumnsAndConstraints.cs holds too.
namespace ZaldeTix {
 using System;
 using System.Collections;
 using System.Data;
 using Elrevia.Delphi;

 /// <summary>
 /// A typed table of index metadata with eight columns: five string names and three bool flags.
 /// Each row is a TIndexesRow, which reaches its values through this table's column fields.
 /// </summary>
 [TUnitName("ZaldeTix.ADOTypedTableStorage")]
 public class TIndexesTable : DataTable {
   /// <summary>
   /// Set by InitClass when the table is built and by InitVariables after Clone. Rows read them
   /// through the public Column properties, so they must point at this table's own columns.
   /// </summary>
   internal DataColumn FColumnCatalogName;
   internal DataColumn FColumnSchemaName;
   internal DataColumn FColumnTableName;
   internal DataColumn FColumnIndexName;
   internal DataColumn FColumnConstraintName;
   internal DataColumn FColumnIsPrimary;
   internal DataColumn FColumnIsUnique;
   internal DataColumn FColumnIsAscending;
   
   /// <summary>
   /// Columns are created between BeginInit and EndInit, so the table finishes initialization with
   /// all eight in place.
   /// </summary>
   public TIndexesTable() {
     this.TableName = "Indexes";
     this.BeginInit();
     this.InitClass();
     this.EndInit();
   }
   
   public override DataTable Clone() {
     // The base Clone makes the copy through CreateInstance, so the cast yields a TIndexesTable.
     TIndexesTable FValue = base.Clone() as TIndexesTable;
     // As in TColumnConstraintsTable.Clone, the copy's column fields must be rebound to its own
     // columns after the base clone.
     FValue.InitVariables();
     return FValue;
   }
   
   public TIndexesRow NewIndexesRow() {
     // NewRow goes through NewRowFromBuilder, so the cast gives a TIndexesRow. The row stays
     // detached until AddIndexesRow attaches it.
     return this.NewRow() as TIndexesRow;
   }
   
   public void RemoveIndexesRow(TIndexesRow Row) {
     // Rows.Remove takes the row out of the table at once; it does not mark the row deleted for a
     // later AcceptChanges.
     this.Rows.Remove(Row);
   }
   
   public virtual System.Collections.IEnumerator GetEnumerator() {
     // Enumerates the rows as DataRow objects, in table order.
     return this.Rows.GetEnumerator();
   }
   
   public void AddIndexesRow(TIndexesRow Row) {
     // Rows.Add throws when the row already belongs to a table.
     this.Rows.Add(Row);
   }
   
   /// <summary>
   /// The three flags are non-nullable bool parameters, so rows added here always have definite
   /// flag values; to store a missing flag, call the matching Set...Null method on the row instead.
   /// </summary>
   public void AddIndexesRow(string CatalogName, string SchemaName, string TableName, string IndexName, string ConstraintName, bool IsPrimary, bool IsUnique, bool IsAscending) {
     // All eight fields are filled while the row is still detached, so the table receives a
     // complete row in one Add.
     TIndexesRow FValue = this.NewIndexesRow();
     FValue.CatalogName = CatalogName;
     FValue.SchemaName = SchemaName;
     FValue.TableName = TableName;
     FValue.IndexName = IndexName;
     FValue.ConstraintName = ConstraintName;
     FValue.IsPrimary = IsPrimary;
     FValue.IsUnique = IsUnique;
     FValue.IsAscending = IsAscending;
     this.AddIndexesRow(FValue);
   }
   
   protected override DataTable CreateInstance() {
     // The base class calls this when it makes a copy; a new instance already runs InitClass.
     DataTable FValue = new TIndexesTable();
     return FValue;
   }
   
   protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
     // This is why every row of this table is a TIndexesRow, whose constructor then caches the
     // table.
     DataRow FValue = new TIndexesRow(Builder);
     return FValue;
   }
   
   protected override System.Type GetRowType() {
     // Tells the base class which row type to use when it creates row arrays for this table.
     System.Type FValue = typeof(TIndexesRow);
     return FValue;
   }
   
   protected TIndexesRow GetItem(int Index) {
     // Rows[Index] throws IndexOutOfRangeException for an index outside 0 to Count - 1.
     TIndexesRow FValue = this.Rows[Index] as TIndexesRow;
     return FValue;
   }
   
   protected int GetCount() {
     int FValue = this.Rows.Count;
     return FValue;
   }
   
   /// <summary>
   /// Adds the columns in a fixed order, which is the order ItemArray uses. Captions come from
   /// resource strings and change only the display text; the column names stay as given.
   /// </summary>
   internal void InitClass() {
     this.FColumnCatalogName = new System.Data.DataColumn("CatalogName", typeof(string));
     this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
     this.Columns.Add(this.FColumnCatalogName);
     this.FColumnSchemaName = new System.Data.DataColumn("SchemaName", typeof(string));
     this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
     this.Columns.Add(this.FColumnSchemaName);
     this.FColumnTableName = new System.Data.DataColumn("TableName", typeof(string));
     this.FColumnTableName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName");
     this.Columns.Add(this.FColumnTableName);
     this.FColumnIndexName = new System.Data.DataColumn("IndexName", typeof(string));
     this.FColumnIndexName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIndexName");
     this.Columns.Add(this.FColumnIndexName);
     this.FColumnConstraintName = new System.Data.DataColumn("ConstraintName", typeof(string));
     this.FColumnConstraintName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SConstraintName");
     this.Columns.Add(this.FColumnConstraintName);
     // Boolean columns: their rows can hold true, false or DBNull, and only the first two can be
     // read through the typed properties.
     this.FColumnIsPrimary = new System.Data.DataColumn("IsPrimary", typeof(bool));
     this.FColumnIsPrimary.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsPrimary");
     this.Columns.Add(this.FColumnIsPrimary);
     this.FColumnIsUnique = new System.Data.DataColumn("IsUnique", typeof(bool));
     this.FColumnIsUnique.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnique");
     this.Columns.Add(this.FColumnIsUnique);
     this.FColumnIsAscending = new System.Data.DataColumn("IsAscending", typeof(bool));
     this.FColumnIsAscending.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsAscending");
     this.Columns.Add(this.FColumnIsAscending);
   }
   
   /// <summary>
   /// The column collection's string indexer returns null when no column has the name, which leaves
   /// that field null.
   /// </summary>
   internal void InitVariables() {
     // Names must match those given in InitClass for the rebinding after Clone to find the
     // columns.
     this.FColumnCatalogName = base.Columns["CatalogName"];
     this.FColumnSchemaName = base.Columns["SchemaName"];
     this.FColumnTableName = base.Columns["TableName"];
     this.FColumnIndexName = base.Columns["IndexName"];
     this.FColumnConstraintName = base.Columns["ConstraintName"];
     this.FColumnIsPrimary = base.Columns["IsPrimary"];
     this.FColumnIsUnique = base.Columns["IsUnique"];
     this.FColumnIsAscending = base.Columns["IsAscending"];
   }
   
   /// <summary>
   /// These column properties give callers the exact DataColumn objects for row indexers, Select
   /// filters and expressions.
   /// </summary>
   [System.ComponentModel.Browsable(false)]
   public DataColumn CatalogNameColumn {
     get {
       DataColumn FValue = this.FColumnCatalogName;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn SchemaNameColumn {
     get {
       DataColumn FValue = this.FColumnSchemaName;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn TableNameColumn {
     get {
       DataColumn FValue = this.FColumnTableName;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn IndexNameColumn {
     get {
       DataColumn FValue = this.FColumnIndexName;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn ConstraintNameColumn {
     get {
       DataColumn FValue = this.FColumnConstraintName;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn IsPrimaryColumn {
     get {
       DataColumn FValue = this.FColumnIsPrimary;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn IsUniqueColumn {
     get {
       DataColumn FValue = this.FColumnIsUnique;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn IsAscendingColumn {
     get {
       DataColumn FValue = this.FColumnIsAscending;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public int Count {
     get {
       int FValue = this.GetCount();
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public TIndexesRow this[int Index] {
     get {
       TIndexesRow FValue = this.GetItem(Index);
       return FValue;
     }
   }
 }

 /// <summary>
 /// A typed row with one property per column, plus an IsNull and SetNull pair for each, because any
 /// column may hold DBNull.
 /// </summary>
 [TUnitName("ZaldeTix.ADOTypedTableStorage")]
 public class TIndexesRow : DataRow {
   /// <summary>
   /// Every accessor reaches its column through this table's column fields instead of looking the
   /// column up by name.
   /// </summary>
   internal TIndexesTable FTableIndexes;
   
   public TIndexesRow(DataRowBuilder Builder) : 
       base(Builder) {
     // Taken once from the owning table; valid for rows made through
     // TIndexesTable.NewRowFromBuilder.
     this.FTableIndexes = this.Table as TIndexesTable;
   }
   
   /// <summary>
   /// True while the field holds DBNull. A new row holds DBNull in every column until it is set,
   /// because no column here has a default value.
   /// </summary>
   public bool IsCatalogNameNull() {
     bool FValue = this.IsNull(this.FTableIndexes.CatalogNameColumn);
     return FValue;
   }
   
   public void SetCatalogNameNull() {
     // Stores DBNull, which puts the field back in the state of a new, unset row.
     this[this.FTableIndexes.CatalogNameColumn] = System.DBNull.Value;
   }
   
   public bool IsSchemaNameNull() {
     bool FValue = this.IsNull(this.FTableIndexes.SchemaNameColumn);
     return FValue;
   }
   
   public void SetSchemaNameNull() {
     this[this.FTableIndexes.SchemaNameColumn] = System.DBNull.Value;
   }
   
   public bool IsTableNameNull() {
     bool FValue = this.IsNull(this.FTableIndexes.TableNameColumn);
     return FValue;
   }
   
   public void SetTableNameNull() {
     this[this.FTableIndexes.TableNameColumn] = System.DBNull.Value;
   }
   
   public bool IsIndexNameNull() {
     bool FValue = this.IsNull(this.FTableIndexes.IndexNameColumn);
     return FValue;
   }
   
   public void SetIndexNameNull() {
     this[this.FTableIndexes.IndexNameColumn] = System.DBNull.Value;
   }
   
   public bool IsConstraintNameNull() {
     bool FValue = this.IsNull(this.FTableIndexes.ConstraintNameColumn);
     return FValue;
   }
   
   public void SetConstraintNameNull() {
     this[this.FTableIndexes.ConstraintNameColumn] = System.DBNull.Value;
   }
   
   public bool IsIsPrimaryNull() {
     // Check this before reading IsPrimary, since unboxing DBNull to bool throws.
     bool FValue = this.IsNull(this.FTableIndexes.IsPrimaryColumn);
     return FValue;
   }
   
   public void SetIsPrimaryNull() {
     this[this.FTableIndexes.IsPrimaryColumn] = System.DBNull.Value;
   }
   
   public bool IsIsUniqueNull() {
     bool FValue = this.IsNull(this.FTableIndexes.IsUniqueColumn);
     return FValue;
   }
   
   public void SetIsUniqueNull() {
     this[this.FTableIndexes.IsUniqueColumn] = System.DBNull.Value;
   }
   
   public bool IsIsAscendingNull() {
     bool FValue = this.IsNull(this.FTableIndexes.IsAscendingColumn);
     return FValue;
   }
   
   public void SetIsAscendingNull() {
     this[this.FTableIndexes.IsAscendingColumn] = System.DBNull.Value;
   }
   
   protected internal string GetCatalogName() {
     // Casting DBNull to string throws InvalidCastException, so call IsCatalogNameNull first on a
     // row that may be unset; the other name getters behave the same way.
     string FValue = ((string)(this[this.FTableIndexes.CatalogNameColumn]));
     return FValue;
   }
   
   protected internal void SetCatalogName(string NewValue) {
     // Writes through the row indexer, which raises the table's column-changing and column-changed
     // events.
     this[this.FTableIndexes.CatalogNameColumn] = NewValue;
   }
   
   protected internal string GetSchemaName() {
     string FValue = ((string)(this[this.FTableIndexes.SchemaNameColumn]));
     return FValue;
   }
   
   protected internal void SetSchemaName(string NewValue) {
     this[this.FTableIndexes.SchemaNameColumn] = NewValue;
   }
   
   protected internal string GetTableName() {
     string FValue = ((string)(this[this.FTableIndexes.TableNameColumn]));
     return FValue;
   }
   
   protected internal void SetTableName(string NewValue) {
     this[this.FTableIndexes.TableNameColumn] = NewValue;
   }
   
   protected internal string GetIndexName() {
     string FValue = ((string)(this[this.FTableIndexes.IndexNameColumn]));
     return FValue;
   }
   
   protected internal void SetIndexName(string NewValue) {
     this[this.FTableIndexes.IndexNameColumn] = NewValue;
   }
   
   protected internal string GetConstraintName() {
     string FValue = ((string)(this[this.FTableIndexes.ConstraintNameColumn]));
     return FValue;
   }
   
   protected internal void SetConstraintName(string NewValue) {
     this[this.FTableIndexes.ConstraintNameColumn] = NewValue;
   }
   
   protected internal bool GetIsPrimary() {
     // The unboxing cast throws InvalidCastException when the field holds DBNull, so a row whose
     // flag was never set cannot be read here; the same applies to IsUnique and IsAscending.
     bool FValue = ((bool)(this[this.FTableIndexes.IsPrimaryColumn]));
     return FValue;
   }
   
   protected internal void SetIsPrimary(bool NewValue) {
     // The bool is boxed into the column; there is no way to pass a missing value here, so use
     // SetIsPrimaryNull for that.
     this[this.FTableIndexes.IsPrimaryColumn] = NewValue;
   }
   
   protected internal bool GetIsUnique() {
     bool FValue = ((bool)(this[this.FTableIndexes.IsUniqueColumn]));
     return FValue;
   }
   
   protected internal void SetIsUnique(bool NewValue) {
     this[this.FTableIndexes.IsUniqueColumn] = NewValue;
   }
   
   protected internal bool GetIsAscending() {
     bool FValue = ((bool)(this[this.FTableIndexes.IsAscendingColumn]));
     return FValue;
   }
   
   protected internal void SetIsAscending(bool NewValue) {
     this[this.FTableIndexes.IsAscendingColumn] = NewValue;
   }
   
   /// <summary>
   /// Each typed property only forwards to its Get and Set method; null handling stays in the
   /// separate Is...Null and Set...Null calls.
   /// </summary>
   [System.ComponentModel.Browsable(false)]
   public string CatalogName {
     get {
       string FValue = this.GetCatalogName();
       return FValue;
     }
     set {
       this.SetCatalogName(value);
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public string SchemaName {
     get {
       string FValue = this.GetSchemaName();
       return FValue;
     }
     set {
       this.SetSchemaName(value);
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public string TableName {
     get {
       string FValue = this.GetTableName();
       return FValue;
     }
     set {
       this.SetTableName(value);
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public string IndexName {
     get {
       string FValue = this.GetIndexName();
       return FValue;
     }
     set {
       this.SetIndexName(value);
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public string ConstraintName {
     get {
       string FValue = this.GetConstraintName();
       return FValue;
     }
     set {
       this.SetConstraintName(value);
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public bool IsPrimary {
     get {
       bool FValue = this.GetIsPrimary();
       return FValue;
     }
     set {
       this.SetIsPrimary(value);
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public bool IsUnique {
     get {
       bool FValue = this.GetIsUnique();
       return FValue;
     }
     set {
       this.SetIsUnique(value);
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public bool IsAscending {
     get {
       bool FValue = this.GetIsAscending();
       return FValue;
     }
     set {
       this.SetIsAscending(value);
     }
   }
 }
}
