/// <summary>
/// EmptyStatement is used to model an empty statement
/// </summary>
internal class EmptyStatement : Statement {
	/// <summary>
	/// A leaf with no children.
	/// </summary>
	internal EmptyStatement() : base(NodeKind.N_empty_statement) {
	}
}
