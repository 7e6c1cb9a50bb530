/*
 * Provides a single, static character stream over a java.io.Reader, holding characters in a
 * circular buffer along with the line and column of each one. BeginToken marks where a token
 * starts, and readChar pulls characters through FillBuff and stamps their positions with
 * UpdateLineColumn. backup pushes characters back; readChar then replays them through the inBuf
 * count. GetImage and GetSuffix read the token text between tokenBegin and bufpos, wrapping around
 * the buffer end when needed. All state is static, so only one stream can exist: construct it
 * once, then switch input with ReInit.
 */
using System;
namespace com.elrevia.cbuilder.parser{
[System.Runtime.InteropServices.ComVisible(false)]
public sealed partial class ASCII_CharStream{
public const System.Boolean staticFlag=true;
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static System.Int32 bufsize;
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static System.Int32 available;
[com.ms.vjsharp.cor.JavaFlags(0x8)]
public static System.Int32 tokenBegin;
public static System.Int32 bufpos = - 1;
private static System.Int32[]bufline;
private static System.Int32[]bufcolumn;
private static System.Int32 column;
private static System.Int32 line;
private static System.Boolean prevCharIsCR=false;
private static System.Boolean prevCharIsLF=false;
private static java.io.Reader inputStream;
private static System.Char[]buffer;
private static System.Int32 maxNextCharInd=0;
private static System.Int32 inBuf=0;
[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
[com.ms.vjsharp.cor.JavaFlags(0x1a)]
private static void FillBuff(){
// Runs when the read index has reached the end of the free region. With 4096 slots and a token
// starting at 3000, it wraps to slot 0 and fills only up to slot 3000, so the live token is kept.
// With no token in progress (tokenBegin < 0), it simply restarts at 0.
if (maxNextCharInd == available)
{
  if (available == bufsize)
  {
    if (tokenBegin > 2048)
    {
      bufpos = maxNextCharInd = 0;
      available = tokenBegin;
    }
    else
      if (tokenBegin < 0)
      {
        bufpos = maxNextCharInd = 0;
      }
      else
      {
        ExpandBuff(false);
      }
  }
  else
    if (available > tokenBegin)
    {
      available = bufsize;
    }
    else
      if ((tokenBegin - available) < 2048)
      {
        ExpandBuff(true);
      }
      else
      {
        available = tokenBegin;
      }
}
try
{
  System.Int32 i;
  // A read result of -1 means end of input, so the reader is closed and an IOException is raised.
  if ((i = inputStream.read(buffer, maxNextCharInd, (available - maxNextCharInd))) == (- 1))
  {
    inputStream.close();
    throw new java.io.IOException();
  }
  maxNextCharInd += i;
}
catch (java.io.IOException)
{
  // Moves bufpos back to the last valid character; backup(0) only wraps a -1 to bufsize - 1.
  // tokenBegin is set before rethrowing so that the begin getters and GetImage still index a real
  // slot.
  bufpos -= 1;
  backup(0);
  if (tokenBegin == (- 1))
  {
    tokenBegin = bufpos;
  }
  throw;
}
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Char BeginToken(){
// Setting tokenBegin to -1 first lets FillBuff treat no token as live and reuse the buffer from
// slot 0.
tokenBegin = (- 1);
System.Char c=readChar();
tokenBegin = bufpos;
return c;
}
[com.ms.vjsharp.cor.JavaFlags(0x1a)]
private static void UpdateLineColumn(System.Char c){
// A line break takes effect on the character after it, so the newline keeps the position on the
// line it ends. CR followed by LF counts as one break: for "a\r\nb", b gets the next line and
// column 1. line += (column = 1) resets the column and adds one line.
column++;
if (prevCharIsLF)
{
  prevCharIsLF = false;
  line += (column = 1);
}
else
  if (prevCharIsCR)
  {
    prevCharIsCR = false;
    if (c == '\n')
      prevCharIsLF = true;
    else
      line += (column = 1);
  }
switch (c)
{
case '\r':
  prevCharIsCR = true;
  break;
case '\n':
  prevCharIsLF = true;
  break;
default:
  break;
}
// Stores the position at bufpos, where the getters and adjustBeginLineColumn look it up.
bufline[bufpos] = line;
bufcolumn[bufpos] = column;
}
[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Char readChar()
   {
// Characters pushed back by backup are replayed without re-stamping, because their positions are
// already stored; the index wraps from bufsize - 1 to 0.
if (inBuf > 0)
{
  --inBuf;
  return (System.Char)(0xff & buffer[(bufpos == bufsize - 1)?(bufpos = 0):(++bufpos)]);
}
if (++bufpos >= maxNextCharInd)
  FillBuff();
// Only the low 8 bits are kept, so every returned char lies in 0..255.
System.Char c = (System.Char)((System.Int32)(0xff & buffer[bufpos]));
// A backslash directly followed by CR or LF is swallowed as a line continuation, and the next
// character is returned instead. After a CR, the loop also skips any run of LFs. A backslash
// before anything else is returned as itself.
if (c == '\\')
{
  System.Int32 nextPos = bufpos + 1;
  if (bufpos + 1 >= maxNextCharInd)
  {
    FillBuff();
    nextPos = bufpos;
  }
  System.Char next = (System.Char)((System.Int32)(0xff & buffer[nextPos]));
  if (next == '\n' || next == '\r')
  {
    UpdateLineColumn(next);
    bufpos++;
    if (next == '\r')
    {
      System.Char skipped;
      do
      {
        skipped = readChar();
        c = skipped;
      }
      while (skipped == '\n');
    }
    else
    {
      c = readChar();
    }
  }
  else
  {
    UpdateLineColumn(c);
  }
}
else
{
  UpdateLineColumn(c);
}
return c;
}
[System.Obsolete()]
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Int32 getColumn(){
// Gives the same result as getEndColumn; getLine likewise matches getEndLine.
return bufcolumn[bufpos];
}
[System.Obsolete()]
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Int32 getLine(){
return bufline[bufpos];
}
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Int32 getEndColumn(){
return bufcolumn[bufpos];
}
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Int32 getEndLine(){
return bufline[bufpos];
}
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Int32 getBeginColumn(){
// Begin positions are read at tokenBegin, so they are only meaningful after BeginToken.
return bufcolumn[tokenBegin];
}
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Int32 getBeginLine(){
return bufline[tokenBegin];
}
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static void backup(System.Int32 amount){
// Moves bufpos back around the circular buffer and counts the characters for readChar to replay.
// For example, bufpos 1 backed up by 3 in 4096 slots gives 4094.
inBuf += amount;
if ((bufpos -= amount) < 0)
  bufpos += bufsize;
}
public ASCII_CharStream(java.io.Reader dstream,System.Int32 startline,
System.Int32 startcolumn,
System.Int32 buffersize)
{
// Because state is static, a second construction while a reader is set throws; ReInit must be used
// instead.
if (inputStream != null)
  throw new java.lang.Error("\n" + "   ERROR: Second call to the constructor of a static ASCII_CharStream."
   + "  You must\n" + "       either use ReInit() or set the JavaCC option STATIC to false\n"
   + "       during the generation of this class.");
inputStream = dstream;
line = startline;
// Starts one column early because UpdateLineColumn increments before stamping, so the first
// character gets startcolumn.
column = startcolumn - 1;
available = bufsize = buffersize;
buffer = new System.Char[buffersize];
bufline = new System.Int32[buffersize];
bufcolumn = new System.Int32[buffersize];
}
public ASCII_CharStream(java.io.Reader dstream, System.Int32 startline,
System.Int32 startcolumn):this(dstream, startline, startcolumn, 4096){
}
public static void ReInit(java.io.Reader dstream,System.Int32 startline,
System.Int32 startcolumn,
System.Int32 buffersize)
{
inputStream = dstream;
line = startline;
column = startcolumn - 1;
// The arrays are reused when the size matches. The cursors and pending CR/LF flags are always
// reset.
if (buffer == null || buffersize != buffer.Length)
{
  available = bufsize = buffersize;
  buffer = new System.Char[buffersize];
  bufline = new System.Int32[buffersize];
  bufcolumn = new System.Int32[buffersize];
}
prevCharIsLF = prevCharIsCR = false;
tokenBegin = inBuf = maxNextCharInd = 0;
bufpos = - 1;
}
public static void ReInit(java.io.Reader dstream, System.Int32 startline,
System.Int32 startcolumn)
{
ReInit(dstream, startline, startcolumn, 4096);
}
public ASCII_CharStream(java.io.InputStream dstream, System.Int32 startline,
System.Int32 startcolumn,
System.Int32 buffersize):this(new java.io.InputStreamReader(dstream), startline, startcolumn, buffersize){
}
public ASCII_CharStream(java.io.InputStream dstream, System.Int32 startline,
System.Int32 startcolumn):this(dstream, startline, startcolumn, 4096){
}
public static void ReInit(java.io.InputStream dstream,System.Int32 startline,
System.Int32 startcolumn,
System.Int32 buffersize)
{
ReInit(new java.io.InputStreamReader(dstream), startline, startcolumn, buffersize);
}
public static void ReInit(java.io.InputStream dstream, System.Int32 startline,
System.Int32 startcolumn)
{
ReInit(dstream, startline, startcolumn, 4096);
}
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.String GetImage(){
// A token that wraps past the buffer end is built from two pieces. With bufsize 4096, tokenBegin
// 4090 and bufpos 3, that is 6 characters from the end plus 4 from the start.
if (bufpos >= tokenBegin)
  return new System.String(buffer, tokenBegin, bufpos - tokenBegin + 1);
else
  {
  
  java.lang.StringBuffer sb=new java.lang.StringBuffer();
  sb.append(new System.String(buffer, tokenBegin, (bufsize - tokenBegin)));
  sb.append(new System.String(buffer, 0, (bufpos + 1)));
  return sb.ToString();
  }
}
[com.ms.vjsharp.cor.JavaFlags(0x19)]
public static System.Char[]GetSuffix(System.Int32 len){
// Returns the last len characters ending at bufpos. When fewer than len lie before bufpos, the
// rest comes from the buffer end.
System.Char[]ret=new System.Char[len];
if ((bufpos + 1) >= len)
  System.Array.Copy(buffer, (bufpos - len + 1), ret, 0, len);
else
  {
  
  System.Array.Copy(buffer, (bufsize - (len - bufpos - 1)), ret, 0, (len - bufpos - 1));
  System.Array.Copy(buffer, 0, ret, (len - bufpos - 1), bufpos + 1);
  }
return ret;
}
/// <summary>
/// Releases the arrays but keeps inputStream set, so the constructor still refuses a second call.
/// </summary>
public static void Done(){
buffer = null;
bufline = null;
bufcolumn = null;
}

/* 
Method to adjust line and column numbers for the start of a token.
*/
public static void adjustBeginLineColumn(System.Int32 newLine,System.Int32 newCol)
   {
// Renumbers the current token, plus any backed-up characters (inBuf), to start at newLine/newCol.
// len counts the slots from tokenBegin through bufpos, allowing for wrap-around.
System.Int32 start = tokenBegin;
System.Int32 len;
if (bufpos >= tokenBegin)
  len = bufpos - tokenBegin + inBuf + 1;
else
  len = bufsize - tokenBegin + bufpos + 1 + inBuf;
System.Int32 i = 0, j = 0, k = 0;
System.Int32 nextColDiff = 0, columnDiff = 0;
// While consecutive characters share an original line, each gets newLine and a column offset from
// newCol equal to its original distance from the first character.
while (i < len && bufline[j = start % bufsize] == bufline[k = ++start % bufsize])
{
bufline[j] = newLine;
nextColDiff = columnDiff + bufcolumn[k] - bufcolumn[j];
bufcolumn[j] = newCol + columnDiff;
columnDiff = nextColDiff;
i++;
}
// From the first original line change on, each further change moves to the next new line. The loop
// stops renumbering columns there.
if (i < len)
{
bufline[j] = newLine++;
bufcolumn[j] = newCol + columnDiff;
while (i++ < len)
{
if (bufline[j = start % bufsize] != bufline[++start % bufsize])
bufline[j] = newLine++;
else
bufline[j] = newLine;
}
}
// Leaves the running line and column at the last renumbered slot, so later characters continue
// from it.
line = bufline[j];
column = bufcolumn[j];
}

}
}
