using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.IniFiles;
using ZaldeTix;

namespace Elrevia.Vcl.SqlExpr
{
    /// <summary>
    /// The SQL connection component, in no file; written from its callers (063's connection
    /// editor and its "Test connection", 025's SQL data set): a connection name from the
    /// connection registry file, the driver it names, its Params, and Connected, which opens a
    /// DBX connection (005) on those params through the DBX connection factory.
    /// </summary>
    public class TSQLConnection : Component
    {
        internal string FConnectionName = "";
        internal string FDriverName = "";
        internal readonly TStrings FParams = new TStringList();
        internal bool FParamsLoaded;
        internal TDBXConnection FDBXConnection;

        static TSQLConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TSQLConnection(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>A new name closes the connection and reads its params.</summary>
        public string ConnectionName
        {
            get { return FConnectionName; }
            set
            {
                if (value == FConnectionName) return;
                Connected = false;
                FConnectionName = value;
                if (value != "")
                    LoadParamsFromIniFile("");
            }
        }

        public string DriverName
        {
            get { return FDriverName; }
            set { if (value != FDriverName) { Connected = false; FDriverName = value; } }
        }

        public TStrings Params { get { return FParams; } }

        /// <summary>Whether Params hold the connection's section of the registry file.</summary>
        public bool ParamsLoaded { get { return FParamsLoaded; } set { FParamsLoaded = value; } }

        /// <summary>The open DBX connection, or null.</summary>
        public TDBXConnection DBXConnection { get { return FDBXConnection; } }

        public bool Connected
        {
            get { return FDBXConnection != null; }
            set { if (value) Open(); else Close(); }
        }

        /// <summary>
        /// Reads the connection's section of FileName (the connection registry file when empty)
        /// into Params, and its DriverName.
        /// </summary>
        public void LoadParamsFromIniFile(string FileName)
        {
            if (FileName == "")
                FileName = Unit.GetConnectionRegistryFile(false);
            TMemIniFile Ini = new TMemIniFile(FileName);
            try
            {
                if (!Ini.SectionExists(FConnectionName))
                    Db.Unit.DatabaseError("Connection not found: " + FConnectionName, this);
                Ini.ReadSectionValues(FConnectionName, FParams);
                FDriverName = FParams.get_Values("DriverName");
                FParamsLoaded = true;
            }
            finally
            {
                Elrevia.Delphi.TObjectHelper.Free(Ini);
            }
        }

        /// <summary>Opens a DBX connection on Params, with the driver and connection name set.</summary>
        public void Open()
        {
            if (FDBXConnection != null) return;
            if (FDriverName == "" && FConnectionName == "")
                Db.Unit.DatabaseError("Missing connection name or driver name", this);
            TDBXProperties Properties = new TDBXProperties();
            Properties.AddProperties(FParams);
            if (FDriverName != "") Properties["DriverName"] = FDriverName;
            if (FConnectionName != "") Properties["ConnectionName"] = FConnectionName;
            FDBXConnection = TDBXConnectionFactory.GetConnectionFactory().GetConnection(Properties);
        }

        public void Close()
        {
            TDBXConnection Connection = FDBXConnection;
            FDBXConnection = null;
            if (Connection != null) Connection.Free();
        }
    }
}
