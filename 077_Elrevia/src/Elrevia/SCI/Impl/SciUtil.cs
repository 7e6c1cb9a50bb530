/*
 * Bridges .NET-side objects to the Java-style com.elrevia.tg.sci interfaces. JTextPositions wraps
 * a .NET text-position object for the Java view, and ReferenceVisitorProxy turns a Java-style
 * reference visitor into a .NET delegate.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;
using com.elrevia.tg.sci.enums;
using java.util;
namespace Elrevia.SCI.Impl
{
	public class JTextPositions : com.elrevia.tg.sci.SciTextPositions
	{
		private SciTextPositions tp;
		
		public JTextPositions(SciTextPositions tp)
		{
			this.tp = tp;
		}
		
		/// <summary>
		/// Only the start and end offsets are forwarded from the wrapped positions.
		/// </summary>
		int com.elrevia.tg.sci.SciTextPositions.getEndOffset()
		{
			return tp.EndOffset;
		}
		
		public int getEndColumn()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		
		public int getEndLine()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		
		int com.elrevia.tg.sci.SciTextPositions.getStartOffset()
		{
			return tp.StartOffset;
		}
		
		public int getStartColumn()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		
		public int getStartLine()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
	}

	public class ReferenceVisitorProxy
	{
		private com.elrevia.tg.sci.visitor.SciReferenceVisitor jVisitor;
		
		public ReferenceVisitorProxy(com.elrevia.tg.sci.visitor.SciReferenceVisitor jVisitor)
		{
			this.jVisitor = jVisitor;
		}
		
		/// <summary>
		/// Each read makes a new delegate bound to this proxy. Invoking it casts the reference to
		/// the Java-style type and passes it on to jVisitor.
		/// </summary>
		public SciReferenceVisitor ReferenceVisitor
		{
			get
			{
				return new SciReferenceVisitor(this.visitReference);
			}
			
		}
		
		private void visitReference(SciReference reference)
		{
			jVisitor.visitReference((com.elrevia.tg.sci.SciReference)reference);
		}
	}
}
