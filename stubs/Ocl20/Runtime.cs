// Stand-in for the CUP parser runtime (java_cup.runtime) and the logging of the Kent OCL 2.0
// library (uk.ac.kent.cs.ocl20.Logger, uk.ac.kent.cs.ocl20.logging.OclLog): only what 064 calls.
namespace java_cup.runtime
{
    /// <summary>
    /// A token of the parsed text: its kind, its value and where it starts, as left = row and
    /// right = column (both from 0), the way the OCL library's messages place it.
    /// </summary>
    public class Symbol
    {
        public int sym;
        public int left;
        public int right;
        public object value;

        public Symbol(int sym, int left, int right, object value)
        {
            this.sym = sym;
            this.left = left;
            this.right = right;
            this.value = value;
        }
    }
}

namespace uk.ac.kent.cs.ocl20
{
    /// <summary>
    /// The library's process-wide log; setLogger replaces it.
    /// </summary>
    public abstract class Logger
    {
        private static Logger current;

        public static void setLogger(Logger logger)
        {
            current = logger;
        }

        public static Logger getLogger()
        {
            return current;
        }

        public abstract void log(string severe, string title, string message);

        public abstract void log(string severe, string title);

        public abstract void log(string severe, string title, java.lang.Exception ex);
    }
}

namespace uk.ac.kent.cs.ocl20.logging
{
    /// <summary>
    /// Where the parser and the analyser report what they find, positioned by the tokens.
    /// </summary>
    public interface OclLog
    {
        void reportMessage(string message);

        void reportWarning(string message);

        void reportWarning(string message, java.lang.Throwable exception);

        void reportWarning(string message, java_cup.runtime.Symbol startLocation, java_cup.runtime.Symbol endLocation);

        void reportError(string message);

        void reportError(string message, java.lang.Throwable exception);

        void reportError(string message, java_cup.runtime.Symbol startLocation, java_cup.runtime.Symbol endLocation);

        bool hasErrors();
    }
}
