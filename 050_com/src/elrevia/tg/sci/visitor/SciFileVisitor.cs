/*
 * Single visit method over a SciFile, returning an object result.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciFileVisitor {
        object visitFile(SciFile sciFile);
    }
}
