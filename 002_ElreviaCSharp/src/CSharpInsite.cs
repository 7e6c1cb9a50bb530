/*
 * Answers the IDE's code-insight queries for one C# project. These queries include the symbol or
 * scope under the cursor, member lists for completion, hover hints, doc comments, help keywords
 * and the parameter lists of the call being typed. Most entry points take the shared
 * CSharpLanguage.barrier lock, refresh the project's symbols, and convert the editor's
 * file/line/column into a global offset through Sources. They then walk each compilation unit's
 * syntax tree down to the node that holds that offset, switching to a qualifier type's scope when
 * they cross a dot. Results go back as integer handles made by the project's ObjectToInt and
 * SymbolToInt, and caught exceptions are logged and turned into empty or zero results.
 */
using System;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

using Elrevia.Studio.Languages;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Refactoring;


namespace Elrevia.CSharp
{
	/// <summary>
	/// Insight service bound to one project. The project turns symbols, scopes and other objects
	/// into the handles the IDE passes back into these methods, and turns those handles back into
	/// objects.
	/// </summary>
	class CSharpInsite : IInsite
	{
		CSharpProject project;
		IOTAModule module;

		public CSharpInsite(CSharpProject project, IOTAModule module)
		{
			this.project = project;
			this.module = module;
		}

		/// <summary>
		/// Descends from node to the node that holds offset, resolving as it goes, and returns the
		/// resolved node or null. For "a.b" with the cursor on b, a is resolved first, and b is
		/// then resolved in the scope of a's type.
		/// </summary>
		internal static Node FindAndResolveCurrentNode(int offset, Node node, Scope scope)
		{
			// return the leaf node selected, as well as all parts
			// of nodes qualifying that node from the outside
			if (!node.ContainsOffset(offset))
				return null;
			switch(node.kind)
			{
			case Node.Kind.Dot:
			{
				BinaryOp op = (BinaryOp) node;
				CSharpResolver.Resolve(op.left, scope, null);
				if (op.left.type == null || op.left.type.kind == Type.Kind.Error)
					return null;
				// An offset past the qualifier's end means the cursor is on the member part, which
				// must be looked up in the qualifier type's scope and not in the enclosing one.
				if (offset > op.left.endLoc)
				{
					if (op.left.type != null && op.left.type.kind != Type.Kind.Error)
					scope = op.left.type.UnfilteredType.scope;
					return FindAndResolveCurrentNode(offset, op.right, scope);
				}
				// The cursor is inside the qualifier itself, so the enclosing scope still applies.
				return FindAndResolveCurrentNode(offset, op.left, scope);
			}
			// An Unresolved node is the leaf this search is after. A failed resolution returns
			// null so the caller can go on to other children.
			case Node.Kind.Unresolved:
				CSharpResolver.Resolve(node, scope, null);
				if (node.type == null || node.type.kind == Type.Kind.Error)
					return null;
				return node;
			// Only the attribute's name is searched here. Other offsets inside the attribute fall
			// through to the general child search below.
			case Node.Kind.Attribute:
			{
				Attribute attr = (Attribute) node;
				Node name = attr.name;
				if (name != null && name.ContainsOffset(offset))
					return FindAndResolveCurrentNode(offset, name, scope);
				break;
			}
			}
			// Namespace and type-name parts are tried before the ordinary children.
			if (node.NamespaceNode != null && node.NamespaceNode.ContainsOffset(offset))
				return FindAndResolveCurrentNode(offset, node.NamespaceNode, scope);
			if (node.TypeNameNode != null && node.TypeNameNode.ContainsOffset(offset))
				return FindAndResolveCurrentNode(offset, node.TypeNameNode, scope);
			// The first child whose recursion yields a node wins. A child that holds the offset
			// but fails to resolve does not stop the later children from being tried.
			foreach(Node child in (IEnumerable)node)
			{
				if (child.ContainsOffset(offset))
				{
					Node found = FindAndResolveCurrentNode(offset, child, scope);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the symbol at offset together with the scope and query flags that completion
		/// should use there. True mostly means the offset lies inside node; found may still be
		/// null, and foundScope then tells which scope to list.
		/// </summary>
		internal static bool NodeAndScopeFor(int offset, Node node, Scope scope, 
			QueryFlags flags,
			out Symbol found, out Scope foundScope, out QueryFlags foundFlags)
		{
			// Kept so that a namespace declaration's own name is looked up from the surrounding
			// scope and not from inside the namespace.
			Scope firstScope = scope;
			found = null;
			foundScope = null;
			foundFlags = (QueryFlags)0;
			if (!node.ContainsOffset(offset))
				return false;
			// A node that carries its own scope replaces the inherited one for everything beneath
			// it.
			if (node.scope != null)
				scope = node.scope;
			// Defaults are set before the switch, so an early break still reports the scope in
			// effect at this node.
			foundScope = scope;
			foundFlags = flags;
			switch (node.kind)
			{
				case Node.Kind.Method:
				{
					MethodNode mn = (MethodNode) node;
					// Only a cursor on the method's name is handled here. Offsets in the
					// parameters or the body go to the child search below.
					if (!mn.name.ContainsOffset(offset))
						break;
					Node resolved = FindAndResolveCurrentNode(offset, mn.name, scope);
					if (resolved == null)
						break;
					// The declared name is looked up first, and the resolved leaf's name is the
					// fallback.
					string name = Node.NameOf(mn.name);
					Symbol sym = scope.Find(name);
					if (sym == null)
					{
						name = Node.NameOf(resolved);
						sym = scope.Find(name);
					}
					// Only method-like symbols can be matched against this declaration to pick one
					// overload.
					if (sym.kind != Symbol.Kind.Method && sym.kind != Symbol.Kind.Constructor &&
						sym.kind != Symbol.Kind.Destructor)
						break;
					found = CSharpResolver.MatchOverloadedDecl((MethodSymbol) sym, mn);
					foundFlags = flags;
					foundScope = found == null ? null : scope;
					if (found != null)
						return true;
					return false;
				}
				case Node.Kind.Namespace:
				{
					NamespaceNode nn = (NamespaceNode) node;
					if (!nn.name.ContainsOffset(offset))
						break;
					// Restores the outer scope, and the child search below then reaches the name
					// through NamespaceNode with the Namespaces flag added.
					scope = firstScope;
					break;
				}
				case Node.Kind.Alias:
				{
					AliasNode an = (AliasNode) node;
					if (an.name.ContainsOffset(offset))
						return NodeAndScopeFor(offset, an.name, scope, flags, out found, out foundScope, out foundFlags);
					if (an.actual.ContainsOffset(offset))
						return NodeAndScopeFor(offset, an.actual, scope, flags, out found, out foundScope, out foundFlags);
					break;
				}
				// Always returns true. If the qualifier fails to resolve, scope and flags are
				// cleared so nothing is offered. For "obj." the member part is an Unresolved node
				// with an empty name, which returns false, so the scope of obj's type is restored
				// and completion lists obj's members.
				case Node.Kind.Dot:
				{
					BinaryOp dot = (BinaryOp) node;
					if (offset > dot.left.endLoc)
					{
						CSharpResolver.Resolve(dot.left, scope, null);
						if (dot.left.type != null && dot.left.type.kind != Type.Kind.Error)
						{
							scope = dot.left.type.UnfilteredType.scope;
							if (!NodeAndScopeFor(offset, dot.right, scope, flags, out found, out foundScope, out foundFlags))
							{
								foundScope = scope;
								foundFlags = flags;
							}
						}
						else
						{
							foundScope = null;
							foundFlags = (QueryFlags)0;
						}
					}
					else
						NodeAndScopeFor(offset, dot.left, scope, flags, out found, out foundScope, out foundFlags);
					return true;
				}
				// Handles only a cursor on the called name. Offsets inside the arguments fall
				// through to the child search. The whole call is resolved first so that the callee
				// gets a type.
				case Node.Kind.Call:
				{
					BinaryOp call = (BinaryOp) node;
					bool nodeCareAbout = false;
					Scope initialScopeToUse = scope;
					Node nodeBeforeTheCall = null;
					CSharpResolver.Resolve(call, scope, null);
					if (call.left.type == null || call.left.type.kind == Type.Kind.Error)
						break;
					switch (call.left.kind)
					{
						case Node.Kind.Dot:
						{
							BinaryOp left = (BinaryOp) call.left;
							// The called member is looked up in the scope of its qualifier's type.
							initialScopeToUse = left.left.type.UnfilteredType.scope;
							// Only the member part of a qualified callee counts. A cursor on the
							// qualifier is left to the child search.
							nodeCareAbout = left.right.ContainsOffset(offset);
							nodeBeforeTheCall = left.right;
							break;
						}
						case Node.Kind.Unresolved:
						{
							nodeCareAbout = true;
							nodeBeforeTheCall = call.left;
							break;
						}
					}
					if (!nodeCareAbout || nodeBeforeTheCall == null || !nodeBeforeTheCall.ContainsOffset(offset))
						break;
					// The arguments are resolved before overload matching so MatchOverloadedCall
					// can compare them with each candidate.
					if (call.right != null)
						CSharpResolver.Resolve(call.right, initialScopeToUse, null);
					if (nodeBeforeTheCall.type == null)
						break;
					else if (nodeBeforeTheCall.type.kind == Type.Kind.Method)
					{
						found = nodeBeforeTheCall.type.symbol;
						if (found == null)
							break;
						foundFlags = flags;
						foundScope = initialScopeToUse;
						return true;
					}
					else if (nodeBeforeTheCall.type.kind == Type.Kind.Overloaded)
					{
						OverloadedType overloaded = (OverloadedType) nodeBeforeTheCall.type;
						found = CSharpResolver.MatchOverloadedCall(overloaded, (Arg) call.right, initialScopeToUse);
						if (found == null)
							break;
						foundFlags = flags;
						foundScope = initialScopeToUse;
						return true;
					}
					break;
				}
				case Node.Kind.Unresolved:
				{
					// An empty name (cursor right after a dot) returns false with no scope, so a
					// Dot caller supplies the qualifier's scope. Otherwise true is returned even
					// when nothing is found, so the scope is still available for listing.
					Unresolved un = (Unresolved) node;
					if (un.name == "")
					{
						foundScope = null;
						foundFlags = flags;
						return false;
					}
					// In a type or namespace position only types are looked up, so a field or
					// local with the same name cannot shadow the type.
					if ((flags & (QueryFlags.Types | QueryFlags.Namespaces)) != 0)
						found = scope.FindType(un.name);
					else
						found = scope.Find(un.name);
					// In attribute position, [Serializable] falls back to "SerializableAttribute"
					// when the bare name finds nothing.
					if (found == null && (flags & QueryFlags.Attributes) != 0)
						found = scope.Find(un.name + "Attribute");
					foundScope = scope;
					foundFlags = flags;
					return true;
				}
				case Node.Kind.Attribute:
				{
					Attribute attr = (Attribute) node;
					Node name = attr.name;
					if (name == null || name.startLoc > offset || name.endLoc < offset)
						break;
					// The Attributes flag is added so the suffix fallback above applies to the
					// name.
					NodeAndScopeFor(offset, name, scope, flags | QueryFlags.Attributes,
						out found, out foundScope, out foundFlags);
					return true;
				}
				case Node.Kind.Arrow:
					break;
				default:
					break;
			}
			// A namespace position adds the Namespaces flag and a type-name position adds Types.
			// SymbolCollector uses these flags to narrow the list it returns.
			if (node.NamespaceNode != null && node.NamespaceNode.ContainsOffset(offset))
				return NodeAndScopeFor(offset, node.NamespaceNode, scope, 
					flags | QueryFlags.Namespaces, out found, out foundScope, out foundFlags);
			if (node.TypeNameNode != null && node.TypeNameNode.ContainsOffset(offset))
				return NodeAndScopeFor(offset, node.TypeNameNode, scope,
					flags | QueryFlags.Types, out found, out foundScope, out foundFlags);
			// Stops at the first child that returns true. After a child returns false, its cleared
			// out values remain unless a later child overwrites them.
			foreach(Node child in (IEnumerable)node)
			{
				if (child.startLoc <= offset && child.endLoc >= offset)
				{
					if (NodeAndScopeFor(offset, child, scope, flags, out found, out foundScope, out foundFlags))
						break;
				}
			}
			// Reached when the node holds the offset but no branch above returned.
			return true;
		}

		/// <summary>
		/// Refreshes symbols, converts the location to a global offset, and asks each compilation
		/// unit in turn; the first unit that reports true decides the result. If getSymbol is set,
		/// the result is a symbol handle. Otherwise it is a plain scope handle when no flags apply,
		/// or a FilteredSymbols handle that carries both scope and flags, which GetSymbols unpacks.
		/// Zero means no unit holds the offset.
		/// </summary>
		private IntPtr NodeSymbolOrScopeFor(SourceLocation location, bool getSymbol)
		{
			project.EnsureValidSymbols();
			Location loc;
			loc.name = null;
			loc.fileIndex = location.fileIndex;
			loc.line = location.line;
			loc.column = location.column;
			int offset = Sources.LocationToOffset(loc);
			QueryFlags flags = (QueryFlags) 0;
			Symbol found = null;
			Scope foundScope = null;

			foreach(Node node in project.GlobalScope.compilationUnits.Values)
			{
				if (NodeAndScopeFor(offset, node, project.GlobalScope.scope, 
					(QueryFlags) 0, out found, out foundScope, out flags))
				{
					if (getSymbol)
						return project.SymbolToInt(found);
					else if (flags == (QueryFlags) 0)
						return project.ScopeToInt(foundScope);
					else
						return project.ObjectToInt(new FilteredSymbols(foundScope, flags));
				}
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Returns the innermost class or struct type whose extent holds offset, descending through
		/// units and namespaces. Only the first child holding the offset is examined. For a method
		/// inside class Inner nested in Outer, the method node yields null, so Inner's own type is
		/// returned.
		/// </summary>
		private Type ContextOf(int offset, Node root)
		{
			foreach(Node node in (IEnumerable)root)
			{
				if (node.startLoc <= offset && node.endLoc >= offset)
				{
					switch(node.kind)
					{
					case Node.Kind.Unit:
					case Node.Kind.Namespace:
						return ContextOf(offset, node);
					case Node.Kind.Class:
					case Node.Kind.Struct:
					{
						Type t = ContextOf(offset, node);
						if (t == null)
							return node.type;
						return t;
					}
					case Node.Kind.Uses:
					case Node.Kind.Alias:
					default:
						return null;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The index is looked up under the lock. Any exception is logged and yields an empty
		/// string.
		/// </summary>
		string IInsite.GetFilename(int index)
		{
			try
			{
				lock(CSharpLanguage.barrier)
					return project.Files[index];
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
				return "";
			}
		}

		/// <summary>
		/// -1 is returned when the lookup throws.
		/// </summary>
		int IInsite.GetIndex(string filename)
		{
			try
			{
				lock(CSharpLanguage.barrier)
					return project.GetIndexOf(filename);
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
				return -1;
			}

		}

		/// <summary>
		/// Returns a handle to the symbol under the cursor, or zero.
		/// </summary>
		IntPtr IInsite.SymbolAt(SourceLocation location)
		{
			try
			{
				lock(CSharpLanguage.barrier)
					return NodeSymbolOrScopeFor(location, true);
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
				return IntPtr.Zero;
			}
		}

		/// <summary>
		/// The insite point stays set only while the lookup runs. The finally block clears it even
		/// if the lookup throws, so it never carries into later queries.
		/// </summary>
		IntPtr IInsite.ScopeAt(SourceLocation location)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					project.SetInsitePoint(location);
					try
					{
						return NodeSymbolOrScopeFor(location, false);
					}
					finally
					{
						project.ClearInsitePoint();
					}
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
				return IntPtr.Zero;
			}

		}

		/// <summary>
		/// Resolves a name from the global scope after the symbols have been refreshed.
		/// </summary>
		IntPtr IInsite.FindSymbol(string name)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					project.EnsureValidSymbols();
					Symbol symbol = Resolvers.Find(project.GlobalScope.scope, name);
					return project.SymbolToInt(symbol);
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
				return IntPtr.Zero;
			}
		}

		/// <summary>
		/// Returns a handle to the enclosing class or struct type. GetSymbols later receives it as
		/// sourceContext and hands it to SymbolCollector as the accessibility context. Zero means
		/// no enclosing type, or a logged exception.
		/// </summary>
		IntPtr IInsite.GetSourceContext(SourceLocation location)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					project.EnsureValidSymbols();
					Location loc;
					loc.name = null;
					loc.fileIndex = location.fileIndex;
					loc.line = location.line;
					loc.column = location.column;
					int offset = Sources.LocationToOffset(loc);

					foreach(Node node in project.GlobalScope.compilationUnits.Values)
					{
						Type context = ContextOf(offset, node);
						if (context != null)
							return project.ObjectToInt(context);
					}
				}
			}
			catch (Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Gives the C# keyword for the kind of a declared type. Null, error, namespace and other
		/// kinds get localized placeholder text instead.
		/// </summary>
		internal static string typeKindName(Type type)
		{
			if (type == null)
				return GlobalResources.GetString("strInvalidName");
			switch (type.kind)
			{
				case Type.Kind.Error:
					return GlobalResources.GetString("strUndefinedTypeName");
				case Type.Kind.Namespace:
					break;
				case Type.Kind.Class:
					return "class";
				case Type.Kind.Struct:
					return "struct";
				case Type.Kind.Interface:
					return "interface";
				case Type.Kind.Enum:
					return "enum";
				case Type.Kind.Delegate:
					return "delegate";
			}
			return GlobalResources.GetString("strInvalidName");
		}

		/// <summary>
		/// A type without a symbol cannot be named, so it gets the localized unknown-type text.
		/// </summary>
		internal static string typeName(Type type)
		{
			if (type == null || type.symbol == null)
				return GlobalResources.GetString("strUnknownType");
			return CSharpTypes.GetTypeName(type);
		}

		/// <summary>
		/// Builds a one-line hover text from the symbol's kind. When the symbol has a source
		/// position, the file name and line are appended. Null is returned only after a logged
		/// exception.
		/// </summary>
		string IInsite.SymbolHint(IntPtr sym)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					Symbol symbol = project.IntToSymbol(sym);
					if (symbol == null)
						return GlobalResources.GetString("strUndefinedSymbol");
					string result;
					switch(symbol.kind)
					{
						case Symbol.Kind.Namespace:
							result = String.Format("namespace {0}", symbol.fullName);
							break;
						case Symbol.Kind.Alias:
							AliasSymbol alias = (AliasSymbol) symbol;
							result = String.Format("using {0} = {1}", alias.name, alias.target.fullName);
							break;
						case Symbol.Kind.Type:
							result = String.Format("{0} {1}", typeKindName(symbol.type), symbol.fullName);
							break;
						case Symbol.Kind.Field:
						case Symbol.Kind.Param:
						case Symbol.Kind.Local:
							result = String.Format("{0} {1}", typeName(symbol.type), symbol.fullName);
							break;
						case Symbol.Kind.Property:
							result = String.Format("property {0} {1}", typeName(symbol.type), symbol.fullName);
							break;
						case Symbol.Kind.Method:
							result = String.Format("method {0} {1}(...)", typeName(((MethodType) symbol.type).returnType), symbol.fullName);
							break;
						case Symbol.Kind.Event:
							result = String.Format("event {0} {1}", typeName(symbol.type), symbol.fullName);
							break;
						case Symbol.Kind.Indexer:
							result = String.Format("{0} {1}[...]", typeName(symbol.type), symbol.fullName);
							break;
						case Symbol.Kind.Constructor:
							result = String.Format("{0}(...)", symbol.container.fullName);
							break;
						case Symbol.Kind.Destructor:
							result = String.Format("~{0}(...)", symbol.container.fullName);
							break;
						case Symbol.Kind.Operator:
							string op;
							OperatorSymbol opsym = (OperatorSymbol) symbol;
							switch(opsym.token)
							{
							case Tokens.Explicit:
								op = "explicit operator {0}";
								break;
							case Tokens.Implicit:
								op = "implicit operator {0}";
								break;
							default:
								// The first Format escapes "{0}" as "{{0}}" so the second Format
								// can insert the container's name. A binary operator in N.Vec
								// therefore reads "binary operator N.Vec.<token text>".
								op = String.Format("{0} operator {{0}}.{1}", 
									opsym.style == OperatorSymbol.Style.Unary ? "unary" : "binary",
									Tokens.TokenToStr(opsym.token));
								break;
							}
							op = String.Format(op, symbol.container.fullName);
							result = String.Format("{0} {1}(...)", typeName(symbol.type), op);
							break;
						case Symbol.Kind.Label:
							result = String.Format("label {0}", symbol.name);
							break;
						default:
							return GlobalResources.GetString("strUnknownType");
					}

					// if the symbol has a source location, show file, line as well
					if (symbol.startLoc > 0)
					{
						Location loc = Sources.OffsetToLocation(symbol.startLoc);
						string path = loc.name;
						// Keeps only the text after the later of the last backslash or slash.
						// "src\\a/b.cs" gives "b.cs", and a hint then looks like "method int
						// N.C.M(...) - b.cs(12)".
						int i = path.LastIndexOf ("\\");
						int j = path.LastIndexOf ("/");
						if (j > i)
							i = j;
						if (i >= 0)
							path = path.Substring (i+1);
						return string.Format ("{0} - {1}({2})", result, path, loc.line);
					}
					return result;
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			return null;
		}
		/// <summary>
		/// An empty string stands for an unknown handle or a logged exception.
		/// </summary>
		string IInsite.SymbolName(IntPtr sym)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					Symbol symbol = project.IntToSymbol(sym);
					if (symbol != null)
						return symbol.name;
 				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			return "";
		}

		/// <summary>
		/// markLoc is taken as the offset where the symbol's doc comments end.
		/// </summary>
		string IInsite.SymbolDocComment(IntPtr sym)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					Symbol symbol = project.IntToSymbol(sym);
					if (symbol != null)
						return GetDocCommentsEnding(symbol.markLoc);
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			return "";
		}

		/// <summary>
		/// Builds the keyword sent to help. Types, fields, params and locals use their type's full
		/// name plus its kind word, such as "N.C class", and constructors use the container name
		/// plus ".New".
		/// </summary>
		string IInsite.SymbolHelpQuery(IntPtr sym)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					Symbol symbol = project.IntToSymbol(sym);
					if (symbol != null)
					{
						switch(symbol.kind)
						{
						case Symbol.Kind.Namespace:
							return symbol.fullName;
						case Symbol.Kind.Type:
						case Symbol.Kind.Field:
						case Symbol.Kind.Param:
						case Symbol.Kind.Local:
							Type type = symbol.type;
							if (type != null)
								return type.symbol.fullName + " " + typeKindName(type);
							break;
						case Symbol.Kind.Method:
							return symbol.fullName;
						case Symbol.Kind.Property:
						case Symbol.Kind.Event:
							return symbol.fullName;
						case Symbol.Kind.Constructor:
							return symbol.container.fullName + ".New";
						}
						return symbol.fullName;
					}
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			return "";
		}

		/// <summary>
		/// Reads source text between two global offsets. The reader position is made file-relative
		/// by subtracting the file's base offset, and end-start bytes are decoded as UTF-8. Both
		/// offsets are taken to lie in the same file, and the reader and file are closed in finally
		/// blocks.
		/// </summary>
		private string GetSourceText(int start, int end)
		{
			Location startloc = Sources.OffsetToLocation(start);
			IOTAVirtualFile file = project.OpenFile(startloc.fileIndex);
			try
			{
				int boffset = Sources.FileOffset(startloc.fileIndex);
				IOTAFileReader reader = file.GetReader(start - boffset);
				try
				{
					byte[] bytes = reader.Read(end-start, 0);
					return Encoding.UTF8.GetString(bytes);
				}
				finally
				{
					reader.Close();
				}
			}
			finally
			{
				file.Close();
			}
		}

		private string GetDocCommentsEnding(int end)
		{
			StringBuilder sb = new StringBuilder();
			// Called before Sources.Comments is read, so that the comment list read is this
			// project's.
			project.MakeCurrent();
			IList comments = Sources.Comments;
			for(int ix = 0; ix < comments.Count; ix++)
			{
				Comment comment = (Comment) comments[ix];
				// Each doc comment whose end offset equals end contributes its text.
				if (comment.docComment && comment.endOffset == end)
				{
					int nextEnd = end;
					int start = ix;
					for(int i = ix; i >= 0; --i)
					{
						comment = (Comment) comments[i];
						if (!comment.docComment || comment.endOffset != nextEnd)
							break;
						start = i;
						nextEnd = comment.endOffset;
					}
					for(int i = start; i <= ix; i++)
					{
						comment = (Comment) comments[i];
						// The first three characters of each comment are skipped, and the
						// remaining text is appended.
						string commentText = GetSourceText(comment.startOffset + 3, comment.endOffset);
						sb.Append(commentText);
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Counts the positions where A and B hold the same character, walking only A's length, so
		/// B must be at least as long as A. Callers pass names that already passed the prefix
		/// filter, so this holds. Filter "foo" against "Food" gives 2, because case matters here.
		/// </summary>
		private static int SameCount(string A, string B)
		{
			int count = 0;
			for(int i = 0; i < A.Length; i++)
			{
				if (A[i] == B[i])
					count++;
			}
			return count;
		}

		/// <summary>
		/// Pairs a scope with query flags so that a single handle carries both; GetSymbols ORs the
		/// stored flags into the caller's.
		/// </summary>
		class FilteredSymbols
		{
			internal Scope scope;
			internal QueryFlags flags;

			internal FilteredSymbols(Scope scope, QueryFlags flags)
			{
				this.scope = scope;
				this.flags = flags;
			}
		}

		/// <summary>
		/// The handle may denote a Symbol (its member scope is listed), a Scope, or a
		/// FilteredSymbols. An empty filter is treated as no filter. On an exception, symbols is
		/// null and bestMatch is 0.
		/// </summary>
		void IInsite.GetSymbols(IntPtr symbolOrScope, IntPtr sourceContext, 
			QueryFlags flags, string filter,
			out int[] symbols,
			out int bestMatch)
		{
			bestMatch = 0;
			if (filter != null && filter == "")
				filter = null;
			try
			{
				lock(CSharpLanguage.barrier)
				{
					project.MakeCurrent();
					object obj = project.IntToObject(symbolOrScope);
					Scope scope;
					Symbol sym = obj as Symbol;
					if (sym != null)
					{
						if (sym.scope != null)
							scope = sym.scope;
						else
							scope = null;
					}
					else
					{
						scope = obj as Scope;
						if (scope == null)
						{
							FilteredSymbols filtered = obj as FilteredSymbols;
							if (filtered != null)
							{
								scope = filtered.scope;
								flags |= filtered.flags;
							}
						}
					}
					// Nothing listable, such as a symbol without members or an unknown handle,
					// gives an empty array rather than null.
					if (scope == null)
					{
						symbols = new int[0];
						return;
					}
					Type currentType = (Type) project.IntToObject(sourceContext);
					Type isInsite = scope.typeContext;
					SymbolCollector collecter = new SymbolCollector(scope, currentType, flags, filter);
					// The collector orders symbols per scope group, so with BestMatch the whole
					// list is re-sorted. The best index is then found again by locating the same
					// object.
					if ((flags & QueryFlags.BestMatch) != 0 && collecter.bestMatch < collecter.symbols.Count)
					{
						object match = collecter.symbols[collecter.bestMatch];
						collecter.symbols.Sort(SymbolsComparer.Default);
						collecter.bestMatch = collecter.symbols.IndexOf(match);
					}

					symbols = new int[collecter.symbols.Count];
					for(int i = 0; i < symbols.Length; i++)
						symbols[i] = (int) project.ObjectToInt(collecter.symbols[i]);
					bestMatch = collecter.bestMatch;
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
				bestMatch = 0;
				symbols = null;
			}
		}

		/// <summary>
		/// Delegates counting and best-match selection to SymbolsInfo, which receives the same
		/// handles, flags and filter.
		/// </summary>
		ISymbolsInfo IInsite.GetSymbolsInfo(IntPtr symbolOrScope, IntPtr sourceContext, QueryFlags flags, string filter, out int count, out int bestMatch )
		{
			project.MakeCurrent();
			ISymbolsInfo symbolsInfo = new SymbolsInfo( project, this, symbolOrScope, sourceContext, flags, filter );
			count = symbolsInfo.GetCount();
			bestMatch = symbolsInfo.GetBestMatchIndex();
			return symbolsInfo;
		}

		/// <summary>
		/// Gathers the symbols visible from a scope, one group per visited scope. Each group is
		/// sorted, scored against the filter and appended. The names table keeps only the first
		/// visited symbol for each name, so later symbols with that name are dropped.
		/// </summary>
		class SymbolCollector
		{
			internal ArrayList symbols;
			internal Hashtable names;
			internal int bestMatch;
			private string bestName;
			private Type context;
			private QueryFlags flags;
			private string filter;
			private Scope.Access access;
			private Scope lastScope;
			private Scope bestScope;
			private ArrayList currentSymbols;
			Symbol bestSymbol;

			/// <summary>
			/// Visits with Access.Any, but each symbol is then checked with InScope against the
			/// starting scope's access context. The final AddCurrentSymbols flushes the last group,
			/// and bestMatch stays 0 when no best symbol was chosen.
			/// </summary>
			internal SymbolCollector(Scope scope, Type context, QueryFlags flags, string filter)
			{
				this.context = context;
				this.flags = flags;
				this.filter = filter;
				access = scope.accessContext;
				symbols = new ArrayList();
				names = new Hashtable();
				currentSymbols = new ArrayList();
				lastScope = scope;
				scope.VisitSymbols(new Scope.Visitor(VisitSymbol), context, Scope.Access.Any);
				AddCurrentSymbols();

				if (bestSymbol != null)
					bestMatch = symbols.IndexOf(bestSymbol);
			}

			/// <summary>
			/// In the best-match test, &amp;&amp; binds tighter than ||. A candidate replaces the
			/// current best if any of these holds: there is no best yet, its name equals the filter
			/// exactly, its length equals the filter's while the best's length does not, or it has
			/// more positionally equal characters. On a tie, a shorter name wins only within the
			/// best's own scope. For example, with filter "to" and ToString as best, "Top" ties on
			/// count and, being shorter in the same scope, replaces it.
			/// </summary>
			private void AddCurrentSymbols()
			{
				currentSymbols.Sort(SymbolsComparer.Default);
				if (filter != null)
				{
					foreach(Symbol symbol in currentSymbols)
					{
						if (bestName == null || symbol.name == filter ||
							(symbol.name.Length == filter.Length && 
							 bestName.Length != filter.Length ||
							 SameCount(filter, symbol.name) > SameCount(filter, bestName) ||
							 SameCount(filter, symbol.name) == SameCount(filter, bestName) &&
								symbol.name.Length < bestName.Length && lastScope == bestScope))
						{
							bestName = symbol.name;
							bestScope = lastScope;
							bestSymbol = symbol;
						}
					}
				}
				// The scored group is appended and then emptied for the next scope.
				symbols.AddRange(currentSymbols);
				currentSymbols.Clear();
			}

			internal void VisitSymbol(Scope scope, Symbol symbol)
			{
				// A change of scope closes the previous group, so best-match scoring can compare
				// against the scope where the best was found.
				if (lastScope != scope)
				{
					AddCurrentSymbols();
					lastScope = scope;
				}
				// Rejected here: constructors, array and pointer types, anything outside the Types
				// or Namespaces restriction, overriding or hidden members, inaccessible symbols,
				// names without a case-insensitive prefix match in the current culture, and names
				// already taken.
				if (symbol.kind == Symbol.Kind.Constructor)
					return;
				if (symbol.kind == Symbol.Kind.Type && 
					(symbol.type.kind == Type.Kind.Array || symbol.type.kind == Type.Kind.Pointer))
					return;
				if ((flags & QueryFlags.Types) != 0 && 
					symbol.kind != Symbol.Kind.Type && 
					symbol.kind != Symbol.Kind.Namespace)
					return;
				if ((flags & QueryFlags.Namespaces) != 0 &&
					symbol.kind != Symbol.Kind.Namespace)
					return;
				if ((symbol.access & Symbol.Access.Override) != 0 ||
					(symbol.access & Symbol.Access.Hidden) != 0)
					return;
				if (!scope.InScope(symbol, context, access))
					return;
				if (filter != null && !CultureInfo.CurrentCulture.CompareInfo.IsPrefix(symbol.name, filter, CompareOptions.IgnoreCase))
					return;
				if (names[symbol.name] == null)
				{
					names[symbol.name] = symbol.name;
					currentSymbols.Add(symbol);
				}
			}
		}

		/// <summary>
		/// Counts the argument nodes marked before beforeOffset, which tells how far the cursor has
		/// moved into the call. Int32.MaxValue counts every argument. With three arguments and two
		/// marked before the offset, the result is 2.
		/// </summary>
		private int CountArgs(Node node, int beforeOffset)
		{
			int count = 0;
			Arg arg = node as Arg;
			while (arg != null)
			{
				if (arg.markLoc < beforeOffset)
					count++;
				arg = arg.next;
			}
			return count;
		}

		/// <summary>
		/// The array must hold at least as many entries as there are arguments; FormatParameters
		/// sizes it with the total count.
		/// </summary>
		private void FillInLocations(int[] locations, Node node)
		{
			Arg arg = node as Arg;
			int ix = 0;
			while (arg != null)
			{
				locations[ix++] = arg.startLoc;
				arg = arg.next;
			}
		}

		/// <summary>
		/// A params or __arglist parameter makes the count unbounded, so any number of arguments
		/// fits. "(int a, params object[] b)" gives Int32.MaxValue, while "(int a, int b)" gives 2.
		/// </summary>
		internal static int CountParams(FormalParam param)
		{
			int count = 0;
			while (param != null)
			{
				if (param.modifier == ParamModifier.Params || param.modifier == ParamModifier.Arglist)
					return Int32.MaxValue;
				param = param.next;
				count++;
			}
			return count;
		}

		/// <summary>
		/// Keeps the signatures that can still take the arguments typed so far. With the cursor
		/// after two arguments, one-parameter overloads are dropped and two- or three-parameter
		/// ones are kept. The locations array holds the start of every argument, whatever the
		/// cursor position.
		/// </summary>
		private void FormatParameters(int offset, Symbol[] symbols, Node arguments, out FormalParam[] parms, out int[] locations)
		{
			int count = CountArgs(arguments, offset);
			int ix = 0;
			FormalParam[] matched = new FormalParam[symbols.Length];
			
			for(int i = 0; i < symbols.Length; i++)
			{
				FormalParam param = ((ExecutableType) symbols[i].type).parms;
				if (CountParams(param) >= count)
					matched[ix++] = param;
			}
			parms = new FormalParam[ix];
			for(int i = 0; i < ix; i++)
				parms[i] = matched[i];

			int total = CountArgs(arguments, Int32.MaxValue);
			locations = new int[total];
			if (total > 0)
				FillInLocations(locations, arguments);
		}

		/// <summary>
		/// Finds the innermost call or object creation around offset and fills in its candidate
		/// signatures. The arguments are searched before the callee, so in f(g(x)) with the cursor
		/// at x, g's parameters win. Other nodes recurse into the first child that holds the
		/// offset.
		/// </summary>
		private bool GetParameters(int offset, Node root, Scope scope, out FormalParam[] parms, out int[] locations)
		{
			locations = null;
			parms = null;
			foreach(Node node in (IEnumerable)root)
			{
				if (node.startLoc <= offset && node.endLoc >= offset)
				{
					if (root.scope != null)
						scope = root.scope;
					switch(node.kind)
					{
						case Node.Kind.Dot:
						{
							BinaryOp op = (BinaryOp) node;
							if (offset > op.left.endLoc)
							{
								CSharpResolver.Resolve(op.left, scope, null);
								if (op.left.type != null)
								{
									scope = op.left.type.UnfilteredType.scope;
									return GetParameters(offset, op.right, scope, out parms, out locations);
								}
								return false;
							}
							return GetParameters(offset, op.left, scope, out parms, out locations);
						}
						case Node.Kind.NewObject:
						case Node.Kind.Call:
						{
							BinaryOp call = (BinaryOp) node;
							// The cursor is past the callee, so it is in the argument list.
							if (offset > call.left.endLoc)
							{
								if (call.right != null && GetParameters(offset, call.right, scope,
									out parms, out locations))
									return true;
								CSharpResolver.Resolve(call.left, scope, null);
								if (call.left.type != null)
								{
									switch(call.left.type.kind)
									{
										case Type.Kind.Method:
											FormatParameters(offset, new Symbol[1] { call.left.type.symbol }, call.right,
												out parms, out locations);
											return true;
										case Type.Kind.Overloaded:
											FormatParameters(offset, ((OverloadedType) call.left.type).symbols, call.right,
												out parms, out locations);
											return true;
										case Type.Kind.Class:
										case Type.Kind.Struct:
										case Type.Kind.Instance:
										case Type.Kind.Static:
										{
											Type type = call.left.type;
											// Instance and static filter types are unwrapped to
											// their target, and only classes and structs go on to
											// the constructor lookup.
											if (type.kind == Type.Kind.Instance || type.kind == Type.Kind.Static)
											{
												type = ((FilterType) type).targetType;
												if (type.kind != Type.Kind.Class && type.kind != Type.Kind.Struct)
													break;
											}
											// For new T(...) or a call on a type name, the
											// candidates are the ".ctor" symbols in the type's
											// scope.
											ArrayList syms = type.UnfilteredType.scope.CollectSymbols(".ctor");
											if (syms.Count > 0)
											{
												Symbol[] symbols = new Symbol[syms.Count];
												for(int i = 0; i < syms.Count; i++)
													symbols[i] = syms[i] as Symbol;
												FormatParameters(offset, symbols, call.right, out parms, out locations);
												return true;
											}
											break;
										}
									}
								}
								return false;
							}
							// The cursor is on the callee itself, so only the arguments are
							// searched and this call yields no list of its own.
							return (call.right != null && GetParameters(offset, call.right, scope,
								out parms, out locations));
						}
					}
					return GetParameters(offset, node, scope, out parms, out locations);
				}
			}
			return false;
		}

		/// <summary>
		/// Renders each signature inside parentheses, with parameters separated by newlines and
		/// ref/out/params prefixes. "(ref T1 a, params T2 b)" becomes "(ref T1 a\nparams T2 b)",
		/// and __arglist shows as "..." with no type.
		/// </summary>
		private void ParametersToText(FormalParam[] parms, out  string[] strings)
		{
			strings = new string[parms.Length];
			for(int i = 0; i < parms.Length; i++)
			{
				FormalParam param = parms[i];
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				for(FormalParam walk = param; walk != null; walk = walk.next)
				{
					if (walk != param)
						sb.Append("\n");
					switch(walk.modifier)
					{
					case ParamModifier.Ref:
						sb.Append("ref ");
						break;
					case ParamModifier.Out:
						sb.Append("out ");
						break;
					case ParamModifier.Params:
						sb.Append("params ");
						break;
					case ParamModifier.Arglist:
						sb.Append("...");
						continue;
					}
					sb.Append(typeName(walk.type));
					if (walk.name != null)
					{
						sb.Append(" ");
						sb.Append(walk.name);
					}
				}
				sb.Append(")");
				strings[i] = sb.ToString();
			}
		}

		/// <summary>
		/// Converts global offsets back into editor file, line and column triples.
		/// </summary>
		private void OffsetsToLocations(int[] offsets, out SourceLocation[] locations)
		{
			locations = new SourceLocation[offsets.Length];
			for(int i = 0; i < offsets.Length; i++)
			{
				Location loc = Sources.OffsetToLocation(offsets[i]);
				SourceLocation loc2;
				loc2.fileIndex = loc.fileIndex;
				loc2.line = loc.line;
				loc2.column = loc.column;
				locations[i] = loc2;
			}
		}

		/// <summary>
		/// The insite point is set only while the symbols are refreshed. The first compilation unit
		/// that yields a call supplies the result. The signature strings are sorted with
		/// ParametersComparer, and the argument locations are left in source order.
		/// </summary>
		bool IInsite.GetParameters(SourceLocation location, out string[] parameters, out SourceLocation[] paramLocations)
		{
			// get the parameter list of the currently called method (funcion call)
			try
			{
				lock(CSharpLanguage.barrier)
				{
					project.SetInsitePoint(location);
					try
					{
						project.EnsureValidSymbols();
					}
					finally
					{
						project.ClearInsitePoint();
					}
					Location loc;
					loc.name = null;
					loc.fileIndex = location.fileIndex;
					loc.line = location.line;
					loc.column = location.column;
					int offset = Sources.LocationToOffset(loc);

					foreach(Node node in project.GlobalScope.compilationUnits.Values)
					{
						FormalParam[] parms;
						int[] locations;

						if (GetParameters(offset, node, project.GlobalScope.scope, out parms, out locations))
						{
							ParametersToText(parms, out parameters);
							OffsetsToLocations(locations, out paramLocations);

							IComparer comp = new ParametersComparer();
							Array.Sort(parameters, comp);

							return true;
						}
					}
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			parameters = null;
			paramLocations = null;
			return false;
		}

		/// <summary>
		/// Offset 0 means the symbol has no source position. When identLoc lies after startLoc,
		/// identLoc is used instead. A missing symbol, no position or an exception gives -1 for all
		/// three fields.
		/// </summary>
		SourceLocation IInsite.SymbolLocation( IntPtr sym )
		{
			Symbol symbol = project.IntToSymbol(sym);
			SourceLocation location;
			try
			{
				lock(CSharpLanguage.barrier)
				{
					if (symbol != null)
					{
						project.MakeCurrent();
						int offset = symbol.startLoc;
						if (offset != 0)
						{
							if (offset < symbol.identLoc)
								offset = symbol.identLoc;
							Location loc = Sources.OffsetToLocation(offset);
							location.line = loc.line;
							location.column = loc.column;
							location.fileIndex = loc.fileIndex;
							return location;
						}
					}
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			location.fileIndex = -1;
			location.line = -1;
			location.column = -1;
			return location;
		}

		/// <summary>
		/// Reports only the scope bits plus Internal and Static. Other access bits, such as
		/// Override or Hidden, are masked off.
		/// </summary>
		SymbolAccessFlags IInsite.GetSymbolAccessFlags(IntPtr sym)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					Symbol symbol = project.IntToSymbol(sym);
					if (symbol != null)
						return (SymbolAccessFlags)(symbol.access & (Symbol.Access.ScopeMask | Symbol.Access.Internal | Symbol.Access.Static));
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			return (SymbolAccessFlags)0;
		}

		/// <summary>
		/// Maps through SymbolsInfo, and 0 means an unknown handle or a logged exception.
		/// </summary>
		SymbolKind IInsite.GetSymbolKind( IntPtr sym )
		{
			Symbol symbol = project.IntToSymbol(sym);
			try
			{
				lock(CSharpLanguage.barrier)
				{
					if (symbol != null)
						return SymbolsInfo.SymbolDotKindToSymbolKind(symbol);
				}
			}
			catch(Exception exc)
			{
				CSharpLanguage.LogException(exc);
			}
			return (SymbolKind)0;
		}
	}
}
