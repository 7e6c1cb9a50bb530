/*
 * Builds a tree of Symbol scopes for one parsed unit and answers name, kind and type queries
 * against it, asking a compiler interface for names the tree lacks. AddSymbolsFromUnit,
 * AddSymbolsFromAggregate and AddSymbolsFromMethod walk parse nodes and attach child symbols
 * beneath a nameless root. The resolve and type queries first search the local scope chain, then
 * fall back to compiler lookups. Every compiler path calls CompileUnit first. CompileUnit compiles
 * lazily and subscribes to the IDE's compile and cache events. Either event clears the compiled
 * flag and calls DropCompilerTag on the root, so the next lookup compiles again. DefaultScope
 * stands in whenever a caller passes a null scope.
 */
using System;
namespace Elrevia.Delphi
{
	internal class SymbolResolver
	{
		/// <summary>
		/// The root has no name and Unknown kind. It parents the unit symbol and the uses-clause
		/// unit names added later. m_defaultScope starts null until a caller sets DefaultScope.
		/// </summary>
		public SymbolResolver( ICompileInformation compileInfo,
							   UnitNode unitNode )
		{
			m_globalSymbol = new Symbol( null, Elrevia.Studio.Languages.SymbolKind.Unknown );
			m_unit = unitNode;
			m_compileInfo = compileInfo;
		}

		/// <summary>
		/// Only the root's FindChildSymbol is consulted here, with no local or compiler fallback.
		/// </summary>
		public Symbol GetGlobalSymbol( string name )
		{
			return m_globalSymbol.FindChildSymbol( name );
		}

		public void AddGlobalSymbol( Symbol symbol )
		{
			m_globalSymbol.AddChildSymbol( symbol );
		}

		public Symbol DefaultScope
		{
			get { return m_defaultScope; }
			set	{ m_defaultScope = value;}
		}

		/// <summary>
		/// Resolves the node's name, caching the result in node.m_symbol, and reports its kind. If
		/// nothing resolves, Property is returned as the fallback kind.
		/// </summary>
		public Elrevia.Studio.Languages.SymbolKind GetSymbolKind( Symbol scope, Unresolved node )
		{
			if( scope == null )
				scope = m_defaultScope;

			FullyResolveSymbol( node, scope );
			if( node.m_symbol != null )
				return node.m_symbol.Kind;

			return Elrevia.Studio.Languages.SymbolKind.Property;
		}

		/// <summary>
		/// A node that already has a symbol is left alone. Otherwise the code picks the node that
		/// carries the name: a pointer's target, a field's type markup, or a named node's name. It
		/// looks that node up and stores the result on it.
		/// </summary>
		public void ResolveSymbol( Symbol scope, Node node )
		{
			//pre-conditions
			if( scope == null )
				scope = m_defaultScope;
			
			//main processing
			if( node.m_symbol == null )
			{
				Node nodeName = node;

				// A pointer type resolves as the type it points to, e.g. ^TFoo is looked up as
				// TFoo.
				if( nodeName.Category == Node.Kind.PointerType )
					nodeName = ((PointerTypeRef)nodeName).m_type;

				string name = null;
				// This tests the original node rather than nodeName, so a field's markup replaces
				// any substitution made above.
				if( node is FieldNode )
				{
					FieldNode field = (FieldNode)node;
					if( field.m_markup != null )
						nodeName = field.m_markup;
				}

				//handle NamedNodes (such as Method, consts, variables, and properties)
				if( nodeName is NamedNode && ((NamedNode)nodeName).m_name != null )
					nodeName = ((NamedNode)nodeName).m_name;

				if( nodeName.Category == Node.Kind.Type )
				{
					TypeRef tr = (TypeRef)nodeName;
					if( tr.m_type != null )
					{
						// A qualified type moves the lookup into the symbol found for its
						// namespace. If that comes back null, SymbolLookup starts from its global
						// checks.
						if( tr.m_type.Namespace != null )
							scope = SymbolLookup( tr.m_type.Namespace, null );

						tr.m_symbol = SymbolLookup( tr.m_type.Name, scope );
					}
					// Here only the TypeRef receives the symbol. The original node's m_symbol is
					// not set when it differs from nodeName.
					return;
				}
				if( nodeName.Category == Node.Kind.Dot )
				{
					// For A.B the left side names a global unit and the right side the member. If
					// no global A exists, scope becomes null and SymbolLookup searches from the
					// unit symbol instead.
					BinaryOp dot = (BinaryOp)nodeName;
					name = Node.GetText( dot.m_right );
					string unit = Node.GetText( dot.m_left );
					scope = GetGlobalSymbol( unit );
				}
				else
					name = Node.GetText( nodeName );
	
				// Both the name node and the original node share the result, so later calls on
				// either skip the lookup.
				if( name != null )
				{
					nodeName.m_symbol		= SymbolLookup( name, scope );
					node.m_symbol			= nodeName.m_symbol;
				}
			}
		}

		public Symbol GetSymbol(Symbol scope,string name)
		{
			if( scope == null )
				scope = m_defaultScope;

			return SymbolLookup(name,scope);
		}

		/// <summary>
		/// Returns the full name for a unit or class found locally. Otherwise it returns the
		/// compiler's type text for the symbol's type, or null when nothing is found. Unlike the
		/// other queries, a null scope falls back to the root when DefaultScope is unset.
		/// </summary>
		public string GetTypeOfSymbol( Symbol scope, string symbolName )
		{
			if( scope == null )
			{
				if( m_defaultScope != null )
					scope = m_defaultScope;
				else
					scope = m_globalSymbol;
			}
			Symbol symbol = LocalSymbolLookup( symbolName, scope );

			// A local hit that is not a class is looked up again one scope up. If that retry
			// misses, symbol becomes null and the compiler path below runs.
			if( symbol != null )
				if( symbol.Kind != Elrevia.Studio.Languages.SymbolKind.Class )
					if( scope != null && scope.Parent != null )
					{
						scope = scope.Parent;
						symbol = LocalSymbolLookup( symbolName, scope );
					}
			if( symbol != null )
				if( symbol.Kind == Elrevia.Studio.Languages.SymbolKind.Unit ||
				    symbol.Kind == Elrevia.Studio.Languages.SymbolKind.Class )
					return symbol.FullName;
			
			// A symbol with no compiler tag is re-fetched through the compiler, which also
			// registers it in scope.
			if( symbol == null || symbol.CompilerTag == IntPtr.Zero )
				symbol = IntrinsicSymbolLookup( symbolName, scope );
			if( symbol != null )
			{
				// Maps the symbol to its compiler tag, then to its type's tag, then to display
				// text.
				IntPtr typeSymbol = GetTypeSymbol( symbol );
				return m_compileInfo.GetSymbolTypeText( typeSymbol );
			}
			return null;
		}

		/// <summary>
		/// Resolves the node and asks the compiler for the type kind of its tag. The result is
		/// Unknown when the node is unresolved or has no tag. A symbol with TagAttemptMade set is
		/// not looked up again here.
		/// </summary>
		public TypeKind GetSymbolTypeKind( Symbol scope, Node node)
		{
			ResolveSymbol( scope, node );
			if( node.m_symbol == null )
				return TypeKind.Unknown;
			if( (node.m_symbol.CompilerTag == IntPtr.Zero) && (!node.m_symbol.TagAttemptMade) )
			{
				Symbol s = IntrinsicSymbolLookup( node.m_symbol.Name, scope );
				if( s != null )
					node.m_symbol.CompilerTag = s.CompilerTag;
			}
			if(node.m_symbol.CompilerTag != IntPtr.Zero)
				return m_compileInfo.GetSymbolTypeKind( node.m_symbol.CompilerTag );
			return TypeKind.Unknown;
		}
		/// <summary>
		/// Classes return their own full name, and a cached TypeSymbol is reused. Only an untagged
		/// symbol tries the compiler lookup. The found type's FullName is rewritten from type text
		/// only when this symbol itself carries a tag.
		/// </summary>
		public string GetTypeOfSymbol( Symbol symbol )
		{
			if( symbol.Kind == Elrevia.Studio.Languages.SymbolKind.Class )
				return symbol.FullName;
			
			if( symbol.TypeSymbol != null )
				return symbol.TypeSymbol.FullName;

			if( symbol.CompilerTag == IntPtr.Zero )
				symbol.TypeSymbol = IntrinsicSymbolLookup( symbol.Name, symbol.Parent );
			
			if( symbol.TypeSymbol != null)
			{
				if( symbol.CompilerTag != IntPtr.Zero )
					symbol.TypeSymbol.FullName = m_compileInfo.GetSymbolTypeText( symbol.CompilerTag );
				return symbol.TypeSymbol.FullName;
			}
			return null;
		}

		/// <summary>
		/// Compiles at most once until DropIsCompiled runs, starting from the unit's file name key.
		/// Handlers are attached only when the compile succeeds, so a failed compile leaves no
		/// subscriptions and is retried on the next call.
		/// </summary>
		private void CompileUnit()
		{
			if( !m_isCompiled )
			{
				int compileStart = m_unit.m_fileNameKey;
				m_isCompiled = m_compileInfo.PerformCompile( compileStart );
				Elrevia.Studio.ToolsAPI.IOTAService service =
					(Elrevia.Studio.ToolsAPI.IOTAService) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService( typeof(Elrevia.Studio.ToolsAPI.IOTAService) );
				if( m_isCompiled )
				{
					// DropIsCompiled removes both handlers before the next successful compile adds
					// them again.
					service.AfterCompile += new Elrevia.Studio.ToolsAPI.AfterCompileHandler( AfterCompile );
					service.CacheCleared += new EventHandler( OnCacheCleared );
				}
			}
		}

		private void AfterCompile( object sender, Elrevia.Studio.ToolsAPI.AfterCompileArgs e )
		{
			DropIsCompiled();
		}

		void OnCacheCleared( object sender, EventArgs e )
		{
			DropIsCompiled();
		}

		/// <summary>
		/// Removing a freshly created delegate detaches the earlier one, because delegate equality
		/// compares target and method. Clearing the flag makes the next CompileUnit call compile
		/// again.
		/// </summary>
		private void DropIsCompiled()
		{
			Elrevia.Studio.ToolsAPI.IOTAService service =
				(Elrevia.Studio.ToolsAPI.IOTAService) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService( typeof(Elrevia.Studio.ToolsAPI.IOTAService) );
			service.AfterCompile -= new Elrevia.Studio.ToolsAPI.AfterCompileHandler( AfterCompile );
			service.CacheCleared -= new EventHandler( OnCacheCleared );
			m_isCompiled = false;
			m_globalSymbol.DropCompilerTag();
		}

		/// <summary>
		/// A node that already holds a symbol is returned unchanged, even if a different scope is
		/// passed.
		/// </summary>
		public Symbol FullyResolveSymbol( Unresolved node, Symbol scope )
		{
			//pre conditions
			if( scope == null )
				scope = m_defaultScope;
			
			//main processing
			if( node.m_symbol == null )
				node.m_symbol = SymbolLookup( node.m_name, scope );

			return node.m_symbol;
		}

		/// <summary>
		/// Lookup order is as follows. With a null or method scope, a global unit of that name wins
		/// first. Next comes the local scope chain. In a unit scope, the qualified name is then
		/// tried under the root. After that the compiler is asked, and last the root's children.
		/// </summary>
		private Symbol SymbolLookup( string name, Symbol scope )
		{
			//pre conditions

			if( scope == null || scope.Kind == Elrevia.Studio.Languages.SymbolKind.Method )
			{
				Symbol symbol = m_globalSymbol.FindChildSymbol( name );
				if( symbol != null )
					if( symbol.Kind == Elrevia.Studio.Languages.SymbolKind.Unit )
						return symbol;
			}

			//main processing
			Symbol result = LocalSymbolLookup( name, scope );
			if( result == null )
			{
				if( scope != null )
					if( scope.Kind == Elrevia.Studio.Languages.SymbolKind.Unit )
					{
						// For example, in unit scope MyUnit the name Foo is looked up as
						// MyUnit.Foo among the root's children.
						result = LocalSymbolLookup( scope.Name + '.' + name, m_globalSymbol );
						if( result != null )
							return result;
					}
				result = IntrinsicSymbolLookup( name, scope );
			}
			// IntrinsicSymbolLookup returns a non-null symbol for any non-empty name. So this root
			// check matters only for null or empty names.
			if( result == null )
				result = m_globalSymbol.FindChildSymbol( name );
			
			return result;
		}

		/// <summary>
		/// Searches the scope, then climbs to the nearest enclosing Class scope, skipping scopes of
		/// other kinds, and repeats recursively. Unit-level names are reached only when scope is
		/// the unit itself. A null scope searches the unit's own symbol.
		/// </summary>
		private Symbol LocalSymbolLookup( string name, Symbol scope )
		{
			//main processing
			if( scope != null )
			{
				Symbol symbol = scope.FindChildSymbol( name );
				if( symbol == null )
				{
					scope = scope.Parent;
					while( scope != null && scope.Kind != Elrevia.Studio.Languages.SymbolKind.Class )
					{
						scope = scope.Parent;
					}
					if( scope != null )
						symbol = LocalSymbolLookup( name, scope );
				}
				return symbol;
			}
			if( m_unit!= null && m_unit.m_symbol != null )
				return m_unit.m_symbol.FindChildSymbol( name );

			return null;
		}

		/// <summary>
		/// Asks the compiler for the name. A hit becomes a new tagged child of scope, or updates
		/// the tag on an existing child of that name. A miss returns the first match found in scope
		/// or its parents. Failing that, it returns a new unattached Property symbol, so callers
		/// never get null for a non-empty name.
		/// </summary>
		private Symbol IntrinsicSymbolLookup( string name, Symbol scope )
		{
			//pre conditions
			if(name == null || name.Length == 0)
				return null;

			// The compiler must have compiled the unit before any handle lookup.
			CompileUnit();

			if( scope == null )
				scope = m_globalSymbol;

			IntPtr sym = IdentifyFromText( name, scope, true );
			if( sym != IntPtr.Zero )
			{
				// The compiler decides the kind for a symbol that was not declared in the parse
				// tree.
				Elrevia.Studio.Languages.SymbolKind symbolKind = m_compileInfo.GetSymbolKind( sym );
				Symbol match = new Symbol( name, symbolKind );
				match.CompilerTag = sym;

				if( scope != null )
				{
					Symbol dup = scope.FindChildSymbol( name );
					if( dup == null )
					{
						scope.AddChildSymbol( match );
						match.FullName = m_compileInfo.GetSymbolTypeText( sym );
					}
					else
					{
						dup.CompilerTag = sym;
						match = dup;
					}
				}
					
				return match;
			}
			else
			{
				// The parse tree is searched outward only when the compiler finds nothing.
				for( Symbol current = scope; current != null; current = current.Parent )
				{
					Symbol test = current.FindChildSymbol( name );
					if( test != null )
						return test;
				}
			}
			return new Symbol( name, Elrevia.Studio.Languages.SymbolKind.Property );
		}

		/// <summary>
		/// Tags a symbol after first tagging its untagged parents, outermost first. The walk stops
		/// at units and unnamed symbols. Parents come first because IdentifyFromText queries by the
		/// parent's tag.
		/// </summary>
		private void TagUnknownAncestor( Symbol symbol )
		{
			if( symbol != null )
			{
				if( symbol.Name != null && symbol.Kind != Elrevia.Studio.Languages.SymbolKind.Unit )
				{
					if( symbol.CompilerTag == IntPtr.Zero && !symbol.TagAttemptMade)
					{
						TagUnknownAncestor( symbol.Parent );
						if( symbol.Kind != Elrevia.Studio.Languages.SymbolKind.Unit )
						{
							CompileUnit();
							// With locals false, only the parent scope itself is queried, not its
							// outer scopes.
							symbol.CompilerTag = IdentifyFromText( symbol.Name, symbol.Parent, false );
						}
					}
				}
			}
		}


		/// <summary>
		/// Returns a compiler handle for the name, or IntPtr.Zero. A tagged unit scope queries that
		/// unit by full name, and a null scope queries the compiler's top level. Otherwise each
		/// scope is queried by unit name, by its tag, or through its tagged Ancestor. With locals
		/// false only the first scope is tried; with true the search climbs parents until it hits.
		/// </summary>
		private IntPtr IdentifyFromText( string name, Symbol scope, bool locals )
		{
			CompileUnit();

			// Tags the scope chain first so the loop below can query by compiler tag.
			if( scope != null && scope.CompilerTag == IntPtr.Zero )
				TagUnknownAncestor( scope );

			if( scope != null && scope.Kind == Elrevia.Studio.Languages.SymbolKind.Unit && scope.CompilerTag != IntPtr.Zero )
				return m_compileInfo.GetSymbolFromUnit( name, scope.FullName);
			
			if( scope == null )
				return m_compileInfo.GetSymbolFromScope( name, IntPtr.Zero );

			while( scope != null )
			{
				IntPtr symbol = IntPtr.Zero;
				if( scope.Kind == Elrevia.Studio.Languages.SymbolKind.Unit )
					symbol = m_compileInfo.GetSymbolFromUnit( name, scope.FullName );
				else if( scope.CompilerTag != IntPtr.Zero || scope.Parent == null )
					symbol = m_compileInfo.GetSymbolFromScope( name, scope.CompilerTag );
				else
				{
					// An untagged nested scope falls back to the tag of its Ancestor, so members
					// declared there can still be found.
					if( scope.Ancestor != null )
					{
						TagUnknownAncestor( scope.Ancestor );
						if( scope.Ancestor.CompilerTag != IntPtr.Zero )
							symbol = m_compileInfo.GetSymbolFromScope( name, scope.Ancestor.CompilerTag );
					} 
				}
				// Returns after the first scope unless locals asks for outer scopes.
				if( symbol != IntPtr.Zero || !locals )
					return symbol;

				scope = scope.Parent;
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Gives an untagged symbol one tag attempt, searching only its parent scope, then asks the
		/// compiler for its type handle. A symbol whose attempt was already made is passed with its
		/// zero tag.
		/// </summary>
		private IntPtr GetTypeSymbol( Symbol symbol )
		{
			CompileUnit();
			if( ( symbol.CompilerTag == IntPtr.Zero ) && ( !symbol.TagAttemptMade ) )
				symbol.CompilerTag = IdentifyFromText( symbol.Name, symbol.Parent, false );
			
			return m_compileInfo.GetTypeSymbol( symbol.CompilerTag );
		}

		/// <summary>
		/// Runs only when typeSymbol is given and the node is unresolved. A class is its own type,
		/// and a cached TypeSymbol is reused. A constructor yields a synthetic class for its owner.
		/// Anything else is asked of the compiler and cached in typeSymbol.TypeSymbol.
		/// </summary>
		public void ResolveNodeType( Node node, Symbol typeSymbol )
		{
			if( typeSymbol != null )
				if( node.m_symbol == null )
				{
					if( typeSymbol.Kind == Elrevia.Studio.Languages.SymbolKind.Class )
					{
						node.m_symbol = typeSymbol;
						return;
					}
					if( typeSymbol.TypeSymbol != null )
					{
						node.m_symbol = typeSymbol.TypeSymbol;
						return;
					}
					if( typeSymbol.Kind == Elrevia.Studio.Languages.SymbolKind.Constructor )
					{
						// Without a parent, the class name is cut from a dotted name, e.g.
						// TFoo.Create gives TFoo. A name with no dot is kept whole.
						string name = null;
						if( typeSymbol.Parent != null )
							name = typeSymbol.Parent.FullName;
						else
						{
							name = typeSymbol.Name;
							int index = name.LastIndexOf('.');
							if( index != -1 )
								name = name.Remove(index,name.Length-index);
						}
						if( name != null )
						{
							node.m_symbol = new Symbol(name,Elrevia.Studio.Languages.SymbolKind.Class);
							node.m_symbol.Parent = m_defaultScope;
							node.m_symbol.FullName = name;
						}
						return;
					}
					// A zero type tag leaves the node unresolved.
					IntPtr typeTag = GetTypeSymbol( typeSymbol );
					if( typeTag != IntPtr.Zero )
					{
						string typeName = m_compileInfo.GetSymbolTypeText( typeTag );
						typeSymbol.TypeSymbol = new Symbol(typeName,Elrevia.Studio.Languages.SymbolKind.Class);
						typeSymbol.TypeSymbol.Parent = m_defaultScope;
						typeSymbol.TypeSymbol.CompilerTag = typeTag;
						typeSymbol.TypeSymbol.FullName = typeName;
						node.m_symbol = typeSymbol.TypeSymbol;
					}
				}
		}

		private void AddSymbolsFromUses( UsesNode uses )
		{
			if( uses == null )
				return;

			for( int i = 0; i < uses.m_units.Count; i++ )
			{
				AddSymbolsFromUnitName( uses.m_units[i] );
			}

		}

		/// <summary>
		/// Adds a unit name to the root only if it is absent. For a dotted name it recurses into
		/// the left side so each prefix is registered too.
		/// </summary>
		private void AddSymbolsFromUnitName( Node name )
		{
			string nameText = Node.GetText( name );

			if( nameText != null && nameText.Length > 0 )
			{
				Symbol sym = m_globalSymbol.FindChildSymbol( nameText );
				if( sym == null )
					AddGlobalSymbol( new Symbol( nameText, Elrevia.Studio.Languages.SymbolKind.Unit ) );
				if( name.Category == Node.Kind.Dot )
					AddSymbolsFromUnitName( ((BinaryOp)name).m_left );
			}
		}

		/// <summary>
		/// Runs once per unit, guarded by m_unit.m_symbol. It creates the unit symbol at the root
		/// and registers used units from both sections. It then adds the implementation section's
		/// declarations under the unit, skipping exports sections. Interface-section declarations
		/// are not walked here.
		/// </summary>
		public void AddSymbolsFromUnit()
		{
			if( m_unit.m_symbol == null )
			{
				string name = Node.GetText( m_unit.m_name );
				m_unit.m_symbol = new Symbol( name, Elrevia.Studio.Languages.SymbolKind.Unit );
				AddGlobalSymbol( m_unit.m_symbol );
				AddSymbolsFromUses( m_unit.m_implementationSection.m_uses );
				AddSymbolsFromUses( m_unit.m_interfaceSection.m_uses );

				//fill in unit symbols
				Node node = m_unit.m_implementationSection.m_decl;
				for( Node decl = node; decl != null; decl = decl.m_next )
				{
					// Every declaration is added directly under the unit symbol.
					Symbol scope = m_unit.m_symbol;
					switch( decl.Category )
					{
					case Node.Kind.ExportsSection:
						continue;
					case Node.Kind.VarSection:
					case Node.Kind.ThreadVarSection:
					case Node.Kind.ConstSection:
					case Node.Kind.TypeSection:
					case Node.Kind.LabelSection:
					case Node.Kind.ResourceStrSection:
						AddSymbolsFromContainer( ((SectionNode)decl).m_items, scope);
						continue;
					case Node.Kind.Method:
						AddSymbolFromNode( decl, scope );
						break;
					}
				}
			}
		}

		private void AddSymbolsFromContainer( NodeList list, Symbol scope )
		{
			foreach( Node item in list )
			{
				AddSymbolFromNode( item, scope );
			}
		}

		/// <summary>
		/// Adds a child of scope for one declaration. Aggregates, fields and variables add their
		/// own symbols and leave name null. Methods, constructors, destructors and properties fall
		/// through to the shared add at the end. Unit-level methods and variables get Procedure and
		/// Global kinds, nested ones Method and Variable.
		/// </summary>
		private void AddSymbolFromNode( Node node, Symbol scope )
		{
			string name = null;
			Elrevia.Studio.Languages.SymbolKind kind = Elrevia.Studio.Languages.SymbolKind.Unknown;
			switch(node.Category)
			{
			case Node.Kind.Class:
			case Node.Kind.Record:
			case Node.Kind.Interface:
			case Node.Kind.Enum:
				{
					//class
					AggregateNode type = (AggregateNode)node;
					name = Node.GetText( type.m_name );
					if( name == null )
						break;

					// Removing any existing child of this name first means a re-declared type
					// replaces the earlier symbol.
					scope.RemoveChildSymbol( name );
					kind = Elrevia.Studio.Languages.SymbolKind.Class;
					node.m_symbol = new Symbol( name, kind );
					scope.AddChildSymbol( node.m_symbol );
					if( type.m_ancestors != null )
					{
						Node ancestor = type.m_ancestors;
						// Walks left through the comma chain to its first entry, e.g. TBase, IFoo
						// yields TBase.
						while( ancestor.Category == Node.Kind.Comma )
							ancestor = ((BinaryOp)ancestor).m_left;
						ResolveSymbol( scope, ancestor );
						// An ancestor that does not resolve to a class gets a placeholder Class
						// symbol named by its text, attached to no scope.
						if( ancestor.m_symbol.Kind == Elrevia.Studio.Languages.SymbolKind.Class )
							node.m_symbol.Ancestor = ancestor.m_symbol;
						else
							node.m_symbol.Ancestor = new Symbol( Node.GetText( ancestor ), Elrevia.Studio.Languages.SymbolKind.Class );
					}
					// Cleared so the shared add below does not create a second symbol.
					name = null;
				}
				break;
			case Node.Kind.Method:
				//method
				name = Node.GetText( ((NamedNode)node).m_name );
				if( scope == m_unit.m_symbol )
					kind = Elrevia.Studio.Languages.SymbolKind.Procedure;
				else
					kind = Elrevia.Studio.Languages.SymbolKind.Method;
				break;
			case Node.Kind.Ctor:
				//ctor
				name = Node.GetText( ((NamedNode)node).m_name );
				kind = Elrevia.Studio.Languages.SymbolKind.Constructor;
				break;
			case Node.Kind.Dtor:
				//dtor
				name = Node.GetText( ((NamedNode)node).m_name );
				kind = Elrevia.Studio.Languages.SymbolKind.Destructor;
				break;
			case Node.Kind.Property:
				//property
				name = Node.GetText( ((NamedNode)node).m_name );
				kind = Elrevia.Studio.Languages.SymbolKind.Property;
				break;
			case Node.Kind.Field:
				{
					FieldNode n = (FieldNode)node;
					Node names = n.m_name;
					kind = Elrevia.Studio.Languages.SymbolKind.Field;
					Symbol typeSymbol = null;
					// Inline record types are not resolved, so such fields get no type symbol.
					if( n.m_markup != null && n.m_markup.Category != Node.Kind.Record )
					{
						ResolveSymbol( scope, n.m_markup );
						typeSymbol			= n.m_markup.m_symbol;
					}
					AddSymbols( names, scope, kind, typeSymbol );
				}
				break;
			case Node.Kind.Const:
			case Node.Kind.Var:
			case Node.Kind.ThreadVar:
			case Node.Kind.ResourceString:
				{
					//variable
					if( scope == m_unit.m_symbol )
						kind = Elrevia.Studio.Languages.SymbolKind.Global;
					else
						kind = Elrevia.Studio.Languages.SymbolKind.Variable;
					Symbol typeSymbol;
					Node n;

					if( node is VariableNode )
						n = ((VariableNode)node).m_type;
					else if( node is ConstNode )
						n = ((ConstNode)node).m_value;
					else
						n = null;

					// Method and set types are not resolved. For constants, the value node is what
					// gets resolved.
					if( !(n == null || n.Category == Node.Kind.Method
						  || n.Category == Node.Kind.Set))
					{
						ResolveSymbol( scope, n );
						typeSymbol			= n.m_symbol;
					}
					else
						typeSymbol = null;
					AddSymbols( ((NamedNode)node).m_name, scope, kind, typeSymbol );
				}
				break;
			case Node.Kind.BasicType:
				{
					//Array types
					BasicTypeNode n = (BasicTypeNode)node;
					// Only arrays declared without a size get a synthetic class holding a Create
					// constructor. The constructor's TypeSymbol is built from the m_array text.
					if( n.m_markup != null && n.m_markup.Category == Node.Kind.Array )
					{
						ArrayNode an = (ArrayNode)n.m_markup;
						if( an.m_size == null )
						{
							//create type
							Symbol tsym = new Symbol(Node.GetText( n.m_name ),Elrevia.Studio.Languages.SymbolKind.Class);
							node.m_symbol = tsym;
							scope.AddChildSymbol( tsym );
							//create constructor
							Symbol csym = new Symbol("Create",Elrevia.Studio.Languages.SymbolKind.Constructor);
							csym.TypeSymbol = new Symbol( Node.GetText( an.m_array ),Elrevia.Studio.Languages.SymbolKind.Class);
							tsym.AddChildSymbol( csym );
						}
					}
				}
				break;
			}
			//picks up all named decls
			if( name != null )
			{
				node.m_symbol = new Symbol( name, kind );
				scope.AddChildSymbol( node.m_symbol );
			}
		}

		/// <summary>
		/// A list A, B, C is added right to left: C, B, then A.
		/// </summary>
		private void AddSymbols( Node names, Symbol scope, Elrevia.Studio.Languages.SymbolKind kind, Symbol typeSymbol )
		{
			// In a comma list every name receives typeSymbol.
			while( names.Category == Node.Kind.Comma )
			{
				BinaryOp binOp = (BinaryOp)names;
				Symbol other = new Symbol( Node.GetText( binOp.m_right ), kind );
				other.TypeSymbol = typeSymbol;
				scope.AddChildSymbol( other );
				names = binOp.m_left;
			}
			Symbol sym = new Symbol( Node.GetText( names ), kind );
			sym.TypeSymbol = typeSymbol;
			scope.AddChildSymbol(sym);
		}

		private void AddSymbols( MethodNode method )
		{
			//add any params to the method scope
			if( method.m_params != null )
			{
				foreach( FormalParamNode param in method.m_params )
				{
					AddParamSymbol( param.m_names, method.m_symbol );
				}
			}
		}

		/// <summary>
		/// Splits a comma list recursively, left before right, so a left-nested A, B, C adds
		/// parameters in source order.
		/// </summary>
		private void AddParamSymbol( Node nameList, Symbol scope )
		{
			while( nameList.Category == Node.Kind.Comma )
			{
				BinaryOp op = (BinaryOp)nameList;
				AddParamSymbol( op.m_left, scope );
				AddParamSymbol( op.m_right, scope );
				return;
			}

			Symbol sym = new Symbol( Node.GetText( nameList ), Elrevia.Studio.Languages.SymbolKind.Parameter );
			scope.AddChildSymbol( sym );
		}

		/// <summary>
		/// Runs once per method body. An empty symbol on the block serves as the done marker.
		/// Parameters, Result, Self and local declarations go into methodNode.m_symbol, which must
		/// already be set. Result and a variable named by the method's text are added only with a
		/// return type. Self is omitted for static methods.
		/// </summary>
		public void AddSymbolsFromMethod( MethodNode methodNode )
		{
			Block methodBlock = methodNode.m_block;
			if( methodBlock != null && methodBlock.m_symbol == null )
			{
				Symbol scope = methodNode.m_symbol;
				methodBlock.m_symbol = new Symbol( null, Elrevia.Studio.Languages.SymbolKind.Unknown );
				AddSymbols( methodNode );
				//Add the result variable and result injection
				if( methodNode.m_type != null && methodNode.m_type.type != null )
				{
					scope.AddChildSymbol( new Symbol("Result",Elrevia.Studio.Languages.SymbolKind.Variable) );
					scope.AddChildSymbol( new Symbol( Node.GetText( methodNode ), Elrevia.Studio.Languages.SymbolKind.Variable ) );
				}

				//Add the Self
				if(  methodNode.m_keywords == null || !methodNode.m_keywords.Contains(Modifiers.Static) )
				{
					Symbol test = new Symbol("Self",Elrevia.Studio.Languages.SymbolKind.Variable);
					scope.AddChildSymbol(test);
					test.FullName = "Self";
				}

				//Add the bock symbols
				for( Node decl = methodBlock.m_statements; decl != null; decl = decl.m_next )
				{
					switch(decl.Category)
					{
					case Node.Kind.ResourceStrSection:
						continue;
					case Node.Kind.ExportsSection:
						continue;
					case Node.Kind.LabelSection:
						// Labels are added as plain names with no type.
						AddSymbols( ((SectionNode)decl).m_items, scope, Elrevia.Studio.Languages.SymbolKind.Label, null );
						continue;
					case Node.Kind.ConstSection:
						AddSymbolsFromContainer( ((SectionNode)decl).m_items, scope );
						continue;
					case Node.Kind.TypeSection:
						AddSymbolsFromContainer( ((SectionNode)decl).m_items, scope );
						continue;
					case Node.Kind.VarSection:
					case Node.Kind.ThreadVarSection:
						AddSymbolsFromContainer( ((SectionNode)decl).m_items, scope );
						continue;
					case Node.Kind.Method:
					case Node.Kind.Ctor:
					case Node.Kind.Dtor:
						AddSymbolFromNode( decl, scope );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adds one member to the type's symbol. Class sections recurse into their nodes. Nested
		/// type sections add each nested aggregate and then its members. Nothing happens until the
		/// type itself has a symbol.
		/// </summary>
		private void FillInSymbolFromAggregate( AggregateNode type, Node decl)
		{
			if( type.m_symbol == null )
				return;

			switch(decl.Category)
			{
			case Node.Kind.ClassSection:
				{
					ClassSectionNode section = (ClassSectionNode)decl;
					foreach( Node nd in section.m_nodes )
					{
						FillInSymbolFromAggregate( type, nd );
					}
				}
				break;
			case Node.Kind.TypeSection:
				{
					SectionNode n = (SectionNode)decl;
					Node nd;
					for( nd = n.m_items; nd != null; nd = nd.m_next )
					{
						if( nd is AggregateNode )
						{
							AggregateNode t = (AggregateNode)nd;
							AddSymbolFromNode( t, type.m_symbol );
							AddSymbolsFromAggregate(t);
						}
					}
				}
				break;
			case Node.Kind.Const:
			case Node.Kind.Field:
			case Node.Kind.Property:
			case Node.Kind.Method:
			case Node.Kind.Ctor:
			case Node.Kind.Dtor:
				AddSymbolFromNode( decl, type.m_symbol);
				break;
			}
		}

		///--------------------------------------------------------
		/// adds the sub-elements to the scope of the passed
		//	AggregateNode as symbols
		//////////////////////////////////////////////////////////
		public void AddSymbolsFromAggregate( AggregateNode typeDecl )
		{
			// An empty symbol on the declaration list marks it as done, so members are added only
			// once.
			NodeList list = typeDecl.m_decls;
			if( list == null )
				return;
			if( list.m_symbol == null )
			{
				list.m_symbol = new Symbol( null, Elrevia.Studio.Languages.SymbolKind.Unknown );
				foreach( Node nd in list )
				{
					FillInSymbolFromAggregate( typeDecl, nd );
				}
			}
		}

		/// <summary>
		/// Self is looked up in DefaultScope, where AddSymbolsFromMethod adds it for non-static
		/// methods.
		/// </summary>
		public void ResolveSelf( Node node )
		{
			if( node.m_symbol == null && m_defaultScope != null )
				node.m_symbol = m_defaultScope.FindChildSymbol("Self");
		}

		/// <summary>
		/// Splits a qualified type at the last dot, e.g. Unit.TFoo looks up TFoo in the global unit
		/// Unit. A name with no dot, or only a leading dot, is looked up from DefaultScope. A
		/// failed lookup gets a placeholder Class symbol.
		/// </summary>
		public void ResolveCast( BinaryOp bo, string type )
		{
			if( bo.m_symbol == null && type != null )
			{
				int split = type.LastIndexOf('.');
				if( split > 0 )
				{
					string unit = type.Remove( split, type.Length-split );
					string name = type.Remove( 0, split+1 );
					Symbol unitName = GetGlobalSymbol( unit );
					bo.m_symbol = SymbolLookup( name, unitName );
				}
				else
					bo.m_symbol = SymbolLookup( type, m_defaultScope );
				if( bo.m_symbol == null )
					bo.m_symbol = new Symbol(type,Elrevia.Studio.Languages.SymbolKind.Class);
			}
		}
		/// <summary>
		/// Set by CompileUnit on success and cleared by DropIsCompiled when the IDE compiles or
		/// clears its cache.
		/// </summary>
		private bool			m_isCompiled = false;
		private ICompileInformation		m_compileInfo;
		private UnitNode		m_unit;
		private Symbol			m_globalSymbol;
		/// <summary>
		/// Substituted whenever a caller passes a null scope. It stays null until set through
		/// DefaultScope.
		/// </summary>
		private Symbol			m_defaultScope;
	}
}
