/// <summary>
/// NamespaceReference models an extern alias declaration. The Qualifier field is the alias identifier
/// </summary>
internal class NamespaceReference : SyntaxNode {
	internal SyntaxNode Qualifier;
	/// <summary>
	/// The alias is exposed through NamespaceNode and is also walked as a child.
	/// </summary>
	internal NamespaceReference(SyntaxNode name) : base(NodeKind.N_extern_alias_declaration) {
		this.Qualifier = name;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Qualifier != null) {
			visitor(Qualifier);
		}
	}
	internal override SyntaxNode NamespaceNode {
		get {
			return Qualifier;
		}
	}
}
