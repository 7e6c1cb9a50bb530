/*
 * Turns the scanner's token stream into the syntax tree by recursive descent. Each entry resets
 * the per-thread error flag, loads the first token and calls the grammar methods. Those methods
 * read tokens through Tok, Accept and Expect, and give every node its source extent through At. A
 * unit is read by UnitHeading, then InterfacePart, then ImplementationPart; the last registers the
 * unit in a shared table and links declarations to bodies. Errors set hasError and go to the
 * scanner's reporter; reading resumes after the next ';' or at a section word. A volatile stop
 * flag, checked at each declaration and statement, aborts the whole descent by exception.
 */
using System;
using System.Collections;
using System.Text;

namespace Elrevia.Delphi
{
	/// <summary>Thrown out of a parse that StopParse asked to end.</summary>
	public class ParseStopException : Exception
	{
		public ParseStopException() : base("Parse stopped") { }
	}

	/// <summary>
	/// The Pascal parser: reads the tokens of the scanner's current source into the syntax tree.
	/// A unit, program, library or package becomes its CompiledNode (Goal); a unit can be read in
	/// two steps, its interface (InterfaceGoal, the scan position kept in the node's state saver)
	/// and then its implementation (ImplementationGoal). The entries for pieces of text (Type,
	/// FormalParameters, FormalTemplateParameters, AttributeSection) start at the first token of a
	/// source just pushed. Errors go to the scanner's reporter where they stand; the parse then
	/// goes on from the next ';'. StopParse makes the running parse throw ParseStopException at its
	/// next declaration or statement, until EnableParse.
	/// </summary>
	public static class Parser
	{
		/// <summary>Where a unit's interface parse stopped, so its implementation can resume.</summary>
		public class ParseStateSaver
		{
			public int Offset;
			public int LastMark;
			public Hashtable Defines;
		}

		/// <summary>
		/// Set by Goal and InterfaceGoal and read by Project and UsesList; ImplementationGoal does
		/// not set it, so it uses whatever the last of those entries left. Being static, it is
		/// shared by every thread that parses.
		/// </summary>
		internal static IProjectInformation projectInfo;
		public static ArrayList NamespacePrefixes;

		/// <summary>
		/// Volatile so that a StopParse call from another thread is seen by CheckStop on the
		/// parsing thread without a lock. It stays set until EnableParse, so every parse started in
		/// between throws at its first check.
		/// </summary>
		static volatile bool stopRequested;
		/// <summary>
		/// One flag per thread: each entry clears it, Expected sets it, and the public entries copy
		/// it into their error argument. Parses on different threads therefore do not see each
		/// other's errors.
		/// </summary>
		[ThreadStatic] static bool hasError;
		/// <summary>
		/// Keys are unit names compared without case, as Pascal names are. Every access locks the
		/// table itself, and an entry stays until ClearActiveImplUnitNodes, even after its parse
		/// ends.
		/// </summary>
		static Hashtable activeImplUnits = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public static void StopParse()
		{
			stopRequested = true;
		}

		public static void EnableParse()
		{
			stopRequested = false;
		}

		/// <summary>The unit whose implementation is being parsed, for a uses clause that comes back to it.</summary>
		public static CompiledNode GetActiveImplUnitNode(string unitName)
		{
			// The Hashtable indexer gives null for a name that was never registered, so callers
			// get null rather than an exception.
			lock (activeImplUnits)
				return (CompiledNode)activeImplUnits[unitName];
		}

		public static void ClearActiveImplUnitNodes()
		{
			lock (activeImplUnits)
				activeImplUnits.Clear();
		}

		/// <summary>A top-level parse is done: the names it shared are let go.</summary>
		public static void ProgressParsingFile()
		{
			StringNameHash.ClearHashes();
		}

		// ---------------------------------------------------------------- entries

		internal static Node Goal(IProjectInformation info)
		{
			// projectInfo must be in place before any uses clause is read, because UsesList hands
			// each used unit to it. The scanner must already hold the source; Next loads its first
			// token.
			projectInfo = info;
			hasError = false;
			Scanner.Next();
			// Unit is the only case, so every other first token falls through to the package or
			// program reader below.
			switch ((Token)Scanner.CurrentToken)
			{
				case Token.Unit:
				{
					UnitNode unit = UnitHeading();
					InterfacePart(unit);
					ImplementationPart(unit);
					// Resolve runs only after both parts have been read and ImplementationPart has
					// linked the routine declarations to their bodies.
					SourceSymbols.Resolve(unit);
					return unit;
				}
			}
			// a program, library or package, or a program without a heading
			CompiledNode node = IsWord("package") ? PackageGoal() : ProgramGoal();
			SourceSymbols.Resolve(node);
			return node;
		}

		internal static Node InterfaceGoal(IProjectInformation info)
		{
			projectInfo = info;
			hasError = false;
			Scanner.Next();
			// A source that is not a unit is read whole and resolved here, so the caller gets a
			// finished node and has no implementation step to run for it.
			if (Scanner.CurrentToken != (int)Token.Unit)
				return Goal2();
			UnitNode unit = UnitHeading();
			InterfacePart(unit);
			// Only the interface has been read, so its symbols are declared, not resolved;
			// ImplementationGoal resolves the unit later.
			SourceSymbols.Declare(unit);
			unit.stateSaver = new ParseStateSaver();
			return unit;
		}

		/// <summary>A file that is no unit is read whole, as Goal reads it.</summary>
		private static Node Goal2()
		{
			CompiledNode node = IsWord("package") ? PackageGoal() : ProgramGoal();
			SourceSymbols.Resolve(node);
			return node;
		}

		/// <summary>
		/// The scanner must stand just before the 'implementation' word: Next loads it and
		/// ImplementationPart expects it as the first token. The unit is registered again in the
		/// shared table while its implementation is read.
		/// </summary>
		internal static Node ImplementationGoal(UnitNode unit)
		{
			hasError = false;
			Scanner.Next();
			ImplementationPart(unit);
			SourceSymbols.Resolve(unit);
			return unit;
		}

		/// <summary>
		/// Reads one type with no declared name. Tokens after the type are left unread and are not
		/// reported, unlike in FormalParameters.
		/// </summary>
		public static Node Type(ref bool error)
		{
			hasError = false;
			Scanner.Next();
			Node type = TypeDecl(null);
			error = hasError;
			return type;
		}

		/// <summary>"A: Integer; var B" or the same in parentheses.</summary>
		public static FormalParameters FormalParameters(ref bool error)
		{
			hasError = false;
			Scanner.Next();
			// With '(' the list must close with ')'; without it, groups are read up to the end of
			// the source. For example "A: Integer; var B" gives two FormalParamNodes, the second
			// with a Var modifier and no type.
			FormalParameters parms = Scanner.CurrentToken == '(' ? ParameterList() : ParameterItems(Token.Eof);
			if (Scanner.CurrentToken != (int)Token.Eof)
				Expected(Token.Eof);
			error = hasError;
			return parms;
		}

		/// <summary>"T; U: class" or the same in angle brackets.</summary>
		public static TypeParamsNodeList FormalTemplateParameters(ref bool error)
		{
			hasError = false;
			Scanner.Next();
			// The closing token passed to TypeParameters is '>' when an opening '<' was read,
			// otherwise end of source. For example "<T; U: class>" gives two groups, the second
			// constrained by class.
			bool angle = Accept('<');
			TypeParamsNodeList parms = TypeParameters(angle ? (int)'>' : (int)Token.Eof);
			if (angle)
				Expect('>');
			if (Scanner.CurrentToken != (int)Token.Eof)
				Expected(Token.Eof);
			error = hasError;
			return parms;
		}

		public static NodeList AttributeSection(ref bool error)
		{
			hasError = false;
			Scanner.Next();
			// Attributes gives null when the first token is not '[', which is reported as '['
			// expected; the caller then receives null with error set.
			NodeList attributes = Attributes();
			if (attributes == null)
				Expected('[');
			error = hasError;
			return attributes;
		}

		// ---------------------------------------------------------------- tokens

		private static int Tok
		{
			get { return Scanner.CurrentToken; }
		}

		/// <summary>
		/// Consumes the token only when it matches, so a failed Accept leaves the position as it
		/// was.
		/// </summary>
		private static bool Accept(int token)
		{
			if (Tok != token)
				return false;
			Scanner.Next();
			return true;
		}

		private static bool Accept(Token token)
		{
			return Accept((int)token);
		}

		/// <summary>
		/// On a mismatch the error is reported but nothing is consumed, so the caller carries on at
		/// the same token. The loops in Section and ClassBody guard against making no progress.
		/// </summary>
		private static void Expect(int token)
		{
			if (!Accept(token))
				Expected(token);
		}

		private static void Expect(Token token)
		{
			Expect((int)token);
		}

		private static void Expected(Token token)
		{
			Expected((int)token);
		}

		/// <summary>
		/// For what was found, the token's own text is preferred and TokenToStr is used for tokens
		/// without text; end of source is named as such. The reported range covers the current
		/// token, from its offset to its end.
		/// </summary>
		private static void Expected(int token)
		{
			hasError = true;
			string expected = token == (int)Token.Ident ? "identifier" : Scanner.TokenToStr((char)token);
			string found = Tok == (int)Token.Eof ? "end of file" : (Scanner.TokenText ?? Scanner.TokenToStr((char)Tok));
			Scanner.ReportError("strExpectedButFound", string.Format("'{0}' expected but '{1}' found", expected, found), Scanner.CurrentOffset, Scanner.TokenEnd);
		}

		/// <summary>A directive or other word that is an identifier to the scanner.</summary>
		private static bool IsWord(string word)
		{
			// The compare ignores case, as Pascal words do. Only identifier tokens can match, so a
			// reserved word never does.
			return Tok == (int)Token.Ident && string.Compare(Scanner.TokenText, word, true) == 0;
		}

		private static bool AcceptWord(string word)
		{
			if (!IsWord(word))
				return false;
			Scanner.Next();
			return true;
		}

		private static void CheckStop()
		{
			// The exception unwinds through every recursive parse method, and the nodes built so
			// far are dropped with the call stack.
			if (stopRequested)
				throw new ParseStopException();
		}

		/// <summary>After an error: on to the next ';' (read) or to a word that starts a section.</summary>
		private static void SkipToSemicolon()
		{
			// A section word stops the skip without being read, so the caller's loop can start
			// that section. The ';' is consumed only when it is reached: "x := ) ; y" resumes at
			// y.
			while (Tok != (int)Token.Eof && Tok != ';')
			{
				if (StartsSection())
					return;
				Scanner.Next();
			}
			Accept(';');
		}

		private static bool StartsSection()
		{
			// Begin and End are included, so recovery inside statements also stops at them.
			switch ((Token)Tok)
			{
				case Token.Type: case Token.Var: case Token.Const: case Token.ResourceString:
				case Token.Procedure: case Token.Function: case Token.Constructor: case Token.Destructor:
				case Token.Implementation: case Token.Initialization: case Token.Finalization:
				case Token.Begin: case Token.End: case Token.ThreadVar: case Token.Label:
					return true;
			}
			return false;
		}

		/// <summary>
		/// startLoc is always the given start, and markLoc is set only when nothing set it before,
		/// so name positions given earlier survive. endLoc is the end of the last consumed token,
		/// but never before start, so a node that read nothing has an empty extent. Null passes
		/// through unchanged, and the node is returned so that calls can nest.
		/// </summary>
		private static T At<T>(T node, int start) where T : Node
		{
			if (node != null)
			{
				node.startLoc = start;
				if (node.markLoc == 0)
					node.markLoc = start;
				node.endLoc = Math.Max(Scanner.LastMark, start);
				node.fileMarker = Scanner.FileMarker;
			}
			return node;
		}

		/// <summary>
		/// On a non-identifier, the error is reported and an Unresolved with an empty name is
		/// returned without consuming anything, so the caller goes on at the same token.
		/// </summary>
		private static Unresolved Ident()
		{
			int start = Scanner.CurrentOffset;
			string name = Scanner.TokenText;
			if (Tok != (int)Token.Ident)
			{
				Expected(Token.Ident);
				return At(new Unresolved(""), start);
			}
			Scanner.Next();
			return At(new Unresolved(name), start);
		}

		/// <summary>A.B.C as a Dot chain, each part with its generic arguments.</summary>
		private static Node QualifiedName(bool generics)
		{
			// Builds a left-nested chain, each Dot starting at the first part: "A.B.C" becomes
			// Dot(Dot(A, B), C).
			int start = Scanner.CurrentOffset;
			Node name = GenericName(generics);
			while (Tok == '.')
			{
				Scanner.Next();
				name = At(new BinaryOp(Node.Kind.Dot, name, GenericName(generics)), start);
			}
			return name;
		}

		private static Node GenericName(bool generics)
		{
			Unresolved name = Ident();
			// Only type contexts pass true; in an expression a '<' after a name would be a
			// comparison.
			if (generics && Tok == '<')
			{
				Scanner.Next();
				name.GenericParms = TypeArguments();
				Expect('>');
				// At gave the name its end before the arguments were read, so the end is moved
				// past the '>'.
				name.endLoc = Scanner.LastMark;
			}
			return name;
		}

		/// <summary>The types of a generic's use, one group of items.</summary>
		private static TypeParamsNodeList TypeArguments()
		{
			// Every argument goes into one TypeParamNode group: "TPair<Integer, string>" gives one
			// group of two items. The Eof test stops a trailing ',' at the end of the source from
			// starting another item.
			TypeParamsNodeList list = new TypeParamsNodeList();
			TypeParamNode group = new TypeParamNode();
			do
			{
				int start = Scanner.CurrentOffset;
				Node type = TypeDecl(null);
				if (type != null)
					group.Add(At(new TypeParameterItemNode(null, type, Node.Kind.TypeParam), start));
			}
			while (Accept(',') && Tok != (int)Token.Eof);
			list.Add(group);
			return list;
		}

		/// <summary>The parameters of a generic's declaration: "T, U: constraint; V".</summary>
		private static TypeParamsNodeList TypeParameters(int close)
		{
			TypeParamsNodeList list = new TypeParamsNodeList();
			// Groups are separated by ';', and the names of a group share the constraints after
			// its ':'. "T, U: class; V" gives a group {T, U} with the constraint class and a group
			// {V} with none. The loop ends at the closing token, at end of source, or after a
			// group with no ';'.
			while (Tok != close && Tok != (int)Token.Eof)
			{
				TypeParamNode group = new TypeParamNode();
				do
				{
					int start = Scanner.CurrentOffset;
					NodeList attributes = Attributes();
					group.Add(At(new TypeParameterItemNode(attributes, Ident(), Node.Kind.TypeParam), start));
				}
				while (Accept(','));
				if (Accept(':'))
				{
					group.constraints = new NodeList();
					do
					{
						int start = Scanner.CurrentOffset;
						// class, record and constructor are reserved tokens, not names, so they
						// are kept as Unresolved nodes carrying their text.
						if (Tok == (int)Token.Class || Tok == (int)Token.Record || Tok == (int)Token.Constructor)
						{
							string word = Scanner.TokenText;
							Scanner.Next();
							group.constraints.Add(At(new Unresolved(word), start));
						}
						else
							group.constraints.Add(QualifiedName(true));
					}
					while (Accept(','));
				}
				list.Add(group);
				// Without a ';' the list ends, and the caller's Expect of the closing token
				// reports any leftover.
				if (!Accept(';'))
					break;
			}
			return list;
		}

		// ---------------------------------------------------------------- attributes

		/// <summary>[Name(args), Name] ... before a declaration; null when none stands there.</summary>
		private static NodeList Attributes()
		{
			// The list stays null when no '[' stands here, and callers test for that null. Several
			// bracket groups go into one list: "[A][B, C]" gives three attributes.
			NodeList list = null;
			while (Tok == '[')
			{
				if (list == null)
					list = new AttributeNodeList();
				Scanner.Next();
				do
				{
					int start = Scanner.CurrentOffset;
					AttributeKind target = AttributeKind.None;
					Node name = QualifiedName(false);
					if (Accept(':'))
					{
						// "[Result: Name]": the target names where the attribute goes
						try { target = (AttributeKind)Enum.Parse(typeof(AttributeKind), Node.NameOf(name), true); }
						catch (ArgumentException) { }
						name = QualifiedName(false);
					}
					Node args = null;
					if (Tok == '(')
					{
						int argsStart = Scanner.CurrentOffset;
						Scanner.Next();
						// Empty parentheses give AttributeArguments with a null list, which
						// differs from an attribute without parentheses, whose args stay null.
						Node list2 = Tok == ')' ? null : ExpressionList();
						Expect(')');
						args = At(new AttributeArguments(list2), argsStart);
					}
					Attribute attribute = At(new Attribute(name, args), start);
					attribute.target = target;
					list.Add(attribute);
				}
				while (Accept(','));
				Expect(']');
			}
			return list;
		}

		// ---------------------------------------------------------------- units

		private static string Filename
		{
			// Null when the scanner has no state.
			get { return Scanner.State != null ? Scanner.State.Filename : null; }
		}

		private static Elrevia.Studio.ToolsAPI.IOTAProject Project
		{
			get { return projectInfo != null ? projectInfo.Project : null; }
		}

		private static UnitNode UnitHeading()
		{
			int start = Scanner.CurrentOffset;
			Expect(Token.Unit);
			Node name = QualifiedName(false);
			Modifier directives = HintDirectives();
			Expect(';');
			UnitNode unit = new UnitNode(name, directives, Filename, Project);
			return At(unit, start);
		}

		private static void InterfacePart(UnitNode unit)
		{
			int start = Scanner.CurrentOffset;
			Expect(Token.Interface);
			// The offset just after the 'interface' word, or after where it was expected, is kept
			// on the section node.
			int insert = Scanner.LastMark;
			UsesNode uses = UsesClause(unit);
			NodeList section = new NodeList();
			// Headings only: routines in the interface are read without bodies.
			DeclarationSections(section, true);
			unit.interfaceSection = At(new UsesSectionNode(uses, section, Node.Kind.InterfaceSection, insert), start);
			unit.endLoc = Scanner.LastMark;
		}

		private static void ImplementationPart(UnitNode unit)
		{
			// The unit is registered before its uses clause is read, so the UseUnit calls made
			// from UsesList can already find it through GetActiveImplUnitNode.
			lock (activeImplUnits)
				activeImplUnits[Node.NameOf(unit.name)] = unit;
			int start = Scanner.CurrentOffset;
			Expect(Token.Implementation);
			int insert = Scanner.LastMark;
			UsesNode uses = UsesClause(unit);
			NodeList section = new NodeList();
			DeclarationSections(section, false);
			// the section ends where the part's end is, where new routines are written
			if (section.Count == 0)
				section.startLoc = Scanner.CurrentOffset;
			// The section's end is the offset of the token after the last declaration, which is
			// the initialization, begin or end word.
			section.endLoc = Scanner.CurrentOffset;
			unit.implementationSection = At(new UsesSectionNode(uses, section, Node.Kind.ImplementationSection, insert), start);
			// Linking needs both sections complete, so it runs here and before any initialization
			// code is read.
			LinkImplementations(unit);
			int initStart = Scanner.CurrentOffset;
			Statement init = null, final = null;
			// A finalization part is recognized only after an initialization part; a unit that
			// uses 'begin' instead has only the init statements.
			if (Accept(Token.Initialization))
			{
				init = StatementList();
				if (Accept(Token.Finalization))
					final = StatementList();
			}
			else if (Accept(Token.Begin))
				init = StatementList();
			if (init != null)
				unit.initSection = At(new InitSection(init, final), initStart);
			Expect(Token.End);
			Expect('.');
			unit.endLoc = Scanner.LastMark;
		}

		/// <summary>
		/// Links each routine declared in the unit (a class's method, or a routine of the
		/// interface section) to its implementation (MethodNode.implNode, the declaration's body
		/// derived from it), which the updaters, the CodeDom converter and the refactorings read:
		/// by the qualified name, and among overloads by the number of parameters.
		/// </summary>
		private static void LinkImplementations(UnitNode unit)
		{
			// Keys are compared without case. Bodyless methods of a type are keyed "Type.Method",
			// and plain interface routines by their bare name. Each implementation body is then
			// looked up by the last two parts of its name. With one candidate it is linked
			// whatever its parameter count. With overloads, the first unlinked candidate whose
			// parameter count equals the body's is taken: declarations Foo(A: Integer) and Foo(A:
			// Integer; B: string) with a body Foo(X: Integer; Y: string) link the body to the
			// second.
			Hashtable declarations = new Hashtable(StringComparer.OrdinalIgnoreCase);
			// Applied to each node ForEach passes it; only aggregates with members count, and
			// within them only methods that have no body of their own.
			Node.Visitor collect = delegate(Node node)
			{
				AggregateNode aggregate = node as AggregateNode;
				if (aggregate == null || aggregate.members == null)
					return;
				foreach (Node section in aggregate.members)
				{
					NodeList list = section as NodeList;
					if (list == null)
						continue;
					foreach (Node member in list)
					{
						MethodNode method = member as MethodNode;
						if (method != null && method.body == null)
							AddDeclaration(declarations, Node.NameOf(aggregate.name) + "." + Node.NameOf(method.name), method);
					}
				}
			};
			if (unit.interfaceSection != null && unit.interfaceSection.section != null)
			{
				unit.interfaceSection.section.ForEach(collect);
				foreach (Node node in unit.interfaceSection.section)
				{
					MethodNode routine = node as MethodNode;
					if (routine != null && routine.body == null)
						AddDeclaration(declarations, Node.NameOf(routine.name), routine);
				}
			}
			if (unit.implementationSection == null || unit.implementationSection.section == null)
				return;
			// The implementation section is also collected, so types declared only there get their
			// methods linked too.
			unit.implementationSection.section.ForEach(collect);
			foreach (Node node in unit.implementationSection.section)
			{
				MethodNode body = node as MethodNode;
				if (body == null || body.body == null)
					continue;
				// The two-part key matches what collect stored: a body named TOuter.TInner.Run is
				// looked up as TInner.Run, and a plain Run is looked up as Run.
				ArrayList candidates = (ArrayList)declarations[QualifiedName(Node.NameOf(body.name))];
				if (candidates == null)
					continue;
				int count = ParameterCount(body);
				foreach (MethodNode declaration in candidates)
				{
					// The implNode test skips declarations already linked, so two bodies with the
					// same name and count go to different declarations, in order.
					if (declaration.implNode == null && (candidates.Count == 1 || ParameterCount(declaration) == count))
					{
						declaration.implNode = body;
						// The declaration gets the body's statements as its own body, and
						// derivedBody marks it as taken from the implementation.
						declaration.body = body.body;
						declaration.derivedBody = true;
						break;
					}
				}
			}
		}

		/// <summary>A body's name from its last two parts: "TOuter.TInner.Run" is TInner's Run.</summary>
		private static string QualifiedName(string name)
		{
			// "TOuter.TInner.Run": last is the second dot and before the first, giving
			// "TInner.Run". "A.Run": the search before the only dot finds none, so the whole name
			// is kept, and "Run" with no dot is kept whole too.
			int last = name.LastIndexOf('.');
			int before = last > 0 ? name.LastIndexOf('.', last - 1) : -1;
			return before >= 0 ? name.Substring(before + 1) : name;
		}

		private static void AddDeclaration(Hashtable declarations, string name, MethodNode method)
		{
			ArrayList list = (ArrayList)declarations[name];
			if (list == null)
				declarations[name] = list = new ArrayList();
			// A method reached twice, for instance through both the collector and the interface
			// loop, is added only once.
			if (!list.Contains(method))
				list.Add(method);
		}

		private static int ParameterCount(MethodNode method)
		{
			// A group whose name is a NodeList counts each of its entries; any other group counts
			// as one. A method without a parameter list counts zero.
			int count = 0;
			if (method.parms != null)
				foreach (FormalParamNode parm in method.parms)
					count += parm.name is NodeList ? ((NodeList)parm.name).Count : 1;
			return count;
		}

		/// <summary>program/library Name; uses ...; declarations begin ... end.</summary>
		private static CompiledNode ProgramGoal()
		{
			int start = Scanner.CurrentOffset;
			CompiledNode node;
			// The library name may carry hint directives before its ';'.
			if (Accept(Token.Library))
			{
				Node name = QualifiedName(false);
				Modifier directives = HintDirectives();
				Expect(';');
				node = new LibraryNode(name, directives, Filename, Project);
			}
			else
			{
				ProgramNode program = new ProgramNode(Filename, Project);
				if (Tok == (int)Token.Program)
				{
					int titleStart = Scanner.CurrentOffset;
					Scanner.Next();
					Node name = QualifiedName(false);
					Node args = null;
					// The identifiers in parentheses after the program name are kept on the title
					// node.
					if (Accept('('))
					{
						args = IdentList();
						Expect(')');
					}
					Expect(';');
					program.name = name;
					program.SetSymbolName(Node.NameOf(name));
					program.titleNode = At(new ProgramTitleNode(name, args), titleStart);
				}
				node = program;
			}
			// The node's start is set here, before the block is read; its end is set once the
			// final '.' has been read.
			At(node, start);
			int blockStart = Scanner.CurrentOffset;
			UsesNode uses = UsesClause(node);
			// The offset after the uses clause, or after the heading when there is none, is kept
			// as the block's paste position.
			int paste = Scanner.LastMark;
			// True makes the block's statements a ProgramCompountStatement instead of a plain
			// compound statement.
			Block block = BlockBody(true);
			Expect('.');
			ProgramBlock programBlock = At(new ProgramBlock(uses, block), blockStart);
			programBlock.pastePosition = paste;
			if (node is LibraryNode)
				((LibraryNode)node).block = programBlock;
			else
				((ProgramNode)node).block = programBlock;
			node.endLoc = Scanner.LastMark;
			return node;
		}

		/// <summary>package Name; requires ...; contains ...; end.</summary>
		private static CompiledNode PackageGoal()
		{
			int start = Scanner.CurrentOffset;
			// Skips the 'package' identifier that Goal already tested.
			Scanner.Next();
			Node name = QualifiedName(false);
			Expect(';');
			PackageNode package = new PackageNode(Filename, Project);
			package.name = name;
			package.SetSymbolName(Node.NameOf(name));
			At(package, start);
			// requires and contains are identifiers to the scanner. The contains list is read with
			// no user, so the units it names are not handed to the project.
			if (AcceptWord("requires"))
			{
				package.requires = IdentList();
				Expect(';');
			}
			if (AcceptWord("contains"))
			{
				package.contains = UsesList(null);
				Expect(';');
			}
			Expect(Token.End);
			Expect('.');
			package.endLoc = Scanner.LastMark;
			return package;
		}

		/// <summary>
		/// uses A, B.C in 'file.pas'; each unit named is used through the project, which reads it.
		/// </summary>
		private static UsesNode UsesClause(CompiledNode user)
		{
			// No uses clause gives null and reads nothing.
			if (Tok != (int)Token.Uses)
				return null;
			int start = Scanner.CurrentOffset;
			Scanner.Next();
			Node list = UsesList(user);
			Expect(';');
			return At(new UsesNode(list), start);
		}

		private static Node UsesList(CompiledNode user)
		{
			int start = Scanner.CurrentOffset;
			Node list = null;
			do
			{
				Node name = QualifiedName(false);
				// The file name after 'in' is checked but not kept in the tree.
				if (Accept(Token.In))
					Expect((int)Token.StringConst);
				// Each name is handed to the project as soon as it is read, before the rest of the
				// clause. A null answer leaves the name's type unset.
				if (user != null && projectInfo != null && name is Node)
				{
					Unit used = projectInfo.UseUnit(user, Node.NameOf(name));
					if (used != null)
						name.type = used;
				}
				// The names form a left-nested Comma chain, each starting at the first name: "A,
				// B, C" becomes Comma(Comma(A, B), C).
				list = list == null ? name : At(new CommaNode(list, name), start);
			}
			while (Accept(','));
			return list;
		}

		private static Node IdentList()
		{
			int start = Scanner.CurrentOffset;
			Node list = Ident();
			while (Accept(','))
				list = At(new CommaNode(list, Ident()), start);
			return list;
		}

		// ---------------------------------------------------------------- declarations

		/// <summary>
		/// The sections of an interface, implementation or block: each type, const, var,
		/// threadvar, resourcestring, label and exports section is a SectionNode of its
		/// declarations; each routine stands in the list itself.
		/// </summary>
		private static void DeclarationSections(NodeList list, bool headingsOnly)
		{
			for (;;)
			{
				// Checked before each section or routine, so a stop request takes effect between
				// declarations.
				CheckStop();
				int start = Scanner.CurrentOffset;
				NodeList attributes = Attributes();
				switch ((Token)Tok)
				{
					case Token.Type:
						list.Add(Section(Node.Kind.TypeSection, TypeDeclaration, start));
						continue;
					case Token.Const:
						list.Add(Section(Node.Kind.ConstSection, ConstDeclaration, start));
						continue;
					case Token.Var:
						list.Add(Section(Node.Kind.VarSection, VarDeclaration, start));
						continue;
					case Token.ThreadVar:
						list.Add(Section(Node.Kind.ThreadVarSection, VarDeclaration, start));
						continue;
					case Token.ResourceString:
						list.Add(Section(Node.Kind.ResourceStrSection, ConstDeclaration, start));
						continue;
					case Token.Label:
						list.Add(Section(Node.Kind.LabelSection, LabelDeclaration, start));
						continue;
					case Token.Exports:
						list.Add(Section(Node.Kind.ExportsSection, ExportDeclaration, start));
						continue;
					case Token.Procedure:
					case Token.Function:
					case Token.Constructor:
					case Token.Destructor:
					// A 'class' here starts a class routine; Routine consumes the word and marks
					// the method.
					case Token.Class:
						list.Add(Routine(attributes, start, headingsOnly));
						continue;
				}
				// 'operator' is an identifier to the scanner, so it cannot be a case of the
				// switch.
				if (IsWord("operator"))
				{
					list.Add(Routine(attributes, start, headingsOnly));
					continue;
				}
				// Any other token ends the sections and is left for the caller: begin, asm,
				// implementation, end or an error.
				return;
			}
		}

		/// <summary>
		/// Each reader gets its section so that it can test the section's kind, as ConstDeclaration
		/// does for resourcestring and VarDeclaration does for threadvar.
		/// </summary>
		private delegate Node Declaration(SectionNode section);

		/// <summary>The section's word, then its declarations up to a word that ends them.</summary>
		private static SectionNode Section(Node.Kind kind, Declaration declaration, int start)
		{
			// The section's start is the keyword, or the attributes read before it, and the
			// keyword is consumed right after.
			SectionNode section = At(new SectionNode(kind), start);
			Scanner.Next();
			// Declarations go on while the token can start one: an identifier, an attribute '[', a
			// string, or a number in a label section.
			while (Tok == (int)Token.Ident || Tok == '[' || (Tok == (int)Token.StringConst) || (kind == Node.Kind.LabelSection && Tok == (int)Token.IntConst))
			{
				CheckStop();
				int declStart = Scanner.CurrentOffset;
				Node node = declaration(section);
				if (node != null)
					section.Add(node);
				if (Accept(';'))
				{
					// a type declaration's extent takes its ';', as the copy, cut and delete of a type do
					if (node != null && kind == Node.Kind.TypeSection)
						node.endLoc = Scanner.LastMark;
				}
				else
				{
					// A missing ';' at end of source is reported only in a type section; other
					// sections end there silently.
					if (kind == Node.Kind.TypeSection || Tok != (int)Token.Eof)
						Expected(';');
					SkipToSemicolon();
				}
				// If the declaration and the recovery together consumed nothing, the section ends
				// here, so the loop cannot spin on the same token.
				if (Scanner.CurrentOffset == declStart)
					break;
			}
			section.endLoc = Scanner.LastMark;
			return section;
		}

		/// <summary>Name[&lt;T&gt;] = type [directives]</summary>
		private static Node TypeDeclaration(SectionNode section)
		{
			int start = Scanner.CurrentOffset;
			NodeList attributes = Attributes();
			int nameStart = Scanner.CurrentOffset;
			// The name goes to TypeDecl, and a generic's parameters are read as declared
			// parameters with constraints, not as arguments.
			Unresolved name = Ident();
			if (Accept('<'))
			{
				name.GenericParms = TypeParameters('>');
				Expect('>');
			}
			Expect('=');
			// "X = type Integer" declares a distinct type; the word is noted and wrapped below.
			bool typeType = Accept(Token.Type);
			Node type = TypeDecl(name);
			ScopedNode decl = type as ScopedNode;
			// The result is wrapped when it is no ScopedNode, when it is a 'type' type, or when it
			// already has a name; the wrapper then takes the name instead of the inner node.
			if (decl == null || typeType || decl.name != null)
				decl = At(typeType ? (ScopedNode)new TypeTypeNode(type) : new BasicTypeNode(type), start);
			decl.name = name;
			// markLoc points at the name, overriding the start that At gave, and startLoc is reset
			// to include the attributes.
			decl.markLoc = nameStart;
			if (decl.attributes == null)
				decl.attributes = attributes;
			else if (attributes != null)
				foreach (Node attribute in attributes)
					decl.attributes.Add(attribute);
			decl.nonAttrStart = nameStart;
			decl.AddDirective(HintDirectives());
			decl.startLoc = start;
			decl.endLoc = Scanner.LastMark;
			return decl;
		}

		/// <summary>Name [: type] = value, or Name = 'text' in a resourcestring section.</summary>
		private static Node ConstDeclaration(SectionNode section)
		{
			int start = Scanner.CurrentOffset;
			NodeList attributes = Attributes();
			Node name = Ident();
			// A resourcestring has no type part; its value is read as a full expression, so 'a' +
			// 'b' is allowed.
			if (section.kind == Node.Kind.ResourceStrSection)
			{
				Expect('=');
				Node text = Expression();
				return At(new ResourceStringNode(name, text, HintDirectives()), start);
			}
			// The type is optional, and the value goes through TypedConstant so that array and
			// record constants in parentheses are read.
			Node type = Accept(':') ? TypeDecl(null) : null;
			Expect('=');
			Node value = TypedConstant();
			ConstNode node = new ConstNode(name, type, value, HintDirectives());
			node.attributes = attributes;
			return At(node, start);
		}

		/// <summary>A, B: type [absolute X | = value]</summary>
		private static Node VarDeclaration(SectionNode section)
		{
			int start = Scanner.CurrentOffset;
			NodeList attributes = Attributes();
			Node names = IdentList();
			Expect(':');
			Node type = TypeDecl(null);
			VariableNode node = section.kind == Node.Kind.ThreadVarSection
				? (VariableNode)new ThreadVarNode(names, type, attributes)
				: new VarNode(names, type, attributes);
			// 'absolute' and an initializer exclude each other: only one of them is read, followed
			// by hint directives.
			if (AcceptWord("absolute"))
				node.AddDirective(At(new Modifier(Modifiers.Absolute) { expression = Expression() }, start));
			else if (Accept('='))
				node.initializer = TypedConstant();
			node.AddDirective(HintDirectives());
			return At(node, start);
		}

		private static Node LabelDeclaration(SectionNode section)
		{
			int start = Scanner.CurrentOffset;
			Node labels = null;
			do
			{
				// Numeric labels are read by Primary and become literals; other labels are
				// identifiers.
				Node label = Tok == (int)Token.IntConst ? Primary() : Ident();
				labels = labels == null ? label : At(new CommaNode(labels, label), start);
			}
			while (Accept(','));
			return labels;
		}

		/// <summary>Name[(parameters)] [name 'x'] [index n], ...</summary>
		private static Node ExportDeclaration(SectionNode section)
		{
			int start = Scanner.CurrentOffset;
			Node list = null;
			do
			{
				int itemStart = Scanner.CurrentOffset;
				Node name = QualifiedName(false);
				Node args = Tok == '(' ? ParameterList() : null;
				ExportNode export = new ExportNode(name, args);
				for (;;)
				{
					// The exported name is kept. Values after index are read and not stored;
					// 'resident' followed by ',' or ';' reads nothing.
					if (AcceptWord("name"))
						export.exportedName = Expression();
					else if (AcceptWord("index") || AcceptWord("resident"))
					{
						if (Tok != ',' && Tok != ';')
							Expression();
					}
					else
						break;
				}
				At(export, itemStart);
				list = list == null ? export : At(new CommaNode(list, export), start);
			}
			while (Accept(','));
			return list;
		}

		/// <summary>A constant, or (a, b) for an array or (Field: value; ...) for a record.</summary>
		private static Node TypedConstant()
		{
			// Any value not starting with '(' is a plain expression. Otherwise the items are
			// separated by ',' or ';': "(X: 1; Y: 2)" gives Paren(Comma(Colon(X, 1), Colon(Y, 2)))
			// and "(1, 2)" gives Paren(Comma(1, 2)).
			if (Tok != '(')
				return Expression();
			int start = Scanner.CurrentOffset;
			Scanner.Next();
			Node list = null;
			while (Tok != ')' && Tok != (int)Token.Eof)
			{
				int itemStart = Scanner.CurrentOffset;
				Node item;
				if (Tok == (int)Token.Ident && IsRecordField())
				{
					Node field = Ident();
					Expect(':');
					item = At(new BinaryOp(Node.Kind.Colon, field, TypedConstant()), itemStart);
				}
				else
					item = TypedConstant();
				list = list == null ? item : At(new CommaNode(list, item), start);
				if (!Accept(',') && !Accept(';'))
					break;
			}
			Expect(')');
			return At(new BinaryOp(Node.Kind.Paren, list, null), start);
		}

		/// <summary>Whether the identifier that stands here is followed by ':' (a record constant's field).</summary>
		private static bool IsRecordField()
		{
			// A one-token lookahead: an identifier followed by ':' names a field, any other
			// identifier begins a value.
			return Scanner.PeekToken() == ':';
		}

		// ---------------------------------------------------------------- types

		/// <summary>
		/// A type: a name (with generic arguments), a subrange, an enumeration, a set, an array,
		/// a pointer, a string, a file, a procedural type, or (in a type declaration, whose name is
		/// given) a class, interface, record or class reference.
		/// </summary>
		private static Node TypeDecl(Unresolved declName)
		{
			int start = Scanner.CurrentOffset;
			// 'packed' is accepted before any type, but only the class and record readers receive
			// it.
			bool packed = Accept(Token.Packed);
			switch ((Token)Tok)
			{
				case Token.Class:
					return ClassType(declName, start, packed);
				case Token.Object:
					Scanner.Next();
					// An old-style object type becomes a class node, with no directives.
					return At(new ClassNode(Node.Kind.Class, Heritage(), ClassBody(false), null), start);
				case Token.Interface:
				case Token.DispInterface:
					return InterfaceType(start);
				case Token.Record:
					return RecordType(start, packed);
				case Token.Set:
				{
					Scanner.Next();
					Expect(Token.Of);
					return At(new SetNode(TypeDecl(null)), start);
				}
				case Token.Array:
					return ArrayType(start);
				case Token.File:
				{
					Scanner.Next();
					FileTypeRef file = new FileTypeRef((Symbol)null);
					if (Accept(Token.Of))
						file.fileTypeOf = TypeDecl(null);
					return At(file, start);
				}
				case Token.String:
				{
					Scanner.Next();
					// "string[20]" becomes an Index node on the name string.
					Node name = At(new Unresolved("string"), start);
					if (Accept('['))
					{
						name = At(new BinaryOp(Node.Kind.Index, name, Expression()), start);
						Expect(']');
					}
					return name;
				}
				case Token.Procedure:
				case Token.Function:
					return ProceduralType(start);
				case (Token)'^':
					Scanner.Next();
					return At(new PointerTypeNode(TypeDecl(null)), start);
				case (Token)'(':
					return EnumType(start);
			}
			// 'reference' is an identifier; only when 'to' follows are both words skipped and the
			// rest read as a closure type.
			if (IsWord("reference") && Scanner.PeekToken() == (int)Token.To)
			{
				Scanner.Next();
				Scanner.Next();
				MethodNode closure = ProceduralType(start);
				closure.isClosure = true;
				return closure;
			}
			// a name (with its generic arguments), or a subrange whose low bound is a constant
			// expression ('=' ends a type)
			Node low = Tok == (int)Token.Ident && Scanner.PeekToken() != '(' ? QualifiedName(true) : Simple();
			if (Accept((int)Token.DotDot))
				return At(new BinaryOp(Node.Kind.SubRange, low, Simple()), start);
			return low;
		}

		/// <summary>class(...) ... end, class of X, class helper for X, or the forward class;</summary>
		private static Node ClassType(Unresolved declName, int start, bool packed)
		{
			Scanner.Next();
			// "class of TFoo" is a class reference and "class;" a forward declaration; neither has
			// a body.
			if (Accept(Token.Of))
				return At(new ClassOfNode(QualifiedName(true)), start);
			if (Tok == ';')
				return At(new ClassNode(Node.Kind.Class), start);
			Modifier directives = null;
			int modifiersPlace = -1;
			for (;;)
			{
				int at = Scanner.CurrentOffset;
				// Each word is put at the head of the chain, so "sealed abstract" gives abstract,
				// then sealed. modifiersPlace keeps the offset of the last such word.
				if (IsWord("sealed") || IsWord("abstract"))
				{
					modifiersPlace = at;
					Modifier m = At(new Modifier(IsWord("sealed") ? Modifiers.Sealed : Modifiers.Abstract), at);
					Scanner.Next();
					m.endLoc = Scanner.LastMark;
					m.next = directives;
					directives = m;
				}
				else
					break;
			}
			Node forType = null;
			Node.Kind kind = Node.Kind.Class;
			// A class helper reads its own heritage, the 'for' type and a body, and returns
			// without checking for the short "class(TBase);" form.
			if (IsWord("helper"))
			{
				Scanner.Next();
				kind = Node.Kind.ClassHelper;
				Node helperHeritage = Heritage();
				Expect(Token.For);
				forType = QualifiedName(true);
				ClassNode helper = new ClassNode(kind, helperHeritage, ClassBody(true), directives);
				helper.forTypeId = forType;
				return At(helper, start);
			}
			Node heritage = Heritage();
			// "class(TBase);" declares a class with no members and no 'end'; it gets an empty
			// member list.
			if (heritage != null && Tok == ';')
			{
				// class(TBase); declares no members
				ClassNode empty = new ClassNode(kind, heritage, new NodeList(), directives);
				empty.modifiersPlace = modifiersPlace;
				return At(empty, start);
			}
			ClassNode node = new ClassNode(kind, heritage, ClassBody(true), directives);
			node.modifiersPlace = modifiersPlace;
			// The packed directive is given an empty range at the class's start.
			if (packed)
				node.AddDirective(Modifiers.Packed, start, start);
			return At(node, start);
		}

		/// <summary>(TBase, IOne, ITwo) as a Comma chain, null without parentheses.</summary>
		private static Node Heritage()
		{
			// Without '(' the type has no heritage and null is returned; the names otherwise form
			// a left-nested Comma chain.
			if (Tok != '(')
				return null;
			int start = Scanner.CurrentOffset;
			Scanner.Next();
			Node list = null;
			do
			{
				Node name = QualifiedName(true);
				list = list == null ? name : At(new CommaNode(list, name), start);
			}
			while (Accept(','));
			Expect(')');
			return list;
		}

		private static Node InterfaceType(int start)
		{
			bool disp = Tok == (int)Token.DispInterface;
			Scanner.Next();
			// "interface;" is a forward declaration, with no heritage, no members and no GUID.
			if (Tok == ';')
				return At(disp ? new DispInterfaceNode(null, null, null) : new InterfaceNode(null, null, null), start);
			Node heritage = Heritage();
			NodeList members = new NodeList();
			if (Tok == '[')
			{
				int guidStart = Scanner.CurrentOffset;
				Scanner.Next();
				// The token's text is taken before Expression consumes it. Only a literal is
				// turned into a Guid, and a text that is no GUID leaves Guid.Empty.
				string text = Scanner.TokenText;
				Node guidExpression = Expression();
				Expect(']');
				Guid guid = Guid.Empty;
				try { if (guidExpression is Literal) guid = new Guid(text); }
				catch (FormatException) { }
				members.Add(At(new GuidNode(guid), guidStart));
			}
			// The GUID, when there is one, stays first in the members, ahead of the class-body
			// sections.
			foreach (Node section in ClassBody(false))
				members.Add(section);
			return At(disp ? new DispInterfaceNode(heritage, members, null) : new InterfaceNode(heritage, members, null), start);
		}

		private static Node RecordType(int start, bool packed)
		{
			Scanner.Next();
			// "record helper for T" is told apart by the identifier 'helper', which carries no
			// heritage.
			if (IsWord("helper"))
			{
				Scanner.Next();
				Expect(Token.For);
				Node forType = QualifiedName(true);
				RecordNode helper = new RecordNode(Node.Kind.Record, ClassBody(true), null);
				helper.forTypeId = forType;
				return At(helper, start);
			}
			RecordNode record = new RecordNode(ClassBody(true), null);
			if (packed)
				record.AddDirective(Modifiers.Packed, start, start);
			return At(record, start);
		}

		/// <summary>case [Tag:] Type of 1: (fields); 2, 3: (fields) ... in a record.</summary>
		private static Node VariantPart()
		{
			int start = Scanner.CurrentOffset;
			Expect(Token.Case);
			Node tag = null;
			// "case Tag: TType of" names a tag field; "case TType of" has only the type.
			if (Tok == (int)Token.Ident && Scanner.PeekToken() == ':')
			{
				Node tagName = Ident();
				Scanner.Next();
				tag = At(new BinaryOp(Node.Kind.Colon, tagName, QualifiedName(true)), start);
			}
			else
				tag = QualifiedName(true);
			Expect(Token.Of);
			NodeList cases = new NodeList();
			// The loop ends at 'end' or at ')', so a variant part can stand inside the parentheses
			// of an enclosing variant, and it ends after a variant with no ';'.
			while (Tok != (int)Token.End && Tok != ')' && Tok != (int)Token.Eof)
			{
				int caseStart = Scanner.CurrentOffset;
				Node labels = ExpressionList();
				Expect(':');
				Expect('(');
				ClassSectionNode fields = new ClassSectionNode(Visibility.Public);
				while (Tok != ')' && Tok != (int)Token.Eof)
				{
					// A nested case inside a variant's fields recurses, and as the last item of
					// the parentheses it needs no ';'.
					if (Tok == (int)Token.Case)
					{
						fields.Add(VariantPart());
						continue;
					}
					foreach (ScopedNode field in Fields(null, Scanner.CurrentOffset))
						fields.AddField(field);
					if (!Accept(';'))
						break;
				}
				Expect(')');
				cases.Add(At(new RecordVariantSection(labels, fields), caseStart));
				if (!Accept(';'))
					break;
			}
			return At(new RecordCaseSection(tag, cases), start);
		}

		private static Node ArrayType(int start)
		{
			Scanner.Next();
			Node index = null;
			// Without brackets the type is an open or dynamic array, and only then is "array of
			// const" allowed.
			if (Accept('['))
			{
				index = ExpressionListOrRanges();
				Expect(']');
			}
			Expect(Token.Of);
			if (index == null && Accept(Token.Const))
				return At(new ArrayNode(null, ArrayNodeType.Const), start);
			Node elementType = TypeDecl(null);
			if (index == null)
				return At(new ArrayNode(elementType, ArrayNodeType.Open), start);
			// Several index ranges form a Comma node: "array[0..9, 1..2] of X" is read as
			// Comma(SubRange, SubRange), with the Comma range type.
			ArrayRangeNode range = At(new ArrayRangeNode(index, elementType, index.kind == Node.Kind.Comma ? ArrayRangeType.Comma : ArrayRangeType.Of), start);
			return At(new ArrayNode(range, ArrayNodeType.Index), start);
		}

		private static Node ExpressionListOrRanges()
		{
			int start = Scanner.CurrentOffset;
			Node list = null;
			do
			{
				int itemStart = Scanner.CurrentOffset;
				Node item = Expression();
				if (Accept((int)Token.DotDot))
					item = At(new BinaryOp(Node.Kind.SubRange, item, Expression()), itemStart);
				list = list == null ? item : At(new CommaNode(list, item), start);
			}
			while (Accept(','));
			return list;
		}

		private static Node EnumType(int start)
		{
			Scanner.Next();
			Node enums = null;
			// membersStart is after the '(' and membersEnd is the end of the last member, before
			// the ')'.
			int membersStart = Scanner.CurrentOffset;
			do
			{
				int itemStart = Scanner.CurrentOffset;
				NodeList attributes = Attributes();
				Node value = Ident();
				// "(a, b = 5)" gives b an EQ node holding its explicit value.
				if (Accept('='))
					value = At(new BinaryOp(Node.Kind.EQ, value, Expression()), itemStart);
				EnumValueNode item = At(new EnumValueNode(value, attributes), itemStart);
				enums = enums == null ? (Node)item : At(new CommaNode(enums, item), membersStart);
			}
			while (Accept(','));
			int membersEnd = Scanner.LastMark;
			Expect(')');
			EnumNode node = At(new EnumNode(enums), start);
			node.membersStart = membersStart;
			node.membersEnd = membersEnd;
			return node;
		}

		/// <summary>procedure(...) [of object] or function(...): type [of object], unnamed.</summary>
		private static MethodNode ProceduralType(int start)
		{
			bool function = Tok == (int)Token.Function;
			Scanner.Next();
			// A type without parentheses gets an empty parameter list, not null.
			FormalParameters parms = Tok == '(' ? ParameterList() : new FormalParameters();
			ReturnTypeNode result = null;
			if (function)
			{
				int resultStart = Scanner.CurrentOffset;
				// A function must give ':' and a result type; a procedure has none.
				Expect(':');
				result = At(new ReturnTypeNode(TypeDecl(null)), resultStart);
			}
			MethodNode method = new MethodNode(result, null, parms, null);
			if (Accept(Token.Of))
			{
				Expect(Token.Object);
				method.isOfObject = true;
			}
			At(method, start);
			method.AddDirective(CallingConventions());
			// declEnd is set after the calling conventions, so it covers the whole procedural
			// type.
			method.declEnd = Scanner.LastMark;
			return method;
		}

		// ---------------------------------------------------------------- class bodies

		/// <summary>
		/// The members up to 'end', in sections by visibility: each visibility word starts a new
		/// ClassSectionNode; fields, methods, properties, nested types and constants go in the
		/// current one.
		/// </summary>
		private static NodeList ClassBody(bool visibilityAllowed)
		{
			NodeList sections = new NodeList();
			// The first section holds the members written before any visibility word and starts
			// where the body starts.
			ClassSectionNode current = new ClassSectionNode(Visibility.None);
			current.startLoc = current.visibilityStart = Scanner.CurrentOffset;
			current.fileMarker = Scanner.FileMarker;
			sections.Add(current);
			for (;;)
			{
				// Checked before each member, so a stop request takes effect inside long class
				// bodies.
				CheckStop();
				int start = Scanner.CurrentOffset;
				Visibility visibility = VisibilityWord();
				if (visibility != Visibility.None)
				{
					current = new ClassSectionNode(visibility);
					current.visibilityStart = current.startLoc = start;
					current.visibilityEnd = current.endLoc = current.fieldInsertSpot = Scanner.LastMark;
					current.fileMarker = Scanner.FileMarker;
					sections.Add(current);
					continue;
				}
				// ')' ends the body too, for the fields of a variant record that are closed by
				// parentheses.
				if (Tok == (int)Token.End || Tok == (int)Token.Eof || Tok == ')')
					break;
				if (Tok == (int)Token.Case)
				{
					current.Add(VariantPart());
					continue;
				}
				NodeList attributes = Attributes();
				switch ((Token)Tok)
				{
					case Token.Procedure:
					case Token.Function:
					case Token.Constructor:
					case Token.Destructor:
						current.AddNonField(Method(attributes, start, false));
						continue;
					case Token.Property:
						current.AddNonField(Property(attributes, start, false));
						continue;
					case Token.Class:
					{
						// After 'class' comes a class property, a 'class var' section, or a class
						// method or operator.
						Scanner.Next();
						if (Tok == (int)Token.Property)
							current.AddNonField(Property(attributes, start, true));
						else if (Tok == (int)Token.Var)
						{
							Scanner.Next();
							// A 'var' or 'class var' section keeps the current visibility, and the
							// fields after it go into that new section.
							current = NewSection(sections, current, SectionType.ClassVar, start);
						}
						else
						{
							MethodNode method = Method(attributes, start, true);
							current.AddNonField(method);
						}
						continue;
					}
					case Token.Var:
						Scanner.Next();
						current = NewSection(sections, current, SectionType.Var, start);
						continue;
					case Token.Const:
					case Token.Type:
					{
						// Tok is read before Section consumes the keyword, so both tests still see
						// 'type' or 'const'.
						SectionNode nested = Section(Tok == (int)Token.Type ? Node.Kind.TypeSection : Node.Kind.ConstSection,
							Tok == (int)Token.Type ? (Declaration)TypeDeclaration : ConstDeclaration, start);
						nested.sectionNode = current;
						current.AddNonField(nested);
						continue;
					}
				}
				if (IsWord("operator"))
				{
					current.AddNonField(Method(attributes, start, true));
					continue;
				}
				if (Tok == (int)Token.Ident)
				{
					foreach (ScopedNode field in Fields(attributes, start))
						current.AddField(field);
					// The last field before 'end' may omit its ';'.
					if (!Accept(';') && Tok != (int)Token.End)
					{
						Expected(';');
						SkipToSemicolon();
					}
					continue;
				}
				// An unknown token is reported and always consumed, then reading skips to the next
				// ';', so the loop moves on.
				Expected(Token.End);
				Scanner.Next();
				SkipToSemicolon();
			}
			Expect(Token.End);
			// the members before any visibility word, when there are any, stand first
			ClassSectionNode first = (ClassSectionNode)sections[0];
			// Dropping an empty first section means the list starts at the first visibility word.
			if (first.Count == 0)
				sections.Remove(first);
			// the list ends where its last section ends (060 pastes a member there); the sections grew after they were added
			foreach (Node section in sections)
				sections.endLoc = Math.Max(sections.endLoc, section.endLoc);
			return sections;
		}

		private static ClassSectionNode NewSection(NodeList sections, ClassSectionNode current, SectionType type, int start)
		{
			// The new section keeps the visibility of the one it follows, so "private var" fields
			// stay private.
			ClassSectionNode section = new ClassSectionNode(current.visibility);
			section.sectionType = type;
			section.visibilityStart = section.startLoc = start;
			section.visibilityEnd = section.endLoc = section.fieldInsertSpot = Scanner.LastMark;
			section.fileMarker = Scanner.FileMarker;
			sections.Add(section);
			return section;
		}

		private static Visibility VisibilityWord()
		{
			if (Tok != (int)Token.Ident)
				return Visibility.None;
			// 'strict' is consumed only as the start of a visibility. Only private and protected
			// have strict forms; after 'strict', public, published and automated give their plain
			// kinds, and any other word is reported.
			bool strict = IsWord("strict");
			if (strict)
				Scanner.Next();
			Visibility visibility = Visibility.None;
			if (IsWord("private"))
				visibility = strict ? Visibility.StrictPrivate : Visibility.Private;
			else if (IsWord("protected"))
				visibility = strict ? Visibility.StrictProtected : Visibility.Protected;
			else if (IsWord("public"))
				visibility = Visibility.Public;
			else if (IsWord("published"))
				visibility = Visibility.Published;
			else if (IsWord("automated"))
				visibility = Visibility.Automated;
			// An identifier that is no visibility word is left unread for the member readers.
			if (visibility == Visibility.None)
			{
				if (strict)
					Expected(Token.Ident);
				return Visibility.None;
			}
			Scanner.Next();
			return visibility;
		}

		/// <summary>A, B: Type [= value]: one FieldNode a name, each with the type.</summary>
		private static ArrayList Fields(NodeList attributes, int start)
		{
			ArrayList names = new ArrayList();
			do
				names.Add(Ident());
			while (Accept(','));
			Expect(':');
			Node type = TypeDecl(null);
			Node initializer = Accept('=') ? TypedConstant() : null;
			Modifier directives = HintDirectives();
			ArrayList fields = new ArrayList();
			foreach (Node name in names)
			{
				// Each field shares one type node, initializer and directive chain: "A, B:
				// Integer" gives two FieldNodes with the same type. A lone field starts with its
				// attributes; each of several starts at its own name.
				FieldNode field = At(new FieldNode(type, name, attributes, initializer), names.Count == 1 ? start : name.startLoc);
				field.markLoc = name.startLoc;
				field.AddDirective(directives);
				fields.Add(field);
			}
			return fields;
		}

		/// <summary>
		/// property Name[params]: Type index n read X write Y stored S default D implements I;
		/// [default;]
		/// </summary>
		private static PropertyNode Property(NodeList attributes, int start, bool classProperty)
		{
			Expect(Token.Property);
			int nameStart = Scanner.CurrentOffset;
			Node name = Ident();
			FormalParameters arrayParameters = null;
			// An array property's parameters are read up to ']' like a parameter list.
			if (Tok == '[')
			{
				Scanner.Next();
				arrayParameters = ParameterItems((Token)']');
				Expect(']');
			}
			// The type is optional, so a property that names no type gets a null type.
			Node type = null;
			if (Accept(':'))
				type = TypeDecl(null);
			int specifiersStart = Scanner.CurrentOffset;
			PropertySpecifiers specifiers = new PropertySpecifiers();
			// Specifiers may come in any order; a repeated one replaces the value read before.
			for (;;)
			{
				if (AcceptWord("index"))
					specifiers.indexExpression = Expression();
				else if (AcceptWord("read"))
					specifiers.readIdent = Designator();
				else if (AcceptWord("write"))
					specifiers.writeIdent = Designator();
				else if (AcceptWord("stored"))
					specifiers.storedExpression = Expression();
				else if (AcceptWord("default"))
					specifiers.defaultExpression = Expression();
				else if (AcceptWord("nodefault"))
					specifiers.noDefault = true;
				else if (AcceptWord("implements"))
					specifiers.implements = ExpressionList();
				else if (AcceptWord("readonly"))
					specifiers.readOnly = true;
				else if (AcceptWord("writeonly"))
					specifiers.writeOnly = true;
				else if (AcceptWord("add"))
					specifiers.addIdent = Designator();
				else if (AcceptWord("remove"))
					specifiers.removeIdent = Designator();
				else if (IsWord("dispid"))
				{
					int at = Scanner.CurrentOffset;
					Scanner.Next();
					specifiers.dispId = At(new Modifier(Modifiers.DispId) { expression = Expression() }, at);
				}
				else
					break;
			}
			At(specifiers, specifiersStart);
			Expect(';');
			bool isDefault = false;
			// A 'default' directly followed by ';', after the property's own ';', marks the
			// default array property; both tokens are consumed.
			if (IsWord("default") && Scanner.PeekToken() == ';')
			{
				Scanner.Next();
				Scanner.Next();
				isDefault = true;
			}
			// The symbol is built with the property's name and no parent.
			Symbol symbol = new Symbol(Node.NameOf(name), SymKind.SY_PROPERTY, (Symbol)null);
			PropertyNode property = new PropertyNode(type, name, attributes, specifiers, arrayParameters, symbol, isDefault);
			property.nonAttrStart = nameStart;
			At(property, start);
			property.markLoc = nameStart;
			if (classProperty)
				property.AddDirective(Modifiers.Class, start, start);
			property.AddDirective(HintDirectives());
			// An optional ';' after the hint directives is read into the property's extent.
			Accept(';');
			property.endLoc = Scanner.LastMark;
			return property;
		}

		// ---------------------------------------------------------------- routines

		/// <summary>
		/// A method's heading in a class: [class] procedure|function|constructor|destructor|
		/// operator Name[&lt;T&gt;][(params)][: type]; directives
		/// </summary>
		private static MethodNode Method(NodeList attributes, int start, bool classMethod)
		{
			// The kind token is taken before it is consumed; it decides between the constructor,
			// destructor and other method nodes.
			int kindToken = Tok;
			bool isOperator = IsWord("operator");
			Scanner.Next();
			int nameStart = Scanner.CurrentOffset;
			Node name = QualifiedMethodName();
			FormalParameters parms = Tok == '(' ? ParameterList() : new FormalParameters();
			ReturnTypeNode result = null;
			// A result type is read for any kind; only the plain method node receives it.
			if (Tok == ':')
			{
				int resultStart = Scanner.CurrentOffset;
				Scanner.Next();
				NodeList resultAttributes = Attributes();
				result = At(new ReturnTypeNode(TypeDecl(null)), resultStart);
			}
			MethodNode method;
			if (kindToken == (int)Token.Constructor)
				method = new CtorNode(name, parms, attributes);
			else if (kindToken == (int)Token.Destructor)
				method = new DtorNode(name, parms, attributes);
			else
				method = new MethodNode(result, name, parms, attributes);
			method.nonAttrStart = nameStart;
			// A class method gets a Class directive, or ClassOperator for an operator, with an
			// empty range at the start.
			if (classMethod)
				method.AddDirective(isOperator ? Modifiers.ClassOperator : Modifiers.Class, start, start);
			At(method, start);
			method.markLoc = nameStart;
			// "procedure X = Y;" maps an interface method
			if (Accept('='))
				method.mappedMethodName = QualifiedName(false);
			Expect(';');
			// The directives after the heading's ';' are read here, each followed by its own ';'.
			method.AddDirective(MethodDirectives());
			// The extent runs to the end of the last directive, so declEnd and endLoc coincide for
			// a heading.
			method.declEnd = method.endLoc = Scanner.LastMark;
			return method;
		}

		/// <summary>TFoo.Bar, TFoo&lt;T&gt;.Bar or Bar&lt;T&gt; (a generic method).</summary>
		private static Node QualifiedMethodName()
		{
			// Unlike QualifiedName, each part may carry declared generic parameters with
			// constraints: "TFoo<T>.Bar<U>".
			int start = Scanner.CurrentOffset;
			Node name = GenericMethodPart();
			while (Accept('.'))
				name = At(new BinaryOp(Node.Kind.Dot, name, GenericMethodPart()), start);
			return name;
		}

		private static Node GenericMethodPart()
		{
			Unresolved name = Ident();
			if (Tok == '<')
			{
				Scanner.Next();
				name.GenericParms = TypeParameters('>');
				Expect('>');
				name.endLoc = Scanner.LastMark;
			}
			return name;
		}

		/// <summary>
		/// A routine of an interface or implementation section: its heading, and in the
		/// implementation its block (unless forward or external).
		/// </summary>
		private static Node Routine(NodeList attributes, int start, bool headingOnly)
		{
			bool classMethod = Accept(Token.Class);
			MethodNode method = Method(attributes, start, classMethod);
			// Only implementation headings that are neither forward nor external have a block
			// after them.
			if (headingOnly || method.ContainsDirective(Modifiers.Forward) || method.ContainsDirective(Modifiers.External))
				return method;
			method.body = BlockBody(false);
			if (!Accept(';'))
				Expected(';');
			// the body's extent takes its ';', as a body's text is copied and replaced
			method.body.endLoc = method.endLoc = Scanner.LastMark;
			return method;
		}

		/// <summary>The declarations and the statements of a routine or program.</summary>
		private static Block BlockBody(bool program)
		{
			// The declarations come first, then an asm block or begin ... end.
			int start = Scanner.CurrentOffset;
			NodeList declarations = new NodeList();
			DeclarationSections(declarations, false);
			int bodyStart = Scanner.CurrentOffset;
			CompoundStatement statements;
			if (Tok == (int)Token.Asm)
			{
				Scanner.Next();
				// An asm block's tokens are skipped unread up to the first 'end'.
				while (Tok != (int)Token.End && Tok != (int)Token.Eof)
					Scanner.Next();
				Expect(Token.End);
				statements = At(new AsmCompoundStatement(null), bodyStart);
			}
			else
			{
				Expect(Token.Begin);
				Statement list = StatementList();
				Expect(Token.End);
				// A program's statements get the program compound node; a routine's get the plain
				// one.
				statements = At(program ? new ProgramCompountStatement(list, null) : new CompoundStatement(list), bodyStart);
			}
			return At(new Block(declarations, statements), start);
		}

		/// <summary>(A, B: Integer; var C; const D: string = 'x')</summary>
		private static FormalParameters ParameterList()
		{
			int start = Scanner.CurrentOffset;
			Expect('(');
			// ParameterItems stops at ')', which Expect then consumes; the list's extent is set to
			// include both parentheses.
			FormalParameters parms = ParameterItems((Token)')');
			Expect(')');
			parms.startLoc = start;
			parms.endLoc = Scanner.LastMark;
			return parms;
		}

		/// <summary>The parameter groups up to the closing token: one FormalParamNode a group.</summary>
		private static FormalParameters ParameterItems(Token close)
		{
			FormalParameters parms = new FormalParameters();
			parms.fileMarker = Scanner.FileMarker;
			// Groups are read until the closing token, at end of source, or after a group with no
			// ';'.
			while (Tok != (int)close && Tok != (int)Token.Eof)
			{
				int start = Scanner.CurrentOffset;
				NodeList attributes = Attributes();
				ParamModifierNode modifier = null;
				ParamModifier kind = ParamModifier.None;
				if (Tok == (int)Token.Var)
					kind = ParamModifier.Var;
				else if (Tok == (int)Token.Const)
					kind = ParamModifier.Const;
				else if (IsWord("out") && Scanner.PeekToken() == (int)Token.Ident)
					kind = ParamModifier.Out;
				if (kind != ParamModifier.None)
				{
					int at = Scanner.CurrentOffset;
					Scanner.Next();
					modifier = At(new ParamModifierNode(kind), at);
				}
				Node names = IdentList();
				Node type = null;
				if (Accept(':'))
				{
					int typeStart = Scanner.CurrentOffset;
					// "array of T" and "array of const" are read here, so each parameter's type
					// becomes an open or const array node.
					if (Tok == (int)Token.Array)
					{
						Scanner.Next();
						Expect(Token.Of);
						type = Accept(Token.Const) ? At(new ArrayNode(null, ArrayNodeType.Const), typeStart)
							: At(new ArrayNode(TypeDecl(null), ArrayNodeType.Open), typeStart);
					}
					else
						type = TypeDecl(null);
				}
				// A default value follows '='; an untyped parameter such as "var C" has a null
				// type.
				Node initializer = Accept('=') ? Expression() : null;
				parms.Add(At(new FormalParamNode(attributes, modifier, type, names, initializer), start));
				if (!Accept(';'))
					break;
			}
			return parms;
		}

		/// <summary>deprecated ['text'], platform, experimental, library after a declaration.</summary>
		private static Modifier HintDirectives()
		{
			// Hint directives form a chain linked through next, in source order, and null is
			// returned when none stand here.
			Modifier first = null, last = null;
			for (;;)
			{
				int start = Scanner.CurrentOffset;
				Modifier m = null;
				if (IsWord("deprecated"))
				{
					Scanner.Next();
					m = new Modifier(Modifiers.Deprecated);
					// 'deprecated' may be followed by a string message.
					if (Tok == (int)Token.StringConst)
						m.expression = Primary();
				}
				else if (IsWord("platform"))
				{
					Scanner.Next();
					m = new Modifier(Modifiers.Platform);
				}
				else if (IsWord("experimental"))
				{
					Scanner.Next();
					m = new Modifier(Modifiers.Experimental);
				}
				else if (Tok == (int)Token.Library)
				{
					Scanner.Next();
					m = new Modifier(Modifiers.Library);
				}
				if (m == null)
					return first;
				At(m, start);
				if (first == null)
					first = m;
				else
					last.next = m;
				last = m;
			}
		}

		/// <summary>cdecl, stdcall ... of a procedural type, with or without ';' before each.</summary>
		private static Modifier CallingConventions()
		{
			return Directives(true);
		}

		private static Modifier MethodDirectives()
		{
			return Directives(false);
		}

		/// <summary>
		/// The directives after a routine's heading, each followed by ';': overload; virtual;
		/// message X; external 'lib' name 'x'; deprecated 'text'; ...
		/// </summary>
		private static Modifier Directives(bool procedural)
		{
			Modifier first = null, last = null;
			for (;;)
			{
				int start = Scanner.CurrentOffset;
				string next;
				// In the procedural form, a ';' is consumed only when a directive word follows it,
				// so "procedure; cdecl" is read as one type and a final ';' stays for the caller.
				if (procedural && Tok == ';' && IsDirectiveWord(Scanner.PeekToken(out next), next))
					Scanner.Next();
				Modifiers kind;
				if (!DirectiveKind(out kind))
					return first;
				Scanner.Next();
				Modifier m;
				if (kind == Modifiers.External)
				{
					// The library expression is left out when ';', 'name' or 'index' comes right
					// after 'external'.
					Node library = Tok != ';' && !IsWord("name") && !IsWord("index") ? Expression() : null;
					Node name = null;
					ExternalModifier external = new ExternalModifier(library, null, null);
					// name, index and delayed may follow in any order; delayed is consumed and
					// nothing is stored for it.
					for (;;)
					{
						if (AcceptWord("name"))
							name = Expression();
						else if (AcceptWord("index"))
							external.index = Expression();
						else if (AcceptWord("delayed"))
						{
						}
						else
							break;
					}
					external.name = name;
					m = external;
				}
				else
				{
					m = new Modifier(kind);
					// message and dispid always take an expression, and deprecated takes one only
					// when a string follows.
					if (kind == Modifiers.Message || kind == Modifiers.DispId || (kind == Modifiers.Deprecated && Tok == (int)Token.StringConst))
						m.expression = Expression();
				}
				At(m, start);
				if (first == null)
					first = m;
				else
					last.next = m;
				last = m;
				// A heading's directive must be followed by ';'; in the procedural form a ';' is
				// left for the next turn of the loop.
				if (!procedural || Tok == ';')
				{
					if (!procedural)
						Expect(';');
				}
			}
		}

		private static bool IsDirectiveWord(int token, string text)
		{
			// 'inline' is a reserved token, so it is accepted by token; the other calling
			// conventions and hints are identifiers, compared without case.
			if (token == (int)Token.Inline)
				return true;
			if (token != (int)Token.Ident)
				return false;
			switch (text.ToLowerInvariant())
			{
				case "cdecl": case "stdcall": case "register": case "pascal": case "safecall": case "winapi":
				case "varargs": case "far": case "near": case "deprecated": case "platform": case "experimental":
					return true;
			}
			return false;
		}

		private static bool DirectiveKind(out Modifiers kind)
		{
			kind = Modifiers.None;
			// 'inline' and 'library' are reserved tokens; every other directive is an identifier
			// matched by its lower-cased text.
			if (Tok == (int)Token.Inline)
			{
				kind = Modifiers.Inline;
				return true;
			}
			if (Tok == (int)Token.Library)
			{
				kind = Modifiers.Library;
				return true;
			}
			if (Tok != (int)Token.Ident)
				return false;
			switch (Scanner.TokenText.ToLowerInvariant())
			{
				case "abstract": kind = Modifiers.Abstract; break;
				case "assembler": kind = Modifiers.Assembler; break;
				case "cdecl": kind = Modifiers.CDecl; break;
				case "deprecated": kind = Modifiers.Deprecated; break;
				case "dispid": kind = Modifiers.DispId; break;
				case "dynamic": kind = Modifiers.Dynamic; break;
				case "experimental": kind = Modifiers.Experimental; break;
				case "export": kind = Modifiers.Export; break;
				case "external": kind = Modifiers.External; break;
				case "far": kind = Modifiers.Far; break;
				case "final": kind = Modifiers.Final; break;
				case "forward": kind = Modifiers.Forward; break;
				case "local": kind = Modifiers.Local; break;
				case "message": kind = Modifiers.Message; break;
				case "near": kind = Modifiers.Near; break;
				case "overload": kind = Modifiers.Overload; break;
				case "override": kind = Modifiers.Override; break;
				case "pascal": kind = Modifiers.Pascal; break;
				case "platform": kind = Modifiers.Platform; break;
				case "reintroduce": kind = Modifiers.Reintroduce; break;
				case "register": kind = Modifiers.Register; break;
				case "safecall": kind = Modifiers.SafeCall; break;
				case "static": kind = Modifiers.Static; break;
				case "stdcall": kind = Modifiers.StdCall; break;
				case "unsafe": kind = Modifiers.Unsafe; break;
				case "varargs": kind = Modifiers.VarArgs; break;
				case "virtual": kind = Modifiers.Virtual; break;
				case "winapi": kind = Modifiers.WinApi; break;
				default: return false;
			}
			return true;
		}

		// ---------------------------------------------------------------- statements

		/// <summary>Statements separated by ';', chained through next, up to a word that ends them.</summary>
		private static Statement StatementList()
		{
			Statement first = null, last = null;
			for (;;)
			{
				CheckStop();
				// The end of the token before the statement, which is its ';' for every statement
				// but the first, is kept as precedingSemicolon.
				int semicolon = Scanner.LastMark;
				Statement statement = Statement();
				if (statement != null)
				{
					if (first == null)
						first = statement;
					else
					{
						statement.precedingSemicolon = semicolon;
						last.next = statement;
					}
					last = statement;
				}
				// A ';' leads to the next statement, and the listed words end the list without
				// being consumed.
				if (Accept(';'))
					continue;
				switch ((Token)Tok)
				{
					case Token.End: case Token.Until: case Token.Except: case Token.Finally:
					case Token.Finalization: case Token.Initialization: case Token.Eof: case Token.Else:
						return first;
				}
				// After recovery a section word other than begin ends the list, so a routine
				// missing its 'end' does not swallow the next declaration.
				Expected(';');
				SkipToSemicolon();
				if (StartsSection() && Tok != (int)Token.Begin)
					return first;
			}
		}

		private static Statement Statement()
		{
			int start = Scanner.CurrentOffset;
			switch ((Token)Tok)
			{
				case Token.Begin:
				{
					Scanner.Next();
					Statement list = StatementList();
					Expect(Token.End);
					return At(new CompoundStatement(list), start);
				}
				case Token.Asm:
				{
					Scanner.Next();
					while (Tok != (int)Token.End && Tok != (int)Token.Eof)
						Scanner.Next();
					Expect(Token.End);
					return At(new AsmCompoundStatement(null), start);
				}
				case Token.If:
				{
					Scanner.Next();
					Node condition = Expression();
					Expect(Token.Then);
					// "if c then else s" has no then-statement.
					Statement then = Tok == (int)Token.Else ? null : Statement();
					Statement otherwise = Accept(Token.Else) ? Statement() : null;
					return At(new If(condition, then, otherwise), start);
				}
				case Token.While:
				{
					Scanner.Next();
					Node condition = Expression();
					Expect(Token.Do);
					return At(new While(condition, Statement()), start);
				}
				case Token.Repeat:
				{
					Scanner.Next();
					Statement list = StatementList();
					Expect(Token.Until);
					return At(new Repeat(list, Expression()), start);
				}
				case Token.For:
				{
					Scanner.Next();
					// "for var I" declares the loop variable inline; the 'var' word is skipped.
					if (Tok == (int)Token.Var)
						Scanner.Next();
					For loop = new For(Designator());
					if (Accept(Token.In))
					{
						loop.forKind = For.ForKind.In;
						loop.inExpression = Expression();
					}
					else
					{
						Expect((int)Token.Assign);
						loop.initializer = Expression();
						// The direction is noted before the word is consumed; a missing to or
						// downto is reported and the loop is read as To.
						loop.forKind = Tok == (int)Token.DownTo ? For.ForKind.DownTo : For.ForKind.To;
						if (!Accept(Token.To) && !Accept(Token.DownTo))
							Expected(Token.To);
						loop.terminator = Expression();
					}
					Expect(Token.Do);
					loop.statement = Statement();
					return At(loop, start);
				}
				case Token.Case:
					return CaseStatement(start);
				case Token.With:
				{
					Scanner.Next();
					Node objects = ExpressionList();
					Expect(Token.Do);
					return At(new With(objects, Statement()), start);
				}
				case Token.Try:
					return TryStatement(start);
				case Token.Raise:
				{
					Scanner.Next();
					Node exception = null, at = null;
					// A bare 'raise' inside a handler has no exception expression; 'at' is an
					// identifier.
					if (Tok != ';' && Tok != (int)Token.End && Tok != (int)Token.Else)
						exception = Expression();
					if (AcceptWord("at"))
						at = Expression();
					return At(new Raise(exception, at), start);
				}
				case Token.Goto:
					Scanner.Next();
					return At(new Goto(Ident()), start);
				case (Token)';':
				case Token.End:
				case Token.Until:
				case Token.Else:
				case Token.Except:
				case Token.Finally:
				case Token.Initialization:
				case Token.Finalization:
				case Token.Eof:
					// An empty statement consumes nothing, so the caller's ';' or ending word is
					// left in place.
					return At(new Statement(), start);
			}
			// 'exit' followed by ':=' or '.' is an ordinary name, which is read below as an
			// assignment or call.
			if (IsWord("exit") && Scanner.PeekToken() != (int)Token.Assign && Scanner.PeekToken() != '.')
			{
				Scanner.Next();
				Node value = null;
				if (Accept('('))
				{
					value = Tok == ')' ? null : Expression();
					Expect(')');
				}
				Exit exit = At(new Exit(), start);
				// With "exit(value)" the result is a Drop holding the value; a bare exit or
				// "exit()" gives the Exit node.
				return value == null ? (Statement)exit : At(new Drop(value), start);
			}
			// a label, an assignment or a call
			if ((Tok == (int)Token.Ident || Tok == (int)Token.IntConst) && Scanner.PeekToken() == ':')
			{
				Node label = Tok == (int)Token.Ident ? (Node)Ident() : Primary();
				Scanner.Next();
				return At(new Labeled(label, Statement()), start);
			}
			Node target = Expression();
			if (Accept((int)Token.Assign))
				target = At(new BinaryOp(Node.Kind.Assign, target, Expression()), start);
			return At(new Drop(target), start);
		}

		private static Statement CaseStatement(int start)
		{
			Scanner.Next();
			CaseStatement statement = new CaseStatement(Expression());
			Expect(Token.Of);
			while (Tok != (int)Token.Else && Tok != (int)Token.End && Tok != (int)Token.Eof)
			{
				int selectorStart = Scanner.CurrentOffset;
				NodeList labels = new NodeList();
				do
				{
					int labelStart = Scanner.CurrentOffset;
					Node label = Expression();
					// Labels may be ranges: "1..5, 7:" gives two labels, one a SubRange.
					if (Accept((int)Token.DotDot))
						label = At(new BinaryOp(Node.Kind.SubRange, label, Expression()), labelStart);
					labels.Add(label);
				}
				while (Accept(','));
				Expect(':');
				statement.AddSelector(At(new CaseSelector(labels, Statement()), selectorStart));
				// A selector with no ';' ends the list, so the last one before 'else' or 'end'
				// needs none.
				if (!Accept(';'))
					break;
			}
			if (Accept(Token.Else))
				statement.elseStatementList = StatementList();
			Expect(Token.End);
			return At(statement, start);
		}

		/// <summary>try ... except [on E: T do ...; else ...] end, or try ... finally ... end</summary>
		private static Statement TryStatement(int start)
		{
			Scanner.Next();
			Statement body = StatementList();
			NodeList handlers = null;
			Statement final = null, otherwise = null;
			if (Accept(Token.Except))
			{
				handlers = new NodeList();
				// Handlers begin with the identifier 'on'; an except block without them holds
				// plain statements in the else list.
				if (IsWord("on"))
				{
					while (IsWord("on"))
					{
						int onStart = Scanner.CurrentOffset;
						Scanner.Next();
						Node name = null;
						// "on E: EError do" names the exception; "on EError do" does not.
						if (Tok == (int)Token.Ident && Scanner.PeekToken() == ':')
						{
							name = Ident();
							Scanner.Next();
						}
						OnDeclaration declaration = At(new OnDeclaration(name, QualifiedName(true)), onStart);
						Expect(Token.Do);
						handlers.Add(At(new OnStatement(declaration, Statement()), onStart));
						if (!Accept(';'))
							break;
					}
					if (Accept(Token.Else))
						otherwise = StatementList();
				}
				else
					otherwise = StatementList();
			}
			else
			{
				// Without 'except' a 'finally' is required.
				Expect(Token.Finally);
				final = StatementList();
			}
			Expect(Token.End);
			return At(new Try(body, handlers, final, otherwise), start);
		}

		// ---------------------------------------------------------------- expressions

		private static Node ExpressionList()
		{
			int start = Scanner.CurrentOffset;
			Node list = Expression();
			while (Accept(','))
				list = At(new CommaNode(list, Expression()), start);
			return list;
		}

		/// <summary>Relational operators, the weakest: = &lt;&gt; &lt; &gt; &lt;= &gt;= in is as</summary>
		private static Node Expression()
		{
			int start = Scanner.CurrentOffset;
			// Relational operators bind weakest and associate left, so "a = b and c" reads as a =
			// (b and c), because 'and' is read in Term.
			Node left = Simple();
			for (;;)
			{
				Node.Kind kind;
				switch (Tok)
				{
					case '=': kind = Node.Kind.EQ; break;
					case '<': kind = Node.Kind.LT; break;
					case '>': kind = Node.Kind.GT; break;
					case (int)Token.LE: kind = Node.Kind.LE; break;
					case (int)Token.GE: kind = Node.Kind.GE; break;
					case (int)Token.NE: kind = Node.Kind.NE; break;
					case (int)Token.In: kind = Node.Kind.In; break;
					case (int)Token.Is: kind = Node.Kind.Is; break;
					default: return left;
				}
				Scanner.Next();
				// Each node starts at the start of the whole expression: "a < b = c" becomes
				// EQ(LT(a, b), c).
				left = At(new BinaryOp(kind, left, Simple()), start);
			}
		}

		/// <summary>+ - or xor</summary>
		private static Node Simple()
		{
			int start = Scanner.CurrentOffset;
			Node left = Term();
			for (;;)
			{
				Node.Kind kind;
				switch (Tok)
				{
					case '+': kind = Node.Kind.Add; break;
					case '-': kind = Node.Kind.Subtract; break;
					case (int)Token.Or: kind = Node.Kind.Or; break;
					case (int)Token.Xor: kind = Node.Kind.Xor; break;
					default: return left;
				}
				Scanner.Next();
				// Left-associative: "a - b - c" becomes Subtract(Subtract(a, b), c).
				left = At(new BinaryOp(kind, left, Term()), start);
			}
		}

		/// <summary>* / div mod and shl shr as</summary>
		private static Node Term()
		{
			int start = Scanner.CurrentOffset;
			Node left = Factor();
			for (;;)
			{
				Node.Kind kind;
				switch (Tok)
				{
					case '*': kind = Node.Kind.Multiply; break;
					case '/': kind = Node.Kind.Divide; break;
					case (int)Token.Div: kind = Node.Kind.Div; break;
					case (int)Token.Mod: kind = Node.Kind.Mod; break;
					case (int)Token.And: kind = Node.Kind.And; break;
					case (int)Token.Shl: kind = Node.Kind.Shl; break;
					case (int)Token.Shr: kind = Node.Kind.Shr; break;
					case (int)Token.As: kind = Node.Kind.As; break;
					default: return left;
				}
				Scanner.Next();
				left = At(new BinaryOp(kind, left, Factor()), start);
			}
		}

		/// <summary>not, unary + and -, @, then a designator.</summary>
		private static Node Factor()
		{
			int start = Scanner.CurrentOffset;
			Node.Kind kind;
			switch (Tok)
			{
				case (int)Token.Not: kind = Node.Kind.Not; break;
				case '-': kind = Node.Kind.NegativeOf; break;
				case '+': kind = Node.Kind.PositiveOf; break;
				case '@': kind = Node.Kind.AddressOf; break;
				default: return Designator();
			}
			Scanner.Next();
			// Unary operators recurse, so "not not x" and "-@x" nest; the right side of their node
			// is null.
			return At(new BinaryOp(kind, Factor(), null), start);
		}

		/// <summary>A primary followed by .Name, [indexes], (arguments) and ^.</summary>
		private static Node Designator()
		{
			int start = Scanner.CurrentOffset;
			Node node = Primary();
			for (;;)
			{
				switch (Tok)
				{
					case '.':
						Scanner.Next();
						node = At(new BinaryOp(Node.Kind.Dot, node, Ident()), start);
						continue;
					case '[':
						Scanner.Next();
						// "x[]" gives an Index node with a null index, and "f()" a Call with null
						// arguments.
						node = At(new BinaryOp(Node.Kind.Index, node, Tok == ']' ? null : ExpressionList()), start);
						Expect(']');
						node.endLoc = Scanner.LastMark;
						continue;
					case '(':
						Scanner.Next();
						node = At(new BinaryOp(Node.Kind.Call, node, Tok == ')' ? null : Arguments()), start);
						Expect(')');
						node.endLoc = Scanner.LastMark;
						continue;
					case '^':
						Scanner.Next();
						node = At(new BinaryOp(Node.Kind.Deref, node, null), start);
						continue;
					case '<':
						// Name<T>(...) or Name<T>.Member: a generic's arguments, not a comparison
						if (node is Unresolved && IsGenericArguments())
						{
							Scanner.Next();
							node.GenericParms = TypeArguments();
							Expect('>');
							node.endLoc = Scanner.LastMark;
							continue;
						}
						return node;
				}
				return node;
			}
		}

		/// <summary>Arguments, each of which may carry Write's ":width:decimals".</summary>
		private static Node Arguments()
		{
			int start = Scanner.CurrentOffset;
			Node list = null;
			do
			{
				int itemStart = Scanner.CurrentOffset;
				Node item = Expression();
				// Each ':' adds one Colon level: "Write(X:8:2)" gives Colon(Colon(X, 8), 2).
				while (Accept(':'))
					item = At(new BinaryOp(Node.Kind.Colon, item, Expression()), itemStart);
				list = list == null ? item : At(new CommaNode(list, item), start);
			}
			while (Accept(','));
			return list;
		}

		/// <summary>'&lt;' Ident '&gt;' followed by '(' '.' ';' or ')' reads as generic arguments.</summary>
		private static bool IsGenericArguments()
		{
			// Looks three tokens ahead without consuming: "TList<Integer, string>" and
			// "TList<TList<" decide on the second token. "Foo<T>(x)" decides on the token after
			// '>'; "a < b > c" stays a comparison.
			int[] next = Scanner.PeekTokens(3);
			if (next[0] != (int)Token.Ident)
				return false;
			if (next[1] == ',' || next[1] == '<')
				return true;
			return next[1] == '>' && (next[2] == '.' || next[2] == '(' || next[2] == ';' || next[2] == ')');
		}

		private static Node Primary()
		{
			int start = Scanner.CurrentOffset;
			string text = Scanner.TokenText;
			switch ((Token)Tok)
			{
				case Token.Ident:
					Scanner.Next();
					// 'self' in any case becomes a node of the Self kind, named "Self".
					if (string.Compare(text, "self", true) == 0)
						return At(new Unresolved("Self") { kind = Node.Kind.Self }, start);
					return At(new Unresolved(text), start);
				case Token.IntConst:
				{
					Scanner.Next();
					long value = 0;
					// Underscores are dropped. '$' numbers are read as hex and '%' numbers digit
					// by digit in base 2, so "%101" gives 1, 2, then 5. A number that does not
					// parse stays 0.
					bool hex = text.StartsWith("$");
					string digits = text.Replace("_", "");
					if (hex)
						long.TryParse(digits.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out value);
					else if (digits.StartsWith("%"))
					{
						foreach (char c in digits.Substring(1))
							value = value * 2 + (c - '0');
					}
					else
						long.TryParse(digits, out value);
					// A value that fits an int is stored as an int, any other as a long: "$FF"
					// gives 255 as an int with the hex flag set.
					object boxed = value >= int.MinValue && value <= int.MaxValue ? (object)(int)value : value;
					return At(new Literal(boxed, null, hex), start);
				}
				case Token.RealConst:
				{
					Scanner.Next();
					double value;
					// The invariant culture makes '.' the decimal point whatever the machine's
					// locale.
					double.TryParse(text.Replace("_", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
					return At(new Literal(value, null), start);
				}
				case Token.StringConst:
				{
					Scanner.Next();
					StringBuilder value = new StringBuilder(text);
					// Adjacent string tokens are joined into one literal; a joined text of one
					// character becomes a char.
					while (Tok == (int)Token.StringConst)
					{
						value.Append(Scanner.TokenText);
						Scanner.Next();
					}
					return At(new Literal(value.Length == 1 ? (object)value[0] : value.ToString(), null), start);
				}
				case Token.Nil:
					Scanner.Next();
					return At(new Literal(null, null), start);
				case Token.Inherited:
				{
					Scanner.Next();
					// A bare 'inherited' has no member; "inherited Create(x)" keeps the whole
					// designator.
					Node member = Tok == (int)Token.Ident ? Designator() : null;
					return At(new BinaryOp(Node.Kind.Inherited, member, null), start);
				}
				case Token.String:
				case Token.File:
				{
					// string and file are reserved words but may stand as names in expressions,
					// for example in a cast.
					string word = Scanner.TokenToStr((char)Tok);
					Scanner.Next();
					return At(new Unresolved(word), start);
				}
				case (Token)'(':
				{
					Scanner.Next();
					Node inner = Expression();
					Expect(')');
					return At(new BinaryOp(Node.Kind.Paren, inner, null), start);
				}
				case (Token)'[':
				{
					Scanner.Next();
					Node elements = Tok == ']' ? null : ExpressionListOrRanges();
					Expect(']');
					return At(new SetOrArrayNode(elements), start);
				}
				case Token.Function:
				case Token.Procedure:
				{
					// an anonymous method
					MethodNode method = ProceduralType(start);
					method.isClosure = true;
					method.body = BlockBody(false);
					method.endLoc = Scanner.LastMark;
					return method;
				}
			}
			Expected(Token.Ident);
			// The bad token is consumed unless it is end of source, a ';' or a section word, which
			// are left for recovery to use.
			if (Tok != (int)Token.Eof && Tok != ';' && !StartsSection())
				Scanner.Next();
			return At(new ErrorNode(), start);
		}
	}
}
