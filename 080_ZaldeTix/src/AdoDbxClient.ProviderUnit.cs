/*
 * Declares schema-table column names, resource-string keys and the provider unit class. That
 * class's static constructor runs the dependent unit class constructors and then Initialize, which
 * sets up schema items and a shared value-type cache. Each type here with a static constructor
 * forces that provider class constructor first, so touching any of them brings the unit up.
 * ParseTableNameFromSql scans a SQL string with TDBXSqlScanner, skips the select list, and reads
 * the first name after the from keyword as either a table or a schema plus a table.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace ZaldeTix
{
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TAdoDbxSchemaTableColumnNames
  {
    /// <summary>
    /// Reading these constants does not trigger the static constructor below, because C# inlines
    /// const values where they are used; only other member access or instantiation does.
    /// </summary>
    public const string DbxDataType = "DbxDataType";
    
    public const string DbxSubType = "DbxSubType";
    
    public const string DbxPrecision = "DbxPrecision";
    
    static TAdoDbxSchemaTableColumnNames()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
  
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public abstract partial class TAdoDbxDataSourceEnumerator : System.Data.Common.DbDataSourceEnumerator
  {
    static TAdoDbxDataSourceEnumerator()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
}

namespace ZaldeTix.Units
{
  /// <summary>
  /// Each key has the form unit name, colon, string name, and is passed with this type to
  /// LoadResString to fetch localized text, as the data source attributes do.
  /// </summary>
  public sealed class AdoDbxClientResStrs
  {
    [TResourceKeyString]
    public const string resDynalink = "ZaldeTix.AdoDbxClientResStrs:resDynalink";
    
    [TResourceKeyString]
    public const string resDriverConfiguration = "ZaldeTix.AdoDbxClientResStrs:resDriverConfiguration";
    
    [TResourceKeyString]
    public const string resDataBase = "ZaldeTix.AdoDbxClientResStrs:resDataBase";
    
    [TResourceKeyString]
    public const string SCommandAlreadyPrepared = "ZaldeTix.AdoDbxClientResStrs:SCommandAlreadyPrepared";
    
    [TResourceKeyString]
    public const string SUnSupported = "ZaldeTix.AdoDbxClientResStrs:SUnSupported";
    
    [TResourceKeyString]
    public const string SInvalidFieldType = "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType";
    
    [TResourceKeyString]
    public const string resDbxDataSourceDescription = "ZaldeTix.AdoDbxClientResStrs:resDbxDataSourceDescription";
    
    [TResourceKeyString]
    public const string resDbxDataSourceDisplayName = "ZaldeTix.AdoDbxClientResStrs:resDbxDataSourceDisplayName";
    
    [TResourceKeyString]
    public const string sStringNotJSON = "ZaldeTix.AdoDbxClientResStrs:sStringNotJSON";
  }
  
  public sealed class AdoDbxClientProvider
  {
    /// <summary>
    /// Thread-static: every thread holds its own copy, and a new thread sees null here and false in
    /// HasCurrentConnectionQuoteInfo until it assigns them.
    /// </summary>
    [ThreadStatic]
    internal static string CurrentConnectionQuoteChar;
    
    [ThreadStatic]
    internal static string CurrentConnectionQuotePrefix;
    
    [ThreadStatic]
    internal static string CurrentConnectionQuoteSuffix;
    
    [ThreadStatic]
    internal static bool HasCurrentConnectionQuoteInfo;
    
    /// <summary>
    /// Runs the class constructors of the units this provider depends on, in the listed order, and
    /// then Initialize, so schema items and the cache exist before the rest of this class is used.
    /// </summary>
    static AdoDbxClientProvider()
    {
      RuntimeHelpers.RunClassConstructor(typeof(AdoDbxClientProvider).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
      // Waits: the Classes unit class is in no built part (019).
      // RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlTimSt).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXSqlScanner).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataUtil).TypeHandle);
      // Waits: the DBXADOReaders unit class is in no built part (005 leaves its file out).
      // RuntimeHelpers.RunClassConstructor(typeof(DBXADOReaders).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
      // Waits: the ADOTypedTableStorage unit class is in no built part (005 leaves its file out).
      // RuntimeHelpers.RunClassConstructor(typeof(ADOTypedTableStorage).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientResStrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonResStrs).TypeHandle);
      Initialize();
    }
    
    /// <summary>
    /// True when Token equals Match or is -1, the value the scan loops below stop on; for example,
    /// Token 7 with Match 2 gives false, and Token -1 with Match 2 gives true.
    /// </summary>
    internal static bool IsTokenOrEnd(int Token, int Match)
    {
      bool Result;
      int matched;
      if (Token != Match)
        if (Token != (-(1)))
          matched = 0;
        else
          matched = 1;
      else
        matched = 1;
      Result = matched != 0;
      return Result;
    }
    
    /// <summary>
    /// Returns an empty SchemaName and TableName when no from keyword is reached before -1; the
    /// first from found outside nested runs decides the result and returns at once.
    /// </summary>
    internal static TTableNames ParseTableNameFromSql(string QuoteChar, string QuotePrefix, string QuoteSuffix, string Sql)
    {
      TTableNames Result = new TTableNames();
      int token;
      TDBXSqlScanner scanner = new TDBXSqlScanner(QuoteChar, QuotePrefix, QuoteSuffix);
      // Ids 1 and 2 are the token codes the switch below matches for these keywords.
      scanner.RegisterId("select", 1);
      scanner.RegisterId("from", 2);
      Result.SchemaName = "";
      Result.TableName = "";
      scanner.Init(Sql);
      token = scanner.NextToken();
      if (token != (-(1)))
        do
          switch (token)
          {
            case 1: 
            {
              token = scanner.NextToken();
              // Consumes the select list up to from or -1. A -6 token starts a nested run counted
              // by depth, where -6 adds one and -7 subtracts one, so a from inside the run is
              // swallowed and cannot end the list.
              while (!IsTokenOrEnd(token, 2))
                if (token == (-(6)))
                {
                  int depth = 1;
                  do
                  {
                    token = scanner.NextToken();
                    if (token == (-(6)))
                      depth++;
                    else if (token == (-(7)))
                      depth--;
                  }
                  while (depth > 0 && token != (-(1)));
                }
                else
                  token = scanner.NextToken();
              // Leaves token on from, so the outer loop runs case 2 next; if token is -1, the loop
              // ends instead.
              break;
            }
            
            case 2: 
            {
              // Skips ahead to the first -2 token, then takes the scanner's Id as the first name.
              do
                token = scanner.NextToken();
              while (!IsTokenOrEnd(token, (-(2))));
              string firstName = scanner.Id;
              token = scanner.NextToken();
              // A following -4 token makes the first name the schema, and the Id after the next
              // token becomes TableName; otherwise the first name is the table and SchemaName
              // stays empty.
              if (token == (-(4)))
                {
                  Result.SchemaName = firstName;
                  scanner.NextToken();
                  Result.TableName = scanner.Id;
                }
              else
                Result.TableName = firstName;
              return Result;
            }
            
            default: 
            {
              token = scanner.NextToken();
              break;
            }
            
          }
        while (token != (-(1)));
      return Result;
    }
    
    /// <summary>
    /// Each call replaces FValueTypesCache with a new empty synchronized Hashtable, dropping
    /// entries from any earlier call; the synchronized wrapper lets concurrent threads share it.
    /// </summary>
    public static void Initialize()
    {
      TAdoDbxConnection.InitSchemaItems();
      TAdoDbxProviderFactory.FValueTypesCache = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
    }
  }
}
