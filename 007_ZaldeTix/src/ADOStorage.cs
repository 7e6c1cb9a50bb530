/*
 * Three typed DataTable and DataRow pairs, for tables, views and synonyms, each holding only
 * string columns. Each table's constructor builds its columns in InitClass between BeginInit and
 * EndInit and caches them in fields. Each row class reads and writes its values through those
 * cached columns on its owning table. NewRow goes through NewRowFromBuilder, so every row a table
 * creates is its typed row class. After Clone, InitVariables re-reads the cached column fields by
 * name from the copy's own Columns collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace ZaldeTix {
    /// <summary>
    /// Typed table of table metadata with four string columns; the FColumn fields are the only
    /// route the row class uses to reach its cells.
    /// </summary>
    [global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TTablesTable : DataTable {

        /// <summary>
        /// Set by InitClass on construction and by InitVariables after Clone; stays null until one
        /// of them runs.
        /// </summary>
        internal DataColumn FColumnCatalogName;

        internal DataColumn FColumnSchemaName;

        internal DataColumn FColumnTableName;

        internal DataColumn FColumnTableType;

        /// <summary>
        /// TableName is set before initialization so the table is already named when InitClass adds
        /// columns; BeginInit and EndInit bracket the column setup as one initialization step.
        /// </summary>
        public TTablesTable() {
            this.TableName = "Tables";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// base.Clone yields a schema copy without rows, built through CreateInstance, so the cast
        /// to TTablesTable holds; InitVariables then points the cached fields at the copy's columns
        /// rather than at this table's.
        /// </summary>
        public override DataTable Clone() {
            TTablesTable cln = ((TTablesTable)(base.Clone()));
            cln.InitVariables();
            return cln;
        }

        /// <summary>
        /// The row comes back detached; it joins the table only through AddTablesRow or Rows.Add.
        /// </summary>
        public TTablesRow NewTablesRow() {
            return ((TTablesRow)(this.NewRow()));
        }

        /// <summary>
        /// Rows.Remove takes the row out of the collection at once, so its cells can no longer be
        /// read through this table.
        /// </summary>
        public void RemoveTablesRow(TTablesRow Row) {
            this.Rows.Remove(Row);
        }

        /// <summary>
        /// Declared as a plain method rather than an interface member, so foreach over the table
        /// finds it by pattern; items come out as object and the loop variable casts them to
        /// TTablesRow.
        /// </summary>
        public virtual IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }

        /// <summary>
        /// Rows.Add rejects a row that already belongs to a table, so each row is added once.
        /// </summary>
        public void AddTablesRow(TTablesRow Row) {
            this.Rows.Add(Row);
        }

        /// <summary>
        /// Builds a detached typed row, fills all four cells in column order, then attaches it; if
        /// the attach fails, the filled row is left detached.
        /// </summary>
        public void AddTablesRow(string CatalogName, string SchemaName, string TableName, string TableType) {
            TTablesRow rowTablesRow = ((TTablesRow)(this.NewRow()));

            rowTablesRow.CatalogName = CatalogName;

            rowTablesRow.SchemaName = SchemaName;

            rowTablesRow.TableName = TableName;

            rowTablesRow.TableType = TableType;

            // Adding last means the row joins the table with every cell already set, instead of
            // being attached first and then changed cell by cell.
            this.AddTablesRow(rowTablesRow);
        }

        /// <summary>
        /// Called by the DataTable base, for example during Clone, so a copy is a TTablesTable with
        /// its columns rather than a plain DataTable.
        /// </summary>
        protected override DataTable CreateInstance() {
            return new TTablesTable();
        }

        /// <summary>
        /// Every NewRow call ends here, which is what lets NewTablesRow and the indexer cast rows
        /// to TTablesRow.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
            return new TTablesRow(Builder);
        }

        /// <summary>
        /// Tells the base class which row type this table creates, matching NewRowFromBuilder.
        /// </summary>
        protected override Type GetRowType() {
            return typeof(TTablesRow);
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
        public DataColumn TableNameColumn {
            get {
                return this.FColumnTableName;
            }
        }

        [Browsable(false)]
        public DataColumn TableTypeColumn {
            get {
                return this.FColumnTableType;
            }
        }

        /// <summary>
        /// Live count of the Rows collection; 0 for an empty table.
        /// </summary>
        [Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }

        /// <summary>
        /// Casts the row at Index; an index outside 0 to Count minus 1 makes Rows throw.
        /// </summary>
        [Browsable(false)]
        public TTablesRow this[int Index] {
            get {
                return ((TTablesRow)(this.Rows[Index]));
            }
        }

        /// <summary>
        /// Same result as the public indexer, offered under a method name for subclasses.
        /// </summary>
        protected TTablesRow GetItem(int Index) {
            return ((TTablesRow)(this.Rows[Index]));
        }

        protected int GetCount() {
            return this.Rows.Count;
        }

        /// <summary>
        /// Creates the four string columns and caches them in fields. Columns are added in this
        /// order, so ordinal positions are CatalogName 0, SchemaName 1, TableName 2, TableType 3.
        /// Each caption is whatever LoadResString returns for the given key, while
        /// the column name itself stays fixed.
        /// </summary>
        internal void InitClass() {
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string), null, MappingType.Element);
            this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
            base.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string), null, MappingType.Element);
            this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
            base.Columns.Add(this.FColumnSchemaName);
            this.FColumnTableName = new DataColumn("TableName", typeof(string), null, MappingType.Element);
            this.FColumnTableName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName");
            base.Columns.Add(this.FColumnTableName);
            this.FColumnTableType = new DataColumn("TableType", typeof(string), null, MappingType.Element);
            this.FColumnTableType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableType");
            base.Columns.Add(this.FColumnTableType);
        }

        /// <summary>
        /// Looks columns up by their fixed names, so renaming a column in InitClass without
        /// changing it here leaves the matching field null.
        /// </summary>
        internal void InitVariables() {
            this.FColumnCatalogName = base.Columns["CatalogName"];
            this.FColumnSchemaName = base.Columns["SchemaName"];
            this.FColumnTableName = base.Columns["TableName"];
            this.FColumnTableType = base.Columns["TableType"];
        }
    }

    [global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TTablesRow : DataRow {

        /// <summary>
        /// The owning table, cached once at construction; every column access in this row goes
        /// through its column properties.
        /// </summary>
        internal TTablesTable FTableTables;

        /// <summary>
        /// The base constructor binds the row to the table held in Builder; the cast holds because
        /// only TTablesTable.NewRowFromBuilder creates this row type.
        /// </summary>
        public TTablesRow(DataRowBuilder Builder)
            : base(Builder) {
            this.FTableTables = ((TTablesTable)(this.Table));
        }

        /// <summary>
        /// Check this before reading CatalogName, because a DBNull cell makes the string cast in
        /// GetCatalogName throw InvalidCastException.
        /// </summary>
        public bool IsCatalogNameNull() {
            return this.IsNull(this.FTableTables.CatalogNameColumn);
        }

        /// <summary>
        /// DBNull is the value the IsNull checks test for; an empty string is a value and is not
        /// null here.
        /// </summary>
        public void SetCatalogNameNull() {
            this[this.FTableTables.CatalogNameColumn] = System.Convert.DBNull;
        }

        public bool IsSchemaNameNull() {
            return this.IsNull(this.FTableTables.SchemaNameColumn);
        }

        public void SetSchemaNameNull() {
            this[this.FTableTables.SchemaNameColumn] = System.Convert.DBNull;
        }

        public bool IsTableNameNull() {
            return this.IsNull(this.FTableTables.TableNameColumn);
        }

        public void SetTableNameNull() {
            this[this.FTableTables.TableNameColumn] = System.Convert.DBNull;
        }

        public bool IsTableTypeNull() {
            return this.IsNull(this.FTableTables.TableTypeColumn);
        }

        public void SetTableTypeNull() {
            this[this.FTableTables.TableTypeColumn] = System.Convert.DBNull;
        }

        /// <summary>
        /// Reads and writes go through GetCatalogName and SetCatalogName, so a DBNull cell throws
        /// on read just as the getter does.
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

        /// <summary>
        /// This is the row's TableName cell, not DataTable.TableName, which stays "Tables".
        /// </summary>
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
        public string TableType {
            get {
                return this.GetTableType();
            }
            set {
                this.SetTableType(value);
            }
        }

        /// <summary>
        /// The cast to string has no null handling; for example, a row added with
        /// SetCatalogNameNull throws here, while a row whose cell is "" returns "".
        /// </summary>
        protected internal string GetCatalogName() {
            return ((string)(this[this.FTableTables.CatalogNameColumn]));
        }

        /// <summary>
        /// Writing through the DataRow indexer applies the column's type rules and raises the
        /// table's column-change events.
        /// </summary>
        protected internal void SetCatalogName(string NewValue) {
            this[this.FTableTables.CatalogNameColumn] = NewValue;
        }

        protected internal string GetSchemaName() {
            return ((string)(this[this.FTableTables.SchemaNameColumn]));
        }

        protected internal void SetSchemaName(string NewValue) {
            this[this.FTableTables.SchemaNameColumn] = NewValue;
        }

        protected internal string GetTableName() {
            return ((string)(this[this.FTableTables.TableNameColumn]));
        }

        protected internal void SetTableName(string NewValue) {
            this[this.FTableTables.TableNameColumn] = NewValue;
        }

        protected internal string GetTableType() {
            return ((string)(this[this.FTableTables.TableTypeColumn]));
        }

        protected internal void SetTableType(string NewValue) {
            this[this.FTableTables.TableTypeColumn] = NewValue;
        }
    }

    /// <summary>
    /// Typed table of view metadata; it has the same layout as TTablesTable, with ViewName and
    /// Definition in place of TableName and TableType.
    /// </summary>
    [global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TViewsTable : DataTable {

        internal DataColumn FColumnCatalogName;

        internal DataColumn FColumnSchemaName;

        /// <summary>
        /// Cached reference used by TViewsRow.ViewName; after Clone it is re-bound by
        /// InitVariables.
        /// </summary>
        internal DataColumn FColumnViewName;

        internal DataColumn FColumnDefinition;

        /// <summary>
        /// Names the table "Views" and builds its four columns within one initialization bracket.
        /// </summary>
        public TViewsTable() {
            this.TableName = "Views";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// As with the tables table, the copy's cached fields must be rebound, or they would still
        /// refer to this table's columns.
        /// </summary>
        public override DataTable Clone() {
            TViewsTable cln = ((TViewsTable)(base.Clone()));
            cln.InitVariables();
            return cln;
        }

        public TViewsRow NewViewsRow() {
            return ((TViewsRow)(this.NewRow()));
        }

        public void RemoveViewsRow(TViewsRow Row) {
            this.Rows.Remove(Row);
        }

        public virtual IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }

        public void AddViewsRow(TViewsRow Row) {
            this.Rows.Add(Row);
        }

        /// <summary>
        /// Fills CatalogName, SchemaName, ViewName and Definition on a detached row, then attaches
        /// it in one Rows.Add.
        /// </summary>
        public void AddViewsRow(string CatalogName, string SchemaName, string ViewName, string Definition) {
            TViewsRow rowTViewsRow = ((TViewsRow)(this.NewRow()));

            rowTViewsRow.CatalogName = CatalogName;

            rowTViewsRow.SchemaName = SchemaName;

            rowTViewsRow.ViewName = ViewName;

            rowTViewsRow.Definition = Definition;

            this.AddViewsRow(rowTViewsRow);
        }

        protected override DataTable CreateInstance() {
            return new TViewsTable();
        }

        /// <summary>
        /// Every NewRow on this table yields a TViewsRow, which NewViewsRow and the indexer rely on
        /// for their casts.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
            return new TViewsRow(Builder);
        }

        protected override Type GetRowType() {
            return typeof(TViewsRow);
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
        public DataColumn ViewNameColumn {
            get {
                return this.FColumnViewName;
            }
        }

        [Browsable(false)]
        public DataColumn DefinitionColumn {
            get {
                return this.FColumnDefinition;
            }
        }

        [Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }

        /// <summary>
        /// Valid indexes run from 0 to Count minus 1; others throw from the Rows collection.
        /// </summary>
        [Browsable(false)]
        public TViewsRow this[int Index] {
            get {
                return ((TViewsRow)(this.Rows[Index]));
            }
        }

        protected TViewsRow GetItem(int Index) {
            return ((TViewsRow)(this.Rows[Index]));
        }

        protected int GetCount() {
            return this.Rows.Count;
        }

        /// <summary>
        /// Column order is CatalogName, SchemaName, ViewName, Definition. Captions come from
        /// LoadResString; the column names are fixed.
        /// </summary>
        internal void InitClass() {
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string), null, MappingType.Element);
            this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
            base.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string), null, MappingType.Element);
            this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
            base.Columns.Add(this.FColumnSchemaName);
            this.FColumnViewName = new DataColumn("ViewName", typeof(string), null, MappingType.Element);
            this.FColumnViewName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SViewName");
            base.Columns.Add(this.FColumnViewName);
            this.FColumnDefinition = new DataColumn("Definition", typeof(string), null, MappingType.Element);
            this.FColumnDefinition.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDefinition");
            base.Columns.Add(this.FColumnDefinition);
        }

        /// <summary>
        /// The lookup names must match the names given in InitClass, or the fields end up null.
        /// </summary>
        internal void InitVariables() {
            this.FColumnCatalogName = base.Columns["CatalogName"];
            this.FColumnSchemaName = base.Columns["SchemaName"];
            this.FColumnViewName = base.Columns["ViewName"];
            this.FColumnDefinition = base.Columns["Definition"];
        }

    }

    [global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TViewsRow : DataRow {

        /// <summary>
        /// The owning TViewsTable, captured when the row is built and used for every cell access.
        /// </summary>
        internal TViewsTable FTableViews;

        /// <summary>
        /// The cast holds because only TViewsTable.NewRowFromBuilder constructs this row type.
        /// </summary>
        public TViewsRow(DataRowBuilder Builder)
            : base(Builder) {
            this.FTableViews = ((TViewsTable)(this.Table));
        }

        public bool IsCatalogNameNull() {
            return this.IsNull(this.FTableViews.CatalogNameColumn);
        }

        public void SetCatalogNameNull() {
            this[this.FTableViews.CatalogNameColumn] = System.Convert.DBNull;
        }

        public bool IsSchemaNameNull() {
            return this.IsNull(this.FTableViews.SchemaNameColumn);
        }

        public void SetSchemaNameNull() {
            this[this.FTableViews.SchemaNameColumn] = System.Convert.DBNull;
        }

        public bool IsViewNameNull() {
            return this.IsNull(this.FTableViews.ViewNameColumn);
        }

        public void SetViewNameNull() {
            this[this.FTableViews.ViewNameColumn] = System.Convert.DBNull;
        }

        /// <summary>
        /// Call before reading Definition, since GetDefinition casts the cell to string and throws
        /// on DBNull.
        /// </summary>
        public bool IsDefinitionNull() {
            return this.IsNull(this.FTableViews.DefinitionColumn);
        }

        public void SetDefinitionNull() {
            this[this.FTableViews.DefinitionColumn] = System.Convert.DBNull;
        }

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
        public string ViewName {
            get {
                return this.GetViewName();
            }
            set {
                this.SetViewName(value);
            }
        }

        /// <summary>
        /// Pass-through to GetDefinition and SetDefinition, so the DBNull read rule applies here
        /// too.
        /// </summary>
        [Browsable(false)]
        public string Definition {
            get {
                return this.GetDefinition();
            }
            set {
                this.SetDefinition(value);
            }
        }

        protected internal string GetCatalogName() {
            return ((string)(this[this.FTableViews.CatalogNameColumn]));
        }

        protected internal void SetCatalogName(string NewValue) {
            this[this.FTableViews.CatalogNameColumn] = NewValue;
        }

        protected internal string GetSchemaName() {
            return ((string)(this[this.FTableViews.SchemaNameColumn]));
        }

        protected internal void SetSchemaName(string NewValue) {
            this[this.FTableViews.SchemaNameColumn] = NewValue;
        }

        protected internal string GetViewName() {
            return ((string)(this[this.FTableViews.ViewNameColumn]));
        }

        protected internal void SetViewName(string NewValue) {
            this[this.FTableViews.ViewNameColumn] = NewValue;
        }

        /// <summary>
        /// Returns the stored string as is; a DBNull cell throws InvalidCastException, while an
        /// empty string comes back empty.
        /// </summary>
        protected internal string GetDefinition() {
            return ((string)(this[this.FTableViews.DefinitionColumn]));
        }

        protected internal void SetDefinition(string NewValue) {
            this[this.FTableViews.DefinitionColumn] = NewValue;
        }
    }

    /// <summary>
    /// Typed table of synonym metadata with six string columns: three that name the synonym and
    /// three with the Table prefix.
    /// </summary>
    [global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TSynonymsTable : DataTable {

        internal DataColumn FColumnCatalogName;

        internal DataColumn FColumnSchemaName;

        internal DataColumn FColumnSynonymName;

        /// <summary>
        /// Paired with FColumnTableSchemaName and FColumnTableName; all three are rebound by
        /// InitVariables after Clone.
        /// </summary>
        internal DataColumn FColumnTableCatalogName;

        internal DataColumn FColumnTableSchemaName;

        internal DataColumn FColumnTableName;

        /// <summary>
        /// Names the table "Synonyms" and builds all six columns inside one BeginInit and EndInit
        /// bracket.
        /// </summary>
        public TSynonymsTable() {
            this.TableName = "Synonyms";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// The cast holds because CreateInstance returns a TSynonymsTable; InitVariables then
        /// rebinds all six cached fields to the copy.
        /// </summary>
        public override DataTable Clone() {
            TSynonymsTable cln = ((TSynonymsTable)(base.Clone()));
            cln.InitVariables();
            return cln;
        }

        public TSynonymsRow NewSynonymsRow() {
            return ((TSynonymsRow)(this.NewRow()));
        }

        public void RemoveSynonymsRow(TSynonymsRow Row) {
            this.Rows.Remove(Row);
        }

        public virtual IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }

        public void AddSynonymsRow(TSynonymsRow Row) {
            this.Rows.Add(Row);
        }

        /// <summary>
        /// Parameters follow column order; the six cells are set on a detached row before it is
        /// attached.
        /// </summary>
        public void AddSynonymsRow(string CatalogName, string SchemaName, string SynonymName, string TableCatalogName, string TableSchemaName, string TableName) {
            TSynonymsRow rowTSynonymsRow = ((TSynonymsRow)(this.NewRow()));

            rowTSynonymsRow.CatalogName = CatalogName;

            rowTSynonymsRow.SchemaName = SchemaName;

            rowTSynonymsRow.SynonymName = SynonymName;

            rowTSynonymsRow.TableCatalogName = TableCatalogName;

            rowTSynonymsRow.TableSchemaName = TableSchemaName;

            rowTSynonymsRow.TableName = TableName;

            // The row joins the table only after all six cells are set, so column-change events
            // fire on a detached row and the attach comes last.
            this.AddSynonymsRow(rowTSynonymsRow);
        }

        protected override DataTable CreateInstance() {
            return new TSynonymsTable();
        }

        /// <summary>
        /// The only place TSynonymsRow rows are created, so the casts in NewSynonymsRow and the
        /// indexer hold.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
            return new TSynonymsRow(Builder);
        }

        protected override Type GetRowType() {
            return typeof(TSynonymsRow);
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
        public DataColumn SynonymNameColumn {
            get {
                return this.FColumnSynonymName;
            }
        }

        [Browsable(false)]
        public DataColumn TableCatalogNameColumn {
            get {
                return this.FColumnTableCatalogName;
            }
        }

        [Browsable(false)]
        public DataColumn TableSchemaNameColumn {
            get {
                return this.FColumnTableSchemaName;
            }
        }

        [Browsable(false)]
        public DataColumn TableNameColumn {
            get {
                return this.FColumnTableName;
            }
        }

        /// <summary>
        /// Live count of the Rows collection; it changes with each Add and Remove.
        /// </summary>
        [Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }

        [Browsable(false)]
        public TSynonymsRow this[int Index] {
            get {
                return ((TSynonymsRow)(this.Rows[Index]));
            }
        }

        protected TSynonymsRow GetItem(int Index) {
            return ((TSynonymsRow)(this.Rows[Index]));
        }

        protected int GetCount() {
            return this.Rows.Count;
        }

        /// <summary>
        /// Adds six string columns in this order, giving ordinal positions CatalogName 0,
        /// SchemaName 1, SynonymName 2, TableCatalogName 3, TableSchemaName 4, TableName 5. Each
        /// caption comes from LoadResString under its own key, while column names stay fixed and
        /// are what InitVariables looks up.
        /// </summary>
        internal void InitClass() {
            this.FColumnCatalogName = new DataColumn("CatalogName", typeof(string), null, MappingType.Element);
            this.FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
            base.Columns.Add(this.FColumnCatalogName);
            this.FColumnSchemaName = new DataColumn("SchemaName", typeof(string), null, MappingType.Element);
            this.FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
            base.Columns.Add(this.FColumnSchemaName);
            this.FColumnSynonymName = new DataColumn("SynonymName", typeof(string), null, MappingType.Element);
            this.FColumnSynonymName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSynonymName");
            base.Columns.Add(this.FColumnSynonymName);
            this.FColumnTableCatalogName = new DataColumn("TableCatalogName", typeof(string), null, MappingType.Element);
            this.FColumnTableCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableCatalogName");
            base.Columns.Add(this.FColumnTableCatalogName);
            this.FColumnTableSchemaName = new DataColumn("TableSchemaName", typeof(string), null, MappingType.Element);
            this.FColumnTableSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableSchemaName");
            base.Columns.Add(this.FColumnTableSchemaName);
            this.FColumnTableName = new DataColumn("TableName", typeof(string), null, MappingType.Element);
            this.FColumnTableName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:STableName");
            base.Columns.Add(this.FColumnTableName);
        }

        /// <summary>
        /// All six lookups use the names given in InitClass; a name mismatch leaves that field null
        /// and breaks every row accessor that uses it.
        /// </summary>
        internal void InitVariables() {
            this.FColumnCatalogName = base.Columns["CatalogName"];
            this.FColumnSchemaName = base.Columns["SchemaName"];
            this.FColumnSynonymName = base.Columns["SynonymName"];
            this.FColumnTableCatalogName = base.Columns["TableCatalogName"];
            this.FColumnTableSchemaName = base.Columns["TableSchemaName"];
            this.FColumnTableName = base.Columns["TableName"];
        }
    }

    [global::Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TSynonymsRow : DataRow {

        /// <summary>
        /// The owning TSynonymsTable; the six column properties are read from it on every get and
        /// set.
        /// </summary>
        internal TSynonymsTable FTableSynonyms;

        /// <summary>
        /// The cast holds because TSynonymsTable.NewRowFromBuilder is the only creator of this row
        /// type.
        /// </summary>
        public TSynonymsRow(DataRowBuilder Builder)
            : base(Builder) {
            this.FTableSynonyms = ((TSynonymsTable)(this.Table));
        }

        public bool IsCatalogNameNull() {
            return this.IsNull(this.FTableSynonyms.CatalogNameColumn);
        }

        public void SetCatalogNameNull() {
            this[this.FTableSynonyms.CatalogNameColumn] = System.Convert.DBNull;
        }

        public bool IsSchemaNameNull() {
            return this.IsNull(this.FTableSynonyms.SchemaNameColumn);
        }

        public void SetSchemaNameNull() {
            this[this.FTableSynonyms.SchemaNameColumn] = System.Convert.DBNull;
        }

        public bool IsSynonymNameNull() {
            return this.IsNull(this.FTableSynonyms.SynonymNameColumn);
        }

        public void SetSynonymNameNull() {
            this[this.FTableSynonyms.SynonymNameColumn] = System.Convert.DBNull;
        }

        public bool IsTableCatalogNameNull() {
            return this.IsNull(this.FTableSynonyms.TableCatalogNameColumn);
        }

        public void SetTableCatalogNameNull() {
            this[this.FTableSynonyms.TableCatalogNameColumn] = System.Convert.DBNull;
        }

        public bool IsTableSchemaNameNull() {
            return this.IsNull(this.FTableSynonyms.TableSchemaNameColumn);
        }

        public void SetTableSchemaNameNull() {
            this[this.FTableSynonyms.TableSchemaNameColumn] = System.Convert.DBNull;
        }

        /// <summary>
        /// Tests the TableName cell of this synonym row; GetTableName throws on DBNull, so check
        /// this first.
        /// </summary>
        public bool IsTableNameNull() {
            return this.IsNull(this.FTableSynonyms.TableNameColumn);
        }

        public void SetTableNameNull() {
            this[this.FTableSynonyms.TableNameColumn] = System.Convert.DBNull;
        }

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
        public string SynonymName {
            get {
                return this.GetSynonymName();
            }
            set {
                this.SetSynonymName(value);
            }
        }

        [Browsable(false)]
        public string TableCatalogName {
            get {
                return this.GetTableCatalogName();
            }
            set {
                this.SetTableCatalogName(value);
            }
        }

        [Browsable(false)]
        public string TableSchemaName {
            get {
                return this.GetTableSchemaName();
            }
            set {
                this.SetTableSchemaName(value);
            }
        }

        /// <summary>
        /// This row's TableName cell, distinct from DataTable.TableName, which is "Synonyms".
        /// </summary>
        [Browsable(false)]
        public string TableName {
            get {
                return this.GetTableName();
            }
            set {
                this.SetTableName(value);
            }
        }

        protected internal string GetCatalogName() {
            return ((string)(this[this.FTableSynonyms.CatalogNameColumn]));
        }

        protected internal void SetCatalogName(string NewValue) {
            this[this.FTableSynonyms.CatalogNameColumn] = NewValue;
        }

        protected internal string GetSchemaName() {
            return ((string)(this[this.FTableSynonyms.SchemaNameColumn]));
        }

        protected internal void SetSchemaName(string NewValue) {
            this[this.FTableSynonyms.SchemaNameColumn] = NewValue;
        }

        protected internal string GetSynonymName() {
            return ((string)(this[this.FTableSynonyms.SynonymNameColumn]));
        }

        protected internal void SetSynonymName(string NewValue) {
            this[this.FTableSynonyms.SynonymNameColumn] = NewValue;
        }

        protected internal string GetTableCatalogName() {
            return ((string)(this[this.FTableSynonyms.TableCatalogNameColumn]));
        }

        protected internal void SetTableCatalogName(string NewValue) {
            this[this.FTableSynonyms.TableCatalogNameColumn] = NewValue;
        }

        protected internal string GetTableSchemaName() {
            return ((string)(this[this.FTableSynonyms.TableSchemaNameColumn]));
        }

        protected internal void SetTableSchemaName(string NewValue) {
            this[this.FTableSynonyms.TableSchemaNameColumn] = NewValue;
        }

        /// <summary>
        /// Direct cast of the TableName cell; a DBNull value throws InvalidCastException rather
        /// than returning null.
        /// </summary>
        protected internal string GetTableName() {
            return ((string)(this[this.FTableSynonyms.TableNameColumn]));
        }

        /// <summary>
        /// Stores the value through the DataRow indexer; use SetTableNameNull to store DBNull so
        /// that IsTableNameNull reports true.
        /// </summary>
        protected internal void SetTableName(string NewValue) {
            this[this.FTableSynonyms.TableNameColumn] = NewValue;
        }
    }
}
