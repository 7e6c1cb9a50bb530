//-----------------------------------------------------------------------------
//------- The RecursiveDescent Parser Driver --------------------------------
//-----------------------------------------------------------------------------
// This is the driver class that will call the correct methods to drive the
// parsing, based on the token stream.
//-----------------------------------------------------------------------------
using System;
using System.Text;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using Elrevia.CSharp;

namespace Elrevia.CSharp {
internal partial class Parser {
	/// <summary>
	/// Default identifier text: when the current token is not an identifier but expect() still
	/// recovers into the follow set, identifier_ builds its Unresolved node with this empty text.
	/// </summary>
	const string empty = "";

	/// <summary>
	/// Format text for expect_string's error message, read from the resources on the first failure
	/// and then reused.
	/// </summary>
	private static string strExpectedButGot;

	/// <summary>
	/// Lazily built tables of contextual-keyword strings, each kept with its hash. token_string
	/// turns a match at index i into the code CONTEXTUALIZED_KEYWORD + i, so the token codes the
	/// callers switch on depend on where each string sits in its table.
	/// </summary>
	private static StrHash[] sh1;
	private static StrHash[] sh2;
	private static StrHash[] sh3;
	private static StrHash[] sh4;
	private static StrHash[] sh5;
	private static StrHash[] sh6;
	private static StrHash[] sh7;
	private static StrHash[] sh8;
	private static StrHash[] sh9;
	private static StrHash[] sh10;
	private static StrHash[] sh11;
	private static StrHash[] sh12;
	private static StrHash[] sh13;
	private static StrHash[] sh14;
	private static StrHash[] sh15;
	private static StrHash[] sh16;

	/// <summary>
	/// Parses from the token stream as it already stands, since no Tokens.Init is done here. The
	/// error flag from goal_ is dropped. Afterwards freeNodes gets a new list and the attributes
	/// are cleared, so the next parse starts without leftover state.
	/// </summary>
	internal static Node goal() {
		bool _error = false;
		Node goal__ = goal_(ref _error);
		freeNodes = new ArrayList();
		ClearAttributes();
		return goal__;
	}

	/// <summary>
	/// Wraps the text in parentheses only when it neither starts with "(" nor ends with ")". For
	/// example, "int a, ref b c" becomes "(int a, ref b c)".
	/// </summary>
	internal static FormalParamList parseFormalParamList(string text) {
		if (!text.StartsWith("(") && !text.EndsWith(")")) {
			text = "(" + text + ")";
		}
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		FormalParamList list = formal_parameter_list_(ref decs);
		// Any token left before end of input ('\0') makes the whole result null, so trailing text
		// is rejected rather than ignored.
		if (Tokens.token != '\0') {
			list = null;
		}
		// Resets the shared per-parse state, just as every entry point here does before it
		// returns.
		freeNodes = new ArrayList();
		ClearAttributes();
		return list;
	}

	/// <summary>
	/// Parses text that should hold exactly one identifier. For "a b" the identifier parses, but
	/// "b" is left over, so the result is null.
	/// </summary>
	internal static Node parseIdentifier(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = identifier_(ref decs);
		if (Tokens.token != '\0') {
			n = null;
		}
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	/// <summary>
	/// Parses text as a type, using the same trailing-token check as parseIdentifier.
	/// </summary>
	internal static Node parseType(string text) {
		Tokens.Init(new StringPieces(text));
		// Passed to type_ as is; expression_ is given the same value wherever it is called in this
		// file.
		const int rbp = 1000;
		bool decs = false;
		Node n = type_(rbp, ref decs);
		if (Tokens.token != '\0') {
			n = null;
		}
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	/// <summary>
	/// Like goal(), this parses from the current token stream without initializing it and then
	/// resets the shared state.
	/// </summary>
	internal static Node statement() {
		bool decs = false;
		Node node = statement_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return node;
	}

	internal static FormalParamList formal_parameter_list() {
		bool decs = false;
		FormalParamList node = formal_parameter_list_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return node;
	}

	/// <summary>
	/// Unlike parseType, the remaining tokens are not checked. Text after the first member is left
	/// unread, and the node is returned anyway. The same holds for the other member parsers below.
	/// </summary>
	internal static Node parseClassMember(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = class_member_declaration_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	internal static Node parseClassMembers(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = class_member_declarations_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	internal static Node parseEnumMember(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = enum_member_declaration_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	internal static Node parseEnumMembers(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = enum_member_declarations_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	internal static Node parseInterfaceMember(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = interface_member_declaration_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	internal static Node parseInterfaceMembers(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = interface_member_declarations_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	internal static Node parseStructMember(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = struct_member_declaration_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	internal static Node parseStructMembers(string text) {
		Tokens.Init(new StringPieces(text));
		bool decs = false;
		Node n = struct_member_declarations_(ref decs);
		freeNodes = new ArrayList();
		ClearAttributes();
		return n;
	}

	/// <summary>
	/// Reports which token was expected, using the display form of the token code passed in, not
	/// the token that was actually found.
	/// </summary>
	private static void error(char token) {
		string t = Tokens.TokenToStr(token);
		if (t == "{") {
			t = "{{";	// account for MessageBox formatting
		} else if (t == "}") {
			t = "}}";
		}
		Messages.Error(String.Format(GlobalResources.GetString("strErrorExpected"), t));
	}

	/// <summary>
	/// A syntax error that names no expected token. It is used where several alternatives would all
	/// be acceptable.
	/// </summary>
	private static void error() {
		Messages.Error(GlobalResources.GetString("strSyntaxError"));
	}

	// this procedure returns the current token.
	private static char token() {
		return Tokens.token;
	}

	// this procedure advances the token stream by one token.
	private static void next() {
		Tokens.Next();
	}

	// this procedure advances the token stream until a token in the follow or
	// anchor set, or the end of input, is found. Returns true if the token
	// found is in the follow set.
	private static bool skip_tokens(int follow, int anchor) {
		// The loop also stops at end of input ('\0'), so recovery can never run past the end. The
		// result is true only if the stop was on a follow token; stopping on an anchor token or at
		// the end gives false, and callers then abandon their production.
		while (!token_in_set(follow, token()) &&
		       !token_in_set(anchor, token()) &&
		       token() != '\0') {
			next();
		}
		return token_in_set(follow, token());
	}

	// this procedure checks to see if the current token is the expected one.
	// It advances the token stream after check. If check should fail it will
	// give an error message, skip tokens to recover and return whether
	// recovery ended in the follow set.
	private static bool expect(char tok, int follow, int anchor) {
		// On a mismatch, the error is reported and tokens are skipped. If recovery lands on the
		// expected token itself, it is consumed, so parsing goes on after it. The result is still
		// whether recovery stopped in the follow set.
		if (token() != tok) {
			error(tok);
			bool res = skip_tokens(follow, anchor);
			if (token() == tok) {
				next();
			}
			return res;
		}
		next();
		return true;
	}

	//-----------------------------------------------------------------------------
	//-------- Helper functions for optimized set operations
	//-----------------------------------------------------------------------------

	private static char token_string(StrHash[] strs) {
		// Only identifiers can become contextual keywords. The hash is checked first and the full
		// comparison runs only on a hash match. For example, with sh1 the identifier "param"
		// matches index 1 and gives CONTEXTUALIZED_KEYWORD + 1. Any other token is returned
		// unchanged, and the stream is never advanced here.
		if (token() == Tokens.IDENTIFIER) {
			string s = Tokens.identStr;
			if (s != null) {
				int h = hcp.GetHashCode(s);
				for (int  i = 0; i < strs.Length; i ++) {
					StrHash k = strs[i];
					if ((k.hash == h) && (comp.Compare(k.str, s) == 0)) {	// String compare
						return (char)((int)Tokens.CONTEXTUALIZED_KEYWORD + i);
					}
				}
			}
		}
		return token();
	}

	/// <summary>
	/// Checks both the token kind and the identifier text. The message shows the text and token
	/// actually found. Unlike expect(), a failed check never consumes the matching word, even if
	/// recovery lands on it.
	/// </summary>
	private static bool expect_string(string value, int follow, int anchor) {
		if (token() != Tokens.IDENTIFIER || value != str()) {
			if (strExpectedButGot == null) {
				strExpectedButGot = GlobalResources.GetString("strErrorExpectedButGot");
			}
			Messages.Error(String.Format(strExpectedButGot, str(), token()));
			return skip_tokens(follow, anchor);
		}
		next();
		return true;
	}

	private static string str() {
		return Tokens.identStr;
	}

	/// <summary>
	/// One-token lookahead, done only when the current token is tok1. PushState and PopState
	/// restore the stream, so the caller's position is unchanged whatever the result.
	/// </summary>
	private static bool peek(char tok1, char tok2) {
		if (tok1 == token()) {
			Tokens.PushState();
			bool res = Tokens.Next() == tok2;
			Tokens.PopState();
			return res;
		}
		return false;
	}

	//-----------------------------------------------------------------------------
	// grammar productions

	// identifier_ returns [Node n]
	private static Node identifier_(ref bool _error) {
		// The start offset and mark are captured before any token is consumed. This lets
		// SetLocation give the node a span from its first token up to LastOffset after parsing;
		// every production below follows the same pattern.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		string iden = empty;
		// The text must be read before expect() advances past the identifier.
		if (token() == Tokens.IDENTIFIER) {
    	 iden = str();
		}
		if (!expect(Tokens.IDENTIFIER, 
				/*Follow*/1, 
				/*Anchor*/2)) {
			// _error is set only when recovery did not reach the follow set. Callers pass a fresh
			// flag and, when it comes back true, collect the partial nodes and skip tokens
			// themselves.
			_error = true;
		} else {
			n = new Unresolved(iden);
		}
		// Every production returns a node, never null. On failure it returns an ErrorNode that is
		// registered with RecordFreeNodes.
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// namespace_or_type_name_ returns [Node n]
	private static Node namespace_or_type_name_(ref bool _error) {
		// Builds a left-nested Dot chain. For example, "A.B.C" gives Dot(Dot(A, B), C), and a
		// single identifier is returned as is.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		bool decs = false;
		Node tmp = identifier_(ref decs);
		n = tmp;
		if (decs) {
			CollectFreeNodes(tmp);
			if (!skip_tokens(/*Follow*/3, 
						/*Anchor*/2)) {
				_error = true;
				goto _end;
			}
		}
		while (token() == Tokens.DOT)
		{

			// This switch has a single case, because the loop condition already guarantees the
			// token is DOT.
			char token_ = token();
			switch (token_) {
			case Tokens.DOT: 
				next();
				decs = false;
				Node tmp2 = identifier_(ref decs);
				n = Dot(n, tmp2);
				if (decs) {
					CollectFreeNodes(tmp, tmp2);
					if (!skip_tokens(/*Follow*/3, 
																/*Anchor*/2)) {
						_error = true;
						// Leaves the loop but still reaches the final null check and SetLocation
						// below.
						goto breakout2;
					}
				}
				break;
			}
			if (n == null) {
				n = new ErrorNode();
				RecordFreeNodes(n);
			}
			// The span is widened after each segment, so it always covers the whole name parsed so
			// far.
			SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		}; breakout2: ;

		_end:;
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// using_directive_ returns [Node n]
	private static Node using_directive_(ref bool _error) {
		// Parses "using" followed by either a namespace name or an alias.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		if (!expect(Tokens.USING, 
				/*Follow*/4, 
				/*Anchor*/4)) {
			_error = true;
		} else {
			// A plain identifier followed by '=' is relabelled as the ALIAS pseudo-token, so one
			// switch can pick the branch. For example, "using X = A.B;" gives AliasNode(X, Dot(A,
			// B)), while "using A.B;" gives UsesNode(Dot(A, B)).
			char token_ = token();
			if (token_ == Tokens.IDENTIFIER && peek(Tokens.IDENTIFIER, 
				Tokens.ASSIGN)) {
				token_ = Tokens.ALIAS;
			}
			switch (token_) {
			case Tokens.IDENTIFIER: 
				bool decs = false;
				Node tmp = namespace_or_type_name_(ref decs);
				// The node wraps the name before its error flag is checked, so even a partly
				// parsed name produces a UsesNode.
				n = new UsesNode(tmp);
				if (decs) {
					CollectFreeNodes(tmp);
					if (!skip_tokens(/*Follow*/7, 
								/*Anchor*/4)) {
						_error = true;;
						goto _end;
					}
				}
				// If the semicolon is missing, the node already built is still returned. Only the
				// error flag marks the failure.
				if (!expect(Tokens.SEMICOLON, 
						/*Follow*/4, 
						/*Anchor*/4)) {
					CollectFreeNodes(tmp);
					_error = true;;
					goto _end;
				}
				break;
			case Tokens.ALIAS: 
				decs = false;
				Node id = identifier_(ref decs);
				if (decs) {
					CollectFreeNodes(id);
					if (!skip_tokens(/*Follow*/5, 
								/*Anchor*/4)) {
						_error = true;;
						goto _end;
					}
				}
				if (!expect(Tokens.ASSIGN, 
						/*Follow*/6, 
						/*Anchor*/4)) {
					CollectFreeNodes(id);
					_error = true;;
					goto _end;
				}
				// The same decs flag is reset before reuse, so an earlier success cannot hide a
				// later failure.
				decs = false;
				Node tmp2 = namespace_or_type_name_(ref decs);
				n = new AliasNode(id, tmp2);
				if (decs) {
					CollectFreeNodes(id, tmp2);
					if (!skip_tokens(/*Follow*/7, 
								/*Anchor*/4)) {
						_error = true;;
						goto _end;
					}
				}
				if (!expect(Tokens.SEMICOLON, 
						/*Follow*/4, 
						/*Anchor*/4)) {
					CollectFreeNodes(id, tmp2);
					_error = true;;
					goto _end;
				}
				break;
			default:
				// Neither form matched, so an identifier is reported as the expected token.
				error(Tokens.IDENTIFIER);
				if (!skip_tokens(/*Follow*/4, 
						/*Anchor*/4)) {
					_error = true;
					goto _end;
				}
				break;
			}
		}
		_end:;
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// using_directives_ returns [NodeList ns]
	private static NodeList using_directives_(ref bool _error) {
		// Collects zero or more using directives into a list, stopping at the first token that is
		// not "using".
		NodeList ns = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		ns = new NodeList();
		while (token() == Tokens.USING)
		{

			char token_ = token();
			switch (token_) {
			case Tokens.USING: 
				bool decs = false;
				Node tmp = using_directive_(ref decs);
				if (decs) {
					CollectFreeNodes(tmp);
					if (!skip_tokens(/*Follow*/4, /*Anchor*/8)) {
						_error = true;
						goto _end;
					}
				}
				// The directive is added even when its own parse reported errors, because an
				// ErrorNode or partial node stands in for it.
				ns.Add(tmp);
				break;
			}
			if (ns == null) {
				ns = new ErrorList();
				RecordFreeNodes(ns);
			}
			SetLocation(ns, origLastMark, origTokenOffset, Sources.LastOffset);
		}
		// With no directives, the start is moved to the current end offset, so the list gets an
		// empty span at the current position.
		if (ns.Count == 0) {
			origTokenOffset = Sources.LastOffset;
		}
		_end:;
		if (ns == null) {
			ns = new ErrorList();
			RecordFreeNodes(ns);
		}
		SetLocation(ns, origLastMark, origTokenOffset, Sources.LastOffset);
		return ns;
	}

	// attribute_target_strings_ returns [AttributeKind kind]
	private static AttributeKind attribute_target_strings_(ref bool _error) {
		// Maps one attribute-target word to an AttributeKind without building a node. On failure
		// the result is AttributeKind.None.
		AttributeKind kind = AttributeKind.None;
		// The table is static and built once, then shared by every later call.
		if (sh1 == null) {	// Only initialize when requested
			sh1 = new StrHash[] {
				new StrHash("field"),
				new StrHash("param"),
				new StrHash("assembly"),
				new StrHash("method"),
				new StrHash("property"),
				new StrHash("module"),
				new StrHash("type"),
			};
		}
		// The target words are contextual, so a plain identifier such as "method" only becomes a
		// keyword token through this lookup.
		char token_ = token_string(sh1);
		switch (token_) {
		case Tokens.ASSEMBLY_STRING: 
			next();
			kind = AttributeKind.Assembly;
			break;
		case Tokens.FIELD_STRING: 
			next();
			kind = AttributeKind.Field;
			break;
		case Tokens.METHOD_STRING: 
			next();
			kind = AttributeKind.Method;
			break;
		case Tokens.MODULE_STRING: 
			next();
			kind = AttributeKind.Module;
			break;
		case Tokens.PARAM_STRING: 
			next();
			kind = AttributeKind.Param;
			break;
		case Tokens.PROPERTY_STRING: 
			next();
			kind = AttributeKind.Property;
			break;
		case Tokens.TYPE_STRING: 
			next();
			kind = AttributeKind.Type;
			break;
		default:
			// Any of the seven words would be accepted here, so the generic error is used instead
			// of naming one token.
			error();
			if (!skip_tokens(/*Follow*/9, 
						/*Anchor*/10)) {
				_error = true;
				return kind;
			}
			break;
		}
		return kind;
	}

	// attribute_target_ returns [AttributeKind kind]
	private static AttributeKind attribute_target_(ref bool _error) {
		// Accepts the seven contextual target words by delegating to attribute_target_strings_,
		// and also the real keywords "event" and "return". Those two are handled directly here.
		AttributeKind kind = AttributeKind.None;
		if (sh2 == null) {	// Only initialize when requested
			sh2 = new StrHash[] {
				new StrHash("field"),
				new StrHash("param"),
				new StrHash("assembly"),
				new StrHash("method"),
				new StrHash("property"),
				new StrHash("module"),
				new StrHash("type"),
			};
		}
		char token_ = token_string(sh2);
		switch (token_) {
		case Tokens.FIELD_STRING: 
		case Tokens.PARAM_STRING: 
		case Tokens.ASSEMBLY_STRING: 
		case Tokens.METHOD_STRING: 
		case Tokens.PROPERTY_STRING: 
		case Tokens.MODULE_STRING: 
		case Tokens.TYPE_STRING: 
			bool decs = false;
			AttributeKind tmp = attribute_target_strings_(ref decs);
			kind = tmp;
			if (decs) {
				CollectFreeNodes();
				if (!skip_tokens(/*Follow*/11, 
							/*Anchor*/12)) {
					_error = true;
					return kind;
				}
			}
			break;
		case Tokens.EVENT: 
			next();
			kind = AttributeKind.Event;
			break;
		case Tokens.RETURN: 
			next();
			kind = AttributeKind.Return;
			break;
		default:
			// RETURN is the token named as expected when nothing matches.
			error(Tokens.RETURN);
			if (!skip_tokens(/*Follow*/13, 
						/*Anchor*/12)) {
				_error = true;
				return kind;
			}
			break;
		}
		return kind;
	}

	// attribute_target_specifier_ returns [AttributeKind kind]
	private static AttributeKind attribute_target_specifier_(ref bool _error) {
		// Parses a target followed by ':'. For example, "assembly:" gives AttributeKind.Assembly.
		AttributeKind kind = AttributeKind.None;
		bool decs = false;
		AttributeKind tmp = attribute_target_(ref decs);
		if (decs) {
			CollectFreeNodes(tmp);
			if (!skip_tokens(/*Follow*/13, 
						/*Anchor*/12)) {
				_error = true;;
				return kind;
			}
		}
		if (!expect(Tokens.COLON, 
				/*Follow*/14, 
				/*Anchor*/12)) {
			CollectFreeNodes(tmp);
			_error = true;;
			return kind;
		}
		// kind takes the target's value only after the colon check. If expect() returns false, the
		// result stays None even though a target was read.
		kind = tmp;
		return kind;
	}

	// attribute_name_ returns [Node n]
	private static Node attribute_name_(ref bool _error) {
		// An attribute name may be an ordinary dotted name, or may start with one of the target
		// words. Because sh3 turns those words into separate tokens, they need their own branch.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		if (sh3 == null) {	// Only initialize when requested
			sh3 = new StrHash[] {
				new StrHash("field"),
				new StrHash("param"),
				new StrHash("assembly"),
				new StrHash("method"),
				new StrHash("property"),
				new StrHash("module"),
				new StrHash("type"),
			};
		}
		char token_ = token_string(sh3);
		switch (token_) {
		case Tokens.IDENTIFIER: 
			bool decs = false;
			n = namespace_or_type_name_(ref decs);
			if (decs) {
				CollectFreeNodes();
				if (!skip_tokens(/*Follow*/15, 
								/*Anchor*/16)) {
					_error = true;
				}
			}
			break;
		case Tokens.FIELD_STRING: 
		case Tokens.PARAM_STRING: 
		case Tokens.ASSEMBLY_STRING: 
		case Tokens.METHOD_STRING: 
		case Tokens.PROPERTY_STRING: 
		case Tokens.MODULE_STRING: 
		case Tokens.TYPE_STRING: 
			decs = false;
			// The word is turned back into a name node through AttributeKindName. For example,
			// "method.X.Y" gives Dot(Unresolved(name of Method), Dot(X, Y)), since the rest is
			// parsed as one dotted name.
			AttributeKind kind = attribute_target_strings_(ref decs);
			if (decs) {
				CollectFreeNodes(kind);
				if (!skip_tokens(/*Follow*/17, 
						/*Anchor*/16)) {
					_error = true;
					// Leaves the outer switch with n still null, so an ErrorNode is returned.
					break;
				}
			}
			n = new Unresolved(AttributeKindName(kind));
			// The dotted suffix is optional; without a DOT, the target word alone is the name.
			token_ = token();
			switch (token_) {
			case Tokens.DOT: 
				next();
				decs = false;
				Node tmp = namespace_or_type_name_(ref decs);
				n = Dot(n, tmp);
				if (decs) {
					CollectFreeNodes(kind, tmp);
					if (!skip_tokens(/*Follow*/15, 
								/*Anchor*/16)) {
						_error = true;
						break;
					}
				}
				break;
			}
			break;
		default:
			error(Tokens.IDENTIFIER);
			if (!skip_tokens(/*Follow*/15, 
						/*Anchor*/16)) {
				_error = true;
			}
			break;
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// this_ returns [Node n]
	private static Node this_(ref bool _error) {
		// Consumes "this" and builds a node of kind This.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		if (!expect(Tokens.THIS, 
				/*Follow*/3, 
				/*Anchor*/2)) {
			_error = true;
		} else {
			n = new Node(Node.Kind.This);
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// expression_list_ returns [Node n]
	private static Node expression_list_(ref bool _error) {
		// Folds a comma-separated list to the left. For example, "a, b, c" gives Comma(Comma(a,
		// b), c), and a single expression is returned unwrapped.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		bool decs = false;
		Node expr = expression_(1000, ref decs);
		if (decs) {
			CollectFreeNodes(expr);
			if (!skip_tokens(/*Follow*/18, 
						/*Anchor*/2)) {
				_error = true;
				goto _end;
			}
		}
		n = expr;
		while (token() == Tokens.COMMA)
		{

			char token_ = token();
			switch (token_) {
			case Tokens.COMMA: 
				next();
				decs = false;
				Node expr2 = expression_(1000, ref decs);
				if (decs) {
					// If a later expression fails, the loop is left and n keeps the list built so
					// far, without that expression.
					CollectFreeNodes(expr, expr2);
					if (!skip_tokens(/*Follow*/18, 
								/*Anchor*/2)) {
						_error = true;
						goto breakout2;
					}
				}
				n = Comma(n, expr2);
				break;
			}
			if (n == null) {
				n = new ErrorNode();
				RecordFreeNodes(n);
			}
			SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		}; breakout2: ;

		_end:;
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// integral_type_ returns [Node n]
	private static Node integral_type_(ref bool _error) {
		// Each keyword is consumed first and then mapped to its type node through GetTokenType.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		char token_ = token();
		switch (token_) {
		case Tokens.SBYTE: 
			next();
			n = GetTokenType(Tokens.SBYTE);
			break;
		case Tokens.SHORT: 
			next();
			n = GetTokenType(Tokens.SHORT);
			break;
		case Tokens.INT: 
			next();
			n = GetTokenType(Tokens.INT);
			break;
		case Tokens.LONG: 
			next();
			n = GetTokenType(Tokens.LONG);
			break;
		case Tokens.BYTE: 
			next();
			n = GetTokenType(Tokens.BYTE);
			break;
		case Tokens.USHORT: 
			next();
			n = GetTokenType(Tokens.USHORT);
			break;
		case Tokens.UINT: 
			next();
			n = GetTokenType(Tokens.UINT);
			break;
		case Tokens.ULONG: 
			next();
			n = GetTokenType(Tokens.ULONG);
			break;
		case Tokens.CHAR: 
			next();
			n = GetTokenType(Tokens.CHAR);
			break;
		default:
			// USHORT is the token named as expected when nothing matches; numeric_type_ and
			// simple_type_ report the same token.
			error(Tokens.USHORT);
			if (!skip_tokens(/*Follow*/3, 
						/*Anchor*/2)) {
				_error = true;
			}
			break;
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// floating_point_type_ returns [Node n]
	private static Node floating_point_type_(ref bool _error) {
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		char token_ = token();
		switch (token_) {
		case Tokens.FLOAT: 
			next();
			n = GetTokenType(Tokens.FLOAT);
			break;
		case Tokens.DOUBLE: 
			next();
			n = GetTokenType(Tokens.DOUBLE);
			break;
		default:
			error(Tokens.FLOAT);
			if (!skip_tokens(/*Follow*/3, 
						/*Anchor*/2)) {
				_error = true;
			}
			break;
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// numeric_type_ returns [Node n]
	private static Node numeric_type_(ref bool _error) {
		// Sends the integral and floating-point keywords to their own productions, and handles
		// "decimal" directly.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		char token_ = token();
		switch (token_) {
		case Tokens.BYTE: 
		case Tokens.SBYTE: 
		case Tokens.SHORT: 
		case Tokens.INT: 
		case Tokens.LONG: 
		case Tokens.USHORT: 
		case Tokens.UINT: 
		case Tokens.ULONG: 
		case Tokens.CHAR: 
			bool decs = false;
			Node tmp = integral_type_(ref decs);
			n = tmp;
			if (decs) {
				CollectFreeNodes();
				if (!skip_tokens(/*Follow*/3, 
							/*Anchor*/2)) {
					_error = true;
				}
				break;
			}
			break;
		case Tokens.FLOAT: 
		case Tokens.DOUBLE: 
			decs = false;
			Node tmp2 = floating_point_type_(ref decs);
			n = tmp2;
			if (decs) {
				CollectFreeNodes();
				if (!skip_tokens(/*Follow*/3, 
							/*Anchor*/2)) {
					_error = true;
				}
				break;
			}
			break;
		case Tokens.DECIMAL: 
			next();
			n = GetTokenType(Tokens.DECIMAL);
			break;
		default:
			error(Tokens.USHORT);
			if (!skip_tokens(/*Follow*/3, 
						/*Anchor*/2)) {
				_error = true;
			}
			break;
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// simple_type_ returns [Node n]
	private static Node simple_type_(ref bool _error) {
		// Handles "bool" directly and sends every numeric keyword on to numeric_type_, so the type
		// chain goes predefined_type_ → simple_type_ → numeric_type_ → integral or floating type.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		char token_ = token();
		switch (token_) {
		case Tokens.BOOL: 
			next();
			n = GetTokenType(Tokens.BOOL);
			break;
		case Tokens.BYTE: 
		case Tokens.SBYTE: 
		case Tokens.SHORT: 
		case Tokens.INT: 
		case Tokens.LONG: 
		case Tokens.USHORT: 
		case Tokens.UINT: 
		case Tokens.ULONG: 
		case Tokens.CHAR: 
		case Tokens.FLOAT: 
		case Tokens.DOUBLE: 
		case Tokens.DECIMAL: 
			bool decs = false;
			Node tmp = numeric_type_(ref decs);
			n = tmp;
			if (decs) {
				CollectFreeNodes();
				if (!skip_tokens(/*Follow*/3, 
							/*Anchor*/2)) {
					_error = true;
				}
				break;
			}
			break;
		default:
			error(Tokens.USHORT);
			if (!skip_tokens(/*Follow*/3, 
						/*Anchor*/2)) {
				_error = true;
			}
			break;
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// predefined_class_type_ returns [Node n]
	private static Node predefined_class_type_(ref bool _error) {
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		char token_ = token();
		switch (token_) {
		case Tokens.OBJECT: 
			next();
			n = GetTokenType(Tokens.OBJECT);
			break;
		case Tokens.STRING: 
			next();
			n = GetTokenType(Tokens.STRING);
			break;
		default:
			error(Tokens.STRING);
			if (!skip_tokens(/*Follow*/3, 
						/*Anchor*/2)) {
				_error = true;
			}
			break;
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// predefined_type_ returns [Node n]
	private static Node predefined_type_(ref bool _error) {
		// Widens simple_type_ with "object" and "string" through predefined_class_type_, and adds
		// "void" directly.
		Node n = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		char token_ = token();
		switch (token_) {
		case Tokens.BOOL: 
		case Tokens.BYTE: 
		case Tokens.SBYTE: 
		case Tokens.SHORT: 
		case Tokens.INT: 
		case Tokens.LONG: 
		case Tokens.USHORT: 
		case Tokens.UINT: 
		case Tokens.ULONG: 
		case Tokens.CHAR: 
		case Tokens.FLOAT: 
		case Tokens.DOUBLE: 
		case Tokens.DECIMAL: 
			bool decs = false;
			Node tmp = simple_type_(ref decs);
			n = tmp;
			if (decs) {
				CollectFreeNodes();
				if (!skip_tokens(/*Follow*/3, 
							/*Anchor*/2)) {
					_error = true;
				}
				break;
			}
			break;
		case Tokens.OBJECT: 
		case Tokens.STRING: 
			decs = false;
			Node tmp2 = predefined_class_type_(ref decs);
			n = tmp2;
			if (decs) {
				CollectFreeNodes();
				if (!skip_tokens(/*Follow*/3, 
							/*Anchor*/2)) {
					_error = true;
				}
				break;
			}
			break;
		case Tokens.VOID: 
			next();
			n = GetTokenType(Tokens.VOID);
			break;
		default:
			error(Tokens.VOID);
			if (!skip_tokens(/*Follow*/3, 
						/*Anchor*/2)) {
				_error = true;
			}
			break;
		}
		if (n == null) {
			n = new ErrorNode();
			RecordFreeNodes(n);
		}
		SetLocation(n, origLastMark, origTokenOffset, Sources.LastOffset);
		return n;
	}

	// conflicting_postfix_operator_ returns [Node.Kind kind]
	private static Node.Kind conflicting_postfix_operator_(ref bool _error) {
		// Maps "++" to Preinc and "--" to Predec. On error it returns Unknown, and no token is
		// consumed for it.
		Node.Kind kind = Node.Kind.Unknown;
		char token_ = token();
		switch (token_) {
		case Tokens.INCR: 
			next();
			kind = Node.Kind.Preinc;
			break;
		case Tokens.DECR: 
			next();
			kind = Node.Kind.Predec;
			break;
		default:
			error(Tokens.INCR);
			if (!skip_tokens(/*Follow*/19, 
						/*Anchor*/2)) {
				_error = true;
				return kind;
			}
			break;
		}
		return kind;
	}

	// argument_ returns [Arg a]
	private static Arg argument_(ref bool _error) {
		// The first case lists the tokens this parser accepts at the start of a plain argument
		// expression. "ref" and "out" are consumed before the expression and recorded in the
		// argument's ArgKind.
		Arg a = null;
		int origTokenOffset = Sources.TokenOffset;
		int origLastMark = Sources.LastMark;
		char token_ = token();
		switch (token_) {
		case Tokens.IDENTIFIER: 
		case '\u0002': 
		case Tokens.INCR: 
		case Tokens.DECR: 
		case '!': 
		case '&': 
		case '(': 
		case '*': 
		case '+': 
		case '-': 
		case '~': 
		case Tokens.BASE: 
		case Tokens.BOOL: 
		case Tokens.BYTE: 
		case Tokens.CHAR: 
		case Tokens.CHECKED: 
		case Tokens.DECIMAL: 
		case Tokens.DOUBLE: 
		case Tokens.FALSE: 
		case Tokens.FLOAT: 
		case Tokens.INT: 
		case Tokens.LONG: 
		case Tokens.NEW: 
		case Tokens.NULL: 
		case Tokens.OBJECT: 
		case Tokens.SBYTE: 
		case Tokens.SHORT: 
		case Tokens.SIZEOF: 
		case Tokens.STRING: 
		case Tokens.THIS: 
		case Tokens.TRUE: 
		case Tokens.TYPEOF: 
		case Tokens.UINT: 
		case Tokens.ULONG: 
		case Tokens.UNCHECKED: 
		case Tokens.USHORT: 
		case Tokens.VOID: 
		case '\u00CD': 
		case '\u00CE': 
		case '\u00CF': 
		case '\u00D0': 
			bool decs = false;
			Node tmp = expression_(1000, ref decs);
			if (decs) {
				CollectFreeNodes(tmp);
				if (!skip_tokens(/*Follow*/20, 
								/*Anchor*/2)) {
					_error = true;
					goto _end;
				}
			}
			// The argument is built even when the expression reported errors, because the
			// expression is then an ErrorNode or partial node.
			a = new Arg(Arg.ArgKind.Normal, tmp);
			break;
		case Tokens.REF: 
			next();
			decs = false;
			Node tmp2 = expression_(1000, ref decs);
			if (decs) {
				CollectFreeNodes(tmp2);
				if (!skip_tokens(/*Follow*/21, 
							/*Anchor*/2)) {
					_error = true;
					goto _end;
				}
			}
			a = new Arg(Arg.ArgKind.Ref, tmp2);
			break;
		case Tokens.OUT: 
			next();
			decs = false;
			Node tmp3 = expression_(1000, ref decs);
			if (decs) {
				CollectFreeNodes(tmp3);
				if (!skip_tokens(/*Follow*/22, 
							/*Anchor*/2)) {
					_error = true;
					goto _end;
				}
			}
			a = new Arg(Arg.ArgKind.Out, tmp3);
			break;
		default:
			// '!' is the token named as expected when no argument start matches.
			error('!');
			if (!skip_tokens(/*Follow*/22, 
						/*Anchor*/2)) {
				_error = true;
			}
			break;
		}
		_end:;
		if (a == null) {
			// An ErrorArg stands in for a failed argument, so callers always receive a non-null
			// Arg with a location.
			a = new ErrorArg();
			RecordFreeNodes(a);
		}
		SetLocation(a, origLastMark, origTokenOffset, Sources.LastOffset);
		return a;
	}
}
}
