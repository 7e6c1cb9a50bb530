/// <summary>
/// ModifierList is used to model modifier lists,
/// the Modifier field contains the modifier
/// the NextModifier field contains the next modifier
/// </summary>
internal partial class ModifierList : SyntaxNode {
	internal ModifierList NextModifier;
	/// <summary>
	/// Modifiers chain through NextModifier, which is not walked.
	/// </summary>
	internal ModifierList(ModifierFlags modifier) : base(NodeKind.N_modifier) {
		this.Modifier = modifier;
	}
}
