/*
 * Rewrites named-parameter SQL for a DBX connection and runs it, serving as the provider context a
 * metadata reader uses. ExecuteQuery creates a command on the connection given through Connection.
 * When values are passed, BindParametersByOrdinal scans the text, replaces each :Name marker with
 * a positional ?, and rebuilds the command's parameter list in marker order, looking names up
 * through FindParameterByName. With RemoveIsNull on, a ':Name IS NULL' test is folded into a
 * constant 1=1 or 1=2 instead. The SQL scanner is created on the first bind, kept in FScanner for
 * later calls, and freed by Dispose.
 */
namespace ZaldeTix
{
    using System;
    using ZaldeTix.Units;
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataCommandFactory")]
    public class TDBXDataExpressProviderContext : TDBXProviderContext, System.IDisposable
    {
        /// <summary>
        /// Connection that ExecuteQuery creates commands on and GetVendorProperty reads from; it is
        /// set through the write-only Connection property and must be set before either is called.
        /// </summary>
        protected internal TDBXConnection FConnection;
        /// <summary>
        /// Created by the first BindParametersByOrdinal call with IS and NULL registered, then
        /// reused by every later call until Dispose frees it.
        /// </summary>
        protected internal TDBXSqlScanner FScanner;
        protected internal string FParameterMarker;
        protected internal bool FMarkerIncludedInParameterName;
        protected internal bool FUseAnsiStrings;
        protected internal bool FRemoveIsNull;
        /// <summary>
        /// Guards Dispose so the scanner is freed at most once.
        /// </summary>
        protected internal bool Disposed_;
        
        /// <summary>
        /// Replaces the :Name markers in Command.Text with ? and refills Command.Parameters so that
        /// the n-th ? is bound to the value whose name matches the n-th kept marker.
        /// ParameterValues is read at positions found in ParameterNames, so it must have at least
        /// as many entries. When no ':' followed by an identifier is found, the command's text and
        /// parameters are left as they were.
        /// </summary>
        internal void BindParametersByOrdinal(ZaldeTix.TDBXCommand Command, string[] ParameterNames, string[] ParameterValues)
        {
            // Codes that the results of NextToken and LookAtNextToken are compared against; IS and
            // NULL are registered under 1 and 2 below so that LookAtNextToken can report them.
            const int TokenEos = -1;
            const int TokenId = -2;
            const int TokenSymbol = -9;
            const int TokenIs = 1;
            const int TokenNull = 2;
            int Token = 0;
            int ParameterIndex = 0;
            int Index = 0;
            int SelectPosition = 0;
            int EndMarkerAtPosition = 0;
            int Parameters = 0;
            // ArrayIndex[k] holds the ParameterNames position for the k-th ? written, and
            // Parameters counts them. For names [A, B] and text using :B, :A, :B, its first
            // entries end as [1, 0, 1] and Parameters = 3.
            int[] ArrayIndex = null;
            Parameters = 0;
            // Copy positions are 1-based; SelectPosition marks the start of the source text not
            // yet copied into Buffer.
            SelectPosition = 1;
            EndMarkerAtPosition = 1;
            System.Text.StringBuilder Buffer = null;
            if ( FScanner == null )
            {
                FScanner = new TDBXSqlScanner("", "", "");
                FScanner.RegisterId("IS", TokenIs);
                FScanner.RegisterId("NULL", TokenNull);
            }
            FScanner.Init(Command.Text);
            Token = FScanner.NextToken();
            if ( Token != TokenEos )
            {
                do
                {
                    // A ':' counts as a marker only when the very next token is an identifier;
                    // otherwise the token just read stays in Token and is examined on the next
                    // pass rather than skipped, so '::' is still checked for a marker.
                    if ( Token == TokenSymbol && FScanner.Symbol == ':' )
                    {
                        EndMarkerAtPosition = FScanner.NextIndex;
                        Token = FScanner.NextToken();
                        if ( Token == TokenId )
                        {
                            // Buffer stays null until the first real marker, and the end of the
                            // method uses that to tell whether anything was rewritten.
                            if ( Buffer == null )
                            {
                                // Make the new SQL statement, and
                                // remember to bind the right parameter elsewhere
                                Buffer = new System.Text.StringBuilder(Command.Text?.Length ?? 0);
                                // Starts with three slots per name; the size check before each
                                // store grows the array when a query uses names more often.
                                System.Array.Resize(ref ArrayIndex, (ParameterNames != null ? ParameterNames.Length : 0) * 3);
                            }
                            Buffer.Append(Elrevia.Delphi.Units.System.Copy(Command.Text, SelectPosition, EndMarkerAtPosition - SelectPosition));
                            // The next copy starts just past the identifier, so the :Name text
                            // itself is dropped from the new SQL.
                            SelectPosition = FScanner.NextIndex + 1;
                            // Throws when the name is not in ParameterNames; Command.Text is only
                            // assigned at the end, so it is then unchanged.
                            ParameterIndex = FindParameterByName(FScanner.Id, ParameterNames);
                            bool IsNullReplaced = false;
                            // IS and NULL are consumed only when both follow the marker in that
                            // order. If IS is not followed by NULL, the scanner has passed over
                            // IS, but its text is still copied later because SelectPosition was
                            // not moved.
                            if ( RemoveIsNull && FScanner.LookAtNextToken() == TokenIs )
                            {
                                FScanner.NextToken();
                                if ( FScanner.LookAtNextToken() == TokenNull )
                                {
                                    FScanner.NextToken();
                                    // Moving SelectPosition past NULL drops everything from the
                                    // marker through NULL, and the constant below takes its place,
                                    // so no ? or parameter is added. In 'x = 1 OR :P IS NULL',
                                    // that part becomes 1=1 when P's value compares equal to null,
                                    // and 1=2 otherwise.
                                    SelectPosition = FScanner.NextIndex + 1;
                                    IsNullReplaced = true;
                                    if ( Elrevia.Delphi.Units.System.CompareStr(ParameterValues[ParameterIndex], (string)null) == 0 )
                                    {
                                        Buffer.Append("1=1");
                                    }
                                    else
                                    {
                                        Buffer.Append("1=2");
                                    }
                                }
                            }
                            
                            if ( !IsNullReplaced )
                            {
                                Buffer.Append('?');
                                
                                if ( (ArrayIndex != null ? ArrayIndex.Length : 0) <= Parameters )
                                {
                                    System.Array.Resize(ref ArrayIndex, Parameters + 2);
                                }
                                
                                ArrayIndex[Parameters] = ParameterIndex;
                                Parameters++;
                            }
                        }
                    }
                    else
                    {
                         Token = FScanner.NextToken();
                    }
                } while (Token != TokenEos);
            }
            
            if ( Buffer != null )
            {
                // Appends the tail after the last rewritten marker, from SelectPosition to the end
                // of the text.
                Buffer.Append(Elrevia.Delphi.Units.System.Copy(Command.Text, SelectPosition, (Command.Text?.Length ?? 0) - SelectPosition + 1));
                Command.Text = Buffer.ToString();
                TDBXParameterList ParameterList = Command.Parameters;
                // Because ? markers bind by position, the old parameters are cleared and one new
                // parameter is added per ArrayIndex entry, in marker order.
                ParameterList.ClearParameters();
                for (Index = 0; Index < Parameters; Index++)
                {
                    ParameterIndex = ArrayIndex[Index];
                    ZaldeTix.TDBXParameter Parameter = default(ZaldeTix.TDBXParameter);
                    Parameter = Command.CreateParameter();
                    if ( UseAnsiStrings )
                    {
                        Parameter.DataType = TDBXDataTypes.AnsiStringType;
                    }
                    else
                    {
                        Parameter.DataType = TDBXDataTypes.WideStringType;
                    }
                    // The replacement is written into the caller's ParameterValues array, so with
                    // RemoveIsNull on, the SetNull branch below is not reached for this value.
                    if ( RemoveIsNull && Elrevia.Delphi.Units.System.CompareStr(ParameterValues[ParameterIndex], (string)null) == 0 )
                    {
                        // HACK: Remove IS NULL.
                        ParameterValues[ParameterIndex] = "A";
                    }
                    
                    // With RemoveIsNull off, a value comparing equal to null is bound as a
                    // database null rather than as a string.
                    if ( Elrevia.Delphi.Units.System.CompareStr(ParameterValues[ParameterIndex], (string)null) == 0 )
                    {
                        Parameter.Value.SetNull();
                    }
                    else if ( UseAnsiStrings )
                    {
                        ZaldeTix.TDBXWritableValue Value = Parameter.Value;
                        Elrevia.Delphi.AnsiString AnsiValue;
                        AnsiValue.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(ParameterValues[ParameterIndex]);
                        Value.SetAnsiString(AnsiValue);
                    }
                    else
                    {
                        Parameter.Value.SetString(ParameterValues[ParameterIndex]);
                    }
                    
                    ParameterList.AddParameter(Parameter);
                }
                
                object BufferObject = Buffer;
                SysUtils.FreeAndNil(ref BufferObject);
                Buffer = BufferObject as System.Text.StringBuilder;
                ArrayIndex = null;
            }
        }
        
        /// <summary>
        /// Searches from the last entry down to the first, so with duplicate names the later one
        /// wins: names [A, B, A] and name A give 2. A null or empty array starts at -1 and goes
        /// straight to the exception.
        /// </summary>
        internal int FindParameterByName([System.Runtime.InteropServices.In] string ParameterName, string[] ParameterNames)
        {
            int Result = 0;
            Result = (ParameterNames != null ? ParameterNames.Length : 0) - 1;
            bool Break = false;
            while (!Break && Result >= 0)
            {
                if ( Elrevia.Delphi.Units.System.CompareStr(ParameterNames[Result], ParameterName) == 0 )
                {
                    Break = true;
                }
                else
                {
                    Result = Result - 1;
                }
            }
            
            if ( !Break )
            {
                throw new System.Exception("ParameterName not found: " + ParameterName);
            }
            return Result;
        }
        
        // Destructor
        [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
        public virtual void Dispose()
        {
            // FreeAndNil also clears FScanner; Disposed_ makes repeated calls do nothing.
            if ( !Disposed_ )
            {
                object ScannerObject = FScanner;
                SysUtils.FreeAndNil(ref ScannerObject);
                FScanner = ScannerObject as ZaldeTix.TDBXSqlScanner;
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Maps a DBX data type code to a platform type name through a fixed switch. Signed and
        /// unsigned 32-bit and 64-bit codes share one name, interval maps to the timestamp name,
        /// and Blob, Bytes and VarBytes all give TBytes. Unknown and any unlisted code throw with
        /// the SUnknownDataType resource message.
        /// </summary>
        public override string GetPlatformTypeName([System.Runtime.InteropServices.In] int DataType, [System.Runtime.InteropServices.In] bool IsUnsigned)
        {
            string Result = "";
            switch (DataType)
            {
                case (int)(ZaldeTix.TDBXDataTypes.UInt8Type):
                Result = "Byte";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.Int8Type):
                Result = "ShortInt";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.UInt16Type):
                Result = "Word";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.Int16Type):
                Result = "SmallInt";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.Int32Type):
                case (int)(ZaldeTix.TDBXDataTypes.UInt32Type):
                Result = "TInt32";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.Int64Type):
                case (int)(ZaldeTix.TDBXDataTypes.UInt64Type):
                Result = "Int64";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.BooleanType):
                Result = "Boolean";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.DateType):
                Result = "TDBXDate";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.TimeType):
                Result = "TDBXTime";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.TimeStampType):
                Result = "TSQLTimeStamp";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.IntervalType):
                Result = "TSQLTimeStamp";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.TimeStampOffsetType):
                Result = "TSQLTimeStampOffset";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.WideStringType):
                Result = "String";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.AnsiStringType):
                Result = "AnsiString";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.BcdType):
                Result = "TBcd";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.SingleType):
                Result = "Single";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.DoubleType):
                Result = "Double";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.BlobType):
                case (int)(ZaldeTix.TDBXDataTypes.BytesType):
                case (int)(ZaldeTix.TDBXDataTypes.VarBytesType):
                Result = "TBytes";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.ObjectType):
                Result = "TObject";
                break;
                case (int)(ZaldeTix.TDBXDataTypes.UnknownType):
                default:
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnknownDataType"));
            }
            return Result;
        }
        
        /// <summary>
        /// Runs Sql on a new command from FConnection, binding by ordinal only when ParameterValues
        /// is not null, and returns a table over the reader, or null when the command gives no
        /// reader.
        /// </summary>
        public override TDBXTable ExecuteQuery([System.Runtime.InteropServices.In] string Sql, [System.Runtime.InteropServices.In] string[] ParameterNames, [System.Runtime.InteropServices.In] string[] ParameterValues)
        {
            TDBXTable Result = default(TDBXTable);
            TDBXReader Reader = default(TDBXReader);
            TDBXCommand Command = FConnection.CreateCommand();
            Command.Text = Sql;
            try
            {
                if ( ParameterValues != null )
                {
                    BindParametersByOrdinal(Command, ParameterNames, ParameterValues);
                }
                Reader = Command.ExecuteQuery();
                if ( Reader == null )
                {
                    Result = null;
                }
                else
                {
                    // The table storage takes both the command and the reader, possibly wrapped
                    // for string trimming. Clearing Command hands ownership over, so the finally
                    // block does not free a command the table still reads from.
                    Result = TDBXStringTrimTable.CreateTrimTableIfNeeded(new TDBXReaderTableStorage(Command, Reader));
                    Command = null;
                }
                
            }
            finally
            {
                // Frees the command on every exit where no table took it, including when binding
                // or execution throws.
                object CommandObject = Command;
                SysUtils.FreeAndNil(ref CommandObject);
                Command = CommandObject as TDBXCommand;
            }
            return Result;
        }
        
        public override TDBXTable CreateTableStorage([System.Runtime.InteropServices.In] string CollectionName, [System.Runtime.InteropServices.In] TDBXValueType[] Columns)
        {
            TDBXTable Result = null;
            return Result;
        }
        
        public override TDBXTableRow CreateRowStorage([System.Runtime.InteropServices.In] string CollectionName, [System.Runtime.InteropServices.In] TDBXValueType[] Columns)
        {
            TDBXTableRow Result = null;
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
        
        public override string GetVendorProperty([System.Runtime.InteropServices.In] string name)
        {
            string Result = FConnection.GetVendorProperty(name);
            return Result;
        }
        
        protected internal string GetSqlParameterMarker()
        {
            string Result = FParameterMarker;
            return Result;
        }
        
        protected internal bool GetMarkerIncludedInParameterName()
        {
            bool Result = FMarkerIncludedInParameterName;
            return Result;
        }
        
        // Constructor
        public TDBXDataExpressProviderContext()
        {
        }
        
        [System.ComponentModel.Browsable(false)]
        public string SqlParameterMarker
        {
            get
            {
                string Result = FParameterMarker;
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
        public TDBXConnection Connection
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
        
        /// <summary>
        /// Runs the DBXMetaDataCommandFactory unit class's static constructor before this class is
        /// used; RunClassConstructor does nothing if it has already run.
        /// </summary>
        static TDBXDataExpressProviderContext()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
        }
    }
}
