/*
 * Implements a tracing delegate driver. A loader is registered with the class registry when the
 * DBXTrace unit starts, and it builds a TDBXTraceDriver for driver definitions whose DriverUnit is
 * DBXTrace. For each connection, the driver reads TraceFlags, TraceFile and TraceDriver from the
 * connection properties. It shares one reference-counted trace output per file name and wraps the
 * connection made by the next driver in a TDBXTraceConnection. That connection, its commands and
 * its parameters write each call as a Pascal statement through the output's formatter, but only
 * for flags the context is tracing. Each output acquisition must be released exactly once, and the
 * last release disposes the output.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

// The trace driver's classes that no file holds, written from their callers in DBXTrace.cs,
// DBXTrace.pas.cs, ZaldeTix.Units.DBXTrace.cs, TDBXTraceReader.cs, TDBXTraceParameterList.cs and
// the class-reference halves of TDBXTraceParameter and TDBXTraceWritableValue: the trace driver,
// its loader and connection, the formatter that writes each call as a Pascal statement, the
// delegate reader and parameter, the traced parameter and value, the trace flags and the DBXTrace
// unit.
namespace ZaldeTix
{
    /// <summary>The trace flags by name, as the TraceFlags property lists them (NAME;NAME).</summary>
    public enum TTraceFlag : byte
    {
        /// <summary>
        /// Ordinal order matters here: TTraceFlags shifts 1 by each ordinal, and DBXTraceFlags
        /// below lists the context flags in this same order.
        /// </summary>
        PARAMETER, ERROR, EXECUTE, COMMAND, CONNECT, TRANSACT, BLOB, MISC, VENDOR, READER, DRIVER_LOAD, METADATA, PREPARE
    }

    /// <summary>A set of trace flags: bit n is TTraceFlag n.</summary>
    [Flags]
    public enum TTraceFlags : ushort
    {
        /// <summary>
        /// PARAMETER is 1, ERROR 2 and EXECUTE 4, up to PREPARE at 1 &lt;&lt; 12 = 4096, so all
        /// thirteen flags fit in the ushort.
        /// </summary>
        PARAMETER = 1 << TTraceFlag.PARAMETER, ERROR = 1 << TTraceFlag.ERROR, EXECUTE = 1 << TTraceFlag.EXECUTE,
        COMMAND = 1 << TTraceFlag.COMMAND, CONNECT = 1 << TTraceFlag.CONNECT, TRANSACT = 1 << TTraceFlag.TRANSACT,
        BLOB = 1 << TTraceFlag.BLOB, MISC = 1 << TTraceFlag.MISC, VENDOR = 1 << TTraceFlag.VENDOR,
        READER = 1 << TTraceFlag.READER, DRIVER_LOAD = 1 << TTraceFlag.DRIVER_LOAD, METADATA = 1 << TTraceFlag.METADATA,
        PREPARE = 1 << TTraceFlag.PREPARE
    }

    partial class TDBXTraceProperties
    {
        /// <summary>
        /// These aliases tie every property lookup in this file to the names that
        /// TDBXTracePropertyNames defines.
        /// </summary>
        internal const string StrTraceFile = TDBXTracePropertyNames.TraceFile;
        internal const string StrTraceFlags = TDBXTracePropertyNames.TraceFlags;
        internal const string StrTraceDriver = TDBXTracePropertyNames.TraceDriver;

        /// <summary>The flags a TraceFlags value names (NAME;NAME, any case); unknown names are skipped.</summary>
        internal static TTraceFlags StrtoTraceFlags(string Value)
        {
            TTraceFlags Result = 0;
            // A null value is treated as empty. Empty pieces, such as the one after a trailing
            // ';', fail to parse and add nothing, so "error; prepare;" gives ERROR | PREPARE.
            foreach (string Name in (Value ?? "").Split(';'))
            {
                TTraceFlags Flag;
                // Trimming plus ignoreCase lets " Blob " match BLOB. A piece that names no flag
                // leaves Result unchanged.
                if (Enum.TryParse(Name.Trim(), true, out Flag))
                    Result |= Flag;
            }
            return Result;
        }

        /// <summary>The context's trace flag (TDBXTraceFlags) of each TTraceFlag, in its order.</summary>
        private static readonly int[] DBXTraceFlags =
        {
            TDBXTraceFlags.Parameter, TDBXTraceFlags.Error, TDBXTraceFlags.Execute, TDBXTraceFlags.Command,
            TDBXTraceFlags.Connect, TDBXTraceFlags.Transact, TDBXTraceFlags.Blob, TDBXTraceFlags.Misc,
            TDBXTraceFlags.Vendor, TDBXTraceFlags.Reader, TDBXTraceFlags.DriverLoad, TDBXTraceFlags.MetaData,
            TDBXTraceFlags.Prepare
        };

        /// <summary>The context's trace flags for a set of trace flags.</summary>
        internal static int ToDBXTraceFlags(TTraceFlags Flags)
        {
            int Result = 0;
            for (int I = 0; I < DBXTraceFlags.Length; I++)
                if (((int)Flags & (1 << I)) != 0)
                    Result |= DBXTraceFlags[I];
            return Result;
        }

        partial class TDBXTracePropertiesMeta
        {
            public static TDBXTracePropertiesMeta xd;
        }
    }

    /// <summary>Writes each traced call as a statement; subclasses choose the language.</summary>
    [TUnitName("ZaldeTix.DBXTrace")]
    public abstract class TDBXTraceFormatter : IDisposable
    {
        /// <summary>
        /// Set once Dispose has run. Derived classes test it so that their own cleanup runs only
        /// the first time.
        /// </summary>
        protected internal bool Disposed_;
        public abstract string Comment(string CommentString);
        public abstract string QuoteString(string Value);
        public abstract string CallProcedure(string ObjectName, string ProcName);
        public abstract string CallFunction(string ResultName, string ObjectName, string FunctionName);
        public abstract string CallOpenProcedure(string ObjectName, string ProcName);
        public abstract string CloseProcedure();
        public abstract string SetProperty(string ObjectName, string PropertyName, string Value);
        public abstract string GetProperty(string ResultName, string ObjectName, string PropertyName);
        public abstract string ParamInt32(int Value, string Separator);
        public abstract string ParamInt64(long Value, string Separator);
        public abstract string ParamString(string Value, string Separator);

        /// <summary>The name of a TDBXDataTypes data type (WideStringType ...), or its number.</summary>
        public virtual string ColumnTypeToStr(int DataType)
        {
            // Scans TDBXDataTypes' public constants by reflection on every call, considering only
            // those whose names end in Type. If two of them share a value, the first one GetFields
            // yields is returned.
            foreach (System.Reflection.FieldInfo Field in typeof(TDBXDataTypes).GetFields())
                if (Field.IsLiteral && Field.Name.EndsWith("Type") && Convert.ToInt32(Field.GetValue(null)) == DataType)
                    return Field.Name;
            // When no ...Type constant matches, the number itself is written, so the trace still
            // shows the value.
            return SysUtils.IntToStr(DataType);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            // Only marks the formatter as disposed, because the base class holds nothing else to
            // release.
            Disposed_ = true;
        }
    }

    /// <summary>Writes the traced calls as Pascal statements, comments between its comment marks.</summary>
    [TUnitName("ZaldeTix.DBXTrace")]
    public class TDBXTracePascalFormatter : TDBXTraceFormatter
    {
        /// <summary>
        /// Written around every Comment text: with "{ " and " }", Comment("x") gives "{ x }".
        /// </summary>
        internal string FCommentStart;
        internal string FCommentEnd;
        internal int FMaxLineWidth;

        public TDBXTracePascalFormatter(string CommentStart, string CommentEnd, int MaxLineWidth)
        {
            FCommentStart = CommentStart;
            FCommentEnd = CommentEnd;
            FMaxLineWidth = MaxLineWidth;
        }

        public override string Comment(string CommentString) { return FCommentStart + CommentString + FCommentEnd; }
        /// <summary>
        /// Pascal doubles embedded quotes, so O'Brien becomes 'O''Brien', and null is written as
        /// ''.
        /// </summary>
        public override string QuoteString(string Value) { return "'" + (Value ?? "").Replace("'", "''") + "'"; }
        public override string CallProcedure(string ObjectName, string ProcName) { return Member(ObjectName, ProcName) + ";"; }
        public override string CallFunction(string ResultName, string ObjectName, string FunctionName) { return ResultName + " := " + Member(ObjectName, FunctionName) + ";"; }
        /// <summary>
        /// Leaves the argument list open. Callers append the arguments and then CloseProcedure, for
        /// example "P.Value.SetInt32(" + "5" + ");".
        /// </summary>
        public override string CallOpenProcedure(string ObjectName, string ProcName) { return Member(ObjectName, ProcName) + "("; }
        public override string CloseProcedure() { return ");"; }
        public override string SetProperty(string ObjectName, string PropertyName, string Value) { return Member(ObjectName, PropertyName) + " := " + Value + ";"; }
        public override string GetProperty(string ResultName, string ObjectName, string PropertyName) { return ResultName + " := " + Member(ObjectName, PropertyName) + ";"; }
        /// <summary>
        /// The separator is appended as given, so a caller formatting a single argument passes ""
        /// and gets only the digits.
        /// </summary>
        public override string ParamInt32(int Value, string Separator) { return SysUtils.IntToStr(Value) + Separator; }
        public override string ParamInt64(long Value, string Separator) { return SysUtils.IntToStr(Value) + Separator; }
        public override string ParamString(string Value, string Separator) { return QuoteString(Value) + Separator; }

        private static string Member(string ObjectName, string Name)
        {
            // An empty object name yields a bare call. The connection's Dispose relies on this to
            // write FreeAndNil(ConnectionC1);.
            return string.IsNullOrEmpty(ObjectName) ? Name : ObjectName + "." + Name;
        }
    }

    /// <summary>A reader that hands every row and value to another reader, which it owns.</summary>
    [TUnitName("ZaldeTix.DBXDelegate")]
    public partial class TDBXDelegateReader : TDBXReader
    {
        /// <summary>
        /// The reader this one owns: every override below reads through it, and Dispose frees it.
        /// </summary>
        protected internal TDBXReader FReader;

        public TDBXDelegateReader(TDBXContext DBXContext, TDBXReader Reader) : base(DBXContext, null, null)
        {
            // None of the overrides below checks FReader, so it must be non-null for as long as
            // the reader is used.
            FReader = Reader;
        }

        /// <summary>
        /// Both Next and DerivedNext advance the wrapped reader directly, so each call consumes one
        /// row whichever path is taken.
        /// </summary>
        public override bool Next() { return FReader.Next(); }
        protected internal override bool DerivedNext() { return FReader.Next(); }
        protected internal override void DerivedClose() { FReader.Close(); }
        protected internal override TDBXValue GetValue(int Ordinal) { return FReader.GetValue(Ordinal); }
        protected internal override TDBXValue GetValueByName(string Name) { return FReader.GetValueByName(Name); }
        protected internal override TDBXValueType GetValueType(int Ordinal) { return FReader.GetValueType(Ordinal); }
        protected internal override int GetColumnCount() { return FReader.GetColumnCount(); }
        public override int GetOrdinal(string Name) { return FReader.GetOrdinal(Name); }
        protected internal override TDBXByteReader GetByteReader() { return FReader.GetByteReader(); }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            // Base cleanup runs first. The reader is then freed through an object-typed local,
            // because FreeAndNil needs an object passed by reference, and the field is cleared
            // separately.
            if (!Disposed_)
            {
                base.Dispose();
                object LReader = FReader;
                SysUtils.FreeAndNil(ref LReader);
                FReader = null;
            }
        }
    }

    /// <summary>A parameter whose type and value are another parameter's, which it owns.</summary>
    [TUnitName("ZaldeTix.DBXDelegate")]
    public partial class TDBXDelegateParameter : TDBXParameter
    {
        /// <summary>
        /// The parameter this one owns: all reads, and all writes once it is set, go to it.
        /// </summary>
        protected internal TDBXParameter FParameter;

        // the setters hand on once the wrapped parameter is there (the base constructor sets its own direction)
        public TDBXDelegateParameter(TDBXContext DBXContext, TDBXParameter Parameter) : base(DBXContext)
        {
            FParameter = Parameter;
        }

        protected internal override TDBXWritableValue GetValue() { return FParameter.Value; }
        /// <summary>
        /// Each setter falls back to the base while FParameter is still null, which is the case
        /// during the base constructor. The getters have no such fallback and need FParameter to be
        /// set.
        /// </summary>
        protected internal override void SetDbxRow(TDBXRow DbxRow) { if (FParameter == null) base.SetDbxRow(DbxRow); else FParameter.SetDbxRow(DbxRow); }
        protected internal override void SetParameterDirection(int ParameterDirection) { if (FParameter == null) base.SetParameterDirection(ParameterDirection); else FParameter.SetParameterDirection(ParameterDirection); }
        protected internal override int GetParameterDirection() { return FParameter.GetParameterDirection(); }
        protected internal override void SetName(string Name) { if (FParameter == null) base.SetName(Name); else FParameter.SetName(Name); }
        protected internal override string GetName() { return FParameter.GetName(); }
        protected internal override void SetOrdinal(int Ordinal) { if (FParameter == null) base.SetOrdinal(Ordinal); else FParameter.SetOrdinal(Ordinal); }
        protected internal override int GetOrdinal() { return FParameter.GetOrdinal(); }
        protected internal override void SetDataType(int DataType) { if (FParameter == null) base.SetDataType(DataType); else FParameter.SetDataType(DataType); }
        protected internal override int GetDataType() { return FParameter.GetDataType(); }
        protected internal override void SetSubType(int SubType) { if (FParameter == null) base.SetSubType(SubType); else FParameter.SetSubType(SubType); }
        protected internal override int GetSubType() { return FParameter.GetSubType(); }
        protected internal override void SetPrecision(long Precision) { if (FParameter == null) base.SetPrecision(Precision); else FParameter.SetPrecision(Precision); }
        protected internal override long GetPrecision() { return FParameter.GetPrecision(); }
        protected internal override void SetScale(int Scale) { if (FParameter == null) base.SetScale(Scale); else FParameter.SetScale(Scale); }
        protected internal override int GetScale() { return FParameter.GetScale(); }
        protected internal override void SetSize(long Size) { if (FParameter == null) base.SetSize(Size); else FParameter.SetSize(Size); }
        protected internal override long GetSize() { return FParameter.GetSize(); }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // The base is disposed before the owned parameter is freed and cleared, in the
                // same order as the delegate reader.
                base.Dispose();
                object LParameter = FParameter;
                SysUtils.FreeAndNil(ref LParameter);
                FParameter = null;
            }
        }
    }

    /// <summary>A command's parameter whose type and value settings are traced (PARAMETER).</summary>
    [TUnitName("ZaldeTix.DBXTrace")]
    public partial class TDBXTraceParameter : TDBXDelegateParameter
    {
        internal TDBXTraceFormatter FFormatter;
        internal string FValueName;
        /// <summary>
        /// A cached wrapper around the wrapped parameter's current value, rebuilt by GetValue
        /// whenever that value object changes.
        /// </summary>
        internal TDBXTraceWritableValue FTraceValue;

        public TDBXTraceParameter(TDBXContext DBXContext, TDBXParameter Parameter, TDBXTraceFormatter Formatter, string ValueName) : base(DBXContext, Parameter)
        {
            FFormatter = Formatter;
            FValueName = ValueName;
        }

        // (the base constructor sets the direction before the formatter is there: that is not traced)
        /// <summary>The parameter as the trace names it: its list's name and its ordinal.</summary>
        internal string TraceName()
        {
            // For example, value name "Params" and ordinal 2 give "Params[2]". The ordinal is read
            // on every call, so a renumbered parameter is traced under its new index.
            return FValueName + "[" + SysUtils.IntToStr(GetOrdinal()) + "]";
        }

        private void TraceSet(string PropertyName, string Value)
        {
            // Nothing is traced unless the PARAMETER flag is on. When it is, SetName("ID") on
            // Params[2] traces Params[2].Name := 'ID';.
            if (FDBXContext.IsTracing(TDBXTraceFlags.Parameter))
                FDBXContext.Trace(TDBXTraceFlags.Parameter, FFormatter.SetProperty(TraceName(), PropertyName, Value));
        }

        /// <summary>
        /// The FFormatter check skips tracing for setter calls made before this constructor stores
        /// the formatter. A setting is traced before it is handed on, so it appears even if the
        /// wrapped parameter then rejects it.
        /// </summary>
        protected internal override void SetName(string Name) { if (FFormatter != null) TraceSet("Name", FFormatter.QuoteString(Name)); base.SetName(Name); }
        /// <summary>
        /// DataType is written by name when a ...Type constant matches it, and as a number
        /// otherwise.
        /// </summary>
        protected internal override void SetDataType(int DataType) { if (FFormatter != null) TraceSet("DataType", FFormatter.ColumnTypeToStr(DataType)); base.SetDataType(DataType); }
        protected internal override void SetParameterDirection(int ParameterDirection) { if (FFormatter != null) TraceSet("ParameterDirection", FFormatter.ParamInt32(ParameterDirection, "")); base.SetParameterDirection(ParameterDirection); }
        protected internal override void SetSize(long Size) { if (FFormatter != null) TraceSet("Size", FFormatter.ParamInt64(Size, "")); base.SetSize(Size); }

        /// <summary>The wrapped parameter's value, its settings traced under this parameter's name.</summary>
        protected internal override TDBXWritableValue GetValue()
        {
            TDBXWritableValue Value = base.GetValue();
            // A new wrapper is made only on first use or when the wrapped parameter now returns a
            // different value object. The old wrapper is detached first, so it no longer reaches a
            // value it does not own.
            if (FTraceValue == null || FTraceValue.FDelegate != Value)
            {
                if (FTraceValue != null)
                    FTraceValue.FDelegate = null;
                // The parameter itself is passed as the value type, which lets the wrapper trace
                // under this parameter's current TraceName.
                FTraceValue = new TDBXTraceWritableValue(FDBXContext, this, Value, FFormatter, FValueName);
            }
            return FTraceValue;
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Only the wrapper is dropped here. The wrapped parameter, which the base Dispose
                // then frees, still holds the value.
                if (FTraceValue != null)
                {
                    // the wrapped value is the wrapped parameter's, which frees it
                    FTraceValue.FDelegate = null;
                    FTraceValue = null;
                }
                base.Dispose();
            }
        }
    }

    /// <summary>A parameter's value whose settings are traced (PARAMETER) before they are handed on.</summary>
    [TUnitName("ZaldeTix.DBXTrace")]
    public partial class TDBXTraceWritableValue : TDBXDelegateWritableValue
    {
        /// <summary>
        /// Null when one of the two shorter constructors was used; TraceSet then writes nothing.
        /// </summary>
        internal TDBXContext FDBXContext;
        internal TDBXTraceFormatter FFormatter;
        internal string FValueName;

        public TDBXTraceWritableValue(TDBXContext DBXContext, TDBXValueType ValueType, TDBXWritableValue Value, TDBXTraceFormatter Formatter, string ValueName) : base(ValueType, Value)
        {
            FDBXContext = DBXContext;
            FFormatter = Formatter;
            FValueName = ValueName;
        }

        public TDBXTraceWritableValue(TDBXValueType ValueType, TDBXWritableValue Value) : base(ValueType, Value)
        {
        }

        public TDBXTraceWritableValue(TDBXValueType ValueType) : base(ValueType, null)
        {
        }

        private void TraceSet(string SetterName, string Value)
        {
            if (FDBXContext != null && FDBXContext.IsTracing(TDBXTraceFlags.Parameter))
            {
                // When the value belongs to a traced parameter, that parameter's current name and
                // ordinal are used, as in Params[2].Value; otherwise the stored value name is
                // used.
                TDBXTraceParameter Parameter = ValueType as TDBXTraceParameter;
                string Name = (Parameter != null ? Parameter.TraceName() : FValueName) + ".Value";
                // For example, SetInt32(5) traces Params[2].Value.SetInt32(5);, and SetNull traces
                // an empty argument list: Params[2].Value.SetNull();.
                FDBXContext.Trace(TDBXTraceFlags.Parameter, FFormatter.CallOpenProcedure(Name, SetterName) + Value + FFormatter.CloseProcedure());
            }
        }

        public override void SetNull() { TraceSet("SetNull", ""); base.SetNull(); }
        /// <summary>
        /// Booleans are written as the Pascal literals True and False.
        /// </summary>
        public override void SetBoolean(bool Value) { TraceSet("SetBoolean", Value ? "True" : "False"); base.SetBoolean(Value); }
        public override void SetWideString(string Value) { TraceSet("SetWideString", FFormatter.QuoteString(Value)); base.SetWideString(Value); }
        public override void SetString(string Value) { TraceSet("SetString", FFormatter.QuoteString(Value)); base.SetString(Value); }
        public override void SetAnsiString(AnsiString Value) { TraceSet("SetAnsiString", FFormatter.QuoteString(Value.ToString())); base.SetAnsiString(Value); }
        /// <summary>
        /// An Int16 widens to Int32 for formatting, so its text matches what SetInt32 would write.
        /// </summary>
        public override void SetInt16(short Value) { TraceSet("SetInt16", FFormatter.ParamInt32(Value, "")); base.SetInt16(Value); }
        public override void SetInt32(int Value) { TraceSet("SetInt32", FFormatter.ParamInt32(Value, "")); base.SetInt32(Value); }
        public override void SetInt64(long Value) { TraceSet("SetInt64", FFormatter.ParamInt64(Value, "")); base.SetInt64(Value); }
        /// <summary>
        /// Invariant culture keeps '.' as the decimal mark in every locale, so 1.5 is always
        /// written 1.5, never 1,5.
        /// </summary>
        public override void SetDouble(double Value) { TraceSet("SetDouble", Value.ToString(System.Globalization.CultureInfo.InvariantCulture)); base.SetDouble(Value); }
    }

    /// <summary>
    /// A delegate driver: a connection made through it traces to its trace output (the TraceFile,
    /// else the console) what is done on the connection that the next driver of the delegation
    /// path makes, as the TraceFlags choose.
    /// </summary>
    [TUnitName("ZaldeTix.DBXTrace")]
    public partial class TDBXTraceDriver : TDBXDriver
    {
        /// <summary>The open trace outputs by file name ("" the console), shared by the connections.</summary>
        internal Elrevia.Vcl.Classes.TStringList FTraceOutputs;
        /// <summary>
        /// Counts the connections this driver makes. It is incremented atomically, so concurrent
        /// CreateConnection calls get distinct ids, the first being 1.
        /// </summary>
        internal int FConnectionCount;

        public TDBXTraceDriver(TDBXDriverDef DriverDef) : base(DriverDef)
        {
            // Starts empty; an output is added the first time each TraceFile is requested.
            FTraceOutputs = new Elrevia.Vcl.Classes.TStringList();
        }

        public TDBXTraceDriver() : this(null)
        {
        }

        /// <summary>
        /// Returns the output for a file name, creating and opening it on the first request. Every
        /// call, the first included, adds one reference, so each call must be matched by one
        /// ReleaseTraceOutput. The lock makes lookup and creation a single step, so two connections
        /// naming the same file share one output.
        /// </summary>
        internal TDBXTraceOutput GetTraceOutput(string TraceFile)
        {
            TDBXTraceOutput Output;
            lock (FTraceOutputs)
            {
                int Index = FTraceOutputs.IndexOf(TraceFile);
                if (Index >= 0)
                    Output = (TDBXTraceOutput)FTraceOutputs.get_Objects(Index);
                else
                {
                    // An empty name selects a console output; any other name gets a file output
                    // opened under that name.
                    Output = string.IsNullOrEmpty(TraceFile) ? (TDBXTraceOutput)new TDBXConsoleTraceOutput() : new TDBXFileTraceOutput();
                    Output.Name = TraceFile;
                    Output.Open();
                    FTraceOutputs.AddObject(TraceFile, Output);
                }
                Output.AddReference();
            }
            return Output;
        }

        /// <summary>A connection gives its output back; the last one closes it.</summary>
        internal void ReleaseTraceOutput(TDBXTraceOutput Output)
        {
            lock (FTraceOutputs)
            {
                // When the count drops below one, the output is removed from the list and
                // disposed, so a later request for that name opens a fresh output.
                if (Output.RemoveReference() < 1)
                {
                    int Index = FTraceOutputs.IndexOfObject(Output);
                    if (Index >= 0)
                        FTraceOutputs.Delete(Index);
                    Output.Dispose();
                }
            }
        }

        protected internal override TDBXConnection CreateConnection(TDBXConnectionBuilder ConnectionBuilder)
        {
            TDBXProperties Properties = ConnectionBuilder.ConnectionProperties;
            // A missing or unknown TraceFlags value gives 0, so the connection traces nothing but
            // still holds an output.
            int Flags = TDBXTraceProperties.ToDBXTraceFlags(TDBXTraceProperties.StrtoTraceFlags(Properties[TDBXTraceProperties.StrTraceFlags]));
            // A missing TraceFile maps to "", the console. This reference is released by the outer
            // catch on failure, and otherwise by the new connection's Dispose.
            TDBXTraceOutput Output = GetTraceOutput(Properties[TDBXTraceProperties.StrTraceFile] ?? "");
            long ConnectionId = System.Threading.Interlocked.Increment(ref FConnectionCount);
            // For example, the third connection is named ConnectionC3, and command and transaction
            // names are built from the same id.
            string Name = "ConnectionC" + SysUtils.IntToStr(ConnectionId);
            try
            {
                TDBXContext Context = ConnectionBuilder.DbxContext;
                // The output's LogTrace is installed first so that the CONNECT comment below
                // reaches the trace output.
                Context.set_OnTrace(new TDBXTraceEvent(Output.LogTrace));
                Context.TraceFlags = Flags;
                if (Context.IsTracing(TDBXTraceFlags.Connect))
                    Context.Trace(TDBXTraceFlags.Connect, Output.Formatter.Comment(Name + " " + ConnectionBuilder.DelegationSignature + " " + (ConnectionBuilder.InputConnectionName ?? "")));
                // the delegatee traces through the driver's own trace events only with TraceDriver
                TDBXTraceEvent OnTrace = Context.get_OnTrace();
                // The saved handler is restored once the delegatee exists. Until then, TraceDriver
                // decides whether the next driver's trace goes to LogDriverTrace or nowhere; it
                // defaults to false when absent or not a boolean.
                if (!SysUtils.StrToBoolDef(Properties[TDBXTraceProperties.StrTraceDriver], false))
                    Context.set_OnTrace(null);
                else
                    Context.set_OnTrace(new TDBXTraceEvent(Output.LogDriverTrace));
                TDBXConnection Connection;
                try
                {
                    Connection = ConnectionBuilder.CreateDelegateeConnection();
                }
                catch (TDBXError E)
                {
                    // The handler is restored before tracing, so the ERROR comment goes to
                    // LogTrace. The error is then rethrown unchanged.
                    Context.set_OnTrace(OnTrace);
                    if (Context.IsTracing(TDBXTraceFlags.Error))
                        Context.Trace(TDBXTraceFlags.Error, Output.Formatter.Comment(Name + " " + E.Message));
                    throw;
                }
                Context.set_OnTrace(OnTrace);
                // On success, the new connection takes over this output reference and gives it
                // back in its Dispose.
                return new TDBXTraceConnection(ConnectionBuilder, Connection, this, Output, Name, ConnectionId);
            }
            catch
            {
                // Any failure, including the rethrown TDBXError, gives back the output reference
                // taken above before the exception propagates.
                ReleaseTraceOutput(Output);
                throw;
            }
        }

        /// <summary>
        /// Empty, so outputs stay open until the connections release them or the driver is
        /// disposed.
        /// </summary>
        protected internal override void Close()
        {
        }

        public override string GetDriverVersion()
        {
            return "DBXTraceDriver 1.0";
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                base.Dispose();
                // Disposes every output still in the list, whatever its reference count, and then
                // empties the list.
                for (int I = 0; I < FTraceOutputs.Count; I++)
                    ((TDBXTraceOutput)FTraceOutputs.get_Objects(I)).Dispose();
                FTraceOutputs.Clear();
            }
        }

        static TDBXTraceDriver()
        {
            // Running the DBXTrace unit's static constructor registers the loader before any trace
            // driver is used.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
        }
    }

    /// <summary>A connection whose commands, transactions, opening and closing are traced.</summary>
    [TUnitName("ZaldeTix.DBXTrace")]
    public class TDBXTraceConnection : TDBXDelegateConnection
    {
        internal TDBXTraceDriver FTraceDriver;
        internal TDBXTraceOutput FTraceOutput;
        internal TDBXTraceFormatter FFormatter;
        internal string FName;
        internal long FConnectionId;
        /// <summary>
        /// Per-connection counters for naming commands and transactions, each starting from 1.
        /// </summary>
        internal long FCommandCount;
        internal long FTransactionCount;

        public TDBXTraceConnection(TDBXConnectionBuilder ConnectionBuilder, TDBXConnection Connection, TDBXTraceDriver TraceDriver, TDBXTraceOutput TraceOutput, string Name, long ConnectionId) : base(ConnectionBuilder, Connection)
        {
            FTraceDriver = TraceDriver;
            FTraceOutput = TraceOutput;
            FFormatter = TraceOutput.Formatter;
            FName = Name;
            FConnectionId = ConnectionId;
        }

        private void Trace(int Flag, string Message)
        {
            // Callers always build the message, but it is passed on only when the context traces
            // that flag.
            if (FDBXContext.IsTracing(Flag))
                FDBXContext.Trace(Flag, Message);
        }

        /// <summary>Closing a connection drops its trace handler: each opening sets it again.</summary>
        protected internal override void DerivedOpen()
        {
            // Reinstalling LogTrace here restores tracing for a connection that is reopened after
            // Close.
            FDBXContext.set_OnTrace(new TDBXTraceEvent(FTraceOutput.LogTrace));
            Trace(TDBXTraceFlags.Connect, FFormatter.CallProcedure(FName, "Open"));
            base.DerivedOpen();
        }

        public override void Close()
        {
            // Close is traced before the wrapped connection closes, so the line appears even if
            // that close fails.
            Trace(TDBXTraceFlags.Connect, FFormatter.CallProcedure(FName, "Close"));
            base.Close();
        }

        public override TDBXCommand CreateCommand()
        {
            // For example, the second command on ConnectionC3 is traced as CommandC3_2 :=
            // ConnectionC3.CreateCommand;. The wrapped command is itself wrapped, so its calls are
            // traced in the same context.
            long CommandId = ++FCommandCount;
            Trace(TDBXTraceFlags.Command, FFormatter.CallFunction("CommandC" + SysUtils.IntToStr(FConnectionId) + "_" + SysUtils.IntToStr(CommandId), FName, "CreateCommand"));
            return new TDBXTraceCommand(FConnection.CreateCommand(), FDBXContext, FFormatter, FConnectionId, CommandId);
        }

        protected internal override TDBXTransaction CreateAndBeginTransaction(int Isolation)
        {
            // The counter rises before the name is built, so the first transaction on ConnectionC3
            // is TransactionC3_1. The line is written before the transaction begins.
            Trace(TDBXTraceFlags.Transact, FFormatter.CallFunction("TransactionC" + SysUtils.IntToStr(FConnectionId) + "_" + SysUtils.IntToStr(++FTransactionCount), FName, "BeginTransaction"));
            return base.CreateAndBeginTransaction(Isolation);
        }

        protected internal override void Commit(TDBXTransaction Transaction)
        {
            // Commit and rollback are traced as calls on the connection, for example
            // ConnectionC3.CommitFreeAndNil;.
            Trace(TDBXTraceFlags.Transact, FFormatter.CallProcedure(FName, "CommitFreeAndNil"));
            base.Commit(Transaction);
        }

        protected internal override void Rollback(TDBXTransaction Transaction)
        {
            Trace(TDBXTraceFlags.Transact, FFormatter.CallProcedure(FName, "RollbackFreeAndNil"));
            base.Rollback(Transaction);
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Closing first traces Close. Because closing drops the handler, LogTrace is set
                // again only to write FreeAndNil(ConnectionC3);, and it is then cleared so that
                // nothing is logged to an output the release below may dispose.
                if (IsOpen)
                    Close();
                FDBXContext.set_OnTrace(new TDBXTraceEvent(FTraceOutput.LogTrace));
                Trace(TDBXTraceFlags.Connect, FFormatter.CallOpenProcedure("", "FreeAndNil") + FName + FFormatter.CloseProcedure());
                FDBXContext.set_OnTrace(null);
                // Gives back the one output reference taken in CreateConnection, so the last
                // connection on a file disposes its output.
                FTraceDriver.ReleaseTraceOutput(FTraceOutput);
                base.Dispose();
            }
        }

        static TDBXTraceConnection()
        {
            // Like the driver, the connection starts the DBXTrace unit before it is first used.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
        }
    }

    /// <summary>Makes the trace driver for a driver whose DriverUnit is DBXTrace.</summary>
    [TUnitName("ZaldeTix.DBXTrace")]
    public partial class TDBXTraceDriverLoader : TDBXDriverLoader
    {
        public TDBXTraceDriverLoader()
        {
        }

        public override TDBXDriver Load(TDBXDriverDef DriverDef)
        {
            // SameText makes the match case-insensitive. A definition with no driver properties,
            // or with another DriverUnit, gives null.
            if (DriverDef.FDriverProperties != null && SysUtils.SameText(DriverDef.FDriverProperties[TDBXPropertyNames.DriverUnit], ZaldeTix.Units.DBXTrace.SDriverUnit))
                return new TDBXTraceDriver(DriverDef);
            return null;
        }

        /// <summary>The loader's class reference, as the class registry takes it.</summary>
        public class gg : TClassRegistryObject.ah
        {
            /// <summary>
            /// The one shared instance passed to RegisterRegistryClass; it records only the
            /// loader's type handle.
            /// </summary>
            public static readonly gg x = new gg();

            public gg()
            {
                FInstanceTypeHandle = typeof(TDBXTraceDriverLoader).TypeHandle;
            }
        }
    }

    partial class TDBXTracePropertyNames
    {
        /// <summary>
        /// These class references only record their type's handle and define no creation method.
        /// </summary>
        public class gd : ClassReference
        {
            public gd() { FInstanceTypeHandle = typeof(TDBXTracePropertyNames).TypeHandle; }
        }
    }

    partial class TDBXTraceFlagNames
    {
        public class ge : ClassReference
        {
            public ge() { FInstanceTypeHandle = typeof(TDBXTraceFlagNames).TypeHandle; }
        }
    }

    partial class TDBXTraceWriter
    {
        public class gf : ClassReference
        {
            public gf() { FInstanceTypeHandle = typeof(TDBXTraceWriter).TypeHandle; }
        }
    }
}

namespace ZaldeTix.Units
{
    /// <summary>The DBXTrace unit: its start registers the trace driver's loader with the class registry.</summary>
    public sealed class DBXTrace
    {
        /// <summary>The DriverUnit of a trace driver's properties.</summary>
        public const string SDriverUnit = "DBXTrace";
        public const string STraceLoaderName = "ZaldeTix.TDBXTraceDriverLoader";

        static DBXTrace()
        {
            // The DBXCommon and ClassRegistry units are started first, because Initialization
            // below uses the class registry.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ClassRegistry).TypeHandle);
            // Finalization is queued before Initialization runs, so the loader's name is
            // unregistered at shutdown.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        public static void Initialization()
        {
            TClassRegistry Registry = TClassRegistry.GetClassRegistry(null);
            // The HasClass check makes a repeated Initialization do nothing rather than register
            // the name twice.
            if (!Registry.HasClass(STraceLoaderName))
                Registry.RegisterRegistryClass(STraceLoaderName, TDBXTraceDriverLoader.gg.x);
        }

        public static void Finalization()
        {
            // Unregisters under the same name that Initialization registered.
            TClassRegistry.GetClassRegistry(null).UnregisterClass(STraceLoaderName);
        }
    }
}
