/*
 * A declaration that records where it sits in a source file. Line and column come from a start
 * token and an end token; the constructors that take no end token set the end to -1, which marks
 * it as unknown. Character offsets are held apart from line and column and change only through
 * setPositions. getPos and ToString turn these values into readable text.
 */
namespace com.elrevia.cbuilder.parser
{
	using System;
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class CPPPositionDecl : CPPBaseDecl
	{
		private int startLine;
		private int startCol;
		private int endLine;
		private int endCol;
		/// <summary>
		/// Character offsets that the constructors never set; they stay 0 until setPositions is
		/// called.
		/// </summary>
		private int startPos;
		private int endPos;
		private ICPPFile file;
		/// <summary>
		/// Every public constructor funnels into this one, so file and the line and column values
		/// are always set here.
		/// </summary>
		private CPPPositionDecl(IScope scope, string name, int startLine, int startCol, int endLine, int endCol, int flags, ICPPFile file):base(scope, name, flags)
		{
			this.startLine = startLine;
			this.startCol = startCol;
			this.endLine = endLine;
			this.endCol = endCol;
			this.file = file;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPPositionDecl(IScope scope, string name, Token start, Token end, int flags, ICPPFile file):this(scope, name, start.beginLine, start.beginColumn, end.endLine, end.endColumn, flags, file)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public CPPPositionDecl(IScope scope, string name, Token start, Token end, ICPPFile file):this(scope, name, start, end, 0, file)
		{
		}

		/// <summary>
		/// With no end token, the end line and column become -1, which makes getPos print only the
		/// start.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPPositionDecl(IScope scope, string name, Token start, int flags, ICPPFile file):this(scope, name, start.beginLine, start.beginColumn, - 1, -1, flags, file)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CPPPositionDecl(IScope scope, string name, Token start, ICPPFile file):this(scope, name, start, 0, file)
		{
		}

		/// <summary>
		/// Replaces any -1 end markers, so getPos starts printing a range from this point.
		/// </summary>
		public override void  setEnd(Token end)
		{
			endLine = end.endLine;
			endCol = end.endColumn;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  setStart(Token start)
		{
			startLine = start.beginLine;
			startCol = start.beginColumn;
		}
		
		public override int getStartLine()
		{
			return startLine;
		}
		
		public override int getStartCol()
		{
			return startCol;
		}

		public override int getEndLine()
		{
			return endLine;
		}

		public override int getEndCol()
		{
			return endCol;
		}

		public override int getStartPos()
		{
			return startPos;
		}

		public override int getEndPos()
		{
			return endPos;
		}

		public override void  setPositions(int startPos, int endPos)
		{
			this.startPos = startPos;
			this.endPos = endPos;
		}

		public override ICPPFile getFile()
		{
			return file;
		}
		
		public override System.String getPos()
		{
			java.lang.StringBuffer stringbuffer = new java.lang.StringBuffer();
			// Trace: a start of 3:5 with an end of -1:-1 and no file gives "3:5"; a file named
			// a.cpp with an end of 7:1 gives "(a.cpp) 3:5-7:1". The range is printed if either end
			// value is not -1.
			if (file != null)
			{
				stringbuffer.append('(');
				stringbuffer.append(file.getFile().getName());
				stringbuffer.append(')');
				stringbuffer.append(' ');
			}
			stringbuffer.append(startLine);
			stringbuffer.append(':');
			stringbuffer.append(startCol);
			if (endLine != -1 || endCol != -1)
			{
				stringbuffer.append('-');
				stringbuffer.append(endLine);
				stringbuffer.append(':');
				stringbuffer.append(endCol);
			}
			return stringbuffer.ToString();
		}
		
		public override System.String ToString()
		{
			java.lang.StringBuffer stringbuffer = new java.lang.StringBuffer();
			stringbuffer.append(getName());
			stringbuffer.append(' ');
			stringbuffer.append("// ");
			stringbuffer.append(getDisplayName());
			stringbuffer.append(' ');
			stringbuffer.append(getFlagStrings());
			stringbuffer.append(' ');
			stringbuffer.append(getPos());
			return stringbuffer.ToString();
		}
	}
}
