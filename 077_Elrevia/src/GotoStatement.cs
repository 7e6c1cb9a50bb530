/// <summary>
/// GotoStatement is used to model goto and goto case statements,
/// the Label field identifies the label
/// the CaseValue field identifies the constant expression
/// </summary>
internal class GotoStatement : Statement {
	internal SyntaxNode Label;
	internal SyntaxNode CaseValue;
	internal GotoStatement(SyntaxNode label) : base(NodeKind.N_go_label) {
		this.Label = label;
		CaseValue = null;
	}
	/// <summary>
	/// A goto case stores only the case value. Label is null.
	/// </summary>
	internal GotoStatement(SyntaxNode label, SyntaxNode constantExpression) : base(NodeKind.N_go_label) {
		this.Label = null;
		this.CaseValue = constantExpression;
	}
	/// <summary>
	/// Label and, for a goto case, the case value are walked.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		base.VisitChildren(visitor);
		if (Label != null) {
			visitor(Label);
		}
		if (CaseValue != null) {
			visitor(CaseValue);
		}
	}
}
