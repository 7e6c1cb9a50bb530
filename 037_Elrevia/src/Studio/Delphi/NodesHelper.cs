/*
 * Converts the Delphi compiler's parse nodes, symbols and types into the neutral shapes that the
 * studio side works with, behind the INodeHelper interface. Expression and statement nodes are
 * dispatched on their node kind to the matching method of a caller-supplied factory, and their
 * child nodes are handed over unconverted. Enumerate methods walk node lists, linked statement
 * chains, left-nested comma trees and except clauses, and pass each item to a visitor delegate.
 * Symbol and type queries map compiler enums onto the Delphi* enums and build name strings: full
 * names, signatures and generic names. A small case-insensitive table swaps some system type names
 * for .NET names, and the only other shared state is the project symbol manager given at
 * construction.
 */
namespace Elrevia.Studio.Delphi
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml.Serialization;
	using System.Reflection;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Studio.Delphi.STAPI;
	
	/// <summary>
	/// Stateless apart from the symbol manager, so one instance can serve any number of conversions
	/// of nodes from that project.
	/// </summary>
	public class NodesHelper : INodeHelper
	{
		/// <summary>
		/// Supplies node text, the system unit, the project's used units, file names and required
		/// projects for the queries below.
		/// </summary>
		private DelphiProjectSymbolManager projectSymbolManager;
		
		internal
		NodesHelper(DelphiProjectSymbolManager projectSymbolManager)
		{
			this.projectSymbolManager = projectSymbolManager;
		}
		
		public int GetStartLoc(IDelphiNode node)
		{
			// The node must be the compiler's Node type; the location is read straight from its
			// field.
			return (node as Node).startLoc;
		}

		public int GetEndLoc(IDelphiNode node)
		{
			return (node as Node).endLoc;
		}

		public string GetNodeText(IDelphiNode node)
		{
			if (node == null)
				return string.Empty;

			// The symbol manager can return null for a node with no text, and that null is turned
			// into an empty string so callers never get null back.
			string name = projectSymbolManager.TextForNode((Node)node);
			if (name == null)
				return string.Empty;

			return name;
		}
    
		public void EnumerateCompoundStatement(IDelphiNode compoundNode, DelphiNodesVisitor visitor)
		{
			// A node that is not a CompoundStatement is not rejected: it is treated as the
			// statement list itself and handed to EnumerateNestedStatements.
			CompoundStatement compound = compoundNode as CompoundStatement;
			if (compound == null)
			{
				EnumerateNestedStatements(compoundNode, visitor);
				return;
			}
			Statement nestingStatements = compound.statementList;
			EnumerateNestedStatements(nestingStatements, visitor);
		}

		/// <summary>
		/// Accepts two shapes: a NodeList, whose items are each visited as a Statement, or the head
		/// of a singly linked chain followed through next. A null head fails the NodeList test,
		/// casts to null and visits nothing.
		/// </summary>
		public void EnumerateNestedStatements(IDelphiNode statements, DelphiNodesVisitor visitor)
		{
			if (statements is NodeList)
			{
				foreach (Statement statement in (NodeList)statements)
					visitor(statement);
			}
			else
			{
				for (Statement statement = (Statement)statements; statement != null; statement = statement.next)
					visitor(statement);
			}
		}
    
		/// <summary>
		/// The visitor receives each parameter's name node, not the FormalParamNode. Null input, a
		/// null visitor or any node that is not FormalParameters is silently ignored.
		/// </summary>
		public void EnumerateParameters(IDelphiNode paramsNode, DelphiNodesVisitor visitor)
		{
			if (paramsNode == null)
				return;
				
			if (visitor == null)
				return;
				
			if (!(paramsNode is FormalParameters))
				return;
				
			foreach (FormalParamNode param in (FormalParameters)paramsNode)
				visitor(param.name);
		}

		/// <summary>
		/// Comma lists are left-nested BinaryOp nodes. Recursing into left before visiting right
		/// yields source order: for Comma(Comma(a,b),c) the calls visit a, then b, then c. A single
		/// non-comma node is visited on its own.
		/// </summary>
		public void EnumerateCommaSeparatedNodesLR(IDelphiNode commaOrNode, DelphiNodesVisitor visitor)
		{
			if (visitor == null)
				return;
			
			if (commaOrNode == null)
				return;
			
			Node node = (Node)commaOrNode;
			if (Node.Kind.Comma != node.kind)
			{
				visitor(commaOrNode);
				return;
			}
			
			BinaryOp comma = (BinaryOp)node;
			
			EnumerateCommaSeparatedNodesLR(comma.left, visitor);
			
			visitor(comma.right);
		}

		public void GetCaseSelector(IDelphiNode caseSelector, out System.Collections.IEnumerable labels, out IDelphiNode stmt)
		{
			// The node must be a CaseSelector; the cast throws InvalidCastException for anything
			// else.
			CaseSelector selector = (CaseSelector)caseSelector;
			labels = selector.labels;
			stmt = selector.statement;
		}
    
		private Object ThisReferenceExpression()
		{
			return null;
		}
    
		/// <summary>
		/// Core expression dispatcher behind ConvertExpressionNode. A null node gives null, and so
		/// does any kind with no case here, ClassOf, Assign, or an Unresolved or Dot node whose
		/// symbol is missing or of an unlisted kind. ConstExpr recurses; most other cases hand
		/// child nodes to the factory unconverted.
		/// </summary>
		private Object InternalConvertExpression(IDelphiNode expressionNode, IDelphiExpressionFactory factory, Object data)
		{
			Node node = (Node)expressionNode;
			if (node == null)
			    return null;
			    
			Object result = null;
			switch (node.kind)
			{
				case Node.Kind.Paren:
					{
						BinaryOp op = (BinaryOp)node;
						// A parenthesised node takes one of three shapes: a comma list inside the
						// parentheses becomes an array initializer, a NodeList becomes a struct
						// initializer, and anything else is a plain parenthesised expression.
						if (op.left != null && op.left.kind == Node.Kind.Comma)
						{
							ArrayList exprs = new ArrayList();
							Node tmp = op.left;
							// Walks the left spine and collects right operands, then reverses. For
							// (a, b, c) the tree is Comma(Comma(a,b),c): the loop adds c, then b,
							// leaves tmp at a, adds a, giving [c,b,a], which Reverse turns into
							// [a,b,c].
							while (tmp.kind == Node.Kind.Comma) 
							{
								exprs.Add(((BinaryOp)tmp).right);
								tmp = ((BinaryOp)tmp).left;
							}

							exprs.Add(tmp);
							exprs.Reverse();
							return factory.CreateArrayInitializer(expressionNode, exprs, data);
						}
						else if (op.left != null && op.left.kind == Node.Kind.List)
						{
							return factory.CreateStructInitializer(expressionNode, (NodeList)op.left, data);
						}
							
						return factory.CreateExpressionParenthesis(expressionNode, op.left, data);
					}
				case Node.Kind.Unresolved:
					{
						// An identifier is classified by the kind of its resolved symbol; without
						// a symbol the case leaves result null.
						Unresolved ir = (Unresolved)node;
						String name = ir.name;
						Symbol sym = ir.symbol;
						if (sym != null)
						{
							ProcedureType proctype;
							switch (sym.Kind)
							{
								case SymKind.SY_COMPILER:
									result = factory.CreateExpressionReferenceField(expressionNode, null, ir, name, data);
									break;
								case SymKind.SY_TYPE:
								case SymKind.SY_PARAMTYPE:
									result = factory.CreateExpressionReferenceType(expressionNode, expressionNode, data);
									break;
								case SymKind.SY_CONST:
								case SymKind.SY_RESSTRING:
									// The False and True constants are recognised by full name,
									// with and without the Elrevia.Delphi prefix, and become bool
									// literals. Every other constant or resource string is
									// referenced like a variable.
									if (sym.FullName == "Elrevia.Delphi.System.False" || sym.FullName == "System.False")
										result = factory.CreateExpressionLiteralBool(expressionNode, false, data);
									else if (sym.FullName == "Elrevia.Delphi.System.True" || sym.FullName == "System.True")
										result = factory.CreateExpressionLiteralBool(expressionNode, true, data);
									else
										result = factory.createExpressionReferenceVar(expressionNode, name, data);

									break;
								case SymKind.SY_VAR:
									result = factory.createExpressionReferenceVar(expressionNode, name, data);
									break;
								case SymKind.SY_RESPTR:
								case SymKind.SY_ONVAR:
								case SymKind.SY_THREADVAR:
									// These three symbol kinds use the VarResult variant of the
									// variable reference instead of the plain one.
									result = factory.createExpressionReferenceVarResult(expressionNode, name, data);
									break;
								case SymKind.SY_FIELD:
									result = factory.CreateExpressionReferenceField(expressionNode, null, ir, name, data);
									break;
									
								case SymKind.SY_PAR:
								case SymKind.SY_VARPAR:
								case SymKind.SY_CONSTPAR:
								case SymKind.SY_OUTPAR:
									result = factory.CreateExpressionReferenceArgument(expressionNode, name, data);
									break;
								case SymKind.SY_PROPERTY:
									result = factory.CreateExpressionReferenceProperty(expressionNode, null, ir, name, data);
									break;
								case SymKind.SY_CONSTRUCTOR:
								case SymKind.SY_DESTRUCTOR:
									result = factory.CreateExpressionReferenceMethod(expressionNode, null, ir, name, data);
									break;
								case SymKind.SY_NAMESPACE:
									// node.symbol is the same symbol as sym here, so the namespace
									// is referenced by its full dotted name from
									// GetSymbolFullName.
									result = factory.CreateExpressionReferenceTypeFromName(expressionNode, GetSymbolFullName(node.symbol), data);
									break;
								case SymKind.SY_SELF:
									result = factory.CreateExpressionReferenceThis(expressionNode, data);
									break;
								case SymKind.SY_PROC:
								case SymKind.SY_FORWPROC:
								case SymKind.SY_EXTERNALPROC:
								case SymKind.SY_STANDARDPROC:
								case SymKind.SY_METHOD:
									// A routine whose procedure type carries PF_TYPEOF becomes a
									// typeof expression; every other routine becomes a method
									// reference with no qualifier.
									proctype = sym.SymType as ProcedureType;
									if (proctype != null && proctype.ContainsFlag(ProcFlags.PF_TYPEOF))
									{
										result = factory.CreateExpressionTypeOf(expressionNode, data);
									}
									else
									{
										result = factory.CreateExpressionReferenceMethod(expressionNode, null, ir, name, data);
									}
									break;
							}
						}
						break;
					}
				case Node.Kind.Literal:
					{
						Literal lit = (Literal)node;
						Object value = lit.value;
						result = factory.CreateExpressionLiteral(expressionNode, value, data);
						break;
					}
				case Node.Kind.Self:
					result = factory.CreateExpressionReferenceThis(expressionNode, data);
					break;
				case Node.Kind.Inherited:
					// The Inherited node is read as a BinaryOp, and its left operand is passed as
					// the inherited member being called.
					result = factory.CreateExpressionInheritedFunctionCall(expressionNode, (IDelphiNode)((BinaryOp)expressionNode).left, data);
					break;
				case Node.Kind.Type:
					{
						TypeRef tr = (TypeRef)node;
						// A TypeRef whose type did not resolve falls back to a reference to
						// System.Object instead of giving null.
						if (tr.type != null)
						{
							result = factory.CreateExpressionReferenceTypeFromName(expressionNode, GetSymbolFullName(tr.symbol), data);
						}
						else
						{
							result = factory.CreateExpressionReferenceTypeFromName(expressionNode, "System.Object", data);
						}
						
						break;
					}
				case Node.Kind.TypeType:
					{
						TypeTypeNode tr = (TypeTypeNode)node;
						result = factory.CreateExpressionReferenceType(expressionNode, tr.typeDecl, data);
					}
					
					break;
				case Node.Kind.BasicType:
					{
						BasicTypeNode btn = (BasicTypeNode)node;
						result = factory.CreateExpressionReferenceType(expressionNode, btn.typeDecl, data);
					}
					break;
				case Node.Kind.ClassOf:
					return null;
				case Node.Kind.AddressOf:
					{
						BinaryOp op = (BinaryOp)node;
						result = factory.CreateExpressionUnary(expressionNode, DelphiNodeKind.AddressOf, op.left, data);
					}
					break;
				case Node.Kind.PositiveOf:
					{
						BinaryOp op = (BinaryOp)node;
						result = factory.CreateExpressionUnary(expressionNode, DelphiNodeKind.PositiveOf, op.left, data);
					}
					break;
				case Node.Kind.NegativeOf:
					{
						BinaryOp op = (BinaryOp)node;

						// A missing operand or one that is an Error node gives null, so no unary
						// minus is built over a parse error.
						if (op.left != null && op.left.kind != Node.Kind.Error)
						{
							result = factory.CreateExpressionUnary(expressionNode, DelphiNodeKind.NegativeOf, op.left, data);
						}
						else
						{
							return null;
						}
							
						break;
					}
				case Node.Kind.Not:
				case Node.Kind.Deref:
					{
						// Not and Deref share one path; GetNodeKind turns the node's kind into
						// DelphiNodeKind.Not or DelphiNodeKind.Deref for the factory.
						if (!(node is BinaryOp))
							return null;
						
						BinaryOp op = (BinaryOp)node;
						result = factory.CreateExpressionUnary(expressionNode, GetNodeKind(node), op.left, data);
					}
					break;
				case Node.Kind.Cast:
					{
						BinaryOp binary = (BinaryOp)node;
						result = factory.CreateExpressionCast(expressionNode, binary.left, binary.right, data);
					}
					break;
				case Node.Kind.As:
					{
						BinaryOp binary = (BinaryOp)node;
						// As passes its operands in the reverse order of Cast, so the factory
						// receives them in the same positions as for a cast.
						result = factory.CreateExpressionCast(expressionNode, binary.right, binary.left, data);
					}
					break;
				case Node.Kind.Call:
					{
						result = MethodFromNode((BinaryOp)node, factory, data);
					}
					break;
				// All these operators share one factory call; the operator itself is not passed
				// separately and can only be read from the node.
				case Node.Kind.Add:
				case Node.Kind.Subtract:
				case Node.Kind.Multiply:
				case Node.Kind.Divide:
				case Node.Kind.Div:
				case Node.Kind.Mod:
				case Node.Kind.Shl:
				case Node.Kind.Shr:
				case Node.Kind.GT:
				case Node.Kind.LT:
				case Node.Kind.LE:
				case Node.Kind.GE:
				case Node.Kind.Is:
				case Node.Kind.EQ:
				case Node.Kind.NE:
				case Node.Kind.And:
				case Node.Kind.Or:
				case Node.Kind.Xor:
				case Node.Kind.In:
					{
						BinaryOp binary = (BinaryOp)node;
						result = factory.CreateExpressionBinaryOperator(expressionNode, binary.left, binary.right, data);
						break;
					}
				case Node.Kind.Assign:
					// Assignments are converted only by ConvertExpressionNode; reaching one here
					// gives null.
					return null;
				case Node.Kind.Dot:
					{
						BinaryOp dot = (BinaryOp)node;
						Node left = dot.left;
						Unresolved right = (Unresolved)dot.right;
						// Assumes the right side of a dot is Unresolved. A missing symbol or a
						// symbol kind not listed here leaves the result null.
						if (right.symbol == null)
							break;
						switch (right.symbol.Kind)
						{
							case SymKind.SY_VAR:
							case SymKind.SY_RESPTR:
							case SymKind.SY_CONST:
							case SymKind.SY_FIELD:
								result = factory.CreateExpressionReferenceField(expressionNode, left, right, right.name, data);
								break;
							case SymKind.SY_PROPERTY:
								result = factory.CreateExpressionReferenceProperty(expressionNode, left, right, right.name, data);
								break;
							case SymKind.SY_METHOD:
							case SymKind.SY_DESTRUCTOR:
								result = factory.CreateExpressionReferenceMethod(expressionNode, left, right, right.name, data);
								break;
							case SymKind.SY_CONSTRUCTOR:
								// A constructor named after a dot with no call around it is a
								// creation expression with no parameter node, and the dot node
								// serves as both the node and the access node.
								result = CreationExpressionFromNode(node, node, left, right, null, factory, data);
								break;
							case SymKind.SY_PROC:
							case SymKind.SY_FORWPROC:
							case SymKind.SY_EXTERNALPROC:
							case SymKind.SY_STANDARDPROC:
								result = factory.CreateExpressionReferenceMethod(expressionNode, left, right, right.name, data);
								break;
							case SymKind.SY_TYPE:
								{
									result = factory.CreateExpressionReferenceTypeFromName(expressionNode, GetSymbolFullName(right.symbol), data);
								}
								break;
						}
						break;
					}
				// For an indexed property the left side is a call whose type is a procedure type
				// with PF_PROPERTY. That call is unwrapped to its own left node and isProperty is
				// set, so the factory sees the property rather than a call to it.
				case Node.Kind.Index:
					{
						BinaryOp op = (BinaryOp)node;
						Node indexer = op.left;
						SymType idt = op.left.type;
						bool isProperty = false;
						if (idt != null && idt.Form == TypeForm.TF_PROCEDURE)
						{
							ProcedureType proc = (ProcedureType)idt;
							if (proc.ContainsFlag(ProcFlags.PF_PROPERTY) && Node.Kind.Call == indexer.kind)
							{
								indexer = ((BinaryOp)indexer).left;
								isProperty = true;
							}
						}
							
						result = factory.CreateExpressionIndexer(expressionNode, indexer, op.right, isProperty, data);
						break;
					}
				case Node.Kind.SetOrArray:
					{
						// Elements use the same left-nested comma shape as a parenthesised list,
						// but a null element list is allowed: an empty set gives an empty list,
						// and the Reverse is then a no-op.
						Node n = ((SetOrArrayNode)node).elements;
						ArrayList exprs = new ArrayList();
						while (n != null && n.kind == Node.Kind.Comma) 
						{
							exprs.Add(((BinaryOp)n).right);
							n = ((BinaryOp)n).left;
						}
						
						if (n != null)
							exprs.Add(n);
							
						exprs.Reverse();
					
						return factory.CreateExpressionSetOrArray(expressionNode, exprs, data);
					}
				case Node.Kind.SubRange:
					{
						return factory.CreateRangeExpression(expressionNode, ((BinaryOp)node).left, ((BinaryOp)node).right, data);
					}
				case Node.Kind.ConstExpr:
				{
					// ConstExpr is a wrapper; its inner node is converted recursively and the
					// result is returned without any extra wrapping.
					return InternalConvertExpression(((ConstExprNode)node).node, factory, data);
				}
				case Node.Kind.Const:
				{
					return factory.CreateStructFieldInitializer(expressionNode, ((ConstNode)node).name, ((ConstNode)node).value, data);
				}
			}
			return result;
		}
		
		/// <summary>
		/// When the type node's symbol has an ArrayType, an array creation is built from the
		/// element type and the parameter node, and the other nodes are not used. A missing type
		/// node or symbol, or any other type, gives an object creation that receives every node.
		/// </summary>
		private Object CreationExpressionFromNode(Node node, Node accessNode, Node typeNode, Node ctorNode, Node paramNode, IDelphiExpressionFactory factory, Object data)
		{
			Object result = null;
			if (typeNode != null && typeNode.symbol != null)
			{
				if (typeNode.symbol.SymType is ArrayType)
				{
					ArrayType arrayType = (ArrayType)typeNode.symbol.SymType;
					result = factory.CreateArrayCreationExpression(arrayType.ElementType, paramNode, data);
					return result;
				}
			}
				
			result = factory.CreateObjectCreationExpression(node, accessNode, typeNode, ctorNode, paramNode, data);
			return result;
		}
		
		private object CheckForTypeOf(Object functionCall)
		{
			// Returns its argument unchanged, so MethodFromNode's result is whatever the factory's
			// function call expression is.
			return functionCall;
		}

		
		/// <summary>
		/// The call's left operand is the callee. For obj.Foo(1), reference is obj and name is Foo;
		/// for Foo(1), reference stays null. A dotted constructor returns a creation expression
		/// with op.right as its parameters and is not wrapped in a function call.
		/// </summary>
		private Object MethodFromNode(BinaryOp op, IDelphiExpressionFactory factory, Object data)
		{
			Node name = op.left;
			Node reference = null;
			Object result = null;
			
			if (name.kind == Node.Kind.Dot)
			{
				BinaryOp dotOp = (BinaryOp)name;

				reference = dotOp.left;
				name = dotOp.right;
				if (name.kind == Node.Kind.Unresolved && name.symbol != null && name.symbol.Kind == SymKind.SY_CONSTRUCTOR)
				{
					return CreationExpressionFromNode(op, dotOp, dotOp.left, name, op.right, factory, data);
				}

				result = factory.CreateMemberAccessExpression(op.left, reference, name, Node.NameOf(name), data);
			}

			// The member access is built only for dotted callees; if it is not built or the
			// factory returns null for it, a method reference is used instead.
			if (result == null)
			{
				result = factory.CreateExpressionReferenceMethod(op.left, reference, name, Node.NameOf(name), data);
			}
			
			// The argument node op.right is passed unconverted, together with the callee object
			// built above.
			Object fc = factory.CreateFunctionCallExpression(op, result, op.right, data);
			
			return CheckForTypeOf(fc);
		}
		
		/// <summary>
		/// Public entry for expressions. Assignments are handled only here; the rest go through
		/// InternalConvertExpression.
		/// </summary>
		public object ConvertExpressionNode(IDelphiNode expressionNode, IDelphiExpressionFactory factory, object data)
		{
			if (expressionNode == null)
				return null;
			
			if (factory == null)
				return null;
			
			Node node = (Node)expressionNode;
			Object result = null;
			
			switch (node.kind)
			{
				case Node.Kind.Assign:
					{
						BinaryOp assign = (BinaryOp)node;
						result = factory.CreateExpressionAssign(expressionNode, assign.left, assign.right, data);
						return result;
					}
				case Node.Kind.Unresolved:
				case Node.Kind.Dot:
					{
						result = InternalConvertExpression(node, factory, data);
					}
					break;
				case Node.Kind.Call:
					{
						BinaryOp op = (BinaryOp)node;
						// A standard procedure whose type carries PF_EXIT gives null. The one
						// exception is an include or exclude procedure whose arguments form a
						// comma list, which is converted like any other call.
						if (op.type != null && op.type.Symbol != null && op.type.Symbol.Kind == SymKind.SY_STANDARDPROC)
						{
							ProcedureType pt = (ProcedureType)op.type;
							if (((!pt.ContainsFlag(ProcFlags.PF_INCLUDE) &&
								!pt.ContainsFlag(ProcFlags.PF_EXCLUDE)) || op.right == null || op.right.kind != Node.Kind.Comma))
							{
								if (pt.ContainsFlag(ProcFlags.PF_EXIT))
								{
									result = null;
									break;
								}
							}
						}
						
						result = InternalConvertExpression(node, factory, data);
						// When the factory classifies the converted result as a cast, the node it
						// came from is taken back, read as a BinaryOp, and converted again as a
						// method call through MethodFromNode.
						if (result != null && factory.IsCastExpression(result))
						{
							BinaryOp optmp = (BinaryOp)factory.GetNodeFromExpression(result);
							result = MethodFromNode(optmp, factory, data);
						}
						
						break;
					}
				default:
					result = InternalConvertExpression(expressionNode, factory, data);
					break;
			}
			
			return result;
		}

		/// <summary>
		/// Converts one unlabelled statement. labelsNodes is null or the labels collected by
		/// ConvertStatementNode, and it is passed to every factory call. A kind with no case here
		/// gives null.
		/// </summary>
		public object InternalConvertStatementNode(System.Collections.IEnumerable labelsNodes, IDelphiNode statementNode, IDelphiStatementFactory factory, object data)
		{
			if (statementNode == null)
				return null;
			
			if (factory == null)
				return null;
			
			Node node = (Node)statementNode;
			Object result = null;

			switch (node.kind)
			{
				case Node.Kind.Drop:
					{
						// Drop wraps an expression used as a statement.
						Node expression = ((Drop)node).expression;
						// Strips any number of parentheses, so ((Break)) reaches the Call node
						// underneath.
						while (expression.kind == Node.Kind.Paren)
						{
							expression = ((BinaryOp)expression).left;
							if (expression == null)
								break;
						}
						
						if (expression != null && expression.kind == Node.Kind.Call)
						{
							Unresolved unres = (((BinaryOp)expression).left as Unresolved);
							// Standard procedures named break, continue or exit are matched
							// case-insensitively. Break and continue share CreateStatementFlow,
							// with true meaning break, and exit becomes a return statement.
							if (unres != null && unres.symbol != null && unres.symbol.Kind == SymKind.SY_STANDARDPROC)
							{
								// The name node's end is stretched to the statement's end, so the
								// node handed to the factory spans the whole statement.
								unres.endLoc = node.endLoc;
								if (string.Compare(unres.name, "break", true) == 0)
								{
									result = factory.CreateStatementFlow(true, labelsNodes, (IDelphiNode)unres, data);
								}
								else if (string.Compare(unres.name, "continue", true) == 0)
								{
									result = factory.CreateStatementFlow(false, labelsNodes, (IDelphiNode)unres, data);
								}
								else if (string.Compare(unres.name, "exit", true) == 0)
								{
									result = factory.CreateStatementReturn(labelsNodes, (IDelphiNode)unres, data);
								}
								
								// If the factory returned null for one of these, control falls
								// through and the call is wrapped as an ordinary expression
								// statement.
								if (result != null)
									break;
							}
						}
						
						// The expression's end is stretched to the statement's end before it is
						// wrapped.
						expression.endLoc = node.endLoc;
						result = factory.CreateStatementExpression(labelsNodes, expression, data);
					}
					break;
				case Node.Kind.Goto:
				{
					Goto got = ((Goto)node);
					result = factory.CreateStatementGoto(labelsNodes, node, Node.NameOf(got.label), data);
					break;
				}
				case Node.Kind.Raise:
					{
						Raise raise = (Raise)node;
						result = factory.CreateStatementThrow(labelsNodes, node, raise.expression, data);
					}
					break;
				case Node.Kind.Compound:
					{
						CompoundStatement compound = (CompoundStatement)node;
						result = factory.CreateStatementCompound(labelsNodes, node, compound.statementList, data);
					}
					break;
				case Node.Kind.If:
					{
						If ifn = (If)node;
						result = factory.CreateStatementIf(labelsNodes, node, ifn.expression, ifn.thenPart, ifn.elsePart, data);
					}
					break;
				case Node.Kind.Repeat:
					{
						Repeat repeat = (Repeat)node;
						result = factory.CreateStatementIterationRepeat(labelsNodes,node, repeat.expression, repeat.statementList, data);
					}
					break;
				case Node.Kind.While:
					{
						While whilen = (While)node;
						result = factory.CreateStatementIterationWhile(labelsNodes,node, whilen.expression, whilen.statement, data);
					}
					break;
				case Node.Kind.For:
					{
						For forn = (For)node;
						IDelphiNode loopVar = forn.forSymbol;
						// For-in loops use the in-expression; any other kind uses the initializer
						// and terminator, with To picking the ascending form and every remaining
						// kind the Downto form.
						if (forn.forKind != For.ForKind.In)
						{
							IDelphiNode init = forn.initializer;
							IDelphiNode term = forn.terminator;
							if (forn.forKind == For.ForKind.To)
								result = factory.CreateStatementIterationForTo(labelsNodes,node, loopVar, init, term, forn.statement, data);
							else
								result = factory.CreateStatementIterationForDownto(labelsNodes, node, loopVar, init, term, forn.statement, data);
						}
						else
						{
							result = factory.CreateStatementIterationForIn(labelsNodes, node, loopVar, forn.inExpression, forn.statement, data);
						}
					}
					break;
				case Node.Kind.Try:
					{
						Try tryn = (Try)node;
						// Only the body and the finally statements are passed; except clauses are
						// reached separately through EnumerateCatchClauses.
						Statement trystmt = tryn.statements;
						Statement trylaststmt = tryn.finallyStatements;
						result = factory.CreateStatementTry(labelsNodes, node, trystmt, trylaststmt, data);
					}
					break;
				case Node.Kind.Case:
					{
						CaseStatement cs = (CaseStatement)node;
						result = factory.CreateStatementCase(labelsNodes, node, cs.expression, cs.caseSelectors, cs.elseStatementList, data);
					}
					break;
				case Node.Kind.With:
					{
						With with = (With)node;
						result = factory.CreateStatementWith(labelsNodes, node, with.expressionList, with.statement, data);
					}
					break;
			}
			
			return result;
		}

		/// <summary>
		/// Public entry for statements. Stacked labels are collected before the labelled statement
		/// is converted.
		/// </summary>
		public object ConvertStatementNode(IDelphiNode statementNode, IDelphiStatementFactory factory, object data)
		{
			if (statementNode == null)
				return null;
			
			if (factory == null)
				return null;
			
			Node node = (Node)statementNode;
			Object result = null;

			switch (node.kind)
			{
				case Node.Kind.Labeled:
				{
					Labeled labeled = (Labeled)node;
					ArrayList labels = new ArrayList();
					if (labeled.statement != null)
					{
						// Follows nested Labeled nodes: for L1: L2: x := 1 the chain is
						// Labeled(L1, Labeled(L2, stmt)), giving labels [L1, L2], and stmt is
						// converted with them. Null labels are skipped. A Labeled node with no
						// statement, or a chain ending in null, gives null.
						Node n = node;
						do
						{
							Node label = ((Labeled)n).label;
							if (label != null)
							{
								labels.Add(label);
							}
						
							n = ((Labeled)n).statement;
						} while (n != null && n is Labeled);
						
						if (n != null)
						{
							result = InternalConvertStatementNode(labels, n, factory, data);
						}
					}
					
					break;
				}
				default:
					// Unlabelled statements are converted with a null label list.
					result = InternalConvertStatementNode(null, statementNode, factory, data);
					break;
			}
			
			return result;
		}
		
		/// <summary>
		/// The first except item decides the shape. When it is an On handler, every item is treated
		/// as an OnStatement. Otherwise the whole list is a bare except block, passed as both the
		/// clause and its body. A null or empty list visits nothing.
		/// </summary>
		public void EnumerateCatchClauses(IDelphiNode node, DelphiCatchClauseVisitor visitor)
		{
			Try tryn = (Try)node;
			if (tryn == null)
				return;
				
			if (visitor == null)
				return;
			
			if (tryn.exceptClause != null && tryn.exceptClause.Count > 0)
			{
				Node n = ((NodeList)tryn.exceptClause)[0];
				if (n.kind == Node.Kind.On)
				{
					for (int i = 0; i < tryn.exceptClause.Count; i++)
					{
						OnStatement ocatch = (OnStatement)tryn.exceptClause[i];
						// A handler with a declaration passes its variable name, variable node,
						// type name and declaration. A handler without one passes only its
						// statement, with nulls for the rest.
						if (ocatch.declaration != null)
						{
							Node typeName = ocatch.declaration.typeName;
							Node varNode = ocatch.declaration.name;
							String varName = null;
							if (varNode != null)
							{
								varName = Node.NameOf(varNode);
							}
							visitor(ocatch, varName, varNode, typeName, ocatch.declaration, ocatch.statement);
						}
						else
						{
							visitor(ocatch, null, null, null, null, ocatch.statement);
						}
					}
				}
				else
				{
					visitor(tryn.exceptClause, null, null, null, null, tryn.exceptClause);
				}
			}
		}

		/// <summary>
		/// Maps the operator and a few statement kinds to the neutral enum. Every other kind, and
		/// any node that is not a compiler Node, gives Unknown.
		/// </summary>
		public DelphiNodeKind GetNodeKind(IDelphiNode node)
		{
			Node n = node as Node;
			if (n == null)
				return DelphiNodeKind.Unknown;
				
			switch (n.kind)
			{
				case Node.Kind.Assign:
					return DelphiNodeKind.Assign;
				case Node.Kind.Goto:
					return DelphiNodeKind.Goto;
				case Node.Kind.PositiveOf:
					return DelphiNodeKind.PositiveOf;
				case Node.Kind.NegativeOf:
					return DelphiNodeKind.NegativeOf;
				case Node.Kind.Not:
					return DelphiNodeKind.Not;
				case Node.Kind.Deref:
					return DelphiNodeKind.Deref;
				case Node.Kind.Add:
					return DelphiNodeKind.Add;
				case Node.Kind.Subtract:
					return DelphiNodeKind.Subtract;
				case Node.Kind.Multiply:
					return DelphiNodeKind.Multiply;
				case Node.Kind.Divide:
					return DelphiNodeKind.Divide;
				case Node.Kind.Div:
					return DelphiNodeKind.Div;
				case Node.Kind.Mod:
					return DelphiNodeKind.Mod;
				case Node.Kind.GT:
					return DelphiNodeKind.GT;
				case Node.Kind.LT:
					return DelphiNodeKind.LT;
				case Node.Kind.LE:
					return DelphiNodeKind.LE;
				case Node.Kind.GE:
					return DelphiNodeKind.GE;
				case Node.Kind.EQ:
					return DelphiNodeKind.EQ;
				case Node.Kind.NE:
					return DelphiNodeKind.NE;
				case Node.Kind.And:
					return DelphiNodeKind.And;
				case Node.Kind.Or:
					return DelphiNodeKind.Or;
				case Node.Kind.Xor:
					return DelphiNodeKind.Xor;
				case Node.Kind.In:
					return DelphiNodeKind.In;
				case Node.Kind.Shl:
					return DelphiNodeKind.Shl;
				case Node.Kind.Shr:
					return DelphiNodeKind.Shr;
				case Node.Kind.Is:
					return DelphiNodeKind.Is;
				case Node.Kind.As:
					return DelphiNodeKind.As;
				case Node.Kind.Cast:
					return DelphiNodeKind.Cast;
				case Node.Kind.Index:
					return DelphiNodeKind.Index;
				case Node.Kind.AddressOf:
					return DelphiNodeKind.AddressOf;
			}
			return DelphiNodeKind.Unknown;
		}
		
		/// <summary>
		/// Builds a table keyed by unit name in three ordered steps. First, valid compiler units
		/// used by this project are added. Second, any entry whose key equals one of the project's
		/// file names is removed. Third, valid source units from required projects are added,
		/// overwriting same-named entries. Because removal runs before the third step,
		/// required-project units are never removed by file name.
		/// </summary>
		public Hashtable GetUnitList()
		{
			Hashtable result = new Hashtable();
			SystemUnit su = ((IProjectInformation)projectSymbolManager).SystemUnit;
			foreach (Unit u in projectSymbolManager.ProjectUnitsUsed)
			{
				CompilerUnitType cut = u as CompilerUnitType;
				if (cut != null)
				{
					String name = u.Name;
					if (cut.Valid)
						result[name] = cut;
				}
			}
			
			foreach (String s in projectSymbolManager.FileNames)
			{
				if (result.ContainsKey(s))
					result.Remove(s);
			}
			
			foreach (DelphiProjectSymbolManager dpsm in projectSymbolManager.RequiredProjects)
			{
				foreach (Unit u in dpsm.ProjectUnitsUsed)
				{
					SourceUnitType sut = u as SourceUnitType;
					if (sut != null)
					{
						String name = u.Name;
						if (sut.Valid)
							result[name] = sut;
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Lists an aggregate's members: the system unit's special symbols first, then the child
		/// symbols, then every further overload appended at the end. Null is returned for a
		/// non-aggregate, for an empty result, and when any exception is thrown.
		/// </summary>
		IEnumerable INodeHelper.EnumerateAggregateChilds(IDelphiSymType aggr)
		{
			try
			{
				AggregateType at = aggr as AggregateType;
				if (at == null)
					return null;
				
				try
				{
					// Any exception thrown by this FindSymbol call is ignored, so the listing
					// still runs.
					at.FindSymbol(null);
				}
				catch
				{
				}
				ArrayList result = new ArrayList();
				if (at is SystemUnit)
				{
					result.AddRange(((SystemUnit)at).SpecialSymbolsList);
				}
				
				if (at.childSymbols != null)
					result.AddRange(at.childSymbols.Values);
				// The count is taken before the loop, so overloads appended during it are not
				// scanned again. For Foo with two more overloads, the list ends with Foo's second
				// and third overloads after all original members.
				int count = result.Count;
				for (int i = 0; i < count; i++)
				{
					ProcedureType pt = ((Symbol)result[i]).SymType as ProcedureType;
					if (pt != null && pt.NextOverload != null)
					{
						Symbol next = pt.NextOverload;
						while (next != null)
						{
							result.Add(next);
							next = ((ProcedureType)next.SymType).NextOverload;
						}
					}
				}
				if (result.Count > 0)
					return result;
			}
			catch
			{
			}
			return null;
		}

		DelphiTypeForm INodeHelper.GetTypeForm(IDelphiSymType type)
		{
			SymType symtype = type as SymType;
			if (symtype == null)
				return DelphiTypeForm.Unknown;
			
			return GetTypeForm(symtype.Form);
		}
		
		/// <summary>
		/// One-to-one mapping from compiler type forms to the neutral enum; any form without a case
		/// here gives Unknown.
		/// </summary>
		private DelphiTypeForm GetTypeForm(TypeForm form)
		{
			switch (form)
			{
				case TypeForm.TF_VOID:
					return DelphiTypeForm.Void;
				case TypeForm.TF_BOOL:
					return DelphiTypeForm.Boolean;
				case TypeForm.TF_CHAR:
					return DelphiTypeForm.Char;
				case TypeForm.TF_WCHAR:
					return DelphiTypeForm.WideChar;
				case TypeForm.TF_ENUM:
					return DelphiTypeForm.Enum;
				case TypeForm.TF_INT:
					return DelphiTypeForm.Int;
				case TypeForm.TF_POINTER:
					return DelphiTypeForm.Pointer;
				case TypeForm.TF_INSTANCE:
					return DelphiTypeForm.Instance;
				case TypeForm.TF_FRAGMENT:
					return DelphiTypeForm.Fragment;
				case TypeForm.TF_CLASSREF:
					return DelphiTypeForm.ClassReference;
				case TypeForm.TF_PROCEDURE:
					return DelphiTypeForm.Procedure;
				case TypeForm.TF_LONG:
					return DelphiTypeForm.Long;
				case TypeForm.TF_REAL:
					return DelphiTypeForm.Real;
				case TypeForm.TF_SET:
					return DelphiTypeForm.Set;
				case TypeForm.TF_STRING:
					return DelphiTypeForm.String;
				case TypeForm.TF_LSTRING:
					return DelphiTypeForm.Lstring;
				case TypeForm.TF_WSTRING:
					return DelphiTypeForm.Wstring;
				case TypeForm.TF_INTERFACE:
					return DelphiTypeForm.Interface;
				case TypeForm.TF_ARRAY:
					return DelphiTypeForm.Array;
				case TypeForm.TF_RECORD:
					return DelphiTypeForm.Record;
				case TypeForm.TF_OBJECT:
					return DelphiTypeForm.Object;
				case TypeForm.TF_VARIANT:
					return DelphiTypeForm.Variant;
				case TypeForm.TF_FILE:
					return DelphiTypeForm.File;
				case TypeForm.TF_TEXT:
					return DelphiTypeForm.Text;
				case TypeForm.TF_HELPER:
					return DelphiTypeForm.Helper;
				case TypeForm.TF_NAMESPACE:
					return DelphiTypeForm.Namespace;
			}
			return DelphiTypeForm.Unknown;
		}
		
		void INodeHelper.GetCompilerSymbolInfo(IDelphiSymbol sym, out IDelphiSymType type, out String name, out DelphiSymbolKind kind, out DelphiTypeForm form)
		{
			Symbol s = sym as Symbol;
			// Every out value is defaulted first, so a non-Symbol input returns empty name, null
			// type and Unknown kind and form.
			name = String.Empty;
			type = null;
			kind = DelphiSymbolKind.Unknown;
			form = DelphiTypeForm.Unknown;
			if (s == null)
				return;

			if (s.Kind == SymKind.SY_COMPILER)
			{
				// A compiler symbol is first looked up by name in its container's aggregate type,
				// or in its containing unit when it has no container. The lookup's return value is
				// not used.
				AggregateType at = s.Container != null ? s.Container.SymType as AggregateType : s.ContainingUnit;
				if (at != null)
				{
					at.FindSymbol(s.Name);
				}
			}
			kind = GetSymbolKind(s);
			type = s.SymType;
			if (type != null)
				form = GetTypeForm(s.SymType.Form);

			// For a generic compiler object type the name gains its type parameter list, as built
			// by convertTypeInstanceName.
			name = convertTypeInstanceName(s.Name, s.SymType);
		}
		
		void INodeHelper.GetMethodInfo(IDelphiSymType meth, out IEnumerable parms, out IDelphiSymType rettype)
		{
			// A procedure type gives its result type and parameters. Any other type is reported as
			// its own return type with no parameters, and a non-type gives null for both.
			ProcedureType pt = meth as ProcedureType;
			if (pt != null)
			{
				rettype = pt.ResultType;
				parms = pt.Parameters;
				return;
			}
			
			SymType st = meth as SymType;
			if (st != null)
			{
				parms = null;
				rettype = st;
				return;
			}
			
			parms = null;
			rettype = null;
		}
		
		void INodeHelper.GetPropertyInfo(IDelphiSymbol prop, out bool canread, out bool canwrite)
		{
			Symbol ps = prop as Symbol;
			if (ps != null)
			{
				canread = (ps.Flags & SymFlags.SF_PROPERTY_CANREAD) == SymFlags.SF_PROPERTY_CANREAD;
				canwrite = (ps.Flags & SymFlags.SF_PROPERTY_CANWRITE) == SymFlags.SF_PROPERTY_CANWRITE;
				return;
			}
			canread = canwrite = false;		
		}
		
		void INodeHelper.GetParameterInfo(IDelphiSymbol param, out String name, out IDelphiSymType type, out DelphiSymFlags flags)
		{
			Symbol s = param as Symbol;
			if (s != null)
			{
				name = s.Name;
				type = s.SymType;
				
				// A parameter whose type has the void form is reported with the system unit's
				// StdPointer type instead.
				if (((SymType)type).Form == TypeForm.TF_VOID)
				{
					type = ((IProjectInformation)projectSymbolManager).SystemUnit.StdPointer;
				}
				
				// var, const and out parameters map to Ref, Const and Out; every other kind maps
				// to Value.
				switch (s.Kind)
				{
					case SymKind.SY_VARPAR:
						flags = DelphiSymFlags.Ref;
						break;
					case SymKind.SY_CONSTPAR:
						flags = DelphiSymFlags.Const;
						break;
					case SymKind.SY_OUTPAR:
						flags = DelphiSymFlags.Out;
						break;
					default:
						flags = DelphiSymFlags.Value;
						break;
				}
				return;
			}
			
			name = string.Empty;
			flags = DelphiSymFlags.Value;
			type = null;
		}
		
		/// <summary>
		/// Open arrays, whose names start with "$", give their element type; pointers give the type
		/// they point to; sets give their base type. Named arrays and every other form give null.
		/// </summary>
		IDelphiSymType INodeHelper.GetBaseType(IDelphiSymType symtype)
		{
			SymType st = symtype as SymType;
			if (st == null)
				return null;
			
			switch (st.Form)
			{
				case TypeForm.TF_ARRAY:
					ArrayType at = (ArrayType)st;
					if (at.Name.StartsWith("$"))
						return at.ElementType;
					break;
				case TypeForm.TF_POINTER:
					PointerType pt = (PointerType)st;
					return pt.BaseType;
				case TypeForm.TF_SET:
					SetType svt = (SetType)st;
					return svt.BaseType;
			}
			return null;
		}
		
		string INodeHelper.GetTypeString(IDelphiSymType symtype)
		{
			SymType s = symtype as SymType;
			if (s == null)
				return null;
			
			// voidAsNULL is true, so a void type gives null here rather than an empty string.
			return convertType(s, true);
		}
		
		/// <summary>
		/// Never returns null: the ancestor comes first, and is left out for interfaces, followed
		/// by the interface list. A non-object type gives an empty list.
		/// </summary>
		IEnumerable INodeHelper.GetInheritances(IDelphiSymType type)
		{
			ObjectType objType = type as ObjectType;
			ArrayList list = new ArrayList();
			if (objType == null)
				return list;
				
			if (objType.Ancestor != null && objType.Form != TypeForm.TF_INTERFACE)
				list.Add(objType.Ancestor);

			ArrayList al = objType.InterfaceList;
			if (al != null)
			{
				list.AddRange(al);
			}

			return list;
		}
		
		IDelphiSymType INodeHelper.GetInteger()
		{
			return ((IProjectInformation)projectSymbolManager).SystemUnit.StdInt;
		}
		
		/// <summary>
		/// Returns the symbol the compiler resolved for the node, which may be null.
		/// </summary>
		public IDelphiSymbol SymbolFromNode(IDelphiNode node)
		{
			if (node == null)
				return null;
			
			Symbol s = ((Node)node).symbol;
			return s;
		}
		
		public DelphiSymbolKind GetSymbolKind(IDelphiSymbol symbol)
		{
			// A symbol flagged SF_ERROR is reported as Unknown whatever its kind.
			if (symbol == null || ((Symbol)symbol).ContainsFlag(SymFlags.SF_ERROR))
				return DelphiSymbolKind.Unknown;
				
			Symbol sym = (Symbol)symbol;
			switch (sym.Kind)
			{
				case SymKind.SY_VAR:
				case SymKind.SY_RESPTR:
					return DelphiSymbolKind.Variable;
				case SymKind.SY_PAR:
				case SymKind.SY_VARPAR:
				case SymKind.SY_CONSTPAR:
				case SymKind.SY_OUTPAR:
					return DelphiSymbolKind.Parameter;
				case SymKind.SY_ONVAR:
					return DelphiSymbolKind.Event;
				case SymKind.SY_SELF:
					return DelphiSymbolKind.This;
				case SymKind.SY_THREADVAR:
					return DelphiSymbolKind.ThreadVariable;
				case SymKind.SY_CONST:
					return DelphiSymbolKind.Constant;
				case SymKind.SY_FIELD:
					return DelphiSymbolKind.Field;
				case SymKind.SY_PROC:
				case SymKind.SY_FORWPROC:
				case SymKind.SY_EXTERNALPROC:
				case SymKind.SY_METHOD:
					return DelphiSymbolKind.Method;
				case SymKind.SY_STANDARDPROC:
					return DelphiSymbolKind.StandardProcedure;
				case SymKind.SY_CONSTRUCTOR:
					return DelphiSymbolKind.Constructor;
				case SymKind.SY_DESTRUCTOR:
					return DelphiSymbolKind.Destructor;
				case SymKind.SY_PROPERTY:
					return DelphiSymbolKind.Property;
				case SymKind.SY_TYPE:
					// A type counts as a system type only when it is declared directly in the
					// system unit and is the symbol that its own type points back to; another
					// symbol naming that type is reported as a plain Type.
					if (sym.Container != null && sym.Container.SymType is SystemUnit)
					{
						if (sym.SymType != null && sym.SymType.Symbol == sym)
							return DelphiSymbolKind.SystemType;
					}
					return DelphiSymbolKind.Type;
				case SymKind.SY_LABEL:
					return DelphiSymbolKind.Label;
				case SymKind.SY_NAMESPACE:
					return DelphiSymbolKind.Namespace;
				case SymKind.SY_RESSTRING:
					return DelphiSymbolKind.ResString;
				case SymKind.SY_COMPILER:
					return DelphiSymbolKind.Compiler;
			}
			return DelphiSymbolKind.Unknown;
		}
		
		/// <summary>
		/// The table uses a case-insensitive comparer, so the all-lowercase TObject key still
		/// matches the mixed-case full name.
		/// </summary>
		private static Hashtable fillHash()
		{
			Hashtable hash = new Hashtable(StringComparer.CurrentCultureIgnoreCase);
			hash["Elrevia.Delphi.System.Integer"] = "System.Int32";
			hash["Elrevia.Delphi.System.Cardinal"] = "System.UInt32";
			hash["Elrevia.Delphi.System.Byte"] = "System.Byte";
			hash["Elrevia.Delphi.System.Shortint"] = "System.SByte";
			hash["Elrevia.Delphi.System.Word"] = "System.UInt16";
			hash["Elrevia.Delphi.System.Smallint"] = "System.Int16";
			hash["Elrevia.Delphi.System.Int64"] = "System.Int64";
			hash["Elrevia.Delphi.System.UInt64"] = "System.UInt64";
			hash["Elrevia.Delphi.System.Char"] = "System.Char";
			hash["Elrevia.Delphi.System.Boolean"] = "System.Boolean";
			hash["Elrevia.Delphi.System.Single"] = "System.Single";
			hash["Elrevia.Delphi.System.Double"] = "System.Double";
			hash["Elrevia.Delphi.System.string"] = "System.String";
			hash["Elrevia.delphi.system.tobject"] = "System.Object";
			return hash;
		}
		
		/// <summary>
		/// Static, so one table is shared by every instance and every project.
		/// </summary>
		public static Hashtable type_hash = fillHash();
		
		private string convertThroughHash(string full)
		{
			// Names not in the table are returned unchanged.
			if (type_hash.ContainsKey(full))
				return (string)type_hash[full];
				
			return full;
		}
		
		/// <summary>
		/// Maps a compiler type to the string the tool side uses. Open arrays (compiler names
		/// starting with "$") become "ElementType[]", for example an open array of Integer gives
		/// "Elrevia.Delphi.System.Integer[]". Void gives null when voidAsNULL is set and an empty
		/// string otherwise. The default branch returns null for a type with no symbol.
		/// </summary>
		public static string convertType(SymType type, bool voidAsNULL)
		{
			switch (type.Form)
			{
				case TypeForm.TF_VOID:
					if (voidAsNULL)
						return null;
					else
						return "";
				case TypeForm.TF_ARRAY:
					ArrayType at = (ArrayType)type;
					if (at.Name.StartsWith("$"))
					{
						return convertType(at.ElementType, false) + "[]";
					}
					// dynamic arrays are named, so not handled here
					break;
				case TypeForm.TF_INSTANCE:
					// Instance types use the symbol's full name, with the type parameter list
					// added for generics.
					return convertTypeInstanceName(type.Symbol.FullName, type);
				default:
					if (type.Symbol != null)
						return type.Symbol.FullName;
					return null;
			}
			// Reached only for named arrays, which are referenced by their symbol's full name.
			return type.Symbol.FullName;
		}
		
		/// <summary>
		/// For a compiler object type with type parameters, a name already containing a backtick
		/// after its first character is returned unchanged. Otherwise any existing angle-bracket
		/// suffix is cut and rebuilt from the parameter names: "List&lt;X&gt;" with parameter T
		/// gives "List&lt;T&gt;". Every other type keeps its name.
		/// </summary>
		private static string convertTypeInstanceName(string tn, SymType type)
		{
			CompilerObjectType cot = type as CompilerObjectType;
			if (cot != null)
			{
				ArrayList at = cot.TypeParams;
				if (at != null && at.Count > 0)
				{
					int ix = tn.IndexOf('`');
					if (ix > 0)
					{
						return tn;
					}
					
					ix = tn.IndexOf('<');
					if (ix > 0)
						tn = tn.Substring(0, ix);
				
					StringBuilder sb = new StringBuilder();
					sb.Append(tn).Append("<");
					for (int i = 0; i < at.Count; i++)
					{
						if (i > 0)
						{
							sb.Append(",");
						}
						
						Symbol ts = (Symbol)at[i];
						sb.Append(ts.Name);
					}
					sb.Append(">");
					return sb.ToString();
				}
			}
			return tn;
		}
		
		/// <summary>
		/// Methods always get parentheses, so a routine with no parameters gives "()". Properties
		/// get "[...]" only when they are flagged SF_PROPERTY_WITH_PARAMS and have parameters, and
		/// an empty string otherwise. For (var a; b) the result is "(ref@T1,T2)", where T1 and T2
		/// are convertType strings.
		/// </summary>
		private string getSignature(Symbol s, bool property)
		{
			ProcedureType pt = s.SymType as ProcedureType;
			StringBuilder sb = new StringBuilder();
			
			if (!property)
				sb.Append("(");
			if (pt != null && pt.ParamCount > 0)
			{
				if (!property || s.ContainsFlag(SymFlags.SF_PROPERTY_WITH_PARAMS))
				{
					if (property)
						sb.Append("[");
						
					for (int i = 0; i < pt.ParamCount; i++)
					{
						Symbol param = pt.GetParam(i);
						if (i > 0)
						{
							sb.Append(",");
						}
						
						if (param.Kind == SymKind.SY_VARPAR)
							sb.Append("ref@");
						else if (param.Kind == SymKind.SY_OUTPAR)
							sb.Append("out@");
						
						// Void converts to an empty string here, not null; a null from convertType
						// falls back to the parameter's own full name.
						string param_name = convertType(param.SymType, false);
						if (param_name == null)
							param_name = param.FullName;
						sb.Append(param_name);
					}
				
					if (property)
						sb.Append("]");
				}
			}
			
			if (!property)
				sb.Append(")");
			return sb.ToString();
		}
		
		/// <summary>
		/// Constructors are named "#ctor" rather than by their declared name; kinds without a case
		/// here give the bare name.
		/// </summary>
		public string GetSymbolSignature(IDelphiSymbol symbol)
		{
			Symbol s = (Symbol)symbol;
			switch (s.Kind)
			{
				case SymKind.SY_PROC:
				case SymKind.SY_FORWPROC:
				case SymKind.SY_EXTERNALPROC:
				case SymKind.SY_STANDARDPROC:
				case SymKind.SY_METHOD:
				case SymKind.SY_DESTRUCTOR:
					return s.Name + getSignature(s, false);
				case SymKind.SY_CONSTRUCTOR:
					return "#ctor" + getSignature(s, false);
				case SymKind.SY_PROPERTY:
					return s.Name + getSignature(s, true);
				default:
					return s.Name;
			}
		}
		
		/// <summary>
		/// Walks outward through containers, prefixing ".name" plus any signature for each member.
		/// A type ends the walk by recursing on its container and passing the joined name through
		/// the type table. Self ends it with its type string, and event variables and standard
		/// procedures return their bare name, dropping the rest.
		/// </summary>
		public string GetSymbolFullName(IDelphiSymbol symbol)
		{
			string name = string.Empty;
			for (Symbol s = (Symbol)symbol; s != null; s = s.Container)
			{
				switch (s.Kind)
				{
					case SymKind.SY_SELF:
						return convertType(s.SymType, false) + name;
					case SymKind.SY_TYPE:
						{
							if (s.SymType != null)
							{
								if (s.SymType.Form == TypeForm.TF_RECORD || s.SymType.Form == TypeForm.TF_ENUM)
								{
									// An anonymous record or enum type, whose name starts with
									// "$", takes its name from a constant, variable or field in
									// the same container that has exactly this type.
									if (s.Name.StartsWith("$") && s.Container != null && s.Container.SymType != null && s.Container.SymType is AggregateType)
									{
										AggregateType at = (AggregateType)s.Container.SymType;
										foreach (Symbol ss in at.childSymbols.Values)
										{
											if (ss.Kind == SymKind.SY_CONST || ss.Kind == SymKind.SY_VAR || ss.Kind == SymKind.SY_RESPTR || ss.Kind == SymKind.SY_THREADVAR || ss.Kind == SymKind.SY_FIELD)
											{
												if (ss.SymType == s.SymType && ss.Container == s.Container)
												{
													return GetSymbolFullName(ss) + name;
												}
											}
										}
									}
								}
							}
							if (s.Container != null)
								return convertThroughHash(GetSymbolFullName(s.Container) + "." + s.Name) + name;
							return convertThroughHash(s.Name) + name;
						}
					case SymKind.SY_PROC:
					case SymKind.SY_FORWPROC:
					case SymKind.SY_EXTERNALPROC:
					case SymKind.SY_METHOD:
					case SymKind.SY_DESTRUCTOR:
						name = "." + s.Name + getSignature(s, false) + name;
						break;
					case SymKind.SY_CONSTRUCTOR:
						name = ".#ctor" + getSignature(s, false) + name;
						break;
					case SymKind.SY_ONVAR:
					case SymKind.SY_STANDARDPROC:
						return (s.Name);
					case SymKind.SY_PROPERTY:
						name = "." + s.Name + getSignature(s, true) + name;
						break;
					default:
						name = "." + s.Name + name;
						break;
				}
			}
			// With no type found on the way out, the leading dot is removed: method Foo in
			// container U gives "U.Foo()". An empty name gives null.
			if (name.Length != 0)
				return name.Substring(1);
			return null;
		}
		
		public string GetNodeType(IDelphiNode node)
		{
			// The node must have a type for a result; voidAsNULL is true, so void and untyped
			// nodes both give null.
			Node n = (Node)node;
			if (n.type != null)
				return convertType(n.type,true);
			return null;
		}
	}
}
