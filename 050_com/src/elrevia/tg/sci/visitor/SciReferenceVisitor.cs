/*
 * Single visit method over a SciReference; SciControlledReferenceVisitor extends it.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciReferenceVisitor {
        object visitReference(SciReference sciReference);
    }
}
