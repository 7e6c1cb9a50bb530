/// <summary>
/// IndexerDeclaration is used to model a indexer_declaration production,
/// the IndexerParameters field contains the formal parameter list.
/// </summary>
internal class IndexerDeclaration : PropertyDeclaration {
	internal ParameterList2 IndexerParameters;
	/// <summary>
	/// Kind is overwritten after construction. The parameters are walked after the type and
	/// accessors.
	/// </summary>
	internal IndexerDeclaration(SyntaxNode typeName, SyntaxNode name, ParameterList2 parms, AccessorList accessors) : base(typeName, name, accessors) {
		Kind = NodeKind.N_define_indexer;
		this.IndexerParameters = parms;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		// Indexer parameters are not part of the hash, because GetRawCode is inherited from
		// PropertyDeclaration.
		base.VisitChildren(visitor);
		if (IndexerParameters != null) {
			visitor(IndexerParameters);
		}
	}
}
