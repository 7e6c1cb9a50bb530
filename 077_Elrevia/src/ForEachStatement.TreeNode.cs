/// <summary>
/// ForEachStatement is used to model foreach statements,
/// the Iterator field contains the iterator variable
/// the Collection field contains the expression over which to iterate
/// the inherited FirstStatement field contains the statement to execute repeatedly
/// </summary>
internal class ForEachStatement : BlockStatement {
	internal SyntaxNode Iterator;
	internal SyntaxNode Collection;
	internal ForEachStatement(SyntaxNode iterator, SyntaxNode expression, Statement statement) : base(NodeKind.N_foreach_statement, statement) {
		this.Iterator = iterator;
		this.Collection = expression;
	}
	/// <summary>
	/// The body is walked before the iterator and collection.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Iterator != null) {
			visitor(Iterator);
		}
		if (Collection != null) {
			visitor(Collection);
		}
	}
}
