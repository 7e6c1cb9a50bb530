/// <summary>
/// BlockStatement is used to model blocks and switch sections
/// </summary>
internal class BlockStatement : Statement {
	internal Statement FirstStatement;
	internal BlockStatement(NodeKind kind, Statement statements) : base(kind) {
		this.FirstStatement = statements;
	}
	internal BlockStatement(Statement statements) : this(NodeKind.N_block, statements) {
	}
	/// <summary>
	/// Walks the chain from FirstStatement until it reaches null, in source order.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		for (Statement node=FirstStatement; node != null; node=node.NextStatement) {
			visitor(node);
		}
	}
}
