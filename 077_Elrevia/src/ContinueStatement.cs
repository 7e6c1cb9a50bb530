/// <summary>
/// ContinueStatement is used to model continue statements.
/// </summary>
internal class ContinueStatement : Statement {
	/// <summary>
	/// A leaf with no children.
	/// </summary>
	internal ContinueStatement() : base(NodeKind.N_continue) {
	}
}
