using System;
/// <summary>
/// ThrowStatement is used to model throw statements,
/// the Exception field contains the expression
/// </summary>
internal class ThrowStatement : Statement {
	internal SyntaxNode Exception;
	internal ThrowStatement(SyntaxNode expression) : base(NodeKind.N_throw) {
		this.Exception = expression;
	}
	/// <summary>
	/// Always passes Exception, even when it is null. Visitors built by NodeWalker ignore null.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		visitor(Exception);
	}
}
