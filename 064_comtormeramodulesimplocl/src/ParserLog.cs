/*
 * Gathers diagnostics from the OCL parser library: every message, warning and error goes to
 * DebugMonitor as a trace, and the class also keeps an error flag and a list of located errors.
 * Every reportError overload sets the flag, but only the one with start and end symbols adds to
 * the list, so hasErrors can be true while getStructuredErrors is empty. Warnings never set the
 * flag. The static init installs LoggerImpl for the library's Logger, and ExceptionWrapper lets
 * Java throwables reach DebugMonitor.TraceException.
 */
namespace com.tormera.modules.impl.ocl {
    using System;
    using System.IO;
    using Elrevia.Together.InternalAPI.Diagnostics;
    using com.ms.vjsharp.cor;
    using System.Collections;
    using System.Diagnostics;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using com.tormera.modules.impl.ocl.messages;
    using java.util;
    
    
    [JavaInterfaces("1;uk/ac/kent/cs/ocl20/logging/OclLog;")]
    public class ParserLog : uk.ac.kent.cs.ocl20.logging.OclLog {
        private java.util.Collection errors;
        
        /// <summary>
        /// Set by any reportError overload and cleared only by reset; hasErrors reports this flag,
        /// not the size of errors.
        /// </summary>
        private bool errored;
        
        /// <summary>
        /// Hands a new LoggerImpl to the library's static Logger.setLogger; no ParserLog instance
        /// is needed, since LoggerImpl writes straight to DebugMonitor.
        /// </summary>
        public static void init() {
            uk.ac.kent.cs.ocl20.Logger.setLogger(new ParserLog.LoggerImpl());
        }
        
        /// <summary>
        /// Call this between parses so that the flag and located errors from an earlier input do
        /// not carry over into hasErrors or getStructuredErrors.
        /// </summary>
        public virtual void reset() {
            this.errored = false;
            this.errors.clear();
        }
        
        public virtual void reportMessage(System.String message) {
            DebugMonitor.Trace(this, DebugMonitor.TraceCategory.LibraryInformation, ParserLog.Level.INFO, message);
        }
        
        public virtual void reportWarning(System.String message) {
            DebugMonitor.Trace(this, DebugMonitor.TraceCategory.LibraryInformation, ParserLog.Level.WARNING, message);
        }
        
        public virtual void reportWarning(System.String message, java.lang.Throwable exception) {
            DebugMonitor.TraceException(this, new ParserLog.ExceptionWrapper(exception));
        }
        
        public virtual void reportWarning(System.String message, java_cup.runtime.Symbol startLocation, java_cup.runtime.Symbol endLocation) {
            ParserLog _this = this;
            DebugMonitor.Trace(this, DebugMonitor.TraceCategory.LibraryInformation, ParserLog.Level.WARNING, _this.getMessageWithLocation(message, startLocation, endLocation));
        }
        
        public virtual void reportError(System.String message) {
            this.errored = true;
            DebugMonitor.Trace(this, DebugMonitor.TraceCategory.LibraryInformation, ParserLog.Level.ERROR, message);
        }
        
        public virtual void reportError(System.String message, java.lang.Throwable exception) {
            this.errored = true;
            DebugMonitor.TraceException(this, new ParserLog.ExceptionWrapper(exception));
        }
        
        /// <summary>
        /// This is the only path that records a structured error: the trace text gets the one-based
        /// location prefix, while the stored ErrorMessage keeps the raw symbols.
        /// </summary>
        public virtual void reportError(System.String message, java_cup.runtime.Symbol startLocation, java_cup.runtime.Symbol endLocation) {
            ParserLog _this = this;
            this.errored = true;
            DebugMonitor.Trace(this, ParserLog.Level.ERROR, _this.getMessageWithLocation(message, startLocation, endLocation));
            this.errors.add(new ErrorMessage(message, startLocation, endLocation));
        }
        
        public virtual bool hasErrors() {
            return this.errored;
        }
        
        /// <summary>
        /// Prefixes the message with the start and end positions, each field raised by one. For
        /// start left=0, right=4 and end left=2, right=7 the result is "1:5-3:8 message", and with
        /// only a start it is "1:5 message". With no start symbol the end is ignored and the bare
        /// message is returned.
        /// </summary>
        private System.String getMessageWithLocation(System.String message, java_cup.runtime.Symbol startLocation, java_cup.runtime.Symbol endLocation) {
            System.Text.StringBuilder buf = new System.Text.StringBuilder("");
            if (startLocation != null) {
                buf.Append(startLocation.left + 1);
                buf.Append(":");
                buf.Append(startLocation.right + 1);
                if (endLocation != null) {
                    buf.Append("-");
                    buf.Append(endLocation.left + 1);
                    buf.Append(":");
                    buf.Append(endLocation.right + 1);
                }
                buf.Append(" ");
            }
            buf.Append(message);
            return buf.ToString();
        }
        
        /// <summary>
        /// Copies the list into a new array sized to its current count, so callers get a snapshot
        /// in insertion order, or an empty array when no located error was reported.
        /// </summary>
        public virtual ErrorMessage[] getStructuredErrors() {
            int tmpsize = this.errors.size();
            return (ErrorMessage[])this.errors.toArray(new ErrorMessage[tmpsize]);
        }
        
        public ParserLog() {
            this.errors = new java.util.ArrayList();
        }
        
        /// <summary>
        /// Adapts the library's Logger calls to DebugMonitor traces. The three-string form passes
        /// on title and message but not the severity string, and the exception form traces only the
        /// wrapped exception.
        /// </summary>
        [JavaFlags(42)]
        private class LoggerImpl : uk.ac.kent.cs.ocl20.Logger {
            public override void log(System.String severe, System.String title, System.String message) {
                DebugMonitor.Trace(this, DebugMonitor.TraceCategory.LibraryInformation, title, message);
            }
            
            public override void log(System.String severe, System.String title) {
                DebugMonitor.Trace(this, DebugMonitor.TraceCategory.LibraryInformation, severe, title);
            }
            
            public override void log(System.String severe, System.String title, java.lang.Exception ex) {
                DebugMonitor.TraceException(this, new ParserLog.ExceptionWrapper(ex));
            }
            
            [JavaFlags(2)]
            public LoggerImpl() {
            }
        }
        
        /// <summary>
        /// Presents a Java Throwable as a System.Exception. Message forwards getMessage, and
        /// StackTrace prints the Java stack trace into a StringWriter and returns that text,
        /// building it again on each read.
        /// </summary>
        [JavaFlags(42)]
        private class ExceptionWrapper : System.Exception {
            private java.lang.Throwable wrapped;
            
            public ExceptionWrapper(java.lang.Throwable ex) {
                this.wrapped = ex;
            }
            
            public override System.String StackTrace {
                get {
                    java.io.StringWriter trace = new java.io.StringWriter();
                    java.io.PrintWriter printWriter = new java.io.PrintWriter(trace);
                    this.wrapped.printStackTrace(printWriter);
                    return trace.ToString();
                }
            }
            
            public override System.String Message {
                get {
                    return this.wrapped.getMessage();
                }
            }
        }
        
        /// <summary>
        /// Level strings that ParserLog passes to DebugMonitor.Trace for info, warning and error
        /// messages.
        /// </summary>
        [JavaFlags(1546)]
        [JavaInterface()]
        private class Level {
            
            public const System.String INFO = "OCL.Info";
            
            public const System.String WARNING = "OCL.Warning";
            
            public const System.String ERROR = "OCL.Error";
        }
    }
}
