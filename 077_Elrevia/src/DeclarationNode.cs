/// <summary>
/// DeclarationNode is a base class for definitions
/// </summary>
internal abstract class DeclarationNode : AttributedNode {
	/// <summary>
	/// May be null; the single-argument constructor and accessor declarations pass none.
	/// </summary>
	internal SyntaxNode Name;
	internal DeclarationNode(NodeKind kind, SyntaxNode name) : base(kind) {
		this.Name = name;
	}
	internal DeclarationNode(NodeKind kind) : this(kind, null) {
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Name != null) {
			visitor(Name);
		}
	}
	/// <summary>
	/// Source offset where the declaration text begins, which subclasses compute from modifiers,
	/// types, names or their own start.
	/// </summary>
	internal abstract int DeclStart {
		get;
	}
}
