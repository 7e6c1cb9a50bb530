/*
 * Collects the names of all variables declared by the declaration statements reached while walking
 * a code block. If the caller supplies an expression visitor, every expression the walk visits is
 * forwarded to it as well.
 */
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using System.ComponentModel;

namespace com.elrevia.refactoring.plugins.searcher
{
	public class DeclarationStatementsSearcher
	{
		private SciExpressionVisitor expressionVisitor;

		/// <summary>
		/// Never cleared, so a second search on the same instance adds to the first one's names;
		/// callers receive this same set back.
		/// </summary>
		private readonly Set declaredNames;

		public DeclarationStatementsSearcher()
		{
			this.declaredNames = new HashSet();
		}

		public virtual Set search(SciCodeBlock cb)
		{
			// With no expression visitor, only names are gathered.
			return this.search(cb, null);
		}

		public virtual Set search(SciCodeBlock cb, SciExpressionVisitor exprVisitor)
		{
			this.expressionVisitor = exprVisitor;
			try
			{
				(new DeclarationStatementsSearcher.Visitor(this)).processCodeBlock(cb);
			}
			catch (SequentialVisitor.StopException)
			{
			}
			return this.declaredNames;
		}

		[JavaFlags(34)]
		[InnerAttribute()]
		private class Visitor : SequentialVisitor
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DeclarationStatementsSearcher owner;

			public Visitor(DeclarationStatementsSearcher owner)
			{
				this.owner = owner;
			}

			public override void processDeclStmt(SciDeclarationStatement ds)
			{
				SciElementEnumeration sciElementEnumeration = ds.elements();
				while (((Enumeration)sciElementEnumeration).hasMoreElements())
				{
					SciElement sciElement = sciElementEnumeration.nextSciElement();
					// Only variable elements count, and repeated names collapse in the hash set.
					if (sciElement is SciVariable)
					{
						this.owner.declaredNames.add(sciElement.getName());
					}
				}
			}

			public override void visitExpression(SciExpression expr)
			{
				// Without a caller-supplied visitor, expressions are ignored.
				if (this.owner.expressionVisitor != null)
				{
					this.owner.expressionVisitor.visitExpression(expr);
				}
			}
		}
	}
}
