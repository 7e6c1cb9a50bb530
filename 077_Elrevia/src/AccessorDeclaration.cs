/// <summary>
/// AccessorDeclaration is used in the Getter and Setter fields of AccessorList for representing property,
/// indexer or event accessors.
/// The Attributes field contains an attribute list (because the property and indexer
/// accessors may have attributes applied).
/// The Body field contains the contents of the property/indexer accessor.
/// </summary>
internal class AccessorDeclaration : DeclarationNode {
	internal Statement Body;
	/// <summary>
	/// Has no name. The start is the node's own start, since accessors take no modifiers here.
	/// </summary>
	internal AccessorDeclaration(NodeList attributes, Statement block) : base(NodeKind.N_accessor_body, null) {
		Attributes = attributes;
		this.Body = block;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Body != null) {
			visitor(Body);
		}
	}
	internal override int DeclStart {
		get {
			return StartPosition;
		}
	}
}
