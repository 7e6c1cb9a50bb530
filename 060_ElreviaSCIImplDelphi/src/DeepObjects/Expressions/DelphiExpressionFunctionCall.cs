/*
 * Models a Delphi call: a function expression built by the caller, plus a parameter node that
 * becomes a DelphiExpressionList on first use. The constructor makes the function expression a
 * child of this call. The argument list is created with this call as its owner, which is how an
 * argument's ParameterPassingMode finds the called function. Operands are the function followed by
 * the arguments. Type is normally the function's type; it becomes the created class's type for the
 * constructor call inside a new-instance expression, and the delegate's return type when the
 * function is a delegate.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	/// <summary>
	/// Summary description for DelphiExpressionFunctionCall.
	/// </summary>
	internal class DelphiExpressionFunctionCall : DelphiExpressionBase, SciFunctionCallExpression, com.elrevia.tg.sci.SciFunctionCallExpression
	{
        /// <summary>
        /// Already-built expression naming what is called; it may be null.
        /// </summary>
        private SciExpression       functionExpression = null;
        /// <summary>
        /// Raw argument node; the ParameterList getter converts it lazily.
        /// </summary>
        private IDelphiNode         parametersNode;
        private SciExpressionList   parametersList = null;

        public DelphiExpressionFunctionCall(IDelphiNode node, ExpressionCreationContext context, SciExpression functionExpression, Elrevia.Studio.Delphi.STAPI.IDelphiNode parametersNode)
            : base(node, context)
		{
		    this.functionExpression = functionExpression;
            // A non-null function expression must be a DelphiExpressionBase, because the result of
            // the as-cast is dereferenced directly.
            if (null != functionExpression)
            {
                (functionExpression as DelphiExpressionBase).SetContext(new ExpressionCreationContext(this));
            }//if
            this.parametersNode = parametersNode;
		}

		/// <summary>
		/// True when this call is the operand built by DelphiExpressionNew.GetOperands. That
		/// builder's context makes the NewInstance expression this call's parent; operator parents
		/// are excluded.
		/// </summary>
		private bool IsCtorCall
		{
		    get
		    {
				SciExpression expressionParent = ((SciExpression)this).Parent;
		        return expressionParent != null && 
					!(expressionParent is DelphiExpressionOperator) &&
					expressionParent.Kind == SciExpressionKind.NewInstance;
		    }
		}

        SciExpressionList SciFunctionCallExpression.ParameterList
	    {
	        get
	        {
                // Built once, with this call as the owner of every argument expression.
                if (null == parametersList)
                {
                    parametersList = new DelphiExpressionList(NodeHelper, new ExpressionCreationContext(this), parametersNode);
                } //if
                return parametersList;
	        }
	    }

		//-------------------------------
		public SciExpressionList getArgsList()
		{
			return AsSciFunctionCallExpression.ParameterList;
		}

	    SciExpression SciFunctionCallExpression.Function
	    {
	        get
	        {
		        return functionExpression;
	        }
	    }

        /// <summary>
        /// Reads through the SciExpression interface, including the base getKind, always report
        /// FunctionCall, whatever the node says.
        /// </summary>
        SciExpressionKind SciExpression.Kind
        {
            get
            {
                return SciExpressionKind.FunctionCall;
            }
        }

	    protected override IEnumerable GetOperands
	    {
	        get
	        {
	            ArrayList operands = new ArrayList();
	            // Example: for f(a, b) the list is f, a, b. Reading ParameterList here also builds
	            // the argument list if needed.
	            operands.Add(AsSciFunctionCallExpression.Function);
	            foreach (SciExpression op in AsSciFunctionCallExpression.ParameterList.Expressions)
	            {
	                operands.Add(op);
	            }

	            return operands;
	        }
	    }

        public override SciType Type
        {
            get
            {
                // A null result is not treated as cached, so a call whose type cannot be resolved
                // is recomputed on each read.
                if (null != _type)
                    return _type;

                SciExpression fn        = AsSciFunctionCallExpression.Function;
                SciType typeOfFunction = fn.Type;
                
                // Патч для класса, типы которого проверяем не мы сами, а Center-сервер, для которого этот класс - class of TypeOfClass.
                // Пример => TStringList.Create(); В этом случае, его тип - class of TStringList.
                // Для нормальной работы CodeInsight приходится делать следующее.
                //
                bool bIsCtorCall = this.IsCtorCall;
                // Constructor case: the callee is a member access, such as a type followed by a
                // constructor name. When its object part is a type expression, that type becomes
                // the result.
                if (bIsCtorCall && fn is SciMemberAccessExpression)
                {
                    SciExpression objectExpression = (fn as SciMemberAccessExpression).ObjectExpression;
                    if (null != objectExpression && objectExpression is SciTypeExpression)
                    {
                        typeOfFunction = objectExpression.Type;
                    } //if
                } //if

                _type = typeOfFunction;
                if (null != typeOfFunction)
                {
                    // For delegates - we've got the function lambda body.
                    SciElement referencedElement = typeOfFunction.ReferencedElement;
                    // For a delegate type, the call's value is the delegate's return type, not the
                    // delegate itself.
                    if (null != typeOfFunction && null != referencedElement && SciElementKind.Delegate 
                            == referencedElement.Kind)
                    {
                            _type = (referencedElement as SciDelegate).ReturnType;
                    } //if
                } //if
                //If delegate body - returns the ReturnType.
                return _type;
            }
        }

        SciFunctionCallExpression AsSciFunctionCallExpression 
        {
            get { return this; }
        }

        // common methods
        // -------------------------------------------------------------------
        #region com.elrevia.tg.sci.SciExpression implementation

        com.elrevia.tg.sci.SciExpressionList com.elrevia.tg.sci.SciFunctionCallExpression.getParameterList() 
        { 
            return (com.elrevia.tg.sci.SciExpressionList) AsSciFunctionCallExpression.ParameterList;
        }

        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciFunctionCallExpression.getFunction() 
        {
            return (com.elrevia.tg.sci.SciExpression) AsSciFunctionCallExpression.Function;
        }        
        #endregion
	}
}
