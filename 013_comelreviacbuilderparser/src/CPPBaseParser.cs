/*
 * Turns a raw C/C++ token stream from CPPTokenizer into the stream the parser consumes, running
 * the preprocessor along the way. getNextToken(bool) reads raw tokens and sends each kind down its
 * own path. Comments become CommentDispatchers. Each directive line is gathered into a
 * PreprocessorListLexer wrapped in a PreProcDispatcher, and handlePreprocessor routes it to the
 * define, undef, include, conditional and error handlers. Macro names are expanded into
 * pulledTokens. pulledTokens keeps tokens and dispatchers interleaved, so lookahead via getToken
 * and consumption via getNextToken see the same order. conditionalStack decides which tokens reach
 * the parser. The default include parser shares fileManager, fileStack, symbolManager and incDirs
 * with its outer parser.
 */
using System;
using System.Collections.Generic;

namespace com.elrevia.cbuilder.parser {

	using EOFException = java.io.EOFException;
	using File = java.io.File;
	using FileNotFoundException = java.io.FileNotFoundException;
	using FileReader = java.io.FileReader;
	using BufferedReader = java.io.BufferedReader;
	using IOException = java.io.IOException;
	using InputStream = java.io.InputStream;
	using Reader = java.io.Reader;
	using ArrayList = java.util.ArrayList;
	using LinkedList = java.util.LinkedList;
	using List = java.util.List;
	using Map = java.util.Map;
	using Set = java.util.Set;
	using StringTokenizer = java.util.StringTokenizer;
	using Runnable = java.lang.Runnable;
	using RuntimeException = java.lang.RuntimeException;
	using Hashtable = System.Collections.Hashtable;
	using PathUtil = com.elrevia.cbuilder.paths.PathUtil;
	using ComVisibleAttribute = System.Runtime.InteropServices.ComVisibleAttribute;
	using static com.elrevia.cbuilder.parser.CPPTokenizerConstants;
	using static com.elrevia.cbuilder.parser.CPPParserFlags;

	/// <summary>
	/// Holds per-parse state (lookahead buffer, conditional stack, flags, tokenizer) plus static
	/// debug switches that every instance shares.
	/// </summary>
	[ComVisibleAttribute(false)]
	public class CPPBaseParser : BaseParser, CPPTokenizerConstants, CPPParserFlags {

		/// <summary>
		/// Defers one directive line until the token stream reaches it; run picks the handler from
		/// the kind of the line's first token.
		/// </summary>
		public class PreProcDispatcher : Runnable {
			private IPreprocessorTokens lexer;
			private CPPBaseParser parser;

			public PreProcDispatcher(CPPBaseParser parser, IPreprocessorTokens lexer) {
				this.parser = parser;
				this.lexer = lexer;
			}

			public virtual void run() {
				parser.handlePreprocessor(lexer.getStart().kind, lexer);
			}
		}

		/// <summary>
		/// firstTokenOnLine is computed when the dispatcher is created, because by the time it runs
		/// the neighbouring tokens may already have moved on.
		/// </summary>
		public class CommentDispatcher : Runnable {
			private Token tok;
			private bool firstTokenOnLine;
			private CPPBaseParser parser;

			public CommentDispatcher(CPPBaseParser parser, Token tok, bool firstTokenOnLine) {
				this.parser = parser;
				this.tok = tok;
				this.firstTokenOnLine = firstTokenOnLine;
			}

			public virtual void run() {
				parser.handleComment(tok.image, tok, tok.kind, firstTokenOnLine);
			}
		}

		/// <summary>
		/// One list keeps Tokens and Runnables in arrival order, with separate counts. That way
		/// getTokenCount and getToken ignore dispatchers, while pull still runs them in their
		/// place.
		/// </summary>
		public class LookAheadTokenStream {
			private List tokens;
			private int tokenCount;
			private int dispatcherCount;

			public virtual void push(Token tok) {
				tokens.add(tok);
				tokenCount++;
			}

			/// <summary>
			/// Runs, in order, every dispatcher that sits ahead of the first Token, then removes
			/// and returns that Token. Callers in this file call it only when getTokenCount is
			/// above zero, so a Token is present.
			/// </summary>
			public virtual Token pull() {
				if (tokens.size() == 0) {
					return null;
				}
				while (true) {
					Object tmp = tokens.remove(0);
					if (tmp is Token) {
						tokenCount--;
						return (Token)tmp;
					} else {
						dispatcherCount--;
						((Runnable)tmp).run();
					}
				}
			}

			public virtual void push(Runnable dispatcher) {
				tokens.add(dispatcher);
				dispatcherCount++;
			}

			/// <summary>
			/// Removes every dispatcher and runs them in their original order, leaving the Tokens
			/// where they were. Example: [T1, D1, T2, D2] walked backwards puts D2 in temp[1] and
			/// D1 in temp[0], runs D1 then D2, and leaves [T1, T2].
			/// </summary>
			public virtual void flushDispatchers() {
				if (tokens.size() > 0 || dispatcherCount == 0) {
					Runnable[] temp = new Runnable[dispatcherCount];
					// add running backwards to allow for delete.
					for (int i = tokens.size() - 1; i >= 0; i--) {
						Object item = tokens.get(i);
						if (item is Runnable) {
							temp[--dispatcherCount] = (Runnable)tokens.remove(i);
						}
					}
					for (int i = 0; i < temp.Length; i++) {
						temp[i].run();
					}
				}
			}

			public virtual int getTokenCount() {
				return tokenCount;
			}

			/// <summary>
			/// index is zero-based and counts Tokens only, skipping dispatchers; an index past the
			/// buffered tokens gives null.
			/// </summary>
			public virtual Token getToken(int index) {
				int count = 0;
				for (int i = 0; i < tokens.size(); i++) {
					Object o = tokens.get(i);
					if (o is Token) {
						if (index == count) {
							return (Token)o;
						}
						count++;
					}
				}
				return null;
			}

			public LookAheadTokenStream(CPPBaseParser parser) {
				tokens = new ArrayList();
				tokenCount = 0;
				dispatcherCount = 0;
			}
		}

		/// <summary>
		/// Records the token just handed to the parser so getToken(0) and halt can see it, and
		/// returns it so callers can return it directly.
		/// </summary>
		virtual public Token setLastDispatchedToken(Token tok) {
			return lastDispatchedToken = tok;
		}

		/// <summary>
		/// Drops tokens inside inactive conditional regions unless IGNORE_CONDITIONALS is set. EOF
		/// is always returned, so the loop ends at end of input.
		/// </summary>
		override public Token getNextToken() {
			while (true) {
				Token tok = getNextToken(true);
				if (tok.kind == EOF)
					return tok;
				if (ignoreConditional())
					return tok;
				if (isON())
					return tok;
			}
		}

		private bool isComment(Token tok) {
			return tok.kind == MULTICOMMENT || tok.kind == ONELINECOMMENT || tok.kind == COMMENT;
		}

		private void handleComment(Token tok, Token prevTok, bool dispatch) {
			// just create a dispatcher, which handles actions onward
			if (processComment) {
				bool firstOnLine = prevTok == null || prevTok.endLine < tok.beginLine;
				CommentDispatcher dispatcher = new CommentDispatcher(this, tok, firstOnLine);
				if (dispatch) {
					dispatcher.run();
				} else {
					// this token is a comment and therefore needs to go on the lookAhead
					pulledTokens.push(dispatcher);
				}
			}
		}


		/// <summary>
		/// Buffer shared by lookahead and consumption: tokens peeked by getToken stay here until
		/// getNextToken(true) pulls them, so both see one sequence.
		/// </summary>
		public LookAheadTokenStream pulledTokens;

		virtual public SymbolManager getSymbolManager() {
			return symbolManager;
		}

		virtual public BlockManager getBlockManager() {
			return blockManager;
		}

		/// <summary>
		/// Looks at the tokenizer's next token, not at tok, and reports whether it is one of the
		/// directive-keyword kinds listed.
		/// </summary>
		virtual public bool isPPToken(Token tok) {
			Token next = cppTokenizer.getToken(1);
			switch (next.kind) {
				case PP:
				case PP_INCLUDE:
				case PP_DEFINE:
				case PP_UNDEF:
				case PP_IFDEF:
				case PP_IFNDEF:
				case PP_IF:
				case PP_ELIF:
				case PP_ELSE:
				case PP_ENDIF:
				case PP_ERROR:
				case PP_IDENT:
				case PP_LINE:
				case 9:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// True for STRING_LITERAL and for the listed numeric kinds.
		/// </summary>
		public static bool isConstant(Token tok) {
			switch (tok.kind) {
				case 130:
				case 131:
				case 132:
				case 133:
				case 134:
				case 135:
				case 136:
				case 137:
				case 138:
				case 139:
				case 140:
				case 141:
				case 142:
				case 143:
				case 144:
				case STRING_LITERAL:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Core reader. With dispatch true it serves buffered tokens first and records what it
		/// returns. With dispatch false (used by getToken) it hands back raw tokens unrecorded and
		/// queues comment handling instead of running it.
		/// </summary>
		virtual public Token getNextToken(bool dispatch) {
			Token tok = null;
			while (tok == null) {
				if (dispatch && pulledTokens.getTokenCount() > 0) 
					return setLastDispatchedToken(pulledTokens.pull());
				// The tokenizer's current token serves as the preceding token for the
				// first-on-line test of any comment that follows.
				Token precedingToken = cppTokenizer.getToken(0);
				Token next = cppTokenizer.getNextToken();
				// handle comments inline, since they aren't the ones being parsed.
				while (isComment(next)) {
					handleComment(next, precedingToken, dispatch);
					precedingToken = next;
					next = cppTokenizer.getNextToken();
				}
				if (next.kind == EOF) {
					tok = next;
					break;
				}
				// When a directive keyword follows, the PREPROCESSOR token itself is dropped. The
				// list then starts with the keyword, whose kind PreProcDispatcher.run switches on.
				if (next.kind == PREPROCESSOR) {
					// kill off PREPROCESSOR flag due to PP_ being composite...
					if (isPPToken(next)) {
						next = cppTokenizer.getNextToken();
					}
					// get all tokens on the same line...
					int line = next.beginLine;
					java.util.List l = new java.util.ArrayList();
					l.add(next);
					do {
						precedingToken = next;
						// Peeks before consuming so the first token of the next line stays in the
						// tokenizer for the following read.
						next = cppTokenizer.getToken(1);
						if (next.kind == EOF || next.beginLine != line)
							break;
						next = cppTokenizer.getNextToken();
						if (isComment(next)) {
							handleComment(next, precedingToken, dispatch);
						} else if (next.kind == PP_CONTINUELINE) {
							line++;
						} else {
							l.add(next);
						}
					} while (true);
					// The directive runs at once, along with any comment dispatchers still queued.
					// Defines and conditionals must take effect before the following tokens are
					// filtered or expanded.
					PreprocessorListLexer ppll = new PreprocessorListLexer(l);
					PreProcDispatcher p = new PreProcDispatcher(this, ppll);
					pulledTokens.push(p);
					pulledTokens.flushDispatchers();
					// A directive ending the file returns EOF; otherwise tok stays null and the
					// loop reads on.
					if (next.kind == EOF) {
						tok = next;
					}
				} else if (!ignoreMacros() && // not ignoring macros...
						canExpand(next, null) && // a macro should expand...
						isON()) {
					java.util.List v = null;
					// A function-like macro consumes arguments only when an LPAREN follows;
					// otherwise it expands with null parameters.
					if (takesParams(next) && // macro takes parameters...
							cppTokenizer.getToken(1).kind == LPAREN // the next token is the soon to be padding lparen
					) {
						Token lparen = cppTokenizer.getNextToken();
						v = getParameters(lparen, cppTokenizer);
					}
					// With dispatch true the next pass pulls the first expanded token. With
					// dispatch false they stay buffered ahead of the next raw token, which
					// getToken pushes after them.
					Token[] tokens = expandMacro(next, v, new java.util.ArrayList());
					for (int i = 0; i < tokens.Length; i++) {
						pulledTokens.push(tokens[i]);
					}
				} else {
					if (!dispatch) {
						return next;
					}
					tok = next;
				}
			}
			return dispatch ? setLastDispatchedToken(tok) : tok;
		}

		/// <summary>
		/// Index 0 is the last dispatched token. Index n fills pulledTokens until n tokens are
		/// buffered and returns the (n-1)th. Example: getToken(3) with one token buffered reads
		/// until three are buffered. Tokens from inactive regions are not buffered, and reaching
		/// EOF returns it directly.
		/// </summary>
		override public Token getToken(int index) {
			if (index == 0) 
				return lastDispatchedToken;
			while (pulledTokens.getTokenCount() < index) {
				Token next = getNextToken(false);
				// Runs the directive dispatchers queued by the read, so conditional state is
				// current before isON decides whether this token is kept.
				pulledTokens.flushDispatchers(); // we need to keep the lookAhead tokens looking correctly...
					if (next == null || next.kind == EOF)
						return next;
				if (ignoreConditional() || isON()) {
					pulledTokens.push(next);
				}
			}
			return pulledTokens.getToken(index - 1);
		}

		/// <summary>
		/// Debug driver that every path leaves with false. testLookAhead peeks four tokens, then
		/// pulls four and compares them, printing both and exiting the process with -1 on a
		/// mismatch. Otherwise tokens are dumped via getNextToken, or via getToken with a growing
		/// index when dumpViaLookAhead is set; that index keeps every token buffered.
		/// </summary>
		override public bool translationUnit() {
			Token current = null;
			if (testLookAhead) {
				do {
					Token[] lookAhead = new Token[4];
					for (int i = 0; i < lookAhead.Length; i++) {
						lookAhead[i] = getToken(i + 1);
					}

					for (int i = 0; i < lookAhead.Length; i++) {
						current = getNextToken();
						if (!sameToken(lookAhead[i], current)) {
							@out("ERROR!!");
							@out("LookAhead: " + tokenInfo(lookAhead[i]));
							@out("NextToken: " + tokenInfo(current));
							java.lang.System.exit(-1);
						}
					}
				} while (current.kind != EOF);
				@out("LookAhead test passed!!");
                return false;
			} else if (!dumpViaLookAhead) {
				do {
					Token prev = current;
					current = getNextToken();
					if (dumpRaw)
						dumpToken(current, prev);
					else
						dumpToken(current);
				} while (current.kind != EOF);
			} else {
				int i = 0;
				do {
					Token prev = current;
					current = getToken(++i);
					if (dumpRaw)
						dumpToken(current, prev);
					else
						dumpToken(current);
				} while (current.kind != EOF);
			}
			return false;
		}

		override public bool isEOF(Token tok) {
			return tok != null && tok.kind == EOF;
		}

		/// <summary>
		/// A kind whose tokenImage entry starts with '&lt;' prints that kind name; any other kind
		/// prints the quoted image. Location follows, e.g. "\"x\" @ 3:7".
		/// </summary>
		virtual public string tokenInfo(Token tok) {
			java.lang.StringBuffer b = new java.lang.StringBuffer();
			string s = tokenImage[tok.kind];
			if (s[0] == '<') {
				b.append(s);
				b.append(", ");
			} else {
				b.append('"');
				b.append(tok.image);
				b.append('"');
			}
			b.append(" @ ");
			b.append(tok.beginLine);
			b.append(':');
			b.append(tok.beginColumn);
			return b.ToString();
		}

		/// <summary>
		/// Each call builds a new tokenizer and links it back to this parser; both tokenizer fields
		/// always point to the same object.
		/// </summary>
		override public void setInputStream(InputStream ins) {
			tokenizer = cppTokenizer = new CPPTokenizer(ins);
			tokenizer.setBaseParser(this);
		}

		override public void setReader(Reader reader) {
			tokenizer = cppTokenizer = new CPPTokenizer(reader);
			tokenizer.setBaseParser(this);
		}

		/// <summary>
		/// Static switches shared by every parser instance, including include parsers.
		/// processParams sets most of them; processComment gates comment dispatch.
		/// </summary>
		public static bool processComment = false;
		private static bool showPPToken = false;
		private static bool showComment = false;
		private static bool showMacros = false;
		private static bool showIncludes = false;
		private static bool dumpViaLookAhead = false;
		private static bool testLookAhead = false;
		private static bool dumpViaEnumerator = false;
		private static bool dumpRaw = false;
		private static bool readFromStdIn = false;

		public static void dumpToken(Token tok, bool single) {
			dumpToken(tok, null, single);
		}

		/// <summary>
		/// Rebuilds the source layout. An adjacent token is printed directly and a token on the
		/// same line after one space. Otherwise a new line is started and the token is indented to
		/// its beginColumn.
		/// </summary>
		public static void dumpToken(Token tok, Token prev) {
			if (prev != null) {
				if (adjacentTokens(prev, tok)) {
					@out(tok.image);
				} else if (sameLine(prev, tok)) {
					@out(" ");
					@out(tok.image);
				} else {
					@out(ParseUtils.lineSeparator);
					for (int i = 0; i < tok.beginColumn; i++) {
						@out(" ");
					}
					@out(tok.image);
				}
			} else {
				@out(tok.image);
			}
		}

		public static void dumpToken(Token tok) {
			dumpToken(tok, null, false);
		}

		public static void dumpToken(Token tok, IScope scope) {
			dumpToken(tok, scope, false);
		}

		/// <summary>
		/// Builds an optional kind-name prefix and the quoted image (single quotes when single). An
		/// ID is tagged [TYPE] and/or [MEMBER] according to scope.
		/// </summary>
		public static void dumpToken(Token tok, IScope scope, bool single) {
			java.lang.StringBuffer b = new java.lang.StringBuffer();
			string s = tokenImage[tok.kind];
			if (s[0] == '<') {
				b.append(s);
				b.append(", ");
			}
			b.append(single ? '\'' : '"');
			b.append(tok.image);
			b.append(single ? '\'' : '"');
			if (tok.kind == ID && scope != null) {
				if (scope.isTypeNameInThisScope(tok.image))
					b.append(" [TYPE]");
				if (scope.isMemberNameInThisScope(tok.image))
					b.append(" [MEMBER]");
			}
			info(b.ToString());
		}

		public static bool verbose = false;
		/// <summary>
		/// Conditional nesting depth used only in log prefixes: if, ifdef and ifndef raise it and
		/// endif lowers it. It is static, so include parsers share it.
		/// </summary>
		private static int level = 0;

		/// <summary>
		/// Splits on ';' or ','. Example: "A=1;B" defines A with value "1" and B with no value.
		/// </summary>
		public virtual void defineMacros(string defs) {
			StringTokenizer st = new StringTokenizer(defs, ";,");
			while (st.hasMoreTokens()) {
				string def = st.nextToken().Trim();
				defineMacro(def);
			}
		}

		/// <summary>
		/// Only an '=' after the first character splits name from value. "A=" gives value "", while
		/// "=x" is used whole as a name. The macro goes into the current file, so a file must be on
		/// fileStack.
		/// </summary>
		public virtual void defineMacro(string def) {
			int pos = def.IndexOf('=');
			if (pos > 0) {
				string macroName = def.Substring(0, pos);
				string macroValue = pos >= def.Length ? "" : def.Substring(pos + 1);
				getCurrentFile().defineMacro(macroName, new CPPMacroDef(macroName, macroValue));
			} else {
				getCurrentFile().defineMacro(def, new CPPMacroDef(def));
			}
		}

		/// <summary>
		/// Pairs a flag and a number; whichever one a constructor is not given defaults to false or
		/// -1.
		/// </summary>
		public class IntegerHolderResult {
			public IntegerHolderResult(int value) {
				this.value = value;
				result = false;
			}
			public IntegerHolderResult(bool result) {
				this.result = result;
				value = -1;
			}
			public IntegerHolderResult(bool result, int value) {
				this.result = result;
				this.value = value;
			}
			public bool result;
			public int value;
		}

		virtual public CPPFile getCurrentFile() {
			return fileStack.getCurrentFile();
		}

		/// <summary>
		/// Formats "path - line:col", leaving out the path when there is no current file.
		/// </summary>
		virtual public string getErrorContext(Token tok) {
			java.lang.StringBuffer b = new java.lang.StringBuffer();
			CPPFile cfile = getCurrentFile();
			if (cfile != null) b.append(cfile.getFile().getAbsolutePath());
			b.append(" - ");
			b.append(tok.beginLine);
			b.append(':');
			b.append(tok.beginColumn);
			return b.ToString();
		}

		virtual public void pushCurrentFile(CPPFile file) {
			fileStack.push(file);
		}

		virtual public CPPFile popCurrentFile() {
			return fileStack.pop();
		}

		/// <summary>
		/// Example: level 2, preOn true and postOn false give the prefix "[2+-]".
		/// </summary>
		public static void infoWithLevel(string str, bool preOn, bool postOn) {
			info("[" + level + (!preOn ? '-' : '+') + (!postOn ? '-' : '+') + "]" + str);
		}

		public CPPFileManager fileManager;

		/// <summary>
		/// Stack of files being parsed. getCurrentFile reads its top, which macro definition and
		/// lookup go through, and include parsers share it.
		/// </summary>
		public FileStack fileStack;

		public SymbolManager symbolManager;

		private CPPTokenizer cppTokenizer = null;

		public BlockManager blockManager;

		/// <summary>
		/// Opens the file when no reader is given. The file is pushed before setReader so it is
		/// current before any token is read.
		/// </summary>
		virtual public CPPFile setParseFile(Reader input, CPPFile cppFile) {
			if (input == null) {
				input = new FileReader(cppFile.getFile());
			}
			pushCurrentFile(cppFile);
			setReader(input);
			return cppFile;
		}

		/// <summary>
		/// Asks fileManager with true, the form includeFile uses to create an entry once a lookup
		/// with false returns null.
		/// </summary>
		virtual public CPPFile setParseFile(Reader reader, File file) {
			CPPFile cppFile = fileManager.getCPPFile(file, getCurrentFile(), true);
			return setParseFile(reader, cppFile);
		}

		/// <summary>
		/// Bitmask of CPPParserFlags; each accessor below tests one bit.
		/// </summary>
		public int parserFlags = 0; // all off!

		virtual public void setParserFlags(int flags) {
			parserFlags = flags;
		}

		virtual public int getParserFlags() {
			return parserFlags;
		}

		/// <summary>
		/// Also true whenever IGNORE_CONDITIONALS is set, so with that flag every region counts as
		/// active.
		/// </summary>
		virtual public bool isON() {
			return conditionalStack.isOn() || ignoreConditional();
		}

		virtual public bool ignoreConditional() {
			return (parserFlags & IGNORE_CONDITIONALS) != 0;
		}

		virtual public bool ignoreIncludes() {
			return (parserFlags & IGNORE_INCLUDES) != 0;
		}

		virtual public bool shouldFollowInclude() {
			return (parserFlags & FOLLOW_INCLUDES) != 0;
		}

		virtual public bool ignoreMacros() {
			return (parserFlags & IGNORE_MACROS) != 0;
		}

		virtual public bool ignoreErrors() {
			return (parserFlags & IGNORE_ERRORS) != 0;
		}

		/// <summary>
		/// Hook for comments; the default only dumps them when showComment is set.
		/// </summary>
		public virtual void handleComment(string str, Token tok, int commentType, bool firstTokenOnLine) {
			if (showComment)
				dumpToken(tok, true);
		}


		/// <summary>
		/// Hook called with the name token just before a macro from #define is stored.
		/// </summary>
		virtual public void macroFound(Token token, IMacroDef def) {
		}

		private void defineMacro(string macroName, IMacroDef def) {
			getCurrentFile().defineMacro(macroName, def);
		}

		private void undefineMacro(string macroName) {
			getCurrentFile().undefinedMacro(macroName);
		}

		/// <summary>
		/// isMacroDefined returns the file that holds the definition. Callers reach this only after
		/// canExpand confirmed the name, so cfile is non-null.
		/// </summary>
		private Token[] getMacroValue(string name, java.util.List @params) {
			CPPFile cfile = getCurrentFile().isMacroDefined(name);
			return cfile.getMacroValue(name, @params);
		}

		/// <summary>
		/// Same precondition as getMacroValue: the macro must be defined.
		/// </summary>
		private bool takesParams(Token tok) {
			CPPFile cfile = getCurrentFile().isMacroDefined(tok.image);
			return cfile.getMacro(tok.image).expectsArgs();
		}

		public virtual bool isMacroDefined(string name) {
			return getCurrentFile().isMacroDefined(name) != null;
		}

		/// <summary>
		/// Starts at depth 1 because the opening LPAREN is already consumed, and stops at the
		/// matching RPAREN or at EOF/null. Commas and parentheses are dropped. Example: after "(",
		/// the input "a, (b), c)" goes to depth 2 and back to 0 and yields [a, b, c].
		/// </summary>
		virtual public java.util.List getParameters(Token token, ITokenizer tokenizer) {
			int parenDepth = 1;
			java.util.List l = new java.util.ArrayList();
			while (token != null) {
				token = tokenizer.getNextToken();
				if (token == null || token.kind == EOF) {
					break;
				}

				switch (token.kind) {
					case LPAREN:
						parenDepth++;
						break;
					case RPAREN:
						parenDepth--;
						if (parenDepth == 0)
							token = null;
						break;
					case DECIMAL:
					case ID:
						l.add(token);
						break;
					case COMMA:
						break;
					default:
						l.add(token);
						break;
				}
			}
			return l;
		}

		/// <summary>
		/// Edits the given tokens in place. PASTE appends the next token's image to the last output
		/// token, and STRINGIZE turns the next token into a quoted STRING_LITERAL. A PASTE with
		/// nothing before or after, or a trailing STRINGIZE, is dropped. Example: [a, PASTE, b]
		/// becomes one token "ab".
		/// </summary>
		private Token[] concatAndStringize(Token[] values) {
			java.util.List l = new java.util.ArrayList();
			int i = 0;
			while (i < values.Length) {
				Token tok = values[i++];
				if (tok.kind == PASTE) {
					if (l.size() > 0 && i < values.Length) {
						Token t = values[i++];
						Token lastTok = (Token)l.get(l.size() - 1);
						lastTok.image += t.image;

						// keep the zeroth tokens kind!
						if (lastTok.kind == 7) {
							if (t.kind != 7) {
								lastTok.kind = t.kind;
							} else {
								lastTok.kind = ID;
							}
						}
					} else {
						// invalidate the concat operator
						continue;
					}
				} else if (tok.kind == STRINGIZE) {
					if (i < values.Length) {
						Token t = values[i++];
						t.kind = STRING_LITERAL;
						t.image = "\"" + t.image + "\"";
						l.add(t);
					} else {
						// don't handle the invalid case
						continue;
					}
				} else {
					l.add(tok);
				}
			}

			return (Token[]) l.toArray(new Token[l.size()]);
		}

		/// <summary>
		/// Expands each expandable token in a list, then expands the result again. Example with
		/// #define A B and #define B A: A goes on the list and gives [B]; B goes on and gives [A].
		/// A is listed, so it stays, and the result is [A].
		/// </summary>
		private Token[] expandMacro(Token[] values, java.util.List recursiveCheck) {
			values = concatAndStringize(values);

			java.util.List l = new java.util.ArrayList();
			for (int i = 0; i < values.Length; i++) {
				Token tok = values[i];
				if (canExpand(tok, recursiveCheck)) {
					java.util.List @params = null; // not really needed
					Token[] tokens = expandMacro(tok, @params, recursiveCheck);
					tokens = expandMacro(tokens, recursiveCheck);
					// Removing the name after its expansion lets a later occurrence in the same
					// list expand again.
					recursiveCheck.remove(tok.image);
					for (int j = 0; j < tokens.Length; j++) {
						l.add(tokens[j]);
					}
				} else {
					l.add(tok);
				}
			}
			return (Token[]) l.toArray(new Token[l.size()]);
		}

		/// <summary>
		/// A null recursiveCheck only asks whether the name is defined.
		/// </summary>
		private bool canExpand(Token tok, java.util.List recursiveCheck) {
			return isMacroDefined(tok.image) &&
				(recursiveCheck == null || !recursiveCheck.contains(tok.image));
		}

		/// <summary>
		/// Returns the token alone when it cannot expand.
		/// </summary>
		private Token[] expandMacro(Token tok, java.util.List @params, java.util.List recursiveCheck) {
			if (canExpand(tok, recursiveCheck)) {
				string s = tok.image;
				// The name stays in the list until the enclosing expansion of this token is done,
				// so a macro never expands inside its own result, while sibling uses still expand.
				recursiveCheck.add(s); // prevent recursion
				Token[] tokens = getMacroValue(s, @params);
				for (int i = 0; i < tokens.Length; i++) {
					// Every replacement token takes the position of the use site, so later
					// messages point at where the macro was used.
					tokens[i].beginColumn = tok.beginColumn;
					tokens[i].endColumn = tok.endColumn;
					tokens[i].beginLine = tok.beginLine;
					tokens[i].endLine = tok.endLine;
				}

				return expandMacro(tokens, recursiveCheck);
			}
			return new Token[] { tok };
		}

		/// <summary>
		/// Returns false when the first token is not an ID. nameTok doubles as the cursor over the
		/// value tokens.
		/// </summary>
		virtual public bool handleDefine(IPreprocessorTokens tokenizer) {
			// the name of the macro is ALWAYS an ID
			string macroName = null;
			java.util.List @params = null;
			java.util.List tokens = EMPTY_VALUE;
			Token nameTok = tokenizer.getNextToken();
			Token defTok = null;
			if (nameTok != null && nameTok.kind == ID) {
				macroName = nameTok.image;
				defTok = nameTok;

				Token lparen = tokenizer.getNextToken();
				// Parameters count only when LPAREN touches the name. "#define F(x) x+1" gives
				// params [x] and value [x, +, 1]. "#define F (x)" gives no params and value [(, x,
				// )].
				if (lparen != null && lparen.kind == LPAREN && adjacentTokens(nameTok, lparen)) {
					nameTok = null;
					@params = getParameters(lparen, tokenizer);
				} else {
					nameTok = lparen;
				}
				if (nameTok == null) {
					nameTok = tokenizer.getNextToken();
				}
				if (nameTok != null) {
					// the rest is constant value/expression...
					tokens = new java.util.ArrayList();
					while (nameTok != null) {
						tokens.add(nameTok);
						nameTok = tokenizer.getNextToken();
					}
				}
				if (macroName != null) {
					IMacroDef def = new CPPMacroDef(macroName, @params, tokens);
					macroFound(defTok, def);
					defineMacro(macroName, def);
					info("defining \"" + macroName + "\" = \"" + def.ToString() + "\"", tokenizer.getStart());
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Value shared by every macro defined with no body.
		/// </summary>
		private static readonly List EMPTY_VALUE = new java.util.ArrayList();

		private static readonly Token[] EMPTY_TOKEN_ARRAY = new Token[0];


		/// <summary>
		/// Removes the name from the current file when it is an ID; reports true either way.
		/// </summary>
		private bool handleUndef(IPreprocessorTokens tokenizer) {
			Token macroTok = tokenizer.getNextToken();
			if (macroTok != null && macroTok.kind == ID) {
				undefineMacro(macroTok.image);
				return true;
			}
			return true;
		}

		/// <summary>
		/// Skipped when includes are ignored or the region is inactive. A quoted name is unquoted
		/// and may be searched next to the current file. An angle name is the images between LT and
		/// GT joined with no separators. Returns false if the line ends before GT.
		/// </summary>
		virtual public bool handleInclude(IPreprocessorTokens tokenizer) {
			if (ignoreIncludes() || !isON()) {
				return false;
			}
			bool result = false;
			Token t = tokenizer.getNextToken();
			if (t != null) {
				if (t.kind == STRING_LITERAL) {
					includeFile(PathUtil.unquoteString(t.image), true, t);
					result = true;
				} else if (t.kind == LT) {
					java.lang.StringBuffer sb = new java.lang.StringBuffer();
					do {
						t = tokenizer.getNextToken();
						if (t == null) {
							return false;
						}
						if (t.kind == GT) {
							break;
						} else {
							sb.append(t.image);
						}
					} while (true);
					includeFile(sb.ToString(), false, tokenizer.getStart());
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Hook for the parser that reads an included file; the default shares this parser's file
		/// manager, file stack, include dirs, symbols and flags.
		/// </summary>
		virtual public CPPBaseParser getIncludeParser(CPPBaseParser outerParser) {
			return new CPPBaseParser(outerParser);
		}

		/// <summary>
		/// The name is tried as given. A quoted include next tries the current file's directory,
		/// then incDirs.
		/// </summary>
		private void includeFile(string name, bool tryLocal, Token tok) {
			CPPFile currentFile = getCurrentFile();
			File f = new File(name);
			if (!PathUtil.isValidFile(f)) {
				f = null;
				if (tryLocal) {
					File dir = new File(currentFile.getFile().getParent());
					f = new File(dir, name);
					if (!PathUtil.isValidFile(f)) {
						f = null;
					}
				}
				if (f == null) {
					f = PathUtil.findFileInDirs(incDirs, name);
				}
			}
			if (f != null) {
				CPPFile checkFile = fileManager.getCPPFile(f, getCurrentFile(), false);
				// A file fileManager already knows is linked to the includer at most once and is
				// not parsed again.
				if (checkFile != null) {
					if (currentFile.isIncludeFile(checkFile)) {
						return;
					}
					currentFile.addIncludeFile(checkFile);
				} else {
					// A new file is created, linked and parsed by a child parser. It is pushed on
					// the shared stack, and finally pops it so the includer is current again even
					// when parsing fails.
					checkFile = fileManager.getCPPFile(f, getCurrentFile(), true);
					currentFile.addIncludeFile(checkFile);
					CPPBaseParser incParser = getIncludeParser(this);
						fileStack.push(checkFile);
						try {
						incParser.setReader(new FileReader(f));
						incParser.parse();
					} catch (ParseException e) {
						// Parse and I/O failures are printed, not passed to the caller.
						e.printStackTrace();
					} catch (IOException e) {
						e.printStackTrace();
					} finally {
						fileStack.pop();
					}
				}
			} else {
				// An unfound file is only reported on stderr, prefixed with the directive's
				// location.
				java.lang.System.err.print(getErrorContext(tok));
				java.lang.System.err.println("Unable to open include file: " + name);
			}
		}


		/// <summary>
		/// Converts the directive's expression to a postfix list, evaluated against the current
		/// file's macros.
		/// </summary>
		virtual public java.util.List reverse(IPreprocessorTokens tokenizer) {
			return PPEval.reverse(tokenizer, getCurrentFile());
		}

		virtual public bool evaluate(java.util.List postfix) {
			return PPEval.evaluate(postfix, getCurrentFile());
		}

		private bool evaluate(IPreprocessorTokens tokenizer) {
			java.util.List postfix = reverse(tokenizer);
			return evaluate(postfix);
		}

		/// <summary>
		/// level rises before evaluation; #elif leaves it unchanged.
		/// </summary>
		private bool handleIf(IPreprocessorTokens tokenizer) {
			level++;
			return conditionalStack.handleIf(evaluate(tokenizer), tokenizer.getStart());
		}

		private bool handleElif(IPreprocessorTokens tokenizer) {
			return conditionalStack.handleElif(evaluate(tokenizer), tokenizer.getStart());
		}

		/// <summary>
		/// The verbose path records conditional state before and after, so the log shows whether
		/// this directive switched output.
		/// </summary>
		private bool handleIfdef(IPreprocessorTokens tokenizer) {
			level++;
			Token ifdefToken = tokenizer.getNextToken();
			if (ifdefToken != null && ifdefToken.kind == ID) {
				bool defined = isMacroDefined(ifdefToken.image);
				if (verbose) {
					bool before = conditionalStack.isOn();
					bool result = conditionalStack.handleIf(defined, tokenizer.getStart());
					bool after = conditionalStack.isOn();
					infoWithLevel("// #ifdef \"" + ifdefToken.image + "\" = " + (!defined ? "NO" : "YES"), before, after);
					return result;
				} else
					return conditionalStack.handleIf(defined, tokenizer.getStart());
			}
			return false;
		}

		private bool handleIfndef(IPreprocessorTokens tokenizer) {
			level++;
			Token ifndefToken = tokenizer.getNextToken();
			if (ifndefToken != null && ifndefToken.kind == ID) {
				bool defined = isMacroDefined(ifndefToken.image);
				if (verbose) {
					bool before = conditionalStack.isOn();
					bool result = conditionalStack.handleIf(!defined, tokenizer.getStart());
					bool after = conditionalStack.isOn();
					infoWithLevel("// #ifndef \"" + ifndefToken.image + "\" = " + (!defined ? "NO" : "YES"), before, after);
					return result;
				} else
					return conditionalStack.handleIf(!defined, tokenizer.getStart());
			}
			return false;
		}

		private bool handleElse(IPreprocessorTokens tokenizer) {
			if (verbose) {
				bool before = conditionalStack.isOn();
				bool result = conditionalStack.handleElse(tokenizer.getStart());
				bool after = conditionalStack.isOn();
				infoWithLevel("// #else", before, after);
				return result;
			} else
				return conditionalStack.handleElse(tokenizer.getStart());
		}

		/// <summary>
		/// level is lowered in both branches, so logging does not change nesting.
		/// </summary>
		private bool handleEndif(IPreprocessorTokens tokenizer) {
			if (verbose) {
				bool before = conditionalStack.isOn();
				bool result = conditionalStack.handleEndif(tokenizer.getStart());
				bool after = conditionalStack.isOn();
				infoWithLevel("// #endif", before, after);
				level--;
				return result;
			} else {
				level--;
				return conditionalStack.handleEndif(tokenizer.getStart());
			}
		}

		/// <summary>
		/// Warns with the location and the rest of the line and never stops the parse.
		/// </summary>
		virtual public bool handleError(IPreprocessorTokens tokenizer) {
			java.util.List errorTokens = new java.util.ArrayList();
			Token t = tokenizer.getNextToken();
			while(t != null) {
				errorTokens.add(t);
				t = tokenizer.getNextToken();
			}
			warn(getErrorContext(tokenizer.getStart()) + tokensAsString(errorTokens));
			return true;
		}

		/// <summary>
		/// Prints the whole line from its start token. reset then rewinds the list lexer so the
		/// handler reads it from the beginning.
		/// </summary>
		private void dumpPPTokens(int kind, IPreprocessorTokens tokenizer) {
			if (showPPToken) {
				Token prev = null;
				for (Token tok = tokenizer.getStart(); tok != null; tok = tokenizer.getNextToken()) {
					if (dumpRaw)
						dumpToken(tok, prev);
					else
						dumpToken(tok);
					prev = tok;
				}
				@out("");
				tokenizer.reset();
			}
		}

		virtual public void unhandledPreprocessor(int kind, IPreprocessorTokens tokenizer) {
		}

		/// <summary>
		/// Conditional directives run even in inactive regions so nesting stays tracked, and are
		/// skipped entirely under IGNORE_CONDITIONALS. define, undef and error act only in active
		/// regions. include checks that itself. line and ident are ignored, and other kinds go to
		/// unhandledPreprocessor.
		/// </summary>
		virtual public void handlePreprocessor(int kind, IPreprocessorTokens tokenizer) {
			dumpPPTokens(kind, tokenizer);
			switch (kind) {
				case PP_INCLUDE:
					handleInclude(tokenizer);
					break;
				case PP_DEFINE:
					if (isON() || ignoreConditional()) {
						handleDefine(tokenizer);
					}
					break;
				case PP_UNDEF:
					if (isON() || ignoreConditional()) {
						handleUndef(tokenizer);
					}
					break;
				case PP_IFDEF:
					if (!ignoreConditional()) {
						handleIfdef(tokenizer);
					}
					break;
				case PP_IFNDEF:
					if (!ignoreConditional()) {
						handleIfndef(tokenizer);
					}
					break;
				case PP_IF:
					if (!ignoreConditional()) {
						handleIf(tokenizer);
					}
					break; // handle if
				case PP_ELIF:
					if (!ignoreConditional()) {
						handleElif(tokenizer);
					}
					break; // handle elif
				case PP_ELSE:
					if (!ignoreConditional()) {
						handleElse(tokenizer);
					}
					break; // handle else
				case PP_ENDIF:
					if (!ignoreConditional()) {
						handleEndif(tokenizer);
					}
					break; // handle endif
				case PP_ERROR:
					if (!ignoreErrors() && isON()) {
						handleError(tokenizer);
					}
					break;
				case PP_LINE:
				case PP_IDENT:
					break;
				default:
					unhandledPreprocessor(kind, tokenizer);
					break;
			}
		}

		public static Set integralTypes;

		/// <summary>
		/// Looks the name up in integralTypes, so that set must be assigned before this is called.
		/// </summary>
		public static bool isPrimitiveType(string type) {
			return integralTypes.contains(type);
		}

		/// <summary>
		/// Needs setReader, setInputStream or setParseFile first, since cppTokenizer starts as
		/// null.
		/// </summary>
		public override void parse() {
			cppTokenizer.translation_unit();
		}

		/// <summary>
		/// True once the last dispatched token is EOF; false before any token, because isEOF(null)
		/// is false.
		/// </summary>
		override public bool halt() {
			return isEOF(getToken(0));
		}

		/// <summary>
		/// Builds fresh shared state; blockManager is given the same conditionalStack this parser
		/// filters with.
		/// </summary>
		public CPPBaseParser(File root) {
			pulledTokens = new LookAheadTokenStream(this);
			incDirs = new File[0];
			lastDispatchedToken = null;
			conditionalStack = new ConditionalStack();
			customRegionStack = new CustomRegionStack();
			parserFlags = 0;
			cppTokenizer = null;
			fileManager = new CPPFileManager(root);
			fileStack = new FileStack(fileManager);
			symbolManager = new SymbolManager();
			blockManager = new BlockManager(conditionalStack);
		}

		/// <summary>
		/// Shares fileManager, fileStack, symbolManager and the incDirs array, and copies the
		/// flags. Lookahead and conditional state start fresh for the included file.
		/// </summary>
		public CPPBaseParser(CPPBaseParser outerParser) {
			pulledTokens = new LookAheadTokenStream(this);
			incDirs = new File[0];
			lastDispatchedToken = null;
			conditionalStack = new ConditionalStack();
			customRegionStack = new CustomRegionStack();
			parserFlags = 0;
			cppTokenizer = null;
			fileManager = outerParser.fileManager;
			fileStack = outerParser.fileStack;
			incDirs = outerParser.incDirs;
			symbolManager = outerParser.symbolManager;
			parserFlags = outerParser.parserFlags;
		}

		public CPPBaseParser() : this(new File(".")) {
		}

		/// <summary>
		/// Answer to getToken(0); null until the first dispatched token.
		/// </summary>
		public Token lastDispatchedToken = null;

		/// <summary>
		/// Replaces incDirs with a copy one longer, with the new dir last. Parsers sharing the old
		/// array do not see the addition.
		/// </summary>
		virtual public void addIncludePath(string path) {
			File file = new File(path);
			if (PathUtil.isValidDir(file)) {
				File[] v = new File[incDirs.Length + 1];
				for (int i = 0; i < incDirs.Length; i++) {
					v[i] = incDirs[i];
				}
				v[v.Length - 1] = file;
				incDirs = v;
			} else {
				warn("Invalid INCLUDE directory: " + path);
			}
		}

		public File[] incDirs;

		public ConditionalStack conditionalStack;

		public CustomRegionStack customRegionStack;

		virtual public CPPTokenizer getCPPTokenizer() {
			return cppTokenizer;
		}

		override public string ToString() {
			return getSymbolManager().ToString();
		}

		/// <summary>
		/// Consumes -D and -I (value attached or in the next argument), -U, and -v/-V. "-v" turns
		/// verbose on, "-v-" turns it off, and any other suffix turns it on. Everything else is
		/// returned in order. Example: ["-DA=1", "-I", "inc", "f.cpp"] returns ["f.cpp"].
		/// </summary>
		virtual public string[] readParserOptions(string[] args) {
			java.util.List l = new java.util.ArrayList();
			for (int i = 0; i < args.Length; i++) {
				string arg = args[i];
				if (isOption(arg)) {
					switch (arg[1]) {
						case 'D':
							if (arg.Length > 2) {
								//do symbol setup...
								defineMacros(arg.Substring(2));
							} else if (i < args.Length - 1) {
								//do symbol setup...
								defineMacros(args[++i]);
							}
							break;
						case 'I':
							if (arg.Length > 2) {
								addIncludePath(arg.Substring(2));
							} else if (i < args.Length - 1) {
								addIncludePath(args[++i]);
							}
							break;
						case 'U':
							break;
						case 'V':
						case 'v':
							if (arg.Length == 2) {
								verbose = true;
							} else if (arg.Length > 2) {
								verbose = arg[2] != '-';
							}
							break;
						default:
							l.add(arg);
							break;
					}
				} else {
					l.add(arg);
				}
			}
			return (string[]) l.toArray(new string[l.size()]);
		}

		/// <summary>
		/// Needs '-' or '/' plus at least one more character, so "-" alone is not an option.
		/// </summary>
		public static bool isOption(string arg) {
			return arg != null && arg.Length > 1 && (arg[0] == '-' || arg[0] == '/');
		}

		/// <summary>
		/// One argument per non-blank line, trimmed.
		/// </summary>
		public static string[] readResponseFile(string name) {
			BufferedReader b = new BufferedReader(new FileReader(new File(name)));
			java.util.List l = new java.util.ArrayList();
			string line;
			while ((line = b.readLine()) != null) {
				line = line.Trim();
				if (line.Length > 0) {
					l.add(line);
				}
			}
			return (string[]) l.toArray(new string[l.size()]);
		}

		/// <summary>
		/// Sets the static debug switches by exact, case-sensitive name after the prefix character.
		/// Any other option throws, so parser options must already be removed.
		/// </summary>
		public static string[] processParams(string[] args) {
			java.util.List l = new java.util.ArrayList();
			for (int i = 0; i < args.Length; i++) {
				string arg = args[i];
				if (isOption(arg)) {
					arg = arg.Substring(1);
					if (arg.Equals("lookAhead")) {
						dumpViaLookAhead = true;
					} else if (arg.Equals("showPPToken")) {
						showPPToken = true;
					} else if (arg.Equals("showComment")) {
						showComment = true;
					} else if (arg.Equals("useEnumerator")) {
						dumpViaEnumerator = true;
					} else if (arg.Equals("readStdInput")) {
						readFromStdIn = true;
					} else if (arg.Equals("dumpRaw")) {
						dumpRaw = true;
					} else if (arg.Equals("testLookAhead")) {
						testLookAhead = true;
					} else if (arg.Equals("showMacros")) {
						showMacros = true;
					} else if (arg.Equals("showIncludes")) {
						showIncludes = true;
					} else {
						throw new RuntimeException("Unknown option: " + arg);
					}
				} else {
					l.add(arg);
				}
			}
			return (string[]) l.toArray(new string[l.size()]);
		}

		/// <summary>
		/// Keeps only arguments isOption rejects, in order.
		/// </summary>
		public static string[] nonOptionArgs(string[] args) {
			java.util.List l = new java.util.ArrayList();
			for (int i = 0; i < args.Length; i++) {
				string arg = args[i];
				if (!isOption(arg)) {
					l.add(arg);
				}
			}
			return (string[]) l.toArray(new string[l.size()]);
		}

	}

}
