using System.Text;

internal partial class SyntaxNode
{
    /// <summary>
    /// A name node's qualified name as text ("A.B.C"), as the directives read their names.
    /// </summary>
    internal static string ParseQualifiedName(SyntaxNode name)
    {
        return SyntaxText.FromNode(name);
    }
}

/// <summary>
/// The text of a name or type node rebuilt from the tree, where the file's text is not at hand:
/// identifiers, qualified names, pointer and array suffixes. Written from its caller.
/// </summary>
internal static class SyntaxText
{
    internal static string FromNode(SyntaxNode node)
    {
        StringBuilder builder = new StringBuilder();
        Append(builder, node);
        return builder.ToString();
    }

    private static void Append(StringBuilder builder, SyntaxNode node)
    {
        if (node == null)
            return;
        if (node is IdentifierNode)
        {
            builder.Append(((IdentifierNode)node).Text);
            return;
        }
        if (node is BinaryNode)
        {
            BinaryNode binary = (BinaryNode)node;
            switch (node.Kind)
            {
                case SyntaxNode.NodeKind.N_dot:
                    Append(builder, binary.Left);
                    builder.Append('.');
                    Append(builder, binary.Right);
                    return;
                case SyntaxNode.NodeKind.N_star:
                    Append(builder, binary.Left);
                    builder.Append('*');
                    return;
                case SyntaxNode.NodeKind.N_parameters:
                    Append(builder, binary.Left);
                    builder.Append('[');
                    for (SyntaxNode dimension = binary.Right; dimension is BinaryNode && dimension.Kind == SyntaxNode.NodeKind.N_dimension; dimension = ((BinaryNode)dimension).Left)
                        builder.Append(',');
                    builder.Append(']');
                    return;
            }
        }
        foreach (SyntaxNode child in node)
            Append(builder, child);
    }
}
