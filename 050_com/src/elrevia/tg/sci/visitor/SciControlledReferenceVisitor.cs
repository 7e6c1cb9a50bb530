/*
 * Adds two bool gate queries to reference visiting, one over a SciObject and one over a member
 * definition; the first is marked obsolete with the error flag false, so its uses compile with a
 * warning.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/visitor/SciReferenceVisitor;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciControlledReferenceVisitor : SciReferenceVisitor {
        [System.Obsolete(null, false)] bool shouldEnter(SciObject @object);
        bool shouldEnterMemberDefinition(SciMemberDefinition definition);
    }
}
