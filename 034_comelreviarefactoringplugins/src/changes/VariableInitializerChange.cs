/*
 * Rewrites a reference that sits in a variable's initializer, replacing it with new text. The
 * preview node is built from the reference expression and registered with the NodesKeeper against
 * this change. perform asks the Changer to apply the rewrite and, when text positions come back,
 * records them in the keeper for the reference's file.
 */
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changes
{
	[JavaInterfaces("1;com/elrevia/refactoring/plugins/changes/Change;")]
	public class VariableInitializerChange : Change
	{
		private SciExpression refExp;
		private SciExpression parent;
		private SciExpression topExpr;
		private SciVariable variable;
		private string newText;

		public VariableInitializerChange(SciExpression refExp, SciExpression parent, SciExpression topExpr, SciVariable var, string newText)
		{
			this.refExp = refExp;
			this.parent = parent;
			this.topExpr = topExpr;
			variable = var;
			this.newText = newText;
		}

		public virtual void createPreviewNode(PreviewTreeBuilder builder, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			MutablePreviewNode mutablePreviewNode = builder.addNode(refExp);
			vault.registerPreviewNode(mutablePreviewNode, this);
		}

		public virtual void perform(Changer changer, com.elrevia.refactoring.plugins.util.preview.NodesKeeper vault)
		{
			// The parent expression, when given, is the one rewritten; otherwise the reference
			// expression itself is, with topExpr, the variable and newText passed through
			// unchanged.
			SciTextPositions sciTextPositions = changer.changeReferenceInInitializer((parent != null) ? parent : refExp, topExpr, variable, newText);
			if (sciTextPositions != null)
			{
				vault.changeOpenInfo(this, refExp.getContainingFile(), sciTextPositions);
			}
		}

		/// <summary>
		/// The affected file is taken from refExp even when parent is the expression handed to the
		/// Changer.
		/// </summary>
		public virtual SciFile[] getAffectedFiles()
		{
			return new SciFile[]
			{
				refExp.getContainingFile()
			};
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
