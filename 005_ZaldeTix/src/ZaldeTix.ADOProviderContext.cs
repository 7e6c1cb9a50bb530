/*
 * Runs SQL against an IDbConnection and returns the results as TDBXTable objects, after rewriting
 * the parameter syntax in the SQL. ExecuteQuery chooses a path by SqlParameterMarker. With no
 * marker, RemoveNamedParameters turns each ':NAME' into a positional '?' and the values are bound
 * as Arg1, Arg2 and so on. With a marker, RemoveExtraParameterMarkers simplifies '= :P OR (:P IS
 * NULL)' patterns and the values are bound by name. A transaction opened by StartTransaction or
 * StartSerializedTransaction is held in FTransaction and attached to each command created here
 * until Commit or Rollback clears it.
 */
namespace ZaldeTix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;

    public  class TADOProviderContext : TDBXProviderContext
    {
        
        /// <summary>
        /// When true, values are bound with the ANSI string DbTypes instead of the Unicode ones; it
        /// is read at bind time, so a change affects the next query.
        /// </summary>
        internal bool FUseAnsiStrings;
        internal System.Data.IDbConnection FConnection;
        /// <summary>
        /// Null or empty sends ExecuteQuery down the positional path; otherwise it is the prefix
        /// that replaces ':' in the SQL.
        /// </summary>
        internal string FParameterMarker;
        internal bool FMarkerIncludedInParameterName;
        internal TADOPlatformTypeNames FTypeNames;
        /// <summary>
        /// The open transaction, or null. The Start methods set it, and Commit and Rollback clear
        /// it.
        /// </summary>
        internal System.Data.IDbTransaction FTransaction;
        /// <summary>
        /// Virtual so that a subclass can supply the transaction attached to each command; here it
        /// returns FTransaction, which may be null.
        /// </summary>
        protected internal virtual System.Data.IDbTransaction CurrentTransAction()
        {
            System.Data.IDbTransaction LTransaction = default(System.Data.IDbTransaction);
            LTransaction = FTransaction;
            return LTransaction;
        }
        public TADOProviderContext()
        {
            FTypeNames = new TADOPlatformTypeNames();
        }
        
        /// <summary>
        /// Delegates to the TADOPlatformTypeNames built in the constructor, so an unknown code
        /// throws from there.
        /// </summary>
        public override string GetPlatformTypeName(int DataType, bool IsUnsigned)
        {
            System.String Result = default(System.String);
            Result = FTypeNames.GetPlatformTypeName(DataType, IsUnsigned);
            return Result;
        }
        
        public override TDBXTable ExecuteQuery(string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            TDBXTable Result;
            if (string.IsNullOrEmpty(FParameterMarker) || (FParameterMarker.Length) == 0)
            {
                Result = this.ExecuteQueryWithoutNamedParameters(Sql, ParameterNames, ParameterValues);
            }
            else
            {
                Result = this.ExecuteQueryWithNamedParameters(Sql, ParameterNames, ParameterValues);
            }
            return Result;
        }
        
        /// <summary>
        /// The returned table wraps a new DataTable named after the collection and carries the
        /// given column descriptions, but it holds no rows.
        /// </summary>
        public override TDBXTable CreateTableStorage(string CollectionName, TDBXValueType[] Columns)
        {
            var LDataTable = new System.Data.DataTable();
            LDataTable.TableName = CollectionName;
            TDBXTable LADOTable = new TDBXDataTableTable(CollectionName, LDataTable);
            LADOTable.Columns = Columns;
            return LADOTable;
        }
        
        /// <summary>
        /// Inserts and posts one empty row so the caller gets a table already positioned on a row
        /// it can fill; the table itself is returned as the row.
        /// </summary>
        public override TDBXTableRow CreateRowStorage(string CollectionName, TDBXValueType[] Columns)
        {
            TDBXTable LADOTable = default(TDBXTable);
            LADOTable = this.CreateTableStorage(CollectionName, Columns);
            LADOTable.Insert();
            LADOTable.Post();
            return LADOTable;
        }
        
        /// <summary>
        /// If BeginTransaction throws, the exception is caught here and FTransaction keeps its
        /// earlier value.
        /// </summary>
        public override void StartTransaction()
        {
            try
            {
                FTransaction = FConnection.BeginTransaction();
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Works like StartTransaction but asks for Serializable isolation.
        /// </summary>
        public override void StartSerializedTransaction()
        {
            try
            {
                FTransaction = FConnection.BeginTransaction(IsolationLevel.Serializable);
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Does nothing when no transaction is open; clearing the field means commands created
        /// later run without a transaction.
        /// </summary>
        public override void Commit()
        {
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
        
        /// <summary>
        /// Reads a property named Dbx from the connection's runtime type by reflection, then calls
        /// GetVendorProperty on it with Name. Returns "" when there is no connection, when Dbx or
        /// the returned value is null, or when any reflective step throws. A returned object that
        /// is not a string gives null.
        /// </summary>
        public override string GetVendorProperty(string Name)
        {
            object oldConnection;
            object Dbx;
            object VendorProperty;
            System.String Result = default(System.String);
            Result = "";
            if (FConnection != null)
            {
                try
                {
                    oldConnection = (FConnection);
                    Dbx = oldConnection.GetType().InvokeMember("Dbx", System.Reflection.BindingFlags.GetProperty, null, oldConnection, null);
                    if (Dbx != null)
                    {
                        VendorProperty = Dbx.GetType().InvokeMember("GetVendorProperty",
                            System.Reflection.BindingFlags.InvokeMethod, null, Dbx, new object[] { Name });
                        if (VendorProperty != null)
                        {
                            Result = VendorProperty as System.String;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return Result;
        }
        
        /// <summary>
        /// This is the positional path. When names are given, RemoveNamedParameters rewrites Sql to
        /// use '?' placeholders, and its output replaces ParameterValues, so the values follow the
        /// order of the placeholders in the text, not the order of ParameterNames.
        /// </summary>
        internal TDBXTable ExecuteQueryWithoutNamedParameters(string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            if (ParameterNames != null)
            {
                ParameterValues = this.RemoveNamedParameters(ref Sql, ParameterNames, ParameterValues);
            }
            int I;
            TDBXTable Result;
            System.Data.IDbCommand Command = default(System.Data.IDbCommand);
            Command = FConnection.CreateCommand();
            try
            {
                Command.Transaction = CurrentTransAction();
                Command.CommandText = Sql;
                System.Data.IDataParameterCollection ParameterData;
                System.Data.IDataParameter Parameter;
                if (ParameterValues != null)
                {
                    ParameterData = Command.Parameters;
                    I = 0;
                    if (((ParameterValues != null ? ParameterValues.Length : 0) - 1) >= I)
                    {
                        int LastIndex = (ParameterValues != null ? ParameterValues.Length : 0) - 1;
                        do 
                        {
                            Parameter = Command.CreateParameter();
                            // Names are Arg1, Arg2 and so on, following the order of
                            // ParameterValues.
                            Parameter.ParameterName = "Arg" + Convert.ToString(I + 1);
                            if (FUseAnsiStrings)
                            {
                                Parameter.DbType = DbType.AnsiStringFixedLength;
                            }
                            else
                            {
                                Parameter.DbType = DbType.StringFixedLength;
                            }
                            // Null and empty strings are both sent as DBNull, so an empty string
                            // is never bound as a value.
                            if (string.IsNullOrEmpty(ParameterValues[I]))
                            {
                                Parameter.Value = System.DBNull.Value;
                            }
                            else
                            {
                                Parameter.Value = ParameterValues[I];
                            }
                            ParameterData.Add((Parameter));
                        }
                        while (I++ != LastIndex);
                    }
                }
                System.Data.IDataReader DataReader = Command.ExecuteReader();
                if (DataReader == null)
                {
                    Result = null;
                }
                else
                {
                    Result = new TDBXDataReaderTable(Command, DataReader);
                }
                // Clearing Command once the table holds it means the finally block passes the
                // command to FreeAndNil only when an exception happened before the table took it.
                Command = null;
            }
            finally
            {
                object CommandObject = Command;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CommandObject);
                Command = CommandObject as System.Data.IDbCommand;
            }
            return Result;
        }
        
        /// <summary>
        /// This is the named path. The SQL is first simplified by RemoveExtraParameterMarkers, and
        /// each value is then bound under ParameterNames at the same index, so ParameterNames needs
        /// at least as many entries as ParameterValues.
        /// </summary>
        internal TDBXTable ExecuteQueryWithNamedParameters(string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            int I;
            TDBXTable Result;
            System.Data.IDbCommand Command = default(System.Data.IDbCommand);
            Command = FConnection.CreateCommand();
            try
            {
                Command.Transaction = CurrentTransAction();
                Command.CommandText = this.RemoveExtraParameterMarkers(Sql, ParameterNames, ParameterValues);
                System.Data.IDataParameterCollection ParameterData;
                System.Data.IDataParameter Parameter;
                if (ParameterValues != null)
                {
                    ParameterData = Command.Parameters;
                    I = 0;
                    if (((ParameterValues != null ? ParameterValues.Length : 0) - 1) >= I)
                    {
                        int LastIndex = (ParameterValues != null ? ParameterValues.Length : 0) - 1;
                        do 
                        {
                            Parameter = Command.CreateParameter();
                            if (FUseAnsiStrings)
                            {
                                Parameter.DbType = DbType.AnsiString;
                            }
                            else
                            {
                                // This path uses the variable-length string types, unlike the
                                // fixed-length ones on the positional path.
                                Parameter.DbType = DbType.String;
                            }
                            if (IsMarkerIncludedInParameterName)
                            {
                                // Example: the marker '@' and the name 'ID' give '@ID'.
                                Parameter.ParameterName = SqlParameterMarker + ParameterNames[I];
                            }
                            else
                            {
                                Parameter.ParameterName = ParameterNames[I];
                            }
                            if (string.IsNullOrEmpty(ParameterValues[I]))
                            {
                                Parameter.Value = System.DBNull.Value;
                            }
                            else
                            {
                                Parameter.Value = ParameterValues[I];
                            }
                            ParameterData.Add((Parameter));
                        }
                        while (I++ != LastIndex);
                    }
                }
                System.Data.IDataReader DataReader = Command.ExecuteReader();
                Result = new TDBXDataReaderTable(Command, DataReader);
                // The returned table takes the command here, as on the positional path.
                Command = null;
            }
            finally
            {
                object CommandObject = Command;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CommandObject);
                Command = CommandObject as System.Data.IDbCommand;
            }
            return Result;
        }
        
        /// <summary>
        /// For each name, this finds the first '= :NAME OR (:NAME IS NULL)' in the text; names are
        /// always matched with ':', whatever the marker is. With a value, the OR branch is dropped,
        /// so '(X = :P OR (:P IS NULL))' becomes '(X = :P)'. With a null or empty value, the text
        /// from just after the enclosing '(' up to the inner '(' is dropped, leaving '((:P IS
        /// NULL))'.
        /// </summary>
        internal string RemoveExtraParameterMarkers(string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            string MarkedParamName;
            int IndexStartMarker;
            int IndexStartParen;
            int I;
            int LastIndex;
            if (ParameterNames != null)
            {
                I = 0;
                if (((ParameterNames != null ? ParameterNames.Length : 0) - 1) >= I)
                {
                    LastIndex = (ParameterNames != null ? ParameterNames.Length : 0) - 1;
                    do 
                    {
                        MarkedParamName = ":" + ParameterNames[I];
                        IndexStartMarker = Sql.IndexOf("= " + MarkedParamName + " OR (" + MarkedParamName + " IS NULL)");
                        if (IndexStartMarker >= 0)
                        {
                            if (string.IsNullOrEmpty(ParameterValues[I]))
                            {
                                //Search backwards for (
                                IndexStartParen = this.FindMatchingStartParen(Sql, IndexStartMarker);
                                // Example with '(X = :P OR (:P IS NULL))': the '=' is at 3 and the
                                // matching '(' is at 0, so 3-0-1+2+2+5-1 = 10 characters from
                                // index 1 are removed, that is 'X = :P OR ', and the inner '(' is
                                // kept.
                                Sql = Sql.Remove(IndexStartParen + 1, IndexStartMarker - IndexStartParen - 1 + ("= ").Length + MarkedParamName.Length + (" OR (").Length - 1);
                            }
                            else
                            {
                                //Remove : OR (:
                                Sql = Sql.Remove(IndexStartMarker + ("= ").Length + MarkedParamName.Length, (" OR (").Length + MarkedParamName.Length + (" IS NULL)").Length);
                            }
                        }
                    }
                    while (I++ != LastIndex);
                }
                // This runs after all patterns are handled, because they are searched with ':'.
                // Every ':' in the text is then swapped for the marker, and this happens only when
                // ParameterNames is not null.
                if (SqlParameterMarker.Equals(":") == false)
                {
                    //Replace : with correct SQL Parameter Marker
                    Sql = Sql.Replace(":", SqlParameterMarker);
                }
            }
            return Sql;
        }
        
        /// <summary>
        /// Turns each ':NAME' in Sql into '?', writes the new text back through ref, and returns
        /// the values in placeholder order. Markers are found from the end of the original text
        /// backwards, so each edit to SqlBuilder lies after every marker still to be handled, and
        /// their offsets stay valid. Each name found after a ':' must be in ParameterNames, because
        /// its index is used to read ParameterValues.
        /// </summary>
        internal string[] RemoveNamedParameters(ref string Sql, string[] ParameterNames, string[] ParameterValues)
        {
            int I;
            System.Text.StringBuilder SqlBuilder;
            string[] Result;
            string StringDelimiter;
            ArrayList Arguments;
            ArrayList NamedParameters;
            int IndexOfMarker;
            string ParameterName;
            int ParameterIndex;
            string Placeholder;
            Boolean IsStatement;
            // Text starting with 'CALL ' is treated as a procedure call, which changes what an
            // empty value adds further down.
            IsStatement = !Sql.StartsWith("CALL ");
            StringDelimiter = ":";
            Arguments = new ArrayList();
            NamedParameters = new ArrayList(ParameterNames);
            
            SqlBuilder = new System.Text.StringBuilder(Sql);
            IndexOfMarker = Sql.LastIndexOf(StringDelimiter);
            if (IndexOfMarker >= 0)
            {
                do 
                {
                    ParameterName = this.GetParameterName(Sql, IndexOfMarker + StringDelimiter.Length);
                    ParameterIndex = NamedParameters.IndexOf(ParameterName);
                  
                    //Check if the parameter is of the form ({sql-text} = :p OR :p IS NULL)
                    if (Sql[IndexOfMarker - 1] == '(' && Sql.IndexOf(" IS NULL)", IndexOfMarker + StringDelimiter.Length + ParameterName.Length, " IS NULL)".Length) > 0)
                    {
    
                        //We have a match, replace with 1<2 or 1>2
                        if (string.IsNullOrEmpty(ParameterValues[ParameterIndex]))
                        {
                            Placeholder = "1<2";
                        }
                        else
                        {
                            Placeholder = "1>2";
                        }

                        // The test needs '(' just before the ':' and ' IS NULL)' just after the
                        // name. Removing ':NAME IS NULL' keeps the ')', so '(:P IS NULL)' becomes
                        // '(1<2)', always true, for an empty value and '(1>2)', always false,
                        // otherwise. No argument is added for this marker.
                        SqlBuilder.Remove(IndexOfMarker, StringDelimiter.Length + ParameterName.Length + " IS NULL)".Length - 1);
                        SqlBuilder.Insert(IndexOfMarker, Placeholder);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(ParameterValues[ParameterIndex]))
                        {
                            //If the parameter is not null, we can use its value
                            Arguments.Add(ParameterValues[ParameterIndex]);
                        }
                        else
                        {
                            //If it'll be null and we are calling a stored procedure, then leave the 
                            //named parameter marker in the SQL. If it's a statement, we'll need to create 
                            //an argument for the null parameter
                            if (IsStatement)
                            {
                                // This string is not empty, so the bind loop sends it as a value
                                // rather than as DBNull; a CALL adds null instead, which is bound
                                // as DBNull.
                                Arguments.Add("#$%X@Z");
                            }
                            else
                            {
                                Arguments.Add(null);
                            }
                        }
                    
                        // Removes the name first, while its offsets still hold, and then turns the
                        // ':' into '?', so ':ID' becomes '?'.
                        SqlBuilder.Replace(ParameterName, "", IndexOfMarker + StringDelimiter.Length, ParameterName.Length);
                        SqlBuilder.Replace(StringDelimiter, "?", IndexOfMarker, StringDelimiter.Length);
                    }
                
                    // Continues the backward search in the unchanged Sql from the character before
                    // this marker.
                    IndexOfMarker = Sql.LastIndexOf(StringDelimiter, IndexOfMarker - 1);
                }
                while (IndexOfMarker >= 0);
            }
            Sql = SqlBuilder.ToString();
            Result = new string[Arguments.Count];
            I = 0;
            if ((Result.Length - 1) >= I)
            {
                int LastIndex = Result.Length - 1;
                do 
                {
                    // Arguments were gathered from the last marker first, so this reverses them.
                    // Example: 'A = :X AND B = :Y' gathers Y then X, and the result is X, Y.
                    Result[I] = Arguments[Result.Length - I - 1] as string;
                }
                while (I++ != LastIndex);
            }
            return Result;
        }
        
        /// <summary>
        /// Walks left from just before IndexEndParen with a count that starts at 1; each ')' adds
        /// one and each '(' takes one away, and the index of the '(' that brings the count to 0 is
        /// returned. Example: in 'F((a) = :P', starting at '=', the ')' makes 2, the inner '('
        /// makes 1 and the outer '(' makes 0, so the result is 1. Returns 0 when no such '(' is
        /// found.
        /// </summary>
        internal int FindMatchingStartParen([System.Runtime.InteropServices.In] string Sql, [System.Runtime.InteropServices.In] int IndexEndParen)
        {
            char C;
            int I;
            int Count;
            int StartParen;
            
            StartParen = 0;
            Count = 1;
            I = IndexEndParen + 1;
            if (I > 1)
            {
                do 
                {
                    --I;
                    C = Sql[I - 1];
                    if (C == ')')
                    {
                        ++Count;
                    }
                    else
                        if (C == '(')
                        {
                            Count -= 1;
                            if (Count == 0)
                            {
                                StartParen = I - 1;
                                break;
                            }
                        }
                }
                while (I > 1);
            }
            return StartParen;
        }
        
        /// <summary>
        /// Reads from Index while the characters are A-Z or '_', so lowercase letters, digits and
        /// the end of the text all stop it; the end is handled by a '@' that fails the test.
        /// Example: at the 'C' of ':CUST_ID)' it returns 'CUST_ID'. A first character that does not
        /// match gives an empty name.
        /// </summary>
        internal string GetParameterName(string Sql, int Index)
        {
            char C;
            int I;
            int Start;
            I = Index + 1;
            Start = Index;
            //Underscore is allowed so that we can handle the p_paramname when calling a stored procedure                            
            if (I <= Sql.Length)
            {
                C =  (C = ((char) Sql[I - 1])); 
            }
            else
            {
                C = '@'; 
            }
            while ((C >= 'A' && C <= 'Z' || C == '_'))
            {
                ++I;
                if (I <= Sql.Length)
                {
                    C =  (C = ((char) Sql[I - 1])); 
                }
                else
                {
                    C = '@'; 
                }
            }
            string Result;
            
            Result = Sql.Substring(Start, I - 1 - Start);
            return Result;
        }
        
        /// <summary>
        /// Browsable(false) keeps this out of the design-time property grid. Its value chooses the
        /// path in ExecuteQuery and is the prefix that replaces ':'.
        /// </summary>
        [Browsable(false)]
        public string SqlParameterMarker
        {
            get
            {
                string LValue = default(string);
                LValue = FParameterMarker;
                return LValue;
            }
            set
            {
                FParameterMarker = value;
            }
        }
        
        /// <summary>
        /// Only the named path reads this.
        /// </summary>
        [Browsable(false)]
        public bool IsMarkerIncludedInParameterName
        {
            get
            {
                bool LValue = default(bool);
                LValue = FMarkerIncludedInParameterName;
                return LValue;
            }
            set
            {
                FMarkerIncludedInParameterName = value;
            }
        }
        
        /// <summary>
        /// Queries, transactions and GetVendorProperty all go through this connection, so it must
        /// be set before queries or transactions run.
        /// </summary>
        [Browsable(false)]
        public System.Data.IDbConnection Connection
        {
            get
            {
                System.Data.IDbConnection LValue = default(System.Data.IDbConnection);
                LValue = FConnection;
                return LValue;
            }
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
                bool LValue = default(bool);
                LValue = FUseAnsiStrings;
                return LValue;
            }
            set
            {
                FUseAnsiStrings = value;
            }
        }
    }

}
