/// <summary>
/// VariableDeclaration is used to model the local_variable_declaration production
/// </summary>
internal class VariableDeclaration : FieldDeclaration {
	/// <summary>
	/// The variables node takes the Name slot, and the kind is overwritten.
	/// </summary>
	internal VariableDeclaration(SyntaxNode typeName, SyntaxNode variables) : base(typeName, variables) {
		Kind = NodeKind.N_local_variable_declaration;
	}
}
