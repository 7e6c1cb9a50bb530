using System;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.parser
{
	using static com.elrevia.cbuilder.parser.CPPTokenizerConstants;
	/// <summary>
	/// The token manager's main loop and the matching of the tokens that have no fixed text:
	/// identifiers, numbers, string and character literals, comments, '#' and line
	/// continuations. Operators and punctuators go through jjMoveStringLiteralDfa0_6. Lexing
	/// stays in the default state (6); the keyword and directive kinds come from
	/// CppReservedWordsTable and CppPreProcTable in TokenLexicalActions. Numbers take the kinds
	/// PPEval.getNumber reads: 130-133 octal, 134-137 decimal, 138-141 hexadecimal.
	/// </summary>
	public partial class CPPTokenizerTokenManager
	{
		/// <summary>
		/// A token other than a comment has been read on the current line, so a '#' there is the
		/// stringize or paste operator and not the start of a directive.
		/// </summary>
		private bool lineHasToken;
		private bool inDirective;
		private bool expectDirective;
		private bool continuedLine;

		static CPPTokenizerTokenManager()
		{
			System.String[] images = new System.String[148];
			images[0] = "";
			System.String[] ops = {"{", "}", "[", "]", "(", ")", ":", "::", ";", ",", "?", ".", ".*", "...", "=", "==", "%=", "^=", "|", "||", "|=", "^", "&", "&&", "&=", "!=", "<", "<<", "<=", "<<=", ">", ">>", ">=", ">>=", "+", "++", "+=", "*", "*=", "/", "/=", "%", "-", "--", "-=", "~", "!", "->", "->*", "#", "##"};
			for (int i = 0; i < ops.Length; i++)
				images[13 + i] = ops[i];
			System.String[] words = {"asm", "auto", "break", "case", "catch", "class", "const", "const_cast", "continue", "default", "delete", "do", "dynamic_cast", "else", "enum", "explicit", "export", "extern", "false", "for", "friend", "goto", "if", "inline", "mutable", "namespace", "new", "operator", "private", "protected", "public", "register", "reinterpret_cast", "return", "sizeof", "static", "static_cast", "struct", "switch", "template", "this", "throw", "true", "try", "typedef", "typeid", "typename", "union", "using", "virtual", "volatile", "while"};
			for (int i = 0; i < words.Length; i++)
				images[78 + i] = words[i];
			jjstrLiteralImages = images;
		}

		/// <summary>
		/// The printable form of each kind: the quoted text of a fixed token, else "&lt;kind&gt;".
		/// </summary>
		public static System.String[] tokenImages()
		{
			System.String[] result = new System.String[jjstrLiteralImages.Length];
			for (int i = 0; i < result.Length; i++)
				result[i] = i == 0 ? "<EOF>" : jjstrLiteralImages[i] == null ? "<" + i + ">" : "\"" + jjstrLiteralImages[i] + "\"";
			return result;
		}

		public virtual Token getNextToken()
		{
			Token matchedToken;
			for (;;)
			{
				try
				{
					curChar = input_stream.BeginToken();
				}
				catch (java.io.IOException e)
				{
					jjmatchedKind = 0;
					matchedToken = jjFillToken();
					TokenLexicalActions(matchedToken);
					return matchedToken;
				}
				image = null;
				jjimageLen = 0;
				if (curChar == '\n')
				{
					lineHasToken = false;
					if (!continuedLine)
						inDirective = false;
					continuedLine = false;
					continue;
				}
				if (curChar == ' ' || curChar == '\t' || curChar == '\r' || curChar == '\f' || curChar == '\u000b')
					continue;
				if (curChar == '\\' && (peekChar() == '\n' || peekChar() == '\r'))
				{
					continuedLine = true;
					if (!inDirective)
						continue;
					jjmatchedKind = PP_CONTINUELINE;
					return jjFillToken();
				}
				jjmatchedKind = 0x7fffffff;
				jjmatchedPos = 0;
				int curPos = jjMoveStringLiteralDfa0_6();
				if (jjmatchedKind == 0x7fffffff)
					throw new TokenMgrError(false, curLexState, input_stream.getEndLine(), input_stream.getEndColumn(), input_stream.GetImage(), curChar, TokenMgrError.LEXICAL_ERROR);
				if (jjmatchedPos + 1 < curPos)
					input_stream.backup(curPos - jjmatchedPos - 1);
				if (jjmatchedKind == 1)
					return blockComment();
				if (jjmatchedKind == ONELINECOMMENT)
					return lineComment();
				matchedToken = jjFillToken();
				TokenLexicalActions(matchedToken);
				lineHasToken = true;
				expectDirective = matchedToken.kind == PREPROCESSOR;
				if (expectDirective)
					inDirective = true;
				return matchedToken;
			}
		}

		/// <summary>
		/// Looks at the character after the current one without consuming it.
		/// </summary>
		private char peekChar()
		{
			try
			{
				char c = input_stream.readChar();
				input_stream.backup(1);
				return c;
			}
			catch (java.io.IOException e)
			{
				return '\0';
			}
		}

		/// <summary>
		/// "/*" has been read. The token runs to the closing "*/", and its image is the text
		/// between them, which is how CPPMacroDef numbers a macro's parameters.
		/// </summary>
		private Token blockComment()
		{
			char prev = '\0';
			try
			{
				for (;;)
				{
					char c = input_stream.readChar();
					if (prev == '*' && c == '/')
						break;
					prev = c;
				}
			}
			catch (java.io.IOException e)
			{
			}
			jjmatchedKind = MULTICOMMENT;
			Token t = jjFillToken();
			System.String text = t.image;
			t.image = text.Length >= 4 && text.EndsWith("*/") ? text.Substring(2, text.Length - 4) : text.Substring(2);
			return t;
		}

		/// <summary>
		/// "//" has been read. The comment runs to the end of the line; it is ONELINECOMMENT when
		/// it is first on its line and COMMENT when it follows code.
		/// </summary>
		private Token lineComment()
		{
			try
			{
				for (;;)
				{
					char c = input_stream.readChar();
					if (c == '\n' || c == '\r')
					{
						input_stream.backup(1);
						break;
					}
				}
			}
			catch (java.io.IOException e)
			{
			}
			jjmatchedKind = lineHasToken ? COMMENT : ONELINECOMMENT;
			return jjFillToken();
		}

		/// <summary>
		/// Reads on while accept allows the next character. curChar, at pos, is already part of
		/// the match. Gives the count of characters read, as the NFA methods do.
		/// </summary>
		private int jjScan(int pos, Func<char, char, bool> accept)
		{
			for (;;)
			{
				char prev = curChar;
				try
				{
					curChar = input_stream.readChar();
				}
				catch (java.io.IOException e)
				{
					return pos + 1;
				}
				pos++;
				if (!accept(prev, curChar))
					return pos + 1;
				jjmatchedPos = pos;
			}
		}

		private static bool isIdentStart(char c)
		{
			return System.Char.IsLetter(c) || c == '_' || c == '$';
		}

		private static bool isIdentPart(char c)
		{
			return System.Char.IsLetterOrDigit(c) || c == '_' || c == '$';
		}

		/// <summary>
		/// Reads a literal up to its closing quote; a backslash escapes the next character and a
		/// line end stops an unterminated literal.
		/// </summary>
		private int jjScanQuoted(int pos, char quote)
		{
			bool escaped = false;
			for (;;)
			{
				try
				{
					curChar = input_stream.readChar();
				}
				catch (java.io.IOException e)
				{
					return pos + 1;
				}
				pos++;
				if (curChar == '\n')
					return pos + 1;
				jjmatchedPos = pos;
				if (escaped)
					escaped = false;
				else if (curChar == '\\')
					escaped = true;
				else if (curChar == quote)
					return pos + 1;
			}
		}

		/// <summary>
		/// Reads a number and sets its kind from its form: a '.' or an exponent makes it floating,
		/// 0x hexadecimal, a leading 0 octal; u and l suffixes pick the unsigned and long kinds.
		/// </summary>
		private int jjScanNumber(int pos, java.lang.StringBuffer text)
		{
			text.append(curChar);
			int result = jjScan(pos, delegate(char prev, char c)
			{
				bool hex = text.length() > 1 && (text.charAt(1) == 'x' || text.charAt(1) == 'X');
				bool ok = System.Char.IsLetterOrDigit(c) || c == '.' || ((c == '+' || c == '-') && !hex && (prev == 'e' || prev == 'E'));
				if (ok)
					text.append(c);
				return ok;
			});
			System.String s = text.ToString().ToLower();
			bool isHex = s.StartsWith("0x");
			if (!isHex && (s.IndexOf('.') >= 0 || s.IndexOf('e') >= 0))
			{
				jjmatchedKind = s.StartsWith(".") ? FLOATTWO : FLOATONE;
				return result;
			}
			// Each radix has four kinds: plain, one suffix letter (long, then unsigned) and two.
			System.String digits = s.TrimEnd('u', 'l');
			int suffix = s.Length - digits.Length;
			int kind = isHex ? HEXADECIMAL : digits[0] == '0' ? OCTAL : DECIMAL;
			if (suffix == 1)
				kind += s.EndsWith("u") ? 2 : 1;
			else if (suffix > 1)
				kind += 3;
			jjmatchedKind = kind;
			return result;
		}

		/// <summary>
		/// Goes on from a literal prefix (startState from jjStopStringLiteralDfa_6) or, at
		/// position 0, matches a token that starts no operator. The result is the count of
		/// characters read, one past the last one examined.
		/// </summary>
		private int jjMoveNfa_6(int startState, int curPos)
		{
			if (curPos == 1 && jjmatchedKind == DOT && System.Char.IsDigit(curChar))
			{
				jjmatchedKind = FLOATTWO;
				jjmatchedPos = 1;
				java.lang.StringBuffer text = new java.lang.StringBuffer(".");
				return jjScanNumber(1, text);
			}
			if (curPos != 0)
				return curPos + 1;
			char c = curChar;
			int brace = "{}[]".IndexOf(c);
			if (brace >= 0)
			{
				jjmatchedKind = LCURLYBRACE + brace;
				return 1;
			}
			if ((c == 'L') && (peekChar() == '"' || peekChar() == '\''))
			{
				char quote = input_stream.readChar();
				curChar = quote;
				jjmatchedKind = quote == '"' ? STRING_LITERAL : WIDE_CHARACTER;
				jjmatchedPos = 1;
				return jjScanQuoted(1, quote);
			}
			if (isIdentStart(c))
			{
				jjmatchedKind = expectDirective ? PP : ID;
				return jjScan(0, delegate(char prev, char next) { return isIdentPart(next); });
			}
			if (System.Char.IsDigit(c))
			{
				jjmatchedKind = DECIMAL;
				return jjScanNumber(0, new java.lang.StringBuffer());
			}
			if (c == '"' || c == '\'')
			{
				jjmatchedKind = c == '"' ? STRING_LITERAL : CHARACTER;
				return jjScanQuoted(0, c);
			}
			if (c == '#')
			{
				if (!lineHasToken)
				{
					jjmatchedKind = PREPROCESSOR;
					return 1;
				}
				jjmatchedKind = STRINGIZE;
				if (peekChar() == '#')
				{
					input_stream.readChar();
					jjmatchedKind = PASTE;
					jjmatchedPos = 1;
					return 2;
				}
				return 1;
			}
			return 1;
		}

		// The other lexical states' tables are not generated here: their literal matchers carry
		// on with the same token rules as the default state.
		private int jjMoveNfa_0(int startState, int curPos) { return jjMoveNfa_6(startState, curPos); }
		private int jjMoveNfa_1(int startState, int curPos) { return jjMoveNfa_6(startState, curPos); }
		private int jjMoveNfa_2(int startState, int curPos) { return jjMoveNfa_6(startState, curPos); }
		private int jjMoveNfa_3(int startState, int curPos) { return jjMoveNfa_6(startState, curPos); }
		private int jjMoveNfa_4(int startState, int curPos) { return jjMoveNfa_6(startState, curPos); }
		private int jjMoveNfa_5(int startState, int curPos) { return jjMoveNfa_6(startState, curPos); }
	}
}
