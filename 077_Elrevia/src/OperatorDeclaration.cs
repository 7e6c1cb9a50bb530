/// <summary>
/// OperatorDeclaration is used to model the overloadable_unary_operator or
/// the overloadable_binary_operator productions,
/// the OperatorToken field contains the operator token.
/// </summary>
internal class OperatorDeclaration : MethodDeclaration {
	internal char OperatorToken;
	/// <summary>
	/// Has no name node. The operator is a single char, so it is not included in the hash.
	/// </summary>
	internal OperatorDeclaration(SyntaxNode returnType, char token, ParameterList2 parms, SyntaxNode body) : base(returnType, null, parms, body) {
		Kind = NodeKind.N_define_operator;
		this.OperatorToken = token;
	}
}
