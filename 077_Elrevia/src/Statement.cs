/// <summary>
/// Statement node linked to the following statement through NextStatement, forming a chain.
/// </summary>
internal class Statement : SyntaxNode {
	internal Statement NextStatement;
	internal Statement(NodeKind kind) : base(kind) {
	}
}
