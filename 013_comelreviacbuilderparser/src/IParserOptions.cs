/*
 * Supplies include directories as java.io.File objects and macro definitions as strings.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IParserOptions {
        java.io.File[] getIncludePaths();
        string[] getDefines();
    }
}
