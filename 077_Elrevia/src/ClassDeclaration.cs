/// <summary>
/// ClassDeclaration is used to model a class_declaration production,
/// BaseTypes holds the optional class_base and Members the member list.
/// </summary>
internal class ClassDeclaration : TypeDeclaration {
	/// <summary>
	/// Has kind N_define_class and keeps its members in the base.
	/// </summary>
	internal ClassDeclaration(SyntaxNode name, SyntaxNode typeList, NodeList members) : base(NodeKind.N_define_class, name, typeList, members) {
	}
}
