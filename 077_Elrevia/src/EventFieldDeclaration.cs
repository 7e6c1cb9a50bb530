/// <summary>
/// Same as FieldDeclaration
/// except that it has a different kind.
/// </summary>
internal class EventFieldDeclaration : FieldDeclaration {
	/// <summary>
	/// Reuses the field layout but changes Kind after the base constructor has run.
	/// </summary>
	internal EventFieldDeclaration(SyntaxNode typeName, SyntaxNode name) : base(typeName, name) {
		Kind = NodeKind.N_define_enum_variable;
	}
}
