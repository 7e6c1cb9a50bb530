/// <summary>
/// LabeledStatement is used for labeled statements,
/// the Label references the label
/// the LabeledBody references the statement.
/// </summary>
internal class LabeledStatement : Statement {
	internal SyntaxNode Label;
	internal Statement LabeledBody;
	/// <summary>
	/// Both parts are optional. The label is visited before the statement.
	/// </summary>
	internal LabeledStatement(SyntaxNode label, Statement statement) : base(NodeKind.N_label_statement) {
		this.Label = label;
		LabeledBody = statement;
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Label != null) {
			visitor(Label);
		}
		if (LabeledBody != null) {
			visitor(LabeledBody);
		}
	}
}
