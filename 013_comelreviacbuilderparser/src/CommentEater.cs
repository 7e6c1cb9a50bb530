using System;
namespace com.elrevia.cbuilder.parser{
[System.Runtime.InteropServices.ComVisible(false)]
[com.ms.vjsharp.cor.JavaFlags(0x20)]
public class CommentEater{
private System.String myText;
private System.Text.StringBuilder myBuff;
[com.ms.vjsharp.cor.JavaFlags(0x0)]
public CommentEater(System.String s)
   {
myText = s;
myBuff = new System.Text.StringBuilder();
}
public virtual System.String getText()
   {
return myBuff.ToString();
}
public virtual void run()
   {
System.Int32 state=1;
System.Int32 stringLength=myText.Length;
System.Char c;
for (System.Int32 i = 0; i < stringLength; i++)
   {
c = myText[i];
switch (state)
{
case 1:
if (c == '/')
   {
state = 2;
}
else
   {
myBuff.Append(c);
}
break;
case 2:
switch (c)
{
case '/':
state = 3;
myBuff.Append("  ");
break;
case '*':
state = 4;
myBuff.Append("  ");
break;
default:
state = 1;
// A slash that starts no comment is emitted together with the character after it.
myBuff.Append('/').Append(c);
break;
}
break;
case 3:
if (c == '\n')
   {
state = 1;
myBuff.Append('\n');
}
else
   {
myBuff.Append(' ');
}
break;
case 4:
if (c == '*')
   {
state = 5;
myBuff.Append(' ');
}
else
   {
myBuff.Append(c == '\n' ? '\n' : ' ');
}
break;
case 5:
if (c == '/')
   {
state = 1;
myBuff.Append(' ');
}
else
   {
state = c == '*' ? 5 : 4;
myBuff.Append(c == '\n' ? '\n' : ' ');
}
break;
default:
throw new java.lang.RuntimeException();
}
}
}
}
}
