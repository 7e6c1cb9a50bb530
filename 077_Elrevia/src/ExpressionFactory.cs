/*
 * Builds the expression object for a syntax node by choosing a class from the node's kind.
 * Parentheses and arguments are unwrapped by calling itself on the inner node, so neither wrapper
 * becomes an expression of its own. ToExpressionKind is a separate mapping and need not agree with
 * the class chosen here: a conditional node gets the Conditional kind but a plain ExpressionBase,
 * and a binary node gets a pair expression but the Other kind.
 */
using Elrevia.SCI;

/// <summary>
/// Shows an expression node of the C# syntax tree as the expression class of its kind: a literal
/// as a constant, a name as a reference, a qualified name as a member access; any other node as
/// the plain expression. Written from its callers (the statements and expressions).
/// </summary>
internal static class ExpressionFactory
{
    internal static SciExpression CreateExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, ExpressionListFactory argList, CodeBlock bodyBlock)
    {
        // A null node gives null, which OperandCollector then leaves out of its operand list.
        if (node == null)
            return null;
        switch (node.Kind)
        {
            case SyntaxNode.NodeKind.N_literal:
                return new ConstantExpression(sciFile, scope, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_simple_name:
                // Only names and member accesses receive argList; every other kind is built
                // without it.
                return new NamedExpressionBase(sciFile, scope, node, owner, argList, bodyBlock);
            case SyntaxNode.NodeKind.N_dot:
                return new MemberAccessExpression(sciFile, scope, node, owner, argList, bodyBlock);
            // A call and an object creation share one class; the flag is true only for new.
            case SyntaxNode.NodeKind.N_call:
                return new FunctionCallExpression(sciFile, scope, node, owner, false, bodyBlock);
            case SyntaxNode.NodeKind.N_new:
                return new FunctionCallExpression(sciFile, scope, node, owner, true, bodyBlock);
            case SyntaxNode.NodeKind.N_assign:
            case SyntaxNode.NodeKind.N_binary:
            case SyntaxNode.NodeKind.N_index:
                return new OperandPairExpression(sciFile, scope, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_unary:
                return new UnaryOperandExpression(sciFile, scope, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_cast:
                return new TypeCastExpression(sciFile, scope, node, owner, bodyBlock);
            case SyntaxNode.NodeKind.N_primary_expression:
                // A parenthesized node yields the expression of its inner node, so (a) becomes the
                // reference a. A primary-expression node of any other type passes null and so
                // yields null, not a plain expression.
                return CreateExpression(sciFile, scope, node is ParenthesizedExpression ? ((ParenthesizedExpression)node).Inner : null, owner, argList, bodyBlock);
        }
        // an argument is its value's expression
        if (node is ArgumentNode)
            return CreateExpression(sciFile, scope, ((ArgumentNode)node).ArgumentValue, owner, argList, bodyBlock);
        // Any kind not listed above, such as N_conditional, falls back to the plain expression.
        return new ExpressionBase(sciFile, scope, node, owner, bodyBlock);
    }

    internal static SciExpression CreateExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
    {
        return CreateExpression(sciFile, scope, node, owner, null, bodyBlock);
    }

    /// <summary>
    /// A type's name in an expression (a cast's or an array creation's type) as a type reference.
    /// </summary>
    internal static SciExpression CreateTypeExpression(SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
    {
        if (node == null)
            return null;
        // Unlike CreateExpression, this never looks at the node's kind: any non-null node becomes
        // a type reference carrying its text.
        return new TypeReferenceExpression(sciFile, scope, node, owner, NamedElementBase.GetText(sciFile, node), bodyBlock);
    }

    internal static SciExpressionKind ToExpressionKind(SyntaxNode.NodeKind kind)
    {
        switch (kind)
        {
            case SyntaxNode.NodeKind.N_literal:
                return SciExpressionKind.Constant;
            case SyntaxNode.NodeKind.N_simple_name:
                return SciExpressionKind.Reference;
            case SyntaxNode.NodeKind.N_dot:
                return SciExpressionKind.Access;
            case SyntaxNode.NodeKind.N_primary_expression:
                return SciExpressionKind.Paranthesis;
            case SyntaxNode.NodeKind.N_call:
                return SciExpressionKind.FunctionCall;
            case SyntaxNode.NodeKind.N_new:
                return SciExpressionKind.NewInstance;
            case SyntaxNode.NodeKind.N_assign:
                return SciExpressionKind.Assign;
            case SyntaxNode.NodeKind.N_index:
                return SciExpressionKind.ArrayAccess;
            case SyntaxNode.NodeKind.N_conditional:
                return SciExpressionKind.Conditional;
            case SyntaxNode.NodeKind.N_cast:
                return SciExpressionKind.TypeCast;
        }
        // Binary, unary and any unlisted node kind map to Other.
        return SciExpressionKind.Other;
    }
}
