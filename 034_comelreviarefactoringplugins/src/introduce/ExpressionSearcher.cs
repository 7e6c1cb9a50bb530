using System;
using System.ComponentModel;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
namespace com.elrevia.refactoring.plugins.introduce
{
	
	/// <summary>
	/// Searches a code block or a class for expressions equal to a given one.
	/// This class is not thread-safe!
	/// </summary>
	public class ExpressionSearcher
	{
		private const int MEMBER_ACCESS_EXPRESSION_KIND = 55;
		private const int NAME_EXPRESSION_KIND = 17;
		private const int METHOD_INVOCATION_EXPRESSION_KIND = 23;
		private const int LITERAL_EXPRESSION_KIND = 15;
		
		/// <summary>
		/// Gets array of elements in the expression. Composite expressions such as method invocation
		/// or member access expression are decomposed. 
		/// </summary>
		/// <param name="expr">The expression to decompose into elements.</param>
		/// <returns> An array of elements used in the expression. </returns>
		private SciElement[] GetReferencedElement(SciExpression expr)
		{
			var list = new java.util.ArrayList();
			while (expr.getKind() == MEMBER_ACCESS_EXPRESSION_KIND)
			{
				var maExpr = (SciMemberAccessExpression) expr;
				var memberExpr = maExpr.getMemberExpression();
				buildReferencedElementList(memberExpr, list);
				expr = maExpr.getObjectExpression();
			}
			buildReferencedElementList(expr, list);
			var arrListLength = list.size();
			return (SciElement[]) list.toArray(new SciElement[arrListLength]);
		}
		
		/// <summary> Builds list of elements referenced by the expression. Is used by decompose()
		/// method.
		/// 
		/// </summary>
		/// <param name="expr">the expression whose referenced elements will be retrieved.
		/// </param>
		/// <param name="lst">the list for the references.
		/// </param>
		private void  buildReferencedElementList(SciExpression expr, java.util.ArrayList lst)
		{
			switch (expr.getKind())
			{
				
				case NAME_EXPRESSION_KIND: 
					var refExpr = (SciReferenceExpression) expr;
					var sciRef = refExpr.getReferencedElement();
					if (sciRef != null)
					{
						lst.add(sciRef);
					}
					
					break;
				
				
				case METHOD_INVOCATION_EXPRESSION_KIND: 
					var methInvoc = expr.operands().nextSciExpression();
					if (methInvoc.getKind() == NAME_EXPRESSION_KIND)
					{
						refExpr = (SciReferenceExpression) methInvoc;
						sciRef = refExpr.getReferencedElement();
						if (sciRef != null)
						{
							lst.add(sciRef);
						}
					}
					
					break;
				}
		}
		
		/// <summary> Searches inside of a SciCodeBlock. If element defined in other
		/// class or method, making expression is risking to change its value
		/// and must be declared in the scope of searching.
		/// 
		/// </summary>
		/// <param name="exprToSearchFor">the expression to look up.
		/// </param>
		/// <param name="scope">the scope to look in.
		/// </param>
		public virtual void  search(SciExpression exprToSearchFor, SciCodeBlock scope)
		{
			searchInScope(exprToSearchFor, scope);
		}

		/// <summary> Searches inside of a SciClass.
		/// 
		/// </summary>
		/// <param name="exprToSearchFor">The expression to search for.
		/// </param>
		/// <param name="scope">The scope to search in.
		/// </param>
		public virtual void  search(SciExpression exprToSearchFor, SciClass scope)
		{
			searchInScope(exprToSearchFor, scope);
		}

		/// <summary>
		/// A StopException thrown by the visitor ends the walk early. The results found up to that
		/// point are kept.
		/// </summary>
		private void searchInScope(SciExpression exprToSearchFor, SciScope scope) 
		{
			var visitor = new Visitor(this, exprToSearchFor);
			
			try 
			{
				if (scope is SciCodeBlock) 
				{
					visitor.processCodeBlock((SciCodeBlock) scope);
				}
				else if (scope is SciClass) 
				{
					visitor.processClass((SciClass) scope);
				}
			}
			catch (SequentialVisitor.StopException) 
			{
			}
		}

		/// <summary>
		/// Gets number of found expressions.
		/// </summary>
		/// <returns></returns>
		public virtual int getResultsCount()
		{
			return resultList.size();
		}

		/// <summary>
		/// Gets results of this search.
		/// </summary>
		/// <returns></returns>
		public virtual SciExpressionEnumeration results()
		{
			return new ResultsEnumeration(this);
		}

		/// <summary>
		/// Checks if both expressions have the same structure and refer to the same elements.
		/// </summary>
		private bool AreEqual(SciExpression expr1, SciExpression expr2)
		{
			if (expr1 == expr2)
			{
				return true;
			}
			if (expr1.getKind() != expr2.getKind())
			{
				return false;
			}
			if (expr1.getKind() == LITERAL_EXPRESSION_KIND)
			{
				return String.Equals(expr1.getText(), expr2.getText());
			}
			if (expr1.getKind() == NAME_EXPRESSION_KIND && expr1 is SciReference && expr2 is SciReference)
			{
				return areEqual((SciReference) expr1, (SciReference) expr2);
			}
			var operands1 = expr1.operands();
			var operands2 = expr2.operands();
			while (operands1.hasMoreElements())
			{
				if (!operands2.hasMoreElements())
				{
					return false;
				}
				if (!AreEqual(operands1.nextSciExpression(), operands2.nextSciExpression()))
				{
					return false;
				}
			}
			if (operands2.hasMoreElements())
			{
				return false;
			}
			return true;
		}
		
		/// <summary> Checks if refereneces are made to same elements.
		/// 
		/// </summary>
		/// <param name="ref1">first reference.
		/// </param>
		/// <param name="ref2">second reference.
		/// </param>
		/// <returns> true if both refs points to same elements, false otherwise.
		/// </returns>
		public static bool areEqual(SciReference ref1, SciReference ref2)
		{
			if (ref1 == null)
			{
				return ref2 == null;
			}
			if (ref2 == null)
			{
				return false;
			}
			var el1 = ref1.getReferencedElement();
			var el2 = ref2.getReferencedElement();
			if (el1 == null || el2 == null)
			{
				return false;
			}
			var pos1 = el1.getPositions();
			var pos2 = el2.getPositions();
			if (!String.Equals(el1.getQualifiedName(), el2.getQualifiedName()) || pos1.getStartOffset() != pos2.getStartOffset() || pos1.getEndOffset() != pos2.getEndOffset())
			{
				return false;
			}
			return true;
		}
		
		/// <summary> Checks if the found expressions lie at different nesting levels.
		/// 
		/// </summary>
		/// <returns> flag estimating wheather levels differ.
		/// </returns>
		public virtual bool levelsDifffer()
		{
			return levelsDifferFlag;
		}

		/// <summary>
		/// Estimates if expression was changed.
		/// </summary>
		/// <returns></returns>
		public virtual bool isChanged()
		{
			return changed;
		}
		
		/// <summary> does the Visiting
		/// 
		/// </summary>
		private class Visitor : SequentialVisitor
		{
			/// <summary> the expression we are looking for
			/// 
			/// </summary>
			private SciExpression exprToSearchFor;
			
			/// <summary> the current level
			/// 
			/// </summary>
			private int currentLevel;
			
			/// <summary> the previous level
			/// 
			/// </summary>
			private int previousLevel;
			
			/// <summary> collection of declaration references
			/// we are monitoring for changes
			/// </summary>
			private java.util.Set declarationRefs;
			
			private bool checking;
			
			private bool changed;
			
			private bool somethingFound;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private ExpressionSearcher enclInstance;
			
			public Visitor(ExpressionSearcher enclInstance, SciExpression exprToSearchFor)
			{
				this.enclInstance = enclInstance;
				currentLevel = 0;
				previousLevel = -1;
				declarationRefs = new java.util.HashSet();
				checking = false;
				changed = false;
				somethingFound = false;
				this.exprToSearchFor = exprToSearchFor;
				findReferencedElements(exprToSearchFor);
			}
			
			/// <summary> Searches for references of the expression.
			/// 
			/// </summary>
			/// <param name="expr">the expressions whose references is beeing found.
			/// </param>
			private void  findReferencedElements(SciExpression expr)
			{
				expr.visitReferences(new ReferenceCollector(this));
			}

			public override void processAnonymousClass(SciClass cls)
			{
				currentLevel++;
				base.processAnonymousClass(cls);
				currentLevel--;
			}

			public override void visitExpression(SciExpression expr)
			{
				// test of expression equality
				if (enclInstance.AreEqual(exprToSearchFor, expr))
				{
					enclInstance.resultList.add(expr);
					somethingFound = true;
					// The level of the first match becomes the reference level. Any later match at
					// a different level sets the flag.
					if (previousLevel >= 0 && currentLevel != previousLevel)
					{
						enclInstance.levelsDifferFlag = true;
					}
					previousLevel = currentLevel;
					if (changed)
					{
						enclInstance.changed = true;
					}
				}
				
				// starting check for change after declaration reference change
				if (checking && somethingFound && !changed)
				{
					if (ChangeMatcher.isExpressionChanged(expr))
					{
						var references = enclInstance.GetReferencedElement(expr);
						for (var i = 0; i < references.Length; i++)
						{
							if (declarationRefs.contains(references[i]))
							{
								changed = true;
								break;
							}
						}
					}
				}
				else if (!declarationRefs.isEmpty())
				{
					checking = true;
				}
			}
			
			public class ReferenceCollector: SciReferenceVisitor
			{
				public virtual System.Object visitReference(SciReference ref_)
				{
					var element = ref_.getReferencedElement();
					if (element != null)
					{
						enclInstance.declarationRefs.add(element);
					}
					return null;
				}

				public ReferenceCollector(Visitor enclInstance)
				{
					InitBlock(enclInstance);
				}
				private void  InitBlock(Visitor enclInstance)
				{
					this.enclInstance = enclInstance;
			}
				private Visitor enclInstance;
			}
		}
		
		/// <summary>
		/// Occurance pool
		/// </summary>
		private java.util.List resultList;
		
		/// <summary> flag estimating wheather levels differ
		///
		/// </summary>
		private bool levelsDifferFlag;
		
		private bool changed;
		/// <summary>
		/// The searcher keeps its results across calls, so each new search adds to the earlier ones
		/// unless a fresh instance is used.
		/// </summary>
		public ExpressionSearcher()
		{
			resultList = new java.util.ArrayList();
			levelsDifferFlag = false;
			changed = false;
		}
		
		/// <summary>
		/// The iterator is created when the enumeration is built, so changing resultList after that
		/// point may make it fail.
		/// </summary>
		public class ResultsEnumeration : SciExpressionEnumeration
		{
			public ResultsEnumeration(ExpressionSearcher enclInstance)
			{
				this.enclInstance = enclInstance;
				iter = enclInstance.resultList.iterator();
			}
			public readonly java.util.Iterator iter;
			public virtual SciExpression nextSciExpression()
			{
				return (SciExpression) iter.next();
			}
			public virtual SciObject nextSciObject()
			{
				return (SciObject) iter.next();
			}
			public virtual bool hasMoreElements()
			{
				return iter.hasNext();
			}
			public virtual System.Object nextElement()
			{
				return iter.next();
			}
			private ExpressionSearcher enclInstance;
		}
	}
}
