/*
 * Returns the next token and can also fetch a token by integer index.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IPushBackTokenizer {
        com.elrevia.cbuilder.parser.Token getToken(int index);
        com.elrevia.cbuilder.parser.Token getNextToken();
    }
}
