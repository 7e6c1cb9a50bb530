/// <summary>
/// IfStatement is used to model if and if-else statements,
/// The Condition field contains the expression to evaluate,
/// the ThenStatement field will contain the statement to execute when
/// the expression evaluates as true, and the ElseStatement field will contain the
/// statement to execute when the expression is false.
/// </summary>
internal class IfStatement : Statement {
	internal SyntaxNode Condition;
	internal SyntaxNode ThenStatement;
	internal SyntaxNode ElseStatement;
	/// <summary>
	/// The else part may be null. Children are walked as condition, then branch, then else.
	/// </summary>
	internal IfStatement(SyntaxNode expression, SyntaxNode thenPart, SyntaxNode elsePart) : base(NodeKind.N_if_statement) {
		this.Condition = expression;
		this.ThenStatement = thenPart;
		this.ElseStatement = elsePart;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Condition != null) {
			visitor(Condition);
		}
		if (ThenStatement != null) {
			visitor(ThenStatement);
		}
		if (ElseStatement != null) {
			visitor(ElseStatement);
		}
	}
}
