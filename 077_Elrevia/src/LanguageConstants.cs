/*
 * Builds the statement object for a statement node. It first catches an expression statement that
 * wraps a variable declaration, then chooses the class by node kind, with SimpleStatement for
 * anything unlisted. A null node gives null.
 */
using Elrevia.SCI;

/// <summary>
/// The C# syntax tree's language name and its statement factory: a statement node of a body is
/// shown as the statement class of its kind. Written from its callers (StatementBase, the loop,
/// if and guarded statements).
/// </summary>
internal static class LanguageConstants
{
    internal const string CSharp = "csharp";

    internal static SciStatement CreateStatement(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
    {
        if (node == null)
            return null;
        // a local declaration stands in a block's chain as the statement of its declaration
        if (node is ExpressionStatement && ((ExpressionStatement)node).Expression is VariableDeclaration)
            return new DeclarationStatement(sciFile, ((ExpressionStatement)node).Expression, owner, bodyBlock);
        // The declaration check must come before this switch; without it such a node would be
        // built by its own kind instead of as a DeclarationStatement of the wrapped declaration.
        switch (node.Kind)
        {
            case SyntaxNode.NodeKind.N_block:
                return new StatementBase2(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_if_statement:
                return new IfStatementNode(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_return:
                return new ReturnStatementNode(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_expression_statement:
                return new ExpressionStatementNode(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_try_statement:
                return new TryStatementNode(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_local_variable_declaration:
                // Here the declaration node itself is passed, whereas the wrapped case above
                // passes the inner expression.
                return new DeclarationStatement(sciFile, node, owner, bodyBlock);
            // While, do and for loops all become ForStatement.
            case SyntaxNode.NodeKind.N_while_statement:
            case SyntaxNode.NodeKind.N_do_statement:
            case SyntaxNode.NodeKind.N_for_statement:
                return new ForStatement(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_foreach_statement:
                return new ForeachStatement(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_throw:
                return new ThrowStatement2(sciFile, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_switch_statement:
                // The switch statement is the only one built with the scope.
                return new SwitchStatement2(sciFile, scope, node, owner, bodyBlock);
            // Lock, using and fixed statements share ParametrizedStatement.
            case SyntaxNode.NodeKind.N_lock_statement:
            case SyntaxNode.NodeKind.N_using_statement:
            case SyntaxNode.NodeKind.N_fixed_statement:
                return new ParametrizedStatement(sciFile, node, owner, bodyBlock);
            // Break, continue and goto-label nodes share FlowChangeStatement.
            case SyntaxNode.NodeKind.N_break:
            case SyntaxNode.NodeKind.N_continue:
            case SyntaxNode.NodeKind.N_go_label:
                return new FlowChangeStatement(sciFile, node, owner, bodyBlock);
        }
        // Every kind not listed above ends here as a SimpleStatement, so a new kind needs its own
        // case to get a more specific class.
        return new SimpleStatement(sciFile, node, owner, bodyBlock);
    }
}
