/// <summary>
/// SwitchStatement is used to model a switch statement,
/// the Selector field contains the switch expression to evaluate,
/// the Sections field contains the switch_block via a chain of switch sections.
/// </summary>
internal class SwitchStatement : Statement {
	internal SyntaxNode Selector;
	internal SwitchSection Sections;
	/// <summary>
	/// Sections form a chain through NextStatement, and each link is cast back to SwitchSection. A
	/// non-section statement in the chain would throw.
	/// </summary>
	internal SwitchStatement(SyntaxNode expression, SwitchSection cases) : base(NodeKind.N_switch_statement) {
		this.Selector = expression;
		Sections = cases;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Selector != null) {
			visitor(Selector);
		}
		for (SwitchSection node=Sections; node != null; node=(SwitchSection)node.NextStatement ) {
			visitor(node);
		}
	}
}
