/*
 * An abstract default statement visitor in which every specific visit method returns the result of
 * visitStatement, which is null unless overridden. Overriding visitStatement gives a single
 * handler for every listed statement type, while overriding a specific method replaces the
 * forwarding for that type only. The return values matter to SciVisitorUtil.acceptUntilStop, which
 * halts when accept returns its STOP object.
 */
namespace com.elrevia.tg.sci.visitor {
    using System;
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/visitor/SciStatementVisitor;")]
    abstract public class SciStatementVisitorAdapter : SciStatementVisitor {
        virtual public object visitStatement(SciStatement sciStatement) {
            return null;
        }
        /// <summary>
        /// Every statement visit here forwards in one hop; unlike the element and expression
        /// adapters, there is no intermediate level.
        /// </summary>
        virtual public object visitDeclarationStatement(SciDeclarationStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitCompoundStatement(SciCompoundStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitTryStatement(SciTryStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitSwitchStatement(SciSwitchStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitCatchBlockStatement(SciCatchBlockStatement sciStatement) {
            // A catch block goes straight to visitStatement and not through
            // visitCompoundStatement, even though SciCatchBlockStatement extends
            // SciCompoundStatement. Overriding visitCompoundStatement alone therefore does not see
            // catch blocks.
            return visitStatement(sciStatement);
        }
        virtual public object visitExpressionStatement(SciExpressionStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitReturnStatement(SciReturnStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitThrowStatement(SciThrowStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitCaseStatement(SciCaseStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitIfStatement(SciIfStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitLoopStatement(SciLoopStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitAssertStatement(SciAssertStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitExpressionListStatement(SciExpressionListStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        virtual public object visitEventHandlingStatement(SciEventHandlingStatement sciStatement) {
            return visitStatement(sciStatement);
        }
        /// <summary>
        /// Runs the runtime clone helper before the shallow base copy, and declares
        /// CloneNotSupportedException as a possible failure.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
