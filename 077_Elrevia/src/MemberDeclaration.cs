/// <summary>
/// DeclStart prefers the modifier list's start; otherwise RawDeclStart picks ExplicitStart when
/// beyond StartPosition, then the name's start, then StartPosition.
/// </summary>
internal abstract class MemberDeclaration : DeclarationNode {
	internal ModifierList Modifiers;
	internal int ExplicitStart;
	internal MemberDeclaration(NodeKind kind, SyntaxNode name) : base(kind, name) {
	}
	internal override int DeclStart {
		get {
			if (Modifiers != null) {
				return Modifiers.StartPosition;
			}
			return RawDeclStart;
		}
	}
	internal virtual int RawDeclStart {
		get {
			if (ExplicitStart > StartPosition) {
				return ExplicitStart;
			}
			if (Name != null) {
				return Name.StartPosition;
			}
			return StartPosition;
		}
	}
}
