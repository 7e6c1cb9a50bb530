/// <summary>
/// BreakStatement is used to model break statements,
/// </summary>
internal class BreakStatement : Statement {
	/// <summary>
	/// A leaf with no children.
	/// </summary>
	internal BreakStatement() : base(NodeKind.N_break) {
	}
}
