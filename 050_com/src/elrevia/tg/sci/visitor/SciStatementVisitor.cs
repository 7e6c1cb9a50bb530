/*
 * Declares fifteen visit methods that return object: visitStatement over the base SciStatement and
 * one per statement subtype. The subtypes are declaration, compound, try, switch, catch-block,
 * expression, return, throw, case, if, loop, assert, expression-list and event-handling
 * statements.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciStatementVisitor {
        /// <summary>
        /// This is the only method that takes the base SciStatement; the rest each take a specific
        /// statement interface.
        /// </summary>
        object visitStatement(SciStatement sciStatement);
        object visitDeclarationStatement(SciDeclarationStatement sciDeclarationStatement);
        object visitCompoundStatement(SciCompoundStatement sciCompoundStatement);
        object visitTryStatement(SciTryStatement sciTryStatement);
        object visitSwitchStatement(SciSwitchStatement sciSwitchStatement);
        object visitCatchBlockStatement(SciCatchBlockStatement sciCatchBlockStatement);
        object visitExpressionStatement(SciExpressionStatement sciExpressionStatement);
        object visitReturnStatement(SciReturnStatement sciReturnStatement);
        object visitThrowStatement(SciThrowStatement sciThrowStatement);
        object visitCaseStatement(SciCaseStatement sciCaseStatement);
        object visitIfStatement(SciIfStatement sciIfStatement);
        object visitLoopStatement(SciLoopStatement sciLoopStatement);
        object visitAssertStatement(SciAssertStatement sciAssertStatement);
        object visitExpressionListStatement(SciExpressionListStatement sciStatement);
        object visitEventHandlingStatement(SciEventHandlingStatement sciStatement);
    }
}
