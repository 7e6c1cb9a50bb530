/*
 * A statement visitor that pairs a general visitStatement with one method per specialised
 * statement interface, including try, catch, switch, case, loop, assert, expression-list and
 * event-handling statements. Each method returns Object to the caller.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.visitor {
    [JavaInterface()]
    public interface SciStatementVisitor {
        Object visitStatement(SciStatement sciStatement);

        Object visitDeclarationStatement(SciDeclarationStatement sciDeclarationStatement);

        Object visitCompoundStatement(SciCompoundStatement sciCompoundStatement);

        Object visitTryStatement(SciTryStatement sciTryStatement);

        Object visitSwitchStatement(SciSwitchStatement sciSwitchStatement);

        Object visitCatchBlockStatement(SciCatchBlockStatement sciCatchBlockStatement);

        Object visitExpressionStatement(SciExpressionStatement sciExpressionStatement);

        Object visitReturnStatement(SciReturnStatement sciReturnStatement);

        Object visitThrowStatement(SciThrowStatement sciThrowStatement);

        Object visitCaseStatement(SciCaseStatement sciCaseStatement);

        /// <summary>
        /// SciStatementKind defines more codes than this interface has methods, so kinds such as
        /// GOTO, BREAK, LABEL or SYNCHRONIZED have no method of their own here.
        /// </summary>
        Object visitIfStatement(SciIfStatement sciIfStatement);

        Object visitLoopStatement(SciLoopStatement sciLoopStatement);

        Object visitAssertStatement(SciAssertStatement sciAssertStatement);

        Object visitExpressionListStatement(SciExpressionListStatement sciStatement);

        Object visitEventHandlingStatement(SciEventHandlingStatement sciStatement);
    }
}
