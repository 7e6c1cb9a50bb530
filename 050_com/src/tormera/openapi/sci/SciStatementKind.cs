/*
 * Lists int codes for statement kinds across several languages, from if, loops and switch/case to
 * try/catch/finally, synchronized, unsafe, fixed, event-handler and error-handling statements. The
 * codes are plain int constants, so any int can be passed where a kind is expected, and only
 * comparison with these names gives a value its meaning.
 */
using com.ms.vjsharp.cor;
namespace com.tormera.openapi.sci {
    [JavaInterface()]
    public interface SciStatementKind {
        public const int N_A = 0;
        public const int IF = 1;
        public const int FOR = 2;
        public const int WHILE_PRED = 3;
        public const int WHILE_POST = 4;
        public const int REPEAT = 5;
        public const int SWITCH = 6;
        public const int CASE = 7;
        public const int GOTO = 8;
        public const int BREAK = 9;
        public const int CONTINUE = 10;
        public const int RETURN = 11;
        public const int DECLARATION = 12;
        public const int EXPRESSION = 13;
        public const int COMPOUND = 14;
        public const int EMPTY = 15;
        public const int LABEL = 16;
        public const int TRY = 17;
        public const int TRY_BLOCK = 18;
        public const int CATCH_BLOCK = 19;
        public const int FINALLY_BLOCK = 20;
        public const int THROW = 21;
        public const int SYNCHRONIZED = 22;
        public const int DEFAULT = 23;
        public const int EXPRESSION_LIST = 24;
        public const int ASSERT = 25;
        public const int FIXED = 26;
        public const int FOR_EACH = 27;
        public const int CHECKED = 28;
        public const int UNCHECKED = 29;
        public const int UNSAFE = 30;
        public const int USING = 31;
        public const int WITH = 32;
        public const int RAISE_EVENT = 33;
        public const int ADD_HANDLER = 34;
        public const int REMOVE_HANDLER = 35;
        public const int DO_LOOP = 36;
        public const int DO_WHILE = 37;
        public const int DO_UNTIL = 38;
        public const int LOOP_WHILE = 39;
        /// <summary>
        /// LOOP_UNTIL is -1 instead of the next number in the run. All other codes cover 0 to 48
        /// once each with no gaps, so a table indexed by kind needs 49 slots and must check for -1
        /// before indexing.
        /// </summary>
        public const int LOOP_UNTIL = -1;
        public const int ERROR = 40;
        public const int ON_ERROR_GOTO = 41;
        public const int ON_ERROR_RESUME = 42;
        public const int STOP = 43;
        public const int END = 44;
        public const int REDIM = 45;
        public const int ERASE = 46;
        public const int RESUME = 47;
        public const int LOCK = 48;
    }
}
