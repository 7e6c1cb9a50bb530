/*
 * Builds and runs schema-changing SQL through a metadata writer, and describes an index to be
 * created. TDBXMetaDataIndex holds one index as a single row in an indexes table storage plus one
 * row per column in a column storage, and its name and Unique properties write straight into that
 * single row. TDBXMetaDataProvider gets its writer through the Writer property, which also creates
 * the SQL executer; each create call has the writer turn storages into SQL text and then runs it.
 * Each drop call first fetches a metadata collection with a text command, copies it into memory,
 * picks the matching rows and runs one drop statement per match. Writer must be set before any
 * method that reaches FWriter or FExecuter.
 */
namespace ZaldeTix {
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXMetaDataIndex : System.IDisposable {
        /// <summary>
        /// Guards Dispose so the two storages are released on the first call only; later calls do
        /// nothing.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Table storage holding the index's catalog, schema, table and index names and its unique
        /// flag in the one row the constructor posts; every name accessor below reads or writes
        /// that current row.
        /// </summary>
        internal TDBXIndexesTableStorage FIndexes;
        /// <summary>
        /// Gets one posted row per AddColumn call, each carrying the column's ordinal, name and
        /// sort direction.
        /// </summary>
        internal TDBXIndexColumnsTableStorage FColumns;
        /// <summary>
        /// Running count of added columns; AddColumn advances it through IncrAfter and stores the
        /// updated value as the new row's ordinal, so ordinals follow the order the columns were
        /// added.
        /// </summary>
        internal int FColumnCount;
        /// <summary>
        /// Inserts and posts one empty row in the index storage right away, so the name and Unique
        /// setters always have a row to write to; the column storage starts with no rows.
        /// </summary>
        public TDBXMetaDataIndex() {
            this.FIndexes = new TDBXIndexesTableStorage();
            this.FColumns = new TDBXIndexColumnsTableStorage();
            this.FIndexes.Insert();
            this.FIndexes.Post();
        }
        /// <summary>
        /// FreeAndNil takes an object by reference, so each typed field goes through an object
        /// temporary and the cast writes back whatever FreeAndNil left there. Both storages are
        /// released only on the first call.
        /// </summary>
        public  virtual void Dispose() {
            object IndexesObj;
            object ColumnsObj;
            if (!(this.Disposed_)) {
                IndexesObj = this.FIndexes;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref IndexesObj);
                this.FIndexes = IndexesObj as TDBXIndexesTableStorage;
                ColumnsObj = this.FColumns;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ColumnsObj);
                this.FColumns = ColumnsObj as TDBXIndexColumnsTableStorage;
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the names are written into the row it
        /// posted; each given column is then added as ascending, in the order passed.
        /// </summary>
        public TDBXMetaDataIndex(string InTableName, string InIndexName, params string[] Columns)
        : this()
        {
            if (Columns != null) {
                // The loop below works on this copy rather than on the caller's array.
                Columns = ((string[])(Columns.Clone()));
            }
            this.TableName = InTableName;
            this.IndexName = InIndexName;
            int First = 0;
            int Last = ((((Columns) == null)?(0):(Columns.Length)) - 1);
            int I = First;
            if (Last >= I) {
                Last++;
                do {
                    this.AddColumn(Columns[I]);
                    I++;
                }
                while (!(I == Last));
            }
        }
        /// <summary>
        /// Same as the two-argument overload with Ascending set to true.
        /// </summary>
        public void AddColumn(string ColumnName) {
            this.AddColumn(ColumnName, true);
        }
        /// <summary>
        /// Each call appends a new posted row; nothing checks for repeats, so adding the same name
        /// twice yields two rows with different ordinals.
        /// </summary>
        public void AddColumn(string ColumnName, bool Ascending) {
            ZaldeTix.Units.DBXPlatform.IncrAfter(ref this.FColumnCount);
            this.FColumns.Insert();
            this.FColumns.ColumnOrdinal = this.FColumnCount;
            this.FColumns.ColumnName = ColumnName;
            this.FColumns.Ascending = Ascending;
            this.FColumns.Post();
        }
        /// <summary>
        /// These Get/Set pairs act on whatever row is current in FIndexes, which is the single row
        /// posted in the constructor; they need the storage not yet released by Dispose.
        /// </summary>
        protected internal string GetCatalogName() {
            string Result_ = default(string);
            Result_ = this.FIndexes.CatalogName;
            return Result_;
        }
        protected internal void SetCatalogName(string CatalogName) {
            this.FIndexes.CatalogName = CatalogName;
        }
        protected internal string GetSchemaName() {
            string Result_ = default(string);
            Result_ = this.FIndexes.SchemaName;
            return Result_;
        }
        protected internal void SetSchemaName(string SchemaName) {
            this.FIndexes.SchemaName = SchemaName;
        }
        protected internal string GetTableName() {
            string Result_ = default(string);
            Result_ = this.FIndexes.TableName;
            return Result_;
        }
        protected internal void SetTableName(string TableName) {
            this.FIndexes.TableName = TableName;
        }
        protected internal string GetIndexName() {
            string Result_ = default(string);
            Result_ = this.FIndexes.IndexName;
            return Result_;
        }
        protected internal void SetIndexName(string IndexName) {
            this.FIndexes.IndexName = IndexName;
        }
        /// <summary>
        /// Reads the unique flag; CreatePrimaryKey and CreateUniqueIndex set it to true before the
        /// SQL is generated.
        /// </summary>
        protected internal bool IsUnique() {
            bool Result_ = default(bool);
            Result_ = this.FIndexes.Unique;
            return Result_;
        }
        protected internal void SetUnique(bool Unique) {
            this.FIndexes.Unique = Unique;
        }
        /// <summary>
        /// Exposes the live index storage itself; CreatePrimaryKey sets Primary through it, and
        /// anything written here shows up in the SQL made from this index.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TDBXIndexesTableStorage IndexesStorage {
            get {
                TDBXIndexesTableStorage Result_ = default(TDBXIndexesTableStorage);
                Result_ = this.FIndexes;
                return Result_;
            }
        }
        /// <summary>
        /// The live column storage that CreateIndex hands to the writer together with
        /// IndexesStorage.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TDBXIndexColumnsTableStorage IndexColumnsStorage {
            get {
                TDBXIndexColumnsTableStorage Result_ = default(TDBXIndexColumnsTableStorage);
                Result_ = this.FColumns;
                return Result_;
            }
        }
        /// <summary>
        /// This property and the four after it only forward to the Get/Set pairs above, so their
        /// values live in FIndexes; Browsable(false) hides them from component designers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string CatalogName {
            get {
                string Result_ = default(string);
                Result_ = this.GetCatalogName();
                return Result_;
            }
            set {
                this.SetCatalogName(value);
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string SchemaName {
            get {
                string Result_ = default(string);
                Result_ = this.GetSchemaName();
                return Result_;
            }
            set {
                this.SetSchemaName(value);
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string TableName {
            get {
                string Result_ = default(string);
                Result_ = this.GetTableName();
                return Result_;
            }
            set {
                this.SetTableName(value);
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string IndexName {
            get {
                string Result_ = default(string);
                Result_ = this.GetIndexName();
                return Result_;
            }
            set {
                this.SetIndexName(value);
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool Unique {
            get {
                bool Result_ = default(bool);
                Result_ = this.IsUnique();
                return Result_;
            }
            set {
                this.SetUnique(value);
            }
        }
        /// <summary>
        /// Release goes through TObjectHelper.Free rather than calling Dispose here directly.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// The static members below take the MetaClass and forward to TObjectHelper, giving the
        /// type the helper's class-name, parent, type-info and method lookups.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(ZaldeTix.TDBXMetaDataIndex.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(ZaldeTix.TDBXMetaDataIndex.MetaClass Self, string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ZaldeTix.TDBXMetaDataIndex.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(ZaldeTix.TDBXMetaDataIndex.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(ZaldeTix.TDBXMetaDataIndex.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ZaldeTix.TDBXMetaDataIndex.MetaClass Self, string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(ZaldeTix.TDBXMetaDataIndex.MetaClass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the DBXMetaDataProvider unit's static constructor to run before this type is
        /// first used, so unit-level setup is done by then.
        /// </summary>
        static  TDBXMetaDataIndex() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }
    }
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXMetaDataProvider : System.IDisposable {
        /// <summary>
        /// Same first-call-only guard as in TDBXMetaDataIndex.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Writes dialect-specific SQL and identifiers, reports capabilities, and through its
        /// MetaDataReader fetches collections and server details; assigned only by SetWriter.
        /// </summary>
        internal TDBXMetaDataWriter FWriter;
        /// <summary>
        /// Runs the SQL strings; SetWriter builds it from the same writer it stores.
        /// </summary>
        internal TDBXSqlExecution FExecuter;
        // The collections' names in the order of their indexes (GetCollection's cases).
        internal static readonly string[] CollectionNames = { null, TDBXMetaDataCollectionName.DataTypes, TDBXMetaDataCollectionName.Catalogs, TDBXMetaDataCollectionName.Schemas, TDBXMetaDataCollectionName.Tables, TDBXMetaDataCollectionName.Views, TDBXMetaDataCollectionName.Synonyms, TDBXMetaDataCollectionName.Columns, null, TDBXMetaDataCollectionName.Indexes, TDBXMetaDataCollectionName.IndexColumns, TDBXMetaDataCollectionName.ForeignKeys, TDBXMetaDataCollectionName.ForeignKeyColumns, TDBXMetaDataCollectionName.Procedures, TDBXMetaDataCollectionName.ProcedureSources, TDBXMetaDataCollectionName.ProcedureParameters, TDBXMetaDataCollectionName.Packages, null, null, TDBXMetaDataCollectionName.PackageSources, TDBXMetaDataCollectionName.Users, TDBXMetaDataCollectionName.Roles, TDBXMetaDataCollectionName.ReservedWords };
        /// <summary>
        /// Frees the executer before the writer it was built from, so the provider owns the writer
        /// handed to SetWriter.
        /// </summary>
        public  virtual void Dispose() {
            object ExecuterObj;
            object WriterObj;
            if (!(this.Disposed_)) {
                ExecuterObj = this.FExecuter;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ExecuterObj);
                this.FExecuter = ExecuterObj as TDBXSqlExecution;
                WriterObj = this.FWriter;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref WriterObj);
                this.FWriter = WriterObj as TDBXMetaDataWriter;
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Leaves FWriter and FExecuter null; assign Writer before calling anything that uses them.
        /// </summary>
        public TDBXMetaDataProvider() {
        }
        /// <summary>
        /// The writer checks columns in storage form, so the column is copied into a temporary
        /// one-row column storage; that storage is freed before the result is returned.
        /// </summary>
        public virtual bool CheckColumnSupported(ZaldeTix.TDBXMetaDataColumn Column) {
            bool Result_ = default(bool);
            object StorageObj;
            ZaldeTix.TDBXColumnsTableStorage II = new TDBXColumnsTableStorage();
            II.Insert();
            Column.CopyColumnToTableStorage(II);
            II.Post();
            Result_ = this.FWriter.CheckColumnSupported(II);
            StorageObj = II;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref StorageObj);
            II = StorageObj as TDBXColumnsTableStorage;
            return Result_;
        }
        /// <summary>
        /// Hands the text unchanged to the executer; nothing is quoted or checked here.
        /// </summary>
        public virtual void Execute(string Sql) {
            this.FExecuter.Execute(Sql);
        }
        /// <summary>
        /// Builds the CREATE text from the table's table and column storages and runs it at once.
        /// </summary>
        public virtual void CreateTable(ZaldeTix.TDBXMetaDataTable Table) {
            string Sql = default(string);
            Sql = this.MakeCreateTableSql(Table.TableStorage, Table.ColumnsStorage);
            this.FExecuter.Execute(Sql);
        }
        /// <summary>
        /// Drops only when the fetch finds exactly one matching table and returns whether a DROP
        /// was run; none or several rows leave everything in place and return false.
        /// </summary>
        public virtual bool DropTable(string SchemaName, string TableName) {
            bool Result_ = default(bool);
            ZaldeTix.TDBXTablesTableStorage Tables = default(ZaldeTix.TDBXTablesTableStorage);
            System.Text.StringBuilder Command;
            TDBXTable II = null;
            Command = new System.Text.StringBuilder();
            bool Dropped = false;
            try {
                // This text is a metadata command for GetCollection and the reader, not SQL; each
                // name part is added in the writer's identifier form.
                Command.Append("GetTables ");
                // A nil schema leaves out both the schema part and its dot, so the command names
                // only the table.
                if (!(ZaldeTix.Units.DBXPlatform.StringIsNil(SchemaName))) {
                    this.FWriter.MakeSqlIdentifier(Command, SchemaName);
                    Command.Append('.');
                }
                this.FWriter.MakeSqlIdentifier(Command, TableName);
                // GetCollection picks the storage class by the fetched collection's name, so a
                // tables fetch comes back as a TDBXTablesTableStorage.
                II = this.GetCollection(Command.ToString());
                Tables = II as TDBXTablesTableStorage;
                // The fetched rows are copied into memory first. That lets the cursor be rewound
                // with First, and it closes the source reader before any DROP is executed.
                this.ToMemoryStorage(Tables);
                // True only when a first row exists and Next finds no second one. One row: First
                // true, Next false, so the drop runs; two rows: Next true, so nothing is dropped
                // and the result stays false.
                if ((Tables.First()) && !(Tables.Next())) {
                    // The Next call above moved past the single row, so First rewinds to it before
                    // MakeDropTableSql reads its names.
                    if (Tables.First()) {
                        string Sql = this.MakeDropTableSql(Tables);
                        this.Execute(Sql);
                        Dropped = true;
                    }
                }
                Result_ = Dropped;
            }
            finally {
                // Runs even when the fetch or the DROP throws, releasing the fetched storage and
                // the builder.
                II.Free();
                Elrevia.Delphi.TObjectHelper.Free(Command);
            }
            return Result_;
        }
        /// <summary>
        /// Same as the three-argument form with a nil schema, so the command names only the table.
        /// </summary>
        public virtual bool DropTable(string TableName) {
            bool Result_ = default(bool);
            Result_ = this.DropTable(default(string), TableName);
            return Result_;
        }
        /// <summary>
        /// Sets Unique and Primary on the caller's own storage, so both flags remain set on Index
        /// after the call.
        /// </summary>
        public virtual void CreatePrimaryKey(ZaldeTix.TDBXMetaDataIndex Index) {
            ZaldeTix.TDBXIndexesTableStorage Indeces = default(ZaldeTix.TDBXIndexesTableStorage);
            Index.Unique = true;
            Indeces = Index.IndexesStorage;
            Indeces.Primary = true;
            this.CreateIndex(Index);
        }
        /// <summary>
        /// Sets only Unique, leaving Primary as it was, then takes the shared CreateIndex path.
        /// </summary>
        public virtual void CreateUniqueIndex(ZaldeTix.TDBXMetaDataIndex Index) {
            Index.Unique = true;
            this.CreateIndex(Index);
        }
        /// <summary>
        /// The kind of index created follows the flags already in Index's storages; this method
        /// changes none of them.
        /// </summary>
        public virtual void CreateIndex(ZaldeTix.TDBXMetaDataIndex Index) {
            string Sql = default(string);
            Sql = this.MakeCreateIndexSql(Index.IndexesStorage, Index.IndexColumnsStorage);
            this.FExecuter.Execute(Sql);
        }
        /// <summary>
        /// Forwards with a nil schema.
        /// </summary>
        public virtual bool DropIndex(string TableName, string IndexName) {
            bool Result_ = default(bool);
            Result_ = this.DropIndex(default(string), TableName, IndexName);
            return Result_;
        }
        /// <summary>
        /// Fetches all indexes of the table and drops every row whose name matches IndexName;
        /// returns true if at least one DROP ran.
        /// </summary>
        public virtual bool DropIndex(string SchemaName, string TableName, string IndexName) {
            bool Result_ = default(bool);
            ZaldeTix.TDBXIndexesTableStorage Indeces = default(ZaldeTix.TDBXIndexesTableStorage);
            System.Text.StringBuilder Command;
            bool Dropped;
            TDBXTable II = null;
            Command = new System.Text.StringBuilder();
            Dropped = false;
            try {
                Command.Append("GetIndexes ");
                if (!(ZaldeTix.Units.DBXPlatform.StringIsNil(SchemaName))) {
                    this.FWriter.MakeSqlIdentifier(Command, SchemaName);
                    Command.Append('.');
                }
                this.FWriter.MakeSqlIdentifier(Command, TableName);
                II = this.GetCollection(Command.ToString());
                Indeces = II as TDBXIndexesTableStorage;
                this.ToMemoryStorage(Indeces);
                // Each match is dropped as it is reached, so several rows with the same name each
                // get their own DROP.
                for (bool More = Indeces.First(); More; More = Indeces.Next()) {
                    // The ?: turns an equal CompareStr result into 1 and anything else into 0, so
                    // "> 0" is the equality test. With rows IX_A and IX_B and IndexName IX_B, the
                    // first row gives 0 and is skipped and the second gives 1 and is dropped. A
                    // nil IndexName matches no row, so nothing is dropped.
                    if ((!(ZaldeTix.Units.DBXPlatform.StringIsNil(IndexName)) && ((Elrevia.Delphi.Units.System.CompareStr(IndexName, Indeces.IndexName) == 0)?(1):(0)) > 0)) {
                        string Sql = this.MakeDropIndexSql(Indeces);
                        this.Execute(Sql);
                        Dropped = true;
                    }
                }
                Result_ = Dropped;
            }
            finally {
                II.Free();
                Elrevia.Delphi.TObjectHelper.Free(Command);
            }
            return Result_;
        }
        /// <summary>
        /// Builds the foreign-key CREATE text from its two storages and runs it at once.
        /// </summary>
        public virtual void CreateForeignKey(ZaldeTix.TDBXMetaDataForeignKey Foreignkey) {
            string Sql = default(string);
            Sql = this.MakeCreateForeignKeySql(Foreignkey.ForeignKeysStorage, Foreignkey.ForeignKeyColumnsStorage);
            this.FExecuter.Execute(Sql);
        }
        /// <summary>
        /// Forwards with a nil schema.
        /// </summary>
        public virtual bool DropForeignKey(string TableName, string ForeignKey) {
            bool Result_ = default(bool);
            Result_ = this.DropForeignKey(default(string), TableName, ForeignKey);
            return Result_;
        }
        /// <summary>
        /// With a name, drops each of the table's foreign keys whose name matches; with a nil name,
        /// drops only when the table has exactly one foreign key, and then drops that one.
        /// </summary>
        public virtual bool DropForeignKey(string SchemaName, string TableName, string ForeignKey) {
            bool Result_ = default(bool);
            ZaldeTix.TDBXForeignKeysTableStorage ForeignKeys = default(ZaldeTix.TDBXForeignKeysTableStorage);
            System.Text.StringBuilder Command;
            TDBXTable II = null;
            Command = new System.Text.StringBuilder();
            bool Dropped = false;
            try {
                Command.Append("GetForeignKeys ");
                if (!(ZaldeTix.Units.DBXPlatform.StringIsNil(SchemaName))) {
                    this.FWriter.MakeSqlIdentifier(Command, SchemaName);
                    Command.Append('.');
                }
                this.FWriter.MakeSqlIdentifier(Command, TableName);
                II = this.GetCollection(Command.ToString());
                ForeignKeys = II as TDBXForeignKeysTableStorage;
                this.ToMemoryStorage(ForeignKeys);
                // Gate for the nil-name case. Nil name with keys K1 and K2: First and Next are
                // both true, the gate fails and the result is false. Nil name with only K1: the
                // gate passes and the loop, matching every row, drops K1. Name K2: the gate passes
                // at once and the loop drops only K2.
                if ((!(ZaldeTix.Units.DBXPlatform.StringIsNil(ForeignKey)) || ((ForeignKeys.First()) && ((ForeignKeys.Next())?(false):(true))))) {
                    for (bool More = ForeignKeys.First(); More; More = ForeignKeys.Next()) {
                        // A nil name matches every row here; the gate above has already limited
                        // that case to a single row.
                        if ((ZaldeTix.Units.DBXPlatform.StringIsNil(ForeignKey) || ((Elrevia.Delphi.Units.System.CompareStr(ForeignKey, ForeignKeys.ForeignKeyName) == 0)?(1):(0)) > 0)) {
                            string Sql = this.MakeDropForeignKeySql(ForeignKeys);
                            this.Execute(Sql);
                            Dropped = true;
                        }
                    }
                }
                Result_ = Dropped;
            }
            finally {
                II.Free();
                Elrevia.Delphi.TObjectHelper.Free(Command);
            }
            return Result_;
        }
        /// <summary>
        /// Runs the identifier through the writer's MakeSqlIdentifier on a fresh builder; whether
        /// quotes are added is up to the writer.
        /// </summary>
        public virtual string QuoteIdentifierIfNeeded(string Identifier) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlIdentifier(SB, Identifier);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// Fetches the raw collection through the writer's metadata reader and wraps it in the
        /// storage class chosen by the position of its DBXTableName in CollectionNames; a null
        /// fetch or an unknown name gives null.
        /// </summary>
        public virtual TDBXTable GetCollection(string MetaDataCommand) {
            TDBXTable Tbl = default(TDBXTable);
            TDBXTable Table = default(TDBXTable);
            Tbl = this.FWriter.MetaDataReader.FetchCollection(MetaDataCommand);
            if (Tbl == null) {
                Table = null;
            }
            else {
                // A name equal to Tables sits at position 4 and gives TDBXTablesTableStorage.
                // Positions 0, 8, 17 and 18 hold null and have no case, and neither does -1 for a
                // missing name, so they fall to default; a null DBXTableName matches the null at
                // position 0 and also returns null. The case numbers have to stay in step with the
                // array.
                switch(System.Array.IndexOf(CollectionNames, Tbl.DBXTableName)) {
                    case 1:
                        {
                            Table = new TDBXDataTypesTableStorage(Tbl);
                        }
                        break;
                    case 2:
                        {
                            Table = new TDBXCatalogsTableStorage(Tbl);
                        }
                        break;
                    case 3:
                        {
                            Table = new TDBXSchemasTableStorage(Tbl);
                        }
                        break;
                    case 4:
                        {
                            Table = new TDBXTablesTableStorage(Tbl);
                        }
                        break;
                    case 5:
                        {
                            Table = new TDBXViewsTableStorage(Tbl);
                        }
                        break;
                    case 6:
                        {
                            Table = new TDBXSynonymsTableStorage(Tbl);
                        }
                        break;
                    case 7:
                        {
                            Table = new TDBXColumnsTableStorage(Tbl);
                        }
                        break;
                    case 9:
                        {
                            Table = new TDBXIndexesTableStorage(Tbl);
                        }
                        break;
                    case 10:
                        {
                            Table = new TDBXIndexColumnsTableStorage(Tbl);
                        }
                        break;
                    case 11:
                        {
                            Table = new TDBXForeignKeysTableStorage(Tbl);
                        }
                        break;
                    case 12:
                        {
                            Table = new TDBXForeignKeyColumnsTableStorage(Tbl);
                        }
                        break;
                    case 13:
                        {
                            Table = new TDBXProceduresTableStorage(Tbl);
                        }
                        break;
                    case 14:
                        {
                            Table = new TDBXProcedureSourcesTableStorage(Tbl);
                        }
                        break;
                    case 15:
                        {
                            Table = new TDBXProcedureParametersTableStorage(Tbl);
                        }
                        break;
                    case 16:
                        {
                            Table = new TDBXPackagesTableStorage(Tbl);
                        }
                        break;
                    case 19:
                        {
                            Table = new TDBXPackageSourcesTableStorage(Tbl);
                        }
                        break;
                    case 20:
                        {
                            Table = new TDBXUsersTableStorage(Tbl);
                        }
                        break;
                    case 21:
                        {
                            Table = new TDBXRolesTableStorage(Tbl);
                        }
                        break;
                    case 22:
                        {
                            Table = new TDBXReservedWordsTableStorage(Tbl);
                        }
                        break;
                    default:
                        {
                            Table = null;
                        }
                        break;
                }
            }
            return Table;
        }
        /// <summary>
        /// Does nothing when Table already has a storage, so repeated calls are harmless. Otherwise
        /// builds an in-memory table with the same name and columns, copies all rows into it and
        /// calls AcceptChanges before swapping it in.
        /// </summary>
        public virtual void ToMemoryStorage(ZaldeTix.TDBXDelegateTable Table) {
            TDBXTable Tbl = default(TDBXTable);
            object TblObj;
            if (Table.Storage == null) {
                TDBXTable Result = TDBXTableFactory.CreateDBXTable();
                Result.DBXTableName = Table.DBXTableName;
                Result.Columns = Table.CopyColumns();
                Result.CopyFrom(Table);
                Result.AcceptChanges();
                // ReplaceStorage hands back the table it replaced; that table is closed and freed
                // while Table itself stays usable and now reads from memory.
                Tbl = Table.ReplaceStorage(Result);
                Tbl.Close();
                TblObj = Tbl;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TblObj);
                Tbl = TblObj as TDBXTable;
            }
        }
        /// <summary>
        /// Each Make*Sql method uses the same steps: the writer appends its SQL to a fresh builder,
        /// the text is taken out and the builder released. None of them runs the SQL.
        /// </summary>
        public virtual string MakeCreateTableSql(ZaldeTix.TDBXTablesTableStorage Table, ZaldeTix.TDBXColumnsTableStorage Columns) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlCreate(SB, Table, Columns);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// Same storages as MakeCreateTableSql, but with the writer's alter form; only returns
        /// text, unlike CreateTable.
        /// </summary>
        public virtual string MakeAlterTableSql(ZaldeTix.TDBXTablesTableStorage Table, ZaldeTix.TDBXColumnsTableStorage Columns) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlAlter(SB, Table, Columns);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// The writer reads the row the cursor is on, so the caller must position it first, as
        /// DropTable does with First.
        /// </summary>
        public virtual string MakeDropTableSql(ZaldeTix.TDBXTablesTableStorage Table) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlDrop(SB, Table);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// CreateIndex uses this; MakeSqlCreate is chosen by the storage types passed.
        /// </summary>
        public virtual string MakeCreateIndexSql(ZaldeTix.TDBXIndexesTableStorage Indexes, ZaldeTix.TDBXIndexColumnsTableStorage Columns) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlCreate(SB, Indexes, Columns);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// Called once for each matching row inside DropIndex's loop, so it works on the current
        /// row.
        /// </summary>
        public virtual string MakeDropIndexSql(ZaldeTix.TDBXIndexesTableStorage Indexes) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlDrop(SB, Indexes);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// CreateForeignKey uses this with the key's two storages.
        /// </summary>
        public virtual string MakeCreateForeignKeySql(ZaldeTix.TDBXForeignKeysTableStorage ForeignKeys, ZaldeTix.TDBXForeignKeyColumnsTableStorage Columns) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlCreate(SB, ForeignKeys, Columns);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// Uses the foreign key row the cursor is on, as positioned by DropForeignKey's loop.
        /// </summary>
        public virtual string MakeDropForeignKeySql(ZaldeTix.TDBXForeignKeysTableStorage ForeignKey) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlDrop(SB, ForeignKey);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// Overload of the table form chosen by the index storage types; returns the writer's alter
        /// text for the index.
        /// </summary>
        public virtual string MakeAlterTableSql(ZaldeTix.TDBXIndexesTableStorage Indexes, ZaldeTix.TDBXIndexColumnsTableStorage Columns) {
            string Result_ = default(string);
            string Buf;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            object SBObj;
            this.FWriter.MakeSqlAlter(SB, Indexes, Columns);
            Buf = SB.ToString();
            SBObj = SB;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SBObj);
            SB = SBObj as System.Text.StringBuilder;
            Result_ = Buf;
            return Result_;
        }
        /// <summary>
        /// The capability checks below report the writer's values unchanged.
        /// </summary>
        public virtual bool IsCatalogsSupported() {
            bool Result_ = default(bool);
            Result_ = this.FWriter.CatalogsSupported;
            return Result_;
        }
        public virtual bool IsSchemasSupported() {
            bool Result_ = default(bool);
            Result_ = this.FWriter.SchemasSupported;
            return Result_;
        }
        public virtual bool IsMultipleStatementsSupported() {
            bool Result_ = default(bool);
            Result_ = this.FWriter.MultipleStatementsSupported;
            return Result_;
        }
        /// <summary>
        /// Descending support comes from the writer's metadata reader, not from the writer.
        /// </summary>
        public virtual bool IsDescendingIndexSupported() {
            bool Result_ = default(bool);
            Result_ = this.FWriter.MetaDataReader.DescendingIndexSupported;
            return Result_;
        }
        public virtual bool IsDescendingIndexColumnsSupported() {
            bool Result_ = default(bool);
            Result_ = this.FWriter.MetaDataReader.DescendingIndexColumnsSupported;
            return Result_;
        }
        public virtual bool IsMixedDDLAndDMLSupported() {
            bool Result_ = default(bool);
            Result_ = this.FWriter.Mixed_DDL_DML_Supported;
            return Result_;
        }
        public virtual bool IsDDLTransactionsSupported() {
            bool Result_ = default(bool);
            Result_ = this.FWriter.DDLTransactionsSupported;
            return Result_;
        }
        /// <summary>
        /// Stores the writer and builds a new executer bound to it; Dispose later frees both.
        /// </summary>
        protected internal virtual void SetWriter(ZaldeTix.TDBXMetaDataWriter Writer) {
            this.FWriter = Writer;
            this.FExecuter = new TDBXSqlExecution(Writer);
        }
        protected internal virtual TDBXMetaDataWriter GetWriter() {
            TDBXMetaDataWriter Result_ = default(TDBXMetaDataWriter);
            Result_ = this.FWriter;
            return Result_;
        }
        /// <summary>
        /// Vendor and DatabaseProduct both return the reader's ProductName, so the two always
        /// agree.
        /// </summary>
        protected internal virtual string GetVendor() {
            string Result_ = default(string);
            Result_ = this.FWriter.MetaDataReader.ProductName;
            return Result_;
        }
        protected internal virtual string GetDatabaseProduct() {
            string Result_ = default(string);
            Result_ = this.FWriter.MetaDataReader.ProductName;
            return Result_;
        }
        /// <summary>
        /// Version string as reported by the metadata reader.
        /// </summary>
        protected internal virtual string GetDatabaseVersion() {
            string Result_ = default(string);
            Result_ = this.FWriter.MetaDataReader.Version;
            return Result_;
        }
        /// <summary>
        /// Prefix the reader uses when quoting SQL identifiers.
        /// </summary>
        protected internal virtual string GetIdentifierQuotePrefix() {
            string Result_ = default(string);
            Result_ = this.FWriter.MetaDataReader.SqlIdentifierQuotePrefix;
            return Result_;
        }
        /// <summary>
        /// Suffix matching IdentifierQuotePrefix.
        /// </summary>
        protected internal virtual string GetIdentifierQuoteSuffix() {
            string Result_ = default(string);
            Result_ = this.FWriter.MetaDataReader.SqlIdentifierQuoteSuffix;
            return Result_;
        }
        /// <summary>
        /// The read-only properties below forward to the Get methods above and so to the reader.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Vendor {
            get {
                string Result_ = default(string);
                Result_ = this.GetVendor();
                return Result_;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string DatabaseProduct {
            get {
                string Result_ = default(string);
                Result_ = this.GetDatabaseProduct();
                return Result_;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string DatabaseVersion {
            get {
                string Result_ = default(string);
                Result_ = this.GetDatabaseVersion();
                return Result_;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string IdentifierQuotePrefix {
            get {
                string Result_ = default(string);
                Result_ = this.GetIdentifierQuotePrefix();
                return Result_;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string IdentifierQuoteSuffix {
            get {
                string Result_ = default(string);
                Result_ = this.GetIdentifierQuoteSuffix();
                return Result_;
            }
        }
        /// <summary>
        /// Setting this runs SetWriter, which is what makes the provider ready for use.
        /// </summary>
        protected internal ZaldeTix.TDBXMetaDataWriter Writer {
            get {
                TDBXMetaDataWriter Result_ = default(TDBXMetaDataWriter);
                Result_ = this.GetWriter();
                return Result_;
            }
            set {
                this.SetWriter(value);
            }
        }
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// As in TDBXMetaDataIndex, these static members forward to TObjectHelper with the
        /// MetaClass.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(ZaldeTix.TDBXMetaDataProvider.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(ZaldeTix.TDBXMetaDataProvider.MetaClass Self, string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ZaldeTix.TDBXMetaDataProvider.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(ZaldeTix.TDBXMetaDataProvider.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(ZaldeTix.TDBXMetaDataProvider.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ZaldeTix.TDBXMetaDataProvider.MetaClass Self, string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(ZaldeTix.TDBXMetaDataProvider.MetaClass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the DBXMetaDataProvider unit's static constructor before this type is first used.
        /// </summary>
        static  TDBXMetaDataProvider() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
        }
    }
}
