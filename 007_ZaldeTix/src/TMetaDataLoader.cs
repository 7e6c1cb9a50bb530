/*
 * Chooses a metadata dialect writer for a database connection and exposes it through one loader
 * object. RegisterConfiguration fills a shared map from product-and-connection-type keys to
 * dialect type names. It must run before any constructor, because InitLoader reads that map
 * directly. The DbConnection constructor reads the product name, version and parameter patterns
 * from the provider's DataSourceInformation schema, derives the parameter marker from them, and
 * passes everything to InitLoader. InitLoader creates the writer by reflection and gives the
 * writer and its reader one shared provider context. After that, the public methods and properties
 * forward to the writer or its MetaDataReader.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Threading;

using Elrevia.Vcl;

namespace ZaldeTix {
[Elrevia.Delphi.TUnitName("ZaldeTix.MetaDataLoader")]
public class TMetaDataLoader {
  /// <summary>
  /// Dialect writer created in InitLoader. Every getter and every Make method goes through this
  /// writer or its MetaDataReader.
  /// </summary>
  internal TDBXMetaDataWriter FWriter;
  /// <summary>
  /// Shared by all instances. Keys come from TMetaDataDialectCollection.ProduceKey, and values are
  /// type names later resolved with Type.GetType. The map is created lazily here, but InitLoader
  /// reads it without a null check or the lock, so RegisterConfiguration must have run at least
  /// once before any loader is built.
  /// </summary>
  internal static TDBXStringStore FDialects;
  public static void RegisterConfiguration(Configuration Config) {
    // The lock is on the type object, so concurrent registrations run one at a time and the map is
    // created only once.
    Monitor.Enter(typeof(TMetaDataLoader));
    try {
      if (FDialects == null) FDialects = new TDBXStringStore();
      // A configuration without this section adds nothing and leaves earlier entries in place.
      TDialectConfigurationSection section = (TDialectConfigurationSection)Config.GetSection("DialectConfigurationSection");
      if (section != null) {
        TMetaDataDialectCollection dialects = section.MetaDataDialects;
        int i;
        for (i = 0; i <= dialects.Count - 1; ++i) {
          TMetaDataDialectElement item = dialects[i];
          String key = TMetaDataDialectCollection.ProduceKey(item.ProductName, item.ConnectionType);
          // Assignment by key, so a later element or a later call with the same product and
          // connection type replaces the earlier dialect name.
          FDialects[key] = item.DialectType;
        }
      }
    } finally {
      Monitor.Exit(typeof(TMetaDataLoader));
    }
  }
  /// <summary>
  /// The caller supplies the product, version and marker details directly, so this overload skips
  /// the schema query the DbConnection overload makes.
  /// </summary>
  public TMetaDataLoader(String DatabaseProductName, String DatabaseVersion, String ParameterMarker, bool MarkerIncludedInParameterName, IDbConnection Connection) {
    InitLoader(DatabaseProductName, DatabaseVersion, ParameterMarker, MarkerIncludedInParameterName, Connection);
  }
  public TMetaDataLoader(DbConnection Connection) {
    String Version;
    String ParameterMarkerPattern;
    String ParameterNamePattern;
    // Throws if the provider reports no product name. Version and the two patterns may come back
    // null.
    String DatabaseProductName = GetProductName(ClassType() as TMetaDataLoaderClass, Connection, out Version, out ParameterMarkerPattern, out ParameterNamePattern);
    String ParameterMarker;
    bool MarkerIncludedInParameterName;
    // If ParameterMarkerPattern is null, the marker stays null and the flag stays false.
    FindParameterMarker(ParameterMarkerPattern, ParameterNamePattern, out ParameterMarker, out MarkerIncludedInParameterName);
    InitLoader(DatabaseProductName, Version, ParameterMarker, MarkerIncludedInParameterName, Connection);
  }
  /// <summary>
  /// Fetches the collection selected by Filters through the writer's reader and returns the
  /// DataTable behind the storage. AcceptChanges marks every row Unchanged, so callers do not see
  /// the rows as pending inserts.
  /// </summary>
  public DataTable GetSchema(TDBXFilterProps Filters) {
    DataTable Native;
    TDBXTableStorage Storage_ = ZaldeTix.Units.MetaDataLoader.FetchCollection(FWriter.MetaDataReader as TDBXBaseMetaDataReader, Filters);
    Native = Storage_.Storage as DataTable;
    Native.AcceptChanges();
    DataTable retval = Native;
    return retval;
  }
  /// <summary>
  /// Wraps the DataRow and DataTable in storage adapters before the writer appends DDL text to
  /// Builder. MakeSqlAlter and MakeSqlDrop below follow the same pattern.
  /// </summary>
  public void MakeSqlCreate(StringBuilder Builder, DataRow Item, DataTable Parts) {
    FWriter.MakeSqlCreate(Builder, ZaldeTix.Units.MetaDataLoader.MakeRowStorage(Item), ZaldeTix.Units.MetaDataLoader.MakeTableStorage(Parts));
  }
  public void MakeSqlAlter(StringBuilder Builder, DataRow Item, DataTable Parts) {
    FWriter.MakeSqlAlter(Builder, ZaldeTix.Units.MetaDataLoader.MakeRowStorage(Item), ZaldeTix.Units.MetaDataLoader.MakeTableStorage(Parts));
  }
  public void MakeSqlDrop(StringBuilder Builder, DataRow Item) {
    FWriter.MakeSqlDrop(Builder, ZaldeTix.Units.MetaDataLoader.MakeRowStorage(Item));
  }
  /// <summary>
  /// Delegates to the writer's identifier routine, so whether quotes are added depends on the
  /// chosen dialect.
  /// </summary>
  public void QuoteIfNeccessary(StringBuilder Builder, String Identifier) {
    FWriter.MakeSqlIdentifier(Builder, Identifier);
  }
  /// <summary>
  /// These getters read through to the writer or its reader on every call and cache nothing. The
  /// public properties below only forward to them.
  /// </summary>
  internal String GetDatabaseProduct() {
    String retval = FWriter.MetaDataReader.ProductName;
    return retval;
  }
  internal String GetDatabaseVersion() {
    String retval = FWriter.MetaDataReader.Version;
    return retval;
  }
  internal String GetIdentifierQuotePrefix() {
    String retval = FWriter.MetaDataReader.SqlIdentifierQuotePrefix;
    return retval;
  }
  internal String GetIdentifierQuoteSuffix() {
    String retval = FWriter.MetaDataReader.SqlIdentifierQuoteSuffix;
    return retval;
  }
  internal bool GetIsCatalogsSupported() {
    bool retval = FWriter.CatalogsSupported;
    return retval;
  }
  internal bool GetIsSchemasSupported() {
    bool retval = FWriter.SchemasSupported;
    return retval;
  }
  internal bool GetIsMultipleStatementsSupported() {
    bool retval = FWriter.MultipleStatementsSupported;
    return retval;
  }
  internal bool GetIsDescendingIndexSupported() {
    bool retval = FWriter.MetaDataReader.DescendingIndexSupported;
    return retval;
  }
  internal bool GetIsDescendingIndexColumnsSupported() {
    bool retval = FWriter.MetaDataReader.DescendingIndexColumnsSupported;
    return retval;
  }
  internal bool GetIsMixed_DDL_DML_Supported() {
    bool retval = FWriter.Mixed_DDL_DML_Supported;
    return retval;
  }
  internal bool GetIsDDLTransactionsSupported() {
    bool retval = FWriter.DDLTransactionsSupported;
    return retval;
  }
  /// <summary>
  /// Browsable(false) hides these read-only properties from design-time property grids.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public String DatabaseProduct {
    get {
      String retval = GetDatabaseProduct();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public String DatabaseVersion {
    get {
      String retval = GetDatabaseVersion();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public String IdentifierQuotePrefix {
    get {
      String retval = GetIdentifierQuotePrefix();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public String IdentifierQuoteSuffix {
    get {
      String retval = GetIdentifierQuoteSuffix();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public bool IsCatalogsSupported {
    get {
      bool retval = GetIsCatalogsSupported();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public bool IsSchemasSupported {
    get {
      bool retval = GetIsSchemasSupported();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public bool IsMultipleStatementsSupported {
    get {
      bool retval = GetIsMultipleStatementsSupported();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public bool IsDescendingIndexSupported {
    get {
      bool retval = GetIsDescendingIndexSupported();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public bool IsDescendingIndexColumnsSupported {
    get {
      bool retval = GetIsDescendingIndexColumnsSupported();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public bool IsMixed_DDL_DML_Supported {
    get {
      bool retval = GetIsMixed_DDL_DML_Supported();
      return retval;
    }
  }
  [System.ComponentModel.Browsable(false)]
  public bool IsDDLTransactionsSupported {
    get {
      bool retval = GetIsDDLTransactionsSupported();
      return retval;
    }
  }
  /// <summary>
  /// Lookup order: the key for product plus connection type wins, then the product-only key. If
  /// neither key gives a non-empty name, an exception naming the product is thrown. For example,
  /// product X on connection class C tries ProduceKey(X, C) first, then ProduceKey(X, null).
  /// </summary>
  internal void InitLoader(String DatabaseProductName, String DatabaseVersion, String ParameterMarker, bool MarkerIncludedInParameterName, IDbConnection Connection) {
    // Null and empty product names are rejected before any lookup.
    if (DatabaseProductName == null || DatabaseProductName.Length == 0) {
      throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.MetaDataLoader), "ZaldeTix.MetaDataLoader:SNoProductNameFound"));
    }
    // Uses the assembly-qualified runtime type name, so the same product can map to a different
    // dialect for each driver.
    String ConnectionType = GetConnectionType(Connection);
    String DialectType = null;
    String FullDescription = TMetaDataDialectCollection.ProduceKey(DatabaseProductName, ConnectionType);
    String PlainDescription = TMetaDataDialectCollection.ProduceKey(DatabaseProductName, null);
    if (FDialects.Contains(FullDescription)) {
      DialectType = FDialects[FullDescription];
    } else {
      if (FDialects.Contains(PlainDescription)) {
        DialectType = FDialects[PlainDescription];
      }
    }
    if (DialectType == null || DialectType.Length == 0) {
      throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.MetaDataLoader), "ZaldeTix.MetaDataLoader:SNoDialectForProduct"), new Object[]{DatabaseProductName}));
    }
    // Type.GetType needs an assembly-qualified name for types outside the calling and core
    // assemblies. An unresolved name gives null and its own error.
    Type RealType = Type.GetType(DialectType);
    if (RealType == null) {
      throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.MetaDataLoader), "ZaldeTix.MetaDataLoader:SDialectTypeNotFound"), new Object[]{DialectType}));
    }
    // The writer and reader share one context object, so both see the same connection, the same
    // marker settings and the UseAnsiStrings value set last.
    TADOProviderContext AContext = new TADOProviderContext();
    AContext.Connection = Connection;
    AContext.SqlParameterMarker = ParameterMarker;
    AContext.IsMarkerIncludedInParameterName = MarkerIncludedInParameterName;
    // The dialect type needs a public parameterless constructor. A type that does not derive from
    // TDBXMetaDataWriter gives null through the as cast.
    FWriter = Activator.CreateInstance(RealType) as TDBXMetaDataWriter;
    FWriter.Context = AContext;
    TDBXMetaDataReader Reader = FWriter.MetaDataReader;
    Reader.Context = AContext;
    // In the DbConnection path this is the provider's normalized version, which may be null.
    Reader.Version = DatabaseVersion;
    // Runs after the reader exists because it tests the product name the dialect's reader reports,
    // not the name passed in. Only these six names turn the flag on.
    AContext.UseAnsiStrings = (Reader.ProductName == "InterBase" || Reader.ProductName == "Oracle" || Reader.ProductName == "Adaptive Server Anywhere" || Reader.ProductName == "Sybase SQL Server" || Reader.ProductName == "Db2" || Reader.ProductName == "Informix Dynamic Server");
  }
  /// <summary>
  /// Class-reference type passed as Self to the static helpers below. It adds no members.
  /// </summary>
  public class TMetaDataLoaderClass : Elrevia.Delphi.TClass {
  }
  /// <summary>
  /// Reads only the first row of the provider's DataSourceInformation collection. Any exception
  /// raised while querying is kept and attached as the inner exception of the no-product-name
  /// error. The same error is also raised when the table is empty or the name is empty.
  /// </summary>
  internal static String GetProductName(TMetaDataLoaderClass Self, DbConnection Connection, out String Version, out String ParameterMarkerPattern, out String ParameterNamePattern) {
    String retval;
    Exception Error;
    String ProductName;
    Object ParameterMarkerPatternValue;
    Object ParameterNamePatternValue;
    ProductName = null;
    Error = null;
    Version = null;
    ParameterMarkerPattern = null;
    ParameterNamePattern = null;
    try {
      DataTable info = Connection.GetSchema(DbMetaDataCollectionNames.DataSourceInformation);
      if ((info != null ? info.Rows.Count : 0) > 0) {
        // A direct cast, so a DBNull product name throws here and becomes the caught inner error.
        ProductName = (String)info.Rows[0][DbMetaDataColumnNames.DataSourceProductName];
        // The as cast turns DBNull into null instead of throwing.
        Version = info.Rows[0][DbMetaDataColumnNames.DataSourceProductVersionNormalized] as String;
        ParameterMarkerPatternValue = info.Rows[0][DbMetaDataColumnNames.ParameterMarkerPattern];
        ParameterNamePatternValue = info.Rows[0][DbMetaDataColumnNames.ParameterNamePattern];
        // The patterns are copied only when they are not DBNull, so absent patterns stay null.
        if (!Object.Equals(ParameterMarkerPatternValue, DBNull.Value)) ParameterMarkerPattern = (String)ParameterMarkerPatternValue;
        if (!Object.Equals(ParameterNamePatternValue, DBNull.Value)) ParameterNamePattern = (String)ParameterNamePatternValue;
      }
      info.Clear();
    } catch (Exception E) {
      ProductName = null;
      Error = E;
    }
    if (ProductName == null || ProductName.Length == 0) {
      throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.MetaDataLoader), "ZaldeTix.MetaDataLoader:SNoProductNameFound"), Error);
    }
    retval = ProductName;
    return retval;
  }
  internal void FindParameterMarker(String ParameterMarkerPattern, String ParameterNamePattern, out String ParameterMarker, out bool MarkerIncludedInParameterName) {
    ParameterMarker = null;
    MarkerIncludedInParameterName = false;
    Regex P;
    if ((ParameterMarkerPattern != null) && (ParameterMarkerPattern != "?")) {
      P = new Regex(ParameterMarkerPattern);
      if (IsFullMatch(P, "@TABLE_NAME")) {
        ParameterMarker = "@";
      } else {
        if (IsFullMatch(P, ":TABLE_NAME")) {
          ParameterMarker = ":";
        } else {
          if (IsFullMatch(P, "?TABLE_NAME")) {
            ParameterMarker = "?";
          }
        }
      }
      // The name pattern is checked only once a marker was found, so the flag is never true
      // without a marker.
      if ((ParameterMarker != null) && (ParameterNamePattern != null)) {
        P = new Regex(ParameterNamePattern);
        if (IsFullMatch(P, ParameterMarker + "TABLE_NAME")) {
          MarkerIncludedInParameterName = true;
        }
      }
    }
  }
  internal String GetConnectionType(IDbConnection Connection) {
    String retval;
    // Uses the runtime type of the connection, not its declared interface.
    Type T = Connection.GetType();
    retval = T.AssemblyQualifiedName;
    return retval;
  }
  internal bool IsFullMatch(Regex Validator, String Value) {
    bool retval;
    Match M = Validator.Match(Value);
    retval = M.Success && M.Length == Value.Length;
    return retval;
  }
  /// <summary>
  /// This member and the ones after it forward to TObjectHelper for object and class-reference
  /// services.
  /// </summary>
  public void Free() {
    Elrevia.Delphi.TObjectHelper.Free(this);
  }
  public Elrevia.Delphi.TClass ClassType() {
    return Elrevia.Delphi.TObjectHelper.ClassType(this);
  }
  public static string ClassName(TMetaDataLoaderClass Self) {
    return Elrevia.Delphi.TObjectHelper.ClassName(Self);
  }
  public static bool ClassNameIs(TMetaDataLoaderClass Self, string Name) {
    return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }
  public static Elrevia.Delphi.TClass ClassParent(TMetaDataLoaderClass Self) {
    return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
  }
  public static Type ClassInfo(TMetaDataLoaderClass Self) {
    return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
  }
  public static bool InheritsFrom(TMetaDataLoaderClass Self, Elrevia.Delphi.TClass AClass) {
    return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }
  public static System.Reflection.MemberInfo MethodAddress(TMetaDataLoaderClass Self, string AName) {
    return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }
  public static String MethodName(TMetaDataLoaderClass Self, System.Reflection.MemberInfo ACode) {
    return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress(string AName) {
    return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref object Message) {
    Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }
}

/// <summary>
/// Filter property keys, each a constant whose value equals its own name.
/// </summary>
[Elrevia.Delphi.TUnitName("ZaldeTix.MetaDataLoader")]
public class TDBXFilterPropName {
  public const string MetaData = "MetaData";
  public const string IndexName = "IndexName";
  public const string PrimarySchemaName = "PrimarySchemaName";
  public const string CatalogName = "CatalogName";
  public const string SchemaName = "SchemaName";
  public const string PackageName = "PackageName";
  public const string ProcedureType = "ProcedureType";
  public const string PrimaryCatalogName = "PrimaryCatalogName";
  public const string SynonymName = "SynonymName";
  public const string ViewName = "ViewName";
  public const string PrimaryKeyName = "PrimaryKeyName";
  public const string TableType = "TableType";
  public const string PrimaryTableName = "PrimaryTableName";
  public const string ForeignKeyName = "ForeignKeyName";
  public const string ProcedureName = "ProcedureName";
  public const string TableName = "TableName";
  public const string ParameterName = "ParameterName";
  public class TDBXFilterPropNameClass : Elrevia.Delphi.TClass {
  }
  public void Free() {
    Elrevia.Delphi.TObjectHelper.Free(this);
  }
  public Elrevia.Delphi.TClass ClassType() {
    return Elrevia.Delphi.TObjectHelper.ClassType(this);
  }
  public static string ClassName(TDBXFilterPropNameClass Self) {
    return Elrevia.Delphi.TObjectHelper.ClassName(Self);
  }
  public static bool ClassNameIs(TDBXFilterPropNameClass Self, string Name) {
    return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }
  public static Elrevia.Delphi.TClass ClassParent(TDBXFilterPropNameClass Self) {
    return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
  }
  public static Type ClassInfo(TDBXFilterPropNameClass Self) {
    return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
  }
  public static bool InheritsFrom(TDBXFilterPropNameClass Self, Elrevia.Delphi.TClass AClass) {
    return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }
  public static System.Reflection.MemberInfo MethodAddress(TDBXFilterPropNameClass Self, string AName) {
    return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }
  public static String MethodName(TDBXFilterPropNameClass Self, System.Reflection.MemberInfo ACode) {
    return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress(string AName) {
    return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref object Message) {
    Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }
}

} // namespace
