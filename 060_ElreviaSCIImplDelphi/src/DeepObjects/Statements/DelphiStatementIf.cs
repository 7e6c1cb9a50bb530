/*
 * Wraps a parsed Delphi if-then-else so code-model clients can read its condition and branches
 * through either the .NET or the com.elrevia.tg.sci interfaces. The constructor only stores the
 * three raw parser nodes. Each interface property converts its node through the Delphi statement
 * or expression factory on first read and keeps the result. The Java-style getters, position
 * lookup and visitor methods all read through those same properties. The then-branch is never
 * null, because a missing one is replaced by an empty compound placeholder, while the else-branch
 * is null when the source has no else.
 */
namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
	using Elrevia.SCI;
	using Elrevia.SCI.Impl.Common;

	using Elrevia.Studio.Delphi.STAPI;
	using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
	using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
	using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;

	using java.io;
	using System.Collections;

	
	/// <summary>
	/// Exposes a parsed if-then-else as both the .NET and the com.elrevia.tg.sci statement
	/// interfaces; the condition and branches are kept as raw nodes and converted only when first
	/// asked for.
	/// </summary>
	internal class DelphiStatementIf : DelphiStatementBase, SciIfStatement, SciStatement, SciObject,
		com.elrevia.tg.sci.SciIfStatement, com.elrevia.tg.sci.SciStatement, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// Raw parser nodes passed in by the constructor; thenStatement and elseStatement may be
		/// null, and only the lazy properties below read them.
		/// </summary>
		private IDelphiNode ifExpression;
		private IDelphiNode thenStatement;
		private IDelphiNode elseStatement;
		/// <summary>
		/// Converted forms of the three nodes, filled on the first read of Condition, ThenStatement
		/// and ElseStatement.
		/// </summary>
		private SciExpression ifSciExpression;
		private SciStatement thenSciStatement;
		private SciStatement elseSciStatement;

		public DelphiStatementIf(IEnumerable labelsNodes, IDelphiNode node,
			IDelphiNode ifExpression, IDelphiNode thenStatement, IDelphiNode elseStatement,
			StatementCreationContext context) : base(labelsNodes, node, context)
		{
			this.ifExpression = ifExpression;
			this.thenStatement = thenStatement;
			this.elseStatement = elseStatement;
		}

		SciStatementKind SciStatement.Kind
		{
			get { return SciStatementKind.If; }
		}

		/// <summary>
		/// Returns the deepest code object at a source offset by asking the condition, then the
		/// then-branch, then the else-branch, and falls back to the if statement itself. Compound
		/// branches are skipped, so an offset inside a begin..end branch resolves to this
		/// statement. This also stops the placeholder then-branch, which spans this statement's own
		/// positions, from claiming every offset.
		/// </summary>
		internal override SciObject ObjectAtPosition(int offset)
		{
			DelphiExpressionBase expression = AsSciIfStatement.Condition as DelphiExpressionBase;
			if (ContainsPosition(expression, offset))
				return expression.ObjectAtPosition(offset);

			DelphiStatementBase statement = AsSciIfStatement.ThenStatement as DelphiStatementBase;
			if (statement != null && !(((Elrevia.SCI.SciStatement)statement).Kind == SciStatementKind.Compound) && ContainsPosition(statement, offset))
				return statement.ObjectAtPosition(offset);

			statement = AsSciIfStatement.ElseStatement as DelphiStatementBase;
			if (statement != null && !(((Elrevia.SCI.SciStatement)statement).Kind == SciStatementKind.Compound) && ContainsPosition(statement, offset))
				return statement.ObjectAtPosition(offset);

			return this;
		}

		
		/// <summary>
		/// Converts the then node on first read, with this statement as owner. With no then node,
		/// an empty generic compound statement over this statement's positions stands in, so this
		/// property never returns null.
		/// </summary>
		SciStatement SciIfStatement.ThenStatement
		{
			get
			{
				if (thenSciStatement == null)
				{
					if (thenStatement != null)
					{
						thenSciStatement = (SciStatement) NodeHelper.ConvertStatementNode(thenStatement, DelphiStatementFactory.Instance, new StatementCreationContext(this));
					}
					else
						thenSciStatement = new DelphiStatementGeneric(null, null,
							SciStatementKind.Compound, this.AsSciStatement.Positions, new StatementCreationContext(this));
				}
				return thenSciStatement;
			}
		}
		
		/// <summary>
		/// Returns null when the source has no else part; in that case nothing is stored and the
		/// node check repeats on each read.
		/// </summary>
		SciStatement SciIfStatement.ElseStatement
		{
			get
			{
				if (elseSciStatement == null)
				{
					if (elseStatement != null)
					{
						elseSciStatement = (SciStatement) NodeHelper.ConvertStatementNode(elseStatement, DelphiStatementFactory.Instance, new StatementCreationContext(this));
					}
				}
				return elseSciStatement;
			}
		}
		
		/// <summary>
		/// Converts the condition node through the expression factory on first read, with this
		/// statement as owner of the new expression.
		/// </summary>
		SciExpression SciIfStatement.Condition
		{
			get
			{
				if (ifSciExpression == null)
				{
					ifSciExpression = (SciExpression) NodeHelper.ConvertExpressionNode(ifExpression, DelphiExpressionFactory.Instance, 
						new ExpressionCreationContext(this));
				}
				return ifSciExpression;
			}
		}
		
		/// <summary>
		/// Hands only the two branches to the statement visitor, then before else; the condition is
		/// not passed to it, and the return value is always null.
		/// </summary>
		object SciStatement.Accept(SciStatementVisitor visitor)
		{
			((SciIfStatement)this).ThenStatement.Accept(visitor);
			
            VisitorWithCheck.Accept(((SciIfStatement)this).ElseStatement, visitor);
            return null;
			
		}

        /// <summary>
        /// Visits references in source order: condition, then-branch, else-branch. Each property
        /// read triggers conversion if it has not happened yet.
        /// </summary>
        public override void VisitReferences(SciReferenceVisitor visitor)
        {
            VisitorWithCheck.VisitReferences(AsSciIfStatement.Condition, visitor);
            VisitorWithCheck.VisitReferences(AsSciIfStatement.ThenStatement, visitor);
            VisitorWithCheck.VisitReferences(AsSciIfStatement.ElseStatement, visitor);
		}

        /// <summary>
        /// The condition itself goes to the expression visitor, while each branch is asked to walk
        /// the expressions it contains.
        /// </summary>
        public override void VisitExpressions(SciExpressionVisitor visitor)
        {
            VisitorWithCheck.Accept(AsSciIfStatement.Condition, visitor);
            VisitorWithCheck.VisitExpressions(AsSciIfStatement.ThenStatement, visitor);
            VisitorWithCheck.VisitExpressions(AsSciIfStatement.ElseStatement, visitor);
        }

        #region Interface com.elrevia.tg.sci
        #region properties

        /// <summary>
        /// Lets members call the explicitly implemented interface properties, and so share their
        /// stored results, without a cast at each use.
        /// </summary>
        private SciIfStatement AsSciIfStatement
		{
			get { return this; }
		}
		#endregion /* properties */


		
		/// <summary>
		/// The Java-style getters delegate to the .NET properties and cast the result, so they rely
		/// on the converted objects implementing both interface families.
		/// </summary>
		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciIfStatement.getThenStatement()
		{
			return (com.elrevia.tg.sci.SciStatement)AsSciIfStatement.ThenStatement;
		}
		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciIfStatement.getElseStatement()
		{
			return (com.elrevia.tg.sci.SciStatement)AsSciIfStatement.ElseStatement;
		}
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciIfStatement.getCondition()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciIfStatement.Condition;
		}
		#endregion /* interface com.elrevia.tg.sci */
	
	}
}
