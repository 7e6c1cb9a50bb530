/// <summary>
/// GuardedStatement is used to model checked/unchecked and lock statements,
/// The GuardExpression field contains the lock expression
/// the GuardedBody field contains the statement to check/uncheck/lock while executing
/// </summary>
internal class GuardedStatement : Statement {
	internal SyntaxNode GuardExpression;
	internal SyntaxNode GuardedBody;
	/// <summary>
	/// Used for the checked and unchecked forms, which have no guard expression.
	/// </summary>
	internal GuardedStatement(NodeKind kind, SyntaxNode statement) : this(kind, null, statement) {
	}
	internal GuardedStatement(NodeKind kind, SyntaxNode expression, SyntaxNode statement) : base(kind) {
		this.GuardExpression = expression;
		this.GuardedBody = statement;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (GuardExpression != null) {
			visitor(GuardExpression);
		}
		if (GuardedBody != null) {
			visitor(GuardedBody);
		}
	}
}
