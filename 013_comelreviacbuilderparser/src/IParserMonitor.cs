/*
 * Answers through stopParsing whether parsing should stop.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IParserMonitor {
        bool stopParsing();
    }
}
