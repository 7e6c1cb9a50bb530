/// <summary>
/// ParameterDeclaration is used to model formal parameters,
/// the inherited Attributes field contains the attribute specification,
/// the Modifier field contains the parameter modifier,
/// the ParameterType field contains the parameter type,
/// the ParameterName field contains the parameter name,
/// </summary>
internal partial class ParameterDeclaration : AttributedNode {
	internal SyntaxNode ParameterType;
	internal SyntaxNode ParameterName;
	internal ParameterDeclaration NextParameter;
	/// <summary>
	/// Walked as attributes, then type, then name. The next parameter link is not walked.
	/// </summary>
	internal ParameterDeclaration(NodeList attributes, ModifierSet modifier, SyntaxNode typeName, SyntaxNode name) : base(NodeKind.N_formal_parameter) {
		Attributes = attributes;
		this.Modifier = modifier;
		ParameterType = typeName;
		this.ParameterName = name;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (ParameterType != null) {
			visitor(ParameterType);
		}
		if (this.ParameterName != null) {
			visitor(this.ParameterName);
		}
	}
}
