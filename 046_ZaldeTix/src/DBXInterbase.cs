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
            RuntimeHelpers.RunClassConstructor(typeof(DbxInterbase).TypeHandle);
        }
        // end of static field init

        public TDBXInterBaseDriver(TDBXDriver Driver, IntPtr DriverHandle, TDBXMethodTable MethodTable)
            : base(Driver, DriverHandle, MethodTable)
        {

        }

        /// <summary>
        /// The loader argument is a delegate-alias type that is passed straight to the base
        /// constructor.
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
    }

    /// <summary>
    /// Typed wrapper over the property list. Each property reads and writes a fixed key, so
    /// renaming a key string breaks existing connection settings.
    /// </summary>
    [TUnitName("ZaldeTix.DbxInterbase")]
    public class TDBXInterBaseProperties : TDBXProperties
    {
        private const string StrServerCharSet = "ServerCharSet";

        private string GetDatabase()
        {
            string Result;
            Result = base.get_Values("Database");
            return Result;
        }

        private string GetPassword()
        {
            string Result;
            Result = base.get_Values("Password");
            return Result;
        }

        private string GetUserName()
        {
            string Result;
            Result = base.get_Values("User_Name");
            return Result;
        }

        private string GetServerCharSet()
        {
            string Result;
            Result = base.get_Values(StrServerCharSet);
            return Result;
        }

        private void SetServerCharSet(string Value)
        {
            base.set_Values(StrServerCharSet, Value);
        }

        private void SetDatabase(string Value)
        {
            base.set_Values("Database", Value);
        }

        private void SetPassword(string Value)
        {
            base.set_Values("Password", Value);
        }

        private void SetUserName(string Value)
        {
            base.set_Values("User_Name", Value);
        }

        public TDBXInterBaseProperties(TDBXContext DBXContext)
            : base(DBXContext)
        {

            // These defaults fill every key the dynalink loader looks up: the native library, the
            // vendor client library per platform, and the metadata factory.
            base.set_Values("DriverUnit", "DBXInterbase");

            base.set_Values("DriverPackageLoader", "TDBXDynalinkDriverLoader,DBXInterBaseDriver170.bpl");
            // The assembly-qualified name is assembled at run time from the platform's public key
            // token, so it follows the signing key used.
            base.set_Values("DriverAssemblyLoader", "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(TDBXPlatform.__na88ae764fd6be8f3717dcb05.__nb235c1e93c71e7796b98d39c));
            base.set_Values("MetaDataPackageLoader", "TDBXInterbaseMetaDataCommandFactory,DbxInterBaseDriver170.bpl");
            base.set_Values("MetaDataAssemblyLoader", "ZaldeTix.TDBXInterbaseMetaDataCommandFactory,ZaldeTix.DbxInterBaseDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(TDBXPlatform.__na88ae764fd6be8f3717dcb05.__nb235c1e93c71e7796b98d39c));
            base.set_Values("GetDriverFunc", "getSQLDriverINTERBASE");
            base.set_Values("LibraryName", "dbxint.dll");
            base.set_Values("LibraryNameOsx", "libsqlib.dylib");
            base.set_Values("VendorLib", "gds32.dll");
            base.set_Values("VendorLibWin64", "ibclient64.dll");
            base.set_Values("VendorLibOsx", "libgds.dylib");
            base.set_Values("Database", "database.gdb");
            base.set_Values("User_Name", "sysdba");
            base.set_Values("Password", "masterkey");
            base.set_Values("Role", "RoleName");
            // A blob size of -1 and a ServerCharSet left empty are the values written by default.
            base.set_Values("MaxBlobSize", "-1");
            base.set_Values("ErrorResourceFile", "");
            base.set_Values("LocaleCode", "0000");
            base.set_Values("IsolationLevel", "ReadCommitted");
            base.set_Values(StrServerCharSet, "");
            base.set_Values("SQLDialect", "3");
            base.set_Values("CommitRetain", "False");
            base.set_Values("WaitOnLocks", "True");
            base.set_Values("TrimChar", "False");
        }

        /// <summary>
        /// The parameterless constructor sets no defaults; only the context constructor fills them
        /// in.
        /// </summary>
        public TDBXInterBaseProperties()
        {

        }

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
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            DbxInterbase.Initialization();
        }
        // end of static field init

        public static void Initialization()
        {
            // The driver class is registered under "InterBase", the same name that GetDriverName
            // returns in the ADO.NET provider.
            TDBXDriverRegistry.RegisterDriverClass("InterBase", TDBXInterBaseDriver.g.x);
        }
    }
}
