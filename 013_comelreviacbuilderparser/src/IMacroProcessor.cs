/*
 * Checks whether an identifier is a macro and returns its value as a java.util.List.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IMacroProcessor {
        bool isMacroDefined(string identifier);
        java.util.List getMacroValue(string identifier);
    }
}
