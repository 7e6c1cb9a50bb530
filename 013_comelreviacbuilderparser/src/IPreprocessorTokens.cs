/*
 * A tokenizer that also exposes a start token and a reset. getNextToken is redeclared with the
 * same signature as in ITokenizer.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/ITokenizer;")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IPreprocessorTokens : com.elrevia.cbuilder.parser.ITokenizer {
        com.elrevia.cbuilder.parser.Token getNextToken();
        com.elrevia.cbuilder.parser.Token getStart();
        void reset();
    }
}
