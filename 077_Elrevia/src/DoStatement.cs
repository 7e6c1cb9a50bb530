/// <summary>
/// DoStatement is used to model do statements,
/// the Condition field contains the test condition
/// the Body field contains the statement to execute repeatedly
/// </summary>
internal class DoStatement : Statement {
	internal SyntaxNode Condition;
	internal SyntaxNode Body;
	internal DoStatement(SyntaxNode expression, SyntaxNode statement) : base(NodeKind.N_do_statement) {
		this.Condition = expression;
		this.Body = statement;
	}
	/// <summary>
	/// The condition is visited before the body even though a do loop runs the body first.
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
