/*
 * Registers the InterBase driver and supplies its default connection properties. The DbxInterbase
 * unit's static constructor initializes the dynalink, metadata and platform units, then registers
 * the class reference g.x under "InterBase". The driver class and the properties class each force
 * that static constructor, so using either one performs the registration. TDBXInterBaseProperties
 * stores every setting as a string in the base property list, and its typed properties read and
 * write fixed keys in that list.
 */
namespace ZaldeTix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using ZaldeTix.Units;

    [TUnitName("ZaldeTix.DbxInterbase")]
    public partial class TDBXInterBaseDriver : TDBXDynalinkDriverManaged
    {

        // static field init
        static TDBXInterBaseDriver()
        {
            // Forces the DbxInterbase unit so the registration happens before the first driver
            // instance exists.
            RuntimeHelpers.RunClassConstructor(typeof(DbxInterbase).TypeHandle);
        }
        // end of static field init

        public TDBXInterBaseDriver(TDBXDriver Driver, IntPtr DriverHandle, TDBXMethodTable MethodTable)
            : base(Driver, DriverHandle, MethodTable)
        {

        }

        /// <summary>
        /// Passes the definition and loader to the base unchanged; g uses this form with a null
        /// loader.
        /// </summary>
        public TDBXInterBaseDriver(TDBXDriverDef DBXDriverDef, [TAliasType(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader)
            : base(DBXDriverDef, DBXDriverLoader)
        {

        }

        public TDBXInterBaseDriver(TDBXDriverDef DBXDriverDef, [TAliasType(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader, TDBXProperties DriverProps)
            : base(DBXDriverDef, DBXDriverLoader, DriverProps)
        {

        }

        public TDBXInterBaseDriver()
        {

        }

        /// <summary>The driver's class reference, which the DbxInterbase unit registers under
        /// "InterBase"; a driver made by name gets no loader class, so it loads through the
        /// registered dynalink loader.</summary>
        public class g : TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged
        {
            /// <summary>
            /// One shared class reference, created when g's type is first used;
            /// DbxInterbase.Initialization registers this object.
            /// </summary>
            public static readonly g x = new g();

            public g()
            {
                // Ties the class reference to TDBXInterBaseDriver and makes the managed dynalink
                // driver's class reference its parent.
                FInstanceTypeHandle = typeof(TDBXInterBaseDriver).TypeHandle;
                FClassParent = TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged.Instance;
            }

            public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
            {
                // Builds a new driver on each call from the given definition.
                return new TDBXInterBaseDriver(DriverDef, null);
            }
        }
    }

    [TUnitName("ZaldeTix.DbxInterbase")]
    public class TDBXInterBaseProperties : TDBXProperties
    {
        /// <summary>
        /// The ServerCharSet getter, the setter and the constructor default all use this constant,
        /// so they always share one key.
        /// </summary>
        private const string StrServerCharSet = "ServerCharSet";

        private string GetDatabase()
        {
            string Result;
            // Reads through the base string indexer; the parameterless constructor sets no keys in
            // this class.
            Result = base["Database"];
            return Result;
        }

        private string GetPassword()
        {
            string Result;
            Result = base["Password"];
            return Result;
        }

        private string GetUserName()
        {
            string Result;
            // The key is "User_Name", not "UserName"; the UserName property reads and writes this
            // key.
            Result = base["User_Name"];
            return Result;
        }

        private string GetServerCharSet()
        {
            string Result;
            Result = base[StrServerCharSet];
            return Result;
        }

        private void SetServerCharSet(string Value)
        {
            base[StrServerCharSet] = Value;
        }

        private void SetDatabase(string Value)
        {
            base["Database"] = Value;
        }

        private void SetPassword(string Value)
        {
            base["Password"] = Value;
        }

        private void SetUserName(string Value)
        {
            base["User_Name"] = Value;
        }

        /// <summary>
        /// Fills the default set of driver, loader, library and connection keys. Callers then
        /// overwrite the keys they need, for example Database through its property.
        /// </summary>
        public TDBXInterBaseProperties(TDBXContext DBXContext)
            : base(DBXContext)
        {

            base["DriverUnit"] = "DBXInterbase";

            base["DriverPackageLoader"] = "TDBXDynalinkDriverLoader,DBXInterBaseDriver170.bpl";
            // The loader entry is a full assembly name whose public key token comes from
            // TDBXPlatform.GetPublicKeyToken at construction time, not from a fixed string.
            base["DriverAssemblyLoader"] = "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            base["MetaDataPackageLoader"] = "TDBXInterbaseMetaDataCommandFactory,DbxInterBaseDriver170.bpl";
            base["MetaDataAssemblyLoader"] = "ZaldeTix.TDBXInterbaseMetaDataCommandFactory,ZaldeTix.DbxInterBaseDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            base["GetDriverFunc"] = "getSQLDriverINTERBASE";
            base["LibraryName"] = "dbxint.dll";
            base["LibraryNameOsx"] = "libsqlib.dylib";
            base["VendorLib"] = "gds32.dll";
            base["VendorLibWin64"] = "ibclient64.dll";
            base["VendorLibOsx"] = "libgds.dylib";
            // Connection defaults follow; the typed properties below read and overwrite these same
            // keys.
            base["Database"] = "database.gdb";
            base["User_Name"] = "sysdba";
            base["Password"] = "masterkey";
            base["Role"] = "RoleName";
            // Every value is stored as a string, including numbers and booleans such as this one,
            // "3" and "False".
            base["MaxBlobSize"] = "-1";
            base["ErrorResourceFile"] = "";
            base["LocaleCode"] = "0000";
            base["IsolationLevel"] = "ReadCommitted";
            // Empty by default, so ServerCharSet returns "" until it is set.
            base[StrServerCharSet] = "";
            base["SQLDialect"] = "3";
            base["CommitRetain"] = "False";
            base["WaitOnLocks"] = "True";
            base["TrimChar"] = "False";
        }

        /// <summary>
        /// Sets none of the keys listed above; only the context constructor fills defaults.
        /// </summary>
        public TDBXInterBaseProperties()
        {

        }

        /// <summary>
        /// Browsable(true) lists the property in property-grid designers; the value is held only in
        /// the base "Database" entry.
        /// </summary>
        [Browsable(true)]
        public string Database
        {
            /* getter */
            get
            {
                string Result;
                Result = GetDatabase();
                return Result;
            }
            /* setter */
            set
            {
                SetDatabase(value);
            }
        }

        /// <summary>
        /// Reads and writes the "User_Name" key.
        /// </summary>
        [Browsable(true)]
        public string UserName
        {
            /* getter */
            get
            {
                string Result;
                Result = GetUserName();
                return Result;
            }
            /* setter */
            set
            {
                SetUserName(value);
            }
        }

        [Browsable(true)]
        public string Password
        {
            /* getter */
            get
            {
                string Result;
                Result = GetPassword();
                return Result;
            }
            /* setter */
            set
            {
                SetPassword(value);
            }
        }

        [Browsable(true)]
        public string ServerCharSet
        {
            /* getter */
            get
            {
                string Result;
                Result = GetServerCharSet();
                return Result;
            }
            /* setter */
            set
            {
                SetServerCharSet(value);
            }
        }

        // static field init
        static TDBXInterBaseProperties()
        {
            // Forces the DbxInterbase unit so the driver class is registered whenever properties
            // are created.
            RuntimeHelpers.RunClassConstructor(typeof(DbxInterbase).TypeHandle);
        }
        // end of static field init

    }
}

namespace ZaldeTix.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.Units;

    public sealed class DbxInterbase
    {

        // static field init
        static DbxInterbase()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxInterbase).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXDynalink).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXDynalinkManaged).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseReadOnlyMetaData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            // Runs after every listed unit is initialized, so the registry and the driver class
            // reference are ready.
            DbxInterbase.Initialization();
        }
        // end of static field init

        public static void Initialization()
        {
            // Registers the class reference under "InterBase", the same name the ADO factory and
            // connection return.
            TDBXDriverRegistry.RegisterDriverClass("InterBase", TDBXInterBaseDriver.g.x);
        }
    }
}
