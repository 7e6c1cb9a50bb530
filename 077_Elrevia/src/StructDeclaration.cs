/// <summary>
/// StructDeclaration is used to model a struct_declaration production,
/// BaseTypes holds the optional struct_interfaces and Members the member list.
/// </summary>
internal class StructDeclaration : TypeDeclaration {
	/// <summary>
	/// Has kind N_define_struct and keeps its members in the base.
	/// </summary>
	internal StructDeclaration(SyntaxNode name, SyntaxNode typeList, NodeList members) : base(NodeKind.N_define_struct, name, typeList, members) {
	}
}
