/// <summary>
/// ReturnStatement is used to model return statements,
/// the ReturnValue contains the optional expression
/// </summary>
internal class ReturnStatement : Statement {
	internal SyntaxNode ReturnValue;
	/// <summary>
	/// The value is optional, and null is skipped.
	/// </summary>
	internal ReturnStatement(SyntaxNode expression) : base(NodeKind.N_return) {
		this.ReturnValue = expression;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (ReturnValue != null) {
			visitor(ReturnValue);
		}
	}
}
