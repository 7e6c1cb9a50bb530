/*
 * Models a Delphi inherited call as a function-call expression. With a right part, as in inherited
 * Foo(x), that part is converted; when it is itself a call, its function and argument list are
 * reused, and a reference function is flagged as coming from inherited. With no right part, the
 * function is a reference to the member that DelphiDeepResolver reports as inherited by the
 * containing function. The arguments are then built from that containing function's own parameter
 * list. Function, parameter list and type are each computed once and cached.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;

using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;//Node

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class DelphiExpressionFunctionCallInherited : DelphiExpressionBase, SciFunctionCallExpression, com.elrevia.tg.sci.SciFunctionCallExpression
	{
		SciExpression	functionExpression;
		SciExpression	rightPartExpression;
		SciExpressionList	parametersList;
		IDelphiNode	rightPartNode;
		/// <summary>
		/// Only the right-part node is stored; all conversion waits until Function or ParameterList
		/// is first read.
		/// </summary>
		public DelphiExpressionFunctionCallInherited(IDelphiNode node, ExpressionCreationContext context, IDelphiNode rightPart) : base(node, context)
		{
			this.rightPartNode = rightPart;
		}
		#region public methods

		SciExpressionList SciFunctionCallExpression.ParameterList
		{
			get
			{
				if (null == parametersList)
				{
					SciExpression function = AsSciFunctionCallExpression.Function;
					if (null != rightPartExpression && rightPartExpression is SciFunctionCallExpression)
					{
						// This relies on rightPartExpression having been built by the Function
						// getter, which is run above before the field is read.
						parametersList = (rightPartExpression as SciFunctionCallExpression).ParameterList;
					}
					else
					{	
						// A bare inherited leaves rightPartExpression null, so the containing
						// function's parameters are passed on as the arguments.
						SciFunction containingFunction = DelphiDeepResolver.GetContainingFunction(this);
                        parametersList = new DelphiExpressionList(NodeHelper, new ExpressionCreationContext(this),containingFunction.ParameterList);
                    }
				}

				return parametersList;
			}
		}

		public SciExpressionList getArgsList()
		{
			return AsSciFunctionCallExpression.ParameterList;
		}
		#endregion

		#region - SciExpression overrides -
		#region public methods

		SciExpression SciFunctionCallExpression.Function
		{
			get
			{
				if (null == functionExpression)
				{
					if (null != rightPartNode)
					{
						// The right part is converted with the context this call was created with,
						// not with a new context built from this expression.
						rightPartExpression = (SciExpression) NodeHelper.ConvertExpressionNode(rightPartNode, DelphiExpressionFactory.Instance, this.context);
						if (rightPartExpression is SciFunctionCallExpression)
						{
							functionExpression	=  (rightPartExpression as SciFunctionCallExpression).Function;
						}
						else
						{
							functionExpression = rightPartExpression;
						}
						// Only a DelphiExpressionReference carries the inherited flag; other
						// function expressions are used as they are.
						if (functionExpression is DelphiExpressionReference)
						{
							(functionExpression as DelphiExpressionReference).FromInherited = true;
						}
					}
					else
					{
						functionExpression = new DelphiExpressionReference(DelphiDeepResolver.GetInheritedMember(DelphiDeepResolver.GetContainingFunction(this) as SciMember), new ExpressionCreationContext(this));
						(functionExpression as DelphiExpressionReference).FromInherited = true;
					}
				}
				
				return functionExpression;
			}
		}
		#endregion

		SciExpressionKind SciExpression.Kind { get { return SciExpressionKind.FunctionCall;} }
		/// <summary>
		/// Lists the function first and then each argument in order. A null parameter list gives
		/// just the function.
		/// </summary>
		protected override IEnumerable GetOperands
		{
			get
			{
				ArrayList exps = new ArrayList();
				exps.Add(((SciFunctionCallExpression)this).Function);
				SciExpressionList paramsList = AsSciFunctionCallExpression.ParameterList;
				if(paramsList!=null)
				{
					foreach(SciExpression exp in paramsList.Expressions)
					{
						exps.Add(exp);
					}
				}

				return exps;
			}
		}
		
		public override SciType Type
		{
			get{
				//Functional Call Expression type is the return type of the function.
				if (null != this._type) return this._type;
				// If the function expression's type references a delegate element, the call's type
				// becomes that delegate's ReturnType. Otherwise the function expression's own
				// type, stored just below, is kept.
				SciExpression expr = AsSciFunctionCallExpression.Function;
				if(expr==null) return null;
				SciType exprType = expr.Type;
				this._type = exprType;
				if(exprType!=null)
				{
					// exprType must be a SciReference here, since the cast is unconditional.
					SciElement refElem = ((SciReference)exprType).ReferencedElement;
					if(exprType!=null && refElem!=null && SciElementKind.Delegate==refElem.Kind)
					{
						this._type = ((SciDelegate)refElem).ReturnType;
					}
				}
				return this._type;
			}
		}
		#endregion - SciExpression overrides -

		private SciFunctionCallExpression AsSciFunctionCallExpression{ get{return this;}}

		#region - SciFunctionCallExpression delegates -
		#region public methods

		/// <summary>
		/// The Java-facing accessors forward to the .NET interface members and cast the results.
		/// </summary>
		com.elrevia.tg.sci.SciExpressionList com.elrevia.tg.sci.SciFunctionCallExpression.getParameterList()
		{
			return (com.elrevia.tg.sci.SciExpressionList)AsSciFunctionCallExpression.ParameterList;
		}

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciFunctionCallExpression.getFunction()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciFunctionCallExpression.Function;
		}
		#endregion
		#endregion - SciFunctionCallExpression delegates -
	}
}
