/*
 * Typed ADO.NET DataTable and DataRow classes for catalog metadata: a row type for
 * stored-procedure parameter records bound to TOdbcProcedureParametersTable, and table/row pairs
 * for packages and for package procedures. Each table builds its named, string-typed columns in
 * InitClass and keeps them in fields. Each row caches its owning table in its constructor and
 * reads or writes cells through that table's column properties, casting each cell to a CLR type.
 * NewRowFromBuilder is how DataTable.NewRow produces the typed row, so rows must be created
 * through their table. Every class's static constructor first forces the ADOTypedTableStorage
 * class constructor to run.
 */
namespace ZaldeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Data;
	using System.Collections;
	using ZaldeTix.Units;

	/// <summary>
	/// Strongly typed row over a TOdbcProcedureParametersTable. Each column has a protected Get/Set
	/// pair, a public property that forwards to that pair, and a public IsXNull/SetXNull pair.
	/// Callers should test IsXNull before reading any property, because DBNull cannot be cast to
	/// the property type.
	/// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TOdbcProcedureParametersRow : DataRow {
		/// <summary>
		/// Set once in the constructor. It becomes null if the row belongs to a table of another
		/// type, and then every accessor here throws NullReferenceException.
		/// </summary>
		internal TOdbcProcedureParametersTable FOdbcTableProcedureParameters;
		
		/// <summary>
		/// Reads the cell through the column object the table exposes rather than by name, so the
		/// lookup does not depend on the column's name. A DBNull cell makes the string cast throw
		/// InvalidCastException, so check IsCatalogNameNull first.
		/// </summary>
		protected internal string GetCatalogName() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.CatalogNameColumn]));
			return Result;
		}
		
		/// <summary>
		/// Plain indexer assignment. The DataRow raises its change events and records a proposed or
		/// current version under the usual edit rules; nothing is validated here.
		/// </summary>
		protected internal void SetCatalogName(string NewValue) {
			this[this.FOdbcTableProcedureParameters.CatalogNameColumn] = NewValue;
		}
		
		protected internal string GetSchemaName() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.SchemaNameColumn]));
			return Result;
		}
		
		protected internal void SetSchemaName(string NewValue) {
			this[this.FOdbcTableProcedureParameters.SchemaNameColumn] = NewValue;
		}
		
		protected internal string GetProcedureName() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.ProcedureNameColumn]));
			return Result;
		}
		
		protected internal void SetProcedureName(string NewValue) {
			this[this.FOdbcTableProcedureParameters.ProcedureNameColumn] = NewValue;
		}
		
		protected internal string GetParameterName() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.ParameterNameColumn]));
			return Result;
		}
		
		protected internal void SetParameterName(string NewValue) {
			this[this.FOdbcTableProcedureParameters.ParameterNameColumn] = NewValue;
		}
		
		/// <summary>
		/// The unboxing cast needs the stored object to be a boxed Int16 exactly. A cell holding an
		/// Int32 or Decimal would throw InvalidCastException even if the number fits in a short.
		/// </summary>
		protected internal short GetColumnType() {
			short Result = ((short)(this[this.FOdbcTableProcedureParameters.ColumnTypeColumn]));
			return Result;
		}
		
		protected internal void SetColumnType(short NewValue) {
			this[this.FOdbcTableProcedureParameters.ColumnTypeColumn] = NewValue;
		}
		
		protected internal short GetDataType() {
			short Result = ((short)(this[this.FOdbcTableProcedureParameters.DataTypeColumn]));
			return Result;
		}
		
		protected internal void SetDataType(short NewValue) {
			this[this.FOdbcTableProcedureParameters.DataTypeColumn] = NewValue;
		}
		
		protected internal string GetTypeName() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.TypeNameColumn]));
			return Result;
		}
		
		protected internal void SetTypeName(string NewValue) {
			this[this.FOdbcTableProcedureParameters.TypeNameColumn] = NewValue;
		}
		
		/// <summary>
		/// Unboxes to int, so the cell must hold a boxed Int32. As with the other getters, a DBNull
		/// cell throws rather than returning 0.
		/// </summary>
		protected internal int GetPrecision() {
			int Result = ((int)(this[this.FOdbcTableProcedureParameters.PrecisionColumn]));
			return Result;
		}
		
		protected internal void SetPrecision(int NewValue) {
			this[this.FOdbcTableProcedureParameters.PrecisionColumn] = NewValue;
		}
		
		protected internal int GetBufferLength() {
			int Result = ((int)(this[this.FOdbcTableProcedureParameters.BufferLengthColumn]));
			return Result;
		}
		
		protected internal void SetBufferLength(int NewValue) {
			this[this.FOdbcTableProcedureParameters.BufferLengthColumn] = NewValue;
		}
		
		protected internal short GetScale() {
			short Result = ((short)(this[this.FOdbcTableProcedureParameters.ScaleColumn]));
			return Result;
		}
		
		protected internal void SetScale(short NewValue) {
			this[this.FOdbcTableProcedureParameters.ScaleColumn] = NewValue;
		}
		
		protected internal short GetNumPrecRadix() {
			short Result = ((short)(this[this.FOdbcTableProcedureParameters.NumPrecRadixColumn]));
			return Result;
		}
		
		protected internal void SetNumPrecRadix(short NewValue) {
			this[this.FOdbcTableProcedureParameters.NumPrecRadixColumn] = NewValue;
		}
		
		protected internal short GetNullable() {
			short Result = ((short)(this[this.FOdbcTableProcedureParameters.NullableColumn]));
			return Result;
		}
		
		protected internal void SetNullable(short NewValue) {
			this[this.FOdbcTableProcedureParameters.NullableColumn] = NewValue;
		}
		
		protected internal string GetRemarks() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.RemarksColumn]));
			return Result;
		}
		
		protected internal void SetRemarks(string NewValue) {
			this[this.FOdbcTableProcedureParameters.RemarksColumn] = NewValue;
		}
		
		protected internal string GetColumnDef() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.ColumnDefColumn]));
			return Result;
		}
		
		protected internal void SetColumnDef(string NewValue) {
			this[this.FOdbcTableProcedureParameters.ColumnDefColumn] = NewValue;
		}
		
		/// <summary>
		/// Same short unboxing rule as GetColumnType. This column is separate from DataType and
		/// DbxDataType, and the three are read and written independently.
		/// </summary>
		protected internal short GetSQLDataType() {
			short Result = ((short)(this[this.FOdbcTableProcedureParameters.SQLDataTypeColumn]));
			return Result;
		}
		
		protected internal void SetSQLDataType(short NewValue) {
			this[this.FOdbcTableProcedureParameters.SQLDataTypeColumn] = NewValue;
		}
		
		protected internal short GetSQLDateTimeSub() {
			short Result = ((short)(this[this.FOdbcTableProcedureParameters.SQLDateTimeSubColumn]));
			return Result;
		}
		
		protected internal void SetSQLDateTimeSub(short NewValue) {
			this[this.FOdbcTableProcedureParameters.SQLDateTimeSubColumn] = NewValue;
		}
		
		protected internal int GetCharOctetLength() {
			int Result = ((int)(this[this.FOdbcTableProcedureParameters.CharOctetLengthColumn]));
			return Result;
		}
		
		protected internal void SetCharOctetLength(int NewValue) {
			this[this.FOdbcTableProcedureParameters.CharOctetLengthColumn] = NewValue;
		}
		
		protected internal int GetOrdinal() {
			int Result = ((int)(this[this.FOdbcTableProcedureParameters.OrdinalColumn]));
			return Result;
		}
		
		protected internal void SetOrdinal(int NewValue) {
			this[this.FOdbcTableProcedureParameters.OrdinalColumn] = NewValue;
		}
		
		protected internal string GetIsNullable() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.IsNullableColumn]));
			return Result;
		}
		
		protected internal void SetIsNullable(string NewValue) {
			this[this.FOdbcTableProcedureParameters.IsNullableColumn] = NewValue;
		}
		
		/// <summary>
		/// Unlike the two other type-code columns, DbxDataType is read as int, not short. A caller
		/// copying values between them must convert explicitly.
		/// </summary>
		protected internal int GetDbxDataType() {
			int Result = ((int)(this[this.FOdbcTableProcedureParameters.DbxDataTypeColumn]));
			return Result;
		}
		
		protected internal void SetDbxDataType(int NewValue) {
			this[this.FOdbcTableProcedureParameters.DbxDataTypeColumn] = NewValue;
		}
		
		protected internal string GetParameterMode() {
			string Result = ((string)(this[this.FOdbcTableProcedureParameters.ParameterModeColumn]));
			return Result;
		}
		
		protected internal void SetParameterMode(string NewValue) {
			this[this.FOdbcTableProcedureParameters.ParameterModeColumn] = NewValue;
		}
		
		/// <summary>
		/// Unboxes to bool. A DBNull cell throws instead of yielding false, so callers needing a
		/// default must test IsIsFixedLengthNull first.
		/// </summary>
		protected internal bool GetIsFixedLength() {
			bool Result = ((bool)(this[this.FOdbcTableProcedureParameters.IsFixedLengthColumn]));
			return Result;
		}
		
		protected internal void SetIsFixedLength(bool NewValue) {
			this[this.FOdbcTableProcedureParameters.IsFixedLengthColumn] = NewValue;
		}
		
		/// <summary>
		/// DataRow gives no public constructor path. The table's NewRowFromBuilder supplies the
		/// builder, which is why Table is already set when the 'as' cast caches it here.
		/// </summary>
		public TOdbcProcedureParametersRow(DataRowBuilder Builder) : 
				base(Builder) {
			this.FOdbcTableProcedureParameters = (this.Table as TOdbcProcedureParametersTable);
		}
		
		/// <summary>
		/// DataRow.IsNull returns true only for a DBNull cell. It is the guard to use before
		/// GetCatalogName or the CatalogName property.
		/// </summary>
		public bool IsCatalogNameNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.CatalogNameColumn);
			return Result;
		}
		
		/// <summary>
		/// Stores DBNull.Value explicitly. After this, reading CatalogName throws until a string is
		/// written back.
		/// </summary>
		public void SetCatalogNameNull() {
			this[this.FOdbcTableProcedureParameters.CatalogNameColumn] = System.DBNull.Value;
		}
		
		public bool IsSchemaNameNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.SchemaNameColumn);
			return Result;
		}
		
		public void SetSchemaNameNull() {
			this[this.FOdbcTableProcedureParameters.SchemaNameColumn] = System.DBNull.Value;
		}
		
		public bool IsProcedureNameNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.ProcedureNameColumn);
			return Result;
		}
		
		public void SetProcedureNameNull() {
			this[this.FOdbcTableProcedureParameters.ProcedureNameColumn] = System.DBNull.Value;
		}
		
		public bool IsParameterNameNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.ParameterNameColumn);
			return Result;
		}
		
		public void SetParameterNameNull() {
			this[this.FOdbcTableProcedureParameters.ParameterNameColumn] = System.DBNull.Value;
		}
		
		public bool IsColumnTypeNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.ColumnTypeColumn);
			return Result;
		}
		
		public void SetColumnTypeNull() {
			this[this.FOdbcTableProcedureParameters.ColumnTypeColumn] = System.DBNull.Value;
		}
		
		public bool IsDataTypeNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.DataTypeColumn);
			return Result;
		}
		
		public void SetDataTypeNull() {
			this[this.FOdbcTableProcedureParameters.DataTypeColumn] = System.DBNull.Value;
		}
		
		public bool IsTypeNameNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.TypeNameColumn);
			return Result;
		}
		
		public void SetTypeNameNull() {
			this[this.FOdbcTableProcedureParameters.TypeNameColumn] = System.DBNull.Value;
		}
		
		public bool IsPrecisionNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.PrecisionColumn);
			return Result;
		}
		
		public void SetPrecisionNull() {
			this[this.FOdbcTableProcedureParameters.PrecisionColumn] = System.DBNull.Value;
		}
		
		public bool IsBufferLengthNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.BufferLengthColumn);
			return Result;
		}
		
		public void SetBufferLengthNull() {
			this[this.FOdbcTableProcedureParameters.BufferLengthColumn] = System.DBNull.Value;
		}
		
		public bool IsScaleNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.ScaleColumn);
			return Result;
		}
		
		public void SetScaleNull() {
			this[this.FOdbcTableProcedureParameters.ScaleColumn] = System.DBNull.Value;
		}
		
		public bool IsNumPrecRadixNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.NumPrecRadixColumn);
			return Result;
		}
		
		public void SetNumPrecRadixNull() {
			this[this.FOdbcTableProcedureParameters.NumPrecRadixColumn] = System.DBNull.Value;
		}
		
		/// <summary>
		/// Tests the short Nullable column. IsIsNullableNull further down tests the separate string
		/// column IsNullable, and the two are never kept in step here.
		/// </summary>
		public bool IsNullableNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.NullableColumn);
			return Result;
		}
		
		public void SetNullableNull() {
			this[this.FOdbcTableProcedureParameters.NullableColumn] = System.DBNull.Value;
		}
		
		public bool IsRemarksNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.RemarksColumn);
			return Result;
		}
		
		public void SetRemarksNull() {
			this[this.FOdbcTableProcedureParameters.RemarksColumn] = System.DBNull.Value;
		}
		
		public bool IsColumnDefNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.ColumnDefColumn);
			return Result;
		}
		
		public void SetColumnDefNull() {
			this[this.FOdbcTableProcedureParameters.ColumnDefColumn] = System.DBNull.Value;
		}
		
		public bool IsSQLDataTypeNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.SQLDataTypeColumn);
			return Result;
		}
		
		public void SetSQLDataTypeNull() {
			this[this.FOdbcTableProcedureParameters.SQLDataTypeColumn] = System.DBNull.Value;
		}
		
		public bool IsSQLDateTimeSubNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.SQLDateTimeSubColumn);
			return Result;
		}
		
		public void SetSQLDateTimeSubNull() {
			this[this.FOdbcTableProcedureParameters.SQLDateTimeSubColumn] = System.DBNull.Value;
		}
		
		public bool IsCharOctetLengthNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.CharOctetLengthColumn);
			return Result;
		}
		
		public void SetCharOctetLengthNull() {
			this[this.FOdbcTableProcedureParameters.CharOctetLengthColumn] = System.DBNull.Value;
		}
		
		public bool IsOrdinalNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.OrdinalColumn);
			return Result;
		}
		
		public void SetOrdinalNull() {
			this[this.FOdbcTableProcedureParameters.OrdinalColumn] = System.DBNull.Value;
		}
		
		/// <summary>
		/// Null test for the string IsNullable column, distinct from the short Nullable column
		/// handled by IsNullableNull.
		/// </summary>
		public bool IsIsNullableNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.IsNullableColumn);
			return Result;
		}
		
		public void SetIsNullableNull() {
			this[this.FOdbcTableProcedureParameters.IsNullableColumn] = System.DBNull.Value;
		}
		
		public bool IsDbxDataTypeNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.DbxDataTypeColumn);
			return Result;
		}
		
		public void SetDbxDataTypeNull() {
			this[this.FOdbcTableProcedureParameters.DbxDataTypeColumn] = System.DBNull.Value;
		}
		
		public bool IsParameterModeNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.ParameterModeColumn);
			return Result;
		}
		
		public void SetParameterModeNull() {
			this[this.FOdbcTableProcedureParameters.ParameterModeColumn] = System.DBNull.Value;
		}
		
		/// <summary>
		/// Guard for the bool IsFixedLength property, whose getter cannot represent a missing
		/// value.
		/// </summary>
		public bool IsIsFixedLengthNull() {
			bool Result = this.IsNull(this.FOdbcTableProcedureParameters.IsFixedLengthColumn);
			return Result;
		}
		
		public void SetIsFixedLengthNull() {
			this[this.FOdbcTableProcedureParameters.IsFixedLengthColumn] = System.DBNull.Value;
		}
		
		/// <summary>
		/// Browsable(false) hides these forwarding properties from designer property grids. The
		/// getter and setter add no logic beyond the Get/Set methods above.
		/// </summary>
		[Browsable(false)]
		public string CatalogName {
			get {
				string Result = this.GetCatalogName();
				return Result;
			}
			set {
				this.SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName {
			get {
				string Result = this.GetSchemaName();
				return Result;
			}
			set {
				this.SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string ProcedureName {
			get {
				string Result = this.GetProcedureName();
				return Result;
			}
			set {
				this.SetProcedureName(value);
			}
		}
		
		[Browsable(false)]
		public string ParameterName {
			get {
				string Result = this.GetParameterName();
				return Result;
			}
			set {
				this.SetParameterName(value);
			}
		}
		
		[Browsable(false)]
		public short ColumnType {
			get {
				short Result = this.GetColumnType();
				return Result;
			}
			set {
				this.SetColumnType(value);
			}
		}
		
		[Browsable(false)]
		public short DataType {
			get {
				short Result = this.GetDataType();
				return Result;
			}
			set {
				this.SetDataType(value);
			}
		}
		
		[Browsable(false)]
		public string TypeName {
			get {
				string Result = this.GetTypeName();
				return Result;
			}
			set {
				this.SetTypeName(value);
			}
		}
		
		[Browsable(false)]
		public int Precision {
			get {
				int Result = this.GetPrecision();
				return Result;
			}
			set {
				this.SetPrecision(value);
			}
		}
		
		[Browsable(false)]
		public int BufferLength {
			get {
				int Result = this.GetBufferLength();
				return Result;
			}
			set {
				this.SetBufferLength(value);
			}
		}
		
		[Browsable(false)]
		public short Scale {
			get {
				short Result = this.GetScale();
				return Result;
			}
			set {
				this.SetScale(value);
			}
		}
		
		[Browsable(false)]
		public short NumPrecRadix {
			get {
				short Result = this.GetNumPrecRadix();
				return Result;
			}
			set {
				this.SetNumPrecRadix(value);
			}
		}
		
		/// <summary>
		/// Short-typed Nullable, not to be confused with the string-typed IsNullable property
		/// below. Both map to different columns.
		/// </summary>
		[Browsable(false)]
		public short Nullable {
			get {
				short Result = this.GetNullable();
				return Result;
			}
			set {
				this.SetNullable(value);
			}
		}
		
		[Browsable(false)]
		public string Remarks {
			get {
				string Result = this.GetRemarks();
				return Result;
			}
			set {
				this.SetRemarks(value);
			}
		}
		
		[Browsable(false)]
		public string ColumnDef {
			get {
				string Result = this.GetColumnDef();
				return Result;
			}
			set {
				this.SetColumnDef(value);
			}
		}
		
		[Browsable(false)]
		public short SQLDataType {
			get {
				short Result = this.GetSQLDataType();
				return Result;
			}
			set {
				this.SetSQLDataType(value);
			}
		}
		
		[Browsable(false)]
		public short SQLDateTimeSub {
			get {
				short Result = this.GetSQLDateTimeSub();
				return Result;
			}
			set {
				this.SetSQLDateTimeSub(value);
			}
		}
		
		[Browsable(false)]
		public int CharOctetLength {
			get {
				int Result = this.GetCharOctetLength();
				return Result;
			}
			set {
				this.SetCharOctetLength(value);
			}
		}
		
		/// <summary>
		/// Ordinal is read as int. Nothing here checks that parameter ordinals are unique or
		/// contiguous.
		/// </summary>
		[Browsable(false)]
		public int Ordinal {
			get {
				int Result = this.GetOrdinal();
				return Result;
			}
			set {
				this.SetOrdinal(value);
			}
		}
		
		[Browsable(false)]
		public string IsNullable {
			get {
				string Result = this.GetIsNullable();
				return Result;
			}
			set {
				this.SetIsNullable(value);
			}
		}
		
		[Browsable(false)]
		public int DbxDataType {
			get {
				int Result = this.GetDbxDataType();
				return Result;
			}
			set {
				this.SetDbxDataType(value);
			}
		}
		
		[Browsable(false)]
		public string ParameterMode {
			get {
				string Result = this.GetParameterMode();
				return Result;
			}
			set {
				this.SetParameterMode(value);
			}
		}
		
		[Browsable(false)]
		public bool IsFixedLength {
			get {
				bool Result = this.GetIsFixedLength();
				return Result;
			}
			set {
				this.SetIsFixedLength(value);
			}
		}
		/// <summary>
		/// Runs before the first access to any static member or the first instance of this row
		/// type, and makes sure the ADOTypedTableStorage type initializer has already executed.
		/// </summary>
		static TOdbcProcedureParametersRow() {
			RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
}
}

	/// <summary>
	/// Typed table with three string columns: CatalogName, SchemaName and PackageName, at ordinals
	/// 0, 1 and 2 in that order. Rows are TPackagesRow instances made through NewRowFromBuilder.
	/// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackagesTable : DataTable {
		/// <summary>
		/// Column fields are filled by InitClass at construction and re-bound by InitVariables
		/// after Clone. The row class reads cells through these fields via the *Column properties.
		/// </summary>
		internal DataColumn FColumnCatalogName;
		
		internal DataColumn FColumnSchemaName;
		
		internal DataColumn FColumnPackageName;
		
		/// <summary>
		/// The table name is set before the columns. BeginInit/EndInit bracket InitClass so the
		/// column additions are treated as one initialization block.
		/// </summary>
		public TPackagesTable() {
			this.TableName = "Packages";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}
		
		/// <summary>
		/// base.Clone builds the copy through CreateInstance and copies the schema into it. The
		/// clone's column fields are then re-read by name so they refer to columns actually in the
		/// clone's Columns collection. The 'as' cast yields null only if CreateInstance were
		/// changed to return another type.
		/// </summary>
		public override DataTable Clone() {
			TPackagesTable cln = (base.Clone() as TPackagesTable);
			cln.InitVariables();
			return cln;
		}
		
		/// <summary>
		/// NewRow routes through NewRowFromBuilder, so the result is a detached TPackagesRow. It is
		/// not yet in Rows until AddPackagesRow is called.
		/// </summary>
		public TPackagesRow NewPackagesRow() {
			TPackagesRow Result = (this.NewRow() as TPackagesRow);
			return Result;
		}
		
		/// <summary>
		/// Removes the row from the collection outright. Unlike DataRow.Delete, no row is left
		/// behind in the Deleted state for change tracking.
		/// </summary>
		public void RemovePackagesRow(TPackagesRow Row) {
			this.Rows.Remove(Row);
		}
		
		/// <summary>
		/// DataTable does not implement IEnumerable. This public method still lets foreach iterate
		/// the table by the C# GetEnumerator pattern, yielding each row as object in collection
		/// order.
		/// </summary>
		public virtual IEnumerator GetEnumerator() {
			IEnumerator Result = this.Rows.GetEnumerator();
			return Result;
		}
		
		/// <summary>
		/// Rows.Add rejects a row that already belongs to another table, so rows must come from
		/// this table's NewPackagesRow.
		/// </summary>
		public void AddPackagesRow(TPackagesRow Row) {
			this.Rows.Add(Row);
		}
		
		/// <summary>
		/// Creates, fills and attaches a row in one call. The values are assigned before the row is
		/// added, so they land as the row's first values rather than as an edit of an attached row.
		/// </summary>
		public void AddPackagesRow(string CatalogName, string SchemaName, string PackageName) {
			TPackagesRow rowTPackagesRow = this.NewPackagesRow();
			rowTPackagesRow.CatalogName = CatalogName;
			rowTPackagesRow.SchemaName = SchemaName;
			rowTPackagesRow.PackageName = PackageName;
			this.AddPackagesRow(rowTPackagesRow);
		}
		
		/// <summary>
		/// DataTable uses this factory when it needs a new table of the same kind, as in Clone.
		/// Returning the concrete type keeps clones typed.
		/// </summary>
		protected override DataTable CreateInstance() {
			DataTable Result = new TPackagesTable();
			return Result;
		}
		
		/// <summary>
		/// The hook behind NewRow and row loading. It makes every row created by this table a
		/// TPackagesRow, which the typed indexer and NewPackagesRow rely on.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
			DataRow Result = new TPackagesRow(Builder);
			return Result;
		}
		
		/// <summary>
		/// Reports the row type so DataTable's internal row creation and arrays use TPackagesRow.
		/// </summary>
		protected override Type GetRowType() {
			Type Result = typeof(TPackagesRow);
			return Result;
		}
		
		/// <summary>
		/// Rows[Index] throws IndexOutOfRangeException for an index outside 0..Count-1. For
		/// example, with 2 rows, index 2 throws rather than returning null.
		/// </summary>
		protected TPackagesRow GetItem(int Index) {
			TPackagesRow Result = (this.Rows[Index] as TPackagesRow);
			return Result;
		}
		
		/// <summary>
		/// Counts every row in the collection, including rows in the Deleted state that have not
		/// been accepted yet.
		/// </summary>
		protected int GetCount() {
			int Result = this.Rows.Count;
			return Result;
		}
		
		/// <summary>
		/// Column names here are the keys InitVariables looks up, so a rename must change both
		/// places. Captions come from DBXCommonResStrs resource strings, not from the names. Add
		/// order fixes the ordinals.
		/// </summary>
		internal void InitClass() {
			this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
			this.FColumnCatalogName.Caption = DBXCommonResStrs.SCatalogName;
			this.Columns.Add(this.FColumnCatalogName);
			this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
			this.FColumnSchemaName.Caption = DBXCommonResStrs.SSchemaName;
			this.Columns.Add(this.FColumnSchemaName);
			this.FColumnPackageName = new DataColumn("PackageName", typeof(string));
			this.FColumnPackageName.Caption = DBXCommonResStrs.SPackageName;
			this.Columns.Add(this.FColumnPackageName);
		}
		
		/// <summary>
		/// Re-binds each field by name. A name missing from Columns would leave that field null,
		/// and the matching row accessors would then throw.
		/// </summary>
		internal void InitVariables() {
			this.FColumnCatalogName = this.Columns["CatalogName"];
			this.FColumnSchemaName = this.Columns["SchemaName"];
			this.FColumnPackageName = this.Columns["PackageName"];
		}
		
		/// <summary>
		/// Exposes the column object the row class indexes with. It returns the field as currently
		/// bound, so after Clone it reflects InitVariables.
		/// </summary>
		[Browsable(false)]
		public DataColumn CatalogNameColumn {
			get {
				DataColumn Result = this.FColumnCatalogName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn SchemaNameColumn {
			get {
				DataColumn Result = this.FColumnSchemaName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn PackageNameColumn {
			get {
				DataColumn Result = this.FColumnPackageName;
				return Result;
			}
		}
		
		/// <summary>
		/// Forwards to GetCount. It is the same value as Rows.Count, typed for callers that treat
		/// the table as a list.
		/// </summary>
		[Browsable(false)]
		public int Count {
			get {
				int Result = this.GetCount();
				return Result;
			}
		}
		
		/// <summary>
		/// Typed positional access with GetItem's bounds rule. Index 0 is the first row in
		/// collection order, not by any key.
		/// </summary>
		[Browsable(false)]
		public TPackagesRow this[int Index] {
			get {
				TPackagesRow Result = this.GetItem(Index);
				return Result;
			}
		}
		/// <summary>
		/// Same ordering guarantee as in the row class: the ADOTypedTableStorage type initializer
		/// has run before this table type is used.
		/// </summary>
		static TPackagesTable() {
			RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
}
}

	/// <summary>
	/// Typed row for TPackagesTable with three string cells. Its getters throw on DBNull, so use
	/// the IsXNull checks first.
	/// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackagesRow : DataRow {
		/// <summary>
		/// Owning table, cached by an 'as' cast. It is null if the row came from a table of another
		/// type, and then every accessor throws NullReferenceException.
		/// </summary>
		internal TPackagesTable FTablePackages;
		
		/// <summary>
		/// Called only through the table's NewRowFromBuilder, so Table is already set when it is
		/// cached.
		/// </summary>
		public TPackagesRow(DataRowBuilder Builder) : 
				base(Builder) {
			this.FTablePackages = (this.Table as TPackagesTable);
		}
		
		/// <summary>
		/// True only for a DBNull cell. It guards GetCatalogName, whose string cast would otherwise
		/// throw.
		/// </summary>
		public bool IsCatalogNameNull() {
			bool Result = this.IsNull(this.FTablePackages.CatalogNameColumn);
			return Result;
		}
		
		public void SetCatalogNameNull() {
			this[this.FTablePackages.CatalogNameColumn] = System.DBNull.Value;
		}
		
		public bool IsSchemaNameNull() {
			bool Result = this.IsNull(this.FTablePackages.SchemaNameColumn);
			return Result;
		}
		
		public void SetSchemaNameNull() {
			this[this.FTablePackages.SchemaNameColumn] = System.DBNull.Value;
		}
		
		public bool IsPackageNameNull() {
			bool Result = this.IsNull(this.FTablePackages.PackageNameColumn);
			return Result;
		}
		
		public void SetPackageNameNull() {
			this[this.FTablePackages.PackageNameColumn] = System.DBNull.Value;
		}
		
		/// <summary>
		/// Casts the cell to string. DBNull causes InvalidCastException, while an empty string is
		/// returned unchanged.
		/// </summary>
		protected internal string GetCatalogName() {
			string Result = ((string)(this[this.FTablePackages.CatalogNameColumn]));
			return Result;
		}
		
		protected internal void SetCatalogName(string NewValue) {
			this[this.FTablePackages.CatalogNameColumn] = NewValue;
		}
		
		protected internal string GetSchemaName() {
			string Result = ((string)(this[this.FTablePackages.SchemaNameColumn]));
			return Result;
		}
		
		protected internal void SetSchemaName(string NewValue) {
			this[this.FTablePackages.SchemaNameColumn] = NewValue;
		}
		
		protected internal string GetPackageName() {
			string Result = ((string)(this[this.FTablePackages.PackageNameColumn]));
			return Result;
		}
		
		protected internal void SetPackageName(string NewValue) {
			this[this.FTablePackages.PackageNameColumn] = NewValue;
		}
		
		/// <summary>
		/// The designer-hidden wrapper used by AddPackagesRow's field-by-field assignments.
		/// </summary>
		[Browsable(false)]
		public string CatalogName {
			get {
				string Result = this.GetCatalogName();
				return Result;
			}
			set {
				this.SetCatalogName(value);
			}
		}
		
		[Browsable(false)]
		public string SchemaName {
			get {
				string Result = this.GetSchemaName();
				return Result;
			}
			set {
				this.SetSchemaName(value);
			}
		}
		
		[Browsable(false)]
		public string PackageName {
			get {
				string Result = this.GetPackageName();
				return Result;
			}
			set {
				this.SetPackageName(value);
			}
		}
		/// <summary>
		/// Forces the ADOTypedTableStorage type initializer before this row type's first use,
		/// matching the other classes.
		/// </summary>
		static TPackagesRow() {
			RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
}
}

	/// <summary>
	/// Typed table for package procedures: the three package columns plus ProcedureName and
	/// ProcedureType, all strings, at ordinals 0 through 4. It has the same structure and rules as
	/// TPackagesTable.
	/// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
	public class TPackageProceduresTable : DataTable {
		internal DataColumn FColumnCatalogName;
		
		internal DataColumn FColumnSchemaName;
		
		internal DataColumn FColumnPackageName;
		
		internal DataColumn FColumnProcedureName;
		
		internal DataColumn FColumnProcedureType;
		
		/// <summary>
		/// Sets the table name, then builds the five columns inside a BeginInit/EndInit pair, as
		/// TPackagesTable does.
		/// </summary>
		public TPackageProceduresTable() {
			this.TableName = "PackageProcedures";
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}
		
		/// <summary>
		/// The clone's schema is copied by base.Clone, and the five column fields are then re-bound
		/// by name through InitVariables.
		/// </summary>
		public override DataTable Clone() {
			TPackageProceduresTable cln = (base.Clone() as TPackageProceduresTable);
			cln.InitVariables();
			return cln;
		}
		
		public TPackageProceduresRow NewPackageProceduresRow() {
			TPackageProceduresRow Result = (this.NewRow() as TPackageProceduresRow);
			return Result;
		}
		
		public void RemovePackageProceduresRow(TPackageProceduresRow Row) {
			this.Rows.Remove(Row);
		}
		
		public virtual IEnumerator GetEnumerator() {
			IEnumerator Result = this.Rows.GetEnumerator();
			return Result;
		}
		
		public void AddPackageProceduresRow(TPackageProceduresRow Row) {
			this.Rows.Add(Row);
		}
		
		/// <summary>
		/// The arguments fill columns in schema order, so for example ("c", "s", "p", "proc", "t")
		/// sets CatalogName through ProcedureType before the row is attached.
		/// </summary>
		public void AddPackageProceduresRow(string CatalogName, string SchemaName, string PackageName, string ProcedureName, string ProcedureType) {
			TPackageProceduresRow rowTPackageProceduresRow = this.NewPackageProceduresRow();
			rowTPackageProceduresRow.CatalogName = CatalogName;
			rowTPackageProceduresRow.SchemaName = SchemaName;
			rowTPackageProceduresRow.PackageName = PackageName;
			rowTPackageProceduresRow.ProcedureName = ProcedureName;
			rowTPackageProceduresRow.ProcedureType = ProcedureType;
			this.AddPackageProceduresRow(rowTPackageProceduresRow);
		}
		
		protected override DataTable CreateInstance() {
			DataTable Result = new TPackageProceduresTable();
			return Result;
		}
		
		protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
			DataRow Result = new TPackageProceduresRow(Builder);
			return Result;
		}
		
		protected override Type GetRowType() {
			Type Result = typeof(TPackageProceduresRow);
			return Result;
		}
		
		protected TPackageProceduresRow GetItem(int Index) {
			TPackageProceduresRow Result = (this.Rows[Index] as TPackageProceduresRow);
			return Result;
		}
		
		protected int GetCount() {
			int Result = this.Rows.Count;
			return Result;
		}
		
		/// <summary>
		/// Add order sets ordinals from CatalogName at 0 to ProcedureType at 4. These names must
		/// match the lookups in InitVariables.
		/// </summary>
		internal void InitClass() {
			this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
			this.FColumnCatalogName.Caption = DBXCommonResStrs.SCatalogName;
			this.Columns.Add(this.FColumnCatalogName);
			this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
			this.FColumnSchemaName.Caption = DBXCommonResStrs.SSchemaName;
			this.Columns.Add(this.FColumnSchemaName);
			this.FColumnPackageName = new DataColumn("PackageName", typeof(string));
			this.FColumnPackageName.Caption = DBXCommonResStrs.SPackageName;
			this.Columns.Add(this.FColumnPackageName);
			this.FColumnProcedureName = new DataColumn("ProcedureName", typeof(string));
			this.FColumnProcedureName.Caption = DBXCommonResStrs.SProcedureName;
			this.Columns.Add(this.FColumnProcedureName);
			this.FColumnProcedureType = new DataColumn("ProcedureType", typeof(string));
			this.FColumnProcedureType.Caption = DBXCommonResStrs.SProcedureType;
			this.Columns.Add(this.FColumnProcedureType);
		}
		
		/// <summary>
		/// Each lookup by name must match InitClass. A mismatch leaves a null field and breaks the
		/// corresponding row accessors.
		/// </summary>
		internal void InitVariables() {
			this.FColumnCatalogName = this.Columns["CatalogName"];
			this.FColumnSchemaName = this.Columns["SchemaName"];
			this.FColumnPackageName = this.Columns["PackageName"];
			this.FColumnProcedureName = this.Columns["ProcedureName"];
			this.FColumnProcedureType = this.Columns["ProcedureType"];
		}
		
		[Browsable(false)]
		public DataColumn CatalogNameColumn {
			get {
				DataColumn Result = this.FColumnCatalogName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn SchemaNameColumn {
			get {
				DataColumn Result = this.FColumnSchemaName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn PackageNameColumn {
			get {
				DataColumn Result = this.FColumnPackageName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn ProcedureNameColumn {
			get {
				DataColumn Result = this.FColumnProcedureName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public DataColumn ProcedureTypeColumn {
			get {
				DataColumn Result = this.FColumnProcedureType;
				return Result;
			}
		}
		
		[Browsable(false)]
		public int Count {
			get {
				int Result = this.GetCount();
				return Result;
			}
		}
		
		/// <summary>
		/// Positional typed access that throws IndexOutOfRangeException outside 0..Count-1. The
		/// 'as' cast gives null only for a row of another type.
		/// </summary>
		[Browsable(false)]
		public TPackageProceduresRow this[int Index] {
			get {
				TPackageProceduresRow Result = this.GetItem(Index);
				return Result;
			}
		}
		/// <summary>
		/// Ensures the ADOTypedTableStorage class constructor has run before this table type is
		/// first used.
		/// </summary>
		static TPackageProceduresTable() {
			RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
}
}
}
