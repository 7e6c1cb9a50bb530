/// <summary>
/// Holds an optional attribute list, visited before any children that overriding subclasses add
/// after it.
/// </summary>
internal abstract class AttributedNode : SyntaxNode {
	internal NodeList Attributes;
	internal AttributedNode(NodeKind kind) : base(kind) {
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Attributes != null) {
			visitor(Attributes);
		}
	}
}
