/// <summary>
/// AccessorList is used to model Accessor Declaration and Event Accessor Declaration productions.
/// The IsEventAccessors field is a boolean attribute that can be used to convey that
/// the add remove accessors are of a type for Event accessors.
/// </summary>
internal class AccessorList : SyntaxNode {
	internal bool IsEventAccessors;
	internal AccessorDeclaration Getter;
	internal AccessorDeclaration Setter;
	/// <summary>
	/// Either accessor may be null. The getter is visited before the setter.
	/// </summary>
	internal AccessorList(AccessorDeclaration accessorGet, AccessorDeclaration accessorSet) : base(NodeKind.N_accessor) {
		Getter = accessorGet;
		this.Setter = accessorSet;
	}
	/// <summary>
	/// This flag marks the pair as add and remove accessors. Getter and Setter are still used to
	/// hold them.
	/// </summary>
	internal AccessorList(AccessorDeclaration accessorGet, AccessorDeclaration accessorSet, bool eventAccessors) : this(accessorGet, accessorSet) {
		this.IsEventAccessors = eventAccessors;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Getter != null) {
			visitor(Getter);
		}
		if (this.Setter != null) {
			visitor(this.Setter);
		}
	}
}
