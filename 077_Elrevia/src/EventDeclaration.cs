/// <summary>
/// EventDeclaration is used to model an event_declaration production,
/// with the event type held in PropertyType.
/// </summary>
internal class EventDeclaration : PropertyDeclaration {
	/// <summary>
	/// Reuses the property layout. The event type is held in PropertyType.
	/// </summary>
	internal EventDeclaration(SyntaxNode typeName, SyntaxNode name, AccessorList accessors) : base(typeName, name, accessors) {
		Kind = NodeKind.N_define_event;
	}
}
