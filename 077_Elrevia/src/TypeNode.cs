/// <summary>
/// TypeNode is a terminal node in the tree.  It represents an ERROR node.
/// </summary>
internal class TypeNode : SyntaxNode {
	/// <summary>
	/// An error placeholder that has no children.
	/// </summary>
	internal TypeNode(TypeName type) : base(NodeKind.N_invalid) {
		ResolvedType = type;
	}
	internal TypeNode() : base(NodeKind.N_invalid) {
	}
}
