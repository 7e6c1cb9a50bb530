/// <summary>
/// CompilationUnit is the root AST node of a compilation unit with extern_alias_directives
/// using_directives and namespace_member_declarations.
/// </summary>
internal class CompilationUnit : ScopeDeclaration {
	/// <summary>
	/// The root has no name, so only usings and members are walked.
	/// </summary>
	internal CompilationUnit(NodeList uses, NodeList nodes) : base(NodeKind.N_compilation_unit, null, uses, nodes) {
	}
}
