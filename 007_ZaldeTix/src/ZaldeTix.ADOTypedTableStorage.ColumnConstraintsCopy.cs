/*
 * Holds column-constraint metadata as a typed ADO.NET table and row pair with five string columns:
 * catalog, schema, table, constraint and column name. The table builds its columns in its
 * constructor, and its factory overrides make NewRow and Clone produce these typed classes. Each
 * row keeps a reference to its owning table and reads or writes its values through that table's
 * cached column fields. Rows are added either with the five-string overload or by filling a row
 * from NewColumnConstraintsRow and passing it to AddColumnConstraintsRow.
 */
namespace ZaldeTix {
 using System;
 using System.Collections;
 using System.Data;
 using Elrevia.Delphi;

 [TUnitName("ZaldeTix.ADOTypedTableStorage")]
 public class TColumnConstraintsTable : DataTable {
   /// <summary>
   /// Cached column references, set by InitClass when the table is built and set again by
   /// InitVariables after Clone; the row accessors reach them through the public *Column properties
   /// below.
   /// </summary>
   internal DataColumn FColumnCatalogName;
   internal DataColumn FColumnSchemaName;
   internal DataColumn FColumnTableName;
   internal DataColumn FColumnConstraintName;
   internal DataColumn FColumnColumnName;
   
   public TColumnConstraintsTable() {
     this.TableName = "ColumnConstraints";
     // InitClass runs between BeginInit and EndInit, so the five columns are added as a single
     // initialization of the table.
     this.BeginInit();
     this.InitClass();
     this.EndInit();
   }
   
   /// <summary>
   /// base.Clone creates the new table through CreateInstance, so the cast succeeds. InitVariables
   /// then looks up the clone's own columns by name, so its rows read and write the clone's
   /// columns.
   /// </summary>
   public override DataTable Clone() {
     TColumnConstraintsTable FValue = base.Clone() as TColumnConstraintsTable;
     FValue.InitVariables();
     return FValue;
   }
   
   /// <summary>
   /// NewRow builds the row through NewRowFromBuilder, so the result is a TColumnConstraintsRow. It
   /// stays detached until it is passed to AddColumnConstraintsRow.
   /// </summary>
   public TColumnConstraintsRow NewColumnConstraintsRow() {
     return this.NewRow() as TColumnConstraintsRow;
   }
   
   public void RemoveColumnConstraintsRow(TColumnConstraintsRow Row) {
     this.Rows.Remove(Row);
   }
   
   /// <summary>
   /// Enumerates Rows, so each item comes back typed as DataRow and must be cast to
   /// TColumnConstraintsRow by the caller.
   /// </summary>
   public virtual System.Collections.IEnumerator GetEnumerator() {
     return this.Rows.GetEnumerator();
   }
   
   public void AddColumnConstraintsRow(TColumnConstraintsRow Row) {
     this.Rows.Add(Row);
   }
   
   /// <summary>
   /// Fills a detached row first and then adds it. InitClass defines no unique key, so identical
   /// five-value rows can be added more than once.
   /// </summary>
   public void AddColumnConstraintsRow(string CatalogName, string SchemaName, string TableName, string ConstraintName, string ColumnName) {
     TColumnConstraintsRow FValue = this.NewColumnConstraintsRow();
     FValue.CatalogName = CatalogName;
     FValue.SchemaName = SchemaName;
     FValue.TableName = TableName;
     FValue.ConstraintName = ConstraintName;
     FValue.ColumnName = ColumnName;
     this.AddColumnConstraintsRow(FValue);
   }
   
   /// <summary>
   /// Called when DataTable needs a new instance of this type, for example inside Clone, so copies
   /// keep the typed class.
   /// </summary>
   protected override DataTable CreateInstance() {
     DataTable FValue = new TColumnConstraintsTable();
     return FValue;
   }
   
   /// <summary>
   /// NewRow calls this, and the row constructor reads Table, so the builder must belong to a
   /// TColumnConstraintsTable for the row's accessors to work.
   /// </summary>
   protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
     DataRow FValue = new TColumnConstraintsRow(Builder);
     return FValue;
   }
   
   /// <summary>
   /// Reports TColumnConstraintsRow as the row class, matching what NewRowFromBuilder creates.
   /// </summary>
   protected override System.Type GetRowType() {
     System.Type FValue = typeof(TColumnConstraintsRow);
     return FValue;
   }
   
   /// <summary>
   /// Indexes straight into Rows, so an Index below 0 or at or past Count throws from the Rows
   /// indexer.
   /// </summary>
   protected TColumnConstraintsRow GetItem(int Index) {
     TColumnConstraintsRow FValue = this.Rows[Index] as TColumnConstraintsRow;
     return FValue;
   }
   
   protected int GetCount() {
     int FValue = this.Rows.Count;
     return FValue;
   }
   
   /// <summary>
   /// The order of adding sets the column ordinals: CatalogName is 0 and ColumnName is 4. Captions
   /// are display text loaded from resource strings. InitVariables finds the columns by their
   /// names, so the names given here must match the ones it looks up.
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
     this.FColumnConstraintName = new System.Data.DataColumn("ConstraintName", typeof(string));
     this.FColumnConstraintName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SConstraintName");
     this.Columns.Add(this.FColumnConstraintName);
     this.FColumnColumnName = new System.Data.DataColumn("ColumnName", typeof(string));
     this.FColumnColumnName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName");
     this.Columns.Add(this.FColumnColumnName);
   }
   
   /// <summary>
   /// Columns[name] returns null for a name that is not present, which would leave that field null
   /// for every row accessor that uses it.
   /// </summary>
   internal void InitVariables() {
     this.FColumnCatalogName = base.Columns["CatalogName"];
     this.FColumnSchemaName = base.Columns["SchemaName"];
     this.FColumnTableName = base.Columns["TableName"];
     this.FColumnConstraintName = base.Columns["ConstraintName"];
     this.FColumnColumnName = base.Columns["ColumnName"];
   }
   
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
   public DataColumn ConstraintNameColumn {
     get {
       DataColumn FValue = this.FColumnConstraintName;
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public DataColumn ColumnNameColumn {
     get {
       DataColumn FValue = this.FColumnColumnName;
       return FValue;
     }
   }
   
   /// <summary>
   /// Counts rows through Rows.Count. Deleted rows that have not been accepted yet are still
   /// included.
   /// </summary>
   [System.ComponentModel.Browsable(false)]
   public int Count {
     get {
       int FValue = this.GetCount();
       return FValue;
     }
   }
   
   [System.ComponentModel.Browsable(false)]
   public TColumnConstraintsRow this[int Index] {
     get {
       TColumnConstraintsRow FValue = this.GetItem(Index);
       return FValue;
     }
   }
 }

 [TUnitName("ZaldeTix.ADOTypedTableStorage")]
 public class TColumnConstraintsRow : DataRow {
   /// <summary>
   /// Set once in the constructor from Table. Every Is/Set/Get method reads its column reference
   /// through this field.
   /// </summary>
   internal TColumnConstraintsTable FTableColumnConstraints;
   
   public TColumnConstraintsRow(DataRowBuilder Builder) : 
       base(Builder) {
     this.FTableColumnConstraints = this.Table as TColumnConstraintsTable;
   }
   
   /// <summary>
   /// Check with the Is*Null methods before using a getter. A new row's columns start as DBNull,
   /// because InitClass sets no default values.
   /// </summary>
   public bool IsCatalogNameNull() {
     bool FValue = this.IsNull(this.FTableColumnConstraints.CatalogNameColumn);
     return FValue;
   }
   
   /// <summary>
   /// Writing DBNull.Value marks the column as null. After this, the matching Is*Null method
   /// returns true.
   /// </summary>
   public void SetCatalogNameNull() {
     this[this.FTableColumnConstraints.CatalogNameColumn] = System.DBNull.Value;
   }
   
   public bool IsSchemaNameNull() {
     bool FValue = this.IsNull(this.FTableColumnConstraints.SchemaNameColumn);
     return FValue;
   }
   
   public void SetSchemaNameNull() {
     this[this.FTableColumnConstraints.SchemaNameColumn] = System.DBNull.Value;
   }
   
   public bool IsTableNameNull() {
     bool FValue = this.IsNull(this.FTableColumnConstraints.TableNameColumn);
     return FValue;
   }
   
   public void SetTableNameNull() {
     this[this.FTableColumnConstraints.TableNameColumn] = System.DBNull.Value;
   }
   
   public bool IsConstraintNameNull() {
     bool FValue = this.IsNull(this.FTableColumnConstraints.ConstraintNameColumn);
     return FValue;
   }
   
   public void SetConstraintNameNull() {
     this[this.FTableColumnConstraints.ConstraintNameColumn] = System.DBNull.Value;
   }
   
   public bool IsColumnNameNull() {
     bool FValue = this.IsNull(this.FTableColumnConstraints.ColumnNameColumn);
     return FValue;
   }
   
   public void SetColumnNameNull() {
     this[this.FTableColumnConstraints.ColumnNameColumn] = System.DBNull.Value;
   }
   
   /// <summary>
   /// The direct string cast throws InvalidCastException when the column holds DBNull. This
   /// happens, for example, when CatalogName is read on a new row before it is set, or after
   /// SetCatalogNameNull.
   /// </summary>
   protected internal string GetCatalogName() {
     string FValue = ((string)(this[this.FTableColumnConstraints.CatalogNameColumn]));
     return FValue;
   }
   
   /// <summary>
   /// Writes through the row indexer, so the value is stored under the row's current edit state and
   /// change tracking.
   /// </summary>
   protected internal void SetCatalogName(string NewValue) {
     this[this.FTableColumnConstraints.CatalogNameColumn] = NewValue;
   }
   
   protected internal string GetSchemaName() {
     string FValue = ((string)(this[this.FTableColumnConstraints.SchemaNameColumn]));
     return FValue;
   }
   
   protected internal void SetSchemaName(string NewValue) {
     this[this.FTableColumnConstraints.SchemaNameColumn] = NewValue;
   }
   
   protected internal string GetTableName() {
     string FValue = ((string)(this[this.FTableColumnConstraints.TableNameColumn]));
     return FValue;
   }
   
   protected internal void SetTableName(string NewValue) {
     this[this.FTableColumnConstraints.TableNameColumn] = NewValue;
   }
   
   protected internal string GetConstraintName() {
     string FValue = ((string)(this[this.FTableColumnConstraints.ConstraintNameColumn]));
     return FValue;
   }
   
   protected internal void SetConstraintName(string NewValue) {
     this[this.FTableColumnConstraints.ConstraintNameColumn] = NewValue;
   }
   
   protected internal string GetColumnName() {
     string FValue = ((string)(this[this.FTableColumnConstraints.ColumnNameColumn]));
     return FValue;
   }
   
   protected internal void SetColumnName(string NewValue) {
     this[this.FTableColumnConstraints.ColumnNameColumn] = NewValue;
   }
   
   /// <summary>
   /// Each public property forwards to its protected internal Get/Set pair, so the cast and null
   /// rules above apply to the property as well.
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
   public string ColumnName {
     get {
       string FValue = this.GetColumnName();
       return FValue;
     }
     set {
       this.SetColumnName(value);
     }
   }
 }

}
