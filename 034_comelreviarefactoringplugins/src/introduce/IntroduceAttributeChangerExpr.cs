/*
 * Introduces an attribute from a selected expression. The constructor rejects an expression whose
 * type is unknown or void. It then records the expression and whether its containing member is
 * static. It also keeps the searcher and its matching usages, the statement findFirstStatement
 * picks among those usages, the statement holding the selection, and the expression's class.
 * doChange queues the attribute declaration, optionally rewrites the usages to the attribute name,
 * and then queues the initialization; the base class's change runs doChange before applying the
 * queued work.
 */
using System;
using com.elrevia.refactoring.plugins.introduce;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace com.elrevia.refactoring.plugins.introduce
{
	
	/// <summary> Concrete changer implementation which introduces an attribute out of an
	/// Expression.
	/// 
	/// </summary>
	public class IntroduceAttributeChangerExpr:IntroduceAttributeChangerBase
	{
		/// <summary>Expression originally selected in the editor. It becomes the
		/// initial value of the new attribute.
		/// </summary>
		private SciExpression contents;
		private ExpressionSearcher searcher;
		private SciStatement oldAssignment;
		private SciStatement beforeStatement;
		
		private bool hasStaticChoice;
		private SciClass cls;
		
		public IntroduceAttributeChangerExpr(SciExpression expr, ExpressionSearcher searcher)
		{
			SciType type = expr.getType();
			// The check throws before any field is set. A null type means the expression's type
			// could not be resolved.
			if (type == null)
			{
				throw new RefactoringException(I18n.getInstance().loadString("Cant.recognize.expression.type"));
			}
			else if (type.isVoid())
			{
				throw new RefactoringException(I18n.getInstance().loadString("Expression.type.is.void"));
			}
			this.contents = expr;
			SciMember member = SciTools.getContainingMember(expr);
			// This is true only when a containing member exists and has the STATIC property.
			// shouldBeStatic reports this value.
			this.hasStaticChoice = member != null && member.hasProperty(com.elrevia.tg.sci.SciProperty.STATIC);
			this.searcher = searcher;
			this.oldAssignment = ExpressionStatementSearcher.findFirstStatement(expr, searcher.results());
			this.beforeStatement = ExpressionStatementSearcher.findStatement(expr);
			this.cls = SciTools.getExpressionClass(expr);
		}
		
		public override SciExpression getExpression()
		{
			return contents;
		}
		
		public override SciExpressionEnumeration getUsages()
		{
			return this.searcher.results();
		}
		
		public override bool shouldAlwaysReplace()
		{
			// This is true only for exactly one result. With one result, the first check passes
			// and the second fails, so true; zero or two results give false.
			SciExpressionEnumeration en = searcher.results();
			if (en.hasMoreElements())
			{
				en.nextElement();
				if (!en.hasMoreElements())
				{
					return true;
				}
			}
			
			return false;
		}

		public override bool canReplace()
		{
			// Replacement is allowed only while the searcher reports no change.
			return !searcher.isChanged();
		}
		public override void  doChange(System.String attrName, bool replace, bool declareFinal, bool declareStatic, Visibility visibility, IntroduceAttributeParameters.Initialization initialization, SciObject anchor)
		{
			makeAttribute(cls, contents.getType(), attrName, declareFinal, declareStatic, visibility, anchor);
			if (replace)
			{
				replaceUsages(attrName, getUsages());
			}
			// When replacing, the initialization is anchored at the usage statement found in the
			// constructor. Otherwise it is anchored at the selected expression's own statement.
			SciStatement anchor2 = !replace?beforeStatement:oldAssignment;
            makeInitialization(attrName, cls, initialization, contents, anchor2, declareStatic);
		}
		public override bool checkParameters(System.String name)
		{
			// A name is accepted only if the class has no attribute by that name yet.
			return SciUtil.findAttributeByName(cls, name) == null;
		}
		public override bool shouldBeStatic()
		{
			return hasStaticChoice;
		}
	}
}
