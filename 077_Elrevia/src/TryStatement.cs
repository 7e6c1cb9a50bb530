/// <summary>
/// TryStatement is used to model try, try-catch, try-finally and try-catch-finally blocks.
/// the Block field represents the try block.
/// the Clauses field references a chain of CatchClause items, each a catch clause or
/// a finally clause.
/// </summary>
internal class TryStatement : Statement {
	internal SyntaxNode Block;
	internal CatchClause Clauses;
	internal TryStatement(SyntaxNode statement, CatchClause tryClauses) : base(NodeKind.N_try_statement) {
		this.Block = statement;
		Clauses = tryClauses;
	}
	/// <summary>
	/// The try block is always passed, then for each clause its exception type and block.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		visitor(Block);
		for (CatchClause node=Clauses; node != null; node=node.NextClause) {
			if (node.ExceptionType != null) {
				visitor(node.ExceptionType);
			}
			if (node.Block != null) {
				visitor(node.Block);
			}
		}
	}
}
internal partial class CatchClause {
	/// <summary>
	/// This is not a SyntaxNode. It is reachable only through TryStatement.
	/// </summary>
	internal SyntaxNode ExceptionType;
	internal SyntaxNode Block;
	internal CatchClause NextClause;
	internal CatchClause(CatchClauseKind clauseKind, SyntaxNode expression, SyntaxNode statement) {
		ClauseKind = clauseKind;
		ExceptionType = expression;
		this.Block = statement;
	}
}
