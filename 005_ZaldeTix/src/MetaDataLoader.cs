/*
 * Builds a dialect-specific SQL metadata writer for an ADO.NET connection and exposes its schema
 * queries, DDL generation and capability flags. A typed DataTable holds a one-column
 * reserved-words collection. RegisterConfiguration fills a process-wide map from
 * product/connection keys to writer type names, and it must run before any loader is built,
 * because writer creation looks dialects up there. The DbConnection constructor reads the
 * connection's data-source information to get the product, version and parameter patterns. It then
 * derives the parameter marker and has InitLoader create the writer by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Configuration;
using System.Text.RegularExpressions;
using Elrevia.Vcl;
using Elrevia.Delphi;
using ZaldeTix;

namespace ZaldeTix
{
    #region Data structure for METADATACOLLECTION_RESERVEDWORDS
    /// <summary>
    /// Typed DataTable with one string column, ReservedWord. The constructor adds it through
    /// InitClass between BeginInit and EndInit.
    /// </summary>
    [TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TReservedWordsTable : DataTable {
      /// <summary>
      /// Column object used by every typed row accessor. InitClass sets it on construction, and
      /// InitVariables rebinds it after cloning.
      /// </summary>
      internal DataColumn FColumnReservedWord;

	    public TReservedWordsTable()
		  {
        this.TableName = "ReservedWords";
        base.BeginInit();
        this.InitClass();
        base.EndInit();
      }

      /// <summary>
      /// base.Clone builds the copy through CreateInstance, so the cast holds. InitVariables then
      /// points FColumnReservedWord at the clone's own column; otherwise the clone's accessors
      /// would use a column that belongs to this table.
      /// </summary>
      public override DataTable Clone() {
        TReservedWordsTable LTable = ((TReservedWordsTable)(base.Clone()));
        LTable.InitVariables();
        return LTable;
      }

      /// <summary>
      /// The cast is valid because NewRowFromBuilder makes every row of this table a
      /// TReservedWordsRow. The row stays detached until it is added.
      /// </summary>
      public TReservedWordsRow NewReservedWordsRow() {
        TReservedWordsRow LTemp;
        LTemp = ((TReservedWordsRow)(this.NewRow()));
        return LTemp;
      }

      public void RemoveReservedWordsRow(TReservedWordsRow Row) {
        this.Rows.Remove(Row);
      }

      /// <summary>
      /// Enumerates the table's rows, each a TReservedWordsRow, through the row collection's
      /// non-generic enumerator.
      /// </summary>
      public virtual System.Collections.IEnumerator GetEnumerator() {
        System.Collections.IEnumerator LResult;
        LResult = Rows.GetEnumerator();
        return LResult;
      }

      public void AddReservedWordsRow(TReservedWordsRow Row) {
        this.Rows.Add(Row);
      }

      /// <summary>
      /// Creates a typed row, sets its word and appends it, so AddReservedWordsRow("SELECT") raises
      /// Count by one. The column is not marked unique, so a repeated word is added again.
      /// </summary>
      public void AddReservedWordsRow(String ReservedWord) {
        TReservedWordsRow LTemp;
        LTemp = this.NewReservedWordsRow();
        LTemp.ReservedWord = ReservedWord;
        this.AddReservedWordsRow( LTemp);
      }

      /// <summary>
      /// DataTable calls this when it needs a blank table of the same kind, as in Clone, so copies
      /// keep their typed class.
      /// </summary>
      protected override DataTable CreateInstance() {
        DataTable LTable;
        LTable = new TReservedWordsTable();
        return LTable;
      }

      /// <summary>
      /// DataTable uses this factory inside NewRow, which is what makes the casts to
      /// TReservedWordsRow elsewhere valid.
      /// </summary>
      protected override DataRow NewRowFromBuilder(DataRowBuilder Builder) {
        DataRow LRow;
        LRow = new TReservedWordsRow(Builder);
        return LRow;
      }

      protected override Type GetRowType() {
        Type LRowType;
        LRowType = typeof(TReservedWordsRow);
        return LRowType;
      }

      
      /// <summary>
      /// An Index outside 0..Count-1 raises the row collection's exception.
      /// </summary>
      protected TReservedWordsRow GetItem(int Index) {
        TReservedWordsRow LResult = null;
        LResult = ((TReservedWordsRow)(Rows[Index]));
        return LResult;
      }

      
      protected int GetCount() {
        int LResult = 0;
        LResult = Rows.Count;
        return LResult;
      }

      
      internal void InitClass() {
        // The name must stay "ReservedWord" because InitVariables finds the column by that name.
        // The caption is a localized resource string.
        FColumnReservedWord = new DataColumn("ReservedWord", typeof(System.String), null, MappingType.Element);
        FColumnReservedWord.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SReservedWord");
        Columns.Add(FColumnReservedWord);
      }

      internal void InitVariables() {
        FColumnReservedWord = Columns["ReservedWord"];
      }

      [Browsable(false)]
      public DataColumn ReservedWordColumn {
        get {
          DataColumn LResult;
          LResult = FColumnReservedWord;
          return LResult;
        }
      }

      [Browsable(false)]
      public int Count {
        get {
          int LResult;
          LResult = GetCount();
          return LResult;
        }
      }

    
      [Browsable(false)]
      public TReservedWordsRow this[int Index] {
        get {
          TReservedWordsRow LResult;
          LResult = GetItem(Index);
          return LResult;
        }
      }
    }
    #endregion
    #region Row structure for METADATACOLLECTION_RESERVEDWORDS
    [TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TReservedWordsRow : DataRow {
      /// <summary>
      /// Owning table, captured at construction so the accessors can reach its column object
      /// without casting Table each time.
      /// </summary>
      internal TReservedWordsTable FTableReservedWords;

	    public TReservedWordsRow(DataRowBuilder Builder) : 
		    base(Builder) {
        FTableReservedWords = (TReservedWordsTable) Table;
      }

      /// <summary>
      /// Check this before reading ReservedWord. The getter casts the stored value to String, and a
      /// DBNull value fails that cast with InvalidCastException.
      /// </summary>
      public bool IsReservedWordNull() {
        bool LResult;
        LResult = IsNull(FTableReservedWords.ReservedWordColumn);
        return LResult;
      }

      /// <summary>
      /// Stores DBNull, which IsReservedWordNull then reports as true.
      /// </summary>
      public void SetReservedWordNull() {
        this[FTableReservedWords.ReservedWordColumn] = DBNull.Value;
      }

      protected internal String GetReservedWord() {
        String LResult;
        LResult = ((System.String)(this[FTableReservedWords.ReservedWordColumn]));
        return LResult;
      }

      protected internal void SetReservedWord(String NewValue) {
        this[FTableReservedWords.ReservedWordColumn] = NewValue;
      }

      [Browsable(false)]
      public String ReservedWord {
        get {
          String LResult;
          LResult = GetReservedWord();
          return LResult;
        }
        set {
          SetReservedWord(value);
        }
      }
    }
    #endregion

    /// <summary>
    /// Wraps one TDBXMetaDataWriter chosen by product name and connection type. Every instance
    /// member besides construction reads FWriter, so a loader made with the parameterless
    /// constructor has no writer until InitLoader runs.
    /// </summary>
    [TUnitName("ZaldeTix.MetaDataLoader")]
    public class TMetaDataLoader : System.Object
    {
        internal TDBXMetaDataWriter FWriter;
        /// <summary>
        /// Shared map from dialect keys to writer type names. Only RegisterConfiguration creates
        /// and fills it, and InstantiateWriter reads it.
        /// </summary>
        internal static TDBXStringStore FDialects;
        public static void RegisterConfiguration(Configuration Config)
        {
            // Locks on the type object so concurrent registrations do not interleave the creation
            // of the map and the writes to it.
            System.Threading.Monitor.Enter(typeof(TMetaDataLoader));
            try
            {
                if (FDialects == null)
                {
                    FDialects = new TDBXStringStore();
                }
                TMetaDataDialectCollection LDialects;
                TDialectConfigurationSection LSection;
                TMetaDataDialectElement LDialect;
                String LKey;
                LSection = ((TDialectConfigurationSection)(Config.GetSection("DialectConfigurationSection")));
                if (null != LSection)
                {
                    LDialects = LSection.MetaDataDialects;
                    // Entries with the same product/connection key overwrite each other, so the
                    // last one in the section wins. A missing section leaves the map created but
                    // unchanged.
                    for (int I = 0; I <= LDialects.Count - 1; I++)
                    {
                        LDialect = LDialects[I];
                        LKey = TMetaDataDialectCollection.ProduceKey(LDialect.ProductName, LDialect.ConnectionType);
                        FDialects[LKey] = LDialect.DialectType;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(typeof(TMetaDataLoader));
            }
        }

        public TMetaDataLoader()
        {
        }

        /// <summary>
        /// The caller supplies product, version and marker directly. The inner product is empty, so
        /// no inner writer is attached.
        /// </summary>
        public TMetaDataLoader(String DatabaseProductName, String DatabaseVersion, String ParameterMarker, Boolean MarkerIncludedInParameterName, IDbConnection Connection)
        {
            this.InitLoader(DatabaseProductName, DatabaseVersion, ParameterMarker, MarkerIncludedInParameterName, Connection, Elrevia.Vcl.Units.SysUtils.EmptyStr);
        }
    
        /// <summary>
        /// Product detection must run first because its patterns feed FindParameterMarker, whose
        /// results then go to InitLoader with the detected inner product.
        /// </summary>
        public TMetaDataLoader(DbConnection Connection)
        {
            String LVersion;
            String LParameterMarkerPattern;
            String LParameterNamePattern;
            String LProductName;
            String LInnerProductName;
            String LParameterMarker;
            Boolean LMarkerIncludedInParameterName;
            LProductName = GetProductName(Connection, out LVersion, out LParameterMarkerPattern, out LParameterNamePattern, out LInnerProductName);
            FindParameterMarker(LParameterMarkerPattern, LParameterNamePattern, out LParameterMarker, out LMarkerIncludedInParameterName);
            this.InitLoader(LProductName, LVersion, LParameterMarker, LMarkerIncludedInParameterName, Connection, LInnerProductName);
        }
    
        public DataTable GetSchema(TDBXFilterProps Filters)
        {
            DataTable LResult;
            TDBXTable LTable;
            // Runs the collection query described by Filters against the writer's reader. The
            // result's storage is taken as a DataTable.
            LTable = ZaldeTix.Units.MetaDataLoader.FetchCollection(FWriter.MetaDataReader as TDBXBaseMetaDataReader, Filters);
            LResult = LTable.Storage as DataTable;
            // AcceptChanges marks the filled rows Unchanged, so callers get a loaded table rather
            // than pending inserts.
            LResult.AcceptChanges();
            return LResult;
        }
    
        public DataTable GetOdbcSchema(TDBXFilterProps Filters)
        {
            DataTable LResult;
            TDBXTable LTable;
            LTable = ZaldeTix.Units.MetaDataLoader.FetchOdbcCollection(FWriter.MetaDataReader as TDBXBaseMetaDataReader, Filters);
            LResult = LTable.Storage as DataTable;
            LResult.AcceptChanges();
            return LResult;
        }
    
        public void MakeSqlCreate(StringBuilder Builder, DataRow Item, DataTable Parts)
        {
            // Item and Parts are wrapped in the metadata layer's row and table storage. The
            // writer's CREATE text goes into the caller's Builder.
            FWriter.MakeSqlCreate(Builder, ZaldeTix.Units.MetaDataLoader.MakeRowStorage(Item), ZaldeTix.Units.MetaDataLoader.MakeTableStorage(Parts));
        }
    
        public void MakeSqlAlter(StringBuilder Builder, DataRow Item, DataTable Parts)
        {
            FWriter.MakeSqlAlter(Builder, ZaldeTix.Units.MetaDataLoader.MakeRowStorage(Item), ZaldeTix.Units.MetaDataLoader.MakeTableStorage(Parts));
        }
    
        public void MakeSqlDrop(StringBuilder Builder, DataRow Item)
        {
            FWriter.MakeSqlDrop(Builder, ZaldeTix.Units.MetaDataLoader.MakeRowStorage(Item));
        }
    
        /// <summary>
        /// Passes the identifier to the writer's identifier formatting, which decides whether
        /// quotes are applied.
        /// </summary>
        public void QuoteIfNeccessary(StringBuilder Builder, String Identifier)
        {
            FWriter.MakeSqlIdentifier(Builder, Identifier);
        }

        /// <summary>
        /// These getters read live from FWriter or its reader, so they report on the writer chosen
        /// at initialization and need InitLoader to have run.
        /// </summary>
        internal String GetDatabaseProduct()
        {
            String LResult;
            LResult = FWriter.MetaDataReader.ProductName;
            return LResult;
        }

        internal String GetDatabaseVersion()
        {
            String LResult;
            LResult = FWriter.MetaDataReader.Version;
            return LResult;
        }

        internal String GetIdentifierQuotePrefix()
        {
            String LResult;
            LResult = FWriter.MetaDataReader.SqlIdentifierQuotePrefix;
            return LResult;
        }

        internal String GetIdentifierQuoteSuffix()
        {
            String LResult;
            LResult = FWriter.MetaDataReader.SqlIdentifierQuoteSuffix;
            return LResult;
        }

        internal Boolean GetIsCatalogsSupported()
        {
            Boolean LResult;
            LResult = FWriter.CatalogsSupported;
            return LResult;
        }

        internal Boolean GetIsSchemasSupported()
        {
            Boolean LResult;
            LResult = FWriter.SchemasSupported;
            return LResult;
        }

        internal Boolean GetIsMultipleStatementsSupported()
        {
            Boolean LResult;
            LResult = FWriter.MultipleStatementsSupported;
            return LResult;
        }

        internal Boolean GetIsDescendingIndexSupported()
        {
            Boolean LResult;
            LResult = FWriter.MetaDataReader.DescendingIndexSupported;
            return LResult;
        }

        internal Boolean GetIsDescendingIndexColumnsSupported()
        {
            Boolean LResult;
            LResult = FWriter.MetaDataReader.DescendingIndexColumnsSupported;
            return LResult;
        }

        internal Boolean GetIsMixed_DDL_DML_Supported()
        {
            Boolean LResult;
            LResult = FWriter.Mixed_DDL_DML_Supported;
            return LResult;
        }

        internal Boolean GetIsDDLTransactionsSupported()
        {
            Boolean LResult;
            LResult = FWriter.DDLTransactionsSupported;
            return LResult;
        }

        [Browsable(false)]
        public String DatabaseProduct
        {
            get
            {
                String LResult;
                LResult = GetDatabaseProduct();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public String DatabaseVersion
        {
            get
            {
                String LResult;
                LResult = GetDatabaseVersion();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public String IdentifierQuotePrefix
        {
            get
            {
                String LResult;
                LResult = GetIdentifierQuotePrefix();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public String IdentifierQuoteSuffix
        {
            get
            {
                String LResult;
                LResult = GetIdentifierQuoteSuffix();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public Boolean IsCatalogsSupported
        {
            get
            {
                Boolean LResult;
                LResult = GetIsCatalogsSupported();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public Boolean IsSchemasSupported
        {
            get
            {
                Boolean LResult;
                LResult = GetIsSchemasSupported();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public Boolean IsMultipleStatementsSupported
        {
            get
            {
                Boolean LResult;
                LResult = GetIsMultipleStatementsSupported();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public Boolean IsDescendingIndexSupported
        {
            get
            {
                Boolean LResult;
                LResult = GetIsDescendingIndexSupported();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public Boolean IsDescendingIndexColumnsSupported
        {
            get
            {
                Boolean LResult;
                LResult = GetIsDescendingIndexColumnsSupported();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public Boolean IsMixed_DDL_DML_Supported
        {
            get
            {
                Boolean LResult;
                LResult = GetIsMixed_DDL_DML_Supported();
                return LResult;
            }
        }
    
        [Browsable(false)]
        public Boolean IsDDLTransactionsSupported
        {
            get
            {
                Boolean LResult;
                LResult = GetIsDDLTransactionsSupported();
                return LResult;
            }
        }
    
        /// <summary>
        /// A null or empty product name is rejected before any dialect lookup.
        /// </summary>
        internal void InitLoader(String DatabaseProductName, String DatabaseVersion, String ParameterMarker, Boolean MarkerIncludedInParameterName, IDbConnection Connection, String InnerProductName)
        {
            if (DatabaseProductName == null || DatabaseProductName.Length == 0)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNoProductNameFound"));
            }
            FWriter = InstantiateWriter(Connection, this, ParameterMarker, DatabaseVersion, MarkerIncludedInParameterName, DatabaseProductName);
            // A non-empty inner product means a second writer is built for it with the same
            // connection and marker settings. That writer is assigned to the outer writer's
            // InnerWriter property by reflection, so the outer writer type needs such a property.
            if(InnerProductName != null && InnerProductName != String.Empty)
            {
              System.Type t = FWriter.GetType();
              PropertyInfo p_InnerWriter = t.GetProperty("InnerWriter");
              p_InnerWriter.SetValue(FWriter, InstantiateWriter(Connection, this, ParameterMarker, DatabaseVersion, MarkerIncludedInParameterName, InnerProductName), null);
            }
        }

        private static TDBXMetaDataWriter InstantiateWriter(IDbConnection Connection, TMetaDataLoader Self, String ParameterMarker, String DatabaseVersion, Boolean MarkerIncludedInParameterName, String ProductName)
        {
            TDBXMetaDataWriter Result;
            TADOProviderContext LContext;
            TDBXMetaDataReader LReader;
            TDBXMetaDataWriter LWriter;
            Type LClass;
            String LConnectionType;
            String LDialectType;
            String LKey, LProductKey;
            LConnectionType = Self.GetConnectionType(Connection);
            LDialectType = null;
            // Two keys are tried. The first includes the connection's assembly-qualified type name
            // and the second has no connection type, so a dialect can target one provider while a
            // product-wide entry serves the rest.
            LKey = TMetaDataDialectCollection.ProduceKey(ProductName, LConnectionType);
            LProductKey = TMetaDataDialectCollection.ProduceKey(ProductName, null);
            if (FDialects.Contains(LKey))
            {
                LDialectType = FDialects[LKey];
            }
            else if (FDialects.Contains(LProductKey))
            {
                LDialectType = FDialects[LProductKey];
            }
            // With no entry under either key, or an empty type name, the result is the
            // SNoDialectForProduct error naming the product.
            if (LDialectType == null || LDialectType.Length == 0)
            {
                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNoDialectForProduct"), new object[]{ ProductName}));
            }
             
            // The configured name must resolve through Type.GetType, which returns null here
            // instead of throwing. A type outside the calling assembly and mscorlib needs its
            // assembly-qualified name.
            LClass = Type.GetType(LDialectType, false);
            if (LClass == null)
            {
                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDialectTypeNotFound"), new object[]{ LDialectType}));
            }
            // Writer and reader share one provider context, so both see the same connection and
            // parameter marker settings.
            LContext = new TADOProviderContext();
            LContext.Connection = Connection;
            LContext.SqlParameterMarker = ParameterMarker;
            LContext.IsMarkerIncludedInParameterName = MarkerIncludedInParameterName;
            LWriter = (Activator.CreateInstance(LClass) as TDBXMetaDataWriter);
            LWriter.Context = LContext;
            LReader = LWriter.MetaDataReader;
            LReader.Context = LContext;
            // The reader's Version comes from the caller, not from querying the connection.
            LReader.Version = DatabaseVersion;
            // ANSI string use is decided from the product name the reader reports once the context
            // is attached.
            LContext.UseAnsiStrings = TDBXProviderContext.UseAnsiString(LReader.ProductName);
            Result = LWriter;
            return Result;
        }

        internal static String GetProductName(DbConnection Connection,
            out String Version, out String ParameterMarkerPattern, out String ParameterNamePattern, out String InnerProductName)
        {
            String Result = null;
            DataTable LProducts;
            Exception LException;
            int LIndex;
            String LResult;
            LException = null;
            Version = null;
            ParameterMarkerPattern = null;
            ParameterNamePattern = null;
            InnerProductName = null;
            try
            {
                // Reads the standard DataSourceInformation collection. Only its first row is used.
                LProducts = Connection.GetSchema(DbMetaDataCollectionNames.DataSourceInformation);
                if (LProducts != null && LProducts.Rows.Count > 0)
                {
                    object LMarkerValue, LNameValue;
                    // A driver name from the connection's Dbx object, reached by reflection, takes
                    // priority over the ADO.NET product name.
                    object LDbx = Connection.GetType().InvokeMember("Dbx", BindingFlags.GetProperty, null, Connection, null);
                    if(LDbx != null)
                    {
                        var LDriverName = LDbx.GetType().InvokeMember("GetVendorProperty", BindingFlags.InvokeMethod, null, LDbx, new object[]{"DriverName"});
                        if(LDriverName != null)
                        {
                            Result = LDriverName as string;
                        }
                    }
 
                    // Falls back to DataSourceProductName when the driver name is missing or
                    // empty.
                    if (Result == null || Result.Length == 0)
                    {
                        Result = (string)LProducts.Rows[0][DbMetaDataColumnNames.DataSourceProductName];
                    }
                    LIndex = LProducts.Columns.IndexOf("DriverName");
                    // DataSnap case: if the DriverName column reads datasnap in any case, the name
                    // found so far becomes the inner product and the DriverName value becomes the
                    // outer product. InitLoader later builds a writer for each.
                    if(LIndex >= 0 && LProducts.Rows[0][LIndex].ToString().ToLower().Equals("datasnap"))
                    {
                        InnerProductName = Result;
                        Result = LProducts.Rows[0][LIndex].ToString();
                    }
                    
                    Version = LProducts.Rows[0][DbMetaDataColumnNames.DataSourceProductVersionNormalized] as String;
    
                    LMarkerValue = LProducts.Rows[0][DbMetaDataColumnNames.ParameterMarkerPattern];
                    LNameValue = LProducts.Rows[0][DbMetaDataColumnNames.ParameterNamePattern];
                    // A DBNull pattern cell leaves its out value null, which FindParameterMarker
                    // treats as no pattern.
                    if (!Equals(LMarkerValue, DBNull.Value))
                    {
                        ParameterMarkerPattern = (String)LMarkerValue;
                    }
                    
                    if (!Equals(LNameValue, DBNull.Value))
                    {
                        ParameterNamePattern = (String)LNameValue;
                    }
                }
                LProducts.Clear();
            }
            catch (Exception caughtTemp0)
            {
                // Any failure in the lookup, including reflection errors, clears the result. The
                // exception is kept as the inner exception of the SNoProductNameFound error raised
                // below.
                LException = caughtTemp0;
                Result = null;
            }
            if (Result == null || Result.Length == 0)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNoProductNameFound"), LException);
            }
            LResult = Result;
            return LResult;
        }
    
        internal void FindParameterMarker(String ParameterMarkerPattern, String ParameterNamePattern, out String ParameterMarker, out Boolean MarkerIncludedInParameterName)
        {
            ParameterMarker = null;
            MarkerIncludedInParameterName = false;
            // A null, empty or bare "?" marker pattern skips detection, leaving the marker null
            // and the flag false.
            if (!String.IsNullOrEmpty(ParameterMarkerPattern) && ParameterMarkerPattern != "?")
            {
                Regex LValidator;
                LValidator = new Regex(ParameterMarkerPattern);
                // Markers are tried in the order @, : then ?, taking the first whose sample
                // "TABLE_NAME" the pattern matches completely. For example, pattern @\w+ fully
                // matches "@TABLE_NAME" and yields "@".
                if (IsFullMatch(LValidator, "@TABLE_NAME"))
                {
                    ParameterMarker = "@";
                }
                else if (IsFullMatch(LValidator, ":TABLE_NAME"))
                {
                    ParameterMarker = ":";
                }
                else if (IsFullMatch(LValidator, "?TABLE_NAME"))
                {
                    ParameterMarker = "?";
                }
                // The flag is set only when the name pattern also fully matches marker plus name.
                // With "@", name pattern @\w+ gives true, but \w+ matches only 10 of the 11
                // characters of "@TABLE_NAME" and gives false.
                if (!String.IsNullOrEmpty(ParameterMarker) && !String.IsNullOrEmpty(ParameterNamePattern))
                {
                    LValidator = new Regex(ParameterNamePattern);
                    if (IsFullMatch(LValidator, ParameterMarker + "TABLE_NAME"))
                    {
                        MarkerIncludedInParameterName = true;
                    }
                }
            }
        }
    
        /// <summary>
        /// The connection's assembly-qualified type name is the connection part of the dialect key,
        /// so it must equal the ConnectionType used at registration.
        /// </summary>
        internal String GetConnectionType(IDbConnection Connection)
        {
            String Result = null;
            Type LType;
            LType = Connection.GetType();
            Result = LType.AssemblyQualifiedName;
            return Result;
        }
    
        internal bool IsFullMatch(Regex Validator, String Value)
        {
            bool Result;
            Match LMatch;
            LMatch = Validator.Match(Value);
            // Match returns the first match anywhere in the value. Requiring its length to equal
            // the value's length means it covers the whole string, so a 10-character match in an
            // 11-character value fails.
            Result = LMatch.Success && LMatch.Length == Value.Length;
            return Result;
        }
    }

    /// <summary>
    /// String constants naming metadata filter properties. Each value equals its identifier.
    /// </summary>
    [TUnitName("ZaldeTix.MetaDataLoader")]
    public class TDBXFilterPropName : System.Object
    {
        public const String MetaData = "MetaData";
        public const String IndexName = "IndexName";
        public const String PrimarySchemaName = "PrimarySchemaName";
        public const String CatalogName = "CatalogName";
        public const String SchemaName = "SchemaName";
        public const String PackageName = "PackageName";
        public const String ProcedureType = "ProcedureType";
        public const String PrimaryCatalogName = "PrimaryCatalogName";
        public const String SynonymName = "SynonymName";
        public const String ViewName = "ViewName";
        public const String PrimaryKeyName = "PrimaryKeyName";
        public const String TableType = "TableType";
        public const String PrimaryTableName = "PrimaryTableName";
        public const String ForeignKeyName = "ForeignKeyName";
        public const String ProcedureName = "ProcedureName";
        public const String TableName = "TableName";
        public const String ParameterName = "ParameterName";
    }
}
