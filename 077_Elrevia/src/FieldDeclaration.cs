/// <summary>
/// FieldDeclaration is used for variable declarations of the form type name,
/// where FieldType holds the type and Name the name.
/// </summary>
internal class FieldDeclaration : MemberDeclaration {
	internal SyntaxNode FieldType;
	internal FieldDeclaration(SyntaxNode typeName, SyntaxNode name) : base(NodeKind.N_define_variable, name) {
		this.FieldType = typeName;
	}
	internal override SyntaxNode TypeNameNode {
		get {
			return FieldType;
		}
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (FieldType != null) {
			visitor(FieldType);
		}
	}
	/// <summary>
	/// The declaration starts at the type, which precedes the name unless modifiers are present.
	/// </summary>
	internal override int RawDeclStart {
		get {
			if (FieldType != null) {
				return FieldType.StartPosition;
			}
			return base.RawDeclStart;
		}
	}
}
