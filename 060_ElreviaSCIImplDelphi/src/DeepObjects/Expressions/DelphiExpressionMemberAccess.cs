/*
 * Models member access and indexing on a Delphi expression, holding parser nodes for the target
 * and for the member or index part. ObjectExpression and MemberExpression each convert their node
 * once, with this object as the child's owner. GetOperands returns those two results in that
 * order. Type resolves the member part's node through NewResolver, turns the found element into a
 * type with DelphiDeepResolver, and caches a non-null result. The com.elrevia.tg.sci methods
 * forward to the same members.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	/// <summary>
	/// Summary description for DelphiExpressionMemberAccess.
	/// </summary>
	internal class DelphiExpressionMemberAccess : DelphiExpressionBase, SciMemberAccessExpression, com.elrevia.tg.sci.SciMemberAccessExpression
	{
	    /// <summary>
	    /// Converted target and member parts; each stays null until its getter first runs.
	    /// </summary>
	    private SciExpression           objectExpression = null;
	    private SciExpression           memberExpression = null;
	    private string                  memberName;
	    /// <summary>
	    /// Raw parser nodes. memberExpressionNode is what MemberExpression converts in both
	    /// constructor forms.
	    /// </summary>
	    private IDelphiNode             targetExpressionNode;
	    private IDelphiNode             indicesExpressionNode;
		private IDelphiNode             memberExpressionNode;

        /// <summary>
        /// Named-member form: the kind is fixed to Access.
        /// </summary>
        public DelphiExpressionMemberAccess(IDelphiNode node, ExpressionCreationContext context, IDelphiNode targetExpressionNode, IDelphiNode memberExpressionNode, string memberName)
        : base(node, context)
		{
		    this.targetExpressionNode  = targetExpressionNode;
		    this.memberName            = memberName;
		    this._kind                 = SciExpressionKind.Access;
			this.memberExpressionNode  = memberExpressionNode;
		}

        /// <summary>
        /// Indexed form: the index node doubles as the member node. The kind is left NA, so Kind
        /// derives it from the node.
        /// </summary>
        public DelphiExpressionMemberAccess(IDelphiNode node, ExpressionCreationContext context, IDelphiNode targetExpressionNode, IDelphiNode indicesExpressionNode)
        : base(node, context)
		{
		    this.targetExpressionNode  = targetExpressionNode;
		    this.indicesExpressionNode = indicesExpressionNode;
		    this.memberExpressionNode  = indicesExpressionNode;
		}

	    #region SciMemberAccessExpression Members
		SciExpression SciMemberAccessExpression.ObjectExpression
		{
		    get
		    {
		        if (this.objectExpression == null)
		        {
		            // The target is converted with this access as owner, so its body block and
		            // scope come from here.
		            this.objectExpression = (SciExpression)this.NodeHelper.ConvertExpressionNode(this.targetExpressionNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext((SciExpression)this));
		        }
		        return this.objectExpression;
		    }
		}
		
		/// <summary>
		/// Always reads as null, and assignments are discarded.
		/// </summary>
		string SciMemberAccessExpression.AccessOperation
		{
		    get
		    {
		        return null;
		    }
		    set
		    {
		    }
		}
		
	    SciExpression SciMemberAccessExpression.MemberExpression
	    {
	        get
	        {
	            if (this.memberExpression == null)
	            {
	                this.memberExpression = (SciExpression)this.NodeHelper.ConvertExpressionNode(this.memberExpressionNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext((SciExpression)this));
	            }
	            return this.memberExpression;
	        }
	    }

        protected override IEnumerable GetOperands
        {
            get
            {
                ArrayList operands = new ArrayList();
                operands.Add(AsSciMemberAccessExpression.ObjectExpression);
                operands.Add(AsSciMemberAccessExpression.MemberExpression);
                return operands;
            }
        }

        public override SciType Type
        {
            get
            {
                if (null != _type)
                    return _type;
                // The member part must be a DelphiExpressionBase, because its node is read
                // directly. It is converted first if MemberExpression has not run yet.
                SciExpression memberExpression          = this.AsSciMemberAccessExpression.MemberExpression;
                DelphiExpressionBase expressionBase     = (DelphiExpressionBase)memberExpression;
                // The lookup uses this expression's project and the member node, and passes this
                // access as the context for the lookup.
                SciElement resolvedElement				= NewResolver.Resolve(AsSciExpression.Project, (Elrevia.Delphi.Node) expressionBase._node, this);   
                // The result is not checked. A null type leaves _type null, so the next read
                // resolves again.
                _type = DelphiDeepResolver.GetTypeOfReferenceExpression(new DelphiDeepTypeCreationContext(this),
                                                        resolvedElement);
                return _type;
            }
        }

        SciMemberAccessExpression AsSciMemberAccessExpression
        {
            get
            {
                return this;
            }
        }
	    #endregion SciMemberAccessExpression Members
		
		#region Helper com.elrevia.tg.sci.SciMemberAccessExpression
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciMemberAccessExpression.getObjectExpression() 
		{ 
		    return (com.elrevia.tg.sci.SciExpression) this.AsSciMemberAccessExpression.ObjectExpression;
		}
		
		string com.elrevia.tg.sci.SciMemberAccessExpression.getAccessOperation() 
		{
		    return this.AsSciMemberAccessExpression.AccessOperation;
		}
		
	    void com.elrevia.tg.sci.SciMemberAccessExpression.setAccessOperation(string operation) 
		{
		    this.AsSciMemberAccessExpression.AccessOperation = operation;
		}

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciMemberAccessExpression.getMemberExpression() 
		{
		    return (com.elrevia.tg.sci.SciExpression) this.AsSciMemberAccessExpression.MemberExpression;
		}
	    #endregion Helper com.elrevia.tg.sci.SciMemberAccessExpression

	} // DelphiExpressionMemberAccess
} // Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
