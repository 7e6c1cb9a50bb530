using System;
using System.Collections;
using System.Text;

namespace Elrevia.Delphi
{
	/// <summary>
	/// The token codes the Pascal scanner hands the parser as CurrentToken: punctuation as its own
	/// char, the compound operators below ' ', identifiers and literals from 0x80 and the reserved
	/// words after them in alphabetical order (so End is 0x93, as TextUtil reads it), 0 at the end.
	/// </summary>
	public enum Token
	{
		Eof = 0,
		Assign = 0x01, LE = 0x02, GE = 0x03, NE = 0x04, DotDot = 0x05,
		Ident = 0x80, IntConst = 0x81, RealConst = 0x82, StringConst = 0x83,
		And = 0x84, Array, As, Asm, Begin, Case, Class, Const, Constructor, Destructor,
		DispInterface, Div, Do, DownTo, Else, End, Except, Exports, File, Finalization,
		Finally, For, Function, Goto, If, Implementation, In, Inherited, Initialization, Inline,
		Interface, Is, Label, Library, Mod, Nil, Not, Object, Of, Or,
		Packed, Procedure, Program, Property, Raise, Record, Repeat, ResourceString, Set, Shl,
		Shr, String, Then, ThreadVar, To, Try, Type, Unit, Until, Uses,
		Var, While, With, Xor
	}

	/// <summary>
	/// The Pascal scanner the parsers and the validation helpers share: PushState starts a source
	/// (saving the scanner's state for the caller), Next reads the next token, PopState gives the
	/// caller its state back. Offsets are the source's byte offsets; every line start goes to the
	/// recorder, every error to the reporter with its place. Conditional directives run as the
	/// text is read: $DEFINE/$UNDEF change the state's defines, $IFDEF/$IFNDEF/$IF/$ELSEIF/$ELSE/
	/// $ENDIF/$IFEND skip what is not compiled, $I/$INCLUDE read a file the creator opens.
	/// </summary>
	public class Scanner
	{
		/// <summary>
		/// One source being scanned: its text, place and token, and the source it was included
		/// from. Filename, line and col are where the current token stands.
		/// </summary>
		public class ScannerState
		{
			public string Filename;
			public int line;
			public int col;
			internal byte[] text;
			internal int pos;
			internal int baseOffset;
			internal int fileMarker;
			internal int lineStart;
			internal Elrevia.Studio.IMessageReporter reporter;
			internal ISourceRecorder recorder;
			internal Elrevia.Studio.ISourceProviderCreator creator;
			internal Hashtable defines;
			internal ArrayList conditions = new ArrayList();
			internal int token;
			internal string tokenText;
			internal int tokenStart;
			internal int tokenEnd;
			internal int lastMark;
			internal ScannerState includedFrom;

			internal object MemberwiseCopy()
			{
				return MemberwiseClone();
			}
		}

		/// <summary>One open $IF: whether its text is compiled now, and whether a branch was.</summary>
		private class Condition
		{
			internal bool active;
			internal bool taken;
			internal bool outerActive;

			internal object MemberwiseCopy()
			{
				return MemberwiseClone();
			}
		}

		static readonly string[] keywords = {
			"and", "array", "as", "asm", "begin", "case", "class", "const", "constructor", "destructor",
			"dispinterface", "div", "do", "downto", "else", "end", "except", "exports", "file", "finalization",
			"finally", "for", "function", "goto", "if", "implementation", "in", "inherited", "initialization", "inline",
			"interface", "is", "label", "library", "mod", "nil", "not", "object", "of", "or",
			"packed", "procedure", "program", "property", "raise", "record", "repeat", "resourcestring", "set", "shl",
			"shr", "string", "then", "threadvar", "to", "try", "type", "unit", "until", "uses",
			"var", "while", "with", "xor" };
		static readonly string[] operators = { ":=", "<=", ">=", "<>", ".." };
		static Hashtable keywordTable;

		[ThreadStatic] static ScannerState state;
		[ThreadStatic] static Stack saved;
		[ThreadStatic] static string lastErrorID;

		static Scanner()
		{
			keywordTable = new Hashtable(StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < keywords.Length; i++)
				keywordTable[keywords[i]] = (int)Token.And + i;
		}

		public static bool IsKeyword(string word)
		{
			return word != null && keywordTable.ContainsKey(word);
		}

		/// <summary>The text of a token code: a reserved word, an operator or the char itself.</summary>
		public static string TokenToStr(char token)
		{
			if (token >= (char)Token.And && token < (char)Token.And + keywords.Length)
				return keywords[token - (int)Token.And];
			if (token >= (char)Token.Assign && token <= (char)Token.DotDot)
				return operators[token - (int)Token.Assign];
			switch ((Token)token)
			{
				case Token.Eof: return "";
				case Token.Ident: return "identifier";
				case Token.IntConst: case Token.RealConst: return "number";
				case Token.StringConst: return "string";
			}
			return token.ToString();
		}

		/// <summary>Whether the source being scanned has the conditional symbol defined.</summary>
		public static bool DefinedCondSymbol(string symbol)
		{
			return state != null && state.defines != null && symbol != null && state.defines.ContainsKey(symbol.ToUpperInvariant());
		}

		/// <summary>The resource id of the last error reported, e.g. strFailedToFindType.</summary>
		public static string LastErrorID
		{
			get { return lastErrorID; }
		}

		public static void DebugErrorMessage(string message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}

		public static int CurrentToken
		{
			get { return state != null ? state.token : (int)Token.Eof; }
		}

		/// <summary>The current token's text: an identifier's name, a literal's value, a word.</summary>
		public static string TokenText
		{
			get { return state != null ? state.tokenText : null; }
		}

		/// <summary>Where the current token starts: a resumed scan starts here again.</summary>
		public static int CurrentOffset
		{
			get { return state != null ? state.tokenStart : 0; }
		}

		public static int TokenEnd
		{
			get { return state != null ? state.tokenEnd : 0; }
		}

		/// <summary>The end of the token before the current one.</summary>
		public static int LastMark
		{
			get { return state != null ? state.lastMark : 0; }
		}

		/// <summary>The file marker of the source the current token came from.</summary>
		public static int FileMarker
		{
			get { return state != null ? state.fileMarker : -1; }
		}

		public static ScannerState State
		{
			get { return state; }
		}

		internal static void PushState(Elrevia.Studio.ISourceProvider source, Elrevia.Studio.IMessageReporter reporter, ISourceRecorder recorder, Elrevia.Studio.ISourceProviderCreator creator, Hashtable defines)
		{
			if (saved == null)
				saved = new Stack();
			saved.Push(state);
			state = Open(source, null);
			state.reporter = reporter;
			state.recorder = recorder;
			state.creator = creator;
			state.defines = defines;
		}

		public static void PopState()
		{
			state = saved != null && saved.Count > 0 ? (ScannerState)saved.Pop() : null;
		}

		/// <summary>
		/// A scan resumed where another stopped (its source read from that offset on): offsets go
		/// on from there, as does the last mark.
		/// </summary>
		public static void RestoreOffsets(int offset, int lastMark)
		{
			state.baseOffset = offset;
			state.lineStart = offset;
			state.lastMark = lastMark;
		}

		/// <summary>Reads the provider's pieces up to the zero byte that ends its text.</summary>
		private static ScannerState Open(Elrevia.Studio.ISourceProvider source, ScannerState parent)
		{
			ScannerState s = new ScannerState();
			System.IO.MemoryStream bytes = new System.IO.MemoryStream();
			for (bool done = false; !done; )
			{
				Elrevia.Studio.SourcePiece piece = source.GetNext();
				if (piece.text == null)
					break;
				int end = piece.offset + piece.length;
				for (int i = piece.offset; i < end; i++)
					if (piece.text[i] == 0) { end = i; done = i == piece.offset; break; }
				bytes.Write(piece.text, piece.offset, end - piece.offset);
				if (piece.length == 0)
					break;
			}
			s.text = bytes.ToArray();
			s.fileMarker = source.FilenameKey;
			s.Filename = source.Filename;
			s.line = 1;
			if (parent != null)
			{
				s.reporter = parent.reporter;
				s.recorder = parent.recorder;
				s.creator = parent.creator;
				s.defines = parent.defines;
				s.includedFrom = parent;
			}
			return s;
		}

		private static int Peek(int ahead)
		{
			int i = state.pos + ahead;
			return i < state.text.Length ? state.text[i] : -1;
		}

		private static int Offset
		{
			get { return state.baseOffset + state.pos; }
		}

		/// <summary>Moves past one byte, recording the start of each new line.</summary>
		private static void Advance()
		{
			if (state.text[state.pos++] == '\n')
			{
				state.line++;
				state.lineStart = Offset;
				if (state.recorder != null)
					state.recorder.RecordLine(state.fileMarker, Offset);
			}
		}

		private static void Error(string id, int start, int end)
		{
			ReportError(id, GlobalResources.GetString(id), start, end);
		}

		/// <summary>An error of the source being scanned, reported where it stands.</summary>
		internal static void ReportError(string id, string message, int start, int end)
		{
			if (ErrorsOff)
				return;
			lastErrorID = id;
			if (state != null && state.reporter != null)
				state.reporter.Error(message, state.fileMarker, start, end);
		}

		private static bool Compiling
		{
			get { return state.conditions.Count == 0 || ((Condition)state.conditions[state.conditions.Count - 1]).active; }
		}

		/// <summary>
		/// The token after the current one, the scan left where it was (no line is recorded
		/// twice: the recorder hears nothing while looking ahead).
		/// </summary>
		internal static int PeekToken()
		{
			string text;
			return PeekToken(out text);
		}

		/// <summary>The next count tokens, the scan left where it was.</summary>
		internal static int[] PeekTokens(int count)
		{
			int[] tokens = new int[count];
			ScannerState saved = state;
			ScannerState copy = (ScannerState)saved.MemberwiseCopy();
			ArrayList conditions = new ArrayList();
			foreach (Condition c in saved.conditions)
				conditions.Add(c.MemberwiseCopy());
			copy.conditions = conditions;
			copy.recorder = null;
			ErrorsOff = true;
			state = copy;
			try
			{
				for (int i = 0; i < count; i++)
				{
					Next();
					tokens[i] = state.token;
				}
				return tokens;
			}
			finally
			{
				ErrorsOff = false;
				state = saved;
			}
		}

		internal static int PeekToken(out string text)
		{
			ScannerState saved = state;
			ScannerState copy = (ScannerState)saved.MemberwiseCopy();
			ArrayList conditions = new ArrayList();
			foreach (Condition c in saved.conditions)
				conditions.Add(c.MemberwiseCopy());
			copy.conditions = conditions;
			copy.recorder = null;
			ErrorsOff = true;
			state = copy;
			try
			{
				Next();
				text = state.tokenText;
				return state.token;
			}
			finally
			{
				ErrorsOff = false;
				state = saved;
			}
		}

		[ThreadStatic] static bool ErrorsOff;

		public static void Next()
		{
			if (state == null)
				return;
			if (state.token != (int)Token.Eof || state.tokenEnd != 0)
				state.lastMark = state.tokenEnd;
			for (;;)
			{
				int c = Peek(0);
				if (c < 0)
				{
					if (state.conditions.Count > 0)
						Error("strMissingEndif", Offset, Offset);
					state.conditions.Clear();
					if (state.includedFrom != null)
					{
						state = state.includedFrom;
						continue;
					}
					SetToken((int)Token.Eof, Offset, null);
					return;
				}
				if (c == '\n' || c == '\r' || c == ' ' || c == '\t' || c == 0x0C)
				{
					Advance();
					continue;
				}
				if (c == '{' || (c == '(' && Peek(1) == '*'))
				{
					Comment(c == '{' ? "}" : "*)");
					continue;
				}
				if (c == '/' && Peek(1) == '/')
				{
					while (Peek(0) >= 0 && Peek(0) != '\n')
						state.pos++;
					continue;
				}
				if (!Compiling)
				{
					if (c == '\'')
						SkipString();
					else
						Advance();
					continue;
				}
				ReadToken();
				return;
			}
		}

		private static void SetToken(int token, int start, string text)
		{
			state.token = token;
			state.tokenStart = start;
			state.tokenEnd = Offset;
			state.tokenText = text;
			state.col = start - state.lineStart + 1;
		}

		private static void SkipString()
		{
			Advance();
			while (Peek(0) >= 0 && Peek(0) != '\'' && Peek(0) != '\n')
				Advance();
			if (Peek(0) == '\'')
				Advance();
		}

		/// <summary>A comment, or a directive when it starts with '$'.</summary>
		private static void Comment(string close)
		{
			int start = Offset;
			state.pos += close == "}" ? 1 : 2;
			int bodyStart = state.pos;
			while (Peek(0) >= 0 && !(Peek(0) == close[0] && (close.Length == 1 || Peek(1) == close[1])))
				Advance();
			if (Peek(0) < 0)
			{
				Error("strUnterminatedComment", start, Offset);
				return;
			}
			string body = Encoding.UTF8.GetString(state.text, bodyStart, state.pos - bodyStart);
			state.pos += close.Length;
			if (body.StartsWith("$"))
				Directive(body.Substring(1), start);
		}

		private static void Directive(string body, int start)
		{
			int i = 0;
			while (i < body.Length && (char.IsLetterOrDigit(body[i]) || body[i] == '_'))
				i++;
			string name = body.Substring(0, i).ToUpperInvariant();
			string arg = body.Substring(i).Trim();
			string word = arg.Split(' ', '\t', '\r', '\n')[0];
			switch (name)
			{
				case "IFDEF": OpenCondition(DefinedCondSymbol(word)); return;
				case "IFNDEF": OpenCondition(!DefinedCondSymbol(word)); return;
				case "IFOPT": OpenCondition(false); return;
				case "IF": OpenCondition(Compiling && Evaluate(arg)); return;
				case "ELSEIF":
				case "ELSE":
				{
					if (state.conditions.Count == 0)
					{
						Error("strMisplacedElse", start, Offset);
						return;
					}
					Condition cond = (Condition)state.conditions[state.conditions.Count - 1];
					bool take = !cond.taken && (name == "ELSE" || (cond.outerActive && Evaluate(arg)));
					cond.active = cond.outerActive && take;
					cond.taken |= take;
					return;
				}
				case "ENDIF":
				case "IFEND":
					if (state.conditions.Count == 0)
						Error("strMisplacedEndif", start, Offset);
					else
						state.conditions.RemoveAt(state.conditions.Count - 1);
					return;
			}
			if (!Compiling)
				return;
			switch (name)
			{
				case "DEFINE":
					if (state.defines != null && word.Length > 0)
						state.defines[word.ToUpperInvariant()] = true;
					return;
				case "UNDEF":
					if (state.defines != null)
						state.defines.Remove(word.ToUpperInvariant());
					return;
				case "I":
				case "INCLUDE":
					// $I followed by + or - is the I/O check switch, not an include
					if (word.Length == 0 || word == "+" || word == "-")
						return;
					Include(word.Trim('\''), start);
					return;
			}
		}

		private static void OpenCondition(bool value)
		{
			Condition cond = new Condition();
			cond.outerActive = Compiling;
			cond.active = cond.outerActive && value;
			cond.taken = value;
			state.conditions.Add(cond);
		}

		private static void Include(string filename, int start)
		{
			Elrevia.Studio.ISourceProvider source = state.creator != null ? state.creator.OpenSource(filename) : null;
			if (source == null)
			{
				Error("strCantOpenInclude", start, Offset);
				return;
			}
			state = Open(source, state);
		}

		/// <summary>
		/// A $IF condition: Defined(X) and Declared(X), True and False, not/and/or and
		/// parentheses. Anything else (a constant the compiler would know) counts as false.
		/// </summary>
		private static bool Evaluate(string expression)
		{
			string[] words = System.Text.RegularExpressions.Regex.Split(expression, @"\s*([()])\s*|\s+");
			ArrayList tokens = new ArrayList();
			foreach (string w in words)
				if (w.Length > 0)
					tokens.Add(w);
			int at = 0;
			return Or(tokens, ref at);
		}

		private static bool Or(ArrayList t, ref int at)
		{
			bool value = And(t, ref at);
			while (at < t.Count && string.Compare((string)t[at], "or", true) == 0)
			{
				at++;
				value |= And(t, ref at);
			}
			return value;
		}

		private static bool And(ArrayList t, ref int at)
		{
			bool value = Unary(t, ref at);
			while (at < t.Count && string.Compare((string)t[at], "and", true) == 0)
			{
				at++;
				value &= Unary(t, ref at);
			}
			return value;
		}

		private static bool Unary(ArrayList t, ref int at)
		{
			if (at >= t.Count)
				return false;
			string w = (string)t[at++];
			if (string.Compare(w, "not", true) == 0)
				return !Unary(t, ref at);
			if (w == "(")
			{
				bool value = Or(t, ref at);
				if (at < t.Count && (string)t[at] == ")")
					at++;
				return value;
			}
			bool call = at + 2 < t.Count && (string)t[at] == "(" && (string)t[at + 2] == ")";
			string arg = call ? (string)t[at + 1] : null;
			if (call)
				at += 3;
			if (call && string.Compare(w, "Defined", true) == 0)
				return DefinedCondSymbol(arg);
			return string.Compare(w, "True", true) == 0;
		}

		private static void ReadToken()
		{
			int start = Offset;
			int c = Peek(0);
			if (char.IsLetter((char)c) || c == '_' || c >= 0x80 || (c == '&' && IsIdentStart(Peek(1))))
			{
				bool escaped = c == '&';
				if (escaped)
					state.pos++;
				int from = state.pos;
				while (Peek(0) >= 0 && (char.IsLetterOrDigit((char)Peek(0)) || Peek(0) == '_' || Peek(0) >= 0x80))
					state.pos++;
				string name = Encoding.UTF8.GetString(state.text, from, state.pos - from);
				object keyword = escaped ? null : keywordTable[name];
				SetToken(keyword != null ? (int)keyword : (int)Token.Ident, start, name);
				return;
			}
			if (char.IsDigit((char)c) || (c == '$' && IsHex(Peek(1))) || (c == '%' && (Peek(1) == '0' || Peek(1) == '1')))
			{
				Number(start);
				return;
			}
			if (c == '\'' || c == '#')
			{
				StringLiteral(start);
				return;
			}
			for (int i = 0; i < operators.Length; i++)
				if (c == operators[i][0] && Peek(1) == operators[i][1])
				{
					state.pos += 2;
					SetToken((int)Token.Assign + i, start, operators[i]);
					return;
				}
			state.pos++;
			if (c == '(' && Peek(0) == '.') { state.pos++; c = '['; }
			else if (c == '.' && Peek(0) == ')') { state.pos++; c = ']'; }
			if ("+-*/=<>[].,():;^@".IndexOf((char)c) < 0)
				Error("strIllegalCharacter", start, Offset);
			SetToken(c, start, ((char)c).ToString());
		}

		private static bool IsIdentStart(int c)
		{
			return c >= 0 && (char.IsLetter((char)c) || c == '_' || c >= 0x80);
		}

		private static bool IsHex(int c)
		{
			return c >= 0 && Uri.IsHexDigit((char)c);
		}

		private static void Number(int start)
		{
			int token = (int)Token.IntConst;
			if (Peek(0) == '$' || Peek(0) == '%')
			{
				state.pos++;
				while (IsHex(Peek(0)) || Peek(0) == '_')
					state.pos++;
			}
			else
			{
				while (Peek(0) >= 0 && (char.IsDigit((char)Peek(0)) || Peek(0) == '_'))
					state.pos++;
				if (Peek(0) == '.' && Peek(1) >= 0 && char.IsDigit((char)Peek(1)))
				{
					token = (int)Token.RealConst;
					state.pos++;
					while (Peek(0) >= 0 && char.IsDigit((char)Peek(0)))
						state.pos++;
				}
				if (Peek(0) == 'e' || Peek(0) == 'E')
				{
					int sign = Peek(1) == '+' || Peek(1) == '-' ? 1 : 0;
					if (Peek(1 + sign) >= 0 && char.IsDigit((char)Peek(1 + sign)))
					{
						token = (int)Token.RealConst;
						state.pos += 1 + sign;
						while (Peek(0) >= 0 && char.IsDigit((char)Peek(0)))
							state.pos++;
					}
				}
			}
			SetToken(token, start, Encoding.ASCII.GetString(state.text, start - state.baseOffset, state.pos - (start - state.baseOffset)));
		}

		/// <summary>'text' with '' for a quote, and #n or #$n chars, in any sequence.</summary>
		private static void StringLiteral(int start)
		{
			StringBuilder value = new StringBuilder();
			for (;;)
			{
				if (Peek(0) == '\'')
				{
					state.pos++;
					int from = state.pos;
					for (;;)
					{
						if (Peek(0) < 0 || Peek(0) == '\n' || Peek(0) == '\r')
						{
							value.Append(Encoding.UTF8.GetString(state.text, from, state.pos - from));
							Error("strUnterminatedString", start, Offset);
							SetToken((int)Token.StringConst, start, value.ToString());
							return;
						}
						if (Peek(0) == '\'')
						{
							value.Append(Encoding.UTF8.GetString(state.text, from, state.pos - from));
							state.pos++;
							if (Peek(0) != '\'')
								break;
							value.Append('\'');
							from = state.pos + 1;
						}
						state.pos++;
					}
				}
				else if (Peek(0) == '#')
				{
					state.pos++;
					int from = state.pos;
					bool hex = Peek(0) == '$';
					if (hex)
						state.pos++;
					while (hex ? IsHex(Peek(0)) : (Peek(0) >= 0 && char.IsDigit((char)Peek(0))))
						state.pos++;
					string digits = Encoding.ASCII.GetString(state.text, from + (hex ? 1 : 0), state.pos - from - (hex ? 1 : 0));
					int code;
					if (digits.Length == 0 || !int.TryParse(digits, hex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer, null, out code))
						Error("strIllegalCharacter", start, Offset);
					else
						value.Append((char)code);
				}
				else
					break;
			}
			SetToken((int)Token.StringConst, start, value.ToString());
		}
	}
}
