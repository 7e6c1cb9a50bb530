/// <summary>
/// Named scope holding a namespace's using directives and member declarations.
/// </summary>
internal class NamespaceDeclaration : ScopeDeclaration {
	internal NamespaceDeclaration(SyntaxNode name, NodeList uses, NodeList nodes) : base(NodeKind.N_define_namespace, name, uses, nodes) {
	}
}
