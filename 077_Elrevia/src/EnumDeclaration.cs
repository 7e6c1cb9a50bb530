/// <summary>
/// EnumDeclaration is used for the enum_declaration production.
/// UnderlyingType can refer to the enum_base, EnumMembers to the enum members.
/// </summary>
internal class EnumDeclaration : MemberDeclaration {
	internal SyntaxNode UnderlyingType;
	internal SyntaxNode EnumMembers;
	/// <summary>
	/// The underlying type and member list are both optional. Only the underlying type is exposed
	/// as TypeNameNode.
	/// </summary>
	internal EnumDeclaration(SyntaxNode name, SyntaxNode baseName, SyntaxNode enums) : base(NodeKind.N_define_enum, name) {
		this.UnderlyingType = baseName;
		this.EnumMembers = enums;
	}
	internal override SyntaxNode TypeNameNode {
		get {
			return UnderlyingType;
		}
	}
	/// <summary>
	/// Children are walked in this order: attributes, name, underlying type, members. Because the
	/// default hash is used, members affect the code.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (UnderlyingType != null) {
			visitor(UnderlyingType);
		}
		if (EnumMembers != null) {
			visitor(EnumMembers);
		}
	}
}
