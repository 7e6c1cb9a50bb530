/// <summary>
/// ExpressionStatement is used to model an expression statement,
/// the Expression field contains the expression.
/// </summary>
internal class ExpressionStatement : Statement {
	internal SyntaxNode Expression;
	/// <summary>
	/// Copies the expression's span so that the statement covers the same source range. A null
	/// expression leaves both positions at zero.
	/// </summary>
	internal ExpressionStatement(SyntaxNode expression) : base(NodeKind.N_expression_statement) {
		this.Expression = expression;
		if (expression != null) {
			StartPosition = expression.StartPosition;
			EndPosition = expression.EndPosition;
		}
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Expression != null) {
			visitor(Expression);
		}
	}
}
