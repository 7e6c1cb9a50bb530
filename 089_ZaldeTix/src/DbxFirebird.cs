/*
 * Declares the Firebird driver class, a property set for its connection settings, and a unit class
 * that registers the driver under "Firebird". The driver adds no behavior of its own: its
 * constructors pass their arguments to the managed dynalink base, and its Meta class builds it
 * from a driver definition. TDBXFirebirdProperties stores every value in the base property list
 * under string keys. Its browsable properties wrap those keys, and the context constructor fills
 * in defaults for library names, loaders and connection options.
 */
namespace ZaldeTix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    [Elrevia.Delphi.TUnitName("ZaldeTix.DbxFirebird")]
    public partial class TDBXFirebirdDriver : TDBXDynalinkDriverManaged
    {
        public TDBXFirebirdDriver( TDBXDriver Driver,  IntPtr DriverHandle,  TDBXMethodTable MethodTable) : base( Driver,  DriverHandle,  MethodTable)
        {}

        public TDBXFirebirdDriver( TDBXDriverDef DBXDriverDef,  [TAliasType(typeof (TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader) : base( DBXDriverDef,  DBXDriverLoader)
        {}

        public TDBXFirebirdDriver( TDBXDriverDef DBXDriverDef,  [TAliasType(typeof (TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader,  TDBXProperties DriverProps) : base( DBXDriverDef,  DBXDriverLoader,  DriverProps)
        {}

        public TDBXFirebirdDriver()
        {}

        /// <summary>The driver's class reference, which the DbxFirebird unit registers under
        /// "Firebird"; a driver made by name gets no loader class, so it loads through the
        /// registered dynalink loader.</summary>
        public class MetaTDBXFirebirdDriver : TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged
        {
            /// <summary>
            /// Readonly and set inline rather than in a static constructor, unlike most Instance
            /// fields in this document. DbxFirebird registers this object.
            /// </summary>
            public static readonly MetaTDBXFirebirdDriver Instance = new MetaTDBXFirebirdDriver();

            public MetaTDBXFirebirdDriver()
            {
                FInstanceTypeHandle = typeof(TDBXFirebirdDriver).TypeHandle;
                FClassParent = TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged.Instance;
            }

            public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
            {
                return new TDBXFirebirdDriver(DriverDef, null);
            }
        }
    }

    [Elrevia.Delphi.TUnitName("ZaldeTix.DbxFirebird")]
    public class TDBXFirebirdProperties : TDBXProperties
    {
        /// <summary>
        /// The getter, the setter and the constructor's default all use this key, so the three
        /// cannot drift apart.
        /// </summary>
        private const string StrServerCharSet = "ServerCharSet";

        [Browsable(true)]
        public string Database
        {
            get
            {
                return GetDatabase();
            }

            [param: In]
            set
            {
                SetDatabase( value);
            }
        }

        [Browsable(true)]
        public string UserName
        {
            get
            {
                return GetUserName();
            }

            [param: In]
            set
            {
                SetUserName( value);
            }
        }

        [Browsable(true)]
        public string Password
        {
            get
            {
                return GetPassword();
            }

            [param: In]
            set
            {
                SetPassword( value);
            }
        }

        [Browsable(true)]
        public string ServerCharSet
        {
            get
            {
                return GetServerCharSet();
            }

            [param: In]
            set
            {
                SetServerCharSet( value);
            }
        }

        string GetDatabase()
        {
            string Result;
            Result = base["Database"];
            return Result;
        }

        string GetPassword()
        {
            string Result;
            Result = base["Password"];
            return Result;
        }

        string GetUserName()
        {
            string Result;
            // The key is "User_Name", not the property's name, so UserName reads and writes the
            // same entry the constructor fills.
            Result = base["User_Name"];
            return Result;
        }

        string GetServerCharSet()
        {
            string Result;
            Result = base[StrServerCharSet];
            return Result;
        }

        void SetServerCharSet( [In] string Value)
        {
            base[StrServerCharSet] = Value;
        }

        void SetDatabase( [In] string Value)
        {
            base["Database"] = Value;
        }

        void SetPassword( [In] string Value)
        {
            base["Password"] = Value;
        }

        void SetUserName( [In] string Value)
        {
            base["User_Name"] = Value;
        }

        public TDBXFirebirdProperties( TDBXContext DBXContext) : base( DBXContext)
        {
            base["DriverUnit"] = "DBXFirebird";
            base["DriverPackageLoader"] = "TDBXDynalinkDriverLoader,DBXFirebirdDriver170.bpl";
            base["DriverAssemblyLoader"] = "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            base["MetaDataPackageLoader"] = "TDBXFirebirdMetaDataCommandFactory,DbxFirebirdDriver170.bpl";
            base["MetaDataAssemblyLoader"] = "ZaldeTix.TDBXFirebirdMetaDataCommandFactory,ZaldeTix.DbxFirebirdDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            base["GetDriverFunc"] = "getSQLDriverINTERBASE";
            base["LibraryName"] = "dbxfb.dll";
            base["LibraryNameOsx"] = "libsqlfb.dylib";
            base["VendorLib"] = "fbclient.dll";
            base["VendorLibWin64"] = "fbclient.dll";
            base["VendorLibOsx"] = "/Library/Frameworks/Firebird.framework/Firebird";
            base["Database"] = "database.fdb";
            base["User_Name"] = "sysdba";
            base["Password"] = "masterkey";
            base["Role"] = "RoleName";
            // Every value is stored as text, including numbers and flags such as "-1", "3", "True"
            // and "False", so whatever reads them must parse the string.
            base["MaxBlobSize"] = "-1";
            base["ErrorResourceFile"] = "";
            base["LocaleCode"] = "0000";
            base["IsolationLevel"] = "ReadCommitted";
            base[StrServerCharSet] = "";
            base["SQLDialect"] = "3";
            base["CommitRetain"] = "False";
            base["WaitOnLocks"] = "True";
            base["TrimChar"] = "False";
        }

        /// <summary>
        /// Sets no keys, so an object made this way has none of the defaults that the context
        /// constructor writes.
        /// </summary>
        public TDBXFirebirdProperties()
        {}
    }
}

namespace ZaldeTix.Units
{
    public sealed class DbxFirebird
    {
        static DbxFirebird()
        {
            Initialization();
        }

        public static void Initialization()
        {
            // Uses the same name that GetDriverName returns in the ADO.NET factory and connection
            // and that the metadata writer is registered under. This unit adds no finalization, so
            // the driver class stays registered.
            TDBXDriverRegistry.RegisterDriverClass("Firebird", TDBXFirebirdDriver.MetaTDBXFirebirdDriver.Instance);
        }
    }
}
