/*
 * Represents a Delphi assignment as an SCI expression whose two sides stay as raw parser nodes
 * until first requested. LValue and RValue each convert their node once through NodeHelper and
 * DelphiExpressionFactory, give the child a context owned by this assignment, and cache the
 * result. GetOperands returns the left side, then the right side. The base class's Operands uses
 * that list. getLValue and getRValue expose the same cached objects through the second interface
 * by casting.
 */
using System.Collections;
using Elrevia.SCI;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;


namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	/// <summary>
	/// Summary description for DelphiExpressionAssignment.
	/// </summary>
	internal class DelphiExpressionAssignment : DelphiExpressionBase, SciAssignmentExpression, com.elrevia.tg.sci.SciAssignmentExpression
	{   
	    /// <summary>
	    /// Raw parser nodes for the two sides; the LValue and RValue getters convert them lazily.
	    /// </summary>
	    private Elrevia.Studio.Delphi.STAPI.IDelphiNode leftExpressionNode;
	    private Elrevia.Studio.Delphi.STAPI.IDelphiNode rightExpressionNode;
	    /// <summary>
	    /// Cached converted sides; each stays null until its getter first runs, and is reused after
	    /// that.
	    /// </summary>
	    private SciExpression       leftSciExpression = null;
	    private SciExpression       rightSciExpression = null;
        
        public DelphiExpressionAssignment(Elrevia.Studio.Delphi.STAPI.IDelphiNode node, ExpressionCreationContext context, Elrevia.Studio.Delphi.STAPI.IDelphiNode leftOp, Elrevia.Studio.Delphi.STAPI.IDelphiNode rightOp)
            : base(node, context)
		{
		    leftExpressionNode = leftOp;
		    rightExpressionNode = rightOp;
		}

		/// <summary>
		/// Same as the other constructor, but fixes the expression kind up front. The base Kind
		/// getter then skips deriving it from the node, unless kind is NA.
		/// </summary>
		public DelphiExpressionAssignment(SciExpressionKind kind, Elrevia.Studio.Delphi.STAPI.IDelphiNode node, ExpressionCreationContext context, Elrevia.Studio.Delphi.STAPI.IDelphiNode leftOp, Elrevia.Studio.Delphi.STAPI.IDelphiNode rightOp)
            : base(node, context)
		{
	        this._kind = kind;
		    leftExpressionNode = leftOp;
		    rightExpressionNode = rightOp;
		}

	    SciExpression SciAssignmentExpression.LValue
	    {
	        get
	        {
	            if (leftSciExpression == null)
	            {
	                // The new context makes this assignment the child's Owner and Parent. The
	                // child therefore takes its body block and scope from here.
	                leftSciExpression = (SciExpression) NodeHelper.ConvertExpressionNode(leftExpressionNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext((SciExpression)this));
	            }
	            return leftSciExpression;
	        }
	    }

	    SciExpression SciAssignmentExpression.RValue
	    {
	        get
	        {
	            if (rightSciExpression == null)
	            {
	                // Converted the same way as the left side, so both children share this
	                // assignment as owner.
	                rightSciExpression = (SciExpression) NodeHelper.ConvertExpressionNode(rightExpressionNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext((SciExpression)this));
	            }
	            return rightSciExpression;
	        }
	    }

	    /// <summary>
	    /// Yields exactly two operands, left side first. Reading them forces both conversions if
	    /// they have not already happened.
	    /// </summary>
	    protected override IEnumerable GetOperands
	    {
	        get
	        {
	            ArrayList operands = new ArrayList();
	            operands.Add(AsSciAssignmentExpression.LValue);
	            operands.Add(AsSciAssignmentExpression.RValue);
	            return operands;
	        }
	    }

	    private SciAssignmentExpression AsSciAssignmentExpression
	    {
	        get
	        {
                return this;
	        }
	    }

	    #region SciAssignmentExpression Members
	   
        // com.elrevia.tg.sci.SciAssignmentExpression
        //------------------------------
        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciAssignmentExpression.getLValue() 
        { 
            // Returns the same cached object as LValue, cast to the second interface.
            return (com.elrevia.tg.sci.SciExpression) AsSciAssignmentExpression.LValue;
        }
		
        // com.elrevia.tg.sci.SciAssignmentExpression
        //------------------------------
        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciAssignmentExpression.getRValue() 
        { 
            return (com.elrevia.tg.sci.SciExpression) AsSciAssignmentExpression.RValue;
        }
        #endregion SciAssignmentExpression Members

	} // DelphiExpressionAssignment
} // Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
