/// <summary>
/// UsingAlias is used to model a namespace alias and a namespace usage declaration
/// </summary>
internal class UsingAlias : SyntaxNode {
	internal SyntaxNode Alias;
	internal SyntaxNode Target;
	/// <summary>
	/// VisitChildren is not overridden, so Alias and Target are not reached by walks or by the
	/// child hash.
	/// </summary>
	internal UsingAlias(SyntaxNode name, SyntaxNode actual) : base(NodeKind.N_using_directive) {
		this.Alias = name;
		this.Target = actual;
	}
}
