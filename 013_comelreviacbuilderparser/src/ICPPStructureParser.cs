/*
 * Minimal COM-visible parser contract: parse may throw ParseException, and getSymbolManager
 * returns the concrete SymbolManager.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.GuidAttribute("652C84A8-3BAF-4C7D-9754-4556CA60F058")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ICPPStructureParser {
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
        void parse();
        com.elrevia.cbuilder.parser.SymbolManager getSymbolManager();
    }
}
