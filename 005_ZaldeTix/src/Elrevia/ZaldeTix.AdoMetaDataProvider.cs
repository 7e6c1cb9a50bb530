/*
 * Builds a metadata writer and its reader for an ADO.NET connection, choosing the writer class by
 * database product name and connection type. RegisterConfiguration fills a shared static map from
 * configuration keys to dialect type names. InitLoader looks up that map, creates the type by
 * reflection and gives the writer and its reader one shared provider context. GetProductName reads
 * the connection's DataSourceInformation schema, and FindParameterMarker probes the parameter
 * patterns it returns to find the marker character. RegisterConfiguration must have run before
 * InitLoader, since FDialects is only created there.
 */
using System;

namespace Elrevia
{
    namespace Data
    {
        public class TAdoMetaDataProvider : TDBXMetaDataProvider
        {
            internal System.Data.Common.DbConnection FConnection;
            internal string FDatabaseProductName;
            internal string FDatabaseVersion;
            internal string FParameterMarkerPattern, FParameterNamePattern;
            /// <summary>
            /// Shared by all instances. Keys come from
            /// TMetaDataDialectCollection.ProduceKey(product, connection type) and values are
            /// dialect type names for System.Type.GetType.
            /// </summary>
            internal static TDBXStringStore FDialects;

            public static void RegisterConfiguration(System.Configuration.Configuration Config)
            {
                // Locks on the type object so concurrent registrations do not race while creating
                // and filling the shared map.
                System.Threading.Monitor.Enter(typeof(TAdoMetaDataProvider));
                try
                {
                    // The map is created only once, so later calls add to it. An entry whose key
                    // already exists is overwritten, so the last registration wins.
                    if (FDialects == null) FDialects = new TDBXStringStore();
                    var LInfo = (TDialectConfigurationSection)Config.GetSection("DialectConfigurationSection");
                    // A configuration without the section leaves the map as it was, although it
                    // has still been created.
                    if (LInfo != null) {
                        var Dialects = LInfo.MetaDataDialects;
                        for (var LIndex = 0; LIndex < Dialects.Count; LIndex++) {
                            var LDialectInfo = Dialects[LIndex];
                            // Uses the same key function as InitLoader so that configured entries
                            // match its lookups.
                            var LKey = TMetaDataDialectCollection.ProduceKey(LDialectInfo.ProductName, LDialectInfo.ConnectionType);
                            FDialects[LKey] = LDialectInfo.DialectType;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(typeof(TAdoMetaDataProvider));
                }
            }

            public TAdoMetaDataProvider()
            {
            }

            /// <summary>
            /// The caller supplies the product, version and marker settings, so no schema query is
            /// run against the connection.
            /// </summary>
            public TAdoMetaDataProvider(string DatabaseProductName, string DatabaseVersion, string ParameterMarker, bool MarkerIncludedInParameterName, System.Data.IDbConnection Connection)
            {
                InitLoader(DatabaseProductName, DatabaseVersion, ParameterMarker, MarkerIncludedInParameterName, Connection);
            }

            /// <summary>
            /// Discovers product, version and marker from the live connection. GetProductName
            /// throws when no name is found, so construction fails instead of leaving the object
            /// without a writer.
            /// </summary>
            public TAdoMetaDataProvider(System.Data.Common.DbConnection Connection)
            {
                string DatabaseVersion;
                string ParameterMarkerPattern;
                string ParameterNamePattern;
                var DatabaseProductName = GetProductName(Connection, out DatabaseVersion, out ParameterMarkerPattern, out ParameterNamePattern);
                string ParameterMarker;
                bool MarkerIncludedInParameterName;
                FindParameterMarker(ParameterMarkerPattern, ParameterNamePattern, out ParameterMarker, out MarkerIncludedInParameterName);
                InitLoader(DatabaseProductName, DatabaseVersion, ParameterMarker, MarkerIncludedInParameterName, Connection);
            }

            /// <summary>
            /// Works only from FConnection and queries the product name once, then reuses it while
            /// it stays non-empty. Unlike InitLoader it gets its writer from
            /// TDBXMetaDataWriterFactory rather than the dialect map, and it also sets
            /// UseAnsiStrings.
            /// </summary>
            public void Open()
            {
                if (string.IsNullOrEmpty(FDatabaseProductName)) FDatabaseProductName = GetProductName(FConnection, out FDatabaseVersion, out FParameterMarkerPattern, out FParameterNamePattern);
                if (string.IsNullOrEmpty(FDatabaseProductName)) {
                    throw new System.Exception(ZaldeTix.Units.DBXCommonResStrs.SNoProductNameFound);
                }
                string ParameterMarker;
                bool MarkerIncludedInParameterName;
                FindParameterMarker(FParameterMarkerPattern, FParameterNamePattern, out ParameterMarker, out MarkerIncludedInParameterName);
                var Writer = TDBXMetaDataWriterFactory.CreateWriter(TDBXMetaDataWriterFactory.TDBXMetaWriters.ADO, FDatabaseProductName);
                var LProviderContext = new TADOProviderContext();
                LProviderContext.Connection = FConnection;
                LProviderContext.SqlParameterMarker = ParameterMarker;
                LProviderContext.IsMarkerIncludedInParameterName = MarkerIncludedInParameterName;
                LProviderContext.UseAnsiStrings = TDBXProviderContext.UseAnsiString(FDatabaseProductName);
                // Writer and reader share one context, so both use the same connection and marker
                // settings.
                Writer.Context = LProviderContext;
                var Reader = Writer.MetaDataReader;
                Reader.Context = LProviderContext;
                Reader.Version = FDatabaseVersion;
                // The writer is stored only after its context and reader version are fully set.
                this.Writer = Writer;
            }

            [System.ComponentModel.Browsable(false)]
            public System.Data.Common.DbConnection Connection
            {
                get { return FConnection; }
                set { FConnection = value; }
            }

            internal void InitLoader(string DatabaseProductName, string DatabaseVersion, string ParameterMarker, bool MarkerIncludedInParameterName, System.Data.IDbConnection Connection)
            {
                if (string.IsNullOrEmpty(DatabaseProductName)) {
                    throw new System.Exception(ZaldeTix.Units.DBXCommonResStrs.SNoProductNameFound);
                }
                // The assembly-qualified name includes the assembly version, culture and public
                // key token, so a configured connection type must match it exactly.
                var ConnectionType = GetConnectionType(Connection);
                String DialectType = null;
                var Key = TMetaDataDialectCollection.ProduceKey(DatabaseProductName, ConnectionType);
                var ProductKey = TMetaDataDialectCollection.ProduceKey(DatabaseProductName, null);
                // The exact key for product plus connection type is tried first, then the key with
                // a null connection type, which acts as the product-wide fallback.
                if (FDialects.Contains(Key)) DialectType = FDialects[Key];
                else if (FDialects.Contains(ProductKey)) DialectType = FDialects[ProductKey];
                if (string.IsNullOrEmpty(DialectType)) {
                    throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXCommonResStrs.SNoDialectForProduct, new object[] { DatabaseProductName }));
                }
                // Returns null when the configured name cannot be resolved, which leads to the
                // SDialectTypeNotFound error below.
                var LDialectType = System.Type.GetType(DialectType);
                if (LDialectType == null) {
                    throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(ZaldeTix.Units.DBXCommonResStrs.SDialectTypeNotFound, new object[] { DialectType }));
                }
                var LProviderContext = new TADOProviderContext();
                LProviderContext.Connection = Connection;
                LProviderContext.SqlParameterMarker = ParameterMarker;
                LProviderContext.IsMarkerIncludedInParameterName = MarkerIncludedInParameterName;
                // The dialect type needs a public parameterless constructor and must derive from
                // TDBXMetaDataWriter, because the as cast yields null otherwise and setting
                // Context on the next line then fails.
                Writer = System.Activator.CreateInstance(LDialectType) as TDBXMetaDataWriter;
                Writer.Context = LProviderContext;
                var LReader = Writer.MetaDataReader;
                LReader.Context = LProviderContext;
                LReader.Version = DatabaseVersion;
            }

            /// <summary>
            /// Any failure here, including an exception from GetSchema, ends in one exception with
            /// SNoProductNameFound, carrying the original exception as its inner exception.
            /// </summary>
            internal static string GetProductName(System.Data.Common.DbConnection Connection, out string Version, out string ParameterMarkerPattern, out string ParameterNamePattern)
            {
                System.Exception LInnerException = null;
                var Result = default(String);
                Version = null;
                ParameterMarkerPattern = null;
                ParameterNamePattern = null;
                try
                {
                    var LTable = Connection.GetSchema(System.Data.Common.DbMetaDataCollectionNames.DataSourceInformation);
                    // Only the first row of DataSourceInformation is read.
                    if (LTable?.Rows.Count > 0) {
                        // The direct cast throws when the product name is DBNull. The catch turns
                        // that into the no-product-name error, while the version uses as and
                        // simply becomes null.
                        Result = (System.String)LTable.Rows[0][System.Data.Common.DbMetaDataColumnNames.DataSourceProductName];
                        Version = LTable.Rows[0][System.Data.Common.DbMetaDataColumnNames.DataSourceProductVersionNormalized] as System.String;
                        var LMarker = LTable.Rows[0][System.Data.Common.DbMetaDataColumnNames.ParameterMarkerPattern];
                        var LNamePattern = LTable.Rows[0][System.Data.Common.DbMetaDataColumnNames.ParameterNamePattern];
                        // A DBNull pattern means the provider reports none, so the pattern stays
                        // null and FindParameterMarker leaves the marker null.
                        if (!System.Object.Equals(LMarker, System.DBNull.Value)) ParameterMarkerPattern = (System.String)LMarker;
                        if (!System.Object.Equals(LNamePattern, System.DBNull.Value)) ParameterNamePattern = (System.String)LNamePattern;
                    }
                    LTable.Clear();
                }
                catch (System.Exception ex)
                {
                    Result = null;
                    LInnerException = ex;
                }
                if (string.IsNullOrEmpty(Result)) {
                    throw new System.Exception(ZaldeTix.Units.DBXCommonResStrs.SNoProductNameFound, LInnerException);
                }
                return Result;
            }

            internal void FindParameterMarker(string ParameterMarkerPattern, string ParameterNamePattern, out string ParameterMarker, out bool MarkerIncludedInParameterName)
            {
                ParameterMarker = null;
                MarkerIncludedInParameterName = false;
                // A bare "?" pattern is skipped and leaves the marker null, and "?" alone would
                // not parse as a .NET regex anyway.
                if (!string.IsNullOrEmpty(ParameterMarkerPattern) && ParameterMarkerPattern != "?") {
                    var Validator = new System.Text.RegularExpressions.Regex(ParameterMarkerPattern);
                    // The order is significant, because the first candidate that matches wins.
                    if (IsFullMatch(Validator, "@TABLE_NAME")) ParameterMarker = "@";
                    else if (IsFullMatch(Validator, ":TABLE_NAME")) ParameterMarker = ":";
                    else if (IsFullMatch(Validator, "?TABLE_NAME")) ParameterMarker = "?";
                    if (!string.IsNullOrEmpty(ParameterMarker) && !string.IsNullOrEmpty(ParameterNamePattern)) {
                        Validator = new System.Text.RegularExpressions.Regex(ParameterNamePattern);
                        if (IsFullMatch(Validator, System.String.Concat(ParameterMarker, "TABLE_NAME"))) MarkerIncludedInParameterName = true;
                    }
                }
            }

            /// <summary>
            /// A null connection throws here when GetType is called.
            /// </summary>
            internal string GetConnectionType(System.Data.IDbConnection Connection)
            {
                var LType = Connection.GetType();
                var Result = LType.AssemblyQualifiedName;
                return Result;
            }

            internal bool IsFullMatch(System.Text.RegularExpressions.Regex Validator, string Value)
            {
                var LMatch = Validator.Match(Value);
                var Result = LMatch.Success && (LMatch.Length == Value.Length);
                return Result;
            }
        }
    }
}
