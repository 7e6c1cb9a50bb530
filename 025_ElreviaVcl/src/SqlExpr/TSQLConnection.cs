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
    public partial class TSQLConnection : Component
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

        /// <summary>
        /// Runs a metadata command (Dbx.MetaData: GetTables, GetColumns table ...) on the open
        /// connection and adds the Column of each row that Keep takes (every row when null).
        /// </summary>
        internal void ReadMetaData(string Text, string Column, TStrings List, System.Predicate<TDBXReader> Keep)
        {
            Open();
            TDBXCommand Command = FDBXConnection.CreateCommand();
            try
            {
                Command.CommandType = TDBXCommandTypes.DbxMetaData;
                Command.Text = Text;
                TDBXReader Rows = Command.ExecuteQuery();
                try
                {
                    while (Rows.Next())
                        if (Keep == null || Keep(Rows))
                            List.Add(Rows[Column].AsString);
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            finally
            {
                Command.Dispose();
            }
        }

        /// <summary>The tables (and views) of the schema (any when empty), system tables when asked.</summary>
        public void GetTableNames(TStrings List, string SchemaName, bool SystemTables)
        {
            List.Clear();
            ReadMetaData("GetTables", "TableName", List, Row =>
                (SchemaName == "" || string.Equals(Row["SchemaName"].AsString, SchemaName, System.StringComparison.OrdinalIgnoreCase))
                && (SystemTables || !Row["TableType"].AsString.StartsWith("SYSTEM", System.StringComparison.OrdinalIgnoreCase)));
        }

        public void GetFieldNames(string TableName, TStrings List)
        {
            List.Clear();
            ReadMetaData("GetColumns " + TableName, "ColumnName", List, null);
        }

        public void GetIndexNames(string TableName, string SchemaName, TStrings List)
        {
            List.Clear();
            ReadMetaData("GetIndexes " + TableName, "IndexName", List, null);
        }

        public void GetProcedureNames(string PackageName, string SchemaName, TStrings List)
        {
            List.Clear();
            ReadMetaData("GetProcedures", "ProcedureName", List, Row => SchemaName == "" || string.Equals(Row["SchemaName"].AsString, SchemaName, System.StringComparison.OrdinalIgnoreCase));
        }

        public void GetPackageNames(TStrings List)
        {
            List.Clear();
            ReadMetaData("GetPackages", "PackageName", List, null);
        }

        /// <summary>A table's indexes, each with its fields in order, into IndexDefs.</summary>
        internal void ReadIndexDefs(string TableName, Db.TIndexDefs IndexDefs)
        {
            TStringList Names = new TStringList();
            TStringList Fields = new TStringList();
            ReadMetaData("GetIndexColumns " + TableName, "IndexName", Names, null);
            ReadMetaData("GetIndexColumns " + TableName, "ColumnName", Fields, null);
            for (int I = 0; I < Names.Count; I++)
            {
                Db.TIndexDef Def = null;
                for (int J = 0; J < IndexDefs.Count; J++)
                    if (IndexDefs.get_Items(J).Name == Names[I]) Def = IndexDefs.get_Items(J);
                if (Def == null)
                {
                    Def = (Db.TIndexDef)IndexDefs.Add();
                    Def.Name = Names[I];
                    Def.Fields = Fields[I];
                }
                else
                    Def.Fields += ";" + Fields[I];
            }
        }

        public void Close()
        {
            TDBXConnection Connection = FDBXConnection;
            FDBXConnection = null;
            if (Connection != null) Connection.Free();
        }
    }
}
