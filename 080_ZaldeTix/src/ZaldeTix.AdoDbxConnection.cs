/*
 * Exposes a DBX connection through the ADO.NET DbConnection API: it maps isolation levels, creates
 * commands and transactions, and answers GetSchema requests. The static FSchemaItems list
 * registers each metadata collection by name, with its DBX metadata command, restriction names and
 * identifier-part count. GetSchema answers three collections locally: MetaDataCollections,
 * Restrictions and DataSourceInformation. It runs a DBX metadata command for any other registered
 * name, and passes unregistered names to the base class. FDbxConnection stays null until Open
 * runs, and clones start without one. Transactions and schema reads therefore open the connection
 * first. InitSchemaItems must have filled the static list before any schema call that reads it.
 */
namespace ZaldeTix {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Runtime.InteropServices;
    
    using System.Drawing;
    using System.Web;
    
    
    [System.Drawing.ToolboxBitmapAttribute(typeof(ZaldeTix.TAdoDbxConnection))]
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxConnection : System.Data.Common.DbConnection, System.ICloneable {
        
        /// <summary>
        /// Registry shared by every instance: each string is an ADO.NET collection name and its
        /// object is the TAdoDbxMetaData that builds the DBX metadata command. It stays null until
        /// InitSchemaItems runs. Its order sets the row order of MetaDataCollections and
        /// Restrictions.
        /// </summary>
        private static Elrevia.Vcl.Classes.TStringList FSchemaItems;
        
        /// <summary>
        /// Event args built once in the static constructor and shared by all instances, for the
        /// Open-to-Closed transition.
        /// </summary>
        private static System.Data.StateChangeEventArgs FStateChangeClosed;
        
        /// <summary>
        /// Shared event args for the Closed-to-Open transition, built once alongside the closing
        /// one.
        /// </summary>
        private static System.Data.StateChangeEventArgs FStateChangeOpen;
        
        /// <summary>
        /// DBX factory held for this connection; set_ConnectionFactory is its only writer shown
        /// here.
        /// </summary>
        private TDBXConnectionFactory FConnectionFactory;
        
        /// <summary>
        /// Provider factory passed to the factory-taking constructor; otherwise null.
        /// </summary>
        private TAdoDbxProviderFactory FAdoConnectionFactory;
        
        /// <summary>
        /// Raw connection string; the property setter stores it here unchanged and does not reopen
        /// or reparse anything.
        /// </summary>
        private string FConnectionString;
        
        private string FDriverName;
        
        private int FConnectionTimeout;
        
        private TAdoDbxExtension FDbxExtension;
        
        /// <summary>
        /// Lazy map from DbxDataType to TypeName. GetDataTypesTable builds it once under a lock on
        /// this instance.
        /// </summary>
        private Hashtable FDataTypesCache;
        
        /// <summary>
        /// Underlying DBX connection. It is null before opening and in fresh clones, so the
        /// Database, DataSource and ServerVersion getters fall back to "" while it is null.
        /// </summary>
        internal TDBXConnection FDbxConnection;
        
        /// <summary>
        /// Second opened connection, cached by GetClonedConnectionIfNeeded for drivers that allow
        /// only one active command per connection.
        /// </summary>
        internal TAdoDbxConnection FClonedConnection;
        
        internal TDBXContext FDBXContext;
        
        internal int FStringDataType;
        
        /// <summary>
        /// Sole source of the State property: true reports Open, false reports Closed.
        /// </summary>
        internal bool FOpen;
        
        /// <summary>
        /// Maps an ADO.NET IsolationLevel to a TDBXIsolations code. Chaos and ReadUncommitted both
        /// become DirtyRead. Unspecified and any other unlisted value fall through to
        /// ReadCommitted.
        /// </summary>
        private int AdoDbxIsolation(IsolationLevel Isolation) {
            int Result;
            switch (Isolation) {
                case IsolationLevel.Chaos:
                case IsolationLevel.ReadUncommitted:
                    Result = TDBXIsolations.DirtyRead;
                    break;
                case IsolationLevel.ReadCommitted:
                    Result = TDBXIsolations.ReadCommitted;
                    break;
                case IsolationLevel.RepeatableRead:
                    Result = TDBXIsolations.RepeatableRead;
                    break;
                case IsolationLevel.Serializable:
                    Result = TDBXIsolations.Serializable;
                    break;
                case IsolationLevel.Snapshot:
                    Result = TDBXIsolations.SnapShot;
                    break;
                default:
                    Result = TDBXIsolations.ReadCommitted;
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns a shared Hashtable that maps each DbxDataType value to its TypeName string. It
        /// is built on first use from GetSchema("DataTypes"), which can open the connection. Later
        /// calls return the same cached instance.
        /// </summary>
        internal System.Collections.Hashtable GetDataTypesTable() {
            System.Data.DataRow Row;
            object DbxType;
            int i;
            System.Collections.Hashtable Result;
            // The lock keeps two threads from both finding the cache null and building it twice.
            // The cache is published only after its loop completes.
            System.Threading.Monitor.Enter(this);
            try {
                if ((FDataTypesCache == null)) {
                    System.Data.DataTable DataTypes = this.GetSchema("DataTypes");
                    FDataTypesCache = new System.Collections.Hashtable();
                    int n = 0;
                    int Last = (DataTypes.Rows.Count - 1);
                    i = n;
                    while ((i <= Last)) {
                        Row = DataTypes.Rows[i];
                        DbxType = Row["DbxDataType"];
                        string SysType = Row["TypeName"].ToString();
                        // When several rows share a DbxDataType, only the first keeps its
                        // TypeName, and Add is never called with a duplicate key. For example,
                        // rows (7,"VARCHAR") then (7,"CHAR") leave 7 mapped to "VARCHAR".
                        if (!FDataTypesCache.Contains(DbxType)) {
                            FDataTypesCache.Add(DbxType, SysType);
                        }
                        i = (i + 1);
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            Result = FDataTypesCache;
            return Result;
        }
        
        /// <summary>
        /// Builds the MetaDataCollections table with one row per registered collection, in
        /// FSchemaItems order. For example, "Tables" has four restriction names and 3 identifier
        /// parts, so its row is (Tables, 4, 3). FSchemaItems must already be filled by
        /// InitSchemaItems.
        /// </summary>
        internal System.Data.DataTable GetMetaDataCollections() {
            System.Data.DataRow Row;
            System.Data.DataTable Result = new System.Data.DataTable();
            Result.Columns.Add(System.Data.Common.DbMetaDataColumnNames.CollectionName, typeof(string));
            Result.Columns.Add(System.Data.Common.DbMetaDataColumnNames.NumberOfRestrictions, typeof(int));
            Result.Columns.Add(System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts, typeof(int));
            int n = 0;
            int Last = (FSchemaItems.Count - 1);
            int i = n;
            while ((i <= Last)) {
                TAdoDbxMetaData Item = ((TAdoDbxMetaData)(FSchemaItems.get_Objects(i)));
                Row = Result.NewRow();
                Row[System.Data.Common.DbMetaDataColumnNames.CollectionName] = FSchemaItems.get_Strings(i);
                // A null restriction array counts as zero restrictions rather than failing on
                // Length.
                Row[System.Data.Common.DbMetaDataColumnNames.NumberOfRestrictions] = ((Item.FRestrictions != null) ? Item.FRestrictions.Length : 0);
                Row[System.Data.Common.DbMetaDataColumnNames.NumberOfIdentifierParts] = Item.FNumberOfIdentifierParts;
                Result.Rows.Add(Row);
                i = (i + 1);
            }
            return Result;
        }
        
        /// <summary>
        /// Builds a one-row DataSourceInformation table. Product name and version come from the
        /// open DBX connection, so FDbxConnection must be non-null; GetSchema opens the connection
        /// before calling this. Columns this method never fills stay DBNull in the row.
        /// </summary>
        internal System.Data.DataTable GetDataSourceInformation() {
            System.Data.DataTable Info;
            System.Data.DataRow Row;
            Info = new System.Data.DataTable();
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.CompositeIdentifierSeparatorPattern, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.DataSourceProductName, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.DataSourceProductVersion, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.DataSourceProductVersionNormalized, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.GroupByBehavior, typeof(System.Data.Common.GroupByBehavior));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.IdentifierPattern, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.IdentifierCase, typeof(System.Data.Common.IdentifierCase));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.OrderByColumnsInSelect, typeof(bool));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.ParameterMarkerFormat, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.ParameterMarkerPattern, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.ParameterNameMaxLength, typeof(int));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.ParameterNamePattern, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.QuotedIdentifierPattern, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.QuotedIdentifierCase, typeof(System.Data.Common.IdentifierCase));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.StatementSeparatorPattern, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.StringLiteralPattern, typeof(string));
            Info.Columns.Add(System.Data.Common.DbMetaDataColumnNames.SupportedJoinOperators, typeof(System.Data.Common.SupportedJoinOperators));
            // Extra column not in the standard ADO.NET set, filled from the overridable
            // GetDriverName.
            Info.Columns.Add("DriverName", typeof(string));
            Row = Info.NewRow();
            Row[System.Data.Common.DbMetaDataColumnNames.CompositeIdentifierSeparatorPattern] = '.';
            Row[System.Data.Common.DbMetaDataColumnNames.DataSourceProductName] = FDbxConnection.ProductName;
            Row[System.Data.Common.DbMetaDataColumnNames.DataSourceProductVersion] = FDbxConnection.ProductVersion;
            // The normalized version is the raw ProductVersion as reported, with no reformatting.
            Row[System.Data.Common.DbMetaDataColumnNames.DataSourceProductVersionNormalized] = FDbxConnection.ProductVersion;
            Row[System.Data.Common.DbMetaDataColumnNames.ParameterMarkerPattern] = '?';
            Row[System.Data.Common.DbMetaDataColumnNames.ParameterMarkerFormat] = '?';
            Row[System.Data.Common.DbMetaDataColumnNames.ParameterNameMaxLength] = ((byte)(0));
            Row[System.Data.Common.DbMetaDataColumnNames.ParameterNamePattern] = @"(^[\\p{Lo}\\p{Lu}\\p{Ll}][\\p{Lo}\\p{Lu}\\p{Ll}\\p{Nd}$_]*$)|(^\""([^\""\\0]|\""\"")*\""$)";
            // Subclasses supply the driver name by overriding GetDriverName; the base version
            // returns an empty string.
            Row["DriverName"] = this.GetDriverName();
            Info.Rows.Add(Row);
            return Info;
        }
        
        /// <summary>
        /// Flattens the registry into one row per restriction name per collection. For example,
        /// "Tables" yields four rows: CatalogName, SchemaName, TableName and TableType. Collections
        /// with an empty array, such as Users or DataTypes, produce no rows.
        /// </summary>
        internal System.Data.DataTable GetRestrictions() {
            System.Data.DataRow Row;
            System.Data.DataTable Result = new System.Data.DataTable();
            Result.Columns.Add(System.Data.Common.DbMetaDataColumnNames.CollectionName, typeof(string));
            Result.Columns.Add("RestrictionName", typeof(string));
            Result.Columns.Add("RestrictionDefault", typeof(string));
            Result.Columns.Add("RestrictionNumber", typeof(int));
            int n = 0;
            int Last = (FSchemaItems.Count - 1);
            int i = n;
            while ((i <= Last)) {
                TAdoDbxMetaData Item = ((TAdoDbxMetaData)(FSchemaItems.get_Objects(i)));
                int FirstRestriction = 0;
                // With a null array the bound becomes -1, so the inner loop runs zero times.
                int LastRestriction = (((Item.FRestrictions != null) ? Item.FRestrictions.Length : 0) - 1);
                int j = FirstRestriction;
                while ((j <= LastRestriction)) {
                    Row = Result.NewRow();
                    Row[System.Data.Common.DbMetaDataColumnNames.CollectionName] = FSchemaItems.get_Strings(i);
                    Row["RestrictionName"] = Item.FRestrictions[j];
                    Row["RestrictionDefault"] = null;
                    Row["RestrictionNumber"] = i;
                    Result.Rows.Add(Row);
                    j = (j + 1);
                }
                i = (i + 1);
            }
            return Result;
        }
        
        /// <summary>
        /// Creates the extension object on first access and reuses it afterwards. There is no lock,
        /// unlike the data-type cache.
        /// </summary>
        internal ZaldeTix.TAdoDbxExtension GetDbxExtension() {
            if ((FDbxExtension == null)) {
                FDbxExtension = new ZaldeTix.TAdoDbxExtension(this);
            }
            return FDbxExtension;
        }
        
        /// <summary>
        /// Replaces the static registry with a new list. Each entry pairs a collection name with
        /// its DBX metadata command, its ordered restriction names and its identifier-part count.
        /// The restriction order is positional: GetSchema passes the caller's restrictions array to
        /// CreateCommandText, so restrictions[2] for "Tables" means TableName.
        /// </summary>
        internal static void InitSchemaItems() {
            TAdoDbxConnection.FSchemaItems = new Elrevia.Vcl.Classes.TStringList();
            TAdoDbxConnection.FSchemaItems.AddObject("Schemas", new TAdoDbxMetaData("GetSchemas", new string[] {
                        "CatalogName"}, 1));
            TAdoDbxConnection.FSchemaItems.AddObject("Tables", new TAdoDbxMetaData("GetTables", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "TableName",
                        "TableType"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("Views", new TAdoDbxMetaData("GetViews", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "ViewName"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("Columns", new TAdoDbxMetaData("GetColumns", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "TableName"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("Indexes", new TAdoDbxMetaData("GetIndexes", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "TableName"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("IndexColumns", new TAdoDbxMetaData("GetIndexColumns", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "TableName",
                        "IndexName"}, 4));
            TAdoDbxConnection.FSchemaItems.AddObject("ForeignKeys", new TAdoDbxMetaData("GetForeignKeys", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "TableName"}, 3));
            // ForeignKeyColumns takes five restriction names but reports 4 identifier parts,
            // because PrimaryOrForeignKey is a filter rather than part of a name.
            TAdoDbxConnection.FSchemaItems.AddObject("ForeignKeyColumns", new TAdoDbxMetaData("GetForeignKeyColumns", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "TableName",
                        "ForeignKeyName",
                        "PrimaryOrForeignKey"}, 4));
            TAdoDbxConnection.FSchemaItems.AddObject("Procedures", new TAdoDbxMetaData("GetProcedures", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "ProcedureName",
                        "ProcedureType"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("ProcedureSources", new TAdoDbxMetaData("GetProcedureSources", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "ProcedureName"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("ProcedureParameters", new TAdoDbxMetaData("GetProcedureParameters", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "ProcedureName"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("Synonyms", new TAdoDbxMetaData("GetSynonyms", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "SynonymName"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("Packages", new TAdoDbxMetaData("GetPackages", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "PackageName"}, 3));
            TAdoDbxConnection.FSchemaItems.AddObject("PackageProcedures", new TAdoDbxMetaData("GetPackageProcedures", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "PackageName",
                        "ProcedureName",
                        "ProcedureType"}, 4));
            TAdoDbxConnection.FSchemaItems.AddObject("PackageProcedureParameters", new TAdoDbxMetaData("GetPackageProcedureParameters", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "PackageName",
                        "ProcedureName"}, 4));
            TAdoDbxConnection.FSchemaItems.AddObject("PackageSources", new TAdoDbxMetaData("GetPackageSources", new string[] {
                        "CatalogName",
                        "SchemaName",
                        "PackageName"}, 3));
            // The last seven collections take no restrictions and report zero identifier parts.
            // DataSourceInformation, MetaDataCollections and Restrictions are registered here but
            // are answered locally by GetSchema, not through DBX.
            TAdoDbxConnection.FSchemaItems.AddObject("Users", new TAdoDbxMetaData("GetUsers", new string[0], 0));
            TAdoDbxConnection.FSchemaItems.AddObject("Roles", new TAdoDbxMetaData("GetRoles", new string[0], 0));
            TAdoDbxConnection.FSchemaItems.AddObject("DataTypes", new TAdoDbxMetaData("GetDataTypes", new string[0], 0));
            TAdoDbxConnection.FSchemaItems.AddObject("ReservedWords", new TAdoDbxMetaData("GetReservedWords", new string[0], 0));
            TAdoDbxConnection.FSchemaItems.AddObject("DataSourceInformation", new TAdoDbxMetaData("GetDataSourceInformation", new string[0], 0));
            TAdoDbxConnection.FSchemaItems.AddObject("MetaDataCollections", new TAdoDbxMetaData("GetMetaDataCollections", new string[0], 0));
            TAdoDbxConnection.FSchemaItems.AddObject("Restrictions", new TAdoDbxMetaData("GetRestrictions", new string[0], 0));
        }
        
        /// <summary>
        /// Returns a connection on which another command can run alongside this one. An already
        /// cached clone is returned first. If the driver reports MaxCommands above 1, this
        /// connection itself is used. Otherwise a clone is made, opened and cached, so MaxCommands
        /// of 1 creates exactly one extra connection for this instance. It reads
        /// DbxConnection.DatabaseMetaData, so this connection must already be open.
        /// </summary>
        internal TAdoDbxConnection GetClonedConnectionIfNeeded() {
            TAdoDbxConnection Result;
            if ((this.FClonedConnection != null)) {
                Result = this.FClonedConnection;
            }
            else {
                if ((this.DbxConnection.DatabaseMetaData.MaxCommands > 1)) {
                    Result = this;
                }
                else {
                    this.FClonedConnection = (this.Clone() as TAdoDbxConnection);
                    this.FClonedConnection.Open();
                    Result = this.FClonedConnection;
                }
            }
            return Result;
        }
        
        public void set_ConnectionFactory(TDBXConnectionFactory ConnectionFactory) {
            this.FConnectionFactory = ConnectionFactory;
        }
        
        /// <summary>
        /// Opens the connection when needed, then starts a DBX transaction at the mapped isolation
        /// level. It wraps the result with this connection and the original IsolationLevel, so the
        /// wrapper reports the requested ADO.NET level, such as Chaos, and not the mapped DBX code.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel Isolation) {
            DbTransaction Result;
            // Both checks are needed: a memberwise clone can copy FOpen as true while its
            // FDbxConnection is null.
            if (((this.State == ConnectionState.Closed) || (this.DbxConnection == null))) {
                this.Open();
            }
            Result = new ZaldeTix.TAdoDbxTransaction(this.FDbxConnection.BeginTransaction(this.AdoDbxIsolation(Isolation)), this, Isolation);
            return Result;
        }
        
        protected override DbCommand CreateDbCommand() {
            DbCommand Result;
            // The command receives the shared DBX context, and its Connection property is then set
            // through the normal ADO.NET setter.
            Result = new ZaldeTix.TAdoDbxCommand(this.FDBXContext, this);
            Result.Connection = this;
            return Result;
        }
        
        /// <summary>
        /// Closes the connection only on explicit disposal, not during finalization, and then lets
        /// DbConnection release its own resources.
        /// </summary>
        protected override void Dispose(bool Disposing) {
            if (Disposing) {
                this.Close();
            }
            base.Dispose(Disposing);
        }
        
        /// <summary>
        /// Hook for subclasses to report a driver name in DataSourceInformation.
        /// </summary>
        protected virtual string GetDriverName() {
            string Result = "";
            return Result;
        }
        
        // Cloneable support
        public object Clone() {
            TAdoDbxConnection _Result = (this.MemberwiseClone() as TAdoDbxConnection);
            _Result.FDbxConnection = null;
            object Result = _Result;
            return Result;
        }
        
        /// <summary>
        /// Forces the class constructor of the AdoDbxClientProvider unit to run before this type's
        /// own static setup. It then prebuilds the two state-change argument objects shared by
        /// every instance.
        /// </summary>
        static TAdoDbxConnection() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
            TAdoDbxConnection.FStateChangeClosed = new System.Data.StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed);
            TAdoDbxConnection.FStateChangeOpen = new System.Data.StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open);
        }
        public TAdoDbxConnection() : 
                base() {
            // A new connection always starts closed, whichever constructor is used.
            FOpen = false;
        }
        
        public TAdoDbxConnection([In()] string ConnectionString) : 
                this() {
            // Goes through the ConnectionString property, so an override of that property sees the
            // value.
            this.ConnectionString = ConnectionString;
        }
        
        public TAdoDbxConnection([In()] ZaldeTix.TAdoDbxProviderFactory ConnectionFactory) : 
                this() {
            FAdoConnectionFactory = ConnectionFactory;
        }
        
        /// <summary>
        /// Changing database is not supported; the call goes straight to the provider factory's
        /// Unsupported routine with this connection's DBX context.
        /// </summary>
        public override void ChangeDatabase(string DatabaseName) {
            TAdoDbxProviderFactory.Unsupported(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, this.FDBXContext);
        }

        /// <summary>
        /// With no name, returns the list of supported collections, as ADO.NET expects.
        /// </summary>
        public override DataTable GetSchema() {
            DataTable Result = this.GetSchema(System.Data.Common.DbMetaDataCollectionNames.MetaDataCollections);
            return Result;
        }
        
        /// <summary>
        /// Passes an empty restrictions array, so every restriction is left unset.
        /// </summary>
        public override DataTable GetSchema(string Name) {
            DataTable Result = this.GetSchema(Name, new string[0]);
            return Result;
        }
        
        /// <summary>
        /// Resolves a collection by name with ordinal, case-sensitive comparisons for the three
        /// local collections and the fallback chain. Registered names run a DBX metadata command
        /// and load its reader into a DataTable. If DBX raises TAdoDbxException for a known
        /// collection, a new instance of that collection's table type is returned instead. Names
        /// not in the registry go to DbConnection.GetSchema.
        /// </summary>
        public override DataTable GetSchema(string Name, params string[] Restrictions) {
            if ((Restrictions != null)) {
                // Works on a copy so that the caller's array is never the one handed to the
                // command-text builder. A null array is passed on as null.
                Restrictions = ((string[])(Restrictions.Clone()));
            }
            if (((this.State == ConnectionState.Closed) || (this.DbxConnection == null))) {
                this.Open();
            }
            DataTable Result;
            if ((string.CompareOrdinal(Name, System.Data.Common.DbMetaDataCollectionNames.DataSourceInformation) == 0)) {
                Result = this.GetDataSourceInformation();
            }
            else {
                if ((string.CompareOrdinal(Name, System.Data.Common.DbMetaDataCollectionNames.MetaDataCollections) == 0)) {
                    Result = this.GetMetaDataCollections();
                }
                else {
                    if ((string.CompareOrdinal(Name, System.Data.Common.DbMetaDataCollectionNames.Restrictions) == 0)) {
                        Result = this.GetRestrictions();
                    }
                    else {
                        System.Data.DataRow Row;
                        TDBXCommand Cmd;
                        int i;
                        ZaldeTix.TAdoDbxDataReader Reader;
                        // Lookup in the static registry; -1 means the name is not registered here.
                        int idx = FSchemaItems.IndexOf(Name);
                        if ((idx > -1)) {
                            Reader = null;
                            TDBXDatabaseMetaData Meta = this.FDbxConnection.DatabaseMetaData;
                            Cmd = FDbxConnection.CreateCommand();
                            try {
                                Cmd.CommandType = TDBXCommandTypes.DbxMetaData;
                                try {
                                    // The command text is built from the collection's metadata
                                    // entry, the caller's positional restrictions and the server's
                                    // quote characters, so that quoted identifiers in restrictions
                                    // match the server's syntax.
                                    Cmd.Text = ((TAdoDbxMetaData)(FSchemaItems.get_Objects(idx))).CreateCommandText(Restrictions, Meta.QuoteChar, Meta.QuotePrefix, Meta.QuoteSuffix);
                                    Reader = new ZaldeTix.TAdoDbxDataReader(FDBXContext, Cmd, Cmd.ExecuteQuery(), System.Data.CommandBehavior.Default, this);
                                    Result = new System.Data.DataTable();
                                    // The table is placed in a DataSet with EnforceConstraints off
                                    // before loading, so metadata rows that break a key or
                                    // non-null rule found during Load are kept rather than
                                    // rejected.
                                    System.Data.DataSet ADataSet = new System.Data.DataSet();
                                    ADataSet.Tables.Add(Result);
                                    ADataSet.EnforceConstraints = false;
                                    Result.Load(Reader);
                                }
                                catch (ZaldeTix.TAdoDbxException) {
                                    if ((string.CompareOrdinal(Name, "Tables") == 0)) {
                                        Result = new ZaldeTix.TTablesTable();
                                    }
                                    else {
                                        if ((string.CompareOrdinal(Name, "Views") == 0)) {
                                            Result = new ZaldeTix.TViewsTable();
                                        }
                                        else {
                                            if ((string.CompareOrdinal(Name, "Columns") == 0)) {
                                                Result = new ZaldeTix.TColumnsTable();
                                            }
                                            else {
                                                if ((string.CompareOrdinal(Name, "Indexes") == 0)) {
                                                    Result = new ZaldeTix.TIndexesTable();
                                                }
                                                else {
                                                    if ((string.CompareOrdinal(Name, "IndexColumns") == 0)) {
                                                        Result = new ZaldeTix.TIndexColumnsTable();
                                                    }
                                                    else {
                                                        if ((string.CompareOrdinal(Name, "ForeignKeys") == 0)) {
                                                            Result = new ZaldeTix.TForeignKeysTable();
                                                        }
                                                        else {
                                                            if ((string.CompareOrdinal(Name, "ForeignKeyColumns") == 0)) {
                                                                Result = new ZaldeTix.TForeignKeyColumnsTable();
                                                            }
                                                            else {
                                                                if ((string.CompareOrdinal(Name, "PackageProcedureParameters") == 0)) {
                                                                    Result = new ZaldeTix.TPackageProcedureParametersTable();
                                                                }
                                                                else {
                                                                    if ((string.CompareOrdinal(Name, "PackageProcedures") == 0)) {
                                                                        Result = new ZaldeTix.TPackageProceduresTable();
                                                                    }
                                                                    else {
                                                                        if ((string.CompareOrdinal(Name, "Packages") == 0)) {
                                                                            Result = new ZaldeTix.TPackagesTable();
                                                                        }
                                                                        else {
                                                                            if ((string.CompareOrdinal(Name, "PackageSources") == 0)) {
                                                                                Result = new ZaldeTix.TPackageSourcesTable();
                                                                            }
                                                                            else {
                                                                                if ((string.CompareOrdinal(Name, "Schemas") == 0)) {
                                                                                    Result = new ZaldeTix.TSchemasTable();
                                                                                }
                                                                                else {
                                                                                    if ((string.CompareOrdinal(Name, "Users") == 0)) {
                                                                                        Result = new ZaldeTix.TUsersTable();
                                                                                    }
                                                                                    else {
                                                                                        if ((string.CompareOrdinal(Name, "Roles") == 0)) {
                                                                                            Result = new ZaldeTix.TRolesTable();
                                                                                        }
                                                                                        else {
                                                                                            if ((string.CompareOrdinal(Name, "Synonyms") == 0)) {
                                                                                                Result = new ZaldeTix.TSynonymsTable();
                                                                                            }
                                                                                            else {
                                                                                                if ((string.CompareOrdinal(Name, "ReservedWords") == 0)) {
                                                                                                    Result = new ZaldeTix.TReservedWordsTable();
                                                                                                }
                                                                                                else {
                                                                                                    if ((string.CompareOrdinal(Name, "DataTypes") == 0)) {
                                                                                                        Result = new ZaldeTix.TDataTypesTable();
                                                                                                    }
                                                                                                    else {
                                                                                                        throw;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Fills the DataType column of every DataTypes row, whether it
                                // came from DBX or from the fallback table. Each DbxDataType value
                                // is parsed as an int and mapped through DbxToSystemType with a
                                // second argument of 0, and the resulting type's string form is
                                // stored. The column is made writable first because the load can
                                // leave it read-only.
                                if ((string.CompareOrdinal(Name, "DataTypes") == 0)) {
                                    Result.Columns["DataType"].ReadOnly = false;
                                    int n = 0;
                                    int Last = (Result.Rows.Count - 1);
                                    i = n;
                                    while ((i <= Last)) {
                                        Row = Result.Rows[i];
                                        int DbxType = int.Parse(Row["DbxDataType"].ToString());
                                        string SysType = ZaldeTix.TAdoDbxProviderFactory.DbxToSystemType(DbxType, 0).ToString();
                                        Row["DataType"] = SysType;
                                        i = (i + 1);
                                    }
                                }
                            }
                            finally {
                                // The command is freed first, then the reader. Reader is still
                                // null when building the text or executing the query threw before
                                // it was assigned.
                                Cmd.Free();
                                Elrevia.Delphi.TObjectHelper.Free(((System.IDisposable)(Reader)));
                            }
                        }
                        else {
                            // Unregistered names, standard or not, go to DbConnection's own
                            // implementation with the copied restrictions.
                            Result = base.GetSchema(Name, Restrictions);
                        }
                    }
                }
            }
            return Result;
        }
        
        [System.ComponentModel.Browsable(false)]
        public ZaldeTix.TAdoDbxExtension Dbx {
            get {
                return this.GetDbxExtension();
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public override string ConnectionString {
            get {
                // Returns exactly the stored string; setting it has no effect on an already open
                // DBX connection.
                return FConnectionString;
            }
            set {
                FConnectionString = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TDBXConnection DbxConnection {
            get {
                return FDbxConnection;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public override string Database {
            get {
                string Result;
                if ((this.FDbxConnection != null)) {
                    // Reads the DBX connection's "Database" parameter; when there is no DBX
                    // connection the getter returns an empty string instead of throwing.
                    Result = FDbxConnection["Database"];
                }
                else {
                    Result = "";
                }
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public override string DataSource {
            get {
                string Result;
                if ((this.FDbxConnection != null)) {
                    // Data source is taken from the DBX "HostName" parameter, with the same
                    // empty-string fallback when not connected.
                    Result = FDbxConnection["HostName"];
                }
                else {
                    Result = "";
                }
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public override string ServerVersion {
            get {
                string Result;
                if ((this.FDbxConnection != null)) {
                    // Same product version used for both version fields of DataSourceInformation.
                    Result = FDbxConnection.ProductVersion;
                }
                else {
                    Result = "";
                }
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public override ConnectionState State {
            get {
                ConnectionState Result;
                if (this.FOpen) {
                    Result = ConnectionState.Open;
                }
                else {
                    Result = ConnectionState.Closed;
                }
                return Result;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public override int ConnectionTimeout {
            get {
                // Returns the stored timeout value; this getter does not ask the DBX connection.
                return this.FConnectionTimeout;
            }
        }
    }
}
