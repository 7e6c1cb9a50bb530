/*
 * Builds a symbol index from C++ source by scanning tokens loosely rather than by a full grammar:
 * declarationSeq reads one token and dispatches to parsers for namespaces, templates, classes,
 * enums, typedefs and extern blocks, handing everything else to parseDeclaration, which tells
 * functions, variables and function pointers apart. Nested bodies go through processUntil, which
 * keeps calling declarationSeq into the opened scope until the closing token is next. Many helpers
 * run in two modes: with a lookAhead of -1 they consume tokens, otherwise they only peek by index
 * and return the index reached. Curly braces are reported to the block manager as they are passed,
 * scopes are opened and closed through the symbol manager, and comments and preprocessor regions
 * become hidden declarations. A static main runs commands taken from arguments, a response file or
 * standard input.
 */
namespace com.elrevia.cbuilder.parser
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComVisible(false)]
	public partial class CPPParser:CPPBaseParser, CPPParserConstants, ScopeConstants
	{
		// token kinds
		private const int EOF = 0;
		private const int NON_DECL_STATEMENT = 6;
		private const int LCURLYBRACE = 13;
		private const int RCURLYBRACE = 14;
		private const int LSQUAREBRACE = 15;
		private const int RSQUAREBRACE = 16;
		private const int LPAREN = 17;
		private const int RPAREN = 18;
		private const int COLON = 19;
		private const int SCOPE = 20;
		private const int SEMICOLON = 21;
		private const int COMMA = 22;
		private const int ELLIPSIS = 26;
		private const int ASSIGN = 27;
		private const int AMPERSAND = 35;
		private const int LESSTHAN = 39;
		private const int GREATERTHAN = 43;
		private const int SHIFTRIGHT = 44;
		private const int STAR = 50;
		private const int TILDE = 58;
		private const int AUTO = 79;
		private const int BREAK = 80;
		private const int CASE = 81;
		private const int CATCH = 82;
		private const int CLASS = 83;
		private const int CONST = 84;
		private const int CONTINUE = 86;
		private const int DO = 89;
		private const int ELSE = 91;
		private const int ENUM = 92;
		private const int EXPLICIT = 93;
		private const int EXPORT = 94;
		private const int EXTERN = 95;
		private const int FOR = 97;
		private const int FRIEND = 98;
		private const int IF = 100;
		private const int INLINE = 101;
		private const int MUTABLE = 102;
		private const int NAMESPACE = 103;
		private const int OPERATOR = 105;
		private const int PRIVATE = 106;
		private const int PROTECTED = 107;
		private const int PUBLIC = 108;
		private const int REGISTER = 109;
		private const int RETURN = 111;
		private const int STATIC = 113;
		private const int STRUCT = 115;
		private const int SWITCH = 116;
		private const int TEMPLATE = 117;
		private const int THROW = 119;
		private const int TYPEDEF = 122;
		private const int UNION = 125;
		private const int USING = 126;
		private const int VIRTUAL = 127;
		private const int VOLATILE = 128;
		private const int WHILE = 129;
		private const int INTEGER_LITERAL = 130;
		private const int STRING_LITERAL = 146;
		private const int ID = 147;
		
		// preprocessor directive kinds
		private const int PP_ELIF = 72;
		private const int PP_ELSE = 73;
		private const int PP_ENDIF = 74;
		private const int PP_PRAGMA = 77;
		
		// comment kinds
		private const int COMMENT_LINE_END = 3;
		private const int COMMENT_MULTI_LINE = 7;
		private const int COMMENT_LINE = 12;
		
		// parser flags
		private const int IGNORE_DEFINES = 32;
		private const int IGNORE_HIDDEN_DECLS = 64;
		
		// skip flags
		private const int SKIP_PAREN = 1;
		/// <summary>
		/// Each skip flag makes skipToTokenKinds match a wanted kind only outside the groups of
		/// that bracket kind opened during the skip; SKIP_RCURLY also ends the skip, as a success,
		/// at a closing brace when no opening brace was passed during the skip.
		/// </summary>
		private const int SKIP_CURLY = 2;
		private const int SKIP_TEMPLATE = 4;
		private const int SKIP_RCURLY = 8;
		
		// guesses
		private const int NO_GUESS = 0;
		/// <summary>
		/// Two families of guesses share values: the TYPE_ ones come from guessTypeDeclaration and
		/// the FUNC_ ones from guessArgListKind, with FUNC_DECL equal to TYPE_FORWARD and FUNC_DEF
		/// equal to TYPE_DEFINITION, so a result may only be compared within its own family;
		/// VAR_DECL is returned by both.
		/// </summary>
		private const int TYPE_FORWARD = 1;
		private const int TYPE_DEFINITION = 2;
		private const int VAR_DECL = 3;
		private const int TYPE_FUNC_DEF = 5;
		private const int FUNC_DECL = 1;
		private const int FUNC_DEF = 2;
		private const int FUNC_PTR = 4;
		
		// visibilities
		private const int PRIVATE_VIS = 268435456;
		/// <summary>
		/// The visibilities sit in bits above every FLAG_ and SPEC_ bit, so they can be ORed into
		/// the same flags word as those.
		/// </summary>
		private const int PROTECTED_VIS = 536870912;
		private const int PUBLIC_VIS = 1073741824;
		
		// scope types
		private const int INDEX_TYPE = 2;
		/// <summary>
		/// INDEX_TYPE is passed to getInnerScopeNamed and CLASS_SCOPE_TYPE is compared with
		/// getScopeType; the two are used in different calls although they are equal.
		/// </summary>
		private const int CLASS_SCOPE_TYPE = 2;
		
		// declaration flags
		private const int ANONYMOUS_DECL = 2;
		private const int SPEC_CLASS = 4;
		private const int SPEC_TEMPLATE = 8;
		private const int SPEC_STRUCT = 16;
		private const int SPEC_UNION = 32;
		/// <summary>
		/// SPEC_MASK covers the bits from 4 to 512, so clearing it drops SPEC_CLASS, SPEC_TEMPLATE,
		/// SPEC_STRUCT and SPEC_UNION while ANONYMOUS_DECL and DELAYED_DECL survive.
		/// </summary>
		private const int SPEC_MASK = 1020;
		/// <summary>
		/// DELAYED_DECL and FLAG_PROTOTYPE are the same bit: on a class it marks a declaration seen
		/// without a body, on a function one that has no body.
		/// </summary>
		private const int DELAYED_DECL = 1024;
		private const int FLAG_PROTOTYPE = 1024;
		private const int FLAG_CONST = 2048;
		private const int FLAG_VIRTUAL = 4096;
		private const int FLAG_AUTO = 8192;
		private const int FLAG_VOLATILE = 16384;
		private const int FLAG_MUTABLE = 32768;
		private const int FLAG_REGISTER = 65536;
		private const int FLAG_EXTERN = 131072;
		private const int FLAG_STATIC = 262144;
		private const int FLAG_INLINE = 524288;
		private const int FLAG_PURE = 1048576;
		private const int FLAG_EXPLICIT = 2097152;
		private const int FLAG_MEMBER_VAR = 4194304;
		private const int FLAG_CONSTRUCTOR = 16777216;
		private const int FLAG_DESTRUCTOR = 33554432;
		private const int FLAG_OPERATOR = 67108864;
		private const int FLAG_FUNCTION = 134217728;
		
		public CPPParser(java.io.File root):this(root, null)
		{
		}
		public CPPParser(java.io.File root, java.io.Reader reader):base(root)
		{
			
			// Eight per-instance counters feed the generated names: slot 0 namespaces, 1 function
			// pointers, 2 member pointers, 3 structs, 4 classes, 5 enums, 6 unions and 7 any other
			// kind. Each parser gets fresh counters, so generated names are unique only within one
			// parser.
			uniqueIds = new int[8];
			// The reader is optional; without one, setReader is not called here.
			if (reader != null)
				setReader(reader);
		}
		public CPPParser(CPPBaseParser parser):base(parser)
		{
			
			// A parser made from another one, as for an included file, also starts its own
			// counters at zero.
			uniqueIds = new int[8];
		}
		
		private void  warnError(System.String msg, Token tok)
		{
			warn(msg, tok);
		}
		
		// This skip method is implemented as is because the skipToTokenKinds ones
		// return struct objects that need to be put into easily accessible var in the net code.
		public virtual bool  skipToTokenKinds(int[] kinds, bool consume, int skipFlags)
		{
			
			// A lookAhead of -1 selects stream mode, in which the skipped tokens are consumed.
			return skipToTokenKinds(kinds, consume, skipFlags, - 1).result;
		}
		
		public virtual IntegerHolderResult skipToTokenKinds(int[] kinds, bool consume, int skipFlags, int lookAhead)
		{
			
			// The skip flags are tested as the raw bits 1, 2, 4 and 8, which are the values of
			// SKIP_PAREN, SKIP_CURLY, SKIP_TEMPLATE and SKIP_RCURLY.
			bool stopOnLParen = ((skipFlags & 1) == 1);
			bool stopOnLCurly = ((skipFlags & 2) == 2);
			bool stopOnTemplate = ((skipFlags & 4) == 4);
			bool stopOnRCurly = ((skipFlags & 8) == 8);
			// In peek mode the scan starts after the token at index lookAhead; in stream mode it
			// starts after the last consumed token. The starting token only gives the report its
			// position and serves as the first 'last' token.
			Token tok = (lookAhead != - 1)?getToken(lookAhead):getToken(0);
			java.lang.StringBuffer report = new java.lang.StringBuffer();
			if (tok != null)
				report.append("SKIPPED: (" + tok.beginLine + ":" + tok.beginColumn + ") :\"");
			// pCount, cCount and tsCount count parentheses, braces and template argument lists
			// opened since the skip began; a wanted kind matches only while the counters chosen by
			// the flags are zero. Example: kinds {COMMA} with SKIP_PAREN over 'f(a, b), c' pass
			// the comma inside f(...) because pCount is 1 there, and stop at the comma after the
			// closing paren.
			int pCount = 0;
			int cCount = 0;
			int tsCount = 0;
			Token last = null;
			bool done = false;
			bool result = false;
			while (!done)
			{
				last = tok;
				tok = (lookAhead != - 1)?getToken(++lookAhead):getToken(1);
				// This test comes before the kind match, so with SKIP_RCURLY a closing brace at
				// brace depth zero ends the skip with true and stays unconsumed, even when
				// RCURLYBRACE is not among the wanted kinds.
				if (stopOnRCurly && cCount == 0 && tok.kind == RCURLYBRACE)
				{
					done = result = true;
					break;
				}
				// End of input ends the skip with a false result.
				if (tok.kind == EOF)
				{
					done = true;
					break;
				}
				if (!stopOnLParen || pCount == 0)
				{
					if (!stopOnLCurly || cCount == 0)
					{
						if (!stopOnTemplate || tsCount == 0)
						{
							// check for the kind in the array
							for (int i = 0; i < kinds.Length; i++)
							{
								if (tok.kind == kinds[i])
								{
									// On a match in stream mode the token is consumed only when
									// consume is set; in peek mode without consume the index steps
									// back, so the returned index is that of the token before the
									// match.
									if (consume)
									{
										if (lookAhead == - 1)
										{
											tok = getNextToken();
										}
									}
									else if (lookAhead != - 1)
									{
										lookAhead--;
									}
									done = true;
									result = true;
								}
							}
						}
					}
				}
				// Counters are updated after the match test, so an opening bracket that is itself
				// a wanted kind is matched before it is counted.
				if (!done)
				{
					if (stopOnLParen)
					{
						switch (tok.kind)
						{
							
							case LPAREN: 
								pCount++;
								break;
							
							case RPAREN: 
								pCount--;
								break;
							}
					}
					if (stopOnLCurly || stopOnRCurly)
					{
						switch (tok.kind)
						{
							
							// Braces passed here are pushed to and popped from the block manager
							// in peek mode as well as in stream mode.
							case LCURLYBRACE: 
								cCount++;
								getBlockManager().push(tok, false);
								break;
							
							case RCURLYBRACE: 
								cCount--;
								getBlockManager().pop(tok);
								break;
							}
					}
					if (stopOnTemplate)
					{
						switch (tok.kind)
						{
							
							// A '<' counts as opening template arguments only when it follows an
							// identifier or the template keyword, so a '<' after a literal or a
							// closing paren is not counted; a '>' never takes the count below
							// zero.
							case LESSTHAN: 
								if (last != null)
								{
									if (last.kind == ID || last.kind == TEMPLATE)
									{
										tsCount++;
									}
								}
								break;
							
							case GREATERTHAN: 
								if (tsCount > 0)
									tsCount--;
								break;
							}
					}
				}
				if (!done)
				{
					// Unmatched tokens are consumed in stream mode; in peek mode the index moves
					// at the top of the loop instead.
					if (lookAhead == - 1)
					{
						tok = getNextToken();
					}
				}
				appendTokenImage(report, last, tok);
			}
			report.append("\"");
			info(report.ToString());
			// value is the peek index reached, or -1 in stream mode.
			return new IntegerHolderResult(result, lookAhead);
		}
		
		public virtual bool  skipToTokenKind(int kind, bool consume)
		{
			// No nesting flags are passed, so the first token of this kind ends the skip even
			// inside parentheses or braces.
			int[] kinds = new int[]{kind};
			return skipToTokenKinds(kinds, consume, 0);
		}
		
		public virtual Token skipToToken(Token match, bool consume)
		{
			
			// Consumes every token before the first one with the same kind and image as match,
			// then returns that token, consumed only when consume is set. At end of input it
			// returns null, with the skipped tokens already gone.
			Token tok = getToken(0);
			java.lang.StringBuffer report = new java.lang.StringBuffer();
			appendTokenImage(report, null, tok);
			while (true)
			{
				Token last = tok;
				tok = getToken(1);
				if (tok.kind == EOF)
				{
					return null;
				}
				else if (tok.kind == match.kind && tok.image.Equals(match.image))
				{
					if (consume)
					{
						tok = getNextToken();
					}
					appendTokenImage(report, last, tok);
					info("SKIP(IMG:" + match.image + "): " + report.ToString());
					return tok;
				}
				else
				{
					tok = getNextToken();
					appendTokenImage(report, last, tok);
				}
			}
		}
		
		public virtual bool  skipToSemicolon(bool consume)
		{
			return skipToTokenKind(SEMICOLON, consume);
		}
		
		public virtual Token skipToID(System.String id)
		{
			// A token built with kind ID and the wanted text serves as the pattern; the identifier
			// found is consumed.
			return skipToToken(createToken(ID, id), true);
		}
		
		/// <summary> gets the kind of the token that completes a group
		/// The left hand token to compare against.
		/// </summary>
		/// <returns> -1 if there is no match
		/// 
		/// </returns>
		private static int getMatchingKind(int leftKind)
		{
			switch (leftKind)
			{
				
				case LCURLYBRACE: 
					return RCURLYBRACE;
				
				case LPAREN: 
					return RPAREN;
				
				case LSQUAREBRACE: 
					return RSQUAREBRACE;
				
				case LESSTHAN: 
					return GREATERTHAN;
				}
			return - 1;
		}
		
		public virtual IntegerHolderResult skipToMatching(int leftKind, bool consume, int lookAhead)
		{
			// The opening token must already be behind the scan: level starts at 1 and reading
			// starts at the next token, so the skip ends at the closing token that balances it.
			// Example, after '{': 'a { b } c }' takes level to 2, 1 and 0, stopping at the last
			// brace.
			IntegerHolderResult skipResult = new IntegerHolderResult(false);
			// Only curly groups are tracked on the block manager, and only in stream mode.
			bool checkBlockManager = (leftKind == LCURLYBRACE);

			// get the RIGHT match
			int rightKind = getMatchingKind(leftKind);
			// A kind with no partner gives a false result at once.
			if (rightKind == - 1)
			{
				return skipResult;
			}
			Token tok = null;
			int level = 1;
			java.lang.StringBuffer report = new java.lang.StringBuffer();
			while (true)
			{
				tok = (lookAhead != - 1)?getToken(++lookAhead):getToken(1);
				if (tok.kind == EOF)
				{
					// At end of input the result is false and value keeps whatever the result
					// object was built with.
					return skipResult;
				}
				// first, if this is another left match - bump up the level
				if (tok.kind == leftKind)
				{
					if (checkBlockManager && lookAhead == - 1)
					{
						getBlockManager().push(tok, false);
					}
					level++;
				}
				else if (tok.kind == rightKind)
				{
					// now if this is the right match - we're either done or
					// the level drops
					level--;
					if (checkBlockManager && lookAhead == - 1)
					{
						getBlockManager().pop(tok);
					}
					// The closing token was found by peeking, so in stream mode it is still
					// unconsumed when the loop breaks; consume decides below whether it is taken.
					if (level == 0)
					{
						break;
					}
				}
				if (lookAhead == - 1)
				{
					tok = getNextToken();
				}
				report.append(tok.image);
				report.append(' ');
			}
			// In peek mode nothing is consumed and the returned value is the index of the closing
			// token.
			if (consume && lookAhead == - 1)
			{
				getNextToken();
			}
			info("SKIP(MB): " + report.ToString());
			skipResult.result = true;
			skipResult.value = lookAhead;
			return skipResult;
		}
		
		public virtual bool  skipToMatching(int leftKind, bool consume)
		{
			return skipToMatching(leftKind, consume, - 1).result;
		}
		
		/// <summary>
		/// Expects the body's opening brace to have been consumed already, as getFuncFlags does,
		/// and consumes up to and including the matching closing brace.
		/// </summary>
		public virtual bool  skipFunctionBody(CPPFunctionDecl funcDecl)
		{
			// compound statement so skip to the first outside
			// right brace.
			return skipToMatching(LCURLYBRACE, true);
		}

		/// <summary>
		/// Consumes a run of adjacent string literals and joins their images with nothing between
		/// them; when the next token is not a string literal nothing is consumed.
		/// </summary>
		public virtual System.String getStringTokens()
		{
			var tmp = new java.lang.StringBuffer();
			var tok = getToken(1);
			while (tok.kind == STRING_LITERAL)
			{
				tmp.append(tok.image);
				getNextToken();
				tok = getToken(1);
			}
			return tmp.ToString();
		}
		
		public override CPPBaseParser getIncludeParser(CPPBaseParser outerParser)
		{
			// we need to return a CPPParser, otherwise polymorphic assignments will
			// cause things to use the subclass (CPPStudioParser instead of CPPParser)
			// to incorrectly process an included file.
			return new CPPParser(outerParser);
		}
		
		/// <summary>
		/// The include declaration starts and ends at the same token; includeFile places it in the
		/// include scope.
		/// </summary>
		public virtual CPPIncludeDecl processInclude(IScope scope, System.String image, Token start, bool local, bool system)
		{
			return new CPPIncludeDecl(scope, image, start, start, local, system, getCurrentFile());
		}

		public virtual void includeFile(System.String name, Token start, bool local, bool system)
		{
			processInclude(getIncludeScope(), name, start, local, system);
		}
		
		public override bool handleInclude(IPreprocessorTokens tokenizer)
		{
			
			// if we don't process includes return out
			if (ignoreIncludes() || (!ignoreConditional() && !isON()))
			{
				return false;
			}
			
			bool result = false;
			Token start = null;
			// do an include form based on the kind of token returned
			Token tok = tokenizer.getNextToken();
			if (tok != null)
			{
				// A quoted name is unquoted and recorded as a local include.
				if (tok.kind == STRING_LITERAL)
				{
					start = tok;
					includeFile(com.elrevia.cbuilder.paths.PathUtil.unquoteString(tok.image), start, true, false);
					result = true;
				}
				else if (tok.kind == LESSTHAN)
				{
					// An angle-bracket name is built by joining the images of the tokens up to '>'
					// with no spaces and is recorded as a system include that starts at its first
					// name token. Running out of tokens before '>' returns false; '<>' with no
					// name records nothing but still returns true.
					java.lang.StringBuffer name = new java.lang.StringBuffer();
					while (true)
					{
						tok = tokenizer.getNextToken();
						if (tok == null)
							return false;
						if (tok.kind != GREATERTHAN)
						{
							name.append(tok.image);
							if (start == null)
							{
								start = tok;
							}
						}
						else
						{
							break;
						}
					}
					if (start != null)
					{
						includeFile(name.ToString(), start, false, true);
					}
					result = true;
				}
				else if (tok.kind == ID)
				{
					// A bare identifier is recorded by its image as neither local nor system.
					start = tok;
					includeFile(tok.image, start, false, false);
					result = true;
				}
				// process the rest of the tokens
				for (; tok != null; tok = tokenizer.getNextToken())
				{
				}
			}
			return result;
		}
		
		public override bool handleDefine(IPreprocessorTokens tokenizer)
		{
			base.handleDefine(tokenizer);

			// With IGNORE_DEFINES set only the base handling runs and no define declaration is
			// made.
			if ((parserFlags & IGNORE_DEFINES) != 0)
			{
				/* We don't need any more processing */
				return true;
			}
			
			// After the base handling the tokenizer is reset and read for this parser's own
			// record: a first token that is an identifier names a CPPDefineDecl in the define
			// scope, starting at the tokenizer's start token.
			tokenizer.reset();
			// Get identifier being defined by macro, other wise, we're
			// done processing
			Token tok = tokenizer.getNextToken();
			CPPDefineDecl decl = null;
			if (tok != null && tok.kind == ID)
			{
				System.String img = tok.image;
				Token start = (Token) tokenizer.getStart();
				decl = new CPPDefineDecl(getDefineScope(), img, start, (ICPPFile) getCurrentFile());
			}
			// The loop reads every remaining token so the declaration ends at the directive's last
			// token; for a bare '#define X' that is X itself.
			Token last = tok;
			// process the rest of the tokens
			for (; tok != null; tok = tokenizer.getNextToken())
			{
				last = tok;
			}
			if (decl != null && last != null)
			{
				decl.setEnd(last);
			}
			return true;
		}
		
		/// <summary>lookAheadToTokenKind
		/// This lookAhead method returns the first token with a kind that's 
		/// in the array of token kinds that we're trying to find.
		/// </summary>
		
		public virtual Token lookAheadToTokenKind(int[] kinds)
		{
			// Peeks from the next token onward without consuming anything and returns null if end
			// of input comes first; parseClass uses it to see whether a '<' after a name closes
			// with '>' before ':', ';' or '{'.
			Token result = null;
			int tokenCount = 1;
			while (true)
			{
				Token next = getToken(tokenCount);
				if (next.kind == EOF)
				{
					break;
				}
				for (int i = 0; i < kinds.Length; i++)
				{
					if (next.kind == kinds[i])
					{
						return next;
					}
				}
				tokenCount++;
			}
			return result;
		}
		
		//      update the namespaces image - does nothing in this implementation
		private void  setNamespaceAlias(CPPNamespaceDecl nspace, System.String img)
		{
		}
		
		private System.String getUniqueNamespaceID()
		{
			// Each call takes the next value of its own counter, so the first anonymous namespace
			// is namespace0 and the next namespace1; the function and member pointer names below
			// work the same way.
			java.lang.StringBuffer id = new java.lang.StringBuffer();
			id.append("namespace");
			id.append(uniqueIds[0]++);
			return id.ToString();
		}

		private System.String getUniqueFuncPtrID()
		{
			java.lang.StringBuffer id = new java.lang.StringBuffer();
			id.append("funcptr");
			id.append(uniqueIds[1]++);
			return id.ToString();
		}

		private System.String getUniqueMemberPtrID()
		{
			java.lang.StringBuffer id = new java.lang.StringBuffer();
			id.append("memberptr");
			id.append(uniqueIds[2]++);
			return id.ToString();
		}
		
		private System.String getUniqueName(int tokenKind)
		{
			// Names anonymous types by their key, each key counting separately: the first
			// anonymous struct is struct0 and the first anonymous enum enum0, while other kinds
			// use the unnamed counter.
			java.lang.StringBuffer name = new java.lang.StringBuffer();
			switch (tokenKind)
			{
				
				case STRUCT: 
					name.append("struct");
					name.append(uniqueIds[3]++);
					break;
				
				case CLASS: 
					name.append("class");
					name.append(uniqueIds[4]++);
					break;
				
				case ENUM: 
					name.append("enum");
					name.append(uniqueIds[5]++);
					break;
				
				case UNION: 
					name.append("union");
					name.append(uniqueIds[6]++);
					break;
				
				default: 
					name.append("unnamed");
					name.append(uniqueIds[7]++);
					break;
				
			}
			return name.ToString();
		}
		
		/// <summary>processNamespaceBody
		/// Processes the body of a namespace. We have to check ahead for the closing curly brace because its
		/// possible to get into an infinite loop if it's not there.
		/// </summary>
		/// <throws>  ParseException </throws>
		private void  processNamespaceBody(Token start, CPPNamespaceDecl decl)
		{
			
			// Parses members with public visibility until the closing brace is next. The namespace
			// then ends at that brace, skipToMatching consumes and pops it, and the scope is
			// closed if still current; when end of input comes first, none of this happens.
			if (processUntil(RCURLYBRACE, decl, new DeclVisibility(PUBLIC_VIS)))
			{
				Token end = getToken(1);
				if (end.kind != RCURLYBRACE)
				{
					warnError("Namespace not properly terminated", start);
				}
				decl.setEnd(end);
				skipToMatching(LCURLYBRACE, true);
				closeIfCurrent(decl);
			}
		}
		
		/// <summary> parseNamespace
		/// This method handles the parsing and processing of a namespace in c++. once the parse is done the 
		/// namespace is created and put in the specified scope.
		/// </summary>
		/// <exception cref="ParseException">
		/// </exception>
		public virtual CPPNamespaceDecl parseNamespace(Token start, IScope parent)
		{
			CPPNamespaceDecl decl = null;
			// start is the namespace keyword, already consumed; the token after it decides the
			// form.
			Token tok = getNextToken();
			// 'namespace {' gets a generated name, and its brace is pushed before the body is
			// parsed.
			if (tok.kind == LCURLYBRACE)
			{
				/* We have an anonymous namespace */
				decl = openNamespaceScope(parent, getUniqueNamespaceID(), tok, (ICPPFile) getCurrentFile());
				getBlockManager().push(tok, false);
				/* Process namespace body: LCURLYBRACE declarationSeq RCURLYBRACE */
				processNamespaceBody(start, decl);
			}
			else if (tok.kind == ID)
			{
				/* We have a namespace Id */
				decl = openNamespaceScope(parent, tok.image, tok, (ICPPFile) getCurrentFile());
				tok = getNextToken();
				// For 'namespace A = B::C;' the ID and SCOPE images are joined into the alias
				// 'B::C' and the scope is closed at once; the token that ends the alias, normally
				// ';', is consumed by this loop.
				if (tok.kind == ASSIGN) /* Namespace Aliasing */
				{
					/* Namespace Aliasing: namespace-name = qualified-id */
					tok = getNextToken();
					java.lang.StringBuffer name = new java.lang.StringBuffer();
					while (tok.kind == ID || tok.kind == SCOPE)
					{
						appendTokenImage(name, null, tok);
						tok = getNextToken();
					}
					System.String alias_Renamed = name.ToString();
					if (alias_Renamed.Length > 0)
					{
						decl.setAlias(alias_Renamed);
					}
					
					closeIfCurrent(decl);
				}
				else if (tok.kind == LCURLYBRACE)
				{
					getBlockManager().push(tok, false);
					// Process namespace body: LCURLYBRACE declarationSeq RCURLYBRACE
					processNamespaceBody(start, decl);
				}
			}
			// Returns null when the keyword is followed by neither '{' nor an identifier.
			return decl;
		}
		
		/// <summary> parseExternLinkage
		/// This method parses the extern linkage stuff 
		/// </summary>
		/// <exception cref="ParseException">
		/// </exception>
		public virtual bool parseExternLinkage(Token start, IScope scope)
		{
			
			// expected spec is extern LINKAGE LCURLY declarationSeq RCURLY
			// check for the LINKAGE first
			Token tok = getToken(1);
			// Without a string literal after extern this is an ordinary declaration such as
			// 'extern int x;': false is returned with nothing consumed, and declarationSeq passes
			// the extern token on to parseDeclaration.
			if (tok.kind != STRING_LITERAL)
			{
				// this is not an extern linkage.
				return false;
			}
			// skip it
			tok = getNextToken();
			
			// check for the LCURLY
			tok = getToken(1);
			// The braced form parses its members straight into the enclosing scope with public
			// visibility; no new scope is opened.
			if (tok.kind == LCURLYBRACE)
			{
				tok = getNextToken();
				getBlockManager().push(tok, false);
				
				if (processUntil(RCURLYBRACE, scope, new DeclVisibility(PUBLIC_VIS)))
				{
					// swallow up the closing curly
					getBlockManager().pop(getNextToken());
				}
				else
				{
					// If end of input comes before the closing brace, a warning is issued and
					// false returned.
					warnError("Unabled to process end of extern linkage", start);
					return false;
				}
			}
			// Without a brace, as in 'extern "C" int f();', only the literal is consumed and true
			// is returned, leaving the declaration to the next declarationSeq call.
			return true;
		}
		
		// This method checks for a template class declaration
		private bool isTemplateClassNotFunction()
		{
			// Peeks from the token after 'template' and tracks angle bracket depth, so class keys
			// inside the parameter list are not taken for the declared type. Example: in
			// 'template<class T> class V {' the first 'class' is at depth 1 and the second at
			// depth 0, giving true; 'template<class T> T max(T a) {' reaches '{' at depth 0,
			// giving false. inline, virtual, operator or end of input give false at any depth.
			int offset = 1;
			Token fToken = null;
			int angleBracketCount = 0;
			while (true)
			{
				fToken = getToken(offset++);
				switch (fToken.kind)
				{
					
					case EOF: 
					case INLINE: 
					case VIRTUAL: 
					case OPERATOR: 
						return false;
					
					case LESSTHAN: 
						angleBracketCount++;
						break;
					
					case GREATERTHAN: 
						angleBracketCount--;
						break;
					
					case STRUCT: 
					case CLASS: 
					case UNION: 
						if (angleBracketCount == 0)
						{
							return true;
						}
						break;
					
					case SEMICOLON: 
					case LCURLYBRACE: 
						if (angleBracketCount == 0)
						{
							return false;
						}
						break;
					}
			}
		}
		
		/// <summary> parseTemplate
		/// This method parses a template class or function.
		/// </summary>
		/// <exception cref="ParseException">
		/// </exception>
		public virtual TemplateParseResult parseTemplate(Token start, IScope parent, DeclVisibility visibility)
		{
			// create a default result
			TemplateParseResult result = new TemplateParseResult(false);
			// check for a template function first
			if (!isTemplateClassNotFunction())
			{
				// For a template that is not a class, the '<' after the keyword is consumed and
				// the parameter list skipped through its '>'; the rest is parsed as an ordinary
				// declaration into the parent, and the found flag is true only when exactly one
				// declaration came out. If the keyword is not followed by '<', that token is gone
				// and the scan below goes on from the next one.
				Token tok = getNextToken();
				if (tok.kind == LESSTHAN)
				{
					// skip the template parameter list and parse what follows as a declaration
					if (skipToMatching(LESSTHAN, true))
					{
						IBaseDecl[] tmp = parseDeclaration(null, parent, visibility, null);
						if (tmp != null && tmp.Length == 1)
						{
							return new TemplateParseResult(true);
						}
						return new TemplateParseResult(false);
					}
					else
					{
						return result;
					}
				}
			}
			
			// this looks past the template<...> to find our class or function
			bool found = false;
			// This scan consumes tokens: nested '<...>' lists are skipped whole, so for a class
			// template the parameter list goes first, a class key hands over to parseClass, and a
			// '{' means a function body, which is skipped through its matching brace with no
			// declaration made.
			while (true)
			{
				Token tok = getNextToken();
				switch (tok.kind)
				{
					
					case EOF: 
						return result;
					
					case STRUCT: 
					case CLASS: 
					case UNION: 
						IBaseDecl cls = parseClass(tok, parent, visibility, true);
						if (cls != null)
						{
							// The class keeps every flag except its SPEC_ bits, which are replaced
							// by SPEC_TEMPLATE. Example: SPEC_CLASS (4) plus DELAYED_DECL (1024)
							// is 1028, and (1028 & ~1020) | 8 gives 1032, which is DELAYED_DECL
							// plus SPEC_TEMPLATE.
							cls.setFlags((cls.getFlags() & ~ SPEC_MASK) | SPEC_TEMPLATE);
						}
						return new TemplateParseResult(cls);
					
					case LESSTHAN: 
						// we found a self contained template spec.
						if (!skipToMatching(LESSTHAN, true))
						{
							return result;
						}
						break;
					
					case LCURLYBRACE: 
						// we found a function definition
						found = true;
						// since we are going to parse a function, push the left curly
						getBlockManager().push(tok, false);
						skipToMatching(LCURLYBRACE, true);
						return result;
					
					// A ';' reached before any class key or body ends the scan with a not-found
					// result.
					case SEMICOLON: 
						if (!found)
						{
							return result;
						}
						break;
					}
			}
		}
		
		private int defaultMemberVisibility(Token tok)
		{
			// Class members start private, struct and union members public; any other token gives
			// 0, with no visibility bit.
			switch (tok.kind)
			{
				
				case CLASS: 
					return PRIVATE_VIS;
				
				case STRUCT: 
					return PUBLIC_VIS;
				
				case UNION: 
					return PUBLIC_VIS;
				}
			return 0;
		}
		private int classFlag(Token tok)
		{
			switch (tok.kind)
			{
				
				case CLASS: 
					return SPEC_CLASS;
				
				case TEMPLATE: 
					return SPEC_TEMPLATE;
				
				case STRUCT: 
					return SPEC_STRUCT;
				
				case UNION: 
					return SPEC_UNION;
				}
			return 0;
		}

		/// <summary> parseEnum
		/// This method handles the parsing of a enum type.
		/// </summary>
		/// <exception cref="ParseException">
		/// </exception>
		public virtual CPPEnumDecl parseEnum(Token start, IScope scope, DeclVisibility visibility)
		{
			
			Token prevTok = null;
			Token curTok = null;
			Token name = null;
			
			// start is the consumed enum keyword. Before the '{' the last identifier seen becomes
			// the name; a ';' there is a forward declaration and gives null, as does end of input.
			while (true)
			{
				prevTok = curTok;
				curTok = getNextToken();
				switch (curTok.kind)
				{
					
					case EOF: 
						return null;
					
					case ID: 
						name = curTok;
						break;
					
					case LCURLYBRACE: 
						// this is the good part
						Token tmpTok = (name == null)?start:name;
						System.String tmpName = (name == null)?getUniqueName(ENUM):name.image;
						
						getBlockManager().push(curTok, true);
						
						CPPEnumDecl result = new CPPEnumDecl(scope, tmpName, tmpTok, visibility.getVisibility(), (ICPPFile) getCurrentFile());
						
						// Inside the body an identifier waits in name until a ',', '=' or '}'
						// turns it into a member, whose end is the ',' after it, the last
						// initializer token, or the token before '}'.
						name = null;
						CPPEnumMemberDecl enumMember = null;
						while (true)
						{
							prevTok = curTok;
							curTok = getNextToken();
							switch (curTok.kind)
							{
								
								case EOF: 
									return null;
								
								case ID: 
									name = curTok;
									break;
								
								case RCURLYBRACE: 
								case COMMA: 
								case ASSIGN: 
									if (name != null)
									{
										enumMember = new CPPEnumMemberDecl(result, name.image, name, visibility.getVisibility(), (ICPPFile) getCurrentFile());
										name = null;
									}
									if (curTok.kind == COMMA && enumMember != null)
									{
										enumMember.setEnd(curTok);
										enumMember = null;
									}
									// skipInitialization stops before the ',' or the '}' with no
									// opening brace, so the next pass reads that token with name
									// already cleared. Example: in '{ A, B = 2, C }' A ends at its
									// comma, B at 2 and C, closed by the brace, at C itself.
									if (curTok.kind == ASSIGN && skipInitialization(true) && enumMember != null)
									{
										enumMember.setEnd(getToken(0));
										enumMember = null;
									}
									if (curTok.kind == RCURLYBRACE)
									{
										result.setEnd(curTok);
										if (enumMember != null)
										{
											enumMember.setEnd(prevTok);
											enumMember = null;
										}
										// pop the brace that we just saw.
										getBlockManager().pop(curTok);
										// Returns after popping the closing brace; declarators
										// after it, as in '} e;', are left for the caller.
										return result;
									}
									break;
								
								// A ';' inside the body returns the enum without popping its
								// brace.
								case SEMICOLON: 
									result.setEnd(curTok);
									return result;
								}
						}
						
					case SEMICOLON: 
						return null;
					}
			}
		}
		
		public virtual int guessTypeDeclaration(Token start, IScope parent, bool isTemplate, DeclInfoHolder infoHolder)
		{
			// Peeks past the class key or enum keyword without consuming anything to decide
			// whether it begins a definition, a forward declaration or a variable of that type;
			// any other start token gives NO_GUESS at once.
			int result = NO_GUESS;
			bool colonFound = false;
			bool pointerFound = false;
			int templateInstance = 0;
			switch (start.kind)
			{
				
				case ENUM: 
					infoHolder.enumDecl = true;
					break;
				
				case STRUCT: 
				case CLASS: 
				case UNION: 
					infoHolder.classDecl = true;
					break;
				
				default: 
					return NO_GUESS;
				
			}
			Token next = start;
			// Only identifiers before a ':' are collected, so base class names do not count.
			System.Collections.ArrayList identifierList = new System.Collections.ArrayList();
			int lookAhead = 0;
			while (result == NO_GUESS)
			{
				next = getToken(++lookAhead);
				switch (next.kind)
				{
					
					case EOF: 
						return NO_GUESS;
					
					case ID: 
						// We should only add identifiers if they appear before ':',
						// otherwise, we get incorrectly let go here when we
						// start to see new identifiers such as "B" in:
						// class A : virtual B {};
						if (!colonFound)
						{
							identifierList.Add(next.image);
						}
						break;
					
					case COLON: 
						colonFound = true;
						break;
					
					case LESSTHAN: 
						++templateInstance;
						break;
					
					case GREATERTHAN: 
						--templateInstance;
						break;
					
					// A '(' before any ':' that opens a parameter list followed by a body, as in
					// 'struct S *make() {', means a function returning the type; any other '(' is
					// taken as a definition.
					case LPAREN: 
						if (!colonFound)
						{
							FunctionDefinition funcInf = new FunctionDefinition();
							if (isFunctionDefinition(next, funcInf, lookAhead))
							{
								return TYPE_FUNC_DEF;
							}
						}
						result = TYPE_DEFINITION;
						break;
					
					case RPAREN: 
					case LCURLYBRACE: 
						result = TYPE_DEFINITION;
						break;
					
					// A pointer, reference or array marker shows that a variable of the named type
					// is being declared.
					case STAR: 
					case AMPERSAND: 
					case LSQUAREBRACE: 
						pointerFound = true;
						break;
					
					case COMMA: 
					case ASSIGN: 
						// commas inside a template argument list don't end the declarator
						if (next.kind == COMMA && isTemplate && templateInstance > 0)
						{
							break;
						}
						if (identifierList.Count > 1)
						{
							result = VAR_DECL;
						}
						break;
					
					// At ';', one identifier is a forward declaration, 'class A;'. Two or more
					// make a variable when a pointer was seen, 'struct S *p;', or when the
					// next-to-last identifier is already a type name in the parent scope, 'struct
					// S s;' with S known; otherwise the guess stays NO_GUESS.
					case SEMICOLON: 
						if (identifierList.Count == 1)
						{
							return TYPE_FORWARD;
						}
						if (identifierList.Count > 1)
						{
							if (pointerFound)
							{
								result = VAR_DECL;
							}
							else
							{
								System.String typeName = (System.String) identifierList[identifierList.Count - 2];
								if (parent.isTypeNameInThisScope(typeName))
								{
									result = VAR_DECL;
								}
							}
						}
						return result;
					}
			}
			return result;
		}

		/// <summary> parseClass
		/// Parses a class type and pushed into the specified scope.
		/// </summary>
		/// <exception cref="ParseException">
		/// </exception>
		public virtual CPPClassDecl parseClass(Token start, IScope parent, DeclVisibility visibility, bool isTemplate)
		{
			
			DeclInfoHolder infoHolder = new DeclInfoHolder();
			int guess = guessTypeDeclaration(start, parent, isTemplate, infoHolder);
			// start is the consumed class key. A guessed variable declaration such as 'struct S
			// *p;' is handed to parseDeclaration from the next token, and no class is returned.
			if (guess == VAR_DECL)
			{
				parseDeclaration(getNextToken(), parent, visibility, null);
				return null;
			}
			Token prevTok = null;
			Token curTok = null;
			Token name = null;
			System.String bestName = null;
			bool colonFound = false;
			// curVis is the default member visibility for the body, while visibility belongs to
			// the class itself in its parent.
			DeclVisibility curVis = new DeclVisibility(defaultMemberVisibility(start));
			int flags = classFlag(start);
			
			// Tokens are consumed until ';' or '{'; the name is the identifier just before ':',
			// '<' or that terminator.
			while (true)
			{
				prevTok = curTok;
				curTok = getNextToken();
				switch (curTok.kind)
				{
					
					case EOF: 
						return null;
					
					case COLON: 
						if (name == null && prevTok != null && prevTok.kind == ID)
						{
							name = prevTok;
						}
						colonFound = true;
						break;
					
					case LESSTHAN: 
						// A '<' after the name whose first following '>', ':', ';', '>>' or '{' is
						// a '>' or '>>' marks a specialization such as 'Foo<int>': its arguments
						// are consumed into the name, with '>>' closing two levels. Otherwise the
						// '<' is not part of a name and name is cleared.
						if (!colonFound && prevTok != null && prevTok.kind == ID)
						{
							name = prevTok;
							int[] kinds = new int[]{GREATERTHAN, COLON, SEMICOLON, SHIFTRIGHT, LCURLYBRACE};
							Token found = lookAheadToTokenKind(kinds);
							if (found != null && (found.kind == GREATERTHAN || found.kind == SHIFTRIGHT))
							{
								java.lang.StringBuffer report = new java.lang.StringBuffer();
								report.append((System.Object) name);
								appendTokenImage(report, prevTok, curTok);
								int lvl = 1;
								while (lvl > 0)
								{
									prevTok = curTok;
									curTok = getNextToken();
									appendTokenImage(report, prevTok, curTok);
									switch (curTok.kind)
									{
										
										case LESSTHAN: 
											lvl++;
											break;
										
										case GREATERTHAN: 
											lvl--;
											break;
										
										case SHIFTRIGHT: 
											lvl -= 2;
											break;
										
										case EOF: 
											return null;
										}
								}
								bestName = report.ToString();
							}
							else
							{
								name = null;
							}
						}
						break;
					
					case SEMICOLON: 
					case LCURLYBRACE: 
						if (name == null && prevTok != null && prevTok.kind == ID)
						{
							name = prevTok;
						}
						if (bestName == null && name != null)
						{
							bestName = name.image;
						}
						CPPClassDecl result = null;
						// A named type already known as an inner scope of parent is reused, so a
						// forward declaration and its later definition share one declaration.
						if (bestName != null)
						{
							// we have the name - lets see if we've already seen it
							// if so - we should check for delayed declaration parsing
							IScope scp = parent.getInnerScopeNamed(bestName, INDEX_TYPE);
							result = (CPPClassDecl) scp;
						}
						else
						{
							// A type with no name is flagged anonymous and given a generated name
							// such as class0.
							flags |= ANONYMOUS_DECL;
							bestName = getUniqueName(start.kind);
						}
						if (result == null)
						{
							if (bestName != null || curTok.kind == LCURLYBRACE)
							{
								Token tmpTok = (name == null)?start:name;
								// A new type seen without a body gets DELAYED_DECL, and its first
								// end is its name token. Example: 'class Foo;' at public
								// visibility gets PUBLIC_VIS | SPEC_CLASS | DELAYED_DECL.
								result = openClassScope(parent, bestName, tmpTok, visibility.getVisibility() | ((curTok.kind != LCURLYBRACE)?flags | DELAYED_DECL:flags), (ICPPFile) getCurrentFile());
								result.setEnd(tmpTok);
							}
						}
						else
						{
							// a definition of a class we have seen before updates its start
							bool isDefinition = curTok.kind == LCURLYBRACE;
							if (isDefinition || (result.getFlags() & DELAYED_DECL) == DELAYED_DECL)
							{
								result.setStart((name == null)?start:name);
								if (isDefinition)
									result.setFlags(result.getFlags() & ~ DELAYED_DECL);
							}
							else
								return result;
						}
						
						if (result != null)
						{
							if (curTok.kind == LCURLYBRACE)
							{
								// we need to push on the scope manager
								getBlockManager().push(curTok, true);
								try
								{
									// process anything inside until we hit the matching RCURLYBRACE
									if (processUntil(RCURLYBRACE, result, curVis))
									{
										if (getToken(1).kind != RCURLYBRACE)
										{
											warnError("ProcessUntil RCURLYBRACE failed!!", curTok);
										}
										skipToMatching(LCURLYBRACE, true);
										result.setEnd(getToken(0));
									}
								}
								finally
								{
									closeIfCurrent(result);
								}
							}
							else
							{
								closeIfCurrent(result);
							}
						}
						// Declarators after the closing brace, and the ';', stay in the stream for
						// the caller.
						return result;
					}
			}
		}

		private CPPTypeDecl[] parseTypedef(IScope scope, Token start, ITypeDecl decl, DeclVisibility visibility)
		{
			// Reads the typedef names that follow a parsed class or enum body, consuming through
			// the ';'. A run of IDs and '::' builds each name in report, while name keeps the
			// first identifier of the declarator as its start token.
			System.Collections.ArrayList arr = new System.Collections.ArrayList();
			java.lang.StringBuffer report = new java.lang.StringBuffer();
			if (decl != null)
			{
				bool done = false;
				Token name = null;
				Token curTok = null;
				Token prevTok = null;
				while (!done)
				{
					prevTok = curTok;
					curTok = getNextToken();
					switch (curTok.kind)
					{
						
						case EOF: 
							done = true;
							continue;
						
						case ID: 
							if (name == null)
							{
								name = curTok;
							}
							if (prevTok != null && prevTok.kind == SCOPE)
							{
								report.append(curTok.image);
							}
							else
							{
								report = new java.lang.StringBuffer(curTok.image);
							}
							continue;
						
						case SCOPE: 
							report.append(curTok.image);
							continue;
						
						case SEMICOLON: 
							done = true;
							break;
						
						case COMMA: 
							break;
						
						default: 
							continue;
						
					}
					// use name to represent an id token in the type list
					if (name != null)
					{
						System.String nameString = report.ToString();
						System.String typeName = ((IBaseDecl) decl).getName();
						if (!(nameString.Equals(typeName)))
						{
							if (((((IBaseDecl) decl).getFlags() & ANONYMOUS_DECL) != 0) && decl is CPPTypeDecl)
							{
								((CPPTypeDecl) decl).updateName(nameString);
								arr.Add(decl);
							}
							else
							{
								int decl_flags = (((IBaseDecl) decl).getFlags() & SPEC_MASK) | visibility.getVisibility();
								CPPTypedefDecl st = new CPPTypedefDecl(scope, name, curTok, report.ToString(), decl_flags, decl, getCurrentFile());
								arr.Add(st);
							}
						}
						name = null;
					}
				}
			}
			// An empty array is returned when decl is null or every name found equals the type's
			// name.
			return (CPPTypeDecl[]) arr.ToArray(typeof(CPPTypeDecl));
		}
		
		public virtual CPPTypeDecl[] parseTypedef(Token start, IScope scope, DeclVisibility visibility)
		{
			
			// start is the consumed typedef keyword. Only a class key or enum guessed as a
			// definition with a body is parsed here; forms such as 'typedef int T;' or 'typedef
			// struct S T;' skip to the ';', leave it unconsumed and return null with no
			// declaration made.
			Token next = getNextToken();
			DeclInfoHolder infoHolder = new DeclInfoHolder();
			switch (next.kind)
			{
				
				case STRUCT: 
				case CLASS: 
				case UNION: 
					{
						int kind = guessTypeDeclaration(next, scope, false, infoHolder);
						if (kind == TYPE_DEFINITION)
						{
							IBaseDecl decl = parseClass(next, scope, new DeclVisibility(defaultMemberVisibility(next)), false);
							return parseTypedef(scope, start, decl as ITypeDecl, visibility);
						}
						break;
					}
				
				case ENUM: 
					{
						int kind = guessTypeDeclaration(next, scope, false, infoHolder);
						if (kind == TYPE_DEFINITION)
						{
							CPPEnumDecl decl = parseEnum(next, scope, visibility);
							return parseTypedef(scope, start, (ITypeDecl) decl, visibility);
						}
						break;
					}
				}
			skipToSemicolon(false);
			return null;
		}

		/// <summary> Consumes the specified count of tokens.
		/// 
		/// </summary>
		/// <param name="count">the amount of tokens to eat
		/// </param>
		/// <returns> true if succesful, false if the token stream ends before the count is hit.
		/// 
		/// </returns>
		private bool consumeTokens(int count)
		{
			while (count > 0)
			{
				Token tok = getNextToken();
				if (tok.kind == EOF)
				{
					return false;
				}
				count--;
			}
			return true;
		}
		
		private void  updateVisibility(DeclVisibility visibility, int kind)
		{
			// Changes the shared DeclVisibility in place, so later declarations parsed with the
			// same object, such as the rest of a class body in processUntil, get the new
			// visibility; other kinds leave it unchanged.
			switch (kind)
			{
				
				case PRIVATE: 
					visibility.setVisibility(PRIVATE_VIS);
					break;
				
				case PROTECTED: 
					visibility.setVisibility(PROTECTED_VIS);
					break;
				
				case PUBLIC: 
					visibility.setVisibility(PUBLIC_VIS);
					break;
				}
		}
		
		public virtual bool skipInitialization(bool stopOnRCurly)
		{
			
			return skipInitialization(- 1, stopOnRCurly).result;
		}
		
		public virtual IntegerHolderResult skipInitialization(int lookAhead, bool stopOnRCurly)
		{
			
			// The initializer's first token is read at lookAhead + 1 in peek mode, or as the next
			// token in stream mode.
			Token tok = (lookAhead != - 1)?getToken(++lookAhead):getToken(1);
			// A brace initializer is skipped through its matching brace; in stream mode the '{' is
			// consumed and pushed first, and skipToMatching consumes the closing brace too.
			if (tok.kind == LCURLYBRACE)
			{
				if (lookAhead == - 1)
				{
					getBlockManager().push(tok, false);
					tok = getNextToken();
				}
				return skipToMatching(LCURLYBRACE, true, lookAhead);
			}
			
			// look for the end of the initializer
			int[] kinds = new int[]{COMMA, SEMICOLON};
			return skipToTokenKinds(kinds, false, SKIP_PAREN | SKIP_CURLY | SKIP_TEMPLATE | (!stopOnRCurly?0:SKIP_RCURLY), lookAhead);
		}

		/// <summary>
		/// Same as {@link #skipInitialization(boolean)}, but looks for default parameter
		/// values (shouldn't stop on RCURLY)
		/// </summary>
		public virtual IntegerHolderResult skipDefaultParameterValue(int lookAhead)
		{
			// look for a default argument
			int[] kinds = new int[]{COMMA, RPAREN};
			// Only parentheses nest here, so the ')' that closes the parameter list stops the skip
			// because its '(' was passed before the skip began. Example: in '(int a = g(1, 2), int
			// b)' the skip stops before the ',' after g(1, 2).
			return skipToTokenKinds(kinds, false, SKIP_PAREN, lookAhead);
		}
		
		public virtual bool skipDefaultParameterValue()
		{
			return skipDefaultParameterValue(- 1).result;
		}
		
		/// <summary>
		/// collects image strings of the tokens that comprise the function
		/// definition until the terminating RPAREN.
		/// </summary>
		/// <param name="start"> the first LPAREN token
		/// </param>
		public virtual System.String getFuncArgList(Token start)
		{
			// start is the consumed '('. Tokens are consumed through the matching ')', and the
			// list's text is built without default values: an '=' and its value are skipped, so
			// the next token read is the ',' or ')' after them. On return the ')' is the last
			// consumed token; end of input gives null.
			java.lang.StringBuffer result = new java.lang.StringBuffer();
			int level = 0;
			Token last = null;
			Token next = start;
			while (true)
			{
				switch (next.kind)
				{
					
					case EOF: 
						return null;
					
					case LPAREN: 
						result.append(next.image);
						level++;
						break;
					
					case ASSIGN: 
						// we're reading a default argument - we need to skip it.
						skipDefaultParameterValue();
						break;
					
					case RPAREN: 
						result.append(next.image);
						level--;
						if (level == 0)
						{
							return result.ToString();
						}
						break;
					
					case COMMA: 
						result.append(next.image);
						break;
					
					default: 
						appendTokenImage(result, last, next);
						break;
					}
				last = next;
				next = getNextToken();
			}
		}
		
		public virtual bool isFunctionDefinition(Token startParen, FunctionDefinition info, int lookAhead)
		{
			
			// Only peeks. lookAhead is the index of startParen; the scan finds its matching ')',
			// steps over one 'const' and reports a definition only when '{' follows. Example: 'int
			// f(int) const {' is a definition, while 'Obj o(1, 2);' and a constructor with ': x(0)
			// {' after ')' are not.
			if (startParen.kind != LPAREN)
				return false;
			
			int level = 1;
			for (; ; )
			{
				
				Token curTok = getToken(++lookAhead);
				
				switch (curTok.kind)
				{
					
					case EOF: 
						return false;
					
					case LPAREN: 
						level++;
						break;
					
					case RPAREN: 
						level--;
						if (level == 0)
						{
							// get the first token after the RPAREN
							curTok = getToken(++lookAhead);
							if (curTok.kind == CONST)
							{
								curTok = getToken(++lookAhead);
							}
							if (curTok.kind == LCURLYBRACE)
							{
								// we know this is a valid function definition
								// because we'll have seen a valid installment of ...
								// TYPEID (ARGS) [CONST] { ...
								return true;
							}
							// this is any kind of variable being constructed
							return false;
						}
						break;
					}
			}
		}
		
		public virtual int guessArgListKind(IScope scope, Token startParen, Token prevToken)
		{
			
			// Peeks only; startParen must be the current token at index 0, as in parseDeclaration
			// right after it consumed the '('.
			int result = FUNC_DECL;
			FunctionDefinition info = new FunctionDefinition();
			// check for function definition
			if (isFunctionDefinition(startParen, info, 0))
			{
				return FUNC_DEF;
			}
			
			// Each top-level argument needs an identifier or a constant before its comma, or
			// NO_GUESS is returned; a constant makes the guess VAR_DECL, as for 'Foo f(3);'. An
			// '...' satisfies an argument left open by a comma, and a comma right before ')' gives
			// NO_GUESS.
			int lookAhead = 0;
			int level = 1;
			bool identFound = false;
			bool argExpected = false;
			bool done = false;
			Token curTok = startParen;
			while (!done)
			{
				curTok = getToken(++lookAhead);
				IntegerHolderResult result_obj;
				switch (curTok.kind)
				{
					
					case EOF: 
						return NO_GUESS;
					
					case LPAREN: 
						level++;
						break;
					
					case ASSIGN: 
						result_obj = skipDefaultParameterValue(lookAhead);
						if (result_obj.result)
						{
							lookAhead = result_obj.value;
						}
						else
						{
							return NO_GUESS;
						}
						break;
					
					case ELLIPSIS: 
						if (argExpected)
							argExpected = false;
						break;
					
					case ID: 
						identFound = true;
						argExpected = false;
						break;
					
					case COMMA: 
						if (level == 1)
						{
							if (!identFound)
							{
								return NO_GUESS;
							}
							identFound = false;
							argExpected = true;
						}
						break;
					
					case RPAREN: 
						level--;
						
						// when level reaches 0, we saw the close param on the args list
						if (level == 0)
						{
							if (argExpected)
							{
								return NO_GUESS;
							}
							// After the matching ')', a tail that getFuncFlags cannot read as
							// const, throw, '= 0', an initializer list, ',', ';' or '{' marks a
							// function pointer or similar declarator. Example: in 'int
							// (*fp)(int);' the token after the first ')' is '(', giving FUNC_PTR.
							if (getFuncFlags(lookAhead) == - 1)
							{
								return FUNC_PTR;
							}
							done = true;
						}
						break;
					
					default: 
						if (isConstant(curTok))
						{
							identFound = true;
							argExpected = false;
							result = VAR_DECL;
						}
						break;
					
				}
			}
			return result;
		}
		
		public virtual int getFuncFlags(int lookAhead)
		{
			
			// Reads the tail after a parameter list and returns its flags, or -1 when it is not a
			// function's tail. With lookAhead -1 it consumes the tail, ending with the ',', ';' or
			// '{' that finishes it; otherwise it peeks from lookAhead + 1.
			int flags = 0;
			Token last = null;
			Token next = null;
			bool done = false;
			while (!done)
			{
				last = next;
				next = (lookAhead == - 1)?getNextToken():getToken(++lookAhead);
				switch (next.kind)
				{
					
					case CONST: 
						flags |= FLAG_CONST;
						break;
					
					case ASSIGN:  // trailing '= 0'
						break;
					
					// A ',' or ';' ends a declaration with no body, marked FLAG_PROTOTYPE.
					case COMMA: 
					case SEMICOLON: 
						flags |= FLAG_PROTOTYPE;
						done = true;
						break;
					
					// A '{' starts a body; in stream mode it is consumed and pushed, so the body
					// is then skipped from inside.
					case LCURLYBRACE: 
						// we found a function definition
						done = true;
						if (lookAhead == - 1)
							getBlockManager().push(next, false);
						break;
					
					// A literal right after '=' marks a pure function. Example: 'virtual void f()
					// const = 0;' gives FLAG_CONST | FLAG_PURE | FLAG_PROTOTYPE.
					case INTEGER_LITERAL: 
						if (last != null && last.kind != ASSIGN)
						{
							flags = - 1;
							done = true;
						}
						else
						{
							flags |= FLAG_PURE;
						}
						break;
					
					// A ':' starts a constructor initializer list: tokens are passed until the '{'
					// of the body, which ends the tail like a plain '{'. A '}' before any '{', or
					// end of input, gives -1.
					case COLON:  // constructor initializer list
						int level = 0;
						bool finished = false;
						while (!finished)
						{
							next = (lookAhead == - 1)?getNextToken():getToken(++lookAhead);
							switch (next.kind)
							{
								
								case EOF: 
									flags = - 1;
									finished = done = true;
									break;
								
								case RCURLYBRACE: 
									if (level-- <= 0)
									{
										flags = - 1;
										finished = done = true;
									}
									if (lookAhead == - 1)
										getBlockManager().pop(next);
									break;
								
								case LCURLYBRACE: 
									++level;
									if (lookAhead == - 1)
										getBlockManager().push(next, false);
									finished = done = true;
									break;
								}
						}
						break;
					
					case EOF: 
						flags = - 1;
						done = true;
						break;
					
					// An exception specification 'throw(...)' is passed over whole; in peek mode
					// the index moves to its ')'.
					case THROW: 
						next = (lookAhead == - 1)?getNextToken():getToken(++lookAhead);
						if (next.kind == LPAREN)
						{
							IntegerHolderResult skipResult = skipToMatching(LPAREN, true, lookAhead);
							if (!skipResult.result)
							{
								flags = - 1;
								done = true;
							}
							else if (lookAhead != - 1)
							{
								lookAhead = skipResult.value;
							}
						}
						break;
					
					// Any other token means this is not a function tail.
					default: 
						flags = - 1;
						done = true;
						break;
					
				}
			}
			return flags;
		}
		
		public virtual bool getDeclInfo(Token start, DeclInfo declInfo, int lookAhead)
		{
			// check for specific tokens that we need to record
			Token tok = start;
			Token prev = null;
			if (start.kind == ENUM)
			{
				declInfo.startsWithEnum = true;
			}
			else if (start.kind == CLASS || start.kind == STRUCT || start.kind == UNION)
			{
				declInfo.startsWithClassKey = true;
			}
			int parenCount = 0;
			int bracketCount = 0;
			int flags = 0;
			bool done = false;
			while (!done)
			{
				switch (tok.kind)
				{
					
					case VIRTUAL: 
						flags |= FLAG_VIRTUAL;
						break;
					
					case REGISTER: 
						flags |= FLAG_REGISTER;
						break;
					
					case STATIC: 
						flags |= FLAG_STATIC;
						break;
					
					case EXTERN: 
						flags |= FLAG_EXTERN;
						break;
					
					case MUTABLE: 
						flags |= FLAG_MUTABLE;
						break;
					
					case CONST: 
						flags |= FLAG_CONST;
						break;
					
					case VOLATILE: 
						flags |= FLAG_VOLATILE;
						break;
					
					case AUTO: 
						flags |= FLAG_AUTO;
						break;
					
					case INLINE: 
						flags |= FLAG_INLINE;
						break;
					
					case EXPLICIT: 
						flags |= FLAG_EXPLICIT;
						break;
					
					case LPAREN: 
						if (parenCount == 0)
						{
							declInfo.parenGroupCount++;
						}
						parenCount++;
						break;
					
					case RPAREN: 
						parenCount--;
						break;
					
					case LSQUAREBRACE: 
						bracketCount++;
						break;
					
					case RSQUAREBRACE: 
						bracketCount--;
						break;
					
					case SEMICOLON: 
					case LCURLYBRACE: 
						if (parenCount == 0 && bracketCount == 0)
						{
							done = true;
						}
						break;
					}
				if (!done)
				{
					prev = tok;
					tok = getToken(lookAhead++);
					declInfo.tokens++; // keep a count so that we can gobble them later
					if (tok.kind == EOF)
					{
						return false;
					}
				}
			}
			return true;
		}

		public virtual int parenGroupCount(Token start, ParenGroupInfo info)
		{
			
			// Peeks only, with start at index 0. It measures one or two balanced paren groups: the
			// tokens inside them go to firstGroup and secondGroup, and tokenCount is the index
			// reached, which is how many tokens to consume to pass them.
			if (start.kind != LPAREN)
				return - 1;
			
			int curLookAhead = 0;
			for (int i = 0; i < 2; i++)
			{
				info.parenGroupCount = i + 1;
				int level = 1;
				Token tok = start;
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				while (level > 0 && tok.kind != EOF)
				{
					tok = getToken(++curLookAhead);
					if (tok.kind == LPAREN)
					{
						level++;
					}
					else if (tok.kind == RPAREN)
					{
						level--;
					}
					if (level > 0)
					{
						list.Add(tok);
					}
				}
				// End of input gives -1.
				if (tok.kind == EOF)
				{
					return - 1;
				}
				if (i == 0)
				{
					info.firstGroup = (Token[]) list.ToArray(typeof(Token));
					// check for an LPAREN here - if we don't have one
					// then we really only have one paren group
					tok = getToken(++curLookAhead);
					// When the first group is not followed by '(', secondGroup holds just that
					// next token and the result is 1. Example: for '(x)(5);' with '(' current,
					// firstGroup is {x}, secondGroup {5}, tokenCount 5 and the result 2.
					if (tok.kind != LPAREN)
					{
						info.secondGroup = new Token[]{tok};
						info.tokenCount = curLookAhead;
						return 1;
					}
				}
				else if (i == 1)
				{
					info.secondGroup = (Token[]) list.ToArray(typeof(Token));
				}
			}
			info.tokenCount = curLookAhead;
			return info.parenGroupCount;
		}

		/// <summary>getNameTokenCount
		/// looks ahead from start (which starts with an ID or SCOPE) to collect
		/// the name related tokens, things like namespace::content.
		/// </summary>
		public virtual Token[] getNameTokenCount(Token start, int lookAhead)
		{
			// Collects a run of alternating identifiers and '::' from start, which sits at index
			// lookAhead, stopping at the first break in the alternation. Example: 'Cls::*' gives
			// {Cls, ::}; a start that is neither gives an empty array.
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			Token curTok = start;
			Token prevTok = null;
			while ((curTok.kind == ID || curTok.kind == SCOPE))
			{
				list.Add(curTok);
				prevTok = curTok;
				curTok = getToken(++lookAhead);
				// we're done when an ID isn't followed by a SCOPE or a SCOPE isn't followed by an ID
				if ((prevTok.kind == ID && curTok.kind != SCOPE) || (prevTok.kind == SCOPE && curTok.kind != ID))
				{
					break;
				}
			}
			return (Token[]) list.ToArray(typeof(Token));
		}
		
		/// <summary>
		/// Helper method - looks for function pointer in a context when start is a LPAREN.
		/// Expected form of declaration::= type-specifier* (memberType::*name)(param_list) [const];
		/// </summary>
		
		public virtual bool isFunctionPtr(Token firstParen, int lookAhead, FunctionPointerInfo info)
		{
			
			if (firstParen.kind != LPAREN)
				return false;
			
			// Peeks the form '(' [qualifier '::'] '*' [name] ')' '(' params ')' [const], with
			// firstParen at index lookAhead. Example: for 'int (*fp)(int);' with '(' at 0, name is
			// fp, params holds '(', 'int', ')' and tokenCount is 6, the tokens after the first '('
			// through the last ')'.
			int orig = lookAhead;
			Token tok = null;
			
			// get the token after the left paren.
			tok = getToken(++lookAhead);
			// if this is an ID or SCOPE then we're looking at 'memberType::*name.
			if (tok.kind == ID || tok.kind == SCOPE)
			{
				info.memberType = getNameTokenCount(tok, lookAhead);
				// Moves past the qualifier tokens so the index lands on the expected '*'; in
				// '(Cls::*mp)' the qualifier has two tokens and the index goes from 1 to 3.
				lookAhead += info.memberType.Length;
			}
			tok = getToken(lookAhead);
			if (tok.kind != STAR)
			{
				// we're not looking at a function pointer
				return false;
			}
			tok = getToken(++lookAhead);
			if (tok.kind == ID)
			{
				// we're looking at 'name' in (*name)
				info.name = tok;
				tok = getToken(++lookAhead);
			}
			if (tok.kind != RPAREN)
			{
				return false;
			}
			tok = getToken(++lookAhead);
			if (tok.kind != LPAREN)
			{
				return false;
			}
			int level = 1;
			System.Collections.ArrayList tokList = new System.Collections.ArrayList();
			tokList.Add(tok);
			while (level > 0 && tok.kind != EOF)
			{
				tok = getToken(++lookAhead);
				if (tok.kind == LPAREN)
				{
					level++;
				}
				else if (tok.kind == RPAREN)
				{
					level--;
				}
				if (tok.kind != EOF)
				{
					tokList.Add(tok);
				}
			}
			if (tok.kind == EOF)
			{
				return false;
			}
			
			// look for the final const
			tok = getToken(lookAhead + 1);
			// A trailing const is counted into tokenCount, so consuming tokenCount tokens passes
			// it as well.
			if (tok.kind == CONST)
			{
				lookAhead++;
				info.isConst = true;
			}
			info.@params = (Token[]) tokList.ToArray(typeof(Token));
			
			// save the token count so we can pass over it.
			info.tokenCount = lookAhead - orig;
			return true;
		}
		
		/// <summary> test the flag for indexing as a function
		/// </summary>
		/// <returns>true if this look like a function decl or definition
		/// 
		/// </returns>
		public virtual bool flagsHintFunction(int flags)
		{
			return (((flags & FLAG_INLINE) != 0) || ((flags & FLAG_EXPLICIT) != 0) || ((flags & FLAG_VIRTUAL) != 0));
		}
		/// <summary> test the flag for indexing as a variable, it overrides a
		/// function index if true
		/// </summary>
		/// <returns>true if this look like a variable declaration
		/// 
		/// </returns>
		public virtual bool flagsHintVariable(int flags)
		{
			return (((flags & FLAG_VOLATILE) != 0) || ((flags & FLAG_AUTO) != 0) || ((flags & FLAG_MUTABLE) != 0));
		}

		private IBaseDecl functionFound(IScope scope, DeclVisibility visibility, Token tok, Token IdToken, System.String funcName, int flags)
		{
			// tok is the consumed '(' and IdToken the name token. getFuncArgList and getFuncFlags
			// consume the parameter list and the tail; if the tail is not a function's, null is
			// returned with those tokens already consumed.
			java.lang.StringBuffer signature = new java.lang.StringBuffer();
			// this takes care of the param list
			signature.append(getFuncArgList(tok));
			// get the rest of the signature
			int bitFlags = getFuncFlags(- 1);
			if (bitFlags < 0)
			{
				return null;
			}
			
			if ((bitFlags & FLAG_CONST) == FLAG_CONST)
			{
				signature.append(" const");
			}
			// ' =0' is added only when the virtual specifier was seen too.
			if (((flags & FLAG_VIRTUAL) != 0) && ((bitFlags & FLAG_PURE) != 0))
			{
				signature.append(" =0");
			}
			if (((flags & FLAG_EXPLICIT) == FLAG_EXPLICIT))
			{
				signature.append(" [explicit]");
			}
			
			// Figure out the function kind - this only takes
			// care of constructors and destructors, not operator functions
			if ((flags & FLAG_OPERATOR) == 0)
			{
				if (scope.getScopeType() == CLASS_SCOPE_TYPE)
				{
					System.String typeName = ((IBaseDecl) scope).getName();
					if (funcName[0] == '~' && funcName.Length > 1 && typeName.Equals(funcName.Substring(1)))
					{
						bitFlags |= FLAG_DESTRUCTOR;
					}
					else if (typeName.Equals(funcName))
					{
						bitFlags |= FLAG_CONSTRUCTOR;
					}
					else
					{
						bitFlags |= FLAG_FUNCTION;
					}
				}
				else
				{
					bitFlags |= FLAG_FUNCTION;
				}
			}
			// fold in the visibility of the declaration
			bitFlags |= visibility.getVisibility();
			// fold in the remaining flags
			bitFlags |= (flags & ~ FLAG_CONST);
			
			CPPFunctionDecl decl = new CPPFunctionDecl(scope, funcName, IdToken, bitFlags, (ICPPFile) getCurrentFile());
			decl.setSignature(signature.ToString());
			// a function with a body has its body skipped
			if ((bitFlags & FLAG_PROTOTYPE) == 0)
			{
				decl.setBodyStart(getToken(0));
				if (skipFunctionBody(decl))
				{
					decl.setEnd(getToken(0));
				}
			}
			return decl;
		}

		private IBaseDecl variableFound(IScope scope, DeclVisibility visibility, Token IdToken, System.String varName, int flags, ITypeDecl prevTypeDecl)
		{
			// A variable gets FLAG_MEMBER_VAR, the current visibility and its specifier flags; a
			// type is recorded only when a parsed class or enum comes before it.
			CPPMemberDecl memberDecl = new CPPMemberDecl(scope, varName, IdToken, FLAG_MEMBER_VAR | visibility.getVisibility() | flags, (ICPPFile) getCurrentFile());
			if (prevTypeDecl != null)
			{
				memberDecl.setType(prevTypeDecl);
			}
			return memberDecl;
		}
		
		/// <summary> Parses a declaration being in the lookAhead stream and places the 
		/// declarations into the scope manager.
		/// LL(2++) parsing here, simple declarations:
		/// "const int i, j, k;"
		/// "int (* foo)(int);"
		/// imply the need to match parens until the match and then start reading
		/// out the IDs (if there are any).
		/// 
		/// </summary>
		/// <param name="start">token to lookfrom
		/// </param>
		
		public virtual IBaseDecl[] parseDeclaration(Token start, IScope scope, DeclVisibility visibility, ITypeDecl prevTypeDecl)
		{
			
			// identifierList holds the earlier words of the declaration, text the name being
			// built, prevName the token that names it, and suffix any template arguments or array
			// dimensions after that name.
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			Token prevTok = null;
			Token prevName = null;
			Token curTok = start;
			int flags = 0;
			System.Collections.ArrayList identifierList = new System.Collections.ArrayList();
			java.lang.StringBuffer text = new java.lang.StringBuffer();
			java.lang.StringBuffer suffix = new java.lang.StringBuffer();
			bool done = false;
			// With no start token, the next token is consumed as the first one.
			if (start == null)
			{
				curTok = start = getNextToken();
			}
			while (!done)
			{
				switch (curTok.kind)
				{
					
					case LCURLYBRACE: 
						warnError("Unexpected token - LCURLYBRACE - Investigate", curTok);
						done = true;
						continue;
					
					case SEMICOLON: 
					case COMMA: 
					case ASSIGN: 
						{
							IBaseDecl decl = null;
							// A variable needs a name and some type before it, either an earlier
							// word or a parsed type. Example: 'int a, b;' makes a at ',' with
							// identifierList {int}; then b arrives while text is still 'a', so 'a'
							// moves into identifierList and b is made at ';'.
							if (prevName != null && (identifierList.Count > 0 || prevTypeDecl != null))
							{
								decl = variableFound(scope, visibility, prevName, text.ToString(), flags, prevTypeDecl);
								list.Add(decl);
								prevName = null;
								identifierList.Clear();
							}
							if (curTok.kind == SEMICOLON)
							{
								if (decl != null)
								{
									decl.setEnd(curTok);
								}
								done = true;
								continue;
							}
							// The initializer is skipped up to its ',' or ';': a ';' is consumed
							// and ends the declaration, a ',' is consumed so the next declarator
							// follows.
							if (curTok.kind == ASSIGN)
							{
								// lets skip the initialization
								if (skipInitialization(false))
								{
									if (getToken(1).kind == SEMICOLON)
									{
										curTok = getNextToken();
										if (decl != null)
										{
											decl.setEnd(curTok);
										}
										done = true;
										continue;
									}
									if (getToken(1).kind == COMMA)
									{
										curTok = getNextToken(); // eat the comma
									}
								}
								else
								{
									warnError("Skipping initialization failed", curTok);
									done = true;
									continue;
								}
							}
							break;
						}
					
					case RCURLYBRACE: 
						// pop the brace that we just saw.
						getBlockManager().pop(curTok);
						done = true;
						continue;
					
					case EOF: 
						done = true;
						continue;
					
					case COLON: 
						// In a class, ':' starts a bit-field width, which is passed up to the ';';
						// that ';' is left for the next pass to make the variable, as in 'int x :
						// 3;'. When the word before ':' is a primitive type, as in 'unsigned :
						// 4;', no variable is made.
						if (scope.isClassScope())
						{
							if (prevName == prevTok && isPrimitiveType(prevTok.image))
							{
								prevName = null;
							}
							// skip to the end of the declaration
							for (Token next = getToken(1); next.kind != SEMICOLON && next.kind != EOF; next = getToken(1))
							{
								next = getNextToken();
								if (next.kind == RCURLYBRACE)
								{
									getBlockManager().pop(next);
								}
								else if (next.kind == LCURLYBRACE)
								{
									getBlockManager().push(next, false);
								}
							}
						}
						break;
					
					case LPAREN: 
						{
							int whichdecl = NO_GUESS;
							// A '(' after a name is sorted by guessArgListKind.
							if (prevName != null && text.length() > 0)
							{
								whichdecl = guessArgListKind(scope, curTok, prevTok);
								switch (whichdecl)
								{
									
									case FUNC_DECL: 
									case FUNC_DEF: 
										{
											// Template arguments kept in suffix become part of a
											// function name, as in 'f<int>'.
											System.String fn_name = text.ToString() + suffix.ToString();
											IBaseDecl funcDecl = functionFound(scope, visibility, curTok, prevName, fn_name, flags);
											prevName = null;
											if (funcDecl != null)
											{
												list.Add(funcDecl);
												// a prototype may be followed by more declarators
												if ((funcDecl.getFlags() & FLAG_PROTOTYPE) != 0)
												{
													if (getToken(0).kind == SEMICOLON)
													{
														funcDecl.setEnd(getToken(0));
														done = true;
														continue;
													}
												}
												else
												{
													done = true;
													continue;
												}
											}
											else
											{
												warnError("Error grabbing function", curTok);
											}
											break;
										}
									
									case VAR_DECL: 
										{
											// A constructor-style variable such as 'Foo f(3);' is
											// recorded, and its argument tokens are then passed
											// over as ordinary tokens.
											IBaseDecl varDecl = variableFound(scope, visibility, prevName, text.ToString(), flags, prevTypeDecl);
											list.Add(varDecl);
											prevName = null;
											identifierList.Clear();
											break;
										}
									
									case FUNC_PTR: 
										{
											FunctionPointerInfo info = new FunctionPointerInfo();
											// A function or member pointer with no name gets one
											// from the matching counter; the declaration starts at
											// the name, or at the '(', and after consumeTokens
											// passes the whole declarator it ends at the last
											// token consumed.
											if (isFunctionPtr(curTok, 0, info))
											{
												System.String name = info.name == null?(info.memberType != null?getUniqueMemberPtrID():getUniqueFuncPtrID()):info.name.image;
												Token tok = info.name == null?curTok:info.name;
												Token end = info.@params[info.@params.Length - 1];
												CPPFuncPtrDecl func = new CPPFuncPtrDecl(scope, tok, end, name, 0, getCurrentFile());
												list.Add(func);
												consumeTokens(info.tokenCount);
												func.setEnd(getToken(0));
												prevName = null;
											}
											else
											{
												ParenGroupInfo groupInfo = new ParenGroupInfo();
												// Two paren groups whose first holds only an
												// identifier, as in 'int (x)(5);', declare variable
												// x with no type attached.
												if ((parenGroupCount(curTok, groupInfo) == 2) && (groupInfo.firstGroup.Length == 1) && groupInfo.firstGroup[0].kind == ID)
												{
													IBaseDecl groupDecl = variableFound(scope, visibility, groupInfo.firstGroup[0], groupInfo.firstGroup[0].image, flags, null);
													list.Add(groupDecl);
													consumeTokens(groupInfo.tokenCount);
													groupDecl.setEnd(getToken(0));
													prevName = null;
												}
												else
												{
													warnError("Unprocessed LPAREN - GUESS WAS: " + ARG_LIST_GUESS_IMAGE[whichdecl], curTok);
													skipToMatching(LPAREN, true);
												}
											}
											break;
										}
								}
							}
							else
							{
								warnError("Unexpected LPARENTHESIS - No prevId: ", curTok);
								// skip out of the paren group (if any)
								skipToMatching(LPAREN, true);
							}
							break;
						}
					
					case VIRTUAL: 
						flags |= FLAG_VIRTUAL;
						break;
					
					case REGISTER: 
						flags |= FLAG_REGISTER;
						break;
					
					case STATIC: 
						flags |= FLAG_STATIC;
						break;
					
					case EXTERN: 
						flags |= FLAG_EXTERN;
						break;
					
					case MUTABLE: 
						flags |= FLAG_MUTABLE;
						break;
					
					case CONST: 
						flags |= FLAG_CONST;
						break;
					
					case VOLATILE: 
						flags |= FLAG_VOLATILE;
						break;
					
					case AUTO: 
						flags |= FLAG_AUTO;
						break;
					
					case INLINE: 
						flags |= FLAG_INLINE;
						break;
					
					case EXPLICIT: 
						flags |= FLAG_EXPLICIT;
						break;
					
					case LESSTHAN: 
						// collect the template arguments following a name
						if (prevTok != null && prevTok.kind == ID)
						{
							int level = 1;
							suffix = new java.lang.StringBuffer();
							suffix.append(curTok.image);
							do
							{
								prevTok = curTok;
								curTok = getNextToken();
								if (curTok.kind != EOF)
								{
									appendTokenImage(suffix, prevTok, curTok);
								}
								if (curTok.kind == LESSTHAN)
								{
									level++;
								}
								else if (curTok.kind == GREATERTHAN)
								{
									level--;
								}
							}
							while (level > 0 && curTok.kind != EOF);
						}
						break;
					
					case LSQUAREBRACE: 
						// collect the array dimensions following a name
						if (prevTok != null && prevTok.kind == ID)
						{
							int level = 1;
							suffix = new java.lang.StringBuffer();
							suffix.append(curTok.image);
							do
							{
								prevTok = curTok;
								curTok = getNextToken();
								if (curTok.kind != EOF)
								{
									appendTokenImage(suffix, prevTok, curTok);
								}
								if (curTok.kind == LSQUAREBRACE)
								{
									level++;
								}
								if (curTok.kind == RSQUAREBRACE)
								{
									level--;
								}
							}
							while ((level > 0 && curTok.kind != EOF) || (level == 0 && getToken(1).kind == LSQUAREBRACE));
						}
						break;
					
					case SCOPE: 
						if (prevTok != null && (prevTok.kind == ID || prevTok.kind == GREATERTHAN))
						{
							// Qualified names are joined into text, and each joined token's column
							// is moved back by the text length so far, so the name token ends up
							// with the column where the whole name begins. Example: in 'Foo::bar'
							// starting at column 1, '::' at 4 becomes 1 and 'bar' at 6 becomes 1.
							curTok.beginColumn -= text.length();
							text.append(curTok.image);
						}
						break;
					
					case ID:  // Found a something? 
						suffix = new java.lang.StringBuffer();
						prevName = curTok;
						// An identifier after '::' or '~' extends the name; otherwise the name so
						// far becomes an earlier word and a new name begins.
						if (prevTok != null && (prevTok.kind == SCOPE || prevTok.kind == TILDE))
						{
							curTok.beginColumn -= text.length();
							text.append(curTok.image);
						}
						else if (text.length() > 0)
						{
							identifierList.Add(text.ToString());
							text = new java.lang.StringBuffer(curTok.image);
						}
						else
						{
							curTok.beginColumn -= text.length();
							text.append(curTok.image);
						}
						break;
					
					case OPERATOR: 
						{
							// For an operator the name runs from 'operator' to the token before
							// the next '(', giving 'operator==', or 'operator()' by first taking
							// the '(' right after the keyword. A type word before it is dropped
							// from text, and end of input returns null even when declarations were
							// found.
							flags |= FLAG_OPERATOR;
							if (prevTok != null && prevTok.kind == SCOPE)
							{
								appendTokenImage(text, prevTok, curTok);
							}
							else
							{
								prevName = curTok;
								text = new java.lang.StringBuffer(curTok.image);
							}
							Token next = getToken(1);
							if (next.kind == LPAREN)
							{
								prevTok = curTok;
								curTok = getNextToken();
								appendTokenImage(text, prevTok, curTok);
							}
							bool parseStop = false;
							while (!parseStop)
							{
								next = getToken(1);
								switch (next.kind)
								{
									
									case EOF: 
										return null;
									
									case LPAREN: 
										parseStop = true;
										break;
									
									default: 
										prevTok = curTok;
										curTok = getNextToken();
										appendTokenImage(text, prevTok, curTok);
										break;
									
								}
							}
							break;
						}
					
					case TILDE: 
						// A '~' not after '::' starts a destructor name, to which the next
						// identifier is added, as in '~Foo'.
						if (prevTok != null && prevTok.kind == SCOPE)
						{
							curTok.beginColumn -= text.length();
							text.append(curTok.image);
						}
						else
						{
							prevName = curTok;
							if (text.length() > 0)
							{
								identifierList.Add(text.ToString());
								text = new java.lang.StringBuffer(curTok.image);
							}
							else
							{
								text.append(curTok.image);
							}
						}
						break;
					
					default: // all other possibilities are ignored.
						// Statement keywords end the scan; other tokens, such as '*', '&', type
						// keywords and literals, are passed over.
						if (isNonTypeDeclToken(curTok))
						{
							// exit the loop for the confirmed tokens.
							done = true;
							continue;
						}
						// otherwise, one of the type tokens was found - consume and continue
						break;
					
				}
				// set up the previous token
				prevTok = curTok;
				// stop checking in a non global scope when the next
				// RCURLY comes up.
				if (!scope.isGlobalScope())
				{
					// Peeking for '}' keeps a member with no ';' from running into the closing
					// brace of its scope; the brace is popped but left in the stream for
					// processUntil to see.
					curTok = getToken(1);
					if (curTok.kind == RCURLYBRACE)
					{
						// we have to pop it off the block manager
						getBlockManager().pop(curTok);
						done = true;
						break;
					}
				}
				// get the next piece off of the stream.
				curTok = getNextToken();
			}
			// make sure that we return null if there isn't something to return
			if (list.Count > 0)
			{
				return (IBaseDecl[]) list.ToArray(typeof(IBaseDecl));
			}
			return null;
		}
		
		/// <summary> processUntil
		/// Processes declaration sequences until a token of the given kind
		/// is the next one in the stream.
		/// </summary>
		/// <returns> false if the end of the stream is hit first
		/// </returns>
		/// <exception cref="ParseException">
		/// </exception>
		public virtual bool processUntil(int kind, IScope scope, DeclVisibility visibility)
		{
			
			// Each pass runs one declarationSeq into scope with the shared visibility, and its
			// return value is not checked; the closing token itself is never consumed here.
			while (true)
			{
				Token tok = getToken(1);
				if (tok.kind == kind)
				{
					return true;
				}
				else if (tok.kind == EOF)
				{
					return false;
				}
				declarationSeq(scope, visibility);
			}
		}
		
		public virtual bool isTypeDeclToken(Token tok)
		{
			
			switch (tok.kind)
			{
				
				case STRUCT: 
					
				case CLASS: 
					
				case UNION: 
					
				case ENUM: 
					
				case TYPEDEF: 
					
				case TEMPLATE: 
					return true;
				}
			return false;
		}
		
		public virtual bool isNonTypeDeclToken(Token tok)
		{
			
			// Statement keywords and catch mark code that is not a declaration; parseDeclaration
			// stops when it meets one.
			switch (tok.kind)
			{
				
				case FOR: 
					
				case WHILE: 
					
				case IF: 
					
				case ELSE: 
					
				case DO: 
					
				case RETURN: 
					
				case SWITCH: 
					
				case CASE: 
					
				case BREAK: 
					
				case CONTINUE: 
					
				case NON_DECL_STATEMENT: 
					
				case CATCH: 
					return true;
				}
			return false;
		}
		
		/// <summary> translationUnit
		/// this is defined by the C++ grammar as declarationSeq*
		/// This is the main entry point for the parser.
		/// </summary>
		public override bool translationUnit()
		{
			// Parses a single declaration into the current scope with a fresh public visibility
			// and returns whether parsing may go on.
			return declarationSeq(getCurScope(), new DeclVisibility(PUBLIC_VIS));
		}
		
		/// <summary> declarationSeq
		/// Parses the next declaration from the stream into the given scope.
		/// </summary>
		/// <exception cref="ParseException">
		/// </exception>
		public virtual bool declarationSeq(IScope scope, DeclVisibility visibility)
		{
			// Consumes one token and dispatches on it; a token no case handles becomes the start
			// of parseDeclaration.
			Token tok = getNextToken();
			bool handled = true;
			switch (tok.kind)
			{
				
				case NAMESPACE: 
					parseNamespace(tok, scope);
					break;
				
				case USING: 
					// Using directives and declarations, like friend declarations below, are
					// skipped through their ';' with nothing recorded.
					skipToSemicolon(true);
					break;
				
				case TYPEDEF: 
					parseTypedef(tok, scope, visibility);
					// A typedef that was not parsed stops before its ';', which is consumed here.
					if (getToken(0).kind != SEMICOLON && !halt())
					{
						skipToSemicolon(true);
					}
					break;
				
				case EXPORT: 
					if (getToken(1).kind == TEMPLATE)
					{
						tok = getNextToken();
						parseTemplate(tok, scope, visibility);
					}
					break;
				
				case TEMPLATE: 
					parseTemplate(tok, scope, visibility);
					break;
				
				case STRUCT: 
				case UNION: 
				case CLASS: 
					{
						IBaseDecl cls = parseClass(tok, scope, visibility, false);
						// Declarators after a class body, as in 'struct S {...} a, b;', are parsed
						// with the type attached, which also consumes the ';' after the body; a
						// delayed class already had its ';' consumed by parseClass.
						if (cls != null && !cls.hasFlag(DELAYED_DECL))
						{
							parseDeclaration(null, scope, visibility, cls as ITypeDecl);
						}
						break;
					}
				
				case ENUM: 
					{
						CPPEnumDecl enumDecl = parseEnum(tok, scope, visibility);
						if (enumDecl != null && !enumDecl.hasFlag(DELAYED_DECL))
						{
							parseDeclaration(null, scope, visibility, (ITypeDecl) enumDecl);
						}
						break;
					}
				
				case FRIEND: 
					skipToSemicolon(true);
					break;
				
				case PUBLIC: 
				case PROTECTED: 
				case PRIVATE: 
					// An access specifier counts only when followed by ':'; it changes the
					// visibility shared with the caller and is reported through
					// VisibilitySpecifierFound.
					if (getToken(1).kind == COLON)
					{
						Token end = getNextToken();
						updateVisibility(visibility, tok.kind);
						VisibilitySpecifierFound(scope, tok, end);
					}
					break;
				
				// A closing brace in a nested scope returns at once; at global scope it is popped
				// and ignored.
				case RCURLYBRACE: 
					getBlockManager().pop(tok);
					if (!scope.isGlobalScope())
					{
						return true;
					}
					break;
				
				case SEMICOLON: 
					break;
				
				case EXTERN: 
					// A false result from parseExternLinkage sends the extern token on to
					// parseDeclaration as a specifier.
					handled = parseExternLinkage(tok, scope);
					break;
				
				default: 
					handled = false;
					break;
			}
			if (!handled)
			{
				// On failure the parser resynchronises by skipping, without consuming, to the next
				// ';' outside parentheses and braces, and in a nested scope also to a '}'; the
				// next call then reads that token.
				if (parseDeclaration(tok, scope, visibility, null) == null && !halt())
				{
					warnError("Declaration could not be parsed correctly", tok);
					if (getToken(0).kind != SEMICOLON)
					{
						if (scope.isGlobalScope())
						{
							skipToTokenKinds(new int[]{SEMICOLON}, false, SKIP_PAREN | SKIP_CURLY);
						}
						else
						{
							skipToTokenKinds(new int[]{SEMICOLON, RCURLYBRACE}, false, SKIP_PAREN | SKIP_CURLY);
						}
					}
				}
			}
			return !halt(true);
		}
		
		/// <summary>
		/// Hook called with the access keyword and its ':'; it does nothing here.
		/// </summary>
		public virtual void VisibilitySpecifierFound(IScope scope, Token start, Token end)
		{
		}
		
		private bool isNumber(System.String str)
		{
			// False for null and for any character that is not a digit.
			if (str == null)
			{
				return false;
			}
			for (int i = 0; i < str.Length; i++)
			{
				if (!System.Char.IsDigit(str[i]))
				{
					return false;
				}
			}
			return true;
		}
		
		public override void handleComment(System.String str, Token tok, int commentType, bool firstTokenOnLine)
		{
			storeCommentDeclarations(tok, commentType, firstTokenOnLine);
		}
		
		private void storeCommentDeclarations(Token tok, int commentType, bool firstTokenOnLine)
		{
			// Multi-line comments become declarations only when they span more than one line, but
			// every one is passed to the block manager's commentIgnore.
			if (commentType == COMMENT_MULTI_LINE)
			{
				// only comments spanning several lines are recorded
				if (tok.beginLine >= 0 && tok.endLine >= 0 && tok.endLine - tok.beginLine > 0)
				{
					new CPPCommentDecl(getHiddenDeclarationsScope(), tok, getCurrentFile(), commentType);
				}
				getBlockManager().commentIgnore(tok);
			}
			else if (commentType == COMMENT_LINE)
			{
				// A line comment that starts its line joins a line-comment declaration ending on
				// the line above, so consecutive '//' lines form one block; otherwise it starts a
				// new one, and a line comment after code on its line is not recorded.
				if (firstTokenOnLine)
				{
					// extend a line comment block from the previous line
					CPPCommentDecl previous = getCurrentLineCommentDecl(tok.beginLine - 1);
					if (previous != null)
					{
						previous.setEnd(tok);
					}
					else
					{
						new CPPCommentDecl(getHiddenDeclarationsScope(), tok, getCurrentFile(), commentType);
					}
				}
			}
			else if (commentType == COMMENT_LINE_END)
			{
				// These comments only extend a line-comment declaration that already ends on their
				// own line.
				CPPCommentDecl current = getCurrentLineCommentDecl(tok.beginLine);
				if (current != null)
				{
					current.setEnd(tok);
				}
			}
		}
		
		private CPPCommentDecl getCurrentLineCommentDecl(int endingLine)
		{
			IScope hidden = getHiddenDeclarationsScope();
			int count = hidden.getDeclarationCount();
			for (int i = count - 1; i >= 0; i--)
			{
				IBaseDecl decl = hidden.getDeclaration(i);
				if (decl.getEndLine() < endingLine)
				{
					return null;
				}
				if (decl is CPPCommentDecl)
				{
					CPPCommentDecl comment = (CPPCommentDecl) decl;
					if (comment.getCommentType() != COMMENT_LINE)
					{
						return null;
					}
					return comment;
				}
			}
			return null;
		}
		
		public override void handlePreprocessor(int kind, IPreprocessorTokens tokenizer)
		{
			// Hidden declarations are recorded only when IGNORE_HIDDEN_DECLS is clear; the base
			// handler runs in every case, after them.
			if ((parserFlags & IGNORE_HIDDEN_DECLS) == 0)
			{
				switch (kind)
				{
					
					case PP_ELIF: 
					case PP_ELSE: 
					case PP_ENDIF: 
						{
							// record the conditional block that ends here
							ConditionalStackEntry entry = conditionalStack.peek();
							if (entry != null)
							{
								Token start = tokenizer.getStart();
								Token end = new Token();
								end.kind = start.kind;
								end.beginLine = start.beginLine;
								end.endLine = start.endLine - 1;
								end.beginColumn = start.beginColumn;
								end.endColumn = - 1;
								end.image = start.image;
								end.next = start.next;
								new CPPPreprocessorDecl(getHiddenDeclarationsScope(), entry.getStartingToken(), end, entry.isCollapsible(), getCurrentFile());
							}
							break;
						}
					
					case PP_PRAGMA: 
						if (isCustomFoldPragma(tokenizer))
						{
							CustomRegionStackEntry region = customRegionStack.handlePragma(tokenizer);
							if (region != null)
							{
								new CPPPreprocessorDecl(getHiddenDeclarationsScope(), region.getStartToken(), region.getEndToken(), true, getCurrentFile());
							}
						}
						break;
				}
			}
			base.handlePreprocessor(kind, tokenizer);
		}
		
		public override void unhandledPreprocessor(int kind, IPreprocessorTokens tokenizer)
		{
			warnError("Unhandled preprocessor directive", tokenizer.getStart());
		}
		
		public virtual bool isCustomFoldPragma(IPreprocessorTokens tokenizer)
		{
			Token tok = tokenizer.getNextToken();
			tokenizer.reset();
			if (tok != null)
			{
				if (System.String.CompareOrdinal(tok.image, "region") == 0 || System.String.CompareOrdinal(tok.image, "end_region") == 0)
				{
					return true;
				}
			}
			return false;
		}

		public virtual bool isTypeName(Token tok)
		{		
			return isTypeName(tok.image);
		}

		public virtual bool isTypeName(System.String str)
		{
			return getSymbolManager().isTypeName(str);
		}
		
		// forward to the scope manager
		public virtual CPPClassDecl openClassScope(IScope scope, System.String name, Token start, int flags, ICPPFile file)
		{
			return getSymbolManager().openClassScope(scope, name, start, flags, file);
		}
		
		// forward to the scope manager
		public virtual CPPNamespaceDecl openNamespaceScope(IScope scope, System.String name, Token start, ICPPFile file)
		{
			return getSymbolManager().openNamespaceScope(scope, name, start, file);
		}
		
		// forward to the scope manager
		public virtual void  closeScope()
		{
			getSymbolManager().closeScope();
		}
		
		// close the scope if sc is the current scope
		public virtual void  closeIfCurrent(IScope sc)
		{
			// Closing only when sc is the current scope lets callers call this after a body
			// without closing an enclosing scope when sc is not current.
			if (sc == getCurScope())
			{
				closeScope();
			}
		}
		
		// get the current scope
		public virtual IScope getCurScope()
		{
			return getSymbolManager().getCurScope();
		}
		
		// get the global scope
		public virtual IScope getGlobalScope()
		{
			return getSymbolManager().getGlobalScope();
		}
		
		// get the scope containing includes
		public virtual IScope getIncludeScope()
		{
			return getSymbolManager().getIncludeScope();
		}
		
		// get the scope containing todo items
		public virtual IScope getTODOScope()
		{
			return getSymbolManager().getTODOScope();
		}
		
		// get the scope containing defines
		public virtual IScope getDefineScope()
		{
			return getSymbolManager().getMacroScope();
		}
		
		// get the scope containing errors
		public virtual IScope getErrorScope()
		{
			return getSymbolManager().getErrorScope();
		}
		
		// get the scope containing other hidden decls
		public virtual IScope getHiddenDeclarationsScope()
		{
			return getSymbolManager().getHiddenDeclarationsScope();
		}
		
		public static System.String formatL(long l)
		{
			// Uses the default java.text.NumberFormat instance, so digit grouping follows the
			// default locale.
			return java.text.NumberFormat.getInstance().format(l);
		}
		
		private static void memInfo()
		{
			// The first call only allocates the three readings; each later call prints used and
			// total figures next to the stored ones and then stores the new readings.
			if (memory == null)
			{
				memory = new long[3];
			}
			else
			{
				long free = 0L;
				long total = 0L;
				long max = 0L;
				java.lang.StringBuffer report = new java.lang.StringBuffer();
				report.append("Used: ");
				report.append(formatL(memory[1] - memory[0]));
				report.append(':');
				report.append(formatL(total - free));
				report.append(", ");
				report.append("Total: ");
				report.append(formatL(memory[1]));
				report.append(", ");
				report.append(formatL(total));
				memory[0] = free;
				memory[1] = total;
				memory[2] = max;
				@out(report.ToString());
			}
		}
		
		private static System.String[] parseOptions(System.String[] args)
		{
			System.Collections.ArrayList rest = new System.Collections.ArrayList();
			// Options recognised by isOption are matched on their second character: s or S sets
			// symbolTableDump and p or P sets parsePreInclude. Other options and all plain
			// arguments are returned in their order.
			for (int i = 0; i < args.Length; i++)
			{
				System.String arg = args[i];
				if (isOption(arg))
				{
					switch (arg[1])
					{
						
						case 'S': 
						case 's': 
							symbolTableDump = true;
							break;
						
						case 'P': 
						case 'p': 
							parsePreInclude = true;
							break;
						
						default: 
							rest.Add(arg);
							break;
					}
				}
				else
				{
					rest.Add(arg);
				}
			}
			return (System.String[]) rest.ToArray(typeof(System.String));
		}
		
		public static void main(System.String[] args)
		{
			// A single argument beginning with '@' names a response file whose contents replace
			// the arguments; if reading fails the stack trace is printed and the original argument
			// is kept.
			if (args.Length == 1 && args[0][0] == '@')
			{
				System.String responseFile = args[0].Substring(1);
				try
				{
					args = readResponseFile(responseFile);
				}
				catch (java.io.IOException e)
				{
					e.printStackTrace();
				}
			}
			args = parseOptions(args);
			// With no arguments left, each line of standard input is run as a command; otherwise
			// each non-option argument is, with the filtered arguments passed along.
			if (args.Length == 0)
			{
				try
				{
					System.String line;
					java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(java.lang.System.@in));
					while ((line = reader.readLine()) != null)
					{
						handleCommand(line, args);
					}
				}
				catch (java.io.IOException e)
				{
					e.printStackTrace();
				}
			}
			else
			{
				for (int i = 0; i < args.Length; i++)
				{
					System.String arg = args[i];
					if (!isOption(arg))
					{
						handleCommand(arg, args);
					}
				}
			}
		}
	}
}
