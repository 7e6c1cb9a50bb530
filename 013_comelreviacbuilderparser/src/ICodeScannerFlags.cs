/*
 * Holds bit flags that choose what a code scan collects and how names are matched. It also defines
 * key objects and a key string, and inherits the scope constants.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/ScopeConstants;")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface ICodeScannerFlags : com.elrevia.cbuilder.parser.ScopeConstants {
        /// <summary>
        /// Each value is a single bit from 0x1 to 0x200, so flags combine with OR; for example,
        /// SCAN_INCLUDE_STATEMENTS | SCAN_VISIBILITY_SPECIFIERS is 0x5.
        /// </summary>
        public const int SCAN_INCLUDE_STATEMENTS = 1;
        public const int SCAN_FORWARD_CLASS_REFS = 0x2;
        public const int SCAN_VISIBILITY_SPECIFIERS = 0x4;
        public const int SCAN_IN_MANAGED_SCOPE = 0x8;
        public const int SCAN_IN_CLASS_SCOPE = 0x10;
        /// <summary>
        /// The three name-matching bits, ends-with, starts-with and contains, are 0x20, 0x40 and
        /// 0x80.
        /// </summary>
        public const int SCAN_NAME_ENDS_WITH = 0x20;
        public const int SCAN_NAME_STARTS_WITH = 0x40;
        public const int SCAN_NAME_CONTAINS = 0x80;
        public const int SCAN_KEEP_FUNCTION_NAME_AS_START = 0x100;
        public const int SCAN_KEEP_DECLARATION_START_POS = 0x200;
        public static readonly object KEY_INCLUDE_STATEMENTS;
        public static readonly object KEY_FORWARD_CLASS_REFS;
        public static readonly object KEY_VISIBILITY_SPECIFIERS;
        public static readonly object KEY_ENUMERATION_MEMBERS;
        public static readonly object KEY_MACROS;
        public const string KEY_DECLARATION_START_POS = "$(Start.Token)";
    }
}
