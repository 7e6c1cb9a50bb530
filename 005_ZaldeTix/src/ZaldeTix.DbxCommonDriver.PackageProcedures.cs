/*
 * Provides strongly typed ADO.NET storage for metadata about procedures grouped in packages and
 * about their parameters. The row class reads and writes five string columns of its owning
 * procedures table through that table's column properties. Each string column has an
 * Is...Null/Set...Null pair, because the string getters cast directly and fail on DBNull. The
 * parameters table builds sixteen typed columns with resource-loaded captions in its constructor
 * and creates rows of its own row type through the NewRow override. It exposes each column, a row
 * count and an index accessor, and keeps cached column fields that must match the columns it
 * actually holds, which is why cloning re-binds them by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
namespace ZaldeTix {
    [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
    public class TPackageProceduresRow : DataRow {
        
        /// <summary>
        /// Cached once in the constructor and used by every accessor of the row. It is null when
        /// the row's table is not a TPackageProceduresTable, and then each accessor throws a
        /// NullReferenceException.
        /// </summary>
        internal TPackageProceduresTable FTablePackageProcedures;
        
        /// <summary>
        /// The DataRowBuilder comes from the owning table's row factory, so Table is already set
        /// when the constructor reads it.
        /// </summary>
        public TPackageProceduresRow(DataRowBuilder Builder) : 
                base(Builder) {
            this.FTablePackageProcedures = this.Table as TPackageProceduresTable;
        }
        
        /// <summary>
        /// Check this before reading CatalogName when the column may be unset, because the getter's
        /// string cast throws an InvalidCastException on DBNull.
        /// </summary>
        public bool IsCatalogNameNull() {
            return this.IsNull(this.FTablePackageProcedures.CatalogNameColumn);
        }
        
        /// <summary>
        /// Stores DBNull rather than an empty string, so IsCatalogNameNull returns true afterward
        /// and the CatalogName getter throws until a string is stored again.
        /// </summary>
        public void SetCatalogNameNull() {
            this[this.FTablePackageProcedures.CatalogNameColumn] = global::System.DBNull.Value;
        }
        
        public bool IsSchemaNameNull() {
            return this.IsNull(this.FTablePackageProcedures.SchemaNameColumn);
        }
        
        public void SetSchemaNameNull() {
            this[this.FTablePackageProcedures.SchemaNameColumn] = global::System.DBNull.Value;
        }
        
        public bool IsPackageNameNull() {
            return this.IsNull(this.FTablePackageProcedures.PackageNameColumn);
        }
        
        public void SetPackageNameNull() {
            this[this.FTablePackageProcedures.PackageNameColumn] = global::System.DBNull.Value;
        }
        
        public bool IsProcedureNameNull() {
            return this.IsNull(this.FTablePackageProcedures.ProcedureNameColumn);
        }
        
        public void SetProcedureNameNull() {
            this[this.FTablePackageProcedures.ProcedureNameColumn] = global::System.DBNull.Value;
        }
        
        public bool IsProcedureTypeNull() {
            return this.IsNull(this.FTablePackageProcedures.ProcedureTypeColumn);
        }
        
        public void SetProcedureTypeNull() {
            this[this.FTablePackageProcedures.ProcedureTypeColumn] = global::System.DBNull.Value;
        }
        
        /// <summary>
        /// This is a direct cast, so it returns a stored string but throws for DBNull. The other
        /// four getters below behave the same way for their columns.
        /// </summary>
        protected internal string GetCatalogName() {
            return ((string)(this[this.FTablePackageProcedures.CatalogNameColumn]));
        }
        
        /// <summary>
        /// The value goes through the DataRow indexer, so the column's type check, row version
        /// tracking and the owning table's change events all apply.
        /// </summary>
        protected internal void SetCatalogName(string NewValue) {
            this[this.FTablePackageProcedures.CatalogNameColumn] = NewValue;
        }
        
        protected internal string GetSchemaName() {
            return ((string)(this[this.FTablePackageProcedures.SchemaNameColumn]));
        }
        
        protected internal void SetSchemaName(string NewValue) {
            this[this.FTablePackageProcedures.SchemaNameColumn] = NewValue;
        }
        
        protected internal string GetPackageName() {
            return ((string)(this[this.FTablePackageProcedures.PackageNameColumn]));
        }
        
        protected internal void SetPackageName(string NewValue) {
            this[this.FTablePackageProcedures.PackageNameColumn] = NewValue;
        }
        
        protected internal string GetProcedureName() {
            return ((string)(this[this.FTablePackageProcedures.ProcedureNameColumn]));
        }
        
        protected internal void SetProcedureName(string NewValue) {
            this[this.FTablePackageProcedures.ProcedureNameColumn] = NewValue;
        }
        
        protected internal string GetProcedureType() {
            return ((string)(this[this.FTablePackageProcedures.ProcedureTypeColumn]));
        }
        
        protected internal void SetProcedureType(string NewValue) {
            this[this.FTablePackageProcedures.ProcedureTypeColumn] = NewValue;
        }
        
        /// <summary>
        /// Browsable(false) hides the property from design-time property grids, but it stays fully
        /// readable and writable in code. Like GetCatalogName, the getter throws when the stored
        /// value is DBNull.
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
        public string PackageName {
            get {
                return this.GetPackageName();
            }
            set {
                this.SetPackageName(value);
            }
        }
        
        [Browsable(false)]
        public string ProcedureName {
            get {
                return this.GetProcedureName();
            }
            set {
                this.SetProcedureName(value);
            }
        }
        
        /// <summary>
        /// Same pattern as the other four properties: reading throws on DBNull, so test
        /// IsProcedureTypeNull first, and clear the value with SetProcedureTypeNull.
        /// </summary>
        [Browsable(false)]
        public string ProcedureType {
            get {
                return this.GetProcedureType();
            }
            set {
                this.SetProcedureType(value);
            }
        }
    }
    
    [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
    public class TPackageProcedureParametersTable : DataTable {
        
        /// <summary>
        /// Each FColumn field holds the DataColumn created in InitClass or later looked up by
        /// InitVariables. The public ...Column properties return these fields, so they must always
        /// point at columns in this table's own Columns collection.
        /// </summary>
        internal DataColumn FColumnCatalogName;
        
        internal DataColumn FColumnSchemaName;
        
        internal DataColumn FColumnPackageName;
        
        internal DataColumn FColumnProcedureName;
        
        internal DataColumn FColumnParameterName;
        
        internal DataColumn FColumnParameterMode;
        
        internal DataColumn FColumnTypeName;
        
        internal DataColumn FColumnPrecision;
        
        internal DataColumn FColumnScale;
        
        internal DataColumn FColumnOrdinal;
        
        internal DataColumn FColumnIsNullable;
        
        internal DataColumn FColumnDbxDataType;
        
        internal DataColumn FColumnIsFixedLength;
        
        internal DataColumn FColumnIsUnicode;
        
        internal DataColumn FColumnIsLong;
        
        internal DataColumn FColumnIsUnsigned;
        
        /// <summary>
        /// The name is set first. BeginInit and EndInit keep the table in initialization mode while
        /// InitClass adds all sixteen columns.
        /// </summary>
        public TPackageProcedureParametersTable() {
            this.TableName = "PackageProcedureParameters";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// base.Clone gets its new table through CreateInstance and copies the schema but not the
        /// rows. InitVariables then re-binds each field by column name, so the clone's column
        /// properties refer to the clone's own columns.
        /// </summary>
        public override DataTable Clone() {
            TPackageProcedureParametersTable cln = base.Clone() as TPackageProcedureParametersTable;
            cln.InitVariables();
            return cln;
        }
        
        /// <summary>
        /// NewRow goes through NewRowFromBuilder, so the as-cast yields a
        /// TPackageProcedureParametersRow. The row stays detached until it is passed to
        /// AddPackageProcedureParametersRow.
        /// </summary>
        public TPackageProcedureParametersRow NewPackageProcedureParametersRow() {
            return this.NewRow() as TPackageProcedureParametersRow;
        }
        
        /// <summary>
        /// Rows.Remove takes the row out of the collection completely, as if it had been deleted
        /// and accepted, so no pending Deleted state remains for that row.
        /// </summary>
        public void RemovePackageProcedureParametersRow(TPackageProcedureParametersRow Row) {
            this.Rows.Remove(Row);
        }
        
        /// <summary>
        /// This is not an interface implementation. A public GetEnumerator lets foreach iterate the
        /// table directly, and each item is a DataRow that this table created as a
        /// TPackageProcedureParametersRow.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        /// <summary>
        /// Rows.Add rejects a row that already belongs to a table, so each row instance can be
        /// added only once.
        /// </summary>
        public void AddPackageProcedureParametersRow(TPackageProcedureParametersRow Row) {
            this.Rows.Add(Row);
        }
        
        /// <summary>
        /// Builds a detached row, assigns all sixteen columns in InitClass order, then adds it. If
        /// any assignment throws, the method exits before the add and the table is unchanged. For
        /// example, Precision 10, Scale 2 and Ordinal 1 are stored in int columns, and IsNullable
        /// true is stored in a bool column.
        /// </summary>
        public void AddPackageProcedureParametersRow(string CatalogName, string SchemaName, string PackageName, string ProcedureName, string ParameterName, string ParameterMode, string TypeName, int Precision, int Scale, int Ordinal, bool IsNullable, int DbxDataType, bool IsFixedLength, bool IsUnicode, bool IsLong, bool IsUnsigned) {
            TPackageProcedureParametersRow rowTPackageProcedureParametersRow = this.NewPackageProcedureParametersRow();
            rowTPackageProcedureParametersRow.CatalogName = CatalogName;
            rowTPackageProcedureParametersRow.SchemaName = SchemaName;
            rowTPackageProcedureParametersRow.PackageName = PackageName;
            rowTPackageProcedureParametersRow.ProcedureName = ProcedureName;
            rowTPackageProcedureParametersRow.ParameterName = ParameterName;
            rowTPackageProcedureParametersRow.ParameterMode = ParameterMode;
            rowTPackageProcedureParametersRow.TypeName = TypeName;
            rowTPackageProcedureParametersRow.Precision = Precision;
            rowTPackageProcedureParametersRow.Scale = Scale;
            rowTPackageProcedureParametersRow.Ordinal = Ordinal;
            rowTPackageProcedureParametersRow.IsNullable = IsNullable;
            rowTPackageProcedureParametersRow.DbxDataType = DbxDataType;
            rowTPackageProcedureParametersRow.IsFixedLength = IsFixedLength;
            rowTPackageProcedureParametersRow.IsUnicode = IsUnicode;
            rowTPackageProcedureParametersRow.IsLong = IsLong;
            rowTPackageProcedureParametersRow.IsUnsigned = IsUnsigned;
            this.AddPackageProcedureParametersRow(rowTPackageProcedureParametersRow);
        }
        
        /// <summary>
        /// DataTable.Clone calls this to create the copy, so the copy is a
        /// TPackageProcedureParametersTable, and the as-cast in Clone relies on that.
        /// </summary>
        protected override DataTable CreateInstance() {
            return new TPackageProcedureParametersTable();
        }
        
        /// <summary>
        /// Every row this table creates is a TPackageProcedureParametersRow, and the casts in
        /// NewPackageProcedureParametersRow and GetItem depend on that.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
            return new TPackageProcedureParametersRow(Builder);
        }
        
        /// <summary>
        /// Reports the typed row class to DataTable, so the base class knows which row type to
        /// expect for this table.
        /// </summary>
        protected override global::System.Type GetRowType() {
            global::System.Type Ret = typeof(TPackageProcedureParametersRow);
            return Ret;
        }
        
        /// <summary>
        /// Index is zero-based. Rows[Index] throws for an index outside 0 to Count - 1 rather than
        /// returning null.
        /// </summary>
        protected TPackageProcedureParametersRow GetItem(int Index) {
            return this.Rows[Index] as TPackageProcedureParametersRow;
        }
        
        /// <summary>
        /// Counts every row in the collection, including rows marked Deleted that have not yet been
        /// accepted.
        /// </summary>
        protected int GetCount() {
            return this.Rows.Count;
        }
        
        /// <summary>
        /// Adds the columns in a fixed order, so their ordinals run from 0 for CatalogName to 15
        /// for IsUnsigned. Each caption is loaded by resource key, while each column name stays the
        /// literal that InitVariables looks up.
        /// </summary>
        internal void InitClass() {
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
            this.FColumnCatalogName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName");
            this.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
            this.FColumnSchemaName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName");
            this.Columns.Add(this.FColumnSchemaName);
            this.FColumnPackageName = new DataColumn("PackageName", typeof(string));
            this.FColumnPackageName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName");
            this.Columns.Add(this.FColumnPackageName);
            this.FColumnProcedureName = new DataColumn("ProcedureName", typeof(string));
            this.FColumnProcedureName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName");
            this.Columns.Add(this.FColumnProcedureName);
            this.FColumnParameterName = new DataColumn("ParameterName", typeof(string));
            this.FColumnParameterName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterName");
            this.Columns.Add(this.FColumnParameterName);
            this.FColumnParameterMode = new DataColumn("ParameterMode", typeof(string));
            this.FColumnParameterMode.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterMode");
            this.Columns.Add(this.FColumnParameterMode);
            this.FColumnTypeName = new DataColumn("TypeName", typeof(string));
            this.FColumnTypeName.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName");
            this.Columns.Add(this.FColumnTypeName);
            // Precision, Scale, Ordinal and DbxDataType are int columns, and the Is... columns are
            // bool. The first seven columns hold strings.
            this.FColumnPrecision = new DataColumn("Precision", typeof(int));
            this.FColumnPrecision.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision");
            this.Columns.Add(this.FColumnPrecision);
            this.FColumnScale = new DataColumn("Scale", typeof(int));
            this.FColumnScale.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale");
            this.Columns.Add(this.FColumnScale);
            this.FColumnOrdinal = new DataColumn("Ordinal", typeof(int));
            this.FColumnOrdinal.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal");
            this.Columns.Add(this.FColumnOrdinal);
            this.FColumnIsNullable = new DataColumn("IsNullable", typeof(bool));
            this.FColumnIsNullable.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable");
            this.Columns.Add(this.FColumnIsNullable);
            this.FColumnDbxDataType = new DataColumn("DbxDataType", typeof(int));
            this.FColumnDbxDataType.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType");
            this.Columns.Add(this.FColumnDbxDataType);
            this.FColumnIsFixedLength = new DataColumn("IsFixedLength", typeof(bool));
            this.FColumnIsFixedLength.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength");
            this.Columns.Add(this.FColumnIsFixedLength);
            this.FColumnIsUnicode = new DataColumn("IsUnicode", typeof(bool));
            this.FColumnIsUnicode.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode");
            this.Columns.Add(this.FColumnIsUnicode);
            this.FColumnIsLong = new DataColumn("IsLong", typeof(bool));
            this.FColumnIsLong.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong");
            this.Columns.Add(this.FColumnIsLong);
            this.FColumnIsUnsigned = new DataColumn("IsUnsigned", typeof(bool));
            this.FColumnIsUnsigned.Caption = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned");
            this.Columns.Add(this.FColumnIsUnsigned);
        }
        
        /// <summary>
        /// Looks up every column by name, and a name that is not present leaves that field null.
        /// These names must match the ones used in InitClass exactly, or the matching column
        /// property returns null.
        /// </summary>
        internal void InitVariables() {
            this.FColumnCatalogName = base.Columns["CatalogName"];
            this.FColumnSchemaName = base.Columns["SchemaName"];
            this.FColumnPackageName = base.Columns["PackageName"];
            this.FColumnProcedureName = base.Columns["ProcedureName"];
            this.FColumnParameterName = base.Columns["ParameterName"];
            this.FColumnParameterMode = base.Columns["ParameterMode"];
            this.FColumnTypeName = base.Columns["TypeName"];
            this.FColumnPrecision = base.Columns["Precision"];
            this.FColumnScale = base.Columns["Scale"];
            this.FColumnOrdinal = base.Columns["Ordinal"];
            this.FColumnIsNullable = base.Columns["IsNullable"];
            this.FColumnDbxDataType = base.Columns["DbxDataType"];
            this.FColumnIsFixedLength = base.Columns["IsFixedLength"];
            this.FColumnIsUnicode = base.Columns["IsUnicode"];
            this.FColumnIsLong = base.Columns["IsLong"];
            this.FColumnIsUnsigned = base.Columns["IsUnsigned"];
        }
        
        /// <summary>
        /// The column properties return the cached fields, so row code can index values by
        /// DataColumn without a name lookup.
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
        public DataColumn PackageNameColumn {
            get {
                return this.FColumnPackageName;
            }
        }
        
        [Browsable(false)]
        public DataColumn ProcedureNameColumn {
            get {
                return this.FColumnProcedureName;
            }
        }
        
        [Browsable(false)]
        public DataColumn ParameterNameColumn {
            get {
                return this.FColumnParameterName;
            }
        }
        
        [Browsable(false)]
        public DataColumn ParameterModeColumn {
            get {
                return this.FColumnParameterMode;
            }
        }
        
        [Browsable(false)]
        public DataColumn TypeNameColumn {
            get {
                return this.FColumnTypeName;
            }
        }
        
        [Browsable(false)]
        public DataColumn PrecisionColumn {
            get {
                return this.FColumnPrecision;
            }
        }
        
        [Browsable(false)]
        public DataColumn ScaleColumn {
            get {
                return this.FColumnScale;
            }
        }
        
        [Browsable(false)]
        public DataColumn OrdinalColumn {
            get {
                return this.FColumnOrdinal;
            }
        }
        
        [Browsable(false)]
        public DataColumn IsNullableColumn {
            get {
                return this.FColumnIsNullable;
            }
        }
        
        [Browsable(false)]
        public DataColumn DbxDataTypeColumn {
            get {
                return this.FColumnDbxDataType;
            }
        }
        
        [Browsable(false)]
        public DataColumn IsFixedLengthColumn {
            get {
                return this.FColumnIsFixedLength;
            }
        }
        
        [Browsable(false)]
        public DataColumn IsUnicodeColumn {
            get {
                return this.FColumnIsUnicode;
            }
        }
        
        [Browsable(false)]
        public DataColumn IsLongColumn {
            get {
                return this.FColumnIsLong;
            }
        }
        
        [Browsable(false)]
        public DataColumn IsUnsignedColumn {
            get {
                return this.FColumnIsUnsigned;
            }
        }
        
        /// <summary>
        /// Wraps GetCount, so the value includes rows still marked Deleted until changes are
        /// accepted.
        /// </summary>
        [Browsable(false)]
        public int Count {
            get {
                return this.GetCount();
            }
        }

        /// <summary>
        /// A read-only indexer that follows the same index rules as GetItem. New rows are added
        /// through AddPackageProcedureParametersRow, not through this indexer.
        /// </summary>
        [Browsable(false)]
        public TPackageProcedureParametersRow this[int Index] {
            get {
                return this.GetItem(Index);
            }
        }
    }
}
