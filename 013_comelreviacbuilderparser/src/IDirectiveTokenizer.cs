/*
 * Yields tokens one at a time and exposes a start token.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IDirectiveTokenizer {
        Token getNextToken();
        Token getStart();
    }
}
