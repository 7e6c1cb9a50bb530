/// <summary>
/// SwitchSection is within a SwitchStatement, and models a switch section, the inherited
/// FirstStatement field points to the statements within the section, and the Labels field points
/// to a chain of switch labels. Each switch label is modelled by an instance
/// of CaseLabel.
/// </summary>
internal class SwitchSection : BlockStatement {
	internal CaseLabel Labels;
	internal SwitchSection(CaseLabel labels, Statement statements) : base(NodeKind.N_switch_section, statements) {
		this.Labels = labels;
	}
	/// <summary>
	/// Label expressions are visited before the section's statements. A default label has a null
	/// expression and is skipped.
	/// </summary>
	internal override void VisitChildren(NodeVisitor visitor) {
		for (CaseLabel label=Labels; label != null; label=label.NextLabel) {
			if (label.Expression != null) {
				visitor(label.Expression);
			}
		}
		base.VisitChildren(visitor);
	}
}
/// <summary>
/// This is not a SyntaxNode, so labels are reached only through their expression.
/// </summary>
internal class CaseLabel {
	internal SyntaxNode Expression;
	internal CaseLabel NextLabel;
	internal CaseLabel(SyntaxNode expression) {
		this.Expression = expression;
	}
}
