/*
 * Models a Delphi new-instance or new-array expression. The instance form keeps the access, type,
 * constructor-name and parameter nodes. On the first request for operands, it turns them into a
 * member access wrapped in a function call, which becomes its single operand. The array form has
 * no operands. Because that call's context is owned by this expression,
 * DelphiExpressionFunctionCall recognises it as a constructor call when it works out its type.
 */
using System.Collections;
using Elrevia.SCI;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;


namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	/// <summary>
	/// Summary description for DelphiExpressionNew.
	/// </summary>
	internal class DelphiExpressionNew : DelphiExpressionBase, SciNewExpression, com.elrevia.tg.sci.SciNewExpression
	{
	    /// <summary>
	    /// isArray is set to true by the array-element-type constructor.
	    /// </summary>
	    private bool                        isArray = false;
	    /// <summary>
	    /// Element type of the array form; it is left unset in the instance form.
	    /// </summary>
	    private IDelphiSymType              arrayElementType;
	    private IDelphiNode                 typeNode; 
	    private IDelphiNode                 ctorNameNode;
	    private IDelphiNode                 accessNode;
	    private Elrevia.Studio.Delphi.STAPI.IDelphiNode paramNode;
	    /// <summary>
	    /// Constructor call built on demand by GetOperands. It is null until then, and stays null
	    /// if it could not be built.
	    /// </summary>
	    private SciExpression               ctorCallExpression;

	    /// <summary>
	    /// Array form: kind NewArray, and IsArray reports true.
	    /// </summary>
	    public DelphiExpressionNew(Elrevia.Studio.Delphi.STAPI.IDelphiNode node, ExpressionCreationContext context, IDelphiSymType arrayElementType, Elrevia.Studio.Delphi.STAPI.IDelphiNode paramNode)
        : base(node, context)
	    {
            this.arrayElementType      = arrayElementType;
            this.isArray               = true;
            this.paramNode             = paramNode;
            this._kind                 = SciExpressionKind.NewArray;
	    }

	    /// <summary>
	    /// Instance form: kind NewInstance. The nodes are combined only when operands are first
	    /// read.
	    /// </summary>
	    public DelphiExpressionNew(Elrevia.Studio.Delphi.STAPI.IDelphiNode node, ExpressionCreationContext context, IDelphiNode accessNode, IDelphiNode typeNode, IDelphiNode ctorNode, Elrevia.Studio.Delphi.STAPI.IDelphiNode paramNode)
        : base(node, context)
	    {
	        this.typeNode              = typeNode;
	        this.accessNode            = accessNode;
	        this.paramNode             = paramNode;
	        this.ctorNameNode          = ctorNode;
            this._kind                 = SciExpressionKind.NewInstance;
	    }

        bool SciNewExpression.IsArray()
	    {
	        return this.isArray;
	    }

	    protected override IEnumerable GetOperands
	    {
            get 
            { 
                try
                {
                    ArrayList operands = new ArrayList();
                    if (AsSciNewExpression.IsArray())
                    {
					    return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
                    } //if
                    
                    if (null == ctorCallExpression)
	                {
	                    SciExpression  addressOf = null;
		                // The member access combines the access, type and constructor-name nodes,
		                // with an empty member name.
		                addressOf = (SciExpression)Elrevia.SCI.Impl.Delphi.DeepObjects.Factories.DelphiExpressionFactory.Instance.CreateMemberAccessExpression(this.accessNode, this.typeNode, this.ctorNameNode, "", new ExpressionCreationContext(this));
		                if (null != addressOf)
		                {
					        // The call reuses this expression's node and argument node, with the
					        // member access as its function.
					        this.ctorCallExpression = (SciExpression)Elrevia.SCI.Impl.Delphi.DeepObjects.Factories.DelphiExpressionFactory.Instance.CreateFunctionCallExpression(this.Node, addressOf, this.paramNode, new ExpressionCreationContext(this));
		                    (addressOf as DelphiExpressionBase).SetContext(new ExpressionCreationContext(this.ctorCallExpression));
		                } //if
	                } //if
                    // If the factory returned null, the list stays empty.
                    if (null != ctorCallExpression)
                    {
                        operands.Add(ctorCallExpression);
                    } //if
                    return operands;
                }
                catch
                {
                    // Any exception while building yields no operands. The base Operands caches
                    // this result, so the build is not retried for this object.
                    return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
                }
            }
	    }

        private SciNewExpression AsSciNewExpression
        {
            get
            {
                return this;
            }
        }

		// com.elrevia.tg.sci.SciNewExpression
		//-------------------------------
		bool com.elrevia.tg.sci.SciNewExpression.isArray()
		{
			return AsSciNewExpression.IsArray();
		}
	} // DelphiExpressionNew
} // Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
