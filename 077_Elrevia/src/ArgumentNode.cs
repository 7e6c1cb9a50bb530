/// <summary>
/// ArgumentNode is derived from SyntaxNode and is used in ConstructorInitializer to house
/// a chain of arguments.
/// </summary>
internal partial class ArgumentNode : SyntaxNode {
	internal SyntaxNode ArgumentValue;
	internal ArgumentNode NextArgument;
	/// <summary>
	/// Uses the kind N_attribute. The value is visited, but the next argument in the chain is not.
	/// </summary>
	internal ArgumentNode(ArgumentKind argKind, SyntaxNode expression) : base(NodeKind.N_attribute) {
		ArgKind = argKind;
		ArgumentValue = expression;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (ArgumentValue != null) {
			visitor(ArgumentValue);
		}
	}
}
