/*
 * Tells whether a macro name is defined and returns its value as a token array.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IMacroInfoProvider {
        bool isDefined(string macro);
        com.elrevia.cbuilder.parser.Token[] getValue(string macro);
    }
}
