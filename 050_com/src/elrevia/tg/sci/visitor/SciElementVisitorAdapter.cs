/*
 * A default element visitor. Each specific visit method forwards to a more general one, and the
 * chain ends at visitElement, which returns null. A subclass overrides only the levels it needs;
 * for example, overriding visitVariable also catches attributes and parameters, because both of
 * their visit methods forward to it.
 */
namespace com.elrevia.tg.sci.visitor {
    using System;
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/visitor/SciElementVisitor;")]
    public class SciElementVisitorAdapter : SciElementVisitor {
        public virtual object visitElement(SciElement sciElement) {
            return null;
        }
        public virtual object visitClass(SciClass sciClass) {
            return visitElement(sciClass);
        }
        /// <summary>
        /// An attribute passes through visitVariable before it reaches visitElement, so an override
        /// of either method sees it.
        /// </summary>
        public virtual object visitAttribute(SciAttribute sciAttribute) {
            return visitVariable(sciAttribute);
        }
        /// <summary>
        /// An operation takes two hops, first to visitFunction and then to visitElement.
        /// </summary>
        public virtual object visitOperation(SciOperation sciOperation) {
            return visitFunction(sciOperation);
        }
        public virtual object visitVariable(SciVariable sciVariable) {
            return visitElement(sciVariable);
        }
        public virtual object visitFunction(SciFunction sciFunction) {
            return visitElement(sciFunction);
        }
        public virtual object visitParameter(SciParameter sciParameter) {
            return visitVariable(sciParameter);
        }
        public virtual object visitInheritance(SciInheritance sciInheritance) {
            return visitElement(sciInheritance);
        }
        public virtual object visitThrowSpecifier(SciThrowSpecifier sciThrowSpecifier) {
            return visitElement(sciThrowSpecifier);
        }
        public virtual object visitInitializer(SciInitializer sciInitializer) {
            return visitElement(sciInitializer);
        }
        /// <summary>
        /// Runs the runtime clone helper before the shallow base copy, and declares
        /// CloneNotSupportedException as a possible failure.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
