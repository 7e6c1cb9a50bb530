/*
 * Quotes and unquotes SQL identifiers and splits SQL text into tokens. TDBXMetaDataUtil turns a
 * raw identifier into quoted form and back. It uses either a prefix/suffix pair or a single quote
 * string whose inner occurrences are doubled. TDBXSqlScanner walks a query one token at a time
 * from the index given to Init. Each NextToken call first clears the previous token's state, then
 * records the new token's span, and Id cuts that span from the query on demand, unquoting quoted
 * spans through UnquotedIdentifier. Words registered with RegisterId are matched after lowercasing
 * both sides and return the registered code instead of TokenId.
 */
namespace ZaldeTix
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System.ComponentModel;
  using System.Text;
  using System.Reflection;
  using Elrevia.Delphi;
  using TClass = Elrevia.Delphi.ClassReference;
  using ZaldeTix.Units;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  using DelphiSystem = Elrevia.Delphi.Units.System;

  [TUnitName("ZaldeTix.DBXMetaDataUtil")]
  public partial class TDBXMetaDataUtil {
    /// <summary>
    /// The prefix/suffix pair is used when the identifier does not contain QuoteSuffix or
    /// QuoteSuffix is empty; otherwise QuoteChar wraps it and every QuoteChar inside is doubled.
    /// Example with quote ", prefix [ and suffix ]: ab becomes [ab], while a]b"c contains ], so it
    /// becomes "a]b""c".
    /// </summary>
    public static String QuoteIdentifier([In] String UnquotedIdentifier, [In] String QuoteChar, [In] String QuotePrefix, [In] String QuoteSuffix)
      {
        String Result;
        Int32 index;
        StringBuilder quotedResult;

        quotedResult = new StringBuilder();

        index = UnquotedIdentifier.IndexOf(QuoteSuffix);

        // IndexOf of an empty suffix returns 0, so the length test is what keeps an empty suffix
        // on the prefix/suffix path.
        if (index < 0 || (QuoteSuffix?.Length ?? 0) == 0)
          {
            quotedResult.Append(QuotePrefix);
            quotedResult.Append(UnquotedIdentifier);
            quotedResult.Append(QuoteSuffix);
          }
        else
          {
            Int32 last;

            quotedResult.Append(QuoteChar);
            last = 0;
            index = UnquotedIdentifier.IndexOf(QuoteChar);

            // With an empty QuoteChar the loop is skipped, and the whole identifier is appended
            // between two empty strings, so it comes back unchanged.
            if (((QuoteChar?.Length ?? 0) > 0) && (index >= 0))
              {
                do
                  {
                    // Copy is 1-based: once index moves one past the quote found, Copy(last + 1,
                    // index - last) takes the 0-based characters from last through that quote, and
                    // the QuoteChar appended next doubles it. For a]b"c the quote is at 3, so a]b"
                    // is copied, " is added and last becomes 4.
                    index++;
                    quotedResult.Append(DelphiSystem.Copy(UnquotedIdentifier, last + 1, index - last));
                    quotedResult.Append(QuoteChar);
                    last = index;
                    index = UnquotedIdentifier.IndexOf(QuoteChar, last);
                  }
                  while (index >= 0);
              }

            // Appends the tail after the last doubled quote, or the whole identifier when it holds
            // no QuoteChar, then closes with QuoteChar.
            quotedResult.Append(DelphiSystem.Copy(UnquotedIdentifier, last + 1, (UnquotedIdentifier?.Length ?? 0) - last));
            quotedResult.Append(QuoteChar);
          }

        // The text is taken before the builder is released through FreeAndNil.
        String quoted = quotedResult.ToString();
        Object builder = quotedResult;
        SysUtils.FreeAndNil(ref builder);
        quotedResult = builder as StringBuilder;
        Result = (String) quoted;

        return Result;
      }

    /// <summary>
    /// Reverses QuoteIdentifier. A prefix/suffix-wrapped value only loses its ends, with no
    /// unescaping. A QuoteChar-wrapped value loses its ends, and each doubled QuoteChar collapses
    /// to one. Anything else is returned as given. The prefix test runs first, so when both forms
    /// match, the prefix/suffix cut wins.
    /// </summary>
    public static String UnquotedIdentifier([In] String QuotedIdentifier, [In] String QuoteChar, [In] String QuotePrefix, [In] String QuoteSuffix)
      {
        String Result;
        String unquotedIdentifier;
        String doubleQuote;
        Int32 index;
        StringBuilder unquotedResult;
        Int32 last;

        unquotedIdentifier = QuotedIdentifier;

        // Copy starts after the prefix and keeps the length minus both ends: [abc] gives Copy(s,
        // 2, 5 - 1 - 1), which is abc.
        if ((QuotePrefix?.Length ?? 0) > 0 && unquotedIdentifier.StartsWith(QuotePrefix) && unquotedIdentifier.EndsWith(QuoteSuffix))
          unquotedIdentifier = DelphiSystem.Copy(unquotedIdentifier, (QuotePrefix?.Length ?? 0) + 1, (unquotedIdentifier?.Length ?? 0) - (QuoteSuffix?.Length ?? 0) - (QuotePrefix?.Length ?? 0));
        else if ((QuoteChar?.Length ?? 0) > 0 && unquotedIdentifier.StartsWith(QuoteChar) && unquotedIdentifier.EndsWith(QuoteChar))
          {
            // The cut uses the QuoteChar length at both ends.
            unquotedIdentifier = DelphiSystem.Copy(unquotedIdentifier, (QuoteChar?.Length ?? 0) + 1, (unquotedIdentifier?.Length ?? 0) - 2 * (QuoteChar?.Length ?? 0));
            doubleQuote = QuoteChar + QuoteChar;
            index = unquotedIdentifier.IndexOf(doubleQuote);

            if (index >= 0)
              {
                unquotedResult = new StringBuilder();
                last = 0;
                if (index >= 0)
                  {
                    // Each pass copies the text before the pair, adds one QuoteChar and resumes
                    // after the pair. Example: "a""b" is cut to a""b, the pair at 1 yields a plus
                    // ", last becomes 3, no further pair is found, and the tail b gives a"b.
                    do
                      {
                        unquotedResult.Append(DelphiSystem.Copy(unquotedIdentifier, last + 1, index - last));
                        unquotedResult.Append(QuoteChar);
                        last = index + (doubleQuote?.Length ?? 0);
                        index = unquotedIdentifier.IndexOf(doubleQuote, last);
                      }
                      while (index >= 0);
                  }

                // Appends whatever follows the last pair.
                unquotedResult.Append(DelphiSystem.Copy(unquotedIdentifier, last + 1, (unquotedIdentifier?.Length ?? 0) - last));
                unquotedIdentifier = unquotedResult.ToString();
                Object builder = unquotedResult;
                SysUtils.FreeAndNil(ref builder);
                unquotedResult = builder as StringBuilder;
              }
          }

        Result = (String) unquotedIdentifier;

        return Result;
      }

    public void Free()
      {
        TObjectHelper.Free(this);
      }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
      {
        return TObjectHelper.ClassType(this);
      }

    /// <summary>
    /// These static members take the metaclass as Self, cast it to TClass and forward to
    /// TObjectHelper; the instance members pass this.
    /// </summary>
    [TMethod(4)]
    public static String ClassName(TDBXMetaDataUtil.MetaClass Self)
      {
        return TObjectHelper.ClassName((TClass) Self);
      }

    [TMethod(4)]
    public static Boolean ClassNameIs(TDBXMetaDataUtil.MetaClass Self, [In] String Name)
      {
        return TObjectHelper.ClassNameIs((TClass) Self, Name);
      }

    [TMethod(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TDBXMetaDataUtil.MetaClass Self)
      {
        return TObjectHelper.ClassParent((TClass) Self);
      }

    [TMethod(4)]
    public static Type ClassInfo(TDBXMetaDataUtil.MetaClass Self)
      {
        return TObjectHelper.ClassInfo((TClass) Self);
      }

    [TMethod(4)]
    public static Boolean InheritsFrom(TDBXMetaDataUtil.MetaClass Self, TClass AClass)
      {
        return TObjectHelper.InheritsFrom((TClass) Self, AClass);
      }

    [TMethod(4)]
    public static MemberInfo MethodAddress(TDBXMetaDataUtil.MetaClass Self, [In] String AName)
      {
        return TObjectHelper.MethodAddress((TClass) Self, AName);
      }

    [TMethod(4)]
    public static String MethodName(TDBXMetaDataUtil.MetaClass Self, MemberInfo ACode)
      {
        return TObjectHelper.MethodName((TClass) Self, ACode);
      }

    public Object FieldAddress([In] String AName)
      {
        return TObjectHelper.FieldAddress(this, AName);
      }

    public void Dispatch(ref Object Message)
      {
        TObjectHelper.Dispatch(this, ref Message);
      }

    /// <summary>
    /// Forces the class constructor of Units.DBXMetaDataUtil to run, so that unit's static setup is
    /// done before this class is used.
    /// </summary>
    static TDBXMetaDataUtil()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Units.DBXMetaDataUtil).TypeHandle);
      }
  }

  [TUnitName("ZaldeTix.DBXSqlScanner")]
  public partial class TDBXSqlScanner : IDisposable {
    /// <summary>
    /// Token codes are negative; for a registered keyword, UnquotedToken returns the code stored by
    /// RegisterId instead of TokenId.
    /// </summary>
    public const sbyte TokenEos = -1; //*< End of Sql */
    public const sbyte TokenId = -2; //*< An identifier token, can be quoted. */
    public const sbyte TokenComma = -3; //*< A , */
    public const sbyte TokenPeriod = -4; //*< A . */
    public const sbyte TokenSemicolon = -5; //*< A ; */
    public const sbyte TokenOpenParen = -6; //*< A ( */
    public const sbyte TokenCloseParen = -7; //*< A ) */
    public const sbyte TokenNumber = -8; //*< A number */
    public const sbyte TokenSymbol = -9; //*< Some other symbol */
    public const sbyte TokenError = -10; //*< Error in the Sql */
    protected internal bool Disposed_ = false;
    /// <summary>
    /// The quote strings are kept for GetId's call to UnquotedIdentifier. The Char fields below
    /// hold their single characters, or '\0' for a null or empty string, for matching while
    /// scanning.
    /// </summary>
    internal String FQuotePrefix = null;
    internal String FQuoteSuffix = null;
    internal String FQuote = null;
    internal Char FQuotePrefixChar = default(Char);
    internal Char FQuoteSuffixChar = default(Char);
    internal Char FQuoteChar = default(Char);
    internal TDBXObjectStore FKeywords = null;
    internal String FQuery = null;
    internal Int32 FQueryLength = 0;
    /// <summary>
    /// FIndex is the 0-based position of the next character to read. FStartOfId and FEndOfId bound
    /// the last token as a half-open range, quotes included, and FId caches its text once Id is
    /// read.
    /// </summary>
    internal Int32 FIndex = 0;
    internal Int32 FStartOfId = 0;
    internal Int32 FEndOfId = 0;
    internal String FId = null;
    internal Boolean FWasId = false;
    internal Boolean FWasQuoted = false;
    internal Char FSymbol = default(Char);

    /// <summary>
    /// ToQuoteChar throws for any quote string longer than one character, so multi-character quotes
    /// are rejected here rather than during scanning.
    /// </summary>
    public TDBXSqlScanner([In] String QuoteChar, [In] String QuotePrefix, [In] String QuoteSuffix)
      {
        FQuotePrefix = QuotePrefix;
        FQuoteSuffix = QuoteSuffix;
        FQuote = QuoteChar;
        FQuotePrefixChar = ToQuoteChar(QuotePrefix);
        FQuoteSuffixChar = ToQuoteChar(QuoteSuffix);
        FQuoteChar = ToQuoteChar(QuoteChar);
      }

    [TIdentifier("Destroy")]
    public virtual void Dispose()
      {
        // The Disposed_ flag makes later calls do nothing, so the keyword store is released once.
        if (!Disposed_)
          {
            Object Keywords = FKeywords;
            SysUtils.FreeAndNil(ref Keywords);
            FKeywords = Keywords as TDBXObjectStore;
            Disposed_ = true;
          }
      }

    /// <summary>
    /// The store is created on the first registration. The key is lowercased with WideLowerCase,
    /// and UnquotedToken lowercases the scanned text the same way, so SELECT and select find the
    /// same entry.
    /// </summary>
    public void RegisterId([In] String Id, [In] Int32 Token)
      {
        if (FKeywords == null)
          FKeywords = new TDBXObjectStore();

        FKeywords[SysUtils.WideLowerCase(Id)] = new TDBXInt32Object(Token);
      }

    public void Init([In] String Query)
      {
        Init(Query, 0);
      }

    /// <summary>
    /// StartIndex is a 0-based position. A null query gives length 0, so the first NextToken
    /// returns TokenEos, and ResetId clears any token left from the previous query.
    /// </summary>
    public void Init([In] String Query, [In] Int32 StartIndex)
      {
        FQuery = Query;
        FQueryLength = Query?.Length ?? 0;
        FIndex = StartIndex;
        ResetId();
      }

    /// <summary>
    /// Only the position is restored: Id, Symbol and Quoted still describe the peeked token until
    /// the next scan resets them.
    /// </summary>
    public Int32 LookAtNextToken()
      {
        Int32 Result;
        Int32 index;
        Int32 token;

        index = FIndex;
        token = NextToken();
        FIndex = index;
        Result = token;

        return Result;
      }

    public Int32 NextToken()
      {
        Char ch;
        Int32 index;

        // ResetId runs first so that a symbol, number or end of text never reports the previous
        // identifier.
        ResetId();
        while (FIndex < FQueryLength)
          {
            index = FIndex;
            // FIndex is advanced past the character before it is classified, so every scanning
            // helper finds the token's first character at FIndex - 1.
            FIndex++;
            ch = FQuery[index];

            switch (ch)
              {
                case '\t':
                case '\n':
                case '\r':
                case ' ':
                  continue;

                case '(':
                  FSymbol = ch;
                  return TokenOpenParen;

                case ')':
                  FSymbol = ch;
                  return TokenCloseParen;

                case ',':
                  FSymbol = ch;
                  return TokenComma;

                case '.':
                  FSymbol = ch;
                  return TokenPeriod;

                case ';':
                  FSymbol = ch;
                  return TokenSemicolon;
              }

            if (ch >= '0' && ch <= '9')
              return ScanNumber();

            // Order matters: a character equal to both FQuoteChar and FQuotePrefixChar is read as
            // a QuoteChar-quoted token.
            if (ch == FQuoteChar)
              return QuotedToken();

            if (ch == FQuotePrefixChar)
              return PrefixQuotedToken();

            if (Char.IsLetter(ch) || ch == '$' || ch == '_')
              return UnquotedToken();

            // Two dashes start a line comment that is skipped before scanning resumes; a lone dash
            // goes to ScanSymbol.
            if (ch == '-' && FIndex < FQueryLength && FQuery[FIndex] == '-')
              SkipToEndOfLine();
            else
              return ScanSymbol();
          }

        return TokenEos;
      }

    /// <summary>
    /// True only when the last token was an identifier, quoted or not, whose Id after unquoting
    /// compares equal under WStrCmp. After a number or symbol it is false even if the text matches.
    /// </summary>
    public Boolean IsKeyword([In] String Keyword)
      {
        Boolean Result;
        Int32 Matched;

        if (!FWasId || DelphiSystem.WStrCmp(Keyword, Id) != 0)
          Matched = 0;
        else
          Matched = 1;
        Result = Matched != 0;

        return Result;
      }

    [Browsable(false)]
    public String Id
      {
        get
          {
            String Result;

            Result = (String) GetId();
            return Result;
          }
      }

    [Browsable(false)]
    public Boolean Quoted
      {
        get
          {
            Boolean Result;

            Result = (Boolean) FWasQuoted;
            return Result;
          }
      }

    [Browsable(false)]
    public Char Symbol
      {
        get
          {
            Char Result;

            Result = (Char) FSymbol;
            return Result;
          }
      }

    [Browsable(false)]
    public String SqlQuery
      {
        get
          {
            String Result;

            Result = (String) FQuery;
            return Result;
          }
      }

    [Browsable(false)]
    public Int32 NextIndex
      {
        get
          {
            Int32 Result;

            Result = (Int32) FIndex;
            return Result;
          }
      }

    /// <summary>
    /// Copy is 1-based, so start + 1 with length end - start cuts exactly the half-open span.
    /// Quoted spans include their quotes and are unquoted with the scanner's own quote strings, and
    /// the result stays cached until ResetId. Numbers also set the span, so Id returns their text
    /// even though FWasId stays false.
    /// </summary>
    protected internal String GetId()
      {
        String Result;

        if (DBXPlatform.StringIsNil(FId))
          {
            FId = DelphiSystem.Copy(FQuery, FStartOfId + 1, FEndOfId - FStartOfId);
            if (FWasQuoted)
              FId = TDBXMetaDataUtil.UnquotedIdentifier(FId, FQuote, FQuotePrefix, FQuoteSuffix);
          }

        Result = (String) FId;

        return Result;
      }

    /// <summary>
    /// A null or empty string gives '\0'; a single character is returned as is.
    /// </summary>
    internal static Char ToQuoteChar([In] String QuoteString)
      {
        Char Result;

        if (DBXPlatform.StringIsNil(QuoteString) || (QuoteString?.Length ?? 0) == 0)
          Result = '\x0000';
        else
          {
            if ((QuoteString?.Length ?? 0) > 1)
              throw new Exception(DelphiSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIllegalArgument"));
            Result = (Char) QuoteString[0];
          }

        return Result;
      }

    internal void ResetId()
      {
        FId = null;
        FStartOfId = 0;
        FEndOfId = 0;
        FWasId = false;
        FWasQuoted = false;
        FSymbol = '\x0000';
      }

    /// <summary>
    /// Digits and any number of periods are accepted, so 1.2.3 is one token. Example: for 12.5)
    /// NextToken has consumed 1 and FStartOfId is 0. The loop stops at ) and steps back to 4, so Id
    /// is 12.5.
    /// </summary>
    internal Int32 ScanNumber()
      {
        Char ch;
        Int32 index;

        FStartOfId = FIndex - 1;
        while (FIndex < FQueryLength)
          {
            index = FIndex;
            FIndex++;
            ch = FQuery[index];
            if (ch != '.' && (ch < '0' || ch > '9'))
              {
                FIndex--;
                FEndOfId = FIndex;
                return TokenNumber;
              }
          }

        FEndOfId = FIndex;
        return TokenNumber;
      }

    /// <summary>
    /// A QuoteChar followed by another QuoteChar is an escaped quote, and both are skipped. A
    /// QuoteChar followed by anything else, or by the end, closes the token, with FEndOfId just
    /// past it. Running out of text first returns TokenError.
    /// </summary>
    internal Int32 QuotedToken()
      {
        Char ch;
        Int32 i;

        FStartOfId = FIndex - 1;
        while (FIndex < FQueryLength)
          {
            i = FIndex;
            FIndex++;
            ch = FQuery[i];
            if (ch == FQuoteChar)
              {
                if (FIndex == FQueryLength || FQuery[FIndex] != FQuoteChar)
                  {
                    FEndOfId = FIndex;
                    FWasId = true;
                    FWasQuoted = true;
                    return TokenId;
                  }

                FIndex++;
              }
          }

        return TokenError;
      }

    /// <summary>
    /// The token ends at the first suffix character, with no escape for a suffix inside the name.
    /// No suffix before the end gives TokenError.
    /// </summary>
    internal Int32 PrefixQuotedToken()
      {
        Char ch;
        Int32 i;

        FStartOfId = FIndex - 1;
        while (FIndex < FQueryLength)
          {
            i = FIndex;
            FIndex++;
            ch = FQuery[i];
            if (ch == FQuoteSuffixChar)
              {
                FEndOfId = FIndex;
                FWasId = true;
                FWasQuoted = true;
                return TokenId;
              }
          }

        return TokenError;
      }

    internal Int32 UnquotedToken()
      {
        Int32 Result;
        Char ch;
        Int32 index;
        Int32 token;
        TDBXInt32Object keywordToken;

        // -2 is TokenId, which is kept when the word is not a registered keyword.
        token = -2;
        FStartOfId = FIndex - 1;
        while (FIndex < FQueryLength)
          {
            index = FIndex;
            FIndex++;
            ch = FQuery[index];
            if (!Char.IsLetterOrDigit(ch) && ch != '$' && ch != '_')
              {
                // Steps back so the delimiter is read by the next NextToken.
                FIndex--;
                break;
              }
          }

        FEndOfId = FIndex;
        FWasId = true;
        if (FKeywords != null)
          {
            // Reading Id here fills the cache from the span just set.
            keywordToken = FKeywords[SysUtils.WideLowerCase(Id)] as TDBXInt32Object;
            if (keywordToken != null)
              token = keywordToken.IntValue();
          }

        Result = token;

        return Result;
      }

    internal Int32 ScanSymbol()
      {
        Int32 Result;

        // FIndex - 1 is the character NextToken just consumed; -9 is TokenSymbol.
        FSymbol = (Char) FQuery[FIndex - 1];
        Result = -9;
        return Result;
      }

    internal void SkipToEndOfLine()
      {
        Int32 i;
        Char ch;

        // Seeding ch with '-' lets the loop start. It consumes up to and including the first CR or
        // LF, or to the end of the query.
        ch = '-';
        while (ch != '\r' && ch != '\n' && FIndex < FQueryLength)
          {
            i = FIndex;
            FIndex++;
            ch = FQuery[i];
          }
      }

    public void Free()
      {
        TObjectHelper.Free(this);
      }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
      {
        return TObjectHelper.ClassType(this);
      }

    [TMethod(4)]
    public static String ClassName(TDBXSqlScanner.MetaClass Self)
      {
        return TObjectHelper.ClassName((TClass) Self);
      }

    [TMethod(4)]
    public static Boolean ClassNameIs(TDBXSqlScanner.MetaClass Self, [In] String Name)
      {
        return TObjectHelper.ClassNameIs((TClass) Self, Name);
      }

    [TMethod(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TDBXSqlScanner.MetaClass Self)
      {
        return TObjectHelper.ClassParent((TClass) Self);
      }

    [TMethod(4)]
    public static Type ClassInfo(TDBXSqlScanner.MetaClass Self)
      {
        return TObjectHelper.ClassInfo((TClass) Self);
      }

    [TMethod(4)]
    public static Boolean InheritsFrom(TDBXSqlScanner.MetaClass Self, TClass AClass)
      {
        return TObjectHelper.InheritsFrom((TClass) Self, AClass);
      }

    [TMethod(4)]
    public static MemberInfo MethodAddress(TDBXSqlScanner.MetaClass Self, [In] String AName)
      {
        return TObjectHelper.MethodAddress((TClass) Self, AName);
      }

    [TMethod(4)]
    public static String MethodName(TDBXSqlScanner.MetaClass Self, MemberInfo ACode)
      {
        return TObjectHelper.MethodName((TClass) Self, ACode);
      }

    public Object FieldAddress([In] String AName)
      {
        return TObjectHelper.FieldAddress(this, AName);
      }

    public void Dispatch(ref Object Message)
      {
        TObjectHelper.Dispatch(this, ref Message);
      }

    /// <summary>
    /// Forces the class constructor of Units.DBXSqlScanner to run before this class is used.
    /// </summary>
    static TDBXSqlScanner()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Units.DBXSqlScanner).TypeHandle);
      }
  }
}
