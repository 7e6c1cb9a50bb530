/// <summary>
/// DelegateDeclaration is used for the delegate_declaration production.
/// The ReturnType field contains the result type
/// The Parameters field contains the formal parameter list.
/// </summary>
internal class DelegateDeclaration : MemberDeclaration {
	internal SyntaxNode ReturnType;
	internal ParameterList2 Parameters;
	/// <summary>
	/// The return type is exposed through TypeNameNode. Parameters are walked after the return
	/// type.
	/// </summary>
	internal DelegateDeclaration(SyntaxNode resultType, SyntaxNode name, ParameterList2 parms) : base(NodeKind.N_define_delegate, name) {
		this.ReturnType = resultType;
		Parameters = parms;
	}
	internal override SyntaxNode TypeNameNode {
		get {
			return ReturnType;
		}
	}
	/// <summary>
	/// Children are walked in this order: attributes, name, return type, parameters.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (ReturnType != null) {
			visitor(ReturnType);
		}
		if (Parameters != null) {
			visitor(Parameters);
		}
	}
}
