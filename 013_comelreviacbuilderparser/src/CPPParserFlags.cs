namespace com.elrevia.cbuilder.parser {
    /// <summary>
    /// Bits of CPPBaseParser.parserFlags. CPPStructureParser sets IGNORE_CONDITIONALS and
    /// IGNORE_INCLUDES (17), so the structure view shows every branch and reads no include.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface CPPParserFlags {
        public const int IGNORE_CONDITIONALS = 1;
        public const int IGNORE_MACROS = 2;
        public const int IGNORE_ERRORS = 4;
        public const int FOLLOW_INCLUDES = 8;
        public const int IGNORE_INCLUDES = 16;
        public const int IGNORE_DEFINES = 32;
        public const int IGNORE_HIDDEN_DECLS = 64;
    }
}
