/*
 * An abstract default expression visitor. Each specific visit forwards to visitExpression, which
 * returns null, except visitTypeExpression, which goes through visitReferenceExpression first. No
 * abstract members are declared here, so a subclass may override any subset of the methods.
 */
namespace com.elrevia.tg.sci.visitor {
    using System;
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/visitor/SciExpressionVisitor;")]
    abstract public class SciExpressionVisitorAdapter : SciExpressionVisitor {
        virtual public object visitExpression(SciExpression sciExpression) {
            return null;
        }
        virtual public object visitAssignmentExpression(SciAssignmentExpression sciExpression) {
            // The cast only selects the SciExpression parameter type; every one-hop method like
            // this returns whatever visitExpression returns.
            return visitExpression((SciExpression) sciExpression);
        }
        virtual public object visitTypeCastExpression(SciTypeCastExpression sciExpression) {
            return visitExpression((SciExpression) sciExpression);
        }
        virtual public object visitMemberAccessExpression(SciMemberAccessExpression sciExpression) {
            return visitExpression((SciExpression) sciExpression);
        }
        virtual public object visitFunctionCallExpression(SciFunctionCallExpression sciExpression) {
            return visitExpression((SciExpression) sciExpression);
        }
        virtual public object visitConstantExpression(SciConstantExpression sciExpression) {
            return visitExpression((SciExpression) sciExpression);
        }
        virtual public object visitNewExpression(SciNewExpression sciExpression) {
            return visitExpression((SciExpression) sciExpression);
        }
        virtual public object visitReferenceExpression(SciReferenceExpression sciExpression) {
            return visitExpression((SciExpression) sciExpression);
        }
        virtual public object visitTypeExpression(SciTypeExpression sciExpression) {
            // Type expressions are routed through visitReferenceExpression, so an override of that
            // method also covers them. The explicit cast throws InvalidCastException for an object
            // that is not also a SciReferenceExpression.
            return visitReferenceExpression((SciReferenceExpression) sciExpression);
        }
        virtual public object visitDirectInitExpression(SciDirectInitExpression sciExpression) {
            return visitExpression((SciExpression) sciExpression);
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
        /// <summary>
        /// Returns the runtime helper's string form instead of the base object's.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
