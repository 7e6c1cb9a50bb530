/// <summary>
/// MethodDeclaration is used to model a method/operator declaration.  The ReturnType field is the result type,
/// Parameters is the formal_parameter_list
/// and Body is the method body.
/// </summary>
internal class MethodDeclaration : MemberDeclaration {
	internal SyntaxNode ReturnType;
	internal ParameterList2 Parameters;
	internal SyntaxNode Body;
	/// <summary>
	/// Every argument may be null. Constructors and destructors pass a null return type.
	/// </summary>
	internal MethodDeclaration(SyntaxNode returnType, SyntaxNode name, ParameterList2 parms, SyntaxNode body) : base(NodeKind.N_define_method, name) {
		this.ReturnType = returnType;
		Parameters = parms;
		this.Body = body;
	}
	internal override SyntaxNode TypeNameNode {
		get {
			return ReturnType;
		}
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (ReturnType != null) {
			visitor(ReturnType);
		}
		if (Parameters != null) {
			visitor(Parameters);
		}
		if (Body != null) {
			visitor(Body);
		}
	}
	/// <summary>
	/// The hash covers the signature only, meaning the kind, return type and parameters. The body
	/// is left out, so an edit inside the body leaves the code unchanged.
	/// </summary>
	internal override int GetRawCode() {
		int code = base.GetRawCode();
		if (ReturnType != null) {
			code = ((code << 5) | (int)((uint)code >> 27))^ReturnType.GetCode();
		}
		if (Parameters != null) {
			code = ((code << 5) | (int)((uint)code >> 27))^Parameters.GetCode();
		}
		return code;
	}
	internal override int GetCode() {
		return GetRawCode();
	}
	/// <summary>
	/// The return type's start is used only when there are no modifiers. Constructors have no
	/// return type and fall back to the name.
	/// </summary>
	internal override int RawDeclStart {
		get {
			if (ReturnType != null) {
				return ReturnType.StartPosition;
			}
			return base.RawDeclStart;
		}
	}
}
