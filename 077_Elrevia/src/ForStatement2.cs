/// <summary>
/// ForStatement2 is used to model for statements,
/// the Initialization field contains the initialization expression
/// the Condition field contains the test expression
/// the Increment field contains the increment code
/// the inherited FirstStatement field contains the statement to execute repeatedly
/// </summary>
internal class ForStatement2 : BlockStatement {
	internal SyntaxNode Initialization;
	internal SyntaxNode Condition;
	internal SyntaxNode Increment;
	internal ForStatement2(SyntaxNode initialization, SyntaxNode test, SyntaxNode increment, Statement statement) : base(NodeKind.N_for_statement, statement) {
		this.Initialization = initialization;
		this.Condition = test;
		this.Increment = increment;
	}
	/// <summary>
	/// The body statements are walked first, through the base class, and then the initializer,
	/// condition and increment.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Initialization != null) {
			visitor(Initialization);
		}
		if (Condition != null) {
			visitor(Condition);
		}
		if (Increment != null) {
			visitor(Increment);
		}
	}
}
