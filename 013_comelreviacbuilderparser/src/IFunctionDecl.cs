/*
 * A member declaration that also reports a signature string, on top of the type, scope and
 * position queries it inherits.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/IMemberDecl;")]
    [System.Runtime.InteropServices.GuidAttribute("A8AB2B65-AF83-4D36-928E-B0596DE4BF64")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IFunctionDecl : com.elrevia.cbuilder.parser.IMemberDecl {
        string getSignature();
    }
}
