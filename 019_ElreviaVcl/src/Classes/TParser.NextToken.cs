using System;
using System.Text;

namespace Elrevia.Vcl.Classes {

public partial class TParser {

/// <summary>
/// Reads the next token: #1 identifier, #2 string (decoded in place in the buffer, up to
/// FStringPtr), #5 string with characters past ASCII (decoded into FWideStr), #3 integer (decimal
/// or $hex), #4 number with a fraction or exponent (FFloatType holds a trailing s, c or d), #0 the
/// end of the stream, else the single character itself.
/// </summary>
public char NextToken() {
  SkipBlanks();
  int P = FTokenPtr;
  FStartPtr = P;
  FFloatType = '\0';
  byte C = FBuffer[P];
  if (C >= 'A' && C <= 'Z' || C >= 'a' && C <= 'z' || C == '_') {
    do ++P; while (IsIdentChar(FBuffer[P]));
    FToken = '\x0001';
  }
  else if (C == '\'' || C == '#') {
    StringBuilder S = new StringBuilder();
    while (true) {
      if (FBuffer[P] == '#') {
        int Start = ++P;
        while (FBuffer[P] >= '0' && FBuffer[P] <= '9') ++P;
        S.Append((char) int.Parse(Encoding.ASCII.GetString(FBuffer, Start, P - Start)));
      }
      else if (FBuffer[P] == '\'') {
        ++P;
        while (true) {
          if (FBuffer[P] == 0 || FBuffer[P] == 10 || FBuffer[P] == 13) Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidString"));
          if (FBuffer[P] == '\'') {
            if (FBuffer[P + 1] != '\'') break;
            ++P;
          }
          S.Append((char) FBuffer[P++]);
        }
        ++P;
      }
      else break;
    }
    string Text = S.ToString();
    bool Plain = true;
    foreach (char Ch in Text) if (Ch > '\x007f') Plain = false;
    if (Plain) {
      // The decoded text is never longer than its quoted source, so it fits where that stood.
      for (int I = 0; I < Text.Length; ++I) FBuffer[FStartPtr + I] = (byte) Text[I];
      FStringPtr = FStartPtr + Text.Length;
      FToken = '\x0002';
    }
    else {
      FWideStr = Text;
      FToken = '\x0005';
    }
  }
  else if (C == '$') {
    do ++P; while (FBuffer[P] >= '0' && FBuffer[P] <= '9' || FBuffer[P] >= 'A' && FBuffer[P] <= 'F' || FBuffer[P] >= 'a' && FBuffer[P] <= 'f');
    FToken = '\x0003';
  }
  else if (C == '-' || C == '+' && FBuffer[P + 1] >= '0' && FBuffer[P + 1] <= '9' || C >= '0' && C <= '9') {
    ++P;
    while (FBuffer[P] >= '0' && FBuffer[P] <= '9') ++P;
    FToken = '\x0003';
    while (FBuffer[P] >= '0' && FBuffer[P] <= '9' || FBuffer[P] == '.' || FBuffer[P] == 'e' || FBuffer[P] == 'E'
           || (FBuffer[P] == '+' || FBuffer[P] == '-') && (FBuffer[P - 1] == 'e' || FBuffer[P - 1] == 'E')) {
      ++P;
      FToken = '\x0004';
    }
    byte T = FBuffer[P];
    if (T == 's' || T == 'S' || T == 'c' || T == 'C' || T == 'd' || T == 'D') {
      FFloatType = (char) T;
      FToken = '\x0004';
      ++P;
    }
  }
  else {
    FToken = (char) C;
    if (C != 0) ++P;
  }
  FTokenPtr = P;
  return FToken;
}

static bool IsIdentChar(byte C) {
  return C >= 'A' && C <= 'Z' || C >= 'a' && C <= 'z' || C >= '0' && C <= '9' || C == '_';
}

} /* TParser */
} /* Elrevia.Vcl.Classes */
