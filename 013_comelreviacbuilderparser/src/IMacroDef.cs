/*
 * Describes one macro: its name, its value as a token array, and whether it takes arguments.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IMacroDef {
        string getName();
        com.elrevia.cbuilder.parser.Token[] getValue();
        bool expectsArgs();
    }
}
