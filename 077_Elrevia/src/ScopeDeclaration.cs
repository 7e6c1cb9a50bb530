/// <summary>
/// Base for named scopes holding using directives and members; walking visits each list's items
/// directly, never the list nodes themselves, after attributes and name.
/// </summary>
internal abstract class ScopeDeclaration : MemberDeclaration {
	internal NodeList Usings;
	internal NodeList Members;
	internal ScopeDeclaration(NodeKind kind, SyntaxNode name, NodeList uses, NodeList nodes) : base(kind, name) {
		Usings = uses;
		Members = nodes;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Usings != null) {
			Usings.VisitChildren(visitor);
		}
		if (Members != null) {
			Members.VisitChildren(visitor);
		}
	}
}
