/// <summary>
/// ParameterList2 derives from NodeList, and is used to house
/// a formal parameter list.
/// </summary>
[System.Reflection.DefaultMemberAttribute("Item")]
internal class ParameterList2 : NodeList {
	/// <summary>
	/// Uses NodeList storage and changes only the kind.
	/// </summary>
	internal ParameterList2() {
		Kind = NodeKind.N_formal_parameter_list;
	}
	internal void AddParameter(ParameterDeclaration parm) {
		base.AddItem(parm);
	}
	/// <summary>
	/// Casts each item, so a non-parameter item throws.
	/// </summary>
	internal new ParameterDeclaration IsInRange(int index) {
		return (ParameterDeclaration)base.IsInRange(index);
	}
}
