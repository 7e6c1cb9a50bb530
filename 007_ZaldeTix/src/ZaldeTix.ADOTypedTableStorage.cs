/*
 * Defines a typed DataTable, TColumnsTable, which holds one row per database column, and a
 * matching typed row, TColumnsRow. Each row records the column's catalog, schema, table and column
 * names, its type name, precision, scale, ordinal and default value, and a set of flags. The table
 * builds its seventeen DataColumns once in InitClass, caches them in fields and hands them out
 * through read-only properties; the row reaches its values through those properties, not by name.
 * The NewRowFromBuilder and CreateInstance overrides make NewRow, NewColumnsRow and Clone produce
 * the typed classes, so the casts in NewColumnsRow, GetItem and Clone hold. Values are read by
 * casting the stored object, so a column holding DBNull must be tested with its IsXxxNull method
 * before its property is read. Both classes force the type initializer of
 * ZaldeTix.Units.ADOTypedTableStorage to run before their own first use.
 */
namespace ZaldeTix
{
    using System;
    using System.Data;
    using System.ComponentModel;
    using System.Collections;

  /// <summary>
  ///Represents a strongly typed in-memory cache of data.
  ///</summary>
  [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TColumnsTable : global::System.Data.DataTable
  {
    
    /// <summary>
    /// Cached DataColumn references, one per column. InitClass fills them on construction and
    /// InitVariables refreshes them after Clone. The row class reads every value through them, so
    /// each must point at a column in this table's own Columns collection.
    /// </summary>
    internal global::System.Data.DataColumn FColumnCatalogName;
    
    internal global::System.Data.DataColumn FColumnSchemaName;
    
    internal global::System.Data.DataColumn FColumnTableName;
    
    internal global::System.Data.DataColumn FColumnColumnName;
    
    internal global::System.Data.DataColumn FColumnTypeName;
    
    internal global::System.Data.DataColumn FColumnPrecision;
    
    internal global::System.Data.DataColumn FColumnScale;
    
    internal global::System.Data.DataColumn FColumnOrdinal;
    
    internal global::System.Data.DataColumn FColumnDefaultValue;
    
    internal global::System.Data.DataColumn FColumnIsNullable;
    
    internal global::System.Data.DataColumn FColumnIsAutoIncrement;
    
    internal global::System.Data.DataColumn FColumnMaxInline;
    
    internal global::System.Data.DataColumn FColumnDbxDataType;
    
    internal global::System.Data.DataColumn FColumnIsFixedLength;
    
    internal global::System.Data.DataColumn FColumnIsUnicode;
    
    internal global::System.Data.DataColumn FColumnIsLong;
    
    internal global::System.Data.DataColumn FColumnIsUnsigned;
    
    /// <summary>
    /// Sets the DataTable's own name, then builds the schema; this name is separate from any
    /// TableName value stored in rows.
    /// </summary>
    public TColumnsTable() {
      this.TableName = "Columns";

	  // BeginInit and EndInit bracket InitClass so the column additions happen inside one
	  // ISupportInitialize initialization of the DataTable.
	  this.BeginInit();
	  this.InitClass();
	  this.EndInit();
    }
		
    /// <summary>
    /// Copies the schema into a new typed table. base.Clone creates the copy through
    /// CreateInstance, so the cast to TColumnsTable holds only while CreateInstance returns this
    /// type.
    /// </summary>
    public override DataTable Clone() {
      TColumnsTable cln = ((TColumnsTable)(base.Clone()));
      // The copy's cached column fields are re-read from its own Columns collection by name, so
      // its typed properties and rows use the copy's columns rather than this table's.
      cln.InitVariables();
      return cln;
    }
    
    /// <summary>
    /// NewRow calls NewRowFromBuilder, which returns a TColumnsRow, so this cast holds. The row is
    /// detached: it has this table's schema but is not in Rows until AddColumnsRow is called.
    /// </summary>
    public TColumnsRow NewColumnsRow() {
      return ((TColumnsRow)(this.NewRow()));
    }

    /// <summary>
    /// Removes the row from Rows outright, unlike DataRow.Delete, which marks it as deleted.
    /// </summary>
    public void RemoveColumnsRow(TColumnsRow Row) {
      this.Rows.Remove(Row);
    }
    
    /// <summary>
    /// DataTable itself is not enumerable, so this public method is what lets foreach run over the
    /// table directly. The enumerator yields rows typed as object, which need a cast to
    /// TColumnsRow.
    /// </summary>
    public virtual System.Collections.IEnumerator GetEnumerator() {
      return this.Rows.GetEnumerator();
    }
    
    /// <summary>
    /// Appends a row made by NewColumnsRow. DataRowCollection.Add rejects a row that belongs to
    /// another table or is already in this one.
    /// </summary>
    public void AddColumnsRow(TColumnsRow Row) {
      this.Rows.Add(Row);
    }
    
    /// <summary>
    /// Builds and appends a complete row in one call. The TableName parameter hides the DataTable
    /// property of the same name, so the assignment below stores the parameter in the row and
    /// leaves this table's name untouched. The int and bool parameters cannot express null, so a
    /// row that needs DBNull in those columns needs a SetXxxNull call afterwards, or must be built
    /// through NewColumnsRow instead.
    /// </summary>
    public void AddColumnsRow(string CatalogName, string SchemaName, string TableName, 
            string ColumnName, string TypeName, int Precision, int Scale, int Ordinal, 
            string DefaultValue, bool IsNullable, bool IsAutoIncrement, int MaxInline, int DbxDataType, 
            bool IsFixedLength, bool IsUnicode, bool IsLong, bool IsUnsigned) {
      // Values are set while the row is still detached, so the row enters Rows with every field
      // already filled.
      TColumnsRow ColumnsRowNew1 = this.NewColumnsRow();
      ColumnsRowNew1.CatalogName = CatalogName;
      ColumnsRowNew1.SchemaName = SchemaName;
      ColumnsRowNew1.TableName = TableName;
      ColumnsRowNew1.ColumnName = ColumnName;
      ColumnsRowNew1.TypeName = TypeName;
      ColumnsRowNew1.Precision = Precision;
      ColumnsRowNew1.Scale = Scale;
      ColumnsRowNew1.Ordinal = Ordinal;
      ColumnsRowNew1.DefaultValue = DefaultValue;
      ColumnsRowNew1.IsNullable = IsNullable;
      ColumnsRowNew1.IsAutoIncrement = IsAutoIncrement;
      ColumnsRowNew1.MaxInline = MaxInline;
      ColumnsRowNew1.DbxDataType = DbxDataType;
      ColumnsRowNew1.IsFixedLength = IsFixedLength;
      ColumnsRowNew1.IsUnicode = IsUnicode;
      ColumnsRowNew1.IsLong = IsLong;
      ColumnsRowNew1.IsUnsigned = IsUnsigned;
      // Adding puts the filled row into Rows in the Added state.
      this.AddColumnsRow(ColumnsRowNew1);
    }
    
    /// <summary>
    /// DataTable calls this when it needs a new empty table of this class, as in Clone. Returning a
    /// plain DataTable here would break the cast in Clone.
    /// </summary>
    protected override DataTable CreateInstance() {
      return new TColumnsTable();
    }
    
    /// <summary>
    /// NewRow calls this with the builder that binds the row to this table, which is what makes
    /// each row created by NewRow a TColumnsRow.
    /// </summary>
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
      return new TColumnsRow(Builder);
    }
    
    /// <summary>
    /// Reports to DataTable the row type it creates, matching NewRowFromBuilder.
    /// </summary>
    protected override Type GetRowType() {
      return typeof(TColumnsRow);
    }
    
    /// <summary>
    /// Backs the indexer. Rows[Index] throws when Index lies outside 0 to Count - 1.
    /// </summary>
    protected TColumnsRow GetItem(int Index) {
      return ((TColumnsRow)(this.Rows[Index]));
    }
    
    /// <summary>
    /// Backs Count. It counts the entries of Rows, which can include rows in the Deleted state
    /// until changes are accepted.
    /// </summary>
    protected int GetCount() {
      return this.Rows.Count;
    }
    
    /// <summary>
    /// Creates the schema: each column is constructed with its name and CLR type, given a caption
    /// from resources, then added. The order of the Add calls fixes each column's position in
    /// Columns. The names used here must match the names InitVariables looks up, or the cached
    /// fields would be null after Clone.
    /// </summary>
    internal void InitClass() {
      this.FColumnCatalogName = new System.Data.DataColumn("CatalogName", typeof(string));
      // The caption is looked up by resource key through LoadResString, with
      // typeof(ZaldeTix.Units.DBXMetaDataReader) passed as the type to resolve it from. A caption
      // is display text; InitVariables and the indexer lookups by name use ColumnName, not the
      // caption.
      this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
      base.Columns.Add(this.FColumnCatalogName);
      this.FColumnSchemaName = new System.Data.DataColumn("SchemaName", typeof(string));
      this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
      base.Columns.Add(this.FColumnSchemaName);
      this.FColumnTableName = new System.Data.DataColumn("TableName", typeof(string));
      this.FColumnTableName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName");
      base.Columns.Add(this.FColumnTableName);
      this.FColumnColumnName = new System.Data.DataColumn("ColumnName", typeof(string));
      this.FColumnColumnName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SColumnName");
      base.Columns.Add(this.FColumnColumnName);
      this.FColumnTypeName = new System.Data.DataColumn("TypeName", typeof(string));
      this.FColumnTypeName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STypeName");
      base.Columns.Add(this.FColumnTypeName);
      // Precision, Scale, Ordinal, MaxInline and DbxDataType are int columns. Their row getters
      // unbox the stored object, so reading one that holds DBNull throws.
      this.FColumnPrecision = new System.Data.DataColumn("Precision", typeof(int));
      this.FColumnPrecision.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPrecision");
      base.Columns.Add(this.FColumnPrecision);
      this.FColumnScale = new System.Data.DataColumn("Scale", typeof(int));
      this.FColumnScale.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SScale");
      base.Columns.Add(this.FColumnScale);
      this.FColumnOrdinal = new System.Data.DataColumn("Ordinal", typeof(int));
      this.FColumnOrdinal.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SOrdinal");
      base.Columns.Add(this.FColumnOrdinal);
      this.FColumnDefaultValue = new System.Data.DataColumn("DefaultValue", typeof(string));
      this.FColumnDefaultValue.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDefaultValue");
      base.Columns.Add(this.FColumnDefaultValue);
      // The six flag columns starting here are bool. No default value is set for them or for the
      // ints, so a row made by NewColumnsRow holds DBNull in them until a value is assigned.
      this.FColumnIsNullable = new System.Data.DataColumn("IsNullable", typeof(bool));
      this.FColumnIsNullable.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsNullable");
      base.Columns.Add(this.FColumnIsNullable);
      this.FColumnIsAutoIncrement = new System.Data.DataColumn("IsAutoIncrement", typeof(bool));
      this.FColumnIsAutoIncrement.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsAutoIncrement");
      base.Columns.Add(this.FColumnIsAutoIncrement);
      this.FColumnMaxInline = new System.Data.DataColumn("MaxInline", typeof(int));
      this.FColumnMaxInline.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SMaxInline");
      base.Columns.Add(this.FColumnMaxInline);
      this.FColumnDbxDataType = new System.Data.DataColumn("DbxDataType", typeof(int));
      this.FColumnDbxDataType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDbxDataType");
      base.Columns.Add(this.FColumnDbxDataType);
      this.FColumnIsFixedLength = new System.Data.DataColumn("IsFixedLength", typeof(bool));
      this.FColumnIsFixedLength.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsFixedLength");
      base.Columns.Add(this.FColumnIsFixedLength);
      this.FColumnIsUnicode = new System.Data.DataColumn("IsUnicode", typeof(bool));
      this.FColumnIsUnicode.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnicode");
      base.Columns.Add(this.FColumnIsUnicode);
      this.FColumnIsLong = new System.Data.DataColumn("IsLong", typeof(bool));
      this.FColumnIsLong.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsLong");
      base.Columns.Add(this.FColumnIsLong);
      this.FColumnIsUnsigned = new System.Data.DataColumn("IsUnsigned", typeof(bool));
      this.FColumnIsUnsigned.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SIsUnsigned");
      base.Columns.Add(this.FColumnIsUnsigned);
    }
    
    /// <summary>
    /// Re-binds each cached field to the column with the same name in Columns and is used after
    /// Clone. A name with no matching column leaves its field null, and any typed access through
    /// that field then fails.
    /// </summary>
    internal void InitVariables() {
      this.FColumnCatalogName = base.Columns["CatalogName"];
      this.FColumnSchemaName = base.Columns["SchemaName"];
      this.FColumnTableName = base.Columns["TableName"];
      this.FColumnColumnName = base.Columns["ColumnName"];
      this.FColumnTypeName = base.Columns["TypeName"];
      this.FColumnPrecision = base.Columns["Precision"];
      this.FColumnScale = base.Columns["Scale"];
      this.FColumnOrdinal = base.Columns["Ordinal"];
      this.FColumnDefaultValue = base.Columns["DefaultValue"];
      this.FColumnIsNullable = base.Columns["IsNullable"];
      this.FColumnIsAutoIncrement = base.Columns["IsAutoIncrement"];
      this.FColumnMaxInline = base.Columns["MaxInline"];
      this.FColumnDbxDataType = base.Columns["DbxDataType"];
      this.FColumnIsFixedLength = base.Columns["IsFixedLength"];
      this.FColumnIsUnicode = base.Columns["IsUnicode"];
      this.FColumnIsLong = base.Columns["IsLong"];
      this.FColumnIsUnsigned = base.Columns["IsUnsigned"];
    }

    /// <summary>
    /// Browsable(false) keeps these properties out of designer property grids. They expose the
    /// cached column objects for use with the DataRow indexer and IsNull, as TColumnsRow does.
    /// </summary>
    [Browsable(false)]
    public System.Data.DataColumn CatalogNameColumn {
      get {
        return this.FColumnCatalogName;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn SchemaNameColumn {
      get {
        return this.FColumnSchemaName;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn TableNameColumn {
      get {
        return this.FColumnTableName;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn ColumnNameColumn {
      get {
        return this.FColumnColumnName;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn TypeNameColumn {
      get {
        return this.FColumnTypeName;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn PrecisionColumn {
      get {
        return this.FColumnPrecision;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn ScaleColumn {
      get {
        return this.FColumnScale;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn OrdinalColumn {
      get {
        return this.FColumnOrdinal;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn DefaultValueColumn {
      get {
        return this.FColumnDefaultValue;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn IsNullableColumn {
      get {
        return this.FColumnIsNullable;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn IsAutoIncrementColumn {
      get {
        return this.FColumnIsAutoIncrement;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn MaxInlineColumn {
      get {
        return this.FColumnMaxInline;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn DbxDataTypeColumn {
      get {
        return this.FColumnDbxDataType;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn IsFixedLengthColumn {
      get {
        return this.FColumnIsFixedLength;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn IsUnicodeColumn {
      get {
        return this.FColumnIsUnicode;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn IsLongColumn {
      get {
        return this.FColumnIsLong;
      }
    }
    
    [Browsable(false)]
    public System.Data.DataColumn IsUnsignedColumn {
      get {
        return this.FColumnIsUnsigned;
      }
    }
    
    /// <summary>
    /// Typed shortcuts over Rows: Count and the indexer below delegate to GetCount and GetItem.
    /// </summary>
    [Browsable(false)]
    public int Count {
      get {
        return this.GetCount();
      }
    }
    
    [Browsable(false)]
    public TColumnsRow this[int Index] {
      get {
        return this.GetItem(Index);
      }
    }
    
    /// <summary>
    /// Static constructor: forces the class constructor of ZaldeTix.Units.ADOTypedTableStorage to
    /// run before this type is first used. RunClassConstructor does nothing if that initializer has
    /// already run.
    /// </summary>
    static TColumnsTable() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
  /// <summary>
  ///Represents strongly named DataRow class.
  ///</summary>
  [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
	public class TColumnsRow : global::System.Data.DataRow
	{
		
    /// <summary>
    /// The owning table, cached as its typed class. Each typed accessor in this row reaches its
    /// column through it.
    /// </summary>
    internal TColumnsTable FTableColumns;

    /// <summary>
    /// Reached through TColumnsTable.NewRowFromBuilder. The builder ties the row to its table, so
    /// the base constructor sets Table, and the cast below succeeds only when that table is a
    /// TColumnsTable.
    /// </summary>
    public TColumnsRow(DataRowBuilder Builder) : 
    base(Builder) {
      this.FTableColumns = ((TColumnsTable)(this.Table));
    }

    /// <summary>
    /// Each IsXxxNull method tests whether its column holds DBNull. Call it before reading the
    /// matching property, whose cast throws on DBNull.
    /// </summary>
    public bool IsCatalogNameNull() {
      return this.IsNull(this.FTableColumns.CatalogNameColumn);
    }
    
    /// <summary>
    /// Each SetXxxNull method stores DBNull.Value. The columns accept it because none of them sets
    /// AllowDBNull to false.
    /// </summary>
    public void SetCatalogNameNull() {
      this[this.FTableColumns.CatalogNameColumn] = System.DBNull.Value;
    }
    
    public bool IsSchemaNameNull() {
      return this.IsNull(this.FTableColumns.SchemaNameColumn);
    }
    
    public void SetSchemaNameNull() {
      this[this.FTableColumns.SchemaNameColumn] = System.DBNull.Value;
    }
    
    public bool IsTableNameNull() {
      return this.IsNull(this.FTableColumns.TableNameColumn);
    }
    
    public void SetTableNameNull() {
      this[this.FTableColumns.TableNameColumn] = System.DBNull.Value;
    }
    
    public bool IsColumnNameNull() {
      return this.IsNull(this.FTableColumns.ColumnNameColumn);
    }
    
    public void SetColumnNameNull() {
      this[this.FTableColumns.ColumnNameColumn] = System.DBNull.Value;
    }
    
    public bool IsTypeNameNull() {
      return this.IsNull(this.FTableColumns.TypeNameColumn);
    }
    
    public void SetTypeNameNull() {
      this[this.FTableColumns.TypeNameColumn] = System.DBNull.Value;
    }
    
    public bool IsPrecisionNull() {
      return this.IsNull(this.FTableColumns.PrecisionColumn);
    }
    
    public void SetPrecisionNull() {
      this[this.FTableColumns.PrecisionColumn] = System.DBNull.Value;
    }
    
    public bool IsScaleNull() {
      return this.IsNull(this.FTableColumns.ScaleColumn);
    }
    
    public void SetScaleNull() {
      this[this.FTableColumns.ScaleColumn] = System.DBNull.Value;
    }
    
    public bool IsOrdinalNull() {
      return this.IsNull(this.FTableColumns.OrdinalColumn);
    }
    
    public void SetOrdinalNull() {
      this[this.FTableColumns.OrdinalColumn] = System.DBNull.Value;
    }
    
    public bool IsDefaultValueNull() {
      return this.IsNull(this.FTableColumns.DefaultValueColumn);
    }
    
    public void SetDefaultValueNull() {
      this[this.FTableColumns.DefaultValueColumn] = System.DBNull.Value;
    }
    
    public bool IsIsNullableNull() {
      return this.IsNull(this.FTableColumns.IsNullableColumn);
    }
    
    public void SetIsNullableNull() {
      this[this.FTableColumns.IsNullableColumn] = System.DBNull.Value;
    }
    
    public bool IsIsAutoIncrementNull() {
      return this.IsNull(this.FTableColumns.IsAutoIncrementColumn);
    }
    
    public void SetIsAutoIncrementNull() {
      this[this.FTableColumns.IsAutoIncrementColumn] = System.DBNull.Value;
    }
    
    public bool IsMaxInlineNull() {
      return this.IsNull(this.FTableColumns.MaxInlineColumn);
    }
    
    public void SetMaxInlineNull() {
      this[this.FTableColumns.MaxInlineColumn] = System.DBNull.Value;
    }
    
    public bool IsDbxDataTypeNull() {
      return this.IsNull(this.FTableColumns.DbxDataTypeColumn);
    }
    
    public void SetDbxDataTypeNull() {
      this[this.FTableColumns.DbxDataTypeColumn] = System.DBNull.Value;
    }
    
    public bool IsIsFixedLengthNull() {
      return this.IsNull(this.FTableColumns.IsFixedLengthColumn);
    }
    
    public void SetIsFixedLengthNull() {
      this[this.FTableColumns.IsFixedLengthColumn] = System.DBNull.Value;
    }
    
    public bool IsIsUnicodeNull() {
      return this.IsNull(this.FTableColumns.IsUnicodeColumn);
    }
    
    public void SetIsUnicodeNull() {
      this[this.FTableColumns.IsUnicodeColumn] = System.DBNull.Value;
    }
    
    public bool IsIsLongNull() {
      return this.IsNull(this.FTableColumns.IsLongColumn);
    }
    
    public void SetIsLongNull() {
      this[this.FTableColumns.IsLongColumn] = System.DBNull.Value;
    }
    
    public bool IsIsUnsignedNull() {
      return this.IsNull(this.FTableColumns.IsUnsignedColumn);
    }
    
    public void SetIsUnsignedNull() {
      this[this.FTableColumns.IsUnsignedColumn] = System.DBNull.Value;
    }
    
    /// <summary>
    /// The Get methods cast the stored object directly. For a DBNull value the string cast throws
    /// InvalidCastException rather than returning null.
    /// </summary>
    protected internal string GetCatalogName() {
      return ((string)(this[this.FTableColumns.CatalogNameColumn]));
    }

    /// <summary>
    /// The Set methods assign through the DataRow indexer, which checks the value against the
    /// column's type. On an unchanged row that is already in Rows, the assignment moves the row to
    /// the Modified state.
    /// </summary>
    protected internal void SetCatalogName(string NewValue) {
      this[this.FTableColumns.CatalogNameColumn] = NewValue;
    }

    protected internal string GetSchemaName() {
      return ((string)(this[this.FTableColumns.SchemaNameColumn]));
    }

    protected internal void SetSchemaName(string NewValue) {
      this[this.FTableColumns.SchemaNameColumn] = NewValue;
    }

    protected internal string GetTableName() {
      return ((string)(this[this.FTableColumns.TableNameColumn]));
    }

    protected internal void SetTableName(string NewValue) {
      this[this.FTableColumns.TableNameColumn] = NewValue;
    }

    protected internal string GetColumnName() {
      return ((string)(this[this.FTableColumns.ColumnNameColumn]));
    }

    protected internal void SetColumnName(string NewValue) {
      this[this.FTableColumns.ColumnNameColumn] = NewValue;
    }

    protected internal string GetTypeName() {
      return ((string)(this[this.FTableColumns.TypeNameColumn]));
    }

    protected internal void SetTypeName(string NewValue) {
      this[this.FTableColumns.TypeNameColumn] = NewValue;
    }

    /// <summary>
    /// Unboxes to int, so a DBNull value throws and IsPrecisionNull is the guard. The same holds
    /// for the other int getters below.
    /// </summary>
    protected internal int GetPrecision() {
      return ((int)(this[this.FTableColumns.PrecisionColumn]));
    }

    protected internal void SetPrecision(int NewValue) {
      this[this.FTableColumns.PrecisionColumn] = NewValue;
    }

    protected internal int GetScale() {
      return ((int)(this[this.FTableColumns.ScaleColumn]));
    }

    protected internal void SetScale(int NewValue) {
      this[this.FTableColumns.ScaleColumn] = NewValue;
    }

    protected internal int GetOrdinal() {
      return ((int)(this[this.FTableColumns.OrdinalColumn]));
    }

    protected internal void SetOrdinal(int NewValue) {
      this[this.FTableColumns.OrdinalColumn] = NewValue;
    }

    protected internal string GetDefaultValue() {
      return ((string)(this[this.FTableColumns.DefaultValueColumn]));
    }

    protected internal void SetDefaultValue(string NewValue) {
      this[this.FTableColumns.DefaultValueColumn] = NewValue;
    }

    /// <summary>
    /// The bool flags follow the same pattern: unboxing DBNull throws, so a flag left unset on a
    /// row from NewColumnsRow cannot be read until it has a value.
    /// </summary>
    protected internal bool GetIsNullable() {
      return ((bool)(this[this.FTableColumns.IsNullableColumn]));
    }

    protected internal void SetIsNullable(bool NewValue) {
      this[this.FTableColumns.IsNullableColumn] = NewValue;
    }

    protected internal bool GetIsAutoIncrement() {
      return ((bool)(this[this.FTableColumns.IsAutoIncrementColumn]));
    }

    protected internal void SetIsAutoIncrement(bool NewValue) {
      this[this.FTableColumns.IsAutoIncrementColumn] = NewValue;
    }

    protected internal int GetMaxInline() {
      return ((int)(this[this.FTableColumns.MaxInlineColumn]));
    }

    protected internal void SetMaxInline(int NewValue) {
      this[this.FTableColumns.MaxInlineColumn] = NewValue;
    }

    protected internal int GetDbxDataType() {
      return ((int)(this[this.FTableColumns.DbxDataTypeColumn]));
    }

    protected internal void SetDbxDataType(int NewValue) {
      this[this.FTableColumns.DbxDataTypeColumn] = NewValue;
    }

    protected internal bool GetIsFixedLength() {
      return ((bool)(this[this.FTableColumns.IsFixedLengthColumn]));
    }

    protected internal void SetIsFixedLength(bool NewValue) {
      this[this.FTableColumns.IsFixedLengthColumn] = NewValue;
    }

    protected internal bool GetIsUnicode() {
      return ((bool)(this[this.FTableColumns.IsUnicodeColumn]));
    }

    protected internal void SetIsUnicode(bool NewValue) {
      this[this.FTableColumns.IsUnicodeColumn] = NewValue;
    }

    protected internal bool GetIsLong() {
      return ((bool)(this[this.FTableColumns.IsLongColumn]));
    }

    protected internal void SetIsLong(bool NewValue) {
      this[this.FTableColumns.IsLongColumn] = NewValue;
    }

    protected internal bool GetIsUnsigned() {
      return ((bool)(this[this.FTableColumns.IsUnsignedColumn]));
    }

    protected internal void SetIsUnsigned(bool NewValue) {
      this[this.FTableColumns.IsUnsignedColumn] = NewValue;
    }

    /// <summary>
    /// Public typed properties. Each get and set delegates to its protected internal Get/Set pair,
    /// so those pair methods are the single place where each value is read and stored.
    /// </summary>
    [Browsable(false)]
    public string CatalogName {
      get {
        return this.GetCatalogName();
      }
      set {
        this.SetCatalogName(value);
      }
    }
    
    [Browsable(false)]
    public string SchemaName {
      get {
        return this.GetSchemaName();
      }
      set {
        this.SetSchemaName(value);
      }
    }
    
    [Browsable(false)]
    public string TableName {
      get {
        return this.GetTableName();
      }
      set {
        this.SetTableName(value);
      }
    }
    
    [Browsable(false)]
    public string ColumnName {
      get {
        return this.GetColumnName();
      }
      set {
        this.SetColumnName(value);
      }
    }
    
    [Browsable(false)]
    public string TypeName {
      get {
        return this.GetTypeName();
      }
      set {
        this.SetTypeName(value);
      }
    }
    
    /// <summary>
    /// Precision, Scale and Ordinal are plain ints with no range checks here, so any int is stored
    /// as given.
    /// </summary>
    [Browsable(false)]
    public int Precision {
      get {
        return this.GetPrecision();
      }
      set {
        this.SetPrecision(value);
      }
    }
    
    [Browsable(false)]
    public int Scale {
      get {
        return this.GetScale();
      }
      set {
        this.SetScale(value);
      }
    }
    
    [Browsable(false)]
    public int Ordinal {
      get {
        return this.GetOrdinal();
      }
      set {
        this.SetOrdinal(value);
      }
    }
    
    [Browsable(false)]
    public string DefaultValue {
      get {
        return this.GetDefaultValue();
      }
      set {
        this.SetDefaultValue(value);
      }
    }
    
    /// <summary>
    /// Flags read as bool and throw on DBNull, as described for the Get methods. A null flag has to
    /// be tested with IsIsNullableNull and its siblings.
    /// </summary>
    [Browsable(false)]
    public bool IsNullable {
      get {
        return this.GetIsNullable();
      }
      set {
        this.SetIsNullable(value);
      }
    }
    
    [Browsable(false)]
    public bool IsAutoIncrement {
      get {
        return this.GetIsAutoIncrement();
      }
      set {
        this.SetIsAutoIncrement(value);
      }
    }
    
    [Browsable(false)]
    public int MaxInline {
      get {
        return this.GetMaxInline();
      }
      set {
        this.SetMaxInline(value);
      }
    }
    
    [Browsable(false)]
    public int DbxDataType {
      get {
        return this.GetDbxDataType();
      }
      set {
        this.SetDbxDataType(value);
      }
    }
    
    [Browsable(false)]
    public bool IsFixedLength {
      get {
        return this.GetIsFixedLength();
      }
      set {
        this.SetIsFixedLength(value);
      }
    }
    
    [Browsable(false)]
    public bool IsUnicode {
      get {
        return this.GetIsUnicode();
      }
      set {
        this.SetIsUnicode(value);
      }
    }
    
    [Browsable(false)]
    public bool IsLong {
      get {
        return this.GetIsLong();
      }
      set {
        this.SetIsLong(value);
      }
    }
    
    [Browsable(false)]
    public bool IsUnsigned {
      get {
        return this.GetIsUnsigned();
      }
      set {
        this.SetIsUnsigned(value);
      }
    }

    /// <summary>
    /// Same forced initialization as in TColumnsTable, so the shared initializer runs whichever of
    /// the two classes is used first.
    /// </summary>
    static TColumnsRow() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
}
