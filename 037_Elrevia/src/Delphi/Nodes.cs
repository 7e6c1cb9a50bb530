/*
 * Defines the syntax-tree node types for Delphi source: a base Node holding a kind, source offsets
 * and lazily allocated extras, plus subclasses for units, programs, packages, sections, lists,
 * class sections and aggregates. Each subclass overrides VisitChildren to hand its child nodes to
 * a callback. The base Node's enumeration, ForEach traversal, GetCode hashing and DumpNodes output
 * are all built on that hook. CompiledNode ties a parsed file to a SourceUnitType and a namespace
 * symbol, and keeps a list of the units that use it, so invalidating one unit spreads to its
 * users. ClassSectionNode also tracks offsets where new fields and methods can be inserted.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Text;


using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Delphi;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.Delphi
{
	/// <summary>
	/// Base of every tree node. Rarely used extras (attribute chain, comment, scoping flag, user
	/// data) live in a Data object that is created only when a non-default value is stored, so most
	/// nodes hold just kind, offsets and a null data reference.
	/// </summary>
	[Serializable]
	public class Node : IEnumerable, IDelphiNode
	{
		/// <summary>
		/// Set once by the constructor. NameOf and IsName pick their casts (MethodNode, Unresolved,
		/// BinaryOp, ArrayNode) from this field, so it must match the node's class or the cast
		/// throws.
		/// </summary>
		public Kind kind;
		public int markLoc;
		/// <summary>
		/// startLoc and endLoc are inclusive: InRange and ContainsOffset treat both ends as inside,
		/// so a node spanning 10-14 contains offset 14.
		/// </summary>
		public int startLoc;
		public int endLoc;
		public int fileMarker;

		private Data data;

		/// <summary>
		/// Resolution results are not serialized and are null on a deserialized tree until they are
		/// set again.
		/// </summary>
		[NonSerialized]
		public Symbol symbol;
		[NonSerialized]
		public SymType type;

		/// <summary>
		/// The integer value of each member is the starting point of GetRawCode, so inserting or
		/// reordering members changes every computed code.
		/// </summary>
		public enum Kind
		{
			Unknown,
			Unit,
			Program,
			Library,
			Package,

			ProgramBlock,
			ProgramTitle,
			InterfaceSection,
			ImplementationSection,
			UsesClause,

			VarSection,
			ThreadVarSection,
			ConstSection,
			TypeSection,
			LabelSection,
			ResourceStrSection,
			ExportsSection,

			Class,
			ClassHelper,
			BasicType,
			TypeType,
			ClassOf,
			Record,
			RecordVarSection,
			RecordCaseSection,
			ClassSection,
			Interface,
			DispInterface,
			Enum,
			EnumValue,
			Set,
			Array,
			ArrayRange,
			Guid,
			Const,
			Field,
			Property,
			Method,
			Ctor,
			Dtor,
			ReturnType,
			Comment,
			Var,
			ThreadVar,
			OnDecl,
			ResourceString,
			Export,
			Label,

			Block,
			Compound,
			AsmCompound,
			Drop,
			If,
			EmptyStatement,
			Case,
			CaseSelector,
			While,
			Do,
			For,
			Repeat,
			Goto,
			Exit,
			Raise,
			Try,
			On,
			Labeled,
			With,

			SetOrArray,
			Unresolved,
			Literal,
			Self,
			Inherited,
			AddressOf,
			PositiveOf,
			NegativeOf,
			Not,
			Cast,
			Add,
			Subtract,
			Multiply,
			Divide,
			Div,
			Mod,
			Shl,
			Shr,
			GT,
			LT,
			LE,
			GE,
			Is,
			As,
			EQ,
			NE,
			And,
			Or,
			Xor,
			In,
			Paren,
			Colon,
			Assign,
			Dot,
			Deref,
			Call,
			Index,
			Comma,
			Ident,

			Type,
			FileType,
			PointerType,
			FormalParam,
			Modifier,

			List,
			ResourceNode,
			PropertySpecifiers,
			InitSection,
			SubRange,
			Attribute,
			Region,
			EndRegion,
			ConstExpr,

			Error,
			UnitClass,
			Namespace,
			VariantRecordField,
			VariantRecordTag,
			Delegate ,
			KeywordVar,
			KeywordClass,
			KeywordRead,
			KeywordWrite,
			KeywordConst,
			ParamModifier,
			TypeParam,
			// forward class declarations and procedural type declarations, which the insertion
			// of members counts as type declarations; this parser makes neither
			SubClsFwdDecl, ProceduralTypeDecl
		};

		/// <summary>
		/// Entry in a singly linked chain held in Data.attrs. GetNodeAttribute returns the first
		/// entry of a kind, and the GenericParms setter reuses an existing entry rather than adding
		/// a second one.
		/// </summary>
		[Serializable]
		public class Attribute
		{
			internal Attribute next;
			internal Kind kind;

			internal Attribute()
			{
			}

			internal enum Kind
			{
				Generic
			};
		}

		[Serializable]
		internal class AttributeGeneric : Attribute
		{
			private TypeParamsNodeList m_genericParms;
			internal int cnt;

			internal TypeParamsNodeList genericParms 
			{
				get
				{
					return m_genericParms;
				}
				set
				{
					m_genericParms = value;
					cnt = 0;
					if (value != null)
					{
						cnt++;
						// Counts left-nested Comma nodes. For parameters A, B, C held as
						// Comma(Comma(A, B), C), the walk passes two Comma nodes, giving cnt 3. A
						// single non-comma parameter gives 1, and null gives 0.
						for (Node p = value; p.kind == Node.Kind.Comma; p = ((BinaryOp)p).left)
							cnt++;
					}
				}
			} 

			internal AttributeGeneric()
			{
				kind = Kind.Generic;
			}

			/// <summary>
			/// Produces the arity suffix, for example "`3" for three parameters, and an empty
			/// string when the count is 0.
			/// </summary>
			public override string ToString()
			{
				if (cnt != 0)
				{
					StringBuilder aSB = new StringBuilder ();
					aSB.Append ('`');
					aSB.Append (cnt);
					return aSB.ToString ();
				}
				return "";
			}

			/// <summary>
			/// Flattens a comma tree in source order by visiting left before right, so the visitor
			/// sees the parameters themselves rather than the Comma nodes.
			/// </summary>
			private void VisitEach(Visitor visitor, Node node)
			{
				if (node.kind == Node.Kind.Comma)
				{
					VisitEach(visitor, ((BinaryOp)node).left);
					VisitEach(visitor, ((BinaryOp)node).right);
				}
				else
					visitor (node);
			}

			internal virtual void VisitChildren(Visitor visitor)
			{
				if (m_genericParms.kind == Node.Kind.Comma)
					VisitEach(visitor, m_genericParms);
				else
					visitor(genericParms);
			} 
		};

		 /// <summary>
		 /// Returns null both when the node has no Data and when the chain has no entry of this
		 /// kind.
		 /// </summary>
		 internal Attribute GetNodeAttribute (Attribute.Kind kind)
		{
			for (Attribute attr = attrs; attr != null; attr = attr.next)
				if (attr.kind == kind)
					return attr;
			return null;
		}

		public TypeParamsNodeList GenericParms
		{
			get
			{
				AttributeGeneric attr = (AttributeGeneric) GetNodeAttribute(Attribute.Kind.Generic);
				return attr != null ? attr.genericParms : null;
			}
			set
			{
				// Creates the generic attribute on first use and pushes it at the head of the
				// chain. Later sets overwrite the same entry, and setting null keeps the entry but
				// drops its count to zero.
				AttributeGeneric attr = (AttributeGeneric) GetNodeAttribute(Attribute.Kind.Generic);
				if (attr == null)
				{
					attr = new AttributeGeneric();
					attr.next = attrs;
					attrs = attr;
				}
				attr.genericParms = value;
			}
		}

		private Data GetData()
		{
			if (data == null)
				data = new Data();
			return data;
		}

		public CommentNode comment
		{
			get
			{
				return data != null ? data.comment : null;
			}
			set
			{
				// Storing null on a node without Data does nothing, so no allocation is made just
				// to hold the default. ExplicitlyScoped, attrs and userData follow the same rule.
				if (value != null || data != null)
					GetData().comment = value;
			}
		}

		public bool ExplicitlyScoped
		{
			get
			{
				return data != null ? data.explicitlyScoped : false;
			}
			set
			{
				if (value || data != null)
					GetData().explicitlyScoped = value;
			}
		}

		private Attribute attrs
		{
			get
			{
				return data != null ? data.attrs : null;
			}
			set
			{
				if (value != null || data != null)
					GetData().attrs = value;
			}
		}

		public object userData
		{
			get
			{
				return data != null ? data.userData : null;
			}
			set
			{
				if (value != null || data != null)
					GetData().userData = value;
			}
		}

		/// <summary>
		/// Holder for the lazily allocated extras. userData is not serialized.
		/// </summary>
		[Serializable]
		private class Data
		{
			public Attribute attrs;
			public CommentNode comment;
			public bool explicitlyScoped;
			[NonSerialized]
			public object userData;
		}

		static Node()
		{
		}

		public Node(Kind kind)
		{
			this.kind = kind;
		}

		/// <summary>
		/// Per-node part of the code. Subclasses can mix in fields that are not enumerated as
		/// children, as AggregateNode does with typeList.
		/// </summary>
		internal virtual int GetRawCode()
		{
			return (int) kind;
		}

		/// <summary>
		/// Combines the raw code with each child's code in enumeration order: each step rotates the
		/// running value left by 8 bits and XORs in the child's code. For example, 0x01000002
		/// rotates to 0x00000201 before the XOR. Child order therefore changes the result, and a
		/// node that lists itself as a child is skipped to avoid endless recursion.
		/// </summary>
		internal virtual int GetCode()
		{
			int code = GetRawCode();
			foreach(Node child in this)
				if (!ReferenceEquals(child, this))
					code = ((code << 8) | (int)((uint)code >> 24)) ^ child.GetCode();
			return code;
		}

		/// <summary>
		/// Tests the node's own inclusive span first, then falls back to each generic parameter's
		/// span.
		/// </summary>
		internal virtual bool ContainsOffset(int offset)
		{
			if (startLoc <= offset && endLoc >= offset)
				return true;
			if (GenericParms != null)
				foreach (Node child in GenericParms)
					if (child.ContainsOffset(offset))
						return true;
			return false;
		}

		public override string ToString()
		{
			StringBuilder aSB = new StringBuilder ();
			aSB.Append (kind);
			aSB.Append (", (");
			aSB.Append (startLoc);
			aSB.Append ("-");
			aSB.Append (endLoc);
			aSB.Append (")");
			return aSB.ToString ();
		}

		public virtual Node GetCollapsedNode()
		{
			return this;
		}

		/// <summary>
		/// Extension point for all traversal: the base reports only the generic parameters. The
		/// overrides here that call base first list those before their own children; NodeList does
		/// not call base.
		/// </summary>
		internal virtual void VisitChildren(Visitor visitor)
		{
			if(GenericParms != null)
			 foreach (Node child in GenericParms) visitor(child);
		}

		public delegate void Visitor(Node node);

		/// <summary>
		/// Pre-order depth-first walk: the visitor sees this node, then each child's whole subtree
		/// in VisitChildren order. ForEachVisitor skips null children.
		/// </summary>
		public void ForEach(Visitor visitor)
		{
			visitor(this);
			VisitChildren(new ForEachVisitor(visitor).Visit);
		}

		public class ForEachVisitor
		{
			internal Visitor visitor;

			internal ForEachVisitor(Visitor visitor)
			{
				this.visitor = visitor;
			}

			internal void Visit(Node node)
			{
				if (node != null)
					node.ForEach(visitor);
			}
		}

		/// <summary>
		/// Snapshots the children once at construction, so changes made to the node during
		/// enumeration are not seen. Reading Current before the first MoveNext or after the last
		/// one throws from the ArrayList indexer.
		/// </summary>
		private class NodeEnumerator : IEnumerator
		{
			private Node node;
			private ArrayList children;
			private int index;

			public NodeEnumerator(Node node)
			{
				this.node = node;
				this.children = new ArrayList();
				node.VisitChildren(ChildVisitor);
				this.index = -1;
			}

			private void ChildVisitor(Node node)
			{
				children.Add(node);
			}

			object IEnumerator.Current
			{
				get
				{
					return children[index];
				}
			}

			bool IEnumerator.MoveNext()
			{
				return ++index < children.Count;
			}

			void IEnumerator.Reset()
			{
				index = -1;
			}
		} /* class NodeEnumerator */

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new NodeEnumerator(this);
		}

		/// <summary>
		/// Builds a name tree from a type string. Segments split on '.' or '+' become left-nested
		/// Dot nodes of Unresolved names. Each trailing '*' wraps the result in a Deref with no
		/// right side. Each bracket group becomes an Index whose right side holds one Comma node
		/// per character inside the brackets. For "A.B*[,]" the result is Index(Deref(Dot(A, B)),
		/// Comma(null, null)); "[]" gives an Index with a null right side.
		/// </summary>
		internal static Node NodesOf(string name)
		{
			int i = 0;
			int start;
			Node result = null;
			string name2;

			do
			{
				start = i;
				while((i < name.Length) && name[i] != '.' 
					&& (name[i] != '[') && (name[i] != '*') && (name[i] != '+')) i++;
				name2 = name.Substring(start, i - start);
				if(result == null) result = new Unresolved(name2);
				else result = new BinaryOp(Kind.Dot, result, new Unresolved(name2));
				if((i < name.Length) && (name[i] == '.' || name[i] == '+'))
				{
					i++;
				}
			}
			while((i < name.Length) && (name[i] != '[') && (name[i] != '*'));
			while((i < name.Length) && (name[i] == '*'))
			{
				result = new BinaryOp(Kind.Deref, result, null);
				i++;
			}
			while((i < name.Length) && name[i] == '[')
			{
				Node index = null;
				i++;
				while((i < name.Length) && name[i] != ']')
				{
					index = new BinaryOp(Kind.Comma, index, null);
					i++;
				}
				i++;
				result = new BinaryOp(Kind.Index, result, index);
			}
			return result;
		}

		/// <summary>
		/// Renders name-like nodes back to text. Kinds without a case, including Comma, yield an
		/// empty string, so the NodesOf result for "A.B*[,]" comes back as "A.B^[]".
		/// </summary>
		public static string NameOf(Node node)
		{
			if (node == null)
				return "";

			switch (node.kind)
			{
				case Kind.Method:
				case Kind.Ctor:
				case Kind.Dtor:
					return NameOf(((MethodNode) node).name);

				case Kind.Unresolved:
					return ((Unresolved) node).name;

				case Kind.Dot:
				{
					BinaryOp aBinaryOp = (BinaryOp)node;
					return NameOf(aBinaryOp.left) + "." + NameOf(aBinaryOp.right);
				}

				case Kind.Array:
					return "array of " + NameOf(((ArrayNode) node).arrayType);

				case Kind.Index:
				{
					BinaryOp aBinaryOp = (BinaryOp)node;
					return NameOf(aBinaryOp.left) + "[" + NameOf(aBinaryOp.right) + "]";
				}
				
				case Kind.Deref:
				{
					BinaryOp aBinaryOp = (BinaryOp)node;
					return NameOf(aBinaryOp.left) + "^";
				}

				case Kind.Self:
					return "Self";

				case Kind.Error:
					return "<error>";

				default:
					return "";
			}
		}

		/// <summary>
		/// True for trees built only from Unresolved, Self, Dot, Index and Deref. Null counts as a
		/// name, so an Index with no subscript does not reject the tree; a Comma subscript does.
		/// </summary>
		internal static bool IsName(Node node)
		{
			if (node == null)
				return true;

			switch (node.kind)
			{
				case Kind.Unresolved:
				case Kind.Self:
					return true;

				case Kind.Dot:
				case Kind.Index:
				{
					BinaryOp aBinaryOp = (BinaryOp)node;
					return IsName(aBinaryOp.left) && IsName(aBinaryOp.right);
				}
					
				case Kind.Deref:
				{
					BinaryOp aBinaryOp = (BinaryOp)node;
					return IsName(aBinaryOp.left);
				}

				default:
					return false;
			}
		}

		/// <summary>
		/// Same inclusive test as the first step of ContainsOffset, but it ignores generic
		/// parameters.
		/// </summary>
		internal bool InRange(int pos)
		{
			return pos >= startLoc && pos <= endLoc;
		}

		/// <summary>
		/// Shared with the recursive private DumpNodes, which cannot receive the writer through the
		/// single-argument Visitor signature. It stays set after a dump ends.
		/// </summary>
		static IndentedTextWriter writer;

		public static void DumpNodes(Node n, IndentedTextWriter w)
		{
			writer = w;
			DumpNodes(n);
		}

		/// <summary>
		/// Container nodes (aggregates, scoped declarations, uses clauses) start a new line and
		/// dump their children one indent deeper, with a dashed line before a MethodNode. Other
		/// nodes print inline followed by " | ", and statements break the line first. Generic
		/// parameters are printed between angle brackets before the other children.
		/// </summary>
		private static void DumpNodes(Node n)
		{
			if (writer == null || n == null)
				return;

			if(n is AggregateNode || n is ScopedNode || n is UsesNode)
			{
				writer.WriteLine();
				writer.Indent++;
				if(n is MethodNode)
					writer.WriteLine("-----");

				writer.Write(n);
				Node genericParms = n.GenericParms;
				if (genericParms != null)
				{
					writer.Write("<");
					writer.Write(genericParms);
					genericParms.VisitChildren(DumpNodes);
					writer.Write(">");
				}
				n.VisitChildren(DumpNodes);
				writer.Indent--;
			}
			else
			{
				if(n is Statement)
					writer.WriteLine();
				writer.Write(n);
				Node genericParms = n.GenericParms;
				if (genericParms != null)
				{
					writer.Write("<");
					writer.Write(genericParms);
					genericParms.VisitChildren(DumpNodes);
					writer.Write(">");
				}
				writer.Write(" | ");
				n.VisitChildren(DumpNodes);
			}
		}
	} /* class Node */ 

	[Serializable]
	public class CommentNode : Node
	{
		public CommentNode next;
		public CommentNode last;
		public CommentStyle style;
		public bool isPostComment;

		/// <summary>
		/// Records the start, mark and style; endLoc is not set here.
		/// </summary>
		public CommentNode(int start, int mark, int fileMarker, CommentStyle style) : base(Kind.Comment)
		{
			this.startLoc = start;
			this.markLoc = mark;
			this.fileMarker = fileMarker;
			this.style = style;
		}
	}

	[Serializable]
	class ResourceNode : Node
	{
		public string fileName;
		
		public ResourceNode(string fileName, int start, int end, int fileMarker) : base(Kind.ResourceNode)
		{
			this.fileName = fileName;
			this.startLoc = start;
			this.endLoc = end;
			this.fileMarker = fileMarker;
		}
	}

	/// <summary>
	/// attributes and nonAttrStart are not serialized, so a deserialized node has no attribute list
	/// and nonAttrStart 0.
	/// </summary>
	[Serializable]
	public abstract class AttributableNode : Node
	{
		[NonSerialized]
		public NodeList attributes; // NodeList of attribute nodes
		[NonSerialized]
		public int nonAttrStart; // The start of the declaration, after the attributes.

		public AttributableNode(Kind kind) : base(kind) {}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if(attributes != null)
				visitor(attributes);
		}
	}

	[Serializable]
	public abstract class NamedNode : AttributableNode
	{
		public Node name;
		public Modifier directives;

		internal NamedNode(Kind kind, Node name): base(kind)
		{
			this.name = name;
		}

		internal NamedNode(Kind kind) : this(kind, null)
		{ }

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (name != null)
				visitor(name);
			if (directives != null)
				directives.VisitThisThenSibling(visitor);
		}

		/// <summary>
		/// Appends at the tail of the directive chain, which keeps source order. The walk takes
		/// time linear in the chain length, and null is ignored.
		/// </summary>
		internal void AddDirective(Modifier newDirective)
		{
			if (newDirective != null)
			{
				if (directives == null)
				{
					directives = newDirective;
				}
				else
				{
					Modifier directive;
					for (directive = directives; directive.next != null; directive = directive.next);
					directive.next = newDirective;
				}
			}
		}

		/// <summary>
		/// Wraps a modifier value in a node whose mark and start share one offset.
		/// </summary>
		internal void AddDirective(Modifiers m, int startLoc, int endLoc)
		{
			Modifier newDirective = new Modifier(m);
			newDirective.startLoc = newDirective.markLoc = startLoc;
			newDirective.endLoc = endLoc;
			AddDirective(newDirective);
		}

		public bool ContainsDirective(Modifiers m)
		{
			return directives != null && directives.Contains(m);
		}
	}

	[Serializable]
	public abstract class ScopedNode : NamedNode
	{
		/// <summary>
		/// Set by ClassSectionNode.AddField and AddNonField. SectionNode.Add widens this section's
		/// endLoc when a node added through it ends later.
		/// </summary>
		public ClassSectionNode sectionNode;
		public bool propertyAccessor;

		public ScopedNode(Kind kind, Node name): base(kind, name)
		{ }
	}

	[Serializable]
	public class SectionNode : ScopedNode
	{
		public NodeList nodes;

		public SectionNode(Kind kind) : base(kind, null)
		{
			nodes = new NodeList();
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			// The list receives this section's file marker on every visit, which keeps the two in
			// step.
			nodes.fileMarker = fileMarker;
			visitor(nodes);
		}

		/// <summary>
		/// Points an aggregate, enum or method back at this section. The section's endLoc becomes
		/// the new node's endLoc, so adding a node that ends earlier shrinks it, while the owning
		/// class section only ever grows.
		/// </summary>
		public void Add(Node n)
		{
			if (n == null)
				return;
			nodes.Add(n);
			AggregateNode nAN;
			EnumNode nEN;
			MethodNode nMN;
			if ((nAN = n as AggregateNode) != null)
				nAN.typeSection = this;
			else if ((nEN = n as EnumNode) != null)
				nEN.typeSection = this;
			else if ((nMN = n as MethodNode) != null)
				nMN.typeSection = this;
			endLoc = n.endLoc;
			if
				 (
				sectionNode != null &&
				n.endLoc > sectionNode.endLoc
				)
				sectionNode.endLoc = n.endLoc;
		}
	}

	[Serializable]
	public class NodeList: Node, IEnumerable
	{
		/// <summary>
		/// Created on the first Add or Insert, or on enumeration. Count, IndexOf and VisitChildren
		/// treat null as empty.
		/// </summary>
		private ArrayList nodes;

		public NodeList(Kind kind) : base(kind) { }
		public NodeList() : this(Kind.List) { }

		/// <summary>
		/// Ignores null and widens the list's span toward the item's offsets.
		/// </summary>
		public void Add(Node item)
		{
			if (item != null)
			{
				if (nodes == null)
					nodes = new ArrayList();
				nodes.Add(item);
				startLoc = Math.Min(item.startLoc, startLoc);
				endLoc = Math.Max(item.endLoc, endLoc);
			}
		}

		public void Insert(int index, Node item)
		{
			if (item != null)
			{
				if (nodes == null)
					nodes = new ArrayList();
				nodes.Insert(0, item);
				startLoc = Math.Min(item.startLoc, startLoc);
				endLoc = Math.Max(item.endLoc, endLoc);
			}
		}

		/// <summary>
		/// Resets the span to 0-0 rather than recomputing it; ContainsOffset then falls back to
		/// asking each element. Clear does the same.
		/// </summary>
		public void Remove(Node n)
		{
			if (n != null && nodes != null)
				nodes.Remove(n);
			startLoc = 0;
			endLoc = 0;
		}

		public void Clear()
		{
			if (nodes != null)
				nodes.Clear();
			startLoc = 0;
			endLoc = 0;
		}

		public int IndexOf(Node n)
		{
			if (nodes != null)
				return nodes.IndexOf(n);
			return -1;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			if (nodes != null)
				foreach (Node node in nodes)
					visitor(node);
		}

		public int Count
		{
			get
			{
				return nodes == null ? 0 : nodes.Count;
			}
		}

		public Node this[int index]
		{
			get 
			{
				return (Node)nodes[index];
			}
		}

		/// <summary>
		/// Creating the list here lets foreach over an empty NodeList run without a null check. The
		/// ArrayList enumerator throws if the list changes during the loop.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			if (nodes == null)
				nodes = new ArrayList();
			return nodes.GetEnumerator();
		}

		/// <summary>
		/// Uses the list's own span only when endLoc is above startLoc. After Remove or Clear the
		/// span is 0-0, so the test asks each element instead.
		/// </summary>
		internal override bool ContainsOffset(int offset)
		{
			if (endLoc > startLoc)
				return startLoc <= offset && endLoc >= offset;

			if (nodes != null)
				foreach (Node node in nodes)
					if (node.ContainsOffset(offset))
						return true;

			return false;
		}
	}

	/// <summary>
	/// Pairs a section's uses clause with its declarations and an insert offset. Building it as an
	/// implementation section sets IsFromImplementation on the uses clause.
	/// </summary>
	[Serializable]
	public class UsesSectionNode : Node
	{
		public UsesNode usesClause;
		public NodeList section;
		public int insertPosition;

		internal UsesSectionNode(UsesNode usesClause, NodeList section, Kind kind, int insertPos) : base(kind)
		{
			this.usesClause = usesClause;
			this.section = section;
			this.insertPosition = insertPos;
			if(kind == Kind.ImplementationSection && usesClause != null)
				usesClause.IsFromImplementation = true;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (usesClause != null)
				visitor(usesClause);
			if (section != null)
				visitor(section);
		}
	}

	[Serializable]
	public class UsesNode : Node
	{
		public Node usesList;
		public bool IsFromImplementation = false;
		public UsesNode(Node usesList) : base(Kind.UsesClause)
		{
			this.usesList = usesList;
		}

		/// <summary>
		/// A comma-separated list is not visited as a single node: the visitor is passed to the
		/// Comma node's own VisitChildren instead.
		/// </summary>
		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (usesList != null)
				if(usesList.kind == Kind.Comma)
					usesList.VisitChildren(visitor);
				else
					visitor(usesList);
		}
	}

	[Serializable]
	public class EnumValueNode : AttributableNode
	{
		public Node child;

		public EnumValueNode(Node child, NodeList attrs) : base(Kind.EnumValue)
		{
			this.child = child;
			attributes = attrs;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (child != null)
				visitor(child);
		}
	}

	/// <summary>
	/// Root for a parsed source file. It owns a SourceUnitType and a namespace symbol for the unit,
	/// and records which other compiled units use it so that invalidation spreads to them. Most
	/// fields are not serialized.
	/// </summary>
	[Serializable]
	public class CompiledNode : NamedNode
	{
		[NonSerialized] private bool valid;
		[NonSerialized] private bool validImp;
		[NonSerialized] private SourceUnitType unit;
		[NonSerialized] internal string filename;
		[NonSerialized] internal Parser.ParseStateSaver stateSaver;
		[NonSerialized] public NodeList assemblyAttributes;
		[NonSerialized] private ArrayList usesThis;
		[NonSerialized] internal ArrayList deep_nodes = new ArrayList();

		/// <summary>
		/// SetSymbolName runs while unit is still null, so the first symbol gets no SymType; the
		/// unit receives the symbol through the SourceUnitType constructor instead. A nameless node
		/// is registered as "&lt;Unnamed&gt;".
		/// </summary>
		protected CompiledNode(Kind kind, Node name, string filename, IOTAProject project) : base(kind, name)
		{
			this.valid = true;
			this.validImp = true;
			this.assemblyAttributes = new NodeList();
			this.filename = filename;
			string myname;
			if(name != null)
				myname = Node.NameOf(name);
			else 
				myname = "<Unnamed>";
			SetSymbolName(myname);
			this.unit = new SourceUnitType(myname, symbol, filename, project, this);
		}

		/// <summary>
		/// Invalidates first, while unit is still set, so that RemoveThisFromUses can walk the used
		/// units; only then does it dispose and release the unit.
		/// </summary>
		public virtual void Dispose()
		{
			Invalidate();
			if (unit != null)
			{
				unit.Dispose();
				unit = null;
			}
		}

		/// <summary>
		/// Replaces the symbol with a fresh interfaced namespace symbol. When a unit exists, the
		/// symbol and the unit are linked in both directions.
		/// </summary>
		public void SetSymbolName(string name)
		{
			symbol = new Symbol(name, SymKind.SY_NAMESPACE, (Symbol)null);
			symbol.SetFlag(SymFlags.SF_INTERFACED);
			symbol.SymType = unit;
			if (unit != null) unit.SetSymbol(symbol);
		}
		
		/// <summary>
		/// Placeholder form: it starts invalid and has no symbol, unit or assembly attribute list.
		/// That is why VisitChildren checks assemblyAttributes for null.
		/// </summary>
		public CompiledNode(string filename): base(Kind.Unit, null)
		{
			this.filename = filename;
			valid = false;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (assemblyAttributes != null)
			{
				assemblyAttributes.fileMarker = fileMarker;
				visitor(assemblyAttributes);
			}
		}

		/// <summary>
		/// Records a unit that depends on this one. Duplicates are not filtered, and each recorded
		/// entry is invalidated when this unit is.
		/// </summary>
		public void UnitUsesThis(CompiledNode user)
		{
			if (user != null)
			{
				if(usesThis == null)
					usesThis = new ArrayList();
				usesThis.Add(user);
			}
		}

		/// <summary>
		/// Copies and clears the user list before invalidating each user, so a dependency cycle
		/// ends. If A and B use each other, A's Invalidate reaches B, B's reaches A again, and A
		/// now finds no users left.
		/// </summary>
		private void  InvalidateUsersOfThis()
		{
			if (usesThis != null)
			{
				CompiledNode[] a = new CompiledNode[usesThis.Count];
				usesThis.CopyTo(a);
				usesThis = null;
				for (int i = 0; i < a.Length; i++)
					a[i].Invalidate();
			}
		}

		/// <summary>
		/// For each used unit backed by source, removes this node from that unit's user list and
		/// calls RemoveObjectFragments with this unit. A later invalidation of the used unit then
		/// no longer reaches this one.
		/// </summary>
		public void RemoveThisFromUses()
		{
			if(this.unit != null)
			foreach(Unit temp in unit.GetUsedUnits())
			{
				SourceUnitType src = temp as SourceUnitType;
				if(src != null && src.CompiledNode != null && src.CompiledNode.usesThis != null)
				{
					src.CompiledNode.usesThis.Remove(this);
					src.CompiledNode.Unit.RemoveObjectFragments(this.unit);
				}
			}
		}

		/// <summary>
		/// Full invalidation: marks this node invalid, cascades to every recorded user, then
		/// detaches from the units it uses. The cascade runs even when the node is already invalid.
		/// </summary>
		public void Invalidate()
		{
			if(valid)
				valid = false;
			InvalidateUsersOfThis();
			RemoveThisFromUses();
		}

		/// <summary>
		/// Local invalidation: there is no cascade to users, and nothing happens when the node is
		/// already invalid.
		/// </summary>
		public void InvalidateOnlyThisNode()
		{
			if(valid)
			{
				valid = false;
				RemoveThisFromUses();
			}
		}

		public bool Valid
		{
			get
			{
				return valid;
			}
		}


		/// <summary>
		/// Separate flag that changes only through this setter; Invalidate leaves it untouched.
		/// </summary>
		public bool ValidImpl
		{
			get
			{
				return validImp;
			}
			set
			{
				validImp = value;
			}
		}

		public SourceUnitType Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit = value;
			}
		}

	}

	/// <summary>
	/// The interface section is serialized, but the implementation and initialization sections are
	/// not, so a deserialized unit keeps only its interface side.
	/// </summary>
	[Serializable]
	public class UnitNode : CompiledNode
	{
		public UsesSectionNode interfaceSection;
		[NonSerialized] public UsesSectionNode implementationSection;
		[NonSerialized] public InitSection initSection;

		public UnitNode(Node name, Modifier directives, string filename, IOTAProject project) : base(Kind.Unit, name, filename, project)
		{
			this.directives = directives;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (interfaceSection != null)
				visitor(interfaceSection);
			if (implementationSection != null)
				visitor(implementationSection);
			if (initSection != null)
				visitor(initSection);
		}
	}

	[Serializable]
	class PackageNode : CompiledNode
	{
		internal Node contains;
		internal Node requires;

		internal PackageNode(string filename, IOTAProject project) : base(Kind.Package, null, filename, project)
		{
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (contains != null)
				visitor(contains);
			if (requires != null)
				visitor(requires);
		}
	}

	[Serializable]
	public class ProgramTitleNode : Node
	{
		public Node title;
		private Node args;

		public ProgramTitleNode(Node title, Node args) : base(Kind.ProgramTitle)
		{
			this.title = title;
			this.args = args;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (title != null)
				visitor(title);
			if (args != null)
				visitor(args);
		}
	}

	[Serializable]
	public class ProgramNode : CompiledNode
	{
		public ProgramTitleNode titleNode;
		public ProgramBlock block;

		internal ProgramNode(string filename, IOTAProject project) : base(Kind.Program, null, filename, project)
		{
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (titleNode != null)
				visitor(titleNode);
			if (block != null)
				visitor(block);
		}
	}

	[Serializable]
	public class LibraryNode : CompiledNode
	{
		public ProgramBlock block;

		internal LibraryNode(Node name, Modifier directives, string filename, IOTAProject project) : base(Kind.Library, name, filename, project)
		{
			this.directives = directives;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (block != null)
				visitor(block);
		}
	}

	[Serializable]
	public class ProgramBlock : Node
	{
		public UsesNode uses;
		public Block block;
		public int pastePosition;

		public ProgramBlock(UsesNode uses, Block block) : base(Kind.ProgramBlock)
		{
			this.uses = uses;
			this.block = block;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (uses != null)
				visitor(uses);
			if (block != null)
				visitor(block);
		}
	}


	/// <summary>
	/// One visibility section of a class body. Besides its members, it records offsets for
	/// inserting new fields and methods, and keyword nodes that are visited after the members.
	/// </summary>
	[Serializable]
	public class ClassSectionNode : NodeList
	{
		public Visibility visibility;
		internal int fieldInsertSpot;
		internal int procInsertSpot;
		public SectionType sectionType;
		public int visibilityStart;
		public int visibilityEnd;
		public readonly System.Collections.ArrayList keywords = new System.Collections.ArrayList();
		internal bool fieldOk = true;

		public ClassSectionNode(Visibility visibility) : base(Kind.ClassSection)
		{
			this.visibility = visibility;
		}

		internal void AddKeyword(Node p3)
		{
			keywords.Add (p3);
		}

		/// <summary>
		/// Each field moves the field insert offset to its own end, so new fields go after the last
		/// one added.
		/// </summary>
		public void AddField(ScopedNode n)
		{
			if (n != null)
			{
				n.sectionNode = this;
				Add(n);
				fieldInsertSpot = n.endLoc;
				endLoc = n.endLoc;
			}
		}

		/// <summary>
		/// Clears fieldOk and moves the method insert offset to this member's end. If no field was
		/// added first, the field insert offset becomes this member's mark, which places later
		/// fields ahead of it.
		/// </summary>
		public void AddNonField(ScopedNode m)
		{
			if (m != null)
			{
				fieldOk = false;
				m.sectionNode = this;
				Add(m);
				procInsertSpot = m.endLoc;
				if (fieldInsertSpot == 0)
					fieldInsertSpot = m.markLoc;
				endLoc = m.endLoc;
			}
		}

		/// <summary>
		/// Fills insert offsets that are still 0: fields default to the given mark, and methods
		/// fall back to the field offset. An empty section marked at 120 therefore gets both
		/// offsets at 120. endLoc only grows here.
		/// </summary>
		public void UpdateInsertSpots(int marcLoc, int endLoc)
		{
			if (fieldInsertSpot == 0)
				fieldInsertSpot = marcLoc;
			if (procInsertSpot == 0)
				procInsertSpot = fieldInsertSpot;
			if (endLoc > this.endLoc)
				this.endLoc = endLoc;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			foreach (Node node in keywords)
				visitor(node);
		}

		/// <summary>
		/// Empties the live member list before serialization, so the section is written without
		/// members and with a 0-0 span. Keywords are kept.
		/// </summary>
		[System.Runtime.Serialization.OnSerializing()]
		internal void OnSerializing(System.Runtime.Serialization.StreamingContext context)
		{
			Clear();
		}
	}

	[Serializable]
	public class AggregateNode : ScopedNode
	{
		public Node typeList;
		public NodeList members;
		public SectionNode typeSection;

		internal AggregateNode(Kind kind, Node name, Node typeList, NodeList members) : base(kind, name)
		{
			this.typeList = typeList;
			this.members = members;
		}

		/// <summary>
		/// Mixes the type list into the raw code with the same rotate-left-8-and-XOR step used by
		/// GetCode.
		/// </summary>
		internal override int GetRawCode()
		{
			int code = base.GetRawCode();
			if (typeList != null)
				code = ((code << 8) | (int)((uint)code >> 24)) ^ typeList.GetCode();
			return code;
		}

		/// <summary>
		/// Unlike the base version, this does not walk the children. Only the raw code and the
		/// attributes count, so changing the name or the members leaves the code unchanged.
		/// </summary>
		internal override int GetCode()
		{
			int code = GetRawCode();
			if (attributes != null)
				foreach (Node child in attributes)
					code = ((code << 8) | (int)((uint)code >> 24)) ^ child.GetCode();
			return code;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (typeList != null)
				visitor(typeList);
			if (members != null)
				visitor(members);
		}
	}

	[Serializable]
	public class ClassNode : AggregateNode
	{
		public Node forTypeId;
		internal bool forward;
		public int modifiersPlace = -1;

		 public ClassNode(Kind kind, Node typeList, NodeList members, Modifier directives) : base(kind, null, typeList, members)
		{
			this.directives = directives; 
		}

		/// <summary>
		/// Forward-declaration form: it has no type list or members, and forward is set.
		/// </summary>
		public ClassNode(Kind kind) : base(kind, null, null, null)
		{
			forward = true;
		}		
	}

}
