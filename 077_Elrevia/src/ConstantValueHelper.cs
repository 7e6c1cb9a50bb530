using Elrevia.SCI;

/// <summary>
/// The constant values of case labels and goto case targets, and C#'s integral literals. Written
/// from its callers (FlowChangeStatement, ConstantExpression).
/// </summary>
internal static class ConstantValueHelper
{
    internal static object Evaluate(SyntaxNode node, out bool isConstant)
    {
        while (node != null && node.Kind == SyntaxNode.NodeKind.N_primary_expression && node is ParenthesizedExpression)
            node = ((ParenthesizedExpression)node).Inner;
        isConstant = node is LiteralNode;
        return isConstant ? ((LiteralNode)node).Value : null;
    }

    internal static object Evaluate(SciExpression expression, out bool isConstant)
    {
        if (expression is ExpressionBase)
            return Evaluate(((ExpressionBase)expression).GetNode(), out isConstant);
        isConstant = false;
        return null;
    }

    /// <summary>
    /// Integral values compare by value whatever their boxed type (a case 1 and a goto case 1L).
    /// </summary>
    internal static bool ValuesEqual(object left, object right)
    {
        if (IsIntegral(left) && IsIntegral(right))
            return System.Convert.ToDecimal(left) == System.Convert.ToDecimal(right);
        return object.Equals(left, right);
    }

    internal static bool IsIntegral(object value)
    {
        return value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is char;
    }
}
