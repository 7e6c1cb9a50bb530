/*
 * Turns Delphi parse-tree nodes into SCI expression objects, with one factory method per
 * expression shape, each returning the new expression typed as object. Every method first narrows
 * the opaque data argument to an ExpressionCreationContext with an as-cast, so a missing or
 * wrongly typed context reaches the expression constructors as null instead of throwing. Most
 * methods pick a Delphi expression class and forward the node, the context and the child nodes to
 * it. The field, property and method reference methods also choose between a plain reference and a
 * member access. Function calls get a second pass that rewrites typeof and sizeof calls into
 * operator expressions, and a single shared instance is reached through Instance.
 */
using System;
using System.Collections;

using Elrevia;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;

using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Factories
{
	/// <summary>
	/// This factory uses the most exact sli interfaces
	/// </summary>
	internal class DelphiExpressionFactory : IDelphiExpressionFactory
	{
		/// <summary>
		/// Holds the shared factory once Instance has been read; it stays null until then.
		/// </summary>
		private static DelphiExpressionFactory instance;

		public static DelphiExpressionFactory Instance
		{
			get
			{
				// The factory is created on first access and every later read returns the same
				// object; the private constructor keeps other code from making more.
				if(instance == null) instance = new DelphiExpressionFactory();
				return instance;
			}
		}

		/// <summary>
		/// ctor is private as the instance is used
		/// </summary>
		private DelphiExpressionFactory()
		{
		}

		#region IDelphiExpressionFactory Implementation

		public bool IsCastExpression(object expr)
		{
			return false;
		}

		public IDelphiNode GetNodeFromExpression(object expr)
		{
			return null;
		}

		/// <summary>
		/// The left and right operand nodes are passed on unconverted; DelphiExpressionAssignment
		/// receives them as nodes alongside the assignment node.
		/// </summary>
		public object CreateExpressionAssign(IDelphiNode node, IDelphiNode leftOp, IDelphiNode rightOp, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionAssignment(node, context, leftOp, rightOp);

			return expr;
		}

		/// <summary>
		/// No node is passed to the new-expression here, so only the element type and the parameter
		/// node describe the array. Object creation below instead supplies the node and the access,
		/// type and constructor nodes.
		/// </summary>
		public object CreateArrayCreationExpression(IDelphiSymType arrayElementType, IDelphiNode paramNode, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionNew(null, context, arrayElementType, paramNode);
			return expr;
		}

		public object CreateObjectCreationExpression(IDelphiNode node, IDelphiNode accessNode, IDelphiNode typeNode, IDelphiNode ctorNode, IDelphiNode paramNode, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionNew(node, context, accessNode, typeNode, ctorNode, paramNode);
			return expr;
		}

		/// <summary>
		/// functionExpression is an already-built expression, unlike the node arguments elsewhere;
		/// if it is not a SciExpression, the call is built with a null callee.
		/// </summary>
		public object CreateFunctionCallExpression(IDelphiNode node, object functionExpression, IDelphiNode parametersNode, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			SciExpression left = functionExpression as SciExpression;
			expr = new DelphiExpressionFunctionCall(node, context, left, parametersNode);
			// The call may be swapped for a TypeId or SizeOf operator; for any other callee the
			// function-call expression itself is returned.
			expr = ProcessSpecialCalls(expr as SciFunctionCallExpression, node, context);
			
			return expr;
		}

		public object CreateArrayInitializer(IDelphiNode node, IEnumerable initlist, object data)
		{
			ExpressionCreationContext context = data as ExpressionCreationContext;
			return new DelphiExpressionArrayInit(node, context, initlist);
		}

		public object CreateStructInitializer(IDelphiNode node, IEnumerable initlist, object data)
		{
			ExpressionCreationContext context = data as ExpressionCreationContext;
			return new DelphiExpressionStructInit(node, context, initlist);
		}

		/// <summary>
		/// Reuses the generic operator expression with the StructFieldInitializer kind, treating
		/// the field name and its value as its two operand nodes.
		/// </summary>
		public object CreateStructFieldInitializer(IDelphiNode node, IDelphiNode name, IDelphiNode expr, object data)
		{
			ExpressionCreationContext context = data as ExpressionCreationContext;
			return new DelphiExpressionOperator(SciExpressionKind.StructFieldInitializer, node, context, name, expr);
		}

		public object CreateExpressionSetOrArray(IDelphiNode node, IEnumerable initlist, object data)
		{
			ExpressionCreationContext context = data as ExpressionCreationContext;
			return new DelphiExpressionSetOrArray(node, context, initlist);
		}

		/// <summary>
		/// Same pattern for a range such as 1..10: the left and right bounds become the two
		/// operands of a RangeExpression operator.
		/// </summary>
		public object CreateRangeExpression(IDelphiNode node, IDelphiNode left, IDelphiNode right, object data)
		{
			ExpressionCreationContext context = data as ExpressionCreationContext;
			return new DelphiExpressionOperator(SciExpressionKind.RangeExpression, node, context, left, right);
		}

		public object CreateExpressionParenthesis(IDelphiNode node, IDelphiNode innerExpression, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionParenthesis(node, context, innerExpression);
			
			return expr;
		}

		public object CreateMemberAccessExpression(IDelphiNode node, IDelphiNode objectExpression, IDelphiNode memberExpression, string methodName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionMemberAccess(node, context, objectExpression, memberExpression, methodName);
			return expr;
		}

		public object CreateExpressionReferenceType(IDelphiNode node, IDelphiNode nodesForTypeReference, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionType(node, context, nodesForTypeReference);
			return expr;
		}

		public object CreateExpressionReferenceTypeFromName(IDelphiNode node, string typeFullName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionType(node, context, typeFullName);
			return expr;
		}

		/// <summary>
		/// The three variable-style references share DelphiExpressionReference and differ only in
		/// the two trailing flags: (false, false) here, (true, false) for the result variant and
		/// (false, true) for arguments.
		/// </summary>
		public object createExpressionReferenceVar(IDelphiNode node, string varName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionReference(node, context, varName, false, false);
			return expr;
		}

		public object createExpressionReferenceVarResult(IDelphiNode node, string varName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionReference(node, context, varName, true, false);
			return expr;
		}

		public object CreateExpressionReferenceArgument(IDelphiNode node, string parameterName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionReference(node, context, parameterName, false, true);
			return expr;
		}
		
		/// <summary>
		/// With no target object the name is unqualified, so a bare reference built from the node
		/// alone is returned and fieldName is not used. With a target, a member access carrying
		/// fieldName is built. The property and method references below follow the same rule.
		/// </summary>
		public object CreateExpressionReferenceField(IDelphiNode node, IDelphiNode targetObjectExpressionNode, IDelphiNode memberExpression, string fieldName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			if(targetObjectExpressionNode == null)
			{
				expr = new DelphiExpressionReference(node, context);
			}
			else
			{
				expr = new DelphiExpressionMemberAccess(node, context, targetObjectExpressionNode, memberExpression, fieldName);
			}
			return expr;
		}

		public object CreateExpressionReferenceProperty(IDelphiNode node, IDelphiNode targetObjectExpressionNode, IDelphiNode memberExpression, string propertyName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			if(targetObjectExpressionNode == null)
			{
				expr = new DelphiExpressionReference(node, context);
			}
			else
			{
				expr = new DelphiExpressionMemberAccess(node, context, targetObjectExpressionNode, memberExpression, propertyName);
			}
			return expr;
		}
		
		public object CreateExpressionReferenceMethod(IDelphiNode node, IDelphiNode targetObjectExpressionNode, IDelphiNode memberExpression, string methodName, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			if(targetObjectExpressionNode == null)
			{
				expr = new DelphiExpressionReference(node, context);
			}
			else
			{
				expr = new DelphiExpressionMemberAccess(node, context, targetObjectExpressionNode, memberExpression, methodName);
			}
			return expr;
		}

		/// <summary>
		/// isPropertyAccess is handed to the array-access expression, so an indexed property and a
		/// plain array index share one expression class.
		/// </summary>
		public object CreateExpressionIndexer(IDelphiNode node, IDelphiNode targetExpression, IDelphiNode indicesExpression, bool isPropertyAccess, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionArrayAccess(node, context, targetExpression, indicesExpression, isPropertyAccess);
			return expr;
		}

		public object CreateExpressionInheritedFunctionCall(IDelphiNode node, IDelphiNode rightPart, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionFunctionCallInherited(node, context, rightPart);
			return expr;
		}

		/// <summary>
		/// This and Base use the same constructor and differ only in the reference kind passed.
		/// </summary>
		public object CreateExpressionReferenceThis(IDelphiNode node, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionReference(node, context, DelphiExpressionReference.DelphiReferenceKind.This);
			return expr;
		}

		public object CreateExpressionReferenceBase(IDelphiNode node, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionReference(node, context, DelphiExpressionReference.DelphiReferenceKind.Base);
			return expr;
		}

		public object CreateExpressionLiteralBool(IDelphiNode node, bool bValue, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionLiteral(node, context, bValue);
			return expr;
		}
		
		public object CreateExpressionLiteral(IDelphiNode node, object value, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionLiteral(node, context, value);
			return expr;
		}

		public object CreateExpressionTypeOf(IDelphiNode node, object data)
		{
			return null;
		}

		/// <summary>
		/// Only the node and a one-element operand array reach the operator expression; binary
		/// operators below use the same constructor with a two-element array of left and right
		/// operands.
		/// </summary>
		public object CreateExpressionUnary(IDelphiNode node, DelphiNodeKind kind, IDelphiNode operand, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionOperator(node, context, new IDelphiNode[] { operand });
			return expr;
		}

		public object CreateExpressionCast(IDelphiNode node, IDelphiNode nodesForTypeReference, IDelphiNode castWhatExpression, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionTypeCast(node, context, nodesForTypeReference, castWhatExpression);
			return expr;
		}

		public object CreateExpressionBinaryOperator(IDelphiNode node, IDelphiNode leftOperand, IDelphiNode rightOperand, object data)
		{
			SciExpression expr = null;
			ExpressionCreationContext context = data as ExpressionCreationContext;
			expr = new DelphiExpressionOperator(node, context, new IDelphiNode[] { leftOperand, rightOperand });
			return expr;
		}

		/// <summary>
		/// Rewrites calls to the built-in typeof and sizeof into operator expressions that keep the
		/// call's parameter list and type. The input comes back unchanged when the call, its callee
		/// or the callee's reference text is null, or when the callee is not a
		/// SciReferenceExpression, so a null call yields null.
		/// </summary>
		private SciExpression ProcessSpecialCalls(SciFunctionCallExpression functionCallExpression, IDelphiNode node, ExpressionCreationContext context)
		{
			if(functionCallExpression == null) return functionCallExpression;

			SciExpression function = functionCallExpression.Function;
			if(function == null) return functionCallExpression;

			if(!(function is SciReferenceExpression))
				return functionCallExpression;

			SciExpression result = functionCallExpression;
			// Only a callee that is a SciReferenceExpression reaches this point, and its written
			// reference text is what gets compared.
			String str = (function as SciReferenceExpression).ReferenceText;

			if(str == null) return result;
			// Lowercasing makes the match case-insensitive: SizeOf(x), SIZEOF(x) and sizeof(x) all
			// become a SizeOf operator.
			str = str.ToLower();

			// Any other name, for example Length, leaves result pointing at the original call.
			if(str.Equals("typeof"))
				result = new DelphiExpressionOperator(node, context,SciExpressionKind.TypeId, functionCallExpression.ParameterList, functionCallExpression.Type);
			else if(str.Equals("sizeof"))
				result = new DelphiExpressionOperator(node, context, SciExpressionKind.SizeOf, functionCallExpression.ParameterList, functionCallExpression.Type);

			return result;
		}
		#endregion
	}

}
