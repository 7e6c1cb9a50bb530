namespace Elrevia.CSharp 
{
	using System;
	using System.Text;
    using System.Windows.Forms;
	using System.Collections;
    using Elrevia.Studio.Refactoring;
	using Elrevia.Studio.Languages;
    using Elrevia.Studio.ToolsAPI;
	using Elrevia.Studio;
	using Elrevia.SCI;

	/// <summary>A reference found in source, with its node and the scope it was found in (rename uses both).</summary>
	internal delegate void SourceReferenceFoundEvent(Node reference, Scope scope, string lineText, string filename, int line, int col, int boldStart, int boldEnd);

	//
	// A collection of methods that do sym finding inside
    // a pre-selected file
    //
	internal class CSharpReferences
	{
		//
		// The symbol the user has selected for references finding
		//
		private Symbol    sym;
		/// <summary>
		/// Root of the selected symbol, set at the start of each DoFindReferences run. Methods and
		/// properties get the FindRoot result, fields get their container, and a private field with
		/// no container gets the method scope's container. EquivalentSymbols compares candidates
		/// against this value, not against sym.
		/// </summary>
		private Symbol    symToFindRoot;
		//
		// The global scope
		//
		private Scope     symScope;
		//
		// The scope of the currently parsed method
		//
		private Scope     curScope;
		//
		// The currently parsing symbol manager.  There can be more than one of these in CmdMode
		//
		private Elrevia.Studio.Refactoring.IOffsetRetriever retriever;
		/// <summary>
		/// The same manager is also stored as retriever. It gives the current file name and project
		/// units to DoFindReferences, while retriever feeds SourceLineReader.
		/// </summary>
		private CSFileSymbolManager      symManager;
		//
		// The event to notify the UI when it finds a reference
        //
		private ReferenceFoundEvent refFound;
		/// <summary>
		/// Either event may be null. The reference finder passes only refFound, and rename passes
		/// only sourceRefFound, which also carries the node and scope.
		/// </summary>
		private SourceReferenceFoundEvent     sourceRefFound;
        //
		// The event to notify the UI of status messages
        //
		private StatusEvent statusEvent;
		//
		// Used to track the unique symbol references that have been found
        //
		private Hashtable foundNodes = new Hashtable();
		/// <summary>
		/// Created lazily by GetLineInfo and disposed at the end of every DoFindReferences run. A
		/// later GetLineInfo call made outside a run, as rename validation does, creates a fresh
		/// reader.
		/// </summary>
		private SourceLineReader reader;

        public CSharpReferences(Symbol sym, Scope scope, CSFileSymbolManager manager,
                               ReferenceFoundEvent refFound,
                               SourceReferenceFoundEvent sourceRefFound,
                               StatusEvent statusEvent)
        {
            this.sym = sym;
            this.retriever = manager;
            this.refFound = refFound;
            this.statusEvent = statusEvent;
            this.sourceRefFound = sourceRefFound;

            symManager = manager;
            symScope = scope;
        }

		//
		// Given a member of an interface or a baseclass, I need to find the
		// interface or class corresponding to that ... it will serve as the root
		// for doing Find References
		//
		private Symbol FindRoot(Symbol sym)
		{
			// Starts at the member's own container. The walk below moves root to the furthest base
			// class that declares a matching member, so an override and the member it overrides
			// share one root. Only class and struct containers are walked. Interface members keep
			// their own container.
			Symbol root = sym.container;
            if (root != null) {
                if (root.type.UnfilteredType.kind == Type.Kind.Class ||
                    root.type.UnfilteredType.kind == Type.Kind.Struct) {
                    // The cast assumes a class or struct type is a ConcreteAggregateType. The loop
                    // walks every supertype and does not stop at the first match, so the deepest
                    // matching base wins.
                    ConcreteAggregateType baseType = (ConcreteAggregateType) root.type;
                    baseType = baseType.superType;
                    while (baseType != null) {
                        Symbol baseSym = baseType.UnfilteredType.scope.Find(sym.name);
                        if (baseSym != null) {
                            if (sym.kind == baseSym.kind) {
                                // Fields and properties match on name and kind alone. Anything
                                // else of the same kind is cast to MethodSymbol, and its base
                                // counts only if overload matching picks a signature for it.
                                if (sym.kind != Symbol.Kind.Field && sym.kind != Symbol.Kind.Property) {
                                    MethodSymbol methodSym = (MethodSymbol) baseSym;
                                    MethodSymbol o = CSharpResolver.MatchOverloadedSymbol(methodSym,
                                                                                          (MethodSymbol) sym);
                                    if (o != null) {
                                        root = baseType.symbol;
                                    }
                                }
                                else {
                                    root = baseType.symbol;
                                }
                            }
                        }
                        baseType = baseType.superType;
                    }
                }
			}
			return root;
		}
		//
		// Was this a reference to the originally selected symbol?
		// Remember, the sym is the original symbol the user to find references to.
		// FindNodes has found a symbol that may have the same name ... we're
        // trying to find if it's EXACTLY the same symbol as the one initially selected.
		//
		private bool EquivalentSymbols(Symbol first, Scope scope, Symbol second)
		{
			// With no symbol to match (the code model's VisitReferences), every resolved name is
			// reported.
			if (second == null) {
				return true;
			}
			// Kind and name must both match, compared ordinally and case-sensitively in the
			// invariant culture. Different kinds never match, and that also makes the
			// Type-versus-Constructor branch below unreachable.
			if (first.kind == second.kind &&
				string.Compare(first.name, second.name, false, System.Globalization.CultureInfo.InvariantCulture) == 0) {
				if (second.kind == Symbol.Kind.Constructor || second.kind == Symbol.Kind.Destructor ||
					second.kind == Symbol.Kind.Method) {
					//
					// Methods, by the time they get here should have been resolved to a single
					// method (rather than a method group).  Fortunately for us, since symbols
					// are unique in the compiler's symboltable, we can just compare them for
					// equality.
					//

					//
					// With the exception of imported methods ... different modules njected
					// into the global scope generated different import method symbols ... 
					//
					if (first.IsImport && second.IsImport) {
						// Imported methods are compared by their underlying method rather than by
						// symbol identity. Each module that injects an import produces its own
						// symbol for the same method.
						ImportedMethod importedFirst = (ImportedMethod)first;
						ImportedMethod importedSecond = (ImportedMethod)second;
						return importedFirst.method.Equals(importedSecond.method);
					}
					//
					// We need to special case constructors  in cases like
					// class A {}
					// class B: A {}
					// The results of find references on A should include any 
					// explicit calls to the A() constructor from B's constructor
					//
					if (first.kind == Symbol.Kind.Type) {
						if (second.kind == Symbol.Kind.Constructor || second.kind == Symbol.Kind.Destructor) {
							return first.type.Equals(second.type);
						}
					}

					//
					// Find the interface or base class member this symbol was is based on
					// so that we can indicate that all methods overridden or implementing
					// same interface member are the same as the original symbol
					//
					Symbol firstRoot = FindRoot(first);
					// Overrides and implementations count as the same symbol only when they share
					// the searched root and their parameters match. A method with a null root
					// never matches here.
					if (firstRoot != null && firstRoot.Equals(symToFindRoot)) {
						//
						// So, this is what we're trying to find maybe ... we have to double
						// check that the original was implementing an explicit interface so
						// that we can check to see if the first can be a (assignable to)
						// second, and then it described the same member
						// 
						if (CSharpResolver.MatchingParameters(first, second)) {
							return true;
						}
					}
				}
				else if (second.kind == Symbol.Kind.Field) {
					// Fields match when their container is the root recorded for the search. A
					// local-like field with no container falls back to its containing method. With
					// neither, the method falls through to false.
					if (first.container != null) {
						return first.container.Equals(symToFindRoot);
					}
					if (((FieldSymbol)first).containerMethod != null) {
						return ((FieldSymbol)first).containerMethod.Equals(symToFindRoot);
					}
				}
				else if (second.kind == Symbol.Kind.Property) {
					//
					// Properties can also have base class members
					// the user may want to find the references to it
					//
					Symbol firstRoot = FindRoot(first);
					return (firstRoot!= null && firstRoot.Equals(symToFindRoot));
				}
				else {
					//
					// Important:  we don't deep-six colliding symbols because we don't
					// have the whole symbol names.  When we do symbol lookup, we don't
					// have enough information to enable us to distinquish between something
					// like a parameter named foo and a property named foo, both of which
					// are in the same function, and our lookup will return the property.
					//
					// We should use the full name if it's available rather than .Equal.
					//
					return first.Equals(second);
				}
			}
			return false;
		}
		/// <summary>
		/// Walks the parse tree recursively and reports every node that resolves to a symbol
		/// equivalent to match. scope is the enclosing scope, and a node that carries its own scope
		/// overrides it for its children. flags narrow lookups to types or namespaces, or add the
		/// Attribute suffix.
		/// </summary>
		internal void FindNodes(Node node, Scope scope, Symbol match, QueryFlags flags)
		{
			Symbol sym = null;
			Scope tmpScope = scope;
			if (node.scope != null) {
				tmpScope = node.scope;
			}
			MethodNode method;
			Node nameNode;
			switch (node.kind) {
				case Node.Kind.Namespace:
					NamespaceNode namespaceNode = (NamespaceNode)node;
					Node nspaceName = namespaceNode.name;
					// The namespace name is resolved against the outer scope. Only children
					// starting after the name are walked in the namespace's own scope, so name
					// parts are not visited twice.
					CSharpResolver.Resolve(nspaceName, scope, null);
					if (nspaceName.kind == Node.Kind.Unresolved) {
						FindNodes(nspaceName, scope, match, flags);
					}
					else {
						foreach (Node nd in nspaceName) {
							FindNodes(nd, scope, match, flags);
						}
					}
					foreach (Node nd in namespaceNode) {
						if (nd.startLoc >= nspaceName.endLoc) {
							FindNodes(nd, tmpScope, match, flags);
						}
					}
					break;
				case Node.Kind.Uses:
					//
					// Do nothing ... node in our tree
					//
					goto default;
				case Node.Kind.Alias:
					AliasNode alias = (AliasNode) node;
					FindNodes(alias.name, tmpScope, match, flags);
					FindNodes(alias.actual, tmpScope, match, flags);
					goto default;

				case Node.Kind.Class:
				case Node.Kind.Struct:
				case Node.Kind.Interface:
					AggregateNode agg = (AggregateNode) node;
					// Name and base-type list are walked in the outer scope first. The loop then
					// skips children lying inside either, so they are not reported twice.
					FindNodes(agg.name, scope, match, flags);
					if (agg.typeList != null) {
						FindNodes(agg.typeList, scope, match, flags);
					}
					foreach (Node nd in agg) {
						if (!agg.name.ContainsOffset(nd.startLoc)) {
							if (agg.typeList == null || !agg.typeList.ContainsOffset(nd.startLoc)) {
								FindNodes(nd, tmpScope, match, flags);
							}
						}
					}
					break;
				case Node.Kind.Method:
					method = (MethodNode)node;
					nameNode = method.name;
					// curScope is the method's scope while inside it, and matches are reported
					// with it so rename checks collisions there. It is reset afterwards. Nested
					// methods clear it early for the outer method.
					curScope = node.scope;
					// For an explicit interface implementation such as IFoo.Bar, the member is
					// looked up in the interface scope. The qualifier is walked separately.
					if (method.name != null && nameNode.kind == Node.Kind.Dot) {
						BinaryOp dot = (BinaryOp)nameNode;
						CSharpResolver.Resolve(dot.left, tmpScope, null);
						if (dot.left.type != null) {
							Type lhsType = dot.left.type.UnfilteredType;
							if (lhsType.kind == Type.Kind.Interface && dot.right.kind == Node.Kind.Unresolved) {
								Unresolved nameRhs = (Unresolved)dot.right;
								sym = lhsType.scope.Find(nameRhs.name);
								//
								// It's an explicit interface method
								// Do the left side of the qualified name
								// Just the name itself
								//
								foreach (Node nd in dot) {
									if (!nd.Equals(dot.right)) {
										FindNodes(nd, tmpScope, match, flags);
									}
								}
								//
								// Because we do the left hand subpart of the name
								// here, we match refs on that left hand symbol 
								// later when we specify that we've found a 
								// reference on the method node itself, we don't
								// want to double count so we clobber the name node
								// with the right hand side (the unqualified method)
								//
								nameNode = dot.right;
							}
						}
					}
					else {
						string declName = Node.NameOf(nameNode);
						sym = tmpScope.Find(declName);
					}

					if (sym != null) {
						if (sym.kind == Symbol.Kind.Method ||
							sym.kind == Symbol.Kind.Constructor ||
							sym.kind == Symbol.Kind.Destructor) {
							Symbol m = CSharpResolver.MatchOverloadedDecl((MethodSymbol)sym, method);
							if (m != null && EquivalentSymbols(m, tmpScope, match)) {
								if (curScope != null) {
									FoundSymbolReference(nameNode, curScope);
								}
								else {
									FoundSymbolReference(nameNode, tmpScope);
								}
							}
						}
					}

					// The name node is skipped here because it was already matched above against
					// the resolved overload.
					foreach (Node nodeC in method) {
						if (!nodeC.Equals(method.name)) {
							FindNodes(nodeC, tmpScope, match, flags);
						}
					}
					curScope = null;
					break;
				
				case Node.Kind.Ctor:
				case Node.Kind.Dtor:
					curScope = node.scope;
					foreach (Node nd in node) {
						FindNodes(nd, tmpScope, match, flags);
					}
					curScope = null;
					break;

				case Node.Kind.Dot:
					BinaryOp dotOp = (BinaryOp) node;
					CSharpResolver.Resolve(dotOp.left, tmpScope, null);
					FindNodes(dotOp.left, tmpScope, match, flags);
					// The right side of a dot is only searched in the member scope of the left
					// side's type. If the left side has no type or an error type, the right side
					// is not visited at all.
					if (dotOp.left.type != null && dotOp.left.type.kind != Type.Kind.Error) {
						Scope memberScope = dotOp.left.type.UnfilteredType.scope;
						if (memberScope != null) {
							CSharpResolver.Resolve(dotOp.right, memberScope, null);
							FindNodes(dotOp.right, memberScope, match, flags);
						}
					}
					break;
				
				case Node.Kind.Call:
					BinaryOp binaryNode = (BinaryOp) node;
					CSharpResolver.Resolve(binaryNode.left, tmpScope, null);
					Node methodName = null;
					switch (binaryNode.left.kind) {
						case Node.Kind.Unresolved:
							methodName = binaryNode.left;
							break;
						case Node.Kind.Dot:
							BinaryOp dot = (BinaryOp) binaryNode.left;
							methodName = dot.right;
							break;
					}
					if (binaryNode.right != null) {
						CSharpResolver.Resolve(binaryNode.right, tmpScope, null);
					}
					if (methodName != null) {
						if (methodName.type != null) {
							// Only an overloaded name is matched against the arguments to pick one
							// method. Any other call, or one with no usable method name, falls to
							// the default walk of all children.
							if (methodName.type.kind == Type.Kind.Overloaded) {
								OverloadedType ot = (OverloadedType) methodName.type;
								MethodSymbol o = CSharpResolver.MatchOverloadedCall(ot, (Arg) binaryNode.right, tmpScope);
								if (o != null) {
									if (EquivalentSymbols(o, tmpScope, match)) {
										if (curScope != null) {
											FoundSymbolReference(methodName, curScope);
										}
										else {
											FoundSymbolReference(methodName, tmpScope);
										}
									}
								}
								foreach (Node nodeC in node) {
									if (!nodeC.Equals(methodName)) {
										// For a.M(...), only the qualifier a is walked, because M
										// was already handled. Walking the whole dot again would
										// report M twice.
										if (binaryNode.left.kind == Node.Kind.Dot && nodeC.Equals(binaryNode.left)) {
											FindNodes(((BinaryOp)binaryNode.left).left, tmpScope, match, flags);
										}
										else {
											FindNodes(nodeC, tmpScope, match, flags);
										}
									}
								}
								break;
							}
						}
					}
					goto default;
				
				case Node.Kind.Unresolved:
					Unresolved name = (Unresolved) node;
					// Empty names are skipped before any scope lookup.
					if (name.name == "") {
						return;
					}
					if ((flags & (QueryFlags.TypesOnly | QueryFlags.NamespacesOnly)) != 0) {
						sym = tmpScope.FindType(name.name);
					}
					else {
						sym = tmpScope.Find(name.name);
					}
					if (sym == null && ((flags & QueryFlags.AttributeDescendants) != 0)) {
						// Inside an attribute, [Foo] also resolves to FooAttribute when Foo alone
						// finds nothing.
						sym = tmpScope.Find(name.name + "Attribute");
					}
					if (sym != null && EquivalentSymbols(sym, tmpScope, match)) {
						if (curScope != null) {
							FoundSymbolReference(name, curScope);
						}
						else {
							FoundSymbolReference(name, tmpScope);
						}
					}
					break;
				
				case Node.Kind.Attribute:
					// The flag is applied to a local copy, so only this attribute's descendants
					// see it.
					flags |= QueryFlags.AttributeDescendants;
					goto default;
					
				default:
					foreach (Node nodeC in node) {
						FindNodes(nodeC, tmpScope, match, flags);
					}
					break;
			}
		}
		//
		// Ask the text manager for a line of text corresponding to the offset at 
		// which we have found a reference
		//
		internal void GetLineInfo(int fileIndex, int loc, int end, out string lineText, out string fileName, 
								out int line, out int col, out int boldStart, out int boldEnd) 
		{
			// These defaults are what callers get when the reader returns no text. In that case
			// lineText becomes the file name and the bold range stays at -1.
			lineText = "";
			fileName = "";
			line = 0;
			col = 0;
			boldStart = -1;
			boldEnd = -1;

			// Without a file manager (the code model's search) no line is read.
			if (retriever == null) {
				return;
			}
			if(reader == null) 
			{
				reader = new SourceLineReader(retriever);
			}
					
			int lineStartLoc;
			
			reader.ReadLine(fileIndex, loc, out lineText, out fileName, out line, out col, out lineStartLoc);

			if(lineText != null) 
			{
				// Bold offsets are relative to the line start. Both loc and lineStartLoc are
				// adjusted by the file's base offset within the global source offset space.
				boldStart = loc - lineStartLoc - Sources.FileOffset(fileIndex);
				boldEnd = end - lineStartLoc - Sources.FileOffset(fileIndex);
		
				//
				// We're removing leading white-space as well
				//
				int j = 0;
				for(; j < lineText.Length; j++) 
				{
					char ch = lineText[j];
					if(ch != ' ' && ch != '\t') 
					{
						break;
					}
				}
				// The leading spaces and tabs counted in j are what shift the bold offsets. Trim
				// also removes trailing whitespace, which does not affect them. Example: with a
				// line of 4 spaces then "int x;" and x at column 8, boldStart becomes 8 - 4 = 4.
				lineText = lineText.Substring(j).Trim();
				//
				// Replace any tabs with spaces, because we're snipping off more 
				// than one space will actually push over the text in the column
				// beyond its desired length 
				//
				lineText = lineText.Replace('\t', ' ');
				//
				// We need to point the bolding location at the correct offsets.  For some
				// reason we don't do this right, offsets will be off by the trimmed off
				// whitespace.
				//
				boldStart -= j;
				boldEnd   -= j;
			} 
			else 
			{
				lineText = fileName;
			}
		}
		//
		// Given a node that was resolved to be equivalent to the symbol the user originally selected
		// we have to extract all the relevant info (line number, related text, etc.) so that we can
		// notify the UI that we found a reference
        //
		private void FoundSymbolReference(Node reference, Scope scope)
		{
			// Each node is reported at most once per run, because the same node can be reached
			// along more than one path. Nodes at offset 0 are never reported.
			if (!foundNodes.ContainsKey(reference)) {
				int loc = reference.startLoc;
				if (loc != 0) {
					string lineText;
					string fileName; 
					
					int line; 
					int col;
					int boldStart;
					int boldEnd;
					//
					// Extract the info that the UI will want to bold lines of text, etc.
					//
					Location l = Sources.OffsetToLocation(loc);
					GetLineInfo(l.fileIndex, reference.startLoc, reference.endLoc, out lineText, out fileName,
					            out line, out col, out boldStart, out boldEnd);
					//
					// And trigger the UI event
					//
					if (refFound != null) {
						refFound(lineText, fileName, line, col, boldStart, boldEnd);
					}
					if (sourceRefFound != null) {
						sourceRefFound(reference, scope, lineText, fileName, line, col, boldStart, boldEnd);
					}
					foundNodes.Add(reference, l);
				}
			}
		}
        //
		// Do Find References: Given a selected symbol, parse all the files in a project, 
		// resolve all their symbols as if it were like our main CSharpProject.Add()
		// method, and then, if the parse tree symbols are equivalent to the one the
		// user selected we have found a reference
		//
		public void DoFindReferences(IList fileNames)
		{
			// The whole search runs under the language-wide barrier, which is shared with other
			// users of the parser state.
			lock (CSharpLanguage.barrier) {
				try {
					foundNodes.Clear();
					symToFindRoot = null;
					curScope = null;

					//
					// Determine what "root" symbol are we looking for references to
					// In the case of a class method, for instance, we might want
					// to find references to symbols that are overriden from a base class.
					// Then the "root" is the base class method itself.
					//
					if (sym.kind == Symbol.Kind.Constructor ||
						sym.kind == Symbol.Kind.Destructor ||
						sym.kind == Symbol.Kind.Method ||
						sym.kind == Symbol.Kind.Property) {
						symToFindRoot = FindRoot(sym);
					}
					else if (sym.kind == Symbol.Kind.Field) {
						symToFindRoot = sym.container;
					}
					bool isMethod = (symToFindRoot != null && 
					                 (symToFindRoot.kind == Symbol.Kind.Method ||
					                  symToFindRoot.kind == Symbol.Kind.Constructor ||
					                  symToFindRoot.kind == Symbol.Kind.Destructor));
					// Private symbols and methods are searched only in the current file, whatever
					// list the caller passed.
					if (sym.access == Symbol.Access.Private || isMethod) {
						// If the symbol is private, than the
                        // only place to look for references is in that file.
                        // Ditto for methods.
						fileNames = new ArrayList();
						fileNames.Add(symManager.GetCurrentFileName());
					}
					//
					// If a private field has no container, it's type also has no container,
					// and, since it's private, is actually a parameter, we use the
					// fact that the only method FindRoot is used for in this case is 
					// to see if a symbol is in the same method.  fileName and symbol scope 
					// are the only symbol/file the user can legally do a search for the parameter in
					//
					if (sym.access == Symbol.Access.Private && sym.kind == Symbol.Kind.Field && symToFindRoot == null) {
						// A private field with no container is a parameter. It is matched against
						// the enclosing method via the selected scope's container.
						symToFindRoot = symScope.container;
					}
					for (int i = 0; i < fileNames.Count; i++) {
						string fileName = (string) fileNames[i];
						CompilationUnitNode unit = symManager.Project.GetUnit(fileName);
						if (statusEvent != null) {
							statusEvent(fileName + "...");
						}
						// Each unit is walked from the current global scope with no query flags.
						// The selected sym is passed as match, and symToFindRoot supplies the
						// root.
						FindNodes(unit, GlobalList.Current.scope, sym, QueryFlags.None);
					}
				}
				finally {
					if (reader != null) {
						((IDisposable)reader).Dispose();
						reader = null;
					}
				}
			}
		}
    }
    //
    // This class handles finding references for CSharp, and is called
    // from the shared menu show on when the user requests to do find
    // references.  It mainly does all the things that are project
    // specific so that its easier to customize Find References to produce
    // different results.
    //
    internal class CSharpReferenceFinder : BaseReferencesFinder
    {
        private CSharpReferences    references;
        private IList          fileNames;

        public CSharpReferenceFinder(CSFileSymbolManager manager, Symbol sym, Scope scope,
                                     string caption)
            : base(caption)
        {
            // No source-level event is registered here. Hits reach the UI only through
            // AddReferenceFound.
            references = new CSharpReferences(sym, scope, manager,
                                              new ReferenceFoundEvent(AddReferenceFound),
                                              null,
                                              new StatusEvent(StatusMessage));
        }

        protected override void DoFindReferences()
        {
            string msg = GlobalResources.GetString("strSearching");
            StatusMessage(msg);
            try
            {
                references.DoFindReferences(fileNames);
            }
            finally
            {
                // The status text is cleared even when the search throws.
                StatusMessage("");
            }
        }

        public void FindReferencedItem(IList fileNames)
        {
            this.fileNames = fileNames;
            FindReferences();
        }
    }
}
