/*
 * Marks a column span on one OCL expression line, either as an error (built from a parsed message,
 * or covering the whole line) or as a keyword covering a given string. Columns are stored relative
 * to the line, and the line's offset is added to get absolute positions, so shift must be called
 * whenever text in front of the marker moves. Markers are ordered by start column through
 * compareTo.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.tormera.modules.impl.ocl.cs{[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/impl/ocl/cs/OclExpressionMarker;")]public class OclExpressionMarkerImpl:OclExpressionMarker{private bool hidden;private OclExpressionMarker.OclExpressionMarkerType markerType;private string text;private int endColumn;private int startColumn;private com.tormera.modules.impl.ocl.cs.OclExpressionLineImpl expressionLine;
#region Constructors
/// <summary>
/// A non-positive end column in the message means no end was given, so the marker runs to the end
/// of the line text with trailing newlines removed.
/// </summary>
public OclExpressionMarkerImpl(com.tormera.modules.impl.ocl.cs.OclExpressionLineImpl line,com.tormera.modules.impl.ocl.messages.ErrorMessage message,bool excludeFromText){this.hidden=false;OclExpressionMarkerImpl self;self=this;this.expressionLine=line;this.startColumn=message.getStartColumn();this.endColumn=message.getEndColumn()<=0?self.getTrimmedLength(line.getText()):message.getEndColumn();this.text=message.getMessage();this.markerType=OclExpressionMarker.Constants.TYPE_ERROR;this.hidden=excludeFromText;}
/// <summary>
/// Covers the whole line from column 0 to the trimmed text length, so the line "x &gt; 0\n" gives a
/// span from 0 to 5.
/// </summary>
public OclExpressionMarkerImpl(com.tormera.modules.impl.ocl.cs.OclExpressionLineImpl line,string message,bool excludeFromText){this.hidden=false;OclExpressionMarkerImpl self;self=this;this.expressionLine=line;this.startColumn=0;this.endColumn=self.startColumn+self.getTrimmedLength(line.getText());this.text=message;this.markerType=OclExpressionMarker.Constants.TYPE_ERROR;this.hidden=excludeFromText;}
/// <summary>
/// Keyword markers are never hidden, and their span is the string's length, so the keyword "self"
/// at column 4 covers columns 4 to 8.
/// </summary>
public OclExpressionMarkerImpl(com.tormera.modules.impl.ocl.cs.OclExpressionLineImpl line,int startColumn,string originalString){this.hidden=false;this.expressionLine=line;this.startColumn=startColumn;this.endColumn=startColumn+com.ms.vjsharp.lang.StringImpl.length(originalString);this.text=originalString;this.markerType=OclExpressionMarker.Constants.TYPE_KEYWORD;}
#endregion
#region Methods
public virtual string getMessage(){return this.text;}
public virtual int getAbsoluteStart(){return this.expressionLine.getOffset()+this.startColumn;}
public virtual int getAbsoluteEnd(){return this.expressionLine.getOffset()+this.endColumn;}
public virtual int getLineNumber(){return this.expressionLine.getNumber();}
public virtual bool hideText(){return this.hidden;}
public virtual int getStartColumn(){return this.startColumn;}
public virtual int getEndColumn(){return this.endColumn;}
/// <summary>
/// Both ends move by the same delta, so the span width is kept, and a negative delta moves the span
/// left.
/// </summary>
public virtual void shift(int delta){this.startColumn+=delta;this.endColumn+=delta;}
public virtual OclExpressionMarker.OclExpressionMarkerType getType(){return this.markerType;}
public virtual int compareTo(object o){
com.tormera.modules.impl.ocl.cs.OclExpressionMarker marker=(com.tormera.modules.impl.ocl.cs.OclExpressionMarker)o;
// Only start columns are compared, so markers that start at the same column compare as 0, and an
// argument that is not a marker fails the cast.
return this.startColumn-marker.getStartColumn();
}
private int getTrimmedLength(java.lang.StringBuffer stringBuffer){
int i=stringBuffer.length();
if(i==0){
return 0;
}
int j=0;
// Only trailing '\n' characters are counted. For "ab\n\n", i is 4, j stops at 2 and 2 is returned,
// and a buffer holding only newlines gives 0.
while(j<i&&stringBuffer.charAt(i-1-j)==System.Convert.ToChar('\n')){
j++;
}
return i-j;
}
[com.ms.vjsharp.cor.JavaFlags(4227077)]
[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
public virtual new System.Object MemberwiseClone()
{
com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
return base.MemberwiseClone();
}

[com.ms.vjsharp.cor.JavaFlags(4227073)]
public override string ToString()
{
return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
}
#endregion
}}
