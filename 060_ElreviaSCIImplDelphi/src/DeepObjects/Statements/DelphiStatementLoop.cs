/*
 * Represents Delphi while, repeat and for loops behind one loop interface, with the loop kind
 * fixed by which constructor runs. While and repeat loops keep their condition and body as raw
 * parser nodes that the properties convert on first read. A while loop exposes its condition as
 * RepeatCondition, and a repeat loop exposes it as ExitCondition. A for loop instead gets
 * synthetic initialization, iteration and repeat-condition objects at construction, and only its
 * body is converted lazily. Visitors and position lookups read everything through the interface
 * properties, so they see the same stored objects.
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
	using java.lang;
	using java.util;
	using Elrevia.SCI.Impl.Common.Source;
	using System.Collections;

	internal class DelphiStatementLoop : DelphiStatementBase, SciLoopStatement, SciStatement, SciObject,
		com.elrevia.tg.sci.SciLoopStatement, com.elrevia.tg.sci.SciStatement, com.elrevia.tg.sci.SciObject
	{
		private global::System.Collections.ArrayList declaredElements;
		private SciStatement statementInitialization;
		/// <summary>
		/// Set only by the constructors: WhilePred or Repeat from the first one, For from the
		/// second.
		/// </summary>
		private SciStatementKind kind;
		/// <summary>
		/// Raw condition node of a while or repeat loop; the for constructor leaves it null.
		/// </summary>
		private IDelphiNode repeatExpression;
		/// <summary>
		/// Raw body node for every kind; a null body yields an empty compound placeholder.
		/// </summary>
		private IDelphiNode repeatStatements;
		/// <summary>
		/// Built by the for constructor; stays null for while and repeat loops.
		/// </summary>
		private SciStatement sciStatementIteration;
		private SciStatement sciStatementBody;
		/// <summary>
		/// Holds the for loop's synthetic condition from construction, or a while loop's converted
		/// condition once it has been read.
		/// </summary>
		private SciExpression sciRepeatExpression;
		/// <summary>
		/// Filled only for a repeat loop, on the first read of ExitCondition.
		/// </summary>
		private SciExpression sciExitExpression;

		/// <summary>
		/// Builds a while loop when isWhile is true, otherwise a repeat..until loop. Which property
		/// exposes the condition is decided later by Kind, in getRepeatCondition and
		/// getExitCondition.
		/// </summary>
		public DelphiStatementLoop(IEnumerable labelsNodes,IDelphiNode node,
			IDelphiNode repeatExpression, IDelphiNode repeatStatements, bool isWhile, StatementCreationContext context) 
			: base(labelsNodes, node, context)

		{
            this.kind = isWhile ? SciStatementKind.WhilePred : SciStatementKind.Repeat;
			this.repeatExpression = repeatExpression;
			this.repeatStatements = repeatStatements;
		}

        /// <summary>
        /// Builds a for loop and creates its iteration, condition and initialization objects
        /// eagerly from the symbol, start and end nodes. For example, for i := 1 to 10 has isTo
        /// true, so the iteration uses AssignPlus and the condition uses RelLe; a downto loop gets
        /// AssignMinus and RelGe.
        /// </summary>
        public DelphiStatementLoop(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode symbolNode, IDelphiNode startExpression, IDelphiNode endExpression, IDelphiNode forStatements, bool isTo, StatementCreationContext context)
			: base(labelsNodes, node, context)
		{
			kind = SciStatementKind.For;
			this.repeatStatements = forStatements;
			sciStatementIteration = createIterationStatement(symbolNode, startExpression, endExpression, isTo);
			sciRepeatExpression = createRepeatCondition(symbolNode, startExpression, endExpression, isTo);
            statementInitialization = createInitialization(symbolNode, startExpression, endExpression, isTo);
		}

		/// <summary>
		/// Wraps an AssignPlus or AssignMinus operator in an expression statement built on the loop
		/// symbol node. The operator's context is the new statement, so that statement, not the
		/// loop, owns it.
		/// </summary>
		private SciStatement createIterationStatement(IDelphiNode symbolNode,IDelphiNode startExpression, IDelphiNode endExpression,bool isTo )
		{
			DelphiStatementExpression iterationStatement = new DelphiStatementExpression(null,symbolNode,new StatementCreationContext(this));
		    SciExpression eExpression = new DelphiExpressionOperator(isTo ? SciExpressionKind.AssignPlus : SciExpressionKind.AssignMinus, startExpression, new ExpressionCreationContext(iterationStatement),symbolNode, null);													
			iterationStatement.SetExpressionExplicitly(eExpression);
			return iterationStatement;
		}	
		/// <summary>
		/// Builds the relational test from the symbol and end nodes, owned by the loop itself.
		/// </summary>
		private SciExpression createRepeatCondition(IDelphiNode symbolNode,IDelphiNode startExpression, IDelphiNode endExpression,bool isTo)
		{
			return (SciExpression)new DelphiExpressionOperator(isTo ? SciExpressionKind.RelLe : SciExpressionKind.RelGe, endExpression,new ExpressionCreationContext(this), symbolNode, endExpression);
		}
		/// <summary>
		/// Wraps an Assign of the start node to the symbol in an expression statement built on the
		/// start node.
		/// </summary>
		private SciStatement createInitialization(IDelphiNode symbolNode,IDelphiNode startExpression, IDelphiNode endExpression,bool isTo)
		{
			DelphiStatementExpression initializationStatement = new DelphiStatementExpression(null, startExpression, new StatementCreationContext(this));
			SciExpression eExpression = new DelphiExpressionAssignment(SciExpressionKind.Assign, startExpression, new ExpressionCreationContext(initializationStatement), symbolNode, startExpression);													
			initializationStatement.SetExpressionExplicitly(eExpression);
			return initializationStatement;
		}

		/// <summary>
		/// Yields the raw condition node only for a while loop, and null for repeat and for loops.
		/// </summary>
		private IDelphiNode getRepeatCondition()
		{
			IDelphiNode condition = null;
			SciStatementKind kind = AsSciStatement.Kind;
			if(kind == SciStatementKind.WhilePred)
				condition = repeatExpression;
			return condition;
		}


		/// <summary>
		/// Yields the raw condition node only for a repeat loop, whose until condition ends the
		/// loop when true; null for the other kinds.
		/// </summary>
		private IDelphiNode getExitCondition()
		{
			IDelphiNode condition = null;
			SciStatementKind kind = AsSciStatement.Kind;
			if(kind == SciStatementKind.Repeat)
			{
				condition = repeatExpression;
			}
			return condition;
		}


		

		/// <summary>
		/// Looks for the deepest object at the offset in the initialization, the exit condition,
		/// the repeat condition and then the body, and returns the loop itself when none contains
		/// it. A compound body is skipped, so offsets inside it, and the placeholder body spanning
		/// the loop's own positions, resolve to the loop. Each read also triggers any pending
		/// conversion.
		/// </summary>
		internal override SciObject ObjectAtPosition(int offset)
		{
			DelphiStatementBase statement= AsSciLoopStatement.Initialization as DelphiStatementBase;
			if (statement != null && ContainsPosition(statement, offset))
				return statement.ObjectAtPosition(offset);

			DelphiExpressionBase expression = AsSciLoopStatement.ExitCondition as DelphiExpressionBase;
			if (expression != null && ContainsPosition(expression, offset))
				return expression.ObjectAtPosition(offset);

			expression = AsSciLoopStatement.RepeatCondition as DelphiExpressionBase;
			if (expression != null && ContainsPosition(expression, offset))
				return expression.ObjectAtPosition(offset);

			statement = AsSciLoopStatement.BodyStatement as DelphiStatementBase;
			if (statement != null && !(((Elrevia.SCI.SciStatement)statement).Kind == SciStatementKind.Compound) && ContainsPosition(statement, offset))
				return statement.ObjectAtPosition(offset);

			return this;
		}

		SciStatementKind SciStatement.Kind { get { return kind; } }

		/// <summary>
		/// There are three cases on first read. No body node gives an empty compound statement over
		/// the loop's positions. A repeat loop wraps its body node in a SourceCodeBlock and a
		/// compound statement, since repeat..until encloses a statement list without begin..end.
		/// Any other body is converted by the statement factory.
		/// </summary>
		SciStatement SciLoopStatement.BodyStatement
		{
			get
			{
				if(sciStatementBody == null)
				{
					if(repeatStatements == null)
						sciStatementBody = new DelphiStatementGeneric(null, null, 
							SciStatementKind.Compound, this.AsSciStatement.Positions, new StatementCreationContext(this));
					else if(kind == SciStatementKind.Repeat)
					{
						SourceCodeBlock sourceBlock = new SourceCodeBlock((SourceFile)this.context.ContainingFile, context.ScopeFromOwner(), repeatStatements,
							this, context.BodyBlock, null, true);
						sciStatementBody = new DelphiStatementCompound(sourceBlock, 
							new StatementCreationContext(this));
					}
					else
						sciStatementBody = (SciStatement) NodeHelper.ConvertStatementNode(repeatStatements, DelphiStatementFactory.Instance, 
							new StatementCreationContext(this));
				}
				return sciStatementBody;
			}
		}
		/// <summary>
		/// For a repeat loop this returns null, and for a for loop the synthetic condition built in
		/// the constructor; only a while loop's condition is converted here, once.
		/// </summary>
		SciExpression SciLoopStatement.RepeatCondition
		{
			get 
			{
				if(getRepeatCondition() == null)
					return sciRepeatExpression;
				if(sciRepeatExpression == null)
				{
					sciRepeatExpression = (SciExpression) NodeHelper.ConvertExpressionNode(getRepeatCondition(), DelphiExpressionFactory.Instance, 
						new ExpressionCreationContext(this));
				}
				return sciRepeatExpression;
			}
		}
		/// <summary>
		/// Null for while and for loops, since the field is assigned only in the conversion branch,
		/// which runs only when getExitCondition finds a repeat condition.
		/// </summary>
		SciExpression SciLoopStatement.ExitCondition
		{
			get
			{
				if(getExitCondition() == null)
					return sciExitExpression;
				if(sciExitExpression == null)
				{
					sciExitExpression = (SciExpression) NodeHelper.ConvertExpressionNode(getExitCondition(), DelphiExpressionFactory.Instance, 
						new ExpressionCreationContext(this));
				}
				return sciExitExpression;
			}
		}
		/// <summary>
		/// Only the for constructor sets this, so while and repeat loops return null.
		/// </summary>
		SciStatement SciLoopStatement.Initialization
		{
			get { return this.statementInitialization; }
		}
		/// <summary>
		/// Null unless the kind is For, whatever the field holds.
		/// </summary>
		SciStatement SciLoopStatement.Iteration
		{
			get 
			{
				if (SciStatementKind.For != this.AsSciStatement.Kind)
				{
					return null;
				}
				return this.sciStatementIteration;
			}
		}
		/// <summary>
		/// Walks initialization, iteration and body with the statement visitor, and returns null.
		/// The conditions are not passed to it, and for while and repeat loops the first two are
		/// null.
		/// </summary>
		object SciStatement.Accept(SciStatementVisitor visitor)
		{
            VisitorWithCheck.Accept(((SciLoopStatement) this).Initialization, visitor);
            VisitorWithCheck.Accept(((SciLoopStatement) this).Iteration, visitor);
            VisitorWithCheck.Accept(((SciLoopStatement) this).BodyStatement, visitor);
            return null;
		}

        public override void VisitReferences(SciReferenceVisitor visitor)
        {
            VisitorWithCheck.VisitReferences(((SciLoopStatement)this).Initialization, visitor);
            // While and repeat loops visit their condition here: a while loop's repeat condition or
            // a repeat loop's exit condition, the other being null. Their Initialization and
            // Iteration are null, so those calls do nothing.
            if (SciStatementKind.For != this.AsSciStatement.Kind)
                    {
                        VisitorWithCheck.VisitReferences(AsSciLoopStatement.RepeatCondition, visitor);
                        VisitorWithCheck.VisitReferences(((SciLoopStatement)this).ExitCondition, visitor);
                        VisitorWithCheck.VisitReferences(AsSciLoopStatement.Iteration, visitor);                        
            }
                    else
                    {
                        //repeat condition is set explicitly here a <= z
                        SciExpression expr = AsSciLoopStatement.RepeatCondition;
                        if (expr != null)
                        {
                            // Only the operand at index 1 of the synthetic condition is visited;
                            // the symbol and start node already reach the visitor through the
                            // Initialization assignment above, which was built from them.
                            SciExpression expr2 = ImplUtils.GetNthExpression(expr.Operands, 1);
                            VisitorWithCheck.VisitReferences(expr2, visitor);
                        }
                    }
            // The body comes last for every loop kind, after any condition or bound.
            VisitorWithCheck.VisitReferences(((SciLoopStatement)this).BodyStatement, visitor);
        }
            /// <summary>
            /// Gives each condition itself to the expression visitor and lets the statements walk
            /// their own expressions; parts that a given loop kind lacks are null.
            /// </summary>
            public override void VisitExpressions(SciExpressionVisitor visitor)
            {
                VisitorWithCheck.VisitExpressions(((SciLoopStatement)this).Initialization, visitor);
        VisitorWithCheck.Accept(AsSciLoopStatement.ExitCondition, visitor);
                VisitorWithCheck.Accept(AsSciLoopStatement.RepeatCondition, visitor);
                VisitorWithCheck.VisitExpressions(AsSciLoopStatement.Iteration, visitor);
                VisitorWithCheck.VisitExpressions(((SciLoopStatement)this).BodyStatement, visitor);
            }
            
        #region Interface com.elrevia.tg.sci

        #region properties

        /// <summary>
        /// Lets members call the explicitly implemented interface properties, and so share their
        /// stored results, without a cast at each use.
        /// </summary>
        private SciLoopStatement AsSciLoopStatement
		{
			get { return this; }
		}
		#endregion /* properties */


		
		/// <summary>
		/// The Java-style getters delegate to the .NET properties, so they share the lazy
		/// conversion and its stored results.
		/// </summary>
		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciLoopStatement.getBodyStatement()
		{
			return (com.elrevia.tg.sci.SciStatement)AsSciLoopStatement.BodyStatement;
		}
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciLoopStatement.getRepeatCondition()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciLoopStatement.RepeatCondition;
		}
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciLoopStatement.getExitCondition()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciLoopStatement.ExitCondition;
		}
		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciLoopStatement.getInitialization()
		{
			return (com.elrevia.tg.sci.SciStatement)AsSciLoopStatement.Initialization;
		}
		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciLoopStatement.getIteration()
		{
			return (com.elrevia.tg.sci.SciStatement)AsSciLoopStatement.Iteration;
		}
		#endregion /* interface com.elrevia.tg.sci */
	}
}
