using System;
/// <summary>
/// ParameterizedName is used to model thunk productions
/// Identifier contains the name,
/// Parameters contains the parameter list
/// </summary>
internal partial class ParameterizedName : SyntaxNode {
	internal SyntaxNode Identifier;
	internal SyntaxNode Parameters;
	/// <summary>
	/// Flags start at zero. Both the name and the parameters are optional.
	/// </summary>
	internal ParameterizedName(SyntaxNode name, SyntaxNode parms) : base(NodeKind.N_declarative_thunk) {
		this.Flags = 0;
		Identifier = name;
		this.Parameters = parms;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Identifier != null) {
			visitor(Identifier);
		}
		if (this.Parameters != null) {
			visitor(this.Parameters);
		}
	}
}
