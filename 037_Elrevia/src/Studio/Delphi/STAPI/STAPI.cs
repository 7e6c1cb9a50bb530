// The Pascal symbol API (Elrevia.Studio.Delphi.STAPI): the interfaces through which the code model
// (060) reads the parser's tree and symbols (037), declared from their callers and implementers.
using System;
using System.Collections;

namespace Elrevia.Studio.Delphi.STAPI
{
	/// <summary>A node of the parser's syntax tree (037's Node).</summary>
	public interface IDelphiNode
	{
	}

	/// <summary>A symbol the parser or the compiler declared (037's Symbol).</summary>
	public interface IDelphiSymbol
	{
	}

	/// <summary>A type the parser or the compiler declared (037's SymType).</summary>
	public interface IDelphiSymType
	{
	}

	/// <summary>
	/// The callback that INodeHelper's EnumerateCompoundStatement, EnumerateNestedStatements and
	/// EnumerateCommaSeparatedNodesLR take. It returns void, so a visitor cannot stop the walk
	/// through its result and must gather whatever it finds in its own state.
	/// </summary>
	public delegate void DelphiNodesVisitor(IDelphiNode node);

	/// <summary>Visits an except handler: the "on" node, its variable's name and node, its type, its declaration and its statement.</summary>
	public delegate void DelphiCatchClauseVisitor(IDelphiNode catchClauseNode, string localName, IDelphiNode parameterNameNode, IDelphiNode parameterTypeNode, IDelphiNode onDecl, IDelphiNode statements);

	/// <summary>Numbered as 060's DeepSciHelper maps the values to expression kinds.</summary>
	public enum DelphiNodeKind
	{
		/// <summary>
		/// The values are implicit and count from Unknown as 0, so Assign is 1, Add 6, EQ 16 and
		/// Goto 29. Inserting or reordering a member shifts every value after it and breaks the
		/// mapping named in the summary.
		/// </summary>
		Unknown, Assign, PositiveOf, NegativeOf, Not, Deref, Add, Subtract, Multiply, Divide, Div,
		Mod, GT, LT, LE, GE, EQ, NE, And, Or, Xor, In, Shl, Shr, Is, As, Index, Cast, AddressOf,
		Goto
	}

	/// <summary>
	/// This is the kind of type that GetTypeForm and GetCompilerSymbolInfo report. Values are
	/// implicit: the plain names run from Unknown 0 to Namespace 26, and the tf names follow from
	/// tfVoid 27 to tfWString 38. So Void and tfVoid, or Array and tfArray, are different values,
	/// and a test against one never matches the other.
	/// </summary>
	public enum DelphiTypeForm
	{
		Unknown, Void, Boolean, Char, WideChar, Enum, Int, Pointer, Instance, Fragment, ClassReference,
		Procedure, Long, Real, Set, String, Lstring, Wstring, Interface, Array, Record, Object, Variant,
		File, Text, Helper, Namespace,
		tfVoid, tfArray, tfClass, tfDispInterface, tfException, tfInterface, tfLString, tfObject,
		tfRecord, tfReference, tfSet, tfWString
	}

	/// <summary>
	/// This is what GetSymbolKind and GetCompilerSymbolInfo report. Four sets of names share one
	/// implicit numbering from Unknown 0: the plain names end at Variable 18, and the SYMBOLKIND,
	/// dsk and sk names follow. So Field, dskField and skField are three different values that a
	/// comparison must list separately.
	/// </summary>
	public enum DelphiSymbolKind
	{
		Unknown, Compiler, Constant, Constructor, Destructor, Event, Field, Label, Method, Namespace,
		Parameter, Property, ResString, StandardProcedure, SystemType, This, ThreadVariable, Type,
		Variable,
		SYMBOLKIND_UNKNOWN, SYMBOLKIND_IDENTIFIER, SYMBOLKIND_PARAM, SYMBOLKIND_PARAMETER,
		SYMBOLKIND_PROPERTY, SYMBOLKIND_VARIABLE,
		dskClassProperty, dskConst, dskField, dskFunction, dskFunctionDecl, dskProperty,
		dskRecordField, dskThreadVar, dskUses, dskVariable,
		skClassField, skConstructor, skEnumeratedList, skField, skFunction, skProcedure, skProperty,
		skType
	}

	/// <summary>A parameter's access: the low bits, read through DlphAFlagParamAccessMask.</summary>
	[Flags]
	public enum DelphiSymFlags
	{
		Value = 0,
		Ref = 1,
		Const = 2,
		/// <summary>
		/// Out is 3, the bits of Ref and Const together, so a bit test such as HasFlag(Ref) is also
		/// true for Out. Access is therefore compared for equality after masking: 3 &amp; 3 gives
		/// Out, 1 &amp; 3 gives Ref, and 0 gives Value.
		/// </summary>
		Out = 3,
		/// <summary>
		/// These three names are aliases with the same values as Ref, Const and Out, so switch
		/// cases on both spellings of one access clash as duplicate labels. The mask also shares
		/// its value 3 with Out.
		/// </summary>
		Dlph_Access_Var = Ref,
		Dlph_Access_Const = Const,
		Dlph_Access_Out = Out,
		DlphAFlagParamAccessMask = 3
	}

	/// <summary>Builds the code model's expressions from the parser's nodes (060's factory).</summary>
	public interface IDelphiExpressionFactory
	{
		/// <summary>
		/// IsCastExpression and GetNodeFromExpression go back from a built expression, typed only
		/// as object, to what the parser saw. Every Create method below returns such an untyped
		/// object and ends with a data argument.
		/// </summary>
		bool IsCastExpression(object expr);
		IDelphiNode GetNodeFromExpression(object expr);
		object CreateExpressionAssign(IDelphiNode node, IDelphiNode leftOp, IDelphiNode rightOp, object data);
		object CreateArrayCreationExpression(IDelphiSymType arrayElementType, IDelphiNode paramNode, object data);
		object CreateObjectCreationExpression(IDelphiNode node, IDelphiNode accessNode, IDelphiNode typeNode, IDelphiNode ctorNode, IDelphiNode paramNode, object data);
		/// <summary>
		/// functionExpression is the only operand already typed as a built object. The other
		/// methods get their operands as parser nodes, a type, names, literal values or untyped
		/// IEnumerable lists.
		/// </summary>
		object CreateFunctionCallExpression(IDelphiNode node, object functionExpression, IDelphiNode parametersNode, object data);
		object CreateArrayInitializer(IDelphiNode node, IEnumerable initlist, object data);
		object CreateStructInitializer(IDelphiNode node, IEnumerable initlist, object data);
		object CreateStructFieldInitializer(IDelphiNode node, IDelphiNode name, IDelphiNode expr, object data);
		object CreateExpressionSetOrArray(IDelphiNode node, IEnumerable initlist, object data);
		object CreateRangeExpression(IDelphiNode node, IDelphiNode left, IDelphiNode right, object data);
		object CreateExpressionParenthesis(IDelphiNode node, IDelphiNode innerExpression, object data);
		object CreateMemberAccessExpression(IDelphiNode node, IDelphiNode objectExpression, IDelphiNode memberExpression, string methodName, object data);
		object CreateExpressionReferenceType(IDelphiNode node, IDelphiNode nodesForTypeReference, object data);
		object CreateExpressionReferenceTypeFromName(IDelphiNode node, string typeFullName, object data);
		/// <summary>
		/// These two names begin in lower case, unlike their neighbours. An implementation must
		/// match that spelling, since C# member names are case-sensitive.
		/// </summary>
		object createExpressionReferenceVar(IDelphiNode node, string varName, object data);
		object createExpressionReferenceVarResult(IDelphiNode node, string varName, object data);
		object CreateExpressionReferenceArgument(IDelphiNode node, string parameterName, object data);
		object CreateExpressionReferenceField(IDelphiNode node, IDelphiNode targetObjectExpressionNode, IDelphiNode memberExpression, string fieldName, object data);
		object CreateExpressionReferenceProperty(IDelphiNode node, IDelphiNode targetObjectExpressionNode, IDelphiNode memberExpression, string propertyName, object data);
		object CreateExpressionReferenceMethod(IDelphiNode node, IDelphiNode targetObjectExpressionNode, IDelphiNode memberExpression, string methodName, object data);
		object CreateExpressionIndexer(IDelphiNode node, IDelphiNode targetExpression, IDelphiNode indicesExpression, bool isPropertyAccess, object data);
		object CreateExpressionInheritedFunctionCall(IDelphiNode node, IDelphiNode rightPart, object data);
		object CreateExpressionReferenceThis(IDelphiNode node, object data);
		object CreateExpressionLiteralBool(IDelphiNode node, bool bValue, object data);
		object CreateExpressionLiteral(IDelphiNode node, object value, object data);
		object CreateExpressionTypeOf(IDelphiNode node, object data);
		/// <summary>
		/// The operator comes as a DelphiNodeKind here, while CreateExpressionBinaryOperator takes
		/// none. A binary implementation that needs its operator has only node to find it from, for
		/// example through INodeHelper.GetNodeKind.
		/// </summary>
		object CreateExpressionUnary(IDelphiNode node, DelphiNodeKind kind, IDelphiNode operand, object data);
		object CreateExpressionCast(IDelphiNode node, IDelphiNode nodesForTypeReference, IDelphiNode castWhatExpression, object data);
		object CreateExpressionBinaryOperator(IDelphiNode node, IDelphiNode leftOperand, IDelphiNode rightOperand, object data);
	}

	/// <summary>Builds the code model's statements from the parser's nodes (060's factory).</summary>
	public interface IDelphiStatementFactory
	{
		/// <summary>
		/// Every statement method takes the statement's labels as an untyped IEnumerable;
		/// CreateStatementFlow alone puts its isBreak flag before them.
		/// </summary>
		object CreateStatementFlow(bool isBreak, IEnumerable labelsNodes, IDelphiNode node, object data);
		object CreateStatementReturn(IEnumerable labelsNodes, IDelphiNode node, object data);
		object CreateStatementExpression(IEnumerable labelsNodes, IDelphiNode node, object data);
		object CreateStatementGoto(IEnumerable labelsNodes, IDelphiNode node, string gotoTargetLabel, object data);
		object CreateStatementThrow(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode throwExpressionNode, object data);
		object CreateStatementCompound(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode statements, object data);
		object CreateStatementIf(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode ifExpression, IDelphiNode thenStatement, IDelphiNode elseStatement, object data);
		object CreateStatementIterationRepeat(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode repeatExpression, IDelphiNode repeatStatements, object data);
		object CreateStatementIterationWhile(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode whileExpression, IDelphiNode whileStatements, object data);
		/// <summary>
		/// For-to and for-downto share one parameter list: the direction is carried by which of the
		/// two methods is called, not by a flag.
		/// </summary>
		object CreateStatementIterationForTo(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode symbolNode, IDelphiNode startExpression, IDelphiNode endExpression, IDelphiNode forStatements, object data);
		object CreateStatementIterationForDownto(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode symbolNode, IDelphiNode startExpression, IDelphiNode endExpression, IDelphiNode forStatements, object data);
		object CreateStatementIterationForIn(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode symbolNode, IDelphiNode inExpression, IDelphiNode forStatements, object data);
		/// <summary>
		/// There is no parameter for except handlers; INodeHelper.EnumerateCatchClauses reads those
		/// through the catch-clause visitor.
		/// </summary>
		object CreateStatementTry(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode tryStatements, IDelphiNode finallyStatements, object data);
		/// <summary>
		/// INodeHelper.GetCaseSelector splits one selector node into its labels and its statement.
		/// </summary>
		object CreateStatementCase(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode expression, IEnumerable caseSelectorsList, IDelphiNode elseStatement, object data);
		object CreateStatementWith(IEnumerable labelsNodes, IDelphiNode node, IDelphiNode expressionsList, IDelphiNode statement, object data);
	}

	/// <summary>Reads the tree and the symbols for the code model (037's NodesHelper).</summary>
	public interface INodeHelper
	{
		string GetNodeText(IDelphiNode node);
		string GetNodeType(IDelphiNode node);
		DelphiNodeKind GetNodeKind(IDelphiNode node);
		void EnumerateCompoundStatement(IDelphiNode compoundNode, DelphiNodesVisitor visitor);
		void EnumerateNestedStatements(IDelphiNode statements, DelphiNodesVisitor visitor);
		void EnumerateCommaSeparatedNodesLR(IDelphiNode commaOrNode, DelphiNodesVisitor visitor);
		void EnumerateCatchClauses(IDelphiNode node, DelphiCatchClauseVisitor visitor);
		int GetStartLoc(IDelphiNode node);
		int GetEndLoc(IDelphiNode node);
		void GetCaseSelector(IDelphiNode selector, out IEnumerable labels, out IDelphiNode statement);
		/// <summary>
		/// Each converter pairs a node with one of the two factories above and the caller's data.
		/// The result is the untyped object that the factories build.
		/// </summary>
		object ConvertExpressionNode(IDelphiNode expressionNode, IDelphiExpressionFactory factory, object data);
		object ConvertStatementNode(IDelphiNode statementNode, IDelphiStatementFactory factory, object data);
		/// <summary>
		/// The table is a non-generic Hashtable, so its keys and values are untyped and callers
		/// must cast them.
		/// </summary>
		Hashtable GetUnitList();
		IDelphiSymbol SymbolFromNode(IDelphiNode node);
		DelphiSymbolKind GetSymbolKind(IDelphiSymbol symbol);
		string GetSymbolSignature(IDelphiSymbol symbol);
		string GetSymbolFullName(IDelphiSymbol symbol);
		IEnumerable EnumerateAggregateChilds(IDelphiSymType aggr);
		DelphiTypeForm GetTypeForm(IDelphiSymType type);
		/// <summary>
		/// Four facts come back at once through out parameters. The kind and form use the enums
		/// above, with their mixed sets of names.
		/// </summary>
		void GetCompilerSymbolInfo(IDelphiSymbol sym, out IDelphiSymType type, out string name, out DelphiSymbolKind kind, out DelphiTypeForm form);
		/// <summary>
		/// The method is given as a type, not a symbol. Its parameters come back as an untyped
		/// IEnumerable and its result type as rettype.
		/// </summary>
		void GetMethodInfo(IDelphiSymType meth, out IEnumerable parms, out IDelphiSymType rettype);
		void GetPropertyInfo(IDelphiSymbol prop, out bool canread, out bool canwrite);
		/// <summary>
		/// flags holds the parameter's access, to be masked before comparing, because Out shares
		/// its bits with Ref and Const.
		/// </summary>
		void GetParameterInfo(IDelphiSymbol param, out string name, out IDelphiSymType type, out DelphiSymFlags flags);
		IDelphiSymType GetBaseType(IDelphiSymType symtype);
		string GetTypeString(IDelphiSymType symtype);
		IEnumerable GetInheritances(IDelphiSymType type);
		/// <summary>
		/// This takes no argument and returns the integer type directly.
		/// </summary>
		IDelphiSymType GetInteger();
	}

	/// <summary>A project's parser, as the code model asks the project for it (037's DelphiProjectSymbolManager).</summary>
	public interface IProjectParseManager
	{
		INodeHelper GetNodesHelper();
		/// <summary>
		/// This takes the text to parse alongside the file name and returns the unit's root node.
		/// The unit's directives come back in an untyped IList through an out parameter.
		/// </summary>
		IDelphiNode GetCompileUnitNode(string fileName, string text, out IList directives);
		/// <summary>
		/// The node is found by file name and an integer id, not by a walk from a root node.
		/// </summary>
		IDelphiNode GetDeepNode(string fileName, int deep_id);
	}
}
