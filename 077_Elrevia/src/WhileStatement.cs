/// <summary>
/// WhileStatement is used to model while statements,
/// the Condition field contains the test expression
/// the Body field contains the statement to execute repeatedly.
/// </summary>
internal class WhileStatement : Statement {
	internal SyntaxNode Condition;
	internal SyntaxNode Body;
	internal WhileStatement(SyntaxNode expression, SyntaxNode statement) : base(NodeKind.N_while_statement) {
		this.Condition = expression;
		this.Body = statement;
	}
	/// <summary>
	/// The condition is visited before the body.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Condition != null) {
			visitor(Condition);
		}
		if (Body != null) {
			visitor(Body);
		}
	}
}
