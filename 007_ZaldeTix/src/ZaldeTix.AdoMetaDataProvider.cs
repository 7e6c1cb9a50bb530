/*
 * Builds a metadata writer and reader for an ADO.NET connection and links them through one shared
 * TADOProviderContext. RegisterConfiguration fills the static FDialects map from the dialect
 * configuration section. Each key is a lower-cased product name, optionally followed by the
 * connection type, and each value is the name of a writer type. The connection constructor reads
 * the product name, version and marker patterns from GetSchema and derives the parameter marker
 * with FindParameterMarker. InitLoader then creates the configured writer type, so FDialects must
 * be filled before InitLoader runs. Open instead gets its writer from TDBXMetaDataWriterFactory by
 * product name.
 */
namespace ZaldeTix
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Configuration;
    using System.Text.RegularExpressions;
    using System.Threading;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoMetaDataProvider")]
	public partial class TAdoMetaDataProvider : TDBXMetaDataProvider
	{
        /// <summary>
        /// Only Open and the Connection property read this field; the constructors pass their
        /// connection straight into the context and do not store it here.
        /// </summary>
        internal DbConnection FConnection;
        internal string FDatabaseProductName;
        internal string FDatabaseVersion;
        /// <summary>
        /// Only Open's call to GetProductName fills these.
        /// </summary>
        private string FParameterMarkerPattern, FParameterNamePattern;
        /// <summary>
        /// This map is shared by all instances. Its values are passed to Type.GetType, so each must
        /// be a type name that Type.GetType can resolve.
        /// </summary>
        internal static TDBXStringStore FDialects;

		public static void RegisterConfiguration(Configuration Config)
		{
            // Locking on the type object keeps concurrent registrations from interleaving their
            // writes to the shared map.
            Monitor.Enter(typeof(TAdoMetaDataProvider));
            try
            {

				// The map is created only once; later calls add to it or overwrite keys in it and
				// never clear it.
				if (FDialects==null)
				{
					FDialects = new TDBXStringStore();
				}
				TMetaDataDialectElement E = default(TMetaDataDialectElement);
				int I = default(int), Num = default(int);
				TMetaDataDialectCollection DialectElements = default(TMetaDataDialectCollection);
                // GetSection returns null when the section is absent, and then nothing is
                // registered.
                TDialectConfigurationSection Section = (TDialectConfigurationSection)Config.GetSection(TDialectConfigurationSection.SectionName);
				if (Section !=null)
				{
					DialectElements = Section.MetaDataDialects;
					Num = 0;
					I = DialectElements.Count - 1;
					if (I>=Num) {
						I = I + 1;
						do 
						{
							E = DialectElements[Num];
							// An entry with ProductName "Oracle" and no ConnectionType gets the
							// key "oracle".
							string K = TMetaDataDialectCollection.ProduceKey(E.ProductName, E.ConnectionType);
							FDialects[K] = E.DialectType;
							Num = Num + 1;
						}
						while (Num!=I);
					}
				}
            }
            finally            {
                Monitor.Exit(typeof(TAdoMetaDataProvider));
            }
		}

        /// <summary>
        /// Nothing is set up here; the caller assigns Connection and calls Open, which then reads
        /// the product name from the connection.
        /// </summary>
        public TAdoMetaDataProvider()
            : base()
		{
		}
		/// <summary>
		/// The caller's values are used as given and the schema is not queried.
		/// </summary>
		public TAdoMetaDataProvider(string DatabaseProductName, string DatabaseVersion, 
			string ParameterMarker, bool MarkerIncludedInParameterName, IDbConnection Connection):
				base()
		{
            this.InitLoader(DatabaseProductName, DatabaseVersion, ParameterMarker,
				MarkerIncludedInParameterName, Connection);
		}
		/// <summary>
		/// The patterns read here are used once and dropped, and FDatabaseProductName stays unset.
		/// </summary>
		public TAdoMetaDataProvider(DbConnection Connection):
				base()
		{
			string Version, ParameterMarkerPattern, ParameterNamePattern;
            string Name = TAdoMetaDataProvider.GetProductName(this, Connection, out Version, out ParameterMarkerPattern, out ParameterNamePattern);
			string ParameterMarker;
			bool MarkerInParameterName;
			this.FindParameterMarker(ParameterMarkerPattern, ParameterNamePattern, out ParameterMarker, out MarkerInParameterName);
            this.InitLoader(Name, Version, ParameterMarker,
				MarkerInParameterName, Connection);
		}
		/// <summary>Sets up the metadata reader and writer for the connection</summary>
		public void Open()
		{
			// The product name is read from the connection only when it is not already set. The
			// marker patterns read with it are kept for later calls. If the name was set directly,
			// the patterns stay null, and the parameter marker below ends up null.
			if (string.IsNullOrEmpty(FDatabaseProductName))
			{
				FDatabaseProductName = GetProductName(this, FConnection, out FDatabaseVersion, out FParameterMarkerPattern, out FParameterNamePattern);
			}
			string ParameterMarkerPattern = FParameterMarkerPattern, ParameterNamePattern = FParameterNamePattern;
			string ParameterMarker;
			bool MarkerInParameterName;
			if (!(!string.IsNullOrEmpty(FDatabaseProductName) && (FDatabaseProductName.Length!=0)))
			{
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.AdoMetaDataProvider), "ZaldeTix.AdoMetaDataProvider:SNoProductNameFound"));
			}
			this.FindParameterMarker(ParameterMarkerPattern, ParameterNamePattern, out ParameterMarker, out MarkerInParameterName);
			string ConnectionType = GetConnectionType(FConnection);
            TADOProviderContext TheContext;
            TDBXMetaDataWriter TheWriter;
            TDBXMetaDataReader MetaDataReader;
			// The writer comes from the factory by product name, not from the FDialects map.
			TheWriter = TDBXMetaDataWriterFactory.CreateWriter(null, FDatabaseProductName);
			TheContext = new TADOProviderContext();
			TheContext.Connection = FConnection;
			TheContext.SqlParameterMarker = ParameterMarker;
			TheContext.IsMarkerIncludedInParameterName = MarkerInParameterName;
			// The match is exact and case-sensitive, so "Oracle" qualifies but "oracle" does not.
			TheContext.UseAnsiStrings = 
				(FDatabaseProductName.Equals("InterBase")||
				FDatabaseProductName.Equals("Oracle")||
				FDatabaseProductName.Equals("Adaptive Server Anywhere")||
				FDatabaseProductName.Equals("Sybase SQL Server")||
				FDatabaseProductName.Equals("Db2")||
				FDatabaseProductName.Equals("Informix Dynamic Server"));

			// The context is attached to the writer first; the reader is then taken from that
			// writer and gets the same context.
			TheWriter.Context = TheContext;
			MetaDataReader = TheWriter.MetaDataReader;
			MetaDataReader.Context = TheContext;
			// This may be null when the normalized version column was DBNull.
			MetaDataReader.Version = FDatabaseVersion;
			Writer = TheWriter;
		}

        /// <summary>Gets or sets the connection used to read the metadata</summary>
        /// <value><para>The connection to the designated
        ///  database</para></value>
        [System.ComponentModel.Browsable(false)]
        public DbConnection Connection
        {
            get
            {
                DbConnection Result = FConnection;
                return Result;
            }
            set
            {
                FConnection = value;
            }
        }

        internal void InitLoader(string DatabaseProductName, string DatabaseVersion, 
			string ParameterMarker, bool MarkerIncludedInParameterName, IDbConnection Connection)
		{
			if (string.IsNullOrEmpty(DatabaseProductName) || (DatabaseProductName.Length==0))
			{
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.AdoMetaDataProvider), "ZaldeTix.AdoMetaDataProvider:SNoProductNameFound"));
			}
			// This is the assembly-qualified name, so a configured ConnectionType must equal that
			// whole string to match.
			string ConnectionType = GetConnectionType(Connection);
			string DialectTypeString = null;
            // The exact key wins over the product-only key. For product "Oracle" and connection
            // type "T, A", the lookup tries "oracle#T, A" first and then "oracle".
            string Key = TMetaDataDialectCollection.ProduceKey(DatabaseProductName, ConnectionType);
            string MinKey = TMetaDataDialectCollection.ProduceKey(DatabaseProductName, null);
            if (FDialects.Contains(Key))
            {
                DialectTypeString = FDialects[Key];
            }
            else if (FDialects.Contains(MinKey))
            {
                DialectTypeString = FDialects[MinKey];
            }
			if (string.IsNullOrEmpty(DialectTypeString))
			{
                string Message = Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.AdoMetaDataProvider), "ZaldeTix.AdoMetaDataProvider:SNoDialectForProduct");
                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Message, new object[] { DatabaseProductName }));
			}
			// This overload returns null rather than throwing when the type cannot be found, so
			// the check below reports it.
			Type AdoDialectType = Type.GetType(DialectTypeString);
			if (AdoDialectType==null)
			{
                string Message = Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.AdoMetaDataProvider), "ZaldeTix.AdoMetaDataProvider:SDialectTypeNotFound");
                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Message, new object[] { DialectTypeString }));
			}

            TADOProviderContext TheContext;
            TDBXMetaDataReader MetaDataReader;
			TheContext = new TADOProviderContext();
			TheContext.Connection = Connection;
			TheContext.SqlParameterMarker = ParameterMarker;
			TheContext.IsMarkerIncludedInParameterName = MarkerIncludedInParameterName;
			// The "as" cast leaves the writer null if the configured type is not a TDBXMetaDataWriter.
			// The next line then throws. The type also needs a public parameterless constructor.
			TDBXMetaDataWriter TheWriter = Activator.CreateInstance(AdoDialectType) as TDBXMetaDataWriter;
            TheWriter.Context = TheContext;
            MetaDataReader = TheWriter.MetaDataReader;
            MetaDataReader.Context = TheContext;
            MetaDataReader.Version = DatabaseVersion;
            // Set last, as Open does: the provider's executer takes the writer's context.
            Writer = TheWriter;
		}
		/// <summary>
		/// Reads the first row of the DataSourceInformation collection. A version, marker and name
		/// pattern that are DBNull stay null.
		/// </summary>
		internal static string GetProductName(TAdoMetaDataProvider Self, DbConnection Connection, out string Version, out string ParameterMarkerPattern, out string ParameterNamePattern)
		{
			string DatabaseProduct = null;
			Exception Error = null;
			Version = null;
			ParameterMarkerPattern = null;
			ParameterNamePattern = null;

			try
			{
	            // The DataSourceInformation collection describes the provider in its first row.
	            System.Data.DataTable D = Connection.GetSchema(
					System.Data.Common.DbMetaDataCollectionNames.DataSourceInformation);
				if ((D !=null) && (D.Rows.Count >0))
				{
					// The direct cast throws on DBNull. The catch below turns that error into the
					// no-product-name exception.
					DatabaseProduct = (string)D.Rows[0][System.Data.Common.DbMetaDataColumnNames.DataSourceProductName];
					Version = D.Rows[0][System.Data.Common.DbMetaDataColumnNames.DataSourceProductVersionNormalized] as string;
					object d1 = D.Rows[0][System.Data.Common.DbMetaDataColumnNames.ParameterMarkerPattern];
					object d2 = D.Rows[0][System.Data.Common.DbMetaDataColumnNames.ParameterNamePattern];
					if (!object.Equals(d1, DBNull.Value))
					{
						ParameterMarkerPattern =(string)d1;
					}
					if (!object.Equals(d2, DBNull.Value))
					{
						ParameterNamePattern =(string)d2;
					}
				}
				D.Clear();
            }
            catch (Exception E)
            {
				DatabaseProduct = null;
				Error = E;
            }
			if (string.IsNullOrEmpty(DatabaseProduct) || (DatabaseProduct.Length==0))
			{
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.AdoMetaDataProvider), "ZaldeTix.AdoMetaDataProvider:SNoProductNameFound"), Error);
			}
			return DatabaseProduct;
        }
		internal void FindParameterMarker(string ParameterMarkerPattern, string ParameterNamePattern, out string ParameterMarker, out bool MarkerIncludedInParameterName)
		{
			ParameterMarker = null;
			MarkerIncludedInParameterName = false;
			// A pattern that is exactly "?" is skipped, so the marker stays null and the flag
			// stays false.
			if (!string.IsNullOrEmpty(ParameterMarkerPattern) && !ParameterMarkerPattern.Equals("?"))
			{
				Regex MarkerValidator = new Regex(ParameterMarkerPattern);
                // Each sample name is tested against the provider's marker regex to learn which
                // prefix that regex accepts over the whole string.
                if (IsFullMatch(MarkerValidator, "@TABLE_NAME"))
                {
                    ParameterMarker = "@";
                }
                else if (IsFullMatch(MarkerValidator, ":TABLE_NAME"))
                {
                    ParameterMarker = ":";
                }
                else if (IsFullMatch(MarkerValidator, "?TABLE_NAME"))
                {
                    // The three branches are checked in order, so "@" wins if the pattern accepts
                    // more than one form.
                    ParameterMarker = "?";
                }
				if (!string.IsNullOrEmpty(ParameterMarker) && !string.IsNullOrEmpty(ParameterNamePattern))
				{
					MarkerValidator = new Regex(ParameterNamePattern);
                    // The name pattern is tested with the marker prefix included. If it accepts
                    // "@TABLE_NAME", the marker counts as part of the parameter name. A pattern
                    // accepting only word characters rejects that name, and the flag stays false.
                    if (IsFullMatch(MarkerValidator, ParameterMarker + "TABLE_NAME"))
					{
						MarkerIncludedInParameterName = true;
					}
				}
			}
		}
		internal string GetConnectionType(IDbConnection Connection)
		{
			// A null connection throws NullReferenceException here.
			Type Result = Connection.GetType();
			string TypeString = Result.AssemblyQualifiedName;
			return TypeString;
		}

		internal bool IsFullMatch(Regex Validator, string Value)
		{
			Match Result = Validator.Match(Value);
			// The regex finds the first match anywhere in the string. An equal length proves the
			// match spans the whole string. For example, "\w+" on "@TABLE_NAME" matches only 10 of
			// its 11 characters, so the result is false.
			bool Result1 = Result.Success && (Result.Length==Value.Length);
			return Result1;
		}
        static TAdoMetaDataProvider()
        {
            // This runs the static constructor of the unit type first, so its initialization
            // completes before this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.AdoMetaDataProvider).TypeHandle);
        }
    }
}
