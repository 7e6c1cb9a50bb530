/// <summary>
/// PropertyDeclaration is used to model a property_declaration production,
/// PropertyType is the property type and Accessors holds its accessors.
/// </summary>
internal class PropertyDeclaration : MemberDeclaration {
	internal SyntaxNode PropertyType;
	internal AccessorList Accessors;
	internal PropertyDeclaration(SyntaxNode typeName, SyntaxNode name, AccessorList accessors) : base(NodeKind.N_define_property, name) {
		this.PropertyType = typeName;
		Accessors = accessors;
	}
	internal override SyntaxNode TypeNameNode {
		get {
			return PropertyType;
		}
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (PropertyType != null) {
			visitor(PropertyType);
		}
		if (Accessors != null) {
			visitor(Accessors);
		}
	}
	/// <summary>
	/// Mixes the property type's subtree code into the kind using a 5-bit left rotate then XOR.
	/// </summary>
	internal override int GetRawCode() {
		int code = base.GetRawCode();
		if (PropertyType != null) {
			// Example: code 0x80000001 rotates to 0x00000030 before the XOR.
			code = ((code << 5) | (int)((uint)code >> 27))^PropertyType.GetCode();
		}
		return code;
	}
	/// <summary>
	/// Replaces the child-walking hash, so name and accessors do not change the code.
	/// </summary>
	internal override int GetCode() {
		return GetRawCode();
	}
	/// <summary>
	/// A type start wins over the name, so without modifiers the declaration begins at its type.
	/// </summary>
	internal override int RawDeclStart {
		get {
			if (PropertyType != null) {
				return PropertyType.StartPosition;
			}
			return base.RawDeclStart;
		}
	}
}
