/*
 * Formats trace records and hands each one to an abstract line writer, which subclasses supply
 * through Open and WriteTraceln. LogDriverTrace sets the 8192 driver bit and wraps the message in
 * a formatter comment, then passes the record to LogTrace. LogTrace turns the flag into a label
 * with TraceFlagToString, fits that label to 15 characters, and writes the line while holding a
 * critical section. A reference count kept by AddReference and RemoveReference sits beside the
 * formatter and lock, which Dispose frees once.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.SyncObjs;

namespace ZaldeTix
{
    /// <summary>
    /// Base class for outputs that write formatted trace lines
    /// </summary>
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXTrace")]
    public abstract partial class TDBXTraceOutput: IDisposable
    {
        public TDBXTraceOutput()
        {
            // Every instance starts with this formatter. The Formatter setter can replace it, and
            // Dispose frees whichever formatter is held at that time.
            FFormatter = new TDBXTracePascalFormatter("{", "}", 200);
            FCriticalSection = new TCriticalSection();
        }
        /// <summary>
        /// On destruction, frees the formatter and the critical section
        /// </summary>
        [Elrevia.Delphi.TIdentifier("Destroy")]
        public virtual void Dispose()
        {
            // This guard makes a second Dispose call do nothing. Both fields are null afterwards,
            // so LogTrace must not be called after Dispose.
            if (!Disposed_)
            {
                object FormatterObject = FFormatter; SysUtils.FreeAndNil(ref FormatterObject); FFormatter = FormatterObject as TDBXTraceFormatter;
                object SectionObject = FCriticalSection; SysUtils.FreeAndNil(ref SectionObject); FCriticalSection = SectionObject as TCriticalSection;
                Disposed_ = true;
            }
        }
        internal abstract void Open();
        internal abstract void WriteTraceln(string Line);
        internal string Name
        {
            get
            {
                string _result = default(string);
                _result = FName;
                return _result;
            }
            set
            {
                FName = value;
            }
        }
        /// <summary>
        /// Exposes the Formatter used by this instance.
        /// </summary>
        internal TDBXTraceFormatter Formatter
        {
            get
            {
                TDBXTraceFormatter _result = default(TDBXTraceFormatter);
                _result = FFormatter;
                return _result;
            }
            set
            {
                FFormatter = value;
            }
        }
        /// <summary>
        /// Prefixes the message with the trace flag padded to 15 characters and writes it
        /// to the output, one writer at a time.
        /// </summary>
        internal CBRType LogTrace(TDBXTraceInfo TraceInfo)
        {
            CBRType _result = default(CBRType);
            string headerString = TraceFlagToString(TraceInfo.TraceFlag);
            if (headerString == null)
            {
                headerString = string.Empty;
            }
            // The label is padded or cut to exactly 15 characters. For example, "ERROR" gains ten
            // trailing spaces, and "DRIVER PARAMETER" (16 characters) becomes "DRIVER PARAMETE".
            if (15 > headerString.Length) 
                headerString = headerString.PadRight(15);
            else
                headerString = headerString.Substring(0, 15);
            string S = FFormatter.Comment(headerString) + " " + TraceInfo.Message;
            // Only the write is done under the lock, so lines from concurrent callers reach
            // WriteTraceln one whole line at a time.
            FCriticalSection.Acquire();
            try
            {
                this.WriteTraceln(S);
            }
            finally
            {
                FCriticalSection.Release();
            }
            // The result is always the default CBRType, whatever the writer did.
            _result = default(CBRType);
            return _result;
        }
        internal CBRType LogDriverTrace(TDBXTraceInfo TraceInfo)
        {
            CBRType _result = default(CBRType);
            // For example, flag 4 becomes 8196 and is labelled "DRIVER ERROR". The message is
            // commented here, and LogTrace then prefixes its own commented header.
            TDBXTraceInfo DriverInfo = default(TDBXTraceInfo); DriverInfo.TraceFlag = TraceInfo.TraceFlag | 8192; DriverInfo.Message = FFormatter.Comment(TraceInfo.Message);
            _result = LogTrace(DriverInfo);
            return _result;
        }
        internal string TraceFlagToString(int TraceFlag)
        {
            // The driver bit is removed and the rest is labelled recursively, so 8192 alone gives
            // "DRIVER UNKNOWN(0)". Any value other than a single listed flag, such as 3, falls to
            // the default case.
            if ((0 != (TraceFlag & 8192)))
            {
                return "DRIVER " + TraceFlagToString(TraceFlag - 8192);
            }
            switch (TraceFlag)
            {
                case 1:
                    return "PREPARE";
                case 2:
                    return "EXECUTE";
                case 4:
                    return "ERROR";
                case 8:
                    return "COMMAND";
                case 16:
                    return "CONNECT";
                case 32:
                    return "TRANSACT";
                case 64:
                    return "BLOB";
                case 128:
                    return "MISC";
                case 256:
                    return "VENDOR";
                case 512:
                    return "PARAMETER";
                case 1024:
                    return "READER";
                case 2048:
                    return "DRIVER_LOAD";
                case 4096:
                    return "METADATA";
                default:
                    return "UNKNOWN(" + SysUtils.IntToStr(TraceFlag) + ")";
            }
        }
        internal void AddReference()
        {
            FReferenceCount++;
        }
        /// <summary>
        /// Returns the count after decrementing, for example 1 becomes 0, so the caller can see
        /// when the last reference is gone.
        /// </summary>
        internal int RemoveReference()
        {
            int _result = default(int);
            FReferenceCount--;
            _result = FReferenceCount;
            return _result;
        }
        internal string FName;

        internal int FReferenceCount;
        internal TCriticalSection FCriticalSection;
        internal TDBXTraceFormatter FFormatter;
        protected internal bool Disposed_;
        static TDBXTraceOutput()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
        }
    }
}
