/// <summary>
/// ParenthesizedExpression is used to hold primary expresssions.
/// The expression can be reached through the Inner field in
/// a strongly typed manner.
/// </summary>
internal class ParenthesizedExpression : SyntaxNode {
	internal SyntaxNode Inner;
	internal ParenthesizedExpression(SyntaxNode expression) : base(NodeKind.N_primary_expression) {
		this.Inner = expression;
	}
	/// <summary>
	/// Passes Inner without a null check. NodeWalker skips null.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		visitor(Inner);
	}
}
