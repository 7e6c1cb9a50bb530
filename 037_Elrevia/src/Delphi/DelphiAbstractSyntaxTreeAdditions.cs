/*
 * Defines the syntax tree node classes for Delphi source: declarations (constants, properties,
 * methods, variables, resource strings), statements, expressions, parameters, generic type
 * parameters, attributes and type references. Each node keeps its children in fields and overrides
 * VisitChildren to hand the non-null ones to a Visitor delegate in a fixed order, usually after
 * the base class's children. Statement sequences and modifier chains are singly linked through a
 * next field and walked with VisitThisThenSibling. Several nodes override GetRawCode or GetCode to
 * fold child codes into one int by rotating left five bits and XORing. Unresolved names are
 * interned through a static dictionary shared by every instance, which ClearHashes discards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
namespace Elrevia.Delphi {

	/// <summary>
	/// Constant declaration: the name goes to the ScopedNode base, the optional declared type and
	/// value expression are kept here, and the directives chain is stored in the inherited
	/// directives field.
	/// </summary>
	[Serializable]
	public class ConstNode : ScopedNode {
		public Node typeName;
		public Node value;

		internal ConstNode(Node name, Node typeName, Node value, Modifier directives) : base(Kind.Const, name) {
			this.typeName = typeName;
			this.value = value;
			this.directives = directives;
		}
		/// <summary>
		/// Visits base children first, then the declared type, then the value; either may be null
		/// when the source omits it.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (typeName != null) {
				visitor(typeName);
			}
			if (value != null)
				visitor(value);
		}
	}

	/// <summary>
	/// Holds the clauses that follow a property declaration, filled in field by field after
	/// construction. Its VisitChildren does not call the base and visits only the node-valued
	/// clauses; the three flags and the keywords list are not visited.
	/// </summary>
	[Serializable]
	public class PropertySpecifiers : Node {
		public Node indexExpression;
		public Node readIdent;
		public Node writeIdent;
		public Node storedExpression;
		public Node defaultExpression;
		public Node addIdent;
		public Node removeIdent;
		public Node implements;
		public bool noDefault;
		public bool readOnly;
		public bool writeOnly;
		/// <summary>
		/// Although it is a Modifier, it is visited like the other clause nodes.
		/// </summary>
		public Modifier dispId;
		public List<Node> keywords = new List<Node>();
		public PropertySpecifiers() : base(Kind.PropertySpecifiers) { }
		internal override void VisitChildren(Visitor visitor) {
			if (indexExpression != null) visitor(indexExpression);
			if (readIdent != null) visitor(readIdent);
			if (writeIdent != null) visitor(writeIdent);
			if (storedExpression != null) visitor(storedExpression);
			if (defaultExpression != null) visitor(defaultExpression);
			if (dispId != null) visitor(dispId);
			if (addIdent != null) visitor(addIdent);
			if (removeIdent != null) visitor(removeIdent);
			if (implements != null) visitor(implements);
		}
	}

	/// <summary>
	/// Property declaration. The fields marked NonSerialized are null after deserialization, so
	/// code reading a deserialized tree must not rely on them.
	/// </summary>
	[Serializable]
	public class PropertyNode : ScopedNode {
		public Node typeName;
		public PropertySpecifiers specifiers;
		[NonSerialized]
		public FormalParameters arrayParameters;
		public bool isDefault;
		[NonSerialized]
		public Symbol readSymbol;
		[NonSerialized]
		public Symbol writeSymbol;

		/// <summary>
		/// The symbol must be non-null, because its SymType is read here to set the node's type.
		/// </summary>
		internal PropertyNode(Node typeName, Node name, NodeList attributes, PropertySpecifiers specifiers, FormalParameters arrayParameters, Symbol symbol, bool isDefault) : base(Kind.Property, name) {
			this.typeName = typeName;
			this.attributes = attributes;
			this.specifiers = specifiers;
			this.arrayParameters = arrayParameters;
			this.symbol = symbol;
			type = symbol.SymType;
			this.isDefault = isDefault;
		}
		/// <summary>
		/// Rotates the base code left by five bits and XORs in the type name's code. Example: a
		/// base code of 0x80000000 rotates to 0x10 (the top bit wraps to bit 4), and XOR with a
		/// type code of 3 gives 0x13.
		/// </summary>
		internal override int GetRawCode() {
			int pCode = base.GetRawCode();
			if (typeName != null) {
				pCode = ((pCode << 5) | (int)((uint)pCode >> 27)) ^ typeName.GetCode();
			}
			return pCode;
		}
		internal override int GetCode() {
			return GetRawCode(); // No type part of property hash for easy detection of type changes
		}
		/// <summary>
		/// Order is base children, declared type, array index parameters, then the specifier
		/// clauses.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (typeName != null) {
				visitor(typeName);
			}
			if (arrayParameters != null)
				visitor(arrayParameters);
			if (specifiers != null)
				visitor(specifiers);
		}
	}

	/// <summary>
	/// The constructor sets only the method name and arguments; exportedName is assigned afterwards
	/// by whoever builds the node and is visited last.
	/// </summary>
	[Serializable]
	class ExportNode : Node {
		internal Node exportedName;
		internal Node exportedMethodName;
		internal Node exportedFormalArgs;

		internal ExportNode(Node exportedMethodName, Node exportedFormalArgs) : base(Kind.Export) {
			this.exportedMethodName = exportedMethodName;
			this.exportedFormalArgs = exportedFormalArgs;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (exportedMethodName != null)
				visitor(exportedMethodName);
			if (exportedFormalArgs != null)
				visitor(exportedFormalArgs);
			if(exportedName != null)
				visitor(exportedName);
		}
	}

	/// <summary>
	/// Wraps an optional result type. The node's type is copied from the wrapped node, or set to
	/// the void type when there is none, so callers can read type without a null check.
	/// </summary>
	[Serializable]
	public class ReturnTypeNode : Node {
		public Node returnType;
		public ReturnTypeNode(Node returnType) : base(Kind.ReturnType) {
			this.returnType = returnType;
			if (returnType != null)
				this.type = returnType.type;
			else
				this.type = SymType.VoidType;
		}
		/// <summary>
		/// An absent return type contributes 0, so a method without a result hashes the same as one
		/// whose return type code is 0.
		/// </summary>
		internal override int GetCode() {
			if (returnType != null) {
				return returnType.GetCode();
			}
			else
				return 0;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (returnType != null) {
				visitor(returnType);
			}
		}
	}

	/// <summary>
	/// Method declaration or implementation; CtorNode and DtorNode reuse it with a different kind
	/// and no return type.
	/// </summary>
	[Serializable]
	public class MethodNode : ScopedNode {
		/// <summary>
		/// Bit flags packed into one field and exposed through the three bool properties below.
		/// </summary>
		[Flags]
		enum MethodFlags {
			DERIVED_BODY	= 0x01,
			OF_OBJECT		= 0x02,
			CLOSURE			= 0x04,
		}

		private MethodFlags flags;

		public ReturnTypeNode returnType;
		[NonSerialized]
		public FormalParameters parms;
		[NonSerialized]
		public Block body;
		public int declEnd; // declaration end -- needed for forwarded methods
		public MethodNode implNode; // node of the matching impl section.  makes setting attributes easier from the declaration
		public Node mappedMethodName;
		public SectionNode typeSection;

		/// <summary>
		/// Each property sets or clears only its own bit. Example: with flags 0x05 (derived body
		/// and closure), setting isOfObject to false leaves 0x05, and setting it true gives 0x07.
		/// </summary>
		public bool derivedBody { get { return (flags & MethodFlags.DERIVED_BODY) == MethodFlags.DERIVED_BODY; } set { if (value) flags |= MethodFlags.DERIVED_BODY; else flags &= ~MethodFlags.DERIVED_BODY; } }
		public bool isOfObject { get { return (flags & MethodFlags.OF_OBJECT) == MethodFlags.OF_OBJECT; } set { if (value) flags |= MethodFlags.OF_OBJECT; else flags &= ~MethodFlags.OF_OBJECT; } }
		public bool isClosure { get { return (flags & MethodFlags.CLOSURE) == MethodFlags.CLOSURE; } set { if (value) flags |= MethodFlags.CLOSURE; else flags &= ~MethodFlags.CLOSURE; } }

		/// <summary>
		/// parms must be non-null since its type becomes the method's type. When both that type and
		/// a return type exist, the type is cast to ProcedureType and its ResultType is set from
		/// the return type node.
		/// </summary>
		internal MethodNode(ReturnTypeNode returnType, Node name, FormalParameters parms, NodeList attributes) : base(Kind.Method, name) {
			this.returnType = returnType;
			this.parms = parms;
			this.attributes = attributes;
			this.type = parms.type;
			if (type != null && returnType != null)
				((ProcedureType)type).ResultType = returnType.type;
		}
		/// <summary>
		/// Does nothing when the type is null or not a procedure type.
		/// </summary>
		public void SetTypeFlag(ProcFlags flag) {
			if (type is ProcedureType) {
				ProcedureType procType = (ProcedureType) type;
				procType.SetFlag(flag);
			}
		}
		/// <summary>
		/// Folds the return type first and the parameters second with the same rotate-and-XOR step,
		/// so the result depends on that order and on which parts are present.
		/// </summary>
		internal override int GetRawCode() {
			int pCode = base.GetRawCode();
			if (returnType != null) {
				pCode = ((pCode << 5) | (int)((uint)pCode >> 27)) ^ returnType.GetCode();
			}
			if (parms != null)
				pCode = ((pCode << 5) | (int)((uint)pCode >> 27)) ^ parms.GetCode();
			return pCode;
		}
		internal override int GetCode() {
			return GetRawCode();  // No type part of method hash for easy detection of type changes
		}
		/// <summary>
		/// The body is skipped when an implementation node is linked, so a declaration paired with
		/// an implementation does not walk the body itself.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (returnType != null) {
				visitor(returnType);
			}
			if (parms != null)
				visitor(parms);
			if (body != null && implNode == null)
				visitor(body);
		}
	}

	/// <summary>
	/// Passes no return type to the base and then overwrites the kind that the base constructor set
	/// to Method.
	/// </summary>
	[Serializable]
	class CtorNode : MethodNode {
		public CtorNode(Node name, FormalParameters parms, NodeList attributes) : base(null, name, parms, attributes) { kind = Kind.Ctor; }
	}

	[Serializable]
	class DtorNode : MethodNode {
		public DtorNode(Node name, FormalParameters parms, NodeList attributes) : base(null, name, parms, attributes) { kind = Kind.Dtor; }
	}

	/// <summary>
	/// The identifier list is passed to the base as the name; initializer is not a constructor
	/// argument and is assigned afterwards.
	/// </summary>
	[Serializable]
	public abstract class VariableNode : NamedNode {
		public Node varType;
		public Node initializer;
									 
		internal VariableNode(Kind kind, Node identList, Node varType) : base(kind, identList) { this.varType = varType; }
		/// <summary>
		/// Visits the variable type before the initializer, after the base children.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (varType != null)
				visitor(varType);
			if (initializer != null)
				visitor(initializer);
		}
	}

	/// <summary>
	/// Plain variable declaration; only the kind and the attributes differ from ThreadVarNode.
	/// </summary>
	[Serializable]
	public class VarNode : VariableNode {
		public VarNode(Node identList, Node type, NodeList attributes) : base(Kind.Var, identList, type) { this.attributes = attributes; }
	}

	/// <summary>
	/// Resource string declaration: the identifier list is the name, the value expression is
	/// visited after base children, and the directives chain is stored in the inherited field.
	/// </summary>
	[Serializable]
	public class ResourceStringNode : NamedNode {
		public Node value;

		public ResourceStringNode(Node identList, Node value, Modifier directives) : base(Kind.ResourceString, identList) { this.value = value; this.directives = directives; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (value != null)
				visitor(value);
		}
	}

	[Serializable]
	class ThreadVarNode : VariableNode {
		internal ThreadVarNode(Node identList, Node type, NodeList attributes) : base(Kind.ThreadVar, identList, type) { this.attributes = attributes; }
	}

	/// <summary>
	/// Base of all statements. Statements in a sequence are chained through next instead of being
	/// held in a list.
	/// </summary>
	[Serializable]
	public class Statement : Node {
		public int precedingSemicolon;
		public Statement next;
		public Statement(Kind kind) : base(kind) { }
		/// <summary>
		/// The parameterless form builds an empty statement.
		/// </summary>
		public Statement() : base(Kind.EmptyStatement) {
		}
		/// <summary>
		/// Calls the visitor on this statement and then recurses into next, so for a chain a, b, c
		/// the visitor sees a, b, c in order, and recursion depth grows with the chain's length.
		/// </summary>
		internal void VisitThisThenSibling(Visitor visitor) {
			visitor(this);
			if (next != null) {
				next.VisitThisThenSibling(visitor);
			}
		}
	}

	/// <summary>
	/// statementList is the head of a next-linked chain and is NonSerialized, so a deserialized
	/// compound statement has no children.
	/// </summary>
	[Serializable]
	public class CompoundStatement : Statement {
		[NonSerialized]
		public Statement statementList;
		public CompoundStatement(Statement statementList) : this(statementList, Kind.Compound) { }
		public CompoundStatement(Statement statementList, Kind kind) : base(kind) { this.statementList = statementList; }
		/// <summary>
		/// Walks the whole chain rather than only the head, so every statement in the block is
		/// visited.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (statementList != null) {
				statementList.VisitThisThenSibling(visitor);
			}
		}
	}

	/// <summary>
	/// Compound statement of a program body that can carry attributes; when attributes are present
	/// their mark location becomes this node's.
	/// </summary>
	[Serializable]
	public class ProgramCompountStatement : CompoundStatement {
		public Node attributes; // NodeList
		public ProgramCompountStatement(Statement statementList, Node attributes) : base(statementList) {
			this.attributes = attributes;
			if (attributes != null)
				this.markLoc = attributes.markLoc;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (attributes != null)
				visitor(attributes);
		}
	}

	/// <summary>
	/// Same as a compound statement but tagged with the assembler block kind.
	/// </summary>
	[Serializable]
	class AsmCompoundStatement : CompoundStatement {
		public AsmCompoundStatement(Statement statementList) : base(statementList, Kind.AsmCompound) { }
	}

	/// <summary>
	/// Declaration sections plus the statement part; VisitChildren visits the declarations before
	/// the statements.
	/// </summary>
	[Serializable]
	public class Block : Statement {
		public CompoundStatement statements;
		public NodeList declSections;

		internal Block(NodeList declSections, CompoundStatement statements) : this(declSections, statements, Kind.Block) { }
		protected Block(NodeList declSections, CompoundStatement statements, Kind kind) : base(kind) { this.statements = statements; this.declSections = declSections; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (declSections != null) {
				visitor(declSections);
			}
			if (statements != null) {
				visitor(statements);
			}
		}
	}

	/// <summary>
	/// A label attached to a statement chain; the statement is walked together with its following
	/// siblings.
	/// </summary>
	[Serializable]
	class Labeled : Statement {
		internal Node label;
		internal Statement statement;

		internal Labeled(Node label, Statement statement) : base(Kind.Labeled) { this.label = label; this.statement = statement; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (label != null) {
				visitor(label);
			}
			if (statement != null) {
				statement.VisitThisThenSibling(visitor);
			}
		}
	}

	/// <summary>
	/// Holds the expression for its subclasses; it does not override VisitChildren, so each
	/// subclass visits the expression itself.
	/// </summary>
	[Serializable]
	class ExpressionStatement : Statement {
		internal Node expression;

		internal ExpressionStatement(Kind kind, Node expression) : base(kind) { this.expression = expression; }
	}

	/// <summary>
	/// Wraps an expression used as a statement and copies its start and end locations so the
	/// statement covers the same source range.
	/// </summary>
	class Drop : ExpressionStatement {
		internal Drop(Node expression) : base(Kind.Drop, expression) {
			if (expression != null) {
				startLoc = expression.startLoc;
				endLoc = expression.endLoc;
			}
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
		}
	}

	/// <summary>
	/// Visits the condition, then the then branch, then the else branch; each branch is a single
	/// Statement node and is not walked through its siblings here.
	/// </summary>
	class If : ExpressionStatement {
		internal Statement thenPart;
		internal Statement elsePart;

		internal If(Node expression, Statement thenPart, Statement elsePart) : base(Kind.If, expression) {
			this.thenPart = thenPart;
			this.elsePart = elsePart;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
			if (thenPart != null) {
				visitor(thenPart);
			}
			if (elsePart != null) {
				visitor(elsePart);
			}
		}
	}

	/// <summary>
	/// The selector list is created lazily by AddSelector, so it stays null for a case statement
	/// with no selectors.
	/// </summary>
	class CaseStatement : Statement {
		internal Node expression;
		internal NodeList caseSelectors;
		internal Statement elseStatementList;

		public CaseStatement(Node expression) : base(Kind.Case) {
			this.expression = expression;
		}
		public void AddSelector(CaseSelector n) {
			if( caseSelectors == null ) {
				caseSelectors = new NodeList();
			}
			caseSelectors.Add(n);
		}

		/// <summary>
		/// The statement's file marker is copied onto the selector list before it is visited, so
		/// the list carries the same file marker as this statement.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
			if (caseSelectors != null) {
				caseSelectors.fileMarker = this.fileMarker;
				visitor(caseSelectors);
			}
			if (elseStatementList != null) {
				elseStatementList.VisitThisThenSibling(visitor);
			}
		}
	}

	/// <summary>
	/// One arm of a case statement: its label list and the statement it runs.
	/// </summary>
	class CaseSelector : Node {
		internal NodeList labels;
		internal Statement statement;

		internal CaseSelector(NodeList labels, Statement statement) : base(Kind.CaseSelector) { this.labels = labels; this.statement = statement; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (labels != null) {
				visitor(labels);
			}
			if (statement != null) {
				visitor(statement);
			}
		}
	}

	/// <summary>
	/// Visits the loop condition before the body.
	/// </summary>
	class While : Statement {
		internal Node expression;
		internal Statement statement;

		internal While(Node expression, Statement statement) : base(Kind.While) { this.expression = expression; this.statement = statement; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
			if (statement != null) {
				visitor(statement);
			}
		}
	}

	/// <summary>
	/// Visits the body chain before the condition, matching their order in the source.
	/// </summary>
	class Repeat : Statement {
		internal Node expression;
		internal Statement statementList;

		internal Repeat(Statement statementList, Node expression) : base(Kind.Repeat) { this.statementList = statementList; this.expression = expression; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (statementList != null) {
				statementList.VisitThisThenSibling(visitor);
			}
			if (expression != null) {
				visitor(expression);
			}
		}
	}

	/// <summary>
	/// Unlike the other statements, both parts are typed as plain Node.
	/// </summary>
	class Do : Statement {
		internal Node expression;
		internal Node statement;

		internal Do(Node expression, Node statement) : base(Kind.Do) { this.expression = expression; this.statement = statement; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
			if (statement != null) {
				visitor(statement);
			}
		}
	}

	/// <summary>
	/// Only the loop variable is set by the constructor; the other fields are assigned afterwards.
	/// VisitChildren visits every non-null part in field order without consulting forKind.
	/// </summary>
	class For : Statement {
		internal enum ForKind { To, DownTo, In }
		internal ForKind forKind;
		internal Node forSymbol;
		internal Node initializer;
		internal Node terminator;
		internal Node inExpression;
		internal Statement statement;

		internal For(Node forSymbol) : base(Kind.For) {
			this.forSymbol = forSymbol;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (forSymbol != null) {
				visitor(forSymbol);
			}
			if (initializer != null) {
				visitor(initializer);
			}
			if (terminator != null) {
				visitor(terminator);
			}
			if (inExpression != null) {
				visitor(inExpression);
			}
			if (statement != null) {
				visitor(statement);
			}
		}
	}

	/// <summary>
	/// Visits the expression list before the controlled statement.
	/// </summary>
	class With : Statement {
		internal Node expressionList;
		internal Statement statement;

		internal With(Node expressionList, Statement statement) : base(Kind.With) { this.expressionList = expressionList; this.statement = statement; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expressionList != null) {
				visitor(expressionList);
			}
			if (statement != null) {
				visitor(statement);
			}
		}
	}

	/// <summary>
	/// Holds only the target label, which is visited as a child.
	/// </summary>
	class Goto : Statement {
		internal Node label;

		internal Goto(Node label) : base(Kind.Goto) { this.label = label; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (label != null) {
				visitor(label);
			}
		}
	}

	/// <summary>
	/// Has no children beyond those of the base class.
	/// </summary>
	class Exit : Statement {
		internal Exit() : base(Kind.Exit) { }
	}

	/// <summary>
	/// Both the raised expression and the at address are optional and are visited only when
	/// present.
	/// </summary>
	class Raise : Statement {
		internal Node expression;
		internal Node atAddress;

		internal Raise(Node expression, Node atAddress) : base(Kind.Raise) { this.expression = expression; this.atAddress = atAddress; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
			if (atAddress != null) {
				visitor(atAddress);
			}
		}
	}

	/// <summary>
	/// Holds the protected statements, the except handlers, the finally statements and an else
	/// statement. The three statement fields are chains walked with their siblings, while the
	/// except clause is a NodeList visited as one node.
	/// </summary>
	class Try : Statement {
		internal Statement statements;
		internal NodeList exceptClause;
		internal Statement finallyStatements;
		internal Statement elseStatement;

		internal Try(Statement statements, NodeList exceptClause, Statement finallyStatements, Statement elseStatement) : base(Kind.Try) {
			this.statements = statements;
			this.exceptClause = exceptClause;
			this.finallyStatements = finallyStatements;
			this.elseStatement = elseStatement;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (statements != null) {
				statements.VisitThisThenSibling(visitor);
			}
			if (exceptClause != null) {
				visitor(exceptClause);
			}
			if (finallyStatements != null) {
				finallyStatements.VisitThisThenSibling(visitor);
			}
			if (elseStatement != null) {
				elseStatement.VisitThisThenSibling(visitor);
			}
		}
	}

	/// <summary>
	/// One exception handler of an except clause: its declaration and the statement it runs.
	/// </summary>
	[Serializable]
	class OnStatement : Node {
		internal OnDeclaration declaration;
		internal Statement statement;

		internal OnStatement(OnDeclaration declaration, Statement statement) : base(Kind.On) { this.declaration = declaration; this.statement = statement; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (declaration != null) {
				visitor(declaration);
			}
			if (statement != null) {
				visitor(statement);
			}
		}
	}

	/// <summary>
	/// Names the handler variable, kept as the node's name, and holds the exception type name,
	/// which is visited after base children.
	/// </summary>
	[Serializable]
	class OnDeclaration : NamedNode {
		internal Node typeName;

		internal OnDeclaration(Node name, Node typeName) : base(Kind.OnDecl, name) { this.typeName = typeName; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (typeName != null) {
				visitor(typeName);
			}
		}
	}

	/// <summary>
	/// Statement whose kind is chosen by the caller; the two-argument constructor leaves expression
	/// null.
	/// </summary>
	class Special : Statement {
		internal Node expression;    
		internal Node statement;						  

		internal Special(Kind kind, Node statement) : this(kind, null, statement) { }
		internal Special(Kind kind, Node expression, Node statement) : base(kind) { this.expression = expression; this.statement = statement; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
			if( statement != null)
				visitor(statement);
		}
	}

	/// <summary>
	/// Constant value node. isHex is false unless the three-argument constructor sets it.
	/// </summary>
	[Serializable]
	public class Literal : Node {
		internal object value;
		internal bool isHex;

		internal Literal(object value, SymType type) : base(Kind.Literal) { this.value = value; this.type = type; isHex = false;}
		internal Literal(object value, SymType type, bool isHex) : base(Kind.Literal) { this.value = value; this.type = type; this.isHex = isHex;}
		/// <summary>
		/// Adds the value's hash to the base code; a null value adds nothing.
		/// </summary>
		internal override int GetRawCode() {
			int pSum = base.GetRawCode();
			if (value != null)
				pSum += value.GetHashCode();
			return pSum;
		}
		public override string ToString() {
			if (value != null)
				return base.ToString() + ": " + value.ToString();
			else
				return base.ToString() + ": null";
		}
	}

	/// <summary>
	/// Interns name strings so equal names share the first string instance stored. The dictionary
	/// is static, created on first use with room for 50000 entries, and shared by every caller.
	/// </summary>
	class StringNameHash {
		static Dictionary<string, string> hashValues;
		/// <summary>
		/// Returns the stored instance when an equal key exists, otherwise stores the key as its
		/// own value and returns it. A null key makes the dictionary throw ArgumentNullException.
		/// </summary>
		public static string GetString(string key)
		{
			if (hashValues == null)
			{
				hashValues = new Dictionary<string, string>(50000);
			}
			string outstr;
			bool keyFound = hashValues.TryGetValue(key,out outstr);
			if (keyFound)
			{
				return outstr;
			}
			else
			{
				hashValues.Add(key,key);
				return key;
			}
		}
		/// <summary>
		/// Drops the whole table; the next GetString call starts a new empty one.
		/// </summary>
		public static void ClearHashes()
		{
			hashValues = null;
		}
	}

	/// <summary>
	/// An identifier not yet bound to a symbol; its name goes through StringNameHash so equal names
	/// share one string instance.
	/// </summary>
	[Serializable]
	public class Unresolved : Node {
		public string name;
		public Unresolved(string name) : base(Kind.Unresolved) {
			this.name = StringNameHash.GetString(name);
		}
		internal override int GetRawCode() {
			int pSum = base.GetRawCode();
			if (this.name != null)
				pSum += this.name.GetHashCode();
			return pSum;
		}
		/// <summary>
		/// Without generic parameters returns the raw name. Otherwise drops everything from the
		/// first backtick, then appends item names inside angle brackets, separating items of one
		/// group with ", " and groups with "; ". Example: name "Pair`2" with one group of items K
		/// and V gives "Pair&lt;K, V&gt;"; when ParamCount is 0 only "Pair" is returned.
		/// </summary>
		public string DisplayName {
			get {
				if (this.GenericParms == null)
					return name;

				StringBuilder sb = new StringBuilder();
				int idx = name.IndexOf('`');
				if (idx >  -1)
					sb.Insert(0, name.Substring(0, idx));
				else
					sb.Insert(0, name);

				if (GenericParms.ParamCount > 0)
				{
					sb.Append('<');
					for (int i = 0; i < this.GenericParms.Count; i++)
					{
						// Each entry of the generic parameter list is read as a TypeParamNode
						// whose items are TypeParameterItemNode instances.
						TypeParamNode typeParams = GenericParms[i] as TypeParamNode;
						for (int j = 0; j < typeParams.Count; j++)
						{
							TypeParameterItemNode typeItem = typeParams[j] as TypeParameterItemNode;
							sb.Append(Node.NameOf(typeItem.name));
							if (j < typeParams.Count - 1)
								sb.Append(", ");
						}
						if (i < this.GenericParms.Count - 1)
							sb.Append("; ");
					}
					sb.Append('>');
				}
				return sb.ToString();
			}
		}
		public override string ToString() {
			return base.ToString() + ": " + name;
		}
	}

	/// <summary>
	/// Binary expression. For a Dot node the right operand is marked explicitly scoped, since it is
	/// qualified by the left side.
	/// </summary>
	[Serializable]
	public class BinaryOp : Node {
		public Node left;
		public Node right;
		internal BinaryOp(Kind kind) : this(kind, null, null) { }
		internal BinaryOp(Kind kind, Node left, Node right) : base(kind) {
			this.left = left; this.right = right;
			if (right != null && kind == Kind.Dot)
				right.ExplicitlyScoped = true;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (left != null)
				visitor(left);
			if (right != null)
				visitor(right);
		}

        /// <summary>
        /// A node that already has a symbol is returned unchanged. For a Dot node the result comes
        /// from the right operand, so a chain such as a.b.c with unresolved parts collapses toward
        /// its rightmost name; other kinds defer to the base.
        /// </summary>
        public override Node GetCollapsedNode() {
            if (symbol != null)
                return this;
			if (right != null) {
				switch(this.kind) {
					case Kind.Dot: {
						return right.GetCollapsedNode();
					}
				}
			}
			return base.GetCollapsedNode();
		}
	}

	/// <summary>
	/// Flattens nested comma nodes: a comma child is not itself passed to the visitor, only its
	/// elements, so a list x, y, z built from nested nodes visits x, y and z. Base children are not
	/// visited.
	/// </summary>
	[Serializable]
	class CommaNode : BinaryOp {
		public CommaNode parent;

		internal CommaNode(Node left, Node right) : base(Kind.Comma, left, right) { }
		internal override void VisitChildren(Visitor visitor) {
			if (left != null) {
				if (left.kind == Kind.Comma) {
					left.VisitChildren(visitor);
				}
				else {
					visitor(left);
				}
			}
			if (right != null) {
				if (right.kind == Kind.Comma) {
					right.VisitChildren(visitor);
				}
				else {
					visitor(right);
				}
			}
		}
	}

	/// <summary>
	/// Bracketed element list used for set or array constructors; the elements node is visited when
	/// present.
	/// </summary>
	[Serializable]
	class SetOrArrayNode : Node {
		public Node elements;

		public SetOrArrayNode(Node elements) : base(Kind.SetOrArray) { this.elements = elements; }
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (elements != null) {
				visitor(elements);
			}
		}
	}

	/// <summary>
	/// NodeList subclass used as the parameter list of methods and array properties.
	/// </summary>
	public class FormalParameters : NodeList {
		public FormalParameters() : base() { }
	}

	/// <summary>
	/// Wraps a ParamModifier value as a node; it is read-only after construction.
	/// </summary>
	[Serializable]
	public class ParamModifierNode : Node { 
		public readonly ParamModifier paramModifier;
		internal ParamModifierNode(ParamModifier paramModifier_) : base(Kind.ParamModifier) { paramModifier = paramModifier_; }
	}

	/// <summary>
	/// One formal parameter declaration. paramSymbols starts empty and grows through
	/// AddParamSymbol; VisitChildren visits the name, then the default value, then the type.
	/// </summary>
	[Serializable]
	public class FormalParamNode : AttributableNode {
		public Node typeName;
		public ParamModifierNode paramModifierNode;
		public Node name;
		public Node initializer;
		public ArrayList paramSymbols;
		/// <summary>
		/// Reports ParamModifier.None when no modifier node was parsed.
		/// </summary>
		public ParamModifier modifier {
			get {
				return paramModifierNode == null ? ParamModifier.None : paramModifierNode.paramModifier;
			}
		}
		internal FormalParamNode(NodeList attributes, ParamModifierNode modifier, Node typeName, Node name, Node initializer) : base(Kind.FormalParam) {
			this.attributes = attributes;
			paramModifierNode = modifier;
			this.typeName = typeName;
			this.name = name;
			this.initializer = initializer;
			this.paramSymbols = new ArrayList();
		}
		public void AddParamSymbol(Symbol s) {
			this.paramSymbols.Add(s);
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (name != null)
				visitor(name);
			if (initializer != null)
				visitor(initializer);
			if (typeName != null)
				visitor(typeName);
		}
	}

	/// <summary>
	/// One item of a generic parameter list. name must be non-null, since its locations are read
	/// unconditionally.
	/// </summary>
	[Serializable]
	public class TypeParameterItemNode : AttributableNode {
		public Node name;
		internal TypeParameterItemNode(NodeList attributes, Node name, Kind kind) : base(kind) {
			this.attributes = attributes;
			this.name = name;

			// An aggregate node with a resolved type is replaced by an Unresolved named after that
			// type, copying symbol, type, locations and file marker, so later code sees a simple
			// name node.
			if (this.name is AggregateNode && this.name.type != null) {
				this.name = new Unresolved(this.name.type.Name);
				this.name.symbol = name.symbol;
				this.name.type = name.type;
				this.name.markLoc = name.markLoc;
				this.name.startLoc = name.startLoc;
				this.name.endLoc = name.endLoc;
				this.name.fileMarker = name.fileMarker;
			}

			// The item's own locations are taken from the possibly replaced name, so both cover
			// the same source range.
			this.markLoc = this.name.markLoc;
			this.startLoc = this.name.startLoc;
			this.endLoc = this.name.endLoc;
			this.fileMarker = name.fileMarker;
		}
		/// <summary>
		/// Also reports a hit when only the name node contains the offset.
		/// </summary>
		internal override bool ContainsOffset(int offset) {
			if (base.ContainsOffset(offset))
				return true;
			return name != null && name.ContainsOffset(offset);
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (name != null)
				visitor(name);
		}
	}

	[Serializable]
	public class TypeParamsNodeList : NodeList {
		public TypeParamsNodeList() : base() { }
		/// <summary>
		/// Counts nested lists by their element count and other nodes as one. Example: a list
		/// holding a two-item list and one plain node gives 3.
		/// </summary>
		public int ParamCount {
			get {
				int count = 0;
				IEnumerator e = ((IEnumerable)this).GetEnumerator();
				while (e.MoveNext()) {
					Node node = (Node)e.Current;
					if (node is NodeList)
						count += ((NodeList)node).Count;
					else
						count++;
				}
				return count;
			}
		}
	}

	/// <summary>
	/// A group of type parameter items plus optional constraints, which are visited after the
	/// items.
	/// </summary>
	[Serializable]
	public class TypeParamNode : NodeList {
		public NodeList constraints;
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (constraints != null)
				visitor(constraints);
		}
	}

	[Serializable]
	public class Attribute : Node {
		public AttributeKind target;
		public Node name;
		public Node parms;
		/// <summary>
		/// parms, when present, must be an AttributeArguments; only its inner args node is kept,
		/// and the target starts as AttributeKind.None.
		/// </summary>
		internal Attribute(Node name, Node parms)
			: base(Kind.Attribute) {
				target = AttributeKind.None;
				this.name = name;
				if (parms != null)
					this.parms = ((AttributeArguments)parms).args;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (name != null)
				visitor(name);
			if (parms != null)
				visitor(parms);
		}
	}

	/// <summary>
	/// Wrapper that carries the argument expression to the Attribute constructor, which unwraps it.
	/// </summary>
	[Serializable]
	public class AttributeArguments : Node {
		public Node args;
		internal AttributeArguments(Node args) : base(Kind.Attribute) { this.args = args; }
	}

	[Serializable]
	public class AttributeNodeList : NodeList {
		public AttributeNodeList() : base() { }
	}

	/// <summary>
	/// Holds a parsed GUID value; it has no child nodes.
	/// </summary>
	[Serializable]
	public class GuidNode : Node {
		public Guid guid;
		internal GuidNode(Guid g) : base(Kind.Guid) {
			guid = g;
		}
	}

	/// <summary>
	/// Reference to a type symbol. The type falls back to the error type when the symbol is null or
	/// has no type, so GetRawCode can read type.FullName.
	/// </summary>
	[Serializable]
	public class TypeRef : NamedNode {
		internal TypeRef(Symbol typeSymbol)
			: this(typeSymbol, Kind.Type) {
		}
		protected TypeRef(Symbol typeSymbol, Kind kind)
			: base(kind) {
				symbol = typeSymbol;
				if (typeSymbol != null)
					type = typeSymbol.SymType;
				if (type == null)
					type = SymType.ErrorType;
		}
		/// <summary>
		/// Rotates the base code left five bits and XORs in the hash of the type's full name.
		/// </summary>
		internal override int GetRawCode() {
			int pSum = base.GetRawCode();
			pSum = ((pSum << 5) | (int)((uint)pSum >> 27)) ^ type.FullName.GetHashCode();
			return pSum;
		}
	}
	
	[Serializable]
	public class FileTypeRef : TypeRef {
		public Node fileTypeOf;
		/// <summary>
		/// Built from a symbol like a plain type reference but tagged as a file type; the other
		/// constructor sets the type directly.
		/// </summary>
		internal FileTypeRef(Symbol typeSymbol) : base(typeSymbol, Kind.FileType) {
		}
		internal FileTypeRef(SymType fileType) :base(null,Kind.FileType) {
			type = fileType;
		}
		
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (fileTypeOf != null)
				visitor(fileTypeOf);
		}
	}
	
	/// <summary>
	/// Pointer type; the target type is visited when present.
	/// </summary>
	[Serializable]
	public class PointerTypeNode : Node {
		public Node targetType;

		internal PointerTypeNode(Node targetType) : base(Kind.PointerType) {
			this.targetType = targetType;
		}
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (targetType != null) {
				visitor(targetType);
			}
		}
	}

	/// <summary>
	/// One directive or modifier in a chain linked through next, with an optional argument
	/// expression.
	/// </summary>
	[Serializable]
	public class Modifier : Node {
		public Node expression;    // e.g., the integer expression for stack size etc.
		public Modifiers modifier;
		public Modifier next;
		internal Modifier(Modifiers modifier) : base(Kind.Modifier) { this.modifier = modifier; }
		public override string ToString() { return modifier.ToString(); }

		/// <summary>
		/// Linear scan from this node along next; returns false only after the whole chain lacks
		/// the modifier.
		/// </summary>
		public bool Contains(Modifiers modifier) {
			for (Modifier n = this; n != null; n = n.next) {
				if (n.modifier == modifier) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Visits only the argument expression; following modifiers are reached through
		/// VisitThisThenSibling, not here.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if (expression != null) {
				visitor(expression);
			}
		}
		/// <summary>
		/// Visits this modifier and then each following one in chain order.
		/// </summary>
		internal void VisitThisThenSibling(Visitor visitor) {
			visitor(this);
			if (next != null) {
				next.VisitThisThenSibling(visitor);
			}
		}
	}
}
