/*
 * Exposes a single integer parameter index and nothing else.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IMacroParamIndex {
        int getParamIndex();
    }
}
