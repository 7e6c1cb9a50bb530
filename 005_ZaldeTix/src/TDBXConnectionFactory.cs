/*
 * Keeps a process-wide registry of driver property sets and named connection property sets, and
 * turns a connection name or property set into an opened connection. Open creates the driver list,
 * the connection list and a context, and then DerivedOpen fills the drivers from the driver
 * registry and lets subclasses load connections. Close frees every stored property object and the
 * context. GetConnection merges connection properties with the driver's defaults, follows any
 * DelegateConnection chain into a linked list of delegate items, and hands that list to a builder
 * that creates and opens the connection. GetConnectionFactory looks for the ini files next to the
 * executable, in the hosted web app folder or through the registry, and otherwise falls back to an
 * in-memory factory, all while holding the driver registry lock.
 */
using Elrevia.Vcl.Registry;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZaldeTix {
  [TUnitName("ZaldeTix.DBXCommon")]
  public partial class TDBXConnectionFactory : IDisposable
  {
   /// <summary>
   /// Formatter created in the constructor and handed to each new context in Open; it outlives
   /// Close and is freed only by Dispose.
   /// </summary>
   internal TDBXFormatter FDBXDefaultFormatter;
   /// <summary>
   /// Process-wide instance returned by GetConnectionFactory; SetConnectionFactory may assign it
   /// only while it is still null.
   /// </summary>
   internal static TDBXConnectionFactory ConnectionFactorySingleton;
   /// <summary>
   /// Driver names, each paired with an owned property object; null until Open, and its being
   /// non-null is what makes a second Open do nothing.
   /// </summary>
   internal TStringList FDrivers;
   /// <summary>
   /// Connection names, each paired with an owned properties item holding that connection's
   /// property set; searched by name in HasConnectionPropertiesItem.
   /// </summary>
   internal TStringList FConnectionProperties;
   /// <summary>
   /// Context used for errors, trace events and trace flags; created in Open and freed in Close, so
   /// the accessors that forward to it need an open factory.
   /// </summary>
   protected TDBXContext FDBXContext;
   /// <summary>
   /// Set once Dispose has run, so that repeated Dispose calls do nothing.
   /// </summary>
   protected internal bool Disposed_;
   static TDBXConnectionFactory()
   {
    // Forces the DBXCommon unit's static constructor to run before any member of this class is
    // used.
    RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
   }
   /// <summary>
   /// Builds an ini-file factory only when at least one of the two files exists. If setting the
   /// file names or Open throws, the exception is swallowed, the half-built factory is freed and
   /// null is returned, so callers must treat null as failure.
   /// </summary>
   [TMethod(4)]
   internal static TDBXConnectionFactory OpenConnectionFactory(MetaClass Self, [In] string DriverFileName, [In] string ConnectionFileName)
   {
    TDBXIniFileConnectionFactory LConnectionFactory;
    TDBXConnectionFactory OpenConnectionFactory;
    if (SysUtils.FileExists(ConnectionFileName) || SysUtils.FileExists(DriverFileName))
    {
      LConnectionFactory = new TDBXIniFileConnectionFactory();
      try
      {
       LConnectionFactory.ConnectionsFile = ConnectionFileName;
       LConnectionFactory.DriversFile = DriverFileName;
       LConnectionFactory.Open();
       OpenConnectionFactory = LConnectionFactory;
       return OpenConnectionFactory;
      }
      catch (Exception Ex)
      {
       // Unwraps non-Exception throws so that CurrentException holds the thrown object while the
       // factory is freed; it is cleared again afterwards.
       object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
       Elrevia.Delphi.Units.System.CurrentException = E;
       LConnectionFactory.Free();
       OpenConnectionFactory = null;
       Elrevia.Delphi.Units.System.CurrentException = null;
       return OpenConnectionFactory;
      }
    }
    else
    {
      OpenConnectionFactory = null;
      return OpenConnectionFactory;
    }
   }
   /// <summary>
   /// Wraps the starting connection in a head item at depth zero and passes it to the recursive
   /// overload. On success that item belongs to the returned chain, so the local is nulled to keep
   /// finally from freeing it; on an exception the head item is freed.
   /// </summary>
   internal TDBXDelegateItem CreateDelegatePath([In] string ConnectionName, TDBXProperties DBXProperties)
   {
    TDBXDelegateItem Result;
    int Depth = 0;
    TDBXDelegateItem DelegateItem = new TDBXDelegateItem();
    try
    {
      DelegateItem.FName = ConnectionName;
      DelegateItem.FProperties = DBXProperties;
      Result = CreateDelegatePath("", Depth, DelegateItem, DBXProperties);
      DelegateItem = null;
    }
    finally
    {
      Elrevia.Delphi.TObjectHelper.Free(DelegateItem);
    }
    return Result;
   }
   /// <summary>
   /// Follows DelegateConnection recursively: each level adds a new item whose FNext is the
   /// previous one, so the returned item is the outermost delegate and the list ends at the
   /// original connection. Example: A delegates to B, and B has no delegate, giving B -&gt; A.
   /// Prefix is never read.
   /// </summary>
   internal TDBXDelegateItem CreateDelegatePath([In] string Prefix, int Depth, TDBXDelegateItem DelegateItem, TDBXProperties DBXProperties)
   {
    TStringList DelegationTrace;
    TDBXDelegateItem LDelegateItem;
    TDBXDelegateItem LNewItem;
    string LConnectionName;
    string LPrefix;
    TDBXProperties LConnectionProperties;
    string LDriverName;
    TDBXProperties LProps;
    // Stops delegation cycles: past 16 levels the names on the chain are collected, outermost
    // first, and reported through the context error with code 22.
    if (Depth > 16)
    {
      DelegationTrace = new TStringList();
      try
      {
       if (DelegateItem != null)
        do
        {
         DelegationTrace.Add(DelegateItem.FName);
         DelegateItem = DelegateItem.FNext;
        }
        while (!(DelegateItem == null));
       FDBXContext.Error(22, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidDelegationDepth"), new object[] { DelegationTrace.DelimitedText }));
      }
      finally
      {
       DelegationTrace.Free();
      }
    }
    // An empty DelegateConnection ends the recursion and returns the current item unchanged.
    LConnectionName = DBXProperties["DelegateConnection"];
    if (string.IsNullOrEmpty(LConnectionName))
     LDelegateItem = DelegateItem;
    else
    {
      // Delegate properties may be embedded under the delegate's name as a prefix; with
      // DelegateConnection=Pool, a key Pool.DriverName=X is copied as DriverName=X.
      LPrefix = LConnectionName + ".";
      LDriverName = DBXProperties[LPrefix + "DriverName"];
      if (!string.IsNullOrEmpty(LDriverName))
      {
       LConnectionProperties = new TDBXProperties();
       try
       {
        // Only dotted keys are copied: keys starting with the prefix lose it, other dotted keys
        // are kept whole, and undotted keys of the outer connection are dropped. Pos is 1-based,
        // so a result of 1 means the name starts with the prefix.
        int LPrefixLength = LPrefix.Length;
        int LCount = DBXProperties.Properties.Count;
        for (int i = 0; i < LCount; i++)
        {
         string LName = DBXProperties.Properties.get_Names(i);
         string LValue = DBXProperties.FProperties.get_ValueFromIndex(i);
         if (Elrevia.Delphi.Units.System.Pos(".", LName) > 0)
         {
          if (Elrevia.Delphi.Units.System.Pos(LPrefix, LName) == 1)
           LConnectionProperties.Add(LName.Substring(LPrefixLength), LValue);
          else
           LConnectionProperties.Add(LName, LValue);
         }
        }
        // CombineDriverProperties returns a new object, so the temporary set can be freed in
        // finally.
        LProps = CombineDriverProperties(LConnectionProperties);
       }
       finally
       {
        LConnectionProperties.Free();
       }
      }
      else
      {
       // Without an embedded DriverName the delegate is treated as a named connection;
       // GetConnectionProperties reports an unknown name through the context error.
       LProps = CombineDriverProperties(GetConnectionProperties(LConnectionName));
      }
      LNewItem = new TDBXDelegateItem();
      try
      {
       LNewItem.FNext = DelegateItem;
       LNewItem.FName = LConnectionName;
       LNewItem.FProperties = LProps;
       // The new item becomes the chain head, and its merged properties are the set searched for
       // the next DelegateConnection.
       LDelegateItem = CreateDelegatePath("", Depth + 1, LNewItem, LNewItem.FProperties);
       LNewItem = null;
      }
      finally
      {
       Elrevia.Delphi.TObjectHelper.Free(LNewItem);
      }
    }
    return LDelegateItem;
   }
   /// <summary>
   /// Returns null for an unknown name instead of raising, unlike GetConnectionPropertiesItem.
   /// </summary>
   internal TDBXPropertiesItem HasConnectionPropertiesItem([In] string ConnectionName)
   {
    TDBXPropertiesItem HasConnectionPropertiesItem;
    int Index = FConnectionProperties.IndexOf(ConnectionName);
    if (Index < 0)
     HasConnectionPropertiesItem = null;
    else
     HasConnectionPropertiesItem = FConnectionProperties.get_Objects(Index) as TDBXPropertiesItem;
    return HasConnectionPropertiesItem;
   }
   internal TDBXPropertiesItem GetConnectionPropertiesItem([In] string ConnectionName)
   {
    TDBXPropertiesItem LConProps = HasConnectionPropertiesItem(ConnectionName);
    // Unknown names are reported through the context error with code 29.
    if (LConProps == null)
     FDBXContext.Error(29, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidArgument"), new object[] { ConnectionName }));
    return LConProps;
   }
   /// <summary>
   /// Builds a new property set that the caller owns. Connection values go in first; values from
   /// the named connection and then from the driver are added only for keys not yet present, so
   /// earlier sources win. Example: a set with ConnectionName=Main and no DriverName takes
   /// DriverName from Main's stored properties, then fills any remaining keys from that driver's
   /// defaults. The copy gets the same component owner as the input.
   /// </summary>
   internal TDBXProperties CombineDriverProperties(TDBXProperties ConProperties)
   {
    TDBXProperties CombineDriverProperties = new TDBXProperties();
    CombineDriverProperties.AddProperties(ConProperties.FProperties);
    TDBXProperties DriverProps;
    string LDriverName = ConProperties["DriverName"];
    if (string.IsNullOrEmpty(LDriverName))
    {
      string LConnectionName = ConProperties["ConnectionName"];
      if (!string.IsNullOrEmpty(LConnectionName))
      {
       TDBXProperties LConProps = HasConnectionProperties(LConnectionName);
       if (LConProps != null)
       {
        CombineDriverProperties.AddUniqueProperties(LConProps.FProperties);
        // DriverName is read again from the merged set, since it may now come from the named
        // connection.
        LDriverName = CombineDriverProperties["DriverName"];
       }
      }
    }
    if (!string.IsNullOrEmpty(LDriverName))
    {
      DriverProps = HasDriverProperties(LDriverName);
      if (DriverProps != null)
       CombineDriverProperties.AddUniqueProperties(DriverProps.FProperties);
    }
    CombineDriverProperties.SetComponentOwner((System.ComponentModel.Component)(object)ConProperties.GetOwner());
    return CombineDriverProperties;
   }
   internal TDBXDelegateDriver GetDriver([In] string DriverName, TDBXProperties DriverProperties)
   {
    // Looks the driver up in the global registry with the given properties and this factory's
    // context, and wraps the result in a delegate driver.
    TDBXDelegateDriver GetDriver = new TDBXDelegateDriver(TDBXDriverRegistry.DBXDriverRegistry.GetDriver(new TDBXDriverDef{FDriverName = DriverName, FDriverProperties = DriverProperties, FDBXContext = FDBXContext}));
    return GetDriver;
   }
   internal string getDriverName(TDBXProperties ConnectionProperties)
   {
    string getDriverName = ConnectionProperties["DriverName"];
    return getDriverName;
   }
   /// <summary>
   /// Opens a connection from a property set alone: the properties are merged with driver defaults,
   /// the delegate chain is built, and user name and password are taken from the merged set. If
   /// creation or Open throws, finally frees the partly built connection as well as the builder.
   /// </summary>
   internal TDBXConnection GetConnection([In] TDBXContext DBXContext, [In] TDBXProperties ConnectionProperties)
   {
    TDBXProperties LDriverProps = CombineDriverProperties(ConnectionProperties);
    TDBXDelegateItem path = CreateDelegatePath("", LDriverProps);
    TDBXConnectionBuilder Builder = new TDBXConnectionBuilder();
    TDBXConnection Conn = null;
    TDBXConnection Result;
    try
    {
      Builder.FDelegatePath = path;
      Builder.FConnectionFactory = this;
      // The builder gets its own context built from the caller's context rather than sharing it.
      Builder.FDBXContext = new TDBXContext(DBXContext);
      Builder.FInputConnectionName = LDriverProps["ConnectionName"];
      Builder.FInputConnectionProperties = ConnectionProperties;
      Builder.FInputUserName = LDriverProps["User_Name"];
      Builder.FInputPassword = LDriverProps["Password"];
      Conn = Builder.CreateConnection();
      Conn.Open();
      Result = Conn;
      // Clearing the local hands ownership to the caller, so finally frees the connection only on
      // failure.
      Conn = null;
    }
    finally
    {
      Elrevia.Delphi.TObjectHelper.Free(Conn);
      Builder.Free();
    }
    return Result;
   }
   /// <summary>
   /// Opens a stored connection by name; an unknown name is reported through the context error. A
   /// non-empty UserName or Password overwrites the merged value, while empty arguments keep the
   /// stored ones.
   /// </summary>
   internal TDBXConnection GetConnection([In] TDBXContext DBXContext, [In] string ConnectionName, [In] string UserName, [In] string Password)
   {
    TDBXPropertiesItem LConItem = GetConnectionPropertiesItem(ConnectionName);
    TDBXProperties ConProps = LConItem.FProperties;
    TDBXProperties LDriverProps = CombineDriverProperties(ConProps);
    // The delegate path is built from the merged set before the credentials are written into it.
    TDBXDelegateItem path = CreateDelegatePath("", LDriverProps);
    if (!string.IsNullOrEmpty(UserName) || !string.IsNullOrEmpty(Password))
    {
      if (!string.IsNullOrEmpty(UserName))
       LDriverProps["User_Name"] = UserName;
      if (!string.IsNullOrEmpty(Password))
       LDriverProps["Password"] = Password;
    }
    TDBXConnectionBuilder Builder = new TDBXConnectionBuilder();
    TDBXConnection Conn = null;
    TDBXConnection Result;
    try
    {
      Builder.FDelegatePath = path;
      Builder.FConnectionFactory = this;
      Builder.FDBXContext = new TDBXContext(DBXContext);
      Builder.FInputConnectionName = ConnectionName;
      Builder.FInputConnectionProperties = ConProps;
      Builder.FInputUserName = LDriverProps["User_Name"];
      Builder.FInputPassword = LDriverProps["Password"];
      Conn = Builder.CreateConnection();
      Conn.Open();
      Result = Conn;
      Conn = null;
    }
    finally
    {
      Elrevia.Delphi.TObjectHelper.Free(Conn);
      Builder.Free();
    }
    return Result;
   }
   /// <summary>
   /// These protected accessors forward straight to the context; subclasses may override them, and
   /// the synchronized public accessors call them.
   /// </summary>
   protected internal virtual TDBXTraceEvent GetTraceInfoEvent()
   {
    TDBXTraceEvent LEvt = FDBXContext.get_OnTrace();
    return LEvt;
   }
   protected internal virtual void SetTraceInfoEvent([In] TDBXTraceEvent TraceInfoEvent)
   {
    FDBXContext.set_OnTrace(TraceInfoEvent);
   }
   protected internal virtual TDBXErrorEvent GetErrorEvent()
   {
    TDBXErrorEvent LEvt = FDBXContext.get_OnError();
    return LEvt;
   }
   protected internal virtual void SetErrorEvent([In] TDBXErrorEvent ErrorEvent)
   {
    FDBXContext.set_OnError(ErrorEvent);
   }
   protected internal virtual int GetTraceFlags()
   {
    int GetTraceFlags = FDBXContext.TraceFlags;
    return GetTraceFlags;
   }
   protected internal virtual void SetTraceFlags([In] int TraceFlags)
   {
    FDBXContext.TraceFlags = TraceFlags;
   }
   /// <summary>
   /// Refreshes driver entries from the registry's class names. A new name stores a clone of the
   /// driver's own properties, or is skipped if the driver reports none. An existing name first
   /// hands a clone of the stored properties to the driver, frees the old entry, then stores a
   /// clone of what the driver now reports. Each temporary driver is freed even on error.
   /// </summary>
   protected internal virtual void LoadDrivers()
   {
    TStringList LList = new TStringList();
    try
    {
      // Add any new registered drivers
      TDBXDriverRegistry.DBXDriverRegistry.GetRegisteredDriverClassNames(LList);
      int LLast = LList.Count - 1;
      for (int i = 0; i <= LLast; i++)
      {
       int Index = FDrivers.IndexOf(LList.get_Strings(i));
       TDBXDriver Driver = GetDriver(LList.get_Strings(i));
       try
       {
        TDBXProperties Properties;
        if (Index < 0)
        {
         Properties = Driver.GetDriverProperties();
         if (Properties != null)
          FDrivers.AddObject(LList.get_Strings(i), Properties.Clone());
        }
        else
        {
         Properties = FDrivers.get_Objects(Index) as TDBXProperties;
         Driver.FDriverProperties = Properties.Clone();
         TObjectHelper.Free(FDrivers.get_Objects(Index));
         FDrivers.Delete(Index);
         FDrivers.AddObject(LList.get_Strings(i), Driver.GetDriverProperties().Clone());
        }
       }
       finally
       {
        object LDriverObj = Driver;
        SysUtils.FreeAndNil(ref LDriverObj);
        Driver = LDriverObj as TDBXDriver;
       }
      }
    }
    finally
    {
      LList.Free();
    }
   }
   /// <summary>
   /// Does nothing here; since DerivedOpen runs it after LoadDrivers, an override can rely on the
   /// driver list being filled.
   /// </summary>
   protected internal virtual void LoadConnections()
   {
    
   }
   /// <summary>
   /// Called by Open once the lists and the context exist.
   /// </summary>
   protected internal virtual void DerivedOpen()
   {
    LoadDrivers();
    LoadConnections();
   }
   /// <summary>
   /// Called at the end of Close, after the lists and the context are freed.
   /// </summary>
   protected internal virtual void DerivedClose()
   {
    
   }  
   public TDBXConnectionFactory()
   {
    FDBXDefaultFormatter = new TDBXDefaultFormatter();
   }
   /// <summary>
   /// Closes the factory and then frees the default formatter, once only; Close has already freed
   /// the context that referred to it.
   /// </summary>
   [TIdentifier("Destroy")]
   public virtual void Dispose()
   {
    if (!(Disposed_)){
     Close();
     object LFormatter = FDBXDefaultFormatter;
     SysUtils.FreeAndNil(ref LFormatter);
     FDBXDefaultFormatter = LFormatter as TDBXFormatter;
     Disposed_=true;
    }
   }
   /// <summary>
   /// Open does nothing while FDrivers exists. If DerivedOpen throws, Close runs in finally, which
   /// frees and nulls the lists and the context so a later Open can retry; the exception still
   /// propagates.
   /// </summary>
   public virtual void Open()
   {
    if (FDrivers == null)
    {
      bool Success = false;
      try
      {
       FDrivers = new TStringList();
       FConnectionProperties = new TStringList();
       FDBXContext = new TDBXContext();
       FDBXContext.FDBXFormatter = FDBXDefaultFormatter;
       DerivedOpen();
       Success = true;
      }
      finally
      {
       if (!Success)
        Close();
      }
    }
   }
   /// <summary>
   /// Frees each stored property object before its list, and copes with a partial Open because each
   /// list is checked for null. Afterwards FDrivers is null, so the next Open rebuilds everything.
   /// </summary>
   public virtual void Close()
   {
    if (FDrivers != null)
    {
      int LLast = FDrivers.Count - 1;
      for (int i = 0; i <= LLast; i++)
       TObjectHelper.Free(FDrivers.get_Objects(i));
      object LDrivers = FDrivers;
      SysUtils.FreeAndNil(ref LDrivers);
      FDrivers = LDrivers as TStringList;
    }
    if (FConnectionProperties != null)
    {
      int LLast = FConnectionProperties.Count - 1;
      for (int i = 0; i <= LLast; i++)
       TObjectHelper.Free(FConnectionProperties.get_Objects(i));
      object LConnections = FConnectionProperties;
      SysUtils.FreeAndNil(ref LConnections);
      FConnectionProperties = LConnections as TStringList;
    }
    object LContext = FDBXContext;
    SysUtils.FreeAndNil(ref LContext);
    FDBXContext = LContext as TDBXContext;
    DerivedClose();
   }
   /// <summary>
   /// Appends connection names without clearing Items; requires Open first.
   /// </summary>
   public void GetConnectionItems(TStrings Items)
   {
    int LLast = FConnectionProperties.Count - 1;
    for (int i = 0; i <= LLast; i++)
     Items.Add(FConnectionProperties.get_Strings(i));
   }
   public void GetRegisteredDriverNames(TStringList DriverNames)
   {
    TDBXDriverRegistry.DBXDriverRegistry.GetRegisteredDriverNames(DriverNames);
   }
   /// <summary>
   /// Replaces the contents of Items with the driver names.
   /// </summary>
   public void GetDriverNames(TStrings Items)
   {
    Items.Clear();
    Items.AddStrings(FDrivers);
   }
   public TDBXProperties HasConnectionProperties([In] string ConnectionName)
   {
    TDBXProperties HasConnectionProperties;
    TDBXPropertiesItem LItem = HasConnectionPropertiesItem(ConnectionName);
    if (LItem == null)
     HasConnectionProperties = null;
    else
     HasConnectionProperties = LItem.FProperties;
    return HasConnectionProperties;
   }
   public TDBXProperties GetConnectionProperties([In] string ConnectionName)
   {
    TDBXProperties GetConnectionProperties = GetConnectionPropertiesItem(ConnectionName).FProperties;
    return GetConnectionProperties;
   }
   /// <summary>
   /// Same as HasDriverProperties: returns null for an unknown driver rather than raising.
   /// </summary>
   public TDBXProperties GetDriverProperties([In] string DriverName)
   {
    TDBXProperties GetDriverProperties = HasDriverProperties(DriverName);
    return GetDriverProperties;
   }
   public TDBXProperties HasDriverProperties([In] string DriverName)
   {
    TDBXProperties HasDriverProperties;
    int Index = FDrivers.IndexOf(DriverName);
    if (Index < 0)
     HasDriverProperties = null;
    else
     HasDriverProperties = FDrivers.get_Objects(Index) as TDBXProperties;
    return HasDriverProperties;
   }
   /// <summary>
   /// Passes the stored properties, or null for an unknown name, to the registry lookup.
   /// </summary>
   public TDBXDriver GetDriver([In] string DriverName)
   {
    TDBXDriver Result = GetDriver(DriverName, HasDriverProperties(DriverName));
    return Result;
   }
   /// <summary>
   /// Takes the driver from the connection's own DriverName only; unlike CombineDriverProperties,
   /// it does not follow ConnectionName.
   /// </summary>
   public TDBXDelegateDriver GetConnectionDriver([In] string ConnectionName)
   {
    TDBXDelegateDriver GetConnectionDriver;
    TDBXProperties ConnectionProperties = GetConnectionProperties(ConnectionName);
    string DriverName = getDriverName(ConnectionProperties);
    GetConnectionDriver = GetDriver(DriverName, GetDriverProperties(DriverName));
    return GetConnectionDriver;
   }
   /// <summary>
   /// The public overloads use the factory's own context as the parent of the builder's context.
   /// </summary>
   public TDBXConnection GetConnection([In] string ConnectionName, [In] string UserName, [In] string Password)
   {
    TDBXConnection Result = GetConnection(FDBXContext, ConnectionName, UserName, Password);
    return Result;
   }
   public TDBXConnection GetConnection(TDBXProperties ConnectionProperties)
   {
    TDBXConnection Result = GetConnection(FDBXContext, ConnectionProperties);
    return Result;
   }
   /// <summary>
   /// Succeeds only while no instance is installed; any later call throws, including after
   /// GetConnectionFactory has created the default instance.
   /// </summary>
   public static void SetConnectionFactory([In] TDBXConnectionFactory ConnectionFactory)
   {
    if (ConnectionFactorySingleton != null)
     throw new TDBXError(29, Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSetSingletonOnce"));
    ConnectionFactorySingleton = ConnectionFactory;
   }
   /// <summary>
   /// Scratch state passed by reference through the probe methods, so each probe can overwrite the
   /// candidate file names and the folder used in the failure message.
   /// </summary>
   struct LocalFileNames
   {
    public string DriverFileName;
    public string ConnectionFileName;
    public string AppDir;
   }
   /// <summary>
   /// Success depends only on the driver file existing; the connection file is not checked here.
   /// </summary>
   static bool CheckDirectory([In, Out] ref LocalFileNames LFileNames)
   {
    bool Result;
    if (!string.IsNullOrEmpty(LFileNames.DriverFileName) && SysUtils.FileExists(LFileNames.DriverFileName))
     Result = true;
    else
     Result = false;
    return Result;
   }
   /// <summary>
   /// Reads both file names from a fixed key under the given root; if the key cannot be opened, the
   /// names left by earlier probes stay as they are and are checked again.
   /// </summary>
   static bool CheckRegistry([In, Out] ref LocalFileNames LFileNames, [In] nint RegRootKey)
   {
    TRegistry LRegistry = new TRegistry();
    try
    {
      LRegistry.RootKey = (uint)RegRootKey;
      if (LRegistry.OpenKeyReadOnly("\\Software\\Branetec\\QUAVABEX\\9.0\\dbExpress"))
      {
       LFileNames.DriverFileName = LRegistry.ReadString("Driver Registry File");
       LFileNames.ConnectionFileName = LRegistry.ReadString("Connection Registry File");
      }
    }
    finally
    {
      LRegistry.Free();
    }
    bool Result = CheckDirectory(ref LFileNames);
    return Result;
   }
   /// <summary>
   /// ParamStr(0) is the executable path; both ini files are expected in its folder, joined with a
   /// forward slash.
   /// </summary>
   static bool CheckExeDirectory([In, Out] ref LocalFileNames LFileNames)
   {
    bool Result;
    string ExePath = Elrevia.Delphi.Units.System.ParamStr(0);
    if (!string.IsNullOrEmpty(ExePath))
    {
      LFileNames.AppDir = SysUtils.ExtractFileDir(ExePath);
      LFileNames.DriverFileName = LFileNames.AppDir + "/" + "dbxdrivers.ini";
      LFileNames.ConnectionFileName = LFileNames.AppDir + "/" + "dbxconnections.ini";
    }
    Result = CheckDirectory(ref LFileNames);
    return Result;
   }
   /// <summary>
   /// Applies only when running in the hosted web environment, and then looks for the ini files in
   /// the application's root path.
   /// </summary>
   static bool CheckDefaultFilesOnWeb([In, Out] ref LocalFileNames LFileNames)
   {
    bool Result = false;
    if (System.Web.Hosting.HostingEnvironment.IsHosted)
    {
      LFileNames.AppDir = System.Web.HttpRuntime.AppDomainAppPath;
      LFileNames.DriverFileName = LFileNames.AppDir + "/" + "dbxdrivers.ini";
      LFileNames.ConnectionFileName = LFileNames.AppDir + "/" + "dbxconnections.ini";
      Result = CheckDirectory(ref LFileNames);
    }
    return Result;
   }

   /// <summary>
   /// Returns the shared factory, creating it on first use under the driver registry lock so that
   /// concurrent callers build one instance. Probes run in order and stop at the first success: the
   /// executable folder, the web app folder, then the registry under two roots. If no probe finds a
   /// driver file or opening fails, an in-memory factory is opened instead. An existing instance is
   /// opened again, which does nothing while it is still open.
   /// </summary>
   public static TDBXConnectionFactory GetConnectionFactory()
   {
    LocalFileNames LFileNames = default(LocalFileNames);
    TDBXConnectionFactory GetConnectionFactory = null;
    TDBXDriverRegistry.DBXDriverRegistry.FDrivers.LockList();
    try
    {
      if (ConnectionFactorySingleton == null)
      {
       LFileNames.DriverFileName = "";
       LFileNames.ConnectionFileName = "";
       if (CheckExeDirectory(ref LFileNames) || CheckDefaultFilesOnWeb(ref LFileNames) || CheckRegistry(ref LFileNames, (nint)unchecked((int)0x80000001)) || CheckRegistry(ref LFileNames, (nint)unchecked((int)0x80000002)))
       {
        ConnectionFactorySingleton = OpenConnectionFactory(null, LFileNames.DriverFileName, LFileNames.ConnectionFileName);
       }
       if (ConnectionFactorySingleton == null)
       {
        ConnectionFactorySingleton = new TDBXMemoryConnectionFactory();
        ConnectionFactorySingleton.Open();
       }
       // Reached only if the fallback yields null; the message names the probed folder and the
       // registry key.
       if (ConnectionFactorySingleton == null)
        throw new TDBXError(22, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SConnectionFactoryInitFailed"), new object[] { LFileNames.AppDir, "\\Software\\Branetec\\QUAVABEX\\9.0\\dbExpress" }));
      }
      else
       ConnectionFactorySingleton.Open();
      GetConnectionFactory = ConnectionFactorySingleton;
    }
    finally
    {
      TDBXDriverRegistry.DBXDriverRegistry.FDrivers.UnlockList();
    }
    return GetConnectionFactory;
   }
   /// <summary>
   /// Synchronized locks on this instance, so event accessors run one at a time per factory.
   /// </summary>
   [MethodImpl(MethodImplOptions.Synchronized)]
   public TDBXErrorEvent get_OnError()
   {
    TDBXErrorEvent get_OnError = GetErrorEvent();
    return get_OnError;
   }
   [MethodImpl(MethodImplOptions.Synchronized)]
   public void set_OnError([In] TDBXErrorEvent ErrorEvent)
   {
    SetErrorEvent(ErrorEvent);
   }
   /// <summary>
   /// Adding a handler replaces the single handler stored in the context rather than chaining
   /// handlers.
   /// </summary>
   [Browsable(false)]
   public event TDBXErrorEvent OnError
   {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
     this.set_OnError(value);
    }
    remove
    {
    }
   }
   [MethodImpl(MethodImplOptions.Synchronized)]
   public TDBXTraceEvent get_OnTrace()
   {
    TDBXTraceEvent get_OnTrace = GetTraceInfoEvent();
    return get_OnTrace;
   }
   [MethodImpl(MethodImplOptions.Synchronized)]
   public void set_OnTrace([In] TDBXTraceEvent TraceInfoEvent)
   {
    SetTraceInfoEvent(TraceInfoEvent);
   }
   [Browsable(false)]
   public event TDBXTraceEvent OnTrace
   {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
     this.set_OnTrace(value);
    }
    remove
    {
    }
   }
   /// <summary>
   /// Reads and writes the context's flags, so the factory must be open.
   /// </summary>
   [Browsable(false)]
   public int TraceFlags
   {
    get
    {
     int result = GetTraceFlags();
     return result;
    }
    [param: In]
    set
    {
     SetTraceFlags(value);
    }
   }
   /// <summary>
   /// A new formatter reaches only contexts created by later Open calls; the current context keeps
   /// the one it was given, and Dispose frees whichever is set.
   /// </summary>
   [Browsable(false)]
   public TDBXFormatter DBXFormatter
   {
    get
    {
     TDBXFormatter result = FDBXDefaultFormatter;
     return result;
    }
    set
    {
     FDBXDefaultFormatter = value;
    }
   }
   /// <summary>
   /// Free and the class-level helpers below delegate to TObjectHelper, which supplies the Delphi
   /// object methods for this class.
   /// </summary>
   public void Free()
   {
    TObjectHelper.Free(this);
   }
   [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
   public Elrevia.Delphi.ClassReference ClassType()
   {
    Elrevia.Delphi.ClassReference result = TObjectHelper.ClassType(this);
    return result;
   }
   /// <summary>
   /// The static class methods take the metaclass as Self and cast it to a class reference before
   /// delegating.
   /// </summary>
   [TMethod(4)]
   public static string ClassName(MetaClass Self)
   {
    string result = TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
    return result;
   }
   [TMethod(4)]
   public static bool ClassNameIs(MetaClass Self, [In] string Name)
   {
    bool result = TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
    return result;
   }
   [TMethod(4)]
   [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
   public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
   {
    Elrevia.Delphi.ClassReference result = TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
    return result;
   }
   [TMethod(4)]
   public static Type ClassInfo(MetaClass Self)
   {
    Type result = TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
    return result;
   }
   [TMethod(4)]
   public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
   {
    bool result = TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
    return result;
   }
   [TMethod(4)]
   public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
   {
    MemberInfo result = TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
    return result;
   }
   [TMethod(4)]
   public static string MethodName(MetaClass Self, MemberInfo ACode)
   {
    string result = TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
    return result;
   }
   public object FieldAddress([In] string AName)
   {
    object result = TObjectHelper.FieldAddress(this, AName);
    return result;
   }
   public void Dispatch(ref object Message)
   {
    TObjectHelper.Dispatch(this, ref Message);
   }
  }
}
