/*
 * Defines typed ADO.NET tables for stored procedure metadata: a four-column procedure list, an
 * eight-column variant that adds parameter and result-set counts, remarks and a short-typed
 * procedure type, and a procedure source table that adds definition text. Each table builds its
 * columns once in InitClass, between BeginInit and EndInit, during construction and keeps the
 * DataColumn objects in fields. Its row class caches the owning table so typed getters and setters
 * can index cells by those column objects. Rows come from NewRow, which the base class routes to
 * the NewRowFromBuilder override, are filled through row properties, then appended with Add...Row;
 * Clone re-binds the column fields by name.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
namespace ZaldeTix {
	
	
/// <summary>
/// Typed table whose four string columns hold catalog, schema, procedure name and procedure type;
/// every row it creates is a TProceduresRow.
/// </summary>
public class TProceduresTable : DataTable {
	
	/// <summary>
	/// Column objects held so that rows can index cells directly instead of looking columns up by
	/// name on each access; set by InitClass on construction and by InitVariables on a clone.
	/// </summary>
	internal DataColumn FColumnCatalogName;
	internal DataColumn FColumnSchemaName;
	internal DataColumn FColumnProcedureName;
	internal DataColumn FColumnProcedureType;
	
	/// <summary>
	/// The table name is set before the columns exist, and InitClass runs inside BeginInit/EndInit
	/// so the four columns are added as one initialization step.
	/// </summary>
	public TProceduresTable() : base() {
		this.TableName = "Procedures";
		this.BeginInit();
		this.InitClass();
		this.EndInit();
	}
	
	/// <summary>
	/// base.Clone builds the copy through the CreateInstance override, so the cast holds;
	/// InitVariables then points the copy's column fields at the copy's own columns rather than
	/// leaving them on this table's columns.
	/// </summary>
	public override DataTable Clone() {
		TProceduresTable cln = ((TProceduresTable)(base.Clone()));
		cln.InitVariables();
		return cln;
	}
	
	/// <summary>
	/// NewRow calls the NewRowFromBuilder override, so the result is always a TProceduresRow; it is
	/// detached until passed to AddProceduresRow.
	/// </summary>
	public TProceduresRow NewProceduresRow() {
		return ((TProceduresRow)(this.NewRow()));
	}
	
	/// <summary>
	/// Removes the row from the Rows collection, and with it from Count and the indexer.
	/// </summary>
	public void RemoveProceduresRow(TProceduresRow Row) {
		this.Rows.Remove(Row);
	}
	
	/// <summary>
	/// Enumerates the Rows collection, so foreach over the table yields its rows in collection
	/// order, each typed as object.
	/// </summary>
	public virtual IEnumerator GetEnumerator() {
		return this.Rows.GetEnumerator();
	}
	
	/// <summary>
	/// Appends a row, normally one made by NewProceduresRow; the base collection rejects a row that
	/// already belongs to another table.
	/// </summary>
	public void AddProceduresRow(TProceduresRow Row) {
		this.Rows.Add(Row);
	}
	
	/// <summary>
	/// Creates, fills and appends in one call. For example ("C", "dbo", "P1", "PROCEDURE") on an
	/// empty table gives Count 1 and this[0].ProcedureName "P1". Values are assigned through the
	/// typed properties before the row is added.
	/// </summary>
	public void AddProceduresRow(String CatalogName, String SchemaName, String ProcedureName, String ProcedureType) {
		TProceduresRow rowTProceduresRow = (TProceduresRow)(this.NewProceduresRow());
		rowTProceduresRow.CatalogName = CatalogName;
		rowTProceduresRow.SchemaName = SchemaName;
		rowTProceduresRow.ProcedureName = ProcedureName;
		rowTProceduresRow.ProcedureType = ProcedureType;
		this.AddProceduresRow(rowTProceduresRow);
	}
	
	/// <summary>
	/// Lets base operations such as Clone create a TProceduresTable, so copies keep the typed
	/// columns and accessors.
	/// </summary>
	protected override DataTable CreateInstance() {
		return new TProceduresTable();
	}
	
	/// <summary>
	/// The factory the base table uses for every new row; the row constructor reads this table back
	/// from the builder.
	/// </summary>
	protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
		return new TProceduresRow(Builder);
	}
	
	/// <summary>
	/// Reports the row class to the base table, matching the type NewRowFromBuilder returns.
	/// </summary>
	protected override Type GetRowType() {
		return typeof(TProceduresRow);
	}
	
	/// <summary>
	/// Casts the row at Index; an index outside 0 to Count - 1 throws from Rows.
	/// </summary>
	protected TProceduresRow GetItem(int Index) {
		return ((TProceduresRow)(this.Rows[Index]));
	}
	
	protected int GetCount() {
		return this.Rows.Count;
	}
	
	/// <summary>
	/// Adds the columns in a fixed order: catalog, schema, procedure name, procedure type. Each
	/// column name is also the key InitVariables uses, so a rename must be made in both methods.
	/// </summary>
	internal void InitClass() {
		this.FColumnCatalogName = ((DataColumn)(new DataColumn("CatalogName", typeof(String))));
		// The caption is fetched from the resource-string unit by key and cast to String, so the
		// displayed caption can differ from the column name "CatalogName".
		this.FColumnCatalogName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")));
		this.Columns.Add(this.FColumnCatalogName);
		this.FColumnSchemaName = ((DataColumn)(new DataColumn("SchemaName", typeof(String))));
		this.FColumnSchemaName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")));
		this.Columns.Add(this.FColumnSchemaName);
		this.FColumnProcedureName = ((DataColumn)(new DataColumn("ProcedureName", typeof(String))));
		this.FColumnProcedureName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")));
		this.Columns.Add(this.FColumnProcedureName);
		this.FColumnProcedureType = ((DataColumn)(new DataColumn("ProcedureType", typeof(String))));
		this.FColumnProcedureType.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType")));
		this.Columns.Add(this.FColumnProcedureType);
	}
	
	/// <summary>
	/// Rebinds fields by name; Columns returns null for a name it lacks, which would leave a field
	/// null and make the matching row accessors fail.
	/// </summary>
	internal void InitVariables() {
		this.FColumnCatalogName = this.Columns["CatalogName"];
		this.FColumnSchemaName = this.Columns["SchemaName"];
		this.FColumnProcedureName = this.Columns["ProcedureName"];
		this.FColumnProcedureType = this.Columns["ProcedureType"];
	}
	
	/// <summary>
	/// Column properties are hidden from designer property browsing and simply return the cached
	/// fields, which are null only if InitVariables finds no matching column name.
	/// </summary>
	[Browsable(false)]
	public DataColumn CatalogNameColumn {
		get {
			return this.FColumnCatalogName;
		}
	}
	
	[Browsable(false)]
	public DataColumn SchemaNameColumn {
		get {
			return this.FColumnSchemaName;
		}
	}
	
	[Browsable(false)]
	public DataColumn ProcedureNameColumn {
		get {
			return this.FColumnProcedureName;
		}
	}
	
	[Browsable(false)]
	public DataColumn ProcedureTypeColumn {
		get {
			return this.FColumnProcedureType;
		}
	}
	[Browsable(false)]
	public int Count {
		get {
			return this.GetCount();
		}
	}
	/// <summary>
	/// Read-only typed access by position, e.g. this[0] is the first row added; out-of-range
	/// indexes throw.
	/// </summary>
	[Browsable(false)]
	public TProceduresRow this[int Index] {
		get {
			return this.GetItem(Index);
		}
	}
}
/// <summary>
/// Row class for TProceduresTable; every accessor reaches its cell through the column objects the
/// owning table exposes.
/// </summary>
public class TProceduresRow : DataRow {
	
	
	internal TProceduresTable FTableProcedures;
	
	/// <summary>
	/// The builder supplies the owning table, cast once and cached here; the cast throws if the
	/// builder comes from any other table type.
	/// </summary>
	public TProceduresRow(DataRowBuilder Builder) : 
			base(Builder) {
		this.FTableProcedures = ((TProceduresTable)(this.Table));
	}
	
	/// <summary>
	/// Callers should test this before reading CatalogName, because the getter casts the cell to
	/// String and a DBNull cell cannot be cast.
	/// </summary>
	public Boolean IsCatalogNameNull() {
		return this.IsNull(this.FTableProcedures.CatalogNameColumn);
	}
	
	/// <summary>
	/// Stores Convert.DBNull, after which IsCatalogNameNull returns true.
	/// </summary>
	public void SetCatalogNameNull() {
		this[this.FTableProcedures.CatalogNameColumn] = Convert.DBNull;
	}
	
	public bool IsSchemaNameNull() {
		return this.IsNull(this.FTableProcedures.SchemaNameColumn);
	}
	
	public void SetSchemaNameNull() {
		this[this.FTableProcedures.SchemaNameColumn] = Convert.DBNull;
	}
	
	public Boolean IsProcedureNameNull() {
		return this.IsNull(this.FTableProcedures.ProcedureNameColumn);
	}
	
	public void SetProcedureNameNull() {
		this[this.FTableProcedures.ProcedureNameColumn] = Convert.DBNull;
	}
	
	public bool IsProcedureTypeNull() {
		return this.IsNull(this.FTableProcedures.ProcedureTypeColumn);
	}
	
	public void SetProcedureTypeNull() {
		this[this.FTableProcedures.ProcedureTypeColumn] = Convert.DBNull;
	}
	
	/// <summary>
	/// Plain cast of the cell to String; throws InvalidCastException when the cell holds DBNull.
	/// </summary>
	protected internal String GetCatalogName() {
		return ((String)(this[this.FTableProcedures.CatalogNameColumn]));
	}
	
	protected internal void SetCatalogName(String NewValue) {
		this[this.FTableProcedures.CatalogNameColumn] = NewValue;
	}
	
	protected internal String GetSchemaName() {
		return ((String)(this[this.FTableProcedures.SchemaNameColumn]));
	}
	
	protected internal void SetSchemaName(String NewValue) {
		this[this.FTableProcedures.SchemaNameColumn] = NewValue;
	}
	
	protected internal String GetProcedureName() {
		return ((String)(this[this.FTableProcedures.ProcedureNameColumn]));
	}
	
	protected internal void SetProcedureName(String NewValue) {
		this[this.FTableProcedures.ProcedureNameColumn] = NewValue;
	}
	
	protected internal String GetProcedureType() {
		return ((String)(this[this.FTableProcedures.ProcedureTypeColumn]));
	}
	
	protected internal void SetProcedureType(String NewValue) {
		this[this.FTableProcedures.ProcedureTypeColumn] = NewValue;
	}
	
	/// <summary>
	/// Public properties delegate to the protected internal getter and setter pairs and are hidden
	/// from designer property browsing.
	/// </summary>
	[Browsable(false)]
	public String CatalogName {
		get {
			return this.GetCatalogName();
		}
		set {
			this.SetCatalogName(value);
		}
	}
	[Browsable(false)]
	public String SchemaName {
		get {
			return this.GetSchemaName();
		}
		set {
			this.SetSchemaName(value);
		}
	}
	[Browsable(false)]
	public String ProcedureName {
		get {
			return this.GetProcedureName();
		}
		set {
			this.SetProcedureName(value);
		}
	}
	[Browsable(false)]
	public String ProcedureType {
		get {
			return this.GetProcedureType();
		}
		set {
			this.SetProcedureType(value);
		}
	}
}
/// <summary>
/// Typed table with the same first three columns as TProceduresTable plus three integer counts, a
/// remarks string and a short procedure type, eight columns in all.
/// </summary>
public class TOdbcProceduresTable : DataTable {
	
	internal DataColumn FColumnCatalogName;
	internal DataColumn FColumnSchemaName;
	internal DataColumn FColumnProcedureName;
	internal DataColumn FColumnNumInputParams;
	internal DataColumn FColumnNumOutputParams;
	internal DataColumn FColumnNumResultSets;
	internal DataColumn FColumnRemarks;
	internal DataColumn FColumnProcedureType;
	
	/// <summary>
	/// Adds eight columns in order; the count and remarks columns use upper-case underscore names,
	/// while the others share the names and resource captions of TProceduresTable.
	/// </summary>
	internal void InitClass() {
		this.FColumnCatalogName = ((DataColumn)(new DataColumn("CatalogName", typeof(String))));
		this.FColumnCatalogName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")));
		this.Columns.Add(this.FColumnCatalogName);
		this.FColumnSchemaName = ((DataColumn)(new DataColumn("SchemaName", typeof(String))));
		this.FColumnSchemaName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")));
		this.Columns.Add(this.FColumnSchemaName);
		this.FColumnProcedureName = ((DataColumn)(new DataColumn("ProcedureName", typeof(String))));
		this.FColumnProcedureName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")));
		this.Columns.Add(this.FColumnProcedureName);
		// These three Int32 columns take literal captions equal to their names instead of resource
		// strings.
		this.FColumnNumInputParams = ((DataColumn)(new DataColumn("NUM_INPUT_PARAMS", typeof(int))));
		this.FColumnNumInputParams.Caption = "NUM_INPUT_PARAMS";
		this.Columns.Add(this.FColumnNumInputParams);
		this.FColumnNumOutputParams = ((DataColumn)(new DataColumn("NUM_OUTPUT_PARAMS", typeof(int))));
		this.FColumnNumOutputParams.Caption = "NUM_OUTPUT_PARAMS";
		this.Columns.Add(this.FColumnNumOutputParams);
		this.FColumnNumResultSets = ((DataColumn)(new DataColumn("NUM_RESULT_SETS", typeof(int))));
		this.FColumnNumResultSets.Caption = "NUM_RESULT_SETS";
		this.Columns.Add(this.FColumnNumResultSets);
		this.FColumnRemarks = ((DataColumn)(new DataColumn("REMARKS", typeof(String))));
		this.FColumnRemarks.Caption = "REMARKS";
		this.Columns.Add(this.FColumnRemarks);
		// Unlike the string ProcedureType column in the other two tables, this one is Int16, so
		// values must be stored and read as short.
		this.FColumnProcedureType = ((DataColumn)(new DataColumn("ProcedureType", typeof(short))));
		this.FColumnProcedureType.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType")));
		this.Columns.Add(this.FColumnProcedureType);
	}
	
	/// <summary>
	/// The names here must match InitClass exactly, including the upper-case ones, or the field is
	/// left null.
	/// </summary>
	internal void InitVariables() {
		this.FColumnCatalogName = this.Columns["CatalogName"];
		this.FColumnSchemaName = this.Columns["SchemaName"];
		this.FColumnProcedureName = this.Columns["ProcedureName"];
		this.FColumnNumInputParams = this.Columns["NUM_INPUT_PARAMS"];
		this.FColumnNumOutputParams = this.Columns["NUM_OUTPUT_PARAMS"];
		this.FColumnNumResultSets = this.Columns["NUM_RESULT_SETS"];
		this.FColumnRemarks = this.Columns["REMARKS"];
		this.FColumnProcedureType = this.Columns["ProcedureType"];
	}
	
	protected override DataTable CreateInstance() {
		return new TOdbcProceduresTable();
	}
	
	protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
		return new TOdbcProceduresRow(Builder);
	}
	
	protected override Type GetRowType() {
		return typeof(TOdbcProceduresRow);
	}
	
	protected TOdbcProceduresRow GetItem(int Index) {
		return ((TOdbcProceduresRow)(this.Rows[Index]));
	}
	
	protected int GetCount() {
		return this.Rows.Count;
	}
	
	/// <summary>
	/// Uses the same table name, "Procedures", as TProceduresTable, so the two cannot both sit in
	/// one DataSet under the same namespace.
	/// </summary>
	public TOdbcProceduresTable() : base() {
		this.TableName = "Procedures";
		this.BeginInit();
		this.InitClass();
		this.EndInit();
	}
	
	/// <summary>
	/// Same clone pattern: the copy comes from CreateInstance, then its eight column fields are
	/// rebound to its own columns.
	/// </summary>
	public override DataTable Clone() {
		TOdbcProceduresTable cln = ((TOdbcProceduresTable)(base.Clone()));
		cln.InitVariables();
		return cln;
	}
	
	public TOdbcProceduresRow NewProceduresRow() {
		return ((TOdbcProceduresRow)(this.NewRow()));
	}
	
	public void RemoveProceduresRow(TOdbcProceduresRow Row) {
		this.Rows.Remove(Row);
	}
	
	public virtual IEnumerator GetEnumerator() {
		return this.Rows.GetEnumerator();
	}
	
	public void AddProceduresRow(TOdbcProceduresRow Row) {
		this.Rows.Add(Row);
	}
	
	/// <summary>
	/// Fills all eight columns before appending. For example ("C", "dbo", "P1", 2, 1, 0, null,
	/// (short)1) leaves NumInputParams 2, NumOutputParams 1 and NumResultSets 0 on the new last
	/// row; an int procedure type needs an explicit cast to short.
	/// </summary>
	public void AddProceduresRow(String CatalogName, String SchemaName, String ProcedureName, int NumInputParams, int NumOutputParams, int NumResultSets, String Remarks, short ProcedureType) {
		TOdbcProceduresRow rowTOdbcProceduresRow = (TOdbcProceduresRow)(this.NewProceduresRow());
		rowTOdbcProceduresRow.CatalogName = CatalogName;
		rowTOdbcProceduresRow.SchemaName = SchemaName;
		rowTOdbcProceduresRow.ProcedureName = ProcedureName;
		rowTOdbcProceduresRow.NumInputParams = NumInputParams;
		rowTOdbcProceduresRow.NumOutputParams = NumOutputParams;
		rowTOdbcProceduresRow.NumResultSets = NumResultSets;
		rowTOdbcProceduresRow.Remarks = Remarks;
		rowTOdbcProceduresRow.ProcedureType = ProcedureType;
		this.AddProceduresRow(rowTOdbcProceduresRow);
	}
	
	[Browsable(false)]
	public DataColumn CatalogNameColumn {
		get {
			return this.FColumnCatalogName;
		}
	}
	
	[Browsable(false)]
	public DataColumn SchemaNameColumn {
		get {
			return this.FColumnSchemaName;
		}
	}
	
	[Browsable(false)]
	public DataColumn ProcedureNameColumn {
		get {
			return this.FColumnProcedureName;
		}
	}
	
	[Browsable(false)]
	public DataColumn NumInputParamsColumn {
		get {
			return this.FColumnNumInputParams;
		}
	}
	
	[Browsable(false)]
	public DataColumn NumOutputParamsColumn {
		get {
			return this.FColumnNumOutputParams;
		}
	}
	
	[Browsable(false)]
	public DataColumn NumResultSetsColumn {
		get {
			return this.FColumnNumResultSets;
		}
	}
	
	[Browsable(false)]
	public DataColumn RemarksColumn {
		get {
			return this.FColumnRemarks;
		}
	}
	
	[Browsable(false)]
	public DataColumn ProcedureTypeColumn {
		get {
			return this.FColumnProcedureType;
		}
	}
	[Browsable(false)]
	public int Count {
		get {
			return this.GetCount();
		}
	}
	/// <summary>
	/// Typed positional read; the cast in GetItem relies on NewRowFromBuilder having created every
	/// row.
	/// </summary>
	[Browsable(false)]
	public TOdbcProceduresRow this[int Index] {
		get {
			return this.GetItem(Index);
		}
	}
}
/// <summary>
/// Row class for TOdbcProceduresTable, reaching all eight cells through the table's column
/// properties.
/// </summary>
public class TOdbcProceduresRow : DataRow {
	
	
	/// <summary>
	/// Owning table, cached by the constructor; every getter, setter and null test goes through it.
	/// </summary>
	internal TOdbcProceduresTable FOdbcTableProcedures;
	
	protected internal String GetCatalogName() {
		return ((String)(this[this.FOdbcTableProcedures.CatalogNameColumn]));
	}
	
	protected internal void SetCatalogName(String NewValue) {
		this[this.FOdbcTableProcedures.CatalogNameColumn] = NewValue;
	}
	
	protected internal String GetSchemaName() {
		return ((String)(this[this.FOdbcTableProcedures.SchemaNameColumn]));
	}
	
	protected internal void SetSchemaName(String NewValue) {
		this[this.FOdbcTableProcedures.SchemaNameColumn] = NewValue;
	}
	
	protected internal String GetProcedureName() {
		return ((String)(this[this.FOdbcTableProcedures.ProcedureNameColumn]));
	}
	
	protected internal void SetProcedureName(String NewValue) {
		this[this.FOdbcTableProcedures.ProcedureNameColumn] = NewValue;
	}
	
	/// <summary>
	/// Unboxes the cell as int; this works only because the column is Int32, and throws on a DBNull
	/// cell.
	/// </summary>
	protected internal int GetNumInputParams() {
		return ((int)(this[this.FOdbcTableProcedures.NumInputParamsColumn]));
	}
	
	protected internal void SetNumInputParams(int NewValue) {
		this[this.FOdbcTableProcedures.NumInputParamsColumn] = NewValue;
	}
	
	protected internal int GetNumOutputParams() {
		return ((int)(this[this.FOdbcTableProcedures.NumOutputParamsColumn]));
	}
	
	protected internal void SetNumOutputParams(int NewValue) {
		this[this.FOdbcTableProcedures.NumOutputParamsColumn] = NewValue;
	}
	
	protected internal int GetNumResultSets() {
		return ((int)(this[this.FOdbcTableProcedures.NumResultSetsColumn]));
	}
	
	protected internal void SetNumResultSets(int NewValue) {
		this[this.FOdbcTableProcedures.NumResultSetsColumn] = NewValue;
	}
	
	protected internal String GetRemarks() {
		return ((String)(this[this.FOdbcTableProcedures.RemarksColumn]));
	}
	
	protected internal void SetRemarks(String NewValue) {
		this[this.FOdbcTableProcedures.RemarksColumn] = NewValue;
	}
	
	/// <summary>
	/// Unboxes as Int16 to match the column type; unboxing to int instead would throw even for a
	/// valid value.
	/// </summary>
	protected internal short GetProcedureType() {
		return ((Int16)(this[this.FOdbcTableProcedures.ProcedureTypeColumn]));
	}
	
	protected internal void SetProcedureType(short NewValue) {
		this[this.FOdbcTableProcedures.ProcedureTypeColumn] = NewValue;
	}
	
	/// <summary>
	/// The builder's table is cast to TOdbcProceduresTable, so this row only works inside that
	/// table type.
	/// </summary>
	public TOdbcProceduresRow(DataRowBuilder Builder) : 
			base(Builder) {
		this.FOdbcTableProcedures = ((TOdbcProceduresTable)(this.Table));
	}
	
	public Boolean IsCatalogNameNull() {
		return this.IsNull(this.FOdbcTableProcedures.CatalogNameColumn);
	}
	
	public void SetCatalogNameNull() {
		this[this.FOdbcTableProcedures.CatalogNameColumn] = Convert.DBNull;
	}
	
	public bool IsSchemaNameNull() {
		return this.IsNull(this.FOdbcTableProcedures.SchemaNameColumn);
	}
	
	public void SetSchemaNameNull() {
		this[this.FOdbcTableProcedures.SchemaNameColumn] = Convert.DBNull;
	}
	
	public Boolean IsProcedureNameNull() {
		return this.IsNull(this.FOdbcTableProcedures.ProcedureNameColumn);
	}
	
	public void SetProcedureNameNull() {
		this[this.FOdbcTableProcedures.ProcedureNameColumn] = Convert.DBNull;
	}
	
	/// <summary>
	/// The count columns are value types, so this test is the only way to tell an unset count from
	/// a stored 0 without a cast failure.
	/// </summary>
	public bool IsNumInputParamsNull() {
		return this.IsNull(this.FOdbcTableProcedures.NumInputParamsColumn);
	}
	
	public void SetNumInputParamsNull() {
		this[this.FOdbcTableProcedures.NumInputParamsColumn] = Convert.DBNull;
	}
	
	public Boolean IsNumOutputParamsNull() {
		return this.IsNull(this.FOdbcTableProcedures.NumOutputParamsColumn);
	}
	
	public void SetNumOutputParamsNull() {
		this[this.FOdbcTableProcedures.NumOutputParamsColumn] = Convert.DBNull;
	}
	
	public Boolean IsNumResultSetsNull() {
		return this.IsNull(this.FOdbcTableProcedures.NumResultSetsColumn);
	}
	
	public void SetNumResultSetsNull() {
		this[this.FOdbcTableProcedures.NumResultSetsColumn] = Convert.DBNull;
	}
	
	public Boolean IsRemarksNull() {
		return this.IsNull(this.FOdbcTableProcedures.RemarksColumn);
	}
	
	public void SetRemarksNull() {
		this[this.FOdbcTableProcedures.RemarksColumn] = Convert.DBNull;
	}
	
	public bool IsProcedureTypeNull() {
		return this.IsNull(this.FOdbcTableProcedures.ProcedureTypeColumn);
	}
	
	public void SetProcedureTypeNull() {
		this[this.FOdbcTableProcedures.ProcedureTypeColumn] = Convert.DBNull;
	}
	
	[Browsable(false)]
	public String CatalogName {
		get {
			return this.GetCatalogName();
		}
		set {
			this.SetCatalogName(value);
		}
	}
	[Browsable(false)]
	public String SchemaName {
		get {
			return this.GetSchemaName();
		}
		set {
			this.SetSchemaName(value);
		}
	}
	[Browsable(false)]
	public String ProcedureName {
		get {
			return this.GetProcedureName();
		}
		set {
			this.SetProcedureName(value);
		}
	}
	/// <summary>
	/// Integer properties follow the same pattern as the string ones: the getter throws on DBNull,
	/// the setter stores the boxed int.
	/// </summary>
	[Browsable(false)]
	public int NumInputParams {
		get {
			return this.GetNumInputParams();
		}
		set {
			this.SetNumInputParams(value);
		}
	}
	[Browsable(false)]
	public int NumOutputParams {
		get {
			return this.GetNumOutputParams();
		}
		set {
			this.SetNumOutputParams(value);
		}
	}
	[Browsable(false)]
	public int NumResultSets {
		get {
			return this.GetNumResultSets();
		}
		set {
			this.SetNumResultSets(value);
		}
	}
	[Browsable(false)]
	public String Remarks {
		get {
			return this.GetRemarks();
		}
		set {
			this.SetRemarks(value);
		}
	}
	/// <summary>
	/// Short-typed procedure type, matching the Int16 column set up in InitClass.
	/// </summary>
	[Browsable(false)]
	public short ProcedureType {
		get {
			return this.GetProcedureType();
		}
		set {
			this.SetProcedureType(value);
		}
	}
}
/// <summary>
/// Typed table for procedure source text: the four string columns of TProceduresTable plus
/// Definition and ExternalDefinition, all strings.
/// </summary>
public class TProcedureSourcesTable : DataTable {
	
	internal DataColumn FColumnCatalogName;
	internal DataColumn FColumnSchemaName;
	internal DataColumn FColumnProcedureName;
	internal DataColumn FColumnProcedureType;
	internal DataColumn FColumnDefinition;
	internal DataColumn FColumnExternalDefinition;
	
	/// <summary>
	/// Its own table name, "ProcedureSources", keeps it distinct from the two "Procedures" tables.
	/// </summary>
	public TProcedureSourcesTable() : base() {
		this.TableName = "ProcedureSources";
		this.BeginInit();
		this.InitClass();
		this.EndInit();
	}
	
	/// <summary>
	/// The copy is created through CreateInstance; InitVariables rebinds its six column fields by
	/// name.
	/// </summary>
	public override DataTable Clone() {
		TProcedureSourcesTable cln = ((TProcedureSourcesTable)(base.Clone()));
		cln.InitVariables();
		return cln;
	}
	
	/// <summary>
	/// NewRow routes to NewRowFromBuilder, which returns a TProcedureSourcesRow, so the cast holds.
	/// </summary>
	public TProcedureSourcesRow NewProcedureSourcesRow() {
		return ((TProcedureSourcesRow)(this.NewRow()));
	}
	
	public void RemoveProcedureSourcesRow(TProcedureSourcesRow Row) {
		this.Rows.Remove(Row);
	}
	
	public virtual IEnumerator GetEnumerator() {
		return this.Rows.GetEnumerator();
	}
	
	public void AddProcedureSourcesRow(TProcedureSourcesRow Row) {
		this.Rows.Add(Row);
	}
	
	/// <summary>
	/// Sets all six columns through the row properties, then appends. For example ("C", "dbo",
	/// "P1", "PROCEDURE", text, null) raises Count by one.
	/// </summary>
	public void AddProcedureSourcesRow(String CatalogName, String SchemaName, String ProcedureName, String ProcedureType, String Definition, String ExternalDefinition) {
		TProcedureSourcesRow rowTProcedureSourcesRow = (TProcedureSourcesRow)(this.NewProcedureSourcesRow());
		rowTProcedureSourcesRow.CatalogName = CatalogName;
		rowTProcedureSourcesRow.SchemaName = SchemaName;
		rowTProcedureSourcesRow.ProcedureName = ProcedureName;
		rowTProcedureSourcesRow.ProcedureType = ProcedureType;
		rowTProcedureSourcesRow.Definition = Definition;
		rowTProcedureSourcesRow.ExternalDefinition = ExternalDefinition;
		this.AddProcedureSourcesRow(rowTProcedureSourcesRow);
	}
	
	protected override DataTable CreateInstance() {
		return new TProcedureSourcesTable();
	}
	
	protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
		return new TProcedureSourcesRow(Builder);
	}
	
	protected override Type GetRowType() {
		return typeof(TProcedureSourcesRow);
	}
	
	protected TProcedureSourcesRow GetItem(int Index) {
		return ((TProcedureSourcesRow)(this.Rows[Index]));
	}
	
	protected int GetCount() {
		return this.Rows.Count;
	}
	
	/// <summary>
	/// Six columns in fixed order; each name must match the lookup in InitVariables.
	/// </summary>
	internal void InitClass() {
		this.FColumnCatalogName = ((DataColumn)(new DataColumn("CatalogName", typeof(String))));
		this.FColumnCatalogName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")));
		this.Columns.Add(this.FColumnCatalogName);
		this.FColumnSchemaName = ((DataColumn)(new DataColumn("SchemaName", typeof(String))));
		this.FColumnSchemaName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")));
		this.Columns.Add(this.FColumnSchemaName);
		this.FColumnProcedureName = ((DataColumn)(new DataColumn("ProcedureName", typeof(String))));
		this.FColumnProcedureName.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")));
		this.Columns.Add(this.FColumnProcedureName);
		this.FColumnProcedureType = ((DataColumn)(new DataColumn("ProcedureType", typeof(String))));
		this.FColumnProcedureType.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType")));
		this.Columns.Add(this.FColumnProcedureType);
		// The two definition columns take their captions from the same resource-string unit as the
		// other columns.
		this.FColumnDefinition = ((DataColumn)(new DataColumn("Definition", typeof(String))));
		this.FColumnDefinition.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefinition")));
		this.Columns.Add(this.FColumnDefinition);
		this.FColumnExternalDefinition = ((DataColumn)(new DataColumn("ExternalDefinition", typeof(String))));
		this.FColumnExternalDefinition.Caption = ((String)(Elrevia.Delphi.Units.System.ConstantAsObject(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SExternalDefinition")));
		this.Columns.Add(this.FColumnExternalDefinition);
	}
	
	/// <summary>
	/// Rebinds the six fields by name on a clone; a name missing from the collection leaves the
	/// field null.
	/// </summary>
	internal void InitVariables() {
		this.FColumnCatalogName = this.Columns["CatalogName"];
		this.FColumnSchemaName = this.Columns["SchemaName"];
		this.FColumnProcedureName = this.Columns["ProcedureName"];
		this.FColumnProcedureType = this.Columns["ProcedureType"];
		this.FColumnDefinition = this.Columns["Definition"];
		this.FColumnExternalDefinition = this.Columns["ExternalDefinition"];
	}
	
	[Browsable(false)]
	public DataColumn CatalogNameColumn {
		get {
			return this.FColumnCatalogName;
		}
	}
	
	[Browsable(false)]
	public DataColumn SchemaNameColumn {
		get {
			return this.FColumnSchemaName;
		}
	}
	
	[Browsable(false)]
	public DataColumn ProcedureNameColumn {
		get {
			return this.FColumnProcedureName;
		}
	}
	
	[Browsable(false)]
	public DataColumn ProcedureTypeColumn {
		get {
			return this.FColumnProcedureType;
		}
	}
	
	[Browsable(false)]
	public DataColumn DefinitionColumn {
		get {
			return this.FColumnDefinition;
		}
	}
	
	[Browsable(false)]
	public DataColumn ExternalDefinitionColumn {
		get {
			return this.FColumnExternalDefinition;
		}
	}
	/// <summary>
	/// Row count read from the Rows collection, so it changes with every add and remove.
	/// </summary>
	[Browsable(false)]
	public int Count {
		get {
			return this.GetCount();
		}
	}
	/// <summary>
	/// Typed read by position; valid indexes run from 0 to Count - 1.
	/// </summary>
	[Browsable(false)]
	public TProcedureSourcesRow this[int Index] {
		get {
			return this.GetItem(Index);
		}
	}
}
}
