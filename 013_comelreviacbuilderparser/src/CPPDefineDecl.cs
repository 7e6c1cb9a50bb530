/*
 * Records a macro definition as a positioned declaration with a fixed flag value, printed as its
 * name followed by " @ " and its position. The two constructors differ only in whether an end
 * token is given.
 */
using System;
using System.Runtime.InteropServices;
using java.lang;
using com.ms.vjsharp.cor;
using java.io;

namespace com.elrevia.cbuilder.parser
{
	[ComVisible(false)]
	public class CPPDefineDecl: CPPPositionDecl
	{
		public CPPDefineDecl(IScope scope, System.String name, Token start, Token end, ICPPFile file)
			:base(scope, name, start, end, 257, file)
		{
        }
		
		public CPPDefineDecl(IScope scope, System.String name, Token start, ICPPFile file)
			:base(scope, name, start, 257, file)
		{
        }

		public override System.String ToString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			buf.append(this.getName());
			buf.append(" @ ");
			buf.append(this.getPos());
			return buf.ToString();
		}
	}
}
