/// <summary>
/// IdentifierNode is used to model a simple name parse tree node.
/// The Text field contains the name.
/// </summary>
internal class IdentifierNode : SyntaxNode {
	internal string Text;
	internal IdentifierNode(string name) : base(NodeKind.N_simple_name) {
		this.Text = name;
	}
	/// <summary>
	/// The name text feeds the hash, so identically named identifiers hash alike.
	/// </summary>
	internal override int GetRawCode() {
		int code = base.GetRawCode();
		if (Text != null) {
			code += Text.GetHashCode();
		}
		return code;
	}
	public override string ToString() {
		return base.ToString() + ": " + Text;
	}
}
