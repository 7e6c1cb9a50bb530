/*
 * Runs SQL over an ADO.NET IDbConnection and returns the results as table storage, and also
 * handles transactions and platform type-name lookup. ExecuteQuery picks one of two binding paths
 * based on SqlParameterMarker. When the marker is empty, ":NAME" tokens are rewritten to
 * positional "?" placeholders. Otherwise the named form "= :NAME OR (:NAME IS NULL)" is simplified
 * and ":" is swapped for the marker. Both paths bind string values, turn null or empty values into
 * DBNull, attach the command to any transaction opened by the Start methods, and hand the command
 * and reader to TDataReaderTableStorage. Connection must be set before any query or transaction
 * call.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.ADOProviderContext")]
    public class TADOProviderContext: TDBXProviderContext
    {
        /// <summary>
        /// When true, string parameters are bound with ANSI DbTypes instead of Unicode ones:
        /// AnsiStringFixedLength on the positional path and AnsiString on the named path.
        /// </summary>
        internal bool FUseAnsiStrings;
        internal System.Data.IDbConnection FConnection;
        /// <summary>
        /// A null or empty marker sends ExecuteQuery down the positional "?" path. Any other value
        /// selects named binding, and that value replaces ":" in the SQL.
        /// </summary>
        internal string FParameterMarker;
        /// <summary>
        /// When true, each named parameter's ParameterName is the marker followed by the name, for
        /// example "@" plus "TABLE_NAME".
        /// </summary>
        internal bool FMarkerIncludedInParameterName;
        internal TADOPlatformTypeNames FTypeNames;
        /// <summary>
        /// Set by StartTransaction or StartSerializedTransaction and cleared by Commit or Rollback;
        /// while it is non-null, every command created by the query methods joins it.
        /// </summary>
        internal System.Data.IDbTransaction FTransaction;

        /// <summary>
        /// Returns the open transaction or null. Both query paths assign it to Command.Transaction,
        /// so null means the command runs outside any transaction.
        /// </summary>
        protected internal virtual System.Data.IDbTransaction CurrentTransAction()
        {
            System.Data.IDbTransaction TmpTempName_1 = FTransaction;
            return TmpTempName_1;
        }

        public TADOProviderContext()
        {
            FTypeNames = new TADOPlatformTypeNames();
        }

        public override string GetPlatformTypeName([In] int DataType, [In] bool IsUnsigned)
        {
            string TmpTempName_2 = FTypeNames.GetPlatformTypeName(DataType, IsUnsigned);
            return TmpTempName_2;
        }

        /// <summary>
        /// ParameterNames and ParameterValues are parallel arrays: each value belongs to the name
        /// at the same position.
        /// </summary>
        public override TDBXTableStorage ExecuteQuery([In] string Sql, [In] string[] ParameterNames, [In] string[] ParameterValues)
        {
            TDBXTableStorage TmpTempName_3;
            if (string.IsNullOrEmpty(FParameterMarker))
            {
                TmpTempName_3 = this.ExecuteQueryWithoutNamedParameters(Sql, ParameterNames, ParameterValues);
            }
            else
            {
                TmpTempName_3 = this.ExecuteQueryWithNamedParameters(Sql, ParameterNames, ParameterValues);
            }
            return TmpTempName_3;
        }

        /// <summary>
        /// The DataTable is created empty, with no DataColumns. It takes the collection name, and
        /// only the descriptor array is attached, through the storage.
        /// </summary>
        public override TDBXTableStorage CreateTableStorage(int MetaDataCollectionIndex, [In] string MetaDataCollectionName, [In] TDBXColumnDescriptor[] Columns)
        {
            System.Data.DataTable Table = new System.Data.DataTable();
            Table.TableName = MetaDataCollectionName;
            TDBXTableStorage Storage = new TDataTableStorage(MetaDataCollectionIndex, MetaDataCollectionName, Table);
            ((TDBXRowStorage) Storage).Columns = Columns;
            return Storage;
        }

        public override TDBXRowStorage CreateRowStorage(int MetaDataCollectionIndex, [In] string MetaDataCollectionName, [In] TDBXColumnDescriptor[] Columns)
        {
            // Builds a fresh table storage and runs NewRow then InsertRow on it once, so the
            // caller receives the storage after one row has been added.
            TDBXTableStorage Storage = CreateTableStorage(MetaDataCollectionIndex, MetaDataCollectionName, Columns);
            Storage.NewRow();
            Storage.InsertRow();
            return Storage;
        }

        public override void StartTransaction()
        {
            try
            {
                // If BeginTransaction throws, FTransaction is not assigned and keeps its previous
                // value.
                FTransaction = FConnection.BeginTransaction();
            }
            catch (Exception e92)
            {
                // Non-CLS exceptions arrive wrapped in RuntimeWrappedException and are unwrapped
                // first. The exception is stored in RaisedException and then cleared without being
                // rethrown, so the caller never sees a failed start.
                object TmpTempName_9 = e92 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e92).WrappedException : e92;
                Elrevia.Delphi.Units.System.RaisedException = TmpTempName_9;
                Elrevia.Delphi.Units.System.RaisedException = null;
            }
        }

        public override void StartSerializedTransaction()
        {
            try
            {
                // Works like StartTransaction but requests Serializable isolation from the
                // provider; a failure is caught and dropped in the same way.
                FTransaction = FConnection.BeginTransaction(System.Data.IsolationLevel.Serializable);
            }
            catch (Exception e108)
            {
                object TmpTempName_10 = e108 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e108).WrappedException : e108;
                Elrevia.Delphi.Units.System.RaisedException = TmpTempName_10;
                Elrevia.Delphi.Units.System.RaisedException = null;
            }
        }

        public override void Commit()
        {
            // With no open transaction, Commit and Rollback do nothing. Clearing the field
            // afterwards makes later queries run without a transaction until a new one is started.
            if (FTransaction != null)
            {
                FTransaction.Commit();
                FTransaction = null;
            }
        }

        public override void Rollback()
        {
            if (FTransaction != null)
            {
                FTransaction.Rollback();
                FTransaction = null;
            }
        }

        public override string GetVendorProperty([In] string Name)
        {
            string Result = "";
            if (FConnection != null)
            {
                try
                {
                    object Connection = FConnection;
                    // Reflection late-binds to a "Dbx" property on the connection's runtime type,
                    // then calls a GetVendorProperty method on the returned value. A connection
                    // type without these members throws, and the catch below handles it.
                    object ProviderValue = Connection.GetType().InvokeMember("Dbx", BindingFlags.GetProperty, null, Connection, null);
                    if (ProviderValue != null)
                    {
                        object RetVal = ProviderValue.GetType().InvokeMember("GetVendorProperty", BindingFlags.InvokeMethod, null, ProviderValue, new object[] {Name});
                        if (RetVal != null)
                        {
                            // A non-string return value becomes null through the as cast, so the
                            // method can return null as well as "".
                            Result = RetVal as string;
                        }
                    }
                }
                catch (Exception e136)
                {
                    // The exception is recorded and cleared just as in StartTransaction, so Result
                    // keeps whatever it held when the exception occurred, normally "".
                    object E = e136 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e136).WrappedException : e136;
                    Elrevia.Delphi.Units.System.RaisedException = E;
                    Elrevia.Delphi.Units.System.RaisedException = null;
                }
            }
            return Result;
        }

        [Browsable(false)]
        public string SqlParameterMarker
        {
            get
            {
                string TmpTempName_11 = FParameterMarker;
                return TmpTempName_11;
            }
            set
            {
                FParameterMarker = value;
            }
        }

        [Browsable(false)]
        public bool IsMarkerIncludedInParameterName
        {
            get
            {
                bool TmpTempName_12 = FMarkerIncludedInParameterName;
                return TmpTempName_12;
            }
            set
            {
                FMarkerIncludedInParameterName = value;
            }
        }

        [Browsable(false)]
        public System.Data.IDbConnection Connection
        {
            // This property is write-only. It must be set before any query or transaction call,
            // because those calls use FConnection members directly.
            set
            {
                FConnection = value;
            }
        }

        [Browsable(false)]
        public bool UseAnsiStrings
        {
            get
            {
                bool TmpTempName_13 = FUseAnsiStrings;
                return TmpTempName_13;
            }
            set
            {
                FUseAnsiStrings = value;
            }
        }

        internal TDBXTableStorage ExecuteQueryWithoutNamedParameters(string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            TDBXTableStorage Result;
            // When names are given, ":NAME" tokens in the SQL are rewritten to "?" and
            // ParameterValues is replaced by the values in SQL order. With no names, the SQL and
            // values are used as passed.
            if (ParameterNames != null)
                ParameterValues = RemoveNamedParameters(ref Sql, ParameterNames, ParameterValues);
            System.Data.IDbCommand Command = FConnection.CreateCommand();
            try
            {
                Command.Transaction = CurrentTransAction();
                Command.CommandText = Sql;
                if (ParameterValues != null)
                {
                    System.Data.IDataParameterCollection Parameters = Command.Parameters;
                    for (int Index = 0; Index < ParameterValues.Length; Index++)
                    {
                        System.Data.IDataParameter Parameter = Command.CreateParameter();
                        // The SQL now holds only "?" placeholders, so binding is positional and
                        // the parameter names are generated as Arg1, Arg2 and so on, in array
                        // order.
                        Parameter.ParameterName = "Arg" + System.Convert.ToString(Index + 1);
                        if (FUseAnsiStrings)
                        {
                            Parameter.DbType = System.Data.DbType.AnsiStringFixedLength;
                        }
                        else
                        {
                            Parameter.DbType = System.Data.DbType.StringFixedLength;
                        }
                        // Null or empty strings bind as DBNull. A value that RemoveNamedParameters
                        // replaced with its placeholder string is not empty, so it binds as text.
                        if (string.IsNullOrEmpty(ParameterValues[Index]))
                        {
                            Parameter.Value = System.DBNull.Value;
                        }
                        else
                        {
                            Parameter.Value = ParameterValues[Index];
                        }
                        Parameters.Add(Parameter);
                    }
                }
                System.Data.IDataReader Reader = Command.ExecuteReader();
                // The storage takes ownership of both the command and the reader. Nulling Command
                // keeps the finally block from freeing a command the storage still uses; if
                // anything earlier throws, Command is still set and the finally block frees it.
                Result = new TDataReaderTableStorage(Command, Reader);
                Command = null;
            }
            finally
            {
                object CommandObject = Command;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CommandObject);
            }
            return Result;
        }

        internal TDBXTableStorage ExecuteQueryWithNamedParameters(string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            TDBXTableStorage Result;
            System.Data.IDbCommand Command = FConnection.CreateCommand();
            try
            {
                Command.Transaction = CurrentTransAction();
                // CommandText is the SQL after RemoveExtraParameterMarkers has simplified the
                // NULL-tolerant comparisons and swapped ":" for the marker.
                Command.CommandText = RemoveExtraParameterMarkers(Sql, ParameterNames, ParameterValues);
                if (ParameterValues != null)
                {
                    System.Data.IDataParameterCollection Parameters = Command.Parameters;
                    for (int Index = 0; Index < ParameterValues.Length; Index++)
                    {
                        System.Data.IDataParameter Parameter = Command.CreateParameter();
                        if (FUseAnsiStrings)
                        {
                            Parameter.DbType = System.Data.DbType.AnsiString;
                        }
                        else
                        {
                            Parameter.DbType = System.Data.DbType.String;
                        }
                        // ParameterNames needs at least as many entries as ParameterValues,
                        // because each value takes its name from the same index.
                        if (IsMarkerIncludedInParameterName)
                        {
                            Parameter.ParameterName = SqlParameterMarker + ParameterNames[Index];
                        }
                        else
                        {
                            Parameter.ParameterName = ParameterNames[Index];
                        }
                        if (string.IsNullOrEmpty(ParameterValues[Index]))
                        {
                            Parameter.Value = System.DBNull.Value;
                        }
                        else
                        {
                            Parameter.Value = ParameterValues[Index];
                        }
                        Parameters.Add(Parameter);
                    }
                }
                System.Data.IDataReader Reader = Command.ExecuteReader();
                // The same ownership handoff as the positional path: the storage keeps the
                // command, and the finally block frees it only when execution did not get this
                // far.
                Result = new TDataReaderTableStorage(Command, Reader);
                Command = null;
            }
            finally
            {
                object CommandObject = Command;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CommandObject);
            }
            return Result;
        }

        /// <summary>
        /// For each name, this method looks only for the exact text "= :NAME OR (:NAME IS NULL)",
        /// with that spacing, and handles only the first occurrence of it.
        /// </summary>
        internal string RemoveExtraParameterMarkers(string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            string Result = null;
            if (ParameterNames != null)
            {
                for (int Index = 0; Index < ParameterNames.Length; Index++)
                {
                    string Parameter = ":" + ParameterNames[Index];
                    int I = Sql.IndexOf("= " + Parameter + " OR (" + Parameter + " IS NULL)");
                    if (I >= 0)
                    {
                        if (string.IsNullOrEmpty(ParameterValues[Index]))
                        {
                            // Example for an empty value: in "(A = :X OR (:X IS NULL))" the "=" is
                            // at index 3 and the enclosing "(" is at 0. Removing 10 characters
                            // from index 1 drops "A = :X OR ", which leaves "((:X IS NULL))".
                            int StartParen = FindMatchingStartParen(Sql, I);
                            Sql = Sql.Remove(StartParen + 1, I - StartParen - 1 + "= ".Length + Parameter.Length + " OR (".Length - 1);
                        }
                        else
                        {
                            // For a non-empty value, the 16 characters " OR (:X IS NULL)" after "=
                            // :X" are cut, so "(A = :X OR (:X IS NULL))" becomes "(A = :X)".
                            Sql = Sql.Remove(I + "= ".Length + Parameter.Length, " OR (".Length + Parameter.Length + " IS NULL)".Length);
                        }
                    }
                }
                // Every ":" in the SQL is replaced, not only the parameter markers, and only when
                // ParameterNames is non-null.
                if (!SqlParameterMarker.Equals(":"))
                {
                    Sql = Sql.Replace(":", SqlParameterMarker);
                }
            }
            Result = Sql;
            return Result;
        }

        /// <summary>
        /// Rewrites Sql in place through ref and returns the values in the order their "?"
        /// placeholders appear.
        /// </summary>
        internal string[] RemoveNamedParameters(ref string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            string ParameterMarker = ":";
            // For statements starting with "CALL ", empty values are passed on as null; for all
            // other statements they become a fixed placeholder string.
            bool UsingQuestion = !Sql.StartsWith("CALL ");
            ArrayList Values = new ArrayList();
            ArrayList Names = new ArrayList(ParameterNames);
            StringBuilder TmpStr = new StringBuilder(Sql);
            // The scan runs from the last ":" backwards. Edits to TmpStr only touch text at or
            // after I, so positions found in the unchanged Sql still line up with TmpStr for
            // everything before I.
            int I = Sql.LastIndexOf(ParameterMarker);
            if (I >= 0)
            {
                do
                {
                    // Each name found must be listed in ParameterNames, because its index selects
                    // the value.
                    string Name = GetParameterName(Sql, I + ParameterMarker.Length);
                    int Index = Names.IndexOf(Name);
                    // Matches the form "(:NAME IS NULL)": the marker sits directly after "(" and "
                    // IS NULL)" follows the name immediately.
                    if (Sql[I - 1] == '(' && Sql.IndexOf(" IS NULL)", I + ParameterMarker.Length + Name.Length, " IS NULL)".Length) > 0)
                    {
                        string Value;
                        if (string.IsNullOrEmpty(ParameterValues[Index]))
                        {
                            Value = "1<2";
                        }
                        else
                        {
                            Value = "1>2";
                        }
                        // Example: "(:X IS NULL)" becomes "(1<2)", which is always true, when X's
                        // value is empty, and "(1>2)", which is always false, otherwise. This
                        // occurrence adds no value to the list.
                        TmpStr.Remove(I, ParameterMarker.Length + Name.Length + " IS NULL)".Length - 1);
                        TmpStr.Insert(I, Value);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(ParameterValues[Index]))
                        {
                            Values.Add(ParameterValues[Index]);
                        }
                        else
                        {
                            if (UsingQuestion)
                            {
                                Values.Add("#$%X@Z");
                            }
                            else
                            {
                                Values.Add(null);
                            }
                        }
                        // The name is deleted first and the marker then becomes "?", so ":X" turns
                        // into "?" at the same position.
                        TmpStr.Replace(Name, "", I + ParameterMarker.Length, Name.Length);
                        TmpStr.Replace(ParameterMarker, "?", I, ParameterMarker.Length);
                    }
                    I = Sql.LastIndexOf(ParameterMarker, I - 1);
                }
                while (I >= 0);
            }
            Sql = TmpStr.ToString();
            // Values were collected from the last marker to the first, so they are reversed here.
            // Example: "A=:X AND B=:Y" with values "1" and "2" collects "2","1" and returns
            // "1","2".
            string[] Result = new string[Values.Count];
            for (int Index = 0; Index < Result.Length; Index++)
            {
                Result[Index] = Values[Result.Length - Index - 1] as string;
            }
            return Result;
        }

        /// <summary>
        /// Walks left from the character before IndexEndParen, starting at level one, counting ")"
        /// up and "(" down. It returns the 0-based index of the first "(" left unclosed, or 0 if
        /// none is found. Example: "(A = :X ..." with "=" at 3 returns 0.
        /// </summary>
        internal int FindMatchingStartParen([In] string Sql, [In] int IndexEndParen)
        {
            int Result = 0;
            int I = IndexEndParen + 1;
            int Level = 1;
            char C = default(char);
            if (I > 1)
            {
                do
                {
                    I--;
                    C = Sql[I - 1];
                    if (System.Convert.ToInt32(C) == 41)
                    {
                        Level++;
                    }
                    else
                    {
                        if (System.Convert.ToInt32(C) == 40)
                        {
                            Level--;
                            if (Level == 0)
                            {
                                Result = I - 1;
                                break;
                            }
                        }
                    }
                }
                while (I > 1);
            }
            return Result;
        }

        /// <summary>
        /// Index is the 0-based position just after the marker, while StartIdx counts 1-based. Only
        /// A to Z and "_" count as name characters, so a lowercase letter or a digit ends the name.
        /// Example: in "X=:AB)" with Index 3, reading stops at ")" and "AB" is returned.
        /// </summary>
        internal string GetParameterName(string Sql, int Index)
        {
            string Result = null;
            int StartIdx = Index + 1;
            int FirstIdx = Index;
            char C = default(char);
            if (StartIdx <= Sql.Length)
            {
                C = Sql[StartIdx - 1];
            }
            else
            {
                // Past the end of the string, "@" stands in as a stop character because it lies
                // outside the accepted range.
                C = '@';
            }
            while ((C >= 65 && C <= 90) || C == '_')
            {
                StartIdx++;
                if (StartIdx <= Sql.Length)
                {
                    C = Sql[StartIdx - 1];
                }
                else
                {
                    C = '@';
                }
            }
            Result = Sql.Substring(FirstIdx, StartIdx - 1 - FirstIdx);
            return Result;
        }
    }
}
