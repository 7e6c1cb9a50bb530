/// <summary>
/// BinaryNode is a generic expression node whose kind identifies the operation.
/// For expression nodes that are unary, Right will contain null.
/// </summary>
internal class BinaryNode : SyntaxNode {
	internal SyntaxNode Left;
	internal SyntaxNode Right;
	internal BinaryNode(NodeKind kind) : this(kind, null, null) {
	}
	internal BinaryNode(NodeKind kind, SyntaxNode left, SyntaxNode right) : base(kind) {
		this.Left = left;
		this.Right = right;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Left != null) {
			visitor(Left);
		}
		if (Right != null) {
			visitor(Right);
		}
	}
}
