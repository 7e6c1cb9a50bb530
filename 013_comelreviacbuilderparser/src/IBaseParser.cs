/*
 * Common parser contract: supply input as a stream, a reader or a string, then run parse or
 * translationUnit, or enumerate tokens. Any of these three may throw ParseException.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IBaseParser {
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
        bool translationUnit();
        void setInputStream(java.io.InputStream ins);
        void setReader(java.io.Reader reader);
        void setInputString(string str);
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
        void parse();
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
        com.elrevia.cbuilder.parser.ITokenEnumeration enumTokens();
        /// <summary>
        /// The monitor's stopParsing answer is a bool that a parser can check during a run.
        /// </summary>
        void setParserMonitor(com.elrevia.cbuilder.parser.IParserMonitor monitor);
        bool isEOF(com.elrevia.cbuilder.parser.Token tok);
    }
}
