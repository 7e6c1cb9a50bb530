/*
 * Snapshots a token's begin and end positions together with whether its block needs a semicolon,
 * for use in BlockManager's block list.
 */
using System;
namespace com.elrevia.cbuilder.parser{
[com.ms.vjsharp.cor.JavaFlags(0x20)]
public class TokenInfo{
public System.Int32 beginLine;
public System.Int32 beginCol;
public System.Int32 endLine;
public System.Int32 endCol;
public System.Boolean needsSemiColon;
public TokenInfo(Token tok, System.Boolean semiColon)
   {
beginLine = tok.beginLine;
beginCol = tok.beginColumn;
endLine = tok.endLine;
endCol = tok.endColumn;
needsSemiColon = semiColon;
}
}
}
