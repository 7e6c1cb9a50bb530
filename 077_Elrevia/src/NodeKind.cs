using Elrevia.SCI;

/// <summary>
/// The kinds and flags the C# syntax tree's nodes keep (SyntaxNode.Kind, SyntaxNode.NodeKind ...):
/// the fields the node classes set in their constructors.
/// </summary>
[System.Flags]
internal enum ModifierFlags {
	None = 0
}
[System.Flags]
internal enum ModifierSet {
	None = 0
}
internal enum ArgumentKind {
	Value
}
internal enum InitializerKind {
	This,
	Base
}
internal enum CatchClauseKind {
	Catch,
	Finally
}
internal enum DiagnosticKind {
	Error,
	Warning,
	Trace
}
internal partial class SyntaxNode {
	internal enum NodeKind {
		N_invalid,
		N_accessor,
		N_accessor_body,
		N_attribute,
		N_block,
		N_break,
		N_compilation_unit,
		N_continue,
		N_declarative_thunk,
		N_define_class,
		N_define_constructor,
		N_define_delegate,
		N_define_destructor,
		N_define_enum,
		N_define_enum_variable,
		N_define_event,
		N_define_indexer,
		N_define_interface,
		N_define_method,
		N_define_namespace,
		N_define_operator,
		N_define_property,
		N_define_struct,
		N_define_variable,
		N_dimension,
		N_do_statement,
		N_dot,
		N_empty_statement,
		N_expression_statement,
		N_extern_alias_declaration,
		N_for_statement,
		N_foreach_statement,
		N_formal_parameter,
		N_formal_parameter_list,
		N_go_label,
		N_if_statement,
		N_label_statement,
		N_list,
		N_literal,
		N_local_variable_declaration,
		N_modifier,
		N_parameters,
		N_primary_expression,
		N_return,
		N_simple_name,
		N_star,
		N_switch_section,
		N_switch_statement,
		N_this_constructor_initializer,
		N_throw,
		N_try_statement,
		N_using_directive,
		N_while_statement,
		// the guarded statements and the expressions the parser (TreeBuilder) makes
		N_lock_statement,
		N_using_statement,
		N_fixed_statement,
		N_assign,
		N_binary,
		N_unary,
		N_new,
		N_call,
		N_index,
		N_conditional,
		N_cast,
	}
	internal NodeKind Kind;
}
internal partial class ModifierList {
	internal ModifierFlags Modifier;
}
internal partial class ParameterDeclaration {
	internal ModifierSet Modifier;
}
internal partial class ArgumentNode {
	internal ArgumentKind ArgKind;
}
internal partial class ConstructorInitializer {
	internal InitializerKind InitKind;
}
internal partial class CatchClause {
	internal CatchClauseKind ClauseKind;
}
internal partial class ParameterizedName {
	internal int Flags;
}
partial class DiagnosticReporter {
	internal partial class DiagnosticMessage {
		internal DiagnosticKind Kind;
	}
}
partial class ElementKindMap {
	private partial class ElementMapping {
		private SyntaxNode.NodeKind syntaxKind;
		/// <summary>
		/// A pair matches only its own element kind and node kind.
		/// </summary>
		internal bool Matches(SciElementKind elementKind, SyntaxNode.NodeKind nodeKind) {
			return sciKind == elementKind && syntaxKind == nodeKind;
		}
	}
}
