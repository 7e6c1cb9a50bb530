/*
 * Defines the BlackfishSQL driver, its connection properties, and the unit class that registers
 * the driver. TDBXBlackfishSQLProperties keeps every setting as a string entry in its base
 * property store; each typed property converts on read and write, falling back to a fixed default
 * when the stored text will not parse. The unit class's static constructor first initializes the
 * units this one depends on, then calls Register, which puts the driver into the registry under
 * the name "BlackfishSQL". The static constructors of both the driver and the properties class
 * force that unit class, so touching either type registers the driver.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
    /// <summary>ZaldeTix.DbxBlackfishSQL</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DbxBlackfishSQL")]
    public partial class TDBXBlackfishSQLDriver : TDBXClientDriver
    {
        #region Constructors
        /// <summary>Create</summary>
        public TDBXBlackfishSQLDriver(TDBXDriverDef DriverDef, TDBXProperties DriverProps) : base(DriverDef, DriverProps)
        {
        }

        /// <summary>
        /// Builds a driver without a definition or properties; only the DriverDef/DriverProps
        /// constructor passes them to the base class.
        /// </summary>
        public TDBXBlackfishSQLDriver()
        {
        }

        static TDBXBlackfishSQLDriver()
        {
            // Forces the unit class to initialize, which registers the driver under "BlackfishSQL"
            // before the driver type is first used.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxBlackfishSQL).TypeHandle);
        }
        #endregion

    }
    /// <summary>ZaldeTix.DbxBlackfishSQL</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DbxBlackfishSQL")]
    public  class TDBXBlackfishSQLProperties : TDBXProperties
    {
        /// <summary>
        /// Key shared by GetReadOnlyDb and SetReadOnlyDb, so reads and writes hit the same entry.
        /// </summary>
        private const string StrReadOnlyDb = "ReadOnlyDb";
        /// <summary>
        /// Key behind the CreateDB property; the entry is stored as "Create", not "CreateDB".
        /// </summary>
        private const string StrCreate = "Create";
        /// <summary>GetHostName</summary>
        private string GetHostName()
        {
            string GetHostName = default(string);
            GetHostName = base["HostName"];
            return GetHostName;
        }

        /// <summary>GetPassWord</summary>
        private string GetPassWord()
        {
            string GetPassWord = default(string);
            GetPassWord = base["Password"];
            return GetPassWord;
        }

        /// <summary>GetUserName</summary>
        private string GetUserName()
        {
            string GetUserName = default(string);
            // The PassWord and UserName properties map to the keys "Password" and "User_Name", so
            // the key spelling differs from the property names.
            GetUserName = base["User_Name"];
            return GetUserName;
        }

        /// <summary>GetBlobSize</summary>
        private int GetBlobSize()
        {
            int GetBlobSize = default(int);
            // Returns -1 when MaxBlobSize is absent or not an integer, so "abc" gives -1 and "512"
            // gives 512.
            GetBlobSize = SysUtils.StrToIntDef(base["MaxBlobSize"], -1);
            return GetBlobSize;
        }

        /// <summary>GetDatabase</summary>
        private string GetDatabase()
        {
            string GetDatabase = default(string);
            GetDatabase = base["Database"];
            return GetDatabase;
        }

        /// <summary>GetReadOnlyDb</summary>
        private bool GetReadOnlyDb()
        {
            bool GetReadOnlyDb = default(bool);
            // Parses the stored text as a boolean and yields false when it cannot be parsed.
            GetReadOnlyDb = SysUtils.StrToBoolDef(base[StrReadOnlyDb], false);
            return GetReadOnlyDb;
        }

        /// <summary>GetCreate</summary>
        private bool GetCreate()
        {
            bool GetCreate = default(bool);
            GetCreate = SysUtils.StrToBoolDef(base[StrCreate], false);
            return GetCreate;
        }

        /// <summary>GetPort</summary>
        private int GetPort()
        {
            int GetPort = default(int);
            // Falls back to 2508 when Port is missing or not an integer, which matches the
            // DefaultValue attribute on Port and the value the context constructor seeds.
            GetPort = SysUtils.StrToIntDef(base["Port"], 2508);
            return GetPort;
        }

        /// <summary>GetBufferKBSize</summary>
        private int GetBufferKBSize()
        {
            int GetBufferKBSize = default(int);
            // Falls back to 32 when BufferKBSize cannot be parsed, matching its DefaultValue
            // attribute.
            GetBufferKBSize = SysUtils.StrToIntDef(base["BufferKBSize"], 32);
            return GetBufferKBSize;
        }

        /// <summary>SetPort</summary>
        private void SetPort([In]int Value)
        {
            // Stores the number as decimal text, so 2508 is written as "2508" and GetPort reads it
            // back unchanged.
            base["Port"] = SysUtils.IntToStr(Value);
        }

        /// <summary>SetBlobSize</summary>
        private void SetBlobSize([In]int Value)
        {
            base["MaxBlobSize"] = SysUtils.IntToStr(Value);
        }

        /// <summary>SetDatabase</summary>
        private void SetDatabase([In]string Value)
        {
            base["Database"] = Value;
        }

        /// <summary>SetReadOnlyDb</summary>
        private void SetReadOnlyDb([In]bool Value)
        {
            // Writes the text BoolToStr produces with its second argument true; GetReadOnlyDb
            // reads it back through StrToBoolDef.
            base[StrReadOnlyDb] = SysUtils.BoolToStr(Value, true);
        }

        /// <summary>SetCreate</summary>
        private void SetCreate([In]bool Value)
        {
            // Same boolean encoding as ReadOnlyDb, under the "Create" key.
            base[StrCreate] = SysUtils.BoolToStr(Value, true);
        }

        /// <summary>SetHostName</summary>
        private void SetHostName([In]string Value)
        {
            base["HostName"] = Value;
        }

        /// <summary>SetPassWord</summary>
        private void SetPassWord([In]string Value)
        {
            base["Password"] = Value;
        }

        /// <summary>SetUserName</summary>
        private void SetUserName([In]string Value)
        {
            base["User_Name"] = Value;
        }

        /// <summary>SetBufferKBSize</summary>
        private void SetBufferKBSize([In]int Value)
        {
            // Stores the size as decimal text under BufferKBSize. There is no range check, so 0 or
            // negative values are kept as written.
            base["BufferKBSize"] = SysUtils.IntToStr(Value);
        }

        /// <summary>HostName</summary>
        [System.ComponentModel.Browsable(true)]
        public string HostName
        {
            get
            {
                string Result = default(string);
                Result = GetHostName();
                return Result;
            }

            [param: In]set
            {
                SetHostName(value);
            }
        }

        /// <summary>UserName</summary>
        [System.ComponentModel.Browsable(true)]
        public string UserName
        {
            get
            {
                string Result = default(string);
                Result = GetUserName();
                return Result;
            }

            [param: In]set
            {
                SetUserName(value);
            }
        }

        /// <summary>PassWord</summary>
        [System.ComponentModel.Browsable(true)]
        public string PassWord
        {
            get
            {
                string Result = default(string);
                Result = GetPassWord();
                return Result;
            }

            [param: In]set
            {
                SetPassWord(value);
            }
        }

        /// <summary>Database</summary>
        [System.ComponentModel.Browsable(true)]
        public string Database
        {
            get
            {
                string Result = default(string);
                Result = GetDatabase();
                return Result;
            }

            [param: In]set
            {
                SetDatabase(value);
            }
        }

        /// <summary>BlobSize</summary>
        [System.ComponentModel.Browsable(true)]
        public int BlobSize
        {
            get
            {
                int Result = default(int);
                Result = GetBlobSize();
                return Result;
            }

            [param: In]set
            {
                SetBlobSize(value);
            }
        }

        /// <summary>ReadOnlyDb</summary>
        [System.ComponentModel.Browsable(true)]
        public bool ReadOnlyDb
        {
            get
            {
                bool Result = default(bool);
                Result = GetReadOnlyDb();
                return Result;
            }

            [param: In]set
            {
                SetReadOnlyDb(value);
            }
        }

        /// <summary>CreateDB</summary>
        [System.ComponentModel.Browsable(true)]
        public bool CreateDB
        {
            get
            {
                bool Result = default(bool);
                // CreateDB reads the entry keyed by StrCreate.
                Result = GetCreate();
                return Result;
            }

            [param: In]set
            {
                SetCreate(value);
            }
        }

        /// <summary>Port</summary>
        [System.ComponentModel.DefaultValue(2508)]
        [System.ComponentModel.Browsable(true)]
        public int Port
        {
            get
            {
                int Result = default(int);
                Result = GetPort();
                return Result;
            }

            [param: In]set
            {
                SetPort(value);
            }
        }

        /// <summary>BufferKBSize</summary>
        [System.ComponentModel.DefaultValue(32)]
        [System.ComponentModel.Browsable(true)]
        public int BufferKBSize
        {
            get
            {
                int Result = default(int);
                Result = GetBufferKBSize();
                return Result;
            }

            [param: In]set
            {
                SetBufferKBSize(value);
            }
        }
        #region Constructors
        /// <summary>Create</summary>
        public TDBXBlackfishSQLProperties(TDBXContext DBXContext) : base(DBXContext)
        {
            // Seeds the driver unit name, host, port, user and password entries, so a new property
            // set already has connectable values. The metadata loader entries name the factory
            // class to load.
            base["DriverUnit"] = "DbxBlackfishSQL";
            base["HostName"] = "localhost";
            base["Port"] = "2508";
            base["User_Name"] = "sysdba";
            base["Password"] = "masterkey";
            base["MetaDataPackageLoader"] = "TDBXDataStoreMetaDataCommandFactory,DbxClientDriver140.bpl";
            // The assembly-qualified name ends with the public key token returned by
            // TDBXPlatform.GetPublicKeyToken.
            base["MetaDataAssemblyLoader"] = "ZaldeTix.TDBXDataStoreMetaDataCommandFactory,ZaldeTix.DbxClientDriver,Version=14.0.0" +
                        ".0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
        }

        /// <summary>
        /// Unlike the context constructor, this one seeds no entries, so values come only from what
        /// callers set or from the getters' parse fallbacks.
        /// </summary>
        public TDBXBlackfishSQLProperties()
        {
        }

        static TDBXBlackfishSQLProperties()
        {
            // Forces the unit class, so using the properties type also runs driver registration.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxBlackfishSQL).TypeHandle);
        }
        #endregion

    }
}
namespace ZaldeTix.Units
{
    /// <summary>ZaldeTix.DbxBlackfishSQL</summary>
    public sealed class DbxBlackfishSQL
    {
        /// <summary>ZaldeTix.DbxBlackfishSQL.initialization</summary>
        static DbxBlackfishSQL()
        {
            // Names this same type. Its static constructor is already running on this thread, so
            // the call returns without running it again.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxBlackfishSQL).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // (the Classes unit class, which it started too, is in no file)
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            // The dependent units initialize before Register runs, so their static state is in
            // place when the driver is registered.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXClient).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataStoreReadOnlyMetaData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataStoreMetaData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
            // Registration happens once, as the last step of the unit's initialization. Register
            // is also public and can be called again directly.
            Register();
        }

        /// <summary>Register</summary>
        public static void Register()
        {
            // Registers under the driver name "BlackfishSQL", passing the value held in
            // TDBXBlackfishSQLDriver.ci.gr.
            TDBXDriverRegistry.RegisterDriverClass("BlackfishSQL", TDBXBlackfishSQLDriver.ci.gr);
        }
    }
}
