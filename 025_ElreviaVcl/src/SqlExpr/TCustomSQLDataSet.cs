/*
 * Runs SQL commands over a connection as data sets. The base class keeps the connection, command
 * text and type, and turns them into a driver command whenever a cursor opens or ExecSQL runs.
 * Subclasses change only how the text is built: a query uses its SQL lines, a stored procedure
 * prefixes its package, and a table becomes SELECT * FROM with an ORDER BY taken from its index.
 * Changing the connection, text or type closes the data set first, so an open reader matches the
 * current command. Nested class-reference types give each class a shared Instance holding its type
 * handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Db;
using ZaldeTix;

namespace Elrevia.Vcl.SqlExpr
{
    /// <summary>What a SQL data set's CommandText names: a query, a table or a stored procedure.</summary>
    public enum TSQLCommandType : byte
    {
        ctQuery = 0,
        ctTable = 1,
        /// <summary>
        /// The values are stored in a byte; ctQuery, as 0, is the value of an unset field.
        /// </summary>
        ctStoredProc = 2,
    }

    /// <summary>
    /// The SQL data set, in no file; written from its callers (063's editors and registration):
    /// a command on its connection (a query's text, a table's rows or a stored procedure) whose
    /// reader is the open cursor, executed by ExecSQL.
    /// </summary>
    public abstract partial class TCustomSQLDataSet : TDataSet, IProviderSupport
    {
        internal TSQLConnection FSQLConnection;
        internal string FCommandText = "";
        /// <summary>
        /// Starts as ctQuery, matching the DefaultValue. The stored procedure and table subclasses
        /// set it directly in their constructors.
        /// </summary>
        internal TSQLCommandType FCommandType;
        internal string FSchemaName = "";
        internal string FSortFieldNames = "";
        /// <summary>
        /// Owned by this data set and never replaced: the Params setters copy into it with Assign.
        /// </summary>
        internal readonly TParams FParams;
        /// <summary>
        /// FCommand and FReader are set only while a cursor is open. OpenCursor fills them, and
        /// CloseCursor disposes and clears them.
        /// </summary>
        internal TDBXCommand FCommand;
        internal TDBXReader FReader;

        public TCustomSQLDataSet(Component AOwner) : base(AOwner)
        {
            FParams = new TParams(this);
        }

        public TSQLConnection SQLConnection
        {
            get { return FSQLConnection; }
            // Closes even when the same connection is assigned again, whereas CommandText and
            // CommandType close only when the value changes.
            set { Close(); FSQLConnection = value; }
        }

        [Browsable(false)]
        public string CommandText
        {
            get { return FCommandText; }
            set { if (value != FCommandText) { Close(); FCommandText = value; } }
        }

        [Browsable(false)]
        [DefaultValue(TSQLCommandType.ctQuery)]
        public TSQLCommandType CommandType
        {
            get { return FCommandType; }
            set { if (value != FCommandType) { Close(); FCommandType = value; } }
        }

        public string SchemaName { get { return FSchemaName; } set { FSchemaName = value; } }

        [Browsable(false)]
        public string SortFieldNames { get { return FSortFieldNames; } set { FSortFieldNames = value; } }

        [Browsable(false)]
        public TParams Params { get { return FParams; } set { FParams.Assign(value); } }

        /// <summary>The open cursor's reader, or null.</summary>
        [Browsable(false)]
        public TDBXReader Reader { get { return FReader; } }

        /// <summary>The character the connection's database quotes names with.</summary>
        public string GetQuoteChar()
        {
            // Opens the connection if needed. The first metadata row is the quote character, and
            // an empty list gives an empty string.
            CheckConnection();
            TStringList List = new TStringList();
            FSQLConnection.ReadMetaData("GetDatabase", "QuoteChar", List, null);
            return List.Count > 0 ? List[0] : "";
        }

        /// <summary>A table's command is a query of its rows, in the sort order asked for.</summary>
        protected internal virtual string GetCommandText()
        {
            // Queries and stored procedures pass their text through unchanged. For a table named
            // Orders with SortFieldNames "Name;Id", the result is SELECT * FROM Orders ORDER BY
            // Name,Id, since the field list uses ';' and SQL needs ','.
            if (FCommandType != TSQLCommandType.ctTable)
                return FCommandText;
            string Result = "SELECT * FROM " + FCommandText;
            return FSortFieldNames == "" ? Result : Result + " ORDER BY " + FSortFieldNames.Replace(';', ',');
        }

        internal void CheckConnection()
        {
            // Every command path goes through here, so the connection is opened before a command
            // is created from it.
            if (FSQLConnection == null)
                Db.Unit.DatabaseError("Missing SQLConnection", this);
            FSQLConnection.Open();
        }

        internal TDBXCommand MakeCommand()
        {
            CheckConnection();
            TDBXCommand Command = FSQLConnection.DBXConnection.CreateCommand();
            // Tables go to the driver as DbxSQL because their text has already become a SELECT.
            Command.CommandType = FCommandType == TSQLCommandType.ctStoredProc ? TDBXCommandTypes.DbxStoredProcedure : TDBXCommandTypes.DbxSQL;
            Command.Text = GetCommandText();
            return Command;
        }

        protected internal override void OpenCursor()
        {
            // The command is stored before the query runs, so if ExecuteQuery throws, CloseCursor
            // can still dispose it.
            FCommand = MakeCommand();
            FReader = FCommand.ExecuteQuery();
        }

        protected internal override void CloseCursor()
        {
            // The reader is disposed before the command that produced it. The null checks let this
            // run when OpenCursor did not finish.
            if (FReader != null) FReader.Dispose();
            if (FCommand != null) FCommand.Dispose();
            FReader = null;
            FCommand = null;
        }

        /// <summary>Executes the command without a cursor; the rows it affected.</summary>
        public int ExecSQL(bool ExecDirect)
        {
            // Uses its own command, separate from any open cursor's, and disposes it in finally
            // even when ExecuteUpdate throws.
            TDBXCommand Command = MakeCommand();
            try
            {
                Command.ExecuteUpdate();
                // The driver's RowsAffected is cast to int and returned as the count.
                return (int)Command.RowsAffected;
            }
            finally
            {
                Command.Dispose();
            }
        }

        /// <summary>A query's command is SQL; a table's is read by its name and indexes.</summary>
        public bool PSIsSQLBased()
        {
            // True for queries and stored procedures, false only for ctTable.
            return FCommandType != TSQLCommandType.ctTable;
        }
    }

    /// <summary>The data set that publishes its command: its text and type, sort order and parameters.</summary>
    public partial class TSQLDataSet : TCustomSQLDataSet
    {
        /// <summary>
        /// The new members only forward to the base properties and add Browsable(true), so the
        /// designer shows them. Code holding a TCustomSQLDataSet reference reads the same values.
        /// </summary>
        public TSQLDataSet(Component AOwner) : base(AOwner)
        {
        }

        [Browsable(true)]
        public new string CommandText { get { return base.CommandText; } set { base.CommandText = value; } }

        [Browsable(true), DefaultValue(TSQLCommandType.ctQuery)]
        public new TSQLCommandType CommandType { get { return base.CommandType; } set { base.CommandType = value; } }

        [Browsable(true)]
        public new string SortFieldNames { get { return base.SortFieldNames; } set { base.SortFieldNames = value; } }

        [Browsable(true)]
        public new TParams Params { get { return base.Params; } set { base.Params = value; } }
    }

    /// <summary>A query: its SQL lines are its command text.</summary>
    public partial class TSQLQuery : TCustomSQLDataSet
    {
        /// <summary>
        /// An owned list whose Text is the command. The SQL setter copies into it with Assign.
        /// </summary>
        internal readonly TStringList FSQL = new TStringList();

        public TSQLQuery(Component AOwner) : base(AOwner)
        {
        }

        public TStrings SQL { get { return FSQL; } set { FSQL.Assign(value); } }

        [Browsable(true)]
        public new TParams Params { get { return base.Params; } set { base.Params = value; } }

        protected internal override string GetCommandText()
        {
            // Ignores FCommandText, so a query always runs its SQL lines, sent as DbxSQL unless
            // CommandType is set to ctStoredProc.
            return FSQL.Text;
        }
    }

    /// <summary>A stored procedure, named with its package.</summary>
    public partial class TSQLStoredProc : TCustomSQLDataSet
    {
        internal string FPackageName = "";

        public TSQLStoredProc(Component AOwner) : base(AOwner)
        {
            // Set on the field rather than the property, so no Close runs on the new object.
            FCommandType = TSQLCommandType.ctStoredProc;
        }

        /// <summary>
        /// The getter reads the shared command text. The setter goes through CommandText, so a
        /// different name closes the data set.
        /// </summary>
        public string StoredProcName { get { return FCommandText; } set { CommandText = value; } }

        public string PackageName { get { return FPackageName; } set { FPackageName = value; } }

        [Browsable(true)]
        public new TParams Params { get { return base.Params; } set { base.Params = value; } }

        protected internal override string GetCommandText()
        {
            // With PackageName "Pkg" and name "Proc" the text is Pkg.Proc; without a package it is
            // just Proc.
            return FPackageName == "" ? FCommandText : FPackageName + "." + FCommandText;
        }

        public void ExecProc()
        {
            // Runs through ExecSQL and drops the row count it returns.
            ExecSQL(false);
        }
    }

    /// <summary>A table: its rows in the order of its index, its indexes read from the database.</summary>
    public partial class TSQLTable : TCustomSQLDataSet
    {
        internal string FIndexName = "";
        internal string FIndexFieldNames = "";
        internal string FMasterFields = "";
        /// <summary>
        /// Filled lazily by IndexDefs and cleared whenever TableName is set, so the indexes belong
        /// to the current table.
        /// </summary>
        internal readonly TIndexDefs FIndexDefs;

        public TSQLTable(Component AOwner) : base(AOwner)
        {
            FCommandType = TSQLCommandType.ctTable;
            FIndexDefs = new TIndexDefs(this);
        }

        public string TableName { get { return FCommandText; } set { CommandText = value; FIndexDefs.Clear(); } }

        public string IndexName { get { return FIndexName; } set { FIndexName = value; } }

        public string IndexFieldNames { get { return FIndexFieldNames; } set { FIndexFieldNames = value; } }

        public string MasterFields { get { return FMasterFields; } set { FMasterFields = value; } }

        /// <summary>The table's indexes, read from its connection's metadata when first asked.</summary>
        [Browsable(false)]
        public TIndexDefs IndexDefs
        {
            get
            {
                // Reads from the connection only when the list is empty, a connection is set and a
                // table is named. Otherwise it returns the list as it stands.
                if (FIndexDefs.Count == 0 && FSQLConnection != null && FCommandText != "")
                    FSQLConnection.ReadIndexDefs(FCommandText, FIndexDefs);
                return FIndexDefs;
            }
        }

        /// <summary>The index named IndexName, else the one IndexFieldNames names, orders the rows.</summary>
        protected internal override string GetCommandText()
        {
            // IndexFieldNames is the fallback. A matching IndexName, compared without case,
            // replaces it, and if several indexes match, the last one wins. For IndexName "ByName"
            // on an index with fields "Last;First", the text ends ORDER BY Last,First.
            // SortFieldNames is not consulted here.
            string Order = FIndexFieldNames;
            if (FIndexName != "")
                for (int I = 0; I < IndexDefs.Count; I++)
                    if (string.Equals(IndexDefs.get_Items(I).Name, FIndexName, StringComparison.OrdinalIgnoreCase))
                        Order = IndexDefs.get_Items(I).Fields;
            string Result = "SELECT * FROM " + FCommandText;
            return Order == "" ? Result : Result + " ORDER BY " + Order.Replace(';', ',');
        }

        /// <summary>The fields of the table's primary key.</summary>
        public void GetKeyFieldNames(TStrings List)
        {
            CheckConnection();
            // Clears List first, so it ends empty when no primary index is found.
            List.Clear();
            TStringList Keys = new TStringList();
            // Keys receives the IndexName of each metadata row whose IsPrimary is true. The field
            // lists then come from IndexDefs, not from the metadata.
            FSQLConnection.ReadMetaData("GetIndexes " + FCommandText, "IndexName", Keys, Row => Row["IsPrimary"].AsBoolean);
            // Fields are split on ';' and added in index order, so a key "A;B" adds A and then B.
            for (int I = 0; I < IndexDefs.Count; I++)
                if (Keys.IndexOf(IndexDefs.get_Items(I).Name) >= 0)
                    foreach (string Field in IndexDefs.get_Items(I).Fields.Split(';'))
                        List.Add(Field);
        }
    }

    /// <summary>The SQL monitor: the file its trace is saved to.</summary>
    public partial class TSQLMonitor : Component
    {
        public TSQLMonitor(Component AOwner)
        {
            // Uses TComponentHelper.Create with the owner in place of a base constructor call.
            TComponentHelper.Create(this, AOwner);
        }

        public string FileName { get; set; } = "";
    }

    // The class references, under the names 063's registration (DbxCtrlsReg.Unit.Register) takes.
    partial class TSQLConnection
    {
        /// <summary>
        /// Each Meta class stands for its outer class as a class reference, storing that class's
        /// type handle in FInstanceTypeHandle. Its shared Instance is created once, when the nested
        /// type initializes.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTSQLConnection : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTSQLConnection Instance = new MetaTSQLConnection();
            public MetaTSQLConnection() { FInstanceTypeHandle = typeof(TSQLConnection).TypeHandle; }
        }
    }

    partial class TCustomSQLDataSet
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTCustomSQLDataSet : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTCustomSQLDataSet Instance = new MetaTCustomSQLDataSet();
            public MetaTCustomSQLDataSet() { FInstanceTypeHandle = typeof(TCustomSQLDataSet).TypeHandle; }
        }
    }

    partial class TSQLDataSet
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTSQLDataSet : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTSQLDataSet Instance = new MetaTSQLDataSet();
            public MetaTSQLDataSet() { FInstanceTypeHandle = typeof(TSQLDataSet).TypeHandle; }
        }
    }

    partial class TSQLQuery
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTSQLQuery : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTSQLQuery Instance = new MetaTSQLQuery();
            public MetaTSQLQuery() { FInstanceTypeHandle = typeof(TSQLQuery).TypeHandle; }
        }
    }

    partial class TSQLStoredProc
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTSQLStoredProc : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTSQLStoredProc Instance = new MetaTSQLStoredProc();
            public MetaTSQLStoredProc() { FInstanceTypeHandle = typeof(TSQLStoredProc).TypeHandle; }
        }
    }

    partial class TSQLTable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTSQLTable : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTSQLTable Instance = new MetaTSQLTable();
            public MetaTSQLTable() { FInstanceTypeHandle = typeof(TSQLTable).TypeHandle; }
        }
    }

    partial class TSQLMonitor
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTSQLMonitor : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTSQLMonitor Instance = new MetaTSQLMonitor();
            public MetaTSQLMonitor() { FInstanceTypeHandle = typeof(TSQLMonitor).TypeHandle; }
        }
    }
}
