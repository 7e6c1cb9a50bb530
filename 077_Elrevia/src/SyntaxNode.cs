using System.Collections;
using System.Text;

/// <summary>
/// Base class for all C# AST nodes.
/// </summary>
internal partial class SyntaxNode : IEnumerable {
	/// <summary>
	/// identifies the first token that the node covers
	/// </summary>
	internal int Tag;
	/// <summary>
	/// identifies the location of the first token in the source
	/// file that the node covers.
	/// </summary>
	internal int StartPosition;
	/// <summary>
	/// identifies the location immediately after of the last token in the
	/// source file that the node covers.
	/// </summary>
	internal int EndPosition;
	/// <summary>
	/// When present indentifes that this node corresponds to a declared item
	/// in the source.  
	/// </summary>
	internal TypeName ResolvedType;
	internal SyntaxNode(NodeKind kind) {
		Kind = kind;
	}
	internal virtual int GetRawCode() {
		return (int)Kind;
	}

	/// <summary>
	/// GetCode() computes the hash code for the node subtree by combining
	/// the node's own code with the codes of all its children.
	/// </summary>
	internal virtual int GetCode() {
		// Each child rotates the code left by 5 bits and XORs in the child's code, so child order
		// changes the result. For example, with code 1 and child code 3, the result is (1<<5)^3 =
		// 35.
		int code = GetRawCode();
		foreach (SyntaxNode child in this) {
			code = ((code << 5) | (int)((uint)code >> 27))^child.GetCode();
		}
		return code;
	}

	/// <summary>
	/// Both ends are inclusive, so a location equal to EndPosition counts as inside.
	/// </summary>
	internal bool IsInRange(int location) {
		return StartPosition <= location && !(EndPosition < location);
	}

	internal virtual SyntaxNode NamespaceNode {
		get {
			return null;
		}
	}
	internal virtual SyntaxNode TypeNameNode {
		get {
			return null;
		}
	}
	public override string ToString() {
		StringBuilder builder = new StringBuilder();
		builder.Append(Kind);
		builder.Append(", (");
		builder.Append(StartPosition);
		builder.Append("-");
		builder.Append(EndPosition);
		builder.Append(")");
		return builder.ToString();
	}
	internal virtual void VisitChildren(NodeVisitor vistor) {
	}
	/// <summary>
	/// Pre-order walk. The node is visited before its children, and a null child is skipped by
	/// NodeWalker.
	/// </summary>
	internal void WalkTree(NodeVisitor visitor) {
		visitor(this);
		VisitChildren(new NodeVisitor(new NodeWalker(visitor).Visit));
	}
	internal delegate void NodeVisitor(SyntaxNode node);

	internal class NodeWalker {
		internal NodeVisitor visitor;
		internal NodeWalker(NodeVisitor vistor) {
			visitor = vistor;
		}
		internal void Visit(SyntaxNode node) {
			if (node != null) {
				node.WalkTree(visitor);
			}
		}
	}
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		return new ChildEnumerator(this);
	}

	/// <summary>
	/// Children are collected eagerly at construction, so changes to the tree during enumeration
	/// are not seen.
	/// </summary>
	private class ChildEnumerator : IEnumerator {
		private SyntaxNode node;
		private ArrayList children;
		private int index;
		public ChildEnumerator(SyntaxNode node) {
			this.node = node;
			children = new ArrayList();
			node.VisitChildren(new NodeVisitor(this.AddChild));
			index = -1;
		}
		private void AddChild(SyntaxNode child) {
			children.Add(child);
		}
		object IEnumerator.Current {
			get {
				return children[index];
			}
		}
		bool IEnumerator.MoveNext() {
			return ++index < children.Count;
		}
		void IEnumerator.Reset() {
			index = -1;
		}
	}

	/// <summary>
	/// Splits on '.' and '+' into a left-nested N_dot chain, then adds pointer and array suffixes.
	/// For example, "A.B*[,]" gives parameters(star(dot(A,B)), dimension). Each character inside
	/// the brackets adds one N_dimension.
	/// </summary>
	internal static SyntaxNode ParseQualifiedName(string elementName) {
		// parse this into a tree of nodes.
		int end = 0;
		int start;
		SyntaxNode result = null;
		string token;
		do {
			start = end;
			while (end < elementName.Length && elementName[end] != '.' && elementName[end] != '['  && elementName[end] != '*'  && elementName[end] != '+') end++;
			token = elementName.Substring(start, end-start);
			if (result == null) {
				result = new IdentifierNode(token);
			} else {
				result = new BinaryNode(NodeKind.N_dot, result, new IdentifierNode(token));
			}
			if (end < elementName.Length && (elementName[end] == '.' || elementName[end] == '+')) {
				end = end + 1;
			}
		} while (end < elementName.Length && elementName[end] != '[' && elementName[end] != '*');
		while (end < elementName.Length && elementName[end] == '*') {
			result = new BinaryNode(NodeKind.N_star, result, null);
			end = end + 1;
		}
		while (end < elementName.Length && elementName[end] == '[') {
			 SyntaxNode arg = null;
			end = end + 1;
			while (end < elementName.Length && elementName[end] != ']') {
				arg =  new BinaryNode(NodeKind.N_dimension, arg, null);
				end = end + 1;
			}
			// Skips the closing ']'. If the bracket is unterminated, end can pass Length, which
			// still ends the loop.
			end = end + 1;
			result = new BinaryNode(NodeKind.N_parameters, result, arg);
		}
		return result;
	}
}
