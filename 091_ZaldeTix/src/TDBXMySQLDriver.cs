/*
 * Registers the MySQL variant of the dynalink driver stack. TDBXMySQLDriver only forwards
 * construction to its base. TDBXMySQLProperties keeps every connection setting as a string under a
 * fixed key and seeds defaults for the loaders, libraries and placeholder credentials. An ADO.NET
 * provider factory and connection let callers reach MySQL through DbConnection. Each static
 * constructor forces the matching unit type's initializer to run before the class is first used,
 * and the factory's shared instance hands out connections that point back to it.
 */
using System;
using ZaldeTix.Units;
using RuntimeHelpers = System.Runtime.CompilerServices.RuntimeHelpers;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Data.Common;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DbxMySql")]
    public partial class TDBXMySQLDriver : TDBXDynalinkDriverManaged
    {
        /// <summary>
        /// Forces DbxMySql's type initializer to run before any driver member is touched;
        /// RunClassConstructor does nothing for a type whose initializer has already run, so
        /// repeated calls are harmless.
        /// </summary>
        static TDBXMySQLDriver()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxMySql).TypeHandle);
        }

        /// <summary>
        /// Wraps a native driver that is already loaded: the handle and method table go straight to
        /// the base unchanged.
        /// </summary>
        public TDBXMySQLDriver(TDBXDriver Driver, IntPtr DriverHandle, TDBXMethodTable MethodTable) : 
            base(Driver, DriverHandle, MethodTable)
        {
        }

        /// <summary>
        /// Builds the driver from a definition and a loader value of the aliased type, with no
        /// MySQL-specific setup added here.
        /// </summary>
        public TDBXMySQLDriver(TDBXDriverDef DBXDriverDef, [TAliasType(typeof(ZaldeTix.TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader) :
            base(DBXDriverDef, DBXDriverLoader)
        {
        }

        /// <summary>
        /// Same as the two-argument form, but also hands an existing property set to the base.
        /// </summary>
        public TDBXMySQLDriver(TDBXDriverDef DBXDriverDef, [TAliasType(typeof(ZaldeTix.TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader, TDBXProperties DriverProps) :
            base(DBXDriverDef, DBXDriverLoader, DriverProps)
        {
        }

        public TDBXMySQLDriver()
        {
        }
    }

    [TUnitName("ZaldeTix.DbxMySql")]
    public class TDBXMySQLProperties : TDBXProperties
    {
        /// <summary>
        /// Key for the server character set, shared by the getter, the setter and the constructor's
        /// default so the three read and write the same entry.
        /// </summary>
        internal const string StrServerCharSet = "ServerCharSet";

        /// <summary>
        /// Each string getter returns the raw text stored under its key through the base indexer,
        /// with no conversion.
        /// </summary>
        internal string GetHostName()
        {
            string Result = base["HostName"];
            return Result;
        }

        internal string GetPassword()
        {
            string Result = base["Password"];
            return Result;
        }

        internal string GetUserName()
        {
            string Result = base["User_Name"];
            return Result;
        }

        /// <summary>
        /// Parses MaxBlobSize with -1 as the fallback: "65536" gives 65536, while non-numeric text
        /// such as "abc" also gives -1, the same value the constructor seeds.
        /// </summary>
        internal int GetBlobSize()
        {
            int Result = SysUtils.StrToIntDef(base["MaxBlobSize"], -1);
            return Result;
        }

        internal string GetDatabase()
        {
            string Result = base["Database"];
            return Result;
        }

        /// <summary>
        /// Falls back to false when the stored text is not a recognised boolean, which matches the
        /// seeded "False".
        /// </summary>
        internal bool GetCompressed()
        {
            bool Result = SysUtils.StrToBoolDef(base["Compressed"], false);
            return Result;
        }

        internal bool GetEncrypted()
        {
            bool Result = SysUtils.StrToBoolDef(base["Encrypted"], false);
            return Result;
        }

        internal string GetServerCharSet()
        {
            string Result = base[StrServerCharSet];
            return Result;
        }

        /// <summary>
        /// The setters write back through the same keys and convert non-string values to text, so
        /// the getters can parse them again.
        /// </summary>
        internal void SetServerCharSet([In] string Value)
        {
            base[StrServerCharSet] = Value;
        }

        /// <summary>
        /// Passing true to BoolToStr asks for the word form ("True"/"False") rather than a numeric
        /// one, which matches the seeded default.
        /// </summary>
        internal void SetCompressed([In] bool Value)
        {
            base["Compressed"] = SysUtils.BoolToStr(Value, true);
        }

        internal void SetEncrypted([In] bool Value)
        {
            base["Encrypted"] = SysUtils.BoolToStr(Value, true);
        }

        internal void SetDatabase([In] string Value)
        {
            base["Database"] = Value;
        }

        internal void SetHostName([In] string Value)
        {
            base["HostName"] = Value;
        }

        internal void SetPassword([In] string Value)
        {
            base["Password"] = Value;
        }

        internal void SetUserName([In] string Value)
        {
            base["User_Name"] = Value;
        }

        /// <summary>
        /// Stores the integer as decimal text, so 1024 becomes "1024"; storing -1 restores the
        /// value GetBlobSize uses as its fallback.
        /// </summary>
        internal void SetBlobSize([In] int Value)
        {
            base["MaxBlobSize"] = SysUtils.IntToStr(Value);
        }

        /// <summary>
        /// Seeds every key this class reads, plus the loader, library and vendor-library entries
        /// for each platform key; host, database and credentials start as placeholder text to be
        /// overwritten.
        /// </summary>
        public TDBXMySQLProperties(TDBXContext DBXContext) : base(DBXContext)
        {
            base["DriverUnit"] = "DBXMySql";
            base["DriverPackageLoader"] = "TDBXDynalinkDriverLoader,DBXMySQLDriver170.bpl";
            // The assembly-qualified loader names end with a public key token that the platform
            // helper supplies at construction time.
            base["DriverAssemblyLoader"] = "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            base["MetaDataPackageLoader"] = "TDBXMySqlMetaDataCommandFactory,DbxMySQLDriver170.bpl";
            base["MetaDataAssemblyLoader"] = "ZaldeTix.TDBXMySqlMetaDataCommandFactory,ZaldeTix.DbxMySQLDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            base["GetDriverFunc"] = "getSQLDriverMYSQL";
            base["LibraryName"] = "dbxmys.dll";
            base["LibraryNameOsx"] = "libsqlmys.dylib";
            base["VendorLib"] = "libmysql.dll";
            base["VendorLibWin64"] = "libmysql.dll";
            base["VendorLibOsx"] = "libmysqlclient.dylib";
            base["HostName"] = "ServerName";
            base["Database"] = "DBNAME";
            // Property names and stored keys differ in places: UserName is kept under "User_Name"
            // and BlobSize under "MaxBlobSize".
            base["User_Name"] = "user";
            base["Password"] = "password";
            base["MaxBlobSize"] = "-1";
            base["ErrorResourceFile"] = "";
            base[StrServerCharSet] = "";
            base["LocaleCode"] = "0000";
            base["Compressed"] = "False";
            base["Encrypted"] = "False";
        }

        /// <summary>
        /// Seeds no keys, unlike the constructor that takes a context.
        /// </summary>
        public TDBXMySQLProperties()
        {
        }

        /// <summary>
        /// Browsable(true) lets these typed wrappers show in property grids; each one routes to its
        /// Get/Set pair.
        /// </summary>
        [Browsable(true)]
        public string HostName { get { string Result = GetHostName(); return Result; } [param: In] set { SetHostName(value); } }

        [Browsable(true)]
        public string UserName { get { string Result = GetUserName(); return Result; } [param: In] set { SetUserName(value); } }

        [Browsable(true)]
        public string Password { get { string Result = GetPassword(); return Result; } [param: In] set { SetPassword(value); } }

        [Browsable(true)]
        public string Database { get { string Result = GetDatabase(); return Result; } [param: In] set { SetDatabase(value); } }

        [Browsable(true)]
        public int BlobSize { get { int Result = GetBlobSize(); return Result; } [param: In] set { SetBlobSize(value); } }

        [Browsable(true)]
        public bool Compressed { get { bool Result = GetCompressed(); return Result; } [param: In] set { SetCompressed(value); } }

        [Browsable(true)]
        public bool Encrypted { get { bool Result = GetEncrypted(); return Result; } [param: In] set { SetEncrypted(value); } }

        [Browsable(true)]
        public string ServerCharSet { get { string Result = GetServerCharSet(); return Result; } [param: In] set { SetServerCharSet(value); } }

        /// <summary>
        /// Runs DbxMySql's unit initializer before first use, as the driver class does.
        /// </summary>
        static TDBXMySQLProperties()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxMySql).TypeHandle);
        }
    }

    [TUnitName("ZaldeTix.AdoDbxMySqlClientProvider")]
    public class TAdoDbxMySQLProviderFactory : TAdoDbxProviderFactory
    {
        /// <summary>
        /// Shared factory, built once by the static constructor below.
        /// </summary>
        public static TAdoDbxProviderFactory Instance;

        /// <summary>
        /// The provider unit's initializer is forced before the instance is built, and the instance
        /// then gets its own new context from the driver helper.
        /// </summary>
        static TAdoDbxMySQLProviderFactory()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxMySqlClientProvider).TypeHandle);
            Instance = new TAdoDbxMySQLProviderFactory(TDBXDriverHelp.CreateTDBXContext());
        }

        /// <summary>
        /// Fixed driver name; the connection class reports the same string.
        /// </summary>
        public override string GetDriverName()
        {
            const string Result = "MySQL";
            return Result;
        }

        /// <summary>
        /// Each call returns a new connection tied to this factory, and nothing is cached.
        /// </summary>
        public override DbConnection CreateConnection()
        {
            DbConnection Result = new TAdoDbxMySQLConnection(this);
            return Result;
        }

        /// <summary>
        /// Not public, so code outside this assembly and its subclasses gets the factory through
        /// Instance.
        /// </summary>
        protected internal TAdoDbxMySQLProviderFactory(TDBXContext DbxContext) : base(DbxContext)
        {
        }
    }

    [TUnitName("ZaldeTix.AdoDbxMySqlClientProvider")]
    public class TAdoDbxMySQLConnection : TAdoDbxConnection
    {
        /// <summary>
        /// Forces the provider unit's initializer, as the factory does, so whichever class is
        /// touched first has the unit initialized.
        /// </summary>
        static TAdoDbxMySQLConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxMySqlClientProvider).TypeHandle);
        }

        /// <summary>
        /// Returns the same fixed name as the factory.
        /// </summary>
        protected override string GetDriverName()
        {
            const string Result = "MySQL";
            return Result;
        }

        public TAdoDbxMySQLConnection()
        {
        }

        /// <summary>
        /// Passes the connection string to the base unchanged.
        /// </summary>
        public TAdoDbxMySQLConnection([In] string ConnectionString)
            : base(ConnectionString)
        {
        }

        /// <summary>
        /// CreateConnection uses this form to bind the new connection to its factory.
        /// </summary>
        public TAdoDbxMySQLConnection([In] TAdoDbxProviderFactory ConnectionFactory)
            : base(ConnectionFactory)
        {
        }
    }

}
