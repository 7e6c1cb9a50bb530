using System.Collections;
using Elrevia.SCI;

/// <summary>
/// Gathers an expression's operands from its node: a list's items, a pair's two sides, else the
/// node itself, each as the expression of its kind (null ones left out). Written from its callers
/// (the expressions of expr.cs, CompositeOperandExpression).
/// </summary>
internal static class OperandCollector
{
    internal static void AddOperands(SyntaxNode node, ref ArrayList operands, SciFile sciFile, SciScope scope, SciObject owner, CodeBlock bodyBlock)
    {
        if (node == null)
            return;
        if (node is NodeList)
        {
            foreach (SyntaxNode item in (NodeList)node)
                Add(item, operands, sciFile, scope, owner, bodyBlock);
            return;
        }
        Add(node, operands, sciFile, scope, owner, bodyBlock);
    }

    /// <summary>
    /// An array creation's type and dimensions: the sizes given are operands, the type itself only
    /// where asked for.
    /// </summary>
    internal static void AddOperands(BinaryNode node, ref ArrayList operands, SciFile sciFile, SciScope scope, SciObject owner, bool withType, CodeBlock bodyBlock)
    {
        if (node == null)
            return;
        if (withType)
            Add(node.Left, operands, sciFile, scope, owner, bodyBlock);
        AddOperands(node.Right, ref operands, sciFile, scope, owner, bodyBlock);
    }

    internal static void CollectOperands(BinaryNode node, ref ArrayList operands, SciFile sciFile, SciScope scope, SciObject owner, CodeBlock bodyBlock)
    {
        if (node == null)
            return;
        AddOperands(node.Left, ref operands, sciFile, scope, owner, bodyBlock);
        AddOperands(node.Right, ref operands, sciFile, scope, owner, bodyBlock);
    }

    private static void Add(SyntaxNode node, ArrayList operands, SciFile sciFile, SciScope scope, SciObject owner, CodeBlock bodyBlock)
    {
        SciExpression expression = ExpressionFactory.CreateExpression(sciFile, scope, node, owner, bodyBlock);
        if (expression != null)
            operands.Add(expression);
    }
}
