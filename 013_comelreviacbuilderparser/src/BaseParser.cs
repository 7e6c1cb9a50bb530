/*
 * Serves as the abstract base for parsers, sending all token access to a BaseTokenizer held in the
 * tokenizer field. The constructor leaves tokenizer null, so a subclass must set it before parse,
 * enumTokens, getNextToken, getToken or halt are used. halt combines end-of-input checks with
 * cancellation polled from an optional IParserMonitor. Static helpers build Token objects, rebuild
 * source text from tokens using their positions, and print tagged messages when the static enable
 * flags allow.
 */
using System;
namespace com.elrevia.cbuilder.parser{
[com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/cbuilder/parser/IBaseParser;com/elrevia/cbuilder/parser/ITokenizer;")]
[System.Runtime.InteropServices.ComVisible(false)]
public abstract class BaseParser:IBaseParser,ITokenizer{
[com.ms.vjsharp.cor.JavaFlags(0x1c)]
public const System.Int32 MSG_INFO=0x0;
[com.ms.vjsharp.cor.JavaFlags(0x1c)]
public const System.Int32 MSG_WARN=0x1;
[com.ms.vjsharp.cor.JavaFlags(0x1c)]
public const System.Int32 MSG_ERROR=0x2;
/// <summary>
/// All three flags start false, so info, warn and error print nothing until a flag is set.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(0xc)]
public static System.Boolean enableInfo=false;// Enable INFO messages 
[com.ms.vjsharp.cor.JavaFlags(0xc)]
public static System.Boolean enableWarn=false;// Enable WARN messages 
[com.ms.vjsharp.cor.JavaFlags(0xc)]
public static System.Boolean enableError=false;// Enable ERROR messages
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public BaseTokenizer tokenizer;
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public java.io.Writer writer;
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public IParserMonitor monitor;
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public System.Boolean cancelled=false;
public abstract System.Boolean isEOF(Token tok);
public abstract void setInputStream(java.io.InputStream ins);
public abstract void setReader(java.io.Reader reader);
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
public abstract System.Boolean translationUnit();
/// <summary>
/// The string is wrapped in a StringReader and passed to the subclass through setReader.
/// </summary>
public virtual void setInputString(System.String str)
{
((IBaseParser)this).setReader(new java.io.StringReader(str));
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
public virtual void parse()
{
// Parsing is done by the tokenizer's translation_unit, not by the abstract translationUnit.
tokenizer.translation_unit();
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
public virtual ITokenEnumeration enumTokens()
{
return tokenizer.enumTokens();
}
public virtual Token getNextToken()
{
return tokenizer.getNextToken();
}
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public virtual Token getToken(System.Int32 index)
{
return tokenizer.getToken(index);
}
public virtual void setParserMonitor(IParserMonitor monitor)
{
this.monitor = monitor;
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public virtual System.Boolean halt()
{
// Reports true when the subclass's isEOF accepts the current token (index 0) or the tokenizer
// reports eof.
return ((IBaseParser)this).isEOF(tokenizer.getToken(0))||tokenizer.eof();
}
[com.ms.vjsharp.cor.JavaFlags(0x4)]
[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/elrevia/cbuilder/parser/ParseException;")]
public virtual System.Boolean halt(System.Boolean check)
{
// cancelled is only refreshed when check is true and a monitor is set; otherwise the last polled
// value is reused.
if (check&&monitor != null)
   {
cancelled = (monitor.stopParsing() == (true))?true:false;
}
return halt()||cancelled;
}
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public virtual java.io.Writer getWriter()
{
return writer;
}
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public virtual void setWriter(java.io.Writer writer)
{
this.writer = writer;
}
public static Token createToken()
   {
Token tok=new Token();
// -1 in all four position fields marks a token that has no source location.
tok.beginColumn = tok.endColumn = tok.beginLine = tok.endLine = - 1;
return tok;
}
public static Token createToken(System.Int32 line, System.Int32 col)
   {
Token tok=new Token();
tok.beginLine = line;
tok.beginColumn = col;
return tok;
}
public static Token createToken(System.Int32 startLine, System.Int32 startCol,
System.Int32 endLine, System.Int32 endCol)
{
Token tok=new Token();
tok.beginLine = startLine;
tok.beginColumn = startCol;
tok.endLine = endLine;
tok.endColumn = endCol;
return tok;
}
public static Token createToken(Token src)
   {
Token tok=new Token();
tok.kind = src.kind;
tok.image = src.image;
tok.beginLine = src.beginLine;
tok.beginColumn = src.beginColumn;
tok.endLine = src.endLine;
tok.endColumn = src.endColumn;
return tok;
}
public static Token createToken(IBaseDecl decl)
   {
Token tok=createToken(decl.getStartLine(), decl.getStartCol(), decl.getEndLine(), decl.getEndCol());
tok.image = decl.getName();
return tok;
}
public static Token createToken(System.Int32 kind, System.String image)
   {
Token tok=new Token();
tok.image = image;
tok.kind = kind;
return tok;
}
public static Token createToken(System.String name, Token positions)
   {
Token tok=new Token();
tok.image = name;
tok.beginColumn = positions.beginColumn;
tok.beginLine = positions.beginLine;
tok.endColumn = positions.endColumn;
tok.endLine = positions.endLine;
return tok;
}
/// <summary>
/// Spans two tokens: kind and start come from positionBegin, and the end comes from positionEnd.
/// </summary>
public static Token createToken(System.String name, Token positionBegin, Token positionEnd)
   {
Token tok=new Token();
tok.image = name;
tok.kind = positionBegin.kind;
tok.beginColumn = positionBegin.beginColumn;
tok.beginLine = positionBegin.beginLine;
tok.endColumn = positionEnd.endColumn;
tok.endLine = positionEnd.endLine;
return tok;
}
public static System.Boolean sameToken(Token tok1, Token tok2)
   {
// Matches on kind and image; a null image in tok1 throws NullReferenceException.
return tok1.kind == tok2.kind&&tok1.image.Equals(tok2.image)?true:false;
}
[com.ms.vjsharp.cor.JavaFlags(0xc)]
public static void appendTokenImage(java.lang.StringBuffer sbuf, Token prev, Token cur,
System.Boolean lf)
{
// The first token is appended bare. When lf is set and the line changes, a line separator is
// inserted. Otherwise a single space is added unless the tokens touch.
if (prev != null)
   {
if (lf&&prev.endLine != cur.beginLine)
   {
sbuf.append(ParseUtils.lineSeparator);
}
else
   if (!adjacentTokens(prev, cur))
   {
sbuf.append(' ');
}
}
sbuf.append(cur.image);
}
[com.ms.vjsharp.cor.JavaFlags(0xc)]
public static void appendTokenImage(java.lang.StringBuffer sbuf, Token prev,
Token cur)
{
appendTokenImage(sbuf, prev, cur, false);
}
[com.ms.vjsharp.cor.JavaFlags(0xc)]
public static System.Boolean adjacentTokens(Token prev, Token cur)
   {
// End columns are inclusive: prev ending at column 5 and cur starting at 6 on the same line are
// adjacent, so no space is added.
return sameLine(prev, cur)&&(((cur.beginColumn - prev.endColumn) == 1)?true:false);
}
[com.ms.vjsharp.cor.JavaFlags(0xc)]
public static System.Boolean sameLine(Token prev, Token cur)
   {
return  (prev.endLine == cur.beginLine)?true:false;
}
[com.ms.vjsharp.cor.JavaFlags(0x4)]
public virtual System.String tokensAsString(java.util.List list)
   {
java.lang.StringBuffer sb=new java.lang.StringBuffer();
Token prev;
Token cur=null;
// Every element must be a Token, or the cast throws; each token is joined to the one before it.
for (System.Int32 i = 0; i < list.size(); ++i)
{
prev = cur;
cur = (Token)list.get(i);
appendTokenImage(sb, prev, cur);
}
return sb.ToString();
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void @out(System.String str)
   {
java.lang.System.@out.print(str);
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void outLine(System.String str)
   {
java.lang.System.@out.println(str);
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void info(System.String str)
   {
info(str, null);
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void warn(System.String str)
   {
warn(str, null);
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void error(System.String str)
   {
error(str, null);
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static System.String getMsg(Token tok, System.Int32 type, System.String msg)
   {
System.Text.StringBuilder sb=new System.Text.StringBuilder();
switch (type)
{
case 0:
sb.Append("[INFO]");
break;
case 1:
sb.Append("[WARN]");
break;
case 2:
sb.Append("[ERR!]");
break;
default:
sb.Append("[****]");
break;
}
if (tok != null)
   {
sb.Append('(');
sb.Append(tok.beginLine);
sb.Append(':');
sb.Append(tok.endColumn);
sb.Append(')');
}
sb.Append(' ');
sb.Append(msg);
return sb.ToString();
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void info(System.String str, Token tok)
   {
if (enableInfo)
   {
outLine(getMsg(tok, 0, str));
}
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void warn(System.String str, Token tok)
   {
if (enableWarn)
   {
outLine(getMsg(tok, 1, str));
}
}
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static void error(System.String str, Token tok)
   {
if (enableError)
   {
outLine(getMsg(tok, 2, str));
}
}
public BaseParser()
{
tokenizer=null;
// Output goes to standard output unless setWriter replaces it.
writer = new java.io.PrintWriter((java.io.OutputStream)java.lang.System.@out);
monitor = null;
cancelled = false;
}
}
}
