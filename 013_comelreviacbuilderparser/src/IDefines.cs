/*
 * Queries macros by identifier: whether one is defined, and its value and parameters as lists.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IDefines {
        bool isMacroDefined(string id);
        java.util.List getMacroValue(string id);
        java.util.List getMacroParams(string id);
    }
}
