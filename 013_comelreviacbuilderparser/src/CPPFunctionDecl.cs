/*
 * Represents a function as a member declaration. Construction records only its name, position and
 * flags; the signature text and the token starting the body are set later through setters and stay
 * null until then.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using java.lang;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.parser
{
	[Guid("DA2671DD-58EF-4ED1-86DB-21F2E59067AA"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CPPFunctionDecl: CPPMemberDecl
	{
		private System.String signature;
		private Token bodyStart = null;
		
		[JavaFlags(0)]
		public CPPFunctionDecl(IScope scope, System.String name, Token start, Token end, int flags, ICPPFile file)
			:base(scope, name, start, end, flags, file)
		{
        }
		
		[JavaFlags(0)]
		public CPPFunctionDecl(IScope scope, System.String name, Token start, int flags, ICPPFile file)
			:base(scope, name, start, flags, file)
		{
        }
		
		public virtual System.String getSignature()
		{
			return this.signature;
		}
		
		[JavaFlags(0)]
		public virtual void  setSignature(System.String signature)
		{
			this.signature = signature;
		}
		
		public virtual Token getBodyStart()
		{
			return this.bodyStart;
		}
		
		[JavaFlags(0)]
		public virtual void  setBodyStart(Token bodyStart)
		{
			this.bodyStart = bodyStart;
		}
		
		/// <summary>
		/// Name and signature are joined with no separator, so name "foo" and signature "(int x)"
		/// give "foo(int x)".
		/// </summary>
		public override System.String getDisplayName()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			buf.append(this.getName());
			buf.append(this.getSignature());
			return buf.ToString();
		}
    }
}
