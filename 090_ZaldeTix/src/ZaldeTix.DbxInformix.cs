/*
 * Connects the Informix driver to the DBX layer. TDBXInformixDriver is a managed dynalink driver
 * that only forwards its constructors. TDBXInformixProperties fills a property store with default
 * settings and exposes some of them as typed properties. The DbxInformix unit registers the driver
 * class under "Informix". Using either class runs DbxInformix's static setup, which first forces
 * the dynalink, common, metadata, resource-string, platform and class units and then performs the
 * registration. The settings are plain key/value strings, and the typed properties convert to and
 * from those strings on every access.
 */
using System;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DbxInformix")]
    public partial class TDBXInformixDriver : TDBXDynalinkDriverManaged
    { // TClassType
        /// <summary>
        /// Each constructor passes its arguments unchanged to TDBXDynalinkDriverManaged. The class
        /// adds only its static setup, which forces the driver registration.
        /// </summary>
        public TDBXInformixDriver(TDBXDriver Driver, nint DriverHandle, TDBXMethodTable MethodTable) : base(Driver, DriverHandle, MethodTable)
        {
        }

        public TDBXInformixDriver(TDBXDriverDef DBXDriverDef, [global::Elrevia.Delphi.TAliasTypeAttribute( typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398) )] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader) : base(DBXDriverDef, DBXDriverLoader)
        {
        }

        public TDBXInformixDriver(TDBXDriverDef DBXDriverDef, [global::Elrevia.Delphi.TAliasTypeAttribute( typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398) )] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader, TDBXProperties DriverProps) : base(DBXDriverDef, DBXDriverLoader, DriverProps)
        {
        }

        public TDBXInformixDriver()
        { // Constructor
        }

        static TDBXInformixDriver()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxInformix).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DbxInformix")]
    public class TDBXInformixProperties : TDBXProperties
    { // TClassType
        /// <summary>
        /// Writes the default settings for a new driver configuration into the store through the
        /// TDBXProperties indexer. Several typed properties below read and write these same keys,
        /// so renaming a key string here changes what those properties see.
        /// </summary>
        public TDBXInformixProperties(TDBXContext DBXContext) : base(DBXContext)
        {
            this["DriverUnit"] = "DBXInformix";
            this["DriverPackageLoader"] = "TDBXDynalinkDriverLoader,DBXInformixDriver170.bpl";
            // Each assembly loader string is a type name, an assembly name, a version, a culture
            // and the token returned by TDBXPlatform.GetPublicKeyToken(null). The token is fetched
            // again every time this constructor runs.
            this["DriverAssemblyLoader"] = "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            this["MetaDataPackageLoader"] = "TDBXInformixMetaDataCommandFactory,DbxInformixDriver170.bpl";
            this["MetaDataAssemblyLoader"] = "ZaldeTix.TDBXInformixMetaDataCommandFactory,ZaldeTix.DbxInformixDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
            this["GetDriverFunc"] = "getSQLDriverINFORMIX";
            this["LibraryName"] = "dbxinf.dll";
            this["LibraryNameOsx"] = "libsqlinf.dylib";
            this["VendorLib"] = "isqlt09a.dll";
            this["VendorLibWin64"] = "isqlt09a.dll";
            this["VendorLibOsx"] = "libifcli.dylib";
            this["HostName"] = "ServerName";
            this["Database"] = "Database Name";
            this["User_Name"] = "user";
            this["Password"] = "password";
            // The default "-1" equals GetBlobSize's fallback, so the default and any unparsable
            // text both read back as -1.
            this["MaxBlobSize"] = "-1";
            this["ErrorResourceFile"] = "";
            this["LocaleCode"] = "0000";
            this["IsolationLevel"] = "ReadCommitted";
            this["TrimChar"] = "False";
            this["DelimIdent"] = "True";
        }

        /// <summary>
        /// This constructor takes no context and writes no defaults, so the typed getters see only
        /// what the base store holds for those keys.
        /// </summary>
        public TDBXInformixProperties()
        {
        }
  
        private string GetHostName()
        {
            string ao;
            ao = this["HostName"];
            return ao;
        }
  
        private string GetPassword()
        {
            string ao;
            ao = this["Password"];
            return ao;
        }
  
        private string GetUserName()
        {
            string ao;
            ao = this["User_Name"];
            return ao;
        }

        private int GetBlobSize()
        {
            int ao;
            // StrToIntDef returns -1 when the stored text is not a valid integer. For example,
            // "4096" gives 4096 and "4k" gives -1.
            ao = Elrevia.Vcl.Units.SysUtils.StrToIntDef(this["MaxBlobSize"], -1);
            return ao;
        }

        private string GetDatabase()
        {
            string ao;
            ao = this["Database"];
            return ao;
        }

        private string GetInformixTransIsolation()
        {
            string ao;
            // Reads the key "Informix TransIsolation" as raw text. Its setter writes whatever
            // string it is given, with no check.
            ao = this["Informix TransIsolation"];
            return ao;
        }

        private bool GetTrimChar()
        {
            bool ao;
            // Reads the key "Trim Char". StrToBoolDef returns false for text it cannot parse as a
            // boolean.
            ao = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(this["Trim Char"], false);
            return ao;
        }

        private void SetBlobSize([global::System.Runtime.InteropServices.In] int Value)
        {
            // Stores the number as decimal text, so setting BlobSize to 2048 writes "2048" and
            // reads back as 2048.
            this["MaxBlobSize"] = Elrevia.Vcl.Units.SysUtils.IntToStr(Value);
        }

        private void SetDatabase([global::System.Runtime.InteropServices.In] string Value)
        {
            this["Database"] = Value;
        }

        private void SetInformixTransIsolation([global::System.Runtime.InteropServices.In] string Value)
        {
            this["Informix TransIsolation"] = Value;
        }

        private void SetTrimChar([global::System.Runtime.InteropServices.In] bool Value)
        {
            // BoolToStr with true as its second argument writes "True" or "False", which
            // StrToBoolDef in GetTrimChar parses back.
            this["Trim Char"] = Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true);
        }
  
        private void SetHostName([global::System.Runtime.InteropServices.In] string Value)
        {
            this["HostName"] = Value;
        }
  
        private void SetPassword([global::System.Runtime.InteropServices.In] string Value)
        {
            this["Password"] = Value;
        }
  
        private void SetUserName([global::System.Runtime.InteropServices.In] string Value)
        {
            this["User_Name"] = Value;
        }
  
        /// <summary>
        /// Each typed property passes straight through a private accessor to the string store. No
        /// value is cached, so these properties always agree with the indexer.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public string HostName
        {
          get
          {
            string ao;
            ao = GetHostName();
            return ao;
          }
          [param: global::System.Runtime.InteropServices.In]
          set
          {
            SetHostName(value);
          }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string UserName
        {
          get
          {
            string ao;
            ao = GetUserName();
            return ao;
          }
          [param: global::System.Runtime.InteropServices.In]
          set
          {
            SetUserName(value);
          }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string Password
        {
          get
          {
            string ao;
            ao = GetPassword();
            return ao;
          }
          [param: global::System.Runtime.InteropServices.In]
          set
          {
            SetPassword(value);
          }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string Database
        {
          get
          {
            string ao;
            ao = GetDatabase();
            return ao;
          }
          [param: global::System.Runtime.InteropServices.In]
          set
          {
            SetDatabase(value);
          }
        }

        [global::System.ComponentModel.Browsable(true)]
        public int BlobSize
        {
          get
          {
            int ao;
            ao = GetBlobSize();
            return ao;
          }
          [param: global::System.Runtime.InteropServices.In]
          set
          {
            SetBlobSize(value);
          }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string InformixTransIsolation
        {
          get
          {
            string ao;
            ao = GetInformixTransIsolation();
            return ao;
          }
          [param: global::System.Runtime.InteropServices.In]
          set
          {
            SetInformixTransIsolation(value);
          }
        }

        [global::System.ComponentModel.Browsable(true)]
        public bool TrimChar
        {
          get
          {
            bool ao;
            ao = GetTrimChar();
            return ao;
          }
          [param: global::System.Runtime.InteropServices.In]
          set
          {
            SetTrimChar(value);
          }
        }

        /// <summary>
        /// Forcing the DbxInformix unit here means creating a property set also triggers the driver
        /// registration.
        /// </summary>
        static TDBXInformixProperties()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxInformix).TypeHandle);
        }
    }
}

namespace ZaldeTix.Units
{
    public sealed class DbxInformix
    {
        /// <summary>
        /// Dependencies run in the listed order, so the read-only metadata unit registers the
        /// command factory, and DBXInformixMetaData registers the writer, before Initialization
        /// registers the driver.
        /// </summary>
        static DbxInformix()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxInformix).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommon).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXInformixReadOnlyMetaData).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXInformixMetaData).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommonResStrs).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXPlatform).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
            // Registers the driver class reference with TDBXDriverRegistry under "Informix". It
            // runs last in the static constructor, after every dependency above.
            ZaldeTix.TDBXDriverRegistry.RegisterDriverClass("Informix", (ZaldeTix.TDBXDriver.__n0f6cf03f8611a672d5555a24) ZaldeTix.TDBXInformixDriver.f.z);
        }
    }
}
