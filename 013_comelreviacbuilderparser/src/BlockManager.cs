/*
 * Tracks which blocks are open at a cursor position, as tokens are pushed on open and popped on
 * close during a scan. setCursor sets the position and clears the state, so it must run before the
 * scan. The block nearest the cursor is remembered in activeTok for the column, line and semicolon
 * queries. Comments that enclose the cursor are counted so that incompleteness is not reported
 * inside them.
 */
using System;
namespace com.elrevia.cbuilder.parser{
[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/IBlockManager;")]
[System.Runtime.InteropServices.Guid("EB8A6C28-E55E-4E72-9BDA-E4460577E9B8")]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComVisible(true)]
public class BlockManager:IBlockManager{
private java.util.ArrayList blockList;
private TokenInfo activeTok;
private System.Int32 line;
private System.Int32 col;
private System.Boolean collect;
private System.Int32 numIgnored;
private ConditionalStack condStack;
public BlockManager(ConditionalStack aCondStack)
   {
blockList = new java.util.ArrayList();
line = 0;
col = 0;
numIgnored = 0;
collect = true;
activeTok = null;
condStack = aCondStack;
}
public virtual System.Boolean isIncomplete()
   {
// Incomplete means a block is still open, the conditional stack is not ignoring code, and the
// cursor lies inside no comment.
return blockList.size() > 0&&!condStack.isIgnoring()&&numIgnored == 0? true : false;
}
public virtual System.Int32 getLastBlockCol()
   {
if (activeTok != null)
   {
return activeTok.beginCol;
}
if (blockList.size() > 0)
   {
return ((TokenInfo)blockList.get(blockList.size() - 1)).beginCol;
}
return col;
}
public virtual System.Int32 getLastBlockLine()
   {
if (activeTok != null)
   {
return activeTok.beginLine;
}
if (blockList.size() > 0)
   {
return ((TokenInfo)blockList.get(blockList.size() - 1)).beginLine;
}
return line;
}
public virtual System.Boolean isSemiColonNeeded()
   {
if (activeTok != null)
   {
return activeTok.needsSemiColon;
}
return blockList.size() > 0&&((TokenInfo)blockList.get(blockList.size() - 1)).needsSemiColon;
}
public virtual void setCursor(System.Int32 line, System.Int32 col)
   {
this.line = line;
this.col = col;
blockList.clear();
activeTok = null;
numIgnored = 0;
condStack.setCursor(line, col);
}
public virtual void commentIgnore(Token tok)
   {
// Bounds are inclusive: a cursor at (3,5) is inside a comment running from (3,2) to (4,1).
if ((tok.beginLine < line||tok.beginLine == line&&tok.beginColumn <= col)&&(tok.endLine > line||tok.endLine == line&&tok.endColumn >= col))
   {
numIgnored++;
}
}
public virtual void push(Token tok, System.Boolean needsSemiColon)
   {
TokenInfo ti=new TokenInfo(tok, needsSemiColon);
// A block opened strictly before the cursor becomes the active one.
if (ti.beginLine < line||ti.beginLine == line&&ti.beginCol < col)
   {
activeTok = ti;
}
blockList.add(ti);
}
public virtual void pop(Token tok)
   {
// Popping with nothing open clears activeTok instead of failing.
if (blockList.size() == 0)
   {
activeTok = null;
}
else
   {
// A block closed before the cursor becomes active just before it is removed from the list.
if (tok.beginLine < line||tok.beginLine == line&&tok.beginColumn < col)
   {
activeTok = (TokenInfo)blockList.get(blockList.size() - 1);
}
blockList.remove(blockList.size() - 1);
}
}
}
}
