/*
 * Models a comment as a scope declaration named "Comment" whose single token serves as both start
 * and end, and keeps which comment token kind it was.
 */
using System;
using System.Runtime.InteropServices;
using java.lang;
using com.ms.vjsharp.cor;
using java.io;

namespace com.elrevia.cbuilder.parser
{
	[ComVisible(false)]
	public class CPPCommentDecl: CPPScopeDecl
	{
		private int commentType;
		
		private static int kind;
		
		public CPPCommentDecl(IScope scope, Token token, ICPPFile file, int commentType)
			:base(scope, "Comment", token, token, kind, file)
		{
			((CPPScopeDecl) this).setScopeType(5);
			this.commentType = commentType;
        }
		
		public static int getKind()
		{
			return kind;
		}
		
		public virtual int getCommentType()
		{
			return this.commentType;
		}

		public override System.String ToString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			buf.append(base.ToString());
			// commentType indexes tokenImage, so it must be a valid token kind from
			// CPPTokenizerConstants.
			buf.append(CPPTokenizerConstants.tokenImage[this.commentType]);
			return buf.ToString();
		}
	}
}
