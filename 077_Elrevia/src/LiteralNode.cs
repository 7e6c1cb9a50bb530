/// <summary>
/// LiteralNode is used to model literal expressions,
/// the Value field contains a boxed version of the literal value.
/// </summary>
internal class LiteralNode : SyntaxNode {
	internal object Value;
	internal LiteralNode(object value) : base(NodeKind.N_literal) {
		this.Value = value;
	}
	/// <summary>
	/// Boxed values with equal contents add the same amount to the code.
	/// </summary>
	internal override int GetRawCode() {
		int code = base.GetRawCode();
		if (Value != null) {
			code += Value.GetHashCode();
		}
		return code;
	}
	public override string ToString() {
		return base.ToString() + ": " + Value;
	}
}
