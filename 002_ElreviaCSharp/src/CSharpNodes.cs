/*
 * Defines the syntax-tree node classes for C# statements (switch, loops, jumps, try), for
 * expressions (literals, unresolved names, binary operations, arguments) and for declaration parts
 * (parameters, accessors, constructor initializers, attributes, type references), plus
 * error-recovery variants. Traversal goes through VisitChildren overrides. Each override passes
 * its non-null children to the visitor delegate, and it calls the base first, or last when the
 * class derives from Block. Sibling lists are singly linked through next fields and walked until
 * null. Error variants report Kind.Error and replay the free nodes recorded through IErrorNode
 * after their ordinary children.
 */
namespace Elrevia.CSharp
{

// Switch node
internal class Switch : Statement
{
	/// <summary>
	/// Governing expression, visited after anything the Statement base visits and before the cases.
	/// </summary>
	internal Node			expression;
	/// <summary>
	/// Head of the case chain; the cases are linked through the inherited next field, not held in a
	/// list.
	/// </summary>
	internal SwitchCase		cases;

	internal Switch(Node expression, SwitchCase cases): base(Kind.Switch)
	{
		this.expression = expression;
		this.cases = cases;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (expression != null)
			visitor(expression);

		// The inherited next field is typed more generally, so each link is cast to SwitchCase; a
		// linked node of any other class would throw InvalidCastException here.
		for (SwitchCase switchCase = cases; switchCase != null; switchCase = (SwitchCase)switchCase.next)
			visitor(switchCase);
	}
}

// SwitchCase node
internal class SwitchCase : Block
{
	internal SwitchLabel labels;

	internal SwitchCase(SwitchLabel labels, Statement statements): base(Kind.SwitchCase, statements)
	{
		this.labels = labels;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		// Label expressions are visited before the case body, which the Block base visits; a label
		// with a null expression adds nothing to the traversal.
		for (SwitchLabel label = labels; label != null; label = label.next)
			if (label.expression != null)
				visitor(label.expression);

		base.VisitChildren(visitor);
	}
}

// While node
internal class While : Statement
{
	internal Node		expression;
	internal Node		statement;

	internal While(Node expression, Node statement): base(Kind.While)
	{
		this.expression = expression;
		this.statement = statement;
	}

	/// <summary>
	/// Visits the condition before the body, matching the order of a while loop in source text.
	/// </summary>
	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (expression != null)
			visitor(expression);

		if (statement != null)
			visitor(statement);
	}
}

// Do node
internal class Do : Statement
{
	internal Node		expression;
	internal Node		statement;

	internal Do(Node expression, Node statement): base(Kind.Do)
	{
		this.expression = expression;
		this.statement = statement;
	}

	/// <summary>
	/// Visits the condition before the body even though a do loop's body comes first in source
	/// text, so visitors must not rely on source order here.
	/// </summary>
	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (expression != null)
			visitor(expression);

		if (statement != null)
			visitor(statement);
	}
}

// For node
internal class For : Block
{
	internal Node			initialization;
	internal Node			test;
	internal Node			increment;

	/// <summary>
	/// The loop body goes to the Block base, while the three header parts are kept as separate
	/// fields, any of which may be null.
	/// </summary>
	internal For(Node initialization, Node test, Node increment, Statement statement) :
		base(Kind.For, statement)
	{
		this.initialization = initialization;
		this.test = test;
		this.increment = increment;
	}

	/// <summary>
	/// Header parts are visited in the order initialization, test, increment, and only then does
	/// the base visit the body.
	/// </summary>
	internal override void VisitChildren(Visitor visitor)
	{
		if (initialization != null)
			visitor(initialization);

		if (test != null)
			visitor(test);

		if (increment != null)
			visitor(increment);

		base.VisitChildren(visitor);
	}
}

// Foreach node
internal class Foreach : Block
{
	internal Node			iterator;
	internal Node			expression;

	internal Foreach(Node iterator, Node expression, Statement statement) :
		base(Kind.Foreach, statement)
	{
		this.iterator = iterator;
		this.expression = expression;
	}

	/// <summary>
	/// The iteration variable and the collection expression are visited before the body, which is
	/// visited through the Block base.
	/// </summary>
	internal override void VisitChildren(Visitor visitor)
	{
		if (iterator != null)
			visitor(iterator);

		if (expression != null)
			visitor(expression);

		base.VisitChildren(visitor);
	}
}

// Break node
internal class Break : Statement
{
	/// <summary>
	/// Has no children, so the inherited VisitChildren is used unchanged.
	/// </summary>
	internal Break(): base(Kind.Break)
	{
	}
}

// Continue node
internal class Continue : Statement
{
	internal Continue(): base(Kind.Continue)
	{
	}
}

// Goto node
internal class Goto : Statement
{
	/// <summary>
	/// Target label of the jump, stored as a Node and visited like any other child.
	/// </summary>
	internal Node	label;

	internal Goto(Node label): base(Kind.Goto)
	{
		this.label = label;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (label != null)
			visitor(label);
	}
}

// Return node
internal class Return : Statement
{
	/// <summary>
	/// May be null; VisitChildren then visits nothing beyond the base.
	/// </summary>
	internal Node	expression;

	internal Return(Node expression): base(Kind.Return)
	{
		this.expression = expression;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (expression != null)
			visitor(expression);
	}
}

// Throw node
internal class Throw : Statement
{
	/// <summary>
	/// May be null; VisitChildren skips it in that case.
	/// </summary>
	internal Node	expression;

	internal Throw(Node expression): base(Kind.Throw)
	{
		this.expression = expression;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (expression != null)
			visitor(expression);
	}
}

// Try node
internal class Try : Statement
{
	internal Node		statement;
	/// <summary>
	/// Head of the clause chain; TryClause is not a Node, so its parts reach visitors only through
	/// this loop.
	/// </summary>
	internal TryClause	tryClauses;

	internal Try(Node statement, TryClause tryClauses): base(Kind.Try)
	{
		this.statement = statement;
		this.tryClauses = tryClauses;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		visitor(statement);

		// Clauses are visited in chain order, and within each clause the expression comes before
		// the statement; null parts are skipped.
		for (TryClause tryClause = tryClauses; tryClause != null; tryClause = tryClause.next)
		{
			if (tryClause.expression != null)
				visitor(tryClause.expression);
			if (tryClause.statement != null)
				visitor(tryClause.statement);
		}
	}
}

// TryClause node
internal class TryClause
{
	internal ClauseKind clauseKind;
	/// <summary>
	/// Stays null when the clause has no expression, and Try.VisitChildren then skips it.
	/// </summary>
	internal Node 		expression;
	internal Node		statement;
	/// <summary>
	/// Link to the following clause; the constructor never sets it, so the code that builds the
	/// chain must assign it.
	/// </summary>
	internal TryClause	next;

	internal enum ClauseKind
	{
		Catch,
		Finally,
	}

	internal TryClause(ClauseKind clauseKind, Node expression, Node statement)
	{
		this.clauseKind = clauseKind;
		this.expression = expression;
		this.statement = statement;
	}
}

// Literal node
internal class Literal : Node
{
	internal object			value;

	internal Literal(object value): base(Kind.Literal)
	{
		this.value = value;
	}

	/// <summary>
	/// Adds the value's hash to the base code, and a null value leaves the base code unchanged; for
	/// example, base 10 plus a value hash of 5 gives 15. In the default unchecked context the int
	/// sum wraps on overflow.
	/// </summary>
	internal override int GetRawCode()
	{
		int code = base.GetRawCode();

		if (value != null)
			code += value.GetHashCode();

		return code;
	}

	public override string ToString()
	{
		// A null value is concatenated as an empty string, giving the base text followed by ": ".
		return base.ToString() + ": " + value;
	}
}

// Unresolved node
internal class Unresolved : Node
{
	internal string name;

	internal Unresolved(string name): base(Kind.Unresolved)
	{
		this.name = name;
	}

	/// <summary>
	/// Mixes in the name's hash the same way Literal mixes in its value, so two unresolved nodes
	/// with the same kind and name get the same added hash.
	/// </summary>
	internal override int GetRawCode()
	{
		int code = base.GetRawCode();

		if (name != null)
			code += name.GetHashCode();

		return code;
	}

	public override string ToString()
	{
		return base.ToString() + ": " + name;
	}
}

// BinaryOp node
internal class BinaryOp : Node
{
	internal Node		left;
	internal Node		right;

	/// <summary>
	/// Leaves both operands null so that they can be assigned after construction.
	/// </summary>
	internal BinaryOp(Node.Kind kind) :
		this(kind, null, null)
	{
	}

	internal BinaryOp(Node.Kind kind, Node left, Node right) : base(kind)
	{
		this.left = left;
		this.right = right;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (left != null)
			visitor(left);

		if (right != null)
		{
			// For calls and object or array creation, the right operand may be the head of an Arg
			// chain, and each argument is then visited separately. For any other kind, an Arg on
			// the right is visited once, and its later siblings are not reached through this node.
			if ((kind == Node.Kind.Call || kind == Node.Kind.NewObject || kind == Node.Kind.NewArray) &&
				right.kind == Node.Kind.Arg)
			{
				for (Arg arg = (Arg)right; arg != null; arg = arg.next)
					visitor(arg);
			}
			else
				visitor(right);
		}
	}

	/// <summary>
	/// Only TypeOf and SizeOf keep a type name, which they hold in the left operand; every other
	/// kind returns null.
	/// </summary>
	internal override Node TypeNameNode
	{
		get
		{
			switch (kind)
			{
				case Node.Kind.TypeOf:
				case Node.Kind.SizeOf:
					return left;
				default:
					return null;
			}
		}
	}
}

// Arg node
internal class Arg : Node
{
	internal enum ArgKind
	{
		Normal,
		Ref,
		Out,
	}

	internal ArgKind argKind;
	internal Node expression;
	/// <summary>
	/// Sibling link walked by BinaryOp and CtorInitializer, which are the classes that visit each
	/// argument in turn.
	/// </summary>
	internal Arg next;

	internal Arg(ArgKind argKind, Node expression) : base(Kind.Arg)
	{
		this.argKind = argKind;
		this.expression = expression;
	}

	/// <summary>
	/// Visits only the argument's own expression and not next, so a chain is traversed once by its
	/// owner rather than recursively by each link.
	/// </summary>
	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (expression != null)
			visitor(expression);
	}
}

// FormalParamNode node
internal class FormalParamNode : AttributableNode
{
	internal Elrevia.CSharp.ParamModifier modifier;
	internal Node typeName;
	internal Node name;
	/// <summary>
	/// Not set by the constructor; whoever builds the parameter sequence must link it.
	/// </summary>
	internal FormalParamNode next;

	internal FormalParamNode(NodeList attributes, ParamModifier modifier, Node typeName, Node name) : base(Kind.FormalParam)
	{
		this.attributes = attributes;
		this.modifier = modifier;
		this.typeName = typeName;
		this.name = name;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (typeName != null)
			visitor(typeName);

		if (name != null)
			visitor(name);
	}
}

// FormalParamList node
internal class FormalParamList : NodeList
{
	internal FormalParamList()
	{
		// Overwrites the kind that the NodeList constructor leaves, so the list reports itself as
		// a formal parameter list.
		kind = Kind.FormalParamList;
	}

	/// <summary>
	/// The cast selects the base Add(Node) overload, which keeps this method from calling itself.
	/// </summary>
	internal void Add(FormalParamNode item)
	{
		Add((Node)item);
	}

	/// <summary>
	/// Hides the base indexer and casts each element, which throws InvalidCastException if a
	/// non-parameter node was stored through the base Add.
	/// </summary>
	internal new FormalParamNode this[int index]
	{
		get { return (FormalParamNode)base[index]; }
	}
}

// Accessor node
internal class Accessor : NamedNode
{
	internal Statement		block;

	/// <summary>
	/// Passes a null name to the NamedNode base, so code that reads an accessor's name must expect
	/// null.
	/// </summary>
	internal Accessor(NodeList attributes, Statement block) :
		base(Kind.Accessor, null)
	{	// base.name is null
		this.attributes = attributes;
		this.block = block;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (block != null)
			visitor(block);
	}

	/// <summary>
	/// Reports startLoc directly as the declaration start.
	/// </summary>
	internal override int DeclStart
	{
		get { return startLoc; }
	}
}

// Accessors node
internal class Accessors : Node
{
	internal bool eventAccessors;
	internal Accessor get;
	internal Accessor set;

	internal Accessors(Accessor get, Accessor set): base(Kind.Accessors)
	{
		this.get = get;
		this.set = set;
	}

	/// <summary>
	/// Chains to the two-argument constructor and then sets the flag, which the shorter constructor
	/// leaves false.
	/// </summary>
	internal Accessors(Accessor get, Accessor set, bool eventAccessors): this(get, set)
	{
		this.eventAccessors = eventAccessors;
	}

	/// <summary>
	/// Visits the get accessor before the set accessor, skipping whichever is null.
	/// </summary>
	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (get != null)
			visitor(get);

		if (set != null)
			visitor(set);
	}
}

// CtorInitializer node
internal class CtorInitializer : Node
{
	internal enum InitKind
	{
		This,
		Base,
	}

	internal InitKind initKind;
	internal Arg args;

	internal CtorInitializer(InitKind initKind, Arg args) : base(Kind.CtorInitializer)
	{
		this.initKind = initKind;
		this.args = args;
	}

	/// <summary>
	/// Walks the whole argument chain; with null args the loop body never runs.
	/// </summary>
	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		for (Arg arg = args; arg != null; arg = arg.next)
			visitor(arg);
	}
}

// Attribute node
internal class Attribute : Node
{
	internal Elrevia.CSharp.AttributeKind target;
	internal Node name;
	internal Node parms;

	internal Attribute(Node name, Node parms): base(Kind.Attribute)
	{
		// The constructor always starts the target at None, since no argument supplies it.
		target = AttributeKind.None;
		this.name = name;
		this.parms = parms;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (name != null)
			visitor(name);

		if (parms != null)
			visitor(parms);
	}
}

// TypeRef node
internal class TypeRef : Node
{
	internal TypeRef(Type type): base(Kind.Type)
	{
		this.type = type;
	}

	internal TypeRef(): base(Kind.Type)
	{
	}

	/// <summary>
	/// Rotates the base code left by 5 bits and XORs it with the hash of the symbol's full name.
	/// The uint cast makes the right shift logical, so no sign bits are copied in; for example,
	/// 0x80000000 rotates to 0x10. Without a type or symbol, the base code is returned as is.
	/// </summary>
	internal override int GetRawCode()
	{
		int code = base.GetRawCode();

		if (type != null && type.symbol != null)
			code = ((code << 5) | (int)((uint)code >> 27)) ^ type.symbol.fullName.GetHashCode();

		return code;
	}
}

// ErrorNode node
internal class ErrorNode : Node, IErrorNode
{
	/// <summary>
	/// Holds the very list passed to RecordFreeNodes and not a copy, so later changes to that list
	/// show up in traversal.
	/// </summary>
	private System.Collections.IEnumerable freeNodes;

	internal ErrorNode(): base(Kind.Error)
	{
		type = Type.ErrorType;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			// foreach casts each element to Node, so a non-Node entry in the recorded list throws
			// InvalidCastException during traversal.
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorStatement node
internal class ErrorStatement : Statement, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	internal ErrorStatement(): base(Kind.Error)
	{
		type = Type.ErrorType;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorModifier node
internal class ErrorModifier : Modifier, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// The Modifier base does not take a kind, so Kind.Error is assigned after the base constructor
	/// has run and replaces whatever the base set.
	/// </summary>
	internal ErrorModifier(): base(Modifiers.None)
	{
		type = Type.ErrorType;
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorFormalParam node
internal class ErrorFormalParam : FormalParamNode, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Every part passed to the base is null, so the base traversal visits only attributes, if the
	/// AttributableNode base has any, and the free nodes follow.
	/// </summary>
	internal ErrorFormalParam(): base(null, ParamModifier.None, null, null)
	{
		type = Type.ErrorType;
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorArg node
internal class ErrorArg : Arg, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Starts with a null expression, so the Arg base visits nothing of its own; next stays null
	/// unless it is linked later.
	/// </summary>
	internal ErrorArg() : base(Arg.ArgKind.Normal, null)
	{
		type = Type.ErrorType;
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorScoped node
internal class ErrorScoped : ScopedNode, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Passes Kind.Error straight to the base, so unlike several other error variants it needs no
	/// later assignment of kind.
	/// </summary>
	internal ErrorScoped(): base(Kind.Error, null)
	{
		type = Type.ErrorType;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorCase node
internal class ErrorCase : SwitchCase, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Has no labels and no statements, so only the free nodes reach the visitor; unlike ErrorNode,
	/// it does not set type.
	/// </summary>
	internal ErrorCase(): base(null, null)
	{
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorInitializer node
internal class ErrorInitializer : CtorInitializer, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// A null argument chain means the base loop visits nothing, and the This kind serves only as a
	/// constructor argument.
	/// </summary>
	internal ErrorInitializer(): base(CtorInitializer.InitKind.This, null)
	{
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorAccessors node
internal class ErrorAccessors : Accessors, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Both accessors are null, so the base visits neither of them and only the free nodes are
	/// visited.
	/// </summary>
	internal ErrorAccessors(): base(null, null)
	{
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorList node
internal class ErrorList : NodeList, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Sets the kind after the NodeList constructor has run, overriding the kind that constructor
	/// leaves.
	/// </summary>
	internal ErrorList()
	{
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorFormalParamList node
internal class ErrorFormalParamList : FormalParamList, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Replaces the FormalParamList kind set by the base constructor, while keeping the typed Add
	/// method and indexer.
	/// </summary>
	internal ErrorFormalParamList()
	{
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

// ErrorAccessor node
internal class ErrorAccessor : Accessor, IErrorNode
{
	private System.Collections.IEnumerable freeNodes;

	/// <summary>
	/// Passes null attributes and a null block, so the Accessor base visits no block and the name
	/// stays null.
	/// </summary>
	internal ErrorAccessor() : base(null, null)
	{
		kind = Kind.Error;
	}

	void IErrorNode.RecordFreeNodes(System.Collections.IList freeNodes)
	{
		this.freeNodes = freeNodes;
	}

	internal override void VisitChildren(Visitor visitor)
	{
		base.VisitChildren(visitor);

		if (freeNodes != null)
		{
			foreach (Node node in freeNodes)
			{
				visitor(node);
			}
		}
	}
}

}
