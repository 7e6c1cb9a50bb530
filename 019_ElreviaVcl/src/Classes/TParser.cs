/*
 * Tokenizes text read from a TStream through a 4096-byte window. NextChar refills the window and
 * plants a 0 byte as the scan limit, keeping the byte it covered in FSaveChar. SkipBlanks and the
 * token readers scan from FTokenPtr and treat that 0 as the signal to refill, while FStartPtr,
 * FTokenPtr and FStringPtr bound the current token's text for TokenString and its conversions.
 * Every error ends in ErrorStr, which throws EParserError carrying the current line.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Classes {

public partial class TParser : System.Object, System.IDisposable {

  internal Elrevia.Vcl.Classes.TStream FStream;
  internal System.Int32 FSourceLinesBase;
  internal System.Byte[] FBuffer;
  /// <summary>
  /// End of the valid data in FBuffer; the stream's position corresponds to this index, which
  /// Dispose relies on.
  /// </summary>
  internal System.Int32 FBufPtr;
  internal System.Int32 FBufEnd;
  internal System.Int32 FTokenPtr;
  internal System.Int32 FTokenStrPtr;
  internal System.Int32 FStartPtr;
  internal System.Int32 FStringPtr;
  internal System.Int32 FSourceLine;
  internal System.Byte FSaveChar;
  internal System.Char FToken;
  internal System.Char FFloatType;
  internal System.String FWideStr;
  protected internal System.Boolean Disposed_;

/// <summary>
/// The saved byte is written back first because the sentinel may sit inside the bytes about to
/// move. Example: with FTokenPtr 4000 and FBufPtr 4096, the 96 unscanned bytes move to index 0,
/// FSourceLinesBase grows by 4000, and up to 4000 more bytes are read after them. If the window
/// comes back full, the sentinel goes to the index LineStart gives for two bytes before the end,
/// and a result of 0 raises SLineTooLong.
/// </summary>
internal void NextChar() {
  FSourceLinesBase += FTokenPtr;
  FBuffer[FTokenStrPtr] = FSaveChar;
  System.Int32 FTokenPtr_ = FBufPtr - FTokenPtr;
  if (FTokenPtr_ != 0) System.Array.Copy((System.Array) FBuffer, FTokenPtr, FBuffer, 0, FTokenPtr_);
  FBufPtr = FTokenPtr_;
  FBufPtr += FStream.Read(ref FBuffer, FBufPtr, FBufEnd - FBufPtr);
  FTokenPtr = 0;
  FTokenStrPtr = FBufPtr;
  if (FTokenStrPtr == FBufEnd) {
    FTokenStrPtr = Unit.LineStart(FBuffer, FTokenStrPtr - 2);
    if (FTokenStrPtr == 0) Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SLineTooLong"));
  }
  FSaveChar = FBuffer[FTokenStrPtr];
  FBuffer[FTokenStrPtr] = 0;
}

/// <summary>
/// Advances FTokenPtr past spaces and all bytes below 33, counting line feeds into FSourceLine. A 0
/// byte triggers a refill. The continue then rescans index 0 without advancing, and a 0 still there
/// after refilling means the stream has no more data, so the method returns on it.
/// </summary>
internal void SkipBlanks() {
  Byte TmpChar;

  for (;;) {
    TmpChar = FBuffer[FTokenPtr];
    switch (TmpChar) {
      case 0: NextChar(); if (FBuffer[FTokenPtr] != 0)  continue; else  {return;};
      case 10: ++FSourceLine; break;

      default :
        if (TmpChar >= 33) { return; }
        break;

    } /* switch */;
    ++FTokenPtr;
  } /* for */
}

public TParser(Elrevia.Vcl.Classes.TStream Stream) : base() {
  System.Byte[] NewBuffer;

  FStream = Stream;
  NewBuffer = new System.Byte[4096];
  if (FBuffer != null) System.Array.Copy((System.Array) FBuffer, (System.Array) NewBuffer, System.Math.Min(FBuffer.Length, 4096));
  FBuffer = NewBuffer;
  // The 0 at index 0 makes the first scan hit the sentinel and call NextChar to load data;
  // FSaveChar is also 0 then, so the first restore changes nothing.
  FBuffer[0] = 0;
  FBufPtr = 0;
  FBufEnd = 4096;
  FTokenPtr = 0;
  FTokenStrPtr = 0;
  FStartPtr = 0;
  FSourceLine = 1;
  NextToken();
}

public virtual void Dispose() {
  if (!Disposed_) {
    // Moves the stream back by the bytes buffered past the current token's start, so the next
    // reader of the stream begins at that token. Example: FBufPtr 500 and FStartPtr 120 seek by
    // -380 from the current position.
    if ((FBuffer != null ? FBuffer.Length : 0) > 0) FStream.Seek(FStartPtr - FBufPtr, Elrevia.Vcl.Classes.TSeekOrigin.soCurrent);
    Disposed_ = true;
  };
}

/// <summary>
/// Codes 1, 2 or 5, and 3 or 4 choose the identifier, string and number messages; any other code is
/// reported as the expected character itself.
/// </summary>
public void CheckToken(System.Char T) {
  if (Token != T) {
    switch (T) {
      case '\x0001': Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SIdentifierExpected")); break;
      case '\x0002':
      case '\x0005': Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SStringExpected")); break;
      case '\x0003':
      case '\x0004': Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SNumberExpected")); break;

      default: ErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCharExpected"), new System.Object[] { T }); break;

    } /* switch */;
  };
}

public void CheckTokenSymbol(System.String S) {
  if (!TokenSymbolIs(S)) ErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SSymbolExpected"), new System.Object[] { S });
}

/// <summary>
/// Error, ErrorFmt and ErrorStr never return normally: ErrorStr always throws, with the message and
/// FSourceLine filling the SParseError format. Code after a call to them does not run.
/// </summary>
public void Error(System.String Ident) {
  ErrorStr(Ident);
}

public void ErrorFmt(System.String Ident,  params System.Object[] Args) {
  ErrorStr(Elrevia.Vcl.Units.SysUtils.Format(Ident, Args));
}

public void ErrorStr(System.String Message) {
  EParserError.MetaEParserError ErrorClass = EParserError.MetaEParserError.Instance;
  throw EParserError.CreateFmt(ErrorClass, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SParseError"), new System.Object[] { Message, FSourceLine });
}

/// <summary>
/// Converts hex digits up to a closing '}' into bytes written to Stream, then moves to the next
/// token. Each HexToBin call is passed sizeof(IntPtr), and two digits are consumed per byte
/// produced, so a Count of 3 advances FTokenPtr by 6. A Count of 0 raises SInvalidBinary.
/// </summary>
public unsafe void HexToBinary(Elrevia.Vcl.Classes.TStream Stream) {
  Int32 Count;
  Byte[] Buf;

  Buf = new System.Byte[256];
  SkipBlanks();
  while (FBuffer[FTokenPtr] != '}') {
    Count = Unit.HexToBin(FBuffer, FTokenPtr, Buf, 0, sizeof(System.IntPtr));
    if (Count == 0) Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidBinary"));
    Stream.Write(Buf, Count);
    FTokenPtr += Count << 1;
    SkipBlanks();
  };
  NextToken();
}

/// <summary>
/// Example: after 8192 bytes have been slid out of the window and the token starts at index 15, the
/// result is 8207.
/// </summary>
public System.Int32 SourcePos() {
  return FSourceLinesBase + FStartPtr;
}

/// <summary>
/// Extends an identifier token over dotted parts, so for Form1.Button1 the returned text covers the
/// whole path. Each part after a dot must start with a letter or underscore. The do-while steps
/// past that already-checked character and then takes letters, digits and underscores.
/// </summary>
public System.String TokenComponentIdent() {
  System.Int32 P;

  CheckToken('\x0001');
  P = FTokenPtr;
  while (FBuffer[P] == 0x2E) {
    ++P;
    if (!(FBuffer[P] >= 'A' && FBuffer[P] <= 'Z' || FBuffer[P] >= 'a' && FBuffer[P] <= 'z' || FBuffer[P] == '_')) Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SIdentifierExpected"));
    do   {
      ++P;
    } while (FBuffer[P] >= '0' && FBuffer[P] <= '9' || FBuffer[P] >= 'A' && FBuffer[P] <= 'Z' || FBuffer[P] >= 'a' && FBuffer[P] <= 'z' || FBuffer[P] == '_');
  } /* while */;
  FTokenPtr = P;
  return TokenString();
}

[return: Elrevia.Delphi.System.Extended]
public System.Double TokenFloat() {
  System.Double Result;

  // A non-zero FFloatType means the token's last byte is not part of the number; FTokenPtr steps
  // back one so StrToFloat sees only the digits, then is restored.
  if (FFloatType != 0) --FTokenPtr;
  Result = Elrevia.Vcl.Units.SysUtils.StrToFloat(TokenString());
  if (FFloatType != 0) ++FTokenPtr;
  return Result;
}

public System.Int64 TokenInt() {
  System.Int64 Result;

  // Conversion failures come from StrToInt64 itself and are not turned into parser errors.
  Result = Elrevia.Vcl.Units.SysUtils.StrToInt64(TokenString());
  return Result;
}

public System.String TokenString() {
  System.Int32 Count;

  // String tokens end at FStringPtr rather than FTokenPtr; the bytes are decoded with
  // AnsiEncoding.
  if (FToken == '\x0002') Count = FStringPtr - FStartPtr; else Count = FTokenPtr - FStartPtr;
  return Elrevia.Delphi.Units.System.AnsiEncoding.GetString(FBuffer, FStartPtr, Count);
}

public System.String TokenWideString() {
  System.String Result;

  // Other token kinds return FWideStr as last stored, without reading the buffer.
  if (FToken == '\x0002') Result = TokenString(); else Result = FWideStr;
  return Result;
}

public System.Boolean TokenSymbolIs(System.String S) {
  System.Boolean Result;

  // Only identifier tokens can match, and they are compared case-insensitively with SameText.
  Result = (Token == '\x0001') && Elrevia.Vcl.Units.SysUtils.SameText(S, TokenString());
  return Result;
}

[System.ComponentModel.Browsable(false)]
public System.Char FloatType {
  get {
    System.Char Result;

    Result = FFloatType;
    return Result;
  } /* FloatType_get */
}

[System.ComponentModel.Browsable(false)]
public System.Int32 SourceLine {
  get {
    System.Int32 Result;

    Result = FSourceLine;
    return Result;
  } /* SourceLine_get */
}

[System.ComponentModel.Browsable(false)]
public System.Char Token {
  get {
    System.Char Result;

    Result = FToken;
    return Result;
  } /* Token_get */
}

public void Free() { TObjectHelper.Free(this); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
public static System.String ClassName(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassName(Self); }
public static System.Boolean ClassNameIs(Elrevia.Delphi.ClassReference Self,  System.String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassParent(Self); }
public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassInfo(Self); }
public static System.Boolean InheritsFrom(Elrevia.Delphi.ClassReference Self,  Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
public static System.Reflection.MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self,  System.String AName) { return TObjectHelper.MethodAddress(Self, AName); }
public static System.String MethodName(Elrevia.Delphi.ClassReference Self,  System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
public System.Object FieldAddress(System.String AName) { return TObjectHelper.FieldAddress(this, AName); }
public void Dispatch(ref System.Object Message) { TObjectHelper.Dispatch(this, ref Message); }

static TParser() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle); }
} /* TParser */
} /* Elrevia.Vcl.Classes */
