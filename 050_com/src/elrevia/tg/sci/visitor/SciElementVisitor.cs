/*
 * Declares nine visit methods, one per element type from class through initializer, each taking
 * that type and returning an object whose meaning the implementer decides.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciElementVisitor {
        object visitClass(SciClass sciClass);
        object visitAttribute(SciAttribute sciAttribute);
        object visitOperation(SciOperation sciOperation);
        object visitVariable(SciVariable sciVariable);
        object visitFunction(SciFunction sciFunction);
        object visitParameter(SciParameter sciParameter);
        object visitInheritance(SciInheritance sciInheritance);
        object visitThrowSpecifier(SciThrowSpecifier sciThrowSpecifier);
        object visitInitializer(SciInitializer sciInitializer);
    }
}
