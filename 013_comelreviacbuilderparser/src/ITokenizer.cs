/*
 * The basic token source, giving one token per getNextToken call.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface ITokenizer {
        com.elrevia.cbuilder.parser.Token getNextToken();
    }
}
