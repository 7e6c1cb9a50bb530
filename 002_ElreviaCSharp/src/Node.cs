/*
 * Base class for syntax tree nodes, which also serve as entries in the IDE structure view. A node
 * stores its kind and a source span. Subclasses expose their children by overriding VisitChildren,
 * which drives both the pre-order ForEach walk and enumeration, and enumeration in turn feeds the
 * structural hash in GetCode. Static helpers turn dotted type-name strings into Unresolved and
 * BinaryOp trees, and render any declaration node as text, either as a bare name or with
 * declaration syntax. The explicit interface members return defaults that subclasses change
 * through virtual hooks. SetValue turns an in-place edit of a caption into a rename of the symbol
 * found at the node's name position.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using System.Windows.Forms;							// UI manager.

namespace Elrevia.CSharp
{

	// Node - base class for the syntax tree nodes.

	internal class Node: IEnumerable, IOTAStructureNode,
			IOTAEditableStructureNode, IOTAStructureNodePopup, ICSNode {

		internal enum Kind {
			Unknown,
			// Declarations.
			Unit,
			Namespace,
			Uses,
			Alias,
			Class,
			Struct,
			Interface,
			Enum,
			Delegate,
			Const,
			Field,
			Property,
			Indexer,
			Method,
			Event,
			Ctor,
			Dtor,
			Operator,
			CtorInitializer,
			Accessors,
			Accessor,
			// Statements.
			Local,
			Block,
			Empty,
			Drop,
			If,
			Switch,
			SwitchCase,
			While,
			Do,
			For,
			Foreach,
			Break,
			Continue,
			Goto,
			Return,
			Throw,
			Try,
			Checked,
			Unchecked,
			Unsafe,
			Lock,
			Using,
			Fixed,
			Labeled,
			// Expressions.
			Unresolved,
			/// <summary>
			/// FirstExpr and LastExpr bound the expression kinds from Unresolved through Postdec;
			/// Comma, Arg and ArgList, declared after Postdec, fall outside that range.
			/// </summary>
			FirstExpr = Unresolved,
			Literal,
			This,
			Base,
			NewObject,
			NewArray,
			TypeOf,
			SizeOf,
			ArglistExpr,
			MakeRef,
			RefType,
			RefValue,
			StackAlloc,
			Nested,
			AddressOf,
			PositiveOf,
			NegativeOf,
			Not,
			BitNot,
			Deref,
			Preinc,
			Predec,
			Cast,
			Add,
			Subtract,
			Multiply,
			Divide,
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
			BitAnd,
			BitOr,
			BitXor,
			And,
			Or,
			Assign,
			AddAssign,
			SubtractAssign,
			MultiplyAssign,
			DivideAssign,
			ModAssign,
			BitAndAssign,
			BitOrAssign,
			BitXorAssign,
			ShlAssign,
			ShrAssign,
			Dot,
			Arrow,
			Call,
			CastOrCall,
			Index,
			Postinc,
			Postdec,
			Comma,
			Arg,
			ArgList,
			// Others.
			Ident,
			Type,
			FormalParam,
			Modifier,
			List,
			FormalParamList,
			Attribute,
			Error,
			// Ranges.
			LastExpr = Postdec,
		}

		// Node instance variables.

		internal	Kind	kind;
		internal	int		markLoc;
		/// <summary>
		/// Source offsets, both inclusive for ContainsOffset; a span with both at zero or below is
		/// treated by Messages as having no position.
		/// </summary>
		internal	int		startLoc;
		internal	int		endLoc;
		internal	Type	type;
		protected	bool	expanded;
		private 	bool	focused;
		private		bool	selected;
		private		int		data;

		// Visitor delegate.

		internal delegate void Visitor(Node node);

		// Constructor.

		internal Node(Kind kind) {
			this.kind = kind;
			}

		// Properties.

		internal virtual Scope scope {
			get {
				return null;
			}
		}

		// Raw node code - overridden by node classes with data.
		internal virtual int GetRawCode() {
			return (int) kind;
		}

		// Recursive node code - the XOR (^) operator is used to prevent
		// nodes of common types from being too similar (i.e. hashing adding 1
		// and hashing xoring nodes of type methos and class).
		internal virtual int GetCode() {
			int code = GetRawCode();
			foreach (Node node in this) {
				// Rotates the running code left by 5 bits, with the uint cast making the right
				// shift logical so the top 5 bits wrap to the bottom, then XORs in the child's
				// recursive code. Because of the rotation, swapping two different children usually
				// changes the result.
				code = (code << 5 | (int)((uint)code >> 27)) ^ node.GetCode();
			}
			return code;
		}
		
		// Determine if the location offset is on this node.

		internal virtual bool ContainsOffset(int offset) {
			// Both ends are inclusive: with startLoc 10 and endLoc 20, offsets 10 through 20 match
			// and 21 does not.
			return startLoc <= offset && !(endLoc < offset);
			}

		// Return the namespace node if any.

		internal virtual Node NamespaceNode {
			get { return null; }
		}

		// Return an unqualified type name
		internal virtual Node TypeNameNode {
			get { return null; }
		}
		
		public override string ToString() {
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append(kind);
			builder.Append(", (");
			builder.Append(startLoc);
			builder.Append("-");
			builder.Append(endLoc);
			builder.Append(")");
			return builder.ToString();
		}

		/// <summary>
		/// Whatever a subclass passes to the visitor here is what ForEach, enumeration and GetCode
		/// see as children; ForEach skips null children.
		/// </summary>
		internal virtual void VisitChildren(Visitor vistor) {
		}

		// Visit this node and then all of its descendants.

		internal void ForEach(Visitor visitor) {
			visitor.Invoke(this);
			// Each child is wrapped so that it recurses through its own ForEach with the same
			// visitor, which gives a depth-first pre-order walk.
			VisitChildren(new Visitor(new ForEachVisitor(visitor).Visit));
			}

		internal class ForEachVisitor {
			internal Visitor visitor;

			internal ForEachVisitor(Visitor vistor) {
				visitor = vistor;
				}

			internal void Visit(Node node) {
				if (node != null)
					node.ForEach(visitor);
				}
			}

		// IEnumerable method.

		IEnumerator IEnumerable.GetEnumerator() {
			return new NodeEnumerator(this);
			}

		private class NodeEnumerator: IEnumerator {
			private Node node;
			private ArrayList children;
			private int index;

			public NodeEnumerator(Node node) {
				this.node = node;
				children = new ArrayList();
				// Children are collected once, at construction; Reset rewinds over this snapshot
				// and does not visit the node again.
				node.VisitChildren(new Visitor(ChildVisitor));
				index = -1;
				}

			private void ChildVisitor(Node node) {
				children.Add(node);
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

		// Node name utility routines. They are all static methods because
		// they support expression nested name utility methods.

		// Create an expression (see NameOf below) from a string "X.Y*[]"
		// style syntax.

		internal static Node NodesOf(string name) {
			int i = 0;

			Node nodes = null;

			// Example: "A.B*[,]" gives Unresolved A, then Dot(A, B), then Deref of that with a
			// null right side, then Index with one Comma node. The empty string gives a single
			// Unresolved with an empty name.
			do {
				int start = i;

				for (; i < name.Length; ++i)
					if (name[i] == '.' || name[i] == '[' || name[i] == '*' || name[i] == '+')
						break;

				// '+' is consumed like '.', so a nested-type name such as "Outer+Inner" becomes
				// Outer.Inner.
				string identifier = name.Substring(start, i - start);

				if (nodes == null)
					nodes = new Unresolved(identifier);
				else
					nodes = new BinaryOp(Kind.Dot, nodes, new Unresolved(identifier));

				if (i < name.Length && (name[i] == '.' || name[i] == '+'))
					++i;
				} while (i < name.Length && name[i] != '[' && name[i] != '*');

			// Pointer stars are read only where they come before the first bracket.
			while (i < name.Length && name[i] == '*') {
				nodes = new BinaryOp(Kind.Deref, nodes, null);
				++i;
				}

			while (i < name.Length && name[i] == '[') {

				Node indexes = null;

				++i;
				// Each character between the brackets adds one Comma node, and the characters
				// themselves are not read, so "[]" gives null indexes and "[,,]" gives two nested
				// Commas.
				for (; i < name.Length && name[i] != ']'; ++i)
					indexes = new BinaryOp(Kind.Comma, indexes, null);
				++i;

				nodes = new BinaryOp(Kind.Index, nodes, indexes);
				}

			return nodes;
			}

		// Returns a name that is the fully qualified rendering of the expression
		// in an expression canonical form.

		internal static string NameOf(Node node) {
			if (node == null)
				return "";

			switch (node.kind) {
			case	Kind.Unresolved:
				return ((Unresolved) node).name;

			case Kind.Dot: {
				BinaryOp b = (BinaryOp) node;
				return NameOf(b.left) + "." + NameOf(b.right);
				}

			case Kind.Index: {
				BinaryOp b = (BinaryOp) node;
				return NameOf(b.left) + "[" + NameOf(b.right) + "]";
				}

			case Kind.Deref: {
				BinaryOp b = (BinaryOp) node;
				return NameOf(b.left) + "*";
				}

			case Kind.This:
				return "this";

			case Kind.Base:
				return "base";

			// In this form Type nodes render as "<error>"; the two-argument overload renders them
			// by their type name.
			case Kind.Type:
				return "<error>";

			case Kind.Error:
				return "<error>";

			default:
				// InternalError throws, so any kind not listed here, including Comma, raises an
				// exception and the return below is not reached.
				Messages.InternalError();
				break;
				}

			return "";
			}

		// Return true if the node is an error free name.

		internal static bool IsName(Node node) {
			// Null counts as a name, so an Index with null indexes, as in X[], still passes.
			if (node == null)
				return true;

			switch (node.kind) {
			case Kind.Unresolved:
			case Kind.This:
			case Kind.Base:
				return true;

			case Kind.Deref: {
				BinaryOp b = (BinaryOp) node;
				return IsName(b.left);
				}

			case Kind.Dot:
			case Kind.Index:{
				BinaryOp b = (BinaryOp) node;
				return IsName(b.left) && IsName(b.right);
				}

			default:
				return false;
				}
			}

		// Returns the name of the declaration syntax for a node.

		internal static string NameOf(Node node, bool declSyntax) {
			if (node == null)
				return "";

			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			bool stat;

			// declSyntax adds keywords, types and parameter lists; without it only the bare name
			// is produced, which is what EditCaption and NodeComparer use.
			switch (node.kind) {
			case Kind.Unit:
			case Kind.Namespace:
			case Kind.Accessor: {
				if (declSyntax && node.kind == Kind.Namespace)
					builder.Append("namespace ");
				NamedNode named = (NamedNode) node;
				builder.Append(NameOf(named.name, false));
				break;
				}

			case Kind.Uses: {
				UsesNode uses = (UsesNode) node;
				builder.Append(NameOf(uses.name, false));
				break;
				}

			case Kind.Alias: {
				AliasNode alias = (AliasNode) node;
				builder.Append(NameOf(alias.name, false));
				if (declSyntax) {
					builder.Append(" = ");
					builder.Append(NameOf(alias.actual, false));
					}
				break;
				}

			case Kind.Class:
			case Kind.Struct:
			case Kind.Interface: {
				AggregateNode agg = (AggregateNode) node;
				if (declSyntax) {
					switch (node.kind) {
					case Kind.Class:
						builder.Append("class ");
						break;
					case Kind.Struct:
						builder.Append("struct ");
						break;
					case Kind.Interface:
						builder.Append("interface ");
						break;
					default:
						break;
						}
					}
				builder.Append(NameOf(agg.name, false));
				if (declSyntax) {
					// With declSyntax a class shows its base list in parentheses, such as "class
					// C(Base)", and shows "class C()" when it has none.
					builder.Append('(');
					if (agg.typeList != null)
						builder.Append(NameOf(agg.typeList, false));
					builder.Append(')');
					}
				break;
				}

			case Kind.Enum: {
				EnumNode en = (EnumNode) node;
				if (declSyntax)
					builder.Append("enum ");
				builder.Append(NameOf(en.name, false));
				if (declSyntax)
					builder.Append('{').Append('}');
				break;
				}

			case Kind.Const:
			case Kind.Field:
			case Kind.Property:
			case Kind.Indexer:
			case Kind.Event: {
				ScopedNode scoped = (ScopedNode) node;
				FieldNode field = node as FieldNode;
				PropertyNode prop = node as PropertyNode;
				Node name = scoped.name;

				// A type already resolved to a TypeRef prints through SymbolsInfo.typeName; any
				// other type node prints its syntax.
				if (declSyntax && field != null) {
					TypeRef tr = field.typeName as TypeRef;
					if (tr == null)
						builder.Append(NameOf(field.typeName, false));
					else
						builder.Append(SymbolsInfo.typeName(tr.type));
					builder.Append(' ');
					}
				else if (declSyntax && prop != null) {
					TypeRef tr = prop.typeName as TypeRef;
					if (tr == null)
						builder.Append(NameOf(prop.typeName, false));
					else
						builder.Append(SymbolsInfo.typeName(tr.type));
					builder.Append(' ');
					}

				// For properties return name of the parent of assignment to simplify
				// the expression.
				if (name.kind == Kind.Assign)
					name = ((BinaryOp) name).left;

				builder.Append(NameOf(name, false));
				if (declSyntax && prop != null) {
					Accessor getName = prop.accessors.@get, setName = prop.accessors.@set;
					if (getName != null || setName != null) {
						builder.Append(' ');
						if (getName != null)
							builder.Append("get {").Append(NameOf(getName, false)).Append("} ");
						if (setName != null)
							builder.Append("set {").Append(NameOf(setName, false)).Append("} ");
						}
					}
				break;
				}

			case Kind.Delegate:
			case Kind.Method:
			case Kind.Ctor:
			case Kind.Dtor:
			case Kind.Operator: {
				Node resultType, name;
				FormalParamList parms;

				// stat marks only the delegate case here.
				stat = node.kind == Kind.Delegate;
				if (stat) {
					DelegateNode dNode = (DelegateNode) node;
					resultType = dNode.resultType;
					name = dNode.name;
					parms = dNode.parms;
					}
				else {
					MethodNode mNode = (MethodNode) node;
					resultType = mNode.returnType;
					name = mNode.name;
					parms = mNode.parms;
					}

				if (declSyntax) {
					TypeRef tr = resultType as TypeRef;
					if (stat) builder.Append("delegate ");
					if (tr == null)
						builder.Append(NameOf(resultType, false));
					else
						builder.Append(SymbolsInfo.typeName(tr.type));
					builder.Append(' ');
					}
				builder.Append(NameOf(name, false));
				if (declSyntax) {
					builder.Append('(');
					// first starts false and turns true after the first parameter, so a comma goes
					// before every parameter but the first, giving "(int a, string b)".
					bool first = false;
					foreach (FormalParamNode fParm in parms) {
						if (first)
							builder.Append(", ");
						else
							first = true;
						TypeRef tr = fParm.typeName as TypeRef;
						if (tr == null)
							builder.Append(NameOf(fParm.typeName, false));
						else
							builder.Append(SymbolsInfo.typeName(tr.type));
						builder.Append(' ');
						builder.Append(NameOf(fParm.name, false));
						}
					builder.Append(')');
					}
				break;
				}

			case Kind.Comma: {
				BinaryOp b = (BinaryOp) node;
				builder.Append(NameOf(b.left, false));
				// A Comma whose right side is null prints only its left side, with no trailing
				// comma.
				if (b.right != null) {
					builder.Append(",");
					builder.Append(NameOf(b.right, false));
					}
				break;
				}

			case Kind.Unresolved:
				builder.Append(((Unresolved) node).name);
				break;

			case Kind.Dot: {
				BinaryOp b = (BinaryOp) node;
				builder.Append(NameOf(b.left, false) + "." + NameOf(b.right, false));
				break;
				}

			case Kind.Deref: {
				BinaryOp b = (BinaryOp) node;
				builder.Append(NameOf(b.left, false) + "*");
				break;
				}

			case Kind.Index: {
				BinaryOp b = (BinaryOp) node;
				builder.Append(NameOf(b.left, false) + "[" + NameOf(b.right, false) + "]");
				break;
				}

			case	Kind.Type: {
				TypeRef tr = (TypeRef) node;
				builder.Append(SymbolsInfo.typeName(tr.type));
				break;
				}

			default:
				// Unhandled kinds return localized unknown text rather than throwing, unlike the
				// one-argument NameOf.
				return GlobalResources.GetString("strUnknown");
				}

			return builder.ToString();
			}

		// Implementation of IOTAEditableStructureNode OTA interface functions.

		#region Elrevia.Studio.ToolsAPI.IOTAStructureNode Members

		int IOTAStructureNode.AddChildNode(IOTAStructureNode node, int index) {
			// Always returns -1 and adds nothing.
			return -1;
		}

		string IOTAStructureNode.Caption {
			get { return Caption; } 
		}

		virtual internal string Caption {
			// Follows the current structure-view option, so switching DeclarationSyntax changes
			// every caption, while EditCaption stays the bare name.
			get { return NameOf(this, CSharpStructureContext.options.DeclarationSyntax); }
		}
		
		int IOTAStructureNode.ChildCount {
			get { return ChildCount; }
		}

		virtual internal int ChildCount {
			get { return 0; }
		}

		IOTAStructureNode IOTAStructureNode.Get_Child(int index) {
			return get_Child(index);
		}
		
		virtual internal IOTAStructureNode get_Child(int index) {
			return null;
		}

		string IOTAEditableStructureNode.EditCaption {
			get { return NameOf(this, false); } 
		}

		bool IOTAStructureNode.Expanded {
			get { return expanded; } 
			set { expanded = value; }
		}

		bool IOTAStructureNode.Focused {
			get { return focused; } 
			set { focused = value; } 
		}

		string IOTAStructureNode.Hint {
			get { return ""; } 
		}

		int IOTAStructureNode.ImageIndex {
			get { return ImageIndex; }
		}

		virtual internal int ImageIndex {
			get { return 0; } // Index for image that represents the node type.
		}

		string IOTAStructureNode.Name {
			get {
				// With no namespace node, null passes IsName and NameOf returns empty text, so the
				// name is empty.
				if (IsName(this.NamespaceNode)) {
					return NameOf(this.NamespaceNode);
				}
				return "";
			}
		}

		IOTAStructureNode IOTAStructureNode.Parent {
			get { return get_Parent(); }
		}
		
		virtual internal IOTAStructureNode get_Parent() {
			return null;
		}

		bool IOTAStructureNode.Selected {
			get { return selected; } 
			set { selected = value; } 
		}

		int IOTAStructureNode.StateIndex {
			get { return -1; } 
		}

		int IOTAStructureNode.Data {
			get {
				return data;
			}
			set {
				data = value;
			}
		}

		void IOTAStructureNode.RemoveChildNode(int index) {}
		
		#endregion
		
		Node ICSNode.getNode() {
			return this;
		}

		// Qualify, if required, the methods/variables in Node
		// for unambiguous overriding in derived classes.
		#region IOTAEditableStructureNode Members

		bool Elrevia.Studio.ToolsAPI.IOTAEditableStructureNode.CanEdit {
			get {
				return CanEdit;
			}
		}

		virtual internal bool CanEdit {
			get { return false; }
		}

		void Elrevia.Studio.ToolsAPI.IOTAEditableStructureNode.SetValue(string value) {
			// Verify that 'value' is a nonreserved language identifier
			bool legalIdentifier = !(Tokens.IsReservedWord(value) || 
				String.Compare(value, NameOf(this, false)) == 0 ||
				!Tokens.IsValidLanguageIndependentIdentifier(value)); 
			// A reserved word, an invalid identifier, or text equal to the current bare name is
			// ignored without notice. The comparison is case-sensitive, so a change of letter case
			// alone still renames.
			if (legalIdentifier) 
			{
				ElreviaIDE.GetService(typeof(IOTAStructureView));
				IOTAModuleServices moduleSvs = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
				IOTAModule currentModule = moduleSvs.CurrentModule;
				if (currentModule != null) {	// If no IOTAModule, not a C# file, dont bother going on.
					try {
						CSFileSymbolManager csMgr = (CSFileSymbolManager)CSFileSymbolManager.mappings[currentModule];
						if (csMgr != null) { // If us no CSFileSymbolManager then not a C# file, dont bother going on.
							CompilationUnitNode unitNode;
							Elrevia.Studio.Languages.QueryFlags queryFlags = 0;
							String existingName;
							Symbol symbol = null;
							Scope symScope = null;

							unitNode = csMgr.Project.GetUnit(csMgr.GetCurrentFileName());
							// The symbol is looked up at nameStartLoc, which subclasses can move
							// onto the name itself. A value of -1, or an offset outside the unit,
							// stops the rename.
							int pos = nameStartLoc;
							if (pos != -1 && unitNode != null && unitNode.ContainsOffset(pos)) 
							{
								// Finds the symbol and its scope at that offset; a rename starts
								// only when a symbol is found, and the refactoring object is not
								// kept.
								CSharpInsite.NodeAndScopeFor(pos, unitNode, GlobalList.Current.scope, 0, out symbol, out symScope, out queryFlags);
								if (symbol != null) {
									new RenameRefactoring(csMgr, symbol, symScope, value, true);
								}
							}
						}
					} finally {
						// Interop modules have their COM reference released in finally, so it is
						// freed even when the lookup or rename throws.
						if ( currentModule is Elrevia.Studio.Interop.IInteropModule )
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(currentModule);
							currentModule = null;
						}
					}
				}
			}
		}

		void Elrevia.Studio.ToolsAPI.IOTAStructureNodePopup.InitPopupMenu(Elrevia.Studio.ToolsAPI.IOTAStructureNodeMenuItem popupMenu)
		{
			// Appends a Rename entry at the end of the node's popup menu.
			popupMenu.InsertItem(popupMenu.Count, new RenameNodeMenuItem("RenameItem", GlobalResources.GetString("strRename")));
		}

		virtual internal int nameStartLoc {
			// Defaults to startLoc; StructureListNode sets startLoc to -1, which makes SetValue
			// skip it.
			get { return startLoc; }
		}
		#endregion

	}
}
