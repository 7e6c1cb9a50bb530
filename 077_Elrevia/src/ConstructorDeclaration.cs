/// <summary>
/// ConstructorDeclaration is used to model constructor_declaration production,
/// the Initializer field contains the constructor initializer.
/// </summary>
internal class ConstructorDeclaration : MethodDeclaration {
	internal ConstructorInitializer Initializer;
	/// <summary>
	/// Has no return type. Kind is set after the method base constructor runs.
	/// </summary>
	internal ConstructorDeclaration(SyntaxNode name, ParameterList2 parms, ConstructorInitializer initializer, SyntaxNode body) : base(null, name, parms, body) {
		Kind = NodeKind.N_define_constructor;
		this.Initializer = initializer;
	}
	/// <summary>
	/// The initializer is walked last, after the body, and it is not part of the hash.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Initializer != null) {
			visitor(Initializer);
		}
	}
}
