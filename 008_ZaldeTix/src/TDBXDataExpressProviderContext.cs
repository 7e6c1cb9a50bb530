/*
 * Rewrites a command's SQL text, replacing each ':name' parameter marker with a positional '?' and
 * binding the matching string values in the order the markers appear. BindParametersByOrdinal
 * walks the text with a lazily created TDBXSqlScanner and uses FindParameterByName to turn each
 * name into an index into the caller's value array. ExecuteQuery creates a command on FConnection,
 * binds parameters when values are given, and hands both command and reader to the returned table
 * storage. UseAnsiStrings selects the bound string type, and RemoveIsNull folds ':name IS NULL'
 * tests into constant predicates. The connection must be assigned through Connection before
 * ExecuteQuery or GetVendorProperty is called.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXMetaDataCommandFactory")]
    public class TDBXDataExpressProviderContext : TDBXProviderContext, System.IDisposable
    {
        /// <summary>
        /// Token codes: IS and NULL are registered with the scanner under these ids, and the
        /// identifier and symbol codes are compared against what NextToken returns.
        /// </summary>
        private const int TokenIs = 1;
        private const int TokenNull = 2;
        private const int TokenId = -2;
        private const int TokenSymbol = -9;
        private const int AnsiStringDataType = 1;
        private const int WideStringDataType = 26;
        /// <summary>
        /// Shared connection used to create commands and to read vendor properties. It is set only
        /// through the Connection property.
        /// </summary>
        internal protected TDBXConnection FConnection;
        /// <summary>
        /// Created on the first bind and reused for later binds. Dispose frees it.
        /// </summary>
        internal protected TDBXSqlScanner FScanner;
        internal protected string FParameterMarker;
        internal protected bool FMarkerIncludedInParameterName;
        internal protected bool FUseAnsiStrings;
        internal protected bool FRemoveIsNull;
        internal protected bool Disposed_;
        static TDBXDataExpressProviderContext()
        {
            // Runs the unit's static initialization before any member of this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
        }
        /// <summary>
        /// Leaves Command untouched when its text has no ':identifier' marker. Otherwise it
        /// replaces the text and rebuilds the parameter list from scratch. Example: with text "...
        /// A = :X AND :Y IS NULL", names ["X","Y"], values ["1", null] and RemoveIsNull set, the
        /// text becomes "... A = ? AND 1=1" and one parameter holding "1" is bound. ParameterValues
        /// may be changed in place.
        /// </summary>
        internal void BindParametersByOrdinal(global::ZaldeTix.TDBXCommand Command, string[] ParameterNames, string[] ParameterValues)
        {
            int tok, ParameterIndex;
            global::ZaldeTix.TDBXParameter parameter;
            int prevPos, i;
            global::ZaldeTix.TDBXParameterList prms;
            global::System.Text.StringBuilder newSQL;
            // Holds one index into ParameterNames for each '?' emitted, in text order, so a name
            // used twice gets two entries.
            int[] paramMap = null;
            int paramMapCount = 0;
            // Start of the next slice of unchanged text, as a 1-based position for Copy.
            prevPos = 1;
            newSQL = null;
            // The scanner is created once, with IS and NULL registered so the null-test lookahead
            // can recognise them.
            if (FScanner == null)
            {
                FScanner = new global::ZaldeTix.TDBXSqlScanner("", "", "");
                FScanner.RegisterId("IS", TokenIs);
                FScanner.RegisterId("NULL", TokenNull);
            }
            FScanner.Init(Command.Text);
            tok = FScanner.NextToken();
            if (tok != -1)
            {
                do
                {
                    // Any token other than the ':' symbol just advances the scan.
                    if ((tok != TokenSymbol) || (FScanner.Symbol != ':'))
                        tok = FScanner.NextToken();
                    else
                    {
                        // Scanner position at the marker. It bounds the unchanged text copied
                        // before the placeholder.
                        i = FScanner.NextIndex;
                        tok = FScanner.NextToken();
                        // A ':' not followed by an identifier is left in the text as it stands.
                        if (tok == TokenId)
                        {
                            // newSQL and paramMap are built only once a real marker is found. Text
                            // without markers therefore skips the rewrite below.
                            if (newSQL == null)
                            {
                                string commandText = Command.Text;
                                newSQL = new global::System.Text.StringBuilder((((commandText == null)) ? (0) : (commandText.Length)));
                                global::System.Array.Resize(ref paramMap, ((((ParameterNames != null)) ? (ParameterNames.Length) : (0))) * 3);
                            }
                            newSQL = newSQL.Append(global::Elrevia.Delphi.Units.System.Copy(Command.Text, prevPos, i - prevPos));
                            // Moves past the identifier so the next copied slice begins after it.
                            prevPos = FScanner.NextIndex + 1;
                            // Throws if the name is not in ParameterNames, which aborts the
                            // rewrite before the command is changed.
                            ParameterIndex = FindParameterByName(FScanner.Id, ParameterNames);
                            bool nullTest;
                            nullTest = false;
                            // LookAtNextToken only peeks, and NextToken consumes. If IS is not
                            // followed by NULL, IS is still consumed, but prevPos is unchanged, so
                            // the text "IS" is kept and a '?' is emitted for the name.
                            if (RemoveIsNull && (FScanner.LookAtNextToken() == TokenIs))
                            {
                                FScanner.NextToken();
                                if (FScanner.LookAtNextToken() == TokenNull)
                                {
                                    FScanner.NextToken();
                                    // Skips the whole ':name IS NULL' span so none of it is
                                    // copied.
                                    prevPos = FScanner.NextIndex + 1;
                                    nullTest = true;
                                    // The null test is decided here rather than by the server. A
                                    // value that compares equal to null becomes the always-true
                                    // "1=1", and any other value becomes "1=2".
                                    if (global::Elrevia.Delphi.Units.System.CompareStr(ParameterValues[ParameterIndex], (global::System.String)null) == 0)
                                        newSQL.Append("1=1");
                                    else
                                        newSQL.Append("1=2");
                                }
                            }
                            if (!nullTest)
                            {
                                newSQL.Append('?');
                                if ((((paramMap != null)) ? (paramMap.Length) : (0)) <= paramMapCount)
                                    global::System.Array.Resize(ref paramMap, paramMapCount + 2);
                                paramMap[paramMapCount] = ParameterIndex;
                                ++paramMapCount;
                            }
                        }
                    }
                } while (tok != -1);
            }
            // Only reached with a rewrite in progress.
            if (newSQL != null)
            {
                // Appends the remaining text from prevPos to the end. The count is Length -
                // prevPos + 1 because Copy is 1-based.
                newSQL = newSQL.Append(global::Elrevia.Delphi.Units.System.Copy(Command.Text, prevPos, (((Command.Text == null)) ? (0) : (Command.Text.Length)) - prevPos + 1));
                Command.Text = newSQL.ToString();
                prms = Command.Parameters;
                // Existing parameters are discarded, so the list matches the emitted '?' markers
                // one to one.
                prms.ClearParameters();
                for (i = 0; i < paramMapCount; ++i)
                {
                    ParameterIndex = paramMap[i];
                    parameter = Command.CreateParameter();
                    if (UseAnsiStrings)
                    {
                        parameter.DataType = AnsiStringDataType;
                    }
                    else
                    {
                        parameter.DataType = WideStringDataType;
                    }
                    // With RemoveIsNull, a value that compares equal to null is replaced by the
                    // string "A" in the caller's array, so the check below never binds SQL null in
                    // that mode.
                    if (RemoveIsNull && (global::Elrevia.Delphi.Units.System.CompareStr(ParameterValues[ParameterIndex], (global::System.String)null) == 0))
                        ParameterValues[ParameterIndex] = "A";
                    if (global::Elrevia.Delphi.Units.System.CompareStr(ParameterValues[ParameterIndex], (global::System.String)null) == 0)
                        parameter.Value.SetNull();
                    else if (UseAnsiStrings)
                        parameter.Value.SetAnsiString(ParameterValues[ParameterIndex]);
                    else
                        parameter.Value.SetWideString(ParameterValues[ParameterIndex]);
                    prms.AddParameter(parameter);
                }
                global::System.Object builderObject = newSQL;
                // Releases the builder, leaving newSQL null.
                global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref builderObject);
                newSQL = builderObject as global::System.Text.StringBuilder;
                paramMap = null;
            }
        }
        /// <summary>
        /// Searches from the last name backwards, so with duplicate names the highest index wins. A
        /// null or empty array, or a missing name, raises an exception carrying the name.
        /// </summary>
        internal int FindParameterByName([In] String ParameterName, string[] ParameterNames)
        {
            int Result;
            {
                {
                    Result = (((ParameterNames != null)) ? (ParameterNames.Length) : (0)) - 1;
                    bool found;
                    found = false;
                    while (!found && (Result >= 0))
                    {
                        if (global::Elrevia.Delphi.Units.System.CompareStr(ParameterNames[Result], ParameterName) == 0)
                            found = true;
                        else
                            --Result;
                    }
                    if (!found)
                        throw new global::System.Exception("ParameterName not found: " + ParameterName);
                    return Result;
                }
            }
        }
        public TDBXDataExpressProviderContext()
        {
        }
        /// <summary>
        /// Frees the scanner only once. Repeated calls do nothing because Disposed_ is set.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                global::System.Object scannerObject = FScanner;
                global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref scannerObject);
                FScanner = scannerObject as global::ZaldeTix.TDBXSqlScanner;
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Maps a numeric DataType code to the name of the matching platform type. Several codes
        /// share one name, and IsUnsigned is not consulted. Code 0 and any code not listed raise
        /// the unit's SUnknownDataType resource message.
        /// </summary>
        public override string GetPlatformTypeName([In] Int32 DataType, [In] Boolean IsUnsigned)
        {
            string Result;
            switch (DataType)
            {
                case 28:
                case 29:
                    Result = "Byte";
                    break;
                case 5:
                case 12:
                    Result = "SmallInt";
                    break;
                case 6:
                case 13:
                    Result = "TInt32";
                    break;
                case 18:
                case 19:
                    Result = "Int64";
                    break;
                case 4:
                    Result = "Boolean";
                    break;
                case 2:
                    Result = "TDBXDate";
                    break;
                case 10:
                    Result = "TDBXTime";
                    break;
                case 24:
                    Result = "TSQLTimeStamp";
                    break;
                case 32:
                    Result = "TSQLTimeStamp";
                    break;
                case WideStringDataType:
                    Result = "WideString";
                    break;
                case AnsiStringDataType:
                    Result = "AnsiString";
                    break;
                case 8:
                    Result = "TBcd";
                    break;
                case 27:
                    Result = "Single";
                    break;
                case 7:
                    Result = "Double";
                    break;
                case 9:
                case 15:
                    Result = "TBytes";
                    break;
                case 30:
                    Result = "TObject";
                    break;
                case 0:
                default:
                    throw new global::System.Exception(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXMetaDataCommandFactory), "ZaldeTix.DBXMetaDataCommandFactory:SUnknownDataType"));
            }
            return Result;
        }
        /// <summary>
        /// On success the returned TDBXReaderTableStorage owns both the command and the reader. If
        /// binding or execution throws, the finally block frees the command and the exception
        /// propagates.
        /// </summary>
        public override TDBXTableStorage ExecuteQuery([In] String Sql, [In] string[] ParameterNames, [In] string[] ParameterValues)
        {
            TDBXTableStorage Result;
            global::ZaldeTix.TDBXReader reader;

            global::ZaldeTix.TDBXCommand command = FConnection.CreateCommand();
            command.Text = Sql;
            try
            {
                // A null value array skips binding, leaving the SQL text exactly as given, markers
                // included.
                if (ParameterValues != null)
                    BindParametersByOrdinal(command, ParameterNames, ParameterValues);
                reader = command.ExecuteQuery();
                Result = new global::ZaldeTix.TDBXReaderTableStorage(command, reader);
                // Clearing the local keeps the finally block from freeing a command that now
                // belongs to the result.
                command = null;
            }
            finally
            {
                object commandObject = command;
                global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref commandObject);
                command = commandObject as global::ZaldeTix.TDBXCommand;
            }
            return Result;
        }
        public override TDBXTableStorage CreateTableStorage(int MetaDataCollectionIndex, [In] String MetaDataCollectionName, [In] TDBXColumnDescriptor[] Columns)
        {
            TDBXTableStorage Result = null;
            return Result;
        }
        public override TDBXRowStorage CreateRowStorage(int MetaDataCollectionIndex, [In] String MetaDataCollectionName, [In] TDBXColumnDescriptor[] Columns)
        {
            TDBXRowStorage Result = null;
            return Result;
        }
        public override void StartTransaction()
        {
        }
        public override void StartSerializedTransaction()
        {
        }
        public override void Commit()
        {
        }
        public override void Rollback()
        {
        }
        /// <summary>
        /// Returns the string "false" when the connection is null or is not a TDBXConnectionEx.
        /// Otherwise the result is whatever that connection reports.
        /// </summary>
        public override string GetVendorProperty([In] String name)
        {
            global::ZaldeTix.TDBXConnectionEx lEx;
            String Result = "false";
            lEx = null;
            if (FConnection is TDBXConnectionEx)
                lEx = FConnection as TDBXConnectionEx;
            if (lEx != null)
                Result = lEx.GetVendorProperty(name);
            return Result;
        }
        internal protected System.String GetSqlParameterMarker()
        {
            System.String Result = FParameterMarker;
            return Result;
        }
        internal protected bool GetMarkerIncludedInParameterName()
        {
            bool Result = FMarkerIncludedInParameterName;
            return Result;
        }
        [System.ComponentModel.Browsable(false)]
        public System.String SqlParameterMarker
        {
            get
            {
                System.String Result = FParameterMarker;
                return Result;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool IsMarkerIncludedInParameterName
        {
            get
            {
                bool Result = FMarkerIncludedInParameterName;
                return Result;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public global::ZaldeTix.TDBXConnection Connection
        {
            set
            {
                FConnection = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool UseAnsiStrings
        {
            get
            {
                bool Result = FUseAnsiStrings;
                return Result;
            }
            set
            {
                FUseAnsiStrings = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool RemoveIsNull
        {
            get
            {
                bool Result = FRemoveIsNull;
                return Result;
            }
            set
            {
                FRemoveIsNull = value;
            }
        }
    }
}
