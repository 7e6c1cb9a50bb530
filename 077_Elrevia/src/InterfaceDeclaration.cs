/// <summary>
/// InterfaceDeclaration is used to model an interface_declaration production,
/// BaseTypes holds the optional base interfaces and Members the member list.
/// </summary>
internal class InterfaceDeclaration : TypeDeclaration {
	/// <summary>
	/// Has kind N_define_interface and keeps its members in the base.
	/// </summary>
	internal InterfaceDeclaration(SyntaxNode name, SyntaxNode typeList, NodeList members) : base(NodeKind.N_define_interface, name, typeList, members) {
	}
}
