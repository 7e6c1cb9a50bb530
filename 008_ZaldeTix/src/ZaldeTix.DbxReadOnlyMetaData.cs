/*
 * Quotes and unquotes SQL identifiers, splits SQL text into tokens, and defines an exception for
 * metadata errors. TDBXSqlScanner is built with its quote strings and may be given keywords
 * through RegisterId. Init then points it at a query, and NextToken or LookAtNextToken is called
 * repeatedly until TokenEos. Each token call clears the previous token's state and records a start
 * and end position in the query. Id turns that span into text on demand, passing quoted spans
 * through TDBXMetaDataUtil.UnquotedIdentifier. QuoteIdentifier goes the other way, building the
 * prefix/suffix form or the doubled-quote form that the scanner and UnquotedIdentifier read back.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace ZaldeTix {

	[TUnitName(@"ZaldeTix.DBXMetaDataUtil")]
	public class TDBXMetaDataUtil  {
		
		
		/// <summary>
		/// If the identifier does not contain QuoteSuffix, or the suffix is empty, it is wrapped as
		/// prefix + identifier + suffix. Otherwise it is wrapped in QuoteChar with every QuoteChar
		/// inside doubled. Example with quote and suffix both ": a"b gives "a""b".
		/// </summary>
		public static string QuoteIdentifier([In] string UnquotedIdentifier, [In] string QuoteChar, [In] string QuotePrefix, [In] string QuoteSuffix) {
			StringBuilder Buffer = new StringBuilder();
			int StartOfId = 0;
			string result;
			int QuoteIndex = UnquotedIdentifier.IndexOf(QuoteSuffix);
			if (((QuoteIndex) < (0)) || (((QuoteSuffix != null) ? QuoteSuffix.Length : 0) == (0))) {
				Buffer.Append(QuotePrefix);
				Buffer.Append(UnquotedIdentifier);
				Buffer.Append(QuoteSuffix);
			} else {
				Buffer.Append(QuoteChar);
				StartOfId = 0;
				QuoteIndex = UnquotedIdentifier.IndexOf(QuoteChar);
				if ((((QuoteChar != null) ? QuoteChar.Length : 0) > (0)) && ((QuoteIndex) >= (0))) {
					// DelphiSystem.Copy is 1-based, so StartOfId + 1 reads from the 0-based
					// StartOfId. Tracing a"b: the quote is at 1, QuoteIndex becomes 2, and a" is
					// appended plus an extra ". Then StartOfId = 2 and no further quote is found.
					do {
						QuoteIndex = (QuoteIndex) + (1);
						Buffer.Append(DelphiSystem.Copy (UnquotedIdentifier, ((StartOfId) + (1)), ((QuoteIndex) - (StartOfId))));
						Buffer.Append(QuoteChar);
						StartOfId = QuoteIndex;
						QuoteIndex = UnquotedIdentifier.IndexOf(QuoteChar, StartOfId);
					} while (((QuoteIndex) >= (0)));
				}
				// Appends the tail after the last doubled quote, which is the whole identifier
				// when QuoteChar never occurs. For a"b this is Copy(s, 3, 1) = b.
				Buffer.Append(DelphiSystem.Copy (UnquotedIdentifier, ((StartOfId) + (1)), (((UnquotedIdentifier != null) ? UnquotedIdentifier.Length : 0) - (StartOfId))));
				Buffer.Append(QuoteChar);
			}
			result = Buffer.ToString();
			object __tempVar0 = Buffer;
			SysUtils.FreeAndNil(ref __tempVar0);
			Buffer = __tempVar0 as StringBuilder;
			return result;
		}
		
		/// <summary>
		/// Strips one level of quoting and returns any other input unchanged. The prefix/suffix
		/// form is tried first, and its inner text is returned as is. Only the QuoteChar form has
		/// its doubled quotes collapsed back to single ones.
		/// </summary>
		public static string UnquotedIdentifier([In] string QuotedIdentifier, [In] string QuoteChar, [In] string QuotePrefix, [In] string QuoteSuffix) {
			string s;
			int Index = 0, Temp = 0;
			string result;
			s = QuotedIdentifier;
			if ((((QuotePrefix != null) ? QuotePrefix.Length : 0) > (0)) && s.StartsWith(QuotePrefix) && s.EndsWith(QuoteSuffix)) {
				// Removes QuotePrefix.Length characters from the front and QuoteSuffix.Length from
				// the end. Example: [ab] with prefix [ and suffix ] gives ab.
				s = DelphiSystem.Copy (s, ((((QuotePrefix != null) ? QuotePrefix.Length : 0)) + (1)), (((s != null) ? s.Length : 0) - (((((QuoteSuffix != null) ? QuoteSuffix.Length : 0)) + (((QuotePrefix != null) ? QuotePrefix.Length : 0))))));
			} else if ((((QuoteChar != null) ? QuoteChar.Length : 0) > (0)) && s.StartsWith(QuoteChar) && s.EndsWith(QuoteChar)) {
				s = DelphiSystem.Copy (s, ((QuoteChar.Length) + (1)), (((s != null) ? s.Length : 0) - ((QuoteChar.Length) + (QuoteChar.Length))));
				string QuoteString = QuoteChar + QuoteChar;
				Index = s.IndexOf(QuoteString);
				if ((Index) >= (0)) {
					StringBuilder Buffer;
					Buffer = new StringBuilder();
					Temp = 0;
					if ((Index) >= (0)) {
						// Copies each run before a doubled quote and then one QuoteChar, and
						// resumes just past the pair. For a""b: Index = 1, append a and ", Temp =
						// 3. No further pair is found, and the tail b is appended, giving a"b.
						do {
							Buffer.Append(DelphiSystem.Copy (s, ((Temp) + (1)), ((Index) - (Temp))));
							Buffer.Append(QuoteChar);
							Temp = (Index) + (((QuoteString != null) ? QuoteString.Length : 0));
							Index = s.IndexOf(QuoteString, Temp);
						} while (((Index) >= (0)));
					}
					Buffer.Append(DelphiSystem.Copy (s, ((Temp) + (1)), (((s != null) ? s.Length : 0) - (Temp))));
					s = Buffer.ToString();
					object __tempVar0 = Buffer;
					SysUtils.FreeAndNil(ref __tempVar0);
					Buffer = __tempVar0 as StringBuilder;
				}
			}
			result = s;
			return result;
		}
	}

	/// <summary>
	/// Single-pass tokenizer over one SQL string at a time. Token codes are negative constants, or
	/// whatever code a keyword was registered with.
	/// </summary>
	[TUnitName(@"ZaldeTix.DBXSqlScanner")]
	public class TDBXSqlScanner: IDisposable  {
		
		protected internal bool Disposed_;
		/// <summary>
		/// The string forms are kept for unquoting Id. The char forms are what the scanning loop
		/// compares against, and are (char)0 when the string is empty.
		/// </summary>
		internal string FQuotePrefix, FQuoteSuffix, FQuote;
		internal char FQuotePrefixChar, FQuoteSuffixChar, FQuoteChar;
		internal TDBXObjectStore FKeywords;
		internal string FQuery;
		/// <summary>
		/// FIndex is the 0-based position of the next unread character. FStartOfId and FEndOfId
		/// bound the current token, with the end exclusive.
		/// </summary>
		internal int FIndex, FStartOfId, FEndOfId;
		internal string FId;
		internal bool FWasId, FWasQuoted;
		internal char FSymbol;
		public const sbyte TokenEos = -1;
		public const sbyte TokenId = -2;
		public const sbyte TokenComma = -3;
		public const sbyte TokenPeriod = -4;
		public const sbyte TokenSemicolon = -5;
		public const sbyte TokenOpenParen = -6;
		public const sbyte TokenCloseParen = -7;
		public const sbyte TokenNumber = -8;
		public const sbyte TokenSymbol = -9;
		public const sbyte TokenError = -10;
		/// <summary>
		/// ToQuoteChar throws here if any quote string is longer than one character.
		/// </summary>
		public TDBXSqlScanner([In] string QuoteChar, [In] string QuotePrefix, [In] string QuoteSuffix) {
			FQuotePrefix = QuotePrefix;
			FQuoteSuffix = QuoteSuffix;
			FQuote = QuoteChar;
			FQuotePrefixChar = ToQuoteChar(QuotePrefix);
			FQuoteSuffixChar = ToQuoteChar(QuoteSuffix);
			FQuoteChar = ToQuoteChar(QuoteChar);
		}
		
		/// <summary>
		/// Frees the keyword store only once, because Disposed_ blocks a second pass.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				object __tempVar1 = FKeywords;
				SysUtils.FreeAndNil(ref __tempVar1);
				FKeywords =  __tempVar1 as TDBXObjectStore;
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Keys are stored lowercased, so keyword matching in UnquotedToken ignores case.
		/// Registering the same keyword again replaces its token code.
		/// </summary>
		public void RegisterId([In] string Id, [In] int Token) {
			if (FKeywords == null) {
				FKeywords = new TDBXObjectStore();
			}
			FKeywords[SysUtils.WideLowerCase(Id)] = new TDBXInt32Object(Token);
		}
		
		public void Init([In] string Query) {
			Init(Query, 0);
		}
		
		/// <summary>
		/// StartIndex is 0-based and becomes the next read position.
		/// </summary>
		public void Init([In] string Query, [In] int StartIndex) {
			FQuery = Query;
			FIndex = StartIndex;
			ResetId();
		}
		
		/// <summary>
		/// Only the read position is restored. Id, Symbol and Quoted still describe the peeked
		/// token until the next call clears them.
		/// </summary>
		public int LookAtNextToken() {
			int SaveNextIndex;
			int result;
			SaveNextIndex = FIndex;
			result = NextToken();
			FIndex = SaveNextIndex;
			return result;
		}
		
		/// <summary>
		/// Whitespace and -- line comments are skipped. Each of ( ) , . ; is returned as its own
		/// token with Symbol set. A digit, a quote, a prefix, a letter, $ or _ hands off to a
		/// sub-scanner. Any other character, including a lone -, becomes TokenSymbol.
		/// </summary>
		public int NextToken() {
			int result;
			result = 0;
			ResetId();
			while ((FIndex) < ((FQuery != null) ? FQuery.Length : 0)) {
				char Ch;
				Ch = FQuery[(FIndex + 1) - 1];
				FIndex = (FIndex) + (1);
				switch (Ch) {
					case (char)(9):
					case (char)(10):
					case (char)(13):
					case (char)(32):
						continue;
					case (char)(40):
						FSymbol = Ch;
						result = TokenOpenParen;
						return result;
					case (char)(41):
						FSymbol = Ch;
						result = TokenCloseParen;
						return result;
					case (char)(44):
						FSymbol = Ch;
						result = TokenComma;
						return result;
					case (char)(46):
						FSymbol = Ch;
						result = TokenPeriod;
						return result;
					case (char)(59):
						FSymbol = Ch;
						result = TokenSemicolon;
						return result;
					case (char)(48):
					case (char)(49):
					case (char)(50):
					case (char)(51):
					case (char)(52):
					case (char)(53):
					case (char)(54):
					case (char)(55):
					case (char)(56):
					case (char)(57):
						result = ScanNumber();
						return result;
					default: 
						// The quote character is tested before the prefix character, so if both
						// are the same the doubled-quote rule applies.
						if (Ch == FQuoteChar) {
							result = QuotedToken();
							return result;
						} else if (Ch == FQuotePrefixChar) {
							result = PrefixQuotedToken();
							return result;
						} else if (Char.IsLetter(Ch) || (((Ch == '$')) || (Ch == '_'))) {
							result = UnquotedToken();
							return result;
						} else if (Ch == '-') {
							if ((FIndex) < ((FQuery != null) ? FQuery.Length : 0)) {
								if (FQuery[(FIndex + 1) - 1] == '-') {
									SkipToEndOfLine();
									continue;
								}
							}
						}
						result = ScanSymbol();
						return result;
				}
			}
			result = TokenEos;
			return result;
		}
		
		/// <summary>
		/// Case-sensitive match against the unquoted Id. It is true only after an identifier or
		/// keyword token, never after a number.
		/// </summary>
		public bool IsKeyword([In] string Keyword) {
			bool result;
			if ((FWasId) && (DelphiSystem.CompareStr (Keyword, Id) == (0))) {
				result = true;
			} else {
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Builds the text from the recorded span on first use and caches it in FId until ResetId.
		/// A span that started with a quote is unquoted using the stored quote strings.
		/// </summary>
		protected internal string GetId() {
			string result;
			if (DBXPlatformUtil.StringIsNil(FId)) {
				FId = DelphiSystem.Copy (FQuery, ((FStartOfId) + (1)), ((FEndOfId) - (FStartOfId)));
				if (FWasQuoted) {
					FId = TDBXMetaDataUtil.UnquotedIdentifier(FId, FQuote, FQuotePrefix, FQuoteSuffix);
				}
			}
			result = FId;
			return result;
		}
		
		/// <summary>
		/// Returns (char)0 for a nil or empty string, and throws for more than one character.
		/// </summary>
		internal static char ToQuoteChar([In] string QuoteString) {
			char result;
			if (DBXPlatformUtil.StringIsNil(QuoteString) || (((QuoteString != null) ? QuoteString.Length : 0) == (0))) {
				result = (char)(0);
			} else {
				if ((((QuoteString != null) ? QuoteString.Length : 0) > (1))) {
					throw new Exception(DelphiSystem.LoadResString (typeof(DBXPlatformUtil), @"ZaldeTix.DBXPlatformUtil:SIllegalArgument"));
				}
				result = QuoteString[0];
			}
			return result;
		}
		
		/// <summary>
		/// Called at the start of every token so no state from the previous token leaks into the
		/// next.
		/// </summary>
		internal void ResetId() {
			FId = null;
			FStartOfId = 0;
			FEndOfId = 0;
			FWasId = false;
			FWasQuoted = false;
			FSymbol = (char)(0);
		}
		
		/// <summary>
		/// Accepts any mix of digits and dots without checking the form, so 1.2.3 is one number.
		/// The first character was already consumed, so the start is FIndex - 1.
		/// </summary>
		internal int ScanNumber() {
			int result;
			FStartOfId = (FIndex) - (1);
			while ((FIndex) < ((FQuery != null) ? FQuery.Length : 0)) {
				char Ch;
				Ch = FQuery[(FIndex + 1) - 1];
				FIndex = (FIndex) + (1);
				if (!(((Ch == '.')) || ((((Ch) >= (48)) && ((Ch) <= (57)))))) {
					// Steps back so the terminating character is read again as the next token.
					FIndex = (FIndex) - (1);
					FEndOfId = FIndex;
					result = TokenNumber;
					return result;
				}
			}
			FEndOfId = FIndex;
			result = TokenNumber;
			return result;
		}
		
		/// <summary>
		/// Two quote characters in a row are an escaped quote and do not end the token. For "a""b"
		/// the scan stops only at the final quote. Reaching the end of the text without a closing
		/// quote yields TokenError.
		/// </summary>
		internal int QuotedToken() {
			int result;
			FStartOfId = (FIndex) - (1);
			while ((FIndex) < ((FQuery != null) ? FQuery.Length : 0)) {
				char Ch;
				Ch = FQuery[(FIndex + 1) - 1];
				FIndex = (FIndex) + (1);
				if (Ch == FQuoteChar) {
					if ((FIndex) < ((FQuery != null) ? FQuery.Length : 0) && (FQuery[(FIndex + 1) - 1] == (FQuoteChar))) {
						FIndex = (FIndex) + (1);
					} else {
						FEndOfId = FIndex;
						FWasId = true;
						FWasQuoted = true;
						result = TokenId;
						return result;
					}
				}
			}
			result = TokenError;
			return result;
		}
		
		/// <summary>
		/// Ends at the first suffix character, with no escaping. Missing the suffix yields
		/// TokenError.
		/// </summary>
		internal int PrefixQuotedToken() {
			int result;
			FStartOfId = (FIndex) - (1);
			while ((FIndex) < ((FQuery != null) ? FQuery.Length : 0)) {
				char Ch;
				Ch = FQuery[(FIndex + 1) - 1];
				FIndex = (FIndex) + (1);
				if (Ch == FQuoteSuffixChar) {
					FEndOfId = FIndex;
					FWasId = true;
					FWasQuoted = true;
					result = TokenId;
					return result;
				}
			}
			result = TokenError;
			return result;
		}
		
		/// <summary>
		/// Consumes letters, digits, $ and _, and steps back over the first character that is none
		/// of these.
		/// </summary>
		internal int UnquotedToken() {
			char Ch;
			int result;
			result = TokenId;
			FStartOfId = (FIndex) - (1);
			while ((FIndex) < ((FQuery != null) ? FQuery.Length : 0)) {
				Ch = FQuery[(FIndex + 1) - 1];
				FIndex = (FIndex) + (1);
				if (!(System.Char.IsLetterOrDigit(Ch)) && !((((Ch == '$')) || (Ch == '_')))) {
					FIndex = (FIndex) - (1);
					break;
				}
			}
			FEndOfId = FIndex;
			FWasId = true;
			if (FKeywords != null) {
				TDBXInt32Object IntToken;
				// Reading Id here also caches the raw text. A registered keyword returns its code,
				// but FWasId stays true.
				IntToken = FKeywords[SysUtils.WideLowerCase(Id)] as TDBXInt32Object;
				if (IntToken != null) {
					result = IntToken.IntValue();
				}
			}
			return result;
		}
		
		/// <summary>
		/// FIndex has already moved past the character, so FIndex - 1 is the symbol itself.
		/// </summary>
		internal int ScanSymbol() {
			int result;
			FSymbol = FQuery[((FIndex) - (1)) + (1 - 1)];
			result = TokenSymbol;
			return result;
		}
		
		/// <summary>
		/// Ch starts as - only so the loop is entered. The loop consumes up to and including the
		/// first CR or LF, or stops at the end of the text.
		/// </summary>
		internal void SkipToEndOfLine() {
			char Ch = (char)(45);
			while ((Ch != '\r') && (Ch != '\n') && ((FIndex) < ((FQuery != null) ? FQuery.Length : 0))) {
				Ch = FQuery[(FIndex + 1) - 1];
				FIndex = (FIndex) + (1);
			}
		}
		
		/// <summary>
		/// Set for identifiers, keywords and numbers. It is empty after punctuation, symbols and
		/// TokenEos, because their span stays 0 to 0.
		/// </summary>
		[Browsable(false)]
		public string Id {
			get {
				string result;
				result = GetId();
				return result;
			}
		}
		
		[Browsable(false)]
		public bool Quoted {
			get {
				bool result;
				result = FWasQuoted;
				return result;
			}
		}
		
		/// <summary>
		/// Holds the character for punctuation and TokenSymbol, and (char)0 after any other token.
		/// </summary>
		[Browsable(false)]
		public char Symbol {
			get {
				char result;
				result = FSymbol;
				return result;
			}
		}
		
		[Browsable(false)]
		public string SqlQuery {
			get {
				string result;
				result = FQuery;
				return result;
			}
		}
		
		/// <summary>
		/// The 0-based position where the next token scan will begin.
		/// </summary>
		[Browsable(false)]
		public int NextIndex {
			get {
				int result;
				result = FIndex;
				return result;
			}
		}
	}

	[TUnitName(@"ZaldeTix.DBXMetaDataError")]
	[Serializable()]
	public class TDBXMetaDataError: TDBXError  {
		
		/// <summary>
		/// A message given without a code is raised with error code 30.
		/// </summary>
		public TDBXMetaDataError([In] string Message): base(30, Message) {
			
		}
		
		protected internal TDBXMetaDataError(SerializationInfo Info, StreamingContext Context): base(Info, Context) {
			
		}
		
		public TDBXMetaDataError(int ErrorCode, [In] string ErrorMessage): base(ErrorCode, ErrorMessage) {
			
		}
		
		public TDBXMetaDataError() {
			
		}
		
		public TDBXMetaDataError(string message, Exception innerException): base(message, innerException) {
			
		}
	}

}
