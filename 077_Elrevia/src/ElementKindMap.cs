/*
 * Records pairings between element kinds and syntax node kinds in a static list filled once by the
 * static constructor, and answers whether a given pair was registered. The pairing is
 * many-to-many: the constructor element kind pairs with two node kinds, and the accessor body node
 * kind pairs with several element kinds. MatchesKind scans entries in registration order and
 * returns true at the first one whose Matches accepts the pair, false when none does, so adding a
 * pairing means adding one Register line.
 */
using System.Collections;

using Elrevia.SCI;

partial class ElementKindMap {
	private partial class ElementMapping {
		private SciElementKind sciKind;
		public ElementMapping(SciElementKind elementKind, SyntaxNode.NodeKind nodeKind) {
			sciKind = elementKind;
			syntaxKind = nodeKind;
		}
	}
	/// <summary>
	/// Only appended to, by Register during static construction; lookups never change it.
	/// </summary>
	private static ArrayList mappings = new ArrayList();
	static ElementKindMap() {
		Register((SciElementKind)1,	SyntaxNode.NodeKind.N_define_class);
		Register(SciElementKind.Constructor,	SyntaxNode.NodeKind.N_define_constructor);
		Register(SciElementKind.Constructor,	SyntaxNode.NodeKind.N_this_constructor_initializer);
		Register((SciElementKind)5,	SyntaxNode.NodeKind.N_define_delegate);
		Register(SciElementKind.Destructor,	SyntaxNode.NodeKind.N_define_destructor);
		Register((SciElementKind)4,	SyntaxNode.NodeKind.N_define_enum);
		Register((SciElementKind)6,	SyntaxNode.NodeKind.N_define_event);
		Register((SciElementKind)17,	SyntaxNode.NodeKind.N_accessor_body);
		Register((SciElementKind)18,	SyntaxNode.NodeKind.N_accessor_body);
		Register((SciElementKind)19,	SyntaxNode.NodeKind.N_define_variable);
		Register((SciElementKind)19,	SyntaxNode.NodeKind.N_simple_name);
		Register((SciElementKind)19,	SyntaxNode.NodeKind.N_define_enum_variable);
		Register((SciElementKind)16,	SyntaxNode.NodeKind.N_define_indexer);
		Register((SciElementKind)11,	SyntaxNode.NodeKind.N_accessor_body);
		Register((SciElementKind)12,	SyntaxNode.NodeKind.N_accessor_body);
		Register((SciElementKind)3,	SyntaxNode.NodeKind.N_define_interface);
		Register(SciElementKind.LocalVariable,	SyntaxNode.NodeKind.N_local_variable_declaration);
		Register((SciElementKind)20,	SyntaxNode.NodeKind.N_define_method);
		Register((SciElementKind)21,	SyntaxNode.NodeKind.N_define_namespace);
		Register((SciElementKind)23,	SyntaxNode.NodeKind.N_formal_parameter);
		Register((SciElementKind)15,	SyntaxNode.NodeKind.N_define_property);
		Register((SciElementKind)11,	SyntaxNode.NodeKind.N_accessor_body);
		Register((SciElementKind)12,	SyntaxNode.NodeKind.N_accessor_body);
		Register((SciElementKind)2,	SyntaxNode.NodeKind.N_define_struct);
	}
	private static void Register(SciElementKind elementKind, SyntaxNode.NodeKind nodeKind) {
		mappings.Add(new ElementMapping(elementKind, nodeKind));
	}
	public static bool MatchesKind(SciElementKind elementKind, SyntaxNode.NodeKind nodeKind) {
		// Linear scan, so cost grows with the number of registrations.
		foreach (ElementMapping mapping in mappings) {
			if (mapping.Matches(elementKind, nodeKind)) {
				return true;
			}
		}
		return false;
	}
}
