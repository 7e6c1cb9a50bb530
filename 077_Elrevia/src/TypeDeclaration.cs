/// <summary>
/// Common base for type definitions.
/// </summary>
internal class TypeDeclaration : MemberDeclaration {
	internal SyntaxNode BaseTypes;
	internal NodeList Members;
	internal TypeDeclaration(NodeKind kind, SyntaxNode name, SyntaxNode typeList, NodeList members) : base(kind, name) {
		this.BaseTypes = typeList;
		Members = members;
	}
	/// <summary>
	/// Reports the base type list as this declaration's type name node.
	/// </summary>
	internal override SyntaxNode TypeNameNode {
		get {
			return BaseTypes;
		}
	}
	/// <summary>
	/// The hash covers only kind and base types; members and name do not change it.
	/// </summary>
	internal override int GetRawCode() {
		int code = base.GetRawCode();
		if (BaseTypes != null) {
			code = ((code << 5) | (int)((uint)code >> 27))^BaseTypes.GetCode();
		}
		return code;
	}
	internal override int GetCode() {
		return GetRawCode();
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (BaseTypes != null) {
			visitor(BaseTypes);
		}
		if (Members != null) {
			// Member items are visited directly, so the NodeList wrapper itself never reaches the
			// visitor.
			Members.VisitChildren(visitor);
		}
	}
}
