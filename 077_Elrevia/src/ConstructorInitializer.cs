/// <summary>
/// ConstructorInitializer is used to represent the constructor initializer construct.
/// The InitKind field identifies the kind of initializer and
/// the Arguments field holds the chain of arguments.
/// </summary>
internal partial class ConstructorInitializer : SyntaxNode {
	internal ArgumentNode Arguments;
	internal ConstructorInitializer(InitializerKind initKind, ArgumentNode args) : base(NodeKind.N_this_constructor_initializer) {
		InitKind = initKind;
		Arguments = args;
	}
	/// <summary>
	/// The whole argument chain is walked here, because ArgumentNode does not follow NextArgument.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		for (ArgumentNode node=Arguments; node != null; node=node.NextArgument) {
			visitor(node);
		}
	}
}
