/// <summary>
/// DestructorDeclaration is used to model a destructor_declaration production.
/// </summary>
internal class DestructorDeclaration : MethodDeclaration {
	/// <summary>
	/// Has no return type. Kind is overwritten to N_define_destructor.
	/// </summary>
	internal DestructorDeclaration(SyntaxNode name, ParameterList2 parms, SyntaxNode body) : base(null, name, parms, body) {
		Kind = NodeKind.N_define_destructor;
	}
}
