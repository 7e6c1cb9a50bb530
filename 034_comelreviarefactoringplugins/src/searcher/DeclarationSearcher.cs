/*
 * Finds the declaration statement for a variable by walking its containing scope, either a code
 * block or a statement, and stopping at the first declaration statement that declares a variable
 * with the same name. The visitor stores the result and throws StopException to end the walk,
 * which search swallows. Null comes back when nothing matches or when the scope is of another
 * kind.
 */
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using System.ComponentModel;

namespace com.elrevia.refactoring.plugins.searcher
{
	public class DeclarationSearcher
	{
		private SciVariable variable;

		private SciDeclarationStatement declaration;

		public virtual SciDeclarationStatement search(SciVariable var)
		{
			this.variable = var;
			// Reset so that a previous call's result is not returned.
			this.declaration = null;
			SciScope containingScope = var.getContainingScope();
			if (containingScope is SciCodeBlock)
			{
				try
				{
					(new DeclarationSearcher.Visitor(this)).processCodeBlock((SciCodeBlock)containingScope);
				} catch (SequentialVisitor.StopException)
				{
				}
			}
			else if (containingScope is SciStatement)
			{
				try
				{
					(new DeclarationSearcher.Visitor(this)).processStatement((SciStatement)containingScope);
				} catch (SequentialVisitor.StopException)
				{
				}
			}
			return this.declaration;
		}

		[JavaFlags(34)]
		[InnerAttribute()]
		private class Visitor : SequentialVisitor
		{
			private string variableName;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DeclarationSearcher owner;

			public Visitor(DeclarationSearcher b)
			{
				this.owner = b;
				// The name is read at construction, so search must assign variable before creating
				// the visitor.
				this.variableName = b.variable.getName();
			}

			public override void processDeclStmt(SciDeclarationStatement ds)
			{
				SciElementEnumeration sciElementEnumeration = ds.elements();
				while (((Enumeration)sciElementEnumeration).hasMoreElements())
				{
					SciElement sciElement = sciElementEnumeration.nextSciElement();
					// Matching is by name, not identity, so the first same-named variable
					// declaration reached wins.
					if (sciElement is SciVariable && StringImpl.equals(this.variableName, sciElement.getName()))
					{
						this.owner.declaration = ds;
						throw new SequentialVisitor.StopException();
					}
				}
			}
		}
	}
}
