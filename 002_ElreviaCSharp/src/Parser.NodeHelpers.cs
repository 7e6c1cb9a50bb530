/*
 * Static helpers called from parser actions to build and patch syntax nodes. They assemble binary
 * nodes with source spans, choose between cast and call when a parenthesized form is ambiguous,
 * set attribute targets, hold attribute lists on a stack keyed by nesting level until
 * PopAttributes asks for that level, collect orphaned nodes for hand-off to the next error node,
 * and reverse singly linked lists in place. freeNodes and attributeStack are static, so their
 * contents are shared by every Parser instance.
 */
namespace Elrevia.CSharp
{using System;
using System.Collections;
using Elrevia.Globalization;

internal partial class Parser {

static private IHashCodeProvider hcp = CaseInsensitiveHashCodeProvider.Default;
static private IComparer comp = CaseInsensitiveComparer.Default;
static private ArrayList freeNodes = new ArrayList();
static private Stack attributeStack = new Stack();

/// <summary>
/// Pairs a string with its hash from the case-insensitive provider hcp, computed once at
/// construction.
/// </summary>
private struct StrHash {
	public string str;
	public int hash;
	public StrHash(string s) {
		str = s;
		hash = hcp.GetHashCode(str);
	}
}

static private Node GetTokenType(char Token) {
	return ParserUtils.GetTokenType(Token);
}

static private Node MakeArrayType(Node typeExpr, Node dimExpr) {
	return ParserUtils.MakeArrayType(typeExpr, dimExpr);
}

static private Node GetLiteral() {
	return ParserUtils.GetLiteral();
}

static private Node GetTrue() {
	return ParserUtils.GetTrue();
}

static private Node GetFalse() {
	return ParserUtils.GetFalse();
}

static private Node GetNull() {
	return ParserUtils.GetNull();
}

/// <summary>
/// With an operand, e.g. (T)++x, the result is Cast(T, Preinc(x)); without one, e.g. (x)++, a
/// prefix increment or decrement becomes the postfix form applied to castOrExpr, giving Postinc(x),
/// and any other operator is kept as is.
/// </summary>
static private Node ConflictingPostFix(Node castOrExpr, Node.Kind oper, Node expr) {
	if (expr != null) {
		return new BinaryOp(Node.Kind.Cast, castOrExpr, new BinaryOp(oper, expr, null));
	} else {
		switch (oper) {
		case Node.Kind.Preinc: oper = Node.Kind.Postinc; break;
		case Node.Kind.Predec: oper = Node.Kind.Postdec; break;
		}
		return new BinaryOp(oper, castOrExpr, null);
	}
}

static private bool PossibleCast(Node node) {
	return node != null &&
		   (node.kind == Node.Kind.Unresolved ||
			node.kind == Node.Kind.Dot ||
			node.kind == Node.Kind.Index ||
			node.kind == Node.Kind.Type ||
			node.kind == Node.Kind.Cast ||
			node.kind == Node.Kind.CastOrCall);
}

/// <summary>
/// A lone plain argument may be a parenthesized expression, so only a chain of two or more
/// arguments, or one of another argument kind, counts as an argument list.
/// </summary>
static private bool IsArgList(Node node) {
	if (node != null && node.kind == Node.Kind.Arg) {
		Arg arg = (Arg)node;
		if (arg.next != null || arg.argKind != Arg.ArgKind.Normal) {
			return true;
		}
	}
	return false;
}

/// <summary>
/// Example: first = T, second = a lone argument x and third = null give CastOrCall(T, x); with
/// third an argument list the result is Call(CastOrCall(T, x), third). If first cannot be a cast or
/// second is a real argument list, non-null parts are wrapped as calls instead.
/// </summary>
static private Node CastOrCall(Node first, Node second, Node third) {
	Node node;
	if (PossibleCast(first) && !IsArgList(second)) {
		if (second != null) {
			node = new BinaryOp(Node.Kind.CastOrCall, first, second);
		} else {
			node = first;
		}
		if (IsArgList(third)) {
			node = new BinaryOp(Node.Kind.Call, node, third);
		} else if (third != null) {
			node = new BinaryOp(Node.Kind.CastOrCall, node, third);
		}
	} else {
		if (second != null) {
			node = new BinaryOp(Node.Kind.Call, first, second);
		} else {
			node = first;
		}
		// Once the first part cannot be a cast, a non-null third is always wrapped as a call.
		if (third != null) node = new BinaryOp(Node.Kind.Call, node, third);
	}
	return node;
}

/// <summary>
/// When third is set, second is dropped and third takes its place in the three-part form.
/// </summary>
static private Node CastOrCall(Node first, Node second, Node third, Node fourth) {
	if (third != null) {
		return CastOrCall(first, third, fourth);
	}
	return CastOrCall(first, second, fourth);
}

/// <summary>
/// Error nodes end at the current source offset; other nodes have end raised to start when it is
/// smaller, e.g. start 10 and end 7 give endLoc 10.
/// </summary>
static private void SetLocation(Node node, int mark, int start, int end) {
	node.markLoc = mark;
	node.startLoc = start;
	if (node.kind == Node.Kind.Error) {
		node.endLoc = Sources.CurrentOffset;
	} else {
		node.endLoc = end > start ? end : start;
	}
}

/// <summary>
/// A null side yields the other side unchanged, and null if both are null; otherwise the new node
/// spans from left's start to right's end. Dot and Assign follow the same rule.
/// </summary>
static private Node Comma(Node left, Node right) {
	if (right != null) {
		if (left != null) {
			Node n = new BinaryOp(Node.Kind.Comma, left, right);
			n.startLoc = left.startLoc;
			n.endLoc = right.endLoc;
			return n;
		} else {
			return right;
		}
	} else {
		return left;
	}
}

static private Node Dot(Node left, Node right) {
	if (right != null) {
		if (left != null) {
			Node n = new BinaryOp(Node.Kind.Dot, left, right);
			n.startLoc = left.startLoc;
			n.endLoc = right.endLoc;
			return n;
		} else {
			return right;
		}
	} else {
		return left;
	}
}

static private Node Assign(Node left, Node right) {
	if (right != null) {
		if (left != null) {
			Node n = new BinaryOp(Node.Kind.Assign, left, right);
			n.startLoc = left.startLoc;
			n.endLoc = right.endLoc;
			return n;
		} else {
			return right;
		}
	} else {
		return left;
	}
}

/// <summary>
/// The node's own span is overwritten before it is wrapped as a Drop statement.
/// </summary>
static private Statement DropNode(Node node, int start, int end) {
	node.startLoc = start;
	node.endLoc = end;
	return new Drop(node);
}

static private Node BinaryNode(Node.Kind kind, Node left, Node right, int start, int end) {
	BinaryOp node = new BinaryOp(kind, left, right);
	node.startLoc = start;
	node.endLoc = end;
	return node;
}

static private Node BinaryNode(Node.Kind kind, int start, int end) {
	BinaryOp node = new BinaryOp(kind);
	node.startLoc = start;
	node.endLoc = end;
	return node;
}

/// <summary>
/// Maps a target to its lowercase keyword; a kind not listed gives an empty string.
/// </summary>
static private string AttributeKindName(AttributeKind kind) {
	switch (kind) {
	case AttributeKind.Assembly: return "assembly";
	case AttributeKind.Field:    return "field";
	case AttributeKind.Method:   return "method";
	case AttributeKind.Module:   return "module";
	case AttributeKind.Param:    return "param";
	case AttributeKind.Property: return "property";
	case AttributeKind.Type:     return "type";
	case AttributeKind.Event:    return "event";
	case AttributeKind.Return:   return "return";
	}
	return "";
}

/// <summary>
/// Arguments that are not Node instances, nulls included, are skipped.
/// </summary>
static private void CollectFreeNodes(params Object[] nodes) {
	foreach (Object obj in nodes) {
		Node node = obj as Node;
		if (node != null) {
			freeNodes.Add(node);
		}
	}
}

/// <summary>
/// Pending nodes go to node only if it is an IErrorNode, and otherwise they are dropped; either way
/// a new list replaces the old one rather than clearing it, so the list handed over is not emptied
/// later. Tokens.UpdateLastSrc runs on every call.
/// </summary>
static private void RecordFreeNodes(Node node) {
	if (freeNodes.Count > 0) {
		IErrorNode error = node as IErrorNode;
		if (error != null) {
			error.RecordFreeNodes(freeNodes);
		}
		freeNodes = new ArrayList();
	}
	Tokens.UpdateLastSrc();
}

private class AttributeElement {
	public int level;
	public NodeList attributes;
	public AttributeElement(int level, NodeList attributes) {
		this.level = level;
		this.attributes = attributes;
	}
}

static private void PushAttributes(NodeList attributes, int level) {
	attributeStack.Push(new AttributeElement(level, attributes));
}

/// <summary>
/// Entries deeper than the requested level are discarded and a shallower one is put back. Example:
/// stack [1:A, 3:B] with level 2 pops B, pops A, pushes A back and returns null; with level 1 it
/// returns A and leaves the stack empty.
/// </summary>
static private NodeList PopAttributes(int level) {
	if (attributeStack.Count <= 0) return null;
	AttributeElement elm = (AttributeElement) attributeStack.Pop();
	if (elm != null) {
		if (elm.level < level) {
			attributeStack.Push(elm);
		} else {
			while (elm.level > level && attributeStack.Count > 0) elm = (AttributeElement) attributeStack.Pop();
			if (elm.level < level) attributeStack.Push(elm);
		}
		if (elm.level == level) {
			return elm.attributes;
		}
		return null;
	}
	return null;
}

static private void ClearAttributes() {
	attributeStack.Clear();
}

/// <summary>
/// A Type target leaves attributes unchanged; otherwise the target is set on every Attribute in a
/// Comma tree, and other node kinds are ignored.
/// </summary>
static private void ApplyTarget(AttributeKind target, Node node) {
	if (target != AttributeKind.Type) {
		switch (node.kind) {
		case Node.Kind.Comma: {
			BinaryOp comma = (BinaryOp)node;
			ApplyTarget(target, comma.left);
			ApplyTarget(target, comma.right);
			break;
		}
		case Node.Kind.Attribute: {
			Attribute attribute = (Attribute)node;
			attribute.target = target;
			break;
		}
		}
	}
}

/// <summary>
/// Reverses the next chain in place and returns the new head, e.g. a, b, c becomes c, b, a; null
/// gives null. The overloads below do the same for their own list types.
/// </summary>
static private Arg Invert(Arg list) {
	Arg first = list;
	Arg last = null;
	while (first != null) {
		Arg tmp = first;
		first = first.next;
		tmp.next = last;
		last = tmp;
	}
	return last;
}

static private Statement Invert(Statement list) {
	Statement first = list;
	Statement last = null;
	while (first != null) {
		Statement tmp = first;
		first = first.next;
		tmp.next = last;
		last = tmp;
	}
	return last;
}

static private FormalParamNode Invert(FormalParamNode list) {
	FormalParamNode first = list;
	FormalParamNode last = null;
	while (first != null) {
		FormalParamNode tmp = first;
		first = first.next;
		tmp.next = last;
		last = tmp;
	}
	return last;
}

static private Modifier Invert(Modifier list) {
	Modifier first = list;
	Modifier last = null;
	while (first != null) {
		Modifier tmp = first;
		first = first.next;
		tmp.next = last;
		last = tmp;
	}
	return last;
}
} // class Parser
} // namespace Elrevia.CSharp
